/*
 * Describes one cubic Bezier segment inside a path. It holds the two inner control points and the
 * end point, plus how the segment joins the next one. The start point belongs to the segment
 * before it and is passed in as needed. GetShape builds a standalone four-point Bezier path from a
 * given start, and SetShape reads points 1 to 3 back from such a path. Move, rotate and scale act
 * only on the three stored points, and Serialize and Deserialize write them with presence flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Design;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.Shapes
{
    /// <summary>
    /// 3차 베지어 곡선의 SubPath
    /// </summary>
    [Serializable]
    public class BezierSubpath : Subpath
    {
        /// <summary>
        /// p1 and p2 are the inner control points and p3 is the end point; the start is supplied by
        /// the caller.
        /// </summary>
        private IxtadorPoint p1;
        private IxtadorPoint p2;
        private IxtadorPoint p3;
        private BezierConnectionMode mEndConnectionMode;    // 다음 SubPath와의 연결 방식.

        #region Constructor
        public BezierSubpath()
        {
            this.SubpathType = SubpathType.BezierPath;
            this.p1 = new IxtadorPoint();
            this.p2 = new IxtadorPoint();
            this.p3 = new IxtadorPoint();
        }

        public BezierSubpath(IxtadorPoint controlPoint0, IxtadorPoint controlPoint1, IxtadorPoint controlPoint2, IxtadorPoint controlPoint3)
        {
            this.SubpathType = SubpathType.BezierPath;

            // Clones, so later edits to the caller's points do not move this segment.
            this.p1 = controlPoint1.Clone();
            this.p2 = controlPoint2.Clone();
            this.p3 = controlPoint3.Clone();
        }

        public BezierSubpath(IxtadorBezierPath bezierPath)
        {
            this.SubpathType = SubpathType.BezierPath;

            this.p1 = new IxtadorPoint();
            this.p2 = new IxtadorPoint();
            this.p3 = new IxtadorPoint();

            InitializeFromBezierPath(bezierPath);
        }
        #endregion

        #region Property
        public BezierConnectionMode EndConnectionMode
        {
            get { return mEndConnectionMode; }
            set { mEndConnectionMode = value; }
        }
        #endregion

        #region Methods
        private void InitializeFromBezierPath(IxtadorBezierPath bezierPath)
        {
            // Index 0 is the start point owned by the previous segment, so only indexes 1 to 3 are
            // read. A path with fewer than four points leaves the current points as they are.
            if (bezierPath.ControlPoints.Count >= 4)
            {
                this.p1 = (IxtadorPoint)bezierPath.ControlPoints[1].Clone();
                this.p2 = (IxtadorPoint)bezierPath.ControlPoints[2].Clone();
                this.p3 = (IxtadorPoint)bezierPath.ControlPoints[3].Clone();
            }

            if (bezierPath.ConnectionModes.Count > 1)
            {
                // Index 1 is the second connection mode, the same slot GetShape fills from
                // EndConnectionMode.
                this.EndConnectionMode = bezierPath.ConnectionModes[1];
            }
        }
        #endregion

        #region Overriding
        public override IxtadorPoint SubpathEndPoint
        {
            get { return p3; }
        }

        public override IxtadorShape GetShape(IxtadorPoint startPoint)
        {
            // Each call builds a new path from clones, so changing the result does not change this
            // segment.
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);

            IList<IxtadorPoint> newCtrlPoints = bezierPath.ControlPoints;
            IList<BezierConnectionMode> newConnectionModes = bezierPath.ConnectionModes;

            IxtadorPoint newStartPoint1 = startPoint.Clone();
            IxtadorPoint newStartPoint2 = p1.Clone();
            IxtadorPoint newEndPoint2 = p2.Clone();
            IxtadorPoint newEndPoint1 = p3.Clone();

            // All four points take the start point's Z, so the built path is flat at that height.
            newStartPoint1.Z = startPoint.Z;
            newStartPoint2.Z = startPoint.Z;
            newEndPoint2.Z = startPoint.Z;
            newEndPoint1.Z = startPoint.Z;
            
            newCtrlPoints.Add(newStartPoint1);
            newCtrlPoints.Add(newStartPoint2);
            newCtrlPoints.Add(newEndPoint2);
            newCtrlPoints.Add(newEndPoint1);

            // Both connection mode slots get the same end mode, so reading back index 1 in
            // InitializeFromBezierPath returns it unchanged.
            newConnectionModes.Add(this.EndConnectionMode);
            newConnectionModes.Add(this.EndConnectionMode);

            return bezierPath;
        }

        public override void SetShape(IxtadorShape shape)
        {
            if (shape.ShapeType == IxtadorShapeType.BezierPath)
            {
                // Any other shape type is ignored and the segment keeps its points.
                this.InitializeFromBezierPath((IxtadorBezierPath)shape);
            }
        }

        public override float GetTangentDirectionAtEndPoint(IxtadorPoint startPoint)
        {
            // The end tangent runs from the last control point to the end point, so startPoint
            // does not change the result.
            return p2.DirectionAngleTo(p3);
        }

        public override Subpath Clone()
        {
            // Deep copy: the new segment gets its own point objects, so transforming it does not
            // affect this one.
            BezierSubpath bs = new BezierSubpath();
            bs.SubpathType = this.SubpathType;
            bs.p1 = p1.Clone();
            bs.p2 = p2.Clone();
            bs.p3 = p3.Clone();
            bs.EndConnectionMode = this.EndConnectionMode;

            return bs;
        }

        public override void Move(float dx, float dy)
        {
            // Only the stored points move; the start point is moved by whoever owns the previous
            // segment.
            p1.Move(dx, dy);
            p2.Move(dx, dy);
            p3.Move(dx, dy);
        }

        public override void Rotate(float angle)
        {
            p1.Rotate(angle);
            p2.Rotate(angle);
            p3.Rotate(angle);
        }

        public override void Rotate(float angle, IxtadorPoint refPoint)
        {
            p1.Rotate(angle, refPoint);
            p2.Rotate(angle, refPoint);
            p3.Rotate(angle, refPoint);
        }

        public override void Scale(float scaleFactor)
        {
            p1.Scale(scaleFactor);
            p2.Scale(scaleFactor);
            p3.Scale(scaleFactor);
        }

        public override void Scale(float scaleX, float scaleY)
        {
            p1.Scale(scaleX, scaleY);
            p2.Scale(scaleX, scaleY);
            p3.Scale(scaleX, scaleY);
        }

        public override void Scale(float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            p1.Scale(scaleX, scaleY, refPoint);
            p2.Scale(scaleX, scaleY, refPoint);
            p3.Scale(scaleX, scaleY, refPoint);
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // Base fields come first; Deserialize reads them in the same order.
            base.Serialize(writer, serializeVersion);

            // Each point is written as a presence flag followed by its data when the flag is true.
            if (p1 == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                p1.Serialize(writer);
            }

            if (p2 == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                p2.Serialize(writer);
            }

            if (p3 == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                p3.Serialize(writer);
            }

            // The connection mode is part of the format only from version 21.01; older streams end
            // after the points.
            if (serializeVersion >= 21.01f)
            {
                writer.Write((int)EndConnectionMode);
            }
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);

            // Reads into the point objects created by the constructor. A false flag clears the
            // point instead.
            if (reader.ReadBoolean())
                p1.Deserialize(reader);
            else
                p1 = null;

            if (reader.ReadBoolean())
                p2.Deserialize(reader);
            else
                p2 = null;

            if (reader.ReadBoolean())
                p3.Deserialize(reader);
            else
                p3 = null;

            // For older versions EndConnectionMode keeps its current value.
            if (deserializeVersion >= 21.01f)
            {
                EndConnectionMode = (BezierConnectionMode)reader.ReadInt32();
            }
        }
        #endregion
    }
}
