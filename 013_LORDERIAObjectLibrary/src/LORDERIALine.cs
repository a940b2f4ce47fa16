/*
 * Models a straight segment entity of type LINE and answers two kinds of question about it. The
 * first is its 2-D and 3-D bounding boxes, found by ordering the coordinates of its two endpoints.
 * The second is whether a point lies within a fixed click distance of a segment. That distance
 * test is built from three private helpers: a cross product, a triangle area taken from it, and a
 * point-to-segment distance. The distance helper uses the area to get the perpendicular distance
 * and falls back to the nearer endpoint. Serialization stores both endpoints under their own keys
 * after the base entity data.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORDERIA;
using System.ComponentModel;

namespace LORDERIA.ObjectLibrary
{

    /// <summary>
    /// A line segment held as two LORDERIAPointEx endpoints; every transform is delegated to both points
    /// in turn.
    /// </summary>
    [Serializable()]
    public class LORDERIALine : LORDERIAEntity
    {
        protected LORDERIAPointEx endPt;
        protected LORDERIAPointEx startPt;
        public LORDERIALine()
        {
            this.entityType = EN_EntityType.LINE;
            this.startPt = new LORDERIAPointEx();
            this.endPt = new LORDERIAPointEx();
        }

        /// <summary>
        /// Both endpoint keys are read with no file version check, so every stream for this type
        /// must contain them.
        /// </summary>
        protected LORDERIALine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.startPt = (LORDERIAPointEx)info.GetValue("linestartpoint", typeof(LORDERIAPointEx));
            this.endPt = (LORDERIAPointEx)info.GetValue("lineendpoint", typeof(LORDERIAPointEx));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("linestartpoint", startPt);
            info.AddValue("lineendpoint", endPt);
        }
        /// <summary>
        /// LORDERIALine构造函数
        /// </summary>
        /// <param name="x1">X-height1</param>
        /// <param name="y1">Y-height1</param>
        /// <param name="x2">X-height2</param>
        /// <param name="y2">Y-height2</param>
        public LORDERIALine(double x1, double y1, double x2, double y2)
        {
            this.entityType = EN_EntityType.LINE;
            this.startPt = new LORDERIAPointEx(x1, y1);
            this.endPt = new LORDERIAPointEx(x2, y2);
        }

        /// <summary>
        /// 拷贝构造函数
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The endpoints are cloned so that transforming the copy leaves this line's points
            // unchanged.
            LORDERIALine obj = new LORDERIALine();
            this.CopyEntityFields(obj);
            obj.StartPoint = (LORDERIAPointEx)this.StartPoint.Clone();
            obj.EndPoint = (LORDERIAPointEx)this.EndPoint.Clone();
            return obj;
        }
        /// <summary>
        /// 查找二维包络框
        /// </summary>
        /// <param name="entityLowerLeftPt">输入包络框左下角点"LORDERIAPointEx"类型</param>
        /// <param name="entityUpperRightPt">输入包络框右上角点"LORDERIAPointEx"类型</param>
        /// <returns>成功返回true，失败返回false</returns>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {

            // Fills the caller's two points in place and returns true in every case. Example:
            // start (5,1) and end (2,4) give lower-left (2,1) and upper-right (5,4). The Z values
            // of the passed points are left untouched here.
            if (this.startPt.X < this.endPt.X)
            {
                entityLowerLeftPt.X = this.startPt.X;
                entityUpperRightPt.X = this.endPt.X;
            }
            else
            {
                entityUpperRightPt.X = this.startPt.X;
                entityLowerLeftPt.X = this.endPt.X;
            }
            if (this.startPt.Y < this.endPt.Y)
            {
                entityLowerLeftPt.Y = this.startPt.Y;
                entityUpperRightPt.Y = this.endPt.Y;
            }
            else
            {
                entityUpperRightPt.Y = this.startPt.Y;
                entityLowerLeftPt.Y = this.endPt.Y;
            }
            return true;
        }
        /// <summary>
        /// 查找三维包络框
        /// </summary>
        /// <param name="entityLowerLeftPt">输入包络框左下角点"LORDERIAPointEx"类型</param>
        /// <param name="entityUpperRightPt">输入包络框右上角点"LORDERIAPointEx"类型</param>
        /// <returns>成功返回true，失败返回false</returns>
        public override bool FindExtents3D(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {

            if (this.startPt.X < this.endPt.X)
            {
                entityLowerLeftPt.X = this.startPt.X;
                entityUpperRightPt.X = this.endPt.X;
            }
            else
            {
                entityUpperRightPt.X = this.startPt.X;
                entityLowerLeftPt.X = this.endPt.X;
            }
            if (this.startPt.Y < this.endPt.Y)
            {
                entityLowerLeftPt.Y = this.startPt.Y;
                entityUpperRightPt.Y = this.endPt.Y;
            }
            else
            {
                entityUpperRightPt.Y = this.startPt.Y;
                entityLowerLeftPt.Y = this.endPt.Y;
            }
            // Same ordering as FindExtents, extended to the Z coordinate.
            if (this.startPt.Z < this.endPt.Z)
            {
                entityLowerLeftPt.Z = this.startPt.Z;
                entityUpperRightPt.Z = this.endPt.Z;
            }
            else
            {
                entityUpperRightPt.Z = this.startPt.Z;
                entityLowerLeftPt.Z = this.endPt.Z;
            }
            return true;
        }
        /// <summary>
        /// 设置新的角度
        /// </summary>
        /// <param name="angle">输入角度"double"类型</param>
        public override void SetNewAngle(double angle)
        {
            // Each endpoint gets the same argument, so the segment follows whatever
            // LORDERIAPointEx.SetNewAngle does to a single point.
            this.startPt.SetNewAngle(angle);
            this.endPt.SetNewAngle(angle);
        }
        /// <summary>
        /// 设置新的位置
        /// </summary>
        /// <param name="BasePos">输入插入基点"LORDERIAPointEx"类型</param>
        /// <param name="InsertPos">输入插入点"LORDERIAPointEx"类型</param>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            this.startPt.SetNewPos(BasePos, InsertPos);
            this.endPt.SetNewPos(BasePos, InsertPos);
        }
        /// <summary>
        /// 设置新的比列因子
        /// </summary>
        /// <param name="ScaleFacX">输入"X"方向比列因子</param>
        /// <param name="ScaleFacY">输入"Y"方向比列因子</param>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            this.startPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.endPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
        }
        #region 判断点是否在直线上所需的方法
        private double xmult(double x1, double y1, double x2, double y2, double x0, double y0)
        {
            // Cross product of the vectors from (x0,y0) to (x1,y1) and to (x2,y2); its absolute
            // value is twice the area of the triangle they span.
            return ((x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0));
        }
        private double area_triangle(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            return Math.Abs(xmult(x1, y1, x2, y2, x3, y3)) / 2;
        }
        private double dis_ptoline(double x1, double y1, double x2, double y2, double ex, double ey)
        {
            double a, b, c, e, g;
            // d is the segment length, g and e are the distances from the point to the second and
            // the first endpoint, and a is the perpendicular distance (twice the area over the
            // base). b and c are the distances along the line from each endpoint to the foot of
            // that perpendicular.
            double d = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            g = Math.Sqrt((x2 - ex) * (x2 - ex) + (y2 - ey) * (y2 - ey));
            e = Math.Sqrt((x1 - ex) * (x1 - ex) + (y1 - ey) * (y1 - ey));
            a = area_triangle(x1, y1, x2, y2, ex, ey) * 2 / d;
            b = Math.Sqrt(e * e - a * a);
            c = Math.Sqrt(g * g - a * a);
            // If the foot lies beyond either end, b or c exceeds the segment length and the nearer
            // endpoint's distance is returned instead. Example: segment (0,0)-(10,0) and point
            // (12,3) give area 15, a = 3, e ≈ 12.37 and b = 12 > 10, so the result is g ≈ 3.61.
            if (b > d || c > d)
            {
                if (e > g)
                    return g;
                else
                    return e;
            }
            else
                return (a);
        }
        #endregion
        /// <summary>
        /// 判断目标点是否在线段上
        /// </summary>
        /// <param name="StartPtEx">起点</param>
        /// <param name="EndPtEx">终点</param>
        /// <param name="targetPtEx">目标点</param>
        /// <returns>ture or false</returns>
        public bool IsPointAtLine(LORDERIAPointEx StartPtEx, LORDERIAPointEx EndPtEx, PointVal_t targetPtEx)
        {
            // The threshold is in drawing units and the test is strict, so a distance of exactly
            // 0.5 returns false. The segment comes from the arguments, not from this line's own
            // endpoints.
            double ptClickPrecision = 0.5;
            double minDist = dis_ptoline(StartPtEx.X, StartPtEx.Y, EndPtEx.X, EndPtEx.Y, 

                targetPtEx.x, targetPtEx.y);
            if (minDist < ptClickPrecision)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Hidden from property grids; the setter keeps the given instance rather than a copy.
        /// </summary>
        [Browsable(false)]
        public LORDERIAPointEx EndPoint
        {
            get
            {
                return endPt;
            }
            set
            {
                endPt = value;
            }
        }
        [Browsable(false)]
        public LORDERIAPointEx StartPoint
        {
            get
            {
                return startPt;
            }
            set
            {
                startPt = value;
            }
        }
    }
}
