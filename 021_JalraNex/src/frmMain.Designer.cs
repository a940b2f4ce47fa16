using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Data;
using CGlobalDataManager;
using DrataTix;
using System.Text;
using HM_PropertyGridView;
using CalvaLio;
using System.Drawing;
using Dradefen.Barcodes;

using System.Data.SQLite;

namespace JalraNex
{
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel6 = new DevComponents.DotNetBar.RibbonPanel();
            this.SliceMark = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItem_SliceMark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer119 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_DeepMark = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar5 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer99 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_FlyMarkSet = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer92 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_FlyGeneralMark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer95 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem16 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer97 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem17 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer32 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_3Dfly = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar4 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer89 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_SingleOutMachineMark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer90 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_ManyDocOutMachineMark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer91 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_ClearOutMachineData = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar6 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer41 = new DevComponents.DotNetBar.ItemContainer();
            this.button_Mark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer101 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonMarkPriview = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer33 = new DevComponents.DotNetBar.ItemContainer();
            this.button_MarkMoreDoc = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer59 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_SignMark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer114 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_TcpMark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer64 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_MulAxismark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer118 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_FourAxisFly = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer107 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_MultiIpMultiDoc = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer116 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_RotateMark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer117 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_RTC5Mark = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar_View = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer15 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_ZoomIn = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer94 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_ZoomOut = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer86 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_All = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_ZoomWindow = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer51 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_WorkArea = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar8 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer62 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_Hatch = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer61 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem14_Mark = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer93 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_MarkPreview = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer63 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem16_Group = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem17_UnGroup = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer88 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem19_Combine = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem20_Explode = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer87 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem15_MoveToOriginal = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer65 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem19_AlignLeft = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer66 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem21_AlignTop = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem22 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem23_AlignBottom = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer83 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem24_AlignRight = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer84 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem25_AlignHCenter = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer85 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem26_AlignVCenter = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer100 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_copyAgain = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_Edit = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer11 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_Paset = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_Copy = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Cut = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer13 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_redo = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Undo = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer14 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_Deltet = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_SelectAll = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_File = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemNewDoc = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemOpenDoc = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemSave = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemSaveAs = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer113 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_SaveUDM = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer10 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemOutPutPLT = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer60 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemInsetVectorImg = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel3 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar_Modify = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer96 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonGroup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonUngroup = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer57 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonCombina = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Explode = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Scale = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_Array = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer24 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonRectArray = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer55 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonPolyArray = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_Hatch = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer44 = new DevComponents.DotNetBar.ItemContainer();
            this.button_LineHatch = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer47 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonOffsetHatch = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer48 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonInOrOutOffsetHatch = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer49 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonHelixHatch = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_changeElement = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer42 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonMillor = new DevComponents.DotNetBar.ButtonItem();
            this.buttonDoFlipHorz = new DevComponents.DotNetBar.ButtonItem();
            this.buttonDoFlipVert = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem13 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer43 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonMoveToOriginal = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer102 = new DevComponents.DotNetBar.ItemContainer();
            this.button_DoFlipHorz = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer103 = new DevComponents.DotNetBar.ItemContainer();
            this.button_DoFlipVert = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer104 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonHorizontalTurn = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer105 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonVerticalTurn = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel9 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar_Help = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer28 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_Register = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_UserGuide = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_About = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer109 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem19_Version = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer111 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_CardVision = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel7 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar_ChangePsd = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer29 = new DevComponents.DotNetBar.ItemContainer();
            this.btnRegistration = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteUser = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_SetAuthority = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer26 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_SetComUserPower = new DevComponents.DotNetBar.ButtonItem();
            this.btnChangePwd = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_ChangeUser = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer25 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_ChangeToCommonUser = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_ChangeToDebugUser = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel5 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar7 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer115 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_UserLogin = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_Grid = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer16 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_NoGrid = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_dotGrid = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_LineGrid = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar3 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer56 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_SerialPortSet = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar2 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer50 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_DataSoureSet = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer52 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_DataBaseLoad = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer53 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_DataBaseSelect = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer58 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_dataManage = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_NetConfig = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer31 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_NetConnect = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_HardwareConfig = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer112 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_SystemSetting = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer27 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAdjustSet = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer38 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer39 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer_Vision = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_CameraChoose = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_ConnectCamera = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_VisionParameterSetting = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_CloseCamera = new DevComponents.DotNetBar.ButtonItem();
            this.checkBoxItem_SavePic = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer108 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_3DAdjust = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_25Adjust = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer110 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem14_IO = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer106 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_Soild = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel4 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar_SameDistribute = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer67 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonHDistribute = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer68 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonVDistribute = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_VDistribute = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer69 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignTopEdge = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer70 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignVCenterEdge = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer71 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignBottomEdge = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_HDistribute = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer72 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignLeftEdge = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer73 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignCenterEdge = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer74 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignRightEdge = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_AdjustSize = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer75 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonEqualWidth = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer76 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonEqualHight = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer77 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonEqualSize = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_AlignStyle = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer78 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignLeft = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer79 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignTop = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignCenter = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignBottom = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer80 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignRight = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer81 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignHCenter = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer82 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignVCenter = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel2 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar_ContrlElement = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer20 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_timeDelay = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_IOOutput = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer21 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_IOInput = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar_DrawToolSet = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer37 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_SelectTool = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer17 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDoDrawPoint = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawLine = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer34 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDoDrawArc2D = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawArc2DCw = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer19 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDoDrawCircle = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawEllipse = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer22 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDoDrawRegularPolygon = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawRect = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer36 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDoDrawPolyGon2D = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawPOLYLINE = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer23 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDoDrawHM_EntityType_BCurve = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawBezier = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer54 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDoDrawBmp = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawCodeBar = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer30 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDoDrawVectorPic = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawVectorFont = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer35 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDo_DrawGird = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDraw_HM_EntityType_Spiral = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonTabItemHome = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemDesign = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemTool = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemAlign = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemSet = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemMark = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemAuthority = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemHelp = new DevComponents.DotNetBar.RibbonTabItem();
            this.FrmCadDoc_View = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Language = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Chinese = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_English = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem_LoginUser = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem_LoginUser = new DevComponents.DotNetBar.ButtonItem();
            this.office2007StartButton1 = new DevComponents.DotNetBar.Office2007StartButton();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_NewDoc = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_OpenDoc = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_SaveDoc = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_SaveAs = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_OutPutPLT = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Close = new DevComponents.DotNetBar.ButtonItem();
            this.galleryContainer1 = new DevComponents.DotNetBar.GalleryContainer();
            this.labelItem8 = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem9 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem10 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem11 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_Option = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Exit = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDoDrawPolygons = new DevComponents.DotNetBar.ButtonItem();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelItem_PosY = new DevComponents.DotNetBar.LabelX();
            this.labelItem_PosX = new DevComponents.DotNetBar.LabelX();
            this.labelItem5 = new DevComponents.DotNetBar.LabelItem();
            this.progressBarItem1 = new DevComponents.DotNetBar.ProgressBarItem();
            this.sliderItem_Zoom = new DevComponents.DotNetBar.SliderItem();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer18 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer40 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer45 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer46 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem12 = new DevComponents.DotNetBar.ButtonItem();
            this.timer_VisionMatch = new System.Windows.Forms.Timer(this.components);
            this.timer_GC_Collect = new System.Windows.Forms.Timer(this.components);
            this.timer_FootTouchCheck = new System.Windows.Forms.Timer(this.components);
            this.timer_SoftwareDogCheck = new System.Windows.Forms.Timer(this.components);
            this.timer_CheckFreeTime = new System.Windows.Forms.Timer(this.components);
            this.ribbonControl1.SuspendLayout();
            this.ribbonPanel6.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonPanel3.SuspendLayout();
            this.ribbonPanel9.SuspendLayout();
            this.ribbonPanel7.SuspendLayout();
            this.ribbonPanel5.SuspendLayout();
            this.ribbonPanel4.SuspendLayout();
            this.ribbonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.bar1.SuspendLayout();
            this.SuspendLayout();
            // ribbonControl1
            this.ribbonControl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl1.CanCustomize = false;
            this.ribbonControl1.CaptionVisible = true;
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            this.ribbonControl1.Controls.Add(this.ribbonPanel6);
            this.ribbonControl1.Controls.Add(this.ribbonPanel3);
            this.ribbonControl1.Controls.Add(this.ribbonPanel9);
            this.ribbonControl1.Controls.Add(this.ribbonPanel7);
            this.ribbonControl1.Controls.Add(this.ribbonPanel5);
            this.ribbonControl1.Controls.Add(this.ribbonPanel4);
            this.ribbonControl1.Controls.Add(this.ribbonPanel2);
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonTabItemHome,
            this.ribbonTabItemDesign,
            this.ribbonTabItemTool,
            this.ribbonTabItemAlign,
            this.ribbonTabItemSet,
            this.ribbonTabItemMark,
            this.ribbonTabItemAuthority,
            this.ribbonTabItemHelp,
            this.FrmCadDoc_View,
            this.buttonItem_Language,
            this.labelItem_LoginUser,
            this.buttonItem_LoginUser});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.office2007StartButton1});
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonControl1.SystemText.MaximizeRibbonText = resources.GetString("ribbonControl1.SystemText.MaximizeRibbonText");
            this.ribbonControl1.SystemText.MinimizeRibbonText = resources.GetString("ribbonControl1.SystemText.MinimizeRibbonText");
            this.ribbonControl1.SystemText.QatAddItemText = resources.GetString("ribbonControl1.SystemText.QatAddItemText");
            this.ribbonControl1.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonControl1.SystemText.QatCustomizeMenuLabel");
            this.ribbonControl1.SystemText.QatCustomizeText = resources.GetString("ribbonControl1.SystemText.QatCustomizeText");
            this.ribbonControl1.SystemText.QatDialogAddButton = resources.GetString("ribbonControl1.SystemText.QatDialogAddButton");
            this.ribbonControl1.SystemText.QatDialogCancelButton = resources.GetString("ribbonControl1.SystemText.QatDialogCancelButton");
            this.ribbonControl1.SystemText.QatDialogCaption = resources.GetString("ribbonControl1.SystemText.QatDialogCaption");
            this.ribbonControl1.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonControl1.SystemText.QatDialogCategoriesLabel");
            this.ribbonControl1.SystemText.QatDialogOkButton = resources.GetString("ribbonControl1.SystemText.QatDialogOkButton");
            this.ribbonControl1.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonControl1.SystemText.QatDialogPlacementCheckbox");
            this.ribbonControl1.SystemText.QatDialogRemoveButton = resources.GetString("ribbonControl1.SystemText.QatDialogRemoveButton");
            this.ribbonControl1.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonControl1.SystemText.QatPlaceAboveRibbonText");
            this.ribbonControl1.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonControl1.SystemText.QatPlaceBelowRibbonText");
            this.ribbonControl1.SystemText.QatRemoveItemText = resources.GetString("ribbonControl1.SystemText.QatRemoveItemText");
            this.ribbonControl1.TabGroupHeight = 14;
            // ribbonPanel6
            this.ribbonPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel6.Controls.Add(this.SliceMark);
            this.ribbonPanel6.Controls.Add(this.ribbonBar5);
            this.ribbonPanel6.Controls.Add(this.ribbonBar4);
            this.ribbonPanel6.Controls.Add(this.ribbonBar6);
            resources.ApplyResources(this.ribbonPanel6, "ribbonPanel6");
            this.ribbonPanel6.Name = "ribbonPanel6";
            this.ribbonPanel6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel6.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel6.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // SliceMark
            this.SliceMark.AutoOverflowEnabled = true;
            this.SliceMark.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SliceMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SliceMark.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.SliceMark, "SliceMark");
            this.SliceMark.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_SliceMark,
            this.itemContainer119});
            this.SliceMark.Name = "SliceMark";
            this.SliceMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.SliceMark.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SliceMark.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // buttonItem_SliceMark
            this.buttonItem_SliceMark.Image = global::JalraNex.Properties.Resources.烟草打标;
            this.buttonItem_SliceMark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_SliceMark.Name = "buttonItem_SliceMark";
            this.buttonItem_SliceMark.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_SliceMark, "buttonItem_SliceMark");
            this.buttonItem_SliceMark.Click += new System.EventHandler(this.buttonItem_SliceMark_Click);
            // itemContainer119
            this.itemContainer119.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer119.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer119.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer119.Name = "itemContainer119";
            this.itemContainer119.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_DeepMark});
            // buttonItem_DeepMark
            this.buttonItem_DeepMark.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_DeepMark.Image")));
            this.buttonItem_DeepMark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_DeepMark.Name = "buttonItem_DeepMark";
            resources.ApplyResources(this.buttonItem_DeepMark, "buttonItem_DeepMark");
            this.buttonItem_DeepMark.Click += new System.EventHandler(this.buttonItem_DeepMark_Click);
            // ribbonBar5
            this.ribbonBar5.AutoOverflowEnabled = true;
            this.ribbonBar5.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar5, "ribbonBar5");
            this.ribbonBar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer99,
            this.itemContainer92,
            this.itemContainer95,
            this.itemContainer97,
            this.itemContainer32});
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // itemContainer99
            this.itemContainer99.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer99.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer99.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer99.Name = "itemContainer99";
            this.itemContainer99.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_FlyMarkSet});
            // buttonItem_FlyMarkSet
            this.buttonItem_FlyMarkSet.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_FlyMarkSet.Image")));
            this.buttonItem_FlyMarkSet.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_FlyMarkSet.Name = "buttonItem_FlyMarkSet";
            resources.ApplyResources(this.buttonItem_FlyMarkSet, "buttonItem_FlyMarkSet");
            this.buttonItem_FlyMarkSet.Click += new System.EventHandler(this.buttonItem_FlyMarkSet_Click);
            // itemContainer92
            this.itemContainer92.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer92.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer92.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer92.Name = "itemContainer92";
            this.itemContainer92.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_FlyGeneralMark});
            // buttonItem_FlyGeneralMark
            this.buttonItem_FlyGeneralMark.Image = global::JalraNex.Properties.Resources.飞行打标;
            this.buttonItem_FlyGeneralMark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_FlyGeneralMark.Name = "buttonItem_FlyGeneralMark";
            resources.ApplyResources(this.buttonItem_FlyGeneralMark, "buttonItem_FlyGeneralMark");
            this.buttonItem_FlyGeneralMark.Click += new System.EventHandler(this.buttonItem_FlyGeneralMark_Click);
            // itemContainer95
            this.itemContainer95.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer95.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer95.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer95.Name = "itemContainer95";
            this.itemContainer95.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem16});
            this.itemContainer95.Visible = false;
            // buttonItem16
            this.buttonItem16.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem16.Image")));
            this.buttonItem16.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem16.Name = "buttonItem16";
            resources.ApplyResources(this.buttonItem16, "buttonItem16");
            this.buttonItem16.Visible = false;
            // itemContainer97
            this.itemContainer97.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer97.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer97.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer97.Name = "itemContainer97";
            this.itemContainer97.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem17});
            this.itemContainer97.Visible = false;
            // buttonItem17
            this.buttonItem17.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem17.Image")));
            this.buttonItem17.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem17.Name = "buttonItem17";
            resources.ApplyResources(this.buttonItem17, "buttonItem17");
            this.buttonItem17.Click += new System.EventHandler(this.buttonItem17_Click);
            // itemContainer32
            this.itemContainer32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer32.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer32.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer32.Name = "itemContainer32";
            this.itemContainer32.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_3Dfly});
            // buttonItem_3Dfly
            this.buttonItem_3Dfly.Image = global::JalraNex.Properties.Resources.飞行打标;
            this.buttonItem_3Dfly.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_3Dfly.Name = "buttonItem_3Dfly";
            resources.ApplyResources(this.buttonItem_3Dfly, "buttonItem_3Dfly");
            this.buttonItem_3Dfly.Click += new System.EventHandler(this.buttonItem_3Dfly_Click);
            // ribbonBar4
            this.ribbonBar4.AutoOverflowEnabled = true;
            this.ribbonBar4.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar4, "ribbonBar4");
            this.ribbonBar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer89,
            this.itemContainer90,
            this.itemContainer91});
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // itemContainer89
            this.itemContainer89.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer89.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer89.Name = "itemContainer89";
            this.itemContainer89.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_SingleOutMachineMark});
            this.itemContainer89.Visible = false;
            // buttonItem_SingleOutMachineMark
            this.buttonItem_SingleOutMachineMark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SingleOutMachineMark.Image = global::JalraNex.Properties.Resources.单文档脱机打标2;
            this.buttonItem_SingleOutMachineMark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_SingleOutMachineMark.Name = "buttonItem_SingleOutMachineMark";
            this.buttonItem_SingleOutMachineMark.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_SingleOutMachineMark, "buttonItem_SingleOutMachineMark");
            this.buttonItem_SingleOutMachineMark.Click += new System.EventHandler(this.buttonItem_SingleOutMachineMark_Click);
            // itemContainer90
            this.itemContainer90.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer90.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer90.Name = "itemContainer90";
            this.itemContainer90.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_ManyDocOutMachineMark});
            // buttonItem_ManyDocOutMachineMark
            this.buttonItem_ManyDocOutMachineMark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_ManyDocOutMachineMark.Image = global::JalraNex.Properties.Resources.多文档脱机打标;
            this.buttonItem_ManyDocOutMachineMark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_ManyDocOutMachineMark.Name = "buttonItem_ManyDocOutMachineMark";
            this.buttonItem_ManyDocOutMachineMark.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_ManyDocOutMachineMark, "buttonItem_ManyDocOutMachineMark");
            this.buttonItem_ManyDocOutMachineMark.Click += new System.EventHandler(this.buttonItem_ManyDocOutMachineMark_Click);
            // itemContainer91
            this.itemContainer91.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer91.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer91.Name = "itemContainer91";
            this.itemContainer91.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_ClearOutMachineData});
            // buttonItem_ClearOutMachineData
            this.buttonItem_ClearOutMachineData.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_ClearOutMachineData.Image = global::JalraNex.Properties.Resources.清除脱机数据;
            this.buttonItem_ClearOutMachineData.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_ClearOutMachineData.Name = "buttonItem_ClearOutMachineData";
            this.buttonItem_ClearOutMachineData.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_ClearOutMachineData, "buttonItem_ClearOutMachineData");
            this.buttonItem_ClearOutMachineData.Click += new System.EventHandler(this.buttonItem_ClearOutMachineData_Click);
            // ribbonBar6
            this.ribbonBar6.AutoOverflowEnabled = true;
            this.ribbonBar6.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar6, "ribbonBar6");
            this.ribbonBar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer41,
            this.itemContainer101,
            this.itemContainer33,
            this.itemContainer59,
            this.itemContainer114,
            this.itemContainer64,
            this.itemContainer118,
            this.itemContainer107,
            this.itemContainer116,
            this.itemContainer117});
            this.ribbonBar6.Name = "ribbonBar6";
            this.ribbonBar6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // itemContainer41
            this.itemContainer41.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer41.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer41.MultiLine = true;
            this.itemContainer41.Name = "itemContainer41";
            this.itemContainer41.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.button_Mark});
            // button_Mark
            this.button_Mark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.button_Mark.Image = global::JalraNex.Properties.Resources.打标;
            this.button_Mark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.button_Mark.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.button_Mark, "button_Mark");
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // itemContainer101
            this.itemContainer101.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer101.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer101.Name = "itemContainer101";
            this.itemContainer101.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonMarkPriview});
            // buttonMarkPriview
            this.buttonMarkPriview.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonMarkPriview.Image = global::JalraNex.Properties.Resources.打标预览;
            this.buttonMarkPriview.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonMarkPriview.Name = "buttonMarkPriview";
            resources.ApplyResources(this.buttonMarkPriview, "buttonMarkPriview");
            this.buttonMarkPriview.Click += new System.EventHandler(this.buttonMarkPriview_Click);
            // itemContainer33
            this.itemContainer33.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer33.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer33.Name = "itemContainer33";
            this.itemContainer33.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.button_MarkMoreDoc});
            // button_MarkMoreDoc
            this.button_MarkMoreDoc.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.button_MarkMoreDoc.Image = global::JalraNex.Properties.Resources.多文档打标;
            this.button_MarkMoreDoc.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button_MarkMoreDoc.Name = "button_MarkMoreDoc";
            this.button_MarkMoreDoc.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.button_MarkMoreDoc, "button_MarkMoreDoc");
            this.button_MarkMoreDoc.Click += new System.EventHandler(this.button_MarkMoreDoc_Click);
            // itemContainer59
            this.itemContainer59.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer59.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer59.Name = "itemContainer59";
            this.itemContainer59.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_SignMark});
            // buttonItem_SignMark
            this.buttonItem_SignMark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SignMark.Image = global::JalraNex.Properties.Resources.信号打标;
            this.buttonItem_SignMark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_SignMark.Name = "buttonItem_SignMark";
            this.buttonItem_SignMark.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_SignMark, "buttonItem_SignMark");
            this.buttonItem_SignMark.Click += new System.EventHandler(this.buttonItem_SignMark_Click);
            // itemContainer114
            this.itemContainer114.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer114.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer114.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer114.Name = "itemContainer114";
            this.itemContainer114.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_TcpMark});
            // buttonItem_TcpMark
            this.buttonItem_TcpMark.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_TcpMark.Image")));
            this.buttonItem_TcpMark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_TcpMark.Name = "buttonItem_TcpMark";
            resources.ApplyResources(this.buttonItem_TcpMark, "buttonItem_TcpMark");
            this.buttonItem_TcpMark.Click += new System.EventHandler(this.buttonItem_TcpMark_Click);
            // itemContainer64
            this.itemContainer64.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer64.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer64.Name = "itemContainer64";
            this.itemContainer64.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_MulAxismark});
            // buttonItem_MulAxismark
            this.buttonItem_MulAxismark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_MulAxismark.Image = global::JalraNex.Properties.Resources.快速打标;
            this.buttonItem_MulAxismark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_MulAxismark.Name = "buttonItem_MulAxismark";
            this.buttonItem_MulAxismark.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_MulAxismark, "buttonItem_MulAxismark");
            this.buttonItem_MulAxismark.Click += new System.EventHandler(this.buttonItem_MulAxismark_Click);
            // itemContainer118
            this.itemContainer118.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer118.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer118.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer118.Name = "itemContainer118";
            this.itemContainer118.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_FourAxisFly});
            // buttonItem_FourAxisFly
            this.buttonItem_FourAxisFly.Image = global::JalraNex.Properties.Resources.飞行打标;
            this.buttonItem_FourAxisFly.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_FourAxisFly.Name = "buttonItem_FourAxisFly";
            resources.ApplyResources(this.buttonItem_FourAxisFly, "buttonItem_FourAxisFly");
            this.buttonItem_FourAxisFly.Click += new System.EventHandler(this.buttonItem_FourAxisFly_Click);
            // itemContainer107
            this.itemContainer107.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer107.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer107.Name = "itemContainer107";
            this.itemContainer107.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_MultiIpMultiDoc});
            // buttonItem_MultiIpMultiDoc
            this.buttonItem_MultiIpMultiDoc.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_MultiIpMultiDoc.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_MultiIpMultiDoc.Image")));
            this.buttonItem_MultiIpMultiDoc.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
