/*
 * Packs managed arguments into register-sized values and calls a numbered vtable slot on the
 * native interface pointer behind an RCW. NativeArg widens each integer, boolean, pointer or
 * HSTRING argument to a long. Each Call__int__ overload gets the interface pointer and function
 * pointer through Target, calls through an unmanaged function pointer whose parameters are all
 * long, and keeps the RCW reachable until the call returns. Each Call overload forwards to the
 * Call__int__ with the same arguments and passes the HRESULT through Check, so its caller gets
 * either a non-negative HRESULT or an exception.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace __Interop
{
    /// <summary>One native argument of a vtable call, widened to a register: integers with their sign,
    /// pointers and handles as they are. (The interop signatures pass no floating-point arguments.)</summary>
    internal unsafe struct NativeArg
    {
        /// <summary>
        /// The single 64-bit value that every argument is widened into; the vtable calls pass it as
        /// a long after pThis.
        /// </summary>
        internal long Value;
        /// <summary>
        /// Signed sources (sbyte, short, int, long) are sign-extended: an sbyte of -1 becomes -1L,
        /// with all 64 bits set.
        /// </summary>
        public static implicit operator NativeArg(sbyte v) { return new NativeArg { Value = v }; }
        public static implicit operator NativeArg(byte v) { return new NativeArg { Value = v }; }
        public static implicit operator NativeArg(short v) { return new NativeArg { Value = v }; }
        public static implicit operator NativeArg(ushort v) { return new NativeArg { Value = v }; }
        public static implicit operator NativeArg(char v) { return new NativeArg { Value = v }; }
        public static implicit operator NativeArg(int v) { return new NativeArg { Value = v }; }
        /// <summary>
        /// Unsigned sources (byte, ushort, char, uint) are zero-extended: a uint of 0xFFFFFFFF
        /// becomes 4294967295, not -1.
        /// </summary>
        public static implicit operator NativeArg(uint v) { return new NativeArg { Value = v }; }
        public static implicit operator NativeArg(long v) { return new NativeArg { Value = v }; }
        /// <summary>
        /// A bool has no numeric conversion in C#, so it is mapped explicitly: true to 1, false to
        /// 0.
        /// </summary>
        public static implicit operator NativeArg(bool v) { return new NativeArg { Value = v ? 1 : 0 }; }
        /// <summary>
        /// Pointer values are cast to long with their value unchanged, so the callee receives the
        /// address as given.
        /// </summary>
        public static implicit operator NativeArg(IntPtr v) { return new NativeArg { Value = (long)v }; }
        public static implicit operator NativeArg(void* v) { return new NativeArg { Value = (long)v }; }
        /// <summary>
        /// Only the raw handle is passed; the callers shown free their HSTRINGs themselves after
        /// the call returns.
        /// </summary>
        public static implicit operator NativeArg(HSTRING v) { return new NativeArg { Value = (long)v.handle }; }
    }

    /// <summary>Calls slot <c>slot</c> of the vtable of an RCW's interface pointer for a given interface type.
    /// <c>Call</c> throws McgMarshal.GetExceptionForHR for a failing HRESULT and returns the HRESULT otherwise;
    /// <c>Call__int__</c> returns the HRESULT as it is.</summary>
    internal static unsafe class ComCallHelpers
    {
        /// <summary>
        /// Resolves obj to its native interface pointer for type, then reads the function pointer
        /// in slot number slot of that pointer's vtable: the first pointer-sized field at pThis
        /// holds the vtable address, and slot indexes into it. IInspectable's six slots come first,
        /// so slot 6 is an interface's first own method.
        /// </summary>
        private static IntPtr Target(__ComObject obj, RuntimeTypeHandle type, int slot, out IntPtr pfn)
        {
            IntPtr pThis = McgMarshal.GetInterface(obj, type);
            pfn = (*(IntPtr**)pThis)[slot];
            return pThis;
        }

        /// <summary>
        /// Any negative HRESULT has the failure bit set and becomes an exception; success codes
        /// such as S_FALSE (1) are returned unchanged for the caller to inspect.
        /// </summary>
        private static int Check(int hr)
        {
            if (hr < 0)
                throw McgMarshal.GetExceptionForHR(hr, isWinRTScenario: true);
            return hr;
        }

        /// <summary>
        /// pThis goes first as the implicit this argument, followed by each NativeArg's Value in
        /// order; the native return value is the HRESULT.
        /// </summary>
        internal static int Call__int__(__ComObject obj, RuntimeTypeHandle type, int slot)
        {
            IntPtr pfn, pThis = Target(obj, type, slot, out pfn);
            int hr = ((delegate* unmanaged<IntPtr, int>)pfn)(pThis);
            // Keeps obj reachable until the native call has returned, so the collector cannot
            // reclaim the RCW while its interface pointer pThis is still in use.
            GC.KeepAlive(obj);
            return hr;
        }

        internal static int Call__int__(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1)
        {
            IntPtr pfn, pThis = Target(obj, type, slot, out pfn);
            int hr = ((delegate* unmanaged<IntPtr, long, int>)pfn)(pThis, a1.Value);
            GC.KeepAlive(obj);
            return hr;
        }

        internal static int Call__int__(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2)
        {
            IntPtr pfn, pThis = Target(obj, type, slot, out pfn);
            int hr = ((delegate* unmanaged<IntPtr, long, long, int>)pfn)(pThis, a1.Value, a2.Value);
            GC.KeepAlive(obj);
            return hr;
        }

        internal static int Call__int__(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3)
        {
            IntPtr pfn, pThis = Target(obj, type, slot, out pfn);
            int hr = ((delegate* unmanaged<IntPtr, long, long, long, int>)pfn)(pThis, a1.Value, a2.Value, a3.Value);
            GC.KeepAlive(obj);
            return hr;
        }

        internal static int Call__int__(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3, NativeArg a4)
        {
            IntPtr pfn, pThis = Target(obj, type, slot, out pfn);
            int hr = ((delegate* unmanaged<IntPtr, long, long, long, long, int>)pfn)(pThis, a1.Value, a2.Value, a3.Value, a4.Value);
            GC.KeepAlive(obj);
            return hr;
        }

        internal static int Call__int__(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3, NativeArg a4, NativeArg a5)
        {
            IntPtr pfn, pThis = Target(obj, type, slot, out pfn);
            int hr = ((delegate* unmanaged<IntPtr, long, long, long, long, long, int>)pfn)(pThis, a1.Value, a2.Value, a3.Value, a4.Value, a5.Value);
            GC.KeepAlive(obj);
            return hr;
        }

        internal static int Call__int__(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3, NativeArg a4, NativeArg a5, NativeArg a6)
        {
            IntPtr pfn, pThis = Target(obj, type, slot, out pfn);
            int hr = ((delegate* unmanaged<IntPtr, long, long, long, long, long, long, int>)pfn)(pThis, a1.Value, a2.Value, a3.Value, a4.Value, a5.Value, a6.Value);
            GC.KeepAlive(obj);
            return hr;
        }

        /// <summary>
        /// Eight arguments after pThis, as many as the composable factory stub in ForwardComStubs
        /// passes.
        /// </summary>
        internal static int Call__int__(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3, NativeArg a4, NativeArg a5, NativeArg a6, NativeArg a7, NativeArg a8)
        {
            IntPtr pfn, pThis = Target(obj, type, slot, out pfn);
            int hr = ((delegate* unmanaged<IntPtr, long, long, long, long, long, long, long, long, int>)pfn)(pThis, a1.Value, a2.Value, a3.Value, a4.Value, a5.Value, a6.Value, a7.Value, a8.Value);
            GC.KeepAlive(obj);
            return hr;
        }

        /// <summary>
        /// Each Call overload is the checked form: the same vtable call, then Check, so a returned
        /// value is always zero or a positive success code.
        /// </summary>
        internal static int Call(__ComObject obj, RuntimeTypeHandle type, int slot)
        {
            return Check(Call__int__(obj, type, slot));
        }

        internal static int Call(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1)
        {
            return Check(Call__int__(obj, type, slot, a1));
        }

        internal static int Call(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2)
        {
            return Check(Call__int__(obj, type, slot, a1, a2));
        }

        internal static int Call(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3)
        {
            return Check(Call__int__(obj, type, slot, a1, a2, a3));
        }

        internal static int Call(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3, NativeArg a4)
        {
            return Check(Call__int__(obj, type, slot, a1, a2, a3, a4));
        }

        internal static int Call(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3, NativeArg a4, NativeArg a5)
        {
            return Check(Call__int__(obj, type, slot, a1, a2, a3, a4, a5));
        }

        internal static int Call(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3, NativeArg a4, NativeArg a5, NativeArg a6)
        {
            return Check(Call__int__(obj, type, slot, a1, a2, a3, a4, a5, a6));
        }

        internal static int Call(__ComObject obj, RuntimeTypeHandle type, int slot, NativeArg a1, NativeArg a2, NativeArg a3, NativeArg a4, NativeArg a5, NativeArg a6, NativeArg a7, NativeArg a8)
        {
            return Check(Call__int__(obj, type, slot, a1, a2, a3, a4, a5, a6, a7, a8));
        }

    }
}
