/* Stand-in for Dradefen.BarcodeEngine.dll, the barcode engine of 009 CBarcodeInterface (read by
 * 018 HM_Barcode): BC_CreateBarcode encodes the EncodeData's string in its barcode type through
 * zint (../include/barcode.h) and returns the marking elements as doubles, (attribute, dx, dy)
 * triples from the origin, 40 = move and 41 = mark, in the EncodeData's units: the outline of
 * every dark module (of every bar in a one-row code), hatch lines at dLineDistance (or the beam
 * diameter less its overlap) when hatching or a fill type is set, or a dot per module for a dot
 * matrix code; negative polarity marks the light modules inside a border. BC_GetCodeWidth and
 * BC_GetCodeHeight give the code's size without that border, BC_GetNarrowBarWidth the module width
 * that makes the code dBCWidth wide. */
#include "../include/barcode.h"
#include <stdint.h>

typedef struct {
    double dBCHeight, dBCWidth, dNarrowBarWidth, dNarrowSpaceWidth, dModuleHeight, dNotchHeight, dBorderWidth;
    double dSpare2, dSpare3, dSpare4, dSpare5, dSpare6, dSpare7, dSpare8;
    int nVariable, nSpare2, nSpare3, nSpare4, nSpare5, nSpare6, nSpare7, nSpare8;
    int nNegativePolarity, nQuiteZones, nFillType;
    double dBeamDiameter, dPercentageOverlap;
    int bcType, bcSubType, bcCDMethod, nDataMatrixSize, nDataMatrixFormat, nDataMatrixrectangular, nTranslateEsc;
    int nPDF417Rows, nPDF417Cols, nPDF417ECLevel, nPDF417SegmentIndex, nPDF417LastSymbol, nPDF417SegmentCount;
    int nPDF417TimeStamp, nPDF417FileSize, nPDF417Checksum, nPDF417MacroUsed;
    int nQRCodeSize, nQRFormat, nQRECLevel, nQRMask;
    int nStructAppendIndex, nStructAppendTotal, nStructAppendFileID, nStructuredAppendUsed;
    int8_t nParityByte;
    double dBarSizes[26], dSpaceSizes[26];
    char szString[4096], szPDF417FileID[255], szPDF417FileName[255], szPDF417Sender[255], szAddressee[255];
    char szQRFmtAppIndicator[3], szVariableName[255], szAutoIncMask[255], szAutoIncFileName[500];
    char szEIDNumber[255], szPartNumber[255], szSerialNumber[255];
    char szEIDNumberDI[50], szPartNumberDI[50], szSerialNumberDI[50], szSerialNumberOutVar[50];
    char Field1Data[255], Field2Data[255], Field3Data[255], Field4Data[255], Field5Data[255], Field6Data[255];
    char Field1DI[50], Field2DI[50], Field3DI[50], Field4DI[50], Field5DI[50], Field6DI[50];
    int nAutoIncrement, AutoIncrement1, AutoIncrement2, AutoIncrement3, AutoIncrement4, AutoIncrement5, AutoIncrement6;
    int nIncrementBy, nIsUIDCode, nUIDConstruct, nUIDFormat, nEIDVariable, nPartNumberVariable, nSerialNumberVariable;
    int Field1Variable, Field2Variable, Field3Variable, Field4Variable, Field5Variable, Field6Variable;
    double dTopBorderDis, dLeftBorderDis, dLineDistance, dLatticeBarRadius;
    int nMatrixBarType, nHatchType, nLatticeBarNegativePolarityLineNum, bBarCodeDirect, bHatchLineConnectEnable;
    int bHatchEnable, bSerpentineHatchEnable, bDotMatrixBarCodeEnable, bDefalutSize;
    double dNegativeMatrixBorderWidth, dNegativeMatrixBorderHeight, LocationX, LocationY, LocationZ, Angle, LayerId;
    uint32_t ShapeId;
} EncodeData;

/* zint symbology for each eBarcodeType, in the enumeration's order (0: none). */
static const int symbologies[] = {
    0, BARCODE_CODE11, BARCODE_C25STANDARD, BARCODE_C25INTER, BARCODE_C25IATA, BARCODE_C25STANDARD, BARCODE_C25LOGIC,
    BARCODE_C25IND, BARCODE_CODE39, BARCODE_EXCODE39, BARCODE_EANX, BARCODE_EANX, BARCODE_EANX, BARCODE_EANX, BARCODE_EANX,
    BARCODE_EANX, BARCODE_GS1_128, BARCODE_UPCA, BARCODE_CODABAR, 0, BARCODE_CODE128, BARCODE_DPLEIT, BARCODE_DPIDENT,
    BARCODE_CODE93, BARCODE_FLAT, BARCODE_DBAR_OMN, BARCODE_DBAR_LTD, BARCODE_DBAR_EXP, BARCODE_TELEPEN, BARCODE_GS1_128,
    BARCODE_UPCA, BARCODE_UPCA, BARCODE_UPCA, BARCODE_UPCE, BARCODE_UPCE, BARCODE_UPCE, BARCODE_POSTNET, BARCODE_POSTNET,
    BARCODE_POSTNET, BARCODE_POSTNET, BARCODE_POSTNET, BARCODE_POSTNET, BARCODE_PLESSEY, BARCODE_MSI_PLESSEY, BARCODE_NVE18,
    BARCODE_LOGMARS, BARCODE_PHARMA, BARCODE_PZN, BARCODE_PHARMA_TWO, BARCODE_PDF417, BARCODE_PDF417COMP, BARCODE_MAXICODE,
    BARCODE_QRCODE, BARCODE_CODE128, BARCODE_CODE128B, BARCODE_CODE128, BARCODE_CODE93, BARCODE_AUSPOST, BARCODE_AUSPOST,
    BARCODE_AUSPOST, BARCODE_AUSREPLY, BARCODE_AUSROUTE, BARCODE_AUSREDIRECT, BARCODE_ISBNX, BARCODE_RM4SCC,
    BARCODE_DATAMATRIX, BARCODE_EAN14, BARCODE_CODABLOCKF, BARCODE_CODABLOCKF, BARCODE_NVE18, BARCODE_JAPANPOST,
    BARCODE_KOREAPOST, BARCODE_DBAR_STK, BARCODE_DBAR_STK, BARCODE_DBAR_OMNSTK, BARCODE_DBAR_EXPSTK, BARCODE_PLANET,
    BARCODE_PLANET, BARCODE_MICROPDF417, BARCODE_USPS_IMAIL, BARCODE_PLESSEY, BARCODE_MICROQR
};

static int is2d(int type) { return type == 49 || type == 50 || type == 52 || type == 65 || type == 78 || type == 81; }

/* The module matrix in the code's units. */
static int encode(const EncodeData* e, BcMatrix* m)
{
    int type = e->bcType, o1 = 0, o2 = 0, o3 = 0;
    if (type < 0 || type >= (int)(sizeof symbologies / sizeof symbologies[0]) || !symbologies[type]) return -1;
    if (type == 65) { o2 = e->nDataMatrixSize; o3 = e->nDataMatrixrectangular ? 0 : DM_SQUARE; }
    if (type == 52 || type == 81) { o1 = e->nQRECLevel + 1; o2 = e->nQRCodeSize; if (e->nQRMask >= 0) o3 = (e->nQRMask + 1) << 8; }
    if (type == 49 || type == 50 || type == 78) { o1 = e->nPDF417ECLevel; o2 = e->nPDF417Cols; }
    double cw, h;
    if (is2d(type)) {
        int rows = 1;
        cw = e->dNarrowBarWidth > 0 ? e->dNarrowBarWidth : 0;
        h = e->dBCHeight;
        if (cw <= 0 && (e->dBCWidth > 0 || h > 0)) {   /* modules from the code's width, else square from its height */
            BcMatrix t;
            if (bc_encode(symbologies[type], e->szString, o1, o2, o3, UNICODE_MODE, 1, 0, &t, 0, 0) != 0) return -1;
            cw = e->dBCWidth > 0 ? e->dBCWidth / t.cols : h / t.rows; rows = t.rows;
            bc_free(&t);
        }
        if (cw <= 0) cw = 0.5;
        if (h <= 0) h = e->dModuleHeight > 0 ? e->dModuleHeight * rows : 0;
    } else {
        cw = e->dNarrowBarWidth > 0 ? e->dNarrowBarWidth : 0;
        h = e->dBCHeight;
        if (cw <= 0) {
            BcMatrix t;
            if (bc_encode(symbologies[type], e->szString, o1, o2, o3, UNICODE_MODE, 1, 0, &t, 0, 0) != 0) return -1;
            cw = e->dBCWidth > 0 ? e->dBCWidth / t.cols : 0.254;
            bc_free(&t);
        }
    }
    if (bc_encode(symbologies[type], e->szString, o1, o2, o3, UNICODE_MODE, cw, h, m, 0, 0) != 0) return -1;
    if (e->nNegativePolarity == 1) bc_invert(m, e->dLeftBorderDis, e->dTopBorderDis);
    return 0;
}

double* BC_CreateBarcode(int* elementCount, EncodeData e)
{
    BcMatrix m;
    BcSegs s = { 0, 0, 0 };
    *elementCount = 0;
    if (encode(&e, &m) != 0) return 0;
    int mode = BC_OUTLINE, serpentine = e.bSerpentineHatchEnable || e.nFillType == 3 || e.nFillType == 4;
    double gap = e.dLineDistance > 0 ? e.dLineDistance : e.dBeamDiameter * (1 - e.dPercentageOverlap / 100);
    if (e.bDotMatrixBarCodeEnable) mode = BC_DOTS;
    else if (e.bHatchEnable || (!is2d(e.bcType) && e.nFillType > 0)) {
        int vertical = is2d(e.bcType) ? e.nHatchType == 1 : e.nFillType == 2 || e.nFillType == 4;
        mode = e.nFillType == 5 ? BC_CROSS : vertical ? BC_VLINES : BC_HLINES;
        if (!(gap > 0)) gap = m.cw > 0 ? m.cw / 2 : m.width / 100;
    }
    bc_geometry(&m, mode, gap, serpentine, &s);
    bc_free(&m);
    if (s.n == 0) { free(s.s); return 0; }    /* the caller hands back only a result with elements */
    double* d = (double*)malloc(sizeof(double) * 6 * s.n);
    double x = 0, y = 0;
    for (int i = 0; i < s.n; i++) {
        double* r = d + 6 * i;
        r[0] = 40; r[1] = s.s[i].x0 - x; r[2] = s.s[i].y0 - y;
        r[3] = 41; r[4] = s.s[i].x1 - s.s[i].x0; r[5] = s.s[i].y1 - s.s[i].y0;
        x = s.s[i].x1; y = s.s[i].y1;
    }
    *elementCount = 6 * s.n;
    free(s.s);
    return d;
}

void BC_ClearResults(double* data) { free(data); }

int BC_GetCodeWidth(double* width, EncodeData e)
{
    BcMatrix m;
    if (encode(&e, &m) != 0) return 0;
    *width = e.nNegativePolarity == 1 ? m.width - 2 * e.dLeftBorderDis : m.width;
    bc_free(&m);
    return 1;
}

int BC_GetCodeHeight(double* height, EncodeData e)
{
    BcMatrix m;
    if (encode(&e, &m) != 0) return 0;
    *height = e.nNegativePolarity == 1 ? m.height - 2 * e.dTopBorderDis : m.height;
    bc_free(&m);
    return 1;
}

/* The narrow bar (module) width that makes the code dBCWidth wide (dBCWidth leaves out a negative
 * code's border). */
int BC_GetNarrowBarWidth(double* width, EncodeData e)
{
    BcMatrix m;
    if (!(e.dBCWidth > 0)) return 0;
    e.dNarrowBarWidth = 0;
    e.nNegativePolarity = 0;
    if (encode(&e, &m) != 0) return 0;
    *width = m.cw;
    bc_free(&m);
    return 1;
}
