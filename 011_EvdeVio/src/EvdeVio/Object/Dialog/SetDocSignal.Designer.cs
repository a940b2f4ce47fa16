using System;

using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EvdeVio.Object.Dialog
{
    public class SetDocSignal : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;

        public int m_nDocSignal = 0;
        
        HM_CSComm.clsDeviceManager m_clsDeviceMamager = new HM_CSComm.clsDeviceManager();

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonX buttonX_GetCurrect_Value;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Value;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonX_Ok;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private ErrorProvider errorProvider1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDocSignal));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX_GetCurrect_Value = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_Value = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_Ok = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.buttonX_GetCurrect_Value);
            this.groupPanel1.Controls.Add(this.textBoxX_Value);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.errorProvider1.SetError(this.groupPanel1, resources.GetString("groupPanel1.Error"));
            this.errorProvider1.SetIconAlignment(this.groupPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPanel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupPanel1, ((int)(resources.GetObject("groupPanel1.IconPadding"))));
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonX_GetCurrect_Value
            // 
            resources.ApplyResources(this.buttonX_GetCurrect_Value, "buttonX_GetCurrect_Value");
            this.buttonX_GetCurrect_Value.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_GetCurrect_Value.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_GetCurrect_Value, resources.GetString("buttonX_GetCurrect_Value.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_GetCurrect_Value, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_GetCurrect_Value.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_GetCurrect_Value, ((int)(resources.GetObject("buttonX_GetCurrect_Value.IconPadding"))));
            this.buttonX_GetCurrect_Value.Name = "buttonX_GetCurrect_Value";
            this.buttonX_GetCurrect_Value.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_GetCurrect_Value.Click += new System.EventHandler(this.buttonX_GetCurrect_Value_Click);
            // 
            // textBoxX_Value
            // 
            resources.ApplyResources(this.textBoxX_Value, "textBoxX_Value");
            // 
            // 
            // 
            this.textBoxX_Value.Border.Class = "TextBoxBorder";
            this.textBoxX_Value.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_Value.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Value.ButtonCustom.DisplayPosition")));
            this.textBoxX_Value.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Value.ButtonCustom.Image")));
            this.textBoxX_Value.ButtonCustom.Text = resources.GetString("textBoxX_Value.ButtonCustom.Text");
            this.textBoxX_Value.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Value.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Value.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Value.ButtonCustom2.Image")));
            this.textBoxX_Value.ButtonCustom2.Text = resources.GetString("textBoxX_Value.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_Value, resources.GetString("textBoxX_Value.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_Value, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_Value.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_Value, ((int)(resources.GetObject("textBoxX_Value.IconPadding"))));
            this.textBoxX_Value.Name = "textBoxX_Value";
            this.textBoxX_Value.TextChanged += new System.EventHandler(this.textBoxX_Value_TextChanged);
            this.textBoxX_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_Value_KeyPress);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetError(this.labelX1, resources.GetString("labelX1.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX1, ((int)(resources.GetObject("labelX1.IconPadding"))));
            this.labelX1.Name = "labelX1";
            // 
            // buttonX_Ok
            // 
            resources.ApplyResources(this.buttonX_Ok, "buttonX_Ok");
            this.buttonX_Ok.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Ok.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Ok, resources.GetString("buttonX_Ok.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Ok, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Ok.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Ok, ((int)(resources.GetObject("buttonX_Ok.IconPadding"))));
            this.buttonX_Ok.Name = "buttonX_Ok";
            this.buttonX_Ok.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Ok.Click += new System.EventHandler(this.buttonX_Ok_Click);
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Cancel, resources.GetString("buttonX_Cancel.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Cancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Cancel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Cancel, ((int)(resources.GetObject("buttonX_Cancel.IconPadding"))));
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // SetDocSignal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.buttonX_Ok);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDocSignal";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        public SetDocSignal()
        {
            InitializeComponent();
        }

        public SetDocSignal(int docSignal, HM_CSComm.clsDeviceManager deviceManager)
        {
            InitializeComponent();

            this.m_nDocSignal = docSignal;

            this.m_clsDeviceMamager = deviceManager;
            this.textBoxX_Value.Text = Convert.ToString(this.m_nDocSignal, 2);
            this.textBoxX_Value.Text = this.textBoxX_Value.Text.PadLeft(2, '0');
            this.CenterToScreen();
        }

        private void buttonX_GetCurrect_Value_Click(object sender, EventArgs e)
        {
            HM_Common.enumResult result = m_clsDeviceMamager._CheckConnectionState();
            if (result == HM_Common.enumResult.HM_OK)
            {
                uint valueAsUInt = 0;
                int result1 = this.m_clsDeviceMamager.HM_RegRead_AsUInt(0x7C620008, 6, ref valueAsUInt);
                if (result1 == 0)
                {
                    this.m_nDocSignal  = (int)(valueAsUInt & 0x00000018) >> 3;
                    this.textBoxX_Value.Text = Convert.ToString(this.m_nDocSignal, 2);
                }
            }
        }

        private void buttonX_Ok_Click(object sender, EventArgs e)
        {
            if (this.errorProvider1.GetError(this.textBoxX_Value) == "")
            {
                try
                {
                    this.m_nDocSignal = Convert.ToInt32(this.textBoxX_Value.Text.Trim(), 2);
                }
                catch (OverflowException)
                {
                    errorProvider1.SetError(this.textBoxX_Value, OblaTia.DialogResource._27);
                    return;
                }
                this.Close();
            }
            else
            {
                return;
            }
        }

        private void textBoxX_Value_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num = 0;
            int num2 = 0;
            if (((e.KeyChar == '0') || (e.KeyChar == '1')) || (e.KeyChar == '\b'))
            {
                num = this.textBoxX_Value.Text.Length;
                if (num2 == 0)
                {
                    num2 = this.textBoxX_Value.SelectionLength;
                }
                if (((num >= 2) && (num2 == 0)) && (e.KeyChar != '\b'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                e.Handled = true;
                MessageBox.Show(OblaTia.DialogResource._74);
            }
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void textBoxX_Value_TextChanged(object sender, EventArgs e)
        {
            
            if (this.textBoxX_Value.Text.Length == 0)
            {
                errorProvider1.SetError(this.textBoxX_Value, OblaTia.DialogResource._27);
            }
            else
            {
                string pattern = @"^[01]+$";
                if (Regex.IsMatch(this.textBoxX_Value.Text.Trim(), pattern))
                {
                    this.errorProvider1.SetError(textBoxX_Value, null);
                }
                else
                {
                    errorProvider1.SetError(this.textBoxX_Value, OblaTia.DialogResource._27);
                }
            }
        }

       

    }
}
