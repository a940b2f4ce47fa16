using System;
using System.Collections.Generic;

namespace FenneLin
{
    /// <summary>
    /// 三维多段线. HatchDataEnable marks a polyline made of hatch lines.
    /// </summary>
    [Serializable]
    public class Polyline3D
    {
        public List<PointF3D> Vertices = new List<PointF3D>();
        public bool HatchDataEnable;

        public Polyline3D()
        {
        }

        public Polyline3D(List<PointF3D> vertices)
        {
            Vertices = vertices;
        }

        public void AddPoint(PointF3D point)
        {
            Vertices.Add(point);
        }
    }

    /// <summary>
    /// 三维线段
    /// </summary>
    [Serializable]
    public class Line3D
    {
        public PointF3D StartPoint;
        public PointF3D EndPoint;

        public Line3D(PointF3D startPoint, PointF3D endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        /// <summary>
        /// The ends are ordered so that the start has the lower coordinate on the axis (0 X, 1 Y, 2 Z).
        /// </summary>
        public Line3D(PointF3D startPoint, PointF3D endPoint, int axis) : this(startPoint, endPoint)
        {
            float start = axis == 0 ? startPoint.X : axis == 1 ? startPoint.Y : startPoint.Z;
            float end = axis == 0 ? endPoint.X : axis == 1 ? endPoint.Y : endPoint.Z;
            if (start > end)
            {
                Reserved();
            }
        }

        /// <summary>
        /// 反向: the start and end points change places.
        /// </summary>
        public void Reserved()
        {
            PointF3D p = StartPoint;
            StartPoint = EndPoint;
            EndPoint = p;
        }
    }
}
