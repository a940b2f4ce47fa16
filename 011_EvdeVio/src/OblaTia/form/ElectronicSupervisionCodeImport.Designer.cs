namespace OblaTia.form
{
    partial class ElectronicSupervisionCodeImport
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectronicSupervisionCodeImport));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.textBoxX_DataBit = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_Import = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_FilePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_StartImport = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Close = new DevComponents.DotNetBar.ButtonX();
            this.timer_ProcessSchedule = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.progressBarX1);
            this.groupBox1.Controls.Add(this.textBoxX_DataBit);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.buttonX_Import);
            this.groupBox1.Controls.Add(this.textBoxX_FilePath);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // progressBarX1
            // 
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Name = "progressBarX1";
            // 
            // textBoxX_DataBit
            // 
            resources.ApplyResources(this.textBoxX_DataBit, "textBoxX_DataBit");
            this.textBoxX_DataBit.Border.Class = "TextBoxBorder";
            this.textBoxX_DataBit.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_DataBit.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_DataBit.ButtonCustom.DisplayPosition")));
            this.textBoxX_DataBit.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_DataBit.ButtonCustom.Image")));
            this.textBoxX_DataBit.ButtonCustom.Text = resources.GetString("textBoxX_DataBit.ButtonCustom.Text");
            this.textBoxX_DataBit.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_DataBit.ButtonCustom2.DisplayPosition")));
            this.textBoxX_DataBit.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_DataBit.ButtonCustom2.Image")));
            this.textBoxX_DataBit.ButtonCustom2.Text = resources.GetString("textBoxX_DataBit.ButtonCustom2.Text");
            this.textBoxX_DataBit.Name = "textBoxX_DataBit";
            this.textBoxX_DataBit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_DataBit_KeyPress);
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // buttonX_Import
            // 
            resources.ApplyResources(this.buttonX_Import, "buttonX_Import");
            this.buttonX_Import.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Import.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Import.Name = "buttonX_Import";
            this.buttonX_Import.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Import.Click += new System.EventHandler(this.buttonX_Import_Click);
            // 
            // textBoxX_FilePath
            // 
            resources.ApplyResources(this.textBoxX_FilePath, "textBoxX_FilePath");
            this.textBoxX_FilePath.Border.Class = "TextBoxBorder";
            this.textBoxX_FilePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_FilePath.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_FilePath.ButtonCustom.DisplayPosition")));
            this.textBoxX_FilePath.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_FilePath.ButtonCustom.Image")));
            this.textBoxX_FilePath.ButtonCustom.Text = resources.GetString("textBoxX_FilePath.ButtonCustom.Text");
            this.textBoxX_FilePath.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_FilePath.ButtonCustom2.DisplayPosition")));
            this.textBoxX_FilePath.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_FilePath.ButtonCustom2.Image")));
            this.textBoxX_FilePath.ButtonCustom2.Text = resources.GetString("textBoxX_FilePath.ButtonCustom2.Text");
            this.textBoxX_FilePath.Name = "textBoxX_FilePath";
            this.textBoxX_FilePath.ReadOnly = true;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // buttonX_StartImport
            // 
            resources.ApplyResources(this.buttonX_StartImport, "buttonX_StartImport");
            this.buttonX_StartImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_StartImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_StartImport.Name = "buttonX_StartImport";
            this.buttonX_StartImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_StartImport.Click += new System.EventHandler(this.buttonX_StartImport_Click);
            // 
            // buttonX_Close
            // 
            resources.ApplyResources(this.buttonX_Close, "buttonX_Close");
            this.buttonX_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Close.Name = "buttonX_Close";
            this.buttonX_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Close.Click += new System.EventHandler(this.buttonX_Close_Click);
            // 
            // timer_ProcessSchedule
            // 
            this.timer_ProcessSchedule.Tick += new System.EventHandler(this.timer_ProcessSchedule_Tick);
            // 
            // ElectronicSupervisionCodeImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonX_Close);
            this.Controls.Add(this.buttonX_StartImport);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "ElectronicSupervisionCodeImport";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ElectronicSupervisionCodeImport_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ElectronicSupervisionCodeImport_FormClosed);
            this.Load += new System.EventHandler(this.ElectronicSupervisionCodeImport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.ButtonX buttonX_Import;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_FilePath;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_DataBit;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX buttonX_StartImport;
        private DevComponents.DotNetBar.ButtonX buttonX_Close;
        private System.Windows.Forms.Timer timer_ProcessSchedule;
    }
}
