using HM_Common;

namespace DrataTix
{
    /// <summary>
    /// 打标卡连接状态
    /// </summary>
    public static class CConnectionManager
    {
        /// <summary>
        /// 第一块打标卡在线时返回 HM_OK，不弹出提示
        /// </summary>
        public static enumResult MarkerConnectionState()
        {
            return new HM_CSComm.clsDeviceManager()._CheckConnectionState(0);
        }
    }
}
