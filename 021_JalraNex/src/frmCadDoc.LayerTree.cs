/*
 * Keeps the document form's object tree in step with the layers and shapes held by m_core and
 * shown in the zoom view, and rebuilds the property-grid panel when the selection changes. The
 * tree has a root node keyed "ObjectRoot", one child node per layer keyed by its LayerID, and one
 * grandchild per shape keyed by its ID. View and layer events come in through the OnProcess
 * handlers, which dispatch to the _add, _insert, _Select, _DeSelect and ReAddEntity helpers. Layer
 * changes started from the tree first record an action with the zoom control's action manager,
 * then change the tree. Several helpers address layer nodes by position, so the order of layer
 * nodes under the root must match the document's layer list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using HM_PropertyGridView;
using DrataTix;
using HM_BLL_Action;
using DevComponents.DotNetBar;
using Lorderia.Framework.Shapes;
using OblaTia.form;
using DevComponents.AdvTree;
using FenneLin;

namespace JalraNex
{
    public partial class frmCadDoc : Office2007Form , ISerializable
    {
        #region 成员函数
        /// <summary>
        /// Passes the flag unchanged to the zoom control.
        /// </summary>
        public void Paint_Enable(bool bStatue)
        {
            this.m_HansZoomCtrl.Paint_Enable(bStatue);
        }
        /// <summary>
        /// The editing commands below each hand the work to the zoom control, then call Refresh so
        /// the changed shapes are redrawn at once.
        /// </summary>
        public void DoGroup()
        {
            
            m_HansZoomCtrl.DoGroup();
            this.m_HansZoomCtrl.Refresh();
        }
        public void DoUnGroup()
        {
            m_HansZoomCtrl.DoUnGroup();
            this.m_HansZoomCtrl.Refresh();
        }
        public void DoCombina()
        {

            m_HansZoomCtrl.DoCombina();
            this.m_HansZoomCtrl.Refresh();
        }
        public void MoveToOrigin()
        {
            m_HansZoomCtrl.MoveToOrigin();
            this.m_HansZoomCtrl.Refresh();
        }
        public void DoMirrorX()
        {
            m_HansZoomCtrl.DoMirrorX();
            this.m_HansZoomCtrl.Refresh();
        }
        public void DoMirrorY()
        {
            m_HansZoomCtrl.DoMirrorY();
            this.m_HansZoomCtrl.Refresh();
        }
        public void DoHorizontalTurn()
        {
            m_HansZoomCtrl.DoHorizontalTurn();
            this.m_HansZoomCtrl.Refresh();
        }
        public void DoVerticalTurn()
        {
            m_HansZoomCtrl.DoVerticalTurn();
            this.m_HansZoomCtrl.Refresh();
        }
        /// <summary>
        /// fDelta goes unchanged to DoContrac_ExpandShape; its sign and unit are set by the zoom
        /// control.
        /// </summary>
        public void DoContractExpand(float fDelta)
        {
            m_HansZoomCtrl.DoContrac_ExpandShape(fDelta);
            this.m_HansZoomCtrl.Refresh();
        }

        #endregion


        #region 实例成员
        /// <summary>
        /// Rebuilds the property panel (panelEx1) and the entity combo from the selection in e.ele.
        /// A null or empty list clears both and drops mCurrect_Grid. Two or more shapes share one
        /// Many_PropertyGrid, listed as "ALL". One shape gets its own grid from Create_Gird, listed
        /// under its Grid_Name. The null, empty and single-shape paths re-enable
        /// checkBoxX_UseParentPara and buttonX_UseTo; the multi-shape path leaves them as they
        /// were.
        /// </summary>
        private void  OnObjectSelected(object sender, PropertyEventArgs e)
        {
            
            if (e.ele != null)
            {
                if (e.ele.Count == 0)
                {


                    // Controls are removed from the last one back to the first, so a removal does
                    // not shift the indices still to be visited; each removed control is disposed.
                    int count = this.panelEx1.Controls.Count;
                    for (int i = count - 1; i >= 0; --i)
                    {
                        Control ctrl = this.panelEx1.Controls[i];
                        this.panelEx1.Controls.Remove(ctrl);
                        ctrl.Dispose();
                        ctrl = null ;
                    }
                    comboBoxEx_EntityList.Items.Clear();
                    comboBoxEx_EntityList.Text = "";
                    // With no selection there is no current grid, so the old one is dropped.
                    mCurrect_Grid = null;

                    
                    checkBoxX_UseParentPara.Enabled = true;
                    buttonX_UseTo.Enabled = true;


                }
                else
                {
                    if (e.ele.Count > 1)
                    {

                        comboBoxEx_EntityList.Items.Clear();
                        comboBoxEx_EntityList.Text = "";
                        // The combo text is TalteNex._61 followed by the entity count. Three
                        // entities give TalteNex._61 + "3".
                        comboBoxEx_EntityList.Text = TalteNex._61 + e.ele.Count;

                        int count = this.panelEx1.Controls.Count;

                        for (int i = count - 1; i >= 0; --i)
                        {
                            Control ctrl = this.panelEx1.Controls[i];
                            this.panelEx1.Controls.Remove(ctrl);
                            ctrl.Dispose();
                            ctrl = null;
                        }

                        // Old grids are dropped before the new one is added, so the list holds
                        // only the grids of this selection.
                        mLorderia_PropertyGridList.Clear();
                        // The combined grid gets the whole selection and the zoom view rather than
                        // a single shape.
                        HM_PropertyGridView.HM_PropertyGrid.Many_PropertyGrid gridCtrl = new HM_PropertyGridView.HM_PropertyGrid.Many_PropertyGrid();
                        gridCtrl.setobject(e.ele);
                        gridCtrl.SetView(m_HansZoomCtrl);
                        gridCtrl.Show();
                        if (gridCtrl != null)
                        {
                            mLorderia_PropertyGridList.Add(gridCtrl);
                            this.comboBoxEx_EntityList.Items.Add("ALL");
                        }
                        // Index 0 is the "ALL" entry added just above.
                        comboBoxEx_EntityList.SelectedIndex = 0;

                        



                    }
                    else if (e.ele.Count == 1)
                    {


                        comboBoxEx_EntityList.Items.Clear();
                        comboBoxEx_EntityList.Text = "";
                        foreach (var item in this.panelEx1.Controls)
                        {
                            Control control = (Control)item;
                            control.Dispose();
                        }
                        // The grid list is emptied so it matches the single entry about to be
                        // added.
                        mLorderia_PropertyGridList.Clear();
                        // Count is 1 on this path, so the loop runs once. A null grid from
                        // Create_Gird adds neither a list entry nor a combo item.
                        for (int i = 0; i < e.ele.Count; i++)
                        {
                            HM_PropertyGridView.PropertyGrid gridCtrl = this.Create_Gird(e.ele[i]);
                            if (gridCtrl != null)
                            {
                                mLorderia_PropertyGridList.Add(gridCtrl);
                                this.comboBoxEx_EntityList.Items.Add(gridCtrl.Grid_Name);
                            }
                        }
                        comboBoxEx_EntityList.SelectedIndex = 0;
                        checkBoxX_UseParentPara.Enabled = true;
                        buttonX_UseTo.Enabled = true;

                   
                    }
                }
            }
            else 
            {
                //去掉 属性列表
                int count = this.panelEx1.Controls.Count;
                // A null selection gets the same clean-up as an empty one.
                for (int i = count - 1; i >= 0; --i)
                {
                    Control ctrl = this.panelEx1.Controls[i];
                    this.panelEx1.Controls.Remove(ctrl);
                    ctrl.Dispose();
                    ctrl = null;
                }

                //去掉清空实体列表
                comboBoxEx_EntityList.Items.Clear();
                comboBoxEx_EntityList.Text = "";


                mCurrect_Grid = null;



                checkBoxX_UseParentPara.Enabled = true;
                buttonX_UseTo.Enabled = true;

            }

        }

        /// <summary>
        /// 处理视图中实体的操作，同步到树
        /// </summary>
        private void OnProcessObjectAction(object sender, DrataTix.ActionEventArgs e)
        {
            // m_userChange is false for the whole dispatch and set true again at the end. A null
            // or empty shape list always means deselect, whatever the action type.
            m_userChange = false;
            if (e.m_lstEntity == null || e.m_lstEntity.Count == 0)
            {
                _DeSelectShape();
            }
            else
            {
                switch (e.m_EActionType)
                {
                    case EActionType.AddShape:
                        // Several added shapes go in as a batch under their own layers. A single
                        // shape goes under the current layer and its layer is then selected.
                        if (e.m_lstEntity.Count > 1)
                        {
                            _addEntityList(e.m_lstEntity);
                        }
                        else
                        {
                            _addEntity(e.m_lstEntity[0]);
                            SelectShapeLayer(e.m_lstEntity[0]);
                        }
                        break;
                    case EActionType.DeleteShape:
                        // Deleted shapes lose their nodes, and the selection falls back to the
                        // current layer.
                        _DelEntity(e.m_lstEntity);
                        _DeSelectShape();
                        break;
                    case EActionType.SelectShape:
                        // The tree selection follows the selected list, and the first shape's
                        // layer is selected.
                        _SelectEntity(e.m_lstEntity);
                        SelectShapeLayer(e.m_lstEntity[0]);
                        // a rename (UserControl_ZoomView.ShapeRename) comes as a select
                        RefreshShapeNodeNames(e.m_lstEntity);
                        break;
                    case EActionType.DeSelectShape:
                        _DeSelectShape();
                        break;
                    // Deleting the selection and ungrouping rebuild every layer's shape nodes from
                    // the document instead of patching single nodes.
                    case EActionType.DeleteSelectShape:
                    case EActionType.UnGroupShape:
                        // Ungroup (UserControl_ZoomView.DoUnGroup): the group is taken out of its
                        // layer, then its members put in; the shape nodes follow the document.
                        ReAddEntity();
                        break;
                    case EActionType.InsertShape:
                        // Inserted shapes also rebuild all shape nodes. The layer is selected only
                        // when one shape was inserted.
                        ReAddEntity();
                        if (e.m_lstEntity.Count == 1)
                        {
                            SelectShapeLayer(e.m_lstEntity[0]);
                        }
                        break;
                }
            }
            m_userChange = true;
        }

        /// <summary>
        /// 处理图层的操作，同步到树
        /// </summary>
        private void OnProcessLayerObjectAction(object sender, DrataTix.LayerActionEventArgs e)
        {
            // A null layer is ignored for every action type.
            if (e.m_layer == null)
            {
                return;
            }
            switch (e.m_EActionType)
            {
                case EActionType.AddLayer:
                    // The new layer becomes current before its node is built.
                    m_core.SetCurrentLayer(e.m_layer.LayerID);
                    _addLayerNode(e.m_layer);
                    break;
                case EActionType.DeleteLayer:
                    // The layer is removed from the list Get_Layers returns, and the first
                    // remaining layer is made current, only when the layer's node exists in the
                    // tree. Its node is then taken off the root.
                    List<LorderiaLayer> layerList = m_core.Get_Layers();
                    DevComponents.AdvTree.Node layerNode = advTree_ObjectList.FindNodeByDataKey(e.m_layer.LayerID + "");
                    if (layerNode != null)
                    {
                        layerNode.Nodes.Clear();
                        layerList.Remove(e.m_layer);
                        m_core.SetCurrentLayer(layerList[0].LayerID);
                    }
                    DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
                    if (rootNode != null)
                    {
                        rootNode.Nodes.Remove(layerNode);
                    }
                    break;
                case EActionType.InsertLayer:
                    // The layer goes back at its saved position; see _insertLayer.
                    _insertLayer(e.m_layer);
                    break;
            }
        }

        /// <summary>
        /// 图层属性改变后刷新树上的图层名
        /// </summary>
        private void OnProcessLayerPropertyChangedAction(object sender, DrataTix.LayerPropertyEventArgs e)
        {
            // Only node text is updated; colours are left as they were. Layers with no node in the
            // tree are skipped.
            if (e.m_layerList.Count == 0)
            {
                return;
            }
            foreach (LorderiaLayer layer in e.m_layerList)
            {
                DevComponents.AdvTree.Node layerNode = advTree_ObjectList.FindNodeByDataKey(layer.LayerID + "");
                if (layerNode != null)
                {
                    layerNode.Text = layer.LayerName;
                }
            }
        }

        /// <summary>
        /// 用新的图层列表替换文档图层，并重建树
        /// </summary>
        private void OnProcessLayerSetAction(object sender, DrataTix.LayerSetEventArgs e)
        {
            // An empty list is ignored, so the document keeps its layers. Otherwise m_core's
            // layers are replaced by e.m_layerList in the same order, and every shape is tied to
            // this zoom control with SetView. The tree is then rebuilt from the new list: one
            // coloured, checked layer node per layer, with one checked node per shape.
            if (e.m_layerList.Count == 0)
            {
                return;
            }

            m_core.Get_Layers().Clear();
            foreach (LorderiaLayer layer in e.m_layerList)
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    I_HM_EntityCommon entity = (I_HM_EntityCommon)shape;
                    entity.SetView(ref m_HansZoomCtrl);
                }
                m_core.Get_Layers().Add(layer);
            }

            DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
            if (rootNode != null)
            {
                rootNode.Nodes.Clear();
                foreach (LorderiaLayer layer in e.m_layerList)
                {
                    DevComponents.AdvTree.Node layerNode = new DevComponents.AdvTree.Node();
                    layerNode.Text = layer.LayerName;
                    layerNode.DataKey = layer.LayerID + "";
                    layerNode.TagString = layer.ObjectType + "";
                    layerNode.CheckBoxVisible = true;
                    layerNode.Checked = true;
                    layerNode.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
                    ChangeDisplayNodeColor(layerNode, layer.ColorRGB);

                    if (layer.ShapeList.Count > 0)
                    {
                        foreach (LorderiaShape shape in layer.ShapeList)
                        {
                            DevComponents.AdvTree.Node child_node = new DevComponents.AdvTree.Node();
                            child_node.Text = shape.GetShapeName();
                            child_node.DataKey = shape.GetID() + "";
                            child_node.TagString = shape.ShapeType + "";
                            child_node.CheckBoxVisible = true;
                            child_node.Checked = true;
                            child_node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
                            layerNode.Nodes.Add(child_node);
                        }
                    }

                    rootNode.Nodes.Add(layerNode);
                    // The node whose key matches m_core's current layer is selected; the current
                    // layer itself is not changed here.
                    if (layerNode.DataKey.Equals(m_core.GetCurrentLayer().LayerID + ""))
                    {
                        advTree_ObjectList.SelectedNode = layerNode;
                    }
                }
                advTree_ObjectList.ExpandAll();
            }
        }



        #region 处理单行函数

        /// <summary>
        /// 创建图层
        /// </summary>
        private void buttonItem_AddLayer_Click(object sender, EventArgs e)
        {
            // m_userChange is false while the layer and its node are created.
            this.m_userChange = false;

            ProcessAddLayer(sender, e);

            this.m_userChange = true;

        }
        /// <summary>
        /// When AddNewLayer fails, a message is shown and nothing else changes. Otherwise an
        /// ActionAddLayer for the new current layer is recorded before its node is built, so the
        /// undo and redo state read in _addLayerNode already includes it.
        /// </summary>
        public void ProcessAddLayer(object sender, EventArgs e)
        {
            if (!m_core.AddNewLayer())
            {
                MessageBox.Show(TalteNex._62); 
                return;
            }
            HM_BLL_Action.Action_Base action = new ActionAddLayer(this.m_core.GetCurrentLayer());
            action.SetView(this.m_HansZoomCtrl);
            this.m_HansZoomCtrl.GetActionManager().AddAction(ref action);
            //否则 产生新的图层
            _addLayerNode(this.m_core.GetCurrentLayer());
        }
        /// <summary>
        /// 当新建，载入文档时显示图层info到树上
        /// </summary>
        /// <param name="alyer"></param>
        public void _addLayerNode(LorderiaLayer alyer)
        {
            //文档加载时创建树节点
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
            // The layer's own name is changed here: layerCreateIndex is appended, then the counter
            // goes up. With the counter at 2, a layer named "Layer" becomes "Layer2" and the next
            // layer gets 3. Calling this again for the same layer would add a second suffix.
            alyer.LayerName = alyer.LayerName + this.layerCreateIndex + "";
            node.Text = alyer.LayerName;
            node.DataKey = alyer.LayerID + "";
            node.TagString = alyer.ObjectType + "";

            layerCreateIndex++;


            DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");

            if (rootNode != null)
            {

                node.Visible = true;
                node.CheckBoxVisible = true;
                node.Checked = true;


                rootNode.Nodes.Add(node);
                advTree_ObjectList.SelectedNode = node;
                // The node's position under the root is saved on the layer; _insertLayer reinserts
                // at this index.
                alyer.m_layerIndexWithinObjectList = advTree_ObjectList.SelectedNode.Index;
            }

            node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
            //如果有实体，就新建树节点

            if (alyer.shapeList.Count > 0)
            {
                foreach (LorderiaShape it in alyer.shapeList)
                {
                    DevComponents.AdvTree.Node child_node = new DevComponents.AdvTree.Node();
                    child_node.Text = it.GetShapeName();
                    child_node.DataKey = it.GetID() + "";
                    child_node.TagString = it.ShapeType + "";
                    child_node.CheckBoxVisible = true;
                    child_node.Checked = true;


                    node.Nodes.Add(child_node);
                }
            }
            advTree_ObjectList.ExpandAll();

            //重置按钮状态
            bool bAbleRedo = this.m_HansZoomCtrl.GetActionManager().IsAbleToRedo();
            bool bAbleUndo = this.m_HansZoomCtrl.GetActionManager().IsAbleToUndo();
            this.fathter_win.RedoUndoButtonDisplay(bAbleRedo, bAbleUndo);

            //刷新标刻参数和然后显示当前层按钮
            ChangeDisplayNodeColor(node, alyer.ColorRGB);//再载入颜色以显示图层颜色
            // A null selection clears the property panel and entity combo through
            // OnObjectSelected.
            DrataTix.PropertyEventArgs evt = new DrataTix.PropertyEventArgs(null, true, true);
            OnObjectSelected(this, evt);
            // A new layer starts with its own mark settings rather than the parent's.
            alyer.MarkParameters.m_bUseParentSetting = false;

            // The new layer node is handed to _ProcessShapeMouseDown with no event arguments, as
            // if it had been clicked.
            _ProcessShapeMouseDown(node, null);
        }
        /// <summary>
        /// Fills a 10 by 10 bitmap pixel by pixel with c and sets it as the node's image, giving
        /// the layer's colour swatch. Each call creates a new bitmap.
        /// </summary>
        private void ChangeDisplayNodeColor(DevComponents.AdvTree.Node node, Color c)
        {
            Bitmap img = new Bitmap(10, 10);
            for (int i = 0; i < img.Width; i++)
            {
                for (int j = 0; j < img.Height; j++)
                {
                    img.SetPixel(i, j, c);
                }
            }
            node.Image = img;
        }
        /// <summary>
        /// 刷新图层名字和颜色
        /// </summary>
        private void Change_LayerName()
        {
            // Walks the children of the first top-level node and matches each one to m_core's
            // layers by comparing DataKey with the LayerID text. Matching nodes take the layer's
            // name and colour; nodes with no matching layer are left alone.
            for (int i = 0; i < this.advTree_ObjectList.Nodes[0].Nodes.Count; i++)
            {
                for (int j = 0; j < this.m_core.Get_Layers().Count; j++)
                {
                    uint layerID = this.m_core.Get_Layers()[j].LayerID;
                    if (this.advTree_ObjectList.Nodes[0].Nodes[i].DataKey.Equals(""+layerID))
                    {
                        //修改名称
                        this.advTree_ObjectList.Nodes[0].Nodes[i].Text = this.m_core.Get_Layers()[j].LayerName;
                        ChangeDisplayNodeColor(this.advTree_ObjectList.Nodes[0].Nodes[i], this.m_core.Get_Layers()[j].ColorRGB);
                    }
                }
            }


            //将图层颜色传到数据结构中的实体中
            for (int i = 0; i < m_core.Get_Layers().Count; i++)
            {
                // Every shape takes its layer's colour, replacing any colour the shape had before.
                for (int j = 0; j < m_core.Get_Layers()[i].ShapeList.Count; j++)
                {
                    m_core.Get_Layers()[i].ShapeList[j].ColorRGB = m_core.Get_Layers()[i].ColorRGB;
                }
            }
        }
        /// <summary>
        /// 图层树方式删除选中节点对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ProcessDeleteNode(object sender, EventArgs e)
        {
            // What is deleted depends on the selected node's TagString. A layer node deletes that
            // layer, and the last remaining layer can't be deleted. Any other node hands the
            // deletion to the zoom control. With no selected node nothing happens.
            DevComponents.AdvTree.Node delNode = advTree_ObjectList.SelectedNode;

            if (delNode != null)
            {
                HM_BLL_Action.Action_Base action = null;

                bool bSucc = false;
                if (delNode.TagString.Equals(LORDERIA.ObjectLibrary.EN_OtherObjectType.LAYER + ""))
                {
                    IList<LorderiaLayer> layerList = m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);

                    int iLayerListCount = layerList.Count;
                    int nLayerIndex = 0;
                    if (1 == iLayerListCount)
                    {
                        MessageBox.Show(TalteNex._63);
                        return;
                    }
                    DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
                    if (rootNode != null)
                    {
                        for (int i = 0; i < layerList.Count; i++)
                        {
                            LorderiaLayer layer = layerList[i];
                            if (advTree_ObjectList.SelectedNode.DataKey.Equals(layer.LayerID + ""))
                            {
                                // The layer's position in the list is saved before removal, so
                                // _insertLayer can put it back in the same place on undo.
                                layer.m_layerIndexWithinObjectList = i;
                                action = new ActionDeleteLayer(layer);
                                action.SetView(this.m_HansZoomCtrl);
                                // The delete action is recorded before the layer leaves the list
                                // and the tree.
                                this.m_HansZoomCtrl.GetActionManager().AddAction(ref action);


                                layerList.Remove(layer);


                                nLayerIndex =  rootNode.Nodes.IndexOf(advTree_ObjectList.SelectedNode);
                                rootNode.Nodes.Remove(advTree_ObjectList.SelectedNode);
                                bSucc = true;
                                break;
                            }
                        }
                    }


                    DevComponents.AdvTree.Node currentLayerNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");

                    // The selection moves to the previous layer node, or to the new first node
                    // when the first was deleted. Deleting the node at index 2 selects index 1;
                    // deleting index 0 selects the one now at index 0.
                    if(nLayerIndex == 0)
                    {
                        advTree_ObjectList.SelectedNode = currentLayerNode.Nodes[0];
                    }
                    else
                    {
                        advTree_ObjectList.SelectedNode = currentLayerNode.Nodes[nLayerIndex-1];
                    }
                }
                else //删除对象
                {

                    // Shape deletion goes through the zoom control's SetTool_Del; the tree is not
                    // changed in this method.
                    m_HansZoomCtrl.SetTool_Del();
                    
                }

                //删除操作都要刷新视图，更重要的是因为文档上的Undo，Redo按钮，记录了视图的对象的变化，而树上与文档对象的变化是一致的，而在文档上加载树，所有要刷新文档
                RefreshCadCtrl();

                // Repaints the form and its child controls.
                base.Invalidate(true);
                // The node selected after the deletion is handled as if it had been clicked.
                _ProcessShapeMouseDown(advTree_ObjectList.SelectedNode,e);


            }

        }
        /// <summary>
        /// 属性网格方式删除选中节点对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem_DeleteNode_Click(object sender, EventArgs e)
        {
            // Uses the same path as deleting from the tree.
            _ProcessDeleteNode(sender, e);
        }
        /// <summary>
        /// 修改图层属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem_Property_Click(object sender, EventArgs e)
        {
            // The current layer goes into the action's old state before the dialog opens. The same
            // list is then given as the new state, and the action is recorded whether the dialog
            // returns OK or not.
            HM_BLL_Action.ActionChangeLayerProperty action = new ActionChangeLayerProperty();
            action.SetView(this.m_HansZoomCtrl);
            List<LorderiaLayer> oldlist = new List<LorderiaLayer>();
            oldlist.Add(m_core.GetCurrentLayer());
            action.SetOldState(oldlist);

            // The dialog gets all of the document's layers and the current one.
            LayerProperty frm = new LayerProperty(this.m_core.Get_Layers(), this.m_core.GetCurrentLayer());
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Only OK refreshes the tree's layer names and colours and pushes the colours onto
                // the shapes.
                Change_LayerName();  
            }

            action.SetNewState(oldlist);
            HM_BLL_Action.Action_Base tempaction = action;
            tempaction.SetView(m_HansZoomCtrl);
            this.m_HansZoomCtrl.GetActionManager().AddAction(ref tempaction);

            
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frm.Dispose();
        }
        #endregion

        #region 处理CAD对象单项操作:Add，Del，Select

        /// <summary>
        /// 创建一个新对象
        /// </summary>
        /// <param name="theEntity"></param>
        private void _addEntity(LorderiaShape theEntity)
        {
            // The shape's node goes under the current layer's node, not under the node for its own
            // LayerID. When that layer node is missing, the node is built but never added.
            m_userChange = false;
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
            node.Text = theEntity.GetShapeName();
            node.DataKey = theEntity.GetID() + "";
            node.TagString = theEntity.ShapeType + "";
            node.CheckBoxVisible = true;
            node.Checked = true;

            // Adding a shape turns marking back on for the current layer, and its node is checked
            // to match.
            m_core.GetCurrentLayer().EnableMarking = true;

            DevComponents.AdvTree.Node currentLayerNode = advTree_ObjectList.FindNodeByDataKey(m_core.GetCurrentLayer().LayerID + "");

            if (currentLayerNode != null)
            {
                currentLayerNode.Nodes.Add(node);
                currentLayerNode.Checked = true;
                node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
                advTree_ObjectList.SelectedNode = node;
                // The node's index under its layer is saved on the shape for reinsertion by
                // _insertEntity. A layer that already has 4 shape nodes gives index 4.
                theEntity.m_shapeIndexWithinLayer = advTree_ObjectList.SelectedNode.Index;
            }

            m_userChange = true;
            
        }
        /// <summary>
        /// Each shape goes under the node of its own LayerID. The tree is wrapped in BeginUpdate
        /// and EndUpdate so it repaints once for the whole batch. The index saved on each shape is
        /// its layer's node count before the add, plus the shape's position in the whole batch.
        /// </summary>
        private void _addEntityList(List<LorderiaShape> theEntityList)
        {
            m_userChange = false;
            LorderiaLayer tempLayer = m_core.GetCurrentLayer();
            this.advTree_ObjectList.SelectedNodes.Clear();
            int i = 0;
            this.advTree_ObjectList.BeginUpdate();
            foreach (LorderiaShape theEntity in theEntityList)
            {
                DevComponents.AdvTree.Node Parentnode = advTree_ObjectList.FindNodeByDataKey(theEntity.LayerID + "");
                //1 防止撤销的时候 将弹出的实体 列表加到 渲染点类型对象的层中
                //2 当放回到原来的层的时候 产生索引的位置
                int index = Parentnode.Nodes.Count;
                    

                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                node.Text = theEntity.GetShapeName();
                node.DataKey = theEntity.GetID() + "";
                node.TagString = theEntity.ShapeType + "";
                node.CheckBoxVisible = true;
                node.Checked = true;
                node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);

                if (Parentnode != null)
                {
                    Parentnode.Nodes.Add(node);
                    advTree_ObjectList.SelectedNode = node;
                    theEntity.m_shapeIndexWithinLayer = index + i;
                }
                i++;
            }
            // Marking is turned on for the layer that was current at the start, not for each
            // shape's layer.
            tempLayer.EnableMarking = true;
            this.advTree_ObjectList.EndUpdate();
            m_userChange = true;
        }
        /// <summary>
        /// 插入一个对象
        /// </summary>
        /// <param name="theEntity"></param>
        private void _insertEntity(LorderiaShape theEntity)
        {
            // Finds the layer that matches the shape's LayerID and puts the node back at the
            // shape's saved m_shapeIndexWithinLayer. The node is appended when the layer has no
            // shape nodes or the saved index is past the end. With 2 nodes, index 5 appends at
            // position 2 and index 1 inserts at position 1. Index 2 equals the count and also
            // lands at the end.
            m_userChange = false;
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
            node.Text = theEntity.GetShapeName();
            node.DataKey = theEntity.GetID() + "";
            node.TagString = theEntity.ShapeType + "";
            node.CheckBoxVisible = true;
            node.Checked = true;

          

            IList<LorderiaLayer> list = m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);

            LorderiaLayer tempLayer = null;
            int iFoundLayerIndex = -1;
            for (int i = 0; i < list.Count; i++)
            {
                tempLayer = list[i];

                if (theEntity.LayerID == tempLayer.LayerID)
                {

                    iFoundLayerIndex = i;
                    DevComponents.AdvTree.Node ccNode = advTree_ObjectList.FindNodeByDataKey(tempLayer.LayerID + "");
                    if (ccNode != null)
                    {

                        if (ccNode.Nodes.Count == 0 || ccNode.Nodes.Count < theEntity.m_shapeIndexWithinLayer)
                        {
                            ccNode.Nodes.Add(node);
                        }
                        else
                        {
                            ccNode.Nodes.Insert(theEntity.m_shapeIndexWithinLayer, node);
                        }
                        // The layer node's check follows the shape's EnableMarking, and the index
                        // is saved again from where the node actually landed.
                        ccNode.Checked = theEntity.EnableMarking;
                        node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
                        advTree_ObjectList.ExpandAll();
                        advTree_ObjectList.SelectedNode = node;
                        theEntity.m_shapeIndexWithinLayer = advTree_ObjectList.SelectedNode.Index;

                    }
                    break;
                }
            }
            // tempLayer is the matching layer, or the last layer in the list when none matched.
            tempLayer.EnableMarking = true;

            m_userChange = true;


          
            
          
        }
        /// <summary>
        /// For each document layer i, the shape nodes of the root's i-th child are cleared and
        /// rebuilt from that layer's shapes, with each check mark taken from EnableMarking. The
        /// layer nodes stay, so their names, colours and checks are kept. The root needs at least
        /// as many children as there are layers, in the same order.
        /// </summary>
        private void ReAddEntity()
        {
            DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
            IList<LorderiaLayer> list = m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);
            advTree_ObjectList.BeginUpdate();
            for (int i = 0; i < list.Count; i++)
            {
                rootNode.Nodes[i].Nodes.Clear();
                for (int j = 0; j < list[i].ShapeList.Count; j++)
                {
                    LorderiaShape tempEntity = list[i].shapeList[j];
                    DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                    node.Text = tempEntity.GetShapeName();
                    node.DataKey = tempEntity.GetID() + "";
                    node.TagString = tempEntity.ShapeType + "";
                    node.CheckBoxVisible = true;
                    node.Checked = tempEntity.EnableMarking;

                   

                    node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);

                    rootNode.Nodes[i].Nodes.Add(node);

                }
            }
            advTree_ObjectList.EndUpdate();
        }
        /// <summary>
        /// 插入一个图层
        /// </summary>
        /// <param name="alyer"></param>
        private void _insertLayer(LorderiaLayer alyer)
        {
            //文档加载时创建树节点
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
            node.Text = alyer.LayerName;
            node.DataKey = alyer.LayerID + "";
            node.TagString = alyer.ObjectType + "";


            DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");

            if (rootNode != null)
            {

                node.CheckBoxVisible = true;
                node.Checked = alyer.EnableMarking;
              
                // The node is reinserted at the position saved by _addLayerNode or, for a
                // deleted layer, by _ProcessDeleteNode. The name is used as it is, because the
                // counter suffix was already added when the layer was first created.
                rootNode.Nodes.Insert(alyer.m_layerIndexWithinObjectList, node);
                
            }

            node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);

            //如果有实体，就新建树节点

            if (alyer.shapeList.Count > 0)
            {
                foreach (LorderiaShape it in alyer.shapeList)
                {
                    DevComponents.AdvTree.Node child_node = new DevComponents.AdvTree.Node();
                    child_node.Text = it.GetShapeName();
                    child_node.DataKey = it.GetID() + "";
                    child_node.TagString = it.ShapeType + "";
                    child_node.CheckBoxVisible = true;
                    child_node.Checked = it.EnableMarking;


                    child_node.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);

                    node.Nodes.Add(child_node);
                    
                }
            }
           
            // The colour swatch is set again because the node here is new.
            ChangeDisplayNodeColor(node, alyer.ColorRGB);//再重载颜色以显示图层颜色
            DrataTix.PropertyEventArgs evt = new DrataTix.PropertyEventArgs(null, true, true);
            OnObjectSelected(this, evt);//新创建的图层是当前层，跟新当前层属性窗口

            advTree_ObjectList.ExpandAll();
        }


        /// <summary>
        /// 选中对象
        /// </summary>
        /// <param name="theEntity"></param>
        private void _SelectEntity(LorderiaShape theEntity)
        {
            // Looks up the shape's node by its ID, and does nothing when there is none. Otherwise
            // it selects the node, shows the shape's mark parameters, makes its layer current
            // through Set_CurrectLayer and sets up the parameter controls.
            DevComponents.AdvTree.Node node = advTree_ObjectList.FindNodeByDataKey(theEntity.GetID() + "");

            if (node != null)
            {
                advTree_ObjectList.SelectedNode = node;
                advTree_ObjectList.ExpandAll();
                advTree_ObjectList.Refresh();

                markParameter1.RefrehUI(theEntity.MarkParameters); //将选中图层的参数显示出来
                Set_CurrectLayer(theEntity);//解决 如果当前为空 则选中实体后 将实体所在的参数读取出来，更新当前层的参数stepm.ini文件

                Judge_Parameter_Diaplay(theEntity.MarkParameters);
                ShapeParameterDisable();
    
                // Selecting a shape turns marking back on for it and, below, for its layer, and
                // both nodes are checked to match.
                theEntity.EnableMarking = true;
                node.Checked = true;
              

                LorderiaLayer tempLayer = null;
                IList<LorderiaLayer> list = m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);

                int iFoundLayerIndex = -1;
                for (int i = 0; i < list.Count; i++)
                {
                    tempLayer = list[i];

                    if (theEntity.LayerID == tempLayer.LayerID)
                    {
                        iFoundLayerIndex = i;
                        break;
                    }
                }
                // When no layer matched, the last layer in the list is the one changed.
                tempLayer.EnableMarking = true;

                DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
                if (rootNode != null)
                {
                    for (int i = 0; i < rootNode.Nodes.Count; i++)
                    {
                        DevComponents.AdvTree.Node ccNode = rootNode.Nodes[i];

                        if (ccNode.DataKey.Equals(theEntity.LayerID + ""))
                        {
                            ccNode.Checked = true;
                            break;
                        }
                    }
                }

            }

        }
        /// <summary>
        /// For more than one shape, the tree's multi-selection is rebuilt from the bSelect flag of
        /// every shape in the document, not from the list passed in. Shape j of layer i maps to
        /// node j under layer node i. The layer is made current only when all listed shapes share
        /// one LayerID.
        /// </summary>
        private void _SelectEntity(List<LorderiaShape> theEntityList)
        {

            if (theEntityList.Count > 1)
            {
                this.advTree_ObjectList.SelectedNodes.Clear();
                this.advTree_ObjectList.BeginUpdate();
                DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
                IList<LorderiaLayer> list = m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);
                for (int i = 0; i < list.Count; i++)
                {
                    for (int j = 0; j < list[i].ShapeList.Count; j++)
                    {
                        if (list[i].shapeList[j].bSelect == true)
                        {
                            advTree_ObjectList.SelectedNodes.Add(rootNode.Nodes[i].Nodes[j]);//避免addrang方法，会触发SelectedNodeChanged event
                        }
                    }
                }
                this.advTree_ObjectList.EndUpdate();

                //上面已经刷新树的状态，但后面得处理放到OnSelectedNodeChange时处理，为避免链接件，检查是否都是属于同图层下的实体：
                bool bSameLayerEntity = true;
                // Neighbouring pairs are compared, so one difference is enough to return. With
                // LayerIDs 1, 1, 2 the second pair differs, and the current layer stays as it was.
                for (int i = 0; i < theEntityList.Count - 1; i++)
                {
                    if (theEntityList[i].LayerID != theEntityList[i + 1].LayerID)
                    {
                        bSameLayerEntity = false;
                        break;
                    }
                }
                if (!bSameLayerEntity)
                {
                    return;
                }

                Set_CurrectLayer(theEntityList[0]);//解决 如果当前为空 则选中实体后 将实体所在的参数读取出来

                SelectShapeLayer(theEntityList[0]);
            }
            else
            { //选中单个实体对应的节点
                // For one shape, every shape node is scanned for a matching ID; when several
                // match, the last one wins.
                DevComponents.AdvTree.Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                for (int i = 0; i < rootNode.Nodes.Count; i++)
                {
                    for (int j = 0; j < rootNode.Nodes[i].Nodes.Count; j++)
                    {
                        if (theEntityList[0].GetID().ToString() == rootNode.Nodes[i].Nodes[j].DataKey.ToString())
                        {
                            node = rootNode.Nodes[i].Nodes[j];
                        }
                    }
                }
                if (node != null)
                {
                    advTree_ObjectList.SelectedNode = node;
                    Set_CurrectLayer(theEntityList[0]);//解决 如果当前为空 则选中实体后  将实体所在的参数读取出来

                    SelectShapeLayer(theEntityList[0]);
                }





            }
        }
        /// <summary>
        /// The nodes of these shapes take their present names (a rename, a text's new content).
        /// </summary>
        private void RefreshShapeNodeNames(List<LorderiaShape> theEntityList)
        {
            // IDs are turned into the same strings used as node DataKeys. When an ID appears
            // twice, the last shape in the list is used.
            Dictionary<string, LorderiaShape> shapes = new Dictionary<string, LorderiaShape>();
            foreach (LorderiaShape shape in theEntityList)
            {
                shapes[shape.GetID() + ""] = shape;
            }
            LorderiaShape named;
            // Only shape nodes directly under layer nodes are visited. Nodes whose key is not in
            // the list keep their text.
            foreach (DevComponents.AdvTree.Node layerNode in advTree_ObjectList.FindNodeByDataKey("ObjectRoot").Nodes)
            {
                foreach (DevComponents.AdvTree.Node node in layerNode.Nodes)
                {
                    if (shapes.TryGetValue(node.DataKey + "", out named))
                    {
                        node.Text = named.GetShapeName();
                    }
                }
            }
        }

        /// <summary>
        /// Clicking empty space falls back to the current layer. Its node is selected among the
        /// first top-level node's children, and its mark parameters are shown. An empty selection
        /// is then passed to OnObjectSelected, which clears the property panel and entity combo and
        /// re-enables the two controls.
        /// </summary>
        private void _DeSelectShape()
        {
            //点击空白处时 自动转到 当前层
            String layer_ID = m_core.GetCurrentLayer().LayerID + "";
            foreach (DevComponents.AdvTree.Node node in advTree_ObjectList.Nodes[0].Nodes)
            {
                if (node.DataKey.Equals(layer_ID))
                {
                    advTree_ObjectList.SelectedNode = node;
                    break;
                }
            }
            markParameter1.RefrehUI(m_core.GetCurrentLayer().MarkParameters);
            Judge_Parameter_Diaplay(m_core.GetCurrentLayer().MarkParameters);

            List<LorderiaShape> list = new List<LorderiaShape>();
            PropertyEventArgs evt = new DrataTix.PropertyEventArgs(list, true, true);
            OnObjectSelected(this, evt);
        }
        #endregion



        #endregion

        
    }
}
