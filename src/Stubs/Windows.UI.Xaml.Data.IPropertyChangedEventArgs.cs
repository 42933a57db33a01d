/*
 * Implements Windows.UI.Xaml.Data.IPropertyChangedEventArgs on a COM object wrapper. Its single
 * PropertyName getter passes the call to Stubs.get_PropertyName and returns the string after the
 * debug annotation.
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

namespace Windows.UI.Xaml.Data {
    static public partial class IPropertyChangedEventArgs__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.UI.Xaml.Data.IPropertyChangedEventArgs {
            /// <summary>
            /// The string from Stubs is returned unchanged, including null or empty, with no check
            /// at this level.
            /// </summary>
            string global::Windows.UI.Xaml.Data.IPropertyChangedEventArgs.PropertyName {
                get {
                    var retval = Stubs.get_PropertyName(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
        }
    }
}
