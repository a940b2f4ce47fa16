/*
 * Edits the parameters of a LorderiaSlope3D through a dialog panel that derives from
 * ParameterBaseShape3D. Every TextChanged and CheckedChanged handler writes its value straight
 * into m_current, so the shape is always up to date and GetNewShapeValue just returns it.
 * SetParameterModelValue either adopts an existing slope or fills in default text, and the
 * handlers pass that text into the shape. The two method check boxes choose DrawMethod 1 (length,
 * width and angle) or 2 (two corner points), and setControlVisible shows only the inputs for that
 * method.
 */
using System;
using System.Windows.Forms;
using FenneLin;
using FenneLin.Shapes3D;
namespace FenneLin._3DDialog
{
    public partial class ParameterOfSlope :FenneLin.DialogForm.ParameterBaseShape3D
    {
        #region 构造函数
        public ParameterOfSlope()
        {
            InitializeComponent();
            // The two cached corner points start empty here and are replaced when an existing
            // slope is loaded.
            location1 = new Vector();
            location2 = new Vector();
            m_current = new LorderiaSlope3D();
            m_current.SurroundX = true;
            // This must come after m_current is created: checking the box runs
            // checkBox_method1_CheckedChanged, which sets DrawMethod to 1 and calls
            // setControlVisible so the first layout matches the method.
            this.checkBox_method1.Checked = true;
        }
        #endregion

        #region 成员变量
        /// <summary>
        /// Working copies of the two corners. Each coordinate handler changes one component here
        /// and then assigns the whole vector to the shape.
        /// </summary>
        private Vector location1;
        private Vector location2;
        private LorderiaSlope3D m_current;
        #endregion

        #region 重写父类方法
        public override Shapes3D.LorderiaShape3D GetNewShapeValue()
        {
                // Returns the same instance the handlers have been editing, not a copy.
                return m_current;
        }

        public override void SetParameterModelValue(Shapes3D.LorderiaShape3D shape3D)
        {
            // Any other shape type leaves the current m_current in place and only loads default
            // text.
            if (shape3D.ShapeType3D == LorderiaShapeType3D.Slope3D)
            {
                m_current = (LorderiaSlope3D)shape3D;
                // The cached corners must be taken from the shape before the text boxes are set.
                // Each text assignment fires a coordinate handler, which rebuilds Location1 or
                // Location2 from these fields.
                location1 = m_current.Location1;
                location2 = m_current.Location2;
                // Setting Text raises TextChanged, so each line below also writes the parsed
                // TextBoxValue back into m_current.
                this.txt_SlopeX0.Text = m_current.Location1.X.ToString();
                this.txt_SlopeX1.Text = m_current.Location2.X.ToString();
                this.txt_SlopeY0.Text = m_current.Location1.Y.ToString();
                this.txt_SlopeY1.Text = m_current.Location2.Y.ToString();
                this.txt_SlopeZ0.Text = m_current.Location1.Z.ToString();
                this.txt_SlopeZ1.Text = m_current.Location2.Z.ToString();                
                checkBox_surroundX.Checked = m_current.SurroundX;
                checkBox_surroundY.Checked = !m_current.SurroundX;
                this.Text_Length.Text = m_current.Length.ToString();
                this.TextBox_Width.Text = m_current.Width.ToString();
                this.TextBox_Angle.Text = m_current.SlopeAngle.ToString();
                // Any DrawMethod other than 1 is shown as method 2.
                if (m_current.DrawMethod == 1)
                {
                    this.checkBox_method1.Checked = true;
                    this.checkBox_method2.Checked = false;
                }
                else
                {
                    this.checkBox_method1.Checked = false;
                    this.checkBox_method2.Checked = true;
                }
            }
            else
            {
                // The defaults reach the new shape through the TextChanged handlers. SurroundX and
                // DrawMethod keep the values set in the constructor.
                this.txt_SlopeX0.Text = "0";
                this.txt_SlopeX1.Text = "30";
                this.txt_SlopeY0.Text = "0";
                this.txt_SlopeY1.Text = "30";
                this.txt_SlopeZ0.Text = "0";
                this.txt_SlopeZ1.Text = "30";
                this.Text_Length.Text = "40";
                this.TextBox_Width.Text = "50";
                this.TextBox_Angle.Text = "45";
            }

        }

        public override bool IsValidateTextBoxes(ref string messageError)
        {
            // All nine boxes are checked, including the ones hidden for the current draw method.
            bool valid = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(txt_SlopeX0, txt_SlopeY0, txt_SlopeZ0, Text_Length, TextBox_Width, TextBox_Angle,txt_SlopeX1,txt_SlopeY1,txt_SlopeZ1);
            if (!valid)
            {
                // messageError is written only on failure and is left unchanged when every box is
                // valid.
                messageError = "请输入正确参数";
            }
            return valid;

        }
        #endregion
        private void checkBox_surroundX_CheckedChanged(object sender, EventArgs e)
        {
            // The two surround options share the single SurroundX flag: X checked means true, Y
            // checked means false.
            if (checkBox_surroundX.Checked)
            {
               m_current.SurroundX = true;
            }
            else
            {
               m_current.SurroundX = false;
            }
        }

        private void checkBox_surroundY_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_surroundY.Checked)
            {
                m_current.SurroundX = false;
            }
            else
            {
                m_current.SurroundX = true;
            }
        }

        private void txt_SlopeX0_TextChanged(object sender, EventArgs e)
        {
            // Only X changes here; Y and Z come from the cached location1, so that field has to
            // stay in step with the shape.
            this.location1.X = txt_SlopeX0.TextBoxValue;
            m_current.Location1 = location1;
        }

        private void txt_SlopeY0_TextChanged(object sender, EventArgs e)
        {
            this.location1.Y = txt_SlopeY0.TextBoxValue;
            m_current.Location1 = location1;
        }

        private void txt_SlopeZ0_TextChanged(object sender, EventArgs e)
        {
            this.location1.Z = txt_SlopeZ0.TextBoxValue;
            m_current.Location1 = location1;
        }

        private void txt_SlopeX1_TextChanged(object sender, EventArgs e)
        {
            this.location2.X = txt_SlopeX1.TextBoxValue;
            m_current.Location2 = location2;
        }

        private void txt_SlopeY1_TextChanged(object sender, EventArgs e)
        {
            this.location2.Y = txt_SlopeY1.TextBoxValue;
            m_current.Location2 = location2;
        }

        private void txt_SlopeZ1_TextChanged(object sender, EventArgs e)
        {
            this.location2.Z = txt_SlopeZ1.TextBoxValue;
            m_current.Location2 = location2;
        }

        private void checkBox_method1_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the partner box raises its handler, which assigns the same DrawMethod and
            // sets this box to the state it already has, so the pair stays mutually exclusive.
            if (checkBox_method1.Checked)
            {
                m_current.DrawMethod = 1;
                this.checkBox_method2.Checked = false;
            }
            else
            {
                m_current.DrawMethod = 2;
                this.checkBox_method2.Checked = true;
            }
            setControlVisible();
        }

        private void checkBox_method2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_method2.Checked)
            {
                m_current.DrawMethod = 2;
                this.checkBox_method1.Checked = false;
            }
            else
            {
                m_current.DrawMethod = 1;
                this.checkBox_method1.Checked = true;
            }
            setControlVisible();
        }

        private void Text_Length_TextChanged(object sender, EventArgs e)
        {
            // The designer gives Length a minimum of 0 with zero not allowed, so only positive
            // values pass validation.
            m_current.Length = Text_Length.TextBoxValue;
        }

        private void TextBox_Width_TextChanged(object sender, EventArgs e)
        {
            m_current.Width = TextBox_Width.TextBoxValue;
        }

        private void TextBox_Angle_TextChanged(object sender, EventArgs e)
        {
            // The designer limits the angle to 0 through 360, with both ends allowed.
            m_current.SlopeAngle = TextBox_Angle.TextBoxValue;
        }
        private void setControlVisible()
        {
            // Method 1 hides the corner-point inputs and shows the length, width and angle fields.
            // Method 2 does the reverse. Each branch sets every one of these controls so that none
            // is left over from the other mode.
            if (checkBox_method1.Checked)
            {
                //向量斜坡
                labelX1.Visible = false;
                labelX4.Visible = false;
                txt_SlopeX0.Visible = false;
                labelX3.Visible = false;
                txt_SlopeY0.Visible = false;
                labelX8.Visible = false;
                txt_SlopeZ0.Visible = false;
                labelX2.Visible = false;
                labelX6.Visible = false;
                txt_SlopeX1.Visible = false;
                labelX7.Visible = false;
                txt_SlopeY1.Visible = false;
                labelX5.Visible = false;
                txt_SlopeZ1.Visible = false;
                //公式：长宽角度
                label_Length.Visible = true;
                label_Width.Visible = true;
                labelX9.Visible = true;
                TextBox_Width.Visible = true;
                Text_Length.Visible = true;
                TextBox_Angle.Visible = true;
            }
            else
            {
                labelX1.Visible = true;
                labelX4.Visible = true;
                txt_SlopeX0.Visible = true;
                labelX3.Visible = true;
                txt_SlopeY0.Visible = true;
                labelX8.Visible = true;
                txt_SlopeZ0.Visible = true;
                labelX2.Visible = true;
                labelX6.Visible = true;
                txt_SlopeX1.Visible = true;
                labelX7.Visible = true;
                txt_SlopeY1.Visible = true;
                labelX5.Visible = true;
                txt_SlopeZ1.Visible = true;
                //公式：长宽角度
                label_Length.Visible = false;
                label_Width.Visible = false;
                labelX9.Visible = false;
                TextBox_Width.Visible = false;
                Text_Length.Visible = false;
                TextBox_Angle.Visible = false;
            }
        }
    }
}
