/*
 * ntdll.c - stand-in for the Windows DLL ntdll.dll (built as libntdll.so).
 *
 * RtlQueryElevationFlags: the user account control state. This system has no user account
 * control, so no elevation flag is set.
 * RtlAdjustPrivilege: enables or disables a privilege of the process token. The token is the
 * process's user: root (uid 0) holds every well-known privilege, as the system account does; any
 * other user holds those of a standard user (change notify, shutdown, undock, increase working
 * set, time zone). All start disabled but change notify; threads have no tokens of their own.
 * RtlGetVersion: the Windows that the stand-ins stand for, Windows 7 SP1 (NT 6.1.7601).
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <unistd.h>

#define STATUS_SUCCESS 0x00000000u
#define STATUS_INVALID_PARAMETER 0xC000000Du
#define STATUS_NO_SUCH_PRIVILEGE 0xC0000060u
#define STATUS_PRIVILEGE_NOT_HELD 0xC0000061u
#define STATUS_NO_TOKEN 0xC000007Cu

/* winnt.h SE_*_PRIVILEGE values: 2 (create token) .. 36 (delegate session user impersonate). */
#define SE_MIN_WELL_KNOWN_PRIVILEGE 2
#define SE_MAX_WELL_KNOWN_PRIVILEGE 36
#define SE_SHUTDOWN_PRIVILEGE 19
#define SE_CHANGE_NOTIFY_PRIVILEGE 23
#define SE_UNDOCK_PRIVILEGE 25
#define SE_INC_WORKING_SET_PRIVILEGE 33
#define SE_TIME_ZONE_PRIVILEGE 34

DR_EXPORT uint32_t RtlQueryElevationFlags(uint32_t *flags)
{
    if (!flags) return STATUS_INVALID_PARAMETER;
    *flags = 0;
    return STATUS_SUCCESS;
}

DR_EXPORT uint32_t RtlAdjustPrivilege(uint32_t privilege, uint8_t enable, uint8_t currentThread, uint8_t *wasEnabled)
{
    if (!wasEnabled) return STATUS_INVALID_PARAMETER;
    if (currentThread) return STATUS_NO_TOKEN;
    if (privilege < SE_MIN_WELL_KNOWN_PRIVILEGE || privilege > SE_MAX_WELL_KNOWN_PRIVILEGE) return STATUS_NO_SUCH_PRIVILEGE;
    dr_lock();
    uint32_t status = STATUS_PRIVILEGE_NOT_HELD;
    if (dr_privilege_held((long)geteuid(), privilege)) {
        *wasEnabled = dr_privilege_enabled(privilege);
        dr_privilege_set(privilege, enable);
        status = STATUS_SUCCESS;
    }
    dr_unlock();
    return status;
}

/* --- host: the Windows version --- */

/* OSVERSIONINFOEXW; the OSVERSIONINFOW head (up to szCSDVersion) is all that a caller of the plain size gets. */
typedef struct {
    uint32_t dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    WCHAR szCSDVersion[128];
    uint16_t wServicePackMajor, wServicePackMinor, wSuiteMask;
    uint8_t wProductType, wReserved;
} DR_OSVERSIONINFOEXW;

#define VER_PLATFORM_WIN32_NT 2
#define VER_SUITE_SINGLEUSERTS 0x0100
#define VER_NT_WORKSTATION 1

/* RtlGetVersion: the Windows that the stand-ins stand for, Windows 7 SP1 (NT 6.1.7601), a workstation. */
DR_EXPORT uint32_t RtlGetVersion(DR_OSVERSIONINFOEXW *info)
{
    size_t head = offsetof(DR_OSVERSIONINFOEXW, wServicePackMajor);
    if (!info || (info->dwOSVersionInfoSize != head && info->dwOSVersionInfoSize != sizeof *info))
        return STATUS_INVALID_PARAMETER;
    info->dwMajorVersion = 6;
    info->dwMinorVersion = 1;
    info->dwBuildNumber = 7601;
    info->dwPlatformId = VER_PLATFORM_WIN32_NT;
    dr_utf8_to_u16("Service Pack 1", info->szCSDVersion, 128);
    if (info->dwOSVersionInfoSize == sizeof *info) {
        info->wServicePackMajor = 1;
        info->wServicePackMinor = 0;
        info->wSuiteMask = VER_SUITE_SINGLEUSERTS;
        info->wProductType = VER_NT_WORKSTATION;
        info->wReserved = 0;
    }
    return STATUS_SUCCESS;
}

/* --- registry: native registry calls over Mono's registry folder (drstate dr_reg_*) --- */
/* NtOpenKey (\Registry\Machine\..., \Registry\User\...), NtQueryValueKey (KeyValuePartialInformation),
 * NtFlushKey and NtCompressKey (the folder is always on disk: nothing to do), NtClose of those keys. */
#include <stdlib.h>
#include <string.h>

#define STATUS_BUFFER_OVERFLOW 0x80000005u
#define STATUS_INVALID_HANDLE 0xC0000008u
#define STATUS_BUFFER_TOO_SMALL 0xC0000023u
#define STATUS_OBJECT_NAME_NOT_FOUND 0xC0000034u
#define STATUS_INVALID_INFO_CLASS 0xC0000003u
#define KEY_VALUE_PARTIAL_INFORMATION 2

typedef struct { uint16_t Length, MaximumLength; WCHAR *Buffer; } UNICODE_STRING;
typedef struct {
    uint32_t Length;
    void *RootDirectory;
    UNICODE_STRING *ObjectName;
    uint32_t Attributes;
    void *SecurityDescriptor, *SecurityQualityOfService;
} OBJECT_ATTRIBUTES;

/* A counted string as UTF-8 (malloc'd). */
static char *counted_to_utf8(const UNICODE_STRING *s)
{
    size_t units = s && s->Buffer ? s->Length / 2 : 0;
    WCHAR *w = malloc((units + 1) * 2);
    if (units) memcpy(w, s->Buffer, units * 2);
    w[units] = 0;
    char *text = dr_u16_to_utf8(w);
    free(w);
    return text;
}

DR_EXPORT uint32_t NtOpenKey(uintptr_t *keyHandle, uint32_t desiredAccess, const OBJECT_ATTRIBUTES *objectAttributes)
{
    (void)desiredAccess;
    if (!keyHandle || !objectAttributes || !objectAttributes->ObjectName) return STATUS_INVALID_PARAMETER;
    *keyHandle = 0;
    char *name = counted_to_utf8(objectAttributes->ObjectName), *path = name;
    if (objectAttributes->RootDirectory) {
        char *root = dr_reg_handle_path((uintptr_t)objectAttributes->RootDirectory);
        if (!root) { free(name); return STATUS_INVALID_HANDLE; }
        path = malloc(strlen(root) + strlen(name) + 2);
        strcat(strcat(strcpy(path, root), "\\"), name);
        free(root);
        free(name);
    }
    uint32_t status = STATUS_OBJECT_NAME_NOT_FOUND;
    if (path && dr_reg_key_exists(path)) { *keyHandle = dr_reg_handle_new(path); status = STATUS_SUCCESS; }
    free(path);
    return status;
}

DR_EXPORT uint32_t NtQueryValueKey(uintptr_t keyHandle, const UNICODE_STRING *valueName, int32_t infoClass, void *info, uint32_t length,
                                   uint32_t *resultLength)
{
    char *path = dr_reg_handle_path(keyHandle);
    if (!path) return STATUS_INVALID_HANDLE;
    if (infoClass != KEY_VALUE_PARTIAL_INFORMATION) { free(path); return STATUS_INVALID_INFO_CLASS; }
    char *name = counted_to_utf8(valueName);
    dr_reg_value *values;
    int count = dr_reg_values(path, &values), i;
    free(path);
    for (i = 0; i < count && !dr_strcaseeq(values[i].name, name); i++) {}
    free(name);
    if (i >= count) { if (count > 0) dr_reg_free_values(values, count); return STATUS_OBJECT_NAME_NOT_FOUND; }
    /* KEY_VALUE_PARTIAL_INFORMATION: TitleIndex, Type, DataLength, Data[]. */
    uint32_t size, header[3] = { 0, dr_reg_value_type(&values[i]), 0 };
    uint8_t *data = dr_reg_value_data(&values[i], &size);
    dr_reg_free_values(values, count);
    header[2] = size;
    uint32_t status = STATUS_SUCCESS;
    if (resultLength) *resultLength = sizeof header + size;
    if (!info || length < sizeof header) status = STATUS_BUFFER_TOO_SMALL;
    else {
        memcpy(info, header, sizeof header);
        if (length < sizeof header + size) status = STATUS_BUFFER_OVERFLOW;
        else memcpy((uint8_t *)info + sizeof header, data, size);
    }
    free(data);
    return status;
}

DR_EXPORT uint32_t NtFlushKey(uintptr_t keyHandle)
{
    char *path = dr_reg_handle_path(keyHandle);
    free(path);
    return path ? STATUS_SUCCESS : STATUS_INVALID_HANDLE;
}

DR_EXPORT uint32_t NtCompressKey(uintptr_t keyHandle) { return NtFlushKey(keyHandle); }

DR_EXPORT uint32_t NtClose(uintptr_t handle)
{
    if (dr_handle_kind(handle) != DR_H_REGKEY) return STATUS_INVALID_HANDLE;
    free(dr_handle_close(handle, DR_H_REGKEY));
    return STATUS_SUCCESS;
}

/* --- procs: processes, handles and objects over /proc; the system's counters; unloading a driver --- */
/* NtQueryInformationProcess (basic information with the parent from /proc/<pid>/stat, the debug port: the
 * tracer, WOW64: none, the image file name, break-on-termination: no process is critical here),
 * NtQuerySystemInformation (the processes with their threads from /proc/<pid>/task, the handle table: the
 * open descriptors of the processes that can be read, performance counters from /proc/stat, /proc/meminfo
 * and /proc/vmstat, the global flag: none set),
 * NtQueryObject (name and type of a handle that kernel32 DuplicateHandle made), NtUnloadDriver (stops the
 * running kernel driver of the service key named, in the service set). */
#include <stdio.h>
#include <dirent.h>
#include <limits.h>
#include <sched.h>
#include <strings.h>

#define STATUS_PENDING 0x00000103u
#define STATUS_INFO_LENGTH_MISMATCH 0xC0000004u
#define STATUS_ACCESS_DENIED 0xC0000022u
#define STATUS_OBJECT_TYPE_MISMATCH 0xC0000024u
#define STATUS_INVALID_DEVICE_REQUEST 0xC0000010u
#define PROC_CURRENT ((void *)(intptr_t)-1)

/* The process id of a process handle of the kernel32 stand-in (its object starts with the id); -1 if none. */
static int process_handle_pid(void *h)
{
    if (h == PROC_CURRENT) return (int)getpid();
    dr_lock();
    int *pid = dr_handle_get((uintptr_t)h, DR_H_PROCESS);
    int result = pid ? *pid : -1;
    dr_unlock();
    return result;
}

/* A number of /proc/<pid>/status ("TracerPid:", ...); -1 if the process is gone. */
static long status_number(int pid, const char *field)
{
    char path[64], line[256];
    long value = -1;
    snprintf(path, sizeof path, "/proc/%d/status", pid);
    FILE *f = fopen(path, "r");
    if (!f) return -1;
    size_t n = strlen(field);
    while (fgets(line, sizeof line, f)) if (strncmp(line, field, n) == 0) { value = strtol(line + n, NULL, 10); break; }
    fclose(f);
    return value;
}

/* Writes a UNICODE_STRING with its text behind it; the status of Windows for a short buffer. */
static uint32_t put_counted(const char *text, void *info, uint32_t length, uint32_t *returnLength, uint32_t tooSmall)
{
    size_t units = dr_utf8_u16len(text);
    uint32_t need = (uint32_t)(sizeof(UNICODE_STRING) + (units + 1) * 2);
    if (returnLength) *returnLength = need;
    if (!info || length < need) return tooSmall;
    UNICODE_STRING *s = info;
    s->Buffer = (WCHAR *)(s + 1);
    s->Length = (uint16_t)(units * 2);
    s->MaximumLength = (uint16_t)((units + 1) * 2);
    dr_utf8_to_u16(text, s->Buffer, units + 1);
    return STATUS_SUCCESS;
}

/* The base priority of the priority class that a nice value stands for (idle 4 .. high 13). */
static int32_t nice_priority(int nice) { return nice > 10 ? 4 : nice > 0 ? 6 : nice == 0 ? 8 : nice >= -10 ? 10 : 13; }

typedef struct {
    int32_t ProcessId;
    uint8_t ObjectTypeNumber, Flags;
    uint16_t Handle;
    void *Object;
    uint32_t GrantedAccess;
} SYSTEM_HANDLE;

/* The handle table: the open descriptors of every process whose descriptors can be read. */
static uint32_t query_handles(void *info, uint32_t length, uint32_t *returnLength)
{
    size_t count = 0, cap = 256;
    SYSTEM_HANDLE *all = malloc(cap * sizeof *all);
    DIR *d = opendir("/proc");
    struct dirent *e;
    while (d && (e = readdir(d))) {
        char *end, path[64];
        long pid = strtol(e->d_name, &end, 10);
        if (*end || pid <= 0) continue;
        snprintf(path, sizeof path, "/proc/%ld/fd", pid);
        DIR *fds = opendir(path);
        struct dirent *fe;
        while (fds && (fe = readdir(fds))) {
            long fd = strtol(fe->d_name, &end, 10);
            dr_object o;
            if (*end || fd < 0 || fd > 16382 || dr_object_read((int)pid, (int)fd, &o) != 0) continue;
            if (count == cap) all = realloc(all, (cap *= 2) * sizeof *all);
            memset(&all[count], 0, sizeof all[count]);
            all[count].ProcessId = (int32_t)pid;
            all[count].ObjectTypeNumber = (uint8_t)o.type;
            all[count].Handle = (uint16_t)((fd + 1) * 4);
            all[count].GrantedAccess = 0x1F01FF;
            count++;
        }
        if (fds) closedir(fds);
    }
    if (d) closedir(d);
    /* The count is pointer-sized in front of the entries. */
    uint32_t need = (uint32_t)(sizeof(uintptr_t) + count * sizeof(SYSTEM_HANDLE));
    if (returnLength) *returnLength = need;
    if (!info || length < need) { free(all); return STATUS_INFO_LENGTH_MISMATCH; }
    *(uintptr_t *)info = count;
    memcpy((uint8_t *)info + sizeof(uintptr_t), all, count * sizeof(SYSTEM_HANDLE));
    free(all);
    return STATUS_SUCCESS;
}

/* A value of a "Name: value" file (/proc/meminfo in kB, /proc/vmstat); 0 if absent. */
static unsigned long long proc_value(const char *file, const char *name)
{
    char line[256];
    unsigned long long value = 0;
    size_t n = strlen(name);
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f))
        if (strncmp(line, name, n) == 0 && (line[n] == ':' || line[n] == ' ')) { value = strtoull(line + n + 1, NULL, 10); break; }
    fclose(f);
    return value;
}

/* SYSTEM_PERFORMANCE_INFORMATION as far as Linux keeps the same counters; the others stay 0. */
typedef struct {
    int64_t IdleProcessTime, IoReadTransferCount, IoWriteTransferCount, IoOtherTransferCount;
    uint32_t IoReadOperationCount, IoWriteOperationCount, IoOtherOperationCount, AvailablePages, CommittedPages, CommitLimit,
        PeakCommitment, PageFaultCount, CopyOnWriteCount, TransitionCount, CacheTransitionCount, DemandZeroCount, PageReadCount,
        PageReadIoCount, CacheReadCount, CacheIoCount, DirtyPagesWriteCount, DirtyWriteIoCount, MappedPagesWriteCount,
        MappedWriteIoCount, PagedPoolPages, NonPagedPoolPages, rest[47], ContextSwitches, FirstLevelTbFills, SecondLevelTbFills,
        SystemCalls;
} SYSTEM_PERFORMANCE_INFORMATION;

static uint32_t query_performance(void *info, uint32_t length, uint32_t *returnLength)
{
    SYSTEM_PERFORMANCE_INFORMATION p;
    if (returnLength) *returnLength = sizeof p;
    if (!info || length < sizeof p) return STATUS_INFO_LENGTH_MISMATCH;
    memset(&p, 0, sizeof p);
    char line[512];
    FILE *f = fopen("/proc/stat", "r");
    long hz = sysconf(_SC_CLK_TCK);
    while (f && fgets(line, sizeof line, f)) {
        unsigned long long idle;
        if (sscanf(line, "cpu %*u %*u %*u %llu", &idle) == 1 && hz > 0) p.IdleProcessTime = (int64_t)(idle * 10000000ull / (unsigned long long)hz);
        else if (strncmp(line, "ctxt ", 5) == 0) p.ContextSwitches = (uint32_t)strtoull(line + 5, NULL, 10);
    }
    if (f) fclose(f);
    unsigned long long pageKb = (unsigned long long)sysconf(_SC_PAGESIZE) / 1024;
    p.AvailablePages = (uint32_t)(proc_value("/proc/meminfo", "MemAvailable") / pageKb);
    p.CommittedPages = (uint32_t)(proc_value("/proc/meminfo", "Committed_AS") / pageKb);
    p.CommitLimit = (uint32_t)(proc_value("/proc/meminfo", "CommitLimit") / pageKb);
    p.PagedPoolPages = (uint32_t)(proc_value("/proc/meminfo", "SReclaimable") / pageKb);
    p.NonPagedPoolPages = (uint32_t)(proc_value("/proc/meminfo", "SUnreclaim") / pageKb);
    p.PageFaultCount = (uint32_t)proc_value("/proc/vmstat", "pgfault");
    p.PageReadCount = (uint32_t)proc_value("/proc/vmstat", "pgmajfault");
    p.IoReadTransferCount = (int64_t)proc_value("/proc/vmstat", "pgpgin") * 1024;
    p.IoWriteTransferCount = (int64_t)proc_value("/proc/vmstat", "pgpgout") * 1024;
    memcpy(info, &p, sizeof p);
    return STATUS_SUCCESS;
}

typedef struct {
    int64_t KernelTime, UserTime, CreateTime;
    uint32_t WaitTime;
    void *StartAddress;
    uintptr_t UniqueProcess, UniqueThread;
    int32_t Priority, BasePriority;
    uint32_t ContextSwitches, ThreadState, WaitReason;
} SYSTEM_THREAD_INFORMATION;

typedef struct {
    uint32_t NextEntryOffset, NumberOfThreads;
    int64_t WorkingSetPrivateSize;
    uint32_t HardFaultCount, NumberOfThreadsHighWatermark;
    uint64_t CycleTime;
    int64_t CreateTime, UserTime, KernelTime;
    UNICODE_STRING ImageName;
    int32_t BasePriority;
    uintptr_t UniqueProcessId, InheritedFromUniqueProcessId;
    uint32_t HandleCount, SessionId;
    uintptr_t UniqueProcessKey, PeakVirtualSize, VirtualSize;
    uint32_t PageFaultCount;
    uintptr_t PeakWorkingSetSize, WorkingSetSize, QuotaPeakPagedPoolUsage, QuotaPagedPoolUsage, QuotaPeakNonPagedPoolUsage,
        QuotaNonPagedPoolUsage, PagefileUsage, PeakPagefileUsage, PrivatePageCount;
    int64_t ReadOperationCount, WriteOperationCount, OtherOperationCount, ReadTransferCount, WriteTransferCount, OtherTransferCount;
} SYSTEM_PROCESS_INFORMATION;

/* A thread (or process) from its stat file: times in 100 ns, the start as a FILETIME (the boot time of
 * /proc/stat plus the start in ticks), the state (running 2; stopped: waiting, suspended; zombie:
 * terminated; else waiting, in the kernel or on a user request), priorities from the nice value. /proc
 * gives no start address; the name between '(' and the last ')' into name (64 bytes) if it is given.
 * 0, or -1 if it is gone. */
static int read_thread(const char *path, int *ppid, SYSTEM_THREAD_INFORMATION *t, char *name)
{
    static unsigned long long boot;
    char buf[1024], state = 0;
    int nice = 0;
    unsigned long long utime, stime, start, hz = (unsigned long long)sysconf(_SC_CLK_TCK);
    FILE *f = fopen(path, "r");
    char *rp = f && fgets(buf, sizeof buf, f) ? strrchr(buf, ')') : NULL;
    if (f) fclose(f);
    if (!rp || sscanf(rp + 2, "%c %d %*d %*d %*d %*d %*u %*u %*u %*u %*u %llu %llu %*d %*d %*d %d %*d %*d %llu",
                      &state, ppid, &utime, &stime, &nice, &start) != 6) return -1;
    if (!boot) boot = proc_value("/proc/stat", "btime");
    if (name) { char *lp = strchr(buf, '('); snprintf(name, 64, "%.*s", (int)(rp - lp - 1), lp + 1); }
    memset(t, 0, sizeof *t);
    t->UserTime = (int64_t)(utime * 10000000ull / hz);
    t->KernelTime = (int64_t)(stime * 10000000ull / hz);
    t->CreateTime = (int64_t)(116444736000000000ull + boot * 10000000ull + start * 10000000ull / hz);
    t->Priority = t->BasePriority = nice_priority(nice);
    t->ThreadState = state == 'R' ? 2 : state == 'Z' || state == 'X' ? 4 : 5;
    t->WaitReason = state == 'T' || state == 't' ? 5 : state == 'D' ? 0 : 6;
    return 0;
}

typedef struct {
    intptr_t ExitStatus;
    void *PebBaseAddress;
    uintptr_t AffinityMask;
    intptr_t BasePriority;
    uintptr_t UniqueProcessId, InheritedFromUniqueProcessId;
} PROCESS_BASIC_INFORMATION;

DR_EXPORT uint32_t NtQueryInformationProcess(void *hProcess, int32_t infoClass, void *info, uint32_t length, uint32_t *returnLength)
{
    int pid = process_handle_pid(hProcess);
    char path[64];
    if (pid < 0) return STATUS_INVALID_HANDLE;
    if (status_number(pid, "Tgid:") < 0) return STATUS_INVALID_HANDLE;
    switch (infoClass) {
    case 0: { /* ProcessBasicInformation */
        PROCESS_BASIC_INFORMATION pbi;
        SYSTEM_THREAD_INFORMATION t = { .BasePriority = nice_priority(0) };
        int ppid = 0;
        if (returnLength) *returnLength = sizeof pbi;
        if (!info || length != sizeof pbi) return STATUS_INFO_LENGTH_MISMATCH;
        memset(&pbi, 0, sizeof pbi);
        snprintf(path, sizeof path, "/proc/%d/stat", pid);
        read_thread(path, &ppid, &t, NULL);
        cpu_set_t cpus;
        if (sched_getaffinity(pid, sizeof cpus, &cpus) == 0)
            for (int c = 0; c < (int)(8 * sizeof pbi.AffinityMask) && c < CPU_SETSIZE; c++) if (CPU_ISSET(c, &cpus)) pbi.AffinityMask |= (uintptr_t)1 << c;
        pbi.ExitStatus = STATUS_PENDING;
        pbi.BasePriority = t.BasePriority;
        pbi.UniqueProcessId = (uintptr_t)pid;
        pbi.InheritedFromUniqueProcessId = (uintptr_t)ppid;
        memcpy(info, &pbi, sizeof pbi);
        return STATUS_SUCCESS;
    }
    case 7: /* ProcessDebugPort: set while a tracer is attached */
    case 26: { /* ProcessWow64Information: no 32-bit processes run under a 64-bit layer here */
        if (returnLength) *returnLength = sizeof(uintptr_t);
        if (!info || length != sizeof(uintptr_t)) return STATUS_INFO_LENGTH_MISMATCH;
        *(uintptr_t *)info = infoClass == 7 ? (uintptr_t)status_number(pid, "TracerPid:") : 0;
        return STATUS_SUCCESS;
    }
    case 27: { /* ProcessImageFileName: the executable; refused where it cannot be read (kernel threads, other users) */
        char exe[PATH_MAX] = "";
        snprintf(path, sizeof path, "/proc/%d/exe", pid);
        ssize_t n = readlink(path, exe, sizeof exe - 1);
        if (n <= 0) return STATUS_ACCESS_DENIED;
        exe[n] = 0;
        return put_counted(exe, info, length, returnLength, STATUS_INFO_LENGTH_MISMATCH);
    }
    case 29: /* ProcessBreakOnTermination */
        if (returnLength) *returnLength = sizeof(uint32_t);
        if (!info || length != sizeof(uint32_t)) return STATUS_INFO_LENGTH_MISMATCH;
        *(uint32_t *)info = 0;
        return STATUS_SUCCESS;
    default:
        return STATUS_INVALID_INFO_CLASS;
    }
}

/* The processes of /proc (named as in their stat file), each with the threads of /proc/<pid>/task behind it. */
static uint32_t query_processes(void *info, uint32_t length, uint32_t *returnLength)
{
    size_t size = 0, last = 0, cap = 64;
    SYSTEM_THREAD_INFORMATION *threads = malloc(cap * sizeof *threads), pt;
    DIR *d = opendir("/proc");
    struct dirent *e;
    while (d && (e = readdir(d))) {
        char *end, path[128], name[64] = "";
        long pid = strtol(e->d_name, &end, 10);
        int ppid, tppid;
        uint32_t count = 0;
        snprintf(path, sizeof path, "/proc/%ld/stat", pid);
        if (*end || pid <= 0 || read_thread(path, &ppid, &pt, name) != 0) continue;
        snprintf(path, sizeof path, "/proc/%ld/task", pid);
        DIR *tasks = opendir(path);
        struct dirent *te;
        while (tasks && (te = readdir(tasks))) {
            long tid = strtol(te->d_name, &end, 10);
            snprintf(path, sizeof path, "/proc/%ld/task/%ld/stat", pid, tid);
            if (count == cap) threads = realloc(threads, (cap *= 2) * sizeof *threads);
            if (*end || tid <= 0 || read_thread(path, &tppid, &threads[count], NULL) != 0) continue;
            threads[count].UniqueProcess = (uintptr_t)pid;
            threads[count++].UniqueThread = (uintptr_t)tid;
        }
        if (tasks) closedir(tasks);
        size_t units = dr_utf8_u16len(name), record = sizeof(SYSTEM_PROCESS_INFORMATION) + count * sizeof pt;
        size_t next = (record + (units + 1) * 2 + 7) & ~(size_t)7;
        if (info && size + next <= length) {
            SYSTEM_PROCESS_INFORMATION *p = memset((uint8_t *)info + size, 0, next);
            p->NextEntryOffset = (uint32_t)next;
            p->NumberOfThreads = count;
            p->CreateTime = pt.CreateTime;
            p->UserTime = pt.UserTime;
            p->KernelTime = pt.KernelTime;
            p->ImageName.Buffer = (WCHAR *)((uint8_t *)p + record);
            p->ImageName.Length = (uint16_t)(units * 2);
            p->ImageName.MaximumLength = (uint16_t)((units + 1) * 2);
            dr_utf8_to_u16(name, p->ImageName.Buffer, units + 1);
            p->BasePriority = pt.BasePriority;
            p->UniqueProcessId = (uintptr_t)pid;
            p->InheritedFromUniqueProcessId = (uintptr_t)ppid;
            memcpy(p + 1, threads, count * sizeof pt);
            last = size;
        }
        size += next;
    }
    if (d) closedir(d);
    free(threads);
    if (returnLength) *returnLength = (uint32_t)size;
    if (!info || size > length) return STATUS_INFO_LENGTH_MISMATCH;
    ((SYSTEM_PROCESS_INFORMATION *)((uint8_t *)info + last))->NextEntryOffset = 0;
    return STATUS_SUCCESS;
}

DR_EXPORT uint32_t NtQuerySystemInformation(int32_t infoClass, void *info, uint32_t length, uint32_t *returnLength)
{
    switch (infoClass) {
    case 2: return query_performance(info, length, returnLength);
    case 5: return query_processes(info, length, returnLength);
    case 9: /* SystemGlobalFlag: no global flags are set here */
        if (returnLength) *returnLength = sizeof(uint32_t);
        if (!info || length != sizeof(uint32_t)) return STATUS_INFO_LENGTH_MISMATCH;
        *(uint32_t *)info = 0;
        return STATUS_SUCCESS;
    case 16: return query_handles(info, length, returnLength);
    default: return STATUS_INVALID_INFO_CLASS;
    }
}

DR_EXPORT uint32_t NtQueryObject(void *handle, int32_t infoClass, void *info, uint32_t length, uint32_t *returnLength)
{
    dr_object o;
    dr_lock();
    dr_object *h = dr_handle_get((uintptr_t)handle, DR_H_OBJECT);
    if (h) o = *h;
    dr_unlock();
    if (!h) return STATUS_INVALID_HANDLE;
    switch (infoClass) {
    case 1: /* ObjectNameInformation: files by their path; unnamed objects (events, timers, ...) have none */
        return put_counted(o.type == DR_OBJ_FILE || o.type == DR_OBJ_SECTION ? o.target : "", info, length, returnLength, STATUS_INFO_LENGTH_MISMATCH);
    case 2: /* ObjectTypeInformation: the type name leads */
        return put_counted(dr_object_type_name(o.type), info, length, returnLength, STATUS_INFO_LENGTH_MISMATCH);
    default:
        return STATUS_INVALID_INFO_CLASS;
    }
}

/* Stops the running kernel driver of \Registry\Machine\SYSTEM\CurrentControlSet\Services\<name>. */
DR_EXPORT uint32_t NtUnloadDriver(const UNICODE_STRING *driverServiceName)
{
    static const char prefix[] = "\\Registry\\Machine\\SYSTEM\\CurrentControlSet\\Services\\";
    if (!driverServiceName || !driverServiceName->Buffer) return STATUS_INVALID_PARAMETER;
    char *key = counted_to_utf8(driverServiceName);
    uint32_t status = STATUS_OBJECT_NAME_NOT_FOUND;
    if (strncasecmp(key, prefix, sizeof prefix - 1) == 0) {
        dr_lock();
        dr_record *r = dr_service_by_name(key + sizeof prefix - 1);
        const char *type = r ? dr_rec_get(r, "Type") : NULL, *state = r ? dr_rec_get(r, "State") : NULL;
        if (r && (!type || !strcasestr(type, "Driver"))) status = STATUS_INVALID_DEVICE_REQUEST;
        else if (r && state && !dr_strcaseeq(state, "Stopped")) {
            dr_rec_set(r, "State", "Stopped");
            status = dr_store_save(&dr_services) == 0 ? STATUS_SUCCESS : STATUS_ACCESS_DENIED;
        }
        dr_unlock();
    }
    free(key);
    return status;
}
