/*
 * Bridges Windows.UI.Xaml.Interop.IBindableIterator in both directions. Dispatcher lets managed
 * code call a native iterator by passing Current, HasCurrent and MoveNext to Stubs. Vtbl works the
 * other way: it builds the function table that native code calls to reach a managed iterator. Each
 * entry converts its result to native form and returns an int HRESULT through
 * ComCallableObject.Answer. The table pointer exists only after GetVtable has run.
 */
using global::System;
using global::System.Reflection;
using global::System.Diagnostics;
using global::System.Diagnostics.Contracts;
using global::System.Runtime;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Runtime.InteropServices.WindowsRuntime;
using global::System.Security;
using global::System.Threading;

namespace Windows.UI.Xaml.Interop {
    static public partial class IBindableIterator__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.UI.Xaml.Interop.IBindableIterator {
            object global::Windows.UI.Xaml.Interop.IBindableIterator.Current {
                get {
                    var retval = Stubs.get_Current(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            bool global::Windows.UI.Xaml.Interop.IBindableIterator.HasCurrent {
                get {
                    var retval = Stubs.get_HasCurrent(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            bool global::Windows.UI.Xaml.Interop.IBindableIterator.MoveNext () {
                var retval = Stubs.MoveNext(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
        }
        /// <summary>
        /// The field order is the vtable slot order: six IUnknown and IInspectable slots, then the
        /// three iterator methods. Moving a field shifts every later slot that native callers see.
        /// </summary>
        internal struct Vtbl
        {
            private IntPtr pfnQueryInterface;
            private IntPtr pfnAddRef;
            private IntPtr pfnRelease;
            private IntPtr pfnGetIids;
            private IntPtr pfnGetRuntimeClassName;
            private IntPtr pfnGetTrustLevel;
            private IntPtr pfnget_Current_;
            private IntPtr pfnget_HasCurrent_;
            private IntPtr pfnMoveNext_;

            /// <summary>
            /// s_staticVtable is the out target given to NewVtable, and s_cachedVtable holds the
            /// pointer NewVtable returns. IntPtr.Zero means the table has not been built yet.
            /// </summary>
            private static Vtbl s_staticVtable;
            private static IntPtr s_cachedVtable;

            /// <summary>Fills the vtable of the IBindableIterator CCW once.</summary>
            internal static unsafe IntPtr GetVtable()
            {
                if (s_cachedVtable == IntPtr.Zero)
                {
                    // The three function pointers are listed in the same order as the last three
                    // fields: Current, HasCurrent, MoveNext.
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (IntPtr)(delegate* unmanaged<IntPtr, IntPtr*, int>)&get_Current__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, byte*, int>)&get_HasCurrent__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, byte*, int>)&MoveNext__n);
                }
                return s_cachedVtable;
            }

            /// <summary>
            /// UnmanagedCallersOnly means this is entered only from native code through the
            /// function pointer, and the int it returns is the HRESULT. Answer receives the out
            /// slot and a lambda that turns Current into an IInspectable pointer with
            /// McgMarshal.ObjectToIInspectable.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int get_Current__n(IntPtr pComThis, IntPtr* unsafe_returnValue__retval)
            {
                return ComCallableObject.Answer(pComThis, unsafe_returnValue__retval, (global::Windows.UI.Xaml.Interop.IBindableIterator it) => McgMarshal.ObjectToIInspectable(it.Current));
            }

            /// <summary>
            /// The native slot is one byte, so the bool is narrowed to 1 for true and 0 for false.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int get_HasCurrent__n(IntPtr pComThis, byte* unsafe_value__retval)
            {
                return ComCallableObject.Answer(pComThis, unsafe_value__retval, (global::Windows.UI.Xaml.Interop.IBindableIterator it) => it.HasCurrent ? (byte)1 : (byte)0);
            }

            /// <summary>
            /// MoveNext advances the managed iterator, and its bool result is narrowed to 1 or 0
            /// the same way as HasCurrent.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int MoveNext__n(IntPtr pComThis, byte* unsafe_value__retval)
            {
                return ComCallableObject.Answer(pComThis, unsafe_value__retval, (global::Windows.UI.Xaml.Interop.IBindableIterator it) => it.MoveNext() ? (byte)1 : (byte)0);
            }
        }
    }
}
