/*
 * Connects .NET's INotifyCollectionChanged and its handler delegate to their WinRT forms in both
 * directions. From .NET, the Stubs add and remove handlers on a native object through slots 6 and
 * 7; the delegate is turned into a COM interface, and an EventRegistrationToken comes back that
 * removal later needs. From native code, INotifyCollectionChanged__Impl.Vtbl lets native handlers
 * subscribe to a .NET object. NotifyCollectionChangedEventHandler__Impl carries each raised event
 * across the boundary, converting the event args on the way.
 */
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
            /// <summary>
            /// The handler is turned into a native delegate interface and passed to slot 6, which
            /// writes the registration token into __retVal.
            /// </summary>
            public static unsafe EventRegistrationToken add_CollectionChanged(__ComObject __this, System.Collections.Specialized.NotifyCollectionChangedEventHandler value)
            {
                void *pValue = default(void*);

                try
                {
                    pValue = (void*)McgMarshal.DelegateToComInterface(value, typeof(NotifyCollectionChangedEventHandler).TypeHandle);

                    // Now call the method
                    EventRegistrationToken __retVal = default(EventRegistrationToken);
                    __Interop.ComCallHelpers.Call(
                        __this,
                        typeof(global::System.Collections.Specialized.INotifyCollectionChanged).TypeHandle,
                        6,
                        pValue,
                        &__retVal);
                    DebugAnnotations.PreviousCallContainsUserCode();
                    return __retVal;
                }
                finally
                {
                    // The converted handler pointer is released whether the native call returns or
                    // throws.
                    McgMarshal.ComSafeRelease(new IntPtr(pValue));
                }
            }

            /// <summary>
            /// Slot 7 takes the token that add_CollectionChanged returned.
            /// </summary>
            public static unsafe void remove_CollectionChanged(__ComObject __this, EventRegistrationToken token) { __Interop.ForwardComStubs.Stub_29(__this, token, 7); }
        }

        /// <summary>
        /// Adds no checks of its own; both members forward straight to Stubs.
        /// </summary>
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

        /// <summary>
        /// Six IUnknown and IInspectable slots, then add at 6 and remove at 7, matching the slots
        /// Stubs calls.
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
            private IntPtr      pfnadd_CollectionChanged_;
            private IntPtr      pfnremove_CollectionChanged_;

            private static System.Collections.Specialized.INotifyCollectionChanged__Impl.Vtbl s_staticVtable;
            private static IntPtr s_cachedVtable;

            /// <summary>Fills the vtable of the INotifyCollectionChanged CCW of a .NET object once.</summary>
            internal static unsafe IntPtr GetVtable()
            {
                // Built on the first call and cached. The two pointers follow the field order:
                // add, then remove.
                if (s_cachedVtable == IntPtr.Zero)
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, EventRegistrationToken*, int>)&add_CollectionChanged__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, EventRegistrationToken, int>)&remove_CollectionChanged__n);
                return s_cachedVtable;
            }

            /// <summary>
            /// The token the adapter returns is written to unsafe_token. Native code later passes
            /// it back by value to remove_CollectionChanged__n to unsubscribe.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int add_CollectionChanged__n(System.IntPtr pComThis, System.IntPtr unsafe_value, EventRegistrationToken* unsafe_token)
            {
                try
                {
                    // A native handler becomes a .NET one that calls it (one of our own CCWs is its .NET delegate again).
                    object handler = McgMarshal.ComInterfaceToObject(unsafe_value, typeof(NotifyCollectionChangedEventHandler).TypeHandle);
                    NotifyCollectionChangedEventHandler value = handler as NotifyCollectionChangedEventHandler
                        ?? ((sender, e) => NotifyCollectionChangedEventHandler__Impl.Invoke((__ComObject)handler, sender, e));
                    *unsafe_token = global::System.Runtime.InteropServices.WindowsRuntime.INotifyCollectionChanged_CCWAdapter.add_CollectionChanged( McgMarshal.FastCast<global::System.Collections.Specialized.INotifyCollectionChanged>(McgMarshal.ThisPointerToTargetObject(pComThis)), value);

                    DebugAnnotations.PreviousCallContainsUserCode();

                    return 0; //S_OK;
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            [UnmanagedCallersOnly]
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

    // The WinRT delegate NotifyCollectionChangedEventHandler: a native one called from .NET (Invoke, with event args
    // made through the host's NotifyCollectionChangedEventArgs factory), and the CCW of a .NET one (Invoke__n, with
    // .NET event args read from the native ones through their RCW).
    public static class NotifyCollectionChangedEventHandler__Impl
    {
        /// <summary>
        /// The args factory is looked up by runtime class name on every call. The native args are
        /// built from all five .NET values and created with no outer object (IntPtr.Zero).
        /// </summary>
        public static unsafe void Invoke(this __ComObject __this, object sender, NotifyCollectionChangedEventArgs e)
        {
            var factory = (global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgsFactory)McgMarshal.GetActivationFactory("Windows.UI.Xaml.Interop.NotifyCollectionChangedEventArgs", typeof(global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgsFactory).TypeHandle);
            IntPtr inner;
            IntPtr args = factory.CreateInstanceWithAllParameters(e.Action, e.NewItems, e.OldItems, e.NewStartingIndex, e.OldStartingIndex, IntPtr.Zero, out inner);
            IntPtr pSender = McgMarshal.ObjectToIInspectable(sender);
            try
            {
                // Slot 3 is Invoke, right after a delegate's three IUnknown slots, as in the Vtbl
                // below.
                __Interop.ComCallHelpers.Call(__this, typeof(NotifyCollectionChangedEventHandler).TypeHandle, 3, pSender, args);
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            finally
            {
                // Sender, args and inner are each released after the call, whether or not it
                // throws.
                McgMarshal.ComSafeRelease(pSender);
                McgMarshal.ComSafeRelease(args);
                McgMarshal.ComSafeRelease(inner);
            }
        }

        /// <summary>.NET event args with the values of WinRT ones (the item lists copied).</summary>
        internal static NotifyCollectionChangedEventArgs ToEventArgs(global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs args)
        {
            IList newItems = args.NewItems == null ? null : new ArrayList(args.NewItems);
            IList oldItems = args.OldItems == null ? null : new ArrayList(args.OldItems);
            // Each action keeps only the fields its constructor takes. Add uses the new items and
            // index, Remove uses the old ones, Replace uses both lists with the new index, and
            // Move uses the new items with both indexes. For example, moving one item from 5 to 2
            // becomes (Move, newItems, 2, 5). Any other action, Reset included, becomes a Reset
            // with no items.
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems, args.NewStartingIndex);
                case NotifyCollectionChangedAction.Remove:
                    return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItems, args.OldStartingIndex);
                case NotifyCollectionChangedAction.Replace:
                    return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItems, oldItems, args.NewStartingIndex);
                case NotifyCollectionChangedAction.Move:
                    return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, newItems, args.NewStartingIndex, args.OldStartingIndex);
                default:
                    return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            }
        }

        /// <summary>
        /// A delegate's table has three IUnknown slots, then Invoke at index 3, the slot that
        /// Invoke calls on native handlers.
        /// </summary>
        internal struct Vtbl
        {
            private IntPtr pfnQueryInterface;
            private IntPtr pfnAddRef;
            private IntPtr pfnRelease;
            private IntPtr pfnInvoke_;

            private static Vtbl s_staticVtable;
            private static IntPtr s_cachedVtable;

            internal static unsafe IntPtr GetVtable()
            {
                // Built with NewDelegateVtable rather than NewVtable, matching a table with no
                // IInspectable slots.
                if (s_cachedVtable == IntPtr.Zero)
                    s_cachedVtable = ComCallableObject.NewDelegateVtable(out s_staticVtable, (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, IntPtr, int>)&Invoke__n);
                return s_cachedVtable;
            }

            /// <summary>
            /// The native args are wrapped as an RCW and read into new .NET args, and the sender is
            /// converted from IInspectable. Then the .NET delegate behind the CCW is invoked, and
            /// any exception becomes the returned HRESULT.
            /// </summary>
            [UnmanagedCallersOnly]
            private static int Invoke__n(IntPtr pComThis, IntPtr unsafe_sender, IntPtr unsafe_e)
            {
                try
                {
                    var args = (global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs)McgMarshal.ComInterfaceToObject(unsafe_e, typeof(global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs).TypeHandle);
                    McgMarshal.FastCast<NotifyCollectionChangedEventHandler>(McgMarshal.ThisPointerToTargetObject(pComThis)).Invoke(McgMarshal.IInspectableToObject(unsafe_sender), ToEventArgs(args));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    return 0; //S_OK
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }
        }
    }
}
