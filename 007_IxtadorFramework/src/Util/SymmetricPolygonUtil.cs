/*
 * Rebuilds and measures regular polygons held as IxtadorPolyline vertex lists. The center is the
 * plain average of the vertices, and vertex 0 supplies the radius and the starting bearing. Each
 * rebuild reads these values first, then clears the list and adds new vertices on a circle around
 * that center. SetNumberOfSides keeps the winding it detects from vertex 0, vertex 1 and the last
 * vertex, while SetInnerRadius and SetOuterRadius always lay vertices at decreasing angles.
 */
using System;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Util
{
    public sealed class SymmetricPolygonUtil
    {
        /// <summary>
        /// Averages X and Y over all vertices and copies Z from vertex 0 alone. The result is the
        /// true center only when the vertices are spread evenly with none repeated, and a polygon
        /// with no vertices fails on the first index. For (0,0), (2,0), (2,2) and (0,2), both sums
        /// are 4 and the center is (1,1).
        /// </summary>
        public static IxtadorPoint GetCenterPoint(IxtadorPolyline symmetricPolygon)
        {
            IxtadorPoint center = new IxtadorPoint();
            float xSum = symmetricPolygon.Vertices[0].X;
            float ySum = symmetricPolygon.Vertices[0].Y;
            float z = symmetricPolygon.Vertices[0].Z;
            int i;
            for (i = 1; i < symmetricPolygon.Vertices.Count; i++)
            {
                xSum += symmetricPolygon.Vertices[i].X;
                ySum += symmetricPolygon.Vertices[i].Y;
            }
            double xAvg = xSum / symmetricPolygon.Vertices.Count;
            double yAvg = ySum / symmetricPolygon.Vertices.Count;
            center.X = (float)xAvg;
            center.Y = (float)yAvg;
            center.Z = z;
            return center;
        }

        /// <summary>
        /// Replaces the vertices with numberOfSides vertices on the circle through the old vertex
        /// 0, keeping the old center and winding. At least two vertices are needed because vertex 1
        /// is read. Every read comes before Clear, so such a failure leaves the polygon untouched.
        /// A numberOfSides of zero or less makes the loops run no times and leaves the polygon
        /// empty.
        /// </summary>
        public static void SetNumberOfSides(IxtadorPolyline symmetricPolygon, int numberOfSides)
        {
            float point0X = symmetricPolygon.Vertices[0].X;
            float point0Y = symmetricPolygon.Vertices[0].Y;

            IxtadorPoint center = GetCenterPoint(symmetricPolygon);
            float xOrigin = center.X;
            float yOrigin = center.Y;

            int lastPointIndex = symmetricPolygon.Vertices.Count - 1;
            float point0Angle = center.DirectionAngleTo(symmetricPolygon.Vertices[0]);
            float point1Angle = center.DirectionAngleTo(symmetricPolygon.Vertices[1]);
            float lastPointAngle = center.DirectionAngleTo(symmetricPolygon.Vertices[lastPointIndex]);

            bool ccw = IsVerticesAddingInCounterclockwise(point0Angle, point1Angle, lastPointAngle);

            symmetricPolygon.Vertices.Clear();

            double angle;
            IxtadorPoint point = new IxtadorPoint(0, 0);
            double delta = 2 * Math.PI / numberOfSides;
            double r = 0;
            double bearing = 0;
            r = Math.Sqrt((point0X - xOrigin) * (point0X - xOrigin) + (point0Y - yOrigin) * (point0Y - yOrigin));
            // Atan2 keeps the bearing in the quadrant of vertex 0, including when point0X equals
            // xOrigin.
            bearing = Math.Atan2(point0Y - yOrigin, point0X - xOrigin);
            if (ccw == true)
            {
                // For example, take center (0,0), old vertex 0 at (1,0), four sides and
                // counterclockwise order. The bearing is 0 and delta is a quarter turn, so the
                // vertices fall at a quarter, half, three quarters and a full turn: (0,1), (-1,0),
                // (0,-1), (1,0). The old vertex 0 position returns as the last vertex.
                for (int i = 0; i < numberOfSides; i++)
                {
                    angle = bearing + (i + 1) * delta;
                    point.X = (float)(xOrigin + r * Math.Cos(angle));
                    point.Y = (float)(yOrigin + r * Math.Sin(angle));

                    symmetricPolygon.Vertices.Add(new IxtadorPoint(point.X, point.Y));
                }
            }
            else
            {
                // Stepping the angle down mirrors the loop above, so the same example gives
                // (0,-1), (-1,0), (0,1), (1,0).
                for (int i = 0; i < numberOfSides; i++)
                {
                    angle = bearing - (i + 1) * delta;
                    point.X = (float)(xOrigin + r * Math.Cos(angle));
                    point.Y = (float)(yOrigin + r * Math.Sin(angle));

                    symmetricPolygon.Vertices.Add(new IxtadorPoint(point.X, point.Y));
                }
            }
        }

        /// <summary>
        /// Same rebuild as the two-argument overload. With outerPolygon set, the old circumradius
        /// becomes the new inradius and the start turns half a step, so the old vertex 0 direction
        /// meets the middle of an edge.
        /// </summary>
        public static void SetNumberOfSides(IxtadorPolyline symmetricPolygon, int numberOfSides, bool outerPolygon)
        {
            float point0X = symmetricPolygon.Vertices[0].X;
            float point0Y = symmetricPolygon.Vertices[0].Y;

            IxtadorPoint center = GetCenterPoint(symmetricPolygon);
            float xOrigin = center.X;
            float yOrigin = center.Y;

            int lastPointIndex = symmetricPolygon.Vertices.Count - 1;
            float point0Angle = center.DirectionAngleTo(symmetricPolygon.Vertices[0]);
            float point1Angle = center.DirectionAngleTo(symmetricPolygon.Vertices[1]);
            float lastPointAngle = center.DirectionAngleTo(symmetricPolygon.Vertices[lastPointIndex]);

            bool ccw = IsVerticesAddingInCounterclockwise(point0Angle, point1Angle, lastPointAngle);

            symmetricPolygon.Vertices.Clear();

            double angle;
            IxtadorPoint point = new IxtadorPoint(0, 0);
            double delta = 2 * Math.PI / numberOfSides;
            double r = 0;
            double bearing = 0;
            r = Math.Sqrt((point0X - xOrigin) * (point0X - xOrigin) + (point0Y - yOrigin) * (point0Y - yOrigin));
            bearing = Math.Atan2(point0Y - yOrigin, point0X - xOrigin);
            if (outerPolygon)
            {
                // Dividing by the cosine of half the step turns an inradius into a circumradius.
                // With four sides and r = 1, half the step is an eighth of a turn and r becomes
                // about 1.414.
                r = r / Math.Cos(delta / 2);
                bearing = bearing + (delta / 2);
            }
            if (ccw == true)
            {
                for (int i = 0; i < numberOfSides; i++)
                {
                    angle = bearing + (i + 1) * delta;
                    point.X = (float)(xOrigin + r * Math.Cos(angle));
                    point.Y = (float)(yOrigin + r * Math.Sin(angle));

                    symmetricPolygon.Vertices.Add(new IxtadorPoint(point.X, point.Y));
                }
            }
            else
            {
                for (int i = 0; i < numberOfSides; i++)
                {
                    angle = bearing - (i + 1) * delta;
                    point.X = (float)(xOrigin + r * Math.Cos(angle));
                    point.Y = (float)(yOrigin + r * Math.Sin(angle));

                    symmetricPolygon.Vertices.Add(new IxtadorPoint(point.X, point.Y));
                }
            }
        }

        /// <summary>
        /// Takes the counterclockwise sweep, as given by MathUtil, from the last vertex's angle to
        /// vertex 1's angle. It returns true when vertex 0 lies on or inside that sweep. For
        /// example, put the last vertex at three quarters of a turn, vertex 0 at zero and vertex 1
        /// at a quarter turn. The sweep then runs from three quarters round to a quarter and holds
        /// zero, so the result is true.
        /// </summary>
        public static bool IsVerticesAddingInCounterclockwise(float firstPointAngle, float secondPointAngle, float lastPointAngle)
        {
            bool result = false;

            float startAngle = lastPointAngle;
            float angleRange = MathUtil.AngleDifferenceCCW(lastPointAngle, secondPointAngle);

            if (MathUtil.AngleOnOrInsideRange(firstPointAngle, startAngle, angleRange) == true)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The distance from the vertex average to vertex 0; at least one vertex is needed.
        /// </summary>
        public static float GetOuterRadius( IxtadorPolyline symmetricPolygon )
        {
            float point0X = symmetricPolygon.Vertices[0].X;
            float point0Y = symmetricPolygon.Vertices[0].Y;

            IxtadorPoint center = GetCenterPoint( symmetricPolygon );
            float xOrigin = center.X;
            float yOrigin = center.Y;

            double r = Math.Sqrt( ( point0X - xOrigin ) * ( point0X - xOrigin ) + ( point0Y - yOrigin ) * ( point0Y - yOrigin ) );

            return ( float )r;
        }

        /// <summary>
        /// Treats the vertex count as the side count and multiplies the circumradius by the cosine
        /// of half the step angle. A hexagon with circumradius 2 has cosine of half a sixth-turn
        /// about 0.866, giving about 1.732.
        /// </summary>
        public static float GetInnerRadius( IxtadorPolyline symmetricPolygon )
        {
            int vertexCount = symmetricPolygon.Vertices.Count;
            float point0X = symmetricPolygon.Vertices[0].X;
            float point0Y = symmetricPolygon.Vertices[0].Y;

            IxtadorPoint center = GetCenterPoint( symmetricPolygon );
            float xOrigin = center.X;
            float yOrigin = center.Y;

            double deltaAngle = 2 * Math.PI / vertexCount;
            double r = Math.Sqrt( ( point0X - xOrigin ) * ( point0X - xOrigin ) + ( point0Y - yOrigin ) * ( point0Y - yOrigin ) );

            r = r * Math.Cos( deltaAngle / 2 );

            return ( float )r;
        }

        /// <summary>
        /// Rebuilds so the inradius equals radius, keeping vertex count, center and the bearing of
        /// vertex 0. All reads come before Clear.
        /// </summary>
        public static void SetInnerRadius( IxtadorPolyline symmetricPolygon, float radius )
        {
            int vertexCount = symmetricPolygon.Vertices.Count;
            float point0X = symmetricPolygon.Vertices[0].X;
            float point0Y = symmetricPolygon.Vertices[0].Y;

            IxtadorPoint center = GetCenterPoint( symmetricPolygon );
            float xOrigin = center.X;
            float yOrigin = center.Y;

            symmetricPolygon.Vertices.Clear();

            double angle;
            IxtadorPoint point = new IxtadorPoint( 0, 0 );
            double deltaAngle = 2 * Math.PI / vertexCount;
            double bearing = Math.Atan2( point0Y - yOrigin, point0X - xOrigin );

            // The requested inradius is converted to the circumradius the vertices need; a square
            // with inradius 1 gets vertices at about 1.414.
            radius = ( float )( radius / Math.Cos( deltaAngle / 2 ) );

            for( int i = 0 ; i < vertexCount ; i++ )
            {
                angle = bearing - ( i + 1 ) * deltaAngle;
                point.X = ( float )( xOrigin + radius * Math.Cos( angle ) );
                point.Y = ( float )( yOrigin + radius * Math.Sin( angle ) );

                symmetricPolygon.Vertices.Add( new IxtadorPoint( point.X, point.Y ) );
            }

        }

        /// <summary>
        /// Rebuilds with radius as the circumradius, keeping vertex count, center and bearing. As
        /// in SetInnerRadius, the last new vertex lies in the old vertex 0 direction.
        /// </summary>
        public static void SetOuterRadius( IxtadorPolyline symmetricPolygon, float radius )
        {
            int vertexCount = symmetricPolygon.Vertices.Count;
            float point0X = symmetricPolygon.Vertices[0].X;
            float point0Y = symmetricPolygon.Vertices[0].Y;

            IxtadorPoint center = GetCenterPoint( symmetricPolygon );
            float xOrigin = center.X;
            float yOrigin = center.Y;

            symmetricPolygon.Vertices.Clear();

            double angle;
            IxtadorPoint point = new IxtadorPoint( 0, 0 );
            double deltaAngle = 2 * Math.PI / vertexCount;
            double bearing = Math.Atan2( point0Y - yOrigin, point0X - xOrigin );

            for( int i = 0 ; i < vertexCount ; i++ )
            {
                angle = bearing - ( i + 1 ) * deltaAngle;
                point.X = ( float )( xOrigin + radius * Math.Cos( angle ) );
                point.Y = ( float )( yOrigin + radius * Math.Sin( angle ) );

                symmetricPolygon.Vertices.Add( new IxtadorPoint( point.X, point.Y ) );
            }
        }
    }
}
