/*
 * Plain holder of two public flags, entered and ipTraversed, which the parameterless constructor
 * sets to false.
 */
namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
	public class PolygonRecord
	{
		public bool entered;
		public bool ipTraversed;
		public PolygonRecord()
		{
			entered = false;
			ipTraversed = false;
		}

		public PolygonRecord(bool enterd, bool ipTraversed)
		{
			this.entered = enterd;
			this.ipTraversed = ipTraversed;
		}
	}
}
