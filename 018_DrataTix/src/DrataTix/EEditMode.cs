using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Lorderia.Framework.Scene;

namespace DrataTix
{
    /// <summary>
    /// 鼠标状态
    /// </summary>
    public enum EEditMode
    {
        /// <summary>
        /// 默认编辑模式
        /// </summary>
        Default = 0,
        /// <summary>
        /// 将填充按钮按下，鼠标变为一个十字星状态
        /// </summary>
        InPickArea = 1,
        /// <summary>
        /// 按下了绘制图元按钮后，需要设置鼠标为绘图状态，可以绘制1图元了
        /// </summary>
        InDrawLe = 2,
        /// <summary>
        /// 游标测试状态
        /// </summary>
        CursorTest = 3,
        /// <summary>
        /// 绘制图元状态
        /// </summary>
        DrawPrimitive = 4,
        /// <summary>
        /// 选择状态
        /// </summary>
        Select = 5,
        /// <summary>
        /// 选择框选模式
        /// </summary>
        Select_QuadSelect = 51,
        /// <summary>
        /// 平移状态
        /// </summary>
        Move = 6,
        /// <summary>
        /// 缩放状态
        /// </summary>
        Zoom = 7,    
        /// <summary>
        /// 偏差补偿状态
        /// </summary>
        RoleFence = 8,
        /// <summary>
        /// 步距计算状态
        /// </summary>
        StepCalc = 9,
    }
}
