/*
 * Shared enumerations, constant classes and small value types for editing: edit, mouse and
 * point-edit states, message keys for the language tables, shape kinds, selection-handle numbers,
 * mirror and grid choices, and wobble-welding trail kinds. In most enums the values count up from
 * zero in declaration order, so moving a member changes its number. Where values are pinned, some
 * numbers are shared between types, such as the move and rotate codes in EditPointNo and
 * ENUM_SelectionEditMode. The structs hold raw coordinates, and Vector adds the subtraction and
 * point-offset operators used for geometry.
 */
using System;
using Lorderia.Framework.Shapes;
 
namespace DrataTix
{
    /// <summary>
    /// Values 0 to 4 in order; Satrt, the dragging state, is 4, and Default 0 is also what an unset
    /// field of this type holds.
    /// </summary>
    public enum PointEditMode
    {
        Default = 0,
        SelectFirstPoint,
        SelectSecondPoint,
        Add,
        /// <summary>
        /// 正在拖动选中的节点
        /// </summary>
        Satrt,
    }
    /// <summary>
    /// Carries one point-edit target: the shape, the point being inserted, the point data and its
    /// index. All reference fields start null and index starts at 0, so a reader must check pShape
    /// and the points before use.
    /// </summary>
    public class PointEdit
    {
        /// <summary>
        /// ELorderiaPointType has no members, so new ELorderiaPointType() is simply the value 0.
        /// </summary>
        public ELorderiaPointType ePointType = new ELorderiaPointType();
        public LorderiaShape pShape = null;
        public LorderiaPoint stInserPoint = null;
        public LorderiaPoint pointdata = null;
        public int index = 0;
    }

    /// <summary>
    /// uint-backed: Idle 0, Moving 1, Rotating 2, Editing 3.
    /// </summary>
    public enum EMouseState : uint
    {
        Idle = 0,
        Moving,
        Rotating,
        Editing,
    }

    /// <summary>
    /// uint-backed and counted from 0: Location is 2, Drag 4, Move 5, Rotate 6, and the three
    /// measure modes are 8, 9 and 10.
    /// </summary>
    public enum EMouseMode : uint
    {
        Idle = 0,
        Refrenece_PointTo_Mouse,
        Location,			// 定位
        Select,				// 选择
        Drag,
        Move,			// 拖动
        Rotate,				// 旋转
        Scale,				// 缩放
        MeasurePointToPoint,       // 点到点的测量
        MeasurePointToLine,        // 点到线的测量
        MeasureLineToLine,         // 线到线的测量
    }

    public enum EEditState : uint
    {
        Start = 0,
        Keyboard,
        Moving,
        Done
    }
    /// <summary>
    /// Like EEditState but with Moving split into MovingInput and MovingMouse, so Done is 4 here
    /// against 3 in EEditState; casting one to the other by number maps Done to a different state.
    /// </summary>
    public enum EditState
    {
        Start = 0,
        Keyboard,
        MovingInput,
        MovingMouse,
        Done
    }

    /// <summary>
    /// Keys into the language tables. Values are implicit, so UserControl_ZoomView_RotateReference
    /// is 0 and is the type a LanguageMessage gets by default; inserting a member renumbers every
    /// member after it.
    /// </summary>
    public enum EEditLanguageMessage
    {
        UserControl_ZoomView_RotateReference,
        UserControl_ZoomView_DrawArcTips,
        UserControl_ZoomView_ModifyDimension,
        UserControl_ZoomView_ModifyDataLine,
        UserControl_ZoomView_ZoomInOutAtMouse,
        UserControl_ZoomView_DefaultMode,
        UserControl_ZoomView_InsertMode,
        UserControl_ZoomView_ZoomAreaMode,
        UserControl_ZoomView_MoveMode,
        UserControl_ZoomView_ZoomWindowMode,
        UserControl_ZoomView_MeasureMode,
        UserControl_ZoomView_DrawOnLineSegmentTipsFirst,
        UserControl_ZoomView_DrawOnLineSegmentTipsSecond,
        UserControl_ZoomView_SetVisionSelectRect,
        UserControl_ZoomView_ClearVisionSelectRect,
        UserControl_ZoomView_AddShapesToShapeBasePattern,
        UserControl_ZoomView_DeleteShapesInShapeBasePattern,
        UserControl_ZoomView_SetVisionMode,
        UserControl_ZoomView_LineMode_Start,
        UserControl_ZoomView_CircleMode_Start,
        UserControl_ZoomView_CircleEx1Mode_Start,
        UserControl_ZoomView_CircleEx2Mode_Start,
        UserControl_ZoomView_CircleTanMode_Start,
        UserControl_ZoomView_CircleTanMode_Then,
        UserControl_ZoomView_ArcMode_Start,
        UserControl_ZoomView_ArcMode_Then,
        UserControl_ZoomView_ArcExMode_Start,
        UserControl_ZoomView_PolylineMode_Start,
        UserControl_ZoomView_PolylineMode_Then,
        UserControl_ZoomView_PolylineMode_Then2,
        UserControl_ZoomView_PointMode_Start,
        UserControl_ZoomView_PointMode_X,
        UserControl_ZoomView_PointMode_XS,
        UserControl_ZoomView_PointMode_Y,
        UserControl_ZoomView_DimOrdinateMode_DimDataLine,
        UserControl_ZoomView_DimOrdinateMode_PressStart,
        UserControl_ZoomView_DimOrdinateMode_DragStart,
        UserControl_ZoomView_DimOrdinateMode_DragMove,
        UserControl_ZoomView_DimOrdinateMode_PressFinished,
        UserControl_ZoomView_DimLinearMode_1,
        UserControl_ZoomView_DimLinearMode_2,
        UserControl_ZoomView_DimLinearMode_3,
        UserControl_ZoomView_DimAlignedMode_1,
        UserControl_ZoomView_DimAlignedMode_2,
        UserControl_ZoomView_DimAlignedMode_3,
        UserControl_ZoomView_DimAngularMode_1,
        UserControl_ZoomView_DimAngularMode_2,
        UserControl_ZoomView_DimAngularMode_3,
        UserControl_ZoomView_DimRadialMode_1,
        UserControl_ZoomView_DimRadialMode_2,
        UserControl_ZoomView_DimDiameticMode_1,
        UserControl_ZoomView_DimDiameticMode_2,
        UserControl_ZoomView_DimBaseLineMode_1,
        UserControl_ZoomView_DimBaseLineMode_2,
        UserControl_ZoomView_SelectPointMode,
        UserControl_ZoomView_RotateMode_1,
        UserControl_ZoomView_RotateMode_2,
        UserControl_ZoomView_SelectMode,
        UserControl_ZoomView_DragMode,
        UserControl_ZoomView_ZoomAreaMode_1,
        UserControl_ZoomView_ZoomAreaMode_2,
        UserControl_ZoomView_ZoomWindowMode_1,
        UserControl_ZoomView_ZoomWindowMode_2,
        UserControl_ZoomView_MeasureMode_1,
        UserControl_ZoomView_MeasureMode_2,
        UserControl_ZoomView_ModifyPointMode_1,
        UserControl_ZoomView_ModifyPointMode_2,
        UserControl_ZoomView_ModifyPointMode_3,
        UserControl_ZoomView_DeletePointMode,
        UserControl_ZoomView_ExtendedsPolylineMode_1,
        UserControl_ZoomView_ExtendedsPolylineMode_2,
        UserControl_ZoomView_TrimPolylineMode_1,
        UserControl_ZoomView_TrimPolylineMode_2,
    }

    /// <summary>
    /// None is 0 and PointShape is pinned to 1, so the rest follow: LineShape 2, ArcShape 3, up to
    /// Line3DShape 14.
    /// </summary>
    public enum ShapeType : uint
    {
        None = 0,
        PointShape = 1,
        LineShape,
        ArcShape,
        CircleShape,
        DropShape,
        MeasureDataShape,
        MeterialShape,
        RectangleShape,
        AutoMatrixShape,
        ZShape,
        GlassShape,
        Line_ElasticShape,
        IconTextShape,
        Line3DShape,
    }

    public enum EHmLineNonFiducualModel
    {
        Eliminate,//消除线不当Fiducial
        Internal,//依然存在图形中，但不计入pattern中，Fiducial数据，不影响产品本身
        Reroll,//删除原有产品线，将消除线，转成正常产品线绘至图形中
    }
    /// <summary>
    /// 镜像（以选择框中线为轴）与翻转（以选择中心为轴）
    /// </summary>
    public enum ENUM_HM_EntityMirrorType
    {
        ENUM_HM_EntityMirrorType_Hor,
        ENUM_HM_EntityMirrorType_Ver,
        ENUM_HM_EntityTurnType_Hor,
        ENUM_HM_EntityTurnType_Ver,
    }

    /// <summary>
    /// HM_SelectionManager.Edit_Start 与 HitControlPoint 的模式号：1-9 为选择框的手柄，
    /// 上行、中行、下行各自从左到右（4 为左中），5 为中心平移，10 为图形自身的点，11 为旋转
    /// </summary>
    public static class EditPointNo
    {
        public const int HMNE_NW = 1;
        public const int HMNE_N = 2;
        public const int HMNE_NE = 3;
        public const int HMNE_ROTATE = 4;
        /// <summary>
        /// HMNE_MOVE (5) and HMNE_RO (11) hold the same numbers as ENUM_SelectionEditMode Move and
        /// Rotate, so an int from either side compares directly.
        /// </summary>
        public const int HMNE_MOVE = 5;
        public const int HMNE_E = 6;
        public const int HMNE_SW = 7;
        public const int HMNE_S = 8;
        public const int HMNE_SE = 9;
        public const int HMNE_PIX = 10;
        public const int HMNE_RO = 11;
    }

    /// <summary>
    /// 打标数据中循环计数所用的寄存器
    /// </summary>
    public enum ETLUDMDataPacketType
    {
        /// <summary>
        /// The only member, pinned to 10.
        /// </summary>
        Recycle = 10,
    }

    /// <summary>
    /// 文本排列方式（TTF_Info.m_alignType）：0 为直线排列，其他为圆弧排列
    /// </summary>
    public static class AlignTextType
    {
        public const int Liner = 0;
    }

    /// <summary>
    /// LORDERIAUtility.ArcDirection 的结果
    /// </summary>
    public enum ArcDirectionEnum
    {
        /// <summary>
        /// No member has value 0, so default(ArcDirectionEnum) or an uninitialised field of this
        /// type matches none of the four names.
        /// </summary>
        CollinearPoint = -1,
        CCW = 1,
        CW = 2,
        Exceed180Degree = 3,
    }

    /// <summary>
    /// 画布与主窗体之间通报的图形/图层动作
    /// </summary>
    public enum EActionType
    {
        /// <summary>
        /// Implicit values 0 to 9, AddShape through DeleteLayer.
        /// </summary>
        AddShape,
        InsertShape,
        DeleteShape,
        DeleteSelectShape,
        SelectShape,
        DeSelectShape,
        UnGroupShape,
        AddLayer,
        InsertLayer,
        DeleteLayer,
    }

    /// <summary>
    /// HM_SelectionManager.Edit_Start 的模式号：5 平移，11 旋转
    /// </summary>
    public enum ENUM_SelectionEditMode
    {
        /// <summary>
        /// Only the move and rotate numbers are named; other handle numbers from EditPointNo have
        /// no member here and appear as bare integers if cast.
        /// </summary>
        ENUM_SelectionEditMode_Move = 5,
        ENUM_SelectionEditMode_Rotate = 11,
    }

    /// <summary>
    /// 画布网格
    /// </summary>
    public enum ENUM_CanvasGridType
    {
        /// <summary>
        /// None is 0, and VHLine, both line directions, is 4.
        /// </summary>
        ENUM_CanvasGridType_None,
        ENUM_CanvasGridType_Dot,
        ENUM_CanvasGridType_HorLine,
        ENUM_CanvasGridType_VerLine,
        ENUM_CanvasGridType_VHLine,
    }

    public enum ArrayDir
    {
        LeftToRight,
    }

    /// <summary>
    /// 摆动焊接轨迹，顺序与 WobbelSetting 的下拉项一致
    /// </summary>
    public enum WeldingTrailType
    {
        /// <summary>
        /// Implicit values 0 to 7, so SinTrail is 0 and SawToothTrail is 7.
        /// </summary>
        SinTrail,
        SpiralTrail,
        BernoulliLemniscateTrial,
        EightTrail,
        EllispeTrail,
        LineTrail,
        RectTrail,
        SawToothTrail,
    }

    /// <summary>
    /// PointEdit 记下的点类型，没有代码用到哪一个成员
    /// </summary>
    public enum ELorderiaPointType
    {
    }

    /// <summary>
    /// Pinned to 0, 1 and 2 with no combined member; 3 is not a named value.
    /// </summary>
    public enum EMirror
    {
        None = 0,
        X = 1,
        Y = 2
    }

    public enum ETextDirection
    {
        Horizontal = 0,
        Vertical = 1
    }

    /// <summary>
    /// Serializable plain pairs: SizeF_t holds float cx and cy, Point_t holds int x and y.
    /// </summary>
    [Serializable]
    public struct SizeF_t
    {
        public float cx;
        public float cy;
    }

    [Serializable]
    public struct Point_t
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// 平面向量，CDrawEx 求点到线段距离用
    /// </summary>
    public struct Vector
    {
        /// <summary>
        /// Float components; the only declared constructor takes a System.Drawing.PointF and copies
        /// its X and Y.
        /// </summary>
        public float X;
        public float Y;

        public Vector(System.Drawing.PointF pt)
        {
            X = pt.X;
            Y = pt.Y;
        }

        /// <summary>
        /// Componentwise difference, e.g. (5, 7) minus (2, 3) gives (3, 4), built through the
        /// PointF constructor.
        /// </summary>
        public static Vector operator -(Vector u, Vector v)
        {
            return new Vector(new System.Drawing.PointF(u.X - v.X, u.Y - v.Y));
        }

        /// <summary>
        /// Offsets a PointF by a Vector and returns a PointF, e.g. point (1, 1) plus vector (3, 4)
        /// gives (4, 5); the point must be the left operand, since no Vector-plus-PointF overload
        /// is declared.
        /// </summary>
        public static System.Drawing.PointF operator +(System.Drawing.PointF pt, Vector v)
        {
            return new System.Drawing.PointF(pt.X + v.X, pt.Y + v.Y);
        }
    }
}
