/* Stand-in for the maker's wave library Wavelb32.dll: wave memories by small integer handle
   (samples -32767..32767, the wave is the first 4096), the wave shapes, calc, compress and
   stretch, and drawing through the gdi32 stand-in. Positions arrive as doubles, taken rounded. */
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define NSLOT 1024
#define WAVE 4096
int gdi_lines(void *hdc, const float *xy, int n);

static struct { int32_t id; int n; short *d; } slot[NSLOT];
static int32_t next_id = 1;          /* handles are never reused: a late second free is harmless */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static uint32_t seed = 2463534242u;

int wl_ix(double v) { return (int)lround(v); }
short wl_clamp(double v) { return v != v ? 0 : v > 32767 ? 32767 : v < -32767 ? -32767 : (short)lround(v); }

short *wl_mem(int32_t h, int *n)
{
    short *d = NULL;
    int i;
    pthread_mutex_lock(&lock);
    for (i = 0; h > 0 && i < NSLOT; i++) if (slot[i].id == h) { d = slot[i].d; *n = slot[i].n; break; }
    pthread_mutex_unlock(&lock);
    return d;
}

/* samples [s, s+len) of h, clipped to [0, lim) (lim 0: the memory size) */
static short *span(int32_t h, double s, double len, int lim, int *i0, int *cnt)
{
    int n, a, b;
    short *d = wl_mem(h, &n);
    if (!d) return NULL;
    if (lim <= 0 || lim > n) lim = n;
    a = wl_ix(s); b = a + wl_ix(len);
    if (a < 0) a = 0;
    if (b > lim) b = lim;
    *i0 = a; *cnt = b > a ? b - a : 0;
    return d;
}

int32_t W_AllocMemory(int32_t size)
{
    int i;
    int32_t h = 0;
    if (size <= 0) return 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < NSLOT; i++)
        if (!slot[i].id && (slot[i].d = calloc(size, sizeof(short)))) { h = slot[i].id = next_id++; slot[i].n = size; break; }
    pthread_mutex_unlock(&lock);
    return h;
}

int32_t W_FreeMemory(int32_t h)
{
    int i, r = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; h > 0 && i < NSLOT; i++)
        if (slot[i].id == h) { free(slot[i].d); slot[i].d = NULL; slot[i].id = 0; r = 1; break; }
    pthread_mutex_unlock(&lock);
    return r;
}

int32_t W_ClearMemory(int32_t h, double s, double len)
{
    int i0, n;
    short *d = span(h, s, len, 0, &i0, &n);
    if (!d) return -1;
    memset(d + i0, 0, n * sizeof(short));
    return 0;
}

int32_t W_CopyMemory(int32_t src, int32_t dst, double ss, double ds, double len)
{
    int ns, nd, a = wl_ix(ss), b = wl_ix(ds), n = wl_ix(len), k;
    short *s = wl_mem(src, &ns), *d = wl_mem(dst, &nd);
    if (!s || !d) return -1;
    k = a < b ? a : b;
    if (k < 0) a -= k, b -= k, n += k;                 /* both ends clipped in step */
    if (n > ns - a) n = ns - a;
    if (n > nd - b) n = nd - b;
    if (n > 0) memmove(d + b, s + a, n * sizeof(short));
    return 0;
}

/* removes [s, s+len) from the wave of width w, the rest moves left, the end fills with 0 */
int32_t W_DeleteWave(int32_t h, double s, double len, int32_t w)
{
    int i0, n, m;
    short *d = span(h, s, len, w, &i0, &n);
    if (!d) return -1;
    wl_mem(h, &m);
    if (w <= 0 || w > m) w = m;
    if (i0 >= w) return 0;
    memmove(d + i0, d + i0 + n, (w - i0 - n) * sizeof(short));
    memset(d + w - n, 0, n * sizeof(short));
    return 0;
}

/* the sample at x, the wave taken as periodic in w (so x = 4096 is the sample at 0) */
int32_t W_GetWaveData(int32_t h, double x, double w)
{
    int n, i = wl_ix(x), ww = wl_ix(w);
    short *d = wl_mem(h, &n);
    if (!d) return 0;
    if (ww > 0) i = ((i % ww) + ww) % ww;
    return i >= 0 && i < n ? d[i] : 0;
}

/* witch 1: max, 0: min over [s, s+len) of the wave (a zero length gives the sample at s) */
int32_t W_GetMaxMin(int32_t h, double s, double len, int32_t witch)
{
    int i0, n, i, r;
    short *d = span(h, s, len < 1 ? 1 : len, WAVE, &i0, &n);
    if (!d || !n) return 0;
    for (r = d[i0], i = i0; i < i0 + n; i++) if (witch ? d[i] > r : d[i] < r) r = d[i];
    return r;
}

/* the shapes: size samples from s, c periods over them, phase p degrees, offset o,
   amplitude a peak to peak; t runs 0..1 over one period */
static int shape(int32_t h, double s, double size, double o, double a, double c, double p, double (*f)(double, const double *), const double *k)
{
    int i0, n, i, base = wl_ix(s);
    short *d = span(h, s, size, 0, &i0, &n);
    if (!d) return -1;
    for (i = i0; i < i0 + n; i++) {
        double t = c * (i - base) / size + p / 360.0;
        d[i] = wl_clamp(o + a / 2 * f(t - floor(t), k));
    }
    return 0;
}
static double f_sin(double t, const double *k) { return sin(2 * M_PI * t); }
static double f_tri(double t, const double *k)          /* k[0]: rising share, passes 0 at t=0 */
{
    double r = k[0], u = t + r / 2;
    u -= floor(u);
    if (u < r) return -1 + 2 * u / r;
    return 1 - 2 * (u - r) / (1 - r);
}
static double f_sqr(double t, const double *k)          /* k[0]: high share, k[1]: edge share */
{
    double du = k[0], e = k[1];
    if (t < e) return -1 + 2 * t / e;
    if (t < du) return 1;
    if (t < du + e) return 1 - 2 * (t - du) / e;
    return -1;
}
static double f_noise(double t, const double *k)
{
    seed ^= seed << 13; seed ^= seed >> 17; seed ^= seed << 5;
    return seed / 2147483647.5 - 1;
}
static double f_dc(double t, const double *k) { return 0; }

int32_t W_MakeSin(int32_t b, double s, double size, double o, double a, double c, double p)
{
    return shape(b, s, size, o, a, c, p, f_sin, NULL);
}

int32_t W_MakeTriangle(int32_t b, double s, double size, double o, double a, double c, double p, double ss)
{
    double k[1] = { fmin(fmax(ss / 100, 0), 1) };
    return shape(b, s, size, o, a, c, p, f_tri, k);
}

int32_t W_MakeSquare(int32_t b, double s, double size, double o, double a, double c, double p, double du, double t)
{
    double k[2] = { fmin(fmax(du / 100, 0), 1), fmax(t / 100, 0) };
    if (k[1] > k[0]) k[1] = k[0];
    if (k[1] > 1 - k[0]) k[1] = 1 - k[0];
    return shape(b, s, size, o, a, c, p, f_sqr, k);
}

int32_t W_MakeNoise(int32_t b, double s, double size, double o, double a)
{
    return shape(b, s, size, o, a, 1, 0, f_noise, NULL);
}

int32_t W_MakeDC(int32_t b, double s, double size, double o)
{
    return shape(b, s, size, o, 0, 1, 0, f_dc, NULL);
}

/* rslt[i] = src[s+i] op dst[i] for i < w, worked in the user units minY..maxY of -32767..32767;
   op: 0 +, 1 -, 2 *, 3 / (CalcControl.Operation) */
int32_t W_CalcWave(int32_t src, int32_t dst, int32_t rslt, double s, double w, double minY, double maxY, int32_t op)
{
    int a = 0, na = 0, b, nb = 0, c, nc = 0, i;
    short *S = span(src, s, w, 0, &a, &na), *D = span(dst, 0, w, 0, &b, &nb), *R = span(rslt, 0, w, 0, &c, &nc);
    double k = (maxY - minY) / 65534;
    if (!S || !D || !R || k == 0) return -1;
    for (i = 0; i < na && i < nb && i < nc; i++) {
        double x = minY + (S[a + i] + 32767) * k, y = minY + (D[i] + 32767) * k, r;
        r = op == 0 ? x + y : op == 1 ? x - y : op == 2 ? x * y : x / y;
        if (isinf(r)) r = r > 0 ? 1e300 : -1e300;
        R[i] = wl_clamp((r - minY) / k - 32767);
    }
    return 0;
}

/* the samples [s, s+len) stretched or squeezed onto [es, es+elen) (elen < 0: mirrored);
   the rest of the wave of width w stays */
int32_t W_CompWaveX(int32_t h, double s, double len, int32_t w, double es, double elen)
{
    int i0, n, j, a = wl_ix(es), m = wl_ix(elen), rev = m < 0;
    short *d = span(h, s, len, w, &i0, &n), *t;
    if (!d || !n) return -1;
    if (rev) a += m, m = -m;
    if (!(t = malloc(n * sizeof(short)))) return -1;
    memcpy(t, d + i0, n * sizeof(short));
    for (j = 0; j < m; j++) {
        double q = (double)(rev ? m - 1 - j : j) * n / m;
        int k = (int)q, k1 = k + 1 < n ? k + 1 : n - 1;
        if (a + j >= 0 && a + j < w) d[a + j] = wl_clamp(t[k] + (t[k1] - t[k]) * (q - k));
    }
    free(t);
    return 0;
}

/* [s, s+len) scaled so that its max and min become mx and mn */
int32_t W_CompYMaxMin(int32_t h, double s, double len, double mx, double mn)
{
    int i0, n, i, hi, lo;
    short *d = span(h, s, len, 0, &i0, &n);
    if (!d || !n) return -1;
    for (hi = lo = d[i0], i = i0; i < i0 + n; i++) { if (d[i] > hi) hi = d[i]; if (d[i] < lo) lo = d[i]; }
    for (i = i0; i < i0 + n; i++) d[i] = wl_clamp(hi == lo ? (mx + mn) / 2 : mn + (d[i] - lo) * (mx - mn) / (hi - lo));
    return 0;
}

/* the same with amplitude (max - min) and offset ((max + min) / 2) */
int32_t W_CompYAmpOff(int32_t h, double s, double len, double amp, double off)
{
    return W_CompYMaxMin(h, s, len, off + amp / 2, off - amp / 2);
}

/* samples [sx, sx+bw) onto the window; sy counts down from +32767 over bh */
int32_t W_DrawWave2(void *hdc, int32_t h, double sx, double sy, double bw, double bh, int32_t ww, int32_t wh)
{
    int i0, n, i, r;
    short *d = span(h, floor(sx), ceil(sx + bw) - floor(sx), 0, &i0, &n);
    float *p;
    if (!d || bw <= 0 || bh <= 0) return -1;
    if (!(p = malloc(2 * sizeof(float) * (n + 1)))) return -1;
    for (i = 0; i < n; i++) {
        p[2 * i] = (float)((i0 + i - sx) * ww / bw);
        p[2 * i + 1] = (float)((32767 - sy - d[i0 + i]) * wh / bh);
    }
    r = gdi_lines(hdc, p, n);
    free(p);
    return r;
}

/* 8 by 8 divisions over the window */
int32_t W_DrawGrid(void *hdc, int32_t ww, int32_t wh)
{
    int k;
    for (k = 1; k < 8; k++) {
        float v[4] = { ww * k / 8.0f, 0, ww * k / 8.0f, (float)wh }, g[4] = { 0, wh * k / 8.0f, (float)ww, wh * k / 8.0f };
        if (gdi_lines(hdc, v, 2) || gdi_lines(hdc, g, 2)) return -1;
    }
    return 0;
}
