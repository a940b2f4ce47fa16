/* Stand-in for the gdi32 text calls of 004, 013, 016 and 019 (002's TTF code): device contexts, fonts
 * from CreateFontIndirectW or System.Drawing's Font.ToHfont (under Mono a libgdiplus GpFont, read
 * back through libgdiplus), text and outline metrics, kerning pairs, ABC widths and glyph outlines
 * in the GGO_NATIVE form. Glyphs come from the installed font nearest to the face name
 * (../include/fontlib.h), in logical units of one pixel. Mono's config maps gdi32 to libgdiplus,
 * which lacks these calls; the calling assemblies' .dll.config files move them here. */
#include "../include/fontlib.h"
#include <dlfcn.h>
#include <math.h>
#include <stdint.h>

typedef struct { int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
                 uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
                 uint16_t lfFaceName[32]; } LOGFONTW;
typedef struct { int32_t tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth,
                 tmWeight, tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
                 uint8_t tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar, tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet; } TEXTMETRICA;
typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { uint32_t otmSize; TEXTMETRICA otmTextMetrics; uint8_t otmFiller; uint8_t otmPanoseNumber[10];
                 uint32_t otmfsSelection, otmfsType; int32_t otmsCharSlopeRise, otmsCharSlopeRun, otmItalicAngle;
                 uint32_t otmEMSquare; int32_t otmAscent, otmDescent; uint32_t otmLineGap, otmsCapEmHeight, otmsXHeight;
                 RECT otmrcFontBox; int32_t otmMacAscent, otmMacDescent; uint32_t otmMacLineGap, otmusMinimumPPEM;
                 POINT otmptSubscriptSize, otmptSubscriptOffset, otmptSuperscriptSize, otmptSuperscriptOffset;
                 uint32_t otmsStrikeoutSize; int32_t otmsStrikeoutPosition, otmsUnderscoreSize, otmsUnderscorePosition;
                 void *otmpFamilyName, *otmpFaceName, *otmpStyleName, *otmpFullName; } OUTLINETEXTMETRICA;
typedef struct { uint32_t gmBlackBoxX, gmBlackBoxY; POINT gmptGlyphOrigin; int16_t gmCellIncX, gmCellIncY; } GLYPHMETRICS;
typedef struct { int32_t eM11, eM12, eM21, eM22; } MAT2;     /* FIXED 16.16 each */
typedef struct { uint16_t wFirst, wSecond; int32_t iKernAmount; } KERNINGPAIR;
typedef struct { int32_t abcA; uint32_t abcB; int32_t abcC; } ABC;

/* One record per DC or font handle; a DC handle that another library made (user32 GetDC) gets a
 * record when it is first used. */
typedef struct Handle {
    void* key; int isFont, gdiplus;
    char family[256]; int bold, italic, height;   /* font: LOGFONT-style height */
    void* selected;                               /* DC: the selected object */
    struct Handle* next;
} Handle;
static Handle* handles;

static Handle* find(void* key)
{
    for (Handle* h = handles; h; h = h->next) if (h->key == key) return h;
    return 0;
}

static Handle* add(void* key, int isFont)
{
    Handle* h = (Handle*)calloc(1, sizeof(Handle));
    h->key = key ? key : h; h->isFont = isFont;
    h->next = handles; handles = h;
    return h;
}

static void drop(void* key)
{
    for (Handle** p = &handles; *p; p = &(*p)->next)
        if ((*p)->key == key) { Handle* h = *p; *p = h->next; free(h); return; }
}

static void utf16_to_utf8(const uint16_t* s, int n, char* out, int size)
{
    int o = 0;
    for (int i = 0; i < n && s[i] && o < size - 4; i++) {
        unsigned c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = (char)(0xC0 | c >> 6); out[o++] = (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { out[o++] = (char)(0xE0 | c >> 12); out[o++] = (char)(0x80 | (c >> 6 & 63)); out[o++] = (char)(0x80 | (c & 63)); }
        else { out[o++] = (char)(0xF0 | c >> 18); out[o++] = (char)(0x80 | (c >> 12 & 63)); out[o++] = (char)(0x80 | (c >> 6 & 63)); out[o++] = (char)(0x80 | (c & 63)); }
    }
    out[o] = 0;
}

/* A font handle that is not ours is taken as System.Drawing's: under Mono, Font.ToHfont hands out
 * its libgdiplus GpFont, whose family, style and size libgdiplus tells. */
static Handle* from_gdiplus(void* gpfont)
{
    static void* lib;
    typedef int (*GetFamily)(void*, void**);
    typedef int (*GetFamilyName)(void*, uint16_t*, int);
    typedef int (*GetInt)(void*, int*);
    typedef int (*GetFloat)(void*, float*);
    void* family = 0;
    uint16_t name[32] = { 0 };
    int style = 0, unit = 3;
    float size = 0;
    if (!lib) lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    if (!lib || ((GetFamily)dlsym(lib, "GdipGetFamily"))(gpfont, &family) != 0) return 0;
    ((GetFamilyName)dlsym(lib, "GdipGetFamilyName"))(family, name, 0);
    ((GetInt)dlsym(lib, "GdipGetFontStyle"))(gpfont, &style);
    ((GetInt)dlsym(lib, "GdipGetFontUnit"))(gpfont, &unit);
    ((GetFloat)dlsym(lib, "GdipGetFontSize"))(gpfont, &size);
    Handle* h = find(gpfont);
    if (!h) h = add(gpfont, 1);
    h->gdiplus = 1;
    utf16_to_utf8(name, 32, h->family, sizeof h->family);
    h->bold = style & 1; h->italic = (style & 2) != 0;
    /* Em height in pixels at 96 dpi, by GraphicsUnit (World, Display, Pixel, Point, Inch, Document, Millimeter). */
    double px = unit == 3 ? size * 96 / 72 : unit == 4 ? size * 96 : unit == 5 ? size * 96 / 300 : unit == 6 ? size * 96 / 25.4 : size;
    h->height = -(int)lround(px);
    return h;
}

static Handle* dc_font(void* hdc, FT_Face* face, double* scale)
{
    Handle* dc = find(hdc);
    Handle* f = dc ? find(dc->selected) : 0;
    if (!f || !f->isFont) return 0;
    *face = fl_face(f->family, f->bold, f->italic);
    if (!*face) return 0;
    int a, d, g;
    fl_vmetrics(*face, &a, &d, &g);
    double em = f->height < 0 ? -f->height : f->height > 0 ? (double)f->height * (*face)->units_per_EM / (a + d) : 16.0 * (*face)->units_per_EM / (a + d);
    *scale = em / (*face)->units_per_EM;
    return f;
}

void* CreateDC(const void* driver, const void* device, const void* output, const void* devMode) { return add(0, 0)->key; }

void* CreateCompatibleDC(void* hdc) { return add(0, 0)->key; }

int DeleteDC(void* hdc) { drop(hdc); return 1; }

void* CreateFontIndirectW(const LOGFONTW* lf)
{
    Handle* h = add(0, 1);
    utf16_to_utf8(lf->lfFaceName, 32, h->family, sizeof h->family);
    h->bold = lf->lfWeight >= 600; h->italic = lf->lfItalic != 0; h->height = lf->lfHeight;
    return h->key;
}

void* SelectObject(void* hdc, void* obj)
{
    Handle* dc = find(hdc);
    if (!dc) dc = add(hdc, 0);
    Handle* o = find(obj);
    if (obj && (!o || o->gdiplus)) from_gdiplus(obj);
    void* old = dc->selected;
    dc->selected = obj;
    return old;
}

int DeleteObject(void* obj) { Handle* h = find(obj); if (h && h->isFont) drop(obj); return 1; }

int GetTextMetrics(void* hdc, TEXTMETRICA* tm)
{
    FT_Face face; double s;
    Handle* f = dc_font(hdc, &face, &s);
    if (!f) return 0;
    int a, d, g;
    fl_vmetrics(face, &a, &d, &g);
    TT_OS2* os2 = (TT_OS2*)FT_Get_Sfnt_Table(face, FT_SFNT_OS2);
    memset(tm, 0, sizeof *tm);
    tm->tmAscent = (int)lround(a * s); tm->tmDescent = (int)lround(d * s);
    tm->tmHeight = tm->tmAscent + tm->tmDescent;
    tm->tmInternalLeading = tm->tmHeight - (int)lround(face->units_per_EM * s);
    tm->tmExternalLeading = (int)lround(g * s);
    tm->tmAveCharWidth = (int)lround((os2 ? os2->xAvgCharWidth : face->max_advance_width / 2) * s);
    tm->tmMaxCharWidth = (int)lround(face->max_advance_width * s);
    tm->tmWeight = f->bold ? 700 : 400;
    tm->tmDigitizedAspectX = tm->tmDigitizedAspectY = 96;
    tm->tmFirstChar = 32; tm->tmLastChar = 255; tm->tmDefaultChar = 31; tm->tmBreakChar = 32;
    tm->tmItalic = f->italic ? 255 : 0;
    tm->tmPitchAndFamily = 0x06;   /* vector, TrueType */
    return 1;
}

unsigned GetOutlineTextMetrics(void* hdc, unsigned cbData, OUTLINETEXTMETRICA* otm)
{
    FT_Face face; double s;
    OUTLINETEXTMETRICA m;
    if (!dc_font(hdc, &face, &s)) return 0;
    if (!otm || cbData == 0) return sizeof m;
    memset(&m, 0, sizeof m);
    m.otmSize = sizeof m;
    GetTextMetrics(hdc, &m.otmTextMetrics);
    m.otmEMSquare = face->units_per_EM;
    m.otmAscent = (int)lround(face->ascender * s); m.otmDescent = (int)lround(face->descender * s);
    m.otmLineGap = m.otmTextMetrics.tmExternalLeading;
    m.otmsCapEmHeight = (unsigned)lround(fl_cap_height(face) * s);
    m.otmrcFontBox.left = (int)lround(face->bbox.xMin * s); m.otmrcFontBox.right = (int)lround(face->bbox.xMax * s);
    m.otmrcFontBox.top = (int)lround(face->bbox.yMax * s); m.otmrcFontBox.bottom = (int)lround(face->bbox.yMin * s);
    m.otmMacAscent = m.otmAscent; m.otmMacDescent = m.otmDescent; m.otmMacLineGap = m.otmLineGap;
    m.otmsCharSlopeRise = 1;
    m.otmsUnderscorePosition = (int)lround(face->underline_position * s);
    m.otmsUnderscoreSize = (int)lround(face->underline_thickness * s);
    memcpy(otm, &m, cbData < sizeof m ? cbData : sizeof m);
    return cbData < sizeof m ? cbData : sizeof m;
}

/* Kerning pairs of the Latin-1 range. */
int GetKerningPairsW(void* hdc, int nPairs, KERNINGPAIR* pairs)
{
    FT_Face face; double s;
    int n = 0;
    if (!dc_font(hdc, &face, &s) || !FT_HAS_KERNING(face)) return 0;
    for (unsigned a = 32; a < 256; a++)
        for (unsigned b = 32; b < 256; b++) {
            FT_Vector k;
            FT_UInt ga = FT_Get_Char_Index(face, a), gb = FT_Get_Char_Index(face, b);
            if (!ga || !gb || FT_Get_Kerning(face, ga, gb, FT_KERNING_UNSCALED, &k) || k.x == 0) continue;
            if (pairs && nPairs > 0) {
                if (n >= nPairs) return n;
                pairs[n].wFirst = (uint16_t)a; pairs[n].wSecond = (uint16_t)b; pairs[n].iKernAmount = (int)lround(k.x * s);
            }
            n++;
        }
    return n;
}

int GetCharABCWidthsW(void* hdc, unsigned first, unsigned last, ABC* abc)
{
    FT_Face face; double s;
    if (!dc_font(hdc, &face, &s)) return 0;
    for (unsigned c = first; c <= last; c++, abc++) {
        if (fl_load(face, c) != 0) { memset(abc, 0, sizeof *abc); continue; }
        FT_Glyph_Metrics* gm = &face->glyph->metrics;
        abc->abcA = (int)lround(gm->horiBearingX * s);
        abc->abcB = (unsigned)lround(gm->width * s);
        abc->abcC = (int)lround(gm->horiAdvance * s) - abc->abcA - (int)abc->abcB;
    }
    return 1;
}

int GetCharABCWidths(void* hdc, unsigned first, unsigned last, ABC* abc) { return GetCharABCWidthsW(hdc, first, last, abc); }

/* GGO_NATIVE buffer: per contour a TTPOLYGONHEADER (cb, TT_POLYGON_TYPE, start) followed by
 * TTPOLYCURVE records (TT_PRIM_LINE 1 or TT_PRIM_QSPLINE 2, point count, points), in FIXED. */
typedef struct { uint8_t* buf; size_t len, cap; size_t poly, curve; int curveType; double s; const MAT2* m;
                 double x0, y0, x1, y1; FT_Vector last; } Native;

static void put(Native* n, const void* p, size_t k)
{
    if (n->len + k > n->cap) { n->cap = (n->len + k) * 2 + 256; n->buf = (uint8_t*)realloc(n->buf, n->cap); }
    memcpy(n->buf + n->len, p, k);
    n->len += k;
}

static double fx(int32_t f) { return f / 65536.0; }

static void put_point(Native* n, double x, double y)
{
    x *= n->s; y *= n->s;
    double tx = x * fx(n->m->eM11) + y * fx(n->m->eM21), ty = x * fx(n->m->eM12) + y * fx(n->m->eM22);
    if (tx < n->x0) n->x0 = tx;
    if (tx > n->x1) n->x1 = tx;
    if (ty < n->y0) n->y0 = ty;
    if (ty > n->y1) n->y1 = ty;
    int32_t p[2] = { (int32_t)lround(tx * 65536), (int32_t)lround(ty * 65536) };
    put(n, p, 8);
}

static void close_poly(Native* n)
{
    if (n->poly == (size_t)-1) return;
    uint32_t cb = (uint32_t)(n->len - n->poly);
    memcpy(n->buf + n->poly, &cb, 4);
    n->poly = (size_t)-1;
}

static void curve_point(Native* n, int type, double x, double y)
{
    if (n->curveType != type || n->curve == (size_t)-1 || type == 2) {
        uint16_t h[2] = { (uint16_t)type, 0 };
        n->curve = n->len; n->curveType = type;
        put(n, h, 4);
    }
    uint16_t count;
    memcpy(&count, n->buf + n->curve + 2, 2);
    count++;
    memcpy(n->buf + n->curve + 2, &count, 2);
    put_point(n, x, y);
}

static int nat_move(const FT_Vector* to, void* u)
{
    Native* n = (Native*)u;
    uint32_t h[2] = { 0, 24 };
    close_poly(n);
    n->poly = n->len; n->curve = (size_t)-1;
    put(n, h, 8);
    put_point(n, to->x, to->y);
    n->last = *to;
    return 0;
}

static int nat_line(const FT_Vector* to, void* u) { Native* n = (Native*)u; curve_point(n, 1, to->x, to->y); n->last = *to; return 0; }

static int nat_conic(const FT_Vector* c, const FT_Vector* to, void* u)
{
    Native* n = (Native*)u;
    curve_point(n, 2, c->x, c->y);
    uint16_t count = 2;
    memcpy(n->buf + n->curve + 2, &count, 2);
    put_point(n, to->x, to->y);
    n->curve = (size_t)-1;
    n->last = *to;
    return 0;
}

static int nat_cubic(const FT_Vector* c1, const FT_Vector* c2, const FT_Vector* to, void* u)
{
    Native* n = (Native*)u;
    double x0 = n->last.x, y0 = n->last.y;
    for (int i = 1; i <= 8; i++) {
        double t = i / 8.0, a = (1 - t) * (1 - t) * (1 - t), b = 3 * (1 - t) * (1 - t) * t, c = 3 * (1 - t) * t * t, d = t * t * t;
        curve_point(n, 1, a * x0 + b * c1->x + c * c2->x + d * to->x, a * y0 + b * c1->y + c * c2->y + d * to->y);
    }
    n->last = *to;
    return 0;
}

unsigned GetGlyphOutlineW(void* hdc, unsigned ch, unsigned format, GLYPHMETRICS* gm, unsigned cbBuffer, void* buffer, const MAT2* mat)
{
    FT_Face face; double s;
    static const MAT2 identity = { 65536, 0, 0, 65536 };
    if (!dc_font(hdc, &face, &s)) return 0xFFFFFFFFu;
    if (!mat) mat = &identity;
    int loaded = (format & 0x80) ? FT_Load_Glyph(face, ch, FT_LOAD_NO_SCALE | FT_LOAD_NO_HINTING | FT_LOAD_NO_BITMAP) : fl_load(face, ch);
    if (loaded != 0) return 0xFFFFFFFFu;
    Native n = { 0, 0, 0, (size_t)-1, (size_t)-1, 0, s, mat, 1e300, 1e300, -1e300, -1e300, { 0, 0 } };
    FT_Outline_Funcs funcs = { nat_move, nat_line, nat_conic, nat_cubic, 0, 0 };
    if (face->glyph->format == FT_GLYPH_FORMAT_OUTLINE) FT_Outline_Decompose(&face->glyph->outline, &funcs, &n);
    close_poly(&n);
    double adv = face->glyph->metrics.horiAdvance * s;
    if (gm) {
        memset(gm, 0, sizeof *gm);
        if (n.len) {
            gm->gmptGlyphOrigin.x = (int)floor(n.x0); gm->gmptGlyphOrigin.y = (int)ceil(n.y1);
            gm->gmBlackBoxX = (unsigned)(ceil(n.x1) - floor(n.x0)); gm->gmBlackBoxY = (unsigned)(ceil(n.y1) - floor(n.y0));
        }
        if (gm->gmBlackBoxX == 0) gm->gmBlackBoxX = 1;
        if (gm->gmBlackBoxY == 0) gm->gmBlackBoxY = 1;
        gm->gmCellIncX = (int16_t)lround(adv * fx(mat->eM11));
        gm->gmCellIncY = (int16_t)lround(adv * fx(mat->eM12));
    }
    unsigned size = (unsigned)n.len;
    if ((format & 0x7F) != 2) { free(n.buf); return 1; }
    if (buffer && cbBuffer) {
        if (cbBuffer < size) { free(n.buf); return 0xFFFFFFFFu; }
        memcpy(buffer, n.buf, size);
    }
    free(n.buf);
    return size;
}

unsigned GetGlyphOutline(void* hdc, unsigned ch, unsigned format, GLYPHMETRICS* gm, unsigned cbBuffer, void* buffer, const MAT2* mat)
{
    return GetGlyphOutlineW(hdc, ch, format, gm, cbBuffer, buffer, mat);
}
