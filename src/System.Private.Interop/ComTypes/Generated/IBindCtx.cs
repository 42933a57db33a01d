/*
 * Forwards every IBindCtx call made on a COM-backed object to the matching method of the Stubs
 * helper, passing this object first and the caller's arguments unchanged. Each method calls its
 * stub, then DebugAnnotations.PreviousCallContainsUserCode, and only then returns. A value from
 * the stub is therefore held until the annotation call has run. If a stub throws, the annotation
 * call is skipped and the exception reaches the caller. Dispatcher is abstract and holds no
 * fields, so all state lives in the COM object behind it.
 */
using global::System;

namespace System.Runtime.InteropServices.ComTypes
{
    internal static partial class IBindCtx__System_Private_Interop__Impl
    {
        /// <summary>
        /// This class adapts this interface to the IBindCtx COM Interop interface.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Runtime.InteropServices.ComTypes.IBindCtx
        {
            #region IBindCtx overrides
            /// <summary>
            /// All members are explicit interface implementations, reachable only through an
            /// IBindCtx reference and not through the Dispatcher type.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.RegisterObjectBound(object punk)
            {
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.RegisterObjectBound(this, punk);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.RevokeObjectBound(object punk)
            {
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.RevokeObjectBound(this, punk);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.ReleaseBoundObjects()
            {
                // No arguments besides this object are passed, so the stub works only on whatever
                // the object behind it has registered.
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.ReleaseBoundObjects(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.SetBindOptions(ref global::System.Runtime.InteropServices.ComTypes.BIND_OPTS pbindopts)
            {
                // BIND_OPTS is passed by reference, so whatever the stub writes into the structure
                // is seen by the caller after this method returns.
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.SetBindOptions(this, ref pbindopts);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.GetBindOptions(ref global::System.Runtime.InteropServices.ComTypes.BIND_OPTS pbindopts)
            {
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.GetBindOptions(this, ref pbindopts);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.GetRunningObjectTable(out global::System.Runtime.InteropServices.ComTypes.IRunningObjectTable pprot)
            {
                // The stub assigns the out parameter before the annotation call runs. The caller
                // gets exactly the table the stub produced.
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.GetRunningObjectTable(this, out pprot);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.RegisterObjectParam(string pszKey, object punk)
            {
                // The key string and the object are passed on as given. Any check of the key is
                // left to the stub.
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.RegisterObjectParam(this, pszKey, punk);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.GetObjectParam(string pszKey, out object ppunk)
            {
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.GetObjectParam(this, pszKey, out ppunk);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IBindCtx.EnumObjectParam(out global::System.Runtime.InteropServices.ComTypes.IEnumString ppenum)
            {
                global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.EnumObjectParam(this, out ppenum);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            int global::System.Runtime.InteropServices.ComTypes.IBindCtx.RevokeObjectParam(string pszKey)
            {
                // This is the only IBindCtx member here with a result. The stub's int is kept in
                // ret so the annotation call can run first; it is then returned unchanged.
                int ret = global::System.Runtime.InteropServices.ComTypes.IBindCtx__System_Private_Interop__Impl.Stubs.RevokeObjectParam(this, pszKey);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            #endregion // End of IBindCtx overrides
        }
    }
}
