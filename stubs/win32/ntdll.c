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
