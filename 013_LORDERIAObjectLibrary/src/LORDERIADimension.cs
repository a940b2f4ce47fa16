/*
 * Stores a dimension entity's data on top of LORDERIAEntity: seven points, three strings, seven
 * doubles and three ints, each exposed by a plain get/set property. Clone builds a fresh instance,
 * copies the base fields through CopyEntityFields, deep-copies the points, and carries over the
 * values. GetObjectData writes every field under a fixed key, and the deserialization constructor
 * reads the same keys back when the current file version is at least FirstModifiedVersion. The
 * move, scale and rotate overrides leave every stored value unchanged.
 */
using System;
using System.Runtime.Serialization;


namespace LORDERIA.ObjectLibrary
{
	[Serializable()]
	public class LORDERIADimension : LORDERIAEntity
	{		
        /// <summary>
        /// Any of these may be null: the constructor sets them to null and the setters accept null.
        /// </summary>
        private string				blockReference,
									dimTxt,
									dimStyleName;				
		
		/// <summary>
		/// All zero in a new instance. Setters store whatever they are given, with no range checks.
		/// </summary>
		private double				actVal,
									spacingFactor,
									txtRotAngle,
									horzDirection,
									dimRotAngle,
									dimObqAngle,
									leaderLth;
		
		/// <summary>
		/// Stored as raw ints; nothing in this class maps them to named choices.
		/// </summary>
		private int					dimensionType,
									attachmentPt,
									spacingStyle;
		
		/// <summary>
		/// Each point is a separate LORDERIAPointEx owned by this entity. Clone copies these rather
		/// than sharing them.
		/// </summary>
		private LORDERIAPointEx			defPt0,
									defPt3,
									defPt4,
									defPt5,
									defPt6,
									txtMidPt,
									insertPt;
		
		/// <summary>
		/// Points start as new instances and strings as null. Clone checks each point and string
		/// for null.
		/// </summary>
		public LORDERIADimension() 
		{
            entityType = EN_EntityType.DIMENSION;

            defPt0 = new LORDERIAPointEx();
            txtMidPt = new LORDERIAPointEx();
            insertPt = new LORDERIAPointEx();
            defPt3 = new LORDERIAPointEx();
            defPt4 = new LORDERIAPointEx();
            defPt5 = new LORDERIAPointEx();
            defPt6 = new LORDERIAPointEx();

            blockReference = null;
            dimTxt = null;
            dimStyleName = null;

            spacingFactor = 0.0;
            actVal = 0.0;
            txtRotAngle = 0.0;
            horzDirection = 0.0;
            dimRotAngle = 0.0;
            dimObqAngle = 0.0;
            leaderLth = 0.0;

            dimensionType = 0;
            attachmentPt = 0;
            spacingStyle = 0;
        }

		#region Deserialization Constructor
		protected LORDERIADimension(SerializationInfo		info, StreamingContext	context) : 
			base(info, context)
		{
            // If this check fails, nothing is read from info. The points and strings then stay
            // null and the numbers zero, because the parameterless constructor does not run for
            // deserialized objects.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // Every key here must match the one written in GetObjectData exactly, since
                // SerializationInfo throws when a requested name is absent.
                defPt0              = (LORDERIAPointEx)info.GetValue("defPt0", typeof(LORDERIAPointEx));
                txtMidPt            = (LORDERIAPointEx)info.GetValue("txtMidPt", typeof(LORDERIAPointEx));
                insertPt            = (LORDERIAPointEx)info.GetValue("insertPt", typeof(LORDERIAPointEx));
                defPt3              = (LORDERIAPointEx)info.GetValue("defPt3", typeof(LORDERIAPointEx));
                defPt4              = (LORDERIAPointEx)info.GetValue("defPt4", typeof(LORDERIAPointEx));
                defPt5              = (LORDERIAPointEx)info.GetValue("defPt5", typeof(LORDERIAPointEx));
                defPt6              = (LORDERIAPointEx)info.GetValue("defPt6", typeof(LORDERIAPointEx));

                blockReference      = info.GetString("blockReference");
                dimTxt              = info.GetString("dimTxt");
                dimStyleName        = info.GetString("dimStyleName");

                spacingFactor       = info.GetDouble("spacingFactor");
                actVal              = info.GetDouble("actVal");
                txtRotAngle         = info.GetDouble("txtRotAngle");
                horzDirection       = info.GetDouble("horzDirection");
                dimRotAngle         = info.GetDouble("dimRotAngle");
                // Goes through the DimObqAng property, whose setter only assigns dimObqAngle, so
                // the effect is the same as a direct field write.
                DimObqAng           = info.GetDouble("dimObqAngle");
                leaderLth           = info.GetDouble("leaderLth");

                dimensionType       = info.GetInt32("dimensionType");
                attachmentPt        = info.GetInt32("attachmentPt");
                spacingStyle        = info.GetInt32("spacingStyle");
            }
		}
		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			LORDERIADimension clonedEntity;

			// The new instance already has fresh points from its constructor; the lines below
			// overwrite them with clones or null.
			clonedEntity = new LORDERIADimension();

			CopyEntityFields(clonedEntity);
			
			// The null checks are needed because setters accept null and a deserialized instance
			// can hold null points. String Clone returns the same instance, which is fine because
			// strings are immutable.
			clonedEntity.DefPoint0 = (DefPoint0 == null) ? null : (LORDERIAPointEx)DefPoint0.Clone();
			clonedEntity.TextMidPoint = (TextMidPoint == null) ? null : (LORDERIAPointEx)TextMidPoint.Clone();
			clonedEntity.InsertPoint = (InsertPoint == null) ? null : (LORDERIAPointEx)InsertPoint.Clone();
			clonedEntity.DefPoint3 = (DefPoint3 == null) ? null : (LORDERIAPointEx)DefPoint3.Clone();
			clonedEntity.DefPoint4 = (DefPoint4 == null) ? null : (LORDERIAPointEx)DefPoint4.Clone();
			clonedEntity.DefPoint5 = (DefPoint5 == null) ? null : (LORDERIAPointEx)DefPoint5.Clone();
			clonedEntity.DefPoint6 = (DefPoint6 == null) ? null : (LORDERIAPointEx)DefPoint6.Clone();
			clonedEntity.BlockRef = (BlockRef == null) ? null : (string)BlockRef.Clone();
			clonedEntity.DimText = (DimText == null) ? null : (string)DimText.Clone();
			clonedEntity.DimStyle = (DimStyle == null) ? null : (string)DimStyle.Clone();
			
			// Numbers are copied by plain assignment through the properties, which store them
			// unchanged.
			clonedEntity.SpacingFac = SpacingFac;
			clonedEntity.ActualMeasurement = ActualMeasurement;
			clonedEntity.TxtRotAng = TxtRotAng;
			clonedEntity.HorzDir = HorzDir;
			clonedEntity.DimRotAng = DimRotAng;
			clonedEntity.DimObqAng = DimObqAng;
			clonedEntity.LeaderLength = LeaderLength;

			clonedEntity.DimType = DimType;
			clonedEntity.Attachment = Attachment;
			clonedEntity.SpacingStl = SpacingStl;
			
			return clonedEntity;
		}

		#endregion
		
		#region ISerializable Members

		/// <summary>
		/// Base data is written first. Every key here has a matching read in the deserialization
		/// constructor, so a new field needs both a write and a read. Null points and strings are
		/// written as null.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

			info.AddValue("defPt0",					defPt0);			
			info.AddValue("txtMidPt",				txtMidPt);				
			info.AddValue("insertPt",				insertPt);							
			info.AddValue("defPt3",					defPt3);										
			info.AddValue("defPt4",					defPt4);											
			info.AddValue("defPt5",					defPt5);											
			info.AddValue("defPt6",					defPt6);											
			info.AddValue("blockReference",			blockReference);					
			info.AddValue("dimTxt",					dimTxt);							
			info.AddValue("dimStyleName",			dimStyleName);						
			info.AddValue("spacingFactor",			spacingFactor);					
			info.AddValue("actVal",					actVal);							
			info.AddValue("txtRotAngle",			txtRotAngle);						
			info.AddValue("horzDirection",			horzDirection);						
			info.AddValue("dimRotAngle",			dimRotAngle);						
			info.AddValue("dimObqAngle",			dimObqAngle);						
			info.AddValue("leaderLth",				leaderLth);							
			info.AddValue("dimensionType",			dimensionType);						
			info.AddValue("attachmentPt",			attachmentPt);						
			info.AddValue("spacingStyle",			spacingStyle);						
		}
		
		#endregion
		
		#region Positioning      
        /// <summary>
        /// These three positioning overrides are empty, so moving, scaling or rotating a drawing
        /// does not change this entity's points or angles.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
        }

        public override void SetNewAngle(double angle)
        {
        }
		#endregion
			
		#region Public Properties
        /// <summary>
        /// Held as given; it is never recomputed from the definition points.
        /// </summary>
        public double ActualMeasurement
        {
            get
            {
                return actVal;
            }
            set
            {
                actVal = value;
            }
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
        /// Accepts null, which Clone preserves as null.
        /// </summary>
        public string BlockRef
        {
            get 
            {
                return blockReference;
            }
            set
            {
                blockReference = value;
            }
        }

        /// <summary>
        /// Point getters return the stored instance, not a copy, so changing the returned point
        /// changes this entity.
        /// </summary>
        public LORDERIAPointEx DefPoint0
        {
            get
            {
                return defPt0;
            }
            set
            {
                defPt0 = value;
            }
        }

        public LORDERIAPointEx DefPoint3
        {
            get
            {
                return defPt3;
            }
            set
            {
                defPt3 = value;
            }
        }

        public LORDERIAPointEx DefPoint4
        {
            get
            {
                return defPt4;
            }
            set
            {
                defPt4 = value;
            }
        }

        public LORDERIAPointEx DefPoint5
        {
            get
            {
                return defPt5;
            }
            set
            {
                defPt5 = value;
            }
        }

        public LORDERIAPointEx DefPoint6
        {
            get
            {
                return defPt6;
            }
            set
            {
                defPt6 = value;
            }
        }

        public double DimObqAng
        {
            get
            {
                return dimObqAngle;
            }
            set
            {
                dimObqAngle = value;
            }
        }

        public double DimRotAng
        {
            get
            {
                return dimRotAngle;
            }
            set
            {
                dimRotAngle = value;
            }
        }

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

        public string DimText
        {
            get
            {
                return dimTxt;
            }
            set
            {
                dimTxt = value;
            }
        }

        public int DimType
        {
            get
            {
                return dimensionType;
            }
            set
            {
                dimensionType = value;
            }
        }

        public double HorzDir
        {
            get
            {
                return horzDirection;
            }
            set
            {
                horzDirection = value;
            }
        }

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

        public double LeaderLength
        {
            get
            {
                return leaderLth;
            }
            set
            {
                leaderLth = value;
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

        public int SpacingStl
        {
            get
            {
                return spacingStyle;
            }
            set
            {
                spacingStyle = value;
            }
        }

        public LORDERIAPointEx TextMidPoint
        {
            get
            {
                return txtMidPt;
            }
            set
            {
                txtMidPt = value;
            }
        }

        public double TxtRotAng
        {
            get
            {
                return txtRotAngle;
            }
            set
            {
                txtRotAngle = value;
            }
        }
		#endregion
	}
}
