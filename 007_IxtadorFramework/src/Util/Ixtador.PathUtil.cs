using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Tracing;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.Util
{
    /// <summary>
    ///
    /// This utility class encapsulates PathUtil class used to get point on path, project a point onto a path, 
    /// location or orientation of a point on a path, etc.
    ///
    /// IXTADORFramework version: 3.0
    /// </summary>	
    public sealed class PathUtil
    {
        #region PathParameter Factory method

        /// <summary>
        /// Creates an EllipticalArc kind of PathParameter instance.
        /// </summary>
        /// <param name="arc">The Elliptic arc to create the path parameter from.</param>
        /// <param name="arcParameterAngle">The angular parameter of the arc.</param>
        /// <param name="pathParameterSubpathIndex">The index of the arc subpath on the path</param>
        /// <returns>The created PathParameter instance where the type of the parameter is EllipticalArc.</returns>
        public static PathParameter CreateEllipticalArcPathParameter(IxtadorEllipticalArc arc, 
            float arcParameterAngle, int pathParameterSubpathIndex)
        {
            // The arc's parameter is unwrapped against its start angle so it reads as a running
            // angle along the sweep. Example: start 5.5, parameter 0.3, positive sweep gives 0.3 +
            // 2π ≈ 6.58, so it lies after the start rather than before it.
            float parameterAngle = MathUtil.GetAngleInZeroTo2PI(arcParameterAngle);
            float startAngle = MathUtil.GetAngleInZeroTo2PI(arc.StartAngle);

            bool onArc = false;
            // With a positive sweep the parameter is pushed up to at least the start angle;
            // otherwise it is pushed down to at most the start angle. The loops end because each
            // step moves by one full turn toward the start angle.
            if (arc.SweepAngle > 0.0f)
            {
                while (parameterAngle < startAngle) 
                    parameterAngle += 6.2831855f;
                
                onArc = true;
            }
            else
            {
                while (parameterAngle > startAngle) 
                    parameterAngle -= 6.2831855f;
                
                // onArc is true only for a positive sweep and false for a zero or negative sweep,
                // whatever the resulting angle is.
                onArc = false;
            }

            PathParameter outParameter = 
                new PathParameter(SubpathType.EllipticalArc, pathParameterSubpathIndex, 0, 
				parameterAngle, onArc);

            return outParameter;
        }

        #endregion

        #region Member functions for getting a reversed subpath at a start point
                     
        /// <summary>
        /// Reverses the orientation of a subpath list.
        /// </summary>
        /// <param name="subpathList">A subpath list to reverse.</param>
        /// <param name="startPointOfCurrentSubpathList">The start point of the subpath list to reverse.</param>
        /// <param name="startPointOfReversedSubpathList">The start point of the reverse subpath list. It also represents 
        /// the end point of the subpath list to reverse.</param>
        /// <returns>The subpath list whose orientation is reversed.</returns>
        public static IList<Subpath> GetReversedSubpathList(IList<Subpath> subpathList,  
            IxtadorPoint startPointOfCurrentSubpathList, ref IxtadorPoint startPointOfReversedSubpathList)        
        {
            IList<Subpath> outList = new List<Subpath>();

            // The last subpath's end point is the first point of the reversed list. It is cloned
            // so it is not the path's own end point, and each subpath gets a clone of it, so the
            // per-subpath Copy calls below leave it as it is.
            startPointOfReversedSubpathList = subpathList[subpathList.Count - 1].SubpathEndPoint.Clone();
            IxtadorPoint startPointOfSubpath = null;
            // Subpaths are walked from last to first so the output order is reversed as well. Each
            // subpath's start point is the previous subpath's end point, or the given list start
            // point for the first subpath.
            for (int k = subpathList.Count - 1; k >= 0; k--)
            {
                startPointOfSubpath = (k == 0) ? startPointOfCurrentSubpathList : 
                    subpathList[k - 1].SubpathEndPoint;

                Subpath subpath = subpathList[k];
                // If GetReversedSubpath fails, reversedSubpath keeps the original subpath, so that
                // piece is added without being reversed.
                Subpath reversedSubpath = subpath;
                GetReversedSubpath(subpath, startPointOfSubpath, startPointOfReversedSubpathList.Clone(), 
                    ref reversedSubpath);
                outList.Add(reversedSubpath);
            }

            return outList;
        }

		/// <summary>
		/// Creates a subpath instance whose orientation is the reverse of the given subpath.
		/// </summary>
		/// <param name="subpath">The given subpath</param>
		/// <param name="startPointOfCurrentSubpath">The start point of the given subpath</param>
		/// <param name="startPointOfReversedSubpathList">The start point of the reverse subpath to be crated. It is 
		/// also the end point of the given subpath.</param>
		/// <param name="reversedSubpath">The out subpath whose orientation is the reverse of the given subpath.</param>
		/// <returns>True if there exists a corresponding subpath whose orientation is reverse to the given subpath.</returns>
		public static bool GetReversedSubpath(Subpath subpath, IxtadorPoint startPointOfCurrentSubpath, 
			IxtadorPoint startPointOfReversedSubpathList, ref Subpath reversedSubpath)
		{
			bool lRetVal = false;
			IxtadorShape shape = subpath.GetShape(startPointOfCurrentSubpath);
			if (shape.ShapeType == IxtadorShapeType.Line)
			{
				IxtadorLine line = (IxtadorLine)shape;
				List<IxtadorPoint> pointList = new List<IxtadorPoint>();
				// A line is reversed into a two-point polyline subpath, so a reversed line never
				// comes back as a line shape.
				pointList.Add(line.EndPoint); pointList.Add(line.StartPoint);
				PolylineSubpath plSubpath = new PolylineSubpath(pointList);
				reversedSubpath = plSubpath;
				// Copy writes into the caller's point object, so the caller sees the new start
				// point without the reference itself being replaced.
				startPointOfReversedSubpathList.Copy(line.EndPoint);
				lRetVal = true;
			}
			else if (shape.ShapeType == IxtadorShapeType.Polyline)
			{		
				IxtadorPolyline polyline = (IxtadorPolyline)shape;
				// Reverse works in place on the list returned by Vertices. If that list is the
				// polyline's own storage, the shape's vertex order changes too.
				List<IxtadorPoint> pointList = polyline.Vertices; pointList.Reverse();
				PolylineSubpath plSubpath = new PolylineSubpath(pointList);
				reversedSubpath = plSubpath;
				// An empty vertex list leaves the start point unchanged but still counts as a
				// success.
				if (pointList.Count > 0)
				{
					startPointOfReversedSubpathList.Copy(pointList[0]);
				}
				lRetVal = true;
			}
			else if (shape.ShapeType == IxtadorShapeType.EllipticalArc)
			{
				IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;
				// The reversed arc starts where the original arc ended and sweeps the same amount
				// in the opposite direction. Example: start 0, sweep π/2 becomes start π/2, sweep
				// -π/2.
				float startAngle = MathUtil.GetAngleInZeroTo2PI(arc.StartAngle + arc.SweepAngle);
				float sweepAngle = -arc.SweepAngle;
				EllipticalArcSubpath eSubpath = new EllipticalArcSubpath(startAngle, sweepAngle, 
					arc.CenterPoint, arc.AxisAngle, arc.MajorLength, arc.RatioMinorMajor);
				reversedSubpath = eSubpath;
				// The minor length is passed as ratio times major length, which is the same form
				// FindPointOnPath uses.
				IxtadorPoint pointInArc = EllipseUtil.FindPointOnEllipticalArc(startAngle, arc.AxisAngle, arc.MajorLength, 
					arc.RatioMinorMajor * arc.MajorLength, arc.CenterPoint);
				startPointOfReversedSubpathList.Copy(pointInArc);
				lRetVal = true;
			}
			else if (shape.ShapeType == IxtadorShapeType.BezierPath)
			{
				IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
				IList<IxtadorPoint> conPoints = bezierPath.ControlPoints;
				// Only four control points are used, taken from the reversed list. With three or
				// fewer points nothing is produced and the result is false. With more than four,
				// only the last four original points, reversed, are kept.
				if (conPoints.Count > 3)
				{
					List<IxtadorPoint> conPointsRs = new List<IxtadorPoint>();
					for (int k = conPoints.Count - 1; k >= 0; k--)
					{
						conPointsRs.Add(conPoints[k]);
					}
					BezierSubpath bezierSubpath = new BezierSubpath(conPointsRs[0], 
                        conPointsRs[1], conPointsRs[2], conPointsRs[3]);
					reversedSubpath = bezierSubpath;
					if (conPointsRs.Count > 0)
					{
						startPointOfReversedSubpathList.Copy(conPointsRs[0]);
					}
					lRetVal = true;
				}
			}

			return lRetVal;
		}

        /// <summary>
        /// Finds a subshape of a path corresponding to a given subpath index.
        /// </summary>
        /// <param name="path">The path having the subpath corresponds to the index</param>
        /// <param name="subpathIndex">The index of the subpath the subshape finds for.</param>
        /// <returns>The shape corresponding to the subpath with the given index</returns>
        public static IxtadorShape FindSubShapeOfPath(IxtadorPath path, int subpathIndex)
        {
            IxtadorShape outSubshape = null;

            // Index 0 starts at the path start point. Later indices start at the previous
            // subpath's end point, and its Z is forced to the path start's Z.
            if (subpathIndex == 0)
            {
                outSubshape = path.SubpathList[subpathIndex].GetShape(path.StartPointOfPath);
            }
            else if (subpathIndex < path.SubpathList.Count)
            {
                IxtadorPoint start = path.SubpathList[subpathIndex - 1].SubpathEndPoint.Clone();
                start.Z = path.StartPointOfPath.Z;
                outSubshape = path.SubpathList[subpathIndex].GetShape(start);
            }
            else if (subpathIndex == path.SubpathList.Count && path.Closed)
            {
                IxtadorPolyline line = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                IxtadorPoint end = path.SubpathList[path.SubpathList.Count - 1].SubpathEndPoint.Clone();
                end.Z = path.StartPointOfPath.Z;
                line.Vertices.Add(end);
                line.Vertices.Add(path.StartPointOfPath.Clone());
                outSubshape = line;
            }

            return outSubshape;
        }

        /// <summary> 
        /// Summary description for FindParameterOfPointOnPath.
        /// Description: Finds a parameter of the given point such that the point lies on the given path 
        /// specified by the parameter.
        /// For example, a point may be given, which is not on a path, 
        /// the function returns a parameter 
        /// such that when the path is evaluated at the parameter, the returned point will be the oortogonal 
        /// projection
        /// of the given point onto the path.
        /// IXTADORFramework version: 3.0
        /// </summary>
        /// <param name="pointToFindParameter">The point the parameter to be found for.</param>
        /// <param name="path">The path the parameter will based on.</param>
        /// <returns>PathParameter: The parameter corresponding to the point</returns>
        public static PathParameter FindParameterOfPointOnPath(IxtadorPoint pointToFindParameter, IxtadorPath path)
        {
            PathParameter lOutPathParameter = new PathParameter();

            IList<Subpath> subpathList = path.SubpathList; 

            float lmds = float.MaxValue;
            float lmd = 0.0f;
            int subpathIndex = -1;
            // For a closed path the loop bound includes the closing segment index; for an open
            // path it stops at the last subpath. An empty open path gives -1, so the loop never
            // runs.
            int lmstart = path.Closed ? subpathList.Count : subpathList.Count - 1;
            for (int k = 0; k <= lmstart; k++)
            {
                IxtadorShape lmshape = FindSubShapeOfPath(path, k);
                if (lmshape != null)
                {
                    lmd = lmshape.ShortestDistanceFromPoint(pointToFindParameter); 
                    // A strict less-than means that on equal distances the earliest piece wins.
                    if (lmd < lmds)
                    {
                        lmds = lmd;
                        subpathIndex = k;
                    }
                }
            }

            // If no piece was found, the default PathParameter is returned.
            if (subpathIndex >= 0)
            {
                IxtadorShape lshape = FindSubShapeOfPath(path, subpathIndex);
                if (lshape != null)
                {
                    if (lshape.ShapeType == IxtadorShapeType.Line)
                    {
                        IxtadorLine line = (IxtadorLine)lshape;
                        float lineAngle = line.StartPoint.DirectionAngleTo(line.EndPoint);
                        IxtadorPoint projectedPoint = PointUtil.ProjectedPointOnGivenLine(line.StartPoint, lineAngle,
                            pointToFindParameter);
                        float t = PointUtil.FindParametricTOfAPointOnLine(projectedPoint, line.StartPoint, line.EndPoint);
                        // A line is recorded as a Polyline parameter with segment 0. This matches
                        // FindPointOnPath, which reads lines back through the polyline code.
                        lOutPathParameter = new PathParameter(SubpathType.Polyline, subpathIndex, 0, t);
                    }
                    else if (lshape.ShapeType == IxtadorShapeType.Polyline)
                    {
                        PolylineParameter plParameter = PolylineUtil.FindPolylineParameterOfProjectedPointOnPolyline(
                            (IxtadorPolyline)lshape, pointToFindParameter);
                        lOutPathParameter = new PathParameter(SubpathType.Polyline, 
                            subpathIndex, plParameter.Segment, plParameter.T);
                    }
                    else if (lshape.ShapeType == IxtadorShapeType.EllipticalArc)
                    {
                        IxtadorEllipticalArc arc = (IxtadorEllipticalArc)lshape;
                        IxtadorPoint pointRotTraslated = pointToFindParameter.Clone();
                        // The point is translated and then rotated into the ellipse's own frame
                        // before its parametric angle is taken.
						pointRotTraslated.Move(-arc.CenterPoint.X, -arc.CenterPoint.Y);
                        pointRotTraslated.Rotate(-arc.AxisAngle); 
                        float parameterAngle = (float)EllipseUtil.ParametricAngleOfPointOnEllipticalArc(
							pointRotTraslated, arc.MajorLength, arc.MajorLength * arc.RatioMinorMajor);
                        // If the projected angle falls outside the arc's sweep, the default
                        // PathParameter is returned instead of snapping to an arc end.
                        if (MathUtil.AngleOnOrInsideRange(parameterAngle, arc.StartAngle, arc.SweepAngle))
                        {
                            lOutPathParameter = CreateEllipticalArcPathParameter(arc, parameterAngle, subpathIndex);
                        }
                    }
                    else if (lshape.ShapeType == IxtadorShapeType.BezierPath)
                    {
                        BezierParameter bezierParameter = BezierUtil.FindParameterOfPointOnBezierPath(
                            pointToFindParameter, (IxtadorBezierPath)lshape);
                            lOutPathParameter = new PathParameter(SubpathType.BezierPath, 
                            subpathIndex, bezierParameter.Segment, bezierParameter.U);
                    }
                }

                return lOutPathParameter;
            }

            return lOutPathParameter;
        }

        /// <summary>
        /// Finds the point on the path specified by the given parameter.
        /// </summary>
        /// <param name="path">The path to find a point.</param>
        /// <param name="parameterToFindPoint">The parameter corresponding to the point to be found.</param>
        public static IxtadorPoint FindPointOnPath(IxtadorPath path, PathParameter parameterToFindPoint)
        {
            IxtadorPoint lOutPoint = null;
            // The subpath type stored in the parameter decides how the shape is read, and the cast
            // below assumes it matches the shape at that index. A parameter for the closing
            // segment must use the Polyline type.
            IxtadorShape subpathShape = FindSubShapeOfPath(path, parameterToFindPoint.SubpathIndex);
            if (subpathShape != null)
            {
                if (parameterToFindPoint.SubpathType == SubpathType.Polyline)
                {
                    lOutPoint = PolylineUtil.PointOnPolyline((IxtadorPolyline)subpathShape, 
                        new PolylineParameter(parameterToFindPoint.Segment, parameterToFindPoint.Value));
                }
                else if (parameterToFindPoint.SubpathType == SubpathType.EllipticalArc)
                {
                    IxtadorEllipticalArc arc = (IxtadorEllipticalArc)subpathShape;
                    lOutPoint = EllipseUtil.FindPointOnEllipticalArc((float)parameterToFindPoint.Value,
                        arc.AxisAngle, arc.MajorLength, arc.MajorLength * arc.RatioMinorMajor, arc.CenterPoint);
                }
                else if (parameterToFindPoint.SubpathType == SubpathType.BezierPath)
                {
                    lOutPoint = BezierUtil.FindPointOnABezierPath(new BezierParameter(parameterToFindPoint.Segment,
                        parameterToFindPoint.Value), (IxtadorBezierPath)subpathShape);
                }
            }

            return lOutPoint;
        }

        /// <summary>
        /// Constructs a subpath with a subshape found on a path respectively.
        /// </summary>
        /// <param name="subpathShape">The subshape of a path from which a subpath instance is created.</param>
        /// <returns>The path created from the given subshape.</returns>
        public static Subpath CreateSubpath(IxtadorShape subpathShape)
        {
            Subpath subpath = null;

            // A line becomes a two-point polyline subpath, the same form GetReversedSubpath
            // produces. Shape types not listed return null.
            if (subpathShape.ShapeType == IxtadorShapeType.Line)
            {
                IxtadorLine line = (IxtadorLine)subpathShape;
                List<IxtadorPoint> pointList = new List<IxtadorPoint>(); pointList.Add(line.StartPoint);
                pointList.Add(line.EndPoint);
                subpath = new PolylineSubpath(pointList);
            }
            else if (subpathShape.ShapeType == IxtadorShapeType.Polyline)
            {
                IxtadorPolyline polyline = (IxtadorPolyline)subpathShape;
                subpath = new PolylineSubpath(polyline);
            }
            else if (subpathShape.ShapeType == IxtadorShapeType.EllipticalArc)
            {
                IxtadorEllipticalArc arc = (IxtadorEllipticalArc)subpathShape;
                subpath = new EllipticalArcSubpath(arc);
            }
            else if (subpathShape.ShapeType == IxtadorShapeType.BezierPath)
            {
                IxtadorBezierPath bp = (IxtadorBezierPath)subpathShape;
                subpath = new BezierSubpath(bp);
            }

            return subpath;
        }

        /// <summary>
        /// Finds the end point of a given subpath's index
        /// </summary>
        /// <param name="path"> A path</param>
        /// <param name="subpathIndex"> A subpath's index</param>
        /// <returns>The end point of the subpath</returns>
        public static IxtadorPoint FindEndPointOfSubpath(IxtadorPath path, int subpathIndex)
        {
            // An out-of-range index on a non-empty path falls back to a clone of the path start
            // point. Only an empty path throws.
            IxtadorPoint outEndPoint = path.StartPointOfPath.Clone();

            if (subpathIndex >= 0 && subpathIndex < path.SubpathList.Count)
            {
                Subpath subpath = path.SubpathList[subpathIndex];
                outEndPoint = subpath.SubpathEndPoint.Clone();
            }
            else if (path.SubpathList.Count == 0)
            {
                throw new InvalidOperationException("Path has no subpath.");
            }

            return outEndPoint;
        }

        /// <summary>
        /// Returns the start point of a subpath specified by the given index.
        /// </summary>
        /// <param name="subpathIndex">The index of the subpath the start point will be found for.</param>
        public static IxtadorPoint GetStartPointOfSubpath(IxtadorPath path, int subpathIndex)
        {
            IxtadorPoint startPoint = new IxtadorPoint();
            // There is no range check here. A negative index, or an index greater than the subpath
            // count, throws from the list indexer. An index equal to the count returns the last
            // end point.
            if (subpathIndex == 0)
            {
                startPoint.Copy(path.StartPointOfPath);
            }
            else
            {
                startPoint.Copy(path.SubpathList[subpathIndex - 1].SubpathEndPoint);
            }

            return startPoint;
        }

        #endregion
    }
}
