/*
 * Bridges WinRT IIterator<T> in both directions. For an RCW, Stubs call native slots 6 to 9
 * (Current, HasCurrent, MoveNext, GetMany) and convert elements with McgElementMarshaller<T>, and
 * Dispatcher maps the .NET projection onto them. For a CCW, the four unmanaged entry points in
 * Vtbl get a Thunks object for the element type through Thunks.For. That object calls the Toolbox
 * thunk on the target object and writes the results into the native caller's memory.
 * get_Current__n and GetMany__n turn exceptions into HRESULTs themselves; the other two entry
 * points go through ComCallableObject.Answer.
 */
using System.Runtime.InteropServices;

using global::System;
using global::System.Collections.Generic;

namespace Windows.Foundation.Collections
{
    // IIterator<T> of any element type, its element crossing as McgElementMarshaller<T> makes it.
    public static class IIterator__Impl<T>
    {
        public static class Stubs
        {
            public static unsafe T get_Current(__ComObject __this)
            {
                // One element's worth of stack memory, sized by the marshaller, receives the
                // native value before Read converts it to T.
                byte* item = stackalloc byte[McgElementMarshaller<T>.Size];
                // Slot 6 of IIterator<T> writes the current element into the buffer.
                __Interop.ComCallHelpers.Call(__this, typeof(global::Windows.Foundation.Collections.IIterator<T>).TypeHandle, 6, item);
                DebugAnnotations.PreviousCallContainsUserCode();
                return McgElementMarshaller<T>.Read(item);
            }

            /// <summary>
            /// HasCurrent is slot 7 and MoveNext is slot 8, both returning bool through Stub_12.
            /// </summary>
            public static bool get_HasCurrent(__ComObject __this) { return __Interop.ForwardComStubs.Stub_12<global::Windows.Foundation.Collections.IIterator<T>>(__this, 7); }

            public static bool MoveNext(__ComObject __this) { return __Interop.ForwardComStubs.Stub_12<global::Windows.Foundation.Collections.IIterator<T>>(__this, 8); }

            public static unsafe uint GetMany(__ComObject __this, T[] items)
            {
                int size = McgElementMarshaller<T>.Size;
                // The size is computed in long so the product cannot overflow int, and the buffer
                // is zeroed. For example, 10 items of 8 bytes request 81 bytes; an empty array
                // still requests 1 byte rather than 0.
                byte* buffer = (byte*)__Interop.McgHelpers.CoTaskMemAllocAndZeroMemory((IntPtr)((long)items.Length * size + 1));
                try
                {
                    uint actual;
                    // Slot 9 receives the capacity, the buffer and the address of the local count,
                    // which the native side sets.
                    __Interop.ComCallHelpers.Call(__this, typeof(global::Windows.Foundation.Collections.IIterator<T>).TypeHandle, 9, (uint)items.Length, buffer, &actual);
                    DebugAnnotations.PreviousCallContainsUserCode();
                    // Only the first actual elements are converted; slots of items beyond that
                    // keep their earlier values.
                    for (int i = 0; i < actual; i++)
                        items[i] = McgElementMarshaller<T>.Read(buffer + i * size);
                    return actual;
                }
                finally
                {
                    // Runs even when the call or a Read throws, so the buffer is not leaked.
                    ExternalInterop.CoTaskMemFree(buffer);
                }
            }
        }

        /// <summary>
        /// Each member forwards straight to Stubs with this RCW.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::Windows.Foundation.Collections.IIterator<T>
        {
            T global::Windows.Foundation.Collections.IIterator<T>.Current
            {
                get { return Stubs.get_Current(this); }
            }

            bool global::Windows.Foundation.Collections.IIterator<T>.HasCurrent
            {
                get { return Stubs.get_HasCurrent(this); }
            }

            bool global::Windows.Foundation.Collections.IIterator<T>.MoveNext()
            {
                return Stubs.MoveNext(this);
            }

            uint global::Windows.Foundation.Collections.IIterator<T>.GetMany(T[] items)
            {
                return Stubs.GetMany(this, items);
            }
        }
    }

    // The IIterator<T> CCW of a .NET IIterator<T> (what Toolbox.IEnumerableThunk gives): its slots reach the
    // Toolbox thunk for the element type, IIteratorThunk for a reference type and IIteratorBlittableThunk for a value type.
    public static class IIterator__Impl
    {
        internal abstract unsafe class Thunks
        {
            /// <summary>
            /// Each operation takes the CCW's target object and raw native memory, so callers stay
            /// independent of T. One subclass handles reference element types and one handles value
            /// types.
            /// </summary>
            internal abstract void GetCurrent(object it, void* item);
            internal abstract bool HasCurrent(object it);
            internal abstract bool MoveNext(object it);
            internal abstract uint GetMany(object it, uint capacity, void* items);

            internal static Thunks For(IntPtr pComThis)
            {
                // For example, an element type of int gives BlittableThunks<int>, and string gives
                // ReferenceThunks<string>. The instance is created by reflection from the type's
                // first generic argument.
                return ComCallableObject.GetHandler<Thunks>(pComThis, type =>
                {
                    Type element = type.GetGenericArguments()[0];
                    return (Thunks)Activator.CreateInstance((element.IsValueType ? typeof(BlittableThunks<>) : typeof(ReferenceThunks<>)).MakeGenericType(element));
                });
            }
        }

        private sealed unsafe class ReferenceThunks<T> : Thunks where T : class
        {
            /// <summary>
            /// Casts the target to IIterator&lt;T&gt;; the item travels as a boxed object by
            /// reference, with len as an extra input.
            /// </summary>
            private static int Call(object it, Toolbox.IIterator_Oper oper, ref object item, int len)
            {
                return __Interop.Toolbox.IIteratorThunk<T>((global::Windows.Foundation.Collections.IIterator<T>)it, oper, ref item, len);
            }

            internal override void GetCurrent(object it, void* item)
            {
                object current = null;
                Call(it, Toolbox.IIterator_Oper.GetCurrent, ref current, 0);
                // The thunk's object result is cast to T before the marshaller writes it into the
                // native slot.
                McgElementMarshaller<T>.Write((T)current, item);
            }

            internal override bool HasCurrent(object it)
            {
                object unused = null;
                return Call(it, Toolbox.IIterator_Oper.HasCurrent, ref unused, 0) == Toolbox.S_FALSE;
            }

            internal override bool MoveNext(object it)
            {
                object unused = null;
                return Call(it, Toolbox.IIterator_Oper.MoveNext, ref unused, 0) == Toolbox.S_FALSE;
            }

            internal override uint GetMany(object it, uint capacity, void* items)
            {
                object many = null;
                // The thunk returns the element count and sets many to an array of T, which is
                // read as T[].
                int count = Call(it, Toolbox.IIterator_Oper.GetMany, ref many, (int)capacity);
                for (int i = 0; i < count; i++)
                    McgElementMarshaller<T>.Write(((T[])many)[i], (byte*)items + i * McgElementMarshaller<T>.Size);
                return (uint)count;
            }
        }

        private sealed unsafe class BlittableThunks<T> : Thunks where T : struct
        {
            private static global::System.Array Call(object it, Toolbox.IIterator_Oper oper, ref T item, ref int len)
            {
                // Unlike the reference path, the item is passed as a T by reference, and len is
                // both input and output.
                return __Interop.Toolbox.IIteratorBlittableThunk<T>((global::Windows.Foundation.Collections.IIterator<T>)it, oper, ref item, ref len);
            }

            internal override void GetCurrent(object it, void* item)
            {
                T current = default(T);
                int len = 0;
                Call(it, Toolbox.IIterator_Oper.GetCurrent, ref current, ref len);
                McgElementMarshaller<T>.Write(current, item);
            }

            internal override bool HasCurrent(object it)
            {
                T unused = default(T);
                int len = 0;
                Call(it, Toolbox.IIterator_Oper.HasCurrent, ref unused, ref len);
                // The flag comes back through len: nonzero means true.
                return len != 0;
            }

            internal override bool MoveNext(object it)
            {
                T unused = default(T);
                int len = 0;
                Call(it, Toolbox.IIterator_Oper.MoveNext, ref unused, ref len);
                return len != 0;
            }

            internal override uint GetMany(object it, uint capacity, void* items)
            {
                T unused = default(T);
                // len goes in as the capacity and comes back as the number of elements in the
                // returned array. For example, a capacity of 16 with 3 remaining items gives len
                // 3, and 3 is returned.
                int len = (int)capacity;
                T[] many = (T[])Call(it, Toolbox.IIterator_Oper.GetMany, ref unused, ref len);
                for (int i = 0; i < len; i++)
                    McgElementMarshaller<T>.Write(many[i], (byte*)items + i * McgElementMarshaller<T>.Size);
                return (uint)len;
            }
        }

        internal struct Vtbl
        {
            private IntPtr pfnQueryInterface;
            private IntPtr pfnAddRef;
            private IntPtr pfnRelease;
            private IntPtr pfnGetIids;
            private IntPtr pfnGetRuntimeClassName;
            private IntPtr pfnGetTrustLevel;
            private IntPtr pfnget_Current_;
            private IntPtr pfnget_HasCurrent_;
            private IntPtr pfnMoveNext_;
            private IntPtr pfnGetMany_;

            private static Vtbl s_staticVtable;
            /// <summary>
            /// Built on first use, like the IIterable vtable, and shared by every element type.
            /// </summary>
            private static IntPtr s_cachedVtable;

            internal static unsafe IntPtr GetVtable()
            {
                if (s_cachedVtable == IntPtr.Zero)
                {
                    // The four entries are given in Vtbl field order after the six standard slots:
                    // get_Current, get_HasCurrent, MoveNext, GetMany.
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (IntPtr)(delegate* unmanaged<IntPtr, void*, int>)&get_Current__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, byte*, int>)&get_HasCurrent__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, byte*, int>)&MoveNext__n,
                        (IntPtr)(delegate* unmanaged<IntPtr, uint, void*, uint*, int>)&GetMany__n);
                }
                return s_cachedVtable;
            }

            [UnmanagedCallersOnly]
            private static unsafe int get_Current__n(IntPtr pComThis, void* unsafe_current)
            {
                try
                {
                    // The handler is looked up per call from the CCW pointer, and the target
                    // object is recovered from that same pointer.
                    Thunks.For(pComThis).GetCurrent(McgMarshal.ThisPointerToTargetObject(pComThis), unsafe_current);
                    DebugAnnotations.PreviousCallContainsUserCode();
                    return 0; //S_OK
                }
                catch (Exception unsafe_exception)
                {
                    // On failure the method returns a WinRT HRESULT for the exception; it writes
                    // nothing to unsafe_current itself.
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }

            [UnmanagedCallersOnly]
            private static unsafe int get_HasCurrent__n(IntPtr pComThis, byte* unsafe_hasCurrent)
            {
                // The bool crosses as one byte, 1 or 0, written to the caller's out pointer.
                return ComCallableObject.Answer(pComThis, unsafe_hasCurrent, (object it) => Thunks.For(pComThis).HasCurrent(it) ? (byte)1 : (byte)0);
            }

            [UnmanagedCallersOnly]
            private static unsafe int MoveNext__n(IntPtr pComThis, byte* unsafe_hasCurrent)
            {
                // MoveNext reports whether there is a current element after the move, through the
                // same kind of out byte.
                return ComCallableObject.Answer(pComThis, unsafe_hasCurrent, (object it) => Thunks.For(pComThis).MoveNext(it) ? (byte)1 : (byte)0);
            }

            [UnmanagedCallersOnly]
            private static unsafe int GetMany__n(IntPtr pComThis, uint capacity, void* unsafe_items, uint* unsafe_actual)
            {
                // The count comes from the thunk on success. On failure, *unsafe_actual is set to
                // 0 before the HRESULT is returned, so the caller sees no items counted.
                try
                {
                    *unsafe_actual = Thunks.For(pComThis).GetMany(McgMarshal.ThisPointerToTargetObject(pComThis), capacity, unsafe_items);
                    DebugAnnotations.PreviousCallContainsUserCode();
                    return 0; //S_OK
                }
                catch (Exception unsafe_exception)
                {
                    *unsafe_actual = 0;
                    return McgMarshal.GetHRForExceptionWinRT(unsafe_exception);
                }
            }
        }
    }
}
