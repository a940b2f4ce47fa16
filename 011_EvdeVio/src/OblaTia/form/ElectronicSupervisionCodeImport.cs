/*
 * Dialog that lets the user pick a data file and a digit limit, then runs an import through
 * GlobalManager.DataBase while a timer copies its progress into a progress bar. The shared flag
 * GlobalManager.DataBase.bImportEnable is set before reading and cleared by the Close button and
 * on closing. The start handler treats that flag still being set after Read as a finished import.
 * The file path and limit are loaded from GlobalManager.ElectronicSupervisionCodeMark when the
 * form loads and written back when it closes.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.IO.Ports;
using CGlobalDataManager;

namespace OblaTia.form
{
    public partial class ElectronicSupervisionCodeImport : Office2007Form
    {
        public ElectronicSupervisionCodeImport()
        {
            InitializeComponent();
            CenterToScreen();
        }

        #region 选择数据文件
        private void buttonX_Import_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxX_FilePath.Text = dlg.FileName;
            }
        }
        #endregion

        #region 开始导入
        /// <summary>
        /// The start button stays disabled while Read runs synchronously inside this handler; the
        /// 100 ms timer is stopped only after Read returns.
        /// </summary>
        private void buttonX_StartImport_Click(object sender, EventArgs e)
        {
            try
            {
                buttonX_StartImport.Enabled = false;
                timer_ProcessSchedule.Interval = 100;
                timer_ProcessSchedule.Enabled = true;
                GlobalManager.DataBase.bImportEnable = true;
                //数据文件路径
                if (textBoxX_FilePath.Text != "")
                {
                    GlobalManager.DataBase.Read(textBoxX_FilePath.Text, true);
                }
                //判断是否导入完成
                if (GlobalManager.DataBase.bImportEnable)
                {
                    MessageBox.Show(DialogResource._69);
                }
                timer_ProcessSchedule.Enabled = false;
                // A non-zero final status forces the bar to 100, regardless of the last value the
                // timer copied.
                if (GlobalManager.DataBase.ReadStatue() != 0)
                {
                    progressBarX1.Value = 100;
                }

                buttonX_StartImport.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 定时查询导入进度
        private void timer_ProcessSchedule_Tick(object sender, EventArgs e)
        {
            progressBarX1.Value = GlobalManager.DataBase.ReadStatue();
        }
        #endregion

        #region 关闭对话框事件
        private void buttonX_Close_Click(object sender, EventArgs e)
        {
            GlobalManager.DataBase.bImportEnable = false;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 数据进制填写
        /// <summary>
        /// Accepts only digits and Backspace. Digits are rejected once the text already holds 8
        /// characters: at length 7 a digit is accepted (making 8), and at length 8 only Backspace
        /// still works.
        /// </summary>
        private void textBoxX_DataBit_KeyPress(object sender, KeyPressEventArgs e)
        {
            int bit = 0;
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                bit = this.textBoxX_DataBit.Text.Length;
                if (bit > 7)
                {
                    if (e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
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
        #endregion

        #region 窗体关闭 把数据保存
        private void ElectronicSupervisionCodeImport_FormClosed(object sender, FormClosedEventArgs e)
        {
            int nLimitBitLength;
            // Keeps the previous limit if the text is empty or not a valid int; the path is saved
            // unconditionally.
            if (int.TryParse(this.textBoxX_DataBit.Text, out nLimitBitLength))
            {
                GlobalManager.ElectronicSupervisionCodeMark.nLimitBitLength = nLimitBitLength;
            }

            GlobalManager.ElectronicSupervisionCodeMark.stImportTxtLoad = this.textBoxX_FilePath.Text;
        }

        private void ElectronicSupervisionCodeImport_Load(object sender, EventArgs e)
        {
            this.textBoxX_FilePath.Text = GlobalManager.ElectronicSupervisionCodeMark.stImportTxtLoad;
            this.textBoxX_DataBit.Text = GlobalManager.ElectronicSupervisionCodeMark.nLimitBitLength.ToString();
        }
        #endregion

        #region 退出窗体时退出导入事务
        private void ElectronicSupervisionCodeImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the shared flag on any close, including the title-bar close box, not only
            // through buttonX_Close.
            GlobalManager.DataBase.bImportEnable = false;
        }
        #endregion

    }
}
