using System;

namespace OblaTia.Interface
{
    /// <summary>
    /// 视觉参数
    /// 
    /// </summary>
    [Serializable]
    public struct structVisionParameter
    {
        /// <summary>
        /// 最小相关度
        /// <remarks>【double】: 64位双精度浮点型</remarks>
        /// </summary>
        public double            dMinRelScore;

        /// <summary>
        /// 增益系数
        /// <remarks>【double】: 64位双精度浮点型</remarks>
        /// </summary>
        public double            dGain;

        /// <summary>
        /// 曝光时间
        /// <remarks>【int】:32位整型数据</remarks>
        /// </summary>
        public int            nExposure;

        /// <summary>
        /// 最小阈值
        /// <remarks>【int】:32位整型数据</remarks>
        /// </summary>
        public int            nThresholdMin;

        /// <summary>
        /// 最大阈值
        /// <remarks>【int】: 32位整型数据</remarks>
        /// </summary>
        public int            nThresholdMax;
    }
}
