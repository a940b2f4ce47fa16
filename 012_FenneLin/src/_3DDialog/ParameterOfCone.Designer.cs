namespace FenneLin._3DDialog
{
    partial class ParameterOfCone
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterOfCone));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_innerFlag = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_Vertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txt_ConeRadius = new NumericTextBox.NumericTextBox();
            this.txt_ConeLenth = new NumericTextBox.NumericTextBox();
            this.txt_ConeStarAngle = new NumericTextBox.NumericTextBox();
            this.txt_ConeRadius1 = new NumericTextBox.NumericTextBox();
            this.txt_ConeEndAngle = new NumericTextBox.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX1, resources.GetString("labelX1.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX1, ((int)(resources.GetObject("labelX1.IconPadding"))));
            this.labelX1.Name = "labelX1";
            // 
            // checkBox_innerFlag
            // 
            resources.ApplyResources(this.checkBox_innerFlag, "checkBox_innerFlag");
            this.checkBox_innerFlag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBox_innerFlag, resources.GetString("checkBox_innerFlag.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBox_innerFlag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox_innerFlag.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBox_innerFlag, ((int)(resources.GetObject("checkBox_innerFlag.IconPadding"))));
            this.checkBox_innerFlag.Name = "checkBox_innerFlag";
            this.checkBox_innerFlag.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_innerFlag.CheckedChanged += new System.EventHandler(this.checkBox_innerFlag_CheckedChanged);
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX2, resources.GetString("labelX2.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX2, ((int)(resources.GetObject("labelX2.IconPadding"))));
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX3, resources.GetString("labelX3.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX3, ((int)(resources.GetObject("labelX3.IconPadding"))));
            this.labelX3.Name = "labelX3";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX4, resources.GetString("labelX4.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX4, ((int)(resources.GetObject("labelX4.IconPadding"))));
            this.labelX4.Name = "labelX4";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX5, resources.GetString("labelX5.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX5, ((int)(resources.GetObject("labelX5.IconPadding"))));
            this.labelX5.Name = "labelX5";
            this.labelX5.WordWrap = true;
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX8, resources.GetString("labelX8.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX8.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX8, ((int)(resources.GetObject("labelX8.IconPadding"))));
            this.labelX8.Name = "labelX8";
            // 
            // checkBox_Vertical
            // 
            resources.ApplyResources(this.checkBox_Vertical, "checkBox_Vertical");
            this.checkBox_Vertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBox_Vertical, resources.GetString("checkBox_Vertical.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBox_Vertical, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox_Vertical.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBox_Vertical, ((int)(resources.GetObject("checkBox_Vertical.IconPadding"))));
            this.checkBox_Vertical.Name = "checkBox_Vertical";
            this.checkBox_Vertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Vertical.CheckedChanged += new System.EventHandler(this.checkBox_Vertical_CheckedChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // txt_ConeRadius
            // 
            resources.ApplyResources(this.txt_ConeRadius, "txt_ConeRadius");
            this.txt_ConeRadius.AllowEmptyText = false;
            this.txt_ConeRadius.AllowEqualToMaximumLimit = true;
            this.txt_ConeRadius.AllowEqualToMinimumLimit = true;
            this.txt_ConeRadius.AllowIntegersOnly = false;
            this.txt_ConeRadius.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_ConeRadius, resources.GetString("txt_ConeRadius.Error"));
            this.txt_ConeRadius.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_ConeRadius, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_ConeRadius.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_ConeRadius, ((int)(resources.GetObject("txt_ConeRadius.IconPadding"))));
            this.txt_ConeRadius.MaximumAllowed = 3.4028e+38F;
            this.txt_ConeRadius.MinimumAllowed = 0F;
            this.txt_ConeRadius.Name = "txt_ConeRadius";
            this.txt_ConeRadius.NegativeNotAllowed = true;
            this.txt_ConeRadius.ShowErrorMessageAtTextChange = true;
            this.txt_ConeRadius.ShowScientificNotations = false;
            this.txt_ConeRadius.ShowWatermarkText = true;
            this.txt_ConeRadius.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_ConeRadius.TextBoxValue = 0F;
            this.txt_ConeRadius.TextFormat = "g5";
            this.txt_ConeRadius.Tooltip = "";
            this.txt_ConeRadius.WatermarkText = "";
            this.txt_ConeRadius.ZeroNotAllowed = false;
            this.txt_ConeRadius.TextChanged += new System.EventHandler(this.txt_ConeRadius_TextChanged);
            // 
            // txt_ConeLenth
            // 
            resources.ApplyResources(this.txt_ConeLenth, "txt_ConeLenth");
            this.txt_ConeLenth.AllowEmptyText = false;
            this.txt_ConeLenth.AllowEqualToMaximumLimit = true;
            this.txt_ConeLenth.AllowEqualToMinimumLimit = false;
            this.txt_ConeLenth.AllowIntegersOnly = false;
            this.txt_ConeLenth.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_ConeLenth, resources.GetString("txt_ConeLenth.Error"));
            this.txt_ConeLenth.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_ConeLenth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_ConeLenth.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_ConeLenth, ((int)(resources.GetObject("txt_ConeLenth.IconPadding"))));
            this.txt_ConeLenth.MaximumAllowed = 3.4028e+38F;
            this.txt_ConeLenth.MinimumAllowed = 0F;
            this.txt_ConeLenth.Name = "txt_ConeLenth";
            this.txt_ConeLenth.NegativeNotAllowed = true;
            this.txt_ConeLenth.ShowErrorMessageAtTextChange = true;
            this.txt_ConeLenth.ShowScientificNotations = false;
            this.txt_ConeLenth.ShowWatermarkText = true;
            this.txt_ConeLenth.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_ConeLenth.TextBoxValue = 1F;
            this.txt_ConeLenth.TextFormat = "g5";
            this.txt_ConeLenth.Tooltip = "";
            this.txt_ConeLenth.WatermarkText = "";
            this.txt_ConeLenth.ZeroNotAllowed = true;
            this.txt_ConeLenth.TextChanged += new System.EventHandler(this.txt_ConeLenth_TextChanged);
            // 
            // txt_ConeStarAngle
            // 
            resources.ApplyResources(this.txt_ConeStarAngle, "txt_ConeStarAngle");
            this.txt_ConeStarAngle.AllowEmptyText = false;
            this.txt_ConeStarAngle.AllowEqualToMaximumLimit = true;
            this.txt_ConeStarAngle.AllowEqualToMinimumLimit = true;
            this.txt_ConeStarAngle.AllowIntegersOnly = false;
            this.txt_ConeStarAngle.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_ConeStarAngle, resources.GetString("txt_ConeStarAngle.Error"));
            this.txt_ConeStarAngle.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_ConeStarAngle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_ConeStarAngle.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_ConeStarAngle, ((int)(resources.GetObject("txt_ConeStarAngle.IconPadding"))));
            this.txt_ConeStarAngle.MaximumAllowed = 360F;
            this.txt_ConeStarAngle.MinimumAllowed = 0F;
            this.txt_ConeStarAngle.Name = "txt_ConeStarAngle";
            this.txt_ConeStarAngle.NegativeNotAllowed = true;
            this.txt_ConeStarAngle.ShowErrorMessageAtTextChange = true;
            this.txt_ConeStarAngle.ShowScientificNotations = false;
            this.txt_ConeStarAngle.ShowWatermarkText = true;
            this.txt_ConeStarAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_ConeStarAngle.TextBoxValue = 0F;
            this.txt_ConeStarAngle.TextFormat = "g5";
            this.txt_ConeStarAngle.Tooltip = "";
            this.txt_ConeStarAngle.WatermarkText = "";
            this.txt_ConeStarAngle.ZeroNotAllowed = false;
            this.txt_ConeStarAngle.TextChanged += new System.EventHandler(this.txt_ConeStarAngle_TextChanged);
            // 
            // txt_ConeRadius1
            // 
            resources.ApplyResources(this.txt_ConeRadius1, "txt_ConeRadius1");
            this.txt_ConeRadius1.AllowEmptyText = false;
            this.txt_ConeRadius1.AllowEqualToMaximumLimit = true;
            this.txt_ConeRadius1.AllowEqualToMinimumLimit = false;
            this.txt_ConeRadius1.AllowIntegersOnly = false;
            this.txt_ConeRadius1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_ConeRadius1, resources.GetString("txt_ConeRadius1.Error"));
            this.txt_ConeRadius1.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_ConeRadius1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_ConeRadius1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_ConeRadius1, ((int)(resources.GetObject("txt_ConeRadius1.IconPadding"))));
            this.txt_ConeRadius1.MaximumAllowed = 3.4028e+38F;
            this.txt_ConeRadius1.MinimumAllowed = 0F;
            this.txt_ConeRadius1.Name = "txt_ConeRadius1";
            this.txt_ConeRadius1.NegativeNotAllowed = true;
            this.txt_ConeRadius1.ShowErrorMessageAtTextChange = true;
            this.txt_ConeRadius1.ShowScientificNotations = false;
            this.txt_ConeRadius1.ShowWatermarkText = true;
            this.txt_ConeRadius1.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_ConeRadius1.TextBoxValue = 1F;
            this.txt_ConeRadius1.TextFormat = "g5";
            this.txt_ConeRadius1.Tooltip = "";
            this.txt_ConeRadius1.WatermarkText = "";
            this.txt_ConeRadius1.ZeroNotAllowed = false;
            this.txt_ConeRadius1.TextChanged += new System.EventHandler(this.txt_ConeRadius1_TextChanged);
            // 
            // txt_ConeEndAngle
            // 
            resources.ApplyResources(this.txt_ConeEndAngle, "txt_ConeEndAngle");
            this.txt_ConeEndAngle.AllowEmptyText = false;
            this.txt_ConeEndAngle.AllowEqualToMaximumLimit = true;
            this.txt_ConeEndAngle.AllowEqualToMinimumLimit = true;
            this.txt_ConeEndAngle.AllowIntegersOnly = false;
            this.txt_ConeEndAngle.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_ConeEndAngle, resources.GetString("txt_ConeEndAngle.Error"));
            this.txt_ConeEndAngle.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_ConeEndAngle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_ConeEndAngle.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_ConeEndAngle, ((int)(resources.GetObject("txt_ConeEndAngle.IconPadding"))));
            this.txt_ConeEndAngle.MaximumAllowed = 360F;
            this.txt_ConeEndAngle.MinimumAllowed = 0F;
            this.txt_ConeEndAngle.Name = "txt_ConeEndAngle";
            this.txt_ConeEndAngle.NegativeNotAllowed = true;
            this.txt_ConeEndAngle.ShowErrorMessageAtTextChange = true;
            this.txt_ConeEndAngle.ShowScientificNotations = false;
            this.txt_ConeEndAngle.ShowWatermarkText = true;
            this.txt_ConeEndAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_ConeEndAngle.TextBoxValue = 0F;
            this.txt_ConeEndAngle.TextFormat = "g5";
            this.txt_ConeEndAngle.Tooltip = "";
            this.txt_ConeEndAngle.WatermarkText = "";
            this.txt_ConeEndAngle.ZeroNotAllowed = false;
            this.txt_ConeEndAngle.TextChanged += new System.EventHandler(this.txt_ConeEndAngle_TextChanged);
            // 
            // ParameterOfCone
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_ConeEndAngle);
            this.Controls.Add(this.txt_ConeRadius1);
            this.Controls.Add(this.txt_ConeStarAngle);
            this.Controls.Add(this.txt_ConeLenth);
            this.Controls.Add(this.txt_ConeRadius);
            this.Controls.Add(this.checkBox_Vertical);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.checkBox_innerFlag);
            this.Controls.Add(this.labelX1);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ParameterOfCone";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_innerFlag;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Vertical;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private NumericTextBox.NumericTextBox txt_ConeEndAngle;
        private NumericTextBox.NumericTextBox txt_ConeRadius1;
        private NumericTextBox.NumericTextBox txt_ConeStarAngle;
        private NumericTextBox.NumericTextBox txt_ConeLenth;
        private NumericTextBox.NumericTextBox txt_ConeRadius;
    }
}
