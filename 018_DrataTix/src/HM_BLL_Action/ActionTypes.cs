/*
 * Declares the option sets for resizing, arranging and aligning shapes to the canvas. It also
 * declares small serializable records that pair a shape or layer with an untyped parameter, so an
 * action can store the state it needs to restore.
 */
using System;
using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    /// <summary>
    /// Action_Flip 只记下它，没有调用者用到哪一个成员
    /// </summary>
    public enum ENUM_HM_EntityFlipType
    {
    }

    /// <summary>
    /// 等宽、等高、等大小
    /// </summary>
    public enum ENUM_HM_EntityReSizeType
    {
        ENUM_HM_EntityReSizeType_SameWidth,
        ENUM_HM_EntityReSizeType_SameHeight,
        ENUM_HM_EntityReSizeType_SameHeightWidth,
    }

    /// <summary>
    /// 按边界对齐、按中线对齐、等间距分布
    /// </summary>
    public enum ENUM_HM_EntityReLayoutType
    {
        ENUM_HM_EntityAlignmentType_LeftBound,
        ENUM_HM_EntityAlignmentType_RightBound,
        ENUM_HM_EntityAlignmentType_TopBound,
        ENUM_HM_EntityAlignmentType_BottomBound,
        ENUM_HM_EntityAlignmentType_VerCenter,
        ENUM_HM_EntityAlignmentType_HorCenter,
        ENUM_HM_EntityAlignmentType_HorGap,
        ENUM_HM_EntityAlignmentType_VerGap,
    }

    /// <summary>
    /// 对齐到画布
    /// </summary>
    public enum ENUM_HM_EntityAlignmentType
    {
        ENUM_HM_EntityAlignmentType_Left,
        ENUM_HM_EntityAlignmentType_Right,
        ENUM_HM_EntityAlignmentType_Top,
        ENUM_HM_EntityAlignmentType_Bottom,
        ENUM_HM_EntityAlignmentType_HorCenter,
        ENUM_HM_EntityAlignmentType_VerCenter,
        ENUM_HM_EntityAlignmentType_VHCenter,
    }

    /// <summary>
    /// 图形与其参数的快照
    /// </summary>
    [Serializable]
    public struct structShapeContextInfo
    {
        public LorderiaShape theShape;
        /// <summary>
        /// Held as object, so any parameter type fits, and the reader must cast it back to the type
        /// that was stored.
        /// </summary>
        public object theParam;
    }

    [Serializable]
    public struct structLayerContextInfo
    {
        /// <summary>
        /// The same pairing as structShapeContextInfo, applied to a layer.
        /// </summary>
        public LorderiaLayer theLayer;
        public object theParam;
    }

    [Serializable]
    public struct structLayerContextInfo2
    {
        /// <summary>
        /// Same content as structLayerContextInfo under different field names; values of one type
        /// do not convert to the other.
        /// </summary>
        public LorderiaLayer m_layer;
        public object m_para;
    }

    [Serializable]
    public struct structImageDataInfo
    {
        /// <summary>
        /// Records a shape together with an image file path and two flags; all four fields are
        /// stored as given.
        /// </summary>
        public LorderiaShape theShape;
        public string stFilePath;
        public bool bGrayEnable;
        public bool nInvertCount;
    }
}
