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
#include <unistd.h>

/* --- appcmds: command line splitting, About Windows --- */

/*
 * CommandLineToArgvW: splits a command line by Windows' rules. The first argument (the program) runs to the
 * next blank, or from a quote to the next quote. In the others, 2n backslashes before a quote give n
 * backslashes and the quote opens or closes a quoted part, 2n+1 give n backslashes and a literal quote, other
 * backslashes are kept; inside a quoted part a doubled quote gives a literal quote. An empty line gives the
 * program's own path. The result is one block: the pointer array (ending in NULL) and the strings after it,
 * freed at once by the caller (LocalFree; Marshal.FreeHGlobal here).
 */
DR_EXPORT WCHAR **CommandLineToArgvW(const WCHAR *cmdLine, int32_t *numArgs)
{
    WCHAR self[4096];
    if (!numArgs) { dr_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    if (!cmdLine || !*cmdLine) {
        char path[4096];
        ssize_t n = readlink("/proc/self/exe", path, sizeof path - 1);
        size_t i;
        if (n < 0) n = 0;
        path[n] = 0;
        for (i = 0; i < (size_t)n && i < 4095; i++) self[i] = (unsigned char)path[i];
        self[i] = 0;
        cmdLine = self;
    }
    size_t len = dr_u16len(cmdLine);
    /* At most len/2+1 arguments; each string is no longer than the line. */
    size_t maxArgs = len / 2 + 2;
    WCHAR **argv = malloc(maxArgs * sizeof(WCHAR *) + (len + maxArgs) * sizeof(WCHAR));
    if (!argv) { dr_set_error(ERROR_NOT_ENOUGH_MEMORY); return NULL; }
    WCHAR *d = (WCHAR *)(argv + maxArgs);
    const WCHAR *s = cmdLine;
    int32_t argc = 0;

    /* The program name. */
    argv[argc++] = d;
    if (*s == '"') {
        s++;
        while (*s && *s != '"') *d++ = *s++;
        if (*s == '"') s++;
    } else {
        while (*s && *s != ' ' && *s != '\t') *d++ = *s++;
    }
    *d++ = 0;

    for (;;) {
        while (*s == ' ' || *s == '\t') s++;
        if (!*s) break;
        argv[argc++] = d;
        int quoted = 0;
        while (*s && (quoted || (*s != ' ' && *s != '\t'))) {
            if (*s == '\\') {
                size_t backslashes = 0;
                while (*s == '\\') { backslashes++; s++; }
                if (*s == '"') {
                    for (size_t i = 0; i < backslashes / 2; i++) *d++ = '\\';
                    if (backslashes % 2) { *d++ = '"'; s++; }
                } else {
                    for (size_t i = 0; i < backslashes; i++) *d++ = '\\';
                }
            } else if (*s == '"') {
                s++;
                if (quoted && *s == '"') { *d++ = '"'; s++; }
                else quoted = !quoted;
            } else {
                *d++ = *s++;
            }
        }
        *d++ = 0;
    }
    argv[argc] = NULL;
    *numArgs = argc;
    dr_set_error(ERROR_SUCCESS);
    return argv;
}

/* ShellAboutW: the About Windows dialog is the host's UI; the call is accepted. */
DR_EXPORT int32_t ShellAboutW(void *hWnd, const WCHAR *app, const WCHAR *otherStuff, void *hIcon)
{
    (void)hWnd; (void)app; (void)otherStuff; (void)hIcon;
    dr_set_error(ERROR_SUCCESS);
    return 1;
}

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

/* --- devviews: Control Panel applets --- */
/* Runs a Control Panel applet (here "hotplug.dll", Safely Remove Hardware): the applet's window is the
   host's UI, so the call is accepted and nothing changes. */
DR_EXPORT void Control_RunDLLW(void *hWnd, void *hInst, const WCHAR *cmdLine, int nCmdShow)
{
    (void)hWnd; (void)hInst; (void)cmdLine; (void)nCmdShow;
    dr_set_error(ERROR_SUCCESS);
}
