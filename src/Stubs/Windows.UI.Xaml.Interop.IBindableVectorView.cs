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
            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator () {
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.IEnumerable).TypeHandle);
            }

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
            bool global::Windows.UI.Xaml.Interop.IBindableVectorView.IndexOf (object value, out uint index) {
                var retval = Stubs.IndexOf(this, value, out index);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
        }
    }
}
