/*
 * Holds one discovered scanner device (its IP as a 32-bit number, its index and a name), and wraps
 * a list of such records as EventArgs for a device-list update.
 */
using System;
using System.Collections.Generic;

namespace CyveLin
{
    public class DeviceInfo
    {
        private UInt32 m_nIPValue;

        public UInt32 IPValue
        {
            get { return m_nIPValue; }
            set { m_nIPValue = value; }
        }
        private int m_nIndex;

        public int Index
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }
        private string m_sDeviceName;

        public string DeviceName
        {
            get { return m_sDeviceName; }
            set { m_sDeviceName = value; }
        }
    }
    public class UpdateDeviceListEventArgs : EventArgs
    {
        /// <summary>
        /// A public field that keeps the list reference passed to the constructor, so later changes
        /// to that list are seen through it.
        /// </summary>
        public List<DeviceInfo> m_DeviceInfo = null;
        public UpdateDeviceListEventArgs(List<DeviceInfo> info)
        {
            this.m_DeviceInfo = info;
        }
    }
}
