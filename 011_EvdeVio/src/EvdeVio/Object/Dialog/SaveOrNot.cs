/*
 * Modal three-button prompt whose ShowDialog result tells the caller to save, discard or abort;
 * Enter answers Yes and Esc answers Cancel, and there are no click handlers.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 文档是否保存：Yes 保存，No 不保存，Cancel 取消（ShowDialog 的返回值）
    /// </summary>
    public class SaveOrNot : Office2007Form
    {
        private LabelX labelX_Message;
        private ButtonX buttonX_Yes;
        private ButtonX buttonX_No;
        private ButtonX buttonX_Cancel;

        public SaveOrNot()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelX_Message = new DevComponents.DotNetBar.LabelX();
            this.buttonX_Yes = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_No = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelX_Message
            // 
            this.labelX_Message.Location = new System.Drawing.Point(24, 20);
            this.labelX_Message.Name = "labelX_Message";
            this.labelX_Message.Size = new System.Drawing.Size(260, 23);
            this.labelX_Message.Text = "Save the changes to the document?";
            // 
            // buttonX_Yes
            // 
            this.buttonX_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonX_Yes.Location = new System.Drawing.Point(24, 60);
            this.buttonX_Yes.Name = "buttonX_Yes";
            this.buttonX_Yes.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Yes.TabIndex = 0;
            this.buttonX_Yes.Text = "Yes";
            // 
            // buttonX_No
            // 
            this.buttonX_No.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonX_No.Location = new System.Drawing.Point(116, 60);
            this.buttonX_No.Name = "buttonX_No";
            this.buttonX_No.Size = new System.Drawing.Size(75, 23);
            this.buttonX_No.TabIndex = 1;
            this.buttonX_No.Text = "No";
            // 
            // buttonX_Cancel
            // 
            this.buttonX_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Cancel.Location = new System.Drawing.Point(208, 60);
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Cancel.TabIndex = 2;
            this.buttonX_Cancel.Text = "Cancel";
            // 
            // SaveOrNot
            // 
            this.AcceptButton = this.buttonX_Yes;
            this.CancelButton = this.buttonX_Cancel;
            this.ClientSize = new System.Drawing.Size(308, 100);
            this.Controls.Add(this.labelX_Message);
            this.Controls.Add(this.buttonX_Yes);
            this.Controls.Add(this.buttonX_No);
            this.Controls.Add(this.buttonX_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveOrNot";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save";
            this.ResumeLayout(false);
        }
    }
}
