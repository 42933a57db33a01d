// Stand-in for the Windows COM/WinRT base (combase): GUIDs, IUnknown/IInspectable with the real COM ABI
// (first word of an object points at its vtable; IUnknown slots 0-2, IInspectable 3-5), HRESULTs, HSTRINGs.
#pragma once
#include <atomic>
#include <cstdint>
#include <cstring>

#define EXPORT extern "C" __attribute__((visibility("default")))

typedef int32_t HRESULT;
constexpr HRESULT S_OK = 0;
constexpr HRESULT S_FALSE = 1;
constexpr HRESULT E_NOTIMPL = (HRESULT)0x80004001;
constexpr HRESULT E_NOINTERFACE = (HRESULT)0x80004002;
constexpr HRESULT E_POINTER = (HRESULT)0x80004003;
constexpr HRESULT E_FAIL = (HRESULT)0x80004005;
constexpr HRESULT E_OUTOFMEMORY = (HRESULT)0x8007000E;
constexpr HRESULT E_INVALIDARG = (HRESULT)0x80070057;
constexpr HRESULT E_BOUNDS = (HRESULT)0x8000000B;
constexpr HRESULT E_CHANGED_STATE = (HRESULT)0x8000000C;
constexpr HRESULT TYPE_E_TYPEMISMATCH = (HRESULT)0x80028CA0;

struct GUID
{
    uint32_t Data1;
    uint16_t Data2, Data3;
    uint8_t Data4[8];
};
inline bool operator==(const GUID& a, const GUID& b) { return memcmp(&a, &b, sizeof(GUID)) == 0; }

constexpr GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xc0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};
constexpr GUID IID_IInspectable = {0xaf86e2e0, 0xb12d, 0x4c6a, {0x9c, 0x5a, 0xd7, 0xaa, 0x65, 0x10, 0x1e, 0x90}};

struct HSTRING__;
typedef HSTRING__* HSTRING;

struct IUnknown
{
    virtual HRESULT QueryInterface(const GUID& iid, void** object) = 0;
    virtual uint32_t AddRef() = 0;
    virtual uint32_t Release() = 0;
};

struct IInspectable : IUnknown
{
    virtual HRESULT GetIids(uint32_t* count, GUID** iids) = 0;
    virtual HRESULT GetRuntimeClassName(HSTRING* className) = 0;
    virtual HRESULT GetTrustLevel(int32_t* trustLevel) = 0;
};

EXPORT void* CoTaskMemAlloc(size_t size);
EXPORT void CoTaskMemFree(void* p);
EXPORT HRESULT WindowsCreateString(const char16_t* source, uint32_t length, HSTRING* string);
EXPORT HRESULT WindowsDeleteString(HSTRING string);
EXPORT const char16_t* WindowsGetStringRawBuffer(HSTRING string, uint32_t* length);

// Reference counting shared by the stand-in's objects; Derived's IUnknown slots call these.
struct RefCount
{
    std::atomic<uint32_t> refs{1};
    uint32_t AddRefImpl() { return ++refs; }
    template <class Derived> static uint32_t ReleaseImpl(Derived* self)
    {
        uint32_t left = --self->refs;
        if (left == 0) delete self;
        return left;
    }
};

// A new HSTRING holding a null-terminated string (null: the null HSTRING); a new copy of an HSTRING.
HRESULT CreateString(const char16_t* chars, HSTRING* string);
HRESULT Duplicate(HSTRING string, HSTRING* copy);

// GetIids / GetRuntimeClassName for an object with the given interfaces and class name.
HRESULT InspectableGetIids(const GUID* iids, uint32_t n, uint32_t* count, GUID** out);
HRESULT InspectableClassName(const char16_t* name, HSTRING* out);
