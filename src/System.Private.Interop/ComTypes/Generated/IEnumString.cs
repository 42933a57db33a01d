/*
 * Adapts a COM-backed object to the .NET IEnumString interface. Dispatcher is an abstract
 * __ComObject that implements Next, Skip, Reset and Clone explicitly. Each one forwards to the
 * method of the same name in the companion Stubs class, passing itself first, and then calls
 * DebugAnnotations.PreviousCallContainsUserCode.
 */
using global::System;

namespace System.Runtime.InteropServices.ComTypes
{
    internal static partial class IEnumString__System_Private_Interop__Impl
    {
        /// <summary>
        /// This class adapts this interface to the IEnumString COM Interop interface.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Runtime.InteropServices.ComTypes.IEnumString
        {
            #region IEnumString overrides
            /// <summary>
            /// The string[] buffer and the pceltFetched pointer go to the stub as given; this layer
            /// neither sizes nor reads them.
            /// </summary>
            int global::System.Runtime.InteropServices.ComTypes.IEnumString.Next(int celt, string[] rgelt, global::System.IntPtr pceltFetched)
            {
                int ret = global::System.Runtime.InteropServices.ComTypes.IEnumString__System_Private_Interop__Impl.Stubs.Next(this, celt, rgelt, pceltFetched);
                // The annotation sits between the stub call and the return; returning the stub
                // call directly would skip it.
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            int global::System.Runtime.InteropServices.ComTypes.IEnumString.Skip(int celt)
            {
                int ret = global::System.Runtime.InteropServices.ComTypes.IEnumString__System_Private_Interop__Impl.Stubs.Skip(this, celt);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            void global::System.Runtime.InteropServices.ComTypes.IEnumString.Reset()
            {
                global::System.Runtime.InteropServices.ComTypes.IEnumString__System_Private_Interop__Impl.Stubs.Reset(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The out argument is assigned by Stubs.Clone, so it is set whenever this method
            /// returns normally.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IEnumString.Clone(out global::System.Runtime.InteropServices.ComTypes.IEnumString ppenum)
            {
                global::System.Runtime.InteropServices.ComTypes.IEnumString__System_Private_Interop__Impl.Stubs.Clone(this, out ppenum);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            #endregion // End of IEnumString overrides
        }
    }
}
