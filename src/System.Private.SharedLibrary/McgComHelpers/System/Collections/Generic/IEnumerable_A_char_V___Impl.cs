/*
 * Forwards First on a native object seen as IEnumerable<char> to slot 6 of its interface, which
 * returns the native iterator typed as IIterator<char>.
 */
using System.Runtime;
using System.Runtime.CompilerServices;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;


namespace System.Collections.Generic
{
    public static class IEnumerable_A_char_V___Impl
    {
        public static class Stubs
        {
            public static global::Windows.Foundation.Collections.IIterator<char> First(__ComObject __this) { return __Interop.ForwardComStubs.Stub_2<global::System.Collections.Generic.IEnumerable<char>, global::Windows.Foundation.Collections.IIterator<char>>(__this, 6); }
        }
    }
}
