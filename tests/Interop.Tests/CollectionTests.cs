/*
 * Checks that host-made WinRT vectors, views, iterators and bindable collections can be used from
 * .NET through IList, IList<T>, IReadOnlyList<T> and IEnumerable, and that .NET collections turned
 * into IInspectable pointers can be driven by the host. Host objects come from the Host helpers
 * and are usually wrapped by Rcws.Wrap, which drops the host's reference so the RCW owns the
 * object. WinRT-only members such as GetView and First are reached by calling the generated
 * per-type stubs directly on the RCW. The host's Drive methods return one report string of every
 * call they made and its result, so a single equality check covers a whole call sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using StandIn;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Interop;
using Xunit;

namespace Interop.Tests
{
    // WinRT vectors, views and iterables used from .NET, and .NET collections handed to WinRT.
    public class CollectionTests
    {
        /// <summary>
        /// Runs once before the first test of the class, so the host is attached to the
        /// marshaller's assembly before anything is created or wrapped.
        /// </summary>
        static CollectionTests()
        {
            Host.Attach(typeof(McgMarshal).Assembly);
        }

        /// <summary>
        /// Consumes the caller's reference: Rcws.Wrap releases native after the RCW takes its own.
        /// </summary>
        static T Wrap<T>(IntPtr native) => Rcws.Wrap<T>(native);

        /// <summary>
        /// Marshals through TInterface but returns the RCW as T, for cases where the interface
        /// requested differs from the one the test reads, such as IReadOnlyList&lt;T&gt; read as
        /// IReadOnlyCollection&lt;T&gt;.
        /// </summary>
        static T Wrap<T, TInterface>(IntPtr native) => Rcws.Wrap<T, TInterface>(native);

        /// <summary>The pointer of a host object for <typeparamref name="T"/> (QueryInterface); the given reference is dropped.</summary>
        static IntPtr As<T>(IntPtr native)
        {
            // The IID comes from the marshaller's type table, so it is the one the marshaller
            // itself maps T to.
            Guid iid = McgTypeTable.GetIid(typeof(T).TypeHandle);
            IntPtr p;
            // COM QueryInterface adds a reference to p, so native can be released next without
            // freeing the object.
            Assert.Equal(0, McgMarshal.QueryInterface(native, ref iid, out p));
            // Dropping native makes As consume its argument like Rcws.Wrap does; the caller owns
            // only the returned pointer.
            Host.Release(native);
            return p;
        }

        /// <summary>A host bindable vector of host PropertyValues (strings and Int32s).</summary>
        static IntPtr HostBindableVector(params object[] items)
        {
            // Strings become String values and every other item is unboxed as int, so an item of
            // any other type throws InvalidCastException here.
            IntPtr[] values = items.Select(item => item is string s ? Host.CreatePropertyValue(PropertyType.String, s) : Host.CreatePropertyValue(PropertyType.Int32, (int)item)).ToArray();
            IntPtr vector = Host.CreateBindableVector(values);
            // Only this method's references to the values are dropped; the caller receives just
            // the vector pointer.
            foreach (IntPtr value in values)
                Host.Release(value);
            return vector;
        }

        [Fact]
        public void HostBindableVectorIsAnIList()
        {
            // The bindable vector is read through non-generic IList, so "a" and 1 come back boxed
            // as string and int.
            var list = Wrap<IList>(HostBindableVector("a", 1));

            Assert.Equal(2, list.Count);
            Assert.Equal("a", list[0]);
            Assert.Equal(1, list[1]);
            // Add returns the new item's index: with two items already present, "c" lands at index
            // 2.
            Assert.Equal(2, list.Add("c"));
            // Trace: Insert gives [5,"a",1,"c"], the setter gives [5,"b",1,"c"], so IndexOf("c")
            // is 3; Remove(1) removes the int 1 and RemoveAt(0) removes 5, leaving ["b","c"].
            list.Insert(0, 5);
            list[1] = "b";
            Assert.Equal(3, list.IndexOf("c"));
            Assert.True(list.Contains(5));
            list.Remove(1);
            list.RemoveAt(0);
            Assert.Equal(new object[] { "b", "c" }, list.Cast<object>().ToArray());
            var copy = new object[3];
            // Copying at offset 1 into three slots leaves slot 0 null.
            list.CopyTo(copy, 1);
            Assert.Equal(new object[] { null, "b", "c" }, copy);
            Assert.False(list.IsFixedSize);
            list.Clear();
            Assert.Empty(list);
        }

        [Fact]
        public void BindableIndexOutOfRangeIsArgumentOutOfRange()
        {
            var list = Wrap<IList>(HostBindableVector("a"));

            // With one item, index 1 is already past the end; the setter also reports ParamName
            // "index".
            Assert.Throws<ArgumentOutOfRangeException>(() => list[1]);
            Assert.Equal("index", Assert.Throws<ArgumentOutOfRangeException>(() => list[1] = "x").ParamName);
            // Insert accepts at most Count (1), so 2 is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => list.Insert(2, "x"));
            Assert.Throws<ArgumentOutOfRangeException>(() => list.RemoveAt(1));
            Assert.Throws<ArgumentOutOfRangeException>(() => list[-1]);
            // A missing item gives -1 from IndexOf, and Remove of a missing item is a no-op, so
            // Count stays 1.
            Assert.Equal(-1, list.IndexOf("z"));
            list.Remove("z");
            Assert.Equal(1, list.Count);
        }

        [Fact]
        public void TypedVectorsEnumerateAndGiveViews()
        {
            IntPtr native;
            // Each call builds a host vector from an element signature string and raw items;
            // native is overwritten by every call and only the RCW is used.
            var ints = (IList<int>)Rcws.Wrap<IList<int>, int>("i4", new[] { 3, 4, 5 }, out native);
            var shorts = (IList<ushort>)Rcws.Wrap<IList<ushort>, ushort>("u2", new ushort[] { 7 }, out native);
            var errors = (IList<Exception>)Rcws.Wrap<IList<Exception>, int>("struct(Windows.Foundation.HResult;i4)", new[] { 0, unchecked((int)0x80004005) }, out native);

            Assert.Equal(new[] { 3, 4, 5 }, ints.ToArray());
            // Non-generic enumeration yields the same ints boxed.
            Assert.Equal(new object[] { 3, 4, 5 }, ((IEnumerable)ints).Cast<object>().ToArray());
            Assert.Equal(new ushort[] { 7 }, shorts.ToArray());
            Assert.Equal(new int?[] { null, unchecked((int)0x80004005) }, errors.Select(e => e?.HResult).ToArray());

            // The view is live, not a copy: after Add(6) below its Count goes from 3 to 4.
            IReadOnlyList<int> view = IList_A_int_V___Impl.Stubs.GetView((__ComObject)ints);
            Assert.Equal(3, view.Count);
            Assert.Equal(5, view[2]);
            Assert.Equal(new[] { 3, 4, 5 }, view.ToArray());
            Assert.Throws<ArgumentOutOfRangeException>(() => view[3]);
            ints.Add(6);
            Assert.Equal(4, view.Count);

            // Booleans are stored as bytes, and 0 and 1 read back as false and true.
            var flags = Rcws.Wrap<IList<bool>, byte>("b1", new byte[] { 0, 1 }, out native);
            Assert.Equal(new[] { false, true }, IList_A_bool_V___Impl.Stubs.GetView(flags).ToArray());
            var chars = Rcws.Wrap<IList<char>, char>("c2", "hi".ToCharArray(), out native);
            Assert.Equal('i', IList_A_char_V___Impl.Stubs.GetView(chars)[1]);
            // An empty vector gives an empty view rather than failing.
            var empty = Rcws.Wrap<IList<sbyte>, sbyte>("i1", new sbyte[0], out native);
            Assert.Empty(IList_A_sbyte_V___Impl.Stubs.GetView(empty));
        }

        [Fact]
        public void HostIterablesGiveTheirItemsThroughIterators()
        {
            IntPtr native;
            var chars = Rcws.Wrap<IList<char>, char>("c2", "abc".ToCharArray(), out native);
            // First returns an iterator already positioned on 'a'.
            IIterator<char> it = IEnumerable_A_char_V___Impl.Stubs.First(chars);

            Assert.True(it.HasCurrent);
            Assert.Equal('a', it.Current);
            Assert.True(it.MoveNext());
            var rest = new char[5];
            // GetMany reads from the current item on, 'b' and 'c', into a five-slot buffer,
            // returns 2 and leaves the iterator past the end.
            Assert.Equal(2u, it.GetMany(rest));
            Assert.Equal("bc", new string(rest, 0, 2));
            Assert.False(it.HasCurrent);
            Assert.False(it.MoveNext());
            // At the end GetMany returns 0 and Current throws ArgumentOutOfRangeException.
            Assert.Equal(0u, it.GetMany(rest));
            Assert.Throws<ArgumentOutOfRangeException>(() => it.Current);

            var bytes = Rcws.Wrap<IList<byte>, byte>("u1", new byte[] { 9, 255 }, out native);
            IIterator<byte> bit = IEnumerable_A_byte_V___Impl.Stubs.First(bytes);
            var all = new byte[2];
            // A buffer exactly the size of the items is filled completely; 255 checks the top of
            // the byte range crosses unchanged.
            Assert.Equal(2u, bit.GetMany(all));
            Assert.Equal(new byte[] { 9, 255 }, all);
        }

        [Fact]
        public void HostBindableIterableAndViewReadInDotNet()
        {
            // As queries the vector for the interface IEnumerable maps to and drops the vector
            // reference, so the RCW is built from that interface pointer alone.
            var iterable = Wrap<IEnumerable>(As<IEnumerable>(HostBindableVector("x", 2)));
            Assert.Equal(new object[] { "x", 2 }, iterable.Cast<object>().ToArray());
            // After one MoveNext the iterator is on 2; the next MoveNext returns false and
            // HasCurrent turns false.
            IBindableIterator it = System.Collections.IEnumerable__Impl.Stubs.First((__ComObject)iterable);
            Assert.Equal("x", it.Current);
            Assert.True(it.MoveNext());
            Assert.Equal(2, it.Current);
            Assert.False(it.MoveNext());
            Assert.False(it.HasCurrent);

            var list = Wrap<IList>(HostBindableVector("p", 3, "q"));
            IBindableVectorView view = IList__Impl.Stubs.GetView((__ComObject)list);
            uint index;
            Assert.Equal(3u, view.Size);
            Assert.Equal("q", view.GetAt(2));
            // IndexOf reports success as a bool and the position through index: 3 sits at 1.
            Assert.True(view.IndexOf(3, out index));
            Assert.Equal(1u, index);
            Assert.False(view.IndexOf("none", out index));
            Assert.Equal(new object[] { "p", 3, "q" }, view.Cast<object>().ToArray());
            // GetAt(3) on three items is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => view.GetAt(3));
        }

        [Fact]
        public void ReadOnlyListsOfIterablesGiveCountAndItems()
        {
            IntPtr first = HostBindableVector("a", 1), second = HostBindableVector();
            var bindables = Wrap<IReadOnlyCollection<IEnumerable>, IReadOnlyList<IEnumerable>>(Host.CreateIterableView(false, first, second));
            // The test's own references are dropped; the reads below still reach both vectors
            // through the view.
            Host.Release(first);
            Host.Release(second);

            Assert.Equal(2, bindables.Count);
            // Each inner item marshals as IEnumerable; "a" and 1 join to "a,1", and the empty
            // vector joins to "".
            Assert.Equal(new[] { "a,1", "" }, bindables.Select(items => string.Join(",", items.Cast<object>())).ToArray());

            IntPtr hi = Host.CreateVector("c2", 'h', 'i'), yo = Host.CreateVector("c2", 'y', 'o');
            // Here the flag is true and the items are char vectors read as IEnumerable<char>.
            var strings = Wrap<IReadOnlyCollection<IEnumerable<char>>, IReadOnlyList<IEnumerable<char>>>(Host.CreateIterableView(true, hi, yo));
            Host.Release(hi);
            Host.Release(yo);

            Assert.Equal(2, strings.Count);
            Assert.Equal(new[] { "hi", "yo" }, strings.Select(chars => new string(chars.ToArray())).ToArray());
            // Non-generic enumeration of the same view also yields two items.
            Assert.Equal(2, ((IEnumerable)strings).Cast<object>().Count());
        }

        [Fact]
        public void DotNetListIsDrivenByTheHostAsABindableVector()
        {
            var list = new List<object> { "a", 1, "b" };
            // The CCW pointer holds one reference, released at the end of the test.
            IntPtr p = McgMarshal.ObjectToIInspectable(list);

            // The report lists the host's calls in order with their results; calls past the end
            // report 8000000B, and the edits the host makes land in list itself, as the next line
            // checks.
            Assert.Equal("size=3;items=a,1,b;past=8000000B;indexof=1:2;insertpast=8000000B;removepast=8000000B;view=3:A,7,1;viewpast=8000000B;viewindexof=0:0;iter=A,7,1", Host.DriveBindableVector(p));
            Assert.Equal(new object[] { "A", 7, 1 }, list);
            Host.Release(p);
        }

        /// <summary>
        /// A yield iterator: an IEnumerable with no list or count members, giving "x" then 2.
        /// </summary>
        static IEnumerable Generated()
        {
            yield return "x";
            yield return 2;
        }

        [Fact]
        public void DotNetEnumerablesAreIteratedByTheHost()
        {
            IntPtr p = McgMarshal.ObjectToIInspectable(Generated());
            // The iterator ends after two items, and its end call reports 8000000B.
            Assert.Equal("iter=x,2;end=8000000B", Host.DriveBindableIterable(p));
            Host.Release(p);

            // Select yields an IEnumerable<string> with no list interface; the report traces First
            // on "x", MoveNext succeeding, GetMany taking the remaining "y" and "z", then
            // HasCurrent false.
            p = McgMarshal.ObjectToIInspectable(new[] { "x", "y", "z" }.Select(s => s));
            Assert.Equal("first=x;next=1;many=2:y,z;has=0;end=8000000B;all=3:x,y,z", Host.DriveIterable(p, false));
            Host.Release(p);

            p = McgMarshal.ObjectToIInspectable(new List<int> { 1, 2, 3 });
            // The same sequence run on List<int> with the flag true gives the same shape of
            // report.
            Assert.Equal("first=1;next=1;many=2:2,3;has=0;end=8000000B;all=3:1,2,3", Host.DriveIterable(p, true));
            Host.Release(p);
        }

        [Fact]
        public void EmptyCollectionsBothWays()
        {
            var list = Wrap<IList>(HostBindableVector());
            Assert.Empty(list);
            // Index 0 is out of range on an empty vector.
            Assert.Throws<ArgumentOutOfRangeException>(() => list[0]);

            IntPtr p = McgMarshal.ObjectToIInspectable(new ArrayList());
            // An empty ArrayList gives no items before the end report.
            Assert.Equal("iter=;end=8000000B", Host.DriveBindableIterable(p));
            Host.Release(p);
            p = McgMarshal.ObjectToIInspectable(new List<string>());
            Guid iid = new Guid("e2fcc7c1-3bfc-5a0b-b2b0-72e769d1cb7e"); // IIterable<String>
            IntPtr iterable;
            // QueryInterface succeeds on the CCW of an empty List<string> and adds a reference
            // that is released at the end.
            Assert.Equal(0, McgMarshal.QueryInterface(p, ref iid, out iterable));
            IntPtr iterator = First(iterable);
            // The managed iterator behind the CCW pointer is fetched, so the pointer can be
            // released and the iterator used directly.
            var it = (IIterator<string>)McgMarshal.ThisPointerToTargetObject(iterator);
            Host.Release(iterator);
            Assert.False(it.HasCurrent);
            Assert.Equal(0u, it.GetMany(new string[2]));
            // On the managed side, Current on an empty iterator throws InvalidOperationException
            // carrying 0x8000000B, unlike the host iterator earlier, which threw
            // ArgumentOutOfRangeException.
            Assert.Equal(unchecked((int)0x8000000B), Assert.Throws<InvalidOperationException>(() => it.Current).HResult);
            Host.Release(iterable);
            Host.Release(p);
        }

        /// <summary>IIterable::First through the vtable of an IIterable pointer.</summary>
        static unsafe IntPtr First(IntPtr iterable)
        {
            IntPtr iterator;
            // First is slot 6, after IUnknown's three and IInspectable's three methods; the
            // unmanaged function pointer is called with the iterable as its this pointer.
            int hr = ((delegate* unmanaged<IntPtr, IntPtr*, int>)(*(*(IntPtr**)iterable + 6)))(iterable, &iterator);
            Assert.Equal(0, hr);
            return iterator;
        }
    }
}
