/*
 * Models a three-cornered face as a shape, with three corner points the constructor always creates
 * so that copying can write into them in place. Its binary form is the base shape data followed,
 * for each corner in order, by a presence flag and, when the flag is set, the point's own data.
 * Deserialize reads the same sequence and must match Serialize step for step. The first corner
 * also serves as the shape's base point.
 */
using System.IO;

namespace Lorderia.Framework.Shapes
{
	/// <summary>
	/// 3D Face 类
	/// </summary>
    public class Lorderia3DFace : LorderiaShape, Lorderia.Framework.Serialize.IBinarySerializable
	{		 
		/// <summary>
		/// After construction no corner is null, but Deserialize sets a corner to null when its
		/// presence flag is false.
		/// </summary>
		LorderiaPoint m_lorderiaPoint1;
		LorderiaPoint m_lorderiaPoint2;
		LorderiaPoint m_lorderiaPoint3;
		private bool m_bEqualFlag;

		/// <summary>
		/// 面的第一个角点
		/// </summary>
        public LorderiaPoint FirstCornerPoint
        {
            get { return m_lorderiaPoint1; }
            set { m_lorderiaPoint1 = value; }
        }
		/// <summary>
		/// 面的第二个角点
		/// </summary>
        public LorderiaPoint SecondCornerPoint
        {
            get { return m_lorderiaPoint2; }
            set { m_lorderiaPoint2 = value; }
        }
		/// <summary>
		/// 面的第三个角点
		/// </summary>
        public LorderiaPoint ThirdCornerPoint
        {
            get { return m_lorderiaPoint3; }
            set { m_lorderiaPoint3 = value; }
        }

        /// <summary>
        /// 获取图形类型
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            set 
            {
                entityType = value;
            }
            get
            {
                // The getter always reports ThreeDFace; nothing here reads the value the setter
                // stores in entityType.
                return LorderiaShapeType.ThreeDFace;
            }
 
        }

        /// <summary>
        /// 获取基本点坐标
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Built from the first corner each time the property is read.
                return new LorderiaPointReadOnly(this.m_lorderiaPoint1);
            }

        }

		/// <summary>
		/// 获取或设置入囤标志
		/// </summary>
        public override bool EqualFlag
        {
            get
            {
                return m_bEqualFlag;
            }
            set
            {
                m_bEqualFlag = value;
            }

        }

        /// <summary>
        /// 创建一个实例
        /// </summary>
        public Lorderia3DFace()
            : base()
        {
            m_lorderiaPoint1 = new LorderiaPoint();
            m_lorderiaPoint2 = new LorderiaPoint();
            m_lorderiaPoint3 = new LorderiaPoint();

        }
        #region 公有方法

        /// <summary>
        /// 拷贝函数
        /// </summary>
        /// <param name="sourceShape"></param>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            Lorderia3DFace lorderia3dFace = (Lorderia3DFace)sourceShape;
            // Writes into this face's own corner objects instead of taking the source's
            // references. The cast throws InvalidCastException when the source is not a 3D face.
            m_lorderiaPoint1.Copy(lorderia3dFace.FirstCornerPoint);
            m_lorderiaPoint2.Copy(lorderia3dFace.SecondCornerPoint);
            m_lorderiaPoint3.Copy(lorderia3dFace.ThirdCornerPoint);
           
        }

		/// <summary>
		/// 重新实现ToString方法
		/// </summary>
		/// <returns>返回包含图形参数的的字符串</returns>
        public override string ToString()
        {
                // Each corner goes on its own line, and every line ends with CRLF.
                return "点1:" + m_lorderiaPoint1.ToString () + "\r\n"
                    + "点2:" + m_lorderiaPoint2.ToString() + "\r\n"
                    + "点3:" + m_lorderiaPoint3.ToString() + "\r\n";
        }

        #endregion

		#region IBinarySerializable 成员
		public override void Serialize(BinaryWriter writer,float serializeVersion)
		{
			base.Serialize(writer,serializeVersion);
			// A false flag stands for a null corner and tells the reader that no point data
			// follows.
			if(m_lorderiaPoint1 == null)
				writer.Write(false);
			else
			{
				writer.Write(true);
				m_lorderiaPoint1.Serialize(writer);
			}

			if(m_lorderiaPoint2 == null)
				writer.Write(false);
			else
			{
				writer.Write(true);
				m_lorderiaPoint2.Serialize(writer);
			}

			if(m_lorderiaPoint3 == null)
				writer.Write(false);
			else
			{
				writer.Write(true);
				m_lorderiaPoint3.Serialize(writer);
			}
		}

		public override void Deserialize(BinaryReader reader,float deserializeVersion)
		{
			base.Deserialize(reader,deserializeVersion);
			// A true flag fills the existing corner object in place; a false flag leaves that
			// corner null.
			if(reader.ReadBoolean())
				m_lorderiaPoint1.Deserialize(reader);
			else
				m_lorderiaPoint1 = null;

			if(reader.ReadBoolean())
				m_lorderiaPoint2.Deserialize(reader);
			else
				m_lorderiaPoint2 = null;

			if(reader.ReadBoolean())
				m_lorderiaPoint3.Deserialize(reader);
			else
				m_lorderiaPoint3 = null;
		}
		#endregion
	}

}
