// Stand-in for a XAML bindable collection (Windows.UI.Xaml.Interop's IBindableVector/IBindableVectorView/
// IBindableIterable/IBindableIterator over IInspectable items, and a view of interface items behind IVectorView<X>,
// IIterable<X>, IIterator<X> for X = IBindableIterable or IIterable<Char16>), and for XAML itself driving a .NET
// collection it is handed (an ItemsSource): the calls it makes, written down as a report. Real IIDs (the WinRT rule
// for the parameterized ones, computed once and held here as constants).
#include "collections.h"
#include "interop.h"
#include "report.h"
#include <cstdio>
#include <vector>

constexpr GUID IID_IIterable_Char16 = {0x3d54d66f, 0xc4a8, 0x58e8, {0x9a, 0x68, 0x53, 0x72, 0x9a, 0x6b, 0x90, 0x95}};
constexpr GUID IID_IIterable_String = {0xe2fcc7c1, 0x3bfc, 0x5a0b, {0xb2, 0xb0, 0x72, 0xe7, 0x69, 0xd1, 0xcb, 0x7e}};
constexpr GUID IID_IIterable_Int32 = {0x81a643fb, 0xf51c, 0x5565, {0x83, 0xc4, 0xf9, 0x64, 0x25, 0x77, 0x7b, 0x66}};

static std::u16string Hex(HRESULT hr)
{
    char s[9];
    snprintf(s, sizeof s, "%08X", (uint32_t)hr);
    return std::u16string(s, s + 8);
}

// Bindable equality: the same object, or boxed Strings with the same text / boxed Int32s with the same value.
static bool SameItem(IInspectable* a, IInspectable* b)
{
    if (SameObject(a, b)) return true;
    int32_t type = TypeOf(a);
    return (type == PropertyType::String || type == PropertyType::Int32) && type == TypeOf(b) && Render(a) == Render(b);
}

struct BindableVector final : IBindableVector, IBindableIterable, RefCount
{
    std::vector<IInspectable*> items; // AddRef'd; null allowed
    uint64_t version = 0;

    BindableVector(IInspectable* const* source, uint32_t count) : items(source, source + count)
    {
        for (IInspectable* item : items)
            if (item) item->AddRef();
    }
    ~BindableVector()
    {
        for (IInspectable* item : items)
            if (item) item->Release();
    }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == IID_IBindableVector)
            *object = static_cast<IBindableVector*>(this);
        else if (iid == IID_IBindableIterable)
            *object = static_cast<IBindableIterable*>(this);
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
        GUID both[2] = {IID_IBindableVector, IID_IBindableIterable};
        return InspectableGetIids(both, 2, count, iids);
    }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.BindableVector", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT GetAt(uint32_t index, IInspectable** item) override
    {
        *item = nullptr;
        if (index >= items.size()) return E_BOUNDS;
        *item = items[index];
        if (*item) (*item)->AddRef();
        return S_OK;
    }
    HRESULT get_Size(uint32_t* size) override
    {
        *size = (uint32_t)items.size();
        return S_OK;
    }
    HRESULT GetView(IInspectable** view) override;
    HRESULT IndexOf(IInspectable* value, uint32_t* index, uint8_t* found) override
    {
        for (uint32_t i = 0; i < items.size(); i++)
            if (SameItem(items[i], value))
            {
                *index = i;
                *found = 1;
                return S_OK;
            }
        *index = 0;
        *found = 0;
        return S_OK;
    }
    HRESULT SetAt(uint32_t index, IInspectable* value) override
    {
        if (index >= items.size()) return E_BOUNDS;
        if (value) value->AddRef();
        if (items[index]) items[index]->Release();
        items[index] = value;
        version++;
        return S_OK;
    }
    HRESULT InsertAt(uint32_t index, IInspectable* value) override
    {
        if (index > items.size()) return E_BOUNDS;
        if (value) value->AddRef();
        items.insert(items.begin() + index, value);
        version++;
        return S_OK;
    }
    HRESULT RemoveAt(uint32_t index) override
    {
        if (index >= items.size()) return E_BOUNDS;
        if (items[index]) items[index]->Release();
        items.erase(items.begin() + index);
        version++;
        return S_OK;
    }
    HRESULT Append(IInspectable* value) override { return InsertAt((uint32_t)items.size(), value); }
    HRESULT RemoveAtEnd() override { return items.empty() ? E_BOUNDS : RemoveAt((uint32_t)items.size() - 1); }
    HRESULT Clear() override
    {
        for (IInspectable* item : items)
            if (item) item->Release();
        items.clear();
        version++;
        return S_OK;
    }

    HRESULT First(IBindableIterator** first) override;
};

struct BindableIterator final : IBindableIterator, RefCount
{
    BindableVector* owner;
    uint32_t index = 0;
    uint64_t version;

    explicit BindableIterator(BindableVector* v) : owner(v), version(v->version) { owner->AddRef(); }
    ~BindableIterator() { owner->Release(); }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == IID_IBindableIterator)
        {
            *object = static_cast<IBindableIterator*>(this);
            AddRef();
            return S_OK;
        }
        *object = nullptr;
        return E_NOINTERFACE;
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }
    HRESULT GetIids(uint32_t* count, GUID** iids) override { return InspectableGetIids(&IID_IBindableIterator, 1, count, iids); }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.BindableIterator", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT get_Current(IInspectable** current) override
    {
        *current = nullptr;
        if (version != owner->version) return E_CHANGED_STATE;
        return owner->GetAt(index, current);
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
};

// A live view of a BindableVector: reads go to the vector, First gives the vector's own iterator.
struct BindableVectorView final : IBindableVectorView, IBindableIterable, RefCount
{
    BindableVector* owner;

    explicit BindableVectorView(BindableVector* v) : owner(v) { owner->AddRef(); }
    ~BindableVectorView() { owner->Release(); }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == IID_IBindableVectorView)
            *object = static_cast<IBindableVectorView*>(this);
        else if (iid == IID_IBindableIterable)
            *object = static_cast<IBindableIterable*>(this);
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
        GUID both[2] = {IID_IBindableVectorView, IID_IBindableIterable};
        return InspectableGetIids(both, 2, count, iids);
    }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.BindableVectorView", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT GetAt(uint32_t index, IInspectable** item) override { return owner->GetAt(index, item); }
    HRESULT get_Size(uint32_t* size) override { return owner->get_Size(size); }
    HRESULT IndexOf(IInspectable* value, uint32_t* index, uint8_t* found) override { return owner->IndexOf(value, index, found); }

    HRESULT First(IBindableIterator** first) override { return owner->First(first); }
};

HRESULT BindableVector::GetView(IInspectable** view)
{
    *view = static_cast<IBindableVectorView*>(new BindableVectorView(this));
    return S_OK;
}

HRESULT BindableVector::First(IBindableIterator** first)
{
    *first = new BindableIterator(this);
    return S_OK;
}

// The IIDs of a view of X items: X itself (asked of each item), IVectorView<X>, IIterable<X>, IIterator<X>.
struct ItemsInfo
{
    GUID iidItem, iidView, iidIterable, iidIterator;
};

static const ItemsInfo s_bindableIterables = {IID_IBindableIterable,
    {0x3a2911d4, 0x0eb5, 0x50fc, {0xbf, 0x74, 0x3a, 0x65, 0x47, 0x84, 0x7d, 0xd3}},
    {0xaf2aea1d, 0x08d9, 0x5ca3, {0x98, 0x70, 0xc4, 0x3e, 0xa5, 0x4b, 0x97, 0x86}},
    {0xecaf88ba, 0x67ec, 0x5122, {0x84, 0x7b, 0x2b, 0xa1, 0x9f, 0x05, 0xee, 0x28}}};
static const ItemsInfo s_char16Iterables = {IID_IIterable_Char16,
    {0x035e7068, 0x370e, 0x529b, {0x87, 0x30, 0x8d, 0x2c, 0xcb, 0x76, 0xc2, 0x45}},
    {0x3aa628dd, 0xd6cd, 0x50f2, {0xbc, 0x94, 0xc2, 0xa3, 0xeb, 0x31, 0x4b, 0x1c}},
    {0x914a7c64, 0x7ae6, 0x5541, {0x93, 0xff, 0x1e, 0x5d, 0x0e, 0xa1, 0x8b, 0xc4}}};

template <class X> struct ItemsView;

template <class X> struct ItemsIterator final : IIterator<X*>, RefCount
{
    ItemsView<X>* owner;
    uint32_t index = 0;

    explicit ItemsIterator(ItemsView<X>* v) : owner(v) { owner->AddRef(); }
    ~ItemsIterator() { owner->Release(); }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == owner->info->iidIterator)
        {
            *object = static_cast<IIterator<X*>*>(this);
            AddRef();
            return S_OK;
        }
        *object = nullptr;
        return E_NOINTERFACE;
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }
    HRESULT GetIids(uint32_t* count, GUID** iids) override { return InspectableGetIids(&owner->info->iidIterator, 1, count, iids); }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.ItemsIterator", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT get_Current(X** current) override { return owner->GetAt(index, current); }
    HRESULT get_HasCurrent(uint8_t* hasCurrent) override
    {
        *hasCurrent = index < owner->items.size();
        return S_OK;
    }
    HRESULT MoveNext(uint8_t* hasCurrent) override
    {
        if (index < owner->items.size()) index++;
        *hasCurrent = index < owner->items.size();
        return S_OK;
    }
    HRESULT GetMany(uint32_t capacity, X** items, uint32_t* actual) override
    {
        HRESULT hr = owner->GetMany(index, capacity, items, actual);
        if (hr >= 0) index += *actual;
        return hr;
    }
};

// A fixed view of interface items, each the X its object gave on QueryInterface (one reference held).
template <class X> struct ItemsView final : IVectorView<X*>, IIterable<X*>, RefCount
{
    const ItemsInfo* info;
    std::vector<X*> items;

    explicit ItemsView(const ItemsInfo* i) : info(i) {}
    ~ItemsView()
    {
        for (X* item : items) item->Release();
    }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        if (iid == IID_IUnknown || iid == IID_IInspectable || iid == info->iidView)
            *object = static_cast<IVectorView<X*>*>(this);
        else if (iid == info->iidIterable)
            *object = static_cast<IIterable<X*>*>(this);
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
        GUID both[2] = {info->iidView, info->iidIterable};
        return InspectableGetIids(both, 2, count, iids);
    }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.ItemsView", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT GetAt(uint32_t index, X** item) override
    {
        *item = nullptr;
        if (index >= items.size()) return E_BOUNDS;
        *item = items[index];
        (*item)->AddRef();
        return S_OK;
    }
    HRESULT get_Size(uint32_t* size) override
    {
        *size = (uint32_t)items.size();
        return S_OK;
    }
    HRESULT IndexOf(X* value, uint32_t* index, uint8_t* found) override
    {
        for (uint32_t i = 0; i < items.size(); i++)
            if (SameObject(items[i], value))
            {
                *index = i;
                *found = 1;
                return S_OK;
            }
        *index = 0;
        *found = 0;
        return S_OK;
    }
    HRESULT GetMany(uint32_t startIndex, uint32_t capacity, X** out, uint32_t* actual) override
    {
        *actual = 0;
        if (startIndex > items.size()) return E_BOUNDS;
        uint32_t n = 0;
        while (n < capacity && startIndex + n < items.size())
        {
            out[n] = items[startIndex + n];
            out[n++]->AddRef();
        }
        *actual = n;
        return S_OK;
    }

    HRESULT First(IIterator<X*>** first) override
    {
        *first = new ItemsIterator<X>(this);
        return S_OK;
    }
};

template <class X> static HRESULT NewItemsView(const ItemsInfo* info, IInspectable* const* items, uint32_t count, IInspectable** view)
{
    auto* object = new ItemsView<X>(info);
    for (uint32_t i = 0; i < count; i++)
    {
        X* item;
        HRESULT hr = items[i] ? items[i]->QueryInterface(info->iidItem, (void**)&item) : E_POINTER;
        if (hr < 0)
        {
            object->Release();
            return hr;
        }
        object->items.push_back(item);
    }
    *view = static_cast<IVectorView<X*>*>(object);
    return S_OK;
}

// Host entry point: a new bindable vector holding count items (IInspectable*, null allowed; AddRef'd). Returns its
// IBindableVector pointer, which the caller owns.
EXPORT HRESULT StandIn_CreateBindableVector(IInspectable* const* items, uint32_t count, IInspectable** vector)
{
    if (!vector || (!items && count)) return E_POINTER;
    *vector = static_cast<IBindableVector*>(new BindableVector(items, count));
    return S_OK;
}

// Host entry point: a new view of count items, each QueryInterface'd for IBindableIterable (char16Iterables 0) or
// IIterable<Char16> (1); fails with the first failing QueryInterface's HRESULT (E_POINTER for a null item). Returns
// its IVectorView<X> pointer (also IIterable<X>), which the caller owns.
EXPORT HRESULT StandIn_CreateIterableView(int32_t char16Iterables, IInspectable* const* items, uint32_t count, IInspectable** view)
{
    if (!view || (!items && count)) return E_POINTER;
    *view = nullptr;
    if (char16Iterables) return NewItemsView<IIterable<char16_t>>(&s_char16Iterables, items, count, view);
    return NewItemsView<IBindableIterable>(&s_bindableIterables, items, count, view);
}

static HRESULT NewString(const char16_t* chars, Ref<IInspectable>& value)
{
    return StandIn_CreatePropertyValue(PropertyType::String, &chars, 1, &value.p);
}

static HRESULT NewInt32(int32_t n, Ref<IInspectable>& value) { return StandIn_CreatePropertyValue(PropertyType::Int32, &n, 1, &value.p); }

// The HRESULT of a call expected to fail; an item it hands out anyway is released.
static HRESULT Expected(HRESULT hr, IInspectable* item)
{
    if (hr >= 0 && item) item->Release();
    return hr;
}

// The items an iterator yields from where it is to the end (HasCurrent / Current / MoveNext), joined by ','.
static HRESULT ReadAll(IBindableIterator* it, std::u16string& text)
{
    uint8_t has;
    RETURN_IF_FAILED(it->get_HasCurrent(&has));
    for (bool first = true; has; first = false)
    {
        Ref<IInspectable> item;
        RETURN_IF_FAILED(it->get_Current(&item.p));
        text += (first ? u"" : u",") + Render(item.p);
        RETURN_IF_FAILED(it->MoveNext(&has));
    }
    return S_OK;
}

static HRESULT DriveBindableVector(IInspectable* object, std::u16string& text)
{
    Ref<IBindableVector> list;
    Ref<IBindableVectorView> view;
    Ref<IBindableIterable> iterable;
    Ref<IBindableIterator> it;
    Ref<IInspectable> b, upperA, seven, end, zero;
    IInspectable* extra = nullptr;
    uint32_t size, index;
    uint8_t found;
    RETURN_IF_FAILED(object->QueryInterface(IID_IBindableVector, (void**)&list.p));
    RETURN_IF_FAILED(list->get_Size(&size));
    text += u"size=" + Decimal(size) + u";items=";
    RETURN_IF_FAILED(ReadAt(list.p, size, text));
    HRESULT hr = list->GetAt(size, &extra);
    text += u";past=" + Hex(Expected(hr, extra));
    RETURN_IF_FAILED(NewString(u"b", b));
    RETURN_IF_FAILED(list->IndexOf(b.p, &index, &found));
    text += u";indexof=" + Decimal(found) + u":" + Decimal(index);

    RETURN_IF_FAILED(NewString(u"A", upperA));
    RETURN_IF_FAILED(NewInt32(7, seven));
    RETURN_IF_FAILED(NewString(u"end", end));
    RETURN_IF_FAILED(NewInt32(0, zero));
    RETURN_IF_FAILED(list->SetAt(0, upperA.p));
    RETURN_IF_FAILED(list->InsertAt(1, seven.p));
    RETURN_IF_FAILED(list->Append(end.p));
    RETURN_IF_FAILED(list->RemoveAt(3));
    RETURN_IF_FAILED(list->RemoveAtEnd());
    RETURN_IF_FAILED(list->get_Size(&size));
    text += u";insertpast=" + Hex(list->InsertAt(size + 1, zero.p));
    text += u";removepast=" + Hex(list->RemoveAt(size));

    RETURN_IF_FAILED(list->GetView((IInspectable**)&view.p));
    RETURN_IF_FAILED(view->get_Size(&size));
    text += u";view=" + Decimal(size) + u":";
    RETURN_IF_FAILED(ReadAt(view.p, size, text));
    extra = nullptr;
    hr = view->GetAt(size, &extra);
    text += u";viewpast=" + Hex(Expected(hr, extra));
    RETURN_IF_FAILED(view->IndexOf(b.p, &index, &found));
    text += u";viewindexof=" + Decimal(found) + u":" + Decimal(index);

    RETURN_IF_FAILED(list->QueryInterface(IID_IBindableIterable, (void**)&iterable.p));
    RETURN_IF_FAILED(iterable->First(&it.p));
    text += u";iter=";
    return ReadAll(it.p, text);
}

static HRESULT DriveBindableIterable(IInspectable* object, std::u16string& text)
{
    Ref<IBindableIterable> iterable;
    Ref<IBindableIterator> it;
    IInspectable* extra = nullptr;
    RETURN_IF_FAILED(object->QueryInterface(IID_IBindableIterable, (void**)&iterable.p));
    RETURN_IF_FAILED(iterable->First(&it.p));
    text += u"iter=";
    RETURN_IF_FAILED(ReadAll(it.p, text));
    HRESULT hr = it->get_Current(&extra);
    text += u";end=" + Hex(Expected(hr, extra));
    return S_OK;
}

// What an IIterator<Int32> hands out, as text (an IIterator<String>'s: Take(HSTRING)).
static std::u16string Take(int32_t n) { return Decimal(n); }

// K:items of one GetMany(capacity 10).
template <class T> static HRESULT ReadMany(IIterator<T>* it, std::u16string& text)
{
    T items[10] = {};
    uint32_t n;
    RETURN_IF_FAILED(it->GetMany(10, items, &n));
    text += Decimal(n) + u":";
    for (uint32_t i = 0; i < n; i++) text += (i ? u"," : u"") + Take(items[i]);
    return S_OK;
}

template <class T> static HRESULT DriveIterable(IInspectable* object, const GUID& iid, std::u16string& text)
{
    Ref<IIterable<T>> iterable;
    Ref<IIterator<T>> it, again;
    T current{};
    uint8_t has;
    RETURN_IF_FAILED(object->QueryInterface(iid, (void**)&iterable.p));
    RETURN_IF_FAILED(iterable->First(&it.p));
    RETURN_IF_FAILED(it->get_Current(&current));
    text += u"first=" + Take(current);
    RETURN_IF_FAILED(it->MoveNext(&has));
    text += u";next=" + Decimal(has) + u";many=";
    RETURN_IF_FAILED(ReadMany(it.p, text));
    RETURN_IF_FAILED(it->get_HasCurrent(&has));
    text += u";has=" + Decimal(has);
    current = T{};
    HRESULT hr = it->get_Current(&current);
    if (hr >= 0) Take(current);
    text += u";end=" + Hex(hr) + u";all=";
    RETURN_IF_FAILED(iterable->First(&again.p));
    return ReadMany(again.p, text);
}

// Host entry point: what XAML does with an IList it is handed as IBindableVector (reads, IndexOf, edits, bounds,
// its view, then its iterator). Writes the report (see the parts below) and returns S_OK, or the first failing
// HRESULT of a call expected to succeed (the report then holds the parts so far).
EXPORT HRESULT StandIn_DriveBindableVector(IInspectable* list, char16_t* report, uint32_t capacity)
{
    if (!list || !report) return E_POINTER;
    std::u16string text;
    HRESULT hr = DriveBindableVector(list, text);
    Write(text, report, capacity);
    return hr < 0 ? hr : S_OK;
}

// Host entry point: what XAML does with an IEnumerable it is handed as IBindableIterable: iter=items;end=HRESULT.
EXPORT HRESULT StandIn_DriveBindableIterable(IInspectable* iterable, char16_t* report, uint32_t capacity)
{
    if (!iterable || !report) return E_POINTER;
    std::u16string text;
    HRESULT hr = DriveBindableIterable(iterable, text);
    Write(text, report, capacity);
    return hr < 0 ? hr : S_OK;
}

// Host entry point: what a WinRT caller does with an IIterable<String> (elementKind 0) or IIterable<Int32> (1):
// first=;next=;many=K:items;has=;end=HRESULT;all=K:items.
EXPORT HRESULT StandIn_DriveIterable(IInspectable* iterable, int32_t elementKind, char16_t* report, uint32_t capacity)
{
    if (!iterable || !report) return E_POINTER;
    std::u16string text;
    HRESULT hr = elementKind ? DriveIterable<int32_t>(iterable, IID_IIterable_Int32, text)
                             : DriveIterable<HSTRING>(iterable, IID_IIterable_String, text);
    Write(text, report, capacity);
    return hr < 0 ? hr : S_OK;
}
