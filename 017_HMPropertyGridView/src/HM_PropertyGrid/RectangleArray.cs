/*
 * Dialog that edits a text's rectangular array settings, starting from an Array_Rectangle. The
 * constructor fills the check box, the numeric boxes and the direction list. OK copies the
 * controls back into the public m_ fields and closes with DialogResult.OK; Cancel leaves those
 * fields at their type defaults, since the constructor never sets them. The caller then copies the
 * fields into its own object.
 */
using System;
using System.Windows.Forms;
using DrataTix;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    /// <summary>
    /// Rectangular array of a text: on or off, rows and columns, the spacing between copies and
    /// the order they are filled in. The values are read after OK.
    /// </summary>
    public class RectangleArray : Form
    {
        public bool m_ArrayEnable;
        public int m_Row;
        public int m_Column;
        public double m_OffsetX;
        public double m_OffsetY;
        public ArrayDir m_ArrayDir;

        public RectangleArray(Array_Rectangle arrayRect)
        {
            InitializeComponent();
            // The list must be filled before SelectedItem is assigned below, or there is no item
            // for the saved direction to match.
            comboBox_Dir.DataSource = Enum.GetValues(typeof(ArrayDir));
            checkBoxX_Enable.Checked = arrayRect.m_ArrayEnable;
            numeric_Row.TextBoxValue = arrayRect.m_Row;
            numeric_Column.TextBoxValue = arrayRect.m_Column;
            numeric_OffsetX.TextBoxValue = (float)arrayRect.m_OffsetX;
            numeric_OffsetY.TextBoxValue = (float)arrayRect.m_OffsetY;
            comboBox_Dir.SelectedItem = arrayRect.m_ArrayDir;
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            m_ArrayEnable = checkBoxX_Enable.Checked;
            // The row and column boxes accept integers only and reject zero and negatives, so
            // these casts yield whole counts of at least 1.
            m_Row = (int)numeric_Row.TextBoxValue;
            m_Column = (int)numeric_Column.TextBoxValue;
            m_OffsetX = numeric_OffsetX.TextBoxValue;
            m_OffsetY = numeric_OffsetY.TextBoxValue;
            // The list is a DropDownList filled from the ArrayDir values, so the selected item
            // unboxes to ArrayDir.
            m_ArrayDir = (ArrayDir)comboBox_Dir.SelectedItem;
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
            this.checkBoxX_Enable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numeric_Row = new NumericTextBox.NumericTextBox();
            this.numeric_Column = new NumericTextBox.NumericTextBox();
            this.numeric_OffsetX = new NumericTextBox.NumericTextBox();
            this.numeric_OffsetY = new NumericTextBox.NumericTextBox();
            this.comboBox_Dir = new System.Windows.Forms.ComboBox();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.checkBoxX_Enable.Location = new System.Drawing.Point(10, 10);
            this.checkBoxX_Enable.Size = new System.Drawing.Size(200, 22);
            this.checkBoxX_Enable.Text = "Array";
            this.Controls.Add(this.checkBoxX_Enable);
            string[] captions = { "Rows", "Columns", "Offset X", "Offset Y", "Direction" };
            Control[] inputs = { this.numeric_Row, this.numeric_Column, this.numeric_OffsetX, this.numeric_OffsetY, this.comboBox_Dir };
            for (int i = 0; i < inputs.Length; i++)
            {
                DevComponents.DotNetBar.LabelX label = new DevComponents.DotNetBar.LabelX();
                label.Location = new System.Drawing.Point(10, 40 + 30 * i);
                label.Size = new System.Drawing.Size(100, 22);
                label.Text = captions[i];
                inputs[i].Location = new System.Drawing.Point(120, 40 + 30 * i);
                inputs[i].Size = new System.Drawing.Size(150, 22);
                this.Controls.Add(label);
                this.Controls.Add(inputs[i]);
            }
            this.numeric_Row.AllowIntegersOnly = true;
            this.numeric_Row.NegativeNotAllowed = true;
            this.numeric_Row.ZeroNotAllowed = true;
            this.numeric_Column.AllowIntegersOnly = true;
            this.numeric_Column.NegativeNotAllowed = true;
            this.numeric_Column.ZeroNotAllowed = true;
            this.comboBox_Dir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonX_OK.Location = new System.Drawing.Point(82, 196);
            this.buttonX_OK.Size = new System.Drawing.Size(90, 26);
            this.buttonX_OK.Text = "OK";
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            this.buttonX_Cancel.Location = new System.Drawing.Point(180, 196);
            this.buttonX_Cancel.Size = new System.Drawing.Size(90, 26);
            this.buttonX_Cancel.Text = "Cancel";
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.ClientSize = new System.Drawing.Size(284, 234);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RectangleArray";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text Array";
            this.ResumeLayout(false);
        }
        #endregion

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Enable;
        private NumericTextBox.NumericTextBox numeric_Row;
        private NumericTextBox.NumericTextBox numeric_Column;
        private NumericTextBox.NumericTextBox numeric_OffsetX;
        private NumericTextBox.NumericTextBox numeric_OffsetY;
        private System.Windows.Forms.ComboBox comboBox_Dir;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
    }
}
