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
            unsafe public static global::Windows.Foundation.PropertyType get_Type(System.__ComObject __this)
            {
                global::Windows.Foundation.PropertyType __retval;
                int __hr = ComCallHelpers.Call(__this, typeof(global::Windows.Foundation.IPropertyValue).TypeHandle, 6, (void*)&__retval);

                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Boolean get_IsNumericScalar(System.__ComObject __this)
            {
                bool __retval = __Interop.ForwardComStubs.Stub_12<global::Windows.Foundation.IPropertyValue>(__this, 7);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Byte GetUInt8(System.__ComObject __this)
            {
                byte __retval = __Interop.ForwardComStubs.Stub_13<global::Windows.Foundation.IPropertyValue>(__this, 8);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Int16 GetInt16(System.__ComObject __this)
            {
                short __retval = __Interop.ForwardComStubs.Stub_14<global::Windows.Foundation.IPropertyValue>(__this, 9);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.UInt16 GetUInt16(System.__ComObject __this)
            {
                ushort __retval = __Interop.ForwardComStubs.Stub_15<global::Windows.Foundation.IPropertyValue>(__this, 10);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Int32 GetInt32(System.__ComObject __this)
            {
                int __retval = __Interop.ForwardComStubs.Stub_3<global::Windows.Foundation.IPropertyValue>(__this, 11);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.UInt32 GetUInt32(System.__ComObject __this)
            {
                uint __retval = __Interop.ForwardComStubs.Stub_5<global::Windows.Foundation.IPropertyValue>(__this, 12);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Int64 GetInt64(System.__ComObject __this)
            {
                long __retval = __Interop.ForwardComStubs.Stub_16<global::Windows.Foundation.IPropertyValue>(__this, 13);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.UInt64 GetUInt64(System.__ComObject __this)
            {
                ulong __retval = __Interop.ForwardComStubs.Stub_17<global::Windows.Foundation.IPropertyValue>(__this, 14);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Single GetSingle(System.__ComObject __this)
            {
                float __retval = __Interop.ForwardComStubs.Stub_18<global::Windows.Foundation.IPropertyValue>(__this, 15);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Double GetDouble(System.__ComObject __this)
            {
                double __retval = __Interop.ForwardComStubs.Stub_19<global::Windows.Foundation.IPropertyValue>(__this, 16);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Char GetChar16(System.__ComObject __this)
            {
                char __retval = __Interop.ForwardComStubs.Stub_20<global::Windows.Foundation.IPropertyValue>(__this, 17);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Boolean GetBoolean(System.__ComObject __this)
            {
                bool __retval = __Interop.ForwardComStubs.Stub_12<global::Windows.Foundation.IPropertyValue>(__this, 18);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.String GetString(System.__ComObject __this)
            {
                string __retval = __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.IPropertyValue>(__this, 19);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static System.Guid GetGuid(System.__ComObject __this)
            {
                System.Guid __retval = __Interop.ForwardComStubs.Stub_21<global::Windows.Foundation.IPropertyValue>(__this, 20);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static global::System.DateTimeOffset GetDateTime(System.__ComObject __this)
            {
                global::System.DateTimeOffset __retval = __Interop.ForwardComStubs.Stub_22<global::Windows.Foundation.IPropertyValue>(__this, 21);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static global::System.TimeSpan GetTimeSpan(System.__ComObject __this)
            {
                global::System.TimeSpan __retval = __Interop.ForwardComStubs.Stub_23<global::Windows.Foundation.IPropertyValue>(__this, 22);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static global::Windows.Foundation.Point GetPoint(System.__ComObject __this)
            {
                global::Windows.Foundation.Point __retval = __Interop.ForwardComStubs.Stub_24<global::Windows.Foundation.IPropertyValue>(__this, 23);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static global::Windows.Foundation.Size GetSize(System.__ComObject __this)
            {
                global::Windows.Foundation.Size __retval = __Interop.ForwardComStubs.Stub_25<global::Windows.Foundation.IPropertyValue>(__this, 24);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }

            public static global::Windows.Foundation.Rect GetRect(System.__ComObject __this)
            {
                global::Windows.Foundation.Rect __retval = __Interop.ForwardComStubs.Stub_26<global::Windows.Foundation.IPropertyValue>(__this, 25);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retval;
            }
        }

        internal struct Vtbl
        {
            private System.IntPtr pfnQueryInterface;
            private System.IntPtr pfnAddRef;
            private System.IntPtr pfnRelease;
            private System.IntPtr pfnGetIids;
            private System.IntPtr pfnGetRuntimeClassName;
            private System.IntPtr pfnGetTrustLevel;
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
            private System.IntPtr pfnGetRectArray_;
            private static IPropertyValue__Impl.Vtbl s_staticVtable;

            private static System.IntPtr s_cachedVtable;

            unsafe private static int get_Type__n(IntPtr pComThis, PropertyType* unsafe_value__retval)
            {
                PropertyType _retval;

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    _retval = __this.Type;


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (unsafe_value__retval != null) *unsafe_value__retval = _retval;
                    return global::System.Runtime.InteropServices.WindowsRuntime.WindowsRuntimeImports.S_OK;
                }
                catch (global::System.Exception __exception__)
                {
                    if (unsafe_value__retval != null) *unsafe_value__retval = default(PropertyType);

                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

            unsafe private static int GetUInt8Array__n(IntPtr pComThis, uint* unsafe_value_mcgLength, byte** unsafe_value)
            {
                if (unsafe_value != null) *unsafe_value = (byte*)0;
                byte[] value = default(byte[]);

                try
                {
                    var __this = (global::Windows.Foundation.IPropertyValue)McgMarshal.ThisPointerToTargetObject(pComThis);

                    __this.GetUInt8Array(out value);


                    DebugAnnotations.PreviousCallContainsUserCode();

                    if (value == null)
                    { *unsafe_value = (byte*)0; ; }
                    else
                    {
                        if (value != null) *unsafe_value_mcgLength = (uint)value.Length;
                        if (value != null)
                        { *unsafe_value = (byte*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)(*unsafe_value_mcgLength)); }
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
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (byte*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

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
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (short*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }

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
                        if (value != null)
                        { *unsafe_value = (sbyte*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)(*unsafe_value_mcgLength)); }
                        if (value != null)
                        {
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
                    if (unsafe_value != null) { System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(*unsafe_value); *unsafe_value = (global::Windows.Foundation.Rect*)0; }


                    return McgMarshal.GetHRForExceptionWinRT(__exception__);
                }
            }
        }
    }
    #endregion
}
