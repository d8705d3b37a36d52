/*
 * user32.c - stand-in for the Windows DLL user32.dll (built as libuser32.so).
 *
 * The windows of the program are Mono's, not Windows', so this library keeps the plain state the
 * program gives to Windows about them: the system menus and their items (GetSystemMenu, which
 * starts with the default window menu, AppendMenuW, EnableMenuItem, DrawMenuBar), window values
 * (SetWindowLongPtrW/SetWindowLongW and their Get counterparts), device notification
 * registrations (RegisterDeviceNotificationW, UnregisterDeviceNotification), hooks set on a thread
 * of the process (SetWindowsHookExW, UnhookWindowsHookEx, CallNextHookEx: recorded and chained;
 * there are no Windows hook events on Linux, so nothing calls them on its own) and registered
 * window messages (RegisterWindowMessageW: one id in 0xC000..0xFFFF per name, for the process).
 * Calls that need a Windows window, caret, icon or string resource fail as Windows fails them
 * when there is none (HideCaret, ShowWindowAsync, GetClassNameW, GetWindowRect, DestroyIcon,
 * LoadStringW); no Windows window is in the foreground or flashes (GetForegroundWindow,
 * FlashWindowEx); MessageBeep succeeds; ExitWindowsEx and LockWorkStation are recorded in the power
 * requests file (DR_POWER_REQUESTS_FILE), never carried out. The UIPI message filter
 * (ChangeWindowMessageFilter) is kept as set; this host has no integrity levels. The system message box
 * (MessageBoxExW) is the host's UI: accepted with its default button.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <sys/stat.h>
#include <unistd.h>

#define MF_GRAYED 0x00000001u
#define MF_DISABLED 0x00000002u
#define MF_BYPOSITION 0x00000400u
#define MF_SEPARATOR 0x00000800u
#define ERROR_INVALID_HOOK_FILTER 1426
#define ERROR_INVALID_FILTER_PROC 1427
#define ERROR_HOOK_NEEDS_HMOD 1428
#define ERROR_INVALID_HOOK_HANDLE 1404

/* ---- System menus ---- */

typedef struct { uint32_t flags, id; char *text; } menu_item;
typedef struct { void *hwnd; int count; menu_item *items; } menu;

static int menu_find_hit;
static uintptr_t menu_find_result;
static void menu_find_cb(uintptr_t h, void *object, void *ctx)
{
    if (!menu_find_hit && ((menu *)object)->hwnd == ctx) { menu_find_hit = 1; menu_find_result = h; }
}

static void menu_clear(menu *m)
{
    for (int i = 0; i < m->count; i++) free(m->items[i].text);
    free(m->items);
    m->items = NULL;
    m->count = 0;
}

static void menu_append(menu *m, uint32_t flags, uint32_t id, const char *text)
{
    m->items = realloc(m->items, (size_t)(m->count + 1) * sizeof *m->items);
    m->items[m->count].flags = flags;
    m->items[m->count].id = id;
    m->items[m->count].text = text ? strdup(text) : NULL;
    m->count++;
}

/* The window menu every window starts with (winuser.h SC_* commands). */
static void menu_default(menu *m)
{
    menu_append(m, 0, 0xF120, "&Restore");
    menu_append(m, 0, 0xF010, "&Move");
    menu_append(m, 0, 0xF000, "&Size");
    menu_append(m, 0, 0xF020, "Mi&nimize");
    menu_append(m, 0, 0xF030, "Ma&ximize");
    menu_append(m, MF_SEPARATOR, 0, NULL);
    menu_append(m, 0, 0xF060, "&Close\tAlt+F4");
}

DR_EXPORT void *GetSystemMenu(void *hWnd, BOOL revert)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return NULL; }
    dr_lock();
    menu_find_hit = 0;
    dr_handle_foreach(DR_H_MENU, menu_find_cb, hWnd);
    uintptr_t h = menu_find_hit ? menu_find_result : 0;
    if (revert) {
        /* Back to the default menu; the function then returns NULL. */
        if (h) { menu_clear(dr_handle_get(h, DR_H_MENU)); menu_default(dr_handle_get(h, DR_H_MENU)); }
        dr_unlock();
        dr_set_error(ERROR_SUCCESS);
        return NULL;
    }
    if (!h) {
        menu *m = calloc(1, sizeof *m);
        m->hwnd = hWnd;
        menu_default(m);
        h = dr_handle_new(DR_H_MENU, m);
    }
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return (void *)h;
}

DR_EXPORT BOOL AppendMenuW(void *hMenu, uint32_t flags, uint32_t idNewItem, const WCHAR *newItem)
{
    dr_lock();
    menu *m = dr_handle_get((uintptr_t)hMenu, DR_H_MENU);
    if (!m) { dr_unlock(); dr_set_error(ERROR_INVALID_MENU_HANDLE); return FALSE; }
    char *text = dr_u16_to_utf8(newItem);
    menu_append(m, flags, idNewItem, text);
    free(text);
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* Returns the item's previous MF_GRAYED/MF_DISABLED state, or -1 if there is no such item. */
DR_EXPORT int32_t EnableMenuItem(void *hMenu, uint32_t idEnableItem, uint32_t enable)
{
    dr_lock();
    menu *m = dr_handle_get((uintptr_t)hMenu, DR_H_MENU);
    if (!m) { dr_unlock(); dr_set_error(ERROR_INVALID_MENU_HANDLE); return -1; }
    menu_item *item = NULL;
    if (enable & MF_BYPOSITION) {
        if (idEnableItem < (uint32_t)m->count) item = &m->items[idEnableItem];
    } else {
        for (int i = 0; i < m->count && !item; i++)
            if (!(m->items[i].flags & MF_SEPARATOR) && m->items[i].id == idEnableItem) item = &m->items[i];
    }
    if (!item) { dr_unlock(); return -1; }
    int32_t previous = (int32_t)(item->flags & (MF_GRAYED | MF_DISABLED));
    item->flags = (item->flags & ~(MF_GRAYED | MF_DISABLED)) | (enable & (MF_GRAYED | MF_DISABLED));
    dr_unlock();
    return previous;
}

DR_EXPORT BOOL DrawMenuBar(void *hWnd)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return FALSE; }
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* ---- Window values ---- */

typedef struct wlong { void *hwnd; int32_t index; intptr_t value; struct wlong *next; } wlong;
static wlong *wlongs;

static intptr_t window_long(void *hWnd, int32_t index, int set, intptr_t value)
{
    wlong *w;
    intptr_t previous = 0;
    dr_lock();
    for (w = wlongs; w && !(w->hwnd == hWnd && w->index == index); w = w->next) {}
    if (w) previous = w->value;
    if (set) {
        if (!w) { w = calloc(1, sizeof *w); w->hwnd = hWnd; w->index = index; w->next = wlongs; wlongs = w; }
        w->value = value;
    }
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return previous;
}

DR_EXPORT intptr_t SetWindowLongPtrW(void *hWnd, int32_t index, intptr_t newLong)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return 0; }
    return window_long(hWnd, index, 1, newLong);
}

DR_EXPORT int32_t SetWindowLongW(void *hWnd, int32_t index, int32_t newLong)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return 0; }
    return (int32_t)window_long(hWnd, index, 1, newLong);
}

DR_EXPORT intptr_t GetWindowLongPtrW(void *hWnd, int32_t index)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return 0; }
    return window_long(hWnd, index, 0, 0);
}

DR_EXPORT int32_t GetWindowLongW(void *hWnd, int32_t index)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return 0; }
    return (int32_t)window_long(hWnd, index, 0, 0);
}

/* ---- Windows, carets, icons, strings ---- */

DR_EXPORT BOOL HideCaret(void *hWnd)
{
    (void)hWnd;
    /* No caret is ever created through this library, so the window does not own one. */
    dr_set_error(ERROR_ACCESS_DENIED);
    return FALSE;
}

DR_EXPORT BOOL ShowWindowAsync(void *hWnd, int32_t cmdShow)
{
    (void)hWnd; (void)cmdShow;
    dr_set_error(ERROR_INVALID_WINDOW_HANDLE);
    return FALSE;
}

typedef struct { uint32_t cbSize; void *hwnd; uint32_t dwFlags, uCount, dwTimeout; } FLASHWINFO;

/* Returns whether the caption was drawn active before the call: Windows draws none of Mono's windows. */
DR_EXPORT BOOL FlashWindowEx(const FLASHWINFO *info)
{
    (void)info;
    return FALSE;
}

DR_EXPORT void *GetForegroundWindow(void)
{
    /* The program's windows are X windows of Mono; none of Windows' is in the foreground. */
    return NULL;
}

typedef struct { int32_t left, top, right, bottom; } RECT;

DR_EXPORT BOOL GetWindowRect(void *hWnd, RECT *rect)
{
    (void)hWnd;
    if (rect) memset(rect, 0, sizeof *rect);
    /* Windows of other programs are not known here (the program's own are moved through Mono). */
    dr_set_error(ERROR_INVALID_WINDOW_HANDLE);
    return FALSE;
}

DR_EXPORT int32_t GetClassNameW(void *hWnd, WCHAR *className, int32_t maxCount)
{
    (void)hWnd;
    if (className && maxCount > 0) className[0] = 0;
    dr_set_error(ERROR_INVALID_WINDOW_HANDLE);
    return 0;
}

DR_EXPORT BOOL DestroyIcon(void *hIcon)
{
    /* Only the blank icons that the stand-ins hand out are known here. */
    if (!dr_icon_destroy(hIcon)) { dr_set_error(ERROR_INVALID_ICON_HANDLE); return FALSE; }
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

DR_EXPORT int32_t LoadStringW(void *hInstance, uint32_t id, WCHAR *buffer, int32_t bufferMax)
{
    (void)id;
    if (buffer && bufferMax > 0) buffer[0] = 0;
    if (hInstance && dr_handle_kind((uintptr_t)hInstance) != DR_H_MODULE) { dr_set_error(ERROR_INVALID_HANDLE); return 0; }
    /* The modules loaded here carry no Windows string tables. */
    dr_set_error(ERROR_RESOURCE_TYPE_NOT_FOUND);
    return 0;
}

DR_EXPORT BOOL MessageBeep(uint32_t type)
{
    (void)type;
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* ---- Device notifications ---- */

typedef struct { uint32_t dbcc_size, dbcc_devicetype, dbcc_reserved; } dev_broadcast_hdr;
typedef struct { void *recipient; uint32_t flags, devicetype; DR_GUID classguid; } notification;
static void device_change_sink(uint32_t event, const char *instance_id, const DR_GUID *interface_class);

DR_EXPORT void *RegisterDeviceNotificationW(void *hRecipient, const dev_broadcast_hdr *filter, uint32_t flags)
{
    if (!hRecipient) { dr_set_error(ERROR_INVALID_HANDLE); return NULL; }
    if (!filter || filter->dbcc_size < sizeof *filter) { dr_set_error(ERROR_INVALID_DATA); return NULL; }
    notification *n = malloc(sizeof *n);
    n->recipient = hRecipient;
    n->flags = flags;
    n->devicetype = filter->dbcc_devicetype;
    memset(&n->classguid, 0, sizeof n->classguid);
    if (filter->dbcc_size >= sizeof *filter + sizeof n->classguid) memcpy(&n->classguid, filter + 1, sizeof n->classguid);
    dr_device_change_sink = device_change_sink;
    dr_set_error(ERROR_SUCCESS);
    return (void *)dr_handle_new(DR_H_NOTIFY, n);
}

DR_EXPORT BOOL UnregisterDeviceNotification(void *handle)
{
    notification *n = dr_handle_close((uintptr_t)handle, DR_H_NOTIFY);
    if (!n) { dr_set_error(ERROR_INVALID_HANDLE); return FALSE; }
    free(n);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* ---- Hooks ---- */

typedef intptr_t (*hook_proc)(int32_t code, int32_t wParam, intptr_t lParam);
typedef struct hook { int32_t type; uint32_t thread; hook_proc proc; struct hook *next; } hook;
static hook *hooks;     /* newest first: the order in which a hook chain is called */

static int thread_of_process(uint32_t threadId)
{
    char path[64];
    struct stat st;
    /* Mono gives pthread ids for AppDomain.GetCurrentThreadId, the kernel gives task ids: both name a thread here. */
    if (threadId == (uint32_t)(uintptr_t)pthread_self()) return 1;
    snprintf(path, sizeof path, "/proc/%d/task/%u", (int)getpid(), threadId);
    return stat(path, &st) == 0;
}

DR_EXPORT void *SetWindowsHookExW(int32_t idHook, hook_proc fn, void *hMod, uint32_t threadId)
{
    if (idHook < -1 || idHook > 14 || idHook == 8) { dr_set_error(ERROR_INVALID_HOOK_FILTER); return NULL; }
    if (!fn) { dr_set_error(ERROR_INVALID_FILTER_PROC); return NULL; }
    /* A global hook lives in a module; the low-level hooks are global only. */
    if (threadId == 0 && !hMod && idHook != 13 && idHook != 14) { dr_set_error(ERROR_HOOK_NEEDS_HMOD); return NULL; }
    if (threadId != 0 && !thread_of_process(threadId)) { dr_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    hook *k = calloc(1, sizeof *k);
    k->type = idHook;
    k->thread = threadId;
    k->proc = fn;
    dr_lock();
    k->next = hooks;
    hooks = k;
    uintptr_t h = dr_handle_new(DR_H_HOOK, k);
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return (void *)h;
}

DR_EXPORT BOOL UnhookWindowsHookEx(void *hhk)
{
    dr_lock();
    hook *k = dr_handle_close((uintptr_t)hhk, DR_H_HOOK);
    if (!k) { dr_unlock(); dr_set_error(ERROR_INVALID_HOOK_HANDLE); return FALSE; }
    hook **link;
    for (link = &hooks; *link && *link != k; link = &(*link)->next) {}
    if (*link) *link = k->next;
    dr_unlock();
    free(k);
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* Calls the next hook of the same type and thread after hhk, if there is one; else returns 0. */
DR_EXPORT intptr_t CallNextHookEx(void *hhk, int32_t nCode, int32_t wParam, intptr_t lParam)
{
    hook_proc next = NULL;
    dr_lock();
    hook *k = dr_handle_get((uintptr_t)hhk, DR_H_HOOK);
    if (k)
        for (hook *n = k->next; n && !next; n = n->next)
            if (n->type == k->type && n->thread == k->thread) next = n->proc;
    dr_unlock();
    return next ? next(nCode, wParam, lParam) : 0;
}

/* ---- Registered window messages ---- */

static char **message_names;    /* message_names[i] is the name of id 0xC000 + i */
static int message_count;

DR_EXPORT uint32_t RegisterWindowMessageW(const WCHAR *name)
{
    if (!name || !name[0]) { dr_set_error(ERROR_INVALID_PARAMETER); return 0; }
    char *text = dr_u16_to_utf8(name);
    uint32_t id = 0;
    dr_lock();
    for (int i = 0; i < message_count && !id; i++)
        if (dr_strcaseeq(message_names[i], text)) id = 0xC000u + (uint32_t)i;
    if (!id && message_count < 0x4000) {
        message_names = realloc(message_names, (size_t)(message_count + 1) * sizeof *message_names);
        message_names[message_count] = text;
        text = NULL;
        id = 0xC000u + (uint32_t)message_count++;
    }
    dr_unlock();
    free(text);
    if (!id) { dr_set_error(ERROR_NOT_ENOUGH_MEMORY); return 0; }
    dr_set_error(ERROR_SUCCESS);
    return id;
}

/* ---- Session ---- */

/* The request is recorded (dr_power_request), never carried out. */
DR_EXPORT BOOL ExitWindowsEx(uint32_t flags, uint32_t reason)
{
    const char *what = (flags & 0x400000u) ? "Hybrid Shutdown" : (flags & 0x40u) ? "Reboot (Restart Apps)" : (flags & 0x8u) ? "Poweroff"
                       : (flags & 0x2u) ? "Reboot" : (flags & 0x1u) ? "Shutdown" : "Logoff";
    return dr_power_request("ExitWindowsEx", "%s (flags 0x%x, reason 0x%x)", what, flags, reason);
}

/* --- apptools: images of modules --- */

#define IMAGE_ICON 1
#define IMAGE_CURSOR 2
#define LR_LOADFROMFILE 0x0010u

/* LoadImageW: an icon or cursor resource of a loaded module (a Windows file) is host art, a blank icon of the
   asked size (32 pixels by default); LR_LOADFROMFILE takes an existing file instead. Bitmaps are not handed out. */
DR_EXPORT void *LoadImageW(void *hInst, const WCHAR *name, uint32_t type, int32_t cx, int32_t cy, uint32_t fuLoad)
{
    (void)cy;
    if (type != IMAGE_ICON && type != IMAGE_CURSOR) { dr_set_error(ERROR_RESOURCE_TYPE_NOT_FOUND); return NULL; }
    if (fuLoad & LR_LOADFROMFILE) {
        char *file = dr_u16_to_utf8(name);
        int found = 0;
        if (file) {
            for (char *p = file; *p; p++) if (*p == '\\') *p = '/';
            found = access(file, R_OK) == 0;
        }
        free(file);
        if (!found) { dr_set_error(ERROR_FILE_NOT_FOUND); return NULL; }
    } else if (hInst && dr_handle_kind((uintptr_t)hInst) != DR_H_MODULE) {
        dr_set_error(ERROR_INVALID_HANDLE);
        return NULL;
    }
    void *icon = dr_icon_blank(cx > 0 ? cx : 32);
    if (icon) dr_set_error(ERROR_SUCCESS);
    return icon;
}

/* --- events: posted and sent window messages, device-change messages --- */

/*
 * A window of the program is an X window of Mono's WinForms (its handle is the X window id). Mono takes a
 * posted message from a ClientMessage of its atom "_SWF_PostMessageAtom" sent to the window (format 32:
 * window handle, message, wParam, lParam), so PostMessageW sends that event over a connection of its own.
 * Format 32 carries 32 bits a value: data that lParam points to is kept below 2 GB (MAP_32BIT).
 */
#include <X11/Xlib.h>
#include <sys/mman.h>

static pthread_mutex_t post_mutex = PTHREAD_MUTEX_INITIALIZER;
static Display *post_display;
static Atom post_atom;
static int post_error_code;
static XErrorHandler post_previous_handler;

/* Takes the errors of this connection; those of Mono's own go on to its handler. */
static int post_error(Display *display, XErrorEvent *error)
{
    if (display != post_display) return post_previous_handler ? post_previous_handler(display, error) : 0;
    post_error_code = error->error_code;
    return 0;
}

/* The connection, opened at the first need with the atom that Mono takes posted messages by (under post_mutex);
 * NULL without a display. */
static Display *post_connection(void)
{
    if (!post_display && (post_display = XOpenDisplay(NULL)) != NULL)
        post_atom = XInternAtom(post_display, "_SWF_PostMessageAtom", False);
    return post_display;
}

DR_EXPORT BOOL PostMessageW(void *hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
    BOOL ok = FALSE;
    pthread_mutex_lock(&post_mutex);
    if (post_connection() && hWnd) {
        XEvent event;
        memset(&event, 0, sizeof event);
        event.xclient.type = ClientMessage;
        event.xclient.window = (Window)(uintptr_t)hWnd;
        event.xclient.message_type = post_atom;
        event.xclient.format = 32;
        event.xclient.data.l[0] = (long)(uintptr_t)hWnd;
        event.xclient.data.l[1] = (long)msg;
        event.xclient.data.l[2] = (long)wParam;
        event.xclient.data.l[3] = (long)lParam;
        post_error_code = 0;
        post_previous_handler = XSetErrorHandler(post_error);
        XSendEvent(post_display, (Window)(uintptr_t)hWnd, False, NoEventMask, &event);
        XSync(post_display, False);
        XSetErrorHandler(post_previous_handler);
        ok = post_error_code == 0;
    }
    pthread_mutex_unlock(&post_mutex);
    /* No such window (or no display to have one on). */
    dr_set_error(ok ? ERROR_SUCCESS : ERROR_INVALID_WINDOW_HANDLE);
    return ok;
}

/* DEV_BROADCAST_DEVICEINTERFACE_W with room for the name as the program reads it (255 characters). */
typedef struct { uint32_t dbcc_size, dbcc_devicetype, dbcc_reserved; DR_GUID dbcc_classguid; WCHAR dbcc_name[255]; } dev_broadcast_deviceinterface;
#define DBT_DEVTYP_DEVICEINTERFACE 5u
#define DEVICE_NOTIFY_ALL_INTERFACE_CLASSES 4u
#define WM_DEVICECHANGE 0x0219u
#define BROADCAST_SLOTS 256

/* The broadcast structures stay until the slot comes round again, long after the window took the message. */
static dev_broadcast_deviceinterface *broadcasts;
static int broadcast_next;

typedef struct { uint32_t event; intptr_t lParam; const DR_GUID *cls; void *posted[64]; int posted_count; } device_change;

static void device_change_post(uintptr_t h, void *object, void *ctx)
{
    (void)h;
    notification *n = object;
    device_change *c = ctx;
    if (c->cls) {
        /* An interface event goes to the windows registered for its interface class (or for all). */
        if (n->devicetype != DBT_DEVTYP_DEVICEINTERFACE) return;
        if (!(n->flags & DEVICE_NOTIFY_ALL_INTERFACE_CLASSES) && memcmp(&n->classguid, c->cls, sizeof n->classguid) != 0) return;
    }
    /* Each window gets one message, however often it registered. */
    for (int i = 0; i < c->posted_count; i++)
        if (c->posted[i] == n->recipient) return;
    if (c->posted_count < 64) c->posted[c->posted_count++] = n->recipient;
    PostMessageW(n->recipient, WM_DEVICECHANGE, c->event, c->lParam);
}

/* The symbolic link name of a device interface: \\?\<instance id with # for \>#{interface class}. */
static void interface_path(char *name, size_t size, const char *instance_id, const char *guid)
{
    snprintf(name, size, "\\\\?\\%s#%s", instance_id, guid);
    for (char *p = name + 4; *p; p++)
        if (*p == '\\') *p = '#';
}

/* Called under dr_lock by the stand-ins that change the device set (drstate.c dr_devices_notify). */
static void device_change_sink(uint32_t event, const char *instance_id, const DR_GUID *interface_class)
{
    device_change c;
    memset(&c, 0, sizeof c);
    c.event = event;
    if (instance_id) {
        if (!broadcasts) {
            void *area = mmap(NULL, BROADCAST_SLOTS * sizeof *broadcasts, PROT_READ | PROT_WRITE,
                              MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
            if (area == MAP_FAILED) return;
            broadcasts = area;
        }
        dev_broadcast_deviceinterface *b = &broadcasts[broadcast_next];
        broadcast_next = (broadcast_next + 1) % BROADCAST_SLOTS;
        char guid[39], name[600];
        dr_guid_format(interface_class, guid);
        interface_path(name, sizeof name, instance_id, guid);
        memset(b, 0, sizeof *b);
        size_t units = dr_utf8_to_u16(name, b->dbcc_name, 255);
        b->dbcc_size = (uint32_t)(offsetof(dev_broadcast_deviceinterface, dbcc_name) + (units + 1) * sizeof(WCHAR));
        b->dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
        b->dbcc_classguid = *interface_class;
        c.lParam = (intptr_t)b;
        c.cls = interface_class;
    }
    dr_handle_foreach(DR_H_NOTIFY, device_change_post, &c);
}

/*
 * SendMessageW: Mono's WinForms delivers a message to a window of the process with XplatUI.SendMessage, at
 * once on the window's thread (from another thread it waits until that thread handled it), as Windows does.
 * The stand-in calls it through the runtime that runs the program. A window of another program gets the
 * message posted (its thread is not one to wait for here); the result is then 0.
 */
#include <dlfcn.h>

typedef void *(*mono_image_loaded_fn)(const char *name);
typedef void *(*mono_class_from_name_fn)(void *image, const char *name_space, const char *name);
typedef void *(*mono_class_get_method_from_name_fn)(void *klass, const char *name, int param_count);
typedef void *(*mono_runtime_invoke_fn)(void *method, void *obj, void **params, void **exc);
typedef void *(*mono_object_unbox_fn)(void *obj);

static void *send_method, *own_window_method;
static mono_runtime_invoke_fn send_invoke;
static mono_object_unbox_fn send_unbox;

static int send_prepare(void)
{
    if (send_method) return 1;
    mono_image_loaded_fn image_loaded = (mono_image_loaded_fn)dlsym(RTLD_DEFAULT, "mono_image_loaded");
    mono_class_from_name_fn class_from_name = (mono_class_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_from_name");
    mono_class_get_method_from_name_fn method_from_name = (mono_class_get_method_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    send_invoke = (mono_runtime_invoke_fn)dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    send_unbox = (mono_object_unbox_fn)dlsym(RTLD_DEFAULT, "mono_object_unbox");
    void *image = image_loaded && class_from_name && method_from_name && send_invoke && send_unbox ? image_loaded("System.Windows.Forms") : NULL;
    void *xplatui = image ? class_from_name(image, "System.Windows.Forms", "XplatUI") : NULL;
    void *hwnd_class = image ? class_from_name(image, "System.Windows.Forms", "Hwnd") : NULL;
    own_window_method = hwnd_class ? method_from_name(hwnd_class, "ObjectFromHandle", 1) : NULL;
    send_method = xplatui && own_window_method ? method_from_name(xplatui, "SendMessage", 4) : NULL;
    return send_method != NULL;
}

DR_EXPORT intptr_t SendMessageW(void *hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return 0; }
    if (send_prepare()) {
        void *exception = NULL;
        void *window_args[] = { &hWnd };
        if (send_invoke(own_window_method, NULL, window_args, &exception) && !exception) {
            int32_t message = (int32_t)msg;
            void *args[] = { &hWnd, &message, &wParam, &lParam };
            void *result = send_invoke(send_method, NULL, args, &exception);
            dr_set_error(ERROR_SUCCESS);
            return result && !exception ? *(intptr_t *)send_unbox(result) : 0;
        }
    }
    PostMessageW(hWnd, msg, wParam, lParam);
    return 0;
}

/*
 * Shell hook windows: RegisterShellHookWindow adds the window to those that get the "SHELLHOOK" message
 * (RegisterWindowMessageW), DeregisterShellHookWindow takes it out. The shell's top-level windows are the X
 * display's: a thread watches the root window and posts HSHELL_WINDOWCREATED when a top-level window (not a
 * menu or tip: those bypass the window manager) is first shown and HSHELL_WINDOWDESTROYED when it is destroyed,
 * with the window in lParam.
 */
#define HSHELL_WINDOWCREATED 1
#define HSHELL_WINDOWDESTROYED 2

static void *shell_windows[64];
static int shell_window_count;
static pthread_t shell_thread;
static int shell_thread_started;

static void shell_post(uint32_t code, Window window)
{
    static const WCHAR shellhook[] = { 'S', 'H', 'E', 'L', 'L', 'H', 'O', 'O', 'K', 0 };
    uint32_t message = RegisterWindowMessageW(shellhook);
    void *targets[64];
    dr_lock();
    int count = shell_window_count;
    memcpy(targets, shell_windows, sizeof targets);
    dr_unlock();
    for (int i = 0; i < count; i++) PostMessageW(targets[i], message, code, (intptr_t)window);
}

static void *shell_watch(void *display)
{
    Window shown[512];
    int shown_count = 0;
    XSelectInput(display, DefaultRootWindow((Display *)display), SubstructureNotifyMask);
    for (;;) {
        XEvent event;
        XNextEvent(display, &event);
        if (event.type == MapNotify && !event.xmap.override_redirect) {
            int known = 0;
            for (int i = 0; i < shown_count && !known; i++) known = shown[i] == event.xmap.window;
            if (known || shown_count == 512) continue;
            shown[shown_count++] = event.xmap.window;
            shell_post(HSHELL_WINDOWCREATED, event.xmap.window);
        } else if (event.type == DestroyNotify) {
            for (int i = 0; i < shown_count; i++)
                if (shown[i] == event.xdestroywindow.window) {
                    shown[i] = shown[--shown_count];
                    shell_post(HSHELL_WINDOWDESTROYED, event.xdestroywindow.window);
                    break;
                }
        }
    }
    return NULL;
}

DR_EXPORT BOOL RegisterShellHookWindow(void *hWnd)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return FALSE; }
    dr_lock();
    BOOL ok = TRUE;
    if (!shell_thread_started) {
        Display *display = XOpenDisplay(NULL);
        shell_thread_started = display && pthread_create(&shell_thread, NULL, shell_watch, display) == 0;
        if (!shell_thread_started) { if (display) XCloseDisplay(display); ok = FALSE; }
    }
    int known = 0;
    for (int i = 0; i < shell_window_count && !known; i++) known = shell_windows[i] == hWnd;
    if (ok && !known) {
        if (shell_window_count < 64) shell_windows[shell_window_count++] = hWnd;
        else ok = FALSE;
    }
    dr_unlock();
    /* Without a display there is no shell to hear from. */
    dr_set_error(ok ? ERROR_SUCCESS : shell_thread_started ? ERROR_NOT_ENOUGH_MEMORY : ERROR_INVALID_WINDOW_HANDLE);
    return ok;
}

DR_EXPORT BOOL DeregisterShellHookWindow(void *hWnd)
{
    BOOL found = FALSE;
    dr_lock();
    for (int i = 0; i < shell_window_count && !found; i++)
        if (shell_windows[i] == hWnd) { shell_windows[i] = shell_windows[--shell_window_count]; found = TRUE; }
    dr_unlock();
    dr_set_error(found ? ERROR_SUCCESS : ERROR_INVALID_PARAMETER);
    return found;
}

/* --- host: the UIPI message filter (asked from Vista on) --- */

#define MSGFLT_ADD 1
#define MSGFLT_REMOVE 2

/* The messages that the process lets through from processes of a lower integrity level. This host has no
   integrity levels, so every message gets through anyway; the filter is kept as the program sets it. */
static uint32_t *allowed_messages;
static int allowed_count, allowed_cap;

DR_EXPORT BOOL ChangeWindowMessageFilter(uint32_t message, uint32_t action)
{
    if (action != MSGFLT_ADD && action != MSGFLT_REMOVE) { dr_set_error(ERROR_INVALID_PARAMETER); return FALSE; }
    dr_lock();
    int i = 0;
    while (i < allowed_count && allowed_messages[i] != message) i++;
    if (action == MSGFLT_ADD && i == allowed_count) {
        if (allowed_count == allowed_cap) {
            allowed_cap = allowed_cap ? allowed_cap * 2 : 16;
            allowed_messages = realloc(allowed_messages, (size_t)allowed_cap * sizeof *allowed_messages);
        }
        allowed_messages[allowed_count++] = message;
    } else if (action == MSGFLT_REMOVE && i < allowed_count) {
        allowed_messages[i] = allowed_messages[--allowed_count];
    }
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
}

/* --- apptools: GUI resources of a process (Debug > Application Performance Data) --- */
/* The windows and drawing objects of a process are those of its X clients: the X server's X-Resource extension
   names the clients of a process (by their local process id) and counts their resources by type. USER objects
   are the windows and cursors, GDI objects the pixmaps, graphics contexts, fonts and pictures. The requests go
   over PostMessageW's connection. */
#define BOOL X_BOOL
#define BYTE X_BYTE
#include <X11/Xlibint.h>
#include <X11/extensions/XResproto.h>
#undef BOOL
#undef BYTE
#define GR_GDIOBJECTS 0u
#define GR_USEROBJECTS 1u

/* X-Resource QueryClientIds on a locked display: the local process ids of one client (0: of every client). The
   values read (client, mask, length in bytes, process id, ...) in a new buffer, its words in *words and the number
   of values in *count; NULL when the server gives no reply. */
static uint32_t *query_client_pids(Display *dpy, int major, CARD32 client, uint32_t *words, uint32_t *count)
{
    xXResQueryClientIdsReq *req;
    xXResQueryClientIdsReply rep;
    GetReqExtra(XResQueryClientIds, sz_xXResClientIdSpec, req);
    req->reqType = (CARD8)major;
    req->XResReqType = X_XResQueryClientIds;
    req->numSpecs = 1;
    ((xXResClientIdSpec *)(req + 1))->client = client;
    ((xXResClientIdSpec *)(req + 1))->mask = X_XResLocalClientPIDMask;
    if (!_XReply(dpy, (xReply *)&rep, 0, xFalse)) return NULL;
    uint32_t *values = malloc(rep.length * 4 + 4);
    _XRead(dpy, (char *)values, rep.length * 4);
    *words = rep.length;
    *count = rep.numIds;
    return values;
}

DR_EXPORT uint32_t GetGuiResources(void *hProcess, uint32_t flags)
{
    static const char *const names[2][4] = { { "PIXMAP", "GC", "FONT", "PICTURE" }, { "WINDOW", "CURSOR" } };
    int *handle_pid = hProcess == (void *)(intptr_t)-1 ? NULL : dr_handle_get((uintptr_t)hProcess, DR_H_PROCESS);
    uint32_t pid = handle_pid ? (uint32_t)*handle_pid : (uint32_t)getpid(), total = 0, *ids = NULL, *clients = NULL;
    uint32_t i, j, k, n = 0;
    int major, event, error;
    Atom types[4] = { None, None, None, None };
    if ((!handle_pid && hProcess != (void *)(intptr_t)-1) || flags > GR_USEROBJECTS) {
        dr_set_error(ERROR_INVALID_PARAMETER);
        return 0;
    }
    pthread_mutex_lock(&post_mutex);
    Display *dpy = post_connection();
    if (dpy && XQueryExtension(dpy, "X-Resource", &major, &event, &error)) {
        for (k = 0; k < 4 && names[flags][k]; k++) types[k] = XInternAtom(dpy, names[flags][k], True);
        post_error_code = 0;
        post_previous_handler = XSetErrorHandler(post_error);
        LockDisplay(dpy);
        uint32_t words = 0, count = 0;
        ids = query_client_pids(dpy, major, 0, &words, &count);
        clients = malloc(count * 4 + 4);
        /* Each value: client, mask, length in bytes, the process id. */
        for (i = 0, j = 0; ids && i < count && j + 3 <= words; i++, j += 3 + ids[j + 2] / 4)
            if (ids[j + 2] == 4 && j + 3 < words && ids[j + 3] == pid) clients[n++] = ids[j];
        for (i = 0; i < n; i++) {
            xXResQueryClientResourcesReq *resources_req;
            xXResQueryClientResourcesReply resources_rep;
            GetReq(XResQueryClientResources, resources_req);
            resources_req->reqType = (CARD8)major;
            resources_req->XResReqType = X_XResQueryClientResources;
            resources_req->xid = clients[i];
            if (!_XReply(dpy, (xReply *)&resources_rep, 0, xFalse)) continue;
            uint32_t *counts = malloc(resources_rep.num_types * 8 + 8);
            _XRead(dpy, (char *)counts, resources_rep.num_types * 8);
            for (j = 0; j < resources_rep.num_types; j++)
                for (k = 0; k < 4; k++)
                    if (types[k] != None && counts[2 * j] == types[k]) total += counts[2 * j + 1];
            free(counts);
        }
        UnlockDisplay(dpy);
        SyncHandle();
        XSync(dpy, False);
        XSetErrorHandler(post_previous_handler);
    }
    pthread_mutex_unlock(&post_mutex);
    free(ids);
    free(clients);
    dr_set_error(ERROR_SUCCESS);
    return total;
}

/* --- appcmds: locking the workstation --- */

/* LockWorkStation: the request is recorded (dr_power_request), never carried out. */
DR_EXPORT BOOL LockWorkStation(void)
{
    return dr_power_request("LockWorkStation", "Lock");
}

/* --- host: raw input devices --- */

/* The raw input devices are the running devices of the device set that deliver input: mice (type 0), keyboards
   (1) and the other HID collections (2, instance IDs under HID\). The handle of one is its device number; its
   name is the path of its device interface: \\?\<instance ID, '\' as '#'>#{interface class}. */
static int raw_input_type(const dr_record *dev)
{
    const char *cls = dr_rec_get(dev, "Class"), *id = dr_rec_get(dev, "InstanceId");
    if (strcmp(dev->section, "Device") != 0 || !id || !dr_device_present(dev) || !dr_device_started(dev)) return -1;
    if (dr_strcaseeq(cls, "Mouse")) return 0;
    if (dr_strcaseeq(cls, "Keyboard")) return 1;
    return strncasecmp(id, "HID\\", 4) == 0 ? 2 : -1;
}

DR_EXPORT uint32_t GetRawInputDeviceList(uint8_t *list, uint32_t *numDevices, uint32_t size)
{
    if (!numDevices || size != 2 * sizeof(void *)) { dr_set_error(ERROR_INVALID_PARAMETER); return UINT32_MAX; }
    uint32_t count = 0;
    dr_lock();
    dr_devices_ensure();
    for (int i = 0; i < dr_devices.count; i++) {
        int type = raw_input_type(dr_devices.records[i]);
        if (type < 0) continue;
        if (list && count < *numDevices) {
            uintptr_t handle = dr_device_devinst(dr_devices.records[i]);
            memcpy(list + count * size, &handle, sizeof handle);
            memcpy(list + count * size + sizeof handle, &type, sizeof type);
        }
        count++;
    }
    dr_unlock();
    if (!list) { *numDevices = count; dr_set_error(ERROR_SUCCESS); return 0; }
    if (count > *numDevices) { *numDevices = count; dr_set_error(ERROR_INSUFFICIENT_BUFFER); return UINT32_MAX; }
    dr_set_error(ERROR_SUCCESS);
    return count;
}

#define RIDI_DEVICENAME 0x20000007u

/* GetRawInputDeviceInfoW with RIDI_DEVICENAME: the name, *size in characters (with the NUL). */
DR_EXPORT uint32_t GetRawInputDeviceInfoW(void *device, uint32_t command, WCHAR *data, uint32_t *size)
{
    static const char *interfaces[] = { "{378de44c-56ef-11d1-bc8c-00a0c91405dd}", "{884b96c3-56ef-11d1-bc8c-00a0c91405dd}",
                                        "{4d1e55b2-f16f-11cf-88cb-001111000030}" };
    char name[1024];
    name[0] = 0;
    dr_lock();
    dr_devices_ensure();
    dr_record *dev = dr_device_by_devinst((unsigned)(uintptr_t)device);
    int type = dev ? raw_input_type(dev) : -1;
    if (type >= 0) interface_path(name, sizeof name, dr_rec_get(dev, "InstanceId"), interfaces[type]);
    dr_unlock();
    if (type < 0) { dr_set_error(ERROR_INVALID_HANDLE); return UINT32_MAX; }
    if (command != RIDI_DEVICENAME || !size) { dr_set_error(ERROR_INVALID_PARAMETER); return UINT32_MAX; }
    uint32_t units = (uint32_t)dr_utf8_u16len(name) + 1;
    if (!data) { *size = units; dr_set_error(ERROR_SUCCESS); return 0; }
    if (*size < units) { *size = units; dr_set_error(ERROR_INSUFFICIENT_BUFFER); return UINT32_MAX; }
    dr_utf8_to_u16(name, data, units);
    dr_set_error(ERROR_SUCCESS);
    return units;
}

/* --- registry: the system message box --- */

/* MessageBoxExW: Windows' own message box is the host's UI; the call is accepted as if the user pressed the
   default button of the box's buttons (MB_OK..MB_CANCELTRYCONTINUE, MB_DEFBUTTON1..3). */
DR_EXPORT int32_t MessageBoxExW(void *hWnd, const WCHAR *text, const WCHAR *caption, uint32_t type, uint16_t languageId)
{
    static const int32_t buttons[7][3] = { {1}, {1, 2}, {3, 4, 5}, {6, 7, 2}, {6, 7}, {4, 2}, {2, 10, 11} };
    static const int counts[7] = { 1, 2, 3, 3, 2, 2, 3 };
    uint32_t kind = type & 0xF, def = (type >> 8) & 0xF;
    (void)hWnd; (void)text; (void)caption; (void)languageId;
    if (kind > 6) { dr_set_error(ERROR_INVALID_PARAMETER); return 0; }
    dr_set_error(ERROR_SUCCESS);
    return buttons[kind][def < (uint32_t)counts[kind] ? def : 0];
}

/* --- events: the title and process of a window (the shell hook's messages) --- */

/* A property of a window (its type by name), read over the connection of PostMessageW: malloc'd and NUL-terminated,
 * NULL when the window is gone or has none. */
static unsigned char *window_property(void *hWnd, const char *name, const char *type, unsigned long *count)
{
    unsigned char *data = NULL;
    Atom actual;
    int format = 8;
    unsigned long after;
    *count = 0;
    pthread_mutex_lock(&post_mutex);
    if (post_connection() && hWnd) {
        post_error_code = 0;
        post_previous_handler = XSetErrorHandler(post_error);
        if (XGetWindowProperty(post_display, (Window)(uintptr_t)hWnd, XInternAtom(post_display, name, False), 0, 65536, False,
                               XInternAtom(post_display, type, False),
                               &actual, &format, count, &after, &data) != Success || post_error_code || actual == None) {
            if (data) XFree(data);
            data = NULL;
        }
        XSync(post_display, False);
        XSetErrorHandler(post_previous_handler);
    }
    pthread_mutex_unlock(&post_mutex);
    /* Xlib hands 32-bit items as longs. */
    size_t size = *count * (format == 32 ? sizeof(long) : (size_t)format / 8);
    unsigned char *copy = data ? malloc(size + 1) : NULL;
    if (copy) { memcpy(copy, data, size); copy[size] = 0; }
    if (data) XFree(data);
    return copy;
}

/* The title: _NET_WM_NAME (UTF-8), else WM_NAME. */
static char *window_title(void *hWnd)
{
    unsigned long count;
    char *title = (char *)window_property(hWnd, "_NET_WM_NAME", "UTF8_STRING", &count);
    if (!title) title = (char *)window_property(hWnd, "WM_NAME", "STRING", &count);
    return title;
}

DR_EXPORT int32_t GetWindowTextLengthW(void *hWnd)
{
    char *title = window_title(hWnd);
    int32_t length = title ? (int32_t)dr_utf8_u16len(title) : 0;
    free(title);
    dr_set_error(title ? ERROR_SUCCESS : ERROR_INVALID_WINDOW_HANDLE);
    return length;
}

DR_EXPORT int32_t GetWindowTextW(void *hWnd, WCHAR *text, int32_t maxCount)
{
    char *title = window_title(hWnd);
    int32_t length = text && maxCount > 0 ? (int32_t)dr_utf8_to_u16(title ? title : "", text, (size_t)maxCount) : 0;
    free(title);
    dr_set_error(title ? ERROR_SUCCESS : ERROR_INVALID_WINDOW_HANDLE);
    return length;
}

/* The process that shows the window: the local process id that the X server knows of the client that made the window
 * (X-Resource QueryClientIds over PostMessageW's connection); the thread is the process's main thread, whose id on
 * Linux is the process id. 0 for a window that is gone. */
DR_EXPORT uint32_t GetWindowThreadProcessId(void *hWnd, uint32_t *processId)
{
    uint32_t id = 0;
    int major, event, error;
    pthread_mutex_lock(&post_mutex);
    Display *dpy = post_connection();
    XWindowAttributes attributes;
    if (dpy) post_previous_handler = XSetErrorHandler(post_error);
    if (hWnd && dpy && XGetWindowAttributes(dpy, (Window)(uintptr_t)hWnd, &attributes) && XQueryExtension(dpy, "X-Resource", &major, &event, &error)) {
        post_error_code = 0;
        LockDisplay(dpy);
        uint32_t words = 0, count = 0, *value = query_client_pids(dpy, major, (CARD32)(uintptr_t)hWnd, &words, &count);
        /* One value: client, mask, length in bytes, the process id. */
        if (value && count == 1 && words == 4 && value[2] == 4) id = value[3];
        free(value);
        UnlockDisplay(dpy);
        SyncHandle();
        XSync(dpy, False);
    }
    if (dpy) XSetErrorHandler(post_previous_handler);
    pthread_mutex_unlock(&post_mutex);
    if (processId) *processId = id;
    dr_set_error(id ? ERROR_SUCCESS : ERROR_INVALID_WINDOW_HANDLE);
    return id;
}

/* --- host: message box button texts --- */
#include <uchar.h>

/* MB_GetString: the text of a message box button (its IDOK..IDCONTINUE id less one), as the English Windows
   that the stand-ins stand for writes it. */
DR_EXPORT const WCHAR *MB_GetString(uint32_t button)
{
    static const char16_t *texts[] = { u"OK", u"Cancel", u"&Abort", u"&Retry", u"&Ignore", u"&Yes", u"&No", u"&Close",
                                       u"Help", u"&Try Again", u"&Continue" };
    if (button >= sizeof texts / sizeof *texts) { dr_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    return (const WCHAR *)texts[button];
}

/* --- procs: iconic state and window manager requests --- */
/* IsIconic: whether the window is iconified (its WM_STATE, read as the events block reads window properties).
 * ShowWindow, SetWindowPos and SetForegroundWindow ask the host's window manager (there is none here):
 * accepted, nothing changes; no window (0) fails with ERROR_INVALID_WINDOW_HANDLE. */

DR_EXPORT BOOL IsIconic(void *hWnd)
{
    unsigned long count;
    long *state = (long *)window_property(hWnd, "WM_STATE", "WM_STATE", &count);
    BOOL iconic = state && count && state[0] == 3;   /* IconicState */
    free(state);
    return iconic;
}

static BOOL window_request(void *hWnd)
{
    dr_set_error(hWnd ? ERROR_SUCCESS : ERROR_INVALID_WINDOW_HANDLE);
    return hWnd != NULL;
}

DR_EXPORT BOOL ShowWindow(void *hWnd, int32_t cmdShow) { (void)cmdShow; return window_request(hWnd); }
DR_EXPORT BOOL SetForegroundWindow(void *hWnd) { return window_request(hWnd); }
DR_EXPORT BOOL SetWindowPos(void *hWnd, void *insertAfter, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flags)
{
    (void)insertAfter; (void)x; (void)y; (void)cx; (void)cy; (void)flags;
    return window_request(hWnd);
}
