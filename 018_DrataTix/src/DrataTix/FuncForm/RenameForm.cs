/*
 * Dialog that asks for a name; clicking OK copies the text box into NewName and closes the modal
 * dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace DrataTix.FuncForm
{
    public partial class RenameForm : Form
    {
        /// <summary>
        /// Stays empty unless OK was clicked.
        /// </summary>
        public string NewName = "";
        public RenameForm()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            NewName = textBox_Name.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
