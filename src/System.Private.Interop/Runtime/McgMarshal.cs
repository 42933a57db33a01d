using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;

namespace System.Runtime.InteropServices
{
    /// <summary>The IUnknown interface as the type table sees it (an object of no particular interface).</summary>
    [Guid("00000000-0000-0000-c000-000000000046")]
    public interface __com_IUnknown
    {
    }

    /// <summary>The IInspectable interface as the type table sees it.</summary>
    [Guid("af86e2e0-b12d-4c6a-9c5a-d7aa65101e90")]
    public interface __com_IInspectable
    {
    }

    /// <summary>Windows.Foundation.Uri's IUriRuntimeClass, as which a System.Uri crosses.</summary>
    [Guid("9e365e57-48b2-4160-956f-c7385120bbfc")]
    internal interface IUriRuntimeClass
    {
    }

    /// <summary>Windows.Foundation.Uri's IUriRuntimeClassFactory.</summary>
    [Guid("44a9796f-723e-4fdf-a218-033e75b0c084")]
    internal interface IUriRuntimeClassFactory
    {
    }

    /// <summary>Windows.UI.Xaml.Interop.TypeName, as which a System.Type crosses.</summary>
    internal struct TypeName
    {
        internal IntPtr Name;
        internal int Kind;
    }

    /// <summary>Marshalling between .NET objects and COM/WinRT interface pointers.</summary>
    public static unsafe partial class McgMarshal
    {
        // Native identity (IUnknown) -> the RCW made for it, reused while alive.
        private static readonly Dictionary<IntPtr, WeakReference<__ComObject>> s_rcws = new Dictionary<IntPtr, WeakReference<__ComObject>>();

        internal static int QueryInterface(IntPtr pUnk, ref Guid iid, out IntPtr ppv)
        {
            IntPtr result = IntPtr.Zero;
            int hr;
            fixed (Guid* pIid = &iid)
                hr = ((delegate* unmanaged<IntPtr, Guid*, IntPtr*, int>)(*(*(IntPtr**)pUnk)))(pUnk, pIid, &result);
            ppv = result;
            return hr;
        }

        internal static uint AddRef(IntPtr pUnk)
        {
            return ((delegate* unmanaged<IntPtr, uint>)(*(*(IntPtr**)pUnk + 1)))(pUnk);
        }

        /// <summary>Releases one reference on a native pointer; 0 is allowed.</summary>
        public static int ComSafeRelease(IntPtr pUnk)
        {
            // A 0 pointer returns 0 without a call, so cleanup paths need not check for it.
            if (pUnk == IntPtr.Zero)
                return 0;
            // Slot 2 is Release; its new count comes back as an int.
            return (int)((delegate* unmanaged<IntPtr, uint>)(*(*(IntPtr**)pUnk + 2)))(pUnk);
        }

        /// <summary>The .NET object for a native interface pointer: null for 0, the .NET target for one of our
        /// CCWs, else the RCW for its native identity (the class the type table gives for <paramref name="interfaceType"/>).
        /// Asked for as IUnknown or IInspectable, our boxes give back their value and a native IPropertyValue
        /// holding a scalar or a string gives its .NET value.</summary>
        public static object ComInterfaceToObject(IntPtr pComItf, RuntimeTypeHandle interfaceType)
        {
            if (pComItf == IntPtr.Zero)
                return null;
            // Any other interface skips unboxing: a CCW gives its target as it is, and a native
            // pointer gives its RCW.
            if (!IsObjectType(interfaceType))
                return ComInterfaceToObject_NoUnboxing(pComItf, interfaceType);
            object target;
            // Our own CCW unwraps to its .NET target, and a box made by Box gives back its value.
            if (TryGetCcwTarget(pComItf, out target))
                return Unbox(target);
            // Each probe QueryInterfaces the object. The RCW for interfaceType comes back only
            // when the object implements neither Windows.Foundation.Uri nor IPropertyValue.
            return UnboxUri(pComItf) ?? UnboxPropertyValue(pComItf) ?? GetOrCreateRcw(pComItf, interfaceType);
        }

        /// <summary>The System.Uri for a native Windows.Foundation.Uri; null when the object is none.</summary>
        private static object UnboxUri(IntPtr pComItf)
        {
            __ComObject rcw = RcwIfImplemented(pComItf, typeof(IUriRuntimeClass).TypeHandle);
            return rcw == null ? null : global::__Interop.McgHelpers.UnboxSystemUri(rcw);
        }

        /// <summary>The RCW of <paramref name="pComItf"/>'s object for <paramref name="interfaceType"/> (QueryInterface'd
        /// for it); null when the object does not implement it.</summary>
        private static __ComObject RcwIfImplemented(IntPtr pComItf, RuntimeTypeHandle interfaceType)
        {
            Guid iid = McgTypeTable.GetIid(interfaceType);
            IntPtr p;
            // Any failing HRESULT, not only E_NOINTERFACE, counts as not implemented.
            if (QueryInterface(pComItf, ref iid, out p) < 0)
                return null;
            try
            {
                return GetOrCreateRcw(p, interfaceType);
            }
            finally
            {
                // GetOrCreateRcw takes references of its own, so the one QueryInterface gave is
                // dropped here, even when GetOrCreateRcw throws.
                ComSafeRelease(p);
            }
        }

        public static object ComInterfaceToObject_NoUnboxing(IntPtr pComItf, RuntimeTypeHandle interfaceType)
        {
            if (pComItf == IntPtr.Zero)
                return null;
            object target;
            // Unlike ComInterfaceToObject, this gives a box back as the box, not as its value.
            if (TryGetCcwTarget(pComItf, out target))
                return target;
            return GetOrCreateRcw(pComItf, interfaceType);
        }

        /// <summary>The .NET object for an IInspectable pointer, unboxed.</summary>
        public static object IInspectableToObject(IntPtr pInspectable)
        {
            return ComInterfaceToObject(pInspectable, typeof(__com_IInspectable).TypeHandle);
        }

        /// <summary>An IInspectable pointer for a .NET object, AddRef'd; strings, scalars, arrays and key/value pairs boxed.</summary>
        public static IntPtr ObjectToIInspectable(object obj)
        {
            return ObjectToComInterface(obj, typeof(__com_IInspectable).TypeHandle);
        }

        private static bool IsObjectType(RuntimeTypeHandle interfaceType)
        {
            // IUnknown and IInspectable stand for any object, and asking for either switches on
            // boxing and unboxing.
            return interfaceType.Equals(typeof(__com_IInspectable).TypeHandle) || interfaceType.Equals(typeof(__com_IUnknown).TypeHandle);
        }

        /// <summary>The value of a native IPropertyValue scalar or string; its RCW for an array or another type;
        /// null when the object is no IPropertyValue.</summary>
        private static object UnboxPropertyValue(IntPtr pComItf)
        {
            __ComObject rcw = RcwIfImplemented(pComItf, typeof(global::Windows.Foundation.IPropertyValue).TypeHandle);
            if (rcw == null)
                return null;
            // Arrays and the other PropertyTypes fall to default and return the RCW, on which the
            // IPropertyValue array getters still work.
            switch (global::Windows.Foundation.IPropertyValue__Impl.Stubs.get_Type(rcw))
            {
                case global::Windows.Foundation.PropertyType.UInt8: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetUInt8(rcw);
                case global::Windows.Foundation.PropertyType.Int16: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetInt16(rcw);
                case global::Windows.Foundation.PropertyType.UInt16: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetUInt16(rcw);
                case global::Windows.Foundation.PropertyType.Int32: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetInt32(rcw);
                case global::Windows.Foundation.PropertyType.UInt32: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetUInt32(rcw);
                case global::Windows.Foundation.PropertyType.Int64: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetInt64(rcw);
                case global::Windows.Foundation.PropertyType.UInt64: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetUInt64(rcw);
                case global::Windows.Foundation.PropertyType.Single: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetSingle(rcw);
                case global::Windows.Foundation.PropertyType.Double: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetDouble(rcw);
                case global::Windows.Foundation.PropertyType.Char16: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetChar16(rcw);
                case global::Windows.Foundation.PropertyType.Boolean: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetBoolean(rcw);
                case global::Windows.Foundation.PropertyType.String: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetString(rcw);
                case global::Windows.Foundation.PropertyType.Guid: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetGuid(rcw);
                case global::Windows.Foundation.PropertyType.DateTime: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetDateTime(rcw);
                case global::Windows.Foundation.PropertyType.TimeSpan: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetTimeSpan(rcw);
                case global::Windows.Foundation.PropertyType.Point: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetPoint(rcw);
                case global::Windows.Foundation.PropertyType.Size: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetSize(rcw);
                case global::Windows.Foundation.PropertyType.Rect: return global::Windows.Foundation.IPropertyValue__Impl.Stubs.GetRect(rcw);
                default: return rcw;
            }
        }

        internal static __ComObject GetOrCreateRcw(IntPtr pComItf, RuntimeTypeHandle interfaceType)
        {
            Guid iidUnknown = typeof(__com_IUnknown).GUID;
            IntPtr pIdentity;
            // Every interface of one COM object gives the same IUnknown pointer, so that pointer
            // keys the cache. This call's reference is either handed to a new RCW or dropped.
            int hr = QueryInterface(pComItf, ref iidUnknown, out pIdentity);
            if (hr < 0)
                throw GetExceptionForHR(hr);

            lock (s_rcws)
            {
                // The RCW made for this identity is reused when it is of the class asked for (an RCW made for another
                // interface, e.g. as IInspectable, does not hide the class that this interface has).
                McgTypeTable.Entry entry = McgTypeTable.Find(interfaceType);
                WeakReference<__ComObject> weak;
                __ComObject rcw;
                // A collected RCW's entry fails TryGetTarget and is replaced below. With no
                // type-table class for the interface, any live RCW of the identity is reused.
                if (s_rcws.TryGetValue(pIdentity, out weak) && weak.TryGetTarget(out rcw)
                    && (entry == null || entry.CreateRcw == null || Type.GetTypeFromHandle(interfaceType).IsInstanceOfType(rcw)))
                {
                    // The cached RCW already holds the identity, so the extra reference is
                    // dropped.
                    ComSafeRelease(pIdentity);
                    return rcw;
                }

                rcw = entry != null && entry.CreateRcw != null ? entry.CreateRcw() : new __ComObject();
                // The RCW takes over the reference from the QueryInterface above.
                rcw.Attach(pIdentity);
                if (entry != null)
                {
                    // The cached pointer needs its own reference; the caller's reference stays the
                    // caller's.
                    AddRef(pComItf);
                    rcw.CacheInterfacePointer(interfaceType, pComItf);
                }
                // This replaces any entry for an older RCW of the same identity; ForgetRcw leaves
                // this entry alone when the older one goes.
                s_rcws[pIdentity] = new WeakReference<__ComObject>(rcw);
                return rcw;
            }
        }

        internal static void ForgetRcw(__ComObject rcw)
        {
            lock (s_rcws)
            {
                WeakReference<__ComObject> weak;
                __ComObject current;
                // The entry is removed only when it is dead or belongs to this RCW, so an RCW that
                // was replaced does not drop its successor.
                if (s_rcws.TryGetValue(rcw.m_pIdentity, out weak) && (!weak.TryGetTarget(out current) || current == rcw))
                    s_rcws.Remove(rcw.m_pIdentity);
            }
        }

        /// <summary>The interface pointer of an RCW for <paramref name="interfaceType"/>; the RCW keeps the reference.</summary>
        public static IntPtr GetInterface(__ComObject obj, RuntimeTypeHandle interfaceType)
        {
            // Not AddRef'd: the caller must not release it.
            return obj.GetInterfacePointer(interfaceType);
        }

        /// <summary>A native pointer for <paramref name="obj"/> as <paramref name="interfaceType"/>, AddRef'd for the caller:
        /// 0 for null, the RCW's own pointer, or the CCW of a .NET object (boxed first when asked for as IUnknown or IInspectable).</summary>
        public static IntPtr ObjectToComInterface(object obj, RuntimeTypeHandle interfaceType)
        {
            if (obj == null)
                return IntPtr.Zero;
            // Boxing comes first, so a string, scalar, array or pair crosses as its WinRT box.
            if (IsObjectType(interfaceType))
                obj = Box(obj);
            __ComObject rcw = obj as __ComObject;
            if (rcw != null)
            {
                IntPtr p = rcw.GetInterfacePointer(interfaceType);
                // GetInterfacePointer's reference stays with the RCW; the caller gets one of its
                // own.
                AddRef(p);
                // Keeps the RCW, and so the pointer it holds, from being finalized before the
                // AddRef.
                GC.KeepAlive(rcw);
                return p;
            }
            return GetCcwForObject(obj, interfaceType);
        }

        /// <summary>The CCW of a .NET delegate for the WinRT delegate type <paramref name="interfaceType"/>, AddRef'd.</summary>
        public static IntPtr DelegateToComInterface(Delegate del, RuntimeTypeHandle interfaceType)
        {
            return ObjectToComInterface(del, interfaceType);
        }

        /// <summary>The activation factory of the WinRT class <paramref name="typeName"/> (RoGetActivationFactory),
        /// as an RCW holding its <paramref name="factoryInterface"/>.</summary>
        public static __ComObject GetActivationFactory(string typeName, RuntimeTypeHandle factoryInterface)
        {
            IntPtr name = StringToHString(typeName);
            Guid iid = McgTypeTable.GetIid(factoryInterface);
            IntPtr factory;
            int hr = ExternalInterop.RoGetActivationFactory((void*)name, &iid, (void**)&factory);
            // Freed before the check, so the name is freed on both paths.
            FreeHString(name);
            if (hr < 0)
                throw GetExceptionForHR(hr);
            try
            {
                return GetOrCreateRcw(factory, factoryInterface);
            }
            finally
            {
                // GetOrCreateRcw holds its own reference, so the factory's reference is dropped
                // here, even on a throw.
                ComSafeRelease(factory);
            }
        }

        /// <summary>The .NET target of one of our CCWs.</summary>
        public static object ThisPointerToTargetObject(IntPtr pUnk)
        {
            // There is no check here: pUnk must be one of our CCWs.
            return ComCallableObject.FromBlock(pUnk).Target;
        }

        private static bool TryGetCcwTarget(IntPtr pComItf, out object target)
        {
            // A CCW whose Target is null also gives false.
            target = ComCallableObject.IsCcw(pComItf) ? ComCallableObject.FromBlock(pComItf).Target : null;
            return target != null;
        }

        /// <summary>The CCW of <paramref name="obj"/> for <paramref name="interfaceType"/>, AddRef'd; the object must
        /// implement an interface that the type table exposes, or be asked for as IUnknown or IInspectable.</summary>
        private static IntPtr GetCcwForObject(object obj, RuntimeTypeHandle interfaceType)
        {
            ComCallableObject ccw = ComCallableObject.Get(obj);
            if (IsObjectType(interfaceType))
                return ccw.GetIdentity();
            McgTypeTable.Entry entry = McgTypeTable.Find(interfaceType);
            Type type = Type.GetTypeFromHandle(interfaceType);
            if (entry == null || entry.GetCcwVtable == null || !type.IsInstanceOfType(obj))
                throw new InvalidCastException("Unable to expose an object of type '" + obj.GetType() + "' to native code as '" + type + "'.", unchecked((int)0x80004002));
            return ccw.GetInterface(interfaceType, entry.GetCcwVtable());
        }

        // The PropertyType of each .NET type that WinRT boxes as an IPropertyValue (object only as array elements).
        private static readonly Dictionary<Type, global::Windows.Foundation.PropertyType> s_propertyTypes = new Dictionary<Type, global::Windows.Foundation.PropertyType>
        {
            { typeof(byte), global::Windows.Foundation.PropertyType.UInt8 }, { typeof(short), global::Windows.Foundation.PropertyType.Int16 },
            { typeof(ushort), global::Windows.Foundation.PropertyType.UInt16 }, { typeof(int), global::Windows.Foundation.PropertyType.Int32 },
            { typeof(uint), global::Windows.Foundation.PropertyType.UInt32 }, { typeof(long), global::Windows.Foundation.PropertyType.Int64 },
            { typeof(ulong), global::Windows.Foundation.PropertyType.UInt64 }, { typeof(float), global::Windows.Foundation.PropertyType.Single },
            { typeof(double), global::Windows.Foundation.PropertyType.Double }, { typeof(char), global::Windows.Foundation.PropertyType.Char16 },
            { typeof(bool), global::Windows.Foundation.PropertyType.Boolean }, { typeof(string), global::Windows.Foundation.PropertyType.String },
            { typeof(object), global::Windows.Foundation.PropertyType.Inspectable }, { typeof(DateTimeOffset), global::Windows.Foundation.PropertyType.DateTime },
            { typeof(TimeSpan), global::Windows.Foundation.PropertyType.TimeSpan }, { typeof(Guid), global::Windows.Foundation.PropertyType.Guid },
            { typeof(global::Windows.Foundation.Point), global::Windows.Foundation.PropertyType.Point },
            { typeof(global::Windows.Foundation.Size), global::Windows.Foundation.PropertyType.Size },
            { typeof(global::Windows.Foundation.Rect), global::Windows.Foundation.PropertyType.Rect },
        };

        /// <summary>The WinRT box of a string, scalar, array of a PropertyType, KeyValuePair or KeyValuePair[], or the
        /// Windows.Foundation.Uri of a System.Uri; any other object as it is.</summary>
        internal static object Box(object obj)
        {
            if (obj is Uri)
                return global::__Interop.McgHelpers.BoxSystemUri(obj);
            Type type = obj.GetType();
            global::Windows.Foundation.PropertyType propertyType;
            // A plain object is not boxed; object is in the table only for object[]
            // (InspectableArray).
            if (type != typeof(object) && s_propertyTypes.TryGetValue(type, out propertyType))
                return new global::System.Runtime.InteropServices.WindowsRuntime.PropertyValueImpl(obj, (int)propertyType);
            // Only single-dimensional arrays box; an int[,] passes on as it is.
            Type element = type.IsArray && type.GetArrayRank() == 1 ? type.GetElementType() : null;
            if (element != null && s_propertyTypes.TryGetValue(element, out propertyType))
                return Activator.CreateInstance(typeof(global::System.Runtime.InteropServices.WindowsRuntime.ReferenceArrayImpl<>).MakeGenericType(element), obj, propertyType + 1024);
            if (IsKeyValuePair(type))
                return ((global::System.Runtime.InteropServices.WindowsRuntime.BoxedKeyValuePair)RuntimeHelpers.GetUninitializedObject(
                    typeof(global::System.Runtime.InteropServices.WindowsRuntime.CLRIKeyValuePairImpl<,>).MakeGenericType(type.GetGenericArguments()))).Initialize(obj);
            if (element != null && IsKeyValuePair(element))
                return ((global::System.Runtime.InteropServices.WindowsRuntime.BoxedKeyValuePair)Activator.CreateInstance(
                    typeof(global::System.Runtime.InteropServices.WindowsRuntime.CLRIKeyValuePairArrayImpl<,>).MakeGenericType(element.GetGenericArguments()))).Initialize(obj);
            return obj;
        }

        private static bool IsKeyValuePair(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(KeyValuePair<,>);
        }

        /// <summary>The value in one of our boxes; any other object as it is.</summary>
        internal static object Unbox(object target)
        {
            global::System.Runtime.InteropServices.WindowsRuntime.PropertyValueImpl value = target as global::System.Runtime.InteropServices.WindowsRuntime.PropertyValueImpl;
            if (value != null)
                return value.Data;
            global::System.Runtime.InteropServices.WindowsRuntime.BoxedKeyValuePair pair = target as global::System.Runtime.InteropServices.WindowsRuntime.BoxedKeyValuePair;
            return pair != null ? pair.GetTarget() : target;
        }

        /// <summary>An adapter that enumerates or counts an RCW as another interface: the Count of an IReadOnlyList&lt;T&gt;
        /// through its IVectorView&lt;T&gt;, an IEnumerable&lt;T&gt; through its IIterable&lt;T&gt;, an IEnumerable through its
        /// IBindableIterable (<paramref name="targetType"/>, where given, names the interface more closely than
        /// <paramref name="requestedType"/>).</summary>
        public static object GetDynamicAdapter(__ComObject obj, RuntimeTypeHandle requestedType, RuntimeTypeHandle targetType)
        {
            // default(RuntimeTypeHandle) means no targetType was given.
            Type type = Type.GetTypeFromHandle(targetType.Equals(default(RuntimeTypeHandle)) ? requestedType : targetType);
            // Any non-generic interface is served through IBindableIterable.
            if (!type.IsGenericType)
                return BindableItems(obj);
            // Only IReadOnlyList<> gets the vector-view adapter; every other generic interface
            // gets the iterable one.
            Type adapter = type.GetGenericTypeDefinition() == typeof(IReadOnlyList<>)
                ? typeof(global::System.Runtime.InteropServices.WindowsRuntime.IVectorViewSharedReferenceTypesDynamicAdapter<>)
                : typeof(global::System.Runtime.InteropServices.WindowsRuntime.IIterableSharedReferenceTypesDynamicAdapter<>);
            return Activator.CreateInstance(adapter.MakeGenericType(type.GetGenericArguments()), obj);
        }

        private static global::System.Collections.IEnumerable BindableItems(__ComObject obj)
        {
            global::Windows.UI.Xaml.Interop.IBindableIterator iterator = global::System.Collections.IEnumerable__Impl.Stubs.First(obj);
            // HasCurrent is read before the first item, so an empty iterable yields nothing. First
            // is not called until enumeration starts, and each enumeration calls it anew.
            for (bool more = iterator.HasCurrent; more; more = iterator.MoveNext())
                yield return iterator.Current;
        }

        // The WinRT primitive types, which a TypeName names by their WinRT names.
        private static readonly Dictionary<Type, string> s_primitiveTypeNames = new Dictionary<Type, string>
        {
            { typeof(bool), "Boolean" }, { typeof(char), "Char16" }, { typeof(byte), "UInt8" }, { typeof(short), "Int16" },
            { typeof(ushort), "UInt16" }, { typeof(int), "Int32" }, { typeof(uint), "UInt32" }, { typeof(long), "Int64" },
            { typeof(ulong), "UInt64" }, { typeof(float), "Single" }, { typeof(double), "Double" }, { typeof(Guid), "Guid" },
            { typeof(string), "String" }, { typeof(object), "Object" },
        };

        private const int TypeKindPrimitive = 0, TypeKindMetadata = 1, TypeKindCustom = 2;

        /// <summary>A System.Type as the WinRT TypeName: a primitive by its WinRT name (Primitive), another type by its
        /// full name (Metadata for a Windows.* type, else Custom); null as the null name. The name is the receiver's.</summary>
        internal static TypeName TypeToTypeName(Type type)
        {
            string name;
            if (type == null)
                return new TypeName { Kind = TypeKindCustom };
            if (s_primitiveTypeNames.TryGetValue(type, out name))
                return new TypeName { Name = StringToHString(name), Kind = TypeKindPrimitive };
            // For example, typeof(Uri) gives "System.Uri" as Custom, while a type under "Windows."
            // gives Metadata; the prefix test is ordinal.
            return new TypeName { Name = StringToHString(type.FullName), Kind = type.FullName.StartsWith("Windows.", StringComparison.Ordinal) ? TypeKindMetadata : TypeKindCustom };
        }

        /// <summary>The System.Type that a WinRT TypeName names (null for the null name), its name freed.</summary>
        internal static Type TypeNameToType(TypeName typeName)
        {
            string name = HStringToString(typeName.Name);
            // Freed as soon as it is read: ownership passes in with the argument, so the caller
            // must not free it again.
            FreeHString(typeName.Name);
            // An empty name and the null HSTRING read alike and both give null.
            if (string.IsNullOrEmpty(name))
                return null;
            if (typeName.Kind == TypeKindPrimitive)
            {
                // A primitive name not in the table falls through to the lookups below.
                foreach (KeyValuePair<Type, string> primitive in s_primitiveTypeNames)
                    if (primitive.Value == name)
                        return primitive.Key;
            }
            // Type.GetType is tried first, then each loaded assembly until one knows the name.
            Type type = Type.GetType(name);
            foreach (global::System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (type != null)
                    break;
                type = assembly.GetType(name);
            }
            if (type == null)
                throw new TypeLoadException(name);
            return type;
        }

        public static void SaveLastWin32Error()
        {
            // The code is read from GetLastError and stored where Marshal.GetLastPInvokeError
            // finds it.
            Marshal.SetLastPInvokeError(global::__Interop.api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError());
        }

        public static void UnicodeStringToStringBuilder(ushort* newBuffer, global::System.Text.StringBuilder stringBuilder)
        {
            stringBuilder.Clear();
            if (newBuffer != null)
                stringBuilder.Append(new string((char*)newBuffer));
        }

        /// <summary>Copies <paramref name="managedArray"/> into a native ANSI buffer of as many bytes: a character
        /// outside ASCII becomes '?', or throws when <paramref name="throwOnUnmappableChar"/> is set.</summary>
        public static void WideCharArrayToAnsiCharArray(char[] managedArray, byte* pNative, bool bestFit, bool throwOnUnmappableChar)
        {
            for (int i = 0; i < managedArray.Length; i++)
            {
                char c = managedArray[i];
                if (c >= 0x80 && throwOnUnmappableChar)
                    throw new ArgumentException("The character '" + c + "' has no ANSI equivalent.", nameof(managedArray));
                // One byte per char and no terminator: 'é' (0xE9) becomes '?'.
                pNative[i] = c < 0x80 ? (byte)c : (byte)'?';
            }
        }

        // The delegate being called through a native entry that DelegateToFunctionPointer handed out: the delegate,
        // or for an open static delegate the function pointer of its method.
        [ThreadStatic]
        private static object t_currentCallee;

        // Each delegate handed out, and the forwarder whose native entry native code calls.
        private static readonly ConditionalWeakTable<Delegate, Delegate> s_reverseForwarders = new ConditionalWeakTable<Delegate, Delegate>();

        public static T GetCurrentCalleeDelegate<T>() where T : class
        {
            // The field is per thread, so calls on other threads do not overwrite it; it holds the
            // callee of the last forwarder run on this thread.
            return (T)t_currentCallee;
        }

        public static IntPtr GetCurrentCalleeOpenStaticDelegateFunctionPointer()
        {
            return (IntPtr)t_currentCallee;
        }

        /// <summary>A native function pointer that calls <paramref name="del"/>: through its delegate type's
        /// ReverseDelegateStub (or ReverseOpenStaticDelegateStub for an open static delegate), after making it the current
        /// callee; valid while the delegate lives. A NativeWrapperDelegate's delegate gives its own pointer back.</summary>
        public static IntPtr DelegateToFunctionPointer(Delegate del)
        {
            if (del == null)
                return IntPtr.Zero;
            // A delegate over a native function pointer gives that pointer back rather than a
            // forwarder around it.
            NativeFunctionPointerWrapper wrapper = del.Target as NativeFunctionPointerWrapper;
            if (wrapper != null)
                return wrapper.NativeFunctionPointer;
            // The table keeps one forwarder per delegate, alive as long as the delegate, so the
            // same delegate gets the same forwarder.
            return Marshal.GetFunctionPointerForDelegate(s_reverseForwarders.GetValue(del, CreateReverseForwarder));
        }

        /// <summary>A delegate of the stub's native signature, closed over the callee, that stores it as the current
        /// callee and calls the stub with its arguments.</summary>
        private static Delegate CreateReverseForwarder(Delegate del)
        {
            // A static method with no target; the callee is then its function pointer, not the
            // delegate.
            bool openStatic = del.Method.IsStatic && del.Target == null;
            global::System.Reflection.MethodInfo stub = McgTypeTable.Find(del.GetType().TypeHandle).DelegateStubs.GetMethod(
                openStatic ? "ReverseOpenStaticDelegateStub" : "ReverseDelegateStub", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic);
            List<Type> parameters = new List<Type>();
            foreach (global::System.Reflection.ParameterInfo parameter in stub.GetParameters())
                parameters.Add(parameter.ParameterType);
            // Argument 0 is the callee the forwarder is closed over; the stub's own parameters
            // follow it.
            parameters.Insert(0, typeof(object));
            var forwarder = new global::System.Reflection.Emit.DynamicMethod("ReverseForwarder", stub.ReturnType, parameters.ToArray(), typeof(McgMarshal).Module, true);
            global::System.Reflection.Emit.ILGenerator il = forwarder.GetILGenerator();
            il.Emit(global::System.Reflection.Emit.OpCodes.Ldarg_0);
            // stsfld on a [ThreadStatic] field writes this thread's slot.
            il.Emit(global::System.Reflection.Emit.OpCodes.Stsfld, typeof(McgMarshal).GetField(nameof(t_currentCallee), global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic));
            // Forwards arguments 1 to n to the stub unchanged.
            for (short i = 1; i < parameters.Count; i++)
                il.Emit(global::System.Reflection.Emit.OpCodes.Ldarg, i);
            il.Emit(global::System.Reflection.Emit.OpCodes.Call, stub);
            il.Emit(global::System.Reflection.Emit.OpCodes.Ret);
            // The delegate type is the stub's signature without the callee, with the return type
            // last, as Expression.GetDelegateType takes it.
            parameters.RemoveAt(0);
            parameters.Add(stub.ReturnType);
            object callee = openStatic ? (object)del.Method.MethodHandle.GetFunctionPointer() : del;
            Type delegateType = global::System.Linq.Expressions.Expression.GetDelegateType(parameters.ToArray());
            // GetDelegateType gives a generic Func or Action where it can; that is swapped for a
            // non-generic type of the same signature, made once per generic type.
            return forwarder.CreateDelegate(delegateType.IsGenericType ? s_nonGenericDelegateTypes.GetValue(delegateType, NonGenericDelegateType) : delegateType, callee);
        }

        // For each generic Func or Action that a forwarder's signature gave, a delegate type of the same signature that
        // Marshal.GetFunctionPointerForDelegate takes (it refuses generic delegate types).
        private static readonly ConditionalWeakTable<Type, Type> s_nonGenericDelegateTypes = new ConditionalWeakTable<Type, Type>();

        private static Type NonGenericDelegateType(Type genericDelegateType)
        {
            global::System.Reflection.MethodInfo invoke = genericDelegateType.GetMethod("Invoke");
            // One dynamic assembly per generic delegate type, kept in s_nonGenericDelegateTypes.
            global::System.Reflection.Emit.TypeBuilder builder = global::System.Reflection.Emit.AssemblyBuilder.DefineDynamicAssembly(new global::System.Reflection.AssemblyName("ReverseForwarder"), global::System.Reflection.Emit.AssemblyBuilderAccess.Run)
                .DefineDynamicModule("ReverseForwarder").DefineType("ReverseForwarder", global::System.Reflection.TypeAttributes.Public | global::System.Reflection.TypeAttributes.Sealed, typeof(MulticastDelegate));
            // The runtime implements the (object, IntPtr) constructor and Invoke, as for any
            // delegate type.
            builder.DefineConstructor(global::System.Reflection.MethodAttributes.Public | global::System.Reflection.MethodAttributes.HideBySig | global::System.Reflection.MethodAttributes.RTSpecialName,
                global::System.Reflection.CallingConventions.Standard, new[] { typeof(object), typeof(IntPtr) }).SetImplementationFlags(global::System.Reflection.MethodImplAttributes.Runtime);
            builder.DefineMethod("Invoke", global::System.Reflection.MethodAttributes.Public | global::System.Reflection.MethodAttributes.HideBySig | global::System.Reflection.MethodAttributes.NewSlot | global::System.Reflection.MethodAttributes.Virtual,
                invoke.ReturnType, Array.ConvertAll(invoke.GetParameters(), parameter => parameter.ParameterType)).SetImplementationFlags(global::System.Reflection.MethodImplAttributes.Runtime);
            return builder.CreateType();
        }

        /// <summary>A delegate of <paramref name="delegateType"/> that calls the native function <paramref name="pfn"/>
        /// through the type's NativeWrapperDelegate; null for 0.</summary>
        public static Delegate FunctionPointerToDelegate(IntPtr pfn, RuntimeTypeHandle delegateType)
        {
            if (pfn == IntPtr.Zero)
                return null;
            Type wrapperType = McgTypeTable.Find(delegateType).DelegateStubs.GetNestedType("NativeWrapperDelegate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic);
            const global::System.Reflection.BindingFlags instance = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic;
            // The wrapper's constructor may be non-public; it takes the native pointer.
            object wrapper = Activator.CreateInstance(wrapperType, instance, null, new object[] { pfn }, null);
            return Delegate.CreateDelegate(Type.GetTypeFromHandle(delegateType), wrapper, wrapperType.GetMethod("Invoke", instance));
        }

        /// <summary>A new HSTRING holding <paramref name="value"/> (0 for null or empty); the receiver frees it.</summary>
        internal static IntPtr StringToHString(string value)
        {
            // The null HSTRING is WinRT's empty string, so "" needs no allocation.
            if (string.IsNullOrEmpty(value))
                return IntPtr.Zero;
            void* hstring;
            int hr;
            fixed (char* chars = value)
                hr = ExternalInterop.WindowsCreateString(chars, (uint)value.Length, &hstring);
            if (hr < 0)
                throw GetExceptionForHR(hr);
            return (IntPtr)hstring;
        }

        public static T FastCast<T>(object value) where T : class
        {
            return (T)value;
        }

        public static bool GuidEquals(ref Guid left, ref Guid right)
        {
            return left.Equals(right);
        }

        /// <summary>The exception for a failing HRESULT; its HResult is the HRESULT.</summary>
        public static Exception GetExceptionForHR(int errorCode, bool isWinRTScenario = false)
        {
            Exception exception;
            switch (errorCode)
            {
                // WinRT collection errors surface as .NET exceptions, so an index past the end of
                // a host vector raises ArgumentOutOfRangeException.
                case __HResults.E_BOUNDS:
                    exception = new ArgumentOutOfRangeException();
                    break;
                case __HResults.E_CHANGED_STATE:
                    exception = new InvalidOperationException(global::Mcg.System.SR.Excep_EnumFailedVersion);
                    break;
                default:
                    exception = Marshal.GetExceptionForHR(errorCode);
                    break;
            }
            // Set on the mapped exceptions too, whose own HResult would differ.
            exception.HResult = errorCode;
            return exception;
        }

        /// <summary>The HRESULT that a WinRT caller sees for an exception thrown by .NET code.</summary>
        public static int GetHRForExceptionWinRT(Exception e)
        {
            // null gives 0, S_OK.
            return e == null ? 0 : e.HResult;
        }

        /// <summary>The .NET string for an HSTRING; the empty string for the null HSTRING, which is how WinRT holds it.</summary>
        public static string HStringToString(HSTRING hstring)
        {
            return HStringToString(hstring.handle);
        }

        public static string HStringToString(IntPtr hstring)
        {
            if (hstring == IntPtr.Zero)
                return string.Empty;
            uint length;
            // The buffer belongs to the HSTRING and is copied; the length excludes the terminator.
            char* buffer = ExternalInterop.WindowsGetStringRawBuffer(hstring.ToPointer(), &length);
            return new string(buffer, 0, (int)length);
        }

        /// <summary>A fast-pass HSTRING over the pinned characters of <paramref name="sourceString"/>, valid while they stay pinned.</summary>
        public static void StringToHStringReference(char* pchPinnedSourceString, string sourceString, HSTRING_HEADER* pHeader, HSTRING* phString)
        {
            if (sourceString == null)
                throw new ArgumentNullException(nameof(sourceString));
            // The characters are not copied, so pHeader and the pinned characters must outlive the
            // HSTRING.
            int hr = ExternalInterop.WindowsCreateStringReference(pchPinnedSourceString, (uint)sourceString.Length, pHeader, (void**)phString);
            if (hr < 0)
                throw GetExceptionForHR(hr);
        }

        public static void FreeHString(IntPtr hstring)
        {
            // 0 is the null HSTRING and is not deleted.
            if (hstring != IntPtr.Zero)
                ExternalInterop.WindowsDeleteString(hstring.ToPointer());
        }
    }
}
