/* Stand-in for the user32 functions the updater (002) calls to close the program it updates, and that the main
   program (006) calls to bring its running copy forward. Under Mono a window handle is the X window of the form:
   SendMessageA hands the message to that window through the X server, as a ClientMessage of the type Mono's
   WinForms reads as a window message (_SWF_PostMessageAtom: handle, message, wParam, lParam), so that the other
   program's WndProc gets it. It speaks to the X server over a connection of its own through libxcb, opened when
   first needed (no build-time X headers): an error, such as a handle that names no window, comes back to this call
   and is dropped, where through Xlib it would reach the error handler of the process's WinForms. Bringing a window
   forward is left to the window manager: plain answers. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <dlfcn.h>

/* BOOL SetForegroundWindow(HWND) */
int SetForegroundWindow(intptr_t hwnd)
{
    return 0;
}

/* The X protocol's ClientMessage event (format 32), as sent on the wire. */
typedef struct
{
    uint8_t type;
    uint8_t format;
    uint16_t sequence;
    uint32_t window;
    uint32_t message_type;
    uint32_t data[5];
} client_message;

/* libxcb's cookies and the head of its atom reply. */
typedef struct { unsigned int sequence; } xcb_cookie;
typedef struct { uint8_t type, pad; uint16_t sequence; uint32_t length, atom; } atom_reply;

/* LRESULT SendMessageA(HWND, UINT, WPARAM, LPARAM): posted, so it answers 0 (0 also when there is no display). */
intptr_t SendMessageA(intptr_t hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
    static void *xcb, *connection;
    static uint32_t atom;
    static xcb_cookie (*send_event)(void *, uint8_t, uint32_t, uint32_t, const char *);
    static void *(*request_check)(void *, xcb_cookie);
    client_message e;
    if (!connection)
    {
        void *(*connect)(const char *, int *);
        int (*has_error)(void *);
        xcb_cookie (*intern_atom)(void *, uint8_t, uint16_t, const char *);
        atom_reply *(*atom_reply_of)(void *, xcb_cookie, void **);
        atom_reply *reply;
        void *c;
        if (!xcb && !(xcb = dlopen("libxcb.so.1", RTLD_NOW)))
            return 0;
        connect = (void *(*)(const char *, int *))dlsym(xcb, "xcb_connect");
        has_error = (int (*)(void *))dlsym(xcb, "xcb_connection_has_error");
        intern_atom = (xcb_cookie (*)(void *, uint8_t, uint16_t, const char *))dlsym(xcb, "xcb_intern_atom");
        atom_reply_of = (atom_reply *(*)(void *, xcb_cookie, void **))dlsym(xcb, "xcb_intern_atom_reply");
        send_event = (xcb_cookie (*)(void *, uint8_t, uint32_t, uint32_t, const char *))dlsym(xcb, "xcb_send_event_checked");
        request_check = (void *(*)(void *, xcb_cookie))dlsym(xcb, "xcb_request_check");
        if (!connect || !has_error || !intern_atom || !atom_reply_of || !send_event || !request_check)
            return 0;
        c = connect(NULL, NULL);
        if (has_error(c))
            return 0;
        reply = atom_reply_of(c, intern_atom(c, 0, strlen("_SWF_PostMessageAtom"), "_SWF_PostMessageAtom"), NULL);
        if (!reply)
            return 0;
        atom = reply->atom;
        free(reply);
        connection = c;
    }
    memset(&e, 0, sizeof e);
    e.type = 33; /* ClientMessage */
    e.format = 32;
    e.window = (uint32_t)hwnd;
    e.message_type = atom;
    e.data[0] = (uint32_t)hwnd;
    e.data[1] = (uint32_t)msg;
    e.data[2] = (uint32_t)wparam;
    e.data[3] = (uint32_t)lparam;
    free(request_check(connection, send_event(connection, 0, (uint32_t)hwnd, 0, (const char *)&e)));
    return 0;
}

/* BOOL ShowWindowAsync(HWND, int): the main program (006) shows its other running copy. */
int ShowWindowAsync(intptr_t hwnd, int cmdShow)
{
    return 0;
}
