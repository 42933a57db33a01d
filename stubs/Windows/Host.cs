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
    }
}
