/*
 * Checks key/value pair marshalling both ways: host pairs built from type names and values are
 * wrapped as RCWs and read through IKeyValuePair<K,V> or through the generated per-instantiation
 * stubs, and .NET KeyValuePair values and arrays are turned into IInspectable pointers that the
 * host reads back as "key=value" text. Also covers how a Type crosses as a TypeName with a kind
 * and comes back as the same Type, and how null and empty strings cross.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using StandIn;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Xunit;

namespace Interop.Tests
{
    // WinRT key/value pairs read in .NET, and .NET pairs read by the host.
    public class KeyValuePairTests
    {
        static KeyValuePairTests()
        {
            // Runs once before the first test, so the host is attached before any pair is created.
            Host.Attach(typeof(McgMarshal).Assembly);
        }

        /// <summary>A host pair read through the RCW that ComInterfaceToObject gives for IKeyValuePair&lt;K,V&gt;.</summary>
        static IKeyValuePair<K, V> HostPair<K, V>(string keyType, object key, string valueType, object value)
        {
            // The cast succeeds because the RCW was made for IKeyValuePair<K,V>.
            return (IKeyValuePair<K, V>)HostRcw<K, V>(keyType, key, valueType, value);
        }

        static object HostRcw<K, V>(string keyType, object key, string valueType, object value)
        {
            // The RCW is requested for IKeyValuePair<K,V> but typed as object, so callers can also
            // cast it to __ComObject for the stubs; the host's reference is dropped by Rcws.Wrap.
            return Rcws.Wrap<object, IKeyValuePair<K, V>>(Host.CreateKeyValuePair(keyType, key, valueType, value));
        }

        /// <summary>A host PropertyValue holding <paramref name="text"/>, handed to a host pair.</summary>
        static IntPtr Text(string text) => Host.CreatePropertyValue(PropertyType.String, text);

        [Fact]
        public void HostPairsReadThroughTheirDispatchers()
        {
            // Host PropertyValues used as Object keys and values; released only after every pair
            // using them has been read.
            IntPtr five = Host.CreatePropertyValue(PropertyType.Int32, 5), v = Text("v");

            var intInt = HostPair<int, int>("Int32", 1, "Int32", -2);
            Assert.Equal(1, intInt.Key);
            Assert.Equal(-2, intInt.Value);
            var strings = HostPair<string, string>("String", "k", "String", "v");
            Assert.Equal("k", strings.Key);
            Assert.Equal("v", strings.Value);
            // ulong.MaxValue crosses unchanged.
            Assert.Equal(ulong.MaxValue, HostPair<ulong, string>("UInt64", ulong.MaxValue, "String", "u").Key);
            var objectInt = HostPair<object, int>("Object", five, "Int32", 3);
            // The Object key is the PropertyValue holding 5, read back unboxed as an int.
            Assert.Equal(5, objectInt.Key);
            Assert.Equal(3, objectInt.Value);
            Assert.Equal("s", HostPair<int, string>("Int32", 4, "String", "s").Value);
            // A Type is given as a (name, kind) tuple: "Int32" with kind 0 reads as typeof(int).
            Assert.Equal(typeof(int), HostPair<string, Type>("String", "t", "Type", ("Int32", 0)).Value);
            // Kind 1 with an interface name maps to IPropertyValue, matching the kind
            // TypeToTypeName gives it below.
            var typeObject = HostPair<Type, object>("Type", ("Windows.Foundation.IPropertyValue", 1), "Object", v);
            Assert.Equal(typeof(IPropertyValue), typeObject.Key);
            Assert.Equal("v", typeObject.Value);
            // A non-ASCII char key checks that Char16 crosses unchanged.
            var charString = HostPair<char, string>("Char16", '\u00e9', "String", "e");
            Assert.Equal('\u00e9', charString.Key);
            Assert.Equal("e", charString.Value);
            Assert.Equal(7, HostPair<string, int>("String", "n", "Int32", 7).Value);
            Assert.Equal(5, HostPair<int, object>("Int32", 0, "Object", five).Value);

            Host.Release(five);
            Host.Release(v);
        }

        [Fact]
        public void HostPairsReadThroughThePublicStubs()
        {
            IntPtr v = Text("value");
            var stringObject = (__ComObject)HostRcw<string, object>("String", "k", "Object", v);
            // v is released straight after the pair is made; its value is still read below.
            Host.Release(v);
            var stringULong = (__ComObject)HostRcw<string, ulong>("String", "big", "UInt64", 1UL << 40);

            // The stubs are called directly on the __ComObject, bypassing the interface cast.
            Assert.Equal("k", KeyValuePair_A_string_j__o__V___Impl.Stubs.get_Key(stringObject));
            Assert.Equal("value", KeyValuePair_A_string_j__o__V___Impl.Stubs.get_Value(stringObject));
            Assert.Equal("big", KeyValuePair_A_string_j_ulong_V___Impl.Stubs.get_Key(stringULong));
            Assert.Equal(1UL << 40, KeyValuePair_A_string_j_ulong_V___Impl.Stubs.get_Value(stringULong));
        }

        [Fact]
        public void NullsCrossAsNullAndStringsAsEmpty()
        {
            // A null string key comes back as "", the same as the empty value.
            var strings = HostPair<string, string>("String", null, "String", "");
            Assert.Equal("", strings.Key);
            Assert.Equal("", strings.Value);
            // A null Object pointer reads as null, and a Type with a null name also reads as null.
            Assert.Null(HostPair<int, object>("Int32", 1, "Object", IntPtr.Zero).Value);
            Assert.Null(HostPair<string, Type>("String", "t", "Type", ((string)null, 2)).Value);
        }

        [Fact]
        public void TypesCrossAsTypeNamesAndBack()
        {
            // A kind 2 name of this class maps back to this very type.
            Assert.Equal(typeof(KeyValuePairTests), HostPair<string, Type>("String", "t", "Type", (typeof(KeyValuePairTests).FullName, 2)).Value);

            foreach (var (type, kind) in new[] { (typeof(string), 0), (typeof(object), 0), (typeof(IPropertyValue), 1), (typeof(KeyValuePairTests), 2), (typeof(Uri), 2) })
            {
                TypeName name = McgMarshal.TypeToTypeName(type);
                Assert.Equal(kind, name.Kind);
                // Each type must come back as the same Type instance, not just an equal one.
                Assert.Same(type, McgMarshal.TypeNameToType(name));
            }
            TypeName primitive = McgMarshal.TypeToTypeName(typeof(double));
            // A primitive maps to its short name, and the caller frees the returned HSTRING.
            Assert.Equal("Double", McgMarshal.HStringToString(primitive.Name));
            McgMarshal.FreeHString(primitive.Name);
            // Null maps to a TypeName that maps back to null.
            Assert.Null(McgMarshal.TypeNameToType(McgMarshal.TypeToTypeName(null)));
        }

        [Fact]
        public void DotNetPairsReadByTheHost()
        {
            IntPtr p = McgMarshal.ObjectToIInspectable(new KeyValuePair<string, object>("k", 5));
            // The boxed value 5 is reported as "5"; the flag is false here and true for the ulong
            // pair below.
            Assert.Equal("k=5", Host.ReadKeyValuePairs(p, false));
            Host.Release(p);

            p = McgMarshal.ObjectToIInspectable(new KeyValuePair<string, ulong>("n", ulong.MaxValue));
            // The full ulong.MaxValue is printed, so the host read 64 bits unsigned.
            Assert.Equal("n=18446744073709551615", Host.ReadKeyValuePairs(p, true));
            Host.Release(p);

            p = McgMarshal.ObjectToIInspectable(new[] { new KeyValuePair<string, object>("a", "x"), new KeyValuePair<string, object>("b", null) });
            // An array of pairs is read item by item, and a null value prints as "null".
            Assert.Equal("a=x,b=null", Host.ReadKeyValuePairs(p, false));
            Host.Release(p);
        }
    }
}
