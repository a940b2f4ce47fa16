/*
 * Holds the settings of a hatch pattern and saves and loads them through .NET's ISerializable. The
 * base class keeps the algorithm and the corner style, and the line pattern adds an angle, a base
 * point, spacing, a margin and style fields. Each GetObjectData writes its own values after the
 * base's, and each loading constructor chains to the base one, so base fields load first. Clone on
 * the line pattern builds a new object, copies the base fields through CopyBaseFields and then
 * copies its own. Saved fields are read only when LORDERIAVersion.CurrentFileVersion is at least
 * FirstModifiedVersion.
 */
using System;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary
{
    #region Hatcex Base Pattern
    /// <summary>
    /// Subclasses supply HatchType. The base Clone returns null, so a subclass needs its own Clone
    /// before it can be copied.
    /// </summary>
    [Serializable]
    public abstract class LORDERIAHatchExPattern : ISerializable, ICloneable
    {
        #region Fields
        private EN_HatchCornerStyle cornerStyle;
        private EN_HatchAlgorithm algorithm;
        #endregion

        #region Properties
        public EN_HatchCornerStyle CornerStyle
        {
            get { return cornerStyle;}
            set { cornerStyle = value;}
        }
        public EN_HatchAlgorithm Algorithm
        {
            get { return algorithm;}
            set { algorithm = value;}
        }

        public abstract HatchPatternType HatchType
        {
            get;
        }
        #endregion

        #region Serialization
        public LORDERIAHatchExPattern()
        {            
        }

        /// <summary>
        /// HatchType is written here, but the loading constructor never reads it back. The concrete
        /// class being built supplies it through its own property.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("HatchType", HatchType);
            info.AddValue("Algorithm", Algorithm);
            info.AddValue("CornerStyle", CornerStyle);
        }

        /// <summary>
        /// A loading constructor runs instead of the public one. A field skipped by the version
        /// check therefore stays at its type default, not at a value a public constructor would
        /// set.
        /// </summary>
        protected LORDERIAHatchExPattern(SerializationInfo info, StreamingContext context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                Algorithm = (EN_HatchAlgorithm)info.GetValue("Algorithm", typeof(EN_HatchAlgorithm));
                CornerStyle = (EN_HatchCornerStyle)info.GetValue("CornerStyle", typeof(EN_HatchCornerStyle));
            }
        }

        /// <summary>
        /// Copies the two base fields onto a pattern being cloned. Subclass Clone methods call it
        /// before they copy their own fields.
        /// </summary>
        protected void CopyBaseFields(LORDERIAHatchExPattern pat)
        {
            pat.Algorithm = Algorithm;
            pat.CornerStyle = CornerStyle;
        }

        public virtual object Clone()
        {
            return null;
        }
        #endregion
    }
    #endregion

    #region LinePattern
    [Serializable]
    public class LORDERIAHatchExPatternLine : LORDERIAHatchExPattern
    {
        #region Fields
        private double angleVal;
        private double baseXVal;
        private double baseYVal;
        private double sfMargin;
        private BorderFillingStyles borderFillingStyle;        
        private double spaceValue;
        private HatchLineBorderGapDirection borderGapDirection;
        private HatchLineStyleType styleType;
        private bool withOffset;
        #endregion

        public BorderFillingStyles BorderFillingStyle
        {
            get { return borderFillingStyle;}
            set { borderFillingStyle = value;}
        }
        public double SpaceValue
        {
            get { return spaceValue;}
            set { spaceValue = value;}
        }
        public HatchLineBorderGapDirection BorderGapDirection
        {
            get { return borderGapDirection;}
            set { borderGapDirection = value;}
        }
        public HatchLineStyleType StyleType
        {
            get { return styleType; }
            set { styleType = value; }
        }
        public bool LineWithOffset
        {
            get { return withOffset; }
            set { withOffset = value; }
        }
        public override HatchPatternType HatchType
        {
            get
            {
                return HatchPatternType.Line;
            }
        }
        public double Angle
        {
            get { return angleVal; }
            set { angleVal = value; }
        }
        public double BaseX
        {
            get { return baseXVal; }
            set { baseXVal = value; }
        }
        public double BaseY
        {
            get { return baseYVal; }
            set { baseYVal = value; }
        }
        public double SafetyMargin
        {
            get { return sfMargin; }
            set { sfMargin = value; }
        }

        /// <summary>
        /// A new line pattern starts at angle 0 with base point (0, 0), a safety margin of 0.01 and
        /// a spacing of 0.02. The enum fields and the offset flag keep their type defaults.
        /// </summary>
        public LORDERIAHatchExPatternLine()
        {
            angleVal = 0.0;
            baseXVal = 0.0;
            baseYVal = 0.0;
            sfMargin = 0.01;
            spaceValue = 0.02;
        }

        #region Serialization        
        /// <summary>
        /// The keys match the field names, and the loading constructor reads the same keys.
        /// Renaming a key on either side stops saved files from loading.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("angleVal", angleVal);
            info.AddValue("baseXVal", baseXVal);
            info.AddValue("baseYVal", baseYVal);
            info.AddValue("sfMargin", sfMargin);
            info.AddValue("spaceValue", spaceValue);
            info.AddValue("borderGapDirection", borderGapDirection);
            info.AddValue("styleType", styleType);
            info.AddValue("withOffset", withOffset);
            info.AddValue("borderFillingStyle", borderFillingStyle);
        }

        protected LORDERIAHatchExPatternLine(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                angleVal = info.GetDouble("angleVal");
                baseXVal = info.GetDouble("baseXVal");
                baseYVal = info.GetDouble("baseYVal");
                sfMargin = info.GetDouble("sfMargin");
                spaceValue = info.GetDouble("spaceValue");
                borderGapDirection = (HatchLineBorderGapDirection)info.GetValue("borderGapDirection", typeof(HatchLineBorderGapDirection));
                styleType = (HatchLineStyleType)info.GetValue("styleType", typeof(HatchLineStyleType));
                withOffset = info.GetBoolean("withOffset");
            }
            // Files written without the border filling style keep its enum default.
            foreach (SerializationEntry entry in info)
            {
                // Looping over the stored entries lets a missing key be skipped. Calling GetValue
                // for a name that is absent would throw a SerializationException.
                if (entry.Name == "borderFillingStyle")
                    borderFillingStyle = (BorderFillingStyles)info.GetValue("borderFillingStyle", typeof(BorderFillingStyles));
            }
        }

        /// <summary>
        /// Starts from a new pattern with its defaults and overwrites each field, the base ones
        /// through CopyBaseFields. A field added to the class must also be copied here, or clones
        /// keep its default.
        /// </summary>
        public override object Clone()
        {
            LORDERIAHatchExPatternLine pat = new LORDERIAHatchExPatternLine();
            CopyBaseFields(pat);
            pat.SpaceValue = this.SpaceValue;
            pat.BaseX = BaseX;
            pat.BaseY = BaseY;
            pat.Angle = this.Angle;
            pat.SafetyMargin = this.SafetyMargin;
            pat.BorderFillingStyle = borderFillingStyle;
            pat.BorderGapDirection = borderGapDirection;
            pat.CornerStyle = CornerStyle;
            pat.StyleType = styleType;
            pat.withOffset = this.withOffset;
            return pat;
        }
        #endregion

    }    
    #endregion
}
