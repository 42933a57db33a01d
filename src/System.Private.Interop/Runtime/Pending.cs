// Parts of the runtime that later jobs fill in (see ../shared/DESIGN.md): declared here with the members
// their callers use, so that all of src/ builds; each throws NotImplementedException until its job lands.
using global::System;
using global::Windows.Foundation;

namespace System.Runtime.InteropServices.WindowsRuntime
{
    /// <summary>A .NET value boxed for WinRT as an IPropertyValue (job 5).</summary>
    public partial class PropertyValueImpl : IPropertyValue
    {
        protected object m_data;
        protected short m_type;

        internal PropertyValueImpl(object data, int type)
        {
            Initialize(data, type);
        }

        public virtual void Initialize(object val, int type)
        {
            m_data = val;
            m_type = (short)type;
        }

        public PropertyType Type { get { return (PropertyType)m_type; } }
        public bool IsNumericScalar { get { throw new NotImplementedException(); } }
        public byte GetUInt8() { throw new NotImplementedException(); }
        public short GetInt16() { throw new NotImplementedException(); }
        public ushort GetUInt16() { throw new NotImplementedException(); }
        public int GetInt32() { throw new NotImplementedException(); }
        public uint GetUInt32() { throw new NotImplementedException(); }
        public long GetInt64() { throw new NotImplementedException(); }
        public ulong GetUInt64() { throw new NotImplementedException(); }
        public float GetSingle() { throw new NotImplementedException(); }
        public double GetDouble() { throw new NotImplementedException(); }
        public char GetChar16() { throw new NotImplementedException(); }
        public bool GetBoolean() { throw new NotImplementedException(); }
        public string GetString() { throw new NotImplementedException(); }
        public Guid GetGuid() { throw new NotImplementedException(); }
        public DateTimeOffset GetDateTime() { throw new NotImplementedException(); }
        public TimeSpan GetTimeSpan() { throw new NotImplementedException(); }
        public Point GetPoint() { throw new NotImplementedException(); }
        public Size GetSize() { throw new NotImplementedException(); }
        public Rect GetRect() { throw new NotImplementedException(); }
        public void GetUInt8Array(out byte[] value) { throw new NotImplementedException(); }
        public void GetInt16Array(out short[] value) { throw new NotImplementedException(); }
        public void GetUInt16Array(out ushort[] value) { throw new NotImplementedException(); }
        public void GetInt32Array(out int[] value) { throw new NotImplementedException(); }
        public void GetUInt32Array(out uint[] value) { throw new NotImplementedException(); }
        public void GetInt64Array(out long[] value) { throw new NotImplementedException(); }
        public void GetUInt64Array(out ulong[] value) { throw new NotImplementedException(); }
        public void GetSingleArray(out float[] value) { throw new NotImplementedException(); }
        public void GetDoubleArray(out double[] value) { throw new NotImplementedException(); }
        public void GetChar16Array(out char[] value) { throw new NotImplementedException(); }
        public void GetBooleanArray(out bool[] value) { throw new NotImplementedException(); }
        public void GetStringArray(out string[] value) { throw new NotImplementedException(); }
        public void GetInspectableArray(out object[] value) { throw new NotImplementedException(); }
        public void GetGuidArray(out Guid[] value) { throw new NotImplementedException(); }
        public void GetDateTimeArray(out DateTimeOffset[] value) { throw new NotImplementedException(); }
        public void GetTimeSpanArray(out TimeSpan[] value) { throw new NotImplementedException(); }
        public void GetPointArray(out Point[] value) { throw new NotImplementedException(); }
        public void GetSizeArray(out Size[] value) { throw new NotImplementedException(); }
        public void GetRectArray(out Rect[] value) { throw new NotImplementedException(); }
    }

    /// <summary>Base of the boxes of KeyValuePair and KeyValuePair[] for WinRT (job 5).</summary>
    public abstract class BoxedKeyValuePair
    {
        public abstract object Initialize(object pair);
        public abstract object GetTarget();
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public sealed partial class CLRIKeyValuePairImpl<K, V>
    {
        private global::System.Collections.Generic.KeyValuePair<K, V> _pair;
    }

    public sealed partial class CLRIKeyValuePairArrayImpl<K, V>
    {
        private object _pairs;
    }

    public partial class ReferenceArrayImplBase
    {
        // IIterable<IInspectable>
        private static global::System.Guid IID_IIterableOfObject = new global::System.Guid("092b849b-60b1-52be-a44a-6fe8e933cbe4");
        private global::System.Collections.IList _list;
        private global::System.Collections.Generic.IEnumerable<object> _enumerableOfObject;
    }

    public sealed partial class ReferenceArrayImpl<T>
    {
        private T[] _value;
        private bool m_unboxed;
    }

    /// <summary>An IList exposed to WinRT as IBindableVector (job 3).</summary>
    internal static class IBindableVector_CCWAdapter
    {
        internal static object GetAt(global::System.Collections.IList list, uint index) { throw new NotImplementedException(); }
        internal static uint get_Size(global::System.Collections.IList list) { throw new NotImplementedException(); }
        internal static global::Windows.UI.Xaml.Interop.IBindableVectorView GetView(global::System.Collections.IList list) { throw new NotImplementedException(); }
        internal static bool IndexOf(global::System.Collections.IList list, object value, out uint index) { throw new NotImplementedException(); }
        internal static void SetAt(global::System.Collections.IList list, uint index, object value) { throw new NotImplementedException(); }
        internal static void InsertAt(global::System.Collections.IList list, uint index, object value) { throw new NotImplementedException(); }
        internal static void RemoveAt(global::System.Collections.IList list, uint index) { throw new NotImplementedException(); }
        internal static void Append(global::System.Collections.IList list, object value) { throw new NotImplementedException(); }
        internal static void RemoveAtEnd(global::System.Collections.IList list) { throw new NotImplementedException(); }
        internal static void Clear(global::System.Collections.IList list) { throw new NotImplementedException(); }
    }

    /// <summary>An IEnumerable exposed to WinRT as IBindableIterable (job 3).</summary>
    internal static class IBindableIterable_CCWAdapter
    {
        internal static global::Windows.UI.Xaml.Interop.IBindableIterator First(global::System.Collections.IEnumerable enumerable) { throw new NotImplementedException(); }
    }

    /// <summary>An INotifyCollectionChanged exposed to WinRT (job 7).</summary>
    internal static class INotifyCollectionChanged_CCWAdapter
    {
        internal static EventRegistrationToken add_CollectionChanged(global::System.Collections.Specialized.INotifyCollectionChanged target, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler handler) { throw new NotImplementedException(); }
        internal static void remove_CollectionChanged(global::System.Collections.Specialized.INotifyCollectionChanged target, EventRegistrationToken token) { throw new NotImplementedException(); }
    }

    /// <summary>A .NET enumerator exposed to WinRT as IIterator&lt;T&gt; (job 3).</summary>
    internal sealed class IIteratorOfT_PrivateCCWAdapter<T>
    {
        internal IIteratorOfT_PrivateCCWAdapter(global::System.Collections.Generic.IEnumerator<T> enumerator) { throw new NotImplementedException(); }
    }

    /// <summary>Count of a WinRT vector view read as a .NET read-only collection (job 2).</summary>
    internal abstract class IReadOnlyCollectionAdapter
    {
        internal abstract int Count { get; }
    }

    /// <summary>Enumeration of WinRT iterables and views of reference types (job 2).</summary>
    internal sealed class IIterableSharedReferenceTypesDynamicAdapter<T>
    {
    }

    internal sealed class IVectorViewSharedReferenceTypesDynamicAdapter<T>
    {
    }
}

namespace System.Runtime.InteropServices
{
    /// <summary>Windows.Foundation.Uri's IUriRuntimeClass (job 7).</summary>
    [Guid("9e365e57-48b2-4160-956f-c7385120bbfc")]
    internal interface IUriRuntimeClass
    {
    }

    /// <summary>Windows.Foundation.Uri's IUriRuntimeClassFactory (job 7).</summary>
    [Guid("44a9796f-723e-4fdf-a218-033e75b0c084")]
    internal interface IUriRuntimeClassFactory
    {
    }

    public static unsafe partial class McgMarshal
    {
        /// <summary>The .NET target of one of our CCWs (job 3).</summary>
        public static object ThisPointerToTargetObject(IntPtr pUnk) { throw new NotImplementedException(); }

        // No CCW exists until job 3 makes them.
        private static bool TryGetCcwTarget(IntPtr pComItf, out object target)
        {
            target = null;
            return false;
        }

        private static IntPtr GetCcwForObject(object obj, RuntimeTypeHandle interfaceType) { throw new NotImplementedException(); }

        public static IntPtr DelegateToComInterface(Delegate del, RuntimeTypeHandle interfaceType) { throw new NotImplementedException(); }

        /// <summary>An adapter that enumerates or counts an RCW as another interface (job 2).</summary>
        public static object GetDynamicAdapter(__ComObject obj, RuntimeTypeHandle requestedType, RuntimeTypeHandle targetType) { throw new NotImplementedException(); }

        /// <summary>The .NET object for an IInspectable pointer; IPropertyValue unboxing comes with job 5.</summary>
        public static object IInspectableToObject(IntPtr pInspectable)
        {
            return ComInterfaceToObject(pInspectable, typeof(__com_IInspectable).TypeHandle);
        }

        /// <summary>An IInspectable pointer for a .NET object, AddRef'd; boxing of strings and scalars comes with job 5.</summary>
        public static IntPtr ObjectToIInspectable(object obj)
        {
            return ObjectToComInterface(obj, typeof(__com_IInspectable).TypeHandle);
        }

        public static __ComObject GetActivationFactory(string typeName, RuntimeTypeHandle factoryInterface) { throw new NotImplementedException(); } // job 7

        public static void SaveLastWin32Error()
        {
            Marshal.SetLastPInvokeError(Marshal.GetLastSystemError());
        }

        public static void WideCharArrayToAnsiCharArray(char[] managedArray, byte* pNative, bool bestFit, bool throwOnUnmappableChar) { throw new NotImplementedException(); } // job 8

        public static void UnicodeStringToStringBuilder(ushort* newBuffer, global::System.Text.StringBuilder stringBuilder)
        {
            stringBuilder.Clear();
            if (newBuffer != null)
                stringBuilder.Append(new string((char*)newBuffer));
        }

        public static T GetCurrentCalleeDelegate<T>() where T : class { throw new NotImplementedException(); } // job 8

        public static IntPtr GetCurrentCalleeOpenStaticDelegateFunctionPointer() { throw new NotImplementedException(); } // job 8
    }
}

namespace System.Runtime.InteropServices.ComTypes
{
    /// <summary>Marshalling of STATSTG (job 6).</summary>
    internal static class STATSTG__System_Private_Interop__Impl
    {
        internal struct UnsafeType
        {
        }

        internal static void Marshal__UnsafeToSafe(ref UnsafeType unsafeValue, out STATSTG safeValue) { throw new NotImplementedException(); }

        internal static void Cleanup__Unsafe(ref UnsafeType unsafeValue) { throw new NotImplementedException(); }
    }
}

namespace __Interop
{
    internal static unsafe class Intrinsics
    {
        internal static void StdCall__92(IntPtr pfn, void* sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, void* filterData, IntPtr callbackContext)
        {
            ((delegate* unmanaged<void*, int, byte, ulong, ulong, void*, IntPtr, void>)pfn)(sourceId, isEnabled, level, matchAnyKeywords, matchAllKeywords, filterData, callbackContext);
        }

        internal static void Call__93(IntPtr pfn, ref Guid sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, global::Interop.mincore.EVENT_FILTER_DESCRIPTOR* filterData, IntPtr callbackContext)
        {
            ((delegate*<ref Guid, int, byte, ulong, ulong, global::Interop.mincore.EVENT_FILTER_DESCRIPTOR*, IntPtr, void>)pfn)(ref sourceId, isEnabled, level, matchAnyKeywords, matchAllKeywords, filterData, callbackContext);
        }
    }
}

namespace Windows.Foundation
{
    public static partial class IPropertyValue__Impl
    {
        // The array getters of an IPropertyValue RCW (job 5).
        public static partial class Stubs
        {
            public static void GetUInt8Array(global::System.__ComObject __this, out byte[] value) { throw new NotImplementedException(); }
            public static void GetInt16Array(global::System.__ComObject __this, out short[] value) { throw new NotImplementedException(); }
            public static void GetUInt16Array(global::System.__ComObject __this, out ushort[] value) { throw new NotImplementedException(); }
            public static void GetInt32Array(global::System.__ComObject __this, out int[] value) { throw new NotImplementedException(); }
            public static void GetUInt32Array(global::System.__ComObject __this, out uint[] value) { throw new NotImplementedException(); }
            public static void GetInt64Array(global::System.__ComObject __this, out long[] value) { throw new NotImplementedException(); }
            public static void GetUInt64Array(global::System.__ComObject __this, out ulong[] value) { throw new NotImplementedException(); }
            public static void GetSingleArray(global::System.__ComObject __this, out float[] value) { throw new NotImplementedException(); }
            public static void GetDoubleArray(global::System.__ComObject __this, out double[] value) { throw new NotImplementedException(); }
            public static void GetChar16Array(global::System.__ComObject __this, out char[] value) { throw new NotImplementedException(); }
            public static void GetBooleanArray(global::System.__ComObject __this, out bool[] value) { throw new NotImplementedException(); }
            public static void GetStringArray(global::System.__ComObject __this, out string[] value) { throw new NotImplementedException(); }
            public static void GetInspectableArray(global::System.__ComObject __this, out object[] value) { throw new NotImplementedException(); }
            public static void GetGuidArray(global::System.__ComObject __this, out global::System.Guid[] value) { throw new NotImplementedException(); }
            public static void GetDateTimeArray(global::System.__ComObject __this, out global::System.DateTimeOffset[] value) { throw new NotImplementedException(); }
            public static void GetTimeSpanArray(global::System.__ComObject __this, out global::System.TimeSpan[] value) { throw new NotImplementedException(); }
            public static void GetPointArray(global::System.__ComObject __this, out global::Windows.Foundation.Point[] value) { throw new NotImplementedException(); }
            public static void GetSizeArray(global::System.__ComObject __this, out global::Windows.Foundation.Size[] value) { throw new NotImplementedException(); }
            public static void GetRectArray(global::System.__ComObject __this, out global::Windows.Foundation.Rect[] value) { throw new NotImplementedException(); }
        }
    }
}

namespace System.Runtime.InteropServices.ComTypes
{
    internal static partial class IBindCtx__System_Private_Interop__Impl
    {
        // The object parameters of a bind context (job 6).
        internal static partial class Stubs
        {
            internal static void RegisterObjectParam(global::System.__ComObject __this, string pszKey, object punk) { throw new NotImplementedException(); }
            internal static void GetObjectParam(global::System.__ComObject __this, string pszKey, out object ppunk) { throw new NotImplementedException(); }
            internal static int RevokeObjectParam(global::System.__ComObject __this, string pszKey) { throw new NotImplementedException(); }
        }
    }
}
