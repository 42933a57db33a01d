/*
 * Drives WinRT vectors through Rcws.Wrap, which builds a host vector from an element-kind string
 * and initial values, returns its native pointer and gives back the wrapper typed as the .NET
 * list. Each test changes the vector through IList<T> or through the generated RCWAdapter,
 * ICollectionRCWAdapter and Stubs classes. It then reads the host vector with Host.ReadVector to
 * see each change in native storage. The tests cover integers of each width, bool stored as bytes,
 * UTF-16 chars and HResults surfaced as exceptions. Later tests pin the index and CopyTo argument
 * checks and wrapper identity for one native pointer.
 */
using System;
using System.Collections.Generic;
using StandIn;
using Xunit;

namespace Interop.Tests
{
    // A WinRT vector used as a .NET list.
    public class VectorTests
    {
        [Fact]
        public void IntVectorIsAnIListOfInt()
        {
            IntPtr native;
            // "i4" names the native element kind, and the second type argument is the type the
            // host stores, which can differ from the list element type, as in the bool and HResult
            // tests.
            var list = (IList<int>)Rcws.Wrap<IList<int>, int>("i4", new[] { 10, 20, 30 }, out native);

            Assert.Equal(3, list.Count);
            Assert.Equal(20, list[1]);
            list[1] = 21;
            list.Add(40);
            // After the set and Add the vector is 10,21,30,40, Insert(0,5) gives 5,10,21,30,40,
            // and RemoveAt(2) drops 21, so 30 sits at index 2.
            list.Insert(0, 5);
            list.RemoveAt(2);
            Assert.Equal(2, list.IndexOf(30));
            Assert.True(list.Remove(30));
            Assert.False(list.Contains(30));
            var copy = new int[5];
            // Copying starts at slot 1 of the five-slot array, so slots 0 and 4 keep their default
            // 0 around the remaining 5,10,40.
            list.CopyTo(copy, 1);
            Assert.Equal(new[] { 0, 5, 10, 40, 0 }, copy);
            Assert.Equal(new[] { 5, 10, 40 }, Host.ReadVector<int>(native));
            list.Clear();
            Assert.Empty(Host.ReadVector<int>(native));
            // Keeps the wrapper reachable until after the last native read, so the collector can't
            // reclaim it while the host vector is still being inspected.
            GC.KeepAlive(list);
        }

        [Fact]
        public void UShortVectorIsAnIListOfUShort()
        {
            IntPtr native;
            var list = (IList<ushort>)Rcws.Wrap<IList<ushort>, ushort>("u2", new ushort[] { 1, 65535 }, out native);

            // 65535 is ushort.MaxValue, which checks that the top of the unsigned range survives
            // the native round trip.
            Assert.Equal((ushort)65535, list[1]);
            list.Add(7);
            list[0] = 2;
            Assert.Equal(2, list.IndexOf(7));
            Assert.Equal(new ushort[] { 2, 65535, 7 }, Host.ReadVector<ushort>(native));
            ushort[] some = new ushort[2];
            // GetMany reads from index 1 into a two-slot buffer and returns how many it filled,
            // and the vector 2,65535,7 has exactly two elements from there.
            Assert.Equal(2u, IList_A_ushort_V___Impl.Stubs.GetMany((__ComObject)list, 1, some));
            Assert.Equal(new ushort[] { 65535, 7 }, some);
            // ReplaceAll swaps the whole native content for the given array, so the three earlier
            // elements are gone.
            IList_A_ushort_V___Impl.Stubs.ReplaceAll((__ComObject)list, new ushort[] { 9 });
            Assert.Equal(new ushort[] { 9 }, Host.ReadVector<ushort>(native));
        }

        [Fact]
        public void HResultVectorIsAnIListOfException()
        {
            IntPtr native;
            const int E_FAIL = unchecked((int)0x80004005);
            // The host stores plain 32-bit HResult values, and the wrapper turns each into an
            // Exception on read and back into its HResult on write.
            var list = (IList<Exception>)Rcws.Wrap<IList<Exception>, int>("struct(Windows.Foundation.HResult;i4)", new[] { 0, E_FAIL }, out native);

            // An HResult of 0 reads as null, not as an exception object.
            Assert.Null(list[0]);
            Assert.Equal(E_FAIL, list[1].HResult);
            list.Add(new InvalidOperationException());
            list[0] = new ArgumentOutOfRangeException { HResult = unchecked((int)0x8000000B) };
            // The expected order after Add and the index-0 set is the new first HResult, the
            // untouched E_FAIL, then the HResult of the added InvalidOperationException.
            Assert.Equal(new[] { unchecked((int)0x8000000B), E_FAIL, new InvalidOperationException().HResult }, Host.ReadVector<int>(native));
            // A new Exception that has only its HResult set is found at index 1, so lookups
            // compare by HResult, not by instance.
            Assert.Equal(1, list.IndexOf(new Exception { HResult = E_FAIL }));
            Assert.True(list.Remove(new Exception { HResult = E_FAIL }));
            Assert.Equal(2, list.Count);
        }

        [Fact]
        public void SByteVectorThroughItsAdapters()
        {
            IntPtr native;
            var rcw = Rcws.Wrap<IList<sbyte>, sbyte>("i1", new sbyte[] { -1, 2 }, out native);

            // The adapter methods take the untyped wrapper object directly, with no cast to the
            // list interface.
            Assert.Equal((sbyte)-1, IList_A_sbyte_V___Impl.RCWAdapter.Indexer_Get(rcw, 0));
            IList_A_sbyte_V___Impl.RCWAdapter.Indexer_Set(rcw, 1, -128);
            IList_A_sbyte_V___Impl.ICollectionRCWAdapter.Add(rcw, 127);
            IList_A_sbyte_V___Impl.RCWAdapter.Insert(rcw, 0, 3);
            // -1,2 becomes -1,-128 after the set, -1,-128,127 after Add and 3,-1,-128,127 after
            // the insert at 0, with -128 and 127 at both ends of the sbyte range.
            Assert.Equal(new sbyte[] { 3, -1, -128, 127 }, Host.ReadVector<sbyte>(native));
            Assert.Equal(2, IList_A_sbyte_V___Impl.RCWAdapter.IndexOf(rcw, -128));
            Assert.True(IList_A_sbyte_V___Impl.ICollectionRCWAdapter.Remove(rcw, -1));
            Assert.Equal(3, IList_A_sbyte_V___Impl.ICollectionRCWAdapter.Count(rcw));
        }

        [Fact]
        public void ShortVectorThroughItsAdapters()
        {
            IntPtr native;
            var rcw = Rcws.Wrap<IList<short>, short>("i2", new short[] { -300, 300 }, out native);

            Assert.Equal((short)-300, IList_A_short_V___Impl.RCWAdapter.Indexer_Get(rcw, 0));
            // RemoveAt(0) leaves only 300, and Add appends short.MinValue, so both the copy and
            // the host hold 300 then -32768.
            IList_A_short_V___Impl.RCWAdapter.RemoveAt(rcw, 0);
            IList_A_short_V___Impl.ICollectionRCWAdapter.Add(rcw, short.MinValue);
            Assert.True(IList_A_short_V___Impl.ICollectionRCWAdapter.Contains(rcw, short.MinValue));
            var copy = new short[2];
            IList_A_short_V___Impl.ICollectionRCWAdapter.CopyTo(rcw, copy, 0);
            Assert.Equal(new short[] { 300, short.MinValue }, copy);
            Assert.Equal(copy, Host.ReadVector<short>(native));
        }

        [Fact]
        public void UIntVectorThroughItsAdapters()
        {
            IntPtr native;
            var rcw = Rcws.Wrap<IList<uint>, uint>("u4", new uint[] { 1, uint.MaxValue }, out native);

            Assert.Equal(uint.MaxValue, IList_A_uint_V___Impl.RCWAdapter.Indexer_Get(rcw, 1));
            IList_A_uint_V___Impl.ICollectionRCWAdapter.Add(rcw, 5);
            IList_A_uint_V___Impl.RCWAdapter.Indexer_Set(rcw, 0, 4);
            // Add gives 1,uint.MaxValue,5, and the set at 0 replaces 1 with 4.
            Assert.Equal(new uint[] { 4, uint.MaxValue, 5 }, Host.ReadVector<uint>(native));
            IList_A_uint_V___Impl.ICollectionRCWAdapter.Clear(rcw);
            Assert.Equal(0, IList_A_uint_V___Impl.ICollectionRCWAdapter.Count(rcw));
        }

        [Fact]
        public void BoolVectorThroughItsAdapters()
        {
            IntPtr native;
            // Bools are stored natively as one byte each ("b1"), so the host side is typed byte
            // while the list is IList<bool>.
            var rcw = Rcws.Wrap<IList<bool>, byte>("b1", new byte[] { 1, 0 }, out native);

            Assert.True(IList_A_bool_V___Impl.RCWAdapter.Indexer_Get(rcw, 0));
            Assert.Equal(1, IList_A_bool_V___Impl.RCWAdapter.IndexOf(rcw, false));
            IList_A_bool_V___Impl.ICollectionRCWAdapter.Add(rcw, true);
            IList_A_bool_V___Impl.RCWAdapter.Indexer_Set(rcw, 0, false);
            // 1,0 plus Add(true) is 1,0,1, and setting index 0 to false gives 0,0,1.
            Assert.Equal(new byte[] { 0, 0, 1 }, Host.ReadVector<byte>(native));
            var some = new bool[3];
            Assert.Equal(3u, IList_A_bool_V___Impl.Stubs.GetMany(rcw, 0, some));
            Assert.Equal(new[] { false, false, true }, some);
            IList_A_bool_V___Impl.Stubs.ReplaceAll(rcw, new[] { true });
            Assert.Equal(new byte[] { 1 }, Host.ReadVector<byte>(native));
        }

        [Fact]
        public void ByteVectorThroughItsAdapters()
        {
            IntPtr native;
            var rcw = Rcws.Wrap<IList<byte>, byte>("u1", new byte[] { 200, 7 }, out native);

            Assert.Equal((byte)200, IList_A_byte_V___Impl.RCWAdapter.Indexer_Get(rcw, 0));
            // Inserting at index 2, which equals the count, appends, so the vector is 200,7,9
            // before the set turns 7 into 255.
            IList_A_byte_V___Impl.RCWAdapter.Insert(rcw, 2, 9);
            IList_A_byte_V___Impl.RCWAdapter.Indexer_Set(rcw, 1, 255);
            Assert.Equal(new byte[] { 200, 255, 9 }, Host.ReadVector<byte>(native));
            var some = new byte[1];
            // GetMany from index 2, the last element, fills the one slot with 9 and returns 1.
            Assert.Equal(1u, IList_A_byte_V___Impl.Stubs.GetMany(rcw, 2, some));
            Assert.Equal(9, some[0]);
            IList_A_byte_V___Impl.Stubs.ReplaceAll(rcw, new byte[] { 1, 2 });
            Assert.Equal(new byte[] { 1, 2 }, Host.ReadVector<byte>(native));
        }

        [Fact]
        public void CharVectorThroughItsAdapters()
        {
            IntPtr native;
            var rcw = Rcws.Wrap<IList<char>, char>("c2", "ab".ToCharArray(), out native);

            Assert.Equal('b', IList_A_char_V___Impl.RCWAdapter.Indexer_Get(rcw, 1));
            IList_A_char_V___Impl.ICollectionRCWAdapter.Add(rcw, '\u20ac');
            IList_A_char_V___Impl.RCWAdapter.Indexer_Set(rcw, 0, 'z');
            Assert.Equal("zb\u20ac", new string(Host.ReadVector<char>(native)));
            var some = new char[3];
            Assert.Equal(3u, IList_A_char_V___Impl.Stubs.GetMany(rcw, 0, some));
            Assert.Equal("zb\u20ac", new string(some));
            IList_A_char_V___Impl.Stubs.ReplaceAll(rcw, "xy".ToCharArray());
            Assert.Equal("xy", new string(Host.ReadVector<char>(native)));
        }

        [Fact]
        public void IndexPastTheEndComesBackAsArgumentOutOfRange()
        {
            IntPtr native;
            var list = (IList<int>)Rcws.Wrap<IList<int>, int>("i4", new[] { 1 }, out native);

            // A one-element vector allows index 0 for get, set and RemoveAt, and 0 or 1 for
            // Insert, so each call here is one or more past its limit.
            Assert.Throws<ArgumentOutOfRangeException>(() => list[1]);
            Assert.Throws<ArgumentOutOfRangeException>(() => list[5] = 2);
            Assert.Throws<ArgumentOutOfRangeException>(() => list.Insert(2, 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => list.RemoveAt(1));
            var rcw = Rcws.Wrap<IList<char>, char>("c2", new[] { 'a' }, out native);
            // The adapter path raises the same ArgumentOutOfRangeException as the IList path.
            Assert.Throws<ArgumentOutOfRangeException>(() => IList_A_char_V___Impl.RCWAdapter.Indexer_Get(rcw, 1));
            var errors = (IList<Exception>)Rcws.Wrap<IList<Exception>, int>("struct(Windows.Foundation.HResult;i4)", new int[0], out native);
            // An empty HResult vector raises ArgumentOutOfRangeException rather than producing a
            // null through the HResult conversion.
            Assert.Throws<ArgumentOutOfRangeException>(() => errors[0]);
        }

        [Fact]
        public void NegativeIndexIsRefusedBeforeAnyCall()
        {
            IntPtr native;
            var list = (IList<int>)Rcws.Wrap<IList<int>, int>("i4", new[] { 1 }, out native);

            Assert.Throws<ArgumentOutOfRangeException>(() => list[-1]);
            Assert.Throws<ArgumentOutOfRangeException>(() => list[-1] = 0);
            Assert.Throws<ArgumentOutOfRangeException>(() => list.Insert(-1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => list.RemoveAt(-1));
            // The host vector still holds only 1, so none of the four negative-index calls changed
            // native storage.
            Assert.Equal(new[] { 1 }, Host.ReadVector<int>(native));
        }

        [Fact]
        public void CopyToArgumentErrorsComeFromCheckCopyTo()
        {
            IntPtr native;
            var list = (IList<int>)Rcws.Wrap<IList<int>, int>("i4", new[] { 1, 2 }, out native);

            // The expected exceptions cover a null array, a negative index and too little room
            // after the index.
            Assert.Throws<ArgumentNullException>(() => list.CopyTo(null, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => list.CopyTo(new int[2], -1));
            // Two elements don't fit from index 2 of a two-slot array.
            Assert.Throws<ArgumentException>(() => list.CopyTo(new int[2], 2));
            // From index 2 of a three-slot array only one slot is left for two elements.
            Assert.Throws<ArgumentException>(() => list.CopyTo(new int[3], 2));
        }

        [Fact]
        public void SameNativeObjectGivesTheSameRcw()
        {
            IntPtr native = Host.CreateVector("i4", new[] { 1 });
            // Both lookups pass the same native pointer and interface handle, and the test expects
            // the second to return the wrapper made by the first.
            object first = System.Runtime.InteropServices.McgMarshal.ComInterfaceToObject(native, typeof(IList<int>).TypeHandle);
            object second = System.Runtime.InteropServices.McgMarshal.ComInterfaceToObject(native, typeof(IList<int>).TypeHandle);
            // Drops the reference the test took from CreateVector, once both lookups are done.
            Host.Release(native);

            Assert.Same(first, second);
            // A zero pointer maps to null instead of to a wrapper.
            Assert.Null(System.Runtime.InteropServices.McgMarshal.ComInterfaceToObject(IntPtr.Zero, typeof(IList<int>).TypeHandle));
        }
    }
}
