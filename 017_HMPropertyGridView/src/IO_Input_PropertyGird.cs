/*
 * Edits two 16-bit masks of an HM_IO_Input element through 32 check boxes: the valid row marks
 * which bits count, and the Set row gives the input level of each bit. setobject copies the
 * element's masks into private fields and calls setCheckValue, which splits each mask into bits
 * and ticks the matching boxes. From then on each box's CheckedChanged handler sets or clears its
 * own bit in the matching field, and a valid box also enables or disables the Set box of the same
 * index. SetValue writes both masks back to the element together with their AND, so setobject must
 * have run before it. Get_Input_IO returns that AND as last loaded or computed.
 */
using System;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using DrataTix;

namespace HM_PropertyGridView
{
    public partial class IO_Input_PropertyGird : PropertyGrid
    {
        public IO_Input_PropertyGird()
        {
            // Creates the two group panels and the 32 check boxes and hooks each box to its
            // handler below; until setobject runs, the three value fields stay zero and io_input
            // stays null.
            InitializeComponent();
        }

        //Lorderia 实例
        LorderiaShape io_input;

               
        /// <summary>
        /// Input-level mask: bit n follows checkBoxX_Setn. The handlers only touch bits 0 to 15, so
        /// any higher bits loaded from the element stay as they are and are written back unchanged.
        /// </summary>
        private uint m_Temp_IO_Input_Value = 0x00;
        /// <summary>
        /// Valid mask: bit n follows checkBoxX_validn, again only bits 0 to 15 have a box.
        /// </summary>
        private uint m_Temp_Valid_IO_Value = 0x00;
        /// <summary>
        /// Holds the AND of the two masks only as of the last setobject or SetValue; ticking boxes
        /// does not refresh it.
        /// </summary>
        private UInt16 InPut_IO_Value = 0;

        /// <summary>
        /// 返回图元实例
        /// </summary>
        public override LorderiaShape getobject()
        {
            // Returns null until setobject has been called.
            return io_input;
        }
        /// <summary>
        /// 设置图元实例
        /// </summary>
        public override void setobject(LorderiaShape lorderia)
        {            
            // Kept so that SetValue later writes back into this same element.
            io_input = lorderia;
            // Both masks must be loaded before setCheckValue runs, because it reads them to tick
            // the boxes. The cast throws InvalidCastException if lorderia is not an HM_IO_Input. A null
            // lorderia fails on the first property read.
            m_Temp_IO_Input_Value = ((DrataTix.HM_IO_Input)io_input).Temp_IO_Input_Value;
            m_Temp_Valid_IO_Value = ((DrataTix.HM_IO_Input)io_input).Temp_Valid_IO_Value;
            InPut_IO_Value = ((DrataTix.HM_IO_Input)io_input).InPut_IO_Value;
            // Runs after both masks are loaded, since it reads them to decide each box's state.
            setCheckValue();
        }

        /// <summary>
        /// 将类属性设置到etl具体实例中
        /// </summary>
        public override void SetValue()
        {
            // The AND keeps only input bits whose valid bit is set, and the cast keeps the low 16
            // bits. Example: input 0x00FF and valid 0x0F0F give 0x000F. The element's input mask
            // is still stored in full, so input bits under a cleared valid bit survive and
            // reappear if that valid bit is set again.
            InPut_IO_Value = (UInt16)(m_Temp_IO_Input_Value & m_Temp_Valid_IO_Value);
            ((DrataTix.HM_IO_Input)io_input).Temp_IO_Input_Value = m_Temp_IO_Input_Value;
            ((DrataTix.HM_IO_Input)io_input).Temp_Valid_IO_Value = m_Temp_Valid_IO_Value;
            ((DrataTix.HM_IO_Input)io_input).InPut_IO_Value = InPut_IO_Value;
        }

        /// <summary>
        /// 获得输入IO 值
        /// </summary>
        /// <returns>与有效位与运算获得实际输入位。</returns>
        public uint Get_Input_IO()
        {
            // Does not reflect box changes made since the last setobject or SetValue; call
            // SetValue first to get the current AND.
            return InPut_IO_Value;
        }
    
        /// <summary>
        /// 反转字符串
        /// </summary>
        /// <param name="str">需要反转的字符串</param>
        private void StringReverse(ref string str)
        {
            // Builds a new string one character at a time; the inputs here are binary strings of
            // at most 32 characters.
            string strTemp = "";
            // Walks from the last character to the first, so "110" becomes "011".
            for(int i=str.Length - 1;i >= 0;i--)
            {
                strTemp += str[i];
            }
            // The ref parameter lets the caller's variable receive the reversed string.
            str = strTemp;
        }

        /// <summary>
        /// 设置控件选中状态
        /// </summary>
        private void setCheckValue()
        {
            // Convert.ToString with base 2 puts the most significant bit first and drops leading
            // zeros, so 6 gives "110" and 0 gives "0".
            string str_valid = Convert.ToString(m_Temp_Valid_IO_Value, 2);
            // After reversing, index n holds bit n: 6 becomes "011", so index 1 and index 2 are
            // '1' and index 0 is '0'.
            StringReverse(ref str_valid);
            int length = str_valid.Length;
            // Pads with '0' up to 17 characters so that indices 0 to 15 read below always exist,
            // even for a mask of 0. Example: "011" gains 14 zeros. A mask with bits above 16 gives
            // a longer string and is not padded; only its first 16 characters are read.
            if (length < 17)
            {
                for (int j = 0; j < 17 - length; j++)
                {
                    str_valid += '0';
                }
            }

            // Same conversion, reversal and padding for the input mask, so str_input[n] is bit n
            // of it.
            string str_input = Convert.ToString(m_Temp_IO_Input_Value, 2);
            StringReverse(ref str_input);
            length = str_input.Length;
            if (length < 17)
            {
                for (int j = 0; j < 17 - length; j++)
                {
                    str_input += '0';
                }
            }

            // Each box takes the state of its bit, so a grid given a second element drops the
            // ticks of the first. Setting Checked raises CheckedChanged on a change, and that
            // handler sets or clears the same bit, so the field does not change. For a valid box
            // the handler also enables or disables the matching input box.
            this.checkBoxX_valid0.Checked = str_valid[0] == '1';
            this.checkBoxX_valid1.Checked = str_valid[1] == '1';
            this.checkBoxX_valid2.Checked = str_valid[2] == '1';
            this.checkBoxX_valid3.Checked = str_valid[3] == '1';
            this.checkBoxX_valid4.Checked = str_valid[4] == '1';
            this.checkBoxX_valid5.Checked = str_valid[5] == '1';
            this.checkBoxX_valid6.Checked = str_valid[6] == '1';
            this.checkBoxX_valid7.Checked = str_valid[7] == '1';
            this.checkBoxX_valid8.Checked = str_valid[8] == '1';
            this.checkBoxX_valid9.Checked = str_valid[9] == '1';
            this.checkBoxX_valid10.Checked = str_valid[10] == '1';
            this.checkBoxX_valid11.Checked = str_valid[11] == '1';
            this.checkBoxX_valid12.Checked = str_valid[12] == '1';
            this.checkBoxX_valid13.Checked = str_valid[13] == '1';
            this.checkBoxX_valid14.Checked = str_valid[14] == '1';
            this.checkBoxX_valid15.Checked = str_valid[15] == '1';

            // 设置输入控件选中状态
            this.checkBoxX_Set0.Checked = str_input[0] == '1';
            // The Set boxes are set after the valid boxes, so a Set box whose valid bit is clear
            // is already disabled here; its Checked state and its handler still run, so its bit in
            // the input mask is kept.
            this.checkBoxX_Set1.Checked = str_input[1] == '1';
            this.checkBoxX_Set2.Checked = str_input[2] == '1';

            this.checkBoxX_Set3.Checked = str_input[3] == '1';
            this.checkBoxX_Set4.Checked = str_input[4] == '1';
            this.checkBoxX_Set5.Checked = str_input[5] == '1';
            this.checkBoxX_Set6.Checked = str_input[6] == '1';
            this.checkBoxX_Set7.Checked = str_input[7] == '1';
            this.checkBoxX_Set8.Checked = str_input[8] == '1';
            this.checkBoxX_Set9.Checked = str_input[9] == '1';
            this.checkBoxX_Set10.Checked = str_input[10] == '1';
            this.checkBoxX_Set11.Checked = str_input[11] == '1';
            this.checkBoxX_Set12.Checked = str_input[12] == '1';
            this.checkBoxX_Set13.Checked = str_input[13] == '1';
            this.checkBoxX_Set14.Checked = str_input[14] == '1';
            this.checkBoxX_Set15.Checked = str_input[15] == '1';
        }


        #region 条件有效位事件
        /// <summary>
        /// 有效位
        /// </summary>
        private void checkBoxX_valid0_CheckedChanged(object sender, EventArgs e)
        {
            // Valid bit n is 1 shifted left by n; setting ORs it in, clearing ANDs with its 32-bit
            // complement, so all other bits, including 16 to 31, stay as they were. Disabling the
            // Set box leaves its Checked state and its input bit untouched; only the AND in
            // SetValue drops that bit.
            if (this.checkBoxX_valid0.Checked)
            {
                this.checkBoxX_Set0.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0001;
            }
            else
            {
                this.checkBoxX_Set0.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFFFE);
            }


        }

        /// <summary>
        /// 有效位
        /// </summary>
        private void checkBoxX_valid1_CheckedChanged(object sender, EventArgs e)
        {
            // Bit 1: 0x0002 to set, 0xFFFFFFFD to clear.
            if (this.checkBoxX_valid1.Checked)
            {
                checkBoxX_Set1.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0002;
            }
            else
            {
                checkBoxX_Set1.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFFFD);
            }
        }

        /// <summary>
        /// Bit 2, same pattern as bit 0 with 0x0004.
        /// </summary>
        private void checkBoxX_valid2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid2.Checked)
            {
                this.checkBoxX_Set2.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0004;
            }
            else
            {
                this.checkBoxX_Set2.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFFFB);
            }
        }

        private void checkBoxX_valid3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid3.Checked)
            {
                this.checkBoxX_Set3.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0008;
            }
            else
            {
                this.checkBoxX_Set3.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFFF7);
            }
        }

        private void checkBoxX_valid4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid4.Checked)
            {
                this.checkBoxX_Set4.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0010;
            }
            else
            {
                this.checkBoxX_Set4.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFFEF);
            }
        }

        private void checkBoxX_valid5_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid5.Checked)
            {
                this.checkBoxX_Set5.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0020;
            }
            else
            {
                this.checkBoxX_Set5.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFFDF);
            }
        }

        private void checkBoxX_valid6_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid6.Checked)
            {
                this.checkBoxX_Set6.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0040;
            }
            else
            {
                this.checkBoxX_Set6.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFFBF);
            }
        }

        private void checkBoxX_valid7_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid7.Checked)
            {
                this.checkBoxX_Set7.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0080;
            }
            else
            {
                this.checkBoxX_Set7.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFF7F);
            }
        }

        /// <summary>
        /// Bit 8, the lowest bit of the upper byte: 0x0100 to set, 0xFFFFFEFF to clear.
        /// </summary>
        private void checkBoxX_valid8_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid8.Checked)
            {
                this.checkBoxX_Set8.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0100;
            }
            else
            {
                this.checkBoxX_Set8.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFEFF);
            }
        }

        private void checkBoxX_valid9_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid9.Checked)
            {
                this.checkBoxX_Set9.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0200;
            }
            else
            {
                this.checkBoxX_Set9.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFDFF);
            }
        }

        private void checkBoxX_valid10_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid10.Checked)
            {
                this.checkBoxX_Set10.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0400;
            }
            else
            {
                this.checkBoxX_Set10.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFFBFF);
            }
        }

        private void checkBoxX_valid11_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid11.Checked)
            {
                this.checkBoxX_Set11.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x0800;
            }
            else
            {
                this.checkBoxX_Set11.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFF7FF);
            }
        }

        private void checkBoxX_valid12_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid12.Checked)
            {
                this.checkBoxX_Set12.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x1000;
            }
            else
            {
                this.checkBoxX_Set12.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFEFFF);
            }
        }

        private void checkBoxX_valid13_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid13.Checked)
            {
                this.checkBoxX_Set13.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x2000;
            }
            else
            {
                this.checkBoxX_Set13.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFDFFF);
            }
        }

        private void checkBoxX_valid14_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid14.Checked)
            {
                this.checkBoxX_Set14.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x4000;
            }
            else
            {
                this.checkBoxX_Set14.Enabled = false;
                m_Temp_Valid_IO_Value &= (0xFFFFBFFF);
            }
        }

        /// <summary>
        /// Bit 15 is the highest bit with a box and the highest that survives the 16-bit cast in
        /// SetValue.
        /// </summary>
        private void checkBoxX_valid15_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_valid15.Checked)
            {
                this.checkBoxX_Set15.Enabled = true;
                m_Temp_Valid_IO_Value |= 0x8000;
            }
            else
            {
                this.checkBoxX_Set15.Enabled = false;
                // Clears only bit 15; bits 16 to 31 of the valid mask are kept.
                m_Temp_Valid_IO_Value &=( 0xFFFF7FFF);
            }
        }
           #endregion 

        #region 输入位事件
        /// <summary>
        /// Input handlers change only the input mask and never touch Enabled, which is owned by the
        /// valid handlers. Example: with input 0x0003, unchecking this box gives 0x0002.
        /// </summary>
        private void checkBoxX_Set0_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set0.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0001;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFFFE);
            }
        }
        /// <summary>
        /// Bit 1 of the input mask: 0x0002 to set, 0xFFFFFFFD to clear.
        /// </summary>
        private void checkBoxX_Set1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set1.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0002;
            }
            else
            {
                m_Temp_IO_Input_Value &=(0xFFFFFFFD);          
            }
        }
        private void checkBoxX_Set2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set2.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0004;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFFFB);
            }
        }
        private void checkBoxX_Set3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set3.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0008;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFFF7);
            }
        }
        private void checkBoxX_Set4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set4.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0010;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFFEF);
            }
        }
        private void checkBoxX_Set5_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set5.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0020;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFFDF);
            }
        }
        private void checkBoxX_Set6_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set6.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0040;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFFBF);
            }
        }
        private void checkBoxX_Set7_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set7.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0080;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFF7F);
            }
        }
        /// <summary>
        /// Bit 8 of the input mask: 0x0100 to set, 0xFFFFFEFF to clear.
        /// </summary>
        private void checkBoxX_Set8_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set8.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0100;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFEFF);
            }
        }
        private void checkBoxX_Set9_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set9.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0200;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFDFF);
            }
        }
        private void checkBoxX_Set10_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set10.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0400;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFFBFF);
            }
        }
        private void checkBoxX_Set11_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set11.Checked)
            {
                m_Temp_IO_Input_Value |= 0x0800;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFF7FF);
            }
        }
        private void checkBoxX_Set12_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set12.Checked)
            {
                m_Temp_IO_Input_Value |= 0x1000;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFEFFF);
            }
        }
        private void checkBoxX_Set13_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set13.Checked)
            {
                m_Temp_IO_Input_Value |= 0x2000;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFDFFF);
            }
        }
        private void checkBoxX_Set14_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set14.Checked)
            {
                m_Temp_IO_Input_Value |= 0x4000;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFFBFFF);
            }
        }
        /// <summary>
        /// Bit 15 of the input mask: 0x8000 to set, 0xFFFF7FFF to clear. No box maps to bits 16 to
        /// 31, so these handlers never change them.
        /// </summary>
        private void checkBoxX_Set15_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Set15.Checked)
            {
                m_Temp_IO_Input_Value |= 0x8000;
            }
            else
            {
                m_Temp_IO_Input_Value &= (0xFFFF7FFF);
            }
        }
        #endregion 
    }
}
