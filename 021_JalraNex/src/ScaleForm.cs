/*
 * Dialog that asks for one decimal scale value in millimetres. The Apply button copies the text
 * box value into a field and closes the form, so a caller reads GetScaleValue after the dialog has
 * closed.
 */
using System.Windows.Forms;

namespace JalraNex
{
    public class ScaleForm : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Accepts negative numbers and fractions, up to 8 characters.
        /// </summary>
        private NumericTextBox.NumericTextBox numericTextBox_ScaleVal;//缩放值
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX buttonX_Apply;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_ScaleVal = new NumericTextBox.NumericTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_Apply = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(32, 49);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "缩放值：";
            // numericTextBox_ScaleVal
            this.numericTextBox_ScaleVal.AllowEmptyText = false;
            this.numericTextBox_ScaleVal.AllowEqualToMaximumLimit = true;
            this.numericTextBox_ScaleVal.AllowEqualToMinimumLimit = true;
            this.numericTextBox_ScaleVal.AllowIntegersOnly = false;
            this.numericTextBox_ScaleVal.ErrorMessageShowingDelay = 500;
            this.numericTextBox_ScaleVal.Location = new System.Drawing.Point(128, 49);
            this.numericTextBox_ScaleVal.MaximumAllowed = 3.402823E+38F;
            this.numericTextBox_ScaleVal.MaxLength = 8;
            this.numericTextBox_ScaleVal.MinimumAllowed = -3.402823E+38F;
            this.numericTextBox_ScaleVal.Name = "numericTextBox_ScaleVal";
            this.numericTextBox_ScaleVal.NegativeNotAllowed = false;
            this.numericTextBox_ScaleVal.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_ScaleVal.ShowScientificNotations = false;
            this.numericTextBox_ScaleVal.ShowWatermarkText = true;
            this.numericTextBox_ScaleVal.Size = new System.Drawing.Size(100, 21);
            this.numericTextBox_ScaleVal.TabIndex = 1;
            this.numericTextBox_ScaleVal.Text = "0";
            this.numericTextBox_ScaleVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericTextBox_ScaleVal.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_ScaleVal.TextBoxValue = 0F;
            this.numericTextBox_ScaleVal.TextFormat = "g5";
            this.numericTextBox_ScaleVal.Tooltip = "";
            this.numericTextBox_ScaleVal.WatermarkText = "";
            this.numericTextBox_ScaleVal.ZeroNotAllowed = false;
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(244, 49);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "mm";
            // buttonX_Apply
            this.buttonX_Apply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Apply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Apply.Location = new System.Drawing.Point(102, 100);
            this.buttonX_Apply.Name = "buttonX_Apply";
            this.buttonX_Apply.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Apply.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_Apply.TabIndex = 3;
            this.buttonX_Apply.Text = "应用";
            this.buttonX_Apply.Click += new System.EventHandler(this.buttonX_Apply_Click);
            // ScaleForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 135);
            this.Controls.Add(this.buttonX_Apply);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.numericTextBox_ScaleVal);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.Name = "ScaleForm";
            this.Text = "内缩外扩设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        public ScaleForm()
        {
            InitializeComponent();
            CenterToScreen();//窗体初始居中显示
        }

        /// <summary>
        /// Stays 0 if the form is closed without pressing Apply.
        /// </summary>
        private float scaleVal= 0.0f;//缩放值

        /// <summary>
        /// 应用按钮
        /// </summary>
        private void buttonX_Apply_Click(object sender, System.EventArgs e)
        {
            // The value is read before Close so that it is kept after the form closes.
            scaleVal = numericTextBox_ScaleVal.TextBoxValue;
            //关闭窗体
            this.Close();
        }

        public float GetScaleValue()
        {
            return scaleVal;
        }
    }
}
