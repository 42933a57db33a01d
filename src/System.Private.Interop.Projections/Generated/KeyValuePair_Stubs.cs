// The Stubs of the IKeyValuePair<K,V> projections: Key is slot 6, Value slot 7 of IKeyValuePair<K,V>.
using global::System;

namespace System.Collections.Generic
{
    public static partial class KeyValuePair_A__o__j_int_V___Impl
    {
        /// <summary>
        /// Each pair picks its routine by element type, not by role: here the object key uses
        /// Stub_11 and the int value uses Stub_3.
        /// </summary>
        public static class Stubs
        {
            /// <summary>
            /// The generic argument closes IKeyValuePair&lt;object, int&gt;, so this shared routine
            /// calls that interface in particular.
            /// </summary>
            public static object get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_11<global::Windows.Foundation.Collections.IKeyValuePair<object, int>>(__this, 6); }
            public static int get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_3<global::Windows.Foundation.Collections.IKeyValuePair<object, int>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A__s_Type_j__o__V___Impl
    {
        /// <summary>
        /// The Type key and object value use Stub_58 and Stub_11, the same routines as
        /// ICustomProperty's Type getter and IBindableIterator's Current.
        /// </summary>
        public static class Stubs
        {
            public static global::System.Type get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_58<global::Windows.Foundation.Collections.IKeyValuePair<global::System.Type, object>>(__this, 6); }
            public static object get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_11<global::Windows.Foundation.Collections.IKeyValuePair<global::System.Type, object>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A_char_j_string_V___Impl
    {
        /// <summary>
        /// The char key uses Stub_20, which appears only here; the string value uses Stub_1.
        /// </summary>
        public static class Stubs
        {
            public static char get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_20<global::Windows.Foundation.Collections.IKeyValuePair<char, string>>(__this, 6); }
            public static string get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.Collections.IKeyValuePair<char, string>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A_int_j__o__V___Impl
    {
        /// <summary>
        /// This mirrors the object-key pair: the int key goes through Stub_3 and the object value
        /// through Stub_11.
        /// </summary>
        public static class Stubs
        {
            public static int get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_3<global::Windows.Foundation.Collections.IKeyValuePair<int, object>>(__this, 6); }
            public static object get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_11<global::Windows.Foundation.Collections.IKeyValuePair<int, object>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A_int_j_int_V___Impl
    {
        /// <summary>
        /// Key and value are both int, so both call Stub_3 on IKeyValuePair&lt;int, int&gt; and
        /// differ only in slot, 6 or 7.
        /// </summary>
        public static class Stubs
        {
            public static int get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_3<global::Windows.Foundation.Collections.IKeyValuePair<int, int>>(__this, 6); }
            public static int get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_3<global::Windows.Foundation.Collections.IKeyValuePair<int, int>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A_int_j_string_V___Impl
    {
        /// <summary>
        /// The int key uses Stub_3, then the string value uses Stub_1.
        /// </summary>
        public static class Stubs
        {
            public static int get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_3<global::Windows.Foundation.Collections.IKeyValuePair<int, string>>(__this, 6); }
            public static string get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.Collections.IKeyValuePair<int, string>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A_string_j__s_Type_V___Impl
    {
        /// <summary>
        /// This mirrors the Type-key pair with string first: Stub_1 for the key, Stub_58 for the
        /// value.
        /// </summary>
        public static class Stubs
        {
            public static string get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.Collections.IKeyValuePair<string, global::System.Type>>(__this, 6); }
            public static global::System.Type get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_58<global::Windows.Foundation.Collections.IKeyValuePair<string, global::System.Type>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A_string_j_int_V___Impl
    {
        /// <summary>
        /// The string key uses Stub_1 and the int value uses Stub_3.
        /// </summary>
        public static class Stubs
        {
            public static string get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.Collections.IKeyValuePair<string, int>>(__this, 6); }
            public static int get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_3<global::Windows.Foundation.Collections.IKeyValuePair<string, int>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A_string_j_string_V___Impl
    {
        /// <summary>
        /// Both sides are strings, so Stub_1 serves both and the slot alone separates key from
        /// value.
        /// </summary>
        public static class Stubs
        {
            public static string get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.Collections.IKeyValuePair<string, string>>(__this, 6); }
            public static string get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.Collections.IKeyValuePair<string, string>>(__this, 7); }
        }
    }

    public static partial class KeyValuePair_A_ulong_j_string_V___Impl
    {
        /// <summary>
        /// The ulong key uses Stub_17, seen only here, while the string value again uses Stub_1.
        /// </summary>
        public static class Stubs
        {
            public static ulong get_Key(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_17<global::Windows.Foundation.Collections.IKeyValuePair<ulong, string>>(__this, 6); }
            public static string get_Value(global::System.__ComObject __this) { return __Interop.ForwardComStubs.Stub_1<global::Windows.Foundation.Collections.IKeyValuePair<ulong, string>>(__this, 7); }
        }
    }

}
