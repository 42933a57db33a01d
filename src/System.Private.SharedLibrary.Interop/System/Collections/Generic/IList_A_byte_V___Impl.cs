/*
 * Lets a COM object that holds a WinRT vector of bytes act as a .NET IList<byte> and
 * ICollection<byte>. Stubs calls the vector's methods by vtable slot, 6 through 17. A byte has the
 * same one-byte form on both sides, so values pass without conversion. GetMany and ReplaceAll pin
 * an array from GetArrayForCompat instead of filling a task-memory buffer. RCWAdapter checks int
 * indexes and maps E_BOUNDS to ArgumentOutOfRangeException, and ICollectionRCWAdapter builds
 * Count, Add, Contains, CopyTo and Remove on top, with nothing cached between calls.
 */
using System;
using System.Diagnostics.Contracts;
using __System = global::System;
using __ComObject = global::System.__ComObject;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.Collections.Generic
{
    public static class IList_A_byte_V___Impl
    {
        /// <summary>
        /// Slots 0 to 5 hold the IUnknown and IInspectable entries, so GetAt is slot 6 and the
        /// remaining vector methods follow in declaration order up to ReplaceAll at 17.
        /// </summary>
        public static class Stubs
        {
            // Getting the item at an index
            public static unsafe System.Byte GetAt(__ComObject __this, System.UInt32 index)
            {
                System.Byte unmanagedRetVal;
                // The IList<byte> type handle names the interface whose slot 6 is called; the
                // native byte is written through the pointer and returned unchanged.
                int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Byte>).TypeHandle, 6, index, (void*)(&unmanagedRetVal));
                DebugAnnotations.PreviousCallContainsUserCode();
                System.Byte __retVal = unmanagedRetVal;
                return __retVal;
            }

            // Getting the "Size" property
            public static System.UInt32 get_Size(__ComObject __this)
            {
                // Slot 7 gives the size as an unsigned count, which ICollectionRCWAdapter.Count
                // narrows to int.
                System.UInt32 __retVal = __Interop.ForwardComStubs.Stub_5<System.Collections.Generic.IList<System.Byte>>(__this, 7);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retVal;
            }

            // Obtaining the collection view
            public static System.Collections.Generic.IReadOnlyList<System.Byte> GetView(__ComObject __this)
            {
                // Slot 8 returns a read-only view of the same vector, typed as
                // IReadOnlyList<byte>.
                System.Collections.Generic.IReadOnlyList<System.Byte> __retVal = __Interop.ForwardComStubs.Stub_2<System.Collections.Generic.IList<System.Byte>, System.Collections.Generic.IReadOnlyList<System.Byte>>(__this, 8);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retVal;
            }

            // Searching for an item
            public static unsafe bool IndexOf(__ComObject __this, System.Byte value, out System.UInt32 index)
            {
                // Only the found flag travels as a one-byte boolean; the searched byte goes to
                // slot 9 by value with no encoding.
                uint unmanagedIndex;
                sbyte unmanagedFound;
                int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Byte>).TypeHandle, 9, value, (void*)(&unmanagedIndex), (void*)(&unmanagedFound));
                DebugAnnotations.PreviousCallContainsUserCode();
                bool __retVal = unmanagedFound != 0;
                // The index is set even when nothing matched, so callers must check the returned
                // flag first.
                index = unmanagedIndex;
                return __retVal;
            }

            // Replacing the item at an index
            public static void SetAt(__ComObject __this, System.UInt32 index, System.Byte value)
            {
                // SetAt and InsertAt share one forwarding helper and differ only in slot 10 or 11.
                __Interop.ForwardComStubs.Stub_27<System.Collections.Generic.IList<System.Byte>>(__this, index, value, 10);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Inserting an item at an index
            public static void InsertAt(__ComObject __this, System.UInt32 index, System.Byte value)
            {
                __Interop.ForwardComStubs.Stub_27<System.Collections.Generic.IList<System.Byte>>(__this, index, value, 11);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Removing the item at an index
            public static void RemoveAt(__ComObject __this, System.UInt32 index)
            {
                // Slot 12 removes at an unsigned index; RCWAdapter rejects negative int indexes
                // before this.
                __Interop.ForwardComStubs.Stub_8<System.Collections.Generic.IList<System.Byte>>(__this, index, 12);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Appending an item
            public static void Append(__ComObject __this, System.Byte value)
            {
                // Append passes the byte straight to slot 13.
                int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Byte>).TypeHandle, 13, value);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Removing the last item
            public static void RemoveAtEnd(__ComObject __this)
            {
                // RemoveAtEnd (slot 14) and Clear (slot 15) take no arguments and share one
                // helper.
                __Interop.ForwardComStubs.Stub_10<System.Collections.Generic.IList<System.Byte>>(__this, 14);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Removing all items
            public static void Clear(__ComObject __this)
            {
                __Interop.ForwardComStubs.Stub_10<System.Collections.Generic.IList<System.Byte>>(__this, 15);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Reading several items starting at an index
            public static unsafe System.UInt32 GetMany(__ComObject __this, System.UInt32 startIndex, System.Byte[] items)
            {
                uint itemsLength = 0u;
                // A null array leaves the length at 0, so the native side is asked for no
                // elements.
                if (items != null) itemsLength = (uint)items.Length;
                System.UInt32 __retVal;
                // The fixed statement pins the array from GetArrayForCompat for the call, so the
                // native side writes straight into it and no buffer or copy-back loop is needed.
                fixed (byte* pItems = __Interop.McgHelpers.GetArrayForCompat<byte>(items))
                {
                    uint unmanagedRetVal;
                    // Slot 16 fills up to itemsLength bytes from startIndex, and unmanagedRetVal
                    // reports how many it wrote.
                    int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Byte>).TypeHandle, 16, startIndex, itemsLength, (void*)pItems, (void*)(&unmanagedRetVal));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    __retVal = unmanagedRetVal;
                }
                // __retVal is declared outside the fixed block, so the array is already unpinned
                // when the count is returned.
                return __retVal;
            }

            // Replacing all items
            public static unsafe void ReplaceAll(__ComObject __this, System.Byte[] items)
            {
                uint itemsLength = 0u;
                if (items != null) itemsLength = (uint)items.Length;
                // ReplaceAll pins the same way, and slot 17 replaces the whole vector with
                // itemsLength bytes read from the pinned array.
                fixed (byte* pItems = __Interop.McgHelpers.GetArrayForCompat<byte>(items))
                {
                    int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Byte>).TypeHandle, 17, itemsLength, (void*)pItems);
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
            }

        }
        // Methods of class RCWAdapter add additional conforming methods to a WinRT object to implement List<Byte>.
        public static class RCWAdapter
        {
            /// <summary>
            /// This is the bounds-error HRESULT; an exception carrying it from a stub becomes
            /// ArgumentOutOfRangeException.
            /// </summary>
            private const int E_BOUNDS = unchecked((int)0x8000000B);

            // Adapters for IList<byte>
            public static System.Byte Indexer_Get(__ComObject _this, System.Int32 index)
            {
                // The check comes before the cast because (uint)(-1) is 4294967295, which the
                // native side would see as a very large index.
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                return GetAt(_this, (uint)index);
            }

            /// <summary>
            /// Indexer_Set uses the same negative check, and SetAt translates a native bounds
            /// error.
            /// </summary>
            public static void Indexer_Set(__ComObject _this, System.Int32 index, System.Byte value)
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                SetAt(_this, (uint)index, value);
            }

            /// <summary>
            /// Returns -1 when slot 9 reports no match, otherwise the unsigned position once it is
            /// known to fit in an int.
            /// </summary>
            public static System.Int32 IndexOf(__ComObject _this, System.Byte item)
            {
                uint indexUint;
                bool found = Stubs.IndexOf(_this, item, out indexUint);
                if (!found)
                    return -1;

                // A position such as 2147483648 exceeds int.MaxValue and cannot be returned, so an
                // InvalidOperationException is thrown instead.
                if (int.MaxValue < indexUint)
                {
                    // Match CLR behavior
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                return (int)indexUint;
            }

            /// <summary>
            /// Insert checks for a negative index and casts, then inserts through a helper that
            /// maps E_BOUNDS.
            /// </summary>
            public static void Insert(__ComObject _this, System.Int32 index, System.Byte item)
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                InsertAtHelper(_this, (uint)index, item);
            }

            /// <summary>
            /// RemoveAt rejects negative indexes before RemoveAtHelper receives the uint.
            /// </summary>
            public static void RemoveAt(__ComObject _this, System.Int32 index)
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                RemoveAtHelper(_this, (uint)index);
            }

            /// <summary>
            /// GetAt is internal so CopyTo can read each element through the same bounds
            /// translation.
            /// </summary>
            internal static System.Byte GetAt(__ComObject _this, System.UInt32 index)
            {
                try
                {
                    return Stubs.GetAt(_this, index);
                }
                catch (Exception ex)
                {
                    // Calling GetAt has the same exception behavior as accessing the getters of IReadOnlyList.Count and IReadOnlyList.Item
                    if (E_BOUNDS == ex.HResult)
                        throw new ArgumentOutOfRangeException("index");

                    // A bare throw rethrows every other exception with its original type and stack
                    // trace.
                    throw;
                }
            }

            /// <summary>
            /// SetAt is private and used only by Indexer_Set.
            /// </summary>
            private static void SetAt(__ComObject _this, System.UInt32 index, System.Byte value)
            {
                try
                {
                    Stubs.SetAt(_this, index, value);
                }
                catch (Exception ex)
                {
                    // Calling SetAt has the same exception behavior as accessing the getters of IReadOnlyList.Count and IReadOnlyList.Item
                    if (E_BOUNDS == ex.HResult)
                        throw new ArgumentOutOfRangeException("index");

                    throw;
                }
            }

            // Defined separately from "InsertAt" MCG generated stub for argument transition from user code
            private static void InsertAtHelper(__ComObject _this, uint index, System.Byte item)
            {
                // The index arriving here has already passed Insert's negative check.
                try
                {
                    Stubs.InsertAt(_this, index, item);
                }
                catch (Exception ex)
                {
                    // Calling InsertAt has the same exception behavior as accessing the getters of IReadOnlyList.Count and IReadOnlyList.Item
                    if (E_BOUNDS == ex.HResult)
                        throw new ArgumentOutOfRangeException("index");

                    throw;
                }
            }

            // Defined separately from "RemoveAt" MCG generated stub.
            internal static void RemoveAtHelper(__ComObject _this, uint index)
            {
                // RemoveAtHelper is also used by ICollectionRCWAdapter.Remove, which already holds
                // an unsigned index.
                try
                {
                    Stubs.RemoveAt(_this, index);
                }
                catch (Exception ex)
                {
                    // Calling RemoveAt has the same exception behavior as accessing the getters of IReadOnlyList.Count and IReadOnlyList.Item
                    if (E_BOUNDS == ex.HResult)
                        throw new ArgumentOutOfRangeException("index");

                    throw;
                }
            }

        }
        // Methods of class ICollectionRCWAdapter add additional conforming methods to a WinRT object to implement List<Byte>.
        public static class ICollectionRCWAdapter
        {
            // Adapters for IList<Byte>
            public static int Count(__ComObject _this)
            {
                // The size comes from slot 7 on each call; nothing is cached.
                uint countUint = Stubs.get_Size(_this);

                // A native size above int.MaxValue, such as 2147483648, cannot be an int Count, so
                // the call throws rather than wrap to a negative number.
                if (int.MaxValue < countUint)
                {
                    // Match CLR behavior for IList<T> and ICollection<T>.Count
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                return (int)countUint;
            }

            public static bool IsReadOnly(__ComObject _this)
            {
                // This always returns false, whatever the native object is.
                return false;
            }

            public static void Add(__ComObject _this, System.Byte item)
            {
                // Add appends at the end through slot 13.
                Stubs.Append(_this, item);
            }

            public static void Clear(__ComObject _this)
            {
                Stubs.Clear(_this);
            }

            public static bool Contains(__ComObject _this, System.Byte item)
            {
                uint indexOrZero;
                // Contains returns only the found flag and ignores the index.
                return Stubs.IndexOf(_this, item, out indexOrZero);
            }

            public static void CopyTo(__ComObject _this, System.Byte[] array, Int32 arrayIndex)
            {
                // The length is fixed at the start and both the range check and the loop use it.
                int length = Count(_this);

                // CheckCopyTo returns an exception, or null, for this length, array and
                // arrayIndex; a non-null result is thrown.
                Exception checkException = global::__Interop.McgHelpers.CheckCopyTo(length, array, arrayIndex);
                if (checkException != null)
                {
                    throw checkException;
                }
                for (int i = 0; i < length; i++)
                {
                    // Each element costs one native GetAt call. With length 2 and arrayIndex 1,
                    // elements 0 and 1 land in array[1] and array[2].
                    array[i + arrayIndex] = RCWAdapter.GetAt(_this, (uint)i);
                }
            }

            public static bool Remove(__ComObject _this, System.Byte item)
            {
                uint indexUint;
                // Finding and removing are two separate native calls: slot 9 first, then slot 12.
                bool found = Stubs.IndexOf(_this, item, out indexUint);
                if (!found)
                    return false;

                // The guard runs before anything is removed, so an oversized position leaves the
                // vector unchanged.
                if (int.MaxValue < indexUint)
                {
                    // Match CLR behavior
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                // The uint index passes straight to RemoveAtHelper without the int negative check.
                RCWAdapter.RemoveAtHelper(_this, indexUint);
                return true;
            }

        }
    }
}
