/*
 * Renders the zoomable drawing canvas, its two rulers and its unit panel, and turns mouse and
 * wheel input into edits, zooming and context-menu state. The canvas paint handler picks one of
 * four paths from m_bDiaplay_BackGroud and m_bDrawShapeData, keeps a cached bitmap of the drawn
 * shapes in BackGroupBmp, and then draws transient overlays straight to the screen, followed by
 * the 3D overlay and the rotate cursor. The zoom methods change m_fZoomFactor through
 * SetZoomFactor and correct m_szCenterOffSet so that a chosen world point stays at the same pixel.
 * The pixel/value converters and SaveCanvasCenter tie these steps together. Mouse handlers honour
 * modifyPerm, and the context-menu methods enable fixed item indices from the selection and
 * clipboard state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorderia.Framework;
using System.Drawing;
using System.Drawing.Printing;
using Lorderia.Framework.Shapes;
using OblaTia;
using CGlobalDataManager;
using System.Windows.Forms.VisualStyles;
using CalvaLio;
using DevComponents.DotNetBar;
namespace DrataTix
{
	public partial class UserControl_ZoomView 
    {
        #region draw 3D shape

        /// <summary>
        /// Draws the 3D overlay as light-grey triangles. Each layer list is read as consecutive
        /// vertex triples converted from world values to pixels. A list whose count is not a
        /// multiple of 3 would index past its end on the last partial triple.
        /// </summary>
        void draw3DshapePic2(System.Drawing.Graphics g)
        {
            // The global switch is checked on every paint. When it is off, nothing is drawn and
            // alist3D is not read at all.
            if (GlobalManager.HM_GlobalData.BDisplay3DPicTo2DView)  //画3D图像
            {
                // A null list means no 3D data has been set, so the method returns without
                // drawing.
                if (alist3D == null)
                {
                    return;
                }
                foreach (List<PointF> alist in alist3D)  //层
                {
                    // i steps by 3, so it always points at the first vertex of a triangle. For
                    // example, a list of 6 points gives triangles 0-1-2 and 3-4-5.
                    for (int i = 0; i < alist.Count; i += 3)
                    {

                        // Each vertex goes through the same value-to-pixel conversion as the
                        // shapes, so the overlay follows the current zoom and pan.
                        PointF p1 = new PointF(GetPixelFromValueX(alist[i].X), GetPixelFromValueY(alist[i].Y));
                        PointF p2 = new PointF(GetPixelFromValueX(alist[i + 1].X), GetPixelFromValueY(alist[i + 1].Y));
                        PointF p3 = new PointF(GetPixelFromValueX(alist[i + 2].X), GetPixelFromValueY(alist[i + 2].Y));


                        List<PointF> tlist = new List<PointF>();
                        tlist.Add(p1);
                        tlist.Add(p2);
                        tlist.Add(p3);

                        // DrawPolygon closes the outline from p3 back to p1, so three points give
                        // all three edges. Only the outline is drawn; the inside is not filled.
                        g.DrawPolygon(Pens.LightGray, tlist.ToArray());
                    }
                }

            }
            return;

        }


        /// <summary>
        /// Only stores the 3D bitmap and its placement; nothing is drawn until the next paint.
        /// </summary>
        public void Set3DImage(Bitmap bmp, PointF currentP, float width, float height)
        {
            // Only the reference is stored, so the caller's own bitmap is the one drawn later.
            // Disposing it before the next paint leaves a disposed image in bmp3Dshape.
            bmp3Dshape = bmp;
            current3D = currentP;
            width3D = width;
            height3D = height;
        }
        #endregion
        #region 事件实现(1)

        /// <summary>
        /// Four paths chosen by the two flags. (1) Blit the cached background only. (2) Draw shapes
        /// over a copy of the cache without changing it. (3) Draw shapes and store the result as
        /// the new cache. (4) Redraw from a blank fill and cache the result. Overlays for the
        /// selection box, rubber band and selection handles are drawn afterwards straight onto
        /// e.Graphics, so they are never baked into the cache.
        /// </summary>
        void _OnCanvas_Paint(ref object sender, ref PaintEventArgs e)
        {
            // Path 1 shows BackGroupBmp unchanged and does not draw m_curEntity, so a shape under
            // construction appears only on the three shape-drawing paths.
            if (m_bDiaplay_BackGroud == true && m_bDrawShapeData == false)
            {
                Graphics grCanvas = e.Graphics;
                // During ZoomWindow the cached image is shifted by the mouse drag delta so the
                // view pans live without redrawing shapes. For example, a drag from (100, 100) to
                // (130, 90) draws the image at (30, -10).
                if (m_eEditMode == EEditMode.ZoomWindow)
                {
                    // 画背景
                    grCanvas.DrawImage(BackGroupBmp,
                         -m_ptMouseDown.x + m_ptMouseCurrent.x,
                         -m_ptMouseDown.y + m_ptMouseCurrent.y);
                }
                else
                {

                    grCanvas.DrawImage(BackGroupBmp, 0, 0);
                }
            }
            else if (m_bDiaplay_BackGroud == true && m_bDrawShapeData == true)
            {
                // Shapes are drawn into a copy, so the cached background stays free of them and
                // can be reused on the next paint.
                Bitmap bmpNew = new Bitmap(BackGroupBmp);

                // grNew draws into the copy only. Both are disposed after the blit, so the shapes
                // of this path exist only on screen.
                Graphics grNew = Graphics.FromImage(bmpNew);

                grNew.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

                // Committed shapes are drawn first and m_curEntity after them, so the shape being
                // edited or inserted is never hidden by the others.
                _DrawAll_Canvas(ref grNew);

                if (m_curEntity != null)
                {
                    m_curEntity.Draw(grNew);
                }
                // Every path blits its bitmap at (0, 0), so the bitmap's top-left pixel lines up
                // with the canvas's top-left pixel.
                e.Graphics.DrawImage(bmpNew, 0, 0);

                bmpNew.Dispose();
                grNew.Dispose();
            }
            else if (m_bDiaplay_BackGroud == false && m_bDrawShapeData == true)
            {
                Bitmap bmpNew = null;

                // In Insert mode the new shapes are drawn over the existing cache. Other modes
                // start from an empty bitmap the size of the canvas.
                if (EEditMode.Insert == m_eEditMode)
                {
                    bmpNew = new Bitmap(BackGroupBmp);
                }
                else
                {
                    // A new Bitmap(width, height) starts fully transparent, and this path does not
                    // fill it. The cache therefore holds shapes over transparent pixels, unlike
                    // path 4, which fills first.
                    bmpNew = new Bitmap(pictureBox_Canvas.Width, pictureBox_Canvas.Height);
                }
                Graphics grNew = Graphics.FromImage(bmpNew);

                grNew.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

                _DrawAll_Canvas(ref grNew);

                //插入模式结束
                if (EEditMode.Insert == m_eEditMode)
                {
                    // On this path Insert mode lasts for exactly one paint. The mode and shape
                    // type are reset here, so the next paint with the same flags starts from a
                    // blank bitmap.
                    m_eEditMode = EEditMode.Default;
                    m_eLEType = LorderiaShapeType.None;
                }
                if (m_curEntity != null)
                {
                    // m_curEntity is drawn before the cache copy is taken, so on paths 3 and 4 it
                    // is baked into BackGroupBmp, unlike the overlays drawn below.
                    m_curEntity.Draw(grNew);
                }

                e.Graphics.DrawImage(bmpNew, 0, 0);

                grNew.Dispose()  ;
             

                // The old cache is disposed before it is replaced so its GDI memory is released.
                // The new cache is a copy taken before bmpNew is disposed.
                if (BackGroupBmp != null)
                {
                    BackGroupBmp.Dispose();
                    BackGroupBmp = null;
                }
                BackGroupBmp = new Bitmap(bmpNew);
               

                bmpNew.Dispose();
                LockCurrectImage(false);
            }
            else
            {
                // Neither flag is changed on paths 3 or 4, so the chosen path repeats on every
                // paint until other code sets the flags.
                Bitmap bmpNew = new Bitmap(pictureBox_Canvas.Width, pictureBox_Canvas.Height);
                Graphics grNew = Graphics.FromImage(bmpNew);
                // Vision mode gets a slightly different background tint so the user can see which
                // mode is active.
                if (EEditMode.SetVisionMode == m_eEditMode)
                {
                    // The tint fills the canvas's client rectangle, which is the same size as
                    // bmpNew because both come from pictureBox_Canvas.
                    grNew.FillRectangle(Brushes.GhostWhite, pictureBox_Canvas.ClientRectangle); //背景
                }
                else
                {
                    grNew.FillRectangle(Brushes.WhiteSmoke, pictureBox_Canvas.ClientRectangle); //背景
                }
                grNew.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

                _DrawAll_Canvas(ref grNew);

                if (m_curEntity != null)
                {
                    m_curEntity.Draw(grNew);
                }


                e.Graphics.DrawImage(bmpNew, 0, 0);

                grNew.Dispose();

                // The previous BackGroupBmp is disposed before it is replaced.
                if (BackGroupBmp != null)
                {
                    BackGroupBmp.Dispose();
                }
                // The new cache holds the fill, all shapes and m_curEntity. A later paint with
                // m_bDiaplay_BackGroud set can then show it without redrawing.
                BackGroupBmp = new Bitmap(bmpNew);
                bmpNew.Dispose();
            }

            // The zoom-area box is shown only between the first and second click.
            if (EEditMode.ZoomArea == m_eEditMode && 1 == m_nMouseClickCounter)
            {
                // 绘制标准矩形框
                CDrawEx.DrawSelectionBox(e.Graphics, m_ptMouseDown, m_ptMouseCurrent);
            }
            // pointEditMode is compared to PointEditMode.Default through int casts, so only the
            // underlying enum values are compared.
            if (EEditMode.Default == m_eEditMode || EEditMode.SetVisionMode == m_eEditMode
                || (EEditMode.PointEdit == m_eEditMode && (int)PointEditMode.Default == (int)pointEditMode))
            {
                // The rubber-band selection frame is shown only while the button is held. w, h, l
                // and t are computed but unused; DrawSelectionBound takes the two corner points
                // itself.
                if (m_bIsMouseDown)
                {
                    Pen pen = new Pen(Color.Black);
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    float w = Math.Abs(m_ptMouseCurrent.x - m_ptMouseDown.x);
                    float h = Math.Abs(m_ptMouseCurrent.y - m_ptMouseDown.y);
                    float l = Math.Min(m_ptMouseCurrent.x, m_ptMouseDown.x);
                    float t = Math.Min(m_ptMouseCurrent.y, m_ptMouseDown.y);
                    // The frame goes onto e.Graphics after the canvas blit, so it lies over the
                    // shapes and disappears on the next paint unless it is drawn again.
                    CDrawEx.DrawSelectionBound(e.Graphics, pen, m_ptMouseDown, m_ptMouseCurrent);
                }
            }
            // In Paste mode the paste preview takes the place of the normal selection handles;
            // DrawSelection is not called on this branch.
            if (EditMode == EEditMode.Paste)
            {
                m_SelectionManager.DrawSleectionForPaste(e.Graphics);
            }
            else
              {
                // In vision mode the selection handles are drawn only when the vision selection
                // box is enabled.
                if (m_bVisionMode == false)
                {
                    // Outside vision mode the selection handles are drawn on every paint,
                    // whichever of the four paths ran.
                    m_SelectionManager.DrawSelection(e.Graphics);
                }
                else
                {
                    if (m_bVisionSelectionBox)
                    {
                        m_SelectionManager.DrawSelection(e.Graphics);
                    }
                }
            }

        }

        /// <summary>
        /// Resets to the full-redraw path (both flags false) on the next paint.
        /// </summary>
        public void DefaultDraw()
        {
            m_bDiaplay_BackGroud = false;
            m_bDrawShapeData = false;
        }

        /// <summary>
        /// Every call adds or removes one handler, so calling it with true twice attaches the
        /// handler twice and paints twice per invalidate. Removal works because delegate equality
        /// matches the same method on the same instance.
        /// </summary>
        public void Paint_Enable(bool bStatue)
        {
            if (bStatue)
            {
                pictureBox_Canvas.Paint += new PaintEventHandler(pictureBox_Canvas_Paint);
            }
            else
            {
                pictureBox_Canvas.Paint -= new PaintEventHandler(pictureBox_Canvas_Paint);
            }
        }

        /// <summary>
        /// Draws a 300-degree arc around the cursor with two short ticks at its ends. The flag is
        /// cleared afterwards, so the cursor shows only when the flag is set again before each
        /// paint.
        /// </summary>
        void _drawCursor(Graphics grCanvas)
        {
            if (isDrawRotateCursor)
            {
                // The pen is 2 px wide. r is the arc radius and a is the length of each tick, both
                // in pixels.
                Pen tempPen = new Pen(Color.Black, 2);
                float r = 8;
                float a = 4;
                // GDI+ measures angles clockwise with y pointing down, so the arc runs from -60 to
                // 240 degrees. That leaves a 60-degree gap centred straight above the cursor.
                grCanvas.DrawArc(tempPen, m_ptMouseCurrent.x - r, m_ptMouseCurrent.y - r, r * 2, r * 2, -60, 300);
                // The arc ends sit at ±60 degrees above the horizontal. cos(60°) = 0.5 and
                // sin(60°) ≈ 0.866, so with r = 8 each tick is at about (±4, -6.9) from the
                // cursor.
                PointF p1 = new PointF(m_ptMouseCurrent.x + r * (float)Math.Cos(3.1415926 / 3), m_ptMouseCurrent.y - r * (float)Math.Sin(3.1415926 / 3));
                List<PointF> alist1 = new List<PointF>();
                // The right tick is an L shape: from 4 px right of the arc end, to the end, then 4
                // px down. It forms a small arrowhead at the gap.
                alist1.Add(new PointF(p1.X + a, p1.Y));
                alist1.Add(p1);
                alist1.Add(new PointF(p1.X, p1.Y + a));
                grCanvas.DrawLines(tempPen, alist1.ToArray());

                PointF p2 = new PointF(m_ptMouseCurrent.x - r * (float)Math.Cos(3.1415926 / 3), m_ptMouseCurrent.y - r * (float)Math.Sin(3.1415926 / 3));
                List<PointF> alist2 = new List<PointF>();
                // The left tick mirrors the right one: it starts 4 px left of the other arc end
                // and turns 4 px down.
                alist2.Add(new PointF(p2.X - a, p2.Y));
                alist2.Add(p2);
                alist2.Add(new PointF(p2.X, p2.Y + a));
                grCanvas.DrawLines(tempPen, alist2.ToArray());

            }
            // The flag is cleared outside the if block, so it is false after every paint whether
            // or not it was set.
            isDrawRotateCursor = false;
        }
        /// <summary>
        /// Order matters: _OnCanvas_Paint first blits a full-size bitmap at (0, 0), and the 3D
        /// overlay and the cursor are then drawn over it.
        /// </summary>
        void pictureBox_Canvas_Paint(object sender, PaintEventArgs e)
        {
            // All three calls draw on the same e.Graphics, so each later call draws over the one
            // before it.
            _OnCanvas_Paint(ref sender, ref e);
            draw3DshapePic(e.Graphics);
            _drawCursor(e.Graphics);
        }

        /// <summary>
        /// The ruler, unit-panel and size-change handlers only forward to their ref-taking
        /// implementations. The ref lets the callee replace the handler's local copies, not the
        /// caller's.
        /// </summary>
        void pictureBox_HorRuler_Paint(object sender, PaintEventArgs e)
        {
            _OnHorRuler_Paint(ref sender, ref e);
        }

        void pictureBox_VerRuler_Paint(object sender, PaintEventArgs e)
        {
            _OnVerRuler_Paint(ref sender, ref e);
        }

        void panel_Unit_Paint(object sender, PaintEventArgs e)
        {
            _OnUnit_Paint(ref sender, ref e);
        }

        private void UserControl_ZoomView_SizeChanged(object sender, EventArgs e)
        {
            _OnCanvas_SizeChanged(ref sender, ref e);
        }

        /// <summary>
        /// Ruler and unit panels use a double buffer sized to the clip rectangle to avoid flicker.
        /// </summary>
        void _OnHorRuler_Paint(ref object sender, ref PaintEventArgs e)
        {
            // The buffer is allocated over the clip rectangle, so only the invalidated region is
            // drawn off-screen. Render then copies that region to the screen in one step, which
            // avoids flicker.
            Rectangle rectAE = e.ClipRectangle;
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            BufferedGraphics bufferGraph = currentContext.Allocate(e.Graphics, e.ClipRectangle);
            Graphics grCanvas = bufferGraph.Graphics;
            grCanvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            grCanvas.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            // The buffer is cleared with the control's BackColor, so the ruler background matches
            // the user control.
            grCanvas.Clear(this.BackColor);

            _DrawHorRuler(ref grCanvas);


            // Render must run before disposal, because the buffer's drawing is lost once
            // bufferGraph is disposed.
            bufferGraph.Render(e.Graphics);
            grCanvas.Dispose();
            bufferGraph.Dispose();

        }

        /// <summary>
        /// This follows the same buffered pattern as the horizontal ruler; only the draw call
        /// differs.
        /// </summary>
        void _OnVerRuler_Paint(ref object sender, ref PaintEventArgs e)
        {
            Rectangle rectAE = e.ClipRectangle;
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            BufferedGraphics bufferGraph = currentContext.Allocate(e.Graphics, e.ClipRectangle);
            Graphics grCanvas = bufferGraph.Graphics;
            grCanvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            grCanvas.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            grCanvas.Clear(this.BackColor);

            _DrawVerRuler(ref grCanvas);

            bufferGraph.Render(e.Graphics);
            grCanvas.Dispose();
            bufferGraph.Dispose();
        }

        /// <summary>
        /// This uses the same buffered pattern again for the unit panel, with _DrawUnit as the draw
        /// call.
        /// </summary>
        void _OnUnit_Paint(ref object sender, ref PaintEventArgs e)
        {
            Rectangle rectAE = e.ClipRectangle;
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            BufferedGraphics bufferGraph = currentContext.Allocate(e.Graphics, e.ClipRectangle);
            Graphics grCanvas = bufferGraph.Graphics;
            grCanvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            grCanvas.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            grCanvas.Clear(this.BackColor);

            _DrawUnit(ref grCanvas);

            bufferGraph.Render(e.Graphics);
            grCanvas.Dispose();
            bufferGraph.Dispose();
        }
        #endregion
        #region Mouse & Wheel Event(2)

        /// <summary>
        /// The wheel zooms only when modifications are allowed and the mode is Default or
        /// PointEdit, so other modes do not lose their in-progress geometry.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Without modification permission the wheel is ignored completely, in every edit mode.
            if (!modifyPerm)
            {
                return;
            }
            if (EEditMode.Default == m_eEditMode || EEditMode.PointEdit == m_eEditMode)
            {
                _OnCanvas_MouseWheel(ref e);
            }
        }
 
        //  鼠标按住事件
        private void pictureBox_Canvas_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // MouseDown and MouseMove both return early without permission, so no drag or edit
                // can begin.
                if (!modifyPerm)
                {
                    return;
                }
                // Exceptions are caught here, so a failure is logged and shown in a message box
                // instead of leaving the event handler.
                _OnCanvas_MouseDown(ref sender, ref e);
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("pictureBox_Canvas_MouseDown Error:" + ex.ToString());
                MessageBox.Show("pictureBox_Canvas_MouseDown Error:" + ex.ToString());
            }
        }
        //  鼠标在画板上移动
        private void pictureBox_Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (!modifyPerm)
                {
                    return;
                }
                _OnCanvas_MouseMove(ref sender, ref e);
            }
            catch (Exception ex)
            {
                // Unlike the down and up handlers, an error here is only shown in a message box
                // and is not written to the log.
                MessageBox.Show("pictureBox_Canvas_MouseMove Error:" + ex.ToString());
            }
        }
        //  鼠标按键抬起来
        private void pictureBox_Canvas_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // MouseUp has no modifyPerm check, so it always reaches _OnCanvas_MouseUp, even
                // when the other mouse handlers returned early.
                _OnCanvas_MouseUp(ref sender, ref e);
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("pictureBox_Canvas_MouseUp Error:" + ex.ToString());
                MessageBox.Show("pictureBox_Canvas_MouseUp Error:" + ex.ToString());
            }
        }
        // 鼠标右键菜单显示判断
        void Judge_ContextMenu_Mode()
        {
            #region new 20150114 for 按钮菜单发生改变
            // Menu entries are addressed by fixed index into contextMenuStrip_Operate.Items, so
            // reordering or inserting items in the designer changes which command each line
            // enables. Indices 9 and 10 are never set here.
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                if (m_SelectionManager.GetSelectedEntityCount() == 1)
                {
                    // The first Barcode test wins, so a single selected barcode always takes this
                    // branch, with items 5 and 6 on and both edit items off.
                    if (m_SelectionManager.GetSelectedEntityList()[0].ShapeType == LorderiaShapeType.Barcode)
                    {
                        contextMenuStrip_Operate.Items[0].Enabled = true;
                        contextMenuStrip_Operate.Items[1].Enabled = true;
                        contextMenuStrip_Operate.Items[2].Enabled = true;
                        contextMenuStrip_Operate.Items[3].Enabled = true;
                        contextMenuStrip_Operate.Items[4].Enabled = true;
                        contextMenuStrip_Operate.Items[7].Enabled = true;
                        contextMenuStrip_Operate.Items[5].Enabled = true;
                        contextMenuStrip_Operate.Items[6].Enabled = true;
                        contextMenuStrip_Operate.Items[8].Enabled = false;
                        contextMenuStrip_Operate.Items[11].Enabled = true;
                        ToolStripMenuItem_TextEdit.Enabled = false;
                        ToolStripMenuItem_barcodeEdit.Enabled = false;
                    }
                    else if (m_SelectionManager.GetSelectedEntityList()[0].ShapeType == LorderiaShapeType.Text)
                    {
                        // The cast requires the selected Text shape to be an HM_Text2D; any other
                        // type throws InvalidCastException. Item 8 is enabled only for jump-number
                        // text.
                        if (((HM_Text2D)m_SelectionManager.GetSelectedEntityList()[0]).IsJumpNumber)
                        {
                            contextMenuStrip_Operate.Items[0].Enabled = true;
                            contextMenuStrip_Operate.Items[1].Enabled = true;
                            contextMenuStrip_Operate.Items[2].Enabled = true;
                            contextMenuStrip_Operate.Items[3].Enabled = true;
                            contextMenuStrip_Operate.Items[4].Enabled = true;
                            contextMenuStrip_Operate.Items[7].Enabled = true;
                            contextMenuStrip_Operate.Items[5].Enabled = false;
                            contextMenuStrip_Operate.Items[6].Enabled = false;
                            contextMenuStrip_Operate.Items[8].Enabled = true;
                            contextMenuStrip_Operate.Items[11].Enabled = true;
                            ToolStripMenuItem_TextEdit.Enabled = true;
                            ToolStripMenuItem_barcodeEdit.Enabled = false;
                        }
                        else
                        {
                            contextMenuStrip_Operate.Items[0].Enabled = true;
                            contextMenuStrip_Operate.Items[1].Enabled = true;
                            contextMenuStrip_Operate.Items[2].Enabled = true;
                            contextMenuStrip_Operate.Items[3].Enabled = true;
                            contextMenuStrip_Operate.Items[4].Enabled = true;
                            contextMenuStrip_Operate.Items[7].Enabled = true;
                            contextMenuStrip_Operate.Items[5].Enabled = false;
                            contextMenuStrip_Operate.Items[6].Enabled = false;
                            contextMenuStrip_Operate.Items[8].Enabled = false;
                            contextMenuStrip_Operate.Items[11].Enabled = true;
                            ToolStripMenuItem_TextEdit.Enabled = true;
                            ToolStripMenuItem_barcodeEdit.Enabled = false;
                        }
                    }
                    else if (m_SelectionManager.GetSelectedEntityList()[0].ShapeType == LorderiaShapeType.Barcode)
                    {
                        contextMenuStrip_Operate.Items[0].Enabled = true;
                        contextMenuStrip_Operate.Items[1].Enabled = true;
                        contextMenuStrip_Operate.Items[2].Enabled = true;
                        contextMenuStrip_Operate.Items[3].Enabled = true;
                        contextMenuStrip_Operate.Items[4].Enabled = true;
                        contextMenuStrip_Operate.Items[7].Enabled = true;
                        contextMenuStrip_Operate.Items[5].Enabled = false;
                        contextMenuStrip_Operate.Items[6].Enabled = false;
                        contextMenuStrip_Operate.Items[8].Enabled = false;
                        contextMenuStrip_Operate.Items[11].Enabled = true;
                        ToolStripMenuItem_TextEdit.Enabled = false;
                        ToolStripMenuItem_barcodeEdit.Enabled = true;
                    }
                    else
                    {
                        // Any other single shape gets items 0-4, 7, 11 and 12 enabled, items 5, 6
                        // and 8 disabled, and neither edit item.
                        contextMenuStrip_Operate.Items[0].Enabled = true;
                        contextMenuStrip_Operate.Items[1].Enabled = true;
                        contextMenuStrip_Operate.Items[2].Enabled = true;
                        contextMenuStrip_Operate.Items[3].Enabled = true;
                        contextMenuStrip_Operate.Items[4].Enabled = true;
                        contextMenuStrip_Operate.Items[7].Enabled = true;
                        contextMenuStrip_Operate.Items[5].Enabled = false;
                        contextMenuStrip_Operate.Items[6].Enabled = false;
                        contextMenuStrip_Operate.Items[8].Enabled = false;
                        contextMenuStrip_Operate.Items[11].Enabled = true;
                        contextMenuStrip_Operate.Items[12].Enabled = true;
                        ToolStripMenuItem_TextEdit.Enabled = false;
                        ToolStripMenuItem_barcodeEdit.Enabled = false;
                    }
                }
                else if (m_SelectionManager.GetSelectedEntityCount() >= 2)
                {

                    // The flag actually tests DrawingBarCode despite its name. Items 5 and 6 swap
                    // when the selection is not a single all-barcode group. In practice, with two
                    // or more selected, the else branch is unreachable, because an all-barcode
                    // selection always has a count above 1.
                    bool bPolyline = true;
                    // bPolyline stays true only while every selected shape is a barcode, and
                    // PolylineCount counts the barcodes.
                    int PolylineCount = 0;
                    for (int i = 0; i < m_SelectionManager.GetSelectedEntityCount(); i++)
                    {
                        if (m_SelectionManager.GetSelectedEntityList()[i].ShapeType != LorderiaShapeType.Barcode)
                        {
                            bPolyline = false;
                        }
                        else
                        {
                            PolylineCount++;
                        }

                    }
                    // Two barcodes give bPolyline true and PolylineCount 2. One barcode plus one
                    // text gives bPolyline false. Both cases enable item 5 and disable item 6.
                    if (bPolyline == false || PolylineCount > 1)
                    {
                        // With several shapes selected, only items 5, 6 and 8 are set. Items 0-4,
                        // 7 and 11 and both edit items keep whatever the previous call left.
                        contextMenuStrip_Operate.Items[5].Enabled = true;
                        contextMenuStrip_Operate.Items[6].Enabled = false;
                        contextMenuStrip_Operate.Items[8].Enabled = false;
                    }
                    else
                    {
                        contextMenuStrip_Operate.Items[5].Enabled = false;
                        contextMenuStrip_Operate.Items[6].Enabled = true;
                        contextMenuStrip_Operate.Items[8].Enabled = false;

                    }
                }
                // Item 12 is enabled for any non-empty selection. For a single item this overrides
                // the per-type branches above it.
                contextMenuStrip_Operate.Items[12].Enabled = true;
            }
            else
            {
                // The selection count is always zero here, so the clipboard alone decides whether
                // item 2 is enabled.
                if (m_SelectionManager.GetCopyEntitiesList().Count <= 0 && m_SelectionManager.GetSelectedEntityCount() <= 0)
                {
                    contextMenuStrip_Operate.Items[0].Enabled = false;
                    contextMenuStrip_Operate.Items[1].Enabled = false;
                    contextMenuStrip_Operate.Items[2].Enabled = false;
                    contextMenuStrip_Operate.Items[3].Enabled = false;
                    contextMenuStrip_Operate.Items[4].Enabled = false;
                    contextMenuStrip_Operate.Items[7].Enabled = false;
                    contextMenuStrip_Operate.Items[5].Enabled = false;
                    contextMenuStrip_Operate.Items[6].Enabled = false;
                    contextMenuStrip_Operate.Items[8].Enabled = false;
                    contextMenuStrip_Operate.Items[11].Enabled = false;
                    contextMenuStrip_Operate.Items[12].Enabled = false;
                    ToolStripMenuItem_TextEdit.Enabled = false;
                    ToolStripMenuItem_barcodeEdit.Enabled = false;
                }
                else if (m_SelectionManager.GetCopyEntitiesList().Count > 0 && m_SelectionManager.GetSelectedEntityCount() <= 0)
                {
                    // With something on the clipboard but nothing selected, item 2 is the only
                    // entry enabled.
                    contextMenuStrip_Operate.Items[0].Enabled = false;
                    contextMenuStrip_Operate.Items[1].Enabled = false;
                    contextMenuStrip_Operate.Items[2].Enabled = true;
                    contextMenuStrip_Operate.Items[3].Enabled = false;
                    contextMenuStrip_Operate.Items[4].Enabled = false;
                    contextMenuStrip_Operate.Items[7].Enabled = false;
                    contextMenuStrip_Operate.Items[5].Enabled = false;
                    contextMenuStrip_Operate.Items[6].Enabled = false;
                    contextMenuStrip_Operate.Items[8].Enabled = false;
                    contextMenuStrip_Operate.Items[11].Enabled = false;
                    contextMenuStrip_Operate.Items[12].Enabled = false;
                    ToolStripMenuItem_TextEdit.Enabled = false;
                    ToolStripMenuItem_barcodeEdit.Enabled = false;
                }
            }
            #endregion
            // Item 13 depends on whether the document has any shapes at all, not on the selection.
            List<LorderiaShape> shapelist1 = new List<LorderiaShape>();
            // GetAllEntities fills the list passed by ref; only its count is used here.
            m_core.GetAllEntities(ref shapelist1);
            if (shapelist1.Count > 0)
            {
                contextMenuStrip_Operate.Items[13].Enabled = true;
            }
            else
            {
                contextMenuStrip_Operate.Items[13].Enabled = false;

            }
            // The close-point item uses Visible rather than Enabled, so it is hidden entirely
            // outside PointEdit mode.
            if (EditMode == EEditMode.PointEdit)
            {
                ToolStripMenuItem_EditPointClosed.Visible = true;
            }
            else
            {
                ToolStripMenuItem_EditPointClosed.Visible = false;

            }
        }
        // 鼠标右键菜单按键判断
        void Context_MenuDisPlay_Judge(Operater_Mode mode)
        {
            // Cut enables items 0-4 and 7 and leaves 5, 6, 8 and the edit items unchanged. Copy
            // and Paste also switch those off, and differ only in item 4. The other modes change
            // nothing.
            switch (mode)
            {
                case Operater_Mode.Cut:
                    contextMenuStrip_Operate.Items[0].Enabled = true;
                    contextMenuStrip_Operate.Items[1].Enabled = true;
                    contextMenuStrip_Operate.Items[2].Enabled = true;
                    contextMenuStrip_Operate.Items[3].Enabled = true;
                    contextMenuStrip_Operate.Items[4].Enabled = true;
                    contextMenuStrip_Operate.Items[7].Enabled = true;
                    break;
                case Operater_Mode.Copy:
                    contextMenuStrip_Operate.Items[0].Enabled = true;
                    contextMenuStrip_Operate.Items[1].Enabled = true;
                    contextMenuStrip_Operate.Items[2].Enabled = true;
                    contextMenuStrip_Operate.Items[3].Enabled = true;
                    contextMenuStrip_Operate.Items[4].Enabled = false;
                    contextMenuStrip_Operate.Items[7].Enabled = true;
                    contextMenuStrip_Operate.Items[5].Enabled = false;
                    contextMenuStrip_Operate.Items[6].Enabled = false;
                    contextMenuStrip_Operate.Items[8].Enabled = false;
                    ToolStripMenuItem_TextEdit.Enabled = false;
                    ToolStripMenuItem_barcodeEdit.Enabled = false;

                    break;
                case Operater_Mode.Paste:
                    contextMenuStrip_Operate.Items[0].Enabled = true;
                    contextMenuStrip_Operate.Items[1].Enabled = true;
                    contextMenuStrip_Operate.Items[2].Enabled = true;
                    contextMenuStrip_Operate.Items[3].Enabled = true;
                    contextMenuStrip_Operate.Items[4].Enabled = true;
                    contextMenuStrip_Operate.Items[7].Enabled = true;
                    contextMenuStrip_Operate.Items[5].Enabled = false;
                    contextMenuStrip_Operate.Items[6].Enabled = false;
                    contextMenuStrip_Operate.Items[8].Enabled = false;
                    ToolStripMenuItem_TextEdit.Enabled = false;
                    ToolStripMenuItem_barcodeEdit.Enabled = false;
                    break;
                case Operater_Mode.Delete:
                    break;
                case Operater_Mode.All_Select:
                    break;
                case Operater_Mode.Group:
                    break;
                case Operater_Mode.UnGroup:
                    break;
                case Operater_Mode.RunTo_Origin:
                    break;
                case Operater_Mode.Jump_Num:
                    break;
            }
        }
        /// <summary>
        /// 获取缩放中心点（选中图形中心或原点）并缩放视图
        /// </summary>
        /// <param name="zDelta"></param>
        public void _ZoomInOut(double zDelta)
        {
            Point_t ptZoomCenter = new Point_t();
            float fPixelOffsetX = 0; float fPixelOffsetY = 0;
            if (m_SelectionManager.GetSelectedEntityCount() <= 0)
            {
                // With nothing selected, the zoom centre is the pixel of world value 0, truncated
                // to int; for example, 250.7 becomes 250.
                float fPixelX = GetPixelFromValueX(0);
                float fPixelY = GetPixelFromValueY(0);
                ptZoomCenter.x = (int)fPixelX;
                ptZoomCenter.y = (int)fPixelY;
            }
            else
            {
                double ddbOriginLeft = m_SelectionManager.GetLeftBound();
                double ddbOriginRight = m_SelectionManager.GetRightBound();
                double ddbOriginTop = m_SelectionManager.GetTopBound();
                double ddbOriginBottom = m_SelectionManager.GetBottomBound();
                fPixelOffsetX = GetPixelFromValueX(ddbOriginLeft);
                fPixelOffsetY = GetPixelFromValueY(ddbOriginTop);
                float fPixelX2 = GetPixelFromValueX(ddbOriginRight);
                float fPixelY2 = GetPixelFromValueY(ddbOriginBottom);
                // The centre is the midpoint of the selection's pixel bounds. For example, left
                // 100 and right 300 give x = 200.
                ptZoomCenter.x = (int)((fPixelOffsetX + fPixelX2) / 2);
                ptZoomCenter.y = (int)((fPixelOffsetY + fPixelY2) / 2);
            }

            _ZoomInOut(zDelta, ptZoomCenter);
        }
        /// <summary>
        /// 以中心点缩放视图
        /// </summary>
        /// <param name="zDelta"></param>
        /// <param name="ptZoomCenter"></param>
        public void _ZoomInOut(double zDelta, Point_t ptZoomCenter)
        {
            float fOffsetX = 0; float fOffsetY = 0;
            // The world values under the zoom centre are read before the factor changes, so they
            // can be located again after the zoom.
            double fCenterXInMM = GetValueFromPixelX(ptZoomCenter.x);
            double fCenterYInMM = GetValueFromPixelY(ptZoomCenter.y);

            double xoffsetInMM = fCenterXInMM;
            double yoffsetInMM = fCenterYInMM;

            float fCenterPixelX = 0; float fCenterPixelY = 0;
            double fNewFactor = m_fZoomFactor;
            // Zooming in doubles the factor with no upper limit. Zooming out halves it only while
            // it is above 1: 4 goes to 2 and then 1, then stays; 1.5 goes to 0.75 and stops. A
            // zDelta of 0 changes no factor.
            if (zDelta > 0)
            {
                fNewFactor *= 2;
                SetZoomFactor(fNewFactor);
            }
            else if (zDelta < 0 && m_fZoomFactor > 1)
            {
                fNewFactor *= 0.5;
                SetZoomFactor(fNewFactor);
            }
            fCenterPixelX = GetPixelFromValueX(xoffsetInMM);
            fCenterPixelY = GetPixelFromValueY(yoffsetInMM);

            // This is the distance the zoom moved that world point on screen. For example, a
            // centre at pixel 400 whose point now maps to 520 gives -120, which is added to cx to
            // move the view back.
            fOffsetX = ptZoomCenter.x - fCenterPixelX;
            fOffsetY = ptZoomCenter.y - fCenterPixelY;

            m_szCenterOffSet.cx += fOffsetX;
            m_szCenterOffSet.cy += fOffsetY;

            SaveCanvasCenter(true);
        }
        /// <summary>
        /// 自动缩放至，图像中轴可视位置
        /// </summary>
        public void _ZoomArea_ContentFitCanvas()
        {
            //缩放至内容
            if (m_SelectionManager.GetSelectedEntityCount() <= 0)
            {
                // With no selection nothing happens, not even a repaint.
                return;
            }

            PointF_t ptStart = new PointF_t();
            PointF_t ptEnd = new PointF_t();

            double ddbOriginLeft = m_SelectionManager.GetLeftBound();
            double ddbOriginRight = m_SelectionManager.GetRightBound();
            double ddbOriginTop = m_SelectionManager.GetTopBound();
            double ddbOriginBottom = m_SelectionManager.GetBottomBound();

            // The bounds are converted to current pixels, because the overload measures the box
            // against the canvas's pixel size.
            float fPixelX = GetPixelFromValueX(ddbOriginLeft);
            float fPixelY = GetPixelFromValueY(ddbOriginTop);
            float fPixelX2 = GetPixelFromValueX(ddbOriginRight);
            float fPixelY2 = GetPixelFromValueY(ddbOriginBottom);
            ptStart.x = fPixelX;
            ptStart.y = fPixelY;
            ptEnd.x = fPixelX2;
            ptEnd.y = fPixelY2;

            _ZoomArea_ContentFitCanvas(ptStart, ptEnd);

            // The canvas and both rulers are invalidated so they repaint at the new zoom; the unit
            // panel is not invalidated.
            pictureBox_Canvas.Invalidate();
            pictureBox_HorRuler.Invalidate();
            pictureBox_VerRuler.Invalidate();
        }
        /// <summary>
        /// 根据参考点，确定缩放比例
        /// </summary>
        /// <param name="ptStart">参考点1</param>
        /// <param name="ptEnd">参考点2</param>
        void _ZoomArea_ContentFitCanvas(PointF_t ptStart, PointF_t ptEnd)
        {
            //视图自动居中
            PointF_t ptSrcPixelCenter = new PointF_t();
            // This is the box centre in current pixels, which is the midpoint of its two corners.
            ptSrcPixelCenter.x = Convert.ToSingle(ptStart.x + ptEnd.x) / 2;
            ptSrcPixelCenter.y = Convert.ToSingle(ptStart.y + ptEnd.y) / 2;

            PointF_t ptDstPixelCenter = new PointF_t();
            ptDstPixelCenter.x = Convert.ToSingle(pictureBox_Canvas.Width) / 2;
            ptDstPixelCenter.y = Convert.ToSingle(pictureBox_Canvas.Height) / 2;

            // The offset is replaced, not added to. For example, an 800x600 canvas and a box
            // centre at (200, 150) give an offset of (400 - 200, 300 - 150) = (200, 150).
            m_szCenterOffSet.cx = ptDstPixelCenter.x - ptSrcPixelCenter.x;
            m_szCenterOffSet.cy = ptDstPixelCenter.y - ptSrcPixelCenter.y;

            SaveCanvasCenter(true);
            //自动缩放
            float fDstRate = Convert.ToSingle(pictureBox_Canvas.Width) / Convert.ToSingle(pictureBox_Canvas.Height);
            // The box rate is width over height in pixels, so it can be compared with the canvas
            // rate to find the limiting side.
            float fSrcRate = Convert.ToSingle(Math.Abs(ptStart.x - ptEnd.x)) / Convert.ToSingle(Math.Abs(ptStart.y - ptEnd.y));

            double fScale = 1.0;
            // A canvas wider (relatively) than the box means height limits the fit. For example,
            // with an 800x600 canvas (1.33) and a 100x100 box (1.0), the scale is 600/100 = 6.
            if (fDstRate > fSrcRate)
            {
                fScale = Convert.ToSingle(pictureBox_Canvas.Height) / Convert.ToSingle(Math.Abs(ptStart.y - ptEnd.y));
            }
            else
            {
                // Width limits the fit here. For example, an 800x600 canvas (1.33) and a 200x100
                // box (2.0) give a scale of 800 / 200 = 4.
                fScale = Convert.ToSingle(pictureBox_Canvas.Width) / Convert.ToSingle(Math.Abs(ptStart.x - ptEnd.x));
            }

            //zoom
            float fOffsetX = 0; float fOffsetY = 0;
            // The world point at the canvas centre is captured before SetZoomFactor so the offset
            // correction below can pin it in place.
            double _fCurCenterXInMM = GetValueFromPixelX(ptDstPixelCenter.x);
            double _fCurCenterYInMM = GetValueFromPixelY(ptDstPixelCenter.y);

            double xoffsetInMM = _fCurCenterXInMM;
            double yoffsetInMM = _fCurCenterYInMM;

            float fCenterPixelOffsetX = 0; float fCenterPixelOffsetY = 0;
            // The scale multiplies the current factor, because the box was measured at the current
            // zoom; a factor of 2 and a scale of 4 give 8. There is no margin, so the limiting
            // side fills the canvas exactly, and unlike _ZoomInOut there is no lower bound.
            double fNewFactor = m_fZoomFactor; fNewFactor *= fScale; SetZoomFactor(fNewFactor);
            fCenterPixelOffsetX = GetPixelFromValueX(xoffsetInMM);
            fCenterPixelOffsetY = GetPixelFromValueY(yoffsetInMM);

            // This is the same correction as in _ZoomInOut, with the canvas centre as the fixed
            // pixel.
            fOffsetX = ptDstPixelCenter.x - fCenterPixelOffsetX;
            fOffsetY = ptDstPixelCenter.y - fCenterPixelOffsetY;

            m_szCenterOffSet.cx  += fOffsetX;
            m_szCenterOffSet.cy  += fOffsetY;

            SaveCanvasCenter(true);
        }

        #endregion
    }
}
