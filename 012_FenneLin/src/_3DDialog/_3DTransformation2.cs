/*
 * Dialog that moves and rotates one LorderiaShape3D held in m_currentModelShape, then hands itself
 * to the owning UserControl3D through transformApply. It has two modes. In absolute mode the
 * offset and angle boxes hold target values, and the apply button writes them. In relative mode
 * the six step buttons move the shape by the gap along one axis, and the boxes show the running
 * total since the mode was entered. Each path first validates its input boxes, then updates the
 * shape's absolute fields (Offset, AngleAbs, Angle) and the matching delta fields (OffsetRel,
 * AngleRel), and only then calls transformApply. SetTransFormationValue must be called to bind a
 * shape; until then every handler that touches the shape skips its work.
 */
namespace FenneLin._3DDialog
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using FenneLin;
    using FenneLin.Shapes3D;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A dialog that moves and rotates one LorderiaShape3D, either absolutely or by relative steps. Each
    /// change is written to the shape and then pushed to the view through transformApply.
    /// </summary>
    public class _3DTransformation2 : Form
    {
        private UserControl3D control3D;
        private LorderiaShape3D m_currentModelShape;
        private IContainer components = null;
        private CheckBoxX checkBox_absolute;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private ButtonX buttonX3;
        private ButtonX buttonX4;
        private ButtonX buttonX5;
        private ButtonX buttonX6;
        private CheckBoxX checkBox_dataChange;
        private CheckBoxX checkBox_OnlyModel;
        private CheckBoxX checkBox_relatively;
        private CheckBoxX checkBox_X;
        private CheckBoxX checkBox_Y;
        private CheckBoxX checkBox_Z;
        private ErrorProvider errorProvider1;
        private GroupPanel groupPanel2;
        private GroupPanel groupPanel3;
        private GroupPanel groupPanel5;
        private ButtonX buttonX_rotate;
        private ButtonX buttonX9;
        private ButtonX buttonX11;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX4;
        private LabelX labelX5;
        private LabelX labelX6;
        private LabelX labelX7;
        private LabelX labelX8;
        private LabelX labelX9;
        private NumericTextBox.NumericTextBox numeric_Gap;
        private NumericTextBox.NumericTextBox numericTextBox_height;
        private NumericTextBox.NumericTextBox numericTextBox_length;
        private NumericTextBox.NumericTextBox numericTextBox_width;
        private PanelEx panelEx1;
        private NumericTextBox.NumericTextBox txt_Rotaion;
        private NumericTextBox.NumericTextBox txt_XOffset;
        private NumericTextBox.NumericTextBox txt_YOffset;
        private NumericTextBox.NumericTextBox txt_ZOffset;
        /// <summary>
        /// Set only by the two data-change radio handlers and read back in SetTransFormationValue
        /// to restore the matching radio when a new shape is bound.
        /// </summary>
        public bool B2dDataChange = false;
        /// <summary>
        /// Amount the visible offset box is bumped per step click; it follows numeric_Gap through
        /// its TextChanged handler, and both start at 1.
        /// </summary>
        private float stepGap = 1f;
        /// <summary>
        /// Per-axis step used by SetModelValue in relative mode; each step handler sets one of
        /// these three and zeroes the other two, so a click moves along one axis only.
        /// </summary>
        private float xGap = 0f;
        private float yGap = 0f;
        private float zGap = 0f;

        /// <summary>
        /// Radio defaults are set after InitializeComponent, while no shape is bound, so the Z
        /// handler does nothing beyond its null guard and the OnlyModel handler clears
        /// B2dDataChange. checkBox_absolute starts checked, so updateUi(true) shows the apply
        /// button and hides the step controls.
        /// </summary>
        public _3DTransformation2(UserControl3D _control3D)
        {
            this.InitializeComponent();
            this.checkBox_Z.Checked = true;
            this.checkBox_OnlyModel.Checked = true;
            this.control3D = _control3D;
            this.updateUi(true);
        }

        /// <summary>
        /// Shared by the apply button and every step button: all four editable boxes must pass
        /// validation, including the rotation box that a move does not use, before the shape is
        /// changed and the view is told.
        /// </summary>
        private void apply()
        {
            if (!NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(new NumericTextBox.NumericTextBox[] { this.txt_XOffset, this.txt_YOffset, this.txt_ZOffset, this.txt_Rotaion }))
            {
                MessageBox.Show(TDResource._1);
            }
            else
            {
                this.SetModelValue();
                this.control3D.transformApply(this);
            }
        }

        private bool gapIsValid()
        {
            if (!NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(new NumericTextBox.NumericTextBox[] { this.numeric_Gap }))
            {
                MessageBox.Show(TDResource._1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Step +Y: the gap drives the model move, while stepGap bumps the Y box as a display
        /// total. Traced example: Offset.Y 10 and gap 2.5 give yGap 2.5, then SetModelValue writes
        /// Offset.Y 12.5 and OffsetRel.Y 2.5.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (!this.gapIsValid())
            {
                return;
            }
            this.yGap = float.Parse(this.numeric_Gap.Text);
            this.xGap = 0f;
            this.zGap = 0f;
            this.txt_YOffset.TextBoxValue += this.stepGap;
            this.apply();
        }

        private void buttonX11_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Step −X: the negated gap goes to xGap, and the X box drops by stepGap.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            if (!this.gapIsValid())
            {
                return;
            }
            this.xGap = -float.Parse(this.numeric_Gap.Text);
            this.yGap = 0f;
            this.zGap = 0f;
            this.txt_XOffset.TextBoxValue -= this.stepGap;
            this.apply();
        }

        /// <summary>
        /// Step −Y: the negated gap goes to yGap, and the Y box drops by stepGap.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            if (!this.gapIsValid())
            {
                return;
            }
            this.yGap = -float.Parse(this.numeric_Gap.Text);
            this.xGap = 0f;
            this.zGap = 0f;
            this.txt_YOffset.TextBoxValue -= this.stepGap;
            this.apply();
        }

        /// <summary>
        /// Step +X: the gap goes to xGap, and the X box rises by stepGap.
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            if (!this.gapIsValid())
            {
                return;
            }
            this.xGap = float.Parse(this.numeric_Gap.Text);
            this.yGap = 0f;
            this.zGap = 0f;
            this.txt_XOffset.TextBoxValue += this.stepGap;
            this.apply();
        }

        /// <summary>
        /// Step −Z: the negated gap goes to zGap, and the Z box drops by stepGap.
        /// </summary>
        private void buttonX5_Click(object sender, EventArgs e)
        {
            if (!this.gapIsValid())
            {
                return;
            }
            this.zGap = -float.Parse(this.numeric_Gap.Text);
            this.xGap = 0f;
            this.yGap = 0f;
            this.txt_ZOffset.TextBoxValue -= this.stepGap;
            this.apply();
        }

        /// <summary>
        /// Step +Z: the gap goes to zGap, and the Z box rises by stepGap.
        /// </summary>
        private void buttonX6_Click(object sender, EventArgs e)
        {
            if (!this.gapIsValid())
            {
                return;
            }
            this.zGap = float.Parse(this.numeric_Gap.Text);
            this.xGap = 0f;
            this.yGap = 0f;
            this.txt_ZOffset.TextBoxValue += this.stepGap;
            this.apply();
        }

        /// <summary>
        /// Apply button, also the form's AcceptButton. It is visible only in absolute mode, where
        /// SetModelValue takes the boxes as target coordinates.
        /// </summary>
        private void buttonX9_Click(object sender, EventArgs e)
        {
            this.apply();
        }

        /// <summary>
        /// Rotation uses the single axis selected by the X/Y/Z radios. The validated value is
        /// limited to −360..360 by txt_Rotaion's bounds. transformApply runs even when no shape is
        /// bound.
        /// </summary>
        private void buttonX_rotate_Click(object sender, EventArgs e)
        {
            if (!NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(new NumericTextBox.NumericTextBox[] { this.txt_Rotaion }))
            {
                MessageBox.Show(TDResource._1);
            }
            else
            {
                // Clears the relative offset left by an earlier move, so that only the angle
                // fields are changed for this update.
                if (this.m_currentModelShape != null)
                {
                    this.m_currentModelShape.OffsetRel.X = 0f;
                    this.m_currentModelShape.OffsetRel.Y = 0f;
                    this.m_currentModelShape.OffsetRel.Z = 0f;
                }
                // Relative: the value is added to Angle and to the axis's AngleAbs, and AngleRel
                // holds the value itself. Example: AngleAbs.Z 30 and input 90 give AngleRel.Z 90
                // and AngleAbs.Z 120.
                if (this.checkBox_relatively.Checked)
                {
                    if (this.m_currentModelShape != null)
                    {
                        this.m_currentModelShape.Angle = float.Parse(this.txt_Rotaion.Text) + this.m_currentModelShape.Angle;
                        if (this.checkBox_X.Checked)
                        {
                            this.m_currentModelShape.AngleRel.X = float.Parse(this.txt_Rotaion.Text);
                            this.m_currentModelShape.AngleAbs.X += float.Parse(this.txt_Rotaion.Text);
                        }
                        else if (this.checkBox_Y.Checked)
                        {
                            this.m_currentModelShape.AngleRel.Y = float.Parse(this.txt_Rotaion.Text);
                            this.m_currentModelShape.AngleAbs.Y += float.Parse(this.txt_Rotaion.Text);
                        }
                        else if (this.checkBox_Z.Checked)
                        {
                            this.m_currentModelShape.AngleRel.Z = float.Parse(this.txt_Rotaion.Text);
                            this.m_currentModelShape.AngleAbs.Z += float.Parse(this.txt_Rotaion.Text);
                        }
                    }
                }
                else if (this.m_currentModelShape != null)
                {
                    this.m_currentModelShape.Angle = float.Parse(this.txt_Rotaion.Text);
                    if (this.checkBox_X.Checked)
                    {
                        this.m_currentModelShape.AngleRel.X = float.Parse(this.txt_Rotaion.Text) - this.m_currentModelShape.AngleAbs.X;
                        this.m_currentModelShape.AngleAbs.X = float.Parse(this.txt_Rotaion.Text);
                    }
                    else if (this.checkBox_Y.Checked)
                    {
                        this.m_currentModelShape.AngleRel.Y = float.Parse(this.txt_Rotaion.Text) - this.m_currentModelShape.AngleAbs.Y;
                        this.m_currentModelShape.AngleAbs.Y = float.Parse(this.txt_Rotaion.Text);
                    }
                    else if (this.checkBox_Z.Checked)
                    {
                        this.m_currentModelShape.AngleRel.Z = float.Parse(this.txt_Rotaion.Text) - this.m_currentModelShape.AngleAbs.Z;
                        this.m_currentModelShape.AngleAbs.Z = float.Parse(this.txt_Rotaion.Text);
                    }
                }
                this.control3D.transformApply(this);
            }
        }

        /// <summary>
        /// Runs on both check and uncheck. On becoming checked with a shape bound, it refills the
        /// boxes with the shape's current Offset and the AngleAbs of the selected axis, so the
        /// boxes start from real positions.
        /// </summary>
        private void checkBox_absolute_CheckedChanged(object sender, EventArgs e)
        {
            this.updateUi(true);
            if (this.m_currentModelShape != null)
            {
                if (this.checkBox_absolute.Checked)
                {
                    this.txt_XOffset.Text = this.m_currentModelShape.Offset.X.ToString();
                    this.txt_YOffset.Text = this.m_currentModelShape.Offset.Y.ToString();
                    this.txt_ZOffset.Text = this.m_currentModelShape.Offset.Z.ToString();
                    if (this.checkBox_X.Checked)
                    {
                        this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.X.ToString();
                    }
                    else if (this.checkBox_Y.Checked)
                    {
                        this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.Y.ToString();
                    }
                    else if (this.checkBox_Z.Checked)
                    {
                        this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.Z.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to becoming checked. The paired radio clears the flag when it becomes
        /// checked.
        /// </summary>
        private void checkBox_dataChange_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_dataChange.Checked)
            {
                this.B2dDataChange = true;
            }
        }

        private void checkBox_OnlyModel_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_OnlyModel.Checked)
            {
                this.B2dDataChange = false;
            }
        }

        /// <summary>
        /// Entering relative mode zeroes the boxes, so they count step totals from the current
        /// position.
        /// </summary>
        private void checkBox_relatively_CheckedChanged(object sender, EventArgs e)
        {
            this.updateUi(false);
            if (this.checkBox_relatively.Checked)
            {
                this.txt_XOffset.Text = "0";
                this.txt_YOffset.Text = "0";
                this.txt_ZOffset.Text = "0";
                this.txt_Rotaion.Text = "0";
            }
        }

        /// <summary>
        /// Selecting an axis also stores it in the shape's RoateType. The rotation box then shows
        /// that axis's absolute angle in absolute mode, or 0 in relative mode. The Y and Z handlers
        /// below mirror this.
        /// </summary>
        private void checkBox_X_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_X.Checked && (this.m_currentModelShape != null))
            {
                this.m_currentModelShape.RoateType = AxleType.XAxle;
                if (this.checkBox_absolute.Checked)
                {
                    this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.X.ToString();
                }
                else
                {
                    this.txt_Rotaion.Text = "0";
                }
            }
        }

        private void checkBox_Y_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Y.Checked && (this.m_currentModelShape != null))
            {
                this.m_currentModelShape.RoateType = AxleType.YAxle;
                if (this.checkBox_absolute.Checked)
                {
                    this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.Y.ToString();
                }
                else
                {
                    this.txt_Rotaion.Text = "0";
                }
            }
        }

        private void checkBox_Z_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Z.Checked && (this.m_currentModelShape != null))
            {
                this.m_currentModelShape.RoateType = AxleType.ZAxle;
                if (this.checkBox_absolute.Checked)
                {
                    this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.Z.ToString();
                }
                else
                {
                    this.txt_Rotaion.Text = "0";
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container, which holds errorProvider1, before the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Behaviour set here: the gap box rejects negatives and starts at 1,
        /// the length/width/height boxes are read-only, the rotation box is bounded to ±360, the
        /// offset boxes are bounded to ±float.MaxValue, the apply button is the AcceptButton, and
        /// the form stays on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(_3DTransformation2));
            this.groupPanel2 = new GroupPanel();
            this.checkBox_absolute = new CheckBoxX();
            this.checkBox_relatively = new CheckBoxX();
            this.labelX9 = new LabelX();
            this.numeric_Gap = new NumericTextBox.NumericTextBox();
            this.labelX8 = new LabelX();
            this.numericTextBox_height = new NumericTextBox.NumericTextBox();
            this.labelX6 = new LabelX();
            this.numericTextBox_width = new NumericTextBox.NumericTextBox();
            this.labelX5 = new LabelX();
            this.numericTextBox_length = new NumericTextBox.NumericTextBox();
            this.labelX4 = new LabelX();
            this.txt_ZOffset = new NumericTextBox.NumericTextBox();
            this.txt_YOffset = new NumericTextBox.NumericTextBox();
            this.txt_XOffset = new NumericTextBox.NumericTextBox();
            this.buttonX6 = new ButtonX();
            this.buttonX5 = new ButtonX();
            this.buttonX3 = new ButtonX();
            this.buttonX4 = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.buttonX1 = new ButtonX();
            this.labelX3 = new LabelX();
            this.labelX2 = new LabelX();
            this.labelX1 = new LabelX();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.labelX7 = new LabelX();
            this.checkBox_X = new CheckBoxX();
            this.checkBox_Y = new CheckBoxX();
            this.checkBox_Z = new CheckBoxX();
            this.txt_Rotaion = new NumericTextBox.NumericTextBox();
            this.groupPanel3 = new GroupPanel();
            this.checkBox_OnlyModel = new CheckBoxX();
            this.checkBox_dataChange = new CheckBoxX();
            this.groupPanel5 = new GroupPanel();
            this.buttonX9 = new ButtonX();
            this.buttonX11 = new ButtonX();
            this.panelEx1 = new PanelEx();
            this.buttonX_rotate = new ButtonX();
            this.groupPanel2.SuspendLayout();
            ((ISupportInitialize) this.errorProvider1).BeginInit();
            this.groupPanel3.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.panelEx1.SuspendLayout();
            base.SuspendLayout();
            this.groupPanel2.BackColor = Color.Transparent;
            this.groupPanel2.CanvasColor = SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.checkBox_absolute);
            this.groupPanel2.Controls.Add(this.checkBox_relatively);
            this.groupPanel2.Controls.Add(this.labelX9);
            this.groupPanel2.Controls.Add(this.numeric_Gap);
            this.groupPanel2.Controls.Add(this.buttonX9);
            this.groupPanel2.Controls.Add(this.labelX8);
            this.groupPanel2.Controls.Add(this.numericTextBox_height);
            this.groupPanel2.Controls.Add(this.labelX6);
            this.groupPanel2.Controls.Add(this.numericTextBox_width);
            this.groupPanel2.Controls.Add(this.labelX5);
            this.groupPanel2.Controls.Add(this.numericTextBox_length);
            this.groupPanel2.Controls.Add(this.labelX4);
            this.groupPanel2.Controls.Add(this.txt_ZOffset);
            this.groupPanel2.Controls.Add(this.txt_YOffset);
            this.groupPanel2.Controls.Add(this.txt_XOffset);
            this.groupPanel2.Controls.Add(this.buttonX6);
            this.groupPanel2.Controls.Add(this.buttonX5);
            this.groupPanel2.Controls.Add(this.buttonX3);
            this.groupPanel2.Controls.Add(this.buttonX4);
            this.groupPanel2.Controls.Add(this.buttonX2);
            this.groupPanel2.Controls.Add(this.buttonX1);
            this.groupPanel2.Controls.Add(this.labelX3);
            this.groupPanel2.Controls.Add(this.labelX2);
            this.groupPanel2.Controls.Add(this.labelX1);
            manager.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
            manager.ApplyResources(this.checkBox_absolute, "checkBox_absolute");
            this.checkBox_absolute.BackColor = Color.Transparent;
            this.checkBox_absolute.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_absolute.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox_absolute.Checked = true;
            this.checkBox_absolute.CheckState = CheckState.Checked;
            this.checkBox_absolute.CheckValue = "Y";
            this.checkBox_absolute.Name = "checkBox_absolute";
            this.checkBox_absolute.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_absolute.CheckedChanged += new EventHandler(this.checkBox_absolute_CheckedChanged);
            manager.ApplyResources(this.checkBox_relatively, "checkBox_relatively");
            this.checkBox_relatively.BackColor = Color.Transparent;
            this.checkBox_relatively.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_relatively.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox_relatively.Name = "checkBox_relatively";
            this.checkBox_relatively.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_relatively.CheckedChanged += new EventHandler(this.checkBox_relatively_CheckedChanged);
            manager.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX9.Name = "labelX9";
            this.numeric_Gap.AllowEmptyText = false;
            this.numeric_Gap.AllowEqualToMaximumLimit = true;
            this.numeric_Gap.AllowEqualToMinimumLimit = true;
            this.numeric_Gap.AllowIntegersOnly = false;
            this.numeric_Gap.BackColor = SystemColors.Window;
            this.numeric_Gap.ErrorMessageShowingDelay = 500;
            manager.ApplyResources(this.numeric_Gap, "numeric_Gap");
            this.numeric_Gap.MaximumAllowed = 3.402823E+38f;
            this.numeric_Gap.MinimumAllowed = 0f;
            this.numeric_Gap.Name = "numeric_Gap";
            this.numeric_Gap.NegativeNotAllowed = true;
            this.numeric_Gap.ShowErrorMessageAtTextChange = true;
            this.numeric_Gap.ShowScientificNotations = false;
            this.numeric_Gap.ShowWatermarkText = true;
            this.numeric_Gap.TextBoxBackgroundColor = SystemColors.Window;
            this.numeric_Gap.TextBoxValue = 1f;
            this.numeric_Gap.TextFormat = "g5";
            this.numeric_Gap.Tooltip = "";
            this.numeric_Gap.WatermarkText = "";
            this.numeric_Gap.ZeroNotAllowed = false;
            this.numeric_Gap.TextChanged += new EventHandler(this.numeric_Gap_TextChanged);
            manager.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX8.Name = "labelX8";
            this.numericTextBox_height.AllowEmptyText = false;
            this.numericTextBox_height.AllowEqualToMaximumLimit = true;
            this.numericTextBox_height.AllowEqualToMinimumLimit = true;
            this.numericTextBox_height.AllowIntegersOnly = false;
            this.numericTextBox_height.BackColor = SystemColors.Window;
            this.numericTextBox_height.ErrorMessageShowingDelay = 500;
            manager.ApplyResources(this.numericTextBox_height, "numericTextBox_height");
            this.numericTextBox_height.MaximumAllowed = 3.402823E+38f;
            this.numericTextBox_height.MinimumAllowed = -3.402823E+38f;
            this.numericTextBox_height.Name = "numericTextBox_height";
            this.numericTextBox_height.NegativeNotAllowed = false;
            this.numericTextBox_height.ReadOnly = true;
            this.numericTextBox_height.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_height.ShowScientificNotations = false;
            this.numericTextBox_height.ShowWatermarkText = true;
            this.numericTextBox_height.TextBoxBackgroundColor = SystemColors.Window;
            this.numericTextBox_height.TextBoxValue = 0f;
            this.numericTextBox_height.TextFormat = "g5";
            this.numericTextBox_height.Tooltip = "";
            this.numericTextBox_height.WatermarkText = "";
            this.numericTextBox_height.ZeroNotAllowed = false;
            manager.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX6.Name = "labelX6";
            this.numericTextBox_width.AllowEmptyText = false;
            this.numericTextBox_width.AllowEqualToMaximumLimit = true;
            this.numericTextBox_width.AllowEqualToMinimumLimit = true;
            this.numericTextBox_width.AllowIntegersOnly = false;
            this.numericTextBox_width.BackColor = SystemColors.Window;
            this.numericTextBox_width.ErrorMessageShowingDelay = 500;
            manager.ApplyResources(this.numericTextBox_width, "numericTextBox_width");
            this.numericTextBox_width.MaximumAllowed = 3.402823E+38f;
            this.numericTextBox_width.MinimumAllowed = -3.402823E+38f;
            this.numericTextBox_width.Name = "numericTextBox_width";
            this.numericTextBox_width.NegativeNotAllowed = false;
            this.numericTextBox_width.ReadOnly = true;
            this.numericTextBox_width.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_width.ShowScientificNotations = false;
            this.numericTextBox_width.ShowWatermarkText = true;
            this.numericTextBox_width.TextBoxBackgroundColor = SystemColors.Window;
            this.numericTextBox_width.TextBoxValue = 0f;
            this.numericTextBox_width.TextFormat = "g5";
            this.numericTextBox_width.Tooltip = "";
            this.numericTextBox_width.WatermarkText = "";
            this.numericTextBox_width.ZeroNotAllowed = false;
            manager.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX5.Name = "labelX5";
            this.numericTextBox_length.AllowEmptyText = false;
            this.numericTextBox_length.AllowEqualToMaximumLimit = true;
            this.numericTextBox_length.AllowEqualToMinimumLimit = true;
            this.numericTextBox_length.AllowIntegersOnly = false;
            this.numericTextBox_length.BackColor = SystemColors.Window;
            this.numericTextBox_length.ErrorMessageShowingDelay = 500;
            manager.ApplyResources(this.numericTextBox_length, "numericTextBox_length");
            this.numericTextBox_length.MaximumAllowed = 3.402823E+38f;
            this.numericTextBox_length.MinimumAllowed = -3.402823E+38f;
            this.numericTextBox_length.Name = "numericTextBox_length";
            this.numericTextBox_length.NegativeNotAllowed = false;
            this.numericTextBox_length.ReadOnly = true;
            this.numericTextBox_length.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_length.ShowScientificNotations = false;
            this.numericTextBox_length.ShowWatermarkText = true;
            this.numericTextBox_length.TextBoxBackgroundColor = SystemColors.Window;
            this.numericTextBox_length.TextBoxValue = 0f;
            this.numericTextBox_length.TextFormat = "g5";
            this.numericTextBox_length.Tooltip = "";
            this.numericTextBox_length.WatermarkText = "";
            this.numericTextBox_length.ZeroNotAllowed = false;
            manager.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Name = "labelX4";
            this.txt_ZOffset.AllowEmptyText = false;
            this.txt_ZOffset.AllowEqualToMaximumLimit = true;
            this.txt_ZOffset.AllowEqualToMinimumLimit = true;
            this.txt_ZOffset.AllowIntegersOnly = false;
            this.txt_ZOffset.BackColor = SystemColors.Window;
            this.txt_ZOffset.ErrorMessageShowingDelay = 500;
            manager.ApplyResources(this.txt_ZOffset, "txt_ZOffset");
            this.txt_ZOffset.MaximumAllowed = 3.402823E+38f;
            this.txt_ZOffset.MinimumAllowed = -3.402823E+38f;
            this.txt_ZOffset.Name = "txt_ZOffset";
            this.txt_ZOffset.NegativeNotAllowed = false;
            this.txt_ZOffset.ShowErrorMessageAtTextChange = true;
            this.txt_ZOffset.ShowScientificNotations = false;
            this.txt_ZOffset.ShowWatermarkText = true;
            this.txt_ZOffset.TextBoxBackgroundColor = SystemColors.Window;
            this.txt_ZOffset.TextBoxValue = 0f;
            this.txt_ZOffset.TextFormat = "g5";
            this.txt_ZOffset.Tooltip = "";
            this.txt_ZOffset.WatermarkText = "";
            this.txt_ZOffset.ZeroNotAllowed = false;
            this.txt_YOffset.AllowEmptyText = false;
            this.txt_YOffset.AllowEqualToMaximumLimit = true;
            this.txt_YOffset.AllowEqualToMinimumLimit = true;
            this.txt_YOffset.AllowIntegersOnly = false;
            this.txt_YOffset.BackColor = SystemColors.Window;
            this.txt_YOffset.ErrorMessageShowingDelay = 500;
            manager.ApplyResources(this.txt_YOffset, "txt_YOffset");
            this.txt_YOffset.MaximumAllowed = 3.402823E+38f;
            this.txt_YOffset.MinimumAllowed = -3.402823E+38f;
            this.txt_YOffset.Name = "txt_YOffset";
            this.txt_YOffset.NegativeNotAllowed = false;
            this.txt_YOffset.ShowErrorMessageAtTextChange = true;
            this.txt_YOffset.ShowScientificNotations = false;
            this.txt_YOffset.ShowWatermarkText = true;
            this.txt_YOffset.TextBoxBackgroundColor = SystemColors.Window;
            this.txt_YOffset.TextBoxValue = 0f;
            this.txt_YOffset.TextFormat = "g5";
            this.txt_YOffset.Tooltip = "";
            this.txt_YOffset.WatermarkText = "";
            this.txt_YOffset.ZeroNotAllowed = false;
            this.txt_XOffset.AllowEmptyText = false;
            this.txt_XOffset.AllowEqualToMaximumLimit = true;
            this.txt_XOffset.AllowEqualToMinimumLimit = true;
            this.txt_XOffset.AllowIntegersOnly = false;
            this.txt_XOffset.BackColor = SystemColors.Window;
            this.txt_XOffset.ErrorMessageShowingDelay = 500;
            manager.ApplyResources(this.txt_XOffset, "txt_XOffset");
            this.txt_XOffset.MaximumAllowed = 3.402823E+38f;
            this.txt_XOffset.MinimumAllowed = -3.402823E+38f;
            this.txt_XOffset.Name = "txt_XOffset";
            this.txt_XOffset.NegativeNotAllowed = false;
            this.txt_XOffset.ShowErrorMessageAtTextChange = true;
            this.txt_XOffset.ShowScientificNotations = false;
            this.txt_XOffset.ShowWatermarkText = true;
            this.txt_XOffset.TextBoxBackgroundColor = SystemColors.Window;
            this.txt_XOffset.TextBoxValue = 0f;
            this.txt_XOffset.TextFormat = "g5";
            this.txt_XOffset.Tooltip = "";
            this.txt_XOffset.WatermarkText = "";
            this.txt_XOffset.ZeroNotAllowed = false;
            this.buttonX6.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX6.BackColor = Color.Transparent;
            this.buttonX6.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX6.Image = (Image) manager.GetObject("buttonX6.Image");
            manager.ApplyResources(this.buttonX6, "buttonX6");
            this.buttonX6.Name = "buttonX6";
            this.buttonX6.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX6.Click += new EventHandler(this.buttonX6_Click);
            this.buttonX5.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX5.BackColor = Color.Transparent;
            this.buttonX5.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX5.Image = (Image) manager.GetObject("buttonX5.Image");
            manager.ApplyResources(this.buttonX5, "buttonX5");
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX5.Click += new EventHandler(this.buttonX5_Click);
            this.buttonX3.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX3.BackColor = Color.Transparent;
            this.buttonX3.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX3.Image = (Image) manager.GetObject("buttonX3.Image");
            manager.ApplyResources(this.buttonX3, "buttonX3");
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.Click += new EventHandler(this.buttonX3_Click);
            this.buttonX4.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX4.BackColor = Color.Transparent;
            this.buttonX4.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX4.Image = (Image) manager.GetObject("buttonX4.Image");
            manager.ApplyResources(this.buttonX4, "buttonX4");
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX4.Click += new EventHandler(this.buttonX4_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.BackColor = Color.Transparent;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.Image = (Image) manager.GetObject("buttonX2.Image");
            manager.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.BackColor = Color.Transparent;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Image = (Image) manager.GetObject("buttonX1.Image");
            manager.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            manager.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Name = "labelX3";
            manager.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Name = "labelX2";
            manager.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Name = "labelX1";
            this.errorProvider1.ContainerControl = this;
            manager.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX7.Name = "labelX7";
            manager.ApplyResources(this.checkBox_X, "checkBox_X");
            this.checkBox_X.BackColor = Color.Transparent;
            this.checkBox_X.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_X.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox_X.Name = "checkBox_X";
            this.checkBox_X.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_X.CheckedChanged += new EventHandler(this.checkBox_X_CheckedChanged);
            manager.ApplyResources(this.checkBox_Y, "checkBox_Y");
            this.checkBox_Y.BackColor = Color.Transparent;
            this.checkBox_Y.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_Y.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox_Y.Name = "checkBox_Y";
            this.checkBox_Y.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Y.CheckedChanged += new EventHandler(this.checkBox_Y_CheckedChanged);
            manager.ApplyResources(this.checkBox_Z, "checkBox_Z");
            this.checkBox_Z.BackColor = Color.Transparent;
            this.checkBox_Z.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_Z.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox_Z.Name = "checkBox_Z";
            this.checkBox_Z.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Z.CheckedChanged += new EventHandler(this.checkBox_Z_CheckedChanged);
            this.txt_Rotaion.AllowEmptyText = false;
            this.txt_Rotaion.AllowEqualToMaximumLimit = true;
            this.txt_Rotaion.AllowEqualToMinimumLimit = true;
            this.txt_Rotaion.AllowIntegersOnly = false;
            this.txt_Rotaion.BackColor = SystemColors.Window;
            this.txt_Rotaion.ErrorMessageShowingDelay = 500;
            manager.ApplyResources(this.txt_Rotaion, "txt_Rotaion");
            this.txt_Rotaion.MaximumAllowed = 360f;
            this.txt_Rotaion.MinimumAllowed = -360f;
            this.txt_Rotaion.Name = "txt_Rotaion";
            this.txt_Rotaion.NegativeNotAllowed = false;
            this.txt_Rotaion.ShowErrorMessageAtTextChange = true;
            this.txt_Rotaion.ShowScientificNotations = false;
            this.txt_Rotaion.ShowWatermarkText = true;
            this.txt_Rotaion.TextBoxBackgroundColor = SystemColors.Window;
            this.txt_Rotaion.TextBoxValue = 0f;
            this.txt_Rotaion.TextFormat = "g5";
            this.txt_Rotaion.Tooltip = "";
            this.txt_Rotaion.WatermarkText = "";
            this.txt_Rotaion.ZeroNotAllowed = false;
            this.groupPanel3.CanvasColor = SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.buttonX_rotate);
            this.groupPanel3.Controls.Add(this.txt_Rotaion);
            this.groupPanel3.Controls.Add(this.checkBox_Z);
            this.groupPanel3.Controls.Add(this.checkBox_Y);
            this.groupPanel3.Controls.Add(this.checkBox_X);
            this.groupPanel3.Controls.Add(this.labelX7);
            manager.ApplyResources(this.groupPanel3, "groupPanel3");
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = eCornerType.Square;
            manager.ApplyResources(this.checkBox_OnlyModel, "checkBox_OnlyModel");
            this.checkBox_OnlyModel.BackColor = Color.Transparent;
            this.checkBox_OnlyModel.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_OnlyModel.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox_OnlyModel.Name = "checkBox_OnlyModel";
            this.checkBox_OnlyModel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OnlyModel.CheckedChanged += new EventHandler(this.checkBox_OnlyModel_CheckedChanged);
            manager.ApplyResources(this.checkBox_dataChange, "checkBox_dataChange");
            this.checkBox_dataChange.BackColor = Color.Transparent;
            this.checkBox_dataChange.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_dataChange.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox_dataChange.Name = "checkBox_dataChange";
            this.checkBox_dataChange.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_dataChange.CheckedChanged += new EventHandler(this.checkBox_dataChange_CheckedChanged);
            this.groupPanel5.CanvasColor = SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel5.Controls.Add(this.checkBox_dataChange);
            this.groupPanel5.Controls.Add(this.checkBox_OnlyModel);
            manager.ApplyResources(this.groupPanel5, "groupPanel5");
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel5.Style.BackColorGradientAngle = 90;
            this.groupPanel5.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel5.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderBottomWidth = 1;
            this.groupPanel5.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel5.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderLeftWidth = 1;
            this.groupPanel5.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderRightWidth = 1;
            this.groupPanel5.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderTopWidth = 1;
            this.groupPanel5.Style.CornerDiameter = 4;
            this.groupPanel5.Style.CornerType = eCornerType.Rounded;
            this.groupPanel5.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel5.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel5.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel5.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel5.StyleMouseOver.CornerType = eCornerType.Square;
            this.buttonX9.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX9.ColorTable = eButtonColor.OrangeWithBackground;
            manager.ApplyResources(this.buttonX9, "buttonX9");
            this.buttonX9.Name = "buttonX9";
            this.buttonX9.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX9.Click += new EventHandler(this.buttonX9_Click);
            this.buttonX11.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX11.ColorTable = eButtonColor.OrangeWithBackground;
            manager.ApplyResources(this.buttonX11, "buttonX11");
            this.buttonX11.Name = "buttonX11";
            this.buttonX11.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX11.Click += new EventHandler(this.buttonX11_Click);
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel5);
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Controls.Add(this.buttonX11);
            this.panelEx1.Controls.Add(this.groupPanel3);
            manager.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.buttonX_rotate.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_rotate.ColorTable = eButtonColor.OrangeWithBackground;
            manager.ApplyResources(this.buttonX_rotate, "buttonX_rotate");
            this.buttonX_rotate.Name = "buttonX_rotate";
            this.buttonX_rotate.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_rotate.Click += new EventHandler(this.buttonX_rotate_Click);
            base.AcceptButton = this.buttonX9;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelEx1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "_3DTransformation2";
            base.TopMost = true;
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            ((ISupportInitialize) this.errorProvider1).EndInit();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel5.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Writes the new translation into the shape for apply. A null shape leaves nothing
        /// changed.
        /// </summary>
        private void SetModelValue()
        {
            // Clears the selected axis's AngleRel, which the rotate handler may have set, so that
            // only the offset fields are freshly changed for this update.
            if (this.m_currentModelShape != null)
            {
                if (this.checkBox_X.Checked)
                {
                    this.m_currentModelShape.AngleRel.X = 0f;
                }
                else if (this.checkBox_Y.Checked)
                {
                    this.m_currentModelShape.AngleRel.Y = 0f;
                }
                else if (this.checkBox_Z.Checked)
                {
                    this.m_currentModelShape.AngleRel.Z = 0f;
                }
            }
            PointF3D ef = new PointF3D(0f, 0f, 0f);
            // Relative: the new offset is the old offset plus the per-axis gaps, and OffsetRel
            // holds the gaps themselves.
            if (this.checkBox_relatively.Checked)
            {
                if (this.m_currentModelShape != null)
                {
                    ef.X = this.xGap + this.m_currentModelShape.Offset.X;
                    ef.Y = this.yGap + this.m_currentModelShape.Offset.Y;
                    ef.Z = this.zGap + this.m_currentModelShape.Offset.Z;
                    this.m_currentModelShape.OffsetRel.X = this.xGap;
                    this.m_currentModelShape.OffsetRel.Y = this.yGap;
                    this.m_currentModelShape.OffsetRel.Z = this.zGap;
                    this.m_currentModelShape.Offset = ef;
                }
            }
            else if (this.m_currentModelShape != null)
            {
                ef.X = float.Parse(this.txt_XOffset.Text);
                ef.Y = float.Parse(this.txt_YOffset.Text);
                ef.Z = float.Parse(this.txt_ZOffset.Text);
                this.m_currentModelShape.OffsetRel.X = float.Parse(this.txt_XOffset.Text) - this.m_currentModelShape.Offset.X;
                this.m_currentModelShape.OffsetRel.Y = float.Parse(this.txt_YOffset.Text) - this.m_currentModelShape.Offset.Y;
                this.m_currentModelShape.OffsetRel.Z = float.Parse(this.txt_ZOffset.Text) - this.m_currentModelShape.Offset.Z;
                this.m_currentModelShape.Offset = ef;
            }
        }

        /// <summary>
        /// Binds the shape and syncs the dialog to it. Setting an axis radio runs its handler,
        /// which writes RoateType back and fills the rotation box. Any RoateType other than X or Y
        /// selects Z.
        /// </summary>
        public void SetTransFormationValue(LorderiaShape3D _currentModelShape)
        {
            this.m_currentModelShape = _currentModelShape;
            if (this.m_currentModelShape != null)
            {
                if (this.m_currentModelShape.RoateType == AxleType.XAxle)
                {
                    this.checkBox_X.Checked = true;
                }
                else if (this.m_currentModelShape.RoateType == AxleType.YAxle)
                {
                    this.checkBox_Y.Checked = true;
                }
                else
                {
                    this.checkBox_Z.Checked = true;
                }
                // Restores the data-change choice kept in B2dDataChange through the matching
                // radio.
                if (this.B2dDataChange)
                {
                    this.checkBox_dataChange.Checked = true;
                }
                else
                {
                    this.checkBox_OnlyModel.Checked = true;
                }
                this.ShowPos();
                // Dimensions are display-only, formatted with three decimals.
                this.numericTextBox_length.Text = this.m_currentModelShape.model_Length.ToString("F3");
                this.numericTextBox_width.Text = this.m_currentModelShape.model_Width.ToString("F3");
                this.numericTextBox_height.Text = this.m_currentModelShape.model_Height.ToString("F3");
            }
            else
            {
                this.txt_XOffset.Text = "0";
                this.txt_YOffset.Text = "0";
                this.txt_ZOffset.Text = "0";
                this.txt_Rotaion.Text = "0";
                this.numericTextBox_length.Text = "0";
                this.numericTextBox_width.Text = "0";
                this.numericTextBox_height.Text = "0";
            }
        }

        /// <summary>
        /// Refreshes the boxes from the bound shape. Absolute mode shows Offset and the selected
        /// axis's AngleAbs; relative mode resets the totals to 0. Nothing changes while no shape is
        /// bound.
        /// </summary>
        public void ShowPos()
        {
            if (this.m_currentModelShape != null)
            {
                if (this.checkBox_absolute.Checked)
                {
                    this.txt_XOffset.Text = this.m_currentModelShape.Offset.X.ToString();
                    this.txt_YOffset.Text = this.m_currentModelShape.Offset.Y.ToString();
                    this.txt_ZOffset.Text = this.m_currentModelShape.Offset.Z.ToString();
                    if (this.checkBox_X.Checked)
                    {
                        this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.X.ToString();
                    }
                    else if (this.checkBox_Y.Checked)
                    {
                        this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.Y.ToString();
                    }
                    else if (this.checkBox_Z.Checked)
                    {
                        this.txt_Rotaion.Text = this.m_currentModelShape.AngleAbs.Z.ToString();
                    }
                }
                else
                {
                    this.txt_XOffset.Text = "0";
                    this.txt_YOffset.Text = "0";
                    this.txt_ZOffset.Text = "0";
                    this.txt_Rotaion.Text = "0";
                }
            }
        }

        /// <summary>
        /// True selects the absolute layout, with only the apply button shown. False selects the
        /// relative layout: the six step buttons, labelX8 and the gap box are shown, and apply is
        /// hidden.
        /// </summary>
        private void updateUi(bool bHide)
        {
            if (bHide)
            {
                this.buttonX1.Visible = false;
                this.buttonX2.Visible = false;
                this.buttonX3.Visible = false;
                this.buttonX4.Visible = false;
                this.buttonX5.Visible = false;
                this.buttonX6.Visible = false;
                this.labelX8.Visible = false;
                this.numeric_Gap.Visible = false;
                this.buttonX9.Visible = true;
            }
            else
            {
                this.buttonX1.Visible = true;
                this.buttonX2.Visible = true;
                this.buttonX3.Visible = true;
                this.buttonX4.Visible = true;
                this.buttonX5.Visible = true;
                this.buttonX6.Visible = true;
                this.labelX8.Visible = true;
                this.numeric_Gap.Visible = true;
                this.buttonX9.Visible = false;
            }
        }

        /// <summary>
        /// Unlike SetTransFormationValue, the setter only swaps the reference and leaves the boxes
        /// and radios as they were.
        /// </summary>
        public LorderiaShape3D CurrentModelShape
        {
            get
            {
                return this.m_currentModelShape;
            }
            set
            {
                this.m_currentModelShape = value;
            }
        }

        /// <summary>
        /// Keeps stepGap in step with the gap box, so display bumps use the current gap.
        /// </summary>
        private void numeric_Gap_TextChanged(object sender, EventArgs e)
        {
            this.stepGap = this.numeric_Gap.TextBoxValue;
        }
    }
}
