/*
 * Declares the document window's fields and a Win32 message call. The fields hold the controls
 * that InitializeComponent creates, docks and wires to handlers. The Win32 part is a custom
 * message number and SendMessage, which passes a GlobalManager.SENDDATASTRUCT to another window.
 * The form derives from the DotNetBar Office2007Form, is marked serializable and implements
 * ISerializable. Because the class is partial, every field the designer code assigns must keep the
 * exact name used there.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using JalraNex.FunctionForm;

namespace JalraNex
{
    [System.Serializable]
    public partial class frmCadDoc : DevComponents.DotNetBar.Office2007Form, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Base for private window-message numbers; MYMESSAGE sits one above it, 0x500 + 1 = 0x501
        /// (1281).
        /// </summary>
        public const int USER = 0x500;
        public const int MYMESSAGE = USER + 1;
        /// <summary>
        /// Owns the nine dock sites. dockSite1 (left, 240 wide) holds the object, device and
        /// vision-template trees. dockSite2 (right, 300 wide) holds properties and mark parameters,
        /// and dockSite9 fills the middle with the drawing tabs. The other six sites are set to
        /// zero size.
        /// </summary>
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer1;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.DockSite dockSite9;
        /// <summary>
        /// Holds three tabs over their panels: "2D" (panelDockContainer_EditView), "3D"
        /// (panelDockContainer_3D) and "Code" (a read-only text box with a Refresh button on top).
        /// </summary>
        private DevComponents.DotNetBar.Bar bar_DrawMain;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer_CodeView;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer_EditView;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem_EditView;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem_CodeView;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer4;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem4;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer5;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem5;
        /// <summary>
        /// Layer and object tree. AllowDrop is on so nodes can be dragged and dropped, and
        /// HideSelection is off so the selected node stays highlighted while focus is in the
        /// property panels. Check, drag, key and mouse events all go to advTree_ObjectList_*
        /// handlers.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTree_ObjectList;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.Bar bar6;
        private ButtonItem buttonItem_AddLayer;
        private DevComponents.DotNetBar.Bar bar7;
        private ButtonItem buttonItem2;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer_3D;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem3D;
        private Node node3;
        private Node node4;
        private Bar bar4;
        /// <summary>
        /// When a cell edit ends, the event goes to advTree_DeviceList_AfterLabelEdit.
        /// </summary>
        private AdvTree advTree_DeviceList;
        private Node node5;
        private NodeConnector nodeConnector2;
        private ElementStyle elementStyle2;
        /// <summary>
        /// Items are Connect, Disconnect, Rename and IP address; the IP item's click goes to
        /// ShowIPItem, not to an IPItem_Click handler.
        /// </summary>
        private ContextMenuStrip contextMenuStrip_DeviceOption;
        private System.Windows.Forms.ToolStripMenuItem connctItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectItem;
        private DevComponents.DotNetBar.TabItem tabItem4;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.TabItem tabItem1;
        /// <summary>
        /// Labelled "Use the layer's parameters"; every toggle raises
        /// checkBoxX_UseParentPara_CheckedChanged.
        /// </summary>
        private CheckBoxX checkBoxX_UseParentPara;
        private TextBoxX textBoxX_CodeView;
        private ButtonX buttonX_RefreshCodeView;
        private System.Windows.Forms.ToolStripMenuItem RenameItem;
        private System.Windows.Forms.ToolStripMenuItem IPItem;
        private ButtonItem buttonItem_DeleteNode;
        private ButtonItem buttonItem_Property;
        /// <summary>
        /// DropDownList style, so the user can only pick an existing entry and cannot type one.
        /// </summary>
        private ComboBoxEx comboBoxEx_EntityList;
        private PanelEx panelEx1;
        private ButtonX buttonX_SetValue;
        private ButtonX buttonX_Apply;
        private PanelEx panelEx2;
        private ElementStyle elementStyle1;
        private ElementStyle elementStyle4;
        private ElementStyle elementStyle5;
        private ElementStyle elementStyle3;
        private PanelEx panelEx5;
        private ButtonX buttonX_UseTo;
        private Bar bar1;
        private Bar bar9;
        private ElementStyle elementStyle6;
        private Bar bar5;
        private Node node2;
        private Bar bar_VisionTemplateList;
        private PanelDockContainer panelDockContainer6;
        private DockContainerItem dockContainerItem6;
        private Bar bar8;
        private Node node6;
        /// <summary>
        /// Its single root node_VisionTemplateManager ("Templates") starts expanded; double-clicks
        /// and finished cell edits go to handlers.
        /// </summary>
        private AdvTree advTree_VisionTemplateList;
        private Node node_VisionTemplateManager;
        private NodeConnector nodeConnector3;
        private ElementStyle elementStyle7;
        private ElementStyle elementStyle8;
        private ElementStyle elementStyle9;
        private ElementStyle elementStyle10;
        private ElementStyle elementStyle11;
        private ButtonX buttonX_ParameterSet;
        private ButtonItem buttonItem_ApplyTo;
        private ButtonItem buttonItem_SaveParameter;
        private ButtonItem buttonItem_OpenParameter;
        /// <summary>
        /// Items move a node up, down, to the top or to the bottom, each through its own click
        /// handler.
        /// </summary>
        private ContextMenuStrip contextMenuStrip_nodeMove;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_MoveUp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_MoveDown;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_MoveTop;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_MoveBottom;
        /// <summary>
        /// Fills the mark-parameter tab; when focus leaves it, markParameter1_Leave runs.
        /// </summary>
        private OblaTia.user_control.MarkParameterControl markParameter1;
        private GlobalManager.updateDeviceList updateDeviceListHandler;
        public FenneLin.UserControl3D from3D;

        /// <summary>
        /// SendMessage does not return until the target window has processed the message. The
        /// structure is passed by ref, so it is marshalled as a pointer for lParam.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(System.IntPtr hWnd, int Msg, int wParam, ref GlobalManager.SENDDATASTRUCT lParam);
    }
}
