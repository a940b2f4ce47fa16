/*
 * Edits the parameters of a cone shape in a panel of numeric boxes and two check boxes.
 * SetParameterModelValue loads a cone into the controls, or for any other shape type starts a new
 * cone with default values. After that, each box or check box change handler writes its value
 * straight into m_current. GetNewShapeValue returns that same object, and IsValidateTextBoxes is
 * the check to run before the result is used.
 */
using System;
using System.Windows.Forms;
using NumericTextBox;
using FenneLin.DialogForm;
using FenneLin.Shapes3D;

namespace FenneLin._3DDialog
{
    public partial class ParameterOfCone : ParameterBaseShape3D
    {
        /// <summary>
        /// For cone input this is the caller's own object, not a copy, so edits in the panel change
        /// that shape directly.
        /// </summary>
        LorderiaCone3D m_current;
        public ParameterOfCone()
        {
            InitializeComponent();

            m_current = new LorderiaCone3D();
        }

        /// <summary>
        /// 获取更新后的形状属性值
        /// </summary>
        /// <returns></returns>
        public override LorderiaShape3D GetNewShapeValue()
        {
            return m_current;
        }
        /// <summary>
        /// 设置形状的属性值
        /// </summary>
        /// <param name="shape3D"></param>
        public override void SetParameterModelValue(LorderiaShape3D shape3D)
        {
            // Each Text assignment below can raise the box's TextChanged handler, which writes the
            // parsed value back into m_current.
            if (shape3D.ShapeType3D == LorderiaShapeType3D.Cone3D)
            {
                m_current = (LorderiaCone3D)shape3D;

                txt_ConeLenth.Text = m_current.Length.ToString();
                txt_ConeRadius.Text = m_current.Radius.ToString();

                txt_ConeRadius1.Text = m_current.Radius1.ToString();
                txt_ConeEndAngle.Text = m_current.EndAngle.ToString();
                txt_ConeStarAngle.Text = m_current.StartAngle.ToString();

                checkBox_innerFlag.Checked = m_current.InnerFlag;
                checkBox_Vertical.Checked = m_current.IsVertical;
            }
            else
            {
                // For a non-cone shape, m_current becomes a fresh cone, the check boxes keep their
                // state, and these defaults (length 30, radii 10 and 40, angles 0
                // to 180) pass IsValidateTextBoxes.
                m_current = new LorderiaCone3D();
                txt_ConeLenth.Text = "30";
                txt_ConeRadius.Text = "10";

                txt_ConeRadius1.Text = "40";
                txt_ConeEndAngle.Text = "180";
                txt_ConeStarAngle.Text = "0";

                // Copies the parsed defaults and the current check box states into the new cone so
                // it matches what the panel shows.
                m_current.Length = txt_ConeLenth.TextBoxValue;
                m_current.Radius = txt_ConeRadius.TextBoxValue;
                m_current.Radius1 = txt_ConeRadius1.TextBoxValue;
                m_current.EndAngle = txt_ConeEndAngle.TextBoxValue;
                m_current.StartAngle = txt_ConeStarAngle.TextBoxValue;
                m_current.InnerFlag = checkBox_innerFlag.Checked;
                m_current.IsVertical = checkBox_Vertical.Checked;
            }
        }
        /// <summary>
        /// 判断文本框是否正确显示错误信息,并返回显示错误信息
        /// </summary>
        /// <param name="messageError"></param>
        /// <returns></returns>
        public override bool IsValidateTextBoxes(ref string messageError)
        {
            // The control's static check covers all five boxes against the limits set on them in
            // the designer, such as 0 to 360 for both angles and no negative values. Any failure
            // returns a general message before the angles are compared.
            bool bResult = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(
                new NumericTextBox.NumericTextBox[] { 
                txt_ConeRadius,
                txt_ConeRadius1,
                txt_ConeLenth,
                txt_ConeStarAngle,
                txt_ConeEndAngle
                });
            if (bResult == false)
            {
                messageError = "请输入正确参数";
                return bResult;
            }

            // Equal angles also fail: start 90 with end 90 gives this message, while start 0 with
            // end 180 passes.
            if (txt_ConeEndAngle.TextBoxValue <= txt_ConeStarAngle.TextBoxValue)
            {
                messageError = "起始角度应小于终止角度";
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// The change handlers below keep m_current in step with the panel, so GetNewShapeValue
        /// needs no separate read of the controls.
        /// </summary>
        private void checkBox_innerFlag_CheckedChanged(object sender, EventArgs e)
        {
            m_current.InnerFlag = checkBox_innerFlag.Checked;
        }

        private void checkBox_Vertical_CheckedChanged(object sender, EventArgs e)
        {
            m_current.IsVertical = checkBox_Vertical.Checked;
        }

        private void txt_ConeRadius_TextChanged(object sender, EventArgs e)
        {
            m_current.Radius = txt_ConeRadius.TextBoxValue;
        }

        private void txt_ConeRadius1_TextChanged(object sender, EventArgs e)
        {
            m_current.Radius1 = txt_ConeRadius1.TextBoxValue;
        }

        private void txt_ConeLenth_TextChanged(object sender, EventArgs e)
        {
            m_current.Length = txt_ConeLenth.TextBoxValue;
        }

        private void txt_ConeStarAngle_TextChanged(object sender, EventArgs e)
        {
            m_current.StartAngle = txt_ConeStarAngle.TextBoxValue;
        }

        private void txt_ConeEndAngle_TextChanged(object sender, EventArgs e)
        {
            m_current.EndAngle = txt_ConeEndAngle.TextBoxValue;
        }
    }
}
