using global::System;

namespace System.Collections.Generic
{
    /// <summary>
    /// Type mapping shim to project a com object that implements IKeyValuePair`2[System.UInt64,System.String] as if it implemented KeyValuePair`2[System.UInt64,System.String].
    /// Effectively forwards all members of the interface System.Collections.Generic.KeyValuePair`2[System.UInt64,System.String] to the underlying COM object by adapting calls made on that interface to calls on the underlying com interfaces.
    /// </summary>
    public static partial class KeyValuePair_A_ulong_j_string_V___Impl
    {
        /// <summary>
        /// This class adapts this interface to a class that implements 
        ///   Windows.Foundation.Collections.IKeyValuePair`2[System.UInt64,System.String].
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.Collections.IKeyValuePair<System.UInt64, System.String>
        {
            #region IKeyValuePair<UInt64, String> overrides
            System.UInt64 global::Windows.Foundation.Collections.IKeyValuePair<System.UInt64, System.String>.Key
            {
                // Storing into ret lets the annotation follow the stub call with nothing in
                // between. The annotation runs before the value is returned.
                get { System.UInt64 ret = global::System.Collections.Generic.KeyValuePair_A_ulong_j_string_V___Impl.Stubs.get_Key(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            /// <summary>
            /// Value comes from its own stub call, separate from Key. The two are never fetched
            /// together, and no value is cached here.
            /// </summary>
            System.String global::Windows.Foundation.Collections.IKeyValuePair<System.UInt64, System.String>.Value
            {
                get { System.String ret = global::System.Collections.Generic.KeyValuePair_A_ulong_j_string_V___Impl.Stubs.get_Value(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            #endregion // End of IKeyValuePair<UInt64, String> overrides
        }
    }
}
