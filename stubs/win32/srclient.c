/*
 * srclient.c - stand-in for the Windows DLL srclient.dll (the System Restore client, built as libsrclient.so).
 *
 * The restore points are the lines of the file named by DR_RESTORE_POINTS_FILE, which the WMI stand-in's
 * SystemRestore class lists (stubs/System.Management); nothing of this machine is saved or restored:
 *     <sequence number> TAB <restore point type> TAB <event type> TAB <creation time, UTC, WMI's
 *     yyyymmddHHMMSS.ffffff+000> TAB <description>
 *   SRSetRestorePointW  a begin event (BEGIN_SYSTEM_CHANGE, BEGIN_NESTED_SYSTEM_CHANGE) adds a point with the next
 *                       sequence number; an end event (END_SYSTEM_CHANGE, END_NESTED_SYSTEM_CHANGE) ends the point
 *                       of the given number (ERROR_INVALID_DATA when there is none)
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define BEGIN_SYSTEM_CHANGE 100
#define END_SYSTEM_CHANGE 101
#define BEGIN_NESTED_SYSTEM_CHANGE 102
#define END_NESTED_SYSTEM_CHANGE 103

#pragma pack(push, 1)
typedef struct {
    int32_t EventType, RestorePtType;
    int64_t llSequenceNumber;
    WCHAR szDescription[256];
} RESTOREPOINTINFOW;

typedef struct {
    uint32_t nStatus;
    int64_t llSequenceNumber;
} STATEMGRSTATUS;
#pragma pack(pop)

/* The highest sequence number of the file (0: none), and whether `wanted` is one of its points. */
static int64_t last_point(FILE *f, int64_t wanted, int *found)
{
    char line[2048];
    int64_t last = 0;
    *found = 0;
    while (f && fgets(line, sizeof line, f)) {
        int64_t n = strtoll(line, NULL, 10);
        if (n > last) last = n;
        if (n == wanted) *found = 1;
    }
    return last;
}

static BOOL fail(STATEMGRSTATUS *status, int error)
{
    if (status) status->nStatus = (uint32_t)error;
    dr_set_error(error);
    return FALSE;
}

DR_EXPORT BOOL SRSetRestorePointW(const RESTOREPOINTINFOW *info, STATEMGRSTATUS *status)
{
    const char *path = getenv("DR_RESTORE_POINTS_FILE");
    if (!info || !status) return fail(status, ERROR_INVALID_PARAMETER);
    if (!path || !*path) return fail(status, ERROR_ACCESS_DENIED);
    int begin = info->EventType == BEGIN_SYSTEM_CHANGE || info->EventType == BEGIN_NESTED_SYSTEM_CHANGE;
    if (!begin && info->EventType != END_SYSTEM_CHANGE && info->EventType != END_NESTED_SYSTEM_CHANGE)
        return fail(status, ERROR_INVALID_DATA);

    dr_lock();
    int found;
    FILE *f = fopen(path, "r");
    int64_t last = last_point(f, info->llSequenceNumber, &found);
    if (f) fclose(f);
    if (!begin) {
        dr_unlock();
        if (!found) return fail(status, ERROR_INVALID_DATA);
        status->llSequenceNumber = info->llSequenceNumber;
    } else {
        WCHAR text[257];
        memcpy(text, info->szDescription, sizeof info->szDescription);
        text[256] = 0;
        char *description = dr_u16_to_utf8(text);
        for (char *c = description; *c; c++)
            if (*c == '\t' || *c == '\r' || *c == '\n') *c = ' ';
        char stamp[32];
        time_t now = time(NULL);
        strftime(stamp, sizeof stamp, "%Y%m%d%H%M%S.000000+000", gmtime(&now));
        f = fopen(path, "a");
        if (f) {
            fprintf(f, "%lld\t%d\t%d\t%s\t%s\n", (long long)(last + 1), info->RestorePtType, info->EventType, stamp, description);
            fclose(f);
        }
        free(description);
        dr_unlock();
        if (!f) return fail(status, ERROR_ACCESS_DENIED);
        status->llSequenceNumber = last + 1;
    }
    status->nStatus = ERROR_SUCCESS;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}
