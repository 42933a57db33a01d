/*
 * Converts managed arguments to native pointers, handles and plain values, calls a vtable slot
 * through ComCallHelpers.Call, and converts the results back to managed values. Out reads a single
 * out value by passing the address of a local as the last argument. ToObject, InspectableToObject
 * and HStringToStringAndFree convert a returned pointer or HSTRING and then release or free it,
 * even if the conversion throws. Interface pointers and HSTRINGs made for inputs are released or
 * freed in finally blocks after the call. Inspectables and Release handle groups of IInspectable
 * inputs.
 */
using global::System;
using global::System.Runtime.InteropServices;
using global::System.Runtime.InteropServices.ComTypes;
using global::System.Runtime.InteropServices.WindowsRuntime;

namespace __Interop
{
    /// <summary>
    /// The shared forwarding stubs: Stub_N is one native signature, called on slot <c>__methodIndex</c> of the
    /// interface <c>TThis</c> (the forms without a type argument serve IBindableVector and INotifyCollectionChanged,
    /// their only callers). Each marshals its arguments, makes the vtable call through ComCallHelpers.Call
    /// (a failing HRESULT throws) and marshals back the result.
    /// </summary>
    internal static unsafe class ForwardComStubs
    {
        /// <summary>
        /// The type handle of System.Collections.IList, which the non-generic stubs use to look up
        /// the native interface of the RCW.
        /// </summary>
        private static RuntimeTypeHandle IList { get { return typeof(global::System.Collections.IList).TypeHandle; } }

        /// <summary>
        /// Wraps an out interface pointer as a managed object of type TResult; the finally releases
        /// p whether or not the conversion or cast throws, so the reference the native method
        /// returned is dropped here.
        /// </summary>
        private static TResult ToObject<TResult>(IntPtr p)
        {
            try
            {
                return (TResult)McgMarshal.ComInterfaceToObject(p, typeof(TResult).TypeHandle);
            }
            finally
            {
                McgMarshal.ComSafeRelease(p);
            }
        }

        /// <summary>
        /// Like ToObject, but converts through IInspectableToObject with no target type, and
        /// releases p afterwards in the same way.
        /// </summary>
        private static object InspectableToObject(IntPtr p)
        {
            try
            {
                return McgMarshal.IInspectableToObject(p);
            }
            finally
            {
                McgMarshal.ComSafeRelease(p);
            }
        }

        /// <summary>
        /// Converts an out HSTRING to a string and then frees it, also when the conversion throws.
        /// </summary>
        private static string HStringToStringAndFree(IntPtr hstring)
        {
            try
            {
                return McgMarshal.HStringToString(hstring);
            }
            finally
            {
                McgMarshal.FreeHString(hstring);
            }
        }

        /// <summary>
        /// Calls the slot with one argument, the address of a local T, and returns what the callee
        /// wrote there. T must be unmanaged so that its address converts to void* and then to
        /// NativeArg. A failing HRESULT throws inside Call before result is read.
        /// </summary>
        private static T Out<TThis, T>(__ComObject __this, int __methodIndex) where T : unmanaged
        {
            T result;
            ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, &result);
            return result;
        }

        /// <summary>
        /// A string getter: the slot writes an HSTRING, read here as an IntPtr, which is then
        /// converted and freed.
        /// </summary>
        internal static string Stub_1<TThis>(__ComObject __this, int __methodIndex)
        {
            return HStringToStringAndFree(Out<TThis, IntPtr>(__this, __methodIndex));
        }

        /// <summary>
        /// An interface getter: the out pointer is wrapped as TResult and then released.
        /// </summary>
        internal static TResult Stub_2<TThis, TResult>(__ComObject __this, int __methodIndex)
        {
            return ToObject<TResult>(Out<TThis, IntPtr>(__this, __methodIndex));
        }

        internal static int Stub_3<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, int>(__this, __methodIndex); }

        /// <summary>
        /// Index in, object out: index is zero-extended into its register, and the IInspectable
        /// written to result is converted and released.
        /// </summary>
        internal static object Stub_4<TThis>(__ComObject __this, uint index, int __methodIndex)
        {
            IntPtr result;
            ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, &result);
            return InspectableToObject(result);
        }

        /// <summary>
        /// The non-generic form fixes TThis to System.Collections.IList and forwards.
        /// </summary>
        internal static object Stub_4(__ComObject __this, uint index, int __methodIndex) { return Stub_4<global::System.Collections.IList>(__this, index, __methodIndex); }

        internal static uint Stub_5<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, uint>(__this, __methodIndex); }

        internal static uint Stub_5(__ComObject __this, int __methodIndex) { return Out<global::System.Collections.IList, uint>(__this, __methodIndex); }

        internal static bool Stub_6(__ComObject __this, object value, out uint index, int __methodIndex) { return Stub_6<global::System.Collections.IList>(__this, value, out index, __methodIndex); }

        /// <summary>
        /// The found flag is read as one byte, and any nonzero value counts as true. index is
        /// assigned only after Call returns, since a failing HRESULT throws first.
        /// </summary>
        internal static bool Stub_6<TThis>(__ComObject __this, object value, out uint index, int __methodIndex)
        {
            // The IInspectable made for value is released in the finally after the call, whether
            // or not the call fails.
            IntPtr pValue = McgMarshal.ObjectToIInspectable(value);
            try
            {
                uint i;
                byte found;
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, pValue, &i, &found);
                index = i;
                return found != 0;
            }
            finally
            {
                McgMarshal.ComSafeRelease(pValue);
            }
        }

        /// <summary>
        /// Index and object in, through the IList interface; the object's IInspectable is released
        /// after the call.
        /// </summary>
        internal static void Stub_7(__ComObject __this, uint index, object value, int __methodIndex)
        {
            IntPtr pValue = McgMarshal.ObjectToIInspectable(value);
            try
            {
                ComCallHelpers.Call(__this, IList, __methodIndex, index, pValue);
            }
            finally
            {
                McgMarshal.ComSafeRelease(pValue);
            }
        }

        internal static void Stub_8<TThis>(__ComObject __this, uint index, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index); }

        internal static void Stub_8(__ComObject __this, uint index, int __methodIndex) { ComCallHelpers.Call(__this, IList, __methodIndex, index); }

        /// <summary>
        /// Object in, through the IList interface; its IInspectable is released after the call.
        /// </summary>
        internal static void Stub_9(__ComObject __this, object value, int __methodIndex)
        {
            IntPtr pValue = McgMarshal.ObjectToIInspectable(value);
            try
            {
                ComCallHelpers.Call(__this, IList, __methodIndex, pValue);
            }
            finally
            {
                McgMarshal.ComSafeRelease(pValue);
            }
        }

        /// <summary>
        /// No arguments and nothing out: only the HRESULT matters, and a failing one throws.
        /// </summary>
        internal static void Stub_10<TThis>(__ComObject __this, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex); }

        internal static void Stub_10(__ComObject __this, int __methodIndex) { ComCallHelpers.Call(__this, IList, __methodIndex); }

        /// <summary>
        /// An object getter: the IInspectable is converted with InspectableToObject and released.
        /// </summary>
        internal static object Stub_11<TThis>(__ComObject __this, int __methodIndex) { return InspectableToObject(Out<TThis, IntPtr>(__this, __methodIndex)); }

        /// <summary>
        /// A boolean getter: the slot writes one byte, and any nonzero value, such as 1 or 2, reads
        /// as true.
        /// </summary>
        internal static bool Stub_12<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, byte>(__this, __methodIndex) != 0; }

        /// <summary>
        /// The fixed-size value getters: each T is copied exactly as the callee wrote it, with no
        /// conversion.
        /// </summary>
        internal static byte Stub_13<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, byte>(__this, __methodIndex); }

        internal static short Stub_14<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, short>(__this, __methodIndex); }

        internal static ushort Stub_15<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, ushort>(__this, __methodIndex); }

        internal static long Stub_16<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, long>(__this, __methodIndex); }

        internal static ulong Stub_17<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, ulong>(__this, __methodIndex); }

        /// <summary>
        /// Floating-point results arrive through the out pointer, not in a register, so NativeArg
        /// needs no floating-point form.
        /// </summary>
        internal static float Stub_18<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, float>(__this, __methodIndex); }

        internal static double Stub_19<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, double>(__this, __methodIndex); }

        internal static char Stub_20<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, char>(__this, __methodIndex); }

        /// <summary>
        /// A Guid is copied bitwise from the 16 bytes the slot writes.
        /// </summary>
        internal static Guid Stub_21<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, Guid>(__this, __methodIndex); }

        /// <summary>Windows.Foundation.DateTime: 100 ns units since 1601-01-01 UTC.</summary>
        internal static DateTimeOffset Stub_22<TThis>(__ComObject __this, int __methodIndex) { return DateTimeOffset.FromFileTime(Out<TThis, long>(__this, __methodIndex)); }

        /// <summary>Windows.Foundation.TimeSpan: 100 ns units.</summary>
        internal static TimeSpan Stub_23<TThis>(__ComObject __this, int __methodIndex) { return TimeSpan.FromTicks(Out<TThis, long>(__this, __methodIndex)); }

        /// <summary>
        /// Point, Size and Rect are unmanaged structs read bitwise from the out pointer, so their
        /// field layout must match the native struct.
        /// </summary>
        internal static global::Windows.Foundation.Point Stub_24<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, global::Windows.Foundation.Point>(__this, __methodIndex); }

        internal static global::Windows.Foundation.Size Stub_25<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, global::Windows.Foundation.Size>(__this, __methodIndex); }

        internal static global::Windows.Foundation.Rect Stub_26<TThis>(__ComObject __this, int __methodIndex) { return Out<TThis, global::Windows.Foundation.Rect>(__this, __methodIndex); }

        /// <summary>
        /// Index and a small value in. The stubs of this shape differ only in how NativeArg widens
        /// value: for example, a short of -2 is sign-extended and a ushort of 65534 is
        /// zero-extended.
        /// </summary>
        internal static void Stub_27<TThis>(__ComObject __this, uint index, byte value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, value); }

        internal static void Stub_28<TThis>(__ComObject __this, uint index, char value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, value); }

        /// <summary>
        /// The event registration token goes in as its 64-bit Value, always through the
        /// INotifyCollectionChanged interface.
        /// </summary>
        internal static void Stub_29(__ComObject __this, EventRegistrationToken token, int __methodIndex)
        {
            ComCallHelpers.Call(__this, typeof(global::System.Collections.Specialized.INotifyCollectionChanged).TypeHandle, __methodIndex, token.Value);
        }

        /// <summary>
        /// arg is converted to its native interface for TArg, passed along with value, and released
        /// after the call.
        /// </summary>
        internal static void Stub_34<TThis, TArg>(__ComObject __this, TArg arg, int value, int __methodIndex)
        {
            IntPtr pArg = McgMarshal.ObjectToComInterface(arg, typeof(TArg).TypeHandle);
            try
            {
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, pArg, value);
            }
            finally
            {
                McgMarshal.ComSafeRelease(pArg);
            }
        }

        /// <summary>
        /// true is passed as 1 and false as 0.
        /// </summary>
        internal static void Stub_35<TThis>(__ComObject __this, uint index, bool value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, value); }

        /// <summary>
        /// A single 64-bit value in, filling the whole register.
        /// </summary>
        internal static void Stub_38<TThis>(__ComObject __this, long value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, value); }

        internal static void Stub_40<TThis>(__ComObject __this, uint index, sbyte value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, value); }

        internal static void Stub_41<TThis>(__ComObject __this, uint index, uint value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, value); }

        internal static void Stub_42<TThis>(__ComObject __this, uint index, short value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, value); }

        internal static void Stub_43<TThis>(__ComObject __this, uint index, ushort value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, value); }

        internal static void Stub_44<TThis>(__ComObject __this, uint index, int value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, index, value); }

        internal static void Stub_45<TThis>(__ComObject __this, int value, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, value); }

        /// <summary>
        /// punk is passed as its IUnknown pointer and released afterwards.
        /// </summary>
        internal static void Stub_47<TThis>(__ComObject __this, object punk, int __methodIndex)
        {
            IntPtr pUnk = McgMarshal.ObjectToComInterface(punk, typeof(__com_IUnknown).TypeHandle);
            try
            {
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, pUnk);
            }
            finally
            {
                McgMarshal.ComSafeRelease(pUnk);
            }
        }

        /// <summary>
        /// The out enumerator pointer is wrapped as IEnumString and released; Stub_50 does the same
        /// for IEnumMoniker.
        /// </summary>
        internal static void Stub_48<TThis>(__ComObject __this, out IEnumString ppenum, int __methodIndex) { ppenum = ToObject<IEnumString>(Out<TThis, IntPtr>(__this, __methodIndex)); }

        /// <summary>
        /// Returns Call's value, which after Check is zero or a positive success code such as
        /// S_FALSE (1); failures throw.
        /// </summary>
        internal static int Stub_49<TThis>(__ComObject __this, IMoniker pmk, int __methodIndex)
        {
            IntPtr pMoniker = McgMarshal.ObjectToComInterface(pmk, typeof(IMoniker).TypeHandle);
            try
            {
                return ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, pMoniker);
            }
            finally
            {
                McgMarshal.ComSafeRelease(pMoniker);
            }
        }

        internal static void Stub_50<TThis>(__ComObject __this, out IEnumMoniker ppenum, int __methodIndex) { ppenum = ToObject<IEnumMoniker>(Out<TThis, IntPtr>(__this, __methodIndex)); }

        internal static void Stub_51<TThis>(__ComObject __this, out Guid guid, int __methodIndex) { guid = Out<TThis, Guid>(__this, __methodIndex); }

        /// <summary>
        /// Like Stub_10, but returns the success HRESULT, so callers can tell S_OK (0) from S_FALSE
        /// (1).
        /// </summary>
        internal static int Stub_52<TThis>(__ComObject __this, int __methodIndex) { return ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex); }

        /// <summary>
        /// Both input interfaces are made before the call and released in the outer finally, after
        /// the result has been converted.
        /// </summary>
        internal static void Stub_53<TThis>(__ComObject __this, IBindCtx pbc, IMoniker pmkToLeft, ref Guid riid, out object ppv, int __methodIndex)
        {
            IntPtr pBindCtx = McgMarshal.ObjectToComInterface(pbc, typeof(IBindCtx).TypeHandle);
            IntPtr pToLeft = McgMarshal.ObjectToComInterface(pmkToLeft, typeof(IMoniker).TypeHandle);
            try
            {
                IntPtr result = IntPtr.Zero;
                // riid is a ref parameter that may point into a movable object, so it is pinned
                // while its address is passed to the call.
                fixed (Guid* pIid = &riid)
                    ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, pBindCtx, pToLeft, pIid, &result);
                // The inner try releases the returned pointer once ppv holds its managed wrapper,
                // even if the conversion throws.
                try
                {
                    ppv = McgMarshal.ComInterfaceToObject(result, typeof(__com_IUnknown).TypeHandle);
                }
                finally
                {
                    McgMarshal.ComSafeRelease(result);
                }
            }
            finally
            {
                McgMarshal.ComSafeRelease(pBindCtx);
                McgMarshal.ComSafeRelease(pToLeft);
            }
        }

        internal static void Stub_54<TThis>(__ComObject __this, out int value, int __methodIndex) { value = Out<TThis, int>(__this, __methodIndex); }

        /// <summary>
        /// pmkOther goes in as an IMoniker pointer. The out pointer is wrapped by ToObject, which
        /// releases it, and pOther is released last.
        /// </summary>
        internal static void Stub_55<TThis>(__ComObject __this, IMoniker pmkOther, out IMoniker ppmk, int __methodIndex)
        {
            IntPtr pOther = McgMarshal.ObjectToComInterface(pmkOther, typeof(IMoniker).TypeHandle);
            try
            {
                IntPtr result = IntPtr.Zero;
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, pOther, &result);
                ppmk = ToObject<IMoniker>(result);
            }
            finally
            {
                McgMarshal.ComSafeRelease(pOther);
            }
        }

        /// <summary>
        /// Two 64-bit values and an int in, nothing out.
        /// </summary>
        internal static void Stub_56<TThis>(__ComObject __this, long offset, long count, int type, int __methodIndex) { ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, offset, count, type); }

        /// <summary>
        /// Returns the success HRESULT, as Stub_52 does.
        /// </summary>
        internal static int Stub_57<TThis>(__ComObject __this, int value, int __methodIndex) { return ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, value); }

        /// <summary>Out: a Windows.UI.Xaml.Interop.TypeName, as the System.Type it names.</summary>
        internal static Type Stub_58<TThis>(__ComObject __this, int __methodIndex) { return McgMarshal.TypeNameToType(Out<TThis, TypeName>(__this, __methodIndex)); }

        /// <summary>In: objects as IInspectable, boxed; each released after the call.</summary>
        private static IntPtr[] Inspectables(params object[] values)
        {
            // Converts each object to an IInspectable pointer in order. If one conversion throws,
            // the pointers already made are released before rethrowing; the entries not yet filled
            // are still IntPtr.Zero.
            IntPtr[] pointers = new IntPtr[values.Length];
            try
            {
                for (int i = 0; i < values.Length; i++)
                    pointers[i] = McgMarshal.ObjectToIInspectable(values[i]);
                return pointers;
            }
            catch
            {
                Release(pointers);
                throw;
            }
        }

        /// <summary>
        /// Releases every entry of an array made by Inspectables.
        /// </summary>
        private static void Release(IntPtr[] pointers)
        {
            foreach (IntPtr p in pointers)
                McgMarshal.ComSafeRelease(p);
        }

        /// <summary>In: an object; out: an object (IInspectable, unboxed).</summary>
        internal static object Stub_59<TThis>(__ComObject __this, object a1, int __methodIndex)
        {
            // args is released in the finally, after InspectableToObject has converted and
            // released the result.
            IntPtr[] args = Inspectables(a1);
            try
            {
                IntPtr result;
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, args[0], &result);
                return InspectableToObject(result);
            }
            finally
            {
                Release(args);
            }
        }

        /// <summary>In: two objects.</summary>
        internal static void Stub_60<TThis>(__ComObject __this, object a1, object a2, int __methodIndex)
        {
            IntPtr[] args = Inspectables(a1, a2);
            try
            {
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, args[0], args[1]);
            }
            finally
            {
                Release(args);
            }
        }

        /// <summary>In: two objects; out: an object.</summary>
        internal static object Stub_61<TThis>(__ComObject __this, object a1, object a2, int __methodIndex)
        {
            IntPtr[] args = Inspectables(a1, a2);
            try
            {
                IntPtr result;
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, args[0], args[1], &result);
                return InspectableToObject(result);
            }
            finally
            {
                Release(args);
            }
        }

        /// <summary>In: three objects.</summary>
        internal static void Stub_62<TThis>(__ComObject __this, object a1, object a2, object a3, int __methodIndex)
        {
            IntPtr[] args = Inspectables(a1, a2, a3);
            try
            {
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, args[0], args[1], args[2]);
            }
            finally
            {
                Release(args);
            }
        }

        /// <summary>In: an object, a Type (a TypeName by value: its name and kind in two registers), an object and a
        /// string (HSTRING); out: an object. IValueConverter's Convert and ConvertBack.</summary>
        internal static object Stub_63<TThis>(__ComObject __this, object value, Type type, object parameter, string text, int __methodIndex)
        {
            // The two object arguments become IInspectable pointers. The TypeName carries an
            // HSTRING in Name, which is freed together with the text HSTRING after the call.
            IntPtr[] args = Inspectables(value, parameter);
            TypeName typeName = McgMarshal.TypeToTypeName(type);
            IntPtr hstring = McgMarshal.StringToHString(text);
            try
            {
                IntPtr result;
                // The argument order follows the native signature: value, the type's name and
                // kind, parameter, the string, then the out pointer, six values in all.
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, args[0], typeName.Name, typeName.Kind, args[1], hstring, &result);
                return InspectableToObject(result);
            }
            finally
            {
                Release(args);
                McgMarshal.FreeHString(typeName.Name);
                McgMarshal.FreeHString(hstring);
            }
        }

        /// <summary>In: a string (HSTRING) and the outer object of a composable factory; out: its inner object and the instance.</summary>
        internal static IntPtr Stub_64<TThis>(__ComObject __this, string name, IntPtr outer, out IntPtr inner, int __methodIndex)
        {
            // Only the name HSTRING is freed here; inner and instance are passed on as raw
            // pointers, neither wrapped nor released.
            IntPtr hstring = McgMarshal.StringToHString(name);
            try
            {
                IntPtr innerResult, instance;
                // outer goes in unchanged; the callee writes the inner object and the new instance
                // through the two pointers.
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, hstring, outer, &innerResult, &instance);
                inner = innerResult;
                return instance;
            }
            finally
            {
                McgMarshal.FreeHString(hstring);
            }
        }

        /// <summary>In: an action, two lists (IBindableVector), two indexes and the outer object of a composable
        /// factory; out: its inner object and the instance. INotifyCollectionChangedEventArgsFactory's one method.</summary>
        internal static IntPtr Stub_65<TThis>(__ComObject __this, int action, global::System.Collections.IList newItems, global::System.Collections.IList oldItems, int newIndex, int oldIndex, IntPtr outer, out IntPtr inner, int __methodIndex)
        {
            // Both lists are converted through the IList type handle and released after the call.
            IntPtr pNew = McgMarshal.ObjectToComInterface(newItems, IList);
            IntPtr pOld = McgMarshal.ObjectToComInterface(oldItems, IList);
            try
            {
                IntPtr innerResult, instance;
                // Eight arguments, the most ComCallHelpers.Call accepts: action and the two
                // indexes as ints, the two list pointers, outer, and the two out pointers.
                ComCallHelpers.Call(__this, typeof(TThis).TypeHandle, __methodIndex, action, pNew, pOld, newIndex, oldIndex, outer, &innerResult, &instance);
                inner = innerResult;
                return instance;
            }
            finally
            {
                McgMarshal.ComSafeRelease(pNew);
                McgMarshal.ComSafeRelease(pOld);
            }
        }
    }
}
