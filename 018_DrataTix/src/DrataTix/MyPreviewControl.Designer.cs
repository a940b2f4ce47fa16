using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrataTix
{
    partial class MyPreviewControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyPreviewControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_Connect = new System.Windows.Forms.CheckBox();
            this.numericText_Error = new NumericTextBox.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_Smooth = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBox_CenterImage = new System.Windows.Forms.CheckBox();
            this.checkBox_PreviewImage = new System.Windows.Forms.CheckBox();
            this.checkBox_DxfType2 = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox_DxfType2);
            this.panel1.Controls.Add(this.checkBox_Connect);
            this.panel1.Controls.Add(this.numericText_Error);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.checkBox_Smooth);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.checkBox_CenterImage);
            this.panel1.Controls.Add(this.checkBox_PreviewImage);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // checkBox_Connect
            // 
            resources.ApplyResources(this.checkBox_Connect, "checkBox_Connect");
            this.checkBox_Connect.Checked = true;
            this.checkBox_Connect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Connect.Name = "checkBox_Connect";
            this.checkBox_Connect.UseVisualStyleBackColor = true;
            this.checkBox_Connect.CheckedChanged += new System.EventHandler(this.checkBox_Connect_CheckedChanged);
            // 
            // numericText_Error
            // 
            this.numericText_Error.AllowEmptyText = false;
            this.numericText_Error.AllowEqualToMaximumLimit = true;
            this.numericText_Error.AllowEqualToMinimumLimit = true;
            this.numericText_Error.AllowIntegersOnly = false;
            this.numericText_Error.BackColor = System.Drawing.SystemColors.Window;
            this.numericText_Error.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericText_Error, "numericText_Error");
            this.numericText_Error.MaximumAllowed = 3.402823E+38F;
            this.numericText_Error.MinimumAllowed = 0F;
            this.numericText_Error.Name = "numericText_Error";
            this.numericText_Error.NegativeNotAllowed = true;
            this.numericText_Error.ShowErrorMessageAtTextChange = true;
            this.numericText_Error.ShowScientificNotations = false;
            this.numericText_Error.ShowWatermarkText = true;
            this.numericText_Error.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericText_Error.TextBoxValue = 0.021F;
            this.numericText_Error.TextFormat = "g5";
            this.numericText_Error.Tooltip = "";
            this.numericText_Error.WatermarkText = "";
            this.numericText_Error.ZeroNotAllowed = true;
            this.numericText_Error.TextChanged += new System.EventHandler(this.numericText_Error_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBox_Smooth
            // 
            resources.ApplyResources(this.checkBox_Smooth, "checkBox_Smooth");
            this.checkBox_Smooth.Checked = true;
            this.checkBox_Smooth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Smooth.Name = "checkBox_Smooth";
            this.checkBox_Smooth.UseVisualStyleBackColor = true;
            this.checkBox_Smooth.CheckedChanged += new System.EventHandler(this.checkBox_Smooth_CheckedChanged);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // checkBox_CenterImage
            // 
            resources.ApplyResources(this.checkBox_CenterImage, "checkBox_CenterImage");
            this.checkBox_CenterImage.Checked = true;
            this.checkBox_CenterImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CenterImage.Name = "checkBox_CenterImage";
            this.checkBox_CenterImage.UseVisualStyleBackColor = true;
            this.checkBox_CenterImage.CheckedChanged += new System.EventHandler(this.checkBox_CenterImage_CheckedChanged);
            // 
            // checkBox_PreviewImage
            // 
            resources.ApplyResources(this.checkBox_PreviewImage, "checkBox_PreviewImage");
            this.checkBox_PreviewImage.Checked = true;
            this.checkBox_PreviewImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_PreviewImage.Name = "checkBox_PreviewImage";
            this.checkBox_PreviewImage.UseVisualStyleBackColor = true;
            this.checkBox_PreviewImage.CheckedChanged += new System.EventHandler(this.checkBox_PreviewImage_CheckedChanged);
            this.checkBox_PreviewImage.CheckStateChanged += new System.EventHandler(this.checkBox_PreviewImage_CheckStateChanged);
            // 
            // checkBox_DxfType2
            // 
            resources.ApplyResources(this.checkBox_DxfType2, "checkBox_DxfType2");
            this.checkBox_DxfType2.Name = "checkBox_DxfType2";
            this.checkBox_DxfType2.UseVisualStyleBackColor = true;
            this.checkBox_DxfType2.CheckedChanged += new System.EventHandler(this.checkBox_DxfType2_CheckedChanged);
            // 
            // MyPreviewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "MyPreviewControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panel1;
        private CheckBox checkBox_CenterImage;
        private CheckBox checkBox_PreviewImage;
        private PictureBox pictureBox1;
        private CheckBox checkBox_Smooth;
        private NumericTextBox.NumericTextBox numericText_Error;
        private Label label1;
        private CheckBox checkBox_Connect;
        private CheckBox checkBox_DxfType2;
    }
}
