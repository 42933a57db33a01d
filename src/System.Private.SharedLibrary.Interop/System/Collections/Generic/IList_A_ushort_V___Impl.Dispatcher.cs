/*
 * Lets a COM object be treated as a .NET IList<ushort> by sending every member to static helpers,
 * always passing this object first. Both enumerator forms call McgHelpers with the type handle of
 * IEnumerable<UInt16>. The ICollection members call ICollectionRCWAdapter, and the IList members
 * (indexer, IndexOf, Insert, RemoveAt) call RCWAdapter. The class stores nothing and checks
 * nothing, so every result and every rule on indexes or read-only state comes from those helpers.
 * Dispatcher is abstract and only serves as a base class.
 */
using global::System;

namespace System.Collections.Generic
{
    // This is a helper class for static methods
    // It doesn't contain any actual data
    public static partial class IList_A_ushort_V___Impl
    {
        /// <summary>
        /// Every member is an explicit interface implementation, reachable only through
        /// IList&lt;UInt16&gt;, ICollection&lt;UInt16&gt; or IEnumerable references.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Collections.Generic.IList<global::System.UInt16>
        {
            global::System.Collections.Generic.IEnumerator<global::System.UInt16> global::System.Collections.Generic.IEnumerable<global::System.UInt16>.GetEnumerator()
            {
                // The helper's object is cast to IEnumerator<UInt16>. A result of any other type
                // throws InvalidCastException here.
                return (global::System.Collections.Generic.IEnumerator<global::System.UInt16>)global::__Interop.McgHelpers.GetGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<global::System.UInt16>).TypeHandle);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                // The same IEnumerable<UInt16> handle as in the generic form is passed, so both
                // enumerators use one interface.
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<global::System.UInt16>).TypeHandle);
            }

            #region ICollection<UInt16> overrides
            int global::System.Collections.Generic.ICollection<global::System.UInt16>.Count
            {
                get { return global::System.Collections.Generic.IList_A_ushort_V___Impl.ICollectionRCWAdapter.Count(this); }
            }

            bool global::System.Collections.Generic.ICollection<global::System.UInt16>.IsReadOnly
            {
                get { return global::System.Collections.Generic.IList_A_ushort_V___Impl.ICollectionRCWAdapter.IsReadOnly(this); }
            }

            void global::System.Collections.Generic.ICollection<global::System.UInt16>.Add(global::System.UInt16 item)
            {
                // The UInt16 item is a value type and is copied into the call, so the helper never
                // sees later changes to the caller's variable.
                global::System.Collections.Generic.IList_A_ushort_V___Impl.ICollectionRCWAdapter.Add(this, item);
            }

            void global::System.Collections.Generic.ICollection<global::System.UInt16>.Clear()
            {
                global::System.Collections.Generic.IList_A_ushort_V___Impl.ICollectionRCWAdapter.Clear(this);
            }

            bool global::System.Collections.Generic.ICollection<global::System.UInt16>.Contains(global::System.UInt16 item)
            {
                return global::System.Collections.Generic.IList_A_ushort_V___Impl.ICollectionRCWAdapter.Contains(this, item);
            }

            void global::System.Collections.Generic.ICollection<global::System.UInt16>.CopyTo(global::System.UInt16[] array, int arrayindex)
            {
                // array and arrayindex reach the helper unchanged. Length and negative-index
                // checks, if any, are made there.
                global::System.Collections.Generic.IList_A_ushort_V___Impl.ICollectionRCWAdapter.CopyTo(this, array, arrayindex);
            }

            bool global::System.Collections.Generic.ICollection<global::System.UInt16>.Remove(global::System.UInt16 item)
            {
                return global::System.Collections.Generic.IList_A_ushort_V___Impl.ICollectionRCWAdapter.Remove(this, item);
            }
            #endregion // End of ICollection<UInt16> overrides

            #region IList<UInt16> overrides

            /// <summary>
            /// Both accessors forward index and value as given, so the helper decides what happens
            /// for an index outside the list.
            /// </summary>
            global::System.UInt16 global::System.Collections.Generic.IList<global::System.UInt16>.this[int index]
            {
                get { return global::System.Collections.Generic.IList_A_ushort_V___Impl.RCWAdapter.Indexer_Get(this, index); }
                set { global::System.Collections.Generic.IList_A_ushort_V___Impl.RCWAdapter.Indexer_Set(this, index, value); }
            }
            int global::System.Collections.Generic.IList<global::System.UInt16>.IndexOf(global::System.UInt16 item)
            {
                // The int returned, including the result for a value not present, is whatever the
                // helper reports.
                return global::System.Collections.Generic.IList_A_ushort_V___Impl.RCWAdapter.IndexOf(this, item);
            }

            void global::System.Collections.Generic.IList<global::System.UInt16>.Insert(int index, global::System.UInt16 item)
            {
                global::System.Collections.Generic.IList_A_ushort_V___Impl.RCWAdapter.Insert(this, index, item);
            }

            /// <summary>
            /// The index goes through unchecked here. Bounds are left to the helper and the object
            /// behind it.
            /// </summary>
            void global::System.Collections.Generic.IList<global::System.UInt16>.RemoveAt(int index)
            {
                global::System.Collections.Generic.IList_A_ushort_V___Impl.RCWAdapter.RemoveAt(this, index);
            }
            #endregion // End of IList<UInt16> overrides
        }
    }
}
