/*
 * Maps each managed interface and delegate type that this library marshals to what interop needs
 * for it, through calls to McgTypeTable made in a single method. The nested sealed classes add no
 * members. Each one only turns a generated Dispatcher into a concrete class that can be
 * constructed: the lambdas passed to Register build it on demand, or RegisterGeneric receives it
 * as an open generic definition. Registrations take four shapes: a factory only, a factory plus a
 * vtable getter, a null factory with a vtable getter, or a type with only a null factory.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace Mcg
{
    public static partial class StartupCodeTrigger
    {
        // The concrete RCW class of each Dispatcher.
        private sealed class IList_A_int_V__RCW : global::System.Collections.Generic.IList_A_int_V___Impl.Dispatcher { }
        private sealed class IList_A_ushort_V__RCW : global::System.Collections.Generic.IList_A_ushort_V___Impl.Dispatcher { }
        private sealed class IList_A__s_Exception_V__RCW : global::System.Collections.Generic.IList_A__s_Exception_V___Impl.Dispatcher { }
        private sealed class IBindCtx__System_Private_Interop_RCW : global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Dispatcher { }
        private sealed class IRunningObjectTable__System_Private_Interop_RCW : global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable__System_Private_Interop__Impl.Dispatcher { }
        private sealed class IMoniker__System_Private_Interop_RCW : global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Dispatcher { }
        private sealed class IStream__System_Private_Interop_RCW : global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Dispatcher { }
        private sealed class IEnumMoniker__System_Private_Interop_RCW : global::System.Runtime.InteropServices.ComTypes.IEnumMoniker__System_Private_Interop__Impl.Dispatcher { }
        private sealed class IEnumString__System_Private_Interop_RCW : global::System.Runtime.InteropServices.ComTypes.IEnumString__System_Private_Interop__Impl.Dispatcher { }
        private sealed class IPropertyValue_RCW : global::Windows.Foundation.IPropertyValue__Impl.Dispatcher { }
        private sealed class IStringable_RCW : global::Windows.Foundation.IStringable__Impl.Dispatcher { }
        private sealed class IBindableIterator_RCW : global::Windows.UI.Xaml.Interop.IBindableIterator__Impl.Dispatcher { }
        private sealed class IBindableVectorView_RCW : global::Windows.UI.Xaml.Interop.IBindableVectorView__Impl.Dispatcher { }
        private sealed class INotifyCollectionChangedEventArgs_RCW : global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs__Impl.Dispatcher { }
        private sealed class INotifyCollectionChangedEventArgsFactory_RCW : global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgsFactory__Impl.Dispatcher { }
        private sealed class ICustomProperty_RCW : global::Windows.UI.Xaml.Data.ICustomProperty__Impl.Dispatcher { }
        private sealed class IValueConverter_RCW : global::Windows.UI.Xaml.Data.IValueConverter__Impl.Dispatcher { }
        private sealed class IPropertyChangedEventArgs_RCW : global::Windows.UI.Xaml.Data.IPropertyChangedEventArgs__Impl.Dispatcher { }
        private sealed class IPropertyChangedEventArgsFactory_RCW : global::Windows.UI.Xaml.Data.IPropertyChangedEventArgsFactory__Impl.Dispatcher { }
        /// <summary>
        /// The RCW classes for the WinRT IKeyValuePair&lt;K, V&gt; registrations derive from
        /// Dispatchers nested under System.Collections.Generic.KeyValuePair_..._Impl. Their class
        /// names therefore follow KeyValuePair, not the interface they are registered for.
        /// </summary>
        private sealed class KeyValuePair_A_int_j_int_V__RCW : global::System.Collections.Generic.KeyValuePair_A_int_j_int_V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A_string_j_string_V__RCW : global::System.Collections.Generic.KeyValuePair_A_string_j_string_V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A_ulong_j_string_V__RCW : global::System.Collections.Generic.KeyValuePair_A_ulong_j_string_V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A__o__j_int_V__RCW : global::System.Collections.Generic.KeyValuePair_A__o__j_int_V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A_int_j_string_V__RCW : global::System.Collections.Generic.KeyValuePair_A_int_j_string_V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A_string_j__s_Type_V__RCW : global::System.Collections.Generic.KeyValuePair_A_string_j__s_Type_V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A__s_Type_j__o__V__RCW : global::System.Collections.Generic.KeyValuePair_A__s_Type_j__o__V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A_char_j_string_V__RCW : global::System.Collections.Generic.KeyValuePair_A_char_j_string_V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A_string_j_int_V__RCW : global::System.Collections.Generic.KeyValuePair_A_string_j_int_V___Impl.Dispatcher { }
        private sealed class KeyValuePair_A_int_j__o__V__RCW : global::System.Collections.Generic.KeyValuePair_A_int_j__o__V___Impl.Dispatcher { }
        private sealed class IList_RCW : global::System.Collections.IList__Impl.Dispatcher { }
        private sealed class IAsyncAction_RCW : global::Windows.Foundation.IAsyncAction__Impl.Dispatcher { }
        private sealed class IEnumerable_RCW : global::System.Collections.IEnumerable__Impl.Dispatcher { }
        private sealed class IReadOnlyList_A__sc_IEnumerable_V__RCW : global::System.Collections.Generic.IReadOnlyList_A__sc_IEnumerable_V___Impl.Dispatcher { }
        private sealed class IReadOnlyList_A__scg_IEnumerable_A_char_V__V__RCW : global::System.Collections.Generic.IReadOnlyList_A__scg_IEnumerable_A_char_V__V___Impl.Dispatcher { }
        /// <summary>
        /// These three are open generic classes. They are passed to RegisterGeneric as
        /// typeof(X&lt;&gt;) definitions instead of being built by a lambda, so one declaration is
        /// given for all element types.
        /// </summary>
        private sealed class IEnumerable_RCW<T> : global::System.Collections.Generic.IEnumerable__Impl<T>.Dispatcher { }
        private sealed class IReadOnlyList_RCW<T> : global::System.Collections.Generic.IReadOnlyList__Impl<T>.Dispatcher { }
        private sealed class IIterator_RCW<T> : global::Windows.Foundation.Collections.IIterator__Impl<T>.Dispatcher { }

        /// <summary>Fills the interop type table: each interface the library marshals, its RCW class and, for one
        /// that .NET objects are exposed through, its CCW vtable.</summary>
        static partial void InternalInitialize();

        /// <summary>
        /// This is the implementing part of the partial method. Because a body exists, calls to
        /// InternalInitialize are compiled in rather than removed. Each lambda below allocates a
        /// new RCW object every time it is invoked, and nothing here caches an instance.
        /// </summary>
        static partial void InternalInitialize()
        {
            // Closed IList<T> registrations that supply an RCW class and no vtable getter. Each
            // closed type is its own key, so IList<int> and IList<ushort> need separate calls.
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<int>), () => new IList_A_int_V__RCW());
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<ushort>), () => new IList_A_ushort_V__RCW());
            // McgElementMarshaller treats Exception specially: an element takes 4 bytes holding
            // its HResult. Writing null stores 0, and reading 0 gives null rather than an
            // exception object.
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<global::System.Exception>), () => new IList_A__s_Exception_V__RCW());
            // The classic COM interfaces from ComTypes pass only a factory. No vtable getter is
            // given, so this method registers no CCW vtable for them.
            McgTypeTable.Register(typeof(global::System.Runtime.InteropServices.ComTypes.IBindCtx), () => new IBindCtx__System_Private_Interop_RCW());
            McgTypeTable.Register(typeof(global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable), () => new IRunningObjectTable__System_Private_Interop_RCW());
            McgTypeTable.Register(typeof(global::System.Runtime.InteropServices.ComTypes.IMoniker), () => new IMoniker__System_Private_Interop_RCW());
            McgTypeTable.Register(typeof(global::System.Runtime.InteropServices.ComTypes.IStream), () => new IStream__System_Private_Interop_RCW());
            McgTypeTable.Register(typeof(global::System.Runtime.InteropServices.ComTypes.IEnumMoniker), () => new IEnumMoniker__System_Private_Interop_RCW());
            McgTypeTable.Register(typeof(global::System.Runtime.InteropServices.ComTypes.IEnumString), () => new IEnumString__System_Private_Interop_RCW());
            // The third argument is the method group of the generated Vtbl.GetVtable. Among the
            // WinRT interfaces here, only IPropertyValue, IBindableIterator and
            // IBindableVectorView pass it alongside an RCW factory.
            McgTypeTable.Register(typeof(global::Windows.Foundation.IPropertyValue), () => new IPropertyValue_RCW(), global::Windows.Foundation.IPropertyValue__Impl.Vtbl.GetVtable);
            McgTypeTable.Register(typeof(global::Windows.Foundation.IStringable), () => new IStringable_RCW());
            McgTypeTable.Register(typeof(global::Windows.UI.Xaml.Interop.IBindableIterator), () => new IBindableIterator_RCW(), global::Windows.UI.Xaml.Interop.IBindableIterator__Impl.Vtbl.GetVtable);
            McgTypeTable.Register(typeof(global::Windows.UI.Xaml.Interop.IBindableVectorView), () => new IBindableVectorView_RCW(), global::Windows.UI.Xaml.Interop.IBindableVectorView__Impl.Vtbl.GetVtable);
            McgTypeTable.Register(typeof(global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgs), () => new INotifyCollectionChangedEventArgs_RCW());
            McgTypeTable.Register(typeof(global::Windows.UI.Xaml.Interop.INotifyCollectionChangedEventArgsFactory), () => new INotifyCollectionChangedEventArgsFactory_RCW());
            McgTypeTable.Register(typeof(global::Windows.UI.Xaml.Data.ICustomProperty), () => new ICustomProperty_RCW());
            McgTypeTable.Register(typeof(global::Windows.UI.Xaml.Data.IValueConverter), () => new IValueConverter_RCW());
            McgTypeTable.Register(typeof(global::Windows.UI.Xaml.Data.IPropertyChangedEventArgs), () => new IPropertyChangedEventArgs_RCW());
            McgTypeTable.Register(typeof(global::Windows.UI.Xaml.Data.IPropertyChangedEventArgsFactory), () => new IPropertyChangedEventArgsFactory_RCW());
            // The key and value types in each IKeyValuePair registration must match the suffix of
            // the RCW class exactly. For example, IKeyValuePair<int, string> pairs with
            // KeyValuePair_A_int_j_string_V__RCW, not with the int/int class above it.
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<int, int>), () => new KeyValuePair_A_int_j_int_V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<string, string>), () => new KeyValuePair_A_string_j_string_V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<ulong, string>), () => new KeyValuePair_A_ulong_j_string_V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<object, int>), () => new KeyValuePair_A__o__j_int_V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<int, string>), () => new KeyValuePair_A_int_j_string_V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<string, global::System.Type>), () => new KeyValuePair_A_string_j__s_Type_V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<global::System.Type, object>), () => new KeyValuePair_A__s_Type_j__o__V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<char, string>), () => new KeyValuePair_A_char_j_string_V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<string, int>), () => new KeyValuePair_A_string_j_int_V__RCW());
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<int, object>), () => new KeyValuePair_A_int_j__o__V__RCW());
            // IKeyValuePair<string, object> and IKeyValuePair<string, ulong> pass a null factory
            // and a vtable getter. The table therefore gets a vtable for them but no RCW class
            // from this method.
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<string, object>), null, global::System.Collections.Generic.KeyValuePair_A_string_j__o__V___Impl.Vtbl.GetVtable);
            McgTypeTable.Register(typeof(global::Windows.Foundation.Collections.IKeyValuePair<string, ulong>), null, global::System.Collections.Generic.KeyValuePair_A_string_j_ulong_V___Impl.Vtbl.GetVtable);
            McgTypeTable.Register(typeof(global::Windows.Foundation.IAsyncAction), () => new IAsyncAction_RCW());
            // AsyncActionCompletedHandler and NotifyCollectionChangedEventHandler are delegates,
            // yet they go through Register rather than RegisterDelegate, with a null factory and a
            // vtable getter. The INotifyCollectionChanged interface between them is registered the
            // same way.
            McgTypeTable.Register(typeof(global::Windows.Foundation.AsyncActionCompletedHandler), null, global::Windows.Foundation.AsyncActionCompletedHandler__Impl.Vtbl.GetVtable);
            McgTypeTable.Register(typeof(global::System.Collections.Specialized.INotifyCollectionChanged), null, global::System.Collections.Specialized.INotifyCollectionChanged__Impl.Vtbl.GetVtable);
            McgTypeTable.Register(typeof(global::System.Collections.Specialized.NotifyCollectionChangedEventHandler), null, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler__Impl.Vtbl.GetVtable);
            // The non-generic IList and IEnumerable each pass both an RCW factory and a vtable
            // getter.
            McgTypeTable.Register(typeof(global::System.Collections.IList), () => new IList_RCW(), global::System.Collections.IList__Impl.Vtbl.GetVtable);
            McgTypeTable.Register(typeof(global::System.Collections.IEnumerable), () => new IEnumerable_RCW(), global::System.Collections.IEnumerable__Impl.Vtbl.GetVtable);
            // These two closed IReadOnlyList<T> types get their own RCW classes, even though the
            // open IReadOnlyList<> is also registered below. Each is keyed by its exact element
            // type.
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IReadOnlyList<global::System.Collections.IEnumerable>), () => new IReadOnlyList_A__sc_IEnumerable_V__RCW());
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IEnumerable<char>>), () => new IReadOnlyList_A__scg_IEnumerable_A_char_V__V__RCW());

            // The delegates that cross as native function pointers.
            McgTypeTable.RegisterDelegate(typeof(global::Interop.mincore.EtwEnableCallback), typeof(global::Interop_mincore_EtwEnableCallback__System_Diagnostics_Tracing__Impl));

            // The generic WinRT collections of any element type: IIterable<T>, IVectorView<T>, IIterator<T>.
            McgTypeTable.RegisterGeneric(typeof(global::System.Collections.Generic.IEnumerable<>), typeof(IEnumerable_RCW<>), global::System.Collections.Generic.IEnumerable__Impl.Vtbl.GetVtable);
            // Unlike IEnumerable<> and IIterator<>, the open IReadOnlyList<> passes null for the
            // vtable getter, so only its RCW class definition is supplied.
            McgTypeTable.RegisterGeneric(typeof(global::System.Collections.Generic.IReadOnlyList<>), typeof(IReadOnlyList_RCW<>), null);
            McgTypeTable.RegisterGeneric(typeof(global::Windows.Foundation.Collections.IIterator<>), typeof(IIterator_RCW<>), global::Windows.Foundation.Collections.IIterator__Impl.Vtbl.GetVtable);

            // Vectors that src/ reaches through the public static RCWAdapters only: their IID, no RCW class.
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<sbyte>), null);
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<short>), null);
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<uint>), null);
            // McgElementMarshaller handles bool apart from other value types. It crosses as one
            // byte: any nonzero byte reads as true, and writing stores 1 or 0.
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<bool>), null);
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<byte>), null);
            // char gets no special case in McgElementMarshaller. As a value type it is copied as
            // is, taking Unsafe.SizeOf<char>() = 2 bytes.
            McgTypeTable.Register(typeof(global::System.Collections.Generic.IList<char>), null);
        }
    }
}
