/*
 * Part of the document form that runs the control board list, passes status events on to the
 * parent window, and builds a property grid for the selected shape. setDeviceListInfo stores the
 * board list, FillDeviceTree turns it into child nodes under m_nodeDeviceRoot, and
 * OnMsg_RefreshTreeNode later updates, removes or adds one node per board IP. A mouse-down on a
 * board node records it in m_currentSelectDeviceNode, which the connect and disconnect menu items
 * read before calling m_clsDeviceManager. A rename writes the new name back into m_lstDeviceInfo
 * and raises updateDeviceListHandler. For properties, DisplayCurrectProperty disposes the old grid
 * in panelEx1 and Create_Gird builds a new grid matched to the shape's property type string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using DrataTix;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using CalvaLio;
using GlobalManager;
using HM_CSComm;
using HM_PropertyGridView;
using HM_PropertyGridView.HM_PropertyGrid;
using System.Runtime.Serialization ;
using PropertyGrid = HM_PropertyGridView.PropertyGrid;

namespace JalraNex
{
    public partial class frmCadDoc : Office2007Form, ISerializable
    {

        /// <summary>
        /// Custom accessors forward subscriptions to the updateDeviceListHandler delegate field,
        /// which _ProcessRename invokes directly with the full device list after a rename.
        /// </summary>
        public event updateDeviceList m_updateDeviceListEvent
        {
            add { updateDeviceListHandler += value; }
            remove { updateDeviceListHandler -= value; }
        }
        public void _AddVisionTemplateManager(Node aNode)
        {
            node_VisionTemplateManager.Nodes.Add(aNode);
        }
        /// <summary>
        /// Starts the vision match timer with an argument of 10 before the capture call, so the
        /// timer is already running when CapturePic is invoked.
        /// </summary>
        public void _CapturePictureAtcion(object sender, CaptureEventArgs e)
        {

            fathter_win.StartTimer_VisionMatch(10);
            fathter_win.CapturePic();

        }

        public void _DisplayPositionAtcion(object sender, PositionEventArgs e)
        {
            fathter_win.DisPlay_MousePos(e.pos);
        }



        public void FrmMainDisplayStaure(object sender, FrmMainDisplayStatueEventArgs e)
        {
            fathter_win.HatchButtonDisPlay(e.HatchStatue);
        }

        public void ProcessRedoUndoDisplayState(object sender, RedoUndoDisplayStateEventArgs e)
        {
            fathter_win.RedoUndoButtonDisplay(e.m_bRedoState, e.m_bUndoState);
        }

        /// <summary>
        /// Handles a select-node event by keeping the object tree's selection off its root node. If
        /// the selected node is tagged "ObjectRoot", selection moves to its first child, and that
        /// child's DataKey becomes the current layer.
        /// </summary>
        public void SelectNodeStatue(object sender, SelectNodeEventArgs e)
        {
            if (null != advTree_ObjectList.SelectedNode)
            {
                if (advTree_ObjectList.SelectedNode.TagString.Equals("ObjectRoot"))
                {
                    // Nodes[0] needs the root to have at least one child; the reassigned
                    // SelectedNode is what the next line reads its DataKey from.
                    advTree_ObjectList.SelectedNode = advTree_ObjectList.SelectedNode.Nodes[0];
                    m_core.SetCurrentLayer(Convert.ToUInt32(advTree_ObjectList.SelectedNode.DataKey));
                }
            }
        }

        /// <summary>
        /// The event flag switches the parent window's resource collection timer: true starts it,
        /// false stops it.
        /// </summary>
        public void CollectTimerSet(object sender, EnableEventArgs e)
        {
            if (e.m_bEnable)
            {
                fathter_win.StartTimerCollectResource();
            }
            else
            {
                fathter_win.StopTimerCollectResource();
            }
        }

        #region 控制板管理
        //控制板管理
        public AdvTree GetDeviceListAdvTree()
        {
            return advTree_DeviceList;
        }

        /// <summary>
        /// The list is stored by reference, so later removals and reorderings in
        /// OnMsg_RefreshTreeNode and _ProcessRename act on the caller's list object too.
        /// </summary>
        public void setDeviceListInfo(List<DeviceInfo> _lstDeviceInfo)
        {
            m_lstDeviceInfo = _lstDeviceInfo;
        }

        /// <summary>
        /// Rebuilds the board tree from m_lstDeviceInfo, with one child node per entry under
        /// m_nodeDeviceRoot. A null or empty list returns early and leaves the existing tree as it
        /// is.
        /// </summary>
        public void FillDeviceTree()
        {
            if (m_lstDeviceInfo == null || m_lstDeviceInfo.Count == 0)
            {
                return;
            }

            // Clearing the tree and re-adding the same m_nodeDeviceRoot object keeps that field
            // pointing at the live root, which OnMsg_RefreshTreeNode and _AddNewDeviceNode use
            // later.
            advTree_DeviceList.Nodes.Clear();
            m_nodeDeviceRoot.TagString = "DeviceRoot";
            m_nodeDeviceRoot.Text = EvdeVioResource._57;
            advTree_DeviceList.Nodes.Add(m_nodeDeviceRoot);
            // Children are added only when a node with DataKey "DeviceRoot" is found; setting
            // TagString above does not set DataKey, so this relies on the root's DataKey having
            // that value.
            Node node = advTree_DeviceList.FindNodeByDataKey("DeviceRoot");
            if (node != null)
            {
                node.Nodes.Clear();

                DeviceInfo di = null;
                DeviceInfo dTemp = null;
                for (int i = 0; i < m_lstDeviceInfo.Count; i++)
                {
                    Node childNode = new Node();
                    // Tag holds the board IP as the key that later matches nodes to messages and
                    // list entries, and DataKey holds the board index passed to the device
                    // manager.
                    childNode.Tag = m_lstDeviceInfo[i].IPValue;
                    childNode.DataKey = m_lstDeviceInfo[i].Index;
                    uint uIP = m_lstDeviceInfo[i].IPValue;

                    StringBuilder sb = new StringBuilder();
                    uint ipByte = 0;
                    ipByte = (0xFF) & uIP;
                    sb.Append(ipByte.ToString());
                    sb.Append(".");
                    ipByte = (0xFF00) & uIP;
                    ipByte = ipByte >> 8;
                    sb.Append(ipByte.ToString());
                    sb.Append(".");
                    ipByte = (0xFF0000) & uIP;
                    ipByte = ipByte >> 16;
                    sb.Append(ipByte.ToString());
                    sb.Append(".");
                    ipByte = (0xFF000000) & uIP;
                    ipByte = ipByte >> 24;
                    sb.Append(ipByte.ToString());

                    // Status codes 0, 1 and 2 pick image 0, 1 or 2. Code 0 sets Checked, code 1
                    // enables the node and code 2 disables it. Any other code leaves the node's
                    // defaults.
                    int devStatus = m_clsDeviceManager.HM_GetDeviceStatusByIndex(m_lstDeviceInfo[i].Index);
                    switch (devStatus)
                    {
                        case 0: // "连接":
                            childNode.Checked = true;
                            childNode.ImageIndex = 0;
                            break;
                        case 1://"断开":
                            childNode.Enabled = true;
                            childNode.ImageIndex = 1;
                            break;
                        case 2://"脱机":
                            childNode.Enabled = false;
                            childNode.ImageIndex = 2;
                            break;
                        default:
                            break;
                    }

                    // Here the node text is the stored device name. _AddNewDeviceNode instead
                    // labels new nodes with the dotted IP.
                    childNode.Text = m_lstDeviceInfo[i].DeviceName;
                    childNode.ContextMenu = contextMenuStrip_DeviceOption;

                    // The mouse-down handler records the node so context menu actions know which
                    // board to act on.
                    childNode.NodeMouseDown += new MouseEventHandler(DeviceNode_NodeClick);
                    node.Nodes.Add(childNode);
                }

                // ExpandAll runs only after every child is added, so the whole tree shows open
                // after a refill.
                advTree_DeviceList.ExpandAll();
            }
        }

        /// <summary>
        /// Handles a board refresh message in which wParam carries the board IP and lParam its
        /// index. A node with a matching IP gets the new index and a status update; if no node
        /// matches, a new node is added.
        /// </summary>
        public void OnMsg_RefreshTreeNode(IntPtr wParam, IntPtr lParam)
        {
            // Casting to int and then uint keeps all 32 bits, so an IP whose top byte is 128 or
            // more still compares equal to the uint stored in Tag.
            UInt32 uIP = (uint)(int)wParam;
            int nIndex = (int)lParam;
            int nLen = m_nodeDeviceRoot.Nodes.Count;
            bool bIsExist = false;
            for (int i = 0; i < nLen; i++)
            {
                Node deviceNode = m_nodeDeviceRoot.Nodes[i];
                // Unboxing Tag as uint works for the uint values that _AddNewDeviceNode stores in
                // Tag.
                if (uIP == (uint)deviceNode.Tag)
                {
                    // The image is reset to 0 before the status switch; an unrecognised status
                    // code leaves it at 0.
                    deviceNode.DataKey = nIndex;
                    deviceNode.ImageIndex = 0;
                    bIsExist = true;
                    int devStatus = m_clsDeviceManager.HM_GetDeviceStatusByIndex(nIndex);
                    switch (devStatus)
                    {
                        case 0: // "连接":
                            deviceNode.Checked = true;
                            deviceNode.ImageIndex = 0;
                            break;
                        case 1://"断开":
                            deviceNode.Enabled = true;
                            deviceNode.ImageIndex = 1;
                            break;
                        case 2://"脱机":

                            deviceNode.Enabled = false;
                            deviceNode.ImageIndex = 2;
                            // An offline board is taken out of the tree and its entries are
                            // dropped from m_lstDeviceInfo. bIsExist is already true, so the board
                            // is not added back below.
                            deviceNode.Remove();
                            int i2 = 0;
                            // Each pass removes at most the first entry with this IP, and the loop
                            // bound is re-read as the list shrinks. For example, a list of 3 with
                            // one match removes it on the first pass, and the second pass finds
                            // nothing.
                            for (; i2 < m_lstDeviceInfo.Count; i2++)
                            {
                                var findResult = m_lstDeviceInfo.Find(delegate(DeviceInfo di)
                                {
                                    if (uIP == di.IPValue)
                                        return true;
                                    return false;
                                }
                                );
                                //存在
                                if (findResult != null)
                                {
                                    m_lstDeviceInfo.Remove(findResult);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // Exits the node loop after the first IP match. This matters after Remove,
                    // because the Nodes collection has shrunk below nLen.
                    break;
                }
            }
            if (!bIsExist)
            {
                _AddNewDeviceNode(uIP, nIndex);
            }
        }

        /// <summary>
        /// Builds a node for a board first seen in OnMsg_RefreshTreeNode, connecting it first when
        /// the system parameters ask for auto connect. The node's status image is read only after
        /// that optional connect.
        /// </summary>
        private void _AddNewDeviceNode(UInt32 uIP, int nIndex)
        {
            Node childNode = new Node();
            childNode.Tag = uIP;
            childNode.DataKey = nIndex;

            StringBuilder sb = new StringBuilder();

            // Same low-byte-first dotted form as in FillDeviceTree, but here the string becomes
            // the node text.
            uint ipByte = 0;
            ipByte = (0xFF) & uIP;
            sb.Append(ipByte.ToString());
            sb.Append(".");
            ipByte = (0xFF00) & uIP;
            ipByte = ipByte >> 8;
            sb.Append(ipByte.ToString());
            sb.Append(".");
            ipByte = (0xFF0000) & uIP;
            ipByte = ipByte >> 16;
            sb.Append(ipByte.ToString());
            sb.Append(".");
            ipByte = (0xFF000000) & uIP;
            ipByte = ipByte >> 24;
            sb.Append(ipByte.ToString());

            //如果配置文件中为自动连接
            if (GlobalManager.HM_GlobalData._SystemParam.AutoConnectCard == true)
            {
                // Uses the index-taking overload, which connects and makes the board active
                // without needing a node to be selected.
                _DeviceConnect(nIndex);
            }

            // Only two images are used here: 0 for status 0 and 1 for every other status, offline
            // included.
            int state = m_clsDeviceManager.HM_GetDeviceStatusByIndex(nIndex);
            if (state == 0)
            {
                childNode.ImageIndex = 0;
            }
            else
            {
                childNode.ImageIndex = 1;
            }

            childNode.Text = sb.ToString();
            childNode.ContextMenu = contextMenuStrip_DeviceOption;
            childNode.NodeMouseDown += new MouseEventHandler(DeviceNode_NodeClick);
            m_nodeDeviceRoot.Nodes.Add(childNode);
        }
        /// <summary>
        /// Runs on mouse-down, so m_currentSelectDeviceNode follows the last node pressed, not
        /// necessarily advTree_DeviceList.SelectedNode. The null check only returns early when
        /// sender is null.
        /// </summary>
        public void DeviceNode_NodeClick(object sender, EventArgs e)
        {
            Node currentSelNode = null;

            currentSelNode = (Node)sender;
            if (null == currentSelNode)
            {
                return;
            }
            m_currentSelectDeviceNode = currentSelNode;
        }

        private void connctItem_Click(object sender, EventArgs e)
        {
            _DeviceConnect();
        }

        private void disconnectItem_Click(object sender, System.EventArgs e)
        {
            _DeviceDisConnect();
        }

        /// <summary>
        /// Starts an in-place label edit; when the edit ends, advTree_DeviceList_AfterLabelEdit
        /// calls _ProcessRename with the edited text.
        /// </summary>
        private void RenameItem_Click(object sender, EventArgs e)
        {
            advTree_DeviceList.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Copies the edited label of the selected node into the DeviceInfo entry whose IP equals
        /// the node's Tag. It then raises the update event with the whole list, whether or not an
        /// entry matched.
        /// </summary>
        private void _ProcessRename()
        {
            string strDevName = advTree_DeviceList.SelectedNode.Text;
            uint uIP = (uint)advTree_DeviceList.SelectedNode.Tag;
            int nLen = m_lstDeviceInfo.Count;
            DeviceInfo tempDev = null;
            DeviceInfo di = null;
            bool bSuccess = false;
            // Find searches the whole list on each pass, so the loop either renames the first
            // match and breaks, or repeats the same failed search nLen times.
            for (int i = 0; i < nLen; i++)
            {
                var findResult = m_lstDeviceInfo.Find(delegate(DeviceInfo dif)
                {
                    if (uIP == dif.IPValue)
                        return true;
                    return false;
                }
              );

                //存在
                if (findResult != null)
                {
                    findResult.DeviceName = strDevName;
                    tempDev = findResult;
                    // Removing and re-adding moves the renamed entry to the end of the list, so
                    // list order changes with every rename.
                    m_lstDeviceInfo.Remove(findResult);
                    m_lstDeviceInfo.Add(tempDev);
                    bSuccess = true;
                    break;
                }
            }
            UpdateDeviceListEventArgs newArgs = new UpdateDeviceListEventArgs(m_lstDeviceInfo);
            updateDeviceListHandler(this, newArgs);
        }

        private void advTree_DeviceList_AfterLabelEdit(object sender, CellEditEventArgs e)
        {
            _ProcessRename();
        }

        /// <summary>
        /// Shows the selected node's IP in a message box, decoded low byte first as in
        /// FillDeviceTree.
        /// </summary>
        private void ShowIPItem(object sender, System.EventArgs e)
        {
            uint uIP = (uint)advTree_DeviceList.SelectedNode.Tag;
            StringBuilder sb = new StringBuilder();

            uint ipByte = 0;
            ipByte = (0xff) & uIP;
            sb.Append(ipByte.ToString());
            sb.Append(".");
            ipByte = (0xff00) & uIP;
            ipByte = ipByte >> 8;
            sb.Append(ipByte.ToString());
            sb.Append(".");
            ipByte = (0xff0000) & uIP;
            ipByte = ipByte >> 16;
            sb.Append(ipByte.ToString());
            sb.Append(".");
            ipByte = (0xff000000) & uIP;
            ipByte = ipByte >> 24;
            sb.Append(ipByte.ToString());

            string nIP = sb.ToString();
            MessageBox.Show(nIP);
        }


        //返回选中对象的IP 和 控制板index
        private bool _GetSelectedDevice(ref uint nIP, ref int nIndex)
        {
            // Returns the IP from Tag and the index from DataKey of the node last pressed. If no
            // node has been recorded, it shows resource message _58 and returns false, leaving
            // both ref values unchanged.
            Node selectedNode = m_currentSelectDeviceNode;
            if (null != selectedNode)
            {
                nIP = (uint)selectedNode.Tag;
                nIndex = (int)selectedNode.DataKey;
                return true;
            }
            else
            {
                MessageBox.Show(EvdeVioResource._58);
                return false;
            }
        }

        private void _DeviceConnect()
        {
            //choose connect card
            int nIndex = 0;
            uint nIP = 0;
            // Connects the recorded board and makes it the active device. Focus returns to
            // m_HansZoomCtrl whether or not a board was selected.
            if (_GetSelectedDevice(ref nIP, ref nIndex))
            {
                m_clsDeviceManager.HM_Connect(nIndex);
                m_clsDeviceManager.SetActiveDeviceIndex(nIndex);
                fathter_win.CloseDialogMarkWin();
            }
            m_HansZoomCtrl.Focus();

        }

        //软件连接 自动连接 or 设备列表右侧连接
        public void _DeviceConnect( int nIndex )
        {
           
            // Connect, then set active, then close the dialog mark window, the same sequence as
            // the parameterless overload but with no selection check and no focus change.
            m_clsDeviceManager.HM_Connect(nIndex);
            m_clsDeviceManager.SetActiveDeviceIndex(nIndex);

            fathter_win.CloseDialogMarkWin();   

        }

        /// <summary>
        /// Disconnects the recorded board, sends it the software shutdown command and stops the
        /// parent's quick mark check, in that order; with no recorded node, nothing is sent.
        /// </summary>
        private void _DeviceDisConnect()
        {
            int nIndex = 0;
            uint nIP = 0;
            if (!_GetSelectedDevice(ref nIP, ref nIndex))
            {
                return;
            }
            m_clsDeviceManager.HM_DisConnect(nIndex);
            m_clsDeviceManager.HM_SendSoftwareShutDown(nIndex);
            fathter_win.StopQuickMarkCheck();

        }
        #endregion

        #region 对象属性
        //对象属性
        void Panel_Add_Control(PropertyGrid grid)
        {
            // Adds the grid and fills the panel with it; DisplayCurrectProperty does not do this
            // itself, so the returned grid is placed through this method.
            panelEx1.Controls.Add(grid);
            grid.Dock = DockStyle.Fill;

        }

        /// <summary>
        /// Picks a grid class from the shape's property type string, using exact, case-sensitive
        /// matches. Each branch binds the shape, passes the zoom control's camera setting dialog
        /// and vision match interface, loads the entity name and shows the grid. Unknown types
        /// return null.
        /// </summary>
        PropertyGrid Create_Gird(LorderiaShape Entity)
        {
            // Point, Line, Barcode and Image skip SetView. Timer, IO_Input and IO_Output skip both
            // SetView and the vision handles.
            switch (Entity.GetPropertyType())
            {
                case "Point":
                    Point_PropertyGrid m_Point_Grid = new Point_PropertyGrid();
                    m_Point_Grid.setobject(Entity);
                    m_Point_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Point_Grid.Get_Entity_Name(Entity);
                    m_Point_Grid.Show();
                    return m_Point_Grid;


                case "Line":

                    Line_PropertyGrid m_Line_Grid = new Line_PropertyGrid();
                    m_Line_Grid.setobject(Entity);
                    m_Line_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Line_Grid.Get_Entity_Name(Entity);
                    m_Line_Grid.Show();
                    return m_Line_Grid;

                case "Barcode":

                    Barcode_propertyGrid m_Barcode_Grid = new Barcode_propertyGrid();
                    m_Barcode_Grid.setobject(Entity);
                    m_Barcode_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Barcode_Grid.Get_Entity_Name(Entity);
                    m_Barcode_Grid.Show();
                    return m_Barcode_Grid;
                case "Circle":
                    Circle_PropertyGrid m_Circle_Grid = new Circle_PropertyGrid();
                    m_Circle_Grid.setobject(Entity);
                    m_Circle_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Circle_Grid.Get_Entity_Name(Entity);
                    m_Circle_Grid.SetView(m_HansZoomCtrl);
                    m_Circle_Grid.Show();
                    return m_Circle_Grid;

                case "Grid":
                    Grid_PropertyGrid m_Grid_Grid = new Grid_PropertyGrid();
                    m_Grid_Grid.setobject(Entity);
                    m_Grid_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Grid_Grid.Get_Entity_Name(Entity);
                    m_Grid_Grid.SetView(m_HansZoomCtrl);
                    m_Grid_Grid.Show();
                    return m_Grid_Grid;

                case "RegularPolygon":
                    RegularPolygon_PropertyGrid m_RegularPolygon_Grid = new RegularPolygon_PropertyGrid();
                    m_RegularPolygon_Grid.setobject(Entity);
                    m_RegularPolygon_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_RegularPolygon_Grid.Get_Entity_Name(Entity);
                    m_RegularPolygon_Grid.SetView(m_HansZoomCtrl);
                    m_RegularPolygon_Grid.Show();
                    return m_RegularPolygon_Grid;

                case "Ellipse":
                    Ellipse_PropertyGrid m_Ellipser_Grid = new Ellipse_PropertyGrid();
                    m_Ellipser_Grid.setobject(Entity);
                    m_Ellipser_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Ellipser_Grid.Get_Entity_Name(Entity);
                    m_Ellipser_Grid.SetView(m_HansZoomCtrl);
                    m_Ellipser_Grid.Show();
                    return m_Ellipser_Grid;

                case "ClockwiseArc":
                    ClockwiseArc_PropertyGrid m_ClockwiseArc_Grid = new ClockwiseArc_PropertyGrid();
                    m_ClockwiseArc_Grid.setobject(Entity);
                    m_ClockwiseArc_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_ClockwiseArc_Grid.Get_Entity_Name(Entity);
                    m_ClockwiseArc_Grid.SetView(m_HansZoomCtrl);
                    m_ClockwiseArc_Grid.Show();
                    return m_ClockwiseArc_Grid;

                case "AnticlockwiseArc":
                    AnticlockwiseArc_PropertyGrid m_AnticlockwiseArc_Grid = new AnticlockwiseArc_PropertyGrid();
                    m_AnticlockwiseArc_Grid.setobject(Entity);
                    m_AnticlockwiseArc_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_AnticlockwiseArc_Grid.Get_Entity_Name(Entity);
                    m_AnticlockwiseArc_Grid.SetView(m_HansZoomCtrl);
                    m_AnticlockwiseArc_Grid.Show();
                    return m_AnticlockwiseArc_Grid;

                case "BCurve":
                    BCurve_PropertyGrid m_BCurve_Grid = new BCurve_PropertyGrid();
                    m_BCurve_Grid.setobject(Entity);
                    m_BCurve_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_BCurve_Grid.Get_Entity_Name(Entity);
                    m_BCurve_Grid.SetView(m_HansZoomCtrl);
                    m_BCurve_Grid.Show();
                    return m_BCurve_Grid;

                case "BezierCurve":
                    HM_PropertyGridView.BezierCurve m_BezierCurve_Grid = new HM_PropertyGridView.BezierCurve();
                    m_BezierCurve_Grid.setobject(Entity);
                    m_BezierCurve_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_BezierCurve_Grid.Get_Entity_Name(Entity);
                    m_BezierCurve_Grid.SetView(m_HansZoomCtrl);
                    m_BezierCurve_Grid.Show();
                    return m_BezierCurve_Grid;

                case "Image":
                    Image_PropertyGrid m_Image_Grid = new Image_PropertyGrid();
                    m_Image_Grid.setobject(Entity);
                    m_Image_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Image_Grid.Get_Entity_Name(Entity);
                    m_Image_Grid.Show();
                    return m_Image_Grid;

                case "Logo":

                    Logo_PropertyGrid m_Logo_Grid = new Logo_PropertyGrid();
                    m_Logo_Grid.setobject(Entity);
                    m_Logo_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Logo_Grid.Get_Entity_Name(Entity);
                    m_Logo_Grid.SetView(m_HansZoomCtrl);
                    m_Logo_Grid.Show();
                    return m_Logo_Grid;

                case "PolyGon":
                    PolyGon2D_PropertyGrid m_PolyGon_Grid = new PolyGon2D_PropertyGrid();
                    m_PolyGon_Grid.setobject(Entity);
                    m_PolyGon_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_PolyGon_Grid.Get_Entity_Name(Entity);
                    m_PolyGon_Grid.SetView(m_HansZoomCtrl);
                    m_PolyGon_Grid.Show();
                    return m_PolyGon_Grid;

                case "PolyLine":
                    PolyLine2D_PropertyGrid m_PolyLine_Grid = new PolyLine2D_PropertyGrid();
                    m_PolyLine_Grid.setobject(Entity);
                    m_PolyLine_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_PolyLine_Grid.Get_Entity_Name(Entity);
                    m_PolyLine_Grid.SetView(m_HansZoomCtrl);
                    m_PolyLine_Grid.Show();
                    return m_PolyLine_Grid;

                case "Rectangle":
                    Rectangle_PropertyGrid m_Rectangle_Grid = new Rectangle_PropertyGrid();
                    m_Rectangle_Grid.setobject(Entity);
                    m_Rectangle_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Rectangle_Grid.Get_Entity_Name(Entity);
                    m_Rectangle_Grid.SetView(m_HansZoomCtrl);
                    m_Rectangle_Grid.Show();
                    return m_Rectangle_Grid;

                case "Spiral":
                    Spiral_propertyGrid m_Spiral_Grid = new Spiral_propertyGrid();
                    m_Spiral_Grid.setobject(Entity);
                    m_Spiral_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Spiral_Grid.Get_Entity_Name(Entity);
                    m_Spiral_Grid.SetView(m_HansZoomCtrl);
                    m_Spiral_Grid.Show();
                    return m_Spiral_Grid;

                case "Text":
                    Text2D_PropertyGrid m_Text2D_Grid = new Text2D_PropertyGrid();
                    m_Text2D_Grid.setobject(Entity);
                    m_Text2D_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Text2D_Grid.Get_Entity_Name(Entity);
                    m_Text2D_Grid.SetView(m_HansZoomCtrl);
                    m_Text2D_Grid.Show();
                    return m_Text2D_Grid;

                // Timer and IO grids get only the shape and its name, with no camera or view link.
                case "Timer":
                    Timer_PropertyGrid m_Timer_Grid = new Timer_PropertyGrid();
                    m_Timer_Grid.setobject(Entity);
                    m_Timer_Grid.Get_Entity_Name(Entity);
                    m_Timer_Grid.Show();
                    return m_Timer_Grid;

                case "IO_Input":
                    IO_Input_PropertyGird m_IO_Input_Grid = new IO_Input_PropertyGird();
                    m_IO_Input_Grid.setobject(Entity);
                    m_IO_Input_Grid.Get_Entity_Name(Entity);
                    m_IO_Input_Grid.Show();
                    return m_IO_Input_Grid;

                case "IO_Output":
                    IO_Output_PropertyGrid m_IO_Output_Grid = new IO_Output_PropertyGrid();
                    m_IO_Output_Grid.setobject(Entity);
                    m_IO_Output_Grid.Get_Entity_Name(Entity);
                    m_IO_Output_Grid.Show();
                    return m_IO_Output_Grid;

                case "Group":
                    Group_Property  m_Group_Grid = new  Group_Property();
                    m_Group_Grid.setobject(Entity);
                    m_Group_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Group_Grid.Get_Entity_Name(Entity);
                    m_Group_Grid.SetView(m_HansZoomCtrl);
                    m_Group_Grid.Show();
                    return m_Group_Grid;

                case "Combina":
                    Combina_Property m_Combina_Grid = new Combina_Property();
                    m_Combina_Grid.setobject(Entity);
                    m_Combina_Grid.SetVisionHandle(m_HansZoomCtrl.dlgCameraSetting, m_HansZoomCtrl.InterfaceVisionMatch);
                    m_Combina_Grid.Get_Entity_Name(Entity);
                    m_Combina_Grid.SetView(m_HansZoomCtrl);
                    m_Combina_Grid.Show();
                    return m_Combina_Grid;


                // A null return reaches DisplayCurrectProperty's caller after the panel has
                // already been emptied, so the panel stays blank.
                default: return null;
            }
        }

        /// <summary>
        /// Disposes every control in panelEx1 and then builds a grid for the shape. Looping from
        /// the last index down keeps the remaining indices valid as controls are removed.
        /// </summary>
        public PropertyGrid DisplayCurrectProperty(LorderiaShape shape)
        {
            //remove all control and dispose
            int nControlsCount = panelEx1.Controls.Count;
            for (int i = nControlsCount - 1; i >= 0; i--)
            {
                Control control = panelEx1.Controls[i];
                panelEx1.Controls.Remove(control);
                control.Dispose();
                control = null;
            }
            // The new grid is created after the old controls are disposed, so the old and new
            // grids never share the panel.
            return Create_Gird(shape);

        }

        #endregion
    }
}
