/*
 * Implements the shape operations for a path built from cubic Bezier segments, stored as one
 * control-point list in which neighbouring segments share an end point (points 0-3, 3-6, 6-9 and
 * so on). The public IShapeManipulator members cast the shape to LorderiaBezierPath, walk its
 * segments and combine per-segment answers from private static helpers. Bounds come from the exact
 * extrema of each segment's cubic, found with the quadratic formula on its derivative.
 * Point-on-curve and edge-crossing tests solve cubics through MathUtil.FindRoot, while distance
 * and inside tests sample the curve at a parameter step of 0.01. Move, Rotate and Scale change the
 * given shape's control points in place, Transform and Clone return a new shape, and the Boundary
 * members write into caller-supplied refs, points or rectangles.
 */
using Lorderia.Framework.Factory;
using System;
using System.Drawing;
using System.Collections.Generic;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Shapes.Manipulator
{
  /// <summary>
  /// This class manipulates Bezier Path shape.
  /// </summary>
  /// @uml.dependency   supplier="Lorderia.Framework.Shapes.Manipulator.IShapeManipulator"
  [Serializable()]
  public class BezierPathManipulator : IShapeManipulator
  {



      /// <summary>
      /// <see cref="IShapeManipulator.ManipulatorType"/>
      /// </summary>
      public LorderiaManipulatorType ManipulatorType
      {
          get
          {
              return LorderiaManipulatorType.BezierPath;
          }
      }

      /// <summary>
      /// Calculates the shortest distance between the given point and
      /// the nearest point on the given Bezier path sement.
      /// </summary>
      /// <param name="t_lorderiaPoint1">First control point</param>
      /// <param name="t_lorderiaPoint2">Second control point</param>
      /// <param name="t_lorderiaPoint3">Third control point</param>
      /// <param name="t_lorderiaPoint4">Fourth control point</param>
      /// <param name="t_lorderiaPoint5">Given point</param>
      /// <returns>The shortest distance</returns>
      private static float ShortestDistanceFromPointOfBezier(LorderiaPoint t_lorderiaPoint1, LorderiaPoint t_lorderiaPoint2, LorderiaPoint t_lorderiaPoint3, LorderiaPoint t_lorderiaPoint4, LorderiaPoint t_lorderiaPoint5)
      {
          // The nearest point is not solved for; the segment is sampled at a fixed parameter step
          // of 0.01, so the result is the smallest distance to about a hundred curve points, which
          // can exceed the true distance but never falls below it.
          float step = 0.01f;
          float minimumDistance = float.MaxValue;
          // t accumulates in float and the loop stops before 1, so the end point P3 is not
          // reliably sampled; for inner joins it is still reached as the next segment's P0 at t =
          // 0.
          for (float t = 0; t < 1; t += step)
          {
              // Bernstein form B(t) = (1-t)^3 P0 + 3t(1-t)^2 P1 + 3t^2(1-t) P2 + t^3 P3, evaluated
              // once for x and once for y; at t = 0 it gives P0, and at t = 0.5 it gives (P0 + 3P1
              // + 3P2 + P3) / 8.
              float x = (1-t)*(1-t)*(1-t)*t_lorderiaPoint1.X + 3*t*(1-t)*(1-t)*t_lorderiaPoint2.X + 3*t*t*(1-t)*t_lorderiaPoint3.X + t*t*t*t_lorderiaPoint4.X;
              float y = (1 - t) * (1 - t) * (1 - t) * t_lorderiaPoint1.Y + 3 * t * (1 - t) * (1 - t) * t_lorderiaPoint2.Y + 3 * t * t * (1 - t) * t_lorderiaPoint3.Y + t * t * t * t_lorderiaPoint4.Y;

              float distance = t_lorderiaPoint5.DistanceTo(x, y);
              if (distance < minimumDistance)
              {
                  minimumDistance = distance;
              }
          }
          // Stays float.MaxValue only if no sample produced a smaller distance, which with at
          // least one finite sample cannot happen.
          return minimumDistance;
      }

      /// <summary>
      /// Calculates the minimum x value of a Bezier path segment
      /// with the given control points
      /// </summary>
      /// <param name="t_lorderiaPointOne">First control point</param>
      /// <param name="t_lorderiaPointTwo">Second control point</param>
      /// <param name="t_lorderiaPointThird">Third control point</param>
      /// <param name="t_lorderiaPointFourth">Fourth control point</param>
      /// <returns>Minimum x value of a Bezier path segment</returns>
      private static float MinimumxOfBezierPath(LorderiaPoint t_lorderiaPointOne, LorderiaPoint t_lorderiaPointTwo, LorderiaPoint t_lorderiaPointThird, LorderiaPoint t_lorderiaPointFourth)
      {

          // The four x coordinates are widened to double so the coefficient arithmetic and the
          // quadratic formula below run in double precision.
          double a = t_lorderiaPointOne.X;
          double b = t_lorderiaPointTwo.X;
          double c = t_lorderiaPointThird.X;
          double d = t_lorderiaPointFourth.X;

          // dx1, dx2 and dx3 are the power-basis coefficients of x(t) = dx3 t^3 + dx2 t^2 + dx1 t
          // + a, equal to the Bernstein form: dx1 = 3(b - a), dx2 = 3(a - 2b + c), dx3 = d - 3c +
          // 3b - a.
          double dx1 = 3 * (b - a);
          double dx2 = 3 * (c - b) - dx1;
          double dx3 = d - a - dx1 - dx2;
          // x'(t) = derivation1 t^2 + derivation2 t + derivation3; its roots in [0, 1] are the
          // only interior places where x(t) can reach a minimum, the other candidates being the
          // end points.
          double derivation1 = 3 * dx3;
          double derivation2 = 2 * dx2;
          double derivation3 = dx1;
          // -1 marks "no root": it fails the 0..1 range test below, so when x'(t) has no usable
          // root the minimum comes from the end points alone.
          double d1 = -1;
          double d2 = -1;

          if (derivation1 != 0)
          {
              // Both roots of the quadratic derivative. A negative discriminant makes Math.Sqrt
              // return NaN, and every comparison with NaN is false, so the range tests skip both
              // roots; x(t) is then monotonic and an end point holds the minimum. Example: x
              // values 0, 3, -3, 0 give derivation1 = 54, derivation2 = -54, derivation3 = 9,
              // discriminant 972, and roots about 0.789 and 0.211.
              d1 = (-derivation2 + (Math.Sqrt(derivation2 * derivation2 - 4 * derivation1 * derivation3))) / (2 * derivation1);
              d2 = (-derivation2 - (Math.Sqrt(derivation2 * derivation2 - 4 * derivation1 * derivation3))) / (2 * derivation1);
          }
          else
          {
              if (derivation2 != 0)
              {
                  // The quadratic term vanished, so x'(t) is linear and its single root is stored
                  // in both slots. Example: x values 0, 1, 1, 0 give derivation1 = 0, derivation2
                  // = -6, derivation3 = 3, so the root is 0.5. When derivation2 is also zero,
                  // x'(t) is constant and both slots stay at -1.
                  d1 = -derivation3 / derivation2;
                  d2 = -derivation3 / derivation2;
              }
          }
          // Seeding with positive infinity lets the first end point always replace the value, so
          // P0 and P3 always count as candidates.
          float minimumX = float.PositiveInfinity;
          if (t_lorderiaPointOne.X < minimumX)
          {
              minimumX = t_lorderiaPointOne.X;
          }
          if (t_lorderiaPointFourth.X < minimumX)
          {
              minimumX = t_lorderiaPointFourth.X;
          }
          // Evaluates x(t) at a stationary point inside the segment with the power form.
          // Continuing the 0, 3, -3, 0 example, t of about 0.789 gives x of about -0.87, below
          // both end points at 0, so -0.87 becomes the minimum; the other root, about 0.211, gives
          // about +0.87 and changes nothing.
          if (0 <= d1 && d1 <= 1)
          {
              double x = dx3 * (d1 * d1 * d1) + dx2 * (d1 * d1) + dx1 * d1 + a;
              if (x < minimumX)
              {
                  // The double result is narrowed to float, the method's return type.
                  minimumX = (float) x;
              }
          }
          if (0 <= d2 && d2 <= 1)
          {
              double x = dx3 * (d2 * d2 * d2) + dx2 * (d2 * d2) + dx1 * d2 + a;
              if (x < minimumX)
              {
                  minimumX = (float)x;
              }
          }
          return minimumX;
      }

      /// <summary>
      /// Calculates the minimum y value of a Bezier path segment
      /// with the given control points
      /// </summary>
      /// <param name="t1_lorderiaPoint1">First control point</param>
      /// <param name="t1_lorderiaPoint2">Second control point</param>
      /// <param name="t1_lorderiaPoint3">Third control point</param>
      /// <param name="t1_lorderiaPoint4">Fourth control point</param>
      /// <returns>Minimum y value of a Bezier path segment</returns>
      private static float MinimumyOfBezierPath(LorderiaPoint t1_lorderiaPoint1, LorderiaPoint t1_lorderiaPoint2, LorderiaPoint t1_lorderiaPoint3, LorderiaPoint t1_lorderiaPoint4)
      {

          // Same procedure as the x minimum, applied to the y coordinates of the four control
          // points.
          double a = t1_lorderiaPoint1.Y;
          double b = t1_lorderiaPoint2.Y;
          double c = t1_lorderiaPoint3.Y;
          double d = t1_lorderiaPoint4.Y;

          // Power-basis coefficients of y(t), built exactly like dx1..dx3.
          double dy1 = 3 * (b - a);
          double dy2 = 3 * (c - b) - dy1;
          double dy3 = d - a - dy1 - dy2;
          double derivation1 = 3 * dy3;
          double derivation2 = 2 * dy2;
          double derivation3 = dy1;
          double d1 = -1;
          double d2 = -1;

          // Roots of y'(t); a negative discriminant yields NaN roots that fail the range tests,
          // leaving only the end points as candidates.
          if (derivation1 != 0)
          {
              d1 = (-derivation2 + (Math.Sqrt(derivation2 * derivation2 - 4 * derivation1 * derivation3))) / (2 * derivation1);
              d2 = (-derivation2 - (Math.Sqrt(derivation2 * derivation2 - 4 * derivation1 * derivation3))) / (2 * derivation1);
          }
          else
          {
              // Linear derivative case: one root, stored twice; if derivation2 is also zero, y'(t)
              // is constant and both slots keep -1.
              if (derivation2 != 0)
              {
                  d1 = -derivation3 / derivation2;
                  d2 = -derivation3 / derivation2;
              }
          }
          float minimumY = float.PositiveInfinity;
          if (t1_lorderiaPoint1.Y < minimumY)
          {
              minimumY = t1_lorderiaPoint1.Y;
          }
          if (t1_lorderiaPoint4.Y < minimumY)
          {
              minimumY = t1_lorderiaPoint4.Y;
          }
          // Only stationary points with t in [0, 1] lie on this segment; roots outside belong to
          // the curve's extension and are ignored. Example: y values 0, -4, -4, 0 give a linear
          // y'(t) with root 0.5, and y(0.5) = -3 is below both end points, so -3 is returned.
          if (0 <= d1 && d1 <= 1)
          {
              double y = dy3 * (d1 * d1 * d1) + dy2 * (d1 * d1) + dy1 * d1 + a;
              if (y < minimumY)
              {
                  minimumY = (float) y;
              }
          }
          if (0 <= d2 && d2 <= 1)
          {
              double y = dy3 * (d2 * d2 * d2) + dy2 * (d2 * d2) + dy1 * d2 + a;
              if (y < minimumY)
              {
                  minimumY = (float)y;
              }
          }
          
          return minimumY;
      }

      /// <summary>
      /// Calculates the maximum x value of a Bezier path segment
      /// with the given control points
      /// </summary>
      /// <param name="t2_etlpoint1">First control point</param>
      /// <param name="t2_etlpoint2">Second control point</param>
      /// <param name="t2_etlpoint3">Third control point</param>
      /// <param name="t2_etlpoint4">Fourth control point</param>
      /// <returns>Maximum x value of a Bezier path segment</returns>
      private static float MaximumxOfBezierPath(LorderiaPoint t2_etlpoint1, LorderiaPoint t2_etlpoint2, LorderiaPoint t2_etlpoint3, LorderiaPoint t2_etlpoint4)
      {
          // Mirror of the x minimum: the same coefficients and stationary points are used, but the
          // running value starts at negative infinity and keeps the larger value.
          double a = t2_etlpoint1.X;
          double b = t2_etlpoint2.X;
          double c = t2_etlpoint3.X;
          double d = t2_etlpoint4.X;

          double dx1 = 3 * (b - a);
          double dx2 = 3 * (c - b) - dx1;
          double dx3 = d - a - dx1 - dx2;
          double derivation1 = 3 * dx3;
          double derivation2 = 2 * dx2;
          double derivation3 = dx1;
          double d1 = -1;
          double d2 = -1;

          // A negative discriminant gives NaN roots, which the range tests skip, so only P0 and P3
          // compete.
          if (derivation1 != 0)
          {
              d1 = (-derivation2 + (Math.Sqrt(derivation2 * derivation2 - 4 * derivation1 * derivation3))) / (2 * derivation1);
              d2 = (-derivation2 - (Math.Sqrt(derivation2 * derivation2 - 4 * derivation1 * derivation3))) / (2 * derivation1);
          }
          else
          {
              if (derivation2 != 0)
              {
                  d1 = -derivation3 / derivation2;
                  d2 = -derivation3 / derivation2;
              }
          }
          float maxx = float.NegativeInfinity;
          if (t2_etlpoint1.X > maxx)
          {
              maxx = t2_etlpoint1.X;
          }
          if (t2_etlpoint4.X > maxx)
          {
              maxx = t2_etlpoint4.X;
          }
          // Example: x values 0, 1, 1, 0 give derivation1 = 0 and the single root 0.5, where x =
          // -3(0.25) + 3(0.5) = 0.75, above both end points at 0, so 0.75 is returned.
          if (0 <= d1 && d1 <= 1)
          {
              double x = dx3 * (d1 * d1 * d1) + dx2 * (d1 * d1) + dx1 * d1 + a;
              if (x > maxx)
              {
                  maxx = (float)x;
              }
          }
          if (0 <= d2 && d2 <= 1)
          {
              double x = dx3 * (d2 * d2 * d2) + dx2 * (d2 * d2) + dx1 * d2 + a;
              if (x > maxx)
              {
                  maxx = (float)x;
              }
          }

          return maxx;
      }

      /// <summary>
      /// Calculates the maximum y value of a Bezier path segment
      /// with the given control points
      /// </summary>
      /// <param name="t3_lorderiaPoint1">First control point</param>
      /// <param name="t3_lorderiaPoint2">Second control point</param>
      /// <param name="t3_lorderiaPoint3">Third control point</param>
      /// <param name="t3_lorderiaPoint4">Fourth control point</param>
      /// <returns>Maximum y value of a Bezier path segment</returns>
      private static float MaximumyOfBezierPath(LorderiaPoint t3_lorderiaPoint1, LorderiaPoint t3_lorderiaPoint2, LorderiaPoint t3_lorderiaPoint3, LorderiaPoint t3_lorderiaPoint4)
      {
          // Same as the x maximum, applied to the y coordinates.
          double a = t3_lorderiaPoint1.Y;
          double b = t3_lorderiaPoint2.Y;
          double c = t3_lorderiaPoint3.Y;
          double d = t3_lorderiaPoint4.Y;

          double dy1 = 3 * (b - a);
          double dy2 = 3 * (c - b) - dy1;
          double dy3 = d - a - dy1 - dy2;
          double derivation1 = 3 * dy3;
          double derivation2 = 2 * dy2;
          double derivation3 = dy1;
          double d1 = -1;
          double d2 = -1;

          if (derivation1 != 0)
          {
              d1 = (-derivation2 + (Math.Sqrt(derivation2 * derivation2 - 4 * derivation1 * derivation3))) / (2 * derivation1);
              d2 = (-derivation2 - (Math.Sqrt(derivation2 * derivation2 - 4 * derivation1 * derivation3))) / (2 * derivation1);
          }
          else
          {
              if (derivation2 != 0)
              {
                  d1 = -derivation3 / derivation2;
                  d2 = -derivation3 / derivation2;
              }
          }
          // Negative infinity as the seed ensures the first end point always replaces it.
          float maxy = float.NegativeInfinity;
          if (t3_lorderiaPoint1.Y > maxy)
          {
              maxy = t3_lorderiaPoint1.Y;
          }
          if (t3_lorderiaPoint4.Y > maxy)
          {
              maxy = t3_lorderiaPoint4.Y;
          }
          // Example: y values 0, 4, 4, 0 give the single root 0.5 and y(0.5) = 3, so 3 is returned
          // although no control point has y = 3.
          if (0 <= d1 && d1 <= 1)
          {
              double y = dy3 * (d1 * d1 * d1) + dy2 * (d1 * d1) + dy1 * d1 + a;
              if (y > maxy)
              {
                  maxy = (float) y;
              }
          }
          if (0 <= d2 && d2 <= 1)
          {
              double y = dy3 * (d2 * d2 * d2) + dy2 * (d2 * d2) + dy1 * d2 + a;
              if (y > maxy)
              {
                  maxy = (float)y;
              }
          }

          return maxy;
      }

      
      /// <summary>
      /// Calculates the lower-left corner point of a Bezier path segment
      /// with the given control points
      /// </summary>
      /// <param name="t4_Etlpoint1">First control point</param>
      /// <param name="t4_Etlpoint2">Second control point</param>
      /// <param name="t4_Etlpoint3">Third control point</param>
      /// <param name="t4_Etlpoint4">Fourth control point</param>
      /// <returns>Lower-left corner point the Bezier path segment</returns>
      private static LorderiaPoint LowerLeftCornerPointPointOfBezierPath(LorderiaPoint t4_Etlpoint1, LorderiaPoint t4_Etlpoint2, LorderiaPoint t4_Etlpoint3, LorderiaPoint t4_Etlpoint4)
      {
          // The returned point is created here; the float.MaxValue seeds are replaced by positive
          // infinity below before any candidate is compared.
          LorderiaPoint lowerLeftCornerPoint = new LorderiaPoint();
          lowerLeftCornerPoint.X = float.MaxValue;
          lowerLeftCornerPoint.Y = float.MaxValue;

          // a, b, c, d are the x coordinates and e, g, j, k the y coordinates of P0..P3.
          double a = t4_Etlpoint1.X;
          double b = t4_Etlpoint2.X;
          double c = t4_Etlpoint3.X;
          double d = t4_Etlpoint4.X;
          double e = t4_Etlpoint1.Y;
          double g = t4_Etlpoint2.Y;
          double j = t4_Etlpoint3.Y;
          double k = t4_Etlpoint4.Y;

          // Power-basis coefficients of x(t) and y(t), built the same way as in the single-axis
          // methods.
          double dx1 = 3 * (b - a);
          double dx2 = 3 * (c - b) - dx1;
          double dx3 = d - a - dx1 - dx2;

          double dy1 = 3 * (g - e);
          double dy2 = 3 * (j - g) - dy1;
          double dy3 = k - e - dy1 - dy2;

          // Despite their names, derivationx1..3 are the derivative coefficients of y(t), so xd1
          // and xd2 are parameters where y is stationary and later update the corner's Y.
          double derivationx1 = 3 * dy3;
          double derivationx2 = 2 * dy2;
          double derivationx3 = dy1;
          double xd1 = -1;
          double xd2 = -1;
          double yd1 = -1;
          double yd2 = -1;

          if (derivationx1 != 0)
          {
              xd1 = (-derivationx2 + (Math.Sqrt(derivationx2 * derivationx2 - 4 * derivationx1 * derivationx3))) / (2 * derivationx1);
              xd2 = (-derivationx2 - (Math.Sqrt(derivationx2 * derivationx2 - 4 * derivationx1 * derivationx3))) / (2 * derivationx1);
          }
          else
          {
              if (derivationx2 != 0)
              {
                  xd1 = -derivationx3 / derivationx2;
                  xd2 = -derivationx3 / derivationx2;
              }
          }

          // derivationy1..3 come from x(t), so yd1 and yd2 are parameters where x is stationary
          // and later update the corner's X.
          double derivationy1 = 3 * dx3;
          double derivationy2 = 2 * dx2;
          double derivationy3 = dx1;

          if (derivationy1 != 0)
          {
              yd1 = (-derivationy2 + (Math.Sqrt(derivationy2 * derivationy2 - 4 * derivationy1 * derivationy3))) / (2 * derivationy1);
              yd2 = (-derivationy2 - (Math.Sqrt(derivationy2 * derivationy2 - 4 * derivationy1 * derivationy3))) / (2 * derivationy1);
          }
          else
          {
              if (derivationy2 != 0)
              {
                  yd1 = -derivationy3 / derivationy2;
                  yd2 = -derivationy3 / derivationy2;
              }
          }

          // Both coordinates restart at positive infinity so P0 and P3 always set them first.
          lowerLeftCornerPoint.X = float.PositiveInfinity;
          lowerLeftCornerPoint.Y = float.PositiveInfinity;

          if (t4_Etlpoint1.X < lowerLeftCornerPoint.X)
          {
              lowerLeftCornerPoint.X = t4_Etlpoint1.X;
          }
          if (t4_Etlpoint4.X < lowerLeftCornerPoint.X)
          {
              lowerLeftCornerPoint.X = t4_Etlpoint4.X;
          }
          if (t4_Etlpoint1.Y < lowerLeftCornerPoint.Y)
          {
              lowerLeftCornerPoint.Y = t4_Etlpoint1.Y;
          }
          if (t4_Etlpoint4.Y < lowerLeftCornerPoint.Y)
          {
              lowerLeftCornerPoint.Y = t4_Etlpoint4.Y;
          }
          // The local named x holds a y value here: it is y(t) at a stationary point of y,
          // compared with and written to the corner's Y.
          if (0 <= xd1 && xd1 <= 1)
          {
              double x = dy3 * (xd1 * xd1 * xd1) + dy2 * (xd1 * xd1) + dy1 * xd1 + e;
              if (x < lowerLeftCornerPoint.Y)
              {
                  lowerLeftCornerPoint.Y = (float)x;
              }
          }
          if (0 <= xd2 && xd2 <= 1)
          {
              double x = dy3 * (xd2 * xd2 * xd2) + dy2 * (xd2 * xd2) + dy1 * xd2 + e;
              if (x < lowerLeftCornerPoint.Y)
              {
                  lowerLeftCornerPoint.Y = (float)x;
              }
          }
          // Likewise the local named y holds x(t) at a stationary point of x, and it updates the
          // corner's X; an out-of-range or NaN root leaves the corner unchanged.
          if (0 <= yd1 && yd1 <= 1)
          {
              double y = dx3 * (yd1 * yd1 * yd1) + dx2 * (yd1 * yd1) + dx1 * yd1 + a;
              if (y < lowerLeftCornerPoint.X)
              {
                  lowerLeftCornerPoint.X = (float)y;
              }
          }
          if (0 <= yd2 && yd2 <= 1)
          {
              double y = dx3 * (yd2 * yd2 * yd2) + dx2 * (yd2 * yd2) + dx1 * yd2 + a;
              if (y < lowerLeftCornerPoint.X)
              {
                  lowerLeftCornerPoint.X = (float)y;
              }
          }
          
          return lowerLeftCornerPoint;
      }



      /// <summary>
      /// Calculates the upper-right corner point of a Bezier path segment
      /// with the given control points
      /// </summary>
      /// <param name="t5_lorderiaPoint">First control point</param>
      /// <param name="t5_lorderiaPoint2">Second control point</param>
      /// <param name="t5_lorderiaPoint3">Third control point</param>
      /// <param name="t5_lorderiaPoint4">Fourth control point</param>
      /// <returns>Upper-right corner point the Bezier path segment</returns>
      private static LorderiaPoint UpperRightCornerPointPointOfBezierPath(LorderiaPoint t5_lorderiaPoint, LorderiaPoint t5_lorderiaPoint2, LorderiaPoint t5_lorderiaPoint3, LorderiaPoint t5_lorderiaPoint4)
      {
          // Mirror of the lower-left computation: the same stationary points, but each coordinate
          // keeps the largest candidate.
          LorderiaPoint upperRightCornerPoint = new LorderiaPoint();
          upperRightCornerPoint.X = float.MinValue;
          upperRightCornerPoint.Y = float.MinValue;

          double a = t5_lorderiaPoint.X;
          double b = t5_lorderiaPoint2.X;
          double c = t5_lorderiaPoint3.X;
          double d = t5_lorderiaPoint4.X;
          double e = t5_lorderiaPoint.Y;
          double g = t5_lorderiaPoint2.Y;
          double j = t5_lorderiaPoint3.Y;
          double k = t5_lorderiaPoint4.Y;

          double dx1 = 3 * (b - a);
          double dx2 = 3 * (c - b) - dx1;
          double dx3 = d - a - dx1 - dx2;

          double dy1 = 3 * (g - e);
          double dy2 = 3 * (j - g) - dy1;
          double dy3 = k - e - dy1 - dy2;

          // As in the lower-left method, derivationx1..3 are built from the y coefficients and
          // derivationy1..3 from the x coefficients.
          double derivationx1 = 3 * dy3;
          double derivationx2 = 2 * dy2;
          double derivationx3 = dy1;
          double xd1 = -1;
          double xd2 = -1;
          double yd1 = -1;
          double yd2 = -1;

          if (derivationx1 != 0)
          {
              xd1 = (-derivationx2 + (Math.Sqrt(derivationx2 * derivationx2 - 4 * derivationx1 * derivationx3))) / (2 * derivationx1);
              xd2 = (-derivationx2 - (Math.Sqrt(derivationx2 * derivationx2 - 4 * derivationx1 * derivationx3))) / (2 * derivationx1);
          }
          else
          {
              if (derivationx2 != 0)
              {
                  xd1 = -derivationx3 / derivationx2;
                  xd2 = -derivationx3 / derivationx2;
              }
          }

          double derivationy1 = 3 * dx3;
          double derivationy2 = 2 * dx2;
          double derivationy3 = dx1;

          if (derivationy1 != 0)
          {
              yd1 = (-derivationy2 + (Math.Sqrt(derivationy2 * derivationy2 - 4 * derivationy1 * derivationy3))) / (2 * derivationy1);
              yd2 = (-derivationy2 - (Math.Sqrt(derivationy2 * derivationy2 - 4 * derivationy1 * derivationy3))) / (2 * derivationy1);
          }
          else
          {
              if (derivationy2 != 0)
              {
                  yd1 = -derivationy3 / derivationy2;
                  yd2 = -derivationy3 / derivationy2;
              }
          }
          // Negative infinity as the seed ensures P0 and P3 always set both coordinates first.
          upperRightCornerPoint.X = float.NegativeInfinity;
          upperRightCornerPoint.Y = float.NegativeInfinity;
          if (t5_lorderiaPoint.X > upperRightCornerPoint.X)
          {
              upperRightCornerPoint.X = t5_lorderiaPoint.X;
          }
          if (t5_lorderiaPoint4.X > upperRightCornerPoint.X)
          {
              upperRightCornerPoint.X = t5_lorderiaPoint4.X;
          }
          if (t5_lorderiaPoint.Y > upperRightCornerPoint.Y)
          {
              upperRightCornerPoint.Y = t5_lorderiaPoint.Y;
          }
          if (t5_lorderiaPoint4.Y > upperRightCornerPoint.Y)
          {
              upperRightCornerPoint.Y = t5_lorderiaPoint4.Y;
          }
          // A value named x here is y(t) and raises the corner's Y when larger.
          if (0 <= xd1 && xd1 <= 1)
          {
              double x = dy3 * (xd1 * xd1 * xd1) + dy2 * (xd1 * xd1) + dy1 * xd1 + e;
              if (x > upperRightCornerPoint.Y)
              {
                  upperRightCornerPoint.Y = (float)x;
              }
          }
          if (0 <= xd2 && xd2 <= 1)
          {
              double x = dy3 * (xd2 * xd2 * xd2) + dy2 * (xd2 * xd2) + dy1 * xd2 + e;
              if (x > upperRightCornerPoint.Y)
              {
                  upperRightCornerPoint.Y = (float)x;
              }
          }
          // A value named y here is x(t) and raises the corner's X when larger.
          if (0 <= yd1 && yd1 <= 1)
          {
              double y = dx3 * (yd1 * yd1 * yd1) + dx2 * (yd1 * yd1) + dx1 * yd1 + a;
              if (y > upperRightCornerPoint.X)
              {
                  upperRightCornerPoint.X = (float)y;
              }
          }
          if (0 <= yd2 && yd2 <= 1)
          {
              double y = dx3 * (yd2 * yd2 * yd2) + dx2 * (yd2 * yd2) + dx1 * yd2 + a;
              if (y > upperRightCornerPoint.X)
              {
                  upperRightCornerPoint.X = (float)y;
              }
          }

          return upperRightCornerPoint;
      }


      /// <summary>
      /// Calculates the boundary rectangle of a Bezier path segment
      /// with the given control points
      /// </summary>
      /// <param name="t6_lorderiaPoint1">First control point</param>
      /// <param name="t6_lorderiaPoint2">Second control point</param>
      /// <param name="t6_lorderiaPoint3">Third control point</param>
      /// <param name="t6_lorderiaPoint4">Fourth control point</param>
      /// <returns>Boundary rectangle the Bezier path segment</returns>
      private static LorderiaRectangle BoundaryOfBezierPath(LorderiaPoint t6_lorderiaPoint1, LorderiaPoint t6_lorderiaPoint2, LorderiaPoint t6_lorderiaPoint3, LorderiaPoint t6_lorderiaPoint4)
      {
          // Computes both corners in one pass over the same stationary points, giving what the
          // lower-left and upper-right methods give separately.
          LorderiaRectangle lorderiaRect = new LorderiaRectangle();
          LorderiaPoint lowerLeftPoint = new LorderiaPoint();
          LorderiaPoint upperRightPoint = new LorderiaPoint();
          lowerLeftPoint.X = float.MaxValue;
          lowerLeftPoint.Y = float.MaxValue;
          upperRightPoint.X = float.MinValue;
          upperRightPoint.Y = float.MinValue;
          // The corner objects are attached to the rectangle before any value is found and are
          // then updated in place through the locals lowerLeftPoint and upperRightPoint.
          lorderiaRect.LowerLeftPoint = lowerLeftPoint;
          lorderiaRect.UpperRightPoint = upperRightPoint;

          double a = t6_lorderiaPoint1.X;
          double b = t6_lorderiaPoint2.X;
          double c = t6_lorderiaPoint3.X;
          double d = t6_lorderiaPoint4.X;
          double e = t6_lorderiaPoint1.Y;
          double f = t6_lorderiaPoint2.Y;
          double g = t6_lorderiaPoint3.Y;
          double h = t6_lorderiaPoint4.Y;

          double dx1 = 3 * (b - a);
          double dx2 = 3 * (c - b) - dx1;
          double dx3 = d - a - dx1 - dx2;

          double dy1 = 3 * (f - e);
          double dy2 = 3 * (g - f) - dy1;
          double dy3 = h - e - dy1 - dy2;

          // As in the corner methods, xd1 and xd2 come from the derivative of y(t) and yd1 and yd2
          // from the derivative of x(t).
          double derivationx1 = 3 * dy3;
          double derivationx2 = 2 * dy2;
          double derivationx3 = dy1;
          double xd1 = -1;
          double xd2 = -1;
          double yd1 = -1;
          double yd2 = -1;

          if (derivationx1 != 0)
          {
              xd1 = (-derivationx2 + (Math.Sqrt(derivationx2 * derivationx2 - 4 * derivationx1 * derivationx3))) / (2 * derivationx1);
              xd2 = (-derivationx2 - (Math.Sqrt(derivationx2 * derivationx2 - 4 * derivationx1 * derivationx3))) / (2 * derivationx1);
          }
          else
          {
              if (derivationx2 != 0)
              {
                  xd1 = -derivationx3 / derivationx2;
                  xd2 = -derivationx3 / derivationx2;
              }
          }

          double derivationy1 = 3 * dx3;
          double derivationy2 = 2 * dx2;
          double derivationy3 = dx1;

          if (derivationy1 != 0)
          {
              yd1 = (-derivationy2 + (Math.Sqrt(derivationy2 * derivationy2 - 4 * derivationy1 * derivationy3))) / (2 * derivationy1);
              yd2 = (-derivationy2 - (Math.Sqrt(derivationy2 * derivationy2 - 4 * derivationy1 * derivationy3))) / (2 * derivationy1);
          }
          else
          {
              if (derivationy2 != 0)
              {
                  yd1 = -derivationy3 / derivationy2;
                  yd2 = -derivationy3 / derivationy2;
              }
          }

          // End points first: P0 and P3 lie on the curve, so each sets or widens both corners
          // before any interior candidate is considered.
          if (t6_lorderiaPoint1.X < lowerLeftPoint.X)
          {
              lowerLeftPoint.X = t6_lorderiaPoint1.X;
          }
          if (t6_lorderiaPoint4.X < lowerLeftPoint.X)
          {
              lowerLeftPoint.X = t6_lorderiaPoint4.X;
          }
          if (t6_lorderiaPoint1.Y < lowerLeftPoint.Y)
          {
              lowerLeftPoint.Y = t6_lorderiaPoint1.Y;
          }
          if (t6_lorderiaPoint4.Y < lowerLeftPoint.Y)
          {
              lowerLeftPoint.Y = t6_lorderiaPoint4.Y;
          }

          if (t6_lorderiaPoint1.X > upperRightPoint.X)
          {
              upperRightPoint.X = t6_lorderiaPoint1.X;
          }
          if (t6_lorderiaPoint4.X > upperRightPoint.X)
          {
              upperRightPoint.X = t6_lorderiaPoint4.X;
          }
          if (t6_lorderiaPoint1.Y > upperRightPoint.Y)
          {
              upperRightPoint.Y = t6_lorderiaPoint1.Y;
          }
          if (t6_lorderiaPoint4.Y > upperRightPoint.Y)
          {
              upperRightPoint.Y = t6_lorderiaPoint4.Y;
          }


          // A stationary point of y can widen the rectangle downward or upward, so the same value
          // is tested against both corners. Example: y values 0, 4, 4, 0 give xd1 = xd2 = 0.5 and
          // y = 3, raising the upper Y from 0 to 3 while the lower Y stays 0.
          if (0 <= xd1 && xd1 <= 1)
          {
              double y = dy3 * (xd1 * xd1 * xd1) + dy2 * (xd1 * xd1) + dy1 * xd1 + e;
              if (y < lowerLeftPoint.Y)
              {
                  lowerLeftPoint.Y = (float) y;
              }
              if (y > upperRightPoint.Y)
              {
                  upperRightPoint.Y = (float) y;
              }
          }
          if (0 <= xd2 && xd2 <= 1)
          {
              double y = dy3 * (xd2 * xd2 * xd2) + dy2 * (xd2 * xd2) + dy1 * xd2 + e;
              if (y < lowerLeftPoint.Y)
              {
                  lowerLeftPoint.Y = (float)y;
              }
              if (y > upperRightPoint.Y)
              {
                  upperRightPoint.Y = (float)y;
              }
          }
          // Stationary points of x widen the rectangle left or right in the same way.
          if (0 <= yd1 && yd1 <= 1)
          {
              double x = dx3 * (yd1 * yd1 * yd1) + dx2 * (yd1 * yd1) + dx1 * yd1 + a;
              if (x < lowerLeftPoint.X)
              {
                  lowerLeftPoint.X = (float)x;
              }
              if (x > upperRightPoint.X)
              {
                  upperRightPoint.X = (float)x;
              }
          }
          if (0 <= yd2 && yd2 <= 1)
          {
              double x = dx3 * (yd2 * yd2 * yd2) + dx2 * (yd2 * yd2) + dx1 * yd2 + a;
              if (x < lowerLeftPoint.X)
              {
                  lowerLeftPoint.X = (float)x;
              }
              if (x > upperRightPoint.X)
              {
                  upperRightPoint.X = (float)x;
              }
          }
          
          return lorderiaRect;
      }

      /// <summary>
      /// Checks whether the given point is on the Bezier path segment
      /// with the given control points.
      /// </summary>
      /// <param name="t7_lorderiaPoint1">First control point</param>
      /// <param name="t7_lorderiaPoint2">Second control point</param>
      /// <param name="t7_lorderiaPoint3">Third control point</param>
      /// <param name="t7_lorderiaPoint4">Fourth control point</param>
      /// <param name="t7_lorderiaPoint5">Given point</param>
      /// <returns>True, if the point is on the Bezier path segment</returns>
      private static bool IsPointOnTheBezierPath(LorderiaPoint t7_lorderiaPoint1, LorderiaPoint t7_lorderiaPoint2, LorderiaPoint t7_lorderiaPoint3, LorderiaPoint t7_lorderiaPoint4, LorderiaPoint t7_lorderiaPoint5)
      {
          bool mybool = false;
          // Solves x(t) = point.X as a cubic whose coefficients are ax (constant, P0-px), bx (t),
          // cx (t^2) and dx (t^3), passed highest power first as FindRoot expects. Each real root is
          // then checked for whether y(t) matches point.Y
          // within 1e-6. Example: for a straight segment from (0,0) to (3,3) with inner points
          // (1,1) and (2,2), px=1.5 gives bx=3 and the root t=0.5, where y = 1.5.
          float ax = t7_lorderiaPoint1.X - t7_lorderiaPoint5.X;
          float bx = (-3 * t7_lorderiaPoint1.X) + (3 * t7_lorderiaPoint2.X);
          float cx = (3 * t7_lorderiaPoint1.X) - (6 * t7_lorderiaPoint2.X) + (3 * t7_lorderiaPoint3.X);
          float dx = -t7_lorderiaPoint1.X + (3 * t7_lorderiaPoint2.X) - (3 * t7_lorderiaPoint3.X) + t7_lorderiaPoint4.X;
          float[] arrayx = { dx, cx, bx, ax };
          // When all four coefficients are zero, x(t) equals point.X for every t; FindRoot is not
          // called and the method returns false.
          if (!(ax == 0 && bx == 0 && cx == 0 && dx == 0))
          {
              ComplexNumber[] solutionSetx = MathUtil.FindRoot(arrayx);
              for (int t = 0; t < solutionSetx.Length; t++)
              {
                  // Only roots with an imaginary part of exactly zero and a real part in [0, 1]
                  // are taken as parameters on this segment.
                  if (solutionSetx[t].ImaginaryNumber == 0 && solutionSetx[t].RealNumber >= 0 && solutionSetx[t].RealNumber <= 1)
                  {
                      float x = (float)solutionSetx[t].RealNumber;
                      // x already equals point.X at this root, so only y needs checking; the local
                      // named x holds the parameter t, not a coordinate.
                      float points = (((1 - x) * (1 - x) * (1 - x)) * t7_lorderiaPoint1.Y +
                             3 * x * (1 - x) * (1 - x) * t7_lorderiaPoint2.Y +
                             3 * x * x * (1 - x) * t7_lorderiaPoint3.Y +
                             x * x * x * t7_lorderiaPoint4.Y);

                      if (MathUtil.FloatEq(t7_lorderiaPoint5.Y, points, 0.000001f))
                      {

                          // One matching root is enough, so the loop stops at the first.
                          mybool = true;
                          break;
                      }

                  }
              }
          }
          return mybool;
      }



      
      

      /// <summary>
      /// Checks whether a Bezier path segment is inside a rectangle
      /// </summary>
      /// <param name="t8_lorderiaPoint1">First control point</param>
      /// <param name="t8_lorderiaPoint2">Second control point</param>
      /// <param name="t1_lorderiaPoint3">Third control point</param>
      /// <param name="t8_lorderiaPoint3">Fourth control point</param>
      /// <param name="t_LorderiaRect">The rectangle to test</param>
      /// <returns>True, if the segment is inside the rectangle</returns>
      private static bool BezierPathInsideRectangle(LorderiaPoint t8_lorderiaPoint1, LorderiaPoint t8_lorderiaPoint2, LorderiaPoint t1_lorderiaPoint3, LorderiaPoint t8_lorderiaPoint3, LorderiaRectangle t_LorderiaRect)
      {
          // The parameter t8_lorderiaPoint3 is the segment's end point P3 and t1_lorderiaPoint3 is
          // P2. P3 is tested first, then P1, then P2, each strictly inside, so a point on an edge
          // counts as outside. P0 is not tested here: InsideRectangle tests the path's first
          // point, and every later segment starts at the previous segment's P3.
          LorderiaPoint pt = t8_lorderiaPoint3;
          bool result = ((pt.X > t_LorderiaRect.LowerLeftPoint.X) && (pt.Y > t_LorderiaRect.LowerLeftPoint.Y) && (pt.X < t_LorderiaRect.UpperRightPoint.X) && (pt.Y < t_LorderiaRect.UpperRightPoint.Y));
          // If P3 is outside, the curve's end is outside and false is returned without sampling.
          if (result)
          {

              pt = t8_lorderiaPoint2;
              result = ((pt.X > t_LorderiaRect.LowerLeftPoint.X) && (pt.Y > t_LorderiaRect.LowerLeftPoint.Y) && (pt.X < t_LorderiaRect.UpperRightPoint.X) && (pt.Y < t_LorderiaRect.UpperRightPoint.Y));
              if (result)
              {

                  pt = t1_lorderiaPoint3;
                  result = ((pt.X > t_LorderiaRect.LowerLeftPoint.X) && (pt.Y > t_LorderiaRect.LowerLeftPoint.Y) && (pt.X < t_LorderiaRect.UpperRightPoint.X) && (pt.Y < t_LorderiaRect.UpperRightPoint.Y));
              }

              // With P1, P2 and P3 all inside, the segment lies in the convex hull of its control
              // points, and the rectangle is convex, so the segment is inside without sampling. An
              // outside P1 or P2 does not settle it, because the curve need not pass through them,
              // so the curve is approximated by short chords instead.
              if (!result)
              {

                  // One line shape is reused for every chord; its start and end points are
                  // overwritten with Copy on each step.
                  LorderiaLine approxLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                  float x = 0;
                  float y = 0;
                  float deltaStep = 0.01f;
                  float tStep = 0;
                  // Builds chords from B(t) to B(t + 0.01) for t from 0 up to about 0.99, each of
                  // which must be inside the rectangle; the first chord outside ends the loop with
                  // false. The exact number of chords, about a hundred, depends on float rounding
                  // of tStep.
                  while (tStep <= 1 - deltaStep)
                  {
                      x = (1 - tStep) * (1 - tStep) * (1 - tStep) * t8_lorderiaPoint1.X + 3 * tStep * (1 - tStep) * (1 - tStep) * t8_lorderiaPoint2.X + 3 * tStep * tStep * (1 - tStep) * t1_lorderiaPoint3.X + tStep * tStep * tStep * t8_lorderiaPoint3.X;
                      y = (1 - tStep) * (1 - tStep) * (1 - tStep) * t8_lorderiaPoint1.Y + 3 * tStep * (1 - tStep) * (1 - tStep) * t8_lorderiaPoint2.Y + 3 * tStep * tStep * (1 - tStep) * t1_lorderiaPoint3.Y + tStep * tStep * tStep * t8_lorderiaPoint3.Y;
                      approxLine.StartPoint.Copy(x, y);
                      // tStep advances between the two evaluations, so each chord's end is the
                      // next chord's start and the chords form a connected polyline.
                      tStep = tStep + deltaStep;
                      x = (1 - tStep) * (1 - tStep) * (1 - tStep) * t8_lorderiaPoint1.X + 3 * tStep * (1 - tStep) * (1 - tStep) * t8_lorderiaPoint2.X + 3 * tStep * tStep * (1 - tStep) * t1_lorderiaPoint3.X + tStep * tStep * tStep * t8_lorderiaPoint3.X;
                      y = (1 - tStep) * (1 - tStep) * (1 - tStep) * t8_lorderiaPoint1.Y + 3 * tStep * (1 - tStep) * (1 - tStep) * t8_lorderiaPoint2.Y + 3 * tStep * tStep * (1 - tStep) * t1_lorderiaPoint3.Y + tStep * tStep * tStep * t8_lorderiaPoint3.Y;
                      approxLine.EndPoint.Copy(x, y);
                      result = approxLine.InsideRectangle(t_LorderiaRect);
                      if (!result)
                          break;
                  }
                  // Closes the gap to the exact end point: the last chord runs from the last
                  // sampled point to P3 and is checked only while every earlier chord passed.
                  approxLine.StartPoint.Copy(x, y);
                  approxLine.EndPoint.Copy(t8_lorderiaPoint3);
                  if (result)
                      result = approxLine.InsideRectangle(t_LorderiaRect);
              }
          }
          return result;

      }

      /// <summary>
      /// Checks whether a Bezier path segment crosses a rectangle
      /// </summary>
      /// <param name="t_listLorderiaPoint">List of control points</param>
      /// <param name="t_lorderiaRect1">Rectangle to test</param>
      /// <returns>True if the segment crosses the rectangle</returns>
      private static bool BezierPathCrossesRectangle(List<LorderiaPoint> t_listLorderiaPoint, LorderiaRectangle t_lorderiaRect1)
      {
          // Edges are tested in the order bottom, right, top, left, and the first edge the segment
          // crosses ends the search. A segment lying wholly inside without meeting any edge
          // returns false; CrossesOrInsideRectangle combines this test with the inside test.
          bool myBool = false;
          float lowerLeftx = t_lorderiaRect1.LowerLeftPoint.X;
          float lowerLefty = t_lorderiaRect1.LowerLeftPoint.Y;
          float upperRightx = t_lorderiaRect1.UpperRightPoint.X;
          float upperRighty = t_lorderiaRect1.UpperRightPoint.Y;

          myBool = BezierPathCrossesLine(t_listLorderiaPoint, new LorderiaPoint(lowerLeftx, lowerLefty), new LorderiaPoint(upperRightx, lowerLefty));
		  
          if (!myBool)
          {
              myBool = BezierPathCrossesLine(t_listLorderiaPoint, new LorderiaPoint(upperRightx, lowerLefty), new LorderiaPoint(upperRightx, upperRighty));
              if (!myBool)
              {
                  myBool = BezierPathCrossesLine(t_listLorderiaPoint, new LorderiaPoint(upperRightx, upperRighty), new LorderiaPoint(lowerLeftx, upperRighty));
                  if (!myBool)
                  {
                      myBool = BezierPathCrossesLine(t_listLorderiaPoint, new LorderiaPoint(lowerLeftx, upperRighty), new LorderiaPoint(lowerLeftx, lowerLefty));
                  }

              }
          }
          
          return myBool;
      }
      
      /// <summary>
      /// Checks whether a Bezier path segment crosses a line
      /// </summary>
      /// <param name="t_listetlpt1">List of control points</param>
      /// <param name="t_listetlpt2">First point of the line</param>
      /// <param name="t_listetlpt3">Second point of the line</param>
      /// <returns>True, if the segment crosses the line</returns>
      private static bool BezierPathCrossesLine(List<LorderiaPoint> t_listetlpt1, LorderiaPoint t_listetlpt2, LorderiaPoint t_listetlpt3)
      {
          bool myBool = false;
          LorderiaPoint loc_etlpt = new LorderiaPoint(0, 0);
          LorderiaPoint lineC_cp = new LorderiaPoint(0, 0);
          LorderiaPoint lineD_cp = new LorderiaPoint(0, 0);
          LorderiaPoint lineE_pp = new LorderiaPoint(0, 0);

          // Builds the power-basis coefficients of B(t) = A t^3 + B t^2 + C t + D as points,
          // starting with the parts of A. Only indices 0 to 3 of the list are read, so it must
          // hold at least four points.
          loc_etlpt = MultiplyPoint(t_listetlpt1[0], -1);

          lineC_cp = MultiplyPoint(t_listetlpt1[1], 3);

          lineD_cp = MultiplyPoint(t_listetlpt1[2], -3);

          // Nested sums give A = -P0 + 3P1 - 3P2 + P3, the t^3 coefficient, copied into lineA_cp.
          lineE_pp = AddPoints(loc_etlpt, AddPoints(lineC_cp, AddPoints(lineD_cp, t_listetlpt1[3])));
          
          LorderiaPoint lineA_cp = new LorderiaPoint(lineE_pp.X, lineE_pp.Y);
          

          loc_etlpt = MultiplyPoint(t_listetlpt1[0], 3);

          lineC_cp = MultiplyPoint(t_listetlpt1[1], -6);

          lineD_cp = MultiplyPoint(t_listetlpt1[2], 3);
          // B = 3P0 - 6P1 + 3P2, the t^2 coefficient, copied into lineB_cp.
          lineE_pp = AddPoints(loc_etlpt, AddPoints(lineC_cp, lineD_cp));
          

          LorderiaPoint lineB_cp = new LorderiaPoint(lineE_pp.X, lineE_pp.Y);
          
          loc_etlpt = MultiplyPoint(t_listetlpt1[0], -3);

          lineC_cp = MultiplyPoint(t_listetlpt1[1], 3);

          // C = -3P0 + 3P1 is the t coefficient (lineC_cp2), and D = P0 is the constant term
          // (lineD_cp2).
          lineD_cp = AddPoints(loc_etlpt, lineC_cp);

          LorderiaPoint lineC_cp2 = new LorderiaPoint(lineD_cp.X, lineD_cp.Y);
          LorderiaPoint lineD_cp2 = new LorderiaPoint(t_listetlpt1[0].X, t_listetlpt1[0].Y);


          // lineE_pp2 = (y1 - y2, x2 - x1) is a normal N of the line through the two given points,
          // and sumK = x1 y2 - x2 y1 makes N·p + sumK zero for every point p on that line. Putting
          // B(t) in place of p turns the intersection test into one cubic in t.
          LorderiaPoint lineE_pp2 = new LorderiaPoint(t_listetlpt2.Y - t_listetlpt3.Y, t_listetlpt3.X - t_listetlpt2.X);
          float sumK = t_listetlpt2.X * t_listetlpt3.Y - t_listetlpt3.X * t_listetlpt2.Y;


          // The cubic's coefficients are N·A, N·B, N·C and N·D + sumK. Example: control points
          // (1,-3), (1,-1), (1,1), (1,3) and the edge (0,0)-(2,0) give N = (0, 2), sumK = 0 and
          // coefficients 0, 0, 12, -6, so 12t - 6 = 0 and t = 0.5.
          double coefficient1 = DotProduct(lineE_pp2, lineA_cp);
          double coefficient2 = DotProduct(lineE_pp2, lineB_cp);
          double coefficient3 = DotProduct(lineE_pp2, lineC_cp2);
          double coefficient4 = DotProduct(lineE_pp2, lineD_cp2) + sumK;

          // Coefficients are narrowed to float and passed highest power first, the same order used
          // in IsPointOnTheBezierPath.
          float[] cpArray = { (float)coefficient1, (float)coefficient2, (float)coefficient3, (float)coefficient4 };

          // All-zero coefficients mean every point of the segment satisfies the line equation;
          // that case skips root finding and returns false.
          if (!(coefficient1 == 0 && coefficient2 == 0 && coefficient3 == 0 && coefficient4 == 0))
          {
              LorderiaPoint pt0 = t_listetlpt1[0];
              LorderiaPoint pt1 = t_listetlpt1[1];
              LorderiaPoint pt2 = t_listetlpt1[2];
              LorderiaPoint pt3 = t_listetlpt1[3];
              
              ComplexNumber[] solutionSet = MathUtil.FindRoot(cpArray);
              // One point object is reused for every root; its coordinates are overwritten on each
              // pass.
              LorderiaPoint points = new LorderiaPoint();
              for (int t = 0; t < solutionSet.Length; t++)
              {
                  // Only roots with an imaginary part of exactly zero are treated as real, and of
                  // those only t in [0, 1] lies on this segment.
                  if (solutionSet[t].ImaginaryNumber == 0)
                  {
                      float x = (float)solutionSet[t].RealNumber;
                      if (x >= 0 && x <= 1)
                      {
                          points.X = (((1 - x) * (1 - x) * (1 - x)) * pt0.X +
                              3 * x * (1 - x) * (1 - x) * pt1.X +
                              3 * x * x * (1 - x) * pt2.X +
                              x * x * x * pt3.X);
                          points.Y = (((1 - x) * (1 - x) * (1 - x)) * pt0.Y +
                              3 * x * (1 - x) * (1 - x) * pt1.Y +
                              3 * x * x * (1 - x) * pt2.Y +
                              x * x * x * pt3.Y);
                          // A root marks a hit on the infinite line; RatioOnLine gives the hit's
                          // position along the edge, 0 at the first point and 1 at the second, so
                          // only hits on the edge itself count. In the example above, t = 0.5
                          // gives the hit (1, 0) and a ratio of 0.5, so the result is true.
                          float rationalT = RatioOnLine(points, t_listetlpt2, t_listetlpt3);

                          if (rationalT >= 0 && rationalT <= 1)
                          {
                              myBool = true;
                              break;
                          }
                      }
                  }
              }
          }
          return myBool;
      }

      /// <summary>
      /// Calculates the ratio of p2->p1 to p2->p3
      /// </summary>
      /// <param name="t1_lorderiaPoint">First point</param>
      /// <param name="t1_lorderiaPoint2">Second point</param>
      /// <param name="t1_lorderiaPoint3">Third point</param>
      /// <returns>The ratio of p2->p1 to p2->p3</returns>
      private static float RatioOnLine(LorderiaPoint t1_lorderiaPoint, LorderiaPoint t1_lorderiaPoint2, LorderiaPoint t1_lorderiaPoint3)
      {
          // Assumes the first point lies on the line from the second to the third and measures it
          // along x when the line is not vertical and the point's x differs from the start's,
          // otherwise along y under the same conditions. After that, x or y is used whenever the
          // line spans that axis, where the numerator is 0. A zero-length line leaves 0, which the
          // caller's 0..1 test accepts.
          float retVal = 0;
          if (t1_lorderiaPoint2.X != t1_lorderiaPoint3.X && t1_lorderiaPoint.X != t1_lorderiaPoint2.X)
          {
              retVal = (t1_lorderiaPoint.X - t1_lorderiaPoint2.X) / (t1_lorderiaPoint3.X - t1_lorderiaPoint2.X);
          }
          else
              if (t1_lorderiaPoint3.Y != t1_lorderiaPoint2.Y && t1_lorderiaPoint.Y != t1_lorderiaPoint2.Y)
              {
                  // Example: for the vertical line (0,0)-(0,4) and the point (0,1), the x branch
                  // is skipped because both x differences are zero, and y gives 1 / 4 = 0.25.
                  retVal = (t1_lorderiaPoint.Y - t1_lorderiaPoint2.Y) / (t1_lorderiaPoint3.Y - t1_lorderiaPoint2.Y);
              }
              else
                  if (t1_lorderiaPoint2.X != t1_lorderiaPoint3.X)
                  {
                      // Reached when the point shares x with the line's start, or shares y while
                      // the line is horizontal; the numerator is then 0, so the result is 0.
                      retVal = (t1_lorderiaPoint.X - t1_lorderiaPoint2.X) / (t1_lorderiaPoint3.X - t1_lorderiaPoint2.X);
                  }
                  else
                      if (t1_lorderiaPoint3.Y != t1_lorderiaPoint2.Y)
                      {
                          retVal = (t1_lorderiaPoint.Y - t1_lorderiaPoint2.Y) / (t1_lorderiaPoint3.Y - t1_lorderiaPoint2.Y);
                      }

          return retVal;
      }

      /// <summary>
      /// Calculates the value of
      /// t4_lorderiaPoint1*t_num
      /// where t_num is an integer
      /// </summary>
      /// <param name="t4_lorderiaPoint1">Point to multiply with t_num</param>
      /// <param name="t_num">Integer to multiply with t4_lorderiaPoint1</param>
      /// <returns>t4_lorderiaPoint1*t_num</returns>
      private static LorderiaPoint MultiplyPoint(LorderiaPoint t4_lorderiaPoint1, int t_num)
      {
          // Scales both coordinates by an integer; the callers use -1, 3, -3 and -6 to build the
          // Bezier power-basis coefficients.
          return new LorderiaPoint(t4_lorderiaPoint1.X * t_num, t4_lorderiaPoint1.Y * t_num);
      }

      /// <summary>
      /// Calculates the value of
      /// loc_Etlpt+t_lorderiaPoint
      /// </summary>
      /// <param name="loc_Etlpt">First point to be summed</param>
      /// <param name="t_lorderiaPoint">Second point to be summed</param>
      /// <returns>loc_Etlpt+t_lorderiaPoint</returns>
      private static LorderiaPoint AddPoints(LorderiaPoint loc_Etlpt, LorderiaPoint t_lorderiaPoint)
      {
          // Returns a new point holding the coordinate sums, so the coefficient steps above can
          // nest calls without touching the control points.
          return new LorderiaPoint(loc_Etlpt.X + t_lorderiaPoint.X, loc_Etlpt.Y + t_lorderiaPoint.Y);

      }

      /// <summary>
      /// Calculates x1*x2 + y1*y2
      /// </summary>
      /// <param name="t_lorderiaPt">(x1,y1)</param>
      /// <param name="t_lorderiaPt2">(x2,y2)</param>
      /// <returns>x1*x2+y1*y2</returns>
      private static double DotProduct(LorderiaPoint t_lorderiaPt, LorderiaPoint t_lorderiaPt2)
      {
          // Used with the line normal, so each result is the component of a curve coefficient
          // across the line.
          return (t_lorderiaPt.X * t_lorderiaPt2.X + t_lorderiaPt.Y * t_lorderiaPt2.Y);
      }
	  

	  

      #region IShapeManipulator Members

      /// <summary>
      /// <see cref="IShapeManipulator.Clone"/>
      /// </summary>
      public LorderiaShape Clone(LorderiaShape shape)
      {
          // Creates a fresh Bezier path through the shape factory and fills it by calling Copy
          // with the given shape, so the returned object is a different instance from the input.
          LorderiaShape bpShape = (LorderiaShape)ShapeFactory.CreateShape(LorderiaShapeType.BezierPath);
          bpShape.Copy(shape);
          return bpShape;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.Move"/>
      /// </summary>
      public void Move(LorderiaShape shape, float dx, float dy)
      {
          // This cast throws InvalidCastException for any shape that is not a LorderiaBezierPath;
          // most public members here make the same cast.
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          for (int i = 0; i < bpShape.ControlPoints.Count; i++)
          {
              // Moving every control point by the same offset moves the whole curve, because each
              // curve point is an affine combination of the control points; the given shape is
              // changed in place.
              bpShape.ControlPoints[i].Move(dx, dy);
          }
      }

      /// <summary>
      /// <see cref="IShapeManipulator.Rotate"/>
      /// </summary>
      public void Rotate(LorderiaShape shape, float angle)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          for (int i = 0; i < bpShape.ControlPoints.Count; i++)
          {
              // The same affine argument holds: rotating every control point rotates the whole
              // curve, and the shape is changed in place.
              bpShape.ControlPoints[i].Rotate(angle);
          }
      }

      /// <summary>
      /// <see cref="IShapeManipulator.Rotate(LorderiaShape,float,LorderiaPoint)"/>
      /// </summary>
      public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          for (int i = 0; i < bpShape.ControlPoints.Count; i++)
          {
              // Each control point is rotated about the same reference point, which keeps the
              // segments joined at their shared end points.
              bpShape.ControlPoints[i].Rotate(angle, refPoint);
          }
      }

      /// <summary>
      /// <see cref="IShapeManipulator.Scale(LorderiaShape,float)"/>
      /// </summary>
      public void Scale(LorderiaShape shape, float scaleFactor)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          for (int i = 0; i < bpShape.ControlPoints.Count; i++)
          {
              // Every control point, including the inner ones that lie off the curve, is scaled,
              // so the curve scales with them.
              bpShape.ControlPoints[i].Scale(scaleFactor);
          }
      }

      /// <summary>
      /// <see cref="IShapeManipulator.Scale(LorderiaShape,float,float)"/>
      /// </summary>
      public void Scale(LorderiaShape shape, float scaleX, float scaleY)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          for (int i = 0; i < bpShape.ControlPoints.Count; i++)
          {
              // Separate x and y factors are also affine, so scaling the control points scales the
              // curve.
              bpShape.ControlPoints[i].Scale(scaleX,scaleY);
          }
      }

      /// <summary>
      /// <see cref="IShapeManipulator.Scale(LorderiaShape,float,float,LorderiaPoint)"/>
      /// </summary>
      public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          for (int i = 0; i < bpShape.ControlPoints.Count; i++)
          {
              // All points use the same reference point, so the path keeps its shape relative to
              // it.
              bpShape.ControlPoints[i].Scale(scaleX, scaleY, refPoint);
          }
      }

      /// <summary>
      /// <see cref="IShapeManipulator.Transform"/>
      /// </summary>
      public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
      {
          // Works on a clone, so unlike Move, Rotate and Scale the input shape keeps its control
          // points and the transformed copy is returned; a, b, c, d, xShift and yShift are passed
          // unchanged to each point's Transform.
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape.Clone();
          for (int i = 0; i < bpShape.ControlPoints.Count; i++)
          {
              bpShape.ControlPoints[i].Transform(a, b, c, d, xShift, yShift);
          }
          return bpShape;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.IsPointOnTheShape"/>
      /// </summary>
      public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
      {
          bool mybool = false;
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // Segments share end points, so the index advances by 3: with 7 control points the
          // segments are 0-3 and 3-6. The bound Count - 3 means a list with fewer than 4 points
          // has no segment and gives false, and points left after the last full segment, as with 5
          // or 6 points, are ignored.
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {

              mybool = IsPointOnTheBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3],
                  point);
              if (mybool)
                  break;
          }
          return mybool;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.WhereThePointIs"/>
      /// </summary>
      public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
      {
          // No location analysis is done for Bezier paths; every call answers Nondeterministic.
          return PointLocation.Nondeterministic;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.CrossesRectangle"/>
      /// </summary>
      public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
      {
          bool myBool = false;
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // One list is reused: each segment's four points are added and tested, and the list is
          // cleared before the next segment when no crossing was found.
          List<LorderiaPoint> lstLorderiaPt = new List<LorderiaPoint>();
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              lstLorderiaPt.Add(cpList[i]);
              lstLorderiaPt.Add(cpList[i + 1]);
              lstLorderiaPt.Add(cpList[i + 2]);
              lstLorderiaPt.Add(cpList[i + 3]);
              // The helper reads exactly the four points just added, so the list must be cleared
              // before the next segment's points go in.
              myBool = BezierPathCrossesRectangle(lstLorderiaPt, rect);
              if (myBool)
              {
                  break;
              }
              else
              {
                  lstLorderiaPt.Clear();
              }
          }
          return myBool;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.InsideRectangle"/>
      /// </summary>
      public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
      {
          bool result = false;
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // An empty control-point list gives false. The first point is tested strictly inside
          // here because BezierPathInsideRectangle checks only P1, P2 and P3 of each segment; with
          // one to three points there is no full segment, so this first test alone decides.
          if (cpList.Count > 0)
          {
              LorderiaPoint pt = cpList[0];
              result = ((pt.X > rect.LowerLeftPoint.X) && (pt.Y > rect.LowerLeftPoint.Y) && (pt.X < rect.UpperRightPoint.X) && (pt.Y < rect.UpperRightPoint.Y));
              if (result)
              {
                  // Every segment must be inside; the first failure stops the loop and the result
                  // stays false.
                  for (int i = 0; i < cpList.Count - 3; i += 3)
                  {
                      result = BezierPathInsideRectangle(cpList[i], cpList[i + 1], cpList[i + 2], cpList[i + 3], rect);
                      if (!result)
                          break;
                  }
              }
          }
          return result;

      }

      /// <summary>
      /// <see cref="IShapeManipulator.CrossesOrInsideRectangle"/>
      /// </summary>
      public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          // Calls the shape's own InsideRectangle and CrossesRectangle; the || runs the crossing
          // test only when the inside test fails.
          return bpShape.InsideRectangle(rect) || bpShape.CrossesRectangle(rect);
      }

      /// <summary>
      /// <see cref="IShapeManipulator.ShortestDistanceFromPoint"/>
      /// </summary>
      public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // With no complete segment, the loop does not run and the result stays float.MaxValue.
          float shortestDistanceFromPoint = float.MaxValue;
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              // Each segment's distance is a sampled approximation, so the path's result carries
              // the same 0.01 sampling error.
              float distance = ShortestDistanceFromPointOfBezier(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3],
                  point);
              if (distance < shortestDistanceFromPoint)
              {
                  shortestDistanceFromPoint = distance;
              }
          }
          return shortestDistanceFromPoint;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.ClosestPointTo"/>
      /// </summary>
      public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
      {
          return null;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.BoundaryMinimumX"/>
      /// </summary>
      public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
      {

          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // The ref is overwritten with float.MaxValue before the loop, so a path with fewer than
          // four points reports float.MaxValue, and the method still returns true.
          minimumX = float.MaxValue;
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              // Each segment contributes the exact minimum of its curve, not of its control
              // points, so inner control points lying outside the curve do not widen the bound.
              float minimumxOfBezierPath = MinimumxOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (minimumxOfBezierPath < minimumX)
              {
                  minimumX = minimumxOfBezierPath;
              }
          }
          return true;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.BoundaryMinimumY"/>
      /// </summary>
      public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // As with the x minimum, fewer than four points leaves float.MaxValue in the ref while
          // the method returns true.
          minimumY = float.MaxValue;
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              float minimumyOfBezierPath = MinimumyOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (minimumyOfBezierPath < minimumY)
              {
                  minimumY = minimumyOfBezierPath;
              }
          }
          return true;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.BoundaryMaximumX"/>
      /// </summary>
      public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // float.MinValue is the most negative finite float, so the first segment's maximum
          // always replaces it; with no segment it stays in the ref.
          maximumX = float.MinValue;
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              float maximumxOfBezierPath = MaximumxOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (maximumxOfBezierPath > maximumX)
              {
                  maximumX = maximumxOfBezierPath;
              }
          }
          return true;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.BoundaryMaximumY"/>
      /// </summary>
      public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // The same seeding and no-segment result as the x maximum, applied to y.
          maximumY = float.MinValue;
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              float maximumyOfBezierPath = MaximumyOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (maximumyOfBezierPath > maximumY)
              {
                  maximumY = maximumyOfBezierPath;
              }
          }
          return true;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.BoundaryLowerLeftCorner"/>
      /// </summary>
      public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
      {

          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // Results are written into the caller's point object, which serves as the output; its
          // previous coordinates are discarded. With no complete segment both stay float.MaxValue.
          lowerLeftCorner.X = float.MaxValue;
          lowerLeftCorner.Y = float.MaxValue;
          LorderiaPoint bpLowerLeftCornerPoint = new LorderiaPoint();
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              // X and Y are merged independently, so the corner can combine the left edge of one
              // segment with the bottom of another.
              bpLowerLeftCornerPoint=LowerLeftCornerPointPointOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (bpLowerLeftCornerPoint.X < lowerLeftCorner.X)
              {
                  lowerLeftCorner.X = bpLowerLeftCornerPoint.X;
              }
              if (bpLowerLeftCornerPoint.Y < lowerLeftCorner.Y)
              {
                  lowerLeftCorner.Y = bpLowerLeftCornerPoint.Y;
              }
          }

          return true;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.BoundaryUpperRightCorner"/>
      /// </summary>
      public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // The caller's point is the output and is seeded with float.MinValue in both
          // coordinates, which also remains when there is no segment.
          upperRightCorner.X = float.MinValue;
          upperRightCorner.Y = float.MinValue;
          LorderiaPoint ur = new LorderiaPoint();
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              // The helper returns a new point each time; the object created before the loop is
              // replaced on the first pass.
              ur = UpperRightCornerPointPointOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (ur.X > upperRightCorner.X)
              {
                  upperRightCorner.X = ur.X;
              }
              if (ur.Y > upperRightCorner.Y)
              {
                  upperRightCorner.Y = ur.Y;
              }
          }
          return true;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.Boundary"/>
      /// </summary>
      public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          // Writes into shapeBoundary's existing corner points. A path with no complete segment
          // leaves an inverted rectangle, with the lower-left corner at float.MaxValue and the
          // upper-right corner at float.MinValue.
          shapeBoundary.LowerLeftPoint.X = float.MaxValue;
          shapeBoundary.LowerLeftPoint.Y = float.MaxValue;
          shapeBoundary.UpperRightPoint.X = float.MinValue;
          shapeBoundary.UpperRightPoint.Y = float.MinValue;
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              // Merges each segment's exact bounding rectangle: the smallest lower-left
              // coordinates and the largest upper-right coordinates win.
              LorderiaRectangle lorderiaRectOfBezierPath = BoundaryOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (lorderiaRectOfBezierPath.LowerLeftPoint.X < shapeBoundary.LowerLeftPoint.X)
              {
                  shapeBoundary.LowerLeftPoint.X = lorderiaRectOfBezierPath.LowerLeftPoint.X;
              }
              if (lorderiaRectOfBezierPath.LowerLeftPoint.Y < shapeBoundary.LowerLeftPoint.Y)
              {
                  shapeBoundary.LowerLeftPoint.Y = lorderiaRectOfBezierPath.LowerLeftPoint.Y;
              }
              if (lorderiaRectOfBezierPath.UpperRightPoint.X > shapeBoundary.UpperRightPoint.X)
              {
                  shapeBoundary.UpperRightPoint.X = lorderiaRectOfBezierPath.UpperRightPoint.X;
              }
              if (lorderiaRectOfBezierPath.UpperRightPoint.Y > shapeBoundary.UpperRightPoint.Y)
              {
                  shapeBoundary.UpperRightPoint.Y = lorderiaRectOfBezierPath.UpperRightPoint.Y;
              }
          }
          return true;
      }

      /// <summary>
      /// <see cref="IShapeManipulator.BoundaryWidth"/>
      /// </summary>
      public bool BoundaryWidth(LorderiaShape shape, ref float width)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          float lowerLeftCornerX = float.MaxValue;
          float upperRightCornerX = float.MinValue;
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              LorderiaRectangle lorderiaRectOfBezierPath = BoundaryOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (lorderiaRectOfBezierPath.LowerLeftPoint.X < lowerLeftCornerX)
              {
                  lowerLeftCornerX = lorderiaRectOfBezierPath.LowerLeftPoint.X;
              }
              if (lorderiaRectOfBezierPath.UpperRightPoint.X > upperRightCornerX)
              {
                  upperRightCornerX = lorderiaRectOfBezierPath.UpperRightPoint.X;
              }
          }
          // Example: segment boxes spanning x from 0 to 2 and from 1 to 5 give 5 - 0 = 5. With no
          // complete segment this is float.MinValue - float.MaxValue, which overflows to negative
          // infinity.
          width = upperRightCornerX - lowerLeftCornerX;

          return true;
      }


      /// <summary>
      /// <see cref="IShapeManipulator.BoundaryHeight"/>
      /// </summary>
      public bool BoundaryHeight(LorderiaShape shape, ref float height)
      {
          LorderiaBezierPath bpShape = (LorderiaBezierPath)shape;
          IList<LorderiaPoint> cpList = bpShape.ControlPoints;
          float lowerLeftCornerY = float.MaxValue;
          float upperRightCornerY = float.MinValue;
          for (int i = 0; i < cpList.Count - 3; i += 3)
          {
              LorderiaRectangle lorderiaRectOfBezierPath = BoundaryOfBezierPath(cpList[i],
                  cpList[i + 1],
                  cpList[i + 2],
                  cpList[i + 3]);
              if (lorderiaRectOfBezierPath.LowerLeftPoint.Y < lowerLeftCornerY)
              {
                  lowerLeftCornerY = lorderiaRectOfBezierPath.LowerLeftPoint.Y;
              }
              if (lorderiaRectOfBezierPath.UpperRightPoint.Y > upperRightCornerY)
              {
                  upperRightCornerY = lorderiaRectOfBezierPath.UpperRightPoint.Y;
              }
          }
          // Same merge on y; example: boxes spanning y from -3 to 0 and from 0 to 3 give a height
          // of 6, and a path with no complete segment again yields negative infinity.
          height = upperRightCornerY - lowerLeftCornerY;

          return true;
      }

      #endregion
  }
}
