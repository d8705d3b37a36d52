/*
 * drstate.c - shared state of the Windows stand-ins (see drstate.h). Not a Windows DLL.
 *
 * Holds the record files (device set, service set), the handle table and the text helpers that
 * the stand-in DLLs share.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <pthread.h>
#include <unistd.h>

/* ------------------------------------------------------------------------------------------ */
/* Lock                                                                                        */
/* ------------------------------------------------------------------------------------------ */

static pthread_mutex_t dr_mutex = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

DR_EXPORT void dr_lock(void) { pthread_mutex_lock(&dr_mutex); }
DR_EXPORT void dr_unlock(void) { pthread_mutex_unlock(&dr_mutex); }

/* ------------------------------------------------------------------------------------------ */
/* UTF-16 / UTF-8                                                                              */
/* ------------------------------------------------------------------------------------------ */

DR_EXPORT size_t dr_u16len(const WCHAR *s)
{
    size_t n = 0;
    if (!s) return 0;
    while (s[n]) n++;
    return n;
}

DR_EXPORT char *dr_u16_to_utf8(const WCHAR *s)
{
    if (!s) return NULL;
    size_t n = dr_u16len(s);
    char *out = malloc(n * 3 + 1), *p = out;
    if (!out) return NULL;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c <= 0xDBFF && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | (c >> 6)); *p++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { *p++ = (char)(0xE0 | (c >> 12)); *p++ = (char)(0x80 | ((c >> 6) & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
        else { *p++ = (char)(0xF0 | (c >> 18)); *p++ = (char)(0x80 | ((c >> 12) & 0x3F)); *p++ = (char)(0x80 | ((c >> 6) & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
    }
    *p = 0;
    return out;
}

/* Decodes one UTF-8 sequence; returns the code point and advances *s. */
static uint32_t utf8_next(const unsigned char **s)
{
    const unsigned char *p = *s;
    uint32_t c = *p++;
    if (c >= 0xF0 && p[0] && p[1] && p[2]) { c = ((c & 0x07) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
    else if (c >= 0xE0 && p[0] && p[1]) { c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
    else if (c >= 0xC0 && p[0]) { c = ((c & 0x1F) << 6) | (p[0] & 0x3F); p += 1; }
    *s = p;
    return c;
}

DR_EXPORT size_t dr_utf8_u16len(const char *s)
{
    size_t n = 0;
    const unsigned char *p = (const unsigned char *)s;
    if (!s) return 0;
    while (*p) n += utf8_next(&p) >= 0x10000 ? 2 : 1;
    return n;
}

DR_EXPORT size_t dr_utf8_to_u16(const char *s, WCHAR *out, size_t max_units)
{
    size_t n = 0;
    const unsigned char *p = (const unsigned char *)(s ? s : "");
    if (!out || max_units == 0) return 0;
    while (*p) {
        uint32_t c = utf8_next(&p);
        if (c >= 0x10000) {
            if (n + 2 >= max_units) break;
            c -= 0x10000;
            out[n++] = (WCHAR)(0xD800 + (c >> 10));
            out[n++] = (WCHAR)(0xDC00 + (c & 0x3FF));
        } else {
            if (n + 1 >= max_units) break;
            out[n++] = (WCHAR)c;
        }
    }
    out[n] = 0;
    return n;
}

DR_EXPORT int dr_strcaseeq(const char *a, const char *b)
{
    if (!a || !b) return a == b;
    return strcasecmp(a, b) == 0;
}

DR_EXPORT BOOL dr_copy_out_u16(const char *text, WCHAR *buf, uint32_t units, uint32_t *required)
{
    size_t need = dr_utf8_u16len(text) + 1;
    if (required) *required = (uint32_t)need;
    if (!buf || units < need) {
        dr_set_error(ERROR_INSUFFICIENT_BUFFER);
        return FALSE;
    }
    dr_utf8_to_u16(text, buf, units);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* ------------------------------------------------------------------------------------------ */
/* GUIDs                                                                                       */
/* ------------------------------------------------------------------------------------------ */

DR_EXPORT int dr_guid_parse(const char *s, DR_GUID *g)
{
    unsigned int d1, d2, d3, b[8];
    char tail;
    if (!s) return 0;
    while (isspace((unsigned char)*s)) s++;
    if (*s == '{') s++;
    if (sscanf(s, "%8x-%4x-%4x-%2x%2x-%2x%2x%2x%2x%2x%2x%c", &d1, &d2, &d3,
               &b[0], &b[1], &b[2], &b[3], &b[4], &b[5], &b[6], &b[7], &tail) < 11)
        return 0;
    g->d1 = d1; g->d2 = (uint16_t)d2; g->d3 = (uint16_t)d3;
    for (int i = 0; i < 8; i++) g->d4[i] = (uint8_t)b[i];
    return 1;
}

DR_EXPORT void dr_guid_format(const DR_GUID *g, char out[39])
{
    snprintf(out, 39, "{%08x-%04x-%04x-%02x%02x-%02x%02x%02x%02x%02x%02x}", g->d1, g->d2, g->d3,
             g->d4[0], g->d4[1], g->d4[2], g->d4[3], g->d4[4], g->d4[5], g->d4[6], g->d4[7]);
}

DR_EXPORT int dr_guid_is_null(const DR_GUID *g)
{
    static const DR_GUID zero;
    return memcmp(g, &zero, sizeof zero) == 0;
}

/* ------------------------------------------------------------------------------------------ */
/* Records                                                                                     */
/* ------------------------------------------------------------------------------------------ */

DR_EXPORT dr_record *dr_rec_new(const char *section)
{
    dr_record *r = calloc(1, sizeof *r);
    r->section = strdup(section);
    return r;
}

DR_EXPORT void dr_rec_free(dr_record *r)
{
    if (!r) return;
    for (int i = 0; i < r->count; i++) { free(r->keys[i]); free(r->values[i]); }
    free(r->keys); free(r->values); free(r->section); free(r->comments); free(r);
}

DR_EXPORT const char *dr_rec_get(const dr_record *r, const char *key)
{
    for (int i = 0; r && i < r->count; i++)
        if (strcasecmp(r->keys[i], key) == 0) return r->values[i];
    return NULL;
}

DR_EXPORT void dr_rec_set(dr_record *r, const char *key, const char *value)
{
    for (int i = 0; i < r->count; i++) {
        if (strcasecmp(r->keys[i], key) == 0) {
            if (value) { free(r->values[i]); r->values[i] = strdup(value); }
            else {
                free(r->keys[i]); free(r->values[i]);
                memmove(&r->keys[i], &r->keys[i + 1], (size_t)(r->count - i - 1) * sizeof(char *));
                memmove(&r->values[i], &r->values[i + 1], (size_t)(r->count - i - 1) * sizeof(char *));
                r->count--;
            }
            return;
        }
    }
    if (!value) return;
    if (r->count == r->cap) {
        r->cap = r->cap ? r->cap * 2 : 16;
        r->keys = realloc(r->keys, (size_t)r->cap * sizeof(char *));
        r->values = realloc(r->values, (size_t)r->cap * sizeof(char *));
    }
    r->keys[r->count] = strdup(key);
    r->values[r->count] = strdup(value);
    r->count++;
}

DR_EXPORT unsigned long dr_rec_get_ulong(const dr_record *r, const char *key, unsigned long dflt)
{
    const char *v = dr_rec_get(r, key);
    char *end;
    if (!v || !*v) return dflt;
    unsigned long n = strtoul(v, &end, 0);
    return end == v ? dflt : n;
}

DR_EXPORT int dr_rec_get_bool(const dr_record *r, const char *key, int dflt)
{
    const char *v = dr_rec_get(r, key);
    if (!v || !*v) return dflt;
    if (dr_strcaseeq(v, "yes") || dr_strcaseeq(v, "true") || strcmp(v, "1") == 0) return 1;
    if (dr_strcaseeq(v, "no") || dr_strcaseeq(v, "false") || strcmp(v, "0") == 0) return 0;
    return dflt;
}

static void append_text(char **dst, const char *line)
{
    size_t a = *dst ? strlen(*dst) : 0, b = strlen(line);
    *dst = realloc(*dst, a + b + 2);
    memcpy(*dst + a, line, b);
    (*dst)[a + b] = '\n';
    (*dst)[a + b + 1] = 0;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static void store_clear(dr_store *s)
{
    for (int i = 0; i < s->count; i++) dr_rec_free(s->records[i]);
    free(s->records);
    free(s->trailer);
    s->records = NULL; s->count = s->cap = 0; s->trailer = NULL;
}

DR_EXPORT void dr_store_append(dr_store *s, dr_record *r)
{
    if (s->count == s->cap) {
        s->cap = s->cap ? s->cap * 2 : 32;
        s->records = realloc(s->records, (size_t)s->cap * sizeof(dr_record *));
    }
    s->records[s->count++] = r;
}

DR_EXPORT void dr_store_remove(dr_store *s, int index)
{
    if (index < 0 || index >= s->count) return;
    dr_rec_free(s->records[index]);
    memmove(&s->records[index], &s->records[index + 1], (size_t)(s->count - index - 1) * sizeof(dr_record *));
    s->count--;
}

DR_EXPORT int dr_store_load(dr_store *s)
{
    const char *path = getenv(s->env);
    store_clear(s);
    free(s->path);
    s->path = NULL;
    s->loaded = 1;
    if (!path || !*path) {
        /* No file named: the set is empty. */
        return 0;
    }
    s->path = strdup(path);
    FILE *f = fopen(path, "r");
    if (!f) {
        dr_set_error(ERROR_FILE_NOT_FOUND);
        return -1;
    }
    char *line = NULL, *pending = NULL;
    size_t cap = 0;
    dr_record *cur = NULL;
    while (getline(&line, &cap, f) >= 0) {
        char *t = trim(line);
        if (*t == '#' || *t == ';') { append_text(&pending, t); continue; }
        if (!*t) continue;
        if (*t == '[') {
            char *e = strchr(t, ']');
            if (e) *e = 0;
            cur = dr_rec_new(trim(t + 1));
            cur->comments = pending;
            pending = NULL;
            dr_store_append(s, cur);
            continue;
        }
        char *eq = strchr(t, '=');
        if (!eq || !cur) continue;
        *eq = 0;
        dr_rec_set(cur, trim(t), trim(eq + 1));
    }
    s->trailer = pending;
    free(line);
    fclose(f);
    return 0;
}

DR_EXPORT int dr_store_save(dr_store *s)
{
    if (!s->path) return 0;
    size_t n = strlen(s->path) + 16;
    char *tmp = malloc(n);
    snprintf(tmp, n, "%s.tmp%d", s->path, (int)getpid());
    FILE *f = fopen(tmp, "w");
    if (!f) { free(tmp); dr_set_error(ERROR_ACCESS_DENIED); return -1; }
    for (int i = 0; i < s->count; i++) {
        dr_record *r = s->records[i];
        if (i) fputc('\n', f);
        if (r->comments) fputs(r->comments, f);
        fprintf(f, "[%s]\n", r->section);
        for (int k = 0; k < r->count; k++) fprintf(f, "%s=%s\n", r->keys[k], r->values[k]);
    }
    if (s->trailer) { fputc('\n', f); fputs(s->trailer, f); }
    int bad = ferror(f);
    if (fclose(f) != 0 || bad || rename(tmp, s->path) != 0) {
        unlink(tmp);
        free(tmp);
        dr_set_error(ERROR_ACCESS_DENIED);
        return -1;
    }
    free(tmp);
    return 0;
}

/* ------------------------------------------------------------------------------------------ */
/* Device set                                                                                  */
/* ------------------------------------------------------------------------------------------ */

DR_EXPORT dr_store dr_devices = { "DR_DEVICES_FILE", NULL, 0, 0, 0, NULL, NULL };

/* Instance ID -> devinst number. Numbers are never reused, so a devinst of a removed device
   stays unknown, as Configuration Manager's devnode handles do. */
static struct { char *id; unsigned devinst; } *devmap;
static int devmap_count, devmap_cap;
static unsigned devmap_next = DR_ROOT_DEVINST + 1;

static unsigned devinst_for_id(const char *id)
{
    for (int i = 0; i < devmap_count; i++)
        if (dr_strcaseeq(devmap[i].id, id)) return devmap[i].devinst;
    if (devmap_count == devmap_cap) {
        devmap_cap = devmap_cap ? devmap_cap * 2 : 64;
        devmap = realloc(devmap, (size_t)devmap_cap * sizeof *devmap);
    }
    devmap[devmap_count].id = strdup(id);
    devmap[devmap_count].devinst = devmap_next++;
    return devmap[devmap_count++].devinst;
}

static void devices_number(void)
{
    for (int i = 0; i < dr_devices.count; i++) {
        dr_record *r = dr_devices.records[i];
        const char *id = dr_rec_get(r, "InstanceId");
        if (strcasecmp(r->section, "Device") == 0 && id) devinst_for_id(id);
    }
}

DR_EXPORT void dr_devices_ensure(void)
{
    if (!dr_devices.loaded) {
        dr_store_load(&dr_devices);
        devices_number();
        dr_devices_notify();
    }
}

DR_EXPORT int dr_devices_reload(void)
{
    int rc = dr_store_load(&dr_devices);
    devices_number();
    dr_devices_notify();
    return rc;
}

DR_EXPORT int dr_devices_save(void) { int rc = dr_store_save(&dr_devices); dr_devices_notify(); return rc; }

static int is_device(const dr_record *r)
{
    return strcasecmp(r->section, "Device") == 0 && dr_rec_get(r, "InstanceId");
}

DR_EXPORT dr_record *dr_device_by_id(const char *instance_id)
{
    dr_devices_ensure();
    for (int i = 0; i < dr_devices.count; i++) {
        dr_record *r = dr_devices.records[i];
        if (is_device(r) && dr_strcaseeq(dr_rec_get(r, "InstanceId"), instance_id)) return r;
    }
    return NULL;
}

DR_EXPORT unsigned dr_device_devinst(const dr_record *dev)
{
    return devinst_for_id(dr_rec_get(dev, "InstanceId"));
}

DR_EXPORT dr_record *dr_device_by_devinst(unsigned devinst)
{
    dr_devices_ensure();
    for (int i = 0; i < devmap_count; i++)
        if (devmap[i].devinst == devinst) return dr_device_by_id(devmap[i].id);
    return NULL;
}

DR_EXPORT int dr_device_present(const dr_record *dev) { return dr_rec_get_bool(dev, "Present", 1); }
DR_EXPORT unsigned dr_device_problem(const dr_record *dev) { return (unsigned)dr_rec_get_ulong(dev, "Problem", 0); }
DR_EXPORT int dr_device_removable(const dr_record *dev) { return dr_rec_get_bool(dev, "Removable", 0); }

DR_EXPORT int dr_device_started(const dr_record *dev)
{
    /* A device runs unless it is absent, has a problem, or was stopped. */
    return dr_device_present(dev) && dr_device_problem(dev) == 0 && dr_rec_get_bool(dev, "Started", 1);
}

/* DN_* flags of cfgmgr32.h */
#define DN_ROOT_ENUMERATED 0x00000001
#define DN_DRIVER_LOADED 0x00000002
#define DN_STARTED 0x00000008
#define DN_HAS_PROBLEM 0x00000400
#define DN_DISABLEABLE 0x00002000
#define DN_REMOVABLE 0x00004000

DR_EXPORT uint32_t dr_device_status_flags(const dr_record *dev)
{
    uint32_t f = 0;
    const char *id = dr_rec_get(dev, "InstanceId");
    const char *service = dr_rec_get(dev, "Service");
    if (!dr_device_present(dev)) return 0;
    if (id && strncasecmp(id, "ROOT\\", 5) == 0) f |= DN_ROOT_ENUMERATED;
    if (service && *service && dr_device_problem(dev) == 0) f |= DN_DRIVER_LOADED;
    if (dr_device_started(dev)) f |= DN_STARTED;
    if (dr_device_problem(dev) != 0) f |= DN_HAS_PROBLEM;
    f |= DN_DISABLEABLE;
    if (dr_device_removable(dev)) f |= DN_REMOVABLE;
    return f;
}

DR_EXPORT int dr_device_class_guid(const dr_record *dev, DR_GUID *g)
{
    memset(g, 0, sizeof *g);
    return dr_guid_parse(dr_rec_get(dev, "ClassGuid"), g);
}

DR_EXPORT dr_record *dr_class_by_guid(const DR_GUID *g)
{
    dr_devices_ensure();
    for (int i = 0; i < dr_devices.count; i++) {
        dr_record *r = dr_devices.records[i];
        DR_GUID cg;
        if (strcasecmp(r->section, "Class") == 0 && dr_guid_parse(dr_rec_get(r, "Guid"), &cg) && memcmp(&cg, g, sizeof cg) == 0)
            return r;
    }
    return NULL;
}

DR_EXPORT int dr_device_remove(unsigned devinst)
{
    dr_record *dev = dr_device_by_devinst(devinst);
    if (!dev) { dr_set_error(ERROR_NO_SUCH_DEVINST); return -1; }
    dr_devlog_section("Device Uninstall", dr_rec_get(dev, "InstanceId"), "dvi: {DIF_REMOVE}");
    for (int i = 0; i < dr_devices.count; i++) {
        if (dr_devices.records[i] == dev) { dr_store_remove(&dr_devices, i); break; }
    }
    return dr_devices_save();
}

/* ------------------------------------------------------------------------------------------ */
/* Service set                                                                                 */
/* ------------------------------------------------------------------------------------------ */

DR_EXPORT dr_store dr_services = { "DR_SERVICES_FILE", NULL, 0, 0, 0, NULL, NULL };

DR_EXPORT void dr_services_ensure(void)
{
    if (!dr_services.loaded) dr_store_load(&dr_services);
}

DR_EXPORT dr_record *dr_service_by_name(const char *name)
{
    dr_services_ensure();
    for (int i = 0; name && i < dr_services.count; i++) {
        dr_record *r = dr_services.records[i];
        if (strcasecmp(r->section, "Service") == 0 && dr_strcaseeq(dr_rec_get(r, "Name"), name)) return r;
    }
    return NULL;
}

/* ------------------------------------------------------------------------------------------ */
/* Handles                                                                                     */
/* ------------------------------------------------------------------------------------------ */

#define DR_HANDLE_BASE 0x10000u
#define DR_HANDLE_STEP 4u
static struct { int kind; void *object; } *handles;
static unsigned handle_cap;

DR_EXPORT uintptr_t dr_handle_new(int kind, void *object)
{
    unsigned i;
    dr_lock();
    for (i = 0; i < handle_cap && handles[i].kind != DR_H_FREE; i++) {}
    if (i == handle_cap) {
        unsigned ncap = handle_cap ? handle_cap * 2 : 256;
        handles = realloc(handles, ncap * sizeof *handles);
        memset(handles + handle_cap, 0, (ncap - handle_cap) * sizeof *handles);
        handle_cap = ncap;
    }
    handles[i].kind = kind;
    handles[i].object = object;
    dr_unlock();
    return DR_HANDLE_BASE + i * DR_HANDLE_STEP;
}

static int handle_index(uintptr_t h, unsigned *index)
{
    if (h < DR_HANDLE_BASE || (h - DR_HANDLE_BASE) % DR_HANDLE_STEP) return 0;
    *index = (unsigned)((h - DR_HANDLE_BASE) / DR_HANDLE_STEP);
    return *index < handle_cap && handles[*index].kind != DR_H_FREE;
}

DR_EXPORT int dr_handle_kind(uintptr_t h)
{
    unsigned i;
    int k = DR_H_FREE;
    dr_lock();
    if (handle_index(h, &i)) k = handles[i].kind;
    dr_unlock();
    return k;
}

DR_EXPORT void *dr_handle_get(uintptr_t h, int kind)
{
    unsigned i;
    void *o = NULL;
    dr_lock();
    if (handle_index(h, &i) && handles[i].kind == kind) o = handles[i].object;
    dr_unlock();
    return o;
}

DR_EXPORT void *dr_handle_close(uintptr_t h, int kind)
{
    unsigned i;
    void *o = NULL;
    dr_lock();
    if (handle_index(h, &i) && (kind == 0 || handles[i].kind == kind)) {
        o = handles[i].object;
        handles[i].kind = DR_H_FREE;
        handles[i].object = NULL;
    }
    dr_unlock();
    return o;
}

DR_EXPORT void dr_handle_foreach(int kind, void (*fn)(uintptr_t h, void *object, void *ctx), void *ctx)
{
    for (unsigned i = 0; i < handle_cap; i++)
        if (handles[i].kind == kind) fn(DR_HANDLE_BASE + i * DR_HANDLE_STEP, handles[i].object, ctx);
}

/* ------------------------------------------------------------------------------------------ */
/* Machine names                                                                               */
/* ------------------------------------------------------------------------------------------ */

DR_EXPORT int dr_is_local_machine(const char *machine)
{
    char host[256];
    if (!machine) return 1;
    while (*machine == '\\') machine++;
    if (!*machine || dr_strcaseeq(machine, "localhost") || strcmp(machine, ".") == 0) return 1;
    if (gethostname(host, sizeof host) != 0) return 0;
    host[sizeof host - 1] = 0;
    if (dr_strcaseeq(machine, host)) return 1;
    char *dot = strchr(host, '.');
    if (dot) { *dot = 0; if (dr_strcaseeq(machine, host)) return 1; }
    return 0;
}

DR_EXPORT int dr_is_local_machine_u16(const WCHAR *machine)
{
    char *m = dr_u16_to_utf8(machine);
    int r = dr_is_local_machine(m);
    free(m);
    return r;
}

/* --- events: device-change messages --- */

DR_EXPORT void (*dr_device_change_sink)(uint32_t event, const char *instance_id, const DR_GUID *interface_class);

/* A device as the last dr_devices_notify saw it: running (its interface is there) and its node state. */
typedef struct { char *id; int running; char state[40]; DR_GUID cls; } seen_device;
static seen_device *seen;
static int seen_count = -1;     /* -1: the set was not seen yet */

static seen_device *seen_find(seen_device *list, int count, const char *id)
{
    for (int i = 0; i < count; i++)
        if (dr_strcaseeq(list[i].id, id)) return &list[i];
    return NULL;
}

DR_EXPORT void dr_devices_notify(void)
{
    seen_device *now = calloc((size_t)dr_devices.count + 1, sizeof *now);
    int count = 0, changed = 0;
    for (int i = 0; i < dr_devices.count; i++) {
        dr_record *r = dr_devices.records[i];
        if (!is_device(r)) continue;
        now[count].id = strdup(dr_rec_get(r, "InstanceId"));
        now[count].running = dr_device_started(r);
        snprintf(now[count].state, sizeof now[count].state, "%d %u %d", dr_device_present(r), dr_device_problem(r), now[count].running);
        dr_device_class_guid(r, &now[count].cls);
        count++;
    }
    for (int i = 0; seen_count >= 0 && i < count; i++) {
        seen_device *old = seen_find(seen, seen_count, now[i].id);
        if (!old || strcmp(old->state, now[i].state) != 0) changed = 1;
        if (now[i].running && !(old && old->running) && dr_device_change_sink)
            dr_device_change_sink(DR_DBT_DEVICEARRIVAL, now[i].id, &now[i].cls);
    }
    for (int i = 0; i < seen_count; i++) {
        seen_device *current = seen_find(now, count, seen[i].id);
        if (!current) changed = 1;
        if (seen[i].running && !(current && current->running) && dr_device_change_sink)
            dr_device_change_sink(DR_DBT_DEVICEREMOVECOMPLETE, seen[i].id, &seen[i].cls);
    }
    if (changed && dr_device_change_sink) dr_device_change_sink(DR_DBT_DEVNODES_CHANGED, NULL, NULL);
    for (int i = 0; i < seen_count; i++) free(seen[i].id);
    free(seen);
    seen = now;
    seen_count = count;
}

/* --- registry: Mono's registry folder (see drstate.h) --- */

#include <sys/stat.h>
#include <dirent.h>
#include <ftw.h>

/* The folder of a root key, or NULL; *rest gets the path after the root. */
static char *reg_root_dir(const char *key, const char **rest)
{
    static const struct { const char *names[3]; int user; const char *dir; } roots[] = {
        { { "HKEY_LOCAL_MACHINE", "HKLM", "MACHINE" }, 0, "LocalMachine" },
        { { "HKEY_CLASSES_ROOT", "HKCR", NULL }, 0, "ClassesRoot" },
        { { "HKEY_USERS", "HKU", "USER" }, 0, "Users" },
        { { "HKEY_CURRENT_CONFIG", "HKCC", NULL }, 0, "CurrentConfig" },
        { { "HKEY_CURRENT_USER", "HKCU", NULL }, 1, "CurrentUser" },
    };
    if (!key) return NULL;
    if (strncasecmp(key, "\\Registry\\", 10) == 0) key += 10;
    while (*key == '\\') key++;
    size_t n = strcspn(key, "\\");
    for (size_t i = 0; i < sizeof roots / sizeof roots[0]; i++)
        for (int j = 0; j < 3; j++) {
            const char *name = roots[i].names[j];
            if (!name || strlen(name) != n || strncasecmp(key, name, n) != 0) continue;
            const char *store = roots[i].user ? NULL : getenv("MONO_REGISTRY_PATH");
            const char *home = getenv("HOME");
            char *dir;
            if (store && *store) { if (asprintf(&dir, "%s/%s", store, roots[i].dir) < 0) return NULL; }
            else if (roots[i].user) { if (asprintf(&dir, "%s/.mono/registry/%s", home ? home : "", roots[i].dir) < 0) return NULL; }
            else if (asprintf(&dir, "/usr/share/.mono/registry/%s", roots[i].dir) < 0) return NULL;
            *rest = key + n;
            return dir;
        }
    return NULL;
}

DR_EXPORT char *dr_reg_key_dir(const char *key)
{
    const char *rest;
    char *root = reg_root_dir(key, &rest);
    if (!root) { dr_set_error(ERROR_FILE_NOT_FOUND); return NULL; }
    size_t len = strlen(root);
    char *dir = malloc(len + strlen(rest) + 2), *p = dir + len;
    memcpy(dir, root, len);
    free(root);
    for (const char *s = rest; *s; s++) {
        if (*s == '\\') { if (p[-1] != '/' && s[1] && s[1] != '\\') *p++ = '/'; }
        else *p++ = (char)tolower((unsigned char)*s);
    }
    *p = 0;
    return dir;
}

DR_EXPORT int dr_reg_key_exists(const char *key)
{
    struct stat st;
    char *dir = dr_reg_key_dir(key);
    int r = dir && stat(dir, &st) == 0 && S_ISDIR(st.st_mode);
    free(dir);
    return r;
}

DR_EXPORT int dr_reg_create_key(const char *key)
{
    char *dir = dr_reg_key_dir(key);
    if (!dir) return -1;
    for (char *p = dir + 1; ; p++) {
        if (*p != '/' && *p) continue;
        char c = *p;
        *p = 0;
        if (mkdir(dir, 0755) != 0 && errno != EEXIST) { free(dir); dr_set_error(ERROR_ACCESS_DENIED); return -1; }
        *p = c;
        if (!c) break;
    }
    free(dir);
    return 0;
}

static int reg_remove_entry(const char *path, const struct stat *st, int flag, struct FTW *ftw)
{
    (void)st; (void)flag; (void)ftw;
    return remove(path);
}

DR_EXPORT int dr_reg_delete_key(const char *key)
{
    char *dir = dr_reg_key_dir(key);
    if (!dir || !dr_reg_key_exists(key)) { free(dir); dr_set_error(ERROR_FILE_NOT_FOUND); return -1; }
    dr_lock();
    int r = nftw(dir, reg_remove_entry, 16, FTW_DEPTH | FTW_PHYS);
    dr_unlock();
    free(dir);
    if (r != 0) { dr_set_error(ERROR_ACCESS_DENIED); return -1; }
    return 0;
}

static int reg_name_cmp(const void *a, const void *b) { return strcasecmp(*(char *const *)a, *(char *const *)b); }

DR_EXPORT int dr_reg_subkeys(const char *key, char ***names)
{
    char *dir = dr_reg_key_dir(key);
    DIR *d = dir ? opendir(dir) : NULL;
    *names = NULL;
    if (!d) { free(dir); dr_set_error(ERROR_FILE_NOT_FOUND); return -1; }
    int count = 0, cap = 0;
    struct dirent *e;
    while ((e = readdir(d))) {
        struct stat st;
        char *path;
        if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0) continue;
        if (asprintf(&path, "%s/%s", dir, e->d_name) < 0) continue;
        int isdir = stat(path, &st) == 0 && S_ISDIR(st.st_mode);
        free(path);
        if (!isdir) continue;
        if (count == cap) { cap = cap ? cap * 2 : 16; *names = realloc(*names, cap * sizeof(char *)); }
        (*names)[count++] = strdup(e->d_name);
    }
    closedir(d);
    free(dir);
    if (count) qsort(*names, count, sizeof(char *), reg_name_cmp);
    return count;
}

DR_EXPORT void dr_reg_free_list(char **list, int count)
{
    for (int i = 0; i < count; i++) free(list[i]);
    free(list);
}

DR_EXPORT void dr_reg_free_values(dr_reg_value *values, int count)
{
    for (int i = 0; i < count; i++) { free(values[i].name); free(values[i].type); free(values[i].data); }
    free(values);
}

/* XML text of Mono's values.xml: the five entities, and numeric ones. */
static char *reg_unescape(const char *s, size_t n)
{
    char *out = malloc(n + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        static const struct { const char *ent; char c; } ents[] = {
            { "&lt;", '<' }, { "&gt;", '>' }, { "&amp;", '&' }, { "&quot;", '"' }, { "&apos;", '\'' } };
        int done = 0;
        if (s[i] == '&') {
            for (size_t j = 0; j < 5 && !done; j++) {
                size_t l = strlen(ents[j].ent);
                if (i + l <= n && strncmp(s + i, ents[j].ent, l) == 0) { *p++ = ents[j].c; i += l - 1; done = 1; }
            }
            if (!done && i + 2 < n && s[i + 1] == '#') {
                const char *semi = memchr(s + i, ';', n - i);
                if (semi) {
                    unsigned long c = s[i + 2] == 'x' ? strtoul(s + i + 3, NULL, 16) : strtoul(s + i + 2, NULL, 10);
                    WCHAR w[3] = { 0 };
                    if (c >= 0x10000) { w[0] = (WCHAR)(0xD800 + ((c - 0x10000) >> 10)); w[1] = (WCHAR)(0xDC00 + (c & 0x3FF)); }
                    else w[0] = (WCHAR)c;
                    char *u = dr_u16_to_utf8(w);
                    size_t ul = strlen(u);
                    if (ul <= (size_t)(semi - (s + i)) + 1) { memcpy(p, u, ul); p += ul; i = semi - s; done = 1; }
                    free(u);
                }
            }
        }
        if (!done) *p++ = s[i];
    }
    *p = 0;
    return out;
}

static char *reg_attr(const char *tag, const char *end, const char *attr)
{
    size_t l = strlen(attr);
    for (const char *p = tag; p + l + 2 < end; p++)
        if (strncmp(p, attr, l) == 0 && p[l] == '=' && p[l + 1] == '"' && (p[-1] == ' ' || p[-1] == '\n' || p[-1] == '\t')) {
            const char *q = memchr(p + l + 2, '"', end - (p + l + 2));
            return q ? reg_unescape(p + l + 2, q - (p + l + 2)) : NULL;
        }
    return NULL;
}

static char *reg_read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    size_t cap = 4096, len = 0, n;
    char *buf = malloc(cap);
    while ((n = fread(buf + len, 1, cap - len - 1, f)) > 0) {
        len += n;
        if (cap - len < 2) buf = realloc(buf, cap *= 2);
    }
    fclose(f);
    buf[len] = 0;
    return buf;
}

DR_EXPORT int dr_reg_values(const char *key, dr_reg_value **values)
{
    *values = NULL;
    if (!dr_reg_key_exists(key)) { dr_set_error(ERROR_FILE_NOT_FOUND); return -1; }
    char *dir = dr_reg_key_dir(key), *path;
    if (asprintf(&path, "%s/values.xml", dir) < 0) { free(dir); return -1; }
    free(dir);
    dr_lock();
    char *xml = reg_read_file(path);
    dr_unlock();
    free(path);
    if (!xml) return 0;
    int count = 0, cap = 0;
    for (const char *p = strstr(xml, "<value"); p; p = strstr(p, "<value")) {
        if (p[6] != ' ' && p[6] != '\n' && p[6] != '\t') { p += 6; continue; }
        const char *gt = strchr(p, '>');
        if (!gt) break;
        dr_reg_value v = { reg_attr(p, gt, "name"), reg_attr(p, gt, "type"), NULL, 0 };
        const char *next = gt + 1;
        if (gt[-1] == '/') v.data = strdup("");
        else {
            const char *close = strstr(gt, "</value>");
            if (!close) close = gt + strlen(gt);
            next = close;
            if (v.type && strcmp(v.type, "string-array") == 0) {
                size_t cap2 = 16;
                v.data = malloc(cap2);
                for (const char *s = strstr(gt, "<string"); s && s < close; s = strstr(s + 1, "<string")) {
                    const char *sgt = strchr(s, '>'), *send;
                    char *text;
                    if (!sgt || sgt > close) break;
                    if (sgt[-1] == '/') text = strdup("");
                    else {
                        send = strstr(sgt, "</string>");
                        if (!send || send > close) break;
                        text = reg_unescape(sgt + 1, send - sgt - 1);
                    }
                    size_t tl = strlen(text) + 1;
                    while (v.size + tl > cap2) v.data = realloc(v.data, cap2 *= 2);
                    memcpy(v.data + v.size, text, tl);
                    v.size += tl;
                    free(text);
                }
            } else v.data = reg_unescape(gt + 1, close - gt - 1);
        }
        if (!v.type) v.type = strdup("string");
        if (!v.name) v.name = strdup("");
        if (strcmp(v.type, "string-array") != 0) v.size = strlen(v.data);
        if (count == cap) { cap = cap ? cap * 2 : 8; *values = realloc(*values, cap * sizeof(dr_reg_value)); }
        (*values)[count++] = v;
        p = next;
    }
    free(xml);
    return count;
}

static void reg_write_escaped(FILE *f, const char *s)
{
    for (; *s; s++)
        switch (*s) {
        case '<': fputs("&lt;", f); break;
        case '>': fputs("&gt;", f); break;
        case '&': fputs("&amp;", f); break;
        case '"': fputs("&quot;", f); break;
        case '\'': fputs("&apos;", f); break;
        default: fputc(*s, f);
        }
}

/* Writes values.xml of a key as Mono writes it (via a temporary file and rename). */
static int reg_write_values(const char *key, const dr_reg_value *values, int count)
{
    char *dir = dr_reg_key_dir(key), *path, *tmp;
    if (!dir) return -1;
    if (asprintf(&path, "%s/values.xml", dir) < 0 || asprintf(&tmp, "%s/values.xml.%d", dir, (int)getpid()) < 0) { free(dir); return -1; }
    free(dir);
    FILE *f = fopen(tmp, "w");
    if (!f) { free(path); free(tmp); dr_set_error(ERROR_ACCESS_DENIED); return -1; }
    fputs("<values>\n", f);
    for (int i = 0; i < count; i++) {
        fputs("<value name=\"", f);
        reg_write_escaped(f, values[i].name);
        fprintf(f, "\"\ntype=\"%s\"", values[i].type);
        if (strcmp(values[i].type, "string-array") == 0) {
            fputs(">\n", f);
            for (size_t o = 0; o < values[i].size; o += strlen(values[i].data + o) + 1) {
                fputs("<string>", f);
                reg_write_escaped(f, values[i].data + o);
                fputs("</string>\n", f);
            }
            fputs("</value>\n", f);
        } else if (!values[i].data[0]) fputs("/>\n", f);
        else {
            fputc('>', f);
            reg_write_escaped(f, values[i].data);
            fputs("</value>\n", f);
        }
    }
    fputs("</values>\n", f);
    int r = fclose(f) == 0 && rename(tmp, path) == 0 ? 0 : -1;
    if (r) { unlink(tmp); dr_set_error(ERROR_ACCESS_DENIED); }
    free(path);
    free(tmp);
    return r;
}

DR_EXPORT int dr_reg_set_value(const char *key, const dr_reg_value *value)
{
    dr_reg_value *values;
    dr_lock();
    if (dr_reg_create_key(key) != 0) { dr_unlock(); return -1; }
    int count = dr_reg_values(key, &values), i;
    if (count < 0) { dr_unlock(); return -1; }
    for (i = 0; i < count && !dr_strcaseeq(values[i].name, value->name); i++) {}
    if (i == count) {
        values = realloc(values, (count + 1) * sizeof(dr_reg_value));
        values[count++].name = strdup(value->name);
    } else { free(values[i].type); free(values[i].data); }
    values[i].type = strdup(value->type);
    values[i].size = value->size;
    values[i].data = malloc(value->size + 1);
    memcpy(values[i].data, value->data, value->size);
    values[i].data[value->size] = 0;
    int r = reg_write_values(key, values, count);
    dr_unlock();
    dr_reg_free_values(values, count);
    return r;
}

DR_EXPORT int dr_reg_delete_value(const char *key, const char *name)
{
    dr_reg_value *values;
    dr_lock();
    int count = dr_reg_values(key, &values), i, r = -1;
    for (i = 0; i < count && !dr_strcaseeq(values[i].name, name); i++) {}
    if (count >= 0 && i < count) {
        dr_reg_value gone = values[i];
        values[i] = values[count - 1];
        values[count - 1] = gone;
        r = reg_write_values(key, values, count - 1);
    } else if (count >= 0) dr_set_error(ERROR_FILE_NOT_FOUND);
    dr_unlock();
    if (count > 0) dr_reg_free_values(values, count);
    return r;
}

/* The value of that name, or NULL (with errno). */
static dr_reg_value *reg_find(const char *key, const char *name, dr_reg_value **values, int *count)
{
    *count = dr_reg_values(key, values);
    for (int i = 0; i < *count; i++)
        if (dr_strcaseeq((*values)[i].name, name)) return &(*values)[i];
    dr_set_error(ERROR_FILE_NOT_FOUND);
    return NULL;
}

DR_EXPORT char *dr_reg_get_string(const char *key, const char *name)
{
    dr_reg_value *values, *v;
    int count;
    char *r = NULL;
    if ((v = reg_find(key, name, &values, &count)) && (strcmp(v->type, "string") == 0 || strcmp(v->type, "expand") == 0))
        r = strdup(v->data);
    else if (v) dr_set_error(ERROR_INVALID_DATA);
    if (count > 0) dr_reg_free_values(values, count);
    return r;
}

DR_EXPORT int dr_reg_get_dword(const char *key, const char *name, uint32_t *value)
{
    dr_reg_value *values, *v;
    int count, r = -1;
    if ((v = reg_find(key, name, &values, &count)) && strcmp(v->type, "int") == 0) { *value = (uint32_t)strtol(v->data, NULL, 10); r = 0; }
    else if (v) dr_set_error(ERROR_INVALID_DATA);
    if (count > 0) dr_reg_free_values(values, count);
    return r;
}

DR_EXPORT int dr_reg_get_multi(const char *key, const char *name, char ***strings)
{
    dr_reg_value *values, *v;
    int count, n = -1;
    *strings = NULL;
    if ((v = reg_find(key, name, &values, &count)) && strcmp(v->type, "string-array") == 0) {
        n = 0;
        for (size_t o = 0; o < v->size; o += strlen(v->data + o) + 1) {
            *strings = realloc(*strings, (n + 1) * sizeof(char *));
            (*strings)[n++] = strdup(v->data + o);
        }
    } else if (v) dr_set_error(ERROR_INVALID_DATA);
    if (count > 0) dr_reg_free_values(values, count);
    return n;
}

static int reg_set_text(const char *key, const char *name, const char *type, const char *text)
{
    dr_reg_value v = { (char *)name, (char *)type, (char *)text, strlen(text) };
    return dr_reg_set_value(key, &v);
}

DR_EXPORT int dr_reg_set_string(const char *key, const char *name, const char *value) { return reg_set_text(key, name, "string", value); }
DR_EXPORT int dr_reg_set_expand_string(const char *key, const char *name, const char *value) { return reg_set_text(key, name, "expand", value); }

DR_EXPORT int dr_reg_set_dword(const char *key, const char *name, uint32_t value)
{
    char text[16];
    snprintf(text, sizeof text, "%d", (int32_t)value);   /* Mono reads "int" values as Int32 */
    return reg_set_text(key, name, "int", text);
}

DR_EXPORT int dr_reg_set_multi(const char *key, const char *name, const char *const *strings, int count)
{
    size_t size = 0;
    for (int i = 0; i < count; i++) size += strlen(strings[i]) + 1;
    char *data = malloc(size + 1), *p = data;
    for (int i = 0; i < count; i++) { size_t l = strlen(strings[i]) + 1; memcpy(p, strings[i], l); p += l; }
    dr_reg_value v = { (char *)name, "string-array", data, size };
    int r = dr_reg_set_value(key, &v);
    free(data);
    return r;
}

/* --- appcmds: privileges of the process token --- */

static const char *const privilege_names[DR_MAX_PRIVILEGE + 1][2] = {
    [2] = { "SeCreateTokenPrivilege", "Create a token object" },
    [3] = { "SeAssignPrimaryTokenPrivilege", "Replace a process level token" },
    [4] = { "SeLockMemoryPrivilege", "Lock pages in memory" },
    [5] = { "SeIncreaseQuotaPrivilege", "Adjust memory quotas for a process" },
    [6] = { "SeMachineAccountPrivilege", "Add workstations to domain" },
    [7] = { "SeTcbPrivilege", "Act as part of the operating system" },
    [8] = { "SeSecurityPrivilege", "Manage auditing and security log" },
    [9] = { "SeTakeOwnershipPrivilege", "Take ownership of files or other objects" },
    [10] = { "SeLoadDriverPrivilege", "Load and unload device drivers" },
    [11] = { "SeSystemProfilePrivilege", "Profile system performance" },
    [12] = { "SeSystemtimePrivilege", "Change the system time" },
    [13] = { "SeProfileSingleProcessPrivilege", "Profile single process" },
    [14] = { "SeIncreaseBasePriorityPrivilege", "Increase scheduling priority" },
    [15] = { "SeCreatePagefilePrivilege", "Create a pagefile" },
    [16] = { "SeCreatePermanentPrivilege", "Create permanent shared objects" },
    [17] = { "SeBackupPrivilege", "Back up files and directories" },
    [18] = { "SeRestorePrivilege", "Restore files and directories" },
    [19] = { "SeShutdownPrivilege", "Shut down the system" },
    [20] = { "SeDebugPrivilege", "Debug programs" },
    [21] = { "SeAuditPrivilege", "Generate security audits" },
    [22] = { "SeSystemEnvironmentPrivilege", "Modify firmware environment values" },
    [23] = { "SeChangeNotifyPrivilege", "Bypass traverse checking" },
    [24] = { "SeRemoteShutdownPrivilege", "Force shutdown from a remote system" },
    [25] = { "SeUndockPrivilege", "Remove computer from docking station" },
    [26] = { "SeSyncAgentPrivilege", "Synchronize directory service data" },
    [27] = { "SeEnableDelegationPrivilege", "Enable computer and user accounts to be trusted for delegation" },
    [28] = { "SeManageVolumePrivilege", "Perform volume maintenance tasks" },
    [29] = { "SeImpersonatePrivilege", "Impersonate a client after authentication" },
    [30] = { "SeCreateGlobalPrivilege", "Create global objects" },
    [31] = { "SeTrustedCredManAccessPrivilege", "Access Credential Manager as a trusted caller" },
    [32] = { "SeRelabelPrivilege", "Modify an object label" },
    [33] = { "SeIncreaseWorkingSetPrivilege", "Increase a process working set" },
    [34] = { "SeTimeZonePrivilege", "Change the time zone" },
    [35] = { "SeCreateSymbolicLinkPrivilege", "Create symbolic links" },
    [36] = { "SeDelegateSessionUserImpersonatePrivilege", "Obtain an impersonation token for another user in the same session" },
};

static unsigned char privilege_enabled[DR_MAX_PRIVILEGE + 1] = { [23] = 1 };

DR_EXPORT int dr_privilege_held(long uid, uint32_t privilege)
{
    if (privilege < DR_MIN_PRIVILEGE || privilege > DR_MAX_PRIVILEGE) return 0;
    return uid == 0 || privilege == 19 || privilege == 23 || privilege == 25 || privilege == 33 || privilege == 34;
}

DR_EXPORT int dr_privilege_enabled(uint32_t privilege)
{
    return dr_privilege_held((long)geteuid(), privilege) && privilege_enabled[privilege];
}

DR_EXPORT void dr_privilege_set(uint32_t privilege, int enable)
{
    if (dr_privilege_held((long)geteuid(), privilege)) privilege_enabled[privilege] = enable ? 1 : 0;
}

DR_EXPORT const char *dr_privilege_name(uint32_t privilege)
{
    return privilege <= DR_MAX_PRIVILEGE ? privilege_names[privilege][0] : NULL;
}

DR_EXPORT const char *dr_privilege_display_name(uint32_t privilege)
{
    return privilege <= DR_MAX_PRIVILEGE ? privilege_names[privilege][1] : NULL;
}

DR_EXPORT uintptr_t dr_reg_handle_new(const char *key)
{
    return dr_handle_new(DR_H_REGKEY, strdup(key));
}

DR_EXPORT char *dr_reg_handle_path(uintptr_t h)
{
    static const char *const roots[] = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS", NULL, "HKEY_CURRENT_CONFIG" };
    char *path = NULL;
    if ((uint32_t)h >= 0x80000000u && (uint32_t)h <= 0x80000005u && (h >> 32 == 0 || h >> 32 == 0xFFFFFFFFu))
        return roots[(uint32_t)h - 0x80000000u] ? strdup(roots[(uint32_t)h - 0x80000000u]) : NULL;
    dr_lock();
    const char *key = dr_handle_get(h, DR_H_REGKEY);
    if (key) path = strdup(key);
    dr_unlock();
    return path;
}

static const char b64[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

DR_EXPORT char *dr_base64_encode(const uint8_t *data, size_t size)
{
    char *out = malloc((size + 2) / 3 * 4 + 1), *p = out;
    for (size_t i = 0; i < size; i += 3) {
        uint32_t v = (uint32_t)data[i] << 16 | (i + 1 < size ? (uint32_t)data[i + 1] << 8 : 0) | (i + 2 < size ? data[i + 2] : 0);
        *p++ = b64[v >> 18];
        *p++ = b64[(v >> 12) & 63];
        *p++ = i + 1 < size ? b64[(v >> 6) & 63] : '=';
        *p++ = i + 2 < size ? b64[v & 63] : '=';
    }
    *p = 0;
    return out;
}

DR_EXPORT uint32_t dr_reg_value_type(const dr_reg_value *value)
{
    static const struct { const char *word; uint32_t type; } types[] = {
        { "string", 1 }, { "expand", 2 }, { "bytearray", 3 }, { "int", 4 }, { "string-array", 7 }, { "qword", 11 } };
    for (size_t i = 0; i < sizeof types / sizeof types[0]; i++)
        if (strcmp(value->type, types[i].word) == 0) return types[i].type;
    return 0;
}

DR_EXPORT uint8_t *dr_reg_value_data(const dr_reg_value *value, uint32_t *size)
{
    uint32_t type = dr_reg_value_type(value);
    uint8_t *out;
    if (type == 4 || type == 11) {
        *size = type == 4 ? 4 : 8;
        out = malloc(8);
        if (type == 4) { int32_t v = (int32_t)strtol(value->data, NULL, 10); memcpy(out, &v, 4); }
        else { int64_t v = strtoll(value->data, NULL, 10); memcpy(out, &v, 8); }
    } else if (type == 3) {
        out = malloc(value->size / 4 * 3 + 3);
        uint32_t n = 0, acc = 0, bits = 0;
        for (const char *s = value->data; *s; s++) {
            const char *c = strchr(b64, *s);
            if (!c || *s == '=') continue;
            acc = acc << 6 | (uint32_t)(c - b64);
            if ((bits += 6) >= 8) { bits -= 8; out[n++] = (uint8_t)(acc >> bits); }
        }
        *size = n;
    } else if (type == 7) {
        size_t units = 1;
        for (size_t o = 0; o < value->size; o += strlen(value->data + o) + 1) units += dr_utf8_u16len(value->data + o) + 1;
        WCHAR *w = malloc(units * 2), *p = w;
        for (size_t o = 0; o < value->size; o += strlen(value->data + o) + 1) p += dr_utf8_to_u16(value->data + o, p, units - (p - w)) + 1;
        *p = 0;
        *size = (uint32_t)units * 2;
        out = (uint8_t *)w;
    } else {
        size_t units = dr_utf8_u16len(value->data) + 1;
        out = malloc(units * 2);
        dr_utf8_to_u16(value->data, (WCHAR *)out, units);
        *size = (uint32_t)units * 2;
    }
    return out;
}

/* --- apptools: blank placeholder icons --- */

#include <dlfcn.h>

static pthread_mutex_t icon_lock = PTHREAD_MUTEX_INITIALIZER;
static void **icons;
static int icon_count, icon_cap;

/* GDI+ of the process: the libgdiplus that Mono's System.Drawing has loaded (and started) already. */
static void *gdiplus_function(const char *name)
{
    static void *lib;
    if (!lib) lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_NOLOAD);
    if (!lib) lib = dlopen("libgdiplus.so", RTLD_NOW | RTLD_NOLOAD);
    return lib ? dlsym(lib, name) : NULL;
}

DR_EXPORT void *dr_icon_blank(int size)
{
    int (*create)(int, int, int, int, void *, void **) = (int (*)(int, int, int, int, void *, void **))gdiplus_function("GdipCreateBitmapFromScan0");
    void *image = NULL;
    /* 0x26200A: PixelFormat32bppARGB, all pixels transparent. */
    if (!create || create(size > 0 ? size : 32, size > 0 ? size : 32, 0, 0x26200A, NULL, &image) != 0 || !image) {
        dr_set_error(ERROR_NOT_ENOUGH_MEMORY);
        return NULL;
    }
    pthread_mutex_lock(&icon_lock);
    if (icon_count == icon_cap) {
        icon_cap = icon_cap ? icon_cap * 2 : 16;
        icons = realloc(icons, (size_t)icon_cap * sizeof *icons);
    }
    icons[icon_count++] = image;
    pthread_mutex_unlock(&icon_lock);
    return image;
}

DR_EXPORT int dr_icon_destroy(void *icon)
{
    int found = 0;
    pthread_mutex_lock(&icon_lock);
    for (int i = 0; i < icon_count && !found; i++)
        if (icons[i] == icon) { icons[i] = icons[--icon_count]; found = 1; }
    pthread_mutex_unlock(&icon_lock);
    if (found) {
        int (*dispose)(void *) = (int (*)(void *))gdiplus_function("GdipDisposeImage");
        if (dispose) dispose(icon);
    }
    return found;
}

/* --- procs: the objects behind other processes' handles (open file descriptors, /proc/<pid>/fd) --- */

DR_EXPORT const char *dr_object_type_name(int type)
{
    static const char *const names[DR_OBJ_TYPES] = { "", "File", "Event", "Timer", "IoCompletion", "Section" };
    return type > 0 && type < DR_OBJ_TYPES ? names[type] : "";
}

/* The object of descriptor fd of process pid: what the link names it, and the Windows type of such
   an object (event, timer and epoll descriptors; memory files are sections; the rest are files). */
DR_EXPORT int dr_object_read(int pid, int fd, dr_object *o)
{
    char link[64];
    snprintf(link, sizeof link, "/proc/%d/fd/%d", pid, fd);
    ssize_t n = readlink(link, o->target, sizeof o->target - 1);
    if (n < 0) { dr_set_error(errno == ENOENT ? ERROR_INVALID_HANDLE : ERROR_ACCESS_DENIED); return -1; }
    o->target[n] = 0;
    o->pid = pid;
    o->fd = fd;
    o->type = DR_OBJ_FILE;
    if (strstr(o->target, "[eventfd") || strstr(o->target, "[signalfd")) o->type = DR_OBJ_EVENT;
    else if (strstr(o->target, "[timerfd")) o->type = DR_OBJ_TIMER;
    else if (strstr(o->target, "[eventpoll")) o->type = DR_OBJ_IOCOMPLETION;
    else if (strncmp(o->target, "/memfd:", 7) == 0) o->type = DR_OBJ_SECTION;
    return 0;
}

/* --- host: the device installer log --- */
#include <time.h>
#include <sys/time.h>

static void devlog_time(char *out, size_t size)
{
    struct timeval now;
    struct tm local;
    gettimeofday(&now, NULL);
    localtime_r(&now.tv_sec, &local);
    size_t n = strftime(out, size, "%Y/%m/%d %H:%M:%S", &local);
    snprintf(out + n, size - n, ".%03d", (int)(now.tv_usec / 1000));
}

DR_EXPORT void dr_devlog_section(const char *title, const char *instance_id, const char *text)
{
    int saved = errno;
    const char *windows = getenv("SystemRoot");
    char path[4096], start[32], end[32];
    struct stat st;
    if (!windows || !*windows) windows = getenv("windir");
    if (windows && *windows) {
        snprintf(path, sizeof path, "%s/INF", windows);
        if (stat(path, &st) == 0 && S_ISDIR(st.st_mode)) {
            strncat(path, "/SetupAPI.dev.log", sizeof path - strlen(path) - 1);
            int is_new = stat(path, &st) != 0;
            FILE *f = fopen(path, "a");
            if (f) {
                devlog_time(start, sizeof start);
                if (is_new)
                    fprintf(f, "[Device Install Log]\r\n     OS Version = 6.1.7601\r\n     Service Pack = 1.0\r\n     Suite = 0x0100\r\n"
                               "     ProductType = 1\r\n     Architecture = amd64\r\n\r\n[BeginLog]\r\n\r\n[Boot Session: %s]\r\n", start);
                devlog_time(end, sizeof end);
                fprintf(f, "\r\n>>>  [%s - %s]\r\n>>>  Section start %s\r\n     %s\r\n<<<  Section end %s\r\n<<<  [Exit status: SUCCESS]\r\n",
                        title, instance_id ? instance_id : "", start, text, end);
                fclose(f);
            }
        }
    }
    errno = saved;
}

DR_EXPORT char **dr_devlog_device_ids(void)
{
    dr_devices_ensure();
    char **ids = calloc((size_t)dr_devices.count + 1, sizeof *ids);
    int n = 0;
    for (int i = 0; i < dr_devices.count; i++)
        if (is_device(dr_devices.records[i])) ids[n++] = strdup(dr_rec_get(dr_devices.records[i], "InstanceId"));
    return ids;
}

DR_EXPORT void dr_devlog_new_devices(char **before)
{
    for (int i = 0; i < dr_devices.count; i++) {
        const char *id = is_device(dr_devices.records[i]) ? dr_rec_get(dr_devices.records[i], "InstanceId") : NULL;
        int known = id == NULL;
        for (int k = 0; !known && before[k]; k++) known = dr_strcaseeq(before[k], id);
        if (!known) dr_devlog_section("Device Install (Hardware initiated)", id, "ndv: Device found by a hardware scan");
    }
    for (int k = 0; before[k]; k++) free(before[k]);
    free(before);
}

/* --- appcmds: the machine's own power and session requests (see drstate.h) --- */

#include <stdarg.h>

DR_EXPORT BOOL dr_power_request(const char *call, const char *format, ...)
{
    const char *path = getenv("DR_POWER_REQUESTS_FILE");
    FILE *f = path && *path ? fopen(path, "a") : NULL;
    if (!f) { dr_set_error(ERROR_ACCESS_DENIED); return FALSE; }
    char stamp[32];
    time_t now = time(NULL);
    strftime(stamp, sizeof stamp, "%Y-%m-%dT%H:%M:%SZ", gmtime(&now));
    fprintf(f, "%s %s ", stamp, call);
    va_list args;
    va_start(args, format);
    vfprintf(f, format, args);
    va_end(args);
    fputc('\n', f);
    fclose(f);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}
