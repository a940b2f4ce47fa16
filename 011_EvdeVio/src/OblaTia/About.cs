/*
 * Shows a borderless about box that closes on any mouse press. On load it attaches the same close
 * handler to each top-level control and to their direct children, so a press on the panel or the
 * picture also closes it.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaTia
{
    public partial class About : Office2007Form
    {
        public About()
        {
            InitializeComponent();
            CenterToParent();
        }

        private void About_MouseDown(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void About_Load(object sender, EventArgs e)
        {
            foreach (Control control in Controls)
            {
                control.MouseDown += new System.Windows.Forms.MouseEventHandler(this.About_MouseDown);
                foreach (Control cControl in control.Controls)
                {
                    cControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.About_MouseDown);
                }
            }
        }
    }
}
