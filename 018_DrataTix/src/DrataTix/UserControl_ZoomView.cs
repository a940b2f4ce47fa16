/*
 * Holds the state of a zoomable drawing view control: three native functions from a scanner
 * library, fixed zoom limits and step factors, mouse-down, current and up positions, plot-area and
 * center geometry, Excel interop handles, and the child controls, toolbar items and menu entries
 * that the designer creates. The fields are instance state shared with the rest of the partial
 * class. Apart from Dispose, this part only declares members and has no behavior. Dispose releases
 * the designer's component container and then hands off to the base UserControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using AlviRia;
using AlviRia.Shapes;
using CGlobalDataManager;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

namespace DrataTix
{
    /// <summary>
    /// 这是一个自定义ZOOM控件类,继承自UserControl基类，用户可以查看位图大小和范围，整体数据范围（XY轴的刻度），并提供放大、缩小、左移、右移、上移、下移等操做。
    /// </summary>
    [Serializable]
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        #region 外部函数

        /// <summary>
        /// The entry point is looked up in the named DLL at its first call rather than when the
        /// class loads, so an absent DLL raises DllNotFoundException only when a method is invoked.
        /// With Cdecl the caller cleans the stack. By default the bool argument is marshalled as a
        /// 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetLaserPointer(bool bEnable);

        /// <summary>
        /// Because nMarkArea is passed by ref, the native side gets the variable's address and can
        /// write its output into the caller's int. The int return value is a separate result from
        /// that output.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetMarkArea(int nDeviceIndex, ref int nMarkArea);

        /// <summary>
        /// The three floats are passed by value in X, Y, Z order, and the native int result is
        /// returned to the caller unchanged.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetJumpPointOffset(float offsetX, float offsetY, float offsetZ);

        #endregion

        #region 变量

        /// <summary>
        /// This is the lower end of the zoom range. The span from 1 to 1e+06 covers about 20
        /// doublings, since 2^20 = 1,048,576.
        /// </summary>
        private const double m_fZoomFactor_Min = 1d;

        /// <summary>
        /// This is the upper end of the zoom range, six orders of magnitude above the minimum.
        /// </summary>
        private const double m_fZoomFactor_Max = 1e+06;

        /// <summary>
        /// This factor is the reciprocal of the bigger-step factor, so one step of each returns a
        /// zoom to where it began: 4 × 2 = 8, then 8 × 0.5 = 4.
        /// </summary>
        private const double m_fZoomFactor_StepFactor_Smaller = 0.5;

        /// <summary>
        /// This factor doubles the zoom per step: starting at 1, the steps give 2, 4, 8 and so on.
        /// </summary>
        private const double m_fZoomFactor_StepFactor_Bigger = 2d;

        /// <summary>
        /// A public const is copied into every assembly that references it at compile time, so
        /// those assemblies keep the old value until they are rebuilt after a change here.
        /// </summary>
        public const double m_dConvFactor = 25.4;

        private System.Windows.Forms.Panel panel_Unit;
        private OblaTia.Interface.TTF_Info ttfInfo;
        public EvdeVio.Object.Dialog.CameraDeviceSettings dlgCameraSetting;
        public EvdeVio.Object.Dialog.VisionMatchInterface InterfaceVisionMatch;
        OptionChanged k;

        ObjectSelected l;
        ObjectAction n;
        LayerObjectAction q;
        LayerPropertyChanged t;
        LayerSetAction w;
        CapturePicture aa;
        DisPlay_MousePos ab;
        ChangeFrmMainDisplayStatue ac;
        ChangeRedoUndoDisplayState ad;
        SelectNode ae;
        TimerCollectEnable af;
        SetVisionMatchTimer ag;
        SetVisionParameterTimer ah;
        AddVisionTemplateManager ai;
        Bitmap CapImageDlg;
        private PictureBox pictureBox_Canvas;

        /// <summary>
        /// This public field is null until something assigns it, so readers must expect null.
        /// </summary>
        public string Option;

        //鼠标点下位置	
        private PointF_t m_ptMouseDown;

        //鼠标当前位置
        private PointF_t m_ptMouseCurrent;

        //鼠标弹起位置
        private PointF_t m_ptMouseUp;

        SizeF_t m_szCenterOffSet;

        //视窗控件中间中心位置
        PointF_t m_ptCenter;

        //显示面积范围
        SizeF_t m_szfPlotArea;
        Bitmap bmp3Dshape;

        //三维体数据变量
        float width3D, height3D;

        //旋转轴是否显示

        bool isDrawRotateCursor = false;

        /// <summary>
        /// RectangleF is a struct, so this starts as an empty rectangle with every field zero.
        /// Readers get a valid value before any capture region has been set.
        /// </summary>
        public RectangleF srcRect_Capture = new RectangleF();

        /// <summary>
        /// Like the source rectangle, this starts as all zeros until it is assigned.
        /// </summary>
        public RectangleF dstRect_Capture = new RectangleF();

        #region 属性
        
        private int gridNumberOfRows;

        private int gridNumberOfCol;

        private int NumberSize;

        private int DrawType;

        //二维行点阵数据列表
        private List<List<PointF>> logoDataList;

        //视觉匹配
        double visionTempx, visionTempy, visionTempAngle;

        /// <summary>
        /// Excel COM interop references. Each one is null until created or assigned.
        /// </summary>
        private Worksheet wSheet;

        private Microsoft.Office.Interop.Excel.Application app;

        private Workbook wBook;

        #endregion

        private AlviRia.Shapes.LorderiaLineNode m_CurbLine;

        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// The designer creates this container to hold components that need disposal. It can stay
        /// null when no such component was added.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private PictureBox pictureBox_HorRuler;
        private PictureBox pictureBox_VerRuler;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Default;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertLine;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertPolyGon;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertPolyLine;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertCircle;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertArc2D;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertRectangle2D;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertText2D;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertPoint;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ellipse;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertRegularPolygon;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertBezier;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertVectorImg;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertBmp;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertGrid;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertBarCode;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertSpiral;
        private DevComponents.DotNetBar.ButtonItem buttonItem_InsertCurve;
        private DevComponents.DotNetBar.ButtonItem buttonItem__InsertArc2DCw;
        private ContextMenuStrip contextMenuStrip_Operate;
        private ToolStripMenuItem Cut_ToolStripMenuItem;
        private ToolStripMenuItem Copy_ToolStripMenuItem;
        private ToolStripMenuItem Paste_ToolStripMenuItem;
        private ToolStripMenuItem Select_All_ToolStripMenuItem;
        private ToolStripMenuItem Delete_ToolStripMenuItem;
        private ToolStripMenuItem Group_ToolStripMenuItem;
        private ToolStripMenuItem Cannel_Group_ToolStripMenuItem;
        private ToolStripMenuItem Move_To_Origin_ToolStripMenuItem;
        private ToolStripMenuItem Jump_Num_ToolStripMenuItem;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Timer;
        private DevComponents.DotNetBar.ButtonItem buttonItem_IO_Output;
        private DevComponents.DotNetBar.ButtonItem buttonItem_IO_Input;
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem LayerSetting_ToolStripMenuItem;
        private ToolStripMenuItem MarkingOrder_ToolStripMenuItem;
        private ToolStripMenuItem LeftToRightMark;
        private ToolStripMenuItem RightToLeftMark;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Hantch;
        private WindowsFormsApplication1.OpenFileDialogEx openFileDialogEx1;
        private ToolStripMenuItem ConventToPLT_ToolStripMenuItem;
        private DevComponents.DotNetBar.ButtonItem buttonItem_AddTemplate;
        private ToolStripMenuItem ToolStripMenuItem_TextEdit;
        private ToolStripMenuItem ToolStripMenuItem_barcodeEdit;
        private ToolStripMenuItem ToolStripMenuItem_ConventToText;
        private ToolStripMenuItem ToolStripMenuItem_default;
        private ToolStripMenuItem ToolStripMenuItem_MapPos;
        private DevComponents.DotNetBar.ButtonItem buttonItem_PointEdit;
        private ToolStripMenuItem ToolStripMenuItem_EditPointClosed;
        private ToolStripMenuItem ToolStripMenuItem_PolylineConnect;
        private ToolStrip toolStrip_NodeEdit;
        private ToolStripButton toolStripButton_Add;
        private ToolStripButton toolStripButton_Delete;
        private ToolStripButton toolStripButton_Connect;
        private ToolStripButton toolStripButton_Split;
        private ToolStripButton toolStripButton_Line;
        private ToolStripButton toolStripButton_Curve;
        private ToolStripButton toolStripButton_Sharp;
        private ToolStripButton toolStripButton_Smooth;
        private ToolStripButton toolStripButton_Closed;
        private ToolStripMenuItem ToolStripMenuItem_reName;
        private DevComponents.DotNetBar.ButtonItem buttonItem_GuidTeach;
        private ToolStripMenuItem ToolStripMenuItem_DotEdit;
        private ToolStripMenuItem ToolStrip_DotToPoly;
        private ToolStripMenuItem ToolStrip_DotToPolygon;
        private ToolStripButton toolStripButton_SetFirstPoint;

        /// <summary>
        /// disposing is true when called through Dispose(), and false when called from a finalizer.
        /// In the false case, managed objects may already have been finalized and must not be
        /// touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers the case where no container was created. Without it, Dispose
            // would throw NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs last, so the UserControl releases its window handle and child
            // controls after this class has released the components it owns.
            base.Dispose(disposing);
        }
        #endregion
    }
}
