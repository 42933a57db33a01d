// Stand-in for windows.foundation.h's IPropertyValue (the interface of a boxed WinRT value) and PropertyType,
// shared by the PropertyValue stand-in and the callers that read one.
#pragma once
#include "com.h"

struct Point
{
    float X, Y;
};
struct Size
{
    float Width, Height;
};
struct Rect
{
    float X, Y, Width, Height;
};

constexpr GUID IID_IPropertyValue = {0x4bd682dd, 0x7554, 0x40e9, {0x9a, 0x9b, 0x82, 0x65, 0x4e, 0xde, 0x7e, 0x62}};

// Windows.Foundation.PropertyType; an array type is ArrayOf(its element type).
namespace PropertyType
{
enum : int32_t
{
    Empty = 0, UInt8 = 1, Int16 = 2, UInt16 = 3, Int32 = 4, UInt32 = 5, Int64 = 6, UInt64 = 7, Single = 8, Double = 9,
    Char16 = 10, Boolean = 11, String = 12, Inspectable = 13, DateTime = 14, TimeSpan = 15, Guid = 16, Point = 17,
    Size = 18, Rect = 19,
};
}
constexpr int32_t ArrayOf(int32_t element) { return 1024 + element; }

struct IPropertyValue : IInspectable
{
    virtual HRESULT get_Type(int32_t* type) = 0;
    virtual HRESULT get_IsNumericScalar(uint8_t* isNumericScalar) = 0;
    virtual HRESULT GetUInt8(uint8_t* value) = 0;
    virtual HRESULT GetInt16(int16_t* value) = 0;
    virtual HRESULT GetUInt16(uint16_t* value) = 0;
    virtual HRESULT GetInt32(int32_t* value) = 0;
    virtual HRESULT GetUInt32(uint32_t* value) = 0;
    virtual HRESULT GetInt64(int64_t* value) = 0;
    virtual HRESULT GetUInt64(uint64_t* value) = 0;
    virtual HRESULT GetSingle(float* value) = 0;
    virtual HRESULT GetDouble(double* value) = 0;
    virtual HRESULT GetChar16(char16_t* value) = 0;
    virtual HRESULT GetBoolean(uint8_t* value) = 0;
    virtual HRESULT GetString(HSTRING* value) = 0;
    virtual HRESULT GetGuid(GUID* value) = 0;
    virtual HRESULT GetDateTime(int64_t* value) = 0;
    virtual HRESULT GetTimeSpan(int64_t* value) = 0;
    virtual HRESULT GetPoint(Point* value) = 0;
    virtual HRESULT GetSize(Size* value) = 0;
    virtual HRESULT GetRect(Rect* value) = 0;
    virtual HRESULT GetUInt8Array(uint32_t* length, uint8_t** value) = 0;
    virtual HRESULT GetInt16Array(uint32_t* length, int16_t** value) = 0;
    virtual HRESULT GetUInt16Array(uint32_t* length, uint16_t** value) = 0;
    virtual HRESULT GetInt32Array(uint32_t* length, int32_t** value) = 0;
    virtual HRESULT GetUInt32Array(uint32_t* length, uint32_t** value) = 0;
    virtual HRESULT GetInt64Array(uint32_t* length, int64_t** value) = 0;
    virtual HRESULT GetUInt64Array(uint32_t* length, uint64_t** value) = 0;
    virtual HRESULT GetSingleArray(uint32_t* length, float** value) = 0;
    virtual HRESULT GetDoubleArray(uint32_t* length, double** value) = 0;
    virtual HRESULT GetChar16Array(uint32_t* length, char16_t** value) = 0;
    virtual HRESULT GetBooleanArray(uint32_t* length, uint8_t** value) = 0;
    virtual HRESULT GetStringArray(uint32_t* length, HSTRING** value) = 0;
    virtual HRESULT GetInspectableArray(uint32_t* length, IInspectable*** value) = 0;
    virtual HRESULT GetGuidArray(uint32_t* length, GUID** value) = 0;
    virtual HRESULT GetDateTimeArray(uint32_t* length, int64_t** value) = 0;
    virtual HRESULT GetTimeSpanArray(uint32_t* length, int64_t** value) = 0;
    virtual HRESULT GetPointArray(uint32_t* length, Point** value) = 0;
    virtual HRESULT GetSizeArray(uint32_t* length, Size** value) = 0;
    virtual HRESULT GetRectArray(uint32_t* length, Rect** value) = 0;
};

// Host entry point (propertyvalue.cpp): a new PropertyValue of type holding count items.
EXPORT HRESULT StandIn_CreatePropertyValue(int32_t type, const void* items, uint32_t count, IInspectable** value);
