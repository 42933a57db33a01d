using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;

namespace System.Runtime.InteropServices
{
    /// <summary>The IUnknown interface as the type table sees it (an object of no particular interface).</summary>
    [Guid("00000000-0000-0000-c000-000000000046")]
    public interface __com_IUnknown
    {
    }

    /// <summary>The IInspectable interface as the type table sees it.</summary>
    [Guid("af86e2e0-b12d-4c6a-9c5a-d7aa65101e90")]
    public interface __com_IInspectable
    {
    }

    /// <summary>Marshalling between .NET objects and COM/WinRT interface pointers.</summary>
    public static unsafe partial class McgMarshal
    {
        // Native identity (IUnknown) -> the RCW made for it, reused while alive.
        private static readonly Dictionary<IntPtr, WeakReference<__ComObject>> s_rcws = new Dictionary<IntPtr, WeakReference<__ComObject>>();

        internal static int QueryInterface(IntPtr pUnk, ref Guid iid, out IntPtr ppv)
        {
            IntPtr result = IntPtr.Zero;
            int hr;
            fixed (Guid* pIid = &iid)
                hr = ((delegate* unmanaged<IntPtr, Guid*, IntPtr*, int>)(*(*(IntPtr**)pUnk)))(pUnk, pIid, &result);
            ppv = result;
            return hr;
        }

        internal static uint AddRef(IntPtr pUnk)
        {
            return ((delegate* unmanaged<IntPtr, uint>)(*(*(IntPtr**)pUnk + 1)))(pUnk);
        }

        /// <summary>Releases one reference on a native pointer; 0 is allowed.</summary>
        public static int ComSafeRelease(IntPtr pUnk)
        {
            if (pUnk == IntPtr.Zero)
                return 0;
            return (int)((delegate* unmanaged<IntPtr, uint>)(*(*(IntPtr**)pUnk + 2)))(pUnk);
        }

        /// <summary>The .NET object for a native interface pointer: null for 0, the .NET target for one of our
        /// CCWs, else the RCW for its native identity (the class the type table gives for <paramref name="interfaceType"/>).</summary>
        public static object ComInterfaceToObject(IntPtr pComItf, RuntimeTypeHandle interfaceType)
        {
            if (pComItf == IntPtr.Zero)
                return null;
            object target;
            if (TryGetCcwTarget(pComItf, out target))
                return target;
            return GetOrCreateRcw(pComItf, interfaceType);
        }

        public static object ComInterfaceToObject_NoUnboxing(IntPtr pComItf, RuntimeTypeHandle interfaceType)
        {
            return ComInterfaceToObject(pComItf, interfaceType);
        }

        internal static __ComObject GetOrCreateRcw(IntPtr pComItf, RuntimeTypeHandle interfaceType)
        {
            Guid iidUnknown = typeof(__com_IUnknown).GUID;
            IntPtr pIdentity;
            int hr = QueryInterface(pComItf, ref iidUnknown, out pIdentity);
            if (hr < 0)
                throw GetExceptionForHR(hr);

            lock (s_rcws)
            {
                WeakReference<__ComObject> weak;
                __ComObject rcw;
                if (s_rcws.TryGetValue(pIdentity, out weak) && weak.TryGetTarget(out rcw))
                {
                    ComSafeRelease(pIdentity);
                    return rcw;
                }

                McgTypeTable.Entry entry = McgTypeTable.Find(interfaceType);
                rcw = entry != null && entry.CreateRcw != null ? entry.CreateRcw() : new __ComObject();
                rcw.Attach(pIdentity);
                if (entry != null)
                {
                    AddRef(pComItf);
                    rcw.CacheInterfacePointer(interfaceType, pComItf);
                }
                s_rcws[pIdentity] = new WeakReference<__ComObject>(rcw);
                return rcw;
            }
        }

        internal static void ForgetRcw(__ComObject rcw)
        {
            lock (s_rcws)
            {
                WeakReference<__ComObject> weak;
                __ComObject current;
                if (s_rcws.TryGetValue(rcw.m_pIdentity, out weak) && (!weak.TryGetTarget(out current) || current == rcw))
                    s_rcws.Remove(rcw.m_pIdentity);
            }
        }

        /// <summary>The interface pointer of an RCW for <paramref name="interfaceType"/>; the RCW keeps the reference.</summary>
        public static IntPtr GetInterface(__ComObject obj, RuntimeTypeHandle interfaceType)
        {
            return obj.GetInterfacePointer(interfaceType);
        }

        /// <summary>A native pointer for <paramref name="obj"/> as <paramref name="interfaceType"/>, AddRef'd for the caller:
        /// 0 for null, the RCW's own pointer, or the CCW of a .NET object.</summary>
        public static IntPtr ObjectToComInterface(object obj, RuntimeTypeHandle interfaceType)
        {
            if (obj == null)
                return IntPtr.Zero;
            __ComObject rcw = obj as __ComObject;
            if (rcw != null)
            {
                IntPtr p = rcw.GetInterfacePointer(interfaceType);
                AddRef(p);
                GC.KeepAlive(rcw);
                return p;
            }
            return GetCcwForObject(obj, interfaceType);
        }

        public static T FastCast<T>(object value) where T : class
        {
            return (T)value;
        }

        public static bool GuidEquals(ref Guid left, ref Guid right)
        {
            return left.Equals(right);
        }

        /// <summary>The exception for a failing HRESULT; its HResult is the HRESULT.</summary>
        public static Exception GetExceptionForHR(int errorCode, bool isWinRTScenario = false)
        {
            Exception exception;
            switch (errorCode)
            {
                case __HResults.E_BOUNDS:
                    exception = new ArgumentOutOfRangeException();
                    break;
                case __HResults.E_CHANGED_STATE:
                    exception = new InvalidOperationException(global::Mcg.System.SR.Excep_EnumFailedVersion);
                    break;
                default:
                    exception = Marshal.GetExceptionForHR(errorCode);
                    break;
            }
            exception.HResult = errorCode;
            return exception;
        }

        /// <summary>The HRESULT that a WinRT caller sees for an exception thrown by .NET code.</summary>
        public static int GetHRForExceptionWinRT(Exception e)
        {
            return e == null ? 0 : e.HResult;
        }

        /// <summary>The .NET string for an HSTRING (null for the null HSTRING is the empty string).</summary>
        public static string HStringToString(HSTRING hstring)
        {
            return HStringToString(hstring.handle);
        }

        public static string HStringToString(IntPtr hstring)
        {
            if (hstring == IntPtr.Zero)
                return string.Empty;
            uint length;
            char* buffer = ExternalInterop.WindowsGetStringRawBuffer(hstring.ToPointer(), &length);
            return new string(buffer, 0, (int)length);
        }

        /// <summary>A fast-pass HSTRING over the pinned characters of <paramref name="str"/>, valid while they stay pinned.</summary>
        public static void StringToHStringReference(char* pchPinnedSourceString, string sourceString, HSTRING_HEADER* pHeader, HSTRING* phString)
        {
            if (sourceString == null)
                throw new ArgumentNullException(nameof(sourceString));
            int hr = ExternalInterop.WindowsCreateStringReference(pchPinnedSourceString, (uint)sourceString.Length, pHeader, (void**)phString);
            if (hr < 0)
                throw GetExceptionForHR(hr);
        }

        public static void FreeHString(IntPtr hstring)
        {
            if (hstring != IntPtr.Zero)
                ExternalInterop.WindowsDeleteString(hstring.ToPointer());
        }
    }
}
