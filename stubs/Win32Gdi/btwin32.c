/*
 * Stands in for the two Windows system DLL functions the report engine (088_RepDllNet, class Win32Dev)
 * calls through P/Invoke: gdi32.dll GetDeviceCaps and kernel32.dll GetTempFileName. Under Mono on Linux
 * RepDllNet.dll.config maps both DLL names to this library (libbtwin32.so).
 *
 * GetDeviceCaps: under Mono, Graphics.GetHdc() hands out the libgdiplus GpGraphics pointer as HDC, so the
 * values are read from that graphics (resolution, visible size). Every context here is a raster display
 * or bitmap (no printers): TECHNOLOGY is DT_RASDISPLAY and the printer-only PHYSICAL* values are 0, as
 * Windows reports them for display contexts.
 * GetTempFileName: creates a new empty file "<path>/<first 3 chars of prefix><hex>.tmp" like Windows does
 * (uUnique 0: a free number is searched and the file is created; otherwise only the name is built).
 */
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef struct { float X, Y, Width, Height; } GpRectF;
extern int GdipGetDpiX(void *graphics, float *dpi);
extern int GdipGetDpiY(void *graphics, float *dpi);
extern int GdipGetVisibleClipBounds(void *graphics, GpRectF *rect);

enum {
    TECHNOLOGY = 2, HORZSIZE = 4, VERTSIZE = 6, HORZRES = 8, VERTRES = 10, BITSPIXEL = 12, PLANES = 14,
    LOGPIXELSX = 88, LOGPIXELSY = 90, PHYSICALWIDTH = 110, PHYSICALHEIGHT = 111,
    PHYSICALOFFSETX = 112, PHYSICALOFFSETY = 113
};
#define DT_RASDISPLAY 1

int GetDeviceCaps(void *hdc, int index)
{
    float dpix = 96.0f, dpiy = 96.0f;
    GpRectF r = { 0, 0, 0, 0 };
    if (hdc != NULL) {
        if (GdipGetDpiX(hdc, &dpix) != 0 || dpix <= 0) dpix = 96.0f;
        if (GdipGetDpiY(hdc, &dpiy) != 0 || dpiy <= 0) dpiy = 96.0f;
        if (GdipGetVisibleClipBounds(hdc, &r) != 0) { r.Width = 0; r.Height = 0; }
    }
    switch (index) {
    case TECHNOLOGY: return DT_RASDISPLAY;
    case HORZRES: return (int)(r.Width + 0.5f);
    case VERTRES: return (int)(r.Height + 0.5f);
    case HORZSIZE: return (int)(r.Width * 25.4f / dpix + 0.5f);   /* mm */
    case VERTSIZE: return (int)(r.Height * 25.4f / dpiy + 0.5f);
    case BITSPIXEL: return 32;
    case PLANES: return 1;
    case LOGPIXELSX: return (int)(dpix + 0.5f);
    case LOGPIXELSY: return (int)(dpiy + 0.5f);
    case PHYSICALWIDTH: case PHYSICALHEIGHT: case PHYSICALOFFSETX: case PHYSICALOFFSETY: return 0;
    default: return 0;
    }
}

unsigned int GetTempFileName(const char *path, const char *prefix, unsigned int unique, char *out)
{
    char dir[4096], name[4200], pre[4] = { 0, 0, 0, 0 };
    size_t i, len;
    unsigned int n;
    if (path == NULL || out == NULL) return 0;
    /* Windows paths from the callers use backslashes */
    strncpy(dir, path, sizeof(dir) - 1);
    dir[sizeof(dir) - 1] = 0;
    for (i = 0; dir[i]; i++) if (dir[i] == '\\') dir[i] = '/';
    len = strlen(dir);
    if (len > 0 && dir[len - 1] == '/') dir[--len] = 0;
    if (prefix != NULL) strncpy(pre, prefix, 3);

    if (unique != 0) {
        snprintf(name, sizeof(name), "%s/%s%X.tmp", dir, pre, unique & 0xFFFF);
        strcpy(out, name);
        return unique & 0xFFFF;
    }
    n = (unsigned int)((time(NULL) ^ getpid()) & 0xFFFF);
    for (i = 0; i < 0xFFFF; i++, n = (n + 1) & 0xFFFF) {
        int fd;
        if (n == 0) continue;
        snprintf(name, sizeof(name), "%s/%s%X.tmp", dir, pre, n);
        fd = open(name, O_CREAT | O_EXCL | O_WRONLY, 0600);
        if (fd >= 0) {
            close(fd);
            strcpy(out, name);
            return n;
        }
        if (errno != EEXIST) return 0;
    }
    return 0;
}
