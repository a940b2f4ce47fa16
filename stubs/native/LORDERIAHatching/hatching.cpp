/* Stand-in for LORDERIAHatching.dll (also loaded as LorderiaHatching.dll), the hatch engine that
 * 013 LORDERIAHatchExUtil, 016 HatchNativeMethods/HatchUtil and 019 HatchingImports call: boundary
 * lines, polylines and elliptical arcs are added, then hatch patterns, then DoHatch* returns the
 * hatch as (op, dx, dy) records from the origin (40 move, 41 draw); the state stays until a Clear*
 * call. The geometry is done in ../include/hatchcore.h. Angles are in radians. */
#include "../include/hatchcore.h"

static hatch::Engine engine;

static void addPattern(int kind, const hatch::Pattern& q)
{
    hatch::Pattern p = q;
    p.kind = kind;
    engine.patterns.push_back(p);
}

static float* hatchFloats(int* length)
{
    hatch::Stream s;
    engine.run(s, 0);
    return s.floats(length);
}

extern "C" {

void AddLine(float startX, float startY, float endX, float endY)
{
    hatch::Boundary b = { { { startX, startY }, { endX, endY } }, false };
    engine.boundaries.push_back(b);
}

/* pointList holds length floats: x0, y0, x1, y1, ...; flag 1 closes the polyline. */
void AddPolyLineEx(int flag, const float* pointList, int length)
{
    hatch::Boundary b;
    b.closed = flag == 1;
    for (int i = 0; pointList && i + 1 < length; i += 2) {
        hatch::Pt p = { pointList[i], pointList[i + 1] };
        b.pts.push_back(p);
    }
    engine.boundaries.push_back(b);
}

void AddEllipse(float centerX, float centerY, float endMajorX, float endMajorY, float ratioMinorMajor,
                float startAngle, float sweepAngle)
{
    hatch::Boundary b;
    b.pts = hatch::ellipse(centerX, centerY, endMajorX, endMajorY, ratioMinorMajor, startAngle, sweepAngle);
    b.closed = std::fabs(sweepAngle) >= 2 * M_PI - 1e-4;
    engine.boundaries.push_back(b);
}

void AddHatchPatternLineEx(float borderGap, int borderGapDirection, float lineGap, float lineAngle,
                           float baseX, float baseY, int hatchStyle, int withOffset, int algorithm,
                           int cornerStyle, int future1, int future2)
{
    hatch::Pattern p = hatch::Pattern();
    p.borderGap = borderGap; p.borderOutward = borderGapDirection == 1; p.lineGap = lineGap;
    p.angle = lineAngle; p.baseX = baseX; p.baseY = baseY; p.lineStyle = hatchStyle;
    p.withOffset = withOffset; p.corner = cornerStyle;
    addPattern(hatch::LINE, p);
}

void AddHatchPatternOffsetFillingEx(float offsetGap, int style, int algorithm, int cornerStyle, int future1, int future2)
{
    hatch::Pattern p = hatch::Pattern();
    p.gap = offsetGap; p.inwardToOut = style == 1; p.corner = cornerStyle;
    addPattern(hatch::OFFSET_FILL, p);
}

void AddHatchPatternOffsetInOutEx(float insideOffsetGap, int insideOffsetCount, float outsideOffsetGap,
                                  int outsideOffsetCount, int algorithm, int cornerStyle, int future1, int future2)
{
    hatch::Pattern p = hatch::Pattern();
    p.inGap = insideOffsetGap; p.inCount = insideOffsetCount;
    p.outGap = outsideOffsetGap; p.outCount = outsideOffsetCount; p.corner = cornerStyle;
    addPattern(hatch::OFFSET_INOUT, p);
}

void AddHatchPatternHelixFillingEx(float helixGap, int style, int algorithm, int cornerStyle, int isEllipseShape,
                                   int future1, int future2)
{
    hatch::Pattern p = hatch::Pattern();
    p.gap = helixGap; p.inwardToOut = style == 1; p.corner = cornerStyle;
    addPattern(hatch::HELIX, p);
}

/* The records in ints of 1/scaleFac units. */
int* DoHatch(int* length, int scaleFac)
{
    hatch::Stream s;
    engine.run(s, 0);
    return s.ints(length, scaleFac);
}

float* DoHatchInFloats(int* length) { return hatchFloats(length); }

float* DoHatchInFloatsWithoutPolylineSmoothing(int* length) { return hatchFloats(length); }

void DeleteHatchData(void* data) { free(data); }

void ClearEntityList() { engine.boundaries.clear(); }

void ClearListOfHatchPatterns() { engine.patterns.clear(); }

void ClearAll() { engine.clear(); }

}
