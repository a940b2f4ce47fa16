/*
 * Represents a straight segment by its start and end points. After the base shape data, each point
 * is written behind a presence flag and read back in the same order. The base point is the
 * midpoint of the two ends.
 */
namespace Ixtador.Framework.Shapes
{
    using Ixtador.Framework.Serialize;
    using Ixtador.Framework.Util;
    using System;
    using System.IO;

    [Serializable]
    public class IxtadorLine : IxtadorShape, IBinarySerializable
    {
        private IxtadorPoint endPt;
        private IxtadorPoint startPt;

        /// <summary>
        /// Copies coordinates into this line's existing point objects, so both points must already
        /// exist. A source that is not an IxtadorLine makes the cast throw.
        /// </summary>
        protected override void CopyShape(IxtadorShape sourceShape)
        {
            IxtadorLine line = (IxtadorLine) sourceShape;
            this.StartPoint.Copy(line.StartPoint);
            this.EndPoint.Copy(line.EndPoint);
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            if (this.startPt == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                this.startPt.Serialize(writer);
            }
            if (this.endPt == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                this.endPt.Serialize(writer);
            }
        }

        /// <summary>
        /// A set flag reads into the existing point object instead of creating one, so the point
        /// must exist beforehand. A cleared flag sets the point to null.
        /// </summary>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            if (reader.ReadBoolean())
            {
                this.startPt.Deserialize(reader);
            }
            else
            {
                this.startPt = null;
            }
            if (reader.ReadBoolean())
            {
                this.endPt.Deserialize(reader);
            }
            else
            {
                this.endPt = null;
            }
        }

        /// <summary>
        /// Calls ToString on both points, so it throws NullReferenceException when either point is
        /// null.
        /// </summary>
        public override string ToString()
        {
            return ("StartPoint = " + this.startPt.ToString() + ",EndPoint = " + this.endPt.ToString());
        }

        public IxtadorPoint StartPoint
        {
            get
            {
                return this.startPt;
            }
            set
            {
                this.startPt = value;
            }
        }

        public IxtadorPoint EndPoint
        {
            get
            {
                return this.endPt;
            }
            set
            {
                this.endPt = value;
            }
        }

        public override IxtadorShapeType ShapeType
        {
            get
            {
                return IxtadorShapeType.Line;
            }
        }

        /// <summary>
        /// Computes the midpoint with PointUtil on every access and wraps it in a new read-only
        /// point.
        /// </summary>
        public override IxtadorPointReadOnly BasePoint
        {
            get
            {
                return new IxtadorPointReadOnly(PointUtil.MidPoint(this.StartPoint, this.EndPoint));
            }
        }
    }
}
