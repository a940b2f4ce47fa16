using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrataTix;
using JalraNex;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using Xunit;

namespace Tests.Part021
{
    public class MarkFormsTests
    {
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Runs the message loop (the card's window messages) until done holds or the time is up.</summary>
        static void Pump(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Whether the document's canvas, as it paints now, draws at the point (x, y) of the drawing.</summary>
        static bool Drawn(frmCadDoc doc, double x, double y)
        {
            PictureBox canvas = (PictureBox)Field(doc.m_HansZoomCtrl, "pictureBox_Canvas");
            using (Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(bitmap, canvas.ClientRectangle);
                int px = (int)Math.Round(doc.m_HansZoomCtrl.GetPixelFromValueX((float)x)), py = (int)Math.Round(doc.m_HansZoomCtrl.GetPixelFromValueY((float)y));
                Color background = bitmap.GetPixel(px + 8, py + 8);
                for (int i = -1; i <= 1; i++)
                    for (int j = -1; j <= 1; j++)
                        if (bitmap.GetPixel(px + i, py + j) != background)
                            return true;
                return false;
            }
        }

        /// <summary>The centre of the first circle instruction (0x72) of a job file.</summary>
        static PointF CircleCentre(string file)
        {
            byte[] job = File.ReadAllBytes(file);
            int ins = BitConverter.ToInt32(job, 16), insLen = BitConverter.ToInt32(job, 20), data = BitConverter.ToInt32(job, 24);
            int i = 0;
            while (job[ins + i + 1] != 0x72) i += 8;
            Assert.True(i < insLen);
            int at = data + BitConverter.ToInt32(job, ins + i + 4);
            return new PointF(BitConverter.ToSingle(job, at), BitConverter.ToSingle(job, at + 4));
        }

        /// <summary>
        /// A line, a circle, an arc, an ellipse and the text "AB12", each made from its tool's
        /// clicks, in that order.
        /// </summary>
        static List<LorderiaShape> AddDrawing(frmCadDoc doc)
        {
            UserControl_ZoomView view = doc.m_HansZoomCtrl;
            view.EditMode = EEditMode.Insert;
            HM_Text2D text = JalraNexTests.MakeText(view, "AB12", 0, -15);
            Dictionary<LorderiaShape, double[]> clicks = new Dictionary<LorderiaShape, double[]>
            {
                { new HM_Line2D(view), new double[] { -20, 0, -10, 0 } },
                { new HM_Circle2D(view), new double[] { 3, 4, 5, 4 } },
                { new HM_Arc2D(view), new double[] { 12, 0, 16, 0, 12, 4 } },
                { new HM_Ellipse2D(view), new double[] { -5, 10, -1, 10, -5, 12 } },
                { text, new double[0] },
            };
            foreach (LorderiaShape shape in clicks.Keys)
            {
                LorderiaShape added = shape;
                for (int i = 0; i < clicks[shape].Length; i += 2)
                    shape.OnLButtonDown(i / 2, new PointVal_t(clicks[shape][i], clicks[shape][i + 1]));
                Assert.True(doc.m_core.AddNewEntity(ref added));
            }
            view.EditMode = EEditMode.Default;
            return clicks.Keys.ToList();
        }

        /// <summary>The length of a shape's outline, as the canvas draws it.</summary>
        static double OutlineLength(LorderiaShape shape)
        {
            double length = 0;
            foreach (List<LorderiaPoint> stroke in shape.GetBoundaryPoints())
                for (int i = 1; i < stroke.Count; i++)
                    length += Math.Sqrt(Math.Pow(stroke[i].X - stroke[i - 1].X, 2) + Math.Pow(stroke[i].Y - stroke[i - 1].Y, 2));
            return length;
        }

        /// <summary>The length a job file marks with lines (0x70) and polylines (0x71), and its circle instructions (0x72).</summary>
        static double MarkedLength(string file, out int circles)
        {
            byte[] job = File.ReadAllBytes(file);
            int ins = BitConverter.ToInt32(job, 16), insLen = BitConverter.ToInt32(job, 20), data = BitConverter.ToInt32(job, 24);
            double length = 0;
            circles = 0;
            for (int i = 0; i < insLen; i += 8)
            {
                int op = job[ins + i + 1], at = data + BitConverter.ToInt32(job, ins + i + 4);
                // a line whose z is 1 is a laser-off move of fly mark's
                int count = op == 0x70 && BitConverter.ToSingle(job, at + 8) == 0 ? 2 : op == 0x71 ? BitConverter.ToUInt16(job, ins + i + 2) : 0;
                for (int k = 1; k < count; k++, at += 16)
                    length += Math.Sqrt(Math.Pow(BitConverter.ToSingle(job, at + 16) - BitConverter.ToSingle(job, at), 2) + Math.Pow(BitConverter.ToSingle(job, at + 20) - BitConverter.ToSingle(job, at + 4), 2));
                circles += op == 0x72 ? 1 : 0;
                i += op == 0x40 || op == 0x41 ? 8 : 0;
            }
            return length;
        }

        // Rotary mark: one click on Mark sends the drawing, each shape once and whole, cut into the
        // part's strips, and the card runs it once, so one mark is counted, though the form's
        // download-done step enters exec mode twice for the first packet.
        [Fact]
        public void RotaryMarkCountsOneClickAsOneMark()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            try
            {
                double length = AddDrawing(main.GetCurrentDoc()).Sum(OutlineLength);
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                using (RotateMark form = new RotateMark())
                {
                    form.setDevicemange(ref card);
                    form.setDoc(main.GetCurrentDoc());
                    form.Show();
                    Call(form, "button_Mark_Click", null, EventArgs.Empty);
                    int circles;
                    Assert.Equal(length, MarkedLength(AppDomain.CurrentDomain.BaseDirectory + "udm.bin", out circles), 2);
                    Pump(() => (int)Field(form, "markCount") > 0, 20);
                    Pump(() => false, 1);
                    Assert.Equal(1, (int)Field(form, "markCount"));
                }
            }
            finally
            {
                main.Dispose();
            }
        }

        // Multi-axis mark and 4-axis fly mark with linkage (debug enabled, so no homing is
        // needed) send the drawing each shape once and whole: multi-axis writes the circle with its
        // own instruction, on its own or grouped with the line, and the other shapes as polylines;
        // 4-axis fly sends every shape as polylines, after the platform's move from the origin to
        // its first cell's centre (-10, 10).
        [Fact]
        public void MultiAxisAndFourAxisFlyMarkEachShapeOnceAndWhole()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            bool debug = GlobalManager.HM_GlobalData.MulAxisDebugEnable;
            GlobalManager.HM_GlobalData.MulAxisDebugEnable = true;
            try
            {
                List<LorderiaShape> drawing = AddDrawing(main.GetCurrentDoc());
                double length = drawing.Sum(OutlineLength);
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                string file = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
                int circles;
                for (int grouped = 0; grouped < 2; grouped++)
                {
                    // then the line and the circle grouped: the circle still goes out once
                    for (int i = 0; grouped == 1 && i < 2; i++)
                    {
                        LorderiaShape shape = drawing[i];
                        main.GetCurrentDoc().m_HansZoomCtrl.GetSelectionManager().AddSelectedEntity(ref shape);
                    }
                    if (grouped == 1)
                        main.GetCurrentDoc().m_HansZoomCtrl.DoGroup();
                    using (MultiAxisMark form = new MultiAxisMark())
                    {
                        form.setDevicemange(ref card);
                        form.setDoc(main.GetCurrentDoc());
                        form.Show();
                        Call(form, "button_Mark_Click", null, EventArgs.Empty);
                        Assert.Equal(length - OutlineLength(drawing[1]), MarkedLength(file, out circles), 2);
                        Assert.Equal(1, circles);
                    }
                }
                using (MultiAxisFlyMark form = new MultiAxisFlyMark())
                {
                    form.setDevicemange(ref card);
                    form.setDoc(main.GetCurrentDoc());
                    form.Show();
                    Assert.True(((CheckBox)Field(form, "checkBox_motoEnable")).Checked);
                    Call(form, "button_Mark_Click", null, EventArgs.Empty);
                    Assert.Equal(length + Math.Sqrt(200), MarkedLength(file, out circles), 2);
                    Assert.Equal(0, circles);
                }
            }
            finally
            {
                GlobalManager.HM_GlobalData.MulAxisDebugEnable = debug;
                main.Dispose();
            }
        }

        // 4-axis fly mark of a drawing with no width, a single vertical line, sorted X first and
        // then Y first: the grid still gets one column, and the line goes out whole after the
        // platform's move to its cell.
        [Fact]
        public void FourAxisFlyMarkSendsAVerticalLine()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            bool debug = GlobalManager.HM_GlobalData.MulAxisDebugEnable, xFirst = GlobalManager.FlyMarkData.FourAxis.SortXFirst;
            GlobalManager.HM_GlobalData.MulAxisDebugEnable = true;
            try
            {
                UserControl_ZoomView view = main.GetCurrentDoc().m_HansZoomCtrl;
                view.EditMode = EEditMode.Insert;
                LorderiaShape line = new HM_Line2D(view);
                line.OnLButtonDown(0, new PointVal_t(5, -5));
                line.OnLButtonDown(1, new PointVal_t(5, 5));
                Assert.True(main.GetCurrentDoc().m_core.AddNewEntity(ref line));
                view.EditMode = EEditMode.Default;
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                foreach (bool sortXFirst in new[] { true, false })
                {
                    GlobalManager.FlyMarkData.FourAxis.SortXFirst = sortXFirst;
                    using (MultiAxisFlyMark form = new MultiAxisFlyMark())
                    {
                        form.setDevicemange(ref card);
                        form.setDoc(main.GetCurrentDoc());
                        form.Show();
                        Call(form, "button_Mark_Click", null, EventArgs.Empty);
                        int circles;
                        Assert.Equal(10 + Math.Sqrt(250), MarkedLength(AppDomain.CurrentDomain.BaseDirectory + "udm.bin", out circles), 2);
                    }
                }
            }
            finally
            {
                GlobalManager.HM_GlobalData.MulAxisDebugEnable = debug;
                GlobalManager.FlyMarkData.FourAxis.SortXFirst = xFirst;
                main.Dispose();
            }
        }

        // Quick mark of a job that needs two packets: a 10 mm square hatched 1 mm apart, nine
        // lines, with four hatch lines a packet. The first packet ends with more to come, so the
        // second follows with the five lines left.
        [Fact]
        public void QuickMarkSendsTheSecondPacketOfAJob()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            int packetLength = GlobalManager.UDM_BinSet.UDM_Length;
            GlobalManager.UDM_BinSet.UDM_Length = 4;
            string last = AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";
            File.Delete(last);
            try
            {
                UserControl_ZoomView view = main.GetCurrentDoc().m_HansZoomCtrl;
                view.EditMode = EEditMode.Insert;
                LorderiaShape square = new HM_Rectangle2D(view);
                square.OnLButtonDown(0, new PointVal_t(0, 0));
                square.OnLButtonDown(1, new PointVal_t(10, 10));
                Assert.True(main.GetCurrentDoc().m_core.AddNewEntity(ref square));
                view.EditMode = EEditMode.Default;
                square.PatternDataList.Add(new Lorderia.Framework.Hatch.HatchPatternLine { Spacing = 1 });
                square.IsCalHatchDate = true;
                using (Graphics g = Graphics.FromImage(new Bitmap(10, 10)))
                    square.Draw_Final(g);
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                using (QuickMarkForm form = new QuickMarkForm(main.GetCurrentDoc()))
                {
                    Assert.Equal(0, form.setDevicemange(ref card));
                    form.Show();
                    // the second packet is built and sent on a worker thread; Stop waits for it
                    Pump(() => Field(form, "thread") is System.Threading.Thread t && !t.IsAlive, 10);
                    Call(form, "_processStopMark");
                }
                int circles;
                Assert.True(File.Exists(last));
                Assert.Equal(50, MarkedLength(last, out circles), 2);
            }
            finally
            {
                GlobalManager.UDM_BinSet.UDM_Length = packetLength;
                main.Dispose();
            }
        }

        // Fly mark (Mark > Fly general mark) sends the drawing, the circle with it, each shape
        // once and whole: the laser marks each segment of the shapes' (start, end) pairs and is off
        // on the moves between them.
        [Fact]
        public void FlyMarkMarksEachShapeOnceAndWhole()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            float jumpExtend = GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen;
            // no sky-writing extension, which sends a line as a polyline without its laser-off flag
            GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = 0;
            try
            {
                double length = AddDrawing(main.GetCurrentDoc()).Sum(OutlineLength);
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                using (FlyMark form = new FlyMark())
                {
                    form.setDevicemange(ref card);
                    form.setDoc(main.GetCurrentDoc());
                    form.Show();
                    Call(form, "button_Mark_Click", null, EventArgs.Empty);
                    int circles;
                    Assert.Equal(length, MarkedLength(AppDomain.CurrentDomain.BaseDirectory + "udm.bin", out circles), 2);
                }
            }
            finally
            {
                GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = jumpExtend;
                main.Dispose();
            }
        }

        // General mark: a hatch with more lines than a packet of the card holds (here four) is
        // sent in two: when the first packet is in, the rest is built into udm1.bin and sent.
        [Fact]
        public void GeneralMarkSendsTheRestOfALargeJobInAFollowOnPacket()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            int packetLength = GlobalManager.UDM_BinSet.UDM_Length;
            GlobalManager.UDM_BinSet.UDM_Length = 4;
            string rest = AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";
            File.Delete(rest);
            try
            {
                LorderiaShape circle = JalraNexTests.AddCircle(main.GetCurrentDoc(), 0, 0, 5);
                circle.PatternDataList.Add(new Lorderia.Framework.Hatch.HatchPatternLine { Spacing = 1 });
                circle.IsCalHatchDate = true;
                using (Graphics g = Graphics.FromImage(new Bitmap(10, 10)))
                    circle.Draw_Final(g);
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                using (GeneralMarkModeForm form = new GeneralMarkModeForm(main.GetCurrentDoc()))
                {
                    form.setDevicemange(ref card);
                    form.Show();
                    Call(form, "buttonX_StartMark_Click", null, EventArgs.Empty);
                    Pump(() => File.Exists(rest), 20);
                    Assert.True(File.Exists(rest));
                }
            }
            finally
            {
                GlobalManager.UDM_BinSet.UDM_Length = packetLength;
                main.Dispose();
            }
        }

        // Fly mark settings: an alarm that the status poll reads from the controller stops the
        // poll (it resets the controller each time it reads it) until Reset.
        [Fact]
        public void FlyMarkStatusPollStopsOnAnAlarm()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
            card.HM_RegWrite_AsUInt(0x7C600064, 1, 1);
            try
            {
                using (FlyMarkForm form = new FlyMarkForm((List<frmCadDoc>)Field(main, "m_lstCadDoc"), card))
                {
                    form.Show();
                    Timer poll = (Timer)Field(form, "timer_WorkStatue");
                    poll.Enabled = true;
                    Call(form, "timer_WorkStatue_Tick", null, EventArgs.Empty);
                    Assert.False(poll.Enabled);
                    form.Close();
                }
            }
            finally
            {
                card.HM_RegWrite_AsUInt(0x7C600064, 1, 0);
                main.Dispose();
            }
        }

        // Multi-card mark with Recycle ticked: one click on Mark marks again each time the card
        // halts, until Stop.
        [Fact]
        public void MultiCardRecycleMarksUntilStop()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            try
            {
                JalraNexTests.AddCircle(main.GetCurrentDoc(), 3, 4, 2);
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                using (MulCardMark form = new MulCardMark(main, (List<GlobalManager.DeviceInfo>)Field(main, "m_lstDeviceInfo")))
                {
                    form.m_updateDeviceListEvent += delegate { };
                    form.setDevicemange(ref card);
                    form.Show();
                    ((CheckBox)Field(form, "checkBox_RecycleMark")).Checked = true;
                    Control marked = (Control)Field(form, "textBoxX_HitNum");
                    Call(form, "button_Mark_Click", null, EventArgs.Empty);
                    Pump(() => marked.Text == "3", 20);
                    Assert.Equal("3", marked.Text);
                    Call(form, "button_Stop_Click", null, EventArgs.Empty);
                    string stopped = marked.Text;
                    Pump(() => false, 1);
                    Assert.Equal(stopped, marked.Text);
                }
            }
            finally
            {
                main.Dispose();
            }
        }

        // Several documents mark, Bin mode: job files loaded from a folder other than the
        // program's are sent from that folder (the open dialog leaves it in the path box and the
        // bare names in the list) and marked.
        [Fact]
        public void ManyDocMarkSendsABinFromTheFolderItWasLoadedFrom()
        {
            string folder = Path.Combine(Path.GetTempPath(), "part021_bins");
            Directory.CreateDirectory(folder);
            HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(Path.Combine(folder, "job.bin"));
            gen.Gen_Main();
            gen.Gen_Line2D(new PointVal_t(0, 0), new PointVal_t(5, 5));
            gen.End_Main();
            Assert.Equal(0, gen.SaveToFile());

            frmMain main = JalraNexTests.StartMainWindow();
            try
            {
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                using (ManyDocMark form = new ManyDocMark(main))
                {
                    form.setDevicemange(ref card);
                    form.Show();
                    ((CheckBox)Field(form, "checkBoxX_Bin")).Checked = true;
                    ((Control)Field(form, "textBoxX_Path")).Text = folder + "\\";
                    ((List<string>)Field(form, "m_UDMList")).Add("job.bin");
                    ((ListView)Field(form, "listViewEx1")).Items.Add("job.bin");
                    Call(form, "button_Mark_Click", null, EventArgs.Empty);
                    Control marked = (Control)Field(form, "textBoxX_HitNum");
                    Pump(() => marked.Text == "1", 20);
                    Assert.Equal("1", marked.Text);
                }
            }
            finally
            {
                main.Dispose();
            }
        }

        // TCP mark: SetRotate and SetOffset from the PLC reach the next job: the layer's circle is
        // turned about the point sent, then shifted, once; the job after that leaves it there.
        [Fact]
        public void TcpRotateAndOffsetMoveTheNextJobsShapes()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            try
            {
                JalraNexTests.AddCircle(main.GetCurrentDoc(), 3, 4, 2);
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                using (TcpMark form = new TcpMark(main))
                {
                    form.setDevicemange(ref card);
                    form.Show();
                    string file = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
                    Call(form, "startMark");
                    Assert.Equal(new PointF(3, 4), CircleCentre(file));
                    // drawn as the circle tool leaves the canvas, which keeps the picture after it
                    main.GetCurrentDoc().m_HansZoomCtrl.UnlockCurrectImage();
                    Assert.True(Drawn(main.GetCurrentDoc(), 5, 4));

                    Call(form, "HandleCommand", "SetRotate;0;90;0;0");
                    Call(form, "HandleCommand", "SetOffset;0;0;5;3");
                    foreach (int job in new[] { 1, 2 })
                    {
                        Call(form, "startMark");
                        PointF centre = CircleCentre(file);
                        Assert.Equal(1, centre.X, 4);
                        Assert.Equal(6, centre.Y, 4);
                        // the canvas shows the circle where it went
                        Assert.True(Drawn(main.GetCurrentDoc(), -1, 6));
                        Assert.False(Drawn(main.GetCurrentDoc(), 5, 4));
                    }
                }
            }
            finally
            {
                main.Dispose();
            }
        }

        // Mark preview (F9): the main window writes the job to udm.bin, the preview simulates it
        // through Trackmfc_DLL and lays the points out at 5 pixels a millimetre around the centre.
        [Fact]
        public void PreviewOfALineJobGivesPointsAlongTheLine()
        {
            float jumpExtend = GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen;
            GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = 0;
            HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(AppDomain.CurrentDomain.BaseDirectory + "udm.bin");
            try
            {
                gen.Gen_Main();
                gen.Gen_Line2D(new PointVal_t(-10, 0), new PointVal_t(10, 0));
                gen.End_Main();
                Assert.Equal(0, gen.SaveToFile());
            }
            finally
            {
                GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = jumpExtend;
            }

            using (MarkPreviewForm form = new MarkPreviewForm())
            {
                form.Show();
                Call(form, "buttonX_preview_Click", null, EventArgs.Empty);
                DrawPoint[] points = (DrawPoint[])Field(form, "drawPoint");
                PictureBox box = (PictureBox)Field(form, "pictureBox_Preview");
                float cx = box.Width / 2f, cy = box.Height / 2f;
                int marked = 0;
                foreach (DrawPoint p in points)
                {
                    Assert.Equal(cy, p.y, 3);
                    if (p.a == 1)
                    {
                        marked++;
                        Assert.InRange(p.x, cx - 50.01f, cx + 50.01f);
                    }
                }
                // 20 mm at one point every 0.02 mm (one more where the float step rounds down),
                // ending on the line's end
                Assert.InRange(marked, 1000, 1001);
                Assert.Equal(cx + 50, points[points.Length - 1].x, 3);
                form.Close();
            }
        }

        // Offline download (Mark > load files > download): each job goes to the card, and the card's
        // stream-end message stores it to flash in the next task slot; the last one ends with "OK".
        [Fact]
        public void OfflineDownloadStoresTheJobWhenTheCardReportsTheStreamEnd()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "part021_offline.bin";
            HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(path);
            gen.Gen_Main();
            gen.Gen_Line2D(new PointVal_t(0, 0), new PointVal_t(5, 5));
            gen.End_Main();
            Assert.Equal(0, gen.SaveToFile());

            using (Form host = new Form())
            {
                HM_CSComm.clsDeviceManager card = new HM_CSComm.clsDeviceManager();
                Assert.Equal(0, card.HM_CommInit(host.Handle, 5991));
                ManyOutMachineMarkForm form = new ManyOutMachineMarkForm();
                Assert.Equal(0, form.setDevicemange(ref card));
                form.setFileList(new List<string> { path });
                bool closed = false;
                form.FormClosed += delegate { closed = true; };
                string shown = null;
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
                        box.Close();
                    }
                };
                answer.Start();
                form.Show();
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!closed && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                answer.Stop();
                Assert.True(closed);
                Assert.Contains("OK", shown);
                Assert.Equal(1, (int)Field(form, "downloadIndex"));
                int flag = 0;
                card.RegRead_Int32(CommandDefine.LSYSTEM_MARKTASK_FLAG, ref flag);
                Assert.Equal(1, flag);
                form.Dispose();
            }
        }

        // RTC5 mark: Mark runs the job on a thread of its own, and the form's controls are set
        // on the window's thread, so a form that checks cross-thread calls marks and counts it.
        [Fact]
        public void RTC5MarkSetsItsControlsOnTheWindowsThread()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            bool check = Control.CheckForIllegalCrossThreadCalls;
            try
            {
                AddDrawing(main.GetCurrentDoc());
                using (JalraNex.FunctionForm.RTC5Mark form = new JalraNex.FunctionForm.RTC5Mark())
                {
                    form.setDoc(main.GetCurrentDoc());
                    form.Show();
                    Control.CheckForIllegalCrossThreadCalls = true;
                    Exception error = null;
                    System.Threading.Thread mark = new System.Threading.Thread(() =>
                    {
                        try { Call(form, "startMark"); }
                        catch (Exception e) { error = e; }
                    });
                    mark.Start();
                    Pump(() => !mark.IsAlive, 20);
                    Assert.Null(error);
                    Assert.Equal(1, (int)Field(form, "markCount"));
                }
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = check;
                main.Dispose();
            }
        }
    }
}
