using System;
using System.Collections;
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
    }
}
