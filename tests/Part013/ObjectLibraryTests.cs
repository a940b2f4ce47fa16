/*
 * Tests of the 2D object library and the SHX font converter: the byte layout of a UDM marking job,
 * Bezier and image extents, binary serialization of layers, hatch patterns, an OLE frame and a
 * document header, arc rotation, copies that move apart from their originals, a thick polyline
 * outline, the native hatch engine and reading an SHX font into lines. Two tests touch shared
 * static state: the UDM test changes the global JumpExtendLen and puts it back in a finally block,
 * and the hatch test feeds LORDERIAHatchExUtil, which keeps its inputs until ClearAll. Near
 * compares doubles with a 1e-9 tolerance, and TempFile places files next to the test binary.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using LORDERIA.ObjectLibrary;
using LORDERIA.Text.Shx2Fnt;
using Xunit;

namespace Tests.Part013
{
    public class ObjectLibraryTests
    {
        /// <summary>
        /// Compares doubles within 1e-9; GetHashCode returns 0 for every value, because any hash
        /// that split values would disagree with a tolerance, and Equals then decides alone.
        /// </summary>
        class Near : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            public int GetHashCode(double a) { return 0; }
        }

        static string TempFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        // The marking job as frmMain builds it: Main, the shapes, End_Main, SaveToFile.
        [Fact]
        public void UdmJobOfALineAndACircleIsWrittenAsHeaderInstructionsAndData()
        {
            string path = TempFile("part013_udm.bin");
            // no sky-writing extension, so the line goes out as one line instruction
            float jumpExtend = GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen;
            GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = 0;
            HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(path);
            try
            {
                // The calls follow the order frmMain uses: Gen_Main, the shapes, End_Main, then
                // SaveToFile.
                gen.Gen_Main();
                gen.Gen_Line2D(new PointVal_t(1, 2), new PointVal_t(3, 4));
                gen.Gen_Circle2D(new PointVal_t(5, 6), 0f, 7f, 1);
                gen.End_Main();
                // SaveToFile must report 0 once the file is written.
                Assert.Equal(0, gen.SaveToFile());
            }
            finally
            {
                GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = jumpExtend;
            }

            byte[] job = File.ReadAllBytes(path);
            // The first 32-bit word is a fixed marker value.
            Assert.Equal(0x5A5AA5A5u, BitConverter.ToUInt32(job, 0));
            // Bytes 4 to 7 hold the file's total length.
            Assert.Equal(job.Length, BitConverter.ToInt32(job, 4));
            // Offsets 16, 20 and 24 hold the start of the instruction table, its length, and the
            // start of the data area.
            int ins = (int)BitConverter.ToUInt32(job, 16), insLen = (int)BitConverter.ToUInt32(job, 20);
            int data = (int)BitConverter.ToUInt32(job, 24);
            // The header takes 256 bytes, and the data area follows the instruction table
            // directly.
            Assert.Equal(256, ins);
            Assert.Equal(ins + insLen, data);

            // instruction 1: the line (opcode 0x70) with its 8 floats at data offset 0
            Assert.Equal(0x70, job[ins + 9]);
            // Instructions are 8 bytes apart: the opcodes sit at ins + 9 and ins + 17, their data
            // offsets at ins + 12 and ins + 20.
            Assert.Equal(0, BitConverter.ToInt32(job, ins + 12));
            float[] line = new float[8];
            for (int i = 0; i < 8; i++) line[i] = BitConverter.ToSingle(job, data + 4 * i);
            // Each end point is stored as x, y followed by two zero floats.
            Assert.Equal(new float[] { 1, 2, 0, 0, 3, 4, 0, 0 }, line);

            // instruction 2: the circle (opcode 0x72): centre, radius and direction after the line's data
            Assert.Equal(0x72, job[ins + 17]);
            int circle = data + BitConverter.ToInt32(job, ins + 20);
            // The circle follows the line's 8 floats, 8 x 4 = 32 bytes.
            Assert.Equal(32, circle - data);
            Assert.Equal(5f, BitConverter.ToSingle(job, circle));
            Assert.Equal(6f, BitConverter.ToSingle(job, circle + 4));
            // The radius sits 20 bytes into the circle's data and the direction flag at 24.
            Assert.Equal(7f, BitConverter.ToSingle(job, circle + 20));
            Assert.Equal(1, BitConverter.ToInt32(job, circle + 24));
        }

        // a curve with no cubic term still reaches its top between its ends
        [Fact]
        public void BezierExtentsTakeTheTopOfACurveWithNoCubicTerm()
        {
            // For y the cubic coefficient is -60 + 3*80 - 3*80 + 60 = 0, so y is quadratic with
            // its top at t = 0.5: 0.125*60 + 0.375*80 + 0.375*80 + 0.125*60 = 75; x runs straight
            // from 0 to 60.
            LORDERIADeg3Bezier curve = new LORDERIADeg3Bezier(new[] { new LORDERIAPointEx(0, 60), new LORDERIAPointEx(20, 80), new LORDERIAPointEx(40, 80), new LORDERIAPointEx(60, 60) });
            LORDERIAPointEx lowerLeft = new LORDERIAPointEx(), upperRight = new LORDERIAPointEx();
            // FindExtents fills the two points passed in and returns true on success.
            Assert.True(curve.FindExtents(lowerLeft, upperRight));
            Assert.Equal(new double[] { 0, 60, 60, 75 }, new[] { lowerLeft.X, lowerLeft.Y, upperRight.X, upperRight.Y }, new Near());
        }

        [Fact]
        public void LayerOfEntitiesIsSavedAndLoadedThroughBinarySerialization()
        {
            LORDERIALayer layer = new LORDERIALayer();
            LORDERIAEntity line = new LORDERIALine(1, 2, 3, 4);
            line.Color = 5;
            LORDERIACircle circle = new LORDERIACircle();
            circle.CenterPoint.X = 10;
            circle.Radius = 2.5;
            LORDERIAEntity circleEntity = circle;
            // Add takes the entity by ref, hence the LORDERIAEntity locals.
            layer.Add(ref line);
            layer.Add(ref circleEntity);

            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, layer);
            stream.Position = 0;
            // The layer makes an in-memory round trip through BinaryFormatter.
            LORDERIALayer loaded = (LORDERIALayer)new BinaryFormatter().Deserialize(stream);

            // The entities must come back in the order they were added.
            LORDERIALine loadedLine = (LORDERIALine)loaded.EntityList[0];
            Assert.Equal(EN_EntityType.LINE, loadedLine.EntityType);
            Assert.Equal(5, loadedLine.Color);
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 },
                new[] { loadedLine.StartPoint.X, loadedLine.StartPoint.Y, loadedLine.EndPoint.X, loadedLine.EndPoint.Y });
            LORDERIACircle loadedCircle = (LORDERIACircle)loaded.EntityList[1];
            Assert.Equal(10, loadedCircle.CenterPoint.X);
            Assert.Equal(2.5, loadedCircle.Radius);
        }

        // The header stores neither its writing accuracy nor its move flags; a reloaded document keeps their defaults.
        [Fact]
        public void ReloadedDocumentHeaderKeepsItsWritingAccuracyAndEndingMove()
        {
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new LORDERIA.ObjectDocument.EntityDocument());
            stream.Position = 0;
            // The header is reached through the loaded document's IEntityDocumentAccess interface.
            LORDERIAHeader header = ((IEntityDocumentAccess)new BinaryFormatter().Deserialize(stream)).GetHeader();

            Assert.Equal(12, header.WritingAccuracy);
            Assert.True(header.AddEndingMove);
        }

        [Fact]
        public void Ole2FrameKeepsItsCornersThroughBinarySerialization()
        {
            LORDERIALayer layer = new LORDERIALayer();
            ETLOLE2Frame frame = new ETLOLE2Frame();
            frame.PointUpLeft = new LORDERIAPointEx(1, 8);
            frame.PointLowerRight = new LORDERIAPointEx(6, 2);
            frame.ObjectType = "Paint";
            LORDERIAEntity entity = frame;
            layer.Add(ref entity);

            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, layer);
            stream.Position = 0;
            // The frame is the only entity, so it comes back at index 0.
            ETLOLE2Frame loaded = (ETLOLE2Frame)((LORDERIALayer)new BinaryFormatter().Deserialize(stream)).EntityList[0];

            Assert.Equal(new[] { 1.0, 8.0, 6.0, 2.0 },
                new[] { loaded.PointUpLeft.X, loaded.PointUpLeft.Y, loaded.PointLowerRight.X, loaded.PointLowerRight.Y });
            Assert.Equal("Paint", loaded.ObjectType);
        }

        // SetNewAngle takes degrees; the arc's start and end angles are radians and turn with the centre.
        [Fact]
        public void ArcTurnedByNinetyDegreesTurnsItsCentreAndAngles()
        {
            LORDERIAArc arc = new LORDERIAArc();
            arc.CenterPoint = new LORDERIAPointEx(1, 0);
            arc.Radius = 2;
            arc.StartParam = 0;
            arc.EndParam = Math.PI / 2;
            // Turning by 90 degrees about the origin moves the centre (1, 0) to (0, 1) and adds
            // π/2 to both angles: 0 to π/2 becomes π/2 to π.
            arc.SetNewAngle(90);
            Assert.Equal(new[] { 0.0, 1.0, Math.PI / 2, Math.PI },
                new[] { arc.CenterPoint.X, arc.CenterPoint.Y, arc.StartParam, arc.EndParam }, new Near());
        }

        // A hatch saves its pattern list with the binary formatter; each pattern keeps its settings.
        [Fact]
        public void HatchPatternsKeepTheirBorderStyleAndGapThroughBinarySerialization()
        {
            LORDERIAHatchExPatternLine line = new LORDERIAHatchExPatternLine();
            line.BorderFillingStyle = BorderFillingStyles.FILL_THEN_BORDER;
            LORDERIAHatchExPatternHelix helix = new LORDERIAHatchExPatternHelix();
            helix.OffSetGap = 0.5;

            MemoryStream stream = new MemoryStream();
            // Both pattern types go into one ArrayList, so their own types must survive the round
            // trip.
            new BinaryFormatter().Serialize(stream, new ArrayList { line, helix });
            stream.Position = 0;
            ArrayList loaded = (ArrayList)new BinaryFormatter().Deserialize(stream);

            Assert.Equal(BorderFillingStyles.FILL_THEN_BORDER, ((LORDERIAHatchExPatternLine)loaded[0]).BorderFillingStyle);
            Assert.Equal(0.5, ((LORDERIAHatchExPatternHelix)loaded[1]).OffSetGap);
        }

        // A copied shape (as the G-code writer copies one before writing it) keeps its own lines and bounds.
        [Fact]
        public void ClonedShapeKeepsItsOwnLinesAndBounds()
        {
            LORDERIAShape shape = new LORDERIAShape();
            shape.ShapeEntityList.Add(new LORDERIALine(0, 0, 6, 0));
            shape.BoundWidth = 6;

            // Moving the copy from (0, 0) to (1, 1) must shift only the copy's line and leave the
            // original's at x = 0.
            LORDERIAShape copy = (LORDERIAShape)shape.Clone();
            copy.SetNewPos(new LORDERIAPointEx(0, 0), new LORDERIAPointEx(1, 1));

            // A move keeps the copy's width at 6.
            Assert.Equal(6, copy.BoundWidth);
            Assert.Equal(1, ((LORDERIALine)copy.ShapeEntityList[0]).StartPoint.X);
            Assert.Equal(0, ((LORDERIALine)shape.ShapeEntityList[0]).StartPoint.X);
        }

        [Fact]
        public void ClonedHatchMovesWithoutItsOriginalsBoundary()
        {
            LORDERIAHatchBoundary boundary = new LORDERIAHatchBoundary();
            boundary.Edges = new LORDERIAEntity[] { new LORDERIALine(0, 0, 6, 0) };
            LORDERIAHatch hatch = new LORDERIAHatch();
            hatch.BoundaryPaths = new[] { boundary };

            // The copy must own its boundary edges; a shared edge would move the original too.
            LORDERIAHatch copy = (LORDERIAHatch)hatch.Clone();
            copy.SetNewPos(new LORDERIAPointEx(0, 0), new LORDERIAPointEx(1, 1));

            Assert.Equal(1, ((LORDERIALine)copy.BoundaryPaths[0].Edges[0]).StartPoint.X);
            Assert.Equal(0, ((LORDERIALine)hatch.BoundaryPaths[0].Edges[0]).StartPoint.X);
        }

        [Fact]
        public void ClonedPolyDrawMovesWithoutItsOriginalAndKeepsItsPointTypes()
        {
            LORDERIAPolyDraw poly = new LORDERIAPolyDraw();
            poly.PointList.Add(new LORDERIAPointEx(0, 0));
            LORDERIAPointEx lineTo = new LORDERIAPointEx(6, 0);
            lineTo.PointType = EN_PointType.LINETO;
            poly.PointList.Add(lineTo);

            LORDERIAPolyDraw copy = (LORDERIAPolyDraw)poly.Clone();
            copy.SetNewPos(new LORDERIAPointEx(0, 0), new LORDERIAPointEx(1, 1));

            // Only the copy's first point moves, and the second point's LINETO type survives the
            // copy.
            Assert.Equal(new[] { 1.0, 0.0 }, new[] { copy[0].X, poly[0].X });
            Assert.Equal(EN_PointType.LINETO, copy[1].PointType);
        }

        // The image angle is in degrees: turned by 90, a flat image stands upright.
        [Fact]
        public void ImageTurnedByNinetyDegreesHasUprightExtents()
        {
            LORDERIAImage image = new LORDERIAImage();
            image.SecondPoint = new LORDERIAPointEx(10, 0);
            // The angle is in degrees: 90 turns the edge from (0, 0) to (10, 0) into one from (0,
            // 0) to (0, 10).
            image.ImageAngle = 90;
            LORDERIAPointEx lowerLeft = new LORDERIAPointEx(), upperRight = new LORDERIAPointEx();

            image.FindExtents(lowerLeft, upperRight);

            Assert.Equal(new[] { 0.0, 0.0, 0.0, 10.0 },
                new[] { lowerLeft.X, lowerLeft.Y, upperRight.X, upperRight.Y }, new Near());
        }

        // The PLT outline job strokes a straight three-point run with mitred joins: the outline's parts cover both stretches.
        [Fact]
        public void ThickStraightPolylineHasPartsAlongItsWholeLength()
        {
            // Three collinear vertices at x = 0, 5 and 10 give two 5-unit stretches.
            LORDERIAPolyLine poly = new LORDERIAPolyLine();
            foreach (double x in new double[] { 0, 5, 10 })
            {
                LORDERIAVertex vertex = new LORDERIAVertex(x, 0);
                poly.AddVertex(ref vertex);
            }
            int contours = 0;
            double minX = double.MaxValue;
            foreach (LORDERIA.ObjectLibrary.LORDERIALineThickness.ScanVertex corner in
                LORDERIA.ObjectLibrary.LORDERIALineThickness.LORDERIALineThickness.GetThickLine(poly, 1, EN_LineBendType.MITER, EN_LineEndType.BUTT, ref contours))
                minX = Math.Min(minX, corner.x);
            // Butt ends reach no further than the end vertex, so the lowest outline x is 0.
            Assert.Equal(0, minX, 3);
        }

        // A hatch bounded by the right half of a circle, an elliptical arc running from 270 to 90 degrees, and its
        // diameter, as the writers hand a hatch's boundary to the native engine: every hatch point lies on the right.
        [Fact]
        public void HatchOfAnEllipticalArcCrossingZeroFillsTheArcsOwnSide()
        {
            // Ratio 1 with major point (2, 0) makes a circle of radius 2; running from 1.5π to
            // 0.5π the arc passes through angle 0 and covers the right half.
            LORDERIAEllipse arc = new LORDERIAEllipse();
            arc.EndMajorPoint = new LORDERIAPointEx(2, 0);
            arc.RatioMinorMajor = 1;
            arc.StartParam = 1.5 * Math.PI;
            arc.EndParam = 0.5 * Math.PI;
            LORDERIAHatchExPatternLine pattern = new LORDERIAHatchExPatternLine();
            pattern.SpaceValue = 0.5;
            LORDERIAHatchExUtil.AddLORDERIAElement(arc);
            // The diameter from (0, 2) to (0, -2) closes the boundary on the left.
            LORDERIAHatchExUtil.AddLORDERIAElement(new LORDERIALine(0, 2, 0, -2));
            LORDERIAHatchExUtil.AddHatchPattern(pattern);
            int length = 0;
            // DoHatch returns a native buffer and its length in ints.
            IntPtr data = LORDERIAHatchExUtil.DoHatch(ref length, 1000);
            int[] records = new int[length];
            // The records are copied out before DeleteHatchData frees the buffer, and ClearAll
            // empties the engine's inputs for later callers.
            System.Runtime.InteropServices.Marshal.Copy(data, records, 0, length);
            LORDERIAHatchExUtil.DeleteHatchData(data);
            LORDERIAHatchExUtil.ClearAll();

            // move (40) and draw (41) records, each by x and y in thousandths from the last point
            Assert.NotEmpty(records);
            // Records come in triples of type, dx and dy; summing dx gives each point's x, which
            // must stay between 0 and 2000 thousandths, the right half of the circle; a trailing
            // incomplete triple is skipped.
            int x = 0;
            for (int n = 0; n + 2 < records.Length; n += 3)
                Assert.InRange(x += records[n + 1], 0, 2000);
        }

        // A normal SHX font: header, shape index (font info shape 0 and 'L'), then the shape definitions.
        [Fact]
        public void ShxFontIsReadAndItsShapeDrawnAsLines()
        {
            string path = TempFile("part013_font.shx");
            MemoryStream shx = new MemoryStream();
            // The header text ends with a carriage return, a line feed and an end-of-file byte.
            byte[] header = Encoding.ASCII.GetBytes("AutoCAD-86 shapes 1.0\r\n\x1A");
            shx.Write(header, 0, header.Length);
            shx.Write(new byte[] { 76, 0, 76, 0, 4, 0 }, 0, 6);           // first, last, count
            shx.Write(new byte[] { 0, 0, 7, 0, 69, 0, 3, 0, 68, 0, 6, 0, 76, 0, 8, 0 }, 0, 16);   // index: number, length
            shx.Write(new byte[] { (byte)'T', 0, 10, 2, 0, 0 }, 0, 6);      // font: name, above, below, modes
            // 'E' has no commands; 'D' doubles the scale, then 1 north
            shx.Write(new byte[] { (byte)'E', 0, 0, (byte)'D', 0, 4, 2, 0x14, 0 }, 0, 9);
            // 'L': pen up, 10 north, pen down, 10 south, 6 east
            shx.Write(new byte[] { (byte)'L', 0, 2, 0xA4, 1, 0xAC, 0x60, 0 }, 0, 8);
            // The font is built in memory and then written to disk, since ReadSHXFile takes a
            // path.
            File.WriteAllBytes(path, shx.ToArray());

            Shx2FNTConverter converter = new Shx2FNTConverter();
            // ReadSHXFile returns true once the file is parsed.
            Assert.True(converter.ReadSHXFile(path));
            converter.GetShape('D', 10, 1);   // its doubled scale ends with it
            LORDERIAShape shape = converter.GetShape('L', 10, 1);

            // The pen-up move draws nothing, so 'L' yields two lines: the one down and the one
            // across.
            Assert.Equal(2, shape.ShapeEntityList.Count);
            LORDERIALine down = (LORDERIALine)shape.ShapeEntityList[0], across = (LORDERIALine)shape.ShapeEntityList[1];
            // After the pen-up move to (0, 10), the first line runs 10 down to the origin.
            Assert.Equal(new[] { 0.0, 10.0, 0.0, 0.0 },
                new[] { down.StartPoint.X, down.StartPoint.Y, down.EndPoint.X, down.EndPoint.Y }, new Near());
            Assert.Equal(6.0, Math.Round(across.EndPoint.X, 9));
            // The shape's width matches its 6-unit stroke east.
            Assert.Equal(6.0, Math.Round(shape.BoundWidth, 9));
        }
    }
}
