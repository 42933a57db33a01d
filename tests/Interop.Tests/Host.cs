using System;
using System.Runtime.InteropServices;
using StandIn;

namespace Interop.Tests
{
    /// <summary>Wraps native stand-in objects as the library's callers do, with McgMarshal.ComInterfaceToObject.</summary>
    internal static class Rcws
    {
        static Rcws()
        {
            Host.Attach(typeof(McgMarshal).Assembly);
        }

        /// <summary>A native vector holding <paramref name="items"/>, its RCW for <typeparamref name="TList"/>, and its pointer.</summary>
        internal static __ComObject Wrap<TList, T>(string signature, T[] items, out IntPtr native) where T : unmanaged
        {
            // The caller gets native only for identification; its reference is already released by
            // Wrap.
            native = Host.CreateVector(signature, items);
            return Wrap<__ComObject, TList>(native);
        }

        /// <summary>The RCW of a host object for <typeparamref name="TInterface"/>, used as <typeparamref name="T"/>;
        /// the host's reference is dropped (the RCW holds its own).</summary>
        internal static T Wrap<T, TInterface>(IntPtr native)
        {
            var rcw = (T)McgMarshal.ComInterfaceToObject(native, typeof(TInterface).TypeHandle);
            // The release comes after the RCW exists. Releasing first could free the object before
            // the RCW holds its reference.
            Host.Release(native);
            return rcw;
        }

        internal static T Wrap<T>(IntPtr native) => Wrap<T, T>(native);
    }
}
