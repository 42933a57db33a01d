/*
 * Collects small support definitions that the interop runtime uses, spread across several
 * namespaces. These are HRESULT and iterator constants, a marker attribute, pass-through helpers,
 * WinRT string and event-token layouts, P/Invoke declarations for COM memory, BSTR, HSTRING and
 * activation functions, and helpers that call raw function pointers with fixed signatures. Most
 * helpers forward directly to one framework or native call and keep no state.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace System
{
    internal static class __HResults
    {
        /// <summary>
        /// Has the same value as HResults.E_BOUNDS in the WindowsRuntime namespace. The two
        /// constants are declared separately, so changing one does not change the other.
        /// </summary>
        internal const int E_BOUNDS = unchecked((int)0x8000000B);
        internal const int E_CHANGED_STATE = unchecked((int)0x8000000C);
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Marks interop code that reflection is not to see.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    internal sealed class ReflectionBlockedAttribute : Attribute
    {
    }

    internal static class McgResource
    {
        /// <summary>The library ships no localized resources: every SR string is its default text.</summary>
        internal static string GetResourceString(string resourceKey, string defaultString)
        {
            // resourceKey is ignored. Whatever default text the caller passes, including null, is
            // returned unchanged.
            return defaultString;
        }
    }
}

namespace System.Runtime.InteropServices
{
    /// <summary>
    /// Conditional("DEBUG") removes every call to PreviousCallContainsUserCode from any calling
    /// code compiled without the DEBUG symbol. The body is empty either way.
    /// </summary>
    internal static class DebugAnnotations
    {
        /// <summary>Marks, for a debugger, that the call just made may have run user code.</summary>
        [global::System.Diagnostics.Conditional("DEBUG")]
        internal static void PreviousCallContainsUserCode()
        {
        }
    }

    internal static class SpinWaitExtensions
    {
        internal static void Yield()
        {
            // Thread.Yield returns a bool telling whether another thread was scheduled, and it is
            // discarded here.
            global::System.Threading.Thread.Yield();
        }
    }

    internal static class McgCoreHelpers
    {
        internal static InvalidOperationException CreateInvalidOperationException(string message)
        {
            return new InvalidOperationException(message);
        }
    }

    internal static class Toolbox
    {
        /// <summary>
        /// S_OK (0) and S_FALSE (1) are both non-negative, so a failure check by sign treats both
        /// as success.
        /// </summary>
        internal const int S_OK = 0;
        internal const int S_FALSE = 1;

        /// <summary>
        /// Members take the implicit values 0 to 3 in declaration order, so inserting one shifts
        /// the values of those after it.
        /// </summary>
        internal enum IIterator_Oper
        {
            GetCurrent,
            HasCurrent,
            MoveNext,
            GetMany,
        }
    }

    /// <summary>A WinRT string handle.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HSTRING
    {
        /// <summary>
        /// The single IntPtr field gives an HSTRING the size of a pointer: 8 bytes on 64-bit, 4 on
        /// 32-bit.
        /// </summary>
        public IntPtr handle;
    }

    /// <summary>The caller-owned header of a fast-pass (reference) HSTRING.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    public struct HSTRING_HEADER
    {
    }

    /// <summary>The Windows DLL functions the runtime calls, by their Windows DLL names.</summary>
    internal static unsafe class ExternalInterop
    {
        [DllImport("api-ms-win-core-com-l1-1-0.dll")]
        internal static extern void* CoTaskMemAlloc(IntPtr size);

        [DllImport("api-ms-win-core-com-l1-1-0.dll")]
        internal static extern void CoTaskMemFree(void* pv);

        /// <summary>
        /// Skips the native call for a null pointer, so callers can free an optional allocation
        /// without checking first.
        /// </summary>
        internal static void SafeCoTaskMemFree(void* pv)
        {
            if (pv != null)
                CoTaskMemFree(pv);
        }

        [DllImport("oleaut32.dll")]
        internal static extern uint SysStringLen(void* bstr);

        [DllImport("api-ms-win-core-winrt-string-l1-1-0.dll")]
        internal static extern int WindowsCreateString(char* sourceString, uint length, void** hstring);

        /// <summary>
        /// Builds an HSTRING that refers to sourceString without copying it, using the caller's
        /// 24-byte HSTRING_HEADER. Both must stay alive and unmoved while the handle is in use.
        /// </summary>
        [DllImport("api-ms-win-core-winrt-string-l1-1-0.dll")]
        internal static extern int WindowsCreateStringReference(char* sourceString, uint length, HSTRING_HEADER* hstringHeader, void** hstring);

        [DllImport("api-ms-win-core-winrt-string-l1-1-0.dll")]
        internal static extern char* WindowsGetStringRawBuffer(void* hstring, uint* length);

        [DllImport("api-ms-win-core-winrt-string-l1-1-0.dll")]
        internal static extern int WindowsDeleteString(void* hstring);

        [DllImport("api-ms-win-core-winrt-l1-1-0.dll")]
        internal static extern int RoGetActivationFactory(void* activatableClassId, Guid* iid, void** factory);
    }

    /// <summary>Base of the delegates that wrap a native function pointer.</summary>
    public abstract class NativeFunctionPointerWrapper
    {
        /// <summary>
        /// The pointer is stored once here. The property's setter is private, so only this class
        /// can replace it.
        /// </summary>
        protected NativeFunctionPointerWrapper(IntPtr nativeFunctionPointer)
        {
            NativeFunctionPointer = nativeFunctionPointer;
        }

        public IntPtr NativeFunctionPointer { get; private set; }
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    internal static class WindowsRuntimeImports
    {
        internal const int S_OK = 0;
    }

    internal static class HResults
    {
        internal const int E_BOUNDS = unchecked((int)0x8000000B);
    }

    /// <summary>Windows.Foundation.EventRegistrationToken.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EventRegistrationToken
    {
        public long Value;
    }

    internal static unsafe class Intrinsics
    {
        /// <summary>
        /// Casts pfn to an unmanaged function pointer with the platform default calling convention.
        /// It passes each NativeArg as its 64-bit Value after pThis and returns the int result as
        /// is.
        /// </summary>
        internal static int StdCall__int__(IntPtr pfn, void* pThis, __Interop.NativeArg a1)
        {
            return ((delegate* unmanaged<void*, long, int>)pfn)(pThis, a1.Value);
        }

        internal static int StdCall__int__(IntPtr pfn, void* pThis, __Interop.NativeArg a1, __Interop.NativeArg a2)
        {
            return ((delegate* unmanaged<void*, long, long, int>)pfn)(pThis, a1.Value, a2.Value);
        }
    }
}

namespace __Interop
{
    /// <summary>Calls of native and managed function pointers with the signatures the generated code names.</summary>
    internal static unsafe class Intrinsics
    {
        /// <summary>
        /// Invokes an unmanaged function with seven arguments and no result. The pointer must match
        /// this exact signature, because nothing checks it.
        /// </summary>
        internal static void StdCall__92(IntPtr pfn, void* sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, void* filterData, IntPtr callbackContext)
        {
            ((delegate* unmanaged<void*, int, byte, ulong, ulong, void*, IntPtr, void>)pfn)(sourceId, isEnabled, level, matchAnyKeywords, matchAllKeywords, filterData, callbackContext);
        }

        /// <summary>
        /// Unlike StdCall__92, this casts pfn to a managed function pointer, so pfn must point at
        /// managed code. sourceId is passed by reference.
        /// </summary>
        internal static void Call__93(IntPtr pfn, ref Guid sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, global::Interop.mincore.EVENT_FILTER_DESCRIPTOR* filterData, IntPtr callbackContext)
        {
            ((delegate*<ref Guid, int, byte, ulong, ulong, global::Interop.mincore.EVENT_FILTER_DESCRIPTOR*, IntPtr, void>)pfn)(ref sourceId, isEnabled, level, matchAnyKeywords, matchAllKeywords, filterData, callbackContext);
        }
    }
}
