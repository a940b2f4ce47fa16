/*
 * Replays undo and redo steps for shapes and layers on the canvas, and switches the interactive
 * tool state that the mouse handlers read. Each undo/redo handler receives the shape or layer
 * lists saved by a recorded action and turns them into events: m_ObjectAction for insert, add,
 * delete and select, objectSelected for the property selection, and the layer events for layer
 * changes. The layer add and delete handlers also change the core's layer list directly. The tool
 * setters share three fields: m_nMouseClickCounter, m_eEditMode and m_eLEType. When drawing,
 * SetTool_InsertEntity enters Insert mode and locks the image; SetTool_InsertFinished then commits
 * m_curEntity, records an Action_Create, notifies listeners, optionally attaches vision template
 * data through InsertTemplate, and clears m_curEntity.
 */
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using HM_BLL_Action;
using CalvaLio;
using DrataTix.Properties;
using NumericTextBox;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Timers;
using System.Windows.Forms;
using OblaTia.Interface;
using System.Diagnostics.CodeAnalysis;
using strVisionTemplateData = Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData;

namespace DrataTix
{
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        #region 对象管理/Undo/Redo
        /// <summary>
        /// Undoing a deletion raises a single InsertShape event for the same shapes. Unlike the
        /// group handlers, it raises no objectSelected event, so the property selection is left as
        /// it was.
        /// </summary>
        public void ProcessActionDeleteUndo(List<LorderiaShape> shapeList)
        {
            ActionEventArgs args = new ActionEventArgs(shapeList, EActionType.InsertShape);
            m_ObjectAction(this, args);
        }

        /// <summary>
        /// Edit redo and edit undo have the same body. Each re-raises objectSelected with the
        /// affected shapes so the property display is read again; this method does not change any
        /// shape values.
        /// </summary>
        public void ProcessActionEditRedo(List<LorderiaShape> shapeList)
        {
            PropertyEventArgs args = new PropertyEventArgs(shapeList, true, true);
            objectSelected(this, args);
        }

        public void ProcessActionEditUndo(List<LorderiaShape> shapeList)
        {
            PropertyEventArgs args = new PropertyEventArgs(shapeList, true, true);
            objectSelected(this, args);
        }

        /// <summary>
        /// Replaces the member shapes with the group in four steps: delete the members, clear the
        /// selection with a null list, add the group, then select the group. For example, grouping
        /// lines A, B and C into G raises Delete[A,B,C], select(null), Add[G], select[G]. Listeners
        /// therefore end with only G present and selected.
        /// </summary>
        public void ProcessActionGroupRedo(HM_Group theGroup, List<LorderiaShape> shapeList)
        {
            ActionEventArgs deleteArgs = new ActionEventArgs(shapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);
            PropertyEventArgs propertyDeleteArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyDeleteArgs);

            List<LorderiaShape> newshapeList = new List<LorderiaShape>();
            newshapeList.Add(theGroup);
            ActionEventArgs addArgs = new ActionEventArgs(newshapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(newshapeList, true, true);
            objectSelected(this, propertyAddArgs);
        }

        /// <summary>
        /// The exact mirror of the group redo. It deletes [G], clears the selection, then adds and
        /// selects the original members, so the member list must be the one saved when the group
        /// was made.
        /// </summary>
        public void ProcessActionGroupUndo(HM_Group theGroup, List<LorderiaShape> shapeList)
        {
            List<LorderiaShape> newshapeList = new List<LorderiaShape>();
            newshapeList.Add(theGroup);
            ActionEventArgs deleteArgs = new ActionEventArgs(newshapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);
            PropertyEventArgs propertyDeleteArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyDeleteArgs);

            ActionEventArgs addArgs = new ActionEventArgs(shapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(shapeList, true, true);
            objectSelected(this, propertyAddArgs);
        }

        /// <summary>
        /// Ungroup redo has the same steps as group undo: the group is removed, and its members are
        /// added and selected.
        /// </summary>
        public void ProcessActionUnGroupRedo(HM_Group theGroup, List<LorderiaShape> shapeList)
        {
            List<LorderiaShape> newshapeList = new List<LorderiaShape>();
            newshapeList.Add(theGroup);
            ActionEventArgs deleteArgs = new ActionEventArgs(newshapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);
            PropertyEventArgs propertyDeleteArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyDeleteArgs);

            ActionEventArgs addArgs = new ActionEventArgs(shapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(shapeList, true, true);
            objectSelected(this, propertyAddArgs);
        }

        /// <summary>
        /// Ungroup undo has the same steps as group redo: the members are removed, and the group is
        /// added back and selected.
        /// </summary>
        public void ProcessActionUnGroupUndo(HM_Group theGroup, List<LorderiaShape> shapeList)
        {
            ActionEventArgs deleteArgs = new ActionEventArgs(shapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);
            PropertyEventArgs propertyDeleteArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyDeleteArgs);

            List<LorderiaShape> newshapeList = new List<LorderiaShape>();
            newshapeList.Add(theGroup);
            ActionEventArgs addArgs = new ActionEventArgs(newshapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(newshapeList, true, true);
            objectSelected(this, propertyAddArgs);
        }

        /// <summary>
        /// The generated copies are added and selected first. The source shapes are deleted only
        /// when bNeedDeleteOldShapes is set, and that deletion raises no selection event, so the
        /// selection stays on the new shapes.
        /// </summary>
        public void ProcessActionArrayRedo(List<LorderiaShape> oldshapeList, List<LorderiaShape> shapeList, bool bNeedDeleteOldShapes)
        {
            ActionEventArgs addArgs = new ActionEventArgs(shapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(shapeList, true, true);
            objectSelected(this, propertyAddArgs);

            if (bNeedDeleteOldShapes == true)
            {
                ActionEventArgs deleteArgs = new ActionEventArgs(oldshapeList, EActionType.DeleteShape);
                m_ObjectAction(this, deleteArgs);
            }
        }

        /// <summary>
        /// Removes the generated shapes. The originals are re-added and selected only under the
        /// same flag that made the redo delete them, so the flag passed here must match the one
        /// used for the redo. Otherwise the originals would end up duplicated or missing.
        /// </summary>
        public void ProcessActionArrayUndo(List<LorderiaShape> oldshapeList, List<LorderiaShape> shapeList, bool bNeedDeleteOldShapes)
        {
            ActionEventArgs deleteArgs = new ActionEventArgs(shapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);

            if (bNeedDeleteOldShapes == true)
            {
                ActionEventArgs addArgs = new ActionEventArgs(oldshapeList, EActionType.AddShape);
                m_ObjectAction(this, addArgs);
                PropertyEventArgs propertyAddArgs = new PropertyEventArgs(oldshapeList, true, true);
                objectSelected(this, propertyAddArgs);
            }
        }

        /// <summary>
        /// Exploding follows the same add-then-optionally-delete order as the array redo, with the
        /// resulting pieces in shapeList.
        /// </summary>
        public void ProcessActionExplodeShapeRedo(List<LorderiaShape> oldshapeList, List<LorderiaShape> shapeList, bool bNeedDeleteOldShapes)
        {
            ActionEventArgs addArgs = new ActionEventArgs(shapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(shapeList, true, true);
            objectSelected(this, propertyAddArgs);

            if (bNeedDeleteOldShapes == true)
            {
                ActionEventArgs deleteArgs = new ActionEventArgs(oldshapeList, EActionType.DeleteShape);
                m_ObjectAction(this, deleteArgs);
            }
        }

        /// <summary>
        /// Deletes the exploded pieces. The source shapes come back only when the redo had removed
        /// them, as shown by bNeedDeleteOldShapes.
        /// </summary>
        public void ProcessActionExplodeShapeUndo(List<LorderiaShape> oldshapeList, List<LorderiaShape> shapeList, bool bNeedDeleteOldShapes)
        {
            ActionEventArgs deleteArgs = new ActionEventArgs(shapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);

            if (bNeedDeleteOldShapes == true)
            {
                ActionEventArgs addArgs = new ActionEventArgs(oldshapeList, EActionType.AddShape);
                m_ObjectAction(this, addArgs);
                PropertyEventArgs propertyAddArgs = new PropertyEventArgs(oldshapeList, true, true);
                objectSelected(this, propertyAddArgs);
            }
        }
        #endregion

        #region 图层管理/Undo/Redo
        /// <summary>
        /// Puts the layer back at its saved m_layerIndexWithinObjectList before announcing it, so
        /// listeners see it in its original position. That saved index must still fit the current
        /// layer list.
        /// </summary>
        public void processAddLayerActionRedo(LorderiaLayer alyer, List<LorderiaShape> shapeList)
        {
            GetCore().Get_Layers().Insert(alyer.m_layerIndexWithinObjectList, alyer);
            LayerActionEventArgs args = new LayerActionEventArgs(alyer, shapeList, EActionType.InsertLayer);
            m_LayerObjectAction(this, args);
        } // End Function

        /// <summary>
        /// Removes the layer from the core list by reference, then announces DeleteLayer with the
        /// shapes that were passed in.
        /// </summary>
        public void processAddLayerActionUndo(LorderiaLayer alyer, List<LorderiaShape> shapeList)
        {
            GetCore().Get_Layers().Remove(alyer);
            LayerActionEventArgs args = new LayerActionEventArgs(alyer, shapeList, EActionType.DeleteLayer);
            m_LayerObjectAction(this, args);
        } // End Function

        /// <summary>
        /// Unlike the other layer handlers, the event carries alyer.shapeList rather than the
        /// shapeList parameter.
        /// </summary>
        public void ProcessActionDeleteLayerRedo(LorderiaLayer alyer, List<LorderiaShape> shapeList)
        {
            GetCore().Get_Layers().Remove(alyer);
            LayerActionEventArgs args = new LayerActionEventArgs(alyer, alyer.shapeList, EActionType.DeleteLayer);
            m_LayerObjectAction(this, args);
        }

        /// <summary>
        /// Restores a deleted layer at its saved index. This mirrors the add-layer redo.
        /// </summary>
        public void ProcessActionDeleteLayerUndo(LorderiaLayer alyer, List<LorderiaShape> shapeList)
        {
            GetCore().Get_Layers().Insert(alyer.m_layerIndexWithinObjectList, alyer);
            LayerActionEventArgs args = new LayerActionEventArgs(alyer, shapeList, EActionType.InsertLayer);
            m_LayerObjectAction(this, args);
        }

        /// <summary>
        /// Layer edit redo and undo both only raise m_LayerPropertyChanged with the layers. The
        /// property values are not changed here.
        /// </summary>
        public void ProcessActionEditLayerRedo(List<LorderiaLayer> layerList)
        {
            LayerPropertyEventArgs args = new LayerPropertyEventArgs(layerList);
            m_LayerPropertyChanged(this, args);
        }

        public void ProcessActionEditLayerUndo(List<LorderiaLayer> layerList)
        {
            LayerPropertyEventArgs args = new LayerPropertyEventArgs(layerList);
            m_LayerPropertyChanged(this, args);
        }

        /// <summary>
        /// Raises the layer set event first and refreshes the selection bounds afterwards, so the
        /// bounds reflect any changes the listeners made.
        /// </summary>
        public void ProcessActionLayerSetRedo(List<LorderiaLayer> layerList)
        {
            LayerSetEventArgs args = new LayerSetEventArgs(layerList);
            m_LayerSetAction(this, args);

            m_SelectionManager.RefreshBounds();
        } // End Function

        /// <summary>
        /// Same steps as the redo: the saved layer list is announced, then the selection bounds are
        /// recomputed.
        /// </summary>
        public void ProcessActionLayerSetUndo(List<LorderiaLayer> layerList)
        {
            LayerSetEventArgs args = new LayerSetEventArgs(layerList);
            m_LayerSetAction(this, args);

            m_SelectionManager.RefreshBounds();
        }

        /// <summary>
        /// Works the same way as the group redo, with an HM_Combina in place of an HM_Group: delete
        /// the members, clear the selection, then add and select the combined shape.
        /// </summary>
        public void ProcessActionCombinaRedo(HM_Combina theGroup, List<LorderiaShape> shapeList)
        {
            ActionEventArgs deleteArgs = new ActionEventArgs(shapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);
            PropertyEventArgs propertyDeleteArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyDeleteArgs);

            List<LorderiaShape> newshapeList = new List<LorderiaShape>();
            newshapeList.Add(theGroup);
            ActionEventArgs addArgs = new ActionEventArgs(newshapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(newshapeList, true, true);
            objectSelected(this, propertyAddArgs);
        }

        /// <summary>
        /// Deletes the combined shape, clears the selection, then adds and selects the original
        /// members.
        /// </summary>
        public void ProcessActionCombinaUndo(HM_Combina theGroup, List<LorderiaShape> shapeList)
        {
            List<LorderiaShape> newshapeList = new List<LorderiaShape>();
            newshapeList.Add(theGroup);
            ActionEventArgs deleteArgs = new ActionEventArgs(newshapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);
            PropertyEventArgs propertyDeleteArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyDeleteArgs);

            ActionEventArgs addArgs = new ActionEventArgs(shapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(shapeList, true, true);
            objectSelected(this, propertyAddArgs);
        }

        /// <summary>
        /// Replaces one source shape with the generated list. For example, a shape S that produced
        /// S1 to S5 raises Delete[S], select(null), Add[S1..S5], select[S1..S5].
        /// </summary>
        public void ProcessActionJumpNumArrayRedo(LorderiaShape _oldShape, List<LorderiaShape> _shapeList)
        {
            List<LorderiaShape> newshapeList = new List<LorderiaShape>();
            newshapeList.Add(_oldShape);
            ActionEventArgs deleteArgs = new ActionEventArgs(newshapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);
            PropertyEventArgs propertyDeleteArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyDeleteArgs);

            ActionEventArgs addArgs = new ActionEventArgs(_shapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(_shapeList, true, true);
            objectSelected(this, propertyAddArgs);
        }

        /// <summary>
        /// Reverses the jump-number array. It deletes the generated shapes, clears the selection,
        /// then adds and selects the single source shape again.
        /// </summary>
        public void ProcessActionJumpNumArrayUndo(LorderiaShape _oldShape, List<LorderiaShape> _shapeList)
        {
            ActionEventArgs deleteArgs = new ActionEventArgs(_shapeList, EActionType.DeleteShape);
            m_ObjectAction(this, deleteArgs);
            PropertyEventArgs propertyDeleteArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyDeleteArgs);

            List<LorderiaShape> newshapeList = new List<LorderiaShape>();
            newshapeList.Add(_oldShape);
            ActionEventArgs addArgs = new ActionEventArgs(newshapeList, EActionType.AddShape);
            m_ObjectAction(this, addArgs);
            PropertyEventArgs propertyAddArgs = new PropertyEventArgs(newshapeList, true, true);
            objectSelected(this, propertyAddArgs);
        }
        #endregion


        #region 设置模式
        /// <summary>
        /// 设置工具：全选
        /// </summary>
        /// <param name="eType"></param>
        public void SetTool_SelectAll(int eType)
        {
            // Resets any pending tool: the click count goes to zero, the mode to Default, and the
            // shape type to None.
            m_nMouseClickCounter = 0;
            m_eEditMode = EEditMode.Default;
            m_eLEType = LorderiaShapeType.None;

            // Clears the selection first, so shapes that were already selected are not added
            // twice.
            this.m_SelectionManager.SelectedEntityListClear();

            List<LorderiaShape> listall = new List<LorderiaShape>();
            // GetAllEntities fills the list passed by ref.
            this.m_core.GetAllEntities(ref listall);

            List<LorderiaShape> newalllist = new List<LorderiaShape>();
            // Each shape is flagged bSelect, added to the selection bounds, and collected into
            // newalllist, which holds the same shape references.
            for (int i = 0; i < listall.Count; i++)
            {
                LorderiaShape shape = listall[i];
                shape.bSelect = true;
                this.m_SelectionManager.AddBoundSelectEntity(ref shape);
                newalllist.Add(shape);
            }
            // The bounds are recomputed once, after all shapes are added, rather than once per
            // shape.
            this.m_SelectionManager.RefreshBounds();

            PropertyEventArgs args = new PropertyEventArgs(newalllist, true, true);
            objectSelected(this, args);

            // The SelectShape action is sent only below 10000 shapes. With 9999 shapes it is
            // raised; with 10000 or more, listeners get only the objectSelected event.
            if (newalllist.Count < 10000)
            {
                ActionEventArgs actionArgs = new ActionEventArgs(newalllist, EActionType.SelectShape);
                m_ObjectAction(this, actionArgs);
            }
            Judge_ContextMenu_Mode();

            // Attaches the operate context menu and sets All_Select mode, then lets
            // Context_MenuDisPlay_Judge adjust the menu for that mode.
            pictureBox_Canvas.ContextMenuStrip = this.contextMenuStrip_Operate;
            m_operate_mode = Operater_Mode.All_Select;
            Context_MenuDisPlay_Judge(m_operate_mode);
            return;
        }

        /// <summary>
        /// 设置工具：选择
        /// </summary>
        public void SetTool_Select()
        {
            // Returns to plain selection by resetting the three shared tool fields.
            m_nMouseClickCounter = 0;
            m_eEditMode = EEditMode.Default;
            m_eLEType = LorderiaShapeType.None;
        }

        /// <summary>
        /// 设置工具：窗口缩放
        /// </summary>
        public void SetTool_AreaZoom()
        {
            // Only the click count and the mode change here; m_eLEType keeps its current value,
            // unlike the other tool setters.
            m_nMouseClickCounter = 0;
            m_eEditMode = EEditMode.ZoomArea;
        }

        /// <summary>
        /// 设置工具：动态缩放
        /// </summary>
        private void SetTool_Zoom()
        {
            // Enters dynamic zoom mode, with no shape type and a fresh click count.
            m_nMouseClickCounter = 0;
            m_eEditMode = EEditMode.Zoom;
            m_eLEType = LorderiaShapeType.None;
        }

        /// <summary>
        /// 设置工具：完成动态缩放
        /// </summary>
        /// <param name="bValid"></param>
        /// <param name="ptReference"></param>
        /// <param name="fScaleX"></param>
        /// <param name="fScaleY"></param>
        private void SetTool_ZoomFinished(bool bValid, PointVal_t ptReference, double fScaleX, double fScaleY)
        {
            // Leaves zoom mode and drops m_curEntity. The click count is not reset here, unlike in
            // the pan finish.
            m_eEditMode = EEditMode.Default;
            m_eLEType = LorderiaShapeType.None;

            if (bValid)
            {
                if (this.m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                }
            }
            this.m_curEntity = null;
        }

        /// <summary>
        /// 设置工具：旋转
        /// </summary>
        private void SetTool_Rotate()
        {
            // Enters rotate mode, with no shape type and a fresh click count.
            m_nMouseClickCounter = 0;
            m_eEditMode = EEditMode.Rotate;
            m_eLEType = LorderiaShapeType.None;
        }

        /// <summary>
        /// 设置工具：完成旋转
        /// </summary>
        /// <param name="bValid"></param>
        /// <param name="ptReference"></param>
        /// <param name="fRotateAngle_Deg"></param>
        private void SetTool_RotateFinished(bool bValid, PointVal_t ptReference, double fRotateAngle_Deg)
        {
            // Returns to Default mode and drops m_curEntity whether bValid is true or false.
            m_eEditMode = EEditMode.Default;
            m_eLEType = LorderiaShapeType.None;

            if (bValid)
            {
                if (this.m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                }
            }
            this.m_curEntity = null;
        }

        /// <summary>
        /// 设置工具：平移
        /// </summary>
        private void SetTool_Pan()
        {
            // Pan uses the Move edit mode.
            m_nMouseClickCounter = 0;
            m_eEditMode = EEditMode.Move;
            m_eLEType = LorderiaShapeType.None;
        }

        /// <summary>
        /// 设置工具：完成平移
        /// </summary>
        /// <param name="bValid"></param>
        /// <param name="fDeltaX"></param>
        /// <param name="fDeltaY"></param>
        private void SetTool_PanFinished(bool bValid, double fDeltaX, double fDeltaY)
        {
            // Ends a pan: resets the click count, the mode and the shape type, and drops
            // m_curEntity.
            m_nMouseClickCounter = 0;
            m_eEditMode = EEditMode.Default;
            m_eLEType = LorderiaShapeType.None;

            if (bValid)
            {
                if (this.m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                }
            }
            this.m_curEntity = null;
        }

        /// <summary>
        /// 设置工具：插入新对象
        /// </summary>
        /// <param name="_newToolType"></param>
        public void SetTool_InsertEntity(LorderiaShapeType _newToolType)
        {
            // Takes focus first so key input goes to this control while drawing.
            this.Focus();

            m_nMouseClickCounter = 0;
            // If an insert is already under way, _processEscp abandons it and Refresh repaints
            // before the new shape type takes over.
            if (this.m_eEditMode == EEditMode.Insert)
            {
                this._processEscp();
                this.Refresh();
            }
            this.m_eEditMode = EEditMode.Insert;
            this.m_eLEType = _newToolType;

            this.m_SelectionManager.SelectedEntityListClear();
            // A None tool falls back to Default mode. The selection is still cleared and the rest
            // of the setup still runs.
            if (this.m_eLEType == LorderiaShapeType.None)
            {
                this.m_eEditMode = EEditMode.Default;
            }
            // No context menu is shown while inserting.
            pictureBox_Canvas.ContextMenuStrip = null;
            List<LorderiaShape> newlist = new List<LorderiaShape>();
            // Raises AddShape with an empty list, so listeners get an add notification that
            // carries no shapes.
            ActionEventArgs args = new ActionEventArgs(newlist, EActionType.AddShape);
            m_ObjectAction(this, args);

            // Clears the editing list, sends a default node-selection event, and locks the current
            // image for the duration of the insert.
            this.m_SelectionManager.ClearEditingEntityList();

            SelectNodeEventArgs args_SelectNode = new SelectNodeEventArgs();
            m_SelectNodeStatue(this, args_SelectNode);

            this.LockCurrectImage(true);

            return;
        }

        /// <summary>
        /// 获取Action状态
        /// </summary>
        /// <returns></returns>
        public bool GetActionStatue()
        {
            // Reports whether m_ActionManager currently records actions.
            return m_ActionManager.bActionEnable;
        }

        /// <summary>
        /// 设置Action状态
        /// </summary>
        /// <returns></returns>
        public void SetActionStatue(bool bEnable)
        {
            // Switches whether m_ActionManager records actions.
            m_ActionManager.bActionEnable= bEnable;
        }

        /// <summary>
        /// 设置工具：完成插入新对象
        /// </summary>
        /// <param name="bAddToDoc"></param>
        private void SetTool_InsertFinished(bool bAddToDoc)
        {
            // A true bAddToDoc commits the drawn shape; false discards it in the else branch.
            if (bAddToDoc)
            {
                #region
                System.Diagnostics.Stopwatch watch1 = new System.Diagnostics.Stopwatch();
                watch1.Start();
                #endregion
                if (this.m_curEntity != null)
                {
                    // Rejects a spiral whose ring width is smaller than its pitch. For example,
                    // Radius 10, inRadius 8 and pitch 3 give 2 < 3, so the entity is dropped, the
                    // image is unlocked, the tool is reset and the method returns early.
                    if (this.m_curEntity.GetPropertyType() == "Spiral")
                    {
                        if (((HM_SpiralLine)this.m_curEntity).Radius - ((HM_SpiralLine)this.m_curEntity).inRadius < ((HM_SpiralLine)this.m_curEntity).pitch)
                        {
                            this.m_curEntity = null;
                            this.LockCurrectImage(false);
                            this.m_SelectionManager.SelectedEntityListClear();
                            this.m_eEditMode = EEditMode.Default;
                            this.m_eLEType = LorderiaShapeType.None;
                           

                            this.m_nMouseClickCounter = 0;
                            return;
                        }
                    }
                    // The commit steps run only when the core accepts the entity. If it is
                    // refused, the mode stays Insert and the image stays locked, but m_curEntity
                    // is still cleared below.
                    if (this.m_core.AddNewEntity(ref this.m_curEntity)==true)
                    {
                        // InsertTemplate reads m_curEntity, so it must run before m_curEntity is
                        // cleared at the end.
                        InsertTemplate(m_bVisionMode);
                        #region
                        this.m_SelectionManager.SelectedEntityListClear();
                        this.m_SelectionManager.AddSelectedEntity(ref this.m_curEntity);
                        List<LorderiaShape> newlist = new List<LorderiaShape>();
                        newlist.Add(this.m_curEntity);
                        // Records the creation as an undoable action tied to this view. The
                        // redo/undo availability is read after AddAction, so the display state
                        // pushed to listeners already includes the new step.
                        Action_Base pAction = new Action_Create(newlist);
                        pAction.SetView(this);
                        this.m_ActionManager.AddAction(ref pAction);
                        bool bIsAbleToRedo = this.m_ActionManager.IsAbleToRedo();
                        bool bIsAbleToUndo = this.m_ActionManager.IsAbleToUndo();
                        RedoUndoDisplayStateEventArgs args = new RedoUndoDisplayStateEventArgs(bIsAbleToRedo, bIsAbleToUndo);
                        m_ChangeRedoUndoDisplayState(this, args);
                        #endregion

                        #region 通知新增图形
                        // Tells listeners about the new shape and selects it in the property
                        // display.
                        ActionEventArgs actionArgs = new ActionEventArgs(newlist, EActionType.AddShape);
                        m_ObjectAction(this, actionArgs);
                        List<LorderiaShape> newShapeList = new List<LorderiaShape>();
                        newShapeList.Add(this.m_curEntity);
                        PropertyEventArgs propertyArgs = new PropertyEventArgs(newShapeList, true, true);
                        objectSelected(this, propertyArgs);
                        if (m_curEntity.ShapeType == LorderiaShapeType.UNKNOWN
                        || m_curEntity.ShapeType == LorderiaShapeType.UNKNOWN
                          || m_curEntity.ShapeType == LorderiaShapeType.UNKNOWN)
                        {
                            this.m_SelectionManager.SelectedEntityListClear();
                        }
                        #endregion

                        // The insert is finished: the mode goes back to Default and the image
                        // locked by SetTool_InsertEntity is released.
                        this.m_eEditMode = EEditMode.Default;
                        this.UnlockCurrectImage();
                    }
                }
                #region
                watch1.Stop();
                stopwatch2.Start();
                #endregion
                // m_curEntity is cleared on every commit path, whether or not the core accepted
                // the entity.
                this.m_curEntity = null;
                
            }
            else
            {
                // The discard path: the shape is dropped, the image is unlocked, the selection is
                // cleared and the tool is reset.
                this.m_curEntity = null;
                this.LockCurrectImage(false);
                this.m_SelectionManager.SelectedEntityListClear();
                this.m_eEditMode = EEditMode.Default;
                this.m_eLEType = LorderiaShapeType.None;
               
            }
            // The click count is zeroed on both the commit and the discard paths.
            this.m_nMouseClickCounter = 0;
        }


        /// <summary>
        /// 在线程中执行模板匹配
        /// </summary>
        /// <param name="param"></param>
        private void Thread_DoMatchProcess(Object param)
        {
            // Matches on a new copy of the passed bitmap, built with the Bitmap copy constructor.
            // m_curEntity is read when the thread runs, and the results are written to the shared
            // fields BackImageLocPoint and dBackImageLocAngle.
            Bitmap CapImage = new Bitmap((Bitmap)param);
            DoMatchProcess(m_curEntity.VisionShapeModelData, CapImage, out BackImageLocPoint, out dBackImageLocAngle);
        }

        /// <summary>
        /// 绘图时插入模板
        /// </summary>
        /// <param name="b_InsertTemplate"></param>
        private void InsertTemplate(bool b_InsertTemplate)
        {
            // Returns without changes when vision mode is off, when the entity type is excluded,
            // or when no template data exists.
            if (b_InsertTemplate == false)
            {
                return;
            }
            if (m_curEntity.entityType == LorderiaShapeType.UNKNOWN
                || m_curEntity.entityType == LorderiaShapeType.UNKNOWN || m_curEntity.entityType == LorderiaShapeType.UNKNOWN)
            {
                return;
            }
            if (m_VisionTemplateDataList.Count <= 0)
            {
                return;
            }
            // Attaches the template data, then captures a frame from the camera dialog to match
            // against.
            m_curEntity.m_strVisionTemplateDataList = m_VisionTemplateDataList;
            CapImageDlg = dlgCameraSetting.CatchBitmap();
            Point stPoint = new Point(0, 0);
            int iListCount = InterfaceVisionMatch.m_listVisionShapeModelData.Count;
            // Uses the most recently added model data. For example, with 3 entries it takes index
            // 2. The match runs synchronously, and its angle, X and Y are stored as the entity's
            // origin angle, column and row.
            if (iListCount >= 1)
            {
                m_curEntity.VisionShapeModelData = InterfaceVisionMatch.m_listVisionShapeModelData[iListCount - 1];
                DoMatchProcess(m_curEntity.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                LorderiaShape.strEtyVisionOriginData strEtyVisionOriginData = new LorderiaShape.strEtyVisionOriginData()
                //[注]strEtyVisionOriginData: 图形相对于实际切割点的偏移数据
                {
                    hv_OriginAngle = dBackImageLocAngle,
                    hv_OrigionColum = BackImageLocPoint.X,
                    hv_OriginRow = BackImageLocPoint.Y,
                };
                m_curEntity.m_EtyVisionOriginData = strEtyVisionOriginData;
            }
        }
        #endregion
    }

}
