/*
 * Models a path segment as the points that follow an implied start point, which is not stored but
 * passed in whenever a shape or end tangent is built. The abstract base holds the subpath type and
 * declares cloning, shape conversion and binary serialization hooks. The polyline subclass keeps
 * every vertex after the first: GetShape puts the start point back in front to produce an open
 * polyline, while SetShape and the polyline constructors drop it again. Serialize and Deserialize
 * must run in matching order, each writing or reading a presence flag before the list and before
 * every point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;


namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Represents a drawing primitive that can be added to a path.
    /// </summary>
    [System.Serializable]
    public abstract class Subpath
    {
        /// <summary>
        /// Set by each subclass constructor and copied by Clone; the base never assigns it.
        /// </summary>
        private SubpathType subPathType;

        #region Constructor
        //---------------------------------------------------
        //
        // Constructors
        //
        //---------------------------------------------------

        protected Subpath()
        {
        }

        #endregion Constructor

        #region Serialization

        //---------------------------------------------------
        //
        // Public Methods
        //
        //---------------------------------------------------


        #region Serialization

        public virtual void Deserialize(System.IO.BinaryReader reader, float  deserializeVersion)
        {
        }


        /// <summary>
        /// The base writes nothing; overrides call it first so any base data would come before
        /// their own, and Deserialize must follow the same order.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {
        }

        #endregion

        #endregion Serialization

        /// <summary>
        /// Subclasses store only the points after an implied start; GetShape and
        /// GetTangentDirectionAtEndPoint receive that start as startPoint, and the polyline
        /// subclass's SetShape drops it from the shape it is given.
        /// </summary>
        public abstract Subpath Clone();
        public abstract LorderiaShape GetShape(LorderiaPoint startPoint);
        public abstract float GetTangentDirectionAtEndPoint(LorderiaPoint startPoint);
        public abstract void SetShape(LorderiaShape shape);

        #region Properties
    
        /// <summary>
        /// Returns the type of subpath
        /// </summary>
        public SubpathType SubpathType
        {
            get { 
                return this.subPathType;
            }
            set { 
                this.subPathType = value; 
            }
        }

        /// <summary>
        /// Returns the last point on the subpath
        /// </summary>
        public abstract LorderiaPoint SubpathEndPoint { get; }
        #endregion Properties
    }



    /// <summary>
    /// Represents a set of straight lines
    /// </summary>
    [System.Serializable]
    public class PolylineSubpath : Subpath
    {
        /// <summary>
        /// Vertices after the implied start point, each held as a clone; the last entry is
        /// SubpathEndPoint. Deserialize can leave it null.
        /// </summary>
        List<LorderiaPoint> pointList;

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PolylineSubpath()
        {
            this.SubpathType = SubpathType.Polyline;
            pointList = new List<LorderiaPoint>();
        }

        public PolylineSubpath(LorderiaPolyline polyline)
        {
            this.SubpathType = SubpathType.Polyline;
            // Leaves pointList empty when the polyline has fewer than two vertices.
            CreatePointsFromLorderiaPolyline(polyline);
        }

        public PolylineSubpath(IEnumerable<LorderiaPoint> vertices)
        {
            this.SubpathType = SubpathType.Polyline;
            pointList = new List<LorderiaPoint>();
            IEnumerator<LorderiaPoint> etor = vertices.GetEnumerator();

            // Skips the first vertex, which is the implied start; with an empty sequence this call
            // and the loop test both return false and nothing is added.
            etor.MoveNext();

            while (etor.MoveNext())
            {
                // Clones so later edits to the caller's points do not reach this list.
                pointList.Add(etor.Current.Clone());
            }
        }

        #endregion Constructors

        #region Member Functions

        private void CreatePointsFromLorderiaPolyline(LorderiaPolyline t_lorderiaPolyline)
        {
            pointList = new List<LorderiaPoint>();

            // The vertex at index 0 is the start point and is not stored, so a single vertex
            // leaves the list empty.
            if (t_lorderiaPolyline.Vertices.Count > 1)
            {
                List<LorderiaPoint> vertices = t_lorderiaPolyline.Vertices;
                for (int i = 1; i < vertices.Count; i++)
                {
                    pointList.Add(vertices[i].Clone());
                }
            }
        }

        private void CreatePointsFromLorderiaLine(LorderiaLine t_line)
        {
            pointList = new List<LorderiaPoint>();
            // A line keeps only its end point; its start is the implied start point.
            pointList.Add(t_line.EndPoint.Clone());
        }
        #endregion


        #region Properties
        /// <summary>
        /// Returns the last point on the subpath
        /// </summary>
        public override LorderiaPoint SubpathEndPoint
        {
            get
            {
                // Returns the stored point itself, not a copy, and null when nothing is stored.
                if (pointList.Count > 0)
                {
                    return pointList[pointList.Count - 1];
                }

                return null;
            }
        }
        #endregion Properties

        /// <summary>
        /// Returns the shape corresponding to this subpath
        /// and using startPoint as the startPoint for the shape.
        /// </summary>
        public override LorderiaShape GetShape(LorderiaPoint startPoint)
        {
            LorderiaPolyline shape = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);

            List<LorderiaPoint> vertices = new List<LorderiaPoint>();
            // Example: start (0, 0, 5) with stored points (1, 0, 0) and (2, 1, 0) gives the open
            // polyline (0, 0, 5), (1, 0, 5), (2, 1, 5).
            vertices.Add(startPoint.Clone());
            for (int i = 0; i < this.pointList.Count; i++)
            {
                LorderiaPoint point = pointList[i].Clone();
                // Every copied vertex takes the start point's Z, so the whole polyline lies at the
                // start's height.
                point.Z = startPoint.Z;
                vertices.Add(point);
            }

            shape.Vertices = vertices;
            shape.Closed = false;

            return shape;
        }

        public override void SetShape(LorderiaShape shape)
        {
            // Any other shape type leaves pointList unchanged.
            if (shape.ShapeType == LorderiaShapeType.Polyline)
            {
                CreatePointsFromLorderiaPolyline((LorderiaPolyline)shape);
            }
            else if (shape.ShapeType == LorderiaShapeType.Line)
            {
                CreatePointsFromLorderiaLine((LorderiaLine)shape);
            }
        }

        /// <summary>
        /// Returns the tangent direction at the end point of the subpath
        /// </summary>
        public override float GetTangentDirectionAtEndPoint(LorderiaPoint startPoint)
        {
            float angle = 0;
            List<LorderiaPoint> vertices = new List<LorderiaPoint>();
            vertices.Add(startPoint.Clone());
            for (int i = 0; i < this.pointList.Count; i++)
            {
                vertices.Add(pointList[i].Clone());
            }
            if (vertices.Count > 1)
            {
                // Direction of the last segment, from the second-to-last vertex to the last, which
                // starts at startPoint when only one point is stored; with no stored points the
                // angle stays 0.
                angle = vertices[vertices.Count - 2].DirectionAngleTo(vertices[vertices.Count - 1]);
            }
            return angle;
        }

        public override Subpath Clone()
        {
            // The initializer runs after the default constructor, so the empty list that
            // constructor creates is replaced by the PointUtil result.
            return new PolylineSubpath
                       {
                           SubpathType=this.SubpathType,
                           pointList = Lorderia.Framework.Util.PointUtil.CreateClone(pointList)
                       };
        }

        public override void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);

            // Layout: a bool for list presence; if true, an Int32 count, then for each entry a
            // bool for presence followed by the point's own data.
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
                    LorderiaPoint point = pointList[i];
                    if (point == null)
                    {
                        // A null entry writes only false, and Deserialize skips it, so the
                        // reloaded list is shorter than the written count.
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

        public override void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            // Points are appended to the existing pointList, so this expects a non-null, empty
            // list such as the default constructor creates.
            if (reader.ReadBoolean())
            {
                int pointsCount = reader.ReadInt32();
                for (int i = 0; i < pointsCount; i++)
                {
                    if (reader.ReadBoolean())
                    {
                        LorderiaPoint p = new LorderiaPoint();
                        p.Deserialize(reader);
                        pointList.Add(p);
                    }
                }
            }
            else
                pointList = null;
        }

    }


}
