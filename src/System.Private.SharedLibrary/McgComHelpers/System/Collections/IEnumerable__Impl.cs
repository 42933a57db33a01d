/*
 * Connects a non-generic IEnumerable to WinRT's IBindableIterable in both directions. Stubs.First
 * lets .NET call First on a native object through slot 6, the first slot after the six IUnknown
 * and IInspectable ones. Vtbl works the other way: GetVtable builds a native table on first use
 * and caches it. The table's only own entry is First__n, which reaches the .NET IEnumerable
 * through IBindableIterable_CCWAdapter.First and hands the iterator back as a COM pointer.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;


namespace System.Collections
{
    public static partial class IEnumerable__Impl
    {
        public static class Stubs
        {
            /// <summary>
            /// Slot 6 is the First entry in the Vtbl layout below, and the result comes back typed
            /// as IBindableIterator.
            /// </summary>
            public static unsafe global::Windows.UI.Xaml.Interop.IBindableIterator First(__ComObject __this) { return __Interop.ForwardComStubs.Stub_2<global::System.Collections.IEnumerable, global::Windows.UI.Xaml.Interop.IBindableIterator>(__this, 6); }
        }

        /// <summary>
        /// Mirrors the native table slot for slot: six IUnknown and IInspectable entries, then
        /// First at index 6, so the field order must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Vtbl
        {
            private IntPtr      pfnQueryInterface;
            private IntPtr      pfnAddRef;
            private IntPtr      pfnRelease;
            private IntPtr      pfnGetIids;
            private IntPtr      pfnGetRuntimeClassName;
            private IntPtr      pfnGetTrustLevel;
            private IntPtr      pfnFirst_;
        
            /// <summary>
            /// s_staticVtable receives the table that NewVtable fills, and s_cachedVtable holds the
            /// pointer handed out; zero means the table is not built yet.
            /// </summary>
            private static System.Collections.IEnumerable__Impl.Vtbl s_staticVtable;
            private static IntPtr s_cachedVtable;

            /// <summary>Fills the vtable of the IBindableIterable CCW of a .NET IEnumerable once.</summary>
            internal static unsafe IntPtr GetVtable()
            {
                if (s_cachedVtable == IntPtr.Zero)
                {
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (IntPtr)(delegate* unmanaged<IntPtr, void**, int>)&First__n);
                }
                return s_cachedVtable;
            }

            [UnmanagedCallersOnly]
            private static unsafe int First__n(System.IntPtr pComThis, void** unsafe_returnValue__retval)
            {
                // The out slot is cleared first, so a native caller sees a null iterator on every
                // failure path.
                if (unsafe_returnValue__retval != (void*)0)
                {
                    *(IntPtr*)unsafe_returnValue__retval = default(IntPtr);
                }

                global::Windows.UI.Xaml.Interop.IBindableIterator returnValue__retval = null;
            
                try 
                {
                    returnValue__retval = global::System.Runtime.InteropServices.WindowsRuntime.IBindableIterable_CCWAdapter.First( McgMarshal.FastCast<global::System.Collections.IEnumerable>(McgMarshal.ThisPointerToTargetObject(pComThis)) );
                
                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    if (unsafe_returnValue__retval != (void*)0)
                    {
                        *(IntPtr*)unsafe_returnValue__retval = McgMarshal.ObjectToComInterface(returnValue__retval, typeof(global::Windows.UI.Xaml.Interop.IBindableIterator).TypeHandle);
                    }
                
    			    return 0; //S_OK
                }
                catch (Exception unsafe_exception) 
                {                    
                    // If a pointer was already written, it is released and cleared so that a
                    // failed call hands the caller no reference.
                    if (unsafe_returnValue__retval != (void*)0)
                    {
                        McgMarshal.ComSafeRelease(new IntPtr(*unsafe_returnValue__retval));
                        *(IntPtr*)unsafe_returnValue__retval = default(IntPtr);
                    }
                
                    // The exception becomes the HRESULT returned to the native caller instead of
                    // crossing the native boundary.
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }
         }
    }
}
