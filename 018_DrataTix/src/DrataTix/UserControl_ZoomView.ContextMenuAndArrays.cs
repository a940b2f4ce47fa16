/*
 * Handles the editing commands behind the drawing canvas: horizontal and vertical turns, axis
 * mirrors, context-menu actions, array copies with jump-number offsets, contract/expand, wobble
 * logos, double-click edits and packing or unpacking of vector data files. All of them work
 * through three shared objects: m_SelectionManager holds the selected, editing and copy lists;
 * m_core holds layers and entities; m_ActionManager holds the undo/redo history. Most edits take
 * an Action snapshot of the old state, change the shapes, take the new state and push the action.
 * Afterwards they raise m_ChangeRedoUndoDisplayState, objectSelected or m_ObjectAction so the
 * toolbar, property panel and document tree catch up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Runtime.Serialization;
using System.IO;

using EvdeVio.Object.Dialog;
using Dradefen.Barcodes;
using Lorderia.Framework.Shapes;
using DrataTix.FuncForm;
using GlobalManager;
using LORDERIA.ObjectLibrary;
using HM_BLL_Action;
using CalvaLio;

namespace DrataTix
{
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        #region 对选中图元进行水平镜像
        /// <summary>
        /// Turns the selection horizontally about the middle of its bounding box and then reports
        /// the new redo/undo availability; when GetSelectedEntityCount is zero the method does
        /// nothing and raises no event.
        /// </summary>
        public void DoHorizontalTurn()
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                /*镜像*/
                LorderiaShape currentSelectedEntity = m_SelectionManager.GetCurrentEntity();
                List<LorderiaShape> lstSelectedEntities = m_SelectionManager.GetSelectedEntityList();
                // A second guard on the list itself, so an empty list returns quietly even if the
                // count said otherwise.
                if (lstSelectedEntities.Count <= 0) return;
                //*水平镜像*/
                double oldLeftBound = 0.0, oldRightBound = 0.0, oldTopBound = 0.0, oldBottomBound = 0.0;
                PointVal_t center = new PointVal_t(0.0f, 0.0f);
                PointVal_t m_Point = new PointVal_t(0.0f, 0.0f);
                // RefreshBounds fills the four edges from the selected shapes; for example left 0,
                // right 10, top 20 and bottom 4 give a center of (5, 12).
                RefreshBounds(lstSelectedEntities, ref oldLeftBound, ref oldRightBound, ref oldTopBound, ref oldBottomBound);
                center.x = (float)(oldLeftBound + oldRightBound) / 2.0f;
                center.y = (float)(oldTopBound + oldBottomBound) / 2.0f;

                PointVal_t copyStartPoint = new PointVal_t(0.0f, 0.0f);
                copyStartPoint.x = (m_SelectionManager.GetLeftBound() + m_SelectionManager.GetRightBound()) / 2;
                copyStartPoint.y = (m_SelectionManager.GetBottomBound() + m_SelectionManager.GetTopBound()) / 2;
                // The turn itself is done by SetTool_Turn_Finished, which receives the horizontal
                // turn type and the center computed from RefreshBounds.
                SetTool_Turn_Finished(ENUM_HM_EntityMirrorType.ENUM_HM_EntityTurnType_Hor, center);

                //动作状态改变时，及时发消息出去通知redo 和 undo 改变状态 
                bool bAbleToRedo = this.m_ActionManager.IsAbleToRedo();
                bool bAbleToUndo = this.m_ActionManager.IsAbleToUndo();
                RedoUndoDisplayStateEventArgs e = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                // The redo and undo flags are read after the turn so the event carries the action
                // manager's state as it stands once the turn is done.
                m_ChangeRedoUndoDisplayState(this, e);
            }
        }
        #endregion

        #region 对选中图元进行垂直镜像
        /// <summary>
        /// Does the same as DoHorizontalTurn with the vertical turn type, but it checks the
        /// selected list rather than GetSelectedEntityCount, and an empty selection shows a message
        /// box instead of returning silently.
        /// </summary>
        public void DoVerticalTurn()
        {
            LorderiaShape currentSelectedEntity = m_SelectionManager.GetCurrentEntity();
            List<LorderiaShape> lstSelectedEntities = m_SelectionManager.GetSelectedEntityList();
            if (lstSelectedEntities.Count <= 0)
            {
                MessageBox.Show("no selectshape!");
                return;
            }
            //*垂直镜像*/
            double oldLeftBound = 0.0, oldRightBound = 0.0, oldTopBound = 0.0, oldBottomBound = 0.0;
            PointVal_t center = new PointVal_t(0.0f, 0.0f);
            PointVal_t m_Point = new PointVal_t(0.0f, 0.0f);
            // Example center: bounds left 2, right 8, top 10 and bottom 0 give (5, 5), the point
            // the vertical turn pivots on.
            RefreshBounds(lstSelectedEntities, ref oldLeftBound, ref oldRightBound, ref oldTopBound, ref oldBottomBound);
            center.x = (float)(oldLeftBound + oldRightBound) / 2.0f;
            center.y = (float)(oldTopBound + oldBottomBound) / 2.0f;

            PointVal_t copyStartPoint = new PointVal_t(0.0f, 0.0f);
            copyStartPoint.x = (m_SelectionManager.GetLeftBound() + m_SelectionManager.GetRightBound()) / 2;
            copyStartPoint.y = (m_SelectionManager.GetBottomBound() + m_SelectionManager.GetTopBound()) / 2;
            // Differs from the horizontal command only in the turn type passed here.
            SetTool_Turn_Finished(ENUM_HM_EntityMirrorType.ENUM_HM_EntityTurnType_Ver, center);

            //动作状态改变时，及时发消息出去通知redo 和 undo 改变状态 
            bool bAbleToRedo = this.m_ActionManager.IsAbleToRedo();
            bool bAbleToUndo = this.m_ActionManager.IsAbleToUndo();
            RedoUndoDisplayStateEventArgs e = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
            m_ChangeRedoUndoDisplayState(this, e);
        }
        #endregion

        #region 对选中图元进行沿X轴对称翻转
        /// <summary>
        /// Mirrors the selection across a horizontal axis through the center of the selection
        /// manager's own bounds, not the bounds RefreshBounds would compute; nothing happens with
        /// an empty selection.
        /// </summary>
        public void DoMirrorX()
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                PointVal_t ref_point = new PointVal_t(0.0f, 0.0f);
                // Example: left 0, right 20, bottom 0 and top 10 give the reference point (10, 5).
                ref_point.x = (m_SelectionManager.GetLeftBound() + m_SelectionManager.GetRightBound()) / 2;
                ref_point.y = (m_SelectionManager.GetBottomBound() + m_SelectionManager.GetTopBound()) / 2;
                /*绘制镜像轴线*/
                SetTool_Mirror(ENUM_HM_EntityMirrorType.ENUM_HM_EntityMirrorType_Hor);
                // The edit mode is left at MirrorX when the method returns; nothing here resets it
                // to Default.
                m_eEditMode = EEditMode.MirrorX;
                // Start and end of the mirror edit are called back to back with the same reference
                // point, so the mirror completes in a single call instead of following mouse
                // moves.
                m_SelectionManager.Edit_StartForMirror(5, ref_point, -1);
                m_SelectionManager.DoExtent_End_For_Mirror(ref_point);
                // The horizontal mirror passes the selection manager's vertical offset, GetDeltaY;
                // DoMirrorY passes GetDeltaX instead.
                SetTool_Mirror_Finished(ENUM_HM_EntityMirrorType.ENUM_HM_EntityMirrorType_Hor, m_SelectionManager.GetDeltaY());

                //动作状态改变时，及时发消息出去通知redo 和 undo 改变状态 
                bool bAbleToRedo = this.m_ActionManager.IsAbleToRedo();
                bool bAbleToUndo = this.m_ActionManager.IsAbleToUndo();
                RedoUndoDisplayStateEventArgs e = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                m_ChangeRedoUndoDisplayState(this, e);
            }
        }
        #endregion

        #region 对选中图元进行沿Y轴对称翻转
        /// <summary>
        /// Counterpart of DoMirrorX across a vertical axis, with the same reference-point rule and
        /// the same quiet return on an empty selection.
        /// </summary>
        public void DoMirrorY()
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                PointVal_t ref_point = new PointVal_t(0.0f, 0.0f);
                ref_point.x = (m_SelectionManager.GetLeftBound() + m_SelectionManager.GetRightBound()) / 2;
                ref_point.y = (m_SelectionManager.GetBottomBound() + m_SelectionManager.GetTopBound()) / 2;
                /*绘制镜像轴线*/
                SetTool_Mirror(ENUM_HM_EntityMirrorType.ENUM_HM_EntityMirrorType_Ver);
                // As in DoMirrorX, the edit mode stays at MirrorY after the method returns.
                m_eEditMode = EEditMode.MirrorY;
                m_SelectionManager.Edit_StartForMirror(5, ref_point, -1);
                m_SelectionManager.DoExtent_End_For_Mirror(ref_point);
                // The vertical mirror hands over GetDeltaX, the horizontal offset measured by the
                // selection manager.
                SetTool_Mirror_Finished(ENUM_HM_EntityMirrorType.ENUM_HM_EntityMirrorType_Ver, m_SelectionManager.GetDeltaX());

                //动作状态改变时，及时发消息出去通知redo 和 undo 改变状态 
                bool bAbleToRedo = this.m_ActionManager.IsAbleToRedo();
                bool bAbleToUndo = this.m_ActionManager.IsAbleToUndo();
                RedoUndoDisplayStateEventArgs e = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                m_ChangeRedoUndoDisplayState(this, e);
            }
        }
        #endregion

        #region 右键菜单项功能实现方法
        #region 剪切
        /// <summary>
        /// Each context-menu handler calls one tool or command and then Refresh, so the canvas
        /// repaints with the result straight away.
        /// </summary>
        private void Cut_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_Cut();
            Refresh();
        }
        #endregion

        #region 复制
        private void Copy_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_Copy();
            Refresh();
        }
        #endregion

        #region 粘贴
        private void Paste_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_Paste();
            Refresh();
        }
        #endregion

        #region 全选
        /// <summary>
        /// SetTool_SelectAll is called with the argument 0.
        /// </summary>
        private void Select_All_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_SelectAll(0);
            Refresh();
        }
        #endregion

        #region 删除
        private void Delete_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTool_Del();
            Refresh();
        }
        #endregion

        #region 组合
        /// <summary>
        /// Grouping works on whatever the selection manager holds when the menu item is clicked.
        /// </summary>
        private void Group_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoGroup();
            Refresh();
        }
        #endregion

        #region 取消组合
        private void Cannel_Group_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoUnGroup();
            Refresh();
        }
        #endregion

        #region 跳号
        /// <summary>
        /// SetJumpNumberArray runs on the current selection before the canvas is repainted.
        /// </summary>
        private void Jump_Num_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetJumpNumberArray();
            Refresh();
        }
        #endregion

        #region 归零
        private void Move_To_Origin_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveToOrigin();
            Refresh();
        }
        #endregion
        #endregion

        #region 右键菜单打开时触发页面刷新

        /// <summary>
        /// Runs while the context menu opens: with a selection, Judge_ContextMenu_Mode sets up the
        /// menu for it; without one, the strip is detached from the canvas.
        /// </summary>
        private void contextMenuStrip_Operate_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0) //判断是否存在选中图元
            {
                Judge_ContextMenu_Mode();
            }
            else
            {
                // The strip is detached from pictureBox_Canvas, but this handler never sets
                // e.Cancel.
                pictureBox_Canvas.ContextMenuStrip = null;
            }
            // The operate mode goes back to Default in both branches.
            m_operate_mode = Operater_Mode.Default;
        }
        #endregion

        #region 分析2D角度所属象限
        /// <summary>
        /// Sorts an angle in degrees into one of nine codes, for example 0 gives 0, 45 gives 1, 90
        /// gives 2, 135 gives 3, 180 gives 4, -45 gives 5, -90 gives 6 and -135 gives 7.
        /// </summary>
        private int Judge_Angle_2D_Quadrant(float angle)
        {
            // -180 already returns 0 here, so the later test for 180 or -180 is only reached by
            // +180, which returns 4.
            if (angle == 0 || angle == -180)
            {
                return 0;
            }
            else if (angle > 0 && angle < 90)
            {
                return 1;
            }
            else if (angle == 90)
            {
                return 2;
            }
            else if (angle > 90 && angle < 180)
            {
                return 3;
            }
            else if (angle == 180 || angle == -180)
            {
                return 4;
            }
            else if (angle < 0 && angle > -90)
            {
                return 5;
            }
            else if (angle == -90)
            {
                return 6;
            }
            else if (angle < -90 && angle > -180)
            {
                return 7;
            }
            else
            {
                // Anything not caught above, such as 270, -200 or NaN (every comparison with NaN
                // is false), returns 8.
                return 8;
            }
        }
        #endregion

        #region 获取界面拖拽区域位置
        /// <summary>
        /// Fills a BoundData with the selection manager's four edges; no midpoint is computed here.
        /// </summary>
        public BoundData getSelectManagerCenter()
        {
            BoundData mCenter;
            mCenter._fLeftBound = m_SelectionManager.GetLeftBound();
            mCenter._fRightBound = m_SelectionManager.GetRightBound();
            mCenter._fTopBound = m_SelectionManager.GetTopBound();
            mCenter._fButtomBound = m_SelectionManager.GetBottomBound();
            return mCenter;
        }
        #endregion

        #region 阵列复制增加跳号数功能实现方法
        /// <summary>
        /// Advances by one the start number of every jump-number part (TextShapeType 2, cast to
        /// CJumpNumberText) and rebuilds the text. It returns unchanged when the entity is not a
        /// jump number or has no change list, for example turning start 7 into 8.
        /// </summary>
        private void RefreshTextJumpNum(HM_Text2D ety)
        {
            if (ety.IsJumpNumber == false)
            {
                return;
            }
            if (ety.TextChangeList == null)
            {
                return;
            }
            foreach (CTextChange c in ety.TextChangeList)
            {
                if (c.TextShapeType == 2)
                {
                    CJumpNumberText cJumpNumberText = (CJumpNumberText)c;
                    cJumpNumberText.jumpNumParameter.m_nStartPoint = cJumpNumberText.jumpNumParameter.m_nStartPoint + 1;
                }
            }
            // RefreshTextString runs after every start number has moved, so the shown string uses
            // the new values.
            ety.RefreshTextString();
        }
        /// <summary>
        /// Like the one-step overload but offsets the start number by index, for example start 100
        /// with index 3 becomes 103; Array_Copy(int) calls it on a clone.
        /// </summary>
        private void RefreshTextJumpNum(HM_Text2D ety, int index)
        {
            if (ety.IsJumpNumber == false)
            {
                return;
            }
            if (ety.TextChangeList == null)
            {
                return;
            }
            foreach (CTextChange c in ety.TextChangeList)
            {
                if (c.TextShapeType == 2)
                {
                    CJumpNumberText cJumpNumberText = (CJumpNumberText)c;
                    // index is cast to ulong because the start number field is unsigned.
                    cJumpNumberText.jumpNumParameter.m_nStartPoint = cJumpNumberText.jumpNumParameter.m_nStartPoint + (ulong)index;
                }
            }
            ety.RefreshTextString();
        }
        #endregion

        #region 广播复制选中图元功能实现方法
        /// <summary>
        /// Fills the copy list with clones of every selected shape. For text, the jump number is
        /// advanced on the original after it was cloned, so each clone keeps the original's old
        /// number and the original moves on by one.
        /// </summary>
        private void Array_Copy()
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                List<LorderiaShape> tmpEntityList = m_SelectionManager.GetSelectedEntityList();
                ArrayList tmpEntityArrayList = new ArrayList();
                for (int i = 0; i < tmpEntityList.Count; i++)
                {
                    // The clone is taken before RefreshTextJumpNum changes the original, which is
                    // what leaves the clone with the old number.
                    LorderiaShape tmpShape = tmpEntityList[i].Clone();
                    tmpEntityArrayList.Add(tmpShape);
                    if (tmpEntityList[i].entityType == LorderiaShapeType.Text)
                    {
                        RefreshTextJumpNum((HM_Text2D)tmpEntityList[i]);
                    }
                }
                // Both lists are cleared only after all clones exist, and the clones are then
                // added as the new copy set.
                m_SelectionManager.GetCopyEntitiesList().Clear();
                m_SelectionManager.GetEditingEntityList().Clear();
                for (int j = 0; j < tmpEntityArrayList.Count; j++)
                {
                    LorderiaShape tempEntity = (LorderiaShape)tmpEntityArrayList[j];
                    m_SelectionManager.AddCopyEntity(ref tempEntity);
                }
            }

        }
        /// <summary>
        /// Indexed variant: here the clone, not the original, gets its jump number offset by index,
        /// and its array rectangle data is recomputed with GetArrayRectData; the selected originals
        /// stay unchanged.
        /// </summary>
        private void Array_Copy(int index)
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                List<LorderiaShape> tmpEntityList = m_SelectionManager.GetSelectedEntityList();
                ArrayList tmpEntityArrayList = new ArrayList();
                for (int i = 0; i < tmpEntityList.Count; i++)
                {
                    LorderiaShape tmpShape = tmpEntityList[i].Clone();
                    if (tmpEntityList[i].entityType == LorderiaShapeType.Text)
                    {
                        RefreshTextJumpNum((HM_Text2D)tmpShape, index);
                        ((HM_Text2D)tmpShape).GetArrayRectData();
                    }
                    // The clone is added after the text adjustment, so the copy list receives the
                    // offset version.
                    tmpEntityArrayList.Add(tmpShape);
                }
                m_SelectionManager.GetCopyEntitiesList().Clear();
                m_SelectionManager.GetEditingEntityList().Clear();
                for (int j = 0; j < tmpEntityArrayList.Count; j++)
                {
                    LorderiaShape tempEntity = (LorderiaShape)tmpEntityArrayList[j];
                    m_SelectionManager.AddCopyEntity(ref tempEntity);
                }
            }
        }
        #endregion

        #region 复制选中图元时变化处理（移动）
        /// <summary>
        /// Pans each shape in the copy list by the offset from copyStartPoint to m_Point, for
        /// example start (10, 10) and point (15, 12) give a pan of (5, 2).
        /// </summary>
        private void SetCopy_RectPosition(PointVal_t copyStartPoint, PointVal_t m_Point)
        {
            double Delta_x = (m_Point.x - copyStartPoint.x);
            double Delta_y = (m_Point.y - copyStartPoint.y);

            foreach (LorderiaShape pority in m_SelectionManager.GetCopyEntitiesList())
            {
                // Each pan is wrapped in its own Edit_Start and Edit_End pair on the shape.
                pority.Edit_Start();
                pority.Edit_DoPan(Delta_x, Delta_y);
                pority.Edit_End();
            }
        }
        #endregion

        #region 复制选中图元时变化处理（移动+可选择是否旋转）
        /// <summary>
        /// Pans each copy like SetCopy_RectPosition and, when m_Rotate is true, then rotates it by
        /// m_angle about m_Point.
        /// </summary>
        private void SetCopy_PolyPosition(PointVal_t copyStartPoint, PointVal_t m_Point, double m_angle, bool m_Rotate)
        {
            double Delta_x = (m_Point.x - copyStartPoint.x);
            double Delta_y = (m_Point.y - copyStartPoint.y);

            foreach (LorderiaShape pority in m_SelectionManager.GetCopyEntitiesList())
            {
                pority.Edit_Start();
                pority.Edit_DoPan(Delta_x, Delta_y);
                pority.Edit_End();

                // The rotation runs in a second edit session after the pan, and its pivot is the
                // destination point m_Point rather than the start point.
                if (m_Rotate)
                {
                    pority.Edit_Start();
                    PointVal_t ref_point = m_Point;
                    pority.Edit_DoRotate(ref_point, m_angle);
                    pority.Edit_End();
                }
            }
        }
        #endregion

        #region 弹出阵列对话框
        /// <summary>
        /// Opens the array dialog for the selection; with nothing selected it shows the resource
        /// message and returns without creating the dialog.
        /// </summary>
        public void ShapeArray(int type)
        {
            if (m_SelectionManager.GetSelectedEntityList() == null || m_SelectionManager.GetSelectedEntityList().Count == 0)
            {
                MessageBox.Show(ZoomCtrlResource._42);
                return;
            }
            ShapeArrayForm shapeArray = new ShapeArrayForm(type, m_SelectionManager, this);
            if (shapeArray.ShowDialog() == DialogResult.OK)
            {
                // On OK the selected originals are deleted with SetTool_Del before the shapes from
                // the dialog are added; on cancel nothing changes.
                SetTool_Del();
                this.Refresh();
                addArrayShape(shapeArray.ShapeList);
            }
            // The form is disposed whether or not OK was pressed.
            shapeArray.Dispose();
        }
        /// <summary>
        /// Adds the array result shapes to the document as one undoable Action_Array, then clears
        /// the selection and notifies listeners of the addition and deselection.
        /// </summary>
        private void addArrayShape(List<LorderiaShape> lstEntities)
        {
            //加入arrayAction
            Action_Array shapeAction = new Action_Array(this.m_SelectionManager.GetSelectedEntityList());
            shapeAction.SetView(this);
            // The old layer state is captured before any shape is added, so undo returns to the
            // document without the array shapes.
            shapeAction.SetOldState(m_core.Get_Layers());
            for (int i = 0; i < lstEntities.Count; i++)
            {
                // Before each AddNewEntity the current layer is switched to that shape's LayerID,
                // so each shape lands in its own layer; the loop leaves the current layer at the
                // last shape's layer.
                LorderiaShape entity = lstEntities[i];
                //改变临时层，为其添加到相应层作准备
                m_core.SetCurrentLayer(entity.LayerID);
                //添加图元
                m_core.AddNewEntity(ref entity);
            }
            //产生一个Addshape的消息对象
            ActionEventArgs action = new ActionEventArgs(lstEntities, EActionType.AddShape);
            //将消息发射出去
            m_ObjectAction(this, action);

            //清空选中图元，更新图元属性
            this.m_SelectionManager.SelectedEntityListClear();
            //产生一个DeSelectShape的消息对象
            ActionEventArgs actionArgs = new ActionEventArgs(null, EActionType.DeSelectShape);
            //将消息发射出去
            m_ObjectAction(this, actionArgs);

            // The selection has just been cleared, so the property panel receives an empty list.
            PropertyEventArgs propertyeventarg = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
            objectSelected(this, propertyeventarg);

            // The new layer state is captured after all additions, and AddAction then stores the
            // old and new pair on the history.
            shapeAction.SetNewState(m_core.Get_Layers());
            Action_Base ActionShape = shapeAction;
            ActionShape.SetView(this);
            GetActionManager().AddAction(ref ActionShape);

            bool bAbleToRedo = this.m_ActionManager.IsAbleToRedo();
            bool bAbleToUndo = this.m_ActionManager.IsAbleToUndo();
            RedoUndoDisplayStateEventArgs redoorundo = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
            // The display flags are read after AddAction, so undo is offered for the array just
            // added.
            m_ChangeRedoUndoDisplayState(this, redoorundo); 
        }
        #endregion

        #region 阵列化复制+收缩、扩大图元
        /// <summary>
        /// Adds contracted or expanded clones of the selected shapes by fDelta while leaving the
        /// originals as they are. The copies are recorded as one Action_Create and announced with
        /// an AddShape event.
        /// </summary>
        public void DoContrac_ExpandShapeCopy(float fDelta)
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                List<LorderiaShape> selectedEntity = m_SelectionManager.GetSelectedEntityList();
                List<LorderiaShape> copyEntity = new List<LorderiaShape>();

                for (int i = 0; i < selectedEntity.Count; i++)
                {
                    /*获取复制且偏移的图元副本*/
                    LorderiaShape mShape = selectedEntity[i].Clone();
                    mShape.Edit_Start();
                    // The resize runs inside an Edit_Start and Edit_End pair on the clone only.
                    mShape.Edit_DoContrac_Expand(fDelta);
                    mShape.Edit_End();
                    /*将图元添加到当前层*/
                    m_core.AddNewEntity(ref mShape);
                    // No layer is set before AddNewEntity here, so the copies go to whatever layer
                    // m_core has as current.
                    copyEntity.Add(mShape);
                }
                // A single Action_Create holds every copy, so one undo removes them all.
                Action_Base ActionShape = new Action_Create(copyEntity);
                ActionShape.SetView(this);
                m_ActionManager.AddAction(ref ActionShape);

                ActionEventArgs action = new ActionEventArgs(copyEntity, EActionType.AddShape);
                //将消息发射出去
                m_ObjectAction(this, action);
            }
        }
        #endregion

        #region 收缩、扩大图元
        /// <summary>
        /// Contracts or expands the selected shapes in place by fDelta as one undoable
        /// Action_EditEx, then refreshes the redo/undo display and the property panel.
        /// </summary>
        public void DoContrac_ExpandShape(float fDelta)
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                List<LorderiaShape> lstSelectedShapes = m_SelectionManager.GetSelectedEntityList();
                Action_EditEx ActionShape = new Action_EditEx();
                ActionShape.SetView(this);
                // The old state is taken before any shape is edited; taking it later would let
                // undo restore the already resized shapes.
                ActionShape.SetOldState(lstSelectedShapes);
                foreach (LorderiaShape ety in lstSelectedShapes)
                {
                    ety.Edit_Start();
                    ety.Edit_DoContrac_Expand(fDelta);
                    ety.Edit_End();
                }
                double oldLeftBound = 0.0, oldRightBound = 0.0, oldTopBound = 0.0, oldBottomBound = 0.0;
                RefreshBounds(lstSelectedShapes, ref oldLeftBound, ref oldRightBound, ref oldTopBound, ref oldBottomBound);

                // The selection manager recomputes its frame so the selection box matches the
                // resized shapes.
                m_SelectionManager.RefreshBounds();
                ActionShape.SetNewState(lstSelectedShapes);
                Action_Base ActionShapePtr = ActionShape;
                m_ActionManager.AddAction(ref ActionShapePtr);
                bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                bool bAbleToUndo = m_ActionManager.IsAbleToUndo();
                RedoUndoDisplayStateEventArgs redoorundo = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                m_ChangeRedoUndoDisplayState(this, redoorundo);
                //在图元属性窗口，刷新选中图元的属性
                PropertyEventArgs propertyarg = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                // The property panel gets the still-selected shapes so their new sizes are shown.
                objectSelected(this, propertyarg);
            }
        }
        #endregion

        #region 摇摆功能实现方法
        /// <summary> 
        /// 摇摆：添加一个Logo图元
        /// </summary> 
        public void DoWobbel()
        {
            // Needs at least one selected shape; otherwise the resource message is shown and no
            // dialog opens.
            List<LorderiaShape> SelectedEntity = m_SelectionManager.GetSelectedEntityList();
            if (SelectedEntity.Count < 1)
            {
                MessageBox.Show(ZoomCtrlResource._42);
                return;
            }
            WobbelSetting wobbel = new WobbelSetting(SelectedEntity);
            if (wobbel.ShowDialog() == DialogResult.OK)
            {
                // WobbelVertices holds one vertex list per path from the dialog, all to be put
                // into a single HM_Logo.
                List<List<LorderiaPoint>> wobbels = wobbel.WobbelVertices;
                HM_Logo logo = new HM_Logo(this);
                // The vertices are counted over all lists, for example lists of 1 and 0 points
                // give 1 and fail the check, while lists of 1 and 1 give 2 and pass.
                int count = 0;
                foreach (List<LorderiaPoint> vertices in wobbels)
                {
                    count += vertices.Count;
                }
                if (count < 2)
                {
                    // With fewer than two points in total a message is shown and nothing is added
                    // to the document.
                    MessageBox.Show("参数有误，设置摇摆失败");
                    return;
                }
                else
                {
                    // SetVertices receives both the lists and the total count computed above.
                    logo.SetVertices(wobbels, count);
                }
                // The logo is added through addShape, so it becomes undoable like an array result.
                addShape(logo);
            }
        }


        /// <summary>
        /// Adds one shape as an undoable Action_Array, following the same steps as addArrayShape:
        /// snapshot, add to the shape's layer, notify, clear the selection, snapshot and record.
        /// </summary>
        private void addShape(LorderiaShape shape)
        {
            //加入arrayAction
            Action_Array shapeAction = new Action_Array(this.m_SelectionManager.GetSelectedEntityList());
            shapeAction.SetView(this);
            shapeAction.SetOldState(m_core.Get_Layers());
            List<LorderiaShape> lstEntities = new List<LorderiaShape>();
            // The single shape is wrapped in a list so the loop and the AddShape event take the
            // same form as for array results.
            lstEntities.Add(shape);
            for (int i = 0; i < lstEntities.Count; i++)
            {
                LorderiaShape entity = lstEntities[i];
                //改变临时层，为其添加到相应层作准备
                m_core.SetCurrentLayer(entity.LayerID);
                //添加图元
                m_core.AddNewEntity(ref entity);
            }
            //产生一个Addshape的消息对象
            ActionEventArgs action = new ActionEventArgs(lstEntities, EActionType.AddShape);
            //将消息发射出去
            m_ObjectAction(this, action);

            //清空选中图元，更新图元属性
            this.m_SelectionManager.SelectedEntityListClear();
            //产生一个DeSelectShape的消息对象
            ActionEventArgs actionArgs = new ActionEventArgs(null, EActionType.DeSelectShape);
            //将消息发射出去
            m_ObjectAction(this, actionArgs);

            PropertyEventArgs propertyeventarg = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
            objectSelected(this, propertyeventarg);

            // The new state is captured after the shape is in its layer, so undo removes exactly
            // this shape.
            shapeAction.SetNewState(m_core.Get_Layers());
            Action_Base ActionShape = shapeAction;
            ActionShape.SetView(this);
            GetActionManager().AddAction(ref ActionShape);

            bool bAbleToRedo = this.m_ActionManager.IsAbleToRedo();
            bool bAbleToUndo = this.m_ActionManager.IsAbleToUndo();
            RedoUndoDisplayStateEventArgs redoorundo = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
            m_ChangeRedoUndoDisplayState(this, redoorundo);
        }
        #endregion

        #region 获取选中图元个数
        /// <summary>
        /// Reports the count kept by the selection manager.
        /// </summary>
        public int Get_Select_Count()
        {
            return m_SelectionManager.GetSelectedEntityCount();
        }
        #endregion

        #region 绘图区双击事件
        #region 绘图区双击事件处理文本修改
        /// <summary>
        /// Handles a double-click on the canvas in one of three ways: in proximity-point mode it
        /// adds a point at the click, with exactly one selection it opens that shape's editor, and
        /// otherwise it clears the selection like Esc.
        /// </summary>
        private void pictureBox_Canvas_DoubleClick(object sender, EventArgs e)
        {
            if (HM_GlobalData.bProximityPoints)
            {
                // Proximity mode snapshots every entity in the document, since AddPointEdit may
                // change any of them.
                List<LorderiaShape> lstShape = new List<LorderiaShape>();
                m_core.GetAllEntities(ref lstShape);

                Action_EditEx ActionShape = new Action_EditEx();
                ActionShape.SetView(this);
                ActionShape.SetOldState(lstShape);
                // The event args are cast to MouseEventArgs to read the click location, which is
                // then converted from pixels to drawing units.
                System.Drawing.PointF p = ((MouseEventArgs)e).Location;
                m_core.AddPointEdit(new System.Drawing.PointF((float)GetValueFromPixelX(p.X), (float)GetValueFromPixelY(p.Y)));
                ActionShape.SetNewState(lstShape);
                Action_Base ActionShapePtr = ActionShape;
                m_ActionManager.AddAction(ref ActionShapePtr);
            }
            else if (m_SelectionManager.GetSelectedEntityCount() == 1) //文本并选中图元为1
            {
                // Text and barcode shapes open their edit dialogs; any other shape is re-hatched
                // only when it has pattern data.
                switch (m_SelectionManager.GetSelectedEntityList()[0].ShapeType)
                {
                    case LorderiaShapeType.Text://文本
                        _processTextReset();
                        m_eEditMode = EEditMode.Insert;
                        break;
                    case LorderiaShapeType.Barcode:
                        _processBarcoeReset();
                        m_eEditMode = EEditMode.Insert;
                        break;
                    default:
                        if (m_SelectionManager.GetSelectedEntityList()[0].PatternDataList.Count > 0)
                        {
                            // DoHatch(1) rebuilds the fill, and IsCalHatchDate is set so the hatch
                            // data is computed again.
                            DoHatch(1);
                            m_SelectionManager.GetSelectedEntityList()[0].IsCalHatchDate = true;
                        }
                        break;
                }
                // Whichever case ran, the temporary outline is turned off, the selection frame is
                // recomputed and the edit mode ends at Default.
                m_SelectionManager.GetSelectedEntityList()[0].bDrawTempGraph = false;
                m_SelectionManager.RefreshBounds();
                m_eEditMode = EEditMode.Default;
            }
            else
            {
                // With zero or several shapes selected, the double-click clears the selection as
                // Esc does and repaints.
                _processEscp();
                Refresh();
            }
            // UnlockCurrectImage runs after every branch.
            UnlockCurrectImage();
        }
        #endregion

        #region 条码双击重设
        /// <summary>
        /// Reopens the barcode dialog for the single selected barcode and rebuilds it from the new
        /// settings; the dialog instance is kept in dlgBarcodeUI and reused on later calls.
        /// </summary>
        private void _processBarcoeReset()
        {
            Action_Reset ActionShape = new Action_Reset();
            ActionShape.SetView(this);
            // The old state is recorded before the dialog can change the barcode.
            ActionShape.SetOldState(m_SelectionManager.GetSelectedEntityList());

            HM_Barcode barcode = (HM_Barcode)m_SelectionManager.GetSelectedEntityList()[0];
            barcode.bDrawTempGraph = false;
            if (dlgBarcodeUI == null)
            {
                dlgBarcodeUI = new BarcodeUI();
            }
            else
            {
                // A reused dialog has its variables reset before it is filled with this barcode's
                // data.
                dlgBarcodeUI.ResetVariable();
            }
            EncodeData param = barcode.GetEncodeData();
            // The dialog is filled with the barcode's encode data using the English unit setting,
            // and then with its text info.
            dlgBarcodeUI.Initialize(param, eBarcodeUnits.BCD_ENGLISH);
            dlgBarcodeUI.InitializeTextInfo(barcode.barcodeTextInfo);
            if (dlgBarcodeUI.ShowDialog(this) == DialogResult.OK)
            {
                barcode.IsCalHatchDate = true;
                /*
                 * 刷新BarCode的所有数据：条码内容，显示内容
                 * */
                //刷新条码内容
                barcode.SetEncodeData(dlgBarcodeUI.GetBarcodeParams());
                // The bars are rebuilt after the new encode data is set, and the text data after
                // the new text info is set, so both follow the dialog's values.
                barcode.CreateBarcode();
                //刷新显示文本内容
                barcode.SetBarcodeTextInfo(dlgBarcodeUI.GetBarcodeTextInfo());
                barcode.CreateTextData();
            }
            /*修改点列表*/
            ActionShape.SetNewState(m_SelectionManager.GetSelectedEntityList());
            // The reset action is recorded whether the dialog returned OK or not.
            Action_Base ActionShapePtr = ActionShape;
            ActionShapePtr.SetView(this);
            m_ActionManager.AddAction(ref ActionShapePtr);
        }
        #endregion

        #region 文本双击重设
        /// <summary>
        /// Opens the text editor for the single selected text entity and, on OK with non-blank
        /// text, applies the new font info and patterns. The glyphs are then rebuilt with HM_TTF
        /// and the change is recorded as an undoable reset.
        /// </summary>
        private void _processTextReset()
        {
            Action_Reset ActionShape = new Action_Reset();
            ActionShape.SetView(this);
            ActionShape.SetOldState(m_SelectionManager.GetSelectedEntityList());
            HM_Text2D textEntity = (HM_Text2D)m_SelectionManager.GetSelectedEntityList()[0];
            textEntity.bDrawTempGraph = false;
            EditTextForm dlg = new EditTextForm();
            dlg.TtfInfo = textEntity.getTTFInfo();
            dlg.PatternList = textEntity.PatternDataList;
            // Cancelling the dialog leaves the entity unchanged and records no action.
            if (dlg.ShowDialog() != DialogResult.OK)
            { }
            else
            {
                OblaTia.Interface.TTF_Info ttfinfo;
                ttfinfo = new OblaTia.Interface.TTF_Info();
                ttfinfo = dlg.TtfInfo;
                // A null edit string returns before anything changes, and no action is recorded.
                if (ttfinfo.strEdit == null)
                {
                    return;
                }
                // Spaces and CRLF pairs are stripped only to test for blank input; for example "
                // \r\n " becomes empty and the edit is dropped.
                string str = ttfinfo.strEdit.Replace(" ", "");
                str = str.Replace("\r\n", "");
                if (str.Length == 0)
                {
                    return;
                }
                // The position and scale come from the entity's current font info, so the edited
                // text keeps its place and size whatever the dialog returned.
                ttfinfo.curPointPosition.X = textEntity.getTTFInfo().curPointPosition.X;
                ttfinfo.curPointPosition.Y = textEntity.getTTFInfo().curPointPosition.Y;
                ttfinfo.scaleX = textEntity.getTTFInfo().scaleX;
                ttfinfo.scaleY = textEntity.getTTFInfo().scaleY;
                textEntity.setCurrentPoint(new PointF(textEntity.getTTFInfo().curPointPosition.X, textEntity.getTTFInfo().curPointPosition.Y));
                textEntity.setTTFInfo(ttfinfo);
                textEntity.PatternDataList = dlg.PatternList;
                HM_TTF ttf = new HM_TTF(this);
                // Do_TTF_Hatch is given the unstripped strEdit, so spaces and line breaks remain
                // in the rebuilt text.
                ttf.Do_TTF_Hatch(ref textEntity, ttfinfo.strEdit, textEntity.getTTFInfo().curPointPosition.X, textEntity.getTTFInfo().curPointPosition.Y);
                //将计算图元阵列数据信息为true
                textEntity.IsCalHatchDate = true;
                List<LorderiaShape> lstEntity = new List<LorderiaShape>();
                lstEntity.Add(textEntity);
                // The property panel is refreshed with just the edited entity.
                PropertyEventArgs propertyarg = new PropertyEventArgs(lstEntity, true, true);
                objectSelected(this, propertyarg);
                // as after a rename, a select tells the document, whose tree then shows the new content
                m_ObjectAction(this, new ActionEventArgs(lstEntity, EActionType.SelectShape));
                /*修改点列表*/
                ActionShape.SetNewState(m_SelectionManager.GetSelectedEntityList());
                // The action is recorded only on this path, after the text has been rebuilt.
                Action_Base ActionShapePtr = ActionShape;
                ActionShapePtr.SetView(this);
                m_ActionManager.AddAction(ref ActionShapePtr);
            }
        }
        #endregion
        #endregion

        #region 保存矢量图数据文件
        /// <summary>
        /// Packs the current data into filename plus ".4". If filename already exists it is
        /// unpacked first, and the files that unpacking produced are deleted after the pack.
        /// </summary>
        public void Save_Vector_File(string filename)
        {
            int m_Num = 0;
            List<LorderiaShape> allShapes = new List<LorderiaShape>();
            m_core.GetAllEntities(ref allShapes);
            List<string> lstFileNames = new List<string>();
            bool backup = false;
            string[] restore_hatch = null;
            string[] restore_image = null;
            int num = 0;
            //判断文件是否已存在
            string datafilename = filename + ".4";
            // Unpacking assumes at least four entries, because entry 3 is itself unpacked as a
            // nested package of images.
            if (File.Exists(filename))
            {
                string[] names = Packer.Unpack(filename);
                string[] images = Packer.Unpack(names[3]);
                restore_hatch = names;
                restore_image = images;
                backup = true;
            }
            //执行保存操作
            Packer.Pack(datafilename, lstFileNames.ToArray());
            // The files named in lstFileNames are deleted once they have been packed.
            for (int i = 0; i < lstFileNames.Count; i++)
            {
                if (File.Exists(lstFileNames[i]))
                {
                    File.Delete(lstFileNames[i]);
                }
            }
            //删除已有数据解包出的文件
            if (backup)
            {
                // Only when an existing file was unpacked are its extracted image files and then
                // its top-level extracted files deleted.
                int length = restore_image.Length;
                for (int i = 0; i < length; i++)
                {
                    if (File.Exists(restore_image[i]))
                    {
                        File.Delete(restore_image[i]);
                    }
                }
                length = restore_hatch.Length;
                for (int i = 0; i < length; i++)
                {
                    if (File.Exists(restore_hatch[i]))
                    {
                        File.Delete(restore_hatch[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Like the one-argument overload, but the existing package is read from Sourcefilename
        /// while the output goes to DestFile plus ".4".
        /// </summary>
        public void Save_Vector_File(string Sourcefilename, string DestFile, bool SaveAs)
        {
            int m_Num = 0;
            List<LorderiaShape> allShapes = new List<LorderiaShape>();
            m_core.GetAllEntities(ref allShapes);
            List<string> lstFileNames = new List<string>();
            bool backup = false;
            string[] restore_hatch = null;
            string[] restore_image = null;
            int num = 0;
            //判断文件是否已存在
            string datafilename = DestFile + ".4";
            // The source is unpacked only when it exists, so that its extracted files can be
            // deleted after saving.
            if (File.Exists(Sourcefilename))
            {
                string[] names = Packer.Unpack(Sourcefilename);
                string[] images = Packer.Unpack(names[3]);
                restore_hatch = names;
                restore_image = images;
                backup = true;
            }
            //执行保存操作
            Packer.Pack(datafilename, lstFileNames.ToArray());
            // After packing, the files in lstFileNames that still exist are deleted.
            for (int i = 0; i < lstFileNames.Count; i++)
            {
                if (File.Exists(lstFileNames[i]))
                {
                    File.Delete(lstFileNames[i]);
                }
            }
            //删除已有数据解包出的文件
            if (backup)
            {
                // The extracted files are removed in the same order as the other overload, images
                // first and top-level entries second.
                int length = restore_image.Length;
                for (int i = 0; i < length; i++)
                {
                    if (File.Exists(restore_image[i]))
                    {
                        File.Delete(restore_image[i]);
                    }
                }
                length = restore_hatch.Length;
                for (int i = 0; i < length; i++)
                {
                    if (File.Exists(restore_hatch[i]))
                    {
                        File.Delete(restore_hatch[i]);
                    }
                }
            }
        }
        #endregion

        #region 打开矢量图数据文件
        /// <summary>
        /// Unpacks filename and returns the names of the extracted files for the caller to load.
        /// </summary>
        public string[] Open_Vector_File(string filename)
        {
            List<LorderiaShape> allShapes = new List<LorderiaShape>();
            m_core.GetAllEntities(ref allShapes);
            // Whatever Packer.Unpack returns is passed back to the caller unchanged.
            string[] pNameList = Packer.Unpack(filename);
            int num = 0;
            return pNameList;
        }
        #endregion

        #region 处理Esc键功能
        /// <summary>
        /// Cancels the current interaction: drops m_curEntity, turns off temporary drawing on the
        /// selected shapes, empties the selected, editing and copy lists and returns to Default
        /// mode.
        /// </summary>
        public void _processEscp()
        {
            m_curEntity = null;
            foreach (LorderiaShape ety in m_SelectionManager.GetSelectedEntityList())
            {
                // Temporary drawing is switched off before the list is cleared, because afterwards
                // those shapes can no longer be reached through it.
                ety.bDrawTempGraph = false;
            }
            m_SelectionManager.SelectedEntityListClear();
            m_SelectionManager.ClearEditingEntityList();
            m_SelectionManager.ClearCopyEntityList();
            // The mode is set through the EditMode property rather than the m_eEditMode field used
            // elsewhere in this class.
            EditMode = EEditMode.Default;
        }
        #endregion
    }
}
