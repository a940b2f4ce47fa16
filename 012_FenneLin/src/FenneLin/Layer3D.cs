using System;
using System.Collections.Generic;

namespace FenneLin
{
    /// <summary>
    /// 3D贴图方式
    /// </summary>
    public enum ProjectionStyle
    {
        Projection = 0,
        WrapX = 1,
        WrapY = 2,
        WrapXY = 3,
        CylinderX = 4,
        CylinderY = 5,
        ShapeValueZ = 6,
    }

    /// <summary>
    /// 一个二维形状转成的三维多段线
    /// </summary>
    [Serializable]
    public class ShapeDataOf3D
    {
        public List<Polyline3D> PolylineList = new List<Polyline3D>();

        public void AddPolyline(Polyline3D polyline)
        {
            PolylineList.Add(polyline);
        }

        public void AddPolylines(List<Polyline3D> polylines)
        {
            PolylineList.AddRange(polylines);
        }

        public void AddPolylines(List<List<PointF3D>> polylines)
        {
            foreach (List<PointF3D> vertices in polylines)
            {
                PolylineList.Add(new Polyline3D(vertices));
            }
        }

        /// <summary>
        /// Drops the polylines; the shape can take new ones.
        /// </summary>
        public void ResourceDestory()
        {
            PolylineList.Clear();
        }
    }

    /// <summary>
    /// 一层三维数据: the shapes projected from one 2D layer, or one slice, and the polylines that are marked.
    /// </summary>
    [Serializable]
    public class Layer3D
    {
        public List<ShapeDataOf3D> ShapeList = new List<ShapeDataOf3D>();
        public List<Polyline3D> PolylineList = new List<Polyline3D>();

        public void AddShape(ShapeDataOf3D shape)
        {
            ShapeList.Add(shape);
        }

        public void AddPolyline(Polyline3D polyline)
        {
            PolylineList.Add(polyline);
        }

        public void AddPolyline(List<Polyline3D> polylines)
        {
            PolylineList.AddRange(polylines);
        }

        public void ClearPolyline()
        {
            PolylineList.Clear();
        }

        public void ClearData()
        {
            ShapeList.Clear();
            PolylineList.Clear();
        }

        public void ResourceDestory()
        {
            foreach (ShapeDataOf3D shape in ShapeList)
            {
                shape.ResourceDestory();
            }
            ClearData();
        }
    }
}
