/* Stand-in for Windows' Gdi32.dll under Mono: provides CreateRoundRectRgn,
 * which the program P/Invokes and hands to System.Drawing.Region.FromHrgn,
 * and DeleteObject, which frees that region afterwards.
 * Under Mono, FromHrgn copies a libgdiplus GpRegion pointer, so this returns a
 * libgdiplus region. It is a plain rectangle: the corners are NOT rounded
 * (wEllipse and hEllipse are ignored). Returns NULL on failure.
 *   build: cc -shared -fPIC -O2 -o libGdi32.so gdi32.c -ldl
 *   use:   put the folder holding libGdi32.so in LD_LIBRARY_PATH */
#include <dlfcn.h>
#include <stddef.h>

typedef struct { int X, Y, Width, Height; } GpRect;
typedef void GpRegion;
typedef struct {   /* libgdiplus' GdiplusStartupInput */
    unsigned int GdiplusVersion;
    void *DebugEventCallback;
    int SuppressBackgroundThread;
    int SuppressExternalCodecs;
} StartupInput;
typedef int (*create_rect_fn)(const GpRect *rect, GpRegion **region);
typedef int (*startup_fn)(unsigned long *token, const StartupInput *in,
                          void *out);
typedef int (*delete_fn)(GpRegion *region);

/* Mono's System.Drawing has normally loaded libgdiplus already, so dlopen
 * just finds it (under either name). */
static void *gdiplus(void)
{
    void *h = dlopen("libgdiplus.so.0", RTLD_LAZY);
    return h ? h : dlopen("libgdiplus.so", RTLD_LAZY);
}

void *CreateRoundRectRgn(int left, int top, int right, int bottom,
                         int wEllipse, int hEllipse)
{
    static create_rect_fn create;
    static startup_fn startup;
    GpRect r;
    GpRegion *region = NULL;
    int status;
    (void)wEllipse;
    (void)hEllipse;

    if (!create) {
        void *h = gdiplus();
        if (!h)
            return NULL;
        create = (create_rect_fn)dlsym(h, "GdipCreateRegionRectI");
        startup = (startup_fn)dlsym(h, "GdiplusStartup");
        if (!create)
            return NULL;
    }
    r.X = left;
    r.Y = top;
    r.Width = right - left;
    r.Height = bottom - top;
    status = create(&r, &region);
    if (status == 18 && startup) {
        /* GdiplusNotInitialized: nothing in System.Drawing has run yet
         * (a Form always has). Start GDI+ as Mono would, then retry. */
        unsigned long token;
        StartupInput in = { 1, NULL, 0, 0 };
        if (startup(&token, &in, NULL) == 0)
            status = create(&r, &region);
    }
    return status == 0 ? region : NULL;   /* 0 is GDI+ Ok */
}

/* Frees a region made by CreateRoundRectRgn; nonzero on success. */
int DeleteObject(void *object)
{
    static delete_fn del;
    void *h;

    if (!del && (h = gdiplus()))
        del = (delete_fn)dlsym(h, "GdipDeleteRegion");
    return del && object && del(object) == 0;
}
