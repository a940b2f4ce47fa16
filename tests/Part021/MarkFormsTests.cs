using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalraNex;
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

        // Rotary mark: one click on Mark sends the job and the card runs it once, so one mark is
        // counted, though the form's download-done step enters exec mode twice for the first packet.
        [Fact]
        public void RotaryMarkCountsOneClickAsOneMark()
        {
            frmMain main = JalraNexTests.StartMainWindow();
            try
            {
                JalraNexTests.AddCircle(main.GetCurrentDoc(), 3, 4, 2);
                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Field(main, "m_clsDeviceManager");
                using (RotateMark form = new RotateMark())
                {
                    form.setDevicemange(ref card);
                    form.setDoc(main.GetCurrentDoc());
                    form.Show();
                    Call(form, "button_Mark_Click", null, EventArgs.Empty);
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

                    Call(form, "HandleCommand", "SetRotate;0;90;0;0");
                    Call(form, "HandleCommand", "SetOffset;0;0;5;3");
                    foreach (int job in new[] { 1, 2 })
                    {
                        Call(form, "startMark");
                        PointF centre = CircleCentre(file);
                        Assert.Equal(1, centre.X, 4);
                        Assert.Equal(6, centre.Y, 4);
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
    }
}
