/*
 * Turns mouse releases and wheel steps on the zoom view canvas into selection, editing, zoom and
 * vision template work, and drives undo and redo. The press point and current point live in the
 * shared fields m_ptMouseDown and m_ptMouseCurrent. _OnCanvas_MouseUp stores the release point in
 * them and then branches on the mouse button and on m_eEditMode. A completed move, or a finished
 * point edit, is pushed into m_ActionManager as an action. Afterwards the new redo and undo
 * availability, the selection held by m_SelectionManager and the property panel content are sent
 * out through the m_ChangeRedoUndoDisplayState, m_ObjectAction and objectSelected events. Template
 * capture maps the dragged canvas rectangle onto a fresh camera frame, crops it, and stamps the
 * resulting model data onto all entities.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CalvaLio;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using AlviRia.Shapes;
using HM_BLL_Action;
using DevComponents.AdvTree;

namespace DrataTix
{
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        #region Select Process

        /// <summary>
        /// Rubber-band selection run when the mouse is released in default mode. A drag with zero
        /// width or zero height counts as a click: the current selection is left as it is and only
        /// the hatch status is reported. Any other drag is converted to model units, the selection
        /// is cleared and rebuilt from all entities. A drag whose release point lies left of and
        /// above the press point (in screen pixels) selects every shape the rectangle touches.
        /// Every other drag direction selects only shapes whose bounds lie entirely inside the
        /// rectangle.
        /// </summary>
        private void _ProcessBoundSelect()
        {
            long nIndex = System.DateTime.Now.Ticks;
            List<LorderiaShape> allShapes = new List<LorderiaShape>();
            List<LorderiaShape> tempList = new List<LorderiaShape>();
            // Drag extent in screen pixels; either one being zero ends the method below without
            // touching the selection.
            float fDx = Math.Abs(m_ptMouseCurrent.x - m_ptMouseDown.x);
            float fDy = Math.Abs(m_ptMouseCurrent.y - m_ptMouseDown.y);
            bool bRight = false;
            if (fDx == 0 || fDy == 0)
            {
                //是否选中的图形包含填充图形
                bool bHasHatch=false;
                // The hatch flag is only raised when more than one shape is selected, so a single
                // selected hatched shape still reports false.
                if (m_SelectionManager.GetSelectedEntityList().Count>1)
                {
                    foreach (var item in m_SelectionManager.GetSelectedEntityList())
                    {
                        LorderiaShape lorderiaShape = item;
                        if (lorderiaShape.hatchPatternList.Count > 0)
                        {
                            bHasHatch = true;
                            break;
                        }
                    }
                }

                // Tells the main form whether the selection contains hatch-filled shapes, so it
                // can update its buttons before the early return.
                FrmMainDisplayStatueEventArgs e = new FrmMainDisplayStatueEventArgs(bHasHatch);
                m_FrmMainDisplayStatue(this, e);
                return;//Normal pickup
            }
            float fX = Math.Min(m_ptMouseCurrent.x, m_ptMouseDown.x);
            float fY = Math.Min(m_ptMouseCurrent.y, m_ptMouseDown.y);
            double bigX = 0;
            double bigY = 0;
            double smallX = 0;
            double smallY = 0;
            // Each branch gives smallX the lower pixel x and bigX the higher one, but gives smallY
            // the larger pixel y (lower on screen) and bigY the smaller one. After conversion by
            // GetValueFromPixelY, this ordering is what the containment test and the height bigY -
            // smallY below rely on. Example: press (100,200), release (300,50) takes the else
            // branch with smallX=100, smallY=200, bigX=300, bigY=50 before conversion.
            if (m_ptMouseDown.x < m_ptMouseCurrent.x)
            {
                if (m_ptMouseDown.y < m_ptMouseCurrent.y)
                {
                    smallX = m_ptMouseDown.x;
                    smallY = m_ptMouseCurrent.y;
                    bigX = m_ptMouseCurrent.x;
                    bigY = m_ptMouseDown.y;

                    smallX = GetValueFromPixelX(((float)smallX));
                    smallY = GetValueFromPixelY(((float)smallY));
                    bigX = GetValueFromPixelX(((float)bigX));
                    bigY = GetValueFromPixelY(((float)bigY));
                }
                else
                {
                    smallX = m_ptMouseDown.x;
                    smallY = m_ptMouseDown.y;
                    bigX = m_ptMouseCurrent.x;
                    bigY = m_ptMouseCurrent.y;

                    smallX = GetValueFromPixelX(((float)smallX));
                    smallY = GetValueFromPixelY(((float)smallY));
                    bigX = GetValueFromPixelX(((float)bigX));
                    bigY = GetValueFromPixelY(((float)bigY));
                }
            }
            else
            {
                if (m_ptMouseDown.y < m_ptMouseCurrent.y)
                {
                    smallX = m_ptMouseCurrent.x;
                    smallY = m_ptMouseCurrent.y;
                    bigX = m_ptMouseDown.x;
                    bigY = m_ptMouseDown.y;

                    smallX = GetValueFromPixelX(((float)smallX));
                    smallY = GetValueFromPixelY(((float)smallY));
                    bigX = GetValueFromPixelX(((float)bigX));
                    bigY = GetValueFromPixelY(((float)bigY));
                }
                else
                {
                    smallX = m_ptMouseCurrent.x;
                    smallY = m_ptMouseDown.y;
                    bigX = m_ptMouseDown.x;
                    bigY = m_ptMouseCurrent.y;

                    smallX = GetValueFromPixelX(((float)smallX));
                    smallY = GetValueFromPixelY(((float)smallY));
                    bigX = GetValueFromPixelX(((float)bigX));
                    bigY = GetValueFromPixelY(((float)bigY));
                    // Only this branch (release strictly left of and above the press point)
                    // switches to touch-selection instead of enclosure-selection.
                    bRight = true;
                }
            }
            // Every entity is tested, not just the visible or previously selected ones.
            m_core.GetAllEntities(ref allShapes);
            double x1 = 0, x2 = 0, x3 = 0, x4 = 0;
            bool bRet = true;
            // Cleared before the loop, so a drag selection replaces the previous selection rather
            // than adding to it.
            m_SelectionManager.SelectedEntityListClear();
            for (int i = 0; i < allShapes.Count; ++i)
            {
                LorderiaShape shape = allShapes[i];
                #region 忽略不印的图形
                // Shapes with EnableMarking off can never be picked by a drag.
                if (!shape.EnableMarking)
                {
                    continue;
                }
                #endregion

                #region 取出图形最小外接矩形
                // Logo shapes take their bounds from BoundMaxMin after FindExtents, with entries
                // 1, 0, 2, 3 mapped to x1..x4. This path does not update bRet, which keeps the
                // value from the previous shape.
                if (shape.ShapeType == LorderiaShapeType.Logo)
                {
                    // 暂时用外接矩阵做处理
                    (shape as HM_Logo).FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());
                    if ((shape as HM_Logo).BoundMaxMin.Count == 4)
                    {
                        x1 = (shape as HM_Logo).BoundMaxMin[1];
                        x2 = (shape as HM_Logo).BoundMaxMin[0];
                        x3 = (shape as HM_Logo).BoundMaxMin[2];
                        x4 = (shape as HM_Logo).BoundMaxMin[3];
                    }
                }
                else
                {
                    // Shapes for which FindBounds returns false are skipped entirely.
                    bRet = shape.FindBounds(ref x1, ref x2, ref x3, ref x4);
                }
                if (bRet == false)
                {
                    continue;
                }
                #endregion
                if (bRight)
                {
                    // The rectangle is built in model units from the ordered corners, so its width
                    // and height are non-negative.
                    RectangleF rfMainRect = new RectangleF((float)smallX, (float)smallY, (float)(bigX - smallX), (float)(bigY - smallY));
                    if (shape.IsRectangleOnEntity(rfMainRect))
                    {
                        // Images and barcodes are never added by a drag selection, even when they
                        // match.
                        if ((shape.ShapeType != LorderiaShapeType.Image) && (shape.ShapeType != LorderiaShapeType.Barcode) && (shape.ShapeType != LorderiaShapeType.Barcode))
                        {
                            m_SelectionManager.GetSelectedEntityList().Add(shape);
                            shape.bSelect = true;
                            shape = null;
                            
                        }
                        
                    }
                }
                else
                {
                    //left
                    if ((smallX * 100 <= x1 * 100)
                    && (smallY * 100 <= x4 * 100)
                    && (bigX * 100 >= x2 * 100)
                    && (bigY * 100 >= x3 * 100))
                    {
                        // Reached only when the shape's bounds fit inside the rectangle. In that
                        // test, x1 and x4 are compared as the lower x and y bounds and x2 and x3
                        // as the upper bounds, and both sides are scaled by 100 before comparing.
                        if ((shape.ShapeType != LorderiaShapeType.Image) && (shape.ShapeType != LorderiaShapeType.Barcode) && (shape.ShapeType != LorderiaShapeType.Barcode))
                        {
                            m_SelectionManager.GetSelectedEntityList().Add(shape);
                            shape.bSelect = true;
                            shape = null;
                        }
                    }
                }
                // Reset so that a shape whose bounds are not filled in (a Logo without four
                // BoundMaxMin entries) does not reuse the previous shape's bounds.
                x1 = x2 = x3 = x4 = 0;
            }
            #region 更新界面显示并且改变主界面按钮
            // Recomputes the selection's combined bounds now that the list has been rebuilt.
            m_SelectionManager.RefreshBounds();
            // The SelectShape action event is only raised for fewer than 100,000 selected shapes.
            // Larger selections still reach the property event below.
            if (m_SelectionManager.GetSelectedEntityList().Count < 1000*100)
            {
                ActionEventArgs actionArgs = new ActionEventArgs(m_SelectionManager.GetSelectedEntityList(), EActionType.SelectShape);
                m_ObjectAction(this, actionArgs);
            }
            
            // Sent for every drag selection, including an empty one, so the property panel always
            // matches the new selection.
            PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
            objectSelected(this, propertyArgs);

            //是否选中的图形包含填充图形
            bool bHatch = false;
            // Same rule as the click path: hatch is reported only for a multi-shape selection.
            if (m_SelectionManager.GetSelectedEntityList().Count > 1)
            {
                foreach (var item in m_SelectionManager.GetSelectedEntityList())
                {
                    LorderiaShape lorderiaShape = item;
                    if (lorderiaShape.hatchPatternList.Count > 0)
                    {
                        bHatch = true;
                        break;
                    }
                }
            }

            FrmMainDisplayStatueEventArgs displayStatueArgs = new FrmMainDisplayStatueEventArgs(bHatch);
            m_FrmMainDisplayStatue(this, displayStatueArgs);
            #endregion
            // Only the local list is emptied; the entities themselves stay in the core.
            allShapes.Clear();
        }
        #endregion

        #region 选中方式切换和鼠标按键操作                
        /// <summary>
        /// Central release handler. Left releases finish whatever the current edit mode started,
        /// middle releases end a window zoom, and right releases finish or cancel insert, move and
        /// zoom. The press and middle-button flags are cleared at the end of every release,
        /// whatever the button.
        /// </summary>
        private void _OnCanvas_MouseUp(ref object sender, ref MouseEventArgs e)
        {
            //计时
            Stopwatch sw= new Stopwatch();
            sw.Start();

            m_bfirstDraw = true;
            // The release point is stored as both current and up position, so every helper called
            // below that reads m_ptMouseCurrent sees the release point.
            m_ptMouseCurrent.x = e.X;
            m_ptMouseCurrent.y = e.Y;
            m_ptMouseUp.x = e.X;
            m_ptMouseUp.y = e.Y;
            // Distance in screen pixels below which a release in Zoom mode counts as a click
            // rather than a drag.
            int minClickRange = 4;


            if (e.Button == MouseButtons.Left)
            {
                if (m_eEditMode == EEditMode.Zoom)
                {
                    // Straight-line distance between the press and release points. Example: press
                    // (10,10), release (12,13) gives sqrt(4+9) ≈ 3.6, which is under 4 and so
                    // counts as a click.
                    double nLength=Math.Sqrt(Math.Abs(m_ptMouseDown.x - m_ptMouseCurrent.x) * Math.Abs(m_ptMouseDown.x - m_ptMouseCurrent.x) + Math.Abs(m_ptMouseDown.y - m_ptMouseCurrent.y) * Math.Abs(m_ptMouseDown.y - m_ptMouseCurrent.y));
                    // On a click, every selected shape stops drawing its temporary graphic and the
                    // mode drops to Default, so the Default branch below then runs a selection.
                    // The mode only changes inside the loop, so with nothing selected it stays
                    // Zoom.
                    if (nLength < minClickRange)
                    {
                        List<LorderiaShape> selectedShapes = m_SelectionManager.GetSelectedEntityList();
                        for (int i = 0; i < selectedShapes.Count; i++)
                        {
                            LorderiaShape shape = selectedShapes[i];
                            // Both branches reset the same state; only non-text shapes also
                            // recompute their bounds.
                            if (shape.entityType==LorderiaShapeType.Text||shape.entityType==LorderiaShapeType.Text||shape.entityType==LorderiaShapeType.Text)
                            {
                                shape.bDrawTempGraph = false;
                                m_eEditMode = EEditMode.Default;
                                UnlockCurrectImage();
                            }
                            else
                            {
                                shape.bDrawTempGraph = false;
                                m_eEditMode = EEditMode.Default;
                                UnlockCurrectImage();
                                shape.RefreshBound();
                            }
                        }
                    }                   
                }
                // In Default mode, a release with Ctrl not held runs the drag or click selection.
                // With Ctrl held, no selection is done here. The buttons are restored either way.
                if (EEditMode.Default == m_eEditMode)
                {
                    // 单选
                    if (!bCtrlPressDown)
                    {
                        _ProcessBoundSelect();
                    }
                    RecoverAllButtons();
                }
                else if (EEditMode.Insert == m_eEditMode)
                {
                }
                else if (EEditMode.Move == m_eEditMode)
                {
                    // Ends the extent operation at the release point, then reports the pan with
                    // the deltas the selection manager accumulated.
                    m_SelectionManager.DoExtent_End(GetPointExFromCursor(m_ptMouseCurrent));
                    SetTool_PanFinished(true, m_SelectionManager.GetDeltaX(), m_SelectionManager.GetDeltaY());
                }
                else if (EEditMode.Zoom == m_eEditMode)
                {
                    // The selection manager's own edit mode decides what the drag was: a move, a
                    // rotation about the reference point, or otherwise a scale. Only the move
                    // branch records an action here.
                    m_SelectionManager.DoExtent_End(GetPointExFromCursor(m_ptMouseCurrent));
                    if (ENUM_SelectionEditMode.ENUM_SelectionEditMode_Move == m_SelectionManager.GetEditMode())
                    {
                        double fDx = m_SelectionManager.GetDeltaX();
                        double fDy = m_SelectionManager.GetDeltaY();
                        SetTool_PanFinished(true, fDx, fDy);

                        List<LorderiaShape> selectedShapes = m_SelectionManager.GetSelectedEntityList();
                        Action_Base moveAction = new Action_Move(selectedShapes, fDx, fDy);
                        // The action is added before redo and undo availability are queried, so
                        // the button state reflects the new action.
                        m_ActionManager.AddAction(ref moveAction);
                        // 当有操作变化时，是否可以撤销和重做的按钮状态发生改变
                        bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                        bool bAbleToUndo = m_ActionManager.IsAbleToUndo();
                        RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                        m_ChangeRedoUndoDisplayState(this, redoUndoArgs);

                        PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                        objectSelected(this, propertyArgs);
                    }
                    else if (ENUM_SelectionEditMode.ENUM_SelectionEditMode_Rotate == m_SelectionManager.GetEditMode())
                    {
                        // A rotation is reported with the reference point and angle taken from the
                        // selection manager.
                        this.SetTool_RotateFinished(true, m_SelectionManager.GetReferencePoint(), m_SelectionManager.GetRotateAngle());

                        // 当有操作变化时，是否可以撤销和重做的按钮状态发生改变
                        bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                        bool bAbleToUndo = m_ActionManager.IsAbleToUndo();
                        RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                        m_ChangeRedoUndoDisplayState(this, redoUndoArgs);

                        PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                        objectSelected(this, propertyArgs);
                    }
                    else
                    {
                        // Any edit mode other than move or rotate is treated as scaling, with
                        // separate x and y factors about the reference point.
                        this.SetTool_ZoomFinished(true, m_SelectionManager.GetReferencePoint(), m_SelectionManager.GetScaleX(), m_SelectionManager.GetScaleY());

                        // 当有操作变化时，是否可以撤销和重做的按钮状态发生改变
                        bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                        bool bAbleToUndo = m_ActionManager.IsAbleToUndo();
                        RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                        m_ChangeRedoUndoDisplayState(this, redoUndoArgs);

                        PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                        objectSelected(this, propertyArgs);
                    }
                }
                else if (EEditMode.SetVisionMode == m_eEditMode)
                {
                    // The flag is cleared before the template is created, so one press-and-release
                    // arms exactly one capture; the mode then returns to Default.
                    if (m_bSetTemplate)
                    {
                        m_bSetTemplate = false;
                        CreateAndAddTemplate(m_ptMouseDown, m_ptMouseCurrent);
                        m_eEditMode = EEditMode.Default;
                    }
                }
                else if (EEditMode.ZoomWindow == m_eEditMode)
                {
                }
                else if (EEditMode.ZoomArea == m_eEditMode)
                {
                    // The zoom is only applied when the drag exceeds 10 pixels on both axes.
                    // Smaller drags just end the mode and reset the click counter.
                    if ((Math.Abs(m_ptMouseDown.x - m_ptMouseCurrent.x) > 10) && (Math.Abs(m_ptMouseDown.y - m_ptMouseCurrent.y) > 10))
                    {
                        _ZoomArea();
                    }
                    m_nMouseClickCounter = 0;
                    m_eEditMode = EEditMode.Default;
                }
                else if (m_eEditMode == EEditMode.PointEdit)
                {
                    // In the idle point-edit state, the release first tries to hit control points
                    // within the press-to-release rectangle. If none is hit, it tries a line node
                    // at the release point, and if that also fails the controls are reset.
                    if (pointEditMode == PointEditMode.Default)
                    {
                        System.Drawing.PointF mmMouseUp = new PointF();
                        // The release point is converted to model units, because both hit tests
                        // compare against shape geometry.
                        mmMouseUp.X = (float)this.GetValueFromPixelX(e.Location.X);
                        mmMouseUp.Y = (float)this.GetValueFromPixelY(e.Location.Y);
                        if (selectEditControlPoints(mmMouseUp))
                            this.SetPointNode();
                        else
                        {
                            AlviRia.Shapes.LorderiaLineNode lorderiaLineNode = selectEditControlLineNode(mmMouseUp);
                            if (lorderiaLineNode != null)
                                SetLineNode(ref lorderiaLineNode);
                            else
                                this.initDefaultControl();
                        }
                    }
                    else if (pointEditMode == PointEditMode.Satrt)
                    {
                        // Ends an active point edit. If a pending edit action exists, it receives
                        // all current entities as its new state, is pushed for undo, and is
                        // cleared so it cannot be added twice.
                        m_core.PointEditEnd();
                        pointEditMode = PointEditMode.Default;
                        if (newAction_PointEdit != null)
                        {
                            List<LorderiaShape> vagueShapeList = new List<LorderiaShape>();
                            m_core.GetAllEntities(ref vagueShapeList);
                            newAction_PointEdit.SetNewState(vagueShapeList);
                            Action_Base newAction = newAction_PointEdit;
                            m_ActionManager.AddAction(ref newAction);
                            newAction_PointEdit = null;
                        }
                    }
                    // Runs in both point-edit states.
                    UnlockCurrectImage();
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                #region 处理鼠标中键放开

                // Acts only if a middle press was recorded. Only ZoomWindow mode does anything
                // here: it saves the canvas center and returns to Default.
                if (m_bIsMButtonDown)
                {
                    if (EEditMode.Default == m_eEditMode)
                    {
                    }
                    else if (EEditMode.ZoomWindow == m_eEditMode)
                    {
                        SaveCanvasCenter(true);
                        m_eEditMode = EEditMode.Default;
                        UnlockCurrectImage();
                    }
                }
                #endregion
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Right release: Insert mode is finished, Move mode reports its pan with false as
                // the first argument, and Zoom mode drops the selection. Buttons are restored in
                // every case.
                if (EEditMode.Insert == m_eEditMode)
                {
                    this.SetTool_InsertFinished(true);
                }
                else if (EEditMode.Move == m_eEditMode)
                {
                    this.SetTool_PanFinished(false, m_SelectionManager.GetDeltaX(), m_SelectionManager.GetDeltaY());
                }
                else if (EEditMode.Zoom == m_eEditMode)
                {
                    m_SelectionManager.SelectedEntityListClear();
                    UnlockCurrectImage();
                }
                RecoverAllButtons();
            }

            // Cleared for every button, so the next press starts from a clean state.
            m_bIsMButtonDown = false;
            m_bIsMouseDown = false;

            // Hatch button availability is re-evaluated after every release, because the selection
            // may have changed.
            hatchButtonCanEnable();

            sw.Stop();

        }

        /// <summary>
        /// Builds a model-unit rectangle from the press and release points and pads it by 3 pixels'
        /// worth of length on each side, so a click with no drag still has a hit area. The top-left
        /// corner takes the larger y. Example: press and release both at (5,5) with a padding of
        /// 0.2 give corners (4.8,5.2) and (5.2,4.8). Returns whatever the core reports for control
        /// point selection.
        /// </summary>
        private bool selectEditControlPoints(PointF mmMouseUp)
        {
            var tmpMouseDown = new PointF();
            tmpMouseDown.X = (float)GetValueFromPixelX(m_ptMouseDown.x);
            tmpMouseDown.Y = (float)GetValueFromPixelY(m_ptMouseDown.y);

            float x1 = Math.Min(tmpMouseDown.X, mmMouseUp.X);
            float x2 = Math.Max(tmpMouseDown.X, mmMouseUp.X);
            float y1 = Math.Min(tmpMouseDown.Y, mmMouseUp.Y);
            float y2 = Math.Max(tmpMouseDown.Y, mmMouseUp.Y);

            float offset = (float)Unit_pixel_to_mm(3);
            PointF pointLeftTop = new PointF(x1 - offset, y2 + offset);
            PointF pointRightBottom = new PointF(x2 + offset, y1 - offset);

            return m_core.SelectEditControlPoints(pointLeftTop, pointRightBottom);
        }
        /// <summary>
        /// 选择线段节点
        /// </summary>
        /// <param name="mmMouseUp"></param>
        /// <returns></returns>
        private LorderiaLineNode selectEditControlLineNode(PointF mmMouseUp)
        {
            // Delegates the hit test to the core using the release point only, not the dragged
            // rectangle.
            return m_core.SetEditControlLineNode(mmMouseUp);
        }
        #endregion	     

        #region 单独模块调用实例方法
        /// <summary>
        /// 在图形编辑当前的界面中创建匹配模板
        /// </summary>
        private void CreateAndAddTemplate(PointF_t ptMouseDown, PointF_t ptMouseCurrent)
        {

            // The global template flag is cleared at the start of every capture attempt, whether
            // or not the capture succeeds.
            GlobalManager.VisionModuleData.m_GetTemplate = false;


            // Capture only proceeds while a background image is shown, because SetCaptureRect maps
            // the drag through that image's size.
            if (m_structBgImage.theImg != null)
            {
                Bitmap capturedFrame = dlgCameraSetting.CatchBitmap();
                // A copy is made so that the crop and the stored global copy do not depend on the
                // frame object the camera dialog returned.
                Bitmap captureBmp = capturedFrame != null ? new Bitmap(capturedFrame) : null;
                if (captureBmp != null)
                {
                    GlobalManager.VisionModuleData.tmp_Capture1 = new Bitmap(captureBmp);
                    // Converts the dragged canvas rectangle into the source and destination
                    // rectangles in camera-bitmap pixels.
                    SetCaptureRect(captureBmp, ref srcRect_Capture, ref dstRect_Capture);

                    // The template origin is stored before the size check, so it is updated even
                    // when the crop is rejected.
                    GlobalManager.VisionModuleData.Rect_Template.X = srcRect_Capture.X;
                    GlobalManager.VisionModuleData.Rect_Template.Y = srcRect_Capture.Y;
                    // Rectangles of one pixel or less on any side are rejected and no template is
                    // created.
                    if (srcRect_Capture.Width > 1 && srcRect_Capture.Height > 1 && dstRect_Capture.Width > 1 && dstRect_Capture.Height > 1)
                    {
                        Bitmap templateBmp = new Bitmap(GetCatchTemplatBitmap(captureBmp, srcRect_Capture, dstRect_Capture));
                        {
                            if (templateBmp != null)
                            {
                                GlobalManager.VisionModuleData.tmp_Template1 = new Bitmap(templateBmp);
                                // Shows the vision parameter dialog; all following steps,
                                // including incrementing the index, run only if it returns
                                // success.
                                bool bSetSuccess = SetVisionTemplateParamter();
                                if (bSetSuccess) //保存成功才执行
                                {
                                    // Before the new entry is added, each of the earlier entries
                                    // is rewritten with the same index and name but bSelected
                                    // false, so only the new template is selected. The list must
                                    // already hold at least nVisionTemplateIndex - 1 entries.
                                    nVisionTemplateIndex++;
                                    LorderiaShape.strVisionTemplateData strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
                                    if (nVisionTemplateIndex>1)
                                    {
                                        for (int ii=0;ii< nVisionTemplateIndex-1;ii++)
                                        {
                                            strVisionTemplateData.nTemplateIndex = m_VisionTemplateDataList[ii].nTemplateIndex;
                                            strVisionTemplateData.strTemplateName = m_VisionTemplateDataList[ii].strTemplateName;
                                            strVisionTemplateData.bSelected = false;
                                            m_VisionTemplateDataList.RemoveAt(ii);
                                            m_VisionTemplateDataList.Insert(ii, strVisionTemplateData);
                                        }
                                    }
                                    strVisionTemplateData.nTemplateIndex = nVisionTemplateIndex;
                                    // The name is a resource prefix followed by the running index,
                                    // so the third template gets the prefix plus "3". The tree
                                    // node built below uses the same text.
                                    strVisionTemplateData.strTemplateName = ZoomCtrlResource._31 + nVisionTemplateIndex.ToString();
                                    strVisionTemplateData.bSelected = true;
                                    Node node = new Node();
                                    node.Text = ZoomCtrlResource._31 + nVisionTemplateIndex.ToString();
                                    m_AddVisionTemplateManager(node);
                                    m_VisionTemplateDataList.Add(strVisionTemplateData);
                                    // Adds the model data; the newest model is then read from the
                                    // end of m_listVisionShapeModelData.
                                    InterfaceVisionMatch.AddModelData();

                                    List<LorderiaShape> listTempLorderiaShape = new List<LorderiaShape>();
                                    m_core.GetAllEntities(ref listTempLorderiaShape); //保存当前所有vision数据，用于查看 
                                    LorderiaShape.strEtyVisionOriginData lorderiaShapeVisionOrigin = new LorderiaShape.strEtyVisionOriginData();
                                    foreach (var item in listTempLorderiaShape)
                                    {
                                        // Every entity gets the newest model and a reference to
                                        // the same m_VisionTemplateDataList instance, so later
                                        // changes to that list are seen through each entity.
                                        item.VisionShapeModelData = InterfaceVisionMatch.m_listVisionShapeModelData[InterfaceVisionMatch.m_listVisionShapeModelData.Count - 1];
                                        item.m_strVisionTemplateDataList = m_VisionTemplateDataList;
                                        // A fresh frame is grabbed and matched for each entity.
                                        // The match angle and position are stored on the entity,
                                        // and the frame is disposed at the end of each pass.
                                        CapImageDlg = dlgCameraSetting.CatchBitmap();

                                        DoMatchProcess(item.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);

                                        //保存本次匹配数据，用于查看 
                                        lorderiaShapeVisionOrigin.hv_OriginAngle = dBackImageLocAngle;
                                        lorderiaShapeVisionOrigin.hv_OrigionColum = BackImageLocPoint.X;
                                        lorderiaShapeVisionOrigin.hv_OriginRow = BackImageLocPoint.Y;
                                        item.m_EtyVisionOriginData = lorderiaShapeVisionOrigin;

                                        CapImageDlg.Dispose();
                                    }

                                    List<LorderiaShape> selectedShapes = m_SelectionManager.GetSelectedEntityList();
                                    // The property panel is only refreshed when exactly one shape
                                    // is selected.
                                    if (selectedShapes.Count == 1)//只选中一个图形
                                    {
                                        PropertyEventArgs p = new PropertyEventArgs(selectedShapes, true, true);
                                        objectSelected(this, p);
                                    }
                                }
                                // Both bitmaps are disposed only on the path where the template
                                // bitmap was produced.
                                templateBmp.Dispose();
                                captureBmp.Dispose();
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Grabs a camera frame and shows a clone of it as the background. It then crops the
        /// template from the original frame, using the rectangles computed by the last
        /// SetCaptureRect call, and hands both images to the vision match module. Refresh is
        /// marshalled through Invoke before and after, so the canvas is repainted on the UI thread.
        /// </summary>
        public void SetParameter_GetTemplate()
        {

            #region datas
            Bitmap captureBmp = dlgCameraSetting.CatchBitmap();

            if (captureBmp != null)
            {
                Bitmap bmpTmp = (Bitmap)captureBmp.Clone();
                this.Invoke(new System.EventHandler((object a, EventArgs b) => { this.Refresh(); }));


                if (bmpTmp != null)
                {
                    SetBgImage(bmpTmp);

                    //模板图像
                    Bitmap templateBmp = GetCatchTemplatBitmap(captureBmp, srcRect_Capture, dstRect_Capture);
                    if (templateBmp != null)
                    {
                        InterfaceVisionMatch.GetVisonTemplate(templateBmp, bmpTmp);
                        templateBmp.Dispose();
                    }

                }
                bmpTmp.Dispose();
                captureBmp.Dispose();
                this.Invoke(new System.EventHandler((object a, EventArgs b) => { this.Refresh(); }));
            }
            #endregion
        }

        /// <summary>
        /// Renames the template at list position nIndex while keeping its index and selection flag,
        /// then applies the same rename at the same position in every entity's template list. An
        /// nIndex outside the list never matches, so nothing changes.
        /// </summary>
        public void ChangedVisionTemplateNameList(int nIndex, string strTemplateName)
        {
            LorderiaShape.strVisionTemplateData strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
            for (int i = 0; i < m_VisionTemplateDataList.Count; i++)
            {
                if (i == nIndex)
                {
                    strVisionTemplateData.nTemplateIndex = m_VisionTemplateDataList[i].nTemplateIndex;
                    strVisionTemplateData.strTemplateName = strTemplateName;
                    strVisionTemplateData.bSelected = m_VisionTemplateDataList[i].bSelected;
                    // The entry is replaced by removing and reinserting it at the same position,
                    // which keeps the order of the list.
                    m_VisionTemplateDataList.RemoveAt(nIndex);
                    m_VisionTemplateDataList.Insert(nIndex, strVisionTemplateData);
                    //更新图形中存储的模板名称列表
                    List<LorderiaShape> listTempLorderiaShape = new List<LorderiaShape>();
                    m_core.GetAllEntities(ref listTempLorderiaShape);
                    foreach (var item in listTempLorderiaShape)
                    {
                        // Each entity's list is indexed at the same position i, so every entity's
                        // list must be at least as long as the rename position.
                        strVisionTemplateData.nTemplateIndex = item.m_strVisionTemplateDataList[i].nTemplateIndex;
                        strVisionTemplateData.strTemplateName = strTemplateName;
                        strVisionTemplateData.bSelected = item.m_strVisionTemplateDataList[i].bSelected;
                        item.m_strVisionTemplateDataList.RemoveAt(i);
                        item.m_strVisionTemplateDataList.Insert(i, strVisionTemplateData);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Maps the dragged screen rectangle onto pixel coordinates of the camera bitmap. The
        /// background image is taken to be centered on the model origin. srcRC and dstRC are only
        /// assigned when the drag has both width and height, so otherwise the caller's rectangles
        /// keep their previous values.
        /// </summary>
        public void SetCaptureRect(Bitmap captureBmp, ref RectangleF srcRC, ref RectangleF dstRC)
        {
            // Top-left corner of the drag in screen pixels, taking the smaller x and the smaller y
            // of the press and current points.
            PointF ptCviewOrign = new PointF(m_ptMouseDown.x, m_ptMouseDown.y);
            if (m_ptMouseDown.x > m_ptMouseCurrent.x)
            {
                ptCviewOrign.X = m_ptMouseCurrent.x;
            }
            if (m_ptMouseDown.y > m_ptMouseCurrent.y)
            {
                ptCviewOrign.Y = m_ptMouseCurrent.y;
            }

            //获取背景图像百万分之一英尺到象素的转换系数
            float fHorizontalDPI_Foot = InterfaceVisionMatch.GetHorizontalDPI_mmPerPixel();
            float fVerticaDPI_Foot = InterfaceVisionMatch.GetVerticaDPI_mmPerPixel();
            //获取背景图像的尺寸大小，并转为百万分之一英尺单位
            double dImgWidth_MicroFt = m_structBgImage.theImg.Width * fHorizontalDPI_Foot;
            double dImgHeight_MicroFt = m_structBgImage.theImg.Height * fVerticaDPI_Foot;

            double dImgLeft = 0;
            double dImgBottom = 0;

            dImgBottom = GetPixelFromValueY(-dImgHeight_MicroFt / 2);
            if (m_eUnit == Lorderia.Framework.Shapes.RalriDor.Inch)
            {
                dImgLeft = GetCanvasCenterX() + (-dImgWidth_MicroFt / 2 * m_dDpiX * m_fZoomFactor);
            }
            else
            {
                dImgLeft = GetCanvasCenterX() + (-dImgWidth_MicroFt / 2 * (m_dDpMMX * m_fZoomFactor));
            }

            // Offset of the drag corner from the image's top-left on screen. The image's left edge
            // sits at model x = -width/2 and its top at model y = +height/2.
            Point ptCviewOrignImg = new Point((int)(ptCviewOrign.X - GetPixelFromValueX(-dImgWidth_MicroFt / 2)), (int)(ptCviewOrign.Y - GetPixelFromValueY(dImgHeight_MicroFt / 2)));



            float sx1 = Math.Abs(m_ptMouseCurrent.x - m_ptMouseDown.x);
            float sy1 = Math.Abs(m_ptMouseCurrent.y - m_ptMouseDown.y);

            // Ratio of the displayed image size to the camera bitmap size; dividing screen lengths
            // by it gives bitmap pixels.
            float fRatioX = m_structBgImage.nDestWidth_pixel / captureBmp.Width;
            float fratioY = m_structBgImage.nDestHeight_pixel / captureBmp.Height;

            // Drag size in bitmap pixels. Example: a 100-pixel wide drag with a ratio of 2 gives
            // 50.
            float dSrcCatchRcWidth = sx1 / fRatioX;
            float dSrcCatchRcHeight = sy1 / fratioY;

            float dRatioX = ptCviewOrignImg.X / sx1;
            float dRatioY = ptCviewOrignImg.Y / sy1;

            // Scaling by offset/drag size and then by the bitmap drag size reduces to offset /
            // ratio. Example: a 40-pixel screen offset with a ratio of 2 gives 20 bitmap pixels.
            Point ptMoveFirPix = new Point((int)(dRatioX * dSrcCatchRcWidth), (int)(dRatioY * dSrcCatchRcHeight));

            // Snaps the width to a multiple of 4: a remainder above 1 rounds up, otherwise down.
            // Example: 50 becomes 52, 49 becomes 48, and 49.5 becomes 52. The height gets the same
            // rule below.
            if ((dSrcCatchRcWidth % 4) != 0)
            {
                dSrcCatchRcWidth = (dSrcCatchRcWidth % 4 > 1) ? ((int)(dSrcCatchRcWidth / 4) + 1) * 4 : ((int)(dSrcCatchRcWidth / 4)) * 4;
            }
            if ((dSrcCatchRcHeight % 4) != 0)
            {
                dSrcCatchRcHeight = (dSrcCatchRcHeight % 4 > 1) ? ((int)(dSrcCatchRcHeight / 4) + 1) * 4 : ((int)(dSrcCatchRcHeight / 4)) * 4;
            }

            if (sx1 != 0 && sy1 != 0)
            {
                srcRC = new RectangleF(ptMoveFirPix.X, ptMoveFirPix.Y, dSrcCatchRcWidth, dSrcCatchRcHeight);
                // The destination starts at the origin, so the crop is drawn into the top-left of
                // a bitmap of the same size.
                dstRC = new RectangleF(0, 0, +dSrcCatchRcWidth, dSrcCatchRcHeight);
            }
        }
        /// <summary>
        /// Crops srcRect out of the capture into destRect of a new bitmap and returns null when
        /// srcRect has no area. The new bitmap is sized from the srcRect_Capture field rather than
        /// the srcRect argument; every caller shown passes that same field.
        /// </summary>
        public Bitmap GetCatchTemplatBitmap(Bitmap captureBmp, RectangleF srcRect, RectangleF destRect)
        {
            Bitmap tempBmp = null;
            if (srcRect.Width > 0 && srcRect.Height > 0)
            {
                {
                    tempBmp = new Bitmap((int)srcRect_Capture.Width, (int)srcRect_Capture.Height);
                    using (Graphics g = Graphics.FromImage(tempBmp))
                    {
                        g.DrawImage(captureBmp, destRect, srcRect, GraphicsUnit.Pixel);

                        g.Dispose();
                    }
                }
            }
            return tempBmp;
        }

        public bool SetVisionTemplateParamter()
        {
            bool bSetSuccess = false;
            try
            {
                // The parameter file sits in the application base directory and is read into the
                // dialog before the dialog is shown.
                string appPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\visionParam.dat";

                InterfaceVisionMatch.ReadParamByte(appPath, InterfaceVisionMatch.VisionParamSetDlg);

                // Set for the time the dialog is open and cleared after the parameters have been
                // pushed back.
                bTimer_VisionPara = true;
                DialogResult leftsideSetDialogResult = DialogResult.None;
                InterfaceVisionMatch.VisionParamSetDlg.SetCameraDeviceSettingHandle(dlgCameraSetting);
                leftsideSetDialogResult = InterfaceVisionMatch.VisionParamSetDlg.ShowDialog();
                // Only OK writes the dialog's values back to the file. The file is reread in every
                // case, so the dialog and the vision service both end up matching what is stored
                // on disk.
                if (leftsideSetDialogResult == DialogResult.OK)
                {
                    InterfaceVisionMatch.WriteParamByte(appPath, InterfaceVisionMatch.VisionParamSetDlg);
                    bSetSuccess = true;
                }
                else
                {
                    bSetSuccess = false;
                }
                InterfaceVisionMatch.ReadParamByte(appPath, InterfaceVisionMatch.VisionParamSetDlg);
                InterfaceVisionMatch.UpdateVisionParam();//更新视觉参数从程序到dll部分服务

                bTimer_VisionPara = false;
                // Restarts the vision parameter timer handling with the arguments true and 10 once
                // the dialog has closed.
                m_SetVisionParameterTimer.Invoke(true, 10);
            }
            catch (System.Exception)
            {
                // Any exception shows a message and returns the flag as set so far, which is false
                // unless the write had already succeeded.
                MessageBox.Show(ZoomCtrlResource._32);
            }

            return bSetSuccess;

        }

        #endregion

        #region 鼠标滚轮缩放

        /// <summary>
        /// The counter grows with every wheel event and even counts return at once, so only the
        /// 1st, 3rd, 5th and later odd events change the zoom. The canvas and both rulers are
        /// repainted together so they stay aligned.
        /// </summary>
        private void _OnCanvas_MouseWheel(ref MouseEventArgs e)
        {
            this.mouseWheelCount++;
            if (mouseWheelCount % 2 == 0)
            {
                return;
            }
            UnlockCurrectImage();
            SetZoomFactorInc(e.Delta);

            pictureBox_Canvas.Invalidate();
            pictureBox_HorRuler.Invalidate();
            pictureBox_VerRuler.Invalidate();

        }

        #endregion

        #region 撤销重做        
        /// <summary>
        /// Reapplies the next action, then publishes the new redo and undo availability. Every
        /// entity is then re-added to the selection manager's bound data with IsCalHatchDate set,
        /// so hatch data is recalculated and the manager's state is refreshed. Finally a deselect
        /// is broadcast and the selection is cleared, so nothing stays selected after a redo.
        /// </summary>
        public void ReDo()
        {
            m_nMouseClickCounter = 0;
            m_ActionManager.OnEditRedo();

            // 当有操作变化时，是否可以撤销和重做的按钮状态发生改变
            bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
            bool bAbleToUndo = m_ActionManager.IsAbleToUndo();
            RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
            m_ChangeRedoUndoDisplayState(this, redoUndoArgs);

            //清空选中结果集合
            List<LorderiaShape> list = new List<LorderiaShape>();
            // All entities are added, not just the ones the redone action touched.
            this.GetCore().GetAllEntities(ref list);
            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    item.IsCalHatchDate = true;
                    LorderiaShape shape = item;
                    m_SelectionManager.AddBoundSelectEntity(ref shape);
                }
            }
            m_SelectionManager.UnReDo_RefreshState();

            // A null shape list with DeSelectShape, followed by a null property list, empties both
            // the object list view and the property panel.
            ActionEventArgs actionArgs = new ActionEventArgs(null, EActionType.DeSelectShape);
            m_ObjectAction(this, actionArgs);

            PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyArgs);

            m_SelectionManager.SelectedEntityListClear();
            pictureBox_Canvas.Refresh();
            UnlockCurrectImage();
        }

        /// <summary>
        /// 执行撤销操作，每按一次执行一次，如果无可撤销操作则不进行操作
        /// </summary>
        public void UnDo()
        {
            // The click counter is reset so that a multi-click sequence in progress does not
            // continue across the undo.
            m_nMouseClickCounter = 0;
            m_ActionManager.OnEditUndo();
            // 当有操作变化时，是否可以撤销和重做的按钮状态发生改变
            bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
            bool bAbleToUndo = m_ActionManager.IsAbleToUndo();
            RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
            m_ChangeRedoUndoDisplayState(this, redoUndoArgs);
            //清空选中结果集合
            List<LorderiaShape> list = new List<LorderiaShape>();
            this.GetCore().GetAllEntities(ref list);
            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    // Same rebuild as in ReDo: every entity is marked for hatch recalculation and
                    // re-registered before the selection manager refreshes its state.
                    item.IsCalHatchDate = true;
                    LorderiaShape shape = item;
                    m_SelectionManager.AddBoundSelectEntity(ref shape);
                }
            }
            m_SelectionManager.UnReDo_RefreshState();

            ActionEventArgs actionArgs = new ActionEventArgs(null, EActionType.DeSelectShape);
            m_ObjectAction(this, actionArgs);

            PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyArgs);

            // The selection is cleared only after listeners have been told about the deselect,
            // then the canvas is repainted at once.
            m_SelectionManager.SelectedEntityListClear();
            pictureBox_Canvas.Refresh();
            UnlockCurrectImage();
        }

        /// <summary>
        /// 在添加createAction后会调用，包括做撤销和重做过程中调用 
        /// </summary>
        /// <param name="shapeList"></param>
        public void ProcessActionCreateRedo(List<LorderiaShape> shapeList)
        {
            // Announces the created shapes as inserted, then makes exactly those shapes the
            // selection and shows them in the property panel.
            ActionEventArgs e = new ActionEventArgs(shapeList, EActionType.InsertShape);
            m_ObjectAction(this, e);
            GetSelectionManager().SelectedEntityListClear();
            foreach (var item in shapeList)
            {
                GetSelectionManager().GetSelectedEntityList().Add(item);
            }
            PropertyEventArgs propertyArgs = new PropertyEventArgs(shapeList, true, true);
            objectSelected(this, propertyArgs);
        }

        /// <summary>
        /// Counterpart of ProcessActionCreateRedo: the created shapes are announced as deleted, and
        /// both the selection and the property panel are emptied.
        /// </summary>
        public void ProcessActionCreateUndo(List<LorderiaShape> shapeList)
        {
            ActionEventArgs actionArgs = new ActionEventArgs(shapeList, EActionType.DeleteShape);
            m_ObjectAction(this, actionArgs);
            GetSelectionManager().SelectedEntityListClear();
            PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyArgs);
        }

        /// <summary>
        /// 在添加deleteAction后会调用，包括做撤销和重做过程中调用 
        /// </summary>
        /// <param name="shapeList"></param>
        public void ProcessActionDeleteRedo(List<LorderiaShape> shapeList)
        {
            // The shapes are announced as deleted and the property panel is emptied before the
            // selection list is cleared.
            ActionEventArgs e = new ActionEventArgs(shapeList, EActionType.DeleteShape);
            m_ObjectAction(this, e);
            PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
            objectSelected(this, propertyArgs);
            m_SelectionManager.SelectedEntityListClear();
        }
        #endregion		
    }
}
