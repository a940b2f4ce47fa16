using System;
using System.Collections.Generic;
using System.Drawing;

namespace FenneLin
{
    /// <summary>
    /// 三维点. Two points are equal when X, Y and Z are equal, so STL and slice vertices can be merged through a
    /// Dictionary; a point must not change while it is a key.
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
            return other != null && X == other.X && Y == other.Y && Z == other.Z;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        }
    }
}
