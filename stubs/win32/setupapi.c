/*
 * setupapi.c - stand-in for the Windows DLL setupapi.dll (built as libsetupapi.so).
 *
 * Under Mono on Linux there is no setupapi.dll. This library gives the entry points that the
 * program calls, with the Windows signatures (W entry points take UTF-16 strings), working on the
 * device set of drstate (the file named by DR_DEVICES_FILE):
 *   device information sets (SetupDiGetClassDevs(Ex)W, SetupDiEnumDeviceInfo,
 *   SetupDiDestroyDeviceInfoList), device properties (SetupDiGetDeviceRegistryPropertyW,
 *   SetupDiGetDeviceInstanceIdW), classes (SetupDiGetClassDescription(Ex)W, SetupDiGetINFClassW,
 *   SetupDiLoadClassIcon), the hardware profile name (SetupDiGetHwProfileFriendlyNameExW) and
 *   the class installer (SetupDiSetClassInstallParamsW, SetupDiCallClassInstaller with DIF_REMOVE
 *   and DIF_PROPERTYCHANGE, SetupDiGetDeviceInstallParamsW).
 */
#define _GNU_SOURCE
#include "drstate.h"
#include "inf.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* SP_DEVINFO_DATA as Windows lays it out. */
typedef struct {
    uint32_t cbSize;
    DR_GUID ClassGuid;
    uint32_t DevInst;
    uintptr_t Reserved;
} SP_DEVINFO_DATA;

/* SP_CLASSINSTALL_HEADER and SP_PROPCHANGE_PARAMS */
typedef struct { uint32_t cbSize; uint32_t InstallFunction; } SP_CLASSINSTALL_HEADER;
typedef struct { SP_CLASSINSTALL_HEADER Header; uint32_t StateChange; uint32_t Scope; uint32_t HwProfile; } SP_PROPCHANGE_PARAMS;

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

#define DIGCF_DEFAULT 0x01
#define DIGCF_PRESENT 0x02
#define DIGCF_ALLCLASSES 0x04
#define DIGCF_PROFILE 0x08
#define DIGCF_DEVICEINTERFACE 0x10

#define DIF_REMOVE 0x05
#define DIF_PROPERTYCHANGE 0x12

#define DICS_ENABLE 1
#define DICS_DISABLE 2
#define DICS_PROPCHANGE 3
#define DICS_START 4
#define DICS_STOP 5

#define CM_PROB_DISABLED 0x16

#define REG_SZ 1
#define REG_BINARY 3
#define REG_DWORD 4
#define REG_MULTI_SZ 7

/* A device information set: the devices it held when it was built, and the class install
   parameters set for it or for one of its devices. */
typedef struct {
    unsigned devinst;
    int has_params;
    SP_PROPCHANGE_PARAMS params;
} set_elem;

typedef struct {
    int count, cap;
    set_elem *elems;
    int has_params;
    SP_PROPCHANGE_PARAMS params;
} devset;

static devset *get_set(void *h)
{
    devset *s = dr_handle_get((uintptr_t)h, DR_H_DEVSET);
    if (!s) dr_set_error(ERROR_INVALID_HANDLE);
    return s;
}

static void set_add(devset *s, unsigned devinst)
{
    for (int i = 0; i < s->count; i++)
        if (s->elems[i].devinst == devinst) return;
    if (s->count == s->cap) {
        s->cap = s->cap ? s->cap * 2 : 32;
        s->elems = realloc(s->elems, (size_t)s->cap * sizeof *s->elems);
    }
    memset(&s->elems[s->count], 0, sizeof s->elems[0]);
    s->elems[s->count++].devinst = devinst;
}

/* Checks an SP_DEVINFO_DATA from the caller and finds its element in the set. */
static set_elem *find_elem(devset *s, const SP_DEVINFO_DATA *d)
{
    if (!d || d->cbSize != sizeof(SP_DEVINFO_DATA)) { dr_set_error(ERROR_INVALID_USER_BUFFER); return NULL; }
    for (int i = 0; i < s->count; i++)
        if (s->elems[i].devinst == d->DevInst) return &s->elems[i];
    dr_set_error(ERROR_NO_SUCH_DEVINST);
    return NULL;
}

/* Finds the device of an element; sets ERROR_NO_SUCH_DEVINST when it has been removed. */
static dr_record *elem_device(const set_elem *e)
{
    dr_record *dev = dr_device_by_devinst(e->devinst);
    if (!dev) dr_set_error(ERROR_NO_SUCH_DEVINST);
    return dev;
}

static int id_has_enumerator(const char *id, const char *enumerator)
{
    size_t n = strlen(enumerator);
    return strncasecmp(id, enumerator, n) == 0 && (id[n] == '\\' || id[n] == 0);
}

DR_EXPORT void *SetupDiGetClassDevsExW(const DR_GUID *classGuid, const WCHAR *enumerator, void *hwndParent,
                                       uint32_t flags, void *deviceInfoSet, const WCHAR *machineName, void *reserved)
{
    (void)hwndParent; (void)reserved;
    if (!dr_is_local_machine_u16(machineName)) { dr_set_error(ERROR_INVALID_MACHINENAME); return INVALID_HANDLE_VALUE; }
    if (!(flags & DIGCF_ALLCLASSES) && !classGuid) { dr_set_error(ERROR_INVALID_PARAMETER); return INVALID_HANDLE_VALUE; }

    dr_lock();
    devset *s;
    void *result;
    if (deviceInfoSet && deviceInfoSet != INVALID_HANDLE_VALUE) {
        if (!(s = get_set(deviceInfoSet))) { dr_unlock(); return INVALID_HANDLE_VALUE; }
        result = deviceInfoSet;
    } else {
        s = calloc(1, sizeof *s);
        result = (void *)dr_handle_new(DR_H_DEVSET, s);
    }
    char *enumr = dr_u16_to_utf8(enumerator);
    dr_devices_ensure();
    /* The devices here expose no device interfaces, so an interface set stays empty. */
    if (!(flags & DIGCF_DEVICEINTERFACE)) {
        for (int i = 0; i < dr_devices.count; i++) {
            dr_record *dev = dr_devices.records[i];
            DR_GUID g;
            if (strcasecmp(dev->section, "Device") != 0 || !dr_rec_get(dev, "InstanceId")) continue;
            if ((flags & DIGCF_PRESENT) && !dr_device_present(dev)) continue;
            dr_device_class_guid(dev, &g);
            if (!(flags & DIGCF_ALLCLASSES) && memcmp(&g, classGuid, sizeof g) != 0) continue;
            if (enumr && *enumr && !id_has_enumerator(dr_rec_get(dev, "InstanceId"), enumr)) continue;
            set_add(s, dr_device_devinst(dev));
        }
    }
    free(enumr);
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return result;
}

DR_EXPORT void *SetupDiGetClassDevsW(const DR_GUID *classGuid, const WCHAR *enumerator, void *hwndParent, uint32_t flags)
{
    return SetupDiGetClassDevsExW(classGuid, enumerator, hwndParent, flags, NULL, NULL, NULL);
}

DR_EXPORT BOOL SetupDiDestroyDeviceInfoList(void *deviceInfoSet)
{
    devset *s = dr_handle_close((uintptr_t)deviceInfoSet, DR_H_DEVSET);
    if (!s) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    free(s->elems);
    free(s);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL SetupDiEnumDeviceInfo(void *deviceInfoSet, uint32_t memberIndex, SP_DEVINFO_DATA *data)
{
    BOOL ok = FALSE;
    dr_lock();
    devset *s = get_set(deviceInfoSet);
    if (!s) goto out;
    if (!data || data->cbSize != sizeof(SP_DEVINFO_DATA)) { dr_set_error(ERROR_INVALID_USER_BUFFER); goto out; }
    if (memberIndex >= (uint32_t)s->count) { dr_set_error(ERROR_NO_MORE_ITEMS); goto out; }
    data->DevInst = s->elems[memberIndex].devinst;
    data->Reserved = 0;
    memset(&data->ClassGuid, 0, sizeof data->ClassGuid);
    dr_record *dev = dr_device_by_devinst(data->DevInst);
    if (dev) dr_device_class_guid(dev, &data->ClassGuid);
    dr_set_error(ERROR_SUCCESS);
    ok = TRUE;
out:
    dr_unlock();
    return ok;
}

/* ---- Device registry properties ---- */

#define SPDRP_DEVICEDESC 0x00
#define SPDRP_HARDWAREID 0x01
#define SPDRP_COMPATIBLEIDS 0x02
#define SPDRP_SERVICE 0x04
#define SPDRP_CLASS 0x07
#define SPDRP_CLASSGUID 0x08
#define SPDRP_DRIVER 0x09
#define SPDRP_CONFIGFLAGS 0x0A
#define SPDRP_MFG 0x0B
#define SPDRP_FRIENDLYNAME 0x0C
#define SPDRP_LOCATION_INFORMATION 0x0D
#define SPDRP_PHYSICAL_DEVICE_OBJECT_NAME 0x0E
#define SPDRP_CAPABILITIES 0x0F
#define SPDRP_UPPERFILTERS 0x11
#define SPDRP_LOWERFILTERS 0x12
#define SPDRP_BUSTYPEGUID 0x13
#define SPDRP_ENUMERATOR_NAME 0x16
#define SPDRP_CHARACTERISTICS 0x1B
#define SPDRP_ADDRESS 0x1C
#define SPDRP_DEVICE_POWER_DATA 0x1E
#define SPDRP_REMOVAL_POLICY 0x1F
#define SPDRP_REMOVAL_POLICY_HW_DEFAULT 0x20
#define SPDRP_INSTALL_STATE 0x22

#define CONFIGFLAG_DISABLED 0x00000001
#define CM_DEVCAP_EJECTSUPPORTED 0x00000002
#define CM_DEVCAP_REMOVABLE 0x00000004
#define CM_DEVCAP_SURPRISEREMOVALOK 0x00000080
#define CM_REMOVAL_POLICY_EXPECT_NO_REMOVAL 1
#define CM_REMOVAL_POLICY_EXPECT_SURPRISE_REMOVAL 3
#define CM_INSTALL_STATE_INSTALLED 0
#define CM_INSTALL_STATE_NEEDS_REINSTALL 1

typedef struct { uint32_t type; uint32_t size; uint8_t *data; } prop_value;

static int prop_string(prop_value *v, const char *text)
{
    if (!text || !*text) return 0;
    size_t units = dr_utf8_u16len(text) + 1;
    v->type = REG_SZ;
    v->size = (uint32_t)(units * 2);
    v->data = malloc(v->size);
    dr_utf8_to_u16(text, (WCHAR *)v->data, units);
    return 1;
}

/* A ';'-separated list from the file becomes a REG_MULTI_SZ. */
static int prop_multi(prop_value *v, const char *list)
{
    if (!list || !*list) return 0;
    size_t units = dr_utf8_u16len(list) + 2;
    WCHAR *w = malloc(units * 2), *p = w;
    char *copy = strdup(list), *save = NULL;
    for (char *t = strtok_r(copy, ";", &save); t; t = strtok_r(NULL, ";", &save)) {
        while (isspace((unsigned char)*t)) t++;
        char *e = t + strlen(t);
        while (e > t && isspace((unsigned char)e[-1])) *--e = 0;
        if (!*t) continue;
        p += dr_utf8_to_u16(t, p, units - (size_t)(p - w)) + 1;
    }
    *p++ = 0;
    free(copy);
    if (p - w == 1) { free(w); return 0; }
    v->type = REG_MULTI_SZ;
    v->size = (uint32_t)((p - w) * 2);
    v->data = (uint8_t *)w;
    return 1;
}

static int prop_dword(prop_value *v, uint32_t n)
{
    v->type = REG_DWORD;
    v->size = 4;
    v->data = malloc(4);
    memcpy(v->data, &n, 4);
    return 1;
}

/* CM_POWER_DATA: the device is in D0 while it runs, in D3 otherwise. */
static int prop_power(prop_value *v, const dr_record *dev)
{
    struct {
        uint32_t PD_Size, PD_MostRecentPowerState, PD_Capabilities, PD_D1Latency, PD_D2Latency, PD_D3Latency;
        uint32_t PD_PowerStateMapping[7];
        uint32_t PD_DeepestSystemWake;
    } pd;
    memset(&pd, 0, sizeof pd);
    pd.PD_Size = sizeof pd;
    pd.PD_MostRecentPowerState = dr_device_started(dev) ? 1 /* PowerDeviceD0 */ : 4 /* PowerDeviceD3 */;
    pd.PD_Capabilities = 0x01 /* PDCAP_D0_SUPPORTED */ | 0x08 /* PDCAP_D3_SUPPORTED */;
    pd.PD_PowerStateMapping[1] = 1;                  /* S0 -> D0 */
    for (int i = 2; i < 7; i++) pd.PD_PowerStateMapping[i] = 4; /* S1..S5 -> D3 */
    v->type = REG_BINARY;
    v->size = sizeof pd;
    v->data = malloc(sizeof pd);
    memcpy(v->data, &pd, sizeof pd);
    return 1;
}

static int device_property(const dr_record *dev, unsigned devinst, uint32_t property, prop_value *v)
{
    const char *id = dr_rec_get(dev, "InstanceId");
    char buf[64];
    DR_GUID g;
    switch (property) {
    case SPDRP_DEVICEDESC: return prop_string(v, dr_rec_get(dev, "Description"));
    case SPDRP_HARDWAREID: return prop_multi(v, dr_rec_get(dev, "HardwareIds"));
    case SPDRP_COMPATIBLEIDS: return prop_multi(v, dr_rec_get(dev, "CompatibleIds"));
    case SPDRP_SERVICE: return prop_string(v, dr_rec_get(dev, "Service"));
    case SPDRP_CLASS: return prop_string(v, dr_rec_get(dev, "Class"));
    case SPDRP_CLASSGUID:
        if (!dr_device_class_guid(dev, &g)) return 0;
        dr_guid_format(&g, buf);
        return prop_string(v, buf);
    case SPDRP_DRIVER: return prop_string(v, dr_rec_get(dev, "Driver"));
    case SPDRP_CONFIGFLAGS: return prop_dword(v, dr_device_problem(dev) == CM_PROB_DISABLED ? CONFIGFLAG_DISABLED : 0);
    case SPDRP_MFG: return prop_string(v, dr_rec_get(dev, "Manufacturer"));
    case SPDRP_FRIENDLYNAME: return prop_string(v, dr_rec_get(dev, "FriendlyName"));
    case SPDRP_LOCATION_INFORMATION: return prop_string(v, dr_rec_get(dev, "Location"));
    case SPDRP_PHYSICAL_DEVICE_OBJECT_NAME:
        /* Only a device that is there has a device object. */
        if (!dr_device_present(dev)) return 0;
        snprintf(buf, sizeof buf, "\\Device\\%08x", devinst);
        return prop_string(v, buf);
    case SPDRP_CAPABILITIES:
        return prop_dword(v, dr_device_removable(dev) ? (CM_DEVCAP_EJECTSUPPORTED | CM_DEVCAP_REMOVABLE | CM_DEVCAP_SURPRISEREMOVALOK) : 0);
    case SPDRP_UPPERFILTERS: return prop_multi(v, dr_rec_get(dev, "UpperFilters"));
    case SPDRP_LOWERFILTERS: return prop_multi(v, dr_rec_get(dev, "LowerFilters"));
    case SPDRP_BUSTYPEGUID:
        if (!dr_guid_parse(dr_rec_get(dev, "BusTypeGuid"), &g)) return 0;
        v->type = REG_BINARY;
        v->size = sizeof g;
        v->data = malloc(sizeof g);
        memcpy(v->data, &g, sizeof g);
        return 1;
    case SPDRP_ENUMERATOR_NAME: {
        const char *bs = strchr(id, '\\');
        size_t n = bs ? (size_t)(bs - id) : strlen(id);
        if (n >= sizeof buf) n = sizeof buf - 1;
        memcpy(buf, id, n);
        buf[n] = 0;
        return prop_string(v, buf);
    }
    case SPDRP_ADDRESS:
        if (!dr_rec_get(dev, "Address")) return 0;
        return prop_dword(v, (uint32_t)dr_rec_get_ulong(dev, "Address", 0));
    case SPDRP_DEVICE_POWER_DATA:
        if (!dr_device_present(dev)) return 0;
        return prop_power(v, dev);
    case SPDRP_REMOVAL_POLICY:
    case SPDRP_REMOVAL_POLICY_HW_DEFAULT:
        return prop_dword(v, dr_device_removable(dev) ? CM_REMOVAL_POLICY_EXPECT_SURPRISE_REMOVAL : CM_REMOVAL_POLICY_EXPECT_NO_REMOVAL);
    case SPDRP_INSTALL_STATE: {
        const char *drv = dr_rec_get(dev, "Driver");
        return prop_dword(v, drv && *drv ? CM_INSTALL_STATE_INSTALLED : CM_INSTALL_STATE_NEEDS_REINSTALL);
    }
    default:
        return 0;
    }
}

DR_EXPORT BOOL SetupDiGetDeviceRegistryPropertyW(void *deviceInfoSet, SP_DEVINFO_DATA *data, uint32_t property,
                                                uint32_t *propertyRegDataType, uint8_t *propertyBuffer,
                                                uint32_t propertyBufferSize, uint32_t *requiredSize)
{
    BOOL ok = FALSE;
    prop_value v = { 0, 0, NULL };
    dr_lock();
    devset *s = get_set(deviceInfoSet);
    set_elem *e = s ? find_elem(s, data) : NULL;
    dr_record *dev = e ? elem_device(e) : NULL;
    if (!dev) goto out;
    if (requiredSize) *requiredSize = 0;
    if (!device_property(dev, e->devinst, property, &v)) { dr_set_error(ERROR_INVALID_DATA); goto out; }
    if (propertyRegDataType) *propertyRegDataType = v.type;
    if (requiredSize) *requiredSize = v.size;
    if (!propertyBuffer || propertyBufferSize < v.size) { dr_set_error(ERROR_INSUFFICIENT_BUFFER); goto out; }
    memcpy(propertyBuffer, v.data, v.size);
    dr_set_error(ERROR_SUCCESS);
    ok = TRUE;
out:
    free(v.data);
    dr_unlock();
    return ok;
}

DR_EXPORT BOOL SetupDiGetDeviceInstanceIdW(void *deviceInfoSet, SP_DEVINFO_DATA *data, WCHAR *buffer,
                                          uint32_t bufferSize, uint32_t *requiredSize)
{
    BOOL ok = FALSE;
    dr_lock();
    devset *s = get_set(deviceInfoSet);
    set_elem *e = s ? find_elem(s, data) : NULL;
    dr_record *dev = e ? elem_device(e) : NULL;
    if (dev) ok = dr_copy_out_u16(dr_rec_get(dev, "InstanceId"), buffer, bufferSize, requiredSize);
    dr_unlock();
    return ok;
}

/* ---- Classes ---- */

/* The class every Windows system defines for devices of no other class. */
static const DR_GUID unknown_class = { 0x4d36e97e, 0xe325, 0x11ce, { 0xbf, 0xc1, 0x08, 0x00, 0x2b, 0xe1, 0x03, 0x18 } };

/* Class description: from the [Class] record, else the class name that devices of the class
   carry. Returns NULL for a class nobody defines. */
static const char *class_description(const DR_GUID *g)
{
    dr_record *c = dr_class_by_guid(g);
    const char *d = c ? dr_rec_get(c, "Description") : NULL;
    if (d && *d) return d;
    if (c && dr_rec_get(c, "Name")) return dr_rec_get(c, "Name");
    for (int i = 0; i < dr_devices.count; i++) {
        dr_record *dev = dr_devices.records[i];
        DR_GUID dg;
        if (strcasecmp(dev->section, "Device") == 0 && dr_device_class_guid(dev, &dg) && memcmp(&dg, g, sizeof dg) == 0 && dr_rec_get(dev, "Class"))
            return dr_rec_get(dev, "Class");
    }
    if (memcmp(g, &unknown_class, sizeof *g) == 0) return "Other devices";
    return NULL;
}

static const char *class_name(const DR_GUID *g)
{
    dr_record *c = dr_class_by_guid(g);
    if (c && dr_rec_get(c, "Name")) return dr_rec_get(c, "Name");
    for (int i = 0; i < dr_devices.count; i++) {
        dr_record *dev = dr_devices.records[i];
        DR_GUID dg;
        if (strcasecmp(dev->section, "Device") == 0 && dr_device_class_guid(dev, &dg) && memcmp(&dg, g, sizeof dg) == 0 && dr_rec_get(dev, "Class"))
            return dr_rec_get(dev, "Class");
    }
    if (memcmp(g, &unknown_class, sizeof *g) == 0) return "Unknown";
    return NULL;
}

DR_EXPORT BOOL SetupDiGetClassDescriptionExW(const DR_GUID *classGuid, WCHAR *classDescription, uint32_t classDescriptionSize,
                                            uint32_t *requiredSize, const WCHAR *machineName, void *reserved)
{
    (void)reserved;
    BOOL ok = FALSE;
    if (!classGuid) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    if (!dr_is_local_machine_u16(machineName)) { dr_set_error(ERROR_INVALID_MACHINENAME); return FALSE; }
    dr_lock();
    dr_devices_ensure();
    const char *d = class_description(classGuid);
    if (!d) dr_set_error(ERROR_INVALID_CLASS);
    else ok = dr_copy_out_u16(d, classDescription, classDescriptionSize, requiredSize);
    dr_unlock();
    return ok;
}

DR_EXPORT BOOL SetupDiGetClassDescriptionW(const DR_GUID *classGuid, WCHAR *classDescription, uint32_t classDescriptionSize, uint32_t *requiredSize)
{
    return SetupDiGetClassDescriptionExW(classGuid, classDescription, classDescriptionSize, requiredSize, NULL, NULL);
}

/* Reads a text file that may be UTF-16LE (with BOM) or 8-bit; returns UTF-8. */
static char *read_text_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    if (n < 0) { fclose(f); return NULL; }
    unsigned char *raw = malloc((size_t)n + 2);
    size_t got = fread(raw, 1, (size_t)n, f);
    fclose(f);
    raw[got] = 0;
    raw[got + 1] = 0;
    if (got >= 2 && raw[0] == 0xFF && raw[1] == 0xFE) {
        size_t units = (got - 2) / 2;
        WCHAR *w = malloc((units + 1) * 2);
        memcpy(w, raw + 2, units * 2);
        w[units] = 0;
        char *u = dr_u16_to_utf8(w);
        free(w);
        free(raw);
        return u;
    }
    return (char *)raw;
}

/* Value of key in [section] of an INF text (quotes removed), or NULL. */
static char *inf_value(const char *text, const char *section, const char *key)
{
    char *copy = strdup(text), *save = NULL, *result = NULL;
    int in = 0;
    for (char *line = strtok_r(copy, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save)) {
        char *semi = strchr(line, ';');
        if (semi) *semi = 0;
        while (isspace((unsigned char)*line)) line++;
        if (*line == '[') {
            char *e = strchr(line, ']');
            if (e) *e = 0;
            in = dr_strcaseeq(line + 1, section);
            continue;
        }
        char *eq = strchr(line, '=');
        if (!in || !eq) continue;
        char *k = line, *v = eq + 1, *ke = eq;
        while (ke > k && isspace((unsigned char)ke[-1])) ke--;
        *ke = 0;
        if (!dr_strcaseeq(k, key)) continue;
        while (isspace((unsigned char)*v)) v++;
        char *ve = v + strlen(v);
        while (ve > v && isspace((unsigned char)ve[-1])) *--ve = 0;
        if (*v == '"' && ve > v + 1 && ve[-1] == '"') { v++; ve[-1] = 0; }
        result = strdup(v);
        break;
    }
    free(copy);
    return result;
}

DR_EXPORT BOOL SetupDiGetINFClassW(const WCHAR *infName, DR_GUID *classGuid, WCHAR *className, uint32_t classNameSize, uint32_t *requiredSize)
{
    BOOL ok = FALSE;
    char *path = dr_u16_to_utf8(infName);
    if (!path || !*path) { free(path); dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    /* A bare file name is looked for in the INF folder of Windows (the DevicePath). */
    char *full = NULL;
    if (!strchr(path, '/') && (full = inf_dirid_folder("17", path, NULL))) { free(path); path = full; }
    char *text = read_text_file(path);
    free(path);
    if (!text) { dr_set_error(ERROR_FILE_NOT_FOUND); return FALSE; }
    char *cls = inf_value(text, "Version", "Class");
    char *guid = inf_value(text, "Version", "ClassGUID");
    free(text);
    DR_GUID g;
    memset(&g, 0, sizeof g);
    int has_guid = guid && dr_guid_parse(guid, &g);
    dr_lock();
    dr_devices_ensure();
    if (!cls && has_guid && class_name(&g)) cls = strdup(class_name(&g));
    dr_unlock();
    if (!cls && !has_guid) {
        dr_set_error(ERROR_INVALID_CLASS);
    } else {
        if (classGuid) *classGuid = g;
        ok = dr_copy_out_u16(cls ? cls : "", className, classNameSize, requiredSize);
    }
    free(cls);
    free(guid);
    return ok;
}

DR_EXPORT BOOL SetupDiLoadClassIcon(const DR_GUID *classGuid, void **largeIcon, int *miniIconIndex)
{
    (void)largeIcon; (void)miniIconIndex;
    /* The stand-in carries no icon resources. */
    dr_set_error(classGuid ? ERROR_RESOURCE_TYPE_NOT_FOUND : ERROR_INVALID_PARAMETER);
    return FALSE;
}

DR_EXPORT BOOL SetupDiGetHwProfileFriendlyNameExW(uint32_t hwProfile, WCHAR *friendlyName, uint32_t friendlyNameSize,
                                                 uint32_t *requiredSize, const WCHAR *machineName, void *reserved)
{
    (void)reserved;
    BOOL ok = FALSE;
    if (!dr_is_local_machine_u16(machineName)) { dr_set_error(ERROR_INVALID_MACHINENAME); return FALSE; }
    dr_lock();
    dr_devices_ensure();
    dr_record *found = NULL;
    for (int i = 0; i < dr_devices.count && !found; i++) {
        dr_record *r = dr_devices.records[i];
        /* Profile 0 is the current one, as in Windows. */
        if (strcasecmp(r->section, "HardwareProfile") == 0 &&
            (hwProfile == 0 ? dr_rec_get_bool(r, "Current", 0) : dr_rec_get_ulong(r, "Id", 0) == hwProfile))
            found = r;
    }
    if (!found || !dr_rec_get(found, "FriendlyName")) dr_set_error(ERROR_NO_MORE_ITEMS);
    else ok = dr_copy_out_u16(dr_rec_get(found, "FriendlyName"), friendlyName, friendlyNameSize, requiredSize);
    dr_unlock();
    return ok;
}

/* ---- Class installer ---- */

DR_EXPORT BOOL SetupDiSetClassInstallParamsW(void *deviceInfoSet, SP_DEVINFO_DATA *data, const SP_CLASSINSTALL_HEADER *params, uint32_t size)
{
    BOOL ok = FALSE;
    dr_lock();
    devset *s = get_set(deviceInfoSet);
    set_elem *e = NULL;
    if (!s) goto out;
    if (data && !(e = find_elem(s, data))) goto out;
    if (params) {
        if (params->cbSize != sizeof(SP_CLASSINSTALL_HEADER) || size < sizeof(SP_CLASSINSTALL_HEADER)) { dr_set_error(ERROR_INVALID_USER_BUFFER); goto out; }
        if (params->InstallFunction != DIF_PROPERTYCHANGE || size != sizeof(SP_PROPCHANGE_PARAMS)) { dr_set_error(ERROR_INVALID_PARAMETER); goto out; }
    }
    if (e) { e->has_params = params != NULL; if (params) memcpy(&e->params, params, sizeof e->params); }
    else { s->has_params = params != NULL; if (params) memcpy(&s->params, params, sizeof s->params); }
    dr_set_error(ERROR_SUCCESS);
    ok = TRUE;
out:
    dr_unlock();
    return ok;
}

/* DIF_PROPERTYCHANGE: enable, disable, start, stop or restart (property change) a device. */
static BOOL property_change(dr_record *dev, const SP_PROPCHANGE_PARAMS *p)
{
    char num[16];
    if (!dr_device_present(dev)) { dr_set_error(ERROR_NO_SUCH_DEVINST); return FALSE; }
    switch (p->StateChange) {
    case DICS_ENABLE:
        if (dr_device_problem(dev) == CM_PROB_DISABLED) dr_rec_set(dev, "Problem", NULL);
        dr_rec_set(dev, "Started", dr_device_problem(dev) == 0 ? "yes" : "no");
        break;
    case DICS_DISABLE:
        snprintf(num, sizeof num, "0x%02X", CM_PROB_DISABLED);
        dr_rec_set(dev, "Problem", num);
        dr_rec_set(dev, "Started", "no");
        break;
    case DICS_START:
        if (dr_device_problem(dev) == 0) dr_rec_set(dev, "Started", "yes");
        break;
    case DICS_STOP:
        dr_rec_set(dev, "Started", "no");
        break;
    case DICS_PROPCHANGE:
        /* A restart: the device is stopped and started again; a device with a problem stays as it is. */
        if (dr_device_problem(dev) == 0) dr_rec_set(dev, "Started", "yes");
        break;
    default:
        dr_set_error(ERROR_INVALID_PARAMETER);
        return FALSE;
    }
    if (dr_devices_save() != 0) return FALSE;
    static const char *const changes[] = { "", "Device Enable", "Device Disable", "Device Restart", "Device Start", "Device Stop" };
    dr_devlog_section(changes[p->StateChange], dr_rec_get(dev, "InstanceId"), "dvi: {DIF_PROPERTYCHANGE}");
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT BOOL SetupDiCallClassInstaller(uint32_t installFunction, void *deviceInfoSet, SP_DEVINFO_DATA *data)
{
    BOOL ok = FALSE;
    dr_lock();
    devset *s = get_set(deviceInfoSet);
    set_elem *e = s ? find_elem(s, data) : NULL;
    dr_record *dev = e ? elem_device(e) : NULL;
    if (!dev) goto out;
    switch (installFunction) {
    case DIF_REMOVE:
        ok = dr_device_remove(e->devinst) == 0;
        if (ok) dr_set_error(ERROR_SUCCESS);
        break;
    case DIF_PROPERTYCHANGE: {
        const SP_PROPCHANGE_PARAMS *p = e->has_params ? &e->params : s->has_params ? &s->params : NULL;
        if (!p) dr_set_error(ERROR_NO_CLASSINSTALL_PARAMS);
        else ok = property_change(dev, p);
        break;
    }
    default:
        /* No other installer function is carried out by the stand-in. */
        dr_set_error(ERROR_DI_DO_DEFAULT);
        break;
    }
out:
    dr_unlock();
    return ok;
}

DR_EXPORT BOOL SetupDiGetDeviceInstallParamsW(void *deviceInfoSet, SP_DEVINFO_DATA *data, uint8_t *params)
{
    BOOL ok = FALSE;
    dr_lock();
    devset *s = get_set(deviceInfoSet);
    if (!s) goto out;
    if (data && !find_elem(s, data)) goto out;
    uint32_t cb;
    if (!params) { dr_set_error(ERROR_INVALID_PARAMETER); goto out; }
    memcpy(&cb, params, 4);
    if (cb < 12) { dr_set_error(ERROR_INVALID_USER_BUFFER); goto out; }
    /* Changes take effect at once here, so neither DI_NEEDREBOOT nor DI_NEEDRESTART is set:
       Flags and FlagsEx are 0. */
    memset(params + 4, 0, 8);
    dr_set_error(ERROR_SUCCESS);
    ok = TRUE;
out:
    dr_unlock();
    return ok;
}

/* --- registry: InstallHinfSectionW --- */
/* InstallHinfSectionW("section mode path"): runs the install section of an INF file: its AddReg and DelReg
 * lines on Mono's registry folder (drstate dr_reg_*), its CopyFiles into the stand-in Windows folder
 * (SystemRoot; dirids 10 Windows, 11 System32, 12 System32\drivers, 17 INF, 01 the INF's folder).
 * %strings% come from [Strings]. HKR lines have no key here (no device) and are left out.
 * The INF reader (inf_read ... inf_free_fields, inf_expand, inf_dirid_folder) is exported for the newdev and
 * difxapi stand-ins. */

#include <sys/stat.h>
#include <unistd.h>

DR_EXPORT void inf_free(inf_file *inf)
{
    for (int i = 0; i < inf->count; i++) {
        for (int j = 0; j < inf->sections[i].count; j++) free(inf->sections[i].lines[j]);
        free(inf->sections[i].lines);
        free(inf->sections[i].name);
    }
    free(inf->sections);
}

/* Reads an INF (UTF-16 with BOM, or UTF-8/ANSI): sections and their lines, comments and continuations removed. */
DR_EXPORT int inf_read(const char *path, inf_file *inf)
{
    FILE *f = fopen(path, "rb");
    memset(inf, 0, sizeof *inf);
    if (!f) return -1;
    size_t cap = 4096, len = 0, n;
    char *raw = malloc(cap), *text;
    while ((n = fread(raw + len, 1, cap - len - 2, f)) > 0) { len += n; if (cap - len < 4) raw = realloc(raw, cap *= 2); }
    fclose(f);
    raw[len] = raw[len + 1] = 0;
    if (len >= 2 && (unsigned char)raw[0] == 0xFF && (unsigned char)raw[1] == 0xFE) text = dr_u16_to_utf8((WCHAR *)(raw + 2));
    else text = strdup(raw + (len >= 3 && memcmp(raw, "\xEF\xBB\xBF", 3) == 0 ? 3 : 0));
    free(raw);
    inf_section *cur = NULL;
    char *save = NULL, *pending = NULL;
    for (char *line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save)) {
        /* A ';' outside quotes starts a comment. */
        int quoted = 0;
        for (char *p = line; *p; p++) { if (*p == '"') quoted = !quoted; else if (*p == ';' && !quoted) { *p = 0; break; } }
        while (*line && isspace((unsigned char)*line)) line++;
        size_t l = strlen(line);
        while (l && isspace((unsigned char)line[l - 1])) line[--l] = 0;
        if (pending) { char *joined; if (asprintf(&joined, "%s%s", pending, line) < 0) break; free(pending); pending = joined; }
        else pending = strdup(line);
        l = strlen(pending);
        if (l && pending[l - 1] == '\\') { pending[l - 1] = 0; continue; }
        if (pending[0] == '[' && strchr(pending, ']')) {
            *strchr(pending, ']') = 0;
            inf->sections = realloc(inf->sections, (inf->count + 1) * sizeof(inf_section));
            cur = &inf->sections[inf->count++];
            cur->name = strdup(pending + 1);
            cur->count = 0;
            cur->lines = NULL;
        } else if (cur && pending[0]) {
            cur->lines = realloc(cur->lines, (cur->count + 1) * sizeof(char *));
            cur->lines[cur->count++] = pending;
            pending = NULL;
        }
        free(pending);
        pending = NULL;
    }
    free(pending);
    free(text);
    return 0;
}

DR_EXPORT inf_section *inf_section_find(inf_file *inf, const char *name)
{
    for (int i = 0; i < inf->count; i++)
        if (dr_strcaseeq(inf->sections[i].name, name)) return &inf->sections[i];
    return NULL;
}

/* The value of "key = value" in a line (after the key), or NULL when the line has another key. */
DR_EXPORT const char *inf_line_value(const char *line, const char *key)
{
    size_t l = strlen(key);
    if (strncasecmp(line, key, l) != 0) return NULL;
    line += l;
    while (isspace((unsigned char)*line)) line++;
    if (*line != '=') return NULL;
    line++;
    while (isspace((unsigned char)*line)) line++;
    return line;
}

/* Replaces %key% by its [Strings] value (%% is a '%'); malloc'd. */
DR_EXPORT char *inf_expand(inf_file *inf, const char *text)
{
    inf_section *strings = inf_section_find(inf, "Strings");
    size_t cap = strlen(text) + 64, n = 0;
    char *out = malloc(cap);
    for (const char *p = text; *p; ) {
        const char *end = *p == '%' ? strchr(p + 1, '%') : NULL, *add = p, *value = NULL;
        size_t addlen = 1;
        if (end == p + 1) { add = "%"; p += 2; }
        else if (end) {
            for (int i = 0; strings && i < strings->count && !value; i++) {
                char *key = strndup(p + 1, end - p - 1);
                value = inf_line_value(strings->lines[i], key);
                free(key);
            }
            if (value) { add = value; addlen = strlen(value); if (addlen >= 2 && value[0] == '"' && value[addlen - 1] == '"') { add++; addlen -= 2; } p = end + 1; }
            else { addlen = end + 1 - p; p = end + 1; }
        } else p++;
        while (n + addlen + 1 > cap) out = realloc(out, cap *= 2);
        memcpy(out + n, add, addlen);
        n += addlen;
    }
    out[n] = 0;
    return out;
}

/* Splits a line into its comma-separated fields (quotes removed, blanks trimmed). */
DR_EXPORT int inf_fields(inf_file *inf, const char *line, char ***fields)
{
    char *text = inf_expand(inf, line), *field = malloc(strlen(text) + 1);
    int count = 0, quoted = 0;
    size_t n = 0;
    *fields = NULL;
    for (char *p = text; ; p++) {
        if (*p == '"') { quoted = !quoted; continue; }
        if (!*p || (*p == ',' && !quoted)) {
            field[n] = 0;
            char *f = field;
            while (isspace((unsigned char)*f)) f++;
            size_t l = strlen(f);
            while (l && isspace((unsigned char)f[l - 1])) f[--l] = 0;
            *fields = realloc(*fields, (count + 1) * sizeof(char *));
            (*fields)[count++] = strdup(f);
            n = 0;
            if (!*p) break;
            continue;
        }
        field[n++] = *p;
    }
    free(field);
    free(text);
    return count;
}

DR_EXPORT void inf_free_fields(char **fields, int count)
{
    for (int i = 0; i < count; i++) free(fields[i]);
    free(fields);
}

/* "HKLM" and a sub key: the registry path (malloc'd), NULL for HKR and unknown roots. */
static char *inf_reg_key(const char *root, const char *subkey)
{
    static const char *const roots[][2] = { { "HKCR", "HKEY_CLASSES_ROOT" }, { "HKCU", "HKEY_CURRENT_USER" }, { "HKLM", "HKEY_LOCAL_MACHINE" }, { "HKU", "HKEY_USERS" } };
    for (size_t i = 0; i < sizeof roots / sizeof roots[0]; i++)
        if (dr_strcaseeq(root, roots[i][0])) {
            char *key;
            if (asprintf(&key, "%s%s%s", roots[i][1], *subkey ? "\\" : "", subkey) < 0) return NULL;
            return key;
        }
    return NULL;
}

#define FLG_ADDREG_BINVALUETYPE 0x00000001
#define FLG_ADDREG_NOCLOBBER 0x00000002
#define FLG_ADDREG_DELVAL 0x00000004
#define FLG_ADDREG_APPEND 0x00000008
#define FLG_ADDREG_KEYONLY 0x00000010
#define FLG_ADDREG_OVERWRITEONLY 0x00000020
#define FLG_ADDREG_TYPE_MULTI_SZ 0x00010000
#define FLG_ADDREG_TYPE_EXPAND_SZ 0x00020000
#define FLG_ADDREG_TYPE_DWORD 0x00010001
#define FLG_ADDREG_TYPE_MASK 0xFFFF0001u

/* One AddReg line: root, subkey, value name, flags, value... */
static void inf_add_reg(char **f, int n)
{
    char *key = n >= 1 ? inf_reg_key(f[0], n >= 2 ? f[1] : "") : NULL;
    if (!key) return;
    const char *name = n >= 3 ? f[2] : "";
    uint32_t flags = n >= 4 && f[3][0] ? (uint32_t)strtoul(f[3], NULL, 0) : 0;
    dr_reg_value *values;
    int count = dr_reg_values(key, &values), found = 0;
    for (int i = 0; i < count; i++) found |= dr_strcaseeq(values[i].name, name);
    if (count > 0) dr_reg_free_values(values, count);
    if (flags & FLG_ADDREG_DELVAL) { dr_reg_delete_value(key, name); free(key); return; }
    if ((flags & FLG_ADDREG_KEYONLY) || (n < 3)) { dr_reg_create_key(key); free(key); return; }
    if (((flags & FLG_ADDREG_NOCLOBBER) && found) || ((flags & FLG_ADDREG_OVERWRITEONLY) && !found)) { free(key); return; }
    uint32_t type = flags & FLG_ADDREG_TYPE_MASK;
    if (type == FLG_ADDREG_TYPE_DWORD) dr_reg_set_dword(key, name, n > 4 ? (uint32_t)strtoul(f[4], NULL, 0) : 0);
    else if (flags & FLG_ADDREG_BINVALUETYPE) {
        /* The data as bytes: REG_BINARY, or the type in the high word. */
        uint32_t regtype = type == FLG_ADDREG_BINVALUETYPE ? REG_BINARY : type >> 16;
        size_t size = n > 4 ? (size_t)(n - 4) : 0;
        uint8_t *bytes = malloc(size + 8);
        for (size_t i = 0; i < size; i++) bytes[i] = (uint8_t)strtoul(f[4 + i], NULL, 16);
        if (regtype == REG_DWORD && size >= 4) { uint32_t v; memcpy(&v, bytes, 4); dr_reg_set_dword(key, name, v); }
        else { char *b64 = dr_base64_encode(bytes, size); dr_reg_value v = { (char *)name, "bytearray", b64, strlen(b64) }; dr_reg_set_value(key, &v); free(b64); }
        free(bytes);
    } else if (type == FLG_ADDREG_TYPE_MULTI_SZ) {
        char **old = NULL;
        int nold = (flags & FLG_ADDREG_APPEND) ? dr_reg_get_multi(key, name, &old) : 0;
        if (nold < 0) nold = 0;
        const char **all = malloc((nold + n) * sizeof(char *));
        int nall = 0;
        for (int i = 0; i < nold; i++) all[nall++] = old[i];
        for (int i = 4; i < n; i++) {
            int dup = 0;
            for (int j = 0; j < nold; j++) dup |= dr_strcaseeq(old[j], f[i]);
            if (!dup) all[nall++] = f[i];
        }
        dr_reg_set_multi(key, name, all, nall);
        free(all);
        dr_reg_free_list(old, nold);
    } else if (type == FLG_ADDREG_TYPE_EXPAND_SZ) dr_reg_set_expand_string(key, name, n > 4 ? f[4] : "");
    else dr_reg_set_string(key, name, n > 4 ? f[4] : "");
    free(key);
}

/* One DelReg line: root, subkey, [value name]: without a value name the key goes with its sub keys. */
static void inf_del_reg(char **f, int n)
{
    char *key = n >= 2 ? inf_reg_key(f[0], f[1]) : NULL;
    if (!key) return;
    if (n >= 3) dr_reg_delete_value(key, f[2]);
    else dr_reg_delete_key(key);
    free(key);
}

/* The folder of a dirid (with a sub folder), malloc'd; NULL for a dirid without a folder here. */
DR_EXPORT char *inf_dirid_folder(const char *dirid, const char *subdir, const char *inf_folder)
{
    const char *root = getenv("SystemRoot");
    char *dir = NULL;
    if (!root) root = getenv("windir");
    switch (atoi(dirid)) {
    case 1: dir = strdup(inf_folder); break;
    case 10: if (root) dir = strdup(root); break;
    case 11: if (root && asprintf(&dir, "%s/System32", root) < 0) dir = NULL; break;
    case 12: if (root && asprintf(&dir, "%s/System32/drivers", root) < 0) dir = NULL; break;
    case 17: if (root && asprintf(&dir, "%s/INF", root) < 0) dir = NULL; break;
    }
    if (dir && subdir && *subdir) {
        char *full;
        if (asprintf(&full, "%s/%s", dir, subdir) < 0) full = NULL;
        free(dir);
        dir = full;
        for (char *p = dir; p && *p; p++) if (*p == '\\') *p = '/';
    }
    return dir;
}

static int inf_copy_file(const char *from, const char *folder, const char *name)
{
    char *to;
    int r = -1;
    if (asprintf(&to, "%s/%s", folder, name) < 0) return -1;
    for (char *p = (char *)folder + 1; *p; p++) if (*p == '/') { *p = 0; mkdir(folder, 0755); *p = '/'; }
    mkdir(folder, 0755);
    FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
    if (in && out) {
        char buf[8192];
        size_t n;
        r = 0;
        while ((n = fread(buf, 1, sizeof buf, in)) > 0) if (fwrite(buf, 1, n, out) != n) r = -1;
    }
    if (in) fclose(in);
    if (out && fclose(out) != 0) r = -1;
    free(to);
    return r;
}

/* A CopyFiles entry: a file section (lines "destination[,source]") or "@file". With removed, its copies are deleted
   instead, and removed gets the path of each. */
DR_EXPORT int inf_copy_files(inf_file *inf, const char *entry, const char *inf_folder, void (*removed)(const char *path))
{
    inf_section *dirs = inf_section_find(inf, "DestinationDirs");
    const char *dirline = NULL;
    for (int pass = 0; pass < 2 && !dirline; pass++)
        for (int i = 0; dirs && i < dirs->count && !dirline; i++)
            dirline = inf_line_value(dirs->lines[i], pass == 0 && entry[0] != '@' ? entry : "DefaultDestDir");
    char **d;
    int nd = inf_fields(inf, dirline ? dirline : "10", &d);
    char *folder = inf_dirid_folder(d[0], nd > 1 ? d[1] : NULL, inf_folder);
    inf_free_fields(d, nd);
    int error = ERROR_SUCCESS;
    if (!folder) return ERROR_INVALID_PARAMETER;
    inf_section *files = entry[0] == '@' ? NULL : inf_section_find(inf, entry);
    int lines = entry[0] == '@' ? 1 : files ? files->count : 0;
    for (int i = 0; i < lines; i++) {
        char **f;
        int n = inf_fields(inf, entry[0] == '@' ? entry + 1 : files->lines[i], &f);
        const char *dest = f[0], *source = n > 1 && f[1][0] ? f[1] : f[0];
        char *from;
        if (removed) { if (asprintf(&from, "%s/%s", folder, dest) >= 0) { if (unlink(from) == 0) removed(from); free(from); } }
        else if (asprintf(&from, "%s/%s", inf_folder, source) >= 0) {
            if (inf_copy_file(from, folder, dest) != 0) error = ERROR_FILE_NOT_FOUND;
            free(from);
        }
        inf_free_fields(f, n);
    }
    free(folder);
    return error;
}

DR_EXPORT void InstallHinfSectionW(void *hwnd, void *module, const WCHAR *commandLine, int32_t showCommand)
{
    (void)hwnd; (void)module; (void)showCommand;
    char *cmd = dr_u16_to_utf8(commandLine), *section, *path, *slash;
    if (!cmd) { dr_set_error(ERROR_INVALID_PARAMETER); return; }
    /* "section mode path": the path is the rest of the line. */
    section = cmd;
    char *space = strchr(cmd, ' ');
    path = space ? strchr(space + 1, ' ') : NULL;
    if (!space || !path) { free(cmd); dr_set_error(ERROR_INVALID_PARAMETER); return; }
    *space = 0;
    path++;
    if (!strchr(path, '/')) for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    inf_file inf;
    if (inf_read(path, &inf) != 0) { free(cmd); dr_set_error(ERROR_FILE_NOT_FOUND); return; }
    char *inf_folder = strdup(path);
    slash = strrchr(inf_folder, '/');
    if (slash) *slash = 0; else strcpy(inf_folder, ".");
    inf_section *install = inf_section_find(&inf, section);
    int error = install ? ERROR_SUCCESS : (int)0xE0000101 /* ERROR_SECTION_NOT_FOUND */;
    dr_lock();
    for (int i = 0; install && i < install->count; i++) {
        static const char *const directives[] = { "AddReg", "DelReg", "CopyFiles" };
        for (int d = 0; d < 3; d++) {
            const char *list = inf_line_value(install->lines[i], directives[d]);
            if (!list) continue;
            char **names;
            int nn = inf_fields(&inf, list, &names);
            for (int j = 0; j < nn; j++) {
                inf_section *lines = d < 2 ? inf_section_find(&inf, names[j]) : NULL;
                if (d == 2 && inf_copy_files(&inf, names[j], inf_folder, NULL) != ERROR_SUCCESS) error = ERROR_FILE_NOT_FOUND;
                for (int k = 0; lines && k < lines->count; k++) {
                    char **f;
                    int n = inf_fields(&inf, lines->lines[k], &f);
                    if (d == 0) inf_add_reg(f, n); else inf_del_reg(f, n);
                    inf_free_fields(f, n);
                }
            }
            inf_free_fields(names, nn);
        }
    }
    dr_unlock();
    inf_free(&inf);
    free(inf_folder);
    free(cmd);
    dr_set_error(error);
}

/* --- drvpkg: SetupPromptReboot --- */
/* Asks the user to restart Windows (the host's dialog): here the user keeps the machine running, so a restart is
   recommended, never carried out. With scanOnly and no file queue there is nothing to scan. */
#define SPFILEQ_REBOOT_RECOMMENDED 0x00000002
DR_EXPORT int32_t SetupPromptReboot(void *fileQueue, void *owner, BOOL scanOnly)
{
    (void)owner;
    if (fileQueue == NULL && scanOnly) { dr_set_error(ERROR_INVALID_PARAMETER); return -1; }
    dr_set_error(ERROR_SUCCESS);
    return SPFILEQ_REBOOT_RECOMMENDED;
}

/* --- drvpkg: VerifyCatalogFile --- */
/* Verifies a catalog file: a PKCS #7 SignedData (DER) whose content is a certificate trust list (szOID_CTL). One
   without signer is unsigned (TRUST_E_NOSIGNATURE); a signed one cannot reach a trusted root, as the stand-in host
   has no root certificate store (CERT_E_UNTRUSTEDROOT); anything else is no catalog (ERROR_INVALID_DATA). */
#define TRUST_E_NOSIGNATURE 0x800B0100u
#define CERT_E_UNTRUSTEDROOT 0x800B0109u

/* One DER element at p (before e): its tag and content length; the content, or NULL when it does not fit. */
static const uint8_t *der_element(const uint8_t *p, const uint8_t *e, uint8_t *tag, size_t *len)
{
    if (!p || e - p < 2) return NULL;
    *tag = *p++;
    size_t l = *p++;
    if (l & 0x80) {
        int n = l & 0x7F;
        if (n == 0 || n > 4 || e - p < n) return NULL;
        for (l = 0; n--; ) l = (l << 8) | *p++;
    }
    if ((size_t)(e - p) < l) return NULL;
    *len = l;
    return p;
}

DR_EXPORT uint32_t VerifyCatalogFile(const WCHAR *catalogFullPath)
{
    static const uint8_t signed_data[] = { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x07, 0x02 };
    static const uint8_t ctl[] = { 0x2B, 0x06, 0x01, 0x04, 0x01, 0x82, 0x37, 0x0A, 0x01 };
    char *path = dr_u16_to_utf8(catalogFullPath);
    FILE *f = path ? fopen(path, "rb") : NULL;
    free(path);
    if (!f) { dr_set_error(ERROR_FILE_NOT_FOUND); return ERROR_FILE_NOT_FOUND; }
    uint8_t *data = malloc(1 << 20), tag;
    size_t size = fread(data, 1, 1 << 20, f), len;
    fclose(f);
    uint32_t result = ERROR_INVALID_DATA;
    const uint8_t *e = data + size, *p = der_element(data, e, &tag, &len), *oid, *c, *end;
    uint8_t oid_tag;
    size_t oid_len;
    /* ContentInfo: the type signedData and [0] the SignedData. */
    if (p && tag == 0x30 && (oid = der_element(p, e, &oid_tag, &oid_len)) && oid_tag == 0x06 && oid_len == sizeof signed_data &&
        !memcmp(oid, signed_data, oid_len) && (p = der_element(oid + oid_len, e, &tag, &len)) && tag == 0xA0 &&
        (p = der_element(p, e, &tag, &len)) && tag == 0x30) {
        end = p + len;
        /* SignedData: version, digest algorithms, the content (a CTL), [0] certificates, [1] CRLs, signer infos. */
        c = der_element(p, end, &tag, &len);
        c = c ? der_element(c + len, end, &tag, &len) : NULL;
        c = c ? der_element(c + len, end, &tag, &len) : NULL;
        if (c && tag == 0x30 && (oid = der_element(c, c + len, &oid_tag, &oid_len)) && oid_tag == 0x06 && oid_len == sizeof ctl && !memcmp(oid, ctl, oid_len)) {
            for (p = c + len; (c = der_element(p, end, &tag, &len)) && (tag == 0xA0 || tag == 0xA1); p = c + len) ;
            if (c && tag == 0x31) result = len == 0 ? TRUST_E_NOSIGNATURE : CERT_E_UNTRUSTEDROOT;
        }
    }
    free(data);
    dr_set_error(result);
    return result;
}

/* --- registry: SetupGetInfDriverStoreLocationW --- */
/* The driver store copy of an INF of the INF folder (a bare name is looked for there): the INF with the same text in
   a package folder System32/DriverStore/FileRepository/<name>.inf_<arch>_<hash>/ of the stand-in Windows folder; an
   INF in the store is its own copy. None (a package that was not staged, or no store): ERROR_NOT_FOUND. */
#include <dirent.h>
#define ERROR_NOT_FOUND 1168
DR_EXPORT BOOL SetupGetInfDriverStoreLocationW(const WCHAR *fileName, void *alternatePlatformInfo, const WCHAR *localeName,
                                               WCHAR *returnBuffer, uint32_t returnBufferSize, uint32_t *requiredSize)
{
    (void)alternatePlatformInfo; (void)localeName;
    const char *root = getenv("SystemRoot");
    char *path = dr_u16_to_utf8(fileName), *full = NULL, *found = NULL, *text, store[4096];
    if (!path || !*path || !root) { free(path); dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    if (!strchr(path, '/') && (full = inf_dirid_folder("17", path, NULL))) { free(path); path = full; }
    if (!(text = read_text_file(path))) { free(path); dr_set_error(ERROR_FILE_NOT_FOUND); return FALSE; }
    snprintf(store, sizeof store, "%s/System32/DriverStore/FileRepository/", root);
    if (!strncasecmp(path, store, strlen(store))) found = strdup(path);
    DIR *d = found ? NULL : opendir(store);
    for (struct dirent *e; d && !found && (e = readdir(d)); ) {
        char *inf = strcasestr(e->d_name, ".inf_"), *copy, *other;
        if (!inf || asprintf(&copy, "%s%s/%.*s", store, e->d_name, (int)(inf + 4 - e->d_name), e->d_name) < 0) continue;
        if ((other = read_text_file(copy)) && !strcmp(other, text)) found = copy; else free(copy);
        free(other);
    }
    if (d) closedir(d);
    free(text);
    free(path);
    if (!found) { dr_set_error(ERROR_NOT_FOUND); return FALSE; }
    BOOL ok = dr_copy_out_u16(found, returnBuffer, returnBufferSize, requiredSize);
    free(found);
    return ok;
}

/* --- drvpkg: INF helpers shared with newdev and difxapi --- */
/* Whether two INFs hold the same text (UTF-16 with BOM or 8-bit). */
DR_EXPORT int inf_same_text(const char *a, const char *b)
{
    char *ta = read_text_file(a), *tb = ta ? read_text_file(b) : NULL;
    int same = tb && strcmp(ta, tb) == 0;
    free(ta);
    free(tb);
    return same;
}

/* The name of an INF's copy in the INF folder (malloc'd): its own when it lies there, else an oem<N>.inf with the same
   text; with copy, else a new copy as the lowest free oem<N>.inf. NULL when there is none. */
DR_EXPORT char *inf_published(const char *path, int copy)
{
    char *inf_dir = inf_dirid_folder("17", NULL, NULL), *name = NULL, *target, file[32];
    const char *slash = strrchr(path, '/');
    if (!inf_dir) return NULL;
    if (slash && (size_t)(slash - path) == strlen(inf_dir) && strncmp(path, inf_dir, slash - path) == 0) name = strdup(slash + 1);
    for (int n = 0; !name && n < 10000; n++) {
        snprintf(file, sizeof file, "oem%d.inf", n);
        if (asprintf(&target, "%s/%s", inf_dir, file) < 0) break;
        int exists = access(target, F_OK) == 0;
        if (exists && inf_same_text(path, target)) name = strdup(file);
        free(target);
        if (!exists && copy) { if (inf_copy_file(path, inf_dir, file) == 0) name = strdup(file); break; }
    }
    free(inf_dir);
    return name;
}
