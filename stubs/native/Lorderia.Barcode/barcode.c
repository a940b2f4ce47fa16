/* Stand-in for Lorderia.Barcode.dll, the barcode library of 016 BarcodeNativeMethods: linear codes,
 * Data Matrix and QR Code are encoded through zint (../include/barcode.h) from the info blocks of
 * 016 Native/BarcodeInfo.cs, and their dark modules filled by the hatching style (horizontal,
 * vertical, serpentine, cross, squares within each module for helix; dots): the result is a
 * FillBufferInfo of doubles, line ends x0, y0, x1, y1 ... or one x, y per dot, in the units of the
 * code's height, y up. An inverted image marks the light modules inside a border of BorderWidth
 * modules; a quiet zone moves the code by QuietZoneWidth. */
#include "../include/barcode.h"
#include <stdint.h>

typedef struct { const uint16_t* DataString; float Height, Width; int BarType, HatchingType; float LineGap; int InvertImage;
                 float PrintRatio; int QuietZone; float QuietZoneWidth, BorderWidth; } LinearBarcodeInfo;
typedef struct { const uint16_t* DataString; float Height; int Format, HatchingType; float LineGap; int InvertImage, MatrixSize,
                 AutoExpand, QuietZone; float QuietZoneWidth, BorderWidth; } DataMatrixBarcodeInfo;
typedef struct { const uint16_t* DataString; float Height; int HatchingType; float LineGap; int InvertImage, AutoExpand, QRCodeSize,
                 ErrorCorrectionLevel, EncodingMode, MaskPattern, QuietZone; float QuietZoneWidth, BorderWidth; } QRCodeInfo;
typedef struct { int FillingShapeType, BufferLength; double* FilledArray; } FillBufferInfo;

/* zint symbology for each linear BarcodeType. */
static const int linearTypes[] = {
    BARCODE_CODABAR, BARCODE_CODE39, BARCODE_CODE93, BARCODE_EANX, BARCODE_MSI_PLESSEY, BARCODE_CODE128, BARCODE_CODE128,
    BARCODE_CODE128B, BARCODE_CODE128, BARCODE_UPCA, BARCODE_UPCE, BARCODE_CODE11, BARCODE_EANX, BARCODE_UPCA, BARCODE_UPCA,
    BARCODE_EANX, BARCODE_EANX, BARCODE_EANX, BARCODE_EANX, BARCODE_UPCE, BARCODE_UPCE, BARCODE_C25INTER, BARCODE_CODE93
};

/* Data Matrix sizes in zint's order, as rows << 8 | columns. */
static const int dmSizes[] = {
    10 << 8 | 10, 12 << 8 | 12, 14 << 8 | 14, 16 << 8 | 16, 18 << 8 | 18, 20 << 8 | 20, 22 << 8 | 22, 24 << 8 | 24, 26 << 8 | 26,
    32 << 8 | 32, 36 << 8 | 36, 40 << 8 | 40, 44 << 8 | 44, 48 << 8 | 48, 52 << 8 | 52, 64 << 8 | 64, 72 << 8 | 72, 80 << 8 | 80,
    88 << 8 | 88, 96 << 8 | 96, 104 << 8 | 104, 120 << 8 | 120, 132 << 8 | 132, 144 << 8 | 144, 8 << 8 | 18, 8 << 8 | 32,
    12 << 8 | 26, 12 << 8 | 36, 16 << 8 | 36, 16 << 8 | 48
};

static char* utf8(const uint16_t* s)
{
    size_t n = 0;
    while (s && s[n]) n++;
    char* o = (char*)malloc(4 * n + 1);
    size_t k = 0;
    for (size_t i = 0; i < n; i++) {
        unsigned c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) o[k++] = (char)c;
        else if (c < 0x800) { o[k++] = (char)(0xC0 | c >> 6); o[k++] = (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { o[k++] = (char)(0xE0 | c >> 12); o[k++] = (char)(0x80 | (c >> 6 & 63)); o[k++] = (char)(0x80 | (c & 63)); }
        else { o[k++] = (char)(0xF0 | c >> 18); o[k++] = (char)(0x80 | (c >> 12 & 63)); o[k++] = (char)(0x80 | (c >> 6 & 63)); o[k++] = (char)(0x80 | (c & 63)); }
    }
    o[k] = 0;
    return o;
}

/* Encodes with a fixed size (option2), or with the smallest that fits when autoExpand lets it grow. */
static int encode(int symbology, const uint16_t* text, int o1, int o2, int o3, int autoExpand, double moduleWidth, double height, int square, BcMatrix* m)
{
    char* data = utf8(text);
    int rc = 1;
    for (int pass = 0; pass < 2 && rc; pass++) {
        int size = pass ? 0 : o2;
        if (pass && (!autoExpand || !o2)) break;
        BcMatrix t;
        if (square && bc_encode(symbology, data, o1, size, o3, UNICODE_MODE, 1, 0, &t, 0, 0) == 0) {   /* square modules: the rows decide */
            moduleWidth = height / t.rows;
            bc_free(&t);
        }
        rc = bc_encode(symbology, data, o1, size, o3, UNICODE_MODE, moduleWidth, height, m, 0, 0);
    }
    free(data);
    return rc;
}

static FillBufferInfo* fill(BcMatrix* m, int ok, int style, double gap, int invert, double border, int quiet, double quietWidth)
{
    FillBufferInfo* r = (FillBufferInfo*)calloc(1, sizeof(FillBufferInfo));
    BcSegs s = { 0, 0, 0 };
    if (!ok) return r;
    static const int modes[] = { BC_HLINES, BC_VLINES, BC_HLINES, BC_VLINES, BC_CROSS, BC_RINGS, BC_DOTS };
    int mode = style >= 0 && style < 7 ? modes[style] : BC_HLINES;
    if (invert) bc_invert(m, border * m->cw, border * m->cw);
    if (!(gap > 0)) gap = fabs(m->cw) / 4;
    bc_geometry(m, mode, gap, style == 2 || style == 3, &s);
    double q = quiet ? quietWidth : 0;
    r->FillingShapeType = mode == BC_DOTS ? 2 : 0;
    r->FilledArray = (double*)malloc(sizeof(double) * (4 * s.n + 1));
    for (int i = 0; i < s.n; i++) {
        double* d = r->FilledArray + r->BufferLength;
        d[0] = s.s[i].x0 + q; d[1] = s.s[i].y0 + q;
        if (mode != BC_DOTS) { d[2] = s.s[i].x1 + q; d[3] = s.s[i].y1 + q; }
        r->BufferLength += mode == BC_DOTS ? 2 : 4;
    }
    free(s.s);
    bc_free(m);
    return r;
}

/* The codes are made at their own size, so the threshold changes nothing here. */
void InitBarcode(double threshold) { }

FillBufferInfo* GenerateLinearBarcode(const LinearBarcodeInfo* i)
{
    BcMatrix m;
    int type = i->BarType >= 0 && i->BarType < (int)(sizeof linearTypes / sizeof linearTypes[0]) ? linearTypes[i->BarType] : BARCODE_CODE128;
    int ok = encode(type, i->DataString, 0, 0, 0, 0, 1, i->Height, 0, &m) == 0;
    if (ok && i->Width > 0) {   /* the columns share the width */
        int cols = m.cols;
        bc_free(&m);
        ok = encode(type, i->DataString, 0, 0, 0, 0, i->Width / cols, i->Height, 0, &m) == 0;
    }
    return fill(&m, ok, i->HatchingType, i->LineGap, i->InvertImage, i->BorderWidth, i->QuietZone, i->QuietZoneWidth);
}

FillBufferInfo* GenerateDataMatrixBarcode(const DataMatrixBarcodeInfo* i)
{
    BcMatrix m;
    int size = 0;
    for (int k = 0; k < (int)(sizeof dmSizes / sizeof dmSizes[0]); k++)
        if (dmSizes[k] == i->MatrixSize) size = k + 1;
    int ok = encode(BARCODE_DATAMATRIX, i->DataString, 0, size, size ? 0 : DM_SQUARE, i->AutoExpand, 1, i->Height, 1, &m) == 0;
    return fill(&m, ok, i->HatchingType, i->LineGap, i->InvertImage, i->BorderWidth, i->QuietZone, i->QuietZoneWidth);
}

FillBufferInfo* GenerateQRCode(const QRCodeInfo* i)
{
    BcMatrix m;
    int mask = i->MaskPattern >= 0 && i->MaskPattern < 8 ? (i->MaskPattern + 1) << 8 : 0;
    int ok = encode(BARCODE_QRCODE, i->DataString, i->ErrorCorrectionLevel + 1, i->QRCodeSize, mask, i->AutoExpand, 1, i->Height, 1, &m) == 0;
    return fill(&m, ok, i->HatchingType, i->LineGap, i->InvertImage, i->BorderWidth, i->QuietZone, i->QuietZoneWidth);
}

void FreeBarcodeData(FillBufferInfo* data)
{
    if (!data) return;
    free(data->FilledArray);
    free(data);
}
