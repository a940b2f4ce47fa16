/*
 * Three EventArgs types in two namespaces, each holding values set once by its constructor in
 * public fields that handlers read. The area list is kept by reference, not copied, so later
 * changes the sender makes to it reach handlers.
 */
using System;
using System.Collections.Generic;

namespace OblaTia.Interface
{
    /// <summary>
    /// 校正打标事件参数：标刻区域列表与打标样式
    /// </summary>
    public class OptionMarkEventArgs : EventArgs
    {
        public List<double> dAreaBoxlist;
        public int nStyle;
        public OptionMarkEventArgs(List<double> dAreaBox, int style)
        {
            dAreaBoxlist = dAreaBox;
            nStyle = style;
        }
    }

    /// <summary>
    /// 校正区域大小改变事件参数
    /// </summary>
    public class ChangeBoxAreaEventArgs : EventArgs
    {
        public float m_boxArea;
        public ChangeBoxAreaEventArgs(float boxArea)
        {
            m_boxArea = boxArea;
        }
    }
}

namespace OblaTia.form
{
    /// <summary>
    /// 飞行打标角度修改事件参数
    /// </summary>
    public class AlterAngleMarkEventArgs : EventArgs
    {
        public double m_dAngle;
        public AlterAngleMarkEventArgs(double dAngle)
        {
            m_dAngle = dAngle;
        }
    }
}
