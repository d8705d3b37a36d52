/*
 * difxapi.c - stand-in for the Windows DLL DIFxAPI.dll (Driver Install Frameworks, built as libdifxapi.so; Mono
 * finds it by the DLL name through the mono.config map, also after the program has loaded its own copy by path).
 *
 *   DriverPackageUninstallW  uninstalls a driver package: its INF in the stand-in Windows folder's INF folder (the
 *                       path given, or the oem<N>.inf there with the same text) is removed, with
 *                       DRIVER_PACKAGE_DELETE_FILES also the files that its install sections copy (CopyFiles); the
 *                       devices whose driver key names the INF (InfPath) are left without a driver: the driver key,
 *                       the Enum key's Driver and Service go, the device set gets problem 28 (CM_PROB_FAILED_INSTALL)
 *                       and the installer log a section. No reboot is needed. An INF that is not in the INF folder:
 *                       ERROR_DRIVER_PACKAGE_NOT_IN_STORE.
 *   SetDifxLogCallbackW     the callback that gets the log of the calls (DIFXAPI_INFO/SUCCESS/ERROR lines).
 */
#define _GNU_SOURCE
#include "inf.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define DRIVER_PACKAGE_DELETE_FILES 0x00000020u
#define ERROR_DRIVER_PACKAGE_NOT_IN_STORE 0xE0000302u
enum { DIFXAPI_SUCCESS, DIFXAPI_INFO, DIFXAPI_WARNING, DIFXAPI_ERROR };


typedef void (*difx_log_callback)(int event, uint32_t error, const WCHAR *description, void *context);
static difx_log_callback log_callback;
static void *log_context;

DR_EXPORT void SetDifxLogCallbackW(difx_log_callback callback, void *context)
{
    log_callback = callback;
    log_context = context;
}

static void difx_log(int event, uint32_t error, const char *format, const char *arg)
{
    char text[4200];
    WCHAR wide[4200];
    if (!log_callback) return;
    snprintf(text, sizeof text, format, arg);
    dr_utf8_to_u16(text, wide, 4200);
    log_callback(event, error, wide, log_context);
}

static void log_deleted(const char *path)
{
    difx_log(DIFXAPI_INFO, 0, "Deleted the file '%s'.", path);
}

/* Deletes the files that the CopyFiles lines of the INF's install sections copy. */
static void delete_copied_files(inf_file *inf, const char *inf_folder)
{
    for (int s = 0; s < inf->count; s++)
        for (int l = 0; l < inf->sections[s].count; l++) {
            const char *list = inf_line_value(inf->sections[s].lines[l], "CopyFiles");
            char **names;
            int nn = list ? inf_fields(inf, list, &names) : 0;
            for (int n = 0; n < nn; n++) inf_copy_files(inf, names[n], inf_folder, log_deleted);
            if (nn) inf_free_fields(names, nn);
        }
}

DR_EXPORT uint32_t DriverPackageUninstallW(const WCHAR *driverPackageInfPath, uint32_t flags, void *installerInfo, BOOL *needReboot)
{
    (void)installerInfo;
    const char *root = getenv("SystemRoot") ? getenv("SystemRoot") : getenv("windir");
    char *path = dr_u16_to_utf8(driverPackageInfPath), published[4200] = "", *name = NULL;
    if (needReboot) *needReboot = FALSE;
    if (!path || !root) { free(path); return ERROR_INVALID_PARAMETER; }
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    difx_log(DIFXAPI_INFO, 0, "Uninstalling the driver package '%s' ...", path);
    if (access(path, R_OK) != 0) { difx_log(DIFXAPI_ERROR, ERROR_FILE_NOT_FOUND, "The INF file '%s' does not exist.", path); free(path); return ERROR_FILE_NOT_FOUND; }
    /* The INF's copy in the INF folder: itself, or an oem<N>.inf with the same text. */
    char *inf_dir = inf_dirid_folder("17", NULL, NULL);
    if (!(name = inf_published(path, 0))) {
        difx_log(DIFXAPI_ERROR, ERROR_DRIVER_PACKAGE_NOT_IN_STORE, "The driver package '%s' is not in the driver store.", path);
        free(path);
        free(inf_dir);
        return ERROR_DRIVER_PACKAGE_NOT_IN_STORE;
    }
    snprintf(published, sizeof published, "%s/%s", inf_dir, name);
    inf_file inf;
    inf_read(published, &inf);

    /* The devices that use the package lose their driver. */
    dr_lock();
    dr_devices_ensure();
    int changed = 0;
    for (int i = 0; i < dr_devices.count; i++) {
        dr_record *dev = dr_devices.records[i];
        const char *driver = dr_rec_get(dev, "Driver");
        char key[1024], *inf_path;
        if (!dr_strcaseeq(dev->section, "Device") || !driver || !*driver) continue;
        snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Control\\Class\\%s", driver);
        inf_path = dr_reg_get_string(key, "InfPath");
        if (inf_path && dr_strcaseeq(inf_path, name)) {
            dr_reg_delete_key(key);
            snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Enum\\%s", dr_rec_get(dev, "InstanceId"));
            dr_reg_delete_value(key, "Driver");
            dr_reg_delete_value(key, "Service");
            dr_rec_set(dev, "Driver", NULL);
            dr_rec_set(dev, "Service", NULL);
            dr_rec_set(dev, "Problem", "0x1C");
            dr_rec_set(dev, "Started", "no");
            dr_devlog_section("Device Install (DriverPackageUninstall)", dr_rec_get(dev, "InstanceId"), name);
            difx_log(DIFXAPI_INFO, 0, "Uninstalled the driver of the device '%s'.", dr_rec_get(dev, "InstanceId"));
            changed++;
        }
        free(inf_path);
    }
    if (changed) dr_devices_save();
    dr_unlock();

    if (flags & DRIVER_PACKAGE_DELETE_FILES) delete_copied_files(&inf, inf_dir);
    inf_free(&inf);
    uint32_t result = unlink(published) == 0 ? ERROR_SUCCESS : ERROR_ACCESS_DENIED;
    if (result == ERROR_SUCCESS) {
        strcpy(strrchr(published, '.'), ".PNF");
        unlink(published);
    }
    difx_log(result ? DIFXAPI_ERROR : DIFXAPI_SUCCESS, result, "Uninstalling the driver package '%s' ended.", path);
    free(path);
    free(inf_dir);
    free(name);
    return result;
}
