/*
 * Holds the state of the zoomable drawing canvas and manages its background image. The control is
 * built around a shared HmCadCore, saves and restores a fixed set of fields through ISerializable,
 * and releases shape resources when torn down. SetBgImage records the image's pixel size,
 * UpdateImagePos turns it into a source rectangle and a destination rectangle in screen pixels,
 * and _DrawBgImage paints it. Vision-match and template results are read under reader locks on the
 * vision interface and marked in red on the image; they can also be saved to disk on pool threads.
 * Zoom helpers keep the zoom factor between 1 and m_fZoomFactor_Max and map it to an index in
 * g_dbGrade.
 */
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using HM_BLL_Action;
using Dradefen.Barcodes;
using EvdeVio.Object.Dialog;
using OblaTia.Interface;
using CalvaLio;
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using NumericTextBox;



namespace DrataTix
{  
    public partial class UserControl_ZoomView : UserControl, System.Runtime.Serialization.ISerializable
    {
        #region Variable 变量
        
        /// <summary>
        /// Returns the core held by this view. After ResourceDestory has run, this returns null.
        /// </summary>
        public HmCadCore GetCore()
        {
            return m_core;
        }
        
        // 错误代码
        public int fError
        {
          // Reads the global system parameter on every access; the view keeps no copy of it.
          get {return GlobalManager.HM_GlobalData._SystemParam.m_fError;}
        }


	    int m_nHatchType = 1;
        
	    PointF_t curPointPosition = new PointF_t(0,0);

        /// <summary>
        /// Shared CAD core. The constructor assigns it before ActionManager is built from it, and
        /// ResourceDestory sets it back to null.
        /// </summary>
        HmCadCore m_core = null;

        public ActionManager m_ActionManager = null;

        // 选择操作管理器
        public HM_SelectionManager m_SelectionManager = null;

        /// <summary>
        /// Starts from the global box area. SetNewCanvasDim and _InitCanvas copy the global value
        /// into it again, so the two stay equal; UpdateImagePos relies on both.
        /// </summary>
        private double m_fDrawBoxArea = GlobalManager.HM_GlobalData.m_fDrawBoxArea;
        private bool m_bDiaplay_BackGroud = false;
        private bool m_bDrawShapeData = false;
        private int m_nDataDrawEndCount = 0;
        private bool m_bVisionMode = false;
        private Bitmap BackGroupBmp = null;
        public bool bCtrlPressDown = false;
        private bool m_bVisionSelectionBox = true;
        public bool bExplodeEnd = false;
        private int nVisionTemplateIndex = 0;
        public List<LorderiaShape.strVisionTemplateData> m_VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>();
        private List<LorderiaShape> entyList = new List<LorderiaShape>();
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0;
        public LorderiaShapeMarkDirection bMarkDirection = LorderiaShapeMarkDirection.Default;
        private BarcodeUI dlgBarcodeUI = null;
        public MyPreviewControl acontrol = null;
        private ENUM_CanvasGridType m_eCanvasGridType = ENUM_CanvasGridType.ENUM_CanvasGridType_VHLine;
        private double m_fZoomFactor = 10;
        private bool m_bIsMButtonDown = false;
        private int m_nMouseClickCounter = 0;
        private EEditMode m_eEditMode = EEditMode.Default;
        private LorderiaShapeType m_eLEType = LorderiaShapeType.None;
        private LorderiaShape m_curEntity = null;
        private double m_fRulerStepBig = 1;
        private double m_fRulerStepSmall = 0.2;
        private bool m_bIsMouseDown = false;
        private Operater_Mode m_operate_mode = Operater_Mode.Default;
        /// <summary>
        /// Holds the background image together with its cached source and destination rectangles.
        /// The destination rectangle is stored in screen pixels, so it is only correct until the
        /// view mapping changes and UpdateImagePos runs again.
        /// </summary>
        private structBgImage m_structBgImage = new structBgImage();
        private RectangleF srcRect = new RectangleF(0, 0, 10, 20);
        private RectangleF desRect = new RectangleF(0, 0, 10, 20);
        /// <summary>
        /// Font used for the overlay text drawn by DrawVisionMatchResult and
        /// DrawVisionTemplateBorder_SetTemplate.
        /// </summary>
        private Font font = new Font("楷体GB-2312", 20, FontStyle.Bold);
        /// <summary>
        /// Row counter for WriteResult. When it is 0, the next call starts a new workbook.
        /// </summary>
        private int savePicNum = 0;
        /// <summary>
        /// Zoom steps, 21 entries with indices 0 to 20. GetZoodGrade returns the index of the step
        /// interval that contains a given factor.
        /// </summary>
        private double[] g_dbGrade = new double[] { 0.001, 0.002, 0.005, 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000 };
        private int m_nZoomGrade = 3;
        private int m_nZoomFactor = 3;
        /// <summary>
        /// Set by AutoZoomFactor to the fitted zoom factor after clamping.
        /// </summary>
        private double m_fAutoZoomFactor = 5;
        private bool m_bBarcodeOk = false;
        private RalriDor m_eUnit = RalriDor.mm;
        private string m_strUnitString = "mm";
        private Font m_fontRuler = null;
        private StringFormat m_formatRuler = null;
        private string m_strFormatBig = "F2";
        private string m_strFormatSmall = "F2";
        /// <summary>
        /// Red pen, 5 pixels wide, used for region-of-interest outlines.
        /// </summary>
        private Pen PRoi = new Pen(Color.Red, 5);
        private Point[] RoiRectPt = new Point[4];
        public List<List<PointF>> alist3D = new List<List<PointF>>();
        private PointF current3D = new PointF();
        private Action_EditEx newAction_PointEdit = null;
        private PointEditMode pointEditMode = PointEditMode.Default;
        public bool m_bCanInvalidate = true;
        private bool m_bfirstDraw = false;
        private PointF BefMouseDownClick = new PointF();
        private int m_nInvalidateCounter = 0;
        private bool bTimer_VisionPara = false;
        private long mouseWheelCount = 0;
        private Stopwatch stopwatch2 = new Stopwatch();
        public long copyCount = 0;
        public long pasteCount = 0;
        private stJumpNumParameter jumpNumParameter = new stJumpNumParameter();
        private List<Lorderia.Framework.Hatch.HatchPattern> m_HatchPatternList = new List<Lorderia.Framework.Hatch.HatchPattern>();
        private HM_Text2D m_theText2D = null;
        private string logoPath = "";
        private bool LogoPreviewFlag = false;
        private bool ImagePreviewFlag = false;
        private double dTrimmingStep = 0;
        private int picturebox_Height = 298;
        private int picturebox_Widht = 260;
        public System.Threading.Thread thread = null;
        private bool readOverFlag = false;
        private int nsaveIndex = 0;
        private string strFile = "";
        private bool m_bSetTemplate = false;//SetTemplate按钮判断标准
        public bool modifyPerm = false;//修改的权限标号

        /// <summary>
        /// Builds no child controls and no managers. Only the deserialization path and the
        /// constructor below set up real state.
        /// </summary>
        public UserControl_ZoomView()
        {
        }

        /// <summary>
        /// The order matters: m_core is stored before InitializeComponent, and both managers are
        /// created before _InitCanvas. The add-template button is shown only when the global vision
        /// authority flag is set.
        /// </summary>
        public UserControl_ZoomView(ref HmCadCore _core)
        {
            m_core = _core;
            InitializeComponent();
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                buttonItem_AddTemplate.Visible = true;
            }
            else
            {
                buttonItem_AddTemplate.Visible = false;
            }
            _SetDoubleBuffered();
            m_ActionManager = new ActionManager(ref m_core);
            m_SelectionManager = new HM_SelectionManager(this);
            _InitCanvas();
        }
        
        /// <summary>
        /// Restores exactly the 14 keys written by GetObjectData. A key renamed or added on one
        /// side must also be changed on the other, or GetValue throws. Child controls are not
        /// created on this path.
        /// </summary>
        private UserControl_ZoomView(SerializationInfo info, StreamingContext context) {
            m_SelectionManager = ((HM_SelectionManager)(info.GetValue("SelectionManager", typeof(HM_SelectionManager))));
            m_core = ((HmCadCore)(info.GetValue("m_core", typeof(HmCadCore))));
            m_curEntity = ((LorderiaShape)(info.GetValue("curEntity", typeof(LorderiaShape))));
            m_szCenterOffSet = ((SizeF_t)(info.GetValue("szCenterOffSet", typeof(SizeF_t))));
            m_ptCenter = ((PointF_t)(info.GetValue("ptCenter", typeof(PointF_t))));
            m_szfPlotArea = ((SizeF_t)(info.GetValue("szfPlotArea", typeof(SizeF_t))));
            m_eEditMode = ((EEditMode)(info.GetValue("EditMode", typeof(EEditMode))));
            m_eLEType = ((LorderiaShapeType)(info.GetValue("eLEType", typeof(LorderiaShapeType))));
            m_fDrawBoxArea = info.GetDouble("DrawBoxArea");
            m_fZoomFactor = info.GetDouble("ZoomFactor");
            m_ActionManager = ((ActionManager)(info.GetValue("ActionManager", typeof(ActionManager))));
            m_ObjectAction = ((ObjectAction)(info.GetValue("ObjectAction", typeof(ObjectAction))));
            optionChanged = ((OptionChanged)(info.GetValue("OptionChanged", typeof(OptionChanged))));
            objectSelected = ((ObjectSelected)(info.GetValue("ObjectSelected", typeof(ObjectSelected))));
        }

        /// <summary>
        /// Writes 14 entries under fixed key names. Each stored object must itself be serializable
        /// by the formatter in use.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("SelectionManager", m_SelectionManager);
            info.AddValue("m_core", m_core);
            info.AddValue("curEntity", m_curEntity);
            info.AddValue("szCenterOffSet", m_szCenterOffSet);
            info.AddValue("ptCenter", m_ptCenter);
            info.AddValue("szfPlotArea", m_szfPlotArea);
            info.AddValue("EditMode", m_eEditMode);
            info.AddValue("eLEType", m_eLEType);
            info.AddValue("DrawBoxArea", m_fDrawBoxArea);
            info.AddValue("ZoomFactor", m_fZoomFactor);
            info.AddValue("ActionManager", m_ActionManager);
            info.AddValue("ObjectAction", m_ObjectAction);
            info.AddValue("OptionChanged", optionChanged);
            info.AddValue("ObjectSelected", objectSelected);
        }

        #endregion

        #region Function 函数

        private void UserControl_ZoomView_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// For each cached entity, and each shape in each layer of the core document, calls
        /// ResourceDestory and then ResourceRestore, then empties that slot. The lists keep their
        /// length but contain only nulls afterwards. The layer walk needs m_core, so m_core is
        /// cleared only after it. The view cannot be used again afterwards.
        /// </summary>
        public void ResourceDestory()
        {
            if (entyList != null) {
                for (int i = 0; i < entyList.Count; i++) {
                    if (entyList[i] != null) {
                        entyList[i].ResourceDestory();
                        entyList[i].ResourceRestore();   
                    }
                    entyList[i] = null;
                }
            }
            entyList = null;
            // Reads the layer list from the core before m_core is cleared below.
            List<LorderiaLayer> objectList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            if (objectList != null) {
                for (int i = 0; i < objectList.Count; i++) {
                    if (objectList[i] != null) {
                        for (int j = 0; j < objectList[i].ShapeList.Count; j++) {
                            if (objectList[i].ShapeList[j] != null) {
                                objectList[i].ShapeList[j].ResourceDestory();
                                objectList[i].ShapeList[j].ResourceRestore();
                            }
                            objectList[i].ShapeList[j] = null;
                        }
                    }
                    objectList[i] = null;
                }   
            }
            m_core = null;
            m_ActionManager.DisposeActionManager();
            BackGroupBmp = null;
        }
        /// <summary>
        /// 设置新的画堂大小
        /// </summary>
        /// <param name="fBoxArea">作图区域大小</param>
        public void SetNewCanvasDim(double fBoxArea)
        {
            // Scales the zoom factor by new area divided by old area; both branches compute the
            // same ratio. Example: going from 100 to 50 halves a factor of 10 to 5, and going from
            // 50 to 100 doubles it. The result is then clamped to the range from 1 to
            // m_fZoomFactor_Max.
            double oldArea = GlobalManager.HM_GlobalData.m_fDrawBoxArea;
            GlobalManager.HM_GlobalData.m_fDrawBoxArea = fBoxArea;
            m_fDrawBoxArea = GlobalManager.HM_GlobalData.m_fDrawBoxArea;
            if (oldArea > fBoxArea)
            {
                m_fZoomFactor /= (oldArea / fBoxArea);
            }
            else
            {
                m_fZoomFactor *= (fBoxArea / oldArea);
            }
            if (m_fZoomFactor <= 1)
            {
                m_fZoomFactor = 1;

            }
            else if (m_fZoomFactor >= m_fZoomFactor_Max)
            {
                m_fZoomFactor = m_fZoomFactor_Max;
            }
        }
        
        /// <summary>
        /// 获取动作管理器引用
        /// </summary>
        /// <returns>动作管理器</returns>
        public ActionManager GetActionManager()
        {
            return m_ActionManager;
        }

        public HM_SelectionManager GetSelectionManager()
        {
            return m_SelectionManager;
        }

        /// <summary>
        /// Sets up the canvas in this order: fonts, millimetre units, zoom factor 5, then a square
        /// plot area of the global box size, all before _ReCalcCanvas. After that it selects the
        /// select tool and attaches a preview control to the file dialog.
        /// </summary>
        private void _InitCanvas()
        {
            _InitFront();
            SwitchUnit(RalriDor.mm);
            SetZoomFactor(5);            
            m_fDrawBoxArea = GlobalManager.HM_GlobalData.m_fDrawBoxArea;
            SetPlotArea((float)m_fDrawBoxArea, (float)m_fDrawBoxArea);
            _ReCalcCanvas();
            SetTool_Select();
            acontrol = new MyPreviewControl(this);
            openFileDialogEx1.PreviewControl = acontrol;
        }
        /// <summary>
        /// 设置双缓冲
        /// </summary>
        private void _SetDoubleBuffered()
        {
            // ResizeRedraw repaints the control on every resize. AllPaintingInWmPaint with
            // UserPaint and OptimizedDoubleBuffer makes the control paint itself through an
            // off-screen buffer without a separate background erase, which avoids flicker while
            // zooming.
            this.DoubleBuffered = true;
            base.SetStyle(ControlStyles.ResizeRedraw
                    | ControlStyles.AllPaintingInWmPaint
                    | ControlStyles.OptimizedDoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.UserPaint, true);
        }
        /// <summary>
        /// 设置网格类型
        /// </summary>
        /// <param name="eCanvasGridType">网格类型</param>
        public void SetCanvasGridType(ENUM_CanvasGridType eCanvasGridType)
        {
            m_eCanvasGridType = eCanvasGridType;
        }
        /// <summary>
        /// 设置作图区域大小
        /// </summary>
        /// <param name="fWidth">宽度</param>
        /// <param name="fHeight">高度</param>
        public void SetPlotArea(Single fWidth, Single fHeight)
        {
            // Only stores the size. Nothing is recalculated here.
            m_szfPlotArea.cx = fWidth;
            m_szfPlotArea.cy = fHeight;
        }
        /// <summary>
        /// 设置编辑状态
        /// </summary>
         public EEditMode EditMode
        {
            get { return m_eEditMode; }
            set { m_eEditMode = value; }
        }                
        /// <summary>
        /// SetBgImage stores a clone, so the stored image does not depend on bmp.
        /// </summary>
        public void SetBgImage_Test(string strFilePath)
        {
            Bitmap bmp = new Bitmap(strFilePath);
            SetBgImage(bmp);
        }
        /// <summary>
        /// Picks one of four cropping cases. The image size in millimetres is pixels times
        /// millimetres per pixel, and each axis is compared with twice the box area. An axis that
        /// fits is drawn whole and centred on the origin. An axis that is too large is cropped to
        /// the central part of width 2 × m_fDrawBoxArea and drawn across that same span on screen.
        /// Does nothing when no image is set.
        /// </summary>
        public void UpdateImagePos()
        {
            if(this.m_structBgImage.theImg == null)return;

            float mmPerPixelX = (float)this.InterfaceVisionMatch.GetHorizontalDPI_mmPerPixel();
            float mmPerPixelY = (float)this.InterfaceVisionMatch.GetVerticaDPI_mmPerPixel();

            // Screen pixel position of the world origin. The cropped cases anchor on it.
            float nX0_Pixel = this.GetPixelFromValueX(0f);
            float nY0_Pixel = this.GetPixelFromValueY(0f);

            // Screen length of one box area along each axis. Abs is used because the Y axis can
            // map in the opposite direction.
            float nLenth_Area_pixelX = Math.Abs(this.GetPixelFromValueX(this.m_fDrawBoxArea) - this.GetPixelFromValueX(0f));
            float nLenth_Area_pixelY = Math.Abs(this.GetPixelFromValueY(this.m_fDrawBoxArea) - this.GetPixelFromValueY(0f)); 
            float nWidth = (float)(this.m_structBgImage.nImageWdth_pixel * mmPerPixelX);
            float nHeight = (float)(this.m_structBgImage.nImageHeight_pixel * mmPerPixelY);

            // The comparisons use the global box area while the cropping uses m_fDrawBoxArea;
            // SetNewCanvasDim keeps the two equal.
            if (nWidth <= GlobalManager.HM_GlobalData.m_fDrawBoxArea * 2)
            {
                if (nHeight <= GlobalManager.HM_GlobalData.m_fDrawBoxArea * 2)
                {
                    // 源图: 起点X, 源图: 起点Y, 源图: 宽度, 源图: 高度, 作图: 起点X, 作图: 起点Y, 作图: 宽度, 作图: 高度
                    this.m_structBgImage.nSrcPosX_pixel = 0;
                    this.m_structBgImage.nSrcPoxY_pixel = 0;
                    this.m_structBgImage.nSrcWidth_pixel = this.m_structBgImage.nImageWdth_pixel;
                    this.m_structBgImage.nSrcHeight_pixel = this.m_structBgImage.nImageHeight_pixel;

                    this.m_structBgImage.nDestPosX_pixel = this.GetPixelFromValueX(-nWidth / 2);
                    // The top edge is +height/2 because screen Y grows downward from the world's
                    // upper side.
                    this.m_structBgImage.nDestPoxY_pixel = this.GetPixelFromValueY(nHeight / 2);
                    this.m_structBgImage.nDestWidth_pixel = this.Unit_mm_to_pixel(nWidth);
                    this.m_structBgImage.nDestHeight_pixel = this.Unit_mm_to_pixel(nHeight);
                }
                else
                {
                    // 源图: 起点X, 源图: 起点Y, 源图: 宽度, 源图: 高度, 作图: 起点X, 作图: 起点Y, 作图: 宽度, 作图: 高度
                    this.m_structBgImage.nSrcPosX_pixel = 0;
                    // Crops to the central rows. Example: an image 2000 px high at 0.1 mm/px is
                    // 200 mm; with a box area of 50 the start is 1000 − 500 = 500 px and the
                    // height is 1000 px, which is the central 100 mm.
                    this.m_structBgImage.nSrcPoxY_pixel = (float)(this.m_structBgImage.nImageHeight_pixel / 2.0 - this.m_fDrawBoxArea / mmPerPixelY);
                    this.m_structBgImage.nSrcWidth_pixel = this.m_structBgImage.nImageWdth_pixel;
                    this.m_structBgImage.nSrcHeight_pixel = (float)(2 * this.m_fDrawBoxArea / mmPerPixelY);

                    this.m_structBgImage.nDestPosX_pixel = this.GetPixelFromValueX(-nWidth / 2);
                    this.m_structBgImage.nDestPoxY_pixel = nY0_Pixel - nLenth_Area_pixelY;
                    this.m_structBgImage.nDestWidth_pixel = this.Unit_mm_to_pixel(nWidth);
                    this.m_structBgImage.nDestHeight_pixel = 2 * nLenth_Area_pixelY;
                }
            }
            else
            {
                // A wide image that is exactly 2 × box area high takes this branch. The crop then
                // starts at 0 and covers the full height, which gives the same result as the other
                // branch.
                if (nHeight >= GlobalManager.HM_GlobalData.m_fDrawBoxArea * 2)
                {
                    // 源图: 起点X, 源图: 起点Y, 源图: 宽度, 源图: 高度, 作图: 起点X, 作图: 起点Y, 作图: 宽度, 作图: 高度
                    this.m_structBgImage.nSrcPosX_pixel = (float)(this.m_structBgImage.nImageWdth_pixel / 2.0 - this.m_fDrawBoxArea / mmPerPixelX);
                    this.m_structBgImage.nSrcPoxY_pixel = (float)(this.m_structBgImage.nImageHeight_pixel / 2.0 - this.m_fDrawBoxArea / mmPerPixelY);
                    this.m_structBgImage.nSrcWidth_pixel = (float)(2 * this.m_fDrawBoxArea / mmPerPixelX);
                    this.m_structBgImage.nSrcHeight_pixel = (float)(2 * this.m_fDrawBoxArea / mmPerPixelY);

                    this.m_structBgImage.nDestPosX_pixel = nX0_Pixel - nLenth_Area_pixelX;
                    this.m_structBgImage.nDestPoxY_pixel = nY0_Pixel - nLenth_Area_pixelY;
                    this.m_structBgImage.nDestWidth_pixel = 2 * nLenth_Area_pixelX;
                    this.m_structBgImage.nDestHeight_pixel = 2 * nLenth_Area_pixelY;
                }
                else
                {
                    // 源图: 起点X, 源图: 起点Y, 源图: 宽度, 源图: 高度, 作图: 起点X, 作图: 起点Y, 作图: 宽度, 作图: 高度
                    this.m_structBgImage.nSrcPosX_pixel = (float)(this.m_structBgImage.nImageWdth_pixel / 2.0 - this.m_fDrawBoxArea / mmPerPixelX);
                    this.m_structBgImage.nSrcPoxY_pixel = 0;
                    this.m_structBgImage.nSrcWidth_pixel = (float)(2 * this.m_fDrawBoxArea / mmPerPixelX);
                    this.m_structBgImage.nSrcHeight_pixel = this.m_structBgImage.nImageHeight_pixel;

                    this.m_structBgImage.nDestPosX_pixel = nX0_Pixel - nLenth_Area_pixelX;
                    this.m_structBgImage.nDestPoxY_pixel = this.GetPixelFromValueY(nHeight / 2);
                    this.m_structBgImage.nDestWidth_pixel = 2 * nLenth_Area_pixelX;
                    this.m_structBgImage.nDestHeight_pixel = this.Unit_mm_to_pixel(nHeight);
                }
            }
        }
        /// <summary>
        /// 设置背景图片
        /// </summary>
        /// <param name="theImg">位图指针</param>
        public void SetBgImage(Image theImg)
        {
            // 源图: 起点X, 源图: 起点Y, 源图: 宽度, 源图: 高度, 作图: 起点X, 作图: 起点Y, 作图: 宽度, 作图: 高度
            if (theImg == null)
            {
                m_structBgImage.theImg = null;
            }
            else
            {
                if (m_structBgImage.theImg != null)
                {
                    m_structBgImage.theImg.Dispose();
                }

                m_structBgImage.theImg = (Image)theImg.Clone();
                if (theImg != null)
                {
                    m_structBgImage.nImageWdth_pixel = theImg.Width;
                    m_structBgImage.nImageHeight_pixel = theImg.Height;
                    UpdateImagePos();
                }
            }
        }
        /// <summary>
        /// 设置背景图片
        /// </summary>
        /// <param name="theImg">图片</param>
        /// <param name="nPosX_pixel">图片中采样的坐标左上 X</param>
        /// <param name="nPoxY_pixel">图片中采样的坐标左上 Y</param>
        /// <param name="nWidth_pixel">采样的宽度</param>
        /// <param name="nHeight_pixel">采样的高度</param>
        public void SetBgImage(Image theImg, int nPosX_pixel, int nPoxY_pixel, int nWidth_pixel, int nHeight_pixel)
        {
            m_structBgImage.theImg = theImg;
            if (theImg != null)
            {
                m_structBgImage.nImageWdth_pixel = theImg.Width;
                m_structBgImage.nImageHeight_pixel = theImg.Height;
            }
            m_structBgImage.nSrcPosX_pixel = nPosX_pixel;
            m_structBgImage.nSrcPoxY_pixel = nPoxY_pixel;
            m_structBgImage.nSrcWidth_pixel = nWidth_pixel;
            m_structBgImage.nSrcHeight_pixel = nHeight_pixel;
            UpdateImagePos();
        }
        /// <summary>
        /// 在作图区打印位图
        /// </summary>
        private void _DrawBgImage(ref Graphics gr)
        {

            if (m_structBgImage.theImg != null)
            {
                RectangleF srcRect = new RectangleF(m_structBgImage.nSrcPosX_pixel, m_structBgImage.nSrcPoxY_pixel, m_structBgImage.nSrcWidth_pixel, m_structBgImage.nSrcHeight_pixel);
                RectangleF desRect = new RectangleF(m_structBgImage.nDestPosX_pixel, m_structBgImage.nDestPoxY_pixel, m_structBgImage.nDestWidth_pixel, m_structBgImage.nDestHeight_pixel);
                try
                {
                    gr.DrawImage(m_structBgImage.theImg, desRect, srcRect, GraphicsUnit.Pixel);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
        }
        public void DrawVisionMatchResult(ref Graphics gr)
        {
            if(this.dlgCameraSetting == null)return;

            if (this.m_structBgImage.theImg == null)
            {
                return;
            }

            // A timeout of -1 waits without limit until writers release the lock.
            InterfaceVisionMatch.rwl_mvMatchObjs.AcquireReaderLock(-1);
            int OffsetX = 10;
            int OffsetY = 10;
            Point pt0 = new Point(OffsetX, OffsetY);
            Point pt1 = new Point(OffsetX, OffsetY + 30);
            Point pt2 = new Point(OffsetX, OffsetY + 60);
            
            if (!InterfaceVisionMatch.m_strMatchData.m_IsMatchSuccess)
            {
                gr.DrawString(ZoomCtrlResource._29,
                                font, Brushes.Red, pt0);
            }
            else
            {
                double fAngle = InterfaceVisionMatch.m_strMatchData.m_Angle;
                double fCenterX = InterfaceVisionMatch.m_strMatchData.m_CenterX;
                double fCenterY = InterfaceVisionMatch.m_strMatchData.m_CenterY;
                PointF pt = new PointF((float)fCenterX, (float)fCenterY);
                float fScore = InterfaceVisionMatch.m_strMatchData.m_Score;

                try
                {
                    int nCount = InterfaceVisionMatch.m_strMatchData.m_BorderPointsX.Length;

                    // bit receives the red marks when saving is on. bit1 is the copy later handed
                    // to the save thread.
                    Bitmap bit = (System.Drawing.Bitmap)this.m_structBgImage.theImg.Clone();

                    Bitmap bit1 = (System.Drawing.Bitmap)this.m_structBgImage.theImg.Clone();

                    // The unmarked frame is cloned and queued to ThreadInvoke_Bg, which saves a
                    // grayscale copy.
                    if (GlobalManager.TestData.isSavePic) {
                        Bitmap bit2 = (System.Drawing.Bitmap)this.m_structBgImage.theImg.Clone();
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ThreadInvoke_Bg), bit2); 
                    }
                   
                    if (nCount > 0)
                    {
                        for (int ii = 0; ii < nCount;ii++ )
                        {
                            int nx = (int)InterfaceVisionMatch.m_strMatchData.m_BorderPointsX[ii];
                            int ny = (int)InterfaceVisionMatch.m_strMatchData.m_BorderPointsY[ii];
                            // Points past the right or bottom edge are moved onto the last column
                            // or row, so SetPixel stays within range there.
                            if (nx >= this.m_structBgImage.theImg.Width) {
                                nx = this.m_structBgImage.theImg.Width - 1;
                            }
                            if (ny >= this.m_structBgImage.theImg.Height) {
                                ny = this.m_structBgImage.theImg.Height - 1;
                            }
                            // When saving, the marks go onto the copy and the displayed image
                            // stays unmarked. Otherwise they are written into the background image
                            // itself and stay visible on later paints.
                            if (GlobalManager.TestData.isSavePic)
                            {
                                bit.SetPixel(nx, ny, System.Drawing.Color.Red);
                            }
                            else {
                                ((Bitmap)this.m_structBgImage.theImg).SetPixel(nx, ny, System.Drawing.Color.Red);
                            }
                        }

                        gr.DrawString("Angle:" + fAngle.ToString("F3"),
                                        font, Brushes.Red, pt0);
                        gr.DrawString("Center_X:" + fCenterX.ToString("F3"),
                                        font, Brushes.Red, pt1);
                        gr.DrawString("Center_Y:" + fCenterY.ToString("F3"),
                                        font, Brushes.Red, pt2);
                        gr.Flush();

                        if (GlobalManager.TestData.isSavePic) 
                        {
                            bit1.Dispose();
                            // bit1 is replaced by a marked copy and queued. It is then set to null
                            // so the Dispose at the end does not dispose a bitmap that the pool
                            // thread still uses.
                            bit1 = (System.Drawing.Bitmap)bit.Clone();
                            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ThreadInvoke_Re), bit1);
                            bit1 = null;
                            // Appends one tab-separated row per match: angle, centre X, centre Y
                            // and score.
                            FileStream Data_FS = new System.IO.FileStream("E:\\tester\\test1\\data.xls", System.IO.FileMode.Append);
                            StreamWriter Data_Np = new System.IO.StreamWriter(Data_FS);
                            Data_Np.Write(InterfaceVisionMatch.m_strMatchData.m_Angle.ToString() + '\t');
                            Data_Np.Write(InterfaceVisionMatch.m_strMatchData.m_CenterX.ToString() + '\t');
                            Data_Np.Write(InterfaceVisionMatch.m_strMatchData.m_CenterY.ToString() + '\t');
                            Data_Np.Write(InterfaceVisionMatch.m_strMatchData.m_Score.ToString() + '\t');
                            Data_Np.Write("\n");
                            Data_Np.Flush();
                            Data_Np.Close();
                            Data_FS.Close();
                        } 
                    }
                    bit.Dispose();
                    if (bit1 != null)
                    {
                        bit1.Dispose();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Zoom View 706   " + e.ToString());
                }
            }

            InterfaceVisionMatch.rwl_mvMatchObjs.ReleaseReaderLock();
        }

        /// <summary>
        /// On the first call, deletes any existing file and starts a hidden Excel instance with a
        /// new workbook. Row 1 holds the headers, and call n writes data to row n + 2. Example: the
        /// first call writes row 2, and savePicNum becomes 1.
        /// </summary>
        private void WriteResult(double angle,PointF ptCenter ,float score){
            if (savePicNum == 0) {
                // The second argument is a rooted path, so Path.Combine returns it unchanged and
                // the application base has no effect.
                strFile = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, @"E:\视觉整合\tester\Test\test.xls");
                if (File.Exists(strFile))
                {
                    File.Delete(strFile);
                }
                app = new Excel.Application();
                app.Visible = false;
               wBook =  app.Workbooks.Add();
                wSheet = wBook.Worksheets[1] as Excel.Worksheet;
            }            
            wSheet.Cells[savePicNum + 2, 1] = angle;
            wSheet.Cells[savePicNum + 2, 2] = ptCenter.X;
            wSheet.Cells[savePicNum + 2, 3] = ptCenter.Y;
            wSheet.Cells[savePicNum + 2, 4] = score;
            savePicNum++;
            wSheet.Cells[1, 1] = "角度";
            wSheet.Cells[1, 2] = "中心点X";
            wSheet.Cells[1, 3] = "中心点Y";
            wSheet.Cells[1, 4] = "分数";
            app.DisplayAlerts = false;
            app.AlertBeforeOverwriting = false;
            wBook.Save();
            app.Save(strFile);
            app.SaveWorkspace(strFile);
            app.Quit();
            app = null;
        }

        /// <summary>
        /// Runs on a pool thread. It takes the next file index from ReNum using post-increment, so
        /// the first file uses the current value, and saves a copy of the marked frame.
        /// </summary>
        private void ThreadInvoke_Re(object param) {
            try
            {
                uint nIndex = GlobalManager.TestData.ReNum++;
                Bitmap bit = new Bitmap((Bitmap)param);
                bit.Save("E:\\tester\\test1\\Re"+nIndex.ToString()+".bmp");
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Runs on a pool thread. Converts the frame with AForge's Grayscale filter, using 0.299,
        /// 0.587 and 0.114 as the red, green and blue weights, and saves it under the next BgNum
        /// index.
        /// </summary>
        private void ThreadInvoke_Bg(object param)
        {
            try
            {
                uint nIndex = GlobalManager.TestData.BgNum++;
                Bitmap ori = new Bitmap((Bitmap)param);
                Bitmap bpp12gray = ori.Clone(new Rectangle(0, 0, ori.Width, ori.Height), PixelFormat.Format8bppIndexed);
                AForge.Imaging.Filters.Grayscale filter = new AForge.Imaging.Filters.Grayscale(0.299, 0.587, 0.114);
                Bitmap grayBitmap = filter.Apply(ori);
                grayBitmap.Save("E:\\tester\\test1\\Bg" + nIndex.ToString() + ".bmp", ImageFormat.Bmp); 
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Reads length bytes at startPosition and decodes the first four as an Int32 in machine
        /// byte order. length must be at least 4 or BitConverter throws. Example: after
        /// WriteData(s, 8, 4, 258), ReadData(s, 8, 4) returns 258.
        /// </summary>
        public static int ReadData(MemoryStream curStream, int startPosition, int length)
        {
            int ret = -1;
            byte[] datas = new byte[length];
            curStream.Position = startPosition;
            curStream.Read(datas, 0, length);
            ret = BitConverter.ToInt32(datas, 0);
            return ret;

        }

        /// <summary>
        /// Writes the first length bytes of the 4-byte value at startPosition, which moves the
        /// stream position. A length above 4 makes Write throw.
        /// </summary>
        public static void WriteData(MemoryStream curStream, int startPosition, int length, int value)
        {
            curStream.Position = startPosition;
            curStream.Write(BitConverter.GetBytes(value), 0, length);
        }

        /// <summary>
        /// Holds the template reader lock while it marks the template border in red directly on the
        /// background image and paints it. If the template match failed, it paints the image with a
        /// resource message at the last mouse-down point. The lock is released on the normal path
        /// and in the outer catch.
        /// </summary>
        public void DrawVisionTemplateBorder_SetTemplate(ref Graphics gr)
        {    

            try
            {
                this.InterfaceVisionMatch.rw_templateData.AcquireReaderLock(-1);
                if (InterfaceVisionMatch.m_strTemplateMatchData.m_IsMatchSuccess)
                {
                    if (InterfaceVisionMatch.m_strTemplateMatchData.m_BorderPointsX != null)
                    {
                        int nCount = InterfaceVisionMatch.m_strTemplateMatchData.m_BorderPointsX.Length;
                        if (nCount > 0)
                        {
                            // The inner try keeps a failure while marking one point from skipping
                            // the paint and the lock release below.
                            try
                            {
                                for (int ii = 0; ii < nCount; ii++)
                                {
                                    int nX = (int)InterfaceVisionMatch.m_strTemplateMatchData.m_BorderPointsX[ii];
                                    int nY = (int)InterfaceVisionMatch.m_strTemplateMatchData.m_BorderPointsY[ii];

                                    if (nX >= this.m_structBgImage.theImg.Width)
                                    {
                                        nX = this.m_structBgImage.theImg.Width - 1;
                                    }
                                    if (nY >= this.m_structBgImage.theImg.Height)
                                    {
                                        nY = this.m_structBgImage.theImg.Height - 1;
                                    }
                                    ((Bitmap)this.m_structBgImage.theImg).SetPixel(nX, nY, System.Drawing.Color.Red);
                                }
                            }
                            catch (Exception e) {
                                MessageBox.Show("ZoomView wrong 742!");
                            }
                        }
                    }
                    _DrawBgImage(ref gr);
                }
                else
                {
                    _DrawBgImage(ref gr);
                    Point pt = new Point((int)m_ptMouseDown.x, (int)m_ptMouseDown.y);
                    gr.DrawString(ZoomCtrlResource._30,
                            font, Brushes.Red, pt);
                }

                this.InterfaceVisionMatch.rw_templateData.ReleaseReaderLock();
            }
            catch (Exception e)
            {
                this.InterfaceVisionMatch.rw_templateData.ReleaseReaderLock();
                MessageBox.Show("DrawVisionTemplateBorder_SetTemplate wrong!");
            }
        }     
        /// <summary>
        /// Fits the box area into 60% of half the screen working area. Example: a 1920×1040 area
        /// with box 100 gives 9.6 and 5.2; the smaller value times 0.6 is 3.12, which is then
        /// divided by the inch or millimetre scale for the current unit. The result is clamped,
        /// stored as the auto factor, and the zoom grade is recalculated.
        /// </summary>
        public void AutoZoomFactor()
        {
            Rectangle rc;
            rc = new Rectangle();
            rc = Screen.GetWorkingArea(this);
            int half_width = rc.Width / 2;
            int half_height = rc.Height / 2;

            // half_width is an int but the box area is a double, so this is floating-point
            // division.
            double WidthRatio = half_width / GlobalManager.HM_GlobalData.m_fDrawBoxArea;
            double HeightRatio = half_height / GlobalManager.HM_GlobalData.m_fDrawBoxArea;

            double minRatio = (WidthRatio < HeightRatio ? WidthRatio : HeightRatio);
            minRatio *= 0.6;
            if (m_eUnit == RalriDor.Inch)
            {
                m_fZoomFactor = (double)minRatio / m_dDpiX;
            }
            else
            {
                m_fZoomFactor = (double)minRatio / m_dDpMMX;
            }
            if (m_fZoomFactor <= 1) m_fZoomFactor = 1;
            else if (m_fZoomFactor >= m_fZoomFactor_Max) m_fZoomFactor = m_fZoomFactor_Max;

            m_fAutoZoomFactor = m_fZoomFactor;
            ReCalcZoomGrade();
        }

        /// <summary>
        /// Returns the lowest i where g_dbGrade[i] ≤ factor ≤ g_dbGrade[i+1]. A factor on a step
        /// boundary takes the lower interval. Example: 0.3 lies between 0.2 and 0.5 and gives 7;
        /// 0.5 also gives 7. Factors at or below 0.001 give 0, and factors at or above 5000 give
        /// 20.
        /// </summary>
        private int GetZoodGrade(double fZoomFactor)
        {
            if (fZoomFactor <= 0.001)
            {
                return 0;
            }
            else if (fZoomFactor >= 5000)
            {
                return 20;
            }
            else
            {
                for (int i = 0; i < g_dbGrade.Length - 1; i++)
                {
                    if (fZoomFactor >= g_dbGrade[i] && fZoomFactor <= g_dbGrade[i + 1])
                    {
                        return i;
                    }
                }
                // Reached only when no interval matches, for example with NaN.
                return 0;
            }
        }

        #endregion
    }
}
