using System;
using System.Collections;
using System.Runtime.InteropServices;
using LORDERIA.ObjectLibrary;
using LORDERIA.TTF.TTFDataStructures;

namespace LORDERIA.TTF
{
    /// <summary>
    /// The outline of one character of the font selected into a device context, read with
    /// GetGlyphOutline (GGO_NATIVE) and scaled so that the height of 'A' is the given height,
    /// as TTFText does for a whole string.
    /// </summary>
    public class TTFChar
    {
        IntPtr hdc;
        int charIndex;
        double height;
        LORDERIAPolyDraw outline;
        Boundary tightBoundary;
        Boundary looseBoundary;

        public TTFChar(IntPtr hdc, int charIndex, double height)
        {
            this.hdc = hdc;
            this.charIndex = charIndex;
            this.height = height;
        }

        public int CharIndex
        {
            get { return charIndex; }
        }

        /// <summary>
        /// Reads the glyph: a POINT starts each contour, line records give LINETO points, spline
        /// records OFFCURVE_QSPLINETO points, the last of them ONCURVE_QSPLINETO.
        /// </summary>
        public void Load()
        {
            GLYPHMETRICS gm;
            MAT2 mat = new MAT2();
            mat.eM11.val = 1;
            mat.eM22.val = 1;
            TTFUtil.GetGlyphOutline(hdc, 'A', TTFUtil.GGO_NATIVE, out gm, 0, IntPtr.Zero, ref mat);
            double scaleFactor = gm.gmptGlyphOrigin.y.fract != 0 ? height / gm.gmptGlyphOrigin.y.fract : height / 2048;

            int bufferSize = (int)TTFUtil.GetGlyphOutline(hdc, (uint)charIndex, TTFUtil.GGO_NATIVE, out gm, 0, IntPtr.Zero, ref mat);
            ArrayList points = new ArrayList();
            if (bufferSize > 0 && bufferSize != -1)
            {
                IntPtr ptr = Marshal.AllocHGlobal(bufferSize);
                try
                {
                    TTFUtil.GetGlyphOutline(hdc, (uint)charIndex, TTFUtil.GGO_NATIVE, out gm, (uint)bufferSize, ptr, ref mat);
                    int ph_size = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
                    int pch_size = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
                    int point_size = Marshal.SizeOf(typeof(POINTFX));
                    int j = 0;
                    while (j < bufferSize)
                    {
                        TTPOLYGONHEADER polyheader = (TTPOLYGONHEADER)Marshal.PtrToStructure(new IntPtr(ptr.ToInt64() + j), typeof(TTPOLYGONHEADER));
                        points.Add(new LORDERIAPointEx(polyheader.pfxStart.x.val * scaleFactor, polyheader.pfxStart.y.val * scaleFactor) { PointType = EN_PointType.POINT });
                        int end = j + polyheader.cb;
                        j += ph_size;
                        while (j < end)
                        {
                            TTPOLYCURVEHEADER curve = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(new IntPtr(ptr.ToInt64() + j), typeof(TTPOLYCURVEHEADER));
                            j += pch_size;
                            for (int u = 0; u < curve.cpfx; u++)
                            {
                                POINTFX fx = (POINTFX)Marshal.PtrToStructure(new IntPtr(ptr.ToInt64() + j), typeof(POINTFX));
                                points.Add(new LORDERIAPointEx(fx.x.val * scaleFactor, fx.y.val * scaleFactor)
                                    { PointType = curve.wType == (short)GLYPH_CURVETYPES.TT_PRIM_LINE ? EN_PointType.LINETO : EN_PointType.OFFCURVE_QSPLINETO });
                                j += point_size;
                            }
                            if (curve.wType == (short)GLYPH_CURVETYPES.TT_PRIM_QSPLINE)
                                ((LORDERIAPointEx)points[points.Count - 1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
                        }
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
            outline = new LORDERIAPolyDraw();
            outline.PointList = points;

            // loose box: the advance by the cell from the origin height down by the black box;
            // tight box: from the glyph origin to the black box's right edge
            looseBoundary = new Boundary(0, (gm.gmptGlyphOrigin.y.fract - gm.gmBlackBoxY) * scaleFactor,
                gm.gmCellIncX * scaleFactor, gm.gmptGlyphOrigin.y.fract * scaleFactor);
            tightBoundary = new Boundary(gm.gmptGlyphOrigin.x.fract * scaleFactor, looseBoundary.ymin,
                (gm.gmptGlyphOrigin.x.fract + gm.gmBlackBoxX) * scaleFactor, looseBoundary.ymax);
        }

        public LORDERIAEntity GetOutline()
        {
            return outline;
        }

        public Boundary GetTightBoundingBox()
        {
            return tightBoundary;
        }

        public Boundary GetLooseBoundingBox()
        {
            return looseBoundary;
        }
    }
}
