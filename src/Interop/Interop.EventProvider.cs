/*
 * Wraps a native function pointer so managed code can invoke it as an event-enable callback,
 * passing a Guid, an enable flag, a level, two keyword masks, a filter pointer and a context
 * value.
 */
using global::System.Runtime.InteropServices;
using global::System.Diagnostics;
using global::System.Diagnostics.Tracing;

internal static partial class Interop_mincore_EtwEnableCallback__System_Diagnostics_Tracing__Impl
{
    public sealed unsafe class NativeWrapperDelegate : global::System.Runtime.InteropServices.NativeFunctionPointerWrapper {
        internal NativeWrapperDelegate (global::System.IntPtr functionPointer) : base(functionPointer) {}
        internal void Invoke (ref global::System.Guid sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, global::Interop.mincore.EVENT_FILTER_DESCRIPTOR* filterData, global::System.IntPtr callbackContext) {
            // The ref Guid is copied into a local so its address can be passed as a pointer; the
            // copy-back after the call returns to the caller any change the native side made.
            global::System.Guid _sourceId = sourceId;
            unsafe { global::__Interop.Intrinsics.StdCall__92(NativeFunctionPointer, (void*)(&_sourceId), isEnabled, level, matchAnyKeywords, matchAllKeywords, (void*)filterData, callbackContext); }
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            sourceId = _sourceId;
        }
    }
}
