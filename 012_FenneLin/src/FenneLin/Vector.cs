/*
 * Holds a 3D float point or direction with an optional weight, length, normal and index, and
 * supplies the vector arithmetic used on it: length, normalization, cross and dot products,
 * scaling and a 0–360 degree heading in the XY plane. Equality is tolerant: positions must agree
 * within 0.0001 per axis, and when both sides have normals their directions must be within 35
 * degrees, with a normal whose Index exceeds 1 treated as a sum of that many normals. Every Equals
 * call with a Vector argument updates static state shared by all instances: a call counter and the
 * last compared pair. Serialization and the byte loader carry only X, Y and Z.
 */
using System;

using System.Runtime.Serialization;
namespace FenneLin
{
    [Serializable()]
    public class Vector:ISerializable
    {
        /// <summary>
        /// Counts Equals calls that reach a non-null Vector argument, whether they return true or
        /// false; shared by every instance and never reset here.
        /// </summary>
        private static int Count = 0;

        #region 成员参数
        /// <summary>
        /// Backing field for LastV1: the receiver of the most recent Equals call with a Vector
        /// argument.
        /// </summary>
        private static Vector lastV11;

        /// <summary>
        /// Backing field for LastV2: the argument of that same Equals call.
        /// </summary>
        private static Vector lastV21;

        public static Vector LastV1
        {
            get { return lastV11; }
            private set { lastV11 = value; }
        }

        public static Vector LastV2
        {
            get { return lastV21; }
            private set { lastV21 = value; }
        }
        #endregion

        /// <summary>
        /// X
        /// </summary>
        private float m_X;
        /// <summary>
        /// Y
        /// </summary>
        private float m_Y;
        /// <summary>
        /// Z
        /// </summary>
        private float m_Z;

        /// <summary>
        /// 权重数值
        /// </summary>
        private float m_w;
        /// <summary>
        /// 控制线的长度
        /// </summary>
        private float m_l;
        
        /// <summary>
        /// 法向，默认为空
        /// </summary>
        private Vector m_normal;

        /// <summary>
        /// 点云索引
        /// </summary>
        private int m_index;

        #region 属性值
        /// <summary>
        /// X
        /// </summary>
        public float X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        /// <summary>
        /// Y
        /// </summary>
        public float Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        /// <summary>
        /// Z
        /// </summary>
        public float Z
        {
            get { return m_Z; }
            set { m_Z = value; }
        }

        /// <summary>
        /// 权重值
        /// </summary>
        public float W
        {
            get { return m_w; }
            set { m_w = value; }
        }

        /// <summary>
        /// 控制棱线的长度
        /// </summary>
        public float L
        {
            get { return m_l; }
            set { m_l = value; }
        }

        /// <summary>
        /// 法向量
        /// </summary>
        public Vector Normal
        {
            get { return m_normal; }
            set { m_normal = value; }
        }

        /// <summary>
        /// 索引值
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// 长度
        /// </summary>
        public float Length
        {
            get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

       /// <summary>
       /// 长度的平方
       /// </summary>
        public float LengthSq
        {
            get { return X * X + Y * Y + Z * Z; }
        }


        public float this[int x]
        {
            get
            {
                // Maps 0, 1 and 2 to X, Y and Z; any other index throws
                // ArgumentOutOfRangeException on both get and set.
                switch (x)
                {
                    case 0:
                        {
                            return X;
                        }
                    case 1:
                        {
                            return Y;
                        }
                    case 2:
                        {
                            return Z;
                        }
                }
                throw new ArgumentOutOfRangeException();
            }

            set
            {
                switch (x)
                {
                    case 0:
                        {
                            X = value;
                            break;
                        }
                    case 1:
                        {
                            Y = value;
                            break;
                        }
                    case 2:
                        {
                            Z = value;
                            break;
                        }
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion
        #region 构造函数
        /// <summary>
        /// Starts at the origin; W, L and Index stay 0 and Normal stays null.
        /// </summary>
        public Vector()
            : this(0f, 0f, 0f)
        {

        }

        public Vector(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Copies position and Index and gives the copy its own Normal, built recursively through
        /// this constructor, so changing one normal leaves the other alone; W and L are not copied
        /// and stay 0. A null argument throws.
        /// </summary>
        public Vector(Vector other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;

            if (other.Normal != null)
            {
                Normal = new Vector(other.Normal);
            }

            Index = other.Index;
        }

        /// <summary>
        /// 根据初始偏移地址拷贝内存数据到xyz
        /// </summary>
        public void Load(byte[] data, int offset)
        {
            // Reads three consecutive 4-byte floats, X then Y then Z, so data needs at least
            // offset + 12 bytes or Array.Copy throws; BitConverter decodes in the machine's byte
            // order. E.g. offset 8 reads X from bytes 8–11, Y from 12–15 and Z from 16–19.
            byte[] buffer = new byte[sizeof(float)];
            Array.Copy(data, offset, buffer, 0, sizeof(float));
            X = BitConverter.ToSingle(buffer, 0);
            offset += sizeof(float);

            Array.Copy(data, offset, buffer, 0, sizeof(float));
            Y = BitConverter.ToSingle(buffer, 0);
            offset += sizeof(float);

            Array.Copy(data, offset, buffer, 0, sizeof(float));
            Z = BitConverter.ToSingle(buffer, 0);
        }

        #endregion
        #region 运算符重载

        /// <summary>
        /// 矢量归一化
        /// </summary>
        public void Normalize()
        {
            float lenSq = LengthSq;
            // Rescales in place only when the squared length is above float.Epsilon and outside
            // 0.9999–1.0001, so a zero vector and a nearly unit vector are left untouched. E.g.
            // (3, 4, 0): lenSq 25, inv 0.2, result (0.6, 0.8, 0).
            if (lenSq > float.Epsilon && (lenSq > 1.0001f || lenSq < 0.9999f))
            {
                float inv = 1.0f / (float)Math.Sqrt(lenSq);
                X *= inv;
                Y *= inv;
                Z *= inv;
            }
        }

        public Vector Normalized()
        {
            // Returns a new vector and leaves this one unchanged; unlike Normalize it also
            // rescales near-unit vectors, and a vector with squared length at or below
            // float.Epsilon comes back as a plain copy. The result has no Normal, and its Index, W
            // and L are 0.
            float lenSq = LengthSq;
            if (lenSq > float.Epsilon)
            {
                // lenSq is reused here to hold the reciprocal of the length.
                lenSq = (float)(1.0 / Math.Sqrt(lenSq));
                return new Vector(X * lenSq, Y * lenSq, Z * lenSq);
            }
            return new Vector(X, Y, Z);
        }

        public void AddThis(Vector v)
        {
            X += v.X;
            Y += v.Y;
            Z += v.Z;
        }

        public void MultiplyThis(float scalar)
        {
            X *= scalar;
            Y *= scalar;
            Z *= scalar;
        }
        #endregion

        #region XY平面与X轴的夹角
        /// <summary>
        /// XY平面与X轴的夹角
        /// </summary>
        public double AngleXY()
        {
            // Takes the acute angle asin(|Y| / hypotenuse) and moves it into the quadrant given by
            // the signs of X and Y, giving degrees counterclockwise from the positive X axis in
            // [0, 360). E.g. (-1, 1): 45 becomes 135. Points on an axis fall to the first matching
            // branch, so (-1, 0) gives 180 and (0, -1) gives 270. At the origin the hypotenuse is
            // 0, asin receives NaN and NaN is returned.
            double hypotenuse = Math.Sqrt(this.X * this.X + this.Y * this.Y);
            double angle0 = Math.Asin(Math.Abs(this.Y) / hypotenuse);

            if ((((this.X >= 0) && (this.Y >= 0))))
            {
            }
            else if ((((this.X <= 0) && (this.Y >= 0))))
            {
                angle0 = Math.PI - angle0;
            }
            else if ((((this.X <= 0) && (this.Y <= 0))))
            {
                angle0 = Math.PI + angle0;
            }
            else if ((((this.X >= 0) && (this.Y <= 0))))
            {
                angle0 = 2 * Math.PI - angle0;
            }

            angle0 = angle0 * 180 / Math.PI;

            return angle0;
        }
        #endregion

        #region 矢量克隆
        /// <summary>
        /// 矢量克隆
        /// </summary>
        public Vector Clone()
        {
            // Copies X, Y and Z but shares the same Normal object rather than copying it, so edits
            // through one Normal show on the other; Index, W and L are not carried over.
            return new Vector(this.X, this.Y, this.Z) { Normal = this.Normal };
        }
        #endregion

        public override bool Equals(object obj)
        {
            Vector v2 = obj as Vector;
            if (v2 == null)
            {
                return false;
            }
            // The pair is recorded and Count is raised before the comparison, so they reflect the
            // latest call even when it returns false.
            lastV11 = this;
            lastV21 = v2;
            // A normal on one side only makes the vectors unequal whatever their positions.
            if ((this.Normal == null && v2.Normal != null) || (this.Normal != null && v2.Normal == null))
            {
                Count++;
                return false;
            }

            bool result = (Math.Abs(this.X - v2.X) < 0.0001f && Math.Abs(this.Y - v2.Y) < 0.0001f && Math.Abs(this.Z - v2.Z) < 0.0001f);
            if (result && this.Normal != null)
            {
                float thisnormalX = this.Normal.X;
                float thisnormalY = this.Normal.Y;
                float thisnormalZ = this.Normal.Z;
                float v2normalX = v2.Normal.X;
                float v2normalY = v2.Normal.Y;
                float v2normalZ = v2.Normal.Z;
                float div;

                // A normal with Index above 1 is taken as a sum of that many normals: it is
                // divided by Index and then scaled to unit length. Normals with Index 0 or 1 are
                // used as stored, without rescaling.
                if (this.Normal.Index > 1)
                {
                    div = 1.0f / this.Normal.Index;
                    thisnormalX *= div;
                    thisnormalY *= div;
                    thisnormalZ *= div;

                    div = 1.0f / (float)Math.Sqrt(thisnormalX * thisnormalX + thisnormalY * thisnormalY + thisnormalZ * thisnormalZ);
                    thisnormalX *= div;
                    thisnormalY *= div;
                    thisnormalZ *= div;
                }

                if (v2.Normal.Index > 1)
                {
                    div = 1.0f / v2.Normal.Index;
                    v2normalX *= div;
                    v2normalY *= div;
                    v2normalZ *= div;

                    div = 1.0f / (float)Math.Sqrt(v2normalX * v2normalX + v2normalY * v2normalY + v2normalZ * v2normalZ);
                    v2normalX *= div;
                    v2normalY *= div;
                    v2normalZ *= div;
                }

                float dot = thisnormalX * v2normalX + thisnormalY * v2normalY + thisnormalZ * v2normalZ;
                // Clamps the dot product to [-1, 1] so Math.Acos gets a valid argument, since
                // unscaled normals or rounding can push it past those bounds.
                if (dot > 1.0)
                {
                    dot = 1.0f;
                }
                if (dot < -1.0)
                {
                    dot = -1.0f;
                }

                double angle = Math.Acos(dot);
                angle = angle / Math.PI * 180;

                // Normals match only when the angle between them is under 35 degrees; e.g. unit
                // normals with a dot product of 0.8 are about 36.9 degrees apart and fail.
                result &= (angle < 35);
            }

            Count++;
            return result;
        }

        #region 运算符
        /// <summary>
        /// Operators return new vectors with only X, Y and Z set; the operands' Normal, Index, W
        /// and L are not carried.
        /// </summary>
        public static Vector operator +(Vector v1, Vector v2)
        {
            return new Vector(v1.X + v2.X, v1.Y + v2.Y, v1.Z + v2.Z);
        }

        public static Vector operator -(Vector v1, Vector v2)
        {
            return new Vector(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
        }
        public static Vector operator -(Vector v)
        {
            return new Vector(-v.X, -v.Y, -v.Z);
        }
        /// <summary>
        /// 向量叉乘（所得新向量与原来两个向量所在平面垂直）
        /// </summary>
        public static Vector operator % (Vector v1, Vector v2)
        {
            // Cross product using the same formula as CrossProduct; e.g. (1, 0, 0) % (0, 1, 0) =
            // (0, 0, 1).
            float v1x2 = v1.Y * v2.Z - v1.Z * v2.Y;
            float v1y2 = v1.Z * v2.X - v1.X * v2.Z;
            float v1z2 = v1.X * v2.Y - v1.Y * v2.X;

            return new Vector(v1x2, v1y2, v1z2);
        }

        public static float operator ~(Vector v)
        {
            // ~v is shorthand for v.Length.
            return v.Length;
        }
       /// <summary>
       /// 矢量点乘
       /// </summary>
        public static float operator *(Vector v1, Vector v2)
        {
            return v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z;
        }

    
        public static Vector operator *(Vector v, float factor)
        {
            return new Vector(v.X * factor, v.Y * factor, v.Z * factor);
        }

        public static Vector operator *(float factor, Vector v)
        {
            return v * factor;
        }
        public static Vector operator /(Vector v, float factor)
        {
            // Multiplies by the reciprocal, so a factor of 0 gives an infinite multiplier: nonzero
            // components become infinite and zero components become NaN.
            return v * (1.0f / factor);
        }
        #endregion

        
        /// <summary>
        /// 矢量叉乘
        /// </summary>
        public static Vector CrossProduct(Vector v1, Vector v2)
        {
            // E.g. (0, 1, 0) crossed with (1, 0, 0): x = 1·0 − 0·0 = 0, y = 0·1 − 0·0 = 0, z = 0·0
            // − 1·1 = −1, giving (0, 0, −1).
            float v1x2 = v1.Y * v2.Z - v1.Z * v2.Y;
            float v1y2 = v1.Z * v2.X - v1.X * v2.Z;
            float v1z2 = v1.X * v2.Y - v1.Y * v2.X;

            return new Vector(v1x2, v1y2, v1z2);
        }
 

        /// <summary>
        /// 哈希值
        /// </summary>
        public override int GetHashCode()
        {
            // Each component is scaled by 10000 and truncated toward zero, then weighted and
            // summed; Normal is ignored. E.g. (0.5, 0, 0) gives 5000 × -7919 = -39595000.
            return (int)(this.X * 10000) * -7919 + (int)(this.Y * 10000) * 4447 + (int)(this.Z * 10000) * 6569;
        }

        public override string ToString()
        {
            // Invariant culture keeps the decimal separator a dot; e.g. (1, 2.5, -0.125) prints as
            // "1.000; 2.500; -0.125;".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}; {1:0.000}; {2:0.000};", this.X, this.Y, this.Z);
        }

        protected Vector(SerializationInfo info, StreamingContext context)
        {
            // Restores only X, Y and Z, matching GetObjectData; Normal comes back null and Index,
            // W and L come back 0.
            this.X = (float)info.GetValue("X", typeof(float));
            this.Y = (float)info.GetValue("Y", typeof(float));
            this.Z = (float)info.GetValue("Z", typeof(float));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must stay in step with the deserializing constructor.
            info.AddValue("X", this.X);
            info.AddValue("Y", this.Y);
            info.AddValue("Z", this.Z);
        }
    }
}
