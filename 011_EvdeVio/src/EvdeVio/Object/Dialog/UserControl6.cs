/*
 * A Windows Forms control for editing the settings of a polar array, which copies one source
 * around a center point. All instances share the static m_stPolarArrayData. Set_Init_Value is the
 * entry point: it loads the caller's data, fills the boxes, sets the rotate and delete flags, and
 * turns on the reference-point radio buttons. From then on, editing the center or choosing one of
 * nine reference points recomputes the radius and the start angle. These are the distance and
 * direction from the array center to Source_Center. Count, spacing and total angle stay linked,
 * with one box disabled and computed from the other two. GetPolarArrayData reads the boxes back
 * into the shared data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using NumericTextBox;

namespace EvdeVio.Object.Dialog
{
    public class UserControl6 : UserControl
    {
        /// <summary>
        /// Static, so every instance of this control reads and writes the same data; the handlers
        /// below update it as the user edits.
        /// </summary>
        public static _stPolarArrayData m_stPolarArrayData;

        private LabelX labelX1;

        private LabelX labelX2;

        private LabelX labelX3;

        private LabelX labelX4;

        private LabelX labelX5;

        private LabelX labelX6;

        private LabelX labelX7;

        private LabelX labelX8;

        private ButtonX buttonX1;

        private ButtonX buttonX2;

        private ButtonX buttonX3;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

        private CheckBoxX checkBoxX11;

        private CheckBoxX checkBoxX8;

        private CheckBoxX checkBoxX5;

        private CheckBoxX checkBoxX10;

        private CheckBoxX checkBoxX9;

        private CheckBoxX checkBoxX7;

        private CheckBoxX checkBoxX6;

        private CheckBoxX checkBoxX4;

        private CheckBoxX checkBoxX3;

        private CheckBoxX checkBox_Rotate;

        public CheckBoxX checkBox_Delete;

        private ErrorProvider errorProvider1;

        private NumericTextBox.NumericTextBox textBox_pArrayRadius;

        private NumericTextBox.NumericTextBox textBox_pArrayStartAngle;

        private NumericTextBox.NumericTextBox textBox_pArrayTotalAngle;

        private NumericTextBox.NumericTextBox textBox_pArraySpace;

        private NumericTextBox.NumericTextBox textBox_pArrayNum;

        private NumericTextBox.NumericTextBox textBox_pArrayCenterY;

        private NumericTextBox.NumericTextBox textBox_pArrayCenterX;

        /// <summary>
        /// The reference point on the source, taken from the bounds in m_stPolarArrayData;
        /// Calculate_Radius and Calculate_Relative_Angle measure from the array center to this
        /// point.
        /// </summary>
        public double Source_Center_x;

        public double Source_Center_y;

        public bool IsError;

        /// <summary>
        /// Stays false until Set_Init_Value finishes, so checkBoxX7's handler skips its recompute
        /// while the control is first loaded.
        /// </summary>
        private bool Init_Sta;

        private IContainer components;

        public UserControl6()
        {
            Source_Center_x = 0.0;
            Source_Center_y = 0.0;
            IsError = false;
            Init_Sta = false;
            InitializeComponent();
        }

        /// <summary>
        /// Reads the seven edited values from the boxes into the shared data. The bounds, the
        /// center mode and both flags keep whatever the handlers last set. The count is rounded by
        /// Convert.ToInt32, so 7.5 becomes 8 and 6.5 becomes 6.
        /// </summary>
        public _stPolarArrayData GetPolarArrayData()
        {
            m_stPolarArrayData._fPolarArrayCenterX = textBox_pArrayCenterX.TextBoxValue;
            m_stPolarArrayData._fPolarArrayCenterY = textBox_pArrayCenterY.TextBoxValue;
            m_stPolarArrayData._fPolarArraySpace = textBox_pArraySpace.TextBoxValue;
            m_stPolarArrayData._fPolarArrayTotalAngle = textBox_pArrayTotalAngle.TextBoxValue;
            m_stPolarArrayData._fPolarArrayStartAngle = textBox_pArrayStartAngle.TextBoxValue;
            m_stPolarArrayData._fPolarArrayRadius = textBox_pArrayRadius.TextBoxValue;
            m_stPolarArrayData._nPolarArrayNum = Convert.ToInt32(textBox_pArrayNum.TextBoxValue);
            return m_stPolarArrayData;
        }

        /// <summary>
        /// Must be called before editing. It copies every field of the input, then fills the boxes
        /// and locks the start angle, the radius and the count, which is the same state
        /// buttonX1_Click leaves.
        /// </summary>
        public void Set_Init_Value(_stPolarArrayData Polar_Array_Data)
        {
            // This runs while Init_Sta is still false, so checkBoxX7's CheckedChanged handler does
            // nothing yet and cannot recompute from data that has not been copied.
            checkBoxX7.Checked = true;
            m_stPolarArrayData._fPolarArrayCenterX = Polar_Array_Data._fPolarArrayCenterX;
            m_stPolarArrayData._fPolarArrayCenterY = Polar_Array_Data._fPolarArrayCenterY;
            m_stPolarArrayData._fPolarArraySpace = Polar_Array_Data._fPolarArraySpace;
            m_stPolarArrayData._fPolarArrayTotalAngle = Polar_Array_Data._fPolarArrayTotalAngle;
            m_stPolarArrayData._fPolarArrayStartAngle = Polar_Array_Data._fPolarArrayStartAngle;
            m_stPolarArrayData._fPolarArrayRadius = Polar_Array_Data._fPolarArrayRadius;
            m_stPolarArrayData._nPolarArrayNum = Polar_Array_Data._nPolarArrayNum;
            m_stPolarArrayData._fPolarArrayLeft = Polar_Array_Data._fPolarArrayLeft;
            m_stPolarArrayData._fPolarArrayRight = Polar_Array_Data._fPolarArrayRight;
            m_stPolarArrayData._fPolarArrayTop = Polar_Array_Data._fPolarArrayTop;
            m_stPolarArrayData._fPolarArrayBottom = Polar_Array_Data._fPolarArrayBottom;
            m_stPolarArrayData._nRotateCenterMode = Polar_Array_Data._nRotateCenterMode;
            // The reference point starts equal to the array center, so any radius computed before
            // a reference button is chosen is 0.
            Source_Center_x = m_stPolarArrayData._fPolarArrayCenterX;
            Source_Center_y = m_stPolarArrayData._fPolarArrayCenterY;
            // Both flags are forced to true to match checkBox_Delete and checkBox_Rotate, which
            // the designer creates already checked.
            m_stPolarArrayData._bDelete_Source_Enable = true;
            m_stPolarArrayData._bRotate_Enable = true;
            textBox_pArrayCenterX.TextBoxValue = m_stPolarArrayData._fPolarArrayCenterX;
            textBox_pArrayCenterY.TextBoxValue = m_stPolarArrayData._fPolarArrayCenterY;
            textBox_pArraySpace.TextBoxValue = m_stPolarArrayData._fPolarArraySpace;
            textBox_pArrayTotalAngle.TextBoxValue = m_stPolarArrayData._fPolarArrayTotalAngle;
            textBox_pArrayStartAngle.TextBoxValue = m_stPolarArrayData._fPolarArrayStartAngle;
            textBox_pArrayRadius.TextBoxValue = m_stPolarArrayData._fPolarArrayRadius;
            textBox_pArrayNum.TextBoxValue = m_stPolarArrayData._nPolarArrayNum;
            textBox_pArrayStartAngle.Enabled = false;
            textBox_pArrayRadius.Enabled = false;
            textBox_pArrayNum.Enabled = false;
            buttonX1.Enabled = false;
            // From here on, checkBoxX7 recomputes like the other eight reference buttons.
            Init_Sta = true;
        }

        /// <summary>
        /// Moving the center changes its offset from the reference point, so the radius and the
        /// start angle are recomputed and shown. The start angle is written only to its box, not to
        /// the shared data.
        /// </summary>
        private void textBox_pArrayCenterX_TextChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._fPolarArrayCenterX = textBox_pArrayCenterX.TextBoxValue;
            m_stPolarArrayData._fPolarArrayRadius = (float) Calculate_Radius();
            textBox_pArrayStartAngle.TextBoxValue = (float) Calculate_Relative_Angle();
            textBox_pArrayRadius.TextBoxValue = m_stPolarArrayData._fPolarArrayRadius;
        }

        /// <summary>
        /// Same as for the X center. For example, center (0,0) and reference (10,10) give a radius
        /// of 14.14 and a start angle of 45.
        /// </summary>
        private void textBox_pArrayCenterY_TextChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._fPolarArrayCenterY = textBox_pArrayCenterY.TextBoxValue;
            m_stPolarArrayData._fPolarArrayRadius = (float) Calculate_Radius();
            textBox_pArrayStartAngle.TextBoxValue = (float) Calculate_Relative_Angle();
            textBox_pArrayRadius.TextBoxValue = m_stPolarArrayData._fPolarArrayRadius;
        }

        /// <summary>
        /// Recomputes whichever of spacing or total angle is disabled. With a total of 360 and a
        /// count of 8, the spacing becomes 45. With a spacing of 30 and a count of 12, the total
        /// becomes 360. A count of 0 is not guarded, and a float divided by 0 gives infinity rather
        /// than throwing.
        /// </summary>
        private void textBox_pArrayNum_TextChanged(object sender, EventArgs e)
        {
            int count = Convert.ToInt32(textBox_pArrayNum.TextBoxValue);
            if (!textBox_pArraySpace.Enabled)
            {
                float totalAngle = textBox_pArrayTotalAngle.TextBoxValue;
                textBox_pArraySpace.TextBoxValue = totalAngle / count;
            }
            else if (!textBox_pArrayTotalAngle.Enabled)
            {
                float spacing = textBox_pArraySpace.TextBoxValue;
                textBox_pArrayTotalAngle.TextBoxValue = spacing * count;
            }
        }

        /// <summary>
        /// When the count is locked, count = total / spacing. A zero spacing returns early to avoid
        /// dividing by it, and any ratio below 0.5 is written as 0.5. For example, 360 / 45 gives
        /// 8, and 10 / 30 gives 0.5.
        /// </summary>
        private void textBox_pArraySpace_TextChanged(object sender, EventArgs e)
        {
            float spacing = textBox_pArraySpace.TextBoxValue;
            if (!textBox_pArrayNum.Enabled)
            {
                float totalAngle = textBox_pArrayTotalAngle.TextBoxValue;
                if (spacing == 0f)
                    return;
                if (totalAngle / spacing < 0.5)
                    textBox_pArrayNum.TextBoxValue = 0.5f;
                else
                    textBox_pArrayNum.TextBoxValue = totalAngle / spacing;
            }
            else if (!textBox_pArrayTotalAngle.Enabled)
            {
                // When the total is locked, it is spacing times the count, read here as a float
                // with no rounding.
                float count = textBox_pArrayNum.TextBoxValue;
                textBox_pArrayTotalAngle.TextBoxValue = spacing * count;
            }
        }

        /// <summary>
        /// Recomputes spacing when spacing is locked, otherwise recomputes the count when the count
        /// is locked. The count is read up front because the spacing branch needs it, and the zero
        /// check on spacing keeps the count branch from dividing by zero.
        /// </summary>
        private void textBox_pArrayTotalAngle_TextChanged(object sender, EventArgs e)
        {
            float totalAngle = textBox_pArrayTotalAngle.TextBoxValue;
            float spacing = textBox_pArraySpace.TextBoxValue;
            int count = Convert.ToInt32(textBox_pArrayNum.TextBoxValue);
            if (!textBox_pArraySpace.Enabled)
                textBox_pArraySpace.TextBoxValue = totalAngle / count;
            else if (!textBox_pArrayNum.Enabled && spacing != 0f)
            {
                if (totalAngle / spacing < 0.5)
                    textBox_pArrayNum.TextBoxValue = 0.5f;
                else
                    textBox_pArrayNum.TextBoxValue = totalAngle / spacing;
            }
        }

        /// <summary>
        /// Returns the direction from the array center to the reference point, in degrees from -180
        /// to 180. Atan2 takes y first, and the result in radians is scaled by 180/π.
        /// </summary>
        private double Calculate_Relative_Angle()
        {
            double dy = Source_Center_y - m_stPolarArrayData._fPolarArrayCenterY;
            double dx = Source_Center_x - m_stPolarArrayData._fPolarArrayCenterX;
            return Math.Atan2(dy, dx) / Math.PI * 180.0;
        }

        /// <summary>
        /// Returns the straight-line distance between the array center and the reference point.
        /// </summary>
        private double Calculate_Radius()
        {
            return Math.Sqrt((m_stPolarArrayData._fPolarArrayCenterY - Source_Center_y) *
                             (m_stPolarArrayData._fPolarArrayCenterY - Source_Center_y) +
                             (m_stPolarArrayData._fPolarArrayCenterX - Source_Center_x) *
                             (m_stPolarArrayData._fPolarArrayCenterX - Source_Center_x));
        }

        /// <summary>
        /// Called after a reference button is chosen. It writes both values as text with two
        /// decimals, and the radius is also stored in the shared data.
        /// </summary>
        private void Display_Radius_StartAngle()
        {
            m_stPolarArrayData._fPolarArrayRadius = (float) Calculate_Radius();
            textBox_pArrayRadius.Text = m_stPolarArrayData._fPolarArrayRadius.ToString("F2");
            textBox_pArrayStartAngle.Text = Calculate_Relative_Angle().ToString("F2");
        }

        /// <summary>
        /// Maps modes 1 to 9 onto a three-by-three grid of the source bounds: 1 to 3 use Top, 4 to
        /// 6 use the vertical middle and 7 to 9 use Bottom, going Left, middle, Right in each row.
        /// With Left 0, Right 20, Top 10 and Bottom 0, mode 5 gives (10, 5). Any other mode leaves
        /// the reference point unchanged.
        /// </summary>
        private void Change_Center_Point(int mode)
        {
            switch (mode)
            {
                case 1:
                    Source_Center_x = m_stPolarArrayData._fPolarArrayLeft;
                    Source_Center_y = m_stPolarArrayData._fPolarArrayTop;
                    break;
                case 2:
                    Source_Center_x =
                        (m_stPolarArrayData._fPolarArrayLeft + m_stPolarArrayData._fPolarArrayRight) / 2f;
                    Source_Center_y = m_stPolarArrayData._fPolarArrayTop;
                    break;
                case 3:
                    Source_Center_x = m_stPolarArrayData._fPolarArrayRight;
                    Source_Center_y = m_stPolarArrayData._fPolarArrayTop;
                    break;
                case 4:
                    Source_Center_x = m_stPolarArrayData._fPolarArrayLeft;
                    Source_Center_y =
                        (m_stPolarArrayData._fPolarArrayTop + m_stPolarArrayData._fPolarArrayBottom) / 2f;
                    break;
                case 5:
                    Source_Center_x =
                        (m_stPolarArrayData._fPolarArrayLeft + m_stPolarArrayData._fPolarArrayRight) / 2f;
                    Source_Center_y =
                        (m_stPolarArrayData._fPolarArrayTop + m_stPolarArrayData._fPolarArrayBottom) / 2f;
                    break;
                case 6:
                    Source_Center_x = m_stPolarArrayData._fPolarArrayRight;
                    Source_Center_y =
                        (m_stPolarArrayData._fPolarArrayTop + m_stPolarArrayData._fPolarArrayBottom) / 2f;
                    break;
                case 7:
                    Source_Center_x = m_stPolarArrayData._fPolarArrayLeft;
                    Source_Center_y = m_stPolarArrayData._fPolarArrayBottom;
                    break;
                case 8:
                    Source_Center_x =
                        (m_stPolarArrayData._fPolarArrayLeft + m_stPolarArrayData._fPolarArrayRight) / 2f;
                    Source_Center_y = m_stPolarArrayData._fPolarArrayBottom;
                    break;
                case 9:
                    Source_Center_x = m_stPolarArrayData._fPolarArrayRight;
                    Source_Center_y = m_stPolarArrayData._fPolarArrayBottom;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Each of these nine handlers stores its mode, moves the reference point and refreshes the
        /// radius and the start angle; only checkBoxX7 waits for Init_Sta.
        /// </summary>
        private void checkBoxX3_CheckedChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._nRotateCenterMode = 1;
            Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
            Display_Radius_StartAngle();
        }

        private void checkBoxX4_CheckedChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._nRotateCenterMode = 2;
            Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
            Display_Radius_StartAngle();
        }

        private void checkBoxX5_CheckedChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._nRotateCenterMode = 3;
            Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
            Display_Radius_StartAngle();
        }

        private void checkBoxX6_CheckedChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._nRotateCenterMode = 4;
            Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
            Display_Radius_StartAngle();
        }

        private void checkBoxX7_CheckedChanged(object sender, EventArgs e)
        {
            if (Init_Sta)
            {
                m_stPolarArrayData._nRotateCenterMode = 5;
                Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
                Display_Radius_StartAngle();
            }
        }

        private void checkBoxX8_CheckedChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._nRotateCenterMode = 6;
            Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
            Display_Radius_StartAngle();
        }

        private void checkBoxX9_CheckedChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._nRotateCenterMode = 7;
            Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
            Display_Radius_StartAngle();
        }

        private void checkBoxX10_CheckedChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._nRotateCenterMode = 8;
            Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
            Display_Radius_StartAngle();
        }

        private void checkBoxX11_CheckedChanged(object sender, EventArgs e)
        {
            m_stPolarArrayData._nRotateCenterMode = 9;
            Change_Center_Point(m_stPolarArrayData._nRotateCenterMode);
            Display_Radius_StartAngle();
        }

        /// <summary>
        /// Mirrors the checkbox into the shared rotate flag on every change.
        /// </summary>
        private void checkBox_Rotate_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBox_Rotate.Checked)
                m_stPolarArrayData._bRotate_Enable = false;
            else
                m_stPolarArrayData._bRotate_Enable = true;
        }

        /// <summary>
        /// Mirrors the checkbox into the shared delete-source flag on every change.
        /// </summary>
        private void checkBox_Delete_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBox_Delete.Checked)
                m_stPolarArrayData._bDelete_Source_Enable = false;
            else
                m_stPolarArrayData._bDelete_Source_Enable = true;
        }

        /// <summary>
        /// The three buttons each lock one of count, spacing and total angle and unlock the other
        /// two. Each also disables its own button, so after any click exactly one of the three
        /// boxes is computed. This one locks the count.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            textBox_pArrayNum.Enabled = false;
            buttonX1.Enabled = false;
            textBox_pArraySpace.Enabled = true;
            buttonX2.Enabled = true;
            textBox_pArrayTotalAngle.Enabled = true;
            buttonX3.Enabled = true;
        }

        /// <summary>
        /// Locks the spacing so that edits to the count or the total recompute it.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            textBox_pArrayNum.Enabled = true;
            buttonX1.Enabled = true;
            textBox_pArraySpace.Enabled = false;
            buttonX2.Enabled = false;
            textBox_pArrayTotalAngle.Enabled = true;
            buttonX3.Enabled = true;
        }

        /// <summary>
        /// Locks the total angle so that edits to the count or the spacing recompute it.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            textBox_pArrayNum.Enabled = true;
            buttonX1.Enabled = true;
            textBox_pArraySpace.Enabled = true;
            buttonX2.Enabled = true;
            textBox_pArrayTotalAngle.Enabled = false;
            buttonX3.Enabled = false;
        }

        /// <summary>
        /// Returns true if any direct child that is a TextBoxX has a non-empty ErrorProvider
        /// message. Controls nested inside groupPanel1 are not visited.
        /// </summary>
        public bool IsTextempty()
        {
            bool result = false;
            foreach (Control control in Controls)
            {
                if (control is TextBoxX)
                {
                    if (errorProvider1.GetError(control) != "")
                        result = true;
                }
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer limits: spacing and total angle run from 0 to 360, the total starts at
        /// 360 and rejects zero, and the count accepts only non-negative integers. The start angle
        /// and radius boxes have no TextChanged handler, so typing into them updates nothing else.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(UserControl6));
            labelX1 = new LabelX();
            labelX2 = new LabelX();
            labelX3 = new LabelX();
            labelX4 = new LabelX();
            labelX5 = new LabelX();
            labelX6 = new LabelX();
            labelX7 = new LabelX();
            labelX8 = new LabelX();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            checkBoxX11 = new CheckBoxX();
            checkBoxX8 = new CheckBoxX();
            checkBoxX5 = new CheckBoxX();
            checkBoxX10 = new CheckBoxX();
            checkBoxX9 = new CheckBoxX();
            checkBoxX7 = new CheckBoxX();
            checkBoxX6 = new CheckBoxX();
            checkBoxX4 = new CheckBoxX();
            checkBoxX3 = new CheckBoxX();
            checkBox_Delete = new CheckBoxX();
            checkBox_Rotate = new CheckBoxX();
            errorProvider1 = new ErrorProvider(components);
            buttonX3 = new ButtonX();
            buttonX1 = new ButtonX();
            buttonX2 = new ButtonX();
            textBox_pArrayCenterX = new NumericTextBox.NumericTextBox();
            textBox_pArrayCenterY = new NumericTextBox.NumericTextBox();
            textBox_pArrayNum = new NumericTextBox.NumericTextBox();
            textBox_pArraySpace = new NumericTextBox.NumericTextBox();
            textBox_pArrayTotalAngle = new NumericTextBox.NumericTextBox();
            textBox_pArrayStartAngle = new NumericTextBox.NumericTextBox();
            textBox_pArrayRadius = new NumericTextBox.NumericTextBox();
            groupPanel1.SuspendLayout();
            ((ISupportInitialize) errorProvider1).BeginInit();
            SuspendLayout();
            componentResourceManager.ApplyResources(labelX1, "labelX1");
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Name = "labelX1";
            componentResourceManager.ApplyResources(labelX2, "labelX2");
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Name = "labelX2";
            componentResourceManager.ApplyResources(labelX3, "labelX3");
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.Name = "labelX3";
            componentResourceManager.ApplyResources(labelX4, "labelX4");
            labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX4.Name = "labelX4";
            componentResourceManager.ApplyResources(labelX5, "labelX5");
            labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX5.Name = "labelX5";
            componentResourceManager.ApplyResources(labelX6, "labelX6");
            labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX6.Name = "labelX6";
            componentResourceManager.ApplyResources(labelX7, "labelX7");
            labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX7.Name = "labelX7";
            componentResourceManager.ApplyResources(labelX8, "labelX8");
            labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX8.Name = "labelX8";
            groupPanel1.CanvasColor = SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(checkBoxX11);
            groupPanel1.Controls.Add(checkBoxX8);
            groupPanel1.Controls.Add(checkBoxX5);
            groupPanel1.Controls.Add(checkBoxX10);
            groupPanel1.Controls.Add(checkBoxX9);
            groupPanel1.Controls.Add(checkBoxX7);
            groupPanel1.Controls.Add(checkBoxX6);
            groupPanel1.Controls.Add(checkBoxX4);
            groupPanel1.Controls.Add(checkBoxX3);
            componentResourceManager.ApplyResources(groupPanel1, "groupPanel1");
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX11.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX11, "checkBoxX11");
            checkBoxX11.Name = "checkBoxX11";
            checkBoxX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX11.CheckedChanged += new EventHandler(checkBoxX11_CheckedChanged);
            checkBoxX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX8.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX8, "checkBoxX8");
            checkBoxX8.Name = "checkBoxX8";
            checkBoxX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX8.CheckedChanged += new EventHandler(checkBoxX8_CheckedChanged);
            checkBoxX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX5.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX5, "checkBoxX5");
            checkBoxX5.Name = "checkBoxX5";
            checkBoxX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX5.CheckedChanged += new EventHandler(checkBoxX5_CheckedChanged);
            checkBoxX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX10.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX10, "checkBoxX10");
            checkBoxX10.Name = "checkBoxX10";
            checkBoxX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX10.CheckedChanged += new EventHandler(checkBoxX10_CheckedChanged);
            checkBoxX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX9.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX9, "checkBoxX9");
            checkBoxX9.Name = "checkBoxX9";
            checkBoxX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX9.CheckedChanged += new EventHandler(checkBoxX9_CheckedChanged);
            checkBoxX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX7.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX7, "checkBoxX7");
            checkBoxX7.Name = "checkBoxX7";
            checkBoxX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX7.CheckedChanged += new EventHandler(checkBoxX7_CheckedChanged);
            checkBoxX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX6.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX6, "checkBoxX6");
            checkBoxX6.Name = "checkBoxX6";
            checkBoxX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX6.CheckedChanged += new EventHandler(checkBoxX6_CheckedChanged);
            checkBoxX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX4, "checkBoxX4");
            checkBoxX4.Name = "checkBoxX4";
            checkBoxX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX4.CheckedChanged += new EventHandler(checkBoxX4_CheckedChanged);
            checkBoxX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            componentResourceManager.ApplyResources(checkBoxX3, "checkBoxX3");
            checkBoxX3.Name = "checkBoxX3";
            checkBoxX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX3.CheckedChanged += new EventHandler(checkBoxX3_CheckedChanged);
            componentResourceManager.ApplyResources(checkBox_Delete, "checkBox_Delete");
            checkBox_Delete.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_Delete.Checked = true;
            checkBox_Delete.CheckState = CheckState.Checked;
            checkBox_Delete.CheckValue = "Y";
            checkBox_Delete.Name = "checkBox_Delete";
            checkBox_Delete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBox_Delete.CheckedChanged += new EventHandler(checkBox_Delete_CheckedChanged);
            componentResourceManager.ApplyResources(checkBox_Rotate, "checkBox_Rotate");
            checkBox_Rotate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_Rotate.Checked = true;
            checkBox_Rotate.CheckState = CheckState.Checked;
            checkBox_Rotate.CheckValue = "Y";
            checkBox_Rotate.Name = "checkBox_Rotate";
            checkBox_Rotate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBox_Rotate.CheckedChanged += new EventHandler(checkBox_Rotate_CheckedChanged);
            errorProvider1.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
            errorProvider1.ContainerControl = this;
            buttonX3.AccessibleRole = AccessibleRole.PushButton;
            buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonX3.DisabledImage = (Image) componentResourceManager.GetObject("buttonX3.DisabledImage");
            buttonX3.Image = (Image) componentResourceManager.GetObject("buttonX3.Image");
            componentResourceManager.ApplyResources(buttonX3, "buttonX3");
            buttonX3.Name = "buttonX3";
            buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonX3.Click += new EventHandler(buttonX3_Click);
            buttonX1.AccessibleRole = AccessibleRole.PushButton;
            buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonX1.DisabledImage = (Image) componentResourceManager.GetObject("buttonX1.DisabledImage");
            buttonX1.Image = (Image) componentResourceManager.GetObject("buttonX1.Image");
            componentResourceManager.ApplyResources(buttonX1, "buttonX1");
            buttonX1.Name = "buttonX1";
            buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonX1.Click += new EventHandler(buttonX1_Click);
            buttonX2.AccessibleRole = AccessibleRole.PushButton;
            buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonX2.DisabledImage = (Image) componentResourceManager.GetObject("buttonX2.DisabledImage");
            buttonX2.Image = (Image) componentResourceManager.GetObject("buttonX2.Image");
            componentResourceManager.ApplyResources(buttonX2, "buttonX2");
            buttonX2.Name = "buttonX2";
            buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonX2.Click += new EventHandler(buttonX2_Click);
            textBox_pArrayCenterX.AllowEmptyText = false;
            textBox_pArrayCenterX.AllowEqualToMaximumLimit = true;
            textBox_pArrayCenterX.AllowEqualToMinimumLimit = true;
            textBox_pArrayCenterX.AllowIntegersOnly = false;
            textBox_pArrayCenterX.BackColor = SystemColors.Window;
            textBox_pArrayCenterX.ErrorMessageShowingDelay = 500;
            componentResourceManager.ApplyResources(textBox_pArrayCenterX, "textBox_pArrayCenterX");
            textBox_pArrayCenterX.MaximumAllowed = 3.4028E+38f;
            textBox_pArrayCenterX.MinimumAllowed = -3.4028E+38f;
            textBox_pArrayCenterX.Name = "textBox_pArrayCenterX";
            textBox_pArrayCenterX.NegativeNotAllowed = false;
            textBox_pArrayCenterX.ShowErrorMessageAtTextChange = true;
            textBox_pArrayCenterX.ShowScientificNotations = false;
            textBox_pArrayCenterX.ShowWatermarkText = true;
            textBox_pArrayCenterX.TextBoxBackgroundColor = SystemColors.Window;
            textBox_pArrayCenterX.TextBoxValue = 0f;
            textBox_pArrayCenterX.TextFormat = "g5";
            textBox_pArrayCenterX.Tooltip = "";
            textBox_pArrayCenterX.WatermarkText = "";
            textBox_pArrayCenterX.ZeroNotAllowed = false;
            textBox_pArrayCenterX.TextChanged += new EventHandler(textBox_pArrayCenterX_TextChanged);
            textBox_pArrayCenterY.AllowEmptyText = false;
            textBox_pArrayCenterY.AllowEqualToMaximumLimit = true;
            textBox_pArrayCenterY.AllowEqualToMinimumLimit = true;
            textBox_pArrayCenterY.AllowIntegersOnly = false;
            textBox_pArrayCenterY.BackColor = SystemColors.Window;
            textBox_pArrayCenterY.ErrorMessageShowingDelay = 500;
            componentResourceManager.ApplyResources(textBox_pArrayCenterY, "textBox_pArrayCenterY");
            textBox_pArrayCenterY.MaximumAllowed = 3.4028E+38f;
            textBox_pArrayCenterY.MinimumAllowed = -3.4028E+38f;
            textBox_pArrayCenterY.Name = "textBox_pArrayCenterY";
            textBox_pArrayCenterY.NegativeNotAllowed = false;
            textBox_pArrayCenterY.ShowErrorMessageAtTextChange = true;
            textBox_pArrayCenterY.ShowScientificNotations = false;
            textBox_pArrayCenterY.ShowWatermarkText = true;
            textBox_pArrayCenterY.TextBoxBackgroundColor = SystemColors.Window;
            textBox_pArrayCenterY.TextBoxValue = 0f;
            textBox_pArrayCenterY.TextFormat = "g5";
            textBox_pArrayCenterY.Tooltip = "";
            textBox_pArrayCenterY.WatermarkText = "";
            textBox_pArrayCenterY.ZeroNotAllowed = false;
            textBox_pArrayCenterY.TextChanged += new EventHandler(textBox_pArrayCenterY_TextChanged);
            textBox_pArrayNum.AllowEmptyText = false;
            textBox_pArrayNum.AllowEqualToMaximumLimit = true;
            textBox_pArrayNum.AllowEqualToMinimumLimit = true;
            textBox_pArrayNum.AllowIntegersOnly = true;
            textBox_pArrayNum.BackColor = SystemColors.Window;
            textBox_pArrayNum.ErrorMessageShowingDelay = 500;
            componentResourceManager.ApplyResources(textBox_pArrayNum, "textBox_pArrayNum");
            textBox_pArrayNum.MaximumAllowed = 3.4028E+38f;
            textBox_pArrayNum.MinimumAllowed = 0f;
            textBox_pArrayNum.Name = "textBox_pArrayNum";
            textBox_pArrayNum.NegativeNotAllowed = true;
            textBox_pArrayNum.ShowErrorMessageAtTextChange = true;
            textBox_pArrayNum.ShowScientificNotations = false;
            textBox_pArrayNum.ShowWatermarkText = true;
            textBox_pArrayNum.TextBoxBackgroundColor = SystemColors.Window;
            textBox_pArrayNum.TextBoxValue = 0f;
            textBox_pArrayNum.TextFormat = "g5";
            textBox_pArrayNum.Tooltip = "";
            textBox_pArrayNum.WatermarkText = "";
            textBox_pArrayNum.ZeroNotAllowed = false;
            textBox_pArrayNum.TextChanged += new EventHandler(textBox_pArrayNum_TextChanged);
            textBox_pArraySpace.AllowEmptyText = false;
            textBox_pArraySpace.AllowEqualToMaximumLimit = true;
            textBox_pArraySpace.AllowEqualToMinimumLimit = true;
            textBox_pArraySpace.AllowIntegersOnly = false;
            textBox_pArraySpace.BackColor = SystemColors.Window;
            textBox_pArraySpace.ErrorMessageShowingDelay = 500;
            componentResourceManager.ApplyResources(textBox_pArraySpace, "textBox_pArraySpace");
            textBox_pArraySpace.MaximumAllowed = 360f;
            textBox_pArraySpace.MinimumAllowed = 0f;
            textBox_pArraySpace.Name = "textBox_pArraySpace";
            textBox_pArraySpace.NegativeNotAllowed = true;
            textBox_pArraySpace.ShowErrorMessageAtTextChange = true;
            textBox_pArraySpace.ShowScientificNotations = false;
            textBox_pArraySpace.ShowWatermarkText = true;
            textBox_pArraySpace.TextBoxBackgroundColor = SystemColors.Window;
            textBox_pArraySpace.TextBoxValue = 0f;
            textBox_pArraySpace.TextFormat = "g5";
            textBox_pArraySpace.Tooltip = "";
            textBox_pArraySpace.WatermarkText = "";
            textBox_pArraySpace.ZeroNotAllowed = false;
            textBox_pArraySpace.TextChanged += new EventHandler(textBox_pArraySpace_TextChanged);
            textBox_pArrayTotalAngle.AllowEmptyText = false;
            textBox_pArrayTotalAngle.AllowEqualToMaximumLimit = true;
            textBox_pArrayTotalAngle.AllowEqualToMinimumLimit = true;
            textBox_pArrayTotalAngle.AllowIntegersOnly = false;
            textBox_pArrayTotalAngle.BackColor = SystemColors.Window;
            textBox_pArrayTotalAngle.ErrorMessageShowingDelay = 500;
            componentResourceManager.ApplyResources(textBox_pArrayTotalAngle, "textBox_pArrayTotalAngle");
            textBox_pArrayTotalAngle.MaximumAllowed = 360f;
            textBox_pArrayTotalAngle.MinimumAllowed = 0f;
            textBox_pArrayTotalAngle.Name = "textBox_pArrayTotalAngle";
            textBox_pArrayTotalAngle.NegativeNotAllowed = true;
            textBox_pArrayTotalAngle.ShowErrorMessageAtTextChange = true;
            textBox_pArrayTotalAngle.ShowScientificNotations = false;
            textBox_pArrayTotalAngle.ShowWatermarkText = true;
            textBox_pArrayTotalAngle.TextBoxBackgroundColor = SystemColors.Window;
            textBox_pArrayTotalAngle.TextBoxValue = 360f;
            textBox_pArrayTotalAngle.TextFormat = "g5";
            textBox_pArrayTotalAngle.Tooltip = "";
            textBox_pArrayTotalAngle.WatermarkText = "";
            textBox_pArrayTotalAngle.ZeroNotAllowed = true;
            textBox_pArrayTotalAngle.TextChanged += new EventHandler(textBox_pArrayTotalAngle_TextChanged);
            textBox_pArrayStartAngle.AllowEmptyText = false;
            textBox_pArrayStartAngle.AllowEqualToMaximumLimit = true;
            textBox_pArrayStartAngle.AllowEqualToMinimumLimit = true;
            textBox_pArrayStartAngle.AllowIntegersOnly = false;
            textBox_pArrayStartAngle.BackColor = SystemColors.Window;
            textBox_pArrayStartAngle.ErrorMessageShowingDelay = 500;
            componentResourceManager.ApplyResources(textBox_pArrayStartAngle, "textBox_pArrayStartAngle");
            textBox_pArrayStartAngle.MaximumAllowed = 3.4028E+38f;
            textBox_pArrayStartAngle.MinimumAllowed = -3.4028E+38f;
            textBox_pArrayStartAngle.Name = "textBox_pArrayStartAngle";
            textBox_pArrayStartAngle.NegativeNotAllowed = false;
            textBox_pArrayStartAngle.ShowErrorMessageAtTextChange = true;
            textBox_pArrayStartAngle.ShowScientificNotations = false;
            textBox_pArrayStartAngle.ShowWatermarkText = true;
            textBox_pArrayStartAngle.TextBoxBackgroundColor = SystemColors.Window;
            textBox_pArrayStartAngle.TextBoxValue = 0f;
            textBox_pArrayStartAngle.TextFormat = "g5";
            textBox_pArrayStartAngle.Tooltip = "";
            textBox_pArrayStartAngle.WatermarkText = "";
            textBox_pArrayStartAngle.ZeroNotAllowed = false;
            textBox_pArrayRadius.AllowEmptyText = false;
            textBox_pArrayRadius.AllowEqualToMaximumLimit = true;
            textBox_pArrayRadius.AllowEqualToMinimumLimit = true;
            textBox_pArrayRadius.AllowIntegersOnly = false;
            textBox_pArrayRadius.BackColor = SystemColors.Window;
            textBox_pArrayRadius.ErrorMessageShowingDelay = 500;
            componentResourceManager.ApplyResources(textBox_pArrayRadius, "textBox_pArrayRadius");
            textBox_pArrayRadius.MaximumAllowed = 3.4028E+38f;
            textBox_pArrayRadius.MinimumAllowed = 0f;
            textBox_pArrayRadius.Name = "textBox_pArrayRadius";
            textBox_pArrayRadius.NegativeNotAllowed = true;
            textBox_pArrayRadius.ShowErrorMessageAtTextChange = true;
            textBox_pArrayRadius.ShowScientificNotations = false;
            textBox_pArrayRadius.ShowWatermarkText = true;
            textBox_pArrayRadius.TextBoxBackgroundColor = SystemColors.Window;
            textBox_pArrayRadius.TextBoxValue = 0f;
            textBox_pArrayRadius.TextFormat = "g5";
            textBox_pArrayRadius.Tooltip = "";
            textBox_pArrayRadius.WatermarkText = "";
            textBox_pArrayRadius.ZeroNotAllowed = false;
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(textBox_pArrayRadius);
            Controls.Add(textBox_pArrayStartAngle);
            Controls.Add(textBox_pArrayTotalAngle);
            Controls.Add(textBox_pArraySpace);
            Controls.Add(textBox_pArrayNum);
            Controls.Add(textBox_pArrayCenterY);
            Controls.Add(textBox_pArrayCenterX);
            Controls.Add(checkBox_Delete);
            Controls.Add(checkBox_Rotate);
            Controls.Add(groupPanel1);
            Controls.Add(buttonX3);
            Controls.Add(buttonX2);
            Controls.Add(buttonX1);
            Controls.Add(labelX3);
            Controls.Add(labelX8);
            Controls.Add(labelX7);
            Controls.Add(labelX6);
            Controls.Add(labelX5);
            Controls.Add(labelX4);
            Controls.Add(labelX2);
            Controls.Add(labelX1);
            Name = "UserControl6";
            groupPanel1.ResumeLayout(false);
            ((ISupportInitialize) errorProvider1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
