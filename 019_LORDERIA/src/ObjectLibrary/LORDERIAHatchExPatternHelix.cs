/*
 * A hatch pattern that reports the Helix type and adds one setting, the gap between offsets, saved
 * with the base pattern's values under the key "offSetGap".
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIAHatchExPatternHelix: LORDERIAHatchExPattern
	{
		public override HatchPatternType HatchType
		{
			get
			{
				return HatchPatternType.Helix;
			}
		}

		public double OffSetGap
		{
			get
			{
				return offSetGap;
			}
			set
			{
				offSetGap = value;
			}
		}
		/// <summary>
		/// Gap between offsets, 0.01 by default; files written without the gap keep 0.01 when
		/// deserialising.
		/// </summary>
		double offSetGap = 0.01;

		public LORDERIAHatchExPatternHelix()
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);		
			info.AddValue("offSetGap", offSetGap);
		}

		protected LORDERIAHatchExPatternHelix (SerializationInfo info, StreamingContext context) 
			:base(info,context)
		{
			// Reading the gap only when an entry with its name exists avoids the
			// SerializationException that GetDouble throws for a missing key.
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "offSetGap")
					offSetGap = info.GetDouble("offSetGap");
			}
		}
	}
}
