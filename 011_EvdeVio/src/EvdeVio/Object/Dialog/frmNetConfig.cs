/*
 * Sends an IP address, subnet mask and gateway to a connected device through a shared device
 * manager, then offers to save them to flash. Callers pass their manager with SetDeviceManager
 * before showing the dialog. Write checks the connection, turns each dotted value into four bytes,
 * sends all three, and marks the dialog OK before asking about flash.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using HM_Common;
using OblaTia;

namespace EvdeVio.Object.Dialog
{
    public partial class frmNetConfig : Office2007Form
    {
        public frmNetConfig()
        {
            InitializeComponent();
            this.CenterToScreen();
        }
        public void SetDeviceManager(HM_CSComm.clsDeviceManager pclsDeviceManager)
        {
            // Replaces the manager made by the field initializer, so Write uses the caller's
            // connection; call this before the user can click Write.
            m_clsDeviceManager = pclsDeviceManager;
        }

        private void buttonX_NetConfig_Write_Click(object sender, EventArgs e)
        {
             try
            {
                // With no connection the handler returns silently and the dialog stays open.
                if (enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
                {
                    return;
                }

                byte[] pbyte_ip = new byte[4];
                byte[] pbyte_mask = new byte[4];
                byte[] pbyte_gateway = new byte[4];

                string pstring_ip = ipAddressInput_IP.Value;
                string[] pstring_tmp_ip = pstring_ip.Split('.');
                pbyte_ip[0] = byte.Parse(pstring_tmp_ip[0]);
                pbyte_ip[1] = byte.Parse(pstring_tmp_ip[1]);
                pbyte_ip[2] = byte.Parse(pstring_tmp_ip[2]);
                pbyte_ip[3] = byte.Parse(pstring_tmp_ip[3]);

                string pstring_Mask = ipAddressInput_NetMask.Value;
                string[] pstring_tmp_Mask = pstring_Mask.Split('.');
                pbyte_mask[0] = byte.Parse(pstring_tmp_Mask[0]);
                pbyte_mask[1] = byte.Parse(pstring_tmp_Mask[1]);
                pbyte_mask[2] = byte.Parse(pstring_tmp_Mask[2]);
                pbyte_mask[3] = byte.Parse(pstring_tmp_Mask[3]);

                string pstring_gateway = ipAddressInput_GateWay.Value;
                string[] pstring_tmp_gateway = pstring_gateway.Split('.');
                pbyte_gateway[0] = byte.Parse(pstring_tmp_gateway[0]);
                pbyte_gateway[1] = byte.Parse(pstring_tmp_gateway[1]);
                pbyte_gateway[2] = byte.Parse(pstring_tmp_gateway[2]);
                pbyte_gateway[3] = byte.Parse(pstring_tmp_gateway[3]);

                m_clsDeviceManager.HM_SetDeviceIPMaskGatewayMac(pbyte_ip
                                                                , pbyte_mask
                                                                , pbyte_gateway);
                // Set before the flash prompt, so a modal dialog closes with OK whether or not the
                // user saves to flash.
                this.DialogResult = DialogResult.OK;

                // 固化 系统参数
                if (DialogResult.OK == MessageBox.Show(DialogResource._35,
                                                        DialogResource._36,
                                                        MessageBoxButtons.OKCancel))
                {
                    m_clsDeviceManager.HM_SystemParaWriteToFlash();
                }

           }
            catch (Exception eMessage)
            {
                // Parse and device errors show only the exception text.
                MessageBox.Show(eMessage.Message);
            }

        }

        private void buttonX_NetConfig_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
