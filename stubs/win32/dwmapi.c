/*
 * dwmapi.c - stand-in for the Windows DLL dwmapi.dll (the Desktop Window Manager, built as libdwmapi.so).
 *
 * The host's desktop is the X display the program runs on (DISPLAY); its desktop composition is the X
 * compositing manager, which owns the selection _NET_WM_CM_S<screen> while it runs.
 *   DwmIsCompositionEnabled  whether a compositing manager runs on the display (libX11 is loaded at run
 *                            time; without it or without a display, composition is off)
 */
#define _GNU_SOURCE
#include "drstate.h"

#include <dlfcn.h>
#include <stdio.h>

#define S_OK 0x00000000u
#define E_INVALIDARG 0x80070057u

DR_EXPORT uint32_t DwmIsCompositionEnabled(BOOL *enabled)
{
    if (!enabled) return E_INVALIDARG;
    *enabled = FALSE;
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY | RTLD_LOCAL);
    if (!x11) return S_OK;
    void *(*open_display)(const char *) = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    int (*close_display)(void *) = (int (*)(void *))dlsym(x11, "XCloseDisplay");
    int (*default_screen)(void *) = (int (*)(void *))dlsym(x11, "XDefaultScreen");
    unsigned long (*intern_atom)(void *, const char *, int) = (unsigned long (*)(void *, const char *, int))dlsym(x11, "XInternAtom");
    unsigned long (*selection_owner)(void *, unsigned long) = (unsigned long (*)(void *, unsigned long))dlsym(x11, "XGetSelectionOwner");
    void *display = open_display && close_display && default_screen && intern_atom && selection_owner ? open_display(NULL) : NULL;
    if (display) {
        char name[32];
        snprintf(name, sizeof name, "_NET_WM_CM_S%d", default_screen(display));
        *enabled = selection_owner(display, intern_atom(display, name, 0)) != 0;
        close_display(display);
    }
    dlclose(x11);
    return S_OK;
}

/* --- host: blur behind a window --- */
#include <X11/Xlib.h>
#include <X11/Xatom.h>

typedef struct { uint32_t dwFlags; BOOL fEnable; void *hRgnBlur; BOOL fTransitionOnMaximized; } DWM_BLURBEHIND;

/* DwmEnableBlurBehindWindow: the compositing manager blurs behind a top-level X window that carries the
   property _KDE_NET_WM_BLUR_BEHIND_REGION (no rectangles: the whole window). DWM_BB_ENABLE sets or removes
   it on the top-level window of hWnd (a Mono window's handle is its X window). */
DR_EXPORT uint32_t DwmEnableBlurBehindWindow(void *hWnd, const DWM_BLURBEHIND *blurBehind)
{
    if (!hWnd || !blurBehind) return E_INVALIDARG;
    if (!(blurBehind->dwFlags & 1)) return S_OK;
    Display *display = XOpenDisplay(NULL);
    if (!display) return E_INVALIDARG;
    Window window = (Window)(uintptr_t)hWnd, root, parent, *children;
    unsigned int count;
    while (XQueryTree(display, window, &root, &parent, &children, &count)) {
        if (children) XFree(children);
        if (parent == root) break;
        window = parent;
    }
    Atom blur = XInternAtom(display, "_KDE_NET_WM_BLUR_BEHIND_REGION", False);
    if (blurBehind->fEnable) XChangeProperty(display, window, blur, XA_CARDINAL, 32, PropModeReplace, NULL, 0);
    else XDeleteProperty(display, window, blur);
    XCloseDisplay(display);
    return S_OK;
}
