using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FenneLin.Shapes3D;

namespace FenneLin
{
    /// <summary>
    /// STL文件模型: the merged vertices and the triangle index list that StlReader reads. The mesh is drawn straight
    /// from its points, so it keeps no GL buffers.
    /// </summary>
    [Serializable]
    public class LorderiaStlFile : LorderiaShape3D
    {
        public LorderiaStlFile()
        {
            ShapeType3D = LorderiaShapeType3D.StlFlie3D;
        }

        public LorderiaStlFile(List<PointF3D> points, int[] indexList) : this()
        {
            GlobalPoints3D = points;
            IndexList = indexList;
            CalVertexValue();
        }

        public PointF3D MeshMin
        {
            get { return meshMin; }
        }

        public PointF3D MeshMax
        {
            get { return meshMax; }
        }

        /// <summary>
        /// Cleared when the points change; the next paint draws them as they are.
        /// </summary>
        public bool IsPrepared { get; set; }

        /// <summary>
        /// 释放显示缓冲, returning the buffer ids to delete: none are kept.
        /// </summary>
        public List<int> CleanUp()
        {
            IsPrepared = false;
            return new List<int>();
        }

        public override void Draw()
        {
            base.Draw();
            IsPrepared = true;
        }

        public override void RefreshData()
        {
            Rotate();
        }

        public override LorderiaShape3D Clone()
        {
            LorderiaStlFile stl = new LorderiaStlFile();
            BaseClone(stl);
            stl.ReliePara = ReliePara;
            return stl;
        }

        protected LorderiaStlFile(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ShapeType3D = LorderiaShapeType3D.StlFlie3D;
        }
    }
}
