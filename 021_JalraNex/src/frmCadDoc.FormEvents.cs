/*
 * Event handlers and thin wrappers for the CAD document form. They connect the object tree, the
 * property grid panel, the mark-parameter panel and keyboard input to the zoom control
 * m_HansZoomCtrl and the document core m_core, which hold the shapes and layers. Mark parameters
 * flow downward: from m_rootParameterStruct to a layer, then from the layer to every shape in its
 * ShapeList, and the mark-parameter panel is refreshed from the layer afterwards. Property edits
 * and tree drops are recorded as undo actions: the old state is captured before the change, the
 * new state after it, and the action is handed to the zoom control's action manager. Flags such as
 * m_bHoldSelectNode, m_bAdvTreeCheckFlag and m_bSpaceKeyDown are shared by the keyboard and tree
 * handlers and decide whether a tree click selects a shape or is treated as a check. Tree drag and
 * drop passes the dragged node, its old parent and the drop point through fields, so
 * BeforeNodeDrop and AfterNodeDrop depend on what DragDrop stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DrataTix;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using GlobalManager;
using HM_BLL_Action;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using JalraNex.FunctionForm;
using JalraNex.Properties;
using EvdeVio.Object.Dialog;
using HM_PropertyGridView;
using PropertyGrid = HM_PropertyGridView.PropertyGrid;

namespace JalraNex
{
    public partial class frmCadDoc : DevComponents.DotNetBar.Office2007Form, System.Runtime.Serialization.ISerializable
    {

        /// <summary>
        /// Reacts to the "use parent parameters" check box by finding a layer from the current
        /// selection. When the box is checked, the layer receives m_rootParameterStruct, gets
        /// m_bUseParentSetting set to true, and every shape in that layer receives the layer's
        /// parameters. When unchecked, only the layer's m_bUseParentSetting is cleared; the stored
        /// parameters of the layer and its shapes are left as they are. In both cases the panel is
        /// refreshed from the layer afterwards.
        /// </summary>
        private void _ProcessUseParentPara_CheckedChanged(object sender, EventArgs e)
        {
            // m_userChange stays false while the update runs and is set back to true at the end of
            // the method.
            m_userChange = false;
            if (checkBoxX_UseParentPara.Checked)
            {
                try
                {
                    //检测是否改动
                    if (m_HansZoomCtrl.GetSelectionManager().GetSelectedEntityCount() < 2)
                    {
                        //单选
                        if (advTree_ObjectList.SelectedNode.TagString.Equals(EN_OtherObjectType.LAYER.ToString()))
                        {
                            //所选是图层
                            LorderiaLayer theLayer = null;

                            int nLayerIndex = -1;
                            IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                            // Linear search that compares each LayerID's string form with the
                            // node's DataKey. theLayer keeps the last visited layer when nothing
                            // matches, so only nLayerIndex shows whether a match was found.
                            for (int i = 0; i < listLayers.Count; ++i)
                            {
                                theLayer = listLayers[i];
                                if (advTree_ObjectList.SelectedNode.DataKey.Equals(theLayer.LayerID.ToString()))
                                {
                                    nLayerIndex = i;
                                    break;
                                }
                            }//对指定ID的层进行对等

                            if (nLayerIndex < 0)
                            {
                                MessageBox.Show(EvdeVioResource._51);
                                return;
                            }

                            //设置为起始图层
                            theLayer.setParameters(m_rootParameterStruct);
                            // In this layer path the panel is refreshed before m_bUseParentSetting
                            // and m_bUseProfileSetting are assigned. In the shape and
                            // multi-selection paths the refresh comes after the assignments.
                            markParameter1.RefrehUI(theLayer.MarkParameters);
                            theLayer.MarkParameters.m_bUseParentSetting = true;
                            // Only this layer path copies the root's m_bUseProfileSetting into the
                            // layer.
                            theLayer.MarkParameters.m_bUseProfileSetting = m_rootParameterStruct.m_bUseProfileSetting;
                            Judge_Parameter_Diaplay(theLayer.MarkParameters);
                            //保证层中物体与层参数一致
                            foreach (LorderiaShape theShape in theLayer.ShapeList)
                            {
                                // Pushes the layer's parameters to each member shape so that
                                // shapes and layer hold the same values.
                                theShape.setParameters(theLayer.MarkParameters);
                            }
                            //在不选中物体的前提下进行改变参数操作
                            base.Invalidate(true);
                        }
                        else
                        {
                            //所选是图形
                            List<LorderiaShape> shapeList = new List<LorderiaShape>();
                            // GetAllEntities fills shapeList through the ref argument, and the
                            // search below runs over that list.
                            m_core.GetAllEntities(ref shapeList);

                            string strLayerID = "";
                            LorderiaShape theShape = null;
                            int index = -1;
                            for (int i = 0; i < shapeList.Count; ++i)
                            {
                                theShape = shapeList[i];
                                string strID = theShape.GetID().ToString();
                                if (advTree_ObjectList.SelectedNode.DataKey.Equals(strID))
                                {
                                    strLayerID = theShape.LayerID.ToString();
                                    index = i;
                                    break;
                                }
                            }

                            if (index < 0)
                            {
                                // No return follows this message, so execution continues into the
                                // layer search below.
                                MessageBox.Show(EvdeVioResource._52);//ID不匹配
                            }

                            // index is reused for the layer search, so it is reset before the
                            // second loop.
                            index = -1;
                            LorderiaLayer theLayer = null;
                            IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                            for (int i = 0; i < listLayers.Count; ++i)
                            {
                                theLayer = listLayers[i];
                                if (strLayerID.Equals(theLayer.LayerID.ToString()))
                                {
                                    index = i;
                                    break;
                                }
                            }//对指定ID的层进行对等

                            if (index < 0)
                            {
                                MessageBox.Show(EvdeVioResource._53);
                                return;
                            }

                            //设置为起始图层
                            theLayer.setParameters(m_rootParameterStruct);
                            theLayer.MarkParameters.m_bUseParentSetting = true;

                            //保证层中物体与层参数一致
                            foreach (LorderiaShape theShape1 in theLayer.ShapeList)
                            {
                                theShape1.setParameters(theLayer.MarkParameters);
                            }
                            //在不选中物体的前提下进行改变参数操作
                            markParameter1.setLaserPropertyTextBoxDisabled();
                            markParameter1.RefrehUI(theLayer.MarkParameters);
                            Judge_Parameter_Diaplay(theLayer.MarkParameters);
                            base.Invalidate(true);
                        }
                    }
                    else
                    {
                        //多选：取第一个被选中的图形
                        List<LorderiaShape> shapeList = new List<LorderiaShape>();
                        m_core.GetAllEntities(ref shapeList);

                        string strLayerID = "";
                        LorderiaShape theShape = null;
                        int index = -1;
                        for (int i = 0; i < shapeList.Count; ++i)
                        {
                            theShape = shapeList[i];
                            string strID = theShape.GetID().ToString();
                            if (theShape.bSelect)
                            {
                                strLayerID = theShape.LayerID.ToString();
                                index = i;
                                break;
                            }
                        }

                        if (index < 0)
                        {
                            MessageBox.Show(EvdeVioResource._49);
                        }

                        index = -1;
                        LorderiaLayer theLayer = null;
                        IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                        for (int i = 0; i < listLayers.Count; ++i)
                        {
                            theLayer = listLayers[i];
                            if (strLayerID.Equals(theLayer.LayerID.ToString()))
                            {
                                index = i;
                                break;
                            }
                        }//对指定ID的层进行对等

                        if (index < 0)
                        {
                            MessageBox.Show(EvdeVioResource._50);
                            return;
                        }

                        //设置为起始图层
                        theLayer.setParameters(m_rootParameterStruct);
                        theLayer.MarkParameters.m_bUseParentSetting = true;

                        //保证层中物体与层参数一致
                        foreach (LorderiaShape theShape1 in theLayer.ShapeList)
                        {
                            theShape1.setParameters(theLayer.MarkParameters);
                        }
                        markParameter1.setLaserPropertyTextBoxDisabled();
                        markParameter1.RefrehUI(theLayer.MarkParameters);
                        Judge_Parameter_Diaplay(theLayer.MarkParameters);
                        // This path returns without the base.Invalidate(true) call that the
                        // single-selection paths make.
                        return;
                    }
                }
                catch(Exception exp)
                {

                }

            }
            else
            {
                // Unchecking only clears the layer's m_bUseParentSetting; nothing is pushed to the
                // shapes here.
                try
                {
                    if (advTree_ObjectList.SelectedNode.TagString.Equals(EN_OtherObjectType.LAYER.ToString()))
                    {
                        LorderiaLayer theLayer = null;

                        int nLayerIndex = -1;
                        IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                        for (int i = 0; i < listLayers.Count; ++i)
                        {
                            theLayer = listLayers[i];
                            if (advTree_ObjectList.SelectedNode.DataKey.Equals(theLayer.LayerID.ToString()))
                            {
                                nLayerIndex = i;
                                break;
                            }
                        }//对指定ID的层进行对等

                        if (nLayerIndex < 0)
                        {
                            MessageBox.Show(EvdeVioResource._51);
                            return;
                        }

                        theLayer.MarkParameters.m_bUseParentSetting = false;

                        markParameter1.RefrehUI(theLayer.MarkParameters);
                        Judge_Parameter_Diaplay(theLayer.MarkParameters);
                    }
                    else
                    {
                        //所选是图形
                        List<LorderiaShape> shapeList = new List<LorderiaShape>();
                        m_core.GetAllEntities(ref shapeList);

                        string strLayerID = "";
                        LorderiaShape theShape = null;
                        int index = -1;
                        for (int i = 0; i < shapeList.Count; ++i)
                        {
                            theShape = shapeList[i];
                            string strID = theShape.GetID().ToString();
                            if (advTree_ObjectList.SelectedNode.DataKey.Equals(strID))
                            {
                                strLayerID = theShape.LayerID.ToString();
                                index = i;
                                break;
                            }
                        }

                        // Here the layer is matched by comparing LayerID values directly against
                        // the shape found above, not by their string forms as in the checked
                        // branch.
                        index = -1;
                        LorderiaLayer theLayer = null;
                        IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                        for (int i = 0; i < listLayers.Count; ++i)
                        {
                            theLayer = listLayers[i];
                            if (theLayer.LayerID == theShape.LayerID)
                            {
                                index = i;
                                break;
                            }
                        }//对指定ID的层进行对等

                        if (index == -1)
                        {
                            MessageBox.Show(EvdeVioResource._53);
                            return;
                        }

                        theLayer.MarkParameters.m_bUseParentSetting = false;
                        markParameter1.RefrehUI(theLayer.MarkParameters);
                        Judge_Parameter_Diaplay(theLayer.MarkParameters);
                    }
                }
                catch(Exception exp)
                {

                }
            }
             m_userChange = true;
        }

        
        /// <summary>
        /// Forwards the event unchanged to _ProcessUseParentPara_CheckedChanged.
        /// </summary>
        private void checkBoxX_UseParentPara_CheckedChanged(object sender, EventArgs e)
        {
            _ProcessUseParentPara_CheckedChanged(sender,e);
        }

        #region 菜单项功能
        //剪切
        private void Cut_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_Cut();
        }
        //复制
        private void Copy_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_Copy();
        }
        //粘贴
        private void Paste_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_Paste();
        }
        //删除图形
        private void Delete_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_Del();
        }
        //全选图形
        private void Select_All_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_SelectAll(0);
        }
        //组合图形
        private void Group_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoGroup();
        }
        private void Move_To_Origin_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        //取消组合
        private void Cannel_Group_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoUnGroup();
        }
        /// <summary>
        /// Switches the zoom control to its insert-entity tool with LorderiaShapeType.CIRCLE.
        /// </summary>
        public void DrawCircle()
        {
            m_HansZoomCtrl.SetTool_InsertEntity(LorderiaShapeType.CIRCLE);
        }
        //确定
        private void Makesure_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The "确定" menu item returns the zoom control to its select tool.
            m_HansZoomCtrl.SetTool_Select();
        }
        //跳数
        private void Jump_Num_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_HansZoomCtrl.SetJumpNumberArray();
        }
        #endregion

        /// <summary>
        /// Forwards the rectangular-array data to the zoom control, then refreshes it so the result
        /// is redrawn.
        /// </summary>
        public void DoRectArrshape(_stRectArrayData stRectArrayData)
        {
            m_HansZoomCtrl.DoRectArrshape(stRectArrayData);
            m_HansZoomCtrl.Refresh();
        }

        public BoundData getSelectManagerCenter()
        {
            return m_HansZoomCtrl.getSelectManagerCenter();
        }

        /// <summary>
        /// Moves the selection by the given X and Y steps through the zoom control, then refreshes
        /// it.
        /// </summary>
        public void StepMove(double fStepX, double fStepY)
        {
            m_HansZoomCtrl.StepMove(fStepX, fStepY);
            m_HansZoomCtrl.Refresh();
        }
        /// <summary>
        /// Repaints the canvas, then renames the tree nodes of the selected entities. It is called
        /// after property values are applied by the Set button and by the Enter key.
        /// </summary>
        public void RefreshCadCtrl()
        {
            m_HansZoomCtrl.Refresh();
            // after the property panel's Apply: a text's new content is its new name
            RefreshShapeNodeNames(m_HansZoomCtrl.GetSelectionManager().GetSelectedEntityList());
        }
        public bool GetActionStatue()
        {
            return m_HansZoomCtrl.GetActionStatue();
        }
        //当前窗口为非活动状态时释放控件资源
        public void SetActionStatue(bool bEnable)
        {
            m_HansZoomCtrl.SetActionStatue(bEnable);
        }

        #region 窗口显示及关闭处理

#endregion




        //后缀及关闭处理
        private void frmCadDoc_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fathter_win.Save_Or_Not())
            {
                fathter_win.frmCadDoc_Closing(Doc_Name, File_Load);
                ResourceDestroy();
                GlobalManager.GC_Collect.ClearMemory();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stores the main window in fathter_win. FormClosing and Activated both dereference it, so
        /// it must be set before the form is activated or closed.
        /// </summary>
        public void Get_Father_win(frmMain ft)
        {
            fathter_win = ft;
        }
        #region 右侧参数设置部分功能

        //最新参数设置
        private void buttonX_SetValue_Click(object sender, EventArgs e)
        {
            if (mLorderia_PropertyGridList.Count > 0)
            {
                if(mCurrect_Grid == null)
                {
                    return;
                }
                LorderiaShape aobject = mCurrect_Grid.getobject();
                List<LorderiaShape> aobjectlist = mCurrect_Grid.GetObjectList();

                List<LorderiaShape> OperList = new List<LorderiaShape>();
                // A single grid object takes precedence over the grid's object list. If both are
                // empty, OperList stays empty and an action is still recorded.
                if (aobject != null)
                {
                    OperList.Add(aobject);
                }
                else if (aobjectlist != null && aobjectlist.Count > 0)
                {
                    OperList.AddRange(aobjectlist);
                }
                Action_EditEx theAction = new Action_EditEx();
                theAction.SetView(m_HansZoomCtrl);
                theAction.SetOldState(OperList);
                // The order matters. SetOldState must capture the shapes before SetValue changes
                // them and SetNewState after, otherwise undo would restore the already edited
                // values.
                mCurrect_Grid.SetValue();
                theAction.SetNewState(OperList);
                Action_Base pAction = theAction;
                m_HansZoomCtrl.GetActionManager().AddAction(ref pAction);
                RefreshCadCtrl();
                m_HansZoomCtrl.ReFresh_ZoomViewBound();
                base.Invalidate(true);
            }
        }
        

        #endregion

        #region 右侧行动列表功能
        
        /// <summary>
        /// The entry "ALL" shows the first grid, mLorderia_PropertyGridList[0]. Other entries are
        /// matched against shape name plus ID; for example a shape named "Circle" with ID 12
        /// matches the entry "Circle12", and its grid is built, shown and made current.
        /// </summary>
        private void comboBoxEx_EntityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = comboBoxEx_EntityList.Items[comboBoxEx_EntityList.SelectedIndex].ToString();
            if (str == "ALL" && mLorderia_PropertyGridList != null && mLorderia_PropertyGridList.Count > 0)
            {
                PropertyGrid Thegrid = mLorderia_PropertyGridList[0];
                Panel_Add_Control(Thegrid);
                Thegrid.Show();
                mCurrect_Grid = Thegrid;
            }
            // This loop runs even after the "ALL" branch, and it stops at the first matching
            // selected shape.
            foreach (LorderiaShape item in m_HansZoomCtrl.GetSelectionManager().GetSelectedEntityList())
            {
                if (item.GetShapeName() + item.GetID().ToString() == str)
                {
                    PropertyGrid Thegrid = DisplayCurrectProperty(item);
                    Panel_Add_Control(Thegrid);
                    Thegrid.Show();
                    mCurrect_Grid = Thegrid;
                    break;
                }
            }
        }

        #endregion


        /// <summary>
        /// Only the value 1 enables bar2 and the mark-parameter panel. Any other value, such as 0,
        /// 2 or -1, disables both.
        /// </summary>
        public void setAuthority(int fRight)
        {
            //防止界面可操作性,通过局设置进行是否操作者是否有数据输入权限的验证
            if (fRight == 1)
            {
                bar2.Enabled = true;
                markParameter1.Enabled = true;
            }
            else
            {
                bar2.Enabled = false;
                markParameter1.Enabled = false;
            }
        }

        //重载快捷键处理
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (m_HansZoomCtrl.EditMode != EEditMode.EDIT_STYLE)
            {
                // Enter applies the current grid with the same undo recording as the Set button,
                // and then also applies the laser parameters if that panel is enabled. A single
                // Enter can therefore do both.
                if (keyData == Keys.Return)
                {
                    if (mCurrect_Grid != null)
                    {
                        //设置属性
                        LorderiaShape aobject = mCurrect_Grid.getobject();
                        List<LorderiaShape> aobjectlist = mCurrect_Grid.GetObjectList();

                        List<LorderiaShape> OperList = new List<LorderiaShape>();
                        if (aobject != null)
                        {
                            OperList.Add(aobject);
                        }
                        else if (aobjectlist != null && aobjectlist.Count > 0)
                        {
                            OperList.AddRange(aobjectlist);
                        }
                        //结构块运行需要所有被修改物体都要记录否则出错信息
                        Action_EditEx theAction = new Action_EditEx();
                        theAction.SetView(m_HansZoomCtrl);
                        theAction.SetOldState(OperList);
                        mCurrect_Grid.SetValue();
                        theAction.SetNewState(OperList);
                        Action_Base pAction = theAction;
                        m_HansZoomCtrl.GetActionManager().AddAction(ref pAction);
                        RefreshCadCtrl();
                        m_HansZoomCtrl.ReFresh_ZoomViewBound();
                        base.Invalidate(true);
                    }
                    if (markParameter1.Enabled)
                    {
                        markLaserParaApply();
                    }
                }
                else if (keyData == (Keys.LButton | Keys.ShiftKey | Keys.Control))
                {
                    m_bHoldSelectNode = true;
                }
                else if ((keyData & Keys.Control) > 0)
                {
                    m_bHoldSelectNode = false;
                    m_HansZoomCtrl.bCtrlPressDown = false;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Picks the first saved laser parameter set whose m_laserType, cast to int, equals the
        /// LaserType setting. If none matches, m_rootParameterStruct keeps its previous value.
        /// </summary>
        public void initRootParameter()
        {
            List<DefaultMarkParemeterStruct> ParameterList = DefaultMarkParemeterStruct.openExistsLaser();
            int fLaserType = Settings.Default.LaserType;
            foreach(DefaultMarkParemeterStruct item in ParameterList)
            {
                if((int)item.m_laserType == fLaserType)
                {
                    m_rootParameterStruct = item;
                    break;
                }
            }
        }
        /// <summary>
        /// Propagates the root parameters through the whole document and refreshes the panel from
        /// the current layer, or from the root when there is no current layer.
        /// </summary>
        public void SetLayerParameter()
        {
            m_core.mparameter = m_rootParameterStruct;
            IList<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer theLayer in listLayers)
            {
                // Layers that used the parent setting take the full root parameters and then have
                // their flag cleared. Other layers go through setNoChangeParameter instead.
                if (theLayer.MarkParameters.m_bUseParentSetting)
                {
                    theLayer.setParameters(m_rootParameterStruct);
                    theLayer.MarkParameters.m_bUseParentSetting = false;
                    foreach (LorderiaShape theShape in theLayer.ShapeList)
                    {
                        // Each shape in either kind of layer takes its layer's parameters and then
                        // has m_bUseParentSetting set to true.
                        theShape.setParameters(theLayer.MarkParameters);
                        theShape.MarkParameters.m_bUseParentSetting = true;
                    }
                }
                else
                {
                    theLayer.setNoChangeParameter(m_rootParameterStruct);
                    foreach (LorderiaShape theShape in theLayer.ShapeList)
                    {
                        theShape.setParameters(theLayer.MarkParameters);
                        theShape.MarkParameters.m_bUseParentSetting = true;
                    }
                }
            }
            if (m_core.GetCurrentLayer() != null)
            {
                markParameter1.RefrehUI(m_core.GetCurrentLayer().MarkParameters);
            }
            else
                markParameter1.RefrehUI(m_rootParameterStruct);
        }
        /// <summary>
        /// Lays out the canvas and starts layer numbering after the existing layers; for example, 3
        /// layers give a layerCreateIndex of 4.
        /// </summary>
        private void frmCadDoc_Load(object sender, EventArgs e)
        {
            _ReCalcLayOut();
            layerCreateIndex = m_core.Get_Layers().Count + 1;
        }

        #region 获取全局指针函数
        public LorderiaShape Get_Current_Entity()
        {
            return m_HansZoomCtrl.Get_Current_Entity();
        }
        public List<LorderiaShape> Get_Current_List()
        {
            return m_HansZoomCtrl.Get_Current_List();
        }

        #endregion


        #region 当前窗口激活和非持久化处理
        //窗口重载
        private void frmCadDoc_Deactivate(object sender, EventArgs e)
        {
            ShowIcon = false;
        }

        private void frmCadDoc_Activated(object sender, EventArgs e)
        {
            //更新当前文档
            ShowIcon = true;
            fathter_win.ChangeDoc(this);
        }
        #endregion

        private void advTree_ObjectList_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
        {
        }

        /// <summary>
        /// Fits the content to the canvas, then calls UnlockCurrectImage on the zoom control.
        /// </summary>
        public void _ZoomArea_ContentFitCanvas()
        {
            m_HansZoomCtrl._ZoomArea_ContentFitCanvas();
            m_HansZoomCtrl.UnlockCurrectImage();
        }

        /// <summary>
        /// Reads the working area of the screen showing this form and derives a dock ratio from its
        /// width, then lets the zoom control choose its zoom factor.
        /// </summary>
        public void _ReCalcLayOut()
        {
            Rectangle workingArea = new Rectangle();
            workingArea = Screen.GetWorkingArea(this);
            double dockSite = Calculate_DockSite(workingArea.Width);
            m_HansZoomCtrl.AutoZoomFactor();
        }

        /// <summary>
        /// 根据屏幕像素除以比例得到不同屏幕画布大小
        /// </summary>
        /// <param name="nWidth"></param>
        /// <returns></returns>
        private double Calculate_DockSite(int nWidth)
        {
            if (0 < nWidth && nWidth <= 800)
            {
                return 0.26d;
            }
            else if (800 < nWidth && nWidth <= 1024)
            {
                return 0.26d;
            }
            else if (1024 < nWidth && nWidth <= USER)
            {
                return 0.22d;
            }
            else if (USER < nWidth && nWidth <= 1360)
            {
                return 0.21d;
            }
            else if (1360 < nWidth && nWidth <= 1440)
            {
                return 0.18d;
            }
            else if (1440 < nWidth && nWidth <= 1600)
            {
                return 0.16d;
            }
            else
            {
                return 0.15d;
            }
        }

        public void SetZoomFactor_Percent(int nPercent)
        {
            m_HansZoomCtrl.SetZoomFactor_Percent(nPercent);
        }

        public void GetZoomFactor_Percent(ref int nPercent)
        {
            m_HansZoomCtrl.GetZoomFactor_Percent(ref nPercent);
        }


        public void SetBgImage_Test(string strFilePath)
        {
            m_HansZoomCtrl.SetBgImage_Test(strFilePath);
        }

        public void SetBgImage(Image theImg)
        {
            m_HansZoomCtrl.SetBgImage(theImg);
        }

        #region 爆炸，数据签名

        /// <summary>
        /// Explodes the selected entities and redraws. With nothing selected, only message _55 is
        /// shown.
        /// </summary>
        public void Explode()
        {
            if (m_HansZoomCtrl.SelectionManager.GetSelectedEntityCount() > 0)
            {
                m_HansZoomCtrl.Explode();
                m_HansZoomCtrl.Refresh();
            }
            else
            {
                MessageBox.Show(EvdeVioResource._55);
            }
        }

        /// <summary>
        /// Passes the string list to the zoom control's DataManagerText unchanged.
        /// </summary>
        public void DataManagerText(List<string> listStr)
        {
            m_HansZoomCtrl.DataManagerText(listStr);
        }


#endregion

        #region TreeView层拖拽Root 0不拖拽 1可以跨层拖拽子物体层级随之改变 2单个图层物体层级随之改变

        /// <summary>
        /// A move effect is allowed only when the dragged data is an AdvTree Node. Anything else
        /// shows the no-drop effect.
        /// </summary>
        private void advTree_ObjectList_DragEnter(object sender, DragEventArgs e)//DragEventArgs---manager the drag information
        {
            if (e.Data.GetDataPresent(typeof(Node)))
            {
                e.Effect = DragDropEffects.Move;//Move the Node
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Stores the dragged node, its parent before the move, and the drop point. The drag
        /// event's X and Y are in screen coordinates, which is why BeforeNodeDrop converts them
        /// with PointToClient.
        /// </summary>
        private void advTree_ObjectList_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Node)))
            {
                m_node = (Node)e.Data.GetData(typeof(Node));
                LayerNode = m_node.Parent;
            }
            else
            {
                return;
            }
            Position.X = e.X;
            Position.Y = e.Y;
        }

        /// <summary>
        /// Finds the node under the drop point and cancels the drop unless that node exists, has a
        /// parent and is not the dragged node.
        /// </summary>
        private void advTree_ObjectList_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            Position = advTree_ObjectList.PointToClient(Position);
            node = advTree_ObjectList.GetNodeAt(Position);
            Node objectRoot = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
            //Judge the layer name isn't repeat
            List<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);

            if (node != null && node.Parent != null && node != m_node)
            {
                e.Cancel = false;
                // Even with a valid target, the drop is cancelled when two or more nodes are
                // selected, or when the dragged node's ToString() equals the name of any layer.
                if (advTree_ObjectList.SelectedNodes.Count >= 2)
                {
                    e.Cancel = true;
                }
                foreach (LorderiaLayer item in listLayers)
                {
                    if (item.LayerName == m_node.ToString())
                    {
                        e.Cancel = true;
                        break;
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
        //处理物体或图层拖拽（解释：并不是判断图层的数量判断是否可执行的操作，而是物体的添加和删除）
        private void advTree_ObjectList_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            List<LorderiaShape> PnList = new List<LorderiaShape>();
            ActionLayerSet theAction = new ActionLayerSet();
            theAction.SetView(m_HansZoomCtrl);
            theAction.SetOldState(m_core.Get_Layers());
            // Nodes at level 1 or 3 are put back at the end of their former parent's nodes. For
            // these nodes only the tree changes, not the document.
            if (m_node.Level == 3 || m_node.Level == 1)
            {
                Node newNode = m_node;
                m_node.Remove();
                LayerNode.Nodes.Add(newNode);
            }
            else
            {
                List<LorderiaLayer> listLayers = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                List<LorderiaShape> listHide = new List<LorderiaShape>();
                for (int i = 0; i < listLayers.Count; ++i)
                {
                    LorderiaLayer theLayer = listLayers[i];
                    // The old layer is found through the former parent's DataKey. The shape whose
                    // ID matches the dragged node is then taken out of that layer's ShapeList into
                    // listHide.
                    if (LayerNode.DataKey.Equals(theLayer.LayerID.ToString()))
                    {
                        for (int j = 0; j < theLayer.ShapeList.Count; j++)
                        {
                            if (m_node.DataKey.Equals(theLayer.ShapeList[j].GetID().ToString()))
                            {
                                listHide.Add(theLayer.ShapeList[j]);
                                theLayer.ShapeList.Remove(theLayer.ShapeList[j]);
                            }
                        }
                        foreach (LorderiaLayer layeritem in listLayers)
                        {
                            // The new layer is the one whose LayerName equals the dragged node's
                            // new parent text. It becomes the current layer.
                            if (layeritem.LayerName == m_node.Parent.ToString())
                            {
                                m_core.m_CurrentLayer = layeritem;
                                foreach (LorderiaShape item in listHide)
                                {
                                    // A moved shape takes the new layer's colour, parameters,
                                    // profile flag, name and ID. It is inserted at the selected
                                    // node's index so the list order matches the tree.
                                    item.ColorRGB = m_core.GetCurrentLayer().ColorRGB;
                                    item.setParameters(m_core.m_CurrentLayer.MarkParameters);
                                    item.MarkParameter.m_bUseParentSetting = true;
                                    item.MarkParameter.m_bUseProfileSetting = m_core.GetCurrentLayer().MarkParameters.m_bUseProfileSetting;
                                    item.LayerName = m_core.GetCurrentLayer().LayerName;
                                    item.LayerID = m_core.GetCurrentLayer().LayerID;
                                    Node newNode = advTree_ObjectList.SelectedNode;
                                    m_core.m_CurrentLayer.ShapeList.Insert(newNode.Index, item); //插入物体
                                    item.m_shapeIndexWithinLayer = newNode.Index;
                                }
                                listHide.Clear();
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            theAction.SetNewState(m_core.Get_Layers());
            Action_Base pAction = theAction;
            pAction.SetView(m_HansZoomCtrl);
            m_HansZoomCtrl.GetActionManager().AddAction(ref pAction);
            this.Refresh();
            base.Invalidate(true);
        }
#endregion

#region TreeView 隐藏层及物体功能
        /// <summary>
        /// A pending space-key flag cancels exactly one check and is reset. Otherwise, while the
        /// Ctrl hold is active the check is cancelled. Without the hold, m_bAdvTreeCheckFlag is set
        /// so that MouseDown treats the click as a check.
        /// </summary>
        private void advTree_ObjectList_BeforeCheck(object sender, AdvTreeCellBeforeCheckEventArgs e)
        {
            if (m_bSpaceKeyDown)
            {
                m_bSpaceKeyDown = false;
                e.Cancel = true;
            }
            else
            {
                if (!m_bHoldSelectNode)
                {
                    m_bAdvTreeCheckFlag = true;
                }
                else
                {
                    m_bAdvTreeCheckFlag = false;
                    e.Cancel = true;
                }
            }
        }
#endregion

#region 画布设定
        /// <summary>
        /// Sets a square plot area of fBoxArea by fBoxArea, converted to float. It then
        /// recalculates the canvas and returns to the select tool.
        /// </summary>
        public void SetNewCanvasDim( double fBoxArea)
        {
            m_HansZoomCtrl.SetNewCanvasDim(fBoxArea);
            m_HansZoomCtrl.SetPlotArea((float)fBoxArea,(float)fBoxArea);
            m_HansZoomCtrl._ReCalcCanvas();
            SetTool_Select();
        }
#endregion

        /// <summary>
        /// Focuses the tree first. For a normal click, the node under the pointer is passed as the
        /// sender to _ProcessShapeMouseDown; clicks on empty space are ignored.
        /// </summary>
        private void advTree_ObjectList_MouseDown(object sender, MouseEventArgs e)
        {
            advTree_ObjectList.Focus();
            if (!m_bAdvTreeCheckFlag)
            {
                sender = advTree_ObjectList.GetNodeAt(e.Location);
                if(sender != null)
                {
                    _ProcessShapeMouseDown(sender,e);
                }
                
            }
            else
            {
                // After a check click, the canvas and tree selections are cleared and the current
                // layer's node is selected instead.
                m_HansZoomCtrl.SelectionManager.SelectedEntityListClear();
                advTree_ObjectList.SelectedNodes.Clear();
                Node newNode = advTree_ObjectList.FindNodeByDataKey(m_core.GetCurrentLayer().LayerID.ToString());
                advTree_ObjectList.SelectedNode = newNode;
                m_HansZoomCtrl.Refresh();
            }
        }


        #region TreeView层拖拽Root  按下Ctrl可以进行多选或选中

        //reset the m_bHoldSelectNode value
        private void advTree_ObjectList_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Space ends the hold on the tree selection. Releasing Shift clears
            // m_ShiftKeyPress.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Control)//Control CtrlKey
            {
                m_bHoldSelectNode = false;
            }
            else if (e.KeyCode == Keys.ShiftKey)
            {
                m_ShiftKeyPress = false;
            }
        }
#endregion

        private void frmCadDoc_KeyDown(object sender, KeyEventArgs e)
        {
            // Outside EDIT_STYLE mode, Ctrl+M moves the content to the origin and redraws it, and
            // F2 calls LayersettingFuntion on the zoom control.
            if (m_HansZoomCtrl.EditMode != EEditMode.EDIT_STYLE)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (e.Control)
                    {
                        m_HansZoomCtrl.MoveToOrigin();
                        m_HansZoomCtrl.Refresh();
                    }
                }
                else if (e.KeyCode == Keys.F2)
                {
                    m_HansZoomCtrl.LayersettingFuntion();
                }
            }
        }

        private void advTree_ObjectList_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            //按下Ctrl进行多选
            if (m_bHoldSelectNode)
            {
            }
        }

        /// <summary>
        /// Returns true as soon as any Text or Barcode shape has IsJumpNumber set. Other shape
        /// types are skipped, so an empty document or one without such shapes returns false.
        /// </summary>
        public bool TextMarkExist()
        {
            List<LorderiaShape> listStr = new List<LorderiaShape>();
            m_core.GetAllEntities(ref listStr);
            foreach (LorderiaShape item in listStr)
            {
                if (item.ShapeType == LorderiaShapeType.Text)
                {
                    if (((HM_Text2D)item).IsJumpNumber)
                    {
                        return true;
                    }
                    continue;
                }
                if (item.ShapeType == LorderiaShapeType.Barcode)
                {
                    if (((HM_Barcode)item).IsJumpNumber)
                    {
                        return true;
                    }
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// Any key release on the form ends the Ctrl hold of the tree selection and clears
        /// bCtrlPressDown.
        /// </summary>
        private void frmCadDoc_KeyUp(object sender, KeyEventArgs e)
        {
            m_bHoldSelectNode = false;
            m_HansZoomCtrl.bCtrlPressDown = false;
        }

   }
}
