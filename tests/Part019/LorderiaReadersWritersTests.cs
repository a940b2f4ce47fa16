/*
 * Tests that hand small made-up files to the LORDERIA readers and a font converter, check the
 * entities they produce, then run the CMD, LOGO, DIG and GCODE writers and check the lines they
 * write. Reading goes through Read, which writes the bytes beside the test assembly, binds the
 * reader to a fresh EntityDocument and gathers the entities of every layer. Writing goes through
 * Write, which builds a document with scale factor 1 and the units given, then exports it;
 * Commands strips the result down to its command lines. Some tests chain the two, reading back
 * what a writer wrote.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LORDERIA.ObjectDocument;
using LORDERIA.ObjectLibrary;
using LORDERIA.Reader;
using LORDERIA.Writer;
using Xunit;

namespace Tests.Part019
{
    public class LorderiaReadersWritersTests
    {
        /// <summary>
        /// Files land in the test assembly's base directory and are overwritten on each run;
        /// nothing removes them.
        /// </summary>
        static string TempFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>
        /// SetDocumentInterface has to come before Read so the reader has a document to fill; a
        /// false from Read fails the test here, before any entity is looked at.
        /// </summary>
        static ArrayList Read(FileReader reader, string name, byte[] content, out EntityDocument doc)
        {
            string path = TempFile(name);
            File.WriteAllBytes(path, content);
            doc = new EntityDocument();
            reader.SetDocumentInterface(doc);
            Assert.True(reader.Read(path));
            ArrayList entities = new ArrayList();
            // Entities come out layer by layer, in each layer's own order, so tests that index by
            // position rely on that order.
            foreach (LORDERIALayer layer in doc.GetObjectList(EN_ListType.LAYER))
                entities.AddRange(layer.EntityList);
            return entities;
        }

        static ArrayList Read(FileReader reader, string name, string content)
        {
            EntityDocument doc;
            // ASCII encoding, so text content must stay within ASCII.
            return Read(reader, name, Encoding.ASCII.GetBytes(content), out doc);
        }

        static double[] Ends(object entity)
        {
            // The cast throws for anything but a LORDERIALine, which fails the calling test.
            LORDERIALine line = (LORDERIALine)entity;
            return new[] { line.StartPoint.X, line.StartPoint.Y, line.EndPoint.X, line.EndPoint.Y };
        }

        static double[] Vertices(object entity)
        {
            // Only X and Y of each vertex are kept, flattened to x0, y0, x1, y1 and so on.
            return ((LORDERIAPolyLine)entity).VerticesAray.Cast<LORDERIAVertex>().SelectMany(v => new[] { v.Vertex.X, v.Vertex.Y }).ToArray();
        }

        [Fact]
        public void PltPenMovesBecomeAPolyline()
        {
            // PU0,0 moves without drawing; PD400,0,400,400 draws two joined segments, which come
            // out as one polyline through (0,0), (400,0) and (400,400).
            ArrayList entities = Read(new LORDERIA.Reader.PLT.PLTReader(), "part019.plt", "IN;PU0,0;PD400,0,400,400;PU;");
            Assert.Single(entities);
            Assert.Equal(new double[] { 0, 0, 400, 0, 400, 400 }, Vertices(entities[0]));
        }

        [Fact]
        public void DxfLineIsReadOnItsLayer()
        {
            // Group codes: 0 the entity type, 8 its layer, 10/20 the start and 11/21 the end, so
            // the line runs from (1,2) to (10,5).
            ArrayList entities = Read(new LORDERIA.Reader.DXF.DXFReader(), "part019.dxf",
                "0\nSECTION\n2\nENTITIES\n0\nLINE\n8\nCUT\n10\n1\n20\n2\n11\n10\n21\n5\n0\nENDSEC\n0\nEOF\n");
            Assert.Single(entities);
            Assert.Equal("CUT", ((LORDERIAEntity)entities[0]).LayerName);
            Assert.Equal(new double[] { 1, 2, 10, 5 }, Ends(entities[0]));
        }

        // an insert of a block the file doesn't hold must not stop the next insert from finding its block
        [Fact]
        public void DxfInsertAfterOneOfAMissingBlockIsLinked()
        {
            // Block B holds a line from (0,0) to (3,4); the first insert names NOBLOCK, which the
            // file does not define, and the second names B at (5,5).
            ArrayList entities = Read(new LORDERIA.Reader.DXF.DXFReader(), "part019-insert.dxf",
                "0\nSECTION\n2\nBLOCKS\n0\nBLOCK\n8\n0\n2\nB\n10\n0\n20\n0\n0\nLINE\n8\n0\n10\n0\n20\n0\n11\n3\n21\n4\n0\nENDBLK\n0\nENDSEC\n" +
                "0\nSECTION\n2\nENTITIES\n0\nINSERT\n8\nCUT\n2\nNOBLOCK\n10\n0\n20\n0\n0\nINSERT\n8\nCUT\n2\nB\n10\n5\n20\n5\n0\nENDSEC\n0\nEOF\n");
            Assert.Equal(2, entities.Count);
            Assert.Null(((LORDERIAInsert)entities[0]).BlockEty);
            Assert.Equal("B", ((LORDERIAInsert)entities[1]).BlockEty.Name);
        }

        // a block turned by its insert turns about its base point, which lands on the insertion point;
        // read as it stands, a drawing whose extents have no height is written at the header's own scale
        [Fact]
        public void DxfInsertTurnsItsBlockAboutTheBasePoint()
        {
            // B's base point is (10,0) and its line runs (10,0)-(20,0); the insert at the origin
            // has rotation 90 (code 50). Relative to the base the line is (0,0)-(10,0); turned 90
            // degrees it becomes (0,0)-(0,10), placed at the insertion point (0,0).
            byte[] dxf = Encoding.ASCII.GetBytes(
                "0\nSECTION\n2\nBLOCKS\n0\nBLOCK\n8\n0\n2\nB\n10\n10\n20\n0\n0\nLINE\n8\n0\n10\n10\n20\n0\n11\n20\n21\n0\n0\nENDBLK\n0\nENDSEC\n" +
                "0\nSECTION\n2\nENTITIES\n0\nINSERT\n8\nCUT\n2\nB\n10\n0\n20\n0\n50\n90\n0\nENDSEC\n0\nEOF\n");
            EntityDocument doc;
            Read(new LORDERIA.Reader.DXF.DXFReader(), "part019-turn.dxf", dxf, out doc);
            // The conversion leaves a single line in the document; rounding to 6 places absorbs
            // the small residue that turning by 90 degrees leaves.
            new PrimitiveConverter().ConvertToPrmitives(doc);
            Assert.Equal(new double[] { 0, 0, 0, 10 }, Ends(Assert.Single(doc.GetObjectList(EN_ListType.LAYER).Cast<LORDERIALayer>().SelectMany(l => l.EntityList.Cast<object>()))).Select(v => Math.Round(v, 6)));

            // Read again, so the writer gets the insert as read rather than the converted line.
            Read(new LORDERIA.Reader.DXF.DXFReader(), "part019-turn.dxf", dxf, out doc);
            string path = TempFile("part019-turn.cmd");
            LORDERIA.Writer.CMD.CMDWriter writer = new LORDERIA.Writer.CMD.CMDWriter();
            writer.SetDocumentInterface(doc);
            Assert.True(writer.ExportFile(path, false));
            // Exactly one command line remains, and it is a draw.
            Assert.StartsWith("draw ", Assert.Single(Commands(path)));   // no move: the line starts at the pen
        }

        // the font's last character is kept, and a width factor widens its bounds, not its height
        [Fact]
        public void FntFontKeepsItsLastCharacterAtItsWidth()
        {
            string path = TempFile("part019.fnt");
            // DEF 65 ('A') draws up to (0,10) and DEF 66 ('B') draws across to (4,0); 'B' is the
            // file's last definition.
            File.WriteAllText(path, "DEF 65\nDRAW 0,10\nDEF 66\nDRAW 4,0\n");
            LORDERIA.Conversion.Fonts.FNT.FNTConverter font = new LORDERIA.Conversion.Fonts.FNT.FNTConverter();
            font.ReadFNTFile(path);
            // With scale 1, B's width of 4 times the factor 2 gives the bound width of 8 checked
            // below.
            LORDERIAShape shape = font.GetShape('B', 10, 2);   // 'A' is 10 high, so the scale is 1
            Assert.IsType<LORDERIALine>(Assert.Single(shape.ShapeEntityList));
            Assert.Equal(8, shape.BoundWidth, 6);
        }

        // LOGO moves are relative to the pen; two joined draws make one polyline
        [Fact]
        public void LogoRelativeDrawsBecomeAPolyline()
        {
            // MOVE 1,1 puts the pen at (1,1); DRAW 10,0 reaches (11,1) and DRAW 0,10 reaches
            // (11,11). The closing MOVE draws nothing, so only the one polyline results.
            ArrayList entities = Read(new LORDERIA.Reader.LOGO.LOGOReader(), "part019.logo", "MOVE 1,1\nDRAW 10,0\nDRAW 0,10\nMOVE 5,5\n");
            Assert.Single(entities);
            Assert.Equal(new double[] { 1, 1, 11, 1, 11, 11 }, Vertices(entities[0]));
        }

        [Fact]
        public void GcodeFeedMovesBecomeLines()
        {
            // two feed moves, then a lone block number, a numbered block and a modal line that gives only Y,
            // then a short-form clockwise arc written against its X, with J left out (zero offset)
            ArrayList entities = Read(new LORDERIA.Reader.GCODE.GCODEReader(), "part019.nc", "G00 X0 Y0\nG01 X10 Y0\nG01 X10 Y10\nN20\nN30G01 X20 Y10\nY20\nG2X30 Y20 I5\n");
            Assert.Equal(5, entities.Count);
            Assert.Equal(new double[] { 0, 0, 10, 0 }, Ends(entities[0]));
            Assert.Equal(new double[] { 10, 0, 10, 10 }, Ends(entities[1]));
            Assert.Equal(new double[] { 10, 10, 20, 10 }, Ends(entities[2]));
            Assert.Equal(new double[] { 20, 10, 20, 20 }, Ends(entities[3]));
            LORDERIAArc arc = (LORDERIAArc)entities[4];
            Assert.Equal(new double[] { 25, 20, 5 }, new[] { arc.CenterPoint.X, arc.CenterPoint.Y, arc.Radius });
        }

        // a file that ends inside a block definition is read to its end, not forever
        [Fact]
        public void DxfEndingInsideABlockIsReadToItsEnd()
        {
            // The content stops just after a LINE inside BLOCK, with no ENDBLK, ENDSEC or EOF;
            // running the read on a task turns a hang into a timeout rather than a stuck test run.
            System.Threading.Tasks.Task<ArrayList> read = System.Threading.Tasks.Task.Run(() => Read(new LORDERIA.Reader.DXF.DXFReader(), "part019-cut.dxf",
                "0\nSECTION\n2\nBLOCKS\n0\nBLOCK\n8\n0\n2\nB\n10\n0\n20\n0\n0\nLINE\n8\n0\n10\n0\n20\n0\n11\n3\n21\n4\n"));
            // Wait returns false after 10 seconds and rethrows anything the task threw, so Read's
            // own assertion still counts.
            Assert.True(read.Wait(10000));
        }

        // a mesh nested in a frame, as exporters write it, is indented; its triangle is still read
        [Fact]
        public void DirectXMeshInsideAFrameIsRead()
        {
            // The text mesh has three vertices and one face of indices 0, 1, 2, nested in a Frame
            // block and indented.
            ArrayList entities = Read(new LORDERIA.Reader.DirectX.DirectXReader(), "part019.x",
                "xof 0302txt 0032\nFrame Body {\n  Mesh {\n    3;\n    0.0;0.0;0.0;,\n    4.0;0.0;0.0;,\n    0.0;3.0;0.0;;\n    1;\n    3;0,1,2;;\n  }\n}\n");
            // The triangle comes back as a polyline that repeats its first vertex at the end:
            // (0,0), (4,0), (0,3), (0,0).
            Assert.Equal(new double[] { 0, 0, 4, 0, 0, 3, 0, 0 }, Vertices(Assert.Single(entities)));
        }

        // 80-column cards: data, section letter, sequence number
        static string Card(string data, char section, int number)
        {
            // Columns 1 to 72 hold the data, column 73 the section letter and columns 74 to 80 the
            // right-aligned sequence number.
            return data.PadRight(72) + section + number.ToString().PadLeft(7) + "\n";
        }

        // a global section that leaves both delimiters at their defaults (",,") still gives the line
        [Fact]
        public void IgesWithDefaultDelimitersGivesItsLine()
        {
            // Nine 8-column fields; the first is entity type 110, a line, and the second points at
            // parameter card 1. The same text fills both cards of the entry.
            string entry = string.Concat(new[] { "110", "1", "0", "0", "0", "0", "0", "0", "0" }.Select(f => f.PadLeft(8)));
            ArrayList entities = Read(new LORDERIA.Reader.IGES.IGESReader(), "part019.igs",
                Card("part019", 'S', 1) + Card(",,2HMM;", 'G', 1) + Card(entry, 'D', 1) + Card(entry, 'D', 2) +
                Card("110,0.,0.,0.,10.,5.,0.;".PadRight(64) + "1".PadLeft(8), 'P', 1) + Card("S      1G      1D      2P      1", 'T', 1));
            Assert.Equal(new double[] { 0, 0, 10, 5 }, Ends(Assert.Single(entities)));
        }

        // "v" repeats the current point as the first control point, "y" the end point as the second
        [Fact]
        public void AiReducedCurvesKeepTheirCubicControlPoints()
        {
            // In the path, m sets the current point, v and y are the reduced curve operators, and
            // S strokes.
            ArrayList entities = Read(new LORDERIA.Reader.AI.AIReader(), "part019.ai",
                "%!PS-Adobe-3.0\n%%Creator: Adobe Illustrator(R) 8.0\n%%BoundingBox: 0 0 60 80\n%%EndComments\n" +
                "%AI5_BeginLayer\n1 1 0 1 0 0 1 0 79 128 255 0 50 Lb\n(Layer 1) Ln\n" +
                "0 60 m\n40 80 60 60 v\n20 40 60 40 y\nS\n%AI5_EndLayer--\n%%EOF\n");
            // Each cubic becomes eight numbers: start, first control, second control and end, as
            // x, y pairs.
            double[][] curves = entities.OfType<LORDERIADeg3Bezier>().Select(b => b.ControlPoints.SelectMany(p => new[] { p.X, p.Y }).ToArray()).ToArray();
            // From (0,60), "40 80 60 60 v" gives controls (0,60) and (40,80) and end (60,60).
            Assert.Equal(new double[] { 0, 60, 0, 60, 40, 80, 60, 60 }, curves[0]);
            // From (60,60), "20 40 60 40 y" gives controls (20,40) and (60,40), the end repeated.
            Assert.Equal(new double[] { 60, 60, 20, 40, 60, 40, 60, 40 }, curves[1]);
        }

        // #BOX height,width about the pen: 8 high, 4 wide; "!" ends a line's values
        [Fact]
        public void TorridorBoxIsAsHighAndAsWideAsGiven()
        {
            // The pen is at (10,20) and "!pen" is dropped. A box 8 high and 4 wide about the pen
            // spans x 8 to 12 and y 16 to 24, and comes back as four corners with no repeated
            // first one.
            ArrayList entities = Read(new LORDERIA.Reader.TORRIDOR.TORRIDORReader(), "part019.cmd", "PA 10,20!pen\n#BOX 8,4\n");
            Assert.Equal(new double[] { 8, 16, 12, 16, 12, 24, 8, 24 }, Vertices(Assert.Single(entities)));
        }

        // 30-byte records: type, seven ints, pen flag (1 up, 0 down); only 'G' records draw
        static byte[] DigRecord(char type, int x, int y, byte penUp)
        {
            // All 30 bytes start at zero; x fills bytes 1-4 and y bytes 5-8 in the machine's byte
            // order, leaving the other five ints zero.
            byte[] record = new byte[30];
            record[0] = (byte)type;
            BitConverter.GetBytes(x).CopyTo(record, 1);
            BitConverter.GetBytes(y).CopyTo(record, 5);
            record[29] = penUp;
            return record;
        }

        [Fact]
        public void DigPenDownRecordsBecomeLines()
        {
            // The R record at the origin and the pen-up G at (2,0) draw nothing. The pen-down Gs
            // at (10,0) and (10,5) draw (2,0)-(10,0) and (10,0)-(10,5), and the '#' record adds
            // nothing.
            byte[] dig = DigRecord('R', 0, 0, 0).Concat(DigRecord('G', 2, 0, 1)).Concat(DigRecord('G', 10, 0, 0))
                .Concat(DigRecord('G', 10, 5, 0)).Concat(DigRecord('#', 0, 0, 0)).ToArray();
            EntityDocument doc;
            ArrayList entities = Read(new LORDERIA.Reader.DIG.DIGReader(), "part019.dig", dig, out doc);
            Assert.Equal(2, entities.Count);
            Assert.Equal(new double[] { 2, 0, 10, 0 }, Ends(entities[0]));
            Assert.Equal(new double[] { 10, 0, 10, 5 }, Ends(entities[1]));
        }

        // a disk metafile whose text record gives 20 characters but holds 2: the read fails
        [Fact]
        public void WmfRecordRunningPastItsBufferFailsTheRead()
        {
            // The header is 18 bytes: type 1 and a size of 9 words. The text record is 7 words
            // long with function 0x0521, claims 20 characters but holds only "AB", and a 3-word
            // record with function 0 follows it.
            byte[] wmf = new byte[] { 1, 0, 9, 0 }.Concat(new byte[14])
                .Concat(new byte[] { 7, 0, 0, 0, 0x21, 0x05, 20, 0, (byte)'A', (byte)'B', 0, 0, 0, 0 })
                .Concat(new byte[] { 3, 0, 0, 0, 0, 0 }).ToArray();
            string path = TempFile("part019.wmf");
            File.WriteAllBytes(path, wmf);
            LORDERIA.Reader.WMF.WMFReader reader = new LORDERIA.Reader.WMF.WMFReader();
            reader.SetDocumentInterface(new EntityDocument());
            Assert.False(reader.Read(path));
        }

        // A binary STL slope turned into a height-map image; the size dialog is accepted as proposed
        [Fact]
        public void StlModelBecomesAHeightMapImage()
        {
            // Binary STL layout: an 80-byte header, a 32-bit triangle count, then for each
            // triangle a 12-byte normal (zero here), nine floats and a 16-bit attribute word.
            MemoryStream stl = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stl);
            writer.Write(new byte[80]);
            writer.Write(2);
            // Both triangles lie on the plane z = x over the unit square, so heights run from 0 to
            // 1; the maxHeight check below allows 0.9 to 1.0.
            float[][] triangles = { new float[] { 0, 0, 0, 1, 0, 1, 1, 1, 1 }, new float[] { 0, 0, 0, 1, 1, 1, 0, 1, 0 } };
            foreach (float[] t in triangles)
            {
                writer.Write(new byte[12]);
                foreach (float f in t) writer.Write(f);
                writer.Write((short)0);
            }
            // Read blocks on the reader's options dialog; this Windows Forms timer ticks on that
            // dialog's message loop every 200 ms, clicks its accept button once the form is open,
            // then stops.
            Timer accept = new Timer { Interval = 200 };
            accept.Tick += delegate
            {
                Form options = Application.OpenForms.OfType<LORDERIA.Reader.STL.STLConvertionOptions>().FirstOrDefault();
                if (options != null)
                {
                    accept.Stop();
                    options.AcceptButton.PerformClick();
                }
            };
            accept.Start();

            EntityDocument doc;
            ArrayList entities = Read(new LORDERIA.Reader.STL.STLReader(), "part019.stl", stl.ToArray(), out doc);
            // Disposed once Read has returned, whether or not the dialog was ever found.
            accept.Dispose();

            Assert.IsType<LORDERIADualImage>(Assert.Single(entities));
            LORDERIAHeader header = ((IEntityDocumentAccess)doc).GetHeader();
            Assert.Equal(480, header.ExtMax.X);   // 96 dpi x 5 units
            Assert.Equal(480, header.ExtMax.Y);
            Assert.InRange(Convert.ToDouble(header.DynamicProperties.GetProperty("maxHeight")), 0.9, 1.0);
        }

        static string Write(FileWriter writer, string name, EN_UnitType units = EN_UnitType.UNITLESS, params LORDERIAEntity[] entities)
        {
            string path = TempFile(name);
            EntityDocument doc = new EntityDocument();
            ((IEntityDocumentAccess)doc).GetHeader().ScaleFactor = 1;
            ((IEntityDocumentAccess)doc).GetHeader().Units = units;
            // With no entities passed, the drawing is two lines forming an L: (0,0)-(10,0), then
            // (10,0)-(10,5).
            foreach (LORDERIAEntity entity in entities.Length > 0 ? entities : new LORDERIAEntity[] { new LORDERIALine(0, 0, 10, 0), new LORDERIALine(10, 0, 10, 5) })
            {
                LORDERIAEntity added = entity;
                // AddToList takes its argument by ref, and a foreach variable can't be passed by
                // ref, hence the local copy.
                doc.AddToList(ref added);
            }
            writer.SetDocumentInterface(doc);
            // The document must be bound before ExportFile; a false return fails the test here.
            Assert.True(writer.ExportFile(path, false));
            return path;
        }

        static string[] Commands(string path)
        {
            // Blank lines and lines starting with "!" or "(" are dropped; StartsWith is checked on
            // the untrimmed line.
            return File.ReadAllLines(path).Where(l => l.Trim() != "" && !l.StartsWith("!") && !l.StartsWith("(")).ToArray();
        }

        [Fact]
        public void CmdWriterWritesRelativeDraws()
        {
            // The pen starts at the origin, where the first line begins, so no move is written:
            // (10,0) and then (0,5) are the offsets of the two lines.
            Assert.Equal(new[] { "draw 10, 0", "draw 0, 5" }, Commands(Write(new LORDERIA.Writer.CMD.CMDWriter(), "part019.cmd")));
        }

        [Fact]
        public void LogoWriterWritesRelativeDraws()
        {
            string[] commands = Commands(Write(new LORDERIA.Writer.LOGO.LOGOWriter(), "part019w.logo"));
            // The LOGO writer writes its offsets with twelve decimal places.
            Assert.Equal(new[] { "draw 10.000000000000, 0.000000000000", "draw 0.000000000000, 5.000000000000" }, commands);

            // a lightweight polyline's line that starts apart from the one before is written too
            ETLLWPolyLine polyline = new ETLLWPolyLine();
            polyline.EntityList.Add(new LORDERIALine(0, 0, 10, 0));
            polyline.EntityList.Add(new LORDERIALine(20, 0, 20, 5));
            commands = Commands(Write(new LORDERIA.Writer.LOGO.LOGOWriter(), "part019lw.logo", EN_UnitType.UNITLESS, polyline));
            Assert.Equal("draw 0.000000000000, 5.000000000000", commands.Last());
        }

        // The written DIG file reads back as the drawing
        [Fact]
        public void DigWriterWritesRecordsTheReaderDraws()
        {
            // The written file is fed back through the reader under the same name.
            string path = Write(new LORDERIA.Writer.DIG.DIGWriter(), "part019w.dig");
            EntityDocument doc;
            ArrayList entities = Read(new LORDERIA.Reader.DIG.DIGReader(), "part019w.dig", File.ReadAllBytes(path), out doc);
            Assert.Equal(2, entities.Count);
            Assert.Equal(new double[] { 0, 0, 10, 0 }, Ends(entities[0]));
            Assert.Equal(new double[] { 10, 0, 10, 5 }, Ends(entities[1]));
        }

        [Fact]
        public void GcodeWriterWritesAbsoluteFeedMoves()
        {
            LORDERIA.Writer.GCODE.GCODEWriter writer = new LORDERIA.Writer.GCODE.GCODEWriter();
            // The setting is added before Write, which binds the document and exports it.
            writer.AddExportingSetting(EN_FileExportSettings.GcodeAbsoluteMode, true);
            string[] lines = File.ReadAllLines(Write(writer, "part019w.nc"));
            Assert.Contains("G90", lines);
            // Absolute mode gives the end point of the last line, (10,5), rather than an offset.
            Assert.Contains("G1 X10.000000000000 Y5.000000000000", lines.Select(l => l.Trim()));

            // a drawing in meters is written in inches
            writer = new LORDERIA.Writer.GCODE.GCODEWriter();
            writer.AddExportingSetting(EN_FileExportSettings.GcodeAbsoluteMode, true);
            lines = File.ReadAllLines(Write(writer, "part019w-m.nc", EN_UnitType.METERS));
            // 10 m and 5 m come out as 393.7 and 196.85, that is 39.37 per metre.
            Assert.Contains("G1 X393.700000000000 Y196.850000000000", lines.Select(l => l.Trim()));
        }
    }
}
