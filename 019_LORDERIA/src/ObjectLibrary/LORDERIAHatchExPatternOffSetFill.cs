/*
 * Offset-fill hatch pattern that adds a gap and a direction to its base pattern's fields and
 * carries both through serialization and cloning. Saving writes the two values after the base
 * data, and loading reads them back only for file versions that contain them.
 */
using System;
using LORDERIA.ObjectLibrary;
using System.Runtime.Serialization;
using System.Security.Permissions;
using LORDERIA.GlobalSettingsNameSpace;

namespace LORDERIA.ObjectLibrary
{	
	[Serializable]
	public class LORDERIAHatchExPatternOffSetFill:LORDERIAHatchExPattern
	{
		#region Private Members 
		
		double offSetGap = 0.01;
		HatchOffsetStyle direction;

		#endregion

		#region Public Members 
		public double OffSetGap
		{
			get
			{
				return this.offSetGap;
			}
			set
			{
				this.offSetGap = value;
			}
		}
		public HatchOffsetStyle Direction
		{
			get
			{
				return this.direction;
			}
			set
			{
				this.direction = value;
			}
		}
		
		public override HatchPatternType HatchType
		{
			get
			{
				return HatchPatternType.OffsetFill;
			}
		}
		#endregion
			
		#region Constructor 
		public LORDERIAHatchExPatternOffSetFill():base()
		{
					
		}
		#endregion

		#region Serialization Functions
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("direction",this.direction);
			info.AddValue("offSetGap",this.offSetGap);
		}

		protected LORDERIAHatchExPatternOffSetFill(SerializationInfo info, StreamingContext context) : base(info,context)
		{
	
			// Older files have no "direction" or "offSetGap" entries, and asking for a missing
			// entry throws, so those files keep the 0.01 initializer and the enum's default
			// instead.
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.direction = (HatchOffsetStyle)info.GetValue("direction",typeof(HatchOffsetStyle));
				this.offSetGap = info.GetDouble("offSetGap");
			}
		}

		#endregion

		#region Cloning function
		public override object Clone() 
		{
			LORDERIAHatchExPatternOffSetFill hatchExMark = new LORDERIAHatchExPatternOffSetFill();
			// The inherited fields are copied first and then the two own ones, so a new field in
			// this class must be added here as well as to GetObjectData and the deserializing
			// constructor.
			base.CopyBaseFields(hatchExMark);
			hatchExMark.OffSetGap = this.OffSetGap;
			hatchExMark.Direction = this.Direction;
			return hatchExMark;
		}
		#endregion

		
	}
}
