using System;
using Lorderia.Framework.Barcode;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Shapes.Manipulator;
using Lorderia.Framework.Util;

using Lorderia.Framework.Factory;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Barcode geometry is held as a location, an angle and the width and height in the
    /// type-specific settings, so every operation here works on those values rather than on
    /// vertices.
    /// </summary>
    public class BarcodeManipulator : IShapeManipulator 
    {
        /// <summary>
        /// Gets the manipulator type.
        /// </summary>
        public LorderiaManipulatorType ManipulatorType
        {
            get{
                return LorderiaManipulatorType.Barcode;
            }
        }

        /// <summary>
        /// Builds a closed four-vertex outline from the settings size, rotated by the barcode angle
        /// around its own corner and then moved to the location; the hit tests and bounds all use
        /// it.
        /// </summary>
        private static LorderiaPolyline GetBarcodeOutlineHexagon(LorderiaBarcode t_LorderiaBarcode)
        {
            LorderiaPolyline t_LorderiaPolyline = ShapeFactory.CreateShape(LorderiaShapeType.Polyline) as LorderiaPolyline;

            float fHeight;
            float fWidth;

            // Any type other than Data Matrix or QR is cast to LinearBarcodeSettings; a settings
            // class of another type would give null here and throw on the property access.
            if (t_LorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).Width;
            }
            else if (t_LorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).Width;
            }
            else
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Width;
            }

            t_LorderiaPolyline.Vertices.Add(new LorderiaPoint());
            t_LorderiaPolyline.Vertices.Add(new LorderiaPoint());
            t_LorderiaPolyline.Vertices.Add(new LorderiaPoint());
            t_LorderiaPolyline.Vertices.Add(new LorderiaPoint());

            // The vertices start at the origin so the rectangle is laid out in local coordinates;
            // with width 10 and height 5 the corners are (0,0), (10,0), (10,5), (0,5).
            t_LorderiaPolyline.Vertices[1].Move(fWidth, 0);
            t_LorderiaPolyline.Vertices[2].Move(fWidth, fHeight);
            t_LorderiaPolyline.Vertices[3].Move(0, fHeight);

            t_LorderiaPolyline.Closed = true;

            // Rotate.
            if (t_LorderiaBarcode.Angle != 0)
                t_LorderiaPolyline.Rotate(t_LorderiaBarcode.Angle);

            // Rotation must come before the move so the outline turns about the barcode corner and
            // not about the world origin.
            t_LorderiaPolyline.Move(t_LorderiaBarcode.Location.X, t_LorderiaBarcode.Location.Y);

            return t_LorderiaPolyline;
        }

        /// <summary>
        /// Returns a copy of the shape.
        /// </summary>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            // The copy is made through the factory so a swapped factory can supply its own barcode
            // subtype.
            LorderiaBarcode t_LorderiaBarcode = (LorderiaBarcode)ShapeFactory.CreateShape(LorderiaShapeType.Barcode);
            t_LorderiaBarcode.Copy(shape);
            return t_LorderiaBarcode;
        }

        /// <summary>
        /// Shifts the shape from the current location by [dX, dY].
        /// </summary>
        /// <param name="dX">A length by which the shift along the X axis has to be
        /// performed.</param>
        /// <param name="dY">A length by which the shift along the Y axis has to be
        /// performed.</param>
        public void Move(LorderiaShape shape, float dX, float dY) 
        {
            LorderiaBarcode t_LorderiaBarcode = (LorderiaBarcode)shape;
            t_LorderiaBarcode.Location.Move(dX, dY);
        }

        /// <summary>
        /// Rotates the shape around the origin by the specified angle.
        /// </summary>
        /// <param name="angle">An angle by which the shape has to be rotated 
        /// (in radians).</param>
        public void Rotate(LorderiaShape shape, float angle)
        {
            Rotate(shape, angle, new LorderiaPoint(0.0f, 0.0f, 0.0f));
        }

        /// <summary>
        /// Rotates the shape around a reference point by the specified angle.
        /// </summary>
        /// <param name="angle">An angle by which the shape has to be rotated
        /// (in radians).</param>
        /// <param name="refPoint">A reference point around which the shape
        /// has to be rotated.</param>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaBarcode t_LorderiaBarcode = (LorderiaBarcode)shape;
            // The remainder keeps the angle inside (-2π, 2π) with the sign of the sum; it does not
            // fold negative angles into the positive range.
            t_LorderiaBarcode.Angle += angle;
            t_LorderiaBarcode.Angle %= (2.0f * (float)Math.PI);
            // Only the location point is rotated; the size is untouched because the angle carries
            // the orientation.
            t_LorderiaBarcode.Location.Rotate(angle, refPoint);
        }

        /// <summary>
        /// Scales the shape from a reference point by the specified
        /// scale factor.
        /// </summary>
        /// <param name="scaleFactor">A factor by which the shape has to be 
        /// scaled, i.e. zoomed in or zoomed out.</param>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            Scale(shape, scaleFactor, scaleFactor, new LorderiaPoint(0.0f, 0.0f, 0.0f));
        }

        /// <summary>
        /// Scales the shape from the reference point by the specified X and Y factor.
        /// </summary>
        /// <param name="scaleX">A factor by which the shape has to be scaled
        /// along the X axis, i.e. zoomed in or zoomed out.</param>
        /// <param name="scaleY">A factor by which the shape has to be scaled
        /// along the Y axis, i.e. zoomed in or zoomed out.</param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            Scale(shape, scaleX, scaleY, new LorderiaPoint(0.0f, 0.0f, 0.0f));
        }

        /// <summary>
        /// Scales the shape from the reference point by the specified X and Y factor.
        /// </summary>
        /// <param name="scaleX">A factor by which the shape has to be scaled
        /// along the X axis, i.e. zoomed in or zoomed out.</param>
        /// <param name="scaleY">A factor by which the shape has to be scaled
        /// along the Y axis, i.e. zoomed in or zoomed out.</param>
        /// <param name="refPoint">A reference point from which the shape has 
        /// to be scaled.</param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaBarcode t_LorderiaBarcode = (LorderiaBarcode)shape;
            
            float fHeight;
            float fWidth;
            
            if (t_LorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).Width;
            }
            else if (t_LorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).Width;
            }
            else
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Width;
            }
            
            // Three corners of the rotated rectangle (origin, end of the width edge, far corner)
            // are scaled so that a non-uniform scale can be turned back into a new angle, width
            // and height.
            LorderiaPoint t_pointOrigin = t_LorderiaBarcode.Location.Clone();
            LorderiaPoint t_pointWidthEnd = t_LorderiaBarcode.Location.Clone();
            t_pointWidthEnd.Move(fWidth, 0);
            t_pointWidthEnd.Rotate(t_LorderiaBarcode.Angle, t_pointOrigin);

            LorderiaPoint t_pointCorner = t_LorderiaBarcode.Location.Clone();
            t_pointCorner.Move(fWidth, fHeight);
            t_pointCorner.Rotate(t_LorderiaBarcode.Angle, t_pointOrigin);

            t_pointOrigin.Scale(scaleX, scaleY, refPoint);
            t_pointWidthEnd.Scale(scaleX, scaleY, refPoint);
            t_pointCorner.Scale(scaleX, scaleY, refPoint);

            // The sign of the original size is remembered because the distances measured after
            // scaling are never negative.
            bool fWidthSign = fWidth < 0.0f;
            bool fHeitghtSign = fHeight < 0.0f;

            // The location is replaced by a clone, so callers holding the old Location object no
            // longer see later changes.
            t_LorderiaBarcode.Location = t_pointOrigin.Clone();
            // Scale return always the width and Height of a shape in positive number.
            if (fWidth < 0.0f)
                t_LorderiaBarcode.Angle = t_pointWidthEnd.DirectionAngleTo(t_pointOrigin);
            else
                t_LorderiaBarcode.Angle = t_pointOrigin.DirectionAngleTo(t_pointWidthEnd);

            // So assign the real width found above to the barcode's dimension
            if (fWidthSign)
                fWidth = -(t_pointOrigin.DistanceTo(t_pointWidthEnd));
            else
                fWidth = t_pointOrigin.DistanceTo(t_pointWidthEnd);

            // Height is the distance of the scaled far corner from the new width line, so a shear
            // from a non-uniform scale on a rotated barcode is dropped.
            if (fHeitghtSign)
                fHeight = -(PointUtil.DistanceToProjection(t_pointOrigin, t_LorderiaBarcode.Angle, t_pointCorner));
            else
                fHeight = PointUtil.DistanceToProjection(t_pointOrigin, t_LorderiaBarcode.Angle, t_pointCorner);

            // The hatch pattern is scaled by the ratio of new to old height before the height is
            // stored; a stored height of zero gives a division by zero here. Only linear barcodes
            // get a new width, since the two-dimensional widths are derived from the generated
            // data.
            if (t_LorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).HatchPattern.Scale(
                    fHeight / (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).Height);
                (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).Height = fHeight;
            }
            else if (t_LorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).HatchPattern.Scale(
                    fHeight / (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).Height);
                (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).Height = fHeight;
            }
            else
            {
                (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).HatchPattern.Scale(
                    fHeight / (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Height);
                (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Height = fHeight;
                (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Width = fWidth;
            }

            // Both factors negative is a point mirror, so both flips toggle and the location is
            // not corrected.
            if (scaleX < 0.0f && scaleY < 0.0f)
            {
                // Scale Line From Mirroring Point.
                t_LorderiaBarcode.FlipHorizontally = !t_LorderiaBarcode.FlipHorizontally;
                t_LorderiaBarcode.FlipVertically = !t_LorderiaBarcode.FlipVertically;
            }
            else if (scaleX < 0.0f)
            {
                // Mirroring With X Axis 
                float fAngle = t_LorderiaBarcode.Angle;
                // A single mirror leaves the location on the other side of the width edge; moving
                // it by the height along the rotated Y direction puts it back at the shape corner.
                // For angle 0 and height 5 the Y drops by 5 and X is unchanged.
                t_LorderiaBarcode.Location.Y -= fHeight * (float)Math.Cos(fAngle);
                t_LorderiaBarcode.Location.X += fHeight * (float)Math.Sin(fAngle);
                t_LorderiaBarcode.FlipHorizontally = !t_LorderiaBarcode.FlipHorizontally;
            }
            else if (scaleY < 0.0f)
            {
                // Mirroring With X Axis For A Reference Point
                float fAngle = t_LorderiaBarcode.Angle;
                t_LorderiaBarcode.Location.Y -= fHeight * (float)Math.Cos(fAngle);
                t_LorderiaBarcode.Location.X += fHeight * (float)Math.Sin(fAngle);
                t_LorderiaBarcode.FlipVertically = !t_LorderiaBarcode.FlipVertically;
            }
        }

        /// <summary>
        /// Transforms the shape using the specified transformation parameters.
        /// Not supported for barcodes; always returns null.
        /// </summary>
        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // Callers must expect null from this manipulator.
            return null;
        }

        /// <summary>
        /// Determines a inclusion of a point into the shape.
        /// </summary>
        /// <param name="point">A point that has to be examined.</param>
        /// <returns>Always false for barcodes.</returns>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            // Barcodes are never picked by point; the outline is used by WhereThePointIs instead.
            return false;
        }

        /// <summary>
        /// Determines a position of the given point comparing with the shape.
        /// </summary>
        /// <param name="point">A point to be examined.</param>
        /// <returns>PointLocation.Inside if the point is inside the shape;
        /// PointLocation.Outside if the point is away from the shape; and
        /// PointLocation.BoundaryLine if the point is on the boundary line of
        /// the shape.</returns>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            return GetBarcodeOutlineHexagon(t_LorderiaBarcode).WhereThePointIs(point);
        }

        /// <summary>
        /// Determines a relationship of the shape with the specified rectangle.
        /// </summary>
        /// <param name="rect">A rectangle whose intersection with the shape has
        /// to be examined.</param>
        /// <returns>True if the rectangle crosses the shape; otherwise, false.</returns>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            return GetBarcodeOutlineHexagon(t_LorderiaBarcode).CrossesRectangle(rect);
        }

        /// <summary>
        /// Determines whether the shape lies inside of the rectangle.
        /// </summary>
        /// <param name="rect">A rectangle whose condition has to be examined.</param>
        /// <returns>True if the shape is inside the rectangle; otherwise, false.</returns>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            return GetBarcodeOutlineHexagon(t_LorderiaBarcode).InsideRectangle(rect);
        }

        /// <summary>
        /// Determines whether the shape lies inside of the rectangle OR crosses
        /// the rectangle.
        /// </summary>
        /// <param name="rect">A rectangle whose condition has to be examined.</param>
        /// <returns>True if the rectangle is inside the rectangle or crosses
        /// the rectangle; otherwise, false.</returns>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            return GetBarcodeOutlineHexagon(t_LorderiaBarcode).CrossesOrInsideRectangle(rect);
        }

        /// <summary>
        /// Calculates the shortest unsigned distance from a given point to the shape. 
        /// </summary>
        /// <param name="point">A point taken as coordinates origin.</param>
        /// <returns>The shortest unsigned distance from a point to the shape.</returns>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;

            float fMinimumDistance = float.PositiveInfinity;
            
            float fHeight;
            float fWidth;
            if (t_LorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as DataMatrixSettings).Width;
            }
            else if (t_LorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as QRCodeSettings).Width;
            }
            else
            {
                fHeight = (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Height;
                fWidth = (t_LorderiaBarcode.BarcodeSettings as LinearBarcodeSettings).Width;
            }
            
            // A zero or negative size skips all data, and the method then returns positive
            // infinity as the distance.
            if (fWidth > 0.0f && fHeight > 0.0f)
            {
                // System.Drawing -> X Point and Y Point
                BarcodeData t_BarcodeData = t_LorderiaBarcode.GetBarcodeData();
                // FilledData is a flat list of X,Y pairs; an odd length would overrun the read at
                // i + 1.
                float[] t_dataPoints = t_BarcodeData.FilledData;
                System.Drawing.PointF[] asPointTransformationTarget = TransformDataPoints(t_LorderiaBarcode, t_dataPoints, fWidth, fHeight);
                // System.Drawing -> X Point and Y Point

                if (t_BarcodeData.FilledDataType == BarcodeFilledDataType.CellAsDot)
                {
                    // Squared distances are compared throughout; the square root is taken once at
                    // the end.
                    for (int i = 0; i < asPointTransformationTarget.Length; i++)
                    {
                        float fDistance = (
                                        (point.X - asPointTransformationTarget[i].X) * (point.X - asPointTransformationTarget[i].X) +
                                        (point.Y - asPointTransformationTarget[i].Y) * (point.Y - asPointTransformationTarget[i].Y)
                                        );

                        if (fMinimumDistance > fDistance)
                        {
                            fMinimumDistance = fDistance;
                        }
                    }
                }
                else
                {
                    // In the other data type, consecutive point pairs form segments, so the point
                    // count must be even.
                    for (int i = 0; i < asPointTransformationTarget.Length; i += 2)
                    {
                        float fX0 = asPointTransformationTarget[i].X;
                        float fY0 = asPointTransformationTarget[i].Y;
                        float fX1 = asPointTransformationTarget[i + 1].X;
                        float fY1 = asPointTransformationTarget[i + 1].Y;

                        float fVectorX = fX1 - fX0;
                        float fVectorY = fY1 - fY0;
                        float fPointOriginX = point.X - fX0;
                        float fPointOriginY = point.Y - fY0;

                        // Counts a scalar product.
                        float fScalarProduct = fVectorX * fPointOriginX + fVectorY * fPointOriginY;
                        // Only points whose projection falls strictly inside a segment count;
                        // points beyond either end are skipped, so a point nearest an end point is
                        // not measured at all.
                        if (fScalarProduct > 0.0f)
                        {
                            // Checks whether the scalar product greater that the length of the vector.
                            float fSquaredNorm = fVectorX * fVectorX + fVectorY * fVectorY;
                            if (fSquaredNorm > fScalarProduct)
                            {
                                float fT = fScalarProduct / fSquaredNorm;
                                float fDistance =
                                    (fT * fVectorX + fX0 - point.X) * (fT * fVectorX + fX0 - point.X) +
                                    (fT * fVectorY + fY0 - point.Y) * (fT * fVectorY + fY0 - point.Y);

                                if (fMinimumDistance > fDistance)
                                {
                                    fMinimumDistance = fDistance;
                                }
                            }
                        }
                    }
                }
            }
            return (float)Math.Sqrt(fMinimumDistance);
        }

        /// <summary>
        /// The barcode's data points (flat X,Y pairs) mapped to the drawing: flipped within a box of
        /// the given width and height, turned by the angle and moved to Location.
        /// </summary>
        private static System.Drawing.PointF[] TransformDataPoints(LorderiaBarcode t_LorderiaBarcode, float[] t_dataPoints, float fWidth, float fHeight)
        {
            // Calculate the outline matrix.
            System.Drawing.Drawing2D.Matrix t_matrixOutline = new System.Drawing.Drawing2D.Matrix();
                            
            // Flips are applied in local coordinates first, then rotation in degrees, then
            // translation; Append makes each step follow the previous one, so this order must
            // stay.
            if (t_LorderiaBarcode.FlipHorizontally)
        	{
                t_matrixOutline.Scale(-1, 1, System.Drawing.Drawing2D.MatrixOrder.Append);
                t_matrixOutline.Translate(fWidth, 0, System.Drawing.Drawing2D.MatrixOrder.Append);
        	}

            if (t_LorderiaBarcode.FlipVertically) 
            {
                t_matrixOutline.Scale(1, -1, System.Drawing.Drawing2D.MatrixOrder.Append);
                t_matrixOutline.Translate(0, fHeight, System.Drawing.Drawing2D.MatrixOrder.Append);
            }

            t_matrixOutline.Rotate(t_LorderiaBarcode.Angle * 180.0f / Convert.ToSingle(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            t_matrixOutline.Translate(t_LorderiaBarcode.Location.X, t_LorderiaBarcode.Location.Y, System.Drawing.Drawing2D.MatrixOrder.Append);

            System.Collections.Generic.List<System.Drawing.PointF > t_ListPoint = 
                new System.Collections.Generic.List<System.Drawing.PointF >();

            for (int i = 0; i < t_dataPoints.Length; i += 2)
            {
                t_ListPoint.Add(new System.Drawing.PointF(t_dataPoints[i], t_dataPoints[i + 1]));
            }

            System.Drawing.PointF[] asPointTransformationTarget = t_ListPoint.ToArray();
            // The matrix is disposed here because it wraps a GDI+ object.
            if (t_ListPoint.Count > 0)
            {
                t_matrixOutline.TransformPoints(asPointTransformationTarget);
            }
            t_matrixOutline.Dispose();
            return asPointTransformationTarget;
        }

        /// <summary>
        /// Calculates the closest point on the shape's boundary.
        /// </summary>
        /// <param name="point">A point taken as coordinates origin.</param>
        /// <returns>The closest point on the shape's boundary found.</returns>
        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            // Create line dummy to calculate closest point.
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            // One line object is reused for every segment to avoid creating a shape per segment.
            LorderiaLine t_LorderiaLine1 = ShapeFactory.CreateShape(LorderiaShapeType.Line) as LorderiaLine;
            LorderiaPoint t_minDistancePoint = new LorderiaPoint();
            LorderiaPoint t_ClosestPoint = new LorderiaPoint();
            float t_minDistance = 0.0f;

            BarcodeData t_BarcodeData = t_LorderiaBarcode.GetBarcodeData();
            // The raw data, read four floats per segment, is mapped with the same flip, rotation
            // and location matrix as the distance above; the outline's far corner, turned back by
            // the angle, gives the width and height for the flips. Empty data returns the origin.
            float[] t_dataPoints = t_BarcodeData.FilledData;
            LorderiaPolyline t_Outline = GetBarcodeOutlineHexagon(t_LorderiaBarcode);
            LorderiaPoint t_Corner = t_Outline.Vertices[2].Clone();
            t_Corner.Rotate(-t_LorderiaBarcode.Angle, t_Outline.Vertices[0]);
            System.Drawing.PointF[] t_Points = TransformDataPoints(t_LorderiaBarcode, t_dataPoints, t_Corner.X - t_Outline.Vertices[0].X, t_Corner.Y - t_Outline.Vertices[0].Y);
                            
            for (int i = 0; i < t_dataPoints.Length; i += 4 )
            {
                t_LorderiaLine1.StartPoint.X = t_Points[i / 2].X;
                t_LorderiaLine1.StartPoint.Y = t_Points[i / 2].Y;
                t_LorderiaLine1.EndPoint.X = t_Points[i / 2 + 1].X;
                t_LorderiaLine1.EndPoint.Y = t_Points[i / 2 + 1].Y;

                t_ClosestPoint = t_LorderiaLine1.ClosestPointTo(point);
                if (i == 0)
                {
                    t_minDistance = t_ClosestPoint.DistanceTo(point);
                    t_minDistancePoint.Copy(t_ClosestPoint);
                }
                else
                {
                    if (t_minDistance > t_ClosestPoint.DistanceTo(point))
                    {
                        t_minDistance = t_ClosestPoint.DistanceTo(point);
                        t_minDistancePoint.Copy(t_ClosestPoint);
                    }
                }
            }
            return t_minDistancePoint;
        }

        /// <summary>
        /// Sets the values to the given lowest value on the X axis among possible
        /// values of the shape.
        /// </summary>
        /// <param name="minimumX">A reference to the variable that will be set to
        /// the minimum X value of the shape.</param>
        /// <returns>True if the shape has defined boundaries and the given value was
        /// actually changed.</returns>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            // The outline always has four vertices, so the first vertex seeds the value and the
            // method always reports true.
            float fMinimumX = float.PositiveInfinity;    

            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for( int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++ )
            {
                if (i == 0)
                {
                    fMinimumX = t_LorderiaPoly1.Vertices[i].X;
                }
                else
                {
                    if (fMinimumX > t_LorderiaPoly1.Vertices[i].X)
                        fMinimumX = t_LorderiaPoly1.Vertices[i].X;
                }
            }

            minimumX = fMinimumX;
            return true;
        }
        
        /// <summary>
        /// Sets the values to the given lowest value on the Y axis among possible
        /// values of the shape.
        /// </summary>
        /// <param name="minimumY">A reference to the variable that will be set to
        /// the minimum Y value of the shape.</param>
        /// <returns>True if the shape has defined boundaries and the given value was
        /// actually changed.</returns>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            float fMinimumY = float.PositiveInfinity;

            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for (int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    fMinimumY = t_LorderiaPoly1.Vertices[i].Y;
                }
                else
                {
                    if (fMinimumY > t_LorderiaPoly1.Vertices[i].Y)
                        fMinimumY = t_LorderiaPoly1.Vertices[i].Y;
                }
            }

            minimumY = fMinimumY;
            return true;
        }
        
        /// <summary>
        /// Sets the values to the given highest value on the X axis among possible
        /// values of the shape.
        /// </summary>
        /// <param name="maximumX">A reference to the variable that will be set to
        /// the maximum X value of the shape.</param>
        /// <returns>True if the shape has defined boundaries and the given value was
        /// actually changed.</returns>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            float fMaximumX = float.NegativeInfinity;

            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for (int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    fMaximumX = t_LorderiaPoly1.Vertices[i].X;
                }
                else
                {
                    if (fMaximumX < t_LorderiaPoly1.Vertices[i].X)
                        fMaximumX = t_LorderiaPoly1.Vertices[i].X;
                }
            }

            maximumX = fMaximumX;
            return true;
        }
        
        /// <summary>
        /// Sets the values to the given highest value on the Y axis among possible
        /// values of the shape.
        /// </summary>
        /// <param name="maximumY">A reference to the variable that will be set to
        /// the maximum Y value of the shape.</param>
        /// <returns>True if the shape has defined boundaries and the given value was
        /// actually changed.</returns>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            float fMaximumY = float.NegativeInfinity;

            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;
            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for (int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    fMaximumY = t_LorderiaPoly1.Vertices[i].Y;
                }
                else
                {
                    if (fMaximumY < t_LorderiaPoly1.Vertices[i].Y)
                        fMaximumY = t_LorderiaPoly1.Vertices[i].Y;
                }
            }

            maximumY = fMaximumY;
            return true;
        }

        /// <summary>
        /// Sets the values to the given point among vertex points of the shape.
        /// </summary>
        /// <param name="lowerLeftCorner">A reference to the variable that will be
        /// set to the lower left corner of the shape.</param>
        /// <returns>True if the shape has defined boundaries and the given value was
        /// actually changed.</returns>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;

            // The minima are taken separately, so the result is the bounding box corner and need
            // not be an outline vertex when the barcode is rotated.
            float fMinimumX = float.PositiveInfinity;
            float fMinimumY = float.PositiveInfinity;

            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for (int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    fMinimumX = t_LorderiaPoly1.Vertices[i].X;
                    fMinimumY = t_LorderiaPoly1.Vertices[i].Y;
                }

                if (fMinimumY > t_LorderiaPoly1.Vertices[i].Y)
                    fMinimumY = t_LorderiaPoly1.Vertices[i].Y;

                if (fMinimumX > t_LorderiaPoly1.Vertices[i].X)
                    fMinimumX = t_LorderiaPoly1.Vertices[i].X;
            }

            lowerLeftCorner.X = fMinimumX;
            lowerLeftCorner.Y = fMinimumY;

            return true;
        }
    
        /// <summary>
        /// Sets the values to the given point among vertex points of the shape.
        /// </summary>
        /// <param name="upperRightCorner">A reference to the variable that will be
        /// set to the upper right corner of the shape.</param>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;

            float fMaxX = float.NegativeInfinity;
            float fMaxY = float.NegativeInfinity;

            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for (int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    fMaxY = t_LorderiaPoly1.Vertices[i].Y;
                    fMaxX = t_LorderiaPoly1.Vertices[i].X;
                }

                if (fMaxY < t_LorderiaPoly1.Vertices[i].Y)
                    fMaxY = t_LorderiaPoly1.Vertices[i].Y;

                if (fMaxX < t_LorderiaPoly1.Vertices[i].X)
                    fMaxX = t_LorderiaPoly1.Vertices[i].X;
            }

            upperRightCorner.X = fMaxX;
            upperRightCorner.Y = fMaxY;

            return true;
        }

        /// <summary>
        /// Sets the given rectangle to the bounding box of the shape.
        /// </summary>
        /// <param name="shapeBoundary">A reference to the rectangle that will be
        /// set to the boundary of the shape.</param>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;

            float fMinimumX = float.PositiveInfinity;
            float fMinimumY = float.PositiveInfinity;
            float fMaximumX = float.NegativeInfinity;
            float fMaximumY = float.NegativeInfinity;

            // The box is axis aligned around the rotated outline, so it grows as the barcode turns
            // away from 0 radians.
            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for (int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    fMaximumY = t_LorderiaPoly1.Vertices[i].Y;
                    fMaximumX = t_LorderiaPoly1.Vertices[i].X;
                    fMinimumX = t_LorderiaPoly1.Vertices[i].X;
                    fMinimumY = t_LorderiaPoly1.Vertices[i].Y;
                }

                if (fMaximumY < t_LorderiaPoly1.Vertices[i].Y)
                    fMaximumY = t_LorderiaPoly1.Vertices[i].Y;

                if (fMinimumY > t_LorderiaPoly1.Vertices[i].Y)
                    fMinimumY = t_LorderiaPoly1.Vertices[i].Y;

                if (fMaximumX < t_LorderiaPoly1.Vertices[i].X)
                    fMaximumX = t_LorderiaPoly1.Vertices[i].X;

                if (fMinimumX > t_LorderiaPoly1.Vertices[i].X)
                    fMinimumX = t_LorderiaPoly1.Vertices[i].X;
            }

            shapeBoundary.LowerLeftPoint.X = fMinimumX;
            shapeBoundary.LowerLeftPoint.Y = fMinimumY;
            shapeBoundary.UpperRightPoint.X = fMaximumX;
            shapeBoundary.UpperRightPoint.Y = fMaximumY;

            return true;

        }

        /// <summary>
        /// Calculates the width of the shape.
        /// </summary>
        /// <param name="width">A reference to the variable that will be set to
        /// the width of the shape.</param>
        /// <returns>True if the shape has defined boundaries and the width value
        /// is actually defined; otherwise, returns false.</returns>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;

            float fMinimumX = float.PositiveInfinity;
            float fMaximumX = float.NegativeInfinity;

            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for (int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    fMaximumX = t_LorderiaPoly1.Vertices[i].X;
                    fMinimumX = t_LorderiaPoly1.Vertices[i].X;
                }
                if (fMaximumX < t_LorderiaPoly1.Vertices[i].X)
                    fMaximumX = t_LorderiaPoly1.Vertices[i].X;
                if (fMinimumX > t_LorderiaPoly1.Vertices[i].X)
                    fMinimumX = t_LorderiaPoly1.Vertices[i].X;
            }

            // Width of the axis aligned box, not the barcode's own width; at 90 degrees this
            // equals the barcode height.
            width = fMaximumX - fMinimumX;

            return true;
        }

        /// <summary>
        /// Calculates the height of the shape.
        /// </summary>
        /// <param name="height">A reference to the variable that will be set to
        /// the height of the shape.</param>
        /// <returns>True if the shape has defined boundaries and the height value
        /// is actually defined; otherwise, returns false.</returns>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaBarcode t_LorderiaBarcode = shape as LorderiaBarcode;

            float fMinimumY = Single.PositiveInfinity;
            float fMaximumY = Single.NegativeInfinity;

            LorderiaPolyline t_LorderiaPoly1 = GetBarcodeOutlineHexagon(t_LorderiaBarcode);

            for (int i = 0; i < t_LorderiaPoly1.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    fMaximumY = t_LorderiaPoly1.Vertices[i].Y;
                    fMinimumY = t_LorderiaPoly1.Vertices[i].Y;
                }
                if (fMaximumY < t_LorderiaPoly1.Vertices[i].Y)
                    fMaximumY = t_LorderiaPoly1.Vertices[i].Y;
                if (fMinimumY > t_LorderiaPoly1.Vertices[i].Y)
                    fMinimumY = t_LorderiaPoly1.Vertices[i].Y;
            }

            height = fMaximumY - fMinimumY;
            return true;
        }
    }
}
