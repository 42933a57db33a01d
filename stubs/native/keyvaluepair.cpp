// Stand-in for the Windows.Foundation.Collections KeyValuePair runtime class (the IKeyValuePair<K, V> a WinRT map's
// iterator hands out), for the twelve K, V the library knows, and for a WinRT caller reading a .NET key/value pair.
// Real IIDs (the WinRT rule, computed once and held here as constants).
#include "collections.h"
#include "interop.h"
#include "report.h"

// The host's form of a TypeName.
struct TypeNameChars
{
    const char16_t* name;
    int32_t kind;
};

// A key or value of each ABI type: Copy hands out a copy (a new HSTRING, an AddRef), Load takes one from the host's
// form (see StandIn_CreateKeyValuePair), Free ends an owned one.
template <class T> static HRESULT Copy(T from, T* to)
{
    *to = from;
    return S_OK;
}
static HRESULT Copy(HSTRING from, HSTRING* to) { return Duplicate(from, to); }
static HRESULT Copy(IInspectable* from, IInspectable** to)
{
    *to = from;
    if (from) from->AddRef();
    return S_OK;
}
static HRESULT Copy(const TypeName& from, TypeName* to)
{
    to->Kind = from.Kind;
    return Duplicate(from.Name, &to->Name);
}

template <class T> static HRESULT Load(const void* from, T* to) { return Copy(*(const T*)from, to); }
static HRESULT Load(const void* from, HSTRING* to) { return CreateString(*(const char16_t* const*)from, to); }
static HRESULT Load(const void* from, TypeName* to)
{
    to->Kind = ((const TypeNameChars*)from)->kind;
    return CreateString(((const TypeNameChars*)from)->name, &to->Name);
}

template <class T> static void Free(T) {}
static void Free(HSTRING s) { WindowsDeleteString(s); }
static void Free(IInspectable* item)
{
    if (item) item->Release();
}
static void Free(const TypeName& type) { WindowsDeleteString(type.Name); }

template <class K, class V> struct KeyValuePair final : IKeyValuePair<K, V>, RefCount
{
    GUID iid; // of its IKeyValuePair<K, V>
    K key{};
    V value{};

    explicit KeyValuePair(const GUID& i) : iid(i) {}
    ~KeyValuePair()
    {
        Free(key);
        Free(value);
    }

    HRESULT QueryInterface(const GUID& id, void** object) override
    {
        if (!object) return E_POINTER;
        if (id == IID_IUnknown || id == IID_IInspectable || id == iid)
        {
            *object = static_cast<IKeyValuePair<K, V>*>(this);
            AddRef();
            return S_OK;
        }
        *object = nullptr;
        return E_NOINTERFACE;
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }
    HRESULT GetIids(uint32_t* count, GUID** iids) override { return InspectableGetIids(&iid, 1, count, iids); }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(u"StandIn.KeyValuePair", name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }

    HRESULT get_Key(K* out) override { return out ? Copy(key, out) : E_POINTER; }
    HRESULT get_Value(V* out) override { return out ? Copy(value, out) : E_POINTER; }
};

template <class K, class V> static HRESULT New(const GUID& iid, const void* key, const void* value, IInspectable** pair)
{
    auto* object = new KeyValuePair<K, V>(iid);
    HRESULT hr = Load(key, &object->key);
    if (hr >= 0) hr = Load(value, &object->value);
    if (hr < 0)
    {
        object->Release();
        return hr;
    }
    *pair = static_cast<IKeyValuePair<K, V>*>(object);
    return S_OK;
}

// The twelve key/value types by name, each with the IID of its IKeyValuePair and its New.
struct PairKind
{
    const char *key, *value;
    GUID iid;
    HRESULT (*create)(const GUID& iid, const void* key, const void* value, IInspectable** pair);
};

static const PairKind s_kinds[] = {
    {"Int32", "Int32", {0xefbc9aaa, 0xf960, 0x5801, {0xb4, 0xd1, 0x2e, 0xd9, 0x31, 0xb9, 0x1f, 0xf9}}, New<int32_t, int32_t>},
    {"String", "String", {0x60310303, 0x49c5, 0x52e6, {0xab, 0xc6, 0xa9, 0xb3, 0x6e, 0xcc, 0xc7, 0x16}}, New<HSTRING, HSTRING>},
    {"UInt64", "String", {0x5f47359d, 0xcf9d, 0x57d3, {0x99, 0x2f, 0xc4, 0xb4, 0x8c, 0x00, 0xed, 0xaf}}, New<uint64_t, HSTRING>},
    {"Object", "Int32", {0x4a47bb13, 0x0531, 0x5b4d, {0xb0, 0xb4, 0x03, 0x84, 0x65, 0x12, 0x1b, 0x55}}, New<IInspectable*, int32_t>},
    {"Int32", "String", {0xc5d217e3, 0xa987, 0x583c, {0x82, 0x53, 0x74, 0xc4, 0x02, 0x04, 0xc5, 0x23}}, New<int32_t, HSTRING>},
    {"String", "Type", {0x7f78c3dd, 0x1e27, 0x557a, {0xad, 0x98, 0x79, 0x6e, 0xc8, 0xac, 0x0b, 0x83}}, New<HSTRING, TypeName>},
    {"Type", "Object", {0xe282e26b, 0xe790, 0x5a83, {0xbc, 0x59, 0x49, 0x2d, 0x48, 0x9c, 0xfe, 0x05}}, New<TypeName, IInspectable*>},
    {"Char16", "String", {0xf6970b0a, 0x61b9, 0x5fb4, {0xb1, 0xc3, 0x93, 0xfe, 0x75, 0xf1, 0x70, 0xa4}}, New<char16_t, HSTRING>},
    {"String", "Int32", {0x40e7e72d, 0xcbab, 0x588b, {0xa2, 0x27, 0x9e, 0x60, 0x53, 0x2f, 0x01, 0x21}}, New<HSTRING, int32_t>},
    {"Int32", "Object", {0xa3229107, 0x7a33, 0x5c29, {0x85, 0x14, 0x0d, 0x21, 0x75, 0x3a, 0x16, 0x50}}, New<int32_t, IInspectable*>},
    {"String", "Object", {0x09335560, 0x6c6b, 0x5a26, {0x93, 0x48, 0x97, 0xb7, 0x81, 0x13, 0x2b, 0x20}}, New<HSTRING, IInspectable*>},
    {"String", "UInt64", {0x1957e9ec, 0x1fdd, 0x5b6d, {0x86, 0x64, 0xb6, 0xfc, 0xe4, 0x40, 0x0e, 0x43}}, New<HSTRING, uint64_t>},
};

static const PairKind* Find(const char* key, const char* value)
{
    for (const PairKind& kind : s_kinds)
        if (!strcmp(kind.key, key) && !strcmp(kind.value, value)) return &kind;
    return nullptr;
}

// Host entry point: a new KeyValuePair of the named key and value types (Int32, UInt64, Char16, String, Object, Type;
// E_INVALIDARG for a pair not among the twelve). key and value point at an int32_t / uint64_t / char16_t / a
// null-terminated const char16_t* (null: the null HSTRING), copied / an IInspectable* (may be null), AddRef'd / a
// TypeNameChars. Returns its IInspectable pointer, which the caller owns.
EXPORT HRESULT StandIn_CreateKeyValuePair(const char* keyType, const void* key, const char* valueType, const void* value, IInspectable** pair)
{
    if (!keyType || !key || !valueType || !value || !pair) return E_POINTER;
    *pair = nullptr;
    const PairKind* kind = Find(keyType, valueType);
    return kind ? kind->create(kind->iid, key, value, pair) : E_INVALIDARG;
}

// What an IKeyValuePair<String, V> hands out as a value, as text; the reference received is released.
static std::u16string Take(uint64_t n) { return Decimal(n); }
static std::u16string Take(IInspectable* item)
{
    std::u16string text = Render(item);
    if (item) item->Release();
    return text;
}

// key=value of an item that is an IKeyValuePair<String, V> (E_POINTER for a null item).
template <class V> static HRESULT ReadPair(IInspectable* item, const GUID& iid, std::u16string& text)
{
    Ref<IKeyValuePair<HSTRING, V>> pair;
    HSTRING key = nullptr;
    V value{};
    RETURN_IF_FAILED(item ? item->QueryInterface(iid, (void**)&pair.p) : E_POINTER);
    RETURN_IF_FAILED(pair->get_Key(&key));
    text += Take(key) + u"=";
    RETURN_IF_FAILED(pair->get_Value(&value));
    text += Take(value);
    return S_OK;
}

// key=value of one pair, or of each item of a boxed InspectableArray joined by ','.
template <class V> static HRESULT ReadPairs(IInspectable* object, const GUID& iid, std::u16string& text)
{
    Ref<IUnknown> pair;
    Ref<IPropertyValue> pv;
    uint32_t count = 0;
    IInspectable** items = nullptr;
    if (object->QueryInterface(iid, (void**)&pair.p) >= 0) return ReadPair<V>(object, iid, text);
    RETURN_IF_FAILED(object->QueryInterface(IID_IPropertyValue, (void**)&pv.p));
    HRESULT hr = pv->GetInspectableArray(&count, &items);
    for (uint32_t i = 0; i < count; i++)
    {
        if (hr >= 0)
        {
            text += i ? u"," : u"";
            hr = ReadPair<V>(items[i], iid, text);
        }
        Free(items[i]);
    }
    CoTaskMemFree(items);
    return hr;
}

// Host entry point: what a WinRT caller does with a .NET key/value pair (an IKeyValuePair<String, V>, V UInt64 if
// uint64Values else Object) or a boxed InspectableArray of them: Key and Value of each. Writes the report (key=value,
// joined by ','; a UInt64 in decimal, an Object rendered as an item) and returns S_OK, or the first failing HRESULT
// (the report then holds the parts so far).
EXPORT HRESULT StandIn_ReadKeyValuePairs(IInspectable* object, int32_t uint64Values, char16_t* report, uint32_t capacity)
{
    if (!object || !report) return E_POINTER;
    std::u16string text;
    const GUID& iid = Find("String", uint64Values ? "UInt64" : "Object")->iid;
    HRESULT hr = uint64Values ? ReadPairs<uint64_t>(object, iid, text) : ReadPairs<IInspectable*>(object, iid, text);
    Write(text, report, capacity);
    return hr < 0 ? hr : S_OK;
}
