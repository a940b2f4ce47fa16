using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// This class is the base abstract class for all the customized shape operations.
    /// </summary>
    public abstract class ShapeOperations : ICustomShapeOperations
    {
        /// <summary>
        /// This method returns the reverse version of the customized shape.
        /// Basically, the implementation of this method in derived class invokes the CustomShape specific reverse operation.
        /// </summary>
        /// <param name="shape">The shape that we want to make the reverse version.</param>
        /// <returns>The ReverseCustomShapeDetails that has two fields : HandleByCustomShapeReverseProcess and ReversedShape.
        /// These fields are to be filled by the CustomShape specific reverse operation.</returns>
        public abstract ReverseCustomShapeDetails ReverseCustomShape(IxtadorShape shape);

        /// <summary>
        /// This method creates the reverse version of the passed in shape.
        /// The ReverseShape is called in the UI layer.
        /// In order to specialize for a customized shape, this method invokes the ReverseCustomShape method;
        /// otherwise, it will return a general-purpose reverse result.
        /// </summary>
        /// <param name="shape">The shape that we want to make the reverse version.</param>
        /// <returns>The reverse version of the passed in shape.</returns>
        public IxtadorShape ReverseShape(IxtadorShape shape)
        {
            // The custom handler is always asked first; the default reversal runs only when it
            // leaves HandleByCustomShapeReverseProcess false, so a handler that claims the shape
            // must also fill ReversedShape.
            IxtadorShape reversedShape = null;
            ReverseCustomShapeDetails details = ReverseCustomShape(shape);
            // details is dereferenced without a null check, so ReverseCustomShape must return an
            // object even for shapes it does not handle.
            if (details.HandleByCustomShapeReverseProcess)
                reversedShape = details.ReversedShape;
            else
                reversedShape = DefaultReverseShape(shape);
            return reversedShape;
        }

        /// <summary>
        /// This method returns the reverse version of the passed in shape.
        /// </summary>
        /// <param name="shape">The shape that we want to make the reverse version.</param>
        /// <returns>The reverse version of the passed in shape.</returns>
        private static IxtadorShape DefaultReverseShape(IxtadorShape shape)
        {
            IxtadorShape reversedShape = null;
            // Only Polyline, EllipticalArc, Line, Path and BezierPath are reversed here; any other
            // shape type returns null, and a Path can also return null.
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Polyline:
                    reversedShape = ReversePolyline((IxtadorPolyline)shape);
                    break;

                case IxtadorShapeType.EllipticalArc:
                    reversedShape = ReverseEllipticalArc((IxtadorEllipticalArc)shape);
                    break;

                case IxtadorShapeType.Line:
                    reversedShape = ReverseLine((IxtadorLine)shape);
                    break;

                case IxtadorShapeType.Path:
                    reversedShape = ReversePath((IxtadorPath)shape);
                    break;

                case IxtadorShapeType.BezierPath:
                    reversedShape = ReverseBezierPath((IxtadorBezierPath)shape);
                    break;
            }

            return reversedShape;
        }

        private static IxtadorShape ReverseEllipticalArc(IxtadorEllipticalArc shape)
        {
            float startAngle = shape.StartAngle;
            float sweepAngle = shape.SweepAngle;
            // The angles are read before cloning, but both come from the source, so the order of
            // these steps does not change the result.
            var newShape = (IxtadorEllipticalArc)shape.Clone(); // Do no modify the original shape
            // The arc is walked back from its far end. Example: start 30 and sweep 90 become start
            // 120 and sweep -90, which cover the same 30..120 span in the opposite direction.
            newShape.StartAngle = startAngle + sweepAngle;
            newShape.SweepAngle = -sweepAngle;

            return newShape;
        }

        private static IxtadorShape ReverseBezierPath(IxtadorBezierPath shape)
        {
            var newShape = (IxtadorBezierPath)shape.Clone(); // Do no modify the original shape

            // Reverse control point list
            List<IxtadorPoint> reversedControlPoints = PointUtil.CreateClone(shape.ControlPoints); // Create Clone to avoid reference
            reversedControlPoints.Reverse();
            // The clone's lists are cleared and refilled rather than replaced, so the list
            // instances the clone already owns are kept.
            newShape.ControlPoints.Clear();
            for (int i = 0; i < reversedControlPoints.Count; i++)
            {
                newShape.ControlPoints.Add(reversedControlPoints[i]);
            }

            // Reverse connection mode list
            List<BezierConnectionMode> reversedConnectionModes = new List<BezierConnectionMode>(shape.ConnectionModes);
            reversedConnectionModes.Reverse();
            newShape.ConnectionModes.Clear();
            for (int i = 0; i < reversedConnectionModes.Count; i++)
            {
                newShape.ConnectionModes.Add(reversedConnectionModes[i]);
            }

            return newShape;
        }

        private static IxtadorShape ReverseLine(IxtadorLine shape)
        {
            var newShape = (IxtadorLine)shape.Clone(); // Do no modify the original shape
            // The clone's own points are overwritten from the source, so swapping them needs no
            // temporary value.
            newShape.StartPoint.Copy(shape.EndPoint);
            newShape.EndPoint.Copy(shape.StartPoint);

            return newShape;
        }

        private static IxtadorShape ReversePolyline(IxtadorPolyline shape)
        {
            var newShape = (IxtadorPolyline)shape.Clone(); // Do no modify the original shape
            // The vertex list is reversed in place on the clone; the source polyline is expected
            // to keep its order.
            newShape.Vertices.Reverse();

            return newShape;
        }

        private static IxtadorShape ReversePath(IxtadorPath shape)
        {
            IxtadorPath reversedShape = null;
            IList<Subpath> sputhList = shape.SubpathList;
            List<Subpath> newSubpathList = new List<Subpath>();
            bool succeededToChangeGeometry = false;
            // Subpaths are visited last to first, so the new list is the path traced backwards,
            // with each segment also reversed.
            for (int i = sputhList.Count - 1; i >= 0; i--)
            {
                // Each subpath stores only its end point, so its start comes from the previous
                // subpath's end, or from the path start for index 0.
                var subShape = GetSubpathShape(shape, i);
                if (sputhList[i].SubpathType == SubpathType.Polyline)
                {
                    var polyline = (IxtadorPolyline)subShape;
                    var reversedPolyline = ReversePolyline(polyline);
                    if (reversedPolyline != null)
                    {
                        var polylineSubpath = new PolylineSubpath((IxtadorPolyline)reversedPolyline);
                        newSubpathList.Add(polylineSubpath);
                        succeededToChangeGeometry = true;
                    }
                }
                else if (sputhList[i].SubpathType == SubpathType.EllipticalArc)
                {
                    IxtadorEllipticalArc ellipseArc = (IxtadorEllipticalArc)subShape;
                    var reversedEllipticalArc = ReverseEllipticalArc(ellipseArc);
                    if (reversedEllipticalArc != null)
                    {
                        var ellipseArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)reversedEllipticalArc);
                        newSubpathList.Add(ellipseArcSubpath);
                        succeededToChangeGeometry = true;
                    }
                }
                else if (sputhList[i].SubpathType == SubpathType.BezierPath)
                {
                    IxtadorBezierPath bezier = (IxtadorBezierPath)subShape;
                    var reversedBezier = ReverseBezierPath(bezier);
                    if (reversedBezier != null)
                    {
                        var bezierSubpath = new BezierSubpath((IxtadorBezierPath)reversedBezier);
                        newSubpathList.Add(bezierSubpath);
                        succeededToChangeGeometry = true;
                    }
                }

                // The loop stops at the first subpath that cannot be reversed. A subpath of any
                // other type leaves the flag unchanged, so the flag only records whether some
                // earlier subpath succeeded.
                if (!succeededToChangeGeometry)
                    break;
            }

            // An empty subpath list never sets the flag, so the method returns null for it.
            if (succeededToChangeGeometry)
            {
                reversedShape = (IxtadorPath)shape.Clone();
                // The reversed path starts where the last original subpath ended.
                reversedShape.StartPointOfPath = sputhList[sputhList.Count - 1].SubpathEndPoint.Clone2D();
                reversedShape.SubpathList.Clear();
                reversedShape.AddSubpaths(newSubpathList);
            }

            return reversedShape;
        }

        private static IxtadorShape GetSubpathShape(IxtadorPath shape, int subpathIndex)
        {
            IxtadorShape returnShape = null;
            IxtadorPoint subpathStartPoint = GetSubpathStartPoint(shape, subpathIndex);
            returnShape = shape.SubpathList[subpathIndex].GetShape(subpathStartPoint);
            return returnShape;
        }

        private static IxtadorPoint GetSubpathStartPoint(IxtadorPath m_shape, int subpathIndex)
        {
            IxtadorPoint subpathStartPoint = new IxtadorPoint();
            // Index 0 has no previous subpath, so the start point of the whole path is used.
            if (subpathIndex == 0)
                subpathStartPoint.Copy(m_shape.StartPointOfPath);
            else
                subpathStartPoint.Copy(m_shape.SubpathList[subpathIndex - 1].SubpathEndPoint);
            return subpathStartPoint;
        }
    }
}
