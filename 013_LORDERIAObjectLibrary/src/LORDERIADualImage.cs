/*
 * An image that also holds a flat double buffer of height × width values. CreateBuffer allocates
 * it; until then the buffer is null.
 */
namespace LORDERIA.ObjectLibrary
{
	public class LORDERIADualImage : LORDERIAImage
	{
		public LORDERIADualImage()
		{}

		private double[]	dataBuffer;

		public void CreateBuffer(int height, int width)
		{
			dataBuffer		= new double[height*width];
		}

		public double[] DataBuffer
		{
			get
			{
				return dataBuffer;
			}
		}

	}
}
