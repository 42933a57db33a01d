/*
 * Works in both directions for a WinRT key-value pair of a string and an object. Stubs reads Key
 * and Value from a COM object through vtable slots 6 and 7. Vtbl builds the eight-slot table that
 * native code uses to read the same two properties from a .NET pair. Its two UnmanagedCallersOnly
 * entry points turn Key into an HSTRING and Value into an IInspectable. The table is built on the
 * first GetVtable call and the same pointer is returned afterwards.
 */
using System;
using System.Diagnostics.Contracts;
using __System = global::System;
using __ComObject = global::System.__ComObject;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.Collections.Generic
{
    public static class KeyValuePair_A_string_j__o__V___Impl
    {
        public static class Stubs
        {
            // Getting the "Key" property
            public static System.String get_Key(__ComObject __this)
            {
                // Slot 6 is the first slot after the six IUnknown and IInspectable entries that
                // Vtbl lays out.
                System.String __retVal = __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.Collections.IKeyValuePair<System.String, System.Object>>(__this, 6);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retVal;
            }

            // Getting the "Value" property
            public static System.Object get_Value(__ComObject __this)
            {
                // Slot 7 returns the value as a .NET object.
                System.Object __retVal = __Interop.ForwardComStubs.Stub_11<global::Windows.Foundation.Collections.IKeyValuePair<System.String, System.Object>>(__this, 7);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retVal;
            }

        }

        /// <summary>
        /// The field order is the native slot order: six IUnknown and IInspectable pointers, then
        /// get_Key at slot 6 and get_Value at slot 7, matching the numbers the stubs pass.
        /// </summary>
        internal struct Vtbl
        {
            private IntPtr pfnQueryInterface;
            private IntPtr pfnAddRef;
            private IntPtr pfnRelease;
            private IntPtr pfnGetIids;
            private IntPtr pfnGetRuntimeClassName;
            private IntPtr pfnGetTrustLevel;
            private IntPtr pfnget_Key_;
            private IntPtr pfnget_Value_;

            /// <summary>
            /// This holds the table contents that NewVtable fills through its out parameter.
            /// </summary>
            private static Vtbl s_staticVtable;
            /// <summary>
            /// The pointer stays zero until the first GetVtable call stores the table that
            /// NewVtable returns.
            /// </summary>
            private static IntPtr s_cachedVtable;

            /// <summary>Fills the vtable of the IKeyValuePair&lt;String, Object&gt; CCW of a .NET pair once.</summary>
            internal static unsafe IntPtr GetVtable()
            {
                if (s_cachedVtable == IntPtr.Zero)
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (IntPtr)(delegate* unmanaged<IntPtr, IntPtr*, int>)&get_Key__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, IntPtr*, int>)&get_Value__n);
                return s_cachedVtable;
            }

            [UnmanagedCallersOnly]
            private static unsafe int get_Key__n(IntPtr pComThis, IntPtr* unsafe_key__retval)
            {
                // Native callers enter here with the COM this pointer; the lambda receives the
                // pair, its Key is converted to an HSTRING for the out pointer, and Answer's int
                // result is returned to native code.
                return ComCallableObject.Answer(pComThis, unsafe_key__retval, (global::Windows.Foundation.Collections.IKeyValuePair<string, object> pair) => McgMarshal.StringToHString(pair.Key));
            }

            [UnmanagedCallersOnly]
            private static unsafe int get_Value__n(IntPtr pComThis, IntPtr* unsafe_value__retval)
            {
                // Value is passed back as an IInspectable pointer, so any .NET object can be
                // returned to native code.
                return ComCallableObject.Answer(pComThis, unsafe_value__retval, (global::Windows.Foundation.Collections.IKeyValuePair<string, object> pair) => McgMarshal.ObjectToIInspectable(pair.Value));
            }
        }
    }
}
