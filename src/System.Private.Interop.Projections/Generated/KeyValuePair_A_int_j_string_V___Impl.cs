using global::System;

namespace System.Collections.Generic
{
    /// <summary>
    /// Type mapping shim to project a com object that implements IKeyValuePair`2[System.Int32,System.String] as if it implemented KeyValuePair`2[System.Int32,System.String].
    /// Effectively forwards all members of the interface System.Collections.Generic.KeyValuePair`2[System.Int32,System.String] to the underlying COM object by adapting calls made on that interface to calls on the underlying com interfaces.
    /// </summary>
    public static partial class KeyValuePair_A_int_j_string_V___Impl
    {
        /// <summary>
        /// This class adapts this interface to a class that implements 
        ///   Windows.Foundation.Collections.IKeyValuePair`2[System.Int32,System.String].
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.Collections.IKeyValuePair<System.Int32, System.String>
        {
            #region IKeyValuePair<Int32, String> overrides
            System.Int32 global::Windows.Foundation.Collections.IKeyValuePair<System.Int32, System.String>.Key
            {
                // ret carries the stub result past the annotation call. Put nothing between the
                // stub call and the annotation, since the annotation follows that call.
                get { System.Int32 ret = global::System.Collections.Generic.KeyValuePair_A_int_j_string_V___Impl.Stubs.get_Key(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            /// <summary>
            /// Value is obtained by a second, independent call to the COM object, so it is not read
            /// together with Key.
            /// </summary>
            System.String global::Windows.Foundation.Collections.IKeyValuePair<System.Int32, System.String>.Value
            {
                get { System.String ret = global::System.Collections.Generic.KeyValuePair_A_int_j_string_V___Impl.Stubs.get_Value(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            #endregion // End of IKeyValuePair<Int32, String> overrides
        }
    }
}
