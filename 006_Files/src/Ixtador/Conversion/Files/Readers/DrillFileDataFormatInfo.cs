namespace Ixtador.Conversion.Files.Readers
{
	/// <summary>
	/// Class to define the drill file data format.
	/// </summary>
	public class DrillFileDataFormatInfo
	{
		/// <summary>
		/// Initializes a new instance of the DrillFileDataFormatInfo class.
		/// </summary>
		public DrillFileDataFormatInfo()
		{
			// Defaults of two integer and four decimal digits apply until changed, e.g. "012345"
			// reads as 1.2345.
			IntegerPart = 2;
			DecimalPart = 4;
		}

		/// <summary>
		/// Gets or sets the integer part.
		/// </summary>
		public int IntegerPart { get; set; }

		/// <summary>
		/// Gets or sets the decimal part.
		/// </summary>
		public int DecimalPart { get; set; }
	}
}
