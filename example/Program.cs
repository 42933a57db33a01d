// Runs what the library does against the stand-in Windows host (stubs/).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using StandIn;

static unsafe class Program
{
    static void Main()
    {
        Host.Attach(typeof(McgMarshal).Assembly);

        // A WinRT IVector<Int32> used as a .NET IList<int>.
        IntPtr vector = Host.CreateVector("i4", new[] { 1, 2, 3 });
        // IList<int> is neither IUnknown nor IInspectable, so no unboxing is tried. The pointer is
        // none of our CCWs, so GetOrCreateRcw queries its IUnknown identity and makes or reuses
        // the RCW class that the type table gives for IList<int>.
        var list = (IList<int>)McgMarshal.ComInterfaceToObject(vector, typeof(IList<int>).TypeHandle);
        var items = new int[list.Count];
        list.CopyTo(items, 0);
        // With the host's [1, 2, 3], this prints Count 3, list[1] = 2 and IndexOf(3) = 2, with
        // indexes counting from 0.
        Console.WriteLine("read:    [" + string.Join(", ", items) + "] (Count " + list.Count + ", list[1] = " + list[1] + ", IndexOf(3) = " + list.IndexOf(3) + ")");
        // By IList rules the list goes to [1, 20, 3], then [1, 20, 3, 4], then [0, 1, 20, 3, 4],
        // and Remove drops the first 3, leaving [0, 1, 20, 4].
        list[1] = 20;
        list.Add(4);
        list.Insert(0, 0);
        list.Remove(3);
        Console.WriteLine("wrote:   list[1] = 20, Add(4), Insert(0, 0), Remove(3)");
        Console.WriteLine("host:    [" + string.Join(", ", Host.ReadVector<int>(vector)) + "]");
        try
        {
            // Only four items remain, so index 10 is past the end. GetExceptionForHR turns
            // E_BOUNDS into an ArgumentOutOfRangeException whose HResult stays E_BOUNDS.
            Console.WriteLine(list[10]);
        }
        catch (ArgumentOutOfRangeException)
        {
            Console.WriteLine("list[10]: ArgumentOutOfRangeException (E_BOUNDS from the host)");
        }
        // Drops only the reference that CreateVector handed out; GetOrCreateRcw took the RCW's own
        // identity reference through QueryInterface.
        Host.Release(vector);

        // A host PropertyValue read in .NET, and .NET values read by the host through their CCWs.
        IntPtr boxed = Host.CreatePropertyValue(Windows.Foundation.PropertyType.Double, 2.5);
        // Asked for as IPropertyValue, which is not an object type, this gives an RCW rather than
        // the double itself.
        var value = (Windows.Foundation.IPropertyValue)McgMarshal.ComInterfaceToObject(boxed, typeof(Windows.Foundation.IPropertyValue).TypeHandle);
        // IInspectableToObject does unbox: with no IUriRuntimeClass answered, UnboxPropertyValue
        // reads the type Double and returns GetDouble's 2.5.
        Console.WriteLine("host value: " + value.Type + " " + value.GetDouble() + ", unboxed: " + McgMarshal.IInspectableToObject(boxed));
        Host.Release(boxed);
        // Box makes the int[] a ReferenceArrayImpl<int> tagged with Int32's PropertyType plus
        // 1024, and the host gets the CCW's identity block, AddRef'd.
        IntPtr ccw = McgMarshal.ObjectToIInspectable(new[] { 1, 2, 3 });
        Windows.Foundation.PropertyType type;
        double[] doubles;
        Host.ReadPropertyValue(ccw, Windows.Foundation.PropertyType.DoubleArray, out type, out doubles);
        Console.WriteLine("host read: " + type + " as DoubleArray [" + string.Join(", ", doubles) + "]");
        Host.Release(ccw);
        // 300 is boxed as an Int32 PropertyValueImpl and lies outside 0 to 255, the UInt8 range,
        // so hr carries the failed read.
        ccw = McgMarshal.ObjectToIInspectable(300);
        int hr = Host.ReadPropertyValue(ccw, Windows.Foundation.PropertyType.UInt8, out type, out byte[] bytes);
        Console.WriteLine("host read: " + type + " 300 as UInt8: HRESULT 0x" + hr.ToString("X8") + " (DISP_E_OVERFLOW)");
        Host.Release(ccw);

        // A host bindable vector as a .NET IList, and a .NET list driven by the host as XAML would.
        IntPtr text = Host.CreatePropertyValue(Windows.Foundation.PropertyType.String, "host item");
        IntPtr bindable = Host.CreateBindableVector(text);
        Host.Release(text);
        var bindableList = (System.Collections.IList)McgMarshal.ComInterfaceToObject(bindable, typeof(System.Collections.IList).TypeHandle);
        bindableList.Add(42);
        Console.WriteLine("bindable: [" + string.Join(", ", System.Linq.Enumerable.Cast<object>(bindableList)) + "]");
        Host.Release(bindable);
        var objects = new List<object> { "a", 1, "b" };
        // Box leaves a List<object> as it is, so the host gets the identity block of the list's
        // own CCW, and what it does lands in objects itself.
        ccw = McgMarshal.ObjectToIInspectable(objects);
        Console.WriteLine("host drove a List<object>: " + Host.DriveBindableVector(ccw));
        Console.WriteLine("the list now: [" + string.Join(", ", objects) + "]");
        Host.Release(ccw);

        // A host key/value pair whose value is a Type, and a .NET pair read by the host.
        IntPtr pair = Host.CreateKeyValuePair("String", "answer", "Type", ("Int32", 0));
        // Through TypeNameToType, the name Int32 with kind 0 (TypeKindPrimitive) matches
        // s_primitiveTypeNames and comes back as typeof(int).
        var typed = (Windows.Foundation.Collections.IKeyValuePair<string, Type>)McgMarshal.ComInterfaceToObject(pair, typeof(Windows.Foundation.Collections.IKeyValuePair<string, Type>).TypeHandle);
        Console.WriteLine("host pair: " + typed.Key + " = " + typed.Value);
        Host.Release(pair);
        // Box wraps the pair in a CLRIKeyValuePairImpl<string, object> that is made uninitialized
        // and then given the pair through Initialize.
        ccw = McgMarshal.ObjectToIInspectable(new KeyValuePair<string, object>("dotnet", 42));
        Console.WriteLine("host read a .NET pair: " + Host.ReadKeyValuePairs(ccw, false));
        Host.Release(ccw);

        // A .NET object in the running object table under an item moniker, bound to again through it.
        IntPtr pbc, pmk;
        Host.CreateBindCtx(0, out pbc);
        Host.CreateItemMoniker("!", "example", out pmk);
        var bindCtx = (System.Runtime.InteropServices.ComTypes.IBindCtx)McgMarshal.ComInterfaceToObject(pbc, typeof(System.Runtime.InteropServices.ComTypes.IBindCtx).TypeHandle);
        var moniker = (System.Runtime.InteropServices.ComTypes.IMoniker)McgMarshal.ComInterfaceToObject(pmk, typeof(System.Runtime.InteropServices.ComTypes.IMoniker).TypeHandle);
        Host.Release(pbc);
        Host.Release(pmk);
        System.Runtime.InteropServices.ComTypes.IRunningObjectTable rot;
        bindCtx.GetRunningObjectTable(out rot);
        var registered = new List<string> { "registered" };
        int cookie = rot.Register(0, registered, moniker);
        string displayName;
        moniker.GetDisplayName(bindCtx, null, out displayName);
        Guid iidUnknown = new Guid("00000000-0000-0000-c000-000000000046");
        object bound;
        // When the bound pointer is one of our CCWs, ComInterfaceToObject returns its .NET target
        // itself, which is what lets ReferenceEquals be true.
        moniker.BindToObject(bindCtx, null, ref iidUnknown, out bound);
        Console.WriteLine("moniker " + displayName + " binds to the registered object: " + ReferenceEquals(bound, registered));
        rot.Revoke(cookie);

        // A System.Uri as a Windows.Foundation.Uri and back; a host async action completing a .NET handler.
        ccw = McgMarshal.ObjectToIInspectable(new Uri("http://Example.com/path?q=1"));
        Console.WriteLine("uri round trip: " + McgMarshal.IInspectableToObject(ccw));
        Host.Release(ccw);
        Windows.Foundation.AsyncActionCompletedHandler completed = (info, status) => Console.WriteLine("async action: " + status);
        // GetCcwForObject needs a type table entry with a CCW vtable for the handler type and a
        // delegate of that type; otherwise it throws InvalidCastException with E_NOINTERFACE.
        ccw = McgMarshal.DelegateToComInterface(completed, typeof(Windows.Foundation.AsyncActionCompletedHandler).TypeHandle);
        Host.CompleteAsyncAction(ccw);
        Host.Release(ccw);

        // Windows API wrappers, and a .NET ETW enable callback called by the host's provider registration.
        var temp = new System.Text.StringBuilder(260);
        __Interop.api_ms_win_core_file_l1_2_1_dll.GetTempPathW(260, temp);
        Console.WriteLine("process " + __Interop.api_ms_win_core_processthreads_l1_1_2_dll.GetCurrentProcessId() + ", temp path " + temp);
        Interop.mincore.EtwEnableCallback enable = OnEnable;
        Guid seen;
        // OnEnable is static, so the delegate has no target. CreateReverseForwarder therefore
        // picks ReverseOpenStaticDelegateStub and makes the method's function pointer the current
        // callee.
        ulong registration = Host.EventRegister(Guid.NewGuid(), McgMarshal.DelegateToFunctionPointer(enable), IntPtr.Zero, out seen);
        __Interop.api_ms_win_eventing_provider_l1_1_0_dll.EventUnregister(registration);
        // The forwarder behind the pointer sits in a ConditionalWeakTable keyed on this delegate,
        // so enable must stay alive until the registration is gone.
        GC.KeepAlive(enable);
    }

    /// <summary>
    /// Must keep EtwEnableCallback's parameter list, because the native side calls it through a
    /// pointer made from that delegate type.
    /// </summary>
    static unsafe void OnEnable(ref Guid sourceId, int isEnabled, byte level, ulong matchAnyKeywords, ulong matchAllKeywords, Interop.mincore.EVENT_FILTER_DESCRIPTOR* filterData, IntPtr callbackContext)
    {
        Console.WriteLine("ETW enable callback: enabled " + isEnabled + ", level " + level);
    }
}
