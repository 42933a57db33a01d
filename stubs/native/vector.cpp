// Stand-in for a WinRT vector (what Windows.Foundation.Collections hands out, e.g. a PropertySet's values or a
// XAML collection) and its view: IVector<T>, IVectorView<T>, IIterable<T>, IIterator<T> for the blittable element
// types, with their real parameterized IIDs (the WinRT SHA-1 rule, computed once and held here as constants).
#include "collections.h"
#include <string>
#include <vector>

struct ElementInfo
{
    const char* signature;
    size_t size;
    GUID iidVector, iidIterable, iidIterator, iidView;
};

static const ElementInfo s_elements[] = {
    {"i4", 4, {0xb939af5b, 0xb45d, 0x5489, {0x91, 0x49, 0x61, 0x44, 0x2c, 0x19, 0x05, 0xfe}}, {0x81a643fb, 0xf51c, 0x5565, {0x83, 0xc4, 0xf9, 0x64, 0x25, 0x77, 0x7b, 0x66}}, {0xbfea7f78, 0x50c2, 0x5f1d, {0xa6, 0xea, 0x9e, 0x97, 0x8d, 0x26, 0x99, 0xff}}, {0x8d720cdf, 0x3934, 0x5d3f, {0x9a, 0x55, 0x40, 0xe8, 0x06, 0x3b, 0x08, 0x6a}}},
    {"u2", 2, {0xfe60584c, 0xd4c8, 0x544b, {0xbc, 0x8e, 0x53, 0xdc, 0x14, 0xf9, 0xa0, 0x65}}, {0xecfa9a6f, 0xfa2e, 0x5345, {0xb2, 0x97, 0xef, 0xb4, 0xe8, 0xc6, 0xbe, 0x87}}, {0x5738fc25, 0x402b, 0x5fc1, {0xb1, 0xe4, 0x0a, 0xa2, 0x4e, 0xf6, 0x52, 0xf1}}, {0x9d0d0d9f, 0x6a82, 0x55a3, {0x98, 0xc5, 0x22, 0x84, 0x99, 0xdf, 0x38, 0xf9}}},
    {"struct(Windows.Foundation.HResult;i4)", 4, {0x2dd15a04, 0xe517, 0x52df, {0x90, 0x89, 0xfe, 0x4d, 0xcd, 0x0c, 0xd9, 0x2f}}, {0x3c32a639, 0x1a80, 0x5bc5, {0x8a, 0x8a, 0x0f, 0xb3, 0x4f, 0x02, 0x4d, 0x5a}}, {0x2f3ff881, 0xee85, 0x5eeb, {0x88, 0x76, 0x64, 0xb6, 0x6f, 0x8c, 0xc7, 0x52}}, {0xdbaf7b52, 0x1766, 0x5585, {0x86, 0xbd, 0xd4, 0xfa, 0x84, 0x76, 0x97, 0xef}}},
    {"i1", 1, {0xed7436a1, 0xa87f, 0x50c1, {0x94, 0xf3, 0x17, 0x2a, 0x8a, 0x74, 0x86, 0x0e}}, {0x3b1858cd, 0x902b, 0x5def, {0xa5, 0xc6, 0x83, 0x1c, 0x44, 0xe9, 0x2a, 0xfb}}, {0xa3ce6c8e, 0x7b29, 0x5c86, {0x8c, 0xbb, 0xe4, 0xcb, 0x3c, 0xe6, 0x8b, 0x19}}, {0xed77a0b6, 0xa687, 0x5ece, {0x93, 0x02, 0xe7, 0xa2, 0x59, 0x70, 0x31, 0xb4}}},
    {"i2", 2, {0x542f9937, 0x560b, 0x524f, {0xb0, 0x55, 0xbb, 0x7e, 0x46, 0xd3, 0x1d, 0xe0}}, {0x72ff2923, 0x4b4e, 0x53bb, {0x8f, 0xeb, 0x41, 0xec, 0x5f, 0x2b, 0xb7, 0x34}}, {0x5409069f, 0xe7c1, 0x5732, {0xbb, 0x69, 0xe5, 0x73, 0x6f, 0x03, 0xf9, 0xa9}}, {0xe53056ad, 0x8a0e, 0x5c41, {0xa6, 0x2d, 0xc9, 0x2e, 0x3a, 0xc2, 0xde, 0x58}}},
    {"u4", 4, {0x534832ed, 0x2a03, 0x5604, {0x89, 0x0d, 0x5a, 0x92, 0x8c, 0xd4, 0x27, 0xb9}}, {0x421d4b91, 0xb13b, 0x5f37, {0xae, 0x54, 0xb5, 0x24, 0x9b, 0xd8, 0x05, 0x39}}, {0xf06a2739, 0x9443, 0x5ef0, {0xb2, 0x84, 0xdc, 0x5a, 0xff, 0x3e, 0x7d, 0x10}}, {0xe5ce1a07, 0x8d33, 0x5007, {0xba, 0x64, 0x7d, 0x25, 0x08, 0xcc, 0xf8, 0x5c}}},
    {"b1", 1, {0x6180171d, 0x2ed8, 0x5e24, {0x8a, 0x55, 0x01, 0xec, 0xb1, 0x00, 0x9e, 0xb2}}, {0x30160817, 0x1d7d, 0x54e9, {0x99, 0xdb, 0xd7, 0x63, 0x62, 0x66, 0xa4, 0x76}}, {0x740a0296, 0xa535, 0x572a, {0xbf, 0x0b, 0x17, 0xc1, 0x8f, 0xf7, 0x1f, 0xe6}}, {0x243a09cb, 0x6f40, 0x56af, {0xa4, 0x42, 0xfe, 0x81, 0x43, 0x1f, 0xbe, 0xf5}}},
    {"u1", 1, {0x381832a4, 0x3c25, 0x53a4, {0x9b, 0xb7, 0xf3, 0x3e, 0xcd, 0xcf, 0x04, 0x4f}}, {0x88318266, 0xf3fd, 0x50fc, {0x8f, 0x08, 0xb8, 0x23, 0xa4, 0x1b, 0x60, 0xc1}}, {0x40556131, 0xa2a1, 0x5fab, {0xaa, 0xee, 0x5f, 0x35, 0x26, 0x8c, 0xa2, 0x6b}}, {0x6d05fb29, 0x7885, 0x544e, {0x93, 0x82, 0xa1, 0xad, 0x39, 0x1a, 0x3f, 0xa4}}},
    {"c2", 2, {0x848e45c7, 0x2fbb, 0x5d59, {0xa3, 0x5f, 0x0b, 0x4e, 0x88, 0x34, 0x91, 0x03}}, {0x3d54d66f, 0xc4a8, 0x58e8, {0x9a, 0x68, 0x53, 0x72, 0x9a, 0x6b, 0x90, 0x95}}, {0x33a0f9f3, 0xefe5, 0x52ec, {0xb6, 0x89, 0x94, 0x2c, 0x0c, 0x69, 0x9b, 0xf1}}, {0xc61b9bdd, 0x2933, 0x5773, {0xa4, 0x63, 0xe8, 0x13, 0x54, 0xdc, 0x0e, 0x26}}},
};

template <class T> struct IVector : IInspectable
{
    virtual HRESULT GetAt(uint32_t index, T* item) = 0;
    virtual HRESULT get_Size(uint32_t* size) = 0;
    virtual HRESULT GetView(IInspectable** view) = 0;
    virtual HRESULT IndexOf(T value, uint32_t* index, uint8_t* found) = 0;
    virtual HRESULT SetAt(uint32_t index, T value) = 0;
    virtual HRESULT InsertAt(uint32_t index, T value) = 0;
    virtual HRESULT RemoveAt(uint32_t index) = 0;
    virtual HRESULT Append(T value) = 0;
    virtual HRESULT RemoveAtEnd() = 0;
    virtual HRESULT Clear() = 0;
    virtual HRESULT GetMany(uint32_t startIndex, uint32_t capacity, T* items, uint32_t* actual) = 0;
    virtual HRESULT ReplaceAll(uint32_t count, const T* items) = 0;
};

template <class T> struct Vector;

template <class T> struct Iterator final : IIterator<T>, RefCount
{
    Vector<T>* owner;
    uint32_t index = 0;
    uint64_t version;

    explicit Iterator(Vector<T>* v) : owner(v), version(v->version) { owner->AddRef(); }
    ~Iterator() { owner->Release(); }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == owner->info->iidIterator)
        {
            *object = static_cast<IIterator<T>*>(this);
            AddRef();
            return S_OK;
        }
        *object = nullptr;
        return E_NOINTERFACE;
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }
    HRESULT GetIids(uint32_t* count, GUID** iids) override { return InspectableGetIids(&owner->info->iidIterator, 1, count, iids); }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.VectorIterator", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT get_Current(T* current) override
    {
        if (version != owner->version) return E_CHANGED_STATE;
        if (index >= owner->items.size()) return E_BOUNDS;
        *current = owner->items[index];
        return S_OK;
    }
    HRESULT get_HasCurrent(uint8_t* hasCurrent) override
    {
        if (version != owner->version) return E_CHANGED_STATE;
        *hasCurrent = index < owner->items.size();
        return S_OK;
    }
    HRESULT MoveNext(uint8_t* hasCurrent) override
    {
        if (version != owner->version) return E_CHANGED_STATE;
        if (index < owner->items.size()) index++;
        *hasCurrent = index < owner->items.size();
        return S_OK;
    }
    HRESULT GetMany(uint32_t capacity, T* items, uint32_t* actual) override
    {
        if (version != owner->version) return E_CHANGED_STATE;
        uint32_t n = 0;
        while (n < capacity && index < owner->items.size()) items[n++] = owner->items[index++];
        *actual = n;
        return S_OK;
    }
};

// A live view of a Vector<T>: reads go to the vector, First gives the vector's own iterator.
template <class T> struct VectorView final : IVectorView<T>, IIterable<T>, RefCount
{
    Vector<T>* owner;

    explicit VectorView(Vector<T>* v) : owner(v) { owner->AddRef(); }
    ~VectorView() { owner->Release(); }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == owner->info->iidView)
            *object = static_cast<IVectorView<T>*>(this);
        else if (iid == owner->info->iidIterable)
            *object = static_cast<IIterable<T>*>(this);
        else
        {
            *object = nullptr;
            return E_NOINTERFACE;
        }
        AddRef();
        return S_OK;
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }
    HRESULT GetIids(uint32_t* count, GUID** iids) override
    {
        GUID both[2] = {owner->info->iidView, owner->info->iidIterable};
        return InspectableGetIids(both, 2, count, iids);
    }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.VectorView", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT GetAt(uint32_t index, T* item) override { return owner->GetAt(index, item); }
    HRESULT get_Size(uint32_t* size) override { return owner->get_Size(size); }
    HRESULT IndexOf(T value, uint32_t* index, uint8_t* found) override { return owner->IndexOf(value, index, found); }
    HRESULT GetMany(uint32_t startIndex, uint32_t capacity, T* items, uint32_t* actual) override
    {
        return owner->GetMany(startIndex, capacity, items, actual);
    }

    HRESULT First(IIterator<T>** first) override
    {
        *first = new Iterator<T>(owner);
        return S_OK;
    }
};

template <class T> struct Vector final : IVector<T>, IIterable<T>, RefCount
{
    const ElementInfo* info;
    std::vector<T> items;
    uint64_t version = 0;

    Vector(const ElementInfo* i, const T* source, uint32_t count) : info(i), items(source, source + count) {}

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == info->iidVector)
            *object = static_cast<IVector<T>*>(this);
        else if (iid == info->iidIterable)
            *object = static_cast<IIterable<T>*>(this);
        else
        {
            *object = nullptr;
            return E_NOINTERFACE;
        }
        AddRef();
        return S_OK;
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }
    HRESULT GetIids(uint32_t* count, GUID** iids) override
    {
        GUID both[2] = {info->iidVector, info->iidIterable};
        return InspectableGetIids(both, 2, count, iids);
    }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.Vector", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT GetAt(uint32_t index, T* item) override
    {
        if (index >= items.size()) return E_BOUNDS;
        *item = items[index];
        return S_OK;
    }
    HRESULT get_Size(uint32_t* size) override
    {
        *size = (uint32_t)items.size();
        return S_OK;
    }
    HRESULT GetView(IInspectable** view) override
    {
        *view = static_cast<IVectorView<T>*>(new VectorView<T>(this));
        return S_OK;
    }
    HRESULT IndexOf(T value, uint32_t* index, uint8_t* found) override
    {
        for (uint32_t i = 0; i < items.size(); i++)
            if (memcmp(&items[i], &value, sizeof(T)) == 0)
            {
                *index = i;
                *found = 1;
                return S_OK;
            }
        *index = 0;
        *found = 0;
        return S_OK;
    }
    HRESULT SetAt(uint32_t index, T value) override
    {
        if (index >= items.size()) return E_BOUNDS;
        items[index] = value;
        version++;
        return S_OK;
    }
    HRESULT InsertAt(uint32_t index, T value) override
    {
        if (index > items.size()) return E_BOUNDS;
        items.insert(items.begin() + index, value);
        version++;
        return S_OK;
    }
    HRESULT RemoveAt(uint32_t index) override
    {
        if (index >= items.size()) return E_BOUNDS;
        items.erase(items.begin() + index);
        version++;
        return S_OK;
    }
    HRESULT Append(T value) override
    {
        items.push_back(value);
        version++;
        return S_OK;
    }
    HRESULT RemoveAtEnd() override
    {
        if (items.empty()) return E_BOUNDS;
        items.pop_back();
        version++;
        return S_OK;
    }
    HRESULT Clear() override
    {
        items.clear();
        version++;
        return S_OK;
    }
    HRESULT GetMany(uint32_t startIndex, uint32_t capacity, T* out, uint32_t* actual) override
    {
        if (startIndex > items.size()) return E_BOUNDS;
        uint32_t n = 0;
        while (n < capacity && startIndex + n < items.size())
        {
            out[n] = items[startIndex + n];
            n++;
        }
        *actual = n;
        return S_OK;
    }
    HRESULT ReplaceAll(uint32_t count, const T* source) override
    {
        items.assign(source, source + count);
        version++;
        return S_OK;
    }

    HRESULT First(IIterator<T>** first) override
    {
        *first = new Iterator<T>(this);
        return S_OK;
    }
};

template <class T> static IUnknown* NewVector(const ElementInfo* info, const void* items, uint32_t count)
{
    return static_cast<IVector<T>*>(new Vector<T>(info, (const T*)items, count));
}

template <class T> static uint32_t Read(IUnknown* vector, void* out, uint32_t capacity)
{
    auto* v = static_cast<Vector<T>*>(static_cast<IVector<T>*>(vector));
    uint32_t n = (uint32_t)v->items.size();
    if (out) memcpy(out, v->items.data(), (n < capacity ? n : capacity) * sizeof(T));
    return n;
}

static const ElementInfo* Find(const char* signature)
{
    for (auto& e : s_elements)
        if (strcmp(e.signature, signature) == 0) return &e;
    return nullptr;
}

// Host entry point: a new vector of the element type named by its WinRT signature, holding count items.
EXPORT HRESULT StandIn_CreateVector(const char* signature, const void* items, uint32_t count, IUnknown** vector)
{
    const ElementInfo* info = Find(signature);
    if (!info || !vector) return E_INVALIDARG;
    switch (info->size)
    {
    case 1: *vector = NewVector<uint8_t>(info, items, count); break;
    case 2: *vector = NewVector<uint16_t>(info, items, count); break;
    default: *vector = NewVector<uint32_t>(info, items, count); break;
    }
    return S_OK;
}

// Host entry point: copies what a vector made by StandIn_CreateVector holds; returns its size.
EXPORT uint32_t StandIn_ReadVector(IUnknown* vector, void* items, uint32_t capacity)
{
    GUID* iids;
    uint32_t n;
    static_cast<IInspectable*>(vector)->GetIids(&n, &iids);
    const ElementInfo* info = nullptr;
    for (auto& e : s_elements)
        if (e.iidVector == iids[0]) info = &e;
    CoTaskMemFree(iids);
    switch (info->size)
    {
    case 1: return Read<uint8_t>(vector, items, capacity);
    case 2: return Read<uint16_t>(vector, items, capacity);
    default: return Read<uint32_t>(vector, items, capacity);
    }
}
