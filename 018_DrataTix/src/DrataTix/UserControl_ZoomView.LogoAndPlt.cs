/*
 * Builds calibration mark outlines as shape objects and appends them to a list the caller owns. It
 * also sets the mark direction of selected shapes, switches length units, imports a vector logo
 * from a DXF, PLT or AI file with a live preview, exports every entity to an HP-GL/2 PLT file, and
 * moves shapes by camera offsets. The logo import shares several fields across calls: logoPath,
 * logoDataList, readOverFlag, thread, LogoPreviewFlag and ImagePreviewFlag. ReadLogoFile shows the
 * dialog; each file the user selects starts LogoPreviewThread, which fills logoDataList and sets
 * readOverFlag. SetTool_Logo then uses that data, or reloads the file through a waiting form when
 * the preview has not finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using DevComponents.DotNetBar;
using System.Drawing.Imaging;
using DrataTix.FileDialog;
using DrataTix;
using HM_BLL_Action;
using WindowsFormsApplication1;
using GlobalManager;
using OblaTia.Interface;
using Dradefen.Barcodes;
using AForge.Imaging.Filters;

namespace DrataTix
{
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
		#region "产生标记线框"
        //形状 单个图形
        private void Style1_Mark(ref List<LorderiaShape> m_CarlibateShapeList, List<double> BoxArealist)
        {
            // Each size in the list gives one square centred on the origin, with its side equal to
            // that size. For a size of 10, the corners are at ±5, and the five vertices close the
            // outline by repeating the first corner. An empty list adds nothing.
            for (int i = 0; i < BoxArealist.Count; i++)
            {
                //内包框
                LorderiaShape item = new HM_Rectangle2D(this);
                ((HM_Rectangle2D)item).LocationX = -BoxArealist[i] / 2;
                ((HM_Rectangle2D)item).LocationY = -BoxArealist[i] / 2;
                ((HM_Rectangle2D)item).LocationZ = 0;
                ((HM_Rectangle2D)item).Width = BoxArealist[i];
                ((HM_Rectangle2D)item).Height = BoxArealist[i];
                // The vertex list holds the corners in order: bottom-left, bottom-right,
                // top-right, top-left, then bottom-left again, so the outline closes.
                LorderiaPoint[] pts = new LorderiaPoint[5];
                pts[0] = new LorderiaPoint((float)-BoxArealist[i] / 2, (float)-BoxArealist[i] / 2);
                pts[1] = new LorderiaPoint((float)BoxArealist[i] / 2, (float)-BoxArealist[i] / 2);
                pts[2] = new LorderiaPoint((float)BoxArealist[i] / 2, (float)BoxArealist[i] / 2);
                pts[3] = new LorderiaPoint((float)-BoxArealist[i] / 2, (float)BoxArealist[i] / 2);
                pts[4] = new LorderiaPoint((float)-BoxArealist[i] / 2, (float)-BoxArealist[i] / 2);
                for (int j = 0; j < 5; j++)
                {
                    ((HM_Rectangle2D)item).Vertices.Add(pts[j]);
                }
                // The shape is appended and never replaced, so calling this more than once for the
                // same size adds duplicate squares to the caller's list.
                m_CarlibateShapeList.Add(item);
            }
        }
        //2图形
        private void Style2_Mark(ref List<LorderiaShape> m_CarlibateShapeList, List<double> BoxArealist)
        {
            // For each size this adds the square, a horizontal and a vertical line through the
            // origin, and the X and Y labels drawn as hatched TrueType text.
            for (int i = 0; i < BoxArealist.Count; i++)
            {
                // Each pass adds the square, the crosshair and the labels for size i only.
                Style1_Mark(ref m_CarlibateShapeList, new List<double> { BoxArealist[i] });
                //十字准线
                LorderiaShape item_x = new HM_Line2D(this);
                ((HM_Line2D)item_x).StartX = -BoxArealist[i] / 2;
                ((HM_Line2D)item_x).StartY = 0;
                ((HM_Line2D)item_x).StartZ = 0;
                ((HM_Line2D)item_x).EndX = BoxArealist[i] / 2;
                ((HM_Line2D)item_x).EndY = 0;
                ((HM_Line2D)item_x).EndZ = 0;
                // The horizontal line spans the whole side, from -size/2 to +size/2 on y = 0.
                m_CarlibateShapeList.Add(item_x);
                LorderiaShape item_y = new HM_Line2D(this);
                ((HM_Line2D)item_y).StartX = 0;
                ((HM_Line2D)item_y).StartY = BoxArealist[i] / 2;
                ((HM_Line2D)item_y).StartZ = 0;
                ((HM_Line2D)item_y).EndX = 0;
                ((HM_Line2D)item_y).EndY = -BoxArealist[i] / 2;
                ((HM_Line2D)item_y).EndZ = 0;
                // The vertical line runs from top to bottom along x = 0.
                m_CarlibateShapeList.Add(item_y);
                

                //准线代表的方向
                HM_Text2D item_xDir = new HM_Text2D(this, "X");
                //---------文字属性设置
                ttfInfo.strEdit = "X";
                // ttfInfo is a shared field, so these settings overwrite whatever text settings it
                // held before. The Y label reuses it straight after.
                ttfInfo.fontType = "Arial";
                ttfInfo.fontSize = 2;
                ttfInfo.charGap = 0;
                // The X label sits 3 units inside the right edge and 2 units above the horizontal
                // line. For a size of 20 that puts it at (7, 2).
                ttfInfo.curPointPosition.X = (float)(BoxArealist[i] / 2 - 3);
                ttfInfo.curPointPosition.Y = 2;
                // The position is set both in ttfInfo and through setCurrentPoint, and
                // Do_TTF_Hatch is given the same coordinates, so all three must be changed
                // together.
                item_xDir.setCurrentPoint(new PointF((float)(BoxArealist[i] / 2 - 3), 2));
                item_xDir.setTTFInfo(ttfInfo);
                HM_TTF HM_TTF_DOForItem_xDir = new HM_TTF(this);
                HM_TTF_DOForItem_xDir.Do_TTF_Hatch(ref item_xDir, "X", (float)(BoxArealist[i] / 2 - 3), 2);
                m_CarlibateShapeList.Add(item_xDir);
                
                // The Y label mirrors the X label across the diagonal. For a size of 20 it sits at
                // (2, 7), 2 units right of the vertical line and 3 units below the top edge.
                HM_Text2D item_yDir = new HM_Text2D(this, "Y");
                //---------文字属性设置
                ttfInfo.strEdit = "Y";
                ttfInfo.fontType = "Arial";
                ttfInfo.fontSize = 2;
                ttfInfo.charGap = 0;
                ttfInfo.curPointPosition.X = 2;
                ttfInfo.curPointPosition.Y = (float)(BoxArealist[i] / 2 - 3);
                item_yDir.setCurrentPoint(new PointF(2, (float)(BoxArealist[i] / 2 - 3)));
                item_yDir.setTTFInfo(ttfInfo);
                HM_TTF HM_TTF_DOForItem_yDir = new HM_TTF(this);
                HM_TTF_DOForItem_yDir.Do_TTF_Hatch(ref item_yDir, "Y", 2, (float)(BoxArealist[i] / 2 - 3));
                m_CarlibateShapeList.Add(item_yDir);
            }
        }
        //3图形
        private void Style3_Mark(ref List<LorderiaShape> m_CarlibateShapeList, List<double> BoxArealist)
        {
            // Style 3 is style 2 plus both diagonals of the square, one per size in the list.
            for (int i = 0; i < BoxArealist.Count; i++)
            {
                // This adds everything Style2 draws for size i, and then the two diagonals for size i.
                Style2_Mark(ref m_CarlibateShapeList, new List<double> { BoxArealist[i] });
                //X 标记线
                LorderiaShape item1 = new HM_Line2D(this);
                ((HM_Line2D)item1).StartX = -BoxArealist[i] / 2;
                ((HM_Line2D)item1).StartY = BoxArealist[i] / 2;
                ((HM_Line2D)item1).StartZ = 0;
                ((HM_Line2D)item1).EndX = BoxArealist[i] / 2;
                ((HM_Line2D)item1).EndY = -BoxArealist[i] / 2;
                ((HM_Line2D)item1).EndZ = 0;
                // This first diagonal runs from the top-left corner to the bottom-right corner.
                m_CarlibateShapeList.Add(item1);
                LorderiaShape item2 = new HM_Line2D(this);
                ((HM_Line2D)item2).StartX = BoxArealist[i] / 2;
                ((HM_Line2D)item2).StartY = BoxArealist[i] / 2;
                ((HM_Line2D)item2).StartZ = 0;
                ((HM_Line2D)item2).EndX = -BoxArealist[i] / 2;
                ((HM_Line2D)item2).EndY = -BoxArealist[i] / 2;
                ((HM_Line2D)item2).EndZ = 0;
                // This second diagonal runs from the top-right corner to the bottom-left corner,
                // crossing the first at the origin.
                m_CarlibateShapeList.Add(item2);
            }
        }

        /// <summary>
        /// Builds the same marks as the Style methods, but as polylines sampled at 1-unit steps.
        /// n_MarkStyle chooses the detail: any value adds the square, above 1 also adds the two
        /// axes, and above 2 also adds both diagonals. Afterwards a small crossed pair of strokes
        /// is added once, based on the largest side.
        /// </summary>
        public void GetCarlibateShapeList_3D(ref List<LorderiaShape> m_CarlibateShapeList, List<double> BoxArealist, int n_MarkStyle)
        {
            float Z = 0;
            // This tracks the largest side in the list. It stays 0 for an empty list, which puts
            // the final strokes around (-3, 2).
            float maxSideLen = 0;
            //画外框
            for (int i = 0; i < BoxArealist.Count; i++)
            {
                double sideLen = BoxArealist[i];
                if (maxSideLen < sideLen)
                    maxSideLen = (float)sideLen;
                #region 画正方形
                HM_PolyLine2D item = new HM_PolyLine2D(this);
                // Each edge gets one vertex per whole unit, with j running while j < sideLen. For
                // a side of 4, the top edge gets x = -2, -1, 0, 1 at y = 2. The next loops carry
                // on clockwise: right edge, bottom edge, left edge. That makes 16 points, and the
                // closing vertex makes 17. For a side of 4.5, j runs from 0 to 4, so each edge
                // gets 5 points.
                for (int j = 0; j < sideLen; j++)
                {
                    float x = (float)(j - sideLen / 2);
                    float y = (float)(sideLen / 2);
                    item.Vertices.Add(new LorderiaPoint(x, y, Z));
                }
                for (int j = 0; j < sideLen; j++)
                {
                    float x = (float)(sideLen / 2);
                    float y = (float)(sideLen / 2 - j);
                    item.Vertices.Add(new LorderiaPoint(x, y, Z));
                }
                for (int j = 0; j < sideLen; j++)
                {
                    float x = (float)(sideLen / 2 - j);
                    float y = -(float)(sideLen / 2);
                    item.Vertices.Add(new LorderiaPoint(x, y, Z));
                }
                for (int j = 0; j < sideLen; j++)
                {
                    float x = -(float)(sideLen / 2);
                    float y = (float)(j - sideLen / 2);
                    item.Vertices.Add(new LorderiaPoint(x, y, Z));
                }
                // The loops stop one step before each corner, so this vertex closes the outline
                // back at the top-left corner, where the first loop began.
                item.Vertices.Add(new LorderiaPoint(-(float)(sideLen / 2), (float)(sideLen / 2), Z));
                m_CarlibateShapeList.Add(item);
                #endregion
                if (n_MarkStyle > 1)
                {
                    #region 画x轴
                    HM_PolyLine2D polyline = new HM_PolyLine2D(this);
                    for (int j = 0; j < sideLen; j++)
                    {
                        float x = (float)(j - sideLen / 2);
                        float y = 0;
                        polyline.Vertices.Add(new LorderiaPoint(x, y, Z));
                    }
                    // The loop stops before the right end, so the endpoint at +side/2 is added on
                    // its own. For a side of 4 the x axis gets -2, -1, 0, 1, 2.
                    polyline.Vertices.Add(new LorderiaPoint((float)(sideLen / 2), 0, Z));
                    m_CarlibateShapeList.Add(polyline);
                    #endregion
                    #region 画y轴
                    HM_PolyLine2D polylineY = new HM_PolyLine2D(this);
                    for (int j = 0; j < sideLen; j++)
                    {
                        float x = 0;
                        float y = (float)(sideLen / 2 - j);
                        polylineY.Vertices.Add(new LorderiaPoint(x, y, Z));
                    }

                    // The y axis runs from top to bottom, and this vertex adds its bottom end.
                    polylineY.Vertices.Add(new LorderiaPoint(0, -(float)(sideLen / 2), Z));
                    m_CarlibateShapeList.Add(polylineY);
                    #endregion
                }
                if (n_MarkStyle > 2)
                {
                    #region 画对角线                 
                    HM_PolyLine2D polyline = new HM_PolyLine2D(this);
                    for (int j = 0; j < sideLen; j++)
                    {
                        float x = (float)(j - sideLen / 2);
                        // Setting y equal to x walks the diagonal from the bottom-left corner
                        // toward the top-right. The next vertex adds the top-right corner itself.
                        float y = x;
                        polyline.Vertices.Add(new LorderiaPoint(x, y, Z));
                    }
                    polyline.Vertices.Add(new LorderiaPoint((float)(sideLen / 2), (float)(sideLen / 2), Z));
                    m_CarlibateShapeList.Add(polyline);

                    HM_PolyLine2D polyline1 = new HM_PolyLine2D(this);
                    for (int j = 0; j < sideLen; j++)
                    {
                        float x = (float)(j - sideLen / 2);
                        // Setting y to -x gives the other diagonal, from top-left to bottom-right,
                        // ending at (+side/2, -side/2).
                        float y = -x;
                        polyline1.Vertices.Add(new LorderiaPoint(x, y, Z));
                    }
                    polyline1.Vertices.Add(new LorderiaPoint((float)(sideLen / 2), -(float)(sideLen / 2), Z));
                    m_CarlibateShapeList.Add(polyline1);
                    #endregion
                }

            }

            #region Y1Y2
            // Two short strokes that cross at (maxSideLen/2 - 3, 2), the same spot where
            // Style2_Mark places its X label. For maxSideLen = 20 and j from 0 to 2, Y1 runs
            // (8,3), (7,2), (6,1) and Y2 runs (6,3), (7,2), (8,1).
            HM_PolyLine2D Y1 = new HM_PolyLine2D(this);
            HM_PolyLine2D Y2 = new HM_PolyLine2D(this);
            float wide = 2;
            float constant = -4;
            float Y_ConstY = 2;
            // The condition is j <= wide, so each stroke gets wide + 1 = 3 vertices.
            for (int j = 0; j <=wide; j++)
            {
                float x = maxSideLen / 2 + constant + wide - j;
                float y = (float)(x - maxSideLen / 2 - wide / 2 - constant) + Y_ConstY;
                Y1.Vertices.Add(new LorderiaPoint(x, y, Z));

                float x1 = maxSideLen / 2 + constant + j;
                float y1 = -x1 + maxSideLen / 2 + wide / 2 + constant + Y_ConstY;
                Y2.Vertices.Add(new LorderiaPoint(x1, y1, Z));
            }

            m_CarlibateShapeList.Add(Y1);
            m_CarlibateShapeList.Add(Y2);
            #endregion
        }
        /// <summary>
        /// The direction goes to every selected shape and is also stored on the control itself.
        /// </summary>
        private void LeftToRightMark_Click(object sender, EventArgs e)
        {
            foreach (LorderiaShape shape in SelectionManager.GetSelectedEntityList())
            {
                shape.bMarkDirection = LorderiaShapeMarkDirection.LeftToRight;
            }

            bMarkDirection = LorderiaShapeMarkDirection.LeftToRight;
        }

        private void RightToLeftMark_Click(object sender, EventArgs e)
        {
            foreach (LorderiaShape shape in SelectionManager.GetSelectedEntityList())
            {
                shape.bMarkDirection = LorderiaShapeMarkDirection.RightToLeft;
            }

            bMarkDirection = LorderiaShapeMarkDirection.RightToLeft;
        }

        /// <summary>
        /// Selected shapes get LeftToRight, but the control's own value becomes Default.
        /// </summary>
        private void ToolStripMenuItem_default_Click(object sender, EventArgs e)
        {
            foreach (LorderiaShape shape in SelectionManager.GetSelectedEntityList())
            {
                shape.bMarkDirection = LorderiaShapeMarkDirection.LeftToRight;
            }

            bMarkDirection = LorderiaShapeMarkDirection.Default;
        }
        #endregion
		#region 单位的设置

        /// <summary>
        /// 切换单位
        /// </summary>
        private void SwitchUnit()
        {
            // This toggles between two units. Any unit other than mm switches to mm, and only mm
            // switches to Inch.
            if (m_eUnit == RalriDor.mm)
            {
                SwitchUnit(RalriDor.Inch);
            }
            else
            {
                SwitchUnit(RalriDor.mm);
            }
        }


        private void _SwitchUnit()
        {
            // The dialog opens on the current unit. The unit is changed only if the dialog is
            // confirmed with OK.
            frmUnit f = new frmUnit(m_eUnit);

            if (f.ShowDialog() == DialogResult.OK)
            {
                SwitchUnit(f.GetUnit());
            }
        }

        private void panel_Unit_DoubleClick(object sender, EventArgs e)
        {
        }

        private void panel_Unit_MouseDown(object sender, MouseEventArgs e)
        {
        }
		#endregion

        private void UserControl_ZoomView_KeyUp(object sender, KeyEventArgs e)
        {
            // The flag clears only when KeyData equals ControlKey with no other modifier bits set.
            if (e.KeyData == Keys.ControlKey)
                bCtrlPressDown = false;
        }
        #region Hatch

        private void buttonItem_Hantch_Click(object sender, EventArgs e)
        {

            // DoHatch is called with a fixed argument of 1.
            DoHatch(1);
        }
        #endregion
        #region "LogoImport"

        /// <summary>
        /// Enables or disables the hatch button based on one entity, and raises the main display
        /// status event with the opposite flag.
        /// </summary>
        public void hatchButtonCanEnable()
        {
            // The first selected entity takes priority over the current entity whenever any
            // entities are selected.
            LorderiaShape ethy = m_SelectionManager.GetCurrentEntity();
            List<LorderiaShape> shapeList = m_SelectionManager.GetSelectedEntityList();
            if (shapeList.Count >= 1)
            {
                ethy = shapeList[0];
            }

            if (ethy != null)
            {
                // Lines and unknown shapes cannot be hatched, so the button is disabled and the
                // event carries true.
                if(ethy.ShapeType == LorderiaShapeType.Line||
                    ethy.ShapeType == LorderiaShapeType.UNKNOWN ||
                    ethy.ShapeType == LorderiaShapeType.UNKNOWN)
                {
                    this.buttonItem_Hantch.Enabled = false;
                    FrmMainDisplayStatueEventArgs e = new FrmMainDisplayStatueEventArgs(true);
                    m_FrmMainDisplayStatue(this, e);
                }
                else
                {
                    this.buttonItem_Hantch.Enabled = true;
                    FrmMainDisplayStatueEventArgs e = new FrmMainDisplayStatueEventArgs(false);
                    m_FrmMainDisplayStatue(this, e);
                }
            }
            else
            {
                // When no entity is selected or current, the button is enabled, just as for a
                // shape that can be hatched.
                this.buttonItem_Hantch.Enabled = true;
                FrmMainDisplayStatueEventArgs e = new FrmMainDisplayStatueEventArgs(false);
                m_FrmMainDisplayStatue(this, e);
            }
        }
        /// <summary>
        /// This is half the stored preview box width. It is the preview origin that the pixel
        /// mapping works from.
        /// </summary>
        private float GetPictureBoxCenterX()
        {
            return (float)picturebox_Widht / 2;
        }
        private float GetPictureBoxCenterY()
        {
            return (float)picturebox_Height / 2;
        }
       

        /// <summary>
        /// Maps a preview value to a pixel at 3 pixels per unit from the box centre. With a
        /// 300-pixel-wide box, a value of 10 maps to 150 + 30 = 180.
        /// </summary>
        public float Preview_GetPixelFromValueX(float fValue)
        {
            return (float)((double)GetPictureBoxCenterX() + (double)(fValue * 3));
        }
        /// <summary>
        /// Y is subtracted because screen Y grows downward, so positive values appear above the
        /// centre.
        /// </summary>
        public float Preview_GetPixelFromValueY(float fValue)
        {
            return (float)((double)GetPictureBoxCenterY() - (double)(fValue * 3));
        }


        /// <summary>
        /// Imports a logo file as HM_Logo shapes. Each outline goes on its own layer, the shapes
        /// are selected, and the whole import is recorded as one undoable group action.
        /// </summary>
        public void SetTool_Logo()
        {
            try
            {
                // The selection is cleared first, so afterwards only the imported shapes are
                // selected.
                m_SelectionManager.SelectedEntityListClear();
                LogoPreviewFlag = true;
                ImagePreviewFlag = false;
                // The preview flags are set before the dialog opens, so the file-selection handler
                // previews logos rather than images.
                openFileDialogEx1.FileName = null;
                List<List<PointF>> temp = new List<List<PointF>>();
                if (!ReadLogoFile())
                    return;
                else
                {
                    // When the preview thread has finished, its parsed data is reused and the file
                    // is not read again.
                    if (readOverFlag)
                    {
                        temp = logoDataList;
                    }
                    else
                    {
                        // When the preview is still running, it is stopped, and the file is loaded
                        // again in a blocking waiting form, which returns the outlines in
                        // DotsArray.
                        if (thread != null && thread.ThreadState != ThreadState.Aborted)
                        {
                            thread.Abort();
                        }
                        LoadWaitingForm form = new LoadWaitingForm(this, logoPath);
                        form.ShowDialog();
                        temp = form.DotsArray;
                        form.Dispose();
                    }
                }
                if (temp != null)
                {
                    List<LorderiaShape> newShapes = new List<LorderiaShape>();
                    // The group action takes the list by reference before any shapes are added,
                    // then records the layers before and after the import, so one undo step can
                    // restore them.
                    HM_BLL_Action.Action_Group act = new HM_BLL_Action.Action_Group(newShapes);
                    act.m_bDrawEnable = false;
                    act.SetView(this);
                    act.SetOldState(m_core.Get_Layers());
                    act.setNeedDeleteOldShapes(true);
                    #region Add LorderiaShape
                    for (int i = 0; i < temp.Count; i++)
                    {
                        if (temp[i].Count > 0)
                        {
                            HM_Logo tempLogo = new HM_Logo(this);
                            tempLogo.SetLogoPoints(temp[i]);
                            // Each logo keeps its points through SetLogoPoints and starts with an
                            // empty vertex list.
                            tempLogo.Vertices = new List<LorderiaPoint>();
                            newShapes.Add(tempLogo);
                        }
                    }

                    // The shared buffer is cleared, so a later import cannot reuse this file's
                    // data.
                    logoDataList = null;
                    temp = null;
                    // One layer is needed per shape. For 5 shapes and 3 existing layers, 2 layers
                    // are added. When there are already enough layers, the result is zero or
                    // negative and the loop does not run.
                    int addCount = newShapes.Count - m_core.Get_Layers().Count;
                    for (int i = 0; i < addCount; i++)
                    {
                        m_core.AddNewLayer();
                        //激发添加图层的动作，同步图层的里面enable属性
                        LayerActionEventArgs LayerActionEventArgs_ = new LayerActionEventArgs(m_core.GetCurrentLayer(), newShapes, EActionType.AddLayer);
                        m_LayerObjectAction(this, LayerActionEventArgs_);
                    }
                    // Shape i goes onto layer i. This is why the layer count had to reach the
                    // shape count first.
                    for (int i = 0; i < newShapes.Count; i++)
                    {
                        LorderiaShape shape = newShapes[i];
                        shape.bSelect = true;
                        m_core.SetCurrentLayer(i);
                        m_core.AddNewEntity(ref shape);
                        this.m_SelectionManager.AddBoundSelectEntity(ref shape);
                    }
                    #endregion
                    // The new state must be captured after every shape has been added, or undo
                    // would not include the import.
                    act.SetNewState(m_core.Get_Layers());
                    Action_Base action = act;
                    action.m_bDrawEnable = false;
                    action.SetView(this);
                    this.GetActionManager().AddAction(ref action);

                    // The object-added and selection events fire only after the shapes are in the
                    // core and the selection bounds are refreshed.
                    ActionEventArgs e = new ActionEventArgs(newShapes, EActionType.AddShape);
                    m_ObjectAction(this, e);
                    this.m_SelectionManager.RefreshBounds();
                    PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                    objectSelected(this, propertyArgs);
                    UnlockCurrectImage();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // ResetAbort cancels the automatic rethrow of ThreadAbortException, so the method
                // returns normally. Any other exception ends the import silently.
                Thread.ResetAbort();
            }
            catch (System.Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Shows the logo open dialog. It returns true, with logoPath set, only when the user
        /// confirms a file.
        /// </summary>
        private bool ReadLogoFile()
        {
            try
            {
                // Filer takes a standard filter string: one combined entry for all three formats,
                // then one entry per format.
                openFileDialogEx1.Filer = "image files All Supported files |*.dxf;*.plt;*.ai|(*.dxf)|*.dxf|(*.plt)|*.plt|(*.ai)|*.ai";
                // Passing null empties the preview before the dialog opens.
                acontrol.PreviewLogoImage(null);
                if (openFileDialogEx1.ShowDialog() == DialogResult.OK)
                {
                    logoPath = openFileDialogEx1.FileName;
                    // On OK, any preview running on the preview control's thread is aborted, so it
                    // stops drawing after the choice is made.
                    if (acontrol.thread != null && acontrol.thread.ThreadState != ThreadState.Aborted)
                        acontrol.thread.Abort();
                    return true;
                }
                else
                {
                    // On cancel, logoPath is cleared so that no earlier file is used later.
                    logoPath = "";                   
                    return false;
                }
            }
            catch (System.Exception a)
            {
                MessageBox.Show("Exception:" + a.ToString(), "Load error:");
                return false;
            }
        }
        /// <summary>
        /// Runs each time the user selects a path in the open dialog. It either starts a background
        /// logo preview or shows an image preview, depending on which preview flag is set.
        /// </summary>
        private void openFileDialogEx1_FileSelecting(object sender, OpenFileDialogExPathEventArgs e)
        {
            acontrol.PreviewName = e.Path;
            if (LogoPreviewFlag && !ImagePreviewFlag)
            {
                // The extension test is a case-insensitive substring match anywhere in the path,
                // not only at the end.
                if ((e.Path.ToLower().Contains(".dxf")) || (e.Path.ToLower().Contains(".ai")) || (e.Path.ToLower().Contains(".plt")))
                {
                    if (File.Exists(e.Path))
                    {
                        logoPath = e.Path;
                        try
                        {
                            // Each new selection aborts the previous preview thread. readOverFlag
                            // is cleared before the new thread starts, so SetTool_Logo will not
                            // use data from a file that was selected earlier.
                            if (acontrol.PreviewImageFlag)
                            {
                                if (thread != null && thread.ThreadState != ThreadState.Aborted)
                                {
                                    thread.Abort();
                                }
                                readOverFlag = false;
                                thread = new Thread(LogoPreviewThread);
                                thread.Start();
                            }
                        }
                        catch (System.Threading.ThreadAbortException)
                        {
                            Thread.ResetAbort();
                        }
                        catch (System.Exception)
                        {
                            return;
                        }
                    }
                }
                // After a logo selection the image preview flag is forced off, keeping the two
                // modes exclusive.
                ImagePreviewFlag = false;
            }
            else if (ImagePreviewFlag && !LogoPreviewFlag)
            {
                if (acontrol.PreviewImageFlag)
                {
                    acontrol.PreviewPicture(e.Path);
                    LogoPreviewFlag = false;
                }
            }
        }
        /// <summary>
        /// Runs on the preview thread. It shows a waiting message, parses logoPath into
        /// logoDataList, then draws the outlines scaled into the preview box.
        /// </summary>
        public void LogoPreviewThread()
        {
            try
            {
                // The waiting bitmap has the size of the preview box. Its text is drawn 60 pixels
                // from the left, a little above the vertical centre.
                Bitmap loadWaitImage = new Bitmap(picturebox_Widht, picturebox_Height);
                Graphics loadWaitGraph = Graphics.FromImage(loadWaitImage);
                readOverFlag = false;
                loadWaitGraph.DrawString(ZoomCtrlResource._37, new Font("Arial", 15, FontStyle.Regular), Brushes.Blue,
                                         new Point(60, picturebox_Height / 2 - 5));
                acontrol.PreviewLogoImage(loadWaitImage);

                Bitmap logoImage = new Bitmap(picturebox_Widht, picturebox_Height);
                Graphics logo = Graphics.FromImage(logoImage);
                acontrol.PreviewLogoImage(loadWaitImage);
                //-----get the logo data
                float logoWidth = 0;
                float logoHeight = 0;
                // The parse writes logoDataList directly, and SetTool_Logo reads that field on
                // another thread once readOverFlag is true.
                logoDataList = getLogoData(logoPath, ref logoWidth, ref logoHeight);
                // readOverFlag is set before the null check, so it is true even when parsing
                // failed and the data is null.
                readOverFlag = true;
                if (logoDataList == null)
                {
                    MessageBox.Show(ZoomCtrlResource._41);
                    return;
                }
                Draw_LogoPreview(logo, logoDataList, logoWidth, logoHeight);
                // The drawn logo is shown only if previewing is still enabled. Otherwise null is
                // passed to empty the preview.
                if (acontrol.PreviewImageFlag)
                {
                    acontrol.PreviewLogoImage(logoImage);
                }
                else
                {
                    logoImage = null;
                    acontrol.PreviewLogoImage(logoImage);
                }
                loadWaitGraph.Dispose();
                logo.Dispose();
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch (System.Threading.ThreadAbortException)
            {
                // An abort comes from a newer selection or from the import. Resetting it lets the
                // thread end quietly.
                Thread.ResetAbort();
            }
        }



        /// <summary>
        /// Parses a logo file into outlines of points. It returns null for an empty or failed
        /// parse, and reports the bounding box size through width and height.
        /// </summary>
        public List<List<PointF>> getLogoData(string path, ref float width, ref float height)
        {
            // Smoothing, connecting and DXF read options come from the preview control and from
            // the global PLT connect setting.
            FileRead.FileReadClass logoLoad = new FileRead.FileReadClass();
            logoLoad.BSmoother = acontrol.BSmoother;
            logoLoad.SmoothError = acontrol.SmoothError;
            logoLoad.BConnect = GlobalManager.HM_GlobalData._SystemParam.PltConnectEnable;
            logoLoad.DxfReadType2 = acontrol.DxfReadType2;

            List<List<PointF>> pt = logoLoad.GetLogoPt(path);
            if (pt == null || pt.Count == 0)
            {
                return null;
            }

            // Bounds start at the opposite float extremes, so the first point sets all four. Empty
            // outlines do not change them.
            float left = float.MaxValue;
            float right = float.MinValue;
            float top = float.MinValue;
            float bottom = float.MaxValue;
            for (int i = 0; i < pt.Count; i++)
            {
                for (int j = 0; j < pt[i].Count; j++)
                {
                    left = Math.Min(pt[i][j].X, left);
                    right = Math.Max(pt[i][j].X, right);
                    bottom = Math.Min(pt[i][j].Y, bottom);
                    top = Math.Max(pt[i][j].Y, top);
                }
            }
            // With centring on, the bounding box centre is subtracted from every point. For X from
            // 10 to 30 and Y from 5 to 15, points shift by (20, 10) and then span -10 to 10 and -5
            // to 5.
            if (acontrol.PreviewCenterFlag)
            {
                for (int i = 0; i < pt.Count; i++)
                {
                    for (int j = 0; j < pt[i].Count; j++)
                    {
                        pt[i][j] = new PointF(pt[i][j].X - (right + left) / 2, pt[i][j].Y - (top + bottom) / 2);
                    }
                }
            }
            // Width and height come from the bounds either way, so they stay the same whether or
            // not the points were centred.
            width = (float)(right - left);
            height = (float)(top - bottom);
            return pt;
        }
        /// <summary>
        /// Fits the logo's aspect ratio into the preview box, then draws each outline as separate
        /// segments, each outline in its own pen colour.
        /// </summary>
        private void Draw_LogoPreview(Graphics g, List<List<PointF>> logoData, float logoWidth, float logoHeight)
        {
            // A logo with no width or no height, such as a straight line, uses its other dimension
            // for both. That keeps the aspect ratio finite.
            if (logoWidth < 0.0001)
            {
                logoWidth = logoHeight;
            }
            else if (logoHeight < 0.0001)
            {
                logoHeight = logoWidth;
            }

            float width = (float)LogoPreview_Unit_pixel_to_mm(picturebox_Widht);
            float height =(float) LogoPreview_Unit_pixel_to_mm(picturebox_Height);
            // Comparing the box ratio with the logo ratio picks the limiting side. A 300x150 box
            // has a ratio of 2, so a 10x10 logo with ratio 1 is limited by height.
            float gwhscale = (float)picturebox_Widht / picturebox_Height;
            float whscale = logoWidth / logoHeight;
            // When the box is relatively wider, the width follows the height. The width is clamped
            // to the box only when the logo's own width reaches the converted box width.
            if (gwhscale > whscale)
            {
                width = (float)(whscale * height);//控件宽
                //logo的宽度大于控件的宽度时候
                if (logoWidth >= (float)LogoPreview_Unit_pixel_to_mm(picturebox_Widht))
                {
                    width = (float)LogoPreview_Unit_pixel_to_mm(picturebox_Widht);
                    height = width / whscale;
                }
            }
            else
            {
                // Otherwise the height follows the full converted width, and it is clamped to the
                // box height if it would overflow.
                height = (float)(width / whscale);
                if (height >= (float)LogoPreview_Unit_pixel_to_mm(picturebox_Height))
                {
                    height = (float)LogoPreview_Unit_pixel_to_mm(picturebox_Height);
                    width = (float)(height * whscale);
                }
            }
            // The scale factors include an extra 1.5. Preview_GetPixelFromValue then multiplies by
            // 3 again, so the fitted size is not the final pixel size.
            float Xscale = width * 1.5f / logoWidth;
            float Yscale = height * 1.5f / logoHeight;
            // The first 12 outlines each get their own colour. Outline 12 and later are drawn in
            // blue.
            List<Pen> ltPen = new List<Pen>();
            ltPen.Add(new Pen(Color.Black));
            ltPen.Add(new Pen(Color.Blue));
            ltPen.Add(new Pen(Color.Brown));
            ltPen.Add(new Pen(Color.Chocolate));
            ltPen.Add(new Pen(Color.Coral));
            ltPen.Add(new Pen(Color.Cyan));
            ltPen.Add(new Pen(Color.DarkGray));
            ltPen.Add(new Pen(Color.DarkGreen));
            ltPen.Add(new Pen(Color.Red));
            ltPen.Add(new Pen(Color.Green));
            ltPen.Add(new Pen(Color.HotPink));
            ltPen.Add(new Pen(Color.LightBlue));
            for (int i = 0; i < logoData.Count; i++)
            {
                if (logoData[i] != null && logoData[i].Count > 0)
                {
                    GraphicsPath myPath = new GraphicsPath();
                    // Points are read in pairs (0-1, 2-3 and so on), each pair as its own line
                    // segment. An odd final point is ignored.
                    for (int j = 0; j < logoData[i].Count - 1; j = j + 2)
                    {
                        PointF tempPt1;
                        PointF tempPt2;
                        tempPt1=new PointF();
                        tempPt2 = new PointF();

                        tempPt1.X = Preview_GetPixelFromValueX(logoData[i][j].X * Xscale);
                        tempPt1.Y = Preview_GetPixelFromValueY(logoData[i][j].Y * Yscale);
                        tempPt2.X = Preview_GetPixelFromValueX(logoData[i][j + 1].X * Xscale);
                        tempPt2.Y = Preview_GetPixelFromValueY(logoData[i][j + 1].Y * Yscale);

                        // StartFigure keeps each pair as a separate figure, so consecutive
                        // segments are not joined.
                        myPath.StartFigure();
                        myPath.AddLine(tempPt1, tempPt2);
                    }
                    if (i < ltPen.Count)
                    {
                        g.DrawPath(ltPen[i], myPath);
                    }
                    else
                    {
                        g.DrawPath(Pens.Blue, myPath);
                    }
                    myPath.ClearMarkers();
                }
            }
        }
        #endregion
        /// <summary>
        /// Lets code outside the control refresh the selection bounds.
        /// </summary>
        public void ZoomViewRefreshBound()
        {
            m_SelectionManager.RefreshBounds();
        }
        private void ConventToPLT_ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.ConventToPlt();
        }
        /// <summary>
        /// Writes every entity in the core to a PLT file. If there are no entities, it returns
        /// before the save dialog is shown.
        /// </summary>
        public void ConventToPlt()
        {           
            SaveFileDialogEx dialog = new SaveFileDialogEx();
            dialog.Filer = "save files (*.plt)|*.plt|All files (*.*)|*.*";
            List<LorderiaShape> entities = new List<LorderiaShape>();
            m_core.GetAllEntities(ref entities);
            if (entities.Count < 1)
            {
                return;
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = dialog.FileName;
                // An existing file is deleted first, so the new content is not written over the
                // start of a longer old file.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                #region write head
                // HP-GL/2 header: IN initialises, VS sets the velocity for pens 1 to 8, WU0 sets
                // pen width units to millimetres, PW sets each pen width, SP1 selects pen 1, and
                // LT restores solid lines.
                sw.WriteLine("IN;");
                sw.WriteLine("VS32,1;");
                sw.WriteLine("VS32,2;");
                sw.WriteLine("VS32,3;");
                sw.WriteLine("VS32,4;");
                sw.WriteLine("VS32,5;");
                sw.WriteLine("VS32,6;");
                sw.WriteLine("VS32,7;");
                sw.WriteLine("VS32,8;");
                sw.WriteLine("WU0;");
                sw.WriteLine("PW0.349,1;");
                sw.WriteLine("PW0.349,2;");
                sw.WriteLine("PW0.349,3;");
                sw.WriteLine("PW0.349,4;");
                sw.WriteLine("PW0.349,5;");
                sw.WriteLine("PW0.349,6;");
                sw.WriteLine("PW0.349,7;");
                sw.WriteLine("PW0.349,8;");
                sw.WriteLine("SP1;");
                sw.WriteLine("LT;");
                #endregion
                // Each shape writes its own commands to the shared writer, in the order the core
                // returned them.
                foreach (LorderiaShape shape in entities)
                {
                    shape.ConventToPlt(sw);
                }
                // SP0 puts the pen away. Closing the writer flushes it and closes the file stream
                // under it.
                sw.WriteLine("SP0;");
                sw.Close();
                MessageBox.Show("OK");
            }
        }
        /// <summary>
        /// Works only when exactly one shape is selected. Edit mode is Insert while a text shape is
        /// reset, then returns to Default for any shape type.
        /// </summary>
        private void ToolStripMenuItem_TextEdit_Click(object sender, System.EventArgs e)
        {
            if (m_SelectionManager.GetSelectedEntityCount() == 1)
            {
                LorderiaShapeType type = m_SelectionManager.GetSelectedEntityList()[0].ShapeType;
                if (type == LorderiaShapeType.Text)
                {
                    _processTextReset();
                    m_eEditMode = EEditMode.Insert;
                }
                // This refresh and reset also run when the selected shape is not text, so the view
                // is redrawn either way.
                m_SelectionManager.RefreshBounds();
                m_eEditMode = EEditMode.Default;
                UnlockCurrectImage();
            }
        }

        /// <summary>
        /// This has the same flow as the text edit handler, but it resets only barcode shapes.
        /// </summary>
        private void ToolStripMenuItem_barcodeEdit_Click(object sender, System.EventArgs e)
        {
            if (m_SelectionManager.GetSelectedEntityCount() == 1)
            {
                LorderiaShapeType type = m_SelectionManager.GetSelectedEntityList()[0].ShapeType;
                if (type == LorderiaShapeType.Barcode)
                {
                    _processBarcoeReset();
                    m_eEditMode = EEditMode.Insert;
                }
                m_SelectionManager.RefreshBounds();
                m_eEditMode = EEditMode.Default;
                UnlockCurrectImage();
            }
        }


        /// <summary>
        /// 用于修改产品位置，相机视野偏移
        /// </summary>
        private void offsetXPositionForVision(LorderiaShape thety)
        {
            // The shape is rotated about its own centre by visionTempAngle, then panned. Each step
            // has its own Edit_Start/Edit_End pair, and rotating first means the pan is not
            // rotated.
            thety.Edit_Start();
            thety.Edit_DoRotate(new LORDERIA.ObjectLibrary.PointVal_t(thety.EtyCenterPoint.X, thety.EtyCenterPoint.Y), visionTempAngle);
            thety.Edit_End();

            thety.Edit_Start();
            thety.Edit_DoPan(visionTempx, -visionTempy);
            thety.Edit_End();
        }
        /// <summary>
        /// The rotation is the same as in the X variant, but the pan signs are reversed: -x and +y
        /// instead of +x and -y.
        /// </summary>
        private void offsetYPositionForVision(LorderiaShape thety)
        {
            thety.Edit_Start();
            thety.Edit_DoRotate(new LORDERIA.ObjectLibrary.PointVal_t(thety.EtyCenterPoint.X, thety.EtyCenterPoint.Y), visionTempAngle);
            thety.Edit_End();

            thety.Edit_Start();
            thety.Edit_DoPan(-visionTempx, visionTempy);
            thety.Edit_End();
        }
    }

}
