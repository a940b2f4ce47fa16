namespace LORDERIA.ObjectLibrary.DataStructures
{
	/// <summary>
	/// Summary description for HEFace.
	/// </summary>
	public class HEFace
	{
		/// <summary>
		/// One half-edge bordering this face. It is null until assigned.
		/// </summary>
		public HalfEdge edge;
		public HEFace()
		{
		}
	}
}
