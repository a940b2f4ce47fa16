using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Algorithms;

namespace Ixtador.Framework.Util
{
	/// <summary>
	/// 	<para>
	/// 		Utility functions that are applicatble to shapes.
	/// 	</para>
	/// </summary>
	/// <seealso cref="IxtadorShape"/>
	public sealed class ShapeUtil
	{
		/// <summary>
		/// Each shape is cloned through its own Clone, so the result holds new shape objects in the
		/// same order as the input; an empty input gives an empty list.
		/// </summary>
		public static IList<IxtadorShape> CreateDeepClone(IEnumerable<IxtadorShape> shapeList)
		{
			// The result is a PagedList, while Transform returns a plain List; callers see both
			// only as IList.
			PagedList<IxtadorShape> resultList = new PagedList<IxtadorShape>();
			foreach (IxtadorShape shape in shapeList)
			{
				resultList.Add(shape.Clone());
			}
			return resultList;
		}
		/// <summary>
		/// 	<para>
		/// 		Calculates width of the shape boundary rectangle. If successful,
		/// 		returns <b>true</b>. Otherwise, returns <b>false</b>.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list to calculate width of the bounding rectangle for.
		/// 	</para>
		/// </param>
		/// <param name="width">
		/// 	<para>
		/// 		Width of the shape bounding box rectangle.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if calculated successfully, otherwise
		/// 		returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryWidth(IEnumerable<IxtadorShape> shapeList, ref float width)
		{
			// The sentinels MaxValue and MinValue mark "no shape reported a corner yet"; if they
			// are still there after the loop, the method returns false and leaves width untouched.
			IxtadorPoint lowerLeftPoint = new IxtadorPoint(float.MaxValue, float.MaxValue);
			float minimumX = float.MaxValue;
			IxtadorPoint upperRightPoint = new IxtadorPoint(float.MinValue, float.MinValue);
			float maximumX = float.MinValue;
			// Shapes whose corner calls return false are skipped, so a list of such shapes (or an
			// empty list) gives false rather than a zero width.
			foreach (IxtadorShape shape in shapeList)
			{
				// The same point object is filled by each shape in turn; only its X is read, and
				// it is read before the next shape overwrites it.
				if (shape.BoundaryLowerLeftCorner(lowerLeftPoint))
				{
					if (lowerLeftPoint.X < minimumX)
					{
						minimumX = lowerLeftPoint.X;
					}
				}
				if (shape.BoundaryUpperRightCorner(upperRightPoint))
				{
					if (upperRightPoint.X > maximumX)
					{
						maximumX = upperRightPoint.X;
					}
				}
			}
			// A real corner lying exactly at float.MaxValue or float.MinValue would be taken for
			// "not found".
			if (minimumX != float.MaxValue && maximumX != float.MinValue)
			{
				// Example: shapes spanning X 2..5 and X -1..3 give minimumX -1 and maximumX 5, so
				// width is 6.
				width = maximumX - minimumX;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Calculates height of the shape boundary rectangle. If successful,
		/// 		returns <b>true</b>. Otherwise, returns <b>false</b>.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list to calculate height of the bounding rectangle for.
		/// 	</para>
		/// </param>
		/// <param name="height">
		/// 	<para>
		/// 		Height of the shape bounding box rectangle.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if calculated successfully, otherwise
		/// 		returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryHeight(IEnumerable<IxtadorShape> shapeList, ref float height)
		{
			// Mirrors BoundaryWidth on the Y axis, with the same sentinels and the same false
			// result when no corner is reported.
			IxtadorPoint lowerLeftPoint = new IxtadorPoint(float.MaxValue, float.MaxValue);
			float minimumY = float.MaxValue;
			IxtadorPoint upperRightPoint = new IxtadorPoint(float.MinValue, float.MinValue);
			float maximumY = float.MinValue;
			foreach (IxtadorShape shape in shapeList)
			{
				if (shape.BoundaryLowerLeftCorner(lowerLeftPoint))
				{
					if (lowerLeftPoint.Y < minimumY)
					{
						minimumY = lowerLeftPoint.Y;
					}
				}
				if (shape.BoundaryUpperRightCorner(upperRightPoint))
				{
					if (upperRightPoint.Y > maximumY)
					{
						maximumY = upperRightPoint.Y;
					}
				}
			}
			if (minimumY != float.MaxValue && maximumY != float.MinValue)
			{
				// Example: shapes spanning Y 0..4 and Y 1..7 give height 7.
				height = maximumY - minimumY;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds boundaries (upper-right and lower-left corners) of the shape
		/// 		list, and set upper-right and the lower-left points of that boundary.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list to get the boundary's upper-right
		/// 		and lower-left corners.
		/// 	</para>
		/// </param>
		/// <param name="shapeBoundary">
		/// 	<para>
		/// 		Returns shape boundary with modified upper-right and
		/// 		lower-left corners.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the boundary corners are successfully
		/// 		determined. Otherwise, returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool Boundary(IEnumerable<IxtadorShape> shapeList, IxtadorRectangle shapeBoundary)
		{
			// Sentinels again mark "not yet found"; all four must be replaced before the rectangle
			// is written.
			IxtadorPoint lowerLeftPoint = new IxtadorPoint(float.MaxValue, float.MaxValue);
			float minimumX = float.MaxValue;
			float minimumY = float.MaxValue;
			IxtadorPoint upperRightPoint = new IxtadorPoint(float.MinValue, float.MinValue);
			float maximumX = float.MinValue;
			float maximumY = float.MinValue;
			foreach (IxtadorShape shape in shapeList)
			{
				// Lower-left and upper-right corners are gathered independently, so one shape may
				// add a minimum while another adds the maximum.
				if (shape.BoundaryLowerLeftCorner(lowerLeftPoint))
				{
					if (lowerLeftPoint.X < minimumX)
					{
						minimumX = lowerLeftPoint.X;
					}
					if (lowerLeftPoint.Y < minimumY)
					{
						minimumY = lowerLeftPoint.Y;
					}
				}
				if (shape.BoundaryUpperRightCorner(upperRightPoint))
				{
					if (upperRightPoint.X > maximumX)
					{
						maximumX = upperRightPoint.X;
					}
					if (upperRightPoint.Y > maximumY)
					{
						maximumY = upperRightPoint.Y;
					}
				}
			}
			// The rectangle is written only when every coordinate was found; on false its corners
			// keep whatever values they held.
			if (minimumX != float.MaxValue && minimumY != float.MaxValue && maximumX != float.MinValue && maximumY != float.MinValue)
			{
				// The corner objects already held by the rectangle are changed in place, so anyone
				// holding those points sees the new values.
				shapeBoundary.LowerLeftPoint.X = minimumX;
				shapeBoundary.LowerLeftPoint.Y = minimumY;
				shapeBoundary.UpperRightPoint.X = maximumX;
				shapeBoundary.UpperRightPoint.Y = maximumY;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds boundaries (upper-right and lower-left corners) of the shape
		/// 		list in the document, and set upper-right and the lower-left points
		/// 		of that boundary.
		/// 	</para>
		/// </summary>
		/// <param name="document">
		/// 	<para>
		/// 		The shape document.
		/// 	</para>
		/// </param>
		/// <param name="shapeBoundary">
		/// 	<para>
		/// 		Returns shape boundary with modified upper-right and
		/// 		lower-left corners.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the boundary corners are successfully
		/// 		determined. Otherwise, returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool Boundary(ShapeDocument document, IxtadorRectangle shapeBoundary)
		{
			// Same merge as the shape-list overload, taken over every shape of every layer of the
			// document, in layer order.
			IxtadorPoint lowerLeftPoint = new IxtadorPoint(float.MaxValue, float.MaxValue);
			float minimumX = float.MaxValue;
			float minimumY = float.MaxValue;
			IxtadorPoint upperRightPoint = new IxtadorPoint(float.MinValue, float.MinValue);
			float maximumX = float.MinValue;
			float maximumY = float.MinValue;
			// Index loops over LayerList and ShapeList keep to the IList count; changing those
			// lists during the loop would change what is visited.
			IList<IxtadorLayer> layerList = document.LayerList;
			for (int layerCount = 0; layerCount < layerList.Count; layerCount++)
			{
				IList<IxtadorShape> shapeList = layerList[layerCount].ShapeList;
				for (int shapeCount = 0; shapeCount < shapeList.Count; shapeCount++)
				{
					IxtadorShape shape = shapeList[shapeCount];
					if (shape.BoundaryLowerLeftCorner(lowerLeftPoint))
					{
						if (lowerLeftPoint.X < minimumX)
						{
							minimumX = lowerLeftPoint.X;
						}
						if (lowerLeftPoint.Y < minimumY)
						{
							minimumY = lowerLeftPoint.Y;
						}
					}
					if (shape.BoundaryUpperRightCorner(upperRightPoint))
					{
						if (upperRightPoint.X > maximumX)
						{
							maximumX = upperRightPoint.X;
						}
						if (upperRightPoint.Y > maximumY)
						{
							maximumY = upperRightPoint.Y;
						}
					}
				}
			}
			// An empty document, or one holding only shapes that report no corners, returns false
			// and leaves shapeBoundary unchanged.
			if (minimumX != float.MaxValue && minimumY != float.MaxValue && maximumX != float.MinValue && maximumY != float.MinValue)
			{
				shapeBoundary.LowerLeftPoint.X = minimumX;
				shapeBoundary.LowerLeftPoint.Y = minimumY;
				shapeBoundary.UpperRightPoint.X = maximumX;
				shapeBoundary.UpperRightPoint.Y = maximumY;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds minimum X-coordinate of the shape list boundary rectangle.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
        /// 		Shape list.
		/// 	</para>
		/// </param>
		/// <param name="minimumX">
		/// 	<para>
		/// 		Returns minimum value of X-coordinate.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if minimum X-coordinate of the shape list
		/// 		boundary rectangle has been found, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryMinimumX(IEnumerable<IxtadorShape> shapeList, ref float minimumX)
		{
			// minX holds the running minimum; shapeMinimumX is only the buffer each shape writes
			// into.
			float minX = float.MaxValue;
			float shapeMinimumX = float.MaxValue;
			foreach (IxtadorShape shape in shapeList)
			{
				// A shape that returns false adds nothing, even if it wrote into shapeMinimumX.
				if (shape.BoundaryMinimumX(ref shapeMinimumX))
				{
					if (shapeMinimumX < minX)
					{
						minX = shapeMinimumX;
					}
				}
			}
			// minimumX is written only on success; on false the caller's value stays as it was.
			if (minX != float.MaxValue)
			{
				minimumX = minX;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds minimum Y-coordinate of the shape list boundary rectangle.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		Shape list.
		/// 	</para>
		/// </param>
		/// <param name="minimumY">
		/// 	<para>
		/// 		Returns minimum value of Y-coordinate.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if minimum Y-coordinate of the shape list
		/// 		boundary rectangle has been found, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryMinimumY(IEnumerable<IxtadorShape> shapeList, ref float minimumY)
		{
			// Same pattern as BoundaryMinimumX on Y: the running minimum is separate from the
			// per-shape buffer.
			float minY = float.MaxValue;
			float shapeMinimumY = float.MaxValue;
			foreach (IxtadorShape shape in shapeList)
			{
				if (shape.BoundaryMinimumY(ref shapeMinimumY))
				{
					if (shapeMinimumY < minY)
					{
						minY = shapeMinimumY;
					}
				}
			}
			// On false, minimumY is left unchanged.
			if (minY != float.MaxValue)
			{
				minimumY = minY;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds maximum X-coordinate of the shape list boundary rectangle.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		Shape list.
		/// 	</para>
		/// </param>
		/// <param name="maximumX">
		/// 	<para>
		/// 		Returns maximum value of X-coordinate.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if maximum X-coordinate of the shapelist
		/// 		boundary rectangle has been found, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryMaximumX(IEnumerable<IxtadorShape> shapeList, ref float maximumX)
		{
			// MinValue is the sentinel here because the search is for a maximum.
			float maxX = float.MinValue;
			float shapeMaximumX = float.MinValue;
			foreach (IxtadorShape shape in shapeList)
			{
				if (shape.BoundaryMaximumX(ref shapeMaximumX))
				{
					if (shapeMaximumX > maxX)
					{
						maxX = shapeMaximumX;
					}
				}
			}
			// On false, maximumX is left unchanged.
			if (maxX != float.MinValue)
			{
				maximumX = maxX;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds maximum Y-coordinate of the shape list boundary rectangle.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		Shape list.
		/// 	</para>
		/// </param>
		/// <param name="maximumY">
		/// 	<para>
		/// 		Returns maximum value of Y-coordinate.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if maximum Y-coordinate of the shape list
		/// 		boundary rectangle has been found, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryMaximumY(IEnumerable<IxtadorShape> shapeList, ref float maximumY)
		{
			// Same pattern as BoundaryMaximumX on Y.
			float maxY = float.MinValue;
			float shapeMaximumY = float.MinValue;
			foreach (IxtadorShape shape in shapeList)
			{
				if (shape.BoundaryMaximumY(ref shapeMaximumY))
				{
					if (shapeMaximumY > maxY)
					{
						maxY = shapeMaximumY;
					}
				}
			}
			// On false, maximumY is left unchanged.
			if (maxY != float.MinValue)
			{
				maximumY = maxY;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds the lower-left corner of the shape list. The lower-left corner
		/// 		is at the minimum X and Y values.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		Shape list.
		/// 	</para>
		/// </param>
		/// <param name="lowerLeftCorner">
		/// 	<para>
		/// 		The lower-left corner holding X-coordinate and Y-coordinate.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the lower-left shape list corner has been
		/// 		found, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryLowerLeftCorner(IEnumerable<IxtadorShape> shapeList, IxtadorPoint lowerLeftCorner)
		{
			// The buffer point is filled by each shape and read at once; the caller's
			// lowerLeftCorner is written only after the loop.
			IxtadorPoint shapeLowerLeftCorner = new IxtadorPoint(float.MaxValue, float.MaxValue);
			float minimumX = float.MaxValue;
			float minimumY = float.MaxValue;
			foreach (IxtadorShape shape in shapeList)
			{
				if (shape.BoundaryLowerLeftCorner(shapeLowerLeftCorner))
				{
					if (shapeLowerLeftCorner.X < minimumX)
					{
						minimumX = shapeLowerLeftCorner.X;
					}
					if (shapeLowerLeftCorner.Y < minimumY)
					{
						minimumY = shapeLowerLeftCorner.Y;
					}
				}
			}
			// lowerLeftCorner is changed in place and only on success.
			if (minimumX != float.MaxValue && minimumY != float.MaxValue)
			{
				lowerLeftCorner.X = minimumX;
				lowerLeftCorner.Y = minimumY;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds the upper-right corner of the shape list. The upper-right corner
		/// 		is at maximum X and Y values.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list.
		/// 	</para>
		/// </param>
		/// <param name="upperRightCorner">
		/// 	<para>
		/// 		The upper-right corner holding X-coordinate and Y-coordinate.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the upper-right corner has been found,
		/// 		otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryUpperRightCorner(IEnumerable<IxtadorShape> shapeList, IxtadorPoint upperRightCorner)
		{
			// Buffer and sentinels mirror BoundaryLowerLeftCorner, with maxima instead of minima.
			IxtadorPoint shapeUpperRightCorner = new IxtadorPoint(float.MinValue, float.MinValue);
			float maximumX = float.MinValue;
			float maximumY = float.MinValue;
			foreach (IxtadorShape shape in shapeList)
			{
				if (shape.BoundaryUpperRightCorner(shapeUpperRightCorner))
				{
					if (shapeUpperRightCorner.X > maximumX)
					{
						maximumX = shapeUpperRightCorner.X;
					}
					if (shapeUpperRightCorner.Y > maximumY)
					{
						maximumY = shapeUpperRightCorner.Y;
					}
				}
			}
			// upperRightCorner is changed in place and only on success.
			if (maximumX != float.MinValue && maximumY != float.MinValue)
			{
				upperRightCorner.X = maximumX;
				upperRightCorner.Y = maximumY;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Moves all shapes in the specified shape list by distances in X, Y directions.
		/// 		All shapes in the specified shape list are moved by the same distances.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		List of shape that are to be moved (shifted) by the same delta values.
		/// 	</para>
		/// </param>
		/// <param name="dx">
		/// 	<para>
		/// 		Distance of shapes movement in X-direction.
		/// 	</para>
		/// </param>
		/// <param name="dy">
		/// 	<para>
		/// 		Distance of shapes movement in Y-direction.
		/// 	</para>
		/// </param>
		public static void Move(IEnumerable<IxtadorShape> shapeList, float dx, float dy)
		{
			// Each shape is changed in place; nothing is cloned and nothing is returned.
			foreach (IxtadorShape shape in shapeList)
			{
				shape.Move(dx, dy);
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Rotates all shapes in the specified shape list by the given rotation
		/// 		angle around the (0,0) point (the origin). All shapes in the specified
		/// 		shape list are rotated by the same angle around the same point.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list that will be rotated by the same angle around the origin.
		/// 	</para>
		/// </param>
		/// <param name="angle">
		/// 	<para>
		/// 		The angle of shape rotation expressed in radians.
		/// 	</para>
		/// </param>
		public static void Rotate(IEnumerable<IxtadorShape> shapeList, float angle)
		{
			// Every shape is rotated by its own one-argument Rotate, in place.
			foreach (IxtadorShape shape in shapeList)
			{
				shape.Rotate(angle);
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Rotates all shapes in the specified shape list by the given rotation
		/// 		angle around the specified reference point.
		/// 		All shapes are rotated by the same angle around the same point.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list that will be rotated by the same angle around
		/// 		the reference point.
		/// 	</para>
		/// 	<param name="angle">
		/// 		The angle of shape rotation expressed in radians.
		/// 	</param>
		/// 	<param name="refPoint">
		/// 		The reference point around which all shapes are rotated.
		/// 	</param>
		/// </param>
		public static void Rotate(IEnumerable<IxtadorShape> shapeList, float angle, IxtadorPoint refPoint)
		{
			// The same refPoint object is passed to every shape.
			foreach (IxtadorShape shape in shapeList)
			{
				shape.Rotate(angle, refPoint);
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Applies scale (resize) transformation on all shapes in the specified shape list.
		/// 		All shapes are resized by the same scale factor around the (0,0) point (the origin).
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list with shapes that will be resized by same scale factor.
		/// 	</para>
		/// </param>
		/// <param name="scaleFactor">
		/// 	<para>
		/// 		Scale factor that is applied simultaneously for both directions: X and Y.
		/// 		The positive scale factor expands the size of a shape in the corresponding
		/// 		direction, whereas the negative scale factor shrinks it.
		/// 	</para>
		/// </param>
		public static void Scale(IEnumerable<IxtadorShape> shapeList, float scaleFactor)
		{
			// Every shape is scaled in place by the same factor through its own Scale.
			foreach (IxtadorShape shape in shapeList)
			{
				shape.Scale(scaleFactor);
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Applies scale (resize) transformation on all shapes in the specified shape list.
		/// 		All shapes are resized by the same scale factor around the (0,0) point (the origin).
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list with shapes that will be resized by same scale factor.
		/// 	</para>
		/// </param>
		/// <param name="scaleX">
		/// 	<para>
		/// 		Scale factor for X-direction. The positive value expands the size of the shape in
		/// 		X-direction, whereas the negative value shrinks it.
		/// 	</para>
		/// </param>
		/// <param name="scaleY">
		/// 	<para>
		/// 		Scale factor for Y-direction. The positive value expands the size of the shape in
		/// 		Y-direction, whereas the negative value shrinks it.
		/// 	</para>
		/// </param>
		public static void Scale(IEnumerable<IxtadorShape> shapeList, float scaleX, float scaleY)
		{
			// X and Y factors are passed through apart, so unequal factors change shape
			// proportions.
			foreach (IxtadorShape shape in shapeList)
			{
				shape.Scale(scaleX, scaleY);
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Applies scale (resize) transformation on all shapes in the specified shape list.
		/// 		All shapes are resized by the same scale factors around the user defined re.
		/// point.
		/// 	</para>
		/// </summary>
		/// <param name="shapeList">
		/// 	<para>
		/// 		The shape list with shapes that will be resized by same scale factor.
		/// 	</para>
		/// </param>
		/// <param name="scaleX">
		/// 	<para>
		/// 		Scale factor for X-direction. The positive value expands the size of the shape in
		/// 		X-direction, whereas the negative value shrinks it.
		/// 	</para>
		/// </param>
		/// <param name="scaleY">
		/// 	<para>
		/// 		Scale factor for Y-direction. The positive value expands the size of the shape in
		/// 		Y-direction, whereas the negative value shrinks it.
		/// 	</para>
		/// </param>
		/// <param name="refPoint">
		/// 	<para>
		/// 		The reference point around which all shapes are resized.
		/// 	</para>
		/// </param>
		public static void Scale(IEnumerable<IxtadorShape> shapeList, float scaleX, float scaleY, IxtadorPoint refPoint)
		{
			// The same refPoint object is passed to every shape.
			foreach (IxtadorShape shape in shapeList)
			{
				shape.Scale(scaleX, scaleY, refPoint);
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Applies affine transformation to the list of shapes and returns transformed
		/// 		shape list. All shapes are transformed by the specified affine transformation
		/// 		values.
		/// 	</para>
		/// </summary>
		/// <remarks>
		/// 	<para>
		/// 		Non-uniform scaling occurs when values <paramref name="a"/> and
		/// 		<paramref name="d"/> are not equal. In such cases, the scaling
		/// 		also induces shape distortion. Transformation assumes that both
		/// 		X and Y units have the same scale.
		/// 	</para>
		/// </remarks>
		/// <param name="shapeList">
		/// 	<para>
		/// 		Shape list with shapes that will be transformed by the affine
		/// 		transformation.
		/// 	</para>
		/// </param>
		/// <param name="a">
		/// 	<para>
		/// 		The rotation (cosine) value expressed in radians.
		/// 	</para>
		/// </param>
		/// <param name="b">
		/// 	<para>
		/// 		The scale (sine) value expressed in radians for X-axis.
		/// 	</para>
		/// </param>
		/// <param name="c">
		/// 	<para>
		/// 		The scale (cosine) value expressed in radians for Y-axis.
		/// 	</para>
		/// </param>
		/// <param name="d">
		/// 	<para>
		/// 		The rotation (sine) value expressed in radians. If <paramref name="d"/>
		/// 		value differs from value of the <paramref name="a"/>, nonuniform
		/// 		scaling/distortion can be expected.
		/// 	</para>
		/// </param>
		/// <param name="xShift">
		/// 	<para>
		/// 		Translation vector in direction X after rotation and scaling.
		/// 	</para>
		/// </param>
		/// <param name="yShift">
		/// 	<para>
		/// 		Translation vector in direction Y after rotation and scaling.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Affinely transformed shapes.
		/// 	</para>
		/// </returns>
		public static IList<IxtadorShape> Transform(IEnumerable<IxtadorShape> shapeList, float a, float b, float c, float d, float xShift, float yShift)
		{
			// Unlike Move, Rotate and Scale, this collects the shapes returned by each Transform
			// into a new list, in input order.
			IList<IxtadorShape> resultShapeList = new List<IxtadorShape>();
			foreach (IxtadorShape shape in shapeList)
			{
				IxtadorShape resultShape = shape.Transform(a, b, c, d, xShift, yShift);
				resultShapeList.Add(resultShape);
			}
			return resultShapeList;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds the boundary rectangle of the point list and sets its
		/// 		lower-left and upper-right corners.
		/// 	</para>
		/// </summary>
		/// <param name="pointList">
		/// 	<para>
		/// 		The point list.
		/// 	</para>
		/// </param>
		/// <param name="shapeBoundary">
		/// 	<para>
		/// 		Returns the boundary with modified upper-right and
		/// 		lower-left corners.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the point list is not empty,
		/// 		otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool BoundaryOfPointList(IList<IxtadorPoint> pointList, IxtadorRectangle shapeBoundary)
		{
			// An empty list returns false and leaves shapeBoundary untouched; a non-empty list
			// always gives true.
			if (pointList.Count > 0)
			{
				// Corners start at the opposite infinities, so the first point sets every side; a
				// single point gives a zero-size rectangle at that point.
				shapeBoundary.UpperRightPoint.X = float.NegativeInfinity;
				shapeBoundary.UpperRightPoint.Y = float.NegativeInfinity;
				shapeBoundary.LowerLeftPoint.X = float.PositiveInfinity;
				shapeBoundary.LowerLeftPoint.Y = float.PositiveInfinity;
				// Each axis is compared on its own, so the result is the axis-aligned box around
				// all points.
				for (int pointCount = 0; pointCount < pointList.Count; pointCount++)
				{
					IxtadorPoint point = pointList[pointCount];
					// NaN coordinates fail every comparison and never move the box.
					if (point.X < shapeBoundary.LowerLeftPoint.X)
					{
						shapeBoundary.LowerLeftPoint.X = point.X;
					}
					if (point.Y < shapeBoundary.LowerLeftPoint.Y)
					{
						shapeBoundary.LowerLeftPoint.Y = point.Y;
					}
					if (point.X > shapeBoundary.UpperRightPoint.X)
					{
						shapeBoundary.UpperRightPoint.X = point.X;
					}
					if (point.Y > shapeBoundary.UpperRightPoint.Y)
					{
						shapeBoundary.UpperRightPoint.Y = point.Y;
					}
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Determines whether the rectangle crosses the reference rectangle
		/// 		or has a corner inside it.
		/// 	</para>
		/// </summary>
		/// <param name="shapeToFind">
		/// 	<para>
		/// 		The rectangle to test.
		/// 	</para>
		/// </param>
		/// <param name="refRectangle">
		/// 	<para>
		/// 		The reference rectangle.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the rectangle crosses or lies inside the
		/// 		reference rectangle, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool CrossesOrInsideRectangle(IxtadorRectangle shapeToFind, IxtadorRectangle refRectangle)
		{
			// Corners are listed counter-clockwise from lower-left, so neighbouring entries are
			// the rectangle's sides.
			List<IxtadorPoint> cornerList = new List<IxtadorPoint>();
			cornerList.Add(shapeToFind.LowerLeftPoint);
			cornerList.Add(new IxtadorPoint(shapeToFind.UpperRightPoint.X, shapeToFind.LowerLeftPoint.Y));
			cornerList.Add(shapeToFind.UpperRightPoint);
			cornerList.Add(new IxtadorPoint(shapeToFind.LowerLeftPoint.X, shapeToFind.UpperRightPoint.Y));
			// The list always has four corners here, so this test always passes.
			if (cornerList.Count > 0)
			{
				// The first corner is tested on its own because the loop below only tests the far
				// end of each side.
				if (refRectangle.PointIsInside(cornerList[0]))
				{
					return true;
				}
			}
			// Sides run 0-1, 1-2 and 2-3; the closing side from corner 3 back to corner 0 is
			// tested after the loop.
			for (int cornerCount = 1; cornerCount < cornerList.Count; cornerCount++)
			{
				// A side can cross the reference rectangle while none of its corners lies inside.
				if (refRectangle.CrossesLine(cornerList[cornerCount - 1], cornerList[cornerCount]))
				{
					return true;
				}
				if (refRectangle.PointIsInside(cornerList[cornerCount]))
				{
					return true;
				}
			}
			if (refRectangle.CrossesLine(cornerList[cornerList.Count - 1], cornerList[0]))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Determines whether two rectangles do not overlap in X-direction.
		/// 	</para>
		/// </summary>
		/// <param name="rectangle1">
		/// 	<para>
		/// 		The first rectangle.
		/// 	</para>
		/// </param>
		/// <param name="rectangle2">
		/// 	<para>
		/// 		The second rectangle.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the rectangles are separated in X-direction,
		/// 		otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		public static bool IsRectanglesAreMutuallyExclusive(IxtadorRectangle rectangle1, IxtadorRectangle rectangle2)
		{
			bool isExclusive = false;
			// Only X is compared, so rectangles apart only in Y are not reported as exclusive;
			// touching edges count as overlapping.
			if (rectangle1.LowerLeftPoint.X > rectangle2.UpperRightPoint.X || rectangle2.LowerLeftPoint.X > rectangle1.UpperRightPoint.X)
			{
				isExclusive = true;
			}
			return isExclusive;
		}
		/// <summary>
		/// 	<para>
		/// 		Determines the boundary rectangle of the line. If successful,
		/// 		modifies lower-left and upper-right corners of the specified boundary
		/// 		rectangle and returns <b>true</b>. Otherwise, returns <b>false</b>.
		/// 	</para>
		/// </summary>
		/// <param name="line">
		/// 	<para>
		/// 		The line boundary rectangle calculation applies to.
		/// 	</para>
		/// </param>
		/// <param name="lowerLeftPoint">
		/// 	<para>
		/// 		The lower-left corner of the line boundary rectangle.
		/// 	</para>
		/// </param>
		/// <param name="upperRightPoint">
		/// 	<para>
		/// 		The upper-right corner of the line boundary rectangle
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if line boundary has been successfully
		/// 		calculated, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		private static bool LineBoundary(IxtadorLine line, IxtadorPoint lowerLeftPoint, IxtadorPoint upperRightPoint)
		{
			// These locals refer to the caller's point objects, so the copies below write into the
			// caller's points.
			IxtadorPoint startPoint = lowerLeftPoint;
			IxtadorPoint endPoint = upperRightPoint;
			// The end points are copied and then sorted on each axis, so the lower-left point
			// holds the minimum and the upper-right point the maximum.
			startPoint.Copy(line.StartPoint);
			endPoint.Copy(line.EndPoint);
			float swap = Math.Min(startPoint.X, endPoint.X);
			endPoint.X = Math.Max(startPoint.X, endPoint.X);
			startPoint.X = swap;
			swap = Math.Min(startPoint.Y, endPoint.Y);
			endPoint.Y = Math.Max(startPoint.Y, endPoint.Y);
			startPoint.Y = swap;
			return true;
		}
		/// <summary>
		/// 	<para>
		/// 		Finds the boundary rectangle of the elliptic arc shape.
		/// 		On success, returns <b>true</b>, and <paramref name="p1"/> and
		/// 		<paramref name="p2"/> are modified to hold its lower-left and
		/// 		upper-right corners.
		/// 	</para>
		/// </summary>
		/// <param name="ellipticalArc">
		/// 	<para>
		/// 		The elliptic arc with the boundary rectangle to calculate.
		/// 	</para>
		/// </param>
		/// <param name="p1">
		/// 	<para>
		/// 		The lower-left corner of the shape boundary rectangle.
		/// 	</para>
		/// </param>
		/// <param name="p2">
		/// 	<para>
		/// 		The upper-right corner of the shape boundary rectangle.
		/// 	</para>
		/// </param>
		/// <returns>
		///		Returns <b>true</b> if the elliptic arc boundary rectangle has
		///		been calculated sucessfully, otherwise returns <b>false</b>.
		/// </returns>
		private static bool EllipticArcBoundary(IxtadorEllipticalArc ellipticalArc,
			IxtadorPoint p1, IxtadorPoint p2)
		{
			// Only the points at the start angle and at start plus sweep are computed, in that
			// order; points the arc passes in between are not considered.
			IxtadorPoint firstPoint = Cub(ellipticalArc, ellipticalArc.StartAngle);
			IxtadorPoint secondPoint = Cub(ellipticalArc,
									   ellipticalArc.StartAngle +
									   ellipticalArc.SweepAngle);
			p1.Copy(firstPoint);
			p2.Copy(secondPoint);
			return true;
		}
		/// <summary>
		/// 	<para>
		/// 		Calculates the point of the elliptic arc for the
		/// 		given phase angle.
		/// 	</para>
		/// </summary>
		/// <param name="ellipticalArc">
		/// 	<para>
		/// 		Elliptic arc shape for which the calculation is performed.
		/// 	</para>
		/// </param>
		/// <param name="angle">
		/// 	<para>
		/// 		The phase angle of the computed point.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns the point (location) at the phase angle on the
		/// 		elliptic arc.
		/// 	</para>
		/// </returns>
		private static IxtadorPoint Cub(IxtadorEllipticalArc ellipticalArc, float angle)
		{
			// The result is a new point, so callers may keep it.
			IxtadorPoint p = new IxtadorPoint();
			float lengthMajor = ellipticalArc.MajorLength;
			// The minor semi-axis comes from the major length times the ratio; for example a major
			// length of 10 and ratio 0.5 give 5.
			float lengthMinor = ellipticalArc.RatioMinorMajor * lengthMajor;
			// The point on the ellipse at the given angle, rotated by AxisAngle and moved to the
			// centre; with AxisAngle 0 and angle 0 this is centre X plus lengthMajor.
			p.X = (float)(ellipticalArc.CenterPoint.X + lengthMajor * Math.Cos(angle) * Math.Cos(ellipticalArc.AxisAngle) -
						 lengthMinor * Math.Sin(angle) * Math.Sin(ellipticalArc.AxisAngle));
			p.Y = (float)(ellipticalArc.CenterPoint.Y + lengthMajor * Math.Cos(angle) * Math.Sin(ellipticalArc.AxisAngle) +
						 lengthMinor * Math.Sin(angle) * Math.Cos(ellipticalArc.AxisAngle));
			return p;
		}
		/// <summary>
		/// 	<para>
		/// 		Determines the boundary rectangle of the LWPolyline entity. If successful,
		/// 		modifies boundary references <paramref name="p1"/> and
		/// 		<paramref name="p2"/> and returns <b>true</b>. Otherwise, returns <b>false</b>.
		/// 	</para>
		/// </summary>
		/// <param name="polyLine">
		/// 	<para>
		/// 		The LWPolyline entity of the LWPolyline being processed.
		/// 		The LWPolyline entity contains all relevant
		/// 		data about the LWPolyline.
		/// 	</para>
		/// </param>
		/// <param name="p1">
		/// 	<para>
		/// 		The lower-left corner of the LWPolyline boundary rectangle.
		/// 	</para>
		/// </param>
		/// <param name="p2">
		/// 	<para>
		/// 		The upper-right corner of the LWPolyline boundary rectangle.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the boundary has been sucessfully determined,
		/// 		otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		private static bool PolyLineBoundary(IxtadorPolyline polyLine,
			IxtadorPoint p1, IxtadorPoint p2)
		{
			// Fewer than two vertices returns false, and p1 and p2 are left unchanged.
			if (polyLine.Vertices.Count > 1)
			{
				p1.Copy(polyLine.Vertices[0]);
				// A closed polyline puts its first vertex into p2 as well, so p1 and p2 end up
				// equal.
				IxtadorPoint p = polyLine.Closed ? polyLine.Vertices[0] : polyLine.Vertices[polyLine.Vertices.Count - 1];
				p2.Copy(p);
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Determines the boundary rectangle of the Bezier path.
		/// 		If successful, modifies boundary references <paramref name="p1"/> and
		/// 		<paramref name="p2"/> and returns <b>true</b>. Otherwise, returns <b>false</b>.
		/// 	</para>
		/// </summary>
		/// <param name="bezierPath">
		/// 	<para>
		/// 		The Bezier path shape with boundary that will be calculated.
		/// 	</para>
		/// </param>
		/// <param name="p1">
		/// 	<para>
		/// 		The lower-left corner of the Bezier path boundary rectangle.
		/// 	</para>
		/// </param>
		/// <param name="p2">
		/// 	<para>
		/// 		The upper-right corner of the Bezier path boundary rectangle.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the Bezier path boundary has been
		/// 		successfully calculated, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		private static bool BezierPathBoundary(IxtadorBezierPath bezierPath,
			IxtadorPoint p1, IxtadorPoint p2)
		{
			IList<IxtadorPoint> controlPointList = bezierPath.ControlPoints;
			// An empty control-point list returns false; otherwise p1 gets the first control point
			// and p2 the last.
			if (controlPointList.Count > 0)
			{
				p1.Copy(controlPointList[0]);
				p2.Copy(controlPointList[controlPointList.Count - 1]);
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Determines the boundary rectangle of the path entity.
		/// 		If successful, modifies boundary points <paramref name="p1"/>
		/// 		and <paramref name="p2"/> and returns <b>true</b>. Otherwise,
		/// 		returns <b>false</b>.
		/// 	</para>
		/// </summary>
		/// <param name="path">
		/// 	<para>
		/// 		The path with the boundary rectangle to be calculated.
		/// 	</para>
		/// </param>
		/// <param name="p1">
		/// 	<para>
		/// 		The lower-left corner of the path boundary rectangle.
		/// 	</para>
		/// </param>
		/// <param name="p2">
		/// 	<para>
		/// 		The upper-right corner of the path boundary rectangle.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns <b>true</b> if the path boundary has been successfully
		/// 		calculated, otherwise returns <b>false</b>.
		/// 	</para>
		/// </returns>
		private static bool PathBoundary(IxtadorPath path, IxtadorPoint p1, IxtadorPoint p2)
		{
			// A path with no subpaths returns false; a closed path puts its start point into both
			// p1 and p2.
			if (path.SubpathList.Count > 0)
			{
				p1.Copy(path.StartPointOfPath);
				IxtadorPoint p = path.Closed ? path.StartPointOfPath : path.SubpathList[path.SubpathList.Count - 1].SubpathEndPoint;
				p2.Copy(p);
				return true;
			}
			return false;
		}
		/// <summary>
		/// 	<para>
		/// 		Gets the boundaries of the shape (upper-right and lower-left corners).
		/// </para>
		/// <para>
		/// 		Parameters:
		/// </para>
		/// <para>
		/// 		<paramref name="shape"/> - the input shape;
		/// </para>
		/// <para>
		/// 		<paramref name="p1"/> - returns lower left corner of the boundary;
		/// </para>
		/// <para>
		/// 		<paramref name="p2"/> - returns upper right corner of the boundary.
		/// 	</para>
		/// </summary>
		internal static bool _BoundaryOfShape(IxtadorShape shape, IxtadorPoint p1, IxtadorPoint p2)
		{
			// Only the five listed types give a result; Image and any other type return false, and
			// p1 and p2 stay unchanged.
			switch (shape.ShapeType)
			{
				case IxtadorShapeType.Line:
					return LineBoundary((IxtadorLine)shape, p1, p2);
				case IxtadorShapeType.Polyline:
					return PolyLineBoundary((IxtadorPolyline)shape, p1, p2);
				case IxtadorShapeType.EllipticalArc:
					return EllipticArcBoundary((IxtadorEllipticalArc)shape, p1, p2);
				case IxtadorShapeType.BezierPath:
					return BezierPathBoundary((IxtadorBezierPath)shape, p1, p2);
				case IxtadorShapeType.Path:
					return PathBoundary((IxtadorPath)shape, p1, p2);
				case IxtadorShapeType.Image:
				// Image is listed beside default only to show that it goes the same way.
				default:
					return false;
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Clones the supplied shape with reversed direction for shape types:
		/// 		Line, LWPolyline, EllipticArc, BezierPath, Path.
		/// </para>
		/// <para>
		/// 		The method returns <b>null</b> for all other shape types.
		/// </para>
		/// </summary>
		/// <remarks>
		/// 	<para>
		/// 		Does not clones all possible shape types, only those with
		/// 		supplied boundaries. To obtain full cloning of any shape,
		/// 		please use method
		/// 		<see cref="Ixtador.Framework.Shapes.IxtadorShape.Clone"/>.
		/// 	</para>
		/// </remarks>
		/// <returns>
		/// 	<para>
		/// 		Returns reference to duplicate of the supplied shape.
		/// 	</para>
		/// </returns>
		internal static IxtadorShape _CloneShape(IxtadorShape originalShape)
		{
			// Every listed type returns a clone running the other way; any other type returns
			// null, so callers must check for null.
			switch (originalShape.ShapeType)
			{
				case IxtadorShapeType.Line:
					return CloneLine((IxtadorLine)originalShape);
				case IxtadorShapeType.Polyline:
					return PolyLineDuplicate((IxtadorPolyline)originalShape);
				case IxtadorShapeType.EllipticalArc:
					return CloneEllipticArc((IxtadorEllipticalArc)originalShape);
				case IxtadorShapeType.BezierPath:
					return CloneBezierPath((IxtadorBezierPath)originalShape);
				case IxtadorShapeType.Path:
					return ClonePath((IxtadorPath)originalShape);
				case IxtadorShapeType.Image:
				default:
					return null;
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Checks whether shape belongs to the boundary-capable shape type.
		/// 		If successfull, returns <b>true</b> and shape capabilites will
		/// 		cover shape boundary. Otherwise, returns <b>false</b>.
		/// 	</para>
		/// </summary>
		/// <remarks>
		/// 	<para>Boundary-capable shapes are:
		/// </para>
		/// <para>
		/// 	LWPolyline, EllipticalArc, Line, Path, Bezier
		/// 	</para>
		/// </remarks>
		/// <param name="shape">
		/// 	<para>
		/// 		Input shape that will be checked for the boundary capability.
		/// 	</para>
		/// </param>
		internal static bool _HasShapeBoundary(IxtadorShape shape)
		{
			// The set here matches the types _BoundaryOfShape handles; adding a type to one switch
			// without the other would make them disagree.
			switch (shape.ShapeType)
			{
				case IxtadorShapeType.Polyline:
				case IxtadorShapeType.EllipticalArc:
				case IxtadorShapeType.Line:
				case IxtadorShapeType.Path:
				case IxtadorShapeType.BezierPath:
					return true;
				case IxtadorShapeType.Image:
				default:
					return false;
			}
		}
		/// <summary>
		/// 	<para>
		/// 		Clones line shape from the supplied original shape with
		/// 		start and end points swapped.
		/// 	</para>
		/// </summary>
		/// <param name="shape">
		/// 	<para>
		/// 		Starting shape that will be copied.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns reference to the duplicate of the original line.
		/// 	</para>
		/// </returns>
		private static IxtadorLine CloneLine(IxtadorLine shape)
		{
			// The clone keeps every other property; only the ends are replaced by fresh clones of
			// the opposite points, so the clone shares no end point with the source.
			IxtadorLine dup_l = (IxtadorLine)shape.Clone();
			dup_l.StartPoint = shape.EndPoint.Clone();
			dup_l.EndPoint = shape.StartPoint.Clone();
			return dup_l;
		}

		/// <summary>
		/// 	<para>
		/// 		Clones elliptic arc from the supplied original shape.
		/// 	</para>
		/// </summary>
		/// <param name="shape">
		/// 	<para>
		/// 		The shape that will be cloned with modified start,
		/// 		and swap of start/end angles. The angle linear relation
		/// 		is invariant since it is re-created based on the parameters:
		/// 		start angle, sweep angle and angle vector position.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns reference to duplicate of the original elliptic arc.
		/// 	</para>
		/// </returns>
		private static IxtadorEllipticalArc CloneEllipticArc(IxtadorEllipticalArc shape)
		{
			// The new start is the old end angle, and the negated sweep runs back over the same
			// span. Example: start 0.5, sweep 1.0 becomes start 1.5, sweep -1.0.
			IxtadorEllipticalArc dup_e = (IxtadorEllipticalArc)shape.Clone();
			dup_e.StartAngle = shape.StartAngle + shape.SweepAngle;
			dup_e.SweepAngle = -shape.SweepAngle;
			return dup_e;
		}
		/// <summary>
		/// 	<para>
		/// 		Clones the supplied input shape of Bezier path type.
		/// 	</para>
		/// </summary>
		/// <param name="shape">
		/// 	<para>
		/// 		Shape of BezierPath type.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns reference to duplicate of the original BezierPath.
		/// 	</para>
		/// </returns>
		private static IxtadorBezierPath CloneBezierPath(IxtadorBezierPath shape)
		{
			// Copies are taken before Clear, since the clone's lists are then rebuilt in reverse
			// order from those copies.
			IxtadorBezierPath dup_b = (IxtadorBezierPath)shape.Clone();
			// Control points of Bezier path reversed
			List<IxtadorPoint> temp_prit_listControlPoints = new List<IxtadorPoint>(dup_b.ControlPoints);
			// The point objects are added back as they were, not copied, so they are shared with
			// whatever the clone's list held.
			dup_b.ControlPoints.Clear();
			for (int add_cpp = temp_prit_listControlPoints.Count - 1; add_cpp >= 0; add_cpp--)
				dup_b.ControlPoints.Add(temp_prit_listControlPoints[add_cpp]);
			// Reversing connection modes
			IList<BezierConnectionMode> temp_prit_connectionNodes = new List<BezierConnectionMode>(dup_b.ConnectionModes);
			// Connection modes are reversed in the same way, so each keeps its matching control
			// point.
			dup_b.ConnectionModes.Clear();
			for (int add_cmo = temp_prit_connectionNodes.Count - 1; add_cmo >= 0; add_cmo--)
				dup_b.ConnectionModes.Add(temp_prit_connectionNodes[add_cmo]);
			return dup_b;
		}
		/// <summary>
		/// 	<para>
		/// 		Clones polyline from the supplied original shape.
		/// 	</para>
		/// </summary>
		/// <remarks>
		/// 	<para>
		/// 		Reverses the direction of polyline.
		/// 	</para>
		/// </remarks>
		/// <param name="shape">
		/// 	<para>
		/// 		Input shape of polyline type, will be reversed in direction.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns reference to the duplicate of the supplied polyline.
		/// 	</para>
		/// </returns>
		private static IxtadorPolyline PolyLineDuplicate(IxtadorPolyline shape)
		{
			// Only the vertex list is modified (i.e. direction).
			IxtadorPolyline dup_p = (IxtadorPolyline)shape.Clone();
			// Vertex list reversed
			dup_p.Vertices.Reverse();
			// Vertices.Reverse changes the clone's list in place and leaves the source shape's
			// list as it was.
			return dup_p;
		}
		/// <summary>
		/// 	<para>
		/// 		Clones path entity from the supplied original shape.
		/// 	</para>
		/// </summary>
		/// <remarks>
		/// 	<para>
		/// 		Traverses all subpaths in the supplied original shape in reverse
		/// 		order, and re-creates them reversed, based on their positioned
		/// 		shapes rather than direct shape allocation.
		/// 	</para>
		/// </remarks>
		/// <param name="shape">
		/// 	<para>
		/// 		Input shape of path type.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Returns reference to the duplicate of the supplied original path.
		/// 	</para>
		/// </returns>
		private static IxtadorPath ClonePath(IxtadorPath shape)
		{
			// The new subpaths are built from the source shape's list, not from the clone, because
			// the clone's list is cleared further down.
			IxtadorPath dup_pa = (IxtadorPath)shape.Clone();
			IList<Subpath> release_oldSubPathList = shape.SubpathList;
			List<Subpath> add = new List<Subpath>();
			// Subpaths are visited last to first, so the new list runs in reverse order.
			for (int i = release_oldSubPathList.Count - 1; i >= 0; --i)
			{
				// Each subpath is made into a full shape placed at where the previous one ended,
				// so the reversed piece lands at the right position.
				IxtadorShape subpathShape = _SubpathBoundaryAt(shape, i);
				switch (release_oldSubPathList[i].SubpathType)
				{
					case SubpathType.Polyline:
						IxtadorPolyline dup_lp = PolyLineDuplicate((IxtadorPolyline)subpathShape);
						add.Add(new PolylineSubpath(dup_lp));
						break;
					case SubpathType.EllipticalArc:
						// Flipping the direction of traversal
						IxtadorEllipticalArc dup_ea = CloneEllipticArc((IxtadorEllipticalArc)subpathShape);
						add.Add(new EllipticalArcSubpath(dup_ea));
						break;
					case SubpathType.BezierPath:
						IxtadorBezierPath dup_bp = CloneBezierPath((IxtadorBezierPath)subpathShape);
						add.Add(new BezierSubpath(dup_bp));
						break;
					// Subpath types without a case are dropped from the reversed path.
					default:
						break;
				}
			}
			// The reversed path starts at the end point of the last subpath
			dup_pa.StartPointOfPath = release_oldSubPathList[release_oldSubPathList.Count - 1].SubpathEndPoint.Clone2D();
			// The old subpaths are cleared before the reversed ones are added, so they are
			// replaced and not appended.
			dup_pa.SubpathList.Clear();
			dup_pa.AddSubpaths(add);
			return dup_pa;
		}
		/// <summary>
		/// 	<para>
		/// 		Calculates positioned shape boundary of the subpath with
		/// 		the supplied input index.
		/// 		Positioned shape boundary can yield different values of the same
		/// 		subpath dependent on the state of the prior subpaths.
		/// 		The shape boundary is modified boundary of the subpath shape,
		/// 		recalculated so as to maintain absolute 
		/// 		position after inserting all prior subpaths parameters in the global shape.
		/// 	</para>
		/// </summary>
		/// <remarks>
		/// 	<para>
		/// 		The shape calculated is a temporary shape object with absolute
		/// 		boundary calculation, which differs from the subpath internal
		/// 		boundary. Since the internal boundary does not depend on position
		/// 		of the shape or its relations to other subpaths, calculating a shape
		/// 		boundary is necessary to ensure accuracy of the operation.
		/// 	</para>
		/// </remarks>
		/// <param name="subpath_arg">
		/// 	<para>
		/// 		Path whose subpath shape will be found.
		/// 	</para>
		/// </param>
		/// <param name="prit_SbpArg">
		/// 	<para>
		/// 		Index of the subpath that will be evaluated from the subpath collection,
		/// 		counting from zero.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Reference to modified shape boundary of subpath with
		/// 		supplied input index.
		/// 		Reference is valid, if computation was successfull.
		/// 	</para>
		/// </returns>
		private static IxtadorShape _SubpathBoundaryAt(IxtadorPath subpath_arg, int prit_SbpArg)
		{
			IxtadorShape resultShape = null;
			IxtadorPoint position = new IxtadorPoint();
			// Subpath 0 begins at the path's start point; every later one begins at the end point
			// of the subpath before it.
			if (prit_SbpArg == 0)
				position.Copy(subpath_arg.StartPointOfPath);
			else
				position.Copy(subpath_arg.SubpathList[prit_SbpArg - 1].SubpathEndPoint);
			// GetShape is given the start position and returns a shape placed there.
			resultShape = subpath_arg.SubpathList[prit_SbpArg].GetShape(position);
			return resultShape;
		}

	}
}
