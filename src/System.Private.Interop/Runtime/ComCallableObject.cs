using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;

namespace System.Runtime.InteropServices
{
    /// <summary>
    /// The CCW of a .NET object: one native block per interface handed out (its vtable pointer, a handle to
    /// this object and the interface type), the IUnknown and IInspectable slots they share, and one reference count for the object,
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
            internal IntPtr InterfaceType;
        }

        private static readonly ConditionalWeakTable<object, ComCallableObject> s_ccws = new ConditionalWeakTable<object, ComCallableObject>();
        private static readonly RuntimeTypeHandle s_identity = typeof(__com_IUnknown).TypeHandle;

        internal static readonly IntPtr s_pfnQueryInterface = (IntPtr)(delegate* unmanaged<IntPtr, Guid*, IntPtr*, int>)&QueryInterface;
        internal static readonly IntPtr s_pfnAddRef = (IntPtr)(delegate* unmanaged<IntPtr, uint>)&AddRef;
        internal static readonly IntPtr s_pfnRelease = (IntPtr)(delegate* unmanaged<IntPtr, uint>)&Release;
        internal static readonly IntPtr s_pfnGetIids = (IntPtr)(delegate* unmanaged<IntPtr, uint*, Guid**, int>)&GetIids;
        internal static readonly IntPtr s_pfnGetRuntimeClassName = (IntPtr)(delegate* unmanaged<IntPtr, IntPtr*, int>)&GetRuntimeClassName;
        internal static readonly IntPtr s_pfnGetTrustLevel = (IntPtr)(delegate* unmanaged<IntPtr, int*, int>)&GetTrustLevel;

        // The vtable of the identity block, answered for IUnknown and IInspectable: IInspectable's six slots.
        private static readonly IntPtr s_identityVtable = NewVtable();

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

        /// <summary>A CCW vtable in native memory that never moves or goes away: IInspectable's six slots, then
        /// <paramref name="methods"/> in order; <paramref name="vtbl"/> receives a copy.</summary>
        internal static IntPtr NewVtable<TVtbl>(out TVtbl vtbl, params IntPtr[] methods) where TVtbl : unmanaged
        {
            IntPtr slots = NewVtable(methods);
            vtbl = *(TVtbl*)slots;
            return slots;
        }

        /// <summary>The vtable of a WinRT delegate's CCW: IUnknown's three slots, then Invoke.</summary>
        internal static IntPtr NewDelegateVtable<TVtbl>(out TVtbl vtbl, IntPtr invoke) where TVtbl : unmanaged
        {
            IntPtr slots = NewVtable(3, invoke);
            vtbl = *(TVtbl*)slots;
            return slots;
        }

        private static IntPtr NewVtable(params IntPtr[] methods)
        {
            return NewVtable(6, methods);
        }

        /// <summary>The first <paramref name="shared"/> of the shared slots (IUnknown's three, IInspectable's three), then <paramref name="methods"/>.</summary>
        private static IntPtr NewVtable(int shared, params IntPtr[] methods)
        {
            IntPtr[] sharedSlots = { s_pfnQueryInterface, s_pfnAddRef, s_pfnRelease, s_pfnGetIids, s_pfnGetRuntimeClassName, s_pfnGetTrustLevel };
            IntPtr* slots = (IntPtr*)NativeMemory.Alloc((nuint)((shared + methods.Length) * sizeof(IntPtr)));
            for (int i = 0; i < shared; i++)
                slots[i] = sharedSlots[i];
            for (int i = 0; i < methods.Length; i++)
                slots[shared + i] = methods[i];
            return (IntPtr)slots;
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

        /// <summary>The interface type that one of our blocks was handed out for.</summary>
        internal static Type InterfaceTypeOf(IntPtr pComItf)
        {
            return Type.GetTypeFromHandle(RuntimeTypeHandle.FromIntPtr(((Block*)pComItf)->InterfaceType));
        }

        /// <summary>A CCW slot that answers one value: <paramref name="get"/> on the target, written to
        /// <paramref name="result"/> (its default on failure), or the HRESULT of the exception it throws.</summary>
        internal static int Answer<TTarget, T>(IntPtr pComThis, T* result, Func<TTarget, T> get) where T : unmanaged
        {
            try
            {
                T value = get((TTarget)FromBlock(pComThis).Target);
                DebugAnnotations.PreviousCallContainsUserCode();
                if (result != null)
                    *result = value;
                return 0; // S_OK
            }
            catch (Exception e)
            {
                if (result != null)
                    *result = default(T);
                return McgMarshal.GetHRForExceptionWinRT(e);
            }
        }

        private static readonly Dictionary<IntPtr, object> s_handlers = new Dictionary<IntPtr, object>();

        /// <summary>How the slots of a generic interface's CCW reach the code for its type arguments: the handler that
        /// <paramref name="create"/> makes for the interface type <paramref name="pComItf"/> was handed out for, made once.</summary>
        internal static THandler GetHandler<THandler>(IntPtr pComItf, Func<Type, THandler> create) where THandler : class
        {
            IntPtr key = ((Block*)pComItf)->InterfaceType;
            lock (s_handlers)
            {
                object handler;
                if (!s_handlers.TryGetValue(key, out handler))
                    s_handlers[key] = handler = create(InterfaceTypeOf(pComItf));
                return (THandler)handler;
            }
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
                    block->InterfaceType = interfaceType.Value;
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
