/*
 * Implements Windows.UI.Xaml.Data.IValueConverter on a COM object wrapper by forwarding Convert
 * and ConvertBack, with all four arguments, to Stubs and returning the converted object after the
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
    static internal partial class IValueConverter__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.UI.Xaml.Data.IValueConverter {
            /// <summary>
            /// targetType arrives as a System.Type and language as a string; both reach Stubs as
            /// given, and neither is checked for null at this level.
            /// </summary>
            object global::Windows.UI.Xaml.Data.IValueConverter.Convert (object value, global::System.Type targetType, object parameter, string language) {
                var retval = Stubs.Convert(this, value, targetType, parameter, language);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// ConvertBack takes the same four arguments in the same order as Convert; only the
            /// Stubs method it calls differs.
            /// </summary>
            object global::Windows.UI.Xaml.Data.IValueConverter.ConvertBack (object value, global::System.Type targetType, object parameter, string language) {
                var retval = Stubs.ConvertBack(this, value, targetType, parameter, language);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
        }
    }
}
