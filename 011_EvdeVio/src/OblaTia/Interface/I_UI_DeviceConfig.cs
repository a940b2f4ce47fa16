/*
 * Shows the device configuration form modally. On OK, it passes the array held in CheckedIP to the
 * form's GetIP. The method returns 0 whether the form was accepted or not.
 */
using System;

namespace OblaTia.Interface
{
    public class I_UI_DeviceConfig
    {
        /// <summary>
        /// Only the caller assigns this array; ShowDialog passes the same reference to GetIP and
        /// never replaces it.
        /// </summary>
        private byte[] _CheckedIP;

        public I_UI_DeviceConfig()
        {
            
        }

        public byte[] CheckedIP
        {
            get { return _CheckedIP; }
            set { _CheckedIP = value; }
        }

        public int ShowDialog()
        {
            int iRetCode = 0;
            EvdeVio.Object.Dialog.DeviceConfigForm dlg = new EvdeVio.Object.Dialog.DeviceConfigForm();

            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                dlg.GetIP(_CheckedIP);
                iRetCode = 0;
            }
            return iRetCode;
        }
    }
}
