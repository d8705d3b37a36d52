/*
 * vssapi.c - stand-in for the Windows DLL vssapi.dll (built as libvssapi.so): the Volume Shadow Copy Service's
 * backup components as Windows Vista and later export them (CreateVssBackupComponentsInternal,
 * VssFreeSnapshotPropertiesInternal), which the program binds with kernel32 LoadLibraryW and GetProcAddress.
 *
 * Linux locks no files, so a shadow copy of a volume (a folder that is the root of a file system) of the stand-in
 * host is the live volume itself: its device object "\\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy<N>" is a
 * shadow copy handle of the stand-ins (drstate.h) that kernel32's CopyFileW maps back onto the volume's folder.
 * There are no writers: each step is done at once and its IVssAsync object is finished. A snapshot lives until
 * DeleteSnapshots or the release of its backup components, as in Windows' backup context. Only the
 * IVssBackupComponents slots the program calls do work; the others return E_NOTIMPL.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/random.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef int32_t HRESULT;
#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define VSS_E_BAD_STATE ((HRESULT)0x80042301)
#define VSS_E_OBJECT_NOT_FOUND ((HRESULT)0x80042308)
#define VSS_E_VOLUME_NOT_SUPPORTED ((HRESULT)0x8004230C)
#define VSS_E_MAXIMUM_NUMBER_OF_VOLUMES_REACHED ((HRESULT)0x80042312)
#define VSS_E_SNAPSHOT_SET_IN_PROGRESS ((HRESULT)0x80042316)
#define VSS_OBJECT_SNAPSHOT_SET 2
#define VSS_OBJECT_SNAPSHOT 3
#define VSS_SS_CREATED 12
#define MAX_VOLUMES 64

static const DR_GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const DR_GUID IID_IVssBackupComponents = { 0x665C1D5F, 0xC218, 0x414D, { 0xA0, 0x5D, 0x7F, 0xEF, 0x5F, 0x9D, 0x5C, 0x86 } };
static const DR_GUID IID_IVssAsync = { 0x507C37B4, 0xCF5B, 0x4E95, { 0xB0, 0xAF, 0x14, 0xEB, 0x97, 0x67, 0x46, 0x7E } };
static const DR_GUID VSS_SYSTEM_PROVIDER = { 0xB5946137, 0x7B9F, 0x4925, { 0xAF, 0x80, 0x51, 0xAB, 0xD6, 0x0B, 0x20, 0xD5 } };

typedef struct {
    DR_GUID snapshotId, snapshotSetId;
    int32_t snapshotsCount;
    WCHAR *snapshotDeviceObject, *originalVolumeName, *originatingMachine, *serviceMachine, *exposedName, *exposedPath;
    DR_GUID providerId;
    int32_t snapshotAttributes;
    int64_t creationTimestamp;
    int32_t status;
} VSS_SNAPSHOT_PROP;

/* A COM object: its vtable, reference count and interface; the backup components add their snapshot set. */
typedef struct { void **vtbl; int refs; const DR_GUID *iid; } com_object;
typedef struct { DR_GUID id; char *volume; uintptr_t copy; int64_t created; } snapshot;
typedef struct {
    com_object com;
    int initialized, set_started, count;
    DR_GUID set_id;
    snapshot snapshots[MAX_VOLUMES];
} backup_components;

static void new_guid(DR_GUID *g)
{
    if (getrandom(g, sizeof *g, 0) != sizeof *g) memset(g, 0, sizeof *g);
    g->d3 = (uint16_t)((g->d3 & 0x0FFF) | 0x4000);
    g->d4[0] = (uint8_t)((g->d4[0] & 0x3F) | 0x80);
}

static HRESULT QueryInterface(com_object *o, const DR_GUID *iid, void **out)
{
    if (!out) return E_POINTER;
    *out = NULL;
    if (!iid || (memcmp(iid, &IID_IUnknown, sizeof *iid) && memcmp(iid, o->iid, sizeof *iid))) return E_NOINTERFACE;
    __atomic_add_fetch(&o->refs, 1, __ATOMIC_SEQ_CST);
    *out = o;
    return S_OK;
}

static uint32_t AddRef(com_object *o)
{
    return (uint32_t)__atomic_add_fetch(&o->refs, 1, __ATOMIC_SEQ_CST);
}

static uint32_t ReleaseAsync(com_object *o)
{
    int refs = __atomic_sub_fetch(&o->refs, 1, __ATOMIC_SEQ_CST);
    if (refs == 0) free(o);
    return (uint32_t)refs;
}

static HRESULT NotImplemented(void)
{
    return E_NOTIMPL;
}

/* IVssAsync: the step is done, Wait returns at once. */
static HRESULT Wait(com_object *o, uint32_t milliseconds)
{
    (void)o; (void)milliseconds;
    return S_OK;
}

static void *async_vtbl[] = { QueryInterface, AddRef, ReleaseAsync, NotImplemented, Wait, NotImplemented };

static HRESULT finished(void **async)
{
    if (!async) return E_POINTER;
    com_object *o = malloc(sizeof *o);
    o->vtbl = async_vtbl;
    o->refs = 1;
    o->iid = &IID_IVssAsync;
    *async = o;
    return S_OK;
}

/* Deletes snapshot i of the set: its shadow copy handle goes. */
static void delete_snapshot(backup_components *b, int i)
{
    dr_handle_close(b->snapshots[i].copy, DR_H_SHADOW_COPY);
    free(b->snapshots[i].volume);
    b->snapshots[i] = b->snapshots[--b->count];
}

static uint32_t ReleaseBackupComponents(backup_components *b)
{
    int refs = __atomic_sub_fetch(&b->com.refs, 1, __ATOMIC_SEQ_CST);
    if (refs == 0) {
        while (b->count) delete_snapshot(b, b->count - 1);
        free(b);
    }
    return (uint32_t)refs;
}

static HRESULT InitializeForBackup(backup_components *b, const WCHAR *xml)
{
    (void)xml;
    if (b->initialized) return VSS_E_BAD_STATE;
    b->initialized = 1;
    return S_OK;
}

static HRESULT SetBackupState(backup_components *b, uint8_t selectComponents, uint8_t bootableSystemState, int type, uint8_t partialFiles)
{
    (void)selectComponents; (void)bootableSystemState; (void)type; (void)partialFiles;
    return b->initialized ? S_OK : VSS_E_BAD_STATE;
}

/* GatherWriterMetadata, PrepareForBackup: there are no writers to ask. */
static HRESULT WriterStep(backup_components *b, void **async)
{
    return b->initialized ? finished(async) : VSS_E_BAD_STATE;
}

static HRESULT StartSnapshotSet(backup_components *b, DR_GUID *setId)
{
    if (!setId) return E_INVALIDARG;
    if (!b->initialized) return VSS_E_BAD_STATE;
    if (b->set_started) return VSS_E_SNAPSHOT_SET_IN_PROGRESS;
    new_guid(&b->set_id);
    b->set_started = 1;
    *setId = b->set_id;
    return S_OK;
}

/* The volume is a folder that is the root of a file system ('\' as '/'). */
static HRESULT AddToSnapshotSet(backup_components *b, const WCHAR *volumeName, DR_GUID providerId, DR_GUID *snapshotId)
{
    (void)providerId;
    if (!volumeName || !snapshotId) return E_INVALIDARG;
    if (!b->set_started) return VSS_E_BAD_STATE;
    if (b->count == MAX_VOLUMES) return VSS_E_MAXIMUM_NUMBER_OF_VOLUMES_REACHED;
    char *volume = dr_u16_to_utf8(volumeName), *parent = NULL;
    struct stat st, up;
    for (char *p = volume; *p; p++) if (*p == '\\') *p = '/';
    HRESULT hr = S_OK;
    if (stat(volume, &st) != 0 || !S_ISDIR(st.st_mode)) hr = VSS_E_OBJECT_NOT_FOUND;
    else if (asprintf(&parent, "%s/..", volume) < 0 || stat(parent, &up) != 0 || (up.st_dev == st.st_dev && up.st_ino != st.st_ino))
        hr = VSS_E_VOLUME_NOT_SUPPORTED;
    free(parent);
    if (hr != S_OK) { free(volume); return hr; }
    snapshot *s = &b->snapshots[b->count++];
    new_guid(&s->id);
    s->volume = volume;
    s->copy = 0;
    *snapshotId = s->id;
    return S_OK;
}

/* Makes the shadow copies of the set's volumes. */
static HRESULT DoSnapshotSet(backup_components *b, void **async)
{
    if (!async) return E_POINTER;
    if (!b->set_started || b->count == 0) return VSS_E_BAD_STATE;
    struct timespec now;
    clock_gettime(CLOCK_REALTIME, &now);
    for (int i = 0; i < b->count; i++) {
        if (b->snapshots[i].copy) continue;
        b->snapshots[i].copy = dr_handle_new(DR_H_SHADOW_COPY, b->snapshots[i].volume);
        b->snapshots[i].created = ((int64_t)now.tv_sec + 11644473600LL) * 10000000 + now.tv_nsec / 100;
    }
    b->set_started = 0;
    return finished(async);
}

static HRESULT DeleteSnapshots(backup_components *b, DR_GUID id, int type, BOOL force, int64_t *deleted, DR_GUID *nondeleted)
{
    (void)force;
    if (!deleted || !nondeleted || (type != VSS_OBJECT_SNAPSHOT && type != VSS_OBJECT_SNAPSHOT_SET)) return E_INVALIDARG;
    *deleted = 0;
    memset(nondeleted, 0, sizeof *nondeleted);
    for (int i = b->count - 1; i >= 0; i--)
        if (b->snapshots[i].copy && !memcmp(&id, type == VSS_OBJECT_SNAPSHOT ? &b->snapshots[i].id : &b->set_id, sizeof id)) {
            delete_snapshot(b, i);
            ++*deleted;
        }
    return *deleted ? S_OK : VSS_E_OBJECT_NOT_FOUND;
}

static WCHAR *u16(const char *text)
{
    size_t n = dr_utf8_u16len(text) + 1;
    WCHAR *s = malloc(n * sizeof(WCHAR));
    dr_utf8_to_u16(text, s, n);
    return s;
}

/* The properties' strings are the caller's, freed with VssFreeSnapshotPropertiesInternal. */
static HRESULT GetSnapshotProperties(backup_components *b, DR_GUID id, VSS_SNAPSHOT_PROP *prop)
{
    if (!prop) return E_INVALIDARG;
    for (int i = 0; i < b->count; i++) {
        snapshot *s = &b->snapshots[i];
        if (!s->copy || memcmp(&id, &s->id, sizeof id)) continue;
        char device[64], host[256] = "";
        snprintf(device, sizeof device, "\\\\?\\GLOBALROOT\\Device\\HarddiskVolumeShadowCopy%u", (unsigned)s->copy);
        gethostname(host, sizeof host - 1);
        memset(prop, 0, sizeof *prop);
        prop->snapshotId = s->id;
        prop->snapshotSetId = b->set_id;
        prop->snapshotsCount = b->count;
        prop->snapshotDeviceObject = u16(device);
        prop->originalVolumeName = u16(s->volume);
        prop->originatingMachine = u16(host);
        prop->serviceMachine = u16(host);
        prop->providerId = VSS_SYSTEM_PROVIDER;
        prop->creationTimestamp = s->created;
        prop->status = VSS_SS_CREATED;
        return S_OK;
    }
    return VSS_E_OBJECT_NOT_FOUND;
}

#define NI NotImplemented
static void *backup_components_vtbl[] = {
    QueryInterface, AddRef, ReleaseBackupComponents,
    NI, NI, InitializeForBackup, SetBackupState, NI, NI, WriterStep, NI, NI, NI, NI, WriterStep,
    NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI,
    StartSnapshotSet, AddToSnapshotSet, DoSnapshotSet, DeleteSnapshots, NI, NI, GetSnapshotProperties
};
_Static_assert(sizeof backup_components_vtbl / sizeof(void *) == 43, "GetSnapshotProperties is slot 42");

DR_EXPORT HRESULT CreateVssBackupComponentsInternal(void **backup)
{
    if (!backup) return E_INVALIDARG;
    backup_components *b = calloc(1, sizeof *b);
    b->com.vtbl = backup_components_vtbl;
    b->com.refs = 1;
    b->com.iid = &IID_IVssBackupComponents;
    *backup = b;
    return S_OK;
}

DR_EXPORT void VssFreeSnapshotPropertiesInternal(VSS_SNAPSHOT_PROP *prop)
{
    if (!prop) return;
    WCHAR **strings[] = { &prop->snapshotDeviceObject, &prop->originalVolumeName, &prop->originatingMachine,
                          &prop->serviceMachine, &prop->exposedName, &prop->exposedPath };
    for (size_t i = 0; i < sizeof strings / sizeof *strings; i++) { free(*strings[i]); *strings[i] = NULL; }
}
