/*
 * Implements the factory for Windows.UI.Xaml.Interop collection-changed event args on a COM object
 * wrapper by passing every constructor value and the aggregation pointers to
 * Stubs.CreateInstanceWithAllParameters.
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
    static public partial class INotifyCollectionChangedEventArgsFactory__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgsFactory {
            /// <summary>
            /// Arguments reach Stubs in declaration order. newIndex and oldIndex are both int, and
            /// newItems and oldItems are both IList, so a swap would compile and silently exchange
            /// them. inner is set by Stubs, and the returned IntPtr is the created instance.
            /// </summary>
            IntPtr global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgsFactory.CreateInstanceWithAllParameters (global::System.Collections.Specialized.NotifyCollectionChangedAction action, global::System.Collections.IList newItems, global::System.Collections.IList oldItems, int newIndex, int oldIndex, IntPtr outer, out IntPtr inner) {
                var retval = Stubs.CreateInstanceWithAllParameters(this, action, newItems, oldItems, newIndex, oldIndex, outer, out inner);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
        }
    }
}
