using System;
using System.Drawing.Drawing2D;
using Ixtador.Framework.Barcode;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Interface;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Manipulator for Barcode shapes.
    /// </summary>
    public class BarcodeManipulator : IShapeManipulator
    {
        #region #Functions

        /// <summary>
        /// Return the polyline representing the area of the barcode.
        /// </summary>
        /// <param name="barcode">The barcode.</param>
        /// <returns>The polyline.</returns>
        private static IxtadorPolyline GetAreaPolyline(IxtadorBarcode barcode)
        {
            // Builds the barcode's outline as a closed rectangle in drawing coordinates. This is
            // the single source for hit tests and bounds.
            IxtadorPolyline poly = null;

            poly = ShapeFactory.CreateShape(IxtadorShapeType.Polyline) as IxtadorPolyline;

            float height;
            float width;
            
            // Each symbology keeps its size on its own settings type. A type that is not one of
            // the listed ones is read as linear settings.
            if (barcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                height = (barcode.BarcodeSettings as DataMatrixSettings).Height;
                width = (barcode.BarcodeSettings as DataMatrixSettings).Width;
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                height = (barcode.BarcodeSettings as QRCodeSettings).Height;
                width = (barcode.BarcodeSettings as QRCodeSettings).Width;
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.MicroQRCode)
            {
                height = (barcode.BarcodeSettings as MicroQRCodeSettings).Height;
                width = (barcode.BarcodeSettings as MicroQRCodeSettings).Width;
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.PDF417)
            {
                height = (barcode.BarcodeSettings as PDF417BarcodeSetting).Height;
                width = (barcode.BarcodeSettings as PDF417BarcodeSetting).Width;
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.MacroPDF417)
            {
                height = (barcode.BarcodeSettings as MacroPDF417BarcodeSetting).Height;
                width = (barcode.BarcodeSettings as MacroPDF417BarcodeSetting).Width;
            }
            else
            {
                height = (barcode.BarcodeSettings as LinearBarcodeSettings).Height;
                width = (barcode.BarcodeSettings as LinearBarcodeSettings).Width;
            }

            // vertex 1
            poly.Vertices.Add(new IxtadorPoint());

            // vertex 2
            poly.Vertices.Add(new IxtadorPoint());

            // vertex 3
            poly.Vertices.Add(new IxtadorPoint());

            // vertex 4
            poly.Vertices.Add(new IxtadorPoint());

            // Vertex 0 stays at the origin, which is Location once the shape is moved. A negative
            // width or height puts the rectangle on the other side of the anchor.
            poly.Vertices[1].Move(width, 0);

            poly.Vertices[2].Move(width, height);

            poly.Vertices[3].Move(0, height);

            poly.Closed = true;

            // Rotation is done before the move, so the rectangle turns about its anchor corner and
            // not about the drawing origin.
            if (barcode.Angle != 0)
            {
                poly.Rotate(barcode.Angle);
            }

            poly.Move(barcode.Location.X, barcode.Location.Y);

            return poly;
        }

        #endregion

        #region #Helper

        /// <summary>
        /// Returns desired manipulator type.
        /// </summary>
        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.Barcode; }
        }

        /// <summary>
        /// Clone shape.
        /// </summary>
        /// <param name="shape">The shape to clone.</param>
        /// <returns>The cloned shape</returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // A fresh barcode from the factory receives the copy, so the clone does not share the
            // source instance.
            IxtadorBarcode sh = (IxtadorBarcode)ShapeFactory.CreateShape(IxtadorShapeType.Barcode);
            sh.Copy(shape);
            return sh;
        }

        #endregion

        #region #Movers

        /// <summary>
        /// Move the shape.
        /// </summary>
        /// <param name="shape">The shape to move.</param>
        /// <param name="dx">The delta x.</param>
        /// <param name="dy">The delta y.</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            IxtadorBarcode sh = (IxtadorBarcode)shape;
            // The anchor alone defines the position. Sizes and angle live in the settings and in
            // Angle, so moving needs nothing else.
            sh.Location.Move(dx, dy);
        }

        /// <summary>
        /// Rotate the shape.
        /// </summary>
        /// <param name="shape">The shape to rotate.</param>
        /// <param name="angle">The angle to rotate.</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            // With no reference point given, rotation is about the origin and not about the
            // barcode.
            Rotate(shape, angle, new IxtadorPoint(0, 0, 0));
        }

        /// <summary>
        /// Rotate the shape around a reference point.
        /// </summary>
        /// <param name="shape">The shape to rotate.</param>
        /// <param name="angle">The angle to rotate.</param>
        /// <param name="refPoint">The reference point.</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorBarcode sh = (IxtadorBarcode)shape;
            sh.Angle += angle;
            // The C# remainder takes the sign of the dividend, so the angle stays in the open
            // range from -2π to 2π and is not folded into a positive range. Example: 7 radians
            // become about 0.717.
            sh.Angle %= (float)(2 * Math.PI);
            // Only the anchor moves around the reference point. The rest of the barcode follows
            // because every corner is rebuilt from Location and Angle.
            sh.Location.Rotate(angle, refPoint);
        }

        /// <summary>
        /// Scale the shape.
        /// </summary>
        /// <param name="shape">The shape to scale.</param>
        /// <param name="scaleFactor">The scale factor.</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            // Scaling with no reference point is done about the origin, so the anchor moves as
            // well.
            Scale(shape, scaleFactor, scaleFactor, new IxtadorPoint(0, 0, 0));
        }

        /// <summary>
        /// Scale the shape.
        /// </summary>
        /// <param name="shape">The shape to scale.</param>
        /// <param name="scaleX">The scale factor in X axis.</param>
        /// <param name="scaleY">The scale factor in Y axis.</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            Scale(shape, scaleX, scaleY, new IxtadorPoint(0, 0, 0));
        }

        /// <summary>
        /// Scale the shape around a reference point.
        /// </summary>
        /// <param name="shape">The shape to scale.</param>
        /// <param name="scaleX">The scale factor in x axis.</param>
        /// <param name="scaleY">The scale factor in y axis.</param>
        /// <param name="refPoint">The reference point.</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorBarcode sh = (IxtadorBarcode)shape;
            float width;
            float height;

            if (sh.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                height = (sh.BarcodeSettings as DataMatrixSettings).Height;
                width = (sh.BarcodeSettings as DataMatrixSettings).Width;
            }
            else if (sh.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                height = (sh.BarcodeSettings as QRCodeSettings).Height;
                width = (sh.BarcodeSettings as QRCodeSettings).Width;
            }
            else if (sh.BarcodeSettings.BarcodeType == BarcodeType.MicroQRCode)
            {
                height = (sh.BarcodeSettings as MicroQRCodeSettings).Height;
                width = (sh.BarcodeSettings as MicroQRCodeSettings).Width;
            }
            else if (sh.BarcodeSettings.BarcodeType == BarcodeType.PDF417)
            {
                height = (sh.BarcodeSettings as PDF417BarcodeSetting).Height;
                width = (sh.BarcodeSettings as PDF417BarcodeSetting).Width;
            }
            else if (sh.BarcodeSettings.BarcodeType == BarcodeType.MacroPDF417)
            {
                height = (sh.BarcodeSettings as MacroPDF417BarcodeSetting).Height;
                width = (sh.BarcodeSettings as MacroPDF417BarcodeSetting).Width;
            }
            else
            {
                height = (sh.BarcodeSettings as LinearBarcodeSettings).Height;
                width = (sh.BarcodeSettings as LinearBarcodeSettings).Width;
            }

            // initial points
            IxtadorPoint p0ini = sh.Location.Clone(); // p0 is the leftbottom point
            // Three corners fix the scaled frame: p0 is the anchor, p1 ends the width edge and p2
            // is the opposite corner. Each is rotated about p0 by the current angle, so they match
            // the corners drawn on screen.
            IxtadorPoint p1ini = sh.Location.Clone();
            p1ini.Move(width, 0);
            p1ini.Rotate(sh.Angle, p0ini);
            IxtadorPoint p2ini = sh.Location.Clone();
            p2ini.Move(width, height);
            p2ini.Rotate(sh.Angle, p0ini);

            // final points
            IxtadorPoint p0 = p0ini.Clone();
            IxtadorPoint p1 = p1ini.Clone();
            IxtadorPoint p2 = p2ini.Clone();
            // Scaling the corners rather than the sizes lets unequal X and Y factors on a rotated
            // barcode give a new angle as well as new sizes. Example: angle 0, width 10 and scaleX
            // 2 turn p1 from (10,0) into (20,0), so the width becomes 20.
            p0.Scale(scaleX, scaleY, refPoint);
            p1.Scale(scaleX, scaleY, refPoint);
            p2.Scale(scaleX, scaleY, refPoint);

            // The signs are taken before width and height are overwritten below, since the new
            // values come from distances and lose their sign.
            bool widthNegative = width < 0;
            bool heightNegative = height < 0;

            sh.Location = p0.Clone();

            // With a negative width, p1 lies behind p0 along the barcode axis, so the angle is
            // taken from p1 to p0 to keep the width direction consistent with the stored sign.
            if (width < 0)
            {
                sh.Angle = p1.DirectionAngleTo(p0);
            }
            else
            {
                sh.Angle = p0.DirectionAngleTo(p1);
            }

            // DistanceTo is never negative, so a negative stored width has its sign put back to
            // keep the same orientation convention.
            if (widthNegative)
            {
                width = -p0.DistanceTo(p1);
            }
            else
            {
                width = p0.DistanceTo(p1);
            }

            // Height is the distance from the far corner p2 to the line through p0 at the new
            // angle, so a shear from unequal factors on a rotated barcode still yields the height
            // perpendicular to the width edge. The sign of the stored height is kept.
            if (heightNegative)
            {
                height = -PointUtil.DistanceToProjection(p0, sh.Angle, p2);
            }
            else
            {
                height = PointUtil.DistanceToProjection(p0, sh.Angle, p2);
            }

            // The hatch pattern is scaled by the ratio of new to old height, so it must run before
            // Height is overwritten. Example: old height 20 and new 30 scale the hatch by 1.5. An
            // old height of zero gives an infinite or NaN ratio.
            if (sh.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                (sh.BarcodeSettings as DataMatrixSettings).HatchPattern.Scale(height / (sh.BarcodeSettings as DataMatrixSettings).Height);
                (sh.BarcodeSettings as DataMatrixSettings).Height = height;
            }
            else if (sh.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                (sh.BarcodeSettings as QRCodeSettings).HatchPattern.Scale(height / (sh.BarcodeSettings as QRCodeSettings).Height);
                (sh.BarcodeSettings as QRCodeSettings).Height = height;
            }
            else if (sh.BarcodeSettings.BarcodeType == BarcodeType.MicroQRCode)
            {
                (sh.BarcodeSettings as MicroQRCodeSettings).HatchPattern.Scale(height / (sh.BarcodeSettings as MicroQRCodeSettings).Height);
                (sh.BarcodeSettings as MicroQRCodeSettings).Height = height;
            }
            else if (sh.BarcodeSettings.BarcodeType == BarcodeType.PDF417)
            {
                (sh.BarcodeSettings as PDF417BarcodeSetting).HatchPattern.Scale(height / (sh.BarcodeSettings as PDF417BarcodeSetting).Height);
                (sh.BarcodeSettings as PDF417BarcodeSetting).Height = height;
                (sh.BarcodeSettings as PDF417BarcodeSetting).Width = width;
            }
            else if (sh.BarcodeSettings.BarcodeType == BarcodeType.MacroPDF417)
            {
                (sh.BarcodeSettings as MacroPDF417BarcodeSetting).HatchPattern.Scale(height / (sh.BarcodeSettings as MacroPDF417BarcodeSetting).Height);
                (sh.BarcodeSettings as MacroPDF417BarcodeSetting).Height = height;
                (sh.BarcodeSettings as MacroPDF417BarcodeSetting).Width = width;
            }
            else
            {
                (sh.BarcodeSettings as LinearBarcodeSettings).HatchPattern.Scale(height / (sh.BarcodeSettings as LinearBarcodeSettings).Height);
                (sh.BarcodeSettings as LinearBarcodeSettings).Height = height;
                (sh.BarcodeSettings as LinearBarcodeSettings).Width = width;
            }

            // Mirroring on both axes equals a half turn, which the new angle and location already
            // hold, so only both flip flags toggle and the location stays.
            if (scaleX < 0 && scaleY < 0)
            {
                sh.FlipHorizontally = !sh.FlipHorizontally;
                sh.FlipVertically = !sh.FlipVertically;
            }
            else if (scaleX < 0)
            {
                // Mirroring on one axis only reverses the frame's handedness, so the anchor is
                // moved across by the signed height, perpendicular to the new angle. Example:
                // angle 0 and height -10 give a shift of Y by +10 and X by 0.
                float angle = sh.Angle;

                sh.Location.Y -= height * (float)Math.Cos(angle);
                sh.Location.X += height * (float)Math.Sin(angle);

                sh.FlipHorizontally = !sh.FlipHorizontally;
            }
            else if (scaleY < 0)
            {
                float angle = sh.Angle;

                sh.Location.Y -= height * (float)Math.Cos(angle);
                sh.Location.X += height * (float)Math.Sin(angle);

                sh.FlipVertically = !sh.FlipVertically;
            }
        }

        #endregion

        #region #No Transform

        /// <summary>
        /// Apply affine transformation to the shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="a">a factor.</param>
        /// <param name="b">b factor.</param>
        /// <param name="c">c factor.</param>
        /// <param name="d">d factor.</param>
        /// <param name="xShift">x shift.</param>
        /// <param name="yShift">y shift.</param>
        /// <returns>Always null, barcodes are not transformed.</returns>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // Barcodes are not transformed by a general matrix. Callers get null and must handle
            // it.
            return null;
        }

        /// <summary>
        /// Tells whether the point is over the shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="point">The point.</param>
        /// <returns>True if the point is over the shape.</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            // Point hits are reported as false here. WhereThePointIs uses the area outline
            // instead.
            return false;
        }

        /// <summary>
        /// Tells where the point is in relationship with the shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="point">The point.</param>
        /// <returns>Where the point is in relationship with the shape.</returns>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // Hit tests use the rectangle outline and not the individual modules, so gaps between
            // bars still count as the barcode.
            IxtadorBarcode barcode = shape as IxtadorBarcode;

            return GetAreaPolyline(barcode).WhereThePointIs(point);
        }

        /// <summary>
        /// Whether barcode crosses the rectangle.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="rect">The rectangle.</param>
        /// <returns>True if it crosses, false otherwise.</returns>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;

            if (GetAreaPolyline(barcode).CrossesRectangle(rect))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Whether barocde is inside rectangle.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="rect">The rectangle.</param>
        /// <returns>True if it is inside, false otherwise.</returns>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;

            if (GetAreaPolyline(barcode).InsideRectangle(rect))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Whether barcode crosses or is inside rectangle.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="rect">The rectangle.</param>
        /// <returns>True if it crosses or it is inside, false otherwise.</returns>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;

            if (GetAreaPolyline(barcode).CrossesOrInsideRectangle(rect))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the shortest distance from a point to a shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="point">The point.</param>
        /// <returns>The shortest distance.</returns>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float shortestDistance2 = float.PositiveInfinity;

            // rectangle width and height
            float width = 0;
            float height = 0;

            if (barcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                height = (barcode.BarcodeSettings as DataMatrixSettings).Height;
                width = (barcode.BarcodeSettings as DataMatrixSettings).Width;
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                height = (barcode.BarcodeSettings as QRCodeSettings).Height;
                width = (barcode.BarcodeSettings as QRCodeSettings).Width;
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.MicroQRCode)
            {
                height = (barcode.BarcodeSettings as MicroQRCodeSettings).Height;
                width = (barcode.BarcodeSettings as MicroQRCodeSettings).Width;
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.PDF417)
            {
                height = (barcode.BarcodeSettings as PDF417BarcodeSetting).Height;
                width = (barcode.BarcodeSettings as PDF417BarcodeSetting).Width;
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.MacroPDF417)
            {
                height = (barcode.BarcodeSettings as MacroPDF417BarcodeSetting).Height;
                width = (barcode.BarcodeSettings as MacroPDF417BarcodeSetting).Width;
            }
            else
            {
                height = (barcode.BarcodeSettings as LinearBarcodeSettings).Height;
                width = (barcode.BarcodeSettings as LinearBarcodeSettings).Width;
            }

            // Only a positive width and height are measured. Otherwise the infinite start value
            // stays and the method returns positive infinity.
            if (width > 0 && height > 0)
            {
                int totalNumberOfRowsPlusColumns;
                BarcodeData barcodeData = barcode.GetBarcodeData(out totalNumberOfRowsPlusColumns);
                // FilledData is read as flat x,y pairs, so an even length is expected. An odd
                // length makes index + 1 run past the end.
                float[] pathPoints = barcodeData.FilledData;
                System.Drawing.PointF[] points = TransformDataPoints(barcode, pathPoints, width, height);

                // For dot styles each point is a module centre, so the distance is taken to the
                // nearest centre. Squared distances are compared to avoid a square root in the
                // loop.
                if (barcodeData.FilledDataType == BarcodeFilledDataType.CellAsDot || barcodeData.FilledDataType == BarcodeFilledDataType.CircleWithDot)
                {
                    for (int i = 0; i < points.Length; i++)
                    {
                        float distance2 = (point.X - points[i].X) * (point.X - points[i].X) +
                                          (point.Y - points[i].Y) * (point.Y - points[i].Y);

                        if (shortestDistance2 > distance2)
                        {
                            shortestDistance2 = distance2;
                        }
                    }
                }
                else if (barcodeData.FilledDataType == BarcodeFilledDataType.CellAsCircle)
                {
                    for (int i = 0; i < points.Length; i++)
                    {
                        float distance2 = (point.X - points[i].X) * (point.X - points[i].X) +
                                          (point.Y - points[i].Y) * (point.Y - points[i].Y);

                        if (shortestDistance2 > distance2)
                        {
                            shortestDistance2 = distance2;
                        }
                    }

                    // For circle cells the radius is taken off the centre distance, so the result
                    // measures to the circle's edge. The value is squared again so the common
                    // square root at the end still applies.
                    float shortestDistance = (float)Math.Sqrt(shortestDistance2) - barcodeData.CellRadius;
                    shortestDistance2 = shortestDistance * shortestDistance;
                }
                else
                {
                    // For other styles the points are read as pairs that form segments, so an even
                    // point count is expected.
                    for (int i = 0; i < points.Length; i += 2)
                    {
                        float x0 = points[i].X;
                        float y0 = points[i].Y;
                        float dx = points[i + 1].X - x0;
                        float dy = points[i + 1].Y - y0;
                        float dpx = point.X - x0;
                        float dpy = point.Y - y0;

                        // This is the dot product of the segment and the vector to the point. It
                        // is only positive when the foot of the perpendicular lies past the
                        // segment start.
                        float projTomSize = dx * dpx + dy * dpy;

                        if (projTomSize > 0)
                        {
                            float m2 = dx * dx + dy * dy;
                            // A dot product below the squared length means the foot of the
                            // perpendicular is strictly inside the segment. Points whose nearest
                            // place is an end point are not counted, and if none count the result
                            // stays infinite.
                            if (m2 > projTomSize)
                            {
                                // k is the position of the foot along the segment from 0 to 1.
                                // Example: a segment from (0,0) to (10,0) and the point (4,3) give
                                // k = 0.4, a foot at (4,0) and a distance of 3.
                                float k = projTomSize / m2;
                                float distance2 = (k * dx + x0 - point.X) * (k * dx + x0 - point.X) +
                                                  (k * dy + y0 - point.Y) * (k * dy + y0 - point.Y);
                                if (shortestDistance2 > distance2)
                                {
                                    shortestDistance2 = distance2;
                                }
                            }
                        }
                    }
                }
            }

            // sqrt math
            return (float)Math.Sqrt(shortestDistance2);
        }

        /// <summary>
        /// Maps the barcode's data points (flat x,y pairs) to the drawing: flipped within a box of
        /// the given width and height, turned by the angle and moved to Location.
        /// </summary>
        private static System.Drawing.PointF[] TransformDataPoints(IxtadorBarcode barcode, float[] pathPoints, float width, float height)
        {
            // The matrix maps the barcode's own module coordinates to the drawing. Append
            // order applies the flips first in the local box, then the rotation, then the move
            // to Location, the same frame that GetAreaPolyline builds.
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();

            // flip horizontal
            if (barcode.FlipHorizontally)
            {
                // Mirroring X and then shifting by the width keeps the mirrored modules inside
                // the box from 0 to width. Example: x = 2 in a box of width 10 becomes 8.
                matrix.Scale(-1f, 1, MatrixOrder.Append);
                matrix.Translate(width, 0, MatrixOrder.Append);
            }

            // flip vertical
            if (barcode.FlipVertically)
            {
                matrix.Scale(1f, -1f, MatrixOrder.Append);
                matrix.Translate(0, height, MatrixOrder.Append);
            }

            // Angle is stored in radians, but Matrix.Rotate takes degrees. Example: π/2
            // becomes 90.
            matrix.Rotate((barcode.Angle * 180) / (float)(Math.PI), MatrixOrder.Append);
            matrix.Translate(barcode.Location.X, barcode.Location.Y, MatrixOrder.Append);

            System.Collections.Generic.List<System.Drawing.PointF> pointsList = new System.Collections.Generic.List<System.Drawing.PointF>();

            for (int index = 0; index < pathPoints.Length; index += 2)
            {
                pointsList.Add(new System.Drawing.PointF(pathPoints[index], pathPoints[index + 1]));
            }

            System.Drawing.PointF[] points = pointsList.ToArray();

            // TransformPoints is called only when there are points to transform.
            if (pointsList.Count > 0)
            {
                matrix.TransformPoints(points);
            }

            // The matrix holds a GDI+ handle, so it is disposed once the points are
            // transformed.
            matrix.Dispose();
            return points;
        }

        /// <summary>
        /// Returns the closest point of the shape of a reference point.
        /// </summary>
        /// <param name="shape">The shape manipulated.</param>
        /// <param name="point">The reference point.</param>
        /// <returns>The point on the shape that is the closest to the reference point.</returns>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;

            IxtadorLine line = ShapeFactory.CreateShape(IxtadorShapeType.Line) as IxtadorLine;

            IxtadorPoint closestPoint = null;
            IxtadorPoint crossPoint = new IxtadorPoint();

            float shortestDistance = 0;

            int totalNumberOfRowsPlusColumns;
            BarcodeData barcodeData = barcode.GetBarcodeData(out totalNumberOfRowsPlusColumns);

            // Without barcode data the result is null. With an empty FilledData it is a new
            // default point.
            if (barcodeData != null)
            {
                closestPoint = new IxtadorPoint();
                float[] pathPoints = barcodeData.FilledData;

                // The outline's far corner, turned back by the angle about the anchor, gives the
                // signed width and height needed for the flips.
                IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
                IxtadorPoint corner = areaPoly.Vertices[2].Clone();
                corner.Rotate(-barcode.Angle, areaPoly.Vertices[0]);
                float width = corner.X - areaPoly.Vertices[0].X;
                float height = corner.Y - areaPoly.Vertices[0].Y;

                System.Drawing.PointF[] points = TransformDataPoints(barcode, pathPoints, width, height);

                // FilledData is read here four floats at a time, as segment start and end. The
                // coordinates are mapped with the flips, rotation and move of the barcode.
                for (int i = 0; i < points.Length; i += 2)
                {
                    line.StartPoint.X = points[i].X;
                    line.StartPoint.Y = points[i].Y;
                    line.EndPoint.X = points[i + 1].X;
                    line.EndPoint.Y = points[i + 1].Y;
                    crossPoint = line.ClosestPointTo(point);

                    // The first segment sets the start value, so no sentinel distance is needed.
                    if (i == 0)
                    {
                        shortestDistance = crossPoint.DistanceTo(point);
                        closestPoint.Copy(crossPoint);
                    }
                    else
                    {
                        if (shortestDistance > crossPoint.DistanceTo(point))
                        {
                            shortestDistance = crossPoint.DistanceTo(point);
                            closestPoint.Copy(crossPoint);
                        }
                    }
                }
            }

            return closestPoint;
        }

        #endregion

        #region #Boundaries

        /// <summary>
        /// Returns the bounding minimum X.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="minimumX">The minimum X.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            // The outline always has four vertices, so the first vertex seeds the minimum and the
            // infinite start value is never returned.
            float min = float.PositiveInfinity;

            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    min = areaPoly.Vertices[i].X;
                }
                else if (min > areaPoly.Vertices[i].X)
                {
                    min = areaPoly.Vertices[i].X;
                }
            }

            minimumX = min;
            return true;
        }

        /// <summary>
        /// Returns the bounding minimum Y.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="minimumY">The minimum Y.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float min = float.PositiveInfinity;

            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    min = areaPoly.Vertices[i].Y;
                }
                else if (min > areaPoly.Vertices[i].Y)
                {
                    min = areaPoly.Vertices[i].Y;
                }
            }

            minimumY = min;
            return true;
        }

        /// <summary>
        /// Returns the bounding maximum X.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="maximumX">The maximum X.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float max = float.NegativeInfinity;

            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    max = areaPoly.Vertices[i].X;
                }
                else if (max < areaPoly.Vertices[i].X)
                {
                    max = areaPoly.Vertices[i].X;
                }
            }

            maximumX = max;
            return true;
        }

        /// <summary>
        /// Returns the bounding maximum Y.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="maximumY">The maximum Y.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float max = float.NegativeInfinity;

            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    max = areaPoly.Vertices[i].Y;
                }
                else if (max < areaPoly.Vertices[i].Y)
                {
                    max = areaPoly.Vertices[i].Y;
                }
            }

            maximumY = max;
            return true;
        }

        /// <summary>
        /// Returns the bounding lower left corner.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="lowerLeftCorner">The lower left corner.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float x = float.PositiveInfinity;
            float y = float.PositiveInfinity;

            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                // The first vertex seeds both coordinates. The checks that follow still run for it
                // and change nothing.
                if (i == 0)
                {
                    x = areaPoly.Vertices[i].X;
                    y = areaPoly.Vertices[i].Y;
                }
                
                if (y > areaPoly.Vertices[i].Y)
                {
                    y = areaPoly.Vertices[i].Y;
                }

                if (x > areaPoly.Vertices[i].X)
                {
                    x = areaPoly.Vertices[i].X;
                }
            }

            lowerLeftCorner.X = x;
            lowerLeftCorner.Y = y;
            return true;
        }

        /// <summary>
        /// Returns the bounding upper right corner.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="upperRightCorner">The upper right corner.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float x = float.NegativeInfinity;
            float y = float.NegativeInfinity;

            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    y = areaPoly.Vertices[i].Y;
                    x = areaPoly.Vertices[i].X;
                }
                
                if (y < areaPoly.Vertices[i].Y)
                {
                    y = areaPoly.Vertices[i].Y;
                }

                if (x < areaPoly.Vertices[i].X)
                {
                    x = areaPoly.Vertices[i].X;
                }
            }

            upperRightCorner.X = x;
            upperRightCorner.Y = y;
            return true;
        }

        /// <summary>
        /// Returns the bounding rectangle of the shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="shapeBoundary">The bounding rectangle of the shape.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float x = float.PositiveInfinity;
            float y = float.PositiveInfinity;

            float u = float.NegativeInfinity;
            float v = float.NegativeInfinity;

            // One pass over the four corners gives both extremes on each axis. For a rotated
            // barcode this is the axis-aligned box around the turned rectangle.
            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    v = areaPoly.Vertices[i].Y;
                    u = areaPoly.Vertices[i].X;
                    x = areaPoly.Vertices[i].X;
                    y = areaPoly.Vertices[i].Y;
                }

                if (v < areaPoly.Vertices[i].Y)
                {
                    v = areaPoly.Vertices[i].Y;
                }

                if (y > areaPoly.Vertices[i].Y)
                {
                    y = areaPoly.Vertices[i].Y;
                }

                if (u < areaPoly.Vertices[i].X)
                {
                    u = areaPoly.Vertices[i].X;
                }

                if (x > areaPoly.Vertices[i].X)
                {
                    x = areaPoly.Vertices[i].X;
                }
            }

            shapeBoundary.LowerLeftPoint.X = x;
            shapeBoundary.LowerLeftPoint.Y = y;
            shapeBoundary.UpperRightPoint.X = u;
            shapeBoundary.UpperRightPoint.Y = v;

            return true;
        }

        /// <summary>
        /// Returns the bounding width.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="width">The width.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float x = float.PositiveInfinity;
            float u = float.NegativeInfinity;

            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    u = areaPoly.Vertices[i].X;
                    x = areaPoly.Vertices[i].X;
                }

                if (u < areaPoly.Vertices[i].X)
                {
                    u = areaPoly.Vertices[i].X;
                }

                if (x > areaPoly.Vertices[i].X)
                {
                    x = areaPoly.Vertices[i].X;
                }
            }

            // The width of the axis-aligned box is never negative, even when the stored barcode
            // width is negative or the barcode is rotated.
            width = u - x;
            return true;
        }

        /// <summary>
        /// Returns the bounding height.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="height">The height.</param>
        /// <returns>True if boundary could be accessed.</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorBarcode barcode = shape as IxtadorBarcode;
            float y = float.PositiveInfinity;
            float v = float.NegativeInfinity;

            IxtadorPolyline areaPoly = GetAreaPolyline(barcode);
            for (int i = 0; i < areaPoly.Vertices.Count; i++)
            {
                if (i == 0)
                {
                    v = areaPoly.Vertices[i].Y;
                    y = areaPoly.Vertices[i].Y;
                }

                if (v < areaPoly.Vertices[i].Y)
                {
                    v = areaPoly.Vertices[i].Y;
                }

                if (y > areaPoly.Vertices[i].Y)
                {
                    y = areaPoly.Vertices[i].Y;
                }
            }

            height = v - y;
            return true;
        }

        #endregion
    }
}
