/*
 * Builds a small fixed dialog in code that asks for one IP address. OK closes the dialog only when
 * the text parses as an address; Cancel and Escape close it with Cancel. After an OK result, the
 * caller reads the address with GetIP into its own byte buffer.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 设备配置：输入选用设备的IP地址
    /// </summary>
    public class DeviceConfigForm : Office2007Form
    {
        private LabelX labelX_IP;
        private TextBoxX textBoxX_IP;
        private ButtonX buttonX_OK;
        private ButtonX buttonX_Cancel;

        public DeviceConfigForm()
        {
            this.labelX_IP = new LabelX();
            this.textBoxX_IP = new TextBoxX();
            this.buttonX_OK = new ButtonX();
            this.buttonX_Cancel = new ButtonX();
            this.labelX_IP.Text = "IP";
            this.labelX_IP.Location = new Point(12, 14);
            this.labelX_IP.Size = new Size(40, 22);
            this.textBoxX_IP.Text = "0.0.0.0";
            this.textBoxX_IP.Location = new Point(60, 14);
            this.textBoxX_IP.Size = new Size(150, 22);
            this.buttonX_OK.Text = "OK";
            this.buttonX_OK.Location = new Point(40, 52);
            this.buttonX_OK.Size = new Size(80, 26);
            // OK sets no DialogResult of its own, so its click handler decides whether the form
            // closes.
            this.buttonX_OK.Click += new EventHandler(this.buttonX_OK_Click);
            this.buttonX_Cancel.Text = "Cancel";
            this.buttonX_Cancel.Location = new Point(130, 52);
            this.buttonX_Cancel.Size = new Size(80, 26);
            this.buttonX_Cancel.DialogResult = DialogResult.Cancel;
            this.Text = "Device";
            this.ClientSize = new Size(224, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // Setting CancelButton lets Escape close the form the same way the Cancel button does.
            this.CancelButton = this.buttonX_Cancel;
            this.Controls.AddRange(new Control[] { this.labelX_IP, this.textBoxX_IP, this.buttonX_OK, this.buttonX_Cancel });
        }

        //! 把选用的IP地址写入 ip（4字节）
        public void GetIP(byte[] ip)
        {
            // A null buffer is ignored and nothing is written.
            if (ip == null)
                return;
            // Parse throws on text that is not an address; after an OK result, the text has
            // already passed TryParse.
            byte[] address = IPAddress.Parse(this.textBoxX_IP.Text).GetAddressBytes();
            // Only as many bytes as both arrays hold are copied. An IPv4 address fills 4 bytes,
            // while an IPv6 address yields 16, so a 4-byte buffer receives only its first 4.
            Array.Copy(address, ip, Math.Min(address.Length, ip.Length));
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            IPAddress address;
            // When parsing fails, nothing happens and the dialog stays open for correction.
            if (IPAddress.TryParse(this.textBoxX_IP.Text, out address))
                this.DialogResult = DialogResult.OK;
        }
    }
}
