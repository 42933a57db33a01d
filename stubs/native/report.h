// Stand-in for the helpers of WinRT caller code (WRL's ComPtr, WIL's RETURN_IF_FAILED) and for the text a host entry
// point that plays such a caller writes as its report; shared by the files that play one.
#pragma once
#include "propertyvalue.h"
#include <string>

// As WIL's RETURN_IF_FAILED: returns the HRESULT of call if it failed.
#define RETURN_IF_FAILED(call) \
    do \
    { \
        HRESULT hr_ = (call); \
        if (hr_ < 0) return hr_; \
    } while (0)

// Owns one reference (as WRL's ComPtr): released when it goes out of scope.
template <class I> struct Ref
{
    I* p = nullptr;
    Ref() = default;
    Ref(const Ref&) = delete;
    ~Ref()
    {
        if (p) p->Release();
    }
    I* operator->() const { return p; }
};

// COM identity: the same object if both give the same IUnknown (two nulls are the same).
inline bool SameObject(IUnknown* a, IUnknown* b)
{
    if (a == b || !a || !b) return a == b;
    Ref<IUnknown> ua, ub;
    return a->QueryInterface(IID_IUnknown, (void**)&ua.p) >= 0 && b->QueryInterface(IID_IUnknown, (void**)&ub.p) >= 0 && ua.p == ub.p;
}

template <class N> inline std::u16string Decimal(N n)
{
    std::string s = std::to_string(n);
    return std::u16string(s.begin(), s.end());
}

inline std::u16string Text(HSTRING string)
{
    uint32_t length;
    const char16_t* chars = WindowsGetStringRawBuffer(string, &length);
    return std::u16string(chars, length);
}

// A received HSTRING as text; the HSTRING is deleted.
inline std::u16string Take(HSTRING s)
{
    std::u16string text = Text(s);
    WindowsDeleteString(s);
    return text;
}

// An item as text: null, a boxed String's text, a boxed Int32 in decimal, else ?.
inline std::u16string Render(IInspectable* item)
{
    if (!item) return u"null";
    Ref<IPropertyValue> pv;
    int32_t type, n;
    HSTRING s;
    std::u16string text = u"?";
    if (item->QueryInterface(IID_IPropertyValue, (void**)&pv.p) < 0 || pv->get_Type(&type) < 0) return text;
    if (type == PropertyType::String && pv->GetString(&s) >= 0)
        text = Take(s);
    else if (type == PropertyType::Int32 && pv->GetInt32(&n) >= 0)
        text = Decimal(n);
    return text;
}

// The PropertyType of a boxed value, or -1 if item is not an IPropertyValue.
inline int32_t TypeOf(IInspectable* item)
{
    Ref<IPropertyValue> pv;
    int32_t type;
    if (!item || item->QueryInterface(IID_IPropertyValue, (void**)&pv.p) < 0 || pv->get_Type(&type) < 0) return -1;
    return type;
}

// Items 0..size-1 of a bindable vector or view, rendered and joined by ','.
template <class I> inline HRESULT ReadAt(I* list, uint32_t size, std::u16string& text)
{
    for (uint32_t i = 0; i < size; i++)
    {
        Ref<IInspectable> item;
        RETURN_IF_FAILED(list->GetAt(i, &item.p));
        text += (i ? u"," : u"") + Render(item.p);
    }
    return S_OK;
}

// Copies text into report, truncated to capacity with its terminator.
inline void Write(const std::u16string& text, char16_t* report, uint32_t capacity)
{
    if (!capacity) return;
    size_t n = text.size() < capacity ? text.size() : capacity - 1;
    memcpy(report, text.data(), n * sizeof(char16_t));
    report[n] = 0;
}
