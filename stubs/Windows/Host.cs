// Stand-in for the Windows host: points a library's DllImports (combase, oleaut32, the api-set DLLs, [MRT], *)
// at the native stand-in libwinhost.so, and hands out native objects as a WinRT API would.
using global::System;
using global::System.IO;
using global::System.Reflection;
using global::System.Runtime.InteropServices;

namespace StandIn
{
    public static unsafe partial class Host
    {
        const string Native = "winhost";
        static IntPtr s_handle;
        static readonly object s_lock = new object();
        static readonly global::System.Collections.Generic.HashSet<Assembly> s_attached = new global::System.Collections.Generic.HashSet<Assembly>();

        /// <summary>Resolves every DllImport of <paramref name="assembly"/> to the native host stand-in.</summary>
        public static void Attach(Assembly assembly)
        {
            lock (s_lock)
            {
                if (s_handle == IntPtr.Zero)
                    s_handle = NativeLibrary.Load(Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "libwinhost.so"));
                if (s_attached.Add(assembly))
                    NativeLibrary.SetDllImportResolver(assembly, (name, asm, path) => s_handle);
            }
        }

        [DllImport(Native)] static extern int StandIn_CreateVector(byte* elementSignature, void* items, uint count, IntPtr* vector);
        [DllImport(Native)] static extern uint StandIn_ReadVector(IntPtr vector, void* items, uint capacity);
        [DllImport(Native)] static extern uint StandIn_Release(IntPtr unknown);
        [DllImport(Native)] static extern int StandIn_CreatePropertyValue(int type, void* items, uint count, IntPtr* value);
        [DllImport(Native)] static extern int StandIn_ReadPropertyValue(IntPtr inspectable, int kind, int* type, uint* count, void** data);
        [DllImport(Native)] static extern int StandIn_CreateBindableVector(IntPtr* items, uint count, IntPtr* vector);
        [DllImport(Native)] static extern int StandIn_CreateIterableView(int char16Iterables, IntPtr* items, uint count, IntPtr* view);
        [DllImport(Native)] static extern int StandIn_DriveBindableVector(IntPtr list, char* report, uint capacity);
        [DllImport(Native)] static extern int StandIn_DriveBindableIterable(IntPtr iterable, char* report, uint capacity);
        [DllImport(Native)] static extern int StandIn_DriveIterable(IntPtr iterable, int elementKind, char* report, uint capacity);
        [DllImport(Native)] static extern int StandIn_CreateKeyValuePair(byte* keyType, void* key, byte* valueType, void* value, IntPtr* pair);
        [DllImport(Native)] static extern int StandIn_ReadKeyValuePairs(IntPtr inspectable, int uint64Values, char* report, uint capacity);
        [DllImport(Native)] static extern void CoTaskMemFree(void* p);
        [DllImport(Native)] static extern char* WindowsGetStringRawBuffer(IntPtr hstring, uint* length);
        [DllImport(Native)] static extern int WindowsDeleteString(IntPtr hstring);

        /// <summary>A new native IVector&lt;T&gt; (also IIterable&lt;T&gt;) holding <paramref name="items"/>; the element
        /// type by its WinRT signature (i4, u2, struct(Windows.Foundation.HResult;i4), i1, i2, u4, b1, u1, c2).
        /// Returns its IVector pointer, which the caller owns.</summary>
        public static IntPtr CreateVector<T>(string elementSignature, params T[] items) where T : unmanaged
        {
            byte[] sig = global::System.Text.Encoding.UTF8.GetBytes(elementSignature + "\0");
            IntPtr vector;
            fixed (byte* pSig = sig)
            fixed (T* pItems = items)
            {
                int hr = StandIn_CreateVector(pSig, pItems, (uint)items.Length, &vector);
                if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            }
            return vector;
        }

        /// <summary>The items a native vector holds now, as the host sees them.</summary>
        public static T[] ReadVector<T>(IntPtr vector) where T : unmanaged
        {
            uint count = StandIn_ReadVector(vector, null, 0);
            T[] items = new T[count];
            fixed (T* pItems = items)
                StandIn_ReadVector(vector, pItems, count);
            return items;
        }

        /// <summary>IUnknown::Release on a native object; returns the remaining count.</summary>
        public static uint Release(IntPtr unknown) => StandIn_Release(unknown);

        /// <summary>A new native Windows.Foundation.PropertyValue of <paramref name="type"/>: a scalar type takes one item,
        /// an array type its items, Empty none. Items as the ABI holds them: bool as byte, DateTime/TimeSpan
        /// as long (100ns units), Inspectable(Array) as IntPtr (AddRef'd by the value). Returns its IInspectable pointer, which the
        /// caller owns.</summary>
        public static IntPtr CreatePropertyValue<T>(global::Windows.Foundation.PropertyType type, params T[] items) where T : unmanaged
        {
            IntPtr value;
            fixed (T* pItems = items)
            {
                int hr = StandIn_CreatePropertyValue((int)type, pItems, (uint)items.Length, &value);
                if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            }
            return value;
        }

        /// <summary>A new native PropertyValue of type String (one item) or StringArray (null and "" are the null HSTRING).
        /// Returns its IInspectable pointer, which the caller owns.</summary>
        public static IntPtr CreatePropertyValue(global::Windows.Foundation.PropertyType type, params string[] items)
        {
            IntPtr[] chars = new IntPtr[items.Length];
            try
            {
                for (int i = 0; i < items.Length; i++)
                    chars[i] = Marshal.StringToHGlobalUni(items[i]);
                IntPtr value;
                fixed (IntPtr* pChars = chars)
                {
                    int hr = StandIn_CreatePropertyValue((int)type, pChars, (uint)items.Length, &value);
                    if (hr < 0) Marshal.ThrowExceptionForHR(hr);
                }
                return value;
            }
            finally
            {
                foreach (IntPtr p in chars)
                    Marshal.FreeHGlobal(p);
            }
        }

        /// <summary>What a WinRT caller reads from a boxed value: QueryInterface for IPropertyValue, its Type, then (unless
        /// <paramref name="kind"/> is Empty) the getter for <paramref name="kind"/>. Returns that HRESULT; <paramref name="items"/>
        /// is null on failure, else the one scalar or the array (empty for Empty). T as in CreatePropertyValue; IntPtrs read
        /// (InspectableArray references, or HSTRINGs) are the caller's.</summary>
        public static int ReadPropertyValue<T>(IntPtr inspectable, global::Windows.Foundation.PropertyType kind,
            out global::Windows.Foundation.PropertyType type, out T[] items) where T : unmanaged
        {
            int hr = Read(inspectable, kind, out type, out uint count, out void* data);
            items = hr < 0 ? null : new ReadOnlySpan<T>(data, (int)count).ToArray();
            CoTaskMemFree(data);
            return hr;
        }

        /// <summary>ReadPropertyValue for String (one item) or StringArray (or Empty): each HSTRING as a string (the null
        /// HSTRING as ""), the HSTRINGs deleted.</summary>
        public static int ReadPropertyValue(IntPtr inspectable, global::Windows.Foundation.PropertyType kind,
            out global::Windows.Foundation.PropertyType type, out string[] items)
        {
            int hr = Read(inspectable, kind, out type, out uint count, out void* data);
            items = hr < 0 ? null : new string[count];
            for (int i = 0; i < items?.Length; i++)
            {
                IntPtr hstring = ((IntPtr*)data)[i];
                uint length;
                char* chars = WindowsGetStringRawBuffer(hstring, &length);
                items[i] = new string(chars, 0, (int)length);
                WindowsDeleteString(hstring);
            }
            CoTaskMemFree(data);
            return hr;
        }

        /// <summary>A new native XAML bindable vector (IBindableVector, also IBindableIterable; GetView gives a live
        /// IBindableVectorView) holding <paramref name="items"/>: IInspectable pointers, null allowed, AddRef'd by the vector.
        /// Returns its IBindableVector pointer, which the caller owns.</summary>
        public static IntPtr CreateBindableVector(params IntPtr[] items)
        {
            IntPtr vector;
            fixed (IntPtr* pItems = items)
            {
                int hr = StandIn_CreateBindableVector(pItems, (uint)items.Length, &vector);
                if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            }
            return vector;
        }

        /// <summary>A new native IVectorView&lt;X&gt; (also IIterable&lt;X&gt;) of <paramref name="items"/>, X being
        /// IIterable&lt;Char16&gt; if <paramref name="char16Iterables"/>, else IBindableIterable. Each item (not null) is
        /// QueryInterface'd for X and kept; throws with the HRESULT of the first that fails. Returns its IVectorView
        /// pointer, which the caller owns.</summary>
        public static IntPtr CreateIterableView(bool char16Iterables, params IntPtr[] items)
        {
            IntPtr view;
            fixed (IntPtr* pItems = items)
            {
                int hr = StandIn_CreateIterableView(char16Iterables ? 1 : 0, pItems, (uint)items.Length, &view);
                if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            }
            return view;
        }

        /// <summary>What XAML does with an IList it is handed as IBindableVector (reads, IndexOf, edits, out-of-range
        /// calls, its view, its iterator). Returns the report, e.g. for a list of "a", 1, "b":
        /// size=3;items=a,1,b;past=8000000B;indexof=1:2;insertpast=8000000B;removepast=8000000B;view=3:A,7,1;viewpast=8000000B;viewindexof=0:0;iter=A,7,1
        /// (items as text: null, a boxed String's text, a boxed Int32, else ?). Throws on the first failing call
        /// that should succeed.</summary>
        public static string DriveBindableVector(IntPtr list)
        {
            char* report = stackalloc char[ReportCapacity];
            return Report(StandIn_DriveBindableVector(list, report, ReportCapacity), report);
        }

        /// <summary>What XAML does with an IEnumerable it is handed as IBindableIterable: First, then HasCurrent/Current/MoveNext
        /// to the end and Current once more. Returns the report, e.g. iter=x,2;end=8000000B. Throws on the first failing
        /// call that should succeed.</summary>
        public static string DriveBindableIterable(IntPtr iterable)
        {
            char* report = stackalloc char[ReportCapacity];
            return Report(StandIn_DriveBindableIterable(iterable, report, ReportCapacity), report);
        }

        /// <summary>What a WinRT caller does with an IIterable&lt;String&gt; (or IIterable&lt;Int32&gt; if
        /// <paramref name="int32Items"/>): First, Current, MoveNext, GetMany(10), HasCurrent, Current at the end, then a
        /// second First and GetMany(10). Returns the report, e.g. for x,y,z: first=x;next=1;many=2:y,z;has=0;end=8000000B;all=3:x,y,z.
        /// Throws on the first failing call that should succeed.</summary>
        public static string DriveIterable(IntPtr iterable, bool int32Items)
        {
            char* report = stackalloc char[ReportCapacity];
            return Report(StandIn_DriveIterable(iterable, int32Items ? 1 : 0, report, ReportCapacity), report);
        }

        /// <summary>A new native Windows.Foundation.Collections KeyValuePair (an IKeyValuePair&lt;K, V&gt;, as a map's iterator
        /// hands out); the key and value types by name (Int32, UInt64, Char16, String, Object, Type), one of the twelve pairs
        /// the library knows. <paramref name="key"/> and <paramref name="value"/> as int, ulong, char, string (null allowed),
        /// IntPtr (an IInspectable pointer or zero, AddRef'd by the pair) or, for Type, a (name, kind) ValueTuple&lt;string, int&gt;.
        /// Returns its IInspectable pointer, which the caller owns.</summary>
        public static IntPtr CreateKeyValuePair(string keyType, object key, string valueType, object value)
        {
            IntPtr* abi = stackalloc IntPtr[4]; // the key at 0, the value at 2, as the native side reads them
            try
            {
                Pack(key, abi);
                Pack(value, abi + 2);
                IntPtr pair;
                fixed (byte* pKeyType = global::System.Text.Encoding.UTF8.GetBytes(keyType + "\0"))
                fixed (byte* pValueType = global::System.Text.Encoding.UTF8.GetBytes(valueType + "\0"))
                {
                    int hr = StandIn_CreateKeyValuePair(pKeyType, abi, pValueType, abi + 2, &pair);
                    if (hr < 0) Marshal.ThrowExceptionForHR(hr);
                }
                return pair;
            }
            finally
            {
                if (key is string || key is ValueTuple<string, int>) Marshal.FreeHGlobal(abi[0]);
                if (value is string || value is ValueTuple<string, int>) Marshal.FreeHGlobal(abi[2]);
            }
        }

        /// <summary>What a WinRT caller does with a .NET key/value pair it is handed, an IKeyValuePair&lt;String, V&gt; (V UInt64
        /// if <paramref name="uint64Values"/>, else Object), or with a boxed InspectableArray of them: reads Key and Value of each.
        /// Returns the report, e.g. a=1,b=null (key=value joined by ','; a UInt64 in decimal, an Object as null, a boxed String's
        /// text, a boxed Int32, else ?). Throws on the first failing call.</summary>
        public static string ReadKeyValuePairs(IntPtr pairOrArray, bool uint64Values)
        {
            char* report = stackalloc char[ReportCapacity];
            return Report(StandIn_ReadKeyValuePairs(pairOrArray, uint64Values ? 1 : 0, report, ReportCapacity), report);
        }

        const int ReportCapacity = 4096;

        static string Report(int hr, char* report)
        {
            if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            return new string(report);
        }

        // A key or value of CreateKeyValuePair as the native side reads it; a string (also a Type's name) in a new HGlobal.
        static void Pack(object item, IntPtr* to)
        {
            switch (item)
            {
                case int i: *(int*)to = i; break;
                case ulong u: *(ulong*)to = u; break;
                case char c: *(char*)to = c; break;
                case IntPtr p: *to = p; break;
                case ValueTuple<string, int> type: to[0] = Marshal.StringToHGlobalUni(type.Item1); *(int*)(to + 1) = type.Item2; break;
                default: *to = Marshal.StringToHGlobalUni((string)item); break;
            }
        }

        static int Read(IntPtr inspectable, global::Windows.Foundation.PropertyType kind, out global::Windows.Foundation.PropertyType type,
            out uint count, out void* data)
        {
            int t;
            uint n;
            void* d;
            int hr = StandIn_ReadPropertyValue(inspectable, (int)kind, &t, &n, &d);
            type = (global::Windows.Foundation.PropertyType)t;
            count = n;
            data = d;
            return hr;
        }

        // ole32 stand-in (stubs/native/ole.cpp): the classic COM API, as declared by Windows.

        /// <summary>CreateBindCtx: a new IBindCtx (bind options cbStruct 16, grfMode STGM_READWRITE), which the caller owns.</summary>
        [DllImport(Native)] public static extern int CreateBindCtx(uint reserved, out IntPtr ppbc);

        /// <summary>CreateItemMoniker: a new item moniker (display name delimiter + item), which the caller owns.</summary>
        [DllImport(Native, CharSet = CharSet.Unicode)] public static extern int CreateItemMoniker(string delimiter, string item, out IntPtr ppmk);

        /// <summary>CreateStreamOnHGlobal: a new empty memory IStream, which the caller owns; <paramref name="hGlobal"/> must be
        /// IntPtr.Zero (else E_INVALIDARG), <paramref name="deleteOnRelease"/> has no effect.</summary>
        [DllImport(Native)] public static extern int CreateStreamOnHGlobal(IntPtr hGlobal, bool deleteOnRelease, out IntPtr ppstm);
    }
}
