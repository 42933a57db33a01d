/*
 * Lets a COM-backed object serve as the .NET IEnumMoniker interface. Dispatcher derives from
 * __ComObject and implements each of the four enumerator methods explicitly. Each method passes
 * itself as the first argument to the matching method of the companion Stubs class, then calls
 * DebugAnnotations.PreviousCallContainsUserCode. The class is abstract and keeps no state of its
 * own.
 */
using global::System;

namespace System.Runtime.InteropServices.ComTypes
{
    internal static partial class IEnumMoniker__System_Private_Interop__Impl
    {
        /// <summary>
        /// This class adapts this interface to the IEnumMoniker COM Interop interface.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Runtime.InteropServices.ComTypes.IEnumMoniker
        {
            #region IEnumMoniker overrides
            /// <summary>
            /// Because the implementation is explicit, Next is reachable only through an
            /// IEnumMoniker reference; rgelt and the raw pceltFetched pointer are handed on
            /// untouched.
            /// </summary>
            int global::System.Runtime.InteropServices.ComTypes.IEnumMoniker.Next(int celt, global::System.Runtime.InteropServices.ComTypes.IMoniker[] rgelt, global::System.IntPtr pceltFetched)
            {
                // The result is held in ret so the annotation can run after the stub call and
                // before the return.
                int ret = global::System.Runtime.InteropServices.ComTypes.IEnumMoniker__System_Private_Interop__Impl.Stubs.Next(this, celt, rgelt, pceltFetched);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            int global::System.Runtime.InteropServices.ComTypes.IEnumMoniker.Skip(int celt)
            {
                int ret = global::System.Runtime.InteropServices.ComTypes.IEnumMoniker__System_Private_Interop__Impl.Stubs.Skip(this, celt);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            void global::System.Runtime.InteropServices.ComTypes.IEnumMoniker.Reset()
            {
                global::System.Runtime.InteropServices.ComTypes.IEnumMoniker__System_Private_Interop__Impl.Stubs.Reset(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// ppenum is an out argument of Stubs.Clone, so it is assigned there before this method
            /// returns normally.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IEnumMoniker.Clone(out global::System.Runtime.InteropServices.ComTypes.IEnumMoniker ppenum)
            {
                global::System.Runtime.InteropServices.ComTypes.IEnumMoniker__System_Private_Interop__Impl.Stubs.Clone(this, out ppenum);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            #endregion // End of IEnumMoniker overrides
        }
    }
}
