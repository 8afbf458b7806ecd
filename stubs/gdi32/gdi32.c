/*
 * Stand-in for the three Windows GDI calls that FontLibrary.FontGlyphSet makes (gdi32.dll), for
 * Mono on Linux, where gdi32.dll maps to libgdiplus, which has none of them. The program's .config
 * maps gdi32.dll to this library with a <dllmap>.
 *
 * SelectObject keeps the object selected into each device context and returns the one selected
 * before it. GetFontUnicodeRanges answers from the real font: under Mono, Font.ToHfont() hands
 * over libgdiplus's font object, whose family name libgdiplus gives; fontconfig gives the
 * Unicode coverage of that family, written out as a GLYPHSET of the Basic Multilingual Plane.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <fontconfig/fontconfig.h>

typedef struct { void *hdc; void *obj; } Selection;

#define SELECTION_SLOTS 64

static Selection selections[SELECTION_SLOTS];

/* The slot of a device context; a slot holding no object is free. */
static Selection *slot_for(void *hdc, int create)
{
    int i;
    Selection *free_slot = NULL;
    for (i = 0; i < SELECTION_SLOTS; i++) {
        if (selections[i].hdc == hdc && selections[i].obj != NULL)
            return &selections[i];
        if (selections[i].obj == NULL && free_slot == NULL)
            free_slot = &selections[i];
    }
    if (create && free_slot != NULL)
        free_slot->hdc = hdc;
    return create ? free_slot : NULL;
}

void *SelectObject(void *hdc, void *obj)
{
    Selection *slot = slot_for(hdc, 1);
    void *previous;
    if (slot == NULL)
        return (void *)(intptr_t)-1; /* HGDI_ERROR */
    previous = slot->obj;
    slot->obj = obj;
    return previous;
}

/* Under Mono the object is the font's own libgdiplus object, which the Font frees itself, so
 * nothing is released here; as in GDI, an object still selected into a device context is not
 * deleted (0). */
int DeleteObject(void *obj)
{
    int i;
    for (i = 0; i < SELECTION_SLOTS; i++)
        if (obj != NULL && selections[i].obj == obj)
            return 0;
    return 1;
}

typedef int (*GetFamilyFn)(void *font, void **family);
typedef int (*GetFamilyNameFn)(void *family, uint16_t *name, uint16_t language);
typedef int (*DeleteFamilyFn)(void *family);

/* The family name of a libgdiplus font object, as UTF-8; empty when it can't be had. */
static void family_name(void *font, char *out, size_t size)
{
    static void *gdiplus;
    uint16_t wide[32] = {0};
    void *family = NULL;
    size_t i, n = 0;
    GetFamilyFn get_family;
    GetFamilyNameFn get_name;
    DeleteFamilyFn delete_family;

    out[0] = '\0';
    if (gdiplus == NULL)
        gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    if (gdiplus == NULL)
        gdiplus = dlopen("libgdiplus.so", RTLD_LAZY);
    if (gdiplus == NULL || font == NULL)
        return;
    get_family = (GetFamilyFn)dlsym(gdiplus, "GdipGetFamily");
    get_name = (GetFamilyNameFn)dlsym(gdiplus, "GdipGetFamilyName");
    delete_family = (DeleteFamilyFn)dlsym(gdiplus, "GdipDeleteFontFamily");
    if (get_family == NULL || get_name == NULL || get_family(font, &family) != 0)
        return;
    if (get_name(family, wide, 0) == 0) {
        for (i = 0; i < 32 && wide[i] != 0 && n + 3 < size; i++) {
            uint16_t c = wide[i];
            if (c < 0x80) {
                out[n++] = (char)c;
            } else if (c < 0x800) {
                out[n++] = (char)(0xC0 | (c >> 6));
                out[n++] = (char)(0x80 | (c & 0x3F));
            } else {
                out[n++] = (char)(0xE0 | (c >> 12));
                out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
                out[n++] = (char)(0x80 | (c & 0x3F));
            }
        }
        out[n] = '\0';
    }
    if (delete_family != NULL)
        delete_family(family);
}

/* The character set fontconfig matches for the family (its default font when the name is empty). */
static FcCharSet *coverage(const char *family)
{
    FcPattern *pattern, *match;
    FcCharSet *charset = NULL, *copy = NULL;
    FcResult result;

    if (!FcInit())
        return NULL;
    pattern = FcPatternCreate();
    if (family[0] != '\0')
        FcPatternAddString(pattern, FC_FAMILY, (const FcChar8 *)family);
    FcConfigSubstitute(NULL, pattern, FcMatchPattern);
    FcDefaultSubstitute(pattern);
    match = FcFontMatch(NULL, pattern, &result);
    if (match != NULL && FcPatternGetCharSet(match, FC_CHARSET, 0, &charset) == FcResultMatch)
        copy = FcCharSetCopy(charset);
    if (match != NULL)
        FcPatternDestroy(match);
    FcPatternDestroy(pattern);
    return copy;
}

/*
 * GLYPHSET: cbThis, flAccel, cGlyphsSupported, cRanges (each 32 bits), then cRanges WCRANGE
 * {wcLow, cGlyphs} (each 16 bits). With lpgs NULL only the size is returned; 0 is failure.
 */
uint32_t GetFontUnicodeRanges(void *hdc, void *lpgs)
{
    Selection *slot = slot_for(hdc, 0);
    char family[128];
    FcCharSet *charset;
    uint32_t ranges = 0, glyphs = 0, size, c;
    uint16_t *out;
    int in_range = 0;
    uint32_t start = 0;

    family_name(slot != NULL ? slot->obj : NULL, family, sizeof family);
    charset = coverage(family);
    if (charset == NULL)
        return 0;

    out = lpgs != NULL ? (uint16_t *)((char *)lpgs + 16) : NULL;
    for (c = 0; c <= 0x10000; c++) {
        int has = c < 0x10000 && FcCharSetHasChar(charset, c);
        if (has) {
            glyphs++;
            if (!in_range) { in_range = 1; start = c; }
        } else if (in_range) {
            in_range = 0;
            if (out != NULL) {
                out[ranges * 2] = (uint16_t)start;
                out[ranges * 2 + 1] = (uint16_t)(c - start);
            }
            ranges++;
        }
    }
    FcCharSetDestroy(charset);

    size = 16 + ranges * 4;
    if (lpgs != NULL) {
        uint32_t header[4] = { size, 0, glyphs, ranges };
        memcpy(lpgs, header, sizeof header);
    }
    return size;
}
