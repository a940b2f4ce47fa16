using System;
using System.Collections;
using System.Linq;
using LORDERIA.Hatching;
using LORDERIA.ObjectLibrary;
using Xunit;

namespace Tests.Part019
{
    public class HatchingTests
    {
        // A vertical segment with bulge ±0.5 (a 106° arc, radius 1.25) bulges to the right going up
        // with a positive bulge and going down with a negative one: centre (-0.75, 1), the arc
        // running counterclockwise from 307° to 53°.
        [Theory]
        [InlineData(0, 2, 0.5)]
        [InlineData(2, 0, -0.5)]
        public void AVerticalBulgedSegmentBecomesItsMinorArc(double y1, double y2, double bulge)
        {
            LORDERIAPointEx start = new LORDERIAPointEx(0, y1);
            start.Buldge = bulge;
            LORDERIAArc arc = new Hatch(new ArrayList(), new HatchPatternList()).CreateArc(start, new LORDERIAPointEx(0, y2));
            Assert.Equal(-0.75, arc.CenterPoint.X, 6);
            Assert.Equal(1, arc.CenterPoint.Y, 6);
            Assert.Equal(2 * Math.PI - Math.Atan2(1, 0.75), arc.StartParam, 6);
            Assert.Equal(Math.Atan2(1, 0.75), arc.EndParam, 6);
        }

        // An offset pattern offsets the whole outline, a 10 square, by 0.1 outward
        [Fact]
        public void AnOffsetPatternGivesTheOutlineOffset()
        {
            LORDERIAPolyLine square = new LORDERIAPolyLine();
            square.Flag = 1;
            foreach (double[] p in new[] { new double[] { 0, 0 }, new double[] { 10, 0 }, new double[] { 10, 10 }, new double[] { 0, 10 } })
            {
                LORDERIAVertex vertex = new LORDERIAVertex(p[0], p[1]);
                square.AddVertex(ref vertex);
            }
            HatchPatternList patterns = new HatchPatternList();
            patterns.PatternList.Add(new HatchPatternOffset());
            LORDERIAPolyLine offset = Assert.IsType<LORDERIAPolyLine>(Assert.Single(new Hatch(new ArrayList { square }, patterns).FillAll()));
            LORDERIAPointEx[] points = offset.VerticesAray.Cast<LORDERIAVertex>().Select(v => v.Vertex).ToArray();
            Assert.Equal(new double[] { -0.1, -0.1, 10.1, 10.1 },
                new[] { points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y) }.Select(v => Math.Round(v, 6)));
        }
    }
}
