/*
 * Models a rectangular grid as a list of independent line segments in Vertices, stored two entries
 * per segment: four outline edges first, then the interior column lines, then the interior row
 * lines. In insert mode, two left clicks and the mouse moves between them produce a rubber-banded
 * rectangle, and refreshGrid rebuilds the interior lines from the current corners after the counts
 * change. Drawing, hit testing, PLT export, UDM binary generation and 3D data all read Vertices
 * two entries at a time. Interactive edits follow Edit_Start (snapshot), then pan, rotate or scale
 * computed from that snapshot, then Edit_End. FindExtents and RefreshLocationSystem bring width,
 * height, angle and the anchor location back in line with the vertices after a change. The view in
 * m_view must be set before drawing, mouse handling or hit testing, because those convert between
 * value and pixel coordinates through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using System.Drawing;
using System.Drawing.Drawing2D;
using CalvaLio;
using FileRead;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using Lorderia.Framework.Shapes.Manipulator;

namespace DrataTix
{
    /// <summary>
    /// A grid shape built on the polyline base. Vertices holds start/end pairs, not a connected
    /// path, so an even count is expected everywhere.
    /// </summary>
    [Serializable]
    public class HM_Grid : LorderiaPolyline, I_HM_EntityCommon
    {
        //这个是父窗口
        private UserControl_ZoomView m_view;

        /// <summary>
        /// The row and column counts start at 0. CalculateGridVertices draws count-1 interior
        /// lines, so a count of 0 or 1 produces only the outline until the properties are set.
        /// </summary>
        private Int32 m_NumofRow = 0;
        private Int32 m_NumofColumn = 0;

        /// <summary>
        /// Kept in degrees in 0-360 by FindExtents and the Angle getter, which derive it from the
        /// top edge. The Angle setter uses it as the current angle when it works out a rotation
        /// delta.
        /// </summary>
        private double gridAngle = 0.00;

        /// <summary>
        /// A reusable scratch point. During insertion it holds the first click, which serves as the
        /// fixed corner of the rubber band. The snapshot loops also use it to copy coordinates, and
        /// because PointF is a struct, each Add stores an independent value.
        /// </summary>
        private PointF tempPoint = new PointF();
        /// <summary>
        /// A snapshot of the vertex coordinates taken by Edit_Start. Pan, rotate and extent compute
        /// new positions from it, so it must match Vertices in length until Edit_End clears it.
        /// </summary>
        private List<PointF> tempEditPointList = new List<PointF>();

        /// <summary>
        /// Holds the offset returned by Gen_RecycleHead in UDMGenBin, so that Gen_RecycleTail can
        /// refer back to the head.
        /// </summary>
        private uint noffset = 0;
        /// <summary>
        /// Holds the packet index read when the recycle head was written, and is passed to the
        /// matching tail.
        /// </summary>
        private byte Addr = 0;

        /// <summary>
        /// The type code passed to both the recycle head and the recycle tail in the multi-pass UDM
        /// output.
        /// </summary>
        private const byte UdmGridType = 10;

        /// <summary>
        /// Sets the shape type and attaches a polyline manipulator. The view is stored for the
        /// pixel conversions used later.
        /// </summary>
        public HM_Grid(UserControl_ZoomView _view)
        {
            m_view = _view;
            this.entityType = LorderiaShapeType.TalsaRa_GridShape;
            this.Manipulator = new PolylineManipulator();
        }

        /// <summary>
        /// Replaces the view reference. The serialization constructor does not set m_view, so a
        /// deserialized grid needs this call before any method that uses m_view.
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }

        /// <summary>
        /// Copies the row and column counts through their setters, which ignore values of zero or
        /// less, so a source with zero counts leaves the clone at its default of 0. Each vertex is
        /// copied into a new point object, so editing the clone leaves the source unchanged. The
        /// clone shares this grid's view.
        /// </summary>
        public override LorderiaShape Clone()
        {
            HM_Grid grid = new HM_Grid(m_view);
            // Clone the individual data fields
            CopyEntityFields(grid);
            grid.NumberofROW = this.NumberofROW;
            grid.NumberofCloumn = this.NumberofCloumn;
            // Clone the specific data fields for this derived type here.
            foreach (LorderiaPoint vertex in this.Vertices)
            {
                grid.Vertices.Add(new LorderiaPoint(vertex.X, vertex.Y));
            }
            grid.ColorRGB = this.ColorRGB;

            grid.LocationX = this.LocationX;
            grid.LocationY = this.LocationY;
            return grid;
        }

        /// <summary>
        /// Reads the keys written by GetObjectData. gridAngle is read as a double and stored
        /// through a float cast.
        /// </summary>
        protected HM_Grid(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            NumberofROW = info.GetInt32("NumberofROW");
            NumberofCloumn = info.GetInt32("NumberofCloumn");
            this.Vertices = (List<LorderiaPoint>)info.GetValue("Vertices", typeof(List<LorderiaPoint>));

            this.gridAngle = (float)info.GetDouble("gridAngle");
        }

        // Function for serialization of the shape.
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the ones the serialization constructor reads.
            info.AddValue("NumberofROW", NumberofROW);
            info.AddValue("NumberofCloumn", NumberofCloumn);
            info.AddValue("Vertices", this.Vertices);
            info.AddValue("gridAngle", this.gridAngle);
            // Lastly serialize the complete base class so it is not lost.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The argument must be an HM_Property_Grid, otherwise the cast throws
        /// InvalidCastException. The property object then applies its values to this grid.
        /// </summary>
        public override void HM_SetObjectParam(object theParam)
        {
            HM_Property_Grid param = (HM_Property_Grid)theParam;
            param.RestoreParam(this);
        }

        /// <summary>
        /// Returns a new property object built from this grid's current state, in the form
        /// HM_SetObjectParam accepts back.
        /// </summary>
        public override object HM_GetObjectParam()
        {
            return new HM_Property_Grid(this);
        }

        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {
        }

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {
        }

        /// <summary>
        /// Returns true only when the rectangle is finished. In insert mode, click 0 stores the
        /// anchor and returns false. Click 1 fixes the opposite corner, builds the vertices and
        /// returns true. Other modes, later clicks and an already finished plot return false.
        /// </summary>
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
            {
            }
            else if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    if (nMouseClickCounter == 0)
                    {
                        tempPoint = new PointF((float)ptVal.x, (float)ptVal.y);
                        m_bPlotFinished = false;
                        return m_bPlotFinished;
                    }
                    else if (nMouseClickCounter == 1)
                    {
                        getBoundPoint(tempPoint, new PointF((float)ptVal.x, (float)ptVal.y));
                        m_bPlotFinished = true;
                        return m_bPlotFinished;
                    }
                }
                else
                    return false;
            }
            else
                return false;
            return false;
        }

        /// <summary>
        /// In insert mode, a right click with the counter at 2 marks the plot as finished and
        /// returns true. Every other case returns false.
        /// </summary>
        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
            {
            }
            else if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    if (nMouseClickCounter == 2)
                    {
                        m_bPlotFinished = true;
                        return m_bPlotFinished;
                    }
                }
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Rubber-banding: while the plot is unfinished, each move rebuilds all vertices from the
        /// stored anchor to the cursor, so the preview shows the interior lines as well as the
        /// outline.
        /// </summary>
        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    getBoundPoint(tempPoint, new PointF((float)ptVal.x, (float)ptVal.y));
                    return m_bPlotFinished;
                }
            }
            return false;
        }

        /// <summary>
        /// Every mode branch is empty, so this always returns true.
        /// </summary>
        public override bool OnLButtonUp(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
            {
            }
            else if (m_view.EditMode == EEditMode.Insert)
            {
            }
            else if (m_view.EditMode == EEditMode.Move)
            {
            }
            else if (m_view.EditMode == EEditMode.Zoom)
            {
            }
            return true;
        }

        #region shift,ctrl控制
        /// <summary>
        /// With Ctrl held, the second point's Y is set so that |dY| equals |dX|, which gives a
        /// square. For an anchor at (0,0): (5,3) becomes (5,5), (5,-3) becomes (5,-5), (-5,3)
        /// becomes (-5,5) and (-5,-3) becomes (-5,-5). PointF is a struct, so these changes touch
        /// only the local copy. The min/max step then puts the larger Y on the upper corners,
        /// whatever the drag direction.
        /// </summary>
        void getBoundPoint(PointF firstPoint, PointF secondPoint)
        {
            if (m_view.bCtrlPressDown)
            {
                if ((secondPoint.X >= firstPoint.X) && (secondPoint.Y >= firstPoint.Y))
                { secondPoint.Y = firstPoint.Y + (secondPoint.X - firstPoint.X); }
                if ((secondPoint.X >= firstPoint.X) && (secondPoint.Y <= firstPoint.Y))
                { secondPoint.Y = firstPoint.Y - (secondPoint.X - firstPoint.X); }
                if ((secondPoint.X <= firstPoint.X) && (secondPoint.Y >= firstPoint.Y))
                { secondPoint.Y = firstPoint.Y - (secondPoint.X - firstPoint.X); }
                if ((secondPoint.X <= firstPoint.X) && (secondPoint.Y <= firstPoint.Y))
                { secondPoint.Y = firstPoint.Y + (secondPoint.X - firstPoint.X); }
            }

            float maxX = Math.Max(firstPoint.X, secondPoint.X);
            float minX = Math.Min(firstPoint.X, secondPoint.X);
            float maxY = Math.Max(firstPoint.Y, secondPoint.Y);
            float minY = Math.Min(firstPoint.Y, secondPoint.Y);

            LorderiaPoint leftUpPoint = new LorderiaPoint(minX, maxY);
            LorderiaPoint rightUpPoint = new LorderiaPoint(maxX, maxY);
            LorderiaPoint rightDownPoint = new LorderiaPoint(maxX, minY);
            LorderiaPoint leftDownPoint = new LorderiaPoint(minX, minY);

            CalculateGridVertices(leftUpPoint, rightUpPoint, rightDownPoint, leftDownPoint);
        }
        /// <summary>
        /// Rebuilds the interior lines with the current row and column counts while keeping the
        /// current corners. It relies on the layout from CalculateGridVertices, where index 0 is
        /// the upper left corner, 1 the upper right, 3 the lower right and 5 the lower left.
        /// Interior points are interpolated along those edges, so a rotated grid stays rotated.
        /// </summary>
        public void refreshGrid() //修改grid后刷新图形
        {
            if ((this.Vertices == null) || (this.Vertices.Count < 1))
                return;
            LorderiaPoint leftUpPoint = new LorderiaPoint(this.Vertices[0].X, this.Vertices[0].Y);
            LorderiaPoint rightUpPoint = new LorderiaPoint(this.Vertices[1].X, this.Vertices[1].Y);
            LorderiaPoint rightDownPoint = new LorderiaPoint(this.Vertices[3].X, this.Vertices[3].Y);
            LorderiaPoint leftDownPoint = new LorderiaPoint(this.Vertices[5].X, this.Vertices[5].Y);

            CalculateGridVertices(leftUpPoint, rightUpPoint, rightDownPoint, leftDownPoint);

            RefreshLocationSystem();
        }
        /// <summary>
        /// Outline: each corner appears twice, because each edge is its own pair (LU-RU, RU-RD,
        /// RD-LD, LD-LU). Clone makes every list entry a separate object. In-place edits such as
        /// flips or SetLocation therefore change each entry exactly once, where a shared object
        /// would be changed twice. With 3 columns and 2 rows the list has 8 + 2*2 + 2*1 = 14
        /// vertices, which is 7 segments.
        /// </summary>
        void CalculateGridVertices(LorderiaPoint leftUpPoint, LorderiaPoint rightUpPoint, LorderiaPoint rightDownPoint, LorderiaPoint leftDownPoint)
        {
            this.Vertices.Clear();
            this.Vertices.Add(leftUpPoint);
            this.Vertices.Add(rightUpPoint);
            this.Vertices.Add(rightUpPoint.Clone());
            this.Vertices.Add(rightDownPoint);
            this.Vertices.Add(rightDownPoint.Clone());
            this.Vertices.Add(leftDownPoint);
            this.Vertices.Add(leftDownPoint.Clone());
            this.Vertices.Add(leftUpPoint.Clone());

            //Column
            for (int i = 0; i < NumberofCloumn - 1; i++)
            {
                // Column i+1 of NumberofCloumn is placed proportionally along the top and bottom
                // edges. For LU=(0,10) and RU=(30,10) with 3 columns, the top points are at x=10
                // and x=20.
                LorderiaPoint topPoint = new LorderiaPoint();
                topPoint.X = leftUpPoint.X + (rightUpPoint.X - leftUpPoint.X) * (i + 1) / NumberofCloumn;
                topPoint.Y = leftUpPoint.Y + (rightUpPoint.Y - leftUpPoint.Y) * (i + 1) / NumberofCloumn;
                LorderiaPoint bottomPoint = new LorderiaPoint();
                bottomPoint.X = leftDownPoint.X + (rightDownPoint.X - leftDownPoint.X) * (i + 1) / NumberofCloumn;
                bottomPoint.Y = leftDownPoint.Y + (rightDownPoint.Y - leftDownPoint.Y) * (i + 1) / NumberofCloumn;
                // The endpoints alternate direction from line to line, so the list runs as a
                // serpentine. Each segment's end is near the next segment's start, which shortens
                // the moves between lines when the list is output in order.
                if (i % 2 == 0)
                {
                    this.Vertices.Add(topPoint);
                    this.Vertices.Add(bottomPoint);
                }
                else
                {
                    this.Vertices.Add(bottomPoint);
                    this.Vertices.Add(topPoint);
                }
            }
            //Row
            for (int i = 0; i < NumberofROW - 1; i++)
            {
                // Row points are interpolated down the left and right edges in the same way. With
                // 2 rows between y=10 and y=0, the single interior row is at y=5.
                LorderiaPoint leftPoint = new LorderiaPoint();
                leftPoint.X = leftUpPoint.X + (leftDownPoint.X - leftUpPoint.X) * (i + 1) / NumberofROW;
                leftPoint.Y = leftUpPoint.Y + (leftDownPoint.Y - leftUpPoint.Y) * (i + 1) / NumberofROW;
                LorderiaPoint rightPoint = new LorderiaPoint();
                rightPoint.X = rightUpPoint.X + (rightDownPoint.X - rightUpPoint.X) * (i + 1) / NumberofROW;
                rightPoint.Y = rightUpPoint.Y + (rightDownPoint.Y - rightUpPoint.Y) * (i + 1) / NumberofROW;
                // The same alternation as the columns, so consecutive rows run left-right and then
                // right-left.
                if (i % 2 == 0)
                {
                    this.Vertices.Add(leftPoint);
                    this.Vertices.Add(rightPoint);
                }
                else
                {
                    this.Vertices.Add(rightPoint);
                    this.Vertices.Add(leftPoint);
                }
            }
        }
        #endregion

        #region 绘图
        //如果是暂时绘制出的图形：如选中后就是暂时图形
        public override void Draw_Temp(Graphics g)
        {
            // Each pair becomes its own figure through StartFigure, so no line joins the end of
            // one segment to the start of the next. This preview always uses a blue pen.
            int count = Vertices.Count;
            if (count <= 0)
                return;
            PointF first = new PointF(0.0f, 0.0f);
            PointF second = new PointF(0.0f, 0.0f);
            GraphicsPath path = new GraphicsPath();
            path.Reset();
            for (int i = 0; i < Vertices.Count - 1; i += 2)
            {
                first.X = m_view.GetPixelFromValueX(this.Vertices[i].X);
                first.Y = m_view.GetPixelFromValueY(this.Vertices[i].Y);
                second.X = m_view.GetPixelFromValueX(this.Vertices[i + 1].X);
                second.Y = m_view.GetPixelFromValueY(this.Vertices[i + 1].Y);
                path.StartFigure();
                path.AddLine(first, second);
            }
            g.DrawPath(Pens.Blue, path);
        }

        //画出图形
        public override void Draw_Final(Graphics g)
        {
            // The outline uses the same pairwise path as Draw_Temp, but with the shape's pen. A
            // null Graphics skips only the drawing; the hatch cache below is still maintained.
            int count = Vertices.Count;
            if (count <= 0)
                return;
            PointF first = new PointF(0.0f, 0.0f);
            PointF second = new PointF(0.0f, 0.0f);

            GraphicsPath path = new GraphicsPath();
            path.Reset();
            for (int i = 0; i < Vertices.Count - 1; i += 2)
            {
                first.X = m_view.GetPixelFromValueX(this.Vertices[i].X);
                first.Y = m_view.GetPixelFromValueY(this.Vertices[i].Y);
                second.X = m_view.GetPixelFromValueX(this.Vertices[i + 1].X);
                second.Y = m_view.GetPixelFromValueY(this.Vertices[i + 1].Y);
                path.StartFigure();
                path.AddLine(first, second);
            }
            // RefreshDataFor3D passes null, so the null check lets this method run only for the
            // hatch recompute.
            if (g != null)
                g.DrawPath(DrawPenColor, path);
            ///////当指定填充图案，并且路径数据不为空时进行填充绘制
            if (PatternDataList.Count > 0)
            {
                // The hatch points are rebuilt only when IsCalHatchDate is set. The flag is
                // cleared right away, so later redraws reuse the cached HatchPointData.
                if (IsCalHatchDate)
                {
                    CDrawEx.UpdateLoadedData(m_view, this, PatternDataList, HatchPointData);
                    IsCalHatchDate = false;
                }

                // Hatch data is read as start/end pairs, like the vertices, and each segment is
                // its own figure.
                GraphicsHatchPath.Reset();
                for (int i = 0; i < HatchPointData.Count - 1; i += 2)
                {
                    first.X = m_view.GetPixelFromValueX(this.HatchPointData[i].X);
                    first.Y = m_view.GetPixelFromValueY(this.HatchPointData[i].Y);
                    second.X = m_view.GetPixelFromValueX(this.HatchPointData[i + 1].X);
                    second.Y = m_view.GetPixelFromValueY(this.HatchPointData[i + 1].Y);
                    GraphicsHatchPath.StartFigure();
                    GraphicsHatchPath.AddLine(first, second);
                }

                if (g != null)
                    g.DrawPath(DrawPenColor, GraphicsHatchPath);
            }
            else//清空
            {
                // With no pattern selected, the cached hatch path and points are emptied.
                // IsRectangleOnEntity therefore stops matching hatch lines that are no longer
                // shown.
                GraphicsHatchPath.Reset();
                HatchPointData.Clear();
            }
        }

        /// <summary>
        /// ADDProximityPoint returns an empty list for this shape, so no proximity points come from
        /// a grid.
        /// </summary>
        public override void DrawProximityPoints(Graphics g)
        {
            ArrayList proximityList = new ArrayList();
            proximityList = ADDProximityPoint(proximityList);
            ArrayList showList = m_view.ToPixelFFromValue_LORDERIAPointEX(ref proximityList);
        }
        /// <summary>
        /// Clears the caller's list in place and returns that same list. Any points already in it
        /// are lost.
        /// </summary>
        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            proximityList.Clear();
            return proximityList;
        }
        #endregion

        #region 编辑
        /// <summary>
        /// Copies the current coordinates into tempEditPointList and then starts the base edit. An
        /// empty grid returns at once without starting it.
        /// </summary>
        public override int Edit_Start()
        {
            int count = Vertices.Count;
            if (count <= 0)
                return 0;

            // The snapshot is rebuilt from scratch, so a second Edit_Start without Edit_End
            // discards the first one.
            tempEditPointList.Clear();
            for (int i = 0; i < count; i++)
            {
                tempPoint.X = this.Vertices[i].X;
                tempPoint.Y = this.Vertices[i].Y;
                tempEditPointList.Add(tempPoint);
            }
            base.Edit_Start();
            return 0;
        }

        /// <summary>
        /// Each position is snapshot plus delta, not current plus delta. A drag can pass its total
        /// offset on every call without the moves adding up. Edit_Start must come first.
        /// </summary>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                this.Vertices[i].X = tempEditPointList[i].X + (float)fDeltaX;
                this.Vertices[i].Y = tempEditPointList[i].Y + (float)fDeltaY;
            }
            return 0;
        }
        /// <summary>
        /// Each vertex is rotated from its snapshot position about ptReference, between the base
        /// start and end calls. Repeated calls during a drag therefore use the total angle.
        /// </summary>
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            base.Edit_DoRotate_Start(ptReference, fAngle);
            for (int i = 0; i < Vertices.Count; i++)
            {
                base.Edit_DoRotate_LorderiaPoint(this.Vertices[i], tempEditPointList[i], ptReference, fAngle);
            }
            base.Edit_DoRotate_End();
            return 0;
        }

        /// <summary>
        /// Scales each snapshot point about the reference point. Reference (0,0), snapshot (10,4)
        /// and scales 2 and 0.5 give (20,2).
        /// </summary>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                this.Vertices[i].X = (float)ptRefrence.x + (float)((tempEditPointList[i].X - ptRefrence.x) * fScaleX);
                this.Vertices[i].Y = (float)ptRefrence.y + (float)((tempEditPointList[i].Y - ptRefrence.y) * fScaleY);
            }
            return 0;
        }

        /// <summary>
        /// Drops the snapshot. Pan, rotate or extent calls made after this index into an empty list
        /// and fail.
        /// </summary>
        public override int Edit_End()
        {
            tempEditPointList.Clear();
            base.Edit_End();
            return 0;
        }

        /// <summary>
        /// Negates Y about the origin in place on the current coordinates, not the snapshot, so two
        /// calls restore the shape.
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                this.Vertices[i].Y *= -1.0f;
            }
            base.Edit_DoFlip_Y();
            return 0;
        }

        /// <summary>
        /// Negates X about the origin in place, the mirror of Edit_DoFlip_Y.
        /// </summary>
        public override int Edit_DoFlip_X()
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                this.Vertices[i].X *= -1.0f;
            }
            base.Edit_DoFlip_X();
            return 0;
        }

        /// <summary>
        /// Mirrors about the vertical line x = point.x by computing 2*px - x. With px=5, x=8
        /// becomes 2.
        /// </summary>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                this.Vertices[i].X = (-1.0f) * this.Vertices[i].X + (float)(2 * point.x);
            }
            return 0;
        }
        /// <summary>
        /// Mirrors about the horizontal line y = point.y by computing 2*py - y.
        /// </summary>
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                this.Vertices[i].Y = (-1.0f) * this.Vertices[i].Y + (float)(2 * point.y);
            }
            return 0;
        }

        /// <summary>
        /// A one-shot rotation that needs no Edit_Start: it takes its own local snapshot and
        /// rotates each vertex about ptReference.
        /// </summary>
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            List<PointF> tempEditPointList = new List<PointF>();
            int count = Vertices.Count;
            if (count <= 0)
                return;

            for (int i = 0; i < count; i++)
            {
                tempPoint.X = this.Vertices[i].X;
                tempPoint.Y = this.Vertices[i].Y;
                tempEditPointList.Add(tempPoint);
            }

            for (int i = 0; i < Vertices.Count; i++)
            {
                base.Edit_DoRotate_LorderiaPoint(this.Vertices[i], tempEditPointList[i], ptReference, fAngle);
            }
            // The angle is added up and wrapped with %, which keeps the sign in C#, so -30 stays
            // -30. The FindExtents call right after sets gridAngle again from the top edge.
            gridAngle += fAngle;
            gridAngle %= 360;
            FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());//更新边界区域
            base.Edit_SetRotate(ptReference, fAngle);
        }

        #endregion

        #region FindExtent
        /// <summary>
        /// Fills the two passed points with the bounding box of every vertex, including the
        /// interior lines, which lie inside the outline. It then updates the anchor location,
        /// width, height and angle. It returns whether any vertices exist.
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            if ((Vertices != null) && (Vertices.Count > 0))
            {
                entityLowerLeftPt.X = (double)this.Vertices[0].X;
                entityLowerLeftPt.Y = (double)this.Vertices[0].Y;
                entityUpperRightPt.X = (double)this.Vertices[0].X;
                entityUpperRightPt.Y = (double)this.Vertices[0].Y;

                foreach (LorderiaPoint point in Vertices)
                {
                    entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, (double)point.X);
                    entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, (double)point.Y);
                    entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, (double)point.X);
                    entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, (double)point.Y);
                }

                // The location anchor is recomputed here, so every geometry change that calls
                // FindExtents also moves LocationX and LocationY.
                RefreshLocationSystem();//重置中心点

                width = entityUpperRightPt.X - entityLowerLeftPt.X;
                height = entityUpperRightPt.Y - entityLowerLeftPt.Y;
                // The angle is taken from the first outline segment (vertex 0 to vertex 1, the top
                // edge). Atan2 covers the full circle, and negative results are moved into 0-360.
                gridAngle = Math.Atan2(Vertices[1].Y - Vertices[0].Y, Vertices[1].X - Vertices[0].X) * 180 / Math.PI;
                if (gridAngle < 0) gridAngle += 360;
            }
            return Vertices.Count > 0;
        }
        #endregion

        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            // The cursor and each segment are converted to pixels before the distance test. The
            // aperture fError is therefore compared in screen pixels, and the hit tolerance stays
            // the same at any zoom.
            double fAperture = m_view.fError;
            PointVal_t val = new PointVal_t();
            val.x = m_view.GetPixelFromValueX(ptCursor.x);
            val.y = m_view.GetPixelFromValueY(ptCursor.y);


            LORDERIAPointEx p = new LORDERIAPointEx(val.x, val.y);
            // Steps by two, so only real segments are tested. Any single segment within the
            // aperture counts as a hit.
            for (int i = 0; i < Vertices.Count - 1; i += 2)
            {
                double phx = m_view.GetPixelFromValueX(this.Vertices[i].X);
                double phy = m_view.GetPixelFromValueY(this.Vertices[i].Y);
                double plx = m_view.GetPixelFromValueX(this.Vertices[i + 1].X);
                double ply = m_view.GetPixelFromValueY(this.Vertices[i + 1].Y);
                double dis = dis_ptoline(phx, phy, plx, ply, p.X, p.Y);
                if (dis < fAperture)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Works in value coordinates, not pixels. A segment matches if either endpoint lies inside
        /// the rectangle (Top is the smaller Y and Bottom the larger, as in RectangleF) or if
        /// RSIntersection reports that the segment crosses the rectangle.
        /// </summary>
        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            // This loop steps by one, so it tests every pair of consecutive vertices.
            for (int i = 0; i < Vertices.Count - 1; i++)
            {
                double x1 = this.Vertices[i].X;
                double y1 = this.Vertices[i].Y;
                double x2 = this.Vertices[i + 1].X;
                double y2 = this.Vertices[i + 1].Y;

                if (((x1 >= rect.Left) && (x1 <= rect.Right) && (y1 <= rect.Bottom) && (y1 >= rect.Top))
                    || ((x2 >= rect.Left) && (x2 <= rect.Right) && (y2 <= rect.Bottom) && (y2 >= rect.Top)))
                {
                    return true;//框住了矩形框
                }
                else if (RSIntersection(rect, this.Vertices[i], this.Vertices[i + 1]))
                {
                    return true;//与资料相交
                }
            }

            //加上判断图案部分
            if (this.HatchPointData.Count > 0)
            {
                // Hatch segments are tested in pairs with the same endpoint and intersection
                // rules, so a selection box that touches only the fill still selects the grid.
                for (int i = 0; i < HatchPointData.Count - 1; i += 2)
                {
                    double x1 = this.HatchPointData[i].X;
                    double y1 = this.HatchPointData[i].Y;
                    double x2 = this.HatchPointData[i + 1].X;
                    double y2 = this.HatchPointData[i + 1].Y;

                    if (((x1 >= rect.Left) && (x1 <= rect.Right) && (y1 <= rect.Bottom) && (y1 >= rect.Top))
                        || ((x2 >= rect.Left) && (x2 <= rect.Right) && (y2 <= rect.Bottom) && (y2 >= rect.Top)))
                    {
                        return true;//框住了矩形框
                    }
                    else if (RSIntersection(rect, this.HatchPointData[i], this.HatchPointData[i + 1]))
                    {
                        return true;//与资料相交
                    }
                }
            }
            return false;
        }

        #region UDM
        /// <summary>
        /// Emits each vertex pair as one 2D line. The points are copied first so that reversing the
        /// order leaves Vertices unchanged.
        /// </summary>
        private void writeUDMBin(ref HM_DAL_UdmGenerator theUDM)
        {
            if (null == Vertices || Vertices.Count <= 0)
                return;
            PointVal_t ptStart = new PointVal_t();
            PointVal_t ptEnd = new PointVal_t();
            //对数据进行拷贝
            List<LorderiaPoint> tempVertices = new List<LorderiaPoint>();
            foreach (LorderiaPoint pt in Vertices)
            {
                tempVertices.Add(pt.Clone());
            }
            // The list has an even length, so reversing keeps the pairs aligned and flips each
            // one. The first pair (v0,v1) becomes the last pair (v1,v0), and marking starts from
            // the final segment.
            if (this.bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
            {
                tempVertices.Reverse();
            }

            // The index steps by two, so lines are emitted in list order: outline first, then
            // columns, then rows.
            for (int ind = 0; ind < tempVertices.Count - 1; ind += 2)
            {
                ptStart.x = tempVertices[ind].X;
                ptStart.y = tempVertices[ind].Y;
                ptEnd.x = tempVertices[ind + 1].X;
                ptEnd.y = tempVertices[ind + 1].Y;
                theUDM.Gen_Line2D(ptStart, ptEnd);
            }
        }

        public override void GenScript(ref StringBuilder strScript)
        {
        }

        /// <summary>
        /// Returns 1 in both branches. nUDMIndex acts as a write-once guard: lines are written only
        /// while it is 0, and it is set to -1 afterwards.
        /// </summary>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // For more than one pass, the lines are wrapped in a recycle head and tail carrying
            // the repeat count and UdmGridType. The head's offset and packet index are kept in
            // fields for the tail call.
            if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1) // 多层
            {
                if (0 == nUDMIndex)
                {
                    uint Repeat = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    noffset = (uint)theUDM.Gen_RecycleHead(Repeat, UdmGridType);
                    Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                    writeUDMBin(ref theUDM);
                }
                nUDMIndex = -1;
                // The tail is emitted on every call in this branch and uses the offset and packet
                // index stored when the head was written.
                theUDM.Gen_RecycleTail(UdmGridType, noffset, Addr);
            }
            else
            {
                if (0 == nUDMIndex)
                {
                    writeUDMBin(ref theUDM);
                }
                nUDMIndex = -1;
            }
            // Both indices are reset so that another call with no reset from elsewhere writes
            // nothing new.
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }

        /// <summary>
        /// Group output: lines only, with no recycle wrapper, and the same write-once guard as
        /// UDMGenBin.
        /// </summary>
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            if (0 == nUDMIndex)
            {
                writeUDMBin(ref theUDM);
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }
        /// <summary>
        /// Fly-mode output ignores nUDMIndex and writes the lines on every call. With multiple
        /// passes, the head and tail are paired within this one call using a local offset.
        /// </summary>
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1) // 多层
            {
                uint noffset = 0;
                uint Repeat = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                noffset = (uint)theUDM.Gen_RecycleHead(Repeat, UdmGridType);
                writeUDMBin(ref theUDM);
                theUDM.Gen_RecycleTail(UdmGridType, noffset);
            }
            else
            {
                writeUDMBin(ref theUDM);
            }
            return 1;
        }

        /// <summary>
        /// Group fly mode writes the lines unconditionally, with no recycle wrapper.
        /// </summary>
        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            writeUDMBin(ref theUDM);
            return 1;
        }
        #endregion
        #region Fly_Mode
        /// <summary>
        /// Rotates the grid by dAngle about the centre of its bounding box. Edit_Start must come
        /// first because Edit_DoRotate reads the snapshot, and Edit_End clears it afterwards.
        /// </summary>
        public override int AlterFlyMarkAngle(double dAngle)
        {
            Edit_Start();
            LORDERIAPointEx entityLowerLeftPt = new LORDERIAPointEx();
            LORDERIAPointEx entityUpperRightPt = new LORDERIAPointEx();
            if (FindExtents(entityLowerLeftPt, entityUpperRightPt))
            {
                // The pivot is the midpoint of the box, not LocationX/LocationY, so the result
                // does not depend on the anchor setting.
                Edit_DoRotate(new PointVal_t((entityLowerLeftPt.X + entityUpperRightPt.X) / 2, (entityUpperRightPt.Y + entityLowerLeftPt.Y) / 2), dAngle);
            }
            Edit_End();
            return 0;
        }
        #endregion

        public override void Interpolation(Graphics g, double fFeedSpeed, double bSimSleep)
        {
        }

        /// <summary>
        /// Returns the type string that CompareShapeEquals compares before casting the other shape
        /// to HM_Grid.
        /// </summary>
        public override string GetPropertyType()
        {
            return "Grid";
        }

        /// <summary>
        /// Prefixes the resource text with the user-given name and an underscore when a name is
        /// set, and otherwise returns the resource text alone.
        /// </summary>
        public override string GetShapeName()
        {
            if (ShapeName != null && ShapeName != "")
                return ShapeName + "_" + ZoomCtrlResource._12;
            else
                return ZoomCtrlResource._12;
        }

        public override double GetLeft()
        {
            return 0.0;
        }

        public override double GetRight()
        {
            return 0.0;
        }

        public override double GetHCenter()
        {
            return GetLeft() + (GetRight() - GetLeft()) / 2.0;
        }

        public override double GetTop()
        {
            return 0.0;
        }

        public override double GetBottom()
        {
            return 0.0;
        }

        public override double GetVMiddle()
        {
            return GetBottom() + (GetTop() - GetBottom()) / 2.0;
        }

        public override RectangleF BoundingRectangle()
        {
            return new RectangleF((float)GetLeft(), (float)GetBottom(), (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
        }

        #region Data
        /// <summary>
        /// The anchor X. RefreshLocationSystem sets it from the bounding box according to the
        /// alignment setting, so it is not always the centre.
        /// </summary>
        [Description("Center X")]
        [Category("Grid")]
        public double LocationX
        {
            get { return locationX; }
            set { locationX = value; }
        }

        [Description("Center Y")]
        [Category("Grid")]
        public double LocationY
        {
            get { return locationY; }
            set { locationY = value; }
        }

        /// <summary>
        /// Always reads 0. Assignments are ignored.
        /// </summary>
        [Description("Center Z")]
        [Category("Grid")]
        public double LocationZ
        {
            get { return 0.0; }
            set { }
        }

        /// <summary>
        /// Zero and negative values are ignored, so the count keeps its previous value. Changing it
        /// does not rebuild the vertices; refreshGrid does that.
        /// </summary>
        [Description("Row")]
        [Category("Grid")]
        public int NumberofROW
        {
            get { return m_NumofRow; }
            set
            {
                if (value <= 0)
                    return;//0 is not allowed
                m_NumofRow = value;
            }
        }

        [Description("Column")]
        [Category("Grid")]
        public int NumberofCloumn
        {
            get { return m_NumofColumn; }
            set
            {
                if (value <= 0)
                    return;//0 is not allowed
                m_NumofColumn = value;
            }
        }

        /// <summary>
        /// Scales every vertex's Y about the anchor Y. With height 10 and a new value of 20, ScaleY
        /// is 2, and a vertex 3 above the anchor moves to 6 above it. With the anchor on the top
        /// edge (location 0), the top stays fixed and the grid grows downward.
        /// </summary>
        [Description("GridHeight")]
        [Category("Grid")]
        public float Height
        {
            get { return (float)height; }
            set
            {
                if (value <= 0.0)
                    return;
                double ScaleY = value / height;

                if (ScaleY != 1.0)
                {
                    for (int i = 0; i < Vertices.Count; i++)
                    {
                        this.Vertices[i].Y = (float)(locationY + (this.Vertices[i].Y - LocationY) * ScaleY);
                    }
                }

                // Updates height, width, angle and the anchor so that the next resize scales from
                // the new values.
                FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());//更新边界区域
            }
        }
        /// <summary>
        /// The same as Height on the X axis: scales about the anchor X, so the anchor's side of the
        /// grid stays fixed.
        /// </summary>
        [Description("GridWidth")]
        [Category("Grid")]
        public float Width
        {
            get { return (float)width; }
            set
            {
                if (value <= 0.0)
                    return;
                // The new width divided by the current width gives the factor. For example, 30 to
                // 15 gives 0.5.
                double ScaleX = value / width;

                if (ScaleX != 1.0)
                {
                    for (int i = 0; i < Vertices.Count; i++)
                    {
                        this.Vertices[i].X = (float)(locationX + (this.Vertices[i].X - locationX) * ScaleX);
                    }
                }
                FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());//更新边界区域
            }
        }
        /// <summary>
        /// The setter rotates by the difference from the stored angle. Going from 30 to 90 rotates
        /// by 60 about the anchor location. FindExtents then sets the stored angle again from the
        /// rotated top edge.
        /// </summary>
        [Description("Angle")]
        [Category("Grid")]
        public double Angle
        {
            get 
            {
                // The getter recomputes the angle from the top edge each time, with the same
                // Atan2 range as FindExtents. It needs at least two vertices.
                gridAngle = Math.Atan2(Vertices[1].Y - Vertices[0].Y, Vertices[1].X - Vertices[0].X) * 180 / Math.PI;
                if (gridAngle < 0) gridAngle += 360;
                return gridAngle; 
            }
            set 
            {
                if (gridAngle != value)
                {
                    double delta = value - gridAngle;
                    rotateAngle(delta);
                }
                gridAngle = value;

                FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());//更新边界区域
            }
        }
        /// <summary>
        /// Rotates every vertex by fAngle about the anchor location, using its own local snapshot
        /// so that the Edit_Start snapshot is left untouched. It returns false only for an empty
        /// grid.
        /// </summary>
        bool rotateAngle(double fAngle)
        {
            List<PointF> tempEditPointList = new List<PointF>();
            int count = Vertices.Count;
            if (count <= 0)
                return false;

            for (int i = 0; i < count; i++)
            {
                tempPoint.X = this.Vertices[i].X;
                tempPoint.Y = this.Vertices[i].Y;
                tempEditPointList.Add(tempPoint);
            }

            for (int i = 0; i < Vertices.Count; i++)
            {
                base.Edit_DoRotate_LorderiaPoint(this.Vertices[i], tempEditPointList[i], new PointVal_t(this.LocationX, this.LocationY), fAngle);
            }
            return true;
        }

        /// <summary>
        /// Always returns 0.0, formatted to three decimals and parsed back. Assignments are
        /// ignored.
        /// </summary>
        public double GridAngle_Vision
        {
            get
            {
                string data = (0.0).ToString("F3");
                return double.Parse(data);
            }
            set { }
        }

        /// <summary>
        /// The getter always reports the grid type, whatever the setter has stored in entityType.
        /// </summary>
        public override Lorderia.Framework.Shapes.LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.TalsaRa_GridShape; }
            set { this.entityType = value; }
        }

        #endregion


        /// <summary>
        /// Writes one text line per segment: a pen-up move to the start, then a pen-down to the
        /// end. Coordinates are multiplied by 40 and formatted with the invariant culture so that
        /// the decimal separator is always a dot. A vertex at (1.5,2) is written as PU60,80.
        /// </summary>
        public override void ConventToPlt(StreamWriter sw)
        {
            if (this.Vertices.Count > 0)
            {
                for (int i = 0; i < this.Vertices.Count - 1; i += 2)
                {
                    string pltRecord = "";
                    pltRecord += "PU" + (this.Vertices[i].X * 40).ToString(CultureInfo.InvariantCulture) + ","
                        + (this.Vertices[i].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
                    pltRecord += "PD" + (this.Vertices[i + 1].X * 40).ToString(CultureInfo.InvariantCulture) + ","
                       + (this.Vertices[i + 1].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";

                    sw.WriteLine(pltRecord);
                }
            }
        }

        /// <summary>
        /// Returns the segment endpoints as a flat list in pair order. Fewer than two vertices give
        /// an empty list.
        /// </summary>
        public override List<PointF> Get2DdataTo3DModel()
        {
            List<PointF> data2D = new List<PointF>();
            if (this.Vertices == null || this.Vertices.Count <= 1)
                return data2D;

            for (int i = 0; i < Vertices.Count - 1; i += 2)
            {
                data2D.Add(new PointF(this.Vertices[i].X, this.Vertices[i].Y));
                data2D.Add(new PointF(this.Vertices[i + 1].X, this.Vertices[i + 1].Y));
            }

            return data2D;
        }
        /// <summary>
        /// Any exception from the hatch recompute is swallowed so that the base 3D refresh below
        /// still runs.
        /// </summary>
        public override void RefreshDataFor3D()
        {
            try
            {
                // Draw_Final is called only for its side effect of recomputing the cached hatch
                // points. Drawing is skipped for the null Graphics.
                this.Draw_Final(null);
            }
            catch (Exception) { }
            base.RefreshDataFor3D();
        }
        /// <summary>
        /// Asks the view to recompute its overall bounds before the base refresh runs.
        /// </summary>
        public override void RefreshBound()
        {
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }

        /// <summary>
        /// 获取Fly模式下第一支笔的点
        /// </summary>
        /// <returns></returns>
        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            // Matches where writeUDMBin starts: the first vertex when marking left to right, and
            // otherwise the last vertex, which leads the reversed output. Z is always 0.
            if (bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
                return new LorderiaPoint(this.Vertices[0].X, this.Vertices[0].Y, 0);
            else
                return new LorderiaPoint(this.Vertices[this.Vertices.Count - 1].X, this.Vertices[this.Vertices.Count - 1].Y, 0);
        }

        #region 其他
        /// <summary>
        /// Returns false for a shape of another type before casting. Equal grids must have the same
        /// vertex count and matching XY at every index, so the same lines listed in a different
        /// order compare as unequal.
        /// </summary>
        public override bool CompareShapeEquals(Object obj)
        {
            if (this.GetPropertyType() != ((LorderiaShape)obj).GetPropertyType())
                return false;

            HM_Grid objShapeGrid = (HM_Grid)obj;
            if (Vertices.Count == objShapeGrid.Vertices.Count)
            {
                for (int i = 0; i < Vertices.Count; i++)
                {
                    if (!this.Vertices[i].EqualXY(objShapeGrid.Vertices[i]))
                        return false; ;
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 视觉编辑
        /// <summary>
        /// Vision editing only brackets the base edit state. The vision pan and rotate below return
        /// 0 without moving anything.
        /// </summary>
        public override int Edit_Start_Vision()
        {
            base.Edit_Start();
            return 0;
        }

        public override int Edit_DoPan_Vision(double fDeltaX, double fDeltaY)
        {
            return 0;
        }

        public override int Edit_DoRotate_Vision(PointVal_t ptReference, double fAngle)
        {
            return 0;
        }

        public override int Edit_End_vision()
        {
            base.Edit_End();
            return 0;
        }



        /// <summary>
        /// 根据对齐方式刷新显示的图形
        /// </summary>
        public void RefreshLocationSystem()
        {
            // Finds the bounding box and places the anchor on one of nine positions chosen by
            // m_location, numbered row by row from the larger Y: 0-2 top, 3-5 middle, 6-8 bottom,
            // each left, centre, right. For x in 0..30 and y in 0..20, case 4 gives (15,10) and
            // case 8 gives (30,0).
            if (Vertices.Count > 0)
            {
                float maxX = Vertices[0].X;
                float minX = Vertices[0].X;
                float maxY = Vertices[0].Y;
                float minY = Vertices[0].Y;
                foreach (LorderiaPoint point in Vertices)
                {
                    minX = Math.Min(minX, point.X);
                    minY = Math.Min(minY, point.Y);
                    maxX = Math.Max(maxX, point.X);
                    maxY = Math.Max(maxY, point.Y);
                }

                // Any value outside 0-8 leaves LocationX and LocationY as they were.
                switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
                {
                    case 0:
                        LocationX = minX;
                        LocationY = maxY;
                        break;
                    case 1:
                        LocationX = (maxX + minX) / 2;
                        LocationY = maxY;
                        break;
                    case 2:
                        LocationX = maxX;
                        LocationY = maxY;
                        break;
                    case 3:
                        LocationX = minX;
                        LocationY = (maxY + minY) / 2;
                        break;
                    case 4:
                        LocationX = (maxX + minX) / 2;
                        LocationY = (maxY + minY) / 2;
                        break;
                    case 5:
                        LocationX = maxX;
                        LocationY = (maxY + minY) / 2;
                        break;
                    case 6:
                        LocationX = minX;
                        LocationY = minY;
                        break;
                    case 7:
                        LocationX = (maxX + minX) / 2;
                        LocationY = minY;
                        break;
                    case 8:
                        LocationX = maxX;
                        LocationY = minY;
                        break;
                }
            }
        }
        #endregion

        #region 对齐
        /// <summary>
        /// Shifts every vertex by (dx,dy). LocationX and LocationY are not updated here.
        /// </summary>
        public void SetLocation(float dx, float dy)
        {
            for (int i = 0; i < this.Vertices.Count; i++)
            {
                this.Vertices[i].X += dx;
                this.Vertices[i].Y += dy;
            }
        }
        #endregion

        #region
        /// <summary>
        /// When IsAbs is true, the shift moves the current anchor onto the target point. With
        /// LocationX 5 and a target of 12, every X grows by 7. Otherwise the arguments are added
        /// directly as offsets.
        /// </summary>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            if (IsAbs)
            {
                for (int i = 0; i < this.Vertices.Count; i++)
                {
                    this.Vertices[i].X += (float)(m_locationX - this.LocationX);
                    this.Vertices[i].Y += (float)(m_locationY - this.LocationY);
                }
            }
            else
            {
                for (int i = 0; i < this.Vertices.Count; i++)
                {
                    this.Vertices[i].X += m_locationX;
                    this.Vertices[i].Y += m_locationY;
                }
            }
            // The base is then called with the same arguments.
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }
        #endregion

        #region model Get Points
        /// <summary>
        /// Builds the outline points from Vertices with connectLines.
        /// </summary>
        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            return connectLines(Vertices);
        }
        /// <summary>
        /// bMarkOutLineFirst decides whether outline or hatch point lists come first. Each list is
        /// added only when its OutLine or HatchLine flag is set, so with both flags off the result
        /// is empty.
        /// </summary>
        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            List<List<LorderiaPoint>> PointCounts = new List<List<LorderiaPoint>>();
            if (bMarkOutLineFirst)
            {
                if (this.OutLine)
                {
                    PointCounts.AddRange(GetBoundaryPoints());
                }
                if (this.HatchLine)
                {
                    PointCounts.AddRange(GetHatchPoints());
                }
            }
            else
            {
                if (this.HatchLine)
                {
                    PointCounts.AddRange(GetHatchPoints());
                }
                if (this.OutLine)
                {
                    PointCounts.AddRange(GetBoundaryPoints());
                }
            }
            return PointCounts;
        }
        #endregion

        /// <summary>
        /// Returns the bounding-box centre, whatever the alignment setting. It reads Vertices[0]
        /// first, so it needs at least one vertex.
        /// </summary>
        public PointVal_t GetCenterPointVal_t()
        {
            PointVal_t val = new PointVal_t();
            float maxX = Vertices[0].X;
            float minX = Vertices[0].X;
            float maxY = Vertices[0].Y;
            float minY = Vertices[0].Y;
            foreach (LorderiaPoint point in Vertices)
            {
                minX = Math.Min(minX, point.X);
                minY = Math.Min(minY, point.Y);
                maxX = Math.Max(maxX, point.X);
                maxY = Math.Max(maxY, point.Y);
            }
            val.x = (maxX + minX) / 2;
            val.y = (maxY + minY) / 2;
            return val;
        }
    }
}
