// Stand-in for the Windows.Foundation and Windows.UI.Xaml runtime classes a library activates through
// RoGetActivationFactory (Uri, PropertyChangedEventArgs, NotifyCollectionChangedEventArgs) or is handed (an observable
// bindable vector, a custom property, a value converter, a completed async action), and for XAML/WinRT callers of .NET
// objects: event handlers that write down what they are handed. Real IIDs.
#include "interop.h"
#include "report.h"
#include <algorithm>
#include <charconv>
#include <map>
#include <type_traits>
#include <vector>

namespace // this file's own types; the host entry points follow them
{
constexpr HRESULT E_ACCESSDENIED = (HRESULT)0x80070005;
constexpr HRESULT REGDB_E_CLASSNOTREG = (HRESULT)0x80040154;

constexpr GUID IID_IUriRuntimeClassFactory = {0x44a9796f, 0x723e, 0x4fdf, {0xa2, 0x18, 0x03, 0x3e, 0x75, 0xb0, 0xc0, 0x84}};
constexpr GUID IID_IUriRuntimeClass = {0x9e365e57, 0x48b2, 0x4160, {0x95, 0x6f, 0xc7, 0x38, 0x51, 0x20, 0xbb, 0xfc}};
constexpr GUID IID_IStringable = {0x96369f54, 0x8eb6, 0x48f0, {0xab, 0xce, 0xc1, 0xb2, 0x11, 0xe6, 0x27, 0xc3}};
constexpr GUID IID_IPropertyChangedEventArgsFactory = {0x6dcc9c03, 0xe0c7, 0x4eee, {0x8e, 0xa9, 0x37, 0xe3, 0x40, 0x6e, 0xeb, 0x1c}};
constexpr GUID IID_IPropertyChangedEventArgs = {0x4f33a9a0, 0x5cf4, 0x47a4, {0xb1, 0x6f, 0xd7, 0xfa, 0xaf, 0x17, 0x45, 0x7e}};
constexpr GUID IID_INotifyCollectionChangedEventArgsFactory = {0xb30c3e3a, 0xdf8d, 0x44a5, {0x9a, 0x38, 0x7a, 0xc0, 0xd0, 0x8c, 0xe6, 0x3d}};
constexpr GUID IID_INotifyCollectionChangedEventArgs = {0x4cf68d33, 0xe3f2, 0x4964, {0xb8, 0x5e, 0x94, 0x5b, 0x4f, 0x7e, 0x2f, 0x21}};
constexpr GUID IID_INotifyCollectionChanged = {0x28b167d5, 0x1a31, 0x465b, {0x9b, 0x25, 0xd5, 0xc3, 0xae, 0x68, 0x6c, 0x40}};
constexpr GUID IID_NotifyCollectionChangedEventHandler = {0xca10b37c, 0xf382, 0x4591, {0x85, 0x57, 0x5e, 0x24, 0x96, 0x52, 0x79, 0xb0}};
constexpr GUID IID_AsyncActionCompletedHandler = {0xa4ed5c81, 0x76c9, 0x40bd, {0x8b, 0xe6, 0xb1, 0xd9, 0x0f, 0xb2, 0x0a, 0xe7}};
constexpr GUID IID_IAsyncAction = {0x5a648006, 0x843a, 0x4da9, {0x86, 0x5b, 0x9d, 0x26, 0xe5, 0xdf, 0xad, 0x7b}};
constexpr GUID IID_ICustomProperty = {0x30da92c0, 0x23e8, 0x42a0, {0xae, 0x7c, 0x73, 0x4a, 0x0e, 0x5d, 0x27, 0x82}};
constexpr GUID IID_IValueConverter = {0xe6f2fef0, 0x0712, 0x487f, {0xb3, 0x13, 0xf3, 0x00, 0xb8, 0xd7, 0x9a, 0xa1}};

struct IUriRuntimeClass : IInspectable
{
    virtual HRESULT get_AbsoluteUri(HSTRING* value) = 0;
    virtual HRESULT get_DisplayUri(HSTRING* value) = 0;
    virtual HRESULT get_Domain(HSTRING* value) = 0;
    virtual HRESULT get_Extension(HSTRING* value) = 0;
    virtual HRESULT get_Fragment(HSTRING* value) = 0;
    virtual HRESULT get_Host(HSTRING* value) = 0;
    virtual HRESULT get_Password(HSTRING* value) = 0;
    virtual HRESULT get_Path(HSTRING* value) = 0;
    virtual HRESULT get_Query(HSTRING* value) = 0;
    virtual HRESULT get_QueryParsed(IInspectable** value) = 0; // a WwwFormUrlDecoder
    virtual HRESULT get_RawUri(HSTRING* value) = 0;
    virtual HRESULT get_SchemeName(HSTRING* value) = 0;
    virtual HRESULT get_UserName(HSTRING* value) = 0;
    virtual HRESULT get_Port(int32_t* value) = 0;
    virtual HRESULT get_Suspicious(uint8_t* value) = 0;
    virtual HRESULT Equals(IUriRuntimeClass* other, uint8_t* equal) = 0;
    virtual HRESULT CombineUri(HSTRING relative, IUriRuntimeClass** uri) = 0;
};

struct IStringable : IInspectable
{
    virtual HRESULT ToString(HSTRING* value) = 0;
};

struct IUriRuntimeClassFactory : IInspectable
{
    virtual HRESULT CreateUri(HSTRING uri, IUriRuntimeClass** instance) = 0;
    virtual HRESULT CreateWithRelativeUri(HSTRING base, HSTRING relative, IUriRuntimeClass** instance) = 0;
};

struct IPropertyChangedEventArgs : IInspectable
{
    virtual HRESULT get_PropertyName(HSTRING* name) = 0;
};

struct IPropertyChangedEventArgsFactory : IInspectable
{
    virtual HRESULT CreateInstance(HSTRING name, IInspectable* outer, IInspectable** inner, IPropertyChangedEventArgs** instance) = 0;
};

// NotifyCollectionChangedAction.
namespace Action
{
enum : int32_t { Add, Remove, Replace, Move, Reset };
}

struct INotifyCollectionChangedEventArgs : IInspectable
{
    virtual HRESULT get_Action(int32_t* action) = 0;
    virtual HRESULT get_NewItems(IInspectable** items) = 0; // an IBindableVector, or null
    virtual HRESULT get_OldItems(IInspectable** items) = 0;
    virtual HRESULT get_NewStartingIndex(int32_t* index) = 0;
    virtual HRESULT get_OldStartingIndex(int32_t* index) = 0;
};

struct INotifyCollectionChangedEventArgsFactory : IInspectable
{
    virtual HRESULT CreateInstanceWithAllParameters(int32_t action, IInspectable* newItems, IInspectable* oldItems, int32_t newIndex,
                                                    int32_t oldIndex, IInspectable* outer, IInspectable** inner,
                                                    INotifyCollectionChangedEventArgs** instance) = 0;
};

// Delegates are IUnknown-based: Invoke is slot 3.
struct INotifyCollectionChangedEventHandler : IUnknown
{
    virtual HRESULT Invoke(IInspectable* sender, INotifyCollectionChangedEventArgs* e) = 0;
};

struct INotifyCollectionChanged : IInspectable
{
    virtual HRESULT add_CollectionChanged(INotifyCollectionChangedEventHandler* handler, int64_t* token) = 0;
    virtual HRESULT remove_CollectionChanged(int64_t token) = 0;
};

struct IAsyncAction;

struct IAsyncActionCompletedHandler : IUnknown
{
    virtual HRESULT Invoke(IAsyncAction* asyncInfo, int32_t status) = 0; // AsyncStatus: Started 0, Completed 1, Canceled 2, Error 3
};

struct IAsyncAction : IInspectable
{
    virtual HRESULT put_Completed(IAsyncActionCompletedHandler* handler) = 0;
    virtual HRESULT get_Completed(IAsyncActionCompletedHandler** handler) = 0;
    virtual HRESULT GetResults() = 0;
};

struct ICustomProperty : IInspectable
{
    virtual HRESULT get_Type(TypeName* type) = 0;
    virtual HRESULT get_Name(HSTRING* name) = 0;
    virtual HRESULT GetValue(IInspectable* target, IInspectable** value) = 0;
    virtual HRESULT SetValue(IInspectable* target, IInspectable* value) = 0;
    virtual HRESULT GetIndexedValue(IInspectable* target, IInspectable* index, IInspectable** value) = 0;
    virtual HRESULT SetIndexedValue(IInspectable* target, IInspectable* value, IInspectable* index) = 0;
    virtual HRESULT get_CanWrite(uint8_t* canWrite) = 0;
    virtual HRESULT get_CanRead(uint8_t* canRead) = 0;
};

struct IValueConverter : IInspectable
{
    virtual HRESULT Convert(IInspectable* value, TypeName targetType, IInspectable* parameter, HSTRING language, IInspectable** result) = 0;
    virtual HRESULT ConvertBack(IInspectable* value, TypeName targetType, IInspectable* parameter, HSTRING language, IInspectable** result) = 0;
};

// The IUnknown slots of an object D with the interfaces Is, whose IIDs are D::iids (in the same order); IUnknown (and
// IInspectable, if D is one) give the first.
template <class D, class... Is> struct Unknown : Is..., RefCount
{
    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (!object) return E_POINTER;
        void* faces[] = {static_cast<Is*>(this)...};
        *object = iid == IID_IUnknown || (std::is_base_of<IInspectable, D>::value && iid == IID_IInspectable) ? faces[0] : nullptr;
        for (size_t i = 0; i < sizeof...(Is); i++)
            if (iid == D::iids[i]) *object = faces[i];
        if (!*object) return E_NOINTERFACE;
        AddRef();
        return S_OK;
    }
    uint32_t AddRef() override { return AddRefImpl(); }
    uint32_t Release() override { return ReleaseImpl(static_cast<D*>(this)); }
};

// ... and the IInspectable slots, with the class name D::name.
template <class D, class... Is> struct Inspectable : Unknown<D, Is...>
{
    HRESULT GetIids(uint32_t* count, GUID** iids) override { return InspectableGetIids(D::iids, sizeof...(Is), count, iids); }
    HRESULT GetRuntimeClassName(HSTRING* name) override { return InspectableClassName(D::name, name); }
    HRESULT GetTrustLevel(int32_t* level) override { *level = 0; return S_OK; }
};

HRESULT Out(const std::u16string& text, HSTRING* value) { return WindowsCreateString(text.data(), (uint32_t)text.size(), value); }

// The length of text's scheme (letters followed by ':'), or 0 if it has none.
size_t SchemeLength(const std::u16string& text)
{
    size_t n = 0;
    while (n < text.size() && (text[n] | 32) >= u'a' && (text[n] | 32) <= u'z') n++;
    return n < text.size() && text[n] == u':' ? n : 0;
}

// Where the first of chars is in text[from, to), or to.
size_t Find(const std::u16string& text, const char16_t* chars, size_t from, size_t to) { return std::min(text.find_first_of(chars, from), to); }

HRESULT NewUri(const std::u16string& text, IUriRuntimeClass** uri);

// Windows.Foundation.Uri: scheme:[//[user[:password]@]host[:port]][/path][?query][#fragment].
struct Uri final : Inspectable<Uri, IUriRuntimeClass, IStringable>
{
    static constexpr GUID iids[] = {IID_IUriRuntimeClass, IID_IStringable};
    static constexpr const char16_t* name = u"Windows.Foundation.Uri";
    // raw as given; absolute with the scheme and host lower-cased; display without the user info; query and fragment
    // with their '?' and '#'.
    std::u16string raw, absolute, display, scheme, user, password, host, path, query, fragment;
    int32_t port = -1;

    HRESULT get_AbsoluteUri(HSTRING* value) override { return Out(absolute, value); }
    HRESULT get_DisplayUri(HSTRING* value) override { return Out(display, value); }
    HRESULT get_Domain(HSTRING* value) override // the host's last two labels
    {
        size_t dot = host.rfind(u'.', host.rfind(u'.') - 1);
        return Out(dot == host.npos ? host : host.substr(dot + 1), value);
    }
    HRESULT get_Extension(HSTRING* value) override // of the path's last segment, with its '.'
    {
        size_t dot = path.rfind(u'.');
        return Out(dot != path.npos && path.find(u'/', dot) == path.npos ? path.substr(dot) : u"", value);
    }
    HRESULT get_Fragment(HSTRING* value) override { return Out(fragment, value); }
    HRESULT get_Host(HSTRING* value) override { return Out(host, value); }
    HRESULT get_Password(HSTRING* value) override { return Out(password, value); }
    HRESULT get_Path(HSTRING* value) override { return Out(path, value); }
    HRESULT get_Query(HSTRING* value) override { return Out(query, value); }
    HRESULT get_QueryParsed(IInspectable** value) override { *value = nullptr; return E_NOTIMPL; }
    HRESULT get_RawUri(HSTRING* value) override { return Out(raw, value); }
    HRESULT get_SchemeName(HSTRING* value) override { return Out(scheme, value); }
    HRESULT get_UserName(HSTRING* value) override { return Out(user, value); }
    HRESULT get_Port(int32_t* value) override { *value = port; return S_OK; }
    HRESULT get_Suspicious(uint8_t* value) override { *value = 0; return S_OK; }
    HRESULT Equals(IUriRuntimeClass* other, uint8_t* equal) override // the same AbsoluteUri
    {
        HSTRING text = nullptr;
        *equal = 0;
        if (other) RETURN_IF_FAILED(other->get_AbsoluteUri(&text));
        *equal = other && Take(text) == absolute;
        return S_OK;
    }
    // relative resolved against this URI as by RFC 3986, without removing dot segments: one with a scheme stands alone,
    // one starting with //, /, ?, # (or empty) replaces the authority, path, query or fragment on, others the last segment.
    HRESULT CombineUri(HSTRING relative, IUriRuntimeClass** uri) override
    {
        size_t f = absolute.size() - fragment.size(), q = f - query.size(), p = q - path.size(), slash = path.rfind(u'/');
        std::u16string text = Text(relative), base = absolute.substr(0, p);
        if (SchemeLength(text))
            base.clear();
        else if (text[0] == u'/' && text[1] == u'/')
            base = scheme + u":";
        else if (text[0] == u'?' || text[0] == u'#' || text.empty())
            base = absolute.substr(0, text[0] == u'?' ? q : f);
        else if (text[0] != u'/')
            base = slash == path.npos ? base + (p > scheme.size() + 1 ? u"/" : u"") : absolute.substr(0, p + slash + 1);
        return NewUri(base + text, uri);
    }

    HRESULT ToString(HSTRING* value) override { return Out(absolute, value); }
};

HRESULT NewUri(const std::u16string& text, IUriRuntimeClass** uri)
{
    size_t n = text.size(), i = SchemeLength(text), userFrom = 0, userTo = 0;
    *uri = nullptr;
    if (!i) return E_INVALIDARG;
    auto* u = new Uri;
    u->raw = u->absolute = text;
    for (size_t c = 0; c < i; c++) u->absolute[c] |= 32;
    u->scheme = u->absolute.substr(0, i++);
    if (!text.compare(i, 2, u"//"))
    {
        size_t end = Find(text, u"/?#", i + 2, n), at = Find(text, u"@", i + 2, end), colon = Find(text, u":", i + 2, at);
        if (at < end)
        {
            u->user = text.substr(i + 2, colon - i - 2);
            if (colon < at) u->password = text.substr(colon + 1, at - colon - 1);
            userFrom = i + 2;
            userTo = i = at + 1;
        }
        else
            i += 2;
        colon = Find(text, u":", i, end);
        for (size_t c = i; c < colon; c++)
            if (text[c] >= u'A' && text[c] <= u'Z') u->absolute[c] |= 32;
        u->host = u->absolute.substr(i, colon - i);
        for (size_t c = colon + 1; c < end; c++) u->port = (c == colon + 1 ? 0 : u->port * 10) + (text[c] - u'0');
        i = end;
    }
    if (u->port < 0) u->port = u->scheme == u"http" ? 80 : u->scheme == u"https" ? 443 : -1;
    size_t q = Find(text, u"?#", i, n), f = Find(text, u"#", q, n);
    u->path = text.substr(i, q - i);
    u->query = text.substr(q, f - q);
    u->fragment = text.substr(f);
    u->display = u->absolute;
    u->display.erase(userFrom, userTo - userFrom);
    *uri = u;
    return S_OK;
}

struct UriFactory final : Inspectable<UriFactory, IUriRuntimeClassFactory>
{
    static constexpr GUID iids[] = {IID_IUriRuntimeClassFactory};
    static constexpr const char16_t* name = Uri::name;

    HRESULT CreateUri(HSTRING uri, IUriRuntimeClass** instance) override { return NewUri(Text(uri), instance); }
    HRESULT CreateWithRelativeUri(HSTRING base, HSTRING relative, IUriRuntimeClass** instance) override
    {
        Ref<IUriRuntimeClass> uri;
        *instance = nullptr;
        RETURN_IF_FAILED(NewUri(Text(base), &uri.p));
        return uri->CombineUri(relative, instance);
    }
};

struct PropertyChangedEventArgs final : Inspectable<PropertyChangedEventArgs, IPropertyChangedEventArgs>
{
    static constexpr GUID iids[] = {IID_IPropertyChangedEventArgs};
    static constexpr const char16_t* name = u"Windows.UI.Xaml.Data.PropertyChangedEventArgs";
    std::u16string propertyName;

    HRESULT get_PropertyName(HSTRING* value) override { return Out(propertyName, value); }
};

struct PropertyChangedEventArgsFactory final : Inspectable<PropertyChangedEventArgsFactory, IPropertyChangedEventArgsFactory>
{
    static constexpr GUID iids[] = {IID_IPropertyChangedEventArgsFactory};
    static constexpr const char16_t* name = PropertyChangedEventArgs::name;

    HRESULT CreateInstance(HSTRING propertyName, IInspectable* outer, IInspectable** inner, IPropertyChangedEventArgs** instance) override
    {
        *inner = nullptr;
        *instance = nullptr;
        if (outer) return E_INVALIDARG;
        auto* args = new PropertyChangedEventArgs;
        args->propertyName = Text(propertyName);
        *instance = args;
        return S_OK;
    }
};

// An IBindableVector, or null, handed out (QueryInterface'd) as one.
HRESULT Items(IInspectable* items, IInspectable** out)
{
    *out = nullptr;
    return items ? items->QueryInterface(IID_IBindableVector, (void**)out) : S_OK;
}

struct NotifyCollectionChangedEventArgs final : Inspectable<NotifyCollectionChangedEventArgs, INotifyCollectionChangedEventArgs>
{
    static constexpr GUID iids[] = {IID_INotifyCollectionChangedEventArgs};
    static constexpr const char16_t* name = u"Windows.UI.Xaml.Interop.NotifyCollectionChangedEventArgs";
    int32_t action = 0, newIndex = -1, oldIndex = -1;
    Ref<IInspectable> newItems, oldItems; // IBindableVectors, or null

    HRESULT get_Action(int32_t* value) override { *value = action; return S_OK; }
    HRESULT get_NewItems(IInspectable** items) override { return Items(newItems.p, items); }
    HRESULT get_OldItems(IInspectable** items) override { return Items(oldItems.p, items); }
    HRESULT get_NewStartingIndex(int32_t* index) override { *index = newIndex; return S_OK; }
    HRESULT get_OldStartingIndex(int32_t* index) override { *index = oldIndex; return S_OK; }
};

HRESULT NewArgs(int32_t action, IInspectable* newItems, IInspectable* oldItems, int32_t newIndex, int32_t oldIndex,
                INotifyCollectionChangedEventArgs** instance)
{
    auto* args = new NotifyCollectionChangedEventArgs;
    args->action = action;
    args->newIndex = newIndex;
    args->oldIndex = oldIndex;
    HRESULT hr = Items(newItems, &args->newItems.p);
    if (hr >= 0) hr = Items(oldItems, &args->oldItems.p);
    *instance = hr < 0 ? nullptr : args;
    if (hr < 0) args->Release();
    return hr;
}

struct NotifyCollectionChangedEventArgsFactory final
    : Inspectable<NotifyCollectionChangedEventArgsFactory, INotifyCollectionChangedEventArgsFactory>
{
    static constexpr GUID iids[] = {IID_INotifyCollectionChangedEventArgsFactory};
    static constexpr const char16_t* name = NotifyCollectionChangedEventArgs::name;

    HRESULT CreateInstanceWithAllParameters(int32_t action, IInspectable* newItems, IInspectable* oldItems, int32_t newIndex,
                                            int32_t oldIndex, IInspectable* outer, IInspectable** inner,
                                            INotifyCollectionChangedEventArgs** instance) override
    {
        *inner = nullptr;
        *instance = nullptr;
        return outer ? E_INVALIDARG : NewArgs(action, newItems, oldItems, newIndex, oldIndex, instance);
    }
};

// A bindable vector (bindable.cpp's, held inside) that raises CollectionChanged on each change.
struct ObservableVector final : Inspectable<ObservableVector, IBindableVector, IBindableIterable, INotifyCollectionChanged>
{
    static constexpr GUID iids[] = {IID_IBindableVector, IID_IBindableIterable, IID_INotifyCollectionChanged};
    static constexpr const char16_t* name = u"StandIn.ObservableVector";
    Ref<IBindableVector> inner;
    std::vector<std::pair<int64_t, INotifyCollectionChangedEventHandler*>> handlers; // AddRef'd, in the order added
    int64_t lastToken = 0;

    ~ObservableVector()
    {
        for (auto& handler : handlers) handler.second->Release();
    }

    // CollectionChanged to each handler, with args of action and the item added and/or removed (each if not null).
    // Returns the first failing Invoke's HRESULT; the handlers after it are not called.
    HRESULT Raise(int32_t action, IInspectable* const* added, IInspectable* const* removed, int32_t newIndex, int32_t oldIndex)
    {
        Ref<IInspectable> newItems, oldItems;
        Ref<INotifyCollectionChangedEventArgs> args;
        if (added) RETURN_IF_FAILED(StandIn_CreateBindableVector(added, 1, &newItems.p));
        if (removed) RETURN_IF_FAILED(StandIn_CreateBindableVector(removed, 1, &oldItems.p));
        RETURN_IF_FAILED(NewArgs(action, newItems.p, oldItems.p, newIndex, oldIndex, &args.p));
        std::vector<INotifyCollectionChangedEventHandler*> now; // a handler may add or remove handlers
        for (auto& handler : handlers) now.push_back(handler.second);
        for (auto* handler : now) handler->AddRef();
        HRESULT hr = S_OK;
        for (auto* handler : now)
        {
            if (hr >= 0) hr = handler->Invoke(static_cast<IBindableVector*>(this), args.p);
            handler->Release();
        }
        return hr;
    }

    HRESULT GetAt(uint32_t index, IInspectable** item) override { return inner->GetAt(index, item); }
    HRESULT get_Size(uint32_t* size) override { return inner->get_Size(size); }
    HRESULT GetView(IInspectable** view) override { return inner->GetView(view); }
    HRESULT IndexOf(IInspectable* value, uint32_t* index, uint8_t* found) override { return inner->IndexOf(value, index, found); }
    HRESULT SetAt(uint32_t index, IInspectable* value) override
    {
        Ref<IInspectable> old;
        RETURN_IF_FAILED(inner->GetAt(index, &old.p));
        RETURN_IF_FAILED(inner->SetAt(index, value));
        return Raise(Action::Replace, &value, &old.p, (int32_t)index, (int32_t)index);
    }
    HRESULT InsertAt(uint32_t index, IInspectable* value) override
    {
        RETURN_IF_FAILED(inner->InsertAt(index, value));
        return Raise(Action::Add, &value, nullptr, (int32_t)index, -1);
    }
    HRESULT RemoveAt(uint32_t index) override
    {
        Ref<IInspectable> old;
        RETURN_IF_FAILED(inner->GetAt(index, &old.p));
        RETURN_IF_FAILED(inner->RemoveAt(index));
        return Raise(Action::Remove, nullptr, &old.p, -1, (int32_t)index);
    }
    HRESULT Append(IInspectable* value) override
    {
        uint32_t size;
        RETURN_IF_FAILED(inner->get_Size(&size));
        return InsertAt(size, value);
    }
    HRESULT RemoveAtEnd() override
    {
        uint32_t size;
        RETURN_IF_FAILED(inner->get_Size(&size));
        return size ? RemoveAt(size - 1) : E_BOUNDS;
    }
    HRESULT Clear() override
    {
        RETURN_IF_FAILED(inner->Clear());
        return Raise(Action::Reset, nullptr, nullptr, -1, -1);
    }

    HRESULT First(IBindableIterator** first) override
    {
        Ref<IBindableIterable> iterable;
        *first = nullptr;
        RETURN_IF_FAILED(inner->QueryInterface(IID_IBindableIterable, (void**)&iterable.p));
        return iterable->First(first);
    }

    HRESULT add_CollectionChanged(INotifyCollectionChangedEventHandler* handler, int64_t* token) override
    {
        if (!handler) return E_INVALIDARG;
        handler->AddRef();
        handlers.emplace_back(*token = ++lastToken, handler);
        return S_OK;
    }
    HRESULT remove_CollectionChanged(int64_t token) override
    {
        for (auto it = handlers.begin(); it != handlers.end(); ++it)
            if (it->first == token)
            {
                INotifyCollectionChangedEventHandler* handler = it->second;
                handlers.erase(it);
                handler->Release();
                break;
            }
        return S_OK;
    }
};

// A custom property (as XAML binding reads one) that keeps the values set.
struct CustomProperty final : Inspectable<CustomProperty, ICustomProperty>
{
    static constexpr GUID iids[] = {IID_ICustomProperty};
    static constexpr const char16_t* name = u"StandIn.CustomProperty";
    std::u16string propertyName, typeName;
    int32_t typeKind = 0;
    bool canRead = false, canWrite = false;
    // By the target's IUnknown (AddRef'd, or null) and "" or, for an indexed value, '[' and the index rendered.
    std::map<std::pair<IUnknown*, std::u16string>, IInspectable*> values; // AddRef'd, or null

    ~CustomProperty()
    {
        for (auto& value : values)
        {
            if (value.first.first) value.first.first->Release();
            if (value.second) value.second->Release();
        }
    }

    // The value kept for target and key (a new null one if none).
    HRESULT Slot(IInspectable* target, const std::u16string& key, IInspectable**& slot)
    {
        IUnknown* id = nullptr;
        if (target) RETURN_IF_FAILED(target->QueryInterface(IID_IUnknown, (void**)&id));
        auto added = values.emplace(std::make_pair(id, key), nullptr);
        if (!added.second && id) id->Release();
        slot = &added.first->second;
        return S_OK;
    }
    HRESULT Get(IInspectable* target, const std::u16string& key, IInspectable** value)
    {
        IInspectable** slot;
        *value = nullptr;
        if (!canRead) return E_ACCESSDENIED;
        RETURN_IF_FAILED(Slot(target, key, slot));
        if ((*value = *slot)) (*slot)->AddRef();
        return S_OK;
    }
    HRESULT Set(IInspectable* target, const std::u16string& key, IInspectable* value)
    {
        IInspectable** slot;
        if (!canWrite) return E_ACCESSDENIED;
        RETURN_IF_FAILED(Slot(target, key, slot));
        if (value) value->AddRef();
        if (*slot) (*slot)->Release();
        *slot = value;
        return S_OK;
    }

    HRESULT get_Type(TypeName* value) override
    {
        value->Kind = typeKind;
        return Out(typeName, &value->Name);
    }
    HRESULT get_Name(HSTRING* value) override { return Out(propertyName, value); }
    HRESULT GetValue(IInspectable* target, IInspectable** value) override { return Get(target, u"", value); }
    HRESULT SetValue(IInspectable* target, IInspectable* value) override { return Set(target, u"", value); }
    HRESULT GetIndexedValue(IInspectable* target, IInspectable* index, IInspectable** value) override { return Get(target, u"[" + Render(index), value); }
    HRESULT SetIndexedValue(IInspectable* target, IInspectable* value, IInspectable* index) override { return Set(target, u"[" + Render(index), value); }
    HRESULT get_CanWrite(uint8_t* value) override { *value = canWrite; return S_OK; }
    HRESULT get_CanRead(uint8_t* value) override { *value = canRead; return S_OK; }
};

// text as a boxed T of type, or E_INVALIDARG if it is not one.
template <class T> HRESULT Parse(const std::u16string& text, int32_t type, IInspectable** result)
{
    std::string s(text.begin(), text.end());
    T value;
    auto parsed = std::from_chars(s.data(), s.data() + s.size(), value);
    if (parsed.ec != std::errc() || parsed.ptr != s.data() + s.size()) return E_INVALIDARG;
    return StandIn_CreatePropertyValue(type, &value, 1, result);
}

// A value converter: a boxed Int32 or Double to a String (a String parameter appended), and a String back.
struct ValueConverter final : Inspectable<ValueConverter, IValueConverter>
{
    static constexpr GUID iids[] = {IID_IValueConverter};
    static constexpr const char16_t* name = u"StandIn.ValueConverter";

    HRESULT Convert(IInspectable* value, TypeName targetType, IInspectable* parameter, HSTRING, IInspectable** result) override
    {
        Ref<IPropertyValue> pv;
        int32_t type = TypeOf(value);
        double d;
        char digits[32];
        std::u16string text;
        *result = nullptr;
        if (targetType.Kind || Text(targetType.Name) != u"String") return E_INVALIDARG;
        if (type == PropertyType::Int32)
            text = Render(value);
        else if (type == PropertyType::Double && value->QueryInterface(IID_IPropertyValue, (void**)&pv.p) >= 0 && pv->GetDouble(&d) >= 0)
            text.assign(digits, std::to_chars(digits, digits + sizeof digits, d, std::chars_format::general, 15).ptr);
        else
            return E_INVALIDARG;
        if (TypeOf(parameter) == PropertyType::String) text += Render(parameter);
        const char16_t* chars = text.c_str();
        return StandIn_CreatePropertyValue(PropertyType::String, &chars, 1, result);
    }
    HRESULT ConvertBack(IInspectable* value, TypeName targetType, IInspectable*, HSTRING, IInspectable** result) override
    {
        std::u16string target = Text(targetType.Name);
        *result = nullptr;
        if (targetType.Kind || TypeOf(value) != PropertyType::String) return E_INVALIDARG;
        if (target == u"Int32") return Parse<int32_t>(Render(value), PropertyType::Int32, result);
        if (target == u"Double") return Parse<double>(Render(value), PropertyType::Double, result);
        return E_INVALIDARG;
    }
};

// The items of an IBindableVector (or none if null), rendered and joined by ','.
HRESULT ReadItems(IInspectable* items, std::u16string& text)
{
    Ref<IBindableVector> list;
    uint32_t size;
    if (!items) return S_OK;
    RETURN_IF_FAILED(items->QueryInterface(IID_IBindableVector, (void**)&list.p));
    RETURN_IF_FAILED(list->get_Size(&size));
    return ReadAt(list.p, size, text);
}

// A recording event handler, both a NotifyCollectionChangedEventHandler (noting Action:newItems@newIndex:oldItems@oldIndex)
// and an AsyncActionCompletedHandler (noting status=N action=the action's class name, or null).
struct Recorder final : Unknown<Recorder, INotifyCollectionChangedEventHandler, IAsyncActionCompletedHandler>
{
    static constexpr GUID iids[] = {IID_NotifyCollectionChangedEventHandler, IID_AsyncActionCompletedHandler};
    std::u16string log; // the entries, joined by ';'

    void Note(const std::u16string& entry) { log += (log.empty() ? u"" : u";") + entry; }
    HRESULT Invoke(IInspectable*, INotifyCollectionChangedEventArgs* e) override
    {
        static const char16_t* const actions[] = {u"Add", u"Remove", u"Replace", u"Move", u"Reset"};
        Ref<IInspectable> newItems, oldItems;
        int32_t action, newIndex, oldIndex;
        std::u16string added, removed;
        RETURN_IF_FAILED(e->get_Action(&action));
        RETURN_IF_FAILED(e->get_NewItems(&newItems.p));
        RETURN_IF_FAILED(e->get_OldItems(&oldItems.p));
        RETURN_IF_FAILED(e->get_NewStartingIndex(&newIndex));
        RETURN_IF_FAILED(e->get_OldStartingIndex(&oldIndex));
        RETURN_IF_FAILED(ReadItems(newItems.p, added));
        RETURN_IF_FAILED(ReadItems(oldItems.p, removed));
        Note((action >= 0 && action < 5 ? actions[action] : u"?") + (u":" + added) + u"@" + Decimal(newIndex) + u":" + removed + u"@" +
             Decimal(oldIndex));
        return S_OK;
    }
    HRESULT Invoke(IAsyncAction* asyncInfo, int32_t status) override
    {
        HSTRING name = nullptr;
        if (asyncInfo) RETURN_IF_FAILED(asyncInfo->GetRuntimeClassName(&name));
        Note(u"status=" + Decimal(status) + u" action=" + (asyncInfo ? Take(name) : u"null"));
        return S_OK;
    }
};

// An async action that has completed: a Completed handler put is invoked at once.
struct AsyncAction final : Inspectable<AsyncAction, IAsyncAction>
{
    static constexpr GUID iids[] = {IID_IAsyncAction};
    static constexpr const char16_t* name = u"StandIn.AsyncAction";
    Ref<IAsyncActionCompletedHandler> completed;

    HRESULT put_Completed(IAsyncActionCompletedHandler* handler) override
    {
        if (handler) handler->AddRef();
        if (completed.p) completed.p->Release();
        completed.p = handler;
        return handler ? handler->Invoke(this, 1) : S_OK;
    }
    HRESULT get_Completed(IAsyncActionCompletedHandler** handler) override
    {
        if ((*handler = completed.p)) completed.p->AddRef();
        return S_OK;
    }
    HRESULT GetResults() override { return S_OK; }
};

// A new T, handed out as its interface I.
template <class T, class I = IInspectable, class O> HRESULT New(O** object)
{
    if (!object) return E_POINTER;
    *object = static_cast<I*>(new T);
    return S_OK;
}
} // namespace

EXPORT HRESULT RoGetActivationFactory(HSTRING activatableClassId, const GUID& iid, void** factory)
{
    if (!factory) return E_POINTER;
    *factory = nullptr;
    std::u16string name = Text(activatableClassId);
    Ref<IInspectable> object;
    if (name == Uri::name)
        object.p = new UriFactory;
    else if (name == PropertyChangedEventArgs::name)
        object.p = new PropertyChangedEventArgsFactory;
    else if (name == NotifyCollectionChangedEventArgs::name)
        object.p = new NotifyCollectionChangedEventArgsFactory;
    else
        return REGDB_E_CLASSNOTREG;
    return object->QueryInterface(iid, factory);
}

// Host entry point: a new observable bindable vector holding count items (IInspectable*, null allowed; AddRef'd).
// Returns its IBindableVector pointer (also IBindableIterable, INotifyCollectionChanged), which the caller owns.
EXPORT HRESULT StandIn_CreateObservableVector(IInspectable* const* items, uint32_t count, IInspectable** vector)
{
    if (!vector) return E_POINTER;
    auto* object = new ObservableVector;
    HRESULT hr = StandIn_CreateBindableVector(items, count, (IInspectable**)&object->inner.p);
    *vector = hr < 0 ? nullptr : static_cast<IBindableVector*>(object);
    if (hr < 0) object->Release();
    return hr;
}

// Host entry point: a new custom property of the given name and type. Keeps a value per target (by COM identity; each
// target it is handed is AddRef'd until it goes) and per index (by its text); null if none was set; E_ACCESSDENIED to
// read if !canRead, to write if !canWrite. Returns its ICustomProperty pointer, which the caller owns.
EXPORT HRESULT StandIn_CreateCustomProperty(const char16_t* name, const char16_t* typeName, int32_t typeKind, int32_t canRead,
                                            int32_t canWrite, IInspectable** property)
{
    if (!property || !name || !typeName) return E_POINTER;
    auto* object = new CustomProperty;
    object->propertyName = name;
    object->typeName = typeName;
    object->typeKind = typeKind;
    object->canRead = canRead;
    object->canWrite = canWrite;
    *property = object;
    return S_OK;
}

// Host entry point: a new value converter. Returns its IValueConverter pointer, which the caller owns.
EXPORT HRESULT StandIn_CreateValueConverter(IInspectable** converter) { return New<ValueConverter>(converter); }

// Host entry point: a new recording NotifyCollectionChangedEventHandler (the caller owns it) added to collection's
// CollectionChanged (through its INotifyCollectionChanged); token is the add's.
EXPORT HRESULT StandIn_AddCollectionChangedHandler(IInspectable* collection, IUnknown** handler, int64_t* token)
{
    if (!collection || !handler || !token) return E_POINTER;
    Ref<INotifyCollectionChanged> source;
    auto* recorder = new Recorder;
    HRESULT hr = collection->QueryInterface(IID_INotifyCollectionChanged, (void**)&source.p);
    if (hr >= 0) hr = source->add_CollectionChanged(recorder, token);
    *handler = hr < 0 ? nullptr : static_cast<INotifyCollectionChangedEventHandler*>(recorder);
    if (hr < 0) recorder->Release();
    return hr;
}

// Host entry point: remove_CollectionChanged(token) on collection's INotifyCollectionChanged.
EXPORT HRESULT StandIn_RemoveCollectionChangedHandler(IInspectable* collection, int64_t token)
{
    if (!collection) return E_POINTER;
    Ref<INotifyCollectionChanged> source;
    RETURN_IF_FAILED(collection->QueryInterface(IID_INotifyCollectionChanged, (void**)&source.p));
    return source->remove_CollectionChanged(token);
}

// Host entry point: a new recording AsyncActionCompletedHandler, which the caller owns.
EXPORT HRESULT StandIn_CreateAsyncActionCompletedHandler(IUnknown** handler) { return New<Recorder, IAsyncActionCompletedHandler>(handler); }

// Host entry point: the log of a recording handler (of either kind; no other object).
EXPORT HRESULT StandIn_ReadHandlerLog(IUnknown* handler, char16_t* report, uint32_t capacity)
{
    if (!handler || !report) return E_POINTER;
    Ref<INotifyCollectionChangedEventHandler> recorder;
    RETURN_IF_FAILED(handler->QueryInterface(IID_NotifyCollectionChangedEventHandler, (void**)&recorder.p));
    Write(static_cast<Recorder*>(recorder.p)->log, report, capacity);
    return S_OK;
}

// Host entry point: a new completed async action. Returns its IAsyncAction pointer, which the caller owns.
EXPORT HRESULT StandIn_CreateAsyncAction(IInspectable** action) { return New<AsyncAction>(action); }

// Host entry point: puts handler (an AsyncActionCompletedHandler) as a new async action's Completed; returns the
// HRESULT of its Invoke.
EXPORT HRESULT StandIn_CompleteAsyncAction(IUnknown* handler)
{
    Ref<IAsyncAction> action;
    action.p = new AsyncAction;
    return action->put_Completed((IAsyncActionCompletedHandler*)handler);
}
