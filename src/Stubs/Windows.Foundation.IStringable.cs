/*
 * Implements Windows.Foundation.IStringable on a COM object wrapper by passing the call to
 * Stubs.ToString and returning its string after the debug annotation.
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

namespace Windows.Foundation {
    static internal partial class IStringable__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.IStringable {
            /// <summary>
            /// As an explicit implementation, this is reached only through an IStringable
            /// reference; calling ToString on the object itself does not come here.
            /// </summary>
            string global::Windows.Foundation.IStringable.ToString () {
                var retval = Stubs.ToString(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
        }
    }
}
