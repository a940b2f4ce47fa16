namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for LORDERIADualImage.
	/// </summary>
	public class LORDERIADualImage : LORDERIAImage
	{
		#region Fields

		// store the image data in an array of doubles
		private double[] dataBuffer;
		
		#endregion

		#region Properties
		/// <summary>
		/// Property that gets image data
		/// </summary>
		public double[] DataBuffer
		{
			get{ return dataBuffer; }
		}
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Create buffer of image data with specified height and width.
		/// </summary>
		/// <param name="height">image height</param>
		/// <param name="width">image width</param>
		public void CreateBuffer(int height, int width)
		{
			// The buffer holds height*width values and replaces any earlier buffer; for height 480
			// and width 640 it holds 307200 doubles, and int overflow of the product is not
			// checked.
			dataBuffer = new double[height*width];
		}
		#endregion
	}
}
