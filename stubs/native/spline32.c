/* Stand-in for the maker's spline library spline32.dll: the range A..B of a wave memory is
   filled through the user's points (x: address, y: -32767..32767), joined to the wave at A and B.
   Line: straight segments. Spline mode 0: natural cubic; 1: cubic leaving and meeting the
   wave with its own slope at A and B; 2 (A..B the whole wave): closed cubic, period WaveWidth. */
#include <math.h>
#include <stdint.h>
#include <stdlib.h>

short *wl_mem(int32_t h, int *n);
short wl_clamp(double v);

static int cmp(const void *a, const void *b) { double d = *(const double *)a - *(const double *)b; return (d > 0) - (d < 0); }

/* knots (pairs x,y in k), sorted; n returned; -1 if none fit */
static int knots(double *k, double a, double b, const double *px, const double *py, int cnt, int ends, const short *d, int w)
{
    int i, n = 0, m = 0;
    if (ends) k[n++] = a, k[n++] = d[((int)lround(a) % w + w) % w];
    for (i = 0; i < cnt; i++)
        if (ends ? px[i] > a && px[i] < b : px[i] >= 0 && px[i] < w) k[n++] = px[i], k[n++] = py[i];
    if (ends) k[n++] = b, k[n++] = d[((int)lround(b) % w + w) % w];
    n /= 2;
    qsort(k, n, 2 * sizeof(double), cmp);
    for (i = 0; i < n; i++) {                   /* equal x: the later point stands */
        if (m && k[2 * m - 2] == k[2 * i]) m--;
        k[2 * m] = k[2 * i]; k[2 * m + 1] = k[2 * i + 1]; m++;
    }
    return m;
}

/* second derivatives M of the cubic through n knots; d0/d1: end slopes, NAN for natural ends */
static void solve(const double *k, int n, double d0, double d1, double *M)
{
    double *c = calloc(n, sizeof(double)), *r = calloc(n, sizeof(double));
    int i;
    for (i = 0; i < n; i++) {
        double hl = i ? k[2 * i] - k[2 * i - 2] : 0, hr = i < n - 1 ? k[2 * i + 2] - k[2 * i] : 0, a, b, cc, rr;
        double sl = i ? (k[2 * i + 1] - k[2 * i - 1]) / hl : 0, sr = i < n - 1 ? (k[2 * i + 3] - k[2 * i + 1]) / hr : 0;
        if (i == 0) { a = 0; b = isnan(d0) ? 1 : 2 * hr; cc = isnan(d0) ? 0 : hr; rr = isnan(d0) ? 0 : 6 * (sr - d0); }
        else if (i == n - 1) { a = isnan(d1) ? 0 : hl; b = isnan(d1) ? 1 : 2 * hl; cc = 0; rr = isnan(d1) ? 0 : 6 * (d1 - sl); }
        else { a = hl; b = 2 * (hl + hr); cc = hr; rr = 6 * (sr - sl); }
        if (i) { b -= a * c[i - 1]; rr -= a * r[i - 1]; }
        c[i] = cc / b; r[i] = rr / b;
    }
    for (i = n - 1; i >= 0; i--) M[i] = r[i] - (i < n - 1 ? c[i] * M[i + 1] : 0);
    free(c); free(r);
}

static double at(const double *k, const double *M, int n, double x)
{
    int i = 0;
    double h, t, u;
    while (i < n - 2 && x > k[2 * i + 2]) i++;
    h = k[2 * i + 2] - k[2 * i]; t = (x - k[2 * i]) / h; u = 1 - t;
    if (!M) return k[2 * i + 1] * u + k[2 * i + 3] * t;
    return k[2 * i + 1] * u + k[2 * i + 3] * t + h * h / 6 * ((u * u * u - u) * M[i] + (t * t * t - t) * M[i + 1]);
}

static int fill(int mode, int32_t h, double a, double b, const double *px, const double *py, int cnt, int w, int hy)
{
    int m, n, i, lo = (int)ceil(a), hi = (int)floor(b);
    short *d = wl_mem(h, &m);
    double *k, *M;
    if (!d || cnt < 0 || b <= a || w <= 0 || w > m) return -1;
    k = malloc((3 * cnt + 4) * 2 * sizeof(double));
    M = malloc((3 * cnt + 4) * sizeof(double));
    n = knots(k, a, b, px, py, cnt, mode != 2, d, w);
    if (mode == 2 && n > 0) {                   /* closed: the points a period before and after */
        for (i = 0; i < n; i++) k[2 * (i + 2 * n)] = k[2 * i] + w, k[2 * (i + 2 * n) + 1] = k[2 * i + 1];
        for (i = 0; i < n; i++) k[2 * (i + n)] = k[2 * i], k[2 * (i + n) + 1] = k[2 * i + 1], k[2 * i] -= w;
        n *= 3;
    }
    if (n < 2) { free(k); free(M); return -1; }
    if (mode == 1) solve(k, n, d[((int)lround(a) % w + w) % w] - d[((int)lround(a) - 1 + w) % w],
                         d[((int)lround(b) + 1) % w] - d[((int)lround(b) % w + w) % w], M);
    else if (mode >= 0) solve(k, n, NAN, NAN, M);
    if (hi > w - 1) hi = w - 1;
    for (i = lo < 0 ? 0 : lo; i <= hi; i++) {
        double v = at(k, mode < 0 ? NULL : M, n, i);
        d[i] = wl_clamp(v > hy ? hy : v < -hy ? -hy : v);
    }
    free(k); free(M);
    return 0;
}

int32_t Spline_Hokan_Line(int32_t h, double a, double b, double *px, double *py, int32_t cnt, int32_t w, int32_t hy)
{
    return fill(-1, h, a, b, px, py, cnt, w, hy);
}

int32_t Spline_Hokan_Spline(int32_t mode, int32_t h, double a, double b, double *px, double *py, int32_t cnt, int32_t w, int32_t hy)
{
    return fill(mode, h, a, b, px, py, cnt, w, hy);
}

/* Sorts the points first..last (last included) by x, carrying each y with its x. */
void Q_Sort(double *px, double *py, int32_t first, int32_t last)
{
    int32_t i, j;
    for (i = first + 1; i <= last; i++) {
        double x = px[i], y = py[i];
        for (j = i - 1; j >= first && px[j] > x; j--) px[j + 1] = px[j], py[j + 1] = py[j];
        px[j + 1] = x, py[j + 1] = y;
    }
}
