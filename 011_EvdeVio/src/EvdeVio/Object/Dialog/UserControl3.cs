/*
 * Edits the inside and outside offset gaps, offset counts and corner style of an offset hatch
 * pattern through four numeric boxes and a combo box. Each box's TextChanged handler and the
 * combo's SelectedIndexChanged handler write the new value straight into m_OffsetInOutPattern.
 * GetInOutOffsetData and GetInOutOffsetPattern instead re-read the box text and build fresh
 * values. RefreshUI loads a pattern into the controls, which fires those handlers.
 * TransOffsetInOutPattern must therefore run before RefreshUI and before any edits if the caller's
 * pattern is the one meant to be updated.
 */
using System;
using System.Windows.Forms;

using Lorderia.Framework.Hatch;
using Lorderia.Framework;
using NumericTextBox;

namespace EvdeVio.Object.Dialog
{
    public partial class UserControl3 : UserControl
    {
        /// <summary>
        /// Target of every change handler. It stays a default-constructed pattern until
        /// TransOffsetInOutPattern replaces it.
        /// </summary>
        private HatchPatternOffsetInOut m_OffsetInOutPattern = new HatchPatternOffsetInOut();
        _stInOutOffsetData m_stInOutOffsetData;

        public UserControl3()
        {
            InitializeComponent();
        }

        public void TransOffsetInOutPattern(HatchPattern aHatchLine)
        {
            // The cast throws InvalidCastException when aHatchLine is not a
            // HatchPatternOffsetInOut. From here on, the change handlers update this object.
            m_OffsetInOutPattern = (HatchPatternOffsetInOut)aHatchLine;
        }

        public _stInOutOffsetData GetInOutOffsetData()
        {
            // float.Parse and Convert.ToInt32 use the current culture and throw FormatException on
            // text that is not a number. An empty box, or "2.5" in a count box, would throw here.
            m_stInOutOffsetData._InOffsetSpace = float.Parse(textBox_InOffsetGap.Text);
            m_stInOutOffsetData._InOffsetTimes = Convert.ToInt32(textBox_InOffsetTimes.Text);

            m_stInOutOffsetData._outOffsetSpace = float.Parse(textBox_OutOffsetGap.Text);
            m_stInOutOffsetData._OutOffsetTimes = Convert.ToInt32(textBox_OutOffsetTimes.Text);
            m_stInOutOffsetData._InOutOffsetTurnType = (GetConnerStyle());
            return m_stInOutOffsetData;

        }
        /// <summary>
        /// Builds a new pattern from the box text alone. The argument and m_OffsetInOutPattern are
        /// not read.
        /// </summary>
        public HatchPatternOffsetInOut GetInOutOffsetPattern(HatchPatternOffsetInOut aHatchPatternOffsetInOut)
        {
            HatchPatternOffsetInOut tempHatchPatternOffsetInOut = new HatchPatternOffsetInOut();

            tempHatchPatternOffsetInOut.InsideOffsetGap = float.Parse(textBox_InOffsetGap.Text);
            tempHatchPatternOffsetInOut.InsideOffsetCount = Convert.ToInt32(textBox_InOffsetTimes.Text);

            tempHatchPatternOffsetInOut.OutsideOffsetGap = float.Parse(textBox_OutOffsetGap.Text);
            tempHatchPatternOffsetInOut.OutsideOffsetCount = Convert.ToInt32(textBox_OutOffsetTimes.Text);
            tempHatchPatternOffsetInOut.CornerStyle = (GetConnerStyle());
            return tempHatchPatternOffsetInOut;
        }

        /// <summary>
        /// Returns a field-by-field copy of the argument. It touches neither the controls nor
        /// m_OffsetInOutPattern.
        /// </summary>
        public HatchPatternOffsetInOut SetInOutOffsetPattern(HatchPatternOffsetInOut aHatchPatternOffsetInOut)
        {
            HatchPatternOffsetInOut tempHatchPatternOffsetInOut = new HatchPatternOffsetInOut();

            tempHatchPatternOffsetInOut.InsideOffsetGap = aHatchPatternOffsetInOut.InsideOffsetGap;
            tempHatchPatternOffsetInOut.InsideOffsetCount = aHatchPatternOffsetInOut.InsideOffsetCount;
            tempHatchPatternOffsetInOut.OutsideOffsetGap = aHatchPatternOffsetInOut.OutsideOffsetGap;
            tempHatchPatternOffsetInOut.OutsideOffsetCount = aHatchPatternOffsetInOut.OutsideOffsetCount;
            tempHatchPatternOffsetInOut.CornerStyle = aHatchPatternOffsetInOut.CornerStyle;
            return tempHatchPatternOffsetInOut;
        }

        public HatchCornerStyle GetConnerStyle()
        {
            // Index 0 maps to NotRounded and 1 to Free. Any other index, including -1 when nothing
            // is selected, maps to Circular.
            switch (comboBox_TurnStyle.SelectedIndex)
            {
                case 0:
                    return HatchCornerStyle.NotRounded;
                case 1:
                    return HatchCornerStyle.Free;
                default:
                    return HatchCornerStyle.Circular;
            }
        }
        public string GetInwardOffsetSpace()
        {
            return textBox_InOffsetGap.Text;
        }
        public string GetInwardOffsetTime()
        {
            return textBox_InOffsetTimes.Text;
        }
        public string GetOutwardOffsetSpace()
        {
            return textBox_OutOffsetGap.Text;
        }
        public string GetOutwardOffsetTime()
        {
            return textBox_OutOffsetTimes.Text;
        }

        /// <summary>
        /// Checks only direct children of this control that are TextBoxX instances. It returns true
        /// if any of them has an error message set on errorProvider1.
        /// </summary>
        public bool IsTextempty()
        {
            bool bTextempty = false;
            string strError;
            foreach (Control ctrl in Controls)
            {
                if (ctrl is DevComponents.DotNetBar.Controls.TextBoxX)
                {
                    strError = errorProvider1.GetError(ctrl);
                    // Both conditions test for a non-empty error text, so any message at all sets
                    // the result to true.
                    if (!(errorProvider1.GetError(ctrl) == string.Empty) || errorProvider1.GetError(ctrl) != "")
                    {
                        bTextempty = true;
                    }
                }
            }
            return bTextempty;
        }
        /// <summary>
        /// NotRounded selects the first item and Free the second; Circular returns null, which
        /// clears the selection so GetConnerStyle reads it back as Circular.
        /// </summary>
        private string SetOffsetCornerStyleText(HatchCornerStyle CornerStyle)
        {
            switch (CornerStyle)
            {
                case HatchCornerStyle.NotRounded:
                    return comboItem3.Text.ToString();

                case HatchCornerStyle.Circular:
                    return null;

                default:
                    return comboItem4.Text.ToString();

            }

        }
        /// <summary>
        /// Each assignment fires that box's TextChanged handler, so the values are also copied into
        /// m_OffsetInOutPattern. ToString uses the current culture, which matches the float.Parse
        /// calls in the getters.
        /// </summary>
        public void RefreshUI(HatchPatternOffsetInOut apatten)
        {
            textBox_InOffsetGap.Text = apatten.InsideOffsetGap.ToString();
            textBox_InOffsetTimes.Text = apatten.InsideOffsetCount.ToString();
            textBox_OutOffsetGap.Text = apatten.OutsideOffsetGap.ToString();
            textBox_OutOffsetTimes.Text = apatten.OutsideOffsetCount.ToString();
            comboBox_TurnStyle.Text = SetOffsetCornerStyleText(apatten.CornerStyle);
        }

        private void comboBox_TurnStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the stored pattern in step with the combo. Clearing the selection therefore
            // stores Circular.
            m_OffsetInOutPattern.CornerStyle = GetConnerStyle();
        }

        private void textBox_InOffsetGap_TextChanged(object sender, EventArgs e)
        {
            m_OffsetInOutPattern.InsideOffsetGap = (float)textBox_InOffsetGap.TextBoxValue;
        }

        private void textBox_InOffsetTimes_TextChanged(object sender, EventArgs e)
        {
            // The (int) cast truncates toward zero, for example 2.9 becomes 2.
            m_OffsetInOutPattern.InsideOffsetCount = (int)textBox_InOffsetTimes.TextBoxValue;
        }

        private void textBox_OutOffsetGap_TextChanged(object sender, EventArgs e)
        {
            m_OffsetInOutPattern.OutsideOffsetGap = (float)textBox_OutOffsetGap.TextBoxValue;
        }

        private void textBox_OutOffsetTimes_TextChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one:
            // 2.5 becomes 2 and 3.5 becomes 4. The inside-count handler truncates instead.
            m_OffsetInOutPattern.OutsideOffsetCount = Convert.ToInt32(textBox_OutOffsetTimes.TextBoxValue);
        }



    }
}
