/*
 * Carries out moves, rotations, scalings, hit tests and bounding-box queries for image shapes. An
 * image is stored as a Location, a signed ImageWidth and ImageHeight, a rotation ImageAngle and a
 * slant ItalicAngle. Each transform method first rebuilds three points from those fields: the
 * origin, the far end of the width edge, and the far end of the slanted height edge. It then
 * moves, rotates or scales all three points together and derives fresh field values from where the
 * points end up, restoring the signs of width and height afterwards. Hit tests and rectangle
 * checks work on the unslanted rectangle in the image's own frame, while the boundary queries take
 * the minimum and maximum over the four slanted corners. The class holds no fields, so all state
 * lives in the shape passed to each call.
 */
using System;

namespace Lorderia.Framework.Shapes.Manipulator
{
    #region >> Image Manipulator Class <<
    /// <summary>
    /// Having no instance fields, one instance can serve any number of images, because every value
    /// it reads or writes comes from the shape argument.
    /// </summary>
    [Serializable]
    public sealed class ImageManipulator : IShapeManipulator
    {
        #region >> Properties <<
        /// <summary>
        /// A fixed value that tells callers this manipulator handles images.
        /// </summary>
        public LorderiaManipulatorType ManipulatorType
        {
            get { return LorderiaManipulatorType.Image; }
        }
        #endregion

        #region >> Public Methods <<
        /// <summary>
        /// Makes a new image shape through the shape factory and fills it from the source with
        /// Copy. The source is only read.
        /// </summary>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            LorderiaShape clone = Framework.Factory.ShapeFactory.CreateShape(LorderiaShapeType.Image);
            clone.Copy(shape);
            return clone;
        }

        /// <summary>
        /// Translates the image by (dx, dy). It does this by moving its three defining points and
        /// re-deriving the fields, the same way the rotate and scale methods do. A pure translation
        /// leaves the points' relative positions unchanged, so in exact arithmetic only Location
        /// differs afterwards.
        /// </summary>
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            // The explicit cast throws InvalidCastException if the shape is not a LorderiaImage.
            // The same holds in every method here that casts.
            LorderiaImage image = (LorderiaImage)shape;

            // Get the origin and vertices of the image.
            LorderiaPoint origin1 = image.Location.Clone();
            // vertex1 is the end of the width edge: Location moved ImageWidth along x, then turned
            // by ImageAngle about the untouched origin copy. A negative width puts it on the
            // opposite side of the origin.
            LorderiaPoint vertex1 = image.Location.Clone();
            vertex1.Move(image.ImageWidth, 0);
            vertex1.Rotate(image.ImageAngle, origin1);
            // vertex2 is the end of the slanted height edge. With ImageHeight 4 and
            // tan(ItalicAngle) 0.5, it starts at Location plus (2, 4) before being turned by
            // ImageAngle.
            LorderiaPoint vertex2 = image.Location.Clone();
            vertex2.Move(
                (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                image.ImageHeight);
            vertex2.Rotate(image.ImageAngle, origin1);

            // The three copies are translated together, so the image itself is not touched until
            // the new fields are assigned below.
            origin1.Move(dx, dy);
            vertex1.Move(dx, dy);
            vertex2.Move(dx, dy);

            // The signs are captured before any field is overwritten, because the distances
            // computed later are never negative and would otherwise lose the flip.
            bool negativeWidth = false, negativeHeight = false;
            if (image.ImageWidth < 0) negativeWidth = true;
            if (image.ImageHeight < 0) negativeHeight = true;

            // From here on the fields are rebuilt from the moved points. ItalicAngle is minus
            // (direction origin1→vertex2 − ImageAngle − π/2). For example, with ImageAngle 0 and
            // no slant, vertex2 sits straight above the origin at direction π/2, which gives −(π/2
            // − 0 − π/2) = 0.
            image.Location = origin1.Clone();
            if (image.ImageWidth < 0)
            {
                // With a negative width, vertex1 lies behind the origin. Taking the direction from
                // vertex1 back to origin1 therefore keeps ImageAngle pointing along the image's
                // own axis instead of turned by π.
                image.ImageAngle = vertex1.DirectionAngleTo(origin1);
            }
            else
            {
                image.ImageAngle = origin1.DirectionAngleTo(vertex1);
            }

            // get italic angle.
            image.ItalicAngle = Convert.ToSingle(
                -(origin1.DirectionAngleTo(vertex2) -
                image.ImageAngle - Math.PI / 2));

            if (negativeWidth)
            {
                // DistanceTo gives a length, so the remembered negative sign is put back by hand.
                image.ImageWidth = -origin1.DistanceTo(vertex1);
            }
            else
            {
                image.ImageWidth = origin1.DistanceTo(vertex1);
            }
            if (negativeHeight)
            {
                // Height is taken as what PointUtil.DistanceToProjection reports for vertex2
                // against the axis through origin1 at the new ImageAngle, so the horizontal slant
                // offset is not counted in the height. The sign again comes from the flag saved
                // above.
                image.ImageHeight = -Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            }
            else
                image.ImageHeight = Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
        }
        /// <summary>
        /// Rotates the three defining points with the one-argument Rotate on LorderiaPoint, and
        /// then re-derives Location, ImageAngle, ItalicAngle, ImageWidth and ImageHeight from them.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaImage image = (LorderiaImage)shape;

            // Get the origin and vertices of the image.
            LorderiaPoint origin1 = image.Location.Clone();
            // The same three defining points as in Move are rebuilt from the current fields before
            // anything is rotated.
            LorderiaPoint vertex1 = image.Location.Clone();
            vertex1.Move(image.ImageWidth, 0);
            vertex1.Rotate(image.ImageAngle, origin1);
            LorderiaPoint vertex2 = image.Location.Clone();
            vertex2.Move(
                (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                image.ImageHeight);
            vertex2.Rotate(image.ImageAngle, origin1);

            // All three points get the same one-argument rotation, so the image's shape is kept
            // and only its placement and angle change.
            origin1.Rotate(angle);
            vertex1.Rotate(angle);
            vertex2.Rotate(angle);

            bool negativeWidth = false, negativeHeight = false;
            if (image.ImageWidth < 0) negativeWidth = true;
            if (image.ImageHeight < 0) negativeHeight = true;

            image.Location = origin1.Clone();
            if (image.ImageWidth < 0)
            {
                image.ImageAngle = vertex1.DirectionAngleTo(origin1);
            }
            else
            {
                image.ImageAngle = origin1.DirectionAngleTo(vertex1);
            }

            // get italic angle.
            image.ItalicAngle = Convert.ToSingle(
                -(origin1.DirectionAngleTo(vertex2) -
                image.ImageAngle - Math.PI / 2));

            if (negativeWidth)
            {
                image.ImageWidth = -origin1.DistanceTo(vertex1);
            }
            else
            {
                image.ImageWidth = origin1.DistanceTo(vertex1);
            }
            if (negativeHeight)
            {
                image.ImageHeight = -Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            }
            else
                image.ImageHeight = Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
        }
        /// <summary>
        /// Same rebuild-transform-rederive sequence as the other Rotate overload, but each point is
        /// turned about the caller's refPoint. The caller's refPoint object is only passed on.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaImage image = (LorderiaImage)shape;

            // Get the origin and vertices of the image.
            LorderiaPoint origin1 = image.Location.Clone();
            LorderiaPoint vertex1 = image.Location.Clone();
            vertex1.Move(image.ImageWidth, 0);
            vertex1.Rotate(image.ImageAngle, origin1);
            LorderiaPoint vertex2 = image.Location.Clone();
            vertex2.Move(
                (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                image.ImageHeight);
            vertex2.Rotate(image.ImageAngle, origin1);

            // Rotating all three points about one shared centre keeps their distances from each
            // other, so the recomputed width and height stay as they were up to float rounding.
            origin1.Rotate(angle, refPoint);
            vertex1.Rotate(angle, refPoint);
            vertex2.Rotate(angle, refPoint);

            bool negativeWidth = false, negativeHeight = false;
            if (image.ImageWidth < 0) negativeWidth = true;
            if (image.ImageHeight < 0) negativeHeight = true;

            image.Location = origin1.Clone();
            if (image.ImageWidth < 0)
            {
                image.ImageAngle = vertex1.DirectionAngleTo(origin1);
            }
            else
            {
                image.ImageAngle = origin1.DirectionAngleTo(vertex1);
            }

            // get italic angle.
            image.ItalicAngle = Convert.ToSingle(
                -(origin1.DirectionAngleTo(vertex2) -
                image.ImageAngle - Math.PI / 2));

            if (negativeWidth)
            {
                image.ImageWidth = -origin1.DistanceTo(vertex1);
            }
            else
            {
                image.ImageWidth = origin1.DistanceTo(vertex1);
            }
            if (negativeHeight)
            {
                image.ImageHeight = -Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            }
            else
                image.ImageHeight = Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
        }
        /// <summary>
        /// Uniformly scales the three defining points with the one-argument Scale on LorderiaPoint
        /// and re-derives the fields from them. A negative factor then gets a sign and angle
        /// correction at the end.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            LorderiaImage image = (LorderiaImage)shape;

            // Get the origin and vertices of the image.
            LorderiaPoint origin1 = image.Location.Clone();
            LorderiaPoint vertex1 = image.Location.Clone();
            vertex1.Move(image.ImageWidth, 0);
            vertex1.Rotate(image.ImageAngle, origin1);
            LorderiaPoint vertex2 = image.Location.Clone();
            vertex2.Move(
                (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                image.ImageHeight);
            vertex2.Rotate(image.ImageAngle, origin1);

            // Every point gets the same factor. The derived width and height therefore follow the
            // change in distance between the points, and the angles only change if the factor is
            // negative.
            origin1.Scale(scaleFactor);
            vertex1.Scale(scaleFactor);
            vertex2.Scale(scaleFactor);

            bool negativeWidth = false, negativeHeight = false;
            if (image.ImageWidth < 0) negativeWidth = true;
            if (image.ImageHeight < 0) negativeHeight = true;

            image.Location = origin1.Clone();
            if (image.ImageWidth < 0)
            {
                image.ImageAngle = vertex1.DirectionAngleTo(origin1);
            }
            else
            {
                image.ImageAngle = origin1.DirectionAngleTo(vertex1);
            }

            // get italic angle.
            image.ItalicAngle = Convert.ToSingle(
                -(origin1.DirectionAngleTo(vertex2) -
                image.ImageAngle - Math.PI / 2));

            if (negativeWidth)
            {
                image.ImageWidth = -origin1.DistanceTo(vertex1);
            }
            else
            {
                image.ImageWidth = origin1.DistanceTo(vertex1);
            }
            if (negativeHeight)
            {
                image.ImageHeight = -Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            }
            else
                image.ImageHeight = Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            // A negative factor puts vertex1 on the far side of origin1. The direction step above
            // then reports ImageAngle turned by π, and the width comes out with the sign it had
            // before. Negating width and height and adding π re-expresses the same points. For
            // example, a width of 20 becomes −20 and an angle of π becomes 2π. The angle is not
            // wrapped back into any range.
            if (scaleFactor < 0)
            {
                image.ImageWidth = -image.ImageWidth;
                image.ImageAngle += Convert.ToSingle(Math.PI);
                image.ImageHeight = -image.ImageHeight;
            }
        }
        /// <summary>
        /// Scales x and y by separate factors about the point Scale overload's own centre. Each
        /// axis gets its own sign correction afterwards.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            LorderiaImage image = (LorderiaImage)shape;

            // Get the origin and vertices of the image.
            LorderiaPoint origin1 = image.Location.Clone();
            LorderiaPoint vertex1 = image.Location.Clone();
            vertex1.Move(image.ImageWidth, 0);
            vertex1.Rotate(image.ImageAngle, origin1);
            LorderiaPoint vertex2 = image.Location.Clone();
            vertex2.Move(
                (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                image.ImageHeight);
            vertex2.Rotate(image.ImageAngle, origin1);

            // Unequal factors can change the angle between the width edge and the height edge. In
            // that case the re-derived ItalicAngle changes as well as the sizes.
            origin1.Scale(scaleX, scaleY);
            vertex1.Scale(scaleX, scaleY);
            vertex2.Scale(scaleX, scaleY);

            bool negativeWidth = false, negativeHeight = false;
            if (image.ImageWidth < 0) negativeWidth = true;
            if (image.ImageHeight < 0) negativeHeight = true;

            image.Location = origin1.Clone();
            if (image.ImageWidth < 0)
            {
                image.ImageAngle = vertex1.DirectionAngleTo(origin1);
            }
            else
            {
                image.ImageAngle = origin1.DirectionAngleTo(vertex1);
            }

            // get italic angle.
            image.ItalicAngle = Convert.ToSingle(
                -(origin1.DirectionAngleTo(vertex2) -
                image.ImageAngle - Math.PI / 2));

            if (negativeWidth)
            {
                image.ImageWidth = -origin1.DistanceTo(vertex1);
            }
            else
            {
                image.ImageWidth = origin1.DistanceTo(vertex1);
            }
            if (negativeHeight)
            {
                image.ImageHeight = -Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            }
            else
                image.ImageHeight = Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            // A negative x factor mirrors the width edge. As in the uniform case, the width sign
            // is flipped and π is added to ImageAngle so the stored fields still reproduce
            // vertex1.
            if (scaleX < 0)
            {
                image.ImageWidth = -image.ImageWidth;
                image.ImageAngle += Convert.ToSingle(Math.PI);
            }
            // A negative y factor only flips the height sign. The angle was already fixed by the x
            // test.
            if (scaleY < 0)
            {
                image.ImageHeight = -image.ImageHeight;
            }
        }
        /// <summary>
        /// Same as the two-factor Scale, except each point is scaled relative to the caller's
        /// refPoint, so Location also moves relative to that point.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaImage image = (LorderiaImage)shape;

            // Get the origin and vertices of the image.
            LorderiaPoint origin1 = image.Location.Clone();
            LorderiaPoint vertex1 = image.Location.Clone();
            vertex1.Move(image.ImageWidth, 0);
            vertex1.Rotate(image.ImageAngle, origin1);
            LorderiaPoint vertex2 = image.Location.Clone();
            vertex2.Move(
                (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                image.ImageHeight);
            vertex2.Rotate(image.ImageAngle, origin1);

            // All three points share refPoint as the scaling centre. This keeps their arrangement
            // consistent, so the fields derived below describe one scaled figure.
            origin1.Scale(scaleX, scaleY, refPoint);
            vertex1.Scale(scaleX, scaleY, refPoint);
            vertex2.Scale(scaleX, scaleY, refPoint);

            bool negativeWidth = false, negativeHeight = false;
            if (image.ImageWidth < 0) negativeWidth = true;
            if (image.ImageHeight < 0) negativeHeight = true;

            image.Location = origin1.Clone();
            if (image.ImageWidth < 0)
            {
                image.ImageAngle = vertex1.DirectionAngleTo(origin1);
            }
            else
            {
                image.ImageAngle = origin1.DirectionAngleTo(vertex1);
            }

            // get italic angle.
            image.ItalicAngle = Convert.ToSingle(
                -(origin1.DirectionAngleTo(vertex2) -
                image.ImageAngle - Math.PI / 2));

            if (negativeWidth)
            {
                image.ImageWidth = -origin1.DistanceTo(vertex1);
            }
            else
            {
                image.ImageWidth = origin1.DistanceTo(vertex1);
            }
            if (negativeHeight)
            {
                image.ImageHeight = -Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            }
            else
                image.ImageHeight = Util.PointUtil.DistanceToProjection(
                    origin1, image.ImageAngle, vertex2);
            // The same sign and angle corrections as the overload without refPoint. They depend
            // only on the factors' signs, not on refPoint.
            if (scaleX < 0)
            {
                image.ImageWidth = -image.ImageWidth;
                image.ImageAngle += Convert.ToSingle(Math.PI);
            }
            if (scaleY < 0)
            {
                image.ImageHeight = -image.ImageHeight;
            }
        }

        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            return null;
        }

        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            return false;
        }
        /// <summary>
        /// Turns the query point into the image's unrotated frame and tests it against an
        /// axis-aligned rectangle. Only Location, ImageWidth, ImageHeight and ImageAngle enter the
        /// test, and the result is either OnTheShape or Outside.
        /// </summary>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaImage image = (LorderiaImage)shape;

            // With a negative width or height, the second coordinate passed here is smaller than
            // the first. The result then depends on how LorderiaRectangle orders its bounds.
            LorderiaRectangle imageRect = new LorderiaRectangle(
                image.Location.X, image.Location.X + image.ImageWidth,
                image.Location.Y, image.Location.Y + image.ImageHeight);
            // A 2D copy is rotated so the caller's point is left unchanged.
            LorderiaPoint pointClone = point.Clone2D();
            // Rotating by −ImageAngle about Location undoes the image's rotation. After that, the
            // plain rectangle built above can be compared directly.
            pointClone.Rotate(-image.ImageAngle, image.Location);
            if (imageRect.PointIsInside(pointClone))
                return PointLocation.OnTheShape;
            else return PointLocation.Outside;
            
        }

        /// <summary>
        /// Reports whether any of the image's four unslanted edges crosses the rectangle, according
        /// to the rectangle's own CrossesLine. It returns at the first edge that does.
        /// </summary>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaImage image = (LorderiaImage)shape;

            LorderiaPoint[] vertexes = new LorderiaPoint[] {
                image.Location.Clone2D(),
                image.Location.Clone2D(),
                image.Location.Clone2D(),
                image.Location.Clone2D()
            };

            // The corners start out in the image's own frame: origin, end of the width edge,
            // opposite corner, end of the height edge. Only afterwards are they rotated into
            // place.
            vertexes[1].Move(image.ImageWidth, 0);
            vertexes[2].Move(image.ImageWidth, image.ImageHeight);
            vertexes[3].Move(0, image.ImageHeight);

            foreach (LorderiaPoint vertex in vertexes)
            {
                vertex.Rotate(image.ImageAngle, image.Location);
            }

            for (int vertexIndex = 0; vertexIndex < 4; vertexIndex++)
            {
                // The (vertexIndex + 1) % 4 index closes the outline, so the last pass pairs
                // corner 3 with corner 0 and all four edges are checked.
                if (rect.CrossesLine(vertexes[vertexIndex], vertexes[(vertexIndex + 1) % 4]))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// True only when all four unslanted, rotated corners pass rect.PointIsInside. The loop
        /// stops at the first corner that fails.
        /// </summary>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaImage image = (LorderiaImage)shape;

            LorderiaPoint[] vertexes = new LorderiaPoint[] {
                image.Location.Clone2D(),
                image.Location.Clone2D(),
                image.Location.Clone2D(),
                image.Location.Clone2D()
            };

            vertexes[1].Move(image.ImageWidth, 0);
            vertexes[2].Move(image.ImageWidth, image.ImageHeight);
            vertexes[3].Move(0, image.ImageHeight);

            bool inside = true;

            foreach (LorderiaPoint vertex in vertexes)
            {
                vertex.Rotate(image.ImageAngle, image.Location);
                // Each corner is rotated into world space and tested in the same pass, so corners
                // after the first failure are never rotated.
                if (!rect.PointIsInside(vertex)) { inside = false; break; }
            }

            if (inside) return true;
            else return false;
        }
        /// <summary>
        /// Because of short-circuiting, InsideRectangle runs only when no edge crosses. The result
        /// is true if either test passes.
        /// </summary>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            if (CrossesRectangle(shape, rect) || InsideRectangle(shape, rect))
                return true;
            else return false;
        }
        /// <summary>
        /// Returns 0 for a point that lands inside the image rectangle after being rotated into the
        /// image's frame. Otherwise it returns the smallest of the four values
        /// PointUtil.ShortestDistance gives for the rectangle's sides.
        /// </summary>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaImage image = (LorderiaImage)shape;

            LorderiaRectangle imageRect = new LorderiaRectangle(
                image.Location.X, image.Location.X + image.ImageWidth,
                image.Location.Y, image.Location.Y + image.ImageHeight);
            LorderiaPoint pointClone = point.Clone2D();
            // Working in the image's frame lets the sides be taken straight from an axis-aligned
            // rectangle. Because rotation keeps distances, the result also applies to the original
            // point.
            pointClone.Rotate(-image.ImageAngle, image.Location);
            if (imageRect.PointIsInside(pointClone))
                return 0.0f;
            else
            {
                // find the distance between point and sides.
                LorderiaPoint point1 = imageRect.LowerLeftPoint.Clone2D();
                // point2 and point4 are the two corners not stored on the rectangle, made by
                // mixing the stored corners' coordinates. Together they give the outline
                // point1→point2→point3→point4→point1.
                LorderiaPoint point2 = new LorderiaPoint(
                    imageRect.UpperRightPoint.X,
                    imageRect.LowerLeftPoint.Y);
                LorderiaPoint point3 = imageRect.UpperRightPoint.Clone2D();
                LorderiaPoint point4 = new LorderiaPoint(
                    imageRect.LowerLeftPoint.X,
                    imageRect.UpperRightPoint.Y);
                float shortestDistance =
                    Util.PointUtil.ShortestDistance(pointClone, point1, point2);
                
                shortestDistance = Math.Min(
                    Util.PointUtil.ShortestDistance(pointClone, point2, point3),
                    shortestDistance);

                shortestDistance = Math.Min(
                    Util.PointUtil.ShortestDistance(pointClone, point3, point4),
                    shortestDistance);

                // The fourth side closes the outline back to point1, and the running minimum over
                // all four sides is returned.
                return Math.Min(
                    Util.PointUtil.ShortestDistance(pointClone, point4, point1),
                    shortestDistance);
            }
        }

        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            return null;
        }

        /// <summary>
        /// Writes the smallest x over the four slanted, rotated corners into minimumX and returns
        /// true. If Location is null it returns false and leaves minimumX as the caller passed it.
        /// </summary>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            LorderiaImage image = (LorderiaImage)shape;

            if (image.Location != null)
            {
                // find minimum x.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                // v3 is the corner opposite the origin: the width offset plus the slant offset,
                // turned about v1. With Location (0,0), ImageAngle 0, width 10, height 4 and
                // tan(ItalicAngle) 0.5, the corners are (0,0), (10,0), (12,4) and (2,4).
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                // Starting at positive infinity makes the first comparison always take v1.X, so
                // the result is the true minimum of the four. In the example above that is 0.
                minimumX = float.PositiveInfinity;
                if (v1.X < minimumX) minimumX = v1.X;
                if (v2.X < minimumX) minimumX = v2.X;
                if (v3.X < minimumX) minimumX = v3.X;
                if (v4.X < minimumX) minimumX = v4.X;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Same corner construction as BoundaryMinimumX, keeping the smallest y instead. For the
        /// example corners (0,0), (10,0), (12,4), (2,4) this gives 0. It returns false and leaves
        /// minimumY alone when Location is null.
        /// </summary>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaImage image = (LorderiaImage)shape;

            if (image.Location != null)
            {
                // find minimum y.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                minimumY = float.PositiveInfinity;
                if (v1.Y < minimumY) minimumY = v1.Y;
                if (v2.Y < minimumY) minimumY = v2.Y;
                if (v3.Y < minimumY) minimumY = v3.Y;
                if (v4.Y < minimumY) minimumY = v4.Y;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Same four corners, keeping the largest x, which starts from negative infinity. The slant
        /// shows up here: the example corners give 12, not the width of 10.
        /// </summary>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaImage image = (LorderiaImage)shape;

            if (image.Location != null)
            {
                // find maximum x.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                maximumX = float.NegativeInfinity;
                if (v1.X > maximumX) maximumX = v1.X;
                if (v2.X > maximumX) maximumX = v2.X;
                if (v3.X > maximumX) maximumX = v3.X;
                if (v4.X > maximumX) maximumX = v4.X;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Same four corners, keeping the largest y. The example corners give 4. Nothing is written
        /// when Location is null.
        /// </summary>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaImage image = (LorderiaImage)shape;

            if (image.Location != null)
            {
                // find maximum y.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                maximumY = float.NegativeInfinity;
                if (v1.Y > maximumY) maximumY = v1.Y;
                if (v2.Y > maximumY) maximumY = v2.Y;
                if (v3.Y > maximumY) maximumY = v3.Y;
                if (v4.Y > maximumY) maximumY = v4.Y;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Computes both minima over the four slanted corners and writes them into the point the
        /// caller supplies. The caller's object is changed in place and must not be null when
        /// Location is set.
        /// </summary>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaImage image = (LorderiaImage)shape;
            if (image.Location != null)
            {
                // find minimum x and y.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                float minX = float.PositiveInfinity;
                if (v1.X < minX) minX = v1.X;
                if (v2.X < minX) minX = v2.X;
                if (v3.X < minX) minX = v3.X;
                if (v4.X < minX) minX = v4.X;
                float minY = float.PositiveInfinity;
                if (v1.Y < minY) minY = v1.Y;
                if (v2.Y < minY) minY = v2.Y;
                if (v3.Y < minY) minY = v3.Y;
                if (v4.Y < minY) minY = v4.Y;

                // Both coordinates are assigned only after all four corners have been compared, so
                // the corner is never left half-updated on the success path.
                lowerLeftCorner.X = minX;
                lowerLeftCorner.Y = minY;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Mirror of BoundaryLowerLeftCorner. It writes the largest x and y of the four corners
        /// into the caller's point, giving (12, 4) for the example corners.
        /// </summary>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaImage image = (LorderiaImage)shape;
            if (image.Location != null)
            {
                // find maximum x and y.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                float maxX = float.NegativeInfinity;
                if (v1.X > maxX) maxX = v1.X;
                if (v2.X > maxX) maxX = v2.X;
                if (v3.X > maxX) maxX = v3.X;
                if (v4.X > maxX) maxX = v4.X;
                float maxY = float.NegativeInfinity;
                if (v1.Y > maxY) maxY = v1.Y;
                if (v2.Y > maxY) maxY = v2.Y;
                if (v3.Y > maxY) maxY = v3.Y;
                if (v4.Y > maxY) maxY = v4.Y;

                upperRightCorner.X = maxX;
                upperRightCorner.Y = maxY;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Fills the caller's rectangle with the axis-aligned box around the four slanted, rotated
        /// corners, through its LowerLeftPoint and UpperRightPoint. Both of those must already
        /// exist.
        /// </summary>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaImage image = (LorderiaImage)shape;
            if (image.Location != null)
            {
                // find minimum and maximum x and y.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                float minX = float.PositiveInfinity;
                if (v1.X < minX) minX = v1.X;
                if (v2.X < minX) minX = v2.X;
                if (v3.X < minX) minX = v3.X;
                if (v4.X < minX) minX = v4.X;
                float minY = float.PositiveInfinity;
                if (v1.Y < minY) minY = v1.Y;
                if (v2.Y < minY) minY = v2.Y;
                if (v3.Y < minY) minY = v3.Y;
                if (v4.Y < minY) minY = v4.Y;
                float maxX = float.NegativeInfinity;
                if (v1.X > maxX) maxX = v1.X;
                if (v2.X > maxX) maxX = v2.X;
                if (v3.X > maxX) maxX = v3.X;
                if (v4.X > maxX) maxX = v4.X;
                float maxY = float.NegativeInfinity;
                if (v1.Y > maxY) maxY = v1.Y;
                if (v2.Y > maxY) maxY = v2.Y;
                if (v3.Y > maxY) maxY = v3.Y;
                if (v4.Y > maxY) maxY = v4.Y;

                // The rectangle's existing corner objects are changed in place rather than
                // replaced. For the example corners the box becomes (0,0) to (12,4).
                shapeBoundary.LowerLeftPoint.X = minX;
                shapeBoundary.LowerLeftPoint.Y = minY;
                shapeBoundary.UpperRightPoint.X = maxX;
                shapeBoundary.UpperRightPoint.Y = maxY;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// The box width is max x minus min x over the four corners. It is never negative, even
        /// when ImageWidth is. For the example corners it is 12 − 0 = 12.
        /// </summary>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            LorderiaImage image = (LorderiaImage)shape;
            if (image.Location != null)
            {
                // find minimum and maximum x.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                float minX = float.PositiveInfinity;
                if (v1.X < minX) minX = v1.X;
                if (v2.X < minX) minX = v2.X;
                if (v3.X < minX) minX = v3.X;
                if (v4.X < minX) minX = v4.X;
                float maxX = float.NegativeInfinity;
                if (v1.X > maxX) maxX = v1.X;
                if (v2.X > maxX) maxX = v2.X;
                if (v3.X > maxX) maxX = v3.X;
                if (v4.X > maxX) maxX = v4.X;

                // The caller's width is written only here, on the path where Location is not null.
                width = maxX - minX;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// The box height is max y minus min y over the four corners, giving 4 − 0 = 4 for the
        /// example. It returns false without writing height when Location is null.
        /// </summary>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaImage image = (LorderiaImage)shape;
            if (image.Location != null)
            {
                // find minimum and maximum y.
                LorderiaPoint v1 = image.Location.Clone();
                LorderiaPoint v2 = image.Location.Clone();
                LorderiaPoint v3 = image.Location.Clone();
                v2.Move(image.ImageWidth, 0);
                v2.Rotate(image.ImageAngle, v1);
                LorderiaPoint v4 = image.Location.Clone();
                v4.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v4.Rotate(image.ImageAngle, v1);
                v3.Move(image.ImageWidth, 0);
                v3.Move(
                    (float)(image.ImageHeight * Math.Tan(image.ItalicAngle)),
                    image.ImageHeight);
                v3.Rotate(image.ImageAngle, v1);
                float minY = float.PositiveInfinity;
                if (v1.Y < minY) minY = v1.Y;
                if (v2.Y < minY) minY = v2.Y;
                if (v3.Y < minY) minY = v3.Y;
                if (v4.Y < minY) minY = v4.Y;
                float maxY = float.NegativeInfinity;
                if (v1.Y > maxY) maxY = v1.Y;
                if (v2.Y > maxY) maxY = v2.Y;
                if (v3.Y > maxY) maxY = v3.Y;
                if (v4.Y > maxY) maxY = v4.Y;

                // Computed from the rotated corners, so an image turned by ImageAngle can report a
                // height different from ImageHeight.
                height = maxY - minY;
                return true;
            }
            else return false;
        }
        #endregion
    }
    #endregion
}
