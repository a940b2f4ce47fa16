namespace OblaTia.form
{
    partial class DataBaseManage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBaseManage));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_ReadRecordNum = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_CurrectProductCode = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // textBoxX_ReadRecordNum
            // 
            resources.ApplyResources(this.textBoxX_ReadRecordNum, "textBoxX_ReadRecordNum");
            this.textBoxX_ReadRecordNum.Border.Class = "TextBoxBorder";
            this.textBoxX_ReadRecordNum.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_ReadRecordNum.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_ReadRecordNum.ButtonCustom.DisplayPosition")));
            this.textBoxX_ReadRecordNum.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ReadRecordNum.ButtonCustom.Image")));
            this.textBoxX_ReadRecordNum.ButtonCustom.Text = resources.GetString("textBoxX_ReadRecordNum.ButtonCustom.Text");
            this.textBoxX_ReadRecordNum.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_ReadRecordNum.ButtonCustom2.DisplayPosition")));
            this.textBoxX_ReadRecordNum.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ReadRecordNum.ButtonCustom2.Image")));
            this.textBoxX_ReadRecordNum.ButtonCustom2.Text = resources.GetString("textBoxX_ReadRecordNum.ButtonCustom2.Text");
            this.textBoxX_ReadRecordNum.Name = "textBoxX_ReadRecordNum";
            this.textBoxX_ReadRecordNum.TextChanged += new System.EventHandler(this.textBoxX_ReadRecordNum_TextChanged);
            this.textBoxX_ReadRecordNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_ReadRecordNum_KeyPress);
            // 
            // textBoxX_CurrectProductCode
            // 
            resources.ApplyResources(this.textBoxX_CurrectProductCode, "textBoxX_CurrectProductCode");
            this.textBoxX_CurrectProductCode.Border.Class = "TextBoxBorder";
            this.textBoxX_CurrectProductCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_CurrectProductCode.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_CurrectProductCode.ButtonCustom.DisplayPosition")));
            this.textBoxX_CurrectProductCode.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CurrectProductCode.ButtonCustom.Image")));
            this.textBoxX_CurrectProductCode.ButtonCustom.Text = resources.GetString("textBoxX_CurrectProductCode.ButtonCustom.Text");
            this.textBoxX_CurrectProductCode.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_CurrectProductCode.ButtonCustom2.DisplayPosition")));
            this.textBoxX_CurrectProductCode.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CurrectProductCode.ButtonCustom2.Image")));
            this.textBoxX_CurrectProductCode.ButtonCustom2.Text = resources.GetString("textBoxX_CurrectProductCode.ButtonCustom2.Text");
            this.textBoxX_CurrectProductCode.Name = "textBoxX_CurrectProductCode";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // 
            // DataBaseManage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.textBoxX_CurrectProductCode);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.textBoxX_ReadRecordNum);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.Name = "DataBaseManage";
            this.Load += new System.EventHandler(this.DataBaseManage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_ReadRecordNum;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_CurrectProductCode;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
    }
}
