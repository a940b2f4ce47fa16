/*
 * Holds one set of correction factors as public floats, each as an X and a Y field except the box
 * area, plus an integer grade count. The nested enum gives each factor a fixed row number.
 */
using System;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 功能：
    /// 调整参数
    /// </summary>
    public struct AdjustParameterStruct
    {
        /// <summary>
        /// 参数在校正表中的行号，与参数名称数组顺序一致
        /// </summary>
        public enum EnumParaIndex
        {
            /// <summary>
            /// Only this value is explicit and the rest count up by one, so PolarX is 7 and
            /// NegativeScaleY is 12. The rows pair PositiveScaleX with NegativeScaleX, while the
            /// fields list both positive values first, so a row number does not follow field order.
            /// </summary>
            CalibrationArea = 0,
            FactorX,
            FactorY,
            ConcaveX,
            ConcaveY,
            TrapeziumX,
            TrapeziumY,
            PolarX,
            PolarY,
            PositiveScaleX,
            NegativeScaleX,
            PositiveScaleY,
            NegativeScaleY
        }

        public int m_GradeNum;
        //缩放因子
        public float m_boxArea;
        public float m_ScalsX;
        public float m_ScalsY;
        //凹角因子
        public float m_ConcaveX;
        public float m_ConcaveY;
        //梯形因子
        public float m_trapeziumX;
        public float m_trapeziumY;
        //极坐标因子
        public float m_polarX;
        public float m_polarY;
        //正圆补偿
        public float m_PositiveScaleX;
        public float m_PositiveScaleY;
        //负圆补偿
        public float m_NegativeScaleX;
        public float m_NegativeScaleY;
    };
}
