using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
	/// <summary>
	/// A node in a singly linked chain of crossings along one line; visited marks nodes already
	/// walked during outline tracing.
	/// </summary>
	public class IntersectPoint 
	{
		public int index; // The index of the point in vertex array
		public double x, y; // The coordinates of the point
		public IntersectPoint next = null; // Successive intersection point on the line
		public IntersectPoint overlap = null; // An intersection point that is an end point
		public ScanVertex parent; // Originating line segment For 1st intersection point
		public ScanVertex parentOther; // Originating line segment For overlaping case only
		public bool visited;

		public IntersectPoint()
		{
			visited = false;
			x = 0.0;
			y = 0.0;
		}

		public IntersectPoint(double x, double y) 
		{
			visited = false;
			this.x = x;
			this.y = y;
		}

		public IntersectPoint(double x, double y, ScanVertex parent, IntersectPoint overlap)
		{
			visited = false;
			this.x = x;
			this.y = y;
			this.parent = parent;
			this.overlap = overlap;
		}

		/// <summary>
		/// Creates the twin point at the same coordinates, owned by parentOther. Only this point's
		/// overlap is changed to the twin; the twin's own overlap is set to this point through its
		/// constructor. parentOther should be assigned before this is called, or the twin's parent
		/// is null.
		/// </summary>
		public IntersectPoint GetOverlap()
		{
			IntersectPoint i = new IntersectPoint(x, y, parentOther, this);
			overlap = i;
			return i;
		}
   }

}
