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
    }
}
