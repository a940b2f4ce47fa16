/* Stand-in for ETLTTF.dll, the TrueType text engine of 016 TextNativeMethods/TextUtil and 019
 * TTFImporter: the text is laid out from the settings (face, style, height of the capitals, gaps,
 * angles, scale, backward and upside-down characters, lines in a box with alignment and word wrap,
 * or along a polyline; auto kerning and the border switch are taken and change nothing), its glyph
 * outlines (../include/fontlib.h, FreeType) and their hatch (../include/hatchcore.h) come back as
 * (op, dx, dy) integer records from the origin in units of 1/InitializeTTF's scale (40 move, 41
 * draw), and the caret positions as CursorPosition records. Angles are in radians. */
#include "../include/fontlib.h"
#include "../include/hatchcore.h"
#include <string>

using hatch::Pt;
using hatch::Path;

struct CursorPosition { float startX, startY, endX, endY, baselineY; int startOfNewLine; };

static double intScale = 10000;
static std::string face;
static int fontStyle, mode, backward, upsideDown, hAlign, vAlign, wordWrap, lineStyle, pathAlign, pathFlip, pathDeform;
static double height, hGap, charAngle, oblique, scaleX, scaleY, lineSpacing, boxWidth, boxHeight, pathSpacing, pathStart;
static std::u32string text;
static std::vector<hatch::Pattern> patterns;
static Path path;

static void defaults()
{
    face.clear(); fontStyle = mode = backward = upsideDown = hAlign = vAlign = wordWrap = lineStyle = pathAlign = pathFlip = pathDeform = 0;
    height = 1; hGap = charAngle = oblique = boxWidth = boxHeight = pathSpacing = pathStart = 0;
    scaleX = scaleY = lineSpacing = 1;
    path.clear();
}

static std::string utf8(const char16_t* s)
{
    std::string o;
    for (; s && *s; s++) {
        unsigned c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00); s++; }
        if (c < 0x80) o += (char)c;
        else if (c < 0x800) { o += (char)(0xC0 | c >> 6); o += (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { o += (char)(0xE0 | c >> 12); o += (char)(0x80 | (c >> 6 & 63)); o += (char)(0x80 | (c & 63)); }
        else { o += (char)(0xF0 | c >> 18); o += (char)(0x80 | (c >> 12 & 63)); o += (char)(0x80 | (c >> 6 & 63)); o += (char)(0x80 | (c & 63)); }
    }
    return o;
}

/* Glyph contours in font units, curves flattened. */
struct Flat { std::vector<Path> contours; double tol; FT_Vector last; };

static int fl_move(const FT_Vector* to, void* u)
{
    Flat* f = (Flat*)u;
    f->contours.push_back(Path());
    Pt p = { (double)to->x, (double)to->y };
    f->contours.back().push_back(p);
    f->last = *to;
    return 0;
}

static int fl_line(const FT_Vector* to, void* u)
{
    Flat* f = (Flat*)u;
    Pt p = { (double)to->x, (double)to->y };
    f->contours.back().push_back(p);
    f->last = *to;
    return 0;
}

static int fl_cubic(const FT_Vector* c1, const FT_Vector* c2, const FT_Vector* to, void* u)
{
    Flat* f = (Flat*)u;
    double x0 = f->last.x, y0 = f->last.y;
    int n = std::min(16, std::max(2, (int)std::ceil(std::hypot(to->x - x0, to->y - y0) / f->tol)));
    for (int i = 1; i <= n; i++) {
        double t = (double)i / n, a = (1 - t) * (1 - t) * (1 - t), b = 3 * (1 - t) * (1 - t) * t, c = 3 * (1 - t) * t * t, d = t * t * t;
        Pt p = { a * x0 + b * c1->x + c * c2->x + d * to->x, a * y0 + b * c1->y + c * c2->y + d * to->y };
        f->contours.back().push_back(p);
    }
    f->last = *to;
    return 0;
}

static int fl_conic(const FT_Vector* c, const FT_Vector* to, void* u)
{
    Flat* f = (Flat*)u;
    FT_Vector c1 = { f->last.x + 2 * (c->x - f->last.x) / 3, f->last.y + 2 * (c->y - f->last.y) / 3 };
    FT_Vector c2 = { to->x + 2 * (c->x - to->x) / 3, to->y + 2 * (c->y - to->y) / 3 };
    return fl_cubic(&c1, &c2, to, u);
}

struct Glyph { std::vector<Path> contours; double advance; };
struct Placed { std::vector<Path> contours; CursorPosition caret; };

static FT_Face currentFace() { return fl_face(face.c_str(), fontStyle & 1, (fontStyle & 2) != 0); }

/* Text units per font unit: the capitals are `height` high. */
static double unitScale(FT_Face f) { return height / std::max(1, fl_cap_height(f)); }

static Glyph glyph(FT_Face f, char32_t ch, double s)
{
    Glyph g;
    g.advance = 0;
    if (fl_load(f, ch) != 0) return g;
    Flat fl;
    fl.tol = f->units_per_EM / 64.0;
    FT_Outline_Funcs funcs = { fl_move, fl_line, fl_conic, fl_cubic, 0, 0 };
    if (f->glyph->format == FT_GLYPH_FORMAT_OUTLINE) FT_Outline_Decompose(&f->glyph->outline, &funcs, &fl);
    g.advance = f->glyph->metrics.horiAdvance * s * scaleX;
    double cx = g.advance / 2, cy = height / 2, ca = std::cos(charAngle), sa = std::sin(charAngle), sh = std::tan(oblique);
    for (size_t i = 0; i < fl.contours.size(); i++) {
        Path& c = fl.contours[i];
        for (size_t j = 0; j < c.size(); j++) {
            double x = c[j].x * s * scaleX, y = c[j].y * s * scaleY;
            if (backward) x = g.advance - x;
            if (upsideDown) y = 2 * cy - y;
            x += y * sh;
            double dx = x - cx, dy = y - cy;
            c[j].x = cx + dx * ca - dy * sa;
            c[j].y = cy + dx * sa + dy * ca;
        }
        if (c.size() > 2) g.contours.push_back(c);
    }
    return g;
}

/* Point and direction at arc length d along the path, continued straight past its ends. */
static void along(double d, Pt* p, Pt* dir)
{
    size_t i = 0;
    double acc = 0;
    for (; i + 2 < path.size(); i++) {
        double l = hatch::dist(path[i], path[i + 1]);
        if (acc + l >= d) break;
        acc += l;
    }
    Pt a = path[i], b = path[i + 1];
    double l = std::max(1e-12, hatch::dist(a, b));
    dir->x = (b.x - a.x) / l; dir->y = (b.y - a.y) / l;
    p->x = a.x + dir->x * (d - acc); p->y = a.y + dir->y * (d - acc);
}

static std::vector<Placed> layout(double* ascentOut, double* descentOut)
{
    std::vector<Placed> out;
    FT_Face f = currentFace();
    if (!f) return out;
    double s = unitScale(f);
    int a, d, g;
    fl_vmetrics(f, &a, &d, &g);
    double ascent = a * s * scaleY, descent = d * s * scaleY;
    if (ascentOut) *ascentOut = ascent;
    if (descentOut) *descentOut = descent;
    std::vector<Glyph> glyphs;
    for (size_t i = 0; i < text.size(); i++) glyphs.push_back(text[i] == '\n' || text[i] == '\r' ? Glyph() : glyph(f, text[i], s));
    for (size_t i = 0; i < glyphs.size(); i++) if (glyphs[i].advance > 0) glyphs[i].advance += hGap;

    /* Lines: breaks at line feeds, and with word wrap at the last space before the box width. */
    std::vector<size_t> starts(1, 0);
    double w = 0;
    size_t lastSpace = (size_t)-1;
    for (size_t i = 0; i < text.size(); i++) {
        if (text[i] == '\n') { starts.push_back(i + 1); w = 0; lastSpace = (size_t)-1; continue; }
        w += glyphs[i].advance;
        if (text[i] == ' ') lastSpace = i;
        if (mode == 0 && wordWrap && boxWidth > 0 && w > boxWidth && lastSpace != (size_t)-1 && lastSpace + 1 > starts.back()) {
            starts.push_back(lastSpace + 1);
            w = 0;
            for (size_t j = lastSpace + 1; j <= i; j++) w += glyphs[j].advance;
            lastSpace = (size_t)-1;
        }
    }
    if (mode == 2) starts.assign(1, 0);
    starts.push_back(text.size());
    double lineAdvance = lineStyle == 1 ? lineSpacing : (a + d + g) * s * scaleY * (lineSpacing > 0 ? lineSpacing : 1);
    size_t lines = starts.size() - 1;
    double widest = 0;
    std::vector<double> widths(lines, 0);
    for (size_t l = 0; l < lines; l++) {
        for (size_t i = starts[l]; i < starts[l + 1]; i++) widths[l] += glyphs[i].advance;
        widest = std::max(widest, widths[l]);
    }
    double boxW = boxWidth > 0 ? boxWidth : widest, block = ascent + (lines - 1) * lineAdvance + descent, top = 0;
    if (boxHeight > 0) top = vAlign == 1 ? -(boxHeight - block) / 2 : vAlign == 2 ? -(boxHeight - block) : 0;
    double firstBaseline = boxHeight > 0 ? top - ascent : 0;
    double pathPos = pathStart;
    Path reversed(path.rbegin(), path.rend());
    if (mode == 2 && pathFlip) path.swap(reversed);
    double lift = pathAlign == 1 ? -ascent : pathAlign == 2 ? descent : pathAlign == 3 ? -(ascent - descent) / 2 : 0;

    for (size_t l = 0; l < lines; l++) {
        double baseline = firstBaseline - l * lineAdvance;
        double x = hAlign == 1 ? (boxW - widths[l]) / 2 : hAlign == 2 ? boxW - widths[l] : 0;
        for (size_t i = starts[l]; i < starts[l + 1]; i++) {
            Placed p;
            p.caret.startX = p.caret.endX = (float)x;
            p.caret.startY = (float)(baseline - descent); p.caret.endY = (float)(baseline + ascent);
            p.caret.baselineY = (float)baseline; p.caret.startOfNewLine = i == starts[l];
            const Glyph& gl = glyphs[i];
            for (size_t c = 0; c < gl.contours.size(); c++) {
                Path q = gl.contours[c];
                for (size_t j = 0; j < q.size(); j++) {
                    if (mode == 2 && path.size() >= 2) {
                        Pt at, dir;
                        double gx = q[j].x - gl.advance / 2, gy = q[j].y + lift;
                        if (pathDeform) { along(pathPos + q[j].x, &at, &dir); gx = 0; }
                        else along(pathPos + gl.advance / 2, &at, &dir);
                        q[j].x = at.x + gx * dir.x - gy * dir.y;
                        q[j].y = at.y + gx * dir.y + gy * dir.x;
                    } else {
                        q[j].x += x; q[j].y += baseline;
                    }
                }
                p.contours.push_back(q);
            }
            out.push_back(p);
            x += gl.advance;
            pathPos += gl.advance + pathSpacing;
        }
    }
    if (mode == 2 && pathFlip) path.swap(reversed);
    Placed end;
    end.caret.startX = end.caret.endX = out.empty() ? 0 : (float)(out.back().caret.startX + glyphs.back().advance);
    end.caret.startY = out.empty() ? (float)(firstBaseline - descent) : out.back().caret.startY;
    end.caret.endY = out.empty() ? (float)(firstBaseline + ascent) : out.back().caret.endY;
    end.caret.baselineY = out.empty() ? (float)firstBaseline : out.back().caret.baselineY;
    end.caret.startOfNewLine = out.empty() || text.back() == '\n';
    out.push_back(end);
    return out;
}

static int outlines(int charPosition, int returnType, int** buffer, float* box)
{
    std::vector<Placed> placed = layout(0, 0);
    hatch::Stream outline, hatched, offsets;
    hatch::Engine engine;
    engine.patterns = patterns;
    double x0 = INFINITY, y0 = INFINITY, x1 = -INFINITY, y1 = -INFINITY;
    for (size_t i = 0; i + 1 < placed.size(); i++) {
        if (charPosition >= 0 && (size_t)charPosition != i) continue;
        for (size_t c = 0; c < placed[i].contours.size(); c++) {
            const Path& q = placed[i].contours[c];
            outline.path(q, true);
            hatch::Boundary b = { q, true };
            engine.boundaries.push_back(b);
            for (size_t j = 0; j < q.size(); j++) {
                x0 = std::min(x0, q[j].x); y0 = std::min(y0, q[j].y); x1 = std::max(x1, q[j].x); y1 = std::max(y1, q[j].y);
            }
        }
    }
    if (!patterns.empty()) engine.run(hatched, &offsets);
    hatch::Stream all;
    switch (returnType) {
    case 0: all = outline; break;
    case 1: all = hatched; break;
    case 2: all = offsets; break;
    case 4: all = hatched; all.append(outline); break;
    case 5: all = outline; all.append(offsets); all.append(hatched); break;
    default: all = outline; all.append(hatched); break;
    }
    if (box) {
        if (x0 > x1) x0 = y0 = x1 = y1 = 0;
        float v[8] = { (float)x0, (float)y0, (float)x1, (float)y0, (float)x1, (float)y1, (float)x0, (float)y1 };
        for (int i = 0; i < 8; i++) box[i] = (float)(v[i] * intScale);
    }
    int length = 0;
    *buffer = all.ints(&length, intScale);
    return length;
}

static hatch::Pattern& newPattern(int kind, int corner)
{
    patterns.push_back(hatch::Pattern());
    patterns.back().kind = kind;
    patterns.back().corner = corner;
    return patterns.back();
}

extern "C" {

void InitializeTTF(float integerScale) { intScale = integerScale; defaults(); }
int SetDefaults() { defaults(); return 1; }
int SetFontFace(const char16_t* faceName) { face = utf8(faceName); return 1; }
int SetFontStyle(int style) { fontStyle = style; return 1; }
int SetTextHeight(float h) { height = h; return 1; }
int SetHorizontalCharGap(float gap) { hGap = gap; return 1; }
int SetCharacterAngle(float angle) { charAngle = angle; return 1; }
int SetObliqueAngle(float angle) { oblique = angle; return 1; }
int SetCharacterScale(float x, float y) { scaleX = x; scaleY = y; return 1; }
int SetModeHorizontal() { mode = 0; backward = 0; return 1; }
int SetModeCharacterBackward() { backward = 1; return 1; }
int SetModeCharacterForward() { backward = 0; return 1; }
int SetModeCharacterUpsideDown() { upsideDown = 1; return 1; }
int SetModeCharacterUpside() { upsideDown = 0; return 1; }
int SetAutoKern(int on) { return 1; }
int IncludeBorder(int on) { return 1; }
int SetModePathText() { mode = 2; return 1; }
int SetLineSpacing(float s) { lineSpacing = s; return 1; }
int SetLineSpacingStyle(int style) { lineStyle = style; return 1; }
int SetIndentPositions(const float* positions, int length) { return 1; }
int SetTextHorizontalAlign(int align) { hAlign = align; return 1; }
int SetTextVerticalAlign(int align) { vAlign = align; return 1; }
int SetTextBoxWidth(float w) { boxWidth = w; return 1; }
int SetTextBoxHeight(float h) { boxHeight = h; return 1; }
int SetModeWordWrap(int on) { wordWrap = on; return 1; }
int SetPathTextAlign(int align) { pathAlign = align; return 1; }
int SetPathTextFlip(int flip) { pathFlip = flip; return 1; }
int SetDeformPathCharacters(int deform) { pathDeform = deform; return 1; }
int SetPathTextSpacing(double spacing) { pathSpacing = spacing; return 1; }

/* pointList holds length floats: x0, y0, x1, y1, ... */
int SetNurbPathPolyline(const float* pointList, int length, float startOffset)
{
    path.clear();
    for (int i = 0; pointList && i + 1 < length; i += 2) { Pt p = { pointList[i], pointList[i + 1] }; path.push_back(p); }
    pathStart = startOffset;
    return 1;
}

int AddTTFHatchPatternLineEx(float borderGap, int borderGapDirection, float lineGap, float lineAngle, float baseX, float baseY,
                             int hatchStyle, int includeOffsetBorder, int algorithm, int cornerStyle, int future1, int future2)
{
    hatch::Pattern& p = newPattern(hatch::LINE, cornerStyle);
    p.borderGap = borderGap; p.borderOutward = borderGapDirection == 1; p.lineGap = lineGap; p.angle = lineAngle;
    p.baseX = baseX; p.baseY = baseY; p.lineStyle = hatchStyle; p.withOffset = includeOffsetBorder;
    return 1;
}

int AddTTFHatchPatternOffsetFillingEx(float offsetGap, int style, int algorithm, int cornerStyle, int future1, int future2)
{
    hatch::Pattern& p = newPattern(hatch::OFFSET_FILL, cornerStyle);
    p.gap = offsetGap; p.inwardToOut = style == 1;
    return 1;
}

int AddTTFHatchPatternOffsetInOutEx(float insideOffsetGap, int insideOffsetCount, float outsideOffsetGap, int outsideOffsetCount,
                                    int algorithm, int cornerStyle, int future1, int future2)
{
    hatch::Pattern& p = newPattern(hatch::OFFSET_INOUT, cornerStyle);
    p.inGap = insideOffsetGap; p.inCount = insideOffsetCount; p.outGap = outsideOffsetGap; p.outCount = outsideOffsetCount;
    return 1;
}

int AddTTFHatchPatternHelixFillingEx(float helixGap, int style, int algorithm, int cornerStyle, int future1, int future2)
{
    hatch::Pattern& p = newPattern(hatch::HELIX, cornerStyle);
    p.gap = helixGap; p.inwardToOut = style == 1;
    return 1;
}

int ClearTTFHatchPatterns() { patterns.clear(); return 1; }

int AppendCharactersEx(const char16_t* s)
{
    for (; s && *s; s++) {
        char32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00); s++; }
        if (c != '\r') text += c;
    }
    return 1;
}

/* Ends the current text: the characters go, and the layout is horizontal, forward and upright again. */
int FinishText() { text.clear(); mode = 0; backward = 0; upsideDown = 0; return 1; }

/* charPosition -1 takes every character; the box gets the four corners of the outlines. */
int GetOutLinesEx(int charPosition, int returnType, int** buffer, float* boundingBox) { return outlines(charPosition, returnType, buffer, boundingBox); }
int GetMultilineOutLines(int charPosition, int returnType, int** buffer, float* boundingBox) { return outlines(charPosition, returnType, buffer, boundingBox); }

/* One caret before each character and one after the last; topY is the top of the first line. */
int GetMultilineCaretPositionData(CursorPosition** carets, int* count, float* topY)
{
    double ascent = 0;
    std::vector<Placed> placed = layout(&ascent, 0);
    *count = (int)placed.size();
    *carets = (CursorPosition*)malloc(sizeof(CursorPosition) * (placed.size() + 1));
    for (size_t i = 0; i < placed.size(); i++) {
        CursorPosition c = placed[i].caret;
        c.startX *= intScale; c.startY *= intScale; c.endX *= intScale; c.endY *= intScale; c.baselineY *= intScale;
        (*carets)[i] = c;
    }
    *topY = placed.empty() ? 0 : (float)((placed[0].caret.baselineY + ascent) * intScale);
    return *count;
}

void DeleteTTFData(void* data) { free(data); }
void DeleteCaretData(void* data) { free(data); }

float GetMaximumAscent() { double a = 0; FT_Face f = currentFace(); int x, d, g; if (f) { fl_vmetrics(f, &x, &d, &g); a = x * unitScale(f) * scaleY; } return (float)(a * intScale); }
float GetMaximumDecent() { double a = 0; FT_Face f = currentFace(); int x, d, g; if (f) { fl_vmetrics(f, &x, &d, &g); a = d * unitScale(f) * scaleY; } return (float)(a * intScale); }

}
