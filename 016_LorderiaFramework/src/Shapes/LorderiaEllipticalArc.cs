/*
 * Models an elliptical arc by its centre, a major axis end point held as an offset from the
 * centre, a minor-to-major ratio, a start angle, a sweep and a direction. It is saved two ways.
 * The ISerializable constructor and GetObjectData use named keys, while Serialize and Deserialize
 * write a fixed binary sequence that must stay in step. FindExtents and ADDProximityPoint pass the
 * angles straight to Math.Cos and Math.Sin, while ArcToPolyLine first multiplies them by π/180.
 * The centre is held by reference, so CenterX, CenterY and CenterZ edit that point in place.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using LORDERIA.ObjectLibrary;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// 椭圆弧
    /// </summary>
    [Serializable]

    public class LorderiaEllipticalArc : LorderiaShape
    {
        /// <summary>
        /// 角度
        /// </summary>
        protected float axisAngle;

        /// <summary>
        /// 方向
        /// </summary>
        protected EN_EllipseDirection direction;

        /// <summary>
        /// 中心坐标
        /// </summary>
        protected LorderiaPoint centerPt;

        /// <summary>
        /// 主轴坐标
        /// </summary>
        public LorderiaPoint majorAxisEndPt;

        /// <summary>
        /// 主轴长度
        /// </summary>
        protected float majorAxisLength;

        /// <summary>
        /// 比例
        /// </summary>
        protected float ratioMinorMajor;
        /// <summary>
        /// 开始角度
        /// </summary>
        protected float startAngle;
        /// <summary>
        /// 当前角度
        /// </summary>
        protected float sweepAngle;

        /// <summary>
        /// 视觉中心坐标
        /// </summary>
        protected LorderiaPoint centerPt_Vision;

        /// <summary>
        /// 视觉主轴坐标
        /// </summary>
        public LorderiaPoint majorAxisEndPt_Vision;

        /// <summary>
        /// 视觉主轴长度
        /// </summary>
        protected float majorAxisLength_Vision;

        /// <summary>
        /// 视觉比例
        /// </summary>
        protected float ratioMinorMajor_Vision;

        /// <summary>
        /// 视觉开始角度
        /// </summary>
        protected float startAngle_Vision;

        /// <summary>
        /// 视觉当前角度
        /// </summary>
        protected float sweepAngle_Vision;

        /// <summary>
        /// 确认标识
        /// </summary>
        bool equalFlag;
        /// <summary>
        /// 初始化
        /// </summary>
        public LorderiaEllipticalArc()
        {
            // Goes through the property setters, so the arc starts with ratio 1 (a circle) and
            // zero sweep. Both centre points and both major axis points get fresh instances, which
            // CenterX and the other centre accessors rely on.
            this.AxisAngle = 0.0f;
            this.CenterPoint = new LorderiaPoint();
            this.CenterPoint_Vision = new LorderiaPoint();
            this.SweepAngle = 0.0f;
            this.MajorLength = 0.0f;
            this.RatioMinorMajor = 1.0f;
            this.StartAngle = 0.0f;
            this.majorAxisEndPt = new LorderiaPoint();
            this.majorAxisEndPt_Vision = new LorderiaPoint();
        }




        /// <summary>
        /// Reads the keys GetObjectData writes; the key ellipseEndAngle carries the AxisAngle
        /// value. Angles come back through GetDouble and are narrowed to float.
        /// </summary>
        protected LorderiaEllipticalArc(SerializationInfo info,StreamingContext context)
            : base(info,context)
        {
            centerPt = (LorderiaPoint)info.GetValue(@"ellipseCenter", typeof(LorderiaPoint));
            AxisAngle = (Single)info.GetDouble(@"ellipseEndAngle");
            majorAxisEndPt = (LorderiaPoint)info.GetValue(@"ellipseMajor", typeof(LorderiaPoint));
            MajorLength = (Single)info.GetDouble(@"ellipseMajorLength");
            RatioMinorMajor = (Single)info.GetDouble(@"ellipseMinorbyMajor");
            startAngle = (Single)info.GetDouble(@"ellipsestartAngle");
            // Files saved before the sweep and direction were written lack these keys; their arcs
            // keep a zero sweep and the default direction.
            try
            {
                sweepAngle = (Single)info.GetDouble(@"ellipseSweepAngle");
                direction = (EN_EllipseDirection)info.GetValue(@"ellipseDirection", typeof(EN_EllipseDirection));
            }
            catch (SerializationException)
            {
            }
        }


        /// <summary>
        /// Writes every key the serialization constructor reads, then the base fields; this class
        /// writes none of the vision fields.
        /// </summary>
        public override void GetObjectData(SerializationInfo info,StreamingContext context)
        {
            info.AddValue(@"ellipseCenter",centerPt);
            info.AddValue(@"ellipseEndAngle",AxisAngle);
            info.AddValue(@"ellipseMajor",majorAxisEndPt);
            info.AddValue(@"ellipseMajorLength",MajorLength);
            info.AddValue(@"ellipseMinorbyMajor",RatioMinorMajor);
            info.AddValue(@"ellipsestartAngle",startAngle);
            info.AddValue(@"ellipseSweepAngle",sweepAngle);
            info.AddValue(@"ellipseDirection",direction);
            base.GetObjectData(info,context);
        }
       
        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public override LorderiaShape Clone()
        {
           // Copies fields directly rather than through properties, so values are taken as stored.
           // Both points are cloned so the copy shares no point with this arc, and the vision
           // fields keep the constructor's fresh values.
           LorderiaEllipticalArc ellipticalArc = new LorderiaEllipticalArc();

            ellipticalArc.entityType = entityType;
            CopyEntityFields(ellipticalArc);

            ellipticalArc.centerPt = this.centerPt.Clone();
            ellipticalArc.majorAxisEndPt = this.majorAxisEndPt.Clone();
            ellipticalArc.majorAxisLength = this.majorAxisLength;
            ellipticalArc.ratioMinorMajor = this.ratioMinorMajor;
            ellipticalArc.startAngle = this.startAngle;
            ellipticalArc.sweepAngle = this.sweepAngle;
            ellipticalArc.axisAngle = this.axisAngle;
            ellipticalArc.direction = this.direction;

            return ellipticalArc;

            
        }


        /// <summary>
        /// Writes the base fields, the centre, the axes, the angles and the direction;
        /// Deserialize reads them in the same order.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            centerPt.Serialize(writer);
            writer.Write(majorAxisLength);
            writer.Write(ratioMinorMajor);
            writer.Write(axisAngle);
            writer.Write(startAngle);
            writer.Write(sweepAngle);
            writer.Write((int)direction);
        }

        /// <summary>
        /// Must read exactly what Serialize wrote, in the same order: base fields, centre, five
        /// floats, then the direction as an Int32. The centre gets a new instance; majorAxisEndPt
        /// is not in this stream and keeps its current value.
        /// </summary>
        public override void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            centerPt = new LorderiaPoint();
            centerPt.Deserialize(reader);
            majorAxisLength = reader.ReadSingle();
            ratioMinorMajor = reader.ReadSingle();
            axisAngle = reader.ReadSingle();
            startAngle = reader.ReadSingle();
            sweepAngle = reader.ReadSingle();
            direction = (EN_EllipseDirection)reader.ReadInt32();
        }

        /// <summary>
        /// 复制shape
        /// </summary>
        /// <param name="sourceShape">Base demension</param>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // The cast throws InvalidCastException if the source is some other shape type.
            LorderiaEllipticalArc theSource = (LorderiaEllipticalArc)sourceShape;
            this.AxisAngle = theSource.AxisAngle;
            this.StartAngle = theSource.StartAngle;
            this.SweepAngle = theSource.SweepAngle;
            // Going through properties means the copied major length is the absolute value, and
            // the ratio passes through Math.Abs again.
            this.MajorLength = theSource.MajorLength;
            this.RatioMinorMajor = theSource.RatioMinorMajor;
            // CenterPoint is updated through Copy rather than replaced, so this arc keeps its own
            // point instance; the manipulator reference, by contrast, is shared with the source.
            this.CenterPoint.Copy(theSource.CenterPoint);
            this.Manipulator = theSource.Manipulator;
        }

        #region 使用到的坐标的找的最大值和极坐标值

        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            double pX, pY;
            // majorAxisEndPt is read as an offset from the centre: its angle gives the axis tilt
            // alpha and its length the major radius a, and the minor radius b is a times the
            // ratio. Example: offset (3,4) gives a = 5, and with ratio 0.4, b = 2.
            double majorX = majorAxisEndPt.X;
            double majorY = majorAxisEndPt.Y;
            double majorAlpha = Math.Atan2(majorY, majorX);
            double majorRadius = Math.Sqrt(majorX * majorX + majorY * majorY);
            double minorRadius = this.RatioMinorMajor * majorRadius;

            double stTheta = this.StartAngle;
            double endTheta = this.StartAngle + this.SweepAngle;

            // Adding 2π before the modulo maps any angle above -2π into [0, 2π); for example, a
            // start of -π/2 becomes 3π/2.
            stTheta = (stTheta + 2d * Math.PI) % (2d * Math.PI);
            endTheta = (endTheta + 2d * Math.PI) % (2d * Math.PI);

            // 全圆的处理
            if (!((float)(endTheta % (2d * (double)Math.PI)) == 0) && !((float)(endTheta % (2d * (double)Math.PI)) == 6.283185f))
            {
                stTheta = (stTheta + 2d * Math.PI) % (2d * Math.PI);
                endTheta = (endTheta + 2d * Math.PI) % (2d * Math.PI);
            }
            else
            {
                endTheta = 2d * (double)Math.PI;
            }

            //求极点坐标
            pX = centerPt.X + majorRadius * Math.Cos(stTheta) * Math.Cos(majorAlpha) - majorRadius * this.RatioMinorMajor
                * Math.Sin(stTheta) * Math.Sin(majorAlpha);
            pY = centerPt.Y + majorRadius * Math.Cos(stTheta) * Math.Sin(majorAlpha) + majorRadius * this.RatioMinorMajor
                * Math.Sin(stTheta) * Math.Cos(majorAlpha); ;

            double pX1 = centerPt.X + majorRadius * Math.Cos(endTheta) * Math.Cos(majorAlpha) - majorRadius * this.RatioMinorMajor
               * Math.Sin(endTheta) * Math.Sin(majorAlpha);
            double pY1 = centerPt.Y + majorRadius * Math.Cos(endTheta) * Math.Sin(majorAlpha) + majorRadius * this.RatioMinorMajor
                * Math.Sin(endTheta) * Math.Cos(majorAlpha);

            // The box starts as the span of the two end points, each taken from x = cx +
            // a·cosθ·cosα − b·sinθ·sinα, y = cy + a·cosθ·sinα + b·sinθ·cosα.
            entityLowerLeftPt.X = Math.Min(pX, pX1);
            entityLowerLeftPt.Y = Math.Min(pY, pY1);
            entityUpperRightPt.X = Math.Max(pX, pX1);
            entityUpperRightPt.Y = Math.Max(pY, pY1);

            // 求出极值点的极坐标
            double theta;
            // Setting dy/dθ to zero gives tanθ = b·cosα / (a·sinα), so this θ and θ + π are where
            // y peaks. Each one widens the box only if it lies on the arc. Example: α = 0 gives θ
            // = π/2, the top of an unrotated ellipse.
            theta = (Math.Atan2(minorRadius * Math.Cos(majorAlpha), majorRadius * Math.Sin(majorAlpha)) + 2 * Math.PI) % (2d * Math.PI);
            if (IsAngleOnEllipticalArc(theta, stTheta, endTheta))
            {
                pY = centerPt.Y + majorRadius * Math.Cos(theta) * Math.Sin(majorAlpha) + majorRadius * this.RatioMinorMajor
              * Math.Sin(theta) * Math.Cos(majorAlpha);
                entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, pY);
                entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, pY);


            }
            // Adding 3π then taking mod 2π equals adding π while staying non-negative: π/2 becomes
            // 3π/2.
            theta = (theta + (Math.PI * 3d)) % (2d * Math.PI);
            if (IsAngleOnEllipticalArc(theta, stTheta, endTheta))
            {
                pY = centerPt.Y + majorRadius * Math.Cos(theta) * Math.Sin(majorAlpha) + majorRadius * this.RatioMinorMajor
             * Math.Sin(theta) * Math.Cos(majorAlpha);
                entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, pY);
                entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, pY);
            }


            // Likewise, dx/dθ = 0 gives tanθ = −b·sinα / (a·cosα). With α = 0 this is θ = 0, the
            // rightmost point, and its opposite θ = π is tested next.
            theta = (Math.Atan2(-minorRadius * Math.Sin(majorAlpha), majorRadius * Math.Cos(majorAlpha)) + 2 * Math.PI) % (2d * Math.PI);
            if (IsAngleOnEllipticalArc(theta, stTheta, endTheta))
            {
                pX = centerPt.X + majorRadius * Math.Cos(theta) * Math.Cos(majorAlpha) - majorRadius * this.RatioMinorMajor
                * Math.Sin(theta) * Math.Sin(majorAlpha);
                entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, pX);
                entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, pX);
            }

            theta = (theta + (Math.PI * 3d)) % (2d * Math.PI);
            if (IsAngleOnEllipticalArc(theta, stTheta, endTheta))
            {
                pX = centerPt.X + majorRadius * Math.Cos(theta) * Math.Cos(majorAlpha) - majorRadius * this.RatioMinorMajor
                * Math.Sin(theta) * Math.Sin(majorAlpha);
                entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, pX);
                entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, pX);
            }
            // Always reports success; the box is written into the two points passed in.
            return true;

        }
        /// <summary>
        /// 判断点是否在椭圆弧上
        /// </summary>
        /// <param name="theta"></param>
        /// <param name="stTheta"></param>
        /// <param name="endTheta"></param>
        /// <returns></returns>
        private bool IsAngleOnEllipticalArc(double theta, double stTheta, double endTheta)
        {
            bool check = false;
            // Angles are expected in [0, 2π]. When start exceeds end the arc wraps past zero, and
            // θ is off it only when strictly between end and start: with start 5 and end 1, θ =
            // 0.5 is on and θ = 3 is off. Otherwise the product test keeps θ within [start, end],
            // ends included.
            if (stTheta > endTheta)
            {
                if (theta < stTheta && theta > endTheta)
                {
                    return check;
                }
                else
                    return true;
            }
            else
            {
                if ((theta - stTheta) * (theta - endTheta) <= 0d)
                {
                    check = true;
                }
                return check;
            }
        }

        #endregion

        /// <summary>
        /// 找到代理点
        /// </summary>
        /// <param name="proximityList"></param>
        /// <returns></returns>
        public override System.Collections.ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // Adds the centre, then the arc's start and end points, and returns the same list it
            // was given, now three entries longer.
            proximityList.Add(this.centerPt);
            double r = Math.Abs(Math.Sqrt(Math.Pow((Double)this.majorAxisEndPt.X, 2d) + Math.Pow((Double)this.majorAxisEndPt.Y, 2d)));

            double resr = r * RatioMinorMajor;
            // Uses the same rotated parametric form as FindExtents, with the major offset's length
            // as r and its angle as the tilt.
            double thelta = (2d * (double)Math.PI + (Math.Atan2((Double)this.majorAxisEndPt.Y, (Double)this.majorAxisEndPt.X))) % (2d * (double)Math.PI);
            // 计算出起始点
            double pX = r * Math.Cos(startAngle) * Math.Cos(thelta) - resr * Math.Sin(startAngle) * Math.Sin(thelta);
            double pY = r * Math.Cos(startAngle) * Math.Sin(thelta) + resr * Math.Sin(startAngle) * Math.Cos(thelta);
            // 计算出终点
            double pX1 = r * Math.Cos(startAngle + this.sweepAngle) * Math.Cos(thelta) - resr * Math.Sin(startAngle + this.sweepAngle) * Math.Sin(thelta);
            double pY1 = r * Math.Cos(startAngle + this.sweepAngle) * Math.Sin(thelta) + resr * Math.Sin(startAngle + this.sweepAngle) * Math.Cos(thelta);
            // The computed offsets are relative to the centre, so the centre is added back here.
            proximityList.Add(new LORDERIAPointEx(this.centerPt.X + pX, this.centerPt.Y + pY));
            proximityList.Add(new LORDERIAPointEx(this.centerPt.X + pX1, this.centerPt.Y + pY1));
            return proximityList;
        }

        #region PROPERTIES

        /// <summary>
        /// 方向
        /// </summary>
        public float AxisAngle
        {
            get
            {
                return startAngle;
            }
            set
            {
                this.axisAngle = value;
            }
        }


        /// <summary>
        /// 基本点坐标
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // A new read-only wrapper is made on every read.
                return new LorderiaPointReadOnly(CenterPoint);
            }
        }






        /// <summary>
        /// 确认标识
        /// </summary>
        public override bool EqualFlag
        {
            get => equalFlag;
            set => equalFlag = value;
        }

        /// <summary>
        /// 位置
        /// </summary>
        public LorderiaPoint CenterPoint
        {
            get
            {
                return this.centerPt;
            }
            set
            {
                this.centerPt = value;
            }
        }
        /// <summary>
        /// 视觉中心位置
        /// </summary>
        public LorderiaPoint CenterPoint_Vision
        {
            get
            {
                return this.centerPt_Vision;
            }
            set
            {
                this.centerPt_Vision = value;
            }
        }

        /// <summary>
        /// X
        /// </summary>
        [System.ComponentModel.Description( "Center X" )]
        [System.ComponentModel.Category( "Ellipse" )]
        public float CenterX
        {
            get
            {
                return CenterPoint.X;
            }
            set
            {
                // Writes go into the shared CenterPoint instance, so any other holder of that
                // point sees the change.
                CenterPoint.X = value;
            }
        }

        /// <summary>
        /// Y
        /// </summary>
        [System.ComponentModel.Category( "Ellipse" )]
        [System.ComponentModel.Description( "Center Y" )]
        public float CenterY
        {
            get
            {
                return CenterPoint.Y;
            }
            set
            {
                CenterPoint.Y = value;
            }
        }
        /// <summary>
        /// Z
        /// </summary>
        [System.ComponentModel.Description( "Center Z" )]
        [System.ComponentModel.Category( "Ellipse" )]
        public float CenterZ
        {
            get
            {
                return CenterPoint.Z;
            }
            set
            {
                CenterPoint.Z = value;
            }
        }

        /// <summary>
        /// 主轴长度
        /// </summary>
        public float MajorLength
        {
            get
            {
                // The getter returns the absolute value while the field keeps its sign: setting -3
                // reads back 3.
                return Math.Abs(this.majorAxisLength);
            }
            set
            {
                this.majorAxisLength = value;
            }
        }

        /// <summary>
        /// 比例
        /// </summary>
        public float RatioMinorMajor
        {
            get
            {
                return this.ratioMinorMajor;
            }
            set
            {
                // Stored as an absolute value: setting -0.5 stores 0.5.
                this.ratioMinorMajor = Math.Abs(value);
            }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get
            {
                // Always reports EllipticalArc; the setter only writes entityType, which Clone
                // copies but this getter does not read.
                return LorderiaShapeType.EllipticalArc;
            }
            set
            {
                entityType = value;
            }
        }
        /// <summary>
        /// 开始角度
        /// </summary>
        public float StartAngle
        {
            get
            {
                return this.startAngle;
            }
            set
            {
                this.startAngle = value;
            }
        }
        /// <summary>
        /// 当前角度
        /// </summary>
        public float SweepAngle
        {
            get
            {
                return this.sweepAngle;
            }
            set
            {
                this.sweepAngle = value;
            }
        }

        /// <summary>
        /// 判定方向
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public virtual EN_EllipseDirection Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }
        #endregion

        #region MISC
        /// <summary>
        /// 将圆弧转为线段列表
        /// </summary>
        /// <returns>返回线段列表</returns>
        public List<LorderiaPoint> ArcToPolyLine()
        {
            // Points are built in the ellipse's own frame from MajorLength and a minor length of
            // MajorLength × ratio.
            float r_and = MajorLength;
            float r_fix = MajorLength * RatioMinorMajor;
            float dTheta_instant;

            // The step is 2π over getCircleN segments. If that is not smaller than the whole
            // sweep, it is cut to 0.34 of the sweep so the arc still gets several points. Example:
            // MajorLength 0.2 gives n = 10 and a step of about 0.628; a 5° sweep is 0.0873 rad, so
            // the step becomes about 0.0297.
            dTheta_instant = 6.283185f / getCircleN();

            if (dTheta_instant >= Math.Abs(SweepAngle * Math.PI / 180))
            {
                dTheta_instant = (float)(Math.Abs(SweepAngle * Math.PI / 180) * 0.34);
            }

            float dTheta = StartAngle * (float)Math.PI / 180;//椭圆起始角度
            List<LorderiaPoint> lstPoint = new List<LorderiaPoint>();

            float theta = (StartAngle + SweepAngle) * (float)Math.PI / 180;
            // CW walks the angle up from start to start + sweep; the other branch walks it down to
            // start − sweep and reuses theta for that end.
            if (Direction == EN_EllipseDirection.CW)//顺时针
            {
                // The bound is strict; the end angle itself is added after the walk.
                while (dTheta < theta)
                {
                    LorderiaPoint Point = new LorderiaPoint(r_and * (float)Math.Cos(dTheta), r_fix * (float)Math.Sin(dTheta), CenterPoint.Z);
                    // Only a full 360° sweep is rotated by AxisAngle; every other arc stays in the
                    // unrotated frame before being moved to the centre.
                    if (SweepAngle == 360)//如果是整椭圆则绕长轴旋转
                        Point.Rotate(AxisAngle * (float)Math.PI / 180);
                    Point.Move(CenterPoint.X, CenterPoint.Y);
                    lstPoint.Add(Point);
                    dTheta += dTheta_instant;
                }
            }
            else//逆时针
            {
                theta = (StartAngle - SweepAngle) * (float)Math.PI / 180;
                while (dTheta > theta)
                {
                    LorderiaPoint Point = new LorderiaPoint(r_and * (float)Math.Cos(dTheta), r_fix * (float)Math.Sin(dTheta), CenterPoint.Z);
                    if (SweepAngle == 360)
                        Point.Rotate(AxisAngle * (float)Math.PI / 180);
                    Point.Move(CenterPoint.X, CenterPoint.Y);
                    lstPoint.Add(Point);
                    dTheta -= dTheta_instant;
                }
            }
            // The walk ends on the end angle, unless its last step already reached it.
            if (lstPoint.Count > 0)
            {
                LorderiaPoint end = new LorderiaPoint(r_and * (float)Math.Cos(theta), r_fix * (float)Math.Sin(theta), CenterPoint.Z);
                if (SweepAngle == 360)
                    end.Rotate(AxisAngle * (float)Math.PI / 180);
                end.Move(CenterPoint.X, CenterPoint.Y);
                if (!end.EqualXY(lstPoint[lstPoint.Count - 1]))
                    lstPoint.Add(end);
            }
            // With a zero sweep the walk never runs, so nothing is added here or below and the
            // list comes back empty.
            bool bRemove = false;
            // While more than two points remain, trailing points that repeat the first one are
            // dropped, and the result is then treated as closed.
            while (lstPoint.Count > 2 && lstPoint[0].EqualXY(lstPoint[lstPoint.Count - 1]))
            {
                lstPoint.RemoveAt(lstPoint.Count - 1);
                bRemove = true;
            }
            float m_angle = SweepAngle * (float)Math.PI / 180;
            // A sweep of ±360° also counts as closed.
            if (Math.Abs(m_angle - 2 * (float)Math.PI) < 0.00001 ||
                Math.Abs(m_angle + 2 * (float)Math.PI) < 0.00001)
                bRemove = true;
            // A closed result gets a copy of its first point appended, so it ends where it starts.
            if (bRemove && lstPoint.Count > 0)
                lstPoint.Add(new LorderiaPoint(lstPoint[0].X, lstPoint[0].Y));
            return lstPoint;
        }

        private int getCircleN()
        {
            // The segment count is 20 per unit of MajorLength, truncated and clamped to 10..100:
            // length 2 gives 40, and length 8 gives 100.
            int n = (int)(MajorLength * 20);
            if (n < 10)
                n = 10;
            if (n > 100)
                n = 100;
            return n;
        }
        #endregion

    }
}
