/*
 * Stores a multi-line text entity of type MTEXT: insertion point, heights, width, direction
 * vector, rotation, spacing, style and the raw text string. The default constructor sets every
 * field. The serialization constructor restores them through the base class and then by key when
 * the file version allows it, and GetObjectData writes the same keys back. Clone copies all of
 * them and gives the copy its own insertion point. Rotation works through the direction vector:
 * SetNewAngle rebuilds RotAngle and the vector together, while SetNewPos moves only the insertion
 * point.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORDERIA;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class ETLMText : LORDERIAEntity
    {
        private int attachmentPt;
        private double directionXVal;
        private double directionYVal;
        private int drawingDirection;
        private double horizontalWidthTotal;
        private LORDERIAPointEx insertPt;
        private double mTxtHeight;
        private double rectangleWidth;
        private double rotationAngle;
        private double spacingFactor;
        private int spacingStyleName;
        private double txtHeight;
        private string txtString;
        private string txtStyle;

        /// <summary>
        /// Defaults are style "standard", spacing factor 1.0, a null text and a zero direction
        /// vector. SetNewAngle treats that zero vector as pointing along +X, because Math.Atan2(0,
        /// 0) returns 0.
        /// </summary>
        public ETLMText()
        {
            this.entityType = EN_EntityType.MTEXT;
            this.insertPt = new LORDERIAPointEx();
            this.txtHeight = 0.0;
            this.rectangleWidth = 0.0;
            this.attachmentPt = 0;
            this.drawingDirection = 0;
            this.txtString = null;
            this.txtStyle = "standard";
            this.directionXVal = 0.0;
            this.directionYVal = 0.0;
            this.rotationAngle = 0.0;
            this.horizontalWidthTotal = 0.0;
            this.mTxtHeight = 0.0;
            this.spacingFactor = 1.0;
            this.spacingStyleName = 0;
        }

        /// <summary>
        /// The base constructor runs first, so entity-level fields are restored before the text
        /// fields; when the file version is below FirstModifiedVersion none of the text keys are
        /// read.
        /// </summary>
        protected ETLMText(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                attachmentPt = info.GetInt32("attachmentPt");
                directionXVal = info.GetDouble("directionXVal");
                directionYVal = info.GetDouble("directionYVal");
                drawingDirection = info.GetInt32("drawingDirection");
                horizontalWidthTotal = info.GetDouble("horizontalWidthTotal");
                insertPt = (LORDERIAPointEx)info.GetValue("insertPt", typeof(LORDERIAPointEx));
                mTxtHeight = info.GetDouble("mTxtHeight");
                rectangleWidth = info.GetDouble("rectangleWidth");
                rotationAngle = info.GetDouble("rotationAngle");
                spacingFactor = info.GetDouble("spacingFactor");
                spacingStyleName = info.GetInt32("spacingStyleName");
                txtHeight = info.GetDouble("txtHeight");
                txtString = info.GetString("txtString");
                txtStyle = info.GetString("txtStyle");
            }
        }
        /// <summary>
        /// 拷贝构造函数
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // A fresh instance is filled rather than memberwise-copied; CopyEntityFields receives
            // it before the text-specific fields are set.
            ETLMText obj = new ETLMText();
            this.CopyEntityFields(obj);
            // The point is cloned so that moving the copy through SetNewPos leaves this entity's
            // insertion point where it was; the strings can be shared because .NET strings are
            // immutable.
            obj.InsertPoint = (LORDERIAPointEx)this.InsertPoint.Clone();
            obj.TextHeight = this.TextHeight;
            obj.RectWidth = this.RectWidth;
            obj.Attachment = this.Attachment;
            obj.DrawDirection = this.DrawDirection;
            obj.TextString = this.TextString;
            obj.TextStyle = this.TextStyle;
            obj.DirectionX = this.DirectionX;
            obj.DirectionY = this.DirectionY;
            obj.RotAngle = this.RotAngle;
            obj.HorzWidthTotal = this.HorzWidthTotal;
            obj.MtextHeight = this.MtextHeight;
            obj.SpacingFac = this.SpacingFac;
            obj.SpacingStyle = this.SpacingStyle;
            return obj;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first, in the same order the serialization constructor reads
            // it, and each key string here must stay identical to the one read there.
            base.GetObjectData(info, context);
            info.AddValue("attachmentPt", attachmentPt);
            info.AddValue("directionXVal", directionXVal);
            info.AddValue("directionYVal", directionYVal);
            info.AddValue("drawingDirection", drawingDirection);
            info.AddValue("horizontalWidthTotal", horizontalWidthTotal);
            info.AddValue("insertPt", insertPt);
            info.AddValue("mTxtHeight", mTxtHeight);
            info.AddValue("rectangleWidth", rectangleWidth);
            info.AddValue("rotationAngle", rotationAngle);
            info.AddValue("spacingFactor", spacingFactor);
            info.AddValue("spacingStyleName", spacingStyleName);
            info.AddValue("txtHeight", txtHeight);
            info.AddValue("txtString", txtString);
            info.AddValue("txtStyle", txtStyle);
        }
        /// <summary>
        /// 设置新的角度
        /// </summary>
        /// <param name="angle">输入角度"double"类型</param>
        public override void SetNewAngle(double angle)
        {
            //计算旋转角度的增加量
            this.RotAngle = Math.Atan2(this.DirectionY, this.DirectionX) + angle * Math.PI / 180;
            // RotAngle is in radians: the current direction angle from Atan2 plus the input
            // converted from degrees. Example: direction (1, 0) and angle 90 give RotAngle = 0 +
            // π/2 ≈ 1.5708, then DirectionX ≈ 0 and DirectionY = 1. The vector is rebuilt at unit
            // length, so any earlier length is lost, and the previous RotAngle value plays no
            // part.
            this.DirectionX = Math.Cos(RotAngle);
            this.DirectionY = Math.Sin(RotAngle);
        }
        /// <summary>
        /// 设置新的位置
        /// </summary>
        /// <param name="BasePos">输入插入基点"LORDERIAPointEx"类型</param>
        /// <param name="InsertPos">输入插入点"LORDERIAPointEx"类型</param>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // Only the insertion point is moved; direction, rotation, heights and width keep their
            // values, so the text shifts without turning.
            this.InsertPoint.SetNewPos(BasePos, InsertPos);
        }
        /// <summary>
        /// 设置新的比列因子
        /// </summary>
        /// <param name="ScaleFacX">输入"X"方向比列因子</param>
        /// <param name="ScaleFacY">输入"Y"方向比列因子</param>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
        }

        public int Attachment
        {
            get
            {
                return attachmentPt;
            }
            set
            {
                attachmentPt = value;
            }
        }

        /// <summary>
        /// X component of the direction vector; SetNewAngle reads it through Atan2 and then
        /// rewrites it as the cosine of RotAngle.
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

        public int DrawDirection
        {
            get
            {
                return drawingDirection;
            }
            set
            {
                drawingDirection = value;
            }
        }

        public double HorzWidthTotal
        {
            get
            {
                return horizontalWidthTotal;
            }
            set
            {
                horizontalWidthTotal = value;
            }
        }


        /// <summary>
        /// The setter keeps the given instance without copying, so the caller and this entity share
        /// one point afterwards.
        /// </summary>
        public LORDERIAPointEx InsertPoint
        {
            get
            {
                return insertPt;
            }
            set
            {
                insertPt = value;
            }
        }

        public double MtextHeight
        {
            get
            {
                return mTxtHeight;
            }
            set
            {
                mTxtHeight = value;
            }
        }

        public double RectWidth
        {
            get
            {
                return rectangleWidth;
            }
            set
            {
                rectangleWidth = value;
            }
        }

        /// <summary>
        /// Angle in radians as written by SetNewAngle; Clone copies it exactly as stored.
        /// </summary>
        public double RotAngle
        {
            get
            {
                return rotationAngle;
            }
            set
            {
                rotationAngle = value;
            }
        }

        public double SpacingFac
        {
            get
            {
                return spacingFactor;
            }
            set
            {
                spacingFactor = value;
            }
        }

        public int SpacingStyle
        {
            get
            {
                return spacingStyleName;
            }
            set
            {
                spacingStyleName = value;
            }
        }

        public double TextHeight
        {
            get
            {
                return txtHeight;
            }
            set
            {
                txtHeight = value;
            }
        }

        public string TextString
        {
            get
            {
                return txtString;
            }
            set
            {
                txtString = value;
            }
        }

        public string TextStyle
        {
            get
            {
                return txtStyle;
            }
            set
            {
                txtStyle = value;
            }
        }
    }
}
