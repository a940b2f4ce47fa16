using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Shape manupilator class
    /// </summary>
	public sealed class GroupManipulator : IShapeManipulator
	{
		#region IShapeManipulator Members

        /// <summary>
        /// Manipulator type of the shape manipulator
        /// </summary>
        public IxtadorManipulatorType ManipulatorType
        {
            // Fixed tag that identifies this manipulator as the one for group shapes.
            get
            {
                return IxtadorManipulatorType.Group;
            }
        }

        /// <summary>
        /// Clones the shape (deep copy)
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // A new empty group is made through the factory and then filled by Copy, so the result
            // has the group type whatever the runtime type of the argument.
            IxtadorShape retValue = ShapeFactory.CreateShape(IxtadorShapeType.Group);
            retValue.Copy(shape);
            return retValue;
        }

        /// <summary>
        /// Moves the shape by the amount of (dx,dy)
        /// </summary>
        /// <param name="shape">Shape to move</param>
        /// <param name="dx">Amount of move in X direction</param>
        /// <param name="dy">Amount of move in Y direction</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            // The argument must be a IxtadorGroup: the "as" cast gives null for any other type,
            // and the loop below then throws a NullReferenceException. The same precondition holds
            // for every method of this class that casts the shape.
            IxtadorGroup group = (shape) as IxtadorGroup;
            // Each child moves in place by the same (dx, dy), so the relative layout of the
            // children stays the same. An empty group is a no-op.
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                IxtadorShape curShape = group.ShapeList[i];
                curShape.Move(dx, dy);
            }
        }

        /// <summary>
        /// Rotates the shape counter clockwise by the given angle
        /// around the origin
        /// </summary>
        /// <param name="shape">Shape to rotate</param>
        /// <param name="angle">The rotation angle in radians</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            // Each child is rotated about the origin, not about the group's own centre. A group
            // away from the origin therefore swings around (0,0) as a whole.
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                IxtadorShape curShape = group.ShapeList[i];
                curShape.Rotate(angle);
            }
        }

        /// <summary>
        /// Rotates the shape counter clockwise by the given angle
        /// around the reference point
        /// </summary>
        /// <param name="shape">Shape to rotate</param>
        /// <param name="angle">The rotation angle in radians</param>
        /// <param name="refPoint">Point of reference</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            // All children use the same refPoint, so the group turns as one rigid body about that
            // point.
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                IxtadorShape curShape = group.ShapeList[i];
                curShape.Rotate(angle, refPoint);
            }
        }

        /// <summary>
        /// Scales the shape with the factor provided
        /// </summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleFactor">Scale factor</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            // The single factor is passed to each child's own Scale, so the group scales as the
            // children define it.
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                IxtadorShape curShape = group.ShapeList[i];
                curShape.Scale(scaleFactor);
            }
        }

        /// <summary>
        /// Scales the shape with the factors provided
        /// in X and Y directions
        /// </summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleX">Scale factor in X</param>
        /// <param name="scaleY">Scale factor in Y</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            // Each child receives the same X and Y factors. Unequal factors distort every child in
            // the same way.
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                IxtadorShape curShape = group.ShapeList[i];
                curShape.Scale(scaleX,scaleY);
            }
        }

        /// <summary>
        /// Scales the shape with the factors provided 
        /// in X and Y directions along the reference point.
        /// </summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleX">Scale factor in X</param>
        /// <param name="scaleY">Scale factor in Y</param>
        /// <param name="refPoint">Point of reference</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            // All children scale about the one shared refPoint, which keeps their spacing
            // proportional.
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                IxtadorShape curShape = group.ShapeList[i];
                curShape.Scale(scaleX, scaleY, refPoint);
            }
        }

        /// <summary>
        /// Transforms the shape by the given matrix
        /// and amount of shift on X and Y directions
        /// </summary>
        /// <param name="shape">Shape to transform</param>
        /// <param name="a">Matrix (0,0)</param>
        /// <param name="b">Matrix (0,1)</param>
        /// <param name="c">Matrix (1,0)</param>
        /// <param name="d">Matrix (1,1)</param>
        /// <param name="xShift">Shift along X</param>
        /// <param name="yShift">Shift along Y</param>
        /// <returns>The transformed shape</returns>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // Unlike Move, Rotate and Scale, this leaves the input group unchanged. Each child is
            // cloned first, then transformed, and the results are collected in a new group.
            IxtadorGroup group = (shape) as IxtadorGroup;
            // The new group starts empty and only ever receives transformed clones, never the
            // original child objects.
            IxtadorGroup retValue = (ShapeFactory.CreateShape(IxtadorShapeType.Group)) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                // The value returned by the child's Transform is what gets stored, so that return
                // value must not be null.
                retValue.ShapeList.Add(group.ShapeList[i].Clone().Transform(a, b, c, d, xShift, yShift));
            }
            return retValue;
        }

        /// <summary>
        /// Checks if the point is on the shape
        /// </summary>
        /// <param name="shape">Shape in question</param>
        /// <param name="point">Point to check</param>
        /// <returns>True if the point in question is on the shape</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            // An empty group never contains the point and returns false.
            bool retValue = false;
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                // The loop stops at the first child that reports a hit, so later children are not
                // tested.
                if (group.ShapeList[i].IsPointOnTheShape(point))
                {
                    retValue = true;
                    break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Locate a point whether it is on the closed boundary of the shape;
        /// inside the boundary or outside the boundary. Nondeterministic is the invalid value.
        /// </summary>
        /// <param name="shape">Shape in question</param>
        /// <param name="point">Point to check</param>
        /// <returns>Location of the point</returns>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // This method always returns the invalid value, whatever the group holds.
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Checks if the any of the entities cross the rectangle or not
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="rect">Rectangle around the shape or not</param>
        /// <returns>True if the any of the entities cross the rectangle or False otherwise</returns>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // This is true as soon as any single child crosses. An empty group gives false.
            bool retValue = false;
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                if (group.ShapeList[i].CrossesRectangle(rect))
                {
                    retValue = true;
                    break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Checks if any of the entities are in the rectangle or not
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="rect">Rectangle</param>
        /// <returns>True if any of the entities is within the rectangle or False otherwise</returns>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // Any one child lying fully inside is enough to return true. The group does not need
            // to be inside as a whole.
            bool retValue = false;
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                if (group.ShapeList[i].InsideRectangle(rect))
                {
                    retValue = true;
                    break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Checks if at least one of the entities are in the rectangle
        /// or if any of the entities cross the boundaries of the rectangle
        /// or not
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="rect">Rectangle</param>
        /// <returns>True if any of the entities cross or inside the rectangle or False otherwise</returns>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // The loop stops at the first child that either crosses or lies inside. An empty group
            // gives false.
            bool retValue = false;
            IxtadorGroup group = (shape) as IxtadorGroup;
            for (int i = 0; i < group.ShapeList.Count; i++)
            {
                if (group.ShapeList[i].CrossesOrInsideRectangle(rect))
                {
                    retValue = true;
                    break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Returns the shortest distance from the shape to the point from all of its entities.
        /// If no entity gives a valid distance, returns -1.
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="point">Point</param>
        /// <returns>Minimum distance from entities of the shape or -1 if none of the shape list entities gives a valid distance</returns>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            // This runs before the group is read, so it takes effect even for an empty group.
            FrameworkGuard.Check();
            IxtadorGroup group = (shape) as IxtadorGroup;
            if (group.ShapeList.Count > 0)
            {
                float valueCheck;
                // The starting value is float.MaxValue, so the first valid child distance always
                // replaces it.
                float boundingValue = float.MaxValue;
                for (int i = 0; i < group.ShapeList.Count; i++)
                {
                    valueCheck = group.ShapeList[i].ShortestDistanceFromPoint(point);
                    // A negative child result means that child has no distance. It is skipped
                    // rather than taken as the minimum.
                    if (valueCheck >= 0 && valueCheck < boundingValue)
                    {
                        boundingValue = valueCheck;
                    }
                }
                // If the value is still float.MaxValue, no child gave a usable distance, so -1 is
                // returned, the same as for an empty group.
                if (boundingValue != float.MaxValue)
                {
                    return boundingValue;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the nearest point reported by any child, or null if the group is empty or no
        /// child reports a point.
        /// </summary>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            if (group.ShapeList.Count > 0)
            {
                IxtadorPoint inPoint;
                IxtadorPoint retValue = null;
                float boundingValue = float.MaxValue;
                float valueCheck;
                for (int i = 0; i < group.ShapeList.Count; i++)
                {
                    inPoint = group.ShapeList[i].ClosestPointTo(point);
                    // A child that gives null is skipped. Its result is not counted as a point at
                    // distance zero.
                    if (inPoint != null)
                    {
                        valueCheck = point.DistanceTo(inPoint);
                        // The comparison is strict, so when two children tie the earlier one in
                        // the list is kept.
                        if (valueCheck < boundingValue)
                        {
                            boundingValue = valueCheck;
                            retValue = inPoint;
                        }
                    }
                }

                return retValue;
            }
            return null;
        }

        /// <summary>
        /// Returns the minimum x value from all points
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="minimumX">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            // The whole calculation, including how empty or invalid children are handled, is left
            // to ShapeUtil over the child list.
            return ShapeUtil.BoundaryMinimumX(group.ShapeList, ref minimumX);
        }

        /// <summary>
        /// Returns the minimum y value from all points
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="minimumY">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            return ShapeUtil.BoundaryMinimumY(group.ShapeList, ref minimumY);
        }

        /// <summary>
        /// Returns the maximum x value from all points
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="maximumX">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            return ShapeUtil.BoundaryMaximumX(group.ShapeList, ref maximumX);
        }

        /// <summary>
        /// Returns the maximum y value from all points
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="maximumY">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            return ShapeUtil.BoundaryMaximumY(group.ShapeList, ref maximumY);
        }

        /// <summary>
        /// Returns the lower left corner of the shape
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="lowerLeftCorner">Lower left corner</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            // The lower-left result is written into the caller's point object rather than
            // returned.
            return ShapeUtil.BoundaryLowerLeftCorner(group.ShapeList, lowerLeftCorner);
        }

        /// <summary>
        /// Returns the upper right corner of the shape
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="upperRightCorner">Upper right corner</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            return ShapeUtil.BoundaryUpperRightCorner(group.ShapeList, upperRightCorner);
        }

        /// <summary>
        /// Returns the bounding, rectangle lower left and right most points,
        /// as a rectangle
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            // The bounding box is the union of the children's own corner boxes, built from their
            // lower-left and upper-right corners.
            IxtadorGroup group = (shape) as IxtadorGroup;
            if(group.ShapeList.Count > 0)
            {
                // One point object is reused to receive each child's lower-left corner. Only the X
                // and Y values copied out of it are kept.
                IxtadorPoint inPoint = new IxtadorPoint( float.MaxValue, float.MaxValue );
                float minX = float.MaxValue;
                float minY = float.MaxValue;
                IxtadorPoint maxPoint = new IxtadorPoint(float.MinValue, float.MinValue);
                float maxX = float.MinValue;
                float maxY = float.MinValue;

                for (int i = 0; i < group.ShapeList.Count; i++)
                {
                    // A child that cannot give a corner is skipped, so one invalid child does not
                    // make the whole group fail.
                    if (group.ShapeList[i].BoundaryLowerLeftCorner(inPoint))
                    {
                        if (inPoint.X < minX)
                            minX = inPoint.X;
                        if (inPoint.Y < minY)
                            minY = inPoint.Y;
                    }

                    // The upper-right corner is taken independently of the lower-left one. A child
                    // can contribute to one side and not the other.
                    if (group.ShapeList[i].BoundaryUpperRightCorner(maxPoint))
                    {
                        if (maxPoint.X > maxX)
                            maxX = maxPoint.X;
                        if (maxPoint.Y > maxY)
                            maxY = maxPoint.Y;
                    }
                }
                // The box is written only if every extreme was set by at least one child.
                // Otherwise shapeBoundary is left unchanged and false is returned.
                if (minX != float.MaxValue && minY != float.MaxValue && maxX != float.MinValue && maxY != float.MinValue)
                {
                    shapeBoundary.LowerLeftPoint.X = minX;
                    shapeBoundary.LowerLeftPoint.Y = minY;
                    shapeBoundary.UpperRightPoint.X = maxX;
                    shapeBoundary.UpperRightPoint.Y = maxY;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // An empty group returns false and leaves shapeBoundary unchanged.
            return false;
        }

        /// <summary>
        /// Returns the width of the shape by using its bounding rectangle
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="width">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            if (group.ShapeList.Count > 0)
            {
                // Only the X parts of the children's corners are used. The width is the span
                // between the leftmost lower-left X and the rightmost upper-right X.
                IxtadorPoint inPoint = new IxtadorPoint(float.MaxValue, float.MaxValue);
                float minX = float.MaxValue;
                IxtadorPoint maxPoint = new IxtadorPoint(float.MinValue, float.MinValue);
                float maxX = float.MinValue;

                for (int i = 0; i < group.ShapeList.Count; i++)
                {
                    if (group.ShapeList[i].BoundaryLowerLeftCorner(inPoint))
                    {
                        if (inPoint.X < minX)
                            minX = inPoint.X;
                    }
                    if (group.ShapeList[i].BoundaryUpperRightCorner(maxPoint))
                    {
                        if (maxPoint.X > maxX)
                            maxX = maxPoint.X;
                    }
                }
                if (minX != float.MaxValue && maxX != float.MinValue)
                {
                    // Example: children spanning X 2 to 5 and X 4 to 9 give a width of 9 - 2 = 7.
                    width = maxX - minX;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the height of the shape by using its bounding rectangle
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="height">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorGroup group = (shape) as IxtadorGroup;
            if (group.ShapeList.Count > 0)
            {
                // This mirrors BoundaryWidth on the Y axis. Children whose corner call fails are
                // skipped.
                IxtadorPoint inPoint = new IxtadorPoint(float.MaxValue, float.MaxValue);
                float minY = float.MaxValue;
                IxtadorPoint maxPoint = new IxtadorPoint(float.MinValue, float.MinValue);
                float maxY = float.MinValue;

                for (int i = 0; i < group.ShapeList.Count; i++)
                {
                    if (group.ShapeList[i].BoundaryLowerLeftCorner(inPoint))
                    {
                        if (inPoint.Y < minY)
                            minY = inPoint.Y;
                    }
                    if (group.ShapeList[i].BoundaryUpperRightCorner(maxPoint))
                    {
                        if (maxPoint.Y > maxY)
                            maxY = maxPoint.Y;
                    }
                }
                if (minY != float.MaxValue && maxY != float.MinValue)
                {
                    // Example: children spanning Y -1 to 3 and Y 0 to 6 give a height of 6 - (-1)
                    // = 7.
                    height = maxY - minY;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

		#endregion
	}
}
