/*
 * Bridges a non-generic IList and WinRT's IBindableVector in both directions. Stubs forwards each
 * vector method of a native object to its slot, 6 through 15, in the order of the Vtbl fields.
 * RCWAdapter and ICollectionRCWAdapter build IList and ICollection behavior on those stubs. They
 * reject negative indexes before casting to UInt32 and refuse counts and positions above
 * int.MaxValue, and their set, insert and remove helpers turn E_BOUNDS failures into
 * ArgumentOutOfRangeException. Vtbl exposes a .NET IList to native callers through
 * IBindableVector_CCWAdapter, and each of its native entries turns exceptions into HRESULTs.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;


namespace System.Collections
{
    public static partial class IList__Impl
    {
        /// <summary>
        /// Slot numbers follow the Vtbl field order, from GetAt at 6 to Clear at 15. Stubs that
        /// share a Stub_N helper share a native signature: SetAt and InsertAt both pass an index
        /// and a value.
        /// </summary>
        public static class Stubs
        {
            public static unsafe System.Object GetAt(__ComObject __this, UInt32 index) { return __Interop.ForwardComStubs.Stub_4(__this, index, 6); }
            public static unsafe UInt32 get_Size(__ComObject __this) { return __Interop.ForwardComStubs.Stub_5(__this, 7); }
            public static unsafe global::Windows.UI.Xaml.Interop.IBindableVectorView GetView(__ComObject __this) { return __Interop.ForwardComStubs.Stub_2<global::System.Collections.IList, global::Windows.UI.Xaml.Interop.IBindableVectorView>(__this, 8); }
            public static unsafe bool IndexOf(__ComObject __this, System.Object value, out UInt32 index) { return __Interop.ForwardComStubs.Stub_6(__this, value, out index, 9); }
            public static unsafe void SetAt(__ComObject __this, UInt32 index, System.Object value) { __Interop.ForwardComStubs.Stub_7(__this, index, value, 10); }
            public static unsafe void InsertAt(__ComObject __this, UInt32 index, System.Object value) { __Interop.ForwardComStubs.Stub_7(__this, index, value, 11); }
            /// <summary>
            /// RemoveAt differs from RemoveAtEnd only in taking an index; the index is already
            /// unsigned, so callers must reject negatives first.
            /// </summary>
            public static unsafe void RemoveAt(__ComObject __this, UInt32 index) { __Interop.ForwardComStubs.Stub_8(__this, index, 12); }
            public static unsafe void Append(__ComObject __this, System.Object value) { __Interop.ForwardComStubs.Stub_9(__this, value, 13); }
            /// <summary>
            /// RemoveAtEnd and Clear take nothing beyond the object, so both use Stub_10 and differ
            /// only in the slot.
            /// </summary>
            public static unsafe void RemoveAtEnd(__ComObject __this) { __Interop.ForwardComStubs.Stub_10(__this, 14); }
            public static unsafe void Clear(__ComObject __this) { __Interop.ForwardComStubs.Stub_10(__this, 15); }
        }

        public static class RCWAdapter
        {
            /// <summary>
            /// Negative indexes are rejected here because the UInt32 cast would turn -1 into
            /// 4294967295. This getter calls the stub directly rather than through an
            /// E_BOUNDS-mapping helper.
            /// </summary>
            public static System.Object Indexer_Get(__ComObject _this, System.Int32 index)
            {
                if (index < 0)
                    throw new global::System.ArgumentOutOfRangeException("index");
                
                return Stubs.GetAt(_this, (UInt32)index);
            }

            /// <summary>
            /// Goes through SetAt, so an E_BOUNDS failure from the native side surfaces as
            /// ArgumentOutOfRangeException.
            /// </summary>
            public static void Indexer_Set(__ComObject _this, System.Int32 index, System.Object value)
            {
                if (index < 0)
                    throw new global::System.ArgumentOutOfRangeException("index");

                SetAt(_this, (UInt32)index, value);
            }

            /// <summary>
            /// Append returns nothing, so the new item's index is taken as Size minus one after the
            /// append. For example, a list of 4 grows to 5, and 4 is returned. The size check runs
            /// after the item is already appended, so the throw does not undo the append.
            /// </summary>
            public static int Add(__ComObject _this, System.Object value)
            {
                UInt32 size;
                Stubs.Append(_this, value);
                size = Stubs.get_Size(_this);

                if (int.MaxValue < size)
                {
                    throw McgCoreHelpers.CreateInvalidOperationException(Mcg.System.SR.Excep_CollectionBackingListTooLarge);
                }

                return (int)size - 1;
            }

            /// <summary>
            /// Only whether IndexOf found the item matters here; the index it reports is discarded.
            /// </summary>
            public static bool Contains(__ComObject _this, System.Object item)
            {
                UInt32 index;
                return Stubs.IndexOf(_this, item, out index);
            }

            public static void Clear(__ComObject _this)
            {
                Stubs.Clear(_this);
            }

            /// <summary>
            /// IsFixedSize and IsReadOnly both answer a constant false, whatever the native object
            /// is.
            /// </summary>
            public static bool IsFixedSize()
            {
                return false;
            }

            public static bool IsReadOnly()
            {
                return false;
            }

            /// <summary>
            /// Not found maps to -1. A found index above int.MaxValue throws instead of being cast,
            /// because 2147483648 would become a negative int and look like "not found".
            /// </summary>
            public static int IndexOf(__ComObject _this, System.Object item)
            {
                UInt32 index;
                bool found = Stubs.IndexOf(_this, item, out index);
                if (false == found)
                    return -1;

                if (int.MaxValue < index)
                {
                    throw McgCoreHelpers.CreateInvalidOperationException(Mcg.System.SR.Excep_CollectionBackingListTooLarge);
                }

                return (int)index;
            }

            /// <summary>
            /// Only negatives are rejected here. An index of exactly Count passes through, and the
            /// native side decides whether to accept it, with E_BOUNDS mapped by InsertAtHelper.
            /// </summary>
            public static void Insert(__ComObject _this, Int32 index, System.Object item)
            {
                if (index < 0)
                    throw new global::System.ArgumentOutOfRangeException("index");

                InsertAtHelper(_this, (UInt32)index, item);
            }

            /// <summary>
            /// An absent item is a no-op. Otherwise the single index IndexOf reports is removed
            /// through the E_BOUNDS-mapping helper.
            /// </summary>
            public static void Remove(__ComObject _this, System.Object item)
            {
                UInt32 index;
                bool found = Stubs.IndexOf(_this, item, out index);
                if (false == found)
                    return;

                // Applies the same int.MaxValue limit as IndexOf, so Remove refuses the positions
                // IndexOf refuses.
                if (int.MaxValue < index)
                {
                    throw McgCoreHelpers.CreateInvalidOperationException(Mcg.System.SR.Excep_CollectionBackingListTooLarge);
                }

                RemoveAtHelper(_this, index);
            }

            public static void RemoveAt(__ComObject _this, Int32 index)
            {
                if (index < 0)
                    throw new global::System.ArgumentOutOfRangeException("index");

                RemoveAtHelper(_this, (UInt32)index);
            }

            /// <summary>
            /// Takes an already unsigned index, so callers must reject negatives before casting, as
            /// Indexer_Set does.
            /// </summary>
            public static void SetAt(__ComObject _this, UInt32 index, System.Object value)
            {
                try
                {
                    Stubs.SetAt(_this, index, value);
                }
                catch (global::System.Exception ex)
                {
                    // if this is index out of bound, map it to a correct type
                    if (System.Runtime.InteropServices.WindowsRuntime.HResults.E_BOUNDS == ex.HResult)
                        throw new global::System.ArgumentOutOfRangeException("index");

                    // Any other failure is rethrown with a bare throw, which keeps its original
                    // stack.
                    throw;
                }
            }

            /// <summary>
            /// Follows the same pattern as SetAt: only E_BOUNDS is translated to
            /// ArgumentOutOfRangeException, and every other exception passes through unchanged.
            /// </summary>
            public static void InsertAtHelper(__ComObject _this, UInt32 index, System.Object item)
            {
                try
                {
                    Stubs.InsertAt(_this, index, item);
                }
                catch (global::System.Exception ex)
                {
                    // if this is index out of bound, map it to a correct type
                    if (System.Runtime.InteropServices.WindowsRuntime.HResults.E_BOUNDS == ex.HResult)
                        throw new global::System.ArgumentOutOfRangeException("index");

                    throw;
                }
            }

			/// <summary>
			/// Shared by Remove and RemoveAt, so both get the same E_BOUNDS translation.
			/// </summary>
			public static void RemoveAtHelper(__ComObject _this, UInt32 index)
            {
                try
                {
                    Stubs.RemoveAt(_this, index);
                }
                catch (global::System.Exception ex)
                {
                    // if this is index out of bound, map it to a correct type
                    if (System.Runtime.InteropServices.WindowsRuntime.HResults.E_BOUNDS == ex.HResult)
                        throw new global::System.ArgumentOutOfRangeException("index");

                    throw;
                }
            }
        }

        /// <summary>
        /// ICollection members for a native bindable vector, built on the same Stubs as RCWAdapter.
        /// </summary>
        public static class ICollectionRCWAdapter
        {
            /// <summary>
            /// The native size is unsigned. Anything above int.MaxValue throws, because an int
            /// count cannot hold it.
            /// </summary>
            public static Int32 Count(__ComObject _this)
            {
                uint size;
                size = Stubs.get_Size(_this);

                if (int.MaxValue < size)
                {
                    throw McgCoreHelpers.CreateInvalidOperationException(Mcg.System.SR.Excep_CollectionBackingListTooLarge);
                }

                return (int)size;
            }

            public static bool IsSynchronized()
            {
                return false;
            }

            /// <summary>
            /// The wrapper object itself serves as the lock object. Together with IsSynchronized
            /// returning false, no locking is done by this adapter.
            /// </summary>
            public static Object SyncRoot(__ComObject _this)
            {
                return _this;
            }

            /// <summary>
            /// Count is read once, up front. CheckCopyTo then returns either an exception to throw
            /// or null when the copy can go ahead.
            /// </summary>
            public static void CopyTo(__ComObject _this, global::System.Array array, Int32 arrayIndex)
            {
                Int32 size = Count(_this);

                global::System.Exception argError = __Interop.McgHelpers.CheckCopyTo(size, array, arrayIndex);
                if (null != argError)
                    throw argError;

                // Element i lands at i + arrayIndex, so with 3 items and arrayIndex 2 the array
                // gets positions 2, 3 and 4. Each element is fetched with its own native GetAt
                // call.
                for (int i = 0; i < size; i++)
                {
                    // since we already catch this case in CheckCopyTo, no extra catch is added
                    array.SetValue(Stubs.GetAt(_this, (UInt32)i), i + arrayIndex);
                }
            }
        }

        /// <summary>
        /// Matches the native IBindableVector table: six IUnknown and IInspectable slots, then the
        /// ten vector methods in the slot order Stubs uses, 6 to 15.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Vtbl
        {
            private IntPtr      pfnQueryInterface;
            private IntPtr      pfnAddRef;
            private IntPtr      pfnRelease;
            private IntPtr      pfnGetIids;
            private IntPtr      pfnGetRuntimeClassName;
            private IntPtr      pfnGetTrustLevel;
            private IntPtr      pfnGetAt_;
            private IntPtr      pfnget_Size_;
            private IntPtr      pfnGetView_;
            private IntPtr      pfnIndexOf_;
            private IntPtr      pfnSetAt_;
            private IntPtr      pfnInsertAt_;
            private IntPtr      pfnRemoveAt_;
            private IntPtr      pfnAppend_;
            private IntPtr      pfnRemoveAtEnd_;
            private IntPtr      pfnClear_;
        
            /// <summary>
            /// s_staticVtable is filled by NewVtable, and s_cachedVtable holds the pointer handed
            /// out; it stays zero until the first GetVtable call.
            /// </summary>
            private static System.Collections.IList__Impl.Vtbl s_staticVtable;
            private static IntPtr s_cachedVtable;

            /// <summary>Fills the vtable of the IBindableVector CCW of a .NET IList once.</summary>
            internal static unsafe IntPtr GetVtable()
            {
                if (s_cachedVtable == IntPtr.Zero)
                {
                    // Pointers must be passed in field order, GetAt first and Clear last, because
                    // a swapped pair would send native callers to the wrong method. Each function
                    // pointer type matches its native signature, with out values passed as
                    // pointers and an int HRESULT as the result.
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (IntPtr)(delegate* unmanaged<IntPtr, uint, void**, int>)&GetAt__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, uint*, int>)&get_Size__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, void**, int>)&GetView__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, void*, uint*, sbyte*, int>)&IndexOf__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, uint, void*, int>)&SetAt__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, uint, void*, int>)&InsertAt__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, uint, int>)&RemoveAt__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, void*, int>)&Append__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, int>)&RemoveAtEnd__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, int>)&Clear__n);
                }
                return s_cachedVtable;
            }
        
            [UnmanagedCallersOnly]
            private static unsafe int GetAt__n(System.IntPtr pComThis, UInt32 unsafe_index, void** unsafe_returnValue__retval)
            {
                // The out value is cleared before anything else, so a failing call leaves the
                // caller with a null pointer.
                if (unsafe_returnValue__retval != (void*)0)
                {
                    *(IntPtr*)unsafe_returnValue__retval = default(IntPtr);
                }

                global::System.Object returnValue__retval = null;
            
                try 
                {
                    returnValue__retval = global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.GetAt(McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)), unsafe_index );
                
                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    // Elements go back through ObjectToIInspectable, unlike GetView, which
                    // converts to one specific interface.
                    if (unsafe_returnValue__retval != (void*)0)
                    {
                        *(IntPtr*)unsafe_returnValue__retval = McgMarshal.ObjectToIInspectable(returnValue__retval);
                    }
                
    			    return 0; //S_OK
                }
                catch (Exception unsafe_exception) 
                {                    
                    // Anything already written to the out slot is released and cleared, so a
                    // failure never hands the caller a reference.
                    if (unsafe_returnValue__retval != (void*)0)
                    {
                        McgMarshal.ComSafeRelease(new IntPtr(*unsafe_returnValue__retval));
                        *(IntPtr*)unsafe_returnValue__retval = default(IntPtr);
                    }
                
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            /// <summary>
            /// There is no out pointer to pre-clear or release here; the size is a plain number,
            /// written only after the adapter returns.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int get_Size__n(System.IntPtr pComThis, UInt32 *unsafe_value__retval)
            {
                try 
                {                    
                    UInt32 value__retval = global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.get_Size( McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)) );
                
                    DebugAnnotations.PreviousCallContainsUserCode();

                    // The UInt32 size is stored through an int pointer. The bits are unchanged, so
                    // sizes above int.MaxValue still arrive intact.
                    if (unsafe_value__retval != (void*)0)
                    {
                        *(int*)unsafe_value__retval = (int)value__retval;
                    }
                
    			    return 0; //S_OK
                }
                catch (Exception unsafe_exception) 
                {                    
                    // On failure the caller reads a size of 0.
                    if (unsafe_value__retval != (void*)0)
                    {
                        *(int*)unsafe_value__retval = default(global::System.Int32);
                    }
                
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            [UnmanagedCallersOnly]
            private static unsafe int GetView__n(System.IntPtr pComThis, void** unsafe_returnValue__retval)
            {
                if (unsafe_returnValue__retval != (void*)0)
                {
                    *(IntPtr*)unsafe_returnValue__retval = default(IntPtr);
                }
            
                global::Windows.UI.Xaml.Interop.IBindableVectorView returnValue__retval = null;
            
                try 
                {
                    returnValue__retval = global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.GetView( McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)) );
                
                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    // The view is converted to the IBindableVectorView interface specifically, so
                    // native code receives that interface's pointer.
                    if (unsafe_returnValue__retval != (void*)0)
                    {
                        *(IntPtr*)unsafe_returnValue__retval = McgMarshal.ObjectToComInterface(returnValue__retval, typeof(global::Windows.UI.Xaml.Interop.IBindableVectorView).TypeHandle);
                    }
                
    			    return 0; //S_OK
                }
                catch (Exception unsafe_exception) 
                {                    
                    if (unsafe_returnValue__retval != (void*)0)
                    {
                        McgMarshal.ComSafeRelease(new IntPtr(*unsafe_returnValue__retval));
                        *(IntPtr*)unsafe_returnValue__retval = default(IntPtr);
                    }
                
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            /// <summary>
            /// The WinRT boolean result is one byte, 1 for found and 0 otherwise. The index is
            /// written whether or not the item was found.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int IndexOf__n(System.IntPtr pComThis, void* unsafe_value, UInt32 *unsafe_index, sbyte* unsafe_returnValue__retval)
            {
                global::System.Object __value = null;
                UInt32 __index = default(UInt32);

                try
                {
                    // The incoming IInspectable is turned into a .NET object inside the try, so a
                    // conversion failure also becomes an HRESULT.
                    __value = McgMarshal.IInspectableToObject(new IntPtr(unsafe_value));

                    bool returnValue__retval = global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.IndexOf(
                        McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)),
                        __value,
                        out __index);
                    
                    DebugAnnotations.PreviousCallContainsUserCode();

                    // assign value properly
                    if (unsafe_returnValue__retval != (void*)0)
                    {
                        *unsafe_returnValue__retval = returnValue__retval ? (sbyte)1 : (sbyte)0;
                    }
                    if (unsafe_index != (void*)0)
                    {
                        *(int*)unsafe_index = (int)__index; 
                    }

                    return 0;
                }
                catch (Exception unsafe_exception)
                {
                    // On failure both out values are zeroed, giving index 0 and false.
                    if (unsafe_index != (void*)0)
                    {
                        *(int*)unsafe_index = default(System.Int32); 
                    }

                    if (unsafe_returnValue__retval != (void*)0)
                    {
                        *unsafe_returnValue__retval = (sbyte)0;
                    }

                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            /// <summary>
            /// SetAt__n, InsertAt__n and Append__n share one shape: convert the native value to an
            /// object, call the adapter, and return S_OK or the exception's HRESULT. They have no
            /// out values to clean up.
            /// </summary>
            [UnmanagedCallersOnly]
            private static unsafe int SetAt__n(System.IntPtr pComThis, UInt32 unsafe_index, void* unsafe_value)
            {
                global::System.Object __value = null;

                try
                {
                    __value = McgMarshal.IInspectableToObject(new IntPtr(unsafe_value));

                    global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.SetAt(
                        McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)),
                        unsafe_index,
                        __value);
                    
                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    return 0; //S_OK;
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            [UnmanagedCallersOnly]
            private static unsafe int InsertAt__n(System.IntPtr pComThis, UInt32 unsafe_index, void* unsafe_value)
            {
                global::System.Object __value = null;

                try
                {
                    __value = McgMarshal.IInspectableToObject(new IntPtr(unsafe_value));

                    global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.InsertAt(
                        McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)),
                        unsafe_index,
                        __value);

                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    return 0; //S_OK;
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

			/// <summary>
			/// RemoveAt__n, RemoveAtEnd__n and Clear__n marshal no values, which is why they are
			/// not declared unsafe.
			/// </summary>
			[UnmanagedCallersOnly]
			private static int RemoveAt__n(System.IntPtr pComThis, UInt32 unsafe_index)
            {
                try
                {
                    global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.RemoveAt(
                        McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)),
                        unsafe_index);

                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    return 0; //S_OK;
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            [UnmanagedCallersOnly]
            private static unsafe int Append__n(System.IntPtr pComThis, void* unsafe_value)
            {
                global::System.Object __value = null;

                try
                {
                    __value = McgMarshal.IInspectableToObject(new IntPtr(unsafe_value));
                
                    global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.Append(
                        McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)),
                        __value);
                    
                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    return 0; //S_OK;
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            [UnmanagedCallersOnly]
            private static int RemoveAtEnd__n(System.IntPtr pComThis)
            {
                try
                {
                    global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.RemoveAtEnd(
                        McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)));
                    
                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    return 0; //S_OK;
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            [UnmanagedCallersOnly]
            private static int Clear__n(System.IntPtr pComThis)
            {
                try
                {
                    global::System.Runtime.InteropServices.WindowsRuntime.IBindableVector_CCWAdapter.Clear(
                        McgMarshal.FastCast<global::System.Collections.IList>(McgMarshal.ThisPointerToTargetObject(pComThis)));
                    
                    DebugAnnotations.PreviousCallContainsUserCode();
                    
                    return 0; //S_OK;
                }
                catch (Exception unsafe_exception)
                {
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }
         }
    }
}
