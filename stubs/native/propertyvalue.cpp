// Stand-in for the Windows.Foundation.PropertyValue runtime class (a boxed scalar or array behind IPropertyValue,
// as PropertyValue.CreateInt32 etc. hand out) and for a WinRT caller that reads one through its getters.
#include "propertyvalue.h"
#include <vector>

// Element size of each scalar type 1..19 (0 for Empty).
static const size_t s_sizes[] = {0, 1, 2, 2, 4, 4, 8, 8, 4, 8, 2, 1, sizeof(HSTRING), sizeof(IInspectable*), 8, 8, 16, 8, 8, 16};

// The scalar type of a known PropertyType (its element type for an array), or -1.
static int32_t ElementType(int32_t type)
{
    if (type >= PropertyType::Empty && type <= PropertyType::Rect) return type;
    if (type >= ArrayOf(PropertyType::UInt8) && type <= ArrayOf(PropertyType::Rect)) return type - ArrayOf(0);
    return -1;
}

struct PropertyValue final : IPropertyValue, RefCount
{
    int32_t type;
    uint32_t count;
    std::vector<uint8_t> bytes; // count elements of the type's size; HSTRINGs and IInspectable*s are owned

    PropertyValue(int32_t t, uint32_t n) : type(t), count(n), bytes(n * s_sizes[ElementType(t)]) {}
    ~PropertyValue()
    {
        int32_t element = ElementType(type);
        for (uint32_t i = 0; i < count; i++)
            if (element == PropertyType::String)
                WindowsDeleteString(((HSTRING*)bytes.data())[i]);
            else if (element == PropertyType::Inspectable && ((IInspectable**)bytes.data())[i])
                ((IInspectable**)bytes.data())[i]->Release();
    }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == IID_IPropertyValue)
        {
            *object = static_cast<IPropertyValue*>(this);
            AddRef();
            return S_OK;
        }
        *object = nullptr;
        return E_NOINTERFACE;
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }
    HRESULT GetIids(uint32_t* count, GUID** iids) override { return InspectableGetIids(&IID_IPropertyValue, 1, count, iids); }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.PropertyValue", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    // The scalar getter for type want: the one element, or TYPE_E_TYPEMISMATCH and zero.
    template <class T> HRESULT Scalar(int32_t want, T* value)
    {
        if (!value) return E_POINTER;
        *value = T{};
        if (type != want) return TYPE_E_TYPEMISMATCH;
        memcpy(value, bytes.data(), sizeof(T));
        return S_OK;
    }

    // The array getter for type want: a new CoTaskMem copy the caller owns (strings duplicated, inspectables
    // AddRef'd), or TYPE_E_TYPEMISMATCH and null.
    template <class T> HRESULT Array(int32_t want, uint32_t* length, T** value)
    {
        if (!length || !value) return E_POINTER;
        *length = 0;
        *value = nullptr;
        if (type != want) return TYPE_E_TYPEMISMATCH;
        T* items = (T*)CoTaskMemAlloc(count * sizeof(T));
        if (!items) return E_OUTOFMEMORY;
        memcpy((void*)items, bytes.data(), count * sizeof(T));
        if (want == ArrayOf(PropertyType::String))
            for (uint32_t i = 0; i < count; i++)
            {
                HRESULT hr = Duplicate(((HSTRING*)bytes.data())[i], (HSTRING*)&items[i]);
                if (hr < 0)
                {
                    for (uint32_t j = 0; j < i; j++) WindowsDeleteString(((HSTRING*)items)[j]);
                    CoTaskMemFree(items);
                    return hr;
                }
            }
        if (want == ArrayOf(PropertyType::Inspectable))
            for (uint32_t i = 0; i < count; i++)
                if (((IInspectable**)items)[i]) ((IInspectable**)items)[i]->AddRef();
        *length = count;
        *value = items;
        return S_OK;
    }

    HRESULT get_Type(int32_t* value) override
    {
        if (!value) return E_POINTER;
        *value = type;
        return S_OK;
    }
    HRESULT get_IsNumericScalar(uint8_t* value) override
    {
        if (!value) return E_POINTER;
        *value = type >= PropertyType::UInt8 && type <= PropertyType::Double;
        return S_OK;
    }
    HRESULT GetUInt8(uint8_t* value) override { return Scalar(PropertyType::UInt8, value); }
    HRESULT GetInt16(int16_t* value) override { return Scalar(PropertyType::Int16, value); }
    HRESULT GetUInt16(uint16_t* value) override { return Scalar(PropertyType::UInt16, value); }
    HRESULT GetInt32(int32_t* value) override { return Scalar(PropertyType::Int32, value); }
    HRESULT GetUInt32(uint32_t* value) override { return Scalar(PropertyType::UInt32, value); }
    HRESULT GetInt64(int64_t* value) override { return Scalar(PropertyType::Int64, value); }
    HRESULT GetUInt64(uint64_t* value) override { return Scalar(PropertyType::UInt64, value); }
    HRESULT GetSingle(float* value) override { return Scalar(PropertyType::Single, value); }
    HRESULT GetDouble(double* value) override { return Scalar(PropertyType::Double, value); }
    HRESULT GetChar16(char16_t* value) override { return Scalar(PropertyType::Char16, value); }
    HRESULT GetBoolean(uint8_t* value) override { return Scalar(PropertyType::Boolean, value); }
    HRESULT GetString(HSTRING* value) override
    {
        HRESULT hr = Scalar(PropertyType::String, value);
        return hr < 0 ? hr : Duplicate(*value, value);
    }
    HRESULT GetGuid(GUID* value) override { return Scalar(PropertyType::Guid, value); }
    HRESULT GetDateTime(int64_t* value) override { return Scalar(PropertyType::DateTime, value); }
    HRESULT GetTimeSpan(int64_t* value) override { return Scalar(PropertyType::TimeSpan, value); }
    HRESULT GetPoint(Point* value) override { return Scalar(PropertyType::Point, value); }
    HRESULT GetSize(Size* value) override { return Scalar(PropertyType::Size, value); }
    HRESULT GetRect(Rect* value) override { return Scalar(PropertyType::Rect, value); }
    HRESULT GetUInt8Array(uint32_t* length, uint8_t** value) override { return Array(ArrayOf(PropertyType::UInt8), length, value); }
    HRESULT GetInt16Array(uint32_t* length, int16_t** value) override { return Array(ArrayOf(PropertyType::Int16), length, value); }
    HRESULT GetUInt16Array(uint32_t* length, uint16_t** value) override { return Array(ArrayOf(PropertyType::UInt16), length, value); }
    HRESULT GetInt32Array(uint32_t* length, int32_t** value) override { return Array(ArrayOf(PropertyType::Int32), length, value); }
    HRESULT GetUInt32Array(uint32_t* length, uint32_t** value) override { return Array(ArrayOf(PropertyType::UInt32), length, value); }
    HRESULT GetInt64Array(uint32_t* length, int64_t** value) override { return Array(ArrayOf(PropertyType::Int64), length, value); }
    HRESULT GetUInt64Array(uint32_t* length, uint64_t** value) override { return Array(ArrayOf(PropertyType::UInt64), length, value); }
    HRESULT GetSingleArray(uint32_t* length, float** value) override { return Array(ArrayOf(PropertyType::Single), length, value); }
    HRESULT GetDoubleArray(uint32_t* length, double** value) override { return Array(ArrayOf(PropertyType::Double), length, value); }
    HRESULT GetChar16Array(uint32_t* length, char16_t** value) override { return Array(ArrayOf(PropertyType::Char16), length, value); }
    HRESULT GetBooleanArray(uint32_t* length, uint8_t** value) override { return Array(ArrayOf(PropertyType::Boolean), length, value); }
    HRESULT GetStringArray(uint32_t* length, HSTRING** value) override { return Array(ArrayOf(PropertyType::String), length, value); }
    HRESULT GetInspectableArray(uint32_t* length, IInspectable*** value) override { return Array(ArrayOf(PropertyType::Inspectable), length, value); }
    HRESULT GetGuidArray(uint32_t* length, GUID** value) override { return Array(ArrayOf(PropertyType::Guid), length, value); }
    HRESULT GetDateTimeArray(uint32_t* length, int64_t** value) override { return Array(ArrayOf(PropertyType::DateTime), length, value); }
    HRESULT GetTimeSpanArray(uint32_t* length, int64_t** value) override { return Array(ArrayOf(PropertyType::TimeSpan), length, value); }
    HRESULT GetPointArray(uint32_t* length, Point** value) override { return Array(ArrayOf(PropertyType::Point), length, value); }
    HRESULT GetSizeArray(uint32_t* length, Size** value) override { return Array(ArrayOf(PropertyType::Size), length, value); }
    HRESULT GetRectArray(uint32_t* length, Rect** value) override { return Array(ArrayOf(PropertyType::Rect), length, value); }
};

// Host entry point: a new PropertyValue of the given type holding count items (exactly 1 for a scalar type, 0 for
// Empty). String items are null-terminated char16_t* (null: the null HSTRING), copied; Inspectable items are
// IInspectable* (may be null), AddRef'd. Returns its IInspectable pointer, which the caller owns.
EXPORT HRESULT StandIn_CreatePropertyValue(int32_t type, const void* items, uint32_t count, IInspectable** value)
{
    if (!value) return E_POINTER;
    *value = nullptr;
    int32_t element = ElementType(type);
    if (element < 0 || (type < ArrayOf(0) && count != (element == PropertyType::Empty ? 0u : 1u))) return E_INVALIDARG;
    if (!items && count) return E_POINTER;
    auto* object = new PropertyValue(type, count);
    if (element == PropertyType::String)
        for (uint32_t i = 0; i < count; i++)
        {
            HRESULT hr = CreateString(((const char16_t* const*)items)[i], &((HSTRING*)object->bytes.data())[i]);
            if (hr < 0)
            {
                object->Release();
                return hr;
            }
        }
    else if (count)
    {
        memcpy(object->bytes.data(), items, object->bytes.size());
        if (element == PropertyType::Inspectable)
            for (uint32_t i = 0; i < count; i++)
                if (((IInspectable**)object->bytes.data())[i]) ((IInspectable**)object->bytes.data())[i]->AddRef();
    }
    *value = static_cast<IPropertyValue*>(object);
    return S_OK;
}

template <class T> static HRESULT ReadScalar(IPropertyValue* pv, HRESULT (IPropertyValue::*get)(T*), uint32_t* count, void** data)
{
    T* item = (T*)CoTaskMemAlloc(sizeof(T));
    if (!item) return E_OUTOFMEMORY;
    HRESULT hr = (pv->*get)(item);
    if (hr < 0)
    {
        CoTaskMemFree(item);
        return hr;
    }
    *count = 1;
    *data = item;
    return hr;
}

template <class T> static HRESULT ReadArray(IPropertyValue* pv, HRESULT (IPropertyValue::*get)(uint32_t*, T**), uint32_t* count, void** data)
{
    uint32_t length = 0;
    T* items = nullptr;
    HRESULT hr = (pv->*get)(&length, &items);
    if (hr < 0) return hr;
    *count = length;
    *data = (void*)items;
    return hr;
}

// Host entry point: what a WinRT caller does with a boxed value. QueryInterface for IPropertyValue, get_Type, then
// (unless kind is Empty) the getter for kind: its value(s) in a new CoTaskMem buffer, which the caller owns with
// any HSTRINGs / IInspectable references in it. Returns the getter's HRESULT (E_INVALIDARG for an unknown kind or
// Inspectable, which has no getter); on failure *data is null and *count 0.
EXPORT HRESULT StandIn_ReadPropertyValue(IInspectable* object, int32_t kind, int32_t* type, uint32_t* count, void** data)
{
    if (!object || !type || !count || !data) return E_POINTER;
    *type = PropertyType::Empty;
    *count = 0;
    *data = nullptr;
    if (ElementType(kind) < 0 || kind == PropertyType::Inspectable) return E_INVALIDARG;
    IPropertyValue* pv;
    HRESULT hr = object->QueryInterface(IID_IPropertyValue, (void**)&pv);
    if (hr < 0) return hr;
    hr = pv->get_Type(type);
    if (hr >= 0)
        switch (kind)
        {
        case PropertyType::Empty: break;
        case PropertyType::UInt8: hr = ReadScalar(pv, &IPropertyValue::GetUInt8, count, data); break;
        case PropertyType::Int16: hr = ReadScalar(pv, &IPropertyValue::GetInt16, count, data); break;
        case PropertyType::UInt16: hr = ReadScalar(pv, &IPropertyValue::GetUInt16, count, data); break;
        case PropertyType::Int32: hr = ReadScalar(pv, &IPropertyValue::GetInt32, count, data); break;
        case PropertyType::UInt32: hr = ReadScalar(pv, &IPropertyValue::GetUInt32, count, data); break;
        case PropertyType::Int64: hr = ReadScalar(pv, &IPropertyValue::GetInt64, count, data); break;
        case PropertyType::UInt64: hr = ReadScalar(pv, &IPropertyValue::GetUInt64, count, data); break;
        case PropertyType::Single: hr = ReadScalar(pv, &IPropertyValue::GetSingle, count, data); break;
        case PropertyType::Double: hr = ReadScalar(pv, &IPropertyValue::GetDouble, count, data); break;
        case PropertyType::Char16: hr = ReadScalar(pv, &IPropertyValue::GetChar16, count, data); break;
        case PropertyType::Boolean: hr = ReadScalar(pv, &IPropertyValue::GetBoolean, count, data); break;
        case PropertyType::String: hr = ReadScalar(pv, &IPropertyValue::GetString, count, data); break;
        case PropertyType::DateTime: hr = ReadScalar(pv, &IPropertyValue::GetDateTime, count, data); break;
        case PropertyType::TimeSpan: hr = ReadScalar(pv, &IPropertyValue::GetTimeSpan, count, data); break;
        case PropertyType::Guid: hr = ReadScalar(pv, &IPropertyValue::GetGuid, count, data); break;
        case PropertyType::Point: hr = ReadScalar(pv, &IPropertyValue::GetPoint, count, data); break;
        case PropertyType::Size: hr = ReadScalar(pv, &IPropertyValue::GetSize, count, data); break;
        case PropertyType::Rect: hr = ReadScalar(pv, &IPropertyValue::GetRect, count, data); break;
        case ArrayOf(PropertyType::UInt8): hr = ReadArray(pv, &IPropertyValue::GetUInt8Array, count, data); break;
        case ArrayOf(PropertyType::Int16): hr = ReadArray(pv, &IPropertyValue::GetInt16Array, count, data); break;
        case ArrayOf(PropertyType::UInt16): hr = ReadArray(pv, &IPropertyValue::GetUInt16Array, count, data); break;
        case ArrayOf(PropertyType::Int32): hr = ReadArray(pv, &IPropertyValue::GetInt32Array, count, data); break;
        case ArrayOf(PropertyType::UInt32): hr = ReadArray(pv, &IPropertyValue::GetUInt32Array, count, data); break;
        case ArrayOf(PropertyType::Int64): hr = ReadArray(pv, &IPropertyValue::GetInt64Array, count, data); break;
        case ArrayOf(PropertyType::UInt64): hr = ReadArray(pv, &IPropertyValue::GetUInt64Array, count, data); break;
        case ArrayOf(PropertyType::Single): hr = ReadArray(pv, &IPropertyValue::GetSingleArray, count, data); break;
        case ArrayOf(PropertyType::Double): hr = ReadArray(pv, &IPropertyValue::GetDoubleArray, count, data); break;
        case ArrayOf(PropertyType::Char16): hr = ReadArray(pv, &IPropertyValue::GetChar16Array, count, data); break;
        case ArrayOf(PropertyType::Boolean): hr = ReadArray(pv, &IPropertyValue::GetBooleanArray, count, data); break;
        case ArrayOf(PropertyType::String): hr = ReadArray(pv, &IPropertyValue::GetStringArray, count, data); break;
        case ArrayOf(PropertyType::Inspectable): hr = ReadArray(pv, &IPropertyValue::GetInspectableArray, count, data); break;
        case ArrayOf(PropertyType::DateTime): hr = ReadArray(pv, &IPropertyValue::GetDateTimeArray, count, data); break;
        case ArrayOf(PropertyType::TimeSpan): hr = ReadArray(pv, &IPropertyValue::GetTimeSpanArray, count, data); break;
        case ArrayOf(PropertyType::Guid): hr = ReadArray(pv, &IPropertyValue::GetGuidArray, count, data); break;
        case ArrayOf(PropertyType::Point): hr = ReadArray(pv, &IPropertyValue::GetPointArray, count, data); break;
        case ArrayOf(PropertyType::Size): hr = ReadArray(pv, &IPropertyValue::GetSizeArray, count, data); break;
        case ArrayOf(PropertyType::Rect): hr = ReadArray(pv, &IPropertyValue::GetRectArray, count, data); break;
        }
    pv->Release();
    return hr;
}
