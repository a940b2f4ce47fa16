/*
 * Modal picker that loads the current fly-mark work mode into a drop-down list and writes the
 * chosen index back on OK, while Cancel leaves it unchanged.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaTia.form
{
    /// <summary>
    /// 飞行标刻的工作模式：下拉项与 GlobalManager.MarkMode 的成员同序，确定后写入
    /// FlyMarkData.m_MarkModeSelect（飞行标刻窗口关闭时随 FlyConfig.dat 保存）
    /// </summary>
    public class FlyMarkWorkMode : Office2007Form
    {
        private LabelX labelX_Mode;
        private ComboBoxEx comboBoxEx_Mode;
        private ButtonX buttonX_OK;
        private ButtonX buttonX_Cancel;

        public FlyMarkWorkMode()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelX_Mode = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_Mode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelX_Mode
            // 
            this.labelX_Mode.Location = new System.Drawing.Point(20, 22);
            this.labelX_Mode.Name = "labelX_Mode";
            this.labelX_Mode.Size = new System.Drawing.Size(80, 23);
            this.labelX_Mode.Text = "Work mode";
            // 
            // comboBoxEx_Mode
            // 
            this.comboBoxEx_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_Mode.Items.AddRange(new object[] {
            "General mark",
            "Section ranging mark",
            "Overlong content mark",
            "Conveyor fly mark (tobacco)",
            "Conveyor fly mark, part (tobacco)"});
            this.comboBoxEx_Mode.Location = new System.Drawing.Point(106, 22);
            this.comboBoxEx_Mode.Name = "comboBoxEx_Mode";
            this.comboBoxEx_Mode.Size = new System.Drawing.Size(200, 22);
            this.comboBoxEx_Mode.TabIndex = 0;
            // 
            // buttonX_OK
            // 
            this.buttonX_OK.Location = new System.Drawing.Point(130, 64);
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Size = new System.Drawing.Size(75, 23);
            this.buttonX_OK.TabIndex = 1;
            this.buttonX_OK.Text = "OK";
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_Cancel
            // 
            this.buttonX_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Cancel.Location = new System.Drawing.Point(231, 64);
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Cancel.TabIndex = 2;
            this.buttonX_Cancel.Text = "Cancel";
            // 
            // FlyMarkWorkMode
            // 
            this.AcceptButton = this.buttonX_OK;
            this.CancelButton = this.buttonX_Cancel;
            this.ClientSize = new System.Drawing.Size(328, 104);
            this.Controls.Add(this.labelX_Mode);
            this.Controls.Add(this.comboBoxEx_Mode);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlyMarkWorkMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fly Mark Work Mode";
            this.Load += new System.EventHandler(this.FlyMarkWorkMode_Load);
            this.ResumeLayout(false);
        }

        private void FlyMarkWorkMode_Load(object sender, EventArgs e)
        {
            // A stored mode outside 0 to 4 has no item, and SelectedIndex throws
            // ArgumentOutOfRangeException.
            comboBoxEx_Mode.SelectedIndex = (int)GlobalManager.FlyMarkData.m_MarkModeSelect;
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            // The cast relies on the item order matching MarkMode, so adding a mode means adding
            // its item in the same position.
            GlobalManager.FlyMarkData.m_MarkModeSelect = (GlobalManager.MarkMode)comboBoxEx_Mode.SelectedIndex;
            DialogResult = DialogResult.OK;
        }
    }
}
