/*
 * Carries out the shape operations for a polar array held as IxtadorPolarArray. Moves, rotations
 * and scalings change three things together: the BasicShapeList, through ShapeUtil, and the Center
 * and ShapeListBasePoint points. Because all three get the same change, the points keep their
 * placement relative to the shapes. Hit tests, distances and bounds instead read
 * ExplodedArrayShapes and combine the answers of the single shapes, stopping early where one
 * answer settles the result. The class holds no fields, so one instance can serve any number of
 * arrays.
 */
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;


namespace Ixtador.Framework.Shapes.Manipulator
{
	public sealed class PolarArrayManipulator : IShapeManipulator
	{
		public IxtadorManipulatorType ManipulatorType
		{
			get { return IxtadorManipulatorType.PolarArray; }
		}

		public IxtadorShape Clone(IxtadorShape shape)
		{
			// Creates a new polar array through ShapeFactory and fills it from the source with
			// Copy.
			IxtadorShape clone = ShapeFactory.CreateShape(IxtadorShapeType.PolarArray);
			clone.Copy(shape);
			return(clone);
		}

		public void	Move(IxtadorShape shape,
						 float dx,
						 float dy)
		{
			// The cast throws InvalidCastException when the shape is not a IxtadorPolarArray, as
			// it does in every method here.
			IxtadorPolarArray arr = (IxtadorPolarArray)shape;
			// All three are shifted by the same dx and dy, so Center and ShapeListBasePoint keep
			// their offsets from the shapes.
			ShapeUtil.Move(arr.BasicShapeList, dx, dy);
			arr.Center			.Move(dx, dy);
			arr.ShapeListBasePoint	.Move(dx, dy);
		}

		public void	Rotate(IxtadorShape shape, float angle)
		{
			// Without a reference point Center and ShapeListBasePoint are rotated with the shapes.
			IxtadorPolarArray arr = (IxtadorPolarArray)shape;
			arr.Center			.Rotate(angle);
			arr.ShapeListBasePoint.Rotate(angle);
			ShapeUtil.Rotate(arr.BasicShapeList, angle);
		}

		public void	Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
		{
			IxtadorPolarArray arr = (IxtadorPolarArray)shape;
			// Center, ShapeListBasePoint and the shape list all turn by the same angle about the
			// same refPoint, so the whole array turns as one rigid piece.
			arr.Center			.Rotate(angle, refPoint);
			arr.ShapeListBasePoint.Rotate(angle, refPoint);
			ShapeUtil.Rotate(arr.BasicShapeList, angle, refPoint);
		}

		public void	Scale(IxtadorShape shape, float scaleFactor)
		{
			IxtadorPolarArray arr = (IxtadorPolarArray)shape;
			// The one factor is applied alike to the list and to both points, so their proportions
			// to each other are kept.
			ShapeUtil.Scale(arr.BasicShapeList, scaleFactor);
			arr.Center			.Scale(scaleFactor);
			arr.ShapeListBasePoint.Scale(scaleFactor);
		}

		public void	 Scale(IxtadorShape shape, float scaleX, float scaleY)
		{
			IxtadorPolarArray arr = (IxtadorPolarArray)shape;
			// Separate X and Y factors go to the list and to both points, so the points stay in
			// step with the shapes.
			ShapeUtil.Scale(arr.BasicShapeList, scaleX, scaleY);
			arr.Center			.Scale(scaleX, scaleY);
			arr.ShapeListBasePoint.Scale(scaleX, scaleY);
		}

		public void	 Scale(IxtadorShape shape,
						   float scaleX,
						   float scaleY,
						   IxtadorPoint refPoint)
		{
			IxtadorPolarArray arr = (IxtadorPolarArray)shape;
			
			// Same as the two-factor Scale, but with refPoint passed to all three parts so they
			// scale from one common point.
			ShapeUtil.Scale(arr.BasicShapeList, scaleX, scaleY, refPoint);
			arr.Center			.Scale(scaleX, scaleY, refPoint);
			arr.ShapeListBasePoint.Scale(scaleX, scaleY, refPoint);
		}
		
	
	  	public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
		{
			return(null);
		}
		
		public	bool	IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;

			// Tests the exploded copies, not BasicShapeList, so a point on any copy of the array
			// counts; the loop stops at the first hit, and an array with no shapes gives false.
			System.Collections.Generic.IEnumerable<IxtadorShape>	 shs = arr.ExplodedArrayShapes;
			bool inOnTheShape = false;

			foreach (IxtadorShape sh in shs)
			{
				if (sh.IsPointOnTheShape(point) == true)
				{
					inOnTheShape = true;
					break;
				}
			}
			return(inOnTheShape);
		}

		public PointLocation WhereThePointIs(IxtadorShape shape,
									   	   IxtadorPoint point)
		{
			return(PointLocation.Nondeterministic);
		}

		public	bool	CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;

			// Gives true as soon as one exploded shape crosses the rectangle, and false when none
			// does or there are none.
			System.Collections.Generic.IEnumerable<IxtadorShape>	 shs = arr.ExplodedArrayShapes;
			bool crosses = false;

			foreach (IxtadorShape sh in shs)
			{
				if (sh.CrossesRectangle(rect) == true)
				{
					crosses = true;
					break;
				}
			}
			return(crosses);
		}

		/// <summary>
		/// True only when every exploded shape lies inside the rectangle, so the whole array has
		/// to fit in it; an array with no shapes is not inside.
		/// </summary>
		public	bool	InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;

			System.Collections.Generic.IEnumerable<IxtadorShape>	 shs = arr.ExplodedArrayShapes;
			bool inside = false;

			foreach (IxtadorShape sh in shs)
			{
				if (sh.InsideRectangle(rect) == false)
				{
					inside = false;
					break;
				}
				// Reached only while every shape so far was inside, so the flag turns true with
				// the first inside shape and stays false when the loop never runs.
				inside = true;
			}
			return(inside);
		}

		public	bool	CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;

			// Any exploded shape that crosses or lies inside the rectangle is enough for the whole
			// array to count.
			System.Collections.Generic.IEnumerable<IxtadorShape>	 shs = arr.ExplodedArrayShapes;
			bool conflict = false;

			foreach (IxtadorShape sh in shs)
			{
				if (sh.CrossesOrInsideRectangle(rect) == true)
				{
					conflict = true;
					break;
				}
			}
			return(conflict);
		}

		public	float	ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;

			System.Collections.Generic.IEnumerable<IxtadorShape>	 shs = arr.ExplodedArrayShapes;
			// Starts at float.MaxValue so the first smaller distance replaces it; with no exploded
			// shapes float.MaxValue itself is returned.
			float minDist = float.MaxValue;

			foreach (IxtadorShape sh in shs)
			{
				float dist = sh.ShortestDistanceFromPoint(point);
				if (dist < minDist)
				{
					minDist = dist;
				}
			}
			return(minDist);
		}
		
		public	IxtadorPoint	ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;

			System.Collections.Generic.IEnumerable<IxtadorShape>	 shs = arr.ExplodedArrayShapes;
			IxtadorPoint minDistPoint = null;
			IxtadorPoint	pt;
			float		minDist = float.MaxValue;
				
			foreach (IxtadorShape sh in shs)
			{			
				pt = sh.ClosestPointTo(point);
				// Each candidate is the closest point on one exploded shape; the strict < keeps
				// the first of equally near points, and null comes back when there are no shapes.
				float dist = pt.DistanceTo(point);
				if (dist < minDist)
				{
					minDist = dist;
					minDistPoint = pt;
				}
			}	
			return(minDistPoint);
		}	
			
		public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			// The bounds are taken over ExplodedArrayShapes, so they enclose every copy in the
			// array; both the bool result and the ref value come from ShapeUtil.
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			return(ShapeUtil.BoundaryMinimumX(shs, ref minimumX));		
		}	 
  		
  		public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			return(ShapeUtil.BoundaryMinimumY(shs, ref minimumY));	
		}	 		
		
  		public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			return(ShapeUtil.BoundaryMaximumX(shs, ref maximumX));		
		}	 
  		
  		public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			return(ShapeUtil.BoundaryMaximumY(shs, ref maximumY));	
		}	 

  		public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			return(ShapeUtil.BoundaryLowerLeftCorner(shs, lowerLeftCorner));	
		}	 				
		
		public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			return(ShapeUtil.BoundaryUpperRightCorner(shs, upperRightCorner));	
		}	 		

  		public bool	Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			// Same delegation as the other boundary methods: ShapeUtil fills the rectangle passed
			// in from all exploded shapes.
			return(ShapeUtil.Boundary(shs, shapeBoundary));	
		}	 		

  		public bool BoundaryWidth(IxtadorShape shape, ref float width)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			return(ShapeUtil.BoundaryWidth(shs, ref width));	
		}	 		
		
  		public bool BoundaryHeight(IxtadorShape shape, ref float height)
		{
			IxtadorPolarArray	arr = (IxtadorPolarArray)shape;
			System.Collections.Generic.IEnumerable<IxtadorShape> shs = arr.ExplodedArrayShapes;
			return(ShapeUtil.BoundaryHeight(shs, ref height));	
		}	 				
	}
}
