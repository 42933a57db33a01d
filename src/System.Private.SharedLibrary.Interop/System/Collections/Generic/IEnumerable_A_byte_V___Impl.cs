/*
 * Gives a COM object that implements the WinRT iterable of bytes its First call, which returns an
 * iterator over the bytes through vtable slot 6.
 */
using System;
using System.Diagnostics.Contracts;
using __System = global::System;
using __ComObject = global::System.__ComObject;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.Collections.Generic
{
    public static class IEnumerable_A_byte_V___Impl
    {
        public static class Stubs
        {
            // First
            public static global::Windows.Foundation.Collections.IIterator<System.Byte> First(__ComObject __this)
            {
                // Slot 6 follows the six IUnknown and IInspectable entries, so it is the first
                // method the iterable interface itself defines.
                global::Windows.Foundation.Collections.IIterator<System.Byte> __retVal = __Interop.ForwardComStubs.Stub_2<System.Collections.Generic.IEnumerable<System.Byte>, global::Windows.Foundation.Collections.IIterator<System.Byte>>(__this, 6);
                DebugAnnotations.PreviousCallContainsUserCode();
                return __retVal;
            }

        }
    }
}
