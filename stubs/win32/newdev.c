/*
 * newdev.c - stand-in for the Windows DLL newdev.dll (device driver installation, built as libnewdev.so).
 *
 *   UpdateDriverForPlugAndPlayDevicesW  installs the driver of an INF file for the present devices whose hardware
 *                       or compatible IDs hold the given ID and that the INF's models name: the INF is copied into
 *                       the stand-in Windows folder's INF folder as oem<N>.inf (the lowest free N; an INF already
 *                       there keeps its name), the install section runs (setupapi InstallHinfSectionW: CopyFiles,
 *                       AddReg), its AddService service is created (advapi32) and started, the device gets the
 *                       driver key Control\Class\{guid}\NNNN (InfPath, InfSection, DriverDesc, ProviderName,
 *                       DriverVersion, DriverDate, MatchingDeviceId) and its Enum key the driver, service and class;
 *                       the device set gets them too, its problem is cleared (a disabled device stays disabled) and
 *                       the installer log a section. Without INSTALLFLAG_FORCE a device whose driver is as new as
 *                       the INF's (DriverVer: date, then version) keeps it. A reboot is needed when a started
 *                       device gets a boot-start driver.
 *                       An INF that names none of the IDs: ERROR_NO_COMPAT_DRIVERS; no such device: ERROR_NO_SUCH_DEVINST.
 *   DiShowUpdateDevice, InstallDevInst, InstallNewDevice  Windows' Update Driver and Add Hardware wizards: the host's
 *                       UI, plain stand-ins that accept the call (no reboot).
 */
#define _GNU_SOURCE
#include "inf.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define INSTALLFLAG_FORCE 0x1u
#define ERROR_NO_COMPAT_DRIVERS ((int)0xE0000228)
#define ERROR_SECTION_NOT_FOUND ((int)0xE0000101)

void InstallHinfSectionW(void *hwnd, void *module, const WCHAR *commandLine, int32_t showCommand);
void *OpenSCManagerW(const WCHAR *machineName, const WCHAR *databaseName, uint32_t desiredAccess);
void *CreateServiceW(void *scm, const WCHAR *name, const WCHAR *displayName, uint32_t access, uint32_t type, uint32_t start,
                     uint32_t errorControl, const WCHAR *binaryPath, const WCHAR *group, uint32_t *tag, const WCHAR *dependencies,
                     const WCHAR *startName, const WCHAR *password);
BOOL StartServiceW(void *service, uint32_t numArgs, const WCHAR **args);
BOOL CloseServiceHandle(void *handle);

static WCHAR *u16(const char *s)
{
    size_t n = dr_utf8_u16len(s) + 1;
    WCHAR *w = malloc(n * sizeof(WCHAR));
    dr_utf8_to_u16(s, w, n);
    return w;
}

/* A text with its %strings% expanded, quotes and outer blanks removed (malloc'd). */
static char *inf_text(inf_file *inf, const char *text)
{
    char *e = inf_expand(inf, text), *o = e, *start;
    for (char *p = e; *p; p++) if (*p != '"') *o++ = *p;
    *o = 0;
    for (start = e; isspace((unsigned char)*start); start++) ;
    while (o > start && isspace((unsigned char)o[-1])) *--o = 0;
    memmove(e, start, strlen(start) + 1);
    return e;
}

/* The value of "key = value" in a section (expanded), malloc'd; NULL when absent. */
static char *inf_value(inf_file *inf, const char *section, const char *key)
{
    inf_section *s = inf_section_find(inf, section);
    for (int i = 0; s && i < s->count; i++) {
        const char *v = inf_line_value(s->lines[i], key);
        if (v) return inf_text(inf, v);
    }
    return NULL;
}

/* A section as Windows picks it on amd64: "<name>.NTamd64", "<name>.NT", else "<name>". */
static inf_section *inf_decorated(inf_file *inf, const char *name)
{
    static const char *const decorations[] = { ".NTamd64", ".NT", "" };
    for (int i = 0; i < 3; i++) {
        char full[512];
        snprintf(full, sizeof full, "%s%s", name, decorations[i]);
        inf_section *s = inf_section_find(inf, full);
        if (s) return s;
    }
    return NULL;
}

/* The model line of the INF that names the ID: its description, install section and manufacturer (malloc'd). */
static int inf_find_model(inf_file *inf, const char *id, char **desc, char **section, char **mfg)
{
    inf_section *m = inf_section_find(inf, "Manufacturer");
    for (int i = 0; m && i < m->count; i++) {
        char *eq = strchr(m->lines[i], '=');
        if (!eq) continue;
        char *key = strndup(m->lines[i], eq - m->lines[i]), **names, *k = inf_text(inf, key);
        int nn = inf_fields(inf, eq + 1, &names);
        inf_section *models = NULL;
        for (int d = 1; d < nn && !models; d++) {
            if (strncasecmp(names[d], "NTamd64", 7) != 0 && !dr_strcaseeq(names[d], "NT")) continue;
            char full[512];
            snprintf(full, sizeof full, "%s.%s", names[0], names[d]);
            models = inf_section_find(inf, full);
        }
        if (!models && nn) models = inf_section_find(inf, names[0]);
        for (int j = 0; models && j < models->count && !*section; j++) {
            char *meq = strchr(models->lines[j], '='), **f;
            if (!meq) continue;
            char *dkey = strndup(models->lines[j], meq - models->lines[j]);
            int nf = inf_fields(inf, meq + 1, &f);
            for (int h = 1; h < nf; h++)
                if (dr_strcaseeq(f[h], id)) { *desc = inf_text(inf, dkey); *section = strdup(f[0]); *mfg = strdup(k); break; }
            inf_free_fields(f, nf);
            free(dkey);
        }
        inf_free_fields(names, nn);
        free(k);
        free(key);
        if (*section) return 1;
    }
    return 0;
}

static int id_listed(const char *list, const char *id)
{
    char *copy = strdup(list ? list : ""), *save = NULL;
    int found = 0;
    for (char *t = strtok_r(copy, ";", &save); t && !found; t = strtok_r(NULL, ";", &save)) found = dr_strcaseeq(t, id);
    free(copy);
    return found;
}

/* "mm/dd/yyyy" or "mm-dd-yyyy" and "a.b.c.d" as one comparable number each. */
static unsigned long date_number(const char *d)
{
    unsigned m = 0, day = 0, y = 0;
    if (d) sscanf(d, "%u%*[/-]%u%*[/-]%u", &m, &day, &y);
    return y * 10000ul + m * 100ul + day;
}

static int version_compare(const char *a, const char *b)
{
    unsigned va[4] = { 0 }, vb[4] = { 0 };
    if (a) sscanf(a, "%u.%u.%u.%u", &va[0], &va[1], &va[2], &va[3]);
    if (b) sscanf(b, "%u.%u.%u.%u", &vb[0], &vb[1], &vb[2], &vb[3]);
    for (int i = 0; i < 4; i++) if (va[i] != vb[i]) return va[i] < vb[i] ? -1 : 1;
    return 0;
}

/* Creates the AddService service of the install section if it is new and starts it; its start type. */
static int add_service(inf_file *inf, const char *install, char **service)
{
    char services[512], **f;
    snprintf(services, sizeof services, "%s.Services", install);
    inf_section *s = inf_section_find(inf, services);
    int start = 3;
    for (int i = 0; s && i < s->count && !*service; i++) {
        const char *v = inf_line_value(s->lines[i], "AddService");
        int n = v ? inf_fields(inf, v, &f) : 0;
        if (n < 3) { if (n) inf_free_fields(f, n); continue; }
        *service = strdup(f[0]);
        char *type = inf_value(inf, f[2], "ServiceType"), *st = inf_value(inf, f[2], "StartType"), *ec = inf_value(inf, f[2], "ErrorControl");
        char *bin = inf_value(inf, f[2], "ServiceBinary"), *group = inf_value(inf, f[2], "LoadOrderGroup"), *disp = inf_value(inf, f[2], "DisplayName");
        char path[1024];
        const char *file = bin ? strrchr(bin, '\\') : NULL;
        snprintf(path, sizeof path, "\\SystemRoot\\System32\\drivers\\%s", file ? file + 1 : f[0]);
        start = st ? atoi(st) : 3;
        void *scm = OpenSCManagerW(NULL, NULL, 0);
        WCHAR *wn = u16(f[0]), *wd = u16(disp ? disp : f[0]), *wp = u16(path), *wg = group ? u16(group) : NULL;
        void *h = scm ? CreateServiceW(scm, wn, wd, 0, type ? (uint32_t)strtoul(type, NULL, 0) : 1, (uint32_t)start,
                                       ec ? (uint32_t)strtoul(ec, NULL, 0) : 1, wp, wg, NULL, NULL, NULL, NULL) : NULL;
        if (h) { StartServiceW(h, 0, NULL); CloseServiceHandle(h); }
        if (scm) CloseServiceHandle(scm);
        free(wn); free(wd); free(wp); free(wg);
        free(type); free(st); free(ec); free(bin); free(group); free(disp);
        inf_free_fields(f, n);
    }
    return start;
}

DR_EXPORT BOOL UpdateDriverForPlugAndPlayDevicesW(void *hwndParent, const WCHAR *hardwareId, const WCHAR *fullInfPath,
                                                  uint32_t installFlags, BOOL *rebootRequired)
{
    (void)hwndParent;
    const char *root = getenv("SystemRoot") ? getenv("SystemRoot") : getenv("windir");
    char *id = dr_u16_to_utf8(hardwareId), *path = dr_u16_to_utf8(fullInfPath);
    char *desc = NULL, *section = NULL, *mfg = NULL, *published = NULL, *service = NULL;
    char *driver_ver = NULL, *comma = NULL, *guid = NULL, *cls = NULL, *provider = NULL, date[48] = "";
    int error = ERROR_SUCCESS, updated = 0, reboot = 0, boot = 0;
    inf_file inf;
    memset(&inf, 0, sizeof inf);
    if (rebootRequired) *rebootRequired = FALSE;
    if (!id || !*id || !path || !root || (installFlags & ~0x7u)) { error = installFlags & ~0x7u ? ERROR_INVALID_FLAGS : ERROR_INVALID_PARAMETER; goto done; }
    if (!strchr(path, '/')) for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    if (inf_read(path, &inf) != 0) { error = ERROR_FILE_NOT_FOUND; goto done; }
    driver_ver = inf_value(&inf, "Version", "DriverVer");
    guid = inf_value(&inf, "Version", "ClassGuid"); cls = inf_value(&inf, "Version", "Class"); provider = inf_value(&inf, "Version", "Provider");
    if (driver_ver && (comma = strchr(driver_ver, ','))) *comma++ = 0;
    unsigned long new_date = date_number(driver_ver);
    if (new_date) snprintf(date, sizeof date, "%lu-%lu-%lu", new_date / 100 % 100, new_date % 100, new_date / 10000);

    dr_lock();
    dr_devices_ensure();
    int matching = 0;
    for (int i = 0; i < dr_devices.count; i++) {
        dr_record *dev = dr_devices.records[i];
        if (!dr_strcaseeq(dev->section, "Device") || !dr_device_present(dev) ||
            !(id_listed(dr_rec_get(dev, "HardwareIds"), id) || id_listed(dr_rec_get(dev, "CompatibleIds"), id)))
            continue;
        matching++;
        if (!section && !inf_find_model(&inf, id, &desc, &section, &mfg)) break;
        const char *old = dr_rec_get(dev, "Driver");
        char key[1024];
        if (old && *old && dr_device_problem(dev) != 0x1C && !(installFlags & INSTALLFLAG_FORCE)) {
            snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Control\\Class\\%s", old);
            char *old_date = dr_reg_get_string(key, "DriverDate"), *old_ver = dr_reg_get_string(key, "DriverVersion");
            unsigned long od = date_number(old_date);
            int newer = new_date > od || (new_date == od && version_compare(comma, old_ver) > 0);
            free(old_date); free(old_ver);
            if (!newer) continue;
        }
        /* The INF in the INF folder, its install section run and its service. */
        if (!published) {
            inf_section *install = inf_decorated(&inf, section);
            char cmd[4600];
            if (!install) { error = ERROR_SECTION_NOT_FOUND; break; }
            snprintf(cmd, sizeof cmd, "%s 128 %s", install->name, path);
            WCHAR *wcmd = u16(cmd);
            InstallHinfSectionW(NULL, NULL, wcmd, 0);
            error = errno;
            free(wcmd);
            published = error == ERROR_SUCCESS ? inf_published(path, 1) : NULL;
            if (!published) { if (!error) error = ERROR_ACCESS_DENIED; break; }
            boot = add_service(&inf, install->name, &service) == 0;
            free(section);
            section = strdup(install->name);
        }
        /* The driver key: the device's own in the same class, else the next free number of the class. */
        DR_GUID g;
        char guid_text[39], number[16] = "";
        if (!guid || !dr_guid_parse(guid, &g)) dr_device_class_guid(dev, &g);
        dr_guid_format(&g, guid_text);
        if (old && strncasecmp(old, guid_text, 38) == 0 && old[38] == '\\') snprintf(number, sizeof number, "%s", old + 39);
        else {
            char **subkeys;
            int n = 0, count;
            if (old && *old) { snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Control\\Class\\%s", old); dr_reg_delete_key(key); }
            snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Control\\Class\\%s", guid_text);
            count = dr_reg_subkeys(key, &subkeys);
            for (int k = 0; k < count; k++) if (atoi(subkeys[k]) >= n) n = atoi(subkeys[k]) + 1;
            if (count > 0) dr_reg_free_list(subkeys, count);
            snprintf(number, sizeof number, "%04d", n);
        }
        char driver[64], lower[512];
        snprintf(driver, sizeof driver, "%s\\%s", guid_text, number);
        snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Control\\Class\\%s", driver);
        snprintf(lower, sizeof lower, "%s", id);
        for (char *c = lower; *c; c++) *c = (char)tolower((unsigned char)*c);
        dr_reg_set_string(key, "DriverDesc", desc);
        dr_reg_set_string(key, "InfPath", published);
        dr_reg_set_string(key, "InfSection", section);
        dr_reg_set_string(key, "ProviderName", provider ? provider : "");
        dr_reg_set_string(key, "DriverVersion", comma ? comma : "");
        dr_reg_set_string(key, "DriverDate", date);
        dr_reg_set_string(key, "MatchingDeviceId", lower);
        /* The device: its Enum key and its record. */
        const char *values[][2] = { { "Driver", driver }, { "Service", service }, { "Class", cls }, { "ClassGUID", guid_text },
                                    { "DeviceDesc", desc }, { "Mfg", mfg } };
        snprintf(key, sizeof key, "HKLM\\SYSTEM\\CurrentControlSet\\Enum\\%s", dr_rec_get(dev, "InstanceId"));
        for (int k = 0; k < 6; k++) if (values[k][1]) dr_reg_set_string(key, values[k][0], values[k][1]);
        dr_rec_set(dev, "Driver", driver);
        if (service) dr_rec_set(dev, "Service", service);
        if (cls) dr_rec_set(dev, "Class", cls);
        dr_rec_set(dev, "ClassGuid", guid_text);
        dr_rec_set(dev, "Description", desc);
        dr_rec_set(dev, "Manufacturer", mfg);
        if (dr_device_problem(dev) != 0x16) { reboot |= boot && dr_device_started(dev); dr_rec_set(dev, "Problem", NULL); dr_rec_set(dev, "Started", NULL); }
        dr_devlog_section("Device Install (UpdateDriverForPlugAndPlayDevices)", dr_rec_get(dev, "InstanceId"), published);
        updated++;
    }
    if (updated) dr_devices_save();
    dr_unlock();
    if (!error && !updated) error = !matching ? ERROR_NO_SUCH_DEVINST : !section ? ERROR_NO_COMPAT_DRIVERS : ERROR_NO_MORE_ITEMS;
    if (updated && rebootRequired) *rebootRequired = reboot;
done:
    inf_free(&inf);
    free(id); free(path); free(desc); free(section); free(mfg); free(published); free(service);
    free(driver_ver); free(guid); free(cls); free(provider);
    dr_set_error(error);
    return error == ERROR_SUCCESS;
}

DR_EXPORT BOOL DiShowUpdateDevice(void *hwndParent, void *deviceInfoSet, void *deviceInfoData, uint32_t flags, BOOL *needReboot)
{
    (void)hwndParent; (void)deviceInfoSet; (void)deviceInfoData; (void)flags;
    if (needReboot) *needReboot = FALSE;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL InstallDevInst(void *hwndParent, const WCHAR *deviceInstanceId, BOOL updateDriver, uint32_t *reboot)
{
    (void)hwndParent; (void)deviceInstanceId; (void)updateDriver;
    if (reboot) *reboot = 0;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL InstallNewDevice(void *hwndParent, const DR_GUID *classGuid, uint32_t *reboot)
{
    (void)hwndParent; (void)classGuid;
    if (reboot) *reboot = 0;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}
