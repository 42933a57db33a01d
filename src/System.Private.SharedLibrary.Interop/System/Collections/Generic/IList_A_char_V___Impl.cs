/*
 * Lets a COM object that holds a WinRT vector of characters act as a .NET IList<char> and
 * ICollection<char>. Stubs calls the vector's methods by vtable slot, 6 through 17, carrying each
 * char across as its 16-bit code unit in a ushort. GetMany and ReplaceAll copy through a
 * task-memory buffer of two bytes per element. RCWAdapter rejects negative int indexes and turns
 * E_BOUNDS failures into ArgumentOutOfRangeException. ICollectionRCWAdapter builds Count, Add,
 * Contains, CopyTo and Remove from both, with every call except IsReadOnly going to the native
 * object.
 */
using System;
using System.Diagnostics.Contracts;
using __System = global::System;
using __ComObject = global::System.__ComObject;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.Collections.Generic
{
    public static class IList_A_char_V___Impl
    {
        /// <summary>
        /// GetAt is slot 6, just after the six IUnknown and IInspectable slots, and the other
        /// vector methods follow in order up to ReplaceAll at 17.
        /// </summary>
        public static class Stubs
        {
            // Getting the item at an index
            public static unsafe System.Char GetAt(__ComObject __this, System.UInt32 index)
            {
                // The native side returns the character as an unsigned 16-bit value, which is
                // received into a ushort.
                ushort unmanagedRetVal;
                int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Char>).TypeHandle, 6, index, (void*)(&unmanagedRetVal));
                DebugAnnotations.PreviousCallContainsUserCode();
                // The ushort becomes a char with the same numeric code, so 65 gives 'A'.
                System.Char __retVal = (char)unmanagedRetVal;
                return __retVal;
            }

            // Getting the "Size" property
            public static System.UInt32 get_Size(__ComObject __this)
            {
                // Slot 7 returns the size as a uint, later narrowed to int by
                // ICollectionRCWAdapter.Count.
                System.UInt32 __retVal = __Interop.ForwardComStubs.Stub_5<System.Collections.Generic.IList<System.Char>>(__this, 7);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retVal;
            }

            // Obtaining the collection view
            public static System.Collections.Generic.IReadOnlyList<System.Char> GetView(__ComObject __this)
            {
                // Slot 8 returns a read-only view of the vector as IReadOnlyList<char>.
                System.Collections.Generic.IReadOnlyList<System.Char> __retVal = __Interop.ForwardComStubs.Stub_2<System.Collections.Generic.IList<System.Char>, System.Collections.Generic.IReadOnlyList<System.Char>>(__this, 8);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retVal;
            }

            // Searching for an item
            public static unsafe bool IndexOf(__ComObject __this, System.Char value, out System.UInt32 index)
            {
                uint unmanagedIndex;
                sbyte unmanagedFound;
                // The searched char goes out as its ushort code, and slot 9 writes back a position
                // and a one-byte found flag.
                int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Char>).TypeHandle, 9, (ushort)value, (void*)(&unmanagedIndex), (void*)(&unmanagedFound));
                DebugAnnotations.PreviousCallContainsUserCode();
                bool __retVal = unmanagedFound != 0;
                // The position is copied out even when nothing was found; only the returned flag
                // says whether it means anything.
                index = unmanagedIndex;
                return __retVal;
            }

            // Replacing the item at an index
            public static void SetAt(__ComObject __this, System.UInt32 index, System.Char value)
            {
                // SetAt and InsertAt share one forwarding helper and differ only in slot 10 or 11.
                __Interop.ForwardComStubs.Stub_28<System.Collections.Generic.IList<System.Char>>(__this, index, value, 10);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Inserting an item at an index
            public static void InsertAt(__ComObject __this, System.UInt32 index, System.Char value)
            {
                __Interop.ForwardComStubs.Stub_28<System.Collections.Generic.IList<System.Char>>(__this, index, value, 11);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Removing the item at an index
            public static void RemoveAt(__ComObject __this, System.UInt32 index)
            {
                // Slot 12 removes at an unsigned index; negative int indexes are stopped in
                // RCWAdapter.
                __Interop.ForwardComStubs.Stub_8<System.Collections.Generic.IList<System.Char>>(__this, index, 12);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Appending an item
            public static void Append(__ComObject __this, System.Char value)
            {
                // Append sends the char as its ushort code to slot 13, the same conversion IndexOf
                // uses.
                int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Char>).TypeHandle, 13, (ushort)value);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Removing the last item
            public static void RemoveAtEnd(__ComObject __this)
            {
                // RemoveAtEnd (slot 14) and Clear (slot 15) share one argument-free helper.
                __Interop.ForwardComStubs.Stub_10<System.Collections.Generic.IList<System.Char>>(__this, 14);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Removing all items
            public static void Clear(__ComObject __this)
            {
                __Interop.ForwardComStubs.Stub_10<System.Collections.Generic.IList<System.Char>>(__this, 15);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            // Reading several items starting at an index
            public static unsafe System.UInt32 GetMany(__ComObject __this, System.UInt32 startIndex, System.Char[] items)
            {
                // With a null array the length stays 0 and the pointer stays null, so no elements
                // are requested.
                uint itemsLength = 0u;
                ushort* pItems = null;
                try
                {
                    if (items != null)
                    {
                        itemsLength = (uint)items.Length;
                        // Two bytes are allocated per char, so 3 chars take 6 bytes. The
                        // multiplication is checked, so an overflowing product throws
                        // OverflowException instead of wrapping to a smaller allocation.
                        pItems = (ushort*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)(long)checked(itemsLength * 2u));
                    }
                    uint unmanagedRetVal;
                    // Slot 16 fills up to itemsLength values from startIndex, and unmanagedRetVal
                    // reports how many it wrote.
                    int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Char>).TypeHandle, 16, startIndex, itemsLength, (void*)pItems, (void*)(&unmanagedRetVal));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    System.UInt32 __retVal = unmanagedRetVal;
                    if (items != null)
                    {
                        // The whole array is copied back, not just the returned count; slots the
                        // native side did not write come from the zeroed buffer and become '\0'.
                        for (uint i = 0u; i < itemsLength; i++)
                        {
                            // Each ushort becomes a char with the same numeric code.
                            items[(int)i] = (char)pItems[i];
                        }
                    }
                    return __retVal;
                }
                finally
                {
                    // The buffer is freed in finally, so it is released even when the call or
                    // copy-back throws.
                    ExternalInterop.SafeCoTaskMemFree((void*)pItems);
                }
            }

            // Replacing all items
            public static unsafe void ReplaceAll(__ComObject __this, System.Char[] items)
            {
                ushort* pItems = null;
                uint itemsLength = 0u;
                try
                {
                    if (items != null)
                    {
                        itemsLength = (uint)items.Length;
                        // This is the same checked two-bytes-per-element allocation as GetMany,
                        // filled before the call instead of read after it.
                        pItems = (ushort*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)(long)checked(itemsLength * 2u));
                        for (uint i = 0u; i < itemsLength; i++)
                        {
                            // Each char is stored as its ushort code, so 'A' is stored as 65.
                            pItems[i] = (ushort)items[(int)i];
                        }
                    }
                    // Slot 17 replaces the whole vector with the itemsLength values in the buffer.
                    int hr = __Interop.ComCallHelpers.Call(__this, typeof(System.Collections.Generic.IList<System.Char>).TypeHandle, 17, itemsLength, (void*)pItems);
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
                finally
                {
                    // Releasing in finally keeps a failing call from leaving the buffer allocated.
                    ExternalInterop.SafeCoTaskMemFree((void*)pItems);
                }
            }

        }
        // Methods of class RCWAdapter add additional conforming methods to a WinRT object to implement List<Char>.
        public static class RCWAdapter
        {
            /// <summary>
            /// This is the bounds-error HRESULT, which the helpers below turn into
            /// ArgumentOutOfRangeException.
            /// </summary>
            private const int E_BOUNDS = unchecked((int)0x8000000B);

            // Adapters for IList<char>
            public static System.Char Indexer_Get(__ComObject _this, System.Int32 index)
            {
                // The negative check must come first: (uint)(-1) would otherwise reach the native
                // side as 4294967295.
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                return GetAt(_this, (uint)index);
            }

            /// <summary>
            /// Indexer_Set does the same check as Indexer_Get and writes through SetAt, which
            /// translates a native bounds error.
            /// </summary>
            public static void Indexer_Set(__ComObject _this, System.Int32 index, System.Char value)
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                SetAt(_this, (uint)index, value);
            }

            /// <summary>
            /// Maps the native uint position to IndexOf's int result, with -1 meaning not found.
            /// </summary>
            public static System.Int32 IndexOf(__ComObject _this, System.Char item)
            {
                uint indexUint;
                bool found = Stubs.IndexOf(_this, item, out indexUint);
                if (!found)
                    return -1;

                // Positions above int.MaxValue, for example 2147483648, have no int form, so an
                // InvalidOperationException is thrown.
                if (int.MaxValue < indexUint)
                {
                    // Match CLR behavior
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                return (int)indexUint;
            }

            /// <summary>
            /// Insert checks for a negative index and casts before inserting through the
            /// E_BOUNDS-translating helper.
            /// </summary>
            public static void Insert(__ComObject _this, System.Int32 index, System.Char item)
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                InsertAtHelper(_this, (uint)index, item);
            }

            /// <summary>
            /// RemoveAt checks for a negative index, then RemoveAtHelper takes the uint.
            /// </summary>
            public static void RemoveAt(__ComObject _this, System.Int32 index)
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                RemoveAtHelper(_this, (uint)index);
            }

            /// <summary>
            /// GetAt is internal so CopyTo reads each element with the same bounds translation.
            /// </summary>
            internal static System.Char GetAt(__ComObject _this, System.UInt32 index)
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

                    // All other exceptions are rethrown with a bare throw, keeping their type and
                    // stack trace.
                    throw;
                }
            }

            /// <summary>
            /// SetAt is private and reached only from Indexer_Set.
            /// </summary>
            private static void SetAt(__ComObject _this, System.UInt32 index, System.Char value)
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
            private static void InsertAtHelper(__ComObject _this, uint index, System.Char item)
            {
                // Insert has already ruled out negative values before this index arrives.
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
                // ICollectionRCWAdapter.Remove also calls this, passing the uint index it got from
                // the search.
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
        // Methods of class ICollectionRCWAdapter add additional conforming methods to a WinRT object to implement List<Char>.
        public static class ICollectionRCWAdapter
        {
            // Adapters for IList<Char>
            public static int Count(__ComObject _this)
            {
                // Each call reads the size afresh from slot 7.
                uint countUint = Stubs.get_Size(_this);

                // A size above int.MaxValue, such as 2147483648, has no int Count, so the call
                // throws instead of returning a negative wrapped value.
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

            public static void Add(__ComObject _this, System.Char item)
            {
                // Add appends at the end through slot 13.
                Stubs.Append(_this, item);
            }

            public static void Clear(__ComObject _this)
            {
                Stubs.Clear(_this);
            }

            public static bool Contains(__ComObject _this, System.Char item)
            {
                uint indexOrZero;
                // Contains keeps only the found flag; the position is thrown away.
                return Stubs.IndexOf(_this, item, out indexOrZero);
            }

            public static void CopyTo(__ComObject _this, System.Char[] array, Int32 arrayIndex)
            {
                // The length is read once and drives both the range check and the loop.
                int length = Count(_this);

                // CheckCopyTo returns an exception, or null, after checking array and arrayIndex
                // against this length; a non-null result is thrown here.
                Exception checkException = global::__Interop.McgHelpers.CheckCopyTo(length, array, arrayIndex);
                if (checkException != null)
                {
                    throw checkException;
                }
                for (int i = 0; i < length; i++)
                {
                    // Each element is fetched by its own native call. With length 3 and arrayIndex
                    // 0, array[0] to array[2] are filled.
                    array[i + arrayIndex] = RCWAdapter.GetAt(_this, (uint)i);
                }
            }

            public static bool Remove(__ComObject _this, System.Char item)
            {
                uint indexUint;
                // Remove makes two native calls: a search through slot 9, then a removal through
                // slot 12.
                bool found = Stubs.IndexOf(_this, item, out indexUint);
                if (!found)
                    return false;

                // The guard throws before anything is removed, so an oversized position leaves the
                // vector unchanged.
                if (int.MaxValue < indexUint)
                {
                    // Match CLR behavior
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge));
                }
                // The already-unsigned index goes straight to RemoveAtHelper, skipping the int
                // negative check.
                RCWAdapter.RemoveAtHelper(_this, indexUint);
                return true;
            }

        }
    }
}
