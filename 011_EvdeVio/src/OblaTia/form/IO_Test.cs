using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaTia.form
{
    /// <summary>
    /// IO 测试：定时读卡的输入口状态（第 i 位即输入 i），勾选输出口即把该口置 ON，取消即 OFF。
    /// 16 路输入、16 路输出，与 IO 图元的口数相同。m_clsDeviceManager 由调用者在显示前给出。
    /// </summary>
    public class IO_Test : Office2007Form
    {
        private const int IO_COUNT = 16;

        public HM_CSComm.clsDeviceManager m_clsDeviceManager;

        private System.ComponentModel.IContainer components = null;
        private GroupPanel groupPanel_Input;
        private GroupPanel groupPanel_Output;
        private CheckBoxX[] checkBoxX_Input = new CheckBoxX[IO_COUNT];
        private CheckBoxX[] checkBoxX_Output = new CheckBoxX[IO_COUNT];
        private ButtonX buttonX_Close;
        private Timer timer_ReadInput;

        public IO_Test()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupPanel_Input = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_Output = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX_Close = new DevComponents.DotNetBar.ButtonX();
            this.timer_ReadInput = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // groupPanel_Input
            // 
            this.groupPanel_Input.Location = new System.Drawing.Point(12, 12);
            this.groupPanel_Input.Name = "groupPanel_Input";
            this.groupPanel_Input.Size = new System.Drawing.Size(560, 90);
            this.groupPanel_Input.Text = "Input";
            // 
            // groupPanel_Output
            // 
            this.groupPanel_Output.Location = new System.Drawing.Point(12, 112);
            this.groupPanel_Output.Name = "groupPanel_Output";
            this.groupPanel_Output.Size = new System.Drawing.Size(560, 90);
            this.groupPanel_Output.Text = "Output";
            for (int i = 0; i < IO_COUNT; i++)
            {
                this.checkBoxX_Input[i] = new DevComponents.DotNetBar.Controls.CheckBoxX();
                this.checkBoxX_Input[i].AutoCheck = false;
                this.checkBoxX_Input[i].Location = new System.Drawing.Point(8 + (i % 8) * 68, 10 + (i / 8) * 36);
                this.checkBoxX_Input[i].Name = "checkBoxX_Input" + i;
                this.checkBoxX_Input[i].Size = new System.Drawing.Size(66, 23);
                this.checkBoxX_Input[i].Text = "IN" + i;
                this.groupPanel_Input.Controls.Add(this.checkBoxX_Input[i]);

                this.checkBoxX_Output[i] = new DevComponents.DotNetBar.Controls.CheckBoxX();
                this.checkBoxX_Output[i].Location = new System.Drawing.Point(8 + (i % 8) * 68, 10 + (i / 8) * 36);
                this.checkBoxX_Output[i].Name = "checkBoxX_Output" + i;
                this.checkBoxX_Output[i].Size = new System.Drawing.Size(66, 23);
                this.checkBoxX_Output[i].Tag = i;
                this.checkBoxX_Output[i].Text = "OUT" + i;
                this.checkBoxX_Output[i].CheckedChanged += new System.EventHandler(this.checkBoxX_Output_CheckedChanged);
                this.groupPanel_Output.Controls.Add(this.checkBoxX_Output[i]);
            }
            // 
            // buttonX_Close
            // 
            this.buttonX_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Close.Location = new System.Drawing.Point(497, 212);
            this.buttonX_Close.Name = "buttonX_Close";
            this.buttonX_Close.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Close.Text = "Close";
            // 
            // timer_ReadInput
            // 
            this.timer_ReadInput.Interval = 100;
            this.timer_ReadInput.Tick += new System.EventHandler(this.timer_ReadInput_Tick);
            // 
            // IO_Test
            // 
            this.CancelButton = this.buttonX_Close;
            this.ClientSize = new System.Drawing.Size(584, 247);
            this.Controls.Add(this.groupPanel_Input);
            this.Controls.Add(this.groupPanel_Output);
            this.Controls.Add(this.buttonX_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IO_Test";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IO Test";
            this.Load += new System.EventHandler(this.IO_Test_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IO_Test_FormClosed);
            this.ResumeLayout(false);
        }

        private void IO_Test_Load(object sender, EventArgs e)
        {
            timer_ReadInput.Enabled = true;
        }

        private void IO_Test_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer_ReadInput.Enabled = false;
        }

        private void timer_ReadInput_Tick(object sender, EventArgs e)
        {
            int nInput = m_clsDeviceManager.HM_GetCardInPutStatus();
            for (int i = 0; i < IO_COUNT; i++)
            {
                checkBoxX_Input[i].Checked = ((nInput >> i) & 1) == 1;
            }
        }

        private void checkBoxX_Output_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX output = (CheckBoxX)sender;
            if (output.Checked)
            {
                m_clsDeviceManager.HM_SetCardOutPutOn((int)output.Tag);
            }
            else
            {
                m_clsDeviceManager.HM_SetCardOutPutOff((int)output.Tag);
            }
        }
    }
}
