/*
 * Dialog that edits one barcode text segment's position, length and id. The AdvancePar constructor
 * fills the three integer-only, non-negative boxes. OK copies the box values into the public
 * fields and closes with DialogResult.OK, so callers should read the fields only after OK.
 */
using System;
using System.Windows.Forms;
using DrataTix;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    /// <summary>
    /// One segment of the barcode content for the advanced barcode settings: where it starts, how
    /// many characters it takes and its id. The values are read after OK.
    /// </summary>
    public class AdvancePara : Form
    {
        /// <summary>
        /// These fields stay at 0 after Cancel, even when the dialog was opened from an AdvancePar,
        /// because that constructor only fills the boxes.
        /// </summary>
        public int strPos = 0;
        public int strLen = 0;
        public int strUid = 0;

        public AdvancePara()
        {
            InitializeComponent();
        }

        public AdvancePara(AdvancePar par) : this()
        {
            numeric_Pos.TextBoxValue = par.strPos;
            numeric_Len.TextBoxValue = par.strLen;
            numeric_Uid.TextBoxValue = par.strUid;
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            strPos = (int)numeric_Pos.TextBoxValue;
            strLen = (int)numeric_Len.TextBoxValue;
            strUid = (int)numeric_Uid.TextBoxValue;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelX_Pos = new DevComponents.DotNetBar.LabelX();
            this.labelX_Len = new DevComponents.DotNetBar.LabelX();
            this.labelX_Uid = new DevComponents.DotNetBar.LabelX();
            this.numeric_Pos = new NumericTextBox.NumericTextBox();
            this.numeric_Len = new NumericTextBox.NumericTextBox();
            this.numeric_Uid = new NumericTextBox.NumericTextBox();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.labelX_Pos.Location = new System.Drawing.Point(10, 10);
            this.labelX_Pos.Size = new System.Drawing.Size(100, 22);
            this.labelX_Pos.Text = "Position";
            this.labelX_Len.Location = new System.Drawing.Point(10, 40);
            this.labelX_Len.Size = new System.Drawing.Size(100, 22);
            this.labelX_Len.Text = "Length";
            this.labelX_Uid.Location = new System.Drawing.Point(10, 70);
            this.labelX_Uid.Size = new System.Drawing.Size(100, 22);
            this.labelX_Uid.Text = "ID";
            foreach (NumericTextBox.NumericTextBox box in new[] { this.numeric_Pos, this.numeric_Len, this.numeric_Uid })
            {
                box.AllowEmptyText = false;
                box.AllowIntegersOnly = true;
                box.NegativeNotAllowed = true;
                box.MinimumAllowed = 0F;
                box.MaximumAllowed = int.MaxValue;
                box.TextBoxValue = 0F;
                box.Size = new System.Drawing.Size(150, 22);
            }
            this.numeric_Pos.Location = new System.Drawing.Point(120, 10);
            this.numeric_Len.Location = new System.Drawing.Point(120, 40);
            this.numeric_Uid.Location = new System.Drawing.Point(120, 70);
            this.buttonX_OK.Location = new System.Drawing.Point(82, 106);
            this.buttonX_OK.Size = new System.Drawing.Size(90, 26);
            this.buttonX_OK.Text = "OK";
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            this.buttonX_Cancel.Location = new System.Drawing.Point(180, 106);
            this.buttonX_Cancel.Size = new System.Drawing.Size(90, 26);
            this.buttonX_Cancel.Text = "Cancel";
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            this.ClientSize = new System.Drawing.Size(284, 144);
            this.Controls.Add(this.labelX_Pos);
            this.Controls.Add(this.labelX_Len);
            this.Controls.Add(this.labelX_Uid);
            this.Controls.Add(this.numeric_Pos);
            this.Controls.Add(this.numeric_Len);
            this.Controls.Add(this.numeric_Uid);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancePara";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Barcode Text Segment";
            this.ResumeLayout(false);
        }
        #endregion

        private DevComponents.DotNetBar.LabelX labelX_Pos;
        private DevComponents.DotNetBar.LabelX labelX_Len;
        private DevComponents.DotNetBar.LabelX labelX_Uid;
        private NumericTextBox.NumericTextBox numeric_Pos;
        private NumericTextBox.NumericTextBox numeric_Len;
        private NumericTextBox.NumericTextBox numeric_Uid;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
    }
}
