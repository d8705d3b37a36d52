/*
 * kernel32.c - stand-in for the Windows DLL kernel32.dll (built as libkernel32.so).
 *
 * Mono maps "kernel32.dll" to its own partial table, so the stand-in is reached through a
 * <dllmap> in the Mono config that the stubs build generates (MONO_CONFIG).
 *
 * Entry points the program calls at start-up and in the device and process jobs:
 *   error mode (SetErrorMode, GetErrorMode), modules (LoadLibraryW, LoadLibraryExW, FreeLibrary,
 *   GetModuleFileNameW, FormatMessageW: the system's and ntdll's messages for the codes the stand-ins
 *   set, see the message table further down; other modules here carry no message table), the console window (GetConsoleWindow: there is none), processes read from
 *   /proc (OpenProcess, GetCurrentProcess, GetExitCodeProcess, QueryFullProcessImageNameW,
 *   CreateToolhelp32Snapshot, Process32FirstW/NextW, Module32FirstW/NextW, CloseHandle), memory of
 *   the own process (VirtualAllocEx, VirtualFreeEx) and OutputDebugStringW.
 * The Windows edition (GetProductInfo): that of the Windows the stand-ins stand for, Windows 7 Ultimate.
 * The machine's power state (SetSystemPowerState): recorded in the power requests file, never carried out.
 * The power status (GetSystemPowerStatus): the supplies of /sys/class/power_supply.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <limits.h>
#include <signal.h>
#include <sys/stat.h>
#include <unistd.h>

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)
#define CURRENT_PROCESS ((void *)(intptr_t)-1)
#define STILL_ACTIVE 259
#define ERROR_BAD_LENGTH 24
#define ERROR_NO_MORE_FILES 18

/* ---- Error mode ---- */

static uint32_t error_mode;

DR_EXPORT uint32_t SetErrorMode(uint32_t mode)
{
    uint32_t previous = __atomic_exchange_n(&error_mode, mode, __ATOMIC_SEQ_CST);
    return previous;
}

DR_EXPORT uint32_t GetErrorMode(void)
{
    return __atomic_load_n(&error_mode, __ATOMIC_SEQ_CST);
}

/* ---- Modules ---- */

/* A loaded module: the file it stands for and its load count. */
typedef struct { char *path; int refs; } module;

static int find_module_cb_hit;
static uintptr_t find_module_result;
static void find_module_cb(uintptr_t h, void *object, void *ctx)
{
    if (!find_module_cb_hit && strcmp(((module *)object)->path, (const char *)ctx) == 0) {
        find_module_cb_hit = 1;
        find_module_result = h;
    }
}

/* The directory of the stand-in libraries (where this library lies). */
static void standin_dir(char *out, size_t size)
{
    Dl_info info;
    out[0] = 0;
    if (dladdr((void *)standin_dir, &info) && info.dli_fname) {
        snprintf(out, size, "%s", info.dli_fname);
        char *slash = strrchr(out, '/');
        if (slash) *slash = 0; else out[0] = 0;
    }
}

/* Resolves a library name as the loader would: a path must exist; a bare name is found among the
   stand-in libraries (lib<name>.so for <name>.dll) or in the current directory. */
static char *resolve_module(const char *name)
{
    char path[2 * PATH_MAX + 16], dir[PATH_MAX];
    struct stat st;
    char *copy = strdup(name);
    for (char *p = copy; *p; p++) if (*p == '\\') *p = '/';
    if (strchr(copy, '/')) {
        char *r = stat(copy, &st) == 0 && S_ISREG(st.st_mode) ? realpath(copy, NULL) : NULL;
        free(copy);
        return r;
    }
    size_t n = strlen(copy);
    char base[PATH_MAX];
    snprintf(base, sizeof base, "%s", copy);
    if (n > 4 && strcasecmp(base + n - 4, ".dll") == 0) base[n - 4] = 0;
    for (char *p = base; *p; p++) *p = (char)tolower((unsigned char)*p);
    standin_dir(dir, sizeof dir);
    if (dir[0]) {
        snprintf(path, sizeof path, "%s/lib%s.so", dir, base);
        if (stat(path, &st) == 0) { free(copy); return realpath(path, NULL); }
    }
    char *r = stat(copy, &st) == 0 && S_ISREG(st.st_mode) ? realpath(copy, NULL) : NULL;
    free(copy);
    return r;
}

DR_EXPORT void *LoadLibraryExW(const WCHAR *fileName, void *hFile, uint32_t flags)
{
    (void)hFile; (void)flags;
    char *name = dr_u16_to_utf8(fileName);
    if (!name || !*name) { free(name); dr_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    char *path = resolve_module(name);
    free(name);
    if (!path) { dr_set_error(ERROR_MOD_NOT_FOUND); return NULL; }
    dr_lock();
    find_module_cb_hit = 0;
    dr_handle_foreach(DR_H_MODULE, find_module_cb, path);
    uintptr_t h;
    if (find_module_cb_hit) {
        h = find_module_result;
        ((module *)dr_handle_get(h, DR_H_MODULE))->refs++;
        free(path);
    } else {
        module *m = malloc(sizeof *m);
        m->path = path;
        m->refs = 1;
        h = dr_handle_new(DR_H_MODULE, m);
    }
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return (void *)h;
}

DR_EXPORT void *LoadLibraryW(const WCHAR *fileName)
{
    return LoadLibraryExW(fileName, NULL, 0);
}

DR_EXPORT BOOL FreeLibrary(void *hModule)
{
    BOOL ok = FALSE;
    dr_lock();
    module *m = dr_handle_get((uintptr_t)hModule, DR_H_MODULE);
    if (!m) dr_set_error(ERROR_INVALID_HANDLE);
    else {
        if (--m->refs == 0) {
            dr_handle_close((uintptr_t)hModule, DR_H_MODULE);
            free(m->path);
            free(m);
        }
        dr_set_error(ERROR_SUCCESS);
        ok = TRUE;
    }
    dr_unlock();
    return ok;
}

DR_EXPORT uint32_t GetModuleFileNameW(void *hModule, WCHAR *fileName, uint32_t size)
{
    char exe[PATH_MAX];
    char *path = NULL;
    if (!hModule) {
        ssize_t n = readlink("/proc/self/exe", exe, sizeof exe - 1);
        if (n < 0) { dr_set_error(ERROR_FILE_NOT_FOUND); return 0; }
        exe[n] = 0;
        path = strdup(exe);
    } else {
        dr_lock();
        module *m = dr_handle_get((uintptr_t)hModule, DR_H_MODULE);
        if (m) path = strdup(m->path);
        dr_unlock();
        if (!path) { dr_set_error(ERROR_MOD_NOT_FOUND); return 0; }
    }
    size_t len = dr_utf8_u16len(path);
    uint32_t written = 0;
    if (fileName && size) written = (uint32_t)dr_utf8_to_u16(path, fileName, size);
    free(path);
    /* A path that does not fit is cut, and the call says so. */
    if (len >= size) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); return size; }
    dr_set_error(ERROR_SUCCESS);
    return written;
}

/* ---- Messages ---- */

#define FORMAT_MESSAGE_ALLOCATE_BUFFER 0x00000100u
#define FORMAT_MESSAGE_FROM_HMODULE 0x00000800u
#define FORMAT_MESSAGE_FROM_SYSTEM 0x00001000u
#define ERROR_MR_MID_NOT_FOUND 317

static uint32_t put_message(const char *text, uint32_t flags, WCHAR **buffer, int32_t size);
static const char *message_text(int ntdll, uint32_t id);

DR_EXPORT uint32_t FormatMessageW(uint32_t flags, void *source, int32_t messageId, int32_t languageId, WCHAR **buffer, int32_t size, void **arguments)
{
    (void)languageId; (void)arguments;
    const char *text;
    if ((flags & FORMAT_MESSAGE_ALLOCATE_BUFFER) && buffer) *buffer = NULL;
    if (flags & FORMAT_MESSAGE_FROM_HMODULE && source) {
        module *m;
        dr_lock();
        m = dr_handle_get((uintptr_t)source, DR_H_MODULE);
        int ntdll = m && strstr(m->path, "/libntdll.so");
        dr_unlock();
        if (!m) { dr_set_error(ERROR_INVALID_HANDLE); return 0; }
        /* ntdll's message table holds the NTSTATUS texts; the other modules here are stand-in libraries without one. */
        if (ntdll && (text = message_text(1, (uint32_t)messageId))) return put_message(text, flags, buffer, size);
        dr_set_error(ntdll ? ERROR_MR_MID_NOT_FOUND : ERROR_RESOURCE_TYPE_NOT_FOUND);
        return 0;
    }
    if (flags & (FORMAT_MESSAGE_FROM_HMODULE | FORMAT_MESSAGE_FROM_SYSTEM)) {
        /* The system's message table: Windows' texts of the error codes the stand-ins set. */
        if ((text = message_text(0, (uint32_t)messageId))) return put_message(text, flags, buffer, size);
        dr_set_error(ERROR_MR_MID_NOT_FOUND);
        return 0;
    }
    dr_set_error(ERROR_INVALID_PARAMETER);
    return 0;
}

/* ---- Console ---- */

DR_EXPORT void *GetConsoleWindow(void)
{
    /* There are no console windows here: a terminal is not a window of this desktop. */
    return NULL;
}

/* ---- Processes ---- */

typedef struct { int pid; } process;

static int process_exists(int pid)
{
    char path[64];
    struct stat st;
    snprintf(path, sizeof path, "/proc/%d", pid);
    return pid > 0 && stat(path, &st) == 0;
}

/* The process id of a process handle (the pseudo handle is the own process); -1 if invalid. */
static int handle_pid(void *hProcess)
{
    if (hProcess == CURRENT_PROCESS) return (int)getpid();
    process *p = dr_handle_get((uintptr_t)hProcess, DR_H_PROCESS);
    return p ? p->pid : -1;
}

DR_EXPORT void *GetCurrentProcess(void)
{
    return CURRENT_PROCESS;
}

DR_EXPORT void *OpenProcess(uint32_t desiredAccess, BOOL inheritHandle, int32_t processId)
{
    (void)desiredAccess; (void)inheritHandle;
    if (!process_exists(processId)) { dr_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    process *p = malloc(sizeof *p);
    p->pid = processId;
    dr_set_error(ERROR_SUCCESS);
    return (void *)dr_handle_new(DR_H_PROCESS, p);
}

DR_EXPORT BOOL GetExitCodeProcess(void *hProcess, uint32_t *exitCode)
{
    int pid = handle_pid(hProcess);
    if (pid < 0 || !exitCode) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (!process_exists(pid)) {
        /* The exit code of a process that is not a child of this one is not kept here. */
        dr_set_error(ERROR_ACCESS_DENIED);
        return FALSE;
    }
    *exitCode = STILL_ACTIVE;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL QueryFullProcessImageNameW(void *hProcess, uint32_t flags, WCHAR *exeName, uint32_t *size)
{
    (void)flags;
    char link[64], path[PATH_MAX];
    int pid = handle_pid(hProcess);
    if (pid < 0 || !size) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    snprintf(link, sizeof link, "/proc/%d/exe", pid);
    ssize_t n = readlink(link, path, sizeof path - 1);
    if (n < 0) { dr_set_error(ERROR_ACCESS_DENIED); return FALSE; }
    path[n] = 0;
    uint32_t need;
    if (!dr_copy_out_u16(path, exeName, *size, &need)) return FALSE;
    *size = need - 1;
    return TRUE;
}

/* ---- Tool help snapshots ---- */

#define TH32CS_SNAPPROCESS 0x02
#define TH32CS_SNAPMODULE 0x08
#define TH32CS_SNAPMODULE32 0x10

typedef struct {
    uint32_t dwSize, cntUsage, th32ProcessID;
    uintptr_t th32DefaultHeapID;
    uint32_t th32ModuleID, cntThreads, th32ParentProcessID;
    int32_t pcPriClassBase;
    uint32_t dwFlags;
    WCHAR szExeFile[260];
} PROCESSENTRY32W;

typedef struct {
    uint32_t dwSize, th32ModuleID, th32ProcessID, GlblcntUsage, ProccntUsage;
    uint8_t *modBaseAddr;
    uint32_t modBaseSize;
    void *hModule;
    WCHAR szModule[256];
    WCHAR szExePath[260];
} MODULEENTRY32W;

/* A snapshot: the processes and modules found when it was taken, and the read positions. */
typedef struct {
    PROCESSENTRY32W *procs;
    MODULEENTRY32W *mods;
    int nprocs, nmods, pcur, mcur;
} snapshot;

static void snap_processes(snapshot *s)
{
    DIR *d = opendir("/proc");
    struct dirent *e;
    if (!d) return;
    int cap = 0;
    while ((e = readdir(d))) {
        char *end, path[300], buf[512], exe[PATH_MAX];
        long pid = strtol(e->d_name, &end, 10);
        if (*end || pid <= 0) continue;
        PROCESSENTRY32W pe;
        memset(&pe, 0, sizeof pe);
        pe.dwSize = sizeof pe;
        pe.th32ProcessID = (uint32_t)pid;
        pe.pcPriClassBase = 8; /* NORMAL_PRIORITY_CLASS base priority */
        snprintf(path, sizeof path, "/proc/%ld/stat", pid);
        FILE *f = fopen(path, "r");
        if (!f) continue;
        if (fgets(buf, sizeof buf, f)) {
            char *rp = strrchr(buf, ')');
            int ppid = 0;
            if (rp && sscanf(rp + 2, "%*c %d", &ppid) == 1) pe.th32ParentProcessID = (uint32_t)ppid;
            char *lp = strchr(buf, '(');
            if (lp && rp > lp) { *rp = 0; snprintf(exe, sizeof exe, "%s", lp + 1); }
            else exe[0] = 0;
        }
        fclose(f);
        snprintf(path, sizeof path, "/proc/%ld/status", pid);
        if ((f = fopen(path, "r"))) {
            while (fgets(buf, sizeof buf, f))
                if (strncmp(buf, "Threads:", 8) == 0) pe.cntThreads = (uint32_t)strtoul(buf + 8, NULL, 10);
            fclose(f);
        }
        /* The file name of the executable, as Windows gives it; the command name if the link
           cannot be read. */
        char target[PATH_MAX];
        snprintf(path, sizeof path, "/proc/%ld/exe", pid);
        ssize_t n = readlink(path, target, sizeof target - 1);
        if (n > 0) {
            target[n] = 0;
            char *slash = strrchr(target, '/');
            snprintf(exe, sizeof exe, "%s", slash ? slash + 1 : target);
        }
        dr_utf8_to_u16(exe, pe.szExeFile, 260);
        if (s->nprocs == cap) { cap = cap ? cap * 2 : 256; s->procs = realloc(s->procs, (size_t)cap * sizeof pe); }
        s->procs[s->nprocs++] = pe;
    }
    closedir(d);
}

/* Modules of a process: the files mapped into it (/proc/<pid>/maps), in the order they appear. */
static int snap_modules(snapshot *s, int pid)
{
    char path[64], line[PATH_MAX + 128];
    snprintf(path, sizeof path, "/proc/%d/maps", pid);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    int cap = 0;
    while (fgets(line, sizeof line, f)) {
        unsigned long lo, hi;
        int off = 0;
        if (sscanf(line, "%lx-%lx %*s %*s %*s %*s %n", &lo, &hi, &off) < 2 || !off) continue;
        char *file = line + off;
        file[strcspn(file, "\n")] = 0;
        if (file[0] != '/') continue;
        int i;
        for (i = 0; i < s->nmods; i++) {
            char *existing = dr_u16_to_utf8(s->mods[i].szExePath);
            int same = strcmp(existing, file) == 0;
            free(existing);
            if (same) break;
        }
        if (i < s->nmods) {
            MODULEENTRY32W *m = &s->mods[i];
            uintptr_t base = (uintptr_t)m->modBaseAddr, end = base + m->modBaseSize;
            if (lo < base) base = lo;
            if (hi > end) end = hi;
            m->modBaseAddr = (uint8_t *)base;
            m->modBaseSize = (uint32_t)(end - base);
            m->hModule = m->modBaseAddr;
            continue;
        }
        MODULEENTRY32W me;
        memset(&me, 0, sizeof me);
        me.dwSize = sizeof me;
        me.th32ModuleID = 1;
        me.th32ProcessID = (uint32_t)pid;
        me.GlblcntUsage = me.ProccntUsage = 0xFFFF;
        me.modBaseAddr = (uint8_t *)lo;
        me.modBaseSize = (uint32_t)(hi - lo);
        me.hModule = me.modBaseAddr;
        char *slash = strrchr(file, '/');
        dr_utf8_to_u16(slash ? slash + 1 : file, me.szModule, 256);
        dr_utf8_to_u16(file, me.szExePath, 260);
        if (s->nmods == cap) { cap = cap ? cap * 2 : 64; s->mods = realloc(s->mods, (size_t)cap * sizeof me); }
        s->mods[s->nmods++] = me;
    }
    fclose(f);
    return 1;
}

DR_EXPORT void *CreateToolhelp32Snapshot(uint32_t flags, uint32_t processId)
{
    snapshot *s = calloc(1, sizeof *s);
    int pid = processId ? (int)processId : (int)getpid();
    if (flags & TH32CS_SNAPPROCESS) snap_processes(s);
    if (flags & (TH32CS_SNAPMODULE | TH32CS_SNAPMODULE32)) {
        if (!process_exists(pid)) { free(s->procs); free(s); dr_set_error(ERROR_INVALID_PARAMETER); return INVALID_HANDLE_VALUE; }
        if (!snap_modules(s, pid)) { free(s->procs); free(s); dr_set_error(ERROR_ACCESS_DENIED); return INVALID_HANDLE_VALUE; }
    }
    dr_set_error(ERROR_SUCCESS);
    return (void *)dr_handle_new(DR_H_SNAPSHOT, s);
}

static BOOL snap_process(void *hSnapshot, PROCESSENTRY32W *pe, int first)
{
    snapshot *s = dr_handle_get((uintptr_t)hSnapshot, DR_H_SNAPSHOT);
    if (!s) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (!pe || pe->dwSize != sizeof *pe) { dr_set_error(ERROR_BAD_LENGTH); return FALSE; }
    if (first) s->pcur = 0;
    if (s->pcur >= s->nprocs) { dr_set_error(ERROR_NO_MORE_FILES); return FALSE; }
    *pe = s->procs[s->pcur++];
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

static BOOL snap_module(void *hSnapshot, MODULEENTRY32W *me, int first)
{
    snapshot *s = dr_handle_get((uintptr_t)hSnapshot, DR_H_SNAPSHOT);
    if (!s) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (!me || me->dwSize != sizeof *me) { dr_set_error(ERROR_BAD_LENGTH); return FALSE; }
    if (first) s->mcur = 0;
    if (s->mcur >= s->nmods) { dr_set_error(ERROR_NO_MORE_FILES); return FALSE; }
    *me = s->mods[s->mcur++];
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL Process32FirstW(void *hSnapshot, PROCESSENTRY32W *pe) { return snap_process(hSnapshot, pe, 1); }
DR_EXPORT BOOL Process32NextW(void *hSnapshot, PROCESSENTRY32W *pe) { return snap_process(hSnapshot, pe, 0); }
DR_EXPORT BOOL Module32FirstW(void *hSnapshot, MODULEENTRY32W *me) { return snap_module(hSnapshot, me, 1); }
DR_EXPORT BOOL Module32NextW(void *hSnapshot, MODULEENTRY32W *me) { return snap_module(hSnapshot, me, 0); }

DR_EXPORT BOOL CloseHandle(void *handle)
{
    int kind = dr_handle_kind((uintptr_t)handle);
    if (kind != DR_H_PROCESS && kind != DR_H_SNAPSHOT && kind != DR_H_THREAD && kind != DR_H_OBJECT && kind != DR_H_VOLUME) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    void *o = dr_handle_close((uintptr_t)handle, kind);
    if (kind == DR_H_SNAPSHOT) {
        snapshot *s = o;
        free(s->procs);
        free(s->mods);
    }
    free(o);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* ---- Memory of the own process ---- */

#define MEM_COMMIT 0x1000
#define MEM_RESERVE 0x2000
#define MEM_DECOMMIT 0x4000
#define MEM_RELEASE 0x8000

typedef struct region { void *base; size_t size; struct region *next; } region;
static region *regions;

static region **find_region(void *base)
{
    region **r;
    for (r = &regions; *r && (*r)->base != base; r = &(*r)->next) {}
    return r;
}

DR_EXPORT void *VirtualAllocEx(void *hProcess, void *address, uint32_t size, uint32_t allocationType, uint32_t protect)
{
    (void)protect;
    int pid = handle_pid(hProcess);
    if (pid < 0) { dr_set_error(ERROR_INVALID_HANDLE); return NULL; }
    /* Only the own process's memory is reachable from here. */
    if (pid != (int)getpid()) { dr_set_error(ERROR_ACCESS_DENIED); return NULL; }
    if (address) { dr_set_error(ERROR_INVALID_ADDRESS); return NULL; }
    if (!(allocationType & (MEM_COMMIT | MEM_RESERVE)) || size == 0) { dr_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    region *r = malloc(sizeof *r);
    r->base = calloc(1, size);
    if (!r->base) { free(r); dr_set_error(ERROR_NOT_ENOUGH_MEMORY); return NULL; }
    r->size = size;
    dr_lock();
    r->next = regions;
    regions = r;
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return r->base;
}

DR_EXPORT BOOL VirtualFreeEx(void *hProcess, void *address, uint32_t size, uint32_t freeType)
{
    int pid = handle_pid(hProcess);
    BOOL ok = FALSE;
    if (pid < 0) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (pid != (int)getpid()) { dr_set_error(ERROR_ACCESS_DENIED); return FALSE; }
    dr_lock();
    region **rp = find_region(address), *r = *rp;
    if (!r) dr_set_error(ERROR_INVALID_ADDRESS);
    else if (freeType == MEM_RELEASE) {
        if (size != 0) dr_set_error(ERROR_INVALID_PARAMETER);
        else { *rp = r->next; free(r->base); free(r); ok = TRUE; }
    } else if (freeType == MEM_DECOMMIT) {
        memset(r->base, 0, size && size < r->size ? size : r->size);
        ok = TRUE;
    } else dr_set_error(ERROR_INVALID_PARAMETER);
    dr_unlock();
    if (ok) dr_set_error(ERROR_SUCCESS);
    return ok;
}

/* ---- Debug output ---- */

DR_EXPORT void OutputDebugStringW(const WCHAR *text)
{
    /* Without a debugger attached the text goes nowhere, as in Windows; DR_DEBUG_OUTPUT=1 shows it
       on standard error instead. */
    const char *show = getenv("DR_DEBUG_OUTPUT");
    if (!text || !show || strcmp(show, "1") != 0) return;
    char *s = dr_u16_to_utf8(text);
    fputs(s, stderr);
    fflush(stderr);
    free(s);
}

/* --- host: the Windows version --- */

#define PRODUCT_ULTIMATE 0x00000001u

/* GetProductInfo: the edition of the Windows that the stand-ins stand for (Windows 7 Ultimate, NT 6.1). */
DR_EXPORT BOOL GetProductInfo(uint32_t osMajor, uint32_t osMinor, uint32_t spMajor, uint32_t spMinor, uint32_t *productType)
{
    (void)osMajor; (void)osMinor; (void)spMajor; (void)spMinor;
    if (!productType) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    *productType = PRODUCT_ULTIMATE;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* --- procs: threads (/proc/<pid>/task), other processes' handles (/proc/<pid>/fd) and memory
 * (/proc/<pid>/mem), termination with a signal --- */
/* OpenThread, SuspendThread/ResumeThread (a suspend count per thread handle's thread; the first suspend
 * stops the thread with SIGSTOP, the last resume continues it with SIGCONT: Linux stops and continues
 * the whole process), TerminateThread (the only thread of a process ends with its process; one thread
 * alone cannot be ended from outside on Linux), GetThreadPriorityBoost (Linux's scheduler has no switch that turns
 * a thread's dynamic priority boosts off: never disabled), DuplicateHandle (a descriptor of another process as a
 * handle of this one, for NtQueryObject; closing the source closes a descriptor of the own process only),
 * ReadProcessMemory, TerminateProcess (SIGKILL), DebugBreakProcess (SIGTRAP: the breakpoint ends a
 * process that has no debugger, as Windows reports it as unhandled). */
#include <fcntl.h>
#include <sys/syscall.h>

#define ERROR_NOT_SUPPORTED 50
#define ERROR_PARTIAL_COPY 299
#define DUPLICATE_CLOSE_SOURCE 0x1

/* The process of a thread id, from /proc/<tid>/status (Tgid); -1 if there is no such thread. */
static int thread_process(int tid)
{
    char path[64], line[256];
    int tgid = -1;
    snprintf(path, sizeof path, "/proc/%d/status", tid);
    FILE *f = tid > 0 ? fopen(path, "r") : NULL;
    if (!f) return -1;
    while (fgets(line, sizeof line, f)) if (strncmp(line, "Tgid:", 5) == 0) { tgid = atoi(line + 5); break; }
    fclose(f);
    return tgid;
}

/* Suspend counts of the threads (by thread id), shared by all handles of a thread. */
static struct { int tid; uint32_t count; } suspended[256];

static uint32_t *suspend_count(int tid)
{
    int free_slot = -1;
    for (int i = 0; i < 256; i++) {
        if (suspended[i].tid == tid) return &suspended[i].count;
        if (free_slot < 0 && suspended[i].count == 0) free_slot = i;
    }
    if (free_slot < 0) return NULL;
    suspended[free_slot].tid = tid;
    return &suspended[free_slot].count;
}

DR_EXPORT void *OpenThread(uint32_t desiredAccess, BOOL inheritHandle, uint32_t threadId)
{
    (void)desiredAccess; (void)inheritHandle;
    int pid = thread_process((int)threadId);
    if (pid < 0) { dr_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    dr_thread *t = calloc(1, sizeof *t);
    t->pid = pid;
    t->tid = (int)threadId;
    dr_set_error(ERROR_SUCCESS);
    return (void *)dr_handle_new(DR_H_THREAD, t);
}

/* Changes the suspend count of a thread by delta; the previous count, or (DWORD)-1. */
static uint32_t change_suspend(void *hThread, int delta)
{
    uint32_t previous = (uint32_t)-1;
    dr_lock();
    dr_thread *t = dr_handle_get((uintptr_t)hThread, DR_H_THREAD);
    uint32_t *count = t ? suspend_count(t->tid) : NULL;
    if (!t) dr_set_error(ERROR_INVALID_HANDLE);
    else if (!count) dr_set_error(ERROR_NOT_ENOUGH_MEMORY);
    else if (thread_process(t->tid) != t->pid) dr_set_error(ERROR_ACCESS_DENIED);
    else {
        previous = *count;
        int sig = delta > 0 && previous == 0 ? SIGSTOP : delta < 0 && previous == 1 ? SIGCONT : 0;
        if (sig && syscall(SYS_tgkill, t->pid, t->tid, sig) != 0) { dr_set_error(ERROR_ACCESS_DENIED); previous = (uint32_t)-1; }
        else {
            if (delta > 0) (*count)++;
            else if (previous > 0) (*count)--;
            dr_set_error(ERROR_SUCCESS);
        }
    }
    dr_unlock();
    return previous;
}

DR_EXPORT uint32_t SuspendThread(void *hThread) { return change_suspend(hThread, 1); }
DR_EXPORT uint32_t ResumeThread(void *hThread) { return change_suspend(hThread, -1); }

/* The number of threads of a process (/proc/<pid>/task). */
static int thread_count(int pid)
{
    char path[64];
    int n = 0;
    snprintf(path, sizeof path, "/proc/%d/task", pid);
    DIR *d = opendir(path);
    struct dirent *e;
    while (d && (e = readdir(d))) if (e->d_name[0] != '.') n++;
    if (d) closedir(d);
    return n;
}

DR_EXPORT BOOL TerminateThread(void *hThread, uint32_t exitCode)
{
    (void)exitCode;
    dr_lock();
    dr_thread *t = dr_handle_get((uintptr_t)hThread, DR_H_THREAD);
    dr_thread copy = t ? *t : (dr_thread){ 0, 0, 0 };
    dr_unlock();
    if (!t) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (thread_process(copy.tid) != copy.pid) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (thread_count(copy.pid) != 1) { dr_set_error(ERROR_NOT_SUPPORTED); return FALSE; }
    if (kill(copy.pid, SIGKILL) != 0) { dr_set_error(ERROR_ACCESS_DENIED); return FALSE; }
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL GetThreadPriorityBoost(void *hThread, BOOL *disablePriorityBoost)
{
    dr_lock();
    dr_thread *t = dr_handle_get((uintptr_t)hThread, DR_H_THREAD);
    int running = t && thread_process(t->tid) == t->pid;
    dr_unlock();
    if (!running || !disablePriorityBoost) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    *disablePriorityBoost = FALSE;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL DuplicateHandle(void *hSourceProcess, void *hSourceHandle, void *hTargetProcess, void **targetHandle,
                               uint32_t desiredAccess, BOOL inheritHandle, uint32_t options)
{
    (void)desiredAccess; (void)inheritHandle;
    int pid = handle_pid(hSourceProcess);
    intptr_t value = (intptr_t)hSourceHandle;
    if (pid < 0 || value <= 0 || value % 4) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    int fd = (int)(value / 4 - 1);
    dr_object *o = malloc(sizeof *o);
    if (dr_object_read(pid, fd, o) != 0) { free(o); return FALSE; }
    if (options & DUPLICATE_CLOSE_SOURCE) {
        free(o);
        if (pid != (int)getpid()) { dr_set_error(ERROR_NOT_SUPPORTED); return FALSE; }
        close(fd);
        dr_set_error(ERROR_SUCCESS);
        return TRUE;
    }
    if (!targetHandle || handle_pid(hTargetProcess) != (int)getpid()) { free(o); dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    *targetHandle = (void *)dr_handle_new(DR_H_OBJECT, o);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL ReadProcessMemory(void *hProcess, const void *baseAddress, void *buffer, size_t size, size_t *bytesRead)
{
    char path[64];
    int pid = handle_pid(hProcess);
    if (bytesRead) *bytesRead = 0;
    if (pid < 0) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    snprintf(path, sizeof path, "/proc/%d/mem", pid);
    int fd = open(path, O_RDONLY);
    if (fd < 0) { dr_set_error(ERROR_ACCESS_DENIED); return FALSE; }
    ssize_t n = pread(fd, buffer, size, (off_t)(uintptr_t)baseAddress);
    close(fd);
    if (n > 0 && bytesRead) *bytesRead = (size_t)n;
    if (n < 0 || (size_t)n != size) { dr_set_error(ERROR_PARTIAL_COPY); return FALSE; }
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* Sends a signal to the process of a process handle. */
static BOOL signal_process(void *hProcess, int sig)
{
    int pid = handle_pid(hProcess);
    if (pid < 0 || !process_exists(pid)) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (kill(pid, sig) != 0) { dr_set_error(ERROR_ACCESS_DENIED); return FALSE; }
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL TerminateProcess(void *hProcess, uint32_t exitCode)
{
    (void)exitCode; /* a killed process's status is the signal; the code cannot be handed over */
    return signal_process(hProcess, SIGKILL);
}

DR_EXPORT BOOL DebugBreakProcess(void *hProcess)
{
    return signal_process(hProcess, SIGTRAP);
}

/* --- devviews: module handles --- */
/* The handle of a module that the process has loaded with LoadLibrary(Ex)W, found by its name as the loader
   resolves it; the module's reference count stays as it is. A module not loaded gives NULL with
   ERROR_MOD_NOT_FOUND. */
DR_EXPORT void *GetModuleHandleW(const WCHAR *moduleName)
{
    char *name = dr_u16_to_utf8(moduleName);
    char *path = name && *name ? resolve_module(name) : NULL;
    free(name);
    uintptr_t h = 0;
    if (path) {
        dr_lock();
        find_module_cb_hit = 0;
        dr_handle_foreach(DR_H_MODULE, find_module_cb, path);
        if (find_module_cb_hit) h = find_module_result;
        dr_unlock();
        free(path);
    }
    dr_set_error(h ? ERROR_SUCCESS : ERROR_MOD_NOT_FOUND);
    return (void *)h;
}

/* --- apptools: process heaps and the instruction cache (Debug > Application Performance Data, Compact Heap) --- */
/* The heaps of this process are glibc's malloc arenas as malloc_info lists them: heap n has the handle
   HEAP_BASE + n * HEAP_STEP, the process heap is arena 0. HeapCompact gives the free memory of the arenas back to
   the system (malloc_trim) and returns the free bytes left in the heap; HeapValidate knows the heaps there are. */
#include <malloc.h>
#define HEAP_BASE 0x00150000u
#define HEAP_STEP 0x00010000u

/* The number of heaps; with free_bytes also the free bytes of heap nr (fast bins, other bins and the top). */
static int heaps_info(int nr, long long *free_bytes)
{
    char *xml = NULL, *p, *t, *s, *end;
    size_t len = 0;
    int count = 0;
    FILE *f = open_memstream(&xml, &len);
    if (!f) return 0;
    malloc_info(0, f);
    fclose(f);
    for (p = strstr(xml, "<heap nr=\""); p; p = strstr(p + 1, "<heap nr=\""), count++) {
        if (count != nr || !free_bytes) continue;
        end = strstr(p, "</heap>");
        for (t = strstr(p, "<total type=\""); t && t < end; t = strstr(t + 1, "<total type=\""))
            if ((s = strstr(t, "size=\""))) *free_bytes += strtoll(s + 6, NULL, 10);
    }
    free(xml);
    return count;
}

static int heap_index(void *hHeap)
{
    uintptr_t h = (uintptr_t)hHeap;
    if (h < HEAP_BASE || (h - HEAP_BASE) % HEAP_STEP) return -1;
    return (h - HEAP_BASE) / HEAP_STEP < (uintptr_t)heaps_info(-1, NULL) ? (int)((h - HEAP_BASE) / HEAP_STEP) : -1;
}

DR_EXPORT void *GetProcessHeap(void)
{
    dr_set_error(ERROR_SUCCESS);
    return (void *)(uintptr_t)HEAP_BASE;
}

DR_EXPORT uint32_t GetProcessHeaps(uint32_t numberOfHeaps, void **processHeaps)
{
    uint32_t count = (uint32_t)heaps_info(-1, NULL), i;
    for (i = 0; processHeaps && i < numberOfHeaps && i < count; i++)
        processHeaps[i] = (void *)(uintptr_t)(HEAP_BASE + i * HEAP_STEP);
    dr_set_error(ERROR_SUCCESS);
    return count;
}

DR_EXPORT int32_t HeapCompact(void *hHeap, uint32_t flags)
{
    (void)flags;
    long long free_bytes = 0;
    int n = heap_index(hHeap);
    if (n < 0) { dr_set_error(ERROR_INVALID_HANDLE); return 0; }
    malloc_trim(0);
    heaps_info(n, &free_bytes);
    dr_set_error(ERROR_SUCCESS);
    return free_bytes > INT32_MAX ? INT32_MAX : (int32_t)free_bytes;
}

/* The program validates whole heaps (no block given). */
DR_EXPORT BOOL HeapValidate(void *hHeap, uint32_t flags, const void *mem)
{
    (void)flags; (void)mem;
    BOOL valid = heap_index(hHeap) >= 0;
    dr_set_error(valid ? ERROR_SUCCESS : ERROR_INVALID_HANDLE);
    return valid;
}

DR_EXPORT BOOL FlushInstructionCache(void *hProcess, char *baseAddress, uint32_t size)
{
    int pid = handle_pid(hProcess);
    if (pid < 0 || !process_exists(pid)) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (pid == (int)getpid() && baseAddress) __builtin___clear_cache(baseAddress, baseAddress + size);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* --- appcmds: the machine's power state --- */

/* SetSystemPowerState: suspend (TRUE) or hibernate (FALSE); the request is recorded (dr_power_request), never carried out. */
DR_EXPORT BOOL SetSystemPowerState(BOOL suspend, BOOL force)
{
    return dr_power_request("SetSystemPowerState", "%s (force %d)", suspend ? "Standby" : "Hibernate", force != 0);
}

/* --- procs: message texts (FormatMessageW) and LocalFree --- */
/* Windows' texts (English) of the Win32 error codes and, in ntdll's message table, the NTSTATUS codes
 * that the stand-ins set. A message handed out with FORMAT_MESSAGE_ALLOCATE_BUFFER is freed with LocalFree. */

static const struct { uint32_t id; const char *text; } win32_messages[] = {
    { 0, "The operation completed successfully." }, { 1, "Incorrect function." }, { 2, "The system cannot find the file specified." },
    { 3, "The system cannot find the path specified." },
    { 5, "Access is denied." }, { 6, "The handle is invalid." }, { 8, "Not enough storage is available to process this command." },
    { 11, "An attempt was made to load a program with an incorrect format." }, { 13, "The data is invalid." },
    { 18, "There are no more files." }, { 24, "The program issued a command but the command length is incorrect." },
    { 32, "The process cannot access the file because it is being used by another process." },
    { 50, "The request is not supported." }, { 80, "The file exists." }, { 87, "The parameter is incorrect." },
    { 112, "There is not enough space on the disk." }, { 122, "The data area passed to a system call is too small." },
    { 123, "The filename, directory name, or volume label syntax is incorrect." }, { 124, "The system call level is not correct." },
    { 126, "The specified module could not be found." }, { 127, "The specified procedure could not be found." },
    { 183, "Cannot create a file when that file already exists." }, { 193, "%1 is not a valid Win32 application." },
    { 234, "More data is available." }, { 259, "No more data is available." },
    { 299, "Only part of a ReadProcessMemory or WriteProcessMemory request was completed." },
    { 317, "The system cannot find message text for message number 0x%1 in the message file for %2." },
    { 487, "Attempt to access invalid address." }, { 1004, "Invalid flags." },
    { 1051, "A stop control has been sent to a service that other running services are dependent on." },
    { 1052, "The requested control is not valid for this service." }, { 1056, "An instance of the service is already running." },
    { 1058, "The service cannot be started, either because it is disabled or because it has no enabled devices associated with it." },
    { 1060, "The specified service does not exist as an installed service." },
    { 1061, "The service cannot accept control messages at this time." }, { 1062, "The service has not been started." },
    { 1065, "The database specified does not exist." }, { 1068, "The dependency service or group failed to start." },
    { 1072, "The specified service has been marked for deletion." }, { 1073, "The specified service already exists." },
    { 1300, "Not all privileges or groups referenced are assigned to the caller." }, { 1313, "A specified privilege does not exist." },
    { 1314, "A required privilege is not held by the client." }, { 1400, "Invalid window handle." }, { 1401, "Invalid menu handle." },
    { 1402, "Invalid cursor handle." }, { 1404, "Invalid hook handle." }, { 1426, "Invalid hook procedure type." },
    { 1427, "Invalid hook procedure." }, { 1428, "Cannot set nonlocal hook without a module handle." },
    { 1722, "The RPC server is unavailable." },
    { 1784, "The supplied user buffer is not valid for the requested operation." },
    { 1813, "The specified resource type cannot be found in the image file." },
    { 1814, "The specified resource name cannot be found in the image file." },
}, ntstatus_messages[] = {
    { 0x00000103u, "The operation that was requested is pending completion." },
    { 0x80000005u, "{Buffer Overflow}\r\nThe data was too large to fit into the specified buffer." },
    { 0xC0000002u, "{Not Implemented}\r\nThe requested operation is not implemented." },
    { 0xC0000003u, "{Invalid Parameter}\r\nThe specified information class is not a valid information class for the specified object." },
    { 0xC0000004u, "The specified information record length does not match the length required for the specified information class." },
    { 0xC0000008u, "An invalid HANDLE was specified." }, { 0xC000000Du, "An invalid parameter was passed to a service or function." },
    { 0xC0000010u, "The specified request is not a valid operation for the target device." },
    { 0xC0000022u, "{Access Denied}\r\nA process has requested access to an object, but has not been granted those access rights." },
    { 0xC0000023u, "{Buffer Too Small}\r\nThe buffer is too small to contain the entry. No information has been written to the buffer." },
    { 0xC0000024u, "There is a mismatch between the type of object required by the requested operation and the type of object that is specified in the request." },
    { 0xC0000034u, "Object Name not found." }, { 0xC0000060u, "A specified privilege does not exist." },
    { 0xC0000061u, "A required privilege is not held by the client." },
    { 0xC000007Cu, "An attempt was made to reference a token that does not exist. This is typically done by referencing the token associated with a thread when the thread is not impersonating a client." },
};

static const char *message_text(int ntdll, uint32_t id)
{
    size_t n = ntdll ? sizeof ntstatus_messages / sizeof ntstatus_messages[0] : sizeof win32_messages / sizeof win32_messages[0];
    for (size_t i = 0; i < n; i++)
        if ((ntdll ? ntstatus_messages : win32_messages)[i].id == id) return (ntdll ? ntstatus_messages : win32_messages)[i].text;
    return NULL;
}

/* Writes the message (with Windows' closing line break) to the caller's buffer or a new one; its length in characters. */
static uint32_t put_message(const char *text, uint32_t flags, WCHAR **buffer, int32_t size)
{
    char *line;
    if (asprintf(&line, "%s\r\n", text) < 0) { dr_set_error(ERROR_NOT_ENOUGH_MEMORY); return 0; }
    uint32_t units = (uint32_t)dr_utf8_u16len(line) + 1;
    WCHAR *out = (WCHAR *)buffer;
    if (flags & FORMAT_MESSAGE_ALLOCATE_BUFFER) { out = buffer ? (*buffer = malloc(units * sizeof(WCHAR))) : NULL; size = (int32_t)units; }
    BOOL fit = dr_copy_out_u16(line, out, (uint32_t)size, NULL);
    free(line);
    return fit ? units - 1 : 0;
}

DR_EXPORT void *LocalFree(void *memory)
{
    free(memory);
    return NULL;
}

/* --- events: the power status (the main form's WM_POWERBROADCAST handling) --- */

typedef struct { uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, SystemStatusFlag; uint32_t BatteryLifeTime, BatteryFullLifeTime; } DR_SYSTEM_POWER_STATUS;

static long power_supply_value(const char *supply, const char *name, char *text, size_t size)
{
    char path[PATH_MAX];
    snprintf(path, sizeof path, "/sys/class/power_supply/%s/%s", supply, name);
    FILE *f = fopen(path, "r");
    text[0] = 0;
    if (f) { if (!fgets(text, (int)size, f)) text[0] = 0; fclose(f); }
    text[strcspn(text, "\n")] = 0;
    return text[0] ? strtol(text, NULL, 10) : -1;
}

/* GetSystemPowerStatus: the supplies of /sys/class/power_supply. The mains line is on when a mains supply is online, or
 * when none is listed and no battery either (a machine on the mains); a battery gives its charge, flags and time left. */
DR_EXPORT BOOL GetSystemPowerStatus(DR_SYSTEM_POWER_STATUS *s)
{
    int mains = 0, online = 0, batteries = 0, charging = 0;
    long percent = -1, seconds = -1;
    char text[64];
    DIR *dir = opendir("/sys/class/power_supply");
    struct dirent *e;
    while (dir && (e = readdir(dir))) {
        if (e->d_name[0] == '.') continue;
        power_supply_value(e->d_name, "type", text, sizeof text);
        if (strcmp(text, "Mains") == 0) { mains = 1; online |= power_supply_value(e->d_name, "online", text, sizeof text) == 1; }
        else if (strcmp(text, "Battery") == 0) {
            batteries++;
            if (percent < 0) percent = power_supply_value(e->d_name, "capacity", text, sizeof text);
            power_supply_value(e->d_name, "status", text, sizeof text);
            charging |= strcmp(text, "Charging") == 0;
            if (seconds < 0) seconds = power_supply_value(e->d_name, "time_to_empty_now", text, sizeof text);
        }
    }
    if (dir) closedir(dir);
    memset(s, 0, sizeof *s);
    s->ACLineStatus = mains ? online : !batteries;
    s->BatteryFlag = !batteries ? 128 : percent < 0 ? 255 : (percent > 66 ? 1 : percent < 5 ? 4 : percent < 33 ? 2 : 0) | (charging ? 8 : 0);
    s->BatteryLifePercent = batteries && percent >= 0 ? (uint8_t)percent : 255;
    s->BatteryLifeTime = seconds >= 0 && !online ? (uint32_t)seconds : 0xFFFFFFFFu;
    s->BatteryFullLifeTime = 0xFFFFFFFFu;
    dr_set_error(ERROR_SUCCESS);
    return 1;
}

/* --- drvpkg: file tools (boot-time file operations, volume handles and their dirty flag) --- */

#define MOVEFILE_REPLACE_EXISTING 0x1u
#define MOVEFILE_DELAY_UNTIL_REBOOT 0x4u
#define ERROR_ALREADY_EXISTS 183
#define SESSION_MANAGER "HKLM\\SYSTEM\\CurrentControlSet\\Control\\Session Manager"

/* MoveFileExW: with MOVEFILE_DELAY_UNTIL_REBOOT the operation is recorded as Windows does, a pair "\??\<file>" and
   "\??\<new name>" (empty: delete) appended to Session Manager's PendingFileRenameOperations; else the file moves now. */
DR_EXPORT BOOL MoveFileExW(const WCHAR *existingFileName, const WCHAR *newFileName, uint32_t flags)
{
    char *from = dr_u16_to_utf8(existingFileName), *to = dr_u16_to_utf8(newFileName);
    int error = ERROR_SUCCESS;
    if (!from || !*from) error = ERROR_INVALID_PARAMETER;
    else if (flags & MOVEFILE_DELAY_UNTIL_REBOOT) {
        char **old = NULL, *pair[2] = { NULL, NULL };
        dr_lock();
        int n = dr_reg_get_multi(SESSION_MANAGER, "PendingFileRenameOperations", &old);
        if (n < 0) n = 0;
        const char **all = malloc((n + 2) * sizeof(char *));
        for (int i = 0; i < n; i++) all[i] = old[i];
        if (asprintf(&pair[0], "\\??\\%s", from) < 0 || asprintf(&pair[1], "%s%s", to && *to ? "\\??\\" : "", to ? to : "") < 0) error = ERROR_NOT_ENOUGH_MEMORY;
        else {
            all[n] = pair[0];
            all[n + 1] = pair[1];
            if (dr_reg_set_multi(SESSION_MANAGER, "PendingFileRenameOperations", all, n + 2) != 0) error = ERROR_ACCESS_DENIED;
        }
        dr_unlock();
        free(all); free(pair[0]); free(pair[1]);
        dr_reg_free_list(old, n);
    } else if (!to) error = ERROR_INVALID_PARAMETER;
    else if (!(flags & MOVEFILE_REPLACE_EXISTING) && access(to, F_OK) == 0) error = ERROR_ALREADY_EXISTS;
    else if (rename(from, to) != 0) error = errno == ENOENT ? ERROR_FILE_NOT_FOUND : ERROR_ACCESS_DENIED;
    free(from);
    free(to);
    dr_set_error(error);
    return error == ERROR_SUCCESS;
}

/* Volumes: "\\.\X:" opens the volume of a drive letter that HKLM\SYSTEM\MountedDevices names (\DosDevices\X:). Its
   dirty flag (FSCTL_MARK_VOLUME_DIRTY, FSCTL_IS_VOLUME_DIRTY) is a plain flag of the stand-in, set until the next
   system start; lock, dismount and unlock are accepted. */
#define ERROR_INVALID_FUNCTION 1
#define FSCTL_LOCK_VOLUME 0x00090018u
#define FSCTL_UNLOCK_VOLUME 0x0009001Cu
#define FSCTL_DISMOUNT_VOLUME 0x00090020u
#define FSCTL_MARK_VOLUME_DIRTY 0x00090030u
#define FSCTL_IS_VOLUME_DIRTY 0x00090078u
static int volume_dirty[26];
DR_EXPORT uint32_t GetLogicalDrives(void);

DR_EXPORT void *CreateFileW(const WCHAR *fileName, uint32_t access, uint32_t share, void *security, uint32_t disposition,
                            uint32_t flags, void *templateFile)
{
    (void)access; (void)share; (void)security; (void)disposition; (void)flags; (void)templateFile;
    char *name = dr_u16_to_utf8(fileName);
    int letter = name && strlen(name) == 6 && strncmp(name, "\\\\.\\", 4) == 0 && isalpha((unsigned char)name[4]) && name[5] == ':'
                 ? toupper((unsigned char)name[4]) : 0;
    free(name);
    if (!letter || !(GetLogicalDrives() & (1u << (letter - 'A')))) { dr_set_error(ERROR_FILE_NOT_FOUND); return INVALID_HANDLE_VALUE; }
    int *object = malloc(sizeof(int));
    *object = letter - 'A';
    dr_set_error(ERROR_SUCCESS);
    return (void *)dr_handle_new(DR_H_VOLUME, object);
}

DR_EXPORT BOOL DeviceIoControl(void *device, uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize,
                               uint32_t *bytesReturned, void *overlapped)
{
    (void)in; (void)inSize; (void)overlapped;
    int *volume = dr_handle_get((uintptr_t)device, DR_H_VOLUME);
    if (bytesReturned) *bytesReturned = 0;
    if (!volume) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (code == FSCTL_IS_VOLUME_DIRTY) {
        if (!out || outSize < sizeof(uint32_t)) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); return FALSE; }
        *(uint32_t *)out = (uint32_t)volume_dirty[*volume];
        if (bytesReturned) *bytesReturned = sizeof(uint32_t);
    } else if (code == FSCTL_MARK_VOLUME_DIRTY) volume_dirty[*volume] = 1;
    else if (code != FSCTL_LOCK_VOLUME && code != FSCTL_UNLOCK_VOLUME && code != FSCTL_DISMOUNT_VOLUME) {
        dr_set_error(ERROR_INVALID_FUNCTION);
        return FALSE;
    }
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* --- drvpkg: deleting files (SetupAPI log files, the autocomplete database, the hive export's left-overs) --- */

#define ERROR_PATH_NOT_FOUND 3

/* DeleteFileW: deletes a file ('\' as '/') as Windows does: a missing file ERROR_FILE_NOT_FOUND, a missing folder on
   its path ERROR_PATH_NOT_FOUND, a folder or a read-only file ERROR_ACCESS_DENIED. */
static char *host_file_name(const WCHAR *fileName);
static int missing_file_error(char *file);
DR_EXPORT BOOL DeleteFileW(const WCHAR *fileName)
{
    char *file = host_file_name(fileName);
    struct stat st;
    int error = ERROR_SUCCESS;
    if (!file || !*file) error = ERROR_PATH_NOT_FOUND;
    else if (stat(file, &st) != 0) error = errno == ENOENT ? missing_file_error(file) : ERROR_PATH_NOT_FOUND;
    else if (S_ISDIR(st.st_mode) || !(st.st_mode & S_IWUSR) || unlink(file) != 0) error = ERROR_ACCESS_DENIED;
    free(file);
    dr_set_error(error);
    return error == ERROR_SUCCESS;
}

/* --- host: DebugBreak (Debug > Crash Application, the performance window's DebugBreak button, Ctrl+Shift+F6) --- */
/* The breakpoint is Linux's breakpoint trap, SIGTRAP, which Mono leaves alone: an attached debugger stops here; with
   none the process ends ("Trace/breakpoint trap"), as Windows ends it after an unhandled breakpoint exception. */
DR_EXPORT void DebugBreak(void)
{
    raise(SIGTRAP);
}

/* --- devviews: the drives of the system (the drive letters that HKLM\SYSTEM\MountedDevices names) --- */
DR_EXPORT uint32_t GetLogicalDrives(void)
{
    dr_reg_value *values;
    uint32_t drives = 0;
    int n = dr_reg_values("HKLM\\SYSTEM\\MountedDevices", &values);
    for (int i = 0; i < n; i++)
        if (strlen(values[i].name) == 14 && strncasecmp(values[i].name, "\\DosDevices\\", 12) == 0 && isalpha((unsigned char)values[i].name[12]))
            drives |= 1u << (toupper((unsigned char)values[i].name[12]) - 'A');
    if (n > 0) dr_reg_free_values(values, n);
    dr_set_error(ERROR_SUCCESS);
    return drives;
}

/* --- drvpkg: copying a locked file through a shadow copy (GetProcAddress for vssapi, CopyFileW) --- */

#define ERROR_FILE_EXISTS 80
#define ERROR_DISK_FULL 112
#define ERROR_PROC_NOT_FOUND 127
#define ERROR_SHARING_VIOLATION 32

/* The file of a library that LoadLibrary(Ex)W gave (to free), or NULL with ERROR_MOD_NOT_FOUND. */
static char *module_path(void *hModule)
{
    char *path = NULL;
    dr_lock();
    module *m = dr_handle_get((uintptr_t)hModule, DR_H_MODULE);
    if (m) path = strdup(m->path);
    dr_unlock();
    if (!path) dr_set_error(ERROR_MOD_NOT_FOUND);
    return path;
}

/* GetProcAddress: the address of an export of a library that LoadLibrary(Ex)W gave (it stays mapped). */
DR_EXPORT void *GetProcAddress(void *hModule, const char *procName)
{
    char *path = module_path(hModule);
    if (!path) return NULL;
    void *library = dlopen(path, RTLD_NOW | RTLD_LOCAL), *proc = library && procName ? dlsym(library, procName) : NULL;
    free(path);
    dr_set_error(proc ? ERROR_SUCCESS : ERROR_PROC_NOT_FOUND);
    return proc;
}

/* A file name with '\' as '/'; a file of a shadow copy's device object is that file of its volume's folder. The
   volume that holds the stand-in Windows folder (SystemRoot) is the system volume: the folder that holds the Windows
   folder is its root there, as C:\ holds C:\Windows ("\Windows\System32\config\SYSTEM"). */
static char *host_file_name(const WCHAR *fileName)
{
    char *name = dr_u16_to_utf8(fileName), *mapped = NULL;
    int number, end = 0;
    if (name && sscanf(name, "\\\\?\\GLOBALROOT\\Device\\HarddiskVolumeShadowCopy%d%n", &number, &end) == 1 && strchr("\\/", name[end])) {
        dr_lock();
        const char *volume = dr_handle_get((unsigned)number, DR_H_SHADOW_COPY), *file = name + end + (name[end] != 0);
        const char *windows = getenv("SystemRoot"), *folder = windows ? strrchr(windows, '/') : NULL;
        size_t n = folder ? strlen(folder + 1) : 0;
        int system = volume && n && !strncmp(windows, volume, strlen(volume)) && !strncasecmp(file, folder + 1, n) && strchr("\\/", file[n]);
        if (volume && asprintf(&mapped, "%.*s/%s", system ? (int)(folder - windows) : (int)strlen(volume), system ? windows : volume, file) < 0) mapped = NULL;
        dr_unlock();
        free(name);
        name = mapped ? mapped : strdup("");
    }
    for (char *p = name; p && *p; p++) if (*p == '\\') *p = '/';
    return name;
}

/* Windows' error for a file that cannot be found: ERROR_PATH_NOT_FOUND when its folder is missing too. */
static int missing_file_error(char *file)
{
    struct stat st;
    char *slash = strrchr(file, '/');
    if (!slash || slash == file) return ERROR_FILE_NOT_FOUND;
    *slash = 0;
    int error = stat(file, &st) == 0 && S_ISDIR(st.st_mode) ? ERROR_FILE_NOT_FOUND : ERROR_PATH_NOT_FOUND;
    *slash = '/';
    return error;
}

/* CopyFileW: copies the file's data, permissions and last write time; with bFailIfExists an existing target stays
   (ERROR_FILE_EXISTS); a folder or a read-only target is ERROR_ACCESS_DENIED, the source itself ERROR_SHARING_VIOLATION. */
DR_EXPORT BOOL CopyFileW(const WCHAR *existingFileName, const WCHAR *newFileName, BOOL failIfExists)
{
    char *from = host_file_name(existingFileName), *to = host_file_name(newFileName), buffer[65536];
    struct stat source, target;
    int error = ERROR_SUCCESS, in = -1, out = -1;
    if (!from || !*from || !to || !*to) error = ERROR_PATH_NOT_FOUND;
    else if (stat(from, &source) != 0) error = errno == ENOENT ? missing_file_error(from) : ERROR_ACCESS_DENIED;
    else if (S_ISDIR(source.st_mode)) error = ERROR_ACCESS_DENIED;
    else if (stat(to, &target) == 0) {
        if (failIfExists) error = ERROR_FILE_EXISTS;
        else if (S_ISDIR(target.st_mode) || !(target.st_mode & S_IWUSR)) error = ERROR_ACCESS_DENIED;
        else if (target.st_dev == source.st_dev && target.st_ino == source.st_ino) error = ERROR_SHARING_VIOLATION;
    }
    if (error == ERROR_SUCCESS && (in = open(from, O_RDONLY)) < 0) error = ERROR_ACCESS_DENIED;
    if (error == ERROR_SUCCESS && (out = open(to, O_WRONLY | O_CREAT | O_TRUNC | (failIfExists ? O_EXCL : 0), source.st_mode & 07777)) < 0)
        error = errno == ENOENT ? ERROR_PATH_NOT_FOUND : errno == EEXIST ? ERROR_FILE_EXISTS : ERROR_ACCESS_DENIED;
    for (ssize_t n = 1; error == ERROR_SUCCESS && n > 0;)
        if ((n = read(in, buffer, sizeof buffer)) < 0 || (n > 0 && write(out, buffer, (size_t)n) != n))
            error = errno == ENOSPC ? ERROR_DISK_FULL : ERROR_ACCESS_DENIED;
    if (out >= 0) {
        struct timespec times[2] = { source.st_atim, source.st_mtim };
        if (error == ERROR_SUCCESS) { fchmod(out, source.st_mode & 07777); futimens(out, times); }
        close(out);
        if (error != ERROR_SUCCESS) unlink(to);
    }
    if (in >= 0) close(in);
    free(from);
    free(to);
    dr_set_error(error);
    return error == ERROR_SUCCESS;
}

/* --- packer: the resources of an image file (FindResourceW; BeginUpdateResourceW, UpdateResourceW and
   EndUpdateResourceW write the manifest of a package that the Archive File Packer made) --- */
/* The resources of a PE image are read from its file (the one that the module or the update handle names) into a
   list: each with its type, name and language (an id, or a name of UTF-16 units) and its data. EndUpdateResourceW
   writes the list as a new resource tree (directories, data entries, name strings, data) in place of the old one; its
   section must be the image's last, as in the images that the stand-ins write. The image is never mapped: the HRSRC
   that FindResourceW gives is the file offset of the resource's data entry (Windows: its address in the mapped image). */
#define DR_H_RESOURCE_UPDATE 0x73
#define ERROR_RESOURCE_DATA_NOT_FOUND 1812

typedef struct { uint32_t id; uint16_t len; WCHAR *name; } res_key; /* name NULL: the id */
typedef struct { res_key key[3]; uint32_t size, codepage, entry; uint8_t *data; } resource;
typedef struct { char *path; int count; resource *items; } resource_list;
/* An image file read whole: the offsets of its optional header, section table (count sections), resource data
   directory entry and resource section header, and the file offset of the resource directory. */
typedef struct { uint8_t *file; size_t size; uint32_t opt, sections, count, dir, section, base; } pe_image;

static uint32_t get16(const uint8_t *p) { return (uint32_t)(p[0] | p[1] << 8); }
static uint32_t get32(const uint8_t *p) { return get16(p) | get16(p + 2) << 16; }
static void put16(uint8_t *p, uint32_t v) { p[0] = (uint8_t)v; p[1] = (uint8_t)(v >> 8); }
static void put32(uint8_t *p, uint32_t v) { put16(p, v); put16(p + 2, v >> 16); }

static int image_read(const char *path, pe_image *im)
{
    FILE *f = fopen(path, "rb");
    memset(im, 0, sizeof *im);
    if (!f) { dr_set_error(errno == ENOENT ? ERROR_FILE_NOT_FOUND : ERROR_ACCESS_DENIED); return -1; }
    fseek(f, 0, SEEK_END);
    im->size = (size_t)ftell(f);
    rewind(f);
    im->file = malloc(im->size + 1);
    im->size = fread(im->file, 1, im->size, f);
    fclose(f);
    uint32_t pe = im->size >= 64 ? get32(im->file + 60) : 0;
    if (!pe || memcmp(im->file, "MZ", 2) || (size_t)pe + 24 + 136 > im->size || memcmp(im->file + pe, "PE\0\0", 4)) {
        free(im->file);
        dr_set_error(ERROR_BAD_EXE_FORMAT);
        return -1;
    }
    im->opt = pe + 24;
    im->sections = im->opt + get16(im->file + pe + 20);
    im->count = get16(im->file + pe + 6);
    im->dir = im->opt + (get16(im->file + im->opt) == 0x20B ? 112 : 96) + 2 * 8;
    uint32_t rva = get32(im->file + im->dir);
    for (uint32_t i = 0, at = im->sections; i < im->count && at + 40 <= im->size; i++, at += 40)
        if (rva && rva >= get32(im->file + at + 12) && rva < get32(im->file + at + 12) + get32(im->file + at + 16)) {
            im->section = at;
            im->base = get32(im->file + at + 20) + rva - get32(im->file + at + 12);
        }
    return 0;
}

static void resource_free(resource *r) { free(r->key[0].name); free(r->key[1].name); free(r->key[2].name); free(r->data); }

static void resources_free(resource_list *list)
{
    for (int i = 0; i < list->count; i++) resource_free(&list->items[i]);
    free(list->items);
    free(list->path);
    free(list);
}

/* Adds the resources under the directory at offset `at` of the tree (level 0 types, 1 names, 2 languages). */
static int resources_read(const pe_image *im, uint32_t at, int level, res_key *keys, resource_list *list)
{
    const uint8_t *d = im->file + im->base + at, *s;
    if ((size_t)im->base + at + 16 > im->size) return -1;
    for (uint32_t i = 0, n = get16(d + 12) + get16(d + 14); i < n; i++) {
        if ((size_t)im->base + at + 24 + 8 * i > im->size) return -1;
        uint32_t name = get32(d + 16 + 8 * i), target = get32(d + 20 + 8 * i), section = get32(im->file + im->section + 12);
        res_key *k = &keys[level];
        *k = (res_key){ name, 0, NULL };
        if (name & 0x80000000) {
            s = im->file + im->base + (name & 0x7FFFFFFF);
            if ((size_t)(s - im->file) + 2 > im->size || (size_t)(s - im->file) + 2 + 2 * get16(s) > im->size) return -1;
            k->len = (uint16_t)get16(s);
            k->name = malloc(2 * k->len + 2u);
            memcpy(k->name, s + 2, 2 * k->len);
        }
        int failed = 0;
        if (level < 2) failed = resources_read(im, target & 0x7FFFFFFF, level + 1, keys, list);
        else if ((size_t)im->base + target + 16 > im->size) failed = -1;
        else {
            const uint8_t *e = im->file + im->base + target;
            resource r = { { keys[0], keys[1], keys[2] }, get32(e + 4), get32(e + 8), im->base + target, NULL };
            uint32_t offset = get32(im->file + im->section + 20) + get32(e) - section;
            if ((size_t)offset + r.size > im->size) failed = -1;
            else {
                for (int j = 0; j < 3; j++)
                    if (r.key[j].name) r.key[j].name = memcpy(malloc(2 * r.key[j].len + 2u), r.key[j].name, 2 * r.key[j].len);
                r.data = memcpy(malloc(r.size + 1), im->file + offset, r.size);
                list->items = realloc(list->items, (size_t)(list->count + 1) * sizeof *list->items);
                list->items[list->count++] = r;
            }
        }
        free(k->name);
        k->name = NULL;
        if (failed) return -1;
    }
    return 0;
}

/* The resources of an image file: a list, or NULL with the error set. */
static resource_list *resources_load(char *path)
{
    pe_image im;
    res_key keys[3];
    resource_list *list = calloc(1, sizeof *list);
    list->path = path;
    if (image_read(path, &im) != 0) { int error = errno; resources_free(list); dr_set_error(error); return NULL; }
    int error = !im.section ? ERROR_RESOURCE_DATA_NOT_FOUND : resources_read(&im, 0, 0, keys, list) ? ERROR_BAD_EXE_FORMAT : ERROR_SUCCESS;
    free(im.file);
    if (error != ERROR_SUCCESS) { resources_free(list); list = NULL; }
    dr_set_error(error);
    return list;
}

/* Windows' order in a directory: names (by their UTF-16 units) before ids (ascending). */
static int key_cmp(const res_key *a, const res_key *b)
{
    if (!a->name || !b->name) return a->name ? -1 : b->name ? 1 : (a->id > b->id) - (a->id < b->id);
    for (int i = 0; i < a->len && i < b->len; i++)
        if (a->name[i] != b->name[i]) return a->name[i] < b->name[i] ? -1 : 1;
    return a->len - b->len;
}

static int resource_cmp(const void *a, const void *b)
{
    int c = 0;
    for (int level = 0; level < 3 && !c; level++) c = key_cmp(&((const resource *)a)->key[level], &((const resource *)b)->key[level]);
    return c;
}

/* A type or name as the caller gives it: MAKEINTRESOURCE(id), "#id" or a name (Windows looks names up in upper case). */
static res_key key_from(const WCHAR *p)
{
    res_key k = { (uint32_t)(uintptr_t)p, 0, NULL };
    if ((uintptr_t)p >> 16 == 0) return k;
    if (p[0] == '#') {
        for (k.id = 0, p++; *p >= '0' && *p <= '9'; p++) k.id = k.id * 10 + (*p - '0');
        return k;
    }
    k.len = (uint16_t)dr_u16len(p);
    k.name = malloc(2 * k.len + 2u);
    for (int i = 0; i < k.len; i++) k.name[i] = p[i] >= 'a' && p[i] <= 'z' ? p[i] - 32 : p[i];
    return k;
}

DR_EXPORT void *FindResourceW(void *hModule, const WCHAR *name, const WCHAR *type)
{
    char *path = module_path(hModule);
    if (!path) return NULL;
    resource_list *list = resources_load(path);
    if (!list) return NULL;
    res_key t = key_from(type), n = key_from(name);
    uintptr_t found = 0;
    int error = ERROR_RESOURCE_TYPE_NOT_FOUND;
    for (int i = 0; i < list->count && !found; i++)
        if (!key_cmp(&list->items[i].key[0], &t)) {
            error = ERROR_RESOURCE_NAME_NOT_FOUND;
            if (!key_cmp(&list->items[i].key[1], &n)) found = list->items[i].entry;
        }
    free(t.name);
    free(n.name);
    resources_free(list);
    dr_set_error(found ? ERROR_SUCCESS : error);
    return (void *)found;
}

DR_EXPORT void *BeginUpdateResourceW(const WCHAR *fileName, BOOL deleteExistingResources)
{
    resource_list *list = resources_load(host_file_name(fileName));
    if (!list) return NULL;
    for (; deleteExistingResources && list->count; list->count--) resource_free(&list->items[list->count - 1]);
    dr_set_error(ERROR_SUCCESS);
    return (void *)dr_handle_new(DR_H_RESOURCE_UPDATE, list);
}

/* Adds or replaces the resource; no data (NULL, 0) deletes it. */
DR_EXPORT BOOL UpdateResourceW(void *hUpdate, const WCHAR *type, const WCHAR *name, uint16_t language, const void *data, uint32_t size)
{
    dr_lock();
    resource_list *list = dr_handle_get((uintptr_t)hUpdate, DR_H_RESOURCE_UPDATE);
    if (!list) { dr_unlock(); dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    resource r = { { key_from(type), key_from(name), { language, 0, NULL } }, size, 0, 0, NULL };
    int i;
    for (i = 0; i < list->count && resource_cmp(&list->items[i], &r); i++) {}
    if (i < list->count) {
        resource_free(&list->items[i]);
        list->items[i] = list->items[--list->count];
    }
    if (data || size) {
        r.data = memcpy(malloc(size + 1), data, size);
        list->items = realloc(list->items, (size_t)(list->count + 1) * sizeof *list->items);
        list->items[list->count++] = r;
    } else resource_free(&r);
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* Places the directory of one level (0 types, 1 names, 2 languages) of n sorted resources that share the keys above,
   at l->dirs, and under it their directories, data entries, name strings and data; returns its offset. Without a
   buffer it only counts the room that each part takes. */
typedef struct { uint8_t *buf; uint32_t rva, dirs, entries, strings, data; } rsrc_layout;

static uint32_t rsrc_directory(rsrc_layout *l, resource *r, int n, int level)
{
    uint32_t at = l->dirs, slot = at + 16, named = 0, ids = 0;
    int i, j;
    for (i = 0; i < n; i = j) {
        for (j = i + 1; j < n && !key_cmp(&r[j].key[level], &r[i].key[level]); j++) {}
        if (r[i].key[level].name) named++; else ids++;
    }
    l->dirs += 16 + 8 * (named + ids);
    if (l->buf) { put16(l->buf + at + 12, named); put16(l->buf + at + 14, ids); }
    for (i = 0; i < n; i = j, slot += 8) {
        for (j = i + 1; j < n && !key_cmp(&r[j].key[level], &r[i].key[level]); j++) {}
        res_key *k = &r[i].key[level];
        uint32_t name = k->name ? 0x80000000 | l->strings : k->id, target;
        if (k->name && l->buf) { put16(l->buf + l->strings, k->len); memcpy(l->buf + l->strings + 2, k->name, 2 * k->len); }
        if (k->name) l->strings += 2 + 2 * k->len;
        if (level < 2) target = 0x80000000 | rsrc_directory(l, r + i, j - i, level + 1);
        else {
            target = l->entries;
            if (l->buf) {
                put32(l->buf + l->entries, l->rva + l->data);
                put32(l->buf + l->entries + 4, r[i].size);
                put32(l->buf + l->entries + 8, r[i].codepage);
                memcpy(l->buf + l->data, r[i].data, r[i].size);
            }
            l->entries += 16;
            l->data = (l->data + r[i].size + 7) & ~7u;
        }
        if (l->buf) { put32(l->buf + slot, name); put32(l->buf + slot + 4, target); }
    }
    return at;
}

/* Writes the list as the image's resource tree, in place of the old one at the end of the file; the sizes of the
   section, the resource directory and the image follow it. */
static int resources_write(resource_list *list)
{
    pe_image im;
    if (image_read(list->path, &im) != 0) return errno;
    uint8_t *section = im.file + im.section, *opt = im.file + im.opt;
    int error = im.section ? ERROR_SUCCESS : ERROR_RESOURCE_DATA_NOT_FOUND;
    for (uint32_t i = 0; i < im.count && !error; i++)
        if (get32(im.file + im.sections + 40 * i + 12) > get32(section + 12)) error = ERROR_INVALID_DATA;
    if (!error) {
        qsort(list->items, (size_t)list->count, sizeof *list->items, resource_cmp);
        rsrc_layout l = { NULL, 0, 0, 0, 0, 0 };
        rsrc_directory(&l, list->items, list->count, 0);
        uint32_t start = (l.dirs + l.entries + l.strings + 7) & ~7u, size = start + l.data, old = get32(section + 16);
        uint32_t prefix = im.base - get32(section + 20), file_alignment = get32(opt + 36), section_alignment = get32(opt + 32);
        uint32_t raw = (prefix + size + file_alignment - 1) / file_alignment * file_alignment;
        uint8_t *out = calloc(1, (size_t)im.base + raw - prefix);
        l = (rsrc_layout){ out + im.base, get32(im.file + im.dir), 0, l.dirs, l.dirs + l.entries, start };
        rsrc_directory(&l, list->items, list->count, 0);
        put32(im.file + im.dir + 4, size);
        put32(section + 8, prefix + size);
        put32(section + 16, raw);
        put32(opt + 8, get32(opt + 8) - old + raw);
        put32(opt + 56, (get32(section + 12) + prefix + size + section_alignment - 1) / section_alignment * section_alignment);
        memcpy(out, im.file, im.base);
        FILE *f = fopen(list->path, "wb");
        if (!f || fwrite(out, 1, (size_t)im.base + raw - prefix, f) != (size_t)im.base + raw - prefix) error = ERROR_ACCESS_DENIED;
        if (f && fclose(f) != 0) error = ERROR_ACCESS_DENIED;
        free(out);
    }
    free(im.file);
    return error;
}

DR_EXPORT BOOL EndUpdateResourceW(void *hUpdate, BOOL discard)
{
    resource_list *list = dr_handle_close((uintptr_t)hUpdate, DR_H_RESOURCE_UPDATE);
    if (!list) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    int error = discard ? ERROR_SUCCESS : resources_write(list);
    resources_free(list);
    dr_set_error(error);
    return error == ERROR_SUCCESS;
}
