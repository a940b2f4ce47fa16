/* Barcode geometry for the Dradefen.BarcodeEngine and Lorderia.Barcode stand-ins: the symbol is
 * encoded by zint (Debian's libzint) into its module matrix, which is turned into marking
 * geometry, y up with the top row highest: the outline of every dark module (or of every bar of a
 * one-row code), hatch lines through the dark areas, or one dot per dark module. */
#ifndef BARCODE_H
#define BARCODE_H
#include <zint.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>

typedef struct { double x0, y0, x1, y1; } BcSeg;
typedef struct { BcSeg* s; int n, cap; } BcSegs;

typedef struct {
    int rows, cols;
    unsigned char* dark;      /* rows * cols */
    double* top;              /* row tops from the top edge, and heights, in the caller's units */
    double* h;
    double cw, width, height;
} BcMatrix;

/* Marking: 0 outlines, 1 horizontal lines, 2 vertical lines, 3 both, 4 dots, 5 squares inside each module. */
enum { BC_OUTLINE, BC_HLINES, BC_VLINES, BC_CROSS, BC_DOTS, BC_RINGS };

static void bc_add(BcSegs* v, double x0, double y0, double x1, double y1)
{
    if (v->n == v->cap) { v->cap = v->cap * 2 + 64; v->s = (BcSeg*)realloc(v->s, sizeof(BcSeg) * v->cap); }
    BcSeg s = { x0, y0, x1, y1 };
    v->s[v->n++] = s;
}

/* Encodes data; 0 and the matrix on success, else zint's error text in err. Cell width cw,
 * total height height (0: square modules), each row as tall as zint makes it relative to the
 * others. */
static int bc_encode(int symbology, const char* data, int option1, int option2, int option3, int inputMode,
                     double cw, double height, BcMatrix* m, char* err, int errSize)
{
    struct zint_symbol* z = ZBarcode_Create();
    memset(m, 0, sizeof *m);
    z->symbology = symbology;
    z->option_1 = option1; z->option_2 = option2; z->option_3 = option3;
    z->input_mode = inputMode;
    int rc = ZBarcode_Encode(z, (const unsigned char*)data, (int)strlen(data));
    if (rc >= ZINT_ERROR || z->rows <= 0 || z->width <= 0) {
        if (err) { strncpy(err, z->errtxt, errSize - 1); err[errSize - 1] = 0; }
        ZBarcode_Delete(z);
        return rc ? rc : ZINT_ERROR;
    }
    m->rows = z->rows; m->cols = z->width; m->cw = cw;
    m->dark = (unsigned char*)calloc((size_t)m->rows * m->cols, 1);
    m->top = (double*)calloc(m->rows, sizeof(double));
    m->h = (double*)calloc(m->rows, sizeof(double));
    double sum = 0;
    for (int r = 0; r < m->rows; r++) {
        for (int c = 0; c < m->cols; c++) m->dark[r * m->cols + c] = (z->encoded_data[r][c >> 3] >> (c & 7)) & 1;
        m->h[r] = z->row_height[r] > 0 ? z->row_height[r] : 1;
        sum += m->h[r];
    }
    double k = height > 0 ? height / sum : cw;
    if (m->rows > 1 && height <= 0) k = cw;
    if (m->rows == 1 && height <= 0) k = cw * 15 / sum;
    for (int r = 0; r < m->rows; r++) { m->h[r] *= k; m->top[r] = r ? m->top[r - 1] + m->h[r - 1] : 0; }
    m->width = cw * m->cols;
    m->height = m->top[m->rows - 1] + m->h[m->rows - 1];
    ZBarcode_Delete(z);
    return 0;
}

static void bc_free(BcMatrix* m) { free(m->dark); free(m->top); free(m->h); memset(m, 0, sizeof *m); }

/* Negative image: the light modules become dark, inside a dark border of bx by by. */
static void bc_invert(BcMatrix* m, double bx, double by)
{
    int cols = m->cols + 2, rows = m->rows + 2;
    unsigned char* d = (unsigned char*)calloc((size_t)rows * cols, 1);
    double* top = (double*)calloc(rows, sizeof(double));
    double* h = (double*)calloc(rows, sizeof(double));
    for (int r = 0; r < rows; r++)
        for (int c = 0; c < cols; c++)
            d[r * cols + c] = r == 0 || c == 0 || r == rows - 1 || c == cols - 1 || !m->dark[(r - 1) * m->cols + c - 1];
    h[0] = h[rows - 1] = by;
    for (int r = 0; r < m->rows; r++) h[r + 1] = m->h[r];
    for (int r = 1; r < rows; r++) top[r] = top[r - 1] + h[r - 1];
    free(m->dark); free(m->top); free(m->h);
    m->dark = d; m->top = top; m->h = h; m->rows = rows; m->cols = cols;
    m->width += 2 * bx; m->height += 2 * by;
    m->cw = -bx;   /* marks the border column width; see bc_x */
}

/* Left edge of column c; an inverted matrix has border columns of -cw. */
static double bc_x(const BcMatrix* m, int c)
{
    if (m->cw >= 0) return c * m->cw;
    double bx = -m->cw, inner = (m->width - 2 * bx) / (m->cols - 2);
    return c == 0 ? 0 : bx + (c - 1) * inner;
}
static double bc_w(const BcMatrix* m, int c)
{
    if (m->cw >= 0) return m->cw;
    double bx = -m->cw;
    return c == 0 || c == m->cols - 1 ? bx : (m->width - 2 * bx) / (m->cols - 2);
}

static int bc_dark(const BcMatrix* m, int r, int c) { return r >= 0 && c >= 0 && r < m->rows && c < m->cols && m->dark[r * m->cols + c]; }

/* Lines every gap across the dark runs, along rows (horizontal) or columns; serpentine reverses
 * every other line. */
static void bc_lines(const BcMatrix* m, int vertical, double gap, int serpentine, BcSegs* out)
{
    int flip = 0;
    if (!(gap > 0)) return;
    if (!vertical) {
        for (int r = 0; r < m->rows; r++) {
            int n = (int)floor(m->h[r] / gap);
            if (n < 1) n = 1;
            for (int k = 0; k < n; k++) {
                double y = m->height - (m->top[r] + (k + 0.5) * m->h[r] / n);
                int any = 0;
                for (int c = 0; c < m->cols; c++) {
                    if (!bc_dark(m, r, c)) continue;
                    int e = c;
                    while (bc_dark(m, r, e + 1)) e++;
                    double x0 = bc_x(m, c), x1 = bc_x(m, e) + bc_w(m, e);
                    if (flip) bc_add(out, x1, y, x0, y); else bc_add(out, x0, y, x1, y);
                    c = e; any = 1;
                }
                if (serpentine && any) flip = !flip;
            }
        }
        if (serpentine) {   /* reversed lines run right to left: reverse their order within the line too */
            int i = 0;
            while (i < out->n) {
                int j = i;
                while (j + 1 < out->n && out->s[j + 1].y0 == out->s[i].y0) j++;
                if (out->s[i].x0 > out->s[i].x1)
                    for (int a = i, b = j; a < b; a++, b--) { BcSeg t = out->s[a]; out->s[a] = out->s[b]; out->s[b] = t; }
                i = j + 1;
            }
        }
        return;
    }
    for (int c = 0; c < m->cols; c++) {
        double w = bc_w(m, c);
        int n = (int)floor(w / gap);
        if (n < 1) n = 1;
        for (int k = 0; k < n; k++) {
            double x = bc_x(m, c) + (k + 0.5) * w / n;
            int first = out->n;
            for (int r = 0; r < m->rows; r++) {
                if (!bc_dark(m, r, c)) continue;
                int e = r;
                while (bc_dark(m, e + 1, c)) e++;
                double y0 = m->height - m->top[r], y1 = m->height - (m->top[e] + m->h[e]);
                bc_add(out, x, y0, x, y1);
                r = e;
            }
            if (serpentine && out->n > first) {
                if (flip)
                    for (int a = first, b = out->n - 1; a <= b; a++, b--) {
                        BcSeg s = out->s[a], t = out->s[b];
                        out->s[a].x0 = t.x1; out->s[a].y0 = t.y1; out->s[a].x1 = t.x0; out->s[a].y1 = t.y0;
                        out->s[b].x0 = s.x1; out->s[b].y0 = s.y1; out->s[b].x1 = s.x0; out->s[b].y1 = s.y0;
                    }
                flip = !flip;
            }
        }
    }
}

/* Geometry of the dark modules by mode; dots get zero-length segments at the module centres. */
static void bc_geometry(const BcMatrix* m, int mode, double gap, int serpentine, BcSegs* out)
{
    if (mode == BC_HLINES || mode == BC_CROSS) bc_lines(m, 0, gap, serpentine, out);
    if (mode == BC_VLINES || mode == BC_CROSS) bc_lines(m, 1, gap, serpentine, out);
    if (mode == BC_HLINES || mode == BC_VLINES || mode == BC_CROSS) return;
    for (int r = 0; r < m->rows; r++)
        for (int c = 0; c < m->cols; c++) {
            if (!bc_dark(m, r, c)) continue;
            double x0 = bc_x(m, c), x1 = x0 + bc_w(m, c), y1 = m->height - m->top[r], y0 = y1 - m->h[r];
            if (mode == BC_DOTS) { bc_add(out, (x0 + x1) / 2, (y0 + y1) / 2, (x0 + x1) / 2, (y0 + y1) / 2); continue; }
            if (mode == BC_OUTLINE && m->rows == 1) {   /* one-row codes: one outline per bar */
                while (bc_dark(m, r, c + 1)) c++;
                x1 = bc_x(m, c) + bc_w(m, c);
            }
            for (int k = 0; k == 0 || (mode == BC_RINGS && gap > 0 && 2 * k * gap < fmin(x1 - x0, y1 - y0)); k++) {
                double d = k * gap;
                bc_add(out, x0 + d, y0 + d, x1 - d, y0 + d); bc_add(out, x1 - d, y0 + d, x1 - d, y1 - d);
                bc_add(out, x1 - d, y1 - d, x0 + d, y1 - d); bc_add(out, x0 + d, y1 - d, x0 + d, y0 + d);
            }
        }
}
#endif
