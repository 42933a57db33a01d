/*
 * Boxes an array of KeyValuePair<K,V> for WinRT by wrapping each pair and returning the wrappers
 * as an inspectable array. The original array is kept so that GetTarget returns it.
 */
using System.Collections.Generic;
using Windows.Foundation;

namespace System.Runtime.InteropServices.WindowsRuntime {
    public sealed partial class CLRIKeyValuePairArrayImpl<K,V> : BoxedKeyValuePair {
        public sealed override object Initialize(object pairs) {
            _pairs = pairs;
            // pairs must be a KeyValuePair<K,V>[]; anything else makes pairsArray null, and
            // reading Length then throws NullReferenceException.
            var pairsArray = pairs as KeyValuePair<K,V>[];
            object[] boxedPairs = new object[pairsArray.Length];
            for (int i = 0; i < pairsArray.Length; ++i) {
                // Each wrapper copies its pair, so later writes to the array do not reach it. For
                // example, an array of 3 pairs gives 3 wrappers in a new object[3].
                boxedPairs[i] = new CLRIKeyValuePairImpl<K,V>(ref pairsArray[i]);
            }

            return new ReferenceArrayImpl<object>(boxedPairs, PropertyType.InspectableArray);
        }
        public sealed override object GetTarget() {
            return _pairs;
        }
    }
}
