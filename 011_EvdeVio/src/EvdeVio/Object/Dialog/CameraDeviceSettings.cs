// Stand-in for the camera device settings that VisionParamSetting drives: the camera is a device that is not
// rebuilt here. It keeps the exposure and gain it is given and has no image to capture.
using System.Drawing;

namespace EvdeVio.Object.Dialog
{
    public class CameraDeviceSettings
    {
        private int m_nExposure;
        private double m_dGain;

        public void SetCameraExposure(int nExposure)
        {
            m_nExposure = nExposure;
        }

        public void SetCameraGain(double dGain)
        {
            m_dGain = dGain;
        }

        //! 无相机：没有图像
        public Bitmap CatchBitmap()
        {
            return null;
        }

        //! 无相机：没有实时图像要停
        public void StopLive()
        {
        }
    }
}
