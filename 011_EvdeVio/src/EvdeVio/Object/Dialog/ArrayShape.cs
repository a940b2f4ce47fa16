/*
 * Two pages are placed at the same point, (0,36), so switching only changes which one is visible.
 * m_nType is the state they share: setType stores it, ShowUC turns it into radio and visibility
 * state, and a radio change writes it back and calls ShowUC again. Callers should call setType and
 * then ShowUC before showing the dialog. Until then both pages are visible on top of each other
 * and neither radio is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 阵列对话框：矩形阵列（UserControl5）与环形阵列（UserControl6）两页
    /// </summary>
    public class ArrayShape : Office2007Form
    {
        private int m_nType = HM_Enums.Constant.ARRAY_SHAPE_MODE_RECT;
        private RadioButton radioButton_Rect;
        private RadioButton radioButton_Polar;
        private UserControl5 userControl_Rect;
        private UserControl6 userControl_Polar;
        private ButtonX buttonX_OK;
        private ButtonX buttonX_Cancel;

        public ArrayShape()
        {
            this.userControl_Rect = new UserControl5();
            this.userControl_Polar = new UserControl6();
            this.radioButton_Rect = new RadioButton();
            this.radioButton_Polar = new RadioButton();
            this.buttonX_OK = new ButtonX();
            this.buttonX_Cancel = new ButtonX();

            this.radioButton_Rect.Text = "Rectangular array";
            this.radioButton_Rect.Location = new Point(12, 8);
            this.radioButton_Rect.AutoSize = true;
            this.radioButton_Rect.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.radioButton_Polar.Text = "Circular array";
            this.radioButton_Polar.Location = new Point(140, 8);
            this.radioButton_Polar.AutoSize = true;
            this.radioButton_Polar.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

            // The form is sized to the larger page on each axis. With a rectangle page of 400×300
            // and a polar page of 360×320, the client area is 400×400, OK sits at (220,364) and
            // Cancel at (310,364).
            int nWidth = Math.Max(this.userControl_Rect.Width, this.userControl_Polar.Width);
            int nHeight = Math.Max(this.userControl_Rect.Height, this.userControl_Polar.Height);
            this.userControl_Rect.Location = new Point(0, 36);
            this.userControl_Polar.Location = new Point(0, 36);

            this.buttonX_OK.Text = "OK";
            this.buttonX_OK.Location = new Point(nWidth - 180, nHeight + 44);
            this.buttonX_OK.Size = new Size(80, 26);
            this.buttonX_OK.Click += new EventHandler(this.buttonX_OK_Click);
            this.buttonX_Cancel.Text = "Cancel";
            this.buttonX_Cancel.Location = new Point(nWidth - 90, nHeight + 44);
            this.buttonX_Cancel.Size = new Size(80, 26);
            // Cancel closes with Cancel on click or Esc. OK has no DialogResult, so whether the
            // dialog closes is decided in its Click handler.
            this.buttonX_Cancel.DialogResult = DialogResult.Cancel;

            this.Text = "Array";
            this.ClientSize = new Size(nWidth, nHeight + 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.buttonX_Cancel;
            this.Controls.AddRange(new Control[] { this.radioButton_Rect, this.radioButton_Polar, this.userControl_Rect, this.userControl_Polar, this.buttonX_OK, this.buttonX_Cancel });
        }

        //! 设置阵列类型（矩形/环形）
        public void setType(int nType)
        {
            // Only stores the value; nothing on screen changes until ShowUC runs.
            m_nType = nType;
        }

        public int Get_Type()
        {
            return m_nType;
        }

        public void Set_Polar_Init_Value(_stPolarArrayData stPolarArrayData)
        {
            this.userControl_Polar.Set_Init_Value(stPolarArrayData);
        }

        //! 按阵列类型显示对应页面
        public void ShowUC()
        {
            // Setting Checked raises radioButton_CheckedChanged, which writes the same type back
            // and repeats this update. A value that is neither constant leaves both radios
            // unchecked and both pages hidden.
            this.radioButton_Rect.Checked = (m_nType == HM_Enums.Constant.ARRAY_SHAPE_MODE_RECT);
            this.radioButton_Polar.Checked = (m_nType == HM_Enums.Constant.ARRAY_SHAPE_MODE_POLAR);
            this.userControl_Rect.Visible = this.radioButton_Rect.Checked;
            this.userControl_Polar.Visible = this.radioButton_Polar.Checked;
        }

        public _stRectArrayData GetRectArrayData()
        {
            return this.userControl_Rect.GetRectArrayData();
        }

        public _stPolarArrayData GetPolarArrayData()
        {
            return this.userControl_Polar.GetPolarArrayData();
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // A switch fires for both buttons; the one being unchecked is ignored, so the type is
            // set once.
            if (!((RadioButton)sender).Checked)
                return;
            // Any sender other than the rectangle button counts as polar.
            m_nType = (sender == this.radioButton_Rect) ? HM_Enums.Constant.ARRAY_SHAPE_MODE_RECT : HM_Enums.Constant.ARRAY_SHAPE_MODE_POLAR;
            ShowUC();
        }

        //! 当前页有错误输入时不关闭
        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            // IsTextempty returning true counts as an error. Only the visible page is checked, and
            // on error the dialog simply stays open.
            bool bError = (m_nType == HM_Enums.Constant.ARRAY_SHAPE_MODE_RECT) ? this.userControl_Rect.IsTextempty() : this.userControl_Polar.IsTextempty();
            if (!bError)
                this.DialogResult = DialogResult.OK;
        }
    }
}
