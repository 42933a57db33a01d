using global::System;

namespace System.Collections.Generic
{
    /// <summary>
    /// Type mapping shim to project a com object that implements IKeyValuePair`2[System.Type,System.Object] as if it implemented KeyValuePair`2[System.Type,System.Object].
    /// Effectively forwards all members of the interface System.Collections.Generic.KeyValuePair`2[System.Type,System.Object] to the underlying COM object by adapting calls made on that interface to calls on the underlying com interfaces.
    /// </summary>
    public static partial class KeyValuePair_A__s_Type_j__o__V___Impl
    {
        /// <summary>
        /// This class adapts this interface to a class that implements 
        ///   Windows.Foundation.Collections.IKeyValuePair`2[System.Type,System.Object].
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.Collections.IKeyValuePair<global::System.Type, object>
        {
            #region IKeyValuePair<Type, Object> overrides
            global::System.Type global::Windows.Foundation.Collections.IKeyValuePair<global::System.Type, object>.Key
            {
                // The stub result goes into ret first so the annotation directly follows the stub
                // call. Returning the stub call inline would put the annotation after the return.
                get { global::System.Type ret = global::System.Collections.Generic.KeyValuePair_A__s_Type_j__o__V___Impl.Stubs.get_Key(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            /// <summary>
            /// This is a separate COM call from Key. A pair read in two steps can mix states if the
            /// object changes between them.
            /// </summary>
            object global::Windows.Foundation.Collections.IKeyValuePair<global::System.Type, object>.Value
            {
                get { object ret = global::System.Collections.Generic.KeyValuePair_A__s_Type_j__o__V___Impl.Stubs.get_Value(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            #endregion // End of IKeyValuePair<Type, Object> overrides
        }
    }
}
