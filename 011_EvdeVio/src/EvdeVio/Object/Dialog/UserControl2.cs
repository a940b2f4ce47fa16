/*
 * A user control that edits an offset hatch: a gap value, an inward or outward direction, and a
 * corner style. RefreshUI pushes a HatchPatternOffset into the controls, and each control's change
 * handler copies the edit into the shared m_OffsetPattern field. The Get methods instead rebuild
 * their results from the controls' current state. Combo indexes map to enums through
 * GetConnerStyle and GetHatchDirection, and the private text helpers map enums back to item text
 * for RefreshUI.
 */
using System;
using System.Windows.Forms;
using Lorderia.Framework.Hatch;

namespace EvdeVio.Object.Dialog
{
    public partial class UserControl2 : UserControl
    {
        public UserControl2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handlers write into whatever object this field holds, so after this call they change
        /// the caller's pattern. The cast throws InvalidCastException if aHatchLine is some other
        /// non-null HatchPattern type.
        /// </summary>
        public void TransOffsetPattern(HatchPattern aHatchLine)
        {
            m_OffsetPattern = (HatchPatternOffset)aHatchLine;
        }
        public string GetOffsetSpace()
        {
            return textBox_OffsetSpace.Text;
        }

        /// <summary>
        /// Reads the gap, direction and corner style from the controls into the stored field and
        /// returns it.
        /// </summary>
        public _stOffsetHatchData GetOffsetHatchData()
        {
            m_stOffsetHatchData._OffsetSpace = textBox_OffsetSpace.TextBoxValue;
            m_stOffsetHatchData._OffsetHatchDirection = GetHatchDirection();
            m_stOffsetHatchData._offsetTurnType = GetConnerStyle();

            return m_stOffsetHatchData;
        }

        /// <summary>
        /// Builds a new pattern with only OffsetGap, OffsetStyle and CornerStyle copied from the
        /// argument. Neither the controls nor m_OffsetPattern are touched.
        /// </summary>
        public HatchPatternOffset SetOffsetHatchPattern(HatchPatternOffset aHatchPatternOffset)
        {
            HatchPatternOffset OffsetPattern = new HatchPatternOffset();

            OffsetPattern.OffsetGap = aHatchPatternOffset.OffsetGap;
            OffsetPattern.OffsetStyle = aHatchPatternOffset.OffsetStyle;
            OffsetPattern.CornerStyle = aHatchPatternOffset.CornerStyle;

            return OffsetPattern;
        }

        /// <summary>
        /// The result comes entirely from the current control state.
        /// </summary>
        public HatchPatternOffset GetOffsetHatchPattern(HatchPatternOffset aHatchPatternOffset)
        {
            HatchPatternOffset OffsetPattern = new HatchPatternOffset();

            // Reads TextBoxValue, as GetOffsetHatchData does.
            OffsetPattern.OffsetGap = this.textBox_OffsetSpace.TextBoxValue;
            OffsetPattern.OffsetStyle = GetHatchDirection();
            OffsetPattern.CornerStyle = GetConnerStyle();
            return OffsetPattern;
        }
        /// <summary>
        /// Index 0 gives round and 1 gives sharp. Any other index, including -1 when nothing is
        /// selected, gives bevel.
        /// </summary>
        public HatchCornerStyle GetConnerStyle()
        {
            switch (comboBox_Turnstyle.SelectedIndex)
            {
                case 0:
                    return HatchCornerStyle.CornerRound;
                case 1:
                    return HatchCornerStyle.CornerSharp;
                default:
                    return HatchCornerStyle.CornerBevel;
            }
        }
        /// <summary>
        /// Only index 0 gives inward. Index 1, or -1 with no selection, gives outward.
        /// </summary>
        public HatchOffsetStyle GetHatchDirection()
        {
            int intValue = this.comboBox_OffsetDirection.SelectedIndex;
            switch (intValue)
            {
                case 0:
                    return HatchOffsetStyle.OffsetInward;
                default:
                    return HatchOffsetStyle.OffsetOutward;
            }
        }
        /// <summary>
        /// Returns true if any direct child that is a TextBoxX has non-empty error text on
        /// errorProvider1. Nested controls are not searched.
        /// </summary>
        public bool IsTextempty()
        {
            bool fPopup = false;
            string ToolTip;
            foreach (Control item in Controls)
            {
                if (item is DevComponents.DotNetBar.Controls.TextBoxX)
                {
                    ToolTip = this.errorProvider1.GetError(item);
                    if (this.errorProvider1.GetError(item) != "")
                    {
                        fPopup = true;
                    }
                }
            }
            return fPopup;
        }

        private string SetOffsetCornerStyleText(HatchCornerStyle CornerStyle)
        {
            // CornerBevel clears the selection, which reads back as bevel. Every other style
            // except CornerRound shows comboItem4's text.
            switch (CornerStyle)
            {
                case HatchCornerStyle.CornerRound:

                    return comboItem3.Text.ToString();

                case HatchCornerStyle.CornerBevel:

                    return null;

                default:

                    return comboItem4.Text.ToString();

            }


        }

        private string SetOffsetDirectionText(HatchOffsetStyle OffsetStyle)
        {
            switch (OffsetStyle)
            {
                case HatchOffsetStyle.OffsetInward:

                    return comboItem1.Text.ToString();

                default:

                    return comboItem2.Text.ToString();

            }
        }

        /// <summary>
        /// The gap is set first, then the two combo texts. Setting Text on a drop-down list selects
        /// the item with that text, which can raise SelectedIndexChanged and copy the value back
        /// into m_OffsetPattern.
        /// </summary>
        public void RefreshUI(HatchPatternOffset apatten)
        {
            this.textBox_OffsetSpace.TextBoxValue = apatten.OffsetGap;

            this.comboBox_Turnstyle.Text = SetOffsetCornerStyleText(apatten.CornerStyle);

            this.comboBox_OffsetDirection.Text = SetOffsetDirectionText(apatten.OffsetStyle);
        }

        private void comboBox_OffsetDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_OffsetPattern.OffsetStyle = GetHatchDirection();
        }

        private void comboBox_Turnstyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_OffsetPattern.CornerStyle = GetConnerStyle();
        }

        /// <summary>
        /// TextBoxValue is copied on every text change, so m_OffsetPattern follows the box as the
        /// user types (0.2 by default).
        /// </summary>
        private void textBox_OffsetSpace_TextChanged(object sender, EventArgs e)
        {
            m_OffsetPattern.OffsetGap = this.textBox_OffsetSpace.TextBoxValue;
        }
    }
}
