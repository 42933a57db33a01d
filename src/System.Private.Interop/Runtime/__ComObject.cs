using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;

namespace System
{
    /// <summary>
    /// The RCW: owns one reference to the native object's IUnknown (its identity) and caches the
    /// interface pointers asked for, per interface type; releases them when finalized.
    /// </summary>
    public unsafe class __ComObject
    {
        internal IntPtr m_pIdentity;
        private readonly Dictionary<RuntimeTypeHandle, IntPtr> m_interfaces = new Dictionary<RuntimeTypeHandle, IntPtr>();

        /// <summary>Takes over the caller's reference on <paramref name="pIdentity"/>.</summary>
        internal void Attach(IntPtr pIdentity)
        {
            m_pIdentity = pIdentity;
        }

        /// <summary>The native pointer for <paramref name="interfaceType"/>, owned by this RCW (not AddRef'd for the caller).</summary>
        internal IntPtr GetInterfacePointer(RuntimeTypeHandle interfaceType)
        {
            lock (m_interfaces)
            {
                IntPtr p;
                if (m_interfaces.TryGetValue(interfaceType, out p))
                    return p;
                if (m_pIdentity == IntPtr.Zero)
                    throw new InvalidComObjectException();
                Guid iid = McgTypeTable.GetIid(interfaceType);
                int hr = McgMarshal.QueryInterface(m_pIdentity, ref iid, out p);
                if (hr < 0)
                    throw new InvalidCastException(SR_CastFailed(interfaceType), hr);
                m_interfaces[interfaceType] = p;
                return p;
            }
        }

        /// <summary>Caches a pointer the caller already holds a reference on.</summary>
        internal void CacheInterfacePointer(RuntimeTypeHandle interfaceType, IntPtr p)
        {
            lock (m_interfaces)
            {
                if (m_interfaces.ContainsKey(interfaceType))
                    McgMarshal.ComSafeRelease(p);
                else
                    m_interfaces[interfaceType] = p;
            }
        }

        private static string SR_CastFailed(RuntimeTypeHandle interfaceType)
        {
            return "Unable to cast COM object to interface type '" + Type.GetTypeFromHandle(interfaceType) + "': the object does not support it.";
        }

        ~__ComObject()
        {
            McgMarshal.ForgetRcw(this);
            foreach (IntPtr p in m_interfaces.Values)
                McgMarshal.ComSafeRelease(p);
            m_interfaces.Clear();
            McgMarshal.ComSafeRelease(m_pIdentity);
            m_pIdentity = IntPtr.Zero;
        }
    }
}
