/*
 * Presents a COM object as a read-only .NET collection whose items are character sequences,
 * passing every member on to McgHelpers together with this object. Enumeration, both generic and
 * non-generic, uses the type handle of IEnumerable<IEnumerable<char>>. Count uses the handle of
 * IReadOnlyList<IEnumerable<char>>, so the helper reads the count through the list interface.
 * Nothing is stored in the class; Dispatcher is abstract and only serves as a base for a concrete
 * COM wrapper.
 */
using global::System;

namespace System.Collections.Generic
{
    // This is a helper class for static methods
    // It doesn't contain any actual data
    public static class IReadOnlyList_A__scg_IEnumerable_A_char_V__V___Impl
    {
        /// <summary>
        /// Every member is an explicit interface implementation, so callers reach it only through
        /// an IReadOnlyCollection or IEnumerable reference, never through the Dispatcher type
        /// itself.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Collections.Generic.IReadOnlyCollection<global::System.Collections.Generic.IEnumerable<char>>
        {
            global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.IEnumerable<char>> global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.IEnumerable<char>>.GetEnumerator()
            {
                // just to get the type handle without active reflection
                global::System.RuntimeTypeHandle elementTypeHandleDummy = typeof(global::System.Runtime.InteropServices.WindowsRuntime.IIterableSharedReferenceTypesDynamicAdapter<global::System.Collections.Generic.IEnumerable<char>>).TypeHandle;
                // The object from the helper is cast to IEnumerator<IEnumerable<char>>. A result
                // of any other type makes the cast throw InvalidCastException.
                return (global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.IEnumerable<char>>)global::__Interop.McgHelpers.GetGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.IEnumerable<char>>).TypeHandle);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                // The same IEnumerable<IEnumerable<char>> handle is used as in the generic form,
                // so both enumerators go through one interface.
                return global::__Interop.McgHelpers.GetNonGenericEnumerator(this, typeof(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.IEnumerable<char>>).TypeHandle);
            }

            #region IReadOnlyCollection<IEnumerable<Char>> overrides
            int global::System.Collections.Generic.IReadOnlyCollection<global::System.Collections.Generic.IEnumerable<char>>.Count
            {
                get 
                {
                    // just to get the type handle without active reflection
                    global::System.RuntimeTypeHandle elementTypeHandleDummy = typeof(global::System.Runtime.InteropServices.WindowsRuntime.IVectorViewSharedReferenceTypesDynamicAdapter<global::System.Collections.Generic.IEnumerable<char>>).TypeHandle;
                    return global::__Interop.McgHelpers.GetReadOnlyCollectionCount(this, typeof(global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IEnumerable<char>>).TypeHandle); 
                }
            }

            #endregion // End of IReadOnlyCollection<IEnumerable<Char>> overrides
        }
    }
}
