/*
 * Turns a list of axis-aligned rectangles into a stepped 3D surface and reshapes projected points
 * so they rest on the tops of those steps. InitData converts every QuadInfo into two triangles
 * shifted by Offset, then hands the vertex and index arrays to the base class. GetProjectPoints
 * moves each point into the shape's local frame, undoing Offset and Angle. noDistortionMethod then
 * gives the point the height of the highest rectangle under it, and the point is moved back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace FenneLin.Shapes3D
{
    [Serializable]
    public class LorderiaLadder3D : LorderiaShape3D
    {

        /// <summary>
        /// Starts empty, so a freshly built ladder produces no vertices until rectangles are added.
        /// </summary>
        private List<QuadInfo> ladderInfoList = new List<QuadInfo>();//阶梯状组成信息链表

        /// <summary>
        /// 阶梯状组成信息链表
        /// </summary>
        public List<QuadInfo> LadderinfoList
        {
            get
            {
                return ladderInfoList;
            }
            set
            {
                ladderInfoList = value;
            }
        }

        public LorderiaLadder3D()
        {
            // Tags the instance so code that switches on ShapeType3D treats it as a ladder.
            ShapeType3D = LorderiaShapeType3D.Ladder3D;
        }

        /// <summary>
        /// 绘制
        /// </summary>
        public override void Draw()
        {
            base.Draw();
        }

        /// <summary>
        /// 复制
        /// </summary>
       public override LorderiaShape3D Clone()
        {
            LorderiaLadder3D cube = new LorderiaLadder3D();
            // Entries are added one by one into the clone's own list, so adding or removing
            // rectangles on the clone leaves this list unchanged.
            for (int i = 0; i < this.LadderinfoList.Count; i++)
            {
                cube.LadderinfoList.Add(LadderinfoList[i]);
            }
            cube.Angle = Angle;
            cube.Colors = this.Colors;
            cube.Offset = this.Offset;
            cube.RoateType = this.RoateType;
            cube.Selected = this.Selected;
            cube.ShapeType3D = this.ShapeType3D;

            // Runs after the ladder-specific fields are set, letting the base class copy its own
            // state onto the same instance.
            base.BaseClone(cube);
            return cube;
        }

        public override void InitData()
        {
            // Rebuilds the vertex list from scratch, so calling InitData again after editing the
            // rectangles replaces the old geometry rather than adding to it.
            GlobalPoints3D = new List<PointF3D>();

            foreach (QuadInfo qi in ladderInfoList)
            {

                float[] p_x = new float[4]; // 四边形定点组成数据
                float[] p_y = new float[4]; // 四边形定点组成数据
                float[] p_z = new float[4]; // 四边形定点组成数据

                p_x[0] = qi.X;
                p_y[0] = qi.Y;
                p_z[0] = qi.Z;

                // Corners run 0 to 3 around the rectangle, all in the plane Z = qi.Z; for X=0,
                // Y=0, Length=10, With=5 they are (0,0), (10,0), (10,5) and (0,5).
                p_x[1] = qi.X+qi.Length;
                p_y[1] = qi.Y;
                p_z[1] = qi.Z;

                p_x[2] = qi.X+qi.Length;
                p_y[2] = qi.Y+qi.With;
                p_z[2] = qi.Z;

                p_x[3] = qi.X;
                p_y[3] = qi.Y+qi.With;
                p_z[3] = qi.Z;
                
                
                // Each rectangle becomes two triangles, (0,1,3) and (1,2,3), which share the 1–3
                // diagonal; that gives six vertices per QuadInfo.
                GlobalPoints3D.Add(new PointF3D(p_x[0] + Offset.X, p_y[0] + Offset.Y, p_z[0] + Offset.Z));
                GlobalPoints3D.Add(new PointF3D(p_x[1] + Offset.X, p_y[1] + Offset.Y, p_z[1] + Offset.Z));
                GlobalPoints3D.Add(new PointF3D(p_x[3] + Offset.X, p_y[3] + Offset.Y, p_z[3] + Offset.Z));

                GlobalPoints3D.Add(new PointF3D(p_x[1] + Offset.X, p_y[1] + Offset.Y, p_z[1] + Offset.Z));
                GlobalPoints3D.Add(new PointF3D(p_x[2] + Offset.X, p_y[2] + Offset.Y, p_z[2] + Offset.Z));
                GlobalPoints3D.Add(new PointF3D(p_x[3] + Offset.X, p_y[3] + Offset.Y, p_z[3] + Offset.Z));
            }

            // Vertices are never shared between triangles, so the index array is just 0, 1, 2 …
            // Count-1.
            IndexList = new int[GlobalPoints3D.Count];

            for (int i = 0; i < GlobalPoints3D.Count; i++)
            {
                IndexList[i] = i;
            }

            // Both calls come after GlobalPoints3D and IndexList are filled, because they work
            // from that data.
            base.InitData();
            CalVertexValue();
        }

        public override void RefreshData()
        {
            // Only re-applies rotation to the existing geometry; changes to the rectangles take
            // effect only after InitData runs.
            base.Rotate();
        }

        /// <summary>
        /// 获取投影点
        /// </summary>
        public override void GetProjectPoints(ref List<Vector> listPoint3D)
        {
            //投影变换后在可视的front层再进行竖直变换，将图形投影成阶梯。
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);
                v.X -= this.Offset.X;
                v.Y -= this.Offset.Y;
                // Translating first and then rotating by -Angle about the origin puts the point in
                // the same unrotated local frame that the QuadInfo bounds use.
                Algorithm.Algorithms.Edit_DoRotate_Vector(ref v, v, new PointF(), -Angle);
                listPoint3D[i] = v;
            }

            noDistortionMethod(ref listPoint3D);

            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);
                // Reverses the earlier steps in the opposite order: rotate by Angle, then add
                // Offset back.
                Algorithm.Algorithms.Edit_DoRotate_Vector(ref v, v, new PointF(), Angle);
                v.X += this.Offset.X;
                v.Y += this.Offset.Y;
                listPoint3D[i] = v;
            }
        }

        private void noDistortionMethod(ref List<Vector> listPoint3D)
        {
            float xMin = 0;
            float xMax = 0;
            float yMax = 0;
            float yMin = 0;
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = listPoint3D[i];
                // Acts as a "no rectangle found yet" marker, so any real height wins in the
                // Math.Max below.
                v.Z = float.MinValue;
                foreach (QuadInfo qi in ladderInfoList)
                {
                    // The bounds come straight from QuadInfo without Offset, which matches the
                    // point because Offset.X and Offset.Y were taken off it beforehand.
                    xMin = qi.X;
                    xMax = qi.X + qi.Length;
                    yMax = qi.Y + qi.With;
                    yMin = qi.Y;

                    if (v.X >= xMin && v.X <= xMax
                        && v.Y >= yMin && v.Y <= yMax)
                    {
                        // Bounds are inclusive, so a point on an edge shared by two steps of
                        // heights 0 and 10 gets 10 plus Offset.Z.
                        v.Z = Math.Max(v.Z, qi.Z + Offset.Z);
                    }
                }
                if (v.Z == float.MinValue)
                {
                    // A point outside every rectangle drops to 0 rather than keeping the marker
                    // value.
                    v.Z = 0;
                }
                listPoint3D[i] = v;
            }
                         
        }

        protected LorderiaLadder3D(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key strings must match those written in GetObjectData.
            ShapeType3D = (LorderiaShapeType3D)info.GetValue("ShapeType3D", typeof(LorderiaShapeType3D));
            LadderinfoList = (List<QuadInfo>)info.GetValue("LadderinfoList", typeof(List<QuadInfo>));
        }
        
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ShapeType3D", ShapeType3D);
            info.AddValue("LadderinfoList", LadderinfoList);
            base.GetObjectData(info, context);
        }
    }
}
