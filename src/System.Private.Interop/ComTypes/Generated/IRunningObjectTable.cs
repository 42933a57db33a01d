/*
 * Exposes a COM object as the .NET IRunningObjectTable interface by forwarding each of its seven
 * members to the Stubs helper, with this object as the first argument. Methods with an int result
 * store it before calling DebugAnnotations.PreviousCallContainsUserCode and return it unchanged.
 * Out and ref arguments are filled by the stub itself. The class holds no data and is abstract, so
 * a concrete COM wrapper must derive from it.
 */
using global::System;

namespace System.Runtime.InteropServices.ComTypes
{
    internal static partial class IRunningObjectTable__System_Private_Interop__Impl
    {
        /// <summary>
        /// This class adapts this interface to the IRunningObjectTable COM Interop interface.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable
        {
            #region IRunningObjectTable overrides
            /// <summary>
            /// Callable only through an IRunningObjectTable reference, since it is an explicit
            /// interface implementation.
            /// </summary>
            int global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable.Register(int grfFlags, object punkObject, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkObjectName)
            {
                // Register returns the value that identifies this registration. Callers later pass
                // that same value to Revoke and NoteChangeTime as dwRegister.
                int ret = global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable__System_Private_Interop__Impl.Stubs.Register(this, grfFlags, punkObject, pmkObjectName);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            void global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable.Revoke(int dwRegister)
            {
                // dwRegister goes to the stub unchanged. Nothing here checks that it came from an
                // earlier Register call.
                global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable__System_Private_Interop__Impl.Stubs.Revoke(this, dwRegister);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            int global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable.IsRunning(global::System.Runtime.InteropServices.ComTypes.IMoniker pmkObjectName)
            {
                int ret = global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable__System_Private_Interop__Impl.Stubs.IsRunning(this, pmkObjectName);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            int global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable.GetObject(global::System.Runtime.InteropServices.ComTypes.IMoniker pmkObjectName, out object ppunkObject)
            {
                // The stub both fills ppunkObject and supplies the int result; neither is checked
                // or altered here.
                int ret = global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable__System_Private_Interop__Impl.Stubs.GetObject(this, pmkObjectName, out ppunkObject);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            void global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable.NoteChangeTime(int dwRegister, ref global::System.Runtime.InteropServices.ComTypes.FILETIME pfiletime)
            {
                // FILETIME is passed by reference, so the stub receives the caller's structure and
                // any change it makes is visible to the caller.
                global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable__System_Private_Interop__Impl.Stubs.NoteChangeTime(this, dwRegister, ref pfiletime);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            int global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable.GetTimeOfLastChange(global::System.Runtime.InteropServices.ComTypes.IMoniker pmkObjectName, out global::System.Runtime.InteropServices.ComTypes.FILETIME pfiletime)
            {
                // The out FILETIME is assigned by the stub. The int status travels back separately
                // through ret.
                int ret = global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable__System_Private_Interop__Impl.Stubs.GetTimeOfLastChange(this, pmkObjectName, out pfiletime);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            void global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable.EnumRunning(out global::System.Runtime.InteropServices.ComTypes.IEnumMoniker ppenumMoniker)
            {
                // EnumRunning returns nothing directly; the enumerator comes back only through the
                // out parameter assigned by the stub.
                global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable__System_Private_Interop__Impl.Stubs.EnumRunning(this, out ppenumMoniker);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            #endregion // End of IRunningObjectTable overrides
        }
    }
}
