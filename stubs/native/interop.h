// Stand-in for windows.ui.xaml.interop.h: the XAML bindable collection interfaces (IBindableVector, IBindableVectorView,
// IBindableIterable, IBindableIterator over IInspectable items) and TypeName, shared by the files that use them.
#pragma once
#include "com.h"

constexpr GUID IID_IBindableVector = {0x393de7de, 0x6fd0, 0x4c0d, {0xbb, 0x71, 0x47, 0x24, 0x4a, 0x11, 0x3e, 0x93}};
constexpr GUID IID_IBindableVectorView = {0x346dd6e7, 0x976e, 0x4bc3, {0x81, 0x5d, 0xec, 0xe2, 0x43, 0xbc, 0x0f, 0x33}};
constexpr GUID IID_IBindableIterable = {0x036d2c08, 0xdf29, 0x41af, {0x8a, 0xa2, 0xd7, 0x74, 0xbe, 0x62, 0xba, 0x6f}};
constexpr GUID IID_IBindableIterator = {0x6a1d6c07, 0x076d, 0x49f2, {0x83, 0x14, 0xf5, 0x2c, 0x9c, 0x9a, 0x83, 0x31}};

struct IBindableIterator : IInspectable
{
    virtual HRESULT get_Current(IInspectable** current) = 0;
    virtual HRESULT get_HasCurrent(uint8_t* hasCurrent) = 0;
    virtual HRESULT MoveNext(uint8_t* hasCurrent) = 0;
};

struct IBindableIterable : IInspectable
{
    virtual HRESULT First(IBindableIterator** first) = 0;
};

struct IBindableVectorView : IInspectable
{
    virtual HRESULT GetAt(uint32_t index, IInspectable** item) = 0;
    virtual HRESULT get_Size(uint32_t* size) = 0;
    virtual HRESULT IndexOf(IInspectable* value, uint32_t* index, uint8_t* found) = 0;
};

struct IBindableVector : IInspectable
{
    virtual HRESULT GetAt(uint32_t index, IInspectable** item) = 0;
    virtual HRESULT get_Size(uint32_t* size) = 0;
    virtual HRESULT GetView(IInspectable** view) = 0; // an IBindableVectorView
    virtual HRESULT IndexOf(IInspectable* value, uint32_t* index, uint8_t* found) = 0;
    virtual HRESULT SetAt(uint32_t index, IInspectable* value) = 0;
    virtual HRESULT InsertAt(uint32_t index, IInspectable* value) = 0;
    virtual HRESULT RemoveAt(uint32_t index) = 0;
    virtual HRESULT Append(IInspectable* value) = 0;
    virtual HRESULT RemoveAtEnd() = 0;
    virtual HRESULT Clear() = 0;
};

// Windows.UI.Xaml.Interop.TypeName (Kind: 0 Primitive, 1 Metadata, 2 Custom).
struct TypeName
{
    HSTRING Name;
    int32_t Kind;
};

// Host entry point (bindable.cpp): a new bindable vector holding count items (AddRef'd).
EXPORT HRESULT StandIn_CreateBindableVector(IInspectable* const* items, uint32_t count, IInspectable** vector);
