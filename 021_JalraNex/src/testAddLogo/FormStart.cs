/*
 * Builds a borderless, centred, 420 by 200 white window that stays out of the taskbar and shows a
 * single label with the product name, the version and a loading line.
 */
using System.Drawing;
using System.Windows.Forms;

namespace testAddLogo
{
    /// <summary>The splash screen shown while the main window is made.</summary>
    public class FormStart : Form
    {
        public FormStart()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(420, 200);
            // The label is docked to fill the window, so its middle-centre alignment centres the
            // text in the whole window.
            Controls.Add(new Label
            {
                Text = Application.ProductName + "\n" + Application.ProductVersion + "\n\nLoading...",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(FontFamily.GenericSansSerif, 14F)
            });
        }
    }
}
