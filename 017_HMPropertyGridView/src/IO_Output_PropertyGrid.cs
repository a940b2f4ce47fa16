/*
 * Edits an HM_IO_Output shape through two rows of sixteen check boxes and a numeric delay box.
 * setobject copies the shape's two bit masks, output value and delay into fields and controls,
 * then ticks each box from its bit. Each box's CheckedChanged handler sets or clears one bit in
 * m_Temp_Valid_IO_Value or m_Temp_IO_Output_Value, and each Valid box also enables or disables the
 * Set box with the same index. SetValue derives the output as the AND of the two masks and writes
 * all four values back to the shape. setobject has to run before SetValue, because SetValue
 * dereferences io_output.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DrataTix;


namespace HM_PropertyGridView
{
    public partial class IO_Output_PropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Shape being edited. It is null until setobject runs, and getobject returns it unchanged.
        /// </summary>
        private DrataTix.HM_IO_Output io_output = null;
        /// <summary>
        /// Bit i mirrors checkBoxX_Set{i}. Only bits 0 to 15 are changed here; bits 16 and up keep
        /// whatever setobject loaded.
        /// </summary>
        uint m_Temp_IO_Output_Value = 0;
        /// <summary>
        /// Bit i mirrors checkBoxX_Valid{i} and decides whether the Set bit with the same index
        /// reaches the output in SetValue.
        /// </summary>
        uint m_Temp_Valid_IO_Value = 0;

        /// <summary>
        /// Only SetValue fills this from numeric_Time. setobject loads the shape's delay into the
        /// text box, not into this field, so Get_Delayus returns 0 until SetValue has run.
        /// </summary>
        uint Delayus = 0;
        /// <summary>
        /// Loaded from the shape in setobject and recomputed in SetValue. Ticking boxes does not
        /// change it on its own.
        /// </summary>
        uint OutPut_IO_Value = 0;


        public IO_Output_PropertyGrid()
        {
            InitializeComponent();
        }

        #region 重新基类函数
        public override Lorderia.Framework.Shapes.LorderiaShape getobject()
        {
            // Returns the same instance passed to setobject, so edits written by SetValue are
            // visible to the caller through it.
            return io_output;
        }
        public override void setobject(Lorderia.Framework.Shapes.LorderiaShape lorderia)
        {
            // A shape of another type makes this cast throw InvalidCastException. A null argument
            // passes the cast and then fails on the next line.
            io_output = (DrataTix.HM_IO_Output)lorderia;
            m_Temp_IO_Output_Value = io_output.Temp_IO_Output_Value;
            m_Temp_Valid_IO_Value = io_output.Temp_Valid_IO_Value;
            OutPut_IO_Value = io_output.OutPut_IO_Value;
            // TextBoxValue is a float, so large delays are rounded: 16777217 is shown as 16777216.
            numeric_Time.TextBoxValue = io_output.Delayus;

            // The mask fields are assigned before these calls. Any handler raised by assigning
            // Checked then sets or clears a bit to the value it already has. Valid boxes are set
            // first so the Set boxes' Enabled state is updated before their ticks are set.
            setTemp_Valid_IO_Value();
            setTemp_IO_Output_Value();
        }

        public override void SetValue()
        {
            // The float-to-uint cast drops the fraction, so an entry of 12.7 stores 12.
            // numeric_Time is configured to reject negative input.
            Delayus = (uint)numeric_Time.TextBoxValue;
            // Set bits whose Valid bit is clear are dropped. For example, Set 0x0005 (bits 0 and
            // 2) AND Valid 0x0006 (bits 1 and 2) gives 0x0004.
            OutPut_IO_Value = m_Temp_IO_Output_Value & m_Temp_Valid_IO_Value;

            // Both masks are stored unmasked, so a Set tick under a cleared Valid box survives and
            // reappears the next time setobject loads this shape.
            io_output.Temp_IO_Output_Value = m_Temp_IO_Output_Value;
            io_output.Temp_Valid_IO_Value = m_Temp_Valid_IO_Value;
            io_output.OutPut_IO_Value = OutPut_IO_Value;
            io_output.Delayus = Delayus;
        }
        #endregion

        #region 私有函数

        //倒序
        void StringReverse(ref string str)
        {
            // Builds the reversed copy one character at a time, so "110" becomes "011".
            string temp = "";
            for (int i = str.Length - 1; i >= 0; i--)
            {
                temp = temp + str[i];
            }
            str = temp;
        }
        void setTemp_Valid_IO_Value()
        {
            // Gives binary digits with the most significant bit first and no leading zeros. For
            // example, 6 gives "110" and 0 gives "0".
            String str = Convert.ToString(m_Temp_Valid_IO_Value, 2);
            // After reversing, str[i] holds bit i. "110" becomes "011", so str[1] and str[2] are
            // '1'.
            StringReverse(ref str);

            // A uint has at most 32 binary digits, so padding to 33 keeps indexes 0 to 15 valid
            // for every value. For example, 0 becomes "0" followed by 32 zeros.
            int length = str.Length;
            //将str用0补足至33位
            if (length < 33)
            {
                for (int i = 0; i < 33 - length; i++)
                {
                    str += '0';
                }
            }

            // Ticks boxes whose bit is 1 and unticks those whose bit is 0. Bits 16 and up are
            // ignored.
            checkBoxX_Valid0.Checked = (str[0] == '1');
            checkBoxX_Valid1.Checked = (str[1] == '1');
            checkBoxX_Valid2.Checked = (str[2] == '1');
            checkBoxX_Valid3.Checked = (str[3] == '1');
            checkBoxX_Valid4.Checked = (str[4] == '1');
            checkBoxX_Valid5.Checked = (str[5] == '1');
            checkBoxX_Valid6.Checked = (str[6] == '1');
            checkBoxX_Valid7.Checked = (str[7] == '1');
            checkBoxX_Valid8.Checked = (str[8] == '1');
            checkBoxX_Valid9.Checked = (str[9] == '1');
            checkBoxX_Valid10.Checked = (str[10] == '1');
            checkBoxX_Valid11.Checked = (str[11] == '1');
            checkBoxX_Valid12.Checked = (str[12] == '1');
            checkBoxX_Valid13.Checked = (str[13] == '1');
            checkBoxX_Valid14.Checked = (str[14] == '1');
            checkBoxX_Valid15.Checked = (str[15] == '1');
        }
        /// <summary>
        /// Same decoding as setTemp_Valid_IO_Value, applied to the output mask. Set boxes receive
        /// their ticks even when their Valid box has disabled them.
        /// </summary>
        void setTemp_IO_Output_Value()
        {
            String str = Convert.ToString(m_Temp_IO_Output_Value, 2);
            StringReverse(ref str);

            int length = str.Length;
            //将str用0补足至33位
            if (length < 33)
            {
                for (int i = 0; i < 33 - length; i++)
                {
                    str += '0';
                }
            }

            // Runs after the Valid boxes are set, so a box may be ticked and disabled at the same
            // time.
            checkBoxX_Set0.Checked = (str[0] == '1');
            checkBoxX_Set1.Checked = (str[1] == '1');
            checkBoxX_Set2.Checked = (str[2] == '1');
            checkBoxX_Set3.Checked = (str[3] == '1');
            checkBoxX_Set4.Checked = (str[4] == '1');
            checkBoxX_Set5.Checked = (str[5] == '1');
            checkBoxX_Set6.Checked = (str[6] == '1');
            checkBoxX_Set7.Checked = (str[7] == '1');
            checkBoxX_Set8.Checked = (str[8] == '1');
            checkBoxX_Set9.Checked = (str[9] == '1');
            checkBoxX_Set10.Checked = (str[10] == '1');
            checkBoxX_Set11.Checked = (str[11] == '1');
            checkBoxX_Set12.Checked = (str[12] == '1');
            checkBoxX_Set13.Checked = (str[13] == '1');
            checkBoxX_Set14.Checked = (str[14] == '1');
            checkBoxX_Set15.Checked = (str[15] == '1');
        }
        #endregion

        #region checkbox.CheckedChanged
        /// <summary>
        /// Keeps bit 0 of the valid mask equal to this box. Disabling the matching Set box leaves
        /// its tick and its bit in m_Temp_IO_Output_Value untouched; only the AND in SetValue drops
        /// that bit.
        /// </summary>
        private void checkBoxX_Valid0_CheckedChanged(object sender, EventArgs e)
        {

            if (checkBoxX_Valid0.Checked)
            {
                checkBoxX_Set0.Enabled = true;
                // The int constant 1 fits in a uint, so it converts implicitly for the OR.
                m_Temp_Valid_IO_Value |= 0x00000001;
            }
            else
            {
                checkBoxX_Set0.Enabled = false;
                // The u suffix is required: ~0x00000001 without it is the int constant -2, which
                // cannot convert implicitly to uint. ~0x00000001u is 0xFFFFFFFE and clears only
                // bit 0.
                m_Temp_Valid_IO_Value &= ~0x00000001u;
            }
        }
        /// <summary>
        /// Same pattern for index 1 with mask 0x2. Each later handler doubles the mask, up to
        /// 0x8000 for index 15.
        /// </summary>
        private void checkBoxX_Valid1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid1.Checked)
            {
                checkBoxX_Set1.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000002;
            }
            else
            {
                checkBoxX_Set1.Enabled = false;
                m_Temp_Valid_IO_Value &= ~0x00000002u;
            }

        }
        private void checkBoxX_Valid2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid2.Checked)
            {
                checkBoxX_Set2.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000004;
            }
            else
            {
                checkBoxX_Set2.Enabled = false;
                m_Temp_Valid_IO_Value &= ~0x00000004u;
            }

        }
        private void checkBoxX_Valid3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid3.Checked)
            {
                checkBoxX_Set3.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000008;
            }
            else
            {
                checkBoxX_Set3.Enabled = false;
                m_Temp_Valid_IO_Value &= ~0x00000008u;
            }
        }
        private void checkBoxX_Valid4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid4.Checked)
            {
                checkBoxX_Set4.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000010;
            }
            else
            {
                checkBoxX_Set4.Enabled = false;
                m_Temp_Valid_IO_Value &= ~0x00000010u;
            }
        }
        private void checkBoxX_Valid5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid5.Checked)
            {
                checkBoxX_Set5.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000020;
            }
            else
            {
                checkBoxX_Set5.Enabled = false;
                m_Temp_Valid_IO_Value &= ~0x00000020u;
            }

        }
        private void checkBoxX_Valid6_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid6.Checked)
            {
                checkBoxX_Set6.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000040;
            }
            else
            {
                checkBoxX_Set6.Enabled = false;
                m_Temp_Valid_IO_Value &= ~0x00000040u;
            }

        }
        private void checkBoxX_Valid7_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid7.Checked)
            {
                checkBoxX_Set7.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000080;
            }
            else
            {
                checkBoxX_Set7.Enabled = false;

                // Clears bit 7, and 0xFFFFFF7F keeps all other bits, including bits 16 and up
                // loaded from the shape.
                m_Temp_Valid_IO_Value &= ~0x00000080u;
            }
        }

        private void checkBoxX_Valid8_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid8.Checked)
            {
                checkBoxX_Set8.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000100;
            }
            else
            {
                checkBoxX_Set8.Enabled = false;

                m_Temp_Valid_IO_Value &= ~0x00000100u;
            }
        }
        private void checkBoxX_Valid9_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid9.Checked)
            {
                checkBoxX_Set9.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000200;
            }
            else
            {
                checkBoxX_Set9.Enabled = false;

                m_Temp_Valid_IO_Value &= ~0x00000200u;
            }
        }
        private void checkBoxX_Valid10_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid10.Checked)
            {
                checkBoxX_Set10.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000400;
            }
            else
            {
                checkBoxX_Set10.Enabled = false;

                m_Temp_Valid_IO_Value &= ~0x00000400u;
            }
        }
        private void checkBoxX_Valid11_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid11.Checked)
            {
                checkBoxX_Set11.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00000800;
            }
            else
            {
                checkBoxX_Set11.Enabled = false;

                m_Temp_Valid_IO_Value &= ~0x00000800u;
            }
        }
        private void checkBoxX_Valid12_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid12.Checked)
            {
                checkBoxX_Set12.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00001000;
            }
            else
            {
                checkBoxX_Set12.Enabled = false;

                m_Temp_Valid_IO_Value &= ~0x00001000u;
            }
        }
        private void checkBoxX_Valid13_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid13.Checked)
            {
                checkBoxX_Set13.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00002000;
            }
            else
            {
                checkBoxX_Set13.Enabled = false;

                m_Temp_Valid_IO_Value &= ~0x00002000u;
            }
        }
        private void checkBoxX_Valid14_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid14.Checked)
            {
                checkBoxX_Set14.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00004000;
            }
            else
            {
                checkBoxX_Set14.Enabled = false;

                m_Temp_Valid_IO_Value &= ~0x00004000u;
            }
        }
        /// <summary>
        /// Highest index the boxes cover. No control ever changes bits 16 to 31 of the valid mask.
        /// </summary>
        private void checkBoxX_Valid15_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Valid15.Checked)
            {
                checkBoxX_Set15.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x00008000;
            }
            else
            {
                checkBoxX_Set15.Enabled = false;

                m_Temp_Valid_IO_Value &= ~0x00008000u;
            }
        }

        /// <summary>
        /// Returns the output stored by setobject or computed by the last SetValue. Ticks made
        /// since then are not included until SetValue runs again.
        /// </summary>
        public uint Get_OutPut_IO()
        {
            return OutPut_IO_Value;
        }
        /// <summary>
        /// Returns the delay truncated to a whole number by SetValue. It returns 0 if SetValue has
        /// never run on this instance.
        /// </summary>
        public uint Get_Delayus()
        {
            return Delayus;
        }
        #endregion

        #region checkbox.CheckedChanged
        /// <summary>
        /// Records the tick in bit 0 of the output mask whether or not Valid0 is ticked. The two
        /// masks meet only in SetValue.
        /// </summary>
        private void checkBoxX_Set0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set0.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000001;
            }
            else
            {
                // Uses the same uint complement as the Valid handlers, so only bit 0 is cleared.
                m_Temp_IO_Output_Value &= ~0x00000001u;
            }
        }
        /// <summary>
        /// Same set-or-clear pattern for bit 1 (0x2). The masks double through bit 15 (0x8000).
        /// </summary>
        private void checkBoxX_Set1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set1.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000002;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000002u;
            }
        }
        private void checkBoxX_Set2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set2.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000004;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000004u;
            }
        }
        private void checkBoxX_Set3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set3.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000008;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000008u;
            }
        }
        private void checkBoxX_Set4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set4.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000010;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000010u;
            }
        }
        private void checkBoxX_Set5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set5.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000020;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000020u;
            }

        }
        private void checkBoxX_Set6_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set6.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000040;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000040u;
            }

        }

        private void checkBoxX_Set7_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set7.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000080;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000080u;
            }

        }
        /// <summary>
        /// Box 8 maps to 0x100, one step past the low byte, following the same doubling.
        /// </summary>
        private void checkBoxX_Set8_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set8.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000100;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000100u;
            }

        }
        private void checkBoxX_Set9_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set9.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000200;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000200u;
            }
        }
        private void checkBoxX_Set10_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set10.Checked)
            {

                m_Temp_IO_Output_Value |= 0x00000400;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000400u;
            }
        }
        private void checkBoxX_Set11_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set11.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00000800;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00000800u;
            }
        }
        private void checkBoxX_Set12_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set12.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00001000;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00001000u;
            }
        }
        private void checkBoxX_Set13_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set13.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00002000;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00002000u;
            }
        }
        private void checkBoxX_Set14_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set14.Checked)
            {

                m_Temp_IO_Output_Value |= 0x00004000;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00004000u;
            }
        }
        /// <summary>
        /// Last Set box. Bits 16 to 31 of the output mask keep the values loaded from the shape,
        /// and SetValue still ANDs them with the matching valid bits.
        /// </summary>
        private void checkBoxX_Set15_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Set15.Checked)
            {
                m_Temp_IO_Output_Value |= 0x00008000;
            }
            else
            {
                m_Temp_IO_Output_Value &= ~0x00008000u;
            }
        }
        #endregion
    }
}
