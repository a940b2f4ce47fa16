/*
 * Places a logo shape in world coordinates and answers the geometric questions the shape framework
 * asks of it: moving, rotating and scaling it, hit and rectangle tests, distance to a point, and
 * bounding boxes. A logo is described by a Location, a baseline angle (LogoAngle), an ItalicAngle
 * shear, a signed Width and Height, an optional horizontal flip, and an outline in CbnData whose
 * local box runs from CbnLowerLeftCorner to CbnUpperRightCorner. GetMatrix maps that local box
 * onto the Width by Height frame and places it; TraceOutline walks CbnData through that matrix and
 * hands each chord and point to a visitor. The rectangle and distance queries supply these
 * visitors as lambdas that write into captured locals. Edits and bounds ignore the outline and
 * work on three or four frame corners built from Location, Width, Height and the two angles; edits
 * then rewrite those fields from the moved corners.
 */
using System;
using System.Drawing.Drawing2D;
using Lorderia.Framework.Util;
using Lorderia.Framework.Factory;


namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of logos; every method works on the
    /// logo passed in and expects it to be a LorderiaLogo.
    /// </summary>
    [Serializable]
    public sealed class LogoManipulator : IShapeManipulator
    {
        /// <summary>
        /// Receives one outline point already in world coordinates; returning true makes
        /// TraceOutline stop at once.
        /// </summary>
        private delegate bool PointVisitor(float x, float y);
        /// <summary>
        /// Receives one chord in world coordinates, with the new end point first and the previous
        /// point second; returning true makes TraceOutline stop at once.
        /// </summary>
        private delegate bool SegmentVisitor(float x1, float y1, float x2, float y2);



        /// <summary>
        /// Tells the framework that this manipulator handles logo shapes.
        /// </summary>
        public LorderiaManipulatorType ManipulatorType { get { return LorderiaManipulatorType.Logo; } }

        /// <summary>
        /// Turns two angles in radians into a signed sweep that follows the given direction by
        /// shifting endAngle in steps of 2π. Clockwise sweeps come out in (−2π, 0] and
        /// counterclockwise sweeps in [0, 2π).
        /// </summary>
        private float ArcSweep(LogoArcDirection t_LogoArcDir, float startAngle, float endAngle) {
            // Stays 0 for any direction value other than the two handled below, and also when the
            // end angle already equals the start angle.
            float sweep = 0f;
            switch (t_LogoArcDir) {
                case LogoArcDirection.Clockwise:
                    // The first loop lifts end to at least start and the second drops it to at
                    // most start, leaving it within one turn below start. Example: start 0, end
                    // π/2 gives end −3π/2, so the sweep is −3π/2.
                    while (endAngle < startAngle) {
                        endAngle += 6.28318548f;
                    }
                    while (endAngle > startAngle) {
                        endAngle -= 6.28318548f;
                    }
                    sweep = endAngle - startAngle;
                    break;
                case LogoArcDirection.Counterclockwise:
                    // Mirror of the clockwise case. Example: start 0, end π/2: the first loop
                    // moves end to −3π/2 and the second brings it back to π/2, so the sweep is
                    // π/2.
                    while (endAngle > startAngle) {
                        endAngle -= 6.28318548f;
                    }
                    while (endAngle < startAngle) {
                        endAngle += 6.28318548f;
                    }
                    sweep = endAngle - startAngle;
                    break;
            }
            return sweep;
        }

        /// <summary>
        /// Builds the local-to-world matrix for the outline, or returns null when either local
        /// corner is missing, so callers must check the corners first. Every step uses
        /// MatrixOrder.Append, so each one acts on the result of the steps before it.
        /// </summary>
        private Matrix GetMatrix(LorderiaLogo t_Etllogo) {
            Matrix result = null;
            if (t_Etllogo.CbnLowerLeftCorner != null && t_Etllogo.CbnUpperRightCorner != null) {
                result = new Matrix();
                // Moves the local lower-left corner to (0,0), so the following scale stretches the
                // outline away from that corner.
                result.Translate(0f - t_Etllogo.CbnLowerLeftCorner.X, 0f - t_Etllogo.CbnLowerLeftCorner.Y, MatrixOrder.Append);
                // A zero Width keeps the x scale at 1 and scales only y; a zero Height does the
                // same for x. Example: a local box from (0,0) to (10,5) with Width 20 and Height
                // 10 scales both axes by 2, so (10,5) becomes (20,10).
                if (t_Etllogo.Width == 0f) {
                    result.Scale(1f, t_Etllogo.Height / (t_Etllogo.CbnUpperRightCorner.Y - t_Etllogo.CbnLowerLeftCorner.Y), MatrixOrder.Append);
                } else {
                    if (t_Etllogo.Height == 0f) {
                        result.Scale(t_Etllogo.Width / (t_Etllogo.CbnUpperRightCorner.X - t_Etllogo.CbnLowerLeftCorner.X), 1f, MatrixOrder.Append);
                    } else {
                        result.Scale(t_Etllogo.Width / (t_Etllogo.CbnUpperRightCorner.X - t_Etllogo.CbnLowerLeftCorner.X), t_Etllogo.Height / (t_Etllogo.CbnUpperRightCorner.Y - t_Etllogo.CbnLowerLeftCorner.Y), MatrixOrder.Append);
                    }
                }
                // Maps x to Width − x, mirroring the outline inside the 0..Width band so that the
                // frame stays where it was.
                if (t_Etllogo.FlippedHorizontally) {
                    result.Scale(-1f, 1f, MatrixOrder.Append);
                    result.Translate(t_Etllogo.Width, 0f, MatrixOrder.Append);
                }
                // Shears x by tan(ItalicAngle)·y; with a tangent of 0.2, the point (0,10) becomes
                // (2,10). Matrix.Rotate takes degrees, hence the conversion from radians, and the
                // translation comes last so shear and rotation pivot about Location.
                result.Shear((float)Math.Tan(t_Etllogo.ItalicAngle), 0f, MatrixOrder.Append);
                result.Rotate(t_Etllogo.LogoAngle * 180f / 3.14159274f, MatrixOrder.Append);
                result.Translate(t_Etllogo.Location.X, t_Etllogo.Location.Y, MatrixOrder.Append);
            }
            return result;
        }

        /// <summary>
        /// Walks the outline in CbnData, maps each local coordinate through GetMatrix, and reports
        /// chords to visitSegment and single points to visitPoint until a visitor returns true or
        /// the data ends.
        /// </summary>
        private void TraceOutline(LorderiaLogo t_LorderiaLogo, SegmentVisitor visitSegment, PointVisitor visitPoint) {
            // CbnData is a flat float array of records, each starting with a kind value; kinds 40,
            // 41 and 466 take two more values, and kind 42 takes four more.
            float[] cbnData = t_LorderiaLogo.CbnData;
            // Nothing is visited when either local corner is missing, which is the same case in
            // which GetMatrix would return null.
            if (t_LorderiaLogo.CbnLowerLeftCorner != null && t_LorderiaLogo.CbnUpperRightCorner != null) {
                Matrix matrix = GetMatrix(t_LorderiaLogo);
                // Elements come in the order m11, m12, m21, m22, dx, dy; each point below is
                // transformed inline with these six numbers instead of going through
                // TransformPoints.
                float m11 = matrix.Elements[0];
                float m12 = matrix.Elements[1];
                float m21 = matrix.Elements[2];
                float m22 = matrix.Elements[3];
                float offsetX = matrix.Elements[4];
                float offsetY = matrix.Elements[5];
                // cur is the pen position in local units, built up from relative deltas. prev is
                // the world-space start of the next chord and begins at the transformed local
                // origin, so a draw record before any move draws from there.
                float curX = 0f;
                float curY = 0f;
                float prevX = offsetX;
                float prevY = offsetY;
                // The loop steps three values per record; arc records consume two more through the
                // extra advance at the end of their branch. Records of any other kind are skipped
                // as three-value records.
                for (int i = 0; i < cbnData.Length; i += 3) {
                    float x, y;
                    // Kind 41 is a relative line: the pen advances by the delta and one chord runs
                    // from the previous point to the new one.
                    if (cbnData[i] == 41f) {
                        curX += cbnData[i + 1];
                        curY += cbnData[i + 2];
                        x = curX * m11 + curY * m21 + offsetX;
                        y = curX * m12 + curY * m22 + offsetY;
                        if (visitSegment(x, y, prevX, prevY)) {
                            return;
                        }
                        prevX = x;
                        prevY = y;
                    } else {
                        // Kind 40 is a relative move: the pen advances and prev is reset without
                        // calling a visitor, so the next chord starts here.
                        if (cbnData[i] == 40f) {
                            curX += cbnData[i + 1];
                            curY += cbnData[i + 2];
                            prevX = curX * m11 + curY * m21 + offsetX;
                            prevY = curX * m12 + curY * m22 + offsetY;
                        } else {
                            // Kind 42 is an arc whose end point and center are both given relative
                            // to the current pen position.
                            if (cbnData[i] == 42f) {
                                float endX = cbnData[i + 1];
                                float endY = cbnData[i + 2];
                                float centerX = cbnData[i + 3];
                                float centerY = cbnData[i + 4];
                                // The direction is decided by LogoUtil.ArcDirection from the
                                // vector center→start, which is the negated center offset, and the
                                // vector center→end.
                                LogoArcDirection t_LogoArcDir = LogoUtil.ArcDirection(0f - centerX, 0f - centerY, endX - centerX, endY - centerY);
                                float absCenterX = curX + centerX;
                                float absCenterY = curY + centerY;
                                // The radius is the distance from the pen to the center, and the
                                // start angle points from the center back to the pen. Example:
                                // center offset (5,0) and end (10,0) give radius 5, start angle π
                                // and end angle 0.
                                float radius = (float)Math.Sqrt(centerX * centerX + centerY * centerY);
                                float startAngle = (float)Math.Atan2(0f - centerY, 0f - centerX);
                                float endAngle = (float)Math.Atan2(endY - centerY, endX - centerX);
                                // Continuing the example: a counterclockwise arc gets sweep π, and
                                // a clockwise arc gets −π, since end goes from 0 up to 2π and then
                                // back down to 0.
                                float sweep = ArcSweep(t_LogoArcDir, startAngle, endAngle);
                                // A zero sweep emits no chords, but the pen still advances to the
                                // arc end below.
                                if (!(sweep == 0f)) {
                                    // The arc is cut into 20 equal chords in local space, and each
                                    // chord end is then transformed. Shear and unequal scale
                                    // therefore act on the chord ends; a sweep of π gives chords
                                    // of π/20 each.
                                    float step = sweep / 20f;
                                    float angle = startAngle + step;
                                    float arcX = absCenterX + radius * (float)Math.Cos(startAngle);
                                    float arcY = absCenterY + radius * (float)Math.Sin(startAngle);
                                    // prev is reset to the arc's own start point, so the first
                                    // chord begins on the circle rather than at the previous
                                    // point.
                                    prevX = arcX * m11 + arcY * m21 + offsetX;
                                    prevY = arcX * m12 + arcY * m22 + offsetY;
                                    for (int j = 0; j < 20; j++) {
                                        arcX = absCenterX + radius * (float)Math.Cos(angle);
                                        arcY = absCenterY + radius * (float)Math.Sin(angle);
                                        x = arcX * m11 + arcY * m21 + offsetX;
                                        y = arcX * m12 + arcY * m22 + offsetY;
                                        if (visitSegment(x, y, prevX, prevY)) {
                                            return;
                                        }
                                        angle += step;
                                        prevX = x;
                                        prevY = y;
                                    }
                                }
                                // The pen moves to the end given in the record, while prev stays
                                // at the last computed arc point; the two coincide only when that
                                // end lies on the circle.
                                curX += cbnData[i + 1];
                                curY += cbnData[i + 2];
                                // Together with the loop's step of 3, this skips the two center
                                // values, so an arc record spans five values.
                                i += 2;
                            } else {
                                // Kind 466 is an isolated point: the pen advances and the point
                                // goes to visitPoint; prev is left unchanged, so it does not start
                                // the next chord.
                                if (cbnData[i] == 466f) {
                                    curX += cbnData[i + 1];
                                    curY += cbnData[i + 2];
                                    x = curX * m11 + curY * m21 + offsetX;
                                    y = curX * m12 + curY * m22 + offsetY;
                                    if (visitPoint(x, y)) {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // Releases the GDI+ matrix once the walk has run through all the data.
                matrix.Dispose();
            }
        }

        /// <summary>
        /// True when both local corners exist and either Height is non-zero with a positive local x
        /// extent, or Width is non-zero with a positive local y extent. Every Boundary method
        /// checks this first and returns false when it fails.
        /// </summary>
        private static bool HasValidExtent(LorderiaLogo t_LorderiaLogo) {
            return t_LorderiaLogo.CbnLowerLeftCorner != null && t_LorderiaLogo.CbnUpperRightCorner != null && ((t_LorderiaLogo.Height != 0f && t_LorderiaLogo.CbnUpperRightCorner.X - t_LorderiaLogo.CbnLowerLeftCorner.X > 0f) || (t_LorderiaLogo.Width != 0f && t_LorderiaLogo.CbnUpperRightCorner.Y - t_LorderiaLogo.CbnLowerLeftCorner.Y > 0f));
        }

        /// <summary>
        /// Creates an empty logo through the factory and fills it with Copy from the given shape,
        /// so the result is a separate instance.
        /// </summary>
        public LorderiaShape Clone(LorderiaShape shape) {
            LorderiaShape result = ShapeFactory.CreateShape(LorderiaShapeType.Logo);
            result.Copy(shape);
            return result;
        }

        /// <summary>
        /// Every edit follows the same pattern: build the frame points origin, widthEnd and
        /// heightEnd from the current fields, apply the same change to all three, then derive
        /// Location, LogoAngle, ItalicAngle, Width and Height back from the changed points.
        /// </summary>
        public void Move(LorderiaShape shape, float dx, float dy) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            // Each point is cloned separately so that moving it never changes Location itself.
            LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            // widthEnd is the end of the baseline: Width units along the x axis, then turned by
            // LogoAngle about origin.
            LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            widthEnd.Move(lorderiaLogo.Width, 0f);
            widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            // heightEnd is the top of the slanted side, at (Height·tan(ItalicAngle), Height)
            // before rotation; Height 10 with a tangent of 0.2 puts it at (2,10).
            heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
            heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            // A shift moves all three points by the same amount, so angles and lengths change only
            // by rounding.
            origin.Move(dx, dy);
            widthEnd.Move(dx, dy);
            heightEnd.Move(dx, dy);
            // The signs are saved here because distances are never negative, and they are restored
            // after Width and Height are recomputed.
            bool widthNegative = lorderiaLogo.Width < 0f;
            bool heightNegative = lorderiaLogo.Height < 0f;
            lorderiaLogo.SetLocation(origin);
            // Width still holds its old value here. When it is negative, widthEnd lies behind
            // origin, so the angle is taken from widthEnd to origin to keep LogoAngle pointing the
            // same way as before rather than reversed.
            if (lorderiaLogo.Width < 0f) {
                lorderiaLogo.LogoAngle = widthEnd.DirectionAngleTo(origin);
            } else {
                lorderiaLogo.LogoAngle = origin.DirectionAngleTo(widthEnd);
            }
            // heightEnd sits at π/2 − ItalicAngle from the baseline, so π/2 minus its direction
            // relative to LogoAngle gives the italic angle back. An upright side, at exactly π/2
            // from the baseline, gives 0.
            lorderiaLogo.ItalicAngle = 0f - (origin.DirectionAngleTo(heightEnd) - lorderiaLogo.LogoAngle - 1.57079637f);
            if (widthNegative) {
                lorderiaLogo.Width = 0f - origin.DistanceTo(widthEnd);
            } else {
                lorderiaLogo.Width = origin.DistanceTo(widthEnd);
            }
            if (heightNegative) {
                // Height is rebuilt with PointUtil.DistanceToProjection from origin along the new
                // LogoAngle to heightEnd, and the saved sign is put back.
                lorderiaLogo.Height = 0f - PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            } else {
                lorderiaLogo.Height = PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            }
        }

        /// <summary>
        /// Same rebuild as Move, except that the three frame points are turned by angle through
        /// LorderiaPoint.Rotate without an explicit center.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            widthEnd.Move(lorderiaLogo.Width, 0f);
            widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
            heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            origin.Rotate(angle);
            widthEnd.Rotate(angle);
            heightEnd.Rotate(angle);
            bool widthNegative = lorderiaLogo.Width < 0f;
            bool heightNegative = lorderiaLogo.Height < 0f;
            lorderiaLogo.SetLocation(origin);
            if (lorderiaLogo.Width < 0f) {
                lorderiaLogo.LogoAngle = widthEnd.DirectionAngleTo(origin);
            } else {
                lorderiaLogo.LogoAngle = origin.DirectionAngleTo(widthEnd);
            }
            lorderiaLogo.ItalicAngle = -(float)(origin.DirectionAngleTo(heightEnd) - lorderiaLogo.LogoAngle - Math.PI / 2);
            if (widthNegative) {
                lorderiaLogo.Width = 0f - origin.DistanceTo(widthEnd);
            } else {
                lorderiaLogo.Width = origin.DistanceTo(widthEnd);
            }
            if (heightNegative) {
                lorderiaLogo.Height = 0f - PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            } else {
                lorderiaLogo.Height = PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            }
        }

        /// <summary>
        /// Same rebuild as Move, except that the three frame points are turned by angle about
        /// refPoint.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            widthEnd.Move(lorderiaLogo.Width, 0f);
            widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
            heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            origin.Rotate(angle, refPoint);
            widthEnd.Rotate(angle, refPoint);
            heightEnd.Rotate(angle, refPoint);
            bool widthNegative = lorderiaLogo.Width < 0f;
            bool heightNegative = lorderiaLogo.Height < 0f;
            lorderiaLogo.SetLocation(origin);
            if (lorderiaLogo.Width < 0f) {
                lorderiaLogo.LogoAngle = widthEnd.DirectionAngleTo(origin);
            } else {
                lorderiaLogo.LogoAngle = origin.DirectionAngleTo(widthEnd);
            }
            lorderiaLogo.ItalicAngle = -(float)(origin.DirectionAngleTo(heightEnd) - lorderiaLogo.LogoAngle - Math.PI / 2);
            if (widthNegative) {
                lorderiaLogo.Width = 0f - origin.DistanceTo(widthEnd);
            } else {
                lorderiaLogo.Width = origin.DistanceTo(widthEnd);
            }
            if (heightNegative) {
                lorderiaLogo.Height = 0f - PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            } else {
                lorderiaLogo.Height = PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            }
        }

        /// <summary>
        /// Same rebuild as Move, except that the three frame points are scaled by one factor
        /// through LorderiaPoint.Scale.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleFactor) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            widthEnd.Move(lorderiaLogo.Width, 0f);
            widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
            heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            origin.Scale(scaleFactor);
            widthEnd.Scale(scaleFactor);
            heightEnd.Scale(scaleFactor);
            bool widthNegative = lorderiaLogo.Width < 0f;
            bool heightNegative = lorderiaLogo.Height < 0f;
            lorderiaLogo.SetLocation(origin);
            if (lorderiaLogo.Width < 0f) {
                lorderiaLogo.LogoAngle = widthEnd.DirectionAngleTo(origin);
            } else {
                lorderiaLogo.LogoAngle = origin.DirectionAngleTo(widthEnd);
            }
            lorderiaLogo.ItalicAngle = -(float)(origin.DirectionAngleTo(heightEnd) - lorderiaLogo.LogoAngle - Math.PI / 2);
            if (widthNegative) {
                lorderiaLogo.Width = 0f - origin.DistanceTo(widthEnd);
            } else {
                lorderiaLogo.Width = origin.DistanceTo(widthEnd);
            }
            if (heightNegative) {
                lorderiaLogo.Height = 0f - PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            } else {
                lorderiaLogo.Height = PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            }
            // Negating both Width and Height and adding π leaves every frame point where it is,
            // because −W·(cos(a+π), sin(a+π)) equals W·(cos a, sin a), and the same holds for the
            // height side. So this step changes only which signs carry the reversal.
            if (scaleFactor < 0f) {
                lorderiaLogo.Width = 0f - lorderiaLogo.Width;
                lorderiaLogo.LogoAngle += 3.14159274f;
                lorderiaLogo.Height = 0f - lorderiaLogo.Height;
            }
        }

        /// <summary>
        /// Same rebuild as Move, except that the frame points are scaled by separate x and y
        /// factors.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            widthEnd.Move(lorderiaLogo.Width, 0f);
            widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
            heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            origin.Scale(scaleX, scaleY);
            widthEnd.Scale(scaleX, scaleY);
            heightEnd.Scale(scaleX, scaleY);
            bool widthNegative = lorderiaLogo.Width < 0f;
            bool heightNegative = lorderiaLogo.Height < 0f;
            lorderiaLogo.SetLocation(origin);
            if (lorderiaLogo.Width < 0f) {
                lorderiaLogo.LogoAngle = widthEnd.DirectionAngleTo(origin);
            } else {
                lorderiaLogo.LogoAngle = origin.DirectionAngleTo(widthEnd);
            }
            lorderiaLogo.ItalicAngle = -(float)(origin.DirectionAngleTo(heightEnd) - lorderiaLogo.LogoAngle - Math.PI / 2);
            if (widthNegative) {
                lorderiaLogo.Width = 0f - origin.DistanceTo(widthEnd);
            } else {
                lorderiaLogo.Width = origin.DistanceTo(widthEnd);
            }
            if (heightNegative) {
                lorderiaLogo.Height = 0f - PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            } else {
                lorderiaLogo.Height = PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            }
            // Negating Width while adding π keeps widthEnd in place. If scaleY is negative too,
            // Height is negated as well, and the pair of steps together leaves all three points
            // unchanged, as in the uniform case.
            if (scaleX < 0f) {
                lorderiaLogo.Width = 0f - lorderiaLogo.Width;
                lorderiaLogo.LogoAngle += 3.14159274f;
            }
            if (scaleY < 0f) {
                lorderiaLogo.Height = 0f - lorderiaLogo.Height;
            }
        }

        /// <summary>
        /// Same rebuild as Move, except that the frame points are scaled by separate factors about
        /// refPoint; the sign handling afterwards matches the overload without a reference point.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            widthEnd.Move(lorderiaLogo.Width, 0f);
            widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
            heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
            heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
            origin.Scale(scaleX, scaleY, refPoint);
            widthEnd.Scale(scaleX, scaleY, refPoint);
            heightEnd.Scale(scaleX, scaleY, refPoint);
            bool widthNegative = lorderiaLogo.Width < 0f;
            bool heightNegative = lorderiaLogo.Height < 0f;
            lorderiaLogo.SetLocation(origin);
            if (lorderiaLogo.Width < 0f) {
                lorderiaLogo.LogoAngle = widthEnd.DirectionAngleTo(origin);
            } else {
                lorderiaLogo.LogoAngle = origin.DirectionAngleTo(widthEnd);
            }
            lorderiaLogo.ItalicAngle = -(float)(origin.DirectionAngleTo(heightEnd) - lorderiaLogo.LogoAngle - Math.PI / 2);
            if (widthNegative) {
                lorderiaLogo.Width = 0f - origin.DistanceTo(widthEnd);
            } else {
                lorderiaLogo.Width = origin.DistanceTo(widthEnd);
            }
            if (heightNegative) {
                lorderiaLogo.Height = 0f - PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            } else {
                lorderiaLogo.Height = PointUtil.DistanceToProjection(origin, lorderiaLogo.LogoAngle, heightEnd);
            }
            if (scaleX < 0f) {
                lorderiaLogo.Width = 0f - lorderiaLogo.Width;
                lorderiaLogo.LogoAngle += 3.14159274f;
            }
            if (scaleY < 0f) {
                lorderiaLogo.Height = 0f - lorderiaLogo.Height;
            }
        }

        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift) {
            return null;
        }

        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point) {
            return false;
        }

        /// <summary>
        /// Tests the point against the frame rectangle, Width by Height, and not against the
        /// outline. The local box normalization from GetMatrix is not applied here because the
        /// corners are already in Width and Height units.
        /// </summary>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            Matrix matrix = new Matrix();
            // The flip maps x to Width − x, which swaps (0,0) with (Width,0) and (Width,Height)
            // with (0,Height), so the four corners still form the same polygon.
            if (lorderiaLogo.FlippedHorizontally) {
                matrix.Scale(-1f, 1f, MatrixOrder.Append);
                matrix.Translate(lorderiaLogo.Width, 0f, MatrixOrder.Append);
            }
            matrix.Shear((float)Math.Tan(lorderiaLogo.ItalicAngle), 0f, MatrixOrder.Append);
            matrix.Rotate(lorderiaLogo.LogoAngle * 180f / 3.14159274f, MatrixOrder.Append);
            matrix.Translate(lorderiaLogo.Location.X, lorderiaLogo.Location.Y, MatrixOrder.Append);
            // The corners go round the frame in order: origin, baseline end, far corner, then top
            // of the slanted side.
            System.Drawing.PointF[] corners = new System.Drawing.PointF[4];
            corners[0].X = 0f;
            corners[3].X = 0f;
            corners[1].X = lorderiaLogo.Width;
            corners[2].X = lorderiaLogo.Width;
            corners[0].Y = 0f;
            corners[1].Y = 0f;
            corners[2].Y = lorderiaLogo.Height;
            corners[3].Y = lorderiaLogo.Height;
            matrix.TransformPoints(corners);
            bool inside = false;
            // prev starts at the last corner so that the first edge tested closes the polygon.
            int prev = corners.Length - 1;
            // The matrix can be disposed here because corners already holds the transformed
            // values.
            matrix.Dispose();
            for (int i = 0; i < 4; i++) {
                float prevX = corners[prev].X;
                float prevY = corners[prev].Y;
                float curX = corners[i].X;
                float curY = corners[i].Y;
                // An even-odd ray cast to the left: each edge that straddles point.Y and whose
                // crossing lies to the right of the point toggles the state. Horizontal edges are
                // skipped to avoid dividing by zero; an edge includes its lower end and excludes its
                // upper end, so a corner level with the point counts once. Points exactly on an
                // edge may fall either way.
                if (prevY != curY && (point.Y < prevY && point.Y >= curY || (point.Y < curY && point.Y >= prevY)) && point.X < (point.Y - prevY) * (prevX - curX) / (prevY - curY) + prevX) {
                    inside = !inside;
                }
                prev = i;
            }
            // The result is only Inside or Outside; this method never reports any other location.
            if (inside) {
                return PointLocation.Inside;
            }
            return PointLocation.Outside;
        }

        /// <summary>
        /// True as soon as any outline chord crosses the rectangle; isolated points are ignored
        /// because their visitor always returns false. Missing corners or empty data give false.
        /// </summary>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect) {
            bool crosses = false;
            LorderiaLogo lorderiaLogo = shape as LorderiaLogo;
            if (lorderiaLogo.CbnLowerLeftCorner != null && lorderiaLogo.CbnUpperRightCorner != null) {
                TraceOutline(lorderiaLogo,
                    (x1, y1, x2, y2) => {
                        // The visitor stops the walk on the first crossing, so the captured flag
                        // is left true only when a chord crossed.
                        crosses = RectangleUtil.CrossesRectangle(x1, y1, x2, y2, rect);
                        return crosses;
                    },
                    (x, y) => false);
            }
            return crosses;
        }

        /// <summary>
        /// Stops at the first segment or point that lies outside, so the result is true only when
        /// every element is inside.
        /// </summary>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect) {
            // Starts false, so missing corners or an outline with no chords and no points also
            // give false.
            bool inside = false;
            LorderiaLogo lorderiaLogo = shape as LorderiaLogo;
            if (lorderiaLogo.CbnLowerLeftCorner != null && lorderiaLogo.CbnUpperRightCorner != null) {
                TraceOutline(lorderiaLogo,
                    (x1, y1, x2, y2) => {
                        // Returning !inside stops the walk at the first element outside, with the
                        // flag left false; if every element is inside, the last one leaves it
                        // true.
                        inside = RectangleUtil.InsideRectangle(x1, y1, x2, y2, rect);
                        return !inside;
                    },
                    (x, y) => {
                        inside = rect.PointIsInside(x, y);
                        return !inside;
                    });
            }
            return inside;
        }

        /// <summary>
        /// True as soon as any chord crosses or lies inside the rectangle, or any isolated point
        /// lies inside it; the walk stops at that first hit.
        /// </summary>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect) {
            bool hit = false;
            LorderiaLogo lorderiaLogo = shape as LorderiaLogo;
            if (lorderiaLogo.CbnLowerLeftCorner != null && lorderiaLogo.CbnUpperRightCorner != null) {
                TraceOutline(lorderiaLogo,
                    (x1, y1, x2, y2) => {
                        // Each chord is first checked for a crossing and then for full
                        // containment; the second check runs only when the first is false.
                        hit = RectangleUtil.CrossesRectangle(x1, y1, x2, y2, rect) || RectangleUtil.InsideRectangle(x1, y1, x2, y2, rect);
                        return hit;
                    },
                    (x, y) => {
                        hit = rect.PointIsInside(x, y);
                        return hit;
                    });
            }
            return hit;
        }

        /// <summary>
        /// Returns the smallest distance from the point to any outline chord or isolated point,
        /// visiting every element.
        /// </summary>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point) {
            // With no elements, or with missing corners, the minimum stays +Infinity and so does
            // the returned square root.
            float minDistanceSquared = float.PositiveInfinity;
            float pointX = point.X;
            float pointY = point.Y;
            LorderiaLogo lorderiaLogo = shape as LorderiaLogo;
            if (lorderiaLogo.CbnLowerLeftCorner != null && lorderiaLogo.CbnUpperRightCorner != null) {
                TraceOutline(lorderiaLogo,
                    (x1, y1, x2, y2) => {
                        // Squared distances are compared so that only one square root is taken, at
                        // the end; both visitors return false so that the walk covers the whole
                        // outline.
                        float distanceSquared = PointUtil.ShortestDistanceSquared(pointX, pointY, x1, y1, x2, y2);
                        if (distanceSquared < minDistanceSquared) {
                            minDistanceSquared = distanceSquared;
                        }
                        return false;
                    },
                    (x, y) => {
                        float distanceSquared = PointUtil.DistanceSquared(pointX, pointY, x, y);
                        if (distanceSquared < minDistanceSquared) {
                            minDistanceSquared = distanceSquared;
                        }
                        return false;
                    });
            }
            return (float)Math.Sqrt(minDistanceSquared);
        }

        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point) {
            return null;
        }

        /// <summary>
        /// Computes the smallest x over the four frame corners instead of the outline. When
        /// HasValidExtent fails, it returns false and leaves minimumX as the caller passed it.
        /// </summary>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                // The far corner combines the baseline and slanted-side offsets. With Location
                // (0,0), LogoAngle 0, Width 10, Height 5 and a tangent of 0.2, the corners are
                // (0,0), (10,0), (1,5) and (11,5).
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                // The minimum over the four corners is taken by starting at +Infinity; in the
                // example above it is 0.
                minimumX = float.PositiveInfinity;
                if (origin.X < minimumX) {
                    minimumX = origin.X;
                }
                if (widthEnd.X < minimumX) {
                    minimumX = widthEnd.X;
                }
                if (farCorner.X < minimumX) {
                    minimumX = farCorner.X;
                }
                if (heightEnd.X < minimumX) {
                    minimumX = heightEnd.X;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same four corners as BoundaryMinimumX, reduced to the smallest y; on failure minimumY is
        /// left untouched.
        /// </summary>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                minimumY = float.PositiveInfinity;
                if (origin.Y < minimumY) {
                    minimumY = origin.Y;
                }
                if (widthEnd.Y < minimumY) {
                    minimumY = widthEnd.Y;
                }
                if (farCorner.Y < minimumY) {
                    minimumY = farCorner.Y;
                }
                if (heightEnd.Y < minimumY) {
                    minimumY = heightEnd.Y;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same four corners, reduced to the largest x; in the example with a tangent of 0.2 this
        /// is 11.
        /// </summary>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                maximumX = float.NegativeInfinity;
                if (origin.X > maximumX) {
                    maximumX = origin.X;
                }
                if (widthEnd.X > maximumX) {
                    maximumX = widthEnd.X;
                }
                if (farCorner.X > maximumX) {
                    maximumX = farCorner.X;
                }
                if (heightEnd.X > maximumX) {
                    maximumX = heightEnd.X;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same four corners, reduced to the largest y; in the same example this is 5.
        /// </summary>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                maximumY = float.NegativeInfinity;
                if (origin.Y > maximumY) {
                    maximumY = origin.Y;
                }
                if (widthEnd.Y > maximumY) {
                    maximumY = widthEnd.Y;
                }
                if (farCorner.Y > maximumY) {
                    maximumY = farCorner.Y;
                }
                if (heightEnd.Y > maximumY) {
                    maximumY = heightEnd.Y;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the smallest x and the smallest y of the four frame corners into the caller's
        /// point, and leaves the point unchanged when it returns false.
        /// </summary>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                float minX = float.PositiveInfinity;
                if (origin.X < minX) {
                    minX = origin.X;
                }
                if (widthEnd.X < minX) {
                    minX = widthEnd.X;
                }
                if (farCorner.X < minX) {
                    minX = farCorner.X;
                }
                if (heightEnd.X < minX) {
                    minX = heightEnd.X;
                }
                float minY = float.PositiveInfinity;
                if (origin.Y < minY) {
                    minY = origin.Y;
                }
                if (widthEnd.Y < minY) {
                    minY = widthEnd.Y;
                }
                if (farCorner.Y < minY) {
                    minY = farCorner.Y;
                }
                if (heightEnd.Y < minY) {
                    minY = heightEnd.Y;
                }
                lowerLeftCorner.X = minX;
                lowerLeftCorner.Y = minY;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the largest x and the largest y of the four frame corners into the caller's
        /// point, and leaves the point unchanged when it returns false.
        /// </summary>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                float maxX = float.NegativeInfinity;
                if (origin.X > maxX) {
                    maxX = origin.X;
                }
                if (widthEnd.X > maxX) {
                    maxX = widthEnd.X;
                }
                if (farCorner.X > maxX) {
                    maxX = farCorner.X;
                }
                if (heightEnd.X > maxX) {
                    maxX = heightEnd.X;
                }
                float maxY = float.NegativeInfinity;
                if (origin.Y > maxY) {
                    maxY = origin.Y;
                }
                if (widthEnd.Y > maxY) {
                    maxY = widthEnd.Y;
                }
                if (farCorner.Y > maxY) {
                    maxY = farCorner.Y;
                }
                if (heightEnd.Y > maxY) {
                    maxY = heightEnd.Y;
                }
                upperRightCorner.X = maxX;
                upperRightCorner.Y = maxY;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the caller's rectangle with the axis-aligned box around the four frame corners, so
        /// for a rotated or slanted frame the box is larger than the frame itself.
        /// </summary>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                float minX = float.PositiveInfinity;
                if (origin.X < minX) {
                    minX = origin.X;
                }
                if (widthEnd.X < minX) {
                    minX = widthEnd.X;
                }
                if (farCorner.X < minX) {
                    minX = farCorner.X;
                }
                if (heightEnd.X < minX) {
                    minX = heightEnd.X;
                }
                float minY = float.PositiveInfinity;
                if (origin.Y < minY) {
                    minY = origin.Y;
                }
                if (widthEnd.Y < minY) {
                    minY = widthEnd.Y;
                }
                if (farCorner.Y < minY) {
                    minY = farCorner.Y;
                }
                if (heightEnd.Y < minY) {
                    minY = heightEnd.Y;
                }
                float maxX = float.NegativeInfinity;
                if (origin.X > maxX) {
                    maxX = origin.X;
                }
                if (widthEnd.X > maxX) {
                    maxX = widthEnd.X;
                }
                if (farCorner.X > maxX) {
                    maxX = farCorner.X;
                }
                if (heightEnd.X > maxX) {
                    maxX = heightEnd.X;
                }
                float maxY = float.NegativeInfinity;
                if (origin.Y > maxY) {
                    maxY = origin.Y;
                }
                if (widthEnd.Y > maxY) {
                    maxY = widthEnd.Y;
                }
                if (farCorner.Y > maxY) {
                    maxY = farCorner.Y;
                }
                if (heightEnd.Y > maxY) {
                    maxY = heightEnd.Y;
                }
                // The result goes into the existing corner points of shapeBoundary instead of a
                // new rectangle.
                shapeBoundary.LowerLeftPoint.X = minX;
                shapeBoundary.LowerLeftPoint.Y = minY;
                shapeBoundary.UpperRightPoint.X = maxX;
                shapeBoundary.UpperRightPoint.Y = maxY;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the x span of the four frame corners; the example with Width 10 and a tangent of
        /// 0.2 gives 11 − 0 = 11.
        /// </summary>
        public bool BoundaryWidth(LorderiaShape shape, ref float width) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                float minX = float.PositiveInfinity;
                if (origin.X < minX) {
                    minX = origin.X;
                }
                if (widthEnd.X < minX) {
                    minX = widthEnd.X;
                }
                if (farCorner.X < minX) {
                    minX = farCorner.X;
                }
                if (heightEnd.X < minX) {
                    minX = heightEnd.X;
                }
                float maxX = float.NegativeInfinity;
                if (origin.X > maxX) {
                    maxX = origin.X;
                }
                if (widthEnd.X > maxX) {
                    maxX = widthEnd.X;
                }
                if (farCorner.X > maxX) {
                    maxX = farCorner.X;
                }
                if (heightEnd.X > maxX) {
                    maxX = heightEnd.X;
                }
                // This difference is never negative, whatever the sign of Width.
                width = maxX - minX;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the y span of the four frame corners; the same example gives 5 − 0 = 5.
        /// </summary>
        public bool BoundaryHeight(LorderiaShape shape, ref float height) {
            LorderiaLogo lorderiaLogo = (LorderiaLogo)shape;
            if (HasValidExtent(lorderiaLogo)) {
                LorderiaPoint origin = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint widthEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                LorderiaPoint farCorner = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                widthEnd.Move(lorderiaLogo.Width, 0f);
                widthEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                LorderiaPoint heightEnd = lorderiaLogo.Location.ToLorderiaPoint().Clone();
                heightEnd.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                heightEnd.Rotate(lorderiaLogo.LogoAngle, origin);
                farCorner.Move(lorderiaLogo.Width, 0f);
                farCorner.Move((float)((double)lorderiaLogo.Height * Math.Tan((double)lorderiaLogo.ItalicAngle)), lorderiaLogo.Height);
                farCorner.Rotate(lorderiaLogo.LogoAngle, origin);
                float minY = float.PositiveInfinity;
                if (origin.Y < minY) {
                    minY = origin.Y;
                }
                if (widthEnd.Y < minY) {
                    minY = widthEnd.Y;
                }
                if (farCorner.Y < minY) {
                    minY = farCorner.Y;
                }
                if (heightEnd.Y < minY) {
                    minY = heightEnd.Y;
                }
                float maxY = float.NegativeInfinity;
                if (origin.Y > maxY) {
                    maxY = origin.Y;
                }
                if (widthEnd.Y > maxY) {
                    maxY = widthEnd.Y;
                }
                if (farCorner.Y > maxY) {
                    maxY = farCorner.Y;
                }
                if (heightEnd.Y > maxY) {
                    maxY = heightEnd.Y;
                }
                // As with the width, the span is never negative, even when Height is negative.
                height = maxY - minY;
                return true;
            }
            return false;
        }

    }
}
