using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace DrataTix
{
    /// <summary>
    /// 鼠标状态
    /// Values are partly explicit. RectModifyPoint takes 2 automatically and so shares its value
    /// with PointEdit = 2, which means comparisons and switches cannot tell the two apart. Move
    /// continues from Delete = 8 and is 9.
    /// </summary>
    public enum EEditMode : uint
    {
        /// <summary>
        /// 默认编辑模式
        /// </summary>
        Default = 0,
        Hand = 1,
        RectModifyPoint,
        PointEdit = 2,

        Insert = 5,
        ZoomArea = 6,
        Paste = 7,
        Delete = 8,
        /// <summary>
        /// 平移状态
        /// </summary>
        Move,
        PolylineMake,
        EditPolyline,
        Rotate,
        ZoomWindow,
        Measure,
        GeometryBuilder,
        ModifyDimension,
        ModifyDataLine,
        Scale,
        SetVisionMode,
        /// <summary>
        /// Values from Move onward are implicit. Inserting a member in the middle renumbers
        /// everything after it, which matters if the numbers are stored or cast to int.
        /// </summary>
        Regeninatial,
        /// <summary>
        /// 将填充按钮按下，鼠标变为一个十字星状态
        /// </summary>
        InPickArea,
        /// <summary>
        /// 按下了绘制图元按钮后，需要设置鼠标为绘图状态，可以绘制1图元了
        /// </summary>
        InDrawLe,
        /// <summary>
        /// 游标测试状态
        /// </summary>
        CursorTest,
        /// <summary>
        /// 绘制图元状态
        /// </summary>
        DrawPrimitive,
        /// <summary>
        /// 选择状态
        /// </summary>
        Select,
        /// <summary>
        /// 选择框选模式
        /// </summary>
        Select_QuadSelect,
        /// <summary>
        /// 缩放状态
        /// </summary>
        Zoom,    
        /// <summary>
        /// 偏差补偿状态
        /// </summary>
        RoleFence,
        /// <summary>
        /// 步距计算状态
        /// </summary>
        StepCalc,
        JumpTeach,
        Copy,
        MirrorX,
        MirrorY,
        EditMode_Edit,
        EDIT_STYLE = EditMode_Edit,
    }
}
