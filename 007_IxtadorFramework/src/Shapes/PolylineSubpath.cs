using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;
using System.IO;

namespace Ixtador.Framework.Shapes
{
    /// <summary>
    /// Sequence of points to make a subpath
    /// </summary>
    [Serializable]
    public class PolylineSubpath : Subpath
    {
        /// <summary>
        /// This list holds only the vertices that come after the start point. The start point comes
        /// from the end of the previous shape and is passed to GetShape.
        /// </summary>
        private List<IxtadorPoint> pointList;

        #region Constructors
        /// <summary>
        /// A default constructor
        /// </summary>
        public PolylineSubpath()
        {
            SubpathType = SubpathType.Polyline;
            pointList = new List<IxtadorPoint>();
        }
        /// <summary>
        /// Creates an object based on a sequence of points
        /// </summary>
        /// <param name="vertices">A sequence of vertices representing a subpath</param>
        public PolylineSubpath(IEnumerable<IxtadorPoint> vertices)
        {
            SubpathType = SubpathType.Polyline;
            pointList = new List<IxtadorPoint>();
            IEnumerator<IxtadorPoint> et = vertices.GetEnumerator();
            // The first vertex is skipped on purpose: it is the start point, which this subpath
            // does not store. An empty sequence gives an empty list.
            et.MoveNext();
            while (et.MoveNext())
            {
                pointList.Add(et.Current.Clone());
            }
        }
        #endregion
        #region Construction Support Methods
        private void SetupPolyline(IxtadorPolyline polyline)
        {
            pointList = new List<IxtadorPoint>();
            // A polyline with one vertex or none leaves the list empty, because its only vertex
            // would be the start point.
            if(polyline.Vertices.Count > 1)
            {
                List<IxtadorPoint> vertexList = polyline.Vertices;
                for (int i = 1; i < vertexList.Count; i++)
                {
                    pointList.Add(vertexList[i].Clone());
                }
            }
        }
        private void SetupLine(IxtadorLine line)
        {
            pointList = new List<IxtadorPoint>();
            // Only the end point is stored; the line start is expected to come in as the start
            // point.
            pointList.Add(line.EndPoint.Clone());
        }



        #endregion
        #region Implementation of Subpath
        /// <summary>
        /// End point of the last vertex of this subpath
        /// </summary>
        public override IxtadorPoint SubpathEndPoint
        {
            get
            {
                // This returns the stored point itself, not a copy, so changes to it change this
                // subpath. It is null when there are no vertices.
                if (pointList.Count > 0)
                    return pointList[pointList.Count - 1];
                return null;
            }
        }
        /// <summary>
        /// Returns a shape based on this subpath and the given starting point
        /// </summary>
        /// <param name="startPoint">Line Starting point</param>
        /// <returns>Polyline based on this subpath</returns>
        public override IxtadorShape GetShape(IxtadorPoint startPoint)
        {
            IxtadorPolyline shape = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            List<IxtadorPoint> vertices = new List<IxtadorPoint>();
            // The start point is put back as the first vertex. Every following vertex takes the
            // start point's Z, so the polyline is flat at that height.
            vertices.Add(startPoint.Clone());
            for (int i = 0; i < pointList.Count; i++)
            {
                IxtadorPoint point = pointList[i].Clone();
                point.Z = startPoint.Z;
                vertices.Add(point);
            }
            shape.Vertices = vertices;
            // The result is always an open polyline.
            shape.Closed = false;
            return shape;
        }
        /// <summary>
        /// Transfers the content of a shape to this subpath
        /// </summary>
        /// <param name="shape">A given shape</param>
        public override void SetShape(IxtadorShape shape)
        {
            // Shapes other than polylines and lines are ignored, and the current points are kept.
            if (shape.ShapeType == IxtadorShapeType.Polyline)
            {
                SetupPolyline((IxtadorPolyline)shape);
            }
            else if (shape.ShapeType == IxtadorShapeType.Line)
            {
                SetupLine((IxtadorLine)shape);
            }
        }
        /// <summary>
        /// Tanget direction (in degrees) at the end point of the subpath
        /// </summary>
        /// <param name="startPoint">A given point (End point of the previous shape)</param>
        /// <returns>Direction in degrees</returns>
        public override float GetTangentDirectionAtEndPoint(IxtadorPoint startPoint)
        {
            float result = 0;

            List<IxtadorPoint> vertices = new List<IxtadorPoint>();
            vertices.Add(startPoint.Clone());
            for (int i = 0; i < pointList.Count; i++)
            {
                vertices.Add(pointList[i].Clone());
            }
            // With no stored points only the start point is in the list, and the direction is 0.
            // Otherwise it is the direction of the last segment, which can start at startPoint.
            if (vertices.Count > 1)
                result = vertices[vertices.Count - 2].DirectionAngleTo(vertices[vertices.Count - 1]);
            return result;
        }
        /// <summary>
        /// Produces a deep copy of this subpath object
        /// </summary>
        /// <returns>Copy of this subpath</returns>
        public override Subpath Clone()
        {
            PolylineSubpath polylineSubpath = new PolylineSubpath();
            polylineSubpath.SubpathType = SubpathType;
            // The point list is deep-copied, so moving the clone does not move this subpath.
            polylineSubpath.pointList = PointUtil.CreateClone(pointList);
            return polylineSubpath;
        }
        /// <summary>
        /// Translates the shape
        /// </summary>
        /// <param name="dx">A value indicating the shift amount in x direction</param>
        /// <param name="dy">A value indicating the shift amount in y direction</param>
        public override void Move(float dx, float dy)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                pointList[i].Move(dx, dy);
            }
        }
        /// <summary>
        /// Rotates the shape around the origin by the given angle
        /// </summary>
        /// <param name="angle">Rotation angle (in degree)</param>
        public override void Rotate(float angle)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                pointList[i].Rotate(angle);
            }
        }
        /// <summary>
        /// Rotates the shape around a user defined reference point by the given angle
        /// </summary>
        /// <param name="angle">Rotation angle</param>
        /// <param name="refPoint">Reference point</param>
        public override void Rotate(float angle, IxtadorPoint refPoint)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                pointList[i].Rotate(angle, refPoint);
            }
        }
        /// <summary>
        /// Scales the shape
        /// </summary>
        /// <param name="scaleFactor">Scale factor in both x and y direction</param>
        public override void Scale(float scaleFactor)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                pointList[i].Scale(scaleFactor);
            }
        }
        /// <summary>
        /// Scales the shape
        /// </summary>
        /// <param name="scaleX">Scale factor in x-direction</param>
        /// <param name="scaleY">Scale factor in y-direction</param>
        public override void Scale(float scaleX, float scaleY)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                pointList[i].Scale(scaleX, scaleY);
            }
        }
        /// <summary>
        /// Scales the shape with respect to a user defined reference point
        /// </summary>
        /// <param name="scaleX">Scale factor in x-direction</param>
        /// <param name="scaleY">Scale factor in y-direction</param>
        /// <param name="refPoint">Reference point</param>
        public override void Scale(float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                pointList[i].Scale(scaleX, scaleY, refPoint);
            }
        }
        /// <summary>
        /// Stores this subpath in the given binary file
        /// </summary>
        /// <param name="writer">Binary Writer</param>
        /// <param name="serializeVersion">Serialize version number</param>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            // The boolean flags let a null list and null entries survive being saved and loaded.
            // Deserialize has to read the fields in this same order.
            if (pointList == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(pointList.Count);
                for (int i = 0; i < pointList.Count; i++)
                {
                    IxtadorPoint point = pointList[i];
                    if (point == null)
                    {
                        writer.Write(false);
                    }
                    else
                    {
                        writer.Write(true);
                        point.Serialize(writer);
                    }
                }
            }
        }
        /// <summary>
        /// Retrieves the content of this subpath from the given binary file
        /// </summary>
        /// <param name="reader">Binary Reader</param>
        /// <param name="deserializeVersion">Deserialize version number</param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            // Points are appended to the existing list, so loading into a subpath that already has
            // points keeps them.
            if (reader.ReadBoolean() == true)
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    // Entries saved as null are dropped, so the loaded count can be smaller than
                    // the saved count.
                    if (reader.ReadBoolean() == true)
                    {
                        IxtadorPoint point = new IxtadorPoint();
                        point.Deserialize(reader);
                        pointList.Add(point);
                    }
                }
            }
            else
            {
                // After this the point list is null, and the methods that read pointList.Count
                // throw until it is assigned again.
                pointList = null;
            }
        }
        #endregion
    }
}
