using FenneLin;
namespace FenneLin.DialogForm
{
    partial class ModelScale
    {
        private DevComponents.DotNetBar.ButtonX buttonX_cancel;
        private DevComponents.DotNetBar.ButtonX buttonX_apply;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_bottom;
        private System.Windows.Forms.RadioButton radioButton_right;
        private System.Windows.Forms.RadioButton radioButton_top;
        private System.Windows.Forms.RadioButton radioButton_left;
        private System.Windows.Forms.RadioButton radioButton_back;
        private System.Windows.Forms.RadioButton radioButton_center;
        private System.Windows.Forms.RadioButton radioButton_front;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_scaleDatum;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_equalLock;
        private NumericTextBox.NumericTextBox numericTextBox_sizeZ;
        private NumericTextBox.NumericTextBox numericTextBox_sizeY;
        private NumericTextBox.NumericTextBox numericTextBox_scaleZ;
        private NumericTextBox.NumericTextBox numericTextBox_scaleY;
        private NumericTextBox.NumericTextBox numericTextBox_sizeX;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private NumericTextBox.NumericTextBox txt_scaleX;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenneLin.DialogForm.ModelScale));
            this.buttonX_cancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_apply = new DevComponents.DotNetBar.ButtonX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_bottom = new System.Windows.Forms.RadioButton();
            this.radioButton_right = new System.Windows.Forms.RadioButton();
            this.radioButton_top = new System.Windows.Forms.RadioButton();
            this.radioButton_left = new System.Windows.Forms.RadioButton();
            this.radioButton_back = new System.Windows.Forms.RadioButton();
            this.radioButton_center = new System.Windows.Forms.RadioButton();
            this.radioButton_front = new System.Windows.Forms.RadioButton();
            this.checkBoxX_scaleDatum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_equalLock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numericTextBox_sizeZ = new NumericTextBox.NumericTextBox();
            this.numericTextBox_sizeY = new NumericTextBox.NumericTextBox();
            this.numericTextBox_scaleZ = new NumericTextBox.NumericTextBox();
            this.numericTextBox_scaleY = new NumericTextBox.NumericTextBox();
            this.numericTextBox_sizeX = new NumericTextBox.NumericTextBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.txt_scaleX = new NumericTextBox.NumericTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupBox1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonX_cancel
            // 
            resources.ApplyResources(this.buttonX_cancel, "buttonX_cancel");
            this.buttonX_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_cancel.Name = "buttonX_cancel";
            this.buttonX_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_cancel.Click += new System.EventHandler(this.buttonX_cancel_Click);
            // 
            // buttonX_apply
            // 
            resources.ApplyResources(this.buttonX_apply, "buttonX_apply");
            this.buttonX_apply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_apply.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_apply.Name = "buttonX_apply";
            this.buttonX_apply.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_apply.Click += new System.EventHandler(this.buttonX_apply_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButton_bottom);
            this.groupBox1.Controls.Add(this.radioButton_right);
            this.groupBox1.Controls.Add(this.radioButton_top);
            this.groupBox1.Controls.Add(this.radioButton_left);
            this.groupBox1.Controls.Add(this.radioButton_back);
            this.groupBox1.Controls.Add(this.radioButton_center);
            this.groupBox1.Controls.Add(this.radioButton_front);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButton_bottom
            // 
            resources.ApplyResources(this.radioButton_bottom, "radioButton_bottom");
            this.radioButton_bottom.Name = "radioButton_bottom";
            this.radioButton_bottom.UseVisualStyleBackColor = true;
            // 
            // radioButton_right
            // 
            resources.ApplyResources(this.radioButton_right, "radioButton_right");
            this.radioButton_right.Name = "radioButton_right";
            this.radioButton_right.UseVisualStyleBackColor = true;
            // 
            // radioButton_top
            // 
            resources.ApplyResources(this.radioButton_top, "radioButton_top");
            this.radioButton_top.Name = "radioButton_top";
            this.radioButton_top.UseVisualStyleBackColor = true;
            // 
            // radioButton_left
            // 
            resources.ApplyResources(this.radioButton_left, "radioButton_left");
            this.radioButton_left.Name = "radioButton_left";
            this.radioButton_left.UseVisualStyleBackColor = true;
            // 
            // radioButton_back
            // 
            resources.ApplyResources(this.radioButton_back, "radioButton_back");
            this.radioButton_back.Name = "radioButton_back";
            this.radioButton_back.UseVisualStyleBackColor = true;
            // 
            // radioButton_center
            // 
            resources.ApplyResources(this.radioButton_center, "radioButton_center");
            this.radioButton_center.Checked = true;
            this.radioButton_center.Name = "radioButton_center";
            this.radioButton_center.TabStop = true;
            this.radioButton_center.UseVisualStyleBackColor = true;
            // 
            // radioButton_front
            // 
            resources.ApplyResources(this.radioButton_front, "radioButton_front");
            this.radioButton_front.Name = "radioButton_front";
            this.radioButton_front.UseVisualStyleBackColor = true;
            // 
            // checkBoxX_scaleDatum
            // 
            resources.ApplyResources(this.checkBoxX_scaleDatum, "checkBoxX_scaleDatum");
            // 
            // 
            // 
            this.checkBoxX_scaleDatum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_scaleDatum.Name = "checkBoxX_scaleDatum";
            this.checkBoxX_scaleDatum.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX_scaleDatum.CheckedChanged += new System.EventHandler(this.checkBoxX_scaleDatum_CheckedChanged);
            // 
            // checkBox_equalLock
            // 
            resources.ApplyResources(this.checkBox_equalLock, "checkBox_equalLock");
            // 
            // 
            // 
            this.checkBox_equalLock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_equalLock.Name = "checkBox_equalLock";
            this.checkBox_equalLock.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBox_equalLock.CheckedChanged += new System.EventHandler(this.checkBox_equalLock_CheckedChanged);
            // 
            // numericTextBox_sizeZ
            // 
            resources.ApplyResources(this.numericTextBox_sizeZ, "numericTextBox_sizeZ");
            this.numericTextBox_sizeZ.AllowEmptyText = false;
            this.numericTextBox_sizeZ.AllowEqualToMaximumLimit = true;
            this.numericTextBox_sizeZ.AllowEqualToMinimumLimit = true;
            this.numericTextBox_sizeZ.AllowIntegersOnly = false;
            this.numericTextBox_sizeZ.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_sizeZ.ErrorMessageShowingDelay = 500;
            this.numericTextBox_sizeZ.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_sizeZ.MinimumAllowed = 0F;
            this.numericTextBox_sizeZ.Name = "numericTextBox_sizeZ";
            this.numericTextBox_sizeZ.NegativeNotAllowed = true;
            this.numericTextBox_sizeZ.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_sizeZ.ShowScientificNotations = false;
            this.numericTextBox_sizeZ.ShowWatermarkText = true;
            this.numericTextBox_sizeZ.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_sizeZ.TextBoxValue = 0F;
            this.numericTextBox_sizeZ.TextFormat = "g5";
            this.numericTextBox_sizeZ.Tooltip = "";
            this.numericTextBox_sizeZ.WatermarkText = "";
            this.numericTextBox_sizeZ.ZeroNotAllowed = false;
            this.numericTextBox_sizeZ.TextChanged += new System.EventHandler(this.numericTextBox_sizeZ_TextChanged);
            this.numericTextBox_sizeZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBox_sizeZ_KeyPress);
            // 
            // numericTextBox_sizeY
            // 
            resources.ApplyResources(this.numericTextBox_sizeY, "numericTextBox_sizeY");
            this.numericTextBox_sizeY.AllowEmptyText = false;
            this.numericTextBox_sizeY.AllowEqualToMaximumLimit = true;
            this.numericTextBox_sizeY.AllowEqualToMinimumLimit = true;
            this.numericTextBox_sizeY.AllowIntegersOnly = false;
            this.numericTextBox_sizeY.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_sizeY.ErrorMessageShowingDelay = 500;
            this.numericTextBox_sizeY.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_sizeY.MinimumAllowed = 0F;
            this.numericTextBox_sizeY.Name = "numericTextBox_sizeY";
            this.numericTextBox_sizeY.NegativeNotAllowed = true;
            this.numericTextBox_sizeY.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_sizeY.ShowScientificNotations = false;
            this.numericTextBox_sizeY.ShowWatermarkText = true;
            this.numericTextBox_sizeY.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_sizeY.TextBoxValue = 0F;
            this.numericTextBox_sizeY.TextFormat = "g5";
            this.numericTextBox_sizeY.Tooltip = "";
            this.numericTextBox_sizeY.WatermarkText = "";
            this.numericTextBox_sizeY.ZeroNotAllowed = false;
            this.numericTextBox_sizeY.TextChanged += new System.EventHandler(this.numericTextBox_sizeY_TextChanged);
            this.numericTextBox_sizeY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBox_sizeY_KeyPress);
            // 
            // numericTextBox_scaleZ
            // 
            resources.ApplyResources(this.numericTextBox_scaleZ, "numericTextBox_scaleZ");
            this.numericTextBox_scaleZ.AllowEmptyText = false;
            this.numericTextBox_scaleZ.AllowEqualToMaximumLimit = true;
            this.numericTextBox_scaleZ.AllowEqualToMinimumLimit = true;
            this.numericTextBox_scaleZ.AllowIntegersOnly = false;
            this.numericTextBox_scaleZ.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_scaleZ.ErrorMessageShowingDelay = 500;
            this.numericTextBox_scaleZ.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_scaleZ.MinimumAllowed = 0F;
            this.numericTextBox_scaleZ.Name = "numericTextBox_scaleZ";
            this.numericTextBox_scaleZ.NegativeNotAllowed = true;
            this.numericTextBox_scaleZ.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_scaleZ.ShowScientificNotations = false;
            this.numericTextBox_scaleZ.ShowWatermarkText = true;
            this.numericTextBox_scaleZ.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_scaleZ.TextBoxValue = 1F;
            this.numericTextBox_scaleZ.TextFormat = "g5";
            this.numericTextBox_scaleZ.Tooltip = "";
            this.numericTextBox_scaleZ.WatermarkText = "";
            this.numericTextBox_scaleZ.ZeroNotAllowed = true;
            this.numericTextBox_scaleZ.TextChanged += new System.EventHandler(this.numericTextBox_scaleZ_TextChanged);
            this.numericTextBox_scaleZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBox_scaleZ_KeyPress);
            // 
            // numericTextBox_scaleY
            // 
            resources.ApplyResources(this.numericTextBox_scaleY, "numericTextBox_scaleY");
            this.numericTextBox_scaleY.AllowEmptyText = false;
            this.numericTextBox_scaleY.AllowEqualToMaximumLimit = true;
            this.numericTextBox_scaleY.AllowEqualToMinimumLimit = true;
            this.numericTextBox_scaleY.AllowIntegersOnly = false;
            this.numericTextBox_scaleY.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_scaleY.ErrorMessageShowingDelay = 500;
            this.numericTextBox_scaleY.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_scaleY.MinimumAllowed = 0F;
            this.numericTextBox_scaleY.Name = "numericTextBox_scaleY";
            this.numericTextBox_scaleY.NegativeNotAllowed = true;
            this.numericTextBox_scaleY.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_scaleY.ShowScientificNotations = false;
            this.numericTextBox_scaleY.ShowWatermarkText = true;
            this.numericTextBox_scaleY.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_scaleY.TextBoxValue = 1F;
            this.numericTextBox_scaleY.TextFormat = "g5";
            this.numericTextBox_scaleY.Tooltip = "";
            this.numericTextBox_scaleY.WatermarkText = "";
            this.numericTextBox_scaleY.ZeroNotAllowed = true;
            this.numericTextBox_scaleY.TextChanged += new System.EventHandler(this.numericTextBox_scaleY_TextChanged);
            this.numericTextBox_scaleY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBox_scaleY_KeyPress);
            // 
            // numericTextBox_sizeX
            // 
            resources.ApplyResources(this.numericTextBox_sizeX, "numericTextBox_sizeX");
            this.numericTextBox_sizeX.AllowEmptyText = false;
            this.numericTextBox_sizeX.AllowEqualToMaximumLimit = true;
            this.numericTextBox_sizeX.AllowEqualToMinimumLimit = true;
            this.numericTextBox_sizeX.AllowIntegersOnly = false;
            this.numericTextBox_sizeX.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_sizeX.ErrorMessageShowingDelay = 500;
            this.numericTextBox_sizeX.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_sizeX.MinimumAllowed = 0F;
            this.numericTextBox_sizeX.Name = "numericTextBox_sizeX";
            this.numericTextBox_sizeX.NegativeNotAllowed = true;
            this.numericTextBox_sizeX.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_sizeX.ShowScientificNotations = false;
            this.numericTextBox_sizeX.ShowWatermarkText = true;
            this.numericTextBox_sizeX.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_sizeX.TextBoxValue = 0F;
            this.numericTextBox_sizeX.TextFormat = "g5";
            this.numericTextBox_sizeX.Tooltip = "";
            this.numericTextBox_sizeX.WatermarkText = "";
            this.numericTextBox_sizeX.ZeroNotAllowed = false;
            this.numericTextBox_sizeX.TextChanged += new System.EventHandler(this.numericTextBox_sizeX_TextChanged);
            this.numericTextBox_sizeX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBox_sizeX_KeyPress);
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.Name = "labelX5";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.Name = "labelX4";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.Name = "labelX3";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.Name = "labelX2";
            // 
            // txt_scaleX
            // 
            resources.ApplyResources(this.txt_scaleX, "txt_scaleX");
            this.txt_scaleX.AllowEmptyText = false;
            this.txt_scaleX.AllowEqualToMaximumLimit = true;
            this.txt_scaleX.AllowEqualToMinimumLimit = true;
            this.txt_scaleX.AllowIntegersOnly = false;
            this.txt_scaleX.BackColor = System.Drawing.SystemColors.Window;
            this.txt_scaleX.ErrorMessageShowingDelay = 500;
            this.txt_scaleX.MaximumAllowed = 3.4028E+38F;
            this.txt_scaleX.MinimumAllowed = 0F;
            this.txt_scaleX.Name = "txt_scaleX";
            this.txt_scaleX.NegativeNotAllowed = true;
            this.txt_scaleX.ShowErrorMessageAtTextChange = true;
            this.txt_scaleX.ShowScientificNotations = false;
            this.txt_scaleX.ShowWatermarkText = true;
            this.txt_scaleX.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_scaleX.TextBoxValue = 1F;
            this.txt_scaleX.TextFormat = "g5";
            this.txt_scaleX.Tooltip = "";
            this.txt_scaleX.WatermarkText = "";
            this.txt_scaleX.ZeroNotAllowed = true;
            this.txt_scaleX.TextChanged += new System.EventHandler(this.txt_scaleX_TextChanged);
            this.txt_scaleX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_scaleX_KeyPress);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Name = "labelX1";
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.checkBox_equalLock);
            this.panelEx1.Controls.Add(this.buttonX_cancel);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.buttonX_apply);
            this.panelEx1.Controls.Add(this.txt_scaleX);
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.checkBoxX_scaleDatum);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.Controls.Add(this.numericTextBox_sizeZ);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.numericTextBox_sizeY);
            this.panelEx1.Controls.Add(this.numericTextBox_sizeX);
            this.panelEx1.Controls.Add(this.numericTextBox_scaleZ);
            this.panelEx1.Controls.Add(this.numericTextBox_scaleY);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ModelScale
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelScale";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
