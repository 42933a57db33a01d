/*
 * Calls the generated Windows API wrappers for process, thread, error, clock, system information,
 * path, localization, runtime module, COM, handle and ETW functions. It checks each result against
 * the matching .NET API or a fixed expected value. The ETW tests pass delegates both ways: a .NET
 * EtwEnableCallback becomes a function pointer that Host calls, and a native Host callback becomes
 * a delegate called from .NET. Static fields record what callbacks saw so a test can assert on it
 * afterwards.
 */
extern alias InteropLib;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using StandIn;
using Xunit;
using __Interop;
using Mincore = InteropLib::Interop.mincore;

namespace Interop.Tests
{
    // The Windows API wrappers of Interop.Generated.cs, and the ETW enable callback both ways.
    public unsafe class WindowsApiTests
    {
        /// <summary>
        /// Runs once, before the first test in this class touches a wrapper.
        /// </summary>
        static WindowsApiTests()
        {
            Host.Attach(typeof(McgMarshal).Assembly);
        }

        [Fact]
        public void ProcessThreadAndLastError()
        {
            Assert.Equal((uint)Environment.ProcessId, api_ms_win_core_processthreads_l1_1_2_dll.GetCurrentProcessId());
            int thread = api_ms_win_core_processthreads_l1_1_2_dll.GetCurrentThreadId();
            // GetCurrentThreadId__0 is a second generated wrapper with a uint return, and both
            // must report the same thread.
            Assert.Equal((uint)thread, api_ms_win_core_processthreads_l1_1_2_dll.GetCurrentThreadId__0());
            var threads = new List<int>();
            foreach (ProcessThread t in Process.GetCurrentProcess().Threads)
                threads.Add(t.Id);
            Assert.Contains(thread, threads);

            // All three GetLastError wrappers, with int, uint and int returns, must read back the
            // value just set.
            api_ms_win_core_errorhandling_l1_1_1_dll.SetLastError(1234);
            Assert.Equal(1234, api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError());
            Assert.Equal(1234u, api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError__0());
            Assert.Equal(1234, api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError__1());
        }

        [Fact]
        public void ClocksAndSystemInformation()
        {
            long frequency, before, after;
            Assert.True(api_ms_win_core_profile_l1_1_0_dll.QueryPerformanceFrequency(out frequency));
            Assert.True(api_ms_win_core_profile_l1_1_0_dll.QueryPerformanceCounter(out before));
            System.Threading.Thread.Sleep(20);
            api_ms_win_core_profile_l1_1_0_dll.QueryPerformanceCounter(out after);
            // Counter ticks divided by the frequency give seconds, and the range leaves slack both
            // below the 20 ms sleep and for a slow host.
            Assert.InRange((after - before) / (double)frequency, 0.015, 5);
            Assert.InRange((long)api_ms_win_core_sysinfo_l1_2_1_dll.GetTickCount64() - Environment.TickCount64, -1000, 1000);
            InteropLib::Interop.FILETIME now;
            api_ms_win_core_sysinfo_l1_2_1_dll.GetSystemTimeAsFileTime(out now);
            // FILETIME holds the 64-bit time as two 32-bit halves, and shifting the high half left
            // 32 bits then ORing in the low half rebuilds the count that FromFileTimeUtc takes.
            DateTime time = DateTime.FromFileTimeUtc(((long)now.dwHighDateTime << 32) | now.dwLowDateTime);
            Assert.InRange((time - DateTime.UtcNow).TotalSeconds, -5, 5);

            Mincore.SYSTEM_INFO info, again;
            api_ms_win_core_sysinfo_l1_2_1_dll.GetNativeSystemInfo(out info);
            api_ms_win_core_sysinfo_l1_2_1_dll.GetNativeSystemInfo__0(out again);
            Assert.Equal((uint)Environment.ProcessorCount, info.dwNumberOfProcessors);
            Assert.Equal((uint)Environment.SystemPageSize, info.dwPageSize);
            // The two GetNativeSystemInfo wrappers fill the same struct, so their page sizes must
            // match.
            Assert.Equal(info.dwPageSize, again.dwPageSize);
        }

        [Fact]
        public void Paths()
        {
            var temp = new StringBuilder(260);
            // The returned count excludes the terminator, so it equals the builder's length.
            uint length = api_ms_win_core_file_l1_2_1_dll.GetTempPathW(260, temp);
            Assert.Equal(Path.GetTempPath(), temp.ToString());
            Assert.Equal((uint)temp.Length, length);

            char* buffer = stackalloc char[1024];
            fixed (char* relative = "a/../b")
            {
                // "a/../b" collapses to "b" resolved against the current directory, and n is the
                // length written without a terminator.
                int n = api_ms_win_core_file_l1_2_1_dll.GetFullPathNameW(relative, 1024, buffer, IntPtr.Zero);
                Assert.Equal(Path.GetFullPath("b"), new string(buffer, 0, n));
                // A two-character buffer is too small, so the call returns the size needed, which
                // counts the terminator and is therefore n + 1.
                Assert.Equal(n + 1, api_ms_win_core_file_l1_2_1_dll.GetFullPathNameW(relative, 2, buffer, IntPtr.Zero));
            }
            // The trailing '/' is trimmed, and GetLongPathNameW is expected to return this
            // existing path unchanged.
            string existing = Path.GetTempPath().TrimEnd('/');
            fixed (char* path = existing)
                Assert.Equal(existing, new string(buffer, 0, api_ms_win_core_file_l1_2_1_dll.GetLongPathNameW(path, buffer, 1024)));
            fixed (char* missing = "/no/such/path/here")
                Assert.Equal(0, api_ms_win_core_file_l1_2_1_dll.GetLongPathNameW(missing, buffer, 1024));
            // The failed lookup of a missing path must leave last error 2 for the wrapper to read.
            Assert.Equal(2, api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError());

            // The temp file is a regular file, so no path beneath it can exist.
            string file = Path.GetTempFileName();
            fixed (char* underFile = file + "/x")
                Assert.Equal(0, api_ms_win_core_file_l1_2_1_dll.GetLongPathNameW(underFile, buffer, 1024));
            // The runtime's saved P/Invoke error is read before File.Delete, and the wrapper's
            // GetLastError must still report the same code after the delete.
            int saved = Marshal.GetLastPInvokeError();
            File.Delete(file);
            Assert.Equal(api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError(), saved);
        }

        /// <summary>
        /// OnLocale must be static under UnmanagedCallersOnly, so it reports through this static
        /// list.
        /// </summary>
        static readonly List<string> s_locales = new List<string>();

        [UnmanagedCallersOnly]
        static int OnLocale(char* name, uint flags, IntPtr lParam)
        {
            // Each entry pairs a locale name with the lParam given to EnumSystemLocalesEx, so
            // "en-US:5" shows that the context value arrived intact.
            s_locales.Add(new string(name) + ":" + lParam);
            // A nonzero return lets the enumeration go on to the next locale.
            return 1;
        }

        [Fact]
        public void Localization()
        {
            const uint FromSystemIgnoreInserts = 0x1000 | 0x200;
            // Message 2 gives a 44-character text, while an unknown id gives 0 and sets last error
            // 317.
            Assert.Equal(44u, api_ms_win_core_localization_l1_2_1_dll.FormatMessage(FromSystemIgnoreInserts, IntPtr.Zero, 2, 0, new char[256], 256, IntPtr.Zero));
            Assert.Equal(0u, api_ms_win_core_localization_l1_2_1_dll.FormatMessage(FromSystemIgnoreInserts, IntPtr.Zero, 99999, 0, new char[256], 256, IntPtr.Zero));
            Assert.Equal(317, api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError());

            s_locales.Clear();
            // The address of OnLocale is cast to IntPtr for the wrapper, and lParam 5 is echoed to
            // every callback.
            Assert.True(api_ms_win_core_localization_l1_2_1_dll.EnumSystemLocalesEx((IntPtr)(delegate* unmanaged<char*, uint, IntPtr, int>)&OnLocale, 0, (IntPtr)5, IntPtr.Zero));
            Assert.Contains("en-US:5", s_locales);

            int found;
            fixed (char* locale = "en-US", source = "Hello World", value = "WORLD")
            {
                // With the extra low flag bit, "WORLD" is found inside "Hello World" at index 6,
                // with a match length of 5.
                Assert.Equal(6, api_ms_win_core_localization_l1_2_1_dll.FindNLSStringEx(locale, 0x00400000 | 0x1, source, 11, value, 5, &found, null, null, IntPtr.Zero));
                Assert.Equal(5, found);
                // Without that bit, and with -1 lengths for null-terminated strings, the same
                // search returns -1.
                Assert.Equal(-1, api_ms_win_core_localization_l1_2_1_dll.FindNLSStringEx(locale, 0x00400000, source, -1, value, -1, &found, null, null, IntPtr.Zero));
            }
        }

        [Fact]
        public void RuntimeModuleAndImageExports()
        {
            byte* digits = stackalloc byte[32];
            int dec, sign;
            // -1234.5 to 3 digits gives "123", dec 4 places the decimal point after four digits,
            // and sign 1 marks the value negative.
            _MRT_._ecvt_s(digits, 32, -1234.5, 3, &dec, &sign);
            Assert.Equal("123", Marshal.PtrToStringAnsi((IntPtr)digits));
            Assert.Equal(4, dec);
            Assert.Equal(1, sign);
            byte[] bytes = { 1, 2, 3, 4 };
            fixed (byte* p = bytes)
                _MRT_.memmove(p + 1, p, 3);
            Assert.Equal(new byte[] { 1, 1, 2, 3 }, bytes);

            IntPtr* handles = stackalloc IntPtr[2];
            handles[0] = Host.CreateEvent(false);
            handles[1] = Host.CreateEvent(false);
            // Both events are unsignaled, so the 30 ms wait returns 258, and once the second event
            // is set the infinite (-1) wait returns its index 1.
            Assert.Equal(258, _MRT_.RhCompatibleReentrantWaitAny(0, 30, 2, handles));
            Host.SetEvent(handles[1]);
            Assert.Equal(1, _MRT_.RhCompatibleReentrantWaitAny(0, -1, 2, handles));
            _MRT_.RhWaitForPendingFinalizers(0);
            _MRT_._RhYield();
            Assert.True(api_ms_win_core_handle_l1_1_0_dll.CloseHandle(handles[0]));
            Assert.True(api_ms_win_core_handle_l1_1_0_dll.CloseHandle(handles[1]));

            IntPtr returnVoid, returnInteger, common, derefThis, direct;
            @_.CallingConventionConverter_GetStubs(out returnVoid, out returnInteger, out common);
            @_.ConstrainedCallSupport_GetStubs(out derefThis, out direct);
            // IntPtr.Zero is added and then subtracted from the count, so five distinct nonzero
            // stubs give 6 - 1 = 5, while any zero or repeated stub makes it smaller.
            Assert.Equal(5, new HashSet<IntPtr> { returnVoid, returnInteger, common, derefThis, direct, IntPtr.Zero }.Count - 1);
        }

        [Fact]
        public void ComAndDebugger()
        {
            Guid first, second;
            Assert.Equal(0, api_ms_win_core_com_l1_1_1_dll.CoCreateGuid(out first));
            api_ms_win_core_com_l1_1_1_dll.CoCreateGuid(out second);
            Assert.NotEqual(first, second);
            // Guid.ToByteArray stores the version field little-endian, so the high nibble of byte
            // 7 is the version, and 4 marks a random GUID.
            Assert.Equal(4, first.ToByteArray()[7] >> 4);
            InteropLib::Interop._APTTYPE type;
            InteropLib::Interop._APTTYPEQUALIFIER qualifier;
            Assert.Equal(0, api_ms_win_core_com_l1_1_1_dll.CoGetApartmentType(out type, out qualifier));
            Assert.Equal(InteropLib::Interop._APTTYPE.APTTYPE_MTA, type);
            Assert.Equal(Debugger.IsAttached, api_ms_win_core_debug_l1_1_1_dll.IsDebuggerPresent());
        }

        [Fact]
        public void RefusedHandlesAndNullBuffers()
        {
            // 12345 is not a handle the process opened, so CloseHandle fails with last error 6,
            // the same code the ETW calls return for an unknown registration.
            Assert.False(api_ms_win_core_handle_l1_1_0_dll.CloseHandle((IntPtr)12345));
            Assert.Equal(6, api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError());
            var descriptor = new Mincore._EVENT_DESCRIPTOR { Id = 1 };
            Assert.Equal(6u, api_ms_win_eventing_provider_l1_1_0_dll.EventWrite(987654, ref descriptor, 0, IntPtr.Zero));
            Assert.Equal(6u, api_ms_win_eventing_provider_l1_1_0_dll.EventUnregister(987654));

            // With no buffer, GetTempPathW returns the size needed, one more than the path length
            // for the terminator.
            Assert.Equal((uint)Path.GetTempPath().Length + 1, api_ms_win_core_file_l1_2_1_dll.GetTempPathW(0, null));
            // A null, zero-length buffer makes FormatMessage return 0 and sets last error 122.
            Assert.Equal(0u, api_ms_win_core_localization_l1_2_1_dll.FormatMessage(0x1000, IntPtr.Zero, 2, 0, null, 0, IntPtr.Zero));
            Assert.Equal(122, api_ms_win_core_errorhandling_l1_1_1_dll.GetLastError());
        }

        // An instance EtwEnableCallback: records its arguments and changes the source id.
        sealed class Provider
        {
            /// <summary>
            /// Joins every argument with spaces so a test can compare them all against one string.
            /// </summary>
            internal string Seen;

            internal void OnEnable(ref Guid sourceId, int isEnabled, byte level, ulong any, ulong all, Mincore.EVENT_FILTER_DESCRIPTOR* filter, IntPtr context)
            {
                Seen = sourceId + " " + isEnabled + " " + level + " " + any + " " + all + " " + context;
                // Writing through ref lets the caller see the new id, which the registering test
                // reads back as seen.
                sourceId = s_changed;
            }
        }

        /// <summary>
        /// The value OnEnable writes into the caller's source id.
        /// </summary>
        static readonly Guid s_changed = new Guid("0123456789abcdef0123456789abcdef");
        static string s_staticSeen;

        /// <summary>
        /// Records only the id, level and context, then clears the id through ref.
        /// </summary>
        static void OnEnableStatic(ref Guid sourceId, int isEnabled, byte level, ulong any, ulong all, Mincore.EVENT_FILTER_DESCRIPTOR* filter, IntPtr context)
        {
            s_staticSeen = sourceId + " " + level + " " + context;
            sourceId = Guid.Empty;
        }

        [Fact]
        public void EtwEnableCallbackIntoDotNet()
        {
            var provider = new Provider();
            Mincore.EtwEnableCallback callback = provider.OnEnable;
            Guid id = Guid.NewGuid(), seen;
            // During registration Host calls the callback with isEnabled 1, level 4, any 240, all
            // 16 and context 7, and returns the id as the callback left it.
            ulong handle = Host.EventRegister(id, McgMarshal.DelegateToFunctionPointer(callback), (IntPtr)7, out seen);

            Assert.Equal(id + " 1 4 240 16 7", provider.Seen);
            Assert.Equal(s_changed, seen);

            var descriptor = new Mincore._EVENT_DESCRIPTOR { Id = 5, Level = 4, Keyword = 8 };
            var data = stackalloc Mincore.EventData[2];
            data[0].Size = 4;
            data[1].Size = 8;
            // Two descriptors of sizes 4 and 8 are logged as data=2/12, meaning a count of 2 and
            // 12 bytes in total.
            Assert.Equal(0u, api_ms_win_eventing_provider_l1_1_0_dll.EventWrite(handle, ref descriptor, 2, (IntPtr)data));
            Guid activity = Guid.NewGuid();
            // One descriptor of size 4 and an activity id are logged as activity=1 and data=1/4.
            Assert.Equal(0, api_ms_win_eventing_provider_l1_1_0_dll.EventWriteTransfer(handle, &descriptor, &activity, null, 1, data));
            Assert.Equal(0u, api_ms_win_eventing_provider_l1_1_0_dll.EventSetInformation(handle, Mincore.EVENT_INFO_CLASS.SetTraits, (IntPtr)data, 16));
            Assert.Equal("write:id=5,level=4,keyword=8,data=2/12;transfer:id=5,activity=1,data=1/4;info:class=2,size=16", Host.ReadEtwLog(handle));
            Assert.Equal(0u, api_ms_win_eventing_provider_l1_1_0_dll.EventUnregister(handle));
            // Once unregistered, the same handle is refused with 6.
            Assert.Equal(6u, api_ms_win_eventing_provider_l1_1_0_dll.EventWrite(handle, ref descriptor, 0, IntPtr.Zero));

            Mincore.EtwEnableCallback open = OnEnableStatic;
            Guid source = id;
            // Calls the static delegate through its function pointer with level 3 and context 9.
            Host.CallEnableCallback(McgMarshal.DelegateToFunctionPointer(open), ref source, 1, 3, 0, 0, (IntPtr)9);
            Assert.Equal(id + " 3 9", s_staticSeen);
            Assert.Equal(Guid.Empty, source);
            // Keeps both delegates reachable until after every native call through their function
            // pointers.
            GC.KeepAlive(callback);
            GC.KeepAlive(open);
        }

        delegate int Scale(int value);

        static class ScaleStubs
        {
            /// <summary>
            /// Native calls arrive here, and the stub fetches the delegate behind the called
            /// pointer and forwards the argument to it.
            /// </summary>
            internal static int ReverseDelegateStub(int value) { return McgMarshal.GetCurrentCalleeDelegate<Scale>()(value); }
        }

        [Fact]
        public void DelegateOfPlainParametersCrossesAsFunctionPointer()
        {
            // Registers ScaleStubs for Scale before any conversion, so DelegateToFunctionPointer
            // has a reverse stub for this delegate type.
            McgTypeTable.RegisterDelegate(typeof(Scale), typeof(ScaleStubs));
            Scale twice = value => value * 2;

            // Calling the pointer with 21 goes through ReverseDelegateStub to the lambda and
            // returns 42.
            Assert.Equal(42, ((delegate* unmanaged<int, int>)McgMarshal.DelegateToFunctionPointer(twice))(21));
            GC.KeepAlive(twice);
        }

        [Fact]
        public void NativeEtwEnableCallbackFromDotNet()
        {
            // Wraps Host's native callback as a .NET delegate of the EtwEnableCallback type.
            var callback = (Mincore.EtwEnableCallback)McgMarshal.FunctionPointerToDelegate(Host.NativeEnableCallback, typeof(Mincore.EtwEnableCallback).TypeHandle);
            Guid id = new Guid("00000010-0000-0000-0000-000000000001");

            callback(ref id, 1, 5, 1, 2, null, (IntPtr)9);

            // The native callback raises the id's first field from 0x10 to 0x11, which shows the
            // ref Guid crossed in both directions.
            Assert.Equal(new Guid("00000011-0000-0000-0000-000000000001"), id);
            Assert.Contains("enable:enabled=1,level=5,any=1,all=2,context=9", Host.ReadEtwLog(0));
            // Converting the wrapper delegate back yields the original native pointer rather than
            // a new stub.
            Assert.Equal(Host.NativeEnableCallback, McgMarshal.DelegateToFunctionPointer(callback));
        }
    }
}
