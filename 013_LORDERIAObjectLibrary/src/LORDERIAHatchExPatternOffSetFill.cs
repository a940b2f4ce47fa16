using System;
using System.Runtime.Serialization;


namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for HatchExPatternOffSetFill.
	/// </summary>
	[Serializable()]
	public class LORDERIAHatchExPatternOffSetFill : LORDERIAHatchExPattern
	{
		private HatchOffsetStyle direction;
		private double offSetGap;


		public LORDERIAHatchExPatternOffSetFill ()
		{
			// Default gap between offset lines, used when no other gap is given.
			this.offSetGap = 0.0100000;
		}


		/// <summary>
		/// the constructor for restoring serialized version
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected LORDERIAHatchExPatternOffSetFill ( SerializationInfo info, StreamingContext context ): base (info, context)
		{
			// Preset so older files without the "offSetGap" entry still get the default gap.
			offSetGap = 0.0100000;
			if ( LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion )
			{

				direction = ( HatchOffsetStyle ) info.GetValue ( "direction", typeof ( HatchOffsetStyle ) );
				offSetGap = info.GetDouble ( "offSetGap" );
			}
		}


		public override object Clone()
		{
			LORDERIAHatchExPatternOffSetFill cloned = new LORDERIAHatchExPatternOffSetFill();

			// CopyBaseFields is meant to copy the inherited pattern fields; the two fields of this
			// class are copied after it.
			this.CopyBaseFields ( cloned );

			cloned.OffSetGap = this.OffSetGap;
			cloned.Direction = this.Direction;

			return cloned;
		}


		public override void GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData ( info, context );

			// Written after the base data, under keys the restoring constructor reads.
			info.AddValue ( "direction", direction );
			info.AddValue ( "offSetGap", offSetGap );
		}


		/// <summary>
		/// query the direction for the lines
		/// </summary>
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


		/// <summary>
		/// query the type of the hatch
		/// </summary>
		public override HatchPatternType HatchType
		{
			get
			{
				return HatchPatternType.OffsetFill;
			}
		}

		
		/// <summary>
		/// query the gap between lines for the hatch
		/// </summary>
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
	}
}
