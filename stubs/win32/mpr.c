/*
 * mpr.c - stand-in for the Windows DLL mpr.dll (the multiple provider router of the network, built as libmpr.so).
 *
 * The extended error of the network providers, as a provider sets it and the program reads it back
 * (per thread, as Windows keeps it):
 *   WNetSetLastErrorW  records the error code, its text and the provider name
 *   WNetGetLastErrorW  gives them back
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdlib.h>
#include <string.h>

#define NO_ERROR 0

static __thread uint32_t last_error;
static __thread char *last_text, *last_provider;

DR_EXPORT void WNetSetLastErrorW(uint32_t error, const WCHAR *text, const WCHAR *provider)
{
    free(last_text);
    free(last_provider);
    last_error = error;
    last_text = dr_u16_to_utf8(text);
    last_provider = dr_u16_to_utf8(provider);
}

static void copy_out(const char *text, WCHAR *buffer, uint32_t size)
{
    if (!buffer || !size) return;
    dr_utf8_to_u16(text ? text : "", buffer, size);
}

DR_EXPORT uint32_t WNetGetLastErrorW(uint32_t *error, WCHAR *errorBuffer, uint32_t errorBufferSize, WCHAR *nameBuffer, uint32_t nameBufferSize)
{
    if (!error) return ERROR_INVALID_ADDRESS;
    *error = last_error;
    copy_out(last_text, errorBuffer, errorBufferSize);
    copy_out(last_provider, nameBuffer, nameBufferSize);
    return NO_ERROR;
}
