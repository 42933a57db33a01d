/*
 * Bridges IPropertyValue across the native boundary in both directions. The Stubs methods call a
 * native object's getter by vtable slot (6 for Type, 7 to 25 for scalars, 26 to 44 for arrays) and
 * turn native results, such as byte booleans, HSTRING handles and file-time longs, into managed
 * values. Vtbl does the reverse. GetVtable builds, once, a table of the UnmanagedCallersOnly __n
 * methods. Each of those finds the managed IPropertyValue behind the native this pointer, calls
 * it, writes the result through the caller's pointer and turns exceptions into HRESULTs. Array
 * results travel in CoTaskMem buffers: ReceiveArray frees what the native side allocated, and the
 * __n array methods allocate buffers and leave them to their caller unless they fail.
 */
using global::System;
using global::System.Runtime;
using global::System.Diagnostics;
using global::System.Reflection;
using global::System.Runtime.CompilerServices;

using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Runtime.InteropServices.WindowsRuntime;

using global::Windows.Foundation;
using global::Windows.Foundation.Collections;

using global::Windows.UI.Xaml;
using global::Windows.UI.Xaml.Interop;

using global::__Interop;

#pragma warning disable 436
[assembly: InternalsVisibleTo("App")]
#pragma warning restore 436


namespace Windows.Foundation
{
    #region Public projected interfaces

    #endregion

    #region Public type mappings

    #endregion

    #region internal managed interfaces

    #endregion

    #region internal projected delegates

    #endregion

    #region internal type mappings
    #endregion

    #region internal projected types


    public static partial class IPropertyValue__Impl
    {

        #region Public API
        #endregion
        public static partial class Stubs
        {
            /// <summary>
            /// Slot 6 follows the six IInspectable entries of Vtbl (pfnQueryInterface through
            /// pfnGetTrustLevel), so Type is the interface's first own method. Each other stub's
            /// slot number is likewise the index of its pfn field in Vtbl; for example, GetInt32
            /// uses 11 and pfnGetInt32_ is the twelfth field.
            /// </summary>
            unsafe public static global::Windows.Foundation.PropertyType get_Type(System.__ComObject __this)
            {
                global::Windows.Foundation.PropertyType __retval;
                // The native getter writes the PropertyType straight into __retval through its
                // address, and the call's HRESULT is kept in __hr.
                int __hr = ComCallHelpers.Call(__this, typeof(global::Windows.Foundation.IPropertyValue).TypeHandle, 6, (void*)&__retval);

                // Placed right after the call into the other object and before the value is
                // returned, the same spot it takes in the other Stubs methods.
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 7. The ForwardComStubs helper is chosen by result type: bool uses Stub_12 here
            /// and again for GetBoolean at slot 18, so only the slot argument tells the two apart,
            /// and a wrong slot would read the other property.
            /// </summary>
            public static System.Boolean get_IsNumericScalar(System.__ComObject __this)
            {
                bool __retval = __Interop.ForwardComStubs.Stub_12<global::Windows.Foundation.IPropertyValue>(__this, 7);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 8, the first typed scalar getter; on the Vtbl side GetUInt8__n answers this
            /// slot with one byte.
            /// </summary>
            public static System.Byte GetUInt8(System.__ComObject __this)
            {
                byte __retval = __Interop.ForwardComStubs.Stub_13<global::Windows.Foundation.IPropertyValue>(__this, 8);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 9; the 16-bit signed value comes back through Stub_14.
            /// </summary>
            public static System.Int16 GetInt16(System.__ComObject __this)
            {
                short __retval = __Interop.ForwardComStubs.Stub_14<global::Windows.Foundation.IPropertyValue>(__this, 9);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 10; the unsigned 16-bit value comes through Stub_15, a different helper from
            /// GetChar16's Stub_20 even though the Vtbl side sends both as ushort.
            /// </summary>
            public static System.UInt16 GetUInt16(System.__ComObject __this)
            {
                ushort __retval = __Interop.ForwardComStubs.Stub_15<global::Windows.Foundation.IPropertyValue>(__this, 10);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 11, through the Stub_3 helper used for int results.
            /// </summary>
            public static System.Int32 GetInt32(System.__ComObject __this)
            {
                int __retval = __Interop.ForwardComStubs.Stub_3<global::Windows.Foundation.IPropertyValue>(__this, 11);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 12, through Stub_5 for uint results.
            /// </summary>
            public static System.UInt32 GetUInt32(System.__ComObject __this)
            {
                uint __retval = __Interop.ForwardComStubs.Stub_5<global::Windows.Foundation.IPropertyValue>(__this, 12);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 13; the 64-bit signed value comes through Stub_16.
            /// </summary>
            public static System.Int64 GetInt64(System.__ComObject __this)
            {
                long __retval = __Interop.ForwardComStubs.Stub_16<global::Windows.Foundation.IPropertyValue>(__this, 13);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 14; the 64-bit unsigned value comes through Stub_17.
            /// </summary>
            public static System.UInt64 GetUInt64(System.__ComObject __this)
            {
                ulong __retval = __Interop.ForwardComStubs.Stub_17<global::Windows.Foundation.IPropertyValue>(__this, 14);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 15; the 32-bit float comes through Stub_18.
            /// </summary>
            public static System.Single GetSingle(System.__ComObject __this)
            {
                float __retval = __Interop.ForwardComStubs.Stub_18<global::Windows.Foundation.IPropertyValue>(__this, 15);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 16; the 64-bit double comes through Stub_19.
            /// </summary>
            public static System.Double GetDouble(System.__ComObject __this)
            {
                double __retval = __Interop.ForwardComStubs.Stub_19<global::Windows.Foundation.IPropertyValue>(__this, 16);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 17. The Vtbl side answers this slot with a ushort cast from the char, so the
            /// value here is one UTF-16 code unit, not a whole code point.
            /// </summary>
            public static System.Char GetChar16(System.__ComObject __this)
            {
                char __retval = __Interop.ForwardComStubs.Stub_20<global::Windows.Foundation.IPropertyValue>(__this, 17);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 18. On the Vtbl side, true travels as byte 1 and false as byte 0.
            /// </summary>
            public static System.Boolean GetBoolean(System.__ComObject __this)
            {
                bool __retval = __Interop.ForwardComStubs.Stub_12<global::Windows.Foundation.IPropertyValue>(__this, 18);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 19. The Vtbl side answers this slot with an HSTRING handle made by
            /// McgMarshal.StringToHString, and Stub_1 hands back a managed string.
            /// </summary>
            public static System.String GetString(System.__ComObject __this)
            {
                string __retval = __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.IPropertyValue>(__this, 19);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 20; the 16-byte Guid is returned by value through Stub_21.
            /// </summary>
            public static System.Guid GetGuid(System.__ComObject __this)
            {
                System.Guid __retval = __Interop.ForwardComStubs.Stub_21<global::Windows.Foundation.IPropertyValue>(__this, 20);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 21. The Vtbl side writes this slot as a long from DateTimeOffset.ToFileTime, a
            /// count of 100-nanosecond intervals, which Stub_22 returns as a DateTimeOffset.
            /// </summary>
            public static global::System.DateTimeOffset GetDateTime(System.__ComObject __this)
            {
                global::System.DateTimeOffset __retval = __Interop.ForwardComStubs.Stub_22<global::Windows.Foundation.IPropertyValue>(__this, 21);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 22. The Vtbl side writes TimeSpan.Ticks in 100-nanosecond units, so 1.5 seconds
            /// travels as 15,000,000.
            /// </summary>
            public static global::System.TimeSpan GetTimeSpan(System.__ComObject __this)
            {
                global::System.TimeSpan __retval = __Interop.ForwardComStubs.Stub_23<global::Windows.Foundation.IPropertyValue>(__this, 22);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 23. Point, like Size and Rect below, is returned as the struct itself, with no
            /// conversion on either side.
            /// </summary>
            public static global::Windows.Foundation.Point GetPoint(System.__ComObject __this)
            {
                global::Windows.Foundation.Point __retval = __Interop.ForwardComStubs.Stub_24<global::Windows.Foundation.IPropertyValue>(__this, 23);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 24; Size is returned by value through Stub_25.
            /// </summary>
            public static global::Windows.Foundation.Size GetSize(System.__ComObject __this)
            {
                global::Windows.Foundation.Size __retval = __Interop.ForwardComStubs.Stub_25<global::Windows.Foundation.IPropertyValue>(__this, 24);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slot 25, the last scalar getter; the array getters start at 26.
            /// </summary>
            public static global::Windows.Foundation.Rect GetRect(System.__ComObject __this)
            {
                global::Windows.Foundation.Rect __retval = __Interop.ForwardComStubs.Stub_26<global::Windows.Foundation.IPropertyValue>(__this, 25);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            /// <summary>
            /// Slots 26 to 44 all go through ReceiveArray. These element types cross unchanged: a
            /// native buffer of length 3 holding bytes 7, 8 and 9 becomes a new byte[] {7, 8, 9}. A
            /// null buffer gives null rather than an empty array.
            /// </summary>
            public static void GetUInt8Array(System.__ComObject __this, out byte[] value) { value = ReceiveArray<byte>(__this, 26); }
            /// <summary>
            /// Slot 27. Each short is 2 bytes in the native buffer, the size GetInt16Array__n
            /// allocates per element.
            /// </summary>
            public static void GetInt16Array(System.__ComObject __this, out short[] value) { value = ReceiveArray<short>(__this, 27); }
            /// <summary>
            /// Slot 28, the unsigned counterpart of slot 27, with the same 2-byte elements.
            /// </summary>
            public static void GetUInt16Array(System.__ComObject __this, out ushort[] value) { value = ReceiveArray<ushort>(__this, 28); }
            /// <summary>
            /// Slot 29. Elements are 4 bytes, so a length of 5 means 20 bytes are copied.
            /// </summary>
            public static void GetInt32Array(System.__ComObject __this, out int[] value) { value = ReceiveArray<int>(__this, 29); }
            /// <summary>
            /// Slot 30; the unsigned elements are 4 bytes each.
            /// </summary>
            public static void GetUInt32Array(System.__ComObject __this, out uint[] value) { value = ReceiveArray<uint>(__this, 30); }
            /// <summary>
            /// Slot 31. Elements are 8 bytes, so a length of 2 means 16 bytes are copied.
            /// </summary>
            public static void GetInt64Array(System.__ComObject __this, out long[] value) { value = ReceiveArray<long>(__this, 31); }
            /// <summary>
            /// Slot 32; the unsigned elements are 8 bytes each.
            /// </summary>
            public static void GetUInt64Array(System.__ComObject __this, out ulong[] value) { value = ReceiveArray<ulong>(__this, 32); }
            /// <summary>
            /// Slot 33; float elements are 4 bytes each.
            /// </summary>
            public static void GetSingleArray(System.__ComObject __this, out float[] value) { value = ReceiveArray<float>(__this, 33); }
            /// <summary>
            /// Slot 34; double elements are 8 bytes each.
            /// </summary>
            public static void GetDoubleArray(System.__ComObject __this, out double[] value) { value = ReceiveArray<double>(__this, 34); }
            /// <summary>
            /// Slot 35. char is unmanaged and 2 bytes, so the native 16-bit units copy straight
            /// into a char[].
            /// </summary>
            public static void GetChar16Array(System.__ComObject __this, out char[] value) { value = ReceiveArray<char>(__this, 35); }

            /// <summary>
            /// Slot 36 carries one byte per boolean, and this method normalizes those bytes into
            /// managed bools.
            /// </summary>
            public static void GetBooleanArray(System.__ComObject __this, out bool[] value)
            {
                // The buffer is read as raw bytes rather than bool, so a byte holding any value is
                // accepted and then mapped: each nonzero byte becomes true, so {0, 1, 2} becomes
                // {false, true, true}.
                byte[] bytes = ReceiveArray<byte>(__this, 36);
                // A null buffer stays null instead of becoming an empty array; ConvertAll builds a
                // new bool array of the same length.
                value = bytes == null ? null : global::System.Array.ConvertAll(bytes, b => b != 0);
            }

            /// <summary>
            /// Slot 37 returns a buffer of HSTRING handles. Every handle is first copied into a
            /// managed string and then freed, so the result shares nothing with native memory.
            /// </summary>
            public static void GetStringArray(System.__ComObject __this, out string[] value)
            {
                // Read as IntPtr because the buffer holds handles, not characters. ReceiveArray
                // frees only the buffer itself, leaving the handles inside it to this method.
                System.IntPtr[] hstrings = ReceiveArray<System.IntPtr>(__this, 37);
                value = hstrings == null ? null : new string[hstrings.Length];
                // Copies all strings before any handle is freed. The value != null test also ends
                // the loop at once when the buffer was null.
                for (int i = 0; value != null && i < value.Length; i++)
                    value[i] = McgMarshal.HStringToString(hstrings[i]);
                // Frees each handle once, after its copy was made; with a null buffer hstrings is
                // null and nothing is freed.
                for (int i = 0; hstrings != null && i < hstrings.Length; i++)
                    McgMarshal.FreeHString(hstrings[i]);
            }

            /// <summary>
            /// Slot 38 returns a buffer of IInspectable pointers. Each pointer is turned into a
            /// managed object, and then every pointer is released.
            /// </summary>
            public static void GetInspectableArray(System.__ComObject __this, out object[] value)
            {
                // Read as raw pointers. ReceiveArray frees the buffer, leaving the references
                // inside it to this method.
                System.IntPtr[] items = ReceiveArray<System.IntPtr>(__this, 38);
                value = items == null ? null : new object[items.Length];
                try
                {
                    // If a conversion throws, value may be only partly filled, and the exception
                    // still propagates once the finally block has run.
                    for (int i = 0; value != null && i < value.Length; i++)
                        value[i] = McgMarshal.IInspectableToObject(items[i]);
                }
                finally
                {
                    // Runs even when a conversion throws, so each pointer in items is released
                    // once, including those never converted.
                    for (int i = 0; items != null && i < items.Length; i++)
                        McgMarshal.ComSafeRelease(items[i]);
                }
            }

            /// <summary>
            /// Slot 39; Guids copy as 16-byte values with no conversion.
            /// </summary>
            public static void GetGuidArray(System.__ComObject __this, out System.Guid[] value) { value = ReceiveArray<System.Guid>(__this, 39); }

            public static void GetDateTimeArray(System.__ComObject __this, out global::System.DateTimeOffset[] value)
            {
                // Slot 40 carries file-time longs, the form GetDateTimeArray__n writes with
                // ToFileTime, so each one is converted back here.
                long[] times = ReceiveArray<long>(__this, 40);
                // DateTimeOffset.FromFileTime gives the time with the local time zone's offset. A
                // value written from some other offset comes back as the same instant with the
                // local offset. A null buffer stays null.
                value = times == null ? null : global::System.Array.ConvertAll(times, global::System.DateTimeOffset.FromFileTime);
            }

            /// <summary>
            /// Slot 41. The elements are copied straight into TimeSpan values, matching
            /// GetTimeSpanArray__n, which also copies TimeSpan structs as they are, unlike scalar
            /// slot 22, which sends Ticks.
            /// </summary>
            public static void GetTimeSpanArray(System.__ComObject __this, out global::System.TimeSpan[] value) { value = ReceiveArray<global::System.TimeSpan>(__this, 41); }
            /// <summary>
            /// Slot 42; Point values are copied as they are.
            /// </summary>
            public static void GetPointArray(System.__ComObject __this, out global::Windows.Foundation.Point[] value) { value = ReceiveArray<global::Windows.Foundation.Point>(__this, 42); }
            /// <summary>
            /// Slot 43; Size values are copied as they are.
            /// </summary>
            public static void GetSizeArray(System.__ComObject __this, out global::Windows.Foundation.Size[] value) { value = ReceiveArray<global::Windows.Foundation.Size>(__this, 43); }
            /// <summary>
            /// Slot 44, the last slot of the interface; Rect values are copied as they are.
            /// </summary>
            public static void GetRectArray(System.__ComObject __this, out global::Windows.Foundation.Rect[] value) { value = ReceiveArray<global::Windows.Foundation.Rect>(__this, 44); }

            /// <summary>Calls the array getter in <paramref name="slot"/> (length, buffer) and copies the CoTaskMem
            /// buffer it returns, then frees it; null for a null buffer.</summary>
            unsafe private static T[] ReceiveArray<T>(System.__ComObject __this, int slot) where T : unmanaged
            {
                // Starting at 0 and null means a callee that writes nothing yields a null result
                // instead of reading uninitialized memory.
                uint length = 0;
                T* buffer = null;
                // The native getter receives the addresses of both locals and fills in the element
                // count and a CoTaskMem buffer it allocated.
                ComCallHelpers.Call(__this, typeof(global::Windows.Foundation.IPropertyValue).TypeHandle, slot, &length, &buffer);
                DebugAnnotations.PreviousCallContainsUserCode();
                try
                {
                    // Copies length elements into a new managed array that owns its own memory. A
                    // length above int.MaxValue makes this line throw, and the finally block still
                    // frees the buffer.
                    return buffer == null ? null : new global::System.ReadOnlySpan<T>(buffer, (int)length).ToArray();
                }
                finally
                {
                    // Frees the native buffer both after a successful copy and after a failed one;
                    // the returned array does not depend on it.
                    ExternalInterop.SafeCoTaskMemFree(buffer);
                }
            }
        }

        /// <summary>
        /// Field order is the native vtable layout: six IInspectable entries, then one entry per
        /// getter for slots 6 to 44, the slots used by Stubs and filled by GetVtable. Adding,
        /// removing or reordering a field shifts every later slot.
        /// </summary>
        internal struct Vtbl
        {
            /// <summary>
            /// Entries 0 to 2 are the IUnknown methods and 3 to 5 the IInspectable ones. The fields
            /// are private and nothing in this code reads them by name; they matter only for their
            /// positions.
            /// </summary>
            private System.IntPtr pfnQueryInterface;
            private System.IntPtr pfnAddRef;
            private System.IntPtr pfnRelease;
            private System.IntPtr pfnGetIids;
            private System.IntPtr pfnGetRuntimeClassName;
            private System.IntPtr pfnGetTrustLevel;
            /// <summary>
            /// Index 6, the slot get_Type uses in Stubs and the first pointer passed to NewVtable.
            /// </summary>
            private System.IntPtr pfnget_Type_;
            private System.IntPtr pfnget_IsNumericScalar_;
            private System.IntPtr pfnGetUInt8_;
            private System.IntPtr pfnGetInt16_;
            private System.IntPtr pfnGetUInt16_;
            private System.IntPtr pfnGetInt32_;
            private System.IntPtr pfnGetUInt32_;
            private System.IntPtr pfnGetInt64_;
            private System.IntPtr pfnGetUInt64_;
            private System.IntPtr pfnGetSingle_;
            private System.IntPtr pfnGetDouble_;
            private System.IntPtr pfnGetChar16_;
            private System.IntPtr pfnGetBoolean_;
            private System.IntPtr pfnGetString_;
            private System.IntPtr pfnGetGuid_;
            private System.IntPtr pfnGetDateTime_;
            private System.IntPtr pfnGetTimeSpan_;
            private System.IntPtr pfnGetPoint_;
            private System.IntPtr pfnGetSize_;
            private System.IntPtr pfnGetRect_;
            /// <summary>
            /// Index 26, the first array getter. Each array entry takes a length pointer and a
            /// pointer to the buffer pointer.
            /// </summary>
            private System.IntPtr pfnGetUInt8Array_;
            private System.IntPtr pfnGetInt16Array_;
            private System.IntPtr pfnGetUInt16Array_;
            private System.IntPtr pfnGetInt32Array_;
            private System.IntPtr pfnGetUInt32Array_;
            private System.IntPtr pfnGetInt64Array_;
            private System.IntPtr pfnGetUInt64Array_;
            private System.IntPtr pfnGetSingleArray_;
            private System.IntPtr pfnGetDoubleArray_;
            private System.IntPtr pfnGetChar16Array_;
            private System.IntPtr pfnGetBooleanArray_;
            private System.IntPtr pfnGetStringArray_;
            private System.IntPtr pfnGetInspectableArray_;
            private System.IntPtr pfnGetGuidArray_;
            private System.IntPtr pfnGetDateTimeArray_;
            private System.IntPtr pfnGetTimeSpanArray_;
            private System.IntPtr pfnGetPointArray_;
            private System.IntPtr pfnGetSizeArray_;
            /// <summary>
            /// Index 44, the last entry; the struct has 45 pointer fields in all.
            /// </summary>
            private System.IntPtr pfnGetRectArray_;
            /// <summary>
            /// Receives the table contents from NewVtable through its out parameter; as a static
            /// field it lives as long as the type.
            /// </summary>
            private static IPropertyValue__Impl.Vtbl s_staticVtable;

            /// <summary>
            /// Zero until GetVtable first builds the table; after that it holds the pointer
            /// NewVtable returned.
            /// </summary>
            private static System.IntPtr s_cachedVtable;

            /// <summary>Fills the vtable of the IPropertyValue CCW (IInspectable's slots, then each getter) once.</summary>
            unsafe internal static System.IntPtr GetVtable()
            {
                // Zero marks the table as not built yet; once the field is set, later calls go
                // straight to the return.
                if (s_cachedVtable == System.IntPtr.Zero)
                {
                    // The function pointers are listed in slot order, 39 in all, from get_Type__n
                    // for slot 6 to GetRectArray__n for slot 44. Each cast's signature gives the
                    // native shape: one out pointer for scalars, and a uint* length plus a buffer
                    // pointer for arrays.
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, PropertyType*, int>)&get_Type__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, byte*, int>)&get_IsNumericScalar__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, byte*, int>)&GetUInt8__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, short*, int>)&GetInt16__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, ushort*, int>)&GetUInt16__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, int*, int>)&GetInt32__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, int>)&GetUInt32__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, long*, int>)&GetInt64__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, ulong*, int>)&GetUInt64__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, float*, int>)&GetSingle__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, double*, int>)&GetDouble__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, ushort*, int>)&GetChar16__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, byte*, int>)&GetBoolean__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, System.IntPtr*, int>)&GetString__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, System.Guid*, int>)&GetGuid__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, long*, int>)&GetDateTime__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, long*, int>)&GetTimeSpan__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, global::Windows.Foundation.Point*, int>)&GetPoint__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, global::Windows.Foundation.Size*, int>)&GetSize__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, global::Windows.Foundation.Rect*, int>)&GetRect__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, byte**, int>)&GetUInt8Array__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, short**, int>)&GetInt16Array__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, ushort**, int>)&GetUInt16Array__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, int**, int>)&GetInt32Array__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, uint**, int>)&GetUInt32Array__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, long**, int>)&GetInt64Array__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, ulong**, int>)&GetUInt64Array__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, float**, int>)&GetSingleArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, double**, int>)&GetDoubleArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, ushort**, int>)&GetChar16Array__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, sbyte**, int>)&GetBooleanArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, System.IntPtr**, int>)&GetStringArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, System.IntPtr**, int>)&GetInspectableArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, System.Guid**, int>)&GetGuidArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, long**, int>)&GetDateTimeArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, System.TimeSpan**, int>)&GetTimeSpanArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, global::Windows.Foundation.Point**, int>)&GetPointArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, global::Windows.Foundation.Size**, int>)&GetSizeArray__n,
                        (System.IntPtr)(delegate* unmanaged<System.IntPtr, uint*, global::Windows.Foundation.Rect**, int>)&GetRectArray__n);
                }
                // Returns the same pointer on every call once the table is built.
                return s_cachedVtable;
            }

            /// <summary>A scalar getter of the IPropertyValue CCW: the value through <paramref name="get"/>, or the HRESULT of its exception.</summary>
            unsafe private static int GetScalar__n<T>(System.IntPtr pComThis, T* unsafe_value__retval, global::System.Func<global::Windows.Foundation.IPropertyValue, T> get) where T : unmanaged
            {
                // Every scalar __n method except get_Type__n goes through here, so each lambda
                // only has to convert the managed result to its native form, such as bool to byte
                // 1 or 0.
                return ComCallableObject.Answer(pComThis, unsafe_value__retval, get);
            }

            /// <summary>
            /// bool goes out as byte 1 or 0, matching the byte* in the slot 7 signature.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int get_IsNumericScalar__n(System.IntPtr pComThis, byte* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.IsNumericScalar ? (byte)1 : (byte)0); }
            /// <summary>
            /// Slot 8. The byte passes through unchanged, as do the integer and floating-point
            /// results through slot 16 below.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetUInt8__n(System.IntPtr pComThis, byte* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetUInt8()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetInt16__n(System.IntPtr pComThis, short* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetInt16()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetUInt16__n(System.IntPtr pComThis, ushort* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetUInt16()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetInt32__n(System.IntPtr pComThis, int* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetInt32()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetUInt32__n(System.IntPtr pComThis, uint* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetUInt32()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetInt64__n(System.IntPtr pComThis, long* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetInt64()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetUInt64__n(System.IntPtr pComThis, ulong* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetUInt64()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetSingle__n(System.IntPtr pComThis, float* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetSingle()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetDouble__n(System.IntPtr pComThis, double* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetDouble()); }
            /// <summary>
            /// Slot 17. char is written as its ushort code unit, matching the ushort* in the
            /// signature; 'A' goes out as 65.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetChar16__n(System.IntPtr pComThis, ushort* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => (ushort)v.GetChar16()); }
            /// <summary>
            /// Slot 18. Like slot 7, it maps true to 1 and false to 0.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetBoolean__n(System.IntPtr pComThis, byte* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetBoolean() ? (byte)1 : (byte)0); }
            /// <summary>
            /// The HSTRING made from the managed string is not freed here, so it passes to the
            /// caller along with S_OK.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetString__n(System.IntPtr pComThis, System.IntPtr* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => McgMarshal.StringToHString(v.GetString())); }
            /// <summary>
            /// Slot 20; the Guid is written as its 16 bytes.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetGuid__n(System.IntPtr pComThis, System.Guid* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetGuid()); }
            /// <summary>
            /// ToFileTime counts 100-nanosecond intervals since the file-time epoch in UTC,
            /// whatever the value's offset. It throws for a time before that epoch, and the
            /// exception becomes the returned HRESULT.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetDateTime__n(System.IntPtr pComThis, long* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetDateTime().ToFileTime()); }
            /// <summary>
            /// Ticks are 100-nanosecond units, so 2 seconds is written as 20,000,000.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetTimeSpan__n(System.IntPtr pComThis, long* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetTimeSpan().Ticks); }
            /// <summary>
            /// Slots 23 to 25 write the Point, Size or Rect struct as it is.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetPoint__n(System.IntPtr pComThis, global::Windows.Foundation.Point* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetPoint()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetSize__n(System.IntPtr pComThis, global::Windows.Foundation.Size* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetSize()); }
            [UnmanagedCallersOnly]
            unsafe private static int GetRect__n(System.IntPtr pComThis, global::Windows.Foundation.Rect* unsafe_value__retval) { return GetScalar__n(pComThis, unsafe_value__retval, v => v.GetRect()); }

            /// <summary>An array getter of the IPropertyValue CCW whose items need converting: a CoTaskMem buffer of
            /// <paramref name="convert"/>'s results (freed again, with what they own, through <paramref name="cleanup"/> on failure).</summary>
            unsafe private static int GetConvertedArray__n<T, TNative>(System.IntPtr pComThis, uint* unsafe_value_mcgLength, TNative** unsafe_value, global::System.Func<global::Windows.Foundation.IPropertyValue, T[]> get, global::System.Func<T, TNative> convert, global::System.Action<TNative> cleanup) where TNative : unmanaged
            {
                // Cleared first, so the caller sees a null buffer whenever the method fails before
                // allocating or the getter returns null.
                if (unsafe_value != null) *unsafe_value = (TNative*)0;
                // Counts the elements already converted; on failure only these get cleanup, since
                // the rest of the zeroed buffer holds nothing to free.
                uint done = 0;
                try
                {
                    // Finds the managed object behind the native this pointer. If it is not an
                    // IPropertyValue, the cast throws and the catch turns that into an HRESULT.
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);
                    // get wraps the interface's out-parameter getter, so one method serves
                    // strings, objects and dates.
                    T[] value = get(__this);
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // A null array succeeds with a null buffer and leaves the length untouched.
                    // Otherwise the length is written, then a zeroed buffer of length ×
                    // sizeof(TNative) bytes is allocated using a checked long product: 3 handles
                    // in a 64-bit process take 24 bytes.
                    if (value != null)
                    {
                        *unsafe_value_mcgLength = (uint)value.Length;
                        *unsafe_value = (TNative*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((System.IntPtr)checked((long)value.Length * sizeof(TNative)));
                        // done advances only after an element is stored, so if convert throws at
                        // index 2 of 5, done is 2 and exactly elements 0 and 1 get cleanup.
                        for (; done < *unsafe_value_mcgLength; done++)
                            (*unsafe_value)[done] = convert(value[done]);
                    }
                    // On success the buffer, and whatever its elements own, belong to the caller.
                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    // Only a buffer that was actually allocated is undone; if the getter itself
                    // threw, *unsafe_value is still the null set at the start.
                    if (unsafe_value != null && *unsafe_value != null)
                    {
                        // A null cleanup, as for dates, skips the per-element step and only frees
                        // the buffer.
                        for (uint i = 0; cleanup != null && i < done; i++)
                            cleanup((*unsafe_value)[i]);
                        // After freeing, the out pointer is reset so the caller is not left
                        // holding freed memory.
                        System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value);
                        *unsafe_value = (TNative*)0;
                    }
                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 37. Each string becomes a new HSTRING; on failure the handles made so far are
            /// freed with FreeHString.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetStringArray__n(System.IntPtr pComThis, uint* unsafe_value_mcgLength, System.IntPtr** unsafe_value)
            {
                return GetConvertedArray__n<string, System.IntPtr>(pComThis, unsafe_value_mcgLength, unsafe_value, v => { string[] a; v.GetStringArray(out a); return a; }, McgMarshal.StringToHString, McgMarshal.FreeHString);
            }

            /// <summary>
            /// Slot 38. Each object is marshalled to an IInspectable pointer; on failure the
            /// pointers made so far are released with ComSafeRelease.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetInspectableArray__n(System.IntPtr pComThis, uint* unsafe_value_mcgLength, System.IntPtr** unsafe_value)
            {
                return GetConvertedArray__n<object, System.IntPtr>(pComThis, unsafe_value_mcgLength, unsafe_value, v => { object[] a; v.GetInspectableArray(out a); return a; }, McgMarshal.ObjectToIInspectable, p => McgMarshal.ComSafeRelease(p));
            }

            /// <summary>
            /// Slot 40. Each date becomes a ToFileTime long, which owns nothing, so cleanup is null
            /// and a failure only frees the buffer.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetDateTimeArray__n(System.IntPtr pComThis, uint* unsafe_value_mcgLength, long** unsafe_value)
            {
                return GetConvertedArray__n<global::System.DateTimeOffset, long>(pComThis, unsafe_value_mcgLength, unsafe_value, v => { global::System.DateTimeOffset[] a; v.GetDateTimeArray(out a); return a; }, d => d.ToFileTime(), null);
            }

            /// <summary>
            /// Slot 6 on the Vtbl side, written out in full rather than through GetScalar__n. It
            /// writes the PropertyType only when the caller passed a non-null pointer.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int get_Type__n(IntPtr pComThis, PropertyType* unsafe_value__retval)
            {
                PropertyType _retval;

                try
                {
                    // The cast throws if the object behind the pointer is not an IPropertyValue,
                    // and the catch turns that into an HRESULT.
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    _retval = __this.Type;


                    DebugAnnotations.PreviousCallContainsUserCode();

                    // Written only after the getter has returned, so a throwing getter never
                    // leaves a partial value.
                    if (unsafe_value__retval != null) *unsafe_value__retval = _retval;
                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    // On failure the caller gets the enum's zero value, not a stale one, along
                    // with the error HRESULT.
                    if (unsafe_value__retval != null) *unsafe_value__retval = default(PropertyType);

                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 26. Like the other typed array methods below, it copies the managed array
            /// element by element into a new zeroed CoTaskMem buffer, which the caller receives
            /// with S_OK. These methods differ only in element type and in the bytes allocated per
            /// element.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetUInt8Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, byte** unsafe_value)
            {
                // Nulled before anything can fail, so that in the catch *unsafe_value is either
                // this null or a buffer allocated below.
                if (unsafe_value != null) *unsafe_value = (byte*)0;
                byte[] value = default(byte[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    // The interface returns the array through an out parameter; value stays null
                    // if the getter throws.
                    __this.GetUInt8Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    // A null array succeeds with a null buffer, and the length is left as the
                    // caller had it.
                    if (value == null)
                    { *unsafe_value = (byte*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // Each byte is one byte, so the byte count is the length itself: 6
                        // elements take 6 bytes.
                        if (value != null)
                        { *unsafe_value = (byte*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)(*unsafe_value_mcgLength)); }
                        if (value != null)
                        {
                            // Copies exactly length elements, the count the buffer was sized for.
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    // S_OK hands the buffer to the caller; it is not freed here on success.
                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    // Frees the buffer if it was allocated and resets the out pointer, so a
                    // failure never leaves the caller with memory to free.
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (byte*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 27; the same steps as GetUInt8Array__n, with 2-byte elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetInt16Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, short** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (short*)0;
                short[] value = default(short[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetInt16Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (short*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // Two bytes per element, multiplied in checked uint arithmetic: 5 elements
                        // take 10 bytes. An overflowing product would throw inside the try and
                        // return an HRESULT instead of under-allocating.
                        if (value != null)
                        { *unsafe_value = (short*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 2u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    // On failure the buffer is freed and the out pointer reset, as in
                    // GetUInt8Array__n.
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (short*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 28; the same steps, with unsigned 2-byte elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetUInt16Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, ushort** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (ushort*)0;
                ushort[] value = default(ushort[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetUInt16Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (ushort*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // 2 bytes per element in a checked uint product, so 7 elements take 14
                        // bytes.
                        if (value != null)
                        { *unsafe_value = (ushort*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 2u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (ushort*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 29; the same steps, with 4-byte elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetInt32Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, int** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (int*)0;
                int[] value = default(int[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetInt32Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (int*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // 4 bytes per element in a checked uint product: 5 elements take 20 bytes,
                        // and a length of 1,073,741,824 or more overflows uint, throws, and is
                        // returned as an HRESULT.
                        if (value != null)
                        { *unsafe_value = (int*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 4u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (int*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 30; the same steps, with unsigned 4-byte elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetUInt32Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, uint** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (uint*)0;
                uint[] value = default(uint[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetUInt32Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (uint*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // 4 bytes per element, so 3 elements take 12 bytes; the product is checked
                        // as in GetInt32Array__n.
                        if (value != null)
                        { *unsafe_value = (uint*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 4u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (uint*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 31; the same steps, with 8-byte elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetInt64Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, long** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (long*)0;
                long[] value = default(long[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetInt64Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (long*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // 8 bytes per element in a checked uint product: 2 elements take 16 bytes,
                        // while a length of 536,870,912 or more overflows uint, throws, and is
                        // returned as an HRESULT.
                        if (value != null)
                        { *unsafe_value = (long*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 8u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (long*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 32; the same steps, with unsigned 8-byte elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetUInt64Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, ulong** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (ulong*)0;
                ulong[] value = default(ulong[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetUInt64Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (ulong*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // 8 bytes per element, with the same checked overflow limit as
                        // GetInt64Array__n.
                        if (value != null)
                        { *unsafe_value = (ulong*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 8u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (ulong*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 33; the same steps, with 4-byte float elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetSingleArray__n(IntPtr pComThis, uint* unsafe_value_mcgLength, float** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (float*)0;
                float[] value = default(float[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetSingleArray(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (float*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // 4 bytes per float, so 4 values take 16 bytes.
                        if (value != null)
                        { *unsafe_value = (float*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 4u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (float*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 34; the same steps, with 8-byte double elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetDoubleArray__n(IntPtr pComThis, uint* unsafe_value_mcgLength, double** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (double*)0;
                double[] value = default(double[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetDoubleArray(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (double*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // 8 bytes per double, so 3 values take 24 bytes.
                        if (value != null)
                        { *unsafe_value = (double*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 8u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (double*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 35. The managed chars are written into a ushort buffer, each char widening
            /// implicitly to its 16-bit code unit.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetChar16Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, ushort** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (ushort*)0;
                char[] value = default(char[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetChar16Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (ushort*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // 2 bytes per char, so a 4-character array takes 8 bytes.
                        if (value != null)
                        { *unsafe_value = (ushort*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked(*unsafe_value_mcgLength * 2u)); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (ushort*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 36. Each bool is written as one sbyte, 1 for true and 0 for false, whatever the
            /// managed bool's in-memory value.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetBooleanArray__n(IntPtr pComThis, uint* unsafe_value_mcgLength, sbyte** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (sbyte*)0;
                bool[] value = default(bool[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetBooleanArray(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (sbyte*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // One byte per element, so the byte count equals the length.
                        if (value != null)
                        { *unsafe_value = (sbyte*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)(*unsafe_value_mcgLength)); }
                        if (value != null)
                        {
                            // Converts each element explicitly, so {true, false} becomes the bytes
                            // 1, 0.
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter] ? (sbyte)1 : (sbyte)0;
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (sbyte*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 39; the same steps, with 16-byte Guid elements.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetGuidArray__n(IntPtr pComThis, uint* unsafe_value_mcgLength, System.Guid** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (System.Guid*)0;
                System.Guid[] value = default(System.Guid[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetGuidArray(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (System.Guid*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // The size uses sizeof(Guid) in a checked long product: 2 Guids take 32
                        // bytes.
                        if (value != null)
                        { *unsafe_value = (System.Guid*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked((long)(*unsafe_value_mcgLength) * sizeof(System.Guid))); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (System.Guid*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 41. TimeSpan structs are copied as they are, not converted to Ticks as scalar
            /// slot 22 is.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetTimeSpanArray__n(IntPtr pComThis, uint* unsafe_value_mcgLength, System.TimeSpan** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (System.TimeSpan*)0;
                System.TimeSpan[] value = default(System.TimeSpan[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetTimeSpanArray(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (System.TimeSpan*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // The size is length × sizeof(TimeSpan) in checked long arithmetic.
                        if (value != null)
                        { *unsafe_value = (System.TimeSpan*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked((long)(*unsafe_value_mcgLength) * sizeof(System.TimeSpan))); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (System.TimeSpan*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 42; the same steps, with Point structs copied as they are.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetPointArray__n(IntPtr pComThis, uint* unsafe_value_mcgLength, global::Windows.Foundation.Point** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (global::Windows.Foundation.Point*)0;
                global::Windows.Foundation.Point[] value = default(global::Windows.Foundation.Point[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetPointArray(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (global::Windows.Foundation.Point*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // The size is length × sizeof(Point), computed in checked long arithmetic.
                        if (value != null)
                        { *unsafe_value = (global::Windows.Foundation.Point*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked((long)(*unsafe_value_mcgLength) * sizeof(global::Windows.Foundation.Point))); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (global::Windows.Foundation.Point*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 43; the same steps, with Size structs copied as they are.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetSizeArray__n(IntPtr pComThis, uint* unsafe_value_mcgLength, global::Windows.Foundation.Size** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (global::Windows.Foundation.Size*)0;
                global::Windows.Foundation.Size[] value = default(global::Windows.Foundation.Size[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetSizeArray(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (global::Windows.Foundation.Size*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // The size is length × sizeof(Size), computed in checked long arithmetic.
                        if (value != null)
                        { *unsafe_value = (global::Windows.Foundation.Size*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked((long)(*unsafe_value_mcgLength) * sizeof(global::Windows.Foundation.Size))); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (global::Windows.Foundation.Size*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            /// <summary>
            /// Slot 44, the last vtable entry; the same steps, with Rect structs copied as they
            /// are.
            /// </summary>
            [UnmanagedCallersOnly]
            unsafe private static int GetRectArray__n(IntPtr pComThis, uint* unsafe_value_mcgLength, global::Windows.Foundation.Rect** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (global::Windows.Foundation.Rect*)0;
                global::Windows.Foundation.Rect[] value = default(global::Windows.Foundation.Rect[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetRectArray(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (global::Windows.Foundation.Rect*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        // The size is length × sizeof(Rect), computed in checked long arithmetic.
                        if (value != null)
                        { *unsafe_value = (global::Windows.Foundation.Rect*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)checked((long)(*unsafe_value_mcgLength) * sizeof(global::Windows.Foundation.Rect))); }
                        if (value != null)
                        {
                            for (uint iter = 0; iter < *unsafe_value_mcgLength; iter++)
                            {
                                (*unsafe_value)[iter] = value[iter];
                            }
                        }
                    }

                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    // As in the other array methods, a failure frees the buffer and resets the out
                    // pointer before the HRESULT is returned.
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (global::Windows.Foundation.Rect*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }
        }
    }
    #endregion
}
