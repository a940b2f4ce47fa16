/*
 * A dialog that builds a small motion program for a two-axis platform precision test, downloads it
 * to the device and shows the measured platform travel. Callers must pass in the device manager
 * and the document through setDevicemange and setDoc before the test button is pressed or the
 * timer ticks, since both paths use them. Pressing the test button runs startMark, which generates
 * udm.bin and hands it to DownLoadUdmAndRun. The device then reports progress through window
 * messages handled in DefWndProc. A 200 ms timer keeps converting two feedback registers into
 * distances.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Threading;
using System.IO;
using LORDERIA;

namespace JalraNex.FunctionForm
{
	public class MultiAxisPrecisionTest : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Shared with the caller through setDevicemange. It is used by DefWndProc, startMark and
		/// every timer tick, so it must be set before the form is shown.
		/// </summary>
		HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
		/// <summary>
		/// Supplies the default UDM parameters and mark type, and is told to stop marking when the
		/// form closes.
		/// </summary>
		private frmCadDoc m_CurrectMarkDoc = null;
		private System.ComponentModel.IContainer components = null;

		private DevComponents.DotNetBar.PanelEx panelEx1;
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
		private System.Windows.Forms.Timer timer1;
		private DevComponents.DotNetBar.Controls.TextBoxX textBox_Info;
		private DevComponents.DotNetBar.LabelX labelX5;


		public MultiAxisPrecisionTest()
		{
			InitializeComponent();
		}

		public void setDevicemange(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
		{
			m_clsDeviceManager = _clsDeviceManager;
		}

		public void setDoc(frmCadDoc _doc)
		{
			m_CurrectMarkDoc = _doc;
		}

		/// <summary>
		/// These messages come back because the download passes this.Handle. Stream end disables
		/// the test button and switches the device to exec mode; debug halt enables the button
		/// again. Every message still goes on to the base class.
		/// </summary>
		protected override void DefWndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
					button_OK.Enabled = false;
					textBox_Info.Text = "开始";
					m_clsDeviceManager.HM_DebugEnterExecMode();
					break;
				case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
					button_OK.Enabled = true;
					textBox_Info.Text = "完成";
					break;
				case HM_Common.clsEnumMessageDef.HM_MSG_DebugINChange:
					break;
				case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
					break;
			}
			base.DefWndProc(ref m);
		}

		/// <summary>
		/// Returns -1 after showing a resource message when the device call gives a nonzero result,
		/// otherwise 0.
		/// </summary>
		public int DownLoadUdmAndRun(string binFileNameStr)
		{
			int _result = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, 0u);
			if (_result != 0)
			{
				System.Windows.Forms.MessageBox.Show(EvdeVioResource._9);
				return -1;
			}
			else
			{
				return 0;
			}
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			startMark();
		}

		private void startMark()
		{
            m_CurrectMarkDoc.ReBackIndex();
            uint galormP = 0;
            // If bit 0 of this register is set, the code shows the alarm message and returns
            // before any file is generated.
            m_clsDeviceManager.HM_RegRead_AsUInt(2086666340U, 6, ref galormP);
            if ((galormP & 1u) == 1)
            {
                MessageBox.Show("振镜报警");
                return;
            }


            // Any earlier udm.bin in the application directory is removed before the new one is
            // written.
            string binFileName = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            if (File.Exists(binFileName))
            {
                File.Delete(binFileName);
            }
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binFileName);

            // Every instruction emitted between Gen_Main and End_Main goes into the program in
            // call order, so the parameter blocks come before the polyline.
            theUDM.Gen_Main();
            m_CurrectMarkDoc.UDMGenBin_DefaultParameter(1, m_CurrectMarkDoc.MarkType(), ref theUDM);
            // The same divide-by-1000 scaling is used again in timer1_Tick to convert feedback
            // counts.
            double mulAxi_X = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX / 1000d;
            double mulAxi_Y = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY / 1000d;
            UDMGenBin_FlyMarkParameter_MulAxis(ref theUDM, mulAxi_X, mulAxi_Y,
                GlobalManager.FlyMarkData.FourAxis.m_DelayCompensate,
                GlobalManager.FlyMarkData.FourAxis.m_mmToPulse, true);
            theUDM.Gen_StartFly_IxvaRia(0);

            theUDM.Gen_Irmove(534839296u, 128);
            theUDM.Gen_Immove(1, 1872);                                     //index ON
            theUDM.Gen_Immove(1, 1916);                                     //指示信号开
            // X reverse goes in bit 0 and Y reverse in bit 1, so X=1 and Y=1 give 1 + 2 = 3.
            uint reverseData = (uint)(GlobalManager.FlyMarkData.FourAxis.XDirectionReverse + (GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1));
            theUDM.Gen_Immove(reverseData, 1840);
            theUDM.Gen_Immovefp32(GlobalManager.FlyMarkData.FourAxis.FilteringF, 2172);//滤波频率

            // This register is written straight away through the device manager rather than
            // emitted into the program.
            if (GlobalManager.FlyMarkData.FourAxis.XYAxisChange)
            {
                m_clsDeviceManager.HM_RegWrite_AsInt(534840940u, 0, 1);     //实现XY坐标系调换

            }
            else
            {
                m_clsDeviceManager.HM_RegWrite_AsInt(534840940u, 0, 0);
            }

            
            List<PointF> pointCollection = new List<PointF>();
            pointCollection.Add(new PointF(0, 0));
            // A single segment from the origin to the entered distances; for example, 10 and 5
            // give (0,0) to (10,5).
            pointCollection.Add(new PointF(((float)numeric_XMoveDis.TextBoxValue), ((float)numeric_YMoveDis.TextBoxValue)));
            theUDM.Gen_Polyline2D(pointCollection);
            theUDM.Gen_Irmove(534839296u, 128);
            theUDM.Gen_Immove(0, 1916);                                     //指示信号关
            theUDM.End_Main();
            theUDM.SaveToFile(binFileName);

            DownLoadUdmAndRun(binFileName);
           
		}

        /// <summary>
        /// Emits the fly-mark and encoder parameters into theUDM and always returns 0.
        /// </summary>
        private int UDMGenBin_FlyMarkParameter_MulAxis(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM, double mulAxiSprecisionX,
            double mulAxiSprecisionY, int delayCompensate, int mmTopulses,bool motoEnable)
        {
            theUDM.Gen_Irmove(2086666240u, 128);
            theUDM.Gen_Immove((uint)delayCompensate, 0);                                //设置振镜V0-V1的速度延时参数
            // Converts to fixed point by scaling with 2^30; the added 0.5 makes the uint cast
            // round. For example, 0.001 becomes 1073741.824 + 0.5, which truncates to 1073742.
            double f32Val = mulAxiSprecisionX * Math.Pow(2, 20) * 1024 + 0.5;
            theUDM.Gen_Immove((uint)f32Val, 4);
            double f128Val = mulAxiSprecisionY * Math.Pow(2, 20) * 1024 + 0.5;
            theUDM.Gen_Immove((uint)f128Val, 104);

            // The same target is set to 3 and then to 0, with a wait in between.
            theUDM.Gen_Irmove(3, 1);
            theUDM.Gen_Rmmove(1, 108, 1);
            theUDM.Gen_Waitt(100);//等待100个ticks，约2us
            theUDM.Gen_Irmove(0, 1);
            theUDM.Gen_Rmmove(1, 108, 1);
            /***ENCODER SETTINGS**/
            uint setBit = (uint)(GlobalManager.FlyMarkData.FourAxis.XDirectionReverse);
            uint setBit1 = (uint)(GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1);
            uint setBit2 = (uint)(GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable << 2);
            uint setBit3 = (uint)(GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable << 3);
            uint setBit4 = (uint)(GlobalManager.FlyMarkData.FourAxis.PlusMode<< 4);
            // The fields fill bits 0 to 4. Adding them acts as a bitwise OR only while each field
            // is 0 or 1; for example, X reverse, X feedback and plus mode give 1 + 4 + 16 = 21.
            uint dataTotal = setBit + setBit1 + setBit2 + setBit3 + setBit4;
            theUDM.Gen_Irmove(dataTotal, 1);
            theUDM.Gen_Rmmove(1, 8, 1);
            uint setBit5 = (uint)(GlobalManager.FlyMarkData.m_nFlyMarkMode);
            uint setBit6 = (uint)(GlobalManager.FlyMarkData.m_nFlyMarkDirec << 2);
            uint setBit7 = (uint)(GlobalManager.FlyMarkData.m_nCoordinateReserve << 3);
            // The mode field keeps bits 0 and 1, the direction sits in bit 2 and the coordinate
            // flag in bit 3; mode 2 with direction 1 gives 2 + 4 = 6.
            uint dataTotal1 = setBit5 + setBit6 + setBit7 ;
            theUDM.Gen_Irmove(dataTotal1, 1);
            theUDM.Gen_Rmmove(1, 110, 1);

            theUDM.Gen_Irmove(534839296, 128);
            /***清除较准参数*/
            theUDM.Gen_Immove(0, 2348);
            /***设置每mm对应的脉冲数***/
            theUDM.Gen_Immove((uint)mmTopulses, 2072);
            //电机使能
            if (motoEnable)
            {
                theUDM.Gen_Immove(1, 1864);
            }
            else
            {
                theUDM.Gen_Immove(0, 1864);
            }
            return 0;
        }
		private void timer1_Tick(object sender, EventArgs e)
		{
            // Raw counts are scaled the same way as in startMark. For example, 5000 counts at a
            // precision of 2 read as 5000 * 2 / 1000 = 10.
            int xmove = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(2086666336u, 0, ref xmove);
            int ymove = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(2086666324u, 0, ref ymove);

            float xMove = xmove * GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX/1000f;
            float yMove = ymove * GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY/1000f;

            numeric_XBackDis.TextBoxValue = xMove;
            numeric_YBackDis.TextBoxValue = yMove;
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, and closing runs the FormClosing
			// handler.
			this.DialogResult = DialogResult.Cancel;
		}

		private void MultiAxisPrecisionTest_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The timer stops first so that no further register reads happen while marking is
			// being stopped.
			timer1.Enabled = false;
            m_CurrectMarkDoc.stopMark();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The timer is created enabled with a 200 ms interval, so feedback polling begins as soon
		/// as the form runs.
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
		    this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
		    this.panelEx1.Size = new System.Drawing.Size(275, 227);
		    this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
		    this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		    this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		    this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		    this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		    this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		    this.panelEx1.Style.GradientAngle = 90;
		    this.panelEx1.TabIndex = 0;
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
		    this.button_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
		    this.button_Cancel.Location = new System.Drawing.Point(146, 186);
		    this.button_Cancel.Name = "button_Cancel";
		    this.button_Cancel.Size = new System.Drawing.Size(75, 23);
		    this.button_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		    this.button_Cancel.TabIndex = 9;
		    this.button_Cancel.Text = "关闭";
		    this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
		    // 
		    // button_OK
		    // 
		    this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		    this.button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
		    this.button_OK.Location = new System.Drawing.Point(42, 186);
		    this.button_OK.Name = "button_OK";
		    this.button_OK.Size = new System.Drawing.Size(75, 23);
		    this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
		    this.numeric_YBackDis.MaximumAllowed = 3.40280E+38F;
		    this.numeric_YBackDis.MaxLength = 8;
		    this.numeric_YBackDis.MinimumAllowed = -3.40280E+38F;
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
		    this.numeric_XBackDis.MaximumAllowed = 3.40280E+38F;
		    this.numeric_XBackDis.MaxLength = 8;
		    this.numeric_XBackDis.MinimumAllowed = -3.40280E+38F;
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
		    this.numeric_YMoveDis.MaximumAllowed = 3.40280E+38F;
		    this.numeric_YMoveDis.MaxLength = 8;
		    this.numeric_YMoveDis.MinimumAllowed = -3.40280E+38F;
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
		    this.numeric_XMoveDis.MaximumAllowed = 3.40280E+38F;
		    this.numeric_XMoveDis.MaxLength = 8;
		    this.numeric_XMoveDis.MinimumAllowed = -3.40280E+38F;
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
		    // MultiAxisPrecisionTest
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(275, 227);
		    this.Controls.Add(this.panelEx1);
		    this.DoubleBuffered = true;
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		    this.Name = "MultiAxisPrecisionTest";
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    this.Text = "四轴联动平台精度调试";
		    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultiAxisPrecisionTest_FormClosing);
		    this.panelEx1.ResumeLayout(false);
		    this.panelEx1.PerformLayout();
		    this.ResumeLayout(false);
		}
		#endregion
	}
}
