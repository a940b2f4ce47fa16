/*
 * Holds the settings of a welding weave pattern in a serializable value type. ToString builds one
 * semicolon-separated summary of those settings.
 */
using System;

namespace DrataTix
{
    [Serializable]
    public struct WobbelParameter
    {
        /// <summary>
        /// 纵向摆动幅度 (A高度)
        /// </summary>
        public float mTrailHeight;
        /// <summary>
        /// 横向摆动幅度 (B宽度)
        /// </summary>
        public float mTrailWidth;
        /// <summary>
        /// 摆动间距 (B宽度)
        /// </summary>
        public float mTrailSpacing;
        /// <summary>
        /// 摆动图形
        /// </summary>
        public DrataTix.WeldingTrailType mTrailTypeIndex;
        /// <summary>
        /// 摆动频率 
        /// </summary>
        public int mFrequence;


        /// <summary>
        /// 是否按频率摆动
        /// true:频率  false:宽度
        /// </summary>
        public bool bFreq;

        /// <summary>
        /// These three fields take no part in ToString, so changing them leaves the summary text
        /// unchanged.
        /// </summary>
        public float h_up;
        public float h_low;
        public float powerScale;



        /// <summary>
        /// Builds the text by appending label=value; pairs in a fixed order: height, width,
        /// spacing, frequency, then the shape and the mode. Numbers are formatted with the current
        /// culture's rules.
        /// </summary>
        public override string ToString()
        {
            string desc = "摇摆参数：";
            desc += "垂直振幅="+ this.mTrailHeight.ToString()+";";
            desc += "水平振幅=" + this.mTrailWidth.ToString() + ";";
            desc += "宽度=" + this.mTrailSpacing.ToString() + ";";
            desc += "频率=" + this.mFrequence.ToString() + ";";
           
            // Maps each listed shape to a label. An enum value not listed here falls to default
            // and adds no shape entry at all.
            switch (this.mTrailTypeIndex)
            {
                case WeldingTrailType.SinTrail:
                    desc += "摇摆类型=波浪形;";
                    break;
                case WeldingTrailType.SpiralTrail:
                    desc += "摇摆类型=螺旋形;";
                    break;
                case WeldingTrailType.BernoulliLemniscateTrial:
                    desc += "摇摆类型=∞形;";
                    break;
                case WeldingTrailType.EightTrail:
                    desc += "摇摆类型=8字形;";
                    break;
                case WeldingTrailType.EllispeTrail:
                    desc += "摇摆类型=圆形;";
                    break;
                case WeldingTrailType.LineTrail:
                    desc += "摇摆类型=直线;";
                    break;
                case WeldingTrailType.RectTrail:
                    desc += "摇摆类型=方波;";
                    break;
                case WeldingTrailType.SawToothTrail:
                    desc += "摇摆类型=锯齿;";
                    break;
                default:
                    break;
            }
            // Exactly one mode label is always appended: frequency when bFreq is true, otherwise
            // width.
            if(this.bFreq){
                desc += "按频率方式;";
            }
            else{
                desc += "按宽度方式;";
            }

            return desc;
        }

    }

}
