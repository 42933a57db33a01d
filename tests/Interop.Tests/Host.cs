using System;
using System.Runtime.InteropServices;
using StandIn;

namespace Interop.Tests
{
    /// <summary>Wraps native stand-in vectors as the library's callers do, with McgMarshal.ComInterfaceToObject.</summary>
    internal static class Vectors
    {
        static Vectors()
        {
            Host.Attach(typeof(McgMarshal).Assembly);
        }

        /// <summary>A native vector holding <paramref name="items"/>, its RCW for <typeparamref name="TList"/>, and its pointer.</summary>
        internal static __ComObject Wrap<TList, T>(string signature, T[] items, out IntPtr native) where T : unmanaged
        {
            native = Host.CreateVector(signature, items);
            var rcw = (__ComObject)McgMarshal.ComInterfaceToObject(native, typeof(TList).TypeHandle);
            Host.Release(native); // the RCW holds its own references
            return rcw;
        }
    }
}
