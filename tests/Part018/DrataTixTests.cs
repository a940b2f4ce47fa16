using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrataTix;
using EvdeVio.Object.Dialog;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using Xunit;

namespace Tests.Part018
{
    public class DrataTixTests
    {
        /// <summary>
        /// The canvas as frmCadDoc makes it: a core with its first layer, the view on it, and a
        /// handler on each event the view raises.
        /// </summary>
        static UserControl_ZoomView OpenView(List<EActionType> actions)
        {
            HmCadCore core = new HmCadCore();
            core._InitLayers();
            UserControl_ZoomView view = new UserControl_ZoomView(ref core);
            view.objectSelected += (s, e) => { };
            view.m_ObjectAction += (s, e) => actions.Add(e.m_EActionType);
            view.m_ChangeRedoUndoDisplayState += (s, e) => { };
            view.m_LayerObjectAction += (s, e) => { };
            view.m_LayerPropertyChanged += (s, e) => { };
            view.m_LayerSetAction += (s, e) => { };
            view.m_FrmMainDisplayStatue += (s, e) => { };
            view.m_SelectNodeStatue += (s, e) => { };
            view.m_DisPlayPos += (s, e) => { };
            return view;
        }

        static void Add(UserControl_ZoomView view, LorderiaShape shape, bool select)
        {
            shape.PlotFinished = true;
            view.GetCore().AddNewEntity(ref shape);
            if (select)
                view.GetSelectionManager().AddSelectedEntity(ref shape);
        }

        static List<LorderiaShape> Shapes(UserControl_ZoomView view)
        {
            List<LorderiaShape> shapes = new List<LorderiaShape>();
            view.GetCore().GetAllEntities(ref shapes);
            return shapes;
        }

        static HM_Line2D Line(UserControl_ZoomView view, float x0, float y0, float x1, float y1)
        {
            HM_Line2D line = new HM_Line2D(view);
            line.StartPoint = new LorderiaPoint(x0, y0);
            line.EndPoint = new LorderiaPoint(x1, y1);
            line.StartPoint_Vision = new LorderiaPoint(x0, y0);
            line.EndPoint_Vision = new LorderiaPoint(x1, y1);
            return line;
        }

        /// <summary>
        /// Opcodes of a job's instructions after Gen_Main's, as the card reads them.
        /// </summary>
        static List<int> Opcodes(byte[] job, int ins, int insLen)
        {
            List<int> opcodes = new List<int>();
            for (int i = 8; i < insLen; i += 8)
                opcodes.Add(job[ins + i + 1]);
            return opcodes;
        }

        // The canvas's prompts after Language ▸ Chinese and the restart, when the program runs in the
        // culture it saved ("zh-Hans"), come from its Chinese table, and after English from its English one.
        [Fact]
        public void CanvasPromptsComeInTheLanguageTheProgramRunsIn()
        {
            System.Globalization.CultureInfo started = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-Hans");
                Assert.Equal("预备模式", UserControl_ZoomViewLanguageManage.GetModeShowItem(EEditMode.Default));
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                Assert.Equal("Default Mode", UserControl_ZoomViewLanguageManage.GetModeShowItem(EEditMode.Default));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = started;
            }
        }

        [Fact]
        public void NewEntitiesAreMarkedWithTheirOwnInstructions()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            HM_Circle2D circle = new HM_Circle2D(view);
            circle.CenterPoint = new LorderiaPoint(5, 6);
            circle.Radius = 7;
            HM_Arc2D arc = new HM_Arc2D(view);
            arc.CenterPoint = new LorderiaPoint(1, 1);
            arc.Radius = 2;
            arc.SweepAngle = 90;
            HM_Ellipse2D ellipse = new HM_Ellipse2D(view);
            ellipse.MajorLength = 4;
            ellipse.RatioMinorMajor = 0.5f;
            HM_RegularPolygon hexagon = new HM_RegularPolygon(view);
            view.EditMode = EEditMode.Insert;
            hexagon.OnLButtonDown(0, new PointVal_t(0, 0));
            Assert.True(hexagon.OnLButtonDown(1, new PointVal_t(3, 0)));
            HM_Rectangle2D rectangle = new HM_Rectangle2D(view);
            rectangle.OnLButtonDown(0, new PointVal_t(0, 0));
            Assert.True(rectangle.OnLButtonDown(1, new PointVal_t(2, 1)));
            HM_Text2D text = new HM_Text2D(view, "I");
            OblaTia.Interface.TTF_Info ttf = text.getTTFInfo();
            ttf.fontType = "DejaVu Sans";
            ttf.fontSize = 10;
            ttf.strEdit = "I";
            ttf.PatternDataList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            text.setTTFInfo(ttf);
            text.setCurrentPoint(new System.Drawing.PointF(20, 30));
            Assert.True(new HM_TTF(view).Do_TTF_Hatch(ref text, "I", 20, 30));
            Assert.Equal(20, text.X, 3);
            Assert.InRange(text.Hight, 5, 10);

            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "part018_udm.bin");
            // no sky-writing extension, so each outline goes out as one instruction
            float jumpExtend = GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen;
            GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = 0;
            try
            {
                HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(path);
                gen.Gen_Main();
                foreach (LorderiaShape shape in new LorderiaShape[] { circle, arc, ellipse, hexagon, text })
                {
                    Add(view, shape, false);
                    Assert.Equal(1, shape.UDMGenBin(ref gen));
                }
                // then a rectangle marked twice with its hatch off
                Add(view, rectangle, false);
                rectangle.HatchLine = false;
                rectangle.MarkParameters.m_LaserPropritesStruct.m_repeatCount = 2;
                Assert.Equal(1, rectangle.UDMGenBin(ref gen));
                gen.End_Main();
                Assert.Equal(0, gen.SaveToFile());
            }
            finally
            {
                GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = jumpExtend;
            }

            byte[] job = File.ReadAllBytes(path);
            int ins = (int)BitConverter.ToUInt32(job, 16), insLen = (int)BitConverter.ToUInt32(job, 20);
            int data = (int)BitConverter.ToUInt32(job, 24);
            List<int> opcodes = Opcodes(job, ins, insLen);
            // circle, arc, ellipse, then the hexagon as one closed polyline of 7 points and the
            // letter I as one closed outline
            Assert.Equal(new[] { 0x72, 0x73, 0x74, 0x71, 0x71 }, opcodes.GetRange(0, 5).ToArray());
            // the rectangle's outline between the loop's head (counter, start, step) and its tail
            // (count, jump back)
            Assert.Equal(new[] { 0x11, 0x11, 0x11, 0x71, 0x20, 0x32 }, opcodes.GetRange(5, 6).ToArray());
            Assert.Equal(5f, BitConverter.ToSingle(job, data));
            Assert.Equal(7f, BitConverter.ToSingle(job, data + 20));
            Assert.Equal(7, BitConverter.ToUInt16(job, ins + 8 * 4 + 2));
            int hexagonData = data + BitConverter.ToInt32(job, ins + 8 * 4 + 4);
            Assert.Equal(3f, BitConverter.ToSingle(job, hexagonData), 3);
        }

        // Insert Arc and Insert Arc CW clicked at centre (30,-45), start 0° and end 90°: the arc
        // runs from the start click round the way its tool turns to the end click, anticlockwise over
        // the top right quarter, clockwise round the other three; the card's arc instruction takes
        // the same arc, from its lower angle upwards.
        [Fact]
        public void ArcsRunFromTheStartClickTheWayTheirToolTurnsToTheEndClick()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            view.EditMode = EEditMode.Insert;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "part018_arcs.bin");
            HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(path);
            gen.Gen_Main();
            foreach (HM_Arc2D arc in new HM_Arc2D[] { new HM_Arc2D(view), new HM_clockwiseArc2D(view) })
            {
                arc.OnLButtonDown(0, new PointVal_t(30, -45));
                arc.OnLButtonDown(1, new PointVal_t(40, -45));
                Assert.True(arc.OnLButtonDown(2, new PointVal_t(30, -35)));
                List<LorderiaPoint> points = arc.GetBoundaryPoints()[0];
                Assert.Equal(40, points[0].X, 3);
                Assert.Equal(-45, points[0].Y, 3);
                // the last point is the end click, and the canvas, PLT and marks take these points
                Assert.Equal(30, points[points.Count - 1].X, 3);
                Assert.Equal(-35, points[points.Count - 1].Y, 3);
                bool anticlockwise = !(arc is HM_clockwiseArc2D);
                Assert.Equal(anticlockwise, points.All(p => p.X > 29.99 && p.Y > -45.01));
                Assert.Equal(anticlockwise ? -45 : -55, points.Min(p => p.Y), 1);
                Add(view, arc, false);
                Assert.Equal(1, arc.UDMGenBin(ref gen));
            }
            gen.End_Main();
            Assert.Equal(0, gen.SaveToFile());

            byte[] job = File.ReadAllBytes(path);
            int ins = (int)BitConverter.ToUInt32(job, 16), data = (int)BitConverter.ToUInt32(job, 24);
            // start and sweep of each arc instruction: 0° up 90°, then 90° up 270° (as -270°)
            float[][] marked = new float[2][];
            for (int k = 0; k < 2; k++)
            {
                Assert.Equal(0x73, job[ins + 8 * (k + 1) + 1]);
                int at = data + BitConverter.ToInt32(job, ins + 8 * (k + 1) + 4);
                marked[k] = new[] { BitConverter.ToSingle(job, at + 20), BitConverter.ToSingle(job, at + 24) };
            }
            Assert.Equal(new[] { 0f, 90f }, marked[0]);
            Assert.Equal(new[] { -270f, 270f }, marked[1]);
        }

        // Delete, Undo, then a new action: the new action drops the undone delete step, and the
        // shapes that the undo put back still draw on the canvas.
        [Fact]
        public void ShapesPutBackByUndoingADeleteStillDrawAfterTheNextAction()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            HM_Line2D line = Line(view, 0, 0, 10, 0);
            Add(view, line, true);
            view.SetTool_Del();
            view.UnDo();
            Assert.Contains(line, Shapes(view));

            view.GetSelectionManager().SelectedEntityListClear();
            Add(view, Line(view, 0, 5, 10, 5), true);
            view.SetTool_Del();
            Assert.Equal(new LorderiaShape[] { line }, Shapes(view));
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(200, 200))
            {
                object[] graphics = { System.Drawing.Graphics.FromImage(bitmap) };
                typeof(UserControl_ZoomView).GetMethod("_DrawAll_Canvas", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, graphics);
            }
        }

        // Lines a to e drawn and e deleted, so each line knows its place; then c and b are picked
        // in that order and deleted, and Undo puts them back between a and d, where they stood.
        [Fact]
        public void UndoOfADeletePutsTheShapesBackWhereTheyStood()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            List<LorderiaShape> lines = new List<LorderiaShape>();
            for (int i = 0; i < 5; i++)
            {
                lines.Add(Line(view, 0, i, 10, i));
                Add(view, lines[i], i == 4);
            }
            view.SetTool_Del();
            foreach (LorderiaShape picked in new[] { lines[2], lines[1] })
            {
                LorderiaShape shape = picked;
                view.GetSelectionManager().AddSelectedEntity(ref shape);
            }
            view.SetTool_Del();
            Assert.Equal(new[] { lines[0], lines[3] }, Shapes(view));

            view.UnDo();
            Assert.Equal(lines.GetRange(0, 4), Shapes(view));
        }

        // A line on the first layer and one on the second, both copied: Delete while the paste
        // still floats removes both originals, and Undo brings both back.
        [Fact]
        public void DeleteDuringAPasteRemovesTheOriginalsOnEveryLayer()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            Add(view, Line(view, 0, 0, 10, 0), true);
            view.GetCore().SetCurrentLayer(1);
            Add(view, Line(view, 0, 5, 10, 5), true);
            view.SetTool_Copy();
            view.SetTool_Paste();
            view.SetTool_Del();
            Assert.Empty(Shapes(view));

            view.UnDo();
            Assert.Equal(2, Shapes(view).Count);
        }

        // A line with two hatch patterns grouped with another line: undoing the group gives the
        // first line back both of its patterns.
        [Fact]
        public void UndoOfAGroupKeepsEveryHatchPatternOfItsShapes()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            HM_Line2D line = Line(view, 0, 0, 10, 0);
            line.PatternDataList.Add(new Lorderia.Framework.Hatch.HatchPatternLine { Spacing = 1 });
            line.PatternDataList.Add(new Lorderia.Framework.Hatch.HatchPatternLine { Spacing = 2 });
            Add(view, line, true);
            Add(view, Line(view, 0, 5, 10, 5), true);

            view.DoGroup();
            view.UnDo();
            Assert.Contains(line, Shapes(view));
            Assert.Equal(new[] { 1f, 2f }, line.PatternDataList.Select(p => ((Lorderia.Framework.Hatch.HatchPatternLine)p).Spacing).ToArray());
        }

        [Fact]
        public void EllipseDrawnWithItsMajorAxisUprightStandsUpright()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            view.EditMode = EEditMode.Insert;
            HM_Ellipse2D ellipse = new HM_Ellipse2D(view);
            ellipse.OnLButtonDown(0, new PointVal_t(0, 0));
            ellipse.OnLButtonDown(1, new PointVal_t(0, 4));
            Assert.True(ellipse.OnLButtonDown(2, new PointVal_t(2, 0)));
            List<LorderiaPoint> points = ellipse.ArcToPolyLine();
            Assert.InRange(points.Max(p => Math.Abs(p.Y)), 3.9, 4.01);
            Assert.InRange(points.Max(p => Math.Abs(p.X)), 1.9, 2.01);
        }

        [Fact]
        public void LineAndTextAreGroupedAndTheGroupIsUndoneAndRedone()
        {
            List<EActionType> actions = new List<EActionType>();
            UserControl_ZoomView view = OpenView(actions);
            Add(view, Line(view, 0, 0, 10, 0), true);
            HM_Text2D text = new HM_Text2D(view, "A");
            text.Vertices.Add(new LorderiaPoint(0, 5));
            text.Vertices.Add(new LorderiaPoint(1, 8));
            Add(view, text, true);

            view.DoGroup();
            Assert.Single(Shapes(view));
            Assert.IsType<HM_Group>(Shapes(view)[0]);
            Assert.Contains(EActionType.AddShape, actions);

            view.UnDo();
            Assert.Equal(2, Shapes(view).Count);
            view.ReDo();
            Assert.Single(Shapes(view));
            Assert.IsType<HM_Group>(Shapes(view)[0]);
        }

        // A text QW34 changed to WWWWWWWW through the double-click dialog, then Undo: the outline
        // it is marked with is QW34's again.
        [Fact]
        public void UndoOfATextEditGivesBackTheOldOutline()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            HM_Text2D text = Tests.Part021.JalraNexTests.MakeText(view, "QW34", 0, 0);
            Add(view, text, true);
            Tests.Part017.PropertyGridViewTests.WhenShown<EditTextForm>(form =>
            {
                ((System.Windows.Forms.TextBox)typeof(EditTextForm).GetField("textBoxX_Input", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).Text = "WWWWWWWW";
                typeof(EditTextForm).GetMethod("buttonX_Ok_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            });
            typeof(UserControl_ZoomView).GetMethod("pictureBox_Canvas_DoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] { view, EventArgs.Empty });
            Assert.Equal("WWWWWWWW", text.getTTFInfo().strEdit);

            view.UnDo();
            Assert.Equal("QW34", text.getTTFInfo().strEdit);
            Assert.Equal(text.Vertices.Select(p => (p.X, p.Y)), text.Vertices_Vision.Select(p => (p.X, p.Y)));
        }

        [Fact]
        public void CircleIsArrayedRoundTheSelectionCentre()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            HM_Circle2D circle = new HM_Circle2D(view);
            circle.CenterPoint = new LorderiaPoint(10, 0);
            circle.Radius = 1;
            Add(view, circle, true);
            view.GetSelectionManager().RefreshBounds();

            _stPolarArrayData polar = new _stPolarArrayData();
            polar._fPolarArrayCenterX = 10;
            polar._fPolarArrayRadius = 10;
            polar._fPolarArraySpace = 90;
            polar._nPolarArrayNum = 4;
            view.DoPolyArrayShape(polar);

            List<LorderiaShape> shapes = Shapes(view);
            Assert.Equal(4, shapes.Count);
            List<string> centres = shapes.ConvertAll(s => Math.Round(((HM_Circle2D)s).CenterX) + "," + Math.Round(((HM_Circle2D)s).CenterY));
            Assert.Equal(new[] { "-10,0", "0,-10", "0,10", "10,0" }, centres.OrderBy(c => c, StringComparer.Ordinal).ToArray());
            view.UnDo();
            Assert.Single(Shapes(view));
        }

        [Fact]
        public void LogoIsExplodedIntoItsPolylines()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            HM_Logo logo = new HM_Logo(view);
            logo.SetNewVertices(new List<List<LorderiaPoint>>
            {
                new List<LorderiaPoint> { new LorderiaPoint(0, 0), new LorderiaPoint(5, 0), new LorderiaPoint(5, 5) },
                new List<LorderiaPoint> { new LorderiaPoint(10, 0), new LorderiaPoint(12, 3) },
            });
            Add(view, logo, true);

            view.Explode();

            List<LorderiaShape> shapes = Shapes(view);
            Assert.Equal(2, shapes.Count);
            Assert.All(shapes, s => Assert.Equal(LorderiaShapeType.Polyline, s.ShapeType));
        }

        [Fact]
        public void RectangleIsWrittenAsPlotterPenMoves()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            HM_Rectangle2D rectangle = new HM_Rectangle2D(view);
            view.EditMode = EEditMode.Insert;
            rectangle.OnLButtonDown(0, new PointVal_t(1, 2));
            Assert.True(rectangle.OnLButtonDown(1, new PointVal_t(3, 5)));

            Assert.Equal("PU40,80;PD120,80;PD120,200;PD40,200;PD40,80;", Plt(rectangle).Replace("\r", "").Replace("\n", ""));
        }

        static string Plt(LorderiaShape shape)
        {
            using (StreamWriter sw = new StreamWriter(new MemoryStream()))
            {
                shape.ConventToPlt(sw);
                sw.Flush();
                sw.BaseStream.Position = 0;
                return new StreamReader(sw.BaseStream).ReadToEnd();
            }
        }

        // a line pattern 1 apart, given as the hatch dialog gives it, fills both closed shapes when
        // they are drawn; the circle's hatch lines are exported to PLT after its outline
        [Fact]
        public void CircleAndRectangleAreLineHatchedAndTheCircleHatchIsExported()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            view.EditMode = EEditMode.Insert;
            HM_Circle2D circle = new HM_Circle2D(view);
            circle.CenterPoint = new LorderiaPoint(0, 0);
            circle.Radius = 5;
            HM_Rectangle2D rectangle = new HM_Rectangle2D(view);
            rectangle.OnLButtonDown(0, new PointVal_t(20, 0));
            Assert.True(rectangle.OnLButtonDown(1, new PointVal_t(30, 10)));
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(10, 10)))
            {
                foreach (LorderiaShape shape in new LorderiaShape[] { circle, rectangle })
                {
                    shape.PatternDataList.Add(new Lorderia.Framework.Hatch.HatchPatternLine { Spacing = 1 });
                    shape.IsCalHatchDate = true;
                    shape.Draw_Final(g);
                    // about ten lines across 10 mm, each as its two ends
                    Assert.InRange(shape.HatchPointData.Count, 16, 24);
                }
            }
            Assert.InRange(rectangle.HatchPointData.Min(p => p.X), 19.9, 20.1);
            Assert.InRange(circle.HatchPointData.Max(p => Math.Abs(p.Y)), 4, 5);

            string[] plt = Plt(circle).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.StartsWith("PU200,0;", plt[0]);
            Assert.Equal(circle.HatchPointData.Count / 2, plt.Count(l => l.Trim() == "LT;"));

            // circle hatch: a rectangle centred on the Y axis is filled inside its outline, and one
            // smaller than half the spacing is left unfilled
            foreach (float size in new[] { 10f, 0.2f })
            {
                HM_Rectangle2D centred = new HM_Rectangle2D(view);
                centred.OnLButtonDown(0, new PointVal_t(-size / 2, 10));
                Assert.True(centred.OnLButtonDown(1, new PointVal_t(size / 2, 10 + size)));
                centred.PatternDataList.Add(new Lorderia.Framework.Hatch.HatchPatternLine { Spacing = 1, CircleHatchEnable = true });
                centred.IsCalHatchDate = true;
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(10, 10)))
                    centred.Draw_Final(g);
                Assert.Equal(size > 1, centred.HatchPointData.Count > 0);
                Assert.All(centred.HatchPointData, p => Assert.InRange(p.Y, 9.9, 20.1));
            }
        }

        // Insert Bmp: a 24-bit BMP and an 8-bit PNG come in at their pixels at the screen's 96 dpi,
        // centred on the origin
        [Fact]
        public void BitmapsComeInAtTheSizeOfTheirPixels()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            foreach (System.Drawing.Imaging.PixelFormat format in new[] { System.Drawing.Imaging.PixelFormat.Format24bppRgb, System.Drawing.Imaging.PixelFormat.Format8bppIndexed })
            {
                bool bmp = format == System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, bmp ? "part018.bmp" : "part018.png");
                using (System.Drawing.Bitmap file = new System.Drawing.Bitmap(96, 48, format))
                    file.Save(path, bmp ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
                HM_Image image = new HM_Image(view);
                image.SetImageData(path);
                Assert.Equal(25.4f, image.ImageWidth, 3);
                Assert.Equal(12.7f, image.ImageHeight, 3);
                Assert.Equal(-12.7f, image.Location.X, 3);
            }
        }

        // marking an image samples its grays: a 2 x 2 BMP, black left and white right, taken at 4 x 4
        // blends the middle and keeps its right edge white
        [Fact]
        public void ImageIsSampledForMarkingWithItsEdgeGrays()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "part018_edge.bmp");
            using (System.Drawing.Bitmap file = new System.Drawing.Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                for (int y = 0; y < 2; y++)
                {
                    file.SetPixel(0, y, System.Drawing.Color.Black);
                    file.SetPixel(1, y, System.Drawing.Color.White);
                }
                file.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            HM_Image image = new HM_Image(OpenView(new List<EActionType>()));
            image.SetImageData(path);

            List<int> grays = image.BilinearScaleImagePixel(4, 4);

            Assert.Equal(16, grays.Count);
            Assert.Equal(new[] { 0, 127, 255, 255 }, grays.Take(4));
            Assert.Equal(new[] { 0, 127, 255, 255 }, grays.Skip(12));
        }

        // Two QR codes of different text aligned to the left, then Undo and Redo: each code keeps
        // its own text.
        [Fact]
        public void RedoOfAnAlignmentGivesEachBarcodeItsOwnData()
        {
            UserControl_ZoomView view = OpenView(new List<EActionType>());
            List<HM_Barcode> barcodes = new List<HM_Barcode>();
            foreach (string text in new[] { "HELLO123", "WORLD456" })
            {
                HM_Barcode barcode = new HM_Barcode(view);
                Dradefen.Barcodes.EncodeData data = new Dradefen.Barcodes.EncodeData();
                data.Init();
                data.bcType = Dradefen.Barcodes.eBarcodeType.BCD_QRCODE;
                data.szString = text;
                data.nQRMask = Dradefen.Barcodes.eQRMask.QRMSK_DEFAULT;
                data.dBCHeight = 21;
                barcode.SetEncodeData(data);
                barcode.CreateBarcode();
                barcode.LocationX = 30 * barcodes.Count;
                barcode.CreateBarcode();
                barcodes.Add(barcode);
                Add(view, barcode, true);
            }
            view.GetSelectionManager().RefreshBounds();

            view.SetTool_ReLayout(HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_LeftBound);
            view.UnDo();
            view.ReDo();
            Assert.Equal(new[] { "HELLO123", "WORLD456" }, barcodes.Select(b => b.GetEncodeData().szString).ToArray());
        }

        // Calibration marks of style 3 for the sizes 10 and 20: each size gets its square, its two
        // axes, its X and Y labels and its two diagonals, once
        [Fact]
        public void CalibrationMarksHoldEachSizeOnce()
        {
            List<LorderiaShape> marks = new List<LorderiaShape>();
            OpenView(new List<EActionType>()).GetCarlibateShapeList(ref marks, new List<double> { 10, 20 }, 3);

            Assert.Equal(14, marks.Count);
            Assert.Equal(new[] { 10.0, 20.0 }, marks.OfType<HM_Rectangle2D>().Select(r => r.Width));
            Assert.Equal(8, marks.OfType<HM_Line2D>().Count());
        }

        // made as the barcode tool makes it, then given a new size as the property panel applies it
        [Fact]
        public void QrBarcodeIsRemadeAtTheWidthGiven()
        {
            HM_Barcode barcode = new HM_Barcode(OpenView(new List<EActionType>()));
            Dradefen.Barcodes.EncodeData data = new Dradefen.Barcodes.EncodeData();
            data.Init();
            data.bcType = Dradefen.Barcodes.eBarcodeType.BCD_QRCODE;
            data.szString = "HELLO123";
            data.nQRMask = Dradefen.Barcodes.eQRMask.QRMSK_DEFAULT;
            data.dBCHeight = 21;   // a 21 x 21 symbol: modules of 1
            barcode.SetEncodeData(data);
            barcode.CreateBarcode();
            Assert.Equal(21, barcode.Width, 6);

            barcode.Width = 42;
            barcode.Height = 42;
            barcode.CreateBarcode();
            Assert.Equal(42, barcode.Width, 6);
            Assert.Equal(2, barcode.GetEncodeData().dNarrowBarWidth, 6);
        }
    }
}
