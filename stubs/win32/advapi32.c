/*
 * advapi32.c - stand-in for the Windows DLL advapi32.dll (built as libadvapi32.so).
 *
 * The service control manager over the service set of drstate (the file named by
 * DR_SERVICES_FILE): OpenSCManagerW, OpenServiceW, CloseServiceHandle, EnumServicesStatusExW,
 * QueryServiceConfigW, QueryServiceConfig2W (description), QueryServiceStatus(Ex), StartServiceW,
 * ControlService (stop, pause, continue, interrogate), ChangeServiceConfigW, CreateServiceW and
 * DeleteService. Changes are written back to the file. The stand-in System.ServiceProcess and
 * System.Management assemblies reach the same set through these calls.
 *
 * Access tokens of processes read from /proc (OpenProcessToken, GetTokenInformation for
 * TokenElevation and TokenPrivileges, AdjustTokenPrivileges, LookupPrivilegeNameW,
 * LookupPrivilegeDisplayNameW over drstate's privileges). A token here is what Mono's WindowsIdentity takes for one on Linux: the user
 * id, here the real user id of the process; the token of root (uid 0) is elevated.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <unistd.h>

#define ERROR_MORE_DATA 234
#define ERROR_INVALID_LEVEL 124
#define ERROR_INVALID_NAME 123
#define ERROR_DATABASE_DOES_NOT_EXIST 1065

#define SERVICE_KERNEL_DRIVER 0x01
#define SERVICE_FILE_SYSTEM_DRIVER 0x02
#define SERVICE_ADAPTER 0x04
#define SERVICE_RECOGNIZER_DRIVER 0x08
#define SERVICE_WIN32_OWN_PROCESS 0x10
#define SERVICE_WIN32_SHARE_PROCESS 0x20
#define SERVICE_INTERACTIVE_PROCESS 0x100
#define SERVICE_DRIVER 0x0B
#define SERVICE_WIN32 0x30
#define SERVICE_NO_CHANGE 0xFFFFFFFFu

#define SERVICE_STOPPED 1
#define SERVICE_RUNNING 4
#define SERVICE_PAUSED 7

#define SERVICE_ACCEPT_STOP 0x1
#define SERVICE_ACCEPT_PAUSE_CONTINUE 0x2

#define SERVICE_CONTROL_STOP 1
#define SERVICE_CONTROL_PAUSE 2
#define SERVICE_CONTROL_CONTINUE 3
#define SERVICE_CONTROL_INTERROGATE 4

#define SERVICE_ACTIVE 1
#define SERVICE_INACTIVE 2

#define SERVICE_DISABLED 4

typedef struct {
    uint32_t dwServiceType, dwCurrentState, dwControlsAccepted, dwWin32ExitCode, dwServiceSpecificExitCode, dwCheckPoint, dwWaitHint;
} SERVICE_STATUS;

typedef struct {
    uint32_t dwServiceType, dwCurrentState, dwControlsAccepted, dwWin32ExitCode, dwServiceSpecificExitCode, dwCheckPoint, dwWaitHint;
    uint32_t dwProcessId, dwServiceFlags;
} SERVICE_STATUS_PROCESS;

typedef struct {
    WCHAR *lpServiceName;
    WCHAR *lpDisplayName;
    SERVICE_STATUS_PROCESS ServiceStatusProcess;
} ENUM_SERVICE_STATUS_PROCESSW;

typedef struct {
    uint32_t dwServiceType, dwStartType, dwErrorControl;
    WCHAR *lpBinaryPathName, *lpLoadOrderGroup;
    uint32_t dwTagId;
    WCHAR *lpDependencies, *lpServiceStartName, *lpDisplayName;
} QUERY_SERVICE_CONFIGW;

/* ---- Words of the service file ---- */

static const struct { const char *word; uint32_t value; } type_words[] = {
    { "KernelDriver", SERVICE_KERNEL_DRIVER }, { "FileSystemDriver", SERVICE_FILE_SYSTEM_DRIVER },
    { "Adapter", SERVICE_ADAPTER }, { "RecognizerDriver", SERVICE_RECOGNIZER_DRIVER },
    { "Win32OwnProcess", SERVICE_WIN32_OWN_PROCESS }, { "Win32ShareProcess", SERVICE_WIN32_SHARE_PROCESS },
    { "InteractiveProcess", SERVICE_INTERACTIVE_PROCESS },
};
static const char *const start_words[] = { "Boot", "System", "Auto", "Demand", "Disabled" };
static const char *const error_words[] = { "Ignore", "Normal", "Severe", "Critical" };
static const char *const state_words[] = { "", "Stopped", "StartPending", "StopPending", "Running", "ContinuePending", "PausePending", "Paused" };

static uint32_t word_index(const char *v, const char *const *words, int n, uint32_t dflt)
{
    for (int i = 0; v && i < n; i++) if (dr_strcaseeq(v, words[i])) return (uint32_t)i;
    if (v && isdigit((unsigned char)*v)) return (uint32_t)strtoul(v, NULL, 0);
    return dflt;
}

static uint32_t svc_type(const dr_record *r)
{
    const char *v = dr_rec_get(r, "Type");
    uint32_t t = 0;
    if (!v) return SERVICE_WIN32_OWN_PROCESS;
    if (isdigit((unsigned char)*v)) return (uint32_t)strtoul(v, NULL, 0);
    char *copy = strdup(v), *save = NULL;
    for (char *tok = strtok_r(copy, "|, ", &save); tok; tok = strtok_r(NULL, "|, ", &save))
        for (size_t i = 0; i < sizeof type_words / sizeof type_words[0]; i++)
            if (dr_strcaseeq(tok, type_words[i].word)) t |= type_words[i].value;
    free(copy);
    return t ? t : SERVICE_WIN32_OWN_PROCESS;
}

static void set_type(dr_record *r, uint32_t t)
{
    char buf[160] = "";
    for (size_t i = 0; i < sizeof type_words / sizeof type_words[0]; i++)
        if (t & type_words[i].value) {
            if (buf[0]) strcat(buf, "|");
            strcat(buf, type_words[i].word);
        }
    dr_rec_set(r, "Type", buf);
}

static uint32_t svc_start(const dr_record *r) { return word_index(dr_rec_get(r, "Start"), start_words, 5, 3); }
static uint32_t svc_error(const dr_record *r) { return word_index(dr_rec_get(r, "ErrorControl"), error_words, 4, 1); }
static uint32_t svc_state(const dr_record *r) { return word_index(dr_rec_get(r, "State"), state_words, 8, SERVICE_STOPPED); }
static void set_state(dr_record *r, uint32_t s) { dr_rec_set(r, "State", state_words[s]); }

static uint32_t svc_accepted(const dr_record *r)
{
    uint32_t state = svc_state(r);
    if (state == SERVICE_STOPPED) return 0;
    return SERVICE_ACCEPT_STOP | ((svc_type(r) & SERVICE_WIN32) ? SERVICE_ACCEPT_PAUSE_CONTINUE : 0);
}

static void fill_status(const dr_record *r, SERVICE_STATUS *s)
{
    memset(s, 0, sizeof *s);
    s->dwServiceType = svc_type(r);
    s->dwCurrentState = svc_state(r);
    s->dwControlsAccepted = svc_accepted(r);
}

static int save(void) { return dr_store_save(&dr_services); }

/* ---- Handles ---- */

typedef struct { char *name; } service_handle;
static void svc_reap(void); static void svc_reg_write(const dr_record *r); static int svc_run(dr_record *r, int stop);

static dr_record *handle_service(void *h)
{
    service_handle *sh = dr_handle_get((uintptr_t)h, DR_H_SERVICE);
    if (!sh) { dr_set_error(ERROR_INVALID_HANDLE); return NULL; }
    svc_reap();
    dr_record *r = dr_service_by_name(sh->name);
    if (!r) dr_set_error(ERROR_SERVICE_MARKED_FOR_DELETE);
    return r;
}

static uintptr_t open_handle(const char *name)
{
    service_handle *sh = malloc(sizeof *sh);
    sh->name = strdup(name);
    return dr_handle_new(DR_H_SERVICE, sh);
}

DR_EXPORT void *OpenSCManagerW(const WCHAR *machineName, const WCHAR *databaseName, uint32_t desiredAccess)
{
    (void)desiredAccess;
    if (!dr_is_local_machine_u16(machineName)) { dr_set_error(RPC_S_SERVER_UNAVAILABLE); return NULL; }
    char *db = dr_u16_to_utf8(databaseName);
    int bad = db && *db && !dr_strcaseeq(db, "ServicesActive");
    free(db);
    if (bad) { dr_set_error(ERROR_DATABASE_DOES_NOT_EXIST); return NULL; }
    dr_set_error(ERROR_SUCCESS);
    return (void *)dr_handle_new(DR_H_SCMANAGER, (void *)1);
}

DR_EXPORT void *OpenServiceW(void *hSCManager, const WCHAR *serviceName, uint32_t desiredAccess)
{
    (void)desiredAccess;
    if (!dr_handle_get((uintptr_t)hSCManager, DR_H_SCMANAGER)) { dr_set_error(ERROR_INVALID_HANDLE); return NULL; }
    char *name = dr_u16_to_utf8(serviceName);
    if (!name || !*name) { free(name); dr_set_error(ERROR_INVALID_NAME); return NULL; }
    dr_lock();
    dr_record *r = dr_service_by_name(name);
    uintptr_t h = r ? open_handle(dr_rec_get(r, "Name")) : 0;
    dr_unlock();
    free(name);
    dr_set_error(h ? ERROR_SUCCESS : ERROR_SERVICE_DOES_NOT_EXIST);
    return (void *)h;
}

DR_EXPORT BOOL CloseServiceHandle(void *hSCObject)
{
    int kind = dr_handle_kind((uintptr_t)hSCObject);
    if (kind == DR_H_SCMANAGER) { dr_handle_close((uintptr_t)hSCObject, kind); dr_set_error(ERROR_SUCCESS); return TRUE; }
    if (kind == DR_H_SERVICE) {
        service_handle *sh = dr_handle_close((uintptr_t)hSCObject, kind);
        free(sh->name);
        free(sh);
        dr_set_error(ERROR_SUCCESS);
        return TRUE;
    }
    dr_set_error(ERROR_INVALID_HANDLE);
    return FALSE;
}

/* ---- Queries ---- */

/* Writes UTF-8 text as UTF-16 at *cursor (moving it on) and returns where it was written. */
static WCHAR *put_string(uint8_t **cursor, const char *text)
{
    WCHAR *w = (WCHAR *)*cursor;
    size_t units = dr_utf8_u16len(text) + 1;
    dr_utf8_to_u16(text, w, units);
    *cursor += units * 2;
    return w;
}

/* The dependencies as a double-NUL-terminated list. */
static WCHAR *put_multi(uint8_t **cursor, const char *list)
{
    WCHAR *start = (WCHAR *)*cursor;
    char *copy = strdup(list ? list : ""), *save = NULL;
    for (char *t = strtok_r(copy, ";", &save); t; t = strtok_r(NULL, ";", &save))
        if (*t) put_string(cursor, t);
    free(copy);
    *(WCHAR *)*cursor = 0;
    *cursor += 2;
    return start;
}

static size_t str_bytes(const char *s) { return (dr_utf8_u16len(s) + 1) * 2; }

DR_EXPORT BOOL QueryServiceConfigW(void *hService, QUERY_SERVICE_CONFIGW *config, uint32_t bufSize, uint32_t *bytesNeeded)
{
    BOOL ok = FALSE;
    dr_lock();
    dr_record *r = handle_service(hService);
    if (!r) goto out;
    const char *path = dr_rec_get(r, "BinaryPath"), *group = dr_rec_get(r, "Group"), *deps = dr_rec_get(r, "Dependencies");
    const char *start = dr_rec_get(r, "StartName"), *display = dr_rec_get(r, "DisplayName");
    size_t need = sizeof(QUERY_SERVICE_CONFIGW) + str_bytes(path) + str_bytes(group) + str_bytes(deps) + 2 + str_bytes(start) +
                  str_bytes(display ? display : dr_rec_get(r, "Name"));
    if (bytesNeeded) *bytesNeeded = (uint32_t)need;
    if (!config || bufSize < need) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); goto out; }
    uint8_t *cursor = (uint8_t *)(config + 1);
    config->dwServiceType = svc_type(r);
    config->dwStartType = svc_start(r);
    config->dwErrorControl = svc_error(r);
    config->dwTagId = (uint32_t)dr_rec_get_ulong(r, "TagId", 0);
    config->lpBinaryPathName = put_string(&cursor, path);
    config->lpLoadOrderGroup = put_string(&cursor, group);
    config->lpDependencies = put_multi(&cursor, deps);
    config->lpServiceStartName = put_string(&cursor, start);
    config->lpDisplayName = put_string(&cursor, display ? display : dr_rec_get(r, "Name"));
    dr_set_error(ERROR_SUCCESS);
    ok = TRUE;
out:
    dr_unlock();
    return ok;
}

#define SERVICE_CONFIG_DESCRIPTION 1

DR_EXPORT BOOL QueryServiceConfig2W(void *hService, uint32_t infoLevel, uint8_t *buffer, uint32_t bufSize, uint32_t *bytesNeeded)
{
    BOOL ok = FALSE;
    dr_lock();
    dr_record *r = handle_service(hService);
    if (!r) goto out;
    if (infoLevel != SERVICE_CONFIG_DESCRIPTION) { dr_set_error(ERROR_INVALID_LEVEL); goto out; }
    const char *d = dr_rec_get(r, "Description");
    size_t need = sizeof(WCHAR *) + (d ? str_bytes(d) : 0);
    if (bytesNeeded) *bytesNeeded = (uint32_t)need;
    if (!buffer || bufSize < need) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); goto out; }
    uint8_t *cursor = buffer + sizeof(WCHAR *);
    WCHAR *text = d ? put_string(&cursor, d) : NULL;
    memcpy(buffer, &text, sizeof text);
    dr_set_error(ERROR_SUCCESS);
    ok = TRUE;
out:
    dr_unlock();
    return ok;
}

DR_EXPORT BOOL QueryServiceStatus(void *hService, SERVICE_STATUS *status)
{
    BOOL ok = FALSE;
    dr_lock();
    dr_record *r = handle_service(hService);
    if (r && status) { fill_status(r, status); dr_set_error(ERROR_SUCCESS); ok = TRUE; }
    else if (r) dr_set_error(ERROR_INVALID_PARAMETER);
    dr_unlock();
    return ok;
}

DR_EXPORT BOOL QueryServiceStatusEx(void *hService, uint32_t infoLevel, uint8_t *buffer, uint32_t bufSize, uint32_t *bytesNeeded)
{
    BOOL ok = FALSE;
    dr_lock();
    dr_record *r = handle_service(hService);
    if (!r) goto out;
    if (infoLevel != 0) { dr_set_error(ERROR_INVALID_LEVEL); goto out; }
    if (bytesNeeded) *bytesNeeded = sizeof(SERVICE_STATUS_PROCESS);
    if (!buffer || bufSize < sizeof(SERVICE_STATUS_PROCESS)) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); goto out; }
    SERVICE_STATUS_PROCESS sp;
    memset(&sp, 0, sizeof sp);
    fill_status(r, (SERVICE_STATUS *)&sp);
    sp.dwProcessId = (uint32_t)dr_rec_get_ulong(r, "ProcessId", 0);
    memcpy(buffer, &sp, sizeof sp);
    dr_set_error(ERROR_SUCCESS);
    ok = TRUE;
out:
    dr_unlock();
    return ok;
}

static int enum_match(const dr_record *r, uint32_t serviceType, uint32_t serviceState, const char *group)
{
    if (strcasecmp(r->section, "Service") != 0 || !dr_rec_get(r, "Name")) return 0;
    if (!(svc_type(r) & serviceType)) return 0;
    int active = svc_state(r) != SERVICE_STOPPED;
    if (!((active && (serviceState & SERVICE_ACTIVE)) || (!active && (serviceState & SERVICE_INACTIVE)))) return 0;
    if (group) {
        const char *g = dr_rec_get(r, "Group");
        if (*group ? !dr_strcaseeq(g, group) : (g && *g)) return 0;
    }
    return 1;
}

DR_EXPORT BOOL EnumServicesStatusExW(void *hSCManager, uint32_t infoLevel, uint32_t serviceType, uint32_t serviceState,
                                     uint8_t *services, uint32_t bufSize, uint32_t *bytesNeeded, uint32_t *servicesReturned,
                                     uint32_t *resumeHandle, const WCHAR *groupName)
{
    BOOL ok = FALSE;
    if (!dr_handle_get((uintptr_t)hSCManager, DR_H_SCMANAGER)) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (infoLevel != 0) { dr_set_error(ERROR_INVALID_LEVEL); return FALSE; }
    if (!bytesNeeded || !servicesReturned) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    char *group = dr_u16_to_utf8(groupName);
    dr_lock();
    dr_services_ensure();
    svc_reap();
    size_t need = 0;
    uint32_t count = 0;
    for (int i = 0; i < dr_services.count; i++) {
        dr_record *r = dr_services.records[i];
        if (!enum_match(r, serviceType, serviceState, group)) continue;
        const char *d = dr_rec_get(r, "DisplayName");
        need += sizeof(ENUM_SERVICE_STATUS_PROCESSW) + str_bytes(dr_rec_get(r, "Name")) + str_bytes(d ? d : dr_rec_get(r, "Name"));
        count++;
    }
    *servicesReturned = 0;
    *bytesNeeded = (uint32_t)need;
    if (resumeHandle) *resumeHandle = 0;
    if (!services || bufSize < need) { dr_set_error(ERROR_MORE_DATA); goto out; }
    ENUM_SERVICE_STATUS_PROCESSW *e = (ENUM_SERVICE_STATUS_PROCESSW *)services;
    uint8_t *cursor = services + count * sizeof *e;
    for (int i = 0; i < dr_services.count; i++) {
        dr_record *r = dr_services.records[i];
        if (!enum_match(r, serviceType, serviceState, group)) continue;
        const char *d = dr_rec_get(r, "DisplayName");
        e->lpServiceName = put_string(&cursor, dr_rec_get(r, "Name"));
        e->lpDisplayName = put_string(&cursor, d ? d : dr_rec_get(r, "Name"));
        memset(&e->ServiceStatusProcess, 0, sizeof e->ServiceStatusProcess);
        fill_status(r, (SERVICE_STATUS *)&e->ServiceStatusProcess);
        e->ServiceStatusProcess.dwProcessId = (uint32_t)dr_rec_get_ulong(r, "ProcessId", 0);
        e++;
    }
    *servicesReturned = count;
    *bytesNeeded = 0;
    dr_set_error(ERROR_SUCCESS);
    ok = TRUE;
out:
    dr_unlock();
    free(group);
    return ok;
}

/* ---- Changes ---- */

/* Starts a service and, first, the services it depends on (group dependencies start with '+'
   and are not services). */
static int start_service(dr_record *r, int depth)
{
    if (svc_start(r) == SERVICE_DISABLED) return ERROR_SERVICE_DISABLED;
    if (svc_state(r) != SERVICE_STOPPED) return ERROR_SERVICE_ALREADY_RUNNING;
    const char *deps = dr_rec_get(r, "Dependencies");
    if (deps && depth < 16) {
        char *copy = strdup(deps), *save = NULL;
        for (char *t = strtok_r(copy, ";", &save); t; t = strtok_r(NULL, ";", &save)) {
            if (!*t || *t == '+') continue;
            dr_record *d = dr_service_by_name(t);
            int rc = d ? start_service(d, depth + 1) : ERROR_SERVICE_DEPENDENCY_FAIL;
            if (rc != ERROR_SUCCESS && rc != ERROR_SERVICE_ALREADY_RUNNING) { free(copy); return ERROR_SERVICE_DEPENDENCY_FAIL; }
        }
        free(copy);
    }
    if (svc_run(r, 0) != 0) return ERROR_FILE_NOT_FOUND;
    set_state(r, SERVICE_RUNNING);
    return ERROR_SUCCESS;
}

DR_EXPORT BOOL StartServiceW(void *hService, uint32_t numArgs, const WCHAR **args)
{
    (void)numArgs; (void)args;
    BOOL ok = FALSE;
    dr_lock();
    dr_record *r = handle_service(hService);
    if (r) {
        int rc = start_service(r, 0);
        if (rc == ERROR_SUCCESS) ok = save() == 0;
        else dr_set_error(rc);
        if (ok) dr_set_error(ERROR_SUCCESS);
    }
    dr_unlock();
    return ok;
}

/* Is a running service depending on this one? */
static int has_running_dependents(const dr_record *r)
{
    const char *name = dr_rec_get(r, "Name");
    for (int i = 0; i < dr_services.count; i++) {
        dr_record *o = dr_services.records[i];
        const char *deps = dr_rec_get(o, "Dependencies");
        if (!deps || svc_state(o) == SERVICE_STOPPED) continue;
        char *copy = strdup(deps), *save = NULL;
        int hit = 0;
        for (char *t = strtok_r(copy, ";", &save); t && !hit; t = strtok_r(NULL, ";", &save)) hit = dr_strcaseeq(t, name);
        free(copy);
        if (hit) return 1;
    }
    return 0;
}

DR_EXPORT BOOL ControlService(void *hService, uint32_t control, SERVICE_STATUS *status)
{
    int rc = ERROR_SUCCESS, changed = 0;
    dr_lock();
    dr_record *r = handle_service(hService);
    if (!r) { dr_unlock(); return FALSE; }
    uint32_t state = svc_state(r);
    switch (control) {
    case SERVICE_CONTROL_STOP:
        if (state == SERVICE_STOPPED) rc = ERROR_SERVICE_NOT_ACTIVE;
        else if (has_running_dependents(r)) rc = ERROR_DEPENDENT_SERVICES_RUNNING;
        else { svc_run(r, 1); set_state(r, SERVICE_STOPPED); changed = 1; }
        break;
    case SERVICE_CONTROL_PAUSE:
    case SERVICE_CONTROL_CONTINUE:
        if (state == SERVICE_STOPPED) rc = ERROR_SERVICE_NOT_ACTIVE;
        else if (!(svc_accepted(r) & SERVICE_ACCEPT_PAUSE_CONTINUE)) rc = ERROR_INVALID_SERVICE_CONTROL;
        else { set_state(r, control == SERVICE_CONTROL_PAUSE ? SERVICE_PAUSED : SERVICE_RUNNING); changed = 1; }
        break;
    case SERVICE_CONTROL_INTERROGATE:
        if (state == SERVICE_STOPPED) rc = ERROR_SERVICE_NOT_ACTIVE;
        break;
    default:
        rc = state == SERVICE_STOPPED ? ERROR_SERVICE_NOT_ACTIVE : ERROR_SERVICE_CANNOT_ACCEPT_CTRL;
        break;
    }
    if (status) fill_status(r, status);
    if (changed && save() != 0) rc = ERROR_ACCESS_DENIED;
    dr_unlock();
    dr_set_error(rc);
    return rc == ERROR_SUCCESS;
}

/* Sets a text field from a UTF-16 argument; NULL leaves it as it is. */
static void set_text(dr_record *r, const char *key, const WCHAR *value)
{
    if (!value) return;
    char *v = dr_u16_to_utf8(value);
    dr_rec_set(r, key, v);
    free(v);
}

/* Dependencies come as a double-NUL-terminated list and are kept ';'-separated. */
static void set_dependencies(dr_record *r, const WCHAR *deps)
{
    if (!deps) return;
    char buf[4096] = "";
    for (const WCHAR *p = deps; *p; p += dr_u16len(p) + 1) {
        char *s = dr_u16_to_utf8(p);
        if (buf[0] && strlen(buf) + 1 < sizeof buf) strcat(buf, ";");
        if (strlen(buf) + strlen(s) < sizeof buf) strcat(buf, s);
        free(s);
    }
    dr_rec_set(r, "Dependencies", buf);
}

static void set_numbers(dr_record *r, uint32_t serviceType, uint32_t startType, uint32_t errorControl)
{
    if (serviceType != SERVICE_NO_CHANGE) set_type(r, serviceType);
    if (startType != SERVICE_NO_CHANGE && startType < 5) dr_rec_set(r, "Start", start_words[startType]);
    if (errorControl != SERVICE_NO_CHANGE && errorControl < 4) dr_rec_set(r, "ErrorControl", error_words[errorControl]);
}

DR_EXPORT BOOL ChangeServiceConfigW(void *hService, uint32_t serviceType, uint32_t startType, uint32_t errorControl,
                                    const WCHAR *binaryPathName, const WCHAR *loadOrderGroup, uint32_t *tagId,
                                    const WCHAR *dependencies, const WCHAR *serviceStartName, const WCHAR *password,
                                    const WCHAR *displayName)
{
    (void)tagId; (void)password;
    BOOL ok = FALSE;
    dr_lock();
    dr_record *r = handle_service(hService);
    if (r) {
        if ((startType != SERVICE_NO_CHANGE && startType > 4) || (errorControl != SERVICE_NO_CHANGE && errorControl > 3)) {
            dr_set_error(ERROR_INVALID_PARAMETER);
        } else {
            set_numbers(r, serviceType, startType, errorControl);
            set_text(r, "BinaryPath", binaryPathName);
            set_text(r, "Group", loadOrderGroup);
            set_dependencies(r, dependencies);
            set_text(r, "StartName", serviceStartName);
            set_text(r, "DisplayName", displayName);
            svc_reg_write(r);
            ok = save() == 0;
            if (ok) dr_set_error(ERROR_SUCCESS);
        }
    }
    dr_unlock();
    return ok;
}

DR_EXPORT void *CreateServiceW(void *hSCManager, const WCHAR *serviceName, const WCHAR *displayName, uint32_t desiredAccess,
                               uint32_t serviceType, uint32_t startType, uint32_t errorControl, const WCHAR *binaryPathName,
                               const WCHAR *loadOrderGroup, uint32_t *tagId, const WCHAR *dependencies,
                               const WCHAR *serviceStartName, const WCHAR *password)
{
    (void)desiredAccess; (void)tagId; (void)password;
    if (!dr_handle_get((uintptr_t)hSCManager, DR_H_SCMANAGER)) { dr_set_error(ERROR_INVALID_HANDLE); return NULL; }
    char *name = dr_u16_to_utf8(serviceName);
    if (!name || !*name || strchr(name, '/') || strchr(name, '\\') || !binaryPathName || startType > 4 || errorControl > 3) {
        free(name);
        dr_set_error(!name || !*name ? ERROR_INVALID_NAME : ERROR_INVALID_PARAMETER);
        return NULL;
    }
    uintptr_t h = 0;
    dr_lock();
    dr_services_ensure();
    if (dr_service_by_name(name)) {
        dr_set_error(ERROR_SERVICE_EXISTS);
    } else {
        dr_record *r = dr_rec_new("Service");
        dr_rec_set(r, "Name", name);
        if (displayName) set_text(r, "DisplayName", displayName); else dr_rec_set(r, "DisplayName", name);
        set_numbers(r, serviceType, startType, errorControl);
        set_text(r, "BinaryPath", binaryPathName);
        set_text(r, "Group", loadOrderGroup);
        set_dependencies(r, dependencies);
        if (serviceStartName) set_text(r, "StartName", serviceStartName);
        else if (serviceType & SERVICE_WIN32) dr_rec_set(r, "StartName", "LocalSystem");
        set_state(r, SERVICE_STOPPED);
        dr_store_append(&dr_services, r);
        svc_reg_write(r);
        if (save() == 0) { h = open_handle(name); dr_set_error(ERROR_SUCCESS); }
    }
    dr_unlock();
    free(name);
    return (void *)h;
}

DR_EXPORT BOOL DeleteService(void *hService)
{
    BOOL ok = FALSE;
    dr_lock();
    dr_record *r = handle_service(hService);
    for (int i = 0; r && i < dr_services.count; i++) {
        if (dr_services.records[i] == r) {
            char key[600];
            snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Services\\%s", dr_rec_get(r, "Name"));
            dr_reg_delete_key(key);
            dr_store_remove(&dr_services, i);
            ok = save() == 0;
            if (ok) dr_set_error(ERROR_SUCCESS);
            break;
        }
    }
    dr_unlock();
    return ok;
}

/* ---- Access tokens ---- */

#define CURRENT_PROCESS ((void *)(intptr_t)-1)
#define TOKEN_ELEVATION_CLASS 20    /* winnt.h TokenElevation */

/* The object of a DR_H_PROCESS handle, as kernel32.c creates it. */
typedef struct { int pid; } process;

/* The real user id of a process (the "Uid:" line of /proc/<pid>/status); -1 if there is none. */
static long process_uid(int pid)
{
    char path[64], line[256];
    long uid = -1;
    snprintf(path, sizeof path, "/proc/%d/status", pid);
    FILE *f = fopen(path, "r");
    if (!f) return -1;
    while (fgets(line, sizeof line, f))
        if (sscanf(line, "Uid: %ld", &uid) == 1) break;
    fclose(f);
    return uid;
}

DR_EXPORT BOOL OpenProcessToken(void *processHandle, uint32_t desiredAccess, void **tokenHandle)
{
    (void)desiredAccess;
    if (!tokenHandle) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    *tokenHandle = NULL;
    int pid = -1;
    if (processHandle == CURRENT_PROCESS) pid = (int)getpid();
    else {
        dr_lock();
        process *p = dr_handle_get((uintptr_t)processHandle, DR_H_PROCESS);
        if (p) pid = p->pid;
        dr_unlock();
    }
    if (pid < 0) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    long uid = process_uid(pid);
    /* The process ended since it was opened. */
    if (uid < 0) { dr_set_error(ERROR_ACCESS_DENIED); return FALSE; }
    *tokenHandle = (void *)(intptr_t)uid;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

static BOOL token_privileges(long uid, void *tokenInformation, uint32_t tokenInformationLength, uint32_t *returnLength);

DR_EXPORT BOOL GetTokenInformation(void *tokenHandle, int32_t tokenInformationClass, void *tokenInformation, uint32_t tokenInformationLength,
                                   uint32_t *returnLength)
{
    if (tokenInformationClass == 3 /* TokenPrivileges */) return token_privileges((intptr_t)tokenHandle, tokenInformation, tokenInformationLength, returnLength);
    if (tokenInformationClass != TOKEN_ELEVATION_CLASS) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    /* TOKEN_ELEVATION: one DWORD, TokenIsElevated. */
    if (returnLength) *returnLength = sizeof(uint32_t);
    if (!tokenInformation || tokenInformationLength < sizeof(uint32_t)) { dr_set_error(24 /* ERROR_BAD_LENGTH */); return FALSE; }
    uint32_t elevated = (intptr_t)tokenHandle == 0;
    memcpy(tokenInformation, &elevated, sizeof elevated);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* --- appcmds: token privileges --- */

#define SE_PRIVILEGE_ENABLED_BY_DEFAULT 0x1
#define SE_PRIVILEGE_ENABLED 0x2
#define ERROR_NOT_ALL_ASSIGNED 1300
#define ERROR_NO_SUCH_PRIVILEGE 1313

/* TOKEN_PRIVILEGES: a count, then per privilege held its LUID (low, high) and attributes. This process's
   token shows the enabled state that RtlAdjustPrivilege/AdjustTokenPrivileges left; another user's shows
   the state a new token starts with. */
static BOOL token_privileges(long uid, void *tokenInformation, uint32_t tokenInformationLength, uint32_t *returnLength)
{
    uint32_t count = 0;
    for (uint32_t p = DR_MIN_PRIVILEGE; p <= DR_MAX_PRIVILEGE; p++) count += dr_privilege_held(uid, p);
    uint32_t size = 4 + count * 12;
    if (returnLength) *returnLength = size;
    if (!tokenInformation || tokenInformationLength < size) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); return FALSE; }
    uint8_t *out = tokenInformation;
    memcpy(out, &count, 4);
    out += 4;
    dr_lock();
    for (uint32_t p = DR_MIN_PRIVILEGE; p <= DR_MAX_PRIVILEGE; p++) {
        if (!dr_privilege_held(uid, p)) continue;
        uint32_t luid[2] = { p, 0 };
        int enabled = uid == (long)geteuid() ? dr_privilege_enabled(p) : p == 23;
        uint32_t attributes = (enabled ? SE_PRIVILEGE_ENABLED : 0) | (p == 23 ? SE_PRIVILEGE_ENABLED_BY_DEFAULT : 0);
        memcpy(out, luid, 8);
        memcpy(out + 8, &attributes, 4);
        out += 12;
    }
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* Enables or disables the listed privileges of this process's token; a privilege that the token does not
   hold is left out (ERROR_NOT_ALL_ASSIGNED, and the call still succeeds). */
DR_EXPORT BOOL AdjustTokenPrivileges(void *tokenHandle, BOOL disableAllPrivileges, const void *newState, uint32_t bufferLength,
                                     void *previousState, uint32_t *returnLength)
{
    (void)bufferLength; (void)previousState;
    long uid = (intptr_t)tokenHandle;
    int notAll = 0;
    if (returnLength) *returnLength = 0;
    dr_lock();
    if (disableAllPrivileges) {
        for (uint32_t p = DR_MIN_PRIVILEGE; p <= DR_MAX_PRIVILEGE; p++)
            if (uid == (long)geteuid()) dr_privilege_set(p, 0);
    } else if (newState) {
        uint32_t count;
        memcpy(&count, newState, 4);
        for (uint32_t i = 0; i < count; i++) {
            uint32_t luid[2], attributes;
            memcpy(luid, (const uint8_t *)newState + 4 + i * 12, 8);
            memcpy(&attributes, (const uint8_t *)newState + 4 + i * 12 + 8, 4);
            if (luid[1] != 0 || !dr_privilege_held(uid, luid[0])) { notAll = 1; continue; }
            if (uid == (long)geteuid()) dr_privilege_set(luid[0], (attributes & SE_PRIVILEGE_ENABLED) != 0);
        }
    }
    dr_unlock();
    dr_set_error(notAll ? ERROR_NOT_ALL_ASSIGNED : ERROR_SUCCESS);
    return TRUE;
}

/* Copies a UTF-8 name into a caller's buffer of *length characters: on success *length is the length without
   the terminator; a short buffer gets ERROR_INSUFFICIENT_BUFFER and *length the size needed with it. */
static BOOL copy_privilege_text(const char *text, WCHAR *buffer, uint32_t *length)
{
    uint32_t units = (uint32_t)dr_utf8_u16len(text);
    if (!buffer || *length <= units) { *length = units + 1; dr_set_error(ERROR_INSUFFICIENT_BUFFER); return FALSE; }
    dr_utf8_to_u16(text, buffer, *length);
    *length = units;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL LookupPrivilegeNameW(const WCHAR *systemName, const uint32_t *luid, WCHAR *name, uint32_t *nameLength)
{
    (void)systemName;
    if (!luid || !nameLength) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    const char *text = luid[1] == 0 ? dr_privilege_name(luid[0]) : NULL;
    if (!text) { dr_set_error(ERROR_NO_SUCH_PRIVILEGE); return FALSE; }
    return copy_privilege_text(text, name, nameLength);
}

DR_EXPORT BOOL LookupPrivilegeDisplayNameW(const WCHAR *systemName, const WCHAR *name, WCHAR *displayName, uint32_t *displayNameLength,
                                           uint32_t *languageId)
{
    (void)systemName;
    if (!name || !displayNameLength) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    char *wanted = dr_u16_to_utf8(name);
    uint32_t privilege = DR_MIN_PRIVILEGE;
    while (privilege <= DR_MAX_PRIVILEGE && !dr_strcaseeq(dr_privilege_name(privilege), wanted)) privilege++;
    free(wanted);
    if (privilege > DR_MAX_PRIVILEGE) { dr_set_error(ERROR_NO_SUCH_PRIVILEGE); return FALSE; }
    if (languageId) *languageId = 0x0409;   /* English (United States) */
    return copy_privilege_text(dr_privilege_display_name(privilege), displayName, displayNameLength);
}

/* --- registry: Reg* calls over Mono's registry folder (drstate dr_reg_*) --- */
/* RegOpenKeyExW, RegCreateKeyExW, RegCloseKey, RegQueryInfoKeyW, RegNotifyChangeKeyValue (a thread
 * watches the key's folder with inotify and signals the caller's Mono event on a change),
 * RegSaveKeyW/RegSaveKeyExW (the key's subtree, written as a registry text file in regedit's
 * "Windows Registry Editor Version 5.00" form, UTF-16). Registry calls return the error code. */

#include <dirent.h>
#include <dlfcn.h>
#include <poll.h>
#include <pthread.h>
#include <sys/inotify.h>
#include <sys/stat.h>

#define ERROR_ALREADY_EXISTS 183
#define REG_CREATED_NEW_KEY 1
#define REG_OPENED_EXISTING_KEY 2
#define REG_NOTIFY_CHANGE_NAME 0x1
#define REG_NOTIFY_CHANGE_ATTRIBUTES 0x2
#define REG_NOTIFY_CHANGE_LAST_SET 0x4

/* The path of hKey joined with a sub key (malloc'd); NULL when hKey is no open key. */
static char *reg_join(uintptr_t hKey, const WCHAR *subKey)
{
    char *base = dr_reg_handle_path(hKey), *sub = dr_u16_to_utf8(subKey), *path;
    if (!base) { free(sub); return NULL; }
    const char *s = sub ? sub : "";
    while (*s == '\\') s++;
    if (!*s) path = base;
    else { if (asprintf(&path, "%s\\%s", base, s) < 0) path = NULL; free(base); }
    free(sub);
    return path;
}

DR_EXPORT int32_t RegOpenKeyExW(uintptr_t hKey, const WCHAR *subKey, uint32_t options, uint32_t samDesired, uintptr_t *result)
{
    (void)options; (void)samDesired;
    char *path = reg_join(hKey, subKey);
    *result = 0;
    if (!path) return ERROR_INVALID_HANDLE;
    int32_t r = ERROR_FILE_NOT_FOUND;
    if (dr_reg_key_exists(path)) { *result = dr_reg_handle_new(path); r = ERROR_SUCCESS; }
    free(path);
    return r;
}

DR_EXPORT int32_t RegCreateKeyExW(uintptr_t hKey, const WCHAR *subKey, uint32_t reserved, const WCHAR *keyClass, uint32_t options,
                                  uint32_t samDesired, void *securityAttributes, uintptr_t *result, uint32_t *disposition)
{
    (void)reserved; (void)keyClass; (void)options; (void)samDesired; (void)securityAttributes;
    char *path = reg_join(hKey, subKey);
    *result = 0;
    if (!path) return ERROR_INVALID_HANDLE;
    int existed = dr_reg_key_exists(path);
    if (!existed && dr_reg_create_key(path) != 0) { free(path); return ERROR_ACCESS_DENIED; }
    if (disposition) *disposition = existed ? REG_OPENED_EXISTING_KEY : REG_CREATED_NEW_KEY;
    *result = dr_reg_handle_new(path);
    free(path);
    return ERROR_SUCCESS;
}

/* ---- Change notification ---- */
typedef struct reg_watch {
    struct reg_watch *next;
    uintptr_t key;
    char *dir;
    int subtree;
    uint32_t filter;
    void *event;
    int stop[2];
} reg_watch;

static reg_watch *reg_watches;

/* Sets a Mono EventWaitHandle from a thread of its own: Mono's NativeEventCalls.SetEvent_internal,
   reached through the runtime's embedding calls (the process is Mono). */
static void reg_set_mono_event(void *event)
{
    void *(*root_domain)(void) = dlsym(RTLD_DEFAULT, "mono_get_root_domain");
    void *(*attach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_attach");
    void (*detach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_detach");
    void *(*corlib)(void) = dlsym(RTLD_DEFAULT, "mono_get_corlib");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    if (!root_domain || !attach || !detach || !corlib || !class_from_name || !method_from_name || !invoke) return;
    void *thread = attach(root_domain());
    void *klass = class_from_name(corlib(), "System.Threading", "NativeEventCalls");
    void *method = klass ? method_from_name(klass, "SetEvent_internal", 1) : NULL;
    void *args[1] = { &event }, *exc = NULL;
    if (method) invoke(method, NULL, args, &exc);
    detach(thread);
}

static void reg_watch_add_dirs(int fd, const char *dir, int subtree)
{
    inotify_add_watch(fd, dir, IN_CREATE | IN_DELETE | IN_MOVED_FROM | IN_MOVED_TO | IN_CLOSE_WRITE | IN_ATTRIB | IN_DELETE_SELF);
    if (!subtree) return;
    DIR *d = opendir(dir);
    struct dirent *e;
    while (d && (e = readdir(d)))
        if (e->d_type == DT_DIR && strcmp(e->d_name, ".") && strcmp(e->d_name, "..")) {
            char *sub;
            if (asprintf(&sub, "%s/%s", dir, e->d_name) < 0) continue;
            reg_watch_add_dirs(fd, sub, 1);
            free(sub);
        }
    if (d) closedir(d);
}

/* Waits until the key (or its subtree) changes as the filter asks; 1 on a change, 0 when stopped. */
static int reg_watch_wait(reg_watch *w)
{
    int fd = inotify_init1(IN_CLOEXEC), changed = 0;
    if (fd < 0) return 0;
    reg_watch_add_dirs(fd, w->dir, w->subtree);
    struct pollfd fds[2] = { { fd, POLLIN, 0 }, { w->stop[0], POLLIN, 0 } };
    char buf[4096] __attribute__((aligned(__alignof__(struct inotify_event))));
    while (!changed && poll(fds, w->stop[0] >= 0 ? 2 : 1, -1) > 0 && !(fds[1].revents & POLLIN)) {
        ssize_t len = read(fd, buf, sizeof buf);
        for (char *p = buf; len > 0 && p < buf + len; p += sizeof(struct inotify_event) + ((struct inotify_event *)p)->len) {
            struct inotify_event *ev = (struct inotify_event *)p;
            int values = ev->len && strcmp(ev->name, "values.xml") == 0;
            if ((ev->mask & IN_ISDIR) || (ev->mask & IN_DELETE_SELF)) changed |= (w->filter & REG_NOTIFY_CHANGE_NAME) != 0;
            else if (values && (ev->mask & IN_ATTRIB)) changed |= (w->filter & REG_NOTIFY_CHANGE_ATTRIBUTES) != 0;
            else if (values) changed |= (w->filter & REG_NOTIFY_CHANGE_LAST_SET) != 0;
        }
    }
    close(fd);
    return changed;
}

static void reg_watch_free(reg_watch *w)
{
    dr_lock();
    for (reg_watch **p = &reg_watches; *p; p = &(*p)->next)
        if (*p == w) { *p = w->next; break; }
    dr_unlock();
    close(w->stop[0]);
    close(w->stop[1]);
    free(w->dir);
    free(w);
}

static void *reg_watch_thread(void *arg)
{
    reg_watch *w = arg;
    if (reg_watch_wait(w)) reg_set_mono_event(w->event);
    reg_watch_free(w);
    return NULL;
}

DR_EXPORT int32_t RegNotifyChangeKeyValue(uintptr_t hKey, BOOL watchSubtree, uint32_t notifyFilter, void *hEvent, BOOL asynchronous)
{
    char *path = dr_reg_handle_path(hKey);
    if (!path) return ERROR_INVALID_HANDLE;
    if (asynchronous && !hEvent) { free(path); return ERROR_INVALID_PARAMETER; }
    reg_watch *w = calloc(1, sizeof *w);
    w->key = hKey;
    w->dir = dr_reg_key_dir(path);
    w->subtree = watchSubtree != 0;
    w->filter = notifyFilter;
    w->event = hEvent;
    free(path);
    if (!w->dir || pipe(w->stop) != 0) { free(w->dir); free(w); return ERROR_NOT_ENOUGH_MEMORY; }
    dr_lock();
    w->next = reg_watches;
    reg_watches = w;
    dr_unlock();
    if (!asynchronous) { reg_watch_wait(w); reg_watch_free(w); return ERROR_SUCCESS; }
    pthread_t thread;
    if (pthread_create(&thread, NULL, reg_watch_thread, w) != 0) { reg_watch_free(w); return ERROR_NOT_ENOUGH_MEMORY; }
    pthread_detach(thread);
    return ERROR_SUCCESS;
}

DR_EXPORT int32_t RegCloseKey(uintptr_t hKey)
{
    char *path = dr_reg_handle_path(hKey);
    if (!path) return ERROR_INVALID_HANDLE;
    free(path);
    if (dr_handle_kind(hKey) != DR_H_REGKEY) return ERROR_SUCCESS;   /* a predefined key */
    dr_lock();
    /* A watch on the key ends with it. */
    for (reg_watch *w = reg_watches; w; w = w->next)
        if (w->key == hKey && write(w->stop[1], "", 1) < 0) {}
    free(dr_handle_close(hKey, DR_H_REGKEY));
    dr_unlock();
    return ERROR_SUCCESS;
}

/* ---- Key information ---- */
static void reg_latest_time(const char *dir, struct timespec *t)
{
    struct stat st;
    char *values;
    if (stat(dir, &st) == 0 && (st.st_mtim.tv_sec > t->tv_sec || (st.st_mtim.tv_sec == t->tv_sec && st.st_mtim.tv_nsec > t->tv_nsec))) *t = st.st_mtim;
    if (asprintf(&values, "%s/values.xml", dir) < 0) return;
    if (stat(values, &st) == 0 && (st.st_mtim.tv_sec > t->tv_sec || (st.st_mtim.tv_sec == t->tv_sec && st.st_mtim.tv_nsec > t->tv_nsec))) *t = st.st_mtim;
    free(values);
}

DR_EXPORT int32_t RegQueryInfoKeyW(uintptr_t hKey, WCHAR *keyClass, uint32_t *classLen, uint32_t *reserved, uint32_t *subKeys, uint32_t *maxSubKeyLen,
                                   uint32_t *maxClassLen, uint32_t *valueCount, uint32_t *maxValueNameLen, uint32_t *maxValueLen,
                                   uint32_t *securityDescriptorSize, int64_t *lastWriteTime)
{
    (void)reserved;
    char *path = dr_reg_handle_path(hKey), **names;
    dr_reg_value *values;
    if (!path) return ERROR_INVALID_HANDLE;
    int n = dr_reg_subkeys(path, &names), nv = n < 0 ? -1 : dr_reg_values(path, &values);
    if (n < 0 || nv < 0) { free(path); return ERROR_FILE_NOT_FOUND; }
    uint32_t maxName = 0, maxValueName = 0, maxData = 0;
    for (int i = 0; i < n; i++) if (dr_utf8_u16len(names[i]) > maxName) maxName = (uint32_t)dr_utf8_u16len(names[i]);
    for (int i = 0; i < nv; i++) {
        uint32_t size;
        free(dr_reg_value_data(&values[i], &size));
        if (dr_utf8_u16len(values[i].name) > maxValueName) maxValueName = (uint32_t)dr_utf8_u16len(values[i].name);
        if (size > maxData) maxData = size;
    }
    /* The keys here have no class: an empty one. */
    if (keyClass && classLen) { if (*classLen < 1) { dr_reg_free_list(names, n); dr_reg_free_values(values, nv); free(path); return ERROR_MORE_DATA; } keyClass[0] = 0; }
    if (classLen) *classLen = 0;
    if (subKeys) *subKeys = (uint32_t)n;
    if (maxSubKeyLen) *maxSubKeyLen = maxName;
    if (maxClassLen) *maxClassLen = 0;
    if (valueCount) *valueCount = (uint32_t)nv;
    if (maxValueNameLen) *maxValueNameLen = maxValueName;
    if (maxValueLen) *maxValueLen = maxData;
    if (securityDescriptorSize) *securityDescriptorSize = 0;
    if (lastWriteTime) {
        struct timespec t = { 0, 0 };
        char *dir = dr_reg_key_dir(path);
        reg_latest_time(dir, &t);
        free(dir);
        *lastWriteTime = ((int64_t)t.tv_sec + 11644473600LL) * 10000000LL + t.tv_nsec / 100;
    }
    dr_reg_free_list(names, n);
    dr_reg_free_values(values, nv);
    free(path);
    return ERROR_SUCCESS;
}

/* ---- Saving a key ---- */
static void reg_put(FILE *f, const char *text)
{
    size_t units = dr_utf8_u16len(text) + 1;
    WCHAR *w = malloc(units * 2);
    dr_utf8_to_u16(text, w, units);
    fwrite(w, 2, units - 1, f);
    free(w);
}

/* One key and its sub keys in regedit's text form. */
static void reg_save_tree(FILE *f, const char *key)
{
    dr_reg_value *values;
    char **names, line[64];
    int nv = dr_reg_values(key, &values);
    reg_put(f, "\r\n[");
    reg_put(f, key);
    reg_put(f, "]\r\n");
    for (int i = 0; i < nv; i++) {
        uint32_t type = dr_reg_value_type(&values[i]), size;
        if (!values[i].name[0]) reg_put(f, "@=");
        else {
            reg_put(f, "\"");
            for (const char *s = values[i].name; *s; s++) { char c[3] = { '\\', *s, 0 }; reg_put(f, *s == '\\' || *s == '"' ? c : c + 1); }
            reg_put(f, "\"=");
        }
        if (type == 1) {
            reg_put(f, "\"");
            for (const char *s = values[i].data; *s; s++) { char c[3] = { '\\', *s, 0 }; reg_put(f, *s == '\\' || *s == '"' ? c : c + 1); }
            reg_put(f, "\"");
        } else if (type == 4) {
            uint32_t v = (uint32_t)strtol(values[i].data, NULL, 10);
            snprintf(line, sizeof line, "dword:%08x", v);
            reg_put(f, line);
        } else {
            uint8_t *data = dr_reg_value_data(&values[i], &size);
            if (type == 3) reg_put(f, "hex:");
            else { snprintf(line, sizeof line, "hex(%x):", type); reg_put(f, line); }
            for (uint32_t b = 0; b < size; b++) { snprintf(line, sizeof line, b + 1 < size ? "%02x," : "%02x", data[b]); reg_put(f, line); }
            free(data);
        }
        reg_put(f, "\r\n");
    }
    if (nv > 0) dr_reg_free_values(values, nv);
    int n = dr_reg_subkeys(key, &names);
    for (int i = 0; i < n; i++) {
        char *sub;
        if (asprintf(&sub, "%s\\%s", key, names[i]) < 0) continue;
        reg_save_tree(f, sub);
        free(sub);
    }
    if (n > 0) dr_reg_free_list(names, n);
}

DR_EXPORT int32_t RegSaveKeyExW(uintptr_t hKey, const WCHAR *file, void *securityAttributes, uint32_t flags)
{
    (void)securityAttributes; (void)flags;
    char *path = dr_reg_handle_path(hKey), *name = dr_u16_to_utf8(file);
    if (!path || !name) { free(path); free(name); return path ? ERROR_INVALID_PARAMETER : ERROR_INVALID_HANDLE; }
    /* A Windows path from the caller: backslashes are the folder separators. */
    if (!strchr(name, '/')) for (char *p = name; *p; p++) if (*p == '\\') *p = '/';
    int32_t r = ERROR_SUCCESS;
    FILE *f = dr_reg_key_exists(path) ? fopen(name, "wbx") : NULL;
    if (!f) r = !dr_reg_key_exists(path) ? ERROR_FILE_NOT_FOUND : errno == EEXIST ? ERROR_ALREADY_EXISTS : ERROR_ACCESS_DENIED;
    else {
        fwrite("\xff\xfe", 1, 2, f);
        reg_put(f, "Windows Registry Editor Version 5.00\r\n");
        reg_save_tree(f, path);
        reg_put(f, "\r\n");
        if (fclose(f) != 0) r = ERROR_ACCESS_DENIED;
    }
    free(path);
    free(name);
    return r;
}

DR_EXPORT int32_t RegSaveKeyW(uintptr_t hKey, const WCHAR *file, void *securityAttributes)
{
    return RegSaveKeyExW(hKey, file, securityAttributes, 1 /* REG_STANDARD_FORMAT */);
}

/* --- procs: the services' registry keys and processes --- */
/* As Windows' SCM does, a created or changed service writes its key Services\<name> (ImagePath, Type,
 * Start, ErrorControl, DisplayName, Group, ObjectName, DependOnService), which the program reads; a
 * deleted service loses it. A Win32 service whose binary is a program of this host (a Windows path in
 * the stand-in Windows folder, SystemRoot) runs as that program when it starts (a PE image under Mono,
 * as .NET programs run here): its process id is the
 * service's (ProcessId in the service file); stopping the service ends the process (SIGTERM), and a
 * service whose process has ended is stopped. Other services change only their state. */

#include <signal.h>
#include <sys/wait.h>

static void svc_reg_write(const dr_record *r)
{
    char key[600], *deps = strdup(dr_rec_get(r, "Dependencies") ? dr_rec_get(r, "Dependencies") : ""), *list[64], *save = NULL;
    int n = 0;
    snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Services\\%s", dr_rec_get(r, "Name"));
    dr_reg_set_expand_string(key, "ImagePath", dr_rec_get(r, "BinaryPath") ? dr_rec_get(r, "BinaryPath") : "");
    dr_reg_set_dword(key, "Type", svc_type(r));
    dr_reg_set_dword(key, "Start", svc_start(r));
    dr_reg_set_dword(key, "ErrorControl", svc_error(r));
    static const char *const texts[][2] = { { "DisplayName", "DisplayName" }, { "Group", "Group" }, { "ObjectName", "StartName" } };
    for (int i = 0; i < 3; i++)
        if (dr_rec_get(r, texts[i][1]) && *dr_rec_get(r, texts[i][1])) dr_reg_set_string(key, texts[i][0], dr_rec_get(r, texts[i][1]));
        else dr_reg_delete_value(key, texts[i][0]);
    for (char *t = strtok_r(deps, ";", &save); t && n < 64; t = strtok_r(NULL, ";", &save)) if (*t) list[n++] = t;
    if (n) dr_reg_set_multi(key, "DependOnService", (const char *const *)list, n); else dr_reg_delete_value(key, "DependOnService");
    free(deps);
}

static int svc_pid_alive(long pid)
{
    char path[64], buf[512];
    snprintf(path, sizeof path, "/proc/%ld/stat", pid);
    FILE *f = pid > 0 ? fopen(path, "r") : NULL;
    if (!f) return 0;
    size_t n = fread(buf, 1, sizeof buf - 1, f);
    fclose(f);
    buf[n] = 0;
    char *p = strrchr(buf, ')');
    return p && p[1] == ' ' && p[2] != 'Z' && p[2] != 'X';
}

/* A service whose process has ended is stopped (under dr_lock). */
static void svc_reap(void)
{
    int changed = 0;
    dr_services_ensure();
    for (int i = 0; i < dr_services.count; i++) {
        dr_record *r = dr_services.records[i];
        if (!dr_rec_get(r, "ProcessId") || svc_pid_alive((long)dr_rec_get_ulong(r, "ProcessId", 0))) continue;
        dr_rec_set(r, "ProcessId", NULL);
        set_state(r, SERVICE_STOPPED);
        changed = 1;
    }
    if (changed) save();
}

/* Starts (stop 0) or ends (stop 1) the process of a Win32 service; 0, or -1 when its program can't run. */
static int svc_run(dr_record *r, int stop)
{
    long pid = (long)dr_rec_get_ulong(r, "ProcessId", 0);
    if (stop) {
        if (pid > 0) kill((pid_t)pid, SIGTERM);
        dr_rec_set(r, "ProcessId", NULL);
        return 0;
    }
    const char *path = dr_rec_get(r, "BinaryPath"), *root = getenv("SystemRoot");
    if (!(svc_type(r) & SERVICE_WIN32) || !path || !*path) return 0;
    char *cmd = strdup(path), *args, *prog;
    if (*cmd == '"') { prog = cmd + 1; args = strchr(prog, '"'); }
    else { prog = cmd; args = strchr(prog, ' '); }
    if (args) *args++ = 0; else args = "";
    if (root && (!strncasecmp(prog, "C:\\Windows", 10) || !strncasecmp(prog, "%SystemRoot%", 12))) {
        char *mapped;
        if (asprintf(&mapped, "%s%s", root, prog + (*prog == '%' ? 12 : 10)) < 0) { free(cmd); return -1; }
        for (char *p = mapped; *p; p++) if (*p == '\\') *p = '/';
        prog = mapped;
    } else prog = strdup(prog);
    int pipefd[2];
    if (access(prog, R_OK) != 0 || pipe(pipefd) != 0) { int missing = access(prog, F_OK) != 0; free(prog); free(cmd); return missing && strchr(path, '\\') ? 0 : -1; }
    pid_t child = fork();
    if (child == 0) {
        setsid();
        pid_t grandchild = fork();
        if (grandchild == 0) {
            close(pipefd[0]); close(pipefd[1]);
            execl("/bin/sh", "sh", "-c", "p=\"$1\"; shift; [ \"$(head -c2 \"$p\")\" = MZ ] && exec mono \"$p\" $*; exec \"$p\" $*", "sh", prog, args, (char *)NULL);
            _exit(127);
        }
        if (write(pipefd[1], &grandchild, sizeof grandchild) < 0) _exit(1);
        _exit(0);
    }
    close(pipefd[1]);
    pid_t started = 0;
    if (child > 0) { waitpid(child, NULL, 0); if (read(pipefd[0], &started, sizeof started) != sizeof started) started = 0; }
    close(pipefd[0]);
    free(prog); free(cmd);
    if (started <= 0) return -1;
    char text[32];
    snprintf(text, sizeof text, "%ld", (long)started);
    dr_rec_set(r, "ProcessId", text);
    return 0;
}

/* --- drvpkg: Safer levels and starting a program with a token --- */
/* A Safer level (SaferCreateLevel) is a handle on its level id; the token that SaferComputeTokenFromLevel computes for
   a level that may run programs is the one of this process's user (a token here is the user id). CreateProcessAsUserW
   starts the command line (Windows' quoting) as that user, which is this one; the handles it gives are kernel32's. */
#include <spawn.h>
#include <pthread.h>
#include <sys/wait.h>
#define DR_H_SAFER_LEVEL 0x71
#define SAFER_LEVELID_DISALLOWED 0x00000u
#define SAFER_LEVELID_UNTRUSTED 0x01000u
#define SAFER_LEVELID_CONSTRAINED 0x10000u
#define SAFER_LEVELID_NORMALUSER 0x20000u
#define SAFER_LEVELID_FULLYTRUSTED 0x40000u
extern char **environ;

DR_EXPORT BOOL SaferCreateLevel(uint32_t scopeId, uint32_t levelId, uint32_t openFlags, void **levelHandle, void *reserved)
{
    (void)openFlags; (void)reserved;
    if (!levelHandle || (scopeId != 1 && scopeId != 2) ||
        (levelId != SAFER_LEVELID_DISALLOWED && levelId != SAFER_LEVELID_UNTRUSTED && levelId != SAFER_LEVELID_CONSTRAINED &&
         levelId != SAFER_LEVELID_NORMALUSER && levelId != SAFER_LEVELID_FULLYTRUSTED)) {
        dr_set_error(ERROR_INVALID_PARAMETER);
        return FALSE;
    }
    uint32_t *level = malloc(sizeof *level);
    *level = levelId;
    *levelHandle = (void *)dr_handle_new(DR_H_SAFER_LEVEL, level);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL SaferComputeTokenFromLevel(void *levelHandle, void *inAccessToken, void **outAccessToken, uint32_t flags, void *reserved)
{
    (void)flags; (void)reserved;
    uint32_t *level = dr_handle_get((uintptr_t)levelHandle, DR_H_SAFER_LEVEL);
    if (!level || !outAccessToken) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    if (*level == SAFER_LEVELID_DISALLOWED) { dr_set_error(ERROR_ACCESS_DENIED); return FALSE; }
    *outAccessToken = inAccessToken ? inAccessToken : (void *)(intptr_t)getuid();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL SaferCloseLevel(void *levelHandle)
{
    void *level = dr_handle_close((uintptr_t)levelHandle, DR_H_SAFER_LEVEL);
    free(level);
    dr_set_error(level ? ERROR_SUCCESS : ERROR_INVALID_HANDLE);
    return level != NULL;
}

typedef struct { void *hProcess, *hThread; uint32_t dwProcessId, dwThreadId; } PROCESS_INFORMATION;

WCHAR **CommandLineToArgvW(const WCHAR *cmdLine, int32_t *numArgs);

static void *reap_child(void *pid)
{
    waitpid((pid_t)(intptr_t)pid, NULL, 0);
    return NULL;
}

DR_EXPORT BOOL CreateProcessAsUserW(void *token, const WCHAR *applicationName, WCHAR *commandLine, void *processAttributes, void *threadAttributes,
                                    BOOL inheritHandles, uint32_t creationFlags, void *environment, const WCHAR *currentDirectory,
                                    void *startupInfo, PROCESS_INFORMATION *processInformation)
{
    (void)processAttributes; (void)threadAttributes; (void)inheritHandles; (void)creationFlags; (void)environment; (void)startupInfo;
    if ((long)(intptr_t)token != (long)getuid()) { dr_set_error(ERROR_PRIVILEGE_NOT_HELD); return FALSE; }
    const WCHAR *line = commandLine ? commandLine : applicationName;
    char *app = dr_u16_to_utf8(applicationName), *dir = dr_u16_to_utf8(currentDirectory);
    int32_t argc = 0;
    if (!line || !processInformation) { free(app); free(dir); dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    /* Windows' quoting, by the shell32 stand-in. */
    WCHAR **wargv = *line ? CommandLineToArgvW(line, &argc) : NULL;
    char *argv[argc + 1];
    for (int32_t i = 0; i < argc; i++) argv[i] = dr_u16_to_utf8(wargv[i]);
    argv[argc] = NULL;
    free(wargv);
    pid_t pid = -1;
    posix_spawn_file_actions_t actions;
    posix_spawn_file_actions_init(&actions);
    if (dir && *dir) posix_spawn_file_actions_addchdir_np(&actions, dir);
    int rc = argc == 0 ? ENOENT : posix_spawnp(&pid, app && *app ? app : argv[0], &actions, NULL, argv, environ);
    posix_spawn_file_actions_destroy(&actions);
    for (int32_t i = 0; i < argc; i++) free(argv[i]);
    free(app); free(dir);
    if (rc != 0) { dr_set_error(rc == ENOENT ? ERROR_FILE_NOT_FOUND : ERROR_ACCESS_DENIED); return FALSE; }
    pthread_t reaper;
    if (pthread_create(&reaper, NULL, reap_child, (void *)(intptr_t)pid) == 0) pthread_detach(reaper);
    process *p = malloc(sizeof *p);
    dr_thread *t = calloc(1, sizeof *t);
    p->pid = t->pid = t->tid = pid;
    processInformation->hProcess = (void *)dr_handle_new(DR_H_PROCESS, p);
    processInformation->hThread = (void *)dr_handle_new(DR_H_THREAD, t);
    processInformation->dwProcessId = processInformation->dwThreadId = (uint32_t)pid;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}
