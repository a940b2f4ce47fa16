/*
 * Holds a grid of float samples, Height rows by Width columns in one flat array, together with a
 * reference point, and is a LorderiaShape that always reports itself as a height map. The buffer
 * is created by InitializeBuffer, which sets both dimensions, or is replaced wholesale by
 * CopyShape and Deserialize. GetDataBuffer hands out the live array, so writes through it change
 * this shape. Serialize and Deserialize must stay in step: after the base fields they carry height
 * and width, then a presence flag plus the location, then a presence flag plus a length-prefixed
 * run of floats.
 */
using System;
using Lorderia.Framework.Serialize;
using System.IO;
using System.Globalization;
namespace Lorderia.Framework.Shapes
{
    public class LorderiaHeightMap : LorderiaShape ,IBinarySerializable
    {
        #region Member Fields

        /// <summary>
        /// 灰度数组 单位为ppm
        /// </summary>
        float[] m_data;

        /// <summary>
        /// 高度
        /// </summary>
        int m_height;

        /// <summary>
        /// 宽度
        /// </summary>
        int m_width;
        /// <summary>
        /// 基准点
        /// </summary>
        LorderiaPoint m_location;

        /// <summary>
        /// Backs EqualFlag; nothing else in this class reads or writes it.
        /// </summary>
        bool m_equalFlag;

        #endregion

        #region Public Properties

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get
            {
                return m_height;
            }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get
            {
                return m_width;
            }
        }

        /// <summary>
        /// 基准点
        /// </summary>
        public LorderiaPoint Location
        {
            get
            {
                return m_location;
            }
            set
            {
                m_location = value;
            }
        }

        /// <summary>
        /// The getter returns HeightMap whatever was set; the setter only stores into
        /// base.entityType.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get            
            {
                return LorderiaShapeType.HeightMap;
            }
            set
            {
                base.entityType = value;
            }
        }
        /// <summary>
        /// Gets the 'base' point location of the shape.
        /// </summary>
        /// <value>Returns the location of the height map - readonly copy.</value>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Wraps m_location in a new read-only object on every call.
                return new LorderiaPointReadOnly(m_location);
            }
        }

        /// <summary>
        /// Is shape an equal reference to another shape.
        /// </summary>
        public override bool EqualFlag
        {
            get => m_equalFlag;
            set => m_equalFlag = value;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public LorderiaHeightMap()
        {
            m_location = new LorderiaPoint();
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // Throws InvalidCastException when the source is not a height map. The location object
            // is shared with the source rather than duplicated, while the samples are copied into
            // a fresh array sized Height times Width.
            LorderiaHeightMap source = (LorderiaHeightMap)sourceShape;
            this.m_height = source.Height;
            this.m_width = source.Width;
            this.m_location = source.Location;
            float[] sourceData = source.GetDataBuffer();
            this.m_data = sourceData == null ? null : new float[this.m_height * this.m_width];
            if (sourceData != null)
                sourceData.CopyTo(this.m_data, 0);
        }

        public override string ToString()
        {
            return CCulture.GetString(-1706776890) +
                this.m_height.ToString(CultureInfo.InvariantCulture) +
                CCulture.GetString(-1706776855) + this.m_width.ToString(CultureInfo.InvariantCulture) +
                CCulture.GetString(-1706776838) + this.m_data.Length.ToString(CultureInfo.InvariantCulture) +
                CCulture.GetString(-1706777081) + this.m_location.ToString() + CCulture.GetString(-1706777240);
        }

        /// <summary>
        /// Discards any earlier samples and allocates a zeroed array of height*width; for example,
        /// 3 by 4 gives 12 floats in one flat block.
        /// </summary>
        public void InitializeBuffer(int height, int width)
        {
            this.m_height = height;
            this.m_width = width;
            this.m_data = new float[height * width];
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, or null if no buffer exists yet.
        /// </summary>
        public float[] GetDataBuffer()
        {
            return this.m_data;
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            writer.Write(this.m_height);
            writer.Write(this.m_width);
            if (this.m_location == null)
                writer.Write(false);
            else
            {
                writer.Write(true);
                m_location.Serialize(writer);
            }
                
            if (this.m_data == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                // The element count is written even though it equals height*width, so Deserialize
                // can validate it before allocating.
                writer.Write(this.m_data.Length);
                for (int i = 0; i < this.m_data.Length; i++)
                {
                    writer.Write(this.m_data[i]);
                }
            }
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            this.m_height = reader.ReadInt32();
            this.m_width = reader.ReadInt32();
            // When the flag is set, the location is read into the existing point object.
            if (reader.ReadBoolean())
                this.m_location.Deserialize(reader);
            else
                this.m_location = null;
            if (reader.ReadBoolean())
            {
                int num = reader.ReadInt32();
                Stream stream = reader.BaseStream;
                // Rejects three cases: a negative count, a count that differs from height*width
                // (multiplied as long so large dimensions cannot wrap), and, on seekable streams,
                // a count needing more bytes than remain at four per float. For example, 3 by 4
                // requires exactly 12 floats and at least 48 bytes left.
                if (num < 0 || (long)num != (long)this.m_height * this.m_width
                    || (stream.CanSeek && num > (stream.Length - stream.Position) / sizeof(float)))
                {
                    throw new InvalidDataException();
                }
                this.m_data = new float[num];
                for (int i = 0; i < num; i++)
                {
                    this.m_data[i] = reader.ReadSingle();
                }
            }
            else
                this.m_data = null;
        }


        #endregion
    }
}
