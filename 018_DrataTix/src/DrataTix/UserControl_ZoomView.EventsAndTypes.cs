/*
 * Declares the zoom view's shared members: an operation-mode enum, static page scale, offset and
 * resolution fields, and two timer-toggle delegates. A method stores a new option string and
 * raises the option-changed notification. Public events notify the hosting form, and a struct
 * describes a background image with its source and destination rectangles in pixels. The static
 * scale and resolution fields are shared by every instance of the control.
 */
using NumericTextBox;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using CalvaLio;


using OblaTia;

using Dradefen.Barcodes;
using CGlobalDataManager;

namespace DrataTix
{
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        #region 成员
        /// <summary>
        /// Members are numbered from 1, so Default is 1 and each following member counts up to
        /// Right_Click at 11; no member has the value 0, which is the default of an uninitialised
        /// field of this type.
        /// </summary>
        private enum Operater_Mode
        {
            /// <summary>
            /// 默认
            /// </summary>
            Default = 1,
            /// <summary>
            /// 剪切
            /// </summary>
            Cut,
            /// <summary>
            /// 复制
            /// </summary>
            Copy,
            /// <summary>
            /// 粘贴
            /// </summary>
            Paste,
            /// <summary>
            /// 全选
            /// </summary>
            All_Select,
            /// <summary>
            /// 删除
            /// </summary>
            Delete,
            /// <summary>
            /// 组合
            /// </summary>
            Group,
            /// <summary>
            /// 解组
            /// </summary>
            UnGroup,
            /// <summary>
            /// 运行到原点
            /// </summary>
            RunTo_Origin,
            /// <summary>
            /// 跳步运行光标步骤
            /// </summary>
            Jump_Num,
            /// <summary>
            /// 鼠标右键
            /// </summary>
            Right_Click
        };

        #region Tools机
        /// <summary>
        /// 显示缩放倍数
        /// </summary>
        public static double m_dPageFactor = 0;
        /// <summary>
        /// X边偏置
        /// </summary>
        public static int m_nPageX = 0;
        /// <summary>
        /// Y边偏置
        /// </summary>
        public static int m_nPageY = 0;
        /// <summary>
        /// X设备力度
        /// </summary>
        public static double m_dDpiX = 1.0;
        /// <summary>
        /// Vertical counterpart of m_dDpiX; m_dDpMMY below is derived from its initial value in the
        /// same way as the X axis.
        /// </summary>
        public static double m_dDpiY = 1.0;
        /// <summary>
        /// mmX每mm的点数
        /// </summary>
        public static double m_dDpMMX = m_dDpiX / 25.4;
        /// <summary>
        /// mmY每mm的点数
        /// </summary>
        public static double m_dDpMMY = m_dDpiY / 25.4;

        /// <summary>
        /// Both timer delegates take an on/off flag and a count; the events m_SetVisionMatchTimer
        /// and m_SetVisionParameterTimer below are declared with them.
        /// </summary>
        public delegate void SetVisionMatchTimer(bool bVisionMatchTimer, int nCount);
        public delegate void SetVisionParameterTimer(bool bVisionParaTimer,int nCount);
        #endregion
        #endregion
        #region 外部函数
        public void changeOption(string s)
        {
            // The event arguments are built by reading Option back after the assignment, so
            // subscribers receive the value as the property stored it.
            Option = s;
            OptionEventArgs e = new OptionEventArgs(this.Option);
            // The null-conditional call skips raising when no handler is attached.
            optionChanged?.Invoke(this, e);
        }
        #endregion

        #region 事件
        #region 层设置参数
        public event LayerSetAction m_LayerSetAction;
        #endregion

        #region 捕获该图片
        public event CapturePicture m_CapturePic;
        #endregion
         
       #region 鼠标位置
        public event DisPlay_MousePos m_DisPlayPos;
        #endregion

        #region 更换控件显示状态
        public event ChangeFrmMainDisplayStatue m_FrmMainDisplayStatue;
        #endregion

        #region 改变RedoUndo显示状态
        public event ChangeRedoUndoDisplayState m_ChangeRedoUndoDisplayState;
        #endregion
       
        #region 节点选中
        public event SelectNode m_SelectNodeStatue;
        #endregion

        #region 修改视觉匹配定时器的状态
        public event SetVisionMatchTimer m_SetVisionMatchTimer;
        #endregion

        #region 修改视觉参数设置定时器的状态
        public event SetVisionParameterTimer m_SetVisionParameterTimer;
        #endregion

        #region 定时显示实时视频
        public event TimerCollectEnable m_CollectTimerEnable;
        #endregion

        #region 增加视觉模板管理器
        public event AddVisionTemplateManager m_AddVisionTemplateManager;
        #endregion
        #endregion

        /// <summary>
        /// Groups the image with its full size and a source and destination rectangle, all held as
        /// float pixel values.
        /// </summary>
        private struct structBgImage
        {
            public Image theImg;
            public float nImageWdth_pixel, nImageHeight_pixel;
            public float nSrcPosX_pixel, nSrcPoxY_pixel, nSrcWidth_pixel, nSrcHeight_pixel;
            public float nDestPosX_pixel, nDestPoxY_pixel, nDestWidth_pixel, nDestHeight_pixel;
        }

    }
}
