/*
 * Implements Windows.Foundation.IPropertyValue on a COM object wrapper so managed callers can read
 * a boxed WinRT value. Every member is an explicit interface implementation that passes the call
 * to the matching Stubs method, with this as the first argument, then calls
 * DebugAnnotations.PreviousCallContainsUserCode and returns what Stubs produced. Scalar getters
 * return their value, and array getters deliver theirs through an out parameter. The class keeps
 * no state of its own, so the members can be called in any order; Dispatcher is abstract, so any
 * instance is of a concrete subclass.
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
    static public partial class IPropertyValue__Impl {
        /// <summary>
        /// Deriving from System.__ComObject makes each instance a COM object wrapper. Because every
        /// member is an explicit implementation, none of these methods can be reached through the
        /// class type itself, only through an IPropertyValue reference.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.IPropertyValue {
            /// <summary>
            /// Type reports which kind of value is boxed; in WinRT a caller reads it to pick the
            /// getter that matches the stored kind.
            /// </summary>
            global::Windows.Foundation.PropertyType global::Windows.Foundation.IPropertyValue.Type {
                get {
                    // The result goes into a local so the annotation call runs after Stubs returns
                    // and before the value leaves the property; every member below follows the
                    // same pattern.
                    var retval = Stubs.get_Type(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            /// <summary>
            /// IsNumericScalar is a single flag, so a caller can check for any numeric kind without
            /// testing each PropertyType value in turn.
            /// </summary>
            bool global::Windows.Foundation.IPropertyValue.IsNumericScalar {
                get {
                    var retval = Stubs.get_IsNumericScalar(this);
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    return retval;
                }
            }
            /// <summary>
            /// Each scalar getter from here to GetRect has the same shape, and only the return type
            /// and the Stubs method differ. UInt8 maps to byte, and there is no signed 8-bit
            /// getter. Adding a kind means adding a member here and a Stubs method it can call.
            /// </summary>
            byte global::Windows.Foundation.IPropertyValue.GetUInt8 () {
                var retval = Stubs.GetUInt8(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            short global::Windows.Foundation.IPropertyValue.GetInt16 () {
                var retval = Stubs.GetInt16(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            ushort global::Windows.Foundation.IPropertyValue.GetUInt16 () {
                var retval = Stubs.GetUInt16(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            int global::Windows.Foundation.IPropertyValue.GetInt32 () {
                var retval = Stubs.GetInt32(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            uint global::Windows.Foundation.IPropertyValue.GetUInt32 () {
                var retval = Stubs.GetUInt32(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            long global::Windows.Foundation.IPropertyValue.GetInt64 () {
                var retval = Stubs.GetInt64(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            ulong global::Windows.Foundation.IPropertyValue.GetUInt64 () {
                var retval = Stubs.GetUInt64(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            float global::Windows.Foundation.IPropertyValue.GetSingle () {
                var retval = Stubs.GetSingle(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            double global::Windows.Foundation.IPropertyValue.GetDouble () {
                var retval = Stubs.GetDouble(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// GetChar16 maps to the .NET char, which is a 16-bit UTF-16 code unit, so the width
            /// matches the name.
            /// </summary>
            char global::Windows.Foundation.IPropertyValue.GetChar16 () {
                var retval = Stubs.GetChar16(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// The value comes back as a .NET bool; no conversion from a native representation is
            /// done at this level.
            /// </summary>
            bool global::Windows.Foundation.IPropertyValue.GetBoolean () {
                var retval = Stubs.GetBoolean(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// Nothing checks for null between Stubs and the caller, so a null string from Stubs
            /// reaches the caller unchanged.
            /// </summary>
            string global::Windows.Foundation.IPropertyValue.GetString () {
                var retval = Stubs.GetString(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// Guid, DateTimeOffset and TimeSpan are returned as the .NET types, so callers can use
            /// them directly.
            /// </summary>
            global::System.Guid global::Windows.Foundation.IPropertyValue.GetGuid () {
                var retval = Stubs.GetGuid(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// GetDateTime is named after the WinRT kind, but it returns a System.DateTimeOffset.
            /// </summary>
            global::System.DateTimeOffset global::Windows.Foundation.IPropertyValue.GetDateTime () {
                var retval = Stubs.GetDateTime(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            global::System.TimeSpan global::Windows.Foundation.IPropertyValue.GetTimeSpan () {
                var retval = Stubs.GetTimeSpan(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// Point, Size and Rect are the Windows.Foundation struct types and are returned by
            /// value.
            /// </summary>
            global::Windows.Foundation.Point global::Windows.Foundation.IPropertyValue.GetPoint () {
                var retval = Stubs.GetPoint(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            global::Windows.Foundation.Size global::Windows.Foundation.IPropertyValue.GetSize () {
                var retval = Stubs.GetSize(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            global::Windows.Foundation.Rect global::Windows.Foundation.IPropertyValue.GetRect () {
                var retval = Stubs.GetRect(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return retval;
            }
            /// <summary>
            /// Array getters return void and fill value through out. If Stubs returns normally, C#
            /// requires it to have assigned value before the annotation runs; if Stubs throws, the
            /// annotation is skipped and the exception propagates to the caller.
            /// </summary>
            void global::Windows.Foundation.IPropertyValue.GetUInt8Array (out byte[] value) {
                Stubs.GetUInt8Array(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetInt16Array (out short[] value) {
                Stubs.GetInt16Array(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetUInt16Array (out ushort[] value) {
                Stubs.GetUInt16Array(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetInt32Array (out int[] value) {
                Stubs.GetInt32Array(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetUInt32Array (out uint[] value) {
                Stubs.GetUInt32Array(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetInt64Array (out long[] value) {
                Stubs.GetInt64Array(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetUInt64Array (out ulong[] value) {
                Stubs.GetUInt64Array(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetSingleArray (out float[] value) {
                Stubs.GetSingleArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetDoubleArray (out double[] value) {
                Stubs.GetDoubleArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            /// <summary>
            /// GetChar16Array yields char[] and GetBooleanArray yields bool[], matching the element
            /// types of the scalar getters one to one.
            /// </summary>
            void global::Windows.Foundation.IPropertyValue.GetChar16Array (out char[] value) {
                Stubs.GetChar16Array(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetBooleanArray (out bool[] value) {
                Stubs.GetBooleanArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            /// <summary>
            /// As with GetString, nothing here checks for a null array or null elements; the caller
            /// receives whatever Stubs produced.
            /// </summary>
            void global::Windows.Foundation.IPropertyValue.GetStringArray (out string[] value) {
                Stubs.GetStringArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            /// <summary>
            /// GetInspectableArray is typed object[], so each element is whatever managed object
            /// Stubs produced. It is the only array getter without a scalar counterpart.
            /// </summary>
            void global::Windows.Foundation.IPropertyValue.GetInspectableArray (out object[] value) {
                Stubs.GetInspectableArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            /// <summary>
            /// The Guid, DateTimeOffset and TimeSpan array types use short names, which resolve
            /// through the using of global::System at the top.
            /// </summary>
            void global::Windows.Foundation.IPropertyValue.GetGuidArray (out Guid[] value) {
                Stubs.GetGuidArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetDateTimeArray (out DateTimeOffset[] value) {
                Stubs.GetDateTimeArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetTimeSpanArray (out TimeSpan[] value) {
                Stubs.GetTimeSpanArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            /// <summary>
            /// The last three array getters return arrays of the Windows.Foundation geometry
            /// structs. With them, every scalar getter has a matching array getter.
            /// </summary>
            void global::Windows.Foundation.IPropertyValue.GetPointArray (out global::Windows.Foundation.Point[] value) {
                Stubs.GetPointArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetSizeArray (out global::Windows.Foundation.Size[] value) {
                Stubs.GetSizeArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
            void global::Windows.Foundation.IPropertyValue.GetRectArray (out global::Windows.Foundation.Rect[] value) {
                Stubs.GetRectArray(this, out value);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            }
        }
    }
}
