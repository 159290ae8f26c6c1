/* Stand-in for the user32 functions the updater (002) calls to close the program it updates, and that the main
   program (006) calls to bring its running copy forward. Under Mono a window handle is the X window of the form:
   SendMessageA hands the message to that window through the X server, as a ClientMessage of the type Mono's
   WinForms reads as a window message (_SWF_PostMessageAtom: handle, message, wParam, lParam), so that the other
   program's WndProc gets it. Bringing a window forward is left to the window manager: plain answers. libX11 is
   opened when first needed (no build-time X headers). */
#include <stdint.h>
#include <string.h>
#include <dlfcn.h>

/* BOOL SetForegroundWindow(HWND) */
int SetForegroundWindow(intptr_t hwnd)
{
    return 0;
}

/* Xlib's XClientMessageEvent (format 32) inside an XEvent. */
typedef struct
{
    int type;
    unsigned long serial;
    int send_event;
    void *display;
    unsigned long window;
    unsigned long message_type;
    int format;
    long l[5];
} client_message;

typedef union
{
    int type;
    client_message xclient;
    long pad[24];
} x_event;

/* LRESULT SendMessageA(HWND, UINT, WPARAM, LPARAM): posted, so it answers 0 (0 also when there is no display). */
intptr_t SendMessageA(intptr_t hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
    static void *x11, *display;
    static unsigned long atom;
    static int (*send_event)(void *, unsigned long, int, long, x_event *);
    static int (*flush)(void *);
    x_event e;
    if (!display)
    {
        void *(*open_display)(const char *);
        unsigned long (*intern_atom)(void *, const char *, int);
        if (!x11 && !(x11 = dlopen("libX11.so.6", RTLD_NOW)))
            return 0;
        open_display = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
        intern_atom = (unsigned long (*)(void *, const char *, int))dlsym(x11, "XInternAtom");
        send_event = (int (*)(void *, unsigned long, int, long, x_event *))dlsym(x11, "XSendEvent");
        flush = (int (*)(void *))dlsym(x11, "XFlush");
        if (!open_display || !intern_atom || !send_event || !flush || !(display = open_display(NULL)))
            return 0;
        atom = intern_atom(display, "_SWF_PostMessageAtom", 0);
    }
    memset(&e, 0, sizeof e);
    e.xclient.type = 33; /* ClientMessage */
    e.xclient.display = display;
    e.xclient.window = (unsigned long)hwnd;
    e.xclient.message_type = atom;
    e.xclient.format = 32;
    e.xclient.l[0] = (long)hwnd;
    e.xclient.l[1] = (long)msg;
    e.xclient.l[2] = (long)wparam;
    e.xclient.l[3] = (long)lparam;
    send_event(display, (unsigned long)hwnd, 0, 0, &e);
    flush(display);
    return 0;
}

/* BOOL ShowWindowAsync(HWND, int): the main program (006) shows its other running copy. */
int ShowWindowAsync(intptr_t hwnd, int cmdShow)
{
    return 0;
}
