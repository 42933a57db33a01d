// Stand-in for the Windows core API sets the library's *_PInvokes name (processthreads, eventing-provider, localization,
// file, errorhandling, profile, com, debug, handle, sysinfo), for the .NET Native runtime module ([MRT]) and the image's
// own exports (*), done on Linux; plus host entry points that play ETW (a session enabling a provider) and make events.
#include "report.h"
#include <algorithm>
#include <chrono>
#include <condition_variable>
#include <cstdio>
#include <map>
#include <mutex>
#include <set>
#include <sched.h>
#include <sys/random.h>
#include <time.h>
#include <unistd.h>
#include <wctype.h>

constexpr uint32_t ERROR_FILE_NOT_FOUND = 2, ERROR_INVALID_HANDLE = 6, ERROR_INVALID_PARAMETER = 87,
                   ERROR_INSUFFICIENT_BUFFER = 122, ERROR_MR_MID_NOT_FOUND = 317, WAIT_TIMEOUT = 258, WAIT_FAILED = 0xFFFFFFFF;

namespace
{
struct FileTime
{
    uint32_t low, high;
};
struct SystemInfo
{
    uint16_t architecture, reserved;
    uint32_t pageSize;
    void *minimumAddress, *maximumAddress;
    uintptr_t activeProcessorMask;
    uint32_t numberOfProcessors, processorType, allocationGranularity;
    uint16_t processorLevel, processorRevision;
};
struct EventDescriptor
{
    uint16_t Id;
    uint8_t Version, Channel, Level, Opcode;
    uint16_t Task;
    uint64_t Keyword;
};
struct EventData
{
    uint64_t Ptr;
    uint32_t Size, Reserved;
};
struct Event
{
    bool signalled;
};
typedef void (*EnableCallback)(GUID* sourceId, int32_t isEnabled, uint8_t level, uint64_t any, uint64_t all,
                               void* filterData, void* context);
} // namespace

static thread_local uint32_t t_lastError;

EXPORT uint32_t GetLastError() { return t_lastError; }
EXPORT void SetLastError(uint32_t code) { t_lastError = code; }
EXPORT uint32_t GetCurrentProcessId() { return (uint32_t)getpid(); }
EXPORT uint32_t GetCurrentThreadId() { return (uint32_t)gettid(); }

static int64_t Nanoseconds(clockid_t clock)
{
    timespec t;
    clock_gettime(clock, &t);
    return t.tv_sec * 1000000000LL + t.tv_nsec;
}

EXPORT int32_t QueryPerformanceCounter(int64_t* value)
{
    *value = Nanoseconds(CLOCK_MONOTONIC);
    return 1;
}

EXPORT int32_t QueryPerformanceFrequency(int64_t* value)
{
    *value = 1000000000;
    return 1;
}

EXPORT uint64_t GetTickCount64() { return Nanoseconds(CLOCK_MONOTONIC) / 1000000; }

EXPORT void GetSystemTimeAsFileTime(FileTime* time)
{
    uint64_t t = Nanoseconds(CLOCK_REALTIME) / 100 + 116444736000000000ULL; // 1601-01-01 to 1970-01-01
    time->low = (uint32_t)t;
    time->high = (uint32_t)(t >> 32);
}

EXPORT void GetNativeSystemInfo(SystemInfo* info)
{
    cpu_set_t set;
    CPU_ZERO(&set);
    sched_getaffinity(0, sizeof(set), &set);
    *info = {};
#if defined(__aarch64__)
    info->architecture = 12;
#else
    info->architecture = 9;
    info->processorType = 8664;
#endif
    info->pageSize = (uint32_t)sysconf(_SC_PAGESIZE);
    info->minimumAddress = (void*)0x10000;
    info->maximumAddress = (void*)0x7ffffffeffff;
    for (int i = 0; i < 64; i++)
        if (CPU_ISSET(i, &set)) info->activeProcessorMask |= (uintptr_t)1 << i;
    info->numberOfProcessors = CPU_COUNT(&set);
    info->allocationGranularity = 65536;
}

// Paths: UTF-8 on Linux, UTF-16 for the caller.
static std::u16string Utf16(const std::string& s)
{
    std::u16string out;
    for (size_t i = 0; i < s.size();)
    {
        unsigned char c = s[i];
        int n = c < 0x80 ? 0 : c < 0xE0 ? 1 : c < 0xF0 ? 2 : 3;
        uint32_t cp = n ? c & (0x3F >> n) : c;
        for (int k = 1; k <= n && i + k < s.size(); k++) cp = cp << 6 | (s[i + k] & 0x3F);
        i += n + 1;
        if (cp >= 0x10000)
        {
            out += (char16_t)(0xD7C0 + (cp >> 10));
            cp = 0xDC00 | (cp & 0x3FF);
        }
        out += (char16_t)cp;
    }
    return out;
}

static std::string Utf8(const char16_t* s)
{
    std::string out;
    for (; *s; s++)
    {
        uint32_t cp = *s;
        if (cp >= 0xD800 && cp < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) cp = 0x10000 + ((cp - 0xD800) << 10) + (*++s - 0xDC00);
        if (cp < 0x80)
            out += (char)cp;
        else
        {
            int n = cp < 0x800 ? 1 : cp < 0x10000 ? 2 : 3;
            out += (char)((0xFF80 >> n) | (cp >> 6 * n));
            while (n--) out += (char)(0x80 | ((cp >> 6 * n) & 0x3F));
        }
    }
    return out;
}

// The file API's length rule: the length copied (without terminator), or the size needed (with it).
static uint32_t Give(const std::u16string& path, char16_t* buffer, int32_t capacity)
{
    if (capacity <= (int64_t)path.size()) return (uint32_t)path.size() + 1;
    memcpy(buffer, path.c_str(), (path.size() + 1) * sizeof(char16_t));
    return (uint32_t)path.size();
}

EXPORT uint32_t GetTempPathW(int32_t bufferLen, char16_t* buffer)
{
    const char* dir = getenv("TMPDIR");
    std::u16string path = Utf16(dir && *dir ? dir : "/tmp");
    if (path.back() != u'/') path += u'/';
    return Give(path, buffer, bufferLen);
}

EXPORT int32_t GetFullPathNameW(const char16_t* path, int32_t numBufferChars, char16_t* buffer, void*)
{
    std::u16string p = path;
    if (p.empty() || p[0] != u'/')
    {
        char cwd[4096];
        p = Utf16(getcwd(cwd, sizeof(cwd)) ? cwd : "/") + u"/" + p;
    }
    std::u16string full;
    for (size_t i = 0, j; i < p.size(); i = j + 1)
    {
        j = p.find(u'/', i);
        if (j == std::u16string::npos) j = p.size();
        std::u16string segment = p.substr(i, j - i);
        if (segment == u"..")
            full.erase(std::min(full.rfind(u'/'), full.size()));
        else if (!segment.empty() && segment != u".")
            full += u"/" + segment;
    }
    if (full.empty() || p.back() == u'/') full += u'/';
    return (int32_t)Give(full, buffer, numBufferChars);
}

EXPORT int32_t GetLongPathNameW(const char16_t* path, char16_t* longPathBuffer, int32_t bufferLength)
{
    if (access(Utf8(path).c_str(), F_OK) != 0)
    {
        t_lastError = ERROR_FILE_NOT_FOUND;
        return 0;
    }
    return (int32_t)Give(path, longPathBuffer, bufferLength);
}

EXPORT uint32_t FormatMessage(uint32_t flags, void*, uint32_t messageId, uint32_t, uint8_t* buffer, uint32_t nSize, void*)
{
    static const struct
    {
        uint32_t id;
        const char* text;
    } messages[] = {{0, "The operation completed successfully.\r\n"}, {2, "The system cannot find the file specified.\r\n"},
                    {5, "Access is denied.\r\n"}, {6, "The handle is invalid.\r\n"}, {87, "The parameter is incorrect.\r\n"}};
    for (const auto& m : messages)
        if ((flags & 0x1000) && m.id == messageId)
        {
            uint32_t n = (uint32_t)strlen(m.text);
            if (!buffer || n >= nSize)
            {
                t_lastError = ERROR_INSUFFICIENT_BUFFER;
                return 0;
            }
            memcpy(buffer, m.text, n + 1);
            return n;
        }
    t_lastError = ERROR_MR_MID_NOT_FOUND;
    return 0;
}

static const char16_t* const s_locales[] = {u"", u"de-DE", u"en-US", u"fr-FR", u"ja-JP"};

// Case folding as Windows does it, beyond ASCII.
static char16_t Fold(char16_t c)
{
    static const locale_t utf8 = newlocale(LC_CTYPE_MASK, "C.UTF-8", (locale_t)0);
    return (char16_t)towlower_l(c, utf8);
}

EXPORT int32_t EnumSystemLocalesEx(int32_t (*proc)(char16_t*, uint32_t, intptr_t), uint32_t, intptr_t lParam, void*)
{
    for (const char16_t* locale : s_locales)
    {
        char16_t name[8];
        memcpy(name, locale, (std::char_traits<char16_t>::length(locale) + 1) * sizeof(char16_t));
        if (!proc(name, 1, lParam)) break;
    }
    return 1;
}

EXPORT int32_t FindNLSStringEx(const char16_t* localeName, uint32_t flags, const char16_t* source, int32_t cchSource,
                               const char16_t* value, int32_t cchValue, int32_t* pcchFound, void*, void*, intptr_t)
{
    auto named = [&](const char16_t* locale) { return std::u16string(locale) == localeName; };
    if (localeName && std::none_of(std::begin(s_locales), std::end(s_locales), named))
    {
        t_lastError = ERROR_INVALID_PARAMETER;
        return -1;
    }
    int32_t n = cchSource < 0 ? (int32_t)std::char_traits<char16_t>::length(source) : cchSource;
    int32_t m = cchValue < 0 ? (int32_t)std::char_traits<char16_t>::length(value) : cchValue;
    auto fold = [&](char16_t c) { return flags & 0x11 ? Fold(c) : c; };
    auto matches = [&](int32_t at) {
        for (int32_t k = 0; k < m; k++)
            if (fold(source[at + k]) != fold(value[k])) return false;
        return true;
    };
    int32_t found = -1;
    if (m > n) return -1;
    if (flags & 0x00100000)
        found = matches(0) ? 0 : -1;
    else if (flags & 0x00200000)
        found = matches(n - m) ? n - m : -1;
    else if (flags & 0x00800000)
        for (int32_t i = n - m; i >= 0 && found < 0; i--) found = matches(i) ? i : -1;
    else
        for (int32_t i = 0; i <= n - m && found < 0; i++) found = matches(i) ? i : -1;
    if (found >= 0 && pcchFound) *pcchFound = m;
    return found;
}

EXPORT HRESULT CoCreateGuid(GUID* guid)
{
    if (getrandom(guid, sizeof(GUID), 0) != sizeof(GUID)) return E_FAIL;
    guid->Data3 = (guid->Data3 & 0x0FFF) | 0x4000;
    guid->Data4[0] = (guid->Data4[0] & 0x3F) | 0x80;
    return S_OK;
}

EXPORT HRESULT CoGetApartmentType(int32_t* type, int32_t* qualifier)
{
    *type = 1;      // APTTYPE_MTA
    *qualifier = 0; // APTTYPEQUALIFIER_NONE
    return S_OK;
}

EXPORT int32_t IsDebuggerPresent()
{
    int tracer = 0;
    if (FILE* f = fopen("/proc/self/status", "r"))
    {
        char line[256];
        while (fgets(line, sizeof(line), f) && sscanf(line, "TracerPid: %d", &tracer) != 1) {}
        fclose(f);
    }
    return tracer != 0;
}

// Events (manual reset): one lock and condition variable for all, so a wait can watch several.
static std::mutex s_eventLock;
static std::condition_variable s_eventSet;
static std::set<Event*> s_events;

EXPORT void* StandIn_CreateEvent(int32_t signaled)
{
    std::lock_guard<std::mutex> lock(s_eventLock);
    return *s_events.insert(new Event{signaled != 0}).first;
}

EXPORT void StandIn_SetEvent(void* handle)
{
    std::lock_guard<std::mutex> lock(s_eventLock);
    if (s_events.count((Event*)handle)) ((Event*)handle)->signalled = true;
    s_eventSet.notify_all();
}

EXPORT int32_t CloseHandle(void* handle)
{
    std::lock_guard<std::mutex> lock(s_eventLock);
    if (!s_events.erase((Event*)handle))
    {
        t_lastError = ERROR_INVALID_HANDLE;
        return 0;
    }
    delete (Event*)handle;
    return 1;
}

// The index of the first signalled handle; WAIT_TIMEOUT after timeout ms (-1: none); WAIT_FAILED for an unknown handle.
EXPORT int32_t RhCompatibleReentrantWaitAny(int32_t, int32_t timeout, int32_t count, void** handles)
{
    auto deadline = std::chrono::steady_clock::now() + std::chrono::milliseconds(timeout);
    std::unique_lock<std::mutex> lock(s_eventLock);
    for (;;)
    {
        for (int32_t i = 0; i < count; i++)
        {
            if (!s_events.count((Event*)handles[i]))
            {
                t_lastError = ERROR_INVALID_HANDLE;
                return (int32_t)WAIT_FAILED;
            }
            if (((Event*)handles[i])->signalled) return i;
        }
        if (timeout < 0)
            s_eventSet.wait(lock);
        else if (std::chrono::steady_clock::now() >= deadline)
            return WAIT_TIMEOUT;
        else
            s_eventSet.wait_until(lock, deadline);
    }
}

EXPORT void RhWaitForPendingFinalizers(int32_t) {}
EXPORT int32_t _RhYield() { return sched_yield() == 0; }

// MSVC's _ecvt_s: count significant digits, rounded, no point; dec = the point's position, sign = 1 if negative.
EXPORT void _ecvt_s(uint8_t* buffer, int32_t sizeInBytes, double value, int32_t count, int32_t* dec, int32_t* sign)
{
    char text[512];
    count = std::max(0, std::min({count, sizeInBytes - 1, 400}));
    snprintf(text, sizeof(text), "%+.*e", std::max(count - 1, 0), value); // +d.ddde+XX
    *sign = text[0] == '-';
    int n = 0;
    for (const char* c = text + 1; *c && *c != 'e' && n < count; c++)
        if (*c != '.') buffer[n++] = *c;
    buffer[n] = 0;
    const char* exponent = strchr(text, 'e');
    *dec = exponent && value != 0 ? atoi(exponent + 1) + 1 : 0;
}

// The image's helper stubs: distinct functions the runtime's thunks would jump to.
static void ReturnVoidStub() {}
static intptr_t ReturnIntegerStub() { return 0; }
static intptr_t CommonStub() { return 1; }
static intptr_t DerefThisAndCallStub() { return 2; }
static intptr_t DirectConstrainedCallStub() { return 3; }

EXPORT void CallingConventionConverter_GetStubs(void** returnVoidStub, void** returnIntegerStub, void** commonStub)
{
    *returnVoidStub = (void*)&ReturnVoidStub;
    *returnIntegerStub = (void*)&ReturnIntegerStub;
    *commonStub = (void*)&CommonStub;
}

EXPORT void ConstrainedCallSupport_GetStubs(void** derefThisAndCall, void** directConstrainedCall)
{
    *derefThisAndCall = (void*)&DerefThisAndCallStub;
    *directConstrainedCall = (void*)&DirectConstrainedCallStub;
}

// ETW: the registrations (handle -> log) and the native enable callback's log; entries joined by ';'.
static std::mutex s_etwLock;
static std::map<uint64_t, std::string> s_registrations;
static std::string s_callbackLog;
static uint64_t s_nextRegistration = 1;

static void Append(std::string& log, const std::string& entry) { log += (log.empty() ? "" : ";") + entry; }

static uint32_t Record(uint64_t handle, const std::string& entry)
{
    std::lock_guard<std::mutex> lock(s_etwLock);
    auto registration = s_registrations.find(handle);
    if (registration == s_registrations.end()) return ERROR_INVALID_HANDLE;
    Append(registration->second, entry);
    return 0;
}

static std::string Data(uint32_t count, const EventData* data)
{
    uint64_t bytes = 0;
    for (uint32_t i = 0; i < count; i++) bytes += data[i].Size;
    return ",data=" + std::to_string(count) + "/" + std::to_string(bytes);
}

EXPORT uint32_t EventWrite(uint64_t handle, const EventDescriptor* d, uint32_t userDataCount, const EventData* userData)
{
    return Record(handle, "write:id=" + std::to_string(d->Id) + ",level=" + std::to_string(d->Level) +
                              ",keyword=" + std::to_string(d->Keyword) + Data(userDataCount, userData));
}

EXPORT int32_t EventWriteTransfer(uint64_t handle, const EventDescriptor* d, const GUID* activityId, const GUID*,
                                  int32_t userDataCount, const EventData* userData)
{
    return (int32_t)Record(handle, "transfer:id=" + std::to_string(d->Id) + ",activity=" + (activityId ? "1" : "0") +
                                       Data(userDataCount, userData));
}

EXPORT uint32_t EventSetInformation(uint64_t handle, int32_t informationClass, void*, uint32_t informationLength)
{
    return Record(handle, "info:class=" + std::to_string(informationClass) + ",size=" + std::to_string(informationLength));
}

EXPORT uint32_t EventUnregister(uint64_t handle)
{
    std::lock_guard<std::mutex> lock(s_etwLock);
    return s_registrations.erase(handle) ? 0 : ERROR_INVALID_HANDLE;
}

// As EventRegister, then (with a callback) as a session enabling the provider at level 4, keywords any 0xF0 / all 0x10.
EXPORT uint32_t StandIn_EventRegister(const GUID* providerId, void* enableCallback, void* callbackContext,
                                      uint64_t* regHandle, GUID* sourceIdSeen)
{
    {
        std::lock_guard<std::mutex> lock(s_etwLock);
        *regHandle = s_nextRegistration++;
        s_registrations.emplace(*regHandle, "");
    }
    GUID sourceId = *providerId;
    if (enableCallback) ((EnableCallback)enableCallback)(&sourceId, 1, 4, 0xF0, 0x10, nullptr, callbackContext);
    *sourceIdSeen = sourceId;
    return 0;
}

EXPORT void StandIn_CallEnableCallback(void* callback, GUID* sourceId, int32_t isEnabled, uint8_t level, uint64_t any,
                                       uint64_t all, void* context)
{
    ((EnableCallback)callback)(sourceId, isEnabled, level, any, all, nullptr, context);
}

EXPORT void StandIn_NativeEnableCallback(GUID* sourceId, int32_t isEnabled, uint8_t level, uint64_t any, uint64_t all,
                                         void*, void* context)
{
    std::lock_guard<std::mutex> lock(s_etwLock);
    Append(s_callbackLog, "enable:enabled=" + std::to_string(isEnabled) + ",level=" + std::to_string(level) +
                              ",any=" + std::to_string(any) + ",all=" + std::to_string(all) +
                              ",context=" + std::to_string((uintptr_t)context));
    sourceId->Data1++;
}

EXPORT int32_t StandIn_ReadEtwLog(uint64_t handle, char16_t* report, uint32_t capacity)
{
    std::lock_guard<std::mutex> lock(s_etwLock);
    auto registration = s_registrations.find(handle);
    if (handle && registration == s_registrations.end()) return ERROR_INVALID_HANDLE;
    const std::string& log = handle ? registration->second : s_callbackLog;
    Write(std::u16string(log.begin(), log.end()), report, capacity);
    return 0;
}
