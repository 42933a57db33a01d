/*
 * Implements IList<Exception> and ICollection<Exception> over an RCW whose native vector holds
 * 32-bit HRESULTs. Stubs make the raw native calls and convert each element with ToHResult and
 * FromHResult. RCWAdapter and ICollectionRCWAdapter put .NET list semantics on top of Stubs: they
 * reject negative indexes, turn E_BOUNDS into ArgumentOutOfRangeException and report indexes or
 * sizes beyond int.MaxValue as InvalidOperationException. The native side sees only integers, so
 * two different exceptions with the same HResult compare as equal in IndexOf, Contains and Remove.
 */
namespace System.Collections.Generic
{
    using global::System;
    using global::System.Runtime.InteropServices;

    // IVector<Windows.Foundation.HResult> as IList<Exception>: an Exception crosses as its HRESULT
    // (null as S_OK), an HRESULT comes back as the exception McgMarshal.GetExceptionForHR gives.
    public static partial class IList_A__s_Exception_V___Impl
    {
        private static int ToHResult(global::System.Exception item)
        {
            // Null maps to 0, and FromHResult maps 0 back to null, so a null element round-trips.
            return item == null ? 0 : item.HResult;
        }

        private static global::System.Exception FromHResult(int hr)
        {
            // The vector keeps only the HRESULT, so reading gives whatever GetExceptionForHR
            // builds from it, not the object that was stored.
            return hr == 0 ? null : McgMarshal.GetExceptionForHR(hr, isWinRTScenario: true);
        }

        public static class Stubs
        {
            public unsafe static global::System.Exception GetAt(global::System.__ComObject __this, uint index)
            {
                int hr;
                // The element comes back through the pointer to hr, an int-sized slot that matches
                // the HResult struct's single i4 field.
                __Interop.ComCallHelpers.Call(__this, typeof(global::System.Collections.Generic.IList<global::System.Exception>).TypeHandle, 6, index, (void*)&hr);
                DebugAnnotations.PreviousCallContainsUserCode();
                return FromHResult(hr);
            }

            public static uint get_Size(global::System.__ComObject __this)
            {
                // This is the raw unsigned size; ICollectionRCWAdapter.Count checks that it fits
                // in an int.
                uint size = __Interop.ForwardComStubs.Stub_5<global::System.Collections.Generic.IList<global::System.Exception>>(__this, 7);
                DebugAnnotations.PreviousCallContainsUserCode();
                return size;
            }

            public unsafe static bool IndexOf(global::System.__ComObject __this, global::System.Exception value, out uint index)
            {
                uint foundIndex;
                byte foundRaw;
                // The searched value is passed as its HRESULT, so a null item searches for 0. The
                // found flag comes back as one byte, where nonzero means found.
                __Interop.ComCallHelpers.Call(__this, typeof(global::System.Collections.Generic.IList<global::System.Exception>).TypeHandle, 9, ToHResult(value), (void*)&foundIndex, (void*)&foundRaw);
                DebugAnnotations.PreviousCallContainsUserCode();
                index = foundIndex;
                // index is meaningful only when this returns true.
                return foundRaw != 0;
            }

            public static void SetAt(global::System.__ComObject __this, uint index, global::System.Exception value)
            {
                __Interop.ForwardComStubs.Stub_44<global::System.Collections.Generic.IList<global::System.Exception>>(__this, index, ToHResult(value), 10);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            public static void InsertAt(global::System.__ComObject __this, uint index, global::System.Exception value)
            {
                __Interop.ForwardComStubs.Stub_44<global::System.Collections.Generic.IList<global::System.Exception>>(__this, index, ToHResult(value), 11);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            public static void RemoveAt(global::System.__ComObject __this, uint index)
            {
                __Interop.ForwardComStubs.Stub_8<global::System.Collections.Generic.IList<global::System.Exception>>(__this, index, 12);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            public static void Append(global::System.__ComObject __this, global::System.Exception value)
            {
                __Interop.ForwardComStubs.Stub_45<global::System.Collections.Generic.IList<global::System.Exception>>(__this, ToHResult(value), 13);
                DebugAnnotations.PreviousCallContainsUserCode();
            }

            public static void Clear(global::System.__ComObject __this)
            {
                __Interop.ForwardComStubs.Stub_10<global::System.Collections.Generic.IList<global::System.Exception>>(__this, 15);
                DebugAnnotations.PreviousCallContainsUserCode();
            }
        }

        public static class RCWAdapter
        {
            public static global::System.Exception Indexer_Get(global::System.__ComObject _this, int index)
            {
                // Checked before the uint cast, where -1 would become 4294967295 and reach native
                // code as a huge index.
                if (index < 0)
                    throw new global::System.ArgumentOutOfRangeException("index");

                // Goes through GetAt rather than straight to Stubs so that E_BOUNDS is translated.
                return GetAt(_this, (uint)index);
            }

            public static void Indexer_Set(global::System.__ComObject _this, int index, global::System.Exception value)
            {
                if (index < 0)
                    throw new global::System.ArgumentOutOfRangeException("index");

                BoundsChecked(() => Stubs.SetAt(_this, (uint)index, value));
            }

            public static int IndexOf(global::System.__ComObject _this, global::System.Exception item)
            {
                uint index;
                if (!Stubs.IndexOf(_this, item, out index))
                    return -1;

                // A found index of 2147483648 or more cannot be returned as an int.
                if (int.MaxValue < index)
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge));

                return (int)index;
            }

            public static void Insert(global::System.__ComObject _this, int index, global::System.Exception item)
            {
                if (index < 0)
                    throw new global::System.ArgumentOutOfRangeException("index");

                BoundsChecked(() => Stubs.InsertAt(_this, (uint)index, item));
            }

            public static void RemoveAt(global::System.__ComObject _this, int index)
            {
                if (index < 0)
                    throw new global::System.ArgumentOutOfRangeException("index");

                RemoveAtHelper(_this, (uint)index);
            }

            internal static global::System.Exception GetAt(global::System.__ComObject _this, uint index)
            {
                global::System.Exception item = null;
                // The lambda assigns the captured local; that is how the result gets out of
                // BoundsChecked's Action.
                BoundsChecked(() => item = Stubs.GetAt(_this, index));
                return item;
            }

            internal static void RemoveAtHelper(global::System.__ComObject _this, uint index)
            {
                BoundsChecked(() => Stubs.RemoveAt(_this, index));
            }

            // E_BOUNDS from the vector is an index out of range.
            private static void BoundsChecked(Action call)
            {
                // Any exception whose HResult is E_BOUNDS becomes ArgumentOutOfRangeException.
                // Every other exception is rethrown with throw;, which keeps its stack trace.
                try
                {
                    call();
                }
                catch (global::System.Exception ex)
                {
                    if (__HResults.E_BOUNDS == ex.HResult)
                        throw new global::System.ArgumentOutOfRangeException("index");
                    throw;
                }
            }
        }

        public static class ICollectionRCWAdapter
        {
            public static int Count(global::System.__ComObject _this)
            {
                // A size of 2147483648 or more throws rather than wrapping to a negative count.
                uint size = Stubs.get_Size(_this);

                if (int.MaxValue < size)
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge));

                return (int)size;
            }

            public static bool IsReadOnly(global::System.__ComObject _this)
            {
                // Always false, whatever the native object is; the adapter treats the vector as
                // writable.
                return false;
            }

            public static void Add(global::System.__ComObject _this, global::System.Exception item)
            {
                Stubs.Append(_this, item);
            }

            public static void Clear(global::System.__ComObject _this)
            {
                Stubs.Clear(_this);
            }

            public static bool Contains(global::System.__ComObject _this, global::System.Exception item)
            {
                uint index;
                return Stubs.IndexOf(_this, item, out index);
            }

            public static void CopyTo(global::System.__ComObject _this, global::System.Exception[] array, int arrayIndex)
            {
                // Count is read once. The loop then fetches each index with its own native call,
                // and an E_BOUNDS from a fetch surfaces as ArgumentOutOfRangeException.
                int thisCount = Count(_this);

                // CheckCopyTo returns the exception to throw for a bad array or offset, or null
                // when the elements fit.
                global::System.Exception e = __Interop.McgHelpers.CheckCopyTo(thisCount, array, arrayIndex);
                if (null != e)
                    throw e;

                for (int i = 0; i < thisCount; i++)
                    array[i + arrayIndex] = RCWAdapter.GetAt(_this, (uint)i);
            }

            public static bool Remove(global::System.__ComObject _this, global::System.Exception item)
            {
                uint index;
                // Removes only the first match that the native IndexOf reports. When nothing
                // matches it returns false and changes nothing.
                if (!Stubs.IndexOf(_this, item, out index))
                    return false;

                if (int.MaxValue < index)
                    throw new InvalidOperationException(global::Mcg.System.SR.GetString(global::Mcg.System.SR.Excep_CollectionBackingListTooLarge));

                // Uses the already-unsigned index, so no negative check is needed here.
                RCWAdapter.RemoveAtHelper(_this, index);
                return true;
            }
        }
    }
}
