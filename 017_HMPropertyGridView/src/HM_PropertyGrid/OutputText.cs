/*
 * Lets the user edit output settings: whether text is output, whether time and a check mark are
 * included, and the target file path. The constructor loads the current values from a
 * DrataTix.OutPutText into the controls. The check box handlers keep the public fields in step as
 * the user clicks. OK copies every control into those fields and closes with DialogResult.OK, so a
 * caller can read the fields after ShowDialog returns.
 */
#region Using directives

using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

#endregion

namespace HM_PropertyGridView.HM_PropertyGrid {
    public partial class OutputText : Form {
        #region Variables

        /// <summary>
        /// Results read by the caller; each keeps its default until a handler or OK sets it.
        /// </summary>
        public string filePath = "";
        public bool outPutText = false;
        public bool outPutTime = false;
        public bool checkMark = false;

        #endregion

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes, so the
        /// handlers below may already run here.
        /// </summary>
        public OutputText(DrataTix.OutPutText m_outPutText) {
            InitializeComponent();

            this.checkBoxX_OutputText.Checked = m_outPutText.outPutText;
            this.checkBoxX_OutputTime.Checked = m_outPutText.outPutTime;
            this.checkBoxX_CheckMark.Checked = m_outPutText.checkMark;
            this.textBoxX_Path.Text = m_outPutText.filePath;
        }

        /// <summary>
        /// Unchecking disables the dependent controls but keeps their values, which OK still
        /// copies.
        /// </summary>
        private void checkBoxX_OutputText_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBoxX_OutputText.Checked) {
                this.checkBoxX_OutputTime.Enabled = true;
                this.checkBoxX_CheckMark.Enabled = true;
                this.textBoxX_Path.Enabled = true;
                this.buttonX_Browser.Enabled = true;
                this.outPutText = true;
            } else {
                this.checkBoxX_OutputTime.Enabled = false;
                this.checkBoxX_CheckMark.Enabled = false;
                this.textBoxX_Path.Enabled = false;
                this.buttonX_Browser.Enabled = false;
                this.outPutText = false;
            }
        }

        /// <summary>
        /// Reads every control again, so the fields match the form whatever events ran before.
        /// </summary>
        private void buttonX_OK_Click(object sender, EventArgs e) {
            this.outPutText = this.checkBoxX_OutputText.Checked;
            this.outPutTime = this.checkBoxX_OutputTime.Checked;
            this.checkMark = this.checkBoxX_CheckMark.Checked;
            this.filePath = this.textBoxX_Path.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Fields are not reset, so they keep values set by the handlers before Cancel.
        /// </summary>
        private void buttonX_Cancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonX_Browser_Click(object sender, EventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "txt";
            openFileDialog.Title = "打开";
            openFileDialog.Filter = "text files (*.txt)|*.txt";

            // If the file dialog is cancelled, the previous path stays in place.
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                this.filePath = openFileDialog.FileName;
                this.textBoxX_Path.Text = filePath;
            }
        }

        /// <summary>
        /// Keeps outPutTime equal to the box's current state.
        /// </summary>
        private void checkBoxX_OutputTime_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBoxX_OutputTime.Checked) {
                this.outPutTime = true;
            } else {
                this.outPutTime = false;
            }
        }

        private void checkBoxX_CheckMark_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBoxX_CheckMark.Checked) {
                this.checkMark = true;
            } else {
                this.checkMark = false;
            }
        }
    }
}
