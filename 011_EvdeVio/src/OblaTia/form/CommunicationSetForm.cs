/*
 * Builds a fixed-size tool dialog with five owner-drawn drop-down lists, named for port, baud
 * rate, data bit, stop bit and check type, and two buttons. Text and placement come from
 * resources, and no list items or click handlers are set here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaTia.form
{
	public class CommunicationSetForm : Office2007Form
	{
		private IContainer components = null;

		private GroupPanel groupPanel1;

		private ComboBoxEx comboBoxEx_ECCType;

		private LabelX labelX5;

		private ComboBoxEx comboBoxEx_StopBit;

		private LabelX labelX3;

		private ComboBoxEx comboBoxEx_DataBit;

		private LabelX labelX4;

		private ComboBoxEx comboBoxEx_BaudRate;

		private LabelX labelX2;

		private ComboBoxEx comboBoxEx_ComNum;

		private LabelX labelX1;

		private ButtonX buttonX1;

		private ButtonX buttonX2;

		public CommunicationSetForm()
		{
			InitializeComponent();
			// Centers the form after InitializeComponent, so the size loaded from resources is
			// used.
			base.CenterToScreen();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationSetForm));
      this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.comboBoxEx_ECCType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.labelX5 = new DevComponents.DotNetBar.LabelX();
      this.comboBoxEx_StopBit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.labelX3 = new DevComponents.DotNetBar.LabelX();
      this.comboBoxEx_DataBit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.labelX4 = new DevComponents.DotNetBar.LabelX();
      this.comboBoxEx_BaudRate = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.labelX2 = new DevComponents.DotNetBar.LabelX();
      this.comboBoxEx_ComNum = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.labelX1 = new DevComponents.DotNetBar.LabelX();
      this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
      this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
      this.groupPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupPanel1
      // 
      resources.ApplyResources(this.groupPanel1, "groupPanel1");
      this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.groupPanel1.Controls.Add(this.comboBoxEx_ECCType);
      this.groupPanel1.Controls.Add(this.labelX5);
      this.groupPanel1.Controls.Add(this.comboBoxEx_StopBit);
      this.groupPanel1.Controls.Add(this.labelX3);
      this.groupPanel1.Controls.Add(this.comboBoxEx_DataBit);
      this.groupPanel1.Controls.Add(this.labelX4);
      this.groupPanel1.Controls.Add(this.comboBoxEx_BaudRate);
      this.groupPanel1.Controls.Add(this.labelX2);
      this.groupPanel1.Controls.Add(this.comboBoxEx_ComNum);
      this.groupPanel1.Controls.Add(this.labelX1);
      this.groupPanel1.Name = "groupPanel1";
      this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.groupPanel1.Style.BackColorGradientAngle = 90;
      this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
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
      // comboBoxEx_ECCType
      // 
      resources.ApplyResources(this.comboBoxEx_ECCType, "comboBoxEx_ECCType");
      this.comboBoxEx_ECCType.DisplayMember = "Text";
      this.comboBoxEx_ECCType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboBoxEx_ECCType.FormattingEnabled = true;
      this.comboBoxEx_ECCType.Name = "comboBoxEx_ECCType";
      this.comboBoxEx_ECCType.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      // 
      // labelX5
      // 
      resources.ApplyResources(this.labelX5, "labelX5");
      this.labelX5.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX5.Name = "labelX5";
      // 
      // comboBoxEx_StopBit
      // 
      resources.ApplyResources(this.comboBoxEx_StopBit, "comboBoxEx_StopBit");
      this.comboBoxEx_StopBit.DisplayMember = "Text";
      this.comboBoxEx_StopBit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboBoxEx_StopBit.FormattingEnabled = true;
      this.comboBoxEx_StopBit.Name = "comboBoxEx_StopBit";
      this.comboBoxEx_StopBit.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      // 
      // labelX3
      // 
      resources.ApplyResources(this.labelX3, "labelX3");
      this.labelX3.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX3.Name = "labelX3";
      // 
      // comboBoxEx_DataBit
      // 
      resources.ApplyResources(this.comboBoxEx_DataBit, "comboBoxEx_DataBit");
      this.comboBoxEx_DataBit.DisplayMember = "Text";
      this.comboBoxEx_DataBit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboBoxEx_DataBit.FormattingEnabled = true;
      this.comboBoxEx_DataBit.Name = "comboBoxEx_DataBit";
      this.comboBoxEx_DataBit.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      // 
      // labelX4
      // 
      resources.ApplyResources(this.labelX4, "labelX4");
      this.labelX4.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX4.Name = "labelX4";
      // 
      // comboBoxEx_BaudRate
      // 
      resources.ApplyResources(this.comboBoxEx_BaudRate, "comboBoxEx_BaudRate");
      this.comboBoxEx_BaudRate.DisplayMember = "Text";
      this.comboBoxEx_BaudRate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboBoxEx_BaudRate.FormattingEnabled = true;
      this.comboBoxEx_BaudRate.Name = "comboBoxEx_BaudRate";
      this.comboBoxEx_BaudRate.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      // 
      // labelX2
      // 
      resources.ApplyResources(this.labelX2, "labelX2");
      this.labelX2.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX2.Name = "labelX2";
      // 
      // comboBoxEx_ComNum
      // 
      resources.ApplyResources(this.comboBoxEx_ComNum, "comboBoxEx_ComNum");
      this.comboBoxEx_ComNum.DisplayMember = "Text";
      this.comboBoxEx_ComNum.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboBoxEx_ComNum.FormattingEnabled = true;
      this.comboBoxEx_ComNum.Name = "comboBoxEx_ComNum";
      this.comboBoxEx_ComNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      // 
      // labelX1
      // 
      resources.ApplyResources(this.labelX1, "labelX1");
      this.labelX1.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX1.Name = "labelX1";
      // 
      // buttonX1
      // 
      resources.ApplyResources(this.buttonX1, "buttonX1");
      this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
      this.buttonX1.Name = "buttonX1";
      this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      // 
      // buttonX2
      // 
      resources.ApplyResources(this.buttonX2, "buttonX2");
      this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
      this.buttonX2.Name = "buttonX2";
      this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      // 
      // CommunicationSetForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonX2);
      this.Controls.Add(this.buttonX1);
      this.Controls.Add(this.groupPanel1);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CommunicationSetForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.groupPanel1.ResumeLayout(false);
      this.groupPanel1.PerformLayout();
      this.ResumeLayout(false);

		}
	}
}
