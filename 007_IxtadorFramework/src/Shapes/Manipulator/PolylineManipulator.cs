/*
 * Carries out the shape operations for a polyline, a list of vertices that is open or, when Closed
 * is set, joined back from the last vertex to the first. Moves, rotations and scalings change each
 * vertex in place, while Transform works on the object returned by Clone. The hit, rectangle and
 * distance tests walk the segments with a pair of start and end indexes. For a closed line that
 * walk begins with the edge from the last vertex to vertex 0. Bounds come from the vertices alone,
 * and an empty vertex list makes those methods return false.
 */
using System;
using System.Collections.Generic;

using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;


namespace Ixtador.Framework.Shapes.Manipulator
{
	/// <summary>
	/// Holds no fields; every method casts its shape argument to IxtadorPolyline, which throws
	/// InvalidCastException for any other shape.
	/// </summary>
	[Serializable]
	public sealed class PolylineManipulator : IShapeManipulator
	{
		public IxtadorManipulatorType ManipulatorType
		{
			get { return IxtadorManipulatorType.Polyline; }
		}

		public IxtadorShape Clone(IxtadorShape shape)
		{
			// Creates a new polyline through ShapeFactory and fills it from the source through
			// Copy.
			IxtadorShape clone = ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			clone.Copy(shape);
			return(clone);
		}

		public void	Move(IxtadorShape shape,
						 float dx,
						 float dy)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			for (int index = 0 ;
					 index < line.Vertices.Count ;
					 index ++)
			{
				// Each vertex moves by the same dx and dy, so the line keeps its form; a polyline
				// with no vertices is left as it is.
				line.Vertices[index].Move(dx, dy);
			}
		}

		public void	Rotate(IxtadorShape shape, float angle)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			for (int index = 0 ;
					 index < line.Vertices.Count ;
					 index ++)
			{
				// Each vertex turns through its own Rotate, which takes no reference point, so
				// where the line ends up depends on what IxtadorPoint.Rotate turns about.
				line.Vertices[index].Rotate(angle);
			}
		}

		public void	Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			for (int index = 0 ;
					 index < line.Vertices.Count ;
					 index ++)
			{
				// All vertices turn about the one refPoint, so the polyline turns as a rigid
				// piece.
				line.Vertices[index].Rotate(angle, refPoint);
			}
		}

		public void	Scale(IxtadorShape shape, float scaleFactor)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			for (int index = 0 ;
					 index < line.Vertices.Count ;
					 index ++)
			{
				line.Vertices[index].Scale(scaleFactor);
			}
		}

		public void	 Scale(IxtadorShape shape, float scaleX, float scaleY)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			for (int index = 0 ;
					 index < line.Vertices.Count ;
					 index ++)
			{
				line.Vertices[index].Scale(scaleX, scaleY);
			}
		}

		public void	 Scale(IxtadorShape shape,
						   float scaleX,
						   float scaleY,
						   IxtadorPoint refPoint)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			for (int index = 0 ;
					 index < line.Vertices.Count ;
					 index ++)
			{
				line.Vertices[index].Scale(scaleX, scaleY, refPoint);
			}
		}
		
	
	  	public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
		{
			// The vertices changed are those of the object returned by Clone, and that object is
			// the result; each vertex gets the six coefficients through IxtadorPoint.Transform.
			IxtadorPolyline shp = (IxtadorPolyline)((IxtadorPolyline)shape).Clone();
			for (int index = 0 ; 
					 index < shp.Vertices.Count ; 
					 index ++)
			{
				shp.Vertices[index].Transform(a, b, c, d, xShift, yShift);
			}
			return(shp);
		}
		
		public	bool	IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
		{
			int startIndex = 0;
			int endIndex = 0;

			IxtadorPolyline line = (IxtadorPolyline)shape;
			// Sets up the first segment: for a closed line this is the closing edge from the last
			// vertex to vertex 0, otherwise it is vertex 0 to vertex 1.
			if (line.Closed == true)
			{
				startIndex = line.Vertices.Count - 1;
				endIndex = 0;
			}
			else
			{
				startIndex = 0;        
				endIndex = 1;
			}
			
			// Walks the segments (start, end), with start one step behind end, until end reaches
			// Count. A closed line of three vertices checks (2,0), (0,1) and (1,2); an open one
			// checks (0,1) and (1,2). With one vertex or none there is no segment, and the result
			// is false.
			while (startIndex >= 0 && startIndex != endIndex && endIndex < line.Vertices.Count)
			{
				double dX = line.Vertices[endIndex].X - line.Vertices[startIndex].X;
				double dXa = point.X - line.Vertices[startIndex].X ;

				double dY = line.Vertices[endIndex].Y - line.Vertices[startIndex].Y;
				double dYa = point.Y - line.Vertices[startIndex].Y ;

				// The point is within 1e-3 of the segment's line, on the side of the start vertex
				// where the end vertex is; the start vertex itself counts.
				if (Math.Abs(dY * dXa - dX * dYa) <= 1e-3 * Math.Sqrt(dX * dX + dY * dY) && dX * dXa + dY * dYa >= 0)
				{
					// Excludes points past the end vertex by the fraction along the segment on Y
					// or X. For segment (0,0)-(10,0), the point (5,0.0005) passes with 0.5, while
					// (12,0) fails with 1.2 and the walk moves on.
					if ((dY != 0 && dYa/dY <= 1) || (dX != 0 && dXa/dX <= 1))
					{
						return(true);
					}
				}
				// Moves to the next segment: the old end becomes the start and end moves up by
				// one.
				startIndex = endIndex++;
			}
			return(false);
		}
		
		public PointLocation WhereThePointIs(IxtadorShape shape,
									   	     IxtadorPoint point)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			
			if (line.Closed == false)
			{
				// Only a closed polyline has an inside, so an open one gives Nondeterministic.
				return(PointLocation.Nondeterministic);
			}
			
			// The outline test runs first, so a point on an edge is reported as OnTheShape rather
			// than Inside or Outside.
			if (line.IsPointOnTheShape(point) == true)
			{
				return(PointLocation.OnTheShape);
			}
			
			float x1;
			float y1;
			float x2;
			float y2;
			
			bool flag = false;
			int i, j;
			
			i = line.Vertices.Count - 1;
			// With fewer than two vertices there is no polygon to test against, so the result is
			// Nondeterministic.
			if (i <= 0)
			{
				return(PointLocation.Nondeterministic);
			}
			
			// i trails j and starts at the last vertex, so the first edge is the closing one from
			// the last vertex to vertex 0 and every edge is visited once.
			for (j = 0 ; j < line.Vertices.Count ; j ++)
			{
				x1 = line.Vertices[i].X;
				y1 = line.Vertices[i].Y;
				
				x2 = line.Vertices[j].X;
				y2 = line.Vertices[j].Y;
				
				// this is an important test!
				// prevents divide by zero errors in code below.
				// skip over horizontal segments
				if ((y1 == y2) == false)
				{
					// Ray-casting to the left: the edge flips the flag when it spans the point's Y
					// and meets the horizontal through the point to the right of the point's X.
					// Each edge includes its lower end and excludes its upper end, so a vertex
					// level with the point is counted once. Example: edge
					// (0,0)-(0,4) and point (-1,2) flip the flag.
					if (((point.Y < y1 && point.Y >= y2) || 
					    (point.Y < y2 && point.Y >= y1)) &&
					    point.X < (point.Y - y1) * (x1 - x2) / (y1 - y2) + x1)
					{
						// flip the polygon inside flag.
						flag = ! flag;
					}
				}
				i = j;
			}
			
			// An odd number of edge crossings leaves the flag set, which marks the point as
			// inside.
			if (flag == true)
			{
				return(PointLocation.Inside);
			}
			return(PointLocation.Outside);
		}

		public	bool	CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			int startIndex = 0;
			int endIndex = 0;
			
			IxtadorPolyline line = (IxtadorPolyline)shape;
			if (line.Closed == true)
			{
				startIndex = line.Vertices.Count - 1;
				endIndex = 0;
			}
			else
			{
				startIndex = 0;        
				endIndex = 1;
			}
			
			// Uses the same segment walk as IsPointOnTheShape; the first segment that
			// rect.CrossesLine reports ends the search with true.
			while (startIndex >= 0 && startIndex != endIndex && endIndex < line.Vertices.Count)
			{
				if (rect.CrossesLine(line.Vertices[startIndex], 
									 line.Vertices[endIndex]) == true)
				{
					return(true);
				}
				
				startIndex = endIndex++;
			}
			return(false);
		}

		public	bool	InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{	   		
			IxtadorPolyline line = (IxtadorPolyline)shape;
			// Only vertices are compared, with bounds inclusive; because the rectangle is convex,
			// segments between inside vertices stay inside. A polyline with no vertices counts as
			// inside.
			for (int i = 0 ; i < line.Vertices.Count ; i ++)
			{
				if (line.Vertices[i].X < rect.LowerLeftPoint.X ||
					line.Vertices[i].X > rect.UpperRightPoint.X ||
					line.Vertices[i].Y < rect.LowerLeftPoint.Y ||
					line.Vertices[i].Y > rect.UpperRightPoint.Y)
				{
					return(false);
				}
			}
			return(true);

		}

		public	bool	CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			// Tries the inside test first and the crossing test only when that fails, both through
			// the shape's own methods.
			return((line.InsideRectangle(rect) == true ||
					line.CrossesRectangle(rect) == true));
		}

		public	float	ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			float minDist = float.MaxValue;
			
			// A lone vertex forms no segment, so the distance is taken to that vertex directly.
			if (line.Vertices.Count == 1)
			{
				minDist = point.DistanceTo(line.Vertices[0]);
			}
			else
			{
				int startIndex = 0;
				int endIndex = 0;
				float dist;
		
				if (line.Closed == true)
				{
					startIndex = line.Vertices.Count - 1;
					endIndex = 0;
				}
				else
				{
					startIndex = 0;        
					endIndex = 1;
				}
				
				// Keeps the smallest PointUtil.ShortestDistance over all segments, walked in the
				// same order as the other tests.
				while (startIndex >= 0 && startIndex != endIndex && endIndex < line.Vertices.Count)
				{
					dist = PointUtil.ShortestDistance(point,
													  line.Vertices[startIndex],
										 			  line.Vertices[endIndex]);
					if (dist < minDist)
					{
						minDist = dist;
					}
					startIndex = endIndex++;
				}
				
				// float.MaxValue left here means that no segment was walked, as happens with no
				// vertices; -1 is returned for that case.
				if (minDist == float.MaxValue)
				{
					minDist = -1;
				}
			}
			return(minDist);
		}

		public	IxtadorPoint	ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorPolyline line = (IxtadorPolyline)shape;
			float minDist = float.MaxValue;
			int minDistIndex = -1;
			int prevIndex = 0;
				
			{
				int startIndex = 0;
				int endIndex = 0;
				float dist;
		
				if (line.Closed == true)
				{
					startIndex = line.Vertices.Count - 1;
					endIndex = 0;
				}
				else
				{
					startIndex = 0;        
					endIndex = 1;
				}
				
				// Remembers the end index of the nearest segment; the strict < keeps the first of
				// equally near segments.
				while (startIndex >= 0 && startIndex != endIndex && endIndex < line.Vertices.Count)
				{
					dist = PointUtil.ShortestDistance(point,
													  line.Vertices[startIndex],
										 			  line.Vertices[endIndex]);
					if (dist < minDist)
					{
						minDist = dist;
						minDistIndex = endIndex;
					}
					startIndex = endIndex++;
				}
				
				if (minDistIndex != -1)
				{
					// The start of the chosen segment is the vertex before its end; an end index
					// of 0 comes only from the closing edge of a closed line, whose start is the
					// last vertex.
					if (minDistIndex == 0)
						prevIndex = line.Vertices.Count - 1;
					else
						prevIndex = minDistIndex - 1;
						
					float fDelX = line.Vertices[minDistIndex].X - line.Vertices[prevIndex].X;
					float fDelY = line.Vertices[minDistIndex].Y - line.Vertices[prevIndex].Y;
					float fDelXPt = point.X - line.Vertices[prevIndex].X;
					float fDelYPt = point.Y - line.Vertices[prevIndex].Y;
					// fU is the dot product of the segment vector with the vector from its start
					// to the point, which is how far the point projects along the segment, times
					// the segment's length.
					float fU = fDelX * fDelXPt + fDelY * fDelYPt;
					
					// The projection falls at or before the start, so the start vertex is nearest;
					// a segment of zero length gives fU 0 and also ends here.
					if (fU <= 0)
					{
						return(line.Vertices[prevIndex].Clone2D());
					}
				
					float fsqLen = fDelX * fDelX + fDelY * fDelY;
					// A projection at or past the end vertex returns that vertex.
					if (fsqLen <= fU)
					{
						return(line.Vertices[minDistIndex].Clone2D());
					}
				
					// Otherwise the point projects inside the segment: for segment (0,0)-(10,0)
					// and point (4,3), fU is 40, fsqLen 100 and the ratio 0.4, which gives (4,0).
					float  fRatio = fU / fsqLen;
					return(new IxtadorPoint(fRatio * fDelX + line.Vertices[prevIndex].X, 
									 fRatio * fDelY + line.Vertices[prevIndex].Y));
				}
			}
			// Reached when no segment exists, that is with fewer than two vertices, so the result
			// is null.
			return(null);
		}

  		public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				// Starting at positive infinity lets the first vertex set the minimum; an empty
				// list returns false and leaves minimumX as it was passed in.
				minimumX = float.PositiveInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].X < minimumX)
					{
						minimumX = points[i].X;
					}
				}
				return(true);
			}
			return(false);
		}	 
  		
  		public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				minimumY = float.PositiveInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].Y < minimumY)
					{
						minimumY = points[i].Y;
					}
				}
				return(true);
			}
			return(false);
		}	 		
		
  		public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				maximumX = float.NegativeInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].X > maximumX)
					{
						maximumX = points[i].X;
					}
				}
				return(true);
			}
			return(false);
		}	 
  		
  		public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				// Same scan as BoundaryMinimumX, with the comparison reversed and a start at
				// negative infinity.
				maximumY = float.NegativeInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].Y > maximumY)
					{
						maximumY = points[i].Y;
					}
				}
				return(true);
			}
			return(false);
		}	 

  		public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				// Both coordinates of the given point are overwritten in place, and the X and Y
				// minima may come from different vertices: vertices (1,5) and (3,2) give (1,2).
				lowerLeftCorner.X = float.PositiveInfinity;
				lowerLeftCorner.Y = float.PositiveInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].X < lowerLeftCorner.X)
					{
						lowerLeftCorner.X = points[i].X;
					}
					if (points[i].Y < lowerLeftCorner.Y)
					{
						lowerLeftCorner.Y = points[i].Y;
					}
				}
				return(true);
			}
			return(false);
		}	 				
		
		public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				upperRightCorner.X = float.NegativeInfinity;
				upperRightCorner.Y = float.NegativeInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].X > upperRightCorner.X)
					{
						upperRightCorner.X = points[i].X;
					}
					if (points[i].Y > upperRightCorner.Y)
					{
						upperRightCorner.Y = points[i].Y;
					}
				}
				return(true);
			}
			return(false);
		}	 		

  		public bool	Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				// The rectangle's corner points are reset and then filled in one pass over the
				// vertices; for (1,5) and (3,2) the result spans (1,2) to (3,5).
				shapeBoundary.UpperRightPoint.X = float.NegativeInfinity;
				shapeBoundary.UpperRightPoint.Y = float.NegativeInfinity;
				shapeBoundary.LowerLeftPoint.X = float.PositiveInfinity;
				shapeBoundary.LowerLeftPoint.Y = float.PositiveInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].X < shapeBoundary.LowerLeftPoint.X)
					{
						shapeBoundary.LowerLeftPoint.X = points[i].X;
					}
					if (points[i].Y < shapeBoundary.LowerLeftPoint.Y)
					{
						shapeBoundary.LowerLeftPoint.Y = points[i].Y;
					}
					if (points[i].X > shapeBoundary.UpperRightPoint.X)
					{
						shapeBoundary.UpperRightPoint.X = points[i].X;
					}
					if (points[i].Y > shapeBoundary.UpperRightPoint.Y)
					{
						shapeBoundary.UpperRightPoint.Y = points[i].Y;
					}
				}
				return(true);
			}
			return(false);
		}	 		

  		public bool BoundaryWidth(IxtadorShape shape, ref float width)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				float	max;
				float	min;
				max = float.NegativeInfinity;
				min = float.PositiveInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].X < min)
					{
						min = points[i].X;
					}
					if (points[i].X > max)
					{
						max = points[i].X;
					}
				}
				// Width is the range of X: vertices at X 2, 7 and 5 give 5, and a single vertex
				// gives 0.
				width = max - min;
				return(true);
			}
			return(false);
		}	 		
		
  		public bool BoundaryHeight(IxtadorShape shape, ref float height)
		{
			IxtadorPolyline	polyline = (IxtadorPolyline)shape;
			List<IxtadorPoint>	points = polyline.Vertices;
			if (points.Count > 0)
			{
				float	max;
				float	min;
				max = float.NegativeInfinity;
				min = float.PositiveInfinity;
				for (int i = 0 ; i < points.Count ; i ++)
				{
					if (points[i].Y < min)
					{
						min = points[i].Y;
					}
					if (points[i].Y > max)
					{
						max = points[i].Y;
					}
				}
				// Height is the range of Y, worked out the same way; an empty polyline returns
				// false and leaves height unchanged.
				height = max - min;
				return(true);
			}
			return(false);
		}	 				
	}
}
