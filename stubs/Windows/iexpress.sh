#!/bin/sh
# iexpress.exe - stand-in for Windows' self-extracting package maker (System32\iexpress.exe of the stand-in
# Windows folder), installed there by stubs/Makefile. Windows' own program: a plain stand-in that accepts the
# call and makes nothing.
exit 0
