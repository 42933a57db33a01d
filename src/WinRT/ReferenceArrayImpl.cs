/*
 * Exposes a managed array as a WinRT property value that also behaves as a non-generic list.
 * ReferenceArrayImplBase keeps the data in m_data, its kind in m_type, an IList view in _list and,
 * where possible, an IEnumerable<object> view; its list and collection members delegate to _list.
 * It also answers custom QueryInterface calls, refusing IIterable of object when that view is
 * missing. ReferenceArrayImpl<T> adds a typed Value over the same data.
 */
using Windows.Foundation;
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Diagnostics;

namespace System.Runtime.InteropServices.WindowsRuntime {
    public partial class ReferenceArrayImplBase : PropertyValueImpl, ICustomQueryInterface,
        global::System.Collections.IList, global::System.Collections.Generic.IEnumerable<object> {
        /// <summary>
        /// val must implement IList or the cast throws. Array covariance gives an
        /// IEnumerable&lt;object&gt; view only for reference-type elements: a string[] gets one,
        /// while an int[] leaves _enumerableOfObject null. type is narrowed to short.
        /// </summary>
        public sealed override void Initialize (object val, int type) {
            m_data = val;
            m_type = (short)type;
            _list = (global::System.Collections.IList)val;
            _enumerableOfObject = val as global::System.Collections.Generic.IEnumerable<object>;
        }
        /// <summary>
        /// Initialize runs after the base constructor, so all four fields are set by the time
        /// construction ends.
        /// </summary>
        internal ReferenceArrayImplBase (object data, global::Windows.Foundation.PropertyType type)
            : base(data, (int)type) {
            Initialize(data, (int)type);
        }
        /// <summary>
        /// ppv is zeroed because out parameters must be assigned. Only the IIterable-of-object IID
        /// is checked, and the result is Failed only when there is no IEnumerable&lt;object&gt;
        /// view, as with an int[]. Every other case returns NotHandled, so normal interface lookup
        /// continues.
        /// </summary>
        CustomQueryInterfaceResult ICustomQueryInterface.GetInterface (ref global::System.Guid iid, out IntPtr ppv) {
            ppv = default(global::System.IntPtr);

            if (global::System.Runtime.InteropServices.McgMarshal.GuidEquals(ref iid, ref IID_IIterableOfObject)) {
                if (_enumerableOfObject == null) {
                    return CustomQueryInterfaceResult.Failed;
                }
            }

            return CustomQueryInterfaceResult.NotHandled;
        }
        //
        // System.Collections.IEnumerable implementation.
        //
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            return _list.GetEnumerator();
        }
        // IEnumerable<object> 
        global::System.Collections.Generic.IEnumerator<object> global::System.Collections.Generic.IEnumerable<object>.GetEnumerator () {
            // This throws NullReferenceException when _enumerableOfObject is null, which is the
            // case GetInterface refuses to native callers.
            return _enumerableOfObject.GetEnumerator();
        }

        // IList
        object global::System.Collections.IList.this[int index] {
            get {
                return _list[index];
            }
            // Writes go into the wrapped data itself, so with array data the array that Value
            // returns sees the change.
            set {
                _list[index] = value;
            }
        }
        /// <summary>
        /// With array data, Add, Insert, Remove and RemoveAt throw NotSupportedException because
        /// arrays are fixed size, and IsFixedSize reports true.
        /// </summary>
        int global::System.Collections.IList.Add (object value) {
            return _list.Add(value);
        }
        bool global::System.Collections.IList.Contains (object value) {
            return _list.Contains(value);
        }
        void global::System.Collections.IList.Clear () {
            _list.Clear();
        }
        bool global::System.Collections.IList.IsReadOnly {
            get {
                return _list.IsReadOnly;
            }
        }
        bool global::System.Collections.IList.IsFixedSize {
            get {
                return _list.IsFixedSize;
            }
        }
        int global::System.Collections.IList.IndexOf (object value) {
            return _list.IndexOf(value);
        }
        void global::System.Collections.IList.Insert (int index, object value) {
            _list.Insert(index, value);
        }
        void global::System.Collections.IList.Remove (object value) {
            _list.Remove(value);
        }
        void global::System.Collections.IList.RemoveAt (int index) {
            _list.RemoveAt(index);
        }
        // ICollection
        void global::System.Collections.ICollection.CopyTo (global::System.Array array, int index) {
            _list.CopyTo(array, index);
        }
        int global::System.Collections.ICollection.Count {
            get {
                return _list.Count;
            }
        }
        object global::System.Collections.ICollection.SyncRoot {
            get {
                return _list.SyncRoot;
            }
        }
        bool global::System.Collections.ICollection.IsSynchronized {
            get {
                return _list.IsSynchronized;
            }
        }
    }

    public sealed partial class ReferenceArrayImpl<T> : ReferenceArrayImplBase, IReferenceArray<T>, IPropertyValue {
        /// <summary>
        /// The typed array reference is also kept in _value, and setting m_unboxed lets Value
        /// return obj without a cast.
        /// </summary>
        public ReferenceArrayImpl (T[] obj, PropertyType type)
            : base(obj, type) {
            _value = obj;
            m_unboxed = true;
        }

        public T[] Value
        {
            get
            {
                // Otherwise m_data is cast to T[] once and the result is cached. The cast throws
                // if m_data is not a T[] or, for reference types, a covariant array of a derived
                // element type.
                if (!m_unboxed) {
                    _value = (T[])m_data;
                    m_unboxed = true;
                }
                return _value;
            }
        }
    }
}
