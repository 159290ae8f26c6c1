/* Stand-in for the user32 functions the updater (002) calls to close the program it updates, and that the main
   program (006) calls to bring its running copy forward. Linux has no
   window handles of that program to bring forward or close, so each call gives the plain answer. */
#include <stdint.h>

/* BOOL SetForegroundWindow(HWND) */
int SetForegroundWindow(intptr_t hwnd)
{
    return 0;
}

/* LRESULT SendMessageA(HWND, UINT, WPARAM, LPARAM) */
intptr_t SendMessageA(intptr_t hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

/* BOOL ShowWindowAsync(HWND, int): the main program (006) shows its other running copy. */
int ShowWindowAsync(intptr_t hwnd, int cmdShow)
{
    return 0;
}
