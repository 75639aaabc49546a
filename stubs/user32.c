/* Stand-in for Windows' user32.dll, which is a host and not rebuilt here. It gives a body to the four
 * functions FrmMsg imports, so the box runs under Mono on Linux, where Mono loads it as libuser32.so
 * from LD_LIBRARY_PATH. Build: gcc -shared -fPIC -o stubs/libuser32.so stubs/user32.c */
#include <stdio.h>

/* Window class values, kept by index. */
static struct { int index; int value; } slots[16];
static int used;

static int *slot(int index)
{
    for (int i = 0; i < used; i++)
        if (slots[i].index == index)
            return &slots[i].value;
    if (used == 16)
        return NULL;
    slots[used].index = index;
    slots[used].value = 0;
    return &slots[used++].value;
}

int ReleaseCapture(void)
{
    return 1;
}

/* No window manager moves the window here: the line shows that the message reached the host. */
int SendMessage(void *hwnd, int wMsg, int wParam, int lParam)
{
    (void)lParam;
    fprintf(stderr, "user32 stand-in: SendMessage(hwnd=%p, msg=0x%X, wParam=0x%X)\n", hwnd, wMsg, wParam);
    return 0;
}

int GetClassLong(void *hwnd, int nIndex)
{
    int *value = slot(nIndex);
    (void)hwnd;
    return value ? *value : 0;
}

int SetClassLong(void *hwnd, int nIndex, int dwNewLong)
{
    int *value = slot(nIndex), previous = 0;
    (void)hwnd;
    if (value) {
        previous = *value;
        *value = dwNewLong;
    }
    return previous;
}
