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
