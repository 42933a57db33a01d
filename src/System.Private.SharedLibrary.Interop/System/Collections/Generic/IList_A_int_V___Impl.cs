/*
 * Presents a COM list of 32-bit integers to managed code through IList<int> and ICollection<int>
 * members. Stubs makes the raw calls on the __ComObject, passing unsigned indices and reading
 * results back through pointers to locals. RCWAdapter and ICollectionRCWAdapter sit on top of
 * Stubs. They turn signed indices into uint after rejecting negatives, convert E_BOUNDS failures
 * into ArgumentOutOfRangeException, and refuse sizes or positions above int.MaxValue. No state is
 * kept between calls, and every member takes the target object as its first argument.
 */
namespace System.Collections.Generic
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::System.Threading;
    using global::System.Runtime.InteropServices;
    using global::Mcg.System;


    public static partial class IList_A_int_V___Impl
    {
        /// <summary>
        /// Thin wrappers over the native methods. Each forwards to ComCallHelpers.Call or to a
        /// shared ForwardComStubs helper typed on IList&lt;int&gt;, then copies the outcome into
        /// managed values. None of them validate arguments; the adapter classes below do that.
        /// </summary>
        public static class Stubs
        {
            public unsafe static int GetAt(global::System.__ComObject __this, uint index)
            {
                int unmanagedRetVal, retVal;
                // The callee writes the element into unmanagedRetVal through its address, so the
                // local must exist before the call. The value is then copied out unchanged.
                int hr = __Interop.ComCallHelpers.Call(__this, typeof(global::System.Collections.Generic.IList<int>).TypeHandle, 6, index, (void*)&unmanagedRetVal);
                DebugAnnotations.PreviousCallContainsUserCode();
                retVal = unmanagedRetVal;
                return retVal;
            }


            /// <summary>
            /// Returns the raw unsigned element count. ICollectionRCWAdapter.Count narrows it to
            /// int and throws when it exceeds int.MaxValue.
            /// </summary>
            public static uint get_Size(global::System.__ComObject __this)
            {
                uint retVal;
                retVal = __Interop.ForwardComStubs.Stub_5<global::System.Collections.Generic.IList<int>>(__this, 7);
                DebugAnnotations.PreviousCallContainsUserCode();
                return retVal;
            }


            public static global::System.Collections.Generic.IReadOnlyList<int> GetView(global::System.__ComObject __this)
            {
                global::System.Collections.Generic.IReadOnlyList<int> retVal;
                retVal = __Interop.ForwardComStubs.Stub_2<global::System.Collections.Generic.IList<int>, global::System.Collections.Generic.IReadOnlyList<int>>(__this, 8);
                DebugAnnotations.PreviousCallContainsUserCode();
                return retVal;
            }


            public unsafe static bool IndexOf(global::System.__ComObject __this, int value, out uint index)
            {
                uint unmanagedIndex;
                bool retVal;
                byte unmanagedFound;
                // Both outputs come back through pointers to stack locals: the position into
                // unmanagedIndex and the found flag as a single byte.
                int hr = __Interop.ComCallHelpers.Call(__this, typeof(global::System.Collections.Generic.IList<int>).TypeHandle, 9, value, (void*)&unmanagedIndex, (void*)&unmanagedFound);
                DebugAnnotations.PreviousCallContainsUserCode();
                // Any nonzero byte counts as found. index is assigned even when nothing matched,
                // so callers must test the return value before using it.
                retVal = unmanagedFound != 0;
                index = unmanagedIndex;
                return retVal;
            }


            /// <summary>
            /// SetAt and InsertAt go through the same forwarding helper with the same argument
            /// shape; only the trailing constant differs.
            /// </summary>
            public static void SetAt(global::System.__ComObject __this, uint index, int value)
            {
                __Interop.ForwardComStubs.Stub_44<global::System.Collections.Generic.IList<int>>(__this, index, value, 10);
                DebugAnnotations.PreviousCallContainsUserCode();
            }


            public static void InsertAt(global::System.__ComObject __this, uint index, int value)
            {
                __Interop.ForwardComStubs.Stub_44<global::System.Collections.Generic.IList<int>>(__this, index, value, 11);
                DebugAnnotations.PreviousCallContainsUserCode();
            }


            /// <summary>
            /// No range check here; out-of-range failures are translated in
            /// RCWAdapter.RemoveAtHelper.
            /// </summary>
            public static void RemoveAt(global::System.__ComObject __this, uint index)
            {
                __Interop.ForwardComStubs.Stub_8<global::System.Collections.Generic.IList<int>>(__this, index, 12);
                DebugAnnotations.PreviousCallContainsUserCode();
            }


            public static void Append(global::System.__ComObject __this, int value)
            {
                __Interop.ForwardComStubs.Stub_45<global::System.Collections.Generic.IList<int>>(__this, value, 13);
                DebugAnnotations.PreviousCallContainsUserCode();
            }


            public static void RemoveAtEnd(global::System.__ComObject __this)
            {
                __Interop.ForwardComStubs.Stub_10<global::System.Collections.Generic.IList<int>>(__this, 14);
                DebugAnnotations.PreviousCallContainsUserCode();
            }


            public static void Clear(global::System.__ComObject __this)
            {
                __Interop.ForwardComStubs.Stub_10<global::System.Collections.Generic.IList<int>>(__this, 15);
                DebugAnnotations.PreviousCallContainsUserCode();
            }


            /// <summary>
            /// Fills items starting at startIndex and returns the count the callee reports writing,
            /// which can be less than items.Length. A null array is sent with length 0.
            /// </summary>
            public unsafe static uint GetMany(global::System.__ComObject __this, uint startIndex, int[] items)
            {
                uint length = (items == null ? 0 : (uint)items.Length);
                // The array is pinned only for the duration of this block, so the native call must
                // stay inside it.
                fixed (int* itemsLocal = __Interop.McgHelpers.GetArrayForCompat(items))
                {
                    uint unmanagedRetVal;
                    uint retVal;
                    int hr = __Interop.ComCallHelpers.Call(__this, typeof(global::System.Collections.Generic.IList<int>).TypeHandle, 16, startIndex, length, (void*)itemsLocal, (void*)&unmanagedRetVal);
                    DebugAnnotations.PreviousCallContainsUserCode();
                    retVal = unmanagedRetVal;
                    return retVal;
                }
            }


            /// <summary>
            /// Sends the whole array as the new contents, with its length computed as in GetMany (0
            /// for null).
            /// </summary>
            public unsafe static void ReplaceAll(global::System.__ComObject __this, int[] items)
            {
                uint length = (items == null ? 0 : (uint)items.Length);
                fixed (int* itemsLocal = __Interop.McgHelpers.GetArrayForCompat(items))
                {
                    int hr = __Interop.ComCallHelpers.Call(__this, typeof(global::System.Collections.Generic.IList<int>).TypeHandle, 17, length, (void*)itemsLocal);
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
            }
        }

        /// <summary>
        /// IList&lt;int&gt; members over Stubs. The public methods take signed indices, reject
        /// negatives up front, and delegate to helpers that turn E_BOUNDS into
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static class RCWAdapter
        {
            public static int Indexer_Get(global::System.__ComObject
            _this, int index)
            {
                // This check has to come before the cast: (uint)-1 would become 4294967295 and
                // reach the native list as a large, valid-looking index.
                if (index < 0)
                    throw new System.ArgumentOutOfRangeException("index");

                return GetAt(_this, (uint)index);
            }

            public static void Indexer_Set(global::System.__ComObject
            _this, int index, int value)
            {
                if (index < 0)
                    throw new System.ArgumentOutOfRangeException("index");

                SetAt(_this, (uint)index, value);
            }

            /// <summary>
            /// Returns -1 when the item is absent, matching IList&lt;T&gt;.IndexOf.
            /// </summary>
            public static int IndexOf(global::System.__ComObject
            _this, int item)
            {
                uint index;
                bool exists;
                exists = IList_A_int_V___Impl.Stubs.IndexOf(_this, item, out index);
                if (!exists)
                    return -1;

                // A found position such as 2147483648 cannot be represented as int. It raises
                // InvalidOperationException instead of wrapping to a negative number.
                if (int.MaxValue < index)
                {
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                return (int)index;
            }

            public static void Insert(global::System.__ComObject
            _this, int index, int item)
            {
                if (index < 0)
                    throw new System.ArgumentOutOfRangeException("index");

                InsertAtHelper(_this, (uint)index, item);
            }

            public static void RemoveAt(global::System.__ComObject
            _this, int index)
            {
                if (index < 0)
                    throw new System.ArgumentOutOfRangeException("index");

                RemoveAtHelper(_this, (uint)index);
            }

            /// <summary>
            /// Internal so that ICollectionRCWAdapter.CopyTo can read elements by unsigned index.
            /// </summary>
            internal static int GetAt(global::System.__ComObject _this, uint index)
            {
                try
                {
                    return IList_A_int_V___Impl.Stubs.GetAt(_this, index);
                }
                catch (Exception ex)
                {
                    // Only exceptions carrying the E_BOUNDS HResult are converted. Anything else
                    // is rethrown with throw; so its original stack trace is kept.
                    if (__HResults.E_BOUNDS == ex.HResult)
                        throw new System.ArgumentOutOfRangeException("index");
                    else
                        throw;
                }
            }

            private static void SetAt(global::System.__ComObject _this, uint index, int value)
            {
                try
                {
                    IList_A_int_V___Impl.Stubs.SetAt(_this, index, value);
                }
                catch (Exception ex)
                {
                    if (__HResults.E_BOUNDS == ex.HResult)
                        throw new System.ArgumentOutOfRangeException("index");
                    else
                        throw;
                }
            }

            private static void InsertAtHelper(global::System.__ComObject _this, uint index, int item)
            {
                try
                {
                    IList_A_int_V___Impl.Stubs.InsertAt(_this, index, item);
                }
                catch (Exception ex)
                {
                    if (__HResults.E_BOUNDS == ex.HResult)
                        throw new System.ArgumentOutOfRangeException("index");
                    else
                        throw;
                }
            }

            /// <summary>
            /// Internal because ICollectionRCWAdapter.Remove reuses it with the uint position
            /// returned by Stubs.IndexOf, which has no negative case to reject.
            /// </summary>
            internal static void RemoveAtHelper(global::System.__ComObject _this, uint index)
            {
                try
                {
                    IList_A_int_V___Impl.Stubs.RemoveAt(_this, index);
                }
                catch (Exception ex)
                {
                    if (__HResults.E_BOUNDS == ex.HResult)
                        throw new System.ArgumentOutOfRangeException("index");
                    else
                        throw;
                }
            }
        }

        /// <summary>
        /// ICollection&lt;int&gt; members over the same object. They read the size and positions
        /// through Stubs and reuse RCWAdapter helpers for element reads and removal.
        /// </summary>
        public static class ICollectionRCWAdapter
        {
            public static int Count(global::System.__ComObject
            _this)
            {
                uint size = IList_A_int_V___Impl.Stubs.get_Size(_this);

                // A size of 2147483648 or more throws rather than being returned as a negative
                // count.
                if (int.MaxValue < size)
                {
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }

                return (int)size;
            }

            /// <summary>
            /// Always reports the collection as writable, without asking the object.
            /// </summary>
            public static bool IsReadOnly(global::System.__ComObject
            _this)
            {
                return false;
            }

            public static void Add(global::System.__ComObject
            _this, int item)
            {
                IList_A_int_V___Impl.Stubs.Append(_this, item);
            }

            public static void Clear(global::System.__ComObject
            _this)
            {
                IList_A_int_V___Impl.Stubs.Clear(_this);
            }

            /// <summary>
            /// Only the found flag matters here; the position is discarded.
            /// </summary>
            public static bool Contains(global::System.__ComObject
            _this, int item)
            {
                uint index;

                return IList_A_int_V___Impl.Stubs.IndexOf(_this, item, out index);
            }

            public static void CopyTo(global::System.__ComObject
            _this, int[] array, int arrayIndex)
            {
                // The count is read once, so the loop copies exactly that many elements, each with
                // its own native GetAt call.
                int thisCount = Count(_this);

                // CheckCopyTo hands back an exception to throw, or null. A non-null result stops
                // the copy before any element is written.
                System.Exception e = __Interop.McgHelpers.CheckCopyTo(thisCount, array, arrayIndex);
                if (null != e)
                {
                    throw e;
                }

                for (int i = 0; i < thisCount; i++)
                {
                    // Elements land at arrayIndex onward. For example, a count of 3 with
                    // arrayIndex 2 fills array[2], array[3] and array[4].
                    array[i + arrayIndex] = RCWAdapter.GetAt(_this, (uint)i);
                }
            }

            public static bool Remove(global::System.__ComObject
            _this, int item)
            {
                uint index;
                bool exists;

                // Returns false without touching the list when the item is absent; otherwise
                // removes at the position found.
                exists = IList_A_int_V___Impl.Stubs.IndexOf(_this, item, out index);
                if (!exists)
                    return false;

                // Same guard as RCWAdapter.IndexOf, even though the uint position is then passed
                // to RemoveAtHelper without narrowing.
                if (int.MaxValue < index)
                {
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }

                RCWAdapter.RemoveAtHelper(_this, index);
                return true;
            }
        }   // ICollectionRCWAdapter
    }
}
