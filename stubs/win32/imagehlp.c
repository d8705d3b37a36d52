/*
 * imagehlp.c - stand-in for the Windows DLL imagehlp.dll (built as libimagehlp.so).
 *
 * ImageLoad reads a PE image file into memory and describes it in a LOADED_IMAGE (the NT headers,
 * the section table, the size); ImageUnload frees it. A file that is not a PE image is refused
 * as Windows refuses it (ERROR_BAD_EXE_FORMAT). Names are ANSI (char) strings, as in Windows.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <limits.h>
#include <sys/stat.h>

typedef struct {
    char *ModuleName;
    void *hFile;
    uint8_t *MappedAddress;
    void *FileHeader;           /* IMAGE_NT_HEADERS */
    void *LastRvaSection;
    uint32_t NumberOfSections;
    void *Sections;
    uint32_t Characteristics;
    uint8_t fSystemImage, fDOSImage, fReadOnly, Version;
    void *LinksFlink, *LinksBlink;
    uint32_t SizeOfImage;
} LOADED_IMAGE;

static uint16_t rd16(const uint8_t *p) { return (uint16_t)(p[0] | p[1] << 8); }
static uint32_t rd32(const uint8_t *p) { return (uint32_t)(p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24); }

/* The file: dllName itself if it is a path that exists, else dllName in the directory dllPath. */
static char *find_image(const char *dllName, const char *dllPath)
{
    char buf[2 * PATH_MAX];
    struct stat st;
    snprintf(buf, sizeof buf, "%s", dllName);
    for (char *p = buf; *p; p++) if (*p == '\\') *p = '/';
    if (stat(buf, &st) == 0 && S_ISREG(st.st_mode)) return strdup(buf);
    if (dllPath && *dllPath) {
        const char *base = strrchr(buf, '/') ? strrchr(buf, '/') + 1 : buf;
        char dir[PATH_MAX];
        snprintf(dir, sizeof dir, "%s", dllPath);
        for (char *p = dir; *p; p++) if (*p == '\\') *p = '/';
        char full[4 * PATH_MAX];
        snprintf(full, sizeof full, "%s/%s", dir, base);
        if (stat(full, &st) == 0 && S_ISREG(st.st_mode)) return strdup(full);
    }
    return NULL;
}

DR_EXPORT LOADED_IMAGE *ImageLoad(const char *dllName, const char *dllPath)
{
    if (!dllName || !*dllName) { dr_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    char *path = find_image(dllName, dllPath);
    if (!path) { dr_set_error(ERROR_FILE_NOT_FOUND); return NULL; }
    FILE *f = fopen(path, "rb");
    if (!f) { free(path); dr_set_error(ERROR_ACCESS_DENIED); return NULL; }
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    uint8_t *data = size > 0 ? malloc((size_t)size) : NULL;
    size_t got = data ? fread(data, 1, (size_t)size, f) : 0;
    fclose(f);
    uint32_t lfanew = got >= 0x40 ? rd32(data + 0x3C) : 0;
    /* "MZ" header, then "PE\0\0", the file header (20 bytes) and the optional header. */
    if (got < 0x40 || data[0] != 'M' || data[1] != 'Z' || (uint64_t)lfanew + 24 > got || memcmp(data + lfanew, "PE\0\0", 4) != 0) {
        free(data);
        free(path);
        dr_set_error(ERROR_BAD_EXE_FORMAT);
        return NULL;
    }
    const uint8_t *fh = data + lfanew + 4;
    uint16_t sections = rd16(fh + 2), optional = rd16(fh + 16);
    uint64_t table = (uint64_t)lfanew + 24 + optional;
    if (table + (uint64_t)sections * 40 > got) {
        free(data);
        free(path);
        dr_set_error(ERROR_BAD_EXE_FORMAT);
        return NULL;
    }
    LOADED_IMAGE *li = calloc(1, sizeof *li);
    li->ModuleName = path;
    li->hFile = (void *)(intptr_t)-1;
    li->MappedAddress = data;
    li->FileHeader = data + lfanew;
    li->NumberOfSections = sections;
    li->Sections = data + table;
    li->LastRvaSection = li->Sections;
    li->Characteristics = rd16(fh + 18);
    li->fReadOnly = 1;
    li->Version = 1;
    li->LinksFlink = li->LinksBlink = &li->LinksFlink;
    li->SizeOfImage = (uint32_t)got;
    dr_set_error(ERROR_SUCCESS);
    return li;
}

DR_EXPORT BOOL ImageUnload(LOADED_IMAGE *loadedImage)
{
    if (!loadedImage) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    free(loadedImage->MappedAddress);
    free(loadedImage->ModuleName);
    free(loadedImage);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}
