/*
 * Answers IPropertyValue getters for a stored object and its PropertyType code. Every scalar
 * getter goes through Scalar<T> and every array getter through Array<T>. An exact type match casts
 * m_data directly; otherwise Coerce converts with Convert.ChangeType under the invariant culture.
 * Array codes are scalar codes plus the 1024 flag, which Array<T> strips so the scalar checks
 * apply item by item.
 */
using global::System;
using global::System.Globalization;
using global::Windows.Foundation;

namespace System.Runtime.InteropServices.WindowsRuntime
{
    /// <summary>
    /// A .NET value boxed for WinRT as an IPropertyValue. A getter of the value's own type gives it as it is;
    /// a numeric one converts between the numeric types (UInt8 to Double), failing with DISP_E_OVERFLOW for a
    /// value out of the asked type's range; any other type fails with TYPE_E_TYPEMISMATCH. Arrays likewise, item by item.
    /// </summary>
    public partial class PropertyValueImpl : IPropertyValue
    {
        /// <summary>
        /// These codes become the HResult of the thrown InvalidCastException through its (string,
        /// int) constructor.
        /// </summary>
        private const int DISP_E_OVERFLOW = unchecked((int)0x8002000A);
        private const int TYPE_E_TYPEMISMATCH = unchecked((int)0x80028CA0);
        /// <summary>
        /// For example, Int32Array is 1028, which is Int32 (4) with this flag set.
        /// </summary>
        private const PropertyType ArrayFlag = (PropertyType)1024;

        protected object m_data;
        /// <summary>
        /// The type code is held as a short; PropertyType values up to 1044 fit.
        /// </summary>
        protected short m_type;

        internal PropertyValueImpl(object data, int type)
        {
            Initialize(data, type);
        }

        /// <summary>
        /// Virtual and called from the constructor, so an override runs before any derived
        /// constructor body.
        /// </summary>
        public virtual void Initialize(object val, int type)
        {
            m_data = val;
            m_type = (short)type;
        }

        /// <summary>The boxed value.</summary>
        internal object Data { get { return m_data; } }

        public PropertyType Type { get { return (PropertyType)m_type; } }
        /// <summary>
        /// True only for codes 1 to 9; array codes from 1025 up are never numeric scalars.
        /// </summary>
        public bool IsNumericScalar { get { return IsNumeric(Type); } }
        public byte GetUInt8() { return Scalar<byte>(PropertyType.UInt8); }
        public short GetInt16() { return Scalar<short>(PropertyType.Int16); }
        public ushort GetUInt16() { return Scalar<ushort>(PropertyType.UInt16); }
        public int GetInt32() { return Scalar<int>(PropertyType.Int32); }
        public uint GetUInt32() { return Scalar<uint>(PropertyType.UInt32); }
        public long GetInt64() { return Scalar<long>(PropertyType.Int64); }
        public ulong GetUInt64() { return Scalar<ulong>(PropertyType.UInt64); }
        public float GetSingle() { return Scalar<float>(PropertyType.Single); }
        public double GetDouble() { return Scalar<double>(PropertyType.Double); }
        public char GetChar16() { return Scalar<char>(PropertyType.Char16); }
        public bool GetBoolean() { return Scalar<bool>(PropertyType.Boolean); }
        public string GetString() { return Scalar<string>(PropertyType.String); }
        public Guid GetGuid() { return Scalar<Guid>(PropertyType.Guid); }
        public DateTimeOffset GetDateTime() { return Scalar<DateTimeOffset>(PropertyType.DateTime); }
        public TimeSpan GetTimeSpan() { return Scalar<TimeSpan>(PropertyType.TimeSpan); }
        public Point GetPoint() { return Scalar<Point>(PropertyType.Point); }
        public Size GetSize() { return Scalar<Size>(PropertyType.Size); }
        public Rect GetRect() { return Scalar<Rect>(PropertyType.Rect); }
        public void GetUInt8Array(out byte[] value) { value = Array<byte>(PropertyType.UInt8Array); }
        public void GetInt16Array(out short[] value) { value = Array<short>(PropertyType.Int16Array); }
        public void GetUInt16Array(out ushort[] value) { value = Array<ushort>(PropertyType.UInt16Array); }
        public void GetInt32Array(out int[] value) { value = Array<int>(PropertyType.Int32Array); }
        public void GetUInt32Array(out uint[] value) { value = Array<uint>(PropertyType.UInt32Array); }
        public void GetInt64Array(out long[] value) { value = Array<long>(PropertyType.Int64Array); }
        public void GetUInt64Array(out ulong[] value) { value = Array<ulong>(PropertyType.UInt64Array); }
        public void GetSingleArray(out float[] value) { value = Array<float>(PropertyType.SingleArray); }
        public void GetDoubleArray(out double[] value) { value = Array<double>(PropertyType.DoubleArray); }
        public void GetChar16Array(out char[] value) { value = Array<char>(PropertyType.Char16Array); }
        public void GetBooleanArray(out bool[] value) { value = Array<bool>(PropertyType.BooleanArray); }
        public void GetStringArray(out string[] value) { value = Array<string>(PropertyType.StringArray); }
        public void GetInspectableArray(out object[] value) { value = Array<object>(PropertyType.InspectableArray); }
        public void GetGuidArray(out Guid[] value) { value = Array<Guid>(PropertyType.GuidArray); }
        public void GetDateTimeArray(out DateTimeOffset[] value) { value = Array<DateTimeOffset>(PropertyType.DateTimeArray); }
        public void GetTimeSpanArray(out TimeSpan[] value) { value = Array<TimeSpan>(PropertyType.TimeSpanArray); }
        public void GetPointArray(out Point[] value) { value = Array<Point>(PropertyType.PointArray); }
        public void GetSizeArray(out Size[] value) { value = Array<Size>(PropertyType.SizeArray); }
        public void GetRectArray(out Rect[] value) { value = Array<Rect>(PropertyType.RectArray); }

        private static bool IsNumeric(PropertyType type)
        {
            // Covers UInt8 through Double; Char16 (10) and Boolean (11) fall outside the range and
            // cannot be converted.
            return type >= PropertyType.UInt8 && type <= PropertyType.Double;
        }

        private T Scalar<T>(PropertyType wanted)
        {
            if (Type == wanted)
                return (T)m_data;
            // For example, an Int32 of 200 read with GetUInt8 gives 200, while 300 overflows and
            // throws with DISP_E_OVERFLOW. GetString on an Int32 throws TYPE_E_TYPEMISMATCH, since
            // String is not numeric.
            return (T)Coerce(m_data, Type, wanted, typeof(T));
        }

        private T[] Array<T>(PropertyType wanted)
        {
            if (Type == wanted)
                return (T[])m_data;
            // A non-array source, or a non-numeric element type on either side, throws the
            // mismatch. For example, Int32Array (1028) read as DoubleArray (1033) strips to 4 and
            // 9, both numeric, so each item is converted.
            if ((Type & ArrayFlag) == 0 || !IsNumeric(Type & ~ArrayFlag) || !IsNumeric(wanted & ~ArrayFlag))
                throw InvalidCast(Type, wanted);
            global::System.Array items = (global::System.Array)m_data;
            // The result has the same length as the source, so an empty source gives an empty
            // array.
            T[] result = new T[items.Length];
            for (int i = 0; i < result.Length; i++)
                result[i] = (T)Coerce(items.GetValue(i), Type & ~ArrayFlag, wanted & ~ArrayFlag, typeof(T));
            return result;
        }

        /// <summary>A numeric scalar of <paramref name="type"/> converted for a getter of <paramref name="wanted"/>.</summary>
        private static object Coerce(object value, PropertyType type, PropertyType wanted, Type wantedType)
        {
            if (!IsNumeric(type) || !IsNumeric(wanted))
                throw InvalidCast(type, wanted);
            try
            {
                // Double to integer conversion rounds half to even, so 2.5 becomes 2 and 3.5
                // becomes 4.
                return Convert.ChangeType(value, wantedType, CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                // Overflow is rethrown as InvalidCastException carrying DISP_E_OVERFLOW, with the
                // source type, value and wanted type in the message.
                throw new InvalidCastException(global::Mcg.System.SR.Format(global::Mcg.System.SR.PropertyValue_InvalidCoersion, type, value, wanted), DISP_E_OVERFLOW);
            }
        }

        private static InvalidCastException InvalidCast(PropertyType type, PropertyType wanted)
        {
            return new InvalidCastException(global::Mcg.System.SR.Format(global::Mcg.System.SR.PropertyValue_InvalidCast, type, wanted), TYPE_E_TYPEMISMATCH);
        }
    }

    /// <summary>Base of the boxes of KeyValuePair and KeyValuePair[] for WinRT.</summary>
    public abstract class BoxedKeyValuePair
    {
        public abstract object Initialize(object pair);
        public abstract object GetTarget();
    }

    public sealed partial class CLRIKeyValuePairImpl<K, V>
    {
        private global::System.Collections.Generic.KeyValuePair<K, V> _pair;
    }

    public sealed partial class CLRIKeyValuePairArrayImpl<K, V>
    {
        private object _pairs;
    }

    public partial class ReferenceArrayImplBase
    {
        // IIterable<IInspectable>
        private static global::System.Guid IID_IIterableOfObject = new global::System.Guid("092b849b-60b1-52be-a44a-6fe8e933cbe4");
        private global::System.Collections.IList _list;
        private global::System.Collections.Generic.IEnumerable<object> _enumerableOfObject;
    }

    public sealed partial class ReferenceArrayImpl<T>
    {
        private T[] _value;
        private bool m_unboxed;
    }
}
