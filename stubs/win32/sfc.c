/*
 * sfc.c - stand-in for the Windows DLL sfc.dll (Windows File / Resource Protection, built as libsfc.so).
 *
 * The protected files of the stand-in Windows folder are a plain list, System32/sfcfiles.txt in the folder
 * named by SystemRoot (or windir): one file a line, as Windows names them ("%SystemRoot%\System32\...";
 * '#' starts a comment line).
 *   SfcIsFileProtected      whether a file is on the list (the names compared with SystemRoot and windir
 *                           expanded, '\' and '/' alike, letter case ignored)
 *   SfcGetNextProtectedFile the list, one file a call, as the list names them
 *   SfcIsKeyProtected       whether a registry key is on the list of protected keys, System32/sfckeys.txt
 *                           ("HKEY_LOCAL_MACHINE\SYSTEM\...", letter case ignored; the key's view does not matter)
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define ERROR_NO_MORE_FILES 18
#define MAX_PATH 260

typedef struct {
    WCHAR FileName[MAX_PATH];
    uint32_t FileNumber;
} PROTECTED_FILE_DATA;

static const char *windows_folder(void)
{
    const char *root = getenv("SystemRoot");
    if (root == NULL || root[0] == '\0')
        root = getenv("windir");
    return root;
}

/* The line number `index` (comments and empty lines not counted) of the list System32/<list> into out; 0
   when past the end, -1 when the list cannot be read. */
static int list_entry(const char *list, uint32_t index, char *out, size_t size)
{
    const char *root = windows_folder();
    if (root == NULL || root[0] == '\0')
        return -1;
    char path[4096];
    snprintf(path, sizeof path, "%s/System32/%s", root, list);
    FILE *f = fopen(path, "r");
    if (f == NULL)
        return -1;
    char line[4096];
    uint32_t n = 0;
    int found = 0;
    while (fgets(line, sizeof line, f) != NULL) {
        line[strcspn(line, "\r\n")] = '\0';
        if (line[0] == '\0' || line[0] == '#')
            continue;
        if (n++ == index) {
            snprintf(out, size, "%s", line);
            found = 1;
            break;
        }
    }
    fclose(f);
    return found;
}

/* A file name made comparable: %SystemRoot% and %windir% expanded, '\' turned into '/', repeated '/'
   dropped. */
static void normalize(const char *name, char *out, size_t size)
{
    const char *root = windows_folder();
    size_t o = 0;
    for (const char *p = name; *p != '\0' && o + 1 < size; ) {
        if (*p == '%' && root != NULL && (strncasecmp(p, "%SystemRoot%", 12) == 0 || strncasecmp(p, "%windir%", 8) == 0)) {
            for (const char *r = root; *r != '\0' && o + 1 < size; r++)
                out[o++] = *r;
            p += (p[1] == 'S' || p[1] == 's') ? 12 : 8;
            continue;
        }
        char c = (*p == '\\') ? '/' : *p;
        if (!(c == '/' && o > 0 && out[o - 1] == '/'))
            out[o++] = c;
        p++;
    }
    out[o] = '\0';
}

DR_EXPORT BOOL SfcIsFileProtected(void *rpcHandle, const WCHAR *protFileName)
{
    (void)rpcHandle;
    if (protFileName == NULL) {
        dr_set_error(ERROR_INVALID_PARAMETER);
        return FALSE;
    }
    char *name = dr_u16_to_utf8(protFileName);
    char wanted[4096], entry[4096], listed[4096];
    normalize(name, wanted, sizeof wanted);
    free(name);
    for (uint32_t i = 0; list_entry("sfcfiles.txt", i, entry, sizeof entry) == 1; i++) {
        normalize(entry, listed, sizeof listed);
        if (strcasecmp(listed, wanted) == 0) {
            dr_set_error(ERROR_SUCCESS);
            return TRUE;
        }
    }
    dr_set_error(ERROR_FILE_NOT_FOUND);
    return FALSE;
}

DR_EXPORT BOOL SfcGetNextProtectedFile(void *rpcHandle, PROTECTED_FILE_DATA *protFileData)
{
    (void)rpcHandle;
    if (protFileData == NULL) {
        dr_set_error(ERROR_INVALID_PARAMETER);
        return FALSE;
    }
    char entry[4096];
    int got = list_entry("sfcfiles.txt", protFileData->FileNumber, entry, sizeof entry);
    if (got != 1) {
        dr_set_error(got == 0 ? ERROR_NO_MORE_FILES : ERROR_FILE_NOT_FOUND);
        return FALSE;
    }
    dr_copy_out_u16(entry, protFileData->FileName, MAX_PATH, NULL);
    protFileData->FileNumber++;
    return TRUE;
}

/* --- registry: protected registry keys --- */
DR_EXPORT BOOL SfcIsKeyProtected(uintptr_t keyHandle, const WCHAR *subKeyName, uint32_t keyWow64)
{
    (void)keyWow64;
    char *root = dr_reg_handle_path(keyHandle);
    if (root == NULL) {
        dr_set_error(ERROR_INVALID_HANDLE);
        return FALSE;
    }
    char *sub = dr_u16_to_utf8(subKeyName), wanted[4096], entry[4096];
    snprintf(wanted, sizeof wanted, "%s%s%s", root, sub && sub[0] ? "\\" : "", sub ? sub : "");
    free(root);
    free(sub);
    for (uint32_t i = 0; list_entry("sfckeys.txt", i, entry, sizeof entry) == 1; i++)
        if (strcasecmp(entry, wanted) == 0) {
            dr_set_error(ERROR_SUCCESS);
            return TRUE;
        }
    dr_set_error(ERROR_FILE_NOT_FOUND);
    return FALSE;
}
