/*
 * Bridges managed code and native Windows and WinRT code. It holds assembly metadata, reverse
 * stubs that let native code call an ETW enable-callback delegate, and a COM vtable with an
 * unmanaged entry point for an async-action completion delegate. It also has a once-only startup
 * gate, resource strings, iterator thunks, conversion between System.Uri and
 * Windows.Foundation.Uri, buffer helpers and thin wrappers over native functions. Values crossing
 * the boundary are copied into locals so their addresses can be passed, then copied back to ref
 * and out parameters after the call. Native memory and interface references taken here are freed
 * or released in finally blocks where the code does so.
 */
[assembly:global::System.Reflection.AssemblyMetadataAttribute("CCWTemplateTypeName", "")]
[assembly:global::System.Reflection.AssemblyMetadataAttribute("CCWTemplateAssemblyName", "")]
[assembly:global::System.Reflection.AssemblyMetadataAttribute("System.Runtime.WindowsRuntime", "true")]
[assembly:global::System.Reflection.AssemblyMetadataAttribute("System.Resources.ResourceReader", "true")]

#pragma warning disable 649

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
[global::System.Diagnostics.DebuggerStepThroughAttribute]
internal static partial class Interop_mincore_EtwEnableCallback__System_Diagnostics_Tracing__Impl
{
    /// <summary>
    /// Entry point for native code that holds a delegate-backed callback. The native Guid is copied
    /// into a local so it can be passed by ref to the managed delegate. Any change the delegate
    /// makes is written back through the same pointer after the call returns. The other arguments
    /// pass through unchanged, including the raw filter-descriptor pointer.
    /// </summary>
    internal static unsafe void ReverseDelegateStub(
        global::System.Guid* unsafe_sourceId,
        int unsafe_isEnabled,
        byte unsafe_level,
        ulong unsafe_matchAnyKeywords,
        ulong unsafe_matchAllKeywords,
        global::Interop.mincore.EVENT_FILTER_DESCRIPTOR* unsafe_filterData,
        global::System.IntPtr unsafe_callbackContext)
    {
        var sourceId = *unsafe_sourceId;
        // The delegate is not passed in; it is fetched from the current callee context, so this
        // stub is only valid while invoked through that delegate's native thunk.
        var __del = global::System.Runtime.InteropServices.McgMarshal.GetCurrentCalleeDelegate<global::Interop.mincore.EtwEnableCallback>();
        __del.Invoke(ref sourceId,unsafe_isEnabled,unsafe_level,unsafe_matchAnyKeywords,unsafe_matchAllKeywords,unsafe_filterData,unsafe_callbackContext);
        global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
        *unsafe_sourceId = sourceId;
    }

    /// <summary>
    /// Same Guid copy-in and copy-back as ReverseDelegateStub, but the target is an open static
    /// method reached through a raw function pointer instead of a delegate instance.
    /// </summary>
    internal static unsafe void ReverseOpenStaticDelegateStub(
        global::System.Guid* unsafe_sourceId,
        int unsafe_isEnabled,
        byte unsafe_level,
        ulong unsafe_matchAnyKeywords,
        ulong unsafe_matchAllKeywords,
        global::Interop.mincore.EVENT_FILTER_DESCRIPTOR* unsafe_filterData,
        global::System.IntPtr unsafe_callbackContext)
    {
        var sourceId = *unsafe_sourceId;
        global::System.IntPtr fnPtr = global::System.Runtime.InteropServices.McgMarshal.GetCurrentCalleeOpenStaticDelegateFunctionPointer();
        // Call__93 performs the indirect call through fnPtr with the same argument list. The local
        // sourceId is passed by ref so the write-back below sees any update.
        global::__Interop.Intrinsics.Call__93(fnPtr,ref sourceId,unsafe_isEnabled,unsafe_level,unsafe_matchAnyKeywords,unsafe_matchAllKeywords,unsafe_filterData,unsafe_callbackContext);
        global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
        *unsafe_sourceId = sourceId;
    }
}


namespace Windows.Foundation
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    public static class AsyncActionCompletedHandler__Impl
    {
        /// <summary>
        /// Managed-side invoke for a completion handler held as a COM object. The status enum is
        /// widened to int for the forwarding stub, and the trailing argument is passed as given.
        /// </summary>
        public static void Invoke(this global::System.__ComObject __this,global::Windows.Foundation.IAsyncAction asyncInfo,global::Windows.Foundation.AsyncStatus asyncStatus)
        {
            global::__Interop.ForwardComStubs.Stub_34<AsyncActionCompletedHandler, IAsyncAction>(__this, asyncInfo, (int)asyncStatus, 3);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
        }

        /// <summary>
        /// Native vtable layout for exposing a managed AsyncActionCompletedHandler to COM. The
        /// three IUnknown slots come first, followed by the single Invoke slot, matching the field
        /// order.
        /// </summary>
        internal struct Vtbl
        {
            private global::System.IntPtr pfnQueryInterface;
            private global::System.IntPtr pfnAddRef;
            private global::System.IntPtr pfnRelease;
            private global::System.IntPtr pfnInvoke_;
            /// <summary>
            /// Backing storage that NewDelegateVtable fills. It must stay alive for the process
            /// because native callers read function pointers from it.
            /// </summary>
            private static global::Windows.Foundation.AsyncActionCompletedHandler__Impl.Vtbl s_staticVtable;
            /// <summary>
            /// Zero until the first GetVtable call. After that it holds the pointer returned by
            /// NewDelegateVtable, which is reused on later calls.
            /// </summary>
            private static global::System.IntPtr s_cachedVtable;

            /// <summary>
            /// Builds the vtable on first use and returns the cached pointer afterwards. Only
            /// Invoke__n is supplied; NewDelegateVtable fills the IUnknown slots.
            /// </summary>
            internal static unsafe global::System.IntPtr GetVtable()
            {
                if (s_cachedVtable == global::System.IntPtr.Zero)
                    s_cachedVtable = global::System.Runtime.InteropServices.ComCallableObject.NewDelegateVtable(out s_staticVtable, (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, void*, global::Windows.Foundation.AsyncStatus, int>)&Invoke__n);
                return s_cachedVtable;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerStepThroughAttribute]
            [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
            private static unsafe int Invoke__n(global::System.IntPtr pComThis,void* unsafe_asyncInfo,global::Windows.Foundation.AsyncStatus unsafe_asyncStatus)
            {
                global::Windows.Foundation.IAsyncAction asyncInfo = default(global::Windows.Foundation.IAsyncAction);
                try
                {
                    asyncInfo = (global::Windows.Foundation.IAsyncAction)global::System.Runtime.InteropServices.McgMarshal.ComInterfaceToObject((global::System.IntPtr)unsafe_asyncInfo,typeof(global::Windows.Foundation.IAsyncAction).TypeHandle);
                    // ThisPointerToTargetObject maps the COM this pointer back to the managed
                    // object that owns the vtable, and FastCast treats it as the handler delegate
                    // without a checked cast.
                    global::System.Runtime.InteropServices.McgMarshal.FastCast<global::Windows.Foundation.AsyncActionCompletedHandler>(global::System.Runtime.InteropServices.McgMarshal.ThisPointerToTargetObject(pComThis)).Invoke(asyncInfo,unsafe_asyncStatus);
    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();

                return 0;
                }
                catch (global::System.Exception __exception)
                {
                    // Any exception from conversion or from the handler becomes a failure HRESULT
                    // for the native caller.
                    return global::System.Runtime.InteropServices.McgMarshal.GetHRForExceptionWinRT(__exception);
                }
            }
        }
    }
}

namespace Mcg
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    public static partial class StartupCodeTrigger
    {
        /// <summary>
        /// Tri-state flag: 0 means not started, 1 means InternalInitialize is running, 2 means
        /// done. Only Interlocked and Volatile operations touch it, so threads see a consistent
        /// state.
        /// </summary>
        private static int s_initialized;

        /// <summary>
        /// Runs InternalInitialize exactly once across threads. The first caller wins the 0-to-1
        /// exchange and runs it, then publishes 2. Later callers return at once if the flag is
        /// already 2, otherwise they spin until it becomes 2.
        /// </summary>
        public static void Initialize()
        {
            // Fast path that avoids the interlocked operation once initialization has completed.
            if (s_initialized == 2 /* fully initialized */)
                return;
            if ((global::System.Threading.Interlocked.CompareExchange
                    (ref s_initialized, 1 /* initialization in progress */, 0 /* not initialized */)) == 0 /* not initialized */)
            {
                InternalInitialize();
                // Volatile write so waiting threads that read 2 also see everything
                // InternalInitialize wrote.
                global::System.Threading.Volatile.Write(ref s_initialized, 2 /* fully initialized */);
            }
            else
            {
                // 1-> 2 or
                // 2-> 2 possible
                while (global::System.Threading.Volatile.Read(ref s_initialized) != 2 /* fully initialized */)
                    global::System.Runtime.InteropServices.SpinWaitExtensions.Yield();
            }
        }
    }
}

namespace Mcg.System
{
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal static class SR
    {
        /// <summary>
        /// Looks up resourceKey and supplies defaultString as the fallback text. Each property
        /// below passes its own English fallback.
        /// </summary>
        internal static global::System.String GetResourceString(global::System.String resourceKey, global::System.String defaultString)
        {
            return global::System.Runtime.CompilerServices.McgResource.GetResourceString(resourceKey, defaultString);
        }

        /// <summary>
        /// An explicit null array returns the format text unchanged. A call with no extra arguments
        /// passes an empty array, not null, so String.Format still parses the text. Braces in that
        /// text must then be well formed.
        /// </summary>
        internal static global::System.String Format(global::System.String resourceFormat, params global::System.Object[] args)
        {
            if (args != null)
            {
                return global::System.String.Format(resourceFormat, args);
            }

            return resourceFormat;
        }
        /// <summary>
        /// Treats resourceId as the format text itself; no resource lookup happens here.
        /// </summary>
        internal static global::System.String GetString(global::System.String resourceId, params global::System.Object[] args)
        {
            return Format(resourceId, args);
        }

        internal static global::System.String Excep_EnumNotStarted
        {
            get
            {
                return GetResourceString("Excep_EnumNotStarted", @"Enum Not Started");
            }
        }

        internal static global::System.String Excep_EnumEnded
        {
            get
            {
                return GetResourceString("Excep_EnumEnded", @"Enum ended");
            }
        }

        internal static global::System.String Excep_EnumFailedVersion
        {
            get
            {
                return GetResourceString("Excep_EnumFailedVersion", @"Collection was modified; enumeration operation may not execute.");
            }
        }

        internal static global::System.String Excep_NotSupported
        {
            get
            {
                return GetResourceString("Excep_NotSupported", @"Not supported exception.");
            }
        }

        internal static global::System.String Excep_CollectionBackingListTooLarge
        {
            get
            {
                return GetResourceString("Excep_CollectionBackingListTooLarge", @"Collection backing list too large");
            }
        }

        internal static global::System.String Excep_KeyNotFound
        {
            get
            {
                return GetResourceString("Excep_KeyNotFound", @"The given key was not present in the dictionary.");
            }
        }

        internal static global::System.String Excep_KeyCollectionSet
        {
            get
            {
                return GetResourceString("Excep_KeyCollectionSet", @"Key collection set.");
            }
        }

        internal static global::System.String Excep_CannotRemoveFromEmptyCollection
        {
            get
            {
                return GetResourceString("Excep_CannotRemoveFromEmptyCollection", @"Cannot remove from empty collection.");
            }
        }

        internal static global::System.String Excep_IndexLargerThanMaxValue
        {
            get
            {
                return GetResourceString("Excep_IndexLargerThanMaxValue", @"Index larger than max value.");
            }
        }

        /// <summary>
        /// Format text with three placeholders, filled through Format as type name, value and
        /// target type, e.g. Format(PropertyValue_InvalidCoersion, "String", "abc", "Int32").
        /// </summary>
        internal static global::System.String PropertyValue_InvalidCoersion
        {
            get
            {
                return GetResourceString("PropertyValue_InvalidCoersion", @"Object in an IPropertyValue is of type '{0}' with value '{1}', which cannot be converted to a '{2}'.");
            }
        }

        /// <summary>
        /// Two placeholders: the stored type and the requested target type.
        /// </summary>
        internal static global::System.String PropertyValue_InvalidCast
        {
            get
            {
                return GetResourceString("PropertyValue_InvalidCast", @"Object in an IPropertyValue is of type '{0}', which cannot be converted to a '{1}'.");
            }
        }
    }
}
namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class Toolbox
    {
        /// <summary>
        /// Wraps the enumerable's enumerator in an iterator adapter. GetEnumerator is called once
        /// here, so iteration state starts fresh per thunk call.
        /// </summary>
        public static global::System.Object IEnumerableThunk<T>(global::System.Collections.Generic.IEnumerable<T> enumerable)
        {
           return new global::System.Runtime.InteropServices.WindowsRuntime.IIteratorOfT_PrivateCCWAdapter<T>(enumerable.GetEnumerator());
        }

        /// <summary>
        /// Dispatches one iterator operation for reference-type elements and returns an int result
        /// code. For HasCurrent and MoveNext it returns S_FALSE when the iterator reports true and
        /// S_OK otherwise. For GetMany the item slot receives the array and the result holds the
        /// count GetMany reported.
        /// </summary>
        public static global::System.Int32 IIteratorThunk<T>(global::Windows.Foundation.Collections.IIterator<T> it, global::System.Runtime.InteropServices.Toolbox.IIterator_Oper oper, ref global::System.Object item, global::System.Int32 len)
            where T : class
        {
            int hr = global::System.Runtime.InteropServices.Toolbox.S_OK;
            switch (oper)
            {
            case global::System.Runtime.InteropServices.Toolbox.IIterator_Oper.GetCurrent:
                // Result is passed out through the ref object slot because T is a reference type.
                item = it.Current;
                break;
            case global::System.Runtime.InteropServices.Toolbox.IIterator_Oper.HasCurrent:
                if (it.HasCurrent)
                    hr = global::System.Runtime.InteropServices.Toolbox.S_FALSE;
                break;
            case global::System.Runtime.InteropServices.Toolbox.IIterator_Oper.MoveNext:
                if (it.MoveNext())
                    hr = global::System.Runtime.InteropServices.Toolbox.S_FALSE;
                break;
            case global::System.Runtime.InteropServices.Toolbox.IIterator_Oper.GetMany:
                // Allocates exactly len slots. GetMany fills up to that many, and its returned
                // count is then stored as the result, not as a status code. With len 4 and 3 items
                // left, the result is 3 and the fourth slot stays null.
                T[] items = new T[len];
                hr = (int)it.GetMany(items);
                item = items;
                break;
            }

            return hr;
        }

        /// <summary>
        /// Value-type version of IIteratorThunk. Results travel through ref item and ref len
        /// instead of an HRESULT, and the array is returned only for GetMany.
        /// </summary>
        public static global::System.Array IIteratorBlittableThunk<T>(global::Windows.Foundation.Collections.IIterator<T> it, global::System.Runtime.InteropServices.Toolbox.IIterator_Oper oper, ref T item, ref global::System.Int32 len)
            where T : struct
        {
            global::System.Array returnValue = null;
            switch (oper)
            {
            case global::System.Runtime.InteropServices.Toolbox.IIterator_Oper.GetCurrent:
                item = it.Current;
                break;
            case global::System.Runtime.InteropServices.Toolbox.IIterator_Oper.HasCurrent:
                // len is set to 1 only when true. Otherwise it is left as the caller passed it, so
                // the caller must preset it to mean false.
                if (it.HasCurrent)
                    len = 1;
                break;
            case global::System.Runtime.InteropServices.Toolbox.IIterator_Oper.MoveNext:
                if (it.MoveNext())
                    len = 1;
                break;
            case global::System.Runtime.InteropServices.Toolbox.IIterator_Oper.GetMany:
                // len is read as the requested capacity, then overwritten with the number of items
                // GetMany filled.
                T[] items = new T[len];
                len = (int)it.GetMany(items);
                returnValue = items;
                break;
            }

            return returnValue;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal sealed class McgHelpers
    {
        /// <summary>
        /// Explicit empty static constructor, so the type has one even though it has no static
        /// fields to set.
        /// </summary>
        static McgHelpers()
        {
        }

        /// <summary>
        /// NoInlining keeps the throw in its own frame, so callers stay small and the stack shows
        /// this method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FailFastForReducedMethod()
        {
            throw new global::System.InvalidOperationException();
        }

        /// <summary>
        /// Creates a native Windows.Foundation.Uri from the System.Uri's OriginalString by calling
        /// the Uri activation factory. It returns the raw interface pointer, and the caller becomes
        /// responsible for releasing it. An ArgumentException raised on the way is rewrapped with a
        /// message about the failed conversion.
        /// </summary>
        internal static unsafe global::System.IntPtr SystemUri2WindowsFoundationUri(global::System.Uri systemUri)
        {
            var __IUriRuntimeClassFactoryHandle = typeof(global::System.Runtime.InteropServices.IUriRuntimeClassFactory).TypeHandle;
            var activationFactory = global::System.Runtime.InteropServices.McgMarshal.GetActivationFactory("Windows.Foundation.Uri", __IUriRuntimeClassFactoryHandle);
            try
            {
                var uriString = systemUri.OriginalString;

                global::System.IntPtr returnValueIntPtr;
                // The string is pinned because the HSTRING reference below points straight at its
                // characters. The header lives on the stack, so the HSTRING is valid only inside
                // this block.
                fixed (char* uriStringPtr = uriString)
                {
                    global::System.Runtime.InteropServices.HSTRING uriString_hstring = default(global::System.Runtime.InteropServices.HSTRING);
                    global::System.Runtime.InteropServices.HSTRING_HEADER uriString_header;
                    global::System.Runtime.InteropServices.McgMarshal.StringToHStringReference(uriStringPtr, uriString, &uriString_header, &uriString_hstring);

                    void* __pThis = (void*)global::System.Runtime.InteropServices.McgMarshal.GetInterface(activationFactory, __IUriRuntimeClassFactoryHandle);

                    // Reads the function pointer from vtable slot 6, the first slot after the
                    // three IUnknown and three IInspectable methods, where the factory's create
                    // method sits.
                    var pfnCreateUri = ((global::System.IntPtr*)(*(global::System.IntPtr*)__pThis))[6];

                    var returnValueHRESULT = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__(pfnCreateUri, __pThis,
                        uriString_hstring,
                        (void*)&returnValueIntPtr
                    );
                    global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();

                    // Keeps the factory object from being collected while its raw interface
                    // pointer was in use by the native call.
                    global::System.GC.KeepAlive(activationFactory);
            
                    // Negative HRESULTs are failures and become managed exceptions. Zero and
                    // positive values are success codes, and the created pointer is returned.
                    if (returnValueHRESULT < 0)
                    {
                        throw global::System.Runtime.InteropServices.McgMarshal.GetExceptionForHR(returnValueHRESULT, isWinRTScenario: true);
                    }
                }
                    return returnValueIntPtr;
            }
            catch (global::System.ArgumentException e)
            {
                throw new global::System.ArgumentException("The given System.Uri cannot be converted into a Windows.Foundation.Uri. Please see http://go.microsoft.com/fwlink/?LinkID=215849 for details.", e);
            }
        }

        /// <summary>
        /// Reads the raw URI text from a native Uri interface pointer and builds a System.Uri from
        /// it. The pointer is borrowed: it is neither AddRef'd nor released here. If the text comes
        /// back null, the result is null.
        /// </summary>
        internal static unsafe global::System.Uri WindowsFoundationUri2SystemUri(global::System.IntPtr windowsUri)
        {
            global::System.Runtime.InteropServices.HSTRING rawUri_hstring = default(global::System.Runtime.InteropServices.HSTRING);

            void* __pThis = (void*)windowsUri;
            string rawUri;
            try
            {
                // Function pointer from vtable slot 16 of the passed interface. It is called with
                // an out HSTRING that receives the text.
                var pfnget_RawUri = ((global::System.IntPtr*)(*(global::System.IntPtr*)__pThis))[16];

                var returnValueHRESULT = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__(pfnget_RawUri, __pThis
            ,(void*)&rawUri_hstring
            );
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();

                if (returnValueHRESULT < 0)
                {
                    throw global::System.Runtime.InteropServices.McgMarshal.GetExceptionForHR(returnValueHRESULT, isWinRTScenario: true);
                }

                rawUri = global::System.Runtime.InteropServices.McgMarshal.HStringToString(rawUri_hstring);
            }
            finally
            {
                // Runs on both success and failure, so the HSTRING handed back by the native
                // getter is always freed. A default handle is passed when the call failed before
                // filling it.
                global::System.Runtime.InteropServices.McgMarshal.FreeHString(rawUri_hstring.handle);
            }

            if (rawUri == null) return null;
            // System.Uri parsing can still throw UriFormatException here for text the native side
            // accepted.
            return new global::System.Uri(rawUri);
        }

        /// <summary>
        /// Gets the Uri interface from a COM wrapper and reads its text. KeepAlive after the call
        /// stops the wrapper from being finalized, and the interface released, while the raw
        /// pointer is still being used.
        /// </summary>
        internal static global::System.Uri WindowsFoundationUri2SystemUriForUnbox(global::System.__ComObject windowsUri)
        {
            var __IUriRuntimeClassHandle = typeof(global::System.Runtime.InteropServices.IUriRuntimeClass).TypeHandle;
            global::System.IntPtr __pThis = global::System.Runtime.InteropServices.McgMarshal.GetInterface(windowsUri, __IUriRuntimeClassHandle);

            var returnValue = WindowsFoundationUri2SystemUri(__pThis);
            global::System.GC.KeepAlive(windowsUri);
            return returnValue;
        }

        /// <summary>
        /// Converts a managed Uri to a native Uri and wraps it as an IInspectable object. The
        /// pointer from creation is released in finally whether wrapping succeeds or throws.
        /// </summary>
        internal static global::System.Object BoxSystemUri(global::System.Object target)
        {
            var uri = global::System.Runtime.InteropServices.McgMarshal.FastCast<global::System.Uri>(target);
            var uriNative = SystemUri2WindowsFoundationUri(uri);

            try
            {
                return global::System.Runtime.InteropServices.McgMarshal.ComInterfaceToObject_NoUnboxing(uriNative, typeof(global::System.Runtime.InteropServices.__com_IInspectable).TypeHandle);
            }
            finally
            {
                global::System.Runtime.InteropServices.McgMarshal.ComSafeRelease(uriNative);
            }
        }

        /// <summary>
        /// Inverse of BoxSystemUri. The target must be a __ComObject, or the cast throws
        /// InvalidCastException.
        /// </summary>
        internal static global::System.Object UnboxSystemUri(global::System.Object target)
        {
            var uriNative = (global::System.__ComObject)target;
            return WindowsFoundationUri2SystemUriForUnbox(uriNative);
        }

        /// <summary>
        /// Allocates size bytes with CoTaskMemAlloc and clears them one byte at a time. A null from
        /// the allocator is returned as is rather than thrown, so callers must check it. A size of
        /// 0 or less skips the clearing loop.
        /// </summary>
        internal static unsafe void* CoTaskMemAllocAndZeroMemory(global::System.IntPtr size)
        {
            var ptr = global::System.Runtime.InteropServices.ExternalInterop.CoTaskMemAlloc(size);
            if (ptr == null) return ptr;

            var cBytesRemaining = size.ToInt64();
            var pb = (byte *)ptr;
            while (cBytesRemaining > 0)
            {
                cBytesRemaining -= 1;
                *pb++ = 0;
            }

            return ptr;
        }

        /// <summary>
        /// Allocates room for source plus a terminating char, but copies nothing; CopyUnicodeString
        /// fills it. For "ab", cb is (2 + 1) * 2 = 6 bytes. Overflow in that size throws
        /// OverflowException through checked, and an allocation failure throws
        /// OutOfMemoryException.
        /// </summary>
        internal static unsafe void* AllocUnicodeBuffer(string source)
        {
            if (null == source)
                return null;

            int cb = checked((source.Length + 1) * 2 /*SIZEOF(TCHAR)*/);
            char* _dest = (char*)global::System.Runtime.InteropServices.ExternalInterop.CoTaskMemAlloc(new global::System.IntPtr (cb));
            if (_dest == null)
                throw new global::System.OutOfMemoryException();

            return _dest;
        }

        /// <summary>
        /// Copies source into a buffer sized by AllocUnicodeBuffer. A pinned string is
        /// null-terminated, so the loop runs length + 1 times and copies the terminator too: for
        /// "ab" it writes 'a', 'b' and '\0'.
        /// </summary>
        internal static unsafe void CopyUnicodeString(string source, void* _dest)
        {
            if (null == source)
                return;

            char* __dest = (char*)_dest;
            fixed (char* pinnedSource = source)
            {
                int length = source.Length;
                char* pSource = pinnedSource;
                for (int i = 0; i <= length; ++i)
                {
                    *__dest++ = *pSource++;
                }
            }
        }

        internal static unsafe string ConvertBSTRToString(ushort* bstr)
        {
            // Return null if the incoming BSTR is null.
            if (bstr == null)
                return null;

            // Length comes from SysStringLen in characters, not from a terminator, so embedded
            // null characters in the BSTR are kept.
            return new string((char *)bstr, 0, (int)global::System.Runtime.InteropServices.ExternalInterop.SysStringLen((void*)bstr));
        }

        /// <summary>
        /// On a false condition it breaks into an attached debugger first, then ends the process
        /// with FailFast. No exception is thrown, so no catch or finally runs.
        /// </summary>
        internal static void AssertAndFailFast(bool condition)
        {
            if (!condition)
            {
                if (global::System.Diagnostics.Debugger.IsAttached)
                {
                    global::System.Diagnostics.Debugger.Break();
                }

                global::System.Environment.FailFast("Assert failed");
            }
        }

        /// <summary>
        /// An empty array is replaced by a new one-element array holding default(T). Null and
        /// non-empty arrays are returned as given.
        /// </summary>
        internal static T[] GetArrayForCompat<T>(T[] actual)
        {
            if (actual != null && actual.Length == 0)
            {
                return new T[1];
            }
            return actual;
        }
        /// <summary>
        /// Gets a non-generic IEnumerable adapter for the COM object, with targetInterfaceType as
        /// the second handle, and returns its enumerator.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Collections.IEnumerator GetNonGenericEnumerator(global::System.__ComObject __this, global::System.RuntimeTypeHandle targetInterfaceType)
        {
            return global::System.Runtime.InteropServices.McgMarshal.FastCast<global::System.Collections.IEnumerable>(global::System.Runtime.InteropServices.McgMarshal.GetDynamicAdapter(__this,
            typeof(global::System.Collections.IEnumerable).TypeHandle,
            targetInterfaceType)).GetEnumerator();
        }

        /// <summary>
        /// Here targetInterfaceType is the requested adapter type and an empty type handle is
        /// passed as the second argument. The adapter is then treated as a non-generic IEnumerable
        /// to get its enumerator.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Object GetGenericEnumerator(global::System.__ComObject __this, global::System.RuntimeTypeHandle targetInterfaceType)
        {
            return global::System.Runtime.InteropServices.McgMarshal.FastCast<global::System.Collections.IEnumerable>(global::System.Runtime.InteropServices.McgMarshal.GetDynamicAdapter(__this,
            targetInterfaceType,
            new global::System.RuntimeTypeHandle())).GetEnumerator();
        }

        /// <summary>
        /// Reads Count through a read-only collection adapter that GetDynamicAdapter builds for the
        /// given interface type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Int32 GetReadOnlyCollectionCount(global::System.__ComObject __this, global::System.RuntimeTypeHandle targetInterfaceType)
        {
            return global::System.Runtime.InteropServices.McgMarshal.FastCast<global::System.Runtime.InteropServices.WindowsRuntime.IReadOnlyCollectionAdapter>(global::System.Runtime.InteropServices.McgMarshal.GetDynamicAdapter(__this,
            targetInterfaceType,
            new global::System.RuntimeTypeHandle())).Count;
        }

        /// <summary>
        /// Validates CopyTo arguments and returns the exception for the caller to throw, or null if
        /// the copy fits. A rank other than 1 throws here instead. With array length 5, index 3 and
        /// count 3, 5 - 3 = 2 &lt; 3, so it reports insufficient space. Index 5 with count 0 passes
        /// as an empty copy at the end.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Exception CheckCopyTo(int count, global::System.Array array, int index)
        {
            if (array == null)
                return new global::System.ArgumentNullException(nameof(array));

            if (index < 0)
                return new global::System.ArgumentOutOfRangeException(nameof(index));

            if (array.Rank != 1)
                throw new global::System.ArgumentException("Multi-dimensional array not supported");
            // Index at or past the end fails only when something must be copied. This lets an
            // empty collection copy to index == array.Length.
            if (array.Length <= index && count > 0)
                return new global::System.ArgumentException("Index out of array bounds");

            if (array.Length - index < count)
                return new global::System.ArgumentException("Insufficient space to copy collection");

            return null;
        }
    }
}


namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_processthreads_l1_1_2_dll
    {
        /// <summary>
        /// Returns the native process id unchanged. The wrappers in these classes call the native
        /// entry point, then mark that the call may have run user code.
        /// </summary>
        public static uint GetCurrentProcessId()
        {
            var returnValue = api_ms_win_core_processthreads_l1_1_2_dll_PInvokes.GetCurrentProcessId();
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }

        /// <summary>
        /// Two overloads reach the same native name with different return types, int here and uint
        /// in GetCurrentThreadId__0.
        /// </summary>
        public static global::System.Int32 GetCurrentThreadId()
        {
            var returnValue = api_ms_win_core_processthreads_l1_1_2_dll_PInvokes.GetCurrentThreadId();
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }

        public static uint GetCurrentThreadId__0()
        {
            var returnValue = api_ms_win_core_processthreads_l1_1_2_dll_PInvokes.GetCurrentThreadId__0();
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_eventing_provider_l1_1_0_dll
    {
        public static uint EventUnregister(ulong RegHandle)
        {
            var returnValue = api_ms_win_eventing_provider_l1_1_0_dll_PInvokes.EventUnregister(RegHandle);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }

        /// <summary>
        /// The descriptor is copied to a local so its address can be passed, then copied back in
        /// case the native side wrote to it.
        /// </summary>
        public static unsafe uint EventWrite(ulong RegHandle, ref global::Interop.mincore._EVENT_DESCRIPTOR EventDescriptor, uint UserDataCount, global::System.IntPtr UserData)
        {
            global::Interop.mincore._EVENT_DESCRIPTOR unsafe_EventDescriptor = EventDescriptor;
            var returnValue = api_ms_win_eventing_provider_l1_1_0_dll_PInvokes.EventWrite(RegHandle, &unsafe_EventDescriptor, UserDataCount, UserData);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            EventDescriptor = unsafe_EventDescriptor;
            return returnValue;
        }

        public static uint EventSetInformation(ulong registrationHandle, global::Interop.mincore.EVENT_INFO_CLASS informationClass, global::System.IntPtr eventInformation, uint informationLength)
        {
            var returnValue = api_ms_win_eventing_provider_l1_1_0_dll_PInvokes.EventSetInformation(registrationHandle, informationClass, eventInformation, informationLength);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }

        /// <summary>
        /// All pointers are passed straight through, so the caller must keep the descriptor, GUIDs
        /// and userDataCount EventData entries pinned or on the stack for the call.
        /// </summary>
        public static unsafe int EventWriteTransfer(ulong registrationHandle, void* eventDescriptor, global::System.Guid* activityId, global::System.Guid* relatedActivityId, int userDataCount, global::Interop.mincore.EventData* userData)
        {
            var returnValue = api_ms_win_eventing_provider_l1_1_0_dll_PInvokes.EventWriteTransfer(registrationHandle, eventDescriptor, activityId, relatedActivityId, userDataCount, userData);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_localization_l1_2_1_dll
    {
        /// <summary>
        /// Converts the char array to a freshly allocated, zeroed byte buffer the same length as
        /// the array, and passes that buffer to the native call. The return value is passed back as
        /// is. The buffer is freed in finally, and a null array passes a null buffer.
        /// </summary>
        public static unsafe uint FormatMessage(uint dwFlags, global::System.IntPtr lpSource, uint dwMessageId, uint dwLanguageId, char[] lpBuffer, uint nSize, global::System.IntPtr Arguments)
        {
            byte* unsafe_lpBuffer = default(byte*);
            try
            {
                if (lpBuffer == null)
                    unsafe_lpBuffer = null;
                else
                {
                    if (lpBuffer != null)
                        unsafe_lpBuffer = (byte*)McgHelpers.CoTaskMemAllocAndZeroMemory((global::System.IntPtr)lpBuffer.Length);
                    global::System.Runtime.InteropServices.McgMarshal.WideCharArrayToAnsiCharArray(lpBuffer, unsafe_lpBuffer, true /* bestFitMapping */, false);
                }
                var returnValue = api_ms_win_core_localization_l1_2_1_dll_PInvokes.FormatMessage(dwFlags, lpSource, dwMessageId, dwLanguageId, unsafe_lpBuffer, nSize, Arguments);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return returnValue;
            }
            finally
            {
                global::System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(unsafe_lpBuffer);
            }
        }

        /// <summary>
        /// The native BOOL result is mapped to bool: any nonzero value is true.
        /// </summary>
        public static bool EnumSystemLocalesEx(global::System.IntPtr lpLocaleEnumProcEx, uint dwFlags, global::System.IntPtr lParam, global::System.IntPtr lpReserved)
        {
            var returnValue = api_ms_win_core_localization_l1_2_1_dll_PInvokes.EnumSystemLocalesEx(lpLocaleEnumProcEx, dwFlags, lParam, lpReserved);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue != 0;
        }

        /// <summary>
        /// char pointers are reinterpreted as ushort pointers, which have the same 16-bit layout.
        /// Nothing is copied, so callers pin the strings themselves.
        /// </summary>
        public static unsafe int FindNLSStringEx(char* lpLocaleName, uint dwFindNLSStringFlags, char* lpStringSource, int cchSource, char* lpStringValue, int cchValue, int* pcchFound, void* lpVersionInformation, void* lpReserved, global::System.IntPtr sortHandle)
        {
            var returnValue = api_ms_win_core_localization_l1_2_1_dll_PInvokes.FindNLSStringEx((ushort*)lpLocaleName, dwFindNLSStringFlags, (ushort*)lpStringSource, cchSource, (ushort*)lpStringValue, cchValue, pcchFound, lpVersionInformation, lpReserved, sortHandle);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_file_l1_2_1_dll
    {
        /// <summary>
        /// SaveLastWin32Error runs right after the native call, so the error code it sets is
        /// captured before other code can overwrite it.
        /// </summary>
        public static unsafe int GetFullPathNameW(char* path, int numBufferChars, char* buffer, global::System.IntPtr mustBeZero)
        {
            var returnValue = api_ms_win_core_file_l1_2_1_dll_PInvokes.GetFullPathNameW((ushort*)path, numBufferChars, (ushort*)buffer, mustBeZero);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            global::System.Runtime.InteropServices.McgMarshal.SaveLastWin32Error();
            return returnValue;
        }

        public static unsafe int GetLongPathNameW(char* path, char* longPathBuffer, int bufferLength)
        {
            var returnValue = api_ms_win_core_file_l1_2_1_dll_PInvokes.GetLongPathNameW((ushort*)path, (ushort*)longPathBuffer, bufferLength);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            global::System.Runtime.InteropServices.McgMarshal.SaveLastWin32Error();
            return returnValue;
        }

        /// <summary>
        /// Allocates Capacity * 2 + 2 zeroed bytes, enough for Capacity UTF-16 chars plus a
        /// terminator; a Capacity of 260 gives 522 bytes. After the call the native text is copied
        /// into the StringBuilder. The native buffer is freed in finally even if the call or copy
        /// throws.
        /// </summary>
        public static unsafe uint GetTempPathW(int bufferLen, global::System.Text.StringBuilder buffer)
        {
            ushort* unsafe_buffer = default(ushort*);
            try
            {
                if (buffer == null)
                    unsafe_buffer = null;
                else
                {
                    // checked makes an overflowing size throw OverflowException instead of
                    // allocating a wrapped-around small buffer.
                    unsafe_buffer = (ushort*)McgHelpers.CoTaskMemAllocAndZeroMemory(new global::System.IntPtr(checked(buffer.Capacity * 2 + 2)));
                    if (unsafe_buffer == null)
                    {
                        throw new global::System.OutOfMemoryException();
                    }
                }
                var returnValue = api_ms_win_core_file_l1_2_1_dll_PInvokes.GetTempPathW(bufferLen, unsafe_buffer);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                if (buffer != null)
                {
                    global::System.Runtime.InteropServices.McgMarshal.UnicodeStringToStringBuilder(unsafe_buffer, buffer);
                }
                return returnValue;
            }
            finally
            {
                if (unsafe_buffer != null)
                {
                    global::System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(unsafe_buffer);
                }
            }
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_errorhandling_l1_1_1_dll
    {
        /// <summary>
        /// Three overloads reach the same native error code with different return types: int, uint,
        /// and int again in GetLastError__1.
        /// </summary>
        public static global::System.Int32 GetLastError()
        {
            var returnValue = api_ms_win_core_errorhandling_l1_1_1_dll_PInvokes.GetLastError();
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }

        public static uint GetLastError__0()
        {
            var returnValue = api_ms_win_core_errorhandling_l1_1_1_dll_PInvokes.GetLastError__0();
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }

        public static void SetLastError(uint dwErrCode)
        {
            api_ms_win_core_errorhandling_l1_1_1_dll_PInvokes.SetLastError(dwErrCode);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
        }

        public static int GetLastError__1()
        {
            var returnValue = api_ms_win_core_errorhandling_l1_1_1_dll_PInvokes.GetLastError__1();
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_profile_l1_1_0_dll
    {
        /// <summary>
        /// The counter is written into a local whose address the native call can take, then copied
        /// to the out parameter. The native BOOL becomes true when nonzero.
        /// </summary>
        public static unsafe bool QueryPerformanceCounter(out long value)
        {
            long unsafe_value = default(long);
            var returnValue = api_ms_win_core_profile_l1_1_0_dll_PInvokes.QueryPerformanceCounter(&unsafe_value);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            value = unsafe_value;
            return returnValue != 0;
        }

        public static unsafe bool QueryPerformanceFrequency(out long value)
        {
            long unsafe_value = default(long);
            var returnValue = api_ms_win_core_profile_l1_1_0_dll_PInvokes.QueryPerformanceFrequency(&unsafe_value);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            value = unsafe_value;
            return returnValue != 0;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class _MRT_
    {
        /// <summary>
        /// Passes allowReentrantWait through as an int flag rather than a bool.
        /// </summary>
        public static void RhWaitForPendingFinalizers(int allowReentrantWait)
        {
             _MRT__PInvokes.RhWaitForPendingFinalizers(allowReentrantWait);
             global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
        }

        public static int _RhYield()
        {
             var returnValue = _MRT__PInvokes._RhYield();
             global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
             return returnValue;
        }

        /// <summary>
        /// handles must point to count handle values that stay valid for the whole wait. The
        /// integer result is passed back unchanged.
        /// </summary>
        public static unsafe int RhCompatibleReentrantWaitAny(int alertable, int timeout, int count, global::System.IntPtr* handles)
        {
             var returnValue = _MRT__PInvokes.RhCompatibleReentrantWaitAny(alertable, timeout, count, handles);
             global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
             return returnValue;
        }

        /// <summary>
        /// Writes digits into buffer, which must hold at least sizeInBytes bytes. dec and sign must
        /// point to writable ints.
        /// </summary>
        public static unsafe void _ecvt_s(byte* buffer, int sizeInBytes, double value, int count, int* dec, int* sign)
        {
             _MRT__PInvokes._ecvt_s(buffer, sizeInBytes, value, count, dec, sign);
             global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
        }

        /// <summary>
        /// Copies size bytes from smem to dmem. memmove semantics allow the source and destination
        /// ranges to overlap.
        /// </summary>
        public static unsafe void memmove(byte* dmem, byte* smem, ulong size)
        {
             _MRT__PInvokes.memmove(dmem, smem, size);
             global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class @_
    {
        /// <summary>
        /// Each stub pointer is received in a local whose address goes to the native call, then
        /// copied to its out parameter after the call returns.
        /// </summary>
        public static unsafe void CallingConventionConverter_GetStubs(out global::System.IntPtr returnVoidStub, out global::System.IntPtr returnIntegerStub, out global::System.IntPtr commonStub)
        {
            global::System.IntPtr unsafe_returnVoidStub = default(global::System.IntPtr);
            global::System.IntPtr unsafe_returnIntegerStub = default(global::System.IntPtr);
            global::System.IntPtr unsafe_commonStub = default(global::System.IntPtr);
            __PInvokes.CallingConventionConverter_GetStubs(&unsafe_returnVoidStub, &unsafe_returnIntegerStub, &unsafe_commonStub);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            commonStub = unsafe_commonStub;
            returnIntegerStub = unsafe_returnIntegerStub;
            returnVoidStub = unsafe_returnVoidStub;
        }

        /// <summary>
        /// Same pattern as CallingConventionConverter_GetStubs: two locals receive the stub
        /// pointers, and both are copied to the out parameters after the call.
        /// </summary>
        public static unsafe void ConstrainedCallSupport_GetStubs(out global::System.IntPtr constrainedCallSupport_DerefThisAndCall_CommonCallingStub, out global::System.IntPtr constrainedCallSupport_DirectConstrainedCall_CommonCallingStub)
        {
            global::System.IntPtr unsafe_constrainedCallSupport_DerefThisAndCall_CommonCallingStub = default(global::System.IntPtr);
            global::System.IntPtr unsafe_constrainedCallSupport_DirectConstrainedCall_CommonCallingStub = default(global::System.IntPtr);
            __PInvokes.ConstrainedCallSupport_GetStubs(&unsafe_constrainedCallSupport_DerefThisAndCall_CommonCallingStub, &unsafe_constrainedCallSupport_DirectConstrainedCall_CommonCallingStub);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            constrainedCallSupport_DirectConstrainedCall_CommonCallingStub = unsafe_constrainedCallSupport_DirectConstrainedCall_CommonCallingStub;
            constrainedCallSupport_DerefThisAndCall_CommonCallingStub = unsafe_constrainedCallSupport_DerefThisAndCall_CommonCallingStub;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_com_l1_1_1_dll
    {
        /// <summary>
        /// The GUID is filled in a local and copied out. The HRESULT is returned unchecked, so on
        /// failure the out value stays the default all-zero GUID.
        /// </summary>
        public static unsafe global::System.Int32 CoCreateGuid(out global::System.Guid pguid)
        {
            global::System.Guid unsafe_pguid = default(global::System.Guid);
            var returnValue = api_ms_win_core_com_l1_1_1_dll_PInvokes.CoCreateGuid(&unsafe_pguid);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            pguid = unsafe_pguid;
            return returnValue;
        }

        /// <summary>
        /// Both outputs are filled through local addresses and copied out after the call. The
        /// HRESULT is returned to the caller without being checked.
        /// </summary>
        public static unsafe global::System.Int32 CoGetApartmentType(out global::Interop._APTTYPE pAptType, out global::Interop._APTTYPEQUALIFIER pAptQualifier)
        {
            global::Interop._APTTYPE unsafe_pAptType = default(global::Interop._APTTYPE);
            global::Interop._APTTYPEQUALIFIER unsafe_pAptQualifier = default(global::Interop._APTTYPEQUALIFIER);
            var returnValue = api_ms_win_core_com_l1_1_1_dll_PInvokes.CoGetApartmentType(&unsafe_pAptType, &unsafe_pAptQualifier);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            pAptQualifier = unsafe_pAptQualifier;
            pAptType = unsafe_pAptType;
            return returnValue;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_debug_l1_1_1_dll
    {
        public static bool IsDebuggerPresent()
        {
            var returnValue = api_ms_win_core_debug_l1_1_1_dll_PInvokes.IsDebuggerPresent();
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue != 0;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_handle_l1_1_0_dll
    {
        public static bool CloseHandle(global::System.IntPtr hObject)
        {
            var returnValue = api_ms_win_core_handle_l1_1_0_dll_PInvokes.CloseHandle(hObject);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue != 0;
        }
    }
}

namespace __Interop
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.ReflectionBlockedAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal static class api_ms_win_core_sysinfo_l1_2_1_dll
    {
        /// <summary>
        /// The native FILETIME is written into a local and then copied to the out parameter.
        /// </summary>
        public static unsafe void GetSystemTimeAsFileTime(out global::Interop.FILETIME lpSystemTimeAsFileTime)
        {
            global::Interop.FILETIME unsafe_lpSystemTimeAsFileTime = default(global::Interop.FILETIME);
            api_ms_win_core_sysinfo_l1_2_1_dll_PInvokes.GetSystemTimeAsFileTime(&unsafe_lpSystemTimeAsFileTime);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            lpSystemTimeAsFileTime = unsafe_lpSystemTimeAsFileTime;
        }

        public static unsafe void GetNativeSystemInfo(out global::Interop.mincore.SYSTEM_INFO lpSystemInfo)
        {
            global::Interop.mincore.SYSTEM_INFO unsafe_lpSystemInfo = default(global::Interop.mincore.SYSTEM_INFO);
            api_ms_win_core_sysinfo_l1_2_1_dll_PInvokes.GetNativeSystemInfo(&unsafe_lpSystemInfo);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            lpSystemInfo = unsafe_lpSystemInfo;
        }

        /// <summary>
        /// Milliseconds since system start as a 64-bit count, passed through unchanged.
        /// </summary>
        public static ulong GetTickCount64()
        {
            var returnValue = api_ms_win_core_sysinfo_l1_2_1_dll_PInvokes.GetTickCount64();
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            return returnValue;
        }

        /// <summary>
        /// Second entry point with the same shape as GetNativeSystemInfo. The struct is filled in a
        /// local and then copied out.
        /// </summary>
        public static unsafe void GetNativeSystemInfo__0(out global::Interop.mincore.SYSTEM_INFO lpSystemInfo)
        {
            global::Interop.mincore.SYSTEM_INFO unsafe_lpSystemInfo = default(global::Interop.mincore.SYSTEM_INFO);
            api_ms_win_core_sysinfo_l1_2_1_dll_PInvokes.GetNativeSystemInfo__0(&unsafe_lpSystemInfo);
            global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            lpSystemInfo = unsafe_lpSystemInfo;
        }
    }
}
