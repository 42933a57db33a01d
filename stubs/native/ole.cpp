// Stand-in for ole32's classic COM monikers and storage: bind contexts (CreateBindCtx), the process-wide running object
// table (GetRunningObjectTable), item monikers (CreateItemMoniker) and memory streams (CreateStreamOnHGlobal), with the
// real IIDs and vtables (IUnknown-based: own slots from 3). Strings are LPOLESTRs (null-terminated UTF-16); those
// handed out are CoTaskMemAlloc'd.
#include "com.h"
#include <chrono>
#include <memory>
#include <mutex>
#include <string>
#include <vector>

constexpr HRESULT MK_S_REDUCED_TO_SELF = 0x000401E2;
constexpr HRESULT MK_S_HIM = 0x000401E5;
constexpr HRESULT MK_S_US = 0x000401E6;
constexpr HRESULT MK_E_UNAVAILABLE = (HRESULT)0x800401E3;
constexpr HRESULT MK_E_SYNTAX = (HRESULT)0x800401E4;
constexpr HRESULT MK_E_NOTBOUND = (HRESULT)0x800401E9;
constexpr HRESULT MK_E_NOSTORAGE = (HRESULT)0x800401ED;
constexpr HRESULT MK_E_NOPREFIX = (HRESULT)0x800401EE;
constexpr HRESULT STG_E_INVALIDFUNCTION = (HRESULT)0x80030001;
constexpr HRESULT STG_E_READFAULT = (HRESULT)0x8003001E;
constexpr HRESULT STG_E_LOCKVIOLATION = (HRESULT)0x80030021;

#define OLE_IID(d1) {d1, 0x0000, 0x0000, {0xc0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}}
constexpr GUID IID_IStream = OLE_IID(0x0000000c), IID_IBindCtx = OLE_IID(0x0000000e), IID_IMoniker = OLE_IID(0x0000000f),
               IID_IRunningObjectTable = OLE_IID(0x00000010), IID_IEnumString = OLE_IID(0x00000101),
               IID_IEnumMoniker = OLE_IID(0x00000102), IID_IPersistStream = OLE_IID(0x00000109),
               IID_IPersist = OLE_IID(0x0000010c), CLSID_ItemMoniker = OLE_IID(0x00000304);
constexpr GUID IID_ISequentialStream = {0x0c733a30, 0x2a1c, 0x11ce, {0xad, 0xe5, 0x00, 0xaa, 0x00, 0x44, 0x77, 0x3a}};

struct FILETIME
{
    uint32_t low, high;
};
struct BIND_OPTS
{
    uint32_t cbStruct, grfFlags, grfMode, dwTickCountDeadline;
};
struct STATSTG // the x64/arm64 layout
{
    char16_t* pwcsName;
    uint32_t type;
    uint64_t cbSize;
    FILETIME mtime, ctime, atime;
    uint32_t grfMode, grfLocksSupported;
    GUID clsid;
    uint32_t grfStateBits, reserved;
};
static_assert(sizeof(STATSTG) == 80, "STATSTG as on 64-bit Windows");

struct IMoniker;
struct IBindCtx;

template <class T> struct IEnum : IUnknown // IEnumMoniker, IEnumString
{
    virtual HRESULT Next(uint32_t celt, T* items, uint32_t* fetched) = 0;
    virtual HRESULT Skip(uint32_t celt) = 0;
    virtual HRESULT Reset() = 0;
    virtual HRESULT Clone(IEnum** clone) = 0;
};
typedef IEnum<IMoniker*> IEnumMoniker;
typedef IEnum<char16_t*> IEnumString;

struct IStream : IUnknown // ISequentialStream (Read, Write), then IStream
{
    virtual HRESULT Read(void* pv, uint32_t cb, uint32_t* read) = 0;
    virtual HRESULT Write(const void* pv, uint32_t cb, uint32_t* written) = 0;
    virtual HRESULT Seek(int64_t move, uint32_t origin, uint64_t* newPosition) = 0;
    virtual HRESULT SetSize(uint64_t size) = 0;
    virtual HRESULT CopyTo(IStream* dest, uint64_t cb, uint64_t* read, uint64_t* written) = 0;
    virtual HRESULT Commit(uint32_t flags) = 0;
    virtual HRESULT Revert() = 0;
    virtual HRESULT LockRegion(uint64_t offset, uint64_t cb, uint32_t type) = 0;
    virtual HRESULT UnlockRegion(uint64_t offset, uint64_t cb, uint32_t type) = 0;
    virtual HRESULT Stat(STATSTG* stat, uint32_t flag) = 0;
    virtual HRESULT Clone(IStream** clone) = 0;
};

struct IMoniker : IUnknown // IPersist (GetClassID), IPersistStream (IsDirty .. GetSizeMax), then IMoniker
{
    virtual HRESULT GetClassID(GUID* clsid) = 0;
    virtual HRESULT IsDirty() = 0;
    virtual HRESULT Load(IStream* stream) = 0;
    virtual HRESULT Save(IStream* stream, int32_t clearDirty) = 0;
    virtual HRESULT GetSizeMax(uint64_t* size) = 0;
    virtual HRESULT BindToObject(IBindCtx* bc, IMoniker* left, const GUID& iid, void** object) = 0;
    virtual HRESULT BindToStorage(IBindCtx* bc, IMoniker* left, const GUID& iid, void** object) = 0;
    virtual HRESULT Reduce(IBindCtx* bc, int32_t howFar, IMoniker** left, IMoniker** reduced) = 0;
    virtual HRESULT ComposeWith(IMoniker* right, int32_t onlyIfNotGeneric, IMoniker** composite) = 0;
    virtual HRESULT Enum(int32_t forward, IEnumMoniker** enumerator) = 0;
    virtual HRESULT IsEqual(IMoniker* other) = 0;
    virtual HRESULT Hash(uint32_t* hash) = 0;
    virtual HRESULT IsRunning(IBindCtx* bc, IMoniker* left, IMoniker* newlyRunning) = 0;
    virtual HRESULT GetTimeOfLastChange(IBindCtx* bc, IMoniker* left, FILETIME* time) = 0;
    virtual HRESULT Inverse(IMoniker** inverse) = 0;
    virtual HRESULT CommonPrefixWith(IMoniker* other, IMoniker** prefix) = 0;
    virtual HRESULT RelativePathTo(IMoniker* other, IMoniker** path) = 0;
    virtual HRESULT GetDisplayName(IBindCtx* bc, IMoniker* left, char16_t** name) = 0;
    virtual HRESULT ParseDisplayName(IBindCtx* bc, IMoniker* left, char16_t* name, uint32_t* eaten, IMoniker** out) = 0;
    virtual HRESULT IsSystemMoniker(uint32_t* mksys) = 0;
};

struct IRunningObjectTable : IUnknown
{
    virtual HRESULT Register(int32_t flags, IUnknown* object, IMoniker* moniker, uint32_t* cookie) = 0;
    virtual HRESULT Revoke(uint32_t cookie) = 0;
    virtual HRESULT IsRunning(IMoniker* moniker) = 0;
    virtual HRESULT GetObject(IMoniker* moniker, IUnknown** object) = 0;
    virtual HRESULT NoteChangeTime(uint32_t cookie, const FILETIME* time) = 0;
    virtual HRESULT GetTimeOfLastChange(IMoniker* moniker, FILETIME* time) = 0;
    virtual HRESULT EnumRunning(IEnumMoniker** enumerator) = 0;
};

struct IBindCtx : IUnknown
{
    virtual HRESULT RegisterObjectBound(IUnknown* object) = 0;
    virtual HRESULT RevokeObjectBound(IUnknown* object) = 0;
    virtual HRESULT ReleaseBoundObjects() = 0;
    virtual HRESULT SetBindOptions(BIND_OPTS* options) = 0;
    virtual HRESULT GetBindOptions(BIND_OPTS* options) = 0;
    virtual HRESULT GetRunningObjectTable(IRunningObjectTable** table) = 0;
    virtual HRESULT RegisterObjectParam(char16_t* key, IUnknown* object) = 0;
    virtual HRESULT GetObjectParam(char16_t* key, IUnknown** object) = 0;
    virtual HRESULT EnumObjectParam(IEnumString** keys) = 0;
    virtual HRESULT RevokeObjectParam(char16_t* key) = 0;
};

// Now from the system clock: 100 ns units since 1601-01-01 UTC.
static FILETIME Now()
{
    uint64_t t = std::chrono::duration_cast<std::chrono::duration<int64_t, std::ratio<1, 10000000>>>(
                     std::chrono::system_clock::now().time_since_epoch()).count() + 116444736000000000LL;
    return {(uint32_t)t, (uint32_t)(t >> 32)};
}

static char16_t* TaskString(const std::u16string& s)
{
    auto* p = (char16_t*)CoTaskMemAlloc((s.size() + 1) * sizeof(char16_t));
    if (p) memcpy(p, s.c_str(), (s.size() + 1) * sizeof(char16_t));
    return p;
}

static std::u16string Lower(std::u16string s)
{
    for (auto& c : s)
        if (c >= u'A' && c <= u'Z') c += u'a' - u'A';
    return s;
}

static std::u16string DisplayName(IMoniker* moniker)
{
    char16_t* name = nullptr;
    std::u16string s;
    if (moniker->GetDisplayName(nullptr, nullptr, &name) >= 0 && name) s = name;
    CoTaskMemFree(name);
    return s;
}

// QueryInterface for an object whose one vtable answers to the IIDs given.
template <class I> static HRESULT QueryOne(I* self, const GUID& iid, void** object, std::initializer_list<GUID> iids)
{
    if (!object) return E_POINTER;
    *object = nullptr;
    for (const GUID& g : iids)
        if (iid == g) *object = self;
    if (!*object) return E_NOINTERFACE;
    self->AddRef();
    return S_OK;
}

// An enumerator over a snapshot: monikers held AddRef'd and handed out AddRef'd, strings as CoTaskMemAlloc'd copies.
static void Hold(IMoniker* m) { m->AddRef(); }
static void Hold(const std::u16string&) {}
static void Drop(IMoniker* m) { m->Release(); }
static void Drop(const std::u16string&) {}
static IMoniker* Out(IMoniker* m) { m->AddRef(); return m; }
static char16_t* Out(const std::u16string& s) { return TaskString(s); }

template <class T, class Held> struct Enumerator final : IEnum<T>, RefCount
{
    const GUID& iid;
    std::vector<Held> items;
    uint32_t position;

    Enumerator(const GUID& i, const std::vector<Held>& v, uint32_t p) : iid(i), items(v), position(p)
    {
        for (auto& item : items) Hold(item);
    }
    ~Enumerator()
    {
        for (auto& item : items) Drop(item);
    }

    HRESULT QueryInterface(const GUID& i, void** object) override { return QueryOne(this, i, object, {IID_IUnknown, iid}); }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }

    HRESULT Next(uint32_t celt, T* out, uint32_t* fetched) override
    {
        uint32_t n = 0;
        for (; n < celt && position < items.size(); n++) out[n] = Out(items[position++]);
        if (fetched) *fetched = n;
        return n == celt ? S_OK : S_FALSE;
    }
    HRESULT Skip(uint32_t celt) override
    {
        uint32_t left = (uint32_t)items.size() - position;
        position += celt < left ? celt : left;
        return celt <= left ? S_OK : S_FALSE;
    }
    HRESULT Reset() override { position = 0; return S_OK; }
    HRESULT Clone(IEnum<T>** clone) override { *clone = new Enumerator(iid, items, position); return S_OK; }
};

// The process-wide table: never deleted (what it holds may outlive the caller), its count only the callers' references.
struct RunningObjectTable final : IRunningObjectTable, RefCount
{
    struct Entry
    {
        uint32_t cookie;
        IUnknown* object;
        IMoniker* moniker;
        FILETIME time;
    };
    typedef std::lock_guard<std::recursive_mutex> Guard;
    std::recursive_mutex lock; // recursive: a caller's moniker's IsEqual may come back here
    std::vector<Entry> entries;
    uint32_t nextCookie = 1;

    RunningObjectTable() { refs = 0; }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        return QueryOne(this, iid, object, {IID_IUnknown, IID_IRunningObjectTable});
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return --refs; }

    Entry* Find(IMoniker* moniker)
    {
        for (size_t i = 0; i < entries.size(); i++)
            if (moniker->IsEqual(entries[i].moniker) == S_OK) return &entries[i];
        return nullptr;
    }
    Entry* Find(uint32_t cookie)
    {
        for (auto& e : entries)
            if (e.cookie == cookie) return &e;
        return nullptr;
    }

    HRESULT Register(int32_t, IUnknown* object, IMoniker* moniker, uint32_t* cookie) override
    {
        Guard g(lock);
        object->AddRef();
        moniker->AddRef();
        entries.push_back({*cookie = nextCookie++, object, moniker, Now()});
        return S_OK;
    }
    HRESULT Revoke(uint32_t cookie) override
    {
        Guard g(lock);
        Entry* e = Find(cookie);
        if (!e) return E_INVALIDARG;
        Entry gone = *e;
        entries.erase(entries.begin() + (e - entries.data()));
        gone.object->Release();
        gone.moniker->Release();
        return S_OK;
    }
    HRESULT IsRunning(IMoniker* moniker) override
    {
        Guard g(lock);
        return Find(moniker) ? S_OK : S_FALSE;
    }
    HRESULT GetObject(IMoniker* moniker, IUnknown** object) override
    {
        Guard g(lock);
        Entry* e = Find(moniker);
        *object = e ? e->object : nullptr;
        if (!e) return MK_E_UNAVAILABLE;
        e->object->AddRef();
        return S_OK;
    }
    HRESULT NoteChangeTime(uint32_t cookie, const FILETIME* time) override
    {
        Guard g(lock);
        Entry* e = Find(cookie);
        if (!e) return E_INVALIDARG;
        e->time = *time;
        return S_OK;
    }
    HRESULT GetTimeOfLastChange(IMoniker* moniker, FILETIME* time) override
    {
        Guard g(lock);
        Entry* e = Find(moniker);
        if (!e) return MK_E_UNAVAILABLE;
        *time = e->time;
        return S_OK;
    }
    HRESULT EnumRunning(IEnumMoniker** enumerator) override
    {
        Guard g(lock);
        std::vector<IMoniker*> monikers;
        for (auto& e : entries) monikers.push_back(e.moniker);
        *enumerator = new Enumerator<IMoniker*, IMoniker*>(IID_IEnumMoniker, monikers, 0);
        return S_OK;
    }
};

EXPORT HRESULT GetRunningObjectTable(uint32_t, IRunningObjectTable** table)
{
    static RunningObjectTable* s_table = new RunningObjectTable;
    if (!table) return E_POINTER;
    *table = s_table;
    s_table->AddRef();
    return S_OK;
}

struct BindCtx final : IBindCtx, RefCount
{
    std::vector<IUnknown*> bound;
    std::vector<std::pair<std::u16string, IUnknown*>> params;
    BIND_OPTS options = {sizeof(BIND_OPTS), 0, 2 /*STGM_READWRITE*/, 0};

    ~BindCtx()
    {
        ReleaseBoundObjects();
        for (auto& p : params) p.second->Release();
    }

    HRESULT QueryInterface(const GUID& iid, void** object) override { return QueryOne(this, iid, object, {IID_IUnknown, IID_IBindCtx}); }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }

    size_t Param(const char16_t* key) // its index, else params.size()
    {
        size_t i = 0;
        while (i < params.size() && params[i].first != key) i++;
        return i;
    }

    HRESULT RegisterObjectBound(IUnknown* object) override
    {
        object->AddRef();
        bound.push_back(object);
        return S_OK;
    }
    HRESULT RevokeObjectBound(IUnknown* object) override
    {
        for (size_t i = 0; i < bound.size(); i++)
            if (bound[i] == object)
            {
                bound.erase(bound.begin() + i);
                object->Release();
                return S_OK;
            }
        return MK_E_NOTBOUND;
    }
    HRESULT ReleaseBoundObjects() override
    {
        for (IUnknown* object : bound) object->Release();
        bound.clear();
        return S_OK;
    }
    HRESULT SetBindOptions(BIND_OPTS* from) override
    {
        memcpy(&options, from, from->cbStruct < sizeof(BIND_OPTS) ? from->cbStruct : sizeof(BIND_OPTS));
        options.cbStruct = sizeof(BIND_OPTS);
        return S_OK;
    }
    HRESULT GetBindOptions(BIND_OPTS* to) override
    {
        uint32_t size = to->cbStruct;
        memcpy(to, &options, size < sizeof(BIND_OPTS) ? size : sizeof(BIND_OPTS));
        to->cbStruct = size;
        return S_OK;
    }
    HRESULT GetRunningObjectTable(IRunningObjectTable** table) override { return ::GetRunningObjectTable(0, table); }
    HRESULT RegisterObjectParam(char16_t* key, IUnknown* object) override
    {
        object->AddRef();
        size_t i = Param(key);
        if (i == params.size()) params.emplace_back(key, nullptr);
        std::swap(params[i].second, object);
        if (object) object->Release();
        return S_OK;
    }
    HRESULT GetObjectParam(char16_t* key, IUnknown** object) override
    {
        size_t i = Param(key);
        *object = i < params.size() ? params[i].second : nullptr;
        if (!*object) return E_FAIL;
        params[i].second->AddRef();
        return S_OK;
    }
    HRESULT EnumObjectParam(IEnumString** keys) override
    {
        std::vector<std::u16string> names;
        for (auto& p : params) names.push_back(p.first);
        *keys = new Enumerator<char16_t*, std::u16string>(IID_IEnumString, names, 0);
        return S_OK;
    }
    HRESULT RevokeObjectParam(char16_t* key) override
    {
        size_t i = Param(key);
        if (i == params.size()) return S_FALSE;
        IUnknown* object = params[i].second;
        params.erase(params.begin() + i);
        object->Release();
        return S_OK;
    }
};

EXPORT HRESULT CreateBindCtx(uint32_t, IBindCtx** bc)
{
    if (!bc) return E_POINTER;
    *bc = new BindCtx;
    return S_OK;
}

// A bind context's running object table, released at the end of the scope.
struct TableOf
{
    IRunningObjectTable* table = nullptr;
    HRESULT hr;
    explicit TableOf(IBindCtx* bc) : hr(bc->GetRunningObjectTable(&table)) {}
    ~TableOf()
    {
        if (table) table->Release();
    }
};

// As a moniker persists a string: a uint32_t character count, then the UTF-16 characters.
static HRESULT WriteString(IStream* stream, const std::u16string& s)
{
    uint32_t n = (uint32_t)s.size();
    HRESULT hr = stream->Write(&n, sizeof(n), nullptr);
    return hr < 0 ? hr : stream->Write(s.data(), n * sizeof(char16_t), nullptr);
}

static HRESULT ReadString(IStream* stream, std::u16string& s)
{
    uint32_t n = 0, got = 0;
    HRESULT hr = stream->Read(&n, sizeof(n), &got);
    if (hr < 0 || got != sizeof(n)) return hr < 0 ? hr : STG_E_READFAULT;
    s.resize(n);
    hr = stream->Read(&s[0], n * sizeof(char16_t), &got);
    return hr < 0 || got == n * sizeof(char16_t) ? hr : STG_E_READFAULT;
}

struct ItemMoniker final : IMoniker, RefCount
{
    std::u16string delimiter, item;

    ItemMoniker(std::u16string d, std::u16string i) : delimiter(std::move(d)), item(std::move(i)) {}

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        return QueryOne(this, iid, object, {IID_IUnknown, IID_IPersist, IID_IPersistStream, IID_IMoniker});
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }
    IMoniker* Self() { AddRef(); return this; }

    HRESULT GetClassID(GUID* clsid) override { *clsid = CLSID_ItemMoniker; return S_OK; }
    HRESULT IsDirty() override { return S_FALSE; }
    HRESULT Load(IStream* stream) override
    {
        std::u16string d, i;
        HRESULT hr = ReadString(stream, d);
        if (hr >= 0) hr = ReadString(stream, i);
        if (hr < 0) return hr;
        delimiter = d;
        item = i;
        return S_OK;
    }
    HRESULT Save(IStream* stream, int32_t) override
    {
        HRESULT hr = WriteString(stream, delimiter);
        return hr < 0 ? hr : WriteString(stream, item);
    }
    HRESULT GetSizeMax(uint64_t* size) override
    {
        *size = 2 * sizeof(uint32_t) + (delimiter.size() + item.size()) * sizeof(char16_t);
        return S_OK;
    }
    HRESULT BindToObject(IBindCtx* bc, IMoniker*, const GUID& iid, void** object) override
    {
        *object = nullptr;
        TableOf t(bc);
        IUnknown* running;
        HRESULT hr = t.hr < 0 ? t.hr : t.table->GetObject(this, &running);
        if (hr < 0) return hr;
        hr = running->QueryInterface(iid, object);
        running->Release();
        return hr;
    }
    HRESULT BindToStorage(IBindCtx*, IMoniker*, const GUID&, void** object) override { *object = nullptr; return MK_E_NOSTORAGE; }
    HRESULT Reduce(IBindCtx*, int32_t, IMoniker**, IMoniker** reduced) override { *reduced = Self(); return MK_S_REDUCED_TO_SELF; }
    HRESULT ComposeWith(IMoniker* right, int32_t, IMoniker** composite) override
    {
        *composite = right ? new ItemMoniker(delimiter, item + DisplayName(right)) : Self();
        return S_OK;
    }
    HRESULT Enum(int32_t, IEnumMoniker** enumerator) override { *enumerator = nullptr; return S_OK; }
    HRESULT IsEqual(IMoniker* other) override { return Lower(DisplayName(other)) == Lower(delimiter + item) ? S_OK : S_FALSE; }
    HRESULT Hash(uint32_t* hash) override
    {
        uint32_t h = 2166136261u; // FNV-1a over the UTF-16 units
        for (char16_t c : Lower(delimiter + item)) h = (h ^ c) * 16777619u;
        *hash = h;
        return S_OK;
    }
    HRESULT IsRunning(IBindCtx* bc, IMoniker*, IMoniker* newlyRunning) override
    {
        if (newlyRunning && IsEqual(newlyRunning) == S_OK) return S_OK;
        TableOf t(bc);
        return t.hr < 0 ? t.hr : t.table->IsRunning(this);
    }
    HRESULT GetTimeOfLastChange(IBindCtx* bc, IMoniker*, FILETIME* time) override
    {
        TableOf t(bc);
        return t.hr < 0 ? t.hr : t.table->GetTimeOfLastChange(this, time);
    }
    HRESULT Inverse(IMoniker** inverse) override { *inverse = new ItemMoniker(u"", u".."); return S_OK; }
    HRESULT CommonPrefixWith(IMoniker* other, IMoniker** prefix) override
    {
        bool equal = IsEqual(other) == S_OK;
        *prefix = equal ? Self() : nullptr;
        return equal ? MK_S_US : MK_E_NOPREFIX;
    }
    HRESULT RelativePathTo(IMoniker* other, IMoniker** path) override { *path = other; other->AddRef(); return MK_S_HIM; }
    HRESULT GetDisplayName(IBindCtx*, IMoniker*, char16_t** name) override
    {
        return (*name = TaskString(delimiter + item)) ? S_OK : E_OUTOFMEMORY;
    }
    HRESULT ParseDisplayName(IBindCtx*, IMoniker*, char16_t* name, uint32_t* eaten, IMoniker** out) override
    {
        std::u16string s = name;
        bool ok = s.compare(0, delimiter.size(), delimiter) == 0;
        *out = ok ? new ItemMoniker(delimiter, s.substr(delimiter.size())) : nullptr;
        *eaten = ok ? (uint32_t)s.size() : 0;
        return ok ? S_OK : MK_E_SYNTAX;
    }
    HRESULT IsSystemMoniker(uint32_t* mksys) override { *mksys = 4 /*MKSYS_ITEMMONIKER*/; return S_OK; }
};

EXPORT HRESULT CreateItemMoniker(const char16_t* delimiter, const char16_t* item, IMoniker** moniker)
{
    if (!moniker) return E_POINTER;
    *moniker = new ItemMoniker(delimiter ? delimiter : u"", item ? item : u"");
    return S_OK;
}

// What a stream and its clones share: the bytes, the times, the locked regions.
struct StreamData
{
    struct Lock
    {
        uint64_t offset, cb;
        uint32_t type;
    };
    std::vector<uint8_t> bytes;
    FILETIME created = Now(), modified = created;
    std::vector<Lock> locks;
};

struct MemoryStream final : IStream, RefCount
{
    std::shared_ptr<StreamData> data;
    uint64_t position;

    MemoryStream(std::shared_ptr<StreamData> d, uint64_t p) : data(std::move(d)), position(p) {}

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        return QueryOne(this, iid, object, {IID_IUnknown, IID_ISequentialStream, IID_IStream});
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(this); }

    uint64_t Available(uint64_t cb) // the bytes from the position on, at most cb
    {
        uint64_t left = position < data->bytes.size() ? data->bytes.size() - position : 0;
        return cb < left ? cb : left;
    }

    HRESULT Read(void* pv, uint32_t cb, uint32_t* read) override
    {
        uint32_t n = (uint32_t)Available(cb);
        if (n) memcpy(pv, data->bytes.data() + position, n);
        position += n;
        if (read) *read = n;
        return S_OK;
    }
    HRESULT Write(const void* pv, uint32_t cb, uint32_t* written) override
    {
        if (cb)
        {
            if (position + cb > data->bytes.size()) data->bytes.resize(position + cb);
            memcpy(data->bytes.data() + position, pv, cb);
            position += cb;
            data->modified = Now();
        }
        if (written) *written = cb;
        return S_OK;
    }
    HRESULT Seek(int64_t move, uint32_t origin, uint64_t* newPosition) override
    {
        int64_t base = origin == 0 ? 0 : origin == 1 ? (int64_t)position : (int64_t)data->bytes.size();
        if (origin > 2 || base + move < 0) return STG_E_INVALIDFUNCTION;
        position = (uint64_t)(base + move);
        if (newPosition) *newPosition = position;
        return S_OK;
    }
    HRESULT SetSize(uint64_t size) override
    {
        data->bytes.resize(size);
        data->modified = Now();
        return S_OK;
    }
    HRESULT CopyTo(IStream* dest, uint64_t cb, uint64_t* read, uint64_t* written) override
    {
        uint64_t n = Available(cb);
        auto from = data->bytes.begin() + position;
        std::vector<uint8_t> chunk(from, from + n); // a copy: dest may share (and grow) these bytes
        position += n;
        uint32_t w = 0;
        HRESULT hr = n ? dest->Write(chunk.data(), (uint32_t)n, &w) : S_OK;
        if (read) *read = n;
        if (written) *written = w;
        return hr;
    }
    HRESULT Commit(uint32_t) override { return S_OK; }
    HRESULT Revert() override { return S_OK; }
    HRESULT LockRegion(uint64_t offset, uint64_t cb, uint32_t type) override
    {
        for (auto& l : data->locks)
            if (offset < l.offset + l.cb && l.offset < offset + cb) return STG_E_LOCKVIOLATION;
        data->locks.push_back({offset, cb, type});
        return S_OK;
    }
    HRESULT UnlockRegion(uint64_t offset, uint64_t cb, uint32_t type) override
    {
        auto& locks = data->locks;
        for (size_t i = 0; i < locks.size(); i++)
            if (locks[i].offset == offset && locks[i].cb == cb && locks[i].type == type)
            {
                locks.erase(locks.begin() + i);
                return S_OK;
            }
        return STG_E_LOCKVIOLATION;
    }
    HRESULT Stat(STATSTG* stat, uint32_t flag) override
    {
        memset(stat, 0, sizeof(STATSTG));
        if (!(flag & 1)) stat->pwcsName = TaskString(u"StandIn.Stream"); // not for STATFLAG_NONAME
        stat->type = 2; // STGTY_STREAM
        stat->cbSize = data->bytes.size();
        stat->mtime = stat->atime = data->modified;
        stat->ctime = data->created;
        stat->grfMode = 2;           // STGM_READWRITE
        stat->grfLocksSupported = 2; // LOCK_EXCLUSIVE
        return S_OK;
    }
    HRESULT Clone(IStream** clone) override { *clone = new MemoryStream(data, position); return S_OK; }
};

// Only a new, empty stream (hGlobal null); its memory goes with its last reference, whatever deleteOnRelease says.
EXPORT HRESULT CreateStreamOnHGlobal(void* hGlobal, int32_t, IStream** stream)
{
    if (!stream) return E_POINTER;
    *stream = hGlobal ? nullptr : new MemoryStream(std::make_shared<StreamData>(), 0);
    return hGlobal ? E_INVALIDARG : S_OK;
}
