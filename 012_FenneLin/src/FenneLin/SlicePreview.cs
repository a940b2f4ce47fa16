/*
 * Tool window for previewing slice layers: a slider picks the layer, and three check boxes switch
 * the preview on, limit it to the current layer, and sync mark lines and coordinates. Every
 * control event calls refresh, which copies the control states into the public fields and into the
 * current model shape's sliceProperty, then repaints the viewer. The constructor fills the
 * controls from a SliceProperty, and closing the window unchecks the enable box so the preview
 * turns off.
 */
using DevComponents.DotNetBar.Controls;
using FenneLin.Action3D;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenneLin
{
    /// <summary>
    /// 切片效果预览界面
    /// </summary>
    public class SlicePreview : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 是否进行预览
        /// </summary>
        public bool slicePrev = false;
        /// <summary>
        /// 是否仅显示当前切片层
        /// </summary>
        public bool curSlice = false;
        /// <summary>
        /// 当前切片层号 从0开始
        /// </summary>
        public int curSliceNum = 0;
        /// <summary>
        /// 是否同步标志线和坐标信息
        /// </summary>
        public bool syncMarkData = false;    

        /// <summary>
        /// 界面对象
        /// </summary>
        private Viewer view;

        /// <summary>
        /// 3D图形管理类
        /// </summary>
        GlobalData3D globalData;

        private System.ComponentModel.IContainer components = null;
      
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlicePreview));
            this.slider_Preview = new DevComponents.DotNetBar.Controls.Slider();
            this.checkBoxX_CurSlice = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_Enable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_SyncMarkData = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label_SliceNum = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // slider_Preview
            // 
            resources.ApplyResources(this.slider_Preview, "slider_Preview");
            // 
            // 
            // 
            this.slider_Preview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.slider_Preview.Minimum = 1;
            this.slider_Preview.Name = "slider_Preview";
            this.slider_Preview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider_Preview.Value = 0;
            this.slider_Preview.ValueChanged += new System.EventHandler(this.slider_Preview_ValueChanged);
            // 
            // checkBoxX_CurSlice
            // 
            resources.ApplyResources(this.checkBoxX_CurSlice, "checkBoxX_CurSlice");
            // 
            // 
            // 
            this.checkBoxX_CurSlice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_CurSlice.Name = "checkBoxX_CurSlice";
            this.checkBoxX_CurSlice.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_CurSlice.CheckedChanged += new System.EventHandler(this.checkBoxX_CurSlice_CheckedChanged);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // checkBoxX_Enable
            // 
            resources.ApplyResources(this.checkBoxX_Enable, "checkBoxX_Enable");
            // 
            // 
            // 
            this.checkBoxX_Enable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Enable.Name = "checkBoxX_Enable";
            this.checkBoxX_Enable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Enable.CheckedChanged += new System.EventHandler(this.checkBoxX_Enable_CheckedChanged);
            // 
            // checkBoxX_SyncMarkData
            // 
            resources.ApplyResources(this.checkBoxX_SyncMarkData, "checkBoxX_SyncMarkData");
            // 
            // 
            // 
            this.checkBoxX_SyncMarkData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_SyncMarkData.Name = "checkBoxX_SyncMarkData";
            this.checkBoxX_SyncMarkData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_SyncMarkData.CheckedChanged += new System.EventHandler(this.checkBoxX_SyncMarkData_CheckedChanged);
            // 
            // label_SliceNum
            // 
            resources.ApplyResources(this.label_SliceNum, "label_SliceNum");
            // 
            // 
            // 
            this.label_SliceNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label_SliceNum.Name = "label_SliceNum";
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.label_SliceNum);
            this.panelEx1.Controls.Add(this.slider_Preview);
            this.panelEx1.Controls.Add(this.checkBoxX_SyncMarkData);
            this.panelEx1.Controls.Add(this.checkBoxX_Enable);
            this.panelEx1.Controls.Add(this.checkBoxX_CurSlice);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // SlicePreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SlicePreview";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SlicePreview_FormClosing);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

 
        #endregion
        private Slider slider_Preview;
        private CheckBoxX checkBoxX_CurSlice;
        private DevComponents.DotNetBar.LabelX labelX1;
        private CheckBoxX checkBoxX_Enable;
        private CheckBoxX checkBoxX_SyncMarkData;
        private DevComponents.DotNetBar.LabelX label_SliceNum;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        /// <summary>
        /// globalData and view must be assigned before any control value is set, because setting
        /// Checked or Value raises the events whose handlers call refresh, which uses both fields.
        /// </summary>
        public SlicePreview(SliceProperty sliceProperty, Viewer tmpView, GlobalData3D tmpGlobalData)
        {
            InitializeComponent();   
            globalData = tmpGlobalData;
            view = tmpView;
            //初始化      
            slider_Preview.Maximum = sliceProperty.actSliceNum;
            checkBoxX_CurSlice.Checked = sliceProperty.curSlice;
            // Opening the window always starts with the preview switched on.
            checkBoxX_Enable.Checked = true;
            checkBoxX_SyncMarkData.Checked = sliceProperty.syncMarkData;
            // Converts the 0-based layer to the slider's 1-based scale, so layer 4 shows as 5.
            slider_Preview.Value = sliceProperty.curSliceNum + 1;
            label_SliceNum.Text = sliceProperty.actSliceNum.ToString();
        }

        /// <summary>
        /// 滑动显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void slider_Preview_ValueChanged(object sender, EventArgs e)
        {
            // Shows the 1-based slider value as the slider's text.
            slider_Preview.Text = slider_Preview.Value.ToString();
            refresh();
        }

        private void refresh()
        {
            this.slicePrev = this.checkBoxX_Enable.Checked;
            this.curSlice = this.checkBoxX_CurSlice.Checked;
            // Converts back to 0-based: slider value 1 gives layer 0.
            this.curSliceNum = this.slider_Preview.Value - 1;
            this.syncMarkData = this.checkBoxX_SyncMarkData.Checked;
            // Writes into the current model shape, so a null m_currentModelShape makes this throw
            // NullReferenceException.
            this.globalData.m_currentModelShape.sliceProperty.slicePrev = slicePrev;
            this.globalData.m_currentModelShape.sliceProperty.curSlice = curSlice;
            this.globalData.m_currentModelShape.sliceProperty.curSliceNum = curSliceNum;
            this.globalData.m_currentModelShape.sliceProperty.syncMarkData = syncMarkData;

            // Invalidate(true) repaints the viewer and its child controls so the new slice
            // settings are drawn.
            this.view.Invalidate(true);
        }

        /// <summary>
        /// 切片预览开始或者关闭 单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxX_Enable_CheckedChanged(object sender, EventArgs e)
        {
            refresh();
        }

        /// <summary>
        /// 是否仅显示当前切片层开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxX_CurSlice_CheckedChanged(object sender, EventArgs e)
        {
            refresh();
        }

        /// <summary>
        /// 是否同步标志线和坐标信息开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxX_SyncMarkData_CheckedChanged(object sender, EventArgs e)
        {
            refresh();
        }

        /// <summary>
        /// 窗体恢复默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SlicePreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unchecking raises CheckedChanged, which runs refresh and writes slicePrev false into
            // the model before the form closes.
            checkBoxX_Enable.Checked = false;
        }
    }
}
