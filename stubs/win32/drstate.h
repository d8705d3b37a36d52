/*
 * drstate.h - shared state of the Windows stand-ins (stubs/win32).
 *
 * Not a Windows DLL: a small library that the stand-ins for setupapi.dll, cfgmgr32.dll, devmgr.dll,
 * advapi32.dll, kernel32.dll, user32.dll, ntdll.dll and imagehlp.dll link against, so that all of
 * them work on one device set, one service set and one handle table in the process.
 *
 * The device set is read from the text file named by DR_DEVICES_FILE, the service set from the
 * file named by DR_SERVICES_FILE. Both files are lists of records:
 *
 *     # comment
 *     [Device]
 *     Key=Value
 *
 * Changes (a removed device, a disabled device, a stopped service, ...) are written back to the
 * file at once, so a new read shows them.
 *
 * Strings that cross to the callers are UTF-16 (uint16_t), as Windows' W entry points have them;
 * inside, strings are UTF-8. Errors are reported through errno, which Mono hands back as
 * Marshal.GetLastWin32Error().
 */
#ifndef DRSTATE_H
#define DRSTATE_H

#include <stdint.h>
#include <stddef.h>
#include <errno.h>

typedef int32_t BOOL;
typedef uint16_t WCHAR;
#define TRUE 1
#define FALSE 0

#define DR_EXPORT __attribute__((visibility("default")))

/* Win32 error codes used by the stand-ins. */
#define ERROR_SUCCESS 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_BAD_FORMAT 11
#define ERROR_INVALID_DATA 13
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_BAD_EXE_FORMAT 193
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_INVALID_ADDRESS 487
#define ERROR_INVALID_FLAGS 1004
#define ERROR_DEPENDENT_SERVICES_RUNNING 1051
#define ERROR_INVALID_SERVICE_CONTROL 1052
#define ERROR_SERVICE_ALREADY_RUNNING 1056
#define ERROR_SERVICE_DISABLED 1058
#define ERROR_SERVICE_DOES_NOT_EXIST 1060
#define ERROR_SERVICE_CANNOT_ACCEPT_CTRL 1061
#define ERROR_SERVICE_NOT_ACTIVE 1062
#define ERROR_SERVICE_DEPENDENCY_FAIL 1068
#define ERROR_SERVICE_MARKED_FOR_DELETE 1072
#define ERROR_SERVICE_EXISTS 1073
#define ERROR_PRIVILEGE_NOT_HELD 1314
#define ERROR_INVALID_WINDOW_HANDLE 1400
#define ERROR_INVALID_MENU_HANDLE 1401
#define ERROR_INVALID_ICON_HANDLE 1402
#define ERROR_RESOURCE_TYPE_NOT_FOUND 1813
#define ERROR_RESOURCE_NAME_NOT_FOUND 1814
#define RPC_S_SERVER_UNAVAILABLE 1722
#define ERROR_INVALID_USER_BUFFER 1784
#define ERROR_INVALID_CLASS_INSTALLER 0xE000020D
#define ERROR_INVALID_CLASS ((int)0xE0000209)
#define ERROR_NO_SUCH_DEVINST ((int)0xE000020B)
#define ERROR_NO_CLASSINSTALL_PARAMS ((int)0xE0000215)
#define ERROR_INVALID_MACHINENAME ((int)0xE0000220)
#define ERROR_DI_DO_DEFAULT ((int)0xE000020E)

static inline void dr_set_error(int e) { errno = e; }

/* ---- UTF-16 / UTF-8 ---- */
size_t dr_u16len(const WCHAR *s);
char *dr_u16_to_utf8(const WCHAR *s);                 /* malloc'd, NULL for NULL */
size_t dr_utf8_u16len(const char *s);                 /* UTF-16 units, without terminator */
size_t dr_utf8_to_u16(const char *s, WCHAR *out, size_t max_units); /* writes at most max_units incl. NUL; returns units written without NUL */
int dr_strcaseeq(const char *a, const char *b);        /* ASCII case-insensitive equality, NULL-safe */

/* Copies UTF-8 text into a UTF-16 buffer of `units` units (with NUL); *required gets the units
   needed including NUL. Returns TRUE when it fit, else FALSE with ERROR_INSUFFICIENT_BUFFER. */
BOOL dr_copy_out_u16(const char *text, WCHAR *buf, uint32_t units, uint32_t *required);

/* ---- GUIDs ---- */
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } DR_GUID;
int dr_guid_parse(const char *s, DR_GUID *g);          /* "{xxxxxxxx-...}" or without braces */
void dr_guid_format(const DR_GUID *g, char out[39]);    /* "{xxxxxxxx-xxxx-...}" lower case */
int dr_guid_is_null(const DR_GUID *g);

/* ---- Record files ---- */
typedef struct dr_record {
    char *section;      /* "Device", "Class", "Service", ... */
    char *comments;     /* comment lines written before the record, or NULL */
    int count, cap;
    char **keys, **values;
} dr_record;

typedef struct dr_store {
    const char *env;    /* environment variable with the file path */
    char *path;
    int loaded;
    int count, cap;
    dr_record **records;
    char *trailer;      /* comment lines after the last record */
} dr_store;

const char *dr_rec_get(const dr_record *r, const char *key);   /* NULL when absent */
void dr_rec_set(dr_record *r, const char *key, const char *value); /* adds or replaces; NULL removes */
unsigned long dr_rec_get_ulong(const dr_record *r, const char *key, unsigned long dflt);
int dr_rec_get_bool(const dr_record *r, const char *key, int dflt);
dr_record *dr_rec_new(const char *section);
void dr_rec_free(dr_record *r);

int dr_store_load(dr_store *s);      /* (re)reads the file; 0 ok, -1 with errno set */
int dr_store_save(dr_store *s);      /* writes the file back (via a temporary file and rename) */
void dr_store_remove(dr_store *s, int index);
void dr_store_append(dr_store *s, dr_record *r);

/* One lock for all state of the stand-ins (the UI thread and worker threads call in). */
void dr_lock(void);
void dr_unlock(void);

/* ---- Device set ---- */
#define DR_ROOT_DEVINST 1u
extern dr_store dr_devices;           /* records [Device], [Class], [HardwareProfile] */
void dr_devices_ensure(void);         /* loads the file on first use (call under dr_lock) */
int dr_devices_reload(void);          /* reads the file again; devinst numbers stay with their instance IDs */
dr_record *dr_device_by_devinst(unsigned devinst);   /* NULL if there is no such device (removed) */
dr_record *dr_device_by_id(const char *instance_id);
unsigned dr_device_devinst(const dr_record *dev);
int dr_device_present(const dr_record *dev);
unsigned dr_device_problem(const dr_record *dev);
int dr_device_started(const dr_record *dev);
int dr_device_removable(const dr_record *dev);
uint32_t dr_device_status_flags(const dr_record *dev);
int dr_device_class_guid(const dr_record *dev, DR_GUID *g);
dr_record *dr_class_by_guid(const DR_GUID *g);       /* [Class] record, or NULL */
int dr_device_remove(unsigned devinst);               /* removes from the set and the file */
int dr_devices_save(void);

/* ---- Service set ---- */
extern dr_store dr_services;          /* records [Service] */
void dr_services_ensure(void);
dr_record *dr_service_by_name(const char *name);      /* by key name, case-insensitive */

/* ---- Handles ---- */
enum dr_handle_kind {
    DR_H_FREE = 0, DR_H_DEVSET, DR_H_MACHINE, DR_H_SCMANAGER, DR_H_SERVICE, DR_H_PROCESS,
    DR_H_MODULE, DR_H_NOTIFY, DR_H_MENU, DR_H_SNAPSHOT, DR_H_HOOK
};
/* Handles are small numbers (they fit an int, as the callers' IntPtr.ToInt32() needs). */
uintptr_t dr_handle_new(int kind, void *object);
void *dr_handle_get(uintptr_t h, int kind);          /* NULL if h is not a live handle of that kind */
int dr_handle_kind(uintptr_t h);
void *dr_handle_close(uintptr_t h, int kind);        /* frees the slot, returns the object; kind 0 = any */
/* Calls fn for each live handle of a kind (under dr_lock). */
void dr_handle_foreach(int kind, void (*fn)(uintptr_t h, void *object, void *ctx), void *ctx);

/* Local machine name checks: NULL, "", "\\name", "name" for this host (case-insensitive). */
int dr_is_local_machine_u16(const WCHAR *machine);
int dr_is_local_machine(const char *machine);

/* --- events: device-change messages --- */
/* DBT_* events of WM_DEVICECHANGE (dbt.h). */
#define DR_DBT_DEVNODES_CHANGED 0x0007u
#define DR_DBT_DEVICEARRIVAL 0x8000u
#define DR_DBT_DEVICEREMOVECOMPLETE 0x8004u
/* Set by the user32 stand-in once a window registers for device notifications: it posts the event to the
   registered windows. instance_id and interface_class are NULL for DR_DBT_DEVNODES_CHANGED. */
extern void (*dr_device_change_sink)(uint32_t event, const char *instance_id, const DR_GUID *interface_class);
/* Compares the device set with the one of the last call (under dr_lock) and reports each device whose
   interface arrived or went (a running device) and, if any device node changed, DBT_DEVNODES_CHANGED. */
void dr_devices_notify(void);

/* --- registry: Mono's registry folder --- */
/* Mono keeps its registry in folders: HKEY_LOCAL_MACHINE, HKEY_CLASSES_ROOT, HKEY_USERS and
   HKEY_CURRENT_CONFIG under MONO_REGISTRY_PATH (LocalMachine, ClassesRoot, Users, CurrentConfig),
   HKEY_CURRENT_USER under ~/.mono/registry/CurrentUser; a key is a folder (its name in lower case,
   as Mono writes it) holding its values in values.xml. Key paths here are UTF-8, "ROOT\sub\key",
   with the root as HKEY_LOCAL_MACHINE, HKLM, \Registry\Machine, \Registry\User, ...
   Mono's own RegistryKey caches the values of a key it has open: a change made here shows in C#
   once the key is opened again. All calls return 0 (or a count) on success, -1 with errno set. */
typedef struct dr_reg_value {
    char *name;
    char *type;     /* Mono's word: "string", "expand", "int" (DWORD), "qword", "bytearray" (base64), "string-array" */
    char *data;     /* the text; "string-array": the strings one after another, each ended by NUL */
    size_t size;    /* bytes of data (string-array: with the NULs; others: strlen) */
} dr_reg_value;

char *dr_reg_key_dir(const char *key);                     /* folder of a key (malloc'd), NULL for an unknown root */
int dr_reg_key_exists(const char *key);                    /* 1 or 0 */
int dr_reg_create_key(const char *key);                    /* with its parents; an existing key is fine */
int dr_reg_delete_key(const char *key);                    /* with all its sub keys */
int dr_reg_subkeys(const char *key, char ***names);        /* count; free with dr_reg_free_list */
void dr_reg_free_list(char **list, int count);
int dr_reg_values(const char *key, dr_reg_value **values); /* count; free with dr_reg_free_values */
void dr_reg_free_values(dr_reg_value *values, int count);
int dr_reg_set_value(const char *key, const dr_reg_value *value); /* adds or replaces (creates the key) */
int dr_reg_delete_value(const char *key, const char *name);
char *dr_reg_get_string(const char *key, const char *name);       /* "string"/"expand", malloc'd; NULL if absent */
int dr_reg_get_dword(const char *key, const char *name, uint32_t *value);
int dr_reg_get_multi(const char *key, const char *name, char ***strings); /* count; free with dr_reg_free_list */
int dr_reg_set_string(const char *key, const char *name, const char *value);
int dr_reg_set_expand_string(const char *key, const char *name, const char *value);
int dr_reg_set_dword(const char *key, const char *name, uint32_t value);
int dr_reg_set_multi(const char *key, const char *name, const char *const *strings, int count);

/* --- appcmds: privileges of the process token --- */
/* The well-known privileges (winnt.h SE_*_PRIVILEGE, 2 .. 36; a privilege's LUID is its number) that a token
   of a user holds: root (uid 0) every one, as the system account; any other user those of a standard user
   (change notify, shutdown, undock, increase working set, time zone). This process's privileges start
   disabled but change notify; ntdll's RtlAdjustPrivilege and advapi32's AdjustTokenPrivileges change them. */
#define DR_MIN_PRIVILEGE 2
#define DR_MAX_PRIVILEGE 36
int dr_privilege_held(long uid, uint32_t privilege);       /* 1 or 0 */
int dr_privilege_enabled(uint32_t privilege);              /* of this process (under dr_lock) */
void dr_privilege_set(uint32_t privilege, int enable);     /* of this process (under dr_lock) */
const char *dr_privilege_name(uint32_t privilege);         /* "SeShutdownPrivilege", NULL if unknown */
const char *dr_privilege_display_name(uint32_t privilege); /* "Shut down the system" */
/* Open registry keys of advapi32 (RegOpenKeyExW, ...) and ntdll (NtOpenKey): handles of this kind,
   their object the key path (malloc'd). The predefined keys (HKEY_CLASSES_ROOT 0x80000000 ..
   HKEY_CURRENT_CONFIG 0x80000005) are handles too. */
#define DR_H_REGKEY 0x52
uintptr_t dr_reg_handle_new(const char *key);               /* a new handle on the key path */
char *dr_reg_handle_path(uintptr_t h);                      /* the key path (malloc'd), NULL for no key handle */
uint32_t dr_reg_value_type(const dr_reg_value *value);      /* REG_SZ, REG_DWORD, ... */
uint8_t *dr_reg_value_data(const dr_reg_value *value, uint32_t *size); /* the data as Windows gives it (UTF-16, ...), malloc'd */
char *dr_base64_encode(const uint8_t *data, size_t size);   /* for "bytearray" values (malloc'd) */

/* --- apptools: blank placeholder icons --- */
/* Icons that the program loads from Windows' files are host art: the stand-ins hand out a blank icon of the
   given size (pixels). Mono's System.Drawing takes an icon handle (HICON) as a GDI+ image, so that is what
   it is; dr_icon_destroy frees one handed out here and returns 1, else 0. */
void *dr_icon_blank(int size);
int dr_icon_destroy(void *icon);
/* --- procs: thread handles (kernel32 OpenThread) and handles of other processes' objects (kernel32
   DuplicateHandle, ntdll NtQuerySystemInformation/NtQueryObject): the open file descriptors of a process
   (/proc/<pid>/fd) stand for its handles, handle value (fd + 1) * 4 --- */
#define DR_H_THREAD 0x60
#define DR_H_OBJECT 0x61
typedef struct { int pid, tid; uint32_t suspended; } dr_thread;
enum { DR_OBJ_FILE = 1, DR_OBJ_EVENT, DR_OBJ_TIMER, DR_OBJ_IOCOMPLETION, DR_OBJ_SECTION, DR_OBJ_TYPES };
typedef struct { int pid, fd, type; char target[4096]; } dr_object;
int dr_object_read(int pid, int fd, dr_object *o);          /* 0, or -1 with errno (a Win32 error) set */
const char *dr_object_type_name(int type);                   /* "File", "Event", ... */
/* --- host: the device installer log --- */
/* Appends a section to the device installer log, INF/SetupAPI.dev.log in the Windows folder (SystemRoot, else
   windir), as Windows writes one for a device change: "[<title> - <instance id>]", its start time, the line
   "     <text>", its end time and "[Exit status: SUCCESS]". The log gets its header first when it is new; nothing
   is written when there is no Windows folder. Keeps errno. */
void dr_devlog_section(const char *title, const char *instance_id, const char *text);
/* The instance IDs of the device set (malloc'd, NULL-terminated), and, after the set was read again, a
   "Device Install (Hardware initiated)" section for each device that the list lacks (frees the list). */
char **dr_devlog_device_ids(void);
void dr_devlog_new_devices(char **before);

/* --- appcmds: the machine's own power and session requests --- */
/* Records a request (log off, reboot, power off, sleep, hibernate, lock) as one line "<UTC time> <call> <text>"
   in the file named by DR_POWER_REQUESTS_FILE; it is never carried out. TRUE, or FALSE with
   ERROR_ACCESS_DENIED when there is no such file to write. */
BOOL dr_power_request(const char *call, const char *format, ...);

/* --- drvpkg: shadow copies (vssapi DoSnapshotSet makes them; kernel32 CopyFileW reads
   "\\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy<number>\<path>" as <volume>/<path>: a shadow copy is the live volume;
   its number is the handle's value, the handle's object the volume's folder) --- */
#define DR_H_SHADOW_COPY 0x72
/* kernel32's volume handles (CreateFileW "\\.\X:"), closed by CloseHandle */
#define DR_H_VOLUME 0x70

#endif
