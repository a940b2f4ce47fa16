/*
 * Stores a tolerance entity of type TOLERANCE: insertion point, direction vector, dimension style
 * name and text. The default constructor gives a fresh point, null strings and a zero direction.
 * The serialization constructor restores the base entity first, then reads these fields by key
 * when the file version is at least FirstModifiedVersion, using the keys GetObjectData writes.
 * Clone reproduces all five values and gives the copy its own insertion point.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORDERIA;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIATolerance : LORDERIAEntity
    {
        private string dimStyleName;
        private double directionXVal;
        private double directionYVal;
        private LORDERIAPointEx insertionPt;
        private string textString;
        public LORDERIATolerance()
        {
            this.entityType = EN_EntityType.TOLERANCE;
            this.insertionPt = new LORDERIAPointEx();
            this.dimStyleName = null;
            this.textString = null;
            this.directionXVal = 0.0;
            this.directionYVal = 0.0;
        }

        protected LORDERIATolerance(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Files older than the first modified version keep the constructor defaults;
            // insertionPt is created here, since the base serialization constructor does not
            // create it.
            insertionPt = new LORDERIAPointEx();
            // When this block runs, the point read from the stream replaces the empty one created
            // just above.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                dimStyleName = info.GetString("dimStyleName");
                directionXVal = info.GetDouble("directionXVal");
                directionYVal = info.GetDouble("directionYVal");
                insertionPt = (LORDERIAPointEx)info.GetValue("insertionPt", typeof(LORDERIAPointEx));
                textString = info.GetString("textString");
            }
        }
        /// <summary>
        /// 拷贝构造函数
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Filled field by field after CopyEntityFields; only the point needs cloning, since
            // the strings are immutable and the doubles are copied by value.
            LORDERIATolerance obj = new LORDERIATolerance();
            this.CopyEntityFields(obj);
            obj.InsertPt = (LORDERIAPointEx)this.InsertPt.Clone();
            obj.DirectionX = this.DirectionX;
            obj.DirectionY = this.DirectionY;
            obj.DimStyle = this.DimStyle;
            obj.TextStr = this.TextStr;
            return obj;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data must be written first, and the five keys must stay identical to those read
            // in the serialization constructor, or existing files lose these values.
            base.GetObjectData(info, context);
            info.AddValue("dimStyleName", dimStyleName);
            info.AddValue("directionXVal", directionXVal);
            info.AddValue("directionYVal", directionYVal);
            info.AddValue("insertionPt", insertionPt);
            info.AddValue("textString", textString);
        }
        /// <summary>
        /// 设置新的角度
        /// </summary>
        /// <param name="angle">输入角度"double"类型</param>
        public override void SetNewAngle(double angle)
        {

        }
        /// <summary>
        /// 设置新的位置
        /// </summary>
        /// <param name="BasePos">输入插入基点"LORDERIAPointEx"类型</param>
        /// <param name="InsertPos">输入插入点"LORDERIAPointEx"类型</param>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {

        }
        /// <summary>
        /// 设置新的比列因子
        /// </summary>
        /// <param name="ScaleFacX">输入"X"方向比列因子</param>
        /// <param name="ScaleFacY">输入"Y"方向比列因子</param>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {

        }
        /// <summary>
        /// Dimension style name; it is null until set, and both Clone and serialization carry it
        /// unchanged.
        /// </summary>
        public string DimStyle
        {
            get
            {
                return dimStyleName;
            }
            set
            {
                dimStyleName = value;
            }
        }

        /// <summary>
        /// The direction components start at zero, and nothing in this class normalizes them.
        /// </summary>
        public double DirectionX
        {
            get
            {
                return directionXVal;
            }
            set
            {
                directionXVal = value;
            }
        }

        public double DirectionY
        {
            get
            {
                return directionYVal;
            }
            set
            {
                directionYVal = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's instance, so the caller and this entity share one point
        /// afterwards.
        /// </summary>
        public LORDERIAPointEx InsertPt
        {
            get
            {
                return insertionPt;
            }
            set
            {
                insertionPt = value;
            }
        }

        public string TextStr
        {
            get
            {
                return textString;
            }
            set
            {
                textString = value;
            }
        }

    }
}
