/*
 * Represents one cubic Bezier segment of a path by its three trailing control points. The first
 * control point is the end of whatever comes before this segment, and the caller passes it in.
 * GetShape rebuilds a four-point Bezier shape from that start point plus the stored points.
 * SetShape and the LorderiaBezierPath constructor load the stored points back from such a shape.
 * Serialize and Deserialize write and read each point behind a boolean presence flag, after the
 * base class data.
 */
namespace Lorderia.Framework.Shapes
{
    using Lorderia.Framework.Factory;
    using System;
    using System.Collections.Generic;
    using System.IO;

    [Serializable]
    public class BezierSubpath : Subpath
    {
        private LorderiaPoint p1;
        private LorderiaPoint p2;
        private LorderiaPoint p3;

        public override LorderiaPoint SubpathEndPoint =>
            this.p3;

        public BezierSubpath()
        {
            this.SubpathType = SubpathType.BezierPath;
            this.p1 = new LorderiaPoint();
            this.p2 = new LorderiaPoint();
            this.p3 = new LorderiaPoint();
        }

        /// <summary>
        /// controlPoint0 is not kept; GetShape takes the start point as its argument instead.
        /// </summary>
        public BezierSubpath(LorderiaPoint controlPoint0, LorderiaPoint controlPoint1, LorderiaPoint controlPoint2, LorderiaPoint controlPoint3)
        {
            this.SubpathType = SubpathType.BezierPath;
            this.p1 = controlPoint1.Clone();
            this.p2 = controlPoint2.Clone();
            this.p3 = controlPoint3.Clone();
        }

        public BezierSubpath(LorderiaBezierPath bezierPath)
        {
            this.SubpathType = SubpathType.BezierPath;
            this.p1 = new LorderiaPoint();
            this.p2 = new LorderiaPoint();
            this.p3 = new LorderiaPoint();
            this.LoadFromBezierPath(bezierPath);
        }

        /// <summary>
        /// Takes indices 1 to 3 of the control points and skips index 0, which is the start point.
        /// With fewer than four control points, the current points are left as they are.
        /// </summary>
        private void LoadFromBezierPath(LorderiaBezierPath t_BezierPath)
        {
            if (t_BezierPath.ControlPoints.Count >= 4)
            {
                this.p1 = t_BezierPath.ControlPoints[1].Clone();
                this.p2 = t_BezierPath.ControlPoints[2].Clone();
                this.p3 = t_BezierPath.ControlPoints[3].Clone();
            }
        }

        /// <summary>
        /// All four points get the Z of the start point, so the segment lies in the start point's
        /// plane even if the stored points carry other Z values. Only one connection mode, Cusp, is
        /// added.
        /// </summary>
        public override LorderiaShape GetShape(LorderiaPoint startPoint)
        {
            LorderiaBezierPath path = (LorderiaBezierPath) ShapeFactory.CreateShape(LorderiaShapeType.BezierPath);
            IList<LorderiaPoint> controlPoints = path.ControlPoints;
            IList<BezierConnectionMode> connectionModes = path.ConnectionModes;
            LorderiaPoint start = startPoint.Clone();
            LorderiaPoint control1 = this.p1.Clone();
            LorderiaPoint control2 = this.p2.Clone();
            LorderiaPoint end = this.p3.Clone();
            start.Z = startPoint.Z;
            control1.Z = startPoint.Z;
            control2.Z = startPoint.Z;
            end.Z = startPoint.Z;
            controlPoints.Add(start);
            controlPoints.Add(control1);
            controlPoints.Add(control2);
            controlPoints.Add(end);
            connectionModes.Add(BezierConnectionMode.Cusp);
            return path;
        }

        public override void SetShape(LorderiaShape shape)
        {
            if (shape.ShapeType == LorderiaShapeType.BezierPath)
            {
                this.LoadFromBezierPath((LorderiaBezierPath) shape);
            }
        }

        /// <summary>
        /// The end tangent of a cubic Bezier runs along its last control leg, so the angle from p2
        /// to p3 is returned and startPoint is not used.
        /// </summary>
        public override float GetTangentDirectionAtEndPoint(LorderiaPoint startPoint) => 
            this.p2.DirectionAngleTo(this.p3);

        public override Subpath Clone() => 
            new BezierSubpath { 
                SubpathType = this.SubpathType, 
                p1 = this.p1.Clone(), 
                p2 = this.p2.Clone(), 
                p3 = this.p3.Clone()
            };

        /// <summary>
        /// Layout after the base data: for each of p1, p2 and p3 in turn, a boolean, followed by
        /// the point's own data when that boolean is true.
        /// </summary>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            if (this.p1 == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                this.p1.Serialize(writer);
            }
            if (this.p2 == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                this.p2.Serialize(writer);
            }
            if (this.p3 == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                this.p3.Serialize(writer);
            }
        }

        /// <summary>
        /// Reads in the same order as Serialize and deserializes into the existing point objects; a
        /// false flag sets that point to null.
        /// </summary>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            if (reader.ReadBoolean())
            {
                this.p1.Deserialize(reader);
            }
            else
            {
                this.p1 = null;
            }
            if (reader.ReadBoolean())
            {
                this.p2.Deserialize(reader);
            }
            else
            {
                this.p2 = null;
            }
            if (reader.ReadBoolean())
            {
                this.p3.Deserialize(reader);
            }
            else
            {
                this.p3 = null;
            }
        }
    }
}
