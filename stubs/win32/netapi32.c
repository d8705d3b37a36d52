/*
 * netapi32.c - stand-in for the Windows DLL netapi32.dll (network management, built as libnetapi32.so).
 *
 * This machine (its host name, gethostname) is not joined to a domain: it is in the workgroup WORKGROUP,
 * as a Windows installation is by default, and it is the one server of that workgroup that the network
 * shows (no other machines are browsed, no address is used).
 *   NetWkstaGetInfo        level 102 of this machine (another machine: not found on the network)
 *   NetServerEnum          level 101: this machine, as a workstation and server of Windows 7 (NT 6.1), for
 *                          its workgroup (or no workgroup named)
 *   NetGetJoinInformation  the workgroup name, joined to a workgroup
 *   NetApiBufferFree       frees what these hand out
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <ctype.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define NERR_Success 0
#define ERROR_BAD_NETPATH 53
#define ERROR_INVALID_LEVEL 124
#define NERR_InvalidComputer 2351
#define PLATFORM_ID_NT 500
#define SV_TYPE_WORKSTATION 0x1u
#define SV_TYPE_SERVER 0x2u
#define SV_TYPE_NT 0x1000u
#define NetSetupWorkgroupName 2

static const char workgroup[] = "WORKGROUP";

typedef struct { uint32_t platform_id; WCHAR *name; uint32_t version_major, version_minor, type; WCHAR *comment; } SERVER_INFO_101;
typedef struct { uint32_t platform_id; WCHAR *computername, *langroup; uint32_t ver_major, ver_minor; WCHAR *lanroot; uint32_t logged_on_users; } WKSTA_INFO_102;

/* This machine's NetBIOS name: the host name up to its first dot, in capitals. */
static void machine_name(char *name, size_t size)
{
    if (gethostname(name, size) != 0) name[0] = 0;
    name[size - 1] = 0;
    for (char *p = name; *p; p++) { if (*p == '.') { *p = 0; break; } *p = (char)toupper((unsigned char)*p); }
}

/* A structure of size bytes followed by room for strings (freed with NetApiBufferFree). */
static uint8_t *buffer_for(size_t size, size_t text_units) { return calloc(1, size + text_units * sizeof(WCHAR)); }

static WCHAR *put_text(uint8_t **cursor, const char *text)
{
    WCHAR *w = (WCHAR *)*cursor;
    size_t units = dr_utf8_u16len(text) + 1;
    dr_utf8_to_u16(text, w, units);
    *cursor += units * sizeof(WCHAR);
    return w;
}

DR_EXPORT uint32_t NetWkstaGetInfo(const WCHAR *serverName, uint32_t level, uint8_t **buffer)
{
    char name[256];
    *buffer = NULL;
    if (!dr_is_local_machine_u16(serverName)) return ERROR_BAD_NETPATH;
    if (level != 102) return ERROR_INVALID_LEVEL;
    machine_name(name, sizeof name);
    WKSTA_INFO_102 *info = (WKSTA_INFO_102 *)buffer_for(sizeof *info, strlen(name) + sizeof workgroup + 2 + 64);
    uint8_t *cursor = (uint8_t *)(info + 1);
    info->platform_id = PLATFORM_ID_NT;
    info->computername = put_text(&cursor, name);
    info->langroup = put_text(&cursor, workgroup);
    info->ver_major = 6;
    info->ver_minor = 1;
    info->lanroot = put_text(&cursor, "");
    info->logged_on_users = 1;
    *buffer = (uint8_t *)info;
    return NERR_Success;
}

DR_EXPORT uint32_t NetServerEnum(const WCHAR *serverName, uint32_t level, uint8_t **buffer, uint32_t prefMaxLen, uint32_t *entriesRead,
                                 uint32_t *totalEntries, uint32_t serverType, const WCHAR *domain, uint32_t *resumeHandle)
{
    (void)prefMaxLen;
    char name[256], *group = dr_u16_to_utf8(domain);
    int listed = !group || !*group || dr_strcaseeq(group, workgroup);
    free(group);
    *buffer = NULL;
    *entriesRead = *totalEntries = 0;
    if (resumeHandle) *resumeHandle = 0;
    if (!dr_is_local_machine_u16(serverName)) return NERR_InvalidComputer;
    if (level != 101) return ERROR_INVALID_LEVEL;
    uint32_t type = SV_TYPE_WORKSTATION | SV_TYPE_SERVER | SV_TYPE_NT;
    listed = listed && (serverType & type);
    machine_name(name, sizeof name);
    SERVER_INFO_101 *info = (SERVER_INFO_101 *)buffer_for(sizeof *info, strlen(name) + 2);
    if (listed) {
        uint8_t *cursor = (uint8_t *)(info + 1);
        info->platform_id = PLATFORM_ID_NT;
        info->name = put_text(&cursor, name);
        info->version_major = 6;
        info->version_minor = 1;
        info->type = type;
        info->comment = put_text(&cursor, "");
        *entriesRead = *totalEntries = 1;
    }
    *buffer = (uint8_t *)info;
    return NERR_Success;
}

DR_EXPORT uint32_t NetGetJoinInformation(const WCHAR *server, WCHAR **nameBuffer, uint32_t *bufferType)
{
    *nameBuffer = NULL;
    if (!dr_is_local_machine_u16(server)) return ERROR_BAD_NETPATH;
    uint8_t *text = buffer_for(0, sizeof workgroup), *cursor = text;
    *nameBuffer = put_text(&cursor, workgroup);
    *bufferType = NetSetupWorkgroupName;
    return NERR_Success;
}

DR_EXPORT uint32_t NetApiBufferFree(void *buffer)
{
    free(buffer);
    return NERR_Success;
}
