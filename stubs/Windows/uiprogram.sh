#!/bin/sh
# explorer.exe, cmd.exe, mmc.exe, services.msc, devmgmt.msc, compmgmt.msc, notepad.exe, iexplore.exe - stand-in for
# Windows' own UI programs that the program starts: Windows Explorer (explorer.exe of the stand-in Windows folder), the
# Command Prompt (System32\cmd.exe), the Microsoft Management Console and its consoles Services, Device Manager and
# Computer Management (System32\mmc.exe, services.msc, devmgmt.msc, compmgmt.msc; Mono's shell start runs a console
# file itself), and the editor and web browser that the registry's file types name for the shell's open of an INF or INI
# file and a web link (System32\notepad.exe, Program Files\Internet Explorer\iexplore.exe). Installed under these
# names by stubs/Makefile. The host's own programs: a plain stand-in that accepts the call and changes nothing.
exit 0
