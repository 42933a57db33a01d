using global::System;

namespace System.Collections.Generic
{
    /// <summary>
    /// Type mapping shim to project a com object that implements IKeyValuePair`2[System.Object,System.Int32] as if it implemented KeyValuePair`2[System.Object,System.Int32].
    /// Effectively forwards all members of the interface System.Collections.Generic.KeyValuePair`2[System.Object,System.Int32] to the underlying COM object by adapting calls made on that interface to calls on the underlying com interfaces.
    /// </summary>
    public static partial class KeyValuePair_A__o__j_int_V___Impl
    {
        /// <summary>
        /// This class adapts this interface to a class that implements 
        ///   Windows.Foundation.Collections.IKeyValuePair`2[System.Object,System.Int32].
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.Collections.IKeyValuePair<System.Object, System.Int32>
        {
            #region IKeyValuePair<Object, Int32> overrides
            object global::Windows.Foundation.Collections.IKeyValuePair<System.Object, System.Int32>.Key
            {
                // The result is held in ret so the annotation call comes straight after the stub
                // call, with nothing run between them. Keep that order when editing.
                get { object ret = global::System.Collections.Generic.KeyValuePair_A__o__j_int_V___Impl.Stubs.get_Key(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            /// <summary>
            /// Value is fetched by its own call into the COM object, so reading Key and then Value
            /// is two calls, not one snapshot.
            /// </summary>
            System.Int32 global::Windows.Foundation.Collections.IKeyValuePair<System.Object, System.Int32>.Value
            {
                get { System.Int32 ret = global::System.Collections.Generic.KeyValuePair_A__o__j_int_V___Impl.Stubs.get_Value(this); global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode(); return ret; }
            }

            #endregion // End of IKeyValuePair<Object, Int32> overrides
        }
    }
}
