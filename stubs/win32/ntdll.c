/*
 * ntdll.c - stand-in for the Windows DLL ntdll.dll (built as libntdll.so).
 *
 * RtlQueryElevationFlags: the user account control state. This system has no user account
 * control, so no elevation flag is set.
 * RtlAdjustPrivilege: enables or disables a privilege of the process token. The token is the
 * process's user: root (uid 0) holds every well-known privilege, as the system account does; any
 * other user holds those of a standard user (change notify, shutdown, undock, increase working
 * set, time zone). All start disabled but change notify; threads have no tokens of their own.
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
