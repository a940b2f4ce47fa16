namespace OblaTia.form
{
    partial class LayerSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerSetting));
            this.comboBoxEx1_LayerSetting = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonX1_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.labelX1_LayerSetting = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // comboBoxEx1_LayerSetting
            // 
            resources.ApplyResources(this.comboBoxEx1_LayerSetting, "comboBoxEx1_LayerSetting");
            this.comboBoxEx1_LayerSetting.DisplayMember = "Text";
            this.comboBoxEx1_LayerSetting.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1_LayerSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1_LayerSetting.FormattingEnabled = true;
            this.comboBoxEx1_LayerSetting.Name = "comboBoxEx1_LayerSetting";
            this.comboBoxEx1_LayerSetting.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx1_LayerSetting.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_LayerSetting_SelectedIndexChanged);
            // 
            // buttonX1_OK
            // 
            resources.ApplyResources(this.buttonX1_OK, "buttonX1_OK");
            this.buttonX1_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1_OK.Name = "buttonX1_OK";
            this.buttonX1_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1_OK.Click += new System.EventHandler(this.buttonX1_OK_Click);
            // 
            // buttonX2_Cancel
            // 
            resources.ApplyResources(this.buttonX2_Cancel, "buttonX2_Cancel");
            this.buttonX2_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2_Cancel.Name = "buttonX2_Cancel";
            this.buttonX2_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2_Cancel.Click += new System.EventHandler(this.buttonX2_Cancel_Click);
            // 
            // labelX1_LayerSetting
            // 
            resources.ApplyResources(this.labelX1_LayerSetting, "labelX1_LayerSetting");
            this.labelX1_LayerSetting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_LayerSetting.Name = "labelX1_LayerSetting";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // LayerSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX1_LayerSetting);
            this.Controls.Add(this.buttonX2_Cancel);
            this.Controls.Add(this.buttonX1_OK);
            this.Controls.Add(this.comboBoxEx1_LayerSetting);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayerSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.LayerSetting_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1_LayerSetting;
        private DevComponents.DotNetBar.ButtonX buttonX1_OK;
        private DevComponents.DotNetBar.ButtonX buttonX2_Cancel;
        private DevComponents.DotNetBar.LabelX labelX1_LayerSetting;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
    }
}
