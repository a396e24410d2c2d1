/* Stand-in for the maker's file library file32.dll: wave text files (one sample a line),
   .wdb files (the caller's 326-byte header, then memory_width little-endian 16-bit samples),
   the wave list text UCtrlCreate writes (read from a kernel32 stand-in handle, a descriptor),
   and a clipboard kept inside the process. Results: 0 done, -1 failed. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define HDR 326
short *wl_mem(int32_t h, int *n);
short wl_clamp(double v);

static short *clip;
static int nclip;

static short *range(int32_t h, int s, int *size)
{
    int n;
    short *d = wl_mem(h, &n);
    if (!d || s < 0 || s > n) return NULL;
    if (*size > n - s) *size = n - s;
    return d + s;
}

int32_t SaveWaveData(const char *fn, int32_t h, int32_t s, int32_t size)
{
    short *d = range(h, s, &size);
    FILE *f;
    int i;
    if (!d || !(f = fopen(fn, "w"))) return -1;
    for (i = 0; i < size; i++) fprintf(f, "%d\n", d[i]);
    return fclose(f) ? -1 : 0;
}

/* lines without a leading number are passed over; a file with none leaves the memory as it was */
int32_t LoadWaveData(const char *fn, int32_t h, int32_t s, int32_t size)
{
    short *d = range(h, s, &size), *t;
    char line[256], *e;
    FILE *f;
    int i = 0;
    if (!d || !(f = fopen(fn, "r"))) return -1;
    if (!(t = calloc(size + 1, sizeof(short)))) { fclose(f); return -1; }
    while (i < size && fgets(line, sizeof line, f)) {
        double v = strtod(line, &e);
        if (e != line) t[i++] = wl_clamp(v);
    }
    fclose(f);
    if (i) memcpy(d, t, size * sizeof(short));
    free(t);
    return i ? 0 : -1;
}

static int width(const unsigned char *hdr, int32_t h, short **d)
{
    int32_t w;
    int n;
    memcpy(&w, hdr + 90, 4);                    /* memory_width */
    *d = wl_mem(h, &n);
    return *d && w > 0 && w <= n ? w : -1;
}

int32_t Save0105File(const char *fn, const unsigned char *hdr, int32_t h)
{
    short *d;
    int w = width(hdr, h, &d), ok;
    FILE *f;
    if (w < 0 || !(f = fopen(fn, "wb"))) return -1;
    ok = fwrite(hdr, 1, HDR, f) == HDR && fwrite(d, sizeof(short), w, f) == (size_t)w;
    return fclose(f) == 0 && ok ? 0 : -1;
}

int32_t Read0105File(const char *fn, unsigned char *hdr, int32_t h)
{
    short *d;
    int w, ok;
    FILE *f = fopen(fn, "rb");
    if (!f) return -1;
    ok = fread(hdr, 1, HDR, f) == HDR && (w = width(hdr, h, &d)) > 0 && fread(d, sizeof(short), w, f) == (size_t)w;
    fclose(f);
    return ok ? 0 : -1;
}

/* one line of descriptor fd without its end; -1 at the end of the file */
static int rdline(intptr_t fd, char *b, int cap)
{
    int n = 0, got = 0;
    char c;
    while (read((int)fd, &c, 1) == 1) {
        got = 1;
        if (c == '\n') break;
        if (c != '\r' && n < cap - 1) b[n++] = c;
    }
    b[n] = 0;
    return got ? n : -1;
}

/* the header ends with the X range line and the Y range line: "label<TAB>from,to" */
int32_t ReadWaveListHeader(intptr_t fd, double *x0, double *x1, double *y0, double *y1)
{
    char b[1024], *t, *e, *e2;
    int found = 0;
    while (found < 2 && rdline(fd, b, sizeof b) >= 0) {
        double a, z;
        if (!(t = strrchr(b, '\t'))) continue;
        a = strtod(t + 1, &e);
        if (e == t + 1 || *e != ',') continue;
        z = strtod(e + 1, &e2);
        if (e2 == e + 1 || *e2) continue;
        if (found++) *y0 = a, *y1 = z; else *x0 = a, *x1 = z;
    }
    return found == 2 ? 0 : -1;
}

/* a record: lines "value<TAB><TAB>label" for page, type, start, end and the 8 parameters,
   then label, expression, label, constants; an expression line with a blank or starting with
   '*' is the file's "none" placeholder (expressions are written without blanks) */
static void expline(const char *b, char *out, int cap)
{
    if (strpbrk(b, " \t") || *b == '*') b = "";
    strncpy(out, b, cap - 1);
    out[cap - 1] = 0;
}

int32_t ReadOneWaveList(intptr_t fd, int32_t *page, int32_t *type, double *sx, double *ex, double *param, char *cnst, char *expr)
{
    char b[1024], *e;
    double v[12];
    int i;
    do {                                        /* to the page line: the first with a number */
        if (rdline(fd, b, sizeof b) < 0) return 0;
        v[0] = strtod(b, &e);
    } while (e == b);
    for (i = 1; i < 12; i++) {
        if (rdline(fd, b, sizeof b) < 0) return 0;
        v[i] = strtod(b, NULL);
    }
    *page = (int32_t)v[0]; *type = (int32_t)v[1]; *sx = v[2]; *ex = v[3];
    memcpy(param, v + 4, 8 * sizeof(double));
    if (rdline(fd, b, sizeof b) < 0 || rdline(fd, b, sizeof b) < 0) return 0;
    expline(b, expr, 1024);
    if (rdline(fd, b, sizeof b) < 0 || rdline(fd, b, sizeof b) < 0) return 0;
    expline(b, cnst, 512);
    return 1;
}

int32_t SetClipBoard(int32_t wnd, int32_t h, int32_t s, int32_t size)
{
    short *d = range(h, s, &size), *c;
    if (!d || size <= 0 || !(c = malloc(size * sizeof(short)))) return -1;
    memcpy(c, d, size * sizeof(short));
    free(clip); clip = c; nclip = size;
    return 0;
}

/* the clip takes the place of [s, s+len) of the wave of width w; the rest follows it */
int32_t GetClipBoard(int32_t wnd, int32_t h, int32_t s, int32_t len, int32_t w, int32_t *cliplen)
{
    short *d = range(h, 0, &w), *t;
    int c = nclip, rest;
    *cliplen = 0;
    if (!d || !clip || s < 0 || s > w) return -1;
    if (len < 0) len = 0;
    if (len > w - s) len = w - s;
    if (c > w - s) c = w - s;
    rest = w - s - c < w - s - len ? w - s - c : w - s - len;
    if (!(t = malloc((w - s) * sizeof(short) + 1))) return -1;
    memcpy(t, d + s + len, (w - s - len) * sizeof(short));
    memcpy(d + s, clip, c * sizeof(short));
    memcpy(d + s + c, t, rest * sizeof(short));
    memset(d + s + c + rest, 0, (w - s - c - rest) * sizeof(short));
    free(t);
    *cliplen = c;
    return 0;
}
