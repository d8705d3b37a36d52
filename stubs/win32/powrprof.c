/*
 * powrprof.c - stand-in for the Windows DLL powrprof.dll (power management, built as libpowrprof.so).
 *
 *   CallNtPowerInformation  SystemPowerCapabilities: the sleep states that Windows 7 reports on a desktop machine
 *                           with hibernation on (S3 standby, S4 hibernate with its file, S5 soft off; power and
 *                           sleep buttons, no lid, no batteries)
 *   SetSuspendState         sleep or hibernate: the request is recorded in the power requests file
 *                           (DR_POWER_REQUESTS_FILE), never carried out
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <string.h>

#define SYSTEM_POWER_CAPABILITIES_LEVEL 4
#define STATUS_SUCCESS 0u
#define STATUS_INVALID_PARAMETER 0xC000000Du
#define STATUS_BUFFER_TOO_SMALL 0xC0000023u
#define POWER_SYSTEM_SLEEPING3 4

typedef uint8_t BOOLEAN;

typedef struct { uint32_t Granularity, Capacity; } BATTERY_REPORTING_SCALE;

typedef struct {
    BOOLEAN PowerButtonPresent, SleepButtonPresent, LidPresent, SystemS1, SystemS2, SystemS3, SystemS4, SystemS5,
            HiberFilePresent, FullWake, VideoDimPresent, ApmPresent, UpsPresent, ThermalControl, ProcessorThrottle;
    uint8_t ProcessorMinThrottle, ProcessorMaxThrottle;
    BOOLEAN FastSystemS4;
    uint8_t spare2[3];
    BOOLEAN DiskSpinDown;
    uint8_t spare3[8];
    BOOLEAN SystemBatteriesPresent, BatteriesAreShortTerm;
    BATTERY_REPORTING_SCALE BatteryScale[3];
    int32_t AcOnLineWake, SoftLidWake, RtcWake, MinDeviceWakeState, DefaultLowLatencyWake;
} SYSTEM_POWER_CAPABILITIES;

DR_EXPORT uint32_t CallNtPowerInformation(int32_t level, void *inBuf, uint32_t inLen, void *outBuf, uint32_t outLen)
{
    (void)inLen;
    if (level != SYSTEM_POWER_CAPABILITIES_LEVEL || inBuf) return STATUS_INVALID_PARAMETER;
    if (!outBuf || outLen < sizeof(SYSTEM_POWER_CAPABILITIES)) return STATUS_BUFFER_TOO_SMALL;
    SYSTEM_POWER_CAPABILITIES caps;
    memset(&caps, 0, sizeof caps);
    caps.PowerButtonPresent = caps.SleepButtonPresent = 1;
    caps.SystemS3 = caps.SystemS4 = caps.SystemS5 = caps.HiberFilePresent = 1;
    caps.ProcessorMaxThrottle = 100;
    caps.RtcWake = caps.MinDeviceWakeState = POWER_SYSTEM_SLEEPING3;
    memcpy(outBuf, &caps, sizeof caps);
    return STATUS_SUCCESS;
}

DR_EXPORT BOOLEAN SetSuspendState(BOOLEAN hibernate, BOOLEAN forceCritical, BOOLEAN disableWakeEvent)
{
    return (BOOLEAN)dr_power_request("SetSuspendState", "%s (force critical %d, wake events %s)", hibernate ? "Hibernate" : "Standby",
                                     forceCritical != 0, disableWakeEvent ? "off" : "on");
}
