using global::System;
using global::System.Runtime.CompilerServices;

namespace System.Runtime.InteropServices
{
    /// <summary>
    /// How an element of a WinRT collection crosses, for any element type: a bool as one byte, an Exception as
    /// its HRESULT (null as S_OK), a string as an HSTRING, any other class or interface as an interface pointer
    /// (object as IInspectable, boxed), any other value type as it is.
    /// </summary>
    internal static unsafe class McgElementMarshaller<T>
    {
        private enum Kind { Blittable, Boolean, HResult, HString, Interface }

        private static readonly Kind s_kind =
            typeof(T) == typeof(bool) ? Kind.Boolean :
            typeof(T) == typeof(Exception) ? Kind.HResult :
            typeof(T) == typeof(string) ? Kind.HString :
            typeof(T).IsValueType ? Kind.Blittable : Kind.Interface;

        private static readonly RuntimeTypeHandle s_interfaceType = typeof(T) == typeof(object) ? typeof(__com_IInspectable).TypeHandle : typeof(T).TypeHandle;

        /// <summary>The size of one native element.</summary>
        internal static readonly int Size =
            s_kind == Kind.Boolean ? 1 : s_kind == Kind.HResult ? 4 : s_kind == Kind.Blittable ? Unsafe.SizeOf<T>() : IntPtr.Size;

        /// <summary>The element at <paramref name="p"/>; an HSTRING or interface pointer there is freed.</summary>
        internal static T Read(void* p)
        {
            switch (s_kind)
            {
                case Kind.Boolean:
                    return (T)(object)(*(byte*)p != 0);
                case Kind.HResult:
                    int hr = *(int*)p;
                    return (T)(object)(hr == 0 ? null : McgMarshal.GetExceptionForHR(hr, isWinRTScenario: true));
                case Kind.HString:
                    try
                    {
                        return (T)(object)McgMarshal.HStringToString(*(IntPtr*)p);
                    }
                    finally
                    {
                        McgMarshal.FreeHString(*(IntPtr*)p);
                    }
                case Kind.Interface:
                    try
                    {
                        return (T)McgMarshal.ComInterfaceToObject(*(IntPtr*)p, s_interfaceType);
                    }
                    finally
                    {
                        McgMarshal.ComSafeRelease(*(IntPtr*)p);
                    }
                default:
                    return Unsafe.Read<T>(p);
            }
        }

        /// <summary>Writes <paramref name="value"/> at <paramref name="p"/>; an HSTRING or interface pointer written there is the receiver's.</summary>
        internal static void Write(T value, void* p)
        {
            switch (s_kind)
            {
                case Kind.Boolean:
                    *(byte*)p = (bool)(object)value ? (byte)1 : (byte)0;
                    break;
                case Kind.HResult:
                    *(int*)p = value == null ? 0 : ((Exception)(object)value).HResult;
                    break;
                case Kind.HString:
                    *(IntPtr*)p = McgMarshal.StringToHString((string)(object)value);
                    break;
                case Kind.Interface:
                    *(IntPtr*)p = McgMarshal.ObjectToComInterface(value, s_interfaceType);
                    break;
                default:
                    Unsafe.Write(p, value);
                    break;
            }
        }
    }
}
