/*
 * Handles geometry for image shapes. An image is stored as a location, a signed ImageWidth and
 * ImageHeight, a rotation ImageAngle and a shear ItalicAngle. Move, Rotate and Scale first rebuild
 * two corners from these fields. They apply the same point operation to the location and both
 * corners, then derive the angles (and, when scaling, the signed width and height) back from the
 * moved points, changing the shape in place. The boundary methods rebuild all four corners of the
 * sheared, rotated parallelogram and keep the extreme coordinates. The hit, distance and rectangle
 * tests instead work on the width-by-height rectangle turned by ImageAngle alone.
 */
using System;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    // This class implements the manipulator of the image type  
    // The intention of this class is to manipulate the Image shape  
    // independently of the other shapes  

    public sealed class ImageManipulator : IShapeManipulator
    {
        // Returns the manipulator type  

        public IxtadorManipulatorType ManipulatorType
        {
            get
            {
                // The value is constant; it does not depend on any shape passed to the other
                // methods.
                return IxtadorManipulatorType.Image;
            }
        }  
        
        #region Public methods 
        
        #region Clone  

        // Clones this shape  

        public IxtadorShape Clone(IxtadorShape shape)
        {
            // The new shape's type is always Image, whatever the argument's runtime type, so Copy
            // is expected to accept the given shape. The cast assumes the factory returns an
            // IxtadorShape for this type.
            IxtadorShape newRot = (IxtadorShape)ShapeFactory.CreateShape(IxtadorShapeType.Image);
            newRot.Copy(shape);

            return newRot;
        }

        #endregion  

        #endregion

        #region Public methods  
        #region Move, Rotate, Scale, Transform  

        // Moves shape by a given amount  

        public void Move(IxtadorShape shape, float dx, float dy)
        {
            // A shape that is not an IxtadorImage throws InvalidCastException here, as in every
            // method below that casts.
            IxtadorImage image = (IxtadorImage)shape;
            // Working location; it is also the pivot for the two corner rotations, and
            // image.Location is only reassigned once all points have been transformed.
            IxtadorPoint referencePoint = image.Location.Clone();

            // p2 is the far end of the bottom edge: step ImageWidth along x, then turn by
            // ImageAngle about the location; for angle 0 it is simply (x + width, y).
            IxtadorPoint p2 = image.Location.Clone(); // LowerRightPoint  
            p2.Move(image.ImageWidth, 0);
            p2.Rotate(image.ImageAngle, referencePoint);
            // p4 is the top of the left edge. The shear shifts it by ImageHeight *
            // tan(ItalicAngle) in x before the rotation; with height 5 and italic π/4 the shift is
            // 5, so the unrotated p4 is (x + 5, y + 5).
            IxtadorPoint p4 = image.Location.Clone(); // UpperLeftPoint  
            p4.Move((float)(image.ImageHeight * Math.Tan(image.ItalicAngle)), image.ImageHeight);
            p4.Rotate(image.ImageAngle, referencePoint);

            // All three points get the same translation, so the edge directions are unchanged and
            // the recomputed angles equal the old ones up to float rounding.
            referencePoint.Move(dx, dy);
            p2.Move(dx, dy);
            p4.Move(dx, dy);

            image.Location = referencePoint.Clone();
            // With a negative width, p2 lies behind the location relative to ImageAngle. Measuring
            // from p2 back to the location restores the angle: width -10 at angle 0 puts p2 at x -
            // 10, so location-to-p2 points at π while p2-to-location gives 0.
            if (image.ImageWidth < 0)
                image.ImageAngle = p2.DirectionAngleTo(referencePoint);
            else
                image.ImageAngle = referencePoint.DirectionAngleTo(p2);
            // The left edge in the unrotated frame points at π/2 - italic, so its direction minus
            // ImageAngle minus π/2 is -italic, negated here. E.g. italic π/4 and angle θ: edge
            // direction π/4 + θ, giving -(π/4 - π/2) = π/4.
            image.ItalicAngle = (float)(-(referencePoint.DirectionAngleTo(p4) - image.ImageAngle - ((float)Math.PI /
                                                                                                    2)));
        }

        // Rotates a given shape by a given angle around the shape's reference point

        public void Rotate(IxtadorShape shape, float angle)
        {
            // Rotation keeps edge lengths, so ImageWidth and ImageHeight are left as they are and
            // only Location and the two angles are rewritten.
            IxtadorImage image = (IxtadorImage)shape;
            IxtadorPoint referencePoint = image.Location.Clone();

            IxtadorPoint p2 = image.Location.Clone(); // LowerRightPoint  
            p2.Move(image.ImageWidth, 0);
            p2.Rotate(image.ImageAngle, referencePoint);
            IxtadorPoint p4 = image.Location.Clone(); // UpperLeftPoint  
            p4.Move((float)(image.ImageHeight * Math.Tan(image.ItalicAngle)), image.ImageHeight);
            p4.Rotate(image.ImageAngle, referencePoint);

            // The same one-argument point rotation is applied to all three points, so the rebuilt
            // corners keep their relative shape and the image turns rigidly.
            referencePoint.Rotate(angle);
            p2.Rotate(angle);
            p4.Rotate(angle);

            // Both the bottom edge and the left edge turn by the same angle. ImageAngle therefore
            // grows by that angle, while the difference inside the ItalicAngle formula cancels and
            // the shear stays the same.
            image.Location = referencePoint.Clone();
            if (image.ImageWidth < 0)
                image.ImageAngle = p2.DirectionAngleTo(referencePoint);
            else
                image.ImageAngle = referencePoint.DirectionAngleTo(p2);
            image.ItalicAngle = (float)(-(referencePoint.DirectionAngleTo(p4) - image.ImageAngle - (Math.PI /
                                                                                                    2)));
        }

        // Rotates a given shape by a given angle around a given point  

        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            // Identical to the rotation above except that every point turns about the caller's
            // refPoint. Location itself moves along a circle around refPoint unless the two
            // coincide.
            IxtadorImage image = (IxtadorImage)shape;
            IxtadorPoint referencePoint = image.Location.Clone();

            IxtadorPoint p2 = image.Location.Clone(); // LowerRightPoint  
            p2.Move(image.ImageWidth, 0);
            p2.Rotate(image.ImageAngle, referencePoint);
            IxtadorPoint p4 = image.Location.Clone(); // UpperLeftPoint  
            p4.Move((float)(image.ImageHeight * Math.Tan(image.ItalicAngle)), image.ImageHeight);
            p4.Rotate(image.ImageAngle, referencePoint);

            // refPoint is passed to all three calls so that one shared pivot keeps the corners
            // consistent with the new location.
            referencePoint.Rotate(angle, refPoint);
            p2.Rotate(angle, refPoint);
            p4.Rotate(angle, refPoint);

            image.Location = referencePoint.Clone();
            if (image.ImageWidth < 0)
                image.ImageAngle = p2.DirectionAngleTo(referencePoint);
            else
                image.ImageAngle = referencePoint.DirectionAngleTo(p2);
            image.ItalicAngle = (float)(-(referencePoint.DirectionAngleTo(p4) - image.ImageAngle - (Math.PI /
                                                                                                    2)));
        }

        // Scales shape by a given scale factor  

        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            // Rebuilds the two corners as Move does, scales all three points with the same factor,
            // and then rederives angles, width and height from the scaled points.
            IxtadorImage image = (IxtadorImage)shape;
            IxtadorPoint referencePoint = image.Location.Clone();

            IxtadorPoint p2 = image.Location.Clone(); // LowerRightPoint  
            p2.Move(image.ImageWidth, 0);
            p2.Rotate(image.ImageAngle, referencePoint);
            IxtadorPoint p4 = image.Location.Clone(); // UpperLeftPoint  
            p4.Move((float)(image.ImageHeight * Math.Tan(image.ItalicAngle)), image.ImageHeight);
            p4.Rotate(image.ImageAngle, referencePoint);

            // All three points use the same uniform factor, so the corners stay consistent with
            // the scaled location whatever fixed point IxtadorPoint.Scale uses.
            referencePoint.Scale(scaleFactor);
            p2.Scale(scaleFactor);
            p4.Scale(scaleFactor);

            // Width and height are rebuilt below as lengths, and these flags carry the original
            // signs over; no field has been reassigned yet at this point.
            bool widthIsNeg = (image.ImageWidth < 0);
            bool heightIsNeg = (image.ImageHeight < 0);

            image.Location = referencePoint.Clone();
            // ImageWidth still holds the pre-scale value here, so this test agrees with
            // widthIsNeg.
            if (image.ImageWidth < 0)
                image.ImageAngle = p2.DirectionAngleTo(referencePoint);
            else
                image.ImageAngle = referencePoint.DirectionAngleTo(p2);
            image.ItalicAngle = (float)(-(referencePoint.DirectionAngleTo(p4) - image.ImageAngle - (Math.PI /
                                                                                                    2)));
            // The new width is the length of the scaled bottom edge; width 10 scaled by 2 puts p2
            // 20 units from the location, giving 20 (or -20 if it was negative).
            if (widthIsNeg)
                image.ImageWidth = -(referencePoint.DistanceTo(p2));
            else
                image.ImageWidth = referencePoint.DistanceTo(p2);
            // The height comes from PointUtil.DistanceToProjection with the location, the new
            // ImageAngle and p4, not from the plain distance to p4 used for the width; it runs
            // after ImageAngle is updated so it uses the new edge direction.
            if (heightIsNeg)
                image.ImageHeight = -PointUtil.DistanceToProjection(referencePoint, image.ImageAngle, p4);
            else
                image.ImageHeight = PointUtil.DistanceToProjection(referencePoint, image.ImageAngle, p4);
            // A negative factor sends p2 and p4 to the other side of the location, so ImageAngle
            // came out π larger and the magnitudes positive. Negating both sizes and adding π
            // makes the fields rebuild the mirrored corners: width 10, angle 0, factor -1 gives p2
            // 10 units in -x, angle π, then width -10 and angle 2π.
            if (scaleFactor < 0)
            {
                image.ImageWidth = -image.ImageWidth;
                image.ImageAngle += (float)Math.PI;
                image.ImageHeight = -image.ImageHeight;
            }
        }

        // Scales shape by a given scale factor  

        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            // Same steps as uniform scaling, but with separate x and y factors, which in general
            // change both ImageAngle and ItalicAngle.
            IxtadorImage image = (IxtadorImage)shape;
            IxtadorPoint referencePoint = image.Location.Clone();

            IxtadorPoint p2 = image.Location.Clone(); // LowerRightPoint  
            p2.Move(image.ImageWidth, 0);
            p2.Rotate(image.ImageAngle, referencePoint);
            IxtadorPoint p4 = image.Location.Clone(); // UpperLeftPoint  
            p4.Move((float)(image.ImageHeight * Math.Tan(image.ItalicAngle)), image.ImageHeight);
            p4.Rotate(image.ImageAngle, referencePoint);

            // Unequal factors change angles: a bottom edge along (1, 1) at 45° becomes (2, 1)
            // under scale (2, 1), about 26.6°. This is why the angles are rederived from the
            // points rather than adjusted.
            referencePoint.Scale(scaleX, scaleY);
            p2.Scale(scaleX, scaleY);
            p4.Scale(scaleX, scaleY);

            // The sign flags are taken before any field is reassigned, as in uniform scaling.
            bool widthIsNeg = (image.ImageWidth < 0);
            bool heightIsNeg = (image.ImageHeight < 0);

            image.Location = referencePoint.Clone();
            if (image.ImageWidth < 0)
                image.ImageAngle = p2.DirectionAngleTo(referencePoint);
            else
                image.ImageAngle = referencePoint.DirectionAngleTo(p2);
            image.ItalicAngle = (float)(-(referencePoint.DirectionAngleTo(p4) - image.ImageAngle - (Math.PI /
                                                                                                    2)));
            // Magnitudes come from the scaled points; the original sign is restored from the flags
            // before the mirror fix-ups below.
            if (widthIsNeg)
                image.ImageWidth = -(referencePoint.DistanceTo(p2));
            else
                image.ImageWidth = referencePoint.DistanceTo(p2);
            if (heightIsNeg)
                image.ImageHeight = -PointUtil.DistanceToProjection(referencePoint, image.ImageAngle, p4);
            else
                image.ImageHeight = PointUtil.DistanceToProjection(referencePoint, image.ImageAngle, p4);
            // scaleX < 0 reverses the bottom edge and is repaired as in the uniform case. For
            // angle 0, width w and italic α, p4 lands at (-h·tanα, h), the italic becomes π - α,
            // and width -w with angle 2π rebuilds both corners.
            if (scaleX < 0)
            {
                image.ImageWidth = -image.ImageWidth;
                image.ImageAngle += (float)Math.PI;
            }
            // scaleY < 0 only reverses the left edge's vertical direction, so only the height sign
            // flips. At angle 0, p4 moves to (h·tanα, -h), which height -h with italic π - α
            // reproduces.
            if (scaleY < 0)
                image.ImageHeight = -image.ImageHeight;
        }

        // Scales shape by a given scale factor relative to a given point  

        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            // Two-factor scaling about the caller's refPoint; apart from the fixed point it
            // follows the same path as the overload above.
            IxtadorImage image = (IxtadorImage)shape;
            IxtadorPoint referencePoint = image.Location.Clone();

            IxtadorPoint p2 = image.Location.Clone(); // LowerRightPoint  
            p2.Move(image.ImageWidth, 0);
            p2.Rotate(image.ImageAngle, referencePoint);
            IxtadorPoint p4 = image.Location.Clone(); // UpperLeftPoint  
            p4.Move((float)(image.ImageHeight * Math.Tan(image.ItalicAngle)), image.ImageHeight);
            p4.Rotate(image.ImageAngle, referencePoint);

            // refPoint is passed to all three calls so the corners scale about the same fixed
            // point as the location.
            referencePoint.Scale(scaleX, scaleY, refPoint);
            p2.Scale(scaleX, scaleY, refPoint);
            p4.Scale(scaleX, scaleY, refPoint);

            bool widthIsNeg = (image.ImageWidth < 0);
            bool heightIsNeg = (image.ImageHeight < 0);

            image.Location = referencePoint.Clone();
            if (image.ImageWidth < 0)
                image.ImageAngle = p2.DirectionAngleTo(referencePoint);
            else
                image.ImageAngle = referencePoint.DirectionAngleTo(p2);
            image.ItalicAngle = (float)(-(referencePoint.DirectionAngleTo(p4) - image.ImageAngle - (Math.PI /
                                                                                                    2)));
            // Sign restoration and the mirror fix-ups below depend only on the factor signs, not
            // on where refPoint lies.
            if (widthIsNeg)
                image.ImageWidth = -(referencePoint.DistanceTo(p2));
            else
                image.ImageWidth = referencePoint.DistanceTo(p2);
            if (heightIsNeg)
                image.ImageHeight = -PointUtil.DistanceToProjection(referencePoint, image.ImageAngle, p4);
            else
                image.ImageHeight = PointUtil.DistanceToProjection(referencePoint, image.ImageAngle, p4);
            if (scaleX < 0)
            {
                image.ImageWidth = -image.ImageWidth;
                image.ImageAngle += (float)Math.PI;
            }
            if (scaleY < 0)
                image.ImageHeight = -image.ImageHeight;
        }

        // Transforms this point in the A * B * C * D * X + Shift manner  

        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d,
                                                  float xShift, float yShift)
        {
            return null;
        }  

        #endregion  

        #region IsPointOnTheShape, WhereThePointIs, CrossesRectangle, InsideRectangle, CrossesOrInsideRectangle  

        // Determines whether the given point is on the shape

        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            return false;
        }

        // Determines whether the given point is inside the shape  

        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // The test is done in the image's own frame, where the image is the plain rectangle
            // x..x+width by y..y+height; ItalicAngle plays no part here.
            IxtadorImage img = (IxtadorImage)shape;
            IxtadorRectangle boundaryRect = new IxtadorRectangle(img.Location.X, img.Location.X + img.ImageWidth, img.Location.Y,
                                                         img.Location.Y + img.ImageHeight);
            // The query point is turned by -ImageAngle about the location into that frame. The
            // rotation is applied to the Clone2D result, not to point itself.
            IxtadorPoint p = point.Clone2D();
            p.Rotate(-img.ImageAngle, img.Location);
            // Only OnTheShape or Outside come back from here; whether edge points count as inside
            // is decided by IxtadorRectangle.PointIsInside.
            if (boundaryRect.PointIsInside(p))
                return PointLocation.OnTheShape;
            else
                return PointLocation.Outside;
        }

        // Returns true if this shape crosses the given rectangle (even at a single point)  

        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // Corner 0 is the location; corners 1 to 3 add width, width and height, and height, so
            // the array runs lower-left, lower-right, upper-right, upper-left.
            IxtadorImage img = (IxtadorImage)shape;
            IxtadorPoint[] imgCorners = new IxtadorPoint[4];
            imgCorners[0] = img.Location.Clone2D(); // LowerLeftPoint  
            imgCorners[1] = img.Location.Clone2D();
            imgCorners[2] = img.Location.Clone2D();
            imgCorners[3] = img.Location.Clone2D();
            imgCorners[1].Move(img.ImageWidth, 0);
            imgCorners[2].Move(img.ImageWidth, img.ImageHeight);
            imgCorners[3].Move(0, img.ImageHeight);

            // Turning about img.Location leaves corner 0 in place and swings the others by
            // ImageAngle.
            foreach (IxtadorPoint p in imgCorners)
                p.Rotate(img.ImageAngle, img.Location);

            // Consecutive corners form the edges, and (i + 1) % 4 closes the loop by pairing
            // corner 3 with corner 0. The loop returns on the first edge that CrossesLine reports.
            for (int i = 0; i < 4; i++)
                if (rect.CrossesLine(imgCorners[i], imgCorners[(i + 1) % 4]))
                    return true;
            return false;
        }

        // Returns true if this shape is completely inside the given rectangle  

        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // Builds the same four corners as CrossesRectangle, but rotates each one inside the
            // loop just before testing it.
            IxtadorImage img = (IxtadorImage)shape;
            IxtadorPoint[] imgCorners = new IxtadorPoint[4];
            imgCorners[0] = img.Location.Clone2D(); // LowerLeftPoint  
            imgCorners[1] = img.Location.Clone2D();
            imgCorners[2] = img.Location.Clone2D();
            imgCorners[3] = img.Location.Clone2D();
            imgCorners[1].Move(img.ImageWidth, 0);
            imgCorners[2].Move(img.ImageWidth, img.ImageHeight);
            imgCorners[3].Move(0, img.ImageHeight);

            // Starts true and stops at the first corner outside rect. Both the image and rect are
            // convex, so four corners inside put the whole image inside; corners after the break
            // are never rotated, which is harmless since they are local.
            bool result = true;
            foreach (IxtadorPoint p in imgCorners)
            {
                p.Rotate(img.ImageAngle, img.Location);
                if (!rect.PointIsInside(p))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        // Returns true if this shape crosses the given rectangle 

        // or this shape is completely inside the given rectangle  

        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // The crossing test runs first and short-circuits; the corner test only decides the
            // cases where no edge crosses.
            if (CrossesRectangle(shape, rect))
                return true;
            else
                return InsideRectangle(shape, rect);
        }

        #endregion  

        #region ShortestDistanceFromPoint, ClosestPointTo 

        // Returns the shortest distance between this object and the given point  

        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            // As in WhereThePointIs, the work is done in the image's own frame. Rotation keeps
            // distances, so distances measured there equal distances in world space.
            IxtadorImage img = (IxtadorImage)shape;
            IxtadorRectangle boundaryRect = new IxtadorRectangle(img.Location.X, img.Location.X + img.ImageWidth, img.Location.Y,
                                                         img.Location.Y + img.ImageHeight);
            IxtadorPoint p = point.Clone2D();
            p.Rotate(-img.ImageAngle, img.Location);
            // A point inside the image's rectangle counts as distance 0, so the result is the
            // distance to the filled image rather than to its outline.
            if (boundaryRect.PointIsInside(p))
                return 0;

            // The four frame-rectangle corners in order lower-left, lower-right, upper-right,
            // upper-left; each pair p1-p2, p2-p3, p3-p4 and p4-p1 is one edge.
            IxtadorPoint p1 = boundaryRect.LowerLeftPoint.Clone2D();
            IxtadorPoint p2 = new IxtadorPoint(boundaryRect.UpperRightPoint.X, boundaryRect.LowerLeftPoint.Y);
            IxtadorPoint p3 = boundaryRect.UpperRightPoint.Clone2D();
            IxtadorPoint p4 = new IxtadorPoint(boundaryRect.LowerLeftPoint.X, boundaryRect.UpperRightPoint.Y);
            // The result is the smallest of the four edge distances returned by
            // PointUtil.ShortestDistance, checked against the rotated query point p.
            float distance = PointUtil.ShortestDistance(p, p1, p2);
            distance = Math.Min(PointUtil.ShortestDistance(p, p2, p3), distance);
            distance = Math.Min(PointUtil.ShortestDistance(p, p3, p4), distance);
            distance = Math.Min(PointUtil.ShortestDistance(p, p4, p1), distance);
            return distance;
        }

        // Returns the point of this object closest to the given point  

        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            return null;
        }

        #endregion

        #region BoundaryMinimumX, BoundaryMinimumY  

        // Returns the minimum of the x coordinates of the boundary of the shape  

        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            // A null Location leaves minimumX unchanged and returns false, so callers must check
            // the result before reading the ref value.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                // p1 stays at the location and is the pivot for every corner rotation below.
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                // p3 is the corner opposite p1: the width step plus the shear offset and height,
                // then rotated, i.e. p2's offset added to p4's.
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                // The two moves add up to (width + height * tan(ItalicAngle), height) before the
                // rotation.
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                // Starting at +∞ lets the first real coordinate win, and the extremes of a
                // parallelogram always sit at its corners. E.g. at (2, 3) with width 10, height 5,
                // no shear or rotation, the x values are 2, 12, 12, 2, so the result is 2. A NaN
                // coordinate never passes the comparison.
                minimumX = float.PositiveInfinity;
                if (p1.X < minimumX)
                    minimumX = p1.X;
                if (p2.X < minimumX)
                    minimumX = p2.X;
                if (p3.X < minimumX)
                    minimumX = p3.X;
                if (p4.X < minimumX)
                    minimumX = p4.X;
                return true;
            }
            else
                return false;
        }

        // Returns the minimum of the y coordinates of the boundary of the shape  

        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            // Same corner construction as BoundaryMinimumX, reading Y instead of X; a null
            // Location returns false without touching minimumY.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                // Same example as BoundaryMinimumX: the y values are 3, 3, 8, 8, so minimumY is 3.
                minimumY = float.PositiveInfinity;
                if (p1.Y < minimumY)
                    minimumY = p1.Y;
                if (p2.Y < minimumY)
                    minimumY = p2.Y;
                if (p3.Y < minimumY)
                    minimumY = p3.Y;
                if (p4.Y < minimumY)
                    minimumY = p4.Y;
                return true;
            }
            else
                return false;
        }  

        #endregion

        #region BoundaryMaximumX, BoundaryMaximumY  

        // Returns the maximum of the x coordinates of the boundary of the shape  

        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            // Same four corners as the other boundary methods, reduced to their largest X.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                // Starts at -∞ so that any finite coordinate replaces it; in the 10 by 5 example
                // at (2, 3) the result is 12.
                maximumX = float.NegativeInfinity;
                if (p1.X > maximumX)
                    maximumX = p1.X;
                if (p2.X > maximumX)
                    maximumX = p2.X;
                if (p3.X > maximumX)
                    maximumX = p3.X;
                if (p4.X > maximumX)
                    maximumX = p4.X;
                return true;
            }
            else
                return false;
        }

        // Returns the maximum of the y coordinates of the boundary of the shape  

        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            // Same four corners, reduced to their largest Y; returns false and leaves maximumY
            // unchanged when Location is null.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                // In the 10 by 5 example at (2, 3) the y values are 3, 3, 8, 8, so maximumY is 8.
                maximumY = float.NegativeInfinity;
                if (p1.Y > maximumY)
                    maximumY = p1.Y;
                if (p2.Y > maximumY)
                    maximumY = p2.Y;
                if (p3.Y > maximumY)
                    maximumY = p3.Y;
                if (p4.Y > maximumY)
                    maximumY = p4.Y;
                return true;
            }
            else
                return false;
        }  

        #endregion

        #region BoundaryLowerLeftCorner, BoundaryUpperRightCorner  

        // Returns the lower left corner of the shape's boundaries  

        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            // Combines the minimum X and minimum Y scans into one corner of the axis-aligned box
            // around the four corners.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                float minimumX = float.PositiveInfinity;
                if (p1.X < minimumX)
                    minimumX = p1.X;
                if (p2.X < minimumX)
                    minimumX = p2.X;
                if (p3.X < minimumX)
                    minimumX = p3.X;
                if (p4.X < minimumX)
                    minimumX = p4.X;
                float minimumY = float.PositiveInfinity;
                if (p1.Y < minimumY)
                    minimumY = p1.Y;
                if (p2.Y < minimumY)
                    minimumY = p2.Y;
                if (p3.Y < minimumY)
                    minimumY = p3.Y;
                if (p4.Y < minimumY)
                    minimumY = p4.Y;

                // Writes into the caller's point instead of returning one, so lowerLeftCorner must
                // be non-null. The result is the box corner, which for a rotated or sheared image
                // is generally not a corner of the image.
                lowerLeftCorner.X = minimumX;
                lowerLeftCorner.Y = minimumY;
                return true;
            }
            else
                return false;
        }

        // Returns the upper right corner of the shape's boundaries  

        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            // Counterpart of BoundaryLowerLeftCorner using maximum scans; it fills the caller's
            // point the same way.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                float maximumX = float.NegativeInfinity;
                if (p1.X > maximumX)
                    maximumX = p1.X;
                if (p2.X > maximumX)
                    maximumX = p2.X;
                if (p3.X > maximumX)
                    maximumX = p3.X;
                if (p4.X > maximumX)
                    maximumX = p4.X;
                float maximumY = float.NegativeInfinity;
                if (p1.Y > maximumY)
                    maximumY = p1.Y;
                if (p2.Y > maximumY)
                    maximumY = p2.Y;
                if (p3.Y > maximumY)
                    maximumY = p3.Y;
                if (p4.Y > maximumY)
                    maximumY = p4.Y;

                // In the 10 by 5 example at (2, 3) this writes (12, 8); for a turned image it
                // usually lies outside the image.
                upperRightCorner.X = maximumX;
                upperRightCorner.Y = maximumY;
                return true;
            }
            else
                return false;
        }  

        #endregion

        #region Boundary, BoundaryWidth, BoundaryHeight  

        // Returns the shape's boundaries  

        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            // Computes the same four corners once and runs all four extreme scans, giving the full
            // axis-aligned box in one pass.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                float minimumX = float.PositiveInfinity;
                if (p1.X < minimumX)
                    minimumX = p1.X;
                if (p2.X < minimumX)
                    minimumX = p2.X;
                if (p3.X < minimumX)
                    minimumX = p3.X;
                if (p4.X < minimumX)
                    minimumX = p4.X;
                float minimumY = float.PositiveInfinity;
                if (p1.Y < minimumY)
                    minimumY = p1.Y;
                if (p2.Y < minimumY)
                    minimumY = p2.Y;
                if (p3.Y < minimumY)
                    minimumY = p3.Y;
                if (p4.Y < minimumY)
                    minimumY = p4.Y;
                float maximumX = float.NegativeInfinity;
                if (p1.X > maximumX)
                    maximumX = p1.X;
                if (p2.X > maximumX)
                    maximumX = p2.X;
                if (p3.X > maximumX)
                    maximumX = p3.X;
                if (p4.X > maximumX)
                    maximumX = p4.X;
                float maximumY = float.NegativeInfinity;
                if (p1.Y > maximumY)
                    maximumY = p1.Y;
                if (p2.Y > maximumY)
                    maximumY = p2.Y;
                if (p3.Y > maximumY)
                    maximumY = p3.Y;
                if (p4.Y > maximumY)
                    maximumY = p4.Y;

                // Writes through the rectangle's existing corner points rather than replacing
                // them, so shapeBoundary, LowerLeftPoint and UpperRightPoint must already exist.
                // In the 10 by 5 example at (2, 3) the box is (2, 3) to (12, 8).
                shapeBoundary.LowerLeftPoint.X = minimumX;
                shapeBoundary.LowerLeftPoint.Y = minimumY;
                shapeBoundary.UpperRightPoint.X = maximumX;
                shapeBoundary.UpperRightPoint.Y = maximumY;
                return true;
            }
            else
                return false;
        }

        // Returns the width of the shape's boundaries  

        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            // Extent of the axis-aligned box in x, built from the same four corners as Boundary.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                float minimumX = float.PositiveInfinity;
                if (p1.X < minimumX)
                    minimumX = p1.X;
                if (p2.X < minimumX)
                    minimumX = p2.X;
                if (p3.X < minimumX)
                    minimumX = p3.X;
                if (p4.X < minimumX)
                    minimumX = p4.X;
                float maximumX = float.NegativeInfinity;
                if (p1.X > maximumX)
                    maximumX = p1.X;
                if (p2.X > maximumX)
                    maximumX = p2.X;
                if (p3.X > maximumX)
                    maximumX = p3.X;
                if (p4.X > maximumX)
                    maximumX = p4.X;
                // The width is never negative, even when ImageWidth is, because it is a max minus
                // a min. A 10 by 5 unsheared image turned by a quarter turn gives width 5.
                width = maximumX - minimumX;
                return true;
            }
            else
                return false;
        }

        // Returns the height of the shape's boundaries  

        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            // Extent of the axis-aligned box in y, computed the same way as BoundaryWidth from the
            // Y coordinates.
            IxtadorImage img = (IxtadorImage)shape;
            if (img.Location != null)
            {
                IxtadorPoint p1 = img.Location.Clone(); // LowerLeftPoint  
                IxtadorPoint p2 = img.Location.Clone(); // LowerRightPoint  
                IxtadorPoint p3 = img.Location.Clone(); // UpperRightPoint 
                p2.Move(img.ImageWidth, 0);
                p2.Rotate(img.ImageAngle, p1);
                IxtadorPoint p4 = img.Location.Clone(); // UpperLeftPoint  
                p4.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p4.Rotate(img.ImageAngle, p1);
                p3.Move(img.ImageWidth, 0);
                p3.Move((float)(img.ImageHeight * Math.Tan(img.ItalicAngle)), img.ImageHeight);
                p3.Rotate(img.ImageAngle, p1);

                float minimumY = float.PositiveInfinity;
                if (p1.Y < minimumY)
                    minimumY = p1.Y;
                if (p2.Y < minimumY)
                    minimumY = p2.Y;
                if (p3.Y < minimumY)
                    minimumY = p3.Y;
                if (p4.Y < minimumY)
                    minimumY = p4.Y;
                float maximumY = float.NegativeInfinity;
                if (p1.Y > maximumY)
                    maximumY = p1.Y;
                if (p2.Y > maximumY)
                    maximumY = p2.Y;
                if (p3.Y > maximumY)
                    maximumY = p3.Y;
                if (p4.Y > maximumY)
                    maximumY = p4.Y;
                // The quarter-turned 10 by 5 image from the width example gives height 10; with no
                // rotation it gives 5.
                height = maximumY - minimumY;
                return true;
            }
            else
                return false;
        }

        #endregion
        #endregion
    }
}
