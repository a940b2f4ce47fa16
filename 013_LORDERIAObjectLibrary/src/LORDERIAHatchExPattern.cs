/*
 * Holds hatch settings and hatch outlines for the object library and carries them through .NET
 * ISerializable serialization. LORDERIAHatchExPattern keeps the algorithm and corner style shared
 * by its line and helix subclasses, and LORDERIAHatchBoundary keeps an array of edge entities plus
 * a bit-flag boundary type. Each type writes its fields by name in GetObjectData and reads them
 * back in a protected constructor, where the version-gated fields are read only when
 * LORDERIAVersion.CurrentFileVersion is at least FirstModifiedVersion. A boundary is filled by
 * setting NoOfEdges, calling Initialize to allocate the array, then calling addEdge once per
 * index.
 */
using System;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// The formatter calls GetObjectData to save and the subclass's protected (info, context)
    /// constructor to load, so both sides must use the same entry names.
    /// </summary>
    [Serializable]
    public abstract class LORDERIAHatchExPattern : System.Runtime.Serialization.ISerializable, ICloneable
    {
        private EN_HatchAlgorithm algorithm;
        private EN_HatchCornerStyle cornerStyle;

        public LORDERIAHatchExPattern()
        { 
        }
        protected LORDERIAHatchExPattern(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            // The test reads static LORDERIAVersion values rather than anything in info, so every
            // object read while they hold takes the same branch; below FirstModifiedVersion both
            // fields stay at their enum defaults.
            if (LORDERIAVersion.CurrentFileVersion>=LORDERIAVersion.FirstModifiedVersion)
            {
                this.Algorithm = (EN_HatchAlgorithm)info.GetValue("Algorithm", typeof(EN_HatchAlgorithm));
                this.CornerStyle = (EN_HatchCornerStyle)info.GetValue("CornerStyle", typeof(EN_HatchCornerStyle));
            }
        }

        public virtual object Clone()
        {
            return null;
        }
        /// <summary>
        /// Copies the two base fields onto pat, the new instance that the subclass's Clone has just
        /// created.
        /// </summary>
        protected void CopyBaseFields(LORDERIAHatchExPattern pat)
        {
            pat.Algorithm = this.Algorithm;
            pat.CornerStyle = this.CornerStyle;
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            // HatchType comes from the subclass override, so the saved data names the pattern kind
            // even though no field backs it.
            info.AddValue("HatchType", this.HatchType);
            info.AddValue("Algorithm", this.Algorithm);
            info.AddValue("CornerStyle", this.CornerStyle);
        }

        /// <summary>
        /// Each subclass here returns a fixed value: Line for the line pattern, Helix for the helix
        /// pattern.
        /// </summary>
        public abstract HatchPatternType HatchType { get; }

        public EN_HatchAlgorithm Algorithm
        {
            get { return algorithm; }
            set { algorithm = value; }
        }
        public EN_HatchCornerStyle CornerStyle
        {
            get { return cornerStyle; }
            set { cornerStyle = value; }
        }

    }
    /// <summary>
    /// Like its sibling classes this type carries its own Serializable attribute, since the
    /// attribute is not inherited from the base.
    /// </summary>
    [Serializable]
    public class LORDERIAHatchExPatternLine:LORDERIAHatchExPattern
    {
        private double spaceValue;
        private double angleVal;
        private double baseXVal;
        private double baseYVal;
        private double sfMargin;
        private HatchLineStyleType styleType;
        private BorderFillingStyles borderFillingStyle;
        private HatchLineBorderGapDirection borderGapDirection;
        private bool withOffset;

        /// <summary>
        /// These defaults apply only to patterns built in code; the deserialization constructor
        /// does not call this one, so data read below FirstModifiedVersion leaves all these doubles
        /// at 0.
        /// </summary>
        public LORDERIAHatchExPatternLine()
        {
            angleVal = 0.0;
            baseXVal = 0.0;
            baseYVal = 0.0;
            sfMargin = 0.01;
            spaceValue = 0.02;
        }
        protected LORDERIAHatchExPatternLine(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context):
            base(info,context)
        {
            // The border filling style is read only when the saved data holds it, so files
            // written without it keep the enum default.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // Each name here must match the one written in GetObjectData; GetDouble and
                // GetValue throw SerializationException when a name is absent, so data at or above
                // FirstModifiedVersion must contain all eight entries.
                this.angleVal = info.GetDouble("angleVal");
                this.baseXVal = info.GetDouble("baseXVal");
                this.baseYVal = info.GetDouble("baseYVal");
                this.sfMargin = info.GetDouble("sfMargin");
                this.spaceValue = info.GetDouble("spaceValue");
                this.borderGapDirection = (HatchLineBorderGapDirection)info.GetValue("borderGapDirection", typeof(HatchLineBorderGapDirection));
                this.styleType = (HatchLineStyleType)info.GetValue("styleType", typeof(HatchLineStyleType));
                this.withOffset = info.GetBoolean("withOffset");
            }
            // The entries are scanned instead of calling GetValue directly because GetValue throws
            // for a missing name; only a matching entry triggers the lookup by that name.
            foreach (System.Runtime.Serialization.SerializationEntry entry in info)
            {
                if (entry.Name == "borderFillingStyle")
                    this.borderFillingStyle = (BorderFillingStyles)info.GetValue("borderFillingStyle", typeof(BorderFillingStyles));
            }
        }
        /// <summary>
        /// Every field is a value type and is copied by value, so the copy shares nothing with this
        /// pattern.
        /// </summary>
        public override object Clone()
        {
            LORDERIAHatchExPatternLine hatch = new LORDERIAHatchExPatternLine();
            base.CopyBaseFields(hatch);

            hatch.SpaceValue = this.SpaceValue;
            hatch.BaseX = this.BaseX;
            hatch.BaseY = this.BaseY;
            hatch.Angle = this.Angle;
            hatch.SafetyMargin = this.SafetyMargin;
            hatch.BorderFillingStyle = borderFillingStyle;
            hatch.BorderGapDirection = borderGapDirection;
            hatch.CornerStyle = this.CornerStyle;
            hatch.StyleType = styleType;
            hatch.withOffset = withOffset;
            return hatch;
        }
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info,context);
            // Written under the same names the deserialization constructor reads;
            // borderFillingStyle is always written, so data saved by this method always carries
            // it.
            info.AddValue("angleVal", this.angleVal);
            info.AddValue("baseXVal", this.baseXVal);
            info.AddValue("baseYVal", this.baseYVal);
            info.AddValue("sfMargin", this.sfMargin);
            info.AddValue("spaceValue", this.spaceValue);
            info.AddValue("borderGapDirection", this.borderGapDirection);
            info.AddValue("styleType", this.styleType);
            info.AddValue("withOffset", this.withOffset);
            info.AddValue("borderFillingStyle", this.borderFillingStyle);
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

        public HatchLineBorderGapDirection BorderGapDirection
        {
            get { return borderGapDirection; }
            set { borderGapDirection = value; }
        }

        public double SafetyMargin
        {
            get { return sfMargin; }
            set { sfMargin = value; }
        }

        public double SpaceValue
        {
            get { return spaceValue; }
            set { spaceValue = value; }
        }

        public BorderFillingStyles BorderFillingStyle
        {
            get { return borderFillingStyle; }
            set { borderFillingStyle = value; }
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
            get { return HatchPatternType.Line; }
        }
    }

    //HatchHelixPattern
    [Serializable]
    public class LORDERIAHatchExPatternHelix : LORDERIAHatchExPattern
    {
        private double offSetGap;


        /// <summary>
        /// Gap defaults to 0.01, and the deserialization constructor keeps that value when the
        /// saved data holds no gap.
        /// </summary>
        public LORDERIAHatchExPatternHelix()
        {
            offSetGap = 0.01;
        }
        protected  LORDERIAHatchExPatternHelix(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info,context)
        {
            // Files written without the gap end up with 0.01.
            this.offSetGap = 0.01;
            // Scanned for the same reason as borderFillingStyle in the line pattern: GetDouble
            // throws when the name is absent, and the 0.01 set above must then survive.
            foreach (System.Runtime.Serialization.SerializationEntry entry in info)
            {
                if (entry.Name == "offSetGap")
                    this.offSetGap = info.GetDouble("offSetGap");
            }
            double HelixFile = LORDERIAVersion.FirstModifiedVersion;
            double currentFile = LORDERIAVersion.CurrentFileVersion;
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
             System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("offSetGap", this.offSetGap);
        }
        public double OffSetGap
        {
            get { return offSetGap; }
            set { offSetGap = value; }
        }
        public override HatchPatternType HatchType 
        {
            get { return HatchPatternType.Helix; }
        }
    }

    //HatchBoundary
    [Serializable]
    public class LORDERIAHatchBoundary : ICloneable, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Slots may be null until addEdge fills them; Initialize replaces the whole array.
        /// </summary>
        private LORDERIAEntity[] edgeEntities;
        /// <summary>
        /// Kept apart from edgeEntities.Length: Initialize sizes the array from it, but the Edges
        /// setter changes the array without touching it, so the two can differ.
        /// </summary>
        private int edgesCount;
        /// <summary>
        /// Bit flags tested by External (1), Derived (4) and Outermost (16); 0 means Default.
        /// </summary>
        private int hatchBoundaryType;

        public LORDERIAHatchBoundary()
        {
            // Starts empty rather than null so Clone and the SetNew loops work before Initialize;
            // edgesCount starts at 0.
            edgeEntities = new LORDERIAEntity[0];
        }
        protected LORDERIAHatchBoundary(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            if (LORDERIAVersion.CurrentFileVersion>=LORDERIAVersion.FirstModifiedVersion)
            {
                this.edgeEntities = (LORDERIAEntity[])info.GetValue("edgeEntities", typeof(LORDERIAEntity[]));
                this.edgesCount = info.GetInt32("edgesCount");
                this.hatchBoundaryType = info.GetInt32("hatchBoundaryType");            
            }
            else
            {
                // Old data gives an empty boundary: no edges, NoOfEdges 0 and type 0, so Default
                // is true.
                this.edgeEntities = new LORDERIAEntity[0];
            }
        }

        /// <summary>
        /// Puts a fresh, default-constructed entity of the given kind into slot index, replacing
        /// whatever was there; index must be below the array length or the array access throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void addEdge(int index, int type)
        {
            // Codes: 1 line, 2 arc, 3 ellipse, 4 spline, 5 Bezier; any other code leaves the slot
            // as it was, which is null right after Initialize.
            switch (type)
            {
                case 1: //Line
                    this.edgeEntities[index] = new LORDERIALine();
                    break;
                case 2:// Arc
                    this.edgeEntities[index] = new LORDERIAArc();
                    break;
                case 3:// Ellipse
                    this.edgeEntities[index] = new LORDERIAEllipse();
                    break;
                case 4:// Spline
                    this.edgeEntities[index] = new LORDERIASpline();
                    break;
                case 5:// Bezier
                    this.edgeEntities[index] = new LORDERIADeg3Bezier();
                    break;
            }
        }
        public object Clone()
        {
            LORDERIAHatchBoundary boundary = new LORDERIAHatchBoundary();
            // Each edge is cloned, so a transform on the copy leaves the original's edges alone.
            boundary.edgeEntities = new LORDERIAEntity[this.edgeEntities.Length];
            for (int i = 0; i < this.edgeEntities.Length; i++)
            {
                // Null slots stay null in the copy instead of throwing; edgesCount is copied as
                // stored, even if it differs from the array length.
                if (this.edgeEntities[i] != null)
                    boundary.edgeEntities[i] = (LORDERIAEntity)this.edgeEntities[i].Clone();
            }
            boundary.hatchBoundaryType=this.hatchBoundaryType;
            boundary.edgesCount=this.edgesCount;
            return boundary;
        }

        /// <summary>
        /// Returns the stored entity itself, not a copy, so changes to it change this boundary.
        /// </summary>
        public LORDERIAEntity getEdgeAt(int index)
        {
            return this.edgeEntities[index];
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("edgeEntities", this.edgeEntities);
            info.AddValue("edgesCount", this.edgesCount);
            info.AddValue("hatchBoundaryType", this.hatchBoundaryType);
        }

        /// <summary>
        /// Discards any existing edges and allocates edgesCount null slots; set NoOfEdges first,
        /// since with a count of 0 the array is empty and every addEdge call would throw.
        /// </summary>
        public void Initialize()
        {
            this.edgeEntities = new LORDERIAEntity[this.edgesCount];
        }

        /// <summary>
        /// Passes the angle to each edge in turn; each slot must hold an entity, since a null slot
        /// throws NullReferenceException partway through and leaves the earlier edges already
        /// changed.
        /// </summary>
        public void SetNewAngle(double angle)
        {
            foreach (LORDERIAEntity ent in edgeEntities)
            {
                ent.SetNewAngle(angle);
            }
        }
        /// <summary>
        /// Same per-edge loop as SetNewAngle, so the same non-null rule applies.
        /// </summary>
        public void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            foreach (LORDERIAEntity ent in edgeEntities)
            {
                ent.SetNewPos(BasePos, InsertPos);
            }
        }
        public void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            foreach (LORDERIAEntity ent in edgeEntities)
            {
                ent.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
        }

        public int BoundaryType
        {
            get { return hatchBoundaryType; }
            set { hatchBoundaryType = value; }
        }

        /// <summary>
        /// True only when no flag bit is set at all; for example type 17 gives false here, while
        /// External and Outermost both give true.
        /// </summary>
        public bool Default
        {
            get { return hatchBoundaryType == 0; }
        }

        public bool Derived
        {
            get { return (hatchBoundaryType & 4) == 4; }
        }

        /// <summary>
        /// The setter stores the caller's array itself, not a copy, and leaves NoOfEdges unchanged.
        /// </summary>
        public LORDERIAEntity[] Edges
        {
            get { return edgeEntities; }
            set { edgeEntities = value; }
        }

        public bool External
        {
            get { return (hatchBoundaryType & 1) == 1; }
        }

        public int NoOfEdges
        {
            get { return edgesCount; }
            set { edgesCount = value; }
        }

        public bool Outermost
        {
            get { return (hatchBoundaryType & 16) == 16; }
        }
    }
 }
