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
    }
}
