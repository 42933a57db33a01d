/*
 * Adapts a COM-backed object to the .NET IStream interface. Dispatcher is an abstract __ComObject
 * that implements all eleven IStream methods explicitly and keeps no state. Each method forwards
 * itself and its arguments, in declaration order, to the matching method of the companion Stubs
 * class, then calls DebugAnnotations.PreviousCallContainsUserCode. Every method returns void, so
 * the annotation is always the last statement.
 */
using global::System;

namespace System.Runtime.InteropServices.ComTypes
{
    internal static partial class IStream__System_Private_Interop__Impl
    {
        /// <summary>
        /// This class adapts this interface to the IStream COM Interop interface.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Runtime.InteropServices.ComTypes.IStream
        {
            #region IStream overrides
            /// <summary>
            /// The buffer, the byte count cb and the raw pcbRead pointer go to the stub unchanged;
            /// nothing here writes through the pointer.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IStream.Read(byte[] pv, int cb, global::System.IntPtr pcbRead)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.Read(this, pv, cb, pcbRead);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// Write mirrors Read: the buffer, count and raw pcbWritten pointer are passed on as
            /// given.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IStream.Write(byte[] pv, int cb, global::System.IntPtr pcbWritten)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.Write(this, pv, cb, pcbWritten);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The signed offset, the origin code and the new-position pointer are all passed
            /// through without checks.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IStream.Seek(long dlibMove, int dwOrigin, global::System.IntPtr plibNewPosition)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.Seek(this, dlibMove, dwOrigin, plibNewPosition);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IStream.SetSize(long libNewSize)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.SetSize(this, libNewSize);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The target stream is another IStream, and both count pointers stay raw IntPtr values
            /// at this layer.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IStream.CopyTo(global::System.Runtime.InteropServices.ComTypes.IStream pstm, long cb, global::System.IntPtr pcbRead, global::System.IntPtr pcbWritten)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.CopyTo(this, pstm, cb, pcbRead, pcbWritten);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// grfCommitFlags is forwarded as a plain int.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IStream.Commit(int grfCommitFlags)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.Commit(this, grfCommitFlags);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IStream.Revert()
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.Revert(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// LockRegion and UnlockRegion share a signature, offset, length and lock type, and
            /// differ only in which stub method they call.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IStream.LockRegion(long libOffset, long cb, int dwLockType)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.LockRegion(this, libOffset, cb, dwLockType);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IStream.UnlockRegion(long libOffset, long cb, int dwLockType)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.UnlockRegion(this, libOffset, cb, dwLockType);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// STATSTG is an out struct assigned by the stub; grfStatFlag follows it in the same
            /// order as the interface.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IStream.Stat(out global::System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.Stat(this, out pstatstg, grfStatFlag);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The cloned stream is assigned by Stubs.Clone through the out argument before a
            /// normal return.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IStream.Clone(out global::System.Runtime.InteropServices.ComTypes.IStream ppstm)
            {
                global::System.Runtime.InteropServices.ComTypes.IStream__System_Private_Interop__Impl.Stubs.Clone(this, out ppstm);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            #endregion // End of IStream overrides
        }
    }
}
