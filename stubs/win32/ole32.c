/*
 * ole32.c - stand-in for the Windows DLL ole32.dll (built as libole32.so).
 *
 * CoTaskMemFree: frees the task memory that the other stand-ins hand out (the PIDLs of the shell32
 * stand-in), which they take from malloc.
 */
#include "drstate.h"

#include <stdlib.h>

DR_EXPORT void CoTaskMemFree(void *pv)
{
    free(pv);
}
