/*
 * Models a point shape with three float coordinates, exposed as X, Y and Z and returned as a new
 * read-only base point. Copying, text formatting and binary serialization each read or write the
 * same three fields. The binary form writes the base shape's data first and then X, Y, Z in that
 * order, and Deserialize reads them back in the same order.
 */
using System.Text;

using System.IO;
using Lorderia.Framework.Serialize;
using Lorderia.Framework.Shapes;
using System.Globalization;

namespace Lorderia.Framework.Shapes
{
    public class LorderiaDot : LorderiaShape, IBinarySerializable
    {

        #region private data
        /// <summary>
        /// These back X, Y and Z and stay zero until they are set, copied from another dot or read
        /// from a stream.
        /// </summary>
        float m_Num1 = 0;
        float m_Num2 = 0;
        float m_Num3 = 0;
        /// <summary>
        /// This backs EqualFlag, and no other member of this class reads or writes it.
        /// </summary>
        private bool bk;
        #endregion

        #region Methods
        public float X
        {
            get { return m_Num1; }
            set { m_Num1 = value; }
        }
        public float Y
        {
            get { return m_Num2; }
            set { m_Num2 = value; }
        }

        public float Z
        {
            get { return m_Num3; }
            set { m_Num3 = value; }
        }

        public override LorderiaPointReadOnly BasePoint
        {
            // Each call builds a new point from the current values, so later changes to X, Y or Z
            // do not alter a value that was already returned.
            get { return new LorderiaPointReadOnly(m_Num1, m_Num2, m_Num3); }
        }


        public override bool EqualFlag
        {
            get
            {
                return bk;
            }
            set
            {
                bk = value;
            }
        }


        public override LorderiaShapeType ShapeType
        {
            get
            {
                // The getter always reports Dot, whatever value the setter stores in the base
                // entity type.
                return LorderiaShapeType.Dot;
            }
            set
            {
                base.entityType = value;
            }
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // The source must be a LorderiaDot; any other shape makes this cast throw.
            LorderiaDot dotShape = (LorderiaDot)sourceShape;
            this.X = dotShape.X;
            this.Y = dotShape.Y;
            this.Z = dotShape.Z;
        }

        public override string ToString()
        {
            string[] items = new string[3] {
						                m_Num1.ToString(CultureInfo.CurrentCulture),
						                m_Num2.ToString(CultureInfo.CurrentCulture),
						                m_Num3.ToString(CultureInfo.CurrentCulture) };

            // The three values are formatted in the current culture and passed to the format
            // string as its arguments 0, 1 and 2.
            return string.Format(CultureInfo.CurrentCulture, CCulture.GetString(-1706777248), items);
        }

        #endregion

        #region IBinarySerializable 鎴愬憳
        public override void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            // These writes must follow the base data and keep the X, Y, Z order that Deserialize
            // reads back. For example, a dot at 1, 2, 3 adds three 4-byte singles after the base
            // shape's bytes.
            writer.Write(m_Num1);
            writer.Write(m_Num2);
            writer.Write(m_Num3);
        }

        public override void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            m_Num1 = reader.ReadSingle();
            m_Num2 = reader.ReadSingle();
            m_Num3 = reader.ReadSingle();
        }
        #endregion
    }
}
