using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using global::System;
using global::System.Runtime.InteropServices.WindowsRuntime;
using global::System.Collections;
using global::System.Collections.Specialized;
using global::System.Collections.Generic;

namespace System.Collections.Specialized
{
    public static class INotifyCollectionChanged__Impl
    {
        public static class Stubs
        {
            public static unsafe EventRegistrationToken add_CollectionChanged(__ComObject __this, System.Collections.Specialized.NotifyCollectionChangedEventHandler value)
            {
                void *pValue = default(void*);

                try
                {
                    pValue = (void*)McgMarshal.DelegateToComInterface(value, typeof(NotifyCollectionChangedEventHandler).TypeHandle);

                    // Now call the method
                    EventRegistrationToken __retVal = default(EventRegistrationToken);
                    Int32 __retVal1;
                    __retVal1 = __Interop.ComCallHelpers.Call(
                        __this,
                        typeof(global::System.Collections.Specialized.INotifyCollectionChanged).TypeHandle,
                        6,
                        pValue,
                        &__retVal);
                    DebugAnnotations.PreviousCallContainsUserCode();
                    EventRegistrationToken __retVal2 = __retVal;
                    return __retVal2;
                }
                finally
                {
                    McgMarshal.ComSafeRelease(new IntPtr(pValue));
                }
            }

            public static unsafe void remove_CollectionChanged(__ComObject __this, EventRegistrationToken token) { __Interop.ForwardComStubs.Stub_29(__this, token, 7); }
        }

        public static class RCWAdapter
        {
            public static System.Runtime.InteropServices.WindowsRuntime.EventRegistrationToken add_CollectionChanged(__ComObject _this, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler handler)
            {
                return Stubs.add_CollectionChanged(_this, handler);
            }

            public static void remove_CollectionChanged(__ComObject _this, System.Runtime.InteropServices.WindowsRuntime.EventRegistrationToken token)
            {
                Stubs.remove_CollectionChanged(_this, token);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct Vtbl
        {
            private IntPtr      pfnQueryInterface;
            private IntPtr      pfnAddRef;
            private IntPtr      pfnRelease;
            private IntPtr      pfnGetIids;
            private IntPtr      pfnGetRuntimeClassName;
            private IntPtr      pfnGetTrustLevel;
            private IntPtr      pfnadd_CollectionChanged_;
            private IntPtr      pfnremove_CollectionChanged_;

            private static System.Collections.Specialized.INotifyCollectionChanged__Impl.Vtbl s_staticVtable;
            private static IntPtr s_cachedVtable;

            private static unsafe int remove_CollectionChanged__n(System.IntPtr pComThis, EventRegistrationToken unsafe_token)
            {
                try
                {
                    global::System.Runtime.InteropServices.WindowsRuntime.INotifyCollectionChanged_CCWAdapter.remove_CollectionChanged( McgMarshal.FastCast<global::System.Collections.Specialized.INotifyCollectionChanged>(McgMarshal.ThisPointerToTargetObject(pComThis)), unsafe_token);
                
                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    return 0; //S_OK;
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }
        }
        
    }
}
