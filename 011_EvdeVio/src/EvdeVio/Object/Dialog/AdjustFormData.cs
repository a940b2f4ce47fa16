/*
 * Holds the calibration dialog's settings as public fields only, with no behaviour.
 */
using System.Collections.Generic;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 振镜校正界面参数，保存为 AdjustForm.json
    /// </summary>
    public class AdjustFormData
    {
        public string m_stFileLoad;
        public bool m_bUseAdjustFileEnable;
        //校正区域下拉框的序号
        public int m_adjustArea;
        public float m_markArea;
        public int m_positionIndex;
        public float m_rotateAngle;
        public float m_offsetX;
        public float m_offsetY;
        public bool m_bUseMultiAdjust;
        /// <summary>
        /// Starts as an empty list, so a new instance can be added to at once.
        /// </summary>
        public List<AdjustParameterStruct> adjustList = new List<AdjustParameterStruct>();
    }
}
