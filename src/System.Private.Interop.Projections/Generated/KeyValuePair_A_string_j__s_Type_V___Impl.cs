using global::System;

namespace System.Collections.Generic
{
    /// <summary>
    /// Type mapping shim to project a com object that implements IKeyValuePair`2[System.String,System.Type] as if it implemented KeyValuePair`2[System.String,System.Type].
    /// Effectively forwards all members of the interface System.Collections.Generic.KeyValuePair`2[System.String,System.Type] to the underlying COM object by adapting calls made on that interface to calls on the underlying com interfaces.
    /// </summary>
    public static partial class KeyValuePair_A_string_j__s_Type_V___Impl
    {
        /// <summary>
        /// This class adapts this interface to a class that implements 
        ///   Windows.Foundation.Collections.IKeyValuePair`2[System.String,System.Type].
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.Collections.IKeyValuePair<string, global::System.Type>
        {
            #region IKeyValuePair<String, Type> overrides
            string global::Windows.Foundation.Collections.IKeyValuePair<string, global::System.Type>.Key
            {
                // The stub call is kept as the call directly before the annotation by storing its
                // result in ret and returning afterwards.
                get { string ret = global::System.Collections.Generic.KeyValuePair_A_string_j__s_Type_V___Impl.Stubs.get_Key(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            /// <summary>
            /// This is a separate stub call from Key. Repeated reads each call the COM object
            /// again, and nothing is cached here.
            /// </summary>
            global::System.Type global::Windows.Foundation.Collections.IKeyValuePair<string, global::System.Type>.Value
            {
                get { global::System.Type ret = global::System.Collections.Generic.KeyValuePair_A_string_j__s_Type_V___Impl.Stubs.get_Value(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            #endregion // End of IKeyValuePair<String, Type> overrides
        }
    }
}
