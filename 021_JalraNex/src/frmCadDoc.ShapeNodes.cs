/*
 * Keeps the object tree of a CAD document form in step with its layers and shapes. It turns clicks
 * and check-box changes on that tree into canvas selection, current-layer changes, marking flags
 * and the laser parameter display in markParameter1. The tree has a root node keyed "ObjectRoot".
 * Under it are layer nodes, tagged EN_OtherObjectType.LAYER and keyed by LayerID, and under those
 * are shape nodes keyed by the shape's GetID() text. Each handler finds the model object again by
 * comparing a node's DataKey with an ID's string form. The handlers share m_core's document and
 * current layer, the zoom control's selection manager, and the m_bHoldSelectNode and
 * m_bAdvTreeCheckFlag flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;


using LORDERIA.ObjectLibrary;

using Lorderia.Framework.Shapes;

using GlobalManager;
using DrataTix;
using CalvaLio;






namespace JalraNex
{
    public partial class frmCadDoc : DevComponents.DotNetBar.Office2007Form, ISerializable
    {
        /// <summary>
        /// Shows the mark parameters of the layer that owns the shape in markParameter1 and sets
        /// the use-parent checkbox to match. The owning layer is found by a linear scan that
        /// compares LayerID values.
        /// </summary>
        private void SelectShapeLayer(LorderiaShape shape)
        {
            LorderiaLayer tempLayer = null;
            IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            int listIndexLayer = -1;
            for (int i = 0; i < listLayers.Count; i++)
            {
                tempLayer = listLayers[i];
                if (shape.LayerID == tempLayer.LayerID)
                {
                    listIndexLayer = i;
                    break;
                }
            }
            
            markParameter1.RefrehUI(tempLayer.MarkParameters);

            Judge_Parameter_Diaplay(tempLayer.MarkParameters);
        }
        /// <summary>
        /// 删除界面上的图元实体。
        /// </summary>
        /// <param name="theEntity">传入的图元实体。</param>
        private void _delEntity(LorderiaShape theEntity)
        {
            // Removes shape nodes, under any layer node, whose DataKey equals this shape's ID
            // text; the root and layer nodes stay. Does nothing when the tree has no root node.
            string shapeID = theEntity.GetID().ToString();
            Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
            if (rootNode != null)
            {
                for (int i = 0; i < rootNode.Nodes.Count; i++)
                {
                    Node second = rootNode.Nodes[i];
                    for (int j = 0; j < second.Nodes.Count; j++)
                    {
                        Node nowNode = second.Nodes[j];
                        if (nowNode.DataKey.Equals(shapeID))
                        {
                            second.Nodes.Remove(nowNode);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 删除界面上的图元实体。
        /// </summary>
        /// <param name="shapeList">传入的图元实体列表。</param>
        private void _DelEntity(List<LorderiaShape> shapeList)
        {
            // Rebuilds the shape nodes of each layer from the document instead of removing single
            // nodes. Each layer node is emptied and refilled with that layer's shapes whose
            // bSelect is false, so shapes still flagged as selected drop out of the tree. Layer i
            // of the document list is written into root child i, so the root's children must be at
            // least as many as the layers and in the same order.
            Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
            IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            // BeginUpdate and EndUpdate bracket the rebuild, so the tree is laid out and repainted
            // once at the end rather than after each node change.
            advTree_ObjectList.BeginUpdate();

            for (int i = 0; i < listLayers.Count; i++)
            {
                rootNode.Nodes[i].Nodes.Clear();
                for (int j = 0; j < listLayers[i].ShapeList.Count; j++)
                {
                    if (!listLayers[i].shapeList[j].bSelect)
                    {
                        LorderiaShape passBlock = listLayers[i].shapeList[j];
                        // Each new node carries the keys the click handlers look up later: DataKey
                        // is the shape ID text, TagString the shape type, and the check box
                        // mirrors the shape's EnableMarking.
                        Node second = new Node();
                        second.Text = passBlock.GetShapeName();
                        second.DataKey = passBlock.GetID().ToString();
                        second.TagString = passBlock.ShapeType.ToString();
                        second.CheckBoxVisible = true;
                        second.Checked = listLayers[i].shapeList[j].EnableMarking;
                        // Shape nodes get ShapeNode_MouseUp here, which is the path by which
                        // check-box changes on them reach _ProcessCheckShapeNodeClick.
                        second.NodeMouseUp += new MouseEventHandler(ShapeNode_MouseUp);
                        rootNode.Nodes[i].Nodes.Add(second);
                    }
                }
            }
            advTree_ObjectList.EndUpdate();
        }
        /// <summary>
        /// Removes one tree node for each shape in shapeList. For each shape the layer nodes are
        /// searched in order, and the search stops at the first node whose DataKey matches. A shape
        /// ID that appears under two layer nodes therefore loses only its first node. Does nothing
        /// when the tree has no root node.
        /// </summary>
        private void _delEntity(List<LorderiaShape> shapeList)
        {
            Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
            if (rootNode == null)
                return;
            string shapeID = "";
            bool IsShapeClicked = false;
            foreach (LorderiaShape s in shapeList)
            {
                shapeID = s.GetID().ToString();
                for (int i = 0; i < rootNode.Nodes.Count; i++)
                {
                    Node second = rootNode.Nodes[i];
                    for (int j = 0; j < second.Nodes.Count; j++)
                    {
                        Node nowNode = second.Nodes[j];
                        if (nowNode.DataKey.Equals(shapeID))
                        {
                            second.Nodes.Remove(nowNode);
                            IsShapeClicked = true;
                            break;
                        }
                    }
                    if (IsShapeClicked)
                    {
                        // The flag is reset before leaving the layer loop, so the search for the
                        // next shape in shapeList starts unmarked.
                        IsShapeClicked = false;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Makes the layer that owns theEntity the current layer in m_core, matching on LayerID.
        /// </summary>
        private void Set_CurrectLayer(LorderiaShape theEntity)
        {
            LorderiaLayer tempLayer = null;
            IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            int listIndexLayer = -1;
            for (int i = 0; i < listLayers.Count; i++)
            {
                tempLayer = listLayers[i];
                if (theEntity.LayerID == tempLayer.LayerID)
                {
                    listIndexLayer = i;
                    break;
                }
            }
            m_core.SetCurrentLayer(tempLayer.LayerID);
        }
        /// <summary>
        /// Sets the use-parent checkbox and the laser text boxes from the two flags of a parameter
        /// set. The checkbox mirrors m_bUseParentSetting, and the text boxes are editable only when
        /// both m_bUseParentSetting and m_bUseProfileSetting are false. For example, parent false
        /// with profile true gives an unchecked, enabled checkbox and disabled boxes. A null set
        /// unchecks and disables the checkbox and leaves the text boxes as they were.
        /// </summary>
        private void Judge_Parameter_Diaplay(DefaultMarkParemeterStruct parameter)
        {
            // m_userChange stays false for all the checkbox writes below and is set back to true
            // only at the end, so code that reads it during these writes sees them as not made by
            // the user.
            m_userChange = false;
            if (parameter == null)
            {
                this.checkBoxX_UseParentPara.Checked = false;
                this.checkBoxX_UseParentPara.Enabled = false;
               
            }
            
            else if (parameter.m_bUseParentSetting == false && parameter.m_bUseProfileSetting == false)
            {
                this.checkBoxX_UseParentPara.Checked = false;
                this.checkBoxX_UseParentPara.Enabled = true;
                markParameter1.setLaserPropertyTextBoxEnabled();
            }
            else if (parameter.m_bUseParentSetting == false && parameter.m_bUseProfileSetting == true)
            {
                this.checkBoxX_UseParentPara.Checked = false;
                this.checkBoxX_UseParentPara.Enabled = true;
                markParameter1.setLaserPropertyTextBoxDisabled();
            }
            else if (parameter.m_bUseParentSetting == true && parameter.m_bUseProfileSetting == false)
            {
                this.checkBoxX_UseParentPara.Checked = true;
                this.checkBoxX_UseParentPara.Enabled = true;
                markParameter1.setLaserPropertyTextBoxDisabled();
            }
            else if (parameter.m_bUseParentSetting == true && parameter.m_bUseProfileSetting == true)
            {
                this.checkBoxX_UseParentPara.Checked = true;
                this.checkBoxX_UseParentPara.Enabled = true;
                markParameter1.setLaserPropertyTextBoxDisabled();
            }

            m_userChange = true;
        }
        /// <summary>
        /// Handles a check-box change on a tree node and is called from ShapeNode_MouseUp. Returns
        /// 0 when done, or a negative value when the node, its layer or its shape is not found.
        /// Root, layer and shape nodes take separate branches chosen by TagString. A null sender
        /// returns -1; a sender that is not a Node throws at the cast.
        /// </summary>
        private int _ProcessCheckShapeNodeClick(object sender, EventArgs e)
        {
            Node theNode = null;
            theNode = (Node)sender;

            if (theNode == null)
                return -1;

            if (theNode.TagString.Equals("ObjectRoot"))
            {                
                // For the root node the panel shows m_rootParameterStruct with editable text
                // boxes, the canvas selection is cleared, and an empty selection list is reported
                // to OnObjectSelected.
                markParameter1.RefrehUI(m_rootParameterStruct);
                markParameter1.setLaserPropertyTextBoxEnabled();
                m_HansZoomCtrl.GetSelectionManager().SelectedEntityListClear();
                List<LorderiaShape> selectEntityList = new List<LorderiaShape>();
                PropertyEventArgs eventArgs = new PropertyEventArgs(selectEntityList, true, true);
                OnObjectSelected(this, eventArgs);
            }
            else if (theNode.TagString.Equals(EN_OtherObjectType.LAYER.ToString()))
            {
                LorderiaLayer tempLayer = null;
                IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                int listIndexLayer = -1;
                for (int i = 0; i < listLayers.Count; i++)
                {
                    tempLayer = listLayers[i];
                    if (theNode.DataKey.Equals(tempLayer.LayerID.ToString()))
                    {
                        listIndexLayer = i;
                        break;
                    }
                }
                if (listIndexLayer < 0)
                {
                    System.Windows.Forms.MessageBox.Show(EvdeVioResource.CheckShapeNodeClick_1);
                    return -1;
                }
                m_core.SetCurrentLayer(tempLayer.LayerID);
                // The layer node's check state is pushed down to the layer, to every shape in its
                // ShapeList and to every child node. Checking a layer therefore enables marking of
                // all its shapes at once, and unchecking disables them all.
                if (theNode.Checked)
                {
                    tempLayer.EnableMarking = true;
                    foreach (LorderiaShape s in tempLayer.ShapeList)
                    {
                        LorderiaShape sh = s;
                        sh.EnableMarking = true;
                    }
                    for (int i = 0; i < theNode.Nodes.Count; i++)
                    {
                        theNode.Nodes[i].Checked = true;
                    }
                }
                else
                {
                    tempLayer.EnableMarking = false;
                    foreach (LorderiaShape s in tempLayer.ShapeList)
                    {
                        LorderiaShape sh = s;
                        sh.EnableMarking = false;
                    }
                    for (int i = 0; i < theNode.Nodes.Count; i++)
                    {
                        theNode.Nodes[i].Checked = false;
                    }
                }
                m_HansZoomCtrl.GetSelectionManager().SelectedEntityListClear();

                Judge_Parameter_Diaplay(tempLayer.MarkParameters);

                markParameter1.RefrehUI(tempLayer.MarkParameters);

                List<LorderiaShape> selectEntityList = new List<LorderiaShape>();
                PropertyEventArgs eventArgs = new PropertyEventArgs(selectEntityList, true, true);
                OnObjectSelected(this, eventArgs);
            }
            else
            {
                // For a shape node the shape is looked up among all entities, made the only
                // selected entity on the canvas and reported alone through OnObjectSelected before
                // its check state is handled. If no shape has this ID, the method returns -1 and
                // the selection is not changed.
                LorderiaShape o = null;
                List<LorderiaShape> shapeList = new List<LorderiaShape>();
                m_core.GetAllEntities(ref shapeList);
                int listIndex = -1;

                //找的预选择图形
                for (int i = 0; i < shapeList.Count; i++)
                {
                    if (theNode.DataKey.Equals(shapeList[i].GetID().ToString()))
                    {
                        listIndex = i;
                        o = shapeList[i];
                        m_HansZoomCtrl.GetSelectionManager().SelectedEntityListClear();
                        m_HansZoomCtrl.GetSelectionManager().AddSelectedEntity(ref o);

                        List<LorderiaShape> selectEntityList = new List<LorderiaShape>();
                        selectEntityList.Add(o);
                        PropertyEventArgs eventArgs = new PropertyEventArgs(selectEntityList, true, true);

                        OnObjectSelected(this, eventArgs);
                        m_HansZoomCtrl.Refresh();
                        break;
                    }
                }
                if (listIndex < 0)
                {
                    return listIndex;
                }

                //找的图元所在的图层
                LorderiaLayer tempLayer = null;
                IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                int listIndexLayer = -1;
                for (int i = 0; i < listLayers.Count; i++)
                {
                    tempLayer = listLayers[i];
                    if (o.LayerID == tempLayer.LayerID)
                    {
                        listIndexLayer = i;
                        break;
                    }
                }

                m_core.SetCurrentLayer(tempLayer.LayerID);
                if (listIndexLayer < 0)
                {
                    System.Windows.Forms.MessageBox.Show(EvdeVioResource.CheckShapeNodeClick_2);
                    return listIndexLayer;
                }

                if (theNode.Checked)//如果节点本身的check为真，则处置图形以及所在图层的“是否标刻”为真。否则设为假。相应的勾选上图特弹出的图形图层列表。
                {
                    o.EnableMarking = true;
                    tempLayer.EnableMarking = true;

                    // The layer node is found among the root's children by comparing its DataKey
                    // with the shape's LayerID text, and only the first match is checked.
                    Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
                    if (rootNode != null)
                    {
                        for (int i = 0; i < rootNode.Nodes.Count; i++)
                        {
                            Node rootLayerNode = rootNode.Nodes[i];
                            if (rootLayerNode.DataKey.Equals(o.LayerID.ToString()))
                            {
                                rootLayerNode.Checked = true;
                                break;
                            }
                        }
                    }

                }
                else
                {
                    // Unchecking clears only the shape's flag; the layer's EnableMarking and its
                    // tree node keep their state, even when no checked shape is left in that
                    // layer.
                    o.EnableMarking = false;
                }


                markParameter1.RefrehUI(tempLayer.MarkParameters);

                Judge_Parameter_Diaplay(tempLayer.MarkParameters);

            }
            // Invalidate(true) repaints the form together with its child controls, so the new
            // check states and selection are shown.
            Invalidate(true);

            return 0;
        }
        /// <summary>
        /// Handles a mouse press on a tree node. Returns 0 when done, or a negative value when a
        /// layer or shape cannot be found or a shape is deselected. m_bHoldSelectNode chooses
        /// between two modes: in single selection the clicked node replaces the selection, and in
        /// multi-selection a shape click toggles that shape in the canvas selection. For shape
        /// nodes, e must be a MouseEventArgs, because it is cast to read the button.
        /// </summary>
        private int _ProcessShapeMouseDown(object sender, EventArgs e)
        {
            Node theNode = null;
            theNode = (Node)sender;

            if (theNode == null)
                return -1;

            // With m_ShiftKeyPress set, the tree's selected nodes are cleared before the click is
            // handled.
            if (m_ShiftKeyPress)
            {
                this.advTree_ObjectList.SelectedNodes.Clear();
            }

            // Clicking the root clears the canvas selection, recomputes the zoom view bounds and
            // reports a null selection list. The panel shows the current layer's parameters only
            // when a current layer exists.
            if (theNode.TagString.Equals("ObjectRoot"))
            {

                if(m_core.GetCurrentLayer() != null)
                    markParameter1.RefrehUI(m_core.GetCurrentLayer().MarkParameters);
                m_HansZoomCtrl.m_SelectionManager.SelectedEntityListClear();
                m_HansZoomCtrl.ReFresh_ZoomViewBound();
                m_HansZoomCtrl.Refresh();
                PropertyEventArgs eventArgs = new PropertyEventArgs(null, true, true);
                OnObjectSelected(this, eventArgs);
                return 0;
            }
            else if (theNode.TagString.Equals(EN_OtherObjectType.LAYER.ToString()))//图层
            {
                // In single-selection mode a layer click makes the layer current, clears the
                // canvas selection, shows the layer's parameters and reports a null selection. It
                // also empties the entity combo box and makes this node the tree's selected node.
                if(!m_bHoldSelectNode)
                {
                    LorderiaLayer tempLayer = null;
                    IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                    int listIndexLayer = -1;
                    for (int i = 0; i < listLayers.Count; i++)
                    {
                        tempLayer = listLayers[i];
                        if (theNode.DataKey.Equals(tempLayer.LayerID.ToString()))
                        {
                            listIndexLayer = i;
                            break;
                        }
                    }
                    if (listIndexLayer < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(EvdeVioResource.CheckShapeNodeClick_1);
                        return -1;
                    }
                    m_core.SetCurrentLayer(tempLayer.LayerID);

                    m_HansZoomCtrl.GetSelectionManager().SelectedEntityListClear();
                    m_HansZoomCtrl.Refresh();

                    markParameter1.RefrehUI(tempLayer.MarkParameters);

                    Judge_Parameter_Diaplay(tempLayer.MarkParameters);
                    PropertyEventArgs eventArgs = new PropertyEventArgs(null, true, true);
                    OnObjectSelected(this, eventArgs);

                    this.comboBoxEx_EntityList.Items.Clear();
                    this.comboBoxEx_EntityList.Text = "";

                    advTree_ObjectList.SelectedNode = theNode;
                }
                else
                {
                    // In multi-selection mode the same layer lookup runs, but the tree's whole
                    // node selection is cleared and an empty list rather than null is reported.
                    // The combo box and SelectedNode are left alone.
                    LorderiaLayer tempLayer = null;
                    IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                    int listIndexLayer = -1;
                    for (int i = 0; i < listLayers.Count; i++)
                    {
                        tempLayer = listLayers[i];
                        if (theNode.DataKey.Equals(tempLayer.LayerID.ToString()))
                        {
                            listIndexLayer = i;
                            break;
                        }
                    }
                    if (listIndexLayer < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(EvdeVioResource.CheckShapeNodeClick_1);
                        return -1;
                    }
                    m_core.SetCurrentLayer(tempLayer.LayerID);

                    m_HansZoomCtrl.GetSelectionManager().SelectedEntityListClear();
                    m_HansZoomCtrl.Refresh();
                    this.advTree_ObjectList.SelectedNodes.Clear();

                    markParameter1.RefrehUI(tempLayer.MarkParameters);

                    Judge_Parameter_Diaplay(tempLayer.MarkParameters);
                    List<LorderiaShape> selectEntityList = new List<LorderiaShape>();
                    PropertyEventArgs eventArgs = new PropertyEventArgs(selectEntityList, true, true);
                    OnObjectSelected(this, eventArgs);
                }


                
            }
            else
            {
                MouseEventArgs args = (MouseEventArgs)e;
                // Only the left button changes the selection. Any other button just attaches
                // contextMenuStrip_nodeMove to the node, and the next left click removes that menu
                // again.
                if (args.Button == System.Windows.Forms.MouseButtons.Left)//处理图元节点的左键事件
                {
                    theNode.ContextMenu = null;
                    if (!m_bHoldSelectNode)
                    {
                        // Single selection: the clicked shape becomes the only selected entity,
                        // then its layer becomes current and that layer's parameters are shown.
                        // Returns -1 when no shape has the node's ID.
                        LorderiaShape o = null;
                        List<LorderiaShape> shapeList = new List<LorderiaShape>();
                        m_core.GetAllEntities(ref shapeList);
                        int listIndex = -1;

                        for (int i = 0; i < shapeList.Count; i++)
                        {
                            if (theNode.DataKey.ToString().Equals(shapeList[i].GetID().ToString()))//从节点找回图形
                            {
                                listIndex = i;
                                o = shapeList[i];
                                m_HansZoomCtrl.GetSelectionManager().SelectedEntityListClear();
                                m_HansZoomCtrl.GetSelectionManager().AddSelectedEntity(ref o);

                                List<LorderiaShape> selectEntityList = new List<LorderiaShape>();
                                selectEntityList.Add(o);
                                PropertyEventArgs eventArgs = new PropertyEventArgs(selectEntityList, true, true);

                                OnObjectSelected(this, eventArgs);
                                m_HansZoomCtrl.Refresh();
                                break;
                            }
                        }
                        if (listIndex < 0)
                        {
                            return listIndex;
                        }

                        LorderiaLayer tempLayer = null;
                        IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                        int listIndexLayer = -1;
                        for (int i = 0; i < listLayers.Count; i++)
                        {
                            tempLayer = listLayers[i];
                            if (o.LayerID == tempLayer.LayerID)
                            {
                                listIndexLayer = i;
                                break;
                            }
                        }

                        m_core.SetCurrentLayer(tempLayer.LayerID);
                        if (listIndexLayer < 0)
                        {
                            System.Windows.Forms.MessageBox.Show(EvdeVioResource.CheckShapeNodeClick_2);
                            return listIndexLayer;
                        }

                        markParameter1.RefrehUI(tempLayer.MarkParameters);
                        Judge_Parameter_Diaplay(tempLayer.MarkParameters);
                    }
                    else
                    {
                        bool bisShapeClicked = false;
                        List<LorderiaShape> selectShapeList = new List<LorderiaShape>();
                        List<Node> selectTreeNodeList = new List<Node>();
                        // Layer and root nodes are dropped from the tree's multi-selection so only
                        // shape nodes remain. The loop runs from the end so that each removal does
                        // not shift nodes still to be visited.
                        for (int j = this.advTree_ObjectList.SelectedNodes.Count - 1; j >= 0; j--)
                        {
                            if (this.advTree_ObjectList.SelectedNodes[j].TagString.Equals(EN_OtherObjectType.LAYER.ToString()) ||
                                this.advTree_ObjectList.SelectedNodes[j].TagString.Equals("ObjectRoot"))
                            {
                                this.advTree_ObjectList.SelectedNodes.Remove(this.advTree_ObjectList.SelectedNodes[j]);
                            }
                        }


                        // The count is taken along with the copy before the manager's list is
                        // cleared, and only the copy and this count are read afterwards.
                        List<LorderiaShape> preSelectedShapeList = m_HansZoomCtrl.GetSelectionManager().GetSelectedEntityList();
                        for (int i = 0; i < preSelectedShapeList.Count; i++) //保存预新添加的图形
                        {
                            selectShapeList.Add(preSelectedShapeList[i]);
                        }
                        int selectedCount = preSelectedShapeList.Count;

                        //清除预选择的全部图形
                        m_HansZoomCtrl.GetSelectionManager().SelectedEntityListClear();

                        // If the clicked shape was already selected, it is not re-added and
                        // bisShapeClicked is set, so the click deselects it. Example: with A and B
                        // selected, clicking B leaves only A, while clicking C gives A, B, C.
                        if (selectedCount > 0)//先选择前面已经选择的，再最后一个选上点击到的图形
                        {
                            for (int i = 0; i < selectedCount; i++)
                            {
                                LorderiaShape shape = selectShapeList[i];
                                if (selectedCount > 0)
                                {
                                    if (shape.GetID().ToString() == theNode.DataKey.ToString())
                                    {
                                        // When the clicked shape was the only selected one, the
                                        // canvas is cleared and redrawn at once, leaving nothing
                                        // selected.
                                        if (selectedCount == 1)
                                        {
                                            m_HansZoomCtrl.GetSelectionManager().SelectedEntityListClear();
                                            m_HansZoomCtrl.Refresh();
                                        }
                                        m_HansZoomCtrl.ReFresh_ZoomViewBound();
                                        bisShapeClicked = true;
                                    }
                                    else
                                    {
                                        m_HansZoomCtrl.GetSelectionManager().AddSelectedEntity(ref shape);
                                    }
                                }
                            }
                        }

                        LorderiaShape o = null;
                        List<LorderiaShape> shapeList = new List<LorderiaShape>();
                        m_core.GetAllEntities(ref shapeList);
                        int listIndex = -1;

                        // The clicked shape is looked up and added only when this click did not
                        // just deselect it.
                        if (!bisShapeClicked)
                        {
                            for (int i = 0; i < shapeList.Count; i++)
                            {
                                if (theNode.DataKey.ToString().Equals(shapeList[i].GetID().ToString()))
                                {
                                    listIndex = i;
                                    o = shapeList[i];
                                    m_HansZoomCtrl.GetSelectionManager().AddSelectedEntity(ref o);

                                    break;
                                }
                            }
                        }
                        bisShapeClicked = false;

                        m_HansZoomCtrl.Refresh();

                        // OnObjectSelected receives the selection manager's list as rebuilt above,
                        // with every shape still selected, not only the clicked one.
                        PropertyEventArgs eventArgs = new PropertyEventArgs(m_HansZoomCtrl.GetSelectionManager().GetSelectedEntityList(), true, true);

                        OnObjectSelected(this, eventArgs);
                        // After a deselect listIndex is still -1, so the method returns -1 here
                        // even though the click was handled, and the current layer and panel are
                        // not updated.
                        if (listIndex < 0)
                        {
                            return listIndex;
                        }

                        LorderiaLayer tempLayer = null;
                        IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                        int listIndexLayer = -1;
                        for (int i = 0; i < listLayers.Count; i++)
                        {
                            tempLayer = listLayers[i];
                            if (o.LayerID == tempLayer.LayerID)
                            {
                                listIndexLayer = i;
                                break;
                            }
                        }

                        m_core.SetCurrentLayer(tempLayer.LayerID);
                        if (listIndexLayer < 0)
                        {
                            System.Windows.Forms.MessageBox.Show(EvdeVioResource.CheckShapeNodeClick_2);
                            return listIndexLayer;
                        }

                        markParameter1.RefrehUI(tempLayer.MarkParameters);


                        Judge_Parameter_Diaplay(tempLayer.MarkParameters);
                    }
                }
                else   
                {
                    theNode.ContextMenu = this.contextMenuStrip_nodeMove;
                }

            }
            return 0;
        }
        #region other methods
        /// <summary>
        /// Disables only the use-parent checkbox; the laser text boxes keep whatever state they
        /// had.
        /// </summary>
        private void ShapeParameterDisable()
        {
            this.checkBoxX_UseParentPara.Enabled = false;
        }
        #endregion
        #region Events
        /// <summary>
        /// Runs the check-box handling only while m_bAdvTreeCheckFlag is set and multi-selection is
        /// off. It then clears the flag, so each setting of it leads to at most one call. The
        /// handler's return value is ignored.
        /// </summary>
        private void ShapeNode_MouseUp(object sender, MouseEventArgs e)
        {
            if ( m_bAdvTreeCheckFlag && !m_bHoldSelectNode)
            {
                Console.WriteLine("Into CheckShapeClick!");
                _ProcessCheckShapeNodeClick(sender, e);
                m_bAdvTreeCheckFlag = false;
            }
        }
        #endregion
        /// <summary>
        /// Writes the parameters entered in markParameter1 into the model for the selected tree
        /// node. Nothing is written when Error_Sta reports an error, when no node is selected or
        /// when the root is selected. A layer node takes the parameters itself, and its shapes get
        /// them with m_bUseParentSetting set. A shape node writes them to its layer with
        /// m_bUseParentSetting cleared, then pushes the layer's MarkParameters to each shape of
        /// that layer.
        /// </summary>
        private void markLaserParaApply()
        {
            if (markParameter1.Error_Sta())
            {
                MessageBox.Show(EvdeVioResource.Form1_markLaserParaApply);
                return;
            }

            if (this.advTree_ObjectList.SelectedNode == null) { return; }
            if (this.advTree_ObjectList.SelectedNode.TagString.Equals("ObjectRoot")) { return; }


            // A copy: the flags set on it below for the shapes must not reach the pane's own set,
            // which the next Apply or Leave writes into the selected layer.
            DefaultMarkParemeterStruct _Para = markParameter1.GetParmeterFromUI().DeepCopy();

            if (this.advTree_ObjectList.SelectedNode.TagString.Equals(EN_OtherObjectType.LAYER.ToString()))
            {
                LorderiaLayer tempLayer = null;
                List<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                int listIndexLayer = -1;
                for (int i = 0; i < listLayers.Count; i++)
                {
                    tempLayer = listLayers[i];
                    if (this.advTree_ObjectList.SelectedNode.DataKey.Equals(tempLayer.LayerID.ToString()))
                    {
                        listIndexLayer = i;
                        // The layer receives _Para here, before the two flags below are changed on
                        // that same object.
                        tempLayer.setChangeParameters(_Para);
                        break;
                    }
                }
                // A selected layer node whose DataKey matches no layer leaves everything
                // unchanged.
                if (listIndexLayer < 0)
                {
                    return;
                }
                // m_bUseProfileSetting is read from the layer's MarkParameters as they stand after
                // setChangeParameters. m_bUseParentSetting is set true, and the same _Para object
                // is then passed to every shape in the layer.
                _Para.m_bUseProfileSetting = tempLayer.MarkParameters.m_bUseProfileSetting;

                _Para.m_bUseParentSetting = true;
                foreach (LorderiaShape s in tempLayer.ShapeList)
                {
                    LorderiaShape securtyObject = s;
                    securtyObject.setParameters(_Para);
                }

            }
            else
            {
                // For a shape node the shape is found among all entities by its ID text, and an
                // unknown ID returns without writing anything.
                List<LorderiaShape> blockList = new List<LorderiaShape>();
                m_core.GetAllEntities(ref blockList);
                LorderiaShape o = null;
                int listIndex = -1;

                int i = 0;
                for (i = 0; i < blockList.Count; i++)
                {
                    o = blockList[i];
                    string blockName = o.GetID().ToString();
                    if (this.advTree_ObjectList.SelectedNode.DataKey.Equals(blockName))
                    {
                        listIndex = i;
                        break;
                    }
                }




                if (listIndex < 0)
                {
                    return;
                }

                LorderiaLayer tempLayer = null;
                int listIndexLayer = -1;
                IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                for (i = 0; i < listLayers.Count; i++)
                {
                    tempLayer = listLayers[i];
                    if (tempLayer.LayerID == o.LayerID)
                    {
                        listIndexLayer = i;
                        break;
                    }
                }
                if (listIndexLayer == -1)
                {
                    System.Windows.Forms.MessageBox.Show(EvdeVioResource.Form1_markLaserParaApply_1);
                }


                // The parameters are stored on the shape's layer with m_bUseParentSetting false.
                // Every shape in that layer, not only the selected one, then receives the layer's
                // MarkParameters.
                _Para.m_bUseParentSetting = false;
                tempLayer.setChangeParameters(_Para);

                foreach (LorderiaShape  s in tempLayer.ShapeList)
                {
                    LorderiaShape securtyObject = s;
                    securtyObject.setParameters(tempLayer.MarkParameters);
                }
            }
        }
    }
}
