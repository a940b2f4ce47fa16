/*
 * Describes a serializable text object: its font kind (TrueType, SHX or dot matrix), spacing,
 * scaling and style, optional arc settings, fill patterns, and its position, size, angle and ids.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Hatch;


namespace OblaTia.Interface
{
    /// <summary>
    /// 字体样式(truetype字体、shx字体、点阵字体)
    /// </summary>
    [Serializable]
    public enum SelectFontStyle { TTF, SHX, DotMatrix };
    /// <summary>
    /// 文件功能：定义truetype字体
    /// </summary>
    //记录TTF字库文件属性
    [Serializable]
    public struct TTF_Info
    {
        public string fontType;
        public System.Drawing.PointF curPointPosition;
        public float charGap;
        public float lineSpace;
        public string strEdit;
        public double scaleX;
        public double scaleY;
        public System.Drawing.FontStyle font_Style;
        public SelectFontStyle selectFontStyle;
        public string selectENFont;
        public string selectCHFont;
        public bool bWidthInvariant;
        public float fontSize;
        /// <summary>
        /// Embedded by value, so each copy of the struct carries its own arc settings.
        /// </summary>
        public ArcTetx m_arcText;
        public int m_alignType;
        /// <summary>
        /// The list and the two int arrays are references: a default instance holds null, and
        /// copies of the struct share them.
        /// </summary>
        public List<HatchPattern> PatternDataList;
        public double X;
        public double Y;
        public double Z;
        public double Width;
        public double Height;
        public double Angle;
        public UInt32 shapeId;
        public Int32 LayerId;
        //定点标刻
        public Int32[] boundDot;
        public Int32[] balanceDot;
    }
    /// <summary>
    /// 曲线参数
    /// </summary>
    [Serializable]
    public struct ArcTetx
    {
        /// <summary>
        /// No unit or range is enforced on the angles or the radius; any double, negative included,
        /// is kept.
        /// </summary>
        public double startAngle;
        public double endAngle;
        public double radius;
        public bool antiClock;
        public bool innerDirection;
    }
}
