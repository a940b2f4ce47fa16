/*
 * Turns the entities of every layer into simple drawing primitives. Lines, arcs, circles and
 * polylines pass through unchanged; ellipses, Bezier curves, splines, solids, traces, 3D faces,
 * rays, construction lines, multi-lines and path drawings are rebuilt as lines or sampled
 * polylines; the other types are dropped. ConvertToPrmitives reads the header and the layer list,
 * then ConvertEntityList walks each layer, and ConvertEntity sends each entity to a type-specific
 * method. Each of those methods appends its output to newEntityList, which then replaces the
 * layer's list. Inserts, shapes and lightweight polylines send their children back through
 * ConvertEntity, so nested content ends up in the same flat list.
 */
namespace LORDERIA.ObjectLibrary
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds per-run state in fields rather than parameters. The Convert methods therefore only
    /// work while ConvertEntityList has set newEntityList for the layer being processed.
    /// </summary>
    public class PrimitiveConverter
    {
        /// <summary>
        /// Source list of the layer currently being converted. It is read by ConvertEntityList
        /// only.
        /// </summary>
        private ArrayList curEntityList;
        protected IEntityDocumentAccess docAccessInterface;
        /// <summary>
        /// Document header. Ray and construction-line clipping read ExtMin and ExtMax from it, so
        /// it must be loaded before any conversion runs.
        /// </summary>
        private LORDERIAHeader headerInfo;
        protected IEntityCreate iEtyCreate;
        /// <summary>
        /// Output list for the current layer. Every Convert method appends to it. A fresh list is
        /// created per layer and then becomes that layer's entity list.
        /// </summary>
        private ArrayList newEntityList;
        /// <summary>
        /// Starts empty, so a converter that has not yet been given a document converts nothing.
        /// ConvertToPrmitives replaces it with the document's layer list.
        /// </summary>
        protected ArrayList layerList = new ArrayList();

        [DllImport("gdi32", EntryPoint="CreateDC")]
        protected static extern IntPtr CreateDC(string lpDriverName, string lpDeviceName, string lpOutput, IntPtr devMode);
        [DllImport("gdi32", EntryPoint="DeleteDC")]
        protected static extern IntPtr DeleteDC(IntPtr hDC);
        [DllImport("gdi32", EntryPoint="DeleteObject")]
        protected static extern IntPtr DeleteObject(IntPtr hObject);
        [DllImport("user32.dll", EntryPoint="GetDC")]
        protected static extern IntPtr GetDC(IntPtr ptr);
        [DllImport("user32.dll", EntryPoint="GetDesktopWindow")]
        protected static extern IntPtr GetDesktopWindow();
        [DllImport("user32", EntryPoint="ReleaseDC")]
        protected static extern int ReleaseDC(int hwnd, int hdc);
        [DllImport("gdi32", EntryPoint="SelectObject")]
        protected static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        /// <summary>
        /// Dispatches one entity by its EntityType. It is called for top-level entities and again,
        /// recursively, for children of inserts, shapes and lightweight polylines. Listed types
        /// that only break, plus types with no matching case, add nothing to newEntityList, so they
        /// disappear from the converted layer. Being virtual, a subclass can change the routing for
        /// any type.
        /// </summary>
        protected virtual void ConvertEntity(LORDERIAEntity entity)
        {
            switch (entity.EntityType)
            {
                case EN_EntityType.POINT:
                    this.ConvertEntityPoint(entity);
                    break;

                case EN_EntityType.LINE:
                    this.ConvertEntityLine(entity);
                    break;

                case EN_EntityType.CIRCLE:
                    this.ConvertEntityCircle(entity);
                    break;

                case EN_EntityType.ARC:
                    this.ConvertEntityArc(entity);
                    break;

                // A full ellipse and an elliptical arc share one sampler. The entity type is
                // checked again inside it to decide whether the result is closed.
                case EN_EntityType.ELLIPSE:
                case EN_EntityType.ELLIPTICALARC:
                    this.ConvertEntityEllipticalArc(entity);
                    break;

                case EN_EntityType.LAYER:
                case EN_EntityType.BLOCK:
                case EN_EntityType.VERTEX:
                case EN_EntityType.IMAGEEX:
                case EN_EntityType.DUALIMAGE:
                case EN_EntityType.WIPEOUT:
                case EN_EntityType.VIEWPORT:
                case EN_EntityType.HATCH:
                case EN_EntityType.HATCHEX:
                case EN_EntityType.OLEFRAME:
                case EN_EntityType.OLE2FRAME:
                case EN_EntityType.ATTDEF:
                case EN_EntityType.ATTRIB:
                case EN_EntityType.MTEXT:
                case EN_EntityType.TEXT:
                case EN_EntityType.GCMTEXT:
                case EN_EntityType.DIMENSION:
                case EN_EntityType.TOLERANCE:
                case EN_EntityType.SEQEND:
                    break;

                case EN_EntityType.INSERT:
                    this.ConvertEntityInsert(entity);
                    break;

                case EN_EntityType.UNKNOWN:
                    this.ConvertEntityUnKnown(entity);
                    break;

                case EN_EntityType.LWPOLYLINE:
                    this.ConvertEntityLWPolyLine(entity);
                    break;

                case EN_EntityType.POLYLINE:
                    this.ConvertEntityPolyLine(entity);
                    break;

                case EN_EntityType.MLINE:
                    this.ConvertEntityMLine(entity);
                    break;

                case EN_EntityType.RAY:
                    this.ConvertEntityRay(entity);
                    break;

                case EN_EntityType.XLINE:
                    this.ConvertEntityXLine(entity);
                    break;

                case EN_EntityType.TRACE:
                    this.ConvertEntityTrace(entity);
                    break;

                case EN_EntityType.SPLINE:
                    this.ConvertEntitySpline(entity);
                    break;

                case EN_EntityType.SOLID:
                    this.ConvertEntitySolid(entity);
                    break;

                case EN_EntityType._3DFACE:
                    this.ConvertEntity3DFace(entity);
                    break;

                case EN_EntityType.SHAPE:
                    this.ConvertEntityShape(entity);
                    break;

                case EN_EntityType.DEG3BEZIER:
                    this.ConvertEntityDeg3Bezier(entity);
                    break;

                case EN_EntityType.POLYDRAW:
                    this.ConvertEntityPolyDraw(entity);
                    break;

                case EN_EntityType.COMMENT:
                    this.ConvertEntityComment(entity);
                    break;
            }
        }

        /// <summary>
        /// Draws each visible edge of a face as its own line in the X-Y plane. Z is ignored. Bit n
        /// of InvisibleEdgeFlag hides edge n. For example, a flag of 5 (binary 0101) hides edges
        /// 1→2 and 3→4, so only 2→3 and 4→1 are emitted.
        /// </summary>
        protected void ConvertEntity3DFace(LORDERIAEntity entity)
        {
            LORDERIA3DFace face = (LORDERIA3DFace) entity;
            // Bit 0 is tested by parity. Later edges shift right first, so bit 1 controls 2→3, bit
            // 2 controls 3→4 and bit 3 controls the closing edge 4→1.
            if ((face.InvisibleEdgeFlag % 2) != 1)
            {
                LORDERIALine line = new LORDERIALine(face.FirstCorner.X, face.FirstCorner.Y, face.SecondCorner.X, face.SecondCorner.Y);
                this.newEntityList.Add(line);
            }
            if (((face.InvisibleEdgeFlag >> 1) % 2) != 1)
            {
                LORDERIALine line2 = new LORDERIALine(face.SecondCorner.X, face.SecondCorner.Y, face.ThirdCorner.X, face.ThirdCorner.Y);
                this.newEntityList.Add(line2);
            }
            if (((face.InvisibleEdgeFlag >> 2) % 2) != 1)
            {
                LORDERIALine line3 = new LORDERIALine(face.ThirdCorner.X, face.ThirdCorner.Y, face.FourthCorner.X, face.FourthCorner.Y);
                this.newEntityList.Add(line3);
            }
            if (((face.InvisibleEdgeFlag >> 3) % 2) != 1)
            {
                LORDERIALine line4 = new LORDERIALine(face.FourthCorner.X, face.FourthCorner.Y, face.FirstCorner.X, face.FirstCorner.Y);
                this.newEntityList.Add(line4);
            }
        }

        /// <summary>
        /// Arcs, circles, lines and polylines are already primitives. The same object is moved into
        /// the new list, not copied.
        /// </summary>
        protected void ConvertEntityArc(LORDERIAEntity entity)
        {
            this.newEntityList.Add(entity);
        }

        protected void ConvertEntityCircle(LORDERIAEntity entity)
        {
            this.newEntityList.Add(entity);
        }

        protected void ConvertEntityComment(LORDERIAEntity entity)
        {
        }

        /// <summary>
        /// Samples one cubic Bezier into a new polyline that carries the source thickness and the
        /// line cap and join styles. The output starts at control point 0, adds curve points at t =
        /// 0, 0.15, …, 0.9 (seven samples, the first repeating the start), and ends exactly at
        /// control point 3. That gives nine vertices for a curved segment and two for a straight
        /// one.
        /// </summary>
        protected void ConvertEntityDeg3Bezier(LORDERIAEntity entity)
        {
            LORDERIAPolyLine poly = new LORDERIAPolyLine();
            poly.Thickness = entity.Thickness;
            poly.SetLineCapType(entity.GetLineCapType());
            poly.SetLineJoinType(entity.GetLineJoinType());
            LORDERIAPointEx[] controlPoints = ((LORDERIADeg3Bezier)entity).ControlPoints;
            // The step is added repeatedly in floating point. The sum after 0.9 exceeds 1, so the
            // end point is added separately below rather than relying on t reaching 1.
            double parameterStep = 0.15;
            LORDERIAVertex v = new LORDERIAVertex {
                Vertex = { 
                    X = controlPoints[0].X,
                    Y = controlPoints[0].Y
                }
            };
            poly.AddVertex(ref v);
            // When each end control point coincides with its neighbour, the curve is treated as
            // the straight chord from start to end, and only the end point is added.
            if (((controlPoints[0].X == controlPoints[1].X) && (controlPoints[0].Y == controlPoints[1].Y)) && ((controlPoints[2].X == controlPoints[3].X) && (controlPoints[2].Y == controlPoints[3].Y)))
            {
                v = new LORDERIAVertex {
                    Vertex = { 
                        X = controlPoints[3].X,
                        Y = controlPoints[3].Y
                    }
                };
                poly.AddVertex(ref v);
            }
            else
            {
                LORDERIAPointEx o = new LORDERIAPointEx();
                for (double j = 0.0; j <= 1.0; j += parameterStep)
                {
                    o = LORDERIAUtility.BezierCurveFunc(controlPoints, j, 3);
                    v = new LORDERIAVertex {
                        Vertex = { 
                            X = o.X,
                            Y = o.Y
                        }
                    };
                    poly.AddVertex(ref v);
                }
                v = new LORDERIAVertex {
                    Vertex = { 
                        X = controlPoints[3].X,
                        Y = controlPoints[3].Y
                    }
                };
                poly.AddVertex(ref v);
            }
            this.newEntityList.Add(poly);
        }

        /// <summary>
        /// Approximates an ellipse or elliptical arc with a polyline. Step sizes are adapted to
        /// curvature so that flat stretches get fewer vertices. Parameters are the ellipse's
        /// parametric angles in radians. EndMajorPoint is treated as a vector from the centre,
        /// giving both the major radius and the rotation of the major axis.
        /// </summary>
        protected void ConvertEntityEllipticalArc(LORDERIAEntity entity)
        {
            LORDERIAEllipse ellipse = (LORDERIAEllipse) entity;
            LORDERIAPolyLine poly = new LORDERIAPolyLine();
            poly.Thickness = entity.Thickness;
            poly.SetLineCapType(entity.GetLineCapType());
            poly.SetLineJoinType(entity.GetLineJoinType());
            // Length of the major-axis vector. For example, EndMajorPoint (3, 4) gives 5, and with
            // RatioMinorMajor 0.5 the minor radius is 2.5.
            double majorRadius = Math.Abs(Math.Sqrt(Math.Pow(ellipse.EndMajorPoint.X, 2.0) + Math.Pow(ellipse.EndMajorPoint.Y, 2.0)));
            double minorRadius = majorRadius * ellipse.RatioMinorMajor;
            // Normalizes the axis angle to [0, 2π). For example, a major axis pointing along (0,
            // −2) has atan2 = −π/2, which becomes 3π/2.
            double rotation = (6.2831853071795862 + Math.Atan2(ellipse.EndMajorPoint.Y, ellipse.EndMajorPoint.X)) % 6.2831853071795862;
            double param = ellipse.StartParam;
            double endParam = ellipse.EndParam;
            // Start and end offsets from the centre: the parametric point (majorRadius·cos t,
            // minorRadius·sin t) rotated by rotation. The end offset is kept so the last vertex
            // lands exactly on the end point and does not depend on accumulated steps.
            double startDx = ((majorRadius * Math.Cos(param)) * Math.Cos(rotation)) - ((minorRadius * Math.Sin(param)) * Math.Sin(rotation));
            double startDy = ((majorRadius * Math.Cos(param)) * Math.Sin(rotation)) + ((minorRadius * Math.Sin(param)) * Math.Cos(rotation));
            double endDx = ((majorRadius * Math.Cos(endParam)) * Math.Cos(rotation)) - ((minorRadius * Math.Sin(endParam)) * Math.Sin(rotation));
            double endDy = ((majorRadius * Math.Cos(endParam)) * Math.Sin(rotation)) + ((minorRadius * Math.Sin(endParam)) * Math.Cos(rotation));
            // A sweep of a full turn or more is reduced to exactly one turn. This keeps the loop
            // below from tracing the outline more than once.
            if (Math.Abs(ellipse.EndParam - ellipse.StartParam) >= 6.2831853071795862)
            {
                // C# % keeps the sign of the dividend, so negative angles are shifted up by 2π.
                // For example, StartParam −1 becomes about 5.283.
                param = ((ellipse.StartParam % 6.2831853071795862) < 0.0) ? (6.2831853071795862 + (ellipse.StartParam % 6.2831853071795862)) : (ellipse.StartParam % 6.2831853071795862);
                // For a forward full turn, the end offset is overwritten with the start offset, so
                // the last vertex matches the first exactly.
                if (ellipse.EndParam > ellipse.StartParam)
                {
                    endDx = startDx;
                    endDy = startDy;
                    endParam = param + 6.2831853071795862;
                }
                else
                {
                    endParam = ((ellipse.EndParam % 6.2831853071795862) < 0.0) ? (6.2831853071795862 + (ellipse.EndParam % 6.2831853071795862)) : (ellipse.EndParam % 6.2831853071795862);
                }
            }
            // Sweeps always run forward. For example, start 5 and end 1 become start 5 and end
            // about 7.283, passing through angle 0.
            if (endParam < param)
            {
                endParam += 6.2831853071795862;
            }
            // One value, 2 degrees, serves as both the width of the zones around 0° and 180° and
            // the angle increment used to size each step.
            double stepDegrees = 2.0;
            LORDERIAVertex v = new LORDERIAVertex {
                Vertex = { 
                    X = ellipse.CenterPoint.X + startDx,
                    Y = ellipse.CenterPoint.Y + startDy
                }
            };
            poly.AddVertex(ref v);
            while (param < endParam)
            {
                // Within 2° of 0° or ±180°, sin(param) is near zero and the tangent-based step
                // collapses to its minimum. The parameter is pushed 2° forward instead.
                if ((Math.Abs((param * 180.0) / Math.PI) < stepDegrees) || (Math.Abs(Math.Abs((param * 180.0) / Math.PI) - 180.0) < stepDegrees))
                {
                    param += (stepDegrees * Math.PI) / 180.0;
                }
                // Direction of the tangent at parameter param. The step is sized from how fast tan of
                // that direction changes over 2°, scaled by the ellipse proportions. It is clamped
                // to 0.01–0.3 radians, so a full ellipse never has more than about 630 loop steps
                // nor fewer than about 21.
                double tangentAngle = Math.Atan2(minorRadius * Math.Cos(param), -majorRadius * Math.Sin(param));
                double step = Math.Min(Math.Max(((Math.Abs(Math.Tan(tangentAngle + ((stepDegrees * Math.PI) / 180.0)) - Math.Tan(tangentAngle)) * majorRadius) * Math.Pow(Math.Sin(param), 2.0)) / minorRadius, 0.01), 0.3);
                // The step never overshoots endParam, which is what ends the loop.
                param = ((param + step) >= endParam) ? endParam : (param + step);
                double dx = ((majorRadius * Math.Cos(param)) * Math.Cos(rotation)) - ((minorRadius * Math.Sin(param)) * Math.Sin(rotation));
                double dy = ((majorRadius * Math.Cos(param)) * Math.Sin(rotation)) + ((minorRadius * Math.Sin(param)) * Math.Cos(rotation));
                v = new LORDERIAVertex {
                    Vertex = { 
                        X = ellipse.CenterPoint.X + dx,
                        Y = ellipse.CenterPoint.Y + dy
                    }
                };
                poly.AddVertex(ref v);
            }
            // The closing vertex comes from endDx and endDy, computed before the loop. For a full
            // turn these are the start offsets, so the outline ends where it began.
            v = new LORDERIAVertex {
                Vertex = { 
                    X = ellipse.CenterPoint.X + endDx,
                    Y = ellipse.CenterPoint.Y + endDy
                }
            };
            poly.AddVertex(ref v);
            // Only the ELLIPSE type is flagged closed. An ELLIPTICALARC stays open even when it
            // sweeps a full turn.
            if (entity.EntityType == EN_EntityType.ELLIPSE)
            {
                poly.Flag = (int) EN_PolyLineFlag.CLOSED;
            }
            this.newEntityList.Add(poly);
        }

        /// <summary>
        /// Expands a block reference into transformed copies of the block's entities. Each copy is
        /// then passed through ConvertEntity, so curves inside blocks are also converted. The
        /// insert object itself never reaches the output.
        /// </summary>
        protected void ConvertEntityInsert(LORDERIAEntity entity)
        {
            ArrayList insertEntities = new ArrayList();
            LORDERIAInsert insert = (LORDERIAInsert) entity;
            // On return, insertEntities holds copies that are already placed in drawing
            // coordinates, with nested inserts flattened.
            this.ExtractInsertEntities(ref insertEntities, ref insert);
            foreach (LORDERIAEntity entity2 in insertEntities)
            {
                this.ConvertEntity(entity2);
            }
            insertEntities.Clear();
        }

        protected void ConvertEntityLine(LORDERIAEntity entity)
        {
            this.newEntityList.Add(entity);
        }

        /// <summary>
        /// Runs once per layer. It points curEntityList at the layer's entities, collects converted
        /// output in a fresh newEntityList, then swaps that list into the layer. Entities of types
        /// that produce no output are removed from the layer by this swap.
        /// </summary>
        private void ConvertEntityList()
        {
            foreach (LORDERIALayer layer in this.layerList)
            {
                this.curEntityList = layer.EntityList;
                this.newEntityList = new ArrayList();
                foreach (LORDERIAEntity entity in this.curEntityList)
                {
                    this.ConvertEntity(entity);
                }
                layer.EntityList = this.newEntityList;
                // Entities created during conversion carry no layer name of their own. Every
                // output entity, including pass-through ones, is stamped with the owning layer's
                // name.
                foreach (LORDERIAEntity entity3 in this.newEntityList)
                {
                    entity3.LayerName = layer.Name;
                }
            }
        }

        /// <summary>
        /// A lightweight polyline is converted through its child entity list. Only the converted
        /// children are emitted, not the polyline itself.
        /// </summary>
        protected void ConvertEntityLWPolyLine(LORDERIAEntity entity)
        {
            ETLLWPolyLine line = (ETLLWPolyLine) entity;
            foreach (LORDERIAEntity entity2 in line.EntityList)
            {
                this.ConvertEntity(entity2);
            }
        }

        /// <summary>
        /// Builds one polyline for each element line of a multi-line by offsetting the base
        /// vertices. Offsets holds a pair per element line: index i is the distance along the
        /// vertex's miter direction, and index i+1 is a shift along the segment direction applied
        /// at a segment's start.
        /// </summary>
        protected void ConvertEntityMLine(LORDERIAEntity entity)
        {
            ETLMLine mline = (ETLMLine) entity;
            int vertexCount = 0;
            vertexCount = mline.NoOfVertices;
            int offsetCount = 0;
            // Two offsets per element line. For example, NoOfLines 3 gives offsetCount 6, and i
            // takes the values 0, 2 and 4, producing three polylines.
            offsetCount = 2 * mline.NoOfLines;
            double firstX = 0.0;
            double firstY = 0.0;
            for (int i = 0; i <= (offsetCount - 1); i += 2)
            {
                LORDERIAPolyLine poly = new LORDERIAPolyLine();
                LORDERIAVertex v;
                // Each pass handles the segment from vertex j−1 to vertex j. With fewer than two
                // vertices the loop body never runs, and each polyline gets at most the closing
                // point.
                for (int j = 1; j < vertexCount; j++)
                {
                    double startX = 0.0;
                    double startY = 0.0;
                    double endX = 0.0;
                    double endY = 0.0;
                    // The miter angles place each endpoint sideways from the base point. The
                    // segment angle is used only for the along-segment shift at the start.
                    double startMiterAngle = Math.Atan2(mline[j - 1].MiterDirectionY, mline[j - 1].MiterDirectionX);
                    double endMiterAngle = Math.Atan2(mline[j].MiterDirectionY, mline[j].MiterDirectionX);
                    double segmentAngle = Math.Atan2(mline[j - 1].SegmentDirectionY, mline[j - 1].SegmentDirectionX);
                    startX = mline[j - 1].BaseX + (mline[j - 1].Offsets[i] * Math.Cos(startMiterAngle));
                    startY = mline[j - 1].BaseY + (mline[j - 1].Offsets[i] * Math.Sin(startMiterAngle));
                    endX = mline[j].BaseX + (mline[j].Offsets[i] * Math.Cos(endMiterAngle));
                    endY = mline[j].BaseY + (mline[j].Offsets[i] * Math.Sin(endMiterAngle));
                    // The first offset point of the element line is remembered so that it can be
                    // appended again when the multi-line is closed.
                    if (j == 1)
                    {
                        firstX = startX;
                        firstY = startY;
                    }
                    // A start vertex is added for the first segment, and wherever a nonzero
                    // along-segment offset moves the start away from the previous end. Otherwise
                    // the previous segment's end vertex already stands at this start.
                    if ((mline[j - 1].Offsets[i + 1] != 0.0) || (j == 1))
                    {
                        startX += mline[j - 1].Offsets[i + 1] * Math.Cos(segmentAngle);
                        startY += mline[j - 1].Offsets[i + 1] * Math.Sin(segmentAngle);
                        if (vertexCount > 0)
                        {
                            v = new LORDERIAVertex {
                                Vertex = { 
                                    X = startX,
                                    Y = startY
                                }
                            };
                            poly.AddVertex(ref v);
                        }
                    }
                    v = new LORDERIAVertex {
                        Vertex = { 
                            X = endX,
                            Y = endY
                        }
                    };
                    poly.AddVertex(ref v);
                }
                // When bit value 2 of Flags is set, the first offset point is appended, returning
                // the polyline to where it began.
                if ((mline.Flags & 2) == 2)
                {
                    v = new LORDERIAVertex {
                        Vertex = { 
                            X = firstX,
                            Y = firstY
                        }
                    };
                    poly.AddVertex(ref v);
                }
                this.newEntityList.Add(poly);
            }
        }

        protected void ConvertEntityPoint(LORDERIAEntity entity)
        {
        }

        /// <summary>
        /// Converts a path of typed points into polylines. A POINT entry starts a new subpath,
        /// LINETO entries add straight vertices, and quadratic spline runs are sampled. CurrentPos
        /// tracks the pen position shared with the helper methods, and p holds the start of the
        /// current subpath.
        /// </summary>
        protected void ConvertEntityPolyDraw(LORDERIAEntity entity)
        {
            LORDERIAPolyDraw draw = (LORDERIAPolyDraw) entity;
            if (draw.PointList.Count != 0)
            {
                LORDERIAVertex v;
                LORDERIAPointEx p = new LORDERIAPointEx();
                LORDERIAPolyLine pl = null;
                int k = 0;
                LORDERIAPointEx currentPos = new LORDERIAPointEx();
                while (k < draw.PointList.Count)
                {
                    // k is advanced by each case or helper. It must always move forward, because
                    // the loop ends only when k reaches the point count. Unrecognized point types
                    // are skipped one at a time.
                    switch (draw[k].PointType)
                    {
                        case EN_PointType.POINT:
                            // Before a new subpath starts, the previous one is closed by appending
                            // its starting point p.
                            if (k != 0)
                            {
                                v = new LORDERIAVertex {
                                    Vertex = { 
                                        X = p.X,
                                        Y = p.Y
                                    }
                                };
                                pl.AddVertex(ref v);
                            }
                            // The new polyline is added to the output at once. Later vertices are
                            // appended to this same object through pl.
                            pl = new LORDERIAPolyLine();
                            this.newEntityList.Add(pl);
                            v = new LORDERIAVertex {
                                Vertex = { 
                                    X = draw[k].X,
                                    Y = draw[k].Y
                                }
                            };
                            pl.AddVertex(ref v);
                            currentPos.X = draw[k].X;
                            currentPos.Y = draw[k].Y;
                            p.X = draw[k].X;
                            p.Y = draw[k].Y;
                            k++;
                            break;

                        case EN_PointType.LINETO:
                            this.ExtractPolyDrawLines(draw, ref k, ref currentPos, pl);
                            break;

                        // An off-curve entry begins a quadratic spline run. The helper consumes
                        // the entire run, through its closing on-curve point.
                        case EN_PointType.OFFCURVE_QSPLINETO:
                            this.ExtractPolyDrawBezier(draw, ref k, ref currentPos, pl);
                            break;

                        default:
                            k++;
                            break;
                    }
                }
                // The last subpath is closed back to its start in the same way as the earlier
                // ones.
                v = new LORDERIAVertex {
                    Vertex = { 
                        X = p.X,
                        Y = p.Y
                    }
                };
                pl.AddVertex(ref v);
            }
        }

        /// <summary>
        /// Polylines pass through unchanged. Vertex-level conversion is not needed for them here.
        /// </summary>
        protected void ConvertEntityPolyLine(LORDERIAEntity entity)
        {
            this.newEntityList.Add(entity);
        }

        /// <summary>
        /// Replaces a ray with a line from its start point to where it meets the boundary of the
        /// drawing extents. The start point itself is not clipped. The names here treat ExtMax.Y as
        /// the top edge and ExtMin.Y as the bottom edge.
        /// </summary>
        protected void ConvertEntityRay(LORDERIAEntity entity)
        {
            LORDERIAPointEx entityNode = null;
            LORDERIARay ray = (LORDERIARay) entity;
            double xTopLeft = this.headerInfo.ExtMin.X;
            double xBottomRight = this.headerInfo.ExtMax.X;
            double yBottomRight = this.headerInfo.ExtMin.Y;
            double yTopLeft = this.headerInfo.ExtMax.Y;
            double xStart = ray.StartPoint.X;
            double yStart = ray.StartPoint.Y;
            // A vertical or horizontal ray is handled directly, wherever its start lies, so the
            // slope branches below never divide by a zero direction component.
            if (ray.DirectionX == 0.0)
            {
                entityNode = new LORDERIAPointEx {
                    X = ray.StartPoint.X,
                    Y = (ray.DirectionY > 0.0) ? yTopLeft : yBottomRight
                };
            }
            else if (ray.DirectionY == 0.0)
            {
                entityNode = new LORDERIAPointEx {
                    X = (ray.DirectionX > 0.0) ? xBottomRight : xTopLeft,
                    Y = ray.StartPoint.Y
                };
            }
            else if ((ray.DirectionX > 0.0) && (ray.DirectionY > 0.0))
            {
                // For a ray heading up and right, first try the right edge. The ray's height there
                // is start Y plus slope times the horizontal distance.
                yStart = ((ray.DirectionY / ray.DirectionX) * (xBottomRight - ray.StartPoint.X)) + ray.StartPoint.Y;
                // A product of the two distances that is zero or below means the height lies
                // between the bottom and top edges, inclusive. Otherwise the ray leaves through
                // the top edge first. For example, a ray from (0,0) with direction (1,2), in
                // extents −10…10, is at y = 20 at the right edge, so it meets the top at x = 5.
                if (((yTopLeft - yStart) * (yBottomRight - yStart)) <= 0.0)
                {
                    entityNode = new LORDERIAPointEx {
                        X = xBottomRight,
                        Y = yStart
                    };
                }
                else
                {
                    xStart = ((ray.DirectionX / ray.DirectionY) * (yTopLeft - ray.StartPoint.Y)) + ray.StartPoint.X;
                    entityNode = new LORDERIAPointEx {
                        X = xStart,
                        Y = yTopLeft
                    };
                }
            }
            else if ((ray.DirectionX > 0.0) && (ray.DirectionY < 0.0))
            {
                yStart = ((ray.DirectionY / ray.DirectionX) * (xBottomRight - ray.StartPoint.X)) + ray.StartPoint.Y;
                if (((yTopLeft - yStart) * (yBottomRight - yStart)) <= 0.0)
                {
                    entityNode = new LORDERIAPointEx {
                        X = xBottomRight,
                        Y = yStart
                    };
                }
                else
                {
                    xStart = ((ray.DirectionX / ray.DirectionY) * (yBottomRight - ray.StartPoint.Y)) + ray.StartPoint.X;
                    entityNode = new LORDERIAPointEx {
                        X = xStart,
                        Y = yBottomRight
                    };
                }
            }
            else if ((ray.DirectionX < 0.0) && (ray.DirectionY > 0.0))
            {
                yStart = ((ray.DirectionY / ray.DirectionX) * (xTopLeft - ray.StartPoint.X)) + ray.StartPoint.Y;
                if (((yTopLeft - yStart) * (yBottomRight - yStart)) <= 0.0)
                {
                    entityNode = new LORDERIAPointEx {
                        X = xTopLeft,
                        Y = yStart
                    };
                }
                else
                {
                    xStart = ((ray.DirectionX / ray.DirectionY) * (yTopLeft - ray.StartPoint.Y)) + ray.StartPoint.X;
                    entityNode = new LORDERIAPointEx {
                        X = xStart,
                        Y = yTopLeft
                    };
                }
            }
            else
            {
                yStart = ((ray.DirectionY / ray.DirectionX) * (xTopLeft - ray.StartPoint.X)) + ray.StartPoint.Y;
                if (((yTopLeft - yStart) * (yBottomRight - yStart)) <= 0.0)
                {
                    entityNode = new LORDERIAPointEx {
                        X = xTopLeft,
                        Y = yStart
                    };
                }
                else
                {
                    xStart = ((ray.DirectionX / ray.DirectionY) * (yBottomRight - ray.StartPoint.Y)) + ray.StartPoint.X;
                    entityNode = new LORDERIAPointEx {
                        X = xStart,
                        Y = yBottomRight
                    };
                }
            }
            // The resulting line runs from the ray's own start point to the boundary hit.
            LORDERIALine line = new LORDERIALine(ray.StartPoint.X, ray.StartPoint.Y, entityNode.X, entityNode.Y);
            this.newEntityList.Add(line);
        }

        /// <summary>
        /// A shape is replaced by its converted component entities. The shape object itself is not
        /// emitted.
        /// </summary>
        protected void ConvertEntityShape(LORDERIAEntity entity)
        {
            LORDERIAShape shape = (LORDERIAShape) entity;
            foreach (LORDERIAEntity entity2 in shape.ShapeEntityList)
            {
                this.ConvertEntity(entity2);
            }
        }

        /// <summary>
        /// Outlines a four-cornered solid as a closed polyline. Corners are added in the order
        /// first, second, fourth, third, so corners stored crosswise are traced as a quadrilateral
        /// rather than a bow tie. The corners are cloned, so later edits to the polyline do not
        /// touch the solid.
        /// </summary>
        protected void ConvertEntitySolid(LORDERIAEntity entity)
        {
            LORDERIASolid solid = (LORDERIASolid) entity;
            LORDERIAPolyLine pl = new LORDERIAPolyLine();
            LORDERIAVertex v = new LORDERIAVertex {
                Vertex = (LORDERIAPointEx) solid.FirstCorner.Clone()
            };
            pl.AddVertex(ref v);
            LORDERIAVertex vertex2 = new LORDERIAVertex {
                Vertex = (LORDERIAPointEx) solid.SecondCorner.Clone()
            };
            v = vertex2;
            pl.AddVertex(ref v);
            v = new LORDERIAVertex {
                Vertex = (LORDERIAPointEx) solid.FourthCorner.Clone()
            };
            pl.AddVertex(ref v);
            v = new LORDERIAVertex {
                Vertex = (LORDERIAPointEx) solid.ThirdCorner.Clone()
            };
            pl.AddVertex(ref v);
            pl.Flag = (int) EN_PolyLineFlag.CLOSED;
            this.newEntityList.Add(pl);
        }

        /// <summary>
        /// The spline is split into cubic Bezier pieces. Each piece becomes its own sampled
        /// polyline, so one spline can yield several output entities.
        /// </summary>
        protected void ConvertEntitySpline(LORDERIAEntity entity)
        {
            LORDERIASpline spline = (LORDERIASpline) entity;
            ArrayList list = LORDERIAUtility.SplineToBeziers(spline);
            for (int i = 0; i < list.Count; i++)
            {
                LORDERIAEntity entity2 = (LORDERIAEntity) list[i];
                this.ConvertEntityDeg3Bezier(entity2);
            }
        }

        /// <summary>
        /// Same corner order and closing as for solids: 1, 2, 4, 3, flagged closed.
        /// </summary>
        protected void ConvertEntityTrace(LORDERIAEntity entity)
        {
            LORDERIATrace trace = (LORDERIATrace) entity;
            LORDERIAPolyLine pl = new LORDERIAPolyLine();
            LORDERIAVertex v = new LORDERIAVertex {
                Vertex = (LORDERIAPointEx) trace.FirstCorner.Clone()
            };
            pl.AddVertex(ref v);
            v = new LORDERIAVertex {
                Vertex = (LORDERIAPointEx) trace.SecondCorner.Clone()
            };
            pl.AddVertex(ref v);
            LORDERIAVertex vertex3 = new LORDERIAVertex {
                Vertex = (LORDERIAPointEx) trace.FourthCorner.Clone()
            };
            v = vertex3;
            pl.AddVertex(ref v);
            v = new LORDERIAVertex {
                Vertex = (LORDERIAPointEx) trace.ThirdCorner.Clone()
            };
            pl.AddVertex(ref v);
            pl.Flag = (int) EN_PolyLineFlag.CLOSED;
            this.newEntityList.Add(pl);
        }

        protected void ConvertEntityUnKnown(LORDERIAEntity entity)
        {
        }

        /// <summary>
        /// Clips an infinite construction line to the drawing extents and emits the segment between
        /// its two boundary hits. If fewer than two boundary hits are found, nothing is emitted for
        /// this line.
        /// </summary>
        protected void ConvertEntityXLine(LORDERIAEntity entity)
        {
            LORDERIAPointEx otherEnd = null;
            LORDERIAPointEx entityNode = null;
            ETLXLine line = (ETLXLine) entity;
            double xMin = this.headerInfo.ExtMin.X;
            double xMax = this.headerInfo.ExtMax.X;
            double yMin = this.headerInfo.ExtMin.Y;
            double yMax = this.headerInfo.ExtMax.Y;
            double xStart = line.StartPoint.X;
            double yStart = line.StartPoint.Y;
            // A vertical line strictly inside the horizontal range spans the full height, from top
            // to bottom.
            if ((line.DirectionX == 0.0) && ((xMin - xStart) * (xMax - xStart)) < 0.0)
            {
                otherEnd = new LORDERIAPointEx();
                entityNode = new LORDERIAPointEx();
                otherEnd.X = xStart;
                otherEnd.Y = yMax;
                entityNode.X = xStart;
                entityNode.Y = yMin;
            }
            else if ((line.DirectionY == 0.0) && ((yMin - yStart) * (yMax - yStart)) < 0.0)
            {
                otherEnd = new LORDERIAPointEx();
                entityNode = new LORDERIAPointEx();
                otherEnd.X = xMax;
                otherEnd.Y = yStart;
                entityNode.X = xMin;
                entityNode.Y = yStart;
            }
            else
            {
                // The four edges are tested in the order right, left, top, bottom. A hit on a
                // corner can match two edges. The null checks keep the first hit in entityNode and
                // fill otherEnd only once.
                yStart = ((line.DirectionY / line.DirectionX) * (xMax - line.StartPoint.X)) + line.StartPoint.Y;
                // Right edge. For example, a line through (0,0) with direction (1,1) in extents
                // −10…10 meets it at (10,10), which becomes entityNode. The left edge then gives
                // (−10,−10) as otherEnd, and the top and bottom tests find both ends already set.
                if (((yMax - yStart) * (yMin - yStart)) <= 0.0)
                {
                    entityNode = new LORDERIAPointEx {
                        X = xMax,
                        Y = yStart
                    };
                }
                yStart = ((line.DirectionY / line.DirectionX) * (xMin - line.StartPoint.X)) + line.StartPoint.Y;
                if (((yMax - yStart) * (yMin - yStart)) <= 0.0)
                {
                    if (entityNode == null)
                    {
                        entityNode = new LORDERIAPointEx {
                            X = xMin,
                            Y = yStart
                        };
                    }
                    else
                    {
                        otherEnd = new LORDERIAPointEx {
                            X = xMin,
                            Y = yStart
                        };
                    }
                }
                xStart = ((line.DirectionX / line.DirectionY) * (yMax - line.StartPoint.Y)) + line.StartPoint.X;
                if (((xMin - xStart) * (xMax - xStart)) <= 0.0)
                {
                    if (entityNode == null)
                    {
                        entityNode = new LORDERIAPointEx {
                            X = xStart,
                            Y = yMax
                        };
                    }
                    else if (otherEnd == null)
                    {
                        otherEnd = new LORDERIAPointEx {
                            X = xStart,
                            Y = yMax
                        };
                    }
                }
                xStart = ((line.DirectionX / line.DirectionY) * (yMin - line.StartPoint.Y)) + line.StartPoint.X;
                if (((xMax - xStart) * (xMin - xStart)) <= 0.0)
                {
                    if (otherEnd == null)
                    {
                        otherEnd = new LORDERIAPointEx {
                            X = xStart,
                            Y = yMin
                        };
                    }
                }
            }
            // The line is emitted only when two boundary points were found.
            if ((otherEnd != null) && (entityNode != null))
            {
                LORDERIALine clippedLine = new LORDERIALine(otherEnd.X, otherEnd.Y, entityNode.X, entityNode.Y);
                this.newEntityList.Add(clippedLine);
            }
        }

        /// <summary>
        /// Entry point. The document object must also implement IEntityCreate, or the cast throws
        /// InvalidCastException. The header is read before the layers are walked because clipping
        /// depends on it. The layer entity lists are modified in place.
        /// </summary>
        public void ConvertToPrmitives(IEntityDocumentAccess documentAccess)
        {
            this.iEtyCreate = (IEntityCreate) documentAccess;
            this.docAccessInterface = documentAccess;
            this.headerInfo = this.docAccessInterface.GetHeader();
            this.layerList = this.docAccessInterface.GetObjectList(EN_ListType.LAYER);
            this.ConvertEntityList();
        }

        /// <summary>
        /// Appends transformed clones of a block's entities to insArray. Each clone is moved so the
        /// block base point becomes the origin, scaled, rotated, then moved to the insertion point,
        /// in that order. A null insert or block adds nothing. On any exception the message is
        /// written to the console, and entries appended before the failure are kept.
        /// </summary>
        private void ExtractInsertEntities(ref ArrayList insArray, ref LORDERIAInsert entity)
        {
            try
            {
                if (entity != null)
                {
                    LORDERIABlock block = entity.BlockEty;
                    if (block != null)
                    {
                        foreach (LORDERIAEntity blockEntity in block.EntityList)
                        {
                            // Clones are transformed, so the block definition shared by other
                            // inserts is left unchanged.
                            LORDERIAEntity copy = (LORDERIAEntity) blockEntity.Clone();
                            if (copy.EntityType == EN_EntityType.INSERT)
                            {
                                // A nested insert is expanded first using its own transform.
                                // Everything it appended, from nestedStart to nestedEnd, is then transformed
                                // again by the outer insert, so deep nesting composes from the
                                // inside out.
                                LORDERIAInsert insert = (LORDERIAInsert) copy;
                                int nestedStart = insArray.Count;
                                this.ExtractInsertEntities(ref insArray, ref insert);
                                int nestedEnd = insArray.Count;
                                for (int i = nestedStart; i < nestedEnd; i++)
                                {
                                    LORDERIAEntity nestedEntity = (LORDERIAEntity) insArray[i];
                                    nestedEntity.SetNewPos(block.BasePoint, new LORDERIAPointEx());
                                    nestedEntity.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
                                    nestedEntity.SetNewAngle(entity.RotationAngle);
                                    nestedEntity.SetNewPos(new LORDERIAPointEx(), entity.InsertionPoint);
                                }
                            }
                            else
                            {
                                // The order matters: scaling and rotation act about the origin, so
                                // the base point must be shifted there first and the insertion
                                // offset applied last.
                                copy.SetNewPos(block.BasePoint, new LORDERIAPointEx());
                                copy.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
                                copy.SetNewAngle(entity.RotationAngle);
                                copy.SetNewPos(new LORDERIAPointEx(), entity.InsertionPoint);
                                insArray.Add(copy);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("LOGOWriter.ExtractInsertEntities() : " + exception.Message);
            }
        }

        /// <summary>
        /// Consumes a run of quadratic spline points starting at off-curve index k and ending at
        /// the next on-curve point. Between two consecutive off-curve points, the midpoint serves
        /// as an implied on-curve point. For example, for off A, off B and on C, the segments are
        /// (pen, A, mid(A,B)) and then (mid, B, C), and k ends three entries later.
        /// </summary>
        private void ExtractPolyDrawBezier(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, LORDERIAPolyLine poly)
        {
            LORDERIAPointEx[] ctrlPoints = new LORDERIAPointEx[3];
            LORDERIAPointEx[] bezierPoints = new LORDERIAPointEx[4];
            LORDERIAEntity entity = null;
            // The lookahead reads entry k+1, so each run must end with an on-curve point inside
            // the list.
            while (((LORDERIAPointEx) polyEty.PointList[k + 1]).PointType != EN_PointType.ONCURVE_QSPLINETO)
            {
                ctrlPoints[0] = (LORDERIAPointEx) CurrentPos.Clone();
                ctrlPoints[1] = (LORDERIAPointEx) polyEty.PointList[k];
                // The midpoint becomes this segment's end. ExtractPolyDrawDeg3Bezier moves
                // CurrentPos there, so it starts the next segment.
                ctrlPoints[2] = new LORDERIAPointEx {
                    X = (((LORDERIAPointEx) polyEty.PointList[k]).X + ((LORDERIAPointEx) polyEty.PointList[k + 1]).X) / 2.0,
                    Y = (((LORDERIAPointEx) polyEty.PointList[k]).Y + ((LORDERIAPointEx) polyEty.PointList[k + 1]).Y) / 2.0
                };
                LORDERIAUtility.MakeBezierFromQBSpline(ctrlPoints, bezierPoints);
                entity = new LORDERIADeg3Bezier(bezierPoints);
                this.ExtractPolyDrawDeg3Bezier(entity, CurrentPos, poly);
                k++;
            }
            // The final segment ends on the explicit on-curve point. Both of its entries are
            // consumed, leaving k on the next path entry.
            ctrlPoints[0] = (LORDERIAPointEx) CurrentPos.Clone();
            ctrlPoints[1] = (LORDERIAPointEx) polyEty.PointList[k++];
            ctrlPoints[2] = (LORDERIAPointEx) polyEty.PointList[k++];
            LORDERIAUtility.MakeBezierFromQBSpline(ctrlPoints, bezierPoints);
            entity = new LORDERIADeg3Bezier(bezierPoints);
            this.ExtractPolyDrawDeg3Bezier(entity, CurrentPos, poly);
        }

        /// <summary>
        /// Appends the samples of one cubic segment to an existing polyline, then moves the shared
        /// pen position to the segment's end. Sampling starts at t = 0.15, because the segment's
        /// start is already the polyline's last vertex. A curved segment adds six samples plus the
        /// exact end point.
        /// </summary>
        protected void ExtractPolyDrawDeg3Bezier(LORDERIAEntity entity, LORDERIAPointEx currentPos, LORDERIAPolyLine poly)
        {
            LORDERIAVertex vertex;
            LORDERIAPointEx[] controlPoints = ((LORDERIADeg3Bezier) entity).ControlPoints;
            double t = 0.15;
            // Where each end control point coincides with its neighbour, only the end point is
            // added, drawing a straight chord.
            if (((controlPoints[0].X == controlPoints[1].X) && (controlPoints[0].Y == controlPoints[1].Y)) && ((controlPoints[2].X == controlPoints[3].X) && (controlPoints[2].Y == controlPoints[3].Y)))
            {
                vertex = new LORDERIAVertex {
                    Vertex = { 
                        X = controlPoints[3].X,
                        Y = controlPoints[3].Y
                    }
                };
                poly.AddVertex(ref vertex);
            }
            else
            {
                LORDERIAPointEx ex = new LORDERIAPointEx();
                for (double j = 0.0 + t; j <= 1.0; j += t)
                {
                    ex = LORDERIAUtility.BezierCurveFunc(controlPoints, j, 3);
                    vertex = new LORDERIAVertex {
                        Vertex = { 
                            X = ex.X,
                            Y = ex.Y
                        }
                    };
                    poly.AddVertex(ref vertex);
                }
                vertex = new LORDERIAVertex {
                    Vertex = { 
                        X = controlPoints[3].X,
                        Y = controlPoints[3].Y
                    }
                };
                poly.AddVertex(ref vertex);
            }
            // currentPos is the caller's object, changed in place. This is how the next segment
            // learns where this one ended.
            currentPos.X = controlPoints[3].X;
            currentPos.Y = controlPoints[3].Y;
        }

        /// <summary>
        /// Handles one LINETO entry: appends it as a vertex, moves the pen there, and advances k by
        /// one.
        /// </summary>
        private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, LORDERIAPolyLine poly)
        {
            LORDERIAVertex vertex;
            vertex = new LORDERIAVertex {
                Vertex = { 
                    X = polyEty[k].X,
                    Y = polyEty[k].Y
                }
            };
            poly.AddVertex(ref vertex);
            CurrentPos.X = polyEty[k].X;
            CurrentPos.Y = polyEty[k].Y;
            k++;
        }
    }
}
