/*
 * Exposes .NET collections to WinRT callers and reads WinRT collections from .NET. The CCW
 * adapters turn bindable vector, iterable and collection-changed calls into IList, IEnumerable and
 * INotifyCollectionChanged operations. They throw exceptions whose HResult is E_BOUNDS for an
 * index out of range or an exhausted iterator. IIteratorOfT_PrivateCCWAdapter turns a .NET
 * enumerator, which must be moved before it is read, into WinRT's iterator that starts on an item;
 * it is reused for bindable iteration through Cast<object>. The two dynamic adapters work the
 * other way, calling an RCW's IIterable<T> and IVectorView<T> stubs.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::Windows.UI.Xaml.Interop;

namespace System.Runtime.InteropServices.WindowsRuntime
{
    /// <summary>An IList exposed to WinRT as IBindableVector; an index out of range answers E_BOUNDS.</summary>
    internal static class IBindableVector_CCWAdapter
    {
        internal static object GetAt(IList list, uint index)
        {
            // Rejects any index not below Count before the int cast.
            CheckIndex(index, list.Count);
            return list[(int)index];
        }

        internal static uint get_Size(IList list)
        {
            return (uint)list.Count;
        }

        internal static IBindableVectorView GetView(IList list)
        {
            return new View(list);
        }

        internal static bool IndexOf(IList list, object value, out uint index)
        {
            int i = list.IndexOf(value);
            // A missing value answers false with index 0, since an unsigned out value cannot hold
            // -1.
            index = i < 0 ? 0 : (uint)i;
            return i >= 0;
        }

        internal static void SetAt(IList list, uint index, object value)
        {
            CheckIndex(index, list.Count);
            list[(int)index] = value;
        }

        internal static void InsertAt(IList list, uint index, object value)
        {
            // The limit is Count + 1 so that index Count, the end of the list, is a valid insert
            // position: with 3 items, InsertAt(3) appends and InsertAt(4) throws.
            CheckIndex(index, list.Count + 1);
            list.Insert((int)index, value);
        }

        internal static void RemoveAt(IList list, uint index)
        {
            CheckIndex(index, list.Count);
            list.RemoveAt((int)index);
        }

        internal static void Append(IList list, object value)
        {
            list.Add(value);
        }

        internal static void RemoveAtEnd(IList list)
        {
            // An empty list answers E_BOUNDS instead of passing -1 to IList.RemoveAt.
            if (list.Count == 0)
                throw new InvalidOperationException(global::Mcg.System.SR.Excep_CannotRemoveFromEmptyCollection) { HResult = HResults.E_BOUNDS };
            list.RemoveAt(list.Count - 1);
        }

        internal static void Clear(IList list)
        {
            list.Clear();
        }

        private static void CheckIndex(uint index, int limit)
        {
            // A single unsigned comparison: with limit 3, indexes 0 to 2 pass and any index of 3
            // or more throws with E_BOUNDS as its HResult.
            if (index >= (uint)limit)
                throw new ArgumentOutOfRangeException("index") { HResult = HResults.E_BOUNDS };
        }

        /// <summary>The IBindableVectorView that GetView gives: the list itself, read only.</summary>
        private sealed class View : IBindableVectorView
        {
            /// <summary>
            /// Shares the caller's list rather than copying it, so the view reflects later changes
            /// to that list.
            /// </summary>
            private readonly IList _list;

            internal View(IList list)
            {
                _list = list;
            }

            public object GetAt(uint index)
            {
                return IBindableVector_CCWAdapter.GetAt(_list, index);
            }

            public uint Size
            {
                // No overflow check here; the cast is the same as in get_Size.
                get { return (uint)_list.Count; }
            }

            public bool IndexOf(object value, out uint index)
            {
                return IBindableVector_CCWAdapter.IndexOf(_list, value, out index);
            }

            public IEnumerator GetEnumerator()
            {
                return _list.GetEnumerator();
            }
        }
    }

    /// <summary>An INotifyCollectionChanged exposed to WinRT: handlers added and removed by EventRegistrationToken.</summary>
    internal static class INotifyCollectionChanged_CCWAdapter
    {
        /// <summary>
        /// Keyed by token value. Each entry keeps the target and the handler, so removal can find
        /// the delegate and check that the token belongs to that object. Entries keep both alive
        /// until they are removed.
        /// </summary>
        private static readonly Dictionary<long, KeyValuePair<global::System.Collections.Specialized.INotifyCollectionChanged, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler>> s_handlers =
            new Dictionary<long, KeyValuePair<global::System.Collections.Specialized.INotifyCollectionChanged, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler>>();
        /// <summary>
        /// Shared across all targets, so tokens are unique among them and start at 1.
        /// </summary>
        private static long s_lastToken;

        internal static EventRegistrationToken add_CollectionChanged(global::System.Collections.Specialized.INotifyCollectionChanged target, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler handler)
        {
            // The handler is subscribed before the token exists and outside the lock, so the event
            // can fire before add returns.
            target.CollectionChanged += handler;
            lock (s_handlers)
            {
                EventRegistrationToken token = new EventRegistrationToken { Value = ++s_lastToken };
                s_handlers[token.Value] = new KeyValuePair<global::System.Collections.Specialized.INotifyCollectionChanged, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler>(target, handler);
                return token;
            }
        }

        /// <summary>Removes the handler added under <paramref name="token"/> (a token of another object, or none, is ignored).</summary>
        internal static void remove_CollectionChanged(global::System.Collections.Specialized.INotifyCollectionChanged target, EventRegistrationToken token)
        {
            KeyValuePair<global::System.Collections.Specialized.INotifyCollectionChanged, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler> added;
            lock (s_handlers)
            {
                // Unknown tokens, and tokens issued for another target (compared by reference),
                // are ignored without error.
                if (!s_handlers.TryGetValue(token.Value, out added) || added.Key != target)
                    return;
                s_handlers.Remove(token.Value);
            }
            // Unsubscribed outside the lock, after the entry is gone, so the same token cannot
            // unsubscribe twice.
            target.CollectionChanged -= added.Value;
        }
    }

    /// <summary>An IEnumerable exposed to WinRT as IBindableIterable.</summary>
    internal static class IBindableIterable_CCWAdapter
    {
        internal static IBindableIterator First(IEnumerable enumerable)
        {
            // Cast<object> gives a generic enumerator over a non-generic IEnumerable. The iterator
            // adapter advances it to the first item at once, so First already starts enumerating.
            return new Iterator(new IIteratorOfT_PrivateCCWAdapter<object>(global::System.Linq.Enumerable.Cast<object>(enumerable).GetEnumerator()));
        }

        /// <summary>The IBindableIterator that First gives: the IIterator&lt;object&gt; over the items.</summary>
        private sealed class Iterator : IBindableIterator
        {
            private readonly IIteratorOfT_PrivateCCWAdapter<object> _items;

            internal Iterator(IIteratorOfT_PrivateCCWAdapter<object> items)
            {
                _items = items;
            }

            public object Current
            {
                get { return _items.Current; }
            }

            public bool HasCurrent
            {
                get { return _items.HasCurrent; }
            }

            public bool MoveNext()
            {
                return _items.MoveNext();
            }
        }
    }

    /// <summary>A .NET enumerator exposed to WinRT as IIterator&lt;T&gt;: on the first item from the start; Current past
    /// the end answers E_BOUNDS.</summary>
    internal sealed class IIteratorOfT_PrivateCCWAdapter<T> : global::Windows.Foundation.Collections.IIterator<T>
    {
        private readonly IEnumerator<T> _enumerator;
        private bool _hasCurrent;

        internal IIteratorOfT_PrivateCCWAdapter(IEnumerator<T> enumerator)
        {
            _enumerator = enumerator;
            // WinRT iterators start on the first item, so the enumerator is advanced here; an
            // empty source gives HasCurrent false right away.
            _hasCurrent = enumerator.MoveNext();
        }

        public T Current
        {
            get
            {
                if (!_hasCurrent)
                    throw new InvalidOperationException(global::Mcg.System.SR.Excep_EnumEnded) { HResult = HResults.E_BOUNDS };
                return _enumerator.Current;
            }
        }

        public bool HasCurrent
        {
            get { return _hasCurrent; }
        }

        public bool MoveNext()
        {
            // Once past the end, the underlying enumerator is not moved again, so repeated
            // MoveNext calls keep returning false.
            if (_hasCurrent)
                _hasCurrent = _enumerator.MoveNext();
            return _hasCurrent;
        }

        public uint GetMany(T[] items)
        {
            uint count = 0;
            // Copies from the current item onward. Example: with 5 items and a 3-slot array, the
            // call returns 3 and the fourth item becomes current; the next call returns 2 and ends
            // the iteration.
            while (count < items.Length && _hasCurrent)
            {
                items[count++] = _enumerator.Current;
                _hasCurrent = _enumerator.MoveNext();
            }
            return count;
        }
    }

    /// <summary>Count of a WinRT vector view read as a .NET read-only collection.</summary>
    internal abstract class IReadOnlyCollectionAdapter
    {
        internal abstract int Count { get; }
    }

    /// <summary>Enumeration of an RCW through its IIterable&lt;T&gt;: First, then the IIterator&lt;T&gt;.</summary>
    internal sealed class IIterableSharedReferenceTypesDynamicAdapter<T> : IEnumerable<T>
    {
        private readonly __ComObject _rcw;

        public IIterableSharedReferenceTypesDynamicAdapter(__ComObject rcw)
        {
            _rcw = rcw;
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Runs lazily on the first MoveNext of the returned enumerator, as C# iterators do,
            // and each GetEnumerator call asks the RCW for a new native iterator.
            global::Windows.Foundation.Collections.IIterator<T> iterator = global::System.Collections.Generic.IEnumerable__Impl<T>.Stubs.First(_rcw);
            // HasCurrent covers an empty iterable; after that, MoveNext both advances and reports
            // whether an item is current.
            for (bool more = iterator.HasCurrent; more; more = iterator.MoveNext())
                yield return iterator.Current;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Count of an RCW through its IVectorView&lt;T&gt;.</summary>
    internal sealed class IVectorViewSharedReferenceTypesDynamicAdapter<T> : IReadOnlyCollectionAdapter
    {
        private readonly __ComObject _rcw;

        public IVectorViewSharedReferenceTypesDynamicAdapter(__ComObject rcw)
        {
            _rcw = rcw;
        }

        internal override int Count
        {
            get
            {
                uint size = global::System.Collections.Generic.IReadOnlyList__Impl<T>.Stubs.get_Size(_rcw);
                // Same overflow rule as the IList adapters: a size of 2147483648 or more throws
                // rather than wrapping to a negative count.
                if (int.MaxValue < size)
                    throw McgCoreHelpers.CreateInvalidOperationException(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge);
                return (int)size;
            }
        }
    }
}
