/*
 * Exposes a native list of sbyte values, held as a System.__ComObject, through .NET list and
 * collection operations. Stubs makes the raw interface calls. Each call picks its interface method
 * by a fixed number from 6 to 17 and gets results back through pointers to locals or to pinned
 * arrays. RCWAdapter maps int-indexed list operations onto those stubs: it rejects negative
 * indexes before converting them to uint, and it turns an E_BOUNDS failure into
 * ArgumentOutOfRangeException. ICollectionRCWAdapter builds count, add, clear, contains, copy and
 * remove on Stubs and RCWAdapter, and refuses sizes or positions above int.MaxValue. Nothing is
 * cached, so every operation goes straight to the native object.
 */
using __Interop;

namespace System.Collections.Generic
{
    public static class IList_A_sbyte_V___Impl
    {
        /// <summary>
        /// HRESULT that each RCWAdapter wrapper compares with Exception.HResult. A match is
        /// rethrown as ArgumentOutOfRangeException for index; any other failure propagates
        /// unchanged.
        /// </summary>
        private const int E_BOUNDS = unchecked((int)0x8000000B);

        #region COM->WinRT stubs
        /// <summary>
        /// These stubs neither validate arguments nor translate errors. The interface is found
        /// through the IList&lt;sbyte&gt; type handle, and the number passed to each call selects
        /// the method, so callers wanting .NET list behaviour go through the adapters below.
        /// </summary>
        public static class Stubs
        {
            public static sbyte GetAt(System.__ComObject __this, uint index)
            {
                unsafe
                {
                    sbyte return_value;
                    // Method 6 writes the element through the pointer to the local return_value,
                    // which is then returned unchanged.
                    int __hr = ComCallHelpers.Call(
                        __this,
                        typeof(System.Collections.Generic.IList<sbyte>).TypeHandle,
                        6,
                        index,
                        (void*)&return_value);
                    Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    sbyte __result = return_value;
                    return __result;
                }
            } // GetAt

            public static uint get_Size(System.__ComObject __this)
            {
                // Method 7 returns the size as uint. It may exceed int.MaxValue, which
                // ICollectionRCWAdapter.Count checks before narrowing.
                uint __result = ForwardComStubs.Stub_5<System.Collections.Generic.IList<sbyte>>(__this, 7);
                Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return __result;
            } // get_Size

            public static System.Collections.Generic.IReadOnlyList<sbyte> GetView(System.__ComObject __this)
            {
                // Method 8; the helper's second type argument fixes the result type as
                // IReadOnlyList<sbyte>.
                System.Collections.Generic.IReadOnlyList<sbyte> __result = ForwardComStubs.Stub_2<System.Collections.Generic.IList<sbyte>, System.Collections.Generic.IReadOnlyList<sbyte>>(__this, 8)/*System.Collections.Generic.IReadOnlyList<sbyte>*/;
                Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return __result;
            } // GetView

            public static bool IndexOf(System.__ComObject __this, sbyte value, out uint index)
            {
                unsafe
                {
                    uint index__value;
                    sbyte return_value;
                    // Method 9 writes the position and a one-byte found flag through pointers. Any
                    // nonzero flag counts as found, and the adapters read index only when the
                    // result is true.
                    int __hr = ComCallHelpers.Call(
                        __this,
                        typeof(System.Collections.Generic.IList<sbyte>).TypeHandle,
                        9,
                        value,
                        (void*)&index__value,
                        (void*)&return_value);
                    Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                    bool __result = return_value != 0/*System.Boolean return_value*/;
                    index = index__value/*System.UInt32*/;
                    return __result;
                }
            } // IndexOf

            public static void SetAt(System.__ComObject __this, uint index, sbyte value)
            {
                // Method 10. InsertAt below uses the same helper with the same (index, value)
                // shape and differs only in the number 11, so those two numbers alone decide which
                // operation runs.
                ForwardComStubs.Stub_40<System.Collections.Generic.IList<sbyte>>(__this, index, value, 10);
                Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            } // SetAt

            public static void InsertAt(System.__ComObject __this, uint index, sbyte value)
            {
                ForwardComStubs.Stub_40<System.Collections.Generic.IList<sbyte>>(__this, index, value, 11);
                Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            } // InsertAt

            public static void RemoveAt(System.__ComObject __this, uint index)
            {
                // Method 12 takes only the index; the E_BOUNDS translation happens in
                // RCWAdapter.RemoveAtHelper, not here.
                ForwardComStubs.Stub_8<System.Collections.Generic.IList<sbyte>>(__this, index, 12);
                Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            } // RemoveAt

            public static void Append(System.__ComObject __this, sbyte value)
            {
                // Method 13 takes only the value, so appending needs no index and no bounds
                // translation.
                int __hr = ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<sbyte>).TypeHandle, 13, value);
                Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            } // Append

            public static void RemoveAtEnd(System.__ComObject __this)
            {
                // Methods 14 and 15 (Clear below) share this helper and take no argument besides
                // the object.
                ForwardComStubs.Stub_10<System.Collections.Generic.IList<sbyte>>(__this, 14);
                Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            } // RemoveAtEnd

            public static void Clear(System.__ComObject __this)
            {
                ForwardComStubs.Stub_10<System.Collections.Generic.IList<sbyte>>(__this, 15);
                Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return;
            } // Clear

            public static uint GetMany(System.__ComObject __this, uint startIndex, sbyte[] items)
            {
                unsafe
                {
                    uint itemsSize = 0;
                    // A null array is sent as size 0, so the native side is told the buffer holds
                    // no elements.
                    if (null != items) itemsSize = (uint)items.Length;
                    // fixed pins the buffer so the garbage collector cannot move it while native
                    // code writes into it. The pointer is valid only inside the block, which is
                    // why both the call and the return sit within it.
                    fixed (sbyte* pItems = McgHelpers.GetArrayForCompat<sbyte>(items))
                    {
                        uint return_value;
                        // Method 16 receives the start position, the capacity and the buffer; the
                        // value it writes to return_value is returned as is.
                        int __hr = ComCallHelpers.Call(
                            __this,
                            typeof(System.Collections.Generic.IList<sbyte>).TypeHandle,
                            16,
                            startIndex,
                            itemsSize,
                            (void*)pItems,
                            (void*)&return_value);
                        Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                        uint __result = return_value/*System.UInt32*/;
                        return __result;
                    }
                }
            } // GetMany

            public static void ReplaceAll(System.__ComObject __this, sbyte[] items)
            {
                unsafe
                {
                    uint itemsSize = 0;
                    // Same null-to-zero rule as GetMany. Method 17 receives this length together
                    // with the pinned buffer, with no start position.
                    if (null != items) itemsSize = (uint)items.Length;
                    fixed (sbyte* _items = McgHelpers.GetArrayForCompat<sbyte>(items))
                    {
                        int __hr = ComCallHelpers.Call(
                            __this,
                            typeof(System.Collections.Generic.IList<sbyte>).TypeHandle,
                            17,
                            itemsSize,
                            (void*)_items);
                        Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                        return;
                    }
                }
            } // ReplaceAll
        }
        #endregion COM->WinRT stubs

        #region WinRT->.NET Native RCW adapters
        /// <summary>
        /// Turns .NET int-indexed list calls into calls on the uint stubs, adding the argument
        /// checks and error translation the stubs lack.
        /// </summary>
        public static class RCWAdapter
        {
            public static sbyte Indexer_Get(System.__ComObject _this,
                int index)
            {
                // Checked before the cast because (uint)-1 is 4294967295, which would otherwise
                // reach the native object as a huge index instead of failing here.
                if (index < 0) throw new System.ArgumentOutOfRangeException("index");
                return GetAt(_this, (uint)index);
            }

            public static void Indexer_Set(System.__ComObject _this,
                int index, sbyte value)
            {
                // Any nonnegative int fits in uint, so after this check the cast leaves the value
                // unchanged.
                if (index < 0) throw new System.ArgumentOutOfRangeException("index");
                SetAt(_this, (uint)index, value);
            }

            public static int IndexOf(System.__ComObject _this, sbyte item)
            {
                uint index;

                // Not found maps to -1. A found position above int.MaxValue cannot be returned as
                // int: 2147483648 would cast to -2147483648, so InvalidOperationException is
                // thrown instead.
                bool found = Stubs.IndexOf(_this, item, out index);
                if (!found)
                    return -1;
                if (index > int.MaxValue)
                {
                    throw new System.InvalidOperationException(Mcg.System.SR.GetString(Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                return (int)index;
            }

            public static void Insert(System.__ComObject _this,
                int index, sbyte item)
            {
                if (index < 0) throw new System.ArgumentOutOfRangeException("index");
                InsertAtHelper(_this, (uint)index, item);
            }

            public static void RemoveAt(System.__ComObject _this,
                int index)
            {
                if (index < 0) throw new System.ArgumentOutOfRangeException("index");
                RemoveAtHelper(_this, (uint)index);
            }

            internal static sbyte GetAt(System.__ComObject _this, uint index)
            {
                // A native E_BOUNDS failure becomes ArgumentOutOfRangeException naming index.
                // Anything else is rethrown with throw; so its original stack trace survives.
                try
                {
                    return Stubs.GetAt(_this, index);
                }
                catch (System.Exception __ex)
                {
                    if (E_BOUNDS == __ex.HResult)
                        throw new System.ArgumentOutOfRangeException("index");
                    throw;
                }
            } // GetAt

            private static void SetAt(System.__ComObject _this, uint index, sbyte value)
            {
                try
                {
                    // Same translation as GetAt. SetAt, InsertAtHelper and RemoveAtHelper each
                    // repeat it around their own stub.
                    Stubs.SetAt(_this, index, value);
                }
                catch (System.Exception __ex)
                {
                    if (E_BOUNDS == __ex.HResult)
                        throw new System.ArgumentOutOfRangeException("index");
                    throw;
                }
            } // SetAt

            private static void InsertAtHelper(System.__ComObject _this, uint index, sbyte item)
            {
                try
                {
                    Stubs.InsertAt(_this, index, item);
                }
                catch (System.Exception __ex)
                {
                    if (E_BOUNDS == __ex.HResult)
                        throw new System.ArgumentOutOfRangeException("index");
                    throw;
                }
            } // InsertAt

            /// <summary>
            /// internal because ICollectionRCWAdapter.Remove calls it directly with the uint
            /// position returned by IndexOf.
            /// </summary>
            internal static void RemoveAtHelper(System.__ComObject _this, uint index)
            {
                try
                {
                    Stubs.RemoveAt(_this, index);
                }
                catch (System.Exception __ex)
                {
                    if (E_BOUNDS == __ex.HResult)
                        throw new System.ArgumentOutOfRangeException("index");
                    throw;
                }
            } // RemoveAt
        }

        /// <summary>
        /// Collection members over the same native object, built from Stubs and the RCWAdapter
        /// helpers.
        /// </summary>
        public static class ICollectionRCWAdapter
        {
            public static int Count(System.__ComObject _this)
            {
                uint size = Stubs.get_Size(_this);
                // A size of 2147483648 or more throws here rather than wrapping to a negative
                // count in the cast below.
                if (size > int.MaxValue)
                {
                    throw new System.InvalidOperationException(Mcg.System.SR.GetString(Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                return (int)size;
            } // get_Count

            public static bool IsReadOnly(System.__ComObject _this)
            {
                return false;
            } // get_IsReadOnly

            public static void Add(System.__ComObject _this, sbyte item)
            {
                // Appends at the end, so no index check or E_BOUNDS translation is involved.
                Stubs.Append(_this, item);
            } // Add

            public static void Clear(System.__ComObject _this) 
            {
                Stubs.Clear(_this);
            } // Clear

            public static bool Contains(System.__ComObject _this, sbyte item)
            {
                uint index;
                // Reuses the native search and discards the position, so unlike IndexOf no
                // int.MaxValue check applies.
                return Stubs.IndexOf(_this, item, out index);
            } // Contains

            public static void CopyTo(System.__ComObject _this,
                sbyte[] array,
                int arrayIndex)
            {
                // Count is read once, up front, and may throw InvalidOperationException for an
                // oversized list before the array is checked.
                int count = Count(_this);

                // CheckCopyTo returns either an exception to throw or null. Copying starts only on
                // null, so a rejected call writes nothing into array.
                System.Exception exception = McgHelpers.CheckCopyTo(count, array, arrayIndex);
                if (null != exception)
                {
                    throw exception;
                }

                // Makes one native GetAt call per element; with count 3 and arrayIndex 2, elements
                // 0 to 2 land in array[2] to array[4]. If the list shrinks after Count was read,
                // an E_BOUNDS failure partway through throws ArgumentOutOfRangeException, and the
                // earlier slots are already overwritten.
                for (int i = 0; i < count; i++)
                {
                    array[i + arrayIndex] = RCWAdapter.GetAt(_this, (uint)i);
                }
            } // CopyTo

            public static bool Remove(System.__ComObject _this, sbyte item)
            {
                uint index;

                // A missing item returns false without any native removal call.
                bool found = Stubs.IndexOf(_this, item, out index);
                if (!found)
                    return false;
                // Same range check as RCWAdapter.IndexOf, even though the uint index is passed on
                // without a cast.
                if (index > int.MaxValue)
                {
                    throw new System.InvalidOperationException(Mcg.System.SR.GetString(Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                // Removal goes through RemoveAtHelper so that E_BOUNDS maps to
                // ArgumentOutOfRangeException; true is returned only once it completes.
                RCWAdapter.RemoveAtHelper(_this, index);
                return true;
            } // Remove 
        }
        #endregion WinRT->.NET Native RCW adapters
    }
}
