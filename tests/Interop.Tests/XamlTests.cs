/*
 * Checks that XAML and Windows.Foundation types cross between a native host and managed code:
 * event args built through activation factories, custom properties and value converters driven
 * through RCWs, collection-changed events raised in each direction, async completion handlers, and
 * Uri conversion. The static constructor attaches the host before any test uses it. Tests then
 * create native objects through Host, wrap pointers with Wrap, and compare results or exception
 * HRESULTs. Pointers the test still holds after wrapping or handing off are given back with
 * Host.Release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using StandIn;
using Windows.Foundation;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Interop;
using Xunit;

namespace Interop.Tests
{
    // XAML and Windows.Foundation interop.
    public class XamlTests
    {
        /// <summary>
        /// Runs once, before the first use of the class, so every test sees Host attached to the
        /// assembly that holds McgMarshal.
        /// </summary>
        static XamlTests()
        {
            Host.Attach(typeof(McgMarshal).Assembly);
        }

        static T Wrap<T>(IntPtr native) => Rcws.Wrap<T>(native);

        /// <summary>
        /// Asks for the factory by runtime class name, with T's type handle selecting the
        /// interface; casting through object lets the result convert to the type parameter.
        /// </summary>
        static T Factory<T>(string className) => (T)(object)McgMarshal.GetActivationFactory(className, typeof(T).TypeHandle);

        [Fact]
        public void EventArgsMadeThroughTheirFactories()
        {
            // Receives the factory's inner-object pointer; with a zero outer pointer the test
            // expects it to stay zero.
            IntPtr inner;
            var propertyArgs = Factory<IPropertyChangedEventArgsFactory>("Windows.UI.Xaml.Data.PropertyChangedEventArgs");
            Assert.Equal("Title", Wrap<IPropertyChangedEventArgs>(propertyArgs.CreateInstance("Title", IntPtr.Zero, out inner)).PropertyName);
            Assert.Equal(IntPtr.Zero, inner);

            var collectionArgs = Factory<INotifyCollectionChangedEventArgsFactory>("Windows.UI.Xaml.Interop.NotifyCollectionChangedEventArgs");
            // Old items mix a string and a boxed int, and the two indexes differ (3 and 4), so a
            // swapped or dropped field shows up in the asserts below.
            var args = Wrap<INotifyCollectionChangedEventArgs>(collectionArgs.CreateInstanceWithAllParameters(
                NotifyCollectionChangedAction.Replace, new List<object> { "new" }, new List<object> { "old", 2 }, 3, 4, IntPtr.Zero, out inner));
            Assert.Equal(NotifyCollectionChangedAction.Replace, args.Action);
            Assert.Equal(new object[] { "new" }, new ArrayList(args.NewItems).ToArray());
            Assert.Equal(new object[] { "old", 2 }, new ArrayList(args.OldItems).ToArray());
            Assert.Equal(3, args.NewStartingIndex);
            Assert.Equal(4, args.OldStartingIndex);

            // With a Reset and null lists, NewItems must come back as null rather than as an empty
            // list.
            var reset = Wrap<INotifyCollectionChangedEventArgs>(collectionArgs.CreateInstanceWithAllParameters(
                NotifyCollectionChangedAction.Reset, null, null, -1, -1, IntPtr.Zero, out inner));
            Assert.Null(reset.NewItems);
        }

        [Fact]
        public void CustomPropertyThroughItsRcw()
        {
            // The type name "Double" must surface as typeof(double) on the managed side.
            var width = Wrap<ICustomProperty>(Host.CreateCustomProperty("Width", "Double", 0, true, true));
            object target = new object(), other = new object();

            Assert.Equal("Width", width.Name);
            Assert.Equal(typeof(double), width.Type);
            Assert.True(width.CanRead);
            Assert.True(width.CanWrite);
            // Values are kept per target object, so reading the untouched object gives null.
            width.SetValue(target, 2.5);
            Assert.Equal(2.5, width.GetValue(target));
            Assert.Null(width.GetValue(other));
            // Stores "third" at index 3; reading an index never set (4) gives null.
            width.SetIndexedValue(target, "third", 3);
            Assert.Equal("third", width.GetIndexedValue(target, 3));
            Assert.Null(width.GetIndexedValue(target, 4));

            // A WinRT interface name as the type resolves to the IPropertyValue interface.
            var readOnly = Wrap<ICustomProperty>(Host.CreateCustomProperty("Id", "Windows.Foundation.IPropertyValue", 1, true, false));
            Assert.Equal(typeof(IPropertyValue), readOnly.Type);
            Assert.False(readOnly.CanWrite);
            // ThrowsAny is used because only the HResult of whatever exception the RCW raises is
            // fixed; the write-only read below expects the same HRESULT.
            Assert.Equal(unchecked((int)0x80070005), Assert.ThrowsAny<Exception>(() => readOnly.SetValue(target, 1)).HResult);
            var writeOnly = Wrap<ICustomProperty>(Host.CreateCustomProperty("Secret", "String", 0, false, true));
            Assert.Equal(unchecked((int)0x80070005), Assert.ThrowsAny<Exception>(() => writeOnly.GetValue(target)).HResult);
        }

        [Fact]
        public void ValueConverterThroughItsRcw()
        {
            var converter = Wrap<IValueConverter>(Host.CreateValueConverter());

            // The parameter is appended to the value, so 5 with " kg" gives "5 kg"; a null
            // parameter and language on the next line still convert.
            Assert.Equal("5 kg", converter.Convert(5, typeof(string), " kg", "en-US"));
            Assert.Equal("2.5", converter.Convert(2.5, typeof(string), null, null));
            Assert.Equal(42, converter.ConvertBack("42", typeof(int), null, "en-US"));
            Assert.Equal(0.25, converter.ConvertBack("0.25", typeof(double), null, "en-US"));
            // Unparsable input for ConvertBack and an unsupported target type for Convert both
            // fail with the same HRESULT.
            Assert.Equal(unchecked((int)0x80070057), Assert.ThrowsAny<Exception>(() => converter.ConvertBack("x", typeof(int), null, "")).HResult);
            Assert.Equal(unchecked((int)0x80070057), Assert.ThrowsAny<Exception>(() => converter.Convert(5, typeof(int), null, "")).HResult);
        }

        [Fact]
        public void HostObservableVectorRaisesToADotNetHandler()
        {
            // The test releases its own references right after building the vector, so the vector
            // must hold the values it needs.
            IntPtr a = Host.CreatePropertyValue(PropertyType.String, "a"), b = Host.CreatePropertyValue(PropertyType.String, "b");
            var list = Wrap<IList>(Host.CreateObservableVector(a, b));
            Host.Release(a);
            Host.Release(b);
            var events = new List<NotifyCollectionChangedEventArgs>();
            object sender = null;
            // The returned token is the only way to unsubscribe later.
            var token = INotifyCollectionChanged__Impl.RCWAdapter.add_CollectionChanged((__ComObject)list, (s, e) => { sender = s; events.Add(e); });

            // Starting from [a, b]: Add c raises at index 2, RemoveAt(0) removes a, leaving [b,
            // c], then list[0] replaces b with B, and Clear raises Reset.
            list.Add("c");
            list.RemoveAt(0);
            list[0] = "B";
            list.Clear();
            INotifyCollectionChanged__Impl.RCWAdapter.remove_CollectionChanged((__ComObject)list, token);
            // Raised after unsubscribing, so it must not add a fifth event.
            list.Add("after");

            // The sender must be the same RCW instance, not a fresh wrapper.
            Assert.Same(list, sender);
            Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove, NotifyCollectionChangedAction.Replace, NotifyCollectionChangedAction.Reset }, events.ConvertAll(e => e.Action));
            Assert.Equal(new object[] { "c" }, new ArrayList(events[0].NewItems).ToArray());
            Assert.Equal(2, events[0].NewStartingIndex);
            Assert.Equal(new object[] { "a" }, new ArrayList(events[1].OldItems).ToArray());
            Assert.Equal(0, events[1].OldStartingIndex);
            Assert.Equal(new object[] { "B" }, new ArrayList(events[2].NewItems).ToArray());
            Assert.Equal(new object[] { "b" }, new ArrayList(events[2].OldItems).ToArray());
            Assert.Equal(0, events[2].NewStartingIndex);
        }

        [Fact]
        public void HostHandlerSubscribedToADotNetCollection()
        {
            var collection = new ObservableCollection<object> { "x" };
            IntPtr p = McgMarshal.ObjectToIInspectable(collection);
            long token;
            // The host subscribes its own handler and hands back both the handler pointer, used to
            // read its log, and the token.
            IntPtr handler = Host.AddCollectionChangedHandler(p, out token);

            collection.Add("y");
            collection.RemoveAt(0);
            collection[0] = "z";
            collection.Clear();
            Host.RemoveCollectionChangedHandler(p, token);
            collection.Add("after");

            // Each entry is Action:new items@NewStartingIndex:old items@OldStartingIndex,
            // separated by ';'. From [x]: add y at 1, remove x at 0, replace y with z at 0, then
            // Reset with -1 indexes; "after" comes after removal and is absent.
            Assert.Equal("Add:y@1:@-1;Remove:@-1:x@0;Replace:z@0:y@0;Reset:@-1:@-1", Host.ReadHandlerLog(handler));
            Host.Release(handler);
            Host.Release(p);
        }

        [Fact]
        public void AsyncActionCompletionBothWays()
        {
            IAsyncAction received = null;
            AsyncStatus status = AsyncStatus.Started;
            AsyncActionCompletedHandler handler = (info, s) => { received = info; status = s; };
            // Exposes the managed delegate as a COM interface the host calls; 0 from the host
            // means success.
            IntPtr p = McgMarshal.DelegateToComInterface(handler, typeof(AsyncActionCompletedHandler).TypeHandle);
            Assert.Equal(0, Host.CompleteAsyncAction(p));
            Host.Release(p);
            Assert.Equal(AsyncStatus.Completed, status);
            Assert.NotNull(received);

            IntPtr native = Host.CreateAsyncActionCompletedHandler();
            // Wrapping a native handler yields an RCW whose Invoke calls into the host.
            var rcw = (__ComObject)McgMarshal.ComInterfaceToObject(native, typeof(AsyncActionCompletedHandler).TypeHandle);
            rcw.Invoke(Wrap<IAsyncAction>(Host.CreateAsyncAction()), AsyncStatus.Completed);
            rcw.Invoke(null, AsyncStatus.Error);
            // The log records the status as its numeric value and a null action as "null".
            Assert.Equal("status=1 action=StandIn.AsyncAction;status=3 action=null", Host.ReadHandlerLog(native));
            Host.Release(native);
        }

        [Fact]
        public void UriCrossesBothWays()
        {
            // The mixed-case host checks that IStringable returns the normalized, lower-case form
            // while the round trip still compares equal.
            var uri = new Uri("http://Example.com/a/b.txt?q=1#f");
            IntPtr p = McgMarshal.ObjectToIInspectable(uri);
            Assert.Equal(uri, McgMarshal.IInspectableToObject(p));
            Guid iid = typeof(IStringable).GUID;
            IntPtr stringable;
            Assert.Equal(0, McgMarshal.QueryInterface(p, ref iid, out stringable));
            // p can be released here because QueryInterface handed back a separate reference in
            // stringable.
            Host.Release(p);
            Assert.Equal("http://example.com/a/b.txt?q=1#f", Wrap<IStringable>(stringable).ToString());

            // Calls the conversion helpers directly, with a non-default port, instead of going
            // through IInspectable.
            IntPtr native = __Interop.McgHelpers.SystemUri2WindowsFoundationUri(new Uri("https://host:8443/x"));
            Assert.Equal(new Uri("https://host:8443/x"), __Interop.McgHelpers.WindowsFoundationUri2SystemUri(native));
            Host.Release(native);
        }

        [Fact]
        public void RefusedUriAndUnknownClassAreErrors()
        {
            // A relative Uri cannot be converted; the ArgumentException carries the underlying
            // HRESULT in its inner exception, and StartsWith allows extra message text.
            var refused = Assert.Throws<ArgumentException>(() => McgMarshal.ObjectToIInspectable(new Uri("relative/path", UriKind.Relative)));
            Assert.StartsWith("The given System.Uri cannot be converted into a Windows.Foundation.Uri.", refused.Message);
            Assert.Equal(unchecked((int)0x80070057), refused.InnerException.HResult);

            // An unregistered class name makes GetActivationFactory throw with this HRESULT.
            Assert.Equal(unchecked((int)0x80040154), Assert.ThrowsAny<Exception>(() => McgMarshal.GetActivationFactory("No.Such.Class", typeof(IUriRuntimeClassFactory).TypeHandle)).HResult);
        }
    }
}
