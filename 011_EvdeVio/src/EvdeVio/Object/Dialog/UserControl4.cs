/*
 * Provides the helix hatch settings panel: a gap value, a turn-direction drop-down and a
 * corner-style drop-down. The three change handlers at the end copy each edit into the tracked
 * pattern m_HelixPattern as it happens. GetHelixOffsetData and GetHelixHatchPattern ignore that
 * field and read the widgets again each time they are called. RefreshUI works the other way and
 * writes a pattern's values into the widgets. TransHelixPattern swaps the tracked pattern for a
 * caller's instance, so later edits write into that caller's object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorderia.Framework.Hatch;
namespace EvdeVio.Object.Dialog
{
    public partial class UserControl4 : UserControl
    {
        /// <summary>
        /// Starts as a fresh pattern and is changed in place by the three change handlers until
        /// TransHelixPattern replaces it.
        /// </summary>
        Lorderia.Framework.Hatch.HatchPatternHelix m_HelixPattern = new Lorderia.Framework.Hatch.HatchPatternHelix();
        //实例化helix数据的Struct，用来存储从Dialog获取的数据参数
         _stHelixOffsetData m_stHelixOffsetData;
      
        public UserControl4()
        {
            
            InitializeComponent();
        }
        /// <summary>
        /// The cast throws InvalidCastException if aHatchLine is not a HatchPatternHelix; a null
        /// argument passes the cast, and the change handlers then throw NullReferenceException.
        /// </summary>
        public void TransHelixPattern(HatchPattern aHatchLine)
        {
            m_HelixPattern = (HatchPatternHelix)aHatchLine;
        }
        /// <summary>
        /// Description:
        ///            获取界面上输入的Helix offset数据
        /// return:
        ///       Struct类型_stHelixOffsetData的Helix line 的offset数据
        /// </summary>
        public _stHelixOffsetData GetHelixOffsetData()
        {
            //将Helix offset的参数Gap保存进struct里
            m_stHelixOffsetData._HelixOffsetSpace = float.Parse(textBox_HelixGap.Text);
            //将Helix offset的参数方向保存进struct里
            m_stHelixOffsetData._HelixOffsetDirection = GetHatchDirection();
            //将Helix line 的Offset 参数的Helix连接点角度保存进struct里
            m_stHelixOffsetData._HelixTurnType = GetConnerStyle();
            //将struct类型的Helix Offset数据返回
            return m_stHelixOffsetData;
        }

        public Lorderia.Framework.Hatch.HatchPatternHelix GetHelixHatchPattern(Lorderia.Framework.Hatch.HatchPatternHelix aHatchPatternHelix)
        {
            // Builds a new pattern from the widgets on each call. float.Parse uses the current
            // culture and throws FormatException on empty or unparseable text; GetHelixOffsetData
            // parses the same way.
            return new Lorderia.Framework.Hatch.HatchPatternHelix()
            {
                HelixGap = float.Parse(textBox_HelixGap.Text),
                CornerStyle = GetConnerStyle(),
                HelixStyle = GetHatchDirection()
            };
        }
        public Lorderia.Framework.Hatch.HatchPatternHelix SetHelixHatchPattern(Lorderia.Framework.Hatch.HatchPatternHelix aHatchPatternHelix)
        {
            // Copies only the gap, corner style and helix style into a new instance, so the
            // caller's object is not changed; a null argument throws NullReferenceException.
            return new Lorderia.Framework.Hatch.HatchPatternHelix()
            {
                HelixGap = aHatchPatternHelix.HelixGap,
                CornerStyle = aHatchPatternHelix.CornerStyle,
                HelixStyle = aHatchPatternHelix.HelixStyle
            };
        }

        /// <summary>
        /// 从Dialog中的combobox中获取helix转角样式的Style
        /// </summary>
        /// <returns>
        /// 返回Struct类型_stHelixOffsetData的转角样式参数
        /// </returns>
        public Lorderia.Framework.Hatch.HatchCornerStyle GetConnerStyle()
        {
            // Index 0 gives Round and 1 gives None. Any other index, including -1 when nothing is
            // selected, gives Sharp.
            switch (comboBox_TurnStyle.SelectedIndex)
            {
                case 0:
                    return Lorderia.Framework.Hatch.HatchCornerStyle.Round;
                case 1:
                    return Lorderia.Framework.Hatch.HatchCornerStyle.None;
                default:
                    return Lorderia.Framework.Hatch.HatchCornerStyle.Sharp;
            }

        }

        /// <summary>
        /// 从Dialog中的combobox中获取helix转法规方向的Style
        /// </summary>
        /// <returns>
        /// 返回Struct类型_stHelixOffsetData的转法规方向参数
        /// </returns>
        public Lorderia.Framework.Hatch.HelixStyle GetHatchDirection()
        {
            int hatchcBoxDirection = comboBox_OffsetDirection.SelectedIndex;

            // Index 0 gives Clockwise; 1, or -1 with no selection, gives CounterClockwise.
            switch (hatchcBoxDirection)
            {
                case 0:
                    return Lorderia.Framework.Hatch.HelixStyle.Clockwise;
                default:
                    return Lorderia.Framework.Hatch.HelixStyle.CounterClockwise;
            }
        }

        /// <summary>
        /// 从Dialog中的Gap textbox上获取数值
        /// </summary>
        /// <returns>
        /// Helix line 间隙大小，string类型
        /// </returns>
        public string GetOffsetSpace()
        {
            // Returns the raw text without parsing or range checks.
            return textBox_HelixGap.Text;
        }

        /// <summary>
        /// 从Dialog中的Helix method combobox中获取方法类型
        /// </summary>
        /// <returns>
        /// Helix Method 类型，string类型
        /// </returns>
        public string GetOffsetStyle()
        {
            // Returns the shown item text, not the HelixStyle value that GetHatchDirection maps.
            return comboBox_OffsetDirection.Text;
        }

        /// <summary>
        /// 对于控制串数据输入的合法性。
        /// </summary>
        private void textBox_HelixGap_KeyPress(object sender, KeyPressEventArgs e)
        {
            int charnum = 0;
            charnum = this.textBox_HelixGap.Text.Length;
            // Once the text is longer than 7 characters, every key except Backspace is rejected,
            // whatever is selected.
            if (charnum > 7)
            {  //最大位数，6位整数，1位小数和一个小数点
                if (e.KeyChar != (char)Keys.Back)
                {   //8是退格键
                    e.Handled = true;
                    return;
                }
            }
            // Accepts only numeric characters, the dot and Backspace; every other key is rejected
            // at the else branch.
            if ((Char.IsNumber(e.KeyChar)) || (e.KeyChar == '.') || (e.KeyChar == (char)Keys.Back) || (e.KeyChar == '.'))
            {
                e.Handled = false;
                int dotCount = 0;
                int afterDot = 0;
                int dotPosition = -1;
                bool dotEntered = false;
                // The checks below sit inside the loop, so they run again at every character
                // position and can only set Handled to true.
                for (int i = 0; i < this.textBox_HelixGap.Text.Length; i++)
                {
                    if (this.textBox_HelixGap.Text[i] == '.')
                    {
                        dotCount++;
                        dotEntered = true;
                        dotPosition = i;
                    }
                    // Counts the digits after the dot, and only when the typed key is neither
                    // Backspace nor a dot.
                    if (dotEntered == true)
                    {//对数据小数点后的位数进行限制
                        //8是退格键，46是小数点
                        if ((Char.IsNumber(this.textBox_HelixGap.Text[i])) && ((e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.')))
                        {
                            afterDot++;
                        }
                    }
                    //如果已经存在小数点了则不再输入小数点了
                    if (dotCount >= 1)
                    {
                        // A second dot is rejected unless the selection being typed over contains
                        // the existing dot.
                        if (e.KeyChar == '.')
                        {
                            if (this.textBox_HelixGap.SelectedText.IndexOf('.') == -1)//非替换状态
                                e.Handled = true;
                        }

                    }
                    //只可以输入2位小数
                    if (dotEntered == false)
                    {
                        // Until the scan reaches a dot, a typed dot is rejected if more than 2
                        // characters would follow it. Example: text "12345" with the caret at 1
                        // and no selection gives 5-1-0=4, which is over 2, so the dot is blocked.
                        if (e.KeyChar == '.')
                        {
                            if (this.textBox_HelixGap.Text.Length - this.textBox_HelixGap.SelectionStart - this.textBox_HelixGap.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    // With four digits already after the dot, a digit typed after the dot with no
                    // selection is rejected. Example: "1.2345" with the caret at the end blocks a
                    // fifth decimal.
                    if (afterDot == 4)
                    {
                        //8是退格键，46是小数点
                        if (this.textBox_HelixGap.SelectionStart > this.textBox_HelixGap.Text.IndexOf('.') && this.textBox_HelixGap.SelectedText.Length == 0 && (e.KeyChar != '.' && e.KeyChar != (char)Keys.Back))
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
        /// 判断dialog中的textbox是否有不正确的数据
        /// </summary>
        /// <returns>
        /// dialog中的textbox有不正确的数据被填入返回true，否则返回false
        /// </returns>
        public bool IsTextempty()
        {
            bool flags = false;
            // Only children of type TextBoxX are checked. The result is true if any of them has
            // error text set on errorProvider1.
            foreach (Control ctl in this.Controls)
            {
                if (ctl is DevComponents.DotNetBar.Controls.TextBoxX)
                {
                    string text = errorProvider1.GetError(ctl);
                    // GetError returns an empty string when no error is set, so a non-empty result
                    // marks bad input.
                    if (errorProvider1.GetError(ctl) != "")
                    {
                        flags = true;
                    }

                }
            }
            return flags;
        }
        private string SetOffsetCornerStyleText(HatchCornerStyle CornerStyle)
        {
            // Round maps to the first turn-style item, and every other corner style maps to the
            // second item.
            switch (CornerStyle)
            {
                case HatchCornerStyle.Round:
                    return this.comboItem3.Text.ToString();
                default:
                    return this.comboItem4.Text.ToString();
            }
        }
        private string SetOffsetDirectionText(HelixStyle HelixOffsetStyle)
        {
            // Clockwise maps to the first direction item, and every other style maps to the second
            // item.
            switch (HelixOffsetStyle)
            {
                case HelixStyle.Clockwise:
                    return this.comboItem1.Text.ToString();
                default:
                    return this.comboItem2.Text.ToString();
            }

        }

        /// <summary>
        /// 刷新界面使其显示与选择图元相关的值
        /// </summary>
        public void RefreshUI(HatchPatternHelix apatten)
        {
            // The gap is shown with the default float formatting of the current culture.
            textBox_HelixGap.Text = apatten.HelixGap.ToString();
            // Sets the drop-down text to one of its items' own texts, which is how the matching
            // entry is shown.
            comboBox_OffsetDirection.Text = SetOffsetDirectionText(apatten.HelixStyle);
            comboBox_TurnStyle.Text = SetOffsetCornerStyleText(apatten.CornerStyle);
        }

        private void comboBox_OffsetDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_HelixPattern.HelixStyle = GetHatchDirection();
        }

        private void comboBox_TurnStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_HelixPattern.CornerStyle = GetConnerStyle();
        }
        private void textBox_HelixGap_TextChanged(object sender, EventArgs e)
        {
            // Reads the control's numeric value rather than parsing Text. In the designer that
            // value is limited to at least 0.0001, with zero and negatives not allowed.
            m_HelixPattern.HelixGap = textBox_HelixGap.TextBoxValue;
        }
    }
}
