/*
 * Implements the factory for Windows.UI.Xaml.Data property-changed event args on a COM object
 * wrapper by passing the property name and the aggregation pointers to Stubs.CreateInstance.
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
    static public partial class IPropertyChangedEventArgsFactory__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.UI.Xaml.Data.IPropertyChangedEventArgsFactory {
            /// <summary>
            /// outer and inner follow the WinRT composition pattern, in which outer is the
            /// controlling object when aggregating. inner is assigned by Stubs through the out
            /// parameter, and the returned IntPtr is the new instance.
            /// </summary>
            IntPtr global::Windows.UI.Xaml.Data.IPropertyChangedEventArgsFactory.CreateInstance (string name, IntPtr outer, out IntPtr inner) {
                var retval = Stubs.CreateInstance(this, name, outer, out inner);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
        }
    }
}
