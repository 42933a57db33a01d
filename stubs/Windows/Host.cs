// Stand-in for the Windows host: points a library's DllImports (combase, oleaut32, the api-set DLLs, [MRT], *)
// at the native stand-in libwinhost.so, and hands out native objects as a WinRT API would.
using global::System;
using global::System.IO;
using global::System.Reflection;
using global::System.Runtime.InteropServices;

namespace StandIn
{
    public static unsafe class Host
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
    }
}
