/*
 * Scaling constants and register addresses for Z motion: the maximum amplitude of 7 maps to 18681
 * and the maximum frequency of 15 maps to 7357.
 */
namespace CyveLin
{
    public class cGlobalvalue
    {
        public const double HM_ZMAX_AMP            = 7;       /*最大幅值为7MM*/
        public const int HM_ZMAX_AMP2HEX           = 18681;   /*最大幅值对应HEX*/
        /// <summary>
        /// Each scale is the hex value divided by its maximum (18681 / 7, 7357 / 15), so an
        /// amplitude of 3.5 scales to 9340.5.
        /// </summary>
        public const double HM_ZAMP_SCAL           = 2668.714285714286;   /*最大幅值2668.714285*/
        public const double HM_ZMAX_FREQ           = 15;      /*最大频率为15HZ*/
        public const int HM_ZMAX_FREQ2HEX          = 7357;    /*最大频率对应HEX*/
        public const double HM_ZFREQ_SCAL          = 490.46666666666664;  /*最大频率490.466666*/
        public const int HM_ZAMPFREQ_Addr          = 0x7C600068; /*振镜幅值频率更新寄存器*/
        public const int HM_ZMOVCTR_Addr           = 0x7C600065; /*软件控制振镜运动寄存器*/
        public const int HM_ZMOV_RUN               = 1;
        public const int HM_ZMOV_STOP              = 0;
    }
}
