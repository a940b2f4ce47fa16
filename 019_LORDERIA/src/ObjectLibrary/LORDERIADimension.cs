/*
 * Holds the geometry and text settings of one dimension entity as plain data: seven defining
 * points, three strings, seven doubles and three integer codes. Each is exposed through a property
 * with no validation. The public constructor marks the entity as a dimension and starts it with
 * separate zero points, null strings and zero numbers. Clone builds a new instance, lets
 * CopyEntityFields carry over the base entity state, then copies every field and clones each
 * point. GetObjectData and the protected constructor write and read the same named keys for
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// This represents LORDERIADimension, and is derived from LORDERIAEntity.
    /// </summary>
    [Serializable]
    public class LORDERIADimension : LORDERIAEntity
    {
        /// <summary>
        /// The point fields hold objects, so a caller that keeps a point taken from a getter and
        /// changes it also changes this dimension; Clone avoids that sharing for copies.
        /// </summary>
        private LORDERIAPointEx defPt0;
        private LORDERIAPointEx txtMidPt;
        private LORDERIAPointEx insertPt;
        private LORDERIAPointEx defPt3;
        private LORDERIAPointEx defPt4;
        private LORDERIAPointEx defPt5;
        private LORDERIAPointEx defPt6;
        /// <summary>
        /// The three strings start as null and may stay null; Clone and GetObjectData both accept
        /// null here.
        /// </summary>
        private string blockReference;
        private string dimTxt;
        private string dimStyleName;
        /// <summary>
        /// Plain numbers copied by value in Clone; they start at 0.0, and stay at 0.0 when the
        /// deserialization constructor skips reading.
        /// </summary>
        private double spacingFactor;
        private double actVal;
        private double txtRotAngle;
        private double horzDirection;
        private double dimRotAngle;
        private double dimObqAngle;
        private double leaderLth;
        /// <summary>
        /// Integer codes that are never range-checked here; any int is stored as given.
        /// </summary>
        private int dimensionType;
        private int attachmentPt;
        private int spacingStyle;

        #region Public Properties
        /// <summary>
        /// Defining Point of the Dimension.
        /// </summary>
        public LORDERIAPointEx DefPoint0
        {
            get
            {
                // Getters hand out the stored point object itself, not a copy.
                return this.defPt0;
            }
            set
            {
                // Setters accept null; Clone keeps a null point null, and GetObjectData writes it
                // as null.
                this.defPt0 = value;
            }
        }
        /// <summary>
        /// Middle point of the text Dimension.
        /// </summary>
        public LORDERIAPointEx TextMidPoint
        {
            get
            {
                return this.txtMidPt;
            }
            set
            {
                this.txtMidPt = value;
            }
        }
        /// <summary>
        /// Inserting point for dimension.
        /// </summary>
        public LORDERIAPointEx InsertPoint
        {
            get
            {
                return this.insertPt;
            }
            set
            {
                this.insertPt = value;
            }
        }
        /// <summary>
        /// Defining point3.
        /// </summary>
        public LORDERIAPointEx DefPoint3
        {
            get
            {
                return this.defPt3;
            }
            set
            {
                this.defPt3 = value;
            }
        }
        /// <summary>
        /// Defining point4.
        /// </summary>
        public LORDERIAPointEx DefPoint4
        {
            get
            {
                return this.defPt4;
            }
            set
            {
                this.defPt4 = value;
            }
        }
        /// <summary>
        /// Defining point5(only for ordinate).
        /// </summary>
        public LORDERIAPointEx DefPoint5
        {
            get
            {
                return this.defPt5;
            }
            set
            {
                this.defPt5 = value;
            }
        }
        /// <summary>
        /// Defining point6(for angular).
        /// </summary>
        public LORDERIAPointEx DefPoint6
        {
            get
            {
                return this.defPt6;
            }
            set
            {
                this.defPt6 = value;
            }
        }
        /// <summary>
        /// Block reference name.
        /// </summary>
        public string BlockRef
        {
            get
            {
                return this.blockReference;
            }
            set
            {
                this.blockReference = value;
            }
        }
        /// <summary>
        /// Dimesion text associated with this dimension.
        /// </summary>
        public string DimText
        {
            get
            {
                return this.dimTxt;
            }
            set
            {
                this.dimTxt = value;
            }
        }
        /// <summary>
        /// Name of the Dimension Style associated with this Dimension.
        /// </summary>
        public string DimStyle
        {
            get
            {
                return this.dimStyleName;
            }
            set
            {
                this.dimStyleName = value;
            }
        }
        /// <summary>
        /// Spacing factor( used when Dimension LineSpaceStyle =3).
        /// </summary>
        public double SpacingFac
        {
            get
            {
                return this.spacingFactor;
            }
            set
            {
                this.spacingFactor = value;
            }
        }
        /// <summary>
        /// Measurement given to this dimension given by user.
        /// </summary>
        public double ActualMeasurement
        {
            get
            {
                return this.actVal;
            }
            set
            {
                this.actVal = value;
            }
        }
        /// <summary>
        /// Text Rotation Angle value.
        /// </summary>
        public double TxtRotAng
        {
            get
            {
                return this.txtRotAngle;
            }
            set
            {
                this.txtRotAngle = value;
            }
        }
        /// <summary>
        /// Horizontal Direction of the dimension.
        /// </summary>
        public double HorzDir
        {
            get
            {
                return this.horzDirection;
            }
            set
            {
                this.horzDirection = value;
            }
        }
        /// <summary>
        /// Dimension Rotation angle.
        /// </summary>
        public double DimRotAng
        {
            get
            {
                return this.dimRotAngle;
            }
            set
            {
                this.dimRotAngle = value;
            }
        }
        /// <summary>
        /// Dimension Oblique angle when dimension extentions lines are oblique.
        /// </summary>
        public double DimObqAng
        {
            get
            {
                return this.dimObqAngle;
            }
            set
            {
                this.dimObqAngle = value;
            }
        }
        /// <summary>
        /// Length of the leader (applied when leader flag is set).
        /// </summary>
        public double LeaderLength
        {
            get
            {
                return this.leaderLth;
            }
            set
            {
                this.leaderLth = value;
            }
        }
        /// <summary>
        /// Type of Dimension(ordinate,linear,angular,diameter,radius,angular3point)
        /// </summary>
        public int DimType
        {
            get
            {
                return this.dimensionType;
            }
            set
            {
                this.dimensionType = value;
            }
        }
        /// <summary>
        /// Attachement Point of the dimension.
        /// </summary>
        public int Attachment
        {
            get
            {
                return this.attachmentPt;
            }
            set
            {
                this.attachmentPt = value;
            }
        }
        /// <summary>
        /// Spacing Styles.
        /// </summary>
        public int SpacingStl
        {
            get
            {
                return this.spacingStyle;
            }
            set
            {
                this.spacingStyle = value;
            }
        }
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public LORDERIADimension()
        {
            // entityType is inherited; the protected deserialization constructor does not assign
            // it here, so for loaded objects its value depends on base(info, context).
            entityType = EN_EntityType.DIMENSION;
            // Each point starts as a fresh, separate object, so no two newly constructed
            // dimensions share a point.
            this.defPt0 = new LORDERIAPointEx();
            this.txtMidPt = new LORDERIAPointEx();
            this.insertPt = new LORDERIAPointEx();
            this.defPt3 = new LORDERIAPointEx();
            this.defPt4 = new LORDERIAPointEx();
            this.defPt5 = new LORDERIAPointEx();
            this.defPt6 = new LORDERIAPointEx();
            this.blockReference = null;
            this.dimTxt = null;
            this.dimStyleName = null;
            this.spacingFactor = 0.0;
            this.actVal = 0.0;
            this.txtRotAngle = 0.0;
            this.horzDirection = 0.0;
            this.dimRotAngle = 0.0;
            this.dimObqAngle = 0.0;
            this.leaderLth = 0.0;
            this.dimensionType = 0;
            this.attachmentPt = 0;
            this.spacingStyle = 0;
        }
        /// <summary>
        /// This creates a deep copy of the Entity calling the cloning function of the base class and then
        /// setting the other properties explicitly.
        /// </summary>
        public override object Clone()
        {
            // The new instance first receives its own default points from the constructor; the
            // assignments below replace them.
            LORDERIADimension newDim = new LORDERIADimension();
            // Base entity state is copied before the dimension-specific fields are assigned.
            this.CopyEntityFields(newDim);
            // The points are cloned so the copy and the original never share point objects; a
            // null point stays null in the copy.
            newDim.DefPoint0 = (this.DefPoint0 == null) ? null : (LORDERIAPointEx)this.DefPoint0.Clone();
            newDim.TextMidPoint = (this.TextMidPoint == null) ? null : (LORDERIAPointEx)this.TextMidPoint.Clone();
            newDim.InsertPoint = (this.InsertPoint == null) ? null : (LORDERIAPointEx)this.InsertPoint.Clone();
            newDim.DefPoint3 = (this.DefPoint3 == null) ? null : (LORDERIAPointEx)this.DefPoint3.Clone();
            newDim.DefPoint4 = (this.DefPoint4 == null) ? null : (LORDERIAPointEx)this.DefPoint4.Clone();
            newDim.DefPoint5 = (this.DefPoint5 == null) ? null : (LORDERIAPointEx)this.DefPoint5.Clone();
            newDim.DefPoint6 = (this.DefPoint6 == null) ? null : (LORDERIAPointEx)this.DefPoint6.Clone();
            // string.Clone returns the same string instance, so copy and original share these
            // immutable strings; the null test prevents calling Clone on null, which would throw.
            newDim.BlockRef = (this.BlockRef == null) ? null : (string)this.BlockRef.Clone();
            newDim.DimText = (this.DimText == null) ? null : (string)this.DimText.Clone();
            newDim.DimStyle = (this.DimStyle == null) ? null : (string)this.DimStyle.Clone();
            // Doubles and integer codes are value types and are copied directly.
            newDim.SpacingFac = this.SpacingFac;
            newDim.ActualMeasurement = this.ActualMeasurement;
            newDim.TxtRotAng = this.TxtRotAng;
            newDim.HorzDir = this.HorzDir;
            newDim.DimRotAng = this.DimRotAng;
            newDim.DimObqAng = this.DimObqAng;
            newDim.LeaderLength = this.LeaderLength;
            newDim.DimType = this.DimType;
            newDim.Attachment = this.Attachment;
            newDim.SpacingStl = this.SpacingStl;
            // Returned as object to match the override signature, so callers need a cast back to
            // LORDERIADimension.
            return newDim;
        }
        /// <summary>
        /// Set a New Position for the Entity, setting them relative to the given BasePos and InsertPos in the parameter.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
        }
        /// <summary>
        /// Set a New Scale Factor for the Entity using the parameters.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
        }
        /// <summary>
        /// Set a New Angle for the Entity.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
        }
        #region Serialization/De-serialization
        /// <summary>
        /// Implements standard interface for serializing objects
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first; each key below must match the name the protected
            // constructor reads, because SerializationInfo throws when a requested name is
            // missing.
            base.GetObjectData(info, context);
            // AddValue stores the point reference and the formatter serializes the point object
            // with it, so LORDERIAPointEx must itself be serializable.
            info.AddValue("defPt0", this.defPt0);
            info.AddValue("txtMidPt", this.txtMidPt);
            info.AddValue("insertPt", this.insertPt);
            info.AddValue("defPt3", this.defPt3);
            info.AddValue("defPt4", this.defPt4);
            info.AddValue("defPt5", this.defPt5);
            info.AddValue("defPt6", this.defPt6);
            info.AddValue("blockReference", this.blockReference);
            info.AddValue("dimTxt", this.dimTxt);
            info.AddValue("dimStyleName", this.dimStyleName);
            info.AddValue("spacingFactor", this.spacingFactor);
            info.AddValue("actVal", this.actVal);
            info.AddValue("txtRotAngle", this.txtRotAngle);
            info.AddValue("horzDirection", this.horzDirection);
            info.AddValue("dimRotAngle", this.dimRotAngle);
            info.AddValue("dimObqAngle", this.dimObqAngle);
            info.AddValue("leaderLth", this.leaderLth);
            // Integers are stored as Int32 and read back with GetInt32.
            info.AddValue("dimensionType", this.dimensionType);
            info.AddValue("attachmentPt", this.attachmentPt);
            info.AddValue("spacingStyle", this.spacingStyle);
        }

        /// <summary>
        /// The formatter calls this instead of the public constructor, so nothing is pre-filled:
        /// any field not read below keeps its default of null or zero.
        /// </summary>
        protected LORDERIADimension(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // Fields are read only when the current file version is at least FirstModifiedVersion;
            // otherwise the seven points stay null rather than being empty points as in a newly
            // constructed dimension.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                this.defPt0 = (LORDERIAPointEx)info.GetValue("defPt0", typeof(LORDERIAPointEx));
                this.txtMidPt = (LORDERIAPointEx)info.GetValue("txtMidPt", typeof(LORDERIAPointEx));
                this.insertPt = (LORDERIAPointEx)info.GetValue("insertPt", typeof(LORDERIAPointEx));
                this.defPt3 = (LORDERIAPointEx)info.GetValue("defPt3", typeof(LORDERIAPointEx));
                this.defPt4 = (LORDERIAPointEx)info.GetValue("defPt4", typeof(LORDERIAPointEx));
                this.defPt5 = (LORDERIAPointEx)info.GetValue("defPt5", typeof(LORDERIAPointEx));
                this.defPt6 = (LORDERIAPointEx)info.GetValue("defPt6", typeof(LORDERIAPointEx));
                // GetString returns null for a string that was stored as null.
                this.blockReference = info.GetString("blockReference");
                this.dimTxt = info.GetString("dimTxt");
                this.dimStyleName = info.GetString("dimStyleName");
                this.spacingFactor = info.GetDouble("spacingFactor");
                this.actVal = info.GetDouble("actVal");
                this.txtRotAngle = info.GetDouble("txtRotAngle");
                this.horzDirection = info.GetDouble("horzDirection");
                this.dimRotAngle = info.GetDouble("dimRotAngle");
                // Assigns through the DimObqAng property rather than the field; its setter only
                // assigns dimObqAngle, so the effect is the same.
                this.DimObqAng = info.GetDouble("dimObqAngle");
                this.leaderLth = info.GetDouble("leaderLth");
                this.dimensionType = info.GetInt32("dimensionType");
                this.attachmentPt = info.GetInt32("attachmentPt");
                this.spacingStyle = info.GetInt32("spacingStyle");
            }
        }
        #endregion
    }
}
