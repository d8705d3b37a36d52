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

/* --- apptools: icons of files, file information, the Run dialog --- */

#include <sys/stat.h>
#include <fcntl.h>
#include <strings.h>

#define SHGFI_ICON 0x000000100u
#define SHGFI_SMALLICON 0x000000001u
#define SHGFI_USEFILEATTRIBUTES 0x000000010u
#define SHGFI_PIDL 0x000000008u
#define SHGFI_EXETYPE 0x000002000u

typedef struct {
    void *hIcon;
    int32_t iIcon;
    uint32_t dwAttributes;
    WCHAR szDisplayName[260];
    WCHAR szTypeName[80];
} SHFILEINFOW;

/* A path from the caller as a file name here ('\' becomes '/'); malloc'd. */
static char *shell_path(const WCHAR *path)
{
    char *file = dr_u16_to_utf8(path);
    if (file) for (char *p = file; *p; p++) if (*p == '\\') *p = '/';
    return file;
}

/* ExtractIconExW: the icons of a file are host art; an existing file has one, a blank icon (32 and 16 pixels).
   Index -1 with no icon buffers asks for the count. */
DR_EXPORT uint32_t ExtractIconExW(const WCHAR *fileName, int32_t iconIndex, void **largeIcons, void **smallIcons, uint32_t icons)
{
    char *file = shell_path(fileName);
    struct stat st;
    int exists = file && stat(file, &st) == 0 && S_ISREG(st.st_mode);
    free(file);
    if (!exists) { dr_set_error(ERROR_FILE_NOT_FOUND); return 0; }
    if (iconIndex == -1 && !largeIcons && !smallIcons) { dr_set_error(ERROR_SUCCESS); return 1; }
    if (iconIndex != 0 || icons == 0) { dr_set_error(ERROR_RESOURCE_NAME_NOT_FOUND); return 0; }
    if (largeIcons) largeIcons[0] = dr_icon_blank(32);
    if (smallIcons) smallIcons[0] = dr_icon_blank(16);
    dr_set_error(ERROR_SUCCESS);
    return 1;
}

/* The executable type that SHGFI_EXETYPE reports: 'PE' with the subsystem version in the high word for a
   Windows program, 'PE' alone for a console program or batch file, 'MZ' for an MS-DOS program, 0 otherwise. */
static uintptr_t exe_type(const char *file)
{
    const char *dot = strrchr(file, '.');
    if (dot && (strcasecmp(dot, ".bat") == 0 || strcasecmp(dot, ".cmd") == 0)) return 0x4550;
    if (dot && strcasecmp(dot, ".com") == 0) return 0x5A4D;
    uint8_t head[0x400];
    int fd = open(file, O_RDONLY);
    if (fd < 0) return 0;
    ssize_t n = read(fd, head, sizeof head);
    close(fd);
    if (n < 0x40 || head[0] != 'M' || head[1] != 'Z') return 0;
    uint32_t pe = head[0x3C] | head[0x3D] << 8 | head[0x3E] << 16 | (uint32_t)head[0x3F] << 24;
    /* Optional header at pe+24: subsystem version at +48/+50, subsystem at +68. */
    if ((size_t)pe + 24 + 70 > (size_t)n || memcmp(head + pe, "PE\0\0", 4) != 0) return 0x5A4D;
    const uint8_t *opt = head + pe + 24;
    uint16_t subsystem = opt[68] | opt[69] << 8;
    if (subsystem != 2) return 0x4550;
    return (uintptr_t)(((uint32_t)opt[48] << 8 | opt[50]) << 16 | 0x4550);
}

/* SHGetFileInfoW: the icon (SHGFI_ICON, a blank icon: host art) and the executable type (SHGFI_EXETYPE) of a
   file; with SHGFI_USEFILEATTRIBUTES the icon of the type, for which the file need not exist. */
DR_EXPORT uintptr_t SHGetFileInfoW(const WCHAR *path, uint32_t fileAttributes, SHFILEINFOW *psfi, uint32_t cbFileInfo, uint32_t flags)
{
    (void)fileAttributes;
    if (flags & SHGFI_PIDL) { dr_set_error(ERROR_INVALID_PARAMETER); return 0; }
    char *file = shell_path(path);
    struct stat st;
    int exists = file && stat(file, &st) == 0;
    if (!file || (!exists && !(flags & SHGFI_USEFILEATTRIBUTES))) { free(file); dr_set_error(ERROR_FILE_NOT_FOUND); return 0; }
    if (flags & SHGFI_EXETYPE) {
        uintptr_t type = exists && S_ISREG(st.st_mode) ? exe_type(file) : 0;
        free(file);
        dr_set_error(ERROR_SUCCESS);
        return type;
    }
    free(file);
    if (!psfi || cbFileInfo < sizeof(SHFILEINFOW)) { dr_set_error(ERROR_INVALID_PARAMETER); return 0; }
    if (flags & SHGFI_ICON) {
        psfi->hIcon = dr_icon_blank(flags & SHGFI_SMALLICON ? 16 : 32);
        psfi->iIcon = 0;
        if (!psfi->hIcon) return 0;
    }
    dr_set_error(ERROR_SUCCESS);
    return 1;
}

/* The Run dialog (shell32 ordinal 61, RunFileDlg) is Windows' own UI: a plain stand-in that accepts the call.
   It is exported under the name "#61" that Mono looks up for the ordinal. */
__attribute__((used)) static int32_t run_file_dialog(void *hWnd, void *hIcon, const WCHAR *directory, const WCHAR *title, const WCHAR *description, uint32_t flags)
{
    (void)hWnd; (void)hIcon; (void)directory; (void)title; (void)description; (void)flags;
    dr_set_error(ERROR_SUCCESS);
    return 0;
}
__asm__(".globl \"#61\"\n\t.type \"#61\", @function\n\t.set \"#61\", run_file_dialog");
