using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;
using Ixtador.Framework.Native;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// This manipulator class manipulates a IXTADOR text object. 
    /// </summary>
    public sealed class TextManipulator : IShapeManipulator
    {


        /// <summary>
        /// Gets the type of the manipulator.
        /// </summary>
        /// <value> The type of the manipulator. </value>
        public IxtadorManipulatorType ManipulatorType
        {
            // Always Text, so callers can pick this manipulator for text shapes without a type
            // test.
            get
            {
                return IxtadorManipulatorType.Text;
            }
        }

        /// <summary>
        /// Creates an identical copy of a text shape.
        /// </summary>
        /// <param name="shape"> The text. </param>
        /// <returns></returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // The clone is built as a new text shape and then filled from the source, so it has
            // the concrete text type that the other methods here cast to.
            IxtadorShape clone = ShapeFactory.CreateShape(IxtadorShapeType.Text);
            clone.Copy(shape);
            return clone;
        }

        /// <summary>     
        /// Moves a text in the x and y direction by the specified amounts.     
        /// </summary>     
        /// <param name="shape"> The text.</param>     
        /// <param name="dx"> The horizontal displacement of the text. </param>    
        /// <param name="dy"> The vertical displacement the text. </param>     
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            // Only the anchor Location moves. Angle, italic, scale and box size stay as they are,
            // because the outline is always rebuilt from them around Location.
            IxtadorText text = shape as IxtadorText;
            IxtadorPoint tempLocation = text.Location.ToIxtadorPoint();
            tempLocation.Move(dx, dy);
            text.SetLocation(tempLocation);
        }

        /// <summary>     
        /// Rotates a text by an angle about a center point.     
        /// </summary>     
        /// <param name="shape"> The text to be rotated.</param>    
        /// <param name="angle"> The rotation angle in radians. Positive angle rotates counter-clockwisely. </param>   
        public void Rotate(IxtadorShape shape, float angle)
        {
            // Without a reference point, both Location and the text's own angle turn by the same
            // amount. The glyphs keep their pose relative to the turned anchor.
            IxtadorText text = shape as IxtadorText;
            // TextAngle is not wrapped here. It can grow past a full turn over repeated rotations.
            text.TextAngle += angle;
            IxtadorPoint tempLocation = text.Location.ToIxtadorPoint();
            tempLocation.Rotate(angle);
            text.SetLocation(tempLocation);
        }

        /// <summary>     
        /// Rotates a text shape by a given angle about given reference point.   
        /// </summary>     
        /// <param name="shape"> The text to be rotated. </param>     
        /// <param name="angle"> The rotation angle in radians. Positive angle rotates counter-clockwisely. </param>     
        /// <param name="refPoint"> The reference point. </param>   
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorText text = shape as IxtadorText;
            // The angle is added before Location is turned about refPoint. The two steps are
            // independent, so their order does not matter.
            text.TextAngle += angle;
            IxtadorPoint tempLocation = text.Location.ToIxtadorPoint();
            tempLocation.Rotate(angle, refPoint);
            text.SetLocation(tempLocation);
        }

        /// <summary>     
        /// Scales a text uniformly. 
        /// </summary>     
        /// <param name="shape"> The text. </param>     
        /// <param name="scaleFactor"> The scaling factor. </param>     
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            // The current pose is captured by sending two probe vectors through the text's own
            // matrix and scaling the results with the shape. The new angle and italic are then
            // read back from where the probes land. A probe of 10000 units keeps float rounding
            // small next to its length.
            IxtadorText text = shape as IxtadorText;
            // shiftX runs along the baseline. shiftY points up the glyphs, which is negative y in
            // text space.
            IxtadorPoint shiftX = new IxtadorPoint(10000, 0);
            IxtadorPoint shiftY = new IxtadorPoint(0, -10000);
            Matrix transform = new Matrix();
            // The matrix must stay Scale, then Shear, then Rotate, then Translate, all appended.
            // Every place that rebuilds the outline uses this same order. A different order would
            // give a different shape. ScaleX and ScaleY are stored multiplied by IntegerScale, so
            // dividing by it gives the true factor.
            transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            // An italic angle of t shears x by tan(t) times y. An angle near a quarter turn makes
            // tan blow up.
            transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
            // TextAngle is held in radians, but Matrix.Rotate takes degrees.
            transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
            // After this, both probes are absolute positions in drawing space, measured from the
            // shape's own Location.
            shiftX.Transform(transform);
            shiftY.Transform(transform);

            // The probes are scaled with the same factor as Location, so their directions from the
            // new Location show how the glyphs are posed after scaling.
            shiftX.Scale(scaleFactor);
            shiftY.Scale(scaleFactor);

            IxtadorPoint tempLocation = text.Location.ToIxtadorPoint();
            // This scales about the origin, just as the probes were scaled, so the
            // probe-to-Location vectors stay consistent.
            tempLocation.Scale(scaleFactor);
            text.SetLocation(tempLocation);
            // The new baseline angle is the direction from the new anchor to the moved baseline
            // probe. For a factor of -1, both probes swing by half a turn, so TextAngle grows by
            // pi and the mirror shows up as a rotation.
            text.TextAngle = tempLocation.DirectionAngleTo(shiftX);

            float tempShiftAngle = tempLocation.DirectionAngleTo(shiftY);
            // With no shear, the up probe lies a quarter turn clockwise from the baseline. The
            // angle to it is TextAngle + 1.5*pi (mod 2*pi), so the sum is 0 or a full turn. The
            // helper folds it back into 0..2*pi. Any other remainder is the italic slant.
            float italicAngle = MathUtil.GetAngleInZeroTo2PI((float)(text.TextAngle + 1.5 * Math.PI - tempShiftAngle));
            text.ItalicAngle = italicAngle;

            // Font size, line space and box size take the absolute factor. A negative factor's
            // mirror is already carried by the angles read from the probes.
            float effectiveFactor = Math.Abs(scaleFactor);
            // The scaled RTF replaces Text. Font sizes inside the markup change, while ScaleX and
            // ScaleY stay as they were.
            text.Text = TextUtil.ScaleRtfText(text.Text, effectiveFactor);
            // Only an exact line space is a length. Other line-space styles are relative to font
            // size, so they follow the scaled RTF on their own.
            if (text.LineSpaceStyle == TextLineSpaceStyle.Exactly)
            {
                text.LineSpace *= effectiveFactor;
            }

            // The box width and height are scaled together with the text so that wrapping stays
            // the same.
            text.TextBoxWidth *= effectiveFactor;
            text.TextBoxHeight *= effectiveFactor;
        }

        /// <summary>     
        /// Scales a text.
        /// </summary>     
        /// <param name="shape"> The text. </param>     
        /// <param name="scaleX"> The scaling factor in x direction. </param>     
        /// <param name="scaleY"> The scaling factor in y direction. </param>   
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            // This follows the uniform Scale but allows separate x and y factors. When they
            // differ, the glyphs can no longer keep their proportions, and a residual stretch goes
            // into ScaleX or ScaleY.
            IxtadorText text = shape as IxtadorText;
            IxtadorPoint shiftX = new IxtadorPoint(10000, 0);
            IxtadorPoint shiftY = new IxtadorPoint(0, -10000);
            Matrix transform = new Matrix();
            transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
            transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
            shiftX.Transform(transform);
            shiftY.Transform(transform);

            // Both probes and Location are scaled about the origin by the same factors. This keeps
            // the shape's internal geometry consistent.
            shiftX.Scale(scaleX, scaleY);
            shiftY.Scale(scaleX, scaleY);
            IxtadorPoint tempLocation = text.Location.ToIxtadorPoint();
            tempLocation.Scale(scaleX, scaleY);
            // Location is set before the probe distances below are measured, because those
            // distances use the new anchor.
            text.SetLocation(tempLocation);

            float scaleWidth;
            float scaleHeight;
            // The factors are compared for exact float equality. Only identical factors take the
            // uniform path.
            if (scaleX != scaleY)
            {
                // The baseline probe's new length divided by 10000 gives the net x stretch.
                // Multiplying by IntegerScale returns it to the stored ScaleX units.
                scaleWidth = tempLocation.DistanceTo(shiftX) / 10000f * TextNativeMethods.IntegerScale;
                // An x shear of angle t stretches a vertical probe of length h to h / cos(t).
                // Multiplying by cos(t) recovers the vertical stretch alone. This uses the italic
                // angle from before scaling.
                scaleHeight = tempLocation.DistanceTo(shiftY) / 10000f * TextNativeMethods.IntegerScale * (float)Math.Cos(text.ItalicAngle);
                // This must run before TextAngle and ItalicAngle are updated below, so that it
                // sees the same text state the distances were measured with.
                AdjustDimensionsForDifferentScales(text, scaleX, scaleY, scaleWidth, scaleHeight);
            }
            else
            {
                float effectiveFactor = Math.Abs(scaleX);
                text.Text = TextUtil.ScaleRtfText(text.Text, effectiveFactor);
                if (text.LineSpaceStyle == TextLineSpaceStyle.Exactly)
                {
                    text.LineSpace *= effectiveFactor;
                }

                text.TextBoxWidth *= effectiveFactor;
                text.TextBoxHeight *= effectiveFactor;
            }

            // The angles are rebuilt last, on both paths, from the probes that have already been
            // scaled.
            text.TextAngle = tempLocation.DirectionAngleTo(shiftX);

            float tempShiftAngle = tempLocation.DirectionAngleTo(shiftY);
            // As in the uniform Scale, any offset from a clean quarter turn between the up probe
            // and the baseline becomes the italic angle, folded into 0..2*pi.
            float italicAngle = MathUtil.GetAngleInZeroTo2PI((float)(text.TextAngle + 1.5 * Math.PI - tempShiftAngle));
            text.ItalicAngle = italicAngle;
        }

        /// <summary>
        /// Scales a text.
        /// </summary>
        /// <param name="shape">The text.</param>
        /// <param name="scaleX">The scaling factor in x direction.</param>
        /// <param name="scaleY">The scaling factor in y direction.</param>
        /// <param name="refPoint">The reference point.</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            // This is the same procedure as the two-factor Scale, except that Location and both
            // probes are scaled about refPoint instead of the origin. All three must use the same
            // reference so the offsets between them match.
            IxtadorText text = shape as IxtadorText;
            IxtadorPoint shiftX = new IxtadorPoint(10000, 0);
            IxtadorPoint shiftY = new IxtadorPoint(0, -10000);
            Matrix transform = new Matrix();
            transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
            transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
            shiftX.Transform(transform);
            shiftY.Transform(transform);

            // The probes were turned into absolute positions above, so they are scaled about
            // refPoint just like Location.
            shiftX.Scale(scaleX, scaleY, refPoint);
            shiftY.Scale(scaleX, scaleY, refPoint);
            IxtadorPoint tempLocation = text.Location.ToIxtadorPoint();
            tempLocation.Scale(scaleX, scaleY, refPoint);
            text.SetLocation(tempLocation);

            float scaleWidth;
            float scaleHeight;
            if (scaleX != scaleY)
            {
                // This is the length of the baseline probe after scaling, in stored ScaleX units.
                // Scaling about a point keeps the same ratios as scaling about the origin.
                scaleWidth = tempLocation.DistanceTo(shiftX) / 10000f * TextNativeMethods.IntegerScale;
                // The cos factor removes the lengthening that the italic shear adds to the up
                // probe.
                scaleHeight = tempLocation.DistanceTo(shiftY) / 10000f * TextNativeMethods.IntegerScale * (float)Math.Cos(text.ItalicAngle);
                AdjustDimensionsForDifferentScales(text, scaleX, scaleY, scaleWidth, scaleHeight);
            }
            else
            {
                float effectiveFactor = Math.Abs(scaleX);
                text.Text = TextUtil.ScaleRtfText(text.Text, effectiveFactor);
                if (text.LineSpaceStyle == TextLineSpaceStyle.Exactly)
                {
                    // effectiveFactor is already non-negative here.
                    text.LineSpace *= Math.Abs(effectiveFactor);
                }

                text.TextBoxWidth *= Math.Abs(effectiveFactor);
                text.TextBoxHeight *= Math.Abs(effectiveFactor);
            }

            text.TextAngle = tempLocation.DirectionAngleTo(shiftX);

            float tempShiftAngle = tempLocation.DirectionAngleTo(shiftY);
            float italicAngle = MathUtil.GetAngleInZeroTo2PI((float)(text.TextAngle + 1.5 * Math.PI - tempShiftAngle));
            text.ItalicAngle = italicAngle;
        }


        /// <summary>
        /// One axis factor is applied to the RTF font size, line space and box size. The other axis
        /// is stored as a leftover ratio in ScaleX or ScaleY. scaleWidth and scaleHeight must be in
        /// stored IntegerScale units.
        /// </summary>
        private static void AdjustDimensionsForDifferentScales(IxtadorText text, float scaleX, float scaleY, float scaleWidth, float scaleHeight)
        {
            float absScaleWidth;
            float absScaleHeight;
            // The axis that changes more becomes the uniform factor. For example, with scaleX = 3
            // and scaleY = 1, we have |2| > |0|. Fonts and box grow by 3, and ScaleY becomes
            // scaleHeight / 3, which shrinks the glyph height back toward its old size. A tie goes
            // to the y branch.
            if (Math.Abs(scaleX - 1) > Math.Abs(scaleY - 1))
            {
                absScaleWidth = Math.Abs(scaleX);
                text.Text = TextUtil.ScaleRtfText(text.Text, absScaleWidth);
                if (text.LineSpaceStyle == TextLineSpaceStyle.Exactly)
                {
                    text.LineSpace *= absScaleWidth;
                }
                text.TextBoxWidth *= absScaleWidth;
                text.TextBoxHeight *= absScaleWidth;
                // Dividing by the factor already applied to the font leaves only the extra
                // vertical stretch. absScaleWidth is zero when scaleX is zero.
                text.ScaleY = scaleHeight / absScaleWidth;
                // Factors of opposite sign mirror the text. That cannot be read from the probe
                // lengths, which are never negative, so the sign is put back on ScaleY.
                if (scaleY / scaleX < 0)
                {
                    text.ScaleY *= -1;
                }
            }
            else
            {
                // Here y changed at least as much as x. The font and box take |scaleY|, and the x
                // residual goes into ScaleX.
                absScaleHeight = Math.Abs(scaleY);
                text.Text = TextUtil.ScaleRtfText(text.Text, absScaleHeight);
                if (text.LineSpaceStyle == TextLineSpaceStyle.Exactly)
                {
                    text.LineSpace *= absScaleHeight;
                }
                text.TextBoxWidth *= absScaleHeight;
                text.TextBoxHeight *= absScaleHeight;
                // scaleWidth divided by the applied factor gives the extra horizontal stretch.
                // This is zero-divide prone when scaleY is zero.
                text.ScaleX = scaleWidth / absScaleHeight;
                // The sign here is also put on ScaleY for factors of opposite sign.
                if (scaleY / scaleX < 0)
                {
                    text.ScaleY *= -1;
                }
            }
        }


        /// <summary>   
        /// Transform a text.   
        /// </summary>     
        /// <param name="shape"> The text.</param>   
        /// <param name="a"> The new scaling factor in the x direction. </param>   
        /// <param name="b"> The new scaling factor in the x direction. </param>   
        /// <param name="c"> The scaling factor in the x direction. </param>  
        /// <param name="d"> The scaling factor in the y direction. </param>  
        /// <param name="xShift"> x-axis shifting distance for transformation. </param>   
        /// <param name="yShift"> y-axis shifting distance for transformation. </param>   
        /// <returns> A transformed text. </returns>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // The steps run in this order: move first, then scale about the origin, then rotate
            // about the origin. The scale and rotation also move Location, so changing the order
            // changes where the text ends up. b is not read.
            IxtadorText text = shape as IxtadorText;

            // Transform to a new location
            if (xShift != 0 || yShift != 0)
                text.Move(xShift, yShift);

            // Transform to a new size
            float scaleX;
            float scaleY;
            // For a scaled rotation, c = s*sin(q) and d = s*cos(q), so atan2(c, d) gives q. For
            // example, s = 2 at 30 degrees gives c = 1 and d = 1.732, so q is 30 degrees and d /
            // cos(q) = 2.
            double scaleAngle = Math.Atan2(c, d);
            // a and d are divided by the same cosine. This recovers the x and y scale only when
            // the matrix has no shear. A q of a quarter turn divides by a cosine of about zero.
            scaleX = (float)(a / Math.Cos(scaleAngle));
            scaleY = (float)(d / Math.Cos(scaleAngle));

            // An exact 1 on both axes skips the scale, which avoids rewriting the RTF for nothing.
            if (scaleX != 1 || scaleY != 1)
                text.Scale(scaleX, scaleY);

            // Transform for the remaining (the scale angle)
            if (scaleAngle != 0)
                text.Rotate((float)scaleAngle);

            // The same object is changed in place and returned. No copy is made.
            return text;
        }

        /// <summary>   
        /// Determines whether a point is on a text.  
        /// </summary>  
        /// <param name="shape"> The text. </param>   
        /// <param name="point"> The point. </param>   
        /// <returns> True if the point is on the text; otherwise, false. </returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            // Not supported for IxtadorText
            return false;
        }

        /// <summary>         
        /// Determines the location of a point with respect to  a text.    
        /// </summary>     
        /// <param name="shape"> The text </param>     
        /// <param name="point">  The point. </param>     
        /// <returns> The location type of the point. </returns>   
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // Text gives no inside/outside answer, so the location is always reported as
            // undetermined.
            return PointLocation.Nondeterministic;
        }
        
        /// <summary>     
        /// Determines whether the text crosses a rectangle.     
        /// </summary>     
        /// <param name="shape"> The text. </param>      
        /// <param name="rect"> The rectangle. </param>      
        /// <returns> True if the text crosses the rectangle; otherwise, false. </returns>   
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // The outline is rebuilt from the loaded data with the same Scale, Shear, Rotate,
            // Translate matrix used everywhere else in this class, so hit tests match the drawn
            // position.
            IxtadorText text = shape as IxtadorText;
            Matrix transform = new Matrix();
            transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
            transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);

            int[] data = text.GetLoadedData();
            PointF[] debugPoints;
            // segmentPoints holds line segments as consecutive start/end pairs, so its length is
            // expected to be even. debugPoints are single points that get their own checks in the
            // other tests.
            PointF[] segmentPoints = LogoUtil.ConvertCbnToPoints(data, transform, out debugPoints);
            // The matrix is released once the points are built. The points are plain values and do
            // not depend on it.
            transform.Dispose();

            // Check each line to see if it crosses the rectangle
            for (int i = 0; i < segmentPoints.Length; i += 2)
            {
                PointF segmentPoint1 = segmentPoints[i];
                PointF segmentPoint2 = segmentPoints[i + 1];
                if (RectangleUtil.CrossesRectangle(segmentPoint1.X, segmentPoint1.Y, segmentPoint2.X, segmentPoint2.Y, rect))
                    return true;
            }
            return false;
        }

        /// <summary>     
        /// Determines whether the text is inside a rectangle.     
        /// </summary>    
        /// <param name="shape"> The text. </param>     
        /// <param name="rect"> The rectangle. </param>     
        /// <returns> True if the text is inside the rectangle; otherwise, false. </returns>   
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // Every segment and every isolated point must lie inside. One outside piece makes the
            // result false.
            IxtadorText text = shape as IxtadorText;
            Matrix transform = new Matrix();
            transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
            transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);

            int[] data = text.GetLoadedData();
            PointF[] debugPoints;
            PointF[] segmentPoints = LogoUtil.ConvertCbnToPoints(data, transform, out debugPoints);
            transform.Dispose();

            // Check to see if the shape has any segments
            if (segmentPoints.Length > 0 || debugPoints.Length > 0)
            {
                // Check each line to see if it's inside the rectangle
                for (int i = 0; i < segmentPoints.Length; i += 2)
                {
                    PointF segmentPoint1 = segmentPoints[i];
                    PointF segmentPoint2 = segmentPoints[i + 1];
                    if (!RectangleUtil.InsideRectangle(segmentPoint1.X, segmentPoint1.Y, segmentPoint2.X, segmentPoint2.Y, rect))
                        return false;
                }
                for (int j = 0; j < debugPoints.Length; j++)
                {
                    if (!rect.PointIsInside(debugPoints[j].X, debugPoints[j].Y))
                        return false;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>     
        /// Determines whether the text crosses or is inside a rectangle.     
        /// </summary>     
        /// <param name="shape"> The text. </param>     
        /// <param name="rect"> The rectangle. </param>      
        /// <returns> True if the text crosses the rectangle or is inside the rectangle; otherwise, false. </returns>   
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // Returns true as soon as any segment crosses or lies inside, or any isolated point
            // lies inside.
            IxtadorText text = shape as IxtadorText;
            Matrix transform = new Matrix();
            transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
            transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);

            int[] data =text.GetLoadedData();
            PointF[] debugPoints;
            PointF[] segmentPoints = LogoUtil.ConvertCbnToPoints(data, transform, out debugPoints);
            transform.Dispose();

            // Check each line to see if it crosses the rectangle
            for (int i = 0; i < segmentPoints.Length; i +=2)
            {
                PointF segmentPoint1 = segmentPoints[i];
                PointF segmentPoint2 = segmentPoints[i + 1];
                if (RectangleUtil.CrossesRectangle(segmentPoint1.X, segmentPoint1.Y, segmentPoint2.X, segmentPoint2.Y, rect) || 
                    RectangleUtil.InsideRectangle(segmentPoint1.X, segmentPoint1.Y, segmentPoint2.X, segmentPoint2.Y, rect))
                    return true;
            }
            for (int j = 0; j < debugPoints.Length; j++)
            {
                if (rect.PointIsInside(debugPoints[j].X, debugPoints[j].Y))
                    return true;
            }
            return false;
        }

        /// <summary>     
        /// Finds the shortest distance from a given point to a text.     
        /// </summary>    
        /// <param name="shape"> The text. </param>    
        /// <param name="point"> The given point. </param>     
        /// <returns> The shortest distance between from the point to the text. </returns>   
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            // Distances are compared squared, and the square root is taken once at the end.
            IxtadorText text = shape as IxtadorText;
            float minDistance = float.PositiveInfinity;
            // Returns -1 when the text has no segments and no isolated points.
            float result = -1;

            Matrix transform = new Matrix();
            transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
            transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
            
            int[] data = text.GetLoadedData();
            PointF[] debugPoints;
            PointF[] segmentPoints = LogoUtil.ConvertCbnToPoints(data, transform, out debugPoints);
            transform.Dispose();

            // Check to see if the shape has any segments
            if (segmentPoints.Length > 0 || debugPoints.Length > 0)
            {
                // Check each line for between point and line distance
                for (int i = 0; i < segmentPoints.Length; i += 2)
                {
                    float segmentPoint1X = segmentPoints[i].X;
                    float segmentPoint1Y = segmentPoints[i].Y;
                    float diffX = segmentPoints[i + 1].X - segmentPoint1X;
                    float diffY = segmentPoints[i + 1].Y - segmentPoint1Y;
                    float diffPDot1X = point.X - segmentPoint1X;
                    float diffPDot1Y = point.Y - segmentPoint1Y;
                    float innerProduct = diffX * diffPDot1X + diffY * diffPDot1Y;
                    // The foot of the perpendicular is clamped to the segment. A projection at or
                    // before the start uses the start, and one at or past the end uses the end.
                    float normSquared = diffX * diffX + diffY * diffY;
                    float r = 0;
                    if (innerProduct > 0)
                    {
                        // innerProduct below normSquared means r = innerProduct / normSquared is
                        // under 1. The foot is then before the far end.
                        r = normSquared > innerProduct ? innerProduct / normSquared : 1;
                    }
                    // This is the squared distance from the point to its foot on the
                    // segment, at start + r * direction.
                    float tempDistance = ((r * diffX + segmentPoint1X - point.X) * (r * diffX + segmentPoint1X - point.X) 
                        + (r * diffY + segmentPoint1Y - point.Y) * (r * diffY + segmentPoint1Y - point.Y));
                    if (minDistance > tempDistance)
                        minDistance = tempDistance;
                }

                ar.kk();
                // Check each debug point for between point distance
                for (int j = 0; j < debugPoints.Length; j++)
                {
                    float tempDistance = (point.X - debugPoints[j].X) * (point.X - debugPoints[j].X) 
                        + (point.Y - debugPoints[j].Y) * (point.Y - debugPoints[j].Y);
                    if (minDistance > tempDistance)
                        minDistance = tempDistance;
                }

                // minDistance now holds the smallest squared distance to any segment or isolated
                // point.
                result = (float)Math.Sqrt(minDistance);
            }
            return result;
        }

        /// <summary>     
        /// Gets the closest point on a text from a given point.    
        /// </summary>     
        /// <param name="shape"> The text. </param>     
        /// <param name="point"> The given point. </param>     
        /// <returns> The closest point. </returns>   
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            // Not supported for IxtadorText
            return null;
        }
        
        #region Boundary Methods


        /// <summary>     
        /// Gets the minimum x-coordinate of the boundary of a text.
        /// </summary>     
        /// <param name="shape"> The text. </param>    
        /// <param name="minimumX"> (OUT) The minimum x-coordinate of the boundary of a text.</param>  
        /// <returns> True of the operation is successful; otherwise, false. </returns>   
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            // The box is taken from the stored corners of the text outline. If either corner is
            // missing, the method returns false and leaves minimumX unchanged.
            IxtadorText text = shape as IxtadorText;
            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                IxtadorPoint[] borderPoints = new IxtadorPoint[4];
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                // All four corners are transformed, not just the two stored ones. Rotation and
                // shear can move any of them to the extreme, so the result is the axis-aligned box
                // around the turned outline box.
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                // The corners go through the same pose matrix as the outline, so the bounds follow
                // the displayed text.
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get x-coordinates of the border points
                float minX = float.PositiveInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (minX > point.X) minX = point.X;
                }

                minimumX = minX;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        /// <summary>     
        /// Gets the minimum y-coordinate of the boundary of a text.     
        /// </summary>     
        /// <param name="shape"> The text. </param>     
        /// <param name="minimumY"> (OUT) The minimum y-coordinate of the boundary of a text.</param>    
        /// <returns> True of the operation is successful; otherwise, false. </returns>   
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            // If a stored corner is missing, the method returns false and leaves minimumY
            // unchanged.
            IxtadorText text = shape as IxtadorText;
            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                IxtadorPoint[] borderPoints = new IxtadorPoint[4];
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get y-coordinates of the border points
                float minY = float.PositiveInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (minY > point.Y) minY = point.Y;
                }
                
                minimumY = minY;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        /// <summary>     
        /// Gets the maximum x-coordinate of the boundary of a text.    
        /// </summary>    
        /// <param name="shape"> The text. </param>     
        /// <param name="maximumX"> (OUT) The maximum x-coordinate of the boundary of a text.</param>   
        /// <returns> True of the operation is successful; otherwise, false. </returns>   
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            // If a stored corner is missing, the method returns false and leaves maximumX
            // unchanged.
            IxtadorText text = shape as IxtadorText;
            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                IxtadorPoint[] borderPoints = new IxtadorPoint[4];
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get x-coordinates of the border points
                float maxX = float.NegativeInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (maxX < point.X) maxX = point.X;
                }
                
                maximumX = maxX;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        /// <summary>     
        /// Gets the maximum y-coordinate of the boundary of a text.     
        /// </summary>    
        /// <param name="shape"> The text. </param>     
        /// <param name="maximumY"> (OUT) The maximum y-coordinate of the boundary of a text.</param>   
        /// <returns> True of the operation is successful; otherwise, false. </returns>   
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            // If a stored corner is missing, the method returns false and leaves maximumY
            // unchanged.
            IxtadorText text = shape as IxtadorText;
            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                IxtadorPoint[] borderPoints = new IxtadorPoint[4];
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get y-coordinates of the border points
                float maxY = float.NegativeInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (maxY < point.Y) maxY = point.Y;
                }

                maximumY = maxY;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        /// <summary>     
        /// Gets the lower left corner of the minimum rectangle boundary of a text.     
        /// </summary>    
        /// <param name="shape"> The text. </param>     
        /// <param name="lowerLeftCorner"> (OUT) The lower left corner of the minimum rectangle boundary of a text. </param>    
        /// <returns> True if the operation is successful; otherwise, false. </returns>  
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            // The result is written into the caller's point. On false, that point is left as it
            // was.
            IxtadorText text = shape as IxtadorText;
            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                IxtadorPoint[] borderPoints = new IxtadorPoint[4];
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get coordinates of the border points
                float minX = float.PositiveInfinity;
                float minY = float.PositiveInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (minX > point.X) minX = point.X;
                    if (minY > point.Y) minY = point.Y;
                }


                lowerLeftCorner.X = minX;
                lowerLeftCorner.Y = minY;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        /// <summary>     
        /// Gets the upper right corner of the minimum rectangle boundary of a text.    
        /// </summary>     
        /// <param name="shape"> The text. </param>    
        /// <param name="upperRightCorner"> (OUT) The upper right corner of the minimum rectangle boundary of a text.</param>   
        /// <returns> True if the operation is successful; otherwise, false. </returns>   
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            // The result is written into the caller's point. On false, that point is left as it
            // was.
            IxtadorText text = shape as IxtadorText;
            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                IxtadorPoint[] borderPoints = new IxtadorPoint[4];
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get coordinates of the border points
                float maxX = float.NegativeInfinity;
                float maxY = float.NegativeInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (maxX < point.X) maxX = point.X;
                    if (maxY < point.Y) maxY = point.Y;
                }
                
                upperRightCorner.X = maxX;
                upperRightCorner.Y = maxY;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        /// <summary>     
        /// Gets the boundary of the minimum rectangle boundary of a text.     
        /// </summary>    
        /// <param name="shape"> The text. </param>    
        /// <param name="shapeBoundary"> (OUT) The shape boundary. </param>    
        /// <returns> True if the operation is successful; otherwise, false. </returns>   
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            // Writes into the caller's rectangle corner points. This computes the same bounds as
            // the single-value methods above, in one pass.
            IxtadorText text = shape as IxtadorText;
            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                IxtadorPoint[] borderPoints = new IxtadorPoint[4];
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get coordinates of the border points
                float minX = float.PositiveInfinity;
                float minY = float.PositiveInfinity;
                float maxX = float.NegativeInfinity;
                float maxY = float.NegativeInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (minX > point.X) minX = point.X;
                    if (minY > point.Y) minY = point.Y;
                    if (maxX < point.X) maxX = point.X;
                    if (maxY < point.Y) maxY = point.Y;
                }

                shapeBoundary.LowerLeftPoint.X = minX;
                shapeBoundary.LowerLeftPoint.Y = minY;
                shapeBoundary.UpperRightPoint.X = maxX;
                shapeBoundary.UpperRightPoint.Y = maxY;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        /// <summary>     
        /// Gets the width of the minimum rectangle boundary of a text.     
        /// </summary>    
        /// <param name="shape"> The text. </param>     
        /// <param name="width"> (OUT) the width. </param>      
        /// <returns> True if the operation is successful; otherwise, false. </returns>   
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            // The width is never negative, because it is measured across the axis-aligned box of
            // the four transformed corners.
            IxtadorText text = shape as IxtadorText;
            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                IxtadorPoint[] borderPoints = new IxtadorPoint[4];
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get x-coordinates of the border points
                float minX = float.PositiveInfinity;
                float maxX = float.NegativeInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (minX > point.X) minX = point.X;
                    if (maxX < point.X) maxX = point.X;
                }
               
                width = maxX - minX;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        /// <summary>     
        /// Gets the height of the minimum rectangle boundary of a text.     
        /// </summary>     
        /// <param name="shape"> The text. </param>     
        /// <param name="height"> (OUT) The height. </param>     
        /// <returns> True if the operation is successful; otherwise, false. </returns>   
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            // The height is never negative. On false, height is left unchanged.
            IxtadorText text = shape as IxtadorText;
            IxtadorPoint[] borderPoints = new IxtadorPoint[4];

            if (text.CbnLowerLeft != null && text.CbnUpperRight != null)
            {
                // Get border points
                Matrix transform = new Matrix();
                transform.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                transform.Shear(((float)Math.Tan(text.ItalicAngle)), 0, MatrixOrder.Append);
                transform.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                transform.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);
                borderPoints[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
                borderPoints[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
                borderPoints[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
                borderPoints[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
                PointUtil.TransformPoints(transform, borderPoints);
                transform.Dispose();

                // Get y-coordinates of the border points
                float minY = float.PositiveInfinity;
                float maxY = float.NegativeInfinity;
                foreach (IxtadorPoint point in borderPoints)
                {
                    if (minY > point.Y) minY = point.Y;
                    if (maxY < point.Y) maxY = point.Y;
                }

                height = maxY - minY;
                return true; // Operation successful
            }
            return false; // Operation failed
        }

        #endregion


    }
}
