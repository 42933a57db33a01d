// Stand-in for the Windows host's side of ETW and of kernel events (stubs/native/kernel.cpp): a session enabling a
// provider, the events the provider writes as the host records them, and event handles for the runtime's waits.
using global::System;
using global::System.Runtime.InteropServices;

namespace StandIn
{
    public static unsafe partial class Host
    {
        [DllImport(Native)] static extern uint StandIn_EventRegister(Guid* providerId, IntPtr enableCallback, IntPtr context, ulong* regHandle, Guid* sourceIdSeen);
        [DllImport(Native)] static extern void StandIn_CallEnableCallback(IntPtr callback, Guid* sourceId, int isEnabled, byte level, ulong any, ulong all, IntPtr context);
        [DllImport(Native)] static extern int StandIn_ReadEtwLog(ulong handle, char* report, uint capacity);
        [DllImport(Native)] static extern IntPtr StandIn_CreateEvent(int signaled);
        [DllImport(Native)] static extern void StandIn_SetEvent(IntPtr handle);

        /// <summary>As ETW's EventRegister: a new registration of <paramref name="providerId"/>, whose handle is returned;
        /// with an <paramref name="enableCallback"/> (an EtwEnableCallback pointer) it is then called as when a session enables
        /// the provider: a copy of the provider id, isEnabled 1, level 4, keywords any 0xF0 / all 0x10, no filter,
        /// <paramref name="context"/>. <paramref name="sourceIdSeen"/> is that id after the callback (the provider id without one).</summary>
        public static ulong EventRegister(Guid providerId, IntPtr enableCallback, IntPtr context, out Guid sourceIdSeen)
        {
            ulong handle;
            Guid seen;
            // Windows' EventRegister calls the enable callback during registration only when a
            // session already has the provider enabled. This stub calls it on every registration
            // that has a callback, always with the fixed level and keywords above.
            uint error = StandIn_EventRegister(&providerId, enableCallback, context, &handle, &seen);
            if (error != 0) throw new global::System.ComponentModel.Win32Exception((int)error);
            sourceIdSeen = seen;
            return handle;
        }

        /// <summary>Calls an EtwEnableCallback pointer as ETW does (no filter data); the callback may change
        /// <paramref name="sourceId"/>.</summary>
        public static void CallEnableCallback(IntPtr callback, ref Guid sourceId, int isEnabled, byte level, ulong matchAnyKeyword, ulong matchAllKeyword, IntPtr context)
        {
            fixed (Guid* pSourceId = &sourceId)
                StandIn_CallEnableCallback(callback, pSourceId, isEnabled, level, matchAnyKeyword, matchAllKeyword, context);
        }

        /// <summary>A native EtwEnableCallback: logs enable:enabled=E,level=L,any=A,all=B,context=C (decimal) to the log
        /// ReadEtwLog(0) reads, and adds 1 to the source id's first field.</summary>
        public static IntPtr NativeEnableCallback
        {
            get
            {
                Attach(typeof(Host).Assembly);
                return NativeLibrary.GetExport(s_handle, "StandIn_NativeEnableCallback");
            }
        }

        /// <summary>What the host recorded, entries joined by ';': for a registration handle the provider's calls
        /// (write:id=I,level=L,keyword=K,data=N/B; transfer:id=I,activity=0|1,data=N/B; info:class=C,size=S), for 0 the native
        /// enable callback's log. Truncated to 4095 chars. Throws Win32Exception for an unknown (or unregistered) handle.</summary>
        public static string ReadEtwLog(ulong handle)
        {
            char* report = stackalloc char[ReportCapacity];
            int error = StandIn_ReadEtwLog(handle, report, ReportCapacity);
            if (error != 0) throw new global::System.ComponentModel.Win32Exception(error);
            return new string(report);
        }

        /// <summary>A new manual-reset event handle of the host, as the runtime's waits (RhCompatibleReentrantWaitAny) and
        /// CloseHandle take; set if <paramref name="signaled"/>.</summary>
        public static IntPtr CreateEvent(bool signaled) => StandIn_CreateEvent(signaled ? 1 : 0);

        /// <summary>Signals an event of CreateEvent (it stays set), waking its waiters.</summary>
        public static void SetEvent(IntPtr handle) => StandIn_SetEvent(handle);
    }
}
