// Stand-in for the Windows.UI.Xaml.Interop and Windows.UI.Xaml.Data types of Windows.winmd:
// only the members that src/ uses, with the real IIDs.
using global::System;
using global::System.Runtime.InteropServices;

namespace Windows.UI.Xaml.Interop
{
    [Guid("6a1d6c07-076d-49f2-8314-f52c9c9a8331")]
    public interface IBindableIterator
    {
        object Current { get; }
        bool HasCurrent { get; }
        bool MoveNext();
    }

    [Guid("346dd6e7-976e-4bc3-815d-ece243bc0f33")]
    public interface IBindableVectorView : global::System.Collections.IEnumerable
    {
        object GetAt(uint index);
        uint Size { get; }
        bool IndexOf(object value, out uint index);
    }

    [Guid("4cf68d33-e3f2-4964-b85e-945b4f7e2f21")]
    public interface INotifyCollectionChangedEventArgs
    {
        global::System.Collections.Specialized.NotifyCollectionChangedAction Action { get; }
        global::System.Collections.IList NewItems { get; }
        global::System.Collections.IList OldItems { get; }
        int NewStartingIndex { get; }
        int OldStartingIndex { get; }
    }

    [Guid("b30c3e3a-df8d-44a5-9a38-7ac0d08ce63d")]
    public interface INotifyCollectionChangedEventArgsFactory
    {
        IntPtr CreateInstanceWithAllParameters(global::System.Collections.Specialized.NotifyCollectionChangedAction action, global::System.Collections.IList newItems, global::System.Collections.IList oldItems, int newIndex, int oldIndex, IntPtr outer, out IntPtr inner);
    }
}

namespace Windows.UI.Xaml.Data
{
    [Guid("30da92c0-23e8-42a0-ae7c-734a0e5d2782")]
    public interface ICustomProperty
    {
        global::System.Type Type { get; }
        string Name { get; }
        object GetValue(object target);
        void SetValue(object target, object value);
        object GetIndexedValue(object target, object index);
        void SetIndexedValue(object target, object value, object index);
        bool CanWrite { get; }
        bool CanRead { get; }
    }

    [Guid("e6f2fef0-0712-487f-b313-f300b8d79aa1")]
    public interface IValueConverter
    {
        object Convert(object value, global::System.Type targetType, object parameter, string language);
        object ConvertBack(object value, global::System.Type targetType, object parameter, string language);
    }

    [Guid("4f33a9a0-5cf4-47a4-b16f-d7faaf17457e")]
    public interface IPropertyChangedEventArgs
    {
        string PropertyName { get; }
    }

    [Guid("6dcc9c03-e0c7-4eee-8ea9-37e3406eeb1c")]
    public interface IPropertyChangedEventArgsFactory
    {
        IntPtr CreateInstance(string name, IntPtr outer, out IntPtr inner);
    }
}
