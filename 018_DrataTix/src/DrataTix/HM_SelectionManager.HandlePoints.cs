/*
 * Numbers the handles of a selection frame. Each value doubles as the edit mode passed to
 * Edit_Start. The enum sits in a static holder class nested in HM_SelectionManager.
 */
using System.Runtime.Serialization;

namespace DrataTix
{
    public partial class HM_SelectionManager : ISerializable
    {
        /// <summary>
        /// 选择框上的手柄，数值即 Edit_Start 的模式号
        /// </summary>
        public static class ENUM_HandlePoint
        {
            /// <summary>
            /// Values 1 to 9 run row by row over a three-by-three grid, so value = row × 3 + column
            /// + 1. No member has value 10.
            /// </summary>
            public enum RECT
            {
                RectTop_Left = 1,
                RectTop_Middle = 2,
                RectTop_Right = 3,
                RectMiddle_Left = 4,
                /// <summary>
                /// 中心：平移
                /// </summary>
                RectAll = 5,
                RectMiddle_Right = 6,
                RectBottom_Left = 7,
                RectBottom_Middle = 8,
                RectBottom_Right = 9,
                /// <summary>
                /// 上边中点上方的手柄：绕中心旋转
                /// </summary>
                RectTop_Middle_REPEAT_EDIT = 11,
            }
        }
    }
}
