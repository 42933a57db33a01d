// Stand-in for windows.foundation.collections.h: the generic collection interfaces IIterator<T>, IIterable<T>,
// IVectorView<T> and IKeyValuePair<K, V> (one vtable shape for every T; the IID of each instantiation comes from the
// WinRT rule).
#pragma once
#include "com.h"

template <class T> struct IIterator : IInspectable
{
    virtual HRESULT get_Current(T* current) = 0;
    virtual HRESULT get_HasCurrent(uint8_t* hasCurrent) = 0;
    virtual HRESULT MoveNext(uint8_t* hasCurrent) = 0;
    virtual HRESULT GetMany(uint32_t capacity, T* items, uint32_t* actual) = 0;
};

template <class T> struct IIterable : IInspectable
{
    virtual HRESULT First(IIterator<T>** first) = 0;
};

template <class T> struct IVectorView : IInspectable
{
    virtual HRESULT GetAt(uint32_t index, T* item) = 0;
    virtual HRESULT get_Size(uint32_t* size) = 0;
    virtual HRESULT IndexOf(T value, uint32_t* index, uint8_t* found) = 0;
    virtual HRESULT GetMany(uint32_t startIndex, uint32_t capacity, T* items, uint32_t* actual) = 0;
};

template <class K, class V> struct IKeyValuePair : IInspectable
{
    virtual HRESULT get_Key(K* key) = 0;
    virtual HRESULT get_Value(V* value) = 0;
};
