/*
 * A dialog that picks a firmware file and starts a streamed download through the device manager
 * handed in by setDevicemange. That method must be called before Download is pressed, because the
 * field starts null. The download is started with this window's handle and message number 6011.
 * After that the form follows it only through window messages: DefWndProc moves the progress bar
 * on 6011 and restores the Download button on 6012, so only one download at a time is started from
 * this form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JalraNex
{
    /// <summary>
    /// Writes a firmware file to the card: the file is streamed to the card, which reports the progress
    /// (6011) and the end (6012) to this window.
    /// </summary>
    public class FirmWare : Office2007Form
    {
        private const int WM_STREAM_PROGRESS = 6011;
        private const int WM_STREAM_END = 6012;

        private HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
        private readonly TextBox textBox_Path = new TextBox { Location = new Point(12, 12), Width = 300 };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 45), Width = 390 };
        private readonly Button buttonDownload = new Button { Text = "Download", Location = new Point(240, 80) };

        public FirmWare()
        {
            Text = "Firmware";
            ClientSize = new Size(415, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Button buttonBrowse = new Button { Text = "...", Location = new Point(320, 11), Width = 82 };
            buttonBrowse.Click += buttonBrowse_Click;
            buttonDownload.Click += buttonDownload_Click;
            Button buttonClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(325, 80) };
            Controls.Add(textBox_Path);
            Controls.Add(buttonBrowse);
            Controls.Add(progressBar);
            Controls.Add(buttonDownload);
            Controls.Add(buttonClose);
            CancelButton = buttonClose;
        }

        /// <summary>The firmware file.</summary>
        public string strPath
        {
            get { return textBox_Path.Text; }
            set { textBox_Path.Text = value; }
        }

        /// <summary>
        /// Keeps the caller's reference. The ref only lets callers pass their variable; it is never
        /// reassigned here.
        /// </summary>
        public void setDevicemange(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                strPath = dialog.FileName;
            }
            dialog.Dispose();
        }

        private void buttonDownload_Click(object sender, EventArgs e)
        {
            // The connection is checked before the file, so a missing file is reported only when
            // the card is connected.
            if (m_clsDeviceManager._CheckConnectionState() != HM_Common.enumResult.HM_OK)
            {
                MessageBox.Show(EvdeVioResource._56);
                return;
            }
            if (!File.Exists(strPath))
            {
                MessageBox.Show("Firmware file not found: " + strPath);
                return;
            }
            // Resets the bar so a new download starts from 0 after an earlier one left it at 100.
            progressBar.Value = 0;
            // Only a result of 0 disables the button, which stays disabled until the 6012 message
            // arrives.
            if (m_clsDeviceManager.HM_StreamDownloadStart_PL(strPath, this.Handle, WM_STREAM_PROGRESS) == 0)
            {
                buttonDownload.Enabled = false;
            }
        }

        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_STREAM_PROGRESS:
                    // WParam is clamped to the bar's 0..100 range, so 130 shows as 100 and -5 as
                    // 0; an out-of-range value would otherwise make the Value setter throw.
                    progressBar.Value = Math.Max(0, Math.Min(100, (int)m.WParam));
                    break;
                case WM_STREAM_END:
                    progressBar.Value = 100;
                    buttonDownload.Enabled = true;
                    break;
            }
            // Every message, handled or not, still goes on to the base default procedure.
            base.DefWndProc(ref m);
        }
    }
}
