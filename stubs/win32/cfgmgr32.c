/*
 * cfgmgr32.c - stand-in for the Windows DLL cfgmgr32.dll (built as libcfgmgr32.so).
 *
 * Configuration Manager calls over the device set of drstate (the file named by
 * DR_DEVICES_FILE): machine connections (CM_Connect_MachineW, CM_Disconnect_Machine), device node
 * status (CM_Get_DevNode_Status_Ex), locating a device node (CM_Locate_DevNodeW), a new scan
 * (CM_Reenumerate_DevNode reads the file again) and ejecting a device (CM_Request_Device_Eject_ExW:
 * a removable device leaves the present set).
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdlib.h>
#include <string.h>

#define CR_SUCCESS 0x00
#define CR_INVALID_POINTER 0x03
#define CR_INVALID_FLAG 0x04
#define CR_INVALID_DEVNODE 0x05
#define CR_NO_SUCH_DEVNODE 0x0D
#define CR_FAILURE 0x13
#define CR_REMOVE_VETOED 0x17
#define CR_INVALID_MACHINENAME 0x2F
#define CR_MACHINE_UNAVAILABLE 0x31

#define CM_LOCATE_DEVNODE_PHANTOM 0x1
#define CM_LOCATE_DEVNODE_BITS 0x7
#define PNP_VetoTypeUnknown 0
#define PNP_VetoIllegalDeviceRequest 8

#define DN_ROOT_ENUMERATED 0x00000001
#define DN_DRIVER_LOADED 0x00000002
#define DN_STARTED 0x00000008

/* A machine handle: NULL means the local machine, anything else must come from CM_Connect_Machine. */
static int machine_ok(void *hMachine)
{
    return hMachine == NULL || dr_handle_get((uintptr_t)hMachine, DR_H_MACHINE) != NULL;
}

DR_EXPORT uint32_t CM_Connect_MachineW(const WCHAR *uncServerName, void **phMachine)
{
    if (!phMachine) return CR_INVALID_POINTER;
    *phMachine = NULL;
    if (!dr_is_local_machine_u16(uncServerName)) {
        dr_set_error(RPC_S_SERVER_UNAVAILABLE);
        return CR_MACHINE_UNAVAILABLE;
    }
    *phMachine = (void *)dr_handle_new(DR_H_MACHINE, (void *)1);
    dr_set_error(ERROR_SUCCESS);
    return CR_SUCCESS;
}

DR_EXPORT uint32_t CM_Disconnect_Machine(void *hMachine)
{
    if (!dr_handle_close((uintptr_t)hMachine, DR_H_MACHINE)) {
        dr_set_error(ERROR_INVALID_HANDLE);
        return CR_INVALID_MACHINENAME;
    }
    dr_set_error(ERROR_SUCCESS);
    return CR_SUCCESS;
}

DR_EXPORT uint32_t CM_Get_DevNode_Status_Ex(uint32_t *pulStatus, uint32_t *pulProblemNumber, uint32_t dnDevInst, uint32_t ulFlags, void *hMachine)
{
    uint32_t cr = CR_SUCCESS;
    if (!pulStatus || !pulProblemNumber) return CR_INVALID_POINTER;
    *pulStatus = 0;
    *pulProblemNumber = 0;
    if (ulFlags != 0) return CR_INVALID_FLAG;
    if (!machine_ok(hMachine)) return CR_INVALID_MACHINENAME;
    dr_lock();
    if (dnDevInst == DR_ROOT_DEVINST) {
        *pulStatus = DN_ROOT_ENUMERATED | DN_DRIVER_LOADED | DN_STARTED;
    } else {
        dr_record *dev = dr_device_by_devinst(dnDevInst);
        /* A device that is not there (or no longer known) has no device node. */
        if (!dev || !dr_device_present(dev)) cr = CR_NO_SUCH_DEVNODE;
        else {
            *pulStatus = dr_device_status_flags(dev);
            *pulProblemNumber = dr_device_problem(dev);
        }
    }
    dr_unlock();
    return cr;
}

DR_EXPORT uint32_t CM_Locate_DevNodeW(uint32_t *pdnDevInst, const WCHAR *pDeviceID, uint32_t ulFlags)
{
    uint32_t cr = CR_SUCCESS;
    if (!pdnDevInst) return CR_INVALID_POINTER;
    *pdnDevInst = 0;
    if (ulFlags & ~CM_LOCATE_DEVNODE_BITS) return CR_INVALID_FLAG;
    char *id = dr_u16_to_utf8(pDeviceID);
    dr_lock();
    if (!id || !*id) {
        *pdnDevInst = DR_ROOT_DEVINST;
    } else {
        dr_record *dev = dr_device_by_id(id);
        if (!dev || (!dr_device_present(dev) && !(ulFlags & CM_LOCATE_DEVNODE_PHANTOM))) cr = CR_NO_SUCH_DEVNODE;
        else *pdnDevInst = dr_device_devinst(dev);
    }
    dr_unlock();
    free(id);
    return cr;
}

DR_EXPORT uint32_t CM_Reenumerate_DevNode(uint32_t dnDevInst, uint32_t ulFlags)
{
    (void)ulFlags;
    uint32_t cr = CR_SUCCESS;
    dr_lock();
    if (dnDevInst != DR_ROOT_DEVINST && !dr_device_by_devinst(dnDevInst)) cr = CR_INVALID_DEVNODE;
    /* A new scan finds what the device file holds now; a new device is installed (the installer log tells). */
    else {
        char **before = dr_devlog_device_ids();
        if (dr_devices_reload() != 0) cr = CR_FAILURE;
        dr_devlog_new_devices(before);
    }
    dr_unlock();
    return cr;
}

DR_EXPORT uint32_t CM_Request_Device_Eject_ExW(uint32_t dnDevInst, int32_t *pVetoType, WCHAR *pszVetoName, uint32_t ulNameLength,
                                              uint32_t ulFlags, void *hMachine)
{
    (void)ulFlags;
    uint32_t cr = CR_SUCCESS;
    if (pVetoType) *pVetoType = PNP_VetoTypeUnknown;
    if (pszVetoName && ulNameLength) pszVetoName[0] = 0;
    if (!machine_ok(hMachine)) return CR_INVALID_MACHINENAME;
    dr_lock();
    dr_record *dev = dr_device_by_devinst(dnDevInst);
    if (!dev || !dr_device_present(dev)) {
        cr = CR_NO_SUCH_DEVNODE;
    } else if (!dr_device_removable(dev)) {
        /* Only a removable device can be ejected; the device vetoes the request. */
        if (pVetoType) *pVetoType = PNP_VetoIllegalDeviceRequest;
        if (pszVetoName && ulNameLength) dr_utf8_to_u16(dr_rec_get(dev, "InstanceId"), pszVetoName, ulNameLength);
        cr = CR_REMOVE_VETOED;
    } else {
        dr_rec_set(dev, "Present", "no");
        dr_rec_set(dev, "Started", NULL);
        if (dr_devices_save() != 0) cr = CR_FAILURE;
        else dr_devlog_section("Device Eject", dr_rec_get(dev, "InstanceId"), "dvi: {CM_Request_Device_Eject}");
    }
    dr_unlock();
    return cr;
}

/* --- devviews: device node setup (reset) --- */
#define CM_SETUP_DEVNODE_READY 0x0
#define CM_SETUP_DEVNODE_RESET 0x4
#define CM_SETUP_BITS 0x7
#define CM_PROB_DISABLED 0x16

/* CM_SETUP_DEVNODE_READY and CM_SETUP_DEVNODE_RESET clear the problem of a present device and
   start it; a disabled device stays disabled (only enabling it starts it). The other setup
   actions leave the device as it is. */
DR_EXPORT uint32_t CM_Setup_DevNode(uint32_t dnDevInst, uint32_t ulFlags)
{
    uint32_t cr = CR_SUCCESS;
    if (ulFlags & ~CM_SETUP_BITS) return CR_INVALID_FLAG;
    dr_lock();
    dr_record *dev = dnDevInst == DR_ROOT_DEVINST ? NULL : dr_device_by_devinst(dnDevInst);
    if (dnDevInst == DR_ROOT_DEVINST) {
        /* The root device is always up. */
    } else if (!dev) {
        cr = CR_INVALID_DEVNODE;
    } else if (!dr_device_present(dev)) {
        cr = CR_NO_SUCH_DEVNODE;
    } else if ((ulFlags == CM_SETUP_DEVNODE_READY || ulFlags == CM_SETUP_DEVNODE_RESET) && dr_device_problem(dev) != CM_PROB_DISABLED) {
        dr_rec_set(dev, "Problem", NULL);
        dr_rec_set(dev, "Started", "yes");
        if (dr_devices_save() != 0) cr = CR_FAILURE;
        else dr_devlog_section("Device Reset", dr_rec_get(dev, "InstanceId"), "dvi: {CM_Setup_DevNode}");
    }
    dr_unlock();
    return cr;
}
