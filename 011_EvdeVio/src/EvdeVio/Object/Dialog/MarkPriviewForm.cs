/*
 * Loads a text file of marking commands from beside the executable, turns it into one list of
 * points, and hands that list to a single Chart to preview on the 600 by 600 panel. The import
 * button calls processData, which reads the first line: if it holds a "func markPrifix" header,
 * AnalysisDataFile handles the block-and-offset layout; otherwise processData reads jump and 2D
 * shape lines itself and samples each curve into points. Both paths negate Y and build a
 * Chart.Study from parallel point, type and colour arrays. The draw button runs Chart.Draw on a
 * worker thread, while the slider, colour picker and background picker set chart fields that
 * drawing reads. Button states force an import before clear or draw, and closing the form deletes
 * the data file and aborts the worker.
 */
using DevComponents.DotNetBar;
using OblaTia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 打标预览窗口
    /// </summary>
    public class MarkPriviewForm : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.Controls.Slider slider1;
        private DevComponents.DotNetBar.ButtonX buttonX5;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.ButtonX choosecolor;
        private DevComponents.DotNetBar.ColorPickerDropDown colorPickerDropDown1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because every later line touches a designer-created
        /// control. Start_Sta then disables clear and draw until a file has been imported.
        /// </summary>
        public MarkPriviewForm()
        {
            this.InitializeComponent();
            this.slider1.Value = 100;
            // Copies the slider value into the chart directly, so the chart starts with a speed of
            // 100 whether or not setting the slider raises ValueChanged.
            this.chartPos.m_draw_speed = this.slider1.Value;
            //自动屏览数据路径
            m_exePathStr = System.AppDomain.CurrentDomain.BaseDirectory + "shapedata.txt";

            // The thread is only created here; it is started by the draw button, which also
            // replaces it once it has run.
            thread = new System.Threading.Thread(Draw);
            Start_Sta();
            this.CenterToScreen();
        }

        #region "窗体设计"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires their events. bar1 and both zoom items are created with
        /// Visible set to false, so the zoom handlers have no visible control in this layout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkPriviewForm));
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.buttonX5 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.choosecolor = new DevComponents.DotNetBar.ButtonX();
            this.colorPickerDropDown1 = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // slider1
            // 
            this.slider1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.slider1.Location = new System.Drawing.Point(268, 7);
            this.slider1.Name = "slider1";
            this.slider1.Size = new System.Drawing.Size(208, 41);
            this.slider1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider1.TabIndex = 23;
            this.slider1.Text = "速度";
            this.slider1.Value = 0;
            this.slider1.ValueChanged += new System.EventHandler(this.slider1_ValueChanged);
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX5.Location = new System.Drawing.Point(674, 287);
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Size = new System.Drawing.Size(104, 36);
            this.buttonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX5.TabIndex = 22;
            this.buttonX5.Text = "导入文件";
            this.buttonX5.Click += new System.EventHandler(this.buttonX5_Click);
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX4.Location = new System.Drawing.Point(674, 233);
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Size = new System.Drawing.Size(104, 35);
            this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX4.TabIndex = 21;
            this.buttonX4.Text = "绘制";
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX3.Location = new System.Drawing.Point(674, 174);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(104, 39);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.TabIndex = 20;
            this.buttonX3.Text = "清除";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // choosecolor
            // 
            this.choosecolor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.choosecolor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.choosecolor.Location = new System.Drawing.Point(674, 55);
            this.choosecolor.Name = "choosecolor";
            this.choosecolor.Size = new System.Drawing.Size(104, 41);
            this.choosecolor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.choosecolor.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.colorPickerDropDown1});
            this.choosecolor.TabIndex = 18;
            this.choosecolor.Text = "选择颜色";
            // 
            // colorPickerDropDown1
            // 
            this.colorPickerDropDown1.GlobalItem = false;
            this.colorPickerDropDown1.Name = "colorPickerDropDown1";
            this.colorPickerDropDown1.Text = "colorPickerDropDown";
            this.colorPickerDropDown1.SelectedColorChanged += new System.EventHandler(this.colorPickerDropDown1_SelectedColorChanged);
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2});
            this.bar1.Location = new System.Drawing.Point(8, 7);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(108, 41);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 17;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            this.bar1.Visible = false;
            // 
            // buttonItem1
            // 
            this.buttonItem1.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem1.Image")));
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "buttonItem1";
            this.buttonItem1.Visible = false;
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem2.Image")));
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "buttonItem2";
            this.buttonItem2.Visible = false;
            this.buttonItem2.Click += new System.EventHandler(this.buttonItem2_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.Location = new System.Drawing.Point(674, 117);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(104, 38);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.TabIndex = 19;
            this.buttonX2.Text = "选择背景";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Location = new System.Drawing.Point(8, 54);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(600, 600);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 16;
            this.panelEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseDown);
            this.panelEx1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseMove);
            this.panelEx1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseUp);
            // 
            // MarkPriviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 666);
            this.Controls.Add(this.slider1);
            this.Controls.Add(this.buttonX5);
            this.Controls.Add(this.buttonX4);
            this.Controls.Add(this.buttonX3);
            this.Controls.Add(this.choosecolor);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MarkPriviewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "打标预览";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MarkPriviewForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region "成员函数"
        /// <summary>
        /// 缩小
        /// </summary>
        private void buttonItem1_Click(object sender, EventArgs e)
        {
            // Zooms the chart by a step of -10 and redraws it at once on the UI thread; the
            // zoom-in handler below is the same with +10.
            chartPos.Zoom(- 10);
            chartPos.Draw(this.panelEx1);
        }//private void buttonItem1_Click(object sender, EventArgs e)

        /// <summary>
        /// 放大
        /// </summary>
        private void buttonItem2_Click(object sender, EventArgs e)
        {
            chartPos.Zoom(10);
            chartPos.Draw(this.panelEx1);
        }//private void buttonItem2_Click(object sender, EventArgs e)

        /// <summary>
        /// 选择背景
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            // Picks a bitmap or JPEG for the chart background. FilterIndex 1 selects the bmp entry
            // first. A cancelled dialog leaves the chart's background settings as they were.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = "d:\\";//注意这里写路径时要用c:\\而不是c:\
            openFileDialog.Filter = "*.bmp|*.bmp|*.jpg|*.jpg";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Background type 1 makes the chart use the image path; the colour picker sets
                // type 0, so whichever of the two was used last decides the background.
                chartPos.m_backgroundtype = 1;
                this.filepath = openFileDialog.FileName;
                chartPos.m_filepath = filepath;
            }
        }

        /// <summary>
        /// 清除绘制图形
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            // Only asks the panel to repaint itself. The loaded study stays in chartPos, so a
            // later draw can replay it without another import.
            this.panelEx1.Invalidate();
        }

        /// <summary>
        /// 开始绘制
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            // A Thread object can be started only once. A thread that has already run is therefore
            // replaced by a new one on Draw rather than restarted, and the same rule applies when
            // the else branch runs again.
            if (thread.ThreadState == ThreadState.Unstarted)
            {
                thread.Start();
            }
            else
            {
                thread = new System.Threading.Thread(Draw);
                thread.Start();
            }
        }//private void buttonX4_Click(object sender, EventArgs e)

        /// <summary>
        /// 开始预览
        /// </summary>
        private void Draw()
        {
            // Runs on the worker thread, so the form stays responsive while the chart draws the
            // panel at the slider speed.
            this.chartPos.Draw(this.panelEx1);
            Thread.CurrentThread.Abort();
        }//private void Draw()

        /// <summary>
        /// 解析屏览数据文件
        /// </summary>
        public void AnalysisDataFile()
        {
            // Reads the block-and-offset layout. Named blocks (markPrifix, markNum0 to markNum9,
            // markSurfix) each sit between a "func name" line and an "end name" line. After the
            // end of markSurfix comes the main part, where each "setp x, y" line is followed by a
            // "call name" line. Each pair adds the named block's points shifted by that offset.
            // The results are joined in file order and Y is negated.
            string[] readArray = null;
            // Reads the whole file into memory; the import button only calls this after
            // File.Exists succeeded.
            readArray = System.IO.File.ReadAllLines(m_exePathStr);
            int length = 0;
            length = readArray.Length;

            // An empty file returns before the chart is touched, so any earlier study stays
            // loaded.
            if (length == 0)
            {
                return;
            }
            // Each header search starts where the previous block ended, and each end search starts
            // at its own header. The blocks must therefore appear in the order prefix, num0 to
            // num9, surfix. A header that is not found leaves its start at 0, so its end search
            // scans from the top of the file.
            int nMarkPrifixStart = 0;
            int nMarkPrifixEnd = 0;
            int iIndex = 0;
            ///得到前缀数据起点和终点

            for (iIndex = 0; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markPrifix"))
                {
                    nMarkPrifixStart = iIndex;
                    break;
                }
            }
            // The search can start on the header line itself because that line never contains the
            // "end" text being sought.
            for (iIndex = nMarkPrifixStart; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markPrifix"))
                {
                    nMarkPrifixEnd = iIndex;
                    break;
                }
            }
            int nMarkNum0Start = 0;
            int nMarkNum0End = 0;
            // Starting at the previous block's end keeps a markNum0 header inside the prefix block
            // from being picked up.
            for (iIndex = nMarkPrifixEnd; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum0"))
                {
                    nMarkNum0Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum0Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum0"))
                {
                    nMarkNum0End = iIndex;
                    break;
                }
            }
            int nMarkNum1Start = 0;
            int nMarkNum1End = 0;
            for (iIndex = nMarkNum0End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum1"))
                {
                    nMarkNum1Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum1Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum1"))
                {
                    nMarkNum1End = iIndex;
                    break;
                }
            }
            int nMarkNum2Start = 0;
            int nMarkNum2End = 0;
            for (iIndex = nMarkNum1End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum2"))
                {
                    nMarkNum2Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum2Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum2"))
                {
                    nMarkNum2End = iIndex;
                    break;
                }
            }
            int nMarkNum3Start = 0;
            int nMarkNum3End = 0;
            for (iIndex = nMarkNum2End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum3"))
                {
                    nMarkNum3Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum3Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum3"))
                {
                    nMarkNum3End = iIndex;
                    break;
                }
            }
            int nMarkNum4Start = 0;
            int nMarkNum4End = 0;
            for (iIndex = nMarkNum3End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum4"))
                {
                    nMarkNum4Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum4Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum4"))
                {
                    nMarkNum4End = iIndex;
                    break;
                }
            }
            int nMarkNum5Start = 0;
            int nMarkNum5End = 0;
            for (iIndex = nMarkNum4End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum5"))
                {
                    nMarkNum5Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum5Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum5"))
                {
                    nMarkNum5End = iIndex;
                    break;
                }
            }
            int nMarkNum6Start = 0;
            int nMarkNum6End = 0;
            for (iIndex = nMarkNum5End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum6"))
                {
                    nMarkNum6Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum6Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum6"))
                {
                    nMarkNum6End = iIndex;
                    break;
                }
            }
            int nMarkNum7Start = 0;
            int nMarkNum7End = 0;
            for (iIndex = nMarkNum6End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum7"))
                {
                    nMarkNum7Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum7Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum7"))
                {
                    nMarkNum7End = iIndex;
                    break;
                }
            }
            int nMarkNum8Start = 0;
            int nMarkNum8End = 0;
            for (iIndex = nMarkNum7End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum8"))
                {
                    nMarkNum8Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum8Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum8"))
                {
                    nMarkNum8End = iIndex;
                    break;
                }
            }
            int nMarkNum9Start = 0;
            int nMarkNum9End = 0;
            for (iIndex = nMarkNum8End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markNum9"))
                {
                    nMarkNum9Start = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkNum9Start; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markNum9"))
                {
                    nMarkNum9End = iIndex;
                    break;
                }
            }
            int nMarkSurfixStart = 0;
            int nMarkSurfixEnd = 0;
            // nMarkSurfixEnd is the boundary between the block definitions and the main setp/call
            // part that is scanned below.
            for (iIndex = nMarkNum9End; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("func markSurfix"))
                {
                    nMarkSurfixStart = iIndex;
                    break;
                }
            }
            for (iIndex = nMarkSurfixStart; iIndex < length; iIndex++)
            {
                if (readArray[iIndex].Contains("end markSurfix"))
                {
                    nMarkSurfixEnd = iIndex;
                    break;
                }
            }
            //适后缀有结束标志
            int nMarkNumRowCount = length - nMarkSurfixEnd;
            //记录包含有setp的行
            //移位调用的字符编码区间
            int[] arrLocation = new int[nMarkNumRowCount];
            int nLocation = 0;
            for (iIndex = nMarkSurfixEnd; iIndex < length; iIndex++)
            {
                // A plain substring match, so any line in the main part that contains "setp"
                // counts as an offset line; nLocation ends as the number found.
                if (readArray[iIndex].Contains("setp"))
                {
                    arrLocation[nLocation] = iIndex;
                    nLocation++;
                }
            }

            // PointF is a struct, so each Processoffset call receives its own copy of the current
            // offset.
            PointF ptOffset = new PointF();
            char[] charSeperatorC = new char[] { ',' };
            string[] strArrTemp = null;
            int nStructArrayCount = 0;
            List<stPointStruct> structPointFArray = new List<stPointStruct>();

            for (iIndex = 0; iIndex < nLocation; iIndex++)
            {
                //读取位移信息
                //y=-y文件转换时的转换问题

                string strPara = readArray[arrLocation[iIndex]];
                // Drops the first four characters ("setp") and keeps the comma-separated numbers.
                // Convert.ToSingle accepts the leading spaces that remain.
                string strPara1 = strPara.Remove(0, 4);
                // Embedded NUL characters are stripped so they cannot reach the number parser.
                string strSetp1FilterZero = strPara1.Replace("\0", "");
                strArrTemp = strSetp1FilterZero.Split(charSeperatorC);
                ptOffset.X = Convert.ToSingle(strArrTemp[0]);
                // The offset is added to the raw block coordinates, before the later Y negation,
                // so a positive Y offset ends up shifting points down on the chart.
                ptOffset.Y = Convert.ToSingle(strArrTemp[1]);
                //
                string pathJudge = readArray[arrLocation[iIndex] + 1];
                // Only the line directly after a setp decides which block it applies to. If that
                // line names no known block, the offset is dropped and nothing is added.
                if (pathJudge.Contains("call markPrifix"))
                {
                    // Processoffset receives the header and end indexes and reads only the lines
                    // between them.
                    stPointStruct ptStruct1 = Processoffset(nMarkPrifixStart, nMarkPrifixEnd, readArray, ptOffset);
                    structPointFArray.Add(ptStruct1);
                }
                else if (pathJudge.Contains("call markNum0"))
                {
                    stPointStruct ptStruct2 = Processoffset(nMarkNum0Start, nMarkNum0End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct2);
                }
                else if (pathJudge.Contains("call markNum1"))
                {
                    stPointStruct ptStruct3 = Processoffset(nMarkNum1Start, nMarkNum1End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct3);
                }
                else if (pathJudge.Contains("call markNum2"))
                {
                    stPointStruct ptStruct4 = Processoffset(nMarkNum2Start, nMarkNum2End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct4);
                }
                else if (pathJudge.Contains("call markNum3"))
                {
                    stPointStruct ptStruct5 = Processoffset(nMarkNum3Start, nMarkNum3End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct5);
                }
                else if (pathJudge.Contains("call markNum4"))
                {
                    stPointStruct ptStruct6 = Processoffset(nMarkNum4Start, nMarkNum4End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct6);
                }
                else if (pathJudge.Contains("call markNum5"))
                {
                    stPointStruct ptStruct7 = Processoffset(nMarkNum5Start, nMarkNum5End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct7);
                }
                else if (pathJudge.Contains("call markNum6"))
                {
                    stPointStruct ptStruct8 = Processoffset(nMarkNum6Start, nMarkNum6End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct8);
                }
                else if (pathJudge.Contains("call markNum7"))
                {
                    stPointStruct ptStruct9 = Processoffset(nMarkNum7Start, nMarkNum7End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct9);
                }
                else if (pathJudge.Contains("call markNum8"))
                {
                    stPointStruct ptStruct10 = Processoffset(nMarkNum8Start, nMarkNum8End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct10);
                }
                else if (pathJudge.Contains("call markNum9"))
                {
                    stPointStruct ptStruct11 = Processoffset(nMarkNum9Start, nMarkNum9End, readArray, ptOffset);
                    structPointFArray.Add(ptStruct11);
                }
                else if (pathJudge.Contains("call markSurfix"))
                {
                    stPointStruct ptStruct12 = Processoffset(nMarkSurfixStart, nMarkSurfixEnd, readArray, ptOffset);
                    structPointFArray.Add(ptStruct12);
                }
            }

            int nStructCount = structPointFArray.Count;
            int nPointTotalCount = 0;
            stPointStruct[] stPtStrctTotal = null;
            stPtStrctTotal = structPointFArray.ToArray();
            int nStructNum = stPtStrctTotal.Length;
            // Adds up the point counts of all expanded blocks so the merged arrays can be sized
            // exactly. Example: blocks of 4 and 6 body lines give 10 slots.
            for (iIndex = 0; iIndex < nStructNum; iIndex++)
            {
                nPointTotalCount = nPointTotalCount + stPtStrctTotal[iIndex].m_ncount;
            }
            // The three arrays stay parallel: index k holds a point, its type and its colour.
            // Colours are all 0 because Processoffset writes 0.
            PointF[] m_pointArray = new PointF[nPointTotalCount];
            int[] m_types = new int[nPointTotalCount];
            int[] m_rgbs = new int[nPointTotalCount];
            //把多个结构转换为总的数据集，前后依次数据集相连
            int nPointCount = 0;
            //转换y坐标值的关系
            int ncoefficient = -1;
            // Copies the blocks end to end in setp order and multiplies Y by -1. Example: block
            // point (3, 5) with offset (10, 2) is stored as (13, 7) and reaches the chart as (13,
            // -7). Lines the parser skipped stay (0, 0) with type 0 and are copied as well.
            for (iIndex = 0; iIndex < nStructNum; iIndex++)
            {
                for (int i = 0; i < stPtStrctTotal[iIndex].m_ncount; i++)
                {
                    m_pointArray[nPointCount] = stPtStrctTotal[iIndex].m_point[i];
                    m_pointArray[nPointCount].Y = m_pointArray[nPointCount].Y * ncoefficient;
                    m_types[nPointCount] = stPtStrctTotal[iIndex].m_type[i];
                    m_rgbs[nPointCount] = stPtStrctTotal[iIndex].m_rgb[i];
                    nPointCount++;
                }
            }
            // Clear runs before AddStudy, so the chart ends up holding only this file's study.
            Chart.Study nstudy = new Chart.Study(m_pointArray, m_types, m_rgbs);
            nstudy.Axes_color = Color.White;
            chartPos.Clear();
            chartPos.Font = new Font("Arial", 9);
            chartPos.AddStudy(nstudy);
        }
        /// <summary>
        /// Expands one block into parallel arrays with one slot per body line, adding pt to each
        /// coordinate. Slot positions match line positions in the block, so skipped lines leave
        /// gaps of (0, 0) with type 0.
        /// </summary>
        private stPointStruct Processoffset(int nStartIndex, int nEndIndex, string[] dataStrArr, PointF pt)
        {
            // The block spans the "func" header line, the body lines and the "end" line, so two
            // lines are excluded and the body runs from nStartIndex + 1 for nCount lines. Example:
            // header at 10 and end at 15 give 4 body lines, 11 to 14. A negative count only shows
            // a message; the array allocation that follows then throws.
            int nCount = nEndIndex - nStartIndex - 1;
            if (nCount < 0)
            {
                MessageBox.Show(DialogResource._87);
            }
            stPointStruct stPoint = new stPointStruct();
            stPoint.m_point = new PointF[nCount];
            stPoint.m_rgb = new int[nCount];
            stPoint.m_type = new int[nCount];
            stPoint.m_ncount = nCount;//记录数据集个数
            int nIndex = 0;
            char[] charSeperator = new char[] { ',' };
            string[] strArrTmp = null;
            for (nIndex = 0; nIndex < nCount; nIndex++)
            {
                //去除空格
                int nLineNumber = nIndex + nStartIndex + 1;
                // Only a line made of a single NUL character is skipped; its slot keeps the
                // default values.
                if ((dataStrArr[nLineNumber] == "\0"))
                {
                    continue;
                }

                // jump is tested before mark, so a line containing both words is treated as a
                // jump. Remove(0, 5) drops the four-letter keyword and the space after it. The
                // third value (Z) is never read. Jumps get type 1, marks type 2, and both get
                // colour 0.
                if (dataStrArr[nLineNumber].Contains("jump"))//jump 1132.466, 363.032, -175.999";
                {
                    string strPara = dataStrArr[nLineNumber].Remove(0, 5);
                    string strPara1 = strPara.Replace("\0", "");
                    strArrTmp = strPara1.Split(charSeperator);
                    stPoint.m_point[nIndex].X = Convert.ToSingle(strArrTmp[0]) + pt.X;
                    stPoint.m_point[nIndex].Y = Convert.ToSingle(strArrTmp[1]) + pt.Y;
                    stPoint.m_type[nIndex] = 1;
                    stPoint.m_rgb[nIndex] = 0;
                }
                else if (dataStrArr[nLineNumber].Contains("mark"))
                {
                    string strPara = dataStrArr[nLineNumber].Remove(0, 5);
                    string strPara1 = strPara.Replace("\0", "");
                    strArrTmp = strPara1.Split(charSeperator);
                    stPoint.m_point[nIndex].X = Convert.ToSingle(strArrTmp[0]) + pt.X;
                    stPoint.m_point[nIndex].Y = Convert.ToSingle(strArrTmp[1]) + pt.Y;
                    stPoint.m_type[nIndex] = 2;
                    stPoint.m_rgb[nIndex] = 0;
                }
            }
            return stPoint;
        }
        #endregion
        #region "成员变量"

        /// <summary>
        /// The single chart shared by every handler and by the worker thread; it holds the loaded
        /// study, the zoom, the speed and the background settings.
        /// </summary>
        private Chart chartPos = new Chart(1);
        /// <summary>
        /// Set by the mouse-move handler from Chart.IsInChart.
        /// </summary>
        private bool IsInCurrentChart = true; // whether the cursor 
                                              //is in the current chart or not
        private PointF ZoomStart = new PointF();
        private int ZoomOutSelect = 1;
        private string filepath;
        private bool bDrawPoints = false;
        /// <summary>
        /// Last slider value, raised to at least 1 before it is passed to the chart.
        /// </summary>
        private int slidernumber = 0;
        /// <summary>
        /// Set in the constructor to shapedata.txt in the application base directory. Both parsers
        /// read it, and the form deletes it when closing.
        /// </summary>
        private string m_exePathStr = "";
        /// <summary>
        /// 预览数据结构体
        /// </summary>
        private struct stPointStruct
        {
            /// <summary>
            /// Output of Processoffset: three parallel arrays with m_ncount entries each, giving a
            /// point, its type (1 for jump, 2 for mark, 0 for a skipped line) and a colour that is
            /// always 0.
            /// </summary>
            public PointF[] m_point;
            public int[] m_type;
            public int[] m_rgb;
            public int m_ncount;
        }

        /// <summary>
        /// Static, so every instance of this form shares one worker-thread slot.
        /// </summary>
        private static Thread thread = null;
        private void buttonX5_Click(object sender, EventArgs e)
        {
            // Checking for the file first keeps the parsers from opening a path that does not
            // exist. On success the buttons switch to the loaded state, so import cannot be run
            // again.
            if (File.Exists(m_exePathStr))
            {
                processData();
                LoadEnd_Sta();
            }
            else
            {
                // When the file is missing, the buttons stay in the start state, so clear and draw
                // remain disabled.
                MessageBox.Show(DialogResource._88);
                return;
            }
        }
        /// <summary>
        /// 开始状态
        /// </summary>
        private void Start_Sta()
        {
            // Start state: only import is enabled, since drawing needs a loaded study.
            this.buttonX3.Enabled = false;
            this.buttonX4.Enabled = false;
            this.buttonX5.Enabled = true;
        }
        /// <summary>
        /// 转文件完成状态
        /// </summary>
        private void LoadEnd_Sta()
        {
            // Loaded state: clear and draw are enabled and import is disabled, so one form
            // instance imports once.
            this.buttonX3.Enabled = true;
            this.buttonX4.Enabled = true;
            this.buttonX5.Enabled = false;
        }
        /// <summary>
        /// Reads the data file in one of two formats. If the first line is a markPrifix header, the
        /// whole file goes to AnalysisDataFile. Otherwise every line is read as a command and
        /// written into fixed buffers, with count as the next free slot. Each shape begins with a
        /// type 1 point at its start and continues with type 2 points along it.
        /// </summary>
        private void processData()
        {
            // The reader decodes with Encoding.Default, the platform's default text encoding.
            FileStream fs = new FileStream(m_exePathStr, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
            fs.Seek(0, System.IO.SeekOrigin.Begin);
            string str;
            char[] charSeparator = new char[] { ',' };
            // The buffers hold 1024 * 256 = 262144 points. The whole arrays go to the Study, not
            // just the first count entries, so the unused tail is (0, 0) with type 0 and colour 0.
            int maxPoints = 1024 * 256;
            PointF[] prct = new PointF[maxPoints];
            int[] _mtypes = new int[maxPoints];
            int[] _nRGB = new int[maxPoints];
            int nIndex = -1;
            // The reader and stream are closed before AnalysisDataFile opens the same file again
            // with ReadAllLines.
            if (sr.ReadLine().Contains("func markPrifix"))
            {
                sr.Close();
                fs.Close();
                AnalysisDataFile();
            }
            else
            {
                string[] strArray;
                int count = 0;
                while ((str = sr.ReadLine()) != null)
                {
                    // Lines made of a single NUL character are skipped without using a slot.
                    if (str == "\0")
                    {
                        continue;
                    }
                    else if (str.Contains("jump"))//jump 1132.466, 363.032, -175.999";
                    {
                        // Because jump is tested first, any line that contains "jump" is read
                        // here. Only X and the negated Y are kept.
                        _mtypes[count] = 1;

                        string strPara = str.Remove(0, 5);
                        string strPara1 = strPara.Replace("\0", "");
                        strArray = strPara1.Split(charSeparator);
                        prct[count].X = Convert.ToSingle(strArray[0]);
                        prct[count].Y = -Convert.ToSingle(strArray[1]);
                        count++;
                    }
                    else if (str.Contains("polyline2d"))
                    {
                        // polyline2d is tested before line2d because it contains "line2d".
                        // Remove(0, 11) drops the keyword and a space. After semicolons are
                        // removed, field 0 is the vertex count and X, Y, Z triples start at index
                        // 1. Example with two vertices: X at indexes 1 and 4, Y at 2 and 5, Z at 3
                        // and 6.
                        string strPara = str.Remove(0, 11);
                        string strPara1 = strPara.Replace("\0", "");
                        string strPara2 = strPara1.Replace(";", "");
                        strArray = strPara2.Split(charSeparator);
                        int nPtCount = Convert.ToInt32(strArray[0]);
                        float[] fPolylineX = new float[nPtCount];
                        float[] fPolylineY = new float[nPtCount];
                        float[] fPolylineZ = new float[nPtCount];
                        int i = 0;
                        int k = 0;
                        for (i = 1; i < nPtCount * 3 + 1; i++)
                        {
                            if (i % 3 == 1)
                            {
                                fPolylineX[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }
                        }
                        k = 0;
                        for (i = 1; i < nPtCount * 3 + 1; i++)
                        {
                            if (i % 3 == 2)
                            {
                                fPolylineY[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }

                        }
                        k = 0;
                        for (i = 1; i < nPtCount * 3 + 1; i++)
                        {
                            if (i % 3 == 0)
                            {
                                fPolylineZ[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }
                        }
                        // Adds a type 1 point at the first vertex, then every vertex as type 2
                        // (the first one again), then repeats the last vertex. Example: three
                        // vertices give five entries.
                        prct[count].X = fPolylineX[0];
                        prct[count].Y = -fPolylineY[0];
                        _mtypes[count] = 1;
                        count++;
                        for (i = 0; i < nPtCount; i++)
                        {
                            prct[count].X = fPolylineX[i];
                            prct[count].Y = -fPolylineY[i];
                            _mtypes[count] = 2;
                            count++;
                        }
                        _mtypes[count] = 2;
                        prct[count].X = fPolylineX[nPtCount - 1];
                        prct[count].Y = -fPolylineY[nPtCount - 1];
                        count++;
                    }
                    else if (str.Contains("eclipse2d"))
                    {
                        _mtypes[count] = 5;
                        ///eclipse2d 1132.466, 363.032, -175.999, 0.005, 2, 3,0, 720;
                        string strPara = str.Remove(0, 10);
                        // Remove(0, 10) drops "eclipse2d" and a space. Fields 0 and 1 are the
                        // centre; fields 4 and 5 are the X and Y semi-axes a and b. Fields 3, 6
                        // and 7 are parsed but do not change the points produced.
                        string strPara1 = strPara.Replace("\0", "");
                        string strPara2 = strPara1.Replace(";", "");
                        strArray = strPara2.Split(charSeparator);
                        PointF ptCenter = new PointF();
                        ptCenter.X = Convert.ToSingle(strArray[0]);
                        ptCenter.Y = Convert.ToSingle(strArray[1]);

                        prct[count].X = ptCenter.X;
                        prct[count].Y = ptCenter.Y;
                        float fHighZ = Convert.ToSingle(strArray[3]);
                        float fa = Convert.ToSingle(strArray[4]);
                        float fb = Convert.ToSingle(strArray[5]);
                        float fbegin = Convert.ToSingle(strArray[6]);
                        float fAngle = Convert.ToSingle(strArray[7]);

                        // The ellipse is split into 50 + 2(a + b) segments, rounded toward zero.
                        // Example: a = 2, b = 3 gives 60 segments. The loop then adds 61 points
                        // from angle 0 back to 2π, so the outline closes on its start. Y is
                        // negated after the centre is added.
                        int nCountNum = (int)(50 + (fa + fb) * 2);

                        prct[count].X = (float)(ptCenter.X + fa * Math.Cos(0));
                        prct[count].Y = -(ptCenter.Y + (float)(fb * Math.Sin(0)));
                        _mtypes[count] = 1;
                        count++;
                        for (int i = 0; i <= nCountNum; i++)
                        {
                            prct[count].X = (float)(ptCenter.X + fa * Math.Cos(2 * Math.PI * i / (nCountNum)));
                            prct[count].Y = -(ptCenter.Y + (float)(fb * Math.Sin(2 * Math.PI * i / (nCountNum))));
                            _mtypes[count] = 2;
                            count++;
                        }
                    }
                    else if (str.Contains("circle2d"))
                    {
                        // Remove(0, 9) drops "circle2d" and a space. Field 4 is the radius; fields
                        // 3 and 5 are parsed but do not shape the circle.
                        string strPara = str.Remove(0, 9);
                        string strPara1 = strPara.Replace("\0", "");
                        string strPara2 = strPara1.Replace(";", "");
                        strArray = strPara2.Split(charSeparator);
                        PointF ptCenter = new PointF();
                        ptCenter.X = Convert.ToSingle(strArray[0]);
                        ptCenter.Y = Convert.ToSingle(strArray[1]);

                        prct[count].X = ptCenter.X;
                        prct[count].Y = ptCenter.Y;
                        float fHighZ = Convert.ToSingle(strArray[3]);
                        float fRadius = Convert.ToSingle(strArray[4]);
                        float fbegin = Convert.ToSingle(strArray[5]);

                        // The circle gets 50 + 3r segments. Example: r = 10 gives 80 segments and
                        // 81 points, starting and ending at angle 0 (centre X + r, -centre Y).
                        int nCountNum = (int)(50 + fRadius * 3);

                        prct[count].X = (float)(ptCenter.X + fRadius * Math.Cos(0));
                        prct[count].Y = -(ptCenter.Y + (float)(fRadius * Math.Sin(0)));
                        _mtypes[count] = 1;
                        count++;
                        for (int i = 0; i <= nCountNum; i++)
                        {
                            prct[count].X = (float)(ptCenter.X + fRadius * Math.Cos(2 * Math.PI * i / (nCountNum)));
                            prct[count].Y = -(ptCenter.Y + (float)(fRadius * Math.Sin(2 * Math.PI * i / (nCountNum))));
                            _mtypes[count] = 2;

                            count++;
                        }
                    }
                    else if (str.Contains("arc2d"))
                    {
                        // Remove(0, 6) drops "arc2d" and a space. Fields 0 and 1 are the centre,
                        // field 3 the radius, and fields 4 and 5 the start angle and sweep in
                        // degrees.
                        string strPara = str.Remove(0, 6);
                        string strPara1 = strPara.Replace("\0", "");
                        string strPara2 = strPara1.Replace(";", "");
                        strArray = strPara2.Split(charSeparator);
                        PointF ptCenter = new PointF();
                        ptCenter.X = Convert.ToSingle(strArray[0]);
                        ptCenter.Y = Convert.ToSingle(strArray[1]);
                        float fRadius = Convert.ToSingle(strArray[3]);
                        float fbegin = Convert.ToSingle(strArray[4]);
                        float fAngle = Convert.ToSingle(strArray[5]);
                        // The arc gets 50 + 2r segments over the sweep, and a negative sweep runs
                        // the other way. Example: r = 10, start 90, sweep 180 gives 70 segments
                        // from (cx, -(cy + 10)) to (cx, -(cy - 10)).
                        int nCountNum = (int)(50 + fRadius * 2);
                        float fStartRad = (float)(fbegin * Math.PI / 180);
                        float fCirRad = (float)(fAngle * Math.PI / 180);
                        prct[count].X = (float)(ptCenter.X + fRadius * Math.Cos(fStartRad));
                        prct[count].Y = -(ptCenter.Y + (float)(fRadius * Math.Sin(fStartRad)));
                        _mtypes[count] = 1;
                        count++;
                        for (int i = 0; i <= nCountNum; i++)
                        {
                            prct[count].X = (float)(ptCenter.X + fRadius * Math.Cos(fStartRad + fCirRad * i / (nCountNum)));
                            prct[count].Y = -(ptCenter.Y + (float)(fRadius * Math.Sin(fStartRad + fCirRad * i / (nCountNum))));
                            _mtypes[count] = 2;
                            count++;
                        }
                    }
                    else if (str.Contains("bspline2d"))
                    {
                        ///得到bspline2d  1;4;146.8701,-585.9537,0,164.0026,758.3621,0,-433.2236,193.5916,0,466.3968,105.5639,0,
                        _mtypes[count] = 2;
                        // Remove(0, 10) drops "bspline2d" and a space. After semicolons are
                        // removed and the text is split on commas, field 0 is read as the order
                        // and field 1 as the point count. X, Y, Z triples start at index 2: i % 3
                        // == 2 is X, 0 is Y and 1 is Z. Example with two points: X at 2 and 5, Y
                        // at 3 and 6, Z at 4 and 7.
                        string strPara = str.Remove(0, 10);
                        string strPara1 = strPara.Replace("\0", "");
                        string strPara2 = strPara1.Replace(";", "");
                        strArray = strPara2.Split(charSeparator);
                        int nOrder = Convert.ToInt32(strArray[0]);
                        int nPtCount = Convert.ToInt32(strArray[1]);
                        float[] fPolylineX = new float[nPtCount];
                        float[] fPolylineY = new float[nPtCount];
                        float[] fPolylineZ = new float[nPtCount];
                        int i = 2;
                        int k = 0;
                        for (i = 2; i < nPtCount * 3 + 2; i++)
                        {
                            if (i % 3 == 2)
                            {
                                fPolylineX[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }
                        }
                        k = 0;
                        for (i = 2; i < nPtCount * 3 + 2; i++)
                        {
                            if (i % 3 == 0)
                            {
                                fPolylineY[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }

                        }
                        k = 0;
                        for (i = 2; i < nPtCount * 3 + 2; i++)
                        {
                            if (i % 3 == 1)
                            {
                                fPolylineZ[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }
                        }
                        PointF[] pt = new PointF[nPtCount];
                        for (i = 0; i < nPtCount; i++)
                        {
                            pt[i].X = fPolylineX[i];
                            pt[i].Y = -fPolylineY[i];
                        }
                        prct[count].X = fPolylineX[0];
                        prct[count].Y = -fPolylineY[0];
                        _mtypes[count] = 1;
                        count++;
                        // With exactly two control points the curve is a straight segment: both
                        // points are added as type 2 after the start jump.
                        if (nPtCount == 2)
                        {
                            // pt already holds negated Y, so it is used as is, matching the first
                            // point written above.
                            prct[count].X = pt[0].X;
                            prct[count].Y = pt[0].Y;
                            _mtypes[count] = 2;
                            count++;
                            prct[count].X = pt[1].X;
                            prct[count].Y = pt[1].Y;
                            _mtypes[count] = 2;
                            count++;
                        }
                        else
                        {
                            // Builds a cubic Hermite curve through the control points. Each
                            // segment from pt[i-1] to pt[i] uses the previous tangent (osX, osY)
                            // and a new tangent (fdX, fdY). The new tangent is half the distance
                            // between the neighbours on either side, or the plain last difference
                            // at the end. The first tangent is pt[1] - pt[0].
                            float fdX, fdY;
                            fdX = pt[1].X - pt[0].X;
                            fdY = pt[1].Y - pt[0].Y;
                            for (i = 1; i < nPtCount; i++)
                            {
                                float osX = fdX;
                                float osY = fdY;
                                if (i == nPtCount - 1)
                                {
                                    fdX = pt[i].X - pt[i - 1].X;
                                    fdY = pt[i].Y - pt[i - 1].Y;
                                }
                                else
                                {
                                    fdX = (float)((pt[i + 1].X - pt[i - 1].X) * 0.5);
                                    fdY = (float)((pt[i + 1].Y - pt[i - 1].Y) * 0.5);
                                }
                                // The weights are the Hermite basis: y = 2t³ - 3t² + 1, v = -2t³ +
                                // 3t², v1 = t³ - 2t² + t, u1 = t³ - t². At t = 0 the sample is
                                // pt[i-1], and at t = 1 it is pt[i]. A float step of 0.05 gives
                                // about 21 samples per segment.
                                for (float j = 0; j <= 1; j += 0.05f)
                                {
                                    float u1, u2, u3;
                                    u2 = j * j;
                                    u3 = u2 * j;
                                    u1 = u3 - u2;
                                    float v1 = u1 - u2 + j;
                                    float v = -u1 - v1 + j;
                                    float y = 1 - v;
                                    // pt[].Y is already negated, so the curve samples carry the
                                    // same flipped sign as the start jump.
                                    prct[count].X = y * pt[i - 1].X + v * pt[i].X + v1 * osX + u1 * fdX;
                                    prct[count].Y = (y * pt[i - 1].Y + v * pt[i].Y + v1 * osY + u1 * fdY);
                                    _mtypes[count] = 2;
                                    count++;
                                }
                            }

                        }
                    }
                    else if (str.Contains("bezier2d"))
                    {
                        // Remove(0, 9) drops "bezier2d" and a space. The fields have the same
                        // layout as bspline2d: order, count, then X, Y, Z triples from index 2.
                        string strPara = str.Remove(0, 9);
                        string strPara1 = strPara.Replace("\0", "");
                        string strPara2 = strPara1.Replace(";", "");
                        strArray = strPara2.Split(charSeparator);
                        int nOrder = Convert.ToInt32(strArray[0]);
                        int nPtCount = Convert.ToInt32(strArray[1]);
                        float[] fPolylineX = new float[nPtCount];
                        float[] fPolylineY = new float[nPtCount];
                        float[] fPolylineZ = new float[nPtCount];
                        int i = 2;
                        int k = 0;
                        for (i = 2; i < nPtCount * 3 + 2; i++)
                        {
                            if (i % 3 == 2)
                            {
                                fPolylineX[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }
                        }
                        k = 0;
                        for (i = 2; i < nPtCount * 3 + 2; i++)
                        {
                            if (i % 3 == 0)
                            {
                                fPolylineY[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }

                        }
                        k = 0;
                        for (i = 2; i < nPtCount * 3 + 2; i++)
                        {
                            if (i % 3 == 1)
                            {
                                fPolylineZ[k] = Convert.ToSingle(strArray[i]);
                                k++;
                            }
                        }
                        PointF[] pt = new PointF[nPtCount];
                        for (i = 0; i < nPtCount; i++)
                        {
                            pt[i].X = fPolylineX[i];
                            pt[i].Y = -fPolylineY[i];
                        }
                        ///开始点

                        prct[count].X = fPolylineX[0];
                        prct[count].Y = -fPolylineY[0];
                        _mtypes[count] = 1;
                        count++;
                        // Samples cubic segments over control points 0 to 3, 3 to 6 and so on,
                        // with each segment starting on the previous end. Example: seven points
                        // give two segments. The last control point is added afterwards in any
                        // case.
                        for (i = 3; i < nPtCount; i = i + 3)
                        {
                            for (double step = 0; step <= 1; step += 0.05)
                            {
                                // Power-basis coefficients: a = 3(p1 - p0), b = 3(p2 - p1) - a, c
                                // = p3 - p0 - b - a. At t = 1 the sum p0 + a + b + c equals p3, so
                                // each segment ends on its fourth control point.
                                float ax = (float)(3 * (pt[i - 2].X - pt[i - 3].X));
                                float bx = (float)(3 * (pt[i - 1].X - pt[i - 2].X) - ax);
                                float cx = (float)(pt[i].X - pt[i - 3].X - bx - ax);
                                float ay = (float)(3 * (pt[i - 2].Y - pt[i - 3].Y));
                                float by = (float)(3 * (pt[i - 1].Y - pt[i - 2].Y) - ay);
                                float cy = (float)(pt[i].Y - pt[i - 3].Y - by - ay);
                                float t1, t2;
                                t1 = (float)(step * step);
                                t2 = (float)(t1 * step);
                                prct[count].X = (float)(cx * t2 + bx * t1 + ax * step + pt[i - 3].X);
                                prct[count].Y = (float)(cy * t2 + by * t1 + ay * step + pt[i - 3].Y);
                                _mtypes[count] = 2;
                                count++;
                            }
                        }
                        _mtypes[count] = 2;
                        prct[count].X = fPolylineX[nPtCount - 1];
                        prct[count].Y = -fPolylineY[nPtCount - 1];
                        count++;
                    }
                    else if (str.Contains("line2d"))
                    {
                        // Remove(0, 7) drops "line2d" and a space. Fields 0 and 1 are the start
                        // and fields 3 and 4 the end; fields 2 and 5 are skipped. The output is a
                        // jump to the start, a mark at the start and a mark at the end.
                        string strPara = str.Remove(0, 7);
                        string strPara1 = strPara.Replace("\0", "");
                        string strPara2 = strPara1.Replace(";", "");
                        strArray = strPara2.Split(charSeparator);
                        prct[count].X = Convert.ToSingle(strArray[0]);
                        prct[count].Y = -Convert.ToSingle(strArray[1]);
                        _mtypes[count] = 1;
                        count++;
                        prct[count].X = Convert.ToSingle(strArray[0]);
                        prct[count].Y = -Convert.ToSingle(strArray[1]);
                        _mtypes[count] = 2;
                        count++;
                        _mtypes[count] = 2;
                        prct[count].X = Convert.ToSingle(strArray[3]);
                        prct[count].Y = -Convert.ToSingle(strArray[4]);
                        count++;
                    }
                }
                sr.Close();
                fs.Close();
                float minX, minY, maxX, maxY;
                // Takes the extent from the first 30 buffer entries, where unused slots read (0,
                // 0). A zero width or height shows a message and returns before Clear, so the
                // previous study stays. Example: one line2d from (0, 0) to (10, 0) gives height 0.
                minX = maxX = prct[0].X;
                minY = maxY = prct[0].Y;
                for (int i = 0; i < 30; i++)
                {
                    if (prct[i].X < minX)
                        minX = prct[i].X;
                    else if (prct[i].X > maxX)
                        maxX = prct[i].X;
                    if (prct[i].Y < minY)
                        minY = prct[i].Y;
                    else if (prct[i].Y > maxY)
                        maxY = prct[i].Y;
                }
                RectangleF idkp = new RectangleF(minX, minY, maxX - minX, maxY - minY);
                if (idkp.Width == 0 || idkp.Height == 0)
                {
                    MessageBox.Show(DialogResource._89);
                    return;
                }
                // Passes the full fixed-size buffers. Colours stay 0 because _nRGB is never
                // written.
                Chart.Study nstudy = new Chart.Study(prct, _mtypes, _nRGB);
                nstudy.Axes_color = Color.White;
                chartPos.Clear();
                chartPos.Font = new Font("Arial", 9);
                chartPos.AddStudy(nstudy);
            }
        }
        

        /// <summary>
        /// Stores Chart.IsInChart's result for ZoomStart and the cursor position in panel
        /// coordinates.
        /// </summary>
        private void panelEx1_MouseMove(object sender, MouseEventArgs e)
        {
            IsInCurrentChart = chartPos.IsInChart(ZoomStart, new PointF(e.X, e.Y));
        }

        private void panelEx1_MouseDown(object sender, MouseEventArgs e)
        {


        }

        private void panelEx1_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// A slider value of 0 is raised to 1, so the chart never gets a speed of zero; other
        /// values pass through unchanged.
        /// </summary>
        private void slider1_ValueChanged(object sender, EventArgs e)
        {
            slidernumber = slider1.Value;
            if(slidernumber == 0)
            {
                slidernumber = 1;
            }
            chartPos.m_draw_speed = slidernumber;
        }

        /// <summary>
        /// Background type 0 makes the chart use this colour. Choosing an image later sets the type
        /// back to 1.
        /// </summary>
        private void colorPickerDropDown1_SelectedColorChanged(object sender, EventArgs e)
        {
            Color color = this.colorPickerDropDown1.SelectedColor;
            chartPos.m_backgroundtype = 0;
            chartPos.m_back_color = color;
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        private void MarkPriviewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // File.Delete does not throw when the file is already gone. Once the form has closed,
            // another import needs the file to be written again.
            File.Delete(m_exePathStr);
            thread.Abort();
        }
        #endregion
    }
}
