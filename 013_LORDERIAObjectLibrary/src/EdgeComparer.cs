/*
 * Sorts polyline edges by smallest X, then largest X, then smallest Y, then largest Y; the first
 * unequal pair decides.
 */
using System;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Orders polyline edges by their X and then Y extents.
	/// </summary>
	public class EdgeComparer: IComparer
	{
		public EdgeComparer()
		{
		}

		public int Compare(Object x, Object y)
		{
			// Both arguments must be PolyLineEdge objects; any other type throws
			// InvalidCastException.
			LORDERIALine edge1 = (PolyLineEdge) x;
			LORDERIALine edge2 = (PolyLineEdge) y;
			double d1, d2;

			d1 = System.Math.Min(edge1.StartPoint.X, edge1.EndPoint.X);
			d2 = System.Math.Min(edge2.StartPoint.X, edge2.EndPoint.X);
			int r = d1.CompareTo(d2);


			// Edges spanning X 1 to 5 and X 1 to 3 tie on smallest X, so largest X (3 < 5) puts
			// the second edge first.
			if (r == 0)
			{
				d1 = System.Math.Max(edge1.StartPoint.X, edge1.EndPoint.X);
				d2 = System.Math.Max(edge2.StartPoint.X, edge2.EndPoint.X);
				r = d1.CompareTo(d2);

				if (r == 0)
				{
					d1 = System.Math.Min(edge1.StartPoint.Y, edge1.EndPoint.Y);
					d2 = System.Math.Min(edge2.StartPoint.Y, edge2.EndPoint.Y);
					r = d1.CompareTo(d2);

					if (r == 0)
					{
						d1 = System.Math.Max(edge1.StartPoint.Y, edge1.EndPoint.Y);
						d2 = System.Math.Max(edge2.StartPoint.Y, edge2.EndPoint.Y);
						r = d1.CompareTo(d2);
					}
				}
			}

			return r;
		}
	}
}
