/*
 * Property panel that edits the delay of an HM_Timer shape. setobject stores the shape and shows
 * its Delay_Ms in the numeric box, SetValue writes the box back into that same shape, and
 * getobject returns it. setobject has to run before SetValue, because timer starts out null.
 */
using Lorderia.Framework.Shapes;

namespace HM_PropertyGridView
{
    /// <summary>
    /// Property panel for a timer step: the wait time in milliseconds that the step holds the job.
    /// </summary>
    public class Timer_PropertyGrid : PropertyGrid
    {
        private DrataTix.HM_Timer timer = null;

        public Timer_PropertyGrid()
        {
            InitializeComponent();
        }

        #region 重新基类函数
        public override LorderiaShape getobject()
        {
            return timer;
        }

        public override void setobject(LorderiaShape lorderia)
        {
            timer = (DrataTix.HM_Timer)lorderia;
            numeric_Time.TextBoxValue = timer.Delay_Ms;
        }

        public override void SetValue()
        {
            // The box accepts non-negative integers only, so the cast to uint drops no fraction or
            // sign.
            timer.Delay_Ms = (uint)numeric_Time.TextBoxValue;
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.numeric_Time = new NumericTextBox.NumericTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // panelEx1
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // groupPanel1
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.numeric_Time);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Location = new System.Drawing.Point(10, 10);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(300, 54);
            this.groupPanel1.Text = "Timer";
            // numeric_Time
            this.numeric_Time.AllowEmptyText = false;
            this.numeric_Time.AllowIntegersOnly = true;
            this.numeric_Time.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Time.Location = new System.Drawing.Point(90, 20);
            this.numeric_Time.MaximumAllowed = uint.MaxValue;
            this.numeric_Time.MinimumAllowed = 0F;
            this.numeric_Time.Name = "numeric_Time";
            this.numeric_Time.NegativeNotAllowed = true;
            this.numeric_Time.Size = new System.Drawing.Size(150, 22);
            this.numeric_Time.TextBoxValue = 0F;
            this.numeric_Time.TextFormat = "g10";
            this.numeric_Time.ZeroNotAllowed = false;
            // labelX2
            this.labelX2.Location = new System.Drawing.Point(248, 20);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(40, 20);
            this.labelX2.Text = "ms";
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(10, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(70, 20);
            this.labelX1.Text = "Delay";
            // Timer_PropertyGrid
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "Timer_PropertyGrid";
            this.Size = new System.Drawing.Size(320, 80);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private NumericTextBox.NumericTextBox numeric_Time;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
    }
}
