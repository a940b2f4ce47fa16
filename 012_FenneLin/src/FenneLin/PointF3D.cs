using System;
using System.Collections.Generic;
using System.Drawing;

namespace FenneLin
{
    /// <summary>
    /// 三维点. Two points are equal when X, Y and Z agree to 0.001 (after rounding), so the corners an STL file
    /// repeats, and the cut points that the two triangles of an edge compute each on their own, merge into one point
    /// through a Dictionary; a point must not change while it is a key.
    /// </summary>
    [Serializable]
    public class PointF3D
    {
        public float X;
        public float Y;
        public float Z;

        /// <summary>
        /// 切片时共用此点的线段序号
        /// </summary>
        public List<int> EdgeIndexList;

        public PointF3D()
        {
        }

        public PointF3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public PointF3D(PointF3D point) : this(point.X, point.Y, point.Z)
        {
        }

        public PointF3D(PointF point, float z) : this(point.X, point.Y, z)
        {
        }

        public PointF3D Clone()
        {
            return new PointF3D(this);
        }

        public void ResourceDestory()
        {
            EdgeIndexList = null;
        }

        public override bool Equals(object obj)
        {
            PointF3D other = obj as PointF3D;
            return other != null && Math.Round(X, 3) == Math.Round(other.X, 3) && Math.Round(Y, 3) == Math.Round(other.Y, 3) && Math.Round(Z, 3) == Math.Round(other.Z, 3);
        }

        public override int GetHashCode()
        {
            return Math.Round(X, 3).GetHashCode() ^ (Math.Round(Y, 3).GetHashCode() * 397) ^ (Math.Round(Z, 3).GetHashCode() * 7919);
        }
    }
}
