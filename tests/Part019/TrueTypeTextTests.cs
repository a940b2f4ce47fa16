using System.Collections;
using System.Drawing;
using System.Linq;
using LORDERIA.ObjectLibrary;
using LORDERIA.TTF;
using Xunit;

namespace Tests.Part019
{
    public class TrueTypeTextTests
    {
        [Fact]
        public void EveryContourOfAGlyphStartsWhereItsOutlineSays()
        {
            // 'i' has two contours (dot and stem); each one starts with a POINT record and stays
            // inside the glyph's box.
            ArrayList outlines = new TTFText("DejaVu Sans", FontStyle.Regular, "i", 10).GetOutlines();

            LORDERIAPointEx[] points = ((LORDERIAPolyDraw)outlines[0]).PointList.Cast<LORDERIAPointEx>().ToArray();
            Assert.Equal(2, points.Count(p => p.PointType == EN_PointType.POINT));
            Assert.All(points, p => Assert.InRange(p.Y, -0.5, 12));
        }

        [Fact]
        public void TextWithAutoKerningOffKeepsTheFullAdvance()
        {
            // The font's pair for "AV" pulls the 'V' left, unless AutoKerning is turned off.
            double[] leftOfV = new[] { true, false }.Select(kerning =>
            {
                TTFText text = new TTFText("DejaVu Sans", FontStyle.Regular, "AV", 10);
                text.AutoKerning = kerning;
                return ((LORDERIAPolyDraw)text.GetOutlines()[1]).PointList.Cast<LORDERIAPointEx>().Min(p => p.X);
            }).ToArray();
            Assert.True(leftOfV[1] > leftOfV[0]);
        }

        [Fact]
        public void WritersTakeTheTopOfAnMAsTheFirstGlyphsOrigin()
        {
            // 'M' stands on the baseline, so the y of its glyph origin is the whole height asked for.
            Font font = new Font("DejaVu Sans", 100);
            ArrayList polys = new ArrayList();
            LORDERIAPointEx corner;
            double start, originY;
            new LORDERIA.Writer.CMD.CMDWriter().ExplodeTtfString("M", font, 10, 0, ref polys, out corner, out start, out originY);
            Assert.InRange(originY, 9.5, 10.0);
            new LORDERIA.Writer.LOGO.LOGOWriter().ExplodeTtfString("M", font, 10, 0, ref polys, out corner, out start, out originY);
            Assert.InRange(originY, 9.5, 10.0);
            new LORDERIA.Writer.DIG.DIGWriter().ExplodeTtfString("M", font, 10, 0, ref polys, out corner, out start, out originY);
            Assert.InRange(originY, 9.5, 10.0);
            new LORDERIA.Writer.GCODE.GCODEWriter().ExplodeTtfString("M", font, 10, 0, ref polys, out corner, out start, out originY);
            Assert.InRange(originY, 9.5, 10.0);
            new LORDERIA.Writer.LOGOInt.LOGOWriterInt().ExplodeTtfString("M", font, 10, 0, ref polys, out corner, out start, out originY);
            Assert.InRange(originY, 9.5, 10.0);
        }
    }
}
