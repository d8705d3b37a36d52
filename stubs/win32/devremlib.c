/*
 * devremlib.c - stand-in for the program's own native helper library devremlib.dll (built as
 * libdevremlib.so), which can't be had here. The program extracts a PE image of it (made by
 * stubs/DevRemLib/MakeDevRemLibImage.cs, for its version resource and link time stamp) and calls its
 * two functions, which Mono finds here:
 *
 *   DRGetDeviceDriverFilesForDeviceInstance  the driver files of a device of a device information set:
 *       the binaries of its function service and of its upper and lower filter services, as the service
 *       set (the Services registry key of the SCM, DR_SERVICES_FILE) names them, under the stand-in
 *       Windows folder (SystemRoot); each is handed to the callback as a scanned file queue does
 *       (SPFILENOTIFY_QUEUESCAN, the target path in param1).
 *   DRLoadLibraryAndGetProcAddress  loads a library through the kernel32 stand-in's LoadLibraryW and
 *       looks the function up in the file that the module stands for.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <dlfcn.h>
#include <limits.h>

#define SPFILENOTIFY_QUEUESCAN 0x00000004u
#define SPDIT_CLASSDRIVER 1u
#define SPDIT_COMPATDRIVER 2u
#define ERROR_PROC_NOT_FOUND 127
#define ERROR_NO_DRIVER_SELECTED ((int)0xE0000203)

/* SP_DEVINFO_DATA as Windows lays it out. */
typedef struct {
    uint32_t cbSize;
    DR_GUID ClassGuid;
    uint32_t DevInst;
    uintptr_t Reserved;
} SP_DEVINFO_DATA;

typedef uint32_t (*driver_file_callback)(void *context, uint32_t notification, const WCHAR *param1, void *param2);

/* A service's binary as a path in the stand-in Windows folder: "\SystemRoot\", "%SystemRoot%\" and
   "%windir%\" prefixes and relative paths are taken from SystemRoot; separators become '/'. */
static char *service_binary_path(const char *binary)
{
    const char *root = getenv("SystemRoot");
    if (!root) root = getenv("windir");
    if (!root) root = "";
    static const char *prefixes[] = { "\\SystemRoot\\", "%SystemRoot%\\", "%windir%\\", "\\??\\" };
    for (size_t i = 0; i < sizeof prefixes / sizeof prefixes[0]; i++)
        if (strncasecmp(binary, prefixes[i], strlen(prefixes[i])) == 0) { binary += strlen(prefixes[i]); break; }
    char *path;
    if (binary[0] == '/' || (binary[0] && binary[1] == ':'))
        path = strdup(binary);
    else if (asprintf(&path, "%s/%s", root, binary) < 0)
        return NULL;
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    return path;
}

/* Hands the binary of one service to the callback; services without a binary give none. */
static int report_service(const char *name, driver_file_callback callback)
{
    dr_record *svc = dr_service_by_name(name);
    const char *binary = svc ? dr_rec_get(svc, "BinaryPath") : NULL;
    if (!binary || !*binary) return 0;
    char *path = service_binary_path(binary);
    if (!path) return 0;
    size_t units = dr_utf8_u16len(path) + 1;
    WCHAR *wide = malloc(units * sizeof(WCHAR));
    dr_utf8_to_u16(path, wide, units);
    free(path);
    uint32_t result = callback(NULL, SPFILENOTIFY_QUEUESCAN, wide, NULL);
    free(wide);
    return result == 0 ? 0 : -1;
}

/* Reports the services of a ';'-separated list (filters). */
static int report_services(const char *list, driver_file_callback callback)
{
    if (!list) return 0;
    char *copy = strdup(list), *save = NULL;
    int rc = 0;
    for (char *name = strtok_r(copy, ";", &save); name && rc == 0; name = strtok_r(NULL, ";", &save))
        if (*name) rc = report_service(name, callback);
    free(copy);
    return rc;
}

DR_EXPORT BOOL DRGetDeviceDriverFilesForDeviceInstance(void *deviceInfoSet, const SP_DEVINFO_DATA *deviceInfoData,
                                                        uint32_t driverType, driver_file_callback callback)
{
    if (!deviceInfoData || deviceInfoData->cbSize != sizeof(SP_DEVINFO_DATA) || !callback ||
        (driverType != SPDIT_CLASSDRIVER && driverType != SPDIT_COMPATDRIVER)) {
        dr_set_error(ERROR_INVALID_PARAMETER);
        return FALSE;
    }
    dr_lock();
    if (!dr_handle_get((uintptr_t)deviceInfoSet, DR_H_DEVSET)) { dr_unlock(); dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    dr_devices_ensure();
    dr_services_ensure();
    dr_record *dev = dr_device_by_devinst(deviceInfoData->DevInst);
    if (!dev) { dr_unlock(); dr_set_error(ERROR_NO_SUCH_DEVINST); return FALSE; }
    /* A device without a driver key has no driver installed, so no driver is selected. */
    const char *driver = dr_rec_get(dev, "Driver");
    if (!driver || !*driver) { dr_unlock(); dr_set_error(ERROR_NO_DRIVER_SELECTED); return FALSE; }
    char *service = dr_rec_get(dev, "Service") ? strdup(dr_rec_get(dev, "Service")) : NULL;
    char *upper = dr_rec_get(dev, "UpperFilters") ? strdup(dr_rec_get(dev, "UpperFilters")) : NULL;
    char *lower = dr_rec_get(dev, "LowerFilters") ? strdup(dr_rec_get(dev, "LowerFilters")) : NULL;
    int rc = report_services(upper, callback);
    if (rc == 0 && service) rc = report_service(service, callback);
    if (rc == 0) rc = report_services(lower, callback);
    dr_unlock();
    free(service); free(upper); free(lower);
    dr_set_error(rc == 0 ? ERROR_SUCCESS : ERROR_INVALID_DATA);
    return rc == 0;
}

/* DRLIBRARYINFO as the program lays it out (sequential, Unicode). */
typedef struct {
    void *hLibraryModuleHandle;
    void *lpProcAddress;
    uint32_t dwLastError;
    WCHAR LpLibraryName[260];
    WCHAR LpProcName[260];
} DRLIBRARYINFO;

/* The kernel32 stand-in beside this library (its module handles are what the caller frees). */
static void *kernel32_function(const char *name)
{
    Dl_info info;
    char path[PATH_MAX];
    if (!dladdr((void *)kernel32_function, &info) || !info.dli_fname) return NULL;
    snprintf(path, sizeof path, "%s", info.dli_fname);
    char *slash = strrchr(path, '/');
    snprintf(slash ? slash + 1 : path, sizeof path - (size_t)(slash ? slash + 1 - path : 0), "libkernel32.so");
    void *lib = dlopen(path, RTLD_NOW);
    return lib ? dlsym(lib, name) : NULL;
}

DR_EXPORT BOOL DRLoadLibraryAndGetProcAddress(const WCHAR *libraryName, const WCHAR *procName, DRLIBRARYINFO *libraryInfo)
{
    if (!libraryInfo) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    memset(libraryInfo, 0, sizeof *libraryInfo);
    char *library = dr_u16_to_utf8(libraryName), *proc = dr_u16_to_utf8(procName);
    if (library) dr_utf8_to_u16(library, libraryInfo->LpLibraryName, 260);
    if (proc) dr_utf8_to_u16(proc, libraryInfo->LpProcName, 260);
    void *(*load_library)(const WCHAR *) = (void *(*)(const WCHAR *))kernel32_function("LoadLibraryW");
    uint32_t (*module_file_name)(void *, WCHAR *, uint32_t) = (uint32_t (*)(void *, WCHAR *, uint32_t))kernel32_function("GetModuleFileNameW");
    int error = ERROR_SUCCESS;
    if (!library || !proc || !*proc || !load_library || !module_file_name) error = ERROR_INVALID_PARAMETER;
    else if (!(libraryInfo->hLibraryModuleHandle = load_library(libraryName))) error = errno;
    else {
        WCHAR file[PATH_MAX];
        char *path = module_file_name(libraryInfo->hLibraryModuleHandle, file, PATH_MAX) ? dr_u16_to_utf8(file) : NULL;
        /* A module that is no loadable library here (a PE image) exports nothing that can be called. */
        void *module = path ? dlopen(path, RTLD_NOW) : NULL;
        libraryInfo->lpProcAddress = module ? dlsym(module, proc) : NULL;
        if (!libraryInfo->lpProcAddress) error = ERROR_PROC_NOT_FOUND;
        free(path);
    }
    free(library); free(proc);
    libraryInfo->dwLastError = (uint32_t)error;
    dr_set_error(error);
    return error == ERROR_SUCCESS;
}
