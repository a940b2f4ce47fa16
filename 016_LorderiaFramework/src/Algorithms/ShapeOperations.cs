/*
 * Reverses the direction of shapes. ReverseShape first offers the shape to the subclass's
 * ReverseCustomShape and uses its result when the subclass claims it. Otherwise polylines,
 * elliptical arcs, lines, paths and Bezier paths are reversed by type, and any other type gives
 * null. Each standard reversal works on a clone, and paths are rebuilt subpath by subpath from
 * shapes rebuilt with their start points.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Algorithms
{
    public abstract class ShapeOperations : ICustomShapeOperations
    {
        #region Private Functions

        /// <summary>
        /// Returns null for a shape type with no case below.
        /// </summary>
        private static LorderiaShape ReverseStandardShape(LorderiaShape _lorderiaShape)
        {
            LorderiaShape reversedShape = null;
            
            switch (_lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    reversedShape = ReversePolyline((LorderiaPolyline)_lorderiaShape);
                    break;
                case LorderiaShapeType.EllipticalArc:
                    reversedShape = ReverseEllipticalArc((LorderiaEllipticalArc)_lorderiaShape);
                    break;
                case LorderiaShapeType.Line:
                    reversedShape = ReverseLine((LorderiaLine)_lorderiaShape);
                    break;
                case LorderiaShapeType.Path:
                    reversedShape = ReversePath((LorderiaPath)_lorderiaShape);
                    break;
                case LorderiaShapeType.BezierPath:
                    reversedShape = ReverseBezierPath((LorderiaBezierPath)_lorderiaShape);
                    break;
            }

            return reversedShape;
        }

        /// <summary>
        /// Starts the clone where the original arc ended and negates the sweep, so the same points
        /// are traced backwards. For example, start 0.5 and sweep 1.0 become start 1.5 and sweep
        /// -1.0.
        /// </summary>
        private static LorderiaShape ReverseEllipticalArc(LorderiaEllipticalArc _lorderiaEllipticalArc)
        {
            Single startAngle = _lorderiaEllipticalArc.StartAngle;
            Single sweepAngle = _lorderiaEllipticalArc.SweepAngle;

            LorderiaEllipticalArc reversedArc = (LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone();
            reversedArc.StartAngle = startAngle + sweepAngle;
            reversedArc.SweepAngle = -sweepAngle;
            return reversedArc;
        }

        /// <summary>
        /// Reverses both the control points and the connection modes, so each mode stays with the
        /// segment joint it described.
        /// </summary>
        private static LorderiaShape ReverseBezierPath(LorderiaBezierPath _lorderiaBezierpath)
        {
            LorderiaBezierPath reversedBezier = (LorderiaBezierPath)_lorderiaBezierpath.Clone();

            // A copied list is reversed, so the original control point list keeps its order.
            List<LorderiaPoint> controlPoints = PointUtil.CreateClone(_lorderiaBezierpath.ControlPoints);
            controlPoints.Reverse();

            reversedBezier.ControlPoints.Clear();
            for (Int32 i = 0; i < controlPoints.Count; i++)
            {
                reversedBezier.ControlPoints.Add(controlPoints[i]);
            }


            List<BezierConnectionMode> connectionModes = new List<BezierConnectionMode>(_lorderiaBezierpath.ConnectionModes);
            connectionModes.Reverse();

            reversedBezier.ConnectionModes.Clear();
            for (Int32 i = 0; i < connectionModes.Count; i++)
            {
                reversedBezier.ConnectionModes.Add(connectionModes[i]);
            }

            return reversedBezier;
        }

        private static LorderiaShape ReverseLine(LorderiaLine _lorderiaLine)
        {
            LorderiaLine reversedLine = (LorderiaLine)_lorderiaLine.Clone();

            // Both copies read from the original line, so the clone's start is not overwritten
            // before its end is set.
            reversedLine.StartPoint.Copy(_lorderiaLine.EndPoint);
            reversedLine.EndPoint.Copy(_lorderiaLine.StartPoint);
            return reversedLine;
        }

        private static LorderiaShape ReversePolyline(LorderiaPolyline _lorderiaPolyline)
        {
            LorderiaPolyline reversedPolyline = (LorderiaPolyline)_lorderiaPolyline.Clone();
            reversedPolyline.Vertices.Reverse();
            return reversedPolyline;
        }

        /// <summary>
        /// Builds a new path by walking the subpaths from last to first and reversing each one. If
        /// the last subpath is of none of the three handled types, the loop stops at once and the
        /// method returns null; later unhandled subpaths are left out of the result.
        /// </summary>
        private static LorderiaShape ReversePath(LorderiaPath _lorderiaPath)
        {
            LorderiaPath reversedPath = null;

            IList<Subpath> subpaths = _lorderiaPath.SubpathList;
            List<Subpath> reversedSubpaths = new List<Subpath>();
            Boolean reversed = false;


            for (Int32 i = subpaths.Count - 1; i >= 0; i--)
            {
                LorderiaShape subpathShape = GetSubpathShape(_lorderiaPath, i);

                if (subpaths[i].SubpathType == SubpathType.Polyline)
                {
                    LorderiaPolyline polyline = (LorderiaPolyline)subpathShape;
                    LorderiaShape reversedPolyline = ReversePolyline(polyline);

                    if (reversedPolyline != null)
                    {
                        PolylineSubpath polylineSubpath = new PolylineSubpath((LorderiaPolyline)reversedPolyline);
                        reversedSubpaths.Add(polylineSubpath);
                        reversed = true;
                    }
                }
                else if (subpaths[i].SubpathType == SubpathType.EllipticalArc)
                {
                    LorderiaEllipticalArc arc = (LorderiaEllipticalArc)subpathShape;
                    LorderiaShape reversedArc = ReverseEllipticalArc(arc);

                    if (reversedArc != null)
                    {
                        EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)reversedArc);
                        reversedSubpaths.Add(arcSubpath);
                        reversed = true;
                    }
                }
                else if (subpaths[i].SubpathType == SubpathType.BezierPath)
                {
                    LorderiaBezierPath bezier = (LorderiaBezierPath)subpathShape;

                    LorderiaShape reversedBezier = ReverseBezierPath(bezier);

                    if (reversedBezier != null)
                    {
                        BezierSubpath bezierSubpath = new BezierSubpath((LorderiaBezierPath)reversedBezier);
                        reversedSubpaths.Add(bezierSubpath);
                        reversed = true;
                    }
                }

                if (!reversed)
                {
                    break;
                }
            }

            if (reversed)
            {
                reversedPath = (LorderiaPath)_lorderiaPath.Clone();
                // The original path's last end point becomes the reversed path's start, since the
                // first reversed subpath begins there.
                reversedPath.StartPointOfPath = subpaths[subpaths.Count - 1].SubpathEndPoint.Clone2D();
                reversedPath.SubpathList.Clear();
                reversedPath.AddSubpaths(reversedSubpaths);
            }

            return reversedPath;
        }

        /// <summary>
        /// A subpath stores only its end, so its full shape is rebuilt from the start point found
        /// by GetSubpathStartPoint.
        /// </summary>
        private static LorderiaShape GetSubpathShape(LorderiaPath _lorderiaPath, Int32 _index)
        {
            LorderiaPoint startPoint = GetSubpathStartPoint(_lorderiaPath, _index);

            return _lorderiaPath.SubpathList[_index].GetShape(startPoint);
        }

        /// <summary>
        /// Subpath 0 starts at the path's StartPointOfPath, and every later subpath starts at the
        /// end of the one before it; a new point is returned each time.
        /// </summary>
        private static LorderiaPoint GetSubpathStartPoint(LorderiaPath _lorderiaPath, Int32 _index)
        {
            LorderiaPoint startPoint = new LorderiaPoint();

            if (_index == 0)
            {
                startPoint.Copy(_lorderiaPath.StartPointOfPath);
            }
            else
            {
                startPoint.Copy(_lorderiaPath.SubpathList[_index - 1].SubpathEndPoint);
            }

            return startPoint;
        }

        #endregion

        #region ICustomShapeOperations Members

        public abstract ReverseCustomShapeDetails ReverseCustomShape(LorderiaShape shape);
              

        #endregion

        #region Public Functions

        /// <summary>
        /// Custom handling comes first, and the standard reversal is used only when the subclass
        /// does not claim the shape; the result can be null for a type with no standard reversal.
        /// </summary>
        public LorderiaShape ReverseShape(LorderiaShape shape)
        {
            ReverseCustomShapeDetails custom = ReverseCustomShape(shape);
            LorderiaShape result;

            if (custom.HandleByCustomShapeReverseProcess)
            {
                result = custom.ReversedShape;
            }
            else
            {
                result = ReverseStandardShape(shape);
            }

            return result;
        }
        #endregion
    }
}
