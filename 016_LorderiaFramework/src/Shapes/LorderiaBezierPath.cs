/*
 * Stores a Bezier path as a list of control points and a parallel list of connection modes, and
 * writes both after the base shape's data. Serialize writes the base fields, then the point count
 * and each point, then the mode count and each mode as an Int32. Deserialize reads the same
 * sequence, so the two methods must be changed together. CopyShape gives the copy its own lists:
 * the points through Util.PointUtil.CreateClone, and the modes as a new List.
 */
namespace Lorderia.Framework.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// A chain of cubic Bezier segments: control points 0..3 make the first segment and each
    /// further three points one more, with one connection mode per joint.
    /// </summary>
    [Serializable]
    public class LorderiaBezierPath : LorderiaShape
    {
        private List<LorderiaPoint> m_ListPoint;
        private List<BezierConnectionMode> m_ListMode;
        protected bool m_EqualFlag;

        public LorderiaBezierPath()
        {
            m_ListPoint = new List<LorderiaPoint>();
            m_ListMode = new List<BezierConnectionMode>();
            entityType = LorderiaShapeType.BezierPath;
            m_EqualFlag = true;
        }

        /// <summary>
        /// This constructor leaves both lists null, so BasePoint and Serialize need Deserialize or
        /// CopyShape to run first.
        /// </summary>
        protected LorderiaBezierPath(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets or sets the control points of the path.
        /// </summary>
        public IList<LorderiaPoint> ControlPoints
        {
            get { return m_ListPoint; }
            // The setter copies the items into a new list, so later changes to the caller's
            // collection don't reach the path; a null value throws ArgumentNullException. The
            // getter returns the live list.
            set { m_ListPoint = new List<LorderiaPoint>(value); }
        }

        public IList<BezierConnectionMode> ConnectionModes
        {
            // This returns the live list, so callers add and remove modes in place.
            get { return m_ListMode; }
        }

        public override LorderiaPointReadOnly BasePoint
        {
            // This returns null for an empty path; otherwise it wraps the first control point.
            get { return m_ListPoint.Count == 0 ? null : new LorderiaPointReadOnly(m_ListPoint[0]); }
        }

        public override bool EqualFlag
        {
            get { return m_EqualFlag; }
            set { m_EqualFlag = value; }
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.BezierPath; }
            set { entityType = value; }
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
            LorderiaBezierPath source = (LorderiaBezierPath)sourceShape;
            m_ListPoint = Util.PointUtil.CreateClone(source.m_ListPoint);
            m_ListMode = new List<BezierConnectionMode>(source.m_ListMode);
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            // Each count comes before its items so Deserialize knows how many to read.
            writer.Write(m_ListPoint.Count);
            foreach (LorderiaPoint point in m_ListPoint)
            {
                point.Serialize(writer);
            }
            writer.Write(m_ListMode.Count);
            foreach (BezierConnectionMode mode in m_ListMode)
            {
                writer.Write((int)mode);
            }
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            int count = reader.ReadInt32();
            // The count is used as the initial capacity; a negative count read from a corrupt
            // stream throws ArgumentOutOfRangeException.
            m_ListPoint = new List<LorderiaPoint>(count);
            for (int i = 0; i < count; i++)
            {
                LorderiaPoint point = new LorderiaPoint();
                point.Deserialize(reader);
                m_ListPoint.Add(point);
            }
            count = reader.ReadInt32();
            m_ListMode = new List<BezierConnectionMode>(count);
            for (int i = 0; i < count; i++)
            {
                // The cast does not check the value, so an integer with no named member still
                // becomes a BezierConnectionMode.
                m_ListMode.Add((BezierConnectionMode)reader.ReadInt32());
            }
        }
    }
}
