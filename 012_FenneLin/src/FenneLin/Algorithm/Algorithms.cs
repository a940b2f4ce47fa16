/*
 * Projects 2D line segments onto a triangle mesh stored as flat arrays, where each run of three
 * consecutive entries is one triangle. GetProjectPointList first keeps only triangles near the
 * bounding box of the 2D points. It then takes the points two at a time as segments, samples each
 * segment at steps of about one unit with LineToPointList, and keeps the triangles whose vertices
 * straddle or touch the segment's line. For each sample, getZcoord returns the highest surface
 * height found, and float.MinValue marks a sample that has no height. The rest are shared helpers:
 * rotation about a point, tolerance comparisons, and a segment-intersection classifier that leaves
 * its point in the Int field for getPoint to read.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
namespace FenneLin.Algorithm
{
    public class Algorithms
    {
        /// <summary>
        /// Tolerance used by Equal, and through it by the POINTF == and &gt; operators that
        /// Intersection relies on.
        /// </summary>
        private const double minValue = 0.0001;
        /// <summary>
        /// Wider tolerance used by IsEqual and the IsBigger/IsSmaller family, which filter
        /// triangles and run the ray-cast test.
        /// </summary>
        private const double minValue1 = 0.0002;

        /// <summary>
        /// Holds the intersection or touching point of the last Intersection call that found one;
        /// getPoint reads it back, so call Intersection first.
        /// </summary>
        private POINTF Int;
        /// <summary>
        /// Scratch value that getPoint overwrites and returns.
        /// </summary>
        private PointF point;
        /// <summary>
        /// 根据2D线段获取对应的3D投影点
        /// </summary>
        /// <param name="allPoints3D"></param>
        /// <param name="pointList2D"></param>
        /// <returns></returns>
        public List<List<Vector>> GetProjectPointList(Vector[] allPoints3D, List<PointF> pointList2D)
        {
            // An empty list gives null rather than an empty result, so callers must check for
            // null.
            if (pointList2D.Count == 0)
            {
                return null;
            }
           // Narrows the mesh once for the whole polyline so that each segment's triangle search
           // scans fewer triangles.
           List<Vector> listAllPoints3D= siftPointList3D(allPoints3D, pointList2D);
           List<List<Vector>> listLine3D = new List<List<Vector>>();
           // Points are paired (0,1), (2,3) and so on into separate segments, not chained. With an
           // odd count the last point is dropped, and a single point yields an empty list.
           for (int i = 0; i < pointList2D.Count - 1; i+=2)
	        {
                List<Vector> tempList = new List<Vector>();
                    tempList = GetProjectPoint(listAllPoints3D.ToArray(), pointList2D[i], pointList2D[i + 1]);
                    listLine3D.Add(tempList);
	        }
               
          
           return listLine3D;
        }
        /// <summary>
        ///takes the 3d scene, given points, and a given line length
        /// </summary>
        /// <param name="allPoints3D"></param>
        /// <param name="listLinetPoint3D"></param>
        public void GetDistortionProjectPoint(Vector[] allPoints3D, ref List<Vector> listLinetPoint3D)
        {
            // Only the first and last entries set the line used to choose triangles, so the list
            // must be non-empty and should lie along one straight segment.
            PointF startPoint = new PointF(listLinetPoint3D[0].X, listLinetPoint3D[0].Y);
            PointF endPoint = new PointF(listLinetPoint3D[listLinetPoint3D.Count - 1].X, listLinetPoint3D[listLinetPoint3D.Count - 1].Y);
            //寻找线段附近的三角形
            Vector[] allPoint3D = triangleAtLine(startPoint, endPoint, allPoints3D);
          // Each entry is replaced in place by its surface point. X and Y come from the entry, and
          // Z is float.MinValue where no triangle covers it.
          for (int i = 0; i < listLinetPoint3D.Count; i++)
	      {
                 listLinetPoint3D[i] = getZcoord(allPoint3D, listLinetPoint3D[i]);
	      }
        }
        /// <summary>
        /// 筛选在2D点附近的3D图元
        /// </summary>
        /// <param name="allPoints3D"></param>
        /// <param name="pointList2D"></param>
        /// <returns></returns>
        public List<Vector> siftPointList3D(Vector[] allPoints3D, List<PointF> pointList2D)
        {
            List<Vector> pList3D = new List<Vector>();
            // A null or empty 2D list yields an empty list, so no triangles are selected.
            if (pointList2D == null || pointList2D.Count == 0)
            {
                return pList3D;
            }
            //获取最大值与最小值
            float max_x_2D = pointList2D[0].X;
            float min_x_2D = pointList2D[0].X;
            float max_y_2D = pointList2D[0].Y;
            float min_y_2D = pointList2D[0].Y;
            // Builds the axis-aligned bounding box of every 2D point. Triangles are kept by how
            // their XY extent relates to this box.
            foreach (PointF point in pointList2D)
            {
                max_x_2D = Math.Max(max_x_2D, point.X);
                min_x_2D = Math.Min(min_x_2D, point.X);

                max_y_2D = Math.Max(max_y_2D, point.Y);
                min_y_2D = Math.Min(min_y_2D, point.Y);
            }

            //获取附近3D点集
            for (int i = 0; i < allPoints3D.Length - 2; i += 3)
            {
                // First test: keep the triangle if any vertex lies in the box, with edges widened
                // by the 0.0002 tolerance. Entries past the last full group of three are never
                // read.
                if (IsBiggerAndEqual(allPoints3D[i].X, min_x_2D) && IsSmallerAndEqual(allPoints3D[i].X, max_x_2D) && IsBiggerAndEqual(allPoints3D[i].Y, min_y_2D) && IsSmallerAndEqual(allPoints3D[i].Y, max_y_2D)
                 || IsBiggerAndEqual(allPoints3D[i + 1].X, min_x_2D) && IsSmallerAndEqual(allPoints3D[i + 1].X, max_x_2D) && IsBiggerAndEqual(allPoints3D[i + 1].Y, min_y_2D) && IsSmallerAndEqual(allPoints3D[i + 1].Y, max_y_2D)
                || IsBiggerAndEqual(allPoints3D[i + 2].X, min_x_2D) && IsSmallerAndEqual(allPoints3D[i + 2].X, max_x_2D) && IsBiggerAndEqual(allPoints3D[i + 2].Y, min_y_2D) && IsSmallerAndEqual(allPoints3D[i + 2].Y, max_y_2D))
               {
                    pList3D.Add(allPoints3D[i]);
                    pList3D.Add(allPoints3D[i + 1]);
                    pList3D.Add(allPoints3D[i + 2]);
                }
                else

                //线与线相交
                {
                    // XY extent of the triangle, used when no vertex falls inside the 2D box.
                    float max_x_3D = max_x(allPoints3D[i].X, allPoints3D[i + 1].X, allPoints3D[i + 2].X);
                    float min_x_3D = min_x(allPoints3D[i].X, allPoints3D[i + 1].X, allPoints3D[i + 2].X);
                    float max_y_3D = max_y(allPoints3D[i].Y, allPoints3D[i + 1].Y, allPoints3D[i + 2].Y);
                    float min_y_3D = min_y(allPoints3D[i].Y, allPoints3D[i + 1].Y, allPoints3D[i + 2].Y);
                    // Keeps the triangle if a corner of the 2D box lies strictly inside its
                    // extent. Otherwise the following check keeps it if the two boxes overlap at
                    // all with strict, tolerance-aware comparisons. A box that exactly touches the
                    // triangle's extent fails both checks.
                    if ((IsBigger(min_x_2D, min_x_3D) && IsSmaller(min_x_2D, max_x_3D) && IsBigger(min_y_2D, min_y_3D) && IsSmaller(min_y_2D, max_y_3D)
                        || IsBigger(max_x_2D, min_x_3D) && IsSmaller(max_x_2D, max_x_3D) && IsBigger(min_y_2D, min_y_3D) && IsSmaller(min_y_2D, max_y_3D)
                        || IsBigger(max_x_2D, min_x_3D) && IsSmaller(max_x_2D, max_x_3D) && IsBigger(max_y_2D, min_y_3D) && IsSmaller(max_y_2D, max_y_3D)
                        || IsBigger(min_x_2D, min_x_3D) && IsSmaller(min_x_2D, max_x_3D) && IsBigger(max_y_2D, min_y_3D) && IsSmaller(max_y_2D, max_y_3D)))

                    {
                        pList3D.Add(allPoints3D[i]);
                        pList3D.Add(allPoints3D[i + 1]);
                        pList3D.Add(allPoints3D[i + 2]);
                    }
                    else if (IsSmaller(min_x_2D, max_x_3D) && IsBigger(max_x_2D, min_x_3D) && IsSmaller(min_y_2D, max_y_3D) && IsBigger(max_y_2D, min_y_3D))
                    {
                        //全部点取出来，即取三角形
                        pList3D.Add(allPoints3D[i]);
                        pList3D.Add(allPoints3D[i + 1]);
                        pList3D.Add(allPoints3D[i + 2]);
                    }
                }
            }
            return pList3D;
        }
        /// <summary>
        /// Same selection rules as the Vector version, applied to PointF3D triangles.
        /// </summary>
        public List<PointF3D> siftPointList3D(PointF3D[] allPoints3D, List<PointF> pointList2D)
        {
            List<PointF3D> pList3D = new List<PointF3D>();
            if (pointList2D == null || pointList2D.Count == 0)
            {
                return pList3D;
            }
            //获取最大值与最小值
            float max_x_2D = pointList2D[0].X;
            float min_x_2D = pointList2D[0].X;
            float max_y_2D = pointList2D[0].Y;
            float min_y_2D = pointList2D[0].Y;
            foreach (PointF point in pointList2D)
            {
                max_x_2D = Math.Max(max_x_2D, point.X);
                min_x_2D = Math.Min(min_x_2D, point.X);

                max_y_2D = Math.Max(max_y_2D, point.Y);
                min_y_2D = Math.Min(min_y_2D, point.Y);
            }

            //获取附近3D点集
            for (int i = 0; i < allPoints3D.Length - 2; i += 3)
            {
                if (IsBiggerAndEqual(allPoints3D[i].X, min_x_2D) && IsSmallerAndEqual(allPoints3D[i].X, max_x_2D) && IsBiggerAndEqual(allPoints3D[i].Y, min_y_2D) && IsSmallerAndEqual(allPoints3D[i].Y, max_y_2D)
                 || IsBiggerAndEqual(allPoints3D[i + 1].X, min_x_2D) && IsSmallerAndEqual(allPoints3D[i + 1].X, max_x_2D) && IsBiggerAndEqual(allPoints3D[i + 1].Y, min_y_2D) && IsSmallerAndEqual(allPoints3D[i + 1].Y, max_y_2D)
                || IsBiggerAndEqual(allPoints3D[i + 2].X, min_x_2D) && IsSmallerAndEqual(allPoints3D[i + 2].X, max_x_2D) && IsBiggerAndEqual(allPoints3D[i + 2].Y, min_y_2D) && IsSmallerAndEqual(allPoints3D[i + 2].Y, max_y_2D))
                {
                    pList3D.Add(allPoints3D[i]);
                    pList3D.Add(allPoints3D[i + 1]);
                    pList3D.Add(allPoints3D[i + 2]);
                }
                else

                    //线与线相交
                {
                    float max_x_3D = max_x(allPoints3D[i].X, allPoints3D[i + 1].X, allPoints3D[i + 2].X);
                    float min_x_3D = min_x(allPoints3D[i].X, allPoints3D[i + 1].X, allPoints3D[i + 2].X);
                    float max_y_3D = max_y(allPoints3D[i].Y, allPoints3D[i + 1].Y, allPoints3D[i + 2].Y);
                    float min_y_3D = min_y(allPoints3D[i].Y, allPoints3D[i + 1].Y, allPoints3D[i + 2].Y);
                    if ((IsBigger(min_x_2D, min_x_3D) && IsSmaller(min_x_2D, max_x_3D) && IsBigger(min_y_2D, min_y_3D) && IsSmaller(min_y_2D, max_y_3D)
                        || IsBigger(max_x_2D, min_x_3D) && IsSmaller(max_x_2D, max_x_3D) && IsBigger(min_y_2D, min_y_3D) && IsSmaller(min_y_2D, max_y_3D)
                        || IsBigger(max_x_2D, min_x_3D) && IsSmaller(max_x_2D, max_x_3D) && IsBigger(max_y_2D, min_y_3D) && IsSmaller(max_y_2D, max_y_3D)
                        || IsBigger(min_x_2D, min_x_3D) && IsSmaller(min_x_2D, max_x_3D) && IsBigger(max_y_2D, min_y_3D) && IsSmaller(max_y_2D, max_y_3D)))
                    {
                        pList3D.Add(allPoints3D[i]);
                        pList3D.Add(allPoints3D[i + 1]);
                        pList3D.Add(allPoints3D[i + 2]);
                    }
                    else if (IsSmaller(min_x_2D, max_x_3D) && IsBigger(max_x_2D, min_x_3D) && IsSmaller(min_y_2D, max_y_3D) && IsBigger(max_y_2D, min_y_3D))
                    {
                        //全部点取出来，即取三角形
                        pList3D.Add(allPoints3D[i]);
                        pList3D.Add(allPoints3D[i + 1]);
                        pList3D.Add(allPoints3D[i + 2]);
                    }
                }
            }
            return pList3D;
        }
        /// <summary>
        /// takes the 3d scene, given points, and a given line length
        /// </summary>
        /// <param name="allPoints3D"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        private List<Vector> GetProjectPoint(Vector[] allPoints3D, PointF startPoint, PointF endPoint)
        {
            // Samples from one unit apart are each turned into a surface point, so the result has
            // one entry per sample, in order from start to end.
            List<Vector> points_3d = new List<Vector>();
            //以offseValue为最小计量画线
            List<Vector> pList_2d = LineToPointList(startPoint, endPoint, 1.0f);
            //寻找线段附近的三角形
            Vector[] pointList_3d = triangleAtLine(startPoint, endPoint, allPoints3D);
            // Each sample is looked up against only the triangles near this segment's line.
            foreach (Vector vect in pList_2d)
            {
                points_3d.Add(getZcoord(pointList_3d, vect));
            }
            return points_3d;
        }
        private void GetNewPosition(Vector[] globalPoints, Vector point)
        { }
        /// <summary>
        /// takes a global set of vectors and a given point(debug suggests that the point hit will have already be compensated for rotation)
        /// </summary>
        /// <param name="globalPoints"></param>
        /// <param name="pointn"></param>
        /// <returns></returns>
        private Vector getZcoord(Vector[] globalPoints, Vector pointn)
        {
            // Counts triangles that have produced a height: zero means the next hit sets X, Y and
            // Z, and later hits only raise Z.
            int i = 0;
            // float.MinValue together with X = Y = 0 marks that no triangle matched yet; the check
            // after the loop relies on this marker.
            Vector point = new Vector(0.0f, 0.0f, float.MinValue);
            // Steps through triangles three entries at a time; the array length is expected to be
            // a multiple of three.
            for (int a = 0; a <= globalPoints.Length - 2; a += 3)
            {
                float x_max = max_x(globalPoints[a].X, globalPoints[a + 1].X, globalPoints[a + 2].X);
                float x_min = min_x(globalPoints[a].X, globalPoints[a + 1].X, globalPoints[a + 2].X);
                float y_max = max_y(globalPoints[a].Y, globalPoints[a + 1].Y, globalPoints[a + 2].Y);
                float y_min = min_y(globalPoints[a].Y, globalPoints[a + 1].Y, globalPoints[a + 2].Y);

                // A cheap bounding-box test with no tolerance skips triangles whose XY extent
                // cannot contain the point before the cross products are computed.
                if (pointn.X >= x_min && pointn.X <= x_max && pointn.Y >= y_min && pointn.Y <= y_max)
                {
                    // For each vertex V, these are the 2D cross products of (V−P) with (V−other
                    // vertex), once for each of the other two vertices. A zero means P lies on the
                    // line through that edge.
                    float yv1xv0 = (globalPoints[a].X - pointn.X) * (globalPoints[a].Y - globalPoints[a + 1].Y) - (globalPoints[a].X - globalPoints[a + 1].X) * (globalPoints[a].Y - pointn.Y);
                    float yv2xv0 = (globalPoints[a].X - pointn.X) * (globalPoints[a].Y - globalPoints[a + 2].Y) - (globalPoints[a].X - globalPoints[a + 2].X) * (globalPoints[a].Y - pointn.Y);

                    float yv0xv1 = (globalPoints[a + 1].X - pointn.X) * (globalPoints[a + 1].Y - globalPoints[a].Y) - (globalPoints[a + 1].X - globalPoints[a].X) * (globalPoints[a + 1].Y - pointn.Y);
                    float yv2xv1 = (globalPoints[a + 1].X - pointn.X) * (globalPoints[a + 1].Y - globalPoints[a + 2].Y) - (globalPoints[a + 1].X - globalPoints[a + 2].X) * (globalPoints[a + 1].Y - pointn.Y);

                    float yv0xv2 = (globalPoints[a + 2].X - pointn.X) * (globalPoints[a + 2].Y - globalPoints[a].Y) - (globalPoints[a + 2].X - globalPoints[a].X) * (globalPoints[a + 2].Y - pointn.Y);
                    float yv1xv2 = (globalPoints[a + 2].X - pointn.X) * (globalPoints[a + 2].Y - globalPoints[a + 1].Y) - (globalPoints[a + 2].X - globalPoints[a + 1].X) * (globalPoints[a + 2].Y - pointn.Y);

                    // Exactly zero means P is on an edge line, and the point is accepted here. The
                    // strict sign test further down rejects zeros, so a triangle never contributes
                    // twice for one point.
                    if (yv1xv0 == 0 || yv2xv0 == 0 || yv0xv1 == 0 || yv2xv1 == 0 || yv0xv2 == 0 || yv1xv2 == 0)
                    {
                        // First accepted triangle: copy the query's X and Y and take this
                        // triangle's height.
                        if (i == 0)
                        {
                            point.X = pointn.X;
                            point.Y = pointn.Y;
                            // Height rule: if the three vertex heights are equal, use that height.
                            // If not, use the first vertex's plane normal when it is non-zero;
                            // otherwise interpolate along X on an edge that leaves the first
                            // vertex.
                            if (globalPoints[a].Z == globalPoints[a + 1].Z && globalPoints[a].Z == globalPoints[a + 2].Z && globalPoints[a + 1].Z == globalPoints[a + 2].Z)
                            { point.Z = globalPoints[a].Z; }
                            else
                            {
                                if (globalPoints[a].Normal.X != 0 || globalPoints[a].Normal.Y != 0 || globalPoints[a].Normal.Z != 0)
                                { point.Z = z_info_face(globalPoints[a], pointn); }
                                else
                                {
                                    // When the first two vertices share a height, the edge to the
                                    // third vertex is used for interpolation, so the interpolation
                                    // edge has a slope in Z.
                                    if (globalPoints[a].Z == globalPoints[a + 1].Z)
                                    {
                                        point.Z = z_info_line(globalPoints[a], globalPoints[a + 2], pointn);
                                    }
                                    else
                                    {
                                        point.Z = z_info_line(globalPoints[a], globalPoints[a + 1], pointn);
                                    }
                                }
                            }
                            i++;
                        }
                        else
                        {
                            // Same height rule as the first hit, but the larger of the new and
                            // stored heights is kept, so overlapping triangles resolve to the
                            // topmost surface.
                            if (globalPoints[a].Z == globalPoints[a + 1].Z && globalPoints[a].Z == globalPoints[a + 2].Z && globalPoints[a + 1].Z == globalPoints[a + 2].Z)
                            { point.Z = Math.Max(globalPoints[a].Z, point.Z); }
                            else
                            {
                                if (globalPoints[a].Normal.X != 0 || globalPoints[a].Normal.Y != 0 || globalPoints[a].Normal.Z != 0)
                                { point.Z = Math.Max(z_info_face(globalPoints[a], pointn), point.Z); }
                                else
                                {
                                    if (globalPoints[a].Z == globalPoints[a + 1].Z)
                                    {
                                        point.Z = Math.Max(z_info_line(globalPoints[a], globalPoints[a + 2], pointn), point.Z);
                                    }
                                    else
                                    {
                                        point.Z = Math.Max(z_info_line(globalPoints[a], globalPoints[a + 1], pointn), point.Z);
                                    }
                                }
                            }
                        }
                    }
                    // At each vertex, opposite signs mean P lies inside that vertex's angle. When
                    // this holds at all three vertices, P is strictly inside the triangle.
                    if ((yv1xv0 > 0 && yv2xv0 < 0 || yv1xv0 < 0 && yv2xv0 > 0) && (yv0xv1 > 0 && yv2xv1 < 0 || yv0xv1 < 0 && yv2xv1 > 0) && (yv0xv2 > 0 && yv1xv2 < 0 || yv0xv2 < 0 && yv1xv2 > 0)) //Prüfung, ob der Punkt innerhalb des Dreiecks liegt
                    {
                        if (i == 0)
                        {
                            point.X = pointn.X;
                            point.Y = pointn.Y;
                            if (globalPoints[a].Z == globalPoints[a + 1].Z && globalPoints[a].Z == globalPoints[a + 2].Z && globalPoints[a + 1].Z == globalPoints[a + 2].Z)
                            { point.Z = globalPoints[a].Z; }
                            else
                            {
                                if (globalPoints[a].Normal.X != 0 || globalPoints[a].Normal.Y != 0 || globalPoints[a].Normal.Z != 0)
                                { point.Z = z_info_face(globalPoints[a], pointn); }
                                else
                                {
                                    if (globalPoints[a].Z == globalPoints[a + 1].Z)
                                    {
                                        point.Z = z_info_line(globalPoints[a], globalPoints[a + 2], pointn);
                                    }
                                    else
                                    {
                                        point.Z = z_info_line(globalPoints[a], globalPoints[a + 1], pointn);
                                    }
                                }
                            }
                            i++;
                        }
                        else
                        {
                            if (globalPoints[a].Z == globalPoints[a + 1].Z && globalPoints[a].Z == globalPoints[a + 2].Z && globalPoints[a + 1].Z == globalPoints[a + 2].Z)
                            { point.Z = Math.Max(globalPoints[a].Z, point.Z); }
                            else
                            {
                                if (globalPoints[a].Normal.X != 0 || globalPoints[a].Normal.Y != 0 || globalPoints[a].Normal.Z != 0)
                                { point.Z = Math.Max(z_info_face(globalPoints[a], pointn), point.Z); }
                                else
                                {
                                    if (globalPoints[a].Z == globalPoints[a + 1].Z)
                                    {
                                        point.Z = Math.Max(z_info_line(globalPoints[a], globalPoints[a + 2], pointn), point.Z);
                                    }
                                    else
                                    {
                                        point.Z = Math.Max(z_info_line(globalPoints[a], globalPoints[a + 1], pointn), point.Z);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // No triangle matched, so the query's X and Y are returned with Z left at
            // float.MinValue.
            if (point.X == 0 & point.Y == 0 && point.Z == float.MinValue)
            {
                point.X = pointn.X;
                point.Y = pointn.Y;
                point.Z = float.MinValue;
            }
            // Heights above 1000 are treated as no surface and reset to float.MinValue, the same
            // marker as a miss.
            if (point.Z > 1000)
            {
                point.Z = float.MinValue;
            }
            return point;
        }

        /// <summary>
        /// Alternative height lookup: each triangle whose padded bounding box contains the point is
        /// checked by ray casting and gives a plane height through its three vertices. Z is the
        /// largest such height, or float.MinValue if none, and X and Y always come from the query.
        /// </summary>
        private Vector getZcoord2(Vector[] globalPoints, Vector pointn)
        {
            Vector point = new Vector(0.0f, 0.0f, float.MinValue);
            List<float> zValueList = new List<float>();
            for (int a = 0; a <= globalPoints.Length - 2; a += 3)
            {
                float x_max = max_x(globalPoints[a].X, globalPoints[a + 1].X, globalPoints[a + 2].X);
                float x_min = min_x(globalPoints[a].X, globalPoints[a + 1].X, globalPoints[a + 2].X);
                float y_max = max_y(globalPoints[a].Y, globalPoints[a + 1].Y, globalPoints[a + 2].Y);
                float y_min = min_y(globalPoints[a].Y, globalPoints[a + 1].Y, globalPoints[a + 2].Y);

                // The bounding-box test here uses the 0.0002 tolerance, unlike getZcoord.
                if (IsBiggerAndEqual(pointn.X, x_min) && IsSmallerAndEqual(pointn.X, x_max) && IsBiggerAndEqual(pointn.Y, y_min) && IsSmallerAndEqual(pointn.Y, y_max))
                {
                    //创建线
                    List<Vector> listLine3D = new List<Vector>();
                    // Edges are stored as endpoint pairs (v0,v1), (v1,v2), (v2,v0), which is the
                    // pair layout IsInPointListArea expects.
                    listLine3D.Add(globalPoints[a]);
                    listLine3D.Add(globalPoints[a + 1]);

                    listLine3D.Add(globalPoints[a + 1]);
                    listLine3D.Add(globalPoints[a + 2]);

                    listLine3D.Add(globalPoints[a + 2]);
                    listLine3D.Add(globalPoints[a]);
                    // Entries 0, 1 and 3 are v0, v1 and v2, which define the triangle's plane.
                    if (IsInPointListArea(listLine3D, pointn))
                    {
                        float z = z_info_face(listLine3D[0], listLine3D[1], listLine3D[3], pointn);
                        zValueList.Add(z);
                    }

                }


            }
            // Max of the collected heights; for example, values [2, 7, 5] give Z = 7.
            if (zValueList.Count > 0)
            {
                float maxValue = zValueList[0];
                for (int i = 0; i < zValueList.Count; i++)
                {
                    if (zValueList[i] > maxValue)
                    {
                        maxValue = zValueList[i];

                    }
                }
                point.Z = maxValue;
            }
            // X and Y are set whether or not a height was found.
            point.X = pointn.X;
            point.Y = pointn.Y;
            return point;
        }
        //射线法 检测点在多边形的内外
        private bool IsInPointListArea(List<Vector> pointList, Vector checkPoint)
        {
            //交点个数
            int count = 0;
            // Ray-casting test: counts crossings of a ray from the point toward +X with the edges,
            // and an odd count means inside. The list must hold an even number of entries, each
            // consecutive pair being one edge.
            int i;
            //交点的x坐标
            double tX;
            Vector p1, p2;
            int nPoints = pointList.Count;
            p1 = pointList[0];
            // Steps two entries at a time because each pair is an independent edge, not a shared
            // polyline vertex.
            for (i = 0; i < nPoints; i += 2)
            {
                p1 = pointList[i];
                p2 = pointList[i + 1];
                // The Y range is open at the lower endpoint and closed at the upper one. A vertex
                // shared by two edges is therefore counted once rather than twice.
                if (IsBigger(checkPoint.Y, Math.Min(p1.Y, p2.Y)) && IsSmallerAndEqual(checkPoint.Y, Math.Max(p1.Y, p2.Y)))
                {
                    //cpt.y介于线段某个端点的y坐标的左右两侧
                    //下面说明线段与射线相交而非重合
                    if (IsSmallerAndEqual(checkPoint.X, Math.Max(p1.X, p2.X)))
                    {
                        // Horizontal edges are skipped, so the division below never divides by
                        // zero.
                        if (!IsEqual(p1.Y, p2.Y))
                        {
                            //计算交点的x坐标
                            //因为平行于y轴的线不需考虑 所以不存在直线斜率为无穷大的情况
                            tX = (checkPoint.Y - p1.Y) * (p2.X - p1.X) / (p2.Y - p1.Y) + p1.X;
                            // Counts the edge when the crossing lies at or to the right of the
                            // point. For a vertical edge the crossing X equals the edge X, so that
                            // case is accepted directly.
                            if (IsEqual(p1.X, p2.X) || IsSmallerAndEqual(checkPoint.X, tX))
                            {
                                count++;
                            }
                        }
                    }
                }
            }
            //单边交点为偶数，点在多边形之外
            if (count % 2 == 0)
            { return false; }
            else
            { return true; }
        }




        /// <summary>
        /// 返回线段附近的三角形点集
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="allPoint3D"></param>
        /// <returns></returns>
        private Vector[] triangleAtLine(PointF startPoint, PointF endPoint, Vector[] allPoint3D)
        {
            // Keeps each triangle that touches or crosses the infinite line through start and end.
            // Distance along the line is not limited, so triangles beyond the segment's ends are
            // kept too.
            List<Vector> point3D = new List<Vector>();
            for (int i = 0; i < allPoint3D.Length - 2; i += 3)
            {
                //叉乘式子
              double yv1xv0 = (endPoint.X - startPoint.X) * (endPoint.Y - allPoint3D[i].Y) - (endPoint.X - allPoint3D[i].X) * (endPoint.Y - startPoint.Y);
              // Each value is the cross product of (end−start) and (end−vertex); its sign tells
              // which side of the line the vertex is on.
              double yv2xv0 = (endPoint.X - startPoint.X) * (endPoint.Y - allPoint3D[i+1].Y) - (endPoint.X - allPoint3D[i+1].X) * (endPoint.Y - startPoint.Y);
              double y0xv1 = (endPoint.X - startPoint.X) * (endPoint.Y - allPoint3D[i+2].Y) - (endPoint.X - allPoint3D[i+2].X) * (endPoint.Y - startPoint.Y);

              // Kept if any vertex is exactly on the line or the vertices are not all on one side.
              // If start equals end, every cross product is zero and every triangle is kept.
              if (yv1xv0 == 0 || yv2xv0 == 0 || y0xv1 == 0 || !(yv1xv0 > 0 && yv2xv0 > 0 && y0xv1 > 0 || yv1xv0 < 0 && yv2xv0 < 0 && y0xv1 < 0))
              {
                  point3D.Add(allPoint3D[i]);
                  point3D.Add(allPoint3D[i + 1]);
                  point3D.Add(allPoint3D[i + 2]);
              }
            }
            return point3D.ToArray();
        }
        /// <summary>
        /// Same side-of-line selection as triangleAtLine, but it uses the signed distance from
        /// dis_ptoline rather than the raw cross product.
        /// </summary>
        private Vector[] triangleAtLine1(PointF startPoint, PointF endPoint, Vector[] allPoint3D)
        {
            List<Vector> point3D = new List<Vector>();
            double a=0;
            double b = 0;
            double c = 0;
            for ( int i = 0; i < allPoint3D.Length - 2; i += 3)
            {
                //求点到线的距离
                a = dis_ptoline(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, allPoint3D[i].X, allPoint3D[i].Y);
                b = dis_ptoline(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, allPoint3D[i+1].X, allPoint3D[i+1].Y);
                c = dis_ptoline(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, allPoint3D[i+2].X, allPoint3D[i+2].Y);

                bool result = true;
                // Only triangles wholly on one side are dropped. A zero distance, or a NaN from a
                // zero-length line, leaves result true and keeps the triangle.
                if (a > 0 && b > 0 && c > 0)
                {
                    result = false;
                }
                else if (a < 0 && b < 0 && c < 0)
                {
                    result = false;
                }
                  if (result==true)
                {
                    point3D.Add(allPoint3D[i]);
                    point3D.Add(allPoint3D[i + 1]);
                    point3D.Add(allPoint3D[i + 2]);
                }
             
            }
            return point3D.ToArray();
        }
        /// <summary>
        /// Signed perpendicular distance from (ex,ey) to the line through (x1,y1) and (x2,y2). The
        /// sign shows the side, and a zero-length line divides 0 by 0.
        /// </summary>
        private double dis_ptoline(double x1, double y1, double x2, double y2, double ex, double ey)
        {
            double A = 0;
            //xy归一
            double len = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            // The cross product of the vectors from E to each endpoint is the line length times
            // the distance. Example: line (0,0)-(2,0) and point (1,3) give (−1·−3 − 1·−3)/2 = 3.
            A = ((x1 - ex) * (y2 - ey) - (x2 - ex) * (y1 - ey)) / len;
            return A;
        }
        /// <summary>
        ///Method takes a three phase face(can be non planer) and a given point on the x-y midline, assumes all x-y axis's mid line represents the z plane
        //takes a given plane and a given point on x-y midline to get the z axis point
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="pointn"></param>
        /// <returns></returns>
        private float z_info_face(Vector point1, Vector pointn)
        {

            // Plane through point1 with point1.Normal as its normal: n·X = d, solved for Z at the
            // query's X and Y.
            float d;
            Vector nf = point1.Normal;
            d = (point1.X * nf.X) + (point1.Y * nf.Y) + (point1.Z * nf.Z);
            // Example: normal (1,0,1) through (0,0,2) gives d = 2, so at x = 1 the height is
            // (2−1)/1 = 1. A normal with Z = 0 divides by zero.
            pointn.Z = (d - ((pointn.X * nf.X) + (pointn.Y * nf.Y))) / nf.Z;
            return pointn.Z;
        }
        /// <summary>
        /// //take a line and a given point on the x-y midline, assumes all x-y axis's represent the z plane at point 0
        ///take a given slope of a line and a x-y midline to find the z points
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="pointn"></param>
        /// <returns></returns>
        private float z_info_line(Vector point1, Vector point2, Vector pointn)
        {
            // Linear interpolation of Z along X only; Y is ignored, and the query's Z is
            // overwritten with the result.
            Vector slope = new Vector();
            slope.X = point1.X - point2.X;
            slope.Z = point1.Z - point2.Z;
            // Example: points (0,_,0) and (10,_,5) with x = 4 give (4/−10)·(−5) + 0 = 2. Equal X
            // values in the two points divide by zero.
            return pointn.Z = ((pointn.X - point1.X) / slope.X) * slope.Z + point1.Z;
        }

        /// <summary>
        /// Height at p's X and Y on the plane through v0, v1 and v2.
        /// </summary>
        private float z_info_face(Vector v0, Vector v1, Vector v2, Vector p)
        {

            Vector u = new Vector(v1.X - v0.X, v1.Y - v0.Y, v1.Z - v0.Z);
            Vector v = new Vector(v2.X - v0.X, v2.Y - v0.Y, v2.Z - v0.Z);

            // A, B and C are the cross product (v1−v0)×(v2−v0), the plane normal. C is zero when
            // the triangle's XY projection has no area.
            float A = (v1.Y - v0.Y) * (v2.Z - v0.Z) - (v2.Y - v0.Y) * (v1.Z - v0.Z);
            float B = (v2.X - v0.X) * (v1.Z - v0.Z) - (v1.X - v0.X) * (v2.Z - v0.Z);
            float C = (v1.X - v0.X) * (v2.Y - v0.Y) - (v2.X - v0.X) * (v1.Y - v0.Y);
            Vector normal = new Vector(A, B, C);

            float D = A * v0.X + B * v0.Y + C * v0.Z;
            // Example: v0 (0,0,0), v1 (1,0,1), v2 (0,1,0) give normal (−1,0,1) and D = 0, so p
            // (0.5,0.2) gets Z = 0.5, on the plane z = x.
            return (D - A * p.X - B * p.Y) / C;
        }
        /// <summary>
        /// max_x, min_x, max_y and min_y are plain three-value max/min helpers used to build
        /// triangle bounding boxes.
        /// </summary>
        private float max_x(float x1, float x2, float x3)
        {
            float max_x = Math.Max(x1, x2);
            max_x = Math.Max(max_x, x3);
            return max_x;
        }

        private float min_x(float x1, float x2, float x3)
        {
            float min_x = Math.Min(x1, x2);
            min_x = Math.Min(min_x, x3);
            return min_x;
        }

        private float max_y(float y1, float y2, float y3)
        {
            float max_y = Math.Max(y1, y2);
            max_y = Math.Max(max_y, y3);
            return max_y;
        }
        private float min_y(float y1, float y2, float y3)
        {
            float min_y = Math.Min(y1, y2);
            min_y = Math.Min(min_y, y3);
            return min_y;
        }
        /// <summary>
        /// Given a line ,split it into equal pieces
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="offseValue"></param>
        /// <returns></returns>
        public static List<Vector> LineToPointList(PointF startPoint, PointF endPoint, float offseValue)
        {
            // Every returned point has Z = Single.MinValue, the same no-height marker that
            // getZcoord uses.
            float zTemp = Single.MinValue;
            Vector vector_2D;
            List<Vector> returnPoints = new List<Vector>();
            // The piece count is floor(length/step)+1. Example: (0,0) to (3,4) with step 1 has
            // length 5, so 6 evenly spaced points at x = 0, 0.5 … 2.5, and then the endpoint is
            // added, 7 points in all.
            double lineLen = Math.Sqrt(Math.Pow((startPoint.X - endPoint.X), 2) + Math.Pow((startPoint.Y - endPoint.Y), 2));
            //计算分割块数
            int pieceNumer = (int)(lineLen / offseValue) + 1;

            //如果线垂直X轴
            if (Math.Abs(startPoint.X - endPoint.X) < 0.00001f)
            {
                // A nearly vertical line is stepped in Y, because the slope below would be
                // unbounded. A zero-length line also takes this branch and yields two copies of
                // the point.
                offseValue = (endPoint.Y - startPoint.Y) / pieceNumer;
                for (int i = 0; i < pieceNumer; i++)
                {
                    vector_2D = new Vector();
                    vector_2D.X = startPoint.X;
                    vector_2D.Y = startPoint.Y + i * offseValue;
                    vector_2D.Z = zTemp;
                    returnPoints.Add(vector_2D);
                }
            }
            else //如果线不垂直X轴
            {
                // The step is recomputed as the X increment, so the samples split the line evenly
                // instead of using the requested step exactly.
                offseValue = (endPoint.X - startPoint.X) / pieceNumer;//计算出分割后的x值增量offseValue
                //计算直线的斜率
                double line_k = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                //计算直线在y上的截距 y=ax+b
                double line_b = startPoint.Y - (line_k * startPoint.X);
                for (int i = 0; i < pieceNumer; i++)
                {
                    vector_2D = new Vector();
                    vector_2D.X = startPoint.X + i * offseValue;
                    vector_2D.Y = (float)(vector_2D.X * line_k + line_b);
                    vector_2D.Z = zTemp;
                    returnPoints.Add(vector_2D);
                }
            }


            // The endpoint is appended explicitly because the loop stops one piece short of it.
            returnPoints.Add(new Vector(endPoint.X, endPoint.Y, zTemp));
            return returnPoints;
        }
        /// <summary>
        /// LineToPointList
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="offseValue"></param>
        /// <param name="zMin"></param>
        /// <returns></returns>
        public static List<PointF3D> LineToPointList(PointF startPoint, PointF endPoint, float offseValue, float zMin)
        {
            // Same sampling as the Vector version, but every point, endpoint included, gets Z =
            // zMin.
            PointF3D vector_2D;
            List<PointF3D> returnPoints = new List<PointF3D>();
            double lineLen = Math.Sqrt(Math.Pow((startPoint.X - endPoint.X), 2) + Math.Pow((startPoint.Y - endPoint.Y), 2));
            //计算分割块数
            int pieceNumer = (int)(lineLen / offseValue) + 1;

            //如果线垂直X轴
            if (Math.Abs(startPoint.X - endPoint.X) < 0.00001f)
            {
                offseValue = (endPoint.Y - startPoint.Y) / pieceNumer;
                for (int i = 0; i < pieceNumer; i++)
                {
                    vector_2D = new PointF3D();
                    vector_2D.X = startPoint.X;
                    vector_2D.Y = startPoint.Y + i * offseValue;
                    vector_2D.Z = zMin;
                    returnPoints.Add(vector_2D);
                }
            }
            else //如果线不垂直X轴
            {
                offseValue = (endPoint.X - startPoint.X) / pieceNumer;//计算出分割后的x值增量offseValue
                //计算直线的斜率
                double line_k = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                //计算直线在y上的截距 y=ax+b
                double line_b = startPoint.Y - (line_k * startPoint.X);
                for (int i = 0; i < pieceNumer; i++)
                {
                    vector_2D = new PointF3D();
                    vector_2D.X = startPoint.X + i * offseValue;
                    vector_2D.Y = (float)(vector_2D.X * line_k + line_b);
                    vector_2D.Z = zMin;
                    returnPoints.Add(vector_2D);
                }
            }
            // The endpoint also takes zMin, not its own height.
            vector_2D = new PointF3D(endPoint.X, endPoint.Y, zMin);
            returnPoints.Add(vector_2D);
            return returnPoints;
        }
        /// <summary>
        /// Same sampling between 3D points, but every sample, the endpoint included, takes
        /// startPoint.Z; endPoint.Z is not used.
        /// </summary>
        public static List<PointF3D>LineToPointList(PointF3D startPoint, PointF3D endPoint, float offseValue)
        {
            PointF3D vector_2D;
            List<PointF3D> returnPoints = new List<PointF3D>();
            double lineLen = Math.Sqrt(Math.Pow((startPoint.X - endPoint.X), 2) + Math.Pow((startPoint.Y - endPoint.Y), 2));
            //计算分割块数
            int pieceNumer = (int)(lineLen / offseValue) + 1;

            //如果线垂直X轴
            if (Math.Abs(startPoint.X - endPoint.X) < 0.00001f)
            {
                offseValue = (endPoint.Y - startPoint.Y) / pieceNumer;
                for (int i = 0; i < pieceNumer; i++)
                {
                    vector_2D = new PointF3D();
                    vector_2D.X = startPoint.X;
                    vector_2D.Y = startPoint.Y + i * offseValue;
                    vector_2D.Z = startPoint.Z;
                    returnPoints.Add(vector_2D);
                }
            }
            else //如果线不垂直X轴
            {
                offseValue = (endPoint.X - startPoint.X) / pieceNumer;//计算出分割后的x值增量offseValue
                //计算直线的斜率
                double line_k = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                //计算直线在y上的截距 y=ax+b
                double line_b = startPoint.Y - (line_k * startPoint.X);
                for (int i = 0; i < pieceNumer; i++)
                {
                    vector_2D = new PointF3D();
                    vector_2D.X = startPoint.X + i * offseValue;
                    vector_2D.Y = (float)(vector_2D.X * line_k + line_b);
                    vector_2D.Z = startPoint.Z;
                    returnPoints.Add(vector_2D);
                }
            }
            vector_2D = new PointF3D(endPoint.X, endPoint.Y, startPoint.Z);
            returnPoints.Add(vector_2D);
            return returnPoints;
        }
        /// <summary>
        /// 旋转真实点，用真实点操作
        /// </summary>
        /// <param name="newPoint"></param>
        /// <param name="thePoint"></param>
        /// <param name="ptRefrence"></param>
        /// <param name="fAngle"></param>
        /// <returns></returns>
        public static int Edit_DoRotate_PointF(ref PointF newPoint, PointF thePoint, PointF ptRefrence, double fAngle)
        {
            // Rotates thePoint about ptRefrence by fAngle degrees, counter-clockwise when Y points
            // up. It always returns 0.
            double radian;//弧度			
            radian = fAngle * Math.PI / 180;
            double last_x = (double)thePoint.X;
            double last_y = (double)thePoint.Y;
            // Expanded form of ref + R·(p−ref). Example: (1,0) rotated 90° about the origin gives
            // about (0,1).
            newPoint.X = (float)(last_x * Math.Cos(radian) - last_y * Math.Sin(radian) + ptRefrence.X * (1 - Math.Cos(radian)) + ptRefrence.Y * Math.Sin(radian));
            newPoint.Y = (float)(last_y * Math.Cos(radian) + last_x * Math.Sin(radian) + ptRefrence.Y * (1 - Math.Cos(radian)) - ptRefrence.X * Math.Sin(radian));
            return 0;
        }
        public static int Edit_DoRotate_Vector(ref Vector newPoint, Vector thePoint, PointF ptRefrence, double fAngle)
        {
            double radian;//弧度			 
            radian = fAngle * Math.PI / 180;
            double last_x = (double)thePoint.X;
            double last_y = (double)thePoint.Y;
            // Only X and Y of newPoint are written; its Z and other fields keep whatever they held
            // before the call.
            newPoint.X = (float)(last_x * Math.Cos(radian) - last_y * Math.Sin(radian) + ptRefrence.X * (1 - Math.Cos(radian)) + ptRefrence.Y * Math.Sin(radian));
            newPoint.Y = (float)(last_y * Math.Cos(radian) + last_x * Math.Sin(radian) + ptRefrence.Y * (1 - Math.Cos(radian)) - ptRefrence.X * Math.Sin(radian));
            return 0;
        }
        /// <summary>
        /// Returns the point stored by the last Intersection call that set Int, copying it through
        /// the point field.
        /// </summary>
        private PointF getPoint()
        {
            point = new PointF();
            point.X = Int.x;
            point.Y = Int.y;
            return point;
        }

        /// <summary>
        /// Tolerance equality with |f1−f2| &lt; 0.0001, used for POINTF comparisons.
        /// </summary>
        public static bool Equal(float f1, float f2)
        {
            return Math.Abs(f1 - f2) < Algorithms.minValue;
        }

        private void swap(ref POINTF p1, ref POINTF p2)
        {
            POINTF t = p1;
            p1 = p2;
            p2 = t;
        }

        private void swap(ref float p1, ref float p2)
        {
            float t = p1;
            p1 = p2;
            p2 = t;
        }
        /// <summary>
        /// Classifies two segments and stores the relevant point in Int. Return values: −1 when a
        /// segment has zero length; 6 when the segments are identical; 5 when they share an
        /// endpoint and are parallel; 3 when they share an endpoint otherwise; 4 for collinear
        /// overlap (Int = start of the later segment); 2 when an endpoint lies inside the other
        /// segment; 1 for a proper crossing; 0 for no contact.
        /// </summary>
        public int Intersection(PointF po1, PointF po2, PointF po3, PointF po4)
        {
            POINTF a;
            a.x = po1.X;
            a.y = po1.Y;
            POINTF b;
            b.x = po2.X;
            b.y = po2.Y;
            POINTF c;
            c.x = po3.X;
            c.y = po3.Y;
            POINTF d;
            d.x = po4.X;
            d.y = po4.Y;

            // Zero-length segments are rejected before any direction vector is formed.
            if (a == b || c == d)
                return -1;

            // Orders each segment's endpoints by X, then Y, so later checks can assume a is the
            // left end and c is the left end.
            if (a > b)
                swap(ref a, ref b);
            if (c > d)
                swap(ref c, ref d);

            if (a == c && b == d)
                return 6;

            POINTF x;
            x.x = b.x - a.x;
            x.y = b.y - a.y;
            POINTF y;
            y.x = d.x - c.x;
            y.y = d.y - c.y;
            // ct is the cross product of the two directions, and it is near zero when the segments
            // are parallel.
            float ct = x ^ y;
            // A shared left or right endpoint counts as touching; parallel segments sharing it
            // overlap from that point, which gives 5.
            if (a == c)
            {
                Int = a;
                return Equal(ct, 0.0f) ? 5 : 3;
            }

            if (b == d)
            {
                Int = b;
                return Equal(ct, 0.0f) ? 5 : 3;
            }

            // One segment's left end equals the other's right end, so they meet only at that
            // point.
            if (a == d)
            {
                Int = a;
                return 3;
            }

            if (b == c)
            {
                Int = b;
                return 3;
            }

            // Swapping both segments together makes a the leftmost start. ct is recomputed because
            // swapping the directions flips its sign.
            if (a > c)
            {
                swap(ref a, ref c);
                swap(ref b, ref d);
                swap(ref x, ref y);
                ct = x ^ y;
            }

            // When the segments are parallel, x^v near zero means they are collinear. b > c then
            // means the first segment reaches past the second's start, so they overlap from c.
            if (Equal(ct, 0.0f))
            {
                POINTF v;
                v.x = c.x - a.x;
                v.y = c.y - a.y;
                if (Equal(x ^ v, 0.0f))
                {
                    if (b > c)
                    {
                        Int = c;
                        return 4;
                    }
                }
                return 0;
            }

            // After the swaps below, maxy1 and maxy2 are the first segment's max and min Y, and
            // miny1 and miny2 are the second segment's max and min Y.
            float maxy1 = a.y;
            float maxy2 = b.y;
            float miny1 = c.y;
            float miny2 = d.y;
            if (maxy1 < maxy2)
                swap(ref maxy1, ref maxy2);
            if (miny1 < miny2)
                swap(ref miny1, ref miny2);

            // Bounding boxes that do not overlap mean no contact, so the more costly tests are
            // skipped.
            if (a.x > d.x || b.x < c.x || maxy1 < miny2 || maxy2 > miny1)
            {
                return 0;
            }

            float t1;
            float t2;
            float t3;
            float t4;
            POINTF v1;
            v1.x = a.x - c.x;
            v1.y = a.y - c.y;
            POINTF v2;
            v2.x = b.x - c.x;
            v2.y = b.y - c.y;
            POINTF v3;
            v3.x = c.x - a.x;
            v3.y = c.y - a.y;
            POINTF v4;
            v4.x = d.x - a.x;
            v4.y = d.y - a.y;
            // t1 to t4 place each endpoint relative to the other segment's line. A zero with the
            // endpoint strictly between the other's ends is a T-junction. Each assignment is the
            // first operand of its condition, so all four are set before the straddle test below.
            if (Equal(t1 = v1 ^ y, 0.0f) && d > a && a > c)
            {
                Int = a;
                return 2;
            }

            if (Equal(t2 = v2 ^ y, 0.0f) && d > b && b > c)
            {
                Int = b;
                return 2;
            }

            if (Equal(t3 = v3 ^ x, 0.0f) && b > c && c > a)
            {
                Int = c;
                return 2;
            }

            if (Equal(t4 = v4 ^ x, 0.0f) && b > d && d > a)
            {
                Int = d;
                return 2;
            }

            // When both endpoints of one segment are on the same side of the other's line, they
            // cannot cross.
            if (t1 * t2 > 0.0f || t3 * t4 > 0.0f)
            {
                return 0;
            }

            // Solves p×x = s1 and p×y = s2. Example: (0,0)-(2,2) and (0,2)-(2,0) give ct = −8, s1
            // = 0 and s2 = −4, so Int = (1,1).
            float s1 = a.x * x.y - a.y * x.x;
            float s2 = c.x * y.y - c.y * y.x;
            Int.x = (s2 * x.x - s1 * y.x) / ct;
            Int.y = (s2 * x.y - s1 * y.y) / ct;
            return 1;
        }

        /// <summary>
        /// IsEqual and the comparisons below all use the 0.0002 tolerance: values that close are
        /// equal, so IsBigger and IsSmaller need a gap larger than that, while the AndEqual forms
        /// accept it.
        /// </summary>
        static bool IsEqual(double p1, double p2)
        {
            if (Math.Abs(p1 - p2) < Algorithms.minValue1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        static bool IsBiggerAndEqual(double p1, double p2)
        {
            if (Math.Abs(p1 - p2) < Algorithms.minValue1)
            {
                return true;
            }
            else
            {
                if (p1 > p2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
             
            }
        }
        /// <summary>
        /// Example: IsBigger(1.0001, 1.0) is false because the gap is within tolerance, while
        /// IsBiggerAndEqual(0.9999, 1.0) is true.
        /// </summary>
        static bool IsBigger(double p1, double p2)
        {
            if (Math.Abs(p1 - p2) < Algorithms.minValue1)
            {
                return false;
            }
            else
            {
                if (p1 > p2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
             
            }
        } 
        static bool IsSmallerAndEqual(double p1, double p2)
        {
            if (Math.Abs(p1 - p2) < Algorithms.minValue1)
            {
                return true;
            }
            else
            {
                if (p1 < p2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
             
            }
        }
        static bool IsSmaller(double p1, double p2)
        {
            if (Math.Abs(p1 - p2) < Algorithms.minValue1)
            {
                return false;
            }
            else
            {
                if (p1 < p2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
             
            }
        }
        /// <summary>
        /// Mutable 2D point used only by Intersection and its helpers, compared with the 0.0001
        /// tolerance through Equal.
        /// </summary>
        public struct POINTF
        {
            public float x;
            public float y;
            /// <summary>
            /// The language requires == and != to be declared as a pair, and likewise &gt; and
            /// &lt;.
            /// </summary>
            public static bool operator ==(POINTF p1, POINTF p2)
            {
                return Algorithms.Equal(p1.x, p2.x) && Algorithms.Equal(p1.y, p2.y);
            }

            public static bool operator !=(POINTF p1, POINTF p2)
            {
                return false;
            }

            /// <summary>
            /// Orders points lexicographically: first by X, then by Y when the X values are equal
            /// within tolerance.
            /// </summary>
            public static bool operator >(POINTF p1, POINTF p2)
            {
                return (p1.x > p2.x) || ((Algorithms.Equal(p1.x, p2.x) && p1.y > p2.y));
            }

            public static bool operator <(POINTF p1, POINTF p2)
            {
                return false;
            }

            /// <summary>
            /// 2D cross product. Its sign gives the turn direction from p1 to p2, and a value near
            /// zero means the two vectors are parallel.
            /// </summary>
            public static float operator ^(POINTF p1, POINTF p2)
            {
                return p1.x * p2.y - p1.y * p2.x;
            }
        };
    }
}
