// Stand-in for the Windows.Foundation and Windows.Foundation.Collections types of Windows.winmd:
// only the members that src/ uses, with the real IIDs.
using global::System;
using global::System.Runtime.InteropServices;

namespace Windows.Foundation
{
    public enum PropertyType
    {
        Empty = 0, UInt8 = 1, Int16 = 2, UInt16 = 3, Int32 = 4, UInt32 = 5, Int64 = 6, UInt64 = 7, Single = 8, Double = 9,
        Char16 = 10, Boolean = 11, String = 12, Inspectable = 13, DateTime = 14, TimeSpan = 15, Guid = 16, Point = 17,
        Size = 18, Rect = 19, OtherType = 20,
        UInt8Array = 1025, Int16Array = 1026, UInt16Array = 1027, Int32Array = 1028, UInt32Array = 1029, Int64Array = 1030,
        UInt64Array = 1031, SingleArray = 1032, DoubleArray = 1033, Char16Array = 1034, BooleanArray = 1035, StringArray = 1036,
        InspectableArray = 1037, DateTimeArray = 1038, TimeSpanArray = 1039, GuidArray = 1040, PointArray = 1041,
        SizeArray = 1042, RectArray = 1043, OtherTypeArray = 1044,
    }

    public enum AsyncStatus { Started = 0, Completed = 1, Canceled = 2, Error = 3 }

    [StructLayout(LayoutKind.Sequential)]
    public struct Point
    {
        public float X;
        public float Y;
        public Point(double x, double y) { X = (float)x; Y = (float)y; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Size
    {
        public float Width;
        public float Height;
        public Size(double width, double height) { Width = (float)width; Height = (float)height; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;
        public Rect(double x, double y, double width, double height) { X = (float)x; Y = (float)y; Width = (float)width; Height = (float)height; }
    }

    [Guid("4bd682dd-7554-40e9-9a9b-82654ede7e62")]
    public interface IPropertyValue
    {
        PropertyType Type { get; }
        bool IsNumericScalar { get; }
        byte GetUInt8();
        short GetInt16();
        ushort GetUInt16();
        int GetInt32();
        uint GetUInt32();
        long GetInt64();
        ulong GetUInt64();
        float GetSingle();
        double GetDouble();
        char GetChar16();
        bool GetBoolean();
        string GetString();
        Guid GetGuid();
        DateTimeOffset GetDateTime();
        TimeSpan GetTimeSpan();
        Point GetPoint();
        Size GetSize();
        Rect GetRect();
        void GetUInt8Array(out byte[] value);
        void GetInt16Array(out short[] value);
        void GetUInt16Array(out ushort[] value);
        void GetInt32Array(out int[] value);
        void GetUInt32Array(out uint[] value);
        void GetInt64Array(out long[] value);
        void GetUInt64Array(out ulong[] value);
        void GetSingleArray(out float[] value);
        void GetDoubleArray(out double[] value);
        void GetChar16Array(out char[] value);
        void GetBooleanArray(out bool[] value);
        void GetStringArray(out string[] value);
        void GetInspectableArray(out object[] value);
        void GetGuidArray(out Guid[] value);
        void GetDateTimeArray(out DateTimeOffset[] value);
        void GetTimeSpanArray(out TimeSpan[] value);
        void GetPointArray(out Point[] value);
        void GetSizeArray(out Size[] value);
        void GetRectArray(out Rect[] value);
    }

    [Guid("61c17707-2d65-11e0-9ae8-d48564015472")]
    public interface IReferenceArray<T> : IPropertyValue
    {
        T[] Value { get; }
    }

    [Guid("96369f54-8eb6-48f0-abce-c1b211e627c3")]
    public interface IStringable
    {
        string ToString();
    }

    /// <summary>
    /// This stub declares no members, unlike the Windows.Foundation IAsyncAction, which has a
    /// Completed handler property and GetResults.
    /// </summary>
    [Guid("5a648006-843a-4da9-865b-9d26e5dfad7b")]
    public interface IAsyncAction
    {
    }

    [Guid("a4ed5c81-76c9-40bd-8be6-b1d90fb20ae7")]
    public delegate void AsyncActionCompletedHandler(IAsyncAction asyncInfo, AsyncStatus asyncStatus);
}

namespace Windows.Foundation.Collections
{
    [Guid("02b51929-c1c4-4a7e-8940-0312b5c18500")]
    public interface IKeyValuePair<K, V>
    {
        K Key { get; }
        V Value { get; }
    }

    [Guid("6a79e863-4300-459a-9966-cbb660963ee1")]
    public interface IIterator<T>
    {
        T Current { get; }
        bool HasCurrent { get; }
        bool MoveNext();
        uint GetMany(T[] items);
    }
}
