// Stand-in for combase/ole32/oleaut32 (CoTaskMem, BSTR length) and the WinRT string functions
// (api-ms-win-core-winrt-string): HSTRINGs, created and fast-pass (reference) strings.
#include "com.h"
#include <cstdlib>

EXPORT void* CoTaskMemAlloc(size_t size) { return malloc(size ? size : 1); }
EXPORT void CoTaskMemFree(void* p) { free(p); }

// A BSTR points at its characters; the byte length (without terminator) is the 4 bytes before them.
EXPORT uint32_t SysStringLen(const char16_t* bstr) { return bstr ? ((const uint32_t*)bstr)[-1] / 2 : 0; }

// An HSTRING points at this header; a reference string's header lives in the caller's HSTRING_HEADER.
struct HSTRING__
{
    uint32_t flags; // 1: reference (fast-pass) string, not freed
    uint32_t length;
    const char16_t* buffer;
};
static_assert(sizeof(HSTRING__) <= 24, "fits in HSTRING_HEADER");

static const char16_t s_empty[1] = {0};

EXPORT HRESULT WindowsCreateString(const char16_t* source, uint32_t length, HSTRING* string)
{
    if (!string) return E_INVALIDARG;
    *string = nullptr;
    if (length == 0) return S_OK;
    if (!source) return E_POINTER;
    auto* s = (HSTRING__*)malloc(sizeof(HSTRING__) + (length + 1) * sizeof(char16_t));
    if (!s) return E_OUTOFMEMORY;
    auto* chars = (char16_t*)(s + 1);
    memcpy(chars, source, length * sizeof(char16_t));
    chars[length] = 0;
    s->flags = 0;
    s->length = length;
    s->buffer = chars;
    *string = s;
    return S_OK;
}

EXPORT HRESULT WindowsCreateStringReference(const char16_t* source, uint32_t length, void* header, HSTRING* string)
{
    if (!string || !header) return E_INVALIDARG;
    *string = nullptr;
    if (length == 0) return S_OK;
    if (!source || source[length] != 0) return E_INVALIDARG;
    auto* s = (HSTRING__*)header;
    s->flags = 1;
    s->length = length;
    s->buffer = source;
    *string = s;
    return S_OK;
}

EXPORT HRESULT WindowsDeleteString(HSTRING string)
{
    if (string && string->flags == 0) free(string);
    return S_OK;
}

EXPORT const char16_t* WindowsGetStringRawBuffer(HSTRING string, uint32_t* length)
{
    if (length) *length = string ? string->length : 0;
    return string ? string->buffer : s_empty;
}

EXPORT uint32_t StandIn_Release(IUnknown* unknown) { return unknown->Release(); }

HRESULT InspectableGetIids(const GUID* iids, uint32_t n, uint32_t* count, GUID** out)
{
    if (!count || !out) return E_POINTER;
    *out = (GUID*)CoTaskMemAlloc(n * sizeof(GUID));
    if (!*out) return E_OUTOFMEMORY;
    memcpy(*out, iids, n * sizeof(GUID));
    *count = n;
    return S_OK;
}

HRESULT CreateString(const char16_t* chars, HSTRING* string)
{
    uint32_t length = 0;
    while (chars && chars[length]) length++;
    return WindowsCreateString(chars, length, string);
}

HRESULT Duplicate(HSTRING string, HSTRING* copy)
{
    uint32_t length;
    const char16_t* chars = WindowsGetStringRawBuffer(string, &length);
    return WindowsCreateString(chars, length, copy);
}

HRESULT InspectableClassName(const char16_t* name, HSTRING* out) { return CreateString(name, out); }
