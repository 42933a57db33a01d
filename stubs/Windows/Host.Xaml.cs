// Stand-in for the Windows host's XAML side (stubs/native/xaml.cpp): the Windows.Foundation and Windows.UI.Xaml runtime
// classes a library activates or is handed, and XAML/WinRT callers' event handlers that write down what they are handed.
using global::System;
using global::System.Runtime.InteropServices;

namespace StandIn
{
    public static unsafe partial class Host
    {
        [DllImport(Native)] static extern int StandIn_CreateObservableVector(IntPtr* items, uint count, IntPtr* vector);
        [DllImport(Native)] static extern int StandIn_CreateCustomProperty(char* name, char* typeName, int typeKind, int canRead, int canWrite, IntPtr* property);
        [DllImport(Native)] static extern int StandIn_CreateValueConverter(IntPtr* converter);
        [DllImport(Native)] static extern int StandIn_AddCollectionChangedHandler(IntPtr collection, IntPtr* handler, long* token);
        [DllImport(Native)] static extern int StandIn_RemoveCollectionChangedHandler(IntPtr collection, long token);
        [DllImport(Native)] static extern int StandIn_CreateAsyncActionCompletedHandler(IntPtr* handler);
        [DllImport(Native)] static extern int StandIn_ReadHandlerLog(IntPtr handler, char* report, uint capacity);
        [DllImport(Native)] static extern int StandIn_CreateAsyncAction(IntPtr* action);
        [DllImport(Native)] static extern int StandIn_CompleteAsyncAction(IntPtr handler);

        /// <summary>A new native observable bindable vector (IBindableVector, IBindableIterable, INotifyCollectionChanged)
        /// holding <paramref name="items"/>: IInspectable pointers, null allowed, AddRef'd by the vector. Each change raises
        /// CollectionChanged to every handler, in the order added: Append/InsertAt Add, RemoveAt/RemoveAtEnd Remove, SetAt
        /// Replace (one-item bindable vectors of the items, their index; -1 where unused), Clear Reset; the change returns the
        /// first failing handler's HRESULT. Returns its IBindableVector pointer, which the caller owns.</summary>
        public static IntPtr CreateObservableVector(params IntPtr[] items)
        {
            IntPtr vector;
            fixed (IntPtr* pItems = items)
            {
                int hr = StandIn_CreateObservableVector(pItems, (uint)items.Length, &vector);
                if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            }
            return vector;
        }

        /// <summary>A new native ICustomProperty named <paramref name="name"/> of type (<paramref name="typeName"/>,
        /// <paramref name="typeKind"/>). It keeps the value set for each target (by COM identity; the target AddRef'd until the
        /// property goes) and each index (by its text): null for one never set; E_ACCESSDENIED to read unless
        /// <paramref name="canRead"/>, to write unless <paramref name="canWrite"/>. Returns its pointer, which the caller owns.</summary>
        public static IntPtr CreateCustomProperty(string name, string typeName, int typeKind, bool canRead, bool canWrite)
        {
            IntPtr property;
            fixed (char* pName = name)
            fixed (char* pTypeName = typeName)
            {
                int hr = StandIn_CreateCustomProperty(pName, pTypeName, typeKind, canRead ? 1 : 0, canWrite ? 1 : 0, &property);
                if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            }
            return property;
        }

        /// <summary>A new native IValueConverter: Convert of a boxed Int32 or Double to target String (kind 0) gives a boxed
        /// String of its decimal text (a Double with up to 15 significant digits) followed by a String parameter's text;
        /// ConvertBack of a String to Int32 or Double parses it; anything else E_INVALIDARG. Returns its pointer, which the
        /// caller owns.</summary>
        public static IntPtr CreateValueConverter()
        {
            IntPtr converter;
            int hr = StandIn_CreateValueConverter(&converter);
            if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            return converter;
        }

        /// <summary>Adds a new recording NotifyCollectionChangedEventHandler to the CollectionChanged of
        /// <paramref name="collection"/> (through its INotifyCollectionChanged). Returns the handler, which the caller owns
        /// (ReadHandlerLog reads it: Action:newItems@newIndex:oldItems@oldIndex per call, joined by ';', e.g. Add:x@2:@-1).</summary>
        public static IntPtr AddCollectionChangedHandler(IntPtr collection, out long token)
        {
            IntPtr handler;
            long t;
            int hr = StandIn_AddCollectionChangedHandler(collection, &handler, &t);
            if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            token = t;
            return handler;
        }

        /// <summary>remove_CollectionChanged(<paramref name="token"/>) on <paramref name="collection"/>'s INotifyCollectionChanged.</summary>
        public static void RemoveCollectionChangedHandler(IntPtr collection, long token)
        {
            int hr = StandIn_RemoveCollectionChangedHandler(collection, token);
            if (hr < 0) Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>A new recording AsyncActionCompletedHandler (ReadHandlerLog reads it: status=N action=class name or null,
        /// per call, joined by ';'), which the caller owns.</summary>
        public static IntPtr CreateAsyncActionCompletedHandler()
        {
            IntPtr handler;
            int hr = StandIn_CreateAsyncActionCompletedHandler(&handler);
            if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            return handler;
        }

        /// <summary>What a recording handler (of AddCollectionChangedHandler or CreateAsyncActionCompletedHandler) was handed.</summary>
        public static string ReadHandlerLog(IntPtr handler)
        {
            char* report = stackalloc char[ReportCapacity];
            return Report(StandIn_ReadHandlerLog(handler, report, ReportCapacity), report);
        }

        /// <summary>A new native IAsyncAction (class StandIn.AsyncAction) that has already completed: put_Completed invokes the
        /// handler at once with Completed and returns its HRESULT; GetResults succeeds. Returns its pointer, which the caller owns.</summary>
        public static IntPtr CreateAsyncAction()
        {
            IntPtr action;
            int hr = StandIn_CreateAsyncAction(&action);
            if (hr < 0) Marshal.ThrowExceptionForHR(hr);
            return action;
        }

        /// <summary>What a WinRT async action does with the AsyncActionCompletedHandler <paramref name="handler"/> put as its
        /// Completed (a new CreateAsyncAction's): Invoke(the action, Completed). Returns the HRESULT of the Invoke.</summary>
        public static int CompleteAsyncAction(IntPtr handler) => StandIn_CompleteAsyncAction(handler);
    }
}
