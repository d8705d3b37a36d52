/*
 * shell32.c - stand-in for the Windows DLL shell32.dll (built as libshell32.so).
 *
 * The Windows shell's dialogs and windows are the host's UI: the calls that open one accept the call and
 * change nothing. The calls that do work on data do it here.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* --- drvpkg: the folder browser --- */

/* The Browse For Folder dialog is the host's UI: the folder that the user picks there is the one named by
   DR_BROWSE_FOLDER. Unset or empty, the user cancelled (no PIDL). The PIDL is one item holding the folder
   path (UTF-16) and the empty item that ends an ITEMIDLIST; it is freed with CoTaskMemFree (free). */
typedef struct {
    void *hwndOwner;
    void *pidlRoot;
    WCHAR *pszDisplayName;
    const WCHAR *lpszTitle;
    uint32_t ulFlags;
    void *lpfn;
    intptr_t lParam;
    int32_t iImage;
} BROWSEINFOW;

DR_EXPORT void *SHBrowseForFolderW(BROWSEINFOW *bi)
{
    const char *folder = getenv("DR_BROWSE_FOLDER");
    if (folder == NULL || folder[0] == '\0') {
        dr_set_error(ERROR_SUCCESS);
        return NULL;
    }
    size_t units = dr_utf8_u16len(folder) + 1;
    uint16_t cb = (uint16_t)(sizeof(uint16_t) + units * sizeof(WCHAR));
    uint8_t *pidl = calloc(1, cb + sizeof(uint16_t));
    if (pidl == NULL) {
        dr_set_error(ERROR_NOT_ENOUGH_MEMORY);
        return NULL;
    }
    memcpy(pidl, &cb, sizeof cb);
    dr_utf8_to_u16(folder, (WCHAR *)(pidl + sizeof cb), units);
    if (bi != NULL && bi->pszDisplayName != NULL) {
        const char *name = strrchr(folder, '/');
        name = (name != NULL && name[1] != '\0') ? name + 1 : folder;
        dr_utf8_to_u16(name, bi->pszDisplayName, 260);
        bi->iImage = 0;
    }
    return pidl;
}

/* Copies the folder path of a PIDL from SHBrowseForFolderW (MAX_PATH characters). */
DR_EXPORT BOOL SHGetPathFromIDListW(const void *pidl, WCHAR *path)
{
    uint16_t cb;
    if (pidl == NULL || path == NULL) {
        dr_set_error(ERROR_INVALID_PARAMETER);
        return FALSE;
    }
    memcpy(&cb, pidl, sizeof cb);
    if (cb <= sizeof cb) {
        path[0] = 0;
        dr_set_error(ERROR_INVALID_PARAMETER);
        return FALSE;
    }
    const WCHAR *text = (const WCHAR *)((const uint8_t *)pidl + sizeof cb);
    size_t length = dr_u16len(text);
    if (length >= 260) {
        dr_set_error(ERROR_INSUFFICIENT_BUFFER);
        return FALSE;
    }
    memcpy(path, text, (length + 1) * sizeof(WCHAR));
    return TRUE;
}
