/* Stand-in for Win32 gdi32.dll (CreatePen, SelectObject, DeleteObject) on the handle that
   Graphics.GetHdc() gives under Mono: the libgdiplus GpGraphics. gdi_lines draws with the
   pen selected into it, for the wave library stand-in. */
#include <stdint.h>
#include <stdlib.h>

typedef struct { float x, y; } PointF;
extern int GdipCreatePen1(uint32_t argb, float width, int unit, void **pen);
extern int GdipDeletePen(void *pen);
extern int GdipDrawLines(void *g, void *pen, const PointF *pts, int count);
extern int GdipReleaseDC(void *g, void *hdc);
extern int GdipGetDC(void *g, void **hdc);

typedef struct { void *pen; } Obj;
static Obj stock;                                  /* the pen a DC holds before any select */
static struct { void *hdc; Obj *obj; } sel[32];    /* pen selected into each DC */

void *CreatePen(int32_t style, int32_t width, int32_t color)
{
    Obj *o = calloc(1, sizeof(Obj));
    uint32_t c = (uint32_t)color;                  /* COLORREF 0x00BBGGRR -> ARGB */
    uint32_t argb = 0xFF000000u | (c & 0xFF) << 16 | (c & 0xFF00) | (c >> 16 & 0xFF);
    if (!o || GdipCreatePen1(argb, width < 1 ? 1.0f : (float)width, 0, &o->pen) != 0) { free(o); return NULL; }
    return o;
}

void *SelectObject(void *hdc, void *obj)
{
    int i, f = -1;
    for (i = 0; i < 32; i++) {
        if (sel[i].hdc == hdc) {
            Obj *old = sel[i].obj;
            sel[i].obj = obj;
            if (obj == &stock) sel[i].hdc = NULL;  /* back to the DC's own pen: entry free */
            return old;
        }
        if (f < 0 && !sel[i].hdc) f = i;
    }
    if (obj == &stock) return &stock;
    if (f < 0) f = (int)((uintptr_t)hdc >> 4 & 31);
    sel[f].hdc = hdc; sel[f].obj = obj;
    return &stock;
}

int32_t DeleteObject(void *obj)
{
    Obj *o = obj;
    int i;
    if (!o || o == &stock) return 0;
    for (i = 0; i < 32; i++) if (sel[i].obj == o) sel[i].hdc = NULL, sel[i].obj = NULL;
    GdipDeletePen(o->pen);
    free(o);
    return 1;
}

int gdi_lines(void *hdc, const float *xy, int n)
{
    Obj *o = &stock;
    void *dc;
    int i, r;
    for (i = 0; i < 32; i++) if (sel[i].hdc == hdc && sel[i].obj) o = sel[i].obj;
    if (!o->pen && GdipCreatePen1(0xFF000000u, 1.0f, 0, &o->pen) != 0) return -1;
    GdipReleaseDC(hdc, hdc);                       /* the GetHdc lock, lifted while drawing */
    r = n > 1 ? GdipDrawLines(hdc, o->pen, (const PointF *)xy, n) : 0;
    GdipGetDC(hdc, &dc);
    return r == 0 ? 0 : -1;
}
