/*
 * The dialog edits two shared settings on GlobalManager.ElectronicSupervisionCodeMark. Load copies
 * the read record count and product code into the text boxes. OK writes them back and closes with
 * DialogResult.OK, while Cancel closes without writing. Key filtering keeps the count field to
 * digits.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

using CGlobalDataManager;

namespace OblaTia.form
{
    public partial class DataBaseManage : Office2007Form
    {
        public DataBaseManage()
        {
            InitializeComponent();

            CenterToScreen();
        }

        /// <summary>
        /// Setting Handled to true drops the key, so any character other than a digit or Backspace
        /// never reaches the box.
        /// </summary>
        private void textBoxX_ReadRecordNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nIntputNums = 0;

            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                nIntputNums = textBoxX_ReadRecordNum.Text.Length;

                // Once the box holds 8 or more characters, only Backspace gets through, so typing
                // stops at 8 digits; for example, at length 8, pressing 3 is dropped.
                if (nIntputNums > 7)
                {
                    if (e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void textBoxX_ReadRecordNum_TextChanged(object sender, EventArgs e)
        {
            
        }

       

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            int nReadRecordNum;
            // An empty field, or text that does not parse, leaves the stored record count unchanged.
            if (int.TryParse(textBoxX_ReadRecordNum.Text, out nReadRecordNum))
            {
                GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum = nReadRecordNum;
            }

            // Unlike the count, the product code is stored even when the box is empty.
            GlobalManager.ElectronicSupervisionCodeMark.stCurrectProductCode = textBoxX_CurrectProductCode.Text;

            // Setting DialogResult closes the modal dialog and hands OK to the ShowDialog caller.
            DialogResult = DialogResult.OK;
        }

        private void DataBaseManage_Load(object sender, EventArgs e)
        {
            textBoxX_ReadRecordNum.Text = GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum.ToString();
            textBoxX_CurrectProductCode.Text = GlobalManager.ElectronicSupervisionCodeMark.stCurrectProductCode;
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }



    }
}
