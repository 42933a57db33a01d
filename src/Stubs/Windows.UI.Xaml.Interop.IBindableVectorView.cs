/*
 * Bridges Windows.UI.Xaml.Interop.IBindableVectorView in both directions. Dispatcher lets managed
 * code call a native view: GetAt, Size and IndexOf go to Stubs, and enumeration goes through
 * McgHelpers. Vtbl builds the table that native code uses to call a managed view. GetAt and Size
 * use ComCallableObject.Answer, while IndexOf writes its two outputs itself inside its own
 * try/catch. Every native entry returns an int HRESULT and writes its results to caller-supplied
 * pointers.
 */
using System;
using global::System.Diagnostics;
using global::System.Diagnostics.Contracts;
using global::System.Runtime;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Runtime.InteropServices.WindowsRuntime;
using global::System.Security;
using global::System.Threading;

namespace Windows.UI.Xaml.Interop {
    static public partial class IBindableVectorView__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.UI.Xaml.Interop.IBindableVectorView {
            /// <summary>
            /// Enumeration does not go through Stubs and has no debug annotation. McgHelpers builds
            /// a non-generic enumerator for this object and is given the IEnumerable type handle.
            /// </summary>
            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator () {
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.IEnumerable).TypeHandle);
            }

            /// <summary>
            /// index is a uint, so a negative value cannot be passed; no bounds check is made at
            /// this level.
            /// </summary>
            object global::Windows.UI.Xaml.Interop.IBindableVectorView.GetAt (uint index) {
                var retval = Stubs.GetAt(this, index);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            uint global::Windows.UI.Xaml.Interop.IBindableVectorView.Size {
                get {
                    var retval = Stubs.get_Size(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            /// <summary>
            /// The return value says whether value was found, and index comes back through out. C#
            /// requires index to be assigned even when the result is false.
            /// </summary>
            bool global::Windows.UI.Xaml.Interop.IBindableVectorView.IndexOf (object value, out uint index) {
                var retval = Stubs.IndexOf(this, value, out index);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
        }
        /// <summary>
        /// The field order is the vtable slot order: the six IUnknown and IInspectable slots, then
        /// GetAt, get_Size and IndexOf.
        /// </summary>
        internal struct Vtbl
        {
            private IntPtr pfnQueryInterface;
            private IntPtr pfnAddRef;
            private IntPtr pfnRelease;
            private IntPtr pfnGetIids;
            private IntPtr pfnGetRuntimeClassName;
            private IntPtr pfnGetTrustLevel;
            private IntPtr pfnGetAt_;
            private IntPtr pfnget_Size_;
            private IntPtr pfnIndexOf_;

            private static Vtbl s_staticVtable;
            private static IntPtr s_cachedVtable;

            /// <summary>Fills the vtable of the IBindableVectorView CCW once.</summary>
            internal static unsafe IntPtr GetVtable()
            {
                if (s_cachedVtable == IntPtr.Zero)
                {
                    // Each cast spells out a native signature. GetAt takes an index and an out
                    // pointer, get_Size takes an out uint, and IndexOf takes an inspectable
                    // pointer plus an out index and an out byte.
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (IntPtr)(delegate* unmanaged<IntPtr, uint, IntPtr*, int>)&GetAt__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, uint*, int>)&get_Size__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, uint*, byte*, int>)&IndexOf__n);
                }
                return s_cachedVtable;
            }

            /// <summary>
            /// The index goes to view.GetAt unchanged, and the element returned is converted to an
            /// IInspectable pointer for the out slot.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int GetAt__n(IntPtr pComThis, uint unsafe_index, IntPtr* unsafe_returnValue__retval)
            {
                return ComCallableObject.Answer(pComThis, unsafe_returnValue__retval, (global::Windows.UI.Xaml.Interop.IBindableVectorView view) => McgMarshal.ObjectToIInspectable(view.GetAt(unsafe_index)));
            }

            /// <summary>
            /// Size is already a uint, so no conversion is needed for the out slot.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int get_Size__n(IntPtr pComThis, uint* unsafe_value__retval)
            {
                return ComCallableObject.Answer(pComThis, unsafe_value__retval, (global::Windows.UI.Xaml.Interop.IBindableVectorView view) => view.Size);
            }

            /// <summary>
            /// IndexOf has two outputs, so it calls the managed view directly instead of going
            /// through Answer. For example, a value found at position 3 writes 3 to *unsafe_index
            /// and 1 to the result byte, then returns 0.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int IndexOf__n(IntPtr pComThis, IntPtr unsafe_value, uint* unsafe_index, byte* unsafe_returnValue__retval)
            {
                try
                {
                    uint index;
                    // pComThis is turned back into the managed target and cast to
                    // IBindableVectorView, and the incoming IInspectable pointer becomes a managed
                    // object before the search. A failed cast is caught below.
                    bool found = ((global::Windows.UI.Xaml.Interop.IBindableVectorView)McgMarshal.ThisPointerToTargetObject(pComThis)).IndexOf(McgMarshal.IInspectableToObject(unsafe_value), out index);
                    // Both outputs are written only after IndexOf has returned, so a throwing call
                    // writes nothing before the catch runs.
                    DebugAnnotations.PreviousCallContainsUserCode();
                    *unsafe_index = index;
                    *unsafe_returnValue__retval = found ? (byte)1 : (byte)0;
                    return 0; //S_OK
                }
                catch (global::System.Exception __exception__)
                {
                    *unsafe_index = 0;
                    *unsafe_returnValue__retval = 0;
                    // By this point both outputs have been zeroed. The exception, including a
                    // failed cast of the target, is mapped to a WinRT HRESULT, so it does not
                    // propagate into native code and the native caller reads zeros rather than
                    // stale values.
                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }
        }
    }
}
