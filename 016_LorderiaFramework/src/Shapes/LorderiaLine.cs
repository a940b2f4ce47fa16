#region Namespaces.

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;

using Lorderia.Framework.Serialize;
using Lorderia.Framework.Util;
using Lorderia.Framework.Shapes.Manipulator;
//450文件引入
using LORDERIA.ObjectLibrary;

#endregion

namespace Lorderia.Framework.Shapes
{
	/// <summary>
	/// Represents a line, a bounded portion of a line bounded by two points.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Internally <see cref="LorderiaLine"/> uses <see cref="LorderiaPointReadOnly"/>
	/// structure and <see cref="Lorderia.Geometry.LineReadOnly"/> structure. For
	/// using the <see cref="LorderiaLine"/> class efficiently, we suggest you to read
	/// the help of <see cref="LorderiaPointReadOnly"/> structure and 
	/// <see cref="Lorderia.Geometry.LineReadOnly"/> structure before using
	/// the <see cref="LorderiaLine"/> class. Also we suggest reading the
	/// help of <see cref="LorderiaShape"/> class.
	/// </para>
	/// </remarks>
	[Serializable]
	public class LorderiaLine : LorderiaShape, IBinarySerializable
	{
			private LorderiaPoint endPt;
			//Lorderia2005-555，引入ETL2004的属性
            private LorderiaPoint startPt;
            private LorderiaPoint startPt_Vision;
            private LorderiaPoint endPt_Vision;

			private SerializationInfo info;
			private StreamingContext context;
			private bool equalFlag;

		#region Public Constructors

		/// <overloads>
		/// Initializes a new instance of the <see cref="LorderiaLine"/> class.
		/// </overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="LorderiaLine"/> class.
		/// </summary>
		public LorderiaLine()
		{
			StartPoint = new LorderiaPoint();
			EndPoint = new LorderiaPoint();
            startPt = new LorderiaPoint();
            endPt = new LorderiaPoint();
            StartPoint_Vision = new LorderiaPoint();
            EndPoint_Vision = new LorderiaPoint();
            startPt_Vision = new LorderiaPoint();
            endPt_Vision = new LorderiaPoint();
			entityType = LorderiaShapeType.Line;
		}

        /// <summary>
        /// 组合Line
        /// </summary>
        /// <param name="_startPoint">起点</param>
        /// <param name="_endPoint">终点</param>
        public LorderiaLine(LorderiaPoint _startPoint, LorderiaPoint _endPoint)
        {
            // This overload stores the given point instances themselves, so later changes to them
            // move the line, and the vision points stay null.
            startPt = _startPoint;
            endPt = _endPoint;
            entityType = LorderiaShapeType.Line;
        }

		#endregion // Public Constructors

		#region Public Properties

		/// <summary>
		/// Gets or sets the start point of the line which is a bounded portion of 
		/// a line created by two points.
		/// </summary>
		/// <value>
		/// <para>
		/// The default value of StartPoint property is (0.000, 0.000).
		/// </para>
		/// <para>
		/// Line is a bounded portion of the straight line bounded by two points.
		/// The StartPoint and <see cref="EndPoint"/> represents those two points
		/// that form a line. If StartPoint is (0.000, 0.000) and 
		/// <see cref="EndPoint"/> is (10.000, 10.000) the line will be - 
        /// a portion of the line between (0.000, 0.000) and (10.000, 10.000).
		/// </para>
		/// </value>
		/// <remarks>
		/// <para>
		/// <b>Direction of a line</b> : In Lorderia, we say a line having a direction
		/// if the line is a bounded portion of a <see cref="Lorderia.Geometry.LineReadOnly"/>
		/// (i.e. unbounded line). Example - A line having <see cref="StartPoint"/> as
		/// (20.000, 20.000) and <see cref="EndPoint"/> as (10.000, 10.000) will
		/// have a direction from (20.000, 20.000) to (10.000, 10.000). Whereas
		/// a line having <see cref="StartPoint"/> as (10.000, 10.000) and 
		/// <see cref="EndPoint"/> as (20.000, 20.000) will have a direction from
		/// (10.000, 10.000) to (20.000, 20.000).
		/// </para>
		/// <para>
		/// Using StartPoint, we can both set and retrieve the start point of the line. 
		/// </para>
		/// </remarks>
		public LorderiaPoint StartPoint
		{
			get { return startPt; }
            set { startPt = value; }
		}

		/// <summary>
		/// Gets or sets the end point of a line segment which is a bounded portion of 
		/// a line created by two points.
		/// </summary>
		/// <value>
		/// <para>
		/// The default value of EndPoint property is (0.000, 0.000).
		/// </para>
		/// <para>
		/// Line is a bounded portion of the straight line bounded by two points.
		/// The <see cref="StartPoint"/> and EndPoint represents those two points
		/// that form a line. If StartPoint is (0.000, 0.000) and 
		/// EndPoint is (10.000, 10.000) the line will be - 
        /// a portion of the line between (0.000, 0.000) and (10.000, 10.000).
		/// </para>
		/// </value>
		/// <remarks>
		/// <para>
		/// <b>Direction of a line</b> : In Lorderia, we say a line having a direction
		/// if the line is a bounded portion of a <see cref="Lorderia.Geometry.LineReadOnly"/>
		/// (i.e. unbounded line). Example - A line having StartPoint as
		/// (20.000, 20.000) and EndPoint as (10.000, 10.000) will
		/// have a direction from (20.000, 20.000) to (10.000, 10.000). Whereas
		/// a line having StartPoint as (10.000, 10.000) and 
		/// EndPoint as (20.000, 20.000) will have a direction from
		/// (10.000, 10.000) to (20.000, 20.000).
		/// </para>
		/// <para>
		/// Using EndPoint, we can both set and retrieve the end point of the line. 
		/// </para>
		/// </remarks>
		public LorderiaPoint EndPoint
		{
			get { return endPt; }
			set { endPt = value; }
		}

		/// <summary>
		/// Gets or sets the start point location of the vision, in 10 microns.
		/// </summary>
        public LorderiaPoint StartPoint_Vision
        {
            get { return startPt_Vision; }
            set { startPt_Vision = value; }
        }


		/// <summary>
		/// Gets or sets the end point location of the vision, in 10 microns.
		/// </summary>
        public LorderiaPoint EndPoint_Vision
        {
            get { return endPt_Vision; }
            set { endPt_Vision = value; }
        }

		/// <summary>
		/// Gets an instance of <see cref="LorderiaShapeType"/> enumeration indicating 
		/// the type of the LorderiaShape, derived from <see cref="LorderiaShape"/> class.
		/// </summary>
		public override LorderiaShapeType ShapeType
		{
			get { return LorderiaShapeType.Line; }
			// The setter only changes the base field; the getter always reports Line.
			set { entityType = value; }
		}

		/// <summary>
		/// Gets a point indicating the possible center of a <see cref="LorderiaLine"/>, 
		/// a location within the <see cref="LorderiaLine"/> bounding by the
		/// same quantity on each dimension.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Line is a bounded portion of the straight line bounded by two points.
		/// The <see cref="StartPoint"/> and <see cref="EndPoint "/> represents those two points
		/// that form a line. If <see cref="StartPoint"/> is (0.000, 0.000) and 
		/// <see cref="EndPoint"/> is (10.000, 10.000) the line will be - 
		/// a portion of the line between (0.000, 0.000) and (10.000, 10.000). 
		/// The BasePoint will be (5.000, 5.000).
		/// </para>
		/// </remarks>
		public override LorderiaPointReadOnly BasePoint
		{
			get 
            {
				// The midpoint is computed on every read, so it follows changes to the start and
				// end points.
				return new LorderiaPointReadOnly(Lorderia.Framework.Util.PointUtil.MidPoint(startPt, endPt));}
		}

        //2006-3-24 added to compatible with Line shape on LORDERIA2005
        public override bool EqualFlag
        {
            get
            {
                return equalFlag;
            }
            set
            {
                equalFlag = value;
            }
        }
		#endregion // Public Properties

		#region Protected Methods

		/// <summary>
		/// LorderiaLine's custom copy method, copies the internal data and store it in
		/// a new memory space.
		/// </summary>
		/// <param name="sourceShape">Source LorderiaLine object to be copied.</param>
		protected override void CopyShape(LorderiaShape sourceShape)
		{
			// The points are copied in place, so this line's point instances must be non-null
			// before copying.
			LorderiaLine sourceLine = (LorderiaLine)sourceShape;
			//处理startPoint,endPoint
			StartPoint.Copy(sourceLine.StartPoint);
			EndPoint.Copy(sourceLine.EndPoint);
		}

		#endregion // Protected Methods

		#region Public Methods

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		/// <remarks>
		/// Sample return value - "Line : StartPoint = (0.000, 0.000), EndPoint = (10.000, 10.000)"
		/// </remarks>
		public override string ToString()
		{
			return "Line : StartPoint = (" + startPt.ToString() + "), EndPoint = (" + endPt.ToString() + ")";
		}
        /// <summary>
        /// 序列化，不标备无法序列化的“startPoint、endPoint”。done by V2005
        /// </summary>
        /// <param name="writer">Specified BinaryWriter.</param>
        /// <param name="serializeVersion">Serialize version.</param>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            //序列化基类
            base.Serialize(writer, serializeVersion);
            //Serialize内部类对象,参考LinearArea
            if (startPt == null)
            {
                // A boolean flag before each point lets Deserialize restore a null point; the
                // writes must match the reads in Deserialize in the same order.
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                startPt.Serialize(writer);        
            }
            if (endPt == null)
            {
                writer.Write(false);                
            }
            else
            {
                writer.Write(true);
                endPt.Serialize(writer);
            }
        }

        /// <summary>
        /// 反序列化，有null判断 done by V2005
        /// </summary>
        /// <param name="reader">Specified BinaryReader.</param>
        /// <param name="deserializeVersion">DeSerialize version.</param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            if (reader.ReadBoolean())
            {
                // Deserialization fills the existing point instance, so startPt must already exist
                // when the flag is true.
                startPt.Deserialize(reader);
            }
            else
            {
                startPt = null;
            }
            if (reader.ReadBoolean())
            {
                endPt.Deserialize(reader);
            }
            else
            endPt = null;
        }
		#region Works with Lorderia.Framework.Serialize

        /// <summary>
        /// Serialization constructor
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public LorderiaLine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.info = info;
            this.context = context;
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

		#endregion // Works with Lorderia.Framework.Serialize

        /// <summary>
        /// Returns a deep copy of this instance.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public override LorderiaShape Clone()
        {
            LorderiaLine lorderiaLineClone = new LorderiaLine();
            this.CopyEntityFields(lorderiaLineClone);
            // Cloned points are assigned so the copy shares no point instance with this line.
            lorderiaLineClone.StartPoint = this.StartPoint.Clone();
            lorderiaLineClone.EndPoint = this.EndPoint.Clone();

            return lorderiaLineClone;
        }

		/// <summary>
		/// Returns the extents like the lower left     
		/// and upper right points of the source line.
		/// </summary>
		/// <param name="entityLowerLeftPt">The lower left point of the bounding box
		/// encompassing this LorderiaLine.</param>
		/// <param name="entityUpperRightPt">The upper right point of the bounding box
		/// encompassing this LorderiaLine.</param>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			//查找点的边界处理x坐标,2005-6-17
            if (startPt.X < endPt.X)
            {
                entityLowerLeftPt.X = startPt.X;
                entityUpperRightPt.X = endPt.X;
            }
            else
            {
                entityUpperRightPt.X = startPt.X;
                entityLowerLeftPt.X = endPt.X;
            }

			//处理Y坐标.
            if (startPt.Y < endPt.Y)
            {
                entityLowerLeftPt.Y = startPt.Y;
                entityUpperRightPt.Y = endPt.Y;
            }
            else
            {
                entityUpperRightPt.Y = startPt.Y;
                entityLowerLeftPt.Y = endPt.Y;
            }

			return true;
		}

        /// <summary>
        /// Returns the 3D extents of line like the lower left and upper right points
        /// in the organisation coordinate system of the source <see cref="LorderiaLine"/>.
        /// </summary>
        /// <param name="entityLowerLeftPt">The lower left point of the bounding box containing
        /// the source <see cref="LorderiaLine"/>.</param>
        /// <param name="entityUpperRightPt">The upper right point of the bounding box containing
        /// the source <see cref="LorderiaLine"/>.</param>
        /// <returns>Returns true if the extents of the line is successfully found.</returns>
        public override bool FindExtents3D(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
			//查找点的边界处理x坐标,2005-6-17
            if (startPt.X < endPt.X)
            {
                entityLowerLeftPt.X = startPt.X;
                entityUpperRightPt.X = endPt.X;
            }
            else
            {
                entityUpperRightPt.X = startPt.X;
                entityLowerLeftPt.X = endPt.X;
            }

			//处理Y坐标.
            if (startPt.Y < endPt.Y)
            {
                entityLowerLeftPt.Y = startPt.Y;
                entityUpperRightPt.Y = endPt.Y;
            }
            else
            {
                entityUpperRightPt.Y = startPt.Y;
                entityLowerLeftPt.Y = endPt.Y;
            }

			//处理Z坐标.
            if (startPt.Z < endPt.Z)
            {
                entityLowerLeftPt.Z = startPt.Z;
                entityUpperRightPt.Z = endPt.Z;
            }
            else
            {
                entityUpperRightPt.Z = startPt.Z;
                entityLowerLeftPt.Z = endPt.Z;
            }

			return true;
 
        }
		#endregion // Public Methods

		#region 点在线上的判断
		private double xmult(double x1, double y1, double x2, double y2, double x0, double y0)
		{
			// The cross product of (p1 - p0) and (p2 - p0) is twice the signed area of the
			// triangle.
			return (x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0);
		}

		private double area_triangle(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			return Math.Abs(xmult(x1, y1, x2, y2, x3, y3)) / 2.0;
		}

		private double dis_ptoline(double x1, double y1, double x2, double y2, double ex, double ey)
		{
			double dismode, a, b, c, dis1, dis2;
			dismode = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
			dis1 = Math.Sqrt((x2 - ex) * (x2 - ex) + (y2 - ey) * (y2 - ey));
			dis2 = Math.Sqrt((x1 - ex) * (x1 - ex) + (y1 - ey) * (y1 - ey));
			// a is the perpendicular distance to the infinite line: twice the area divided by the
			// base. A zero-length line divides by zero here.
			a = area_triangle(x1, y1, x2, y2, ex, ey) * 2 / dismode;
			b = Math.Sqrt(dis2 * dis2 - a * a);
			c = Math.Sqrt(dis1 * dis1 - a * a);
			// If the foot of the perpendicular falls outside the segment, the nearer endpoint
			// distance is used. For example, segment (0,0)-(10,0) and point (13,4) give 5, not 4.
			if (b > dismode || c > dismode)
			{
				if (dis2 > dis1)
					return dis1;
				else
					return dis2;
			}
			else
				return a;
		}
		/// <summary>
		/// 判断点是否线上，允许的误差为4个Vision
		/// </summary>
		/// <param name="StartPtEx">Start point of the line.</param>
		/// <param name="EndPtEx">End point of the line.</param>
		/// <param name="targetPtEx">Point to test.</param>
		/// <returns>True if the point lies on the line within the tolerance.</returns>
		public bool IsPointAtLine(LORDERIAPointEx StartPtEx, LORDERIAPointEx EndPtEx, PointVal_t targetPtEx)
		{
			// The tolerance is 4 units in the caller's coordinates; a distance of exactly 4 counts
			// as off the line.
			double dis0 = 4;
			double dis = dis_ptoline(StartPtEx.X, StartPtEx.Y, EndPtEx.X, EndPtEx.Y, targetPtEx.x, targetPtEx.y);

			if (dis < dis0)
			{
				return true;
			}
			return false;
		}
		#endregion
	}
}
