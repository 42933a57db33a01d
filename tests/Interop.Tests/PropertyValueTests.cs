/*
 * Checks IPropertyValue in both directions: host values and arrays read through the RCW, .NET
 * values boxed into CCWs that the host reads and coerces, and the HResults and messages of failed
 * conversions. It also exercises the managed types underneath, PropertyValueImpl,
 * ReferenceArrayImpl and CLRIKeyValuePairImpl, plus the CCW's QueryInterface, its IInspectable
 * slots and its lifetime. HostRead is the shared path for host-side reads: it marshals a value,
 * asks the host for one PropertyType, asserts the type the host saw and turns a failing HRESULT
 * into a COMException whose HResult the tests assert.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using StandIn;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Xunit;

namespace Interop.Tests
{
    // Property values both ways, and the boxes of KeyValuePair; the CCW core underneath.
    public class PropertyValueTests
    {
        const int TYPE_E_TYPEMISMATCH = unchecked((int)0x80028CA0);
        const int DISP_E_OVERFLOW = unchecked((int)0x8002000A);
        const int E_NOINTERFACE = unchecked((int)0x80004002);

        static PropertyValueTests()
        {
            // Runs once before the first test, so the host is attached before any value is
            // created.
            Host.Attach(typeof(McgMarshal).Assembly);
        }

        /// <summary>The IPropertyValue RCW of a host PropertyValue.</summary>
        static IPropertyValue Wrap(IntPtr native) => Rcws.Wrap<IPropertyValue>(native);

        /// <summary>
        /// Builds a host value of the given type from unmanaged items; Rcws drops the host's
        /// reference, so the RCW owns it.
        /// </summary>
        static IPropertyValue HostValue<T>(PropertyType type, params T[] items) where T : unmanaged => Wrap(Host.CreatePropertyValue(type, items));

        [Fact]
        public void HostScalarsReadThroughTheRcw()
        {
            // A leap day at UTC noon, which must survive the round trip through a file time.
            var when = new DateTimeOffset(2024, 2, 29, 12, 0, 0, TimeSpan.Zero);
            var id = Guid.NewGuid();

            Assert.Equal(PropertyType.Int32, HostValue(PropertyType.Int32, 7).Type);
            Assert.True(HostValue(PropertyType.Int32, 7).IsNumericScalar);
            // Int32 counts as a numeric scalar and Char16 does not.
            Assert.False(HostValue(PropertyType.Char16, 'x').IsNumericScalar);
            Assert.Equal((byte)200, HostValue(PropertyType.UInt8, (byte)200).GetUInt8());
            Assert.Equal((short)-2, HostValue(PropertyType.Int16, (short)-2).GetInt16());
            Assert.Equal((ushort)65535, HostValue(PropertyType.UInt16, (ushort)65535).GetUInt16());
            Assert.Equal(-7, HostValue(PropertyType.Int32, -7).GetInt32());
            Assert.Equal(uint.MaxValue, HostValue(PropertyType.UInt32, uint.MaxValue).GetUInt32());
            Assert.Equal(long.MinValue, HostValue(PropertyType.Int64, long.MinValue).GetInt64());
            Assert.Equal(ulong.MaxValue, HostValue(PropertyType.UInt64, ulong.MaxValue).GetUInt64());
            Assert.Equal(1.5f, HostValue(PropertyType.Single, 1.5f).GetSingle());
            Assert.Equal(-2.25, HostValue(PropertyType.Double, -2.25).GetDouble());
            Assert.Equal('\u20ac', HostValue(PropertyType.Char16, '\u20ac').GetChar16());
            // The host Boolean is given as byte 1.
            Assert.True(HostValue(PropertyType.Boolean, (byte)1).GetBoolean());
            Assert.Equal("h\u00e9llo", Wrap(Host.CreatePropertyValue(PropertyType.String, "h\u00e9llo")).GetString());
            Assert.Equal(id, HostValue(PropertyType.Guid, id).GetGuid());
            // The host receives the DateTime as a file time and the RCW turns it back into the
            // same instant.
            Assert.Equal(when, HostValue(PropertyType.DateTime, when.ToFileTime()).GetDateTime());
            // A TimeSpan is given to the host as ticks.
            Assert.Equal(TimeSpan.FromMinutes(3), HostValue(PropertyType.TimeSpan, TimeSpan.FromMinutes(3).Ticks).GetTimeSpan());
            Assert.Equal(new Point(1, 2), HostValue(PropertyType.Point, new Point(1, 2)).GetPoint());
            Assert.Equal(new Size(3, 4), HostValue(PropertyType.Size, new Size(3, 4)).GetSize());
            Assert.Equal(new Rect(1, 2, 3, 4), HostValue(PropertyType.Rect, new Rect(1, 2, 3, 4)).GetRect());
        }

        [Fact]
        public void HostArraysReadThroughTheRcw()
        {
            var when = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
            var id = Guid.NewGuid();
            byte[] u8; short[] i16; ushort[] u16; int[] i32; uint[] u32; long[] i64; ulong[] u64; float[] f32; double[] f64;
            char[] chars; bool[] flags; string[] strings; object[] objects; Guid[] guids; DateTimeOffset[] times; TimeSpan[] spans;
            Point[] points; Size[] sizes; Rect[] rects;

            HostValue(PropertyType.UInt8Array, (byte)1, (byte)255).GetUInt8Array(out u8);
            HostValue(PropertyType.Int16Array, (short)-1).GetInt16Array(out i16);
            HostValue(PropertyType.UInt16Array, (ushort)9).GetUInt16Array(out u16);
            HostValue(PropertyType.Int32Array, 1, 2, 3).GetInt32Array(out i32);
            HostValue(PropertyType.UInt32Array, 4u).GetUInt32Array(out u32);
            HostValue(PropertyType.Int64Array, -5L).GetInt64Array(out i64);
            HostValue(PropertyType.UInt64Array, 6UL).GetUInt64Array(out u64);
            HostValue(PropertyType.SingleArray, 0.5f).GetSingleArray(out f32);
            HostValue(PropertyType.DoubleArray, 0.25, 8.0).GetDoubleArray(out f64);
            HostValue(PropertyType.Char16Array, 'a', 'b').GetChar16Array(out chars);
            HostValue(PropertyType.BooleanArray, (byte)0, (byte)1).GetBooleanArray(out flags);
            Wrap(Host.CreatePropertyValue(PropertyType.StringArray, "x", "", "z")).GetStringArray(out strings);
            // Two values and a null pointer; the null reads back as null.
            IntPtr[] inner = { Host.CreatePropertyValue(PropertyType.Int32, 42), Host.CreatePropertyValue(PropertyType.String, "s"), IntPtr.Zero };
            HostValue(PropertyType.InspectableArray, inner).GetInspectableArray(out objects);
            Host.Release(inner[0]);
            // Only the two real values are released, after the array has been read; IntPtr.Zero is
            // not released.
            Host.Release(inner[1]);
            HostValue(PropertyType.GuidArray, id).GetGuidArray(out guids);
            HostValue(PropertyType.DateTimeArray, when.ToFileTime()).GetDateTimeArray(out times);
            HostValue(PropertyType.TimeSpanArray, 10L).GetTimeSpanArray(out spans);
            HostValue(PropertyType.PointArray, new Point(1, 2)).GetPointArray(out points);
            HostValue(PropertyType.SizeArray, new Size(3, 4)).GetSizeArray(out sizes);
            HostValue(PropertyType.RectArray, new Rect(1, 2, 3, 4)).GetRectArray(out rects);
            IntPtr empty = Host.CreatePropertyValue(PropertyType.String, "");
            // An empty host String unboxes to "", not to null.
            Assert.Equal("", McgMarshal.IInspectableToObject(empty));
            Host.Release(empty);

            Assert.Equal(new byte[] { 1, 255 }, u8);
            Assert.Equal(new short[] { -1 }, i16);
            Assert.Equal(new ushort[] { 9 }, u16);
            Assert.Equal(new[] { 1, 2, 3 }, i32);
            Assert.Equal(new[] { 4u }, u32);
            Assert.Equal(new[] { -5L }, i64);
            Assert.Equal(new[] { 6UL }, u64);
            Assert.Equal(new[] { 0.5f }, f32);
            Assert.Equal(new[] { 0.25, 8.0 }, f64);
            Assert.Equal("ab", new string(chars));
            Assert.Equal(new[] { false, true }, flags);
            Assert.Equal(new[] { "x", "", "z" }, strings);
            Assert.Equal(new object[] { 42, "s", null }, objects);
            Assert.Equal(new[] { id }, guids);
            Assert.Equal(new[] { when }, times);
            Assert.Equal(new[] { TimeSpan.FromTicks(10) }, spans);
            Assert.Equal(new[] { new Point(1, 2) }, points);
            Assert.Equal(new[] { new Size(3, 4) }, sizes);
            Assert.Equal(new[] { new Rect(1, 2, 3, 4) }, rects);
        }

        [Fact]
        public void HostValueAskedForAnotherTypeThrowsItsHResult()
        {
            IPropertyValue value = HostValue(PropertyType.Int32, 5);
            int[] items;

            // An Int32 value asked for a Double, a String or an Int32 array fails with
            // TYPE_E_TYPEMISMATCH from the host.
            Assert.Equal(TYPE_E_TYPEMISMATCH, Record.Exception(() => value.GetDouble()).HResult);
            Assert.Equal(TYPE_E_TYPEMISMATCH, Record.Exception(() => value.GetString()).HResult);
            Assert.Equal(TYPE_E_TYPEMISMATCH, Record.Exception(() => value.GetInt32Array(out items)).HResult);
        }

        [Fact]
        public void DotNetValuesReadByTheHost()
        {
            var id = Guid.NewGuid();
            var when = new DateTimeOffset(2020, 5, 6, 7, 8, 9, TimeSpan.Zero);

            // Scalars come back as one-element arrays from HostRead.
            Assert.Equal(new[] { 5 }, HostRead<int>(5, PropertyType.Int32, PropertyType.Int32));
            Assert.Equal(new[] { 2.5 }, HostRead<double>(2.5, PropertyType.Double, PropertyType.Double));
            // A .NET bool is read by the host as byte 1.
            Assert.Equal(new byte[] { 1 }, HostRead<byte>(true, PropertyType.Boolean, PropertyType.Boolean));
            Assert.Equal(new[] { id }, HostRead<Guid>(id, PropertyType.Guid, PropertyType.Guid));
            // A DateTimeOffset reaches the host as its file time, and a TimeSpan as its ticks.
            Assert.Equal(new[] { when.ToFileTime() }, HostRead<long>(when, PropertyType.DateTime, PropertyType.DateTime));
            Assert.Equal(new[] { TimeSpan.FromSeconds(1).Ticks }, HostRead<long>(TimeSpan.FromSeconds(1), PropertyType.TimeSpan, PropertyType.TimeSpan));
            Assert.Equal(new[] { new Point(3, 4) }, HostRead<Point>(new Point(3, 4), PropertyType.Point, PropertyType.Point));
            Assert.Equal(new[] { 1, 2 }, HostRead<int>(new[] { 1, 2 }, PropertyType.Int32Array, PropertyType.Int32Array));

            IntPtr text = McgMarshal.ObjectToIInspectable("text");
            PropertyType type;
            string[] strings;
            // Strings use the string[] overload of ReadPropertyValue instead of HostRead, which
            // takes only unmanaged types.
            Assert.Equal(0, Host.ReadPropertyValue(text, PropertyType.String, out type, out strings));
            Assert.Equal(PropertyType.String, type);
            Assert.Equal(new[] { "text" }, strings);
            Host.Release(text);

            IntPtr names = McgMarshal.ObjectToIInspectable(new[] { "a", null });
            Assert.Equal(0, Host.ReadPropertyValue(names, PropertyType.StringArray, out type, out strings));
            // A null in a string array reaches the host as "".
            Assert.Equal(new[] { "a", "" }, strings);
            Host.Release(names);

            IntPtr objects = McgMarshal.ObjectToIInspectable(new object[] { 1, "b", null });
            IntPtr[] items;
            // The host returns one pointer per item; each is turned back into an object, then
            // released with ComSafeRelease.
            Assert.Equal(0, Host.ReadPropertyValue(objects, PropertyType.InspectableArray, out type, out items));
            Assert.Equal(PropertyType.InspectableArray, type);
            // A null item crosses as null and comes back null.
            Assert.Equal(new object[] { 1, "b", null }, Array.ConvertAll(items, McgMarshal.IInspectableToObject));
            foreach (IntPtr item in items)
                McgMarshal.ComSafeRelease(item);
            Host.Release(objects);
        }

        /// <summary>Hands <paramref name="value"/> to the host, which reads it back as <paramref name="kind"/>.</summary>
        static T[] HostRead<T>(object value, PropertyType expectedType, PropertyType kind) where T : unmanaged
        {
            // p holds one reference, released in finally even when an assertion fails.
            IntPtr p = McgMarshal.ObjectToIInspectable(value);
            try
            {
                PropertyType type;
                T[] items;
                int hr = Host.ReadPropertyValue(p, kind, out type, out items);
                // The type is checked before hr, so a failed read must still report the type it
                // saw.
                Assert.Equal(expectedType, type);
                if (hr < 0)
                    throw new COMException(null, hr);
                return items;
            }
            finally
            {
                Host.Release(p);
            }
        }

        [Fact]
        public void CoercionRulesSeenByTheHost()
        {
            // Widening coercion: Int32 5 read as Double gives 5.0, and UInt8 200 read as Int64
            // gives 200.
            Assert.Equal(new[] { 5.0 }, HostRead<double>(5, PropertyType.Int32, PropertyType.Double));
            Assert.Equal(new[] { 200L }, HostRead<long>((byte)200, PropertyType.UInt8, PropertyType.Int64));
            // Arrays coerce element by element while every value fits: -1 and 7 become Int16.
            Assert.Equal(new short[] { -1, 7 }, HostRead<short>(new long[] { -1, 7 }, PropertyType.Int64Array, PropertyType.Int16Array));

            // 300 does not fit a byte, so the read fails with DISP_E_OVERFLOW; one negative
            // element fails the whole UInt32 array.
            Assert.Equal(DISP_E_OVERFLOW, Record.Exception(() => HostRead<byte>(300, PropertyType.Int32, PropertyType.UInt8)).HResult);
            Assert.Equal(DISP_E_OVERFLOW, Record.Exception(() => HostRead<uint>(new[] { 1, -1 }, PropertyType.Int32Array, PropertyType.UInt32Array)).HResult);
            // No parsing or char-to-number conversion happens, and scalars and arrays do not
            // convert into each other in either direction.
            Assert.Equal(TYPE_E_TYPEMISMATCH, Record.Exception(() => HostRead<int>("5", PropertyType.String, PropertyType.Int32)).HResult);
            Assert.Equal(TYPE_E_TYPEMISMATCH, Record.Exception(() => HostRead<ushort>('a', PropertyType.Char16, PropertyType.UInt16)).HResult);
            Assert.Equal(TYPE_E_TYPEMISMATCH, Record.Exception(() => HostRead<int>(5, PropertyType.Int32, PropertyType.Int32Array)).HResult);
            Assert.Equal(TYPE_E_TYPEMISMATCH, Record.Exception(() => HostRead<int>(new[] { 5 }, PropertyType.Int32Array, PropertyType.Int32)).HResult);
        }

        [Fact]
        public void CoercionErrorsCarryTheSRMessages()
        {
            // The value and its type (as int) are given to PropertyValueImpl directly; -1 cannot
            // become a UInt64, so it throws InvalidCastException carrying DISP_E_OVERFLOW.
            var overflow = Assert.Throws<InvalidCastException>(() => new PropertyValueImpl(-1, (int)PropertyType.Int32).GetUInt64());
            Assert.Equal(DISP_E_OVERFLOW, overflow.HResult);
            // The overflow message names the source type, the value and the target type.
            Assert.Equal("Object in an IPropertyValue is of type 'Int32' with value '-1', which cannot be converted to a 'UInt64'.", overflow.Message);

            var mismatch = Assert.Throws<InvalidCastException>(() => new PropertyValueImpl(true, (int)PropertyType.Boolean).GetInt32());
            Assert.Equal(TYPE_E_TYPEMISMATCH, mismatch.HResult);
            // A type mismatch message omits the value.
            Assert.Equal("Object in an IPropertyValue is of type 'Boolean', which cannot be converted to a 'Int32'.", mismatch.Message);

            int[] items;
            var arrays = Assert.Throws<InvalidCastException>(() => new ReferenceArrayImpl<string>(new string[0], PropertyType.StringArray).GetInt32Array(out items));
            // Array conversions report the array type names.
            Assert.Equal("Object in an IPropertyValue is of type 'StringArray', which cannot be converted to a 'Int32Array'.", arrays.Message);
        }

        [Fact]
        public void BoxedValuesComeBackAsTheirValue()
        {
            foreach (object value in new object[] { 3, "s", 'c', 1.5f, new Rect(1, 2, 3, 4), new[] { 1, 2 } })
            {
                IntPtr p = McgMarshal.ObjectToIInspectable(value);
                // Through IInspectable each boxed value unboxes to an equal value, including the
                // int[].
                Assert.Equal(value, McgMarshal.ComInterfaceToObject(p, typeof(__com_IInspectable).TypeHandle));
                // The NoUnboxing variant returns the box itself, a type assignable to
                // PropertyValueImpl.
                Assert.IsAssignableFrom<PropertyValueImpl>(McgMarshal.ComInterfaceToObject_NoUnboxing(p, typeof(__com_IInspectable).TypeHandle));
                Host.Release(p);
            }

            IntPtr native = Host.CreatePropertyValue(PropertyType.UInt16, (ushort)12);
            // A host UInt16 scalar unboxes to a ushort.
            Assert.Equal((ushort)12, McgMarshal.IInspectableToObject(native));
            Host.Release(native);
            native = Host.CreatePropertyValue(PropertyType.Int32Array, 1);
            // A host Int32 array is not unboxed; it comes back as an object usable as
            // IPropertyValue.
            Assert.IsAssignableFrom<IPropertyValue>(McgMarshal.IInspectableToObject(native));
            Host.Release(native);
            var plain = new object();
            IntPtr unknown = McgMarshal.ObjectToComInterface(plain, typeof(__com_IUnknown).TypeHandle);
            // A plain object sent through IUnknown comes back as the same instance.
            Assert.Same(plain, McgMarshal.ComInterfaceToObject(unknown, typeof(__com_IUnknown).TypeHandle));
            Host.Release(unknown);
        }

        [Fact]
        public void CcwAnswersOnlyTheInterfacesOfItsObject()
        {
            IntPtr p = McgMarshal.ObjectToIInspectable(new[] { 1 });
            Guid iid = typeof(IPropertyValue).GUID;
            IntPtr found;
            // An int[] CCW answers IPropertyValue, and the QueryInterface adds a reference that is
            // released next.
            Assert.Equal(0, McgMarshal.QueryInterface(p, ref iid, out found));
            Assert.NotEqual(IntPtr.Zero, found);
            Host.Release(found);
            iid = typeof(__com_IUnknown).GUID;
            // Asking that interface pointer for IUnknown gives back p, the pointer the object was
            // handed out as; p still holds a reference to the object.
            Assert.Equal(0, McgMarshal.QueryInterface(found, ref iid, out found));
            Assert.Equal(p, found);
            Host.Release(found);
            iid = new Guid("092b849b-60b1-52be-a44a-6fe8e933cbe4"); // IIterable<IInspectable>, refused by ICustomQueryInterface
            // The IID refused through ICustomQueryInterface gives E_NOINTERFACE instead of an
            // interface.
            Assert.Equal(E_NOINTERFACE, McgMarshal.QueryInterface(p, ref iid, out found));
            Host.Release(p);

            // A plain object has no IPropertyValue, so the conversion throws InvalidCastException.
            Assert.Throws<InvalidCastException>(() => McgMarshal.ObjectToComInterface(new object(), typeof(IPropertyValue).TypeHandle));
        }

        [Fact]
        public unsafe void CcwInspectableSlotsDescribeItsObject()
        {
            IntPtr p = McgMarshal.ObjectToIInspectable(2.5);
            // The first field of a COM object is its vtable pointer; slots 3 to 5 are
            // IInspectable's GetIids, GetRuntimeClassName and GetTrustLevel, after IUnknown's
            // three.
            IntPtr* vtable = *(IntPtr**)p;
            uint count;
            Guid* iids;
            Assert.Equal(0, ((delegate* unmanaged<IntPtr, uint*, Guid**, int>)vtable[3])(p, &count, &iids));
            // The IIDs of a boxed double include IPropertyValue.
            Assert.Contains(typeof(IPropertyValue).GUID, new ReadOnlySpan<Guid>(iids, (int)count).ToArray());
            // The callee allocates the IID array with the COM task allocator, so the caller frees
            // it.
            Marshal.FreeCoTaskMem((IntPtr)iids);
            IntPtr name;
            Assert.Equal(0, ((delegate* unmanaged<IntPtr, IntPtr*, int>)vtable[4])(p, &name));
            // The runtime class name is the full name of PropertyValueImpl, the box for 2.5; the
            // HSTRING is freed next.
            Assert.Equal(typeof(PropertyValueImpl).FullName, McgMarshal.HStringToString(name));
            McgMarshal.FreeHString(name);
            int trust;
            Assert.Equal(0, ((delegate* unmanaged<IntPtr, int*, int>)vtable[5])(p, &trust));
            // The trust level reported is 0.
            Assert.Equal(0, trust);
            Host.Release(p);
        }

        [Fact]
        public void CcwKeepsItsObjectAliveUntilTheLastRelease()
        {
            WeakReference weak;
            IntPtr p = HandOut(out weak);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // After a collection, only the CCW's reference keeps the list alive.
            Assert.True(weak.IsAlive);
            // Release returns the remaining count, 0, after which the list can be collected.
            Assert.Equal(0u, Host.Release(p));
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(weak.IsAlive);
        }

        /// <summary>
        /// Not inlining keeps target out of the test's frame, so nothing but the CCW can keep it
        /// alive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static IntPtr HandOut(out WeakReference weak)
        {
            var target = new List<int>();
            weak = new WeakReference(target);
            return McgMarshal.ObjectToIInspectable(target);
        }

        [Fact]
        public void ReferenceArrayIsAListOverItsArray()
        {
            var numbers = new ReferenceArrayImpl<int>(new[] { 1, 2, 3 }, PropertyType.Int32Array);
            var list = (System.Collections.IList)numbers;

            Assert.Equal(new[] { 1, 2, 3 }, numbers.Value);
            Assert.Equal(PropertyType.Int32Array, numbers.Type);
            Assert.Equal(2, list[1]);
            list[1] = 20;
            Assert.Equal(20, numbers.Value[1]);
            Assert.Equal(2, list.IndexOf(3));
            Assert.True(list.Contains(20));
            // Fixed size, so Add throws NotSupportedException.
            Assert.True(list.IsFixedSize);
            Assert.Throws<NotSupportedException>(() => list.Add(4));
            var copy = new int[4];
            ((System.Collections.ICollection)numbers).CopyTo(copy, 1);
            // CopyTo at offset 1 leaves slot 0 at its default 0.
            Assert.Equal(new[] { 0, 1, 20, 3 }, copy);
            Assert.Equal(3, ((System.Collections.ICollection)numbers).Count);

            Guid iid = new Guid("092b849b-60b1-52be-a44a-6fe8e933cbe4");
            IntPtr ppv;
            // For this IID the int array answers Failed, so the query is refused outright; the
            // string array answers NotHandled, leaving the lookup to the normal path.
            Assert.Equal(CustomQueryInterfaceResult.Failed, ((ICustomQueryInterface)numbers).GetInterface(ref iid, out ppv));
            var names = new ReferenceArrayImpl<string>(new[] { "a", "b" }, PropertyType.StringArray);
            Assert.Equal(CustomQueryInterfaceResult.NotHandled, ((ICustomQueryInterface)names).GetInterface(ref iid, out ppv));
            // A string array also enumerates as IEnumerable<object>.
            Assert.Equal(new object[] { "a", "b" }, new List<object>((IEnumerable<object>)names));
        }

        /// <summary>
        /// A plain IKeyValuePair implementation rather than a box, used to show that Unbox reads
        /// Key and Value from any implementation.
        /// </summary>
        sealed class Pair : IKeyValuePair<string, int>
        {
            public string Key => "k";
            public int Value => 9;
        }

        [Fact]
        public void KeyValuePairBoxes()
        {
            var pair = new KeyValuePair<string, int>("one", 1);
            var box = new CLRIKeyValuePairImpl<string, int>(ref pair);

            Assert.Equal("one", box.Key);
            Assert.Equal(1, box.Value);
            // ToString has the same "[key, value]" form as KeyValuePair.
            Assert.Equal("[one, 1]", box.ToString());
            Assert.Equal(pair, box.GetTarget());
            Assert.Equal(pair, CLRIKeyValuePairImpl<string, int>.Unbox(box));
            // Unbox of a non-box builds a KeyValuePair from its Key and Value: ("k", 9).
            Assert.Equal(new KeyValuePair<string, int>("k", 9), CLRIKeyValuePairImpl<string, int>.Unbox(new Pair()));

            var pairs = new[] { pair, new KeyValuePair<string, int>("two", 2) };
            // An array of pairs becomes a ReferenceArrayImpl<object> of type InspectableArray
            // whose items are boxes implementing IKeyValuePair<string, int>.
            var array = (ReferenceArrayImpl<object>)new CLRIKeyValuePairArrayImpl<string, int>().Initialize(pairs);
            Assert.Equal(PropertyType.InspectableArray, array.Type);
            Assert.Equal("two", ((IKeyValuePair<string, int>)array.Value[1]).Key);

            IntPtr p = McgMarshal.ObjectToIInspectable(pair);
            Assert.Equal(pair, McgMarshal.IInspectableToObject(p));
            // The pair marshals through a CLRIKeyValuePairImpl box and unboxes back to an equal
            // pair.
            Assert.IsType<CLRIKeyValuePairImpl<string, int>>(McgMarshal.ComInterfaceToObject_NoUnboxing(p, typeof(__com_IInspectable).TypeHandle));
            Host.Release(p);
            p = McgMarshal.ObjectToIInspectable(pairs);
            // An array of pairs comes back as object[] whose items read as IKeyValuePair<string,
            // int>.
            var items = (object[])McgMarshal.IInspectableToObject(p);
            Assert.Equal(2, ((IKeyValuePair<string, int>)items[1]).Value);
            Host.Release(p);
        }
    }
}
