/*
 * Bridges WinRT iterables and vector views with .NET in both directions. On the RCW side, Stubs
 * call native vtable slots by number and the Dispatcher classes implement the .NET interfaces over
 * them. Slot 6 is the first after the three IUnknown and three IInspectable slots, as the field
 * order of Vtbl shows. On the CCW side, Vtbl builds one native table shared by every element type.
 * Its First slot finds the closed IEnumerable__Impl<T>.First for the CCW's own T through
 * reflection and answers with a new IIterator<T> CCW.
 */
using System.Runtime.InteropServices;

using global::System;
using global::System.Collections.Generic;

namespace System.Collections.Generic
{
    // IEnumerable<T> as WinRT's IIterable<T>, and IReadOnlyList<T> as IVectorView<T>, of any element type, the
    // element crossing as McgElementMarshaller<T> makes it.
    public static class IEnumerable__Impl<T>
    {
        public static class Stubs
        {
            /// <summary>
            /// Calls slot 6 of the IEnumerable&lt;T&gt; interface through Stub_2, typed to return
            /// the IIterator&lt;T&gt; projection.
            /// </summary>
            public static global::Windows.Foundation.Collections.IIterator<T> First(__ComObject __this) { return __Interop.ForwardComStubs.Stub_2<global::System.Collections.Generic.IEnumerable<T>, global::Windows.Foundation.Collections.IIterator<T>>(__this, 6); }
        }

        internal abstract class Dispatcher : global::System.__ComObject, global::System.Collections.Generic.IEnumerable<T>
        {
            global::System.Collections.Generic.IEnumerator<T> global::System.Collections.Generic.IEnumerable<T>.GetEnumerator()
            {
                // The helper's result is cast to IEnumerator<T>; a result of any other type makes
                // this throw InvalidCastException.
                return (global::System.Collections.Generic.IEnumerator<T>)global::__Interop.McgHelpers.GetGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<T>).TypeHandle);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<T>).TypeHandle);
            }
        }

        /// <summary>The IIterator&lt;T&gt; CCW that the IIterable&lt;T&gt; CCW of a .NET IEnumerable&lt;T&gt; hands out.</summary>
        internal static IntPtr First(object enumerable)
        {
            // The cast throws InvalidCastException when the CCW's target is not an IEnumerable<T>
            // of this T; the Toolbox thunk becomes the object behind the new iterator.
            object iterator = __Interop.Toolbox.IEnumerableThunk<T>((global::System.Collections.Generic.IEnumerable<T>)enumerable);
            // The pointer handed back is the IIterator<T> interface of a CCW wrapping the thunk,
            // not of the enumerable itself.
            return McgMarshal.ObjectToComInterface(iterator, typeof(global::Windows.Foundation.Collections.IIterator<T>).TypeHandle);
        }
    }

    // The IIterable<T> CCW of a .NET IEnumerable<T>.
    public static class IEnumerable__Impl
    {
        internal struct Vtbl
        {
            private IntPtr pfnQueryInterface;
            private IntPtr pfnAddRef;
            private IntPtr pfnRelease;
            private IntPtr pfnGetIids;
            private IntPtr pfnGetRuntimeClassName;
            private IntPtr pfnGetTrustLevel;
            private IntPtr pfnFirst_;

            private static Vtbl s_staticVtable;
            /// <summary>
            /// Zero means the table is not built yet; after the first GetVtable call, the same
            /// pointer is returned on every call.
            /// </summary>
            private static IntPtr s_cachedVtable;

            internal static unsafe IntPtr GetVtable()
            {
                if (s_cachedVtable == IntPtr.Zero)
                {
                    // Only First__n's address is supplied here, typed as an unmanaged function
                    // taking the this pointer and the out slot.
                    s_cachedVtable = ComCallableObject.NewVtable(out s_staticVtable,
                        (IntPtr)(delegate* unmanaged<IntPtr, IntPtr*, int>)&First__n);
                }
                return s_cachedVtable;
            }

            [UnmanagedCallersOnly]
            private static unsafe int First__n(IntPtr pComThis, IntPtr* unsafe_returnValue__retval)
            {
                // FirstFor is resolved inside the lambda on each call, using the same pComThis, so
                // one native entry serves iterables of every element type.
                return ComCallableObject.Answer(pComThis, unsafe_returnValue__retval, (object enumerable) => FirstFor(pComThis)(enumerable));
            }

            /// <summary>IEnumerable__Impl&lt;T&gt;.First for the T of the IIterable&lt;T&gt; that <paramref name="pComThis"/> was handed out for.</summary>
            private static Func<object, IntPtr> FirstFor(IntPtr pComThis)
            {
                // The factory closes IEnumerable__Impl<> over the type's generic arguments and
                // binds its static non-public First. For example, a type with the argument string
                // yields IEnumerable__Impl<string>.First.
                return ComCallableObject.GetHandler<Func<object, IntPtr>>(pComThis, type =>
                    typeof(IEnumerable__Impl<>).MakeGenericType(type.GetGenericArguments()).GetMethod("First", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic).CreateDelegate<Func<object, IntPtr>>());
            }
        }
    }

    public static class IReadOnlyList__Impl<T>
    {
        public static class Stubs
        {
            public static unsafe T GetAt(__ComObject __this, uint index)
            {
                // The stack buffer holds exactly one native element, sized by the marshaller for
                // T. Read then converts it after the call has filled it.
                byte* item = stackalloc byte[McgElementMarshaller<T>.Size];
                // Slot 6 of the IReadOnlyList<T> interface takes the index and writes the element
                // into the buffer.
                __Interop.ComCallHelpers.Call(__this, typeof(global::System.Collections.Generic.IReadOnlyList<T>).TypeHandle, 6, index, item);
                DebugAnnotations.PreviousCallContainsUserCode();
                return McgElementMarshaller<T>.Read(item);
            }

            /// <summary>
            /// The element count comes from slot 7, the slot after GetAt.
            /// </summary>
            public static uint get_Size(__ComObject __this) { return __Interop.ForwardComStubs.Stub_5<global::System.Collections.Generic.IReadOnlyList<T>>(__this, 7); }
        }

        /// <summary>
        /// Deriving from the IEnumerable&lt;T&gt; Dispatcher gives this class its GetEnumerator
        /// implementations.
        /// </summary>
        internal abstract class Dispatcher : IEnumerable__Impl<T>.Dispatcher, global::System.Collections.Generic.IReadOnlyList<T>
        {
            T global::System.Collections.Generic.IReadOnlyList<T>.this[int index]
            {
                get
                {
                    // Negative indexes are rejected before the uint cast. Otherwise -1 would reach
                    // native code as 4294967295.
                    if (index < 0)
                        throw new global::System.ArgumentOutOfRangeException("index");
                    return Stubs.GetAt(this, (uint)index);
                }
            }

            int global::System.Collections.Generic.IReadOnlyCollection<T>.Count
            {
                // Count goes through McgHelpers with the IReadOnlyList<T> handle, not through
                // Stubs.get_Size directly.
                get { return global::__Interop.McgHelpers.GetReadOnlyCollectionCount(this, typeof(global::System.Collections.Generic.IReadOnlyList<T>).TypeHandle); }
            }
        }
    }
}
