/* Stand-in for the user32.dll calls the code makes: GetLastInputInfo (003's idle check, from the X
 * server's screen-saver idle time, in Environment.TickCount's clock), GetDesktopWindow, GetDC and
 * ReleaseDC (013/016/019's glyph code; the DC is one fixed handle that the gdi32 stand-in keeps its
 * selected font on), and SendMessage (020's select-all gesture of mouse messages, which has no effect
 * here: Mono's TextBox does not act on mouse messages sent to it). */
#include <X11/Xlib.h>
#include <X11/extensions/scrnsaver.h>
#include <pthread.h>
#include <stdint.h>
#include <time.h>

typedef struct { uint32_t cbSize, dwTime; } LASTINPUTINFO;

static Display* display;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

int GetLastInputInfo(LASTINPUTINFO* plii)
{
    int ok = 0, ev, err;
    struct timespec now;
    pthread_mutex_lock(&lock);
    if (!display) display = XOpenDisplay(NULL);
    if (display && XScreenSaverQueryExtension(display, &ev, &err)) {
        XScreenSaverInfo* info = XScreenSaverAllocInfo();
        if (info && XScreenSaverQueryInfo(display, DefaultRootWindow(display), info)) {
            clock_gettime(CLOCK_MONOTONIC, &now);
            plii->dwTime = (uint32_t)((uint64_t)now.tv_sec * 1000 + now.tv_nsec / 1000000 - info->idle);
            ok = 1;
        }
        XFree(info);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

void* GetDesktopWindow(void) { return (void*)0x10; }

void* GetDC(void* hWnd) { return (void*)0xDC; }

int ReleaseDC(void* hWnd, void* hDC) { return 1; }

intptr_t SendMessage(void* hWnd, uint32_t Msg, intptr_t wParam, intptr_t lParam) { return 0; }
