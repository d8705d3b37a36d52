/*
 * psapi.c - stand-in for the Windows DLL psapi.dll (built as libpsapi.so).
 *
 * Loaded kernel drivers: the drivers of the service set (kernel and file system drivers) that are
 * running, listed by EnumDeviceDrivers with a load address of their own (the kernel image first when
 * the stand-in Windows folder holds System32\ntoskrnl.exe), and named by GetDeviceDriverFileNameW as
 * the kernel names them (\SystemRoot\..., \??\C:\...). A driver stopped through the service calls or
 * ntdll NtUnloadDriver leaves the list.
 * Processes from /proc: GetModuleFileNameExW (the executable, or the mapped file at a module's load
 * address) and EmptyWorkingSet (gives the own process's free heap back to the system).
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <limits.h>
#include <malloc.h>
#include <signal.h>
#include <sys/stat.h>
#include <unistd.h>

#define CURRENT_PROCESS ((void *)(intptr_t)-1)
#define KERNEL_IMAGE "\\SystemRoot\\system32\\ntoskrnl.exe"
#define DRIVER_BASE 0xFFFFF88000000000ull

/* Is the record a running kernel or file system driver? */
static int running_driver(const dr_record *r)
{
    const char *type = dr_rec_get(r, "Type"), *state = dr_rec_get(r, "State");
    if (!type || !state || !dr_strcaseeq(state, "Running")) return 0;
    if (isdigit((unsigned char)*type)) return (strtoul(type, NULL, 0) & 0x0B) != 0;
    return strcasestr(type, "Driver") != NULL;
}

/* The load address of a driver: a kernel address of its own, from its name. */
static uintptr_t driver_base(const char *name)
{
    uint32_t h = 2166136261u;
    for (const char *p = name; *p; p++) h = (h ^ (uint32_t)tolower((unsigned char)*p)) * 16777619u;
    return (uintptr_t)(DRIVER_BASE + ((uint64_t)(h & 0xFFFFFu) << 16));
}

/* Is the kernel image in the stand-in Windows folder? */
static int kernel_present(void)
{
    const char *root = getenv("SystemRoot");
    char path[PATH_MAX];
    struct stat st;
    if (!root) return 0;
    snprintf(path, sizeof path, "%s/System32/ntoskrnl.exe", root);
    return stat(path, &st) == 0;
}

DR_EXPORT BOOL EnumDeviceDrivers(void **imageBases, uint32_t cb, uint32_t *cbNeeded)
{
    uint32_t n = 0, max = cb / sizeof(void *);
    if (!cbNeeded) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    if (kernel_present()) {
        if (imageBases && n < max) imageBases[n] = (void *)(uintptr_t)DRIVER_BASE;
        n++;
    }
    dr_lock();
    dr_services_ensure();
    for (int i = 0; i < dr_services.count; i++) {
        dr_record *r = dr_services.records[i];
        if (strcasecmp(r->section, "Service") != 0 || !running_driver(r)) continue;
        if (imageBases && n < max) imageBases[n] = (void *)driver_base(dr_rec_get(r, "Name"));
        n++;
    }
    dr_unlock();
    *cbNeeded = n * (uint32_t)sizeof(void *);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* The kernel's name for a driver binary: \SystemRoot\ for a path relative to the Windows folder,
   \??\ before a drive path or a path of this host. */
static void kernel_path(const char *binary, char *out, size_t size)
{
    if (binary[0] == '\\') snprintf(out, size, "%s", binary);
    else if ((isalpha((unsigned char)binary[0]) && binary[1] == ':') || binary[0] == '/') snprintf(out, size, "\\??\\%s", binary);
    else snprintf(out, size, "\\SystemRoot\\%s", binary);
}

DR_EXPORT uint32_t GetDeviceDriverFileNameW(void *imageBase, WCHAR *fileName, uint32_t size)
{
    char path[PATH_MAX] = "";
    if ((uintptr_t)imageBase == DRIVER_BASE && kernel_present()) snprintf(path, sizeof path, "%s", KERNEL_IMAGE);
    dr_lock();
    dr_services_ensure();
    for (int i = 0; !path[0] && i < dr_services.count; i++) {
        dr_record *r = dr_services.records[i];
        const char *name = dr_rec_get(r, "Name"), *binary = dr_rec_get(r, "BinaryPath");
        if (strcasecmp(r->section, "Service") != 0 || !running_driver(r) || driver_base(name) != (uintptr_t)imageBase) continue;
        if (binary && *binary) kernel_path(binary, path, sizeof path);
        else snprintf(path, sizeof path, "\\SystemRoot\\system32\\drivers\\%s.sys", name);
    }
    dr_unlock();
    if (!path[0]) { dr_set_error(ERROR_INVALID_HANDLE); return 0; }
    if (!fileName || size == 0) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); return 0; }
    size_t written = dr_utf8_to_u16(path, fileName, size);
    dr_set_error(written < dr_utf8_u16len(path) ? ERROR_INSUFFICIENT_BUFFER : ERROR_SUCCESS);
    return (uint32_t)written;
}

/* The process id of a process handle of the kernel32 stand-in (the pseudo handle is the own
   process); -1 if it is none. Its object starts with the process id. */
static int handle_pid(void *hProcess)
{
    if (hProcess == CURRENT_PROCESS) return (int)getpid();
    dr_lock();
    int *pid = dr_handle_get((uintptr_t)hProcess, DR_H_PROCESS);
    int result = pid ? *pid : -1;
    dr_unlock();
    return result;
}

DR_EXPORT uint32_t GetModuleFileNameExW(void *hProcess, void *hModule, WCHAR *fileName, uint32_t size)
{
    char path[PATH_MAX + 128] = "", line[PATH_MAX + 128];
    int pid = handle_pid(hProcess);
    if (pid < 0) { dr_set_error(ERROR_INVALID_HANDLE); return 0; }
    if (!hModule) {
        snprintf(line, sizeof line, "/proc/%d/exe", pid);
        ssize_t n = readlink(line, path, PATH_MAX - 1);
        if (n < 0) { dr_set_error(ERROR_ACCESS_DENIED); return 0; }
        path[n] = 0;
    } else {
        /* A module's handle is its load address: the file mapped there. */
        snprintf(line, sizeof line, "/proc/%d/maps", pid);
        FILE *f = fopen(line, "r");
        if (!f) { dr_set_error(ERROR_ACCESS_DENIED); return 0; }
        while (!path[0] && fgets(line, sizeof line, f)) {
            unsigned long lo;
            int off = 0;
            if (sscanf(line, "%lx-%*x %*s %*s %*s %*s %n", &lo, &off) < 1 || !off || lo != (uintptr_t)hModule || line[off] != '/') continue;
            line[off + strcspn(line + off, "\n")] = 0;
            snprintf(path, sizeof path, "%s", line + off);
        }
        fclose(f);
        if (!path[0]) { dr_set_error(ERROR_MOD_NOT_FOUND); return 0; }
    }
    if (!fileName || size == 0) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); return 0; }
    size_t written = dr_utf8_to_u16(path, fileName, size);
    dr_set_error(written < dr_utf8_u16len(path) ? ERROR_INSUFFICIENT_BUFFER : ERROR_SUCCESS);
    return (uint32_t)written;
}

DR_EXPORT BOOL EmptyWorkingSet(void *hProcess)
{
    int pid = handle_pid(hProcess);
    if (pid < 0) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    /* Only the own process's pages can be given back from here; another process keeps its own. */
    if (pid == (int)getpid()) malloc_trim(0);
    else if (kill(pid, 0) != 0 && errno != EPERM) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}
