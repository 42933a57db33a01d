/*
 * Implements Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs on a COM object wrapper. It
 * lets managed code read a collection-change record: the action, the new and old item lists and
 * their starting indices. Each getter passes this to the matching Stubs getter, calls the debug
 * annotation and returns the value. Nothing is cached, so repeated reads call Stubs each time.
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
    static public partial class INotifyCollectionChangedEventArgs__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs {
            /// <summary>
            /// Action comes back as the managed NotifyCollectionChangedAction enum, so callers can
            /// switch on it without any WinRT type in between.
            /// </summary>
            global::System.Collections.Specialized.NotifyCollectionChangedAction global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs.Action {
                get {
                    var retval = Stubs.get_Action(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            /// <summary>
            /// NewItems and OldItems are returned as System.Collections.IList exactly as Stubs
            /// produces them, null included, with no wrapping or copying at this level.
            /// </summary>
            global::System.Collections.IList global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs.NewItems {
                get {
                    var retval = Stubs.get_NewItems(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            global::System.Collections.IList global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs.OldItems {
                get {
                    var retval = Stubs.get_OldItems(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            /// <summary>
            /// The starting indices are int, so negative values from Stubs come through unchanged;
            /// no range check is made at this level.
            /// </summary>
            int global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs.NewStartingIndex {
                get {
                    var retval = Stubs.get_NewStartingIndex(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            int global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs.OldStartingIndex {
                get {
                    var retval = Stubs.get_OldStartingIndex(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
        }
    }
}
