namespace JalraNex
{
    partial class SaveProfileForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveProfileForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.FileNametextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.advTree_lib = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.node_ProfileLibrary = new DevComponents.AdvTree.Node();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_lib)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonCancel);
            this.panelEx1.Controls.Add(this.buttonOk);
            this.panelEx1.Controls.Add(this.FileNametextBoxX);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.advTree_lib);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FileNametextBoxX
            // 
            resources.ApplyResources(this.FileNametextBoxX, "FileNametextBoxX");
            this.FileNametextBoxX.Border.Class = "TextBoxBorder";
            this.FileNametextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileNametextBoxX.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("FileNametextBoxX.ButtonCustom.DisplayPosition")));
            this.FileNametextBoxX.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("FileNametextBoxX.ButtonCustom.Image")));
            this.FileNametextBoxX.ButtonCustom.Text = resources.GetString("FileNametextBoxX.ButtonCustom.Text");
            this.FileNametextBoxX.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("FileNametextBoxX.ButtonCustom2.DisplayPosition")));
            this.FileNametextBoxX.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("FileNametextBoxX.ButtonCustom2.Image")));
            this.FileNametextBoxX.ButtonCustom2.Text = resources.GetString("FileNametextBoxX.ButtonCustom2.Text");
            this.FileNametextBoxX.Name = "FileNametextBoxX";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // advTree_lib
            // 
            resources.ApplyResources(this.advTree_lib, "advTree_lib");
            this.advTree_lib.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_lib.AllowDrop = true;
            this.advTree_lib.BackColor = System.Drawing.SystemColors.Window;
            this.advTree_lib.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_lib.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree_lib.Name = "advTree_lib";
            this.advTree_lib.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node_ProfileLibrary});
            this.advTree_lib.NodesConnector = this.nodeConnector1;
            this.advTree_lib.NodeStyle = this.elementStyle1;
            this.advTree_lib.PathSeparator = ";";
            this.advTree_lib.Styles.Add(this.elementStyle1);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // node_ProfileLibrary
            // 
            this.node_ProfileLibrary.Expanded = true;
            this.node_ProfileLibrary.Image = ((System.Drawing.Image)(resources.GetObject("node_ProfileLibrary.Image")));
            this.node_ProfileLibrary.Name = "node_ProfileLibrary";
            resources.ApplyResources(this.node_ProfileLibrary, "node_ProfileLibrary");
            // 
            // SaveProfileForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveProfileForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_lib)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonOk;
        private DevComponents.DotNetBar.Controls.TextBoxX FileNametextBoxX;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.AdvTree.AdvTree advTree_lib;
        private DevComponents.AdvTree.Node node_ProfileLibrary;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
    }
}
