using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;

namespace System.Runtime.InteropServices
{
    /// <summary>
    /// The CCW of a .NET object: one native block per interface handed out (its vtable pointer, then a handle to
    /// this object), the IUnknown and IInspectable slots they share, and one reference count for the object,
    /// which stays alive while native references remain.
    /// </summary>
    internal sealed unsafe class ComCallableObject
    {
        private const int E_NOINTERFACE = unchecked((int)0x80004002);
        private const int E_POINTER = unchecked((int)0x80004003);

        private struct Block
        {
            internal IntPtr Vtable;
            internal IntPtr Handle;
        }

        private static readonly ConditionalWeakTable<object, ComCallableObject> s_ccws = new ConditionalWeakTable<object, ComCallableObject>();
        private static readonly RuntimeTypeHandle s_identity = typeof(__com_IUnknown).TypeHandle;

        internal static readonly IntPtr s_pfnQueryInterface = (IntPtr)(delegate* unmanaged<IntPtr, Guid*, IntPtr*, int>)&QueryInterface;
        internal static readonly IntPtr s_pfnAddRef = (IntPtr)(delegate* unmanaged<IntPtr, uint>)&AddRef;
        internal static readonly IntPtr s_pfnRelease = (IntPtr)(delegate* unmanaged<IntPtr, uint>)&Release;
        internal static readonly IntPtr s_pfnGetIids = (IntPtr)(delegate* unmanaged<IntPtr, uint*, Guid**, int>)&GetIids;
        internal static readonly IntPtr s_pfnGetRuntimeClassName = (IntPtr)(delegate* unmanaged<IntPtr, IntPtr*, int>)&GetRuntimeClassName;
        internal static readonly IntPtr s_pfnGetTrustLevel = (IntPtr)(delegate* unmanaged<IntPtr, int*, int>)&GetTrustLevel;

        // The vtable of the identity block, answered for IUnknown and IInspectable.
        private static readonly IntPtr s_identityVtable = CopyVtable(new InspectableVtbl
        {
            pfnQueryInterface = s_pfnQueryInterface,
            pfnAddRef = s_pfnAddRef,
            pfnRelease = s_pfnRelease,
            pfnGetIids = s_pfnGetIids,
            pfnGetRuntimeClassName = s_pfnGetRuntimeClassName,
            pfnGetTrustLevel = s_pfnGetTrustLevel,
        });

        private struct InspectableVtbl
        {
            internal IntPtr pfnQueryInterface, pfnAddRef, pfnRelease, pfnGetIids, pfnGetRuntimeClassName, pfnGetTrustLevel;
        }

        internal readonly object Target;
        private readonly Dictionary<RuntimeTypeHandle, IntPtr> m_blocks = new Dictionary<RuntimeTypeHandle, IntPtr>();
        private GCHandle m_self;    // weak: what every block points at
        private GCHandle m_strong;  // held while native references remain
        private int m_refs;

        private ComCallableObject(object target)
        {
            Target = target;
            m_self = GCHandle.Alloc(this, GCHandleType.Weak);
        }

        internal static ComCallableObject Get(object target)
        {
            return s_ccws.GetValue(target, t => new ComCallableObject(t));
        }

        /// <summary>A vtable struct copied to native memory that never moves or goes away.</summary>
        internal static IntPtr CopyVtable<TVtbl>(TVtbl vtbl) where TVtbl : unmanaged
        {
            IntPtr p = (IntPtr)NativeMemory.Alloc((nuint)sizeof(TVtbl));
            *(TVtbl*)p = vtbl;
            return p;
        }

        /// <summary>Whether <paramref name="pComItf"/> is one of our blocks: its QueryInterface slot is ours.</summary>
        internal static bool IsCcw(IntPtr pComItf)
        {
            return (*(*(IntPtr**)pComItf)) == s_pfnQueryInterface;
        }

        internal static ComCallableObject FromBlock(IntPtr pComItf)
        {
            ComCallableObject ccw = (ComCallableObject)GCHandle.FromIntPtr(((Block*)pComItf)->Handle).Target;
            if (ccw == null)
                throw new InvalidComObjectException();
            return ccw;
        }

        /// <summary>The identity block (IUnknown, IInspectable), AddRef'd for the caller.</summary>
        internal IntPtr GetIdentity()
        {
            return GetInterface(s_identity, s_identityVtable);
        }

        /// <summary>The block for <paramref name="interfaceType"/> with the given vtable, AddRef'd for the caller.</summary>
        internal IntPtr GetInterface(RuntimeTypeHandle interfaceType, IntPtr vtable)
        {
            lock (this)
            {
                IntPtr p;
                if (!m_blocks.TryGetValue(interfaceType, out p))
                {
                    Block* block = (Block*)NativeMemory.Alloc((nuint)sizeof(Block));
                    block->Vtable = vtable;
                    block->Handle = GCHandle.ToIntPtr(m_self);
                    p = (IntPtr)block;
                    m_blocks[interfaceType] = p;
                }
                AddRefCore();
                return p;
            }
        }

        private uint AddRefCore()
        {
            lock (this)
            {
                if (m_refs++ == 0)
                    m_strong = GCHandle.Alloc(this, GCHandleType.Normal);
                return (uint)m_refs;
            }
        }

        private uint ReleaseCore()
        {
            lock (this)
            {
                if (m_refs > 0 && --m_refs == 0)
                    m_strong.Free();
                return (uint)m_refs;
            }
        }

        /// <summary>QueryInterface: the object's ICustomQueryInterface first, then IUnknown and IInspectable, then
        /// the type table's interfaces that the object implements. Returns 0 for an interface it does not answer.</summary>
        private IntPtr QueryInterface(ref Guid iid)
        {
            ICustomQueryInterface custom = Target as ICustomQueryInterface;
            if (custom != null)
            {
                IntPtr ppv;
                CustomQueryInterfaceResult result = custom.GetInterface(ref iid, out ppv);
                if (result == CustomQueryInterfaceResult.Handled)
                    return ppv;
                if (result == CustomQueryInterfaceResult.Failed)
                    return IntPtr.Zero;
            }
            if (iid == typeof(__com_IUnknown).GUID || iid == typeof(__com_IInspectable).GUID)
                return GetIdentity();
            RuntimeTypeHandle interfaceType;
            IntPtr vtable;
            if (McgTypeTable.FindCcwInterface(iid, Target, out interfaceType, out vtable))
                return GetInterface(interfaceType, vtable);
            return IntPtr.Zero;
        }

        [UnmanagedCallersOnly]
        private static int QueryInterface(IntPtr pThis, Guid* iid, IntPtr* ppv)
        {
            if (ppv == null || iid == null)
                return E_POINTER;
            *ppv = IntPtr.Zero;
            try
            {
                IntPtr p = FromBlock(pThis).QueryInterface(ref *iid);
                if (p == IntPtr.Zero)
                    return E_NOINTERFACE;
                *ppv = p;
                return 0;
            }
            catch (Exception e)
            {
                return e.HResult;
            }
        }

        [UnmanagedCallersOnly]
        private static uint AddRef(IntPtr pThis)
        {
            return FromBlock(pThis).AddRefCore();
        }

        [UnmanagedCallersOnly]
        private static uint Release(IntPtr pThis)
        {
            return FromBlock(pThis).ReleaseCore();
        }

        [UnmanagedCallersOnly]
        private static int GetIids(IntPtr pThis, uint* count, Guid** iids)
        {
            try
            {
                List<Guid> answered = McgTypeTable.GetCcwIids(FromBlock(pThis).Target);
                Guid* buffer = (Guid*)ExternalInterop.CoTaskMemAlloc((IntPtr)(answered.Count * sizeof(Guid)));
                if (buffer == null)
                    throw new OutOfMemoryException();
                for (int i = 0; i < answered.Count; i++)
                    buffer[i] = answered[i];
                *count = (uint)answered.Count;
                *iids = buffer;
                return 0;
            }
            catch (Exception e)
            {
                return e.HResult;
            }
        }

        [UnmanagedCallersOnly]
        private static int GetRuntimeClassName(IntPtr pThis, IntPtr* className)
        {
            try
            {
                *className = McgMarshal.StringToHString(FromBlock(pThis).Target.GetType().FullName);
                return 0;
            }
            catch (Exception e)
            {
                return e.HResult;
            }
        }

        [UnmanagedCallersOnly]
        private static int GetTrustLevel(IntPtr pThis, int* trustLevel)
        {
            *trustLevel = 0; // BaseTrust
            return 0;
        }

        ~ComCallableObject()
        {
            foreach (IntPtr p in m_blocks.Values)
                NativeMemory.Free((void*)p);
            m_blocks.Clear();
            if (m_self.IsAllocated)
                m_self.Free();
        }
    }
}
