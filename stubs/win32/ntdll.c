/*
 * ntdll.c - stand-in for the Windows DLL ntdll.dll (built as libntdll.so).
 *
 * RtlQueryElevationFlags: the user account control state. This system has no user account
 * control, so no elevation flag is set.
 */
#include "drstate.h"

#define STATUS_SUCCESS 0x00000000u
#define STATUS_INVALID_PARAMETER 0xC000000Du

DR_EXPORT uint32_t RtlQueryElevationFlags(uint32_t *flags)
{
    if (!flags) return STATUS_INVALID_PARAMETER;
    *flags = 0;
    return STATUS_SUCCESS;
}
