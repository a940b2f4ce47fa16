namespace Ixtador.Framework.Shapes {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Ixtador.Framework.Geometry2d;
    using Ixtador.Framework.Serialize;
    using Ixtador.Framework.Util;

    #region IxtadorPolyline

    /// <summary>
    /// Describes a polyline in the IxtadorDraw ActiveX viewer.
    /// It has a private array of <seealso cref="IxtadorPoint"/>s which is the array of vertices that describes the path for the line
    /// </summary>
    [Serializable]
    public class IxtadorPolyline : IxtadorShape {
        #region Fields
        /// <summary>
        /// Holds the path vertices in drawing order. Entries may be null; Serialize writes a
        /// present flag for each one.
        /// </summary>
        private List<IxtadorPoint> vertices;

        /// <summary>
        /// Gets or sets whether or not this is a closed polyline, meaning that it is an enclosed area.
        /// </summary>
        /// <value>
        /// <b>True</b> if this is a closed polygon, <b>False</b> if it is an open shape.
        /// </value>
        private bool closed;

        public bool Closed {
            get { return closed; }
            set { closed = value; }
        }

        /// <summary>
        /// Gets or sets the list of vertices for this polyline.
        /// </summary>
        /// <value>
        /// A list of <seealso cref="IxtadorPoint"/>s
        /// </value>
        public List<IxtadorPoint> Vertices {
            get { return vertices; }
            set { vertices = value; }
        }
        #endregion

        /// <summary>
        /// When selecting this shape in the IxtadorDraw controls, the BasePoint will be the center of the bounding rectangle that encloses the shape.
        /// </summary>
        /// <value>
        /// <seealso cref="IxtadorPointReadOnly"/> the Center of <seealso cref="IxtadorShape"/>
        /// </value>
        public override IxtadorPointReadOnly BasePoint {
            // Builds the bounding rectangle on each read, so the base point follows the current
            // vertices. It is null when Boundary reports that no bounds could be found.
            get {
                var rect = new IxtadorRectangle();
                return Boundary(rect) ? new IxtadorPointReadOnly(rect.Center) : null;
            }
        }

        /// <summary>
        /// Gets the shape type of this shape.
        /// </summary>
        /// <value>
        /// <seealso cref="IxtadorShapeType"/> IxtadorShapeType.Polyline
        /// </value>
        public override IxtadorShapeType ShapeType {
            get { return IxtadorShapeType.Polyline; }
        }

        /// <summary>
        /// Copies all of the attributes from the sourceShape to this <seealso cref="IxtadorShape"/>.  This is used for cloning of shapes or for undo altering values.
        /// </summary>
        /// <param name="sourceShape">the shape to copy the values from</param>
        protected override void CopyShape(IxtadorShape sourceShape) {
            // The cast throws if the source is not a polyline. Callers must pass a shape of the
            // same type.
            var shape = (IxtadorPolyline)sourceShape;
            // Vertices are cloned so edits to this shape's points do not change the source.
            // Manipulator is assigned by reference, not cloned.
            this.Vertices = PointUtil.CreateClone(shape.Vertices);
            this.Closed = shape.Closed;
            this.Manipulator = shape.Manipulator;
        }

        /// <summary>
        /// Generates a string representation of this <seealso cref="IxtadorShape"/> including all the values of the class.
        /// </summary>
        /// <returns>A string representing the <seealso cref="IxtadorShape"/></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.String.ToString", Justification = "Save space for this method")]
        public override string ToString() {
            // This throws if Vertices is null, which Deserialize can produce.
            return "Vertices: " + Vertices.Count.ToString(System.Globalization.CultureInfo.CurrentCulture)
                + ", Closed: " + Closed.ToString(System.Globalization.CultureInfo.CurrentCulture) + string.Empty;
        }

        /// <summary>
        /// Serializes the values in this class into a <seealso cref="BinaryWriter"/>
        /// </summary>
        /// <param name="writer"><seealso cref="BinaryWriter"/></param>
        /// <param name="serializeVersion">the version that binary file will be serialized to.</param>
        public override void Serialize(BinaryWriter writer, float serializeVersion) {
            // The base fields are written first. Deserialize reads them back in this same order,
            // so both methods must change together.
            base.Serialize(writer, serializeVersion);
            if (vertices == null) {
                writer.Write(false);
            } else {
                // The stream holds a present flag, then the count, then each point's present flag
                // and data, then the closed flag. A null list writes only a false flag.
                writer.Write(true);
                writer.Write(vertices.Count);
                for (int i = 0; i < vertices.Count; i++) {
                    IxtadorPoint pt = vertices[i];
                    if (pt == null) {
                        writer.Write(false);
                    } else {
                        writer.Write(true);
                        pt.Serialize(writer);
                    }
                }
            }
            writer.Write(closed);
        }

        /// <summary>
        /// Deserializes the values in this class from a <seealso cref="BinaryReader"/>
        /// </summary>
        /// <param name="reader"><seealso cref="BinaryReader"/></param>
        /// <param name="deserializeVersion">the version that the binary file was serialized with</param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion) {
            base.Deserialize(reader, deserializeVersion);

            // Points are appended to the existing list, which must already be non-null. Null
            // entries were written as a false flag and are skipped here, so the loaded count can
            // be smaller than the stored count.
            if (reader.ReadBoolean()) {
                int nCount = reader.ReadInt32();
                for (int i = 0; i < nCount; i++) {
                    if (reader.ReadBoolean()) {
                        IxtadorPoint pt = new IxtadorPoint();
                        pt.Deserialize(reader);
                        vertices.Add(pt);
                    }
                }
            } else {
                // A false flag means no vertex list was stored, so the field is set back to null
                // rather than to an empty list.
                vertices = null;
            }

            // The closed flag comes last in the stream whether or not a vertex list was present.
            closed = reader.ReadBoolean();
        }
    }
    #endregion
}
