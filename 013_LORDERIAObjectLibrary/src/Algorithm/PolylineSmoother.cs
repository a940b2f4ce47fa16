/*
 * Reduces a polyline's vertices with the Douglas-Peucker method, dropping points that lie within a
 * tolerance of the chord between kept neighbours. SmoothPolyline copies a LORDERIAPolyLine's
 * vertex points into a working list, runs the reduction, then rebuilds VerticesAray from the
 * surviving X and Y values. When bit 0x1 of Flag is set, the first point is also appended at the
 * end for the reduction and removed afterwards. The reduction collects the indices to keep in one
 * list shared across the recursion, then removes every other index in place.
 */
using System;
using System.Collections;



namespace LORDERIA.ObjectLibrary.Algorithm
{
	public sealed class PolylineSmoother
	{
		/// <summary>
		/// Works in place on a list of LORDERIAPointEx. A null list, or one with fewer than three
		/// points, is left untouched, since with only two points there is nothing between the ends
		/// to drop.
		/// </summary>
		static private void DouglasPeuckerReduction(ArrayList vertices, double tolerance)
		{
			if(vertices != null && vertices.Count >= 3)
			{
				int				firstPoint			= 0;
				int				lastPoint			= vertices.Count - 1;
				ArrayList	pointIndexsToKeep	= new ArrayList();

				pointIndexsToKeep.Add(firstPoint);
				pointIndexsToKeep.Add(lastPoint);
				// Release the first and last vertices if they are the same
				while(lastPoint > firstPoint && PointsEqual((LORDERIAPointEx)vertices[firstPoint], (LORDERIAPointEx)vertices[lastPoint]))
				{
					// Each trailing point equal to the first is stepped past but still kept.
					// Example: with five points where point 4 repeats point 0, the keep list
					// becomes 0, 4, 3 and the recursion runs over 0..3. Duplicate indices are
					// harmless because the keep list is only searched.
					lastPoint--;
					pointIndexsToKeep.Add(lastPoint);
				}

				DouglasPeuckerReduction(vertices, firstPoint, lastPoint, tolerance, pointIndexsToKeep);

				// Sorting lets BinarySearch find kept indices. Removing from the end keeps the
				// indices not yet visited valid as later items shift down.
				pointIndexsToKeep.Sort();
				for(int index = (vertices.Count - 1); index >= 0; index--)
				{
					if(pointIndexsToKeep.BinarySearch(index) < 0)
					{
						vertices.RemoveAt(index);
					}
				}
			}		
		}

		/// <summary>
		/// Recursive step over the span firstPoint..lastPoint. It finds the interior point farthest
		/// from the chord joining the span's ends. If that point is farther than the tolerance, it
		/// is kept and both halves are searched. A span with no interior point leaves maxDistance
		/// at 0 and adds nothing.
		/// </summary>
		static private void DouglasPeuckerReduction(System.Collections.ArrayList vertices, int firstPoint, 
			int lastPoint, double tolerance, System.Collections.ArrayList pointIndexsToKeep)
		{
			double		maxDistance		= 0;
			int			indexFarthest	= 0;

			for(int index = (firstPoint + 1); index < lastPoint; index++)
			{
				double distance = PerpendicularDistance((LORDERIAPointEx)vertices[firstPoint], (LORDERIAPointEx)vertices[lastPoint], (LORDERIAPointEx)vertices[index]);
				if(distance > maxDistance)
				{
					maxDistance		= distance;
					indexFarthest	= index;
				}
			}
			// indexFarthest stays 0 only when no interior distance exceeds 0. Example: ends (0,0)
			// and (10,0) with interior (5,3) and tolerance 1 give distance 3 > 1, so that index is
			// kept and both halves are searched.
			if(maxDistance > tolerance && indexFarthest != 0)
			{
				pointIndexsToKeep.Add(indexFarthest);
				DouglasPeuckerReduction(vertices, firstPoint, indexFarthest, tolerance, pointIndexsToKeep);
				DouglasPeuckerReduction(vertices, indexFarthest, lastPoint, tolerance, pointIndexsToKeep);
			}
		}

		/// <summary>
		/// Distance from point to the infinite line through point1 and point2, so a point beyond
		/// either end is measured to the extended line. The shoelace formula gives the triangle's
		/// area, and the height is 2·area/base. Example: (0,0), (4,0) and (2,3) give area 6, base 4
		/// and height 3.
		/// </summary>
		static private double PerpendicularDistance(LORDERIAPointEx point1, LORDERIAPointEx point2, LORDERIAPointEx point)
		{
			double	area		= Math.Abs(.5 * (point1.X * point2.Y + point2.X *
				point.Y + point.X * point1.Y - point2.X * point1.Y - point.X *
				point2.Y - point1.X * point.Y ));
			double	bottom		= Math.Sqrt(Math.Pow(point1.X - point2.X, 2) +
				Math.Pow(point1.Y - point2.Y, 2)
				);
			double	height		= area / bottom * 2;

			return height;
		}

		/// <summary>
		/// Exact comparison with no tolerance, so nearly equal points count as different.
		/// </summary>
		static private bool PointsEqual(LORDERIAPointEx pt1, LORDERIAPointEx pt2)
		{
			return (pt1.X == pt2.X && pt1.Y == pt2.Y);
		}

		/// <summary>
		/// Does nothing unless the tolerance is positive and the polyline has at least one vertex.
		/// </summary>
		static public void SmoothPolyline(LORDERIAPolyLine polyline, double smoothTolerance)
		{
			if(smoothTolerance > 0 && polyline.VerticesAray.Count > 0 )
			{
				ArrayList vertices = new ArrayList();
				for(int i=0; i<polyline.VerticesAray.Count; i++)
				{
					// Clones the points so the reduction works on copies, leaving the polyline's
					// own vertices alone until the rebuild.
					vertices.Add(((LORDERIAVertex)polyline.VerticesAray[i]).Vertex.Clone());
				}

				if((polyline.Flag & 0x1) > 0)
				{
					vertices.Add(((LORDERIAVertex)polyline.VerticesAray[0]).Vertex.Clone());
				}

				DouglasPeuckerReduction(vertices, smoothTolerance);

				// The appended copy of the first point is always the last element after reduction,
				// because the reduction keeps the last index, so removing the last element drops
				// exactly that copy.
				if((polyline.Flag & 0x1) > 0)
				{
					vertices.RemoveAt(vertices.Count - 1);
				}

				// Replaces the old vertex objects with new LORDERIAVertex objects built only from
				// each surviving point's X and Y.
				polyline.VerticesAray.Clear();
				for(int i=0; i<vertices.Count; i++)
				{
                    LORDERIAVertex ev = new LORDERIAVertex(((LORDERIAPointEx)vertices[i]).X,((LORDERIAPointEx)vertices[i]).Y);
                    polyline.VerticesAray.Add(ev);
				}
			}
		}

        /// <summary>
        /// Overload for a bare list of LORDERIAPointEx, reduced in place with no closing-point
        /// handling. A null list passes through unchanged.
        /// </summary>
        static public void SmoothPolyline(ArrayList vertices, double smoothTolerance)
        {
            if (smoothTolerance > 0)
            {
                DouglasPeuckerReduction(vertices, smoothTolerance);
            }
        }
    }
}
