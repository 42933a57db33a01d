/*
 * Makes a COM object usable as a .NET IList<int> by forwarding every member, with this object as
 * the first argument, to static helpers. The enumerators go to McgHelpers using the type handle of
 * IEnumerable<int>. Count, IsReadOnly, Add, Clear, Contains, CopyTo and Remove go to
 * ICollectionRCWAdapter, while the indexer, IndexOf, Insert and RemoveAt go to RCWAdapter. No
 * state is kept in this class, so all results come from those helpers and the object behind them.
 * Dispatcher is abstract and can only be a base class.
 */
using global::System;

namespace System.Collections.Generic
{
    // This is a helper class for static methods
    // It doesn't contain any actual data
    public static partial class IList_A_int_V___Impl
    {
        /// <summary>
        /// All members are explicit interface implementations, so they are reached through
        /// IList&lt;int&gt;, ICollection&lt;int&gt; or IEnumerable references only.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Collections.Generic.IList<global::System.Int32>
        {
            global::System.Collections.Generic.IEnumerator<global::System.Int32> global::System.Collections.Generic.IEnumerable<global::System.Int32>.GetEnumerator()
            {
                // McgHelpers returns an object that is cast to IEnumerator<int>. If it is of
                // another type, the cast throws InvalidCastException.
                return (global::System.Collections.Generic.IEnumerator<global::System.Int32>)global::__Interop.McgHelpers.GetGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<global::System.Int32>).TypeHandle);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                // The non-generic form uses the same IEnumerable<int> handle, so both forms go
                // through one interface.
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<global::System.Int32>).TypeHandle);
            }

            #region ICollection<Int32> overrides
            int global::System.Collections.Generic.ICollection<global::System.Int32>.Count
            {
                get { return global::System.Collections.Generic.IList_A_int_V___Impl.ICollectionRCWAdapter.Count(this); }
            }

            bool global::System.Collections.Generic.ICollection<global::System.Int32>.IsReadOnly
            {
                get { return global::System.Collections.Generic.IList_A_int_V___Impl.ICollectionRCWAdapter.IsReadOnly(this); }
            }

            void global::System.Collections.Generic.ICollection<global::System.Int32>.Add(global::System.Int32 item)
            {
                // The int item is passed by value. The helper gets its own copy, and later changes
                // to the caller's variable do not reach it.
                global::System.Collections.Generic.IList_A_int_V___Impl.ICollectionRCWAdapter.Add(this, item);
            }

            void global::System.Collections.Generic.ICollection<global::System.Int32>.Clear()
            {
                global::System.Collections.Generic.IList_A_int_V___Impl.ICollectionRCWAdapter.Clear(this);
            }

            bool global::System.Collections.Generic.ICollection<global::System.Int32>.Contains(global::System.Int32 item)
            {
                return global::System.Collections.Generic.IList_A_int_V___Impl.ICollectionRCWAdapter.Contains(this, item);
            }

            void global::System.Collections.Generic.ICollection<global::System.Int32>.CopyTo(global::System.Int32[] array, int arrayindex)
            {
                // array and arrayindex are forwarded unchanged. Range and length checks, if any,
                // happen in the helper.
                global::System.Collections.Generic.IList_A_int_V___Impl.ICollectionRCWAdapter.CopyTo(this, array, arrayindex);
            }

            bool global::System.Collections.Generic.ICollection<global::System.Int32>.Remove(global::System.Int32 item)
            {
                return global::System.Collections.Generic.IList_A_int_V___Impl.ICollectionRCWAdapter.Remove(this, item);
            }
            #endregion // End of ICollection<Int32> overrides

            #region IList<Int32> overrides

            /// <summary>
            /// Both accessors pass the index straight to RCWAdapter. What an index outside the list
            /// does is decided there.
            /// </summary>
            global::System.Int32 global::System.Collections.Generic.IList<global::System.Int32>.this[int index]
            {
                get { return global::System.Collections.Generic.IList_A_int_V___Impl.RCWAdapter.Indexer_Get(this, index); }
                set { global::System.Collections.Generic.IList_A_int_V___Impl.RCWAdapter.Indexer_Set(this, index, value); }
            }
            int global::System.Collections.Generic.IList<global::System.Int32>.IndexOf(global::System.Int32 item)
            {
                // The position returned, including the value for an item that is not found, comes
                // unchanged from the helper.
                return global::System.Collections.Generic.IList_A_int_V___Impl.RCWAdapter.IndexOf(this, item);
            }

            void global::System.Collections.Generic.IList<global::System.Int32>.Insert(int index, global::System.Int32 item)
            {
                global::System.Collections.Generic.IList_A_int_V___Impl.RCWAdapter.Insert(this, index, item);
            }

            void global::System.Collections.Generic.IList<global::System.Int32>.RemoveAt(int index)
            {
                // The index goes to the helper as given; nothing here checks it against Count.
                global::System.Collections.Generic.IList_A_int_V___Impl.RCWAdapter.RemoveAt(this, index);
            }
            #endregion // End of IList<Int32> overrides
        }
    }
}
