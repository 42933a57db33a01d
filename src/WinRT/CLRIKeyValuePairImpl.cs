/*
 * Wraps one KeyValuePair<K,V> so it can be exposed as a WinRT IKeyValuePair<K,V>, and turns such
 * wrappers back into pairs. The constructor or Initialize copies the pair into _pair, and Key,
 * Value, GetTarget and ToString all read that copy.
 */
using System.Collections.Generic;
using Windows.Foundation;

namespace System.Runtime.InteropServices.WindowsRuntime {
    public sealed partial class CLRIKeyValuePairImpl<K,V> : BoxedKeyValuePair, global::Windows.Foundation.Collections.IKeyValuePair<K,V>  {
        public CLRIKeyValuePairImpl(ref KeyValuePair<K,V> pair) {
            _pair = pair;
        }
    #region Properties

        public K Key { 
            get { 
                return _pair.Key; 
            } 
        }

        public V Value { 
            get { 
                return _pair.Value; 
            } 
        }

    #endregion
    #region Virtuals

        /// <summary>
        /// Returning the struct as object boxes it, so each call yields a new boxed copy of the
        /// stored pair.
        /// </summary>
        public sealed override object GetTarget() {
            return _pair;
        }

        public sealed override object Initialize(object pair) {
            // The cast throws InvalidCastException unless pair is a boxed KeyValuePair<K,V>, and
            // NullReferenceException if pair is null.
            _pair = (KeyValuePair<K,V>)pair;
            return this;
        }

        /// <summary>
        /// A wrapper of this type returns its stored pair directly; any other
        /// IKeyValuePair&lt;K,V&gt; is rebuilt from its Key and Value. An object that is neither
        /// makes the second cast null, and reading Key then throws.
        /// </summary>
        public static object Unbox(object wrapper) {
            var wrapperAsThis = wrapper as CLRIKeyValuePairImpl<K,V>;
            if (wrapperAsThis != null) {
                return wrapperAsThis._pair;
            }

            var wrapperAsIKeyValuePair = wrapper as global::Windows.Foundation.Collections.IKeyValuePair<K,V>;
            return new KeyValuePair<K,V>(wrapperAsIKeyValuePair.Key, wrapperAsIKeyValuePair.Value);
        }

        public sealed override string ToString() {
            return _pair.ToString();
        }

    #endregion
    }
}
