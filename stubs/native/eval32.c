/* Stand-in for the maker's expression library eval32.dll: "[constants]expression", lower case,
   variable x, numbers (1.5, 2e-3), + - * / % ^, unary minus, brackets, pi, e, the functions in
   fname[] and rnd(x[,a]) (uniform in -a..a, a = 1 by default). Constants ("a=1;b=a*2", also split
   by ',') stay defined until ClearConstant. Errors are the ArbMain.ErrorCode values 100..108. */
#include <ctype.h>
#include <math.h>
#include <setjmp.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

enum { NumErr = 100, FuncParenthErr, ParenthErr, FuncArgErr, DivByZero, NotEnoughBuf, NotECode, StackOver, UnknownECode };
#define MAXLEN 1024
short *wl_mem(int32_t h, int *n);
short wl_clamp(double v);
int wl_ix(double v);

typedef struct { const char *p; double x; int depth; jmp_buf jb; } P;
static struct { char name[32]; char text[MAXLEN]; } cn[64];
static int ncn;
static uint32_t seed = 88172645u;
static const char *fname[] = { "sin", "cos", "tan", "asin", "acos", "atan", "sinh", "cosh", "tanh", "exp", "log", "log10", "sqrt", "abs", "int", "sgn", "rnd" };
static double sgn(double v) { return (v > 0) - (v < 0); }
static double (*fn[])(double) = { sin, cos, tan, asin, acos, atan, sinh, cosh, tanh, exp, log, log10, sqrt, fabs, floor, sgn };

static void fail(P *s, int code) { longjmp(s->jb, code); }
static void ws(P *s) { while (*s->p == ' ' || *s->p == '\t') s->p++; }
static int func(const char *name) { int i; for (i = 0; i < 17; i++) if (!strcmp(name, fname[i])) return i; return -1; }
static double expr(P *s);

static double whole(P *s)                        /* an expression that must end the text */
{
    double v = expr(s);
    ws(s);
    if (*s->p == ')') fail(s, ParenthErr);
    if (*s->p) fail(s, NotECode);
    return v;
}

static double primary(P *s)
{
    char name[32];
    int n = 0, i;
    double v;
    ws(s);
    if (isdigit((unsigned char)*s->p) || *s->p == '.') {
        const char *q = s->p;
        while (isdigit((unsigned char)*q)) q++;
        if (*q == '.') q++;
        while (isdigit((unsigned char)*q)) q++;
        if (q == s->p + 1 && *s->p == '.') fail(s, NumErr);
        if (*q == 'e' && (isdigit((unsigned char)q[1]) || ((q[1] == '+' || q[1] == '-') && isdigit((unsigned char)q[2])))) {
            q += 2;
            while (isdigit((unsigned char)*q)) q++;
        }
        if (*q == '.' || isalnum((unsigned char)*q)) fail(s, NumErr);
        v = strtod(s->p, NULL);
        s->p = q;
        return v;
    }
    if (*s->p == '(') {
        s->p++;
        v = expr(s);
        ws(s);
        if (*s->p != ')') fail(s, ParenthErr);
        s->p++;
        return v;
    }
    if (!isalpha((unsigned char)*s->p)) fail(s, *s->p == ')' ? ParenthErr : NotECode);
    while (isalnum((unsigned char)*s->p) || *s->p == '_') { if (n < 31) name[n++] = *s->p; s->p++; }
    name[n] = 0;
    ws(s);
    for (i = ncn - 1; i >= 0 && *s->p != '('; i--)
        if (!strcmp(cn[i].name, name)) {          /* a constant: its text, evaluated in place */
            const char *keep = s->p;
            s->p = cn[i].text;
            v = whole(s);
            s->p = keep;
            return v;
        }
    if (*s->p != '(') {
        if (!strcmp(name, "x")) return s->x;
        if (!strcmp(name, "pi")) return M_PI;
        if (!strcmp(name, "e")) return M_E;
        fail(s, func(name) < 0 ? UnknownECode : FuncParenthErr);
    }
    if ((i = func(name)) < 0) fail(s, UnknownECode);
    {
        double a[8];
        int na = 0;
        s->p++;
        ws(s);
        if (*s->p != ')') for (;;) {
            v = expr(s);
            if (na < 8) a[na++] = v;
            ws(s);
            if (*s->p == ',') { s->p++; continue; }
            if (*s->p != ')') fail(s, ParenthErr);
            break;
        }
        s->p++;
        if (i == 16) {                             /* rnd(x[,a]) */
            if (na < 1 || na > 2) fail(s, FuncArgErr);
            seed ^= seed << 13; seed ^= seed >> 17; seed ^= seed << 5;
            return (seed / 2147483647.5 - 1) * (na == 2 ? a[1] : 1);
        }
        if (na != 1) fail(s, FuncArgErr);
        return fn[i](a[0]);
    }
}

static double unary(P *s)
{
    double v;
    ws(s);
    if (++s->depth > 200) fail(s, StackOver);
    if (*s->p == '-' || *s->p == '+') {
        int neg = *s->p++ == '-';
        v = unary(s);
        v = neg ? -v : v;
    } else {
        v = primary(s);
        ws(s);
        if (*s->p == '^') { s->p++; v = pow(v, unary(s)); }
    }
    s->depth--;
    return v;
}

static double term(P *s)
{
    double v = unary(s), r;
    for (;;) {
        char op;
        ws(s);
        op = *s->p;
        if (op != '*' && op != '/' && op != '%') return v;
        s->p++;
        r = unary(s);
        if (op != '*' && r == 0) fail(s, DivByZero);
        v = op == '*' ? v * r : op == '/' ? v / r : fmod(v, r);
    }
}

static double expr(P *s)
{
    double v = term(s);
    for (;;) {
        char op;
        ws(s);
        op = *s->p;
        if (op != '+' && op != '-') return v;
        s->p++;
        v = op == '+' ? v + term(s) : v - term(s);
    }
}

/* takes the leading "[...]" of t: its constants are defined (each checked once at x);
   returns the expression after it */
static const char *constants(P *s, const char *t)
{
    const char *end, *q;
    int depth = 0;
    while (*t == ' ') t++;
    if (*t != '[') return t;
    for (end = t + 1; *end && *end != ']'; end++) ;
    if (!*end) fail(s, ParenthErr);
    for (q = t + 1; q < end; ) {
        const char *a = q, *eq = NULL;
        char name[32];
        int n = 0, k;
        for (depth = 0; q < end && !(depth == 0 && (*q == ';' || *q == ',')); q++) {
            depth += *q == '(' ? 1 : *q == ')' ? -1 : 0;
            if (*q == '=' && !eq) eq = q;
        }
        while (a < q && *a == ' ') a++;
        if (a == q) { q++; continue; }
        if (!eq || !isalpha((unsigned char)*a)) fail(s, NotECode);
        while (a < eq && (isalnum((unsigned char)*a) || *a == '_')) { if (n < 31) name[n++] = *a; a++; }
        name[n] = 0;
        while (a < eq && *a == ' ') a++;
        if (a != eq || q - eq > MAXLEN) fail(s, NotECode);
        for (k = 0; k < ncn && strcmp(cn[k].name, name); k++) ;
        if (k == 64) fail(s, NotEnoughBuf);
        memcpy(cn[k].text, eq + 1, q - eq - 1);
        cn[k].text[q - eq - 1] = 0;
        strcpy(cn[k].name, name);
        if (k == ncn) ncn++;
        s->p = cn[k].text;
        whole(s);
        if (q < end) q++;
    }
    return end + 1;
}

int32_t EvalOne(const char *t, int32_t *v, int32_t *l)
{
    P s;
    int e;
    double r;
    *l = 0;
    if (strlen(t) >= MAXLEN) return NotEnoughBuf;
    s.x = *v; s.depth = 0;
    if ((e = setjmp(s.jb))) return e;
    s.p = constants(&s, t);
    r = whole(&s);
    *v = (int32_t)lround(r);
    *l = 1;
    return 0;
}

/* x runs over the addresses stt .. stt+n-1 of memory h; l gets the count written */
int32_t EvalArray1(double stt, double n, int32_t h, int32_t *l, const char *t)
{
    P s;
    int e, m, i, a = wl_ix(stt), b = a + wl_ix(n);
    volatile int done = 0;
    short *d = wl_mem(h, &m);
    const char *body;
    *l = 0;
    if (!d) return NotEnoughBuf;
    if (strlen(t) >= MAXLEN) return NotEnoughBuf;
    s.x = a; s.depth = 0;
    if ((e = setjmp(s.jb))) { *l = done; return e; }
    body = constants(&s, t);
    for (i = a < 0 ? 0 : a; i < b && i < m; i++) {
        s.x = i; s.p = body; s.depth = 0;
        d[i] = wl_clamp(whole(&s));
        done++;
    }
    *l = done;
    return 0;
}

int32_t ClearConstant(void) { ncn = 0; return 0; }
