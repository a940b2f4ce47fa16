namespace DrataTix.RasterImageEnergyProfileEditor
{
    partial class NonMarkingGrayLevelSelector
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
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.txtSelectedRanges = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.errNonMarkingLevels = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errNonMarkingLevels)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.lblTitle);
            this.panelEx1.Controls.Add(this.txtSelectedRanges);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(246, 136);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(8, 94);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(229, 31);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Specify regions separated by commas.\r\nEg: 5-10, 55, 125-130, 200-234";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(44, 16);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Ranges";
            // 
            // txtSelectedRanges
            // 
            this.txtSelectedRanges.Border.Class = "TextBoxBorder";
            this.txtSelectedRanges.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSelectedRanges.Location = new System.Drawing.Point(8, 27);
            this.txtSelectedRanges.Multiline = true;
            this.txtSelectedRanges.Name = "txtSelectedRanges";
            this.txtSelectedRanges.Size = new System.Drawing.Size(192, 61);
            this.txtSelectedRanges.TabIndex = 0;
            this.txtSelectedRanges.TextChanged += new System.EventHandler(this.txtSelectedRanges_TextChanged);
            // 
            // errNonMarkingLevels
            // 
            this.errNonMarkingLevels.ContainerControl = this;
            // 
            // NonMarkingGrayLevelSelector
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "NonMarkingGrayLevelSelector";
            this.Size = new System.Drawing.Size(246, 136);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errNonMarkingLevels)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ErrorProvider errNonMarkingLevels;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX lblTitle;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSelectedRanges;
    }
}
