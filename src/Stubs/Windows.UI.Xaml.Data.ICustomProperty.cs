/*
 * Implements Windows.UI.Xaml.Data.ICustomProperty on a COM object wrapper. It gives managed
 * binding code a property's type, name and read/write flags, plus accessors for plain and indexed
 * values. Each member passes this and its arguments unchanged to the matching Stubs method, calls
 * the debug annotation and returns the result. Nothing is cached, so every read of Type, Name,
 * CanRead or CanWrite goes through Stubs again.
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
    static public partial class ICustomProperty__Impl {
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.UI.Xaml.Data.ICustomProperty {
            /// <summary>
            /// Type is exposed as a System.Type, so callers can compare it with managed types
            /// directly.
            /// </summary>
            global::System.Type global::Windows.UI.Xaml.Data.ICustomProperty.Type {
                get {
                    var retval = Stubs.get_Type(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            string global::Windows.UI.Xaml.Data.ICustomProperty.Name {
                get {
                    var retval = Stubs.get_Name(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            /// <summary>
            /// target is the object whose property is read; it is passed on as given, with no null
            /// check at this level.
            /// </summary>
            object global::Windows.UI.Xaml.Data.ICustomProperty.GetValue (object target) {
                var retval = Stubs.GetValue(this, target);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            void global::Windows.UI.Xaml.Data.ICustomProperty.SetValue (object target, object value) {
                Stubs.SetValue(this, target, value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            object global::Windows.UI.Xaml.Data.ICustomProperty.GetIndexedValue (object target, object index) {
                var retval = Stubs.GetIndexedValue(this, target, index);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// The arguments are ordered target, value, index, and Stubs receives them in the same
            /// order. value and index are both object, so swapping them would still compile but
            /// would write the wrong thing.
            /// </summary>
            void global::Windows.UI.Xaml.Data.ICustomProperty.SetIndexedValue (object target, object value, object index) {
                Stubs.SetIndexedValue(this, target, value, index);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            /// <summary>
            /// CanWrite and CanRead are read fresh from Stubs on each access; the value accessors
            /// above do not consult them before forwarding a get or set.
            /// </summary>
            bool global::Windows.UI.Xaml.Data.ICustomProperty.CanWrite {
                get {
                    var retval = Stubs.get_CanWrite(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            bool global::Windows.UI.Xaml.Data.ICustomProperty.CanRead {
                get {
                    var retval = Stubs.get_CanRead(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
        }
    }
}
