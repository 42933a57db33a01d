using global::System;

namespace System.Collections.Generic
{
    /// <summary>
    /// Type mapping shim to project a com object that implements IKeyValuePair`2[System.Char,System.String] as if it implemented KeyValuePair`2[System.Char,System.String].
    /// Effectively forwards all members of the interface System.Collections.Generic.KeyValuePair`2[System.Char,System.String] to the underlying COM object by adapting calls made on that interface to calls on the underlying com interfaces.
    /// </summary>
    public static partial class KeyValuePair_A_char_j_string_V___Impl
    {
        /// <summary>
        /// This class adapts this interface to a class that implements 
        ///   Windows.Foundation.Collections.IKeyValuePair`2[System.Char,System.String].
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.Collections.IKeyValuePair<System.Char, System.String>
        {
            #region IKeyValuePair<Char, String> overrides
            System.Char global::Windows.Foundation.Collections.IKeyValuePair<System.Char, System.String>.Key
            {
                // ret keeps the stub result across the annotation call. The stub call must stay
                // the call immediately before the annotation.
                get { System.Char ret = global::System.Collections.Generic.KeyValuePair_A_char_j_string_V___Impl.Stubs.get_Key(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            /// <summary>
            /// Value makes its own trip to the COM object. Key and Value are not fetched together,
            /// so they are not guaranteed to match one state.
            /// </summary>
            System.String global::Windows.Foundation.Collections.IKeyValuePair<System.Char, System.String>.Value
            {
                get { System.String ret = global::System.Collections.Generic.KeyValuePair_A_char_j_string_V___Impl.Stubs.get_Value(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            #endregion // End of IKeyValuePair<Char, String> overrides
        }
    }
}
