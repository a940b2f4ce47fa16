/*
 * Gathers plain value structures: layer-box fitting values, 3D calibration settings, settings for
 * line, offset, spiral and inward/outward hatch fills, and polar and rectangular array layouts.
 * The structures hold data only and have no methods, so any consistency between their fields is up
 * to whoever fills them. Two of them carry double arrays marked for marshaling as fixed 7-element
 * inline blocks. The hatch structures take their enum types from Lorderia.Framework.Hatch.
 */
using System;
using System.Runtime.InteropServices;
using Lorderia.Framework.Hatch;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// Copying this struct copies only the array references, so both copies read and write the same
    /// coefficients.
    /// </summary>
    public struct LayerBoxStruct
    {
        public int nFitNum;
        public float fIncre;
        public float heightZ;
        public float boxSize;
        /// <summary>
        /// Marshaled inline as a block of 7 doubles rather than as a pointer; a default instance
        /// leaves the field null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public double[] m_parameterArrayX;
        /// <summary>
        /// Uses the same inline 7-double layout as m_parameterArrayX.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public double[] m_parameterArrayY;
    }
    /// <summary>
    /// m_MotorSet packs switches as bits, as its note says, and the trailing array marshals as 7
    /// inline doubles, as in LayerBoxStruct.
    /// </summary>
    public struct CalibrateParameter3D
    {
        public float m_MotorBasePosition;
        public float m_BaseFocalDistance;  /* 3D 焦点距离*/
        public float m_MinPosition;
        public float m_MaxPosition;
        public float m_Increment;       /* 3D 离焦量*/
        public float m_MotorOffset;   //befor F3D_light motor_offset;
        public float m_FactorA;
        public float m_FactorB;
        public float m_XYLensSpace;
        public int m_MotorSet;    /* 3D 1Bit:是否开启Z校正  2Bit:是否开启9点校正*/
        public int m_CorrectWidth;   /* 振镜偏移的补偿值*/
        /* TM 斜率校正参数*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public double[] m_parameterArray;
    };
    
    /// <summary>
    /// The enum fields come from Lorderia.Framework.Hatch and hold whatever numeric value is assigned,
    /// including values that match no named member.
    /// </summary>
    public struct _stLineHatchData
    {
        public float _LineHatchSpace;
        public float _LineHatchAngle;
        public float _LineHatchBaseX;
        public float _LineHatchBaseY;
        public float _lineHatchBorderGap;
        public bool _lineHatchWithOffset;
        public bool _lineHatchEqualDistance;
        public float _LineHatchStartOffset;
        public float _LineHatchEndOffset;
        public float _LineHatchReduction;   //线宽
        public HatchLineStyle _LineHatchLineStyle;
        public HatchLineBorderGapDirection _LineHatchDirection;
        public HatchCornerStyle _LineHatchTurnType;
        public int _nFillTimes;
        public float _nOffsetAngle;
        public float _nFirstLineOffset;
        public float _nInwardScale;
        public float _nEndLineOffset;
        public bool _b3Dstyle;
        public bool _nConnectFrame;
        public bool _nGlobal;
        public bool _nUniformLine;
    };
    ///////////////////////////////////////////
    #region 用修改偏移填充参数

    public struct _stOffsetHatchData
    {
        /// <summary>
        /// Enum fields here and in the other hatch structs start at the enum's zero value in a
        /// default instance.
        /// </summary>
        public float _OffsetSpace;
        public HatchOffsetStyle _OffsetHatchDirection;
        public HatchCornerStyle _offsetTurnType;
    };
    #endregion
    ///////////////////////////////////////////
    #region 螺旋向内偏移参数

    public struct _stHelixOffsetData
    {
        public float _HelixOffsetSpace;
        public HelixStyle _HelixOffsetDirection;
        public HatchCornerStyle _HelixTurnType;
    };
    #endregion
    ///////////////////////////////////////////
    #region 内外偏移填充

    public struct _stInOutOffsetData
    {
        public float _InOffsetSpace;
        public int _InOffsetTimes;
        public float _outOffsetSpace;
        public int _OutOffsetTimes;
        public HatchCornerStyle _InOutOffsetTurnType;
    };
    #endregion
    ///////////////////////////////////////////
    #region 文件功能：定义阵列对象（矩形阵列，环形阵列）的数据结构
    /// <summary>
    /// 环形阵列
    /// </summary>
    public struct _stPolarArrayData
    {
        public float _fPolarArrayCenterX;
        public float _fPolarArrayCenterY;
        public float _fPolarArraySpace;
        public float _fPolarArrayTotalAngle;
        public float _fPolarArrayStartAngle;
        public float _fPolarArrayRadius;
        /// <summary>
        /// A count held as an int beside float geometry; nothing here ties it to the spacing or the
        /// total angle.
        /// </summary>
        public int _nPolarArrayNum;
        public float _fPolarArrayLeft;
        public float _fPolarArrayRight;
        public float _fPolarArrayTop;
        public float _fPolarArrayBottom;
        public int _nRotateCenterMode;      //旋转中心模式
        public bool _bRotate_Enable;
        public bool _bDelete_Source_Enable;
    };
    /// <summary>
    /// 矩形阵列
    /// </summary>
    public struct _stRectArrayData
    {
        /// <summary>
        /// Rows and columns are ints and the offsets are floats; nothing here rejects zero or
        /// negative counts.
        /// </summary>
        public int _nRectArrayRows;
        public int _nRectArrayColum;
        public float _fRectArrayRowOffset;
        public float _fRectArrayColumOffset;
        public float _fRectArrayAngle;
        public bool _bDelete_Source_Enable;
    };
    #endregion
}
