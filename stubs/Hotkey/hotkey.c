/*
 * Stand-in for the Windows hotkey service: the two "user32.dll" entries RegisterHotKey and
 * UnregisterHotKey, which Mono lacks. This small Linux shared object is built by stubs/Stubs.csproj
 * as libhotkey.so, and myStockLib.dll.config maps only these two entries to it (other user32
 * entries, such as frmDetails' SetActiveWindow, stay as they were).
 *
 * RegisterHotKey(hWnd, id, modifiers, key) grabs the key combination on the X display named by
 * DISPLAY (keys F1-F24; MOD_ALT, MOD_CONTROL, MOD_SHIFT, MOD_WIN). A thread waits for the grabbed
 * presses and posts WM_HOTKEY (WParam the id, LParam key << 16 | modifiers) to the window through
 * Mono's XplatUI.PostMessage, so the program's message loop and its message filters receive it.
 * As on Windows, a combination that a live window holds can't be registered again; the keys of a
 * destroyed window are released. The thread joins the runtime through its embedding API, as the
 * quote driver stand-in does, for each message it posts; between posts it stays in a GC-safe
 * region, so that a collection does not wait for a thread that only waits on the display.
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <dlfcn.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>

#define WM_HOTKEY 0x312
#define MAX_KEYS 64

typedef void *(*fn_p)(void);
typedef void *(*fn_pp)(void *);
typedef void *(*fn_class_from_name)(void *, const char *, const char *);
typedef void *(*fn_method_from_name)(void *, const char *, int);
typedef void *(*fn_invoke)(void *, void *, void **, void **);
typedef void *(*fn_enter)(void **);
typedef void (*fn_exit)(void *, void **);

typedef struct { void *hWnd; int id; unsigned modifiers, key, mask; KeyCode code; } HotKey;

static HotKey keys[MAX_KEYS];
static int count;
static Display *display;
static void *domain, *postMessage, *fromHandle;
static fn_invoke invoke;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
/* Caps Lock and Num Lock don't change which hotkey a press is. */
static const unsigned lockMasks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static void *sym(const char *name)
{
    return dlsym(RTLD_DEFAULT, name);
}

static void grab(HotKey *k, int on)
{
    for (int i = 0; i < 4; i++) {
        if (on)
            XGrabKey(display, k->code, k->mask | lockMasks[i], DefaultRootWindow(display), False, GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(display, k->code, k->mask | lockMasks[i], DefaultRootWindow(display));
    }
    XSync(display, False);
}

static void drop(int i)
{
    grab(&keys[i], 0);
    keys[i] = keys[--count];
}

static void *watch(void *arg)
{
    fn_pp attach = (fn_pp)sym("mono_thread_attach"), detach = (fn_pp)sym("mono_thread_detach");
    fn_enter enterSafe = (fn_enter)sym("mono_threads_enter_gc_safe_region");
    fn_exit exitSafe = (fn_exit)sym("mono_threads_exit_gc_safe_region");
    void *stack, *safe = NULL;
    (void)arg;
    for (;;) {
        struct pollfd p = { ConnectionNumber(display), POLLIN, 0 };
        poll(&p, 1, 200);
        pthread_mutex_lock(&lock);
        while (XPending(display)) {
            XEvent e;
            XNextEvent(display, &e);
            if (e.type != KeyPress)
                continue;
            for (int i = 0; i < count; i++) {
                HotKey *k = &keys[i];
                if (k->code != e.xkey.keycode || k->mask != (e.xkey.state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask)))
                    continue;
                int msg = WM_HOTKEY;
                intptr_t wParam = k->id, lParam = (intptr_t)(k->key << 16 | k->modifiers);
                void *post[4] = { &k->hWnd, &msg, &wParam, &lParam }, *exc = NULL;
                /* Joins the runtime only to post, so the thread never holds up a domain unload. */
                if (safe != NULL)
                    exitSafe(safe, &stack);
                void *thread = attach(domain);
                invoke(postMessage, NULL, post, &exc);
                detach(thread);
                safe = enterSafe(&stack);
            }
        }
        pthread_mutex_unlock(&lock);
    }
    return NULL;
}

/* Opens the display and finds the runtime's methods on the first call. */
static int start(void)
{
    fn_class_from_name fromName = (fn_class_from_name)sym("mono_class_from_name");
    fn_method_from_name method = (fn_method_from_name)sym("mono_class_get_method_from_name");
    void *swf;
    pthread_t th;
    if (display != NULL)
        return 1;
    if (fromName == NULL || (swf = ((fn_pp)sym("mono_image_loaded"))("System.Windows.Forms")) == NULL)
        return 0;
    invoke = (fn_invoke)sym("mono_runtime_invoke");
    domain = ((fn_p)sym("mono_domain_get"))();
    postMessage = method(fromName(swf, "System.Windows.Forms", "XplatUI"), "PostMessage", 4);
    fromHandle = method(fromName(swf, "System.Windows.Forms", "Control"), "FromHandle", 1);
    if (postMessage == NULL || fromHandle == NULL || (display = XOpenDisplay(NULL)) == NULL)
        return 0;
    if (pthread_create(&th, NULL, watch, NULL) != 0) {
        XCloseDisplay(display);
        display = NULL;
        return 0;
    }
    pthread_detach(th);
    return 1;
}

static int alive(void *hWnd)
{
    void *args[1] = { &hWnd }, *exc = NULL;
    return invoke(fromHandle, NULL, args, &exc) != NULL;
}

int RegisterHotKey(void *hWnd, int id, unsigned modifiers, unsigned key)
{
    HotKey k = { hWnd, id, modifiers, key & 0xFFFF, 0, 0 };
    int ok = 0;
    pthread_mutex_lock(&lock);
    if (k.key >= 0x70 && k.key <= 0x87 && start()) {
        k.code = XKeysymToKeycode(display, XK_F1 + (k.key - 0x70));
        k.mask = (modifiers & 1 ? Mod1Mask : 0) | (modifiers & 2 ? ControlMask : 0)
                 | (modifiers & 4 ? ShiftMask : 0) | (modifiers & 8 ? Mod4Mask : 0);
        ok = k.code != 0 && count < MAX_KEYS;
        for (int i = count - 1; i >= 0; i--) {
            if (!alive(keys[i].hWnd))
                drop(i);
            else if (keys[i].code == k.code && keys[i].mask == k.mask)
                ok = 0;
        }
        if (ok) {
            keys[count] = k;
            grab(&keys[count++], 1);
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int UnregisterHotKey(void *hWnd, int id)
{
    int found = 0;
    pthread_mutex_lock(&lock);
    for (int i = count - 1; i >= 0; i--) {
        if (keys[i].hWnd == hWnd && keys[i].id == id) {
            drop(i);
            found = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return found;
}
