// The Stubs of the Windows.* interfaces whose Dispatchers stand in this folder: each calls its slot
// (IInspectable's six come first) through the shared forwarding stubs.
using global::System;
using global::System.Runtime.InteropServices;

namespace Windows.Foundation
{
    // IAsyncAction has no members that src/ calls: its RCW class only carries the interface.
    static partial class IAsyncAction__Impl
    {
        /// <summary>
        /// Abstract with an empty body, it takes all its behaviour from __ComObject and adds only
        /// the IAsyncAction interface, so a derived COM wrapper can be cast to IAsyncAction; it
        /// cannot be instantiated itself.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.IAsyncAction
        {
        }
    }

    static partial class IStringable__Impl
    {
        /// <summary>
        /// Each forwarder here passes the wrapper __this and a slot number to a shared
        /// ForwardComStubs routine and returns that routine's result unchanged.
        /// </summary>
        internal static class Stubs
        {
            /// <summary>
            /// The string comes from Stub_1, the routine every argument-free string getter in this
            /// document uses; the generic argument picks IStringable as the interface being called.
            /// </summary>
            internal static string ToString(__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.IStringable>(__this, 6); }
        }
    }
}

namespace Windows.UI.Xaml.Interop
{
    static partial class IBindableIterator__Impl
    {
        /// <summary>
        /// The iterator's three members sit in consecutive slots in declaration order: Current 6,
        /// HasCurrent 7, MoveNext 8.
        /// </summary>
        internal static class Stubs
        {
            /// <summary>
            /// Current comes back as a plain object through Stub_11, the same routine the
            /// object-typed key and value getters use.
            /// </summary>
            internal static object get_Current(__ComObject __this) { return __Interop.ForwardComStubs.Stub_11<global::Windows.UI.Xaml.Interop.IBindableIterator>(__this, 6); }
            /// <summary>
            /// Stub_12 is the bool routine, also used by ICustomProperty's CanWrite and CanRead.
            /// </summary>
            internal static bool get_HasCurrent(__ComObject __this) { return __Interop.ForwardComStubs.Stub_12<global::Windows.UI.Xaml.Interop.IBindableIterator>(__this, 7); }
            /// <summary>
            /// MoveNext shares Stub_12 with HasCurrent, so only the slot number, 8 rather than 7,
            /// tells the two calls apart.
            /// </summary>
            internal static bool MoveNext(__ComObject __this) { return __Interop.ForwardComStubs.Stub_12<global::Windows.UI.Xaml.Interop.IBindableIterator>(__this, 8); }
        }
    }

    static partial class IBindableVectorView__Impl
    {
        /// <summary>
        /// The read-only vector view uses slot 6 for GetAt, 7 for Size and 8 for IndexOf.
        /// </summary>
        internal static class Stubs
        {
            /// <summary>
            /// No range check is made here: the uint index goes to Stub_4 unchanged, ahead of the
            /// slot number.
            /// </summary>
            internal static object GetAt(__ComObject __this, uint index) { return __Interop.ForwardComStubs.Stub_4<global::Windows.UI.Xaml.Interop.IBindableVectorView>(__this, index, 6); }
            internal static uint get_Size(__ComObject __this) { return __Interop.ForwardComStubs.Stub_5<global::Windows.UI.Xaml.Interop.IBindableVectorView>(__this, 7); }
            /// <summary>
            /// Stub_6 supplies both the bool result and index; because index is an out parameter,
            /// it is assigned on every normal return, even when the result is false.
            /// </summary>
            internal static bool IndexOf(__ComObject __this, object value, out uint index) { return __Interop.ForwardComStubs.Stub_6<global::Windows.UI.Xaml.Interop.IBindableVectorView>(__this, value, out index, 8); }
        }
    }

    static partial class INotifyCollectionChangedEventArgs__Impl
    {
        /// <summary>
        /// The event-args getters take slots 6 to 10 in declaration order: Action, NewItems,
        /// OldItems, NewStartingIndex, OldStartingIndex.
        /// </summary>
        internal static class Stubs
        {
            /// <summary>
            /// Stub_3 yields an int that is cast straight to NotifyCollectionChangedAction; the
            /// cast keeps any int, including one with no named enum member.
            /// </summary>
            internal static global::System.Collections.Specialized.NotifyCollectionChangedAction get_Action(__ComObject __this) { return (global::System.Collections.Specialized.NotifyCollectionChangedAction)__Interop.ForwardComStubs.Stub_3<global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs>(__this, 6); }
            /// <summary>
            /// Stub_2 takes IList as its second type argument, so the result arrives already typed
            /// as IList; NewItems and OldItems differ only by slot, 7 and 8.
            /// </summary>
            internal static global::System.Collections.IList get_NewItems(__ComObject __this) { return __Interop.ForwardComStubs.Stub_2<global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs, global::System.Collections.IList>(__this, 7); }
            internal static global::System.Collections.IList get_OldItems(__ComObject __this) { return __Interop.ForwardComStubs.Stub_2<global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs, global::System.Collections.IList>(__this, 8); }
            /// <summary>
            /// Both starting indexes are signed ints from Stub_3, the same routine behind Action
            /// before its cast.
            /// </summary>
            internal static int get_NewStartingIndex(__ComObject __this) { return __Interop.ForwardComStubs.Stub_3<global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs>(__this, 9); }
            internal static int get_OldStartingIndex(__ComObject __this) { return __Interop.ForwardComStubs.Stub_3<global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs>(__this, 10); }
        }
    }

    static partial class INotifyCollectionChangedEventArgsFactory__Impl
    {
        /// <summary>
        /// This factory has a single creation method, in slot 6.
        /// </summary>
        internal static class Stubs
        {
            /// <summary>
            /// action is cast to int before forwarding, the reverse of get_Action's cast; outer
            /// goes in, inner comes back through the out parameter, and the IntPtr result is
            /// returned as is, so the caller gets two raw pointers.
            /// </summary>
            internal static IntPtr CreateInstanceWithAllParameters(__ComObject __this, global::System.Collections.Specialized.NotifyCollectionChangedAction action, global::System.Collections.IList newItems, global::System.Collections.IList oldItems, int newIndex, int oldIndex, IntPtr outer, out IntPtr inner) { return __Interop.ForwardComStubs.Stub_65<global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgsFactory>(__this, (int)action, newItems, oldItems, newIndex, oldIndex, outer, out inner, 6); }
        }
    }
}

namespace Windows.UI.Xaml.Data
{
    static partial class ICustomProperty__Impl
    {
        /// <summary>
        /// Eight forwarders fill slots 6 through 13 in declaration order, from Type to CanRead.
        /// </summary>
        internal static class Stubs
        {
            /// <summary>
            /// The Type result comes from Stub_58, which the KeyValuePair stubs also use for
            /// Type-typed keys and values.
            /// </summary>
            internal static global::System.Type get_Type(__ComObject __this) { return __Interop.ForwardComStubs.Stub_58<global::Windows.UI.Xaml.Data.ICustomProperty>(__this, 6); }
            internal static string get_Name(__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.UI.Xaml.Data.ICustomProperty>(__this, 7); }
            /// <summary>
            /// target is passed first, as in SetValue; SetValue returns nothing, so its stub call
            /// is a bare statement.
            /// </summary>
            internal static object GetValue(__ComObject __this, object target) { return __Interop.ForwardComStubs.Stub_59<global::Windows.UI.Xaml.Data.ICustomProperty>(__this, target, 8); }
            internal static void SetValue(__ComObject __this, object target, object value) { __Interop.ForwardComStubs.Stub_60<global::Windows.UI.Xaml.Data.ICustomProperty>(__this, target, value, 9); }
            /// <summary>
            /// index comes last in both indexed calls: (target, index) for the getter, (target,
            /// value, index) for the setter.
            /// </summary>
            internal static object GetIndexedValue(__ComObject __this, object target, object index) { return __Interop.ForwardComStubs.Stub_61<global::Windows.UI.Xaml.Data.ICustomProperty>(__this, target, index, 10); }
            internal static void SetIndexedValue(__ComObject __this, object target, object value, object index) { __Interop.ForwardComStubs.Stub_62<global::Windows.UI.Xaml.Data.ICustomProperty>(__this, target, value, index, 11); }
            /// <summary>
            /// CanWrite is slot 12 and CanRead slot 13; both use Stub_12, so swapping the numbers
            /// would swap the two answers.
            /// </summary>
            internal static bool get_CanWrite(__ComObject __this) { return __Interop.ForwardComStubs.Stub_12<global::Windows.UI.Xaml.Data.ICustomProperty>(__this, 12); }
            internal static bool get_CanRead(__ComObject __this) { return __Interop.ForwardComStubs.Stub_12<global::Windows.UI.Xaml.Data.ICustomProperty>(__this, 13); }
        }
    }

    static partial class IValueConverter__Impl
    {
        /// <summary>
        /// Convert and ConvertBack have identical signatures, so both use Stub_63 and are told
        /// apart only by slot 6 or 7.
        /// </summary>
        internal static class Stubs
        {
            /// <summary>
            /// Arguments reach the stub in declaration order, value, targetType, parameter,
            /// language, followed by the slot.
            /// </summary>
            internal static object Convert(__ComObject __this, object value, global::System.Type targetType, object parameter, string language) { return __Interop.ForwardComStubs.Stub_63<global::Windows.UI.Xaml.Data.IValueConverter>(__this, value, targetType, parameter, language, 6); }
            internal static object ConvertBack(__ComObject __this, object value, global::System.Type targetType, object parameter, string language) { return __Interop.ForwardComStubs.Stub_63<global::Windows.UI.Xaml.Data.IValueConverter>(__this, value, targetType, parameter, language, 7); }
        }
    }

    static partial class IPropertyChangedEventArgs__Impl
    {
        internal static class Stubs
        {
            /// <summary>
            /// PropertyName is the only getter forwarded here, read from slot 6 through the string
            /// routine Stub_1.
            /// </summary>
            internal static string get_PropertyName(__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.UI.Xaml.Data.IPropertyChangedEventArgs>(__this, 6); }
        }
    }

    static partial class IPropertyChangedEventArgsFactory__Impl
    {
        internal static class Stubs
        {
            /// <summary>
            /// Like the collection event-args factory, creation is slot 6: name and outer go in,
            /// inner comes back through the out parameter, and the IntPtr result is passed back
            /// unchanged.
            /// </summary>
            internal static IntPtr CreateInstance(__ComObject __this, string name, IntPtr outer, out IntPtr inner) { return __Interop.ForwardComStubs.Stub_64<global::Windows.UI.Xaml.Data.IPropertyChangedEventArgsFactory>(__this, name, outer, out inner, 6); }
        }
    }
}
