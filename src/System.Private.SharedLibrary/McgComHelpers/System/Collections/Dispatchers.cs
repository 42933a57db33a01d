/*
 * Gives RCWs of non-generic WinRT collections the .NET IList and IEnumerable. Each explicitly
 * implemented member passes the RCW itself, with its arguments, to a shared static helper:
 * ICollectionRCWAdapter for the ICollection members, RCWAdapter for the IList members, and
 * McgHelpers for enumeration. The two Dispatcher classes hold no fields of their own, so any state
 * lives in the __ComObject they derive from.
 */
using System.Runtime.InteropServices;

using global::System;

namespace System.Collections
{
    // The RCW classes of IBindableVector (as IList) and IBindableIterable (as IEnumerable), over their Stubs;
    // the items cross boxed and unboxed.
    public static partial class IList__Impl
    {
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Collections.IList
        {
            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                // The enumerator is requested with the IEnumerable type handle rather than IList,
                // so list RCWs and plain iterable RCWs reach the native iterable by the same path.
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.IEnumerable).TypeHandle);
            }

            int global::System.Collections.ICollection.Count
            {
                get { return ICollectionRCWAdapter.Count(this); }
            }

            bool global::System.Collections.ICollection.IsSynchronized
            {
                // Takes no RCW argument, so the answer is the same for every list.
                get { return ICollectionRCWAdapter.IsSynchronized(); }
            }

            object global::System.Collections.ICollection.SyncRoot
            {
                // Unlike IsSynchronized, this passes the RCW, so the root can differ per object.
                get { return ICollectionRCWAdapter.SyncRoot(this); }
            }

            void global::System.Collections.ICollection.CopyTo(global::System.Array array, int index)
            {
                ICollectionRCWAdapter.CopyTo(this, array, index);
            }

            object global::System.Collections.IList.this[int index]
            {
                get { return RCWAdapter.Indexer_Get(this, index); }
                set { RCWAdapter.Indexer_Set(this, index, value); }
            }

            bool global::System.Collections.IList.IsFixedSize
            {
                // Like IsReadOnly below, this takes no RCW, so every bindable list gives the same
                // answer regardless of the native object.
                get { return RCWAdapter.IsFixedSize(); }
            }

            bool global::System.Collections.IList.IsReadOnly
            {
                get { return RCWAdapter.IsReadOnly(); }
            }

            int global::System.Collections.IList.Add(object value)
            {
                // The return value is the index that RCWAdapter reports for the added item.
                return RCWAdapter.Add(this, value);
            }

            void global::System.Collections.IList.Clear()
            {
                RCWAdapter.Clear(this);
            }

            bool global::System.Collections.IList.Contains(object value)
            {
                return RCWAdapter.Contains(this, value);
            }

            int global::System.Collections.IList.IndexOf(object value)
            {
                return RCWAdapter.IndexOf(this, value);
            }

            void global::System.Collections.IList.Insert(int index, object value)
            {
                RCWAdapter.Insert(this, index, value);
            }

            void global::System.Collections.IList.Remove(object value)
            {
                RCWAdapter.Remove(this, value);
            }

            void global::System.Collections.IList.RemoveAt(int index)
            {
                RCWAdapter.RemoveAt(this, index);
            }
        }
    }

    public static partial class IEnumerable__Impl
    {
        /// <summary>
        /// Gets the same GetEnumerator body as IList__Impl.Dispatcher, keyed on the same
        /// IEnumerable type handle.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Collections.IEnumerable
        {
            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.IEnumerable).TypeHandle);
            }
        }
    }
}
