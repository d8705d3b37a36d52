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

static void *pidl_of(const char *text);
DR_EXPORT void *SHBrowseForFolderW(BROWSEINFOW *bi)
{
    const char *folder = getenv("DR_BROWSE_FOLDER");
    if (folder == NULL || folder[0] == '\0') {
        dr_set_error(ERROR_SUCCESS);
        return NULL;
    }
    void *pidl = pidl_of(folder);
    if (pidl == NULL) {
        dr_set_error(ERROR_NOT_ENOUGH_MEMORY);
        return NULL;
    }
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

/* The end of SHGetFileInfoW for a file or a PIDL: its icon if asked for (a blank icon: host art). */
static uintptr_t file_icon(SHFILEINFOW *psfi, uint32_t flags)
{
    if (flags & SHGFI_ICON) {
        psfi->hIcon = dr_icon_blank(flags & SHGFI_SMALLICON ? 16 : 32);
        psfi->iIcon = 0;
        if (!psfi->hIcon) return 0;
    }
    dr_set_error(ERROR_SUCCESS);
    return 1;
}

/* SHGetFileInfoW: the icon (SHGFI_ICON, a blank icon: host art) and the executable type (SHGFI_EXETYPE) of a
   file; with SHGFI_USEFILEATTRIBUTES the icon of the type, for which the file need not exist. */
static uintptr_t pidl_file_info(const uint8_t *pidl, SHFILEINFOW *psfi, uint32_t cbFileInfo, uint32_t flags);
DR_EXPORT uintptr_t SHGetFileInfoW(const WCHAR *path, uint32_t fileAttributes, SHFILEINFOW *psfi, uint32_t cbFileInfo, uint32_t flags)
{
    (void)fileAttributes;
    if (flags & SHGFI_PIDL) return pidl_file_info((const uint8_t *)path, psfi, cbFileInfo, flags);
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
    return file_icon(psfi, flags);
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

/* --- host: the shell namespace of the Control Panel --- */

/*
 * The shell namespace that the program walks to list the Control Panel: the desktop folder (SHGetDesktopFolder),
 * the Control Panel's PIDL (SHGetSpecialFolderLocation, CSIDL_CONTROLS), its folder, and the items in it: the
 * applets (*.cpl) in System32 of the stand-in Windows folder (SystemRoot), each named by the FileDescription of
 * its version resource. A PIDL item holds a text, as those of the folder browser do: the Control Panel's parsing
 * name, or the applet's path. A COM object is a vtable pointer and a reference count.
 */
#include <dirent.h>

#define SHGFI_DISPLAYNAME 0x000000200u
#define S_OK 0u
#define S_FALSE 1u
#define E_NOTIMPL 0x80004001u
#define E_NOINTERFACE 0x80004002u
#define E_INVALIDARG 0x80070057u
#define E_OUTOFMEMORY 0x8007000Eu
static const char control_panel[] = "::{21EC2020-3AEA-1069-A2DD-08002B30309D}";

typedef struct shell_object {
    const void *const *vtbl;
    int refs, kind; /* 0 desktop, 1 Control Panel, 2 its items' enumerator */
    char **files;
    int count, next;
} shell_object;
typedef struct { uint32_t uType; union { WCHAR *pOleStr; char cStr[260]; }; } STRRET;

/* A PIDL of one item holding text (see SHBrowseForFolderW); the text of a PIDL's last item (malloc'd). */
static void *pidl_of(const char *text)
{
    size_t units = dr_utf8_u16len(text) + 1;
    uint16_t cb = (uint16_t)(sizeof cb + units * sizeof(WCHAR));
    uint8_t *pidl = calloc(1, cb + sizeof cb);
    if (!pidl) return NULL;
    memcpy(pidl, &cb, sizeof cb);
    dr_utf8_to_u16(text, (WCHAR *)(pidl + sizeof cb), units);
    return pidl;
}
static size_t pidl_size(const uint8_t *pidl)
{
    size_t size = 0;
    uint16_t cb;
    while (pidl && (memcpy(&cb, pidl + size, sizeof cb), cb)) size += cb;
    return size;
}
static char *pidl_text(const uint8_t *pidl)
{
    const uint8_t *last = NULL;
    uint16_t cb;
    for (size_t at = 0; pidl && (memcpy(&cb, pidl + at, sizeof cb), cb); at += cb) last = pidl + at;
    return last ? dr_u16_to_utf8((const WCHAR *)(last + sizeof cb)) : NULL;
}

/* The name of an item: "Control Panel", or the FileDescription string of the applet's version resource (the
   UTF-16 key, its NUL and padding, then the value), else its file name. */
static char *item_name(const char *text)
{
    if (strcmp(text, control_panel) == 0) return strdup("Control Panel");
    const char *key = "FileDescription";
    WCHAR pattern[16], value[260];
    size_t n = 0, keyLength = strlen(key) + 1, i;
    for (i = 0; i < keyLength; i++) pattern[i] = (unsigned char)key[i];
    uint8_t *image = malloc(1 << 20);
    FILE *file = fopen(text, "rb");
    if (image && file) n = fread(image, 1, 1 << 20, file);
    if (file) fclose(file);
    const uint8_t *at = n ? memmem(image, n, pattern, keyLength * sizeof(WCHAR)) : NULL;
    value[0] = 0;
    if (at) {
        const WCHAR *v = (const WCHAR *)(at + keyLength * sizeof(WCHAR)), *end = (const WCHAR *)(image + n - 1);
        while (v < end && !*v) v++;
        for (i = 0; v + i < end && v[i] && i < 259; i++) value[i] = v[i];
        value[i] = 0;
    }
    free(image);
    if (value[0]) return dr_u16_to_utf8(value);
    const char *slash = strrchr(text, '/');
    return strdup(slash ? slash + 1 : text);
}

static shell_object *shell_new(int kind);
static uint32_t so_addref(shell_object *o) { return (uint32_t)__atomic_add_fetch(&o->refs, 1, __ATOMIC_SEQ_CST); }
static uint32_t so_release(shell_object *o)
{
    int refs = __atomic_sub_fetch(&o->refs, 1, __ATOMIC_SEQ_CST);
    if (refs == 0) {
        for (int i = 0; i < o->count; i++) free(o->files[i]);
        free(o->files);
        free(o);
    }
    return (uint32_t)refs;
}
/* IUnknown, IShellFolder (000214E6-...) and IEnumIDList (000214F2-...) share the tail -0000-0000-C000-000000000046. */
static uint32_t so_query(shell_object *o, const DR_GUID *iid, void **out)
{
    static const uint8_t tail[8] = { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
    *out = NULL;
    if (iid->d2 || iid->d3 || memcmp(iid->d4, tail, 8) || (iid->d1 && iid->d1 != (o->kind == 2 ? 0x000214F2u : 0x000214E6u)))
        return E_NOINTERFACE;
    so_addref(o);
    *out = o;
    return S_OK;
}
static uint32_t so_not_implemented(void) { return E_NOTIMPL; }

/* The desktop binds the Control Panel's PIDL to its folder. */
static uint32_t folder_bind(shell_object *o, const uint8_t *pidl, void *bindContext, const DR_GUID *iid, void **out)
{
    (void)bindContext;
    char *text = pidl_text(pidl);
    int isControlPanel = o->kind == 0 && text && strcmp(text, control_panel) == 0;
    free(text);
    *out = NULL;
    if (!isControlPanel) return E_INVALIDARG;
    shell_object *folder = shell_new(1);
    if (!folder) return E_OUTOFMEMORY;
    uint32_t result = so_query(folder, iid, out);
    so_release(folder);
    return result;
}
/* The Control Panel lists its applets. */
static uint32_t folder_enum(shell_object *o, void *hwnd, uint32_t flags, shell_object **out)
{
    (void)hwnd; (void)flags;
    *out = NULL;
    if (o->kind != 1) return E_NOTIMPL;
    shell_object *items = shell_new(2);
    if (!items) return E_OUTOFMEMORY;
    char folder[4096];
    snprintf(folder, sizeof folder, "%s/System32", getenv("SystemRoot") ? getenv("SystemRoot") : "");
    DIR *dir = opendir(folder);
    struct dirent *entry;
    while (dir && (entry = readdir(dir)) != NULL) {
        size_t length = strlen(entry->d_name);
        if (length < 5 || strcasecmp(entry->d_name + length - 4, ".cpl") != 0) continue;
        char **files = realloc(items->files, (items->count + 1) * sizeof *files);
        if (!files) break;
        items->files = files;
        if (asprintf(&files[items->count], "%s/%s", folder, entry->d_name) >= 0) items->count++;
    }
    if (dir) closedir(dir);
    *out = items;
    return S_OK;
}
static uint32_t folder_ui_object(void) { return E_NOINTERFACE; }
/* The name of an item: for parsing, under the Control Panel's parsing name. */
static uint32_t folder_name(shell_object *o, const uint8_t *pidl, uint32_t flags, STRRET *name)
{
    char *text = pidl_text(pidl), *shown = NULL;
    if (!text || !name) { free(text); return E_INVALIDARG; }
    if (!(flags & 0x8000)) shown = item_name(text);
    else if (o->kind == 0 || asprintf(&shown, "%s\\%s", control_panel, text) < 0) shown = strdup(text);
    free(text);
    size_t units = dr_utf8_u16len(shown) + 1;
    name->uType = 0; /* STRRET_WSTR, freed by StrRetToBufW */
    name->pOleStr = malloc(units * sizeof(WCHAR));
    if (name->pOleStr) dr_utf8_to_u16(shown, name->pOleStr, units);
    free(shown);
    return name->pOleStr ? S_OK : E_OUTOFMEMORY;
}
static const void *const folder_vtbl[] = {
    (void *)so_query, (void *)so_addref, (void *)so_release, (void *)so_not_implemented /* ParseDisplayName */,
    (void *)folder_enum, (void *)folder_bind, (void *)so_not_implemented /* BindToStorage */,
    (void *)so_not_implemented /* CompareIDs */, (void *)so_not_implemented /* CreateViewObject */,
    (void *)so_not_implemented /* GetAttributesOf */, (void *)folder_ui_object, (void *)folder_name,
    (void *)so_not_implemented /* SetNameOf */,
};

static uint32_t enum_next(shell_object *o, uint32_t wanted, void **pidl, uint32_t *fetched)
{
    uint32_t got = 0;
    for (; got < wanted && o->next < o->count; got++) pidl[got] = pidl_of(o->files[o->next++]);
    if (fetched) *fetched = got;
    return got == wanted ? S_OK : S_FALSE;
}
static uint32_t enum_reset(shell_object *o) { o->next = 0; return S_OK; }
static const void *const enum_vtbl[] = {
    (void *)so_query, (void *)so_addref, (void *)so_release, (void *)enum_next, (void *)so_not_implemented /* Skip */,
    (void *)enum_reset, (void *)so_not_implemented /* Clone */,
};
static shell_object *shell_new(int kind)
{
    shell_object *o = calloc(1, sizeof *o);
    if (o) { o->vtbl = kind == 2 ? enum_vtbl : folder_vtbl; o->refs = 1; o->kind = kind; }
    return o;
}

DR_EXPORT uint32_t SHGetDesktopFolder(shell_object **desktop)
{
    if (!desktop) return E_INVALIDARG;
    *desktop = shell_new(0);
    return *desktop ? S_OK : E_OUTOFMEMORY;
}

/* The PIDL of a special folder; the Control Panel is the one the program asks for. */
DR_EXPORT uint32_t SHGetSpecialFolderLocation(void *hwnd, int32_t folder, void **pidl)
{
    (void)hwnd;
    if (!pidl) return E_INVALIDARG;
    *pidl = folder == 3 /* CSIDL_CONTROLS */ ? pidl_of(control_panel) : NULL;
    return *pidl ? S_OK : E_INVALIDARG;
}

/* The items of the first PIDL followed by those of the second, in new memory (CoTaskMemFree). */
DR_EXPORT void *ILCombine(const uint8_t *pidl1, const uint8_t *pidl2)
{
    size_t size1 = pidl_size(pidl1), size2 = pidl_size(pidl2);
    uint8_t *pidl = calloc(1, size1 + size2 + sizeof(uint16_t));
    if (pidl && size1) memcpy(pidl, pidl1, size1);
    if (pidl && size2) memcpy(pidl + size1, pidl2, size2);
    return pidl;
}

/* SHGetFileInfoW with SHGFI_PIDL: the display name of the PIDL's item and its icon (a blank icon: host art). */
static uintptr_t pidl_file_info(const uint8_t *pidl, SHFILEINFOW *psfi, uint32_t cbFileInfo, uint32_t flags)
{
    char *text = pidl_text(pidl);
    if (!text || !psfi || cbFileInfo < sizeof(SHFILEINFOW)) { free(text); dr_set_error(ERROR_INVALID_PARAMETER); return 0; }
    if (flags & SHGFI_DISPLAYNAME) {
        char *name = item_name(text);
        dr_utf8_to_u16(name ? name : "", psfi->szDisplayName, 260);
        free(name);
    }
    free(text);
    return file_icon(psfi, flags);
}
