/*
 * devmgr.c - stand-in for the Windows DLL devmgr.dll (built as libdevmgr.so).
 *
 * DeviceProblemTextW: the text that describes a device's problem code (CM_PROB_*), as a device
 * manager shows it. A device without a problem that is not there gets the text of
 * CM_PROB_PHANTOM, as a device manager shows for such devices.
 */
#include "drstate.h"

#include <stdio.h>
#include <string.h>

#define CM_PROB_PHANTOM 0x2D

static const char *const problem_texts[] = {
    /* 0x00 */ "This device is working properly.",
    /* 0x01 */ "This device is not configured correctly.",
    /* 0x02 */ "The device loader failed for this device.",
    /* 0x03 */ "The driver for this device might be damaged, or the system may be running low on memory.",
    /* 0x04 */ "A registry entry of this device has the wrong type.",
    /* 0x05 */ "The driver for this device needs a resource that the system cannot manage.",
    /* 0x06 */ "The boot configuration of this device conflicts with other devices.",
    /* 0x07 */ "A filter driver of this device failed.",
    /* 0x08 */ "The device loader for this device could not be found.",
    /* 0x09 */ "The resources this device reports are not valid.",
    /* 0x0A */ "This device cannot start.",
    /* 0x0B */ "This device failed.",
    /* 0x0C */ "This device cannot find enough free resources that it can use.",
    /* 0x0D */ "This device could not be verified.",
    /* 0x0E */ "This device cannot work properly until the computer is restarted.",
    /* 0x0F */ "This device is being enumerated again.",
    /* 0x10 */ "The system does not know all resources this device uses.",
    /* 0x11 */ "This device asks for a resource type that is not known.",
    /* 0x12 */ "The drivers for this device need to be installed again.",
    /* 0x13 */ "The configuration of this device in the registry is incomplete or damaged.",
    /* 0x14 */ "The virtual device loader failed for this device.",
    /* 0x15 */ "The system is removing this device.",
    /* 0x16 */ "This device is disabled.",
    /* 0x17 */ "The device loader for this device is not ready.",
    /* 0x18 */ "This device is not present, is not working properly, or does not have all its drivers installed.",
    /* 0x19 */ "This device has been moved.",
    /* 0x1A */ "This device is not ready yet.",
    /* 0x1B */ "No valid resource configuration was found for this device.",
    /* 0x1C */ "The drivers for this device are not installed.",
    /* 0x1D */ "This device is disabled because the firmware did not give it the resources it needs.",
    /* 0x1E */ "This device uses an interrupt that another device uses and cannot share.",
    /* 0x1F */ "This device is not working properly because the system cannot load its drivers.",
    /* 0x20 */ "The driver service for this device has been disabled.",
    /* 0x21 */ "The system cannot determine which resources this device needs.",
    /* 0x22 */ "The system cannot determine the settings of this device.",
    /* 0x23 */ "The firmware does not have enough information to configure this device.",
    /* 0x24 */ "This device requests an interrupt that cannot be translated.",
    /* 0x25 */ "The driver of this device returned a failure when it was started.",
    /* 0x26 */ "The driver of this device cannot be loaded because an earlier instance is still loaded.",
    /* 0x27 */ "The driver of this device is missing or damaged.",
    /* 0x28 */ "The service key of this device's driver in the registry is missing or wrong.",
    /* 0x29 */ "The driver was loaded, but the hardware device cannot be found.",
    /* 0x2A */ "A duplicate of this device is already running in the system.",
    /* 0x2B */ "The system stopped this device because it reported problems.",
    /* 0x2C */ "An application or service has shut down this device.",
    /* 0x2D */ "Currently, this hardware device is not connected to the computer.",
    /* 0x2E */ "The system cannot reach this device because it is shutting down.",
    /* 0x2F */ "This device has been prepared for removal and can be unplugged now.",
    /* 0x30 */ "The driver of this device has been blocked from starting.",
    /* 0x31 */ "The system cannot start new devices because the system hive is too large.",
    /* 0x32 */ "The system cannot apply all properties to this device.",
    /* 0x33 */ "This device is waiting on another device to start.",
    /* 0x34 */ "The system cannot verify the digital signature of the drivers of this device.",
    /* 0x35 */ "This device has been reserved for use by the kernel debugger.",
    /* 0x36 */ "This device has failed and is being reset.",
    /* 0x37 */ "This device cannot start while the console is locked.",
    /* 0x38 */ "The system is still setting up the class configuration of this device.",
};

/* Returns the length of the text in characters (without the terminator); copies as much as fits
   into buffer (bufferSize characters with the terminator). */
DR_EXPORT uint32_t DeviceProblemTextW(void *hMachine, uint32_t devNode, uint32_t problemNumber, WCHAR *buffer, uint32_t bufferSize)
{
    (void)hMachine;
    char text[256];
    if (problemNumber == 0 && devNode) {
        dr_lock();
        dr_record *dev = dr_device_by_devinst(devNode);
        if (dev && !dr_device_present(dev)) problemNumber = CM_PROB_PHANTOM;
        dr_unlock();
    }
    if (problemNumber == 0)
        snprintf(text, sizeof text, "%s", problem_texts[0]);
    else if (problemNumber < sizeof problem_texts / sizeof problem_texts[0])
        snprintf(text, sizeof text, "%s (Code %u)", problem_texts[problemNumber], problemNumber);
    else
        snprintf(text, sizeof text, "This device has a problem that is not known. (Code %u)", problemNumber);
    if (buffer && bufferSize) dr_utf8_to_u16(text, buffer, bufferSize);
    dr_set_error(ERROR_SUCCESS);
    return (uint32_t)dr_utf8_u16len(text);
}

/* --- devviews: the device manager's property sheets and troubleshooter --- */
/* The device's property sheets and its troubleshooting wizard are Windows' own dialogs, the host's UI: the
   calls accept the device named on the command line ("/MachineName \\name /DeviceID id") or in the
   arguments and change nothing. */
DR_EXPORT void DeviceProperties_RunDLLW(void *hwndStub, void *hAppInstance, const WCHAR *commandLine, int nCmdShow)
{
    (void)hwndStub; (void)hAppInstance; (void)commandLine; (void)nCmdShow;
    dr_set_error(ERROR_SUCCESS);
}

/* Returns 0: the sheet was closed without a change. */
DR_EXPORT int32_t DeviceAdvancedPropertiesW(void *hwndParent, const WCHAR *machineName, const WCHAR *deviceId)
{
    (void)hwndParent; (void)machineName; (void)deviceId;
    dr_set_error(ERROR_SUCCESS);
    return 0;
}

DR_EXPORT void DeviceProblenWizard_RunDLLW(void *hwndStub, void *hAppInstance, const WCHAR *commandLine, int nCmdShow)
{
    (void)hwndStub; (void)hAppInstance; (void)commandLine; (void)nCmdShow;
    dr_set_error(ERROR_SUCCESS);
}
