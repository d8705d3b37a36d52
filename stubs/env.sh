# Environment for running DeviceRemover (and its tests) on the stand-ins for Windows in stubs/.
# Source it from bash after `make -C stubs`:   . stubs/env.sh
#
#   LD_LIBRARY_PATH  finds lib<dll>.so for "<dll>.dll"
#   MONO_CONFIG      Mono's config plus the <dllmap>s to the stand-ins (kernel32.dll needs one)
#   MONO_PATH        the stand-in System.ServiceProcess and System.Management assemblies
#   MONO_IOMAP       lets backslash paths through
#   MONO_REGISTRY_PATH the machine part of Mono's registry (HKLM): the device set's setup class keys
#   ALSA_CONFIG_PATH the sound device: a null device (asound.conf)
#   DR_DEVICES_FILE  the device set (default: the working copy of the sample, stubs/out/devices.txt)
#   DR_SERVICES_FILE the service set (default: stubs/out/services.txt)
#   SystemRoot, windir the stand-in Windows folder (Windows/: System32, System32/drivers, INF, the installer log)
#   PATH             System32 and the stand-in Windows folder first, as Windows' own PATH has them, so that the
#                    programs started by bare name (cmd.exe, mmc.exe, compmgmt.msc, explorer.exe) are found
# Not set here: DR_DEBUG_OUTPUT=1 shows OutputDebugString text on standard error.
# Not set here: DR_BROWSE_FOLDER the folder that the user picks in the Browse For Folder dialog (unset: Cancel).
_dr_stubs_out="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/out"
export LD_LIBRARY_PATH="$_dr_stubs_out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_PATH="$_dr_stubs_out${MONO_PATH:+:$MONO_PATH}"
export MONO_CONFIG="$_dr_stubs_out/mono.config"
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$_dr_stubs_out/registry"
export ALSA_CONFIG_PATH="$_dr_stubs_out/asound.conf"
export DR_DEVICES_FILE="${DR_DEVICES_FILE:-$_dr_stubs_out/devices.txt}"
export DR_SERVICES_FILE="${DR_SERVICES_FILE:-$_dr_stubs_out/services.txt}"
export SystemRoot="$_dr_stubs_out/Windows"
export windir="$SystemRoot"
export PATH="$SystemRoot/System32:$SystemRoot:$PATH"
#   MONO_EVENTLOG_TYPE the event logs (Application, System, ...) that EventLog.WriteEntry writes and WMI's
#                    Win32_NTLogEvent reads: Mono's file store in eventlog/ beside the stand-ins
export MONO_EVENTLOG_TYPE="${MONO_EVENTLOG_TYPE:-local:$_dr_stubs_out/eventlog}"
# appcmds: the machine's own power and session requests (ExitWindowsEx, LockWorkStation, SetSuspendState,
# SetSystemPowerState) are recorded, a line each, in DR_POWER_REQUESTS_FILE, never carried out; the restore points
# that SRSetRestorePointW makes (and WMI's SystemRestore lists) are the lines of DR_RESTORE_POINTS_FILE.
export DR_POWER_REQUESTS_FILE="${DR_POWER_REQUESTS_FILE:-$_dr_stubs_out/power-requests.txt}"
export DR_RESTORE_POINTS_FILE="${DR_RESTORE_POINTS_FILE:-$_dr_stubs_out/restore-points.txt}"
unset _dr_stubs_out
