/*
 * Provides a panel for editing the relief settings of an STL file. The caller assigns the file
 * through the StlFile property. The Apply button then builds a new relief parameter set from the
 * checkbox and the three numeric boxes and stores it on that file, replacing any earlier set.
 */
namespace FenneLin.DialogForm
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using FenneLin.Shapes3D;
    using NumericTextBox;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ParameterOfFile : ParameterBaseShape3D
    {
        private ButtonX button_Apply;
        private CheckBoxX checkBox_reliefMark;
        private IContainer components = null;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private NumericTextBox numeric_Board;
        private NumericTextBox numeric_Bottom;
        private NumericTextBox numeric_Top;
        /// <summary>
        /// Null until a caller assigns it through StlFile.
        /// </summary>
        private LorderiaStlFile stlFile;

        public ParameterOfFile()
        {
            this.InitializeComponent();
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            // When no file is assigned, or the assigned shape is not of the STL type, Apply only
            // shows a message box and changes nothing.
            if ((this.stlFile == null) || (this.stlFile.ShapeType3D != LorderiaShapeType3D.StlFlie3D))
            {
                MessageBox.Show(TDResource._2);
                return;
            }
            RelieParameter reliePara = new RelieParameter();
            if (this.checkBox_reliefMark.Checked)
            {
                reliePara.RelieEnable = true;
                reliePara.TopThick = this.numeric_Top.TextBoxValue;
                reliePara.BottomThick = this.numeric_Bottom.TextBoxValue;
                reliePara.BorderThick = this.numeric_Board.TextBoxValue;
            }
            else
            {
                // With relief switched off, the three thickness values are not copied onto the new
                // parameter object.
                reliePara.RelieEnable = false;
            }
            this.stlFile.ReliePara = reliePara;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ParameterOfFile));
            this.checkBox_reliefMark = new CheckBoxX();
            this.labelX1 = new LabelX();
            this.numeric_Top = new NumericTextBox();
            this.numeric_Bottom = new NumericTextBox();
            this.labelX2 = new LabelX();
            this.numeric_Board = new NumericTextBox();
            this.labelX3 = new LabelX();
            this.button_Apply = new ButtonX();
            base.SuspendLayout();
            resources.ApplyResources(this.checkBox_reliefMark, "checkBox_reliefMark");
            this.checkBox_reliefMark.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_reliefMark.Name = "checkBox_reliefMark";
            this.checkBox_reliefMark.Style = eDotNetBarStyle.Office2010;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Name = "labelX1";
            resources.ApplyResources(this.numeric_Top, "numeric_Top");
            this.numeric_Top.AllowEmptyText = false;
            this.numeric_Top.AllowEqualToMaximumLimit = true;
            this.numeric_Top.AllowEqualToMinimumLimit = true;
            this.numeric_Top.AllowIntegersOnly = false;
            this.numeric_Top.BackColor = SystemColors.Window;
            this.numeric_Top.ErrorMessageShowingDelay = 500;
            this.numeric_Top.MaximumAllowed = 3.4028E+38f;
            this.numeric_Top.MinimumAllowed = -3.4028E+38f;
            this.numeric_Top.Name = "numeric_Top";
            this.numeric_Top.NegativeNotAllowed = true;
            this.numeric_Top.ShowErrorMessageAtTextChange = true;
            this.numeric_Top.ShowScientificNotations = false;
            this.numeric_Top.ShowWatermarkText = true;
            this.numeric_Top.TextBoxBackgroundColor = SystemColors.Window;
            this.numeric_Top.TextBoxValue = 0f;
            this.numeric_Top.TextFormat = "g5";
            this.numeric_Top.Tooltip = "";
            this.numeric_Top.WatermarkText = "";
            this.numeric_Top.ZeroNotAllowed = false;
            resources.ApplyResources(this.numeric_Bottom, "numeric_Bottom");
            this.numeric_Bottom.AllowEmptyText = false;
            this.numeric_Bottom.AllowEqualToMaximumLimit = true;
            this.numeric_Bottom.AllowEqualToMinimumLimit = true;
            this.numeric_Bottom.AllowIntegersOnly = false;
            this.numeric_Bottom.BackColor = SystemColors.Window;
            this.numeric_Bottom.ErrorMessageShowingDelay = 500;
            this.numeric_Bottom.MaximumAllowed = 3.4028E+38f;
            this.numeric_Bottom.MinimumAllowed = -3.4028E+38f;
            this.numeric_Bottom.Name = "numeric_Bottom";
            this.numeric_Bottom.NegativeNotAllowed = true;
            this.numeric_Bottom.ShowErrorMessageAtTextChange = true;
            this.numeric_Bottom.ShowScientificNotations = false;
            this.numeric_Bottom.ShowWatermarkText = true;
            this.numeric_Bottom.TextBoxBackgroundColor = SystemColors.Window;
            this.numeric_Bottom.TextBoxValue = 0f;
            this.numeric_Bottom.TextFormat = "g5";
            this.numeric_Bottom.Tooltip = "";
            this.numeric_Bottom.WatermarkText = "";
            this.numeric_Bottom.ZeroNotAllowed = false;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Name = "labelX2";
            resources.ApplyResources(this.numeric_Board, "numeric_Board");
            this.numeric_Board.AllowEmptyText = false;
            this.numeric_Board.AllowEqualToMaximumLimit = true;
            this.numeric_Board.AllowEqualToMinimumLimit = true;
            this.numeric_Board.AllowIntegersOnly = false;
            this.numeric_Board.BackColor = SystemColors.Window;
            this.numeric_Board.ErrorMessageShowingDelay = 500;
            this.numeric_Board.MaximumAllowed = 3.4028E+38f;
            this.numeric_Board.MinimumAllowed = -3.4028E+38f;
            this.numeric_Board.Name = "numeric_Board";
            this.numeric_Board.NegativeNotAllowed = true;
            this.numeric_Board.ShowErrorMessageAtTextChange = true;
            this.numeric_Board.ShowScientificNotations = false;
            this.numeric_Board.ShowWatermarkText = true;
            this.numeric_Board.TextBoxBackgroundColor = SystemColors.Window;
            this.numeric_Board.TextBoxValue = 0f;
            this.numeric_Board.TextFormat = "g5";
            this.numeric_Board.Tooltip = "";
            this.numeric_Board.WatermarkText = "";
            this.numeric_Board.ZeroNotAllowed = false;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Name = "labelX3";
            resources.ApplyResources(this.button_Apply, "button_Apply");
            this.button_Apply.AccessibleRole = AccessibleRole.PushButton;
            this.button_Apply.ColorTable = eButtonColor.BlueWithBackground;
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Style = eDotNetBarStyle.Office2010;
            this.button_Apply.Click += new EventHandler(this.button_Apply_Click);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.button_Apply);
            base.Controls.Add(this.numeric_Board);
            base.Controls.Add(this.labelX3);
            base.Controls.Add(this.numeric_Bottom);
            base.Controls.Add(this.labelX2);
            base.Controls.Add(this.numeric_Top);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.checkBox_reliefMark);
            base.Name = "ParameterOfFile";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public LorderiaStlFile StlFile
        {
            get
            {
                return this.stlFile;
            }
            set
            {
                this.stlFile = value;
            }
        }
    }
}
