/*
 * Flattens the entities of every layer into simpler drawing primitives: lines, arcs, circles and
 * polylines. ConvertToPrmitives reads the header and layer list from the document, then
 * ConvertEntityList walks each layer and sends every entity through the ConvertEntity dispatcher.
 * The per-type converters append their output to the shared newEntityList. Depending on the type,
 * they pass the entity through, tessellate a curve into a polyline, clip an infinite line to the
 * header extents, or recurse into children such as block contents, lightweight polyline segments
 * and shape parts. headerInfo and newEntityList must be set before any converter runs, which is
 * why ConvertToPrmitives is the only entry point.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace LORDERIA.ObjectLibrary
{
    public class PrimitiveConverter
    {
        /// <summary>
        /// Replaced by the document's layer object list in ConvertToPrmitives; ConvertEntityList
        /// casts every element to LORDERIALayer, so the list may hold only layers.
        /// </summary>
        protected ArrayList layerList = new ArrayList();

        /// <summary>
        /// Supplies the ExtMin/ExtMax drawing extents that bound rays and xlines; it stays null
        /// until ConvertToPrmitives has run.
        /// </summary>
        private LORDERIAHeader headerInfo;

        protected IEntityDocumentAccess docAccessInterface = null;
        /// <summary>
        /// Holds the same document object as docAccessInterface, cast to IEntityCreate; the cast
        /// throws InvalidCastException if the document does not implement that interface.
        /// </summary>
        protected IEntityCreate iEtyCreate = null;

        /// <summary>
        /// curEntityList is the layer's original list being read. newEntityList is the output
        /// collector that every converter appends to; it is recreated for each layer.
        /// </summary>
        private ArrayList curEntityList;
        private ArrayList newEntityList;


        /// <summary>
        /// Native GDI and user32 device-context entry points. The handles they return are raw
        /// IntPtr values, so whoever creates a DC or object also owns releasing it with DeleteDC,
        /// ReleaseDC or DeleteObject.
        /// </summary>
        [DllImport("gdi32")]
        protected static extern IntPtr CreateDC(
            string lpDriverName,
            string lpDeviceName,
            string lpOutput,
            IntPtr devMode
            );

        [DllImport("user32.dll")]
        protected static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        protected static extern IntPtr GetDC(IntPtr ptr); ///獲取整個屏幕的句柄

        ///釋放有GetDC函數獲得的指定設備環境

        [DllImport("user32")]
        protected static extern int ReleaseDC(int hwnd, int hdc);

        [DllImport("gdi32")]
        protected static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32")]
        protected static extern IntPtr DeleteObject(IntPtr hObject);

        [DllImport("gdi32")]
        protected static extern IntPtr DeleteDC(IntPtr hDC);

        /// <summary>
        /// Routes one entity to its converter by EntityType. Any type not listed in the switch
        /// produces no output and therefore disappears from the layer. ELLIPSE and ELLIPTICALARC
        /// share one converter, which later reads EntityType to decide whether to close the
        /// polyline. Inserts, lightweight polylines, shapes and splines re-enter this method or its
        /// helpers for their parts, so an override also sees those nested parts.
        /// </summary>
        protected virtual void ConvertEntity(LORDERIAEntity entity)
        {
            switch (entity.EntityType)
            {
                case EN_EntityType.POINT:
                    ConvertEntityPoint(entity);
                    break;
                case EN_EntityType.LINE:
                    ConvertEntityLine(entity);
                    break;
                case EN_EntityType.CIRCLE:
                    ConvertEntityCircle(entity);
                    break;
                case EN_EntityType.ARC:
                    ConvertEntityArc(entity);
                    break;
                case EN_EntityType.ELLIPSE:
                    ConvertEntityEllipticalArc(entity);
                    break;
                case EN_EntityType.ELLIPTICALARC:
                    ConvertEntityEllipticalArc(entity);
                    break;
                case EN_EntityType.INSERT:
                    ConvertEntityInsert(entity);
                    break;
                case EN_EntityType.UNKNOWN:
                    ConvertEntityUnKnown(entity);
                    break;
                case EN_EntityType.LWPOLYLINE:
                    ConvertEntityLWPolyLine(entity);
                    break;
                case EN_EntityType.POLYLINE:
                    ConvertEntityPolyLine(entity);
                    break;
                case EN_EntityType.MLINE:
                    ConvertEntityMLine(entity);
                    break;
                case EN_EntityType.RAY:
                    ConvertEntityRay(entity);
                    break;
                case EN_EntityType.XLINE:
                    ConvertEntityXLine(entity);
                    break;
                case EN_EntityType.TRACE:
                    ConvertEntityTrace(entity);
                    break;
                case EN_EntityType.SPLINE:
                    ConvertEntitySpline(entity);
                    break;
                case EN_EntityType.SOLID:
                    ConvertEntitySolid(entity);
                    break;
                case EN_EntityType._3DFACE:
                    ConvertEntity3DFace(entity);
                    break;
                case EN_EntityType.SHAPE:
                    ConvertEntityShape(entity);
                    break;
                case EN_EntityType.DEG3BEZIER:
                    ConvertEntityDeg3Bezier(entity);
                    break;
                case EN_EntityType.POLYDRAW:
                    ConvertEntityPolyDraw(entity);
                    break;
                case EN_EntityType.COMMENT:
                    ConvertEntityComment(entity);
                    break;
            }
        }

        /// <summary>
        /// Lines, arcs, circles and polylines are passed through as the same object reference, so
        /// the later LayerName assignment changes the original entity.
        /// </summary>
        protected void ConvertEntityLine(LORDERIAEntity entity)
        {
            newEntityList.Add(entity);
        }

        protected void ConvertEntityArc(LORDERIAEntity entity)
        {
            newEntityList.Add(entity);
        }

        protected void ConvertEntityCircle(LORDERIAEntity entity)
        {
            newEntityList.Add(entity);
        }

        /// <summary>
        /// Points add nothing to newEntityList, so they are removed from the converted layer.
        /// </summary>
        protected void ConvertEntityPoint(LORDERIAEntity entity)
        {
        }

        /// <summary>
        /// Expands the insert into transformed clones of its block's entities, then dispatches each
        /// clone so curves inside blocks are tessellated too. The insert itself is not kept.
        /// </summary>
        protected void ConvertEntityInsert(LORDERIAEntity entity)
        {
            ArrayList insArray = new ArrayList();
            LORDERIAInsert insEty = (LORDERIAInsert)entity;

            ExtractInsertEntities(ref insArray, ref insEty);

            foreach (LORDERIAEntity item in insArray)
            {
                LORDERIAEntity ent = item;
                ConvertEntity(ent);
            }
            insArray.Clear();
        }

        /// <summary>
        /// Unknown entities produce no output and are dropped from the layer.
        /// </summary>
        protected void ConvertEntityUnKnown(LORDERIAEntity entity)
        {
        }

        /// <summary>
        /// The polyline object itself is not kept; only its child segments are dispatched, so the
        /// layer receives whatever each segment type converts to.
        /// </summary>
        protected void ConvertEntityLWPolyLine(LORDERIAEntity entity)
        {
            ETLLWPolyLine lwPolyEty = (ETLLWPolyLine)entity;

            foreach (LORDERIAEntity item in lwPolyEty.EntityList)
            {
                LORDERIAEntity ent = item;
                ConvertEntity(ent);
            }
        }

        protected void ConvertEntityPolyLine(LORDERIAEntity entity)
        {
            newEntityList.Add(entity);
        }

        /// <summary>
        /// Builds one polyline per element line of the multiline. Offsets holds pairs per vertex:
        /// Offsets[k] is the distance along the miter direction and Offsets[k+1] is the distance
        /// along the segment direction. With NoOfLines = 2, noOfOffs is 4, so k takes the values 0
        /// and 2 and two polylines are produced. With fewer than two vertices the inner while loop
        /// adds no segment vertices.
        /// </summary>
        protected void ConvertEntityMLine(LORDERIAEntity entity)
        {
            ETLMLine mLineEty = (ETLMLine)entity;
            int noOfVertices = mLineEty.NoOfVertices;

            int noOfOffs = mLineEty.NoOfLines * 2;

            double xTmp = 0;
            double yTmp = 0;

            for (int k = 0; k <= noOfOffs - 1; k += 2)
            {
                LORDERIAPolyLine poly = new LORDERIAPolyLine();

                int i = 1;

                while (i < noOfVertices)
                {
                    // Atan2 turns each direction vector into an angle, so Cos/Sin below give a
                    // unit vector whatever the stored vector's length. Angle1 and Angle2 are the
                    // miters at the segment's two ends; Angle3 is the segment direction at its
                    // start.
                    double Angle1 = Math.Atan2(mLineEty[i - 1].MiterDirectionY, mLineEty[i - 1].MiterDirectionX);

                    double Angle2 = Math.Atan2(mLineEty[i].MiterDirectionY, mLineEty[i].MiterDirectionX);

                    double Angle3 = Math.Atan2(mLineEty[i - 1].SegmentDirectionY, mLineEty[i - 1].SegmentDirectionX);

                    // P is the segment start pushed out along its miter. For example, base (0,0),
                    // miter (0,1) and offset 0.5 give P = (0,0.5). Q is the same construction at
                    // the segment end.
                    double Px = mLineEty[i - 1].BaseX + mLineEty[i - 1].Offsets[k] * Math.Cos(Angle1);
                    double Py = mLineEty[i - 1].BaseY + mLineEty[i - 1].Offsets[k] * Math.Sin(Angle1);


                    double Qx = mLineEty[i].BaseX + mLineEty[i].Offsets[k] * Math.Cos(Angle2);
                    double Qy = mLineEty[i].BaseY + mLineEty[i].Offsets[k] * Math.Sin(Angle2);

                    // Keeps the first segment's P, taken before the segment-direction shift, as
                    // the point used to close the polyline.
                    if (i == 1)
                    {
                        xTmp = Px;
                        yTmp = Py;
                    }

                    // P is added for the first segment, or when the segment-direction offset is
                    // nonzero. Otherwise the previous segment's Q already marks this start, so
                    // adding P would duplicate it. When added, P is first shifted along the
                    // segment direction by Offsets[k+1].
                    if (mLineEty[i - 1].Offsets[k + 1] != 0.0 || i == 1)
                    {
                        Px = Px + mLineEty[i - 1].Offsets[k + 1] * Math.Cos(Angle3);
                        Py = Py + mLineEty[i - 1].Offsets[k + 1] * Math.Sin(Angle3);
                        if (noOfVertices > 0)
                        {
                            LORDERIAVertex polyVertex = new LORDERIAVertex();
                            polyVertex.Vertex.X = Px;
                            polyVertex.Vertex.Y = Py;
                            poly.AddVertex(ref polyVertex);
                        }
                    }


                    // Every segment appends its end point Q, so each segment contributes one or
                    // two vertices.
                    LORDERIAVertex polyVertex2 = new LORDERIAVertex();
                    polyVertex2.Vertex.X = Qx;
                    polyVertex2.Vertex.Y = Qy;
                    poly.AddVertex(ref polyVertex2);

                    i++;
                }

                // Bit value 2 of Flags closes the multiline by repeating the stored first point.
                if ((mLineEty.Flags & 2) == 2)
                {
                    LORDERIAVertex polyVertex = new LORDERIAVertex();
                    polyVertex.Vertex.X = xTmp;
                    polyVertex.Vertex.Y = yTmp;
                    poly.AddVertex(ref polyVertex);
                }
                newEntityList.Add(poly);
            }
        }

        /// <summary>
        /// Corners are appended in the order 1, 2, 4, 3 because trace corners are stored in a
        /// zigzag order. This order traces the outline around the quadrilateral instead of crossing
        /// it. Clones keep the polyline from sharing point objects with the trace, and Flag = 1
        /// marks the polyline closed.
        /// </summary>
        protected void ConvertEntityTrace(LORDERIAEntity entity)
        {
            LORDERIATrace trace = (LORDERIATrace)entity;

            LORDERIAPolyLine poly = new LORDERIAPolyLine();

            LORDERIAVertex polyVertex = new LORDERIAVertex();
            polyVertex.Vertex = (LORDERIAPointEx)trace.FirstCorner.Clone();
            poly.AddVertex(ref polyVertex);

            polyVertex = new LORDERIAVertex();
            polyVertex.Vertex = (LORDERIAPointEx)trace.SecondCorner.Clone();
            poly.AddVertex(ref polyVertex);

            polyVertex = new LORDERIAVertex();
            polyVertex.Vertex = (LORDERIAPointEx)trace.FourthCorner.Clone();
            poly.AddVertex(ref polyVertex);

            polyVertex = new LORDERIAVertex();
            polyVertex.Vertex = (LORDERIAPointEx)trace.ThirdCorner.Clone();
            poly.AddVertex(ref polyVertex);

            poly.Flag = 1;

            this.newEntityList.Add(poly);
        }

        /// <summary>
        /// Handled the same way as a trace: cloned corners in the order 1, 2, 4, 3, then closed
        /// with Flag = 1.
        /// </summary>
        protected void ConvertEntitySolid(LORDERIAEntity entity)
        {
            LORDERIASolid solid = (LORDERIASolid)entity;

            LORDERIAPolyLine poly = new LORDERIAPolyLine();

            LORDERIAVertex polyVertex = new LORDERIAVertex();
            polyVertex.Vertex = (LORDERIAPointEx)solid.FirstCorner.Clone();
            poly.AddVertex(ref polyVertex);

            polyVertex = new LORDERIAVertex();
            polyVertex.Vertex = (LORDERIAPointEx)solid.SecondCorner.Clone();
            poly.AddVertex(ref polyVertex);

            polyVertex = new LORDERIAVertex();
            polyVertex.Vertex = (LORDERIAPointEx)solid.FourthCorner.Clone();
            poly.AddVertex(ref polyVertex);

            polyVertex = new LORDERIAVertex();
            polyVertex.Vertex = (LORDERIAPointEx)solid.ThirdCorner.Clone();
            poly.AddVertex(ref polyVertex);

            poly.Flag = 1;

            this.newEntityList.Add(poly);
        }

        protected void ConvertEntity3DFace(LORDERIAEntity entity)
        {
            LORDERIA3DFace ety3Df = (LORDERIA3DFace)entity;

            if (ety3Df.InvisibleEdgeFlag % 2 != 1)
            {
                LORDERIALine line;
                line = new LORDERIALine(ety3Df.FirstCorner.X, ety3Df.FirstCorner.Y,
                    ety3Df.SecondCorner.X, ety3Df.SecondCorner.Y);
                newEntityList.Add(line);
            }

            if ((ety3Df.InvisibleEdgeFlag >> 1) % 2 != 1)
            {
                LORDERIALine line;
                line = new LORDERIALine(ety3Df.SecondCorner.X, ety3Df.SecondCorner.Y,
                    ety3Df.ThirdCorner.X, ety3Df.ThirdCorner.Y);
                newEntityList.Add(line);

            }

            if ((ety3Df.InvisibleEdgeFlag >> 2) % 2 != 1)
            {
                LORDERIALine line;
                line = new LORDERIALine(ety3Df.ThirdCorner.X, ety3Df.ThirdCorner.Y,
                    ety3Df.FourthCorner.X, ety3Df.FourthCorner.Y);
                newEntityList.Add(line);
            }

            if ((ety3Df.InvisibleEdgeFlag >> 3) % 2 != 1)
            {
                LORDERIALine line;
                line = new LORDERIALine(ety3Df.FourthCorner.X, ety3Df.FourthCorner.Y,
                    ety3Df.FirstCorner.X, ety3Df.FirstCorner.Y);
                newEntityList.Add(line);
            }
        }

        /// <summary>
        /// Clips an infinite line to the extents rectangle. The result is a line only when two
        /// crossing points are found, so an xline that misses the extents produces nothing.
        /// </summary>
        protected void ConvertEntityXLine(LORDERIAEntity entity)
        {
            LORDERIAPointEx firstPt = null;
            LORDERIAPointEx secondPt = null;

            ETLXLine xlineEty = (ETLXLine)entity;

            double xMin = headerInfo.ExtMin.X;
            double xMax = headerInfo.ExtMax.X;
            double yMin = headerInfo.ExtMin.Y;
            double yMax = headerInfo.ExtMax.Y;

            double xl1 = xlineEty.StartPoint.X;
            double yl1 = xlineEty.StartPoint.Y;

            // Vertical case: used only when the x value lies strictly inside the extents, where
            // the product of the two differences is negative. The line then spans from yMax to
            // yMin.
            if (xlineEty.DirectionX == 0 && (xMin - xl1) * (xMax - xl1) < 0)
            {
                firstPt = new LORDERIAPointEx();
                secondPt = new LORDERIAPointEx();

                firstPt.X = xl1;
                firstPt.Y = yMax;
                secondPt.X = xl1;
                secondPt.Y = yMin;
            }
            else if (xlineEty.DirectionY == 0 && (yMin - yl1) * (yMax - yl1) < 0)
            {
                firstPt = new LORDERIAPointEx();
                secondPt = new LORDERIAPointEx();

                firstPt.X = xMax;
                firstPt.Y = yl1;
                secondPt.X = xMin;
                secondPt.Y = yl1;
            }
            else
            {
                // General case: the line is intersected with x = xMax, x = xMin, y = yMax and y =
                // yMin in that order. A hit counts when its other coordinate lies within range,
                // with boundaries included by the <= test. The first hit fills secondPt and a
                // later hit fills firstPt. With extents (0,0)-(10,10), start (0,0) and direction
                // (1,1), secondPt becomes (10,10) and firstPt becomes (0,0).
                yl1 = xlineEty.DirectionY / xlineEty.DirectionX * (xMax - xlineEty.StartPoint.X) +
                    xlineEty.StartPoint.Y;

                if ((yMax - yl1) * (yMin - yl1) <= 0)
                {
                    secondPt = new LORDERIAPointEx();

                    secondPt.X = xMax;
                    secondPt.Y = yl1;
                }

                yl1 = xlineEty.DirectionY / xlineEty.DirectionX * (xMin - xlineEty.StartPoint.X) +
                    xlineEty.StartPoint.Y;
                if ((yMax - yl1) * (yMin - yl1) <= 0)
                {
                    if (secondPt == null)
                    {
                        secondPt = new LORDERIAPointEx();
                        secondPt.X = xMin;
                        secondPt.Y = yl1;
                    }
                    else
                    {
                        firstPt = new LORDERIAPointEx();

                        firstPt.X = xMin;
                        firstPt.Y = yl1;
                    }
                }


                xl1 = xlineEty.DirectionX / xlineEty.DirectionY * (yMax - xlineEty.StartPoint.Y) +
                    xlineEty.StartPoint.X;
                if ((xMax - xl1) * (xMin - xl1) <= 0)
                {
                    if (secondPt == null)
                    {
                        secondPt = new LORDERIAPointEx();

                        secondPt.X = xl1;
                        secondPt.Y = yMax;
                    }
                    else
                    {
                        if (firstPt == null)
                        {
                            firstPt = new LORDERIAPointEx();

                            firstPt.X = xl1;
                            firstPt.Y = yMax;
                        }
                    }
                }

                xl1 = xlineEty.DirectionX / xlineEty.DirectionY * (yMin - xlineEty.StartPoint.Y) +
                    xlineEty.StartPoint.X;
                // The y = yMin edge is tried last and only fills firstPt; if secondPt is still
                // missing at this point, no line is emitted.
                if ((xMax - xl1) * (xMin - xl1) <= 0 && firstPt == null)
                {
                    firstPt = new LORDERIAPointEx();

                    firstPt.X = xl1;
                    firstPt.Y = yMin;
                }
            }


            if (firstPt != null && secondPt != null)
            {
                LORDERIALine line;
                line = new LORDERIALine(firstPt.X, firstPt.Y,
                    secondPt.X, secondPt.Y);
                newEntityList.Add(line);
            }
        }

        /// <summary>
        /// Turns a ray into a line from its start point to where it leaves the extents rectangle.
        /// Every branch assigns endPt, so each ray yields exactly one line.
        /// </summary>
        protected void ConvertEntityRay(LORDERIAEntity entity)
        {
            LORDERIARay ray = (LORDERIARay)entity;

            double xMin = headerInfo.ExtMin.X;
            double xMax = headerInfo.ExtMax.X;
            double yMin = headerInfo.ExtMin.Y;
            double yMax = headerInfo.ExtMax.Y;

            double xl1 = ray.StartPoint.X;
            double yl1 = ray.StartPoint.Y;

            LORDERIAPointEx endPt;

            // An axis-aligned ray runs straight to the edge it points toward, chosen by the sign
            // of its nonzero direction component.
            if (ray.DirectionX == 0)
            {
                endPt = new LORDERIAPointEx();

                endPt.X = ray.StartPoint.X;
                endPt.Y = (ray.DirectionY > 0.0) ? yMax : yMin;
            }
            else if (ray.DirectionY == 0)
            {
                endPt = new LORDERIAPointEx();

                endPt.X = (ray.DirectionX > 0) ? xMax : xMin;
                endPt.Y = ray.StartPoint.Y;
            }
            else if (ray.DirectionX > 0.0 && ray.DirectionY > 0.0)
            {
                yl1 = ray.DirectionY / ray.DirectionX * (xMax - ray.StartPoint.X) + ray.StartPoint.Y;

                endPt = new LORDERIAPointEx();
                endPt.X = xMax;
                endPt.Y = yl1;
                if ((yMax - yl1) * (yMin - yl1) > 0)
                {
                    xl1 = ray.DirectionX / ray.DirectionY * (yMax - ray.StartPoint.Y) + ray.StartPoint.X;
                    endPt = new LORDERIAPointEx();

                    endPt.X = xl1;
                    endPt.Y = yMax;
                }
            }
            else if (ray.DirectionX > 0.0 && ray.DirectionY < 0.0)
            {
                yl1 = ray.DirectionY / ray.DirectionX * (xMax - ray.StartPoint.X) + ray.StartPoint.Y;

                if ((yMax - yl1) * (yMin - yl1) <= 0)
                {
                    endPt = new LORDERIAPointEx();

                    endPt.X = xMax;
                    endPt.Y = yl1;
                }
                else
                {
                    xl1 = ray.DirectionX / ray.DirectionY * (yMin - ray.StartPoint.Y) + ray.StartPoint.X;
                    endPt = new LORDERIAPointEx();

                    endPt.X = xl1;
                    endPt.Y = yMin;
                }
            }
            else if (ray.DirectionX < 0.0 && ray.DirectionY > 0)
            {
                yl1 = ray.DirectionY / ray.DirectionX * (xMin - ray.StartPoint.X) + ray.StartPoint.Y;

                if ((yMax - yl1) * (yMin - yl1) <= 0)
                {
                    endPt = new LORDERIAPointEx();

                    endPt.X = xMin;
                    endPt.Y = yl1;
                }
                else
                {
                    xl1 = ray.DirectionX / ray.DirectionY * (yMax - ray.StartPoint.Y) + ray.StartPoint.X;
                    endPt = new LORDERIAPointEx();

                    endPt.X = xl1;
                    endPt.Y = yMax;
                }
            }
            else
            {
                yl1 = ray.DirectionY / ray.DirectionX * (xMin - ray.StartPoint.X) + ray.StartPoint.Y;

                if ((yMax - yl1) * (yMin - yl1) <= 0)
                {
                    endPt = new LORDERIAPointEx();

                    endPt.X = xMin;
                    endPt.Y = yl1;
                }
                else
                {
                    xl1 = ray.DirectionX / ray.DirectionY * (yMin - ray.StartPoint.Y) + ray.StartPoint.X;
                    endPt = new LORDERIAPointEx();

                    endPt.X = xl1;
                    endPt.Y = yMin;
                }
            }

            LORDERIALine line;
            line = new LORDERIALine(ray.StartPoint.X, ray.StartPoint.Y,
                endPt.X, endPt.Y);
            newEntityList.Add(line);
        }

        /// <summary>
        /// Tessellates an ellipse or elliptical arc into a polyline that keeps the source's
        /// thickness, line cap and line join. EndMajorPoint is treated as the major-axis vector
        /// relative to the center. Its length gives rx, and RatioMinorMajor scales it to ry.
        /// </summary>
        protected void ConvertEntityEllipticalArc(LORDERIAEntity entity)
        {
            LORDERIAEllipse ellEty = (LORDERIAEllipse)entity;

            LORDERIAPolyLine ellPolyLine = new LORDERIAPolyLine();
            ellPolyLine.Thickness = entity.Thickness;
            ellPolyLine.SetLineCapType(entity.GetLineCapType());
            ellPolyLine.SetLineJoinType(entity.GetLineJoinType());

            double rx = Math.Abs(Math.Sqrt(Math.Pow(ellEty.EndMajorPoint.X, 2) + Math.Pow(ellEty.EndMajorPoint.Y, 2)));
            double ry = rx * ellEty.RatioMinorMajor;

            // Major-axis angle, normalized to [0, 2π). An axis vector of (0,-2) gives Atan2 =
            // -π/2, which becomes 3π/2.
            double dTheta = (2 * Math.PI + Math.Atan2(ellEty.EndMajorPoint.Y, ellEty.EndMajorPoint.X)) % (2 * Math.PI);

            double paramStart = ellEty.StartParam;
            double paramEnd = ellEty.EndParam;


            // Points are the parametric (rx cos t, ry sin t) rotated by dTheta. Start and end are
            // computed from the raw parameters before any normalization.
            double startX = rx * Math.Cos(paramStart) * Math.Cos(dTheta)
                - ry * Math.Sin(paramStart) * Math.Sin(dTheta);
            double startY = rx * Math.Cos(paramStart) * Math.Sin(dTheta)
                + ry * Math.Sin(paramStart) * Math.Cos(dTheta);

            double endX = rx * Math.Cos(paramEnd) * Math.Cos(dTheta)
                - ry * Math.Sin(paramEnd) * Math.Sin(dTheta);
            double endY = rx * Math.Cos(paramEnd) * Math.Sin(dTheta)
                + ry * Math.Sin(paramEnd) * Math.Cos(dTheta);

            // A span of 2π or more is treated as a full ellipse. C# % keeps the sign of the
            // dividend, so a negative remainder gets 2π added: a start of -π/2 becomes 3π/2. When
            // end exceeds start, the curve closes back on its own start point one full turn later.
            if (Math.Abs(ellEty.EndParam - ellEty.StartParam) >= 2 * Math.PI)
            {
                paramStart = ellEty.StartParam % (2 * Math.PI) < 0 ?
                    2 * Math.PI + ellEty.StartParam % (2 * Math.PI) : ellEty.StartParam % (2 * Math.PI);
                if (ellEty.EndParam > ellEty.StartParam)
                {
                    endX = startX;
                    endY = startY;
                    paramEnd = paramStart + 2 * Math.PI;
                }
                else
                    paramEnd = ellEty.EndParam % (2 * Math.PI) < 0 ?
                        2 * Math.PI + ellEty.EndParam % (2 * Math.PI) : ellEty.EndParam % (2 * Math.PI);
            }

            // Makes the sweep run forward across zero. For example, a start of 3π/2 and an end of
            // π/2 give an end of 5π/2, a 180 degree sweep through 0.
            paramEnd = paramEnd < paramStart ? 2 * Math.PI + paramEnd : paramEnd;

            // Two degrees, used both as the skip-ahead distance near 0 and 180 degrees and as the
            // angle change for the step estimate below.
            double dDivAngle = 2.0;

            LORDERIAVertex polyVertex = new LORDERIAVertex();

            polyVertex.Vertex.X = ellEty.CenterPoint.X + startX;
            polyVertex.Vertex.Y = ellEty.CenterPoint.Y + startY;
            ellPolyLine.AddVertex(ref polyVertex);

            // When the raw parameter lies within 2 degrees of 0 or ±180, it jumps forward by 2
            // degrees. There sin(t) is near 0, which would push the step down to its 0.01 floor.
            while (paramStart < paramEnd)
            {
                if (Math.Abs(paramStart * 180 / Math.PI) < dDivAngle
                    || Math.Abs(Math.Abs(paramStart * 180 / Math.PI) - 180) < dDivAngle)
                    paramStart += dDivAngle * Math.PI / 180;


                // alpha is the tangent direction at the parameter, and dTan measures how fast that
                // tangent turns over 2 degrees. The step is clamped to 0.01 to 0.3 radians, so a
                // full turn takes roughly 21 to 629 samples. The last step is capped so the final
                // sample lands exactly on paramEnd.
                double alpha = Math.Atan2(ry * Math.Cos(paramStart), -rx * Math.Sin(paramStart));
                double dTan = Math.Abs(Math.Tan(alpha + (dDivAngle * Math.PI / 180)) - Math.Tan(alpha));
                double Step = Math.Min(Math.Max(dTan * rx * Math.Pow(Math.Sin(paramStart), 2) / ry, 0.01), 0.3);
                paramStart = paramStart + Step >= paramEnd ? paramEnd : paramStart + Step;

                double xt = rx * Math.Cos(paramStart) * Math.Cos(dTheta) - ry * Math.Sin(paramStart) * Math.Sin(dTheta);
                double yt = rx * Math.Cos(paramStart) * Math.Sin(dTheta) + ry * Math.Sin(paramStart) * Math.Cos(dTheta);

                polyVertex = new LORDERIAVertex();
                polyVertex.Vertex.X = ellEty.CenterPoint.X + xt;
                polyVertex.Vertex.Y = ellEty.CenterPoint.Y + yt;
                ellPolyLine.AddVertex(ref polyVertex);
            }

            // Appends the end point computed before the loop; for a closed full ellipse this is
            // the start point.
            polyVertex = new LORDERIAVertex();
            polyVertex.Vertex.X = ellEty.CenterPoint.X + endX;
            polyVertex.Vertex.Y = ellEty.CenterPoint.Y + endY;
            ellPolyLine.AddVertex(ref polyVertex);

            // Only a true ellipse is marked closed; elliptical arcs stay open.
            if (entity.EntityType == EN_EntityType.ELLIPSE)
                ellPolyLine.Flag = 1;

            newEntityList.Add(ellPolyLine);
        }

        /// <summary>
        /// The spline is split into cubic Bezier segments, and each segment becomes its own
        /// polyline.
        /// </summary>
        protected void ConvertEntitySpline(LORDERIAEntity entity)
        {
            LORDERIASpline splineEty = (LORDERIASpline)entity;

            ArrayList beziers = LORDERIAUtility.SplineToBeziers(splineEty);
            for (int i = 0; i < beziers.Count; i++)
            {
                LORDERIAEntity ety = (LORDERIAEntity)beziers[i];
                ConvertEntityDeg3Bezier(ety);
            }
        }

        /// <summary>
        /// A shape is replaced by its component entities, each dispatched again.
        /// </summary>
        protected void ConvertEntityShape(LORDERIAEntity entity)
        {
            LORDERIAShape shape = (LORDERIAShape)entity;

            foreach (LORDERIAEntity item in shape.ShapeEntityList)
            {
                LORDERIAEntity ety = item;
                ConvertEntity(ety);
            }
        }

        /// <summary>
        /// Samples the cubic at t = 0, 0.15, …, 0.9. The next value, 1.05, ends the loop, and the
        /// last control point is then appended. The result is 9 vertices including the explicit
        /// start point.
        /// </summary>
        protected void ConvertEntityDeg3Bezier(LORDERIAEntity entity)
        {
            LORDERIAPolyLine poly = new LORDERIAPolyLine();
            poly.Thickness = entity.Thickness;
            poly.SetLineCapType(entity.GetLineCapType());
            poly.SetLineJoinType(entity.GetLineJoinType());

            LORDERIAPointEx[] ctrlPts = ((LORDERIADeg3Bezier)entity).ControlPoints;

            double div = 0.15;

            LORDERIAVertex polyVertex = new LORDERIAVertex();
            polyVertex.Vertex.X = ctrlPts[0].X;
            polyVertex.Vertex.Y = ctrlPts[0].Y;
            poly.AddVertex(ref polyVertex);

            // When P0 = P1 and P2 = P3, the curve is the straight segment P0 to P3, so only the
            // two end points are used.
            if (ctrlPts[0].X == ctrlPts[1].X
                && ctrlPts[0].Y == ctrlPts[1].Y
                && ctrlPts[2].X == ctrlPts[3].X
                && ctrlPts[2].Y == ctrlPts[3].Y)
            {
                polyVertex = new LORDERIAVertex();
                polyVertex.Vertex.X = ctrlPts[3].X;
                polyVertex.Vertex.Y = ctrlPts[3].Y;
                poly.AddVertex(ref polyVertex);

            }
            else
            {
                LORDERIAPointEx pt = new LORDERIAPointEx();

                double d = 0;
                while (d <= 1.0)
                {
                    pt = LORDERIAUtility.BezierCurveFunc(ctrlPts, d, 3);

                    polyVertex = new LORDERIAVertex();
                    polyVertex.Vertex.X = pt.X;
                    polyVertex.Vertex.Y = pt.Y;
                    poly.AddVertex(ref polyVertex);

                    d += div;
                }

                polyVertex = new LORDERIAVertex();
                polyVertex.Vertex.X = ctrlPts[3].X;
                polyVertex.Vertex.Y = ctrlPts[3].Y;
                poly.AddVertex(ref polyVertex);
            }

            newEntityList.Add(poly);

        }

        /// <summary>
        /// Converts a point list of move-to, line-to and quadratic-spline points into polylines.
        /// The index i is advanced by each case, and the helpers advance it through ref. currentPos
        /// tracks the pen position used as the start of the next curve. An empty point list
        /// produces nothing.
        /// </summary>
        protected void ConvertEntityPolyDraw(LORDERIAEntity entity)
        {
            LORDERIAPolyDraw polyDrawEty = (LORDERIAPolyDraw)entity;
            if (polyDrawEty.PointList.Count != 0)
            {
                LORDERIAPointEx endingPt = new LORDERIAPointEx();

                LORDERIAPolyLine poly = null;

                int i = 0;
                LORDERIAPointEx currentPos = new LORDERIAPointEx();

                while (i < polyDrawEty.PointList.Count)
                {
                    switch (((LORDERIAPointEx)polyDrawEty[i]).PointType)
                    {
                        // A move-to first closes the previous subpath by appending that subpath's
                        // starting point (endingPt). It then begins a new polyline, which is added
                        // to the list at once and filled through the reference afterwards.
                        case EN_PointType.POINT:

                            if (i != 0)
                            {
                                LORDERIAVertex v0 = new LORDERIAVertex();

                                v0.Vertex.X = endingPt.X;
                                v0.Vertex.Y = endingPt.Y;
                                poly.AddVertex(ref v0);
                            }

                            poly = new LORDERIAPolyLine();
                            newEntityList.Add(poly);

                            LORDERIAVertex polyVertex = new LORDERIAVertex();
                            polyVertex.Vertex.X = polyDrawEty[i].X;
                            polyVertex.Vertex.Y = polyDrawEty[i].Y;
                            poly.AddVertex(ref polyVertex);

                            currentPos.X = polyDrawEty[i].X;
                            currentPos.Y = polyDrawEty[i].Y;

                            endingPt.X = polyDrawEty[i].X;
                            endingPt.Y = polyDrawEty[i].Y;

                            i = i + 1;
                            break;
                        // A line-to consumes one point; an off-curve point consumes the whole
                        // quadratic run through its on-curve terminator. Other point types are
                        // skipped.
                        case EN_PointType.LINETO:

                            ExtractPolyDrawLines(polyDrawEty, ref i, ref currentPos, poly);

                            break;
                        case EN_PointType.OFFCURVE_QSPLINETO:

                            ExtractPolyDrawBezier(polyDrawEty, ref i, ref currentPos, poly);

                            break;
                        default:
                            i = i + 1;
                            break;
                    }

                }
                // Closes the last subpath. For example, move-to (0,0), line-to (1,0) and line-to
                // (1,1) yield the vertices (0,0), (1,0), (1,1), (0,0).
                LORDERIAVertex v = new LORDERIAVertex();

                v.Vertex.X = endingPt.X;
                v.Vertex.Y = endingPt.Y;
                poly.AddVertex(ref v);
            }
        }

        protected void ConvertEntityComment(LORDERIAEntity entity)
        {

        }

        /// <summary>
        /// Entry point. It stores the document interfaces, reads the header before any ray or xline
        /// is clipped, loads the layer list and then rewrites every layer in place.
        /// </summary>
        public void ConvertToPrmitives(IEntityDocumentAccess documentAccess)
        {
            iEtyCreate = (IEntityCreate)documentAccess;
            docAccessInterface = documentAccess;
            headerInfo = docAccessInterface.GetHeader();
            layerList = docAccessInterface.GetObjectList(EN_ListType.LAYER);

            ConvertEntityList();
        }

        /// <summary>
        /// Converts one layer at a time, collecting output in a fresh newEntityList.
        /// </summary>
        private void ConvertEntityList()
        {
            foreach (LORDERIALayer layer in layerList)
            {
                this.curEntityList = layer.EntityList;
                this.newEntityList = new ArrayList();

                foreach (LORDERIAEntity item in curEntityList)
                {
                    LORDERIAEntity entity = item;
                    ConvertEntity(entity);
                }

                // The converted list replaces the layer's list, so entity types that produce no
                // output are gone from the layer.
                layer.EntityList = this.newEntityList;

                // Generated lines and polylines, and clones taken from blocks, are stamped with
                // the owning layer's name.
                foreach (LORDERIAEntity item in newEntityList)
                {
                    LORDERIAEntity ent = item;
                    ent.LayerName = layer.Name;
                }
            }
        }

        /// <summary>
        /// Builds an arc from a chord and the bulge stored on its first point. The sagitta h is
        /// |bulge| × chord / 2, and the radius is (h² + (chord/2)²) / (2h). A zero-length chord
        /// returns null.
        /// </summary>
        private static LORDERIAArc CreateArc(LORDERIAPointEx thisPoint, LORDERIAPointEx nextPoint)
        {

            LORDERIAArc arc = new LORDERIAArc();

            double x0 = thisPoint.X;
            double y0 = thisPoint.Y;

            double x1 = nextPoint.X;
            double y1 = nextPoint.Y;

            double m = (y1 - y0) / (x1 - x0);

            double lineLen = Math.Sqrt(Math.Pow(x0 - x1, 2) + Math.Pow(y0 - y1, 2));

            if (lineLen == 0)
                return null;

            double h = Math.Abs(thisPoint.Buldge * lineLen / 2);

            arc.Radius = (h * h + lineLen / 2 * (lineLen / 2)) / (2 * h);

            // A vertical chord gives an infinite slope, so the center is placed at the chord's
            // mid-height and shifted horizontally by radius − h.
            if (double.IsInfinity(m))
            {
                double d = arc.Radius - h;

                double angleS = Math.Atan2(y0 - (y0 + y1) / 2, x0 - (x0 + x1) / 2 - d);
                double angleE = Math.Atan2(y1 - (y0 + y1) / 2, x1 - (x0 + x1) / 2 - d);

                arc.CenterPoint.Y = (y0 + y1) / 2;

                // The bulge sign and a comparison of the end angles pick which side of the chord
                // the center sits on. A negative bulge swaps the start and end angles. All angles
                // are normalized to [0, 2π).
                if (thisPoint.Buldge > 0)
                {
                    if (Math.Abs(angleS) < Math.Abs(angleE))
                    {
                        arc.CenterPoint.X = (x0 + x1) / 2 + d;

                        arc.StartParam = (angleS + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (angleE + 2 * Math.PI) % (2 * Math.PI);

                    }
                    else
                    {
                        arc.CenterPoint.X = (x0 + x1) / 2 - d;

                        arc.StartParam = (Math.Atan2(y0 - (y0 + y1) / 2, x0 - (x0 + x1) / 2 + d) + 2 * Math.PI) %
                            (2 * Math.PI);
                        arc.EndParam = (Math.Atan2(y1 - (y0 + y1) / 2, x1 - (x0 + x1) / 2 + d) + 2 * Math.PI) %
                            (2 * Math.PI);
                    }
                }
                else
                {
                    if (Math.Abs(angleS) >= Math.Abs(angleE))
                    {
                        arc.CenterPoint.X = (x0 + x1) / 2 + d;

                        arc.StartParam = (angleE + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (angleS + 2 * Math.PI) % (2 * Math.PI);
                    }
                    else
                    {
                        arc.CenterPoint.X = (x0 + x1) / 2 - d;

                        arc.StartParam = (Math.Atan2(y0 - (y0 + y1) / 2, x0 - (x0 + x1) / 2 + d) + 2 * Math.PI) %
                            (2 * Math.PI);
                        arc.EndParam = (Math.Atan2(y1 - (y0 + y1) / 2, x1 - (x0 + x1) / 2 + d) + 2 * Math.PI) %
                            (2 * Math.PI);
                    }
                }

            }
            else
            {
                // d is radius − h divided by √(1 + m²), so the offset (m·d, −d) from the chord
                // midpoint has length radius − h along the chord's perpendicular. For chord
                // (0,0)-(2,0) with bulge 1: h = 1, radius = 1, d = 0, center (1,0), StartParam π
                // and EndParam 0.
                double d = (arc.Radius - h) / Math.Sqrt(1 + m * m);

                double angleS = Math.Atan2(y0 - ((y0 + y1) / 2 - d), x0 - (x0 + x1) / 2 - m * d);
                double angleE = Math.Atan2(y1 - ((y0 + y1) / 2 - d), x1 - (x0 + x1) / 2 - m * d);

                if (thisPoint.Buldge > 0.0)
                {
                    if (Math.Abs(angleS) <= Math.Abs(angleE))
                    {
                        arc.CenterPoint.X = (x0 + x1) / 2 + m * d;
                        arc.CenterPoint.Y = (y0 + y1) / 2 - d;

                        arc.StartParam = (angleS + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (angleE + 2 * Math.PI) % (2 * Math.PI);
                    }
                    else
                    {
                        arc.CenterPoint.X = (x0 + x1) / 2 - m * d;
                        arc.CenterPoint.Y = (y0 + y1) / 2 + d;

                        arc.StartParam = (Math.Atan2(y0 - ((y0 + y1) / 2 + d), x0 - (x0 + x1) / 2 + m * d) + 2 * Math.PI) %
                            (2 * Math.PI);
                        arc.EndParam = (Math.Atan2(y1 - ((y0 + y1) / 2 + d), x1 - (x0 + x1) / 2 + m * d) + 2 * Math.PI) %
                            (2 * Math.PI);

                    }
                }
                else
                {
                    if (Math.Abs(angleS) >= Math.Abs(angleE))
                    {
                        arc.CenterPoint.X = (x0 + x1) / 2 + m * d;
                        arc.CenterPoint.Y = (y0 + y1) / 2 - d;

                        arc.StartParam = (angleE + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (angleS + 2 * Math.PI) % (2 * Math.PI);
                    }
                    else
                    {
                        arc.CenterPoint.X = (x0 + x1) / 2 - m * d;
                        arc.CenterPoint.Y = (y0 + y1) / 2 + d;

                        arc.StartParam = (Math.Atan2(y1 - ((y0 + y1) / 2 + d), x1 - (x0 + x1) / 2 + m * d) + 2 * Math.PI) %
                            (2 * Math.PI);
                        arc.EndParam = (Math.Atan2(y0 - ((y0 + y1) / 2 + d), x0 - (x0 + x1) / 2 + m * d) + 2 * Math.PI) %
                            (2 * Math.PI);
                    }
                }

            }

            return arc;
        }


        /// <summary>
        /// Clones every block entity, then applies the insert's scale, rotation and
        /// base-point-to-insertion-point move, in that order. Cloning leaves the block definition
        /// unchanged for other inserts of the same block. A null insert or block adds nothing.
        /// </summary>
        private void ExtractInsertEntities(ref ArrayList insArray, ref LORDERIAInsert entity)
        {
            try
            {
                if (entity != null)
                {
                    LORDERIABlock blockEty = entity.BlockEty;
                    if (blockEty != null)
                    {
                        LORDERIAEntity etyClone;

                        foreach (LORDERIAEntity item in blockEty.EntityList)
                        {

                            etyClone = (LORDERIAEntity)item.Clone();

                            // A nested insert is not kept itself. Its block's entities are
                            // gathered recursively with the inner transforms applied, and then
                            // this insert's transforms are applied to just the range appended by
                            // that call, from count1 to count2.
                            if (etyClone.EntityType == EN_EntityType.INSERT)
                            {
                                LORDERIAInsert insEty = (LORDERIAInsert)etyClone;
                                int count1 = insArray.Count;

                                ExtractInsertEntities(ref insArray, ref insEty);

                                int count2 = insArray.Count;
                                for (int j = count1; j < count2; j++)
                                {
                                    LORDERIAEntity ety = (LORDERIAEntity)insArray[j];

                                    ety.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
                                    ety.SetNewAngle(entity.RotationAngle);
                                    ety.SetNewPos(blockEty.BasePoint, entity.InsertionPoint);
                                }

                            }
                            else
                            {
                                etyClone.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
                                etyClone.SetNewAngle(entity.RotationAngle);
                                etyClone.SetNewPos(blockEty.BasePoint, entity.InsertionPoint);

                                insArray.Add(etyClone);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the expansion here with only a console message, so insArray
                // keeps whatever was gathered before the failure.
                Console.WriteLine("LOGOWriter.ExtractInsertEntities() : " + ex.Message);
            }
        }

        /// <summary>
        /// Appends a cubic to an existing polyline. t = 0 is skipped because the pen position is
        /// already the polyline's last vertex, so it samples t = 0.15 through 0.9 (6 points) and
        /// then appends P3. Only the fields of currentPos are changed, so the caller's pen position
        /// moves to P3.
        /// </summary>
        protected void ExtractPolyDrawDeg3Bezier(LORDERIAEntity entity, LORDERIAPointEx currentPos, LORDERIAPolyLine poly)
        {
            LORDERIAPointEx[] ctrlPts = ((LORDERIADeg3Bezier)entity).ControlPoints;

            double div = 0.15;

            if (ctrlPts[0].X == ctrlPts[1].X
                && ctrlPts[0].Y == ctrlPts[1].Y
                && ctrlPts[2].X == ctrlPts[3].X
                && ctrlPts[2].Y == ctrlPts[3].Y)
            {
                LORDERIAVertex polyVertex = new LORDERIAVertex();
                polyVertex.Vertex.X = ctrlPts[3].X;
                polyVertex.Vertex.Y = ctrlPts[3].Y;
                poly.AddVertex(ref polyVertex);

            }
            else
            {
                LORDERIAPointEx pt = new LORDERIAPointEx();

                double d = 0 + div;
                while (d <= 1.0)
                {
                    pt = LORDERIAUtility.BezierCurveFunc(ctrlPts, d, 3);

                    LORDERIAVertex polyVertex = new LORDERIAVertex();

                    polyVertex.Vertex.X = pt.X;
                    polyVertex.Vertex.Y = pt.Y;
                    poly.AddVertex(ref polyVertex);

                    d += div;
                }

                LORDERIAVertex polyVertex1 = new LORDERIAVertex();
                polyVertex1.Vertex.X = ctrlPts[3].X;
                polyVertex1.Vertex.Y = ctrlPts[3].Y;
                poly.AddVertex(ref polyVertex1);
            }


            currentPos.X = ctrlPts[3].X;
            currentPos.Y = ctrlPts[3].Y;
        }


        /// <summary>
        /// Handles a run of off-curve quadratic points. Between two consecutive off-curve points,
        /// the implied on-curve point is their midpoint. For pen (0,0), off (1,1), off (3,1) and on
        /// (4,0), the quadratics are (0,0)-(1,1)-(2,1) and (2,1)-(3,1)-(4,0), and k advances by 3.
        /// The run must end with an on-curve point, or PointList[k + 1] runs past the list.
        /// </summary>
        private void ExtractPolyDrawBezier(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, LORDERIAPolyLine poly)
        {

            LORDERIAPointEx[] qbSplinePts = new LORDERIAPointEx[3];
            LORDERIAPointEx[] bezierPts = new LORDERIAPointEx[4];

            while (((LORDERIAPointEx)polyEty.PointList[k + 1]).PointType != EN_PointType.ONCURVE_QSPLINETO)
            {
                // The pen moves to each midpoint inside ExtractPolyDrawDeg3Bezier, so the next
                // quadratic starts where this one ended.
                qbSplinePts[0] = (LORDERIAPointEx)CurrentPos.Clone();

                qbSplinePts[1] = (LORDERIAPointEx)polyEty.PointList[k];
                qbSplinePts[2] = new LORDERIAPointEx();
                qbSplinePts[2].X = (((LORDERIAPointEx)polyEty.PointList[k]).X + ((LORDERIAPointEx)polyEty.PointList[k + 1]).X) / 2;
                qbSplinePts[2].Y = (((LORDERIAPointEx)polyEty.PointList[k]).Y + ((LORDERIAPointEx)polyEty.PointList[k + 1]).Y) / 2;

                LORDERIAUtility.MakeBezierFromQBSpline(qbSplinePts, bezierPts);

                LORDERIAEntity tmpEntity = new LORDERIADeg3Bezier(bezierPts);

                this.ExtractPolyDrawDeg3Bezier(tmpEntity, CurrentPos, poly);


                k = k + 1;
            }
            // The closing quadratic uses the last off-curve point and its on-curve terminator, and
            // k is advanced past both.
            qbSplinePts[0] = (LORDERIAPointEx)CurrentPos.Clone();
            qbSplinePts[1] = (LORDERIAPointEx)polyEty.PointList[k++];
            qbSplinePts[2] = (LORDERIAPointEx)polyEty.PointList[k++];

            LORDERIAUtility.MakeBezierFromQBSpline(qbSplinePts, bezierPts);

            LORDERIAEntity tmpEntity1 = new LORDERIADeg3Bezier(bezierPts);

            this.ExtractPolyDrawDeg3Bezier(tmpEntity1, CurrentPos, poly);
        }

        /// <summary>
        /// Handles one line-to: the point is appended, becomes the pen position, and k advances by
        /// one.
        /// </summary>
        private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, LORDERIAPolyLine poly)
        {
            LORDERIAVertex polyVertex = new LORDERIAVertex();

            polyVertex.Vertex.X = polyEty[k].X;
            polyVertex.Vertex.Y = polyEty[k].Y;

            poly.AddVertex(ref polyVertex);

            CurrentPos.X = polyEty[k].X;
            CurrentPos.Y = polyEty[k].Y;

            k = k + 1;
        }

    }
}
