/*
 * user32.c - stand-in for the Windows DLL user32.dll (built as libuser32.so).
 *
 * The windows of the program are Mono's, not Windows', so this library keeps the plain state the
 * program gives to Windows about them: the system menus and their items (GetSystemMenu,
 * AppendMenuW, DrawMenuBar), window values (SetWindowLongPtrW/SetWindowLongW and their Get
 * counterparts), device notification registrations (RegisterDeviceNotificationW,
 * UnregisterDeviceNotification). Calls that need a Windows window, caret, icon or string resource
 * fail as Windows fails them when there is none (HideCaret, ShowWindowAsync, GetClassNameW,
 * DestroyIcon, LoadStringW); MessageBeep succeeds; ExitWindowsEx is refused.
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <stdlib.h>
#include <string.h>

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

DR_EXPORT void *GetSystemMenu(void *hWnd, BOOL revert)
{
    if (!hWnd) { dr_set_error(ERROR_INVALID_WINDOW_HANDLE); return NULL; }
    dr_lock();
    menu_find_hit = 0;
    dr_handle_foreach(DR_H_MENU, menu_find_cb, hWnd);
    uintptr_t h = menu_find_hit ? menu_find_result : 0;
    if (revert) {
        /* Back to the default menu; the function then returns NULL. */
        if (h) menu_clear(dr_handle_get(h, DR_H_MENU));
        dr_unlock();
        dr_set_error(ERROR_SUCCESS);
        return NULL;
    }
    if (!h) {
        menu *m = calloc(1, sizeof *m);
        m->hwnd = hWnd;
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
    m->items = realloc(m->items, (size_t)(m->count + 1) * sizeof *m->items);
    m->items[m->count].flags = flags;
    m->items[m->count].id = idNewItem;
    m->items[m->count].text = dr_u16_to_utf8(newItem);
    m->count++;
    dr_unlock();
    dr_set_error(ERROR_SUCCESS);
    return TRUE;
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

DR_EXPORT int32_t GetClassNameW(void *hWnd, WCHAR *className, int32_t maxCount)
{
    (void)hWnd;
    if (className && maxCount > 0) className[0] = 0;
    dr_set_error(ERROR_INVALID_WINDOW_HANDLE);
    return 0;
}

DR_EXPORT BOOL DestroyIcon(void *hIcon)
{
    (void)hIcon;
    /* The stand-ins hand out no icons. */
    dr_set_error(ERROR_INVALID_ICON_HANDLE);
    return FALSE;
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
typedef struct { void *recipient; uint32_t flags, devicetype; } notification;

DR_EXPORT void *RegisterDeviceNotificationW(void *hRecipient, const dev_broadcast_hdr *filter, uint32_t flags)
{
    if (!hRecipient) { dr_set_error(ERROR_INVALID_HANDLE); return NULL; }
    if (!filter || filter->dbcc_size < sizeof *filter) { dr_set_error(ERROR_INVALID_DATA); return NULL; }
    notification *n = malloc(sizeof *n);
    n->recipient = hRecipient;
    n->flags = flags;
    n->devicetype = filter->dbcc_devicetype;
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

/* ---- Session ---- */

DR_EXPORT BOOL ExitWindowsEx(uint32_t flags, uint32_t reason)
{
    (void)flags; (void)reason;
    /* Shutting down or restarting the machine is not something the stand-in does. */
    dr_set_error(ERROR_PRIVILEGE_NOT_HELD);
    return FALSE;
}
