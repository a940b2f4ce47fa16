/*
 * Feeds a fixed 21 by 21 QR code to BarcodeGenerator and turns its flat output into line segments.
 * The tests then check three modes: module outlines, horizontal hatching, and negative polarity
 * with borders.
 */
using System;
using System.Collections.Generic;
using Dradefen.Barcodes;
using Xunit;

namespace Tests.Part009
{
    public class BarcodeGeneratorTests
    {
        /// <summary>
        /// Init runs first so that fields the tests leave alone keep their defaults; the tests then
        /// change only the fields they check.
        /// </summary>
        static EncodeData QrCode()
        {
            EncodeData data = new EncodeData();
            data.Init();
            data.bcType = eBarcodeType.BCD_QRCODE;
            data.szString = "HELLO123";
            data.nQRMask = eQRMask.QRMSK_DEFAULT;
            data.nFillType = 0;
            data.dBCHeight = 21;   // a 21 x 21 symbol: modules of 1
            return data;
        }

        /// <summary>The engine's marks as segments, from its (attribute, dx, dy) triples.</summary>
        static List<double[]> Marks(EncodeData data, out double width, out double height)
        {
            BarcodeGenerator generator = new BarcodeGenerator();
            generator.Initialize(data, eBarcodeUnits.BCD_METRIC, new string[0]);
            double[] elements = new double[0];
            int count = 0;
            width = height = 0;
            // GetBarcodeData fills the array, sets count and gives the symbol's size; a false
            // return fails the test.
            Assert.True(generator.GetBarcodeData(ref elements, ref count, ref width, ref height));
            List<double[]> marks = new List<double[]>();
            double x = 0, y = 0;
            // The output is read as (attribute, dx, dy) triples, and i + 2 < count skips a
            // trailing incomplete one. Every triple moves the position, but only attribute 41 adds
            // a segment. For example, (41,1,0) then (0,0,1) gives the segment (0,0)-(1,0) and
            // leaves the position at (1,1).
            for (int i = 0; i + 2 < count; i += 3)
            {
                if (elements[i] == 41)
                    marks.Add(new[] { x, y, x + elements[i + 1], y + elements[i + 2] });
                x += elements[i + 1];
                y += elements[i + 2];
            }
            return marks;
        }

        [Fact]
        public void QrCodeMarksTheOutlineOfEveryDarkModule()
        {
            double width, height;
            List<double[]> marks = Marks(QrCode(), out width, out height);

            // The third argument compares to 6 decimal places.
            Assert.Equal(21, width, 6);
            Assert.Equal(21, height, 6);
            // four unit edges a module; the top left finder pattern starts at the top left corner
            Assert.Equal(0, marks.Count % 4);
            // The absolute x and y steps of each segment sum to 1, one module's length.
            Assert.All(marks, m => Assert.Equal(1, Math.Abs(m[2] - m[0]) + Math.Abs(m[3] - m[1]), 6));
            // The corner is found at y = 21, so the top of the symbol has the largest y.
            Assert.Contains(marks, m => Math.Abs(m[0]) < 1e-6 && Math.Abs(m[1] - 21) < 1e-6);
        }

        [Fact]
        public void HatchedQrCodeIsFilledWithHorizontalLinesInsideTheCode()
        {
            EncodeData data = QrCode();
            data.bHatchEnable = 1;
            data.dLineDistance = 0.25;
            double width, height;
            List<double[]> marks = Marks(data, out width, out height);

            Assert.NotEmpty(marks);
            Assert.All(marks, m =>
            {
                // Both ends share y, so each hatch line is horizontal, and both ends stay inside
                // the 21 by 21 square.
                Assert.Equal(m[1], m[3], 6);
                Assert.InRange(m[1], 0, 21);
                Assert.InRange(Math.Min(m[0], m[2]), 0, 21);
                Assert.InRange(Math.Max(m[0], m[2]), 0, 21);
            });
            // four lines through each row of modules that holds a dark one
            int lines = new HashSet<double>(marks.ConvertAll(m => Math.Round(m[1], 6))).Count;
            Assert.Equal(0, lines % 4);
            Assert.InRange(lines, 4 * 18, 4 * 21);
        }

        [Fact]
        public void NegativeCodeSizeLeavesItsBorderToTheCaller()
        {
            EncodeData data = QrCode();
            data.nNegativePolarity = 1;
            data.dLeftBorderDis = 2;
            data.dTopBorderDis = 2;
            double width, height;
            List<double[]> marks = Marks(data, out width, out height);

            // The reported width stays 21, while the marks reach 21 + 2 + 2 = 25, so the 2-unit
            // borders are outside the size given back.
            Assert.Equal(21, width, 6);
            // the light modules and the border are marked: the border's outer corner is at (0, 25)
            Assert.Contains(marks, m => Math.Abs(m[0]) < 1e-6 && Math.Abs(m[1] - 25) < 1e-6);
        }
    }
}
