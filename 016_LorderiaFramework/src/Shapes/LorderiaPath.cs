/*
 * Stores a path as a start point, a closed flag and an ordered list of subpaths, and copies and
 * writes it in a fixed binary order. Serialize writes the base shape data, the start point, the
 * closed flag and the subpath count, then for each subpath an int type tag followed by its own
 * data. Deserialize reads the same fields in the same order and uses each tag to choose which
 * subpath class to create before reading its data. The stream carries no field names, so both
 * methods must change together.
 */
namespace Lorderia.Framework.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// A path: a start point followed by a chain of subpaths (polyline runs, elliptical arcs,
    /// Bezier curves), each starting where the one before it ends.
    /// </summary>
    [Serializable]
    public class LorderiaPath : LorderiaShape
    {
        private LorderiaPoint startPointOfPath;
        private List<Subpath> subpathList;
        private bool closed;
        protected bool m_EqualFlag;

        public LorderiaPath()
        {
            startPointOfPath = new LorderiaPoint();
            subpathList = new List<Subpath>();
            entityType = LorderiaShapeType.Path;
            m_EqualFlag = true;
        }

        /// <summary>
        /// This constructor assigns none of this class's fields, so startPointOfPath and
        /// subpathList stay null until something sets them.
        /// </summary>
        protected LorderiaPath(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public LorderiaPoint StartPointOfPath
        {
            get { return startPointOfPath; }
            set { startPointOfPath = value; }
        }

        public List<Subpath> SubpathList
        {
            // Returns the live list, not a copy, so callers can add, remove or reorder subpaths
            // directly.
            get { return subpathList; }
        }

        public bool Closed
        {
            get { return closed; }
            set { closed = value; }
        }

        public void AddSubpaths(IEnumerable<Subpath> subpaths)
        {
            subpathList.AddRange(subpaths);
        }

        public void InsertSubpaths(int index, IEnumerable<Subpath> subpaths)
        {
            // InsertRange throws ArgumentOutOfRangeException when index is negative or above
            // Count, for example index 3 on a two-item list.
            subpathList.InsertRange(index, new List<Subpath>(subpaths));
        }

        public override LorderiaPointReadOnly BasePoint
        {
            // Builds a new read-only wrapper on every call, or returns null when no start point is
            // set.
            get { return startPointOfPath == null ? null : new LorderiaPointReadOnly(startPointOfPath); }
        }

        public override bool EqualFlag
        {
            get { return m_EqualFlag; }
            set { m_EqualFlag = value; }
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.Path; }
            set { entityType = value; }
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
            LorderiaPath source = (LorderiaPath)sourceShape;
            // Cloning the start point and each subpath keeps the copy from sharing geometry with
            // the source; m_EqualFlag is not copied.
            startPointOfPath = source.startPointOfPath.Clone();
            closed = source.closed;
            subpathList = new List<Subpath>();
            foreach (Subpath subpath in source.subpathList)
            {
                subpathList.Add(subpath.Clone());
            }
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            startPointOfPath.Serialize(writer);
            writer.Write(closed);
            writer.Write(subpathList.Count);
            foreach (Subpath subpath in subpathList)
            {
                // The tag goes before the subpath's own data so Deserialize knows which class to
                // create before reading it.
                writer.Write((int)subpath.SubpathType);
                subpath.Serialize(writer, serializeVersion);
            }
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            startPointOfPath = new LorderiaPoint();
            startPointOfPath.Deserialize(reader);
            closed = reader.ReadBoolean();
            int count = reader.ReadInt32();
            // The capacity comes straight from the stream; a negative count throws
            // ArgumentOutOfRangeException here.
            subpathList = new List<Subpath>(count);
            for (int i = 0; i < count; i++)
            {
                Subpath subpath;
                switch ((SubpathType)reader.ReadInt32())
                {
                    case SubpathType.EllipticalArc:
                        subpath = new EllipticalArcSubpath();
                        break;
                    case SubpathType.BezierPath:
                        subpath = new BezierSubpath();
                        break;
                    // Any tag other than EllipticalArc or BezierPath, unknown values included, is
                    // read as a polyline subpath.
                    default:
                        subpath = new PolylineSubpath();
                        break;
                }
                subpath.Deserialize(reader, deserializeVersion);
                subpathList.Add(subpath);
            }
        }
    }
}
