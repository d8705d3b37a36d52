/*
 * shlwapi.c - stand-in for the Windows DLL shlwapi.dll (shell light-weight utilities, built as libshlwapi.so).
 *
 *   StrRetToBufW  copies the name in a STRRET that the shell32 stand-in's folders give (STRRET_WSTR) to a
 *                 buffer and frees it, as Windows does
 *   PathFileExistsW  whether a file or folder exists
 */
#include "drstate.h"

#include <stdlib.h>

#define S_OK 0u
#define E_INVALIDARG 0x80070057u

typedef struct { uint32_t uType; union { WCHAR *pOleStr; char cStr[260]; }; } STRRET;

DR_EXPORT uint32_t StrRetToBufW(STRRET *strRet, const void *pidl, WCHAR *buffer, uint32_t size)
{
    (void)pidl;
    if (!strRet || !buffer || !size || strRet->uType != 0 /* STRRET_WSTR */ || !strRet->pOleStr) return E_INVALIDARG;
    uint32_t i;
    for (i = 0; i + 1 < size && strRet->pOleStr[i]; i++) buffer[i] = strRet->pOleStr[i];
    buffer[i] = 0;
    free(strRet->pOleStr);
    strRet->pOleStr = NULL;
    return S_OK;
}

/* --- host: paths --- */
#include <sys/stat.h>

/* PathFileExistsW: whether a file or folder exists at the path ('\' as '/'). */
DR_EXPORT BOOL PathFileExistsW(const WCHAR *path)
{
    char *file = dr_u16_to_utf8(path);
    struct stat st;
    for (char *p = file; p && *p; p++) if (*p == '\\') *p = '/';
    BOOL exists = file && *file && stat(file, &st) == 0;
    free(file);
    dr_set_error(exists ? ERROR_SUCCESS : ERROR_FILE_NOT_FOUND);
    return exists;
}
