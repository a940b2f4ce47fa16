using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using JalraNex.FunctionForm;

namespace JalraNex
{
    partial class frmCadDoc
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The document window: the drawing in the middle (2D canvas, 3D view and the job's code as
        /// tabs), the layer and object tree, the device list and the vision templates on the left, the
        /// selected shapes' properties and the layer's mark parameters on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite9 = new DevComponents.DotNetBar.DockSite();
            this.bar_DrawMain = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer_EditView = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelDockContainer_3D = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelDockContainer_CodeView = new DevComponents.DotNetBar.PanelDockContainer();
            this.textBoxX_CodeView = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_RefreshCodeView = new DevComponents.DotNetBar.ButtonX();
            this.dockContainerItem_EditView = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem3D = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem_CodeView = new DevComponents.DotNetBar.DockContainerItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer2 = new DevComponents.DotNetBar.PanelDockContainer();
            this.advTree_ObjectList = new DevComponents.AdvTree.AdvTree();
            this.bar6 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_AddLayer = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_DeleteNode = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Property = new DevComponents.DotNetBar.ButtonItem();
            this.panelDockContainer4 = new DevComponents.DotNetBar.PanelDockContainer();
            this.advTree_DeviceList = new DevComponents.AdvTree.AdvTree();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem4 = new DevComponents.DotNetBar.DockContainerItem();
            this.bar_VisionTemplateList = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer6 = new DevComponents.DotNetBar.PanelDockContainer();
            this.advTree_VisionTemplateList = new DevComponents.AdvTree.AdvTree();
            this.node_VisionTemplateManager = new DevComponents.AdvTree.Node();
            this.dockContainerItem6 = new DevComponents.DotNetBar.DockContainerItem();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer1 = new DevComponents.DotNetBar.PanelDockContainer();
            this.comboBoxEx_EntityList = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX_SetValue = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_UseTo = new DevComponents.DotNetBar.ButtonX();
            this.panelDockContainer5 = new DevComponents.DotNetBar.PanelDockContainer();
            this.checkBoxX_UseParentPara = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.markParameter1 = new OblaTia.user_control.MarkParameterControl();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX_Apply = new DevComponents.DotNetBar.ButtonX();
            this.bar9 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_ApplyTo = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_SaveParameter = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_OpenParameter = new DevComponents.DotNetBar.ButtonItem();
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem5 = new DevComponents.DotNetBar.DockContainerItem();
            this.contextMenuStrip_DeviceOption = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connctItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RenameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IPItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_nodeMove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_MoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_MoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_MoveTop = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_MoveBottom = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.bar_DrawMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar_VisionTemplateList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.FillDockSite = this.dockSite9;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // dockSite9: the drawing
            // 
            this.dockSite9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockSite9.Name = "dockSite9";
            this.dockSite9.Controls.Add(this.bar_DrawMain);
            // 
            // bar_DrawMain
            // 
            this.bar_DrawMain.Name = "bar_DrawMain";
            this.bar_DrawMain.Controls.Add(this.panelDockContainer_EditView);
            this.bar_DrawMain.Controls.Add(this.panelDockContainer_3D);
            this.bar_DrawMain.Controls.Add(this.panelDockContainer_CodeView);
            this.bar_DrawMain.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockContainerItem_EditView,
            this.dockContainerItem3D,
            this.dockContainerItem_CodeView});
            // 
            // panelDockContainer_EditView
            // 
            this.panelDockContainer_EditView.Name = "panelDockContainer_EditView";
            // 
            // panelDockContainer_3D
            // 
            this.panelDockContainer_3D.Name = "panelDockContainer_3D";
            // 
            // panelDockContainer_CodeView
            // 
            this.panelDockContainer_CodeView.Controls.Add(this.textBoxX_CodeView);
            this.panelDockContainer_CodeView.Controls.Add(this.buttonX_RefreshCodeView);
            this.panelDockContainer_CodeView.Name = "panelDockContainer_CodeView";
            // 
            // textBoxX_CodeView
            // 
            this.textBoxX_CodeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxX_CodeView.Multiline = true;
            this.textBoxX_CodeView.ReadOnly = true;
            this.textBoxX_CodeView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxX_CodeView.Name = "textBoxX_CodeView";
            // 
            // buttonX_RefreshCodeView
            // 
            this.buttonX_RefreshCodeView.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonX_RefreshCodeView.Name = "buttonX_RefreshCodeView";
            this.buttonX_RefreshCodeView.Text = "Refresh";
            this.buttonX_RefreshCodeView.Click += new System.EventHandler(this.buttonX_RefreshCodeView_Click);
            // 
            // dockContainerItem_EditView
            // 
            this.dockContainerItem_EditView.Control = this.panelDockContainer_EditView;
            this.dockContainerItem_EditView.Name = "dockContainerItem_EditView";
            this.dockContainerItem_EditView.Text = "2D";
            // 
            // dockContainerItem3D
            // 
            this.dockContainerItem3D.Control = this.panelDockContainer_3D;
            this.dockContainerItem3D.Name = "dockContainerItem3D";
            this.dockContainerItem3D.Text = "3D";
            // 
            // dockContainerItem_CodeView
            // 
            this.dockContainerItem_CodeView.Control = this.panelDockContainer_CodeView;
            this.dockContainerItem_CodeView.Name = "dockContainerItem_CodeView";
            this.dockContainerItem_CodeView.Text = "Code";
            // 
            // dockSite1: layers and objects, devices, vision templates
            // 
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Width = 240;
            this.dockSite1.Controls.Add(this.bar2);
            this.dockSite1.Controls.Add(this.bar_VisionTemplateList);
            // 
            // bar2
            // 
            this.bar2.Name = "bar2";
            this.bar2.Controls.Add(this.panelDockContainer2);
            this.bar2.Controls.Add(this.panelDockContainer4);
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockContainerItem2,
            this.dockContainerItem4});
            // 
            // panelDockContainer2
            // 
            this.panelDockContainer2.Controls.Add(this.advTree_ObjectList);
            this.panelDockContainer2.Controls.Add(this.bar6);
            this.panelDockContainer2.Name = "panelDockContainer2";
            // 
            // advTree_ObjectList
            // 
            this.advTree_ObjectList.AllowDrop = true;
            this.advTree_ObjectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree_ObjectList.HideSelection = false;
            this.advTree_ObjectList.Name = "advTree_ObjectList";
            this.advTree_ObjectList.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.advTree_ObjectList_AfterCheck);
            this.advTree_ObjectList.BeforeCheck += new DevComponents.AdvTree.AdvTreeCellBeforeCheckEventHandler(this.advTree_ObjectList_BeforeCheck);
            this.advTree_ObjectList.BeforeNodeDragStart += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTree_ObjectList_BeforeNodeDragStart);
            this.advTree_ObjectList.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTree_ObjectList_BeforeNodeDrop);
            this.advTree_ObjectList.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTree_ObjectList_AfterNodeDrop);
            this.advTree_ObjectList.DragDrop += new System.Windows.Forms.DragEventHandler(this.advTree_ObjectList_DragDrop);
            this.advTree_ObjectList.DragEnter += new System.Windows.Forms.DragEventHandler(this.advTree_ObjectList_DragEnter);
            this.advTree_ObjectList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.advTree_ObjectList_KeyDown);
            this.advTree_ObjectList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.advTree_ObjectList_KeyUp);
            this.advTree_ObjectList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advTree_ObjectList_MouseDown);
            // 
            // bar6
            // 
            this.bar6.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar6.Height = 28;
            this.bar6.Name = "bar6";
            this.bar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_AddLayer,
            this.buttonItem_DeleteNode,
            this.buttonItem_Property});
            // 
            // buttonItem_AddLayer
            // 
            this.buttonItem_AddLayer.Name = "buttonItem_AddLayer";
            this.buttonItem_AddLayer.Text = "Add layer";
            this.buttonItem_AddLayer.Click += new System.EventHandler(this.buttonItem_AddLayer_Click);
            // 
            // buttonItem_DeleteNode
            // 
            this.buttonItem_DeleteNode.Name = "buttonItem_DeleteNode";
            this.buttonItem_DeleteNode.Text = "Delete";
            this.buttonItem_DeleteNode.Click += new System.EventHandler(this.buttonItem_DeleteNode_Click);
            // 
            // buttonItem_Property
            // 
            this.buttonItem_Property.Name = "buttonItem_Property";
            this.buttonItem_Property.Text = "Layer";
            this.buttonItem_Property.Click += new System.EventHandler(this.buttonItem_Property_Click);
            // 
            // panelDockContainer4
            // 
            this.panelDockContainer4.Controls.Add(this.advTree_DeviceList);
            this.panelDockContainer4.Name = "panelDockContainer4";
            // 
            // advTree_DeviceList
            // 
            this.advTree_DeviceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree_DeviceList.Name = "advTree_DeviceList";
            this.advTree_DeviceList.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.advTree_DeviceList_AfterLabelEdit);
            // 
            // dockContainerItem2
            // 
            this.dockContainerItem2.Control = this.panelDockContainer2;
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "Objects";
            // 
            // dockContainerItem4
            // 
            this.dockContainerItem4.Control = this.panelDockContainer4;
            this.dockContainerItem4.Name = "dockContainerItem4";
            this.dockContainerItem4.Text = "Devices";
            // 
            // bar_VisionTemplateList
            // 
            this.bar_VisionTemplateList.Height = 160;
            this.bar_VisionTemplateList.Name = "bar_VisionTemplateList";
            this.bar_VisionTemplateList.Controls.Add(this.panelDockContainer6);
            this.bar_VisionTemplateList.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockContainerItem6});
            // 
            // panelDockContainer6
            // 
            this.panelDockContainer6.Controls.Add(this.advTree_VisionTemplateList);
            this.panelDockContainer6.Name = "panelDockContainer6";
            // 
            // advTree_VisionTemplateList
            // 
            this.advTree_VisionTemplateList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree_VisionTemplateList.Name = "advTree_VisionTemplateList";
            this.advTree_VisionTemplateList.Nodes.Add(this.node_VisionTemplateManager);
            this.advTree_VisionTemplateList.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.advTree_VisionTemplateList_AfterCellEdit);
            this.advTree_VisionTemplateList.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTree_VisionTemplateList_NodeDoubleClick);
            // 
            // node_VisionTemplateManager
            // 
            this.node_VisionTemplateManager.Expanded = true;
            this.node_VisionTemplateManager.Name = "node_VisionTemplateManager";
            this.node_VisionTemplateManager.Text = "Templates";
            // 
            // dockContainerItem6
            // 
            this.dockContainerItem6.Control = this.panelDockContainer6;
            this.dockContainerItem6.Name = "dockContainerItem6";
            this.dockContainerItem6.Text = "Vision templates";
            // 
            // dockSite2: properties and mark parameters
            // 
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Width = 300;
            this.dockSite2.Controls.Add(this.bar1);
            // 
            // bar1
            // 
            this.bar1.Name = "bar1";
            this.bar1.Controls.Add(this.panelDockContainer1);
            this.bar1.Controls.Add(this.panelDockContainer5);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockContainerItem1,
            this.dockContainerItem5});
            // 
            // panelDockContainer1
            // 
            this.panelDockContainer1.Controls.Add(this.panelEx1);
            this.panelDockContainer1.Controls.Add(this.panelEx2);
            this.panelDockContainer1.Controls.Add(this.comboBoxEx_EntityList);
            this.panelDockContainer1.Name = "panelDockContainer1";
            // 
            // comboBoxEx_EntityList
            // 
            this.comboBoxEx_EntityList.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxEx_EntityList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_EntityList.Name = "comboBoxEx_EntityList";
            this.comboBoxEx_EntityList.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_EntityList_SelectedIndexChanged);
            // 
            // panelEx1: the property grids
            // 
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Name = "panelEx1";
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.buttonX_UseTo);
            this.panelEx2.Controls.Add(this.buttonX_SetValue);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Height = 32;
            this.panelEx2.Name = "panelEx2";
            // 
            // buttonX_SetValue
            // 
            this.buttonX_SetValue.Location = new System.Drawing.Point(8, 4);
            this.buttonX_SetValue.Name = "buttonX_SetValue";
            this.buttonX_SetValue.Size = new System.Drawing.Size(90, 24);
            this.buttonX_SetValue.Text = "Apply";
            this.buttonX_SetValue.Click += new System.EventHandler(this.buttonX_SetValue_Click);
            // 
            // buttonX_UseTo
            // 
            this.buttonX_UseTo.Location = new System.Drawing.Point(106, 4);
            this.buttonX_UseTo.Name = "buttonX_UseTo";
            this.buttonX_UseTo.Size = new System.Drawing.Size(90, 24);
            this.buttonX_UseTo.Text = "Use for all";
            this.buttonX_UseTo.Click += new System.EventHandler(this.buttonX_UseTo_Click);
            // 
            // panelDockContainer5
            // 
            this.panelDockContainer5.AutoScroll = true;
            this.panelDockContainer5.Controls.Add(this.markParameter1);
            this.panelDockContainer5.Controls.Add(this.panelEx5);
            this.panelDockContainer5.Controls.Add(this.checkBoxX_UseParentPara);
            this.panelDockContainer5.Controls.Add(this.bar9);
            this.panelDockContainer5.Name = "panelDockContainer5";
            // 
            // bar9
            // 
            this.bar9.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar9.Height = 28;
            this.bar9.Name = "bar9";
            this.bar9.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_ApplyTo,
            this.buttonItem_SaveParameter,
            this.buttonItem_OpenParameter});
            // 
            // buttonItem_ApplyTo
            // 
            this.buttonItem_ApplyTo.Name = "buttonItem_ApplyTo";
            this.buttonItem_ApplyTo.Text = "Apply to layer";
            this.buttonItem_ApplyTo.Click += new System.EventHandler(this.buttonItem_ApplyTo_Click);
            // 
            // buttonItem_SaveParameter
            // 
            this.buttonItem_SaveParameter.Name = "buttonItem_SaveParameter";
            this.buttonItem_SaveParameter.Text = "Save";
            this.buttonItem_SaveParameter.Click += new System.EventHandler(this.buttonItem_SaveParameter_Click);
            // 
            // buttonItem_OpenParameter
            // 
            this.buttonItem_OpenParameter.Name = "buttonItem_OpenParameter";
            this.buttonItem_OpenParameter.Text = "Open";
            this.buttonItem_OpenParameter.Click += new System.EventHandler(this.buttonItem_OpenParameter_Click);
            // 
            // checkBoxX_UseParentPara
            // 
            this.checkBoxX_UseParentPara.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxX_UseParentPara.Name = "checkBoxX_UseParentPara";
            this.checkBoxX_UseParentPara.Text = "Use the layer's parameters";
            this.checkBoxX_UseParentPara.CheckedChanged += new System.EventHandler(this.checkBoxX_UseParentPara_CheckedChanged);
            // 
            // markParameter1
            // 
            this.markParameter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.markParameter1.Name = "markParameter1";
            this.markParameter1.Leave += new System.EventHandler(this.markParameter1_Leave);
            // 
            // panelEx5
            // 
            this.panelEx5.Controls.Add(this.buttonX_Apply);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx5.Height = 32;
            this.panelEx5.Name = "panelEx5";
            // 
            // buttonX_Apply
            // 
            this.buttonX_Apply.Location = new System.Drawing.Point(8, 4);
            this.buttonX_Apply.Name = "buttonX_Apply";
            this.buttonX_Apply.Size = new System.Drawing.Size(90, 24);
            this.buttonX_Apply.Text = "Apply";
            this.buttonX_Apply.Click += new System.EventHandler(this.buttonX_Apply_Click);
            // 
            // dockContainerItem1
            // 
            this.dockContainerItem1.Control = this.panelDockContainer1;
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Text = "Properties";
            // 
            // dockContainerItem5
            // 
            this.dockContainerItem5.Control = this.panelDockContainer5;
            this.dockContainerItem5.Name = "dockContainerItem5";
            this.dockContainerItem5.Text = "Mark parameters";
            // 
            // dockSite3 .. dockSite8: empty edges
            // 
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.Height = 0;
            this.dockSite3.Name = "dockSite3";
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.Height = 0;
            this.dockSite4.Name = "dockSite4";
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Width = 0;
            this.dockSite5.Name = "dockSite5";
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Width = 0;
            this.dockSite6.Name = "dockSite6";
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite7.Height = 0;
            this.dockSite7.Name = "dockSite7";
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Height = 0;
            this.dockSite8.Name = "dockSite8";
            // 
            // contextMenuStrip_DeviceOption
            // 
            this.contextMenuStrip_DeviceOption.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connctItem,
            this.disconnectItem,
            this.RenameItem,
            this.IPItem});
            this.contextMenuStrip_DeviceOption.Name = "contextMenuStrip_DeviceOption";
            this.connctItem.Name = "connctItem";
            this.connctItem.Text = "Connect";
            this.connctItem.Click += new System.EventHandler(this.connctItem_Click);
            this.disconnectItem.Name = "disconnectItem";
            this.disconnectItem.Text = "Disconnect";
            this.disconnectItem.Click += new System.EventHandler(this.disconnectItem_Click);
            this.RenameItem.Name = "RenameItem";
            this.RenameItem.Text = "Rename";
            this.RenameItem.Click += new System.EventHandler(this.RenameItem_Click);
            this.IPItem.Name = "IPItem";
            this.IPItem.Text = "IP address";
            this.IPItem.Click += new System.EventHandler(this.ShowIPItem);
            // 
            // contextMenuStrip_nodeMove
            // 
            this.contextMenuStrip_nodeMove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_MoveUp,
            this.ToolStripMenuItem_MoveDown,
            this.ToolStripMenuItem_MoveTop,
            this.ToolStripMenuItem_MoveBottom});
            this.contextMenuStrip_nodeMove.Name = "contextMenuStrip_nodeMove";
            this.ToolStripMenuItem_MoveUp.Name = "ToolStripMenuItem_MoveUp";
            this.ToolStripMenuItem_MoveUp.Text = "Move up";
            this.ToolStripMenuItem_MoveUp.Click += new System.EventHandler(this.ToolStripMenuItem_MoveUp_Click);
            this.ToolStripMenuItem_MoveDown.Name = "ToolStripMenuItem_MoveDown";
            this.ToolStripMenuItem_MoveDown.Text = "Move down";
            this.ToolStripMenuItem_MoveDown.Click += new System.EventHandler(this.ToolStripMenuItem_MoveDown_Click);
            this.ToolStripMenuItem_MoveTop.Name = "ToolStripMenuItem_MoveTop";
            this.ToolStripMenuItem_MoveTop.Text = "Move to top";
            this.ToolStripMenuItem_MoveTop.Click += new System.EventHandler(this.ToolStripMenuItem_MoveTop_Click);
            this.ToolStripMenuItem_MoveBottom.Name = "ToolStripMenuItem_MoveBottom";
            this.ToolStripMenuItem_MoveBottom.Text = "Move to bottom";
            this.ToolStripMenuItem_MoveBottom.Click += new System.EventHandler(this.ToolStripMenuItem_MoveBottom_Click);
            // 
            // frmCadDoc
            // 
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.dockSite9);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.KeyPreview = true;
            this.Name = "frmCadDoc";
            this.Text = "frmCadDoc";
            this.Activated += new System.EventHandler(this.frmCadDoc_Activated);
            this.Deactivate += new System.EventHandler(this.frmCadDoc_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCadDoc_FormClosing);
            this.Load += new System.EventHandler(this.frmCadDoc_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCadDoc_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCadDoc_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.bar_DrawMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar_VisionTemplateList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.dotNetBarManager1.DockTabChange += new DevComponents.DotNetBar.DockTabChangeEventHandler(this.dotNetBarManager1_DockTabChange_1);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
