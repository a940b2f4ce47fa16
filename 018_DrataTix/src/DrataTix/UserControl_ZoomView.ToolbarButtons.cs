/*
 * Implements the zoom view's toolbar and mouse handlers for creating, mirroring, moving and
 * arraying shapes, and for switching edit modes. Each creating or moving path runs in a fixed
 * order: change the shapes or add them to m_core, record an undo action with m_ActionManager,
 * raise m_ObjectAction and objectSelected so other views update, then refresh the selection
 * bounds. Most insert buttons pick a shape type with SetTool_InsertEntity and turn their button
 * orange. Some first collect parameters in a modal dialog and store them in view fields. The
 * numbered-text array builds copies of the first selected text on a row and line grid, puts them
 * in a list, and inserts that list in one step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

using CalvaLio;
using CGlobalDataManager;
using DevComponents.DotNetBar;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
   public partial class UserControl_ZoomView : UserControl, ISerializable
   {
        #region Dotbar2 工具按鈕觸發函數
        #region Mirror   //  镜像
        /// <summary>
        /// Runs when a mirror tool completes, for the horizontal or the vertical mirror type. Any
        /// other value only resets the click counter. In both branches the mirrored shapes are
        /// copies from the selection manager and are added as new entities. The shapes already on
        /// the canvas are not flipped.
        /// </summary>
        private void SetTool_Mirror_Finished(ENUM_HM_EntityMirrorType eMirrorType, double fMirrorPosition)
        {
            // The click counter is reset on every call, before the mirror type is checked.
            m_nMouseClickCounter = 0;
            List<LorderiaShape> shapes;
            // The horizontal branch offsets each copy's X position and then flips it in X. The
            // vertical branch below does the same with Y.
            if (eMirrorType == ENUM_HM_EntityMirrorType.ENUM_HM_EntityMirrorType_Hor)
            {
                if (m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                    // Works on the list of copies that the selection manager returns, not on the
                    // selected entities themselves.
                    shapes = m_SelectionManager.GetCopyEntitiesList();
                    for (int n = 0; n < shapes.Count; n++)
                    {
                        LorderiaShape shape = shapes[n];
                        // The offset is applied before Edit_DoFlip_X, so the flip acts on the
                        // shifted copy. Swapping these two steps changes where the mirrored shape
                        // lands.
                        offsetXPositionForVision(shape);
                        shape.Edit_DoFlip_X();
                        shape.Edit_End();
                        //结束刀刷动态路由
                        shape.PlotFinished = true;
                        // Bounds are refreshed after each copy is finished, and again once after
                        // the loop.
                        m_SelectionManager.RefreshBounds();

                        // The current layer is switched to the copy's own layer before
                        // AddNewEntity, so each copy is added to the layer its source shape came
                        // from.
                        m_core.SetCurrentLayer(shape.LayerID);
                        m_core.AddNewEntity(ref shape);
                    }
                    m_SelectionManager.RefreshBounds();

                    // All copies go into a single create action, so one undo removes the whole
                    // mirrored set.
                    HM_BLL_Action.Action_Base createAction = new HM_BLL_Action.Action_Create(shapes);
                    createAction.SetView(this);
                    m_ActionManager.AddAction(ref createAction);
                    // Listeners are told about the new shapes as a selection and as an AddShape
                    // action. Both events carry the same list of copies.
                    PropertyEventArgs ePropArgs;
                    ePropArgs = new PropertyEventArgs(shapes, true, true);
                    objectSelected(this, ePropArgs);
                    ActionEventArgs eActionArgs;
                    eActionArgs = new ActionEventArgs(shapes, EActionType.AddShape);
                    m_ObjectAction(this, eActionArgs);
                    m_SelectionManager.ClearEditingEntityList();
                }
                // The editing list is cleared even when nothing was selected. The view then always
                // returns to Default edit mode after a mirror.
                m_SelectionManager.GetEditingEntityList().Clear();
                Console.WriteLine("mirror Finished...");
                this.EditMode = EEditMode.Default;
            }
            else if (eMirrorType == ENUM_HM_EntityMirrorType.ENUM_HM_EntityMirrorType_Ver)
            {
                // Same sequence as the horizontal branch, using offsetYPositionForVision and
                // Edit_DoFlip_Y.
                if (m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                    shapes = m_SelectionManager.GetCopyEntitiesList();
                    for (int n = 0; n < shapes.Count; n++)
                    {
                        LorderiaShape shape = shapes[n];
                        offsetYPositionForVision(shape);
                        shape.Edit_DoFlip_Y();
                        shape.Edit_End();
                        //结束刀刷动态路由
                        shape.PlotFinished = true;
                        m_SelectionManager.RefreshBounds();
                        m_core.SetCurrentLayer(shape.LayerID);
                        m_core.AddNewEntity(ref shape);
                    }
                    HM_BLL_Action.Action_Base createAction = new HM_BLL_Action.Action_Create(shapes);
                    createAction.SetView(this);
                    m_ActionManager.AddAction(ref createAction);
                    PropertyEventArgs ePropArgs;
                    ePropArgs = new PropertyEventArgs(shapes, true, true);
                    objectSelected(this, ePropArgs);
                    ActionEventArgs eActionArgs;
                    eActionArgs = new ActionEventArgs(shapes, EActionType.AddShape);
                    m_ObjectAction(this, eActionArgs);
                    m_SelectionManager.ClearEditingEntityList();
                }
                m_SelectionManager.GetEditingEntityList().Clear();
                Console.WriteLine("mirror Finished...");
                this.EditMode = EEditMode.Default;
            }
        }
        #endregion Mirror

        /// <summary>
        /// Re-initialises the canvas first, then fits the zoom. AutoZoomFactor must run after
        /// _InitCanvas so the fit is computed for the reset canvas.
        /// </summary>
        public void SetTool_ResetCanvas()
        {
            _InitCanvas();
            AutoZoomFactor();
        }
        #endregion  

        /// <summary>
        /// Moves by a fixed step of fStepX and fStepY. In PointEdit mode the move is applied to
        /// edited points through the core. In any other mode it pans each selected shape. Both
        /// paths record an undoable edit action.
        /// </summary>
        public void StepMove(double fStepX, double fStepY)
        {
            try
            {
                // In node edit mode the undo snapshot covers every entity in the core, because the
                // core decides which points move.
                if (m_eEditMode == EEditMode.PointEdit)
                {
                    List<LorderiaShape> ShapeList_Pass = new List<LorderiaShape>();
                    m_core.GetAllEntities(ref ShapeList_Pass);
                    //节点编辑时的步进由核心的PointEditStepMove处理
                    HM_BLL_Action.Action_EditEx editAction = new HM_BLL_Action.Action_EditEx();
                    editAction.SetView(this);
                    editAction.SetOldState(ShapeList_Pass);
                    // The old state is set before PointEditStepMove and the new state after it, so
                    // the action brackets the move. Moving this call outside that pair would leave
                    // undo with no change to restore.
                    m_core.PointEditStepMove(fStepX, fStepY);
                    UnlockCurrectImage();
                    editAction.SetNewState(ShapeList_Pass);

                    HM_BLL_Action.Action_Base action = editAction;
                    m_ActionManager.AddAction(ref action);
                }
                else
                {
                    // A null selection list does nothing at all. An empty one only refreshes the
                    // bounds.
                    List<LorderiaShape> SelectList = m_SelectionManager.GetSelectedEntityList();

                    if (SelectList != null)
                    {
                        if (SelectList.Count > 0)
                        {
                            List<LorderiaShape> localshapelist = m_SelectionManager.GetSelectedEntityList();
                            HM_BLL_Action.Action_EditEx editAction = new HM_BLL_Action.Action_EditEx();
                            editAction.SetView(this);
                            editAction.SetOldState(localshapelist);
                            // Each shape is panned between Edit_Start and Edit_End. Both calls
                            // wrap every pan, in the same way as the mirror code wraps its flips.
                            for (int i = 0; i < SelectList.Count; i++)
                            {
                                SelectList[i].Edit_Start();
                                SelectList[i].Edit_DoPan(fStepX, fStepY);
                                SelectList[i].Edit_End();
                            }
                            editAction.SetNewState(localshapelist);
                            HM_BLL_Action.Action_Base action = editAction;
                            m_ActionManager.AddAction(ref action);
                        }
                        m_SelectionManager.RefreshBounds();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is written to the log and also shown to the user. The method then
                // returns without adding the action.
                CGlobalDataManager.Loginfo.WriteLoginfo("StepMove" + e.ToString());
                MessageBox.Show("StepMove" + e.ToString());
            }
        }

        /// <summary>
        /// Same as StepMove, except that outside PointEdit it pans every entity in the core,
        /// whatever is selected.
        /// </summary>
        public void StepMoveAll(double fStepX, double fStepY)
        {
            try
            {
                if (m_eEditMode == EEditMode.PointEdit)
                {
                    List<LorderiaShape> ShapeList_Pass = new List<LorderiaShape>();
                    m_core.GetAllEntities(ref ShapeList_Pass);

                    //节点编辑时的步进由核心的PointEditStepMove处理
                    HM_BLL_Action.Action_EditEx editAction = new HM_BLL_Action.Action_EditEx();
                    editAction.SetView(this);
                    editAction.SetOldState(ShapeList_Pass);
                    m_core.PointEditStepMove(fStepX, fStepY);
                    UnlockCurrectImage();
                    editAction.SetNewState(ShapeList_Pass);

                    HM_BLL_Action.Action_Base action = editAction;
                    m_ActionManager.AddAction(ref action);
                }
                else
                {
                    // The list is filled from m_core.GetAllEntities, so the selection plays no
                    // part in this path.
                    List<LorderiaShape> SelectList = new List<LorderiaShape>();

                    m_core.GetAllEntities(ref SelectList);

                    if (SelectList != null)
                    {
                        if (SelectList.Count > 0)
                        {
                            List<LorderiaShape> localshapelist = SelectList;
                            HM_BLL_Action.Action_EditEx editAction = new HM_BLL_Action.Action_EditEx();
                            editAction.SetView(this);
                            editAction.SetOldState(localshapelist);
                            for (int i = 0; i < SelectList.Count; i++)
                            {
                                SelectList[i].Edit_Start();
                                SelectList[i].Edit_DoPan(fStepX, fStepY);
                                SelectList[i].Edit_End();
                            }
                            editAction.SetNewState(localshapelist);
                            HM_BLL_Action.Action_Base action = editAction;
                            m_ActionManager.AddAction(ref action);
                        }
                        m_SelectionManager.RefreshBounds();
                    }
                }

            }
            catch (Exception e)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("StepMoveAll" + e.ToString());
                MessageBox.Show("StepMoveAll" + e.ToString());
            }
        }


        /// <summary>
        /// Handles only right clicks on the canvas. Left clicks fall through with no effect here.
        /// </summary>
        private void pictureBox_Canvas_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // While modifyPerm is false, every click is ignored.
                if (!modifyPerm)
                {
                    return;
                }
                if (e.Button == MouseButtons.Right)
                {
                    if (EEditMode.Insert == m_eEditMode)
                    {
                        // These types take a point per click, so a right click must not end their
                        // insertion here. Other types, such as Line or CIRCLE, finish on the right
                        // click.
                        if (m_eLEType == LorderiaShapeType.BCurvePath || m_eLEType == LorderiaShapeType.Polyline || m_eLEType == LorderiaShapeType.BezierPath || m_eLEType == LorderiaShapeType.TalsaRa_PolyGon2D)
                        {
                            return;
                        }
                        // Passes false. DoHatch, further down, calls the same method with true.
                        SetTool_InsertFinished(false);
                    }
                    else if (EEditMode.Default == m_eEditMode)
                    {
                        // The context menu is attached only while m_operate_mode is Right_Click.
                        // The mode is reset straight away, so it is attached once for each time
                        // that mode is set.
                        if (m_operate_mode == Operater_Mode.Right_Click)
                        {
                            //右键选择列印
                            pictureBox_Canvas.ContextMenuStrip = contextMenuStrip_Operate;
                            m_operate_mode = Operater_Mode.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("pictureBox_Canvas_MouseClick error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the view to plain selection. It unlocks the image, selects the select tool,
        /// resets the button colours and turns off point proximity. It then switches to Default
        /// mode and closes node editing.
        /// </summary>
        private void buttonItem_Default_Click(object sender, EventArgs e)
        {
            //关闭矫正框时解除图片锁定,否则主窗体上点击图片无法选择图形
            UnlockCurrectImage();
            SetTool_Select();
            RecoverAllButtons();
            // Turned back off here; buttonItem_PointEdit_Click is where it is turned on.
            GlobalManager.HM_GlobalData.bProximityPoints = false;
            m_eEditMode = EEditMode.Default;
            // m_eEditMode has just been set to Default, so setJump takes its else branch here.
            // That clears the jump offset and turns the red light off.
            setJump();
            // Control point editing is cleared before NodeEditClose runs.
            m_core.ClearControlPointEdit();
            NodeEditClose();
        }
        /// <summary>
        /// Only sets the mode and cursor. The jump point itself is taken later by setJump, from the
        /// stored mouse-down position.
        /// </summary>
        private void buttonItem_GuidTeach_Click(object sender, EventArgs e)
        {
            m_eEditMode = EEditMode.JumpTeach;
            Cursor = Cursors.Cross;
        }

        /// <summary>
        /// In JumpTeach mode, converts the last mouse-down pixel into model coordinates and sends
        /// it as the jump offset, but only if it lies inside the mark area. Any other mode clears
        /// the offset and turns the red light off.
        /// </summary>
        private void setJump()
        {
            if (m_eEditMode == EEditMode.JumpTeach)
            {
                PointF point = new PointF();
                // m_ptMouseDown holds pixel coordinates. GetValueFromPixelX and GetValueFromPixelY
                // map them to the coordinates used for the offset.
                point.X = (float)GetValueFromPixelX(m_ptMouseDown.x);
                point.Y = (float)GetValueFromPixelY(m_ptMouseDown.y);
                //对跳转打标做范围限制
                int area = 0;
                // The mark area is reduced to 90 percent and truncated to an int. With an area of
                // 100 it becomes 90, so a point is accepted only if both |X| and |Y| are below 45.
                HM_GetMarkArea(0, ref area);
                // A point outside that window sends no call at all, so the offset set before stays
                // in effect.
                area = (int)(0.9f * area);
                if (Math.Abs(point.X) < area / 2f && Math.Abs(point.Y) < area / 2f)
                {
                    HM_SetJumpPointOffset(point.X, point.Y, 0);//跳转打标Z轴数据固定为0，考虑到产品焦点
                }
            }
            else
            {
                HM_SetJumpPointOffset(0, 0, 0);
                HM_SetLaserPointer(false);//关闭红光
            }
        }

        /// <summary>
        /// Each insert button in this group follows the same pattern: it chooses the shape type
        /// with SetTool_InsertEntity, then turns its own button orange to show the active tool.
        /// </summary>
        private void buttonItem_InsertLine_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.Line);
            buttonItem_InsertLine.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        private void buttonItem_InsertPolyGon_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.TalsaRa_PolyGon2D);
            buttonItem_InsertPolyGon.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }
        private void buttonItem_InsertPolyLine_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.Polyline);
            buttonItem_InsertPolyLine.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }
        private void buttonItem_InsertCircle_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.CIRCLE);
            buttonItem_InsertCircle.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        private void buttonItem_InsertArc2D_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.ARC);

            buttonItem_InsertArc2D.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        private void buttonItem__InsertArc2DCw_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.TalsaRa_clockwiseArc2D);
            buttonItem__InsertArc2DCw.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        private void buttonItem_InsertRectangle2D_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.TalsaRa_Rectangle2D);
            buttonItem_InsertRectangle2D.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }
        /// <summary>
        /// 触发文本属性界面(文本加色块时打开色块编辑界面,普通插入在此没有影响)
        /// </summary>
        public void _ProcessGenerateText()
        {
            // The dialog result decides the outcome. OK creates a pending HM_Text2D and starts
            // text insertion. Any other result clears the pending text and returns to Default
            // mode.
            EvdeVio.Object.Dialog.EditTextForm textform = new EvdeVio.Object.Dialog.EditTextForm();
            if (textform.ShowDialog() == DialogResult.OK)
            {
                ttfInfo = textform.TtfInfo;
                // ttfInfo has already been updated from the dialog before this check. On the early
                // returns, m_theText2D and the edit mode stay as they were.
                if (ttfInfo.strEdit == null)
                    return;
                //去空格
                string strTemp = ttfInfo.strEdit.Replace(" ", "");
                //去换行符
                strTemp = strTemp.Replace("\r\n", "");
                // Spaces and CRLF pairs are stripped only for this emptiness check. For example, "
                // \r\n " counts as empty and inserts nothing. The text given to HM_Text2D keeps
                // its spaces and line breaks.
                if (strTemp.Length == 0)
                    return;
                // The text, its pattern list and its font info are all stored before
                // SetTool_InsertEntity(Text) is called.
                m_theText2D = new HM_Text2D(this, ttfInfo.strEdit);
                m_theText2D.PatternDataList = textform.PatternList;
                m_theText2D.setTTFInfo(ttfInfo);
                SetTool_InsertEntity(LorderiaShapeType.Text);
            }
            else
            {
                // Cancelling clears the pending text, so a later text insert cannot reuse an
                // earlier one.
                m_theText2D = null;
                m_eEditMode = EEditMode.Default;
            }
        }
        private void buttonItem_InsertText2D_Click(object sender, EventArgs e)
        {
            _ProcessGenerateText();
            buttonItem_InsertText2D.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        /// <summary>
        /// Builds a grid of copies of the first selected text. Each copy can get its own sequence
        /// order. All copies are inserted together and recorded as one group action on the layers.
        /// </summary>
        public void SetJumpNumberArray()
        {
            //序号阵列--序号参数随阵列变化
            List<LorderiaShape> selectedShape = m_SelectionManager.GetSelectedEntityList();
            // With nothing selected, the method returns before any dialog is shown.
            if (selectedShape.Count == 0)
            {
                return;
            }
            // The first selected entity is cast to HM_Text2D, so the method expects that entity to
            // be a text. The cast throws for any other shape.
            HM_Text2D selectedText = (HM_Text2D)m_SelectionManager.GetSelectedEntityList()[0];
            //先保存相对坐标
            List<LorderiaShape> totalJumpShape = new List<LorderiaShape>();


            JumpNumberForm jumpNumberForm = new JumpNumberForm();
            jumpNumberForm.SetHeightAndWidth(selectedText.Hight, selectedText.Width);
            jumpNumberForm.ShowDialog();
            // These defaults apply if the dialog is not confirmed. A 1 by 1 grid has only the
            // original's cell, which is skipped, so no copies are made. The group action and menu
            // update still run.
            int linevalue = 1;
            int rowvalue = 1;
            double linedistant = 1;
            double rowdistant = 1;
            int virticalFirst = 0;
            int lineFirst = 0;
            bool jumpNumGrow = true;

            if (DialogResult.OK == jumpNumberForm.DialogResult)
            {
                linevalue = jumpNumberForm.getlinevalue();
                rowvalue = jumpNumberForm.getrowvalue();
                linedistant = jumpNumberForm.getlinedistantvalue();
                rowdistant = jumpNumberForm.getrowdistantvalue();
                virticalFirst = jumpNumberForm.getVirticalDirection();
                lineFirst = jumpNumberForm.getLineDirection();
                jumpNumGrow = jumpNumberForm.isJumpNumGrow();
            }
            // Every value is read from the form before it is disposed.
            jumpNumberForm.Dispose();

            //GA UNDO REDO
            HM_BLL_Action.Action_Group groupAction = new HM_BLL_Action.Action_Group(totalJumpShape);
            // The old state is the layer set before any copy exists. SetNewState, after the
            // insert, captures the layers with the copies added.
            groupAction.m_bDrawEnable = false;
            groupAction.SetView(this);
            groupAction.SetOldState(m_core.Get_Layers());

            //无论如何,每个tempshape的起点应该不变,
            //只是偏移方式不一样
            //Y--上--是--垂直优先-否则线优先
            //不带增长量则直接复制

            //如果是带增长序列


            groupAction.setNeedDeleteOldShapes(true);


            // virticalFirst == 1 selects column-first numbering. Any other value selects
            // line-first numbering. Without growth, only plain offset copies are made.
            if (jumpNumGrow == true)
            {
                if (1 == virticalFirst)
                {
                    _VirticalFirst(selectedText, ref totalJumpShape, linevalue, rowvalue, linedistant, rowdistant, virticalFirst, lineFirst);
                }
                else
                {
                    _LineFirst(selectedText, ref totalJumpShape, linevalue, rowvalue, linedistant, rowdistant, virticalFirst, lineFirst);
                }
            }
            else
            {
                _JumpNOGrow(selectedText, ref totalJumpShape, linevalue, rowvalue, linedistant, rowdistant, virticalFirst, lineFirst);
            }
            // The copies are added to the core and to the selection before the action's new state
            // is taken.
            _insertJumpTextArray(totalJumpShape);


            groupAction.SetNewState(m_core.Get_Layers());
            HM_BLL_Action.Action_Base action = groupAction;
            action.m_bDrawEnable = false;
            action.SetView(this);
            GetActionManager().AddAction(ref action);
            // Marks the view as in numbered-array mode and updates the context menu for that mode.
            m_operate_mode = Operater_Mode.Jump_Num;
            Context_MenuDisPlay_Judge(m_operate_mode);
        }

        /// <summary>
        /// Column-major layout. The outer loop walks rows, which are placed along X, and the inner
        /// loop walks lines, placed along decreasing Y. The original text sits at cell (0,0). The
        /// method adds rowvalue × linevalue − 1 clones; for example 3 rows by 4 lines gives 11.
        /// </summary>
        private void _VirticalFirst(HM_Text2D tempText, ref List<LorderiaShape> totalJumpShape, int linevalue, int rowvalue, double linedistant, double rowdistant, int virticalFirst, int lineFirst)
        {
            string textStr = "";
            PointF tempPoint = new PointF();
            for (int rowCount = 0; rowCount < rowvalue; rowCount++)
            {
                for (int lineCount = 0; lineCount < linevalue; lineCount++)
                {
                    textStr = "";
                    if (rowCount == 0 && lineCount == 0)
                    {
                        //第一个Shape已经创建完成,去除复制的第一排,方便直接来写多个阵列排序而不会重复第一排的代码
                        continue;
                    }


                    int textOrder = rowCount * linevalue + lineCount;
                    HM_Text2D groupedText = (HM_Text2D)tempText.Clone();
                    OblaTia.Interface.TTF_Info tempTtfInfo = groupedText.getTTFInfo();
                    EvdeVio.Object.Dialog.stJumpNumParameter jumpNumParameter = new EvdeVio.Object.Dialog.stJumpNumParameter();

                    // If a clone has no TextChangeList, the method returns at once. Only the
                    // copies already added stay in the list.
                    if (groupedText.TextChangeList == null)
                        return;

                    foreach (EvdeVio.Object.Dialog.CTextChange textpart in groupedText.TextChangeList)
                    {
                        // Only jump-number parts get the new m_orderForArray. The parameter is
                        // read, changed and assigned back to the part. Every part, numbered or
                        // not, adds its text to textStr.
                        if (textpart.TextShapeType == (byte)EvdeVio.Object.Dialog.ChangeTextTpye.eJumpNumber)
                        {
                            jumpNumParameter = ((EvdeVio.Object.Dialog.CJumpNumberText)textpart).jumpNumParameter;
                            jumpNumParameter.m_orderForArray = textOrder;
                            ((EvdeVio.Object.Dialog.CJumpNumberText)textpart).jumpNumParameter = jumpNumParameter;
                        }
                        textStr += textpart.GetTextStr();
                    }
                    // The rebuilt string becomes the clone's edit text and is also what
                    // Do_TTF_Hatch draws.
                    tempTtfInfo.strEdit = textStr;
                    HM_TTF ttf = new HM_TTF(this);
                    // When lineFirst is 1, every column is laid out top to bottom. Otherwise odd
                    // columns are laid out bottom to top, giving a serpentine path. Example: with
                    // 3 lines, row 1 line 0 is offset by (3 - 0 - 1) = 2 line distances down.
                    if (1 == lineFirst)
                    {
                        // Rows step to the right by rowdistant and lines step downward by
                        // linedistant. Both are measured from the original text's current point,
                        // not from the previous copy.
                        tempPoint.X = tempText.getTTFInfo().curPointPosition.X + (float)rowdistant * rowCount;
                        tempPoint.Y = tempText.getTTFInfo().curPointPosition.Y - (float)linedistant * lineCount;
                    }
                    else
                    {
                        if (rowCount % 2 != 0)
                        {
                            tempPoint.X = tempText.getTTFInfo().curPointPosition.X + (float)rowdistant * rowCount;
                            tempPoint.Y = tempText.getTTFInfo().curPointPosition.Y - (float)linedistant * (linevalue - lineCount - 1);
                        }
                        else
                        {
                            tempPoint.X = tempText.getTTFInfo().curPointPosition.X + (float)rowdistant * rowCount;
                            tempPoint.Y = tempText.getTTFInfo().curPointPosition.Y - (float)linedistant * lineCount;
                        }
                    }
                    // Every position is measured from the original text's current point. The point
                    // is written into both the font info and the shape before hatching.
                    groupedText.PlotFinished = true;
                    groupedText.Enable = true;
                    tempTtfInfo.curPointPosition = tempPoint;
                    groupedText.setTTFInfo(tempTtfInfo);
                    groupedText.setCurrentPoint(tempPoint);
                    // The clone is hatched at its new point and then added to the list. Nothing is
                    // added to the core here; _insertJumpTextArray does that.
                    ttf.Do_TTF_Hatch(ref groupedText, textStr, tempPoint.X, tempPoint.Y);
                    totalJumpShape.Add(groupedText);
                }
            }
        }
        private void _LineFirst(HM_Text2D tempText, ref List<LorderiaShape> totalJumpShape, int linevalue, int rowvalue, double linedistant, double rowdistant, int virticalFirst, int lineFirst)
        {
            string textStr = "";
            PointF tempPoint = new PointF();
            for (int lineCount = 0; lineCount < linevalue; lineCount++)
            {
                for (int rowCount = 0; rowCount < rowvalue; rowCount++)
                {
                    textStr = "";
                    if (lineCount == 0 && rowCount == 0)
                    {
                        //第一个Shape已经创建完成,去除复制的第一排,方便直接来写多个阵列排序而不会重复第一排的代码
                        continue;
                    }
                    //阿拉伯数字序列的Order
                    int textOrder = lineCount * rowvalue + rowCount;
                    HM_Text2D groupedText = (HM_Text2D)tempText.Clone();
                    OblaTia.Interface.TTF_Info tempTtfInfo = groupedText.getTTFInfo();
                    EvdeVio.Object.Dialog.stJumpNumParameter jumpNumParameter = new EvdeVio.Object.Dialog.stJumpNumParameter();

                    if (groupedText.TextChangeList == null)
                        return;

                    foreach (EvdeVio.Object.Dialog.CTextChange textpart in groupedText.TextChangeList)
                    {
                        if (textpart.TextShapeType == (byte)EvdeVio.Object.Dialog.ChangeTextTpye.eJumpNumber)
                        {
                            jumpNumParameter = ((EvdeVio.Object.Dialog.CJumpNumberText)textpart).jumpNumParameter;
                            jumpNumParameter.m_orderForArray = textOrder;
                            ((EvdeVio.Object.Dialog.CJumpNumberText)textpart).jumpNumParameter = jumpNumParameter;
                        }
                        textStr += textpart.GetTextStr();
                    }
                    tempTtfInfo.strEdit = textStr;
                    HM_TTF ttf = new HM_TTF(this);
                    // When lineFirst is 1, every line runs left to right. Otherwise odd lines
                    // run right to left. Example: with 4 rows, line 1 row 0 is placed at X offset
                    // (4 - 0 - 1) = 3 row distances.
                    if (1 == lineFirst)
                    {
                        tempPoint.X = tempText.getTTFInfo().curPointPosition.X + (float)rowdistant * rowCount;
                        tempPoint.Y = tempText.getTTFInfo().curPointPosition.Y - (float)linedistant * lineCount;
                    }
                    else
                    {
                        if (lineCount % 2 != 0)
                        {
                            tempPoint.X = tempText.getTTFInfo().curPointPosition.X + (float)rowdistant * (rowvalue - rowCount - 1);
                            tempPoint.Y = tempText.getTTFInfo().curPointPosition.Y - (float)linedistant * lineCount;
                        }
                        else
                        {
                            tempPoint.X = tempText.getTTFInfo().curPointPosition.X + (float)rowdistant * rowCount;
                            tempPoint.Y = tempText.getTTFInfo().curPointPosition.Y - (float)linedistant * lineCount;
                        }
                    }

                    groupedText.PlotFinished = true;
                    groupedText.Enable = true;
                    tempTtfInfo.curPointPosition = tempPoint;
                    groupedText.setTTFInfo(tempTtfInfo);
                    groupedText.setCurrentPoint(tempPoint);
                    ttf.Do_TTF_Hatch(ref groupedText, textStr, tempPoint.X, tempPoint.Y);
                    totalJumpShape.Add(groupedText);
                }
            }
        }

        /// <summary>
        /// Places plain clones on the same grid with no change to numbering and no reversed rows.
        /// Row r and line l sit at the original point plus (rowdistant × r, −linedistant × l).
        /// virticalFirst and lineFirst do not affect this layout.
        /// </summary>
        private void _JumpNOGrow(HM_Text2D tempText, ref List<LorderiaShape> totalJumpShape, int linevalue, int rowvalue, double linedistant, double rowdistant, int virticalFirst, int lineFirst)
        {
            PointF tempPoint = new PointF();
            for (int rowCount = 0; rowCount < rowvalue; rowCount++)
            {
                for (int lineCount = 0; lineCount < linevalue; lineCount++)
                {
                    if (rowCount == 0 && lineCount == 0)
                    {
                        //第一个Shape已经创建完成,去除复制的第一排,方便直接来写多个阵列排序而不会重复第一排的代码
                        continue;
                    }
                    HM_Text2D groupedText = (HM_Text2D)tempText.Clone();
                    OblaTia.Interface.TTF_Info tempTtfInfo = groupedText.getTTFInfo();

                    tempPoint.X = tempText.getTTFInfo().curPointPosition.X + (float)rowdistant * rowCount;
                    tempPoint.Y = tempText.getTTFInfo().curPointPosition.Y - (float)linedistant * lineCount;

                    tempTtfInfo.curPointPosition = tempPoint;
                    groupedText.setTTFInfo(tempTtfInfo);
                    groupedText.setCurrentPoint(tempPoint);
                    HM_TTF ttf = new HM_TTF(this);
                    // Each clone is hatched with its own unchanged edit text, because no text
                    // parts are rebuilt in this path.
                    ttf.Do_TTF_Hatch(ref groupedText, groupedText.getTTFInfo().strEdit, tempPoint.X, tempPoint.Y);
                    groupedText.PlotFinished = true;
                    groupedText.Enable = true;
                    totalJumpShape.Add(groupedText);
                }
            }

        }

        /// <summary>
        /// Adds each array copy to the core and to the bound selection. It then raises one AddShape
        /// event for the whole list and one selection event for the updated selection. A null list
        /// does nothing.
        /// </summary>
        private void _insertJumpTextArray(List<LorderiaShape> totalJumpShape)
        {
            if (totalJumpShape != null)
            {
                for (int i = 0; i < totalJumpShape.Count; i++)
                {
                    LorderiaShape tempShape = totalJumpShape[i];
                    // The same shape reference is passed to the core and to the selection manager,
                    // so the new copies become part of the selection.
                    m_core.AddNewEntity(ref tempShape);
                    m_SelectionManager.AddBoundSelectEntity(ref tempShape);
                }
                ActionEventArgs eActionArgs;
                eActionArgs = new ActionEventArgs(totalJumpShape, EActionType.AddShape);
                m_ObjectAction(this, eActionArgs);
                PropertyEventArgs ePropArgs;
                ePropArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                objectSelected(this, ePropArgs);
                // The image is unlocked and the view repainted before the selection bounds are
                // refreshed. Memory is cleared last.
                UnlockCurrectImage();
                Refresh();
                m_SelectionManager.RefreshBounds();
                GlobalManager.GC_Collect.ClearMemory();
            }
        }

        private void buttonItem_Pan_Click(object sender, EventArgs e)
        {
            SetTool_Pan();
        }

        private void buttonItem_ZoomX_Click(object sender, EventArgs e)
        {
            SetTool_Zoom();
        }

        /// <summary>
        /// Enters node editing. Point proximity is turned on, the selection is emptied, and a
        /// selection event with a null list is raised. The node edit toolbar is shown before
        /// initDefaultControl runs.
        /// </summary>
        private void buttonItem_PointEdit_Click(object sender, EventArgs e)
        {
            GlobalManager.HM_GlobalData.bProximityPoints = true;
            m_eEditMode = EEditMode.PointEdit;
            m_SelectionManager.SelectedEntityListClear();
            PropertyEventArgs ePropArgs;
            ePropArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, ePropArgs);
            buttonItem_PointEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;

            toolStrip_NodeEdit.Visible = true;
            this.initDefaultControl();
        }
        private void buttonItem_InsertPoint_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.Dot);
            buttonItem_InsertPoint.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        private void buttonItem_ellipse_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.ELLIPSE);
            buttonItem_ellipse.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        private void buttonItem_InsertBezier_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.BezierPath);
            buttonItem_InsertBezier.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }
        //简单的快速打标 ,直接获取点打点
        private void addPointFast()
        {
            // Creates a single-vertex point at the mouse-down position, converted from pixels to
            // model coordinates, and adds it through addShape.
            HM_Point2D pt = new HM_Point2D(this);
            float x = (float)GetValueFromPixelX(m_ptMouseDown.x);
            float y = (float)GetValueFromPixelY(m_ptMouseDown.y);
            pt.Vertices.Add(new LorderiaPoint(x, y));
            //点延时
            pt.DelayTime = 10.0f;
            addShape(pt);
        }

        private void buttonItem_InsertVectorImg_Click(object sender, EventArgs e)
        {
            buttonItem_InsertVectorImg.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            SetTool_Logo();
        }

        private void buttonItem_InsertBmp_Click(object sender, EventArgs e)
        {
            InsertBitMap();
        }

        public void InsertBitMap()
        {
            try
            {
                //首先取消上一个图片的预览
                ImagePreviewFlag = true;
                // The image preview flag is set and the logo preview flag cleared before the file
                // dialog opens. The current preview is cleared as well.
                LogoPreviewFlag = false;
                openFileDialogEx1.Filer = @"All supported files |*bmp;*.wmf;*.emf;*.jpg;*.png;*.gif;*.tif;*.ico|(*.bmp)|*.bmp|(*.wmf)|*.wmf|(*.emf)|*.emf|(*.jpg)|*.jpg|(*.png)|*.png|(*.gif)|*.gif|(*.tif)|*.tif|(*.ico)|*.ico";

                // Runs before the dialog, so the old preview is gone even if the user cancels.
                acontrol.PreviewLogoImage(null); //清原来的内部图片文件
                if (openFileDialogEx1.ShowDialog() == DialogResult.OK)
                {
                    HM_Image image = new HM_Image(this);
                    image.SetImageData(openFileDialogEx1.FileName);
                    m_curEntity = image;
                    // If AddNewEntity returns false, nothing else happens and m_curEntity keeps
                    // the new image.
                    if (m_core.AddNewEntity(ref m_curEntity))
                    {
                        //更新选择器中图形的边角引导点
                        m_SelectionManager.SelectedEntityListClear();
                        // The selection is replaced by the new image alone. The image is then
                        // recorded as one create action and announced through both events.
                        m_SelectionManager.AddSelectedEntity(ref m_curEntity);

                        List<LorderiaShape> tmp_shapes = new List<LorderiaShape>();
                        tmp_shapes.Add(m_curEntity);
                        HM_BLL_Action.Action_Base createAction = new HM_BLL_Action.Action_Create(tmp_shapes);
                        createAction.SetView(this);
                        m_ActionManager.AddAction(ref createAction);
                        ActionEventArgs eActionArgs;
                        eActionArgs = new ActionEventArgs(tmp_shapes, EActionType.AddShape);
                        m_ObjectAction(this, eActionArgs);
                        List<LorderiaShape> tmp_sel = new List<LorderiaShape>();
                        tmp_sel.Add(m_curEntity);
                        PropertyEventArgs ePropArgs;
                        ePropArgs = new PropertyEventArgs(tmp_sel, true, true);
                        objectSelected(this, ePropArgs);
                        m_eEditMode = EEditMode.Default;
                        UnlockCurrectImage();
                        // m_curEntity is cleared only after the image has been added and
                        // announced.
                        m_curEntity = null;
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The row and column counts from the dialog are stored in view fields before the grid
        /// insert tool is chosen. The form is disposed whatever the result.
        /// </summary>
        public void InsertGrid()
        {
            DrawTableForm draw = new DrawTableForm();
            if (draw.ShowDialog() == DialogResult.OK)
            {
                gridNumberOfRows = draw.GridNumberOfRows;
                gridNumberOfCol = draw.GridNumberOfCol;
                SetTool_InsertEntity(LorderiaShapeType.TalsaRa_GridShape);
                buttonItem_InsertGrid.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            }
            draw.Dispose();
        }
        private void buttonItem_InsertGrid_Click(object sender, EventArgs e)
        {
            InsertGrid();
        }

        private void buttonItem_InsertBarCode_Click(object sender, EventArgs e)
        {
            ShowBarcodeUI();
        }

        /// <summary>
        /// On OK, insertion goes ahead only if DrawSprialForm.IsDrawFlag is set. Cancel only writes
        /// to the console.
        /// </summary>
        private void buttonItem_InsertSpiral_Click(object sender, EventArgs e)
        {
            DrawSprialForm drawSprial = new DrawSprialForm();
            drawSprial.StartPosition = FormStartPosition.CenterParent;
            if (drawSprial.ShowDialog() == DialogResult.OK)
            {
                if (!DrawSprialForm.IsDrawFlag)//螺旋线没绘制(创建新图层)时不插入
                    return;
                SetTool_InsertEntity(LorderiaShapeType.Spiral);
                buttonItem_InsertSpiral.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
                drawSprial.Dispose();
            }
            else
            {
                Console.WriteLine("Sprial DrawTable Cancel!!!");
            }
        }

        private void buttonItem_InsertBCurve_Click(object sender, EventArgs e)
        {
            SetTool_InsertEntity(LorderiaShapeType.BCurvePath);
            buttonItem_InsertCurve.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        /// <summary>
        /// Stores the side count and draw type from the dialog before choosing the regular polygon
        /// tool. Cancel leaves both fields unchanged.
        /// </summary>
        public void InsertRegularPolygon()
        {
            PolygonDrawForm polygondraw = new PolygonDrawForm();
            polygondraw.StartPosition = FormStartPosition.CenterParent;
            if (polygondraw.ShowDialog() == DialogResult.OK)
            {
                NumberSize = polygondraw.NumberSize;
                DrawType = polygondraw.DrawType;
                SetTool_InsertEntity(LorderiaShapeType.TalsaRa_RegularPolyGon2D);
            }
        }

        /// <summary>
        /// The button is turned orange after InsertRegularPolygon returns, whatever the dialog
        /// result was.
        /// </summary>
        private void buttonItem_InsertRegularPolygon_Click(object sender, EventArgs e)
        {
            InsertRegularPolygon();
            buttonItem_InsertRegularPolygon.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }

        #region 20130130 填充类型更改[hm_Modifid]
        /// <summary>
        /// Needs a non-empty selection, otherwise it shows a message and stops. It stores the hatch
        /// type for CreateHMObject, builds a finished hatch entity and completes it at once with
        /// SetTool_InsertFinished(true).
        /// </summary>
        public void DoHatch(int nHatchType)
        {
            List<LorderiaShape> localshapelist = m_SelectionManager.GetSelectedEntityList();

            if (localshapelist.Count == 0)
            {
                MessageBox.Show(ZoomCtrlResource._33);
                return;
            }

            // m_nHatchType is set before CreateHMObject is called. If that call returns null, the
            // method stops and the button keeps its colour.
            m_nHatchType = nHatchType;
            m_curEntity = CreateHMObject(LorderiaShapeType.Hatch);
            if (m_curEntity == null)
                return;

            m_curEntity.PlotFinished = true;

            SetTool_InsertFinished(true);

            buttonItem_Hantch.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
        }
        #endregion

        private void buttonItem_AreaZoom_Click(object sender, EventArgs e)
        {
            SetTool_AreaZoom();
        }

        /// <summary>
        /// Resets the canvas and then calls Refresh so the reset view is repainted straight away.
        /// </summary>
        private void buttonItem_ResetCanvas_Click(object sender, EventArgs e)
        {
            SetTool_ResetCanvas();
            Refresh();
        }
   }
}
