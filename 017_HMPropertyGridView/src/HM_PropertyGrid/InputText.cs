/*
 * Dialog that edits a DrataTix.InPutToText's file path and flag: the constructor loads both into
 * the controls, the checkbox turns path entry on or off, and OK copies the control values into the
 * public fields. Callers should read filePath and inPutText once ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    public partial class InputText : Form
    {
        /// <summary>
        /// Stays empty until OK or a completed Browse assigns it.
        /// </summary>
        public string filePath = "";

        public bool inPutText = false;
        public InputText(DrataTix.InPutToText input)
        {
            InitializeComponent();
            this.textBoxX_Path.Text = input.filePath;
            this.checkBoxX_InputText.Checked = input.inPutText;
        }
        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            filePath = this.textBoxX_Path.Text;
            inPutText = this.checkBoxX_InputText.Checked;
            // Setting DialogResult is what makes the caller's ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonX_Browser_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "txt";
            dlg.Title = "打开";
            dlg.Filter = "text files (*.txt)|*.txt";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // filePath is written here as well, so it holds the browsed file even if Cancel is
                // pressed afterwards.
                filePath = dlg.FileName;
                this.textBoxX_Path.Text = filePath;
            }
        }

        private void checkBoxX_InputText_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked disables both the text box and Browse, so no path can be entered.
            if (this.checkBoxX_InputText.Checked)
            {
                this.buttonX_Browser.Enabled = true;
                this.textBoxX_Path.Enabled = true;
            }
            else
            {
                this.buttonX_Browser.Enabled = false;
                this.textBoxX_Path.Enabled = false;
            }
        }
    }
}
