/*
 * Exercises the shape framework through small scenarios: a layered document and a barcode written
 * to a binary stream and read back, hit-testing of lines and arcs, text and QR layout, hatch
 * generation and merging of hatch record streams, exploding shapes into segments, joining
 * near-touching ends, HPGL output, marking-program generation from layer parameters, overlap
 * removal by beam width, and ellipse-to-NURBS conversion. The two static helpers build every
 * polyline and line through ShapeFactory, so these shapes carry whatever the factory attaches to
 * them. Calls keep a fixed order in two places: a hatch pattern goes to SetHatchPara before each
 * GetHatchData call, and the marking program is written between Gen_Main and End_Main before
 * SaveToFile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using HatchAlgorithms = CalvaLio.Hatch.HatchAlgorithms;
using GlobalManager;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Algorithms;
using Lorderia.Framework.Barcode;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using Xunit;

namespace Tests.Part016
{
    public class LorderiaFrameworkTests
    {
        /// <summary>
        /// Builds a polyline from a flat list of x, y pairs, each vertex at z 0; for example (0, 0,
        /// 10, 0, 10, 5) gives the vertices (0,0), (10,0), (10,5). The values must come in pairs,
        /// since each step reads xy[i + 1].
        /// </summary>
        static LorderiaPolyline Polyline(bool closed, params float[] xy)
        {
            // The factory returns the base shape type, so the cast relies on the Polyline type
            // producing a LorderiaPolyline.
            LorderiaPolyline polyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
            for (int i = 0; i < xy.Length; i += 2)
            {
                polyline.Vertices.Add(new LorderiaPoint(xy[i], xy[i + 1], 0f));
            }
            polyline.Closed = closed;
            return polyline;
        }

        /// <summary>
        /// Builds a two-point line at z 0, also through the factory.
        /// </summary>
        static LorderiaLine Line(float x1, float y1, float x2, float y2)
        {
            LorderiaLine line = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
            line.StartPoint = new LorderiaPoint(x1, y1, 0f);
            line.EndPoint = new LorderiaPoint(x2, y2, 0f);
            return line;
        }

        /// <summary>
        /// One layer holding a line, an arc, a closed polyline and a text goes through Serialize
        /// and Deserialize on a single memory stream, and each shape read back is checked for type,
        /// order and key values.
        /// </summary>
        [Fact]
        public void DocumentWithLineArcPolylineAndTextIsSavedAndLoadedBack()
        {
            ShapeDocument document = new ShapeDocument();
            LorderiaLayer layer = new LorderiaLayer();
            layer.LayerName = "L1";
            LorderiaEllipticalArc arc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            arc.CenterPoint = new LorderiaPoint(5f, 6f, 0f);
            arc.MajorLength = 3f;
            arc.RatioMinorMajor = 1f;
            arc.StartAngle = 0.5f;
            arc.SweepAngle = 2f;
            LorderiaText text = new LorderiaText();
            text.Text = "AB12";
            layer.AddShapes(new LorderiaShape[] { Line(1, 2, 3, 4), arc, Polyline(true, 0, 0, 10, 0, 10, 5), text });
            document.AddToList(ref layer);

            MemoryStream stream = new MemoryStream();
            document.Serialize(new BinaryWriter(stream));
            // The stream is rewound, or the reader would start at the end of what was written.
            stream.Position = 0;
            ShapeDocument loaded = new ShapeDocument();
            loaded.Deserialize(new BinaryReader(stream));

            // Reading must stop exactly where writing stopped: a field written but not read would
            // leave the position short of the length, and one read but not written would hit the
            // end of the stream.
            Assert.Equal(stream.Length, stream.Position);
            LorderiaLayer loadedLayer = Assert.Single(loaded.LayerList);
            Assert.Equal("L1", loadedLayer.LayerName);
            IList<LorderiaShape> shapes = loadedLayer.ShapeList;
            // Shapes come back in the order they were added: line, arc, polyline, text.
            Assert.Equal(4, shapes.Count);
            LorderiaLine line = Assert.IsType<LorderiaLine>(shapes[0]);
            Assert.Equal(new float[] { 1, 2, 3, 4 }, new[] { line.StartPoint.X, line.StartPoint.Y, line.EndPoint.X, line.EndPoint.Y });
            LorderiaEllipticalArc loadedArc = Assert.IsType<LorderiaEllipticalArc>(shapes[1]);
            Assert.Equal(new float[] { 5, 6, 3, 0.5f, 2 }, new[] { loadedArc.CenterPoint.X, loadedArc.CenterPoint.Y, loadedArc.MajorLength, loadedArc.StartAngle, loadedArc.SweepAngle });
            // A copy through the formatter keeps the sweep and direction too.
            arc.Direction = EN_EllipseDirection.CW;
            // This copies the in-memory arc, not the loaded one, so Direction, set only after the
            // save, is checked through CloneObject alone.
            LorderiaEllipticalArc copied = (LorderiaEllipticalArc)arc.CloneObject();
            Assert.Equal(2f, copied.SweepAngle);
            Assert.Equal(EN_EllipseDirection.CW, copied.Direction);
            LorderiaPolyline polyline = Assert.IsType<LorderiaPolyline>(shapes[2]);
            Assert.True(polyline.Closed);
            // The X values of the vertices (0,0), (10,0), (10,5), in order.
            Assert.Equal(new float[] { 0, 10, 10 }, polyline.Vertices.Select(p => p.X));
            Assert.Equal("AB12", Assert.IsType<LorderiaText>(shapes[3]).Text);
            // a loaded line is edited through its manipulator again
            line.Move(1f, 1f);
            // The loaded start (1, 2) moved by (1, 1) lands at (2, 3); only X is checked.
            Assert.Equal(2f, line.StartPoint.X);
        }

        /// <summary>
        /// A segment from (0.1, 0.1) to (0.7, 0.3) has slope 1/3; hit-testing is checked on an end,
        /// an inner point, a point beside it and a point on its extension.
        /// </summary>
        [Fact]
        public void PointsOnALineOrCircularArcAreOnItAndPointsBesideOrBeyondItAreNot()
        {
            LorderiaLine line = Line(0.1f, 0.1f, 0.7f, 0.3f);
            Assert.True(line.IsPointOnTheShape(new LorderiaPoint(0.1f, 0.1f, 0f)));
            // At x 0.4 the line's y is 0.1 + 0.3 / 3 = 0.2, so this point lies on it.
            Assert.True(line.IsPointOnTheShape(new LorderiaPoint(0.4f, 0.2f, 0f)));
            // Same x, 0.1 above the line.
            Assert.False(line.IsPointOnTheShape(new LorderiaPoint(0.4f, 0.3f, 0f)));
            // At x -0.2 the extended line gives y 0.1 - 0.3 / 3 = 0, so this point is on the
            // infinite line but before the start, and only the segment's bounds reject it.
            Assert.False(line.IsPointOnTheShape(new LorderiaPoint(-0.2f, 0f, 0f)));
            // A polyline counts its first vertex as on the shape.
            Assert.True(Polyline(false, 0.1f, 0.1f, 0.7f, 0.3f, 1f, 1f).IsPointOnTheShape(new LorderiaPoint(0.1f, 0.1f, 0f)));

            LorderiaEllipticalArc arc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            // The arc made by the factory is given the circular-arc manipulator, so the hit tests
            // below go through that manipulator.
            arc.Manipulator = ShapeFactory.GetManipulator(Lorderia.Framework.Shapes.Manipulator.LorderiaManipulatorType.CircularArc);
            arc.CenterPoint = new LorderiaPoint(5f, 6f, 0f);
            arc.MajorLength = 3f;
            arc.RatioMinorMajor = 1f;
            arc.StartAngle = 0f;
            arc.SweepAngle = 1.5f;
            // Angle 0.3 on radius 3 about (5, 6) falls inside the sweep from 0 to 1.5.
            Assert.True(arc.IsPointOnTheShape(new LorderiaPoint(5f + 3f * (float)Math.Cos(0.3), 6f + 3f * (float)Math.Sin(0.3), 0f)));
            // Same x but y 6.5, inside the circle and so off the arc.
            Assert.False(arc.IsPointOnTheShape(new LorderiaPoint(5f + 3f * (float)Math.Cos(0.3), 6.5f, 0f)));
            // Angle -0.3 lies on the full circle but outside the sweep from 0 to 1.5, so the
            // angular range is what rejects it.
            Assert.False(arc.IsPointOnTheShape(new LorderiaPoint(5f + 3f * (float)Math.Cos(0.3), 6f - 3f * (float)Math.Sin(0.3), 0f)));
        }

        [Fact]
        public void TextIsLaidOutWithItsOptionsAndABoxTextWithItsCharacters()
        {
            LorderiaSimpleText text = new LorderiaSimpleText();
            text.TextString = "L";
            text.TextHeight = 5f;
            // A copy is kept so the comparison below does not depend on whether GetLoadedData
            // hands back a shared array.
            int[] forward = (int[])text.GetLoadedData().Clone();
            text.CharacterBackward = true;
            // Setting CharacterBackward must change the laid-out data of the single character.
            Assert.NotEqual(forward, text.GetLoadedData());

            LorderiaText box = new LorderiaText();
            box.Text = "AB";
            // A box text of two characters yields non-empty layout data.
            Assert.NotEmpty(box.GetLoadedData());
        }

        [Fact]
        public void BarcodeWithoutLocationIsLoadedBackWithItsSettings()
        {
            LorderiaBarcode barcode = new LorderiaBarcode();
            barcode.BarcodeSettings = new QRCodeSettings { HatchPattern = new DotBarcodeHatchPattern() };
            // Location is null so that saving and loading a barcode without a location is
            // exercised.
            barcode.Location = null;
            MemoryStream stream = new MemoryStream();
            // The same second argument, 1f, is given to Serialize and to Deserialize.
            barcode.Serialize(new BinaryWriter(stream), 1f);
            stream.Position = 0;
            LorderiaBarcode loaded = new LorderiaBarcode();
            loaded.Deserialize(new BinaryReader(stream), 1f);

            // As with the document, the reader must consume exactly the bytes written.
            Assert.Equal(stream.Length, stream.Position);
            // Both the settings subtype and its hatch pattern subtype come back, not just their
            // base types.
            Assert.IsType<DotBarcodeHatchPattern>(Assert.IsType<QRCodeSettings>(loaded.BarcodeSettings).HatchPattern);

            // A QR code is made from its own text and height, which stay as they were given.
            QRCodeSettings qrCode = new QRCodeSettings();
            qrCode.HatchPattern = new LineBarcodeHatchPattern();
            qrCode.Text = "HELLO";
            qrCode.Height = 5f;
            // Making the data must leave the settings' own Text and Height as given, as checked
            // next.
            Assert.NotEmpty(qrCode.GetBarcodeData().FilledData);
            Assert.Equal("HELLO", qrCode.Text);
            Assert.Equal(5f, qrCode.Height);
        }

        [Fact]
        public void ClosedPolylineHatchedWithTheManagedAlgorithmGivesLinesInsideIt()
        {
            // Spacing 1 at angle 0 gives horizontal lines one unit apart across the 10 by 5
            // rectangle below.
            HatchPatternLine pattern = new HatchPatternLine();
            pattern.Spacing = 1f;
            pattern.Angle = 0f;
            pattern.LineStyle = HatchLineStyle.Unidirectional;
            // GetHatchData reads the parameters set here, so the pattern is passed in first.
            HatchAlgorithms.SetHatchPara(pattern);
            // the outline as its edges, each a start and end point
            List<PointF> outline = new List<PointF> { new PointF(0, 0), new PointF(10, 0), new PointF(10, 0), new PointF(10, 5),
                new PointF(10, 5), new PointF(0, 5), new PointF(0, 5), new PointF(0, 0) };

            // The result is a flat list of points, two per hatch line.
            List<PointF> hatch = HatchAlgorithms.GetHatchData(outline);

            // With spacing 1 over a height of 5, at least four lines, eight points, are expected.
            Assert.True(hatch.Count >= 8, "expected several hatch lines, got " + hatch.Count + " points");
            Assert.Equal(0, hatch.Count % 2);
            // Every end must fall within the rectangle, allowing 0.001 for rounding.
            Assert.All(hatch, p => Assert.True(p.X >= -1e-3 && p.X <= 10.001 && p.Y >= -1e-3 && p.Y <= 5.001, p.ToString()));
            for (int i = 0; i < hatch.Count; i += 2)
            {
                // horizontal lines across the whole width
                Assert.Equal(hatch[i].Y, hatch[i + 1].Y, 3);
                // Abs lets each line run either way; only its length of 10 matters.
                Assert.Equal(10f, Math.Abs(hatch[i + 1].X - hatch[i].X), 2);
            }

            // evenly spaced lines kept 3 from the edges leave nothing of a part 5 high
            pattern.UniformLine = true;
            // 3 from the bottom is y 3 and 3 from the top is y 2, so no line fits between them.
            pattern.BorderGap = 3f;
            // The pattern changed, so it is passed in again before the next GetHatchData.
            HatchAlgorithms.SetHatchPara(pattern);
            Assert.Empty(HatchAlgorithms.GetHatchData(outline));
        }

        [Fact]
        public void HatchStreamsOfTwoPatternsAreJoinedWithTheirLinesUnchanged()
        {
            // Each stream is relative records from the origin: 40 moves, 41 draws.
            float[] first = { 40, 0, 0, 41, 10, 40, 41, 5, 0 };
            float[] second = { 40, 1, 1, 41, 2, 0 };

            // The merged stream decoded below must keep every draw of both inputs at its original
            // place.
            float[] joined = HatchUtil.MergeHatchData(new List<float[]> { first, second });

            List<float> lines = new List<float>();
            float x = 0, y = 0;
            // Each record is three floats, a code then dx and dy; the pen advances for moves and
            // draws alike, and only draws (41) are collected as segments.
            for (int i = 0; i < joined.Length; i += 3)
            {
                if (joined[i] == 41)
                {
                    lines.AddRange(new[] { x, y, x + joined[i + 1], y + joined[i + 2] });
                }
                x += joined[i + 1];
                y += joined[i + 2];
            }
            // The first stream draws (0,0)-(10,40) and (10,40)-(15,40). The second opens with a
            // move to (1,1) from its own origin, so after merging its moves must carry the pen
            // from (15,40) back to (1,1), a total step of (-14,-39), for its draw (1,1)-(3,1) to
            // come out unchanged.
            Assert.Equal(new float[] { 0, 0, 10, 40, 10, 40, 15, 40, 1, 1, 3, 1 }, lines);

            // A 3D pattern kept 3 from the top of a box 10 high, its outline given as polyline or
            // as lines, stops at 7; the plain pattern after it still hatches the whole box.
            HatchPattern[] patterns = { new HatchPatternLine { Spacing = 1, Mark3DStyle = true, FillTimes = 1, FirstLineOffset = 3 }, new HatchPatternLine { Spacing = 1 } };
            // The same 10 by 10 box is given once as one closed polyline and once as four lines.
            foreach (LorderiaShape[] box in new[] { new LorderiaShape[] { Polyline(true, 0, 0, 10, 0, 10, 10, 0, 10) },
                new LorderiaShape[] { Line(0, 0, 10, 0), Line(10, 0, 10, 10), Line(10, 10, 0, 10), Line(0, 10, 0, 0) } })
            {
                for (int count = 1; count <= 2; count++)
                {
                    // Count 1 hatches with the first pattern alone, count 2 with both.
                    joined = HatchUtil.GetHatchedData(box, patterns.Take(count));
                    y = 0;
                    float top = 0;
                    // Y is summed over every record, moves included, to find the highest point
                    // reached; a negative code ends the scan.
                    for (int i = 0; i < joined.Length && joined[i] >= 0; i += 3)
                    {
                        y += joined[i + 2];
                        top = Math.Max(top, y);
                    }
                    // With the first pattern alone the top is 10 - 3 = 7; adding the plain pattern
                    // reaches 10.
                    Assert.Equal(count == 1 ? 7f : 10f, top, 3);
                }
            }
        }

        [Fact]
        public void ExplodingAGroupGivesTheLinesOfItsShapes()
        {
            LorderiaGroup group = new LorderiaGroup();
            group.AddShapes(new LorderiaShape[] { Line(0, 0, 1, 0), Polyline(false, 0, 1, 1, 1, 1, 2) });

            ShapeExplodeResult result = ShapeExploder.ExplodeShapes(group, ExplodeOption.Lines, false, 0.01f);

            // The group itself is reported among the exploded shapes.
            Assert.Contains(group, result.ExplodedShapes);
            // the line, and each segment of the polyline as a two-point polyline
            Assert.Equal(3, result.ResultShapes.Count);
            Assert.IsType<LorderiaLine>(result.ResultShapes[0]);
            Assert.All(result.ResultShapes.Skip(1), s => Assert.Equal(2, ((LorderiaPolyline)s).Vertices.Count));
            // The polyline's second segment runs from (1,1) to (1,2), so its end Y is 2.
            Assert.Equal(2f, ((LorderiaPolyline)result.ResultShapes[2]).Vertices[1].Y);

            // A group read back, as a saved document is, keeps its shapes.
            DrataTix.HM_Group saved = new DrataTix.HM_Group(null);
            saved.AddShapes(new LorderiaShape[] { Polyline(false, 0, 1, 1, 1, 1, 2) });
            LorderiaGroup loaded = (LorderiaGroup)saved.CloneObject();
            // Its one polyline of three vertices explodes into 2 segments.
            Assert.Equal(2, ShapeExploder.ExplodeShapes(loaded, ExplodeOption.Lines, false, 0.01f).ResultShapes.Count);

            // The segments keep the height of the polyline's vertices.
            LorderiaPolyline raised = Polyline(false, 0, 0, 1, 0, 1, 1);
            // The helper puts every vertex at z 0, so z is raised to 3 afterwards.
            raised.Vertices.ForEach(p => p.Z = 3f);
            result = ShapeExploder.ExplodeShapes(raised, ExplodeOption.Lines, false, 0.01f);
            Assert.All(result.ResultShapes, s => Assert.All(((LorderiaPolyline)s).Vertices, p => Assert.Equal(3f, p.Z)));

            // A whole circle with a coarse tolerance is cut into six steps: a regular hexagon,
            // each side as long as the radius, its last corner kept.
            LorderiaEllipticalArc circle = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            circle.CenterPoint = new LorderiaPoint(0f, 0f, 0f);
            circle.MajorLength = 1f;
            circle.RatioMinorMajor = 1f;
            circle.SweepAngle = (float)(2 * Math.PI);
            result = ShapeExploder.ExplodeShapes(circle, ExplodeOption.Lines, false, 0.2f);

            Assert.Equal(6, result.ResultShapes.Count);
            // A 60 degree step on radius 1 spans a chord of 2 × sin(30°) = 1, checked to three
            // decimals.
            Assert.All(result.ResultShapes, s => Assert.Equal(1.0, ((LorderiaLine)s).StartPoint.DistanceTo(((LorderiaLine)s).EndPoint), 3));
        }

        [Fact]
        public void PolylinesWhoseEndsNearlyMeetAreJoinedIntoOne()
        {
            LorderiaPolyline first = Polyline(false, 0, 0, 5, 0);
            // The second starts at (5.02, 0.01), about 0.022 from the first's end (5, 0), inside
            // the 0.1 tolerance.
            LorderiaPolyline second = Polyline(false, 5.02f, 0.01f, 5, 5);

            GapCloseResult result = GapCloser.JoinShapes(new LorderiaShape[] { first, second }, 0.1f, ClosingOption.JoinWithLine);

            LorderiaPolyline polyline = Assert.IsType<LorderiaPolyline>(Assert.Single(result.ResultShapes));
            Assert.Equal(2, result.JoinedShapes.Count);
            // The joined polyline may run either way, so both ends are gathered and each outer end
            // of the inputs must be among them.
            List<LorderiaPoint> ends = new List<LorderiaPoint> { polyline.Vertices[0], polyline.Vertices[polyline.Vertices.Count - 1] };
            Assert.Contains(ends, p => p.X == 0f && p.Y == 0f);
            Assert.Contains(ends, p => p.X == 5f && p.Y == 5f);

            // A line whose end lies on the polyline's last vertex runs on from there to its start.
            result = GapCloser.JoinShapes(new LorderiaShape[] { Polyline(false, 0, 0, 5, 0, 5, 5), Line(0, 5, 5, 5) }, 0.1f, ClosingOption.JoinWithLine);

            polyline = Assert.IsType<LorderiaPolyline>(Assert.Single(result.ResultShapes));
            // The result starts at the line's start (0,5), goes to the shared point (5,5), then
            // back along the polyline to (0,0); the shared point appears once, giving four
            // vertices.
            Assert.Equal(new float[] { 0, 5, 5, 0 }, polyline.Vertices.Select(p => p.X));
            Assert.Equal(new float[] { 5, 5, 0, 0 }, polyline.Vertices.Select(p => p.Y));

            // Two outlines far apart, each nearly closed, are both closed.
            result = GapCloser.JoinShapes(new LorderiaShape[] { Polyline(false, 0, 0, 5, 0, 5, 5, 0.02f, 0.01f), Polyline(false, 20, 0, 25, 0, 25, 5, 20.02f, 0.01f) }, 0.1f, ClosingOption.JoinWithLine);

            Assert.Empty(result.NonJoinedShapes);
            Assert.Equal(2, result.ResultShapes.Count);
            Assert.All(result.ResultShapes, s => Assert.True(((LorderiaPolyline)s).Closed));

            // ShiftOneEnd: an arc whose end nearly meets a path's polyline start leads into it,
            // the polyline's first vertex moved onto the arc, and nothing is added twice.
            LorderiaEllipticalArc arc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            arc.CenterPoint = new LorderiaPoint(0f, 0f, 0f);
            arc.MajorLength = 10f;
            arc.RatioMinorMajor = 1f;
            // A quarter circle of radius 10 from angle 0 to pi/2 ends at (0, 10), about 0.022 from
            // the path's start (0.01, 10.02).
            arc.SweepAngle = (float)(Math.PI / 2);
            LorderiaPath path = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
            path.StartPointOfPath = new LorderiaPoint(0.01f, 10.02f, 0f);
            path.SubpathList.Add(new PolylineSubpath(Polyline(false, 0.01f, 10.02f, 0, 20, 5, 20)));
            result = GapCloser.JoinShapes(new LorderiaShape[] { arc, path }, 0.1f, ClosingOption.ShiftOneEnd);

            LorderiaPath joined = Assert.IsType<LorderiaPath>(Assert.Single(result.ResultShapes));
            Assert.Equal(new[] { SubpathType.EllipticalArc, SubpathType.Polyline }, joined.SubpathList.Select(s => s.SubpathType).ToArray());
            // The joined path now starts where the arc starts, (10, 0), so its Y is 0.
            Assert.Equal(0f, joined.StartPointOfPath.Y, 3);
            // The polyline subpath is rebuilt from the arc's end: its first vertex Y moves from
            // 10.02 to 10, the others stay at 20, all rounded to three decimals.
            Assert.Equal(new float[] { 10, 20, 20 }, ((LorderiaPolyline)joined.SubpathList[1].GetShape(joined.SubpathList[0].SubpathEndPoint)).Vertices.Select(p => (float)Math.Round(p.Y, 3)));
        }

        [Fact]
        public void ConventToPltWritesHpglForTheHatchLines()
        {
            LorderiaPolyline shape = Polyline(true, 0, 0, 2, 0, 2, 2);
            // One hatch line from (0.5, 1) to (1.5, 1) across the triangle (0,0), (2,0), (2,2).
            shape.HatchPointData.Add(new PointF(0.5f, 1f));
            shape.HatchPointData.Add(new PointF(1.5f, 1f));
            StreamWriter writer = new StreamWriter(new MemoryStream());
            MemoryStream output = (MemoryStream)writer.BaseStream;

            shape.ConventToPlt(writer);
            writer.Flush();

            // Splitting on both CR and LF and dropping empty entries makes the check independent
            // of the line ending written.
            string[] lines = System.Text.Encoding.UTF8.GetString(output.ToArray()).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Pen up to the line's start, pen down to its end, then LT; coordinates come out at 40
            // times the drawing units: 0.5 gives 20, 1 gives 40, 1.5 gives 60.
            Assert.Equal(new[] { "PU20,40;PD60,40;", "LT;" }, lines);
            // of the hatch line's ends, the one below the diagonal lies inside the outline
            Assert.True(shape.IsPointInsidePolygon(new LORDERIAPointEx(1.5, 1)));
            // The triangle's diagonal is y = x; (0.5, 1) lies above it, outside.
            Assert.False(shape.IsPointInsidePolygon(new LORDERIAPointEx(0.5, 1)));
        }

        [Fact]
        public void LayerParametersBecomeDelayWordsInTheMarkingProgram()
        {
            // The program is written to a file beside the test binaries.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "part016_udm.bin");
            LorderiaLayer layer = new LorderiaLayer();
            // The delay is changed on the local value and assigned back to the layer.
            DefaultMarkParemeterStruct parameters = layer.MarkParameters;
            parameters.m_LaserPropritesStruct.m_laserOnDelay = 12.5f;
            layer.MarkParameters = parameters;
            // last starts from default values, so the first layer is compared against defaults.
            DefaultMarkParemeterStruct last = new DefaultMarkParemeterStruct();
            HM_DAL_UdmGenerator generator = new HM_DAL_UdmGenerator(path);
            // Generation is bracketed: Gen_Main before any layer writes into the generator,
            // End_Main after the last, then SaveToFile.
            generator.Gen_Main();

            // The call returns 0 here; last is passed by ref and receives the parameters written.
            Assert.Equal(0, layer.UDMGenMarkParaBin(ref generator, ref last));
            // A next layer that differs only in idle power still sends the word that holds it.
            parameters.m_LaserPropritesStruct.m_IdlePower = 5f;
            Assert.Equal(0, layer.UDMGenMarkParaBin(ref generator, ref last));
            generator.End_Main();
            Assert.Equal(0, generator.SaveToFile());

            // last holds the parameters of the final call.
            Assert.Equal(12.5f, last.m_LaserPropritesStruct.m_laserOnDelay);
            Assert.Equal(5f, last.m_LaserPropritesStruct.m_IdlePower);
            byte[] program = File.ReadAllBytes(path);
            // Only a non-empty file is checked, not its bytes.
            Assert.True(program.Length > 0);
        }

        [Fact]
        public void APolylineWithinHalfABeamOfAnotherIsTakenOutAsItsOverlap()
        {
            // 0.3 apart with a beam 1 wide: the second lies outside the first's flat bounding box
            // but inside its band.
            List<LorderiaShape> overlap = new List<LorderiaShape>();
            // Beam width 1 and tolerance 0.01; overlaps found are added to the list passed in.
            List<LorderiaShape> kept = ShapeIntersectionRemoving.RemoveIntersection(
                new List<LorderiaShape> { Polyline(false, 0, 0, 10, 0), Polyline(false, 0, 0.3f, 10, 0.3f) }, 1f, 0.01f, overlap, false);

            // The polyline at y 0 is kept; the one 0.3 away, within half the beam width of 0.5,
            // goes to the overlap list.
            Assert.Equal(0f, ((LorderiaPolyline)Assert.Single(kept)).Vertices[0].Y);
            Assert.Equal(0.3f, ((LorderiaPolyline)Assert.Single(overlap)).Vertices[0].Y, 3);
        }

        [Fact]
        public void AnEllipticalArcAsNurbsEndsAtTheArcsEnd()
        {
            // A quarter of an ellipse 2 by 1 is one quadratic piece: its start, corner and end.
            LorderiaEllipticalArc arc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            // CenterPoint is left as the factory made it; the end checked below, (0, 1), puts the
            // centre at the origin with minor axis 2 × 0.5 = 1.
            arc.MajorLength = 2f;
            arc.RatioMinorMajor = 0.5f;
            arc.SweepAngle = (float)(Math.PI / 2);
            List<LorderiaPointW> controlPoints = new List<LorderiaPointW>();
            // The third argument is a fresh list whose contents the test does not check.
            EllipseUtil.EllipseToNurbs(arc, controlPoints, new List<float>());

            // The start (2, 0), the box corner (2, 1), and the end (0, 1).
            Assert.Equal(3, controlPoints.Count);
            Assert.Equal(0f, controlPoints[2].X, 3);
            Assert.Equal(1f, controlPoints[2].Y, 3);

            // A whole turn is the eight corner and mid-side points of its box, closed by the first.
            arc.SweepAngle = (float)(2 * Math.PI);
            controlPoints.Clear();
            EllipseUtil.EllipseToNurbs(arc, controlPoints, new List<float>());
            // From (2, 0) counterclockwise: (2,1), (0,1), (-2,1), (-2,0), (-2,-1), (0,-1), (2,-1),
            // then (2,0) again as the ninth point, matching the checks on points 8 and 6.
            Assert.Equal(9, controlPoints.Count);
            Assert.Equal(2f, controlPoints[8].X, 3);
            Assert.Equal(-1f, controlPoints[6].Y, 3);
        }
    }
}
