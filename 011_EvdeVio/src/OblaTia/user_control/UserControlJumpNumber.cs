/*
 * Edits one jump-number parameter set, m_jumpNumParameter, through the controls built in
 * InitializeComponent. The constructor fills the set with defaults, then refreshUI copies it into
 * the controls. From then on each TextChanged or CheckedChanged handler writes its control's value
 * back into the matching field, so the set follows the last edit. Numeric boxes parse their text
 * and fall back to that field's default when parsing fails, and their KeyPress handlers pass only
 * Backspace and characters that Char.IsNumber accepts. A caller that replaces the set through
 * JumpNumParameter must call refreshUI before the controls show it.
 */
using System;
using System.Windows.Forms;
using EvdeVio.Object.Dialog;

namespace OblaTia.user_control
{
    public partial class UserControlJumpNumber : UserControl
    {
        /// <summary>
        /// 跳转编号的参数集（基类）
        /// </summary>
        private stJumpNumParameter m_jumpNumParameter;
        
        /// <summary>
        /// InitJumpNumParams must run before refreshUI, because SetUIValue reads every field of the
        /// set and the handlers it triggers write into that same set.
        /// </summary>
        public UserControlJumpNumber()
        {
            InitializeComponent();
            InitJumpNumParams();
            this.refreshUI();
        }

        /// <summary>
        /// 初始化跳转编号参数集（基类）
        /// </summary>
        private void InitJumpNumParams()
        {
            // These defaults match the fallbacks used by the TextChanged handlers: end point
            // 999999, step and gap 1, total length 6, start point and mark count 0.
            m_jumpNumParameter = new stJumpNumParameter();
            m_jumpNumParameter.m_appendPreStr = "";
            m_jumpNumParameter.m_bNeedAppend = false;
            m_jumpNumParameter.m_isReset = false;
            m_jumpNumParameter.m_jumpNumberStr = "";
            m_jumpNumParameter.m_nCurrentMarkTimes = 0;
            m_jumpNumParameter.m_nEndPoint = 999999;
            m_jumpNumParameter.m_nJumpTotalLength = 6;
            m_jumpNumParameter.m_nStartPoint = 0;
            m_jumpNumParameter.m_prifixStr = "";
            m_jumpNumParameter.m_suffixStr = "";
            m_jumpNumParameter.m_resetTime = DateTime.Now;
            m_jumpNumParameter.m_nStepLength = 1;
            m_jumpNumParameter.m_nGapDistance = 1;
            // This later assignment overrides the false set above, so a fresh set starts with
            // appending on, and the total-length and append-prefix boxes are enabled once the set
            // is shown.
            m_jumpNumParameter.m_bNeedAppend = true;
        }
        /// <summary>
        /// 跳转编号参数集byRefe
        /// </summary>
        public stJumpNumParameter JumpNumParameter
        {
            get
            {
                return m_jumpNumParameter;
            }
            // Assigning only swaps the stored set. The controls keep their old text until
            // refreshUI runs, and any edit made before that is written into the new set.
            set
            {
                m_jumpNumParameter = value;
            }
        }

        /// <summary>
        /// 刷新ui
        /// </summary>
        public void refreshUI()
        {
            try
            {
                // If SetUIValue throws part-way, the catch writes fixed default texts instead.
                // Each write raises TextChanged, so the handlers also reset the matching fields of
                // the set, and the append-prefix field becomes "0". The reset check box and
                // m_isReset are left as they were.
                SetUIValue();
            }
            catch (Exception ex)
            {
                this.textBoxX_CurrentTime.Text = "0";
                this.textBoxX_StartPoint.Text = "0";
                this.textBoxX_EndPoint.Text = "999999";
                this.textBoxX_Prifix.Text = "";
                this.textBoxX_Surfix.Text = "";
                this.textBoxX_StepLength.Text = "1";
                this.textBoxX_Distance.Text = "1";
                this.textBoxX_JumpNumTotalLength.Text = "6";
                this.textBoxX_appendPrifix.Text = "0";
                this.checkBoxX_appendTimes.Checked = true;
                if (this.checkBoxX_appendTimes.Checked)
                {
                    this.textBoxX_JumpNumTotalLength.Enabled = true;
                    this.textBoxX_appendPrifix.Enabled = true;
                }
                else
                {
                    this.textBoxX_JumpNumTotalLength.Enabled = false;
                    this.textBoxX_appendPrifix.Enabled = false;
                }
                // Setting the picker raises dateTimePicker1_ValueChanged, which moves m_resetTime
                // into the 24 hours that follow now.
                this.dateTimePicker1.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// 设置控件值
        /// </summary>
        private void SetUIValue()
        {
            // Each Text assignment raises the box's TextChanged handler, which parses the text
            // straight back into the same field, so values that parse come through unchanged.
            this.textBoxX_CurrentTime.Text = m_jumpNumParameter.m_nCurrentMarkTimes.ToString();
            this.textBoxX_StartPoint.Text = m_jumpNumParameter.m_nStartPoint.ToString();
            this.textBoxX_EndPoint.Text = m_jumpNumParameter.m_nEndPoint.ToString();
            // A null string field is shown as empty text. The TextChanged handler then stores ""
            // back, so after a refresh the field is no longer null.
            if (m_jumpNumParameter.m_prifixStr == null)
            {
                this.textBoxX_Prifix.Text = "";
            }
            else
            {
                this.textBoxX_Prifix.Text = m_jumpNumParameter.m_prifixStr.ToString();
            }
            if (m_jumpNumParameter.m_suffixStr == null)
            {
                this.textBoxX_Surfix.Text = "";
            }
            else
            {
                this.textBoxX_Surfix.Text = m_jumpNumParameter.m_suffixStr.ToString();
            }
            //重置日期以及时间
            this.checkBoxX_Reset.Checked = m_jumpNumParameter.m_isReset;
            // The reset box's Checked is assigned before this line. If that turns the box from
            // checked to unchecked, its handler sets m_resetTime to the current time before it is
            // read here. The picker throws when a value lies outside its MinDate–MaxDate range,
            // for example a default DateTime, and the current time is then used instead.
            try
            {
                this.dateTimePicker1.Value = m_jumpNumParameter.m_resetTime;
            }
            catch (Exception e)   //时间出现错误时  选择当前时间
            {
                m_jumpNumParameter.m_resetTime = DateTime.Now;
                this.dateTimePicker1.Value = m_jumpNumParameter.m_resetTime;
            }
            this.textBoxX_StepLength.Text = m_jumpNumParameter.m_nStepLength.ToString();
            this.textBoxX_Distance.Text = m_jumpNumParameter.m_nGapDistance.ToString();
            this.textBoxX_JumpNumTotalLength.Text = m_jumpNumParameter.m_nJumpTotalLength.ToString();
            // As with prefix and suffix, a null m_appendPreStr is shown as empty text.
            this.textBoxX_appendPrifix.Text = m_jumpNumParameter.m_appendPreStr == null ? "" : m_jumpNumParameter.m_appendPreStr.ToString();
            // Assigning Checked raises checkBoxX_appendTimes_CheckedChanged only when the value
            // actually changes, so the Enabled states are also set explicitly below.
            this.checkBoxX_appendTimes.Checked = m_jumpNumParameter.m_bNeedAppend;
            if (this.checkBoxX_appendTimes.Checked)
            {
                this.textBoxX_JumpNumTotalLength.Enabled = true;
                this.textBoxX_appendPrifix.Enabled = true;
            }
            else
            {
                this.textBoxX_JumpNumTotalLength.Enabled = false;
                this.textBoxX_appendPrifix.Enabled = false;
            }
        }

        /// <summary>
        /// 设置当前打标次数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_CurrentTime_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToUInt64 throws on empty text, on non-digit text and on values above
                // 18446744073709551615. Any failure stores 0, so clearing the box sets the count
                // to 0 while the box stays empty.
                m_jumpNumParameter.m_nCurrentMarkTimes = Convert.ToUInt64(this.textBoxX_CurrentTime.Text);
            }
            catch (Exception ex)
            {
                m_jumpNumParameter.m_nCurrentMarkTimes = 0;
            }
        }

        /// <summary>
        /// With 19 or more characters in the box, every key except Backspace is blocked. The later
        /// checks only ever set Handled to true, so that block holds. Nineteen digits never exceed
        /// the 20-digit UInt64 maximum, so typed input cannot overflow the parse. Below the limit,
        /// '.' is rejected, Backspace passes and any other key passes only if Char.IsNumber accepts
        /// it. Pasted text does not go through this filter and relies on the TextChanged fallback.
        /// </summary>
        private void textBoxX_CurrentTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int length = 0;
            length = this.textBoxX_CurrentTime.Text.Length;
            if (length > 18)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                }
                else
                {
                    return;     //删除键
                }
            }
            if (e.KeyChar == (char)46)      //46:小数点
            {
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)46)
            {
                e.Handled = false;
            }
            else
            {
                if (!Char.IsNumber(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 设置起始点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_StartPoint_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This uses the same parse-and-fallback as the mark count, so text that does not
                // parse makes the start point 0.
                m_jumpNumParameter.m_nStartPoint = Convert.ToUInt64(this.textBoxX_StartPoint.Text);
            }
            catch (Exception ex)
            {
                m_jumpNumParameter.m_nStartPoint = 0;
            }
        }

        /// <summary>
        /// This is the same key filter as textBoxX_CurrentTime_KeyPress, including the 19-character
        /// limit.
        /// </summary>
        private void textBoxX_StartPoint_KeyPress(object sender, KeyPressEventArgs e)
        {
            int length = 0;
            length = this.textBoxX_StartPoint.Text.Length;
            if (length > 18)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                }
                else
                {
                    return;     //删除键
                }
            }
            if (e.KeyChar == (char)46)      //46:小数点
            {
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)46)
            {
                e.Handled = false;
            }
            else
            {
                if (!Char.IsNumber(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 设置终止点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_EndPoint_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that does not parse restores the default end point 999999 rather than 0.
                m_jumpNumParameter.m_nEndPoint = Convert.ToUInt64(this.textBoxX_EndPoint.Text);
            }
            catch (Exception ex)
            {
                m_jumpNumParameter.m_nEndPoint = 999999;
            }
        }

        /// <summary>
        /// This is the same key filter as textBoxX_CurrentTime_KeyPress.
        /// </summary>
        private void textBoxX_EndPoint_KeyPress(object sender, KeyPressEventArgs e)
        {
            int length = 0;
            length = this.textBoxX_EndPoint.Text.Length;
            if (length > 18)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                }
                else
                {
                    return;     //删除键
                }
            }
            if (e.KeyChar == (char)46)      //46:小数点
            {
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)46)
            {
                e.Handled = false;
            }
            else
            {
                if (!Char.IsNumber(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 设置步长
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_StepLength_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The fallback is 1, so empty text gives a step of 1. The text "0" parses and is
                // stored as 0.
                m_jumpNumParameter.m_nStepLength = Convert.ToUInt64(this.textBoxX_StepLength.Text);
            }
            catch (Exception ex)
            {
                m_jumpNumParameter.m_nStepLength = 1;
            }
        }

        /// <summary>
        /// This is the same key filter as textBoxX_CurrentTime_KeyPress.
        /// </summary>
        private void textBoxX_StepLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            int length = 0;
            length = this.textBoxX_StepLength.Text.Length;
            if (length > 18)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                }
                else
                {
                    return;     //删除键
                }
            }
            if (e.KeyChar == (char)46)      //46:小数点
            {
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)46)
            {
                e.Handled = false;
            }
            else
            {
                if (!Char.IsNumber(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 设置间距
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_Distance_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // As with the step, empty or unparsable text gives 1, while "0" is stored as
                // typed.
                m_jumpNumParameter.m_nGapDistance = Convert.ToUInt64(this.textBoxX_Distance.Text);
            }
            catch (Exception ex)
            {
                m_jumpNumParameter.m_nGapDistance = 1;
            }
        }

        /// <summary>
        /// This is the same key filter as textBoxX_CurrentTime_KeyPress.
        /// </summary>
        private void textBoxX_Distance_KeyPress(object sender, KeyPressEventArgs e)
        {
            int length = 0;
            length = this.textBoxX_Distance.Text.Length;
            if (length > 18)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                }
                else
                {
                    return;     //删除键
                }
            }
            if (e.KeyChar == (char)46)      //46:小数点
            {
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)46)
            {
                e.Handled = false;
            }
            else
            {
                if (!Char.IsNumber(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 设置总长度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_JumpNumTotalLength_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other numeric boxes, this one parses as Int32. The 19 digits the key
                // filter allows can therefore overflow: anything above 2147483647 throws and falls
                // back to 6.
                m_jumpNumParameter.m_nJumpTotalLength = Convert.ToInt32(this.textBoxX_JumpNumTotalLength.Text);
            }
            catch (Exception ex)
            {
                m_jumpNumParameter.m_nJumpTotalLength = 6;
            }
        }

        /// <summary>
        /// This is the same key filter as the other numeric boxes. Its 19-character limit is wider
        /// than the Int32 range, so large values are caught by the TextChanged fallback instead.
        /// </summary>
        private void textBoxX_JumpNumTotalLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            int length = 0;
            length = this.textBoxX_JumpNumTotalLength.Text.Length;
            if (length > 18)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                }
                else
                {
                    return;     //删除键
                }
            }
            if (e.KeyChar == (char)46)      //46:小数点
            {
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)46)
            {
                e.Handled = false;
            }
            else
            {
                if (!Char.IsNumber(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 设置前缀
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_Prifix_TextChanged(object sender, EventArgs e)
        {
            m_jumpNumParameter.m_prifixStr = this.textBoxX_Prifix.Text;
        }

        /// <summary>
        /// 设置后缀
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_Surfix_TextChanged(object sender, EventArgs e)
        {
            m_jumpNumParameter.m_suffixStr = this.textBoxX_Surfix.Text;
        }

        /// <summary>
        /// 设置前置空格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_appendPrifix_TextChanged(object sender, EventArgs e)
        {
            // Free text is stored as typed, without parsing. The fallback in refreshUI puts "0"
            // here, while InitJumpNumParams starts it as "".
            m_jumpNumParameter.m_appendPreStr = this.textBoxX_appendPrifix.Text;
        }

        /// <summary>
        /// The two dependent boxes are enabled only while appending is on. Disabling them leaves
        /// their last values in the set.
        /// </summary>
        private void checkBoxX_appendTimes_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_appendTimes.Checked)
            {
                this.textBoxX_JumpNumTotalLength.Enabled = true;
                this.textBoxX_appendPrifix.Enabled = true;
            }
            else
            {
                this.textBoxX_JumpNumTotalLength.Enabled = false;
                this.textBoxX_appendPrifix.Enabled = false;
            }
            m_jumpNumParameter.m_bNeedAppend = this.checkBoxX_appendTimes.Checked;
        }

        #region 重置时间
        /// <summary>
        /// Unchecking hides the picker and sets m_resetTime to the current time, not to the picker
        /// value. Checking only shows the picker, so m_resetTime stays as it was until the picker
        /// value changes.
        /// </summary>
        private void checkBoxX_Reset_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Reset.Checked)
            {
                this.dateTimePicker1.Visible = true;
                m_jumpNumParameter.m_isReset = true;
            }
            else
            {
                this.dateTimePicker1.Visible = false;
                m_jumpNumParameter.m_isReset = false;
                m_jumpNumParameter.m_resetTime = DateTime.Now;
            }
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // The loops below shift the chosen time by whole days, keeping its time of day, until
            // it lies no earlier than now and at most 24 hours ahead. Example at 10:00 on day D:
            // 08:00 on D moves forward to 08:00 on D+1, and 14:00 on D+3 steps back through D+2
            // and D+1 to 14:00 on D. DateTime.Now is read again on every loop check.
            m_jumpNumParameter.m_resetTime = this.dateTimePicker1.Value;
            //对重置时间进行调整
            while ((m_jumpNumParameter.m_resetTime - DateTime.Now) > TimeSpan.FromHours(24))
            {
                m_jumpNumParameter.m_resetTime = m_jumpNumParameter.m_resetTime.AddDays(-1);
            }
            while ((DateTime.Now) > m_jumpNumParameter.m_resetTime)
            {
                m_jumpNumParameter.m_resetTime = m_jumpNumParameter.m_resetTime.AddDays(1);
            }
        }
        #endregion
    }
}
