/*
 * Holds an editable two-dimensional polyline in three linked forms: the flat Vertices list, the
 * LineNodes list of straight or curved segments, and allVertices, the point groups sampled from
 * those nodes and split wherever consecutive nodes don't touch. The mouse handlers build Vertices
 * while drawing. After each edit, VerticesToLineNode and LineNodeToVertices convert between the
 * forms, and GetVecticesFromLineNodes resamples the groups. Drawing, hit-testing, extents and
 * reference-point placement read the sampled groups, converting them to pixels through the zoom
 * view. Whole-shape edits run as Edit_Start, then the Edit_Do methods against a snapshot, then
 * Edit_End. The UDMGen methods emit outline and hatch data to the marking generator, optionally
 * wrapped in repeat loops.
 */
namespace DrataTix
{
    using Lorderia.Framework.Shapes;
    using Lorderia.Framework.Shapes.Manipulator;
    using LORDERIA.ObjectLibrary;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Globalization;

    [Serializable]
    public class HM_PolyLine2D : LorderiaPolyline, I_HM_EntityCommon
    {
        #region Fields
        /// <summary>
        /// Zoom view that supplies the edit mode, the pixel tolerance fError and every
        /// world-to-pixel conversion. Drawing and hit-testing use it without a null check, so the
        /// constructor or SetView must set it first.
        /// </summary>
        private UserControl_ZoomView m_view;
        /// <summary>
        /// Backing store for LineNodes. It is the segment form of the shape: one node per straight
        /// or curved span, holding start, end and, for curves, the bTemp control point that the
        /// sampled curve passes through.
        /// </summary>
        private List<AlviRia.Shapes.LorderiaLineNode> lineNodes;
        /// <summary>
        /// Backing store for allVertices. It holds one point list per connected run of nodes, with
        /// curves replaced by their samples, and is rebuilt by GetVecticesFromLineNodes after most
        /// changes.
        /// </summary>
        private List<List<LorderiaPoint>> vertexGroups;
        /// <summary>
        /// Live cursor position for the rubber-band segment while drawing. Edit_Start and
        /// writeUDMBin also use it as scratch, which overwrites that value. PointF is a struct, so
        /// adding it to a list stores a copy.
        /// </summary>
        private PointF tempPoint = new PointF(0f, 0f);
        /// <summary>
        /// Scratch list of pixel points shared by the draw methods. It is cleared around each
        /// figure so one stroke's points never leak into the next.
        /// </summary>
        private List<PointF> outLinePointList = new List<PointF>();
        /// <summary>
        /// Reference point last computed by RefreshLocationSystem. RefreshData compares it with
        /// LocationX and LocationY to find how far the shape must move.
        /// </summary>
        private LorderiaPoint ptLocation = new LorderiaPoint();
        /// <summary>
        /// Snapshot of Vertices taken by Edit_Start or PointEditStart. Pan, scale, rotate and point
        /// drags compute from it rather than from the current points, so repeated calls during one
        /// drag don't accumulate.
        /// </summary>
        private List<PointF> tempEditPointList = new List<PointF>();
        /// <summary>
        /// Snapshot of bTempEditPoint taken by PointEditStart, used as the origin that PointEditPan
        /// offsets from.
        /// </summary>
        public LorderiaPoint mTempEditPoint = new LorderiaPoint();
        /// <summary>
        /// Parallel to LineNodes by index. After Edit_Start only the curve entries carry a copy of
        /// bTemp, which the curve loops in the Edit_Do methods read at the same index.
        /// </summary>
        private List<AlviRia.Shapes.LorderiaLineNode> tempLineNodes = new List<AlviRia.Shapes.LorderiaLineNode>();
        /// <summary>
        /// Offset returned by Gen_RecycleHead. It is a field so UDMGenBin can open a repeat loop in
        /// the outline branch and close it later in the hatch branch.
        /// </summary>
        private uint noffset = 0;
        /// <summary>
        /// Packet index captured right after Gen_RecycleHead and handed back to Gen_RecycleTail
        /// together with noffset.
        /// </summary>
        private byte Addr = 0;
        private double locationZ = 0;
        #endregion
        #region ZoomCtrlShape
        /// <summary>
        /// Starts an open shape of the Polyline entity type with a PolylineManipulator. Vertices
        /// and LineNodes are filled later by the mouse handlers or by deserialization.
        /// </summary>
        public HM_PolyLine2D(UserControl_ZoomView _view)
        {
            this.m_view = _view;

            entityType = LorderiaShapeType.Polyline;

            this.Manipulator = new PolylineManipulator();
            this.Closed = false;
        }

        /// <summary>
        /// Rebinds the view used for every conversion and mode check. The ref parameter is only
        /// read.
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            this.m_view = _view;
        }

        /// <summary>
        /// Clears the caller's list and refills it with one LORDERIAPointEx per vertex, in world
        /// units, then returns the same list instance. Only Vertices are used, so points sampled
        /// along curves are not included.
        /// </summary>
        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            int i = 0;

            proximityList.Clear();
            LORDERIAPointEx pt;
            foreach (LorderiaPoint point in this.Vertices)
            {
                pt = new LORDERIAPointEx((double)point.X, (double)point.Y);
                proximityList.Add(pt);
                i++;
            }
            return proximityList;
        }

        /// <summary>
        /// Computes the world-space bounding box over every sampled group, building allVertices
        /// first if it is null. For an empty shape it returns false and leaves both output points
        /// untouched. Otherwise it also refreshes the reference point and stores width and height.
        /// Example: groups {(0,0),(4,1)} and {(2,-3)} give lower-left (0,-3), upper-right (4,1),
        /// width 4 and height 4.
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            if (this.allVertices == null)
            {
                this.allVertices = GetVecticesFromLineNodes();
            }

            if (allVertices.Count > 0)
            {
                // Starting from the opposite extremes lets the first point replace all four
                // values.
                entityLowerLeftPt.X = double.MaxValue;
                entityLowerLeftPt.Y = double.MaxValue;
                entityUpperRightPt.X = double.MinValue;
                entityUpperRightPt.Y = double.MinValue;

                foreach (List<LorderiaPoint> vertexList in allVertices)
                {
                    foreach (LorderiaPoint point in vertexList)
                    {
                        entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, (double)point.X);
                        entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, (double)point.Y);
                        entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, (double)point.X);
                        entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, (double)point.Y);
                    }
                }

                // The reference point is recomputed from the same groups, so LocationX and
                // LocationY match the extents just found.
                RefreshLocationSystem();
                width = entityUpperRightPt.X - entityLowerLeftPt.X;
                height = entityUpperRightPt.Y - entityLowerLeftPt.Y;
            }

            return (allVertices.Count > 0);
        }

        /// <summary>
        /// In Insert mode, each left click appends the clicked world point to Vertices until the
        /// shape is finished. The return value is the finished flag, which is false on that path,
        /// so the caller keeps drawing. Every other mode returns false and changes nothing.
        /// </summary>
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    if (nMouseClickCounter >= 0)
                    {
                        this.Vertices.Add(new LorderiaPoint((float)ptVal.x, (float)ptVal.y));
                    }
                    return m_bPlotFinished;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// A right click ends drawing only when the click counter is above 1: the shape is then
        /// marked finished, and Vertices are turned into straight line nodes and sampled groups.
        /// With a counter of 1 or less the shape stays open and false is returned.
        /// </summary>
        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished && nMouseClickCounter <= 1)
                {
                    m_bPlotFinished = false;
                    return m_bPlotFinished;
                }
                else if (!m_bPlotFinished && nMouseClickCounter > 1)
                {
                    m_bPlotFinished = true;
                    VerticesToLineNode();
                    return m_bPlotFinished;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }
        /// <summary>
        /// Stores the cursor as tempPoint so Draw_Temp can draw the rubber-band segment from the
        /// last vertex. Nothing is added to Vertices.
        /// </summary>
        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Insert)
            {
                if (!this.m_bPlotFinished)
                {
                    this.tempPoint.X = (float)ptVal.x;
                    this.tempPoint.Y = (float)ptVal.y;
                    return m_bPlotFinished;
                }
            }
            return false;
        }

        /// <summary>
        /// Only Move mode acts here: a release with a counter of 1 marks the shape finished. Every
        /// path returns true.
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
                if (nMouseClickCounter == 1)
                {
                    m_bPlotFinished = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Draws the in-progress preview in pixels. In Insert mode the vertices are joined in
        /// order, with the cursor point appended while drawing is unfinished. Otherwise each node
        /// is drawn on its own: lines as two-point strokes, and curves as a GDI+ cardinal spline
        /// through start, control point and end.
        /// </summary>
        public override void Draw_Temp(Graphics g)
        {
            int ptCount = this.Vertices.Count;
            if (ptCount > 0)
            {
                if (m_view.EditMode == EEditMode.Insert)
                {
                    PointF ptTemp = new PointF(0, 0);
                    for (int i = 0; i < ptCount; i++)
                    {
                        ptTemp.X = (float)m_view.GetPixelFromValueX(this.Vertices[i].X);
                        ptTemp.Y = (float)m_view.GetPixelFromValueY(this.Vertices[i].Y);
                        outLinePointList.Add(ptTemp);
                    }

                    // While drawing is unfinished, the trailing cursor point also gives DrawLines
                    // at least two points when only one vertex exists.
                    if (ptCount > 0 && !m_bPlotFinished)
                    {
                        ptTemp.X = (float)m_view.GetPixelFromValueX(tempPoint.X);
                        ptTemp.Y = (float)m_view.GetPixelFromValueY(tempPoint.Y);
                        outLinePointList.Add(ptTemp);
                    }
                    g.DrawLines(Pens.Blue, outLinePointList.ToArray());
                    outLinePointList.Clear();
                }
                else
                {
                    if (this.LineNodes == null) return;
                    PointF p1, p2, p3;
                    foreach (AlviRia.Shapes.LorderiaLineNode node in this.LineNodes)
                    {
                        outLinePointList.Clear();
                        if (node.bStyle == AlviRia.Shapes.LineStyle.Line)
                        {
                            p1 = new PointF(0, 0);
                            p2 = new PointF(0, 0);

                            p1.X = m_view.GetPixelFromValueX(node.bStart.X);
                            p1.Y = m_view.GetPixelFromValueY(node.bStart.Y);

                            p2.X = m_view.GetPixelFromValueX(node.bEnd.X);
                            p2.Y = m_view.GetPixelFromValueY(node.bEnd.Y);

                            outLinePointList.Add(p1);
                            outLinePointList.Add(p2);
                            g.DrawLines(Pens.Blue, outLinePointList.ToArray());
                        }
                        else if (node.bStyle == AlviRia.Shapes.LineStyle.Curve)
                        {
                            p1 = new PointF(0, 0);
                            p2 = new PointF(0, 0);
                            p3 = new PointF(0, 0);

                            p1.X = m_view.GetPixelFromValueX(node.bStart.X);
                            p1.Y = m_view.GetPixelFromValueY(node.bStart.Y);

                            p2.X = m_view.GetPixelFromValueX(node.bEnd.X);
                            p2.Y = m_view.GetPixelFromValueY(node.bEnd.Y);

                            // While a segment is being reshaped, its node is flagged bCheckLine
                            // and the preview follows the live bTempEditPoint instead of the
                            // stored bTemp.
                            if (node.bCheckLine)
                            {
                                p3.X = m_view.GetPixelFromValueX(bTempEditPoint.X);
                                p3.Y = m_view.GetPixelFromValueY(bTempEditPoint.Y);
                            }
                            else
                            {
                                p3.X = m_view.GetPixelFromValueX(node.bTemp.X);
                                p3.Y = m_view.GetPixelFromValueY(node.bTemp.Y);
                            }

                            outLinePointList.Add(p1);
                            outLinePointList.Add(p3);
                            outLinePointList.Add(p2);

                            g.DrawCurve(Pens.Blue, outLinePointList.ToArray());
                        }
                        else
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws every sampled group that has two or more points, then the hatch. Hatch points are
        /// recomputed through CDrawEx.UpdateLoadedData only when IsCalHatchDate is set, and the
        /// flag is cleared so later redraws reuse HatchPointData. With no pattern data, the hatch
        /// path and points are discarded.
        /// </summary>
        public override void Draw_Final(Graphics g)
        {
            if (this.allVertices == null || this.allVertices.Count == 0) return;

            PointF tPt = new PointF(0, 0);
            foreach (var vertexList in allVertices)
            {
                // A single point cannot form a stroke, so such groups are skipped rather than
                // passed to DrawLines.
                if (vertexList == null || vertexList.Count < 2)
                    continue;

                outLinePointList.Clear();
                for (int i = 0; i < vertexList.Count; i++)
                {
                    tPt.X = (float)m_view.GetPixelFromValueX(vertexList[i].X);
                    tPt.Y = (float)m_view.GetPixelFromValueY(vertexList[i].Y);
                    outLinePointList.Add(tPt);
                }
                g.DrawLines(DrawPenColor, outLinePointList.ToArray());
            }

            outLinePointList.Clear();

            if (this.PatternDataList.Count > 0)
            {
                if (this.IsCalHatchDate)
                {
                    CDrawEx.UpdateLoadedData(m_view, this, this.PatternDataList, this.HatchPointData);
                    this.IsCalHatchDate = false;

                    List<List<PointF>> tAllList = connectLinesF(this.HatchPointData);
                    Draw_Hatch(g, tAllList);
                }
                else
                {
                    List<List<PointF>> tAllList = connectLinesF(this.HatchPointData);
                    Draw_Hatch(g, tAllList);
                }
            }
            else
            {
                this.GraphicsHatchPath.Reset();
                this.HatchPointData.Clear();
            }
        }

        /// <summary>
        /// Rebuilds GraphicsHatchPath in pixel coordinates, one figure per connected hatch list,
        /// and strokes it in one call. Lists with fewer than two points open a figure but add
        /// nothing to it. IsCursorOnEntity later hit-tests against this path, so the path reflects
        /// the zoom of the last draw.
        /// </summary>
        private void Draw_Hatch(Graphics g, List<List<PointF>> allList)
        {
            long start = DateTime.Now.Ticks;

            this.GraphicsHatchPath.Reset();
            List<PointF> points;
            PointF tPt;
            foreach (List<PointF> haPtList in allList)
            {
                points = new List<PointF>();

                foreach (PointF pt in haPtList)
                {
                    tPt = new PointF(m_view.GetPixelFromValueX(pt.X), m_view.GetPixelFromValueY(pt.Y));
                    points.Add(tPt);
                }

                this.GraphicsHatchPath.StartFigure();
                if (points.Count == 2)
                {
                    this.GraphicsHatchPath.AddLine(points[0], points[1]);
                }
                else if (points.Count > 2)
                {
                    this.GraphicsHatchPath.AddLines(points.ToArray());
                }
            }

            g.DrawPath(DrawPenColor, this.GraphicsHatchPath);

            long end = DateTime.Now.Ticks;
        }

        /// <summary>
        /// When control points are shown, each vertex gets a 4-by-4 pixel outlined square centred
        /// on it, since size is 2 on each side. Selected vertices are filled black. With no
        /// selection, the pending edit point bTempEditPoint is drawn as a filled disc.
        /// </summary>
        public override void DrawControlPoints(Graphics g)
        {
            if (!m_bDrawControlPoint) return;

            int size = 2;
            int i = 0;

            float X;
            float Y;
            for (; i < this.Vertices.Count; i++)
            {
                X = m_view.GetPixelFromValueX(this.Vertices[i].X);
                Y = m_view.GetPixelFromValueY(this.Vertices[i].Y);

                g.DrawRectangle(DrawPenColor, X - size, Y - size, size * 2, size * 2);
            }

            if (this.selectPointList != null && this.selectPointList.Count > 0)
            {
                // AddSelectControlPoints adds indices in ascending order, so checking the last one
                // is enough to find a selection left stale after Vertices shrank. Such a selection
                // is dropped.
                if (this.selectPointList[this.selectPointList.Count - 1] >= this.Vertices.Count)
                {
                    this.selectPointList = null;
                    return;
                }
                foreach (int seIndex in selectPointList)
                {
                    i = seIndex;
                    X = m_view.GetPixelFromValueX(this.Vertices[i].X);
                    Y = m_view.GetPixelFromValueY(this.Vertices[i].Y);
                    g.FillRectangle(Brushes.Black, X - size, Y - size, size * 2, size * 2);
                }
            }
            else if (this.bTempEditPoint != null)
            {
                X = m_view.GetPixelFromValueX(this.bTempEditPoint.X);
                Y = m_view.GetPixelFromValueY(this.bTempEditPoint.Y);
                g.FillPie(Brushes.Black, new Rectangle((int)(X - size), (int)(Y - size), size * 4, size * 4), 0.0f, 360.0f);

            }
        }

        /// <summary>
        /// Builds a copy bound to the same view, copies base fields and colour, and clones each
        /// node. Vertices and allVertices of the copy are then derived from the cloned nodes, so
        /// its geometry comes from LineNodes rather than from this shape's Vertices.
        /// </summary>
        public override LorderiaShape Clone()
        {
            HM_PolyLine2D outShape = new HM_PolyLine2D(this.m_view);
            CopyEntityFields(outShape);
            outShape.ColorRGB = this.ColorRGB;
            outShape.LineNodes = new List<AlviRia.Shapes.LorderiaLineNode>();
            foreach (AlviRia.Shapes.LorderiaLineNode node in this.LineNodes)
            {
                outShape.LineNodes.Add(node.Clone());
            }
            outShape.LineNodeToVertices();
            return outShape;
        }

        /// <summary>
        /// Restores LineNodes and derives Vertices and the sampled groups from them. Data without a
        /// readable LineNodes entry falls back to a stored Vertices list, from which line nodes are
        /// built. If both reads fail, the exception is swallowed and the geometry stays as the base
        /// constructor left it.
        /// </summary>
        protected HM_PolyLine2D(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                this.LineNodes = (List<AlviRia.Shapes.LorderiaLineNode>)info.GetValue("LineNodes", typeof(List<AlviRia.Shapes.LorderiaLineNode>));
                LineNodeToVertices();
                allVertices = GetVecticesFromLineNodes();
            }
            catch (Exception)
            {
                try
                {
                    this.Vertices = (List<Lorderia.Framework.Shapes.LorderiaPoint>)info.GetValue("Vertices", typeof(List<Lorderia.Framework.Shapes.LorderiaPoint>));
                    VerticesToLineNode();
                    allVertices = GetVecticesFromLineNodes();
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Only LineNodes is written here, because Vertices and allVertices are rebuilt from it on
        /// load. The base class writes its own fields afterwards.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("LineNodes", LineNodes);
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The cast throws InvalidCastException for any argument that isn't an
        /// HM_Property_PolyLine2D. RestoreParam then applies the stored properties to this shape.
        /// </summary>
        public override void HM_SetObjectParam(object theParam)
        {
            HM_Property_PolyLine2D hm_PolyL2DParam = (HM_Property_PolyLine2D)theParam;
            hm_PolyL2DParam.RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_PolyLine2D(this);
        }

        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {
        }

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {
        }

        /// <summary>
        /// Collects vertex positions, converts them to pixels through the view, and lets the base
        /// class draw them.
        /// </summary>
        public override void DrawProximityPoints(Graphics g)
        {
            ArrayList proximityList = new ArrayList();
            proximityList = ADDProximityPoint(proximityList);

            ArrayList resultArrayList = m_view.ToPixelFFromValue_LORDERIAPointEX(ref proximityList);

            base.DrawProximityPoints(g, ref resultArrayList);
            return;
        }

        /// <summary>
        /// Hit-tests in pixels: the cursor and each sampled segment are converted to screen space,
        /// and a distance below the view's fError counts as a hit. The pick width therefore stays
        /// constant on screen at any zoom. If no outline segment is close enough, the hatch path is
        /// tested as well.
        /// </summary>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            double distance = m_view.fError;
            PointVal_t ptTemp;
            ptTemp = new PointVal_t();
            ptTemp.x = m_view.GetPixelFromValueX(ptCursor.x);
            ptTemp.y = m_view.GetPixelFromValueY(ptCursor.y);

            LORDERIAPointEx ptVal = new LORDERIAPointEx(ptTemp.x, ptTemp.y);

            int i;
            double szVertexs;
            double szNextVertexs;
            double szNVertexs;
            double szNNextVertexs;
            double realDistance;

            foreach (List<LorderiaPoint> vertices in allVertices)
            {
                for (i = 0; i < vertices.Count - 1; i++)
                {
                    szVertexs = m_view.GetPixelFromValueX(vertices[i].X);
                    szNVertexs = m_view.GetPixelFromValueY(vertices[i].Y);

                    szNextVertexs = m_view.GetPixelFromValueX(vertices[i + 1].X);
                    szNNextVertexs = m_view.GetPixelFromValueY(vertices[i + 1].Y);

                    realDistance = dis_ptoline(szVertexs, szNVertexs, szNextVertexs, szNNextVertexs, ptVal.X, ptVal.Y);

                    if (realDistance < distance)
                    {
                        return true;
                    }
                }
            }

            #region Hatch Data
            double szInX;
            double szInY;

            {
                // Hatch path points are read as consecutive pairs, each pair taken as one segment.
                // The test is skipped for an empty path and for paths of 500 or more points.
                if (this.GraphicsHatchPath.PointCount > 0 && this.GraphicsHatchPath.PointCount < 500)
                {
                    szInX = m_view.GetPixelFromValueX(ptCursor.x);
                    szInY = m_view.GetPixelFromValueY(ptCursor.y);
                    PointF[] hatchPoints = new PointF[this.GraphicsHatchPath.PointCount];
                    hatchPoints = this.GraphicsHatchPath.PathPoints;
                    for (i = 0; i < hatchPoints.Length - 1; i += 2)
                    {
                        realDistance = CDrawEx.dis_ptoline(hatchPoints[i].X, hatchPoints[i].Y, hatchPoints[i + 1].X, hatchPoints[i + 1].Y, szInX, szInY);

                        if (realDistance < distance)
                        {
                            return true;
                        }
                    }
                }
            }
            #endregion

            return false;
        }

        /// <summary>
        /// Tests in world units. A segment hits if either endpoint lies inside rect or if
        /// RSIntersection reports a crossing. Hatch data is read as start/end pairs in the same
        /// way. The inside test treats rect.Top as the low Y and rect.Bottom as the high Y; for
        /// RectangleF these are Y and Y plus Height.
        /// </summary>
        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            if (this.allVertices == null || this.allVertices.Count == 0) return false;
            int i;
            double worldX, worldY, endWorldX, endWorldY;
            foreach (List<LorderiaPoint> vertices in allVertices)
            {
                for (i = 0; i < vertices.Count - 1; i++)
                {
                    worldX = vertices[i].X;
                    worldY = vertices[i].Y;
                    endWorldX = vertices[i + 1].X;
                    endWorldY = vertices[i + 1].Y;

                    if ((worldX >= rect.Left && worldX <= rect.Right && worldY <= rect.Bottom && worldY >= rect.Top) || (endWorldX >= rect.Left && endWorldX <= rect.Right && endWorldY <= rect.Bottom && endWorldY >= rect.Top))
                    {
                        return true;
                    }

                    if (RSIntersection(rect, vertices[i], vertices[i + 1]))
                    {
                        return true;
                    }
                }
            }

            if (this.HatchPointData.Count > 0)
            {
                for (i = 0; i < this.HatchPointData.Count - 1; i += 2)
                {
                    worldX = this.HatchPointData[i].X;
                    worldY = this.HatchPointData[i].Y;
                    endWorldX = this.HatchPointData[i + 1].X;
                    endWorldY = this.HatchPointData[i + 1].Y;

                    if ((worldX >= rect.Left && worldX <= rect.Right && worldY <= rect.Bottom && worldY >= rect.Top) || (endWorldX >= rect.Left && endWorldX <= rect.Right && endWorldY <= rect.Bottom && endWorldY >= rect.Top))
                    {
                        return true;
                    }

                    if (RSIntersection(rect, this.HatchPointData[i], this.HatchPointData[i + 1]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region Edit Functions 

        /// <summary>
        /// Finds the first node whose drawn shape passes within fError pixels of the cursor. A line
        /// node is tested as one segment, and start and end return the node's own points. A curve
        /// node is sampled with CurveConventToPoints, and start and end return the hit sub-segment
        /// as new points. With no hit, both outputs and the result are null.
        /// </summary>
        public AlviRia.Shapes.LorderiaLineNode GetLineOnEntity(PointVal_t ptCursor, out LorderiaPoint start, out LorderiaPoint end)
        {
            double distance = m_view.fError;
            PointVal_t ptTemp;
            ptTemp = new PointVal_t();
            ptTemp.x = m_view.GetPixelFromValueX(ptCursor.x);
            ptTemp.y = m_view.GetPixelFromValueY(ptCursor.y);

            LORDERIAPointEx ptVal = new LORDERIAPointEx(ptTemp.x, ptTemp.y);

            double szVertexs;
            double szNVertexs;
            double szNextVertexs;
            double szNNextVertexs;
            double realDistance;
            List<LorderiaPoint> ptList;
            List<PointF> ptListF;
            int i;
            foreach (AlviRia.Shapes.LorderiaLineNode node in this.LineNodes)
            {
                if (node.bStyle == AlviRia.Shapes.LineStyle.Line)
                {
                    szVertexs = m_view.GetPixelFromValueX(node.bStart.X);
                    szNVertexs = m_view.GetPixelFromValueY(node.bStart.Y);
                    szNextVertexs = m_view.GetPixelFromValueX(node.bEnd.X);
                    szNNextVertexs = m_view.GetPixelFromValueY(node.bEnd.Y);
                    realDistance = dis_ptoline(szVertexs, szNVertexs, szNextVertexs, szNNextVertexs, ptVal.X, ptVal.Y);
                    if (realDistance < distance)
                    {
                        start = node.bStart;
                        end = node.bEnd;
                        return node;
                    }
                }
                else if (node.bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    ptList = new List<LorderiaPoint>();
                    ptList.Add(node.bStart);
                    ptList.Add(node.bTemp);
                    ptList.Add(node.bEnd);
                    ptListF = CurveConventToPoints(ptList);
                    for (i = 0; i < ptListF.Count - 1; i++)
                    {
                        szVertexs = m_view.GetPixelFromValueX(ptListF[i].X);
                        szNVertexs = m_view.GetPixelFromValueY(ptListF[i].Y);
                        szNextVertexs = m_view.GetPixelFromValueX(ptListF[i + 1].X);
                        szNNextVertexs = m_view.GetPixelFromValueY(ptListF[i + 1].Y);
                        realDistance = dis_ptoline(szVertexs, szNVertexs, szNextVertexs, szNNextVertexs, ptVal.X, ptVal.Y);
                        if (realDistance < distance)
                        {
                            start = new LorderiaPoint(ptListF[i].X, ptListF[i].Y);
                            end = new LorderiaPoint(ptListF[i + 1].X, ptListF[i + 1].Y);
                            return node;
                        }
                    }
                }
                else
                {
                }
            }

            start = null;
            end = null;
            return null;
        }

        /// <summary>
        /// Drops all three geometry forms. Most other members dereference them, so the shape can't
        /// be drawn or edited after this call.
        /// </summary>
        public override void ResourceDestory()
        {
            this.Vertices = null;
            this.LineNodes = null;
            this.allVertices = null;
        }

        /// <summary>
        /// Must precede Edit_DoPan, Edit_DoExtent, Edit_DoRotate and Edit_DoProximityPoint. It
        /// snapshots Vertices into tempEditPointList and curve control points into tempLineNodes at
        /// matching indices. An empty shape returns early, with no snapshot and no base call.
        /// </summary>
        public override int Edit_Start()
        {
            int ptCount = this.Vertices.Count;
            if (ptCount <= 0)
            {
                return 0;
            }
            this.tempEditPointList.Clear();
            int i;
            for (i = 0; i < ptCount; i++)
            {
                // The same tempPoint field is reused for every vertex, but PointF is a struct, so
                // each Add stores an independent copy.
                this.tempPoint.X = this.Vertices[i].X;
                this.tempPoint.Y = this.Vertices[i].Y;
                this.tempEditPointList.Add(this.tempPoint);
            }

            LineNodeToVertices();
            this.tempLineNodes.Clear();
            AlviRia.Shapes.LorderiaLineNode newNode;
            foreach (AlviRia.Shapes.LorderiaLineNode node in this.LineNodes)
            {
                newNode = new AlviRia.Shapes.LorderiaLineNode();
                // Only curve nodes get a bTemp copy. The Edit_Do loops read tempLineNodes[i].bTemp
                // only where LineNodes[i] is a curve, so the empty entries made for lines are
                // never dereferenced.
                if (node.bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    newNode.bTemp = new LorderiaPoint(node.bTemp.X, node.bTemp.Y);
                }
                this.tempLineNodes.Add(newNode);
            }
            base.Edit_Start();
            return 0;
        }

        /// <summary>
        /// Sets each point to its snapshot plus the offset rather than adding to the current value,
        /// so the caller passes the cumulative drag delta. Example: snapshot (3,4) with delta
        /// (1,-2) gives (4,2), however often it is called with that delta.
        /// </summary>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            int i = 0;
            for (; i < this.Vertices.Count; i++)
            {
                this.Vertices[i].X = this.tempEditPointList[i].X + (float)fDeltaX;
                this.Vertices[i].Y = this.tempEditPointList[i].Y + (float)fDeltaY;
            }

            i = 0;
            for (; i < this.LineNodes.Count; i++)
            {
                if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    this.LineNodes[i].bTemp.X = this.tempLineNodes[i].bTemp.X + (float)fDeltaX;
                    this.LineNodes[i].bTemp.Y = this.tempLineNodes[i].bTemp.Y + (float)fDeltaY;
                }
            }
            return 0;
        }

        /// <summary>
        /// Scales each snapshot point about ptRefrence, independently in X and Y. Example:
        /// reference x 10, scale 2 and snapshot x 15 give 10 + (15 - 10) * 2 = 20. A scale of 1
        /// restores the snapshot.
        /// </summary>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            int i = 0;
            for (; i < this.Vertices.Count; i++)
            {
                this.Vertices[i].X = (float)ptRefrence.x + (float)((this.tempEditPointList[i].X - ptRefrence.x) * fScaleX);
                this.Vertices[i].Y = (float)ptRefrence.y + (float)((this.tempEditPointList[i].Y - ptRefrence.y) * fScaleY);
            }

            i = 0;
            for (; i < this.LineNodes.Count; i++)
            {
                if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    this.LineNodes[i].bTemp.X = (float)ptRefrence.x + (float)((this.tempLineNodes[i].bTemp.X - ptRefrence.x) * fScaleX);
                    this.LineNodes[i].bTemp.Y = (float)ptRefrence.y + (float)((this.tempLineNodes[i].bTemp.Y - ptRefrence.y) * fScaleY);
                }
            }

            return 0;
        }

        /// <summary>
        /// Rotates each snapshot point about ptReference by fAngle through
        /// Edit_DoRotate_LorderiaPoint, writing the result into the live point. Vertices and curve
        /// control points are both handled, between the base start and end hooks.
        /// </summary>
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            base.Edit_DoRotate_Start(ptReference, fAngle);
            int i = 0;
            for (; i < this.Vertices.Count; i++)
            {
                this.Edit_DoRotate_LorderiaPoint(this.Vertices[i], this.tempEditPointList[i], ptReference, fAngle);
            }

            i = 0;
            for (; i < this.LineNodes.Count; i++)
            {
                if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    this.Edit_DoRotate_LorderiaPoint(this.LineNodes[i].bTemp, this.tempLineNodes[i].bTemp, ptReference, fAngle);
                }
            }
            base.Edit_DoRotate_End();

            return 0;
        }

        /// <summary>
        /// Moves only the vertex at index nProximityPoint to its snapshot plus the delta. An index
        /// outside the range leaves every point unchanged, and ptReference is not used.
        /// </summary>
        public override int Edit_DoProximityPoint(int nProximityPoint, PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {
            int i;
            for (i = 0; i < Vertices.Count; i++)
            {
                if (i == nProximityPoint)
                {
                    this.Vertices[i].X = this.tempEditPointList[i].X + (float)fDeltaX;
                    this.Vertices[i].Y = this.tempEditPointList[i].Y + (float)fDeltaY;
                }
            }
            return 0;
        }

        /// <summary>
        /// Discards the snapshots and resamples allVertices from LineNodes, so drawing and
        /// hit-testing follow the nodes as they stand after the edit.
        /// </summary>
        public override int Edit_End()
        {
            this.tempEditPointList.Clear();
            this.tempLineNodes.Clear();
            this.allVertices = GetVecticesFromLineNodes();
            base.Edit_End();
            return 0;
        }

        /// <summary>
        /// Mirrors about the X axis by turning Y into -Y in place, so no snapshot is needed. Curve
        /// control points are mirrored too, keeping each curve's shape.
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            int i = 0;
            for (; i < this.Vertices.Count; i++)
            {
                this.Vertices[i].Y = -1 * this.Vertices[i].Y;
            }

            i = 0;
            for (; i < this.LineNodes.Count; i++)
            {
                if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    this.LineNodes[i].bTemp.Y = -1 * this.LineNodes[i].bTemp.Y;
                }
            }

            base.Edit_DoFlip_Y();
            return 0;
        }

        /// <summary>
        /// Mirrors about the Y axis by turning X into -X in place, for vertices and curve control
        /// points alike.
        /// </summary>
        public override int Edit_DoFlip_X()
        {
            int i = 0;
            for (; i < this.Vertices.Count; i++)
            {
                this.Vertices[i].X = -1 * this.Vertices[i].X;
            }

            i = 0;
            for (; i < this.LineNodes.Count; i++)
            {
                if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    this.LineNodes[i].bTemp.X = -1 * this.LineNodes[i].bTemp.X;
                }
            }

            base.Edit_DoFlip_X();
            return 0;
        }

        /// <summary>
        /// Mirrors across the vertical line x = point.x using x' = 2 * point.x - x. Example:
        /// point.x 5 turns x 3 into 7 and x 8 into 2. allVertices is not resampled here.
        /// </summary>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            int i = 0;
            for (; i < this.Vertices.Count; i++)
            {
                this.Vertices[i].X = -1 * this.Vertices[i].X + (float)(2 * point.x);
            }

            i = 0;
            for (; i < this.LineNodes.Count; i++)
            {
                if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    this.LineNodes[i].bTemp.X = -1 * this.LineNodes[i].bTemp.X + (float)(2 * point.x);
                }
            }
            return 0;
        }

        /// <summary>
        /// Mirrors across the horizontal line y = point.y using y' = 2 * point.y - y. As with the
        /// horizontal turn, the sampled groups are left for a later rebuild.
        /// </summary>
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            int i = 0;
            for (; i < this.Vertices.Count; i++)
            {
                this.Vertices[i].Y = -1 * this.Vertices[i].Y + (float)(2 * point.y);
            }

            i = 0;
            for (; i < this.LineNodes.Count; i++)
            {
                if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    this.LineNodes[i].bTemp.Y = -1 * this.LineNodes[i].bTemp.Y + (float)(2 * point.y);
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs the full snapshot, rotate and finish sequence for a one-off rotation, then lets the
        /// base class record it.
        /// </summary>
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            this.Edit_Start();
            this.Edit_DoRotate(ptReference, fAngle);
            this.Edit_End();
            base.Edit_SetRotate(ptReference, fAngle);
        }

        /// <summary>
        /// Offsets the sampled outline by fDelta through inOutOffset and adopts the first non-empty
        /// result as the new Vertices, rebuilding line nodes from it. Any further offset groups are
        /// dropped. If the offset yields nothing, the shape is unchanged. Every path returns 0.
        /// </summary>
        public override int Edit_DoContrac_Expand(float fDelta)
        {
            List<List<LorderiaPoint>> newVers = this.inOutOffset(this.GetBoundaryPoints(), fDelta);
            if (newVers != null && newVers.Count > 0)
            {
                foreach (List<LorderiaPoint> offsetData in newVers)
                {
                    if (offsetData != null && offsetData.Count > 0)
                    {
                        this.Vertices = offsetData;
                        VerticesToLineNode();
                        return 0;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Compares in world units: the tolerance is 3 pixels passed through Unit_pixel_to_mm, and
        /// mouseDownPos is compared directly with vertex coordinates. With a selection, only the
        /// selected vertices count. Otherwise the pending edit point is tested.
        /// </summary>
        public override bool MouseOnControlPoint(PointF mouseDownPos)
        {
            double distance;

            if (this.selectPointList != null && this.selectPointList.Count > 0)
            {
                if (this.selectPointList[this.selectPointList.Count - 1] >= this.Vertices.Count)
                {
                    this.selectPointList = null;
                    return false;
                }
                distance = m_view.Unit_pixel_to_mm(3);
                float differX;
                float differY;
                float real;
                foreach (int seIndex in selectPointList)
                {
                    differX = mouseDownPos.X - this.Vertices[seIndex].X;
                    differY = mouseDownPos.Y - this.Vertices[seIndex].Y;
                    real = (float)Math.Sqrt(differX * differX + differY * differY);
                    if (real <= distance)
                    {
                        return true;
                    }
                }
            }
            else if (this.bTempEditPoint != null)
            {
                distance = m_view.Unit_pixel_to_mm(3);
                float differX;
                float differY;
                float real;
                {
                    differX = mouseDownPos.X - this.bTempEditPoint.X;
                    differY = mouseDownPos.Y - this.bTempEditPoint.Y;
                    real = (float)Math.Sqrt(differX * differX + differY * differY);
                    if (real <= distance)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Works only while an edit point is pending. Finds the first node whose start-to-end chord
        /// lies within 2 pixels of the cursor, flags it with bCheckLine, and records its bIndex in
        /// the Z of bTempEditPoint. Curve nodes are tested by their chord, not by their samples.
        /// </summary>
        public override AlviRia.Shapes.LorderiaLineNode MouseOnControlLine(PointF mouseDownPos)
        {
            if (this.bTempEditPoint != null)
            {
                double distance = 2;
                PointVal_t ptTemp;
                ptTemp = new PointVal_t();
                ptTemp.x = m_view.GetPixelFromValueX(mouseDownPos.X);
                ptTemp.y = m_view.GetPixelFromValueY(mouseDownPos.Y);

                LORDERIAPointEx ptVal = new LORDERIAPointEx(ptTemp.x, ptTemp.y);

                double szVertexs;
                double szNVertexs;
                double szNextVertexs;
                double szNNextVertexs;
                double realDistance;
                foreach (AlviRia.Shapes.LorderiaLineNode node in this.LineNodes)
                {
                    {
                        szVertexs = m_view.GetPixelFromValueX(node.bStart.X);
                        szNVertexs = m_view.GetPixelFromValueY(node.bStart.Y);
                        szNextVertexs = m_view.GetPixelFromValueX(node.bEnd.X);
                        szNNextVertexs = m_view.GetPixelFromValueY(node.bEnd.Y);
                        realDistance = dis_ptoline(szVertexs, szNVertexs, szNextVertexs, szNNextVertexs, ptVal.X, ptVal.Y);
                        if (realDistance < distance)
                        {
                            node.bCheckLine = true;
                            bTempEditPoint.Z = node.bIndex;
                            return node;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts a vertex on the first Vertices segment within fError pixels of mousePos.
        /// GetPointOnLine places the point on that segment, AddPointToLineNode adds it, and
        /// Vertices is rebuilt from the nodes. On success the pending edit point is cleared.
        /// </summary>
        public override bool AddPointEdit(PointF mousePos)
        {
            PointF ptTemp = m_view.GetPixelFFromValue(mousePos);

            for (int i = 0; i < Vertices.Count - 1; i++)
            {
                {
                    double szVertexs = m_view.GetPixelFromValueX(this.Vertices[i].X);
                    double szNVertexs = m_view.GetPixelFromValueY(this.Vertices[i].Y);

                    double szNextVertexs = m_view.GetPixelFromValueX(this.Vertices[i + 1].X);
                    double szNNextVertexs = m_view.GetPixelFromValueY(this.Vertices[i + 1].Y);

                    double realDistance = dis_ptoline(szVertexs, szNVertexs, szNextVertexs, szNNextVertexs, ptTemp.X, ptTemp.Y);

                    if (realDistance < m_view.fError)
                    {
                        LorderiaPoint tmpPoint = GetPointOnLine(Vertices[i], Vertices[i + 1], mousePos);
                        AddPointToLineNode(LineNodes, tmpPoint);
                        LineNodeToVertices();
                        bTempEditPoint = null;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes the selected vertices through their line nodes. The point objects are gathered
        /// first because each deletion rebuilds Vertices and shifts the indices. Deletion stops as
        /// soon as only two vertices remain, and the selection is cleared on every path.
        /// </summary>
        public override void DeleteControlPoints()
        {
            if (this.selectPointList != null && this.selectPointList.Count > 0)
            {
                if (this.selectPointList[this.selectPointList.Count - 1] >= this.Vertices.Count)
                {
                    this.selectPointList = null;
                    return;
                }
                List<LorderiaPoint> tempDelPoint = new List<LorderiaPoint>();
                foreach (int seIndex in selectPointList)
                {
                    tempDelPoint.Add(this.Vertices[seIndex]);
                }
                foreach (LorderiaPoint pPoint in tempDelPoint)
                {
                    if (this.Vertices.Count <= 2)
                    {
                        selectPointList = null;
                        return;
                    }
                    DeletePointToLineNode(this.LineNodes, pPoint);
                    LineNodeToVertices();
                }
                LineNodeToVertices();
            }
            selectPointList = null;
        }

        /// <summary>
        /// Selects vertices inside the world rectangle from leftUp to rightDown with Y growing
        /// upward, so Y must lie between rightDown.Y and leftUp.Y. Old node flags are cleared
        /// first, then nodes with a start or end inside are flagged bCheckNode. If nothing is
        /// selected, the list is set to null and false is returned.
        /// </summary>
        public override bool AddSelectControlPoints(PointF leftUp, PointF rightDown)
        {
            // Selection works only while control points are shown.
            if (!m_bDrawControlPoint) return false;

            RefreshLineNodes();

            foreach (AlviRia.Shapes.LorderiaLineNode node in LineNodes)
            {
                if (node.bStart.X >= leftUp.X && node.bStart.X <= rightDown.X && node.bStart.Y >= rightDown.Y && node.bStart.Y <= leftUp.Y)
                    node.bCheckNode = true;
                if (node.bEnd.X >= leftUp.X && node.bEnd.X <= rightDown.X && node.bEnd.Y >= rightDown.Y && node.bEnd.Y <= leftUp.Y)
                    node.bCheckNode = true;
            }

            this.selectPointList = new List<int>();

            int i;
            for (i = 0; i < this.Vertices.Count; i++)
            {
                if (this.Vertices[i].X >= leftUp.X && this.Vertices[i].X <= rightDown.X && this.Vertices[i].Y >= rightDown.Y && this.Vertices[i].Y <= leftUp.Y)
                {
                    this.selectPointList.Add(i);
                }
            }
            if (this.selectPointList.Count == 0)
            {
                this.selectPointList = null;
                return false;
            }
            else if (this.selectPointList.Count == 2)
            {
                if (Vertices[selectPointList[0]].EqualXY(Vertices[selectPointList[1]]))
                    selectPointList.RemoveAt(1);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Handles a click in two stages. On a segment with control points already shown, the
        /// projection onto the hit segment becomes the pending edit point and the node is flagged.
        /// On a segment with control points hidden, the click only turns them on. A miss clears the
        /// pending point. The hit node, or null, is returned.
        /// </summary>
        public override AlviRia.Shapes.LorderiaLineNode SetEditControlPoints(PointF mouseUp)
        {
            LorderiaPoint start;
            LorderiaPoint end;
            AlviRia.Shapes.LorderiaLineNode node = GetLineOnEntity(new PointVal_t(mouseUp.X, mouseUp.Y), out start, out end);
            if (node != null)
            {
                if (this.m_bDrawControlPoint)
                {
                    bTempEditPoint = GetPointOnLine(start, end, mouseUp);
                    node.bCheckLine = true;
                }
                else
                    this.m_bDrawControlPoint = true;
            }
            else
            {
                bTempEditPoint = null;
            }

            return node;
        }

        /// <summary>
        /// Snapshots all vertices when a valid selection exists, and separately snapshots the
        /// pending edit point into mTempEditPoint. Both can apply in the same call.
        /// </summary>
        public override void PointEditStart()
        {
            if (this.selectPointList != null && this.selectPointList.Count > 0)
            {
                if (this.selectPointList[this.selectPointList.Count - 1] >= this.Vertices.Count)
                {
                    this.selectPointList = null;
                    return;
                }
                this.tempEditPointList = new List<PointF>();
                for (int i = 0; i < this.Vertices.Count; i++)
                {
                    this.tempEditPointList.Add(new PointF(this.Vertices[i].X, this.Vertices[i].Y));
                }
                base.PointEditStart();
            }
            if (this.bTempEditPoint != null)
            {
                this.mTempEditPoint.X = bTempEditPoint.X;
                this.mTempEditPoint.Y = bTempEditPoint.Y;
                this.Enable = true;
                base.PointEditStart();
            }
        }

        /// <summary>
        /// Moves only the selected vertices to their snapshot plus the delta, and the pending edit
        /// point to its snapshot plus the delta. The deltas are cumulative from the drag start.
        /// </summary>
        public override void PointEditPan(float fDeltaX, float fDeltaY)
        {
            if (this.selectPointList != null && this.selectPointList.Count > 0)
            {
                if (this.selectPointList[this.selectPointList.Count - 1] >= this.Vertices.Count)
                {
                    this.selectPointList = null;
                    return;
                }
                foreach (int seIndex in selectPointList)
                {
                    this.Vertices[seIndex].X = this.tempEditPointList[seIndex].X + fDeltaX;
                    this.Vertices[seIndex].Y = this.tempEditPointList[seIndex].Y + fDeltaY;
                }
            }
            if (this.bTempEditPoint != null)
            {
                this.bTempEditPoint.X = this.mTempEditPoint.X + fDeltaX;
                this.bTempEditPoint.Y = this.mTempEditPoint.Y + fDeltaY;
            }
        }

        /// <summary>
        /// Finishes a point drag. For a pending edit point, the node flagged bCheckLine takes the
        /// dragged position as its bTemp control point, then the point is cleared and all node
        /// flags are reset. allVertices is resampled in every case.
        /// </summary>
        public override void PointEditEnd()
        {
            if (this.selectPointList != null && this.selectPointList.Count > 0)
            {
                this.tempEditPointList.Clear();

                
                this.mTempEditPoint = new LorderiaPoint();
                base.PointEditEnd();
            }
            if (this.bTempEditPoint != null)
            {
                {
                    double distance = m_view.Unit_pixel_to_mm(3);
                    PointVal_t ptTemp;
                    ptTemp = new PointVal_t();
                    ptTemp.x = m_view.GetPixelFromValueX(bTempEditPoint.X);
                    ptTemp.y = m_view.GetPixelFromValueY(bTempEditPoint.Y);

                    LORDERIAPointEx ptVal = new LORDERIAPointEx(ptTemp.x, ptTemp.y);

                    // The loop stops at the first flagged node, so at most one control point is
                    // set per drag.
                    foreach (AlviRia.Shapes.LorderiaLineNode node in LineNodes)
                    {
                        if (node.bCheckLine)
                        {
                            node.bTemp = new LorderiaPoint(this.bTempEditPoint.X, this.bTempEditPoint.Y);
                            break;
                        }
                    }
                    this.bTempEditPoint = null;

                    RefreshLineNodes();
                    base.PointEditEnd();
                }
            }

            allVertices = GetVecticesFromLineNodes();
        }

        /// <summary>
        /// Closes the outline only when exactly the first and last vertices are selected and they
        /// are not already at the same X and Y. ClosedLineNode joins them and Vertices is rebuilt.
        /// </summary>
        public override bool EditPointsClose()
        {
            if (selectPointList != null && selectPointList.Count == 2)
            {
                int lastIndex = this.Vertices.Count - 1;
                int index1 = selectPointList[0];
                int index2 = selectPointList[1];
                if (index1 == 0 || index1 == lastIndex)
                {
                    if (index2 == 0 || index2 == lastIndex)
                    {
                        if (!Vertices[0].EqualXY(this.Vertices[lastIndex]))
                        {
                            this.ClosedLineNode(this.LineNodes);
                            LineNodeToVertices();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// With exactly two vertices selected, joins them through ConnectTwoNodes, rebuilds
        /// Vertices and empties the selection. The result is false on every path.
        /// </summary>
        public override bool EditConnectTwoPoint()
        {
            if (selectPointList != null && selectPointList.Count == 2)
            {
                ConnectTwoNodes(LineNodes, this.Vertices[selectPointList[0]], this.Vertices[selectPointList[1]]);
                LineNodeToVertices();
                selectPointList.Clear();
            }
            return false;
        }

        /// <summary>
        /// Splits the node chain at the single selected vertex. Any other selection size does
        /// nothing, and every path returns false.
        /// </summary>
        public override bool EditPointsSplit()
        {
            if (selectPointList != null && selectPointList.Count == 1)
            {
                for (int i = 0; i < selectPointList.Count; i++)
                    SplitLineNode(LineNodes, Vertices[selectPointList[i]]);

                LineNodeToVertices();
            }

            return false;
        }

        /// <summary>
        /// Makes the selected vertex the start of the chain. The point is cloned before reordering,
        /// then found again by X and Y after the rebuild and reselected; if it isn't found, the
        /// selection stays empty. Returns true whenever a selection list exists.
        /// </summary>
        public override bool EditSetFirstPoint()
        {
            if (this.selectPointList != null)
            {
                if (this.selectPointList.Count == 1)
                {
                    LorderiaPoint selectPoint = Vertices[selectPointList[0]].Clone();
                    SetFirstPoint(LineNodes, Vertices[selectPointList[0]]);
                    LineNodeToVertices();
                    int index = GetIndexFromVertices(selectPoint);
                    selectPointList.Clear();
                    if (index != -1)
                        selectPointList.Add(index);
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the first index whose X and Y match, or -1 if none does. Z is ignored, so when
        /// two vertices coincide the lower index wins.
        /// </summary>
        public int GetIndexFromVertices(LorderiaPoint point)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                if (point.EqualXY(Vertices[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Samples a smooth curve through the given points at a parameter step of 0.02. One point
        /// returns itself. Two points are interpolated linearly, with the start appearing twice
        /// because it is added before the t = 0 sample. Three or more points give a cubic Hermite
        /// spline through every point, with roughly 50 samples per span.
        /// </summary>
        public List<PointF> CurveConventToPoints(List<LorderiaPoint> Vertices)
        {
            List<PointF> pointList = new List<PointF>();

            int k = Vertices.Count;
            if (k <= 0)
            {
                return pointList;
            }
            float time_Gap = 0.02f;
            float t0, t1, t2, t3, tempx, tempy;
            float lastax, lastay, lastbx, lastby;
            PointF ptTemp = new PointF(0, 0);
            if (k == 1)
            {
                ptTemp.X = Vertices[0].X;
                ptTemp.Y = Vertices[0].Y;
                pointList.Add(ptTemp);
            }
            else if (k == 2)
            {
                ptTemp.X = Vertices[0].X;
                ptTemp.Y = Vertices[0].Y;
                pointList.Add(ptTemp);

                for (float t = 0.0f; t < 1.0f; t = t + time_Gap)
                {
                    ptTemp.X = Vertices[0].X + (Vertices[1].X - Vertices[0].X) * t;
                    ptTemp.Y = Vertices[0].Y + (Vertices[1].Y - Vertices[0].Y) * t;
                    pointList.Add(ptTemp);
                }
                ptTemp.X = Vertices[1].X;
                ptTemp.Y = Vertices[1].Y;
                pointList.Add(ptTemp);
            }
            else
            {
                pointList.Clear();
                // The first span's incoming tangent is the one-sided difference V1 - V0. Inner
                // points use half the difference of their neighbours, and the final point again
                // uses a one-sided difference.
                lastbx = Vertices[1].X - Vertices[0].X;
                lastby = Vertices[1].Y - Vertices[0].Y;
                for (int m = 1; m < k; m++)
                {
                    lastax = lastbx;
                    lastay = lastby;

                    if (m == k - 1)
                    {
                        lastbx = (Vertices[m].X - Vertices[m - 1].X);
                        lastby = (Vertices[m].Y - Vertices[m - 1].Y);
                    }
                    else
                    {
                        lastbx = (Vertices[m + 1].X - Vertices[m - 1].X) * 0.5f;
                        lastby = (Vertices[m + 1].Y - Vertices[m - 1].Y) * 0.5f;
                    }

                    for (float t = 0.0f; t <= 1.0f; t = t + time_Gap)
                    {
                        // These lines turn t into the four Hermite weights: t0 = t^3 - t^2, t1 =
                        // t^3 - 2t^2 + t, t2 = 3t^2 - 2t^3 and t3 = 1 - t2. Example: at t = 0.5
                        // the span's end points both get 0.5, and the tangents get t1 = 0.125 and
                        // t0 = -0.125.
                        t2 = t * t;
                        t3 = t2 * t;
                        t0 = t3 - t2;
                        t1 = t0 - t2 + t;
                        t2 = -t0 - t1 + t;
                        t3 = 1 - t2;

                        // At t = 0, t3 is 1, so the sample equals Vertices[m - 1]. At t = 1, t2 is
                        // 1 and the sample reaches Vertices[m]. The curve therefore passes through
                        // every input point, including a curve node's bTemp.
                        tempx = t3 * Vertices[m - 1].X + t2 * Vertices[m].X + t1 * lastax + t0 * lastbx;
                        tempy = t3 * Vertices[m - 1].Y + t2 * Vertices[m].Y + t1 * lastay + t0 * lastby;

                        ptTemp.X = tempx;
                        ptTemp.Y = tempy;
                        pointList.Add(ptTemp);
                    }
                }
            }
            return pointList;
        }

        /// <summary>
        /// Copies each PointF into a new LorderiaPoint with X and Y only, keeping the order.
        /// </summary>
        public List<LorderiaPoint> PointFConvertToLorderiaPoint(List<PointF> points)
        {
            List<LorderiaPoint> tempP = new List<LorderiaPoint>();
            foreach (PointF tmpP in points)
                tempP.Add(new LorderiaPoint(tmpP.X, tmpP.Y));
            return tempP;
        }

        /// <summary>
        /// Classifies a single selected vertex: 1 for the first vertex, 2 for the last, and 0 for
        /// any other vertex or when exactly one vertex isn't selected. With only one vertex, index
        /// 0 matches the first check and returns 1.
        /// </summary>
        public override int GetEditPointsType()
        {
            if (this.selectPointList == null || this.selectPointList.Count != 1)
            {
                return 0;
            }
            else
            {
                int lastIndex = this.Vertices.Count - 1;
                if (this.selectPointList[0] == 0)
                {
                    return 1;
                }
                else if (this.selectPointList[0] == lastIndex)
                {
                    return 2;
                }
                else
                {
                    return 0;
                }
            }
        }

        public override List<LorderiaPoint> GetVertices()
        {
            return base.Vertices;
        }

        /// <summary>
        /// Replaces Vertices with a new list holding the same point objects; null is ignored.
        /// LineNodes and allVertices are not rebuilt here.
        /// </summary>
        public override void SetVertices(List<LorderiaPoint> pointList)
        {
            if (pointList != null)
            {
                base.Vertices = new List<LorderiaPoint>();
                base.Vertices.AddRange(pointList);
            }
        }

        /// <summary>
        /// Clears the selection flag bCheckNode and the reshape flag bCheckLine on every node.
        /// </summary>
        public void RefreshLineNodes()
        {
            foreach (AlviRia.Shapes.LorderiaLineNode node in LineNodes)
            {
                node.bCheckLine = false;
                node.bCheckNode = false;
            }
        }
        #endregion

        #region CommonMethod

        /// <summary>
        /// Appends one script line: "polyline2d N," followed by X,Y,Z of each vertex with six
        /// decimals, comma-separated, then ";" and CRLF. Example: (0,0,0) and (1.5,2,0) give
        /// polyline2d 2,0.000000,0.000000,0.000000,1.500000,2.000000,0.000000; F6 uses the current
        /// culture's decimal separator. An empty shape appends nothing.
        /// </summary>
        public override void GenScript(ref System.Text.StringBuilder strScript)
        {
            int ptCount = 0;
            string ScriptCmd = "polyline2d ";

            ptCount = Vertices.Count;
            if (ptCount <= 0) return;

            string sztemp = ptCount.ToString() + ",";

            string[] pointX_String = new string[ptCount];
            string[] pointY_String = new string[ptCount];
            string[] pointZ_String = new string[ptCount];

            string pointString = "";

            for (int i = 0; i < ptCount; i++)
            {
                pointX_String[i] = Vertices[i].X.ToString("F6") + ",";
                pointY_String[i] = Vertices[i].Y.ToString("F6") + ",";
                // Every Z except the last carries a trailing comma, so the number list ends
                // without a separator before the semicolon.
                if (i < Vertices.Count - 1)
                {
                    pointZ_String[i] = Vertices[i].Z.ToString("F6") + ",";
                }
                if (i == Vertices.Count - 1)
                {
                    pointZ_String[Vertices.Count - 1] = Vertices[Vertices.Count - 1].Z.ToString("F6");
                }
                pointString = pointString + pointX_String[i] + pointY_String[i] + pointZ_String[i];
                if (i == ptCount - 1)
                {
                    // The line is appended only after the last point, so each call adds one line.
                    string reString = ScriptCmd + sztemp + pointString + ";" + "\r\n";
                    strScript.Append(reString);
                }
            }
        }

        /// <summary>
        /// Emits the outline as Gen_Polyline3D calls, one or more per sampled group, using each
        /// point's Z as its height. Points are cloned, so reversing for RightToLeft marking doesn't
        /// alter the shape. Each group is split into chunks of at most 65535 points.
        /// </summary>
        private void writeUDMBin(ref HM_DAL_UdmGenerator theUDM)
        {
            allVertices = GetVecticesFromLineNodes();

            int ptCount;
            List<LorderiaPoint> vertexList;
            List<PointF> pointList;
            List<float> heightList;
            List<List<PointF>> newSampleList;
            List<List<float>> heightListAll;
            int nPointCount, i;
            foreach (List<LorderiaPoint> vertices in allVertices)
            {
                if (vertices == null || vertices.Count < 1)
                    continue;

                ptCount = vertices.Count;
                vertexList = new List<LorderiaPoint>();
                foreach (LorderiaPoint vertex in vertices)
                {
                    vertexList.Add(vertex.Clone());
                }

                if (this.bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    vertexList.Reverse();
                }

                pointList = new List<PointF>();
                heightList = new List<float>();
                newSampleList = new List<List<PointF>>();
                heightListAll = new List<List<float>>();
                nPointCount = 0;
                // nPointCount counts points in the current chunk, including the repeated joining
                // point at the start of a continued chunk.
                for (i = 0; i < ptCount; i++)
                {
                    nPointCount++;
                    tempPoint.X = vertexList[i].X;
                    tempPoint.Y = vertexList[i].Y;
                    heightList.Add(vertexList[i].Z);

                    pointList.Add(tempPoint);

                    // When a chunk is full, the next one starts with the same point again so
                    // consecutive chunks join without a gap. Example: 70000 points give chunks of
                    // 65535 and 4466 points, the second starting with point 65534. A group of
                    // exactly 65535 points emits one chunk, because the restarted one-point chunk
                    // is never added.
                    if (nPointCount >= 65535)
                    {
                        newSampleList.Add(pointList);
                        heightListAll.Add(heightList);
                        pointList = new List<PointF>();
                        heightList = new List<float>();
                        heightList.Add(vertexList[i].Z);
                        pointList.Add(tempPoint);
                        nPointCount = 1;
                    }
                    else if (i == vertexList.Count - 1)
                    {
                        newSampleList.Add(pointList);
                        heightListAll.Add(heightList);
                    }
                }

                for (i = 0; i < newSampleList.Count; i++)
                {
                    theUDM.Gen_Polyline3D(newSampleList[i], heightListAll[i]);
                }
            }
        }

        /// <summary>
        /// Writes outline and hatch in the order set by bMarkOutLineFirst. The outline is written
        /// only while nUDMIndex is 0. nUDMIndexHatch picks the hatch writer: 0 for
        /// GetHatchDataUDMGenBin, above 0 for GetHatchDataUDMGenBin2. Both indices end at -1, so a
        /// later call emits nothing until they are reset. A -1 from the hatch writer is returned at
        /// once; otherwise the result is 1.
        /// </summary>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            int r = 0;
            uint scan_count;
            if (this.bMarkOutLineFirst)
            {
                // With a repeat count above 1, the data is wrapped in a Gen_RecycleHead and
                // Gen_RecycleTail loop. noffset and Addr carry the head's position to the tail.
                if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    if (this.OutLine)
                    {
                        if (nUDMIndex == 0)
                        {
                            scan_count = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(scan_count, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            writeUDMBin(ref theUDM);
                            // When the hatch writer with index 0 follows, the loop is left open so
                            // outline and hatch repeat together, and the hatch branch closes it.
                            if (!this.HatchLine || nUDMIndexHatch != 0)
                                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset,Addr);
                        }
                        nUDMIndex = -1;
                    }
                    if (this.HatchLine)
                    {
                        if (nUDMIndexHatch == 0)
                        {
                            // The head is opened here only when the outline branch above did not
                            // open one.
                            if (!this.OutLine)
                            {
                                scan_count = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;

                                noffset = (uint)theUDM.Gen_RecycleHead(scan_count, (byte)ETLUDMDataPacketType.Recycle);
                                Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            }
                            r = this.GetHatchDataUDMGenBin(ref theUDM);
                            // Above 10000 repeats, the loop is closed with Gen_Jmp back to the
                            // head instead of a counted tail.
                            if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 10000)
                                theUDM.Gen_Jmp(noffset);
                            else
                                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset,Addr);

                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            scan_count = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(scan_count, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            r = this.GetHatchDataUDMGenBin2(ref theUDM);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset,Addr);
                        }
                        if (-1 == r)
                        {
                            return r;
                        }
                    }
                }
                else
                {
                    if (this.OutLine)
                    {
                        if (nUDMIndex == 0)
                        {
                            writeUDMBin(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                    if (this.HatchLine)
                    {
                        if (nUDMIndexHatch == 0)
                        {
                            r = this.GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            r = this.GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        if (-1 == r)
                        {
                            return r;
                        }
                    }
                }
            }
            else
            {
                // With the hatch marked first, hatch and outline each get their own repeat loop
                // rather than sharing one.
                if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    if (this.HatchLine)
                    {
                        if (nUDMIndexHatch == 0)
                        {
                            scan_count = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(scan_count, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            r = this.GetHatchDataUDMGenBin(ref theUDM);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            scan_count = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(scan_count, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            r = this.GetHatchDataUDMGenBin2(ref theUDM);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                        }

                        if (-1 == r)
                        {
                            return r;
                        }
                    }
                    if (this.OutLine)
                    {
                        if (nUDMIndex == 0)
                        {
                            scan_count = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(scan_count, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            writeUDMBin(ref theUDM);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                        }
                        nUDMIndex = -1;
                    }
                }
                else
                {
                    if (this.HatchLine)
                    {
                        if (nUDMIndexHatch == 0)
                        {
                            r = this.GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            r = this.GetHatchDataUDMGenBin2(ref theUDM);
                        }

                        if (-1 == r)
                        {
                            return r;
                        }
                    }
                    if (this.OutLine)
                    {
                        if (nUDMIndex == 0)
                        {
                            writeUDMBin(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                }
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }

        /// <summary>
        /// Uses the same ordering and index gating as UDMGenBin but never wraps the data in a
        /// repeat loop.
        /// </summary>
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            int r = 0;
            if (this.bMarkOutLineFirst)
            {
                if (this.OutLine)
                {
                    if (0 == nUDMIndex)
                    {
                        //写入外形扫描效果
                        writeUDMBin(ref theUDM);
                    }
                    nUDMIndex = -1;
                }
                if (this.HatchLine)
                {
                    if (nUDMIndexHatch == 0)
                    {
                        r = this.GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        r = this.GetHatchDataUDMGenBin2(ref theUDM);
                    }

                    if (-1 == r)
                    {
                        return r;
                    }
                }
            }
            else
            {
                if (this.HatchLine)
                {
                    if (nUDMIndexHatch == 0)
                    {
                        r = this.GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        r = this.GetHatchDataUDMGenBin2(ref theUDM);
                    }

                    if (-1 == r)
                    {
                        return r;
                    }
                }
                if (this.OutLine)
                {
                    if (0 == nUDMIndex)
                    {
                        writeUDMBin(ref theUDM);
                    }
                    nUDMIndex = -1;
                }
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }

        /// <summary>
        /// Fly-mode variant. It ignores nUDMIndex and nUDMIndexHatch and writes each enabled part
        /// every time. With a repeat count above 1, outline and hatch share one loop closed by the
        /// two-argument Gen_RecycleTail. The index fields are not reset here.
        /// </summary>
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            uint scan_count;
            if (this.bMarkOutLineFirst)
            {
                if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    uint noffset = 0;
                    scan_count = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;


                    noffset = (uint)theUDM.Gen_RecycleHead(scan_count, (byte)ETLUDMDataPacketType.Recycle);

                    if (this.OutLine)
                    {
                        //写入外形扫描效果
                        this.writeUDMBin(ref theUDM);
                    }
                    if (this.HatchLine)
                    {
                        this.GetHatchDataUDMGenBinFly(ref theUDM);
                    }

                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset);
                }
                else
                {
                    if (this.OutLine)
                    {
                        //写入外形扫描效果
                        this.writeUDMBin(ref theUDM);
                    }
                    if (this.HatchLine)
                    {
                        this.GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                }
            }
            else
            {
                if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    uint noffset = 0;
                    scan_count = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;

                    noffset = (uint)theUDM.Gen_RecycleHead(scan_count, (byte)ETLUDMDataPacketType.Recycle);

                    if (this.HatchLine)
                    {
                        this.GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    if (this.OutLine)
                    {
                        //写入外形扫描效果
                        this.writeUDMBin(ref theUDM);
                    }

                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset);
                }
                else
                {
                    if (this.HatchLine)
                    {
                        this.GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    if (this.OutLine)
                    {
                        //写入外形扫描效果
                        this.writeUDMBin(ref theUDM);
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Fly-mode group variant: writes the enabled parts in the configured order, with no loop
        /// and no index gating.
        /// </summary>
        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            if (this.bMarkOutLineFirst)
            {
                if (this.OutLine)
                {
                    //写入外形扫描效果
                    this.writeUDMBin(ref theUDM);
                }
                if (this.HatchLine)
                {
                    this.GetHatchDataUDMGenBinFly(ref theUDM);
                }
            }
            else
            {
                if (this.HatchLine)
                {
                    this.GetHatchDataUDMGenBinFly(ref theUDM);
                }
                if (this.OutLine)
                {
                    //写入外形扫描效果
                    this.writeUDMBin(ref theUDM);
                }
            }
            return 1;
        }

        /// <summary>
        /// Rotates the whole shape by dAngle about the centre of its sampled bounding box.
        /// Edit_Start runs first so the rotation has a snapshot, and Edit_End resamples the groups.
        /// An empty shape has no extents and is left unrotated.
        /// </summary>
        public override int AlterFlyMarkAngle(double dAngle)
        {
            Edit_Start();
            LORDERIAPointEx entityLowerLeftPt_outline = new LORDERIAPointEx();
            LORDERIAPointEx entityUpperRightPt_outline = new LORDERIAPointEx();
            if (FindExtents(entityLowerLeftPt_outline, entityUpperRightPt_outline))
            {
                Edit_DoRotate(new PointVal_t((entityLowerLeftPt_outline.X + entityUpperRightPt_outline.X) / 2, (entityUpperRightPt_outline.Y + entityLowerLeftPt_outline.Y) / 2), dAngle);
            }
            Edit_End();
            return 0;
        }
        public override void Interpolation(Graphics g, double fFeedSpeed, double bSimSleep)
        {
        }

        public override string GetPropertyType()
        {
            return "PolyLine";
        }

        /// <summary>
        /// 获取图形对象名称
        /// </summary>
        /// <returns></returns>
        public override string GetShapeName()
        {
            // Joins ShapeName and the resource label with an underscore when a name is set;
            // otherwise returns only the resource label.
            if (ShapeName != null && ShapeName != "")
            {
                return ShapeName + "_" + ZoomCtrlResource._22;
            }
            else
                return ZoomCtrlResource._22;
        }

        public override double GetLeft()
        {
            return 0;
        }

        public override double GetRight()
        {
            return 0;
        }

        public override double GetHCenter()
        {
            return GetLeft() + (GetRight() - GetLeft()) / 2;
        }

        public override double GetTop()
        {
            return 0;
        }

        public override double GetBottom()
        {
            return 0;
        }

        public override double GetVMiddle()
        {
            return GetBottom() + (GetTop() - GetBottom()) / 2;
        }

        public override RectangleF BoundingRectangle()
        {
            return new RectangleF((float)GetLeft(), (float)GetBottom(), (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
        }

        /// <summary>
        /// Setting a new width scales every vertex X and curve control point about LocationX by
        /// value / width; values of 0 or less are ignored. Example: width 10, LocationX 5 and new
        /// width 20 move x 10 to 5 + (10 - 5) * 2 = 15. allVertices is not resampled here.
        /// </summary>
        public double Width
        {
            get { return width; }
            set
            {
                if (value <= 0)
                {
                    return;
                }
                double widthScale = value / width;

                if (widthScale != 1)
                {
                    int i = 0;
                    for (; i < this.Vertices.Count; i++)
                    {
                        this.Vertices[i].X = (float)(locationX + (this.Vertices[i].X - locationX) * widthScale);
                    }

                    i = 0;
                    for (; this.LineNodes != null && i < this.LineNodes.Count; i++)
                    {
                        if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                        {
                            this.LineNodes[i].bTemp.X = (float)(locationX + (this.LineNodes[i].bTemp.X - locationX) * widthScale);
                        }
                    }
                }
                width = value;
            }
        }

        /// <summary>
        /// Works like Width for Y: points are scaled about LocationY by value / height, and values
        /// of 0 or less are ignored.
        /// </summary>
        public double Height
        {
            get { return height; }
            set
            {
                if (value <= 0)
                {
                    return;
                }

                double heightScale = value / height;

                if (heightScale != 1)
                {
                    int i = 0;
                    for (; i < this.Vertices.Count; i++)
                    {
                        this.Vertices[i].Y = (float)(locationY + (this.Vertices[i].Y - LocationY) * heightScale);
                    }
                    i = 0;
                    for (; this.LineNodes != null && i < this.LineNodes.Count; i++)
                    {
                        if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                        {
                            this.LineNodes[i].bTemp.Y = (float)(locationY + (this.LineNodes[i].bTemp.Y - LocationY) * heightScale);
                        }
                    }
                }
                height = value;
            }
        }

        /// <summary>
        /// Only stores the value. The shape moves when RefreshData is called, which shifts it by
        /// the difference from ptLocation.
        /// </summary>
        public double LocationX
        {
            get { return locationX; }
            set
            {
                locationX = value;
            }
        }

        public double LocationY
        {
            get { return locationY; }
            set { locationY = value; }
        }

        public double LocationZ
        {
            get { return locationZ; }
            set { locationZ = value; }
        }
        /// <summary>
        /// The segment form of the geometry. Serialization writes only this, and Clone copies only
        /// this.
        /// </summary>
        public List<AlviRia.Shapes.LorderiaLineNode> LineNodes { get => lineNodes; set => lineNodes = value; }
        /// <summary>
        /// Sampled point groups read by drawing, hit-testing, extents and output. They need
        /// resampling after the nodes change.
        /// </summary>
        public List<List<LorderiaPoint>> allVertices { get => vertexGroups; set => vertexGroups = value; }

        /// <summary>
        /// Writes one line per group, using the HPGL commands PU to the first point and PD to each
        /// following point. Coordinates are multiplied by 40 and formatted with the invariant
        /// culture. Example: (1,2),(3,4) gives PU40,80;PD120,160; For RightToLeft marking, each
        /// group is reversed for writing and reversed back afterwards.
        /// </summary>
        public override void ConventToPlt(System.IO.StreamWriter sw)
        {
            if (this.allVertices == null || this.allVertices.Count == 0) return;
            int i;
            string strInfo;
            foreach (var vertexs in allVertices)
            {
                if (this.bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    vertexs.Reverse();
                }
                if (vertexs == null || vertexs.Count <= 1)
                    continue;
                strInfo = "PU" + (vertexs[0].X * 40f).ToString(CultureInfo.InvariantCulture) + "," + (vertexs[0].Y * 40f).ToString(CultureInfo.InvariantCulture) + ";";

                for (i = 1; i < vertexs.Count; i++)
                {
                    strInfo = strInfo + "PD" + (vertexs[i].X * 40f).ToString(CultureInfo.InvariantCulture) + "," + (vertexs[i].Y * 40f).ToString(CultureInfo.InvariantCulture) + ";";
                }
                sw.WriteLine(strInfo);
                if (this.bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    vertexs.Reverse();
                }
            }

            base.ConventToPlt(sw);
        }

        /// <summary>
        /// Returns segments as consecutive start/end pairs in mark order. Outline segments come
        /// from Vertices, so a curve node appears as the straight chord between its end points.
        /// HatchPointData is appended as it is stored. Fewer than two vertices return an empty
        /// list, even when hatch data exists.
        /// </summary>
        public override List<PointF> Get2DdataTo3DModel()
        {
            List<PointF> rePointF = new List<PointF>();
            if (this.Vertices == null || this.Vertices.Count <= 1)
            {
                return rePointF;
            }
            int i;
            if (this.bMarkOutLineFirst)
            {
                if (this.OutLine)
                {
                    for (i = 0; i < this.Vertices.Count - 1; i++)
                    {
                        rePointF.Add(new PointF(this.Vertices[i].X, this.Vertices[i].Y));
                        rePointF.Add(new PointF(this.Vertices[i + 1].X, this.Vertices[i + 1].Y));
                    }
                }
                if (this.HatchLine)
                {
                    rePointF.AddRange(this.HatchPointData);
                }
            }
            else
            {
                if (this.HatchLine)
                {
                    rePointF.AddRange(this.HatchPointData);
                }
                if (this.OutLine)
                {
                    for (i = 0; i < this.Vertices.Count - 1; i++)
                    {
                        rePointF.Add(new PointF(this.Vertices[i].X, this.Vertices[i].Y));
                        rePointF.Add(new PointF(this.Vertices[i + 1].X, this.Vertices[i + 1].Y));
                    }
                }
            }
            return rePointF;
        }

        /// <summary>
        /// Returns where the pen starts: the first vertex for LeftToRight, otherwise the last, with
        /// Z set to 0.
        /// </summary>
        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            if (this.bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
            {
                return new LorderiaPoint(this.Vertices[0].X, this.Vertices[0].Y, 0);
            }
            else
            {
                return new LorderiaPoint(this.Vertices[this.Vertices.Count - 1].X, this.Vertices[this.Vertices.Count - 1].Y, 0);
            }
        }

        /// <summary>
        /// Two shapes are equal when their property types match and they have the same vertex count
        /// with matching X and Y at every index. Z, curve control points and node styles are not
        /// compared, and a reversed order counts as different.
        /// </summary>
        public override bool CompareShapeEquals(object obj)
        {
            if (this.GetPropertyType() != ((LorderiaShape)obj).GetPropertyType())
                return false;
            HM_PolyLine2D polyline = (HM_PolyLine2D)obj;
            if (this.Vertices.Count == polyline.Vertices.Count)
            {
                for (int i = 0; i < this.Vertices.Count; i++)
                {
                    if (!this.Vertices[i].EqualXY(polyline.Vertices[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Recomputes hatch points when they are marked stale, or clears them when there is no
        /// pattern. Any exception is shown in a message box, and the base refresh still runs.
        /// </summary>
        public override void RefreshDataFor3D()
        {
            try
            {
                if (this.PatternDataList.Count > 0)
                {
                    if (this.IsCalHatchDate)
                    {
                        CDrawEx.UpdateLoadedData(m_view, this, this.PatternDataList, this.HatchPointData);
                        this.IsCalHatchDate = false;
                    }
                }
                else
                {
                    this.HatchPointData.Clear();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            base.RefreshDataFor3D();
        }

        public override void RefreshBound()
        {
            this.m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }

        /// <summary>
        /// Moves the shape so its reference point follows LocationX and LocationY. Each vertex and
        /// curve control point is shifted by the gap between those values and ptLocation. Example:
        /// ptLocation.X 10 and LocationX set to 15 shift every X by +5. The groups and the
        /// reference point are then recomputed.
        /// </summary>
        public void RefreshData()
        {
            int i = 0;
            for (; i < this.Vertices.Count; i++)
            {
                this.Vertices[i].X += (float)(locationX - ptLocation.X);
                this.Vertices[i].Y += (float)(locationY - ptLocation.Y);
            }

            i = 0;
            for (; i < this.LineNodes.Count; i++)
            {
                if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                {
                    this.LineNodes[i].bTemp.X += (float)(locationX - ptLocation.X);
                    this.LineNodes[i].bTemp.Y += (float)(locationY - ptLocation.Y);
                }
            }

            this.allVertices = GetVecticesFromLineNodes();
            this.RefreshLocationSystem();
        }

        /// <summary>
        /// Finds the bounding box of the sampled groups, so curve bulges count. The reference point
        /// comes from the global setting m_location: 0 to 8 walk the box's 3-by-3 grid from
        /// top-left to bottom-right, with top at the largest Y. Example: box x 0..10, y 0..4 with
        /// setting 4 gives (5,2). Any other value, or an empty shape, changes nothing.
        /// </summary>
        public void RefreshLocationSystem()
        {
            if (allVertices != null && allVertices.Count > 0)
            {
                float tLinearMaxX;
                float tLinearMaxY;
                float tLinearMinX;
                float tLinearMinY;

                tLinearMaxX = tLinearMaxY = float.MinValue;
                tLinearMinX = tLinearMinY = float.MaxValue;

                foreach (List<LorderiaPoint> vertices in allVertices)
                {
                    foreach (LorderiaPoint point in vertices)
                    {
                        tLinearMinX = Math.Min(tLinearMinX, (point.X));
                        tLinearMinY = Math.Min(tLinearMinY, (point.Y));
                        tLinearMaxX = Math.Max(tLinearMaxX, (point.X));
                        tLinearMaxY = Math.Max(tLinearMaxY, (point.Y));
                    }
                }

                switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
                {
                    case 0://坐标系定位基准点为图置左上角
                        this.LocationX = tLinearMinX;
                        this.LocationY = tLinearMaxY;
                        ptLocation.X = tLinearMinX;
                        ptLocation.Y = tLinearMaxY;
                        break;
                    case 1://中上
                        this.LocationX = (tLinearMaxX + tLinearMinX) / 2;
                        this.LocationY = tLinearMaxY;
                        ptLocation.X = (tLinearMaxX + tLinearMinX) / 2;
                        ptLocation.Y = tLinearMaxY;
                        break;
                    case 2://右上
                        this.LocationX = tLinearMaxX;
                        this.LocationY = tLinearMaxY;
                        ptLocation.X = tLinearMaxX;
                        ptLocation.Y = tLinearMaxY;
                        break;
                    case 3://左中
                        this.LocationX = tLinearMinX;
                        this.LocationY = (tLinearMaxY + tLinearMinY) / 2;
                        ptLocation.X = tLinearMinX;
                        ptLocation.Y = (tLinearMaxY + tLinearMinY) / 2;
                        break;
                    case 4://中中
                        this.LocationX = (tLinearMaxX + tLinearMinX) / 2;
                        this.LocationY = (tLinearMaxY + tLinearMinY) / 2;
                        ptLocation.X = (tLinearMaxX + tLinearMinX) / 2;
                        ptLocation.Y = (tLinearMaxY + tLinearMinY) / 2;
                        break;
                    case 5://右中
                        this.LocationX = tLinearMaxX;
                        this.LocationY = (tLinearMaxY + tLinearMinY) / 2;
                        ptLocation.X = tLinearMaxX;
                        ptLocation.Y = (tLinearMaxY + tLinearMinY) / 2;
                        break;
                    case 6://左下
                        this.LocationX = tLinearMinX;
                        this.LocationY = tLinearMinY;
                        ptLocation.X = tLinearMinX;
                        ptLocation.Y = tLinearMinY;
                        break;
                    case 7://下中
                        this.LocationX = (tLinearMaxX + tLinearMinX) / 2;
                        this.LocationY = tLinearMinY;
                        ptLocation.X = (tLinearMaxX + tLinearMinX) / 2;
                        ptLocation.Y = tLinearMinY;
                        break;
                    case 8://右下
                        this.LocationX = tLinearMaxX;
                        this.LocationY = tLinearMinY;
                        ptLocation.X = tLinearMaxX;
                        ptLocation.Y = tLinearMinY;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// With IsAbs, the shape is moved so its reference point lands on (m_locationX,
        /// m_locationY); otherwise the two values are added as an offset. Example: LocationX 10 and
        /// absolute x 25 shift every X by 15. The sampled groups are not rebuilt here.
        /// </summary>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            // The reference point is recomputed first, so an absolute move starts from the current
            // geometry.
            RefreshLocationSystem();
            int i;
            if (IsAbs)
            {
                i = 0;
                for (; i < this.Vertices.Count; i++)
                {
                    this.Vertices[i].X += (float)(m_locationX - this.LocationX);
                    this.Vertices[i].Y += (float)(m_locationY - this.LocationY);
                }
                i = 0;
                for (; i < this.LineNodes.Count; i++)
                {
                    if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                    {
                        this.LineNodes[i].bTemp.X += (float)(m_locationX - this.LocationX);
                        this.LineNodes[i].bTemp.Y += (float)(m_locationY - this.LocationY);
                    }
                }
            }
            else
            {
                i = 0;
                for (; i < this.Vertices.Count; i++)
                {
                    this.Vertices[i].X += m_locationX;
                    this.Vertices[i].Y += m_locationY;
                }
                i = 0;
                for (; i < this.LineNodes.Count; i++)
                {
                    if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                    {
                        this.LineNodes[i].bTemp.X += m_locationX;
                        this.LineNodes[i].bTemp.Y += m_locationY;
                    }
                }
            }
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }

        /// <summary>
        /// Returns the live group list, not a copy, so a caller that modifies it changes this
        /// shape.
        /// </summary>
        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            return allVertices;
        }

        /// <summary>
        /// Resamples the groups, then lists outline groups and hatch point lists in mark order,
        /// including only the enabled parts. The outline entries are the shape's own group objects.
        /// </summary>
        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            List<List<LorderiaPoint>> pointList = new List<List<LorderiaPoint>>();
            this.allVertices = GetVecticesFromLineNodes();
            if (this.bMarkOutLineFirst)
            {
                if (this.OutLine)
                {
                    pointList.AddRange(allVertices);
                }
                if (this.HatchLine)
                {
                    pointList.AddRange(GetHatchPoints());
                }
            }
            else
            {
                if (this.HatchLine)
                {
                    pointList.AddRange(GetHatchPoints());
                }
                if (this.OutLine)
                {
                    pointList.AddRange(allVertices);
                }
            }
            return pointList;
        }

        /// <summary>
        /// Rebuilds LineNodes as one node per consecutive vertex pair, indexed from 0, which
        /// replaces any earlier curve nodes, then resamples. Example: 4 vertices give 3 nodes.
        /// Fewer than two vertices give an empty node list.
        /// </summary>
        public void VerticesToLineNode()
        {
            if (this.Vertices == null) return;
            this.LineNodes = new List<AlviRia.Shapes.LorderiaLineNode>();
            for (int i = 0; i < this.Vertices.Count - 1; i++)
            {
                AlviRia.Shapes.LorderiaLineNode node = new AlviRia.Shapes.LorderiaLineNode(Vertices[i], Vertices[i + 1], i);
                LineNodes.Add(node);
            }
            this.allVertices = GetVecticesFromLineNodes();
        }

        /// <summary>
        /// Rebuilds Vertices from the node chain. Each node's start is added, its end is added only
        /// where the next node's start doesn't match it by Equals, and the last end is always
        /// added. Example: A to B, B to C, D to E with matching B gives A, B, C, D, E. The existing
        /// list is cleared, not replaced.
        /// </summary>
        public void LineNodeToVertices()
        {
            if (this.LineNodes == null) return;
            if (this.Vertices != null) Vertices.Clear();
            else Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < this.LineNodes.Count; i++)
            {
                this.Vertices.Add(LineNodes[i].bStart);
                if (i != this.LineNodes.Count - 1 && !LineNodes[i].bEnd.Equals(LineNodes[i + 1].bStart))
                {
                    this.Vertices.Add(LineNodes[i].bEnd);
                }
                else if (i == this.LineNodes.Count - 1)
                    this.Vertices.Add(LineNodes[i].bEnd);
            }
            this.allVertices = GetVecticesFromLineNodes();
        }

        /// <summary>
        /// Samples the node chain into groups of connected points. A line node adds its start; a
        /// curve node adds its samples through start, bTemp and end, minus the final sample.
        /// Wherever the next node doesn't start at the same X and Y, the end is added and the group
        /// closed; the last node always closes one. Example: lines A to B, B to C, D to E give {A,
        /// B, C} and {D, E}.
        /// </summary>
        public List<List<LorderiaPoint>> GetVecticesFromLineNodes()
        {
            if (this.LineNodes == null) return new List<List<LorderiaPoint>>();

            List<List<LorderiaPoint>> allVertices = new List<List<LorderiaPoint>>();

            List<LorderiaPoint> vertices = new List<LorderiaPoint>();

            List<LorderiaPoint> tSampleList;
            List<PointF> tempList;
            for (int i = 0; i < this.LineNodes.Count; i++)
            {
                if (i != this.LineNodes.Count - 1)
                {
                    if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Line)
                    {
                        vertices.Add(LineNodes[i].bStart);
                    }
                    else if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                    {
                        tSampleList = new List<LorderiaPoint>();
                        tSampleList.Add(LineNodes[i].bStart);
                        tSampleList.Add(LineNodes[i].bTemp);
                        tSampleList.Add(LineNodes[i].bEnd);
                        tempList = CurveConventToPoints(tSampleList);
                        // The final sample is dropped because the end point is added either as the
                        // next node's start or when the group is closed.
                        tempList.RemoveAt(tempList.Count - 1);
                        vertices.AddRange(PointFConvertToLorderiaPoint(tempList));
                    }
                    else
                    {
                    }
                    if (!(LineNodes[i].bEnd.EqualXY(LineNodes[i + 1].bStart)))
                    {
                        vertices.Add(LineNodes[i].bEnd);
                        allVertices.Add(vertices);
                        vertices = new List<LorderiaPoint>();
                    }
                }
                else if (i == this.LineNodes.Count - 1)
                {
                    if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Line)
                    {
                        vertices.Add(LineNodes[i].bStart);
                    }
                    else if (this.LineNodes[i].bStyle == AlviRia.Shapes.LineStyle.Curve)
                    {
                        tSampleList = new List<LorderiaPoint>();
                        tSampleList.Add(LineNodes[i].bStart);
                        tSampleList.Add(LineNodes[i].bTemp);
                        tSampleList.Add(LineNodes[i].bEnd);
                        tempList = CurveConventToPoints(tSampleList);
                        tempList.RemoveAt(tempList.Count - 1);
                        vertices.AddRange(PointFConvertToLorderiaPoint(tempList));
                    }
                    else
                    {
                    }
                    vertices.Add(LineNodes[i].bEnd);
                    allVertices.Add(vertices);
                    vertices = new List<LorderiaPoint>();
                }
            }
            return allVertices;
        }
        #endregion
        #endregion
    }
}
