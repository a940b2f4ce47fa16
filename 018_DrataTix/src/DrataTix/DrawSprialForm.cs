/*
 * Dialog that collects a pitch and an inner radius as non-negative floats, plus a choice between
 * two radio buttons, and publishes them through static fields. Load selects the first radio button
 * and clears IsDrawFlag. The OK button maps the radio choice to rotateFlag, parses both boxes and
 * closes with DialogResult.OK; if parsing fails it restores the defaults 3 and 0 and keeps the
 * dialog open. Cancel clears IsDrawFlag and closes with DialogResult.Cancel, and two matching
 * KeyPress filters limit what can be typed into each box.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DrataTix
{
    public partial class DrawSprialForm : Form
    {
        public DrawSprialForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Static, so the last accepted values outlive the form instance and stay until the next
        /// OK, or a failed parse, overwrites them.
        /// </summary>
        public static float m_pitch = 0;
        public static float m_InnerRadius = 0;
        /// <summary>
        /// False when radioButton1 is chosen and true for radioButton2.
        /// </summary>
        public static bool rotateFlag = false;
        /// <summary>
        /// True only after OK has parsed both values; Load, Cancel and a failed parse all set it
        /// false.
        /// </summary>
        public static bool IsDrawFlag = false;
        private void DrawSprialForm_Load(object sender, EventArgs e)
        {
            // Gives OK a checked radio button to map into rotateFlag when the user changes
            // nothing.
            radioButton1.Checked = true;
            IsDrawFlag = false;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // If neither branch matches, rotateFlag keeps its earlier static value.
            if (radioButton1.Checked == true && radioButton2.Checked == false)
            {
                rotateFlag = false;
            }
            else if (radioButton1.Checked == false && radioButton2.Checked == true)
            {
                rotateFlag = true;
            }
            // Set before parsing and cleared again when parsing fails and the dialog is not
            // closed.
            IsDrawFlag = true;
            try
            {
                // Math.Abs stores a negative entry (e.g. pasted "-2.5") as 2.5; float.Parse
                // uses '.' as the decimal separator, as the key filter does.
                m_pitch = Math.Abs( float.Parse(this.PitchText.Text, CultureInfo.InvariantCulture));
                m_InnerRadius = Math.Abs(float.Parse(this.InnerRadiustext.Text, CultureInfo.InvariantCulture));

            }
            catch (Exception)
            {

                IsDrawFlag = false;
                // The defaults are written to both the fields and the boxes, so the user sees what
                // a retry would submit; an empty box or a lone "." ends up here because
                // float.Parse throws on them.
                m_pitch = 3;
                m_InnerRadius = 0;
                this.PitchText.Text = "3";
                this.InnerRadiustext.Text = "0";
                 MessageBox.Show(ZoomCtrlResource._1);
                 // Returns before DialogResult is set, so the dialog stays open for another try.
                 return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            IsDrawFlag = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 限制文本框只能接受数字和小数点
        /// <para>数值不能超过7位且，小数点后不能超过4位</para>
        /// </summary>
        private void PitchText_KeyPress(object sender, KeyPressEventArgs e)
        {
            int Size =0;
            Size = this.PitchText.Text.Length;
            // Text of 8 or more characters blocks every key except Backspace (code 8) unless a
            // selection exists to be replaced; at 7 characters an eighth can still be typed.
            if (Size > 7)
            {
                if (e.KeyChar != 8 && this.PitchText.SelectedText.Length == 0) //不是backspc并且当前并没有选择文本
                {
                    e.Handled = true;
                    return;
                }
            }
            // Only digits, '.' and Backspace go on to the checks below, and every other key is
            // swallowed.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == 8 || e.KeyChar == '.')
            {
                e.Handled = false;
                int num = 0; //记录.号的数量
                int decimalDigits = 0; //记录小数点后字符数
                int index = -1; //记录.的位置
                bool IsCon = false; //是否包含.号
                //遍历文本框所有字符
                for (int i = 0; i < this.PitchText.Text.Length; i++)
                {
                    // The loop rescans the whole current text on each key press, and any of the
                    // checks below can set Handled.
                    if (this.PitchText.Text[i] == '.')
                    {
                        num += 1;
                        IsCon = true;
                        index = i;
                    }
                    if (IsCon == true)
                    {
                        // Counts digits from the dot onward, but only when the key is neither
                        // Backspace nor '.', so those keys are never limited by the decimal count.
                        if (Char.IsNumber(this.PitchText.Text[i]) && e.KeyChar != 8 && e.KeyChar != '.')
                        {
                            decimalDigits += 1;
                        }
                    }
                    if (num >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            // A second dot is refused unless the selection holds a dot that the
                            // new one replaces.
                            if (this.PitchText.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (IsCon == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            // Before any dot has been seen, a dot is refused if more than two
                            // characters would follow it. For "12345" with the caret at 2, 5-2-0 =
                            // 3, so it is rejected, while at 3 it gives "123.45". On empty text
                            // the loop does not run and the dot is accepted.
                            if (this.PitchText.Text.Length - this.PitchText.SelectionStart - this.PitchText.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalDigits == 4)
                    {
                        // Once four decimals are counted, a digit typed right of the dot with no
                        // selection is refused; for "1.2345" a digit at the end is blocked but one
                        // at the start is allowed.
                        if (this.PitchText.SelectionStart > this.PitchText.Text.IndexOf('.') && this.PitchText.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != 8)
                            e.Handled = true;
                    }

                }
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 限制文本框只能接受数字和小数点
        /// <para>数值不能超过7位且，小数点后不能超过4位</para>
        /// </summary>
        private void InnerRadiustext_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Applies the same rules as PitchText_KeyPress, to InnerRadiustext.
            int Size = 0;
            Size = this.InnerRadiustext.Text.Length;
            if (Size > 7)
            {
                if (e.KeyChar != 8 && this.InnerRadiustext.SelectedText.Length == 0) //不是backspc并且当前并没有选择文本
                {
                    e.Handled = true;
                    return;
                }
            }
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == 8 || e.KeyChar == '.')
            {
                e.Handled = false;
                int num = 0; //记录.号的数量
                int decimalDigits = 0; //记录小数点后字符数
                int index = -1; //记录.的位置
                bool IsCon = false; //是否包含.号
                //遍历文本框所有字符
                for (int i = 0; i < this.InnerRadiustext.Text.Length; i++)
                {
                    if (this.InnerRadiustext.Text[i] == '.')
                    {
                        num += 1;
                        IsCon = true;
                        index = i;
                    }
                    if (IsCon == true)
                    {
                        if (Char.IsNumber(this.InnerRadiustext.Text[i]) && e.KeyChar != 8 && e.KeyChar != '.')
                        {
                            decimalDigits += 1;
                        }
                    }
                    if (num >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.InnerRadiustext.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (IsCon == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.InnerRadiustext.Text.Length - this.InnerRadiustext.SelectionStart - this.InnerRadiustext.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalDigits == 4)
                    {
                        if (this.InnerRadiustext.SelectionStart > this.InnerRadiustext.Text.IndexOf('.') && this.InnerRadiustext.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != 8)
                            e.Handled = true;
                    }

                }
            }
            else
            {
                e.Handled = true;
            }
        }

    }
}
