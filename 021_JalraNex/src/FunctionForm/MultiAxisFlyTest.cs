/*
 * Builds a command program for one flying-mark vector, downloads it to the device and shows the
 * axis positions it reads back. The test button runs startMarkNew, which checks an alarm bit,
 * writes default and flying parameters and a two-point polyline into udm.bin, saves the file and
 * starts a stream download tied to this window's handle. DefWndProc turns the device messages that
 * follow into status text and enables or disables the test button. A 200 ms timer polls two
 * registers for the positions. Call setDevicemange and setDoc before the form is shown, because
 * the timer, the click and the closing handler use the stored references without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using System.IO;

using LORDERIA.ObjectLibrary;
using DrataTix;
using FenneLin;
using HM_CSComm;

namespace JalraNex.FunctionForm
{
    public class MultiAxisFlyTest : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Set by setDevicemange and used for register reads, entering exec mode and the stream
        /// download.
        /// </summary>
        private clsDeviceManager m_clsDeviceManager = null;
        private frmCadDoc m_CurrectMarkDoc = null;
        /// <summary>
        /// Set by setDoc; it writes the multi-axis flying parameters into the generator.
        /// </summary>
        private MultiAxisFlyMark flyMark = null;

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Info;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.ButtonX button_Cancel;
        private DevComponents.DotNetBar.ButtonX button_OK;
        private NumericTextBox.NumericTextBox numeric_YBackDis;
        private DevComponents.DotNetBar.LabelX labelX3;
        private NumericTextBox.NumericTextBox numeric_XBackDis;
        private DevComponents.DotNetBar.LabelX labelX4;
        private NumericTextBox.NumericTextBox numeric_YMoveDis;
        private DevComponents.DotNetBar.LabelX labelX2;
        private NumericTextBox.NumericTextBox numeric_XMoveDis;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// The designer code enables this timer with a 200 ms interval, so polling starts once the
        /// form pumps messages and stops only in the closing handler.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        public MultiAxisFlyTest()
        {
            InitializeComponent();
        }

        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            this.m_clsDeviceManager = _clsDeviceManager;
        }

        public void setDoc(frmCadDoc _doc,MultiAxisFlyMark tmpFlyMark)
        {
            m_CurrectMarkDoc = _doc;
            this.flyMark = tmpFlyMark;
        }


        /// <summary>
        /// Handles the messages for the window whose Handle DownLoadUdmAndRun passes to the
        /// download; every message still goes on to the base procedure.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // When the stream ends, the test button stays disabled and the device enters exec
                // mode to run the downloaded program.
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    {
                        this.button_OK.Enabled = false;
                        this.textBox_Info.Text = "开始";
                        // 调试模式
                        this.m_clsDeviceManager.HM_DebugEnterExecMode();
                        break;
                    }
                // This is the only place that enables the test button again after a run.
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    {
                        this.button_OK.Enabled = true;
                        this.textBox_Info.Text = "完成";
                        break;
                    }
                default:
                    {
                        // do nothing;
                        break;
                    }
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Returns 0 when the start call returns 0; otherwise it shows an error and returns -1.
        /// Completion is reported only through the messages in DefWndProc.
        /// </summary>
        public int DownLoadUdmAndRun(String binFileNameStr)
        {
            int n = this.m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, Handle, 0);
            if (n != 0)
            {
                MessageBox.Show(EvdeVioResource._9);
                return (-1);
            }

            return 0;
        }


        /// <summary>
        /// Same test sequence, but it enables flight and calls Gen_StartFly_IxvaRia before the
        /// reverse and filter writes, and it leaves out the resolution, axis order, DA limit and
        /// delay writes.
        /// </summary>
        private void startMark()
        {
            this.m_CurrectMarkDoc.ReBackIndex();
            //判断是否报警
            UInt32 AlarmStatus = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(
                0x7C600064u,
                6, ref AlarmStatus);
            // Only bit 0 of the register is tested. If it is set, the method shows the alarm and
            // returns before any file is touched.
            if ((AlarmStatus & (0x1)) != 0)
            {
                MessageBox.Show("振镜报警");
                return;
            }
            // 文件路径
            String fileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            // Both mark methods write the same udm.bin in the application base directory, and the
            // old file is deleted before a new one is generated.
            if (File.Exists(fileNameStr))
            {
                File.Delete(fileNameStr);
            }

            //   Generate Udm bin file
            HM_DAL_UdmGenerator UDMCreater = new HM_DAL_UdmGenerator(fileNameStr);
            // Gen_Main opens the program and End_Main closes it; commands between them go into the
            // file in call order.
            UDMCreater.Gen_Main();

            //--------------------------------------默认参数---------------------
            m_CurrectMarkDoc.UDMGenBin_DefaultParameter(1, m_CurrectMarkDoc.MarkType(), ref UDMCreater);

            //-------------------------关闭飞行------------------------------------
            m_CurrectMarkDoc.UnEnableFlyMark(ref UDMCreater);


            //--------------------------------------飞行画矢量--------------------------
            double xS = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX / 1000.0;
            // The precision settings are divided by 1000 before they are passed on, so a setting
            // of 5 gives 0.005.
            double yS = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY / 1000.0;
            this.flyMark.UDMGenBin_FlyMarkParameter_MulAxis(ref UDMCreater, xS, yS, GlobalManager.FlyMarkData.FourAxis.m_DelayCompensate, GlobalManager.FlyMarkData.FourAxis.m_mmToPulse, true);
            //飞行设置
            UDMCreater.Gen_StartFly_IxvaRia(0x0);//上升沿始终下降沿

            //启动飞行，等待标刻
            //创建点表
            UDMCreater.Gen_Irmove(0x1FE10000u, 128);
            UDMCreater.Gen_Immove(1, 1872);//开启飞行
            UDMCreater.Gen_Immove(1, 1916);

            // X reverse goes in bit 0 and Y reverse in bit 1. With both set to 1 the value is 1 +
            // (1 << 1) = 3; with only Y set it is 2.
            UInt32 tmpv = (UInt32)(GlobalManager.FlyMarkData.FourAxis.XDirectionReverse + (GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1));
            UDMCreater.Gen_Immove(tmpv, 1840);//设置反向
                                              // 滤波
            UDMCreater.Gen_Immovefp32(GlobalManager.FlyMarkData.FourAxis.FilteringF, 2172);//设置滤波截止频率

            //画矢量 
            List<System.Drawing.PointF> pointFList = new List<System.Drawing.PointF>();
            pointFList.Add(new PointF(0, 0));
            // One segment runs from the origin to the entered move distances; X 50 and Y 0 gives
            // (0,0) to (50,0).
            pointFList.Add(new PointF((float)this.numeric_XMoveDis.TextBoxValue, (float)this.numeric_YMoveDis.TextBoxValue));
            UDMCreater.Gen_Polyline2D(pointFList);

            // 发送完毕
            UDMCreater.Gen_Irmove(0x1FE10000u, 128);
            // Writes 0 to the word that was set to 1 before the vector, so the vector sits between
            // the two writes.
            UDMCreater.Gen_Immove(0, 1916);


            UDMCreater.End_Main();
            UDMCreater.SaveToFile(fileNameStr);
            DownLoadUdmAndRun(fileNameStr);
        }


        /// <summary>
        /// Called by the test button. It builds the program like startMark, but writes all flying
        /// settings before the flight-enable write.
        /// </summary>
        private void startMarkNew()
        {
            this.m_CurrectMarkDoc.ReBackIndex();
            //判断是否报警
            UInt32 AlarmStatus = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(
                0x7C600064u,
                6, ref AlarmStatus);
            if ((AlarmStatus & (0x1)) != 0)
            {
                MessageBox.Show("振镜报警");
                return;
            }
            // 文件路径
            String fileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            if (File.Exists(fileNameStr))
            {
                File.Delete(fileNameStr);
            }

            //   Generate Udm bin file
            HM_DAL_UdmGenerator UDMCreater = new HM_DAL_UdmGenerator(fileNameStr);
            UDMCreater.Gen_Main();

            //--------------------------------------默认参数---------------------
            m_CurrectMarkDoc.UDMGenBin_DefaultParameter(1, m_CurrectMarkDoc.MarkType(), ref UDMCreater);

            //-------------------------关闭飞行------------------------------------
            m_CurrectMarkDoc.UnEnableFlyMark(ref UDMCreater);


            //--------------------------------------飞行画矢量--------------------------
            double xS = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX / 1000.0;
            double yS = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY / 1000.0;
            this.flyMark.UDMGenBin_FlyMarkParameter_MulAxis(ref UDMCreater, xS, yS, GlobalManager.FlyMarkData.FourAxis.m_DelayCompensate, GlobalManager.FlyMarkData.FourAxis.m_mmToPulse, true);

            //启动飞行，等待标刻
            //创建点表
            UDMCreater.Gen_Irmove(0x1FE10000u, 128);
            UDMCreater.Gen_Immove(1, 1916);
            
            UDMCreater.Gen_Immove(200, 2128);//虚动载加
            UDMCreater.Gen_Immove(100, 1648);//开机时间延长
            UDMCreater.Gen_Immove(100, 1656);//结束时间延长

            // The raw precision values are written as 32-bit floats here, unlike the divided
            // values passed to the flyMark call.
            UDMCreater.Gen_Immovefp32(GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX, 2176);//X轴分辨率
            UDMCreater.Gen_Immovefp32(GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY, 2180);//Y轴分辨率

            // True writes 1 to this word and false writes 2.
            if (GlobalManager.FlyMarkData.FourAxis.SortXFirst == true)
            {
                UDMCreater.Gen_Immove(1, 1668);//先X后Y
            }
            else
            {
                UDMCreater.Gen_Immove(2, 1668);//先Y后X
            }

            UInt32 tmpv = (UInt32)(GlobalManager.FlyMarkData.FourAxis.XDirectionReverse + (GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1));
            UDMCreater.Gen_Immove(tmpv, 1840);//设置反向
                                              // 滤波
            UDMCreater.Gen_Immovefp32(GlobalManager.FlyMarkData.FourAxis.FilteringF, 2172);//设置滤波截止频率

            UDMCreater.Gen_Immovefp32(10, 2064);//飞行振镜DA输出幅值限制

            // Flight is enabled only after every setting above is in the program.
            UDMCreater.Gen_Immove(1, 1872);//开启飞行

            //画矢量 
            List<System.Drawing.PointF> pointFList = new List<System.Drawing.PointF>();
            pointFList.Add(new PointF(0, 0));
            pointFList.Add(new PointF((float)this.numeric_XMoveDis.TextBoxValue, (float)this.numeric_YMoveDis.TextBoxValue));
            UDMCreater.Gen_Polyline2D(pointFList);

            // 发送完毕
            UDMCreater.Gen_Irmove(0x1FE10000u, 128);
            UDMCreater.Gen_Immove(0, 1916);


            UDMCreater.End_Main();
            UDMCreater.SaveToFile(fileNameStr);
            DownLoadUdmAndRun(fileNameStr);
        }


        /// <summary>
        /// Each click regenerates and downloads the whole program; the stream end message disables
        /// the button again.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //标刻
            startMarkNew();
        }

        /// <summary>
        /// On a form shown with ShowDialog, setting DialogResult closes it, so the FormClosing
        /// handler then runs.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Overwrites both read-only boxes with the converted positions on every tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //获取四轴飞行时的位置
            int tmpX = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C600060u, 0, ref tmpX);
            int tmpY = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C600054u, 0, ref tmpY);

            // The raw count is multiplied by the precision and divided by 1000, so 2000 counts at
            // precision 5 show as 10.
            float xPos = tmpX * GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX / 1000;
            float yPos = tmpY * GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY / 1000;

            this.numeric_XBackDis.TextBoxValue = xPos;
            this.numeric_YBackDis.TextBoxValue = yPos;
        }

        private void MultiAxisFlyTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer first means no more ticks poll the device after the form closes.
            timer1.Enabled = false;
            this.m_CurrectMarkDoc.stopMark();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns timer1, so disposing it also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.textBox_Info = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.button_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.button_OK = new DevComponents.DotNetBar.ButtonX();
            this.numeric_YBackDis = new NumericTextBox.NumericTextBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.numeric_XBackDis = new NumericTextBox.NumericTextBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.numeric_YMoveDis = new NumericTextBox.NumericTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.numeric_XMoveDis = new NumericTextBox.NumericTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.textBox_Info);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.button_Cancel);
            this.panelEx1.Controls.Add(this.button_OK);
            this.panelEx1.Controls.Add(this.numeric_YBackDis);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.numeric_XBackDis);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.Controls.Add(this.numeric_YMoveDis);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.numeric_XMoveDis);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(284, 262);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // textBox_Info
            // 
            this.textBox_Info.Border.Class = "TextBoxBorder";
            this.textBox_Info.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_Info.Location = new System.Drawing.Point(146, 152);
            this.textBox_Info.Name = "textBox_Info";
            this.textBox_Info.ReadOnly = true;
            this.textBox_Info.Size = new System.Drawing.Size(75, 21);
            this.textBox_Info.TabIndex = 11;
            this.textBox_Info.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(42, 153);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(56, 18);
            this.labelX5.TabIndex = 10;
            this.labelX5.Text = "状态信息";
            // 
            // button_Cancel
            // 
            this.button_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.button_Cancel.Location = new System.Drawing.Point(146, 186);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button_Cancel.TabIndex = 9;
            this.button_Cancel.Text = "关闭";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.button_OK.Location = new System.Drawing.Point(42, 186);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "测试";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // numeric_YBackDis
            // 
            this.numeric_YBackDis.AllowEmptyText = false;
            this.numeric_YBackDis.AllowEqualToMaximumLimit = true;
            this.numeric_YBackDis.AllowEqualToMinimumLimit = true;
            this.numeric_YBackDis.AllowIntegersOnly = false;
            this.numeric_YBackDis.BackColor = System.Drawing.SystemColors.Control;
            this.numeric_YBackDis.ErrorMessageShowingDelay = 500;
            this.numeric_YBackDis.Location = new System.Drawing.Point(146, 119);
            this.numeric_YBackDis.MaximumAllowed = 3.4028E+38F;
            this.numeric_YBackDis.MaxLength = 8;
            this.numeric_YBackDis.MinimumAllowed = -3.4028E+38F;
            this.numeric_YBackDis.Name = "numeric_YBackDis";
            this.numeric_YBackDis.NegativeNotAllowed = false;
            this.numeric_YBackDis.ReadOnly = true;
            this.numeric_YBackDis.ShowErrorMessageAtTextChange = true;
            this.numeric_YBackDis.ShowScientificNotations = false;
            this.numeric_YBackDis.ShowWatermarkText = true;
            this.numeric_YBackDis.Size = new System.Drawing.Size(75, 21);
            this.numeric_YBackDis.TabIndex = 8;
            this.numeric_YBackDis.Text = "0";
            this.numeric_YBackDis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_YBackDis.TextBoxBackgroundColor = System.Drawing.SystemColors.Control;
            this.numeric_YBackDis.TextBoxValue = 0F;
            this.numeric_YBackDis.TextFormat = "g5";
            this.numeric_YBackDis.Tooltip = "";
            this.numeric_YBackDis.WatermarkText = "";
            this.numeric_YBackDis.ZeroNotAllowed = false;
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(42, 120);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(87, 18);
            this.labelX3.TabIndex = 7;
            this.labelX3.Text = "Y平台反馈距离";
            // 
            // numeric_XBackDis
            // 
            this.numeric_XBackDis.AllowEmptyText = false;
            this.numeric_XBackDis.AllowEqualToMaximumLimit = true;
            this.numeric_XBackDis.AllowEqualToMinimumLimit = true;
            this.numeric_XBackDis.AllowIntegersOnly = false;
            this.numeric_XBackDis.BackColor = System.Drawing.SystemColors.Control;
            this.numeric_XBackDis.ErrorMessageShowingDelay = 500;
            this.numeric_XBackDis.Location = new System.Drawing.Point(146, 86);
            this.numeric_XBackDis.MaximumAllowed = 3.4028E+38F;
            this.numeric_XBackDis.MaxLength = 8;
            this.numeric_XBackDis.MinimumAllowed = -3.4028E+38F;
            this.numeric_XBackDis.Name = "numeric_XBackDis";
            this.numeric_XBackDis.NegativeNotAllowed = false;
            this.numeric_XBackDis.ReadOnly = true;
            this.numeric_XBackDis.ShowErrorMessageAtTextChange = true;
            this.numeric_XBackDis.ShowScientificNotations = false;
            this.numeric_XBackDis.ShowWatermarkText = true;
            this.numeric_XBackDis.Size = new System.Drawing.Size(75, 21);
            this.numeric_XBackDis.TabIndex = 6;
            this.numeric_XBackDis.Text = "0";
            this.numeric_XBackDis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_XBackDis.TextBoxBackgroundColor = System.Drawing.SystemColors.Control;
            this.numeric_XBackDis.TextBoxValue = 0F;
            this.numeric_XBackDis.TextFormat = "g5";
            this.numeric_XBackDis.Tooltip = "";
            this.numeric_XBackDis.WatermarkText = "";
            this.numeric_XBackDis.ZeroNotAllowed = false;
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(42, 87);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(87, 18);
            this.labelX4.TabIndex = 5;
            this.labelX4.Text = "X平台反馈距离";
            // 
            // numeric_YMoveDis
            // 
            this.numeric_YMoveDis.AllowEmptyText = false;
            this.numeric_YMoveDis.AllowEqualToMaximumLimit = true;
            this.numeric_YMoveDis.AllowEqualToMinimumLimit = true;
            this.numeric_YMoveDis.AllowIntegersOnly = false;
            this.numeric_YMoveDis.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_YMoveDis.ErrorMessageShowingDelay = 500;
            this.numeric_YMoveDis.Location = new System.Drawing.Point(146, 53);
            this.numeric_YMoveDis.MaximumAllowed = 3.4028E+38F;
            this.numeric_YMoveDis.MaxLength = 8;
            this.numeric_YMoveDis.MinimumAllowed = -3.4028E+38F;
            this.numeric_YMoveDis.Name = "numeric_YMoveDis";
            this.numeric_YMoveDis.NegativeNotAllowed = false;
            this.numeric_YMoveDis.ShowErrorMessageAtTextChange = true;
            this.numeric_YMoveDis.ShowScientificNotations = false;
            this.numeric_YMoveDis.ShowWatermarkText = true;
            this.numeric_YMoveDis.Size = new System.Drawing.Size(75, 21);
            this.numeric_YMoveDis.TabIndex = 4;
            this.numeric_YMoveDis.Text = "0";
            this.numeric_YMoveDis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_YMoveDis.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_YMoveDis.TextBoxValue = 0F;
            this.numeric_YMoveDis.TextFormat = "g5";
            this.numeric_YMoveDis.Tooltip = "";
            this.numeric_YMoveDis.WatermarkText = "";
            this.numeric_YMoveDis.ZeroNotAllowed = false;
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(42, 54);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(87, 18);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "Y平台移动距离";
            // 
            // numeric_XMoveDis
            // 
            this.numeric_XMoveDis.AllowEmptyText = false;
            this.numeric_XMoveDis.AllowEqualToMaximumLimit = true;
            this.numeric_XMoveDis.AllowEqualToMinimumLimit = true;
            this.numeric_XMoveDis.AllowIntegersOnly = false;
            this.numeric_XMoveDis.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_XMoveDis.ErrorMessageShowingDelay = 500;
            this.numeric_XMoveDis.Location = new System.Drawing.Point(146, 20);
            this.numeric_XMoveDis.MaximumAllowed = 3.4028E+38F;
            this.numeric_XMoveDis.MaxLength = 8;
            this.numeric_XMoveDis.MinimumAllowed = -3.4028E+38F;
            this.numeric_XMoveDis.Name = "numeric_XMoveDis";
            this.numeric_XMoveDis.NegativeNotAllowed = false;
            this.numeric_XMoveDis.ShowErrorMessageAtTextChange = true;
            this.numeric_XMoveDis.ShowScientificNotations = false;
            this.numeric_XMoveDis.ShowWatermarkText = true;
            this.numeric_XMoveDis.Size = new System.Drawing.Size(75, 21);
            this.numeric_XMoveDis.TabIndex = 2;
            this.numeric_XMoveDis.Text = "0";
            this.numeric_XMoveDis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_XMoveDis.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_XMoveDis.TextBoxValue = 0F;
            this.numeric_XMoveDis.TextFormat = "g5";
            this.numeric_XMoveDis.Tooltip = "";
            this.numeric_XMoveDis.WatermarkText = "";
            this.numeric_XMoveDis.ZeroNotAllowed = false;
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(42, 21);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(87, 18);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "X平台移动距离";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MultiAxisFlyTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MultiAxisFlyTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "四轴飞行测试";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultiAxisFlyTest_FormClosing);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
