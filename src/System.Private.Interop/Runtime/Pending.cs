// Parts of the runtime that later jobs fill in (see ../shared/DESIGN.md): declared here with the members
// their callers use, so that all of src/ builds; each throws NotImplementedException until its job lands.
using global::System;
using global::Windows.Foundation;

namespace System.Runtime.InteropServices.WindowsRuntime
{
    /// <summary>An INotifyCollectionChanged exposed to WinRT (job 7).</summary>
    internal static class INotifyCollectionChanged_CCWAdapter
    {
        internal static EventRegistrationToken add_CollectionChanged(global::System.Collections.Specialized.INotifyCollectionChanged target, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler handler) { throw new NotImplementedException(); }
        internal static void remove_CollectionChanged(global::System.Collections.Specialized.INotifyCollectionChanged target, EventRegistrationToken token) { throw new NotImplementedException(); }
    }
}

namespace System.Runtime.InteropServices
{
    /// <summary>Windows.Foundation.Uri's IUriRuntimeClass (job 7).</summary>
    [Guid("9e365e57-48b2-4160-956f-c7385120bbfc")]
    internal interface IUriRuntimeClass
    {
    }

    /// <summary>Windows.Foundation.Uri's IUriRuntimeClassFactory (job 7).</summary>
    [Guid("44a9796f-723e-4fdf-a218-033e75b0c084")]
    internal interface IUriRuntimeClassFactory
    {
    }

    public static unsafe partial class McgMarshal
    {
        public static IntPtr DelegateToComInterface(Delegate del, RuntimeTypeHandle interfaceType) { throw new NotImplementedException(); }

        public static __ComObject GetActivationFactory(string typeName, RuntimeTypeHandle factoryInterface) { throw new NotImplementedException(); } // job 7

        public static void SaveLastWin32Error()
        {
            Marshal.SetLastPInvokeError(Marshal.GetLastSystemError());
        }

        public static void WideCharArrayToAnsiCharArray(char[] managedArray, byte* pNative, bool bestFit, bool throwOnUnmappableChar) { throw new NotImplementedException(); } // job 8

        public static void UnicodeStringToStringBuilder(ushort* newBuffer, global::System.Text.StringBuilder stringBuilder)
        {
            stringBuilder.Clear();
            if (newBuffer != null)
                stringBuilder.Append(new string((char*)newBuffer));
        }

        public static T GetCurrentCalleeDelegate<T>() where T : class { throw new NotImplementedException(); } // job 8

        public static IntPtr GetCurrentCalleeOpenStaticDelegateFunctionPointer() { throw new NotImplementedException(); } // job 8
    }
}

namespace __Interop
{
    internal static unsafe class Intrinsics
    {
        internal static void StdCall__92(IntPtr pfn, void* sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, void* filterData, IntPtr callbackContext)
        {
            ((delegate* unmanaged<void*, int, byte, ulong, ulong, void*, IntPtr, void>)pfn)(sourceId, isEnabled, level, matchAnyKeywords, matchAllKeywords, filterData, callbackContext);
        }

        internal static void Call__93(IntPtr pfn, ref Guid sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, global::Interop.mincore.EVENT_FILTER_DESCRIPTOR* filterData, IntPtr callbackContext)
        {
            ((delegate*<ref Guid, int, byte, ulong, ulong, global::Interop.mincore.EVENT_FILTER_DESCRIPTOR*, IntPtr, void>)pfn)(ref sourceId, isEnabled, level, matchAnyKeywords, matchAllKeywords, filterData, callbackContext);
        }
    }
}
