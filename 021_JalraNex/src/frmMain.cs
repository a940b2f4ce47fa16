/*
 * Holds the state of the application's main ribbon window. Its fields cover the ribbon tabs,
 * panels, bars, item containers and buttons, the docking and style managers and the status items.
 * They also cover several Windows Forms timers, captured and template bitmaps, the camera and
 * vision objects, and the login user. Two public constants give message numbers derived from one
 * base value. Dispose releases the form's component container on an explicit dispose and then
 * hands off to the ribbon form base class. Reference-type fields start as null and numeric fields
 * at zero, so each must be assigned before use.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Net.Sockets;

namespace JalraNex
{
    /// <summary>
    /// 应用程序主框架类
    /// </summary>
    public partial class frmMain : Office2007RibbonForm
    {
        /// <summary>
        /// The base value is 0x00000500, which is 1280 in decimal. Because it is a public const,
        /// its value is copied into referencing code at compile time, so a change only reaches
        /// other assemblies after they are rebuilt.
        /// </summary>
        public const int USER = 0x00000500;
        /// <summary>
        /// Derived from USER, so it is 1280 + 1 = 1281. Any change to USER moves this value with
        /// it, so code that sends a message and code that compares against it must be built against
        /// the same USER.
        /// </summary>
        public const int MYMESSAGE = USER + 1;
        #region 组件声明
        /// <summary>
        /// Top-level ribbon host. In DotNetBar a RibbonControl shows one RibbonPanel at a time, the
        /// one belonging to the selected RibbonTabItem, so the panels declared below are reached
        /// only through their tabs.
        /// </summary>
        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        /// <summary>
        /// A RibbonBar is a titled group of items inside a panel. The ribbonBar_ fields each group
        /// related buttons, often through ItemContainer fields that lay those buttons out in rows
        /// or columns.
        /// </summary>
        private DevComponents.DotNetBar.RibbonBar ribbonBar_File;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel2;
        /// <summary>
        /// The round application button of the Office 2007 style ribbon, whose drop-down menu is
        /// built from items and item containers.
        /// </summary>
        private DevComponents.DotNetBar.Office2007StartButton office2007StartButton1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        /// <summary>
        /// Not the same field as buttonItemNewDoc further down, because the two names differ only
        /// by the underscore. Event wiring and enabling must name the intended one, and the same
        /// holds for the OpenDoc, Save and SaveAs pairs.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem_NewDoc;

        private DevComponents.DotNetBar.ButtonItem buttonItem_OpenDoc;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SaveDoc;

        private DevComponents.DotNetBar.ButtonItem buttonItem_SaveAs;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Close;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Option;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Exit;
        /// <summary>
        /// Each RibbonTabItem is paired with a RibbonPanel and selecting the tab shows that panel.
        /// Hiding or disabling a tab therefore also removes access to the bars on its panel.
        /// </summary>
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemHome;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemDesign;
      
        /// <summary>
        /// A DotNetBar StyleManager applies one visual style to the DotNetBar controls of the
        /// application. Changing its style affects the ribbon, bars and labels together rather than
        /// a single control.
        /// </summary>
        private DevComponents.DotNetBar.StyleManager styleManager1;
        /// <summary>
        /// The DotNetBar manager docks bars into the eight DockSite fields that follow. Each
        /// DockSite is a container attached to an edge of the form, and the manager needs them to
        /// place, dock or float bars.
        /// </summary>
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_Edit;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel3;
         private DevComponents.DotNetBar.RibbonPanel ribbonPanel4;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel5;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemTool;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemAlign;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemSet;
        /// <summary>
        /// A validator Highlighter draws a colored border around the controls it is given,
        /// independent of those controls' own appearance.
        /// </summary>
        private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_View;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel6;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel7;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemMark;

        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemAuthority;

        private DevComponents.DotNetBar.RibbonPanel ribbonPanel9;

        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemHelp;

        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        /// <summary>
        /// Separate from buttonItem_NewDoc above. Both are ButtonItem fields and nothing in this
        /// class ties them together, so each needs its own handler and its own enabled or visible
        /// updates.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItemNewDoc;

        private DevComponents.DotNetBar.ItemContainer itemContainer11;
        private DevComponents.DotNetBar.ItemContainer itemContainer12;
        private DevComponents.DotNetBar.ItemContainer itemContainer13;
        private DevComponents.DotNetBar.ItemContainer itemContainer14;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private DevComponents.DotNetBar.ButtonItem buttonItemOpenDoc;

        private DevComponents.DotNetBar.ItemContainer itemContainer7;
        private DevComponents.DotNetBar.ButtonItem buttonItemSave;

        private DevComponents.DotNetBar.ItemContainer itemContainer8;
        private DevComponents.DotNetBar.ButtonItem buttonItemSaveAs;

        private DevComponents.DotNetBar.ItemContainer itemContainer10;
        /// <summary>
        /// Differs from buttonItem_OutPutPLT, declared later, only by case and underscore; the two
        /// are independent button objects.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItemOutPutPLT;
        private DevComponents.DotNetBar.ItemContainer itemContainer15;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ZoomIn;

        private DevComponents.DotNetBar.ItemContainer itemContainer94;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ZoomOut;

        private DevComponents.DotNetBar.ItemContainer itemContainer86;
        private DevComponents.DotNetBar.ButtonItem buttonItem_All;

        private DevComponents.DotNetBar.ButtonItem buttonItem_ZoomWindow;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Paset;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Copy;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Cut;
        private DevComponents.DotNetBar.ButtonItem buttonItem_redo;

        private DevComponents.DotNetBar.ButtonItem buttonItem_Undo;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Deltet;

        private DevComponents.DotNetBar.ButtonItem buttonItem_SelectAll;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_Modify;
        private DevComponents.DotNetBar.ItemContainer itemContainer96;
        /// <summary>
        /// buttonGroup and buttonUngroup are distinct from buttonItem16_Group and
        /// buttonItem17_UnGroup declared later, so each pair carries its own handlers and state.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonGroup;

        private DevComponents.DotNetBar.ButtonItem buttonUngroup;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_Array;
        private DevComponents.DotNetBar.ItemContainer itemContainer24;
        private DevComponents.DotNetBar.ButtonItem buttonRectArray;

        private DevComponents.DotNetBar.ItemContainer itemContainer55;
        private DevComponents.DotNetBar.ButtonItem buttonPolyArray;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_Hatch;
        private DevComponents.DotNetBar.ItemContainer itemContainer44;

        private DevComponents.DotNetBar.ItemContainer itemContainer47;
        private DevComponents.DotNetBar.ButtonItem buttonOffsetHatch;
        private DevComponents.DotNetBar.ItemContainer itemContainer48;
        private DevComponents.DotNetBar.ButtonItem buttonInOrOutOffsetHatch;
        private DevComponents.DotNetBar.ItemContainer itemContainer49;
        private DevComponents.DotNetBar.ButtonItem buttonHelixHatch;     
        private DevComponents.DotNetBar.RibbonBar ribbonBar_changeElement;
        private DevComponents.DotNetBar.ItemContainer itemContainer42;
        private DevComponents.DotNetBar.ButtonItem buttonMillor;
        /// <summary>
        /// buttonDoFlipHorz and buttonDoFlipVert are separate fields from button_DoFlipHorz and
        /// button_DoFlipVert further down, even though the names differ only by a prefix.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonDoFlipHorz;
        private DevComponents.DotNetBar.ButtonItem buttonDoFlipVert;
        private DevComponents.DotNetBar.ItemContainer itemContainer43;
        private DevComponents.DotNetBar.ButtonItem buttonMoveToOriginal;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_ContrlElement;
        private DevComponents.DotNetBar.ItemContainer itemContainer20;
        private DevComponents.DotNetBar.ButtonItem buttonItem_timeDelay;

        private DevComponents.DotNetBar.ButtonItem buttonItem_IOInput;
        private DevComponents.DotNetBar.ButtonItem buttonItem_IOOutput;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_DrawToolSet;
        private DevComponents.DotNetBar.ItemContainer itemContainer17;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawPoint;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawLine;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawPolygons;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawEllipse;
        private DevComponents.DotNetBar.ItemContainer itemContainer19;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawCircle;

        private DevComponents.DotNetBar.ItemContainer itemContainer22;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawRect;

        private DevComponents.DotNetBar.ItemContainer itemContainer23;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawHM_EntityType_BCurve;

        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawVectorFont;

        private DevComponents.DotNetBar.ItemContainer itemContainer54;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawBmp;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawCodeBar;
        
        private DevComponents.DotNetBar.RibbonBar ribbonBar_SameDistribute;
        private DevComponents.DotNetBar.ItemContainer itemContainer67;
        private DevComponents.DotNetBar.ButtonItem buttonHDistribute;
        private DevComponents.DotNetBar.ItemContainer itemContainer68;
        private DevComponents.DotNetBar.ButtonItem buttonVDistribute;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_VDistribute;
        private DevComponents.DotNetBar.ItemContainer itemContainer69;
        private DevComponents.DotNetBar.ButtonItem buttonAlignTopEdge;
        private DevComponents.DotNetBar.ItemContainer itemContainer70;
        private DevComponents.DotNetBar.ButtonItem buttonAlignVCenterEdge;
        private DevComponents.DotNetBar.ItemContainer itemContainer71;
        private DevComponents.DotNetBar.ButtonItem buttonAlignBottomEdge;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_HDistribute;
        private DevComponents.DotNetBar.ItemContainer itemContainer72;
        private DevComponents.DotNetBar.ButtonItem buttonAlignLeftEdge;
        private DevComponents.DotNetBar.ItemContainer itemContainer73;
        private DevComponents.DotNetBar.ButtonItem buttonAlignCenterEdge;
        private DevComponents.DotNetBar.ItemContainer itemContainer74;
        private DevComponents.DotNetBar.ButtonItem buttonAlignRightEdge;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_AdjustSize;
        private DevComponents.DotNetBar.ItemContainer itemContainer75;
        private DevComponents.DotNetBar.ButtonItem buttonEqualWidth;
        private DevComponents.DotNetBar.ItemContainer itemContainer76;
        private DevComponents.DotNetBar.ButtonItem buttonEqualHight;
        private DevComponents.DotNetBar.ItemContainer itemContainer77;
        private DevComponents.DotNetBar.ButtonItem buttonEqualSize;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_AlignStyle;
        private DevComponents.DotNetBar.ItemContainer itemContainer78;
        /// <summary>
        /// This alignment group is distinct from the buttonItem19_AlignLeft to
        /// buttonItem26_AlignVCenter group declared later. A change to alignment buttons must be
        /// made on whichever set the ribbon actually shows.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonAlignLeft;
        private DevComponents.DotNetBar.ItemContainer itemContainer79;
        private DevComponents.DotNetBar.ButtonItem buttonAlignTop;
        private DevComponents.DotNetBar.ButtonItem buttonAlignCenter;
        private DevComponents.DotNetBar.ButtonItem buttonAlignBottom;
        private DevComponents.DotNetBar.ItemContainer itemContainer80;
        private DevComponents.DotNetBar.ButtonItem buttonAlignRight;
        private DevComponents.DotNetBar.ItemContainer itemContainer81;
        private DevComponents.DotNetBar.ButtonItem buttonAlignHCenter;
        private DevComponents.DotNetBar.ItemContainer itemContainer82;
        private DevComponents.DotNetBar.ButtonItem buttonAlignVCenter;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_HardwareConfig;
        private DevComponents.DotNetBar.ItemContainer itemContainer27;
        private DevComponents.DotNetBar.ButtonItem buttonAdjustSet;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_Help;
        private DevComponents.DotNetBar.ItemContainer itemContainer28;
        private DevComponents.DotNetBar.ButtonItem buttonItem_UserGuide;
        private DevComponents.DotNetBar.ButtonItem buttonItem_About;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_ChangePsd;
        private DevComponents.DotNetBar.ItemContainer itemContainer29;
        private DevComponents.DotNetBar.ButtonItem btnRegistration;
        private DevComponents.DotNetBar.ButtonItem btnDeleteUser;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_SetAuthority;
        private DevComponents.DotNetBar.ItemContainer itemContainer26;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SetComUserPower;
        
        private DevComponents.DotNetBar.ButtonItem btnChangePwd;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_ChangeUser;
        private DevComponents.DotNetBar.ItemContainer itemContainer25;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ChangeToCommonUser;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ChangeToDebugUser;
        private DevComponents.DotNetBar.ItemContainer itemContainer30;        
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawVectorPic;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawBezier;      
        private DevComponents.DotNetBar.ButtonItem buttonItem4;        
        /// <summary>
        /// Unlike the RibbonBar fields, a plain DotNetBar Bar is a standalone strip of items that
        /// can be docked through the DockSite containers declared above.
        /// </summary>
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelItem labelItem5;
        /// <summary>
        /// A ProgressBarItem shows a value between its Minimum and Maximum. Progress reported
        /// through it must first be scaled into that range, for example 30 of 60 steps becomes 50
        /// on a 0 to 100 scale.
        /// </summary>
        private DevComponents.DotNetBar.ProgressBarItem progressBarItem1;
        /// <summary>
        /// A SliderItem's Value stays within its Minimum and Maximum, so a zoom factor taken from
        /// it is limited to that range.
        /// </summary>
        private DevComponents.DotNetBar.SliderItem sliderItem_Zoom;        
        private DevComponents.DotNetBar.ButtonItem button_LineHatch;  
        private DevComponents.DotNetBar.RibbonBar ribbonBar6;
        private DevComponents.DotNetBar.ItemContainer itemContainer41;
        private DevComponents.DotNetBar.ButtonItem button_Mark;
        private DevComponents.DotNetBar.ItemContainer itemContainer101;
        private DevComponents.DotNetBar.ButtonItem buttonMarkPriview;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawArc2D;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawArc2DCw;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawRegularPolygon;
        private DevComponents.DotNetBar.ItemContainer itemContainer18;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawPolyGon2D;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDrawPOLYLINE;
        private DevComponents.DotNetBar.ItemContainer itemContainer34;
        private DevComponents.DotNetBar.ItemContainer itemContainer36;
        private DevComponents.DotNetBar.ItemContainer itemContainer35;
        private DevComponents.DotNetBar.ButtonItem buttonItemDo_DrawGird;
        private DevComponents.DotNetBar.ButtonItem buttonItemDoDraw_HM_EntityType_Spiral;
        private DevComponents.DotNetBar.ItemContainer itemContainer37;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SelectTool;
        private DevComponents.DotNetBar.ButtonItem FrmCadDoc_View;
        private DevComponents.DotNetBar.ItemContainer itemContainer38;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ItemContainer itemContainer39;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
        private DevComponents.DotNetBar.ItemContainer itemContainer40;
        private DevComponents.DotNetBar.ButtonItem buttonItem6;
        private DevComponents.DotNetBar.ItemContainer itemContainer45;
        private DevComponents.DotNetBar.ButtonItem buttonItem7;
        private DevComponents.DotNetBar.ItemContainer itemContainer46;
        private DevComponents.DotNetBar.ButtonItem buttonItem12;
        private DevComponents.DotNetBar.ItemContainer itemContainer21;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Language;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Chinese;
        private DevComponents.DotNetBar.ButtonItem buttonItem_English;
        private DevComponents.DotNetBar.ItemContainer itemContainer33;
        private DevComponents.DotNetBar.ButtonItem button_MarkMoreDoc;
        private DevComponents.DotNetBar.ItemContainer itemContainer51;
        private DevComponents.DotNetBar.ButtonItem buttonItem_WorkArea;
        /// <summary>
        /// ribbonBar1 through ribbonBar8 are named only by number. The group each one holds is
        /// known from the items placed in it, not from the field name.
        /// </summary>
        private DevComponents.DotNetBar.RibbonBar ribbonBar1;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
        private DevComponents.DotNetBar.ButtonItem buttonItem_NetConfig;
        private DevComponents.DotNetBar.ItemContainer itemContainer31;
        private DevComponents.DotNetBar.ButtonItem buttonItem_NetConnect;
        private DevComponents.DotNetBar.RibbonBar ribbonBar2;
        private DevComponents.DotNetBar.ItemContainer itemContainer50;
        private DevComponents.DotNetBar.ButtonItem buttonItem_DataSoureSet;
    
        private DevComponents.DotNetBar.ItemContainer itemContainer52;
        private DevComponents.DotNetBar.ButtonItem buttonItem_DataBaseLoad;
        private DevComponents.DotNetBar.ItemContainer itemContainer53;
        private DevComponents.DotNetBar.ButtonItem buttonItem_DataBaseSelect;
        private DevComponents.DotNetBar.RibbonBar ribbonBar3;
        private DevComponents.DotNetBar.ItemContainer itemContainer56;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SerialPortSet;
        private DevComponents.DotNetBar.ItemContainer itemContainer58;
        private DevComponents.DotNetBar.ButtonItem buttonItem_dataManage;
        private DevComponents.DotNetBar.ItemContainer itemContainer59;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SignMark;
        private DevComponents.DotNetBar.ItemContainer itemContainer57;
        private DevComponents.DotNetBar.ButtonItem buttonCombina;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Explode;

        private DevComponents.DotNetBar.ItemContainer itemContainer16;
        /// <summary>
        /// The no-grid, dot-grid and line-grid buttons are three independent ButtonItem fields,
        /// each with its own Checked state.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem_NoGrid;
        private DevComponents.DotNetBar.ButtonItem buttonItem_dotGrid;
        private DevComponents.DotNetBar.ButtonItem buttonItem_LineGrid;
        private DevComponents.DotNetBar.RibbonBar ribbonBar_Grid;

        private DevComponents.DotNetBar.ItemContainer itemContainer102;
        private DevComponents.DotNetBar.ButtonItem button_DoFlipHorz;
        private DevComponents.DotNetBar.ItemContainer itemContainer103;
        private DevComponents.DotNetBar.ButtonItem button_DoFlipVert;
        
        private DevComponents.DotNetBar.ItemContainer itemContainer104;
        private DevComponents.DotNetBar.ButtonItem buttonHorizontalTurn;
        private DevComponents.DotNetBar.ItemContainer itemContainer105;
        private DevComponents.DotNetBar.ButtonItem buttonVerticalTurn;

        private DevComponents.DotNetBar.ItemContainer itemContainer107;
        private DevComponents.DotNetBar.ButtonItem buttonItem_MultiIpMultiDoc;
        
        private DevComponents.DotNetBar.ItemContainer itemContainer108;
        private DevComponents.DotNetBar.ButtonItem buttonItem_3DAdjust;

        private DevComponents.DotNetBar.ItemContainer itemContainer109;
        /// <summary>
        /// Shares the buttonItem19 prefix with buttonItem19_AlignLeft and buttonItem19_Combine. The
        /// numeric part groups nothing, so only the full name identifies each field.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem19_Version;

        private DevComponents.DotNetBar.ItemContainer itemContainer110;
        private DevComponents.DotNetBar.ButtonItem buttonItem14_IO;

        private DevComponents.DotNetBar.ItemContainer itemContainer112;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SystemSetting;

        private DevComponents.DotNetBar.RibbonBar SliceMark;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SliceMark;
        private DevComponents.DotNetBar.ItemContainer itemContainer106;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Soild;
        private DevComponents.DotNetBar.ItemContainer itemContainer32;
        private DevComponents.DotNetBar.ButtonItem buttonItem_3Dfly;
        private DevComponents.DotNetBar.ItemContainer itemContainer60;
        private DevComponents.DotNetBar.ButtonItem buttonItemInsetVectorImg;
        private DevComponents.DotNetBar.ItemContainer itemContainer111;
        private DevComponents.DotNetBar.ButtonItem buttonItem_CardVision;
        private DevComponents.DotNetBar.ItemContainer itemContainer113;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SaveUDM;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Scale;
        private DevComponents.DotNetBar.ButtonItem buttonItem_25Adjust;
        private DevComponents.DotNetBar.ItemContainer itemContainer114;
        private DevComponents.DotNetBar.ButtonItem buttonItem_TcpMark;
        
     
        #endregion

        #region 扩展变量

        private DevComponents.DotNetBar.RibbonBar ribbonBar7;
        private DevComponents.DotNetBar.ItemContainer itemContainer115;
        private DevComponents.DotNetBar.ButtonItem buttonItem_UserLogin;
        
        private DevComponents.DotNetBar.ItemContainer itemContainer116;

        private DevComponents.DotNetBar.ButtonItem buttonItem_RotateMark;
        /// <summary>
        /// Holds the camera settings dialog object; as a class-typed field of a dialog it stays
        /// unset until created, so it must be assigned before it is shown or read.
        /// </summary>
        private EvdeVio.Object.Dialog.CameraDeviceSettings dlgCameraSetting;

        private DevComponents.DotNetBar.ButtonItem buttonItem_LoginUser;
        
        private DevComponents.DotNetBar.LabelItem labelItem_LoginUser;

        /// <summary>
        /// Public and writable, so any class holding a reference to the form can read or replace
        /// the current login user without going through a method.
        /// </summary>
        public CGlobalDataManager.User curLoginUser;

        /// <summary>
        /// A string field starts as null rather than an empty string, so string.IsNullOrEmpty
        /// covers both the unset and the blank case.
        /// </summary>
        public string defaultLoginUser;         // 默认登录用户名      

        private DevComponents.DotNetBar.ItemContainer itemContainer117;
        
        private DevComponents.DotNetBar.ButtonItem buttonItem_RTC5Mark;

        private DevComponents.DotNetBar.ItemContainer itemContainer118;
        private DevComponents.DotNetBar.ButtonItem buttonItem_FourAxisFly;


        private DevComponents.DotNetBar.ItemContainer itemContainer119;
        private DevComponents.DotNetBar.ButtonItem buttonItem_DeepMark;
        #endregion

        private EvdeVio.Object.Dialog.VisionMatchInterface m_InterfaceVisionMatch;

        // 视觉拍摄的图像
        private Bitmap CapImage;
        /// <summary>
        /// A Bitmap holds native GDI+ memory that is released by Dispose or, later and at an
        /// unpredictable time, by its finalizer. Assigning a new image to this field does not
        /// release the previous one.
        /// </summary>
        private Bitmap CapImageDlg;

        #region 扩展变量
        /// <summary>
        /// An int field starts at 0, so a value of 0 cannot by itself show that no index has been
        /// set yet.
        /// </summary>
        private int m_docIndex;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread through the message loop. Its handler
        /// can touch controls directly and ticks never overlap, but a slow handler delays later
        /// ticks and the whole UI.
        /// </summary>
        private System.Windows.Forms.Timer timer_VisionMatch; 
        #endregion
        private DevComponents.DotNetBar.ItemContainer itemContainer_Vision;
        private DevComponents.DotNetBar.ButtonItem buttonItem_CameraChoose;

        // 画图设计最近点
        private DevComponents.DotNetBar.GalleryContainer galleryContainer1;
        private DevComponents.DotNetBar.LabelItem labelItem8;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        private DevComponents.DotNetBar.ButtonItem buttonItem9;
        private DevComponents.DotNetBar.ButtonItem buttonItem10;
        private DevComponents.DotNetBar.ButtonItem buttonItem11;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// labelItem_PosY and labelItem_PosX are LabelX controls, not bar items like labelItem5 or
        /// labelItem8. Despite the labelItem name, they sit on the form as ordinary controls.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelItem_PosY;
        private DevComponents.DotNetBar.LabelX labelItem_PosX;
        private DevComponents.DotNetBar.RibbonBar ribbonBar8;
        private DevComponents.DotNetBar.ItemContainer itemContainer65;
        /// <summary>
        /// Starts a second alignment set beside buttonAlignLeft and its group. In this set,
        /// buttonItem22 carries no suffix and sits between AlignTop and AlignBottom.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem19_AlignLeft;
        private DevComponents.DotNetBar.ItemContainer itemContainer66;
        private DevComponents.DotNetBar.ButtonItem buttonItem21_AlignTop;
        private DevComponents.DotNetBar.ButtonItem buttonItem22;
        private DevComponents.DotNetBar.ButtonItem buttonItem23_AlignBottom;
        private DevComponents.DotNetBar.ItemContainer itemContainer83;
        private DevComponents.DotNetBar.ButtonItem buttonItem24_AlignRight;
        private DevComponents.DotNetBar.ItemContainer itemContainer84;
        private DevComponents.DotNetBar.ButtonItem buttonItem25_AlignHCenter;
        private DevComponents.DotNetBar.ItemContainer itemContainer85;
        private DevComponents.DotNetBar.ButtonItem buttonItem26_AlignVCenter;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;

        // 平均分布
        private DevComponents.DotNetBar.ButtonItem buttonItem13;
        private DevComponents.DotNetBar.ItemContainer itemContainer61;
        /// <summary>
        /// buttonItem14_Mark shares the buttonItem14 prefix with buttonItem14_IO; only the full
        /// name tells them apart.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem14_Mark;
        private DevComponents.DotNetBar.ItemContainer itemContainer87;
        private DevComponents.DotNetBar.ButtonItem buttonItem15_MoveToOriginal;
        private DevComponents.DotNetBar.ItemContainer itemContainer63;
        private DevComponents.DotNetBar.ButtonItem buttonItem16_Group;
        private DevComponents.DotNetBar.ButtonItem buttonItem17_UnGroup;
        private DevComponents.DotNetBar.ItemContainer itemContainer88;
        /// <summary>
        /// buttonItem19_Combine and buttonItem20_Explode sit alongside buttonCombina and
        /// buttonItem_Explode earlier in the class, but they are separate button objects.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem19_Combine;
        private DevComponents.DotNetBar.ButtonItem buttonItem20_Explode;
        private DevComponents.DotNetBar.ItemContainer itemContainer93;
        /// <summary>
        /// buttonItem_MarkPreview is a different field from buttonMarkPriview above, so the two
        /// carry separate handlers and state.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem_MarkPreview;
        private DevComponents.DotNetBar.ItemContainer itemContainer62;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Hatch;

        /// <summary>
        /// Like the other System.Windows.Forms.Timer fields, this timer ticks only while it is
        /// enabled and the message loop is running. A blocked UI thread also stalls it.
        /// </summary>
        private System.Windows.Forms.Timer timer_GC_Collect;
        /// <summary>
        /// Tick handlers for this timer run on the UI thread, so a check it performs is sampled
        /// once per interval, not continuously. A state change shorter than one interval can pass
        /// unseen.
        /// </summary>
        private System.Windows.Forms.Timer timer_FootTouchCheck;

        private DevComponents.DotNetBar.RibbonBar ribbonBar4;
        private DevComponents.DotNetBar.ItemContainer itemContainer89;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SingleOutMachineMark;
        private DevComponents.DotNetBar.ItemContainer itemContainer90;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ManyDocOutMachineMark;
        private DevComponents.DotNetBar.ItemContainer itemContainer91;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ClearOutMachineData;
        private DevComponents.DotNetBar.ItemContainer itemContainer64;
        private DevComponents.DotNetBar.ButtonItem buttonItem_MulAxismark;
        /// <summary>
        /// Differs from buttonItemOutPutPLT declared earlier only by case and underscore; the two
        /// are separate ButtonItem objects.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem_OutPutPLT;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ConnectCamera;
        private DevComponents.DotNetBar.ButtonItem buttonItem_VisionParameterSetting;
        private DevComponents.DotNetBar.ButtonItem buttonItem_CloseCamera;

        //拍照定位

        private DevComponents.DotNetBar.RibbonBar ribbonBar5;
        private DevComponents.DotNetBar.ItemContainer itemContainer92;
        private DevComponents.DotNetBar.ButtonItem buttonItem_FlyGeneralMark;
        private DevComponents.DotNetBar.ItemContainer itemContainer95;
        private DevComponents.DotNetBar.ButtonItem buttonItem16;
        private DevComponents.DotNetBar.ItemContainer itemContainer97;
        private DevComponents.DotNetBar.ButtonItem buttonItem17;
        private DevComponents.DotNetBar.ItemContainer itemContainer99;
        private DevComponents.DotNetBar.ButtonItem buttonItem_FlyMarkSet;
        private DevComponents.DotNetBar.ItemContainer itemContainer100;
        private DevComponents.DotNetBar.ButtonItem buttonItem_copyAgain;
        /// <summary>
        /// A CheckBoxItem keeps its own Checked state between clicks, so the related action can
        /// read it whenever it runs.
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_SavePic;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Register;
        
        
        // 保存图片纠偏的模板图片
        private Bitmap SetTemplateBmp;

        // 计算免费运行时间的定时器
        private System.Windows.Forms.Timer timer_CheckFreeTime;

        /// <summary>
        /// An array field is null until created, and once created its length is fixed. Holding more
        /// AdvTree nodes than that length needs a new array.
        /// </summary>
        private DevComponents.AdvTree.Node[] nodeArr;

        /// <summary>
        /// Runs on the UI thread like the other Forms timers. A modal dialog opened from its Tick
        /// handler keeps the message loop pumping, so further ticks can arrive while that dialog is
        /// still open.
        /// </summary>
        private System.Windows.Forms.Timer timer_SoftwareDogCheck;

        // 设置ROI的矩形框
        private System.Drawing.Rectangle rect_VisionParameterTimer;


        #region 构造函数与析构函数
        /// <summary>
        /// 析构函数
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call. On the finalizer path it is
            // false, and managed members such as the component container may already be finalized,
            // so they are left alone.
            if (disposing)
            {
                // The container is null when nothing created it; calling Dispose on null would
                // throw a NullReferenceException.
                if (components != null)
                {
                    // Disposing the container disposes each component that was added to it, in one
                    // call.
                    components.Dispose();
                }
            }
            // Called on both paths and last, so the form's own members are released before the
            // base form destroys its window handle and child controls. Skipping this call would
            // leave the handle and the controls undisposed.
            base.Dispose(disposing);
        }
        #endregion
    }
}
