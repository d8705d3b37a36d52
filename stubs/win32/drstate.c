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
