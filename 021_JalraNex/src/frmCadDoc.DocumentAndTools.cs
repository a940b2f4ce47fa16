/*
 * Runs the document window of a laser-marking CAD editor: the constructor builds a drawing core, a
 * 2D canvas control and a 3D view over that core, and myInit then fills the device and layer trees
 * and subscribes this form to the canvas's events. Saving goes through GetObjectData, which writes
 * the core, root mark parameters and document settings under fixed keys. Opening uses the private
 * serialization constructor, which restores only data, and then Get_Save_Value, which copies that
 * data into a fully built window, reattaches every shape to this canvas and rebuilds the layer
 * tree. Most other public methods forward a drawing or editing command to the canvas and then
 * repaint it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Collections.Generic;
using DevComponents.AdvTree;
using Lorderia.Framework.Shapes;
using HM_PropertyGridView;
using DrataTix;
using System.Runtime.Serialization;
using System.Text;

using LORDERIA.ObjectLibrary;
using HM_BLL_Action;
using FenneLin;
using EvdeVio.Object.Dialog;
using PropertyGrid = HM_PropertyGridView.PropertyGrid;

namespace JalraNex
{
    public partial class frmCadDoc : DevComponents.DotNetBar.Office2007Form
           , ISerializable
    {
        /// <summary>
        /// Returns false when the current selection reaches outside a square drawing area centred
        /// on the origin, and true otherwise. The half-width of that square comes from a device
        /// register when its halved value is above 63, and from
        /// GlobalManager.HM_GlobalData.m_fDrawBoxArea otherwise. For example, a register value of
        /// 200 gives a half-width of 100, so a selection whose left bound is -120 returns false.
        /// </summary>
        public Boolean MarkSelectInValidArea()
        {
            this.m_HansZoomCtrl.ReFresh_ZoomViewBound();

            double lfBottomBound = m_HansZoomCtrl.GetSelectionManager().GetBottomBound();
            double lfLeftBound = m_HansZoomCtrl.GetSelectionManager().GetLeftBound();
            double lfRightBound = m_HansZoomCtrl.GetSelectionManager().GetRightBound();
            double lfTopBound = m_HansZoomCtrl.GetSelectionManager().GetTopBound();

            uint valueDrawArea = 0;
            // Reads register index 1 into valueDrawArea, which is then halved to give the
            // half-width. If the read leaves it at 0, the half-width is 0, which falls to the
            // global-area branch below.
            m_clsDeviceManager.HM_RegRead_AsUInt(534841112u, 1, ref valueDrawArea);
            valueDrawArea = valueDrawArea / 2;


            // Halved values of 63 or less use the global box size instead. A register value of 127
            // gives 63 and takes the else branch, while 128 gives 64 and is used directly.
            if (valueDrawArea > 63)
            {
                // The cast to long comes before the negation because negating a uint with 0 -
                // value would wrap round to a large positive number instead of giving -value.
                if (((0 - (long)valueDrawArea) > lfBottomBound)
                    || (lfLeftBound < (0 - (long)valueDrawArea))
                    || (lfRightBound > valueDrawArea)
                    || (lfTopBound > valueDrawArea))
                {
                    return false;
                }
            }
            else
            {
                // Same four tests as above: bottom and left must not be below minus the
                // half-width, and right and top must not be above it.
                if (((0 - GlobalManager.HM_GlobalData.m_fDrawBoxArea) > lfBottomBound) 
                    || (lfLeftBound < (0 - GlobalManager.HM_GlobalData.m_fDrawBoxArea)) 
                    || (lfRightBound > GlobalManager.HM_GlobalData.m_fDrawBoxArea)
                    || (lfTopBound > GlobalManager.HM_GlobalData.m_fDrawBoxArea))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Backed by Save_Statue and stored under the key "Save_Statue" when the document is
        /// serialized.
        /// </summary>
        public bool Is_Save
        {
            get { return this.Save_Statue; }
            set { this.Save_Statue = value; }
        }

        /// <summary>
        /// Backed by mfile_load, which starts as null, and stored under the key "FileLoad".
        /// </summary>
        public string File_Load
        {
            get { return this.mfile_load; }
            set { this.mfile_load = value; }
        }

        /// <summary>
        /// Backed by m_Doc_Name, which defaults to "doc". It is stored under "Doc_Name", and
        /// Get_Save_Value also uses it as the window title.
        /// </summary>
        public string Doc_Name
        {
            get { return m_Doc_Name; }
            set { m_Doc_Name = value; }
        }

        /// <summary>
        /// The document-level mark parameters. They are serialized under "rootParameter", and
        /// Get_Save_Value copies them from the loaded document.
        /// </summary>
        public GlobalManager.DefaultMarkParemeterStruct m_rootParameterStruct = new GlobalManager.DefaultMarkParemeterStruct();
        public GlobalManager.DefaultMarkParemeterStruct m_CurrentMarkParameterStruct = new GlobalManager.DefaultMarkParemeterStruct();

        private bool m_LaserEnable = true;
        private bool m_laserPointer = false;
        private int m_nTotalDelay = 0;

        /// <summary>
        /// Set from the constructor argument in myInit. MarkSelectInValidArea reads a register
        /// through it, so it is null until myInit has run.
        /// </summary>
        private HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
        private List<GlobalManager.DeviceInfo> m_lstDeviceInfo = null;

        private Node m_currentSelectDeviceNode = null;

        /// <summary>
        /// Root nodes of the device and layer trees. myInit gives them the DataKeys "DeviceRoot"
        /// and "ObjectRoot", which FindNodeByDataKey("ObjectRoot") relies on when layer nodes are
        /// added.
        /// </summary>
        private Node m_nodeDeviceRoot = new Node();
        private Node m_nodeEntityRoot = new Node();
        private List<PropertyGrid> mLorderia_PropertyGridList = new List<PropertyGrid>();
        PropertyGrid mCurrect_Grid = null;
        int nTabIndex = 0;
        bool bSort = false;
        //校正
        bool bUdmOver = false;
        int nUDMIndex = 0;
        /// <summary>
        /// The 2D canvas control, built around m_core in the constructor. Nearly every tool method
        /// below delegates to it.
        /// </summary>
        public UserControl_ZoomView m_HansZoomCtrl = null;
        public HmCadCore m_core;
        frmMain fathter_win;
        bool m_bAdvTreeCheckFlag = false;
        System.Drawing.Point Position = new System.Drawing.Point(0, 0);
        Node m_node = null;
        Node node = null;
        Node LayerNode = null;

        /// <summary>
        /// Builds a working window for a new document. Any exception is shown in a message box and
        /// swallowed, so the form can come back only partly built.
        /// </summary>
        public frmCadDoc(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            try
            {
                InitializeComponent();

                // The vision template bar is shown only when the vision module is authorised.
                if (GlobalManager.VisionModuleData.bAuthorty_Vision)
                {
                    bar_VisionTemplateList.Visible = true;
                }
                else
                {
                    bar_VisionTemplateList.Visible = false; 
                }

                // The order matters: m_core must exist before the canvas and add3DModel receive it
                // by reference, and myInit uses both the core and the canvas.
                m_core = new HmCadCore();
                m_HansZoomCtrl = new DrataTix.UserControl_ZoomView(ref m_core);
                this.panelDockContainer_EditView.Controls.Add(m_HansZoomCtrl);
                m_HansZoomCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

                add3DModel();
                this.bar_DrawMain.SelectedDockTab = 0;
                myInit(ref _clsDeviceManager);

            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("New frmCadDoc Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Prepares a new document. It initialises the parameter panels and layers, creates the two
        /// tree roots, adds one tree node for the current layer and for layers 1 and 2, selects the
        /// first of these, subscribes to the canvas events and loads the device status icons.
        /// </summary>
        private void myInit(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            // The mark-parameter panel shows the fields of the system's laser.
            markParameter1.Init_MarkParameter_Control(GlobalManager.HM_GlobalData._SystemParam.m_laserSet.m_laser);
            initRootParameter();
            SetLayerParameter();
            m_clsDeviceManager = _clsDeviceManager;
            this.m_core._InitLayers();
            //初始化设备树形菜单
            this.advTree_DeviceList.Nodes.Clear();
            this.m_nodeDeviceRoot.TagString = "DeviceRoot";
            this.m_nodeDeviceRoot.DataKey = "DeviceRoot";
            this.m_nodeDeviceRoot.Text = EvdeVioResource._57;
            this.advTree_DeviceList.Nodes.Add(m_nodeDeviceRoot);
            this.advTree_DeviceList.ExpandAll();
            //初始化实体树形菜单
            this.advTree_ObjectList.Nodes.Clear();
            this.m_nodeEntityRoot.TagString = "ObjectRoot";
            this.m_nodeEntityRoot.DataKey = "ObjectRoot";
            this.m_nodeEntityRoot.Text = EvdeVioResource._47;
            this.advTree_ObjectList.Nodes.Add(m_nodeEntityRoot);
            //填充图层树形菜单,增加一个默认图层
            if (this.m_nodeEntityRoot != null)
            {
                // The layer root is emptied first, so the nodes added here get the indexes 0, 1
                // and 2, and those indexes are recorded in each layer's
                // m_layerIndexWithinObjectList.
                m_nodeEntityRoot.Nodes.Clear();

                Node node = new Node();
                // Appends layerCreateIndex to the name. The field starts at 1, so the current
                // layer gets the suffix 1 and layers 1 and 2 get 2 and 3, leaving the counter at
                // 4.
                m_core.GetCurrentLayer().LayerName = m_core.GetCurrentLayer().LayerName + layerCreateIndex.ToString();
                node.Text = m_core.GetCurrentLayer().LayerName;
                node.DataKey = m_core.GetCurrentLayer().LayerID.ToString();
                node.TagString = m_core.GetCurrentLayer().ObjectType.ToString();
                node.CheckBoxVisible = true;
                node.Checked = true;
                m_nodeEntityRoot.Nodes.Add(node);
                // The node is selected only so that SelectedNode.Index can be read back as its
                // position under the root.
                advTree_ObjectList.SelectedNode = node;
                m_core.GetCurrentLayer().m_layerIndexWithinObjectList = advTree_ObjectList.SelectedNode.Index;
                node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
                ChangeDisplayNodeColor(node, m_core.GetCurrentLayer().ColorRGB);

                layerCreateIndex++;
                m_core.GetCurrentLayer().MarkParameters.m_bUseParentSetting = false;

                // Reads Get_Layers()[1] and [2] directly, so _InitLayers must have created at
                // least three layers.
                for (int iLayerIndex = 1;
                    iLayerIndex <= 2;
                    iLayerIndex++)
                {
                    Node layerNode = new Node();
                    m_core.Get_Layers()[iLayerIndex].LayerName = m_core.Get_Layers()[iLayerIndex].LayerName + layerCreateIndex.ToString();
                    layerNode.Text = m_core.Get_Layers()[iLayerIndex].LayerName;
                    layerNode.DataKey = m_core.Get_Layers()[iLayerIndex].LayerID.ToString();
                    layerNode.TagString = m_core.Get_Layers()[iLayerIndex].ObjectType.ToString();
                    layerCreateIndex++;

                    // If the "ObjectRoot" node is not found, the node is not added to the tree,
                    // but its mouse-up handler, colour and parameter flag are still set.
                    Node parentNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
                    if (parentNode != null)
                    {
                        layerNode.CheckBoxVisible = true;
                        layerNode.Checked = true;
                        parentNode.Nodes.Add(layerNode);
                        advTree_ObjectList.SelectedNode = layerNode;
                        m_core.Get_Layers()[iLayerIndex].m_layerIndexWithinObjectList = advTree_ObjectList.SelectedNode.Index;
                    }
                    layerNode.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
                    ChangeDisplayNodeColor(layerNode, m_core.Get_Layers()[iLayerIndex].ColorRGB);
                    m_core.Get_Layers()[iLayerIndex].MarkParameters.m_bUseParentSetting = false;
                }
                // Passes the first layer node (the local node, which hides the field of the same
                // name) with null event data, so the document opens with that layer selected.
                _ProcessShapeMouseDown(node, null);
            }

            this.advTree_ObjectList.ExpandAll();
            //添加事件
            m_HansZoomCtrl.objectSelected += new ObjectSelected(this.OnObjectSelected);
            m_HansZoomCtrl.m_ObjectAction += new ObjectAction(this.OnProcessObjectAction);
            m_HansZoomCtrl.m_LayerObjectAction += new LayerObjectAction(this.OnProcessLayerObjectAction);
            m_HansZoomCtrl.m_LayerPropertyChanged += new LayerPropertyChanged(this.OnProcessLayerPropertyChangedAction);
            m_HansZoomCtrl.m_LayerSetAction += new LayerSetAction(OnProcessLayerSetAction);
            m_HansZoomCtrl.m_CapturePic += new CapturePicture(this._CapturePictureAtcion);
            m_HansZoomCtrl.m_DisPlayPos += new DisPlay_MousePos(this._DisplayPositionAtcion);
            m_HansZoomCtrl.m_FrmMainDisplayStatue += new ChangeFrmMainDisplayStatue(this.FrmMainDisplayStaure);
            m_HansZoomCtrl.m_ChangeRedoUndoDisplayState += new ChangeRedoUndoDisplayState(this.ProcessRedoUndoDisplayState);
            m_HansZoomCtrl.m_SelectNodeStatue += new SelectNode(this.SelectNodeStatue);
            m_HansZoomCtrl.m_CollectTimerEnable += new TimerCollectEnable(this.CollectTimerSet);
            m_HansZoomCtrl.m_AddVisionTemplateManager += new AddVisionTemplateManager(this._AddVisionTemplateManager);

            // The icons are added in this order, so their image indexes are 0 for suc, 1 for wait
            // and 2 for disconnect. Image.FromFile throws if a file is missing, and the
            // constructor's catch then reports the error.
            System.Windows.Forms.ImageList imageListDevice = new System.Windows.Forms.ImageList();
            string _tempProductPath = AppDomain.CurrentDomain.BaseDirectory;
            string strsucPath = _tempProductPath + "icon/suc.bmp";
            string strwaitPath = _tempProductPath + "icon/wait.bmp";
            string strdisconnectPath = _tempProductPath + "icon/disconnect.bmp";
            imageListDevice.Images.Add(System.Drawing.Image.FromFile(strsucPath));
            imageListDevice.Images.Add(System.Drawing.Image.FromFile(strwaitPath));
            imageListDevice.Images.Add(System.Drawing.Image.FromFile(strdisconnectPath));
            advTree_DeviceList.ImageList = imageListDevice;
        }

        /// <summary>
        /// Creates a new UserControl3D over m_core and docks it to fill the 3D panel. Each call
        /// adds one more control to that panel.
        /// </summary>
        private void add3DModel()
        {
            from3D = new UserControl3D(ref m_core);
            this.panelDockContainer_3D.Controls.Add(from3D);
            from3D.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// Moves the contents of a document produced by the serialization constructor, which has no
        /// controls, into this fully constructed window. It takes the core's document and current
        /// layer, names, save flag and root parameters, and the 3D data from doc. It then gives
        /// each shape this canvas as its view, rebuilds the layer tree and reapplies the layer
        /// parameters.
        /// </summary>
        public void Get_Save_Value(ref frmCadDoc doc)
        {
            m_core.m_doc = doc.m_core.m_doc;
            m_core.m_CurrentLayer = doc.m_core.m_CurrentLayer;
            this.Text = doc.Doc_Name;
            this.Doc_Name = doc.Doc_Name;
            this.File_Load = doc.File_Load;
            this.Is_Save = doc.Is_Save;
            m_rootParameterStruct = doc.m_rootParameterStruct;
            // Laser types are normalised on the root parameters and on every layer's parameters.
            processOldLaserVision(m_rootParameterStruct);
            UserControl_ZoomView tmpZoomView = this.m_HansZoomCtrl;
            this.from3D.GetDeserializationData(doc.from3D);
            List<LorderiaLayer> layers = this.m_core.m_doc.GetObjectList(EN_ListType.LAYER);
            IList<LorderiaShape> lstShape;
            I_HM_EntityCommon commonShape;
            // The shapes come from a deserialized document and are bound to this window's canvas
            // here, before addOpenNodes lists them.
            foreach (LorderiaLayer layer in layers)
            {                
                processOldLaserVision(layer.MarkParameters);
                lstShape = layer.ShapeList;
                foreach (LorderiaShape shape in lstShape)
                {
                    commonShape = (I_HM_EntityCommon)shape;
                    commonShape.SetView(ref tmpZoomView);
                }
            }            
            addOpenNodes();
            // A shape's mark parameters are not saved: as in a new document, each shape takes its
            // layer's (repeat count included), and the layers keep theirs.
            SetLayerParameter();
        }

        /// <summary>
        /// Applies only when the stored type is IPG. The upper-cased laser name is then tested for
        /// IPG, CO2, JPT, MP and SPI in that order, and the first match sets m_laserType on the
        /// value passed in. A name such as "JPT MOPA" therefore becomes JPT. With no match, the
        /// type stays IPG.
        /// </summary>
        private void processOldLaserVision(GlobalManager.DefaultMarkParemeterStruct currentLaser)
        {
            String LaserType = currentLaser.m_laserName;
            String conversionFactor = LaserType.ToUpper();
            if (currentLaser.m_laserType == GlobalManager.LaserType.IPG)
            {
                if (conversionFactor.Contains("IPG"))
                {
                    currentLaser.m_laserType = GlobalManager.LaserType.IPG;
                }
                else if (conversionFactor.Contains("CO2"))
                {
                    currentLaser.m_laserType = GlobalManager.LaserType.CO2;
                }
                else if (conversionFactor.Contains("JPT"))
                {
                    currentLaser.m_laserType = GlobalManager.LaserType.JPT;
                }
                else if (conversionFactor.Contains("MP"))
                {
                    currentLaser.m_laserType = GlobalManager.LaserType.MOPA;
                }
                else if (conversionFactor.Contains("SPI"))
                {
                    currentLaser.m_laserType = GlobalManager.LaserType.SPI;
                }
            }
        }

        /// <summary>
        /// Rebuilds the layer tree from the core's current layers, giving each one a checked node
        /// in the same way as myInit but without changing its name. It then passes every shape of
        /// every layer, in layer order, to _addEntityList as one list. It does nothing if the
        /// "ObjectRoot" node is missing.
        /// </summary>
        private void addOpenNodes()
        {
            Node parentNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
            if (parentNode != null)
            {
                parentNode.Nodes.Clear();
                // Restarted at 0 and incremented once per layer, so afterwards it equals the
                // number of layers.
                layerCreateIndex = 0;
                for (int nIndex = 0; nIndex < m_core.Get_Layers().Count; nIndex++)
                {
                    Node node = new Node();
                    m_core.Get_Layers()[nIndex].LayerName = m_core.Get_Layers()[nIndex].LayerName;
                    node.Text = m_core.Get_Layers()[nIndex].LayerName;
                    node.DataKey = m_core.Get_Layers()[nIndex].LayerID.ToString();
                    node.TagString = m_core.Get_Layers()[nIndex].ObjectType.ToString();
                    node.CheckBoxVisible = true;
                    node.Checked = true;
                    parentNode.Nodes.Add(node);
                    advTree_ObjectList.SelectedNode = node;
                    m_core.Get_Layers()[nIndex].m_layerIndexWithinObjectList = advTree_ObjectList.SelectedNode.Index;
                    node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
                    ChangeDisplayNodeColor(node, m_core.Get_Layers()[nIndex].ColorRGB);
                    m_core.Get_Layers()[nIndex].MarkParameters.m_bUseParentSetting = false;
                    layerCreateIndex++;
                }

                List<LorderiaLayer> layers = this.m_core.m_doc.GetObjectList(EN_ListType.LAYER);
                List<LorderiaShape> lstUpdate = new List<LorderiaShape>();
                IList<LorderiaShape> lstShape;
                foreach (LorderiaLayer layer in layers)
                {
                    lstShape = layer.ShapeList;
                    foreach (LorderiaShape shape in lstShape)
                    {
                        lstUpdate.Add(shape);
                    }
                }
                _addEntityList(lstUpdate);
                this.advTree_ObjectList.ExpandAll();
            }
        }

        /// <summary>
        /// Called during deserialization. It does not run InitializeComponent or myInit, so it
        /// restores only data: m_HansZoomCtrl and the controls stay unset until Get_Save_Value
        /// copies this object into a working window. The keys must match those written by
        /// GetObjectData, and m_core must be read before its layers are walked.
        /// </summary>
        private frmCadDoc(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // 通过参数集合获取数据
                this.m_rootParameterStruct = (GlobalManager.DefaultMarkParemeterStruct)info.GetValue("rootParameter", typeof(GlobalManager.DefaultMarkParemeterStruct));
                this.m_core = (HmCadCore)info.GetValue("HmCadCore", typeof(HmCadCore));
                this.Doc_Name = info.GetString("Doc_Name");
                this.File_Load = info.GetString("FileLoad");
                this.Is_Save = info.GetBoolean("Save_Statue");
                this.m_bAdvTreeCheckFlag = info.GetBoolean("TreeCheckFlag");
                // Stored by GetObjectData as the software value at save time; it is read back as a
                // double and narrowed to float.
                this.fVision = (float)info.GetDouble("vision");
                this.from3D = (UserControl3D)info.GetValue("from3D", typeof(UserControl3D));
                
                // Gives the 3D view one copied shape list per layer, in layer order, before its
                // slice data is initialised.
                List<List<LorderiaShape>> shapelist = new List<List<LorderiaShape>>();
                List<LorderiaLayer> layers = this.m_core.m_doc.GetObjectList(EN_ListType.LAYER);
                IList<LorderiaShape> lstShape;
                List<LorderiaShape> tmpList;
                foreach (LorderiaLayer layer in layers)
                {
                    lstShape = layer.ShapeList;
                    tmpList = new List<LorderiaShape>();
                    foreach (LorderiaShape shape in lstShape)
                    {
                        tmpList.Add(shape);
                    }
                    shapelist.Add(tmpList);
                }
                this.from3D.ShapeList2D = shapelist;
                this.from3D.InitSliceData();
            }
            catch (Exception ex)
            {
                // Unlike saving, a load error is only shown and not rethrown, so the document
                // comes back with whatever fields were read before the failure.
                MessageBox.Show("document open error " + ex.Message);
            }
        }
        
        /// <summary>
        /// Serializes the current state
        /// of the document.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            // Any exception is shown and then rethrown, so the caller sees that the save
            // failed.
            try
            {
                // Each key here must match what the serialization constructor reads back.
                info.AddValue("rootParameter", this.m_rootParameterStruct);
                info.AddValue("HmCadCore", this.m_core);
                info.AddValue("Doc_Name", this.Doc_Name);
                info.AddValue("FileLoad", this.File_Load);
                info.AddValue("Save_Statue", this.Is_Save);
                info.AddValue("TreeCheckFlag", this.m_bAdvTreeCheckFlag);
                // Writes the running software's GlobalManager.HM_GlobalData.fSoftwareVision rather
                // than the fVision read from the file, so a re-saved document carries the current
                // value.
                info.AddValue("vision", GlobalManager.HM_GlobalData.fSoftwareVision);
                info.AddValue("from3D", this.from3D);
            }
            catch (Exception ex)
            {
                MessageBox.Show("document save error " + ex.Message);
                throw;
            }
        }

        //重做
        public void ReDo()
        {
            // Redo and undo are carried out by the canvas; this form only triggers a repaint
            // afterwards.
            m_HansZoomCtrl.ReDo();
            this.m_HansZoomCtrl.Refresh();
        }
        //撤销
        public void UnDo()
        {
            m_HansZoomCtrl.UnDo();
            this.m_HansZoomCtrl.Refresh();
        }
        //blank fill
        public void DoHatch(int nHatchType)
        {
            m_HansZoomCtrl.DoHatch(nHatchType);
        }
        //像素能量分布
        public void PixelEnergyProfileEditor(HM_CSComm.clsDeviceManager m_clsDeviceManager)
        {
            m_HansZoomCtrl.PixelEnergyProfileEditor(m_clsDeviceManager);
        }
        //zoom in/out
        public void ZoomIn()
        {
            // A fixed step of 10 is used; ZoomOut uses -10. The overloads below take a custom
            // step.
            int iZoomDelta = 10;
            
            m_HansZoomCtrl._ZoomInOut(iZoomDelta);
            // Zooming, the grid type and the canvas reset are the only calls here that run
            // UnlockCurrectImage before Refresh.
            m_HansZoomCtrl.UnlockCurrectImage();
            this.m_HansZoomCtrl.Refresh();
        }

        public void ZoomOut()
        {
            int iZoomDelta = -10;
            m_HansZoomCtrl._ZoomInOut(iZoomDelta);
            m_HansZoomCtrl.UnlockCurrectImage();
            this.m_HansZoomCtrl.Refresh();
        }

        public void ZoomIn(int _nZelta)
        {
            // Only the size of the argument counts: ZoomIn(-5) zooms in by 5, and ZoomOut(5) or
            // ZoomOut(-5) both pass -5.
            int iZoomDelta = Math.Abs(_nZelta);

            m_HansZoomCtrl._ZoomInOut(iZoomDelta);
            m_HansZoomCtrl.UnlockCurrectImage();
            this.m_HansZoomCtrl.Refresh();
        }

        public void ZoomOut(int _nZelta)
        {
            int iZoomDelta = -Math.Abs(_nZelta);

            m_HansZoomCtrl._ZoomInOut(iZoomDelta);
            m_HansZoomCtrl.UnlockCurrectImage();
            this.m_HansZoomCtrl.Refresh();
        }

        //选择
        public void SetTool_Select()
        {
            m_HansZoomCtrl.SetTool_Select();
        }

        //贴贴图
        public void SetTool_Paste()
        {
            m_HansZoomCtrl.SetTool_Paste();
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Cut()
        {
            m_HansZoomCtrl.SetTool_Cut();
            this.m_HansZoomCtrl.Refresh();
        }

        /// <summary>
        /// Besides deleting, it empties the entity combo box, its text and the controls in
        /// panelEx1.
        /// </summary>
        public void SetTool_Del()
        {
            m_HansZoomCtrl.SetTool_Del();
            comboBoxEx_EntityList.Items.Clear();
            comboBoxEx_EntityList.Text = "";
            panelEx1.Controls.Clear();
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Copy()
        {
            m_HansZoomCtrl.SetTool_Copy();
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_CopyAgain(float locationX, float locationY, Boolean IsAbs)
        {
            m_HansZoomCtrl.SetTool_CopyAgain(locationX, locationY, IsAbs);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Align(ENUM_HM_EntityAlignmentType eAlignmentType)
        {
            m_HansZoomCtrl.SetTool_Align(eAlignmentType);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_ReLayout(ENUM_HM_EntityReLayoutType eAlignmentType)
        {
            m_HansZoomCtrl.SetTool_ReLayout(eAlignmentType);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_ReSize(ENUM_HM_EntityReSizeType eAlignmentType)
        {
            m_HansZoomCtrl.SetTool_ReSize(eAlignmentType);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Flip(ENUM_HM_EntityFlipType eFlipType)
        {
            m_HansZoomCtrl.SetTool_Flip(eFlipType);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Mirror(ENUM_HM_EntityMirrorType eMirrorType)
        {
            m_HansZoomCtrl.SetTool_Mirror(eMirrorType);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_SelectAll(Int32 eType)
        {
            m_HansZoomCtrl.SetTool_SelectAll(eType);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetCanvasGridType(ENUM_CanvasGridType eCanvasGridType)
        {
            m_HansZoomCtrl.SetCanvasGridType(eCanvasGridType);
            m_HansZoomCtrl.UnlockCurrectImage();
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_AreaZoom()
        {
            m_HansZoomCtrl.SetTool_AreaZoom();
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_ResetCanvas()
        {
            m_HansZoomCtrl.SetTool_ResetCanvas();
            m_HansZoomCtrl.UnlockCurrectImage();
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Point()
        {
            // The insertion tools pass the shape type to SetTool_InsertEntity. Regular polygons,
            // text and grids use their own canvas calls instead.
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.Dot);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Line()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.Line);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Circle()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.CIRCLE);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_ClockwiseArc2D()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.ARC);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Anti_clockwiseArc2D()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.TalsaRa_clockwiseArc2D);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Ellipse()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.ELLIPSE);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_RegularPolyGon2D()
        {
            m_HansZoomCtrl.InsertRegularPolygon();
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Rectangle2D()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.TalsaRa_Rectangle2D);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_PolyGon2D()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.TalsaRa_PolyGon2D);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_POLYLINE()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.Polyline);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_BCurve()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.BCurvePath);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_BezierCurve()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.BezierPath);
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Text2D()
        {
            m_HansZoomCtrl._ProcessGenerateText();
            this.m_HansZoomCtrl.Refresh();
        }

        /// <summary>
        /// Vector shapes, bitmaps, barcodes, spirals, timers, IO entities, array dialogs, hatching
        /// and the energy profile editor do not call Refresh here.
        /// </summary>
        public void SetTool_VectorShape()
        {
            m_HansZoomCtrl.SetTool_Logo();
        }

        public void SetTool_BitMap()
        {
            // No image is inserted when getFilePath returns an empty path.
            if (m_HansZoomCtrl.getFilePath() == "")
            {
                return;
            }
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.Image);
        }

        public void SetTool_BarCode()
        {
            m_HansZoomCtrl.ShowBarcodeUI();
        }

        public void SetTool_Grid()
        {
            m_HansZoomCtrl.InsertGrid();
            this.m_HansZoomCtrl.Refresh();
        }

        public void SetTool_Spiral()
        {
            DrataTix.DrawSprialForm frm = new DrawSprialForm();
            frm.StartPosition = FormStartPosition.CenterParent;
            // The dialog is modal, and its static IsDrawFlag is read after it closes; a spiral is
            // inserted only when the flag is true.
            frm.ShowDialog();
            if (DrawSprialForm.IsDrawFlag == false)
            {
                return;
            }
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.Spiral);
        }

        public void SetTool_Timer()
        {
            m_HansZoomCtrl.SetTool_Timer();
        }

        public void SetTool_IO_Output()
        {
            m_HansZoomCtrl.SetTool_IO_Output();
        }

        public void SetTool_IO_Input()
        {
            m_HansZoomCtrl.SetTool_IO_Input();
        }

        /// <summary>
        /// Rectangular and polar arrays receive their parameters as structs from the caller and are
        /// built by the canvas.
        /// </summary>
        public void Draw_Rectangular_Array_Shape(_stRectArrayData RectArrayData)
        {
            m_HansZoomCtrl.DoRectArrshape(RectArrayData);
            this.m_HansZoomCtrl.Refresh();
        }

        public void Draw_Poly_Array_Shape(_stPolarArrayData PolarArrayData)
        {
            m_HansZoomCtrl.DoPolyArrayShape(PolarArrayData);
            this.m_HansZoomCtrl.Refresh();
        }

        public void ShapeArray(int type)
        {
            m_HansZoomCtrl.ShapeArray(type);
        }

        private void bar_DrawMain_TabIndexChanged(object sender, EventArgs e)
        {
            // Each tab index change calls add3DModel, which adds a new 3D control, and writes a
            // trace line to the console.
            add3DModel();
            Console.WriteLine("bar_DrawMain_TabIndexChanged");
        }

        private void bar_DrawMain_ItemClick(object sender, EventArgs e)
        {
            Console.WriteLine("bar_DrawMain_ItemClick");
        }

        private void dockContainerItem_CodeView_GotFocus(object sender, EventArgs e)
        {
            Console.WriteLine("dockContainerItem_CodeView_GotFocus");
        }

        private void buttonX_RefreshCodeView_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Edits made in the property grid take effect on screen only through this repaint.
        /// </summary>
        private void advPropertyGrid1_PropertyValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.m_HansZoomCtrl.Refresh();
        }

        /// <summary>
        /// These key-state flags are not read or written anywhere in this part of the class.
        /// </summary>
        Boolean m_bHoldSelectNode = false;
        bool m_bSpaceKeyDown = false;
        //多选
        Boolean m_ShiftKeyPress = false;
        //新增图层属性赋值，持续加1
        int layerCreateIndex = 1;

        bool m_userChange = true;
        string m_Doc_Name = "doc";
        string mfile_load = null;
        bool Save_Statue = false;
        /// <summary>
        /// Set from the "vision" value when a document is deserialized; otherwise it stays 1.0.
        /// </summary>
        float fVision = 1.0f;

    }
}
