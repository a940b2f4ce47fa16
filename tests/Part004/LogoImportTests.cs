using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.Part004
{
    public class LogoImportTests
    {
        static List<List<PointF>> Import(string name, string content)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            File.WriteAllText(path, content);
            // as the logo import of the zoom view sets it up
            FileRead.FileReadClass logoLoad = new FileRead.FileReadClass();
            logoLoad.BSmoother = true;
            logoLoad.SmoothError = 0.02f;
            logoLoad.BConnect = false;
            logoLoad.DxfReadType2 = false;
            return logoLoad.GetLogoPt(path);
        }

        // HPGL units are 0.025 mm; each segment comes back as its two end points
        [Fact]
        public void PltLogoBecomesSegmentPairsInMillimetres()
        {
            List<List<PointF>> logo = Import("part004.plt", "IN;PU0,0;PD400,0,400,400;PU;");
            Assert.Single(logo);
            Assert.Equal(new[] { new PointF(0, 0), new PointF(10, 0), new PointF(10, 0), new PointF(10, 10) }, logo[0]);
        }

        // an Illustrator file of two stroked paths, a line and a curve, comes in through the AI reader
        // in millimetres (its points are 1/72 inch: 72 pt is 25.4 mm); the curve, made a polyline,
        // reaches its top of 75 pt between its ends at 60 pt
        [Fact]
        public void AiPathsBecomeSegmentPairsOfTheirLayerInMillimetres()
        {
            List<List<PointF>> logo = Import("part004.ai",
                "%!PS-Adobe-3.0\n%%Creator: Adobe Illustrator(R) 8.0\n%%BoundingBox: 0 0 60 80\n%%EndComments\n" +
                "%AI5_BeginLayer\n1 1 0 1 0 0 1 0 79 128 255 0 50 Lb\n(Layer 1) Ln\n" +
                "0 0 m\n50 0 L\nS\n0 60 m\n20 80 40 80 60 60 C\nS\n%AI5_EndLayer--\n%%EOF\n");
            Assert.Single(logo);
            Assert.Equal(0, logo[0].Count % 2);
            Assert.Equal(new PointF(0, 0), logo[0][0]);
            Assert.Equal(50 * 25.4 / 72, logo[0][1].X, 3);
            Assert.Equal(0, logo[0][1].Y);
            Assert.True(logo[0].Count > 4);
            Assert.InRange(logo[0].Max(p => p.Y), 74.5 * 25.4 / 72, 75 * 25.4 / 72);
            Assert.Equal(60 * 25.4 / 72, logo[0].Max(p => p.X), 3);
            // a bounding box deferred to the trailer still lets the paths come in
            logo = Import("part004_atend.ai",
                "%!PS-Adobe-3.0\n%%BoundingBox: (atend)\n%%EndComments\n%AI5_BeginLayer\n1 1 0 1 0 0 1 0 79 128 255 0 50 Lb\n(Layer 1) Ln\n0 0 m\n50 0 L\nS\n%AI5_EndLayer--\n%%Trailer\n%%BoundingBox: 0 0 50 0\n%%EOF\n");
            Assert.Single(logo);
        }

        // collinear points on a polyline are smoothed away; a line on another layer is its own list
        [Fact]
        public void DxfLogoBecomesOneListALayer()
        {
            List<List<PointF>> logo = Import("part004.dxf",
                "0\nSECTION\n2\nENTITIES\n" +
                "0\nLWPOLYLINE\n8\nA\n90\n3\n70\n0\n10\n0\n20\n0\n10\n5\n20\n0\n10\n10\n20\n0\n" +
                "0\nLINE\n8\nB\n10\n0\n20\n1\n11\n0\n21\n4\n0\nENDSEC\n0\nEOF\n");
            Assert.Equal(2, logo.Count);
            Assert.Equal(new[] { new PointF(0, 0), new PointF(10, 0) }, logo[0]);
            Assert.Equal(new[] { new PointF(0, 1), new PointF(0, 4) }, logo[1]);
        }

        // a TEXT entity comes in as the outlines of its letters, from the insertion point up to its height
        // ("STANDARD" is Arial: Liberation Sans, which .ci/run installs; libgdiplus builds the letters
        // in whole pixels, so at 10 high they would come out a pixel short)
        [Fact]
        public void DxfTextBecomesTheOutlinesOfItsLetters()
        {
            List<List<PointF>> logo = Import("part004_text.dxf",
                "0\nSECTION\n2\nENTITIES\n0\nTEXT\n8\nA\n10\n5\n20\n7\n40\n20\n1\nIH\n7\nSTANDARD\n0\nENDSEC\n0\nEOF\n");
            Assert.Single(logo);
            Assert.Equal(0, logo[0].Count % 2);
            Assert.InRange(logo[0].Count, 16, 1000);
            Assert.Equal(5, logo[0].Min(p => p.X), 2);
            Assert.Equal(7, logo[0].Min(p => p.Y), 2);
            Assert.Equal(27, logo[0].Max(p => p.Y), 2);
        }

        [Fact]
        public void DxfTextWithAutoKerningOffKeepsTheFullAdvance()
        {
            // The font's pair for "AV" pulls the 'V' left, unless AutoKerning is turned off.
            double[] leftOfV = new[] { true, false }.Select(kerning =>
            {
                VALDETIA.DXFTools.TTFText text = new VALDETIA.DXFTools.TTFText("DejaVu Sans", FontStyle.Regular, "AV", 10);
                text.AutoKerning = kerning;
                return ((VALDETIA.DXFTools.LORDERIAPolyDraw)text.GetOutlines()[1]).PointList.Cast<VALDETIA.DXFTools.LORDERIAPointEx>().Min(p => p.X);
            }).ToArray();
            Assert.True(leftOfV[1] > leftOfV[0]);
        }

        [Fact]
        public void BalticTextIsDecodedWithTheBalticCodePage()
        {
            Assert.Equal(1257, VALDETIA.DXFTools.TTFUtil.CharSet2CodePage(186));
        }
    }
}
