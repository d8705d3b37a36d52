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
