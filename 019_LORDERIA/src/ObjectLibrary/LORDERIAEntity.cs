/*
 * Serves as the shared base of drawing entities. It holds the layer, colour, line type, thickness,
 * elevation, extrusion vector, an enable flag and the entity type code, and gives virtual extent
 * and transform methods that do nothing until overridden. A subclass such as LORDERIARay sets
 * entityType in its constructor, calls CopyEntityFields in Clone and chains its serialization to
 * the members here. Line cap and join settings are packed into one integer that is not saved.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary
{
    // The object that is represented by any entity
    [Serializable]
    public abstract class LORDERIAEntity : ICloneable, ISerializable
    {
        // entity members
        private string lyrName;
        private int colorNo;
        private string lineTypeName;
        private double thicknessVal, extrusionXVal, extrusionYVal, extrusionZVal, elevationVal;
        private bool extrudeChangedFlag, enableFlag;
        private int lineThicknessFlag;

        // constructors
        public LORDERIAEntity()
        {
            //Init members
            extrusionXVal = 0.0;
            extrusionYVal = 0.0;
            // A new entity gets the extrusion (0, 0, 1). The fields are written directly, so
            // ExtrudeChanged stays false; only the ExtrusionX, Y and Z setters raise it.
            extrusionZVal = 1.0;
            enableFlag = true;
        }

        public string LayerName
        {
            get { return lyrName; }
            set { lyrName = value; }
        }

        public int Color
        {
            get { return colorNo; }
            set { colorNo = value; }
        }

        public string LineType
        {
            get { return lineTypeName; }
            set { lineTypeName = value; }
        }

        public double Thickness
        {
            get { return thicknessVal; }
            set { thicknessVal = value; }
        }

        public bool ExtrudeChanged
        {
            get { return extrudeChangedFlag; }
            set { extrudeChangedFlag = value; }
        }

        public double ExtrusionX
        {
            get { return extrusionXVal; }
            // Any write raises ExtrudeChanged, even one that stores the same value. Only the
            // ExtrudeChanged setter lowers it again.
            set { extrudeChangedFlag = true; extrusionXVal = value; }
        }

        public double ExtrusionY
        {
            get { return extrusionYVal; }
            set { extrudeChangedFlag = true; extrusionYVal = value; }
        }

        public double ExtrusionZ
        {
            get { return extrusionZVal; }
            set { extrudeChangedFlag = true; extrusionZVal = value; }
        }

        public double Elevation
        {
            get { return elevationVal; }
            set { elevationVal = value; }
        }

        public bool Enable
        {
            get { return enableFlag; }
            set { enableFlag = value; }
        }

        /// <summary>
        /// LORDERIARay's constructor sets this code, and EntityConverter reads it to choose a
        /// conversion.
        /// </summary>
        protected EN_EntityType entityType;
        public EN_EntityType EntityType
        {
            get
            {
                return entityType;
            }
            set
            {
                entityType = value;
            }
        }

        /// <summary>
        /// These defaults report no extents (false) and leave the entity unchanged. A subclass
        /// without overrides therefore ignores moves, scaling and rotation.
        /// </summary>
        public virtual bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt) { return false; }
        public virtual bool FindExtents3D(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt) { return false; }

        public virtual void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos) { return; }
        public virtual void SetNewScaleFac(double ScaleFacX, double ScaleFacY) { return; }
        public virtual void SetNewAngle(double angle) { return; }

        public virtual void Extrude() { return; }
        /// <summary>
        /// Returns the passed list untouched unless overridden.
        /// </summary>
        public virtual ArrayList ADDProximityPoint(ArrayList proximityList) { return proximityList; }

        public bool IsBlcok() { return entityType == EN_EntityType.BLOCK; }

        public bool IsInsert() { return entityType == EN_EntityType.INSERT; }

        public void SetLineCapType(EN_LineEndType endCapType)
        {
            // Keeps bits 4 to 15, clears the low four bits and every bit above 15, then ORs in the
            // cap value. Example: 0x0023 with a cap value of 5 becomes 0x0025.
            lineThicknessFlag &= 0x0FFF0;
            lineThicknessFlag |= (int)endCapType;
        }

        public void SetLineJoinType(EN_LineBendType joinType)
        {
            // Clears bits 4 to 7 and every bit above 15, keeps the rest, then ORs in the join
            // value.
            lineThicknessFlag &= 0x0FF0F;
            lineThicknessFlag |= (int)joinType;
        }

        public EN_LineBendType GetLineJoinType()
        {
            return (EN_LineBendType)(lineThicknessFlag & 0x0FFF0);
        }

        public EN_LineEndType GetLineCapType()
        {
            return (EN_LineEndType)(lineThicknessFlag & 0x0FF0F);
        }

        /// <summary>
        /// Copies only the layer, colour, line type and thickness. A clone keeps its own
        /// constructor's values for extrusion, elevation, the enable flag and the entity type.
        /// </summary>
        protected void CopyEntityFields(LORDERIAEntity entity)
        {
            entity.LayerName = LayerName;
            entity.Color = Color;
            entity.LineType = LineType;
            entity.Thickness = Thickness;
        }


        #region ICloneable Members

        /// <summary>
        /// Returns null unless a subclass overrides it.
        /// </summary>
        public virtual object Clone()
        {
            return null;
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// The packed cap and join integer is not written.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("etlentityColor", colorNo);
            info.AddValue("etlentityElevation", elevationVal);
            info.AddValue("etlentityEnable", enableFlag);
            info.AddValue("etlentityExtrude", extrudeChangedFlag);
            info.AddValue("etlentityExtrusionX", extrusionXVal);
            info.AddValue("etlentityExtrusionY", extrusionYVal);
            info.AddValue("etlentityExtrusionZ", extrusionZVal);
            info.AddValue("etlentityLineType", lineTypeName);
            info.AddValue("etlentityLayerName", lyrName);
            info.AddValue("etlentityThick", thicknessVal);
            info.AddValue("etlentityType", entityType);
        }

        /// <summary>
        /// A loading constructor does not run the public one. If the version check fails, extrusion
        /// Z stays 0 and the entity is disabled, instead of having (0, 0, 1) and being enabled.
        /// </summary>
        protected LORDERIAEntity(SerializationInfo info, StreamingContext context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                colorNo = info.GetInt32("etlentityColor");
                elevationVal = info.GetDouble("etlentityElevation");
                enableFlag = info.GetBoolean("etlentityEnable");
                extrudeChangedFlag = info.GetBoolean("etlentityExtrude");
                extrusionXVal = info.GetDouble("etlentityExtrusionX");
                extrusionYVal = info.GetDouble("etlentityExtrusionY");
                extrusionZVal = info.GetDouble("etlentityExtrusionZ");
                lineTypeName = info.GetString("etlentityLineType");
                lyrName = info.GetString("etlentityLayerName");
                thicknessVal = info.GetDouble("etlentityThick");
                entityType = (EN_EntityType)info.GetValue("etlentityType", typeof(EN_EntityType));
                // The cap and join bits are not saved, so a loaded entity starts with all of them
                // cleared.
                lineThicknessFlag = 0;
            }
        }
        #endregion

    }
}
