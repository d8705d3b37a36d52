#!/bin/sh
# explorer.exe, cmd.exe, mmc.exe, services.msc, devmgmt.msc, compmgmt.msc - stand-in for Windows' own UI programs
# that the program starts: Windows Explorer (explorer.exe of the stand-in Windows folder), the Command Prompt
# (System32\cmd.exe), the Microsoft Management Console and its consoles Services, Device Manager and Computer
# Management (System32\mmc.exe, services.msc, devmgmt.msc, compmgmt.msc; Mono's shell start runs a console file
# itself). Installed under these names by stubs/Makefile. The host's own programs: a plain stand-in that accepts
# the call and changes nothing.
exit 0
