/* Font lookup for the gdi32 and ETLTTF stand-ins: a face name and style are matched through
 * fontconfig to the nearest installed outline font (a fixed list of Debian font paths when
 * fontconfig finds none), which FreeType reads. Glyphs are loaded unscaled, in font units. */
#ifndef FONTLIB_H
#define FONTLIB_H
#include <ft2build.h>
#include FT_FREETYPE_H
#include FT_OUTLINE_H
#include FT_TRUETYPE_TABLES_H
#include <fontconfig/fontconfig.h>
#include <stdlib.h>
#include <string.h>

typedef struct FontEntry { char* family; int bold, italic; FT_Face face; struct FontEntry* next; } FontEntry;
static FT_Library fl_library;
static FontEntry* fl_cache;

static const char* fl_fallbacks[] = {
    "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
    "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf",
    "/usr/share/fonts/truetype/freefont/FreeSans.ttf",
    0
};

static FT_Face fl_open_file(const char* file, int index)
{
    FT_Face face = 0;
    if (FT_New_Face(fl_library, file, index, &face) != 0) return 0;
    if (!FT_IS_SCALABLE(face)) { FT_Done_Face(face); return 0; }
    FT_Select_Charmap(face, FT_ENCODING_UNICODE);
    return face;
}

/* The installed font nearest to family (UTF-8; empty means sans-serif) in the given style. */
static FT_Face fl_face(const char* family, int bold, int italic)
{
    FontEntry* e;
    FT_Face face = 0;
    if (!family || !*family) family = "sans-serif";
    for (e = fl_cache; e; e = e->next)
        if (e->bold == bold && e->italic == italic && strcmp(e->family, family) == 0) return e->face;
    if (!fl_library && FT_Init_FreeType(&fl_library) != 0) return 0;
    if (FcInit()) {
        FcPattern* p = FcPatternCreate();
        FcResult r;
        FcPattern* m;
        FcPatternAddString(p, FC_FAMILY, (const FcChar8*)family);
        FcPatternAddInteger(p, FC_WEIGHT, bold ? FC_WEIGHT_BOLD : FC_WEIGHT_REGULAR);
        FcPatternAddInteger(p, FC_SLANT, italic ? FC_SLANT_ITALIC : FC_SLANT_ROMAN);
        FcPatternAddBool(p, FC_OUTLINE, FcTrue);
        FcConfigSubstitute(0, p, FcMatchPattern);
        FcDefaultSubstitute(p);
        m = FcFontMatch(0, p, &r);
        if (m) {
            FcChar8* file = 0;
            int index = 0;
            FcPatternGetInteger(m, FC_INDEX, 0, &index);
            if (FcPatternGetString(m, FC_FILE, 0, &file) == FcResultMatch) face = fl_open_file((const char*)file, index);
            FcPatternDestroy(m);
        }
        FcPatternDestroy(p);
    }
    for (int i = 0; !face && fl_fallbacks[i]; i++) face = fl_open_file(fl_fallbacks[i], 0);
    if (!face) return 0;
    e = (FontEntry*)calloc(1, sizeof(FontEntry));
    e->family = strdup(family); e->bold = bold; e->italic = italic; e->face = face;
    e->next = fl_cache; fl_cache = e;
    return face;
}

/* Loads the glyph of a character unscaled and unhinted; 0 on success. */
static int fl_load(FT_Face face, unsigned long ch)
{
    return FT_Load_Glyph(face, FT_Get_Char_Index(face, ch), FT_LOAD_NO_SCALE | FT_LOAD_NO_HINTING | FT_LOAD_NO_BITMAP);
}

/* Ascent and descent (both positive) and line gap in font units, as Windows takes them. */
static void fl_vmetrics(FT_Face face, int* ascent, int* descent, int* gap)
{
    TT_OS2* os2 = (TT_OS2*)FT_Get_Sfnt_Table(face, FT_SFNT_OS2);
    if (os2 && os2->usWinAscent + os2->usWinDescent > 0) {
        *ascent = os2->usWinAscent; *descent = os2->usWinDescent;
    } else {
        *ascent = face->ascender; *descent = -face->descender;
    }
    *gap = face->height - (face->ascender - face->descender);
    if (*gap < 0) *gap = 0;
}

/* Height of the capitals in font units. */
static int fl_cap_height(FT_Face face)
{
    TT_OS2* os2 = (TT_OS2*)FT_Get_Sfnt_Table(face, FT_SFNT_OS2);
    if (os2 && os2->version >= 2 && os2->sCapHeight > 0) return os2->sCapHeight;
    if (fl_load(face, 'H') == 0 && face->glyph->metrics.height > 0) return (int)face->glyph->metrics.horiBearingY;
    return face->ascender;
}
#endif
