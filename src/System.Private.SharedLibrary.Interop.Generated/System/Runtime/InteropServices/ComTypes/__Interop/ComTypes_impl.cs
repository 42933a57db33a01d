/*
 * Calls methods of the COM binding-context, running-object-table, moniker, stream and enumerator
 * interfaces on a wrapped COM object, converting managed arguments to native form and back. Each
 * stub takes the __ComObject plus its arguments. It either hands the call to a shared
 * ForwardComStubs helper or calls ComCallHelpers.Call or Call__int__ with the interface's type
 * handle and an integer that selects the method. In the inline stubs, interface arguments become
 * native pointers released in a finally block, returned pointers are wrapped as managed objects
 * before their raw reference is released, and strings are pinned going in and copied then freed
 * coming out. Calls share no state.
 */
namespace System.Runtime.InteropServices.ComTypes {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.Contracts;
    using System.Dynamic;
    using System.Runtime;
    using System.Linq.Expressions;
    using System.Security;


    internal static partial class IBindCtx__System_Private_Interop__Impl {
        internal static partial class Stubs {
            /// <summary>
            /// Hands the call to the generic Stub_47 helper with IBindCtx as the interface and 3 as
            /// the method selector; RevokeObjectBound reuses the same helper with 4, so the
            /// helper's shape matches any method taking one object argument.
            /// </summary>
            internal static void RegisterObjectBound(global::System.__ComObject __this, object punk) {
                __Interop.ForwardComStubs.Stub_47<global::System.Runtime.InteropServices.ComTypes.IBindCtx>(__this, punk, 3);
                
                // Every stub in these Stubs classes places this annotation right after its native
                // call and before any result is converted back to managed form.
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Same helper and argument shape as RegisterObjectBound; only the method selector
            /// differs (4 instead of 3).
            /// </summary>
            internal static void RevokeObjectBound(global::System.__ComObject __this, object punk) {
                __Interop.ForwardComStubs.Stub_47<global::System.Runtime.InteropServices.ComTypes.IBindCtx>(__this, punk, 4);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Stub_10 is the helper for methods with no arguments beyond the target;
            /// IStream.Revert and both enumerators' Reset use it too, each with its own selector.
            /// </summary>
            internal static void ReleaseBoundObjects(global::System.__ComObject __this) {
                __Interop.ForwardComStubs.Stub_10<global::System.Runtime.InteropServices.ComTypes.IBindCtx>(__this, 5);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// The BIND_OPTS value is copied into a local and the native method receives that
            /// local's address. Nothing is copied back afterwards, so the caller's pbindopts is
            /// left as it was even though it is passed by ref.
            /// </summary>
            internal unsafe static void SetBindOptions(global::System.__ComObject __this, ref global::System.Runtime.InteropServices.ComTypes.BIND_OPTS pbindopts) {
                global::System.Runtime.InteropServices.ComTypes.BIND_OPTS __pbindopts_local = pbindopts;
                // __retVal holds the native call's integer result; this stub neither returns nor
                // inspects it.
                int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle, 6, &__pbindopts_local));
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Copies the caller's BIND_OPTS into a local first, so whatever the caller set in
            /// pbindopts is visible to the native method that fills the structure.
            /// </summary>
            unsafe internal static void GetBindOptions(global::System.__ComObject __this, ref global::System.Runtime.InteropServices.ComTypes.BIND_OPTS pbindopts) {
                global::System.Runtime.InteropServices.ComTypes.BIND_OPTS __pbindopts_local = pbindopts;
                int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle, 7, &__pbindopts_local));
                DebugAnnotations.PreviousCallContainsUserCode();
                // Copies the possibly updated local back to the caller only after the native call
                // has returned, which is what makes pbindopts an in/out value here.
                pbindopts = __pbindopts_local;
            }
            
            /// <summary>
            /// Two locals differ only in letter case: __retval receives the native interface
            /// pointer the callee writes out, while __retVal is the call's integer result.
            /// </summary>
            unsafe internal static void GetRunningObjectTable(global::System.__ComObject __this, out global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable pprot) {
                void* __retval = default(void*);
                try {
                    // Reset inside the try so the slot the native method writes into starts as
                    // null.
                    __retval = default(void*);
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle, 8, &__retval));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Wraps the returned raw pointer as a managed IRunningObjectTable object; the
                    // raw pointer is still owned by this stub until the finally block releases it.
                    pprot = (global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__retval), typeof(System.Runtime.InteropServices.ComTypes.IRunningObjectTable).TypeHandle);
                }
                finally {
                    // Runs whether or not the call or the wrapping threw, so the raw reference
                    // handed out by the callee is not left held after the stub returns.
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__retval);
                }
            }
            
            /// <summary>
            /// Stub_48 handles an out IEnumString result and is also used by IEnumString.Clone. The
            /// selector 11 here is higher than RegisterObjectParam's 9 and GetObjectParam's 10, so
            /// selectors do not follow the order of the methods in this class.
            /// </summary>
            internal static void EnumObjectParam(global::System.__ComObject __this, out global::System.Runtime.InteropServices.ComTypes.IEnumString ppenum) {
                __Interop.ForwardComStubs.Stub_48<global::System.Runtime.InteropServices.ComTypes.IBindCtx>(__this, out ppenum, 11);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Starts with a null native pointer so the finally block has a defined value to
            /// release if marshaling throws before the assignment.
            /// </summary>
            unsafe internal static void RegisterObjectParam(global::System.__ComObject __this, string pszKey, object punk) {
                void** __punk_native = default(void**);
                try {
                    // Converts punk to a native pointer typed as the IUnknown interface, because
                    // the native method accepts any COM object for this parameter.
                    __punk_native = (void**)McgMarshal.ObjectToComInterface(punk, typeof(System.Runtime.InteropServices.__com_IUnknown).TypeHandle);
                    // Pins pszKey so the native method can read its characters in place; a null
                    // string gives a null pointer under C# rules for fixed, and the pin ends when
                    // this block closes.
                    fixed (char* __pszKey_native = pszKey) {
                        int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle, 9, __pszKey_native, __punk_native));
                    }
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
                finally {
                    // Releases the pointer created for punk once the native call is done, on both
                    // normal and exceptional exit.
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__punk_native);
                }
            }
            
            /// <summary>
            /// The out object starts as a null native pointer and is filled by the callee through
            /// its address.
            /// </summary>
            unsafe internal static void GetObjectParam(global::System.__ComObject __this, string pszKey, out object ppunk) {
                void* __ppunk_native = default(void*);
                try {
                    fixed (char* __pszKey_native = pszKey) {
                        // The key is pinned only for the call itself, and the callee writes the
                        // found object's pointer into __ppunk_native.
                        int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle, 10, __pszKey_native, &__ppunk_native));
                    }
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Wraps the returned pointer as a plain managed object using the IUnknown type
                    // handle, so the caller receives an untyped object and must cast it.
                    ppunk = McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__ppunk_native), typeof(System.Runtime.InteropServices.__com_IUnknown).TypeHandle);
                }
                finally {
                    // Releases the raw reference returned by the callee, including when wrapping
                    // fails.
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__ppunk_native);
                }
            }
            
            /// <summary>
            /// Uses Call__int__ and returns its integer result unchanged, so the caller sees the
            /// native method's status directly instead of a void call.
            /// </summary>
            unsafe internal static int RevokeObjectParam(global::System.__ComObject __this, string pszKey) {
                fixed (char* __pszKey_native = pszKey) {
                    int __retVal = (global::__Interop.ComCallHelpers.Call__int__(__this, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle, 12, __pszKey_native));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    return __retVal;
                }
            }
        }
    }

    internal static partial class IRunningObjectTable__System_Private_Interop__Impl {
        /// <summary>
        /// Stubs for IRunningObjectTable calls. Register, GetObject and GetTimeOfLastChange marshal
        /// moniker arguments inline; the rest forward to shared helpers.
        /// </summary>
        internal static class Stubs {
            /// <summary>
            /// Both inputs are converted to native pointers up front and released in finally. The
            /// int returned is the registration value written by the callee, not the call's status,
            /// which stays unused in __retVal. Passing that value to Revoke later undoes the
            /// registration.
            /// </summary>
            unsafe internal static int Register(global::System.__ComObject __this, int grfFlags, object punkObject, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkObjectName) {
                void** __punkObject_native = default(void**);
                void* __pmkObjectName_native = default(void*);
                try {
                    __punkObject_native = (void**)McgMarshal.ObjectToComInterface(punkObject, typeof(System.Runtime.InteropServices.__com_IUnknown).TypeHandle);
                    __pmkObjectName_native = (void*)McgMarshal.ObjectToComInterface(pmkObjectName, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    // Left unassigned because only native code fills it; C# treats a local as
                    // assigned once its address is taken, so reading it afterwards compiles.
                    int __pdwRegister_native;
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IRunningObjectTable).TypeHandle, 3, grfFlags, __punkObject_native, __pmkObjectName_native, &__pdwRegister_native));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    int __return_value;
                    // Copies the value the callee wrote into the return slot; for example, if the
                    // callee wrote 7, Register returns 7.
                    __return_value = __pdwRegister_native;
                    return __return_value;
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__punkObject_native);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkObjectName_native);
                    // Keeps the managed moniker reachable until after its native pointer has been
                    // released, so the garbage collector cannot finalize the wrapper while its
                    // interface pointer is still in use.
                    System.GC.KeepAlive(pmkObjectName);
                }
            }
            
            /// <summary>
            /// Stub_45 takes one int argument after the target; IStream.Commit uses the same helper
            /// with its own selector.
            /// </summary>
            internal static void Revoke(global::System.__ComObject __this, int dwRegister) {
                __Interop.ForwardComStubs.Stub_45<global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable>(__this, dwRegister, 4);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Stub_49 takes one IMoniker argument and returns an int, and IMoniker.IsEqual shares
            /// it; the int from the helper is returned as is.
            /// </summary>
            internal static int IsRunning(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkObjectName) {
                int retVal = __Interop.ForwardComStubs.Stub_49<global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable>(__this, pmkObjectName, 5);
                DebugAnnotations.PreviousCallContainsUserCode();
                return retVal;
            }
            
            /// <summary>
            /// Returns the native call's integer result and also fills ppunkObject, so the caller
            /// has both a status and the object looked up by moniker.
            /// </summary>
            unsafe internal static int GetObject(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkObjectName, out object ppunkObject) {
                void* __pmkObjectName_native = default(void*);
                void** __ppunkObject_native = default(void**);
                try {
                    __pmkObjectName_native = (void*)McgMarshal.ObjectToComInterface(pmkObjectName, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    // Reset inside the try so the out slot starts null before the callee writes to
                    // it.
                    __ppunkObject_native = default(void**);
                    int __retVal = (global::__Interop.ComCallHelpers.Call__int__(__this, typeof(System.Runtime.InteropServices.ComTypes.IRunningObjectTable).TypeHandle, 6, __pmkObjectName_native, &__ppunkObject_native));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Wraps whatever pointer the callee wrote as an untyped managed object, using
                    // the IUnknown type handle.
                    ppunkObject = McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__ppunkObject_native), typeof(System.Runtime.InteropServices.__com_IUnknown).TypeHandle);
                    return __retVal;
                }
                finally {
                    // The input moniker's pointer is released and its wrapper kept alive before
                    // the output pointer is released; both happen even if the call or the wrapping
                    // threw.
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkObjectName_native);
                    System.GC.KeepAlive(pmkObjectName);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__ppunkObject_native);
                }
            }
            
            /// <summary>
            /// FILETIME is copied into a local, passed by address and copied back after the call,
            /// so pfiletime reflects any change the callee makes.
            /// </summary>
            unsafe internal static void NoteChangeTime(global::System.__ComObject __this, int dwRegister, ref global::System.Runtime.InteropServices.ComTypes.FILETIME pfiletime) {
                global::System.Runtime.InteropServices.ComTypes.FILETIME __pfiletime_local = pfiletime;
                int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IRunningObjectTable).TypeHandle, 7, dwRegister, &__pfiletime_local));
                DebugAnnotations.PreviousCallContainsUserCode();
                pfiletime = __pfiletime_local;
            }
            
            /// <summary>
            /// Returns the native call's integer result and delivers the time through the out
            /// FILETIME parameter.
            /// </summary>
            unsafe internal static int GetTimeOfLastChange(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkObjectName, out global::System.Runtime.InteropServices.ComTypes.FILETIME pfiletime) {
                void* __pmkObjectName_native = default(void*);
                try {
                    __pmkObjectName_native = (void*)McgMarshal.ObjectToComInterface(pmkObjectName, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    // Unassigned until the callee writes it through its address; it is copied to
                    // pfiletime only after the call.
                    global::System.Runtime.InteropServices.ComTypes.FILETIME __pfiletime_local;
                    int __retVal = (global::__Interop.ComCallHelpers.Call__int__(__this, typeof(System.Runtime.InteropServices.ComTypes.IRunningObjectTable).TypeHandle, 8, __pmkObjectName_native, &__pfiletime_local));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Copied out before returning, so the caller's FILETIME holds whatever the
                    // callee wrote.
                    pfiletime = __pfiletime_local;
                    return __retVal;
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkObjectName_native);
                    System.GC.KeepAlive(pmkObjectName);
                }
            }
            
            /// <summary>
            /// Stub_50 handles an out IEnumMoniker result; IEnumMoniker.Clone reuses it with its
            /// own selector.
            /// </summary>
            internal static void EnumRunning(global::System.__ComObject __this, out global::System.Runtime.InteropServices.ComTypes.IEnumMoniker ppenumMoniker) {
                __Interop.ForwardComStubs.Stub_50<global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable>(__this, out ppenumMoniker, 9);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
        }
    }

    internal static partial class IMoniker__System_Private_Interop__Impl {
        /// <summary>
        /// Stubs for IMoniker calls, with selectors running from 3 to 22 in the same order as the
        /// methods below.
        /// </summary>
        internal static class Stubs {
            /// <summary>
            /// Stub_51 delivers a Guid through an out parameter.
            /// </summary>
            internal static void GetClassID(global::System.__ComObject __this, out global::System.Guid pClassID) {
                __Interop.ForwardComStubs.Stub_51<global::System.Runtime.InteropServices.ComTypes.IMoniker>(__this, out pClassID, 3);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Stub_52 takes no argument beyond the target and returns an int, which is passed back
            /// unchanged.
            /// </summary>
            internal static int IsDirty(global::System.__ComObject __this) {
                int retVal = __Interop.ForwardComStubs.Stub_52<global::System.Runtime.InteropServices.ComTypes.IMoniker>(__this, 4);
                DebugAnnotations.PreviousCallContainsUserCode();
                return retVal;
            }
            
            /// <summary>
            /// The managed stream is converted to a native IStream pointer for the call and
            /// released afterwards in finally.
            /// </summary>
            unsafe internal static void Load(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IStream pStm) {
                void* __pStm_native = default(void*);
                try {
                    __pStm_native = (void*)McgMarshal.ObjectToComInterface(pStm, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle);
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 5, __pStm_native));
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pStm_native);
                    // Keeps the managed stream reachable until its native pointer has been
                    // released.
                    System.GC.KeepAlive(pStm);
                }
            }
            
            /// <summary>
            /// Saves to the given stream; the pointer is released and the stream kept alive in
            /// finally, as in Load.
            /// </summary>
            unsafe internal static void Save(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IStream pStm, bool fClearDirty) {
                void* __pStm_native = default(void*);
                try {
                    __pStm_native = (void*)McgMarshal.ObjectToComInterface(pStm, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle);
                    // The bool is passed as an integer, because the native parameter is
                    // integer-typed; true becomes 1 and false becomes 0.
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 6, __pStm_native, fClearDirty ? 1 : 0));
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pStm_native);
                    System.GC.KeepAlive(pStm);
                }
            }
            
            /// <summary>
            /// The size is written by the callee into a local long and copied to pcbSize after the
            /// call.
            /// </summary>
            unsafe internal static void GetSizeMax(global::System.__ComObject __this, out long pcbSize) {
                long __pcbSize_local;
                int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 7, &__pcbSize_local));
                DebugAnnotations.PreviousCallContainsUserCode();
                pcbSize = __pcbSize_local;
            }
            
            /// <summary>
            /// Stub_53 takes a bind context, a moniker, a Guid by ref and an out object;
            /// BindToStorage reuses it with selector 9.
            /// </summary>
            internal static void BindToObject(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, ref global::System.Guid riidResult, out object ppvResult) {
                __Interop.ForwardComStubs.Stub_53<global::System.Runtime.InteropServices.ComTypes.IMoniker>(__this, pbc, pmkToLeft, ref riidResult, out ppvResult, 8);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Same helper and argument shape as BindToObject; only the selector (9 instead of 8)
            /// differs.
            /// </summary>
            internal static void BindToStorage(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, ref global::System.Guid riid, out object ppvObj) {
                __Interop.ForwardComStubs.Stub_53<global::System.Runtime.InteropServices.ComTypes.IMoniker>(__this, pbc, pmkToLeft, ref riid, out ppvObj, 9);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// ppmkToLeft is passed in both directions: the incoming moniker is marshaled to a
            /// pointer and its address is handed to the callee, which may replace it. Under COM's
            /// in/out convention the callee releases the old pointer when it replaces it, so the
            /// finally block releases only what the variable holds afterwards.
            /// </summary>
            unsafe internal static void Reduce(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, int dwReduceHowFar, ref global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkToLeft, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkReduced) {
                void* __pbc_native = default(void*);
                void* __ppmkToLeft_native = default(void*);
                void* __ppmkReduced_native = default(void*);
                try {
                    __pbc_native = (void*)McgMarshal.ObjectToComInterface(pbc, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle);
                    // Converts the caller's current ppmkToLeft into a native pointer whose address
                    // goes to the callee.
                    __ppmkToLeft_native = (void*)McgMarshal.ObjectToComInterface(ppmkToLeft, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    __ppmkReduced_native = default(void*);
                    // Passes the addresses of the two pointer locals, so the callee can overwrite
                    // the left moniker and write the reduced moniker.
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 10, __pbc_native, dwReduceHowFar, &__ppmkToLeft_native, &__ppmkReduced_native));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Wraps the reduced moniker the callee returned.
                    ppmkReduced = (global::System.Runtime.InteropServices.ComTypes.IMoniker)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__ppmkReduced_native), typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    // Wraps whatever pointer the callee left in the in/out slot, which is either
                    // the original left moniker or its replacement.
                    ppmkToLeft = (global::System.Runtime.InteropServices.ComTypes.IMoniker)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__ppmkToLeft_native), typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pbc_native);
                    System.GC.KeepAlive(pbc);
                    // Releases the pointer currently in the in/out slot; GC.KeepAlive on the
                    // following line keeps the caller's original managed moniker reachable until
                    // this point.
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__ppmkToLeft_native);
                    System.GC.KeepAlive(ppmkToLeft);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__ppmkReduced_native);
                }
            }
            
            /// <summary>
            /// Marshals pmkRight in and wraps the composite moniker the callee returns; both raw
            /// pointers are released in finally.
            /// </summary>
            unsafe internal static void ComposeWith(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkRight, bool fOnlyIfNotGeneric, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkComposite) {
                void* __pmkRight_native = default(void*);
                void* __retval = default(void*);
                try {
                    __pmkRight_native = (void*)McgMarshal.ObjectToComInterface(pmkRight, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    // fOnlyIfNotGeneric is passed as 1 or 0, and the composite's pointer lands in
                    // __retval.
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 11, __pmkRight_native, fOnlyIfNotGeneric ? 1 : 0, &__retval));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    ppmkComposite = (global::System.Runtime.InteropServices.ComTypes.IMoniker)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__retval), typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkRight_native);
                    System.GC.KeepAlive(pmkRight);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__retval);
                }
            }
            
            /// <summary>
            /// Returns an enumerator over this moniker's parts; fForward is passed as 1 for true
            /// and 0 for false.
            /// </summary>
            unsafe internal static void Enum(global::System.__ComObject __this, bool fForward, out global::System.Runtime.InteropServices.ComTypes.IEnumMoniker ppenumMoniker) {
                void* __retval = default(void*);
                try {
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 12, fForward ? 1 : 0, &__retval));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Wraps the returned enumerator pointer; the raw reference is released in
                    // finally.
                    ppenumMoniker = (global::System.Runtime.InteropServices.ComTypes.IEnumMoniker)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__retval), typeof(System.Runtime.InteropServices.ComTypes.IEnumMoniker).TypeHandle);
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__retval);
                }
            }
            
            /// <summary>
            /// Same Stub_49 helper as IRunningObjectTable.IsRunning, here with selector 13 on
            /// IMoniker; the int it returns is passed back unchanged.
            /// </summary>
            internal static int IsEqual(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkOtherMoniker) {
                int retVal = __Interop.ForwardComStubs.Stub_49<global::System.Runtime.InteropServices.ComTypes.IMoniker>(__this, pmkOtherMoniker, 13);
                DebugAnnotations.PreviousCallContainsUserCode();
                return retVal;
            }
            
            /// <summary>
            /// Stub_54 delivers an int through an out parameter.
            /// </summary>
            internal static void Hash(global::System.__ComObject __this, out int pdwHash) {
                __Interop.ForwardComStubs.Stub_54<global::System.Runtime.InteropServices.ComTypes.IMoniker>(__this, out pdwHash, 14);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Marshals three interface arguments and returns the native call's integer result
            /// directly. Each pointer is released and its managed wrapper kept alive in finally, in
            /// argument order.
            /// </summary>
            unsafe internal static int IsRunning(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkNewlyRunning) {
                void* __pbc_native = default(void*);
                void* __pmkToLeft_native = default(void*);
                void* __pmkNewlyRunning_native = default(void*);
                try {
                    __pbc_native = (void*)McgMarshal.ObjectToComInterface(pbc, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle);
                    __pmkToLeft_native = (void*)McgMarshal.ObjectToComInterface(pmkToLeft, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    __pmkNewlyRunning_native = (void*)McgMarshal.ObjectToComInterface(pmkNewlyRunning, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    int __retVal = (global::__Interop.ComCallHelpers.Call__int__(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 15, __pbc_native, __pmkToLeft_native, __pmkNewlyRunning_native));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    return __retVal;
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pbc_native);
                    System.GC.KeepAlive(pbc);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkToLeft_native);
                    System.GC.KeepAlive(pmkToLeft);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkNewlyRunning_native);
                    System.GC.KeepAlive(pmkNewlyRunning);
                }
            }
            
            /// <summary>
            /// Marshals the bind context and left moniker, then copies the FILETIME the callee
            /// wrote into pFileTime.
            /// </summary>
            unsafe internal static void GetTimeOfLastChange(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, out global::System.Runtime.InteropServices.ComTypes.FILETIME pFileTime) {
                void* __pbc_native = default(void*);
                void* __pmkToLeft_native = default(void*);
                try {
                    __pbc_native = (void*)McgMarshal.ObjectToComInterface(pbc, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle);
                    __pmkToLeft_native = (void*)McgMarshal.ObjectToComInterface(pmkToLeft, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    // Filled only by the callee through its address before being copied out.
                    global::System.Runtime.InteropServices.ComTypes.FILETIME __pFileTime_local;
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 16, __pbc_native, __pmkToLeft_native, &__pFileTime_local));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    pFileTime = __pFileTime_local;
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pbc_native);
                    System.GC.KeepAlive(pbc);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkToLeft_native);
                    System.GC.KeepAlive(pmkToLeft);
                }
            }
            
            /// <summary>
            /// Returns the moniker the callee produces as this one's inverse; the raw pointer is
            /// released in finally whether or not wrapping succeeds.
            /// </summary>
            unsafe internal static void Inverse(global::System.__ComObject __this, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmk) {
                void* __retval = default(void*);
                try {
                    __retval = default(void*);
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 17, &__retval));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    ppmk = (global::System.Runtime.InteropServices.ComTypes.IMoniker)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__retval), typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__retval);
                }
            }
            
            /// <summary>
            /// Stub_55 takes one IMoniker and returns another through an out parameter;
            /// RelativePathTo uses it with selector 19.
            /// </summary>
            internal static void CommonPrefixWith(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkOther, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkPrefix) {
                __Interop.ForwardComStubs.Stub_55<global::System.Runtime.InteropServices.ComTypes.IMoniker>(__this, pmkOther, out ppmkPrefix, 18);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Same helper and argument shape as CommonPrefixWith, with selector 19.
            /// </summary>
            internal static void RelativePathTo(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkOther, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkRelPath) {
                __Interop.ForwardComStubs.Stub_55<global::System.Runtime.InteropServices.ComTypes.IMoniker>(__this, pmkOther, out ppmkRelPath, 19);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// The callee returns the display name as a native string it allocated; the stub copies
            /// it and frees the native memory in finally.
            /// </summary>
            unsafe internal static void GetDisplayName(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, out string ppszDisplayName) {
                void* __pbc_native = default(void*);
                void* __pmkToLeft_native = default(void*);
                char* __ppszDisplayName_native = default(char*);
                try {
                    __pbc_native = (void*)McgMarshal.ObjectToComInterface(pbc, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle);
                    __pmkToLeft_native = (void*)McgMarshal.ObjectToComInterface(pmkToLeft, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    __ppszDisplayName_native = default(char*);
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 20, __pbc_native, __pmkToLeft_native, &__ppszDisplayName_native));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // new string(char*) copies characters up to the terminating null; a null
                    // pointer from the callee gives a null managed string.
                    ppszDisplayName = __ppszDisplayName_native != null ? new string(__ppszDisplayName_native) : null;
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pbc_native);
                    System.GC.KeepAlive(pbc);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkToLeft_native);
                    System.GC.KeepAlive(pmkToLeft);
                    // Frees the native name with the COM task allocator; when the callee returned
                    // no name the pointer is still null from initialization.
                    ExternalInterop.SafeCoTaskMemFree((void*)__ppszDisplayName_native);
                }
            }
            
            /// <summary>
            /// Combines pinned string input, two marshaled interfaces, an out int and an out
            /// moniker, and releases every native pointer in finally.
            /// </summary>
            unsafe internal static void ParseDisplayName(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, string pszDisplayName, out int pchEaten, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkOut) {
                void* __pbc_native = default(void*);
                void* __pmkToLeft_native = default(void*);
                void* __retval = default(void*);
                try {
                    __pbc_native = (void*)McgMarshal.ObjectToComInterface(pbc, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle);
                    __pmkToLeft_native = (void*)McgMarshal.ObjectToComInterface(pmkToLeft, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                    int __pchEaten_local;
                    // pszDisplayName is pinned only during the call; a null string is passed as a
                    // null pointer.
                    fixed (char* __pszDisplayName_native = pszDisplayName) {
                        int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 21, __pbc_native, __pmkToLeft_native, __pszDisplayName_native, &__pchEaten_local, &__retval));
                    }
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Copies how many characters the callee reports it consumed, for example 5 if
                    // it parsed the first five characters of the name.
                    pchEaten = __pchEaten_local;
                    // Wraps the moniker the callee built from the parsed name.
                    ppmkOut = (global::System.Runtime.InteropServices.ComTypes.IMoniker)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__retval), typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pbc_native);
                    System.GC.KeepAlive(pbc);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pmkToLeft_native);
                    System.GC.KeepAlive(pmkToLeft);
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__retval);
                }
            }
            
            /// <summary>
            /// Returns the native call's integer result and also copies the value the callee wrote
            /// into pdwMksys.
            /// </summary>
            unsafe internal static int IsSystemMoniker(global::System.__ComObject __this, out int pdwMksys) {
                int __pdwMksys_local;
                int __retVal = (global::__Interop.ComCallHelpers.Call__int__(__this, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle, 22, &__pdwMksys_local));
                DebugAnnotations.PreviousCallContainsUserCode();
                pdwMksys = __pdwMksys_local;
                return __retVal;
            }
        }
    }

    internal static partial class IStream__System_Private_Interop__Impl {
        /// <summary>
        /// Stubs for IStream calls. Byte buffers are pinned, counts and positions are passed as raw
        /// native addresses, and stream or status structures are marshaled inline.
        /// </summary>
        internal static class Stubs {
            /// <summary>
            /// pcbRead is a raw native address passed through untouched; the stub never reads it,
            /// so any count written there is for the caller to read.
            /// </summary>
            unsafe internal static void Read(global::System.__ComObject __this, byte[] pv, int cb, System.IntPtr pcbRead) {
                // The native method receives only the pinned address and cb, not the array's
                // length, so cb must not exceed the buffer's size. The pin lasts only for the
                // call.
                fixed (byte* pv_ = global::__Interop.McgHelpers.GetArrayForCompat(pv)) {
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle, 3, pv_, cb, pcbRead));
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
            }
            
            /// <summary>
            /// Mirrors Read: the pinned buffer supplies the bytes, cb their count, and pcbWritten
            /// is passed through as a raw address.
            /// </summary>
            unsafe internal static void Write(global::System.__ComObject __this, byte[] pv, int cb, System.IntPtr pcbWritten) {
                fixed (byte* pv_ = global::__Interop.McgHelpers.GetArrayForCompat(pv)) {
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle, 4, pv_, cb, pcbWritten));
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
            }
            
            /// <summary>
            /// Needs no unsafe block because every argument is already a value or an IntPtr;
            /// plibNewPosition is passed through for the callee to write the new position.
            /// </summary>
            internal static void Seek(global::System.__ComObject __this, long dlibMove, int dwOrigin, System.IntPtr plibNewPosition) {
                int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle, 5, dlibMove, dwOrigin, plibNewPosition));
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Stub_38 takes one long argument after the target.
            /// </summary>
            internal static void SetSize(global::System.__ComObject __this, long libNewSize) {
                __Interop.ForwardComStubs.Stub_38<global::System.Runtime.InteropServices.ComTypes.IStream>(__this, libNewSize, 6);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// The destination stream is marshaled to a native pointer; pcbRead and pcbWritten are
            /// raw addresses passed through untouched.
            /// </summary>
            unsafe internal static void CopyTo(global::System.__ComObject __this, global::System.Runtime.InteropServices.ComTypes.IStream pstm, long cb, System.IntPtr pcbRead, System.IntPtr pcbWritten) {
                void* __pstm_native = default(void*);
                try {
                    __pstm_native = (void*)McgMarshal.ObjectToComInterface(pstm, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle);
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle, 7, __pstm_native, cb, pcbRead, pcbWritten));
                    DebugAnnotations.PreviousCallContainsUserCode();
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__pstm_native);
                    System.GC.KeepAlive(pstm);
                }
            }
            
            /// <summary>
            /// Uses the same one-int helper as IRunningObjectTable.Revoke.
            /// </summary>
            internal static void Commit(global::System.__ComObject __this, int grfCommitFlags) {
                __Interop.ForwardComStubs.Stub_45<global::System.Runtime.InteropServices.ComTypes.IStream>(__this, grfCommitFlags, 8);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Uses the shared no-argument helper, like IBindCtx.ReleaseBoundObjects.
            /// </summary>
            internal static void Revert(global::System.__ComObject __this) {
                __Interop.ForwardComStubs.Stub_10<global::System.Runtime.InteropServices.ComTypes.IStream>(__this, 9);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Stub_56 takes two longs and an int; UnlockRegion shares it with selector 11, so the
            /// two differ only in that value.
            /// </summary>
            internal static void LockRegion(global::System.__ComObject __this, long libOffset, long cb, int dwLockType) {
                __Interop.ForwardComStubs.Stub_56<global::System.Runtime.InteropServices.ComTypes.IStream>(__this, libOffset, cb, dwLockType, 10);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Same helper and arguments as LockRegion, with selector 11.
            /// </summary>
            internal static void UnlockRegion(global::System.__ComObject __this, long libOffset, long cb, int dwLockType) {
                __Interop.ForwardComStubs.Stub_56<global::System.Runtime.InteropServices.ComTypes.IStream>(__this, libOffset, cb, dwLockType, 11);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// The callee fills a native-layout STATSTG; it is converted to the managed STATSTG,
            /// and the native name string is freed in finally.
            /// </summary>
            unsafe internal static void Stat(global::System.__ComObject __this, out global::System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag) {
                global::System.Runtime.InteropServices.ComTypes.STATSTG__System_Private_Interop__Impl.UnsafeType __pstatstg_local = default(global::System.Runtime.InteropServices.ComTypes.STATSTG__System_Private_Interop__Impl.UnsafeType);
                try {
                    // Zeroed again inside the try so pwcsName is null until the callee writes it,
                    // leaving the cleanup with nothing to free if the call fails.
                    __pstatstg_local = default(global::System.Runtime.InteropServices.ComTypes.STATSTG__System_Private_Interop__Impl.UnsafeType);
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle, 12, &__pstatstg_local, grfStatFlag));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Copies every field, including a managed copy of the name, into pstatstg; the
                    // native name is not freed here.
                    global::System.Runtime.InteropServices.ComTypes.STATSTG__System_Private_Interop__Impl.Marshal__UnsafeToSafe(ref __pstatstg_local, out pstatstg);
                }
                finally {
                    // Frees the native name after the copy, or when the call throws;
                    // Cleanup__Unsafe also nulls the pointer.
                    global::System.Runtime.InteropServices.ComTypes.STATSTG__System_Private_Interop__Impl.Cleanup__Unsafe(ref __pstatstg_local);
                }
            }
            
            /// <summary>
            /// Returns a new stream object from the callee; the raw pointer is wrapped and then
            /// released in finally.
            /// </summary>
            unsafe internal static void Clone(global::System.__ComObject __this, out global::System.Runtime.InteropServices.ComTypes.IStream ppstm) {
                void* __retval = default(void*);
                try {
                    __retval = default(void*);
                    int __retVal = (global::__Interop.ComCallHelpers.Call(__this, typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle, 13, &__retval));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    ppstm = (global::System.Runtime.InteropServices.ComTypes.IStream)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(__retval), typeof(System.Runtime.InteropServices.ComTypes.IStream).TypeHandle);
                }
                finally {
                    McgMarshal.ComSafeRelease((global::System.IntPtr)__retval);
                }
            }
        }
    }

    internal static partial class IEnumMoniker__System_Private_Interop__Impl {
        /// <summary>
        /// Stubs for IEnumMoniker calls; only Next marshals inline, because it moves an array of
        /// interface pointers.
        /// </summary>
        internal static class Stubs {
            /// <summary>
            /// Allocates a native pointer array sized to rgelt.Length, lets the callee fill up to
            /// celt slots, wraps each slot into rgelt, then releases every slot and frees the
            /// array. The block has rgelt.Length slots, so celt must not exceed that length. The
            /// native call's integer result is returned.
            /// </summary>
            unsafe internal static int Next(global::System.__ComObject __this, int celt, global::System.Runtime.InteropServices.ComTypes.IMoniker[] rgelt, System.IntPtr pceltFetched) {
                void** __rgelt_native = default(void**);
                try {
                    if (rgelt != null) {
                        // The checked product throws OverflowException instead of allocating too
                        // little. On 64-bit, pointers take 8 bytes, so a length of 4 needs 32
                        // bytes, while a length of 268,435,456 overflows int. Zeroing leaves
                        // unfilled slots null.
                        __rgelt_native = (void**)global::__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((System.IntPtr)checked(rgelt.Length * sizeof(void*)));
                    }
                    // With a null rgelt, a null array pointer is passed together with celt.
                    int __retVal = (global::__Interop.ComCallHelpers.Call__int__(__this, typeof(System.Runtime.InteropServices.ComTypes.IEnumMoniker).TypeHandle, 3, celt, __rgelt_native, pceltFetched));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    if (rgelt != null) {
                        // Converts all rgelt.Length slots, not only the fetched count. For
                        // example, with 4 slots and 2 filled, slots 2 and 3 are still null from
                        // the zeroing when converted.
                        for (uint __index = 0; (__index < rgelt.Length); __index = (__index + 1)) {
                            // Reads slot i at byte offset i times the pointer size; on 64-bit,
                            // slot 2 is read from bytes 16 to 23 of the block.
                            rgelt[__index] = (global::System.Runtime.InteropServices.ComTypes.IMoniker)McgMarshal.ComInterfaceToObject((global::System.IntPtr)(*(void**)(((byte*)__rgelt_native) + (__index * sizeof(void*)))), typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
                        }
                    }
                    return __retVal;
                }
                finally {
                    // Runs only when the block was allocated, which implies rgelt is non-null, so
                    // using rgelt.Length here is sound.
                    if (!(__rgelt_native == null)) {
                        for (uint __cleanup_index = 0; (__cleanup_index < rgelt.Length); __cleanup_index = (__cleanup_index + 1)) {
                            // Releases the raw reference in each slot, including null slots left
                            // unfilled by the callee.
                            McgMarshal.ComSafeRelease((global::System.IntPtr)(*(void**)(((byte*)__rgelt_native) + (__cleanup_index * sizeof(void*)))));
                        }
                    }
                    // Frees the pointer array itself after its slots have been released.
                    ExternalInterop.SafeCoTaskMemFree((void*)__rgelt_native);
                }
            }
            
            /// <summary>
            /// Stub_57 takes one int and returns an int; IEnumString.Skip shares it with the same
            /// selector on its own interface.
            /// </summary>
            internal static int Skip(global::System.__ComObject __this, int celt) {
                int retVal = __Interop.ForwardComStubs.Stub_57<global::System.Runtime.InteropServices.ComTypes.IEnumMoniker>(__this, celt, 4);
                DebugAnnotations.PreviousCallContainsUserCode();
                return retVal;
            }
            
            /// <summary>
            /// Uses the shared no-argument helper with selector 5.
            /// </summary>
            internal static void Reset(global::System.__ComObject __this) {
                __Interop.ForwardComStubs.Stub_10<global::System.Runtime.InteropServices.ComTypes.IEnumMoniker>(__this, 5);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Uses the same out IEnumMoniker helper as IRunningObjectTable.EnumRunning.
            /// </summary>
            internal static void Clone(global::System.__ComObject __this, out global::System.Runtime.InteropServices.ComTypes.IEnumMoniker ppenum) {
                __Interop.ForwardComStubs.Stub_50<global::System.Runtime.InteropServices.ComTypes.IEnumMoniker>(__this, out ppenum, 6);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
        }
    }

    internal static partial class IEnumString__System_Private_Interop__Impl {
        /// <summary>
        /// Stubs for IEnumString calls; only Next marshals inline, because it moves an array of
        /// native strings.
        /// </summary>
        internal static class Stubs {
            /// <summary>
            /// Allocates a zeroed native array of rgelt.Length string pointers. The callee fills up
            /// to celt of them, each is copied into rgelt, and then every string and the array are
            /// freed. celt must not exceed rgelt.Length, and the call's integer result is returned.
            /// </summary>
            unsafe internal static int Next(global::System.__ComObject __this, int celt, string[] rgelt, System.IntPtr pceltFetched) {
                char** __rgelt_native = default(char**);
                try {
                    if (rgelt != null) {
                        // Same checked size calculation as IEnumMoniker.Next, with char pointer
                        // size; zeroing makes unfilled slots read as null.
                        __rgelt_native = (char**)global::__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((System.IntPtr)checked(rgelt.Length * sizeof(char*)));
                    }
                    int __retVal = (global::__Interop.ComCallHelpers.Call__int__(__this, typeof(System.Runtime.InteropServices.ComTypes.IEnumString).TypeHandle, 3, celt, __rgelt_native, pceltFetched));
                    DebugAnnotations.PreviousCallContainsUserCode();
                    if (rgelt != null) {
                        for (uint __index = 0; (__index < rgelt.Length); __index = (__index + 1)) {
                            // A null slot becomes a null string and any other slot is copied up to
                            // its terminating null; for example, 3 slots with 1 filled give one
                            // string followed by two nulls.
                            rgelt[__index] = __rgelt_native[__index] != null ? new string(__rgelt_native[__index]) : null;
                        }
                    }
                    return __retVal;
                }
                finally {
                    if (!(__rgelt_native == null)) {
                        for (uint __cleanup_index = 0; (__cleanup_index < rgelt.Length); __cleanup_index = (__cleanup_index + 1)) {
                            // Frees each string the callee allocated; slots still null from the
                            // zeroing are passed as null.
                            ExternalInterop.SafeCoTaskMemFree(__rgelt_native[__cleanup_index]);
                        }
                    }
                    // Frees the array block after the strings it pointed to.
                    ExternalInterop.SafeCoTaskMemFree((void*)__rgelt_native);
                }
            }
            
            /// <summary>
            /// Same Stub_57 helper as IEnumMoniker.Skip; the int result is returned unchanged.
            /// </summary>
            internal static int Skip(global::System.__ComObject __this, int celt) {
                int retVal = __Interop.ForwardComStubs.Stub_57<global::System.Runtime.InteropServices.ComTypes.IEnumString>(__this, celt, 4);
                DebugAnnotations.PreviousCallContainsUserCode();
                return retVal;
            }
            
            /// <summary>
            /// Shared no-argument helper with selector 5, as in IEnumMoniker.Reset.
            /// </summary>
            internal static void Reset(global::System.__ComObject __this) {
                __Interop.ForwardComStubs.Stub_10<global::System.Runtime.InteropServices.ComTypes.IEnumString>(__this, 5);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
            
            /// <summary>
            /// Same Stub_48 helper as IBindCtx.EnumObjectParam, here with selector 6.
            /// </summary>
            internal static void Clone(global::System.__ComObject __this, out global::System.Runtime.InteropServices.ComTypes.IEnumString ppenum) {
                __Interop.ForwardComStubs.Stub_48<global::System.Runtime.InteropServices.ComTypes.IEnumString>(__this, out ppenum, 6);
                
                DebugAnnotations.PreviousCallContainsUserCode();
            }
        }
    }

    /// <summary>
    /// Converts a native STATSTG to the managed struct and frees its native name; IStream.Stat
    /// calls the conversion and then the cleanup in a finally block.
    /// </summary>
    internal static class STATSTG__System_Private_Interop__Impl {
        // STATSTG as the native code lays it out: the name is a CoTaskMem string, the times FILETIMEs.
        internal unsafe struct UnsafeType {
            /// <summary>
            /// The native callee writes this struct by address, so the field order must keep
            /// matching the native layout; C# structs default to sequential layout.
            /// </summary>
            internal char* pwcsName;
            internal int type;
            internal long cbSize;
            internal global::System.Runtime.InteropServices.ComTypes.FILETIME mtime;
            internal global::System.Runtime.InteropServices.ComTypes.FILETIME ctime;
            internal global::System.Runtime.InteropServices.ComTypes.FILETIME atime;
            internal int grfMode;
            internal int grfLocksSupported;
            internal global::System.Guid clsid;
            internal int grfStateBits;
            internal int reserved;
        }

        /// <summary>
        /// Copies each field one to one, except the name, which becomes a new managed string; the
        /// native name stays allocated for Cleanup__Unsafe to free.
        /// </summary>
        unsafe internal static void Marshal__UnsafeToSafe(ref UnsafeType unsafeValue, out global::System.Runtime.InteropServices.ComTypes.STATSTG safeValue) {
            // A null native name gives a null managed name; otherwise characters are read up to
            // the terminating null.
            safeValue.pwcsName = unsafeValue.pwcsName != null ? new string(unsafeValue.pwcsName) : null;
            safeValue.type = unsafeValue.type;
            safeValue.cbSize = unsafeValue.cbSize;
            safeValue.mtime = unsafeValue.mtime;
            safeValue.ctime = unsafeValue.ctime;
            safeValue.atime = unsafeValue.atime;
            safeValue.grfMode = unsafeValue.grfMode;
            safeValue.grfLocksSupported = unsafeValue.grfLocksSupported;
            safeValue.clsid = unsafeValue.clsid;
            safeValue.grfStateBits = unsafeValue.grfStateBits;
            safeValue.reserved = unsafeValue.reserved;
        }

        /// <summary>
        /// Frees only the name string, because it is the one field that owns native memory.
        /// </summary>
        unsafe internal static void Cleanup__Unsafe(ref UnsafeType unsafeValue) {
            ExternalInterop.SafeCoTaskMemFree(unsafeValue.pwcsName);
            // Nulling the pointer after freeing means a second cleanup on the same value frees
            // nothing.
            unsafeValue.pwcsName = null;
        }
    }
}
