/*
 * dbghelp.c - stand-in for the Windows DLL dbghelp.dll (built as libdbghelp.so).
 *
 * The symbol handler: one symbol session per process handle (SymInitializeW, SymCleanup) with its
 * search path (SymGetSearchPathW), its registered callback (SymRegisterCallback64) and the modules
 * loaded into it (SymLoadModuleExW, SymUnloadModule64); the symbol options of the process
 * (SymGetOptions, SymSetOptions); the version of the interface (ImagehlpApiVersion).
 * The stand-in reads no symbol files: a loaded module is recorded with its image, name, base and
 * size, and no symbol-load events are raised for it.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define CURRENT_PROCESS ((void *)(intptr_t)-1)

#define SYMOPT_UNDNAME 0x00000002u
#define SYMOPT_DEFERRED_LOADS 0x00000004u
#define SLMFLAG_VIRTUAL 0x00000001u
#define CBA_SET_OPTIONS 0x00000008u

typedef struct { uint16_t MajorVersion, MinorVersion, Revision, Reserved; } API_VERSION;

/* dbghelp.h: IMAGEHLP_API_VERSION 4.0, API_VERSION_NUMBER 12. */
static API_VERSION api_version = { 4, 0, 12, 0 };

typedef BOOL (*sym_callback)(void *hProcess, uint32_t actionCode, uint64_t callbackData, uint64_t userContext);

typedef struct sym_module { char *image, *name; int64_t base; uint32_t size; struct sym_module *next; } sym_module;

typedef struct session {
    void *process;
    char *search_path;
    sym_callback callback;
    uint64_t user_context;
    sym_module *modules;
    struct session *next;
} session;

static session *sessions;
static uint32_t options = SYMOPT_UNDNAME | SYMOPT_DEFERRED_LOADS;

/* Under dr_lock. */
static session *session_find(void *hProcess)
{
    session *s;
    for (s = sessions; s && s->process != hProcess; s = s->next) {}
    return s;
}

static void append_path(char **path, const char *part)
{
    if (!part || !*part) return;
    size_t old = *path ? strlen(*path) : 0;
    *path = realloc(*path, old + strlen(part) + 2);
    if (old) (*path)[old++] = ';';
    strcpy(*path + old, part);
}

static char *path_unix(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

static void module_add(session *s, const char *image, const char *name, int64_t base, uint32_t size)
{
    sym_module *m = calloc(1, sizeof *m);
    m->image = strdup(image);
    if (name && *name) m->name = strdup(name);
    else {
        /* The module name is the file name of the image without its extension. */
        const char *slash = strrchr(image, '/'), *bslash = strrchr(image, '\\');
        const char *base_name = slash > bslash ? slash + 1 : (bslash ? bslash + 1 : image);
        m->name = strdup(base_name);
        char *dot = strrchr(m->name, '.');
        if (dot && dot != m->name) *dot = 0;
    }
    m->base = base;
    m->size = size;
    m->next = s->modules;
    s->modules = m;
}

static void module_free(sym_module *m)
{
    free(m->image);
    free(m->name);
    free(m);
}

/* The mapped files of the own process, each once at its lowest address (/proc/self/maps). */
static void invade_current_process(session *s)
{
    FILE *f = fopen("/proc/self/maps", "r");
    if (!f) return;
    char line[4096];
    while (fgets(line, sizeof line, f)) {
        unsigned long start, end;
        int offset = 0;
        if (sscanf(line, "%lx-%lx %*s %*s %*s %*s %n", &start, &end, &offset) < 2 || offset == 0) continue;
        char *file = line + offset;
        file[strcspn(file, "\n")] = 0;
        if (file[0] != '/') continue;
        sym_module *m;
        for (m = s->modules; m && strcmp(m->image, file) != 0; m = m->next) {}
        if (m) {
            if ((int64_t)end > m->base + (int64_t)m->size) m->size = (uint32_t)((int64_t)end - m->base);
            continue;
        }
        module_add(s, file, NULL, (int64_t)start, (uint32_t)(end - start));
    }
    fclose(f);
}

DR_EXPORT API_VERSION *ImagehlpApiVersion(void)
{
    return &api_version;
}

DR_EXPORT BOOL SymInitializeW(void *hProcess, const WCHAR *userSearchPath, BOOL invadeProcess)
{
    dr_lock();
    if (session_find(hProcess)) {
        dr_unlock();
        dr_set_error(ERROR_INVALID_PARAMETER);
        return FALSE;
    }
    session *s = calloc(1, sizeof *s);
    s->process = hProcess;
    if (userSearchPath) s->search_path = dr_u16_to_utf8(userSearchPath);
    else {
        /* The default path: the current directory and the symbol path variables. */
        append_path(&s->search_path, ".");
        append_path(&s->search_path, getenv("_NT_SYMBOL_PATH"));
        append_path(&s->search_path, getenv("_NT_ALTERNATE_SYMBOL_PATH"));
    }
    /* Only the own process's modules are known here; other processes start without modules. */
    if (invadeProcess && hProcess == CURRENT_PROCESS) invade_current_process(s);
    s->next = sessions;
    sessions = s;
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL SymCleanup(void *hProcess)
{
    dr_lock();
    session **link;
    for (link = &sessions; *link && (*link)->process != hProcess; link = &(*link)->next) {}
    session *s = *link;
    if (!s) { dr_unlock(); dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    *link = s->next;
    while (s->modules) {
        sym_module *m = s->modules;
        s->modules = m->next;
        module_free(m);
    }
    free(s->search_path);
    free(s);
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT uint32_t SymGetOptions(void)
{
    return __atomic_load_n(&options, __ATOMIC_SEQ_CST);
}

DR_EXPORT uint32_t SymSetOptions(uint32_t newOptions)
{
    __atomic_store_n(&options, newOptions, __ATOMIC_SEQ_CST);
    /* Each session with a callback hears of the new options (outside the lock: it is the caller's code). */
    dr_lock();
    int count = 0;
    for (session *s = sessions; s; s = s->next) if (s->callback) count++;
    struct { sym_callback fn; void *process; uint64_t context; } *calls = calloc((size_t)count + 1, sizeof *calls);
    int i = 0;
    for (session *s = sessions; s; s = s->next)
        if (s->callback) { calls[i].fn = s->callback; calls[i].process = s->process; calls[i].context = s->user_context; i++; }
    dr_unlock();
    for (i = 0; i < count; i++) calls[i].fn(calls[i].process, CBA_SET_OPTIONS, newOptions, calls[i].context);
    free(calls);
    return newOptions;
}

DR_EXPORT BOOL SymGetSearchPathW(void *hProcess, WCHAR *searchPath, uint32_t length)
{
    dr_lock();
    session *s = session_find(hProcess);
    if (!s) { dr_unlock(); dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    uint32_t required;
    BOOL ok = dr_copy_out_u16(s->search_path ? s->search_path : "", searchPath, length, &required);
    dr_unlock();
    if (ok) dr_set_error(ERROR_SUCCESS);
    return ok;
}

DR_EXPORT int64_t SymLoadModuleExW(void *hProcess, void *hFile, const WCHAR *imageName, const WCHAR *moduleName, int64_t baseOfDll,
                                   uint32_t dllSize, void *data, uint32_t flags)
{
    (void)hFile; (void)data;
    char *image = imageName ? dr_u16_to_utf8(imageName) : NULL;
    char *name = moduleName ? dr_u16_to_utf8(moduleName) : NULL;
    int virtual_module = (flags & SLMFLAG_VIRTUAL) != 0;
    int error = ERROR_SUCCESS;
    int64_t result = 0;

    if ((!image || !*image) && !(virtual_module && name && *name)) error = ERROR_INVALID_PARAMETER;
    /* The stand-in reads no image headers, so the base address must be given. */
    else if (baseOfDll == 0) error = ERROR_INVALID_PARAMETER;
    if (error == ERROR_SUCCESS && !virtual_module) {
        char *file = path_unix(image);
        struct stat st;
        if (stat(file, &st) != 0 || !S_ISREG(st.st_mode)) error = ERROR_FILE_NOT_FOUND;
        else if (dllSize == 0) dllSize = (uint32_t)st.st_size;
        free(file);
    }
    if (error == ERROR_SUCCESS) {
        dr_lock();
        session *s = session_find(hProcess);
        if (!s) error = ERROR_INVALID_HANDLE;
        else {
            sym_module *m;
            for (m = s->modules; m && m->base != baseOfDll; m = m->next) {}
            /* A module already loaded at that base: 0, and the last error stays ERROR_SUCCESS. */
            if (!m) {
                module_add(s, image && *image ? image : name, name, baseOfDll, dllSize);
                result = baseOfDll;
            }
        }
        dr_unlock();
    }
    free(image);
    free(name);
    dr_set_error(error);
    return result;
}

DR_EXPORT BOOL SymUnloadModule64(void *hProcess, int64_t baseOfDll)
{
    dr_lock();
    session *s = session_find(hProcess);
    if (!s) { dr_unlock(); dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    sym_module **link;
    for (link = &s->modules; *link && (*link)->base != baseOfDll; link = &(*link)->next) {}
    sym_module *m = *link;
    if (!m) { dr_unlock(); dr_set_error(ERROR_MOD_NOT_FOUND); return FALSE; }
    *link = m->next;
    module_free(m);
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL SymRegisterCallback64(void *hProcess, sym_callback callback, uint64_t userContext)
{
    if (!callback) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    dr_lock();
    session *s = session_find(hProcess);
    if (!s) { dr_unlock(); dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    s->callback = callback;
    s->user_context = userContext;
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* --- host: process dumps --- */

/*
 * MiniDumpWriteDump: a minidump of a process, from /proc/<pid>, into the open file hFile (under Mono a file's
 * handle is its descriptor): the system information (the Windows 7 SP1 that the stand-ins stand for), the
 * threads (/proc/<pid>/task, without register contexts), the modules (the mapped files of /proc/<pid>/maps) and,
 * with MiniDumpWithFullMemory, every readable memory range (/proc/<pid>/mem; a part that cannot be read is
 * written as zeros).
 */
#include <dirent.h>
#include <fcntl.h>
#include <time.h>
#include <unistd.h>

#define MiniDumpWithFullMemory 0x00000002u
#define ERROR_WRITE_FAULT 29

typedef struct { uint64_t start, end; char *path; } dump_range;

static int dump_put(int fd, uint64_t *at, const void *data, size_t size)
{
    int ok = pwrite(fd, data, size, (off_t)*at) == (ssize_t)size;
    *at += size;
    return ok;
}

DR_EXPORT BOOL MiniDumpWriteDump(void *hProcess, uint32_t processId, intptr_t hFile, uint32_t dumpType, void *exceptionParam,
                                 void *userStreamParam, void *callbackParam)
{
    (void)hProcess; (void)exceptionParam; (void)userStreamParam; (void)callbackParam;
    char path[64], line[4096], file[4096];
    dump_range *ranges = NULL, *modules = NULL;
    uint32_t rangeCount = 0, moduleCount = 0, threads[4096], threadCount = 0;
    snprintf(path, sizeof path, "/proc/%u/maps", processId);
    FILE *maps = fopen(path, "r");
    if (!maps) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    while (fgets(line, sizeof line, maps)) {
        unsigned long long start, end, offset;
        char perms[8];
        file[0] = 0;
        if (sscanf(line, "%llx-%llx %7s %llx %*s %*s %4095[^\n]", &start, &end, perms, &offset, file) < 4) continue;
        if (perms[0] == 'r' && strcmp(file, "[vvar]") != 0 && (ranges = realloc(ranges, (rangeCount + 1) * sizeof *ranges)))
            ranges[rangeCount++] = (dump_range){ start, end, NULL };
        if (file[0] != '/') continue;
        uint32_t m = 0;
        while (m < moduleCount && strcmp(modules[m].path, file) != 0) m++;
        if (m == moduleCount && (modules = realloc(modules, (moduleCount + 1) * sizeof *modules)))
            modules[moduleCount++] = (dump_range){ start, end, strdup(file) };
        else if (m < moduleCount && end > modules[m].end) modules[m].end = end;
    }
    fclose(maps);
    snprintf(path, sizeof path, "/proc/%u/task", processId);
    DIR *tasks = opendir(path);
    struct dirent *task;
    while (tasks && (task = readdir(tasks)) != NULL && threadCount < 4096)
        if (task->d_name[0] != '.') threads[threadCount++] = (uint32_t)strtoul(task->d_name, NULL, 10);
    if (tasks) closedir(tasks);

    int full = (dumpType & MiniDumpWithFullMemory) != 0, streams = full ? 4 : 3, ok = 1;
    uint32_t header[8] = { 0x504D444D, 0xA793, (uint32_t)streams, 32, 0, (uint32_t)time(NULL), dumpType, 0 };
    uint32_t directory[4 * 3], sizes[4] = { 56, 4 + 48 * threadCount, 4 + 108 * moduleCount, 16 + 16 * rangeCount };
    uint64_t at = 32 + 12 * (uint64_t)streams;
    for (int s = 0; s < streams; s++) {
        static const uint32_t types[4] = { 7 /* SystemInfo */, 3 /* ThreadList */, 4 /* ModuleList */, 9 /* Memory64List */ };
        directory[3 * s] = types[s];
        directory[3 * s + 1] = sizes[s];
        directory[3 * s + 2] = (uint32_t)at;
        at += sizes[s];
    }
    uint64_t out = 0;
    ok &= dump_put(hFile, &out, header, sizeof header);
    ok &= dump_put(hFile, &out, directory, 12 * (size_t)streams);
    /* The strings follow the streams: the service pack, then the module names. */
    uint64_t strings = at;
    uint8_t info[56] = { 9, 0, 6, 0 };
    info[6] = (uint8_t)sysconf(_SC_NPROCESSORS_ONLN);
    info[7] = 1;
    uint32_t version[5] = { 6, 1, 7601, 2, (uint32_t)strings };
    memcpy(info + 8, version, sizeof version);
    info[28] = 0x00; info[29] = 0x01; /* VER_SUITE_SINGLEUSERTS */
    ok &= dump_put(hFile, &out, info, sizeof info);
    WCHAR text[4096 + 2];
    strings += 4 + 2 * (uint64_t)dr_utf8_u16len("Service Pack 1") + 2;
    ok &= dump_put(hFile, &out, &threadCount, 4);
    for (uint32_t t = 0; t < threadCount; t++) {
        uint32_t thread[12] = { threads[t] };
        ok &= dump_put(hFile, &out, thread, sizeof thread);
    }
    ok &= dump_put(hFile, &out, &moduleCount, 4);
    for (uint32_t m = 0; m < moduleCount; m++) {
        uint32_t module[27] = { (uint32_t)modules[m].start, (uint32_t)(modules[m].start >> 32), (uint32_t)(modules[m].end - modules[m].start),
                                0, 0, (uint32_t)strings };
        ok &= dump_put(hFile, &out, module, sizeof module);
        strings += 4 + 2 * (uint64_t)dr_utf8_u16len(modules[m].path) + 2;
    }
    uint64_t data = strings;
    if (full) {
        uint64_t list[2] = { rangeCount, data };
        ok &= dump_put(hFile, &out, list, sizeof list);
        for (uint32_t r = 0; r < rangeCount; r++) {
            uint64_t range[2] = { ranges[r].start, ranges[r].end - ranges[r].start };
            ok &= dump_put(hFile, &out, range, sizeof range);
        }
    }
    /* MINIDUMP_STRING: the length in bytes without the NUL, then the text. */
    for (uint32_t m = 0; m <= moduleCount; m++) {
        uint32_t units = (uint32_t)dr_utf8_to_u16(m == 0 ? "Service Pack 1" : modules[m - 1].path, text + 2, 4096);
        uint32_t length = 2 * units;
        memcpy(text, &length, 4);
        ok &= dump_put(hFile, &out, text, 4 + 2 * (size_t)units + 2);
    }
    snprintf(path, sizeof path, "/proc/%u/mem", processId);
    int mem = full ? open(path, O_RDONLY) : -1;
    uint8_t *buffer = full ? malloc(1 << 20) : NULL;
    for (uint32_t r = 0; full && ok && buffer && r < rangeCount; r++)
        for (uint64_t from = ranges[r].start; ok && from < ranges[r].end; ) {
            size_t chunk = ranges[r].end - from < (1u << 20) ? (size_t)(ranges[r].end - from) : (1u << 20);
            ssize_t got = mem >= 0 ? pread(mem, buffer, chunk, (off_t)from) : -1;
            if (got < (ssize_t)chunk) memset(buffer + (got > 0 ? got : 0), 0, chunk - (size_t)(got > 0 ? got : 0));
            ok &= dump_put(hFile, &out, buffer, chunk);
            from += chunk;
        }
    if (mem >= 0) close(mem);
    free(buffer);
    for (uint32_t m = 0; m < moduleCount; m++) free(modules[m].path);
    free(modules);
    free(ranges);
    if (!ok || (full && !buffer)) { dr_set_error(ERROR_WRITE_FAULT); return FALSE; }
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}
