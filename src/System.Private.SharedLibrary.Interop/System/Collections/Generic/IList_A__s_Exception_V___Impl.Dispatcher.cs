/*
 * Presents a COM object as a .NET IList<Exception> by forwarding each member to static helpers,
 * always passing this object as the first argument. Enumeration goes to McgHelpers with the type
 * handle of IEnumerable<Exception>. ICollection members go to ICollectionRCWAdapter, and the
 * indexer, IndexOf, Insert and RemoveAt go to RCWAdapter. Nothing is cached or checked here, so
 * counts, bounds and read-only rules come from those helpers and the object behind them.
 * Dispatcher is abstract and only serves as a base class.
 */
using global::System;

namespace System.Collections.Generic
{
    // This is a helper class for static methods
    // It doesn't contain any actual data
    public static partial class IList_A__s_Exception_V___Impl
    {
        /// <summary>
        /// Every member is an explicit interface implementation, reachable through
        /// IList&lt;Exception&gt;, ICollection&lt;Exception&gt; or IEnumerable references only.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Collections.Generic.IList<global::System.Exception>
        {
            global::System.Collections.Generic.IEnumerator<global::System.Exception> global::System.Collections.Generic.IEnumerable<global::System.Exception>.GetEnumerator()
            {
                // The generic enumerator from McgHelpers is cast to IEnumerator<Exception>. A
                // result of another type makes the cast throw InvalidCastException.
                return (global::System.Collections.Generic.IEnumerator<global::System.Exception>)global::__Interop.McgHelpers.GetGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<global::System.Exception>).TypeHandle);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                // The non-generic enumerator uses the same IEnumerable<Exception> handle as the
                // generic one, so both walk the collection through one interface.
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<global::System.Exception>).TypeHandle);
            }

            #region ICollection<Exception> overrides
            int global::System.Collections.Generic.ICollection<global::System.Exception>.Count
            {
                get { return global::System.Collections.Generic.IList_A__s_Exception_V___Impl.ICollectionRCWAdapter.Count(this); }
            }

            bool global::System.Collections.Generic.ICollection<global::System.Exception>.IsReadOnly
            {
                // Whether Add, Clear, Insert and the other changing members may be used is
                // reported by the helper, not decided here.
                get { return global::System.Collections.Generic.IList_A__s_Exception_V___Impl.ICollectionRCWAdapter.IsReadOnly(this); }
            }

            void global::System.Collections.Generic.ICollection<global::System.Exception>.Add(global::System.Exception item)
            {
                global::System.Collections.Generic.IList_A__s_Exception_V___Impl.ICollectionRCWAdapter.Add(this, item);
            }

            void global::System.Collections.Generic.ICollection<global::System.Exception>.Clear()
            {
                global::System.Collections.Generic.IList_A__s_Exception_V___Impl.ICollectionRCWAdapter.Clear(this);
            }

            bool global::System.Collections.Generic.ICollection<global::System.Exception>.Contains(global::System.Exception item)
            {
                return global::System.Collections.Generic.IList_A__s_Exception_V___Impl.ICollectionRCWAdapter.Contains(this, item);
            }

            void global::System.Collections.Generic.ICollection<global::System.Exception>.CopyTo(global::System.Exception[] array, int arrayindex)
            {
                // array and arrayindex go through unchanged. Any check on array length or a
                // negative index is left to the helper.
                global::System.Collections.Generic.IList_A__s_Exception_V___Impl.ICollectionRCWAdapter.CopyTo(this, array, arrayindex);
            }

            bool global::System.Collections.Generic.ICollection<global::System.Exception>.Remove(global::System.Exception item)
            {
                return global::System.Collections.Generic.IList_A__s_Exception_V___Impl.ICollectionRCWAdapter.Remove(this, item);
            }
            #endregion // End of ICollection<Exception> overrides

            #region IList<Exception> overrides

            /// <summary>
            /// The getter and setter forward the index unchanged, so the helper decides what an
            /// out-of-range index does.
            /// </summary>
            global::System.Exception global::System.Collections.Generic.IList<global::System.Exception>.this[int index]
            {
                get { return global::System.Collections.Generic.IList_A__s_Exception_V___Impl.RCWAdapter.Indexer_Get(this, index); }
                set { global::System.Collections.Generic.IList_A__s_Exception_V___Impl.RCWAdapter.Indexer_Set(this, index, value); }
            }
            int global::System.Collections.Generic.IList<global::System.Exception>.IndexOf(global::System.Exception item)
            {
                return global::System.Collections.Generic.IList_A__s_Exception_V___Impl.RCWAdapter.IndexOf(this, item);
            }

            void global::System.Collections.Generic.IList<global::System.Exception>.Insert(int index, global::System.Exception item)
            {
                // index and item are passed in that order. Shifting later items is up to the
                // helper and the object behind it.
                global::System.Collections.Generic.IList_A__s_Exception_V___Impl.RCWAdapter.Insert(this, index, item);
            }

            void global::System.Collections.Generic.IList<global::System.Exception>.RemoveAt(int index)
            {
                global::System.Collections.Generic.IList_A__s_Exception_V___Impl.RCWAdapter.RemoveAt(this, index);
            }
            #endregion // End of IList<Exception> overrides
        }
    }
}
