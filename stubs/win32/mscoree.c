/*
 * mscoree.c - stand-in for the Windows DLL mscoree.dll (the .NET runtime's strong-name calls, built as
 * libmscoree.so).
 *
 * The .NET runtime here is Mono, which hosts the program: these calls use its own image reader, whose functions
 * the running Mono exports.
 *   StrongNameTokenFromAssembly  the public key token of an assembly file: the last 8 bytes, in reverse order,
 *                                of the SHA-1 hash of its public key; fails for an assembly without a strong name
 *   StrongNameFreeBuffer         frees that token
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <dlfcn.h>
#include <stdlib.h>

#define CORSEC_E_MISSING_STRONGNAME 0x8013141B

DR_EXPORT BOOL StrongNameTokenFromAssembly(const WCHAR *filePath, uint8_t **token, uint32_t *tokenSize)
{
    void *(*image_open)(const char *, int *) = (void *(*)(const char *, int *))dlsym(RTLD_DEFAULT, "mono_image_open");
    const char *(*public_key)(void *, uint32_t *) = (const char *(*)(void *, uint32_t *))dlsym(RTLD_DEFAULT, "mono_image_get_public_key");
    void (*image_close)(void *) = (void (*)(void *))dlsym(RTLD_DEFAULT, "mono_image_close");
    void (*sha1)(const uint8_t *, int, uint8_t *) = (void (*)(const uint8_t *, int, uint8_t *))dlsym(RTLD_DEFAULT, "mono_sha1_get_digest");
    if (!token || !tokenSize) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    *token = NULL;
    *tokenSize = 0;
    char *file = dr_u16_to_utf8(filePath);
    int status = 0;
    void *image = file && image_open && public_key && image_close && sha1 ? image_open(file, &status) : NULL;
    free(file);
    if (!image) { dr_set_error(ERROR_FILE_NOT_FOUND); return FALSE; }
    uint32_t keySize = 0;
    const uint8_t *key = (const uint8_t *)public_key(image, &keySize);
    uint8_t digest[20];
    if (key && keySize) sha1(key, (int)keySize, digest);
    image_close(image);
    if (!key || !keySize) { dr_set_error((int)CORSEC_E_MISSING_STRONGNAME); return FALSE; }
    *token = malloc(8);
    if (!*token) { dr_set_error(ERROR_NOT_ENOUGH_MEMORY); return FALSE; }
    for (int i = 0; i < 8; i++) (*token)[i] = digest[19 - i];
    *tokenSize = 8;
    return TRUE;
}

DR_EXPORT void StrongNameFreeBuffer(uint8_t *buffer)
{
    free(buffer);
}
