/*
 * Handles mouse input on the drawing canvas: a left press, middle press or right press is routed
 * by the current edit mode, and mouse moves drive rubber-band drawing, selection editing, point
 * editing and cursor shape. The handlers share the fields m_ptMouseDown, m_ptMouseCurrent,
 * m_eEditMode and m_nMouseClickCounter, so a press sets the state that later moves read.
 * LockCurrectImage and UnlockCurrectImage switch the Enable flag of every entity in m_core and the
 * two drawing flags. _ZoomArea turns the rectangle between the press point and the current point
 * into a new zoom factor and canvas offset. Each mouse move ends by invalidating the canvas and
 * both rulers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dradefen.Barcodes;
using CGlobalDataManager;
using HM_BLL_Action;
using CalvaLio;
using System.Security.Permissions;
using Lorderia.Framework.Shapes;
using FileRead;
using OblaTia;


using System.Runtime.Serialization;

namespace DrataTix
{
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        /// <summary>
        /// Zooms so that the dragged rectangle fills the canvas. It first moves the rectangle's
        /// centre to the canvas centre, then scales by whichever side ratio fits, then corrects the
        /// offset so the point under the canvas centre stays there. Example: on an 800x600 canvas,
        /// dragging from (100,100) to (300,200) gives centre (200,150), offset (200,150) and a
        /// rectangle ratio of 2.0 against the canvas ratio of 1.33, so the width ratio 800/200 = 4
        /// is used.
        /// </summary>
        private void _ZoomArea()
        {
            // Once the large ruler step is 0.1 or less, the method returns at once, leaving offset
            // and zoom unchanged, and UnlockCurrectImage is not called.
            if (m_fRulerStepBig <= 0.1)
            {
                return;
            }

            // Centre of the dragged rectangle in canvas pixels, the midpoint of the press point
            // and the current point.
            PointF_t Center = new PointF_t();
            Center.x = Convert.ToSingle(m_ptMouseDown.x + m_ptMouseCurrent.x) / 2;
            Center.y = Convert.ToSingle(m_ptMouseDown.y + m_ptMouseCurrent.y) / 2;
            //Update Canvas Center
            PointF_t currentsCenter = new PointF_t();
            currentsCenter.x = Convert.ToSingle(pictureBox_Canvas.Width) / 2;
            currentsCenter.y = Convert.ToSingle(pictureBox_Canvas.Height) / 2;
            // The offset is the shift that brings the rectangle centre onto the canvas centre;
            // SaveCanvasCenter is called before the zoom so that the pixel-to-value conversions
            // below use the shifted view.
            m_szCenterOffSet.cx = currentsCenter.x - Center.x;
            m_szCenterOffSet.cy = currentsCenter.y - Center.y;
            SaveCanvasCenter(true);

            // Width-to-height ratios of the canvas and of the dragged rectangle pick the limiting
            // side: when the canvas is relatively wider than the rectangle, height decides the
            // factor, otherwise width does, so the whole rectangle stays visible.
            float fCanvasHWDividual = Convert.ToSingle(pictureBox_Canvas.Width) / Convert.ToSingle(pictureBox_Canvas.Height);
            float fWindowHWDividual = Convert.ToSingle(Math.Abs(m_ptMouseDown.x - m_ptMouseCurrent.x)) / Convert.ToSingle(Math.Abs(m_ptMouseDown.y - m_ptMouseCurrent.y));
            double ZoomFactor = 1;
            if (fCanvasHWDividual > fWindowHWDividual)
            {
                // Example: a 100x100 drag on an 800x600 canvas has ratio 1.0, below 1.33, so the
                // factor is 600/100 = 6.
                ZoomFactor = Convert.ToSingle(pictureBox_Canvas.Height) / Convert.ToSingle(Math.Abs(m_ptMouseDown.y - m_ptMouseCurrent.y));
            }
            else
            {
                ZoomFactor = Convert.ToSingle(pictureBox_Canvas.Width) / Convert.ToSingle(Math.Abs(m_ptMouseDown.x - m_ptMouseCurrent.x));
            }
            float replaceX = 0;
            float replaceY = 0;
            // Value coordinates at the canvas centre are read before the zoom changes, so they can
            // be mapped back to pixels afterwards.
            double ScreenCenterRpX = GetValueFromPixelX(currentsCenter.x);
            double ScreenCenterRpY = GetValueFromPixelY(currentsCenter.y);
            double centerPointRpX = ScreenCenterRpX;
            double centerPointRpY = ScreenCenterRpY;
            float replaceCenterPointX = 0;
            float replaceCenterPointY = 0;
            // The new factor is relative: the stored zoom is multiplied by it, so a factor of 4 at
            // zoom 2 gives zoom 8.
            double fZoomFactor = m_fZoomFactor;
            fZoomFactor *= ZoomFactor;
            SetZoomFactor(fZoomFactor);
            // After SetZoomFactor the same value point maps to a different pixel; the difference
            // to the canvas centre is added to the offset so the zoomed area stays centred.
            replaceCenterPointX = GetPixelFromValueX(centerPointRpX);
            replaceCenterPointY = GetPixelFromValueY(centerPointRpY);
            replaceX = currentsCenter.x - replaceCenterPointX;
            replaceY = currentsCenter.y - replaceCenterPointY;
            m_szCenterOffSet.cx += replaceX;
            m_szCenterOffSet.cy += replaceY;
            // The corrected offset is saved and the normal drawing state is restored once the zoom
            // is done.
            SaveCanvasCenter(true);
            UnlockCurrectImage();
        }

        /// <summary>
        /// Sets the flag that makes LockCurrectImage and UnlockCurrectImage touch only
        /// m_bVisionSelectionBox instead of the entities and drawing flags.
        /// </summary>
        public void SetVisionMode(Boolean bVisionMode)
        {
            m_bVisionMode = bVisionMode;
        }


        /// <summary>
        /// Prepares drawing for an interactive operation. Outside vision mode, with bDrawDataFlag
        /// true every entity in m_core is disabled and then only the selected ones are enabled
        /// again, and both background and shape drawing are switched on; with it false every entity
        /// is enabled, background drawing is on and shape drawing is off. In vision mode only the
        /// selection box flag is cleared.
        /// </summary>
        public void LockCurrectImage(Boolean bDrawDataFlag)
        {
            if (!m_bVisionMode)
            {
                if (bDrawDataFlag)
                {
                    List<LorderiaShape> shapelist = new List<LorderiaShape>();
                    m_core.GetAllEntities(ref shapelist);
                    // All entities are disabled first so that the following loop leaves exactly
                    // the selected ones enabled; reversing the two loops would disable the
                    // selection too.
                    for (int i = 0; i < shapelist.Count; i++)
                    {
                        shapelist[i].Enable = false;
                    }
                    // The selected list is fetched again on each step and indexed up to
                    // GetSelectedEntityCount, so the count and list are expected to describe the
                    // same selection.
                    for (int i = 0; i < m_SelectionManager.GetSelectedEntityCount(); i++)
                    {
                        m_SelectionManager.GetSelectedEntityList()[i].Enable = true;
                    }
                    m_bDiaplay_BackGroud = true;
                    m_bDrawShapeData = true;
                }
                else
                {
                    List<LorderiaShape> shapelist = new List<LorderiaShape>();
                    m_core.GetAllEntities(ref shapelist);
                    for (int i = 0; i < shapelist.Count; i++)
                    {
                        shapelist[i].Enable = true;
                    }
                    m_bDiaplay_BackGroud = true;
                    m_bDrawShapeData = false;
                }
            }
            else
            {
                m_bVisionSelectionBox = false;
            }
        }

        /// <summary>
        /// Restores the normal drawing state after an operation: outside vision mode, Insert mode
        /// keeps only the selected entities enabled and every other mode enables all of them, then
        /// background drawing is switched off and shape drawing on; in vision mode only the
        /// selection box flag is set. _ZoomArea, the Zoom branch of the right click and the
        /// point-edit paths call it.
        /// </summary>
        public void UnlockCurrectImage()
        {
            if (!m_bVisionMode)
            {
                // In Insert mode the disable-all-then-enable-selected order is repeated from
                // LockCurrectImage, so only the selection stays enabled while a new shape is being
                // placed.
                if (EEditMode.Insert == m_eEditMode)
                {
                    List<LorderiaShape> shapelist = new List<LorderiaShape>();
                    m_core.GetAllEntities(ref shapelist);
                    for (int i = 0; i < shapelist.Count; i++)
                    {
                        shapelist[i].Enable = false;
                    }
                    for (int i = 0; i < m_SelectionManager.GetSelectedEntityCount(); i++)
                    {
                        m_SelectionManager.GetSelectedEntityList()[i].Enable = true;
                    }
                }
                else
                {
                    List<LorderiaShape> shapelist = new List<LorderiaShape>();
                    m_core.GetAllEntities(ref shapelist);
                    for (int i = 0; i < shapelist.Count; i++)
                    {
                        shapelist[i].Enable = true;
                    }
                }

                m_bDiaplay_BackGroud = false;
                m_bDrawShapeData = true;
            }
            else
            {
                m_bVisionSelectionBox = true;
            } 
        }


        /// <summary>
        /// Handles a mouse press on the canvas. Left presses are routed by m_eEditMode into shape
        /// insertion, selection, starting a move, resize or rotate, copy and paste finishing, or
        /// point editing; afterwards the click counter is raised unless a branch returned early.
        /// Middle presses mark the button as held and may enter ZoomWindow mode, and right presses
        /// finish insertion, clear the selection or show the context menu.
        /// </summary>
        void _OnCanvas_MouseDown(ref object sender, ref MouseEventArgs e)
        {
            stopwatch2.Stop();
            TimeSpan ts2 = stopwatch2.Elapsed;

           // Press point and current point start out equal, so a later move measures its drag from
           // this spot.
           m_ptMouseDown.x = e.X;
		   m_ptMouseDown.y = e.Y;
           m_ptMouseCurrent.x = e.X;
           m_ptMouseCurrent.y = e.Y;            
            this.Focus();//获取输入焦点
           

            if (MouseButtons.Left == e.Button)			// left mouse down
            {
                // While the global map flag is set, a left press only stores the value coordinates
                // of the cursor in the first map slot; the mouse-down flag, the edit modes and the
                // click counter are left untouched.
                if ( GlobalManager.HM_GlobalData.bMap)
                {
                    PointF pt = new PointF();
                    pt.X = (float)GetValueFromPixelX(m_ptMouseCurrent.x);
                    pt.Y = (float)GetValueFromPixelY(m_ptMouseCurrent.y);
                    GlobalManager.HM_GlobalData.MapPoos_2D[0] = new PointF(pt.X,pt.Y);
                }
                else
                { 
                     // Marks the left button as down, which stops the Default-mode cursor updates
                     // in _OnCanvas_MouseMove.
                     m_bIsMouseDown = true;

                     if (EEditMode.JumpTeach == m_eEditMode)//跳转编辑模式
                     {
                         setJump();
                     }

                     //////////////////////////////////////////////////////////
                     else if (EEditMode.Insert == m_eEditMode)
                     {
                         // A counter of zero means this press starts a new shape: the start
                         // position is stored in value coordinates and an entity of the current
                         // insert type is created.
                         if (0 == m_nMouseClickCounter)
                         {
                             curPointPosition.x = (float)GetValueFromPixelX(e.X);
                             curPointPosition.y = (float)GetValueFromPixelY(e.Y);
                             m_curEntity = CreateHMObject(m_eLEType);//根据枚举得类型的不同创建对象
						
                            // When no entity can be created for the type, the context menu is
                            // removed and the method returns before the counter is raised, so the
                            // next press tries again from zero.
                            if (null == m_curEntity)
                            {
                                 this.pictureBox_Canvas.ContextMenuStrip = null;
                                 return;
                             }
                            if (m_curEntity.ShapeType == LorderiaShapeType.TalsaRa_Rectangle2D)//矩形
                            {
                                 ((HM_Rectangle2D)m_curEntity).setCtrlPressDown(bCtrlPressDown);
                            }
                            else if (m_curEntity.ShapeType == LorderiaShapeType.TalsaRa_RegularPolyGon2D) //多边形
                            {
                                // For a regular polygon the mouse-down flag is cleared again right
                                // after being set.
                                m_bIsMouseDown = false;
                            }
                         }

                         if (null == m_curEntity)
                         {
                             this.pictureBox_Canvas.ContextMenuStrip = null;
                         }
						else if (m_curEntity.OnLButtonDown(m_nMouseClickCounter, GetPointExFromCursor(m_ptMouseCurrent)))
						{
							SetTool_InsertFinished(true);
							Judge_ContextMenu_Mode();//判断右键菜单栏显示什么
                            pictureBox_Canvas.ContextMenuStrip = this.contextMenuStrip_Operate;//给画布赋值右键菜单栏
						}
						else
                        {
                            // From the third press on, an ellipse whose final-draw flag is still
                            // false is cancelled through _processEscp and the control is redrawn.
                            if (m_nMouseClickCounter > 1)
                            {
                                if (m_curEntity.GetPropertyType() == "Ellipse")
                                {
                                    if (!((HM_Ellipse2D)m_curEntity).DrawFinalFlag)
                                    {
                                        _processEscp();
                                        this.Refresh();
                                    }
                                }
                            }
						}
					}

                    else
                    {
                        // Default mode is selection. With nothing selected, a press on an entity
                        // selects it; a press on empty space clears the selection unless Ctrl is
                        // held.
                        if (EEditMode.Default == m_eEditMode)
                        {
                            //激活选择元素功能
                            int iSelectedEntityCount = m_SelectionManager.GetSelectedEntityCount();
                            if (iSelectedEntityCount <= 0)
                            {
                                LorderiaShape oHM_LorderiaShapes = m_core.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));
                                if (null != oHM_LorderiaShapes)//存在对象，把存在的对象放在容器中
                                {
                                    // The hit entity is added to the selection, and two
                                    // notifications follow: objectSelected with a one-item list
                                    // and then m_ObjectAction with SelectShape.
                                    m_SelectionManager.AddSelectedEntity(ref oHM_LorderiaShapes);
                                    List<LorderiaShape> Hm_LorderiaShapeList = new List<LorderiaShape>();
                                    Hm_LorderiaShapeList.Add(oHM_LorderiaShapes);
                                    PropertyEventArgs propertyArgs = new PropertyEventArgs(Hm_LorderiaShapeList, true, true);
                                    objectSelected(this, propertyArgs);

                                    List<LorderiaShape> tempList = new List<LorderiaShape>();
                                    tempList.Add(oHM_LorderiaShapes);
                                    ActionEventArgs pActionEventArgs = new ActionEventArgs(tempList, EActionType.SelectShape);                                    
                                    m_ObjectAction(this, pActionEventArgs);
                                }
                                else
                                {
                                    // With Ctrl held the existing selection is kept, so a click on
                                    // empty space does not lose a multi-selection; otherwise
                                    // DeSelectShape is raised before the property notification
                                    // with a null list.
                                    if (!bCtrlPressDown)//ctrl键是否按下 按下不清除上个数据组
                                    {
                                        m_SelectionManager.SelectedEntityListClear();
                                        ActionEventArgs pActionEventArgs = new ActionEventArgs(null, EActionType.DeSelectShape);
                                        m_ObjectAction(this, pActionEventArgs);
                                        PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
                                        objectSelected(this, propertyArgs);
                                    }
                                }
                            }
                            else if (iSelectedEntityCount > 0)
                            {
                                // With a selection present, hit tests run in a fixed order: first
                                // the proximity points, then the control handles, then the
                                // entities themselves, and the first hit decides the operation.
                                int nProximity = m_SelectionManager.HitProximityPoint(GetPointExFromCursor(m_ptMouseCurrent));
                                if (nProximity >= 0)
                                {
                                    // If the first selected entity is an image, a proximity hit
                                    // starts a whole move with no point index; for any other shape
                                    // it starts a single-point edit with the index returned by
                                    // HitProximityPoint.
                                    if (m_SelectionManager.GetSelectedEntityList()[0].entityType == LorderiaShapeType.Image)
                                    {
                                        // Both branches switch to Zoom mode, because
                                        // _OnCanvas_MouseMove forwards drags to Edit_Proc only in
                                        // Move or Zoom mode.
                                        m_eEditMode = EEditMode.Zoom;

                                        m_SelectionManager.Edit_Start(EditPointNo.HMNE_MOVE, GetPointExFromCursor(m_ptMouseCurrent), -1);
                                    }
                                    else
                                    {
                                        m_eEditMode = EEditMode.Zoom;

                                        m_SelectionManager.Edit_Start(EditPointNo.HMNE_PIX, GetPointExFromCursor(m_ptMouseCurrent), nProximity);
                                    }
                                }
                                else// 缩放和移动
                                {
                                    // A hit on the move handle, the rotate handle or any positive
                                    // handle number starts an edit with that handle, so move,
                                    // rotate and resize all continue through the Zoom-mode branch
                                    // of the mouse move.
                                    int nHandle = m_SelectionManager.HitControlPoint(GetPointExFromCursor(m_ptMouseCurrent));//指针有没有在缩放上
                                    if (nHandle == EditPointNo.HMNE_MOVE || nHandle == EditPointNo.HMNE_RO)
                                    {
                                        m_eEditMode = EEditMode.Zoom;

                                        m_SelectionManager.Edit_Start(nHandle, GetPointExFromCursor(m_ptMouseCurrent), -1);
                                    }
                                    else if (nHandle > 0)
                                    {
                                        m_eEditMode = EEditMode.Zoom;

                                        m_SelectionManager.Edit_Start(nHandle, GetPointExFromCursor(m_ptMouseCurrent), -1);
                                    }
                                    else//在已有的上面点击不在缩放移动图形上
                                    {
                                        // Two hit tests are compared: one over all entities and
                                        // one over the selection only. When they differ and the
                                        // global hit is not empty, the press landed on a different
                                        // shape, which replaces the selection or joins it when
                                        // Ctrl is held.
                                        LorderiaShape shape2 = m_core.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));//在全局上能否找到
                                        LorderiaShape oHM_LorderiaShapes = m_SelectionManager.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));//在被选中的图形上能否找到
                                        if ((shape2 != oHM_LorderiaShapes)&&(null != shape2))//指针没有在主容器上的原型在主容器上找到,如果是在回运动就会多选
                                        {
                                            if (!bCtrlPressDown)
                                            {
                                                m_SelectionManager.SelectedEntityListClear();
                                            }
                                            m_SelectionManager.AddSelectedEntity(ref shape2);
                                            //将该形状添加到属性网格中
                                            PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                                            objectSelected(this, propertyArgs);
                                            ActionEventArgs pActionEventArgs = new ActionEventArgs(m_SelectionManager.GetSelectedEntityList(), EActionType.SelectShape);
                                            m_ObjectAction(this, pActionEventArgs);
                                            // This return skips raising the click counter and the
                                            // context menu update at the end of the Default
                                            // branch.
                                            return;
                                        }

                                        // A press on an entity that is already selected keeps the
                                        // selection as it is.
                                        if (null != oHM_LorderiaShapes)//为真再次点击之前的对象什么都不用做
                                        {
                                        }
                                        else//点击的点没有与主容器上的相交，如果按住了CTRL键也没有选中
                                        {
                                            // Here the press hit nothing inside the selection; the
                                            // global hit test decides whether a shape is added,
                                            // with Ctrl keeping the old selection, or whether the
                                            // selection is cleared.
                                            LorderiaShape oHM_LorderiaShapes2 = m_core.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));
                                            if (null != oHM_LorderiaShapes2)//存在对象
                                            {
                                                if (!bCtrlPressDown)
                                                {
                                                    m_SelectionManager.SelectedEntityListClear();
                                                }

                                                m_SelectionManager.AddSelectedEntity(ref oHM_LorderiaShapes2);//把选中的图形放到最终选中的容器中

                                                //将该形状添加到属性网格中
                                                PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);

                                                objectSelected(this, propertyArgs);

                                                ActionEventArgs pActionEventArgs = new ActionEventArgs(m_SelectionManager.GetSelectedEntityList(), EActionType.SelectShape);
                                                m_ObjectAction(this, pActionEventArgs);
                                            }
                                            else
                                            {
                                                if (!bCtrlPressDown)
                                                {
                                                    m_SelectionManager.SelectedEntityListClear();

                                                    ActionEventArgs pActionEventArgs = new ActionEventArgs(null, EActionType.DeSelectShape);
                                                    m_ObjectAction(this, pActionEventArgs);
                                                    PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
                                                    objectSelected(this, propertyArgs);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                int nHandle = m_SelectionManager.HitControlPoint(GetPointExFromCursor(m_ptMouseCurrent));//指针有没有在缩放上
                                if (nHandle > 0)
                                {
                                    m_eEditMode = EEditMode.Zoom;

                                    m_SelectionManager.Edit_Start(nHandle, GetPointExFromCursor(m_ptMouseCurrent), -1);
                                }
                                else//在已有的上面点击不在缩放移动图形上
                                {
                                    //点击的点不是主容内的，判断点击的点是否是容器中最后一个放上去的
                                    LorderiaShape oHM_LorderiaShapes = m_SelectionManager.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));//在被选中的图形上能否找到
                                    if (null != oHM_LorderiaShapes)//如果在内容器上找到了
                                    {
                                        if (oHM_LorderiaShapes.Enable)
                                        {

                                        }
                                        m_eEditMode = EEditMode.Zoom;

                                        m_SelectionManager.Edit_Start(EditPointNo.HMNE_MOVE, GetPointExFromCursor(m_ptMouseCurrent), -1);
                                    }
                                    else//指针没有在内容器上的原型，寿在主容器上能否找到
                                    {
                                        LorderiaShape shape2 = m_core.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));

                                        if (null != shape2)//点击的点与之前有找到的容器中最后一个相交
                                        {
                                            m_SelectionManager.AddSelectedEntity(ref shape2);

                                            //将该形状添加到属性网格中
                                            List<LorderiaShape> Hm_LorderiaShapeList = new List<LorderiaShape>();
                                            Hm_LorderiaShapeList.Add(shape2);
                                            PropertyEventArgs propertyArgs = new PropertyEventArgs(Hm_LorderiaShapeList, true, true);
                                            objectSelected(this, propertyArgs);

                                            List<LorderiaShape> tempList = new List<LorderiaShape>();
                                            tempList.Add(shape2);
                                            ActionEventArgs pActionEventArgs = new ActionEventArgs(tempList, EActionType.SelectShape);
                                            m_ObjectAction(this, pActionEventArgs);
                                        }
                                        else
                                        {
                                            if (!bCtrlPressDown)//ctrl键是否按下 按下不清除上个数据组
                                            {
                                                m_SelectionManager.SelectedEntityListClear();

                                                ActionEventArgs pActionEventArgs = new ActionEventArgs(null, EActionType.DeSelectShape);
                                                m_ObjectAction(this, pActionEventArgs);
                                                PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
                                                objectSelected(this, propertyArgs);
                                            }
                                        }
                                    }
                                }
                            }
                            // Outside Cut mode the context menu follows the selection: none when
                            // nothing is selected, otherwise the operate menu after
                            // Judge_ContextMenu_Mode sets which items it shows.
                            if (!(m_operate_mode == Operater_Mode.Cut))
                            {
                                if (m_SelectionManager.GetSelectedEntityCount() <= 0)
                                {
                                    this.pictureBox_Canvas.ContextMenuStrip = null;
                                }
                                else
                                {
                                    Judge_ContextMenu_Mode();
                                    pictureBox_Canvas.ContextMenuStrip = contextMenuStrip_Operate;
                                }
                            }
                            else
                            {
                            }
                        }

                        else if (EEditMode.ZoomArea == m_eEditMode)
                        {
                        }
                        else if (EEditMode.Move == m_eEditMode)//移动状态
                        {
                            // In Move mode a press with a selection starts a move with no point
                            // index; with no selection nothing starts.
                            if (m_SelectionManager.GetSelectedEntityCount() <= 0)
                            {
                            }
                            else
                            {
                                m_SelectionManager.Edit_Start(EditPointNo.HMNE_MOVE, GetPointExFromCursor(m_ptMouseCurrent), -1);
                            }
                        }
                        else if (EEditMode.Zoom == m_eEditMode)
                        {
                            if (m_SelectionManager.GetSelectedEntityCount() <= 0)
                            {
                            }
                            else
                            {
                                // In Zoom mode a press starts an edit only on a positive handle
                                // number, and the handle is written to the console.
                                int hitnum = m_SelectionManager.HitControlPoint(GetPointExFromCursor(m_ptMouseCurrent));
                                if (hitnum > 0)
                                {
                                    System.Console.WriteLine("HIT:" + hitnum.ToString());
                                    m_SelectionManager.Edit_Start(hitnum, GetPointExFromCursor(m_ptMouseCurrent), -1);
                                }
                            }
                        }
                        else if (EEditMode.Rotate == m_eEditMode)
                        {
                            if (m_SelectionManager.GetSelectedEntityCount() <= 0)
                            {
                            }
                            else
                            {
                                // Rotate mode uses the same handle test as Zoom mode, and its
                                // drags are not forwarded by _OnCanvas_MouseMove, which has no
                                // Rotate branch.
                                int hitnum = m_SelectionManager.HitControlPoint(GetPointExFromCursor(m_ptMouseCurrent));
                                if (hitnum > 0)
                                {
                                    System.Console.WriteLine("HIT:" + hitnum.ToString());
                                    m_SelectionManager.Edit_Start(hitnum, GetPointExFromCursor(m_ptMouseCurrent), -1);
                                }
                            }
                        }
                        else if (EEditMode.Copy == m_eEditMode)
                        {
                            // A press in Copy mode with a zero counter leaves copying: the mode
                            // returns to Default and the selection is cleared.
                            if (0 == m_nMouseClickCounter)
                            {                               
                                m_eEditMode = EEditMode.Default;
                                m_SelectionManager.SelectedEntityListClear();
                            }
                        }
                        else if (EEditMode.Paste == m_eEditMode)
                        {                             
                            // A press in Paste mode places the pasted shapes at the cursor and
                            // returns to Default mode; the counter is set to zero and the early
                            // return keeps it there for the next operation.
                            m_nMouseClickCounter = 0;
                            m_eEditMode = EEditMode.Default;
                            m_SelectionManager.DoExtent_EndForPaste(GetPointExFromCursor(m_ptMouseCurrent));
                            // The offsets from the selection manager go to SetTool_PasteFinished,
                            // and the redo and undo availability is then sent to listeners so
                            // their buttons can be updated.
                            SetTool_PasteFinished(m_SelectionManager.GetDeltaX(), m_SelectionManager.GetDeltaY());
                  
                            Boolean bAbleToRedo;
                            Boolean bAbleToUndo;
                            bAbleToRedo = m_ActionManager.IsAbleToRedo();
                            bAbleToUndo = m_ActionManager.IsAbleToUndo();
                            RedoUndoDisplayStateEventArgs redoundoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                            m_ChangeRedoUndoDisplayState(this, redoundoArgs);
                            PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                            objectSelected(this, propertyArgs);
                            // The SelectShape notification is sent only when fewer than 10000
                            // shapes are selected; with more, only the property notification goes
                            // out.
                            if (m_SelectionManager.GetSelectedEntityList().Count < 10000)
                            {
                                ActionEventArgs pActionEventArgs = new ActionEventArgs(m_SelectionManager.GetSelectedEntityList(), EActionType.SelectShape);
                                m_ObjectAction(this, pActionEventArgs);
                            }
                            return;
                        }
                        else if (EEditMode.PointEdit == m_eEditMode)
                        {
                            // Point editing compares in value coordinates, so the press location
                            // is converted before the control-point and control-line tests.
                            PointF ptStarOfLocalCoord = new PointF();
                            ptStarOfLocalCoord.X = (float)GetValueFromPixelX(e.Location.X);
                            ptStarOfLocalCoord.Y = (float)GetValueFromPixelY(e.Location.Y);

                            // On a control point, all current entities are stored as the old state
                            // of a new edit action before editing starts, so the state before the
                            // edit is kept by the action; PointEditStart follows that snapshot.
                            if (m_core.MouseOnControlPoint(ptStarOfLocalCoord))//鼠标落上
                            {
                                List<LorderiaShape> oldShapes = new List<LorderiaShape>();
                                m_core.GetAllEntities(ref oldShapes);

                                newAction_PointEdit = new Action_EditEx();
                                newAction_PointEdit.SetView(this);
                                newAction_PointEdit.SetOldState(oldShapes);

                                pointEditMode = PointEditMode.Satrt;
                                m_core.PointEditStart();
                                UnlockCurrectImage();
                            }

                            // The control-line test runs even after a control-point hit; when both
                            // hit, the second snapshot replaces the action created above.
                            AlviRia.Shapes.LorderiaLineNode lineNode = m_core.MouseOnControlLine(ptStarOfLocalCoord);

                            if (null != lineNode)
                            {
                                SetLineNode(ref lineNode);

                                List<LorderiaShape> oldShapes = new List<LorderiaShape>();
                                m_core.GetAllEntities(ref oldShapes);


                                newAction_PointEdit = new Action_EditEx();
                                newAction_PointEdit.SetView(this);
                                newAction_PointEdit.SetOldState(oldShapes);
                                pointEditMode = PointEditMode.Satrt;
                                m_core.PointEditStart();
                                // Unlike the control-point path, the line path does not call
                                // UnlockCurrectImage but sets background and shape drawing on
                                // directly.
                                m_bDiaplay_BackGroud = true;
                                m_bDrawShapeData = true;
                            
                            }
                        }
                    }
                    // The counter counts left presses in the current operation and is passed to
                    // the entity's insert callbacks; the early returns above skip it.
                    m_nMouseClickCounter++;
                    // When m_bSetTemplate is set, ag is called after each counted left press.
                    if (m_bSetTemplate)
                    {
                        ag(false, 0);
                    }
                }
            }
            else if (MouseButtons.Middle == e.Button)
            {
                // The held middle button makes _OnCanvas_MouseMove recalculate the canvas centre
                // on every move; only Default mode is switched to ZoomWindow, other modes keep
                // their state.
                m_bIsMButtonDown = true;

                if (EEditMode.Default == m_eEditMode)
                {
                    m_eEditMode = EEditMode.ZoomWindow;
                }
            }
            else if (MouseButtons.Right == e.Button)
            {
                // A right press in Insert mode with no entity leaves insertion and reports it
                // unfinished; with an entity, OnRButtonDown decides whether the shape is complete.
                if (EEditMode.Insert == m_eEditMode)
                {
                    if (null == m_curEntity)
                    {
                        m_eEditMode = EEditMode.Default;
                        SetTool_InsertFinished(false);
                    }
                    else
                    {
						if ( m_curEntity.OnRButtonDown( m_nMouseClickCounter, GetPointExFromCursor( m_ptMouseCurrent ) ) )
						{
                            // A completed text shape returns right after finishing insertion,
                            // skipping the context menu mode and the Right_Click operate mode set
                            // for other shapes.
                            if (m_curEntity.ShapeType == LorderiaShapeType.Text || m_curEntity.ShapeType == LorderiaShapeType.Text)
                            {
                                SetTool_InsertFinished(true);
                                return;
                            }
                            SetTool_InsertFinished(true);
                            Judge_ContextMenu_Mode();
                            m_operate_mode = Operater_Mode.Right_Click;
						}
						else
						{
							SetTool_InsertFinished( false );
						}
                    }
                }
                else if (EEditMode.Zoom == m_eEditMode)
                {
                    // A right press in Zoom mode clears the selection and restores normal drawing,
                    // but m_eEditMode stays Zoom.
                    m_SelectionManager.SelectedEntityListClear();
                    UnlockCurrectImage();
                }
                else//右键菜单启动
                {
                    // In every other mode the operate context menu is attached first and
                    // Judge_ContextMenu_Mode then sets its contents.
                    this.pictureBox_Canvas.ContextMenuStrip = this.contextMenuStrip_Operate;//右键菜单
                    Judge_ContextMenu_Mode();
                }               
            }
        }
	    
	   //画布：橡皮筋效果显示数据
        void _OnCanvas_MouseMove(ref object sender, ref MouseEventArgs e)
        {
            // m_ptMouseCurrent is updated first because every branch below and _ZoomArea read it
            // as the cursor position.
            long s = DateTime.Now.Ticks;
            m_ptMouseCurrent.x = e.X;
            m_ptMouseCurrent.y = e.Y;

            // While the middle button is held, every move recalculates the canvas centre, which
            // pans the view.
            if (m_bIsMButtonDown)
            {
                //Update Canvas Center
				this.ReCalcCanvasCenterPoint();
            }

            if (EEditMode.Insert == m_eEditMode)
            {
                if (m_curEntity != null)
                {
                    // The Ctrl state reaches the entity on every move, so pressing or releasing
                    // Ctrl during a drag takes effect at once; the shape type is found by its
                    // property type string.
                    if (m_curEntity.GetPropertyType() == "Rectangle")
                    {
                        ((HM_Rectangle2D)m_curEntity).setCtrlPressDown(bCtrlPressDown);
                    }
                    if (m_curEntity.GetPropertyType() == "Line")
                    {
                        ((HM_Line2D)m_curEntity).setCtrlPressDown(bCtrlPressDown);
                    }
                    if (m_curEntity.GetPropertyType() == "RegularPolygon")
                    {
                        ((HM_RegularPolygon)m_curEntity).setCtrlPressDown(bCtrlPressDown);
                    }
                    // The entity receives the current click counter, so it knows which step of its
                    // construction the move belongs to.
                    m_curEntity.OnMouseMove(m_nMouseClickCounter, GetPointExFromCursor(m_ptMouseCurrent));
                }
            }
            else if (EEditMode.Move == m_eEditMode)
            {
                // Move and Zoom modes both pass the cursor to Edit_Proc, which continues whatever
                // edit Edit_Start began on the press.
                m_SelectionManager.Edit_Proc(GetPointExFromCursor(m_ptMouseCurrent));
            }
            else if (EEditMode.Zoom == m_eEditMode)
            {
                m_SelectionManager.Edit_Proc(GetPointExFromCursor(m_ptMouseCurrent));
            }
            else if (EEditMode.Default == m_eEditMode)
            {
                // In Default mode the cursor position is always reported through m_DisPlayPos, but
                // the cursor shape changes only while the left button is not marked as down.
                int iSelectedEntityCount = m_SelectionManager.GetSelectedEntityCount();
                PositionEventArgs positionArgs = new PositionEventArgs(GetPointFromCursor(m_ptMouseCurrent));
                m_DisPlayPos(this, positionArgs);
                if (!m_bIsMouseDown)
                {
                    // With no selection, a proximity point gives a cross cursor, an entity under
                    // the pointer a hand, and anything else the default arrow.
                    if (iSelectedEntityCount <= 0)
                    {
                        int n = m_SelectionManager.HitProximityPoint(GetPointExFromCursor(m_ptMouseCurrent));
                        if (n >= 0)
                        {
                            Cursor = Cursors.Cross;
                        }
                        else
                        {
                            LorderiaShape oHMEntities = m_core.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));
                            if (null != oHMEntities)
                            {
                                Cursor = Cursors.Hand;
                            }
                            else
                            {
                                Cursor = Cursors.Default;
                            }
                        }
                    }
                    else if (1 == iSelectedEntityCount)
                    {
                        int n = m_SelectionManager.HitProximityPoint(GetPointExFromCursor(m_ptMouseCurrent));
                        if (n >= 0)
                        {
                            Cursor = Cursors.Cross;
                        }
                        else
                        {
                            int nHandle = m_SelectionManager.HitControlPoint(GetPointExFromCursor(m_ptMouseCurrent));
                            switch (nHandle)
                            {
                                case EditPointNo.HMNE_NW:
                                    {
                                        Cursor = Cursors.SizeNWSE;
                                        break;
                                    }
                                case EditPointNo.HMNE_N:
                                    {
                                        Cursor = Cursors.SizeNS;
                                        break;
                                    }
                                case EditPointNo.HMNE_NE:
                                    {
                                        Cursor = Cursors.SizeNESW;
                                        break;
                                    }
                                case EditPointNo.HMNE_E:
                                    {
                                        Cursor = Cursors.SizeWE;
                                        break;
                                    }
                                case EditPointNo.HMNE_MOVE:
                                    {
                                        Cursor = Cursors.SizeAll;
                                        break;
                                    }

                                case EditPointNo.HMNE_ROTATE:
                                    {
                                        Cursor = Cursors.SizeWE;
                                        break;
                                    }
                                case EditPointNo.HMNE_SE:
                                    {
                                        Cursor = Cursors.SizeNESW;
                                        break;
                                    }
                                case EditPointNo.HMNE_S:
                                    {
                                        Cursor = Cursors.SizeNS;
                                        break;
                                    }
                                case EditPointNo.HMNE_SW:
                                    {
                                        Cursor = Cursors.SizeNWSE;
                                        break;
                                    }
                                case EditPointNo.HMNE_PIX:
                                    {
                                        Cursor = Cursors.Cross;
                                        break;
                                    }
                                // For the rotate handle with one selected entity, only
                                // isDrawRotateCursor is set and the Cursor property keeps its last
                                // value.
                                case EditPointNo.HMNE_RO:
                                    {
                                        isDrawRotateCursor = true;
                                        break;
                                    }
                                default:
                                    {
                                        // No handle was hit: the hand cursor marks any entity
                                        // under the pointer, otherwise the default arrow is shown.
                                        LorderiaShape oHMEntities = m_core.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));
                                        if (null != oHMEntities)
                                        {
                                            Cursor = Cursors.Hand;
                                        }
                                        else
                                        {
                                            Cursor = Cursors.Default;
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    else//鼠标指针的样式
                    {

                        // With several selected entities the handles are tested first, and the
                        // rotate handle shows a hand cursor instead of setting isDrawRotateCursor.
                        int nHandle = m_SelectionManager.HitControlPoint(GetPointExFromCursor(m_ptMouseCurrent));
                        switch (nHandle)
                        {
                            case EditPointNo.HMNE_NW:
                                {
                                    Cursor = Cursors.SizeNWSE;
                                    break;
                                }
                            case EditPointNo.HMNE_N:
                                {
                                    Cursor = Cursors.SizeNS;
                                    break;
                                }
                            case EditPointNo.HMNE_NE:
                                {
                                    Cursor = Cursors.SizeNESW;
                                    break;
                                }
                            case EditPointNo.HMNE_E:
                                {
                                    Cursor = Cursors.SizeWE;
                                    break;
                                }
                            case EditPointNo.HMNE_MOVE:
                                {
                                    Cursor = Cursors.SizeAll;
                                    break;
                                }
                            case EditPointNo.HMNE_ROTATE:
                                {
                                    Cursor = Cursors.SizeWE;
                                    break;
                                }
                            case EditPointNo.HMNE_SE:
                                {
                                    Cursor = Cursors.SizeNESW;
                                    break;
                                }
                            case EditPointNo.HMNE_S:
                                {
                                    Cursor = Cursors.SizeNS;
                                    break;
                                }
                            case EditPointNo.HMNE_SW:
                                {
                                    Cursor = Cursors.SizeNWSE;
                                    break;
                                }
                            case EditPointNo.HMNE_PIX:
                                {
                                    Cursor = Cursors.Cross;
                                    break;
                                }
                            case EditPointNo.HMNE_RO:
                                {
                                    Cursor = Cursors.Hand;
                                    break;
                                }
                            default:
                                {
                                    // Only when no handle is hit are proximity points and then
                                    // entities tested.
                                    int n = m_SelectionManager.HitProximityPoint(GetPointExFromCursor(m_ptMouseCurrent));
                                    if (n >= 0)
                                    {
                                        Cursor = Cursors.Cross;
                                    }
                                    else
                                    {
                                        LorderiaShape oHMEntities = m_core.IsCursorOnEntity(GetPointExFromCursor(m_ptMouseCurrent));
                                        if (null != oHMEntities)
                                        {
                                            Cursor = Cursors.Hand;
                                        }
                                        else
                                        {
                                            Cursor = Cursors.Default;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
            }         
            else if( EEditMode.Copy == m_eEditMode)
            {
	            // Copy and Paste drags are forwarded to Edit_Proc only while the click counter is
	            // exactly 1; any other counter leaves the pasted or copied shapes still.
	            if (1 == m_nMouseClickCounter)
	            {
		              m_SelectionManager.Edit_Proc(GetPointExFromCursor(m_ptMouseCurrent));
                      System.Console.WriteLine("Copy:Mouse move...");
	            }
            }
            else if(EEditMode.Paste == m_eEditMode)
            {
	            if (1 == m_nMouseClickCounter)
	            {
		                m_SelectionManager.Edit_Proc(GetPointExFromCursor(m_ptMouseCurrent));
                        System.Console.WriteLine("Paste:Mouse move...");
	            }
            }
            else if (EEditMode.PointEdit == m_eEditMode)
            {
                // Point editing converts the cursor to value coordinates and shows a cross while
                // it is over a control point.
                PointF ptStarOfLocalCoord = new PointF();
                ptStarOfLocalCoord.X = (float)GetValueFromPixelX(e.Location.X);
                ptStarOfLocalCoord.Y = (float)GetValueFromPixelY(e.Location.Y);
                
                if (m_core.MouseOnControlPoint(ptStarOfLocalCoord))
                {
                    Cursor = Cursors.Cross;
                }
                else
                {
                    Cursor = Cursors.Default;
                }

				// Once point editing has started, the pan is the whole offset from the press point
				// to the cursor, not the step since the last move. Example: a press at value
				// (10,5) and a cursor now at (13,9) pans by (3,4) on this move.
				if ( pointEditMode == PointEditMode.Satrt )
				{
					PointF star = new PointF( );
					star.X = ( float ) GetValueFromPixelX(m_ptMouseDown.x );
					star.Y = ( float ) GetValueFromPixelY(m_ptMouseDown.y );
					PointF end = ptStarOfLocalCoord;
					m_core.PointEditPan( end.X - star.X, end.Y - star.Y );
				}

                UnlockCurrectImage();
            }
  
            // All three pictures are invalidated on every move, whatever the mode, so the canvas
            // and both rulers repaint with the new cursor.
            pictureBox_Canvas.Invalidate();
            pictureBox_HorRuler.Invalidate();
            pictureBox_VerRuler.Invalidate();
            // Resets the invalidate counter and stores the cursor as the last position after the
            // repaints are queued.
            m_nInvalidateCounter = 0;
            BefMouseDownClick.X = m_ptMouseCurrent.x;
            BefMouseDownClick.Y = m_ptMouseCurrent.y;
        }
    }
}
