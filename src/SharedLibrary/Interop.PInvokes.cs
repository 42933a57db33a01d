// The raw P/Invokes behind the wrappers in Interop.Generated.cs, by their DLL names (the Windows DLLs,
// the runtime module [MRT], the image's exports *), and the Windows structures they pass (Interop, Interop.mincore).
using global::System;
using global::System.Runtime.InteropServices;

internal static partial class Interop
{
    /// <summary>
    /// Holds the 64-bit file time as two 32-bit halves; sequential layout keeps the low half first,
    /// as the native structure has it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct FILETIME
    {
        internal uint dwLowDateTime;
        internal uint dwHighDateTime;
    }

    /// <summary>
    /// The apartment kinds that CoGetApartmentType writes; the numbers are the Windows values and
    /// must stay as they are.
    /// </summary>
    internal enum _APTTYPE
    {
        APTTYPE_CURRENT = -1,
        APTTYPE_STA = 0,
        APTTYPE_MTA = 1,
        APTTYPE_NA = 2,
        APTTYPE_MAINSTA = 3,
    }

    /// <summary>
    /// Narrows an _APTTYPE and is written alongside it by CoGetApartmentType; its numbers are
    /// likewise fixed by Windows.
    /// </summary>
    internal enum _APTTYPEQUALIFIER
    {
        APTTYPEQUALIFIER_NONE = 0,
        APTTYPEQUALIFIER_IMPLICIT_MTA = 1,
        APTTYPEQUALIFIER_NA_ON_MTA = 2,
        APTTYPEQUALIFIER_NA_ON_STA = 3,
        APTTYPEQUALIFIER_NA_ON_IMPLICIT_MTA = 4,
        APTTYPEQUALIFIER_NA_ON_MAINSTA = 5,
        APTTYPEQUALIFIER_APPLICATION_STA = 6,
    }

    internal static partial class mincore
    {
        /// <summary>
        /// Field order and widths must match the native descriptor: 2 + 1 + 1 + 1 + 1 + 2 bytes put
        /// Keyword at offset 8, for 16 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct _EVENT_DESCRIPTOR
        {
            internal ushort Id;
            internal byte Version;
            internal byte Channel;
            internal byte Level;
            internal byte Opcode;
            internal ushort Task;
            internal ulong Keyword;
        }

        /// <summary>
        /// Ptr is a ulong rather than a pointer, so the struct is 16 bytes (8 + 4 + 4) in 32-bit
        /// and 64-bit processes alike.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct EVENT_FILTER_DESCRIPTOR
        {
            internal ulong Ptr;
            internal uint Size;
            internal uint Type;
        }

        /// <summary>
        /// Passed to EventSetInformation; the members take 0, 1 and 2 by position, so reordering
        /// them changes what is sent.
        /// </summary>
        internal enum EVENT_INFO_CLASS
        {
            BinaryTrackInfo,
            SetEnableAllKeywords,
            SetTraits,
        }

        /// <summary>
        /// One user-data entry for EventWriteTransfer: the data address as a ulong, its byte size,
        /// and a reserved word, 16 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct EventData
        {
            internal ulong DataPointer;
            internal uint Size;
            internal uint Reserved;
        }

        /// <summary>
        /// The IntPtr fields make this layout change size with process bitness, matching the native
        /// structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct SYSTEM_INFO
        {
            internal ushort wProcessorArchitecture;
            internal ushort wReserved;
            internal uint dwPageSize;
            internal IntPtr lpMinimumApplicationAddress;
            internal IntPtr lpMaximumApplicationAddress;
            internal IntPtr dwActiveProcessorMask;
            internal uint dwNumberOfProcessors;
            internal uint dwProcessorType;
            internal uint dwAllocationGranularity;
            internal ushort wProcessorLevel;
            internal ushort wProcessorRevision;
        }

        /// <summary>
        /// The pointer parameter makes the delegate unsafe; a method made into an ETW enable
        /// callback must have exactly this signature.
        /// </summary>
        internal unsafe delegate void EtwEnableCallback(ref Guid sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, EVENT_FILTER_DESCRIPTOR* filterData, IntPtr callbackContext);
    }
}

namespace __Interop
{
    internal static unsafe class api_ms_win_core_processthreads_l1_1_2_dll_PInvokes
    {
        /// <summary>
        /// Each class binds its entry points to the one API-set DLL named by its constant.
        /// </summary>
        const string Dll = "api-ms-win-core-processthreads-l1-1-2.dll";
        [DllImport(Dll)] internal static extern uint GetCurrentProcessId();
        [DllImport(Dll)] internal static extern int GetCurrentThreadId();
        /// <summary>
        /// A second binding of the same export under another managed name, returning uint instead
        /// of int.
        /// </summary>
        [DllImport(Dll, EntryPoint = "GetCurrentThreadId")] internal static extern uint GetCurrentThreadId__0();
    }

    internal static unsafe class api_ms_win_eventing_provider_l1_1_0_dll_PInvokes
    {
        const string Dll = "api-ms-win-eventing-provider-l1-1-0.dll";
        /// <summary>
        /// Takes the handle that event registration returned; the result is a Win32 error code, 0
        /// on success.
        /// </summary>
        [DllImport(Dll)] internal static extern uint EventUnregister(ulong RegHandle);
        [DllImport(Dll)] internal static extern uint EventWrite(ulong RegHandle, global::Interop.mincore._EVENT_DESCRIPTOR* EventDescriptor, uint UserDataCount, IntPtr UserData);
        [DllImport(Dll)] internal static extern uint EventSetInformation(ulong registrationHandle, global::Interop.mincore.EVENT_INFO_CLASS informationClass, IntPtr eventInformation, uint informationLength);
        /// <summary>
        /// eventDescriptor is untyped here, unlike in EventWrite; userDataCount entries are read
        /// from userData.
        /// </summary>
        [DllImport(Dll)] internal static extern int EventWriteTransfer(ulong registrationHandle, void* eventDescriptor, Guid* activityId, Guid* relatedActivityId, int userDataCount, global::Interop.mincore.EventData* userData);
    }

    internal static unsafe class api_ms_win_core_localization_l1_2_1_dll_PInvokes
    {
        const string Dll = "api-ms-win-core-localization-l1-2-1.dll";
        [DllImport(Dll)] internal static extern uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, byte* lpBuffer, uint nSize, IntPtr Arguments);
        [DllImport(Dll)] internal static extern int EnumSystemLocalesEx(IntPtr lpLocaleEnumProcEx, uint dwFlags, IntPtr lParam, IntPtr lpReserved);
        [DllImport(Dll)] internal static extern int FindNLSStringEx(ushort* lpLocaleName, uint dwFindNLSStringFlags, ushort* lpStringSource, int cchSource, ushort* lpStringValue, int cchValue, int* pcchFound, void* lpVersionInformation, void* lpReserved, IntPtr sortHandle);
    }

    internal static unsafe class api_ms_win_core_file_l1_2_1_dll_PInvokes
    {
        const string Dll = "api-ms-win-core-file-l1-2-1.dll";
        [DllImport(Dll)] internal static extern int GetFullPathNameW(ushort* path, int numBufferChars, ushort* buffer, IntPtr mustBeZero);
        [DllImport(Dll)] internal static extern int GetLongPathNameW(ushort* path, ushort* longPathBuffer, int bufferLength);
        /// <summary>
        /// bufferLen counts UTF-16 characters, not bytes. The result is the length written or, when
        /// the buffer is too small, the size it needs.
        /// </summary>
        [DllImport(Dll)] internal static extern uint GetTempPathW(int bufferLen, ushort* buffer);
    }

    internal static unsafe class api_ms_win_core_errorhandling_l1_1_1_dll_PInvokes
    {
        const string Dll = "api-ms-win-core-errorhandling-l1-1-1.dll";
        /// <summary>
        /// GetLastError is bound three ways (int, uint through EntryPoint, and int again), and each
        /// reads the same per-thread error value.
        /// </summary>
        [DllImport(Dll)] internal static extern int GetLastError();
        [DllImport(Dll, EntryPoint = "GetLastError")] internal static extern uint GetLastError__0();
        [DllImport(Dll)] internal static extern void SetLastError(uint dwErrCode);
        [DllImport(Dll, EntryPoint = "GetLastError")] internal static extern int GetLastError__1();
    }

    internal static unsafe class api_ms_win_core_profile_l1_1_0_dll_PInvokes
    {
        const string Dll = "api-ms-win-core-profile-l1-1-0.dll";
        /// <summary>
        /// Both return a Win32 BOOL as int, nonzero on success, and write their value through the
        /// long pointer.
        /// </summary>
        [DllImport(Dll)] internal static extern int QueryPerformanceCounter(long* value);
        [DllImport(Dll)] internal static extern int QueryPerformanceFrequency(long* value);
    }

    internal static unsafe class _MRT__PInvokes
    {
        const string Dll = "[MRT]";
        [DllImport(Dll)] internal static extern void RhWaitForPendingFinalizers(int allowReentrantWait);
        [DllImport(Dll)] internal static extern int _RhYield();
        [DllImport(Dll)] internal static extern int RhCompatibleReentrantWaitAny(int alertable, int timeout, int count, IntPtr* handles);
        /// <summary>
        /// Writes digits into buffer within sizeInBytes, and reports the decimal-point position and
        /// the sign through dec and sign.
        /// </summary>
        [DllImport(Dll)] internal static extern void _ecvt_s(byte* buffer, int sizeInBytes, double value, int count, int* dec, int* sign);
        /// <summary>
        /// Copies size bytes and allows the two ranges to overlap.
        /// </summary>
        [DllImport(Dll)] internal static extern void memmove(byte* dmem, byte* smem, ulong size);
    }

    internal static unsafe class __PInvokes
    {
        const string Dll = "*";
        /// <summary>
        /// Each stub address comes back through its own pointer argument.
        /// </summary>
        [DllImport(Dll)] internal static extern void CallingConventionConverter_GetStubs(IntPtr* returnVoidStub, IntPtr* returnIntegerStub, IntPtr* commonStub);
        [DllImport(Dll)] internal static extern void ConstrainedCallSupport_GetStubs(IntPtr* constrainedCallSupport_DerefThisAndCall_CommonCallingStub, IntPtr* constrainedCallSupport_DirectConstrainedCall_CommonCallingStub);
    }

    internal static unsafe class api_ms_win_core_com_l1_1_1_dll_PInvokes
    {
        const string Dll = "api-ms-win-core-com-l1-1-1.dll";
        /// <summary>
        /// Returns an HRESULT; the new GUID is written through pguid.
        /// </summary>
        [DllImport(Dll)] internal static extern int CoCreateGuid(Guid* pguid);
        [DllImport(Dll)] internal static extern int CoGetApartmentType(global::Interop._APTTYPE* pAptType, global::Interop._APTTYPEQUALIFIER* pAptQualifier);
    }

    internal static unsafe class api_ms_win_core_debug_l1_1_1_dll_PInvokes
    {
        /// <summary>
        /// Returns nonzero when a user-mode debugger is attached.
        /// </summary>
        [DllImport("api-ms-win-core-debug-l1-1-1.dll")] internal static extern int IsDebuggerPresent();
    }

    internal static unsafe class api_ms_win_core_handle_l1_1_0_dll_PInvokes
    {
        /// <summary>
        /// Returns nonzero on success.
        /// </summary>
        [DllImport("api-ms-win-core-handle-l1-1-0.dll")] internal static extern int CloseHandle(IntPtr hObject);
    }

    internal static unsafe class api_ms_win_core_sysinfo_l1_2_1_dll_PInvokes
    {
        const string Dll = "api-ms-win-core-sysinfo-l1-2-1.dll";
        [DllImport(Dll)] internal static extern void GetSystemTimeAsFileTime(global::Interop.FILETIME* lpSystemTimeAsFileTime);
        [DllImport(Dll)] internal static extern void GetNativeSystemInfo(global::Interop.mincore.SYSTEM_INFO* lpSystemInfo);
        /// <summary>
        /// A 64-bit count of milliseconds since system start, so it does not wrap as a 32-bit tick
        /// count would.
        /// </summary>
        [DllImport(Dll)] internal static extern ulong GetTickCount64();
        /// <summary>
        /// A second binding of GetNativeSystemInfo with the same signature under another managed
        /// name.
        /// </summary>
        [DllImport(Dll, EntryPoint = "GetNativeSystemInfo")] internal static extern void GetNativeSystemInfo__0(global::Interop.mincore.SYSTEM_INFO* lpSystemInfo);
    }
}
