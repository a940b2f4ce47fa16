/*
 * Orders PolyLineEdge objects by their extents. The first key is the smaller X of the two
 * endpoints, then the larger X, then the smaller Y, then the larger Y, and each tie falls through
 * to the next key. Endpoint order inside an edge does not matter, so edges (3,1)-(0,2) and
 * (0,2)-(3,1) compare equal.
 */
using System;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
	public class EdgeComparer : IComparer 
	{
		// Implements the IComparer interface
		public int Compare(object x, object y)
		{
			PolyLineEdge pe1 = (PolyLineEdge)x;
			PolyLineEdge pe2 = (PolyLineEdge)y;

			double x1 = Math.Min(pe1.StartPoint.X,pe1.EndPoint.X);
			double x2 = Math.Min(pe2.StartPoint.X,pe2.EndPoint.X);
			int res = x1.CompareTo(x2);
			if(res == 0)
			{
				x1 = Math.Max(pe1.StartPoint.X,pe1.EndPoint.X);
				x2 = Math.Max(pe2.StartPoint.X,pe2.EndPoint.X);
				res = x1.CompareTo(x2);
					if(res == 0)
					{
						double y1 = Math.Min(pe1.StartPoint.Y,pe1.EndPoint.Y);
						double y2 = Math.Min(pe2.StartPoint.Y,pe2.EndPoint.Y);
						res = y1.CompareTo(y2);
							if(res == 0)
							{
								y1 = Math.Max(pe1.StartPoint.Y,pe1.EndPoint.Y);
								y2 = Math.Max(pe2.StartPoint.Y,pe2.EndPoint.Y);
								res = y1.CompareTo(y2);
							}
					}
			}
			return res;
		}
	}
}
