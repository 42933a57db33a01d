/*
 * Adapts a COM-backed object to the .NET IMoniker interface. Dispatcher is an abstract __ComObject
 * with an explicit implementation of every IMoniker method and no fields. Each method passes
 * itself, then its own arguments in declaration order, to the matching method of the companion
 * Stubs class. It then calls DebugAnnotations.PreviousCallContainsUserCode. Methods with an int
 * result store it in a local first, so the annotation runs before the return; ref and out
 * parameters are passed straight through, so the stub's writes reach the caller.
 */
using global::System;

namespace System.Runtime.InteropServices.ComTypes
{
    internal static partial class IMoniker__System_Private_Interop__Impl
    {
        /// <summary>
        /// This class adapts this interface to the IMoniker COM Interop interface.
        /// </summary>
        internal abstract class Dispatcher : global::System.__ComObject, global::System.Runtime.InteropServices.ComTypes.IMoniker
        {
            #region IMoniker overrides
            /// <summary>
            /// The Guid is an out argument of the stub, so the class id is assigned there, not
            /// here.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.GetClassID(out global::System.Guid pClassID)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.GetClassID(this, out pClassID);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The int from the stub is returned unchanged, not turned into a bool or an exception.
            /// </summary>
            int global::System.Runtime.InteropServices.ComTypes.IMoniker.IsDirty()
            {
                int ret = global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.IsDirty(this);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            /// <summary>
            /// Load takes an IStream, the same interface the IStream Dispatcher in this document
            /// implements.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.Load(global::System.Runtime.InteropServices.ComTypes.IStream pStm)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.Load(this, pStm);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// fClearDirty is passed through with the stream; whatever it changes is decided past
            /// the stub, not in this method.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.Save(global::System.Runtime.InteropServices.ComTypes.IStream pStm, bool fClearDirty)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.Save(this, pStm, fClearDirty);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The out long is filled by the stub and reaches the caller unchanged.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.GetSizeMax(out long pcbSize)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.GetSizeMax(this, out pcbSize);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// riidResult is passed by ref, so the stub reads the caller's Guid and any write to it
            /// is seen by the caller; the bound object comes back untyped through ppvResult.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.BindToObject(global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, ref global::System.Guid riidResult, out object ppvResult)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.BindToObject(this, pbc, pmkToLeft, ref riidResult, out ppvResult);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// This has the same shape as BindToObject: a ref Guid plus an out object, passed
            /// straight through.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.BindToStorage(global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, ref global::System.Guid riid, out object ppvObj)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.BindToStorage(this, pbc, pmkToLeft, ref riid, out ppvObj);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// ppmkToLeft is ref, so the stub can both read and replace the caller's moniker, while
            /// ppmkReduced is out only.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.Reduce(global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, int dwReduceHowFar, ref global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkToLeft, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkReduced)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.Reduce(this, pbc, dwReduceHowFar, ref ppmkToLeft, out ppmkReduced);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The composite moniker comes back through the out argument; fOnlyIfNotGeneric is
            /// forwarded as a plain bool.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.ComposeWith(global::System.Runtime.InteropServices.ComTypes.IMoniker pmkRight, bool fOnlyIfNotGeneric, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkComposite)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.ComposeWith(this, pmkRight, fOnlyIfNotGeneric, out ppmkComposite);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The enumerator comes back typed as IEnumMoniker, the interface the IEnumMoniker
            /// Dispatcher in this document implements.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.Enum(bool fForward, out global::System.Runtime.InteropServices.ComTypes.IEnumMoniker ppenumMoniker)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.Enum(this, fForward, out ppenumMoniker);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// As with IsDirty, the raw int result is handed back without interpretation.
            /// </summary>
            int global::System.Runtime.InteropServices.ComTypes.IMoniker.IsEqual(global::System.Runtime.InteropServices.ComTypes.IMoniker pmkOtherMoniker)
            {
                int ret = global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.IsEqual(this, pmkOtherMoniker);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            /// <summary>
            /// The hash is an out int filled by the stub.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.Hash(out int pdwHash)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.Hash(this, out pdwHash);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The three moniker arguments are forwarded in order, and the stub's int is returned
            /// as is.
            /// </summary>
            int global::System.Runtime.InteropServices.ComTypes.IMoniker.IsRunning(global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkNewlyRunning)
            {
                int ret = global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.IsRunning(this, pbc, pmkToLeft, pmkNewlyRunning);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            /// <summary>
            /// The FILETIME struct is an out argument, assigned by the stub.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.GetTimeOfLastChange(global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, out global::System.Runtime.InteropServices.ComTypes.FILETIME pFileTime)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.GetTimeOfLastChange(this, pbc, pmkToLeft, out pFileTime);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// Inverse, CommonPrefixWith and RelativePathTo each return a moniker only through an
            /// out argument.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.Inverse(out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmk)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.Inverse(this, out ppmk);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IMoniker.CommonPrefixWith(global::System.Runtime.InteropServices.ComTypes.IMoniker pmkOther, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkPrefix)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.CommonPrefixWith(this, pmkOther, out ppmkPrefix);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            void global::System.Runtime.InteropServices.ComTypes.IMoniker.RelativePathTo(global::System.Runtime.InteropServices.ComTypes.IMoniker pmkOther, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkRelPath)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.RelativePathTo(this, pmkOther, out ppmkRelPath);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The display name comes back through an out string from the stub.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.GetDisplayName(global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, out string ppszDisplayName)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.GetDisplayName(this, pbc, pmkToLeft, out ppszDisplayName);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// This is the only method with two out parameters: the stub assigns both pchEaten and
            /// ppmkOut.
            /// </summary>
            void global::System.Runtime.InteropServices.ComTypes.IMoniker.ParseDisplayName(global::System.Runtime.InteropServices.ComTypes.IBindCtx pbc, global::System.Runtime.InteropServices.ComTypes.IMoniker pmkToLeft, string pszDisplayName, out int pchEaten, out global::System.Runtime.InteropServices.ComTypes.IMoniker ppmkOut)
            {
                global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.ParseDisplayName(this, pbc, pmkToLeft, pszDisplayName, out pchEaten, out ppmkOut);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
            }

            /// <summary>
            /// The method returns an int and also sets pdwMksys through the out argument; both come
            /// from the one stub call.
            /// </summary>
            int global::System.Runtime.InteropServices.ComTypes.IMoniker.IsSystemMoniker(out int pdwMksys)
            {
                int ret = global::System.Runtime.InteropServices.ComTypes.IMoniker__System_Private_Interop__Impl.Stubs.IsSystemMoniker(this, out pdwMksys);
                global::System.Runtime.InteropServices.DebugAnnotations.PreviousCallContainsUserCode();
                return ret;
            }

            #endregion // End of IMoniker overrides
        }
    }
}
