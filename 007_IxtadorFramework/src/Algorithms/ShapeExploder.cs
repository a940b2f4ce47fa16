/*
 * Turns composite and curved shapes into flat lists of simpler shapes, so that later stages only
 * have to handle dots, lines, arcs or polylines. ExplodeShapes picks one of five mode families
 * from an ExplodeOption. Each family has a top-level dispatcher that reports whether an input
 * shape was exploded, a child dispatcher used inside containers that passes shapes already of a
 * target type through as clones, and per-type converters. Every converter appends to the
 * ResultShapes list of one shared ShapeExplodeResult. Curves are sampled with a step chosen from
 * minimumSegmentSize and then simplified, while hatch and logo CBN float streams are decoded
 * record by record into pen moves, draws, arcs and dots. Shapes that cannot be reduced are filed
 * in the result's lists, and clones are kept in the output when the caller forces exploding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ixtador.Framework.Barcode;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;
using Ixtador.Framework.DataStructures;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Class representing tool for exploding shapes into sets of simpler shapes.
    /// </summary>
    public sealed class ShapeExplodeResult
    {
        /// <summary>
        /// Backing list for ResultShapes. Every converter in ShapeExploder appends through
        /// result.ResultShapes, so this one list gathers the output of a whole ExplodeShapes call,
        /// nested containers included, in the order the shapes are visited.
        /// </summary>
        private IList<IxtadorShape> builtShapes;

        /// <summary>
        /// Provides list of shapes that are part of shape in their base form rather than as Barcode or
        /// Text or Pathtext, etc. These shapes can be thought as shape parts.
        /// </summary>
        public IList<IxtadorShape> BaseShapeParts { get; private set; }

        /// <summary>
        /// Provides list of shapes that resulted from exploding.
        /// </summary>
        public IList<IxtadorShape> ExplodedShapes { get; private set; }

        /// <summary>
        /// Provides list of shapes that could not be exploded, even recursively.
        /// </summary>
        public IList<IxtadorShape> NonExplodedShapes { get; private set; }

        /// <summary>
        /// If exploded to this level, shape will have one or more sub-components that won't match up with
        /// the allowed set of destination types. Provides list of those sub-components.
        /// </summary>
        public IList<IxtadorShape> ResultShapesNotMatchingDestinationTypes { get; private set; }

        /// <summary>
        /// Provides list of the results of the exploding, with any unable-to-explode shapes included. Only 
        /// provided if this information is requested.
        /// </summary>
        public IList<IxtadorShape> ResultShapes
        {
            // Returns the live list rather than a copy, so appends made through this property land
            // directly in builtShapes.
            get { return builtShapes; }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ShapeExplodeResult"/> class.
        /// </summary>
        public ShapeExplodeResult()
        {
            // Every list is created here and every setter is private, so callers can add items at
            // once and never meet a null list. ExplodeShapes builds one fresh instance per call
            // and fills it while it walks the input.
            builtShapes = new List<IxtadorShape>();
            ExplodedShapes = new List<IxtadorShape>();
            NonExplodedShapes = new List<IxtadorShape>();
            ResultShapesNotMatchingDestinationTypes = new List<IxtadorShape>();
            BaseShapeParts = new List<IxtadorShape>();
        }
    }

    /// <summary>
    /// Class representing tool for exploding shapes into sets of simpler shapes.
    /// </summary>
    public sealed class ShapeExplodeUpdateResult
    {
        /// <summary>
        /// Provides list of shapes that could not be updated, even recursively.
        /// </summary>
        public IList<IxtadorShape> NonUpdatedShapes { get; private set; }

        /// <summary>
        /// Provides list of shapes that resulted from exploding.
        /// </summary>
        public IList<IxtadorShape> UpdatedShapes { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="ShapeExplodeUpdateResult"/> class.
        /// </summary>
        public ShapeExplodeUpdateResult()
        {
            // Both lists are created here and their setters are private, so the lists exist for
            // the life of the object and callers only add or remove items.
            UpdatedShapes = new List<IxtadorShape>();
            NonUpdatedShapes = new List<IxtadorShape>();
        }
    }

    /// <summary>
    /// Represents performing the exploding of a set of shapes, using functions defined in this shape exploder
    /// class.
    /// </summary>
    public sealed class ShapeExploder
    {
        #region PreProcessing of Paths to Polylines
        /// <summary>
        /// Treats a Bézier path as closed when its first and last control points have the same X
        /// and Y, with Z ignored by EqualXY. The polyline converter uses this to set Closed. At
        /// least one control point is expected, because index 0 is read unconditionally.
        /// </summary>
        static private bool IsClosedBezierPath(IxtadorBezierPath bpath)
        {
            IList<IxtadorPoint> ctrlPts = bpath.ControlPoints;
            bool res = false;
            // With a single control point, index 0 and Count - 1 are the same point, so such a
            // path counts as closed.
            if (ctrlPts[0].EqualXY(ctrlPts[ctrlPts.Count - 1]))
            {
                res = true;
            }
            return res;
        }
        /// <summary>
        /// Turns each subpath into a standalone shape, in path order. A subpath only holds its own
        /// geometry, so it needs a start point: the first uses the path's start point and later
        /// ones start at the previous subpath's end. A closed path gains one more Line back to the
        /// start, so a closed path of three subpaths yields four shapes.
        /// </summary>
        static private List<IxtadorShape> GetShapesForPath(IxtadorPath path)
        {
            List<IxtadorShape> ret = new List<IxtadorShape>();
            for (int i = 0; i < path.SubpathList.Count; i++)
            {
                IxtadorShape sh;
                // The first subpath has no predecessor, so it is anchored at StartPointOfPath,
                // which also supplies the Z for every later piece.
                if (i == 0)
                {
                    sh = path.SubpathList[i].GetShape(path.StartPointOfPath);
                }
                else
                {
                    // The end point is cloned so that forcing Z below leaves the previous subpath
                    // untouched. Z is set to the path's start Z so every sub-shape lies at one
                    // height.
                    IxtadorPoint startPoint = path.SubpathList[i - 1].SubpathEndPoint.Clone();
                    startPoint.Z = path.StartPointOfPath.Z;
                    sh = path.SubpathList[i].GetShape(startPoint);
                }
                // An arc whose minor/major ratio is exactly 1.0 is circular, so it gets the
                // CircularArc manipulator. The dots-lines-arcs and widest modes test the same
                // exact ratio to keep such arcs whole.
                if ((sh.ShapeType == IxtadorShapeType.EllipticalArc) && ((IxtadorEllipticalArc)sh).RatioMinorMajor == 1.0f)
                {
                    sh.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);
                }
                ret.Add(sh);
            }
            // The closing line runs from the end of the last subpath, found by PathUtil and given
            // the start Z, back to StartPointOfPath, so the returned pieces form a loop.
            if (path.Closed)
            {
                // The factory result is cast straight to IxtadorLine; the closing piece is always
                // a plain Line, whatever the last subpath was.
                IxtadorLine newLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                IxtadorPoint endPointOfSubpath = PathUtil.FindEndPointOfSubpath(path, path.SubpathList.Count - 1);
                endPointOfSubpath.Z = path.StartPointOfPath.Z;
                newLine.StartPoint.Copy(endPointOfSubpath);
                newLine.EndPoint.Copy(path.StartPointOfPath);
                ret.Add(newLine);
            }
            return ret;
        }
        #endregion

        #region Try explode utility functions
        /// <summary>
        /// Adds each shape reference as given, in enumeration order. Callers that want separate
        /// copies clone first, as the one-level group and path converters do.
        /// </summary>
        static private void AppendShapes(IEnumerable<IxtadorShape> shapes, IList<IxtadorShape> toShapes)
        {
            foreach (IxtadorShape sh in shapes)
            {
                toShapes.Add(sh);
            }
        }
        /// <summary>
        /// Overwrites the Z of every vertex with zValue, so a text or logo outline lies at the
        /// height of its owner's Location.Z. An empty vertex list is left as it is.
        /// </summary>
        static private void ForceLineWidthToZ(IxtadorPolyline pline, float zValue)
        {
            for (int i = 0; i < pline.Vertices.Count; i++)
            {
                pline.Vertices[i].Z = zValue;
            }
        }
        /// <summary>
        /// Line form of the same helper: both end points take zValue, and X and Y are not touched.
        /// </summary>
        static private void ForceLineWidthToZ(IxtadorLine aline, float zValue)
        {
            aline.StartPoint.Z = zValue;
            aline.EndPoint.Z = zValue;
        }
        #endregion

        #region Try explode utility functions related to log shapes for deterypting scale width.
        /// <summary>
        /// Builds the matrix that places barcode fill and outline coordinates in the drawing. Steps
        /// are appended, so they apply in the written order: an optional mirror in X shifted back
        /// by the width, an optional mirror in Y shifted back by the height, rotation by Angle,
        /// then a move to Location. Width and height come from the settings class that matches
        /// BarcodeType.
        /// </summary>
        static private Matrix TransformAppliedForScaleCalculation(IxtadorBarcode barcode)
        {
            Matrix fullTransformation = new Matrix();

            float height = 0, width = 0;
            // Each two-dimensional type has its own settings class, so the cast must follow
            // BarcodeType. Reading the size through the wrong class would throw an
            // InvalidCastException.
            if (barcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                width = (((DataMatrixSettings)(barcode.BarcodeSettings)).Width);
                height = (((DataMatrixSettings)(barcode.BarcodeSettings)).Height);
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                width = (((QRCodeSettings)(barcode.BarcodeSettings)).Width);
                height = (((QRCodeSettings)(barcode.BarcodeSettings)).Height);
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.MicroQRCode)
            {
                width = (((MicroQRCodeSettings)(barcode.BarcodeSettings)).Width);
                height = (((MicroQRCodeSettings)(barcode.BarcodeSettings)).Height);
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.PDF417)
            {
                width = (((PDF417BarcodeSetting)(barcode.BarcodeSettings)).Width);
                height = (((PDF417BarcodeSetting)(barcode.BarcodeSettings)).Height);
            }
            else if (barcode.BarcodeSettings.BarcodeType == BarcodeType.MacroPDF417)
            {
                width = (((MacroPDF417BarcodeSetting)(barcode.BarcodeSettings)).Width);
                height = (((MacroPDF417BarcodeSetting)(barcode.BarcodeSettings)).Height);
            }
            else
            {
                // Every BarcodeType not listed above is expected to carry LinearBarcodeSettings.
                // The cast throws InvalidCastException if it does not.
                width = (((LinearBarcodeSettings)(barcode.BarcodeSettings)).Width);
                height = (((LinearBarcodeSettings)(barcode.BarcodeSettings)).Height);
            }

            // When either size is zero or negative, no step is added and the identity matrix comes
            // back. The raw barcode coordinates then pass through unchanged, without even the move
            // to Location.
            if ((width > 0) && (height > 0))
            {
                // Mirror then translate maps x to width - x. With width 20, a point at x = 3 lands
                // at 17, so the flipped code keeps the same footprint instead of moving to
                // negative x.
                if (barcode.FlipHorizontally)
                {
                    fullTransformation.Scale(-1, 1, MatrixOrder.Append);
                    fullTransformation.Translate(width, 0, MatrixOrder.Append);
                }

                // The vertical flip works the same way on y with the height. It is applied after
                // any horizontal flip, and both happen before rotation.
                if (barcode.FlipVertically)
                {
                    fullTransformation.Scale(1, -1, MatrixOrder.Append);
                    fullTransformation.Translate(0, height, MatrixOrder.Append);
                }

                // Angle is in radians while Matrix.Rotate takes degrees, hence the conversion. The
                // rotation is about the origin and comes before the move to Location, so the
                // barcode turns about its own corner.
                fullTransformation.Rotate(barcode.Angle * 180.0f / (float)Math.PI, MatrixOrder.Append);

                // Translation is last, so Location is where the barcode's local origin ends up
                // after flips and rotation.
                fullTransformation.Translate(barcode.Location.X, barcode.Location.Y, MatrixOrder.Append);

            }
            return fullTransformation;
        }

        /// <summary>
        /// Maps the vectors (s,0) and (0,s) through the full matrix, measures each result's
        /// distance from the origin, and returns s divided by the smaller distance. With a pure 2x
        /// scale and s = 0.1, both distances are 0.2 and the result is 0.5. Transform applies the
        /// whole matrix, so its translation also enters these distances.
        /// </summary>
        static private float CalculateScalerForLogShape(float sizeForExploding, Matrix fullTransformation)
        {
            IxtadorPoint testPoint = new IxtadorPoint(sizeForExploding, 0);
            testPoint.Transform(fullTransformation);
            // DistanceTo(0, 0) gives the length of the mapped vector measured from the drawing
            // origin.
            float sizeForExplodingX = testPoint.DistanceTo(0, 0);

            IxtadorPoint testPoint2 = new IxtadorPoint(0, sizeForExploding);
            testPoint2.Transform(fullTransformation);
            float sizeForExplodingY = testPoint2.DistanceTo(0, 0);

            // The smaller of the two distances belongs to the axis the matrix shrinks most. If the
            // distance is zero and s is positive, the float division below yields infinity.
            float minimumScale = Math.Min(sizeForExplodingX, sizeForExplodingY);

            // Both logo converters then use this ratio as sizeForExploding and compare it with arc
            // radii in CBN units.
            float scaler = sizeForExploding / minimumScale;

            return scaler;
        }
        #endregion

        #region Try explode
        /// <summary>
        /// Attempts to explode a shape.
        /// </summary>
        /// <param name="shape">The shape being exploded.</param>
        /// <param name="option">Inicates the option (number type explosion method).</param>
        /// <param name="forceToExplode">Indicates if the shape should be completely exploded into
        /// the target types of shapes only, or explode to only one level (partial).</param>
        /// <param name="minimumSegmentSize">Least amount of distance per segment.</param>
        /// <returns>Returns results of the explode, or null if the option is not a recognized value.</returns>
        static public ShapeExplodeResult ExplodeShapes(IxtadorShape shape, ExplodeOption option, 
            bool forceToExplode, float minimumSegmentSize )
        {
            // Wraps the single shape in a one-item list and runs the same mode dispatch as the
            // list overload. A fresh ShapeExplodeResult comes back, with the shape placed in
            // either ExplodedShapes or NonExplodedShapes.
            List<IxtadorShape> shapeList = new List<IxtadorShape>();
            shapeList.Add(shape);

            // Only an exact zero is rejected. The value is then handed unchanged to every
            // converter as the sampling and simplifying tolerance.
            if (minimumSegmentSize == 0)
            {
                throw new ArgumentOutOfRangeException("minimumSegmentSize", minimumSegmentSize, "This value is not greater than zero.");
            }

            // Each option selects one family of methods with its own set of target types.
            switch (option)
            {
                case ExplodeOption.DotsAndLines:
                    return TryExplodeToDotsAndLines(shapeList, forceToExplode, minimumSegmentSize);
                case ExplodeOption.DotsAndPolylines:
                    return TryExplodeToDotsAndPolylines(shapeList, forceToExplode, minimumSegmentSize);
                case ExplodeOption.DotsLinesAndArcs:
                    return TryExplodeToDotsLinesAndArcs(shapeList, forceToExplode, minimumSegmentSize);
                case ExplodeOption.DotsLinesPolylinesAndArcs:
                    return TryExplodeToDotsLinesPolylinesAndArcs(shapeList, forceToExplode, minimumSegmentSize);
                case ExplodeOption.OneLevel:
                    return TryExplodeOneLevelsOnly(shapeList, forceToExplode, minimumSegmentSize);
                default:
                    break;
            }
            // An option not listed reaches here and null is returned rather than an exception, so
            // callers must check the result for null.
            return null;
        }

        /// <summary>
        /// Attempts to explode a shape.
        /// </summary>
        /// <param name="shapeList">The shapes being exploded.</param>
        /// <param name="option">Inicates the option (number type explosion method).</param>
        /// <param name="forceToExplode">Indicates if the shape should be completely exploded into
        /// the target types of shapes only, or explode to only one level (partial).</param>
        /// <param name="minimumSegmentSize">Least amount of distance per segment.</param>
        /// <returns>Returns results of the explode, or null if the option is not a recognized value.</returns>
        static public ShapeExplodeResult ExplodeShapes(IEnumerable<IxtadorShape> shapeList, ExplodeOption option,
            bool forceToExplode, float minimumSegmentSize)
        {
            // Same dispatch for many shapes. The shapes are handled in enumeration order and all
            // outputs share one result object, so ResultShapes holds the outputs one after
            // another.
            if (minimumSegmentSize == 0)
            {
                throw new ArgumentOutOfRangeException("minimumSegmentSize", minimumSegmentSize, "This value is not greater than zero.");
            }

            switch (option)
            {
                case ExplodeOption.DotsAndLines:
                    return TryExplodeToDotsAndLines(shapeList, forceToExplode, minimumSegmentSize);
                case ExplodeOption.DotsAndPolylines:
                    return TryExplodeToDotsAndPolylines(shapeList, forceToExplode, minimumSegmentSize);
                case ExplodeOption.DotsLinesAndArcs:
                    return TryExplodeToDotsLinesAndArcs(shapeList, forceToExplode, minimumSegmentSize);
                case ExplodeOption.DotsLinesPolylinesAndArcs:
                    return TryExplodeToDotsLinesPolylinesAndArcs(shapeList, forceToExplode, minimumSegmentSize);
                case ExplodeOption.OneLevel:
                    return TryExplodeOneLevelsOnly(shapeList, forceToExplode, minimumSegmentSize);
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Runs each top-level shape through the dots-and-lines dispatcher and files the shape
        /// itself: success puts it in ExplodedShapes, failure in NonExplodedShapes. forceToExplode
        /// is passed down as the backup flag, so failures nested in groups, arrays and paths are
        /// also copied into ResultShapes when it is set.
        /// </summary>
        static private ShapeExplodeResult TryExplodeToDotsAndLines(IEnumerable<IxtadorShape> shapeList, 
            bool forceToExplode, float minimumSegmentSize )
        {
            ShapeExplodeResult res = new ShapeExplodeResult();
            foreach (IxtadorShape shape in shapeList)
            {
                IxtadorShape backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                // The per-shape dispatcher appends its output straight into res; only the true or
                // false result is handled here.
                if (TryExplodeToDotsAndLines(shape, res, minimumSegmentSize, forceToExplode ) )
                {
                    // The input shape itself is recorded, not a clone, so the caller can tell
                    // which originals were replaced by the new output.
                    res.ExplodedShapes.Add(shape);
                }
                else
                {
                    res.NonExplodedShapes.Add(backupShape);
                    // A failed shape that is already a Dot or Line is a valid target, so it is not
                    // reported as mismatched. Any other failed type, such as an Image, gets a
                    // clone in ResultShapesNotMatchingDestinationTypes.
                    if ((backupShape.ShapeType != IxtadorShapeType.Dot) && (backupShape.ShapeType != IxtadorShapeType.Line))
                    {
                        res.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                    }
                    // With forceToExplode, the failed shape is still copied into the output, so
                    // ResultShapes covers every input shape. Without it, the caller has to keep
                    // using the original from NonExplodedShapes.
                    if (forceToExplode)
                    {
                        res.ResultShapes.Add(backupShape.Clone());
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Same bookkeeping as the dots-and-lines loop, except that circular arcs (RatioMinorMajor
        /// exactly 1) count as valid targets and are left out of the mismatch list.
        /// </summary>
        static private ShapeExplodeResult TryExplodeToDotsLinesAndArcs(IEnumerable<IxtadorShape> shapeList,
            bool forceToExplode, float minimumSegmentSize)
        {
            ShapeExplodeResult res = new ShapeExplodeResult();
            foreach (IxtadorShape shape in shapeList)
            {
                IxtadorShape backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeToDotsLineAndArcs(shape, res, minimumSegmentSize, forceToExplode))
                {
                    res.ExplodedShapes.Add(shape);

                }
                else
                {
                    res.NonExplodedShapes.Add(backupShape);
                    if ((backupShape.ShapeType != IxtadorShapeType.Dot) && (backupShape.ShapeType != IxtadorShapeType.Line))
                    {
                        // The dispatcher returns false for circular arcs, but this mode accepts
                        // them, so they are skipped here. Because || short-circuits, the cast only
                        // runs for EllipticalArc shapes.
                        if ((backupShape.ShapeType != IxtadorShapeType.EllipticalArc) || (((IxtadorEllipticalArc)backupShape).RatioMinorMajor != 1))
                        {
                            res.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                        }
                    }
                    if (forceToExplode)
                    {
                        res.ResultShapes.Add(backupShape.Clone());
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Same loop for the widest mode. Dot, Line, circular arc and Polyline are all targets, so
        /// only other failed types are reported as mismatched.
        /// </summary>
        static private ShapeExplodeResult TryExplodeToDotsLinesPolylinesAndArcs(IEnumerable<IxtadorShape> shapeList,
            bool forceToExplode, float minimumSegmentSize)
        {
            ShapeExplodeResult res = new ShapeExplodeResult();
            foreach (IxtadorShape shape in shapeList)
            {
                IxtadorShape backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeToDotsLinePolylinesAndArcs(shape, res, minimumSegmentSize, forceToExplode))
                {
                    res.ExplodedShapes.Add(shape);

                }
                else
                {
                    res.NonExplodedShapes.Add(backupShape);
                    if ((backupShape.ShapeType != IxtadorShapeType.Dot) && (backupShape.ShapeType != IxtadorShapeType.Line))
                    {
                        if ((backupShape.ShapeType != IxtadorShapeType.EllipticalArc) || (((IxtadorEllipticalArc)backupShape).RatioMinorMajor != 1))
                        {
                            // Polyline is checked last; a failed polyline is a target in this mode
                            // and is therefore not reported.
                            if (backupShape.ShapeType != IxtadorShapeType.Polyline)
                            {
                                res.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                            }
                        }
                    }
                    if (forceToExplode)
                    {
                        res.ResultShapes.Add(backupShape.Clone());
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Targets are Dot and Polyline only. A top-level Line never fails here, because the
        /// dispatcher turns it into a two-vertex polyline and returns true.
        /// </summary>
        static private ShapeExplodeResult TryExplodeToDotsAndPolylines(IEnumerable<IxtadorShape> shapeList,
            bool forceToExplode, float minimumSegmentSize)
        {
            ShapeExplodeResult res = new ShapeExplodeResult();
            foreach (IxtadorShape shape in shapeList)
            {
                IxtadorShape backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeToDotsAndPolylines(shape, res, minimumSegmentSize, forceToExplode))
                {
                    res.ExplodedShapes.Add(shape);
                }
                else
                {
                    res.NonExplodedShapes.Add(backupShape);
                    // A failed Dot or Polyline already has a target type, so only other types are
                    // cloned into the mismatch list.
                    if ((backupShape.ShapeType != IxtadorShapeType.Dot) && (backupShape.ShapeType != IxtadorShapeType.Polyline))
                    {
                        res.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                    }
                    if (forceToExplode)
                    {
                        res.ResultShapes.Add(backupShape.Clone());
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// One-level mode has no target set, so nothing is reported as mismatched. forceToExplode
        /// only decides whether failed shapes are copied into the output; it is not passed on to
        /// TryExplodeOneLevelOnly.
        /// </summary>
        static private ShapeExplodeResult TryExplodeOneLevelsOnly(IEnumerable<IxtadorShape> shapeList,
            bool forceToExplode, float minimumSegmentSize)
        {
            ShapeExplodeResult res = new ShapeExplodeResult();
            foreach (IxtadorShape shape in shapeList)
            {
                IxtadorShape backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeOneLevelOnly(shape, res, minimumSegmentSize))
                {
                    res.ExplodedShapes.Add(shape);
                }
                else
                {
                    res.NonExplodedShapes.Add(backupShape);
                    // Without forceToExplode, a shape that cannot lose a level, such as a Dot, is
                    // absent from ResultShapes and only listed in NonExplodedShapes.
                    if (forceToExplode)
                    {
                        res.ResultShapes.Add(backupShape.Clone());
                    }
                }
            }
            return res;
        }
        #endregion

        #region Try explode to dots and lines 
        /// <summary>
        /// Top-level dispatcher for dots and lines. Dot and Line already match, so they return
        /// false and the caller files them as not exploded. Curves and containers are converted,
        /// with their output appended to result.ResultShapes. Image, Spline and ConstructionLine
        /// have no converter and return false.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorShape shape, ShapeExplodeResult result, float minimumSegmentSize,
            bool copyBackUpOfShapesNotFullyExploded)
        {
            IList<IxtadorShape> retShapes = result.ResultShapes;
            switch (shape.ShapeType)
            {
                // Returning false here does not mean an error: the list loop above then treats
                // these shapes as already final.
                case IxtadorShapeType.Dot:
                case IxtadorShapeType.Line:
                    return false;
                case IxtadorShapeType.EllipticalArc:
                    return TryExplodeToDotsAndLines((IxtadorEllipticalArc)shape, retShapes, minimumSegmentSize);
                case IxtadorShapeType.Polyline:
                    return TryExplodeToDotsAndLines((IxtadorPolyline)shape, retShapes);
                case IxtadorShapeType.Group:
                    return TryExplodeToDotsAndLines((IxtadorGroup)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeToDotsAndLines((IxtadorRectangularArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeToDotsAndLines((IxtadorPolarArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Hatch:
                    return TryExplodeToDotsAndLines((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsAndLines((IxtadorSimpleText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndLines((IxtadorBezierPath)shape, retShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    return TryExplodeToDotsAndLines((IxtadorPath)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Logo:
                    return TryExplodeToDotsAndLines((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsAndLines((IxtadorText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsAndLines((IxtadorPathText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndLines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsAndLines((IxtadorBarcode)shape, result);
                // Shape types without a converter fall through to false together with any value
                // the switch does not list.
                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:     // don't know how to explode construction lines
                default:
                    return false;
            }
        }

        /// <summary>
        /// Child version of the dispatcher, used inside groups, arrays, paths and barcode circles.
        /// It differs from the top-level one only for Dot and Line, which are cloned into the
        /// output and count as success. A container's output therefore holds copies of its
        /// already-simple members.
        /// </summary>
        static private bool TryExplodeChildToDotsAndLines(IxtadorShape shape, ShapeExplodeResult result, float minimumSegmentSize,
            bool copyBackUpOfShapesNotFullyExploded)
        {
            IList<IxtadorShape> retShapes = result.ResultShapes;
            switch (shape.ShapeType)
            {
                // Cloning keeps the container's own members out of ResultShapes, while still
                // placing an equal shape in the output stream.
                case IxtadorShapeType.Dot:
                case IxtadorShapeType.Line:
                    retShapes.Add(shape.Clone());
                    return true;
                case IxtadorShapeType.EllipticalArc:
                    return TryExplodeToDotsAndLines((IxtadorEllipticalArc)shape, retShapes, minimumSegmentSize);
                case IxtadorShapeType.Polyline:
                    return TryExplodeToDotsAndLines((IxtadorPolyline)shape, retShapes);
                case IxtadorShapeType.Group:
                    return TryExplodeToDotsAndLines((IxtadorGroup)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeToDotsAndLines((IxtadorRectangularArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeToDotsAndLines((IxtadorPolarArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Hatch:
                    return TryExplodeToDotsAndLines((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsAndLines((IxtadorSimpleText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndLines((IxtadorBezierPath)shape, retShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    return TryExplodeToDotsAndLines((IxtadorPath)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Logo:
                    return TryExplodeToDotsAndLines((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsAndLines((IxtadorText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsAndLines((IxtadorPathText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndLines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsAndLines((IxtadorBarcode)shape, result);
                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:     // don't know how to explode construction lines
                default:
                    return false;
            }
        }

        /// <summary>
        /// Explodes every shape from ExplodedArrayShapes through the child dispatcher. A member
        /// that fails is cloned into the mismatch list and, when backups are requested, into the
        /// output. The array itself always reports success, so it lands in ExplodedShapes even if
        /// every member failed.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorRectangularArray array, ShapeExplodeResult result, float minimumSegmentSize,
            bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            IEnumerable<IxtadorShape> explodedShapes = array.ExplodedArrayShapes;
            // ExplodedArrayShapes yields the array's placed member copies; each is treated as an
            // independent child.
            foreach (IxtadorShape shape in explodedShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsAndLines(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                // Only failed members reach this line, because success continues the loop above.
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Same walk for a polar array: each member copy from ExplodedArrayShapes goes through the
        /// child dispatcher, and the method always returns true.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorPolarArray array, ShapeExplodeResult result, float minimumSegmentSize,
            bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            IEnumerable<IxtadorShape> explodedShapes = array.ExplodedArrayShapes;
            foreach (IxtadorShape shape in explodedShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsAndLines(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Explodes the groups to lines and dots.
        /// </summary>
        /// <param name="group">Group to be exploded.</param>
        /// <param name="result">The result.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        /// <param name="copyBackUpOfShapesNotFullyExploded">if set to <c>true</c> copy back up of shapes not fully exploded.</param>
        /// <returns></returns>
        static private bool TryExplodeToDotsAndLines(IxtadorGroup group, ShapeExplodeResult result, float minimumSegmentSize,
            bool copyBackUpOfShapesNotFullyExploded)
        {
            // Walks the group's members in list order. Nested groups recurse through the child
            // dispatcher, so a group of groups is flattened into one sequence of dots and lines in
            // ResultShapes.
            IxtadorShape shapeBackup;
            foreach (IxtadorShape shape in group.ShapeList)
            {
                shapeBackup = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsAndLines(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(shapeBackup.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(shapeBackup.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Emits one Line for each pair of consecutive vertices and, for a closed polyline with at
        /// least two vertices, one more from the last vertex back to the first. A closed square of
        /// four vertices gives four lines. One vertex or none gives no lines, yet the method still
        /// returns true.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorPolyline polyline, IList<IxtadorShape> retShapes)
        {
            List<IxtadorPoint> vertices = polyline.Vertices;
            int i;
            // i is declared outside the loop because its final value is reused below.
            for (i = 0; i < vertices.Count - 1; i++)
            {
                IxtadorLine newLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                newLine.StartPoint.Copy(vertices[i]);
                newLine.EndPoint.Copy(vertices[i + 1]);
                retShapes.Add(newLine);
            }
            // After the loop i equals Count - 1, the index of the last vertex, so the closing line
            // can start at vertices[i].
            if ((polyline.Closed) && (vertices.Count > 1))
            {
                IxtadorLine newLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                newLine.StartPoint.Copy(vertices[i]);
                newLine.EndPoint.Copy(vertices[0]);
                retShapes.Add(newLine);
            }
            return true;
        }

        /// <summary>
        /// Simplifies the elliptical arc to lines.
        /// </summary>
        /// <param name="arc">The shape.</param>
        /// <param name="retShapes">The shapes resulting from the exploding.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        /// <returns>Indicates if explode was successful.</returns>
        static private bool TryExplodeToDotsAndLines(IxtadorEllipticalArc arc, IList<IxtadorShape> retShapes,
            float minimumSegmentSize)
        {
            // Samples the arc in its own frame, with the major axis along x. Each point is rotated
            // by AxisAngle and moved to the centre, the point list is simplified, and consecutive
            // points are joined with Lines. The step is based on the larger semi-axis.
            float radiusMajor = arc.MajorLength;
            float radiusMinor = arc.MajorLength * arc.RatioMinorMajor;
            float maxArcRadius = Math.Max(radiusMajor, radiusMinor);

            float inc;
            // With inc = 2*acos(1 - s/r), the chord's sagitta r*(1 - cos(inc/2)) equals s, so no
            // segment strays more than minimumSegmentSize from a circle of the larger radius. For
            // r = 10 and s = 0.5: acos(0.95) is about 0.3176, so inc is about 0.635 rad.
            if (minimumSegmentSize < .1339 * maxArcRadius)
            {
                inc = 2.0f * (float)Math.Acos(1.0f - (minimumSegmentSize / maxArcRadius));
            }
            else
            {
                // When s is large compared with the radius, the sagitta formula is not used and
                // the sweep is cut into six equal steps, so a small arc still gets some shape.
                inc = Math.Abs(arc.SweepAngle) / 6.0f; // represent as minimum of 6 segment polyline
            }

            // avoid the very real possibility of ending up with a zero-length line.
            if (inc == 0) inc = 0.0001f;

            // Angles are recomputed as StartAngle + count*inc instead of adding inc over and over,
            // so rounding does not build up along the arc. A zero inc would hold the angle at the
            // start and the loop would never end, which is why zero was replaced just above.
            float currArcAngle = arc.StartAngle;

            int count = 0;
            List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();
            // Positive sweeps step upward. Example: sweep pi/2 with inc 0.635 samples 0, 0.635 and
            // 1.270, stops at 1.905, then adds the end at 1.571, giving four points and three
            // lines before simplification.
            if (arc.SweepAngle > 0)
            {
                float arcEndPt = arc.StartAngle + arc.SweepAngle;

                IxtadorPoint tmp = null;

                while (currArcAngle < arcEndPt)
                {
                    // Parametric ellipse point: the cosine times the major radius on x and the
                    // sine times the minor radius on y, in the unrotated frame, carrying the
                    // centre's Z.
                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMinor * (float)Math.Sin(currArcAngle),
                        arc.CenterPoint.Z);
                    tmp.Rotate(arc.AxisAngle);
                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                    segmentEndPts.Add(tmp);

                    count++;
                    currArcAngle = arc.StartAngle + count * inc;
                }
                // NOTE: THIS WILL TEND TO HAVE MAXIMUM ERROR.
                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMinor * (float)Math.Sin(arcEndPt),
                    arc.CenterPoint.Z);
                tmp.Rotate(arc.AxisAngle);
                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                // The exact end point is added after the loop, so the last segment may be shorter
                // than inc, but the output always ends on the arc's end.
                segmentEndPts.Add(tmp);
            }
            else
            {
                // A negative sweep mirrors the loop above and steps downward. A zero sweep also
                // lands here, skips the loop and leaves only the end point, so no lines are made.
                float arcEndPt = arc.StartAngle + arc.SweepAngle;

                IxtadorPoint tmp = null;

                while (currArcAngle > arcEndPt)
                {
                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMinor * (float)Math.Sin(currArcAngle),
                        arc.CenterPoint.Z);
                    tmp.Rotate(arc.AxisAngle);
                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                    segmentEndPts.Add(tmp);

                    count++;
                    currArcAngle = arc.StartAngle - count * inc;
                }
                // NOTE: THIS WILL TEND TO HAVE MAXIMUM ERROR.
                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMinor * (float)Math.Sin(arcEndPt),
                    arc.CenterPoint.Z);
                tmp.Rotate(arc.AxisAngle);
                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                segmentEndPts.Add(tmp);
            }

            // SimplifyPolyline edits the list in place, with minimumSegmentSize as its tolerance,
            // so the lines below are built from the thinned points.
            PolylineSimplifier.SimplifyPolyline(segmentEndPts, minimumSegmentSize);

            // n points make n - 1 lines. If only one point remains, no line is made, but the
            // method still returns true.
            for (int t = 0; t < segmentEndPts.Count - 1; t++)
            {
                IxtadorLine newLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                newLine.StartPoint.Copy(segmentEndPts[t]);
                newLine.EndPoint.Copy(segmentEndPts[t + 1]);
                retShapes.Add(newLine);
            }

            return true;
        }

        /// <summary>
        /// Hatch fill is a flat float stream of CBN records. It is decoded by the float[] overload
        /// below, and the hatch reports success whatever that yields.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorHatch hatchPath, ShapeExplodeResult result, 
            float minimumSegmentSize)
        {
            float[] data = hatchPath.GetLoadedData();
            TryExplodeToDotsAndLines(data, result.ResultShapes, minimumSegmentSize);
            return true;
        }

        /// <summary>
        /// Simplifies the cbn data with arc to dots and lines
        /// </summary>
        /// <param name="cbdData">The CBN data.</param>
        /// <param name="retShapes">The shapes resulting from the exploding.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        static private void TryExplodeToDotsAndLines(float[] cbdData, IList<IxtadorShape> retShapes, float minimumSegmentSize)
        {
            // Decodes a CBN float stream into Lines. A record is three floats, a code then X and Y
            // offsets, except the arc code, which carries four values and takes five floats.
            // Positions are relative: each record adds its offsets to the running pen location,
            // which starts at (0,0). Lines are given X and Y only.
            float currXLoc = 0;
            float currYLoc = 0;
            float pXLoc = 0;
            float pYLoc = 0;

            // The loop advances by three floats per record; arc records add two more inside the
            // loop.
            for (int i = 0; i < cbdData.Length; i += 3)
            {
                // Code 40 moves the pen without drawing: only the running location changes.
                if (cbdData[i] == 40)
                {
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];                    
                }
                else if (cbdData[i] == 41)
                {
                    // A draw goes from the location before this record (pXLoc, pYLoc) to the new
                    // location. From (2,3) with offsets (4,0), it yields a line from (2,3) to
                    // (6,3).
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];
                    IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                    line.StartPoint.Copy(pXLoc, pYLoc);
                    line.EndPoint.Copy(currXLoc, currYLoc);
                    retShapes.Add(line);
                }
                else if (cbdData[i] == 42)
                {
                    // The arc is built from the pen location and the record's four values before
                    // the pen moves. The pen then advances by the first two values only.
                    IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(currXLoc, currYLoc, cbdData[i + 1], cbdData[i + 2], cbdData[i + 3], cbdData[i + 4]);
                    List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();

                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];
                    // If ArcFromCbn gives null, the pen has still moved, so later records stay
                    // correctly placed.
                    if (arc != null)
                    {
                        // The arc is cut into 50 equal angular steps whatever minimumSegmentSize
                        // is, and the exact end is added, giving 51 points and 50 lines. Both axes
                        // use MajorLength, so the arc is traced as a circle.
                        float step = arc.SweepAngle / 50.0f;
                        double x;
                        double y;
                        for (int k = 0; k < 50; k++)
                        {
                            x = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + k * step);
                            y = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + k * step);
                            segmentEndPts.Add(new IxtadorPoint((float)x, (float)y));
                        }
                        x = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + arc.SweepAngle);
                        y = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + arc.SweepAngle);
                        segmentEndPts.Add(new IxtadorPoint((float)x, (float)y));

                        // Each line joins a sample to the one before it; these pieces are not
                        // simplified.
                        for (int t = 1; t < segmentEndPts.Count; t++)
                        {
                            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                            line.StartPoint.Copy(segmentEndPts[t - 1].X, segmentEndPts[t - 1].Y);
                            line.EndPoint.Copy(segmentEndPts[t].X, segmentEndPts[t].Y);
                            retShapes.Add(line);
                        }
                    }
                    // Together with the loop's own += 3, this skips all five floats of the arc
                    // record.
                    i = i + 2;
                }
                // pXLoc and pYLoc are updated after every record, including moves and codes not
                // listed, so the next draw starts wherever the pen last stood.
                pXLoc = currXLoc;
                pYLoc = currYLoc;
            }
        }

        /// <summary>
        /// Builds the text's placement matrix, lets LogoUtil.ConvertCbnToShapes emit shapes already
        /// placed, then stamps the text's Z on each one and reduces arcs and polylines to lines.
        /// Shapes of any other type from the converter are dropped, because the switch has no
        /// default.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorSimpleText text, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            float zValue = text.Location.Z;
            Matrix mat = new Matrix();
            // The matrix steps are appended, so they apply in this order: scale from glyph integer
            // units, slant x by tan(ItalicAngle) times y, rotate by TextAngle (radians converted
            // to degrees for Matrix), then move to Location. ItalicAngle 0.2 rad gives a shear
            // factor of about 0.203.
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
            mat.Translate((float)text.Location.X, (float)text.Location.Y, MatrixOrder.Append);

            // The loaded glyph data is integer CBN; the converter applies mat while building
            // shapes, so no later transform is needed.
            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retList = LogoUtil.ConvertCbnToShapes(textData, mat);
            // The matrix is only needed by the converter, so it is disposed as soon as the shapes
            // exist.
            mat.Dispose();
                        
            // Shapes are handled in converter order, so the output keeps the stroke order of the
            // text.
            for (int i = 0; i < retList.Count; i++)
            {
                switch (retList[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retList[i], zValue);
                        result.ResultShapes.Add(retList[i]);
                        break;
                    // The arc's centre Z is set before sampling, so every line made from it takes
                    // the text's height.
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retList[i]).CenterPoint.Z = zValue;
                        TryExplodeToDotsAndLines((IxtadorEllipticalArc)retList[i], result.ResultShapes, minimumSegmentSize);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retList[i]).Z = zValue;
                        result.ResultShapes.Add(retList[i]);
                        break;
                    // The polyline's Z is forced first, and the polyline is then split into lines
                    // that copy those vertices.
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retList[i], zValue);
                        TryExplodeToDotsAndLines((IxtadorPolyline)retList[i], result.ResultShapes);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Explodes a logo's CBN data into lines and dots in drawing coordinates. Both CBN corner
        /// points are needed to scale the data; if either is missing, the method returns false and
        /// the logo is reported as not exploded.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorLogo logo, ShapeExplodeResult result, float minimumSegmentSize)
        {
            // The corner pair defines the CBN box that is stretched onto the logo's Width and
            // Height.
            if ((logo.CbnLowerLeftCorner != null) && (logo.CbnUpperRightCorner != null))
            {
                float zValue = logo.Location.Z;
                float[] data = logo.CbnData;
                float currXLoc = 0;
                float currYLoc = 0;
                Matrix mat = new Matrix();

                // The matrix is built in appended order: move the CBN box's lower-left corner to
                // the origin, scale the box to Width x Height, optionally mirror, shear, rotate,
                // then move to Location. A box (10,20)-(110,70) with Width 50 and Height 25 sends
                // (110,70) to (100,50) and then to (50,25).
                mat.Translate(-logo.CbnLowerLeftCorner.X,-logo.CbnLowerLeftCorner.Y, MatrixOrder.Append);
                // A zero Width or Height leaves that axis at scale 1 instead of squashing it to
                // zero; the other axis is still scaled to its size.
                if (logo.Width == 0)
                {
                    mat.Scale(1, ((logo.Height) / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
                }
                else if (logo.Height == 0)
                {
                    mat.Scale(((logo.Width) / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), 1, MatrixOrder.Append);
                }
                else
                {
                    mat.Scale(((logo.Width) / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), ((logo.Height) / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
                }
                // Mirroring in x after scaling moves the box to negative x, so it is shifted back
                // by Width to stay inside 0..Width.
                if (logo.FlippedHorizontally)
                {
                    mat.Scale(-1, 1, MatrixOrder.Append);
                    mat.Translate(logo.Width, 0, MatrixOrder.Append);
                }
                // Shear and rotation angles are in radians; shear uses tan(ItalicAngle) and Rotate
                // needs degrees.
                mat.Shear((float)Math.Tan(logo.ItalicAngle), 0, MatrixOrder.Append);
                mat.Rotate(logo.LogoAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
                mat.Translate((float)logo.Location.X, (float)logo.Location.Y, MatrixOrder.Append);

                // sizeForExploding is the ratio from CalculateScalerForLogShape. It, rather than
                // minimumSegmentSize, is compared with arc radii in CBN units to choose the step.
                // The later simplification uses minimumSegmentSize on points already transformed.
                float sizeForExploding = CalculateScalerForLogShape(minimumSegmentSize, mat);
                
                // Records are read three floats at a time, as in the hatch decoder; codes not
                // listed consume three floats and change nothing.
                for (int i = 0; i < data.Length; i += 3)
                {
                    // A draw record: both ends are built in CBN units and transformed together,
                    // then the line is placed at the logo's Z.
                    if (data[i] == 41)
                    {
                        IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                        IxtadorPoint[] points = new IxtadorPoint[2];
                        points[0] = new IxtadorPoint(currXLoc, currYLoc);
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        points[1] = new IxtadorPoint(currXLoc, currYLoc);
                        // TransformPoints maps both end points through mat at once, so the line
                        // gets the full placement, flip and shear included.
                        PointUtil.TransformPoints(mat, points);
                        line.StartPoint.Copy(points[0]);
                        line.EndPoint.Copy(points[1]);
                        ForceLineWidthToZ(line, zValue);
                        result.ResultShapes.Add(line);
                    }
                    else if (data[i] == 40)
                    {
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                    }
                    else if (data[i] == 42)
                    {
                        // The arc is sampled as a circle of radius MajorLength in CBN units, with
                        // no AxisAngle rotation, and the points are then mapped through mat. A
                        // null arc or a zero sweep draws nothing, but the pen still moves.
                        IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(currXLoc, currYLoc, data[i + 1], data[i + 2], data[i + 3], data[i + 4]);
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        // Besides null, a zero sweep is skipped, because it would give no
                        // segments.
                        if ((arc != null)&&(arc.SweepAngle != 0))
                        {
                            float radiusMajor = arc.MajorLength;
                            float radiusMinor = arc.MajorLength;                           

                            float inc;
                            // Same sagitta step rule as for elliptical arcs, applied to the CBN
                            // radius. With a ratio of 0.5 and radius 10, acos(0.95) is about
                            // 0.3176 and inc is about 0.635 rad. Larger ratios fall back to six
                            // equal steps.
                            if(sizeForExploding<.1339f * radiusMinor)
                            {
                                inc = 2.0f * (float)Math.Acos(1.0f - (sizeForExploding) / radiusMinor);
                            }
                            else
                            {
                                inc = Math.Abs(arc.SweepAngle)/6.0f; // represent as minimum of 6 segment polyline
                            }
                            if (inc == 0) inc = 0.0001f; // avoid the very real possibility of ending up with a zero-length line.

                            float currArcAngle = arc.StartAngle;

                            int count = 0;
                            List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();
                            // Sampling steps up for positive sweeps and down for negative ones,
                            // recomputing angles from count, and the exact end point is added
                            // last.
                            if (arc.SweepAngle > 0)
                            {
                                float arcEndPt = arc.StartAngle + arc.SweepAngle;
                                IxtadorPoint tmp = null;
                                while (currArcAngle < arcEndPt)
                                {
                                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMinor * (float)Math.Sin(currArcAngle), arc.CenterPoint.Z);
                                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                    segmentEndPts.Add(tmp);

                                    count++;
                                    currArcAngle = arc.StartAngle + count * inc;
                                }
                                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMinor * (float)Math.Sin(arcEndPt), arc.CenterPoint.Z);
                                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                segmentEndPts.Add(tmp);
                            }
                            else
                            {
                                float arcEndPt = arc.StartAngle + arc.SweepAngle;
                                IxtadorPoint tmp = null;
                                while (currArcAngle > arcEndPt)
                                {
                                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMinor * (float)Math.Sin(currArcAngle), arc.CenterPoint.Z);
                                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                    segmentEndPts.Add(tmp);

                                    count++;
                                    currArcAngle = arc.StartAngle - count * inc;
                                }
                                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMinor * (float)Math.Sin(arcEndPt), arc.CenterPoint.Z);
                                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                segmentEndPts.Add(tmp);
                            }

                            // The points are transformed after sampling, so the scale, shear and
                            // flip act on them and the circle takes the logo's placed shape.
                            IxtadorPoint[] pts = segmentEndPts.ToArray();
                            PointUtil.TransformPoints(mat, pts);

                            List<IxtadorPoint> newPts = new List<IxtadorPoint>();
                            newPts.AddRange(pts);
                            // Simplification happens in drawing units, after the transform, so
                            // minimumSegmentSize keeps its meaning as a drawing distance.
                            PolylineSimplifier.SimplifyPolyline(newPts, minimumSegmentSize);

                            // Consecutive points with equal X and Y are skipped, so no zero-length
                            // line is made.
                            for (int t = 1; t < newPts.Count; t++)
                            {
                                if (!newPts[t - 1].EqualXY(newPts[t]))
                                {
                                    IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                                    line.StartPoint.Copy(newPts[t - 1].X, newPts[t - 1].Y);
                                    line.EndPoint.Copy(newPts[t].X, newPts[t].Y);
                                    ForceLineWidthToZ(line, zValue);
                                    result.ResultShapes.Add(line);
                                }
                            }
                        }
                        // Skips the two extra floats of the arc record.
                        i = i + 2;
                    }
                    else if (data[i] == 466)
                    {
                        // Code 466 moves the pen by its offsets and places a Dot at the new
                        // location, transformed and at the logo's Z; no line is drawn to it.
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        IxtadorPoint pt = new IxtadorPoint(currXLoc, currYLoc);
                        pt.Transform(mat);
                        IxtadorDot newDot = ShapeFactory.CreateShape(IxtadorShapeType.Dot) as IxtadorDot;
                        newDot.X = pt.X;
                        newDot.Y = pt.Y;
                        newDot.Z = zValue;
                        result.ResultShapes.Add(newDot);
                    }
                }
                // Success is reported once the whole stream is decoded, even if it held no
                // drawable records.
                return true;
            }
            // Reached only when a CBN corner is missing; the caller then files the logo as not
            // exploded.
            return false;
        }

        /// <summary>
        /// BezierUtil fills retList with points along the path at the given tolerance, and
        /// consecutive points become Lines. Fewer than two points give nothing, and the method
        /// returns true either way.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorBezierPath bpath, IList<IxtadorShape> retShapes,
            float minimumSegmentSize)
        {
            List<IxtadorPoint> retList = new List<IxtadorPoint>();
            bool explodedSuccessfully = true;
            BezierUtil.FindPolylineApproximationToBezierPath(bpath, minimumSegmentSize, retList);
            for (int i = 1; i < retList.Count; i++)
            {
                IxtadorLine newLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                newLine.StartPoint.Copy(retList[i-1]);
                newLine.EndPoint.Copy(retList[i]);
                retShapes.Add(newLine);
            }
            return explodedSuccessfully;

        }

        /// <summary>
        /// Same steps as the simple-text version, for IxtadorText: a placement matrix, CBN
        /// conversion, Z taken from Location, arcs and polylines reduced to lines, and converter
        /// shapes of other types dropped.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorText text, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            float zValue = text.Location.Z;
            
            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
            mat.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);

            // The converter places the shapes through mat, so no transform follows in the loop
            // below.
            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();

            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        TryExplodeToDotsAndLines((IxtadorEllipticalArc)retShapes[i], result.ResultShapes, minimumSegmentSize);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        TryExplodeToDotsAndLines((IxtadorPolyline)retShapes[i], result.ResultShapes);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Path text is converted without any move to a location, so the shapes stay around the
        /// origin of the text's own frame.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorPathText text, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            // Every output shape gets Z 0 here instead of a height taken from the text.
            float zValue = 0;

            // Scale, shear and rotation match the other text converters; only the final
            // translation is absent.
            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();
            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        TryExplodeToDotsAndLines((IxtadorEllipticalArc)retShapes[i], result.ResultShapes, minimumSegmentSize);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        TryExplodeToDotsAndLines((IxtadorPolyline)retShapes[i], result.ResultShapes);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Splits the path into per-subpath shapes with GetShapesForPath and explodes each one
        /// through the child dispatcher. Lines pass through as clones, while arcs and Bézier pieces
        /// are sampled. Failing pieces are recorded one by one.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorPath path, ShapeExplodeResult result, float minimumSegmentSize,
            bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            List<IxtadorShape> subShapes = GetShapesForPath(path);
            foreach (IxtadorShape shape in subShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                // The child dispatcher is used so that Line pieces, including the closing line of
                // a closed path, count as success.
                if (TryExplodeChildToDotsAndLines(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            // The path always reports success, whatever its pieces did.
            return true;
        }

        /// <summary>
        /// GetPointsForSpiral returns a flat list x0,y0,x1,y1,... ordered from the inner start to
        /// the outer end. Each pair of consecutive points becomes a Line at the centre's Z. When
        /// ReturnToStart is set, a second pass runs the other way, so the spiral is traced out and
        /// back.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorSpiral spiral, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            List<float> points = GetPointsForSpiral(spiral, minimumSegmentSize);

            // Outwards picks the direction of the first pass: true walks the list from the inner
            // points to the outer ones.
            bool isAscendingRotations = spiral.Outwards;
            for (int i = 0; i < 2; i++)
            {
                if (isAscendingRotations)
                {
                    // j stops at Count - 4, so points[j + 3] is the last Y. Six floats (three
                    // points) give two lines.
                    for (int j = 0; j < points.Count - 2; j += 2)
                    {
                        IxtadorLine newLine = ShapeFactory.CreateShape(IxtadorShapeType.Line) as IxtadorLine;
                        newLine.StartPoint.Copy(points[j], points[j + 1], spiral.CenterPoint.Z);
                        newLine.EndPoint.Copy(points[j + 2], points[j + 3], spiral.CenterPoint.Z);
                        result.ResultShapes.Add(newLine);
                    }
                }
                else
                {
                    // The reverse pass starts at the second-to-last pair and runs down to the
                    // first pair, so it covers every segment the forward pass does.
                    for (int j = points.Count - 4; j >= 0; j -= 2)
                    {
                        IxtadorLine newLine = ShapeFactory.CreateShape(IxtadorShapeType.Line) as IxtadorLine;
                        newLine.StartPoint.Copy(points[j], points[j + 1], spiral.CenterPoint.Z);
                        newLine.EndPoint.Copy(points[j + 2], points[j + 3], spiral.CenterPoint.Z);
                        result.ResultShapes.Add(newLine);
                    }
                }
                // Without ReturnToStart the loop stops after one pass. With it, the second pass
                // uses the opposite of Outwards, so the two passes always run in opposite
                // directions.
                if (spiral.ReturnToStart)
                {
                    isAscendingRotations = !spiral.Outwards;
                }
                else
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Chooses what to emit, and in what order, from the marking order: outline then fill, fill
        /// then outline, outline only, or fill only for any other value. When two parts are
        /// emitted, both must succeed for a true result, because &amp;= folds the second result in.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorBarcode barcode, ShapeExplodeResult result)
        {
            bool explodeSuccess = false;
            Matrix fullTransformation = TransformAppliedForScaleCalculation(barcode);
            MarkingOrder markOrder = BarcodeUtil.GetMarkingOrder(barcode);
            // The order of the two calls sets the order of the shapes in ResultShapes, which is
            // the order they appear downstream.
            if (markOrder == MarkingOrder.OutlineBeforeHatch)
            {
                explodeSuccess = TryExplodeOutlineValuesToLines(barcode, fullTransformation, result);
                // The same placement matrix serves both the outline and the fill, so the two stay
                // aligned.
                explodeSuccess &= TryExplodeToDotsAndLines(barcode, fullTransformation, result);
            }
            else if (markOrder == MarkingOrder.HatchBeforeOutline)
            {
                explodeSuccess = TryExplodeToDotsAndLines(barcode, fullTransformation, result);
                explodeSuccess &= TryExplodeOutlineValuesToLines(barcode, fullTransformation, result);
            } else if (markOrder == MarkingOrder.OutlineOnly)
            {
                explodeSuccess = TryExplodeOutlineValuesToLines(barcode, fullTransformation, result);
            }
            else
            {
                // Any marking order not named above gets the fill only, with no outline.
                explodeSuccess = TryExplodeToDotsAndLines(barcode, fullTransformation, result);
            }
            // The matrix is disposed here, after both helpers have used it.
            fullTransformation.Dispose();
            return explodeSuccess;
        }

        #region TryExplodeToDotsAndLines Barcode utilities
        /// <summary>
        /// Reads FilledData as x,y pairs, maps them with the barcode's matrix, and turns them into
        /// dots, circles sampled into lines, or line segments, depending on FilledDataType. One
        /// point or none gives no output and returns false.
        /// </summary>
        static private bool TryExplodeToDotsAndLines(IxtadorBarcode barcode, Matrix transformation, ShapeExplodeResult res)
        {
            int dummy;
            // The out value of GetBarcodeData is not used here.
            BarcodeData barcodeData = barcode.GetBarcodeData(out dummy);
            float zValue = barcode.Location.Z;
            float cellSize = barcodeData.CellRadius;
            bool explodeSuccessful = false;
            float[] data = barcodeData.FilledData;
            List<PointF> pointsForLines = new List<PointF>();

            // filled data always has to be chunked as lines or it is of no use to a laser system.
            for (int r = 0; r < data.Length; r += 2)
            {
                // Pairs are read two floats at a time; the data is expected to hold an even number
                // of floats.
                pointsForLines.Add(new PointF(data[r], data[r + 1]));
            }

            // The points are copied into a PointF array because Matrix.TransformPoints works on
            // arrays.
            PointF[] segmentEndPts = new PointF[pointsForLines.Count];
            pointsForLines.CopyTo(segmentEndPts);            

            // TransformPoints edits the array in place, so segmentEndPts now holds drawing
            // coordinates.
            transformation.TransformPoints(segmentEndPts);

            // One point cannot form a segment, so success needs at least two points whatever the
            // fill type.
            if (segmentEndPts.Length > 1)
            {
                explodeSuccessful = true;
                // Dot-style cells: each transformed point becomes one Dot at the barcode's Z, so
                // three points give three dots.
                if ((barcodeData.FilledDataType == BarcodeFilledDataType.CellAsDot) || (barcodeData.FilledDataType == BarcodeFilledDataType.CircleWithDot))
                {
                    // create dots at each point instead of line segments
                    for (int k = 0; k < segmentEndPts.Length; k++)
                    {
                        IxtadorDot newDot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                        newDot.X = segmentEndPts[k].X;
                        newDot.Y = segmentEndPts[k].Y;
                        newDot.Z = zValue;
                        res.ResultShapes.Add(newDot);
                    }
                }
                else if (barcodeData.FilledDataType == BarcodeFilledDataType.CellAsCircle)
                {
                    explodeSuccessful = true;
                    for (int k = 0; k < segmentEndPts.Length; k++)
                    {
                        // Each cell becomes a full circle of CellRadius around its point, with the
                        // Circle manipulator.
                        IxtadorEllipticalArc newArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
                        newArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle);
                        newArc.CenterPoint.Copy(segmentEndPts[k].X, segmentEndPts[k].Y, zValue);
                        newArc.MajorLength = cellSize;
                        newArc.SweepAngle = (float)(Math.PI * 2);

                        // The circle is sampled with a tolerance of one twentieth of the radius,
                        // so a radius of 0.5 gives 0.025. A zero radius uses 0.01 instead of a
                        // zero tolerance.
                        float minimumLengthToConsiderTurningToPolyline;
                        if (newArc.MajorLength == 0.0f)
                        {
                            minimumLengthToConsiderTurningToPolyline = 0.01f;
                        }
                        else
                        {
                            minimumLengthToConsiderTurningToPolyline = newArc.MajorLength / 20.0f;
                        }
                        // The child dispatcher turns the circle into lines appended to res; its
                        // result is not checked.
                        TryExplodeChildToDotsAndLines(newArc, res, minimumLengthToConsiderTurningToPolyline, true);
                    }
                }
                else
                {
                    // assemble line segments from point-pairs
                    for (int t = 1; t < segmentEndPts.Length; t += 2)
                    {
                        // Points pair up as start and end, 0-1, 2-3 and so on. An odd final point
                        // is ignored, so five points give two lines.
                        IxtadorLine newLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                        newLine.StartPoint.Copy(segmentEndPts[t - 1].X, segmentEndPts[t - 1].Y, zValue);
                        newLine.EndPoint.Copy(segmentEndPts[t].X, segmentEndPts[t].Y, zValue);
                        res.ResultShapes.Add(newLine);
                    }
                }                
            }

            // True only when at least two fill points existed.
            return explodeSuccessful;
        }

        /// <summary>
        /// Same pairing for OutlineData: consecutive point pairs become lines at the barcode's Z.
        /// Success only means that at least one outline point existed, even a single point that
        /// makes no line.
        /// </summary>
        static private bool TryExplodeOutlineValuesToLines(IxtadorBarcode barcode, Matrix transformation, ShapeExplodeResult res)
        {
            bool explodeSuccessful = false;
            int dummy;
            BarcodeData barcodeData = barcode.GetBarcodeData(out dummy);
            float zValue = barcode.Location.Z;
            PointF[] segmentEndPts = null;

            // A null or empty outline leaves segmentEndPts null, and the method returns false.
            if (barcodeData.OutlineData != null)
            {
                if (barcodeData.OutlineData.Length > 0)
                {
                    List<PointF> pointsForLines = new List<PointF>();

                    for (int i = 0; i < barcodeData.OutlineData.Length; i += 2)
                    {
                        pointsForLines.Add(new PointF(barcodeData.OutlineData[i], barcodeData.OutlineData[i + 1]));
                    }

                    segmentEndPts = new PointF[pointsForLines.Count];
                    pointsForLines.CopyTo(segmentEndPts);
                    transformation.TransformPoints(segmentEndPts);
                }
            }

            // segmentEndPts is only set when outline data exists, so this test covers both the
            // missing and the empty case.
            if ((segmentEndPts != null) && (segmentEndPts.Length > 0))
            {
                explodeSuccessful = true;
                for (int t = 1; t < segmentEndPts.Length; t += 2)
                {
                    IxtadorLine newLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                    newLine.StartPoint.Copy(segmentEndPts[t - 1].X, segmentEndPts[t - 1].Y, zValue);
                    newLine.EndPoint.Copy(segmentEndPts[t].X, segmentEndPts[t].Y, zValue);
                    res.ResultShapes.Add(newLine);
                }
            }

            return explodeSuccessful;
        }
        #endregion

        /// <summary>
        /// Builds the spiral's polyline as a flat x,y list in three parts: optional full circles at
        /// InnerRadius, the arm from InnerRadius to OuterRadius where the radius equals Pitch times
        /// the turn count, then optional full circles at OuterRadius. Step sizes follow the sagitta
        /// rule, with a tolerance capped at Pitch/4.
        /// </summary>
        static private List<float> GetPointsForSpiral(IxtadorSpiral spiral, float minimumSegmentSize)
        {
            // iStart and iEnd are turn counts, a radius divided by the pitch. Pitch 2 with radii 1
            // and 10 gives 0.5 and 5 turns.
            float iStart = spiral.InnerRadius / spiral.Pitch;
            float iEnd = spiral.OuterRadius / spiral.Pitch;
            List<float> allRotationLocationValues = new List<float>();
            int clockwise = 1;

            // clockwise acts as a sign: -1 mirrors y and reverses the angle steps for clockwise
            // spirals.
            if (spiral.Clockwise)
            {
                clockwise = -1;
            }

            // the x and y values of the ending point of the spiral.
            float xend = spiral.OuterRadius * (float)Math.Cos(spiral.Angle);
            // (xend, yend) is the arm's intended end point relative to the centre, at OuterRadius
            // in direction Angle, with y mirrored for clockwise spirals.
            float yend = clockwise * spiral.OuterRadius * (float)Math.Sin(spiral.Angle);

            // initialPivot shifts the phase so that at isp == iEnd the angle 2*pi*iEnd +
            // initialPivot points at (xend, yend). Dividing both atan2 arguments by the same
            // positive radius leaves the angle unchanged. With the sign applied again to y in the
            // loop, the arm ends at OuterRadius in direction Angle for both turning senses.
            float initialPivot = (float)(Math.Atan2(yend / spiral.Pitch / iEnd, xend / spiral.Pitch / iEnd) - 2 * Math.PI * iEnd);
            float isp = iStart;
            float x;
            float y;
            // segmentSize is the working tolerance: minimumSegmentSize, but never more than a
            // quarter of the pitch, which is the radial gap between turns.
            float segmentSize = Math.Min(minimumSegmentSize, spiral.Pitch / 4);
            // Inner circles are only drawn when both InnerRotations and InnerRadius are positive.
            // With InnerRadius 0, iStart is 0 and the arm starts at the centre.
            if ((spiral.InnerRotations > 0) && (spiral.InnerRadius > 0.0f))
            {
                float r = spiral.InnerRadius;
                float inc;
                // There are three step choices. If the requested size exceeds Pitch/4, the sagitta
                // step for Pitch/4 is used. If it is small compared with the radius, the sagitta
                // step for the size itself is used. Otherwise a fixed 30 degrees is used. The sign
                // follows the turning direction.
                if (minimumSegmentSize > spiral.Pitch / 4)
                {
                    inc = 2.0f * (float)Math.Acos(1.0f - (spiral.Pitch / 4) / r) * clockwise;
                }
                else if (minimumSegmentSize < .1339 * r)
                {
                    inc = 2.0f * (float)Math.Acos(1.0f - (minimumSegmentSize) / r) * clockwise;
                }
                else
                {
                    inc = (float)(30 * Math.PI / 180) * clockwise;
                }

                // startingAngle is the arm's start direction. Since r equals Pitch*iStart, the
                // circle's first point is the same point as the arm's first point, so the inner
                // loops join the arm.
                float startingAngle = clockwise * ((float)(2.0f * (float)Math.PI * iStart) + initialPivot);
                float currArcAngle = startingAngle + inc;
                int count = 1;
                // The start point is stored once here; the turn list below leaves it out and ends
                // back on it.
                allRotationLocationValues.Add((float)(spiral.CenterPoint.X + r * Math.Cos(startingAngle)));
                allRotationLocationValues.Add((float)(spiral.CenterPoint.Y + r * Math.Sin(startingAngle)));
                List<IxtadorPoint> tempList = new List<IxtadorPoint>();
                // One full turn from the start. The loop compares in the direction of travel, so
                // clockwise angles run downward.
                float arcEndPt = startingAngle + clockwise * (float)(2.0f * Math.PI);
                while ((spiral.Clockwise && (currArcAngle > arcEndPt)) || (!spiral.Clockwise && (currArcAngle < arcEndPt)))
                {
                    float px = (float)(spiral.CenterPoint.X + r * Math.Cos(currArcAngle));
                    float py = (float)(spiral.CenterPoint.Y + r * Math.Sin(currArcAngle));
                    tempList.Add(new IxtadorPoint(px, py));
                    count++;
                    // Angles are recomputed from count, as in the arc samplers, so errors do not
                    // build up.
                    currArcAngle = startingAngle + inc * count;
                }
                // NOTE: THIS WILL TEND TO HAVE MAXIMUM ERROR.
                float x0 = (float)(spiral.CenterPoint.X + r * Math.Cos(arcEndPt));
                float y0 = (float)(spiral.CenterPoint.Y + r * Math.Sin(arcEndPt));
                // The exact end of the turn, which coincides with the start point, closes the
                // circle.
                tempList.Add(new IxtadorPoint(x0, y0));

                // tempList holds one turn without its first point and is appended InnerRotations
                // times. Each copy ends on the start, so the copies chain into repeated loops.
                for (int i = 0; i < spiral.InnerRotations; i++)
                {
                    foreach (IxtadorPoint pt in tempList)
                    {
                        allRotationLocationValues.Add(pt.X);
                        allRotationLocationValues.Add(pt.Y);
                    }
                }
            }

            // esp is the starting turn increment for the search below. It scales with
            // (segmentSize/Pitch)^0.388 and is then grown or shrunk by factors of 1.1.
            float esp = 0.228f * (float)Math.Pow(segmentSize / spiral.Pitch, 0.388f);
            double deltaMag;

            // Main loop to find and store point values for the spiral turns
            while (true)
            {
                // Arm point at radius Pitch*isp and angle 2*pi*isp + initialPivot, with y mirrored
                // for clockwise spirals and then offset by the centre.
                x = spiral.Pitch * isp * (float)Math.Cos(2 * Math.PI * isp + initialPivot) + spiral.CenterPoint.X;
                y = clockwise * spiral.Pitch * isp * (float)Math.Sin(2 * Math.PI * isp + initialPivot) + spiral.CenterPoint.Y;
                allRotationLocationValues.Add(x);
                allRotationLocationValues.Add(y);

                // isp is clamped to iEnd below, so this exact comparison ends the loop right after
                // the final point is stored.
                if (isp == iEnd)
                {
                    break;
                }

                // Below one turn the closed-form step is not used. For very small isp, 1 -
                // segmentSize/(Pitch*isp) falls below -1, where Math.Acos returns NaN.
                if ((isp < segmentSize / 2 / spiral.Pitch) || (isp < 1))
                {
                    float spPrevious = isp;
                    // Starting deltaMag at negative infinity forces at least one pass of the
                    // search.
                    deltaMag = Double.NegativeInfinity;
                    // The search widens the candidate step esp by 1.1 until the point three
                    // quarters of the way along it lies at least segmentSize/4 from the chord. The
                    // distance is measured with PointUtil.DistanceToProjection in the unpivoted
                    // frame.
                    while (deltaMag < (segmentSize / 4))
                    {
                        spPrevious = isp + esp;
                        float mid = (isp + (3.0f * (spPrevious - isp) / 4.0f));

                        float isspx = spiral.Pitch * isp * (float)Math.Cos(2 * Math.PI * isp);
                        float isspy = spiral.Pitch * isp * (float)Math.Sin(2 * Math.PI * isp);

                        float spPrevx = spiral.Pitch * spPrevious * (float)Math.Cos(2 * Math.PI * spPrevious);
                        float spPrevy = spiral.Pitch * spPrevious * (float)Math.Sin(2 * Math.PI * spPrevious);

                        float midx = spiral.Pitch * mid * (float)Math.Cos(2 * Math.PI * mid);
                        float midy = spiral.Pitch * mid * (float)Math.Sin(2 * Math.PI * mid);

                        // The chord runs from the current point toward the candidate point; the
                        // distance from the 3/4 point to that chord's line is the bulge of the
                        // step.
                        deltaMag = PointUtil.DistanceToProjection(isspx, isspy, (float)Math.Atan2(spPrevy - isspy, spPrevx - isspx), midx, midy);

                        // esp carries over to the next search, so later searches start from the
                        // last good size.
                        esp *= 1.1f;
                    }

                    // One factor of 1.1 is undone, because esp was grown once more after the last
                    // measurement.
                    esp = esp / 1.1f;

                    // speed up the process.
                    if (spPrevious - isp > 0.1)
                    {
                        // Steps are capped at a tenth of a turn: isp advances by 0.1 if the
                        // searched point lies farther, otherwise to spPrevious.
                        isp = isp + 0.1f;
                    }
                    else
                    {
                        isp = spPrevious;
                    }
                }
                else
                {
                    // Closed-form step: with r = Pitch*isp, acos(1 - s/r) is half the sagitta
                    // angle, so acos(...)/pi converts the full sagitta angle 2*acos(...) into
                    // turns. With Pitch 1, isp 2 and s 0.25, acos(0.875) is about 0.505 and f is
                    // about 0.161 turns.
                    float delta = 1 - (segmentSize / spiral.Pitch / isp);
                    float f = (float)Math.Acos(delta) / (float)Math.PI;

                    // Max(f, -f) is |f|, and it is always added, so isp only grows.
                    isp = Math.Max(f, (f * -1)) + isp; //value of spirial pitch going into sin and cos.
                }

                // The clamp makes the final sample land exactly on iEnd, which triggers the break
                // above on the next pass.
                if (isp > iEnd)
                {
                    isp = iEnd;
                }
            }

            // Outer circles start at Angle, where the arm ends, so they join it. They use the same
            // three-way step choice with OuterRadius, and one turn is built once and appended
            // OuterRotations times.
            if (spiral.OuterRotations > 0)
            {
                float outerRadius = spiral.OuterRadius;

                List<IxtadorPoint> outlist = new List<IxtadorPoint>();
                float inc;

                // Same step rules as the inner circles, with OuterRadius as the radius.
                if (minimumSegmentSize > spiral.Pitch / 4)
                {
                    inc = 2.0f * (float)Math.Acos(1.0f - (spiral.Pitch / 4) / outerRadius) * clockwise;
                }
                else if (minimumSegmentSize < .1339 * outerRadius)
                {
                    inc = 2.0f * (float)Math.Acos(1.0f - (minimumSegmentSize) / outerRadius) * clockwise;
                }
                else
                {
                    inc = (float)(30 * Math.PI / 180) * clockwise;
                }

                // The first point is stored directly below, so sampling starts one step in.
                float currArcAngle = spiral.Angle + inc;
                int arccount = 1;
                float arcEndAngle = spiral.Angle + clockwise * (float)Math.PI * 2;
                // This start point matches the arm's end point, so the polyline continues without
                // a jump.
                allRotationLocationValues.Add((float)(spiral.CenterPoint.X + outerRadius * Math.Cos(spiral.Angle)));
                allRotationLocationValues.Add((float)(spiral.CenterPoint.Y + outerRadius * Math.Sin(spiral.Angle)));
                while ((spiral.Clockwise && (currArcAngle > arcEndAngle)) || (!spiral.Clockwise && (currArcAngle < arcEndAngle)))
                {
                    x = (float)(spiral.CenterPoint.X + outerRadius * Math.Cos(currArcAngle));
                    y = (float)(spiral.CenterPoint.Y + outerRadius * Math.Sin(currArcAngle));
                    outlist.Add(new IxtadorPoint(x, y));
                    arccount++;
                    currArcAngle = spiral.Angle + inc * arccount;
                }
                // NOTE: THIS WILL TEND TO HAVE MAXIMUM ERROR.
                x = (float)(spiral.CenterPoint.X + outerRadius * Math.Cos(arcEndAngle));
                y = (float)(spiral.CenterPoint.Y + outerRadius * Math.Sin(arcEndAngle));
                outlist.Add(new IxtadorPoint(x, y));

                // Each repetition appends the same turn, whose last point is the start again.
                for (int i = 0; i < spiral.OuterRotations; i++)
                {
                    foreach (IxtadorPoint pt in outlist)
                    {
                        allRotationLocationValues.Add(pt.X);
                        allRotationLocationValues.Add(pt.Y);
                    }
                }
            }
            return allRotationLocationValues;
        }
        #endregion

        #region Try explode to dots and polylines
        /// <summary>
        /// Top-level dispatcher for dots and polylines. Dot and Polyline already match and return
        /// false. A Line becomes a two-vertex polyline, curves become polylines, and containers
        /// recurse through the child dispatcher.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorShape shape, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            switch (shape.ShapeType)
            {
                // A top-level Dot is already a target, so it reports not exploded and the caller
                // keeps or clones it.
                case IxtadorShapeType.Dot:
                    return false;
                // A Line is a target neither here nor in the list loop's check, so it is always
                // converted and reports success.
                case IxtadorShapeType.Line:
                    TryExplodeToDotsAndPolylines((IxtadorLine)shape, result.ResultShapes);
                    return true;
                case IxtadorShapeType.EllipticalArc:
                    return TryExplodeToDotsAndPolylines((IxtadorEllipticalArc)shape, result.ResultShapes, minimumSegmentSize);
                // A top-level Polyline is already a target and is left to the caller.
                case IxtadorShapeType.Polyline:
                    return false;
                case IxtadorShapeType.Group:
                    return TryExplodeToDotsAndPolylines((IxtadorGroup)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeToDotsAndPolylines((IxtadorRectangularArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeToDotsAndPolylines((IxtadorPolarArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Hatch:
                    return TryExplodeToDotsAndPolylines((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsAndPolylines((IxtadorSimpleText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndPolylines((IxtadorBezierPath)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    return TryExplodeToDotsAndPolylines((IxtadorPath)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Logo:
                    return TryExplodeToDotsAndPolylines((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsAndPolylines((IxtadorText)shape, result, minimumSegmentSize); 
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsAndPolylines((IxtadorPathText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndPolylines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsAndPolylines((IxtadorBarcode)shape, result);
                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Child version: polylines are cloned into the output and lines converted, and both count
        /// as success.
        /// </summary>
        static private bool TryExplodeChildToDotsAndPolylines(IxtadorShape shape, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Line:
                    TryExplodeToDotsAndPolylines((IxtadorLine)shape, result.ResultShapes);
                    return true;
                case IxtadorShapeType.EllipticalArc:
                    return TryExplodeToDotsAndPolylines((IxtadorEllipticalArc)shape, result.ResultShapes, minimumSegmentSize);
                // The clone keeps the container's member out of the output list while giving an
                // equal polyline.
                case IxtadorShapeType.Polyline:
                    result.ResultShapes.Add(shape.Clone());
                    return true;
                case IxtadorShapeType.Group:
                    return TryExplodeToDotsAndPolylines((IxtadorGroup)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeToDotsAndPolylines((IxtadorRectangularArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeToDotsAndPolylines((IxtadorPolarArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Hatch:
                    return TryExplodeToDotsAndPolylines((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsAndPolylines((IxtadorSimpleText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndPolylines((IxtadorBezierPath)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    return TryExplodeToDotsAndPolylines((IxtadorPath)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Logo:
                    return TryExplodeToDotsAndPolylines((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsAndPolylines((IxtadorText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsAndPolylines((IxtadorPathText)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndPolylines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsAndPolylines((IxtadorBarcode)shape, result);
                // A Dot child returns false, so the container records it as mismatched and copies
                // it into the output only when backups are requested.
                case IxtadorShapeType.Dot:
                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds an open two-vertex polyline from clones of the line's end points and appends it.
        /// </summary>
        static private void TryExplodeToDotsAndPolylines(IxtadorLine line, IList<IxtadorShape> retShapes)
        {
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            polyline.Vertices.Add(line.StartPoint.Clone());
            polyline.Vertices.Add(line.EndPoint.Clone());
            polyline.Closed = false;
            retShapes.Add(polyline);
        }

        /// <summary>
        /// Simplifies the elliptical arc to a polyline.
        /// </summary>
        /// <param name="arc">The shape.</param>
        /// <param name="retShapes">The shapes resulting from the exploding.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        /// <returns>Indicates if explode was successful.</returns>
        static private bool TryExplodeToDotsAndPolylines(IxtadorEllipticalArc arc, IList<IxtadorShape> retShapes,
            float minimumSegmentSize)
        {
            // Like the arc-to-lines sampler, but keeps the points as one polyline and closes it
            // for full circles. The threshold test uses the smaller semi-axis while the step
            // formula uses the larger one.
            float radiusMajor = arc.MajorLength;
            float radiusMinor = arc.MajorLength * arc.RatioMinorMajor;
            float maxArcRadius = Math.Max(radiusMajor, radiusMinor);
            float minArcRadius = Math.Min(radiusMajor, radiusMinor);

            float inc;
            // Sagitta step as in the lines version: r = 10 and s = 0.5 give inc of about 0.635
            // rad.
            if (minimumSegmentSize < 0.1339f * minArcRadius)
            {
                inc = 2.0f * (float)Math.Acos(1.0f - (minimumSegmentSize / maxArcRadius));
            }
            else
            {
                // In the fallback, the local minimumSegmentSize is replaced by 0.1339 times the
                // smaller radius, and that value becomes the tolerance passed to SimplifyPolyline
                // below.
                minimumSegmentSize = 0.1339f * minArcRadius;
                inc = Math.Abs(arc.SweepAngle) / 6.0f; // represent as minimum of 6 segment polyline
            }

            // avoid the very real possibility of ending up with a zero-length line.
            if (inc == 0) inc = 0.0001f;

            float currArcAngle = arc.StartAngle;

            int count = 0;
            List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();
            // isFullCircle later becomes the polyline's Closed flag.
            bool isFullCircle = false;
            if (arc.SweepAngle > 0)
            {
                float arcEndPt = arc.StartAngle + arc.SweepAngle;

                IxtadorPoint tmp = null;

                while (currArcAngle < arcEndPt)
                {
                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMinor * (float)Math.Sin(currArcAngle),
                        arc.CenterPoint.Z);
                    tmp.Rotate(arc.AxisAngle);
                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                    segmentEndPts.Add(tmp);

                    count++;
                    currArcAngle = arc.StartAngle + count * inc;
                }
                // For a sweep exactly equal to the float value of 2*pi, the end point would repeat
                // the start, so it is left out and the polyline is marked closed instead. A full
                // circle with r = 10 and s = 0.5 keeps 10 samples, from 0 to about 5.717 rad.
                if (arc.SweepAngle != 6.2831855f)
                {
                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMinor * (float)Math.Sin(arcEndPt),
                        arc.CenterPoint.Z);
                    tmp.Rotate(arc.AxisAngle);
                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                    segmentEndPts.Add(tmp);
                }
                else
                {
                    isFullCircle = true;
                }
            }
            else
            {
                float arcEndPt = arc.StartAngle + arc.SweepAngle;

                IxtadorPoint tmp = null;

                while (currArcAngle > arcEndPt)
                {
                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMinor * (float)Math.Sin(currArcAngle),
                        arc.CenterPoint.Z);
                    tmp.Rotate(arc.AxisAngle);
                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                    segmentEndPts.Add(tmp);

                    count++;
                    currArcAngle = arc.StartAngle - count * inc;
                }
                // The same full-circle check for a negative sweep, with the float value of -2*pi.
                if (arc.SweepAngle != -6.2831855f)
                {
                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMinor * (float)Math.Sin(arcEndPt),
                        arc.CenterPoint.Z);
                    tmp.Rotate(arc.AxisAngle);
                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                    segmentEndPts.Add(tmp);
                }
                else
                {
                    isFullCircle = true;
                }
            }

            // a closing point coincident with the start point is dropped; the polyline is closed instead.
            while ((segmentEndPts.Count > 2) && (segmentEndPts[0].EqualXY(segmentEndPts[segmentEndPts.Count - 1])))
            {
                // Removing repeated closing points leaves the start point once, and Closed
                // supplies the last edge.
                segmentEndPts.RemoveAt(segmentEndPts.Count - 1); // remove last point
                isFullCircle = true;
            }

            // Simplification runs after closing is settled, using the tolerance that may have been
            // reduced above.
            PolylineSimplifier.SimplifyPolyline(segmentEndPts, minimumSegmentSize);

            // The polyline is kept even with a single vertex.
            if (segmentEndPts.Count >= 1)
            {
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                polyline.Vertices.AddRange(segmentEndPts);
                retShapes.Add(polyline);
                // Closed is set after the polyline is added to the list; the list holds the same
                // object, so the flag still applies.
                polyline.Closed = isFullCircle;
            }

            return true;
        }

        /// <summary>
        /// Walks the group's members through the polyline child dispatcher. Failures are cloned
        /// into the mismatch list and, optionally, into the output. The group itself always reports
        /// success.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorGroup group, ShapeExplodeResult result, 
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape shapeBackup;
            foreach (IxtadorShape shape in group.ShapeList)
            {
                shapeBackup = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsAndPolylines(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(shapeBackup.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(shapeBackup.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Same walk for the placed member copies of a rectangular array; always returns true.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorRectangularArray array, ShapeExplodeResult result, 
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            IEnumerable<IxtadorShape> explodedShapes = array.ExplodedArrayShapes;
            foreach (IxtadorShape shape in explodedShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsAndPolylines(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Same walk for the placed member copies of a polar array; always returns true.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorPolarArray array, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            IEnumerable<IxtadorShape> explodedShapes = array.ExplodedArrayShapes;
            foreach (IxtadorShape shape in explodedShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsAndPolylines(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Decodes the hatch's CBN stream into polylines through the float[] overload below and
        /// always reports success.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorHatch hatch, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            float[] data = hatch.GetLoadedData();
            TryExplodeToDotsAndPolylines(data, result.ResultShapes, minimumSegmentSize);
            return true;
        }

        /// <summary>
        /// Decodes the same CBN records as the line decoder, but joins draws into polylines. A move
        /// with a non-zero offset ends the current polyline, while a zero move keeps it open. Each
        /// arc ends the current polyline and becomes a 51-point polyline of its own. Whatever is
        /// still open at the end is emitted.
        /// </summary>
        static private void TryExplodeToDotsAndPolylines(float[] cbdData, IList<IxtadorShape> retShapes,
            float minimumSegmentSize )
        {
            float currXLoc = 0;
            float currYLoc = 0;
            float pXLoc = 0;
            float pYLoc = 0;
            IxtadorPolyline currentPolyline = null;

            for (int i = 0; i < cbdData.Length; i += 3)
            {
                if (cbdData[i] == 40) // move
                {
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];
                    // Only a move that actually shifts the pen ends the run; a zero move keeps the
                    // run open.
                    if ((currentPolyline != null) && ((cbdData[i + 1] != 0) || (cbdData[i + 2] != 0)))
                    {
                        retShapes.Add(currentPolyline);
                        currentPolyline = null;
                    }
                }
                else if (cbdData[i] == 41) // draw
                {
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];
                    // A new polyline starts at the location before this draw. From (0,0), draws of
                    // (1,0) and then (0,1) give vertices (0,0), (1,0) and (1,1).
                    if (currentPolyline == null)
                    {
                        currentPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        currentPolyline.Vertices.Add(new IxtadorPoint(pXLoc,pYLoc));
                    }
                    currentPolyline.Vertices.Add(new IxtadorPoint(currXLoc, currYLoc));
                }
                else if (cbdData[i] == 42) // arc
                {
                    // An open run is emitted before the arc, so the arc never joins the previous
                    // polyline.
                    if (currentPolyline != null)
                    {
                        retShapes.Add(currentPolyline);
                        currentPolyline = null;
                    }
                    // As in the line decoder, the arc uses the pen location before the move and
                    // the pen then advances by the first two values.
                    IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(currXLoc, currYLoc, cbdData[i + 1], cbdData[i + 2], cbdData[i + 3], cbdData[i + 4]);

                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];

                    if (arc != null)
                    {
                        // Fifty equal steps plus the exact end give 51 vertices, with MajorLength
                        // used as a circular radius.
                        float step = arc.SweepAngle / 50.0f;
                        double x;
                        double y;
                        List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();
                        for (int k = 0; k < 50; k++)
                        {
                            x = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + k * step);
                            y = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + k * step);
                            segmentEndPts.Add(new IxtadorPoint((float)x, (float)y));
                        }
                        x = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + arc.SweepAngle);
                        y = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + arc.SweepAngle);
                        segmentEndPts.Add(new IxtadorPoint((float)x, (float)y));

                        currentPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        // The sampled list becomes the polyline's vertex list directly.
                        // currentPolyline is reset, so the next draw starts a new polyline at the
                        // arc's end.
                        currentPolyline.Vertices = segmentEndPts;
                        retShapes.Add(currentPolyline);
                        currentPolyline = null;
                    }
                    i = i + 2;
                }
                pXLoc = currXLoc;
                pYLoc = currYLoc;
            }
            // A run still open when the data ends is emitted here.
            if (currentPolyline != null)
            {
                retShapes.Add(currentPolyline);
            }
        }

        /// <summary>
        /// Explodes a logo to dots and polylines.
        /// </summary>
        /// <param name="logo">Logo to be exploded.</param>
        /// <param name="result">Exploded result.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        /// <returns>Indicates whether exploding was successful or not.</returns>
        static private bool TryExplodeToDotsAndPolylines(IxtadorLogo logo, ShapeExplodeResult result, float minimumSegmentSize)
        {
            // Uses the same placement matrix as the logo-to-lines version. Draws are gathered in
            // CBN units and flushed as simplified polylines at moves, arcs, dots and the end of
            // the data.
            if ((logo.CbnLowerLeftCorner != null) && (logo.CbnUpperRightCorner != null))
            {
                float zValue = logo.Location.Z;
                float[] data = logo.CbnData;
                float currXLoc = 0;
                float currYLoc = 0;
                Matrix mat = new Matrix();

                mat.Translate(-logo.CbnLowerLeftCorner.X, -logo.CbnLowerLeftCorner.Y, MatrixOrder.Append);
                if (logo.Width == 0)
                {
                    mat.Scale(1, ((logo.Height) / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
                }
                else if (logo.Height == 0)
                {
                    mat.Scale(((logo.Width) / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), 1, MatrixOrder.Append);
                }
                else
                {
                    mat.Scale(((logo.Width) / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), ((logo.Height) / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
                }
                if (logo.FlippedHorizontally)
                {
                    mat.Scale(-1, 1, MatrixOrder.Append);
                    mat.Translate(logo.Width, 0, MatrixOrder.Append);
                }
                mat.Shear((float)Math.Tan(logo.ItalicAngle), 0, MatrixOrder.Append);
                mat.Rotate(logo.LogoAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
                mat.Translate(logo.Location.X, logo.Location.Y, MatrixOrder.Append);

                // The ratio sets the arc step in CBN units; minimumSegmentSize is still the
                // tolerance for simplifying in drawing units.
                float sizeForExploding = CalculateScalerForLogShape(minimumSegmentSize, mat);

                // polylinePoints collects one run in CBN units; AddSimplifiedPolyline transforms
                // it when the run is flushed.
                List<IxtadorPoint> polylinePoints = new List<IxtadorPoint>();
                for (int i = 0; i < data.Length; i += 3)
                {
                    if (data[i] == 41)
                    {
                        // The first draw in a run adds the current location first, so the polyline
                        // starts where the pen is. All points carry the logo Z.
                        if (polylinePoints.Count == 0)
                        {
                            // The first draw of a run adds the current location as the run's
                            // start.
                            polylinePoints.Add(new IxtadorPoint(currXLoc, currYLoc, zValue));
                        }
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        polylinePoints.Add(new IxtadorPoint(currXLoc, currYLoc, zValue));
                    }
                    else if (data[i] == 40)
                    {
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        // A move with a non-zero offset flushes the run. A zero move keeps it, so
                        // draws on both sides join into one polyline.
                        if ((data[i + 1] != 0) || (data[i + 2] != 0))
                        {
                            AddSimplifiedPolyline(polylinePoints, mat, minimumSegmentSize, result);
                            polylinePoints = new List<IxtadorPoint>();
                        }
                    }
                    else if (data[i] == 42)
                    {
                        // The pending run is flushed before the arc, so the arc becomes a polyline
                        // of its own.
                        AddSimplifiedPolyline(polylinePoints, mat, minimumSegmentSize, result);
                        polylinePoints = new List<IxtadorPoint>();
                        IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(currXLoc, currYLoc, data[i + 1], data[i + 2], data[i + 3], data[i + 4]);
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        // A null arc or a zero sweep adds nothing, but the pen has already moved.
                        if ((arc != null)&&(arc.SweepAngle != 0))
                        {
                            float radiusMajor = arc.MajorLength;
                            // The CBN arc is treated as a circle: both radii equal MajorLength and
                            // no axis rotation is applied.
                            float radiusMinor = radiusMajor;

                            float inc;
                            if (sizeForExploding < .1339f * radiusMinor)
                            {
                                inc = 2.0f * (float)Math.Acos(1.0f - (sizeForExploding / radiusMinor));
                            }
                            else
                            {
                                inc = Math.Abs(arc.SweepAngle) / 6.0f; // represent as minimum of 6 segment polyline
                            }
                            if (inc == 0) inc = 0.0001f; // avoid the very real possibility of ending up with a zero-length line.

                            float currArcAngle = arc.StartAngle;

                            int count = 0;
                            List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();
                            if (arc.SweepAngle > 0)
                            {
                                float arcEndPt = arc.StartAngle + arc.SweepAngle;
                                IxtadorPoint tmp = null;
                                while (currArcAngle < arcEndPt)
                                {
                                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMajor * (float)Math.Sin(currArcAngle), arc.CenterPoint.Z);
                                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                    segmentEndPts.Add(tmp);

                                    count++;
                                    currArcAngle = arc.StartAngle + inc * count;
                                }
                                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMajor * (float)Math.Sin(arcEndPt), arc.CenterPoint.Z);
                                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                segmentEndPts.Add(tmp);
                            }
                            else
                            {
                                float arcEndPt = arc.StartAngle + arc.SweepAngle;
                                IxtadorPoint tmp = null;
                                while (currArcAngle > arcEndPt)
                                {
                                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMajor * (float)Math.Sin(currArcAngle), arc.CenterPoint.Z);
                                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                    segmentEndPts.Add(tmp);

                                    count++;
                                    currArcAngle = arc.StartAngle - inc * count;
                                }
                                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMajor * (float)Math.Sin(arcEndPt), arc.CenterPoint.Z);
                                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                segmentEndPts.Add(tmp);
                            }

                            // The arc's points go through the same flush path as drawn runs: they
                            // are transformed, simplified and cleared of repeated points.
                            AddSimplifiedPolyline(segmentEndPts, mat, minimumSegmentSize, result);
                        }
                        i = i + 2;
                    }
                    else if (data[i] == 466)
                    {
                        // A dot ends the current run first, so no polyline passes through the dot.
                        AddSimplifiedPolyline(polylinePoints, mat, minimumSegmentSize, result);
                        polylinePoints = new List<IxtadorPoint>();
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        IxtadorPoint pt = new IxtadorPoint(currXLoc, currYLoc);
                        pt.Transform(mat);
                        IxtadorDot newDot = ShapeFactory.CreateShape(IxtadorShapeType.Dot) as IxtadorDot;
                        newDot.X = pt.X;
                        newDot.Y = pt.Y;
                        newDot.Z = zValue;
                        result.ResultShapes.Add(newDot);
                    }
                }
                // Flushes the last run once the data ends.
                AddSimplifiedPolyline(polylinePoints, mat, minimumSegmentSize, result);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Transforms the collected CBN points by mat, simplifies them with minimumSegmentSize, and
        /// drops consecutive points with equal X and Y. Lists of fewer than two points, or runs
        /// that collapse to one vertex, add nothing, so flushing an empty run adds no shape.
        /// </summary>
        static private void AddSimplifiedPolyline(List<IxtadorPoint> points, Matrix mat, float minimumSegmentSize,
            ShapeExplodeResult result)
        {
            // A run of fewer than two points cannot form a polyline and is ignored.
            if (points.Count >= 2)
            {
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                IxtadorPoint[] pts = points.ToArray();
                PointUtil.TransformPoints(mat, pts);
                List<IxtadorPoint> newPts = new List<IxtadorPoint>();
                newPts.AddRange(pts);
                // Simplification acts on drawing coordinates, after the transform.
                PolylineSimplifier.SimplifyPolyline(newPts, minimumSegmentSize);
                polyline.Vertices.Add(newPts[0]);
                for (int t = 1; t < newPts.Count; t++)
                {
                    // Each point is compared with the last kept vertex, not the previous input
                    // point, so a run of equal points collapses to one.
                    if (!newPts[t].EqualXY(polyline.Vertices[polyline.Vertices.Count - 1]))
                    {
                        polyline.Vertices.Add(newPts[t]);
                    }
                }
                // A run that collapses to a single vertex is dropped.
                if (polyline.Vertices.Count > 1)
                {
                    result.ResultShapes.Add(polyline);
                }
            }
        }

        /// <summary>
        /// Polylines and dots from the converter are kept, lines become two-vertex polylines, and
        /// arcs are sampled into polylines, all at the text's Z.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorSimpleText text, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            float zValue = text.Location.Z;
            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
            mat.Translate((float)text.Location.X, (float)text.Location.Y, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retList = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();

            // Converter shapes of types not named in the switch are dropped.
            for (int i = 0; i < retList.Count; i++)
            {
                switch (retList[i].ShapeType)
                {
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retList[i]).Z = zValue;
                        result.ResultShapes.Add(retList[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retList[i], zValue);
                        result.ResultShapes.Add(retList[i]);
                        break;
                    // The line's Z is forced before conversion, and its end points are cloned into
                    // the polyline.
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retList[i], zValue);
                        TryExplodeToDotsAndPolylines((IxtadorLine)retList[i], result.ResultShapes);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retList[i]).CenterPoint.Z = zValue;
                        TryExplodeToDotsAndPolylines((IxtadorEllipticalArc)retList[i], result.ResultShapes, minimumSegmentSize);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Makes one polyline holding every approximation point, closed when the first and last
        /// control points coincide; an empty approximation adds nothing. The dots-lines-arcs,
        /// widest and one-level modes call this too, so Bézier paths always come out as polylines.
        /// </summary>
        private static bool TryExplodeToDotsAndPolylines(IxtadorBezierPath bpath, IList<IxtadorShape> retShapes,
            float minimumSegmentSize)
        {
            List<IxtadorPoint> retList = new List<IxtadorPoint>();
            bool explodedSuccessfully = true;
            BezierUtil.FindPolylineApproximationToBezierPath(bpath, minimumSegmentSize, retList);
            if (retList.Count > 0)
            {
                IxtadorPolyline pline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                pline.Vertices.AddRange(retList);
                retShapes.Add(pline);
                // The closed test reads the control points, not the approximated points.
                if (IsClosedBezierPath(bpath))
                {
                    pline.Closed = true;
                }
            }
            return explodedSuccessfully;

        }

        /// <summary>
        /// IxtadorText version: the placement matrix and Z come from the text, lines and arcs
        /// become polylines, and dots and polylines are kept.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorText text, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            float zValue = text.Location.Z;

            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
            mat.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();

            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        TryExplodeToDotsAndPolylines((IxtadorLine)retShapes[i], result.ResultShapes);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        TryExplodeToDotsAndPolylines((IxtadorEllipticalArc)retShapes[i], result.ResultShapes, minimumSegmentSize);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Path text version: no translation and Z fixed at 0; lines and arcs become polylines, and
        /// dots and polylines are kept.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorPathText text, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            // Z is 0 for every output shape, as in the other path-text converters.
            float zValue = 0;

            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();
            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        TryExplodeToDotsAndPolylines((IxtadorLine)retShapes[i], result.ResultShapes);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        TryExplodeToDotsAndPolylines((IxtadorEllipticalArc)retShapes[i], result.ResultShapes, minimumSegmentSize);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the other path converters, this one merges the pieces into a single polyline.
        /// Polyline vertices are appended as they are, and arcs and Bézier pieces are first turned
        /// into polylines in partShapes before their vertices are appended.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorPath path, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            List<IxtadorShape> subShapes = GetShapesForPath(path);
            List<IxtadorPoint> pathVertices = new List<IxtadorPoint>();
            List<IxtadorShape> partShapes = new List<IxtadorShape>();
            bool explodedSuccessfully = false;
            // closed starts from the path's own flag and is cleared by any piece that fails.
            bool closed = path.Closed;
            foreach (IxtadorShape shape in subShapes)
            {
                // A shape type not named here leaves explodedSuccessfully false.
                explodedSuccessfully = false;
                switch (shape.ShapeType)
                {
                    case IxtadorShapeType.Polyline:
                        explodedSuccessfully = true;
                        pathVertices.AddRange(((IxtadorPolyline)shape).Vertices);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        // partShapes is reused for each piece, so it is cleared before each
                        // conversion.
                        partShapes.Clear();
                        explodedSuccessfully = TryExplodeToDotsAndPolylines((IxtadorEllipticalArc)shape, partShapes, minimumSegmentSize);
                        for (int i = 0; i < partShapes.Count; i++)
                        {
                            IxtadorPolyline part = partShapes[i] as IxtadorPolyline;
                            if (part != null)
                            {
                                pathVertices.AddRange(part.Vertices);
                            }
                        }
                        break;
                    case IxtadorShapeType.BezierPath:
                        partShapes.Clear();
                        explodedSuccessfully = TryExplodeToDotsAndPolylines((IxtadorBezierPath)shape, partShapes, minimumSegmentSize);
                        for (int i = 0; i < partShapes.Count; i++)
                        {
                            IxtadorPolyline part = partShapes[i] as IxtadorPolyline;
                            if (part != null)
                            {
                                pathVertices.AddRange(part.Vertices);
                            }
                        }
                        break;
                }
                // A failed piece is recorded on its own and left out of the merged vertex list.
                if (!explodedSuccessfully)
                {
                    result.ResultShapesNotMatchingDestinationTypes.Add(shape.Clone());
                    if (copyBackUpOfShapesNotFullyExploded)
                    {
                        result.ResultShapes.Add(shape.Clone());
                    }
                    // One failed piece keeps the merged polyline open, so it is closed only when
                    // the path is closed and every piece converted.
                    closed = false;
                }
            }

            // The merged polyline is added only when some piece contributed vertices; the method
            // returns true either way.
            if (pathVertices.Count > 0)
            {
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                polyline.Vertices = pathVertices;
                if (closed)
                {
                    polyline.Closed = true;
                }
                result.ResultShapes.Add(polyline);
            }
            return true;
        }

        /// <summary>
        /// Puts every spiral point into one open polyline at the centre's Z. With ReturnToStart,
        /// the points are appended a second time in reverse order, so the polyline runs out and
        /// back.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorSpiral spiral, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            List<float> points = GetPointsForSpiral(spiral, minimumSegmentSize);
            IxtadorPolyline polyline = ShapeFactory.CreateShape(IxtadorShapeType.Polyline) as IxtadorPolyline;

            // Outwards chooses the direction of the first pass, as in the line version.
            bool isAscendingRotations = spiral.Outwards;
            for (int i = 0; i < 2; i++)
            {
                if (isAscendingRotations)
                {
                    for (int j = 0; j < points.Count; j += 2)
                    {
                        polyline.Vertices.Add(new IxtadorPoint(points[j], points[j + 1], spiral.CenterPoint.Z));
                    }
                }
                else
                {
                    // The reverse pass starts at the last x,y pair (Count - 2) and ends at the
                    // first.
                    for (int j = points.Count - 2; j >= 0; j -= 2)
                    {
                        polyline.Vertices.Add(new IxtadorPoint(points[j], points[j + 1], spiral.CenterPoint.Z));
                    }
                }
                if (spiral.ReturnToStart)
                {
                    isAscendingRotations = !spiral.Outwards;
                }
                else
                {
                    break;
                }
            }
            // The spiral polyline is always open, even when it returns to its start.
            polyline.Closed = false;
            result.ResultShapes.Add(polyline);
            return true;
        }

        /// <summary>
        /// Same choice and order of outline and fill as the line version. Here the outline becomes
        /// closed four-corner polylines and the fill becomes dots, sampled circles or two-point
        /// polylines.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorBarcode barcode, ShapeExplodeResult result)
        {
            bool explodeSuccess = false;
            Matrix fullTransformation = TransformAppliedForScaleCalculation(barcode);
            MarkingOrder markOrder = BarcodeUtil.GetMarkingOrder(barcode);
            if (markOrder == MarkingOrder.OutlineBeforeHatch)
            {
                explodeSuccess = TryExplodeOutlineValuesToPolylines(barcode, fullTransformation, result);
                explodeSuccess &= TryExplodeToDotsAndPolylines(barcode, fullTransformation, result);
            }
            else if (markOrder == MarkingOrder.HatchBeforeOutline)
            {
                explodeSuccess = TryExplodeToDotsAndPolylines(barcode, fullTransformation, result);
                explodeSuccess &= TryExplodeOutlineValuesToPolylines(barcode, fullTransformation, result);
            }
            else if (markOrder == MarkingOrder.OutlineOnly)
            {
                explodeSuccess = TryExplodeOutlineValuesToPolylines(barcode, fullTransformation, result);
            }
            else
            {
                explodeSuccess = TryExplodeToDotsAndPolylines(barcode, fullTransformation, result);
            }
            fullTransformation.Dispose();
            return explodeSuccess;
        }

        /// <summary>
        /// Reads FilledData as x,y pairs and maps them with the placement matrix, then emits dots,
        /// circles sampled into polylines, or two-point polylines according to FilledDataType.
        /// Fewer than two points give false.
        /// </summary>
        static private bool TryExplodeToDotsAndPolylines(IxtadorBarcode barcode, Matrix transformation, ShapeExplodeResult res)
        {
            int dummy;
            BarcodeData barcodeData = barcode.GetBarcodeData(out dummy);
            float zValue = barcode.Location.Z;
            float cellSize = barcodeData.CellRadius;
            bool explodeSuccessful = false;
            float[] data = barcodeData.FilledData;
            List<PointF> pointsForLines = new List<PointF>();

            for (int r = 0; r < data.Length; r += 2)
            {
                pointsForLines.Add(new PointF(data[r], data[r + 1]));
            }

            // Empty fill data skips the transform and returns false.
            if (pointsForLines.Count > 0)
            {
                PointF[] segmentEndPts = new PointF[pointsForLines.Count];
                pointsForLines.CopyTo(segmentEndPts);
                transformation.TransformPoints(segmentEndPts);

                // A single point cannot form any of the fill shapes, so it is skipped as well.
                if (segmentEndPts.Length > 1)
                {
                    if ((barcodeData.FilledDataType == BarcodeFilledDataType.CellAsDot) || (barcodeData.FilledDataType == BarcodeFilledDataType.CircleWithDot))
                    {
                        explodeSuccessful = true;
                        // create dots at each point instead of line segments
                        for (int k = 0; k < segmentEndPts.Length; k++)
                        {
                            IxtadorDot newDot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                            newDot.X = segmentEndPts[k].X;
                            newDot.Y = segmentEndPts[k].Y;
                            newDot.Z = zValue;
                            res.ResultShapes.Add(newDot);
                        }
                    }
                    else if (barcodeData.FilledDataType == BarcodeFilledDataType.CellAsCircle)
                    {
                        // Each cell becomes a full circle of CellRadius, which is then sampled
                        // into a polyline.
                        explodeSuccessful = true;
                        for (int k = 0; k < segmentEndPts.Length; k++)
                        {
                            IxtadorEllipticalArc newArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
                            newArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle);
                            newArc.CenterPoint.Copy(segmentEndPts[k].X, segmentEndPts[k].Y, zValue);
                            newArc.MajorLength = cellSize;
                            newArc.SweepAngle = (float)(Math.PI * 2);

                            float minimumLengthToConsiderTurningToPolyline;
                            if (newArc.MajorLength == 0.0f)
                            {
                                minimumLengthToConsiderTurningToPolyline = 0.01f;
                            }
                            else
                            {
                                minimumLengthToConsiderTurningToPolyline = newArc.MajorLength / 20.0f;
                            }
                            // The circle is sampled through the polyline child dispatcher with a
                            // tolerance of one twentieth of the radius, or 0.01 for a zero radius.
                            TryExplodeChildToDotsAndPolylines(newArc, res, minimumLengthToConsiderTurningToPolyline, true);
                        }
                    }
                    else
                    {
                        explodeSuccessful = true;
                        // assemble two-point polylines from point-pairs
                        for (int t = 1; t < segmentEndPts.Length; t += 2)
                        {
                            // Each point pair becomes a separate open two-vertex polyline at the
                            // barcode's Z; an odd final point is ignored.
                            List<IxtadorPoint> segmentPoints = new List<IxtadorPoint>();
                            segmentPoints.Add(new IxtadorPoint(segmentEndPts[t - 1].X, segmentEndPts[t - 1].Y, zValue));
                            segmentPoints.Add(new IxtadorPoint(segmentEndPts[t].X, segmentEndPts[t].Y, zValue));
                            IxtadorPolyline newPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                            newPolyline.Vertices = segmentPoints;
                            res.ResultShapes.Add(newPolyline);
                        }
                    }
                }
            }

            return explodeSuccessful;
        }
        #endregion

        #region Try explode to dots, lines, and Arcs
        /// <summary>
        /// Top-level dispatcher for dots, lines and arcs. Circular arcs count as targets and return
        /// false, while other arcs and polylines become lines. Bézier paths use the polyline
        /// converter, and spirals and barcodes the dots-and-lines converters, so those shapes come
        /// out as a polyline or as lines.
        /// </summary>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorShape shape, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Dot:
                case IxtadorShapeType.Line:
                    return false;
                case IxtadorShapeType.EllipticalArc:
                    // Only an exact ratio of 1.0 counts as circular; an arc at 0.9999 is sampled
                    // into lines.
                    IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;
                    if (arc.RatioMinorMajor == 1.0f)
                    {
                        return false;   // circles with ratio equal to one are not to be exploded.
                    }
                    else
                    {
                        return TryExplodeToDotsAndLines(arc, result.ResultShapes, minimumSegmentSize);
                    }
                // A polyline is not a target here, so it is split into lines.
                case IxtadorShapeType.Polyline:
                    return TryExplodeToDotsAndLines((IxtadorPolyline)shape, result.ResultShapes);
                case IxtadorShapeType.Group:
                    return TryExplodeToDotsLineAndArcs((IxtadorGroup)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeToDotsLineAndArcs((IxtadorRectangularArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeToDotsLineAndArcs((IxtadorPolarArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Hatch: 
                    return TryExplodeToDotsLineAndArcs((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsLineAndArcs((IxtadorSimpleText)shape, result);
                // The Bézier path goes to the polyline converter and comes out as one polyline.
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndPolylines((IxtadorBezierPath)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    return TryExplodeToDotsLineAndArcs((IxtadorPath)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Logo:
                    return TryExplodeToDotsLineAndArcs((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsLineAndArcs((IxtadorText)shape, result );
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsLineAndArcs((IxtadorPathText)shape, result);
                // Spirals are traced with lines, as in dots-and-lines mode.
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndLines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsAndLines((IxtadorBarcode)shape, result);

                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:     // don't know how to explode construction lines
                default:
                    return false;
            }
        }

        /// <summary>
        /// Child version: dots, lines and circular arcs are cloned into the output and count as
        /// success; every other type is handled as in the top-level dispatcher.
        /// </summary>
        static private bool TryExplodeChildToDotsLineAndArcs(IxtadorShape shape, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Dot:
                case IxtadorShapeType.Line:
                    result.ResultShapes.Add(shape.Clone());
                    return true;
                case IxtadorShapeType.EllipticalArc:
                    IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;
                    // A circular child arc is cloned whole, so it stays an arc in the output.
                    if (arc.RatioMinorMajor == 1.0f)
                    {
                        result.ResultShapes.Add(shape.Clone());
                        return true;   // circles with ratio equal to one are not to be exploded.
                    }
                    else
                    {
                        return TryExplodeToDotsAndLines(arc, result.ResultShapes, minimumSegmentSize);
                    }
                // The result of the polyline split is ignored, because it is always true.
                case IxtadorShapeType.Polyline:
                    TryExplodeToDotsAndLines((IxtadorPolyline)shape, result.ResultShapes);
                    return true;
                case IxtadorShapeType.Group:
                    return TryExplodeToDotsLineAndArcs((IxtadorGroup)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeToDotsLineAndArcs((IxtadorRectangularArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeToDotsLineAndArcs((IxtadorPolarArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Hatch:
                    return TryExplodeToDotsLineAndArcs((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsLineAndArcs((IxtadorSimpleText)shape, result);
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndPolylines((IxtadorBezierPath)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    return TryExplodeToDotsLineAndArcs((IxtadorPath)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Logo:
                    return TryExplodeToDotsLineAndArcs((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsLineAndArcs((IxtadorText)shape, result);
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsLineAndArcs((IxtadorPathText)shape, result);
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndLines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsAndLines((IxtadorBarcode)shape, result);

                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:     // don't know how to explode construction lines
                default:
                    return false;
            }
        }

        /// <summary>
        /// Simplifies the group to dots, lines and arcs.
        /// </summary>
        /// <param name="group">The group to be exploded.</param>
        /// <param name="result">The result.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        /// <param name="copyBackUpOfShapesNotFullyExploded">if set to <c>true</c> copy back up of shapes not fully exploded.</param>
        /// <returns></returns>
        static private bool  TryExplodeToDotsLineAndArcs(IxtadorGroup group, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            // Walks the group's members through the dots-lines-arcs child dispatcher. Nested
            // groups recurse, failures are cloned into the mismatch list and optionally into the
            // output, and the group always reports success.
            IxtadorShape shapeBackup;
            foreach (IxtadorShape shape in group.ShapeList)
            {
                shapeBackup = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsLineAndArcs(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue;
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(shapeBackup.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(shapeBackup.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Simplifies the rectangular array to dots, lines and arcs.
        /// </summary>
        /// <param name="array">The shape.</param>
        /// <param name="result">The result.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        /// <param name="copyBackUpOfShapesNotFullyExploded">if set to <c>true</c> copy back up of shapes not fully exploded.</param>
        /// <returns></returns>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorRectangularArray array, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            // Same walk over the placed member copies of a rectangular array; always returns true.
            IxtadorShape backupShape;
            IEnumerable<IxtadorShape> explodedShapes = array.ExplodedArrayShapes;
            foreach (IxtadorShape shape in explodedShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsLineAndArcs(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Simplifies the polarArray to dots, lines and arcs.
        /// </summary>
        /// <param name="array">The shape.</param>
        /// <param name="result">The result.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        /// <param name="copyBackUpOfShapesNotFullyExploded">if set to <c>true</c> copy back up of shapes not fully exploded.</param>
        /// <returns></returns>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorPolarArray array, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            // Same walk over the placed member copies of a polar array; always returns true.
            IxtadorShape backupShape;
            IEnumerable<IxtadorShape> explodedShapes = array.ExplodedArrayShapes;
            foreach (IxtadorShape shape in explodedShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsLineAndArcs(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Simplifies the hatch to dots, lines and arcs.
        /// </summary>
        /// <param name="hatch">The hatch.</param>
        /// <param name="result">The result.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        /// <returns></returns>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorHatch hatch, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            // Decodes the hatch's CBN stream with the dots-lines-arcs decoder below and always
            // reports success.
            float[] data = hatch.GetLoadedData();
            TryExplodeToDotsLineAndArcs(data, result.ResultShapes, minimumSegmentSize);
            return true;
        }

        /// <summary>
        /// Simplifies the cbn data with arc to dots, lines and arcs
        /// </summary>
        /// <param name="cbdData">The CBN data.</param>
        /// <param name="retShapes">The shapes resulting from the explode.</param>
        /// <param name="minimumSegmentSize">The minimum segment size.</param>
        static private void TryExplodeToDotsLineAndArcs(float[] cbdData, IList<IxtadorShape> retShapes, float minimumSegmentSize)
        {
            // Same record decoding as the dots-and-lines hatch decoder, but each arc's 51 sampled
            // points are first offered to TryCreateArcFromPoints. A fitted circle replaces the 50
            // lines when the points pass its roundness check.
            float currXLoc = 0;
            float currYLoc = 0;

            // prevLineX and prevLineY hold the pen location before the current record, which is
            // where a draw starts.
            float prevLineX = 0;
            float prevLineY = 0;

            for (int i = 0; i < cbdData.Length; i += 3)
            {
                if (cbdData[i] == 40)
                {
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];
                }
                else if (cbdData[i] == 41)
                {
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];
                    IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                    // Draw lines run from the location before the record to the new one.
                    line.StartPoint.Copy(prevLineX, prevLineY);
                    line.EndPoint.Copy(currXLoc, currYLoc);
                    retShapes.Add(line);
                }
                else if (cbdData[i] == 42)
                {
                    IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(currXLoc, currYLoc, cbdData[i + 1], cbdData[i + 2], cbdData[i + 3], cbdData[i + 4]);
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];

                    if (arc != null)
                    {
                        float step = arc.SweepAngle / 50.0f;
                        double x;
                        double y;
                        List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();
                        for (int k = 0; k < 50; k++)
                        {
                            x = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + k * step);
                            y = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + k * step);
                            segmentEndPts.Add(new IxtadorPoint((float)x, (float)y));
                        }
                        x = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + arc.SweepAngle);
                        y = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + arc.SweepAngle);
                        segmentEndPts.Add(new IxtadorPoint((float)x, (float)y));

                        // The samples come from a circle of radius MajorLength, so the fit
                        // normally succeeds unless GetCenter gives no centre or the spread test
                        // fails.
                        IxtadorEllipticalArc newArc = TryCreateArcFromPoints(segmentEndPts);
                        if (newArc != null)
                        {
                            retShapes.Add(newArc);
                        }
                        else
                        {
                            // Fallback: the 51 samples become 50 lines.
                            for (int t = 1; t < segmentEndPts.Count; t++)
                            {
                                IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                                line.StartPoint.Copy(segmentEndPts[t - 1].X, segmentEndPts[t - 1].Y);
                                line.EndPoint.Copy(segmentEndPts[t].X, segmentEndPts[t].Y);
                                retShapes.Add(line);
                            }
                        }
                    }
                    i += 2;
                }
                prevLineX = currXLoc;
                prevLineY = currYLoc;
            }
        }

        /// <summary>
        /// Same placement and sampling as the logo-to-lines version, but each sampled arc is
        /// transformed, simplified and then tested with TryCreateArcFromPoints. Rotation,
        /// mirroring, translation and equal scaling keep the points on a circle, so one arc is
        /// emitted at the logo's Z. Shear or unequal scaling can make the fit fail, and then lines
        /// are drawn.
        /// </summary>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorLogo logo, ShapeExplodeResult result, float minimumSegmentSize)
        {
            if ((logo.CbnLowerLeftCorner != null) && (logo.CbnUpperRightCorner != null))
            {
                float zValue = logo.Location.Z;
                float[] data = logo.CbnData;
                float currXLoc = 0;
                float currYLoc = 0;
                Matrix mat = new Matrix();

                mat.Translate(-logo.CbnLowerLeftCorner.X, -logo.CbnLowerLeftCorner.Y, MatrixOrder.Append);
                if (logo.Width == 0)
                {
                    mat.Scale(1, ((logo.Height) / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
                }
                else if (logo.Height == 0)
                {
                    mat.Scale(((logo.Width) / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), 1, MatrixOrder.Append);
                }
                else
                {
                    mat.Scale(((logo.Width) / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), ((logo.Height) / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
                }
                if (logo.FlippedHorizontally)
                {
                    mat.Scale(-1, 1, MatrixOrder.Append);
                    mat.Translate(logo.Width, 0, MatrixOrder.Append);
                }
                mat.Shear((float)Math.Tan(logo.ItalicAngle), 0, MatrixOrder.Append);
                mat.Rotate(logo.LogoAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
                mat.Translate(logo.Location.X, logo.Location.Y, MatrixOrder.Append);

                // The ratio from CalculateScalerForLogShape again sets the arc step in CBN units.
                float sizeForExploding = CalculateScalerForLogShape(minimumSegmentSize, mat);

                for (int i = 0; i < data.Length; i += 3)
                {
                    if (data[i] == 41)
                    {
                        IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                        IxtadorPoint[] points = new IxtadorPoint[2];
                        points[0] = new IxtadorPoint(currXLoc, currYLoc);
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        points[1] = new IxtadorPoint(currXLoc, currYLoc);
                        PointUtil.TransformPoints(mat, points);
                        line.StartPoint.Copy(points[0]);
                        line.EndPoint.Copy(points[1]);
                        ForceLineWidthToZ(line, zValue);
                        result.ResultShapes.Add(line);
                    }
                    else if (data[i] == 40)
                    {
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                    }
                    else if (data[i] == 42)
                    {
                        IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(currXLoc, currYLoc, data[i + 1], data[i + 2], data[i + 3], data[i + 4]);
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        if ((arc != null)&&(arc.SweepAngle != 0))
                        {
                            float radiusMajor = arc.MajorLength;
                            float radiusMinor = radiusMajor;

                            float inc;
                            if (sizeForExploding < .1339f * radiusMinor)
                            {
                                inc = 2.0f * (float)Math.Acos(1.0f - (sizeForExploding / radiusMinor));
                            }
                            else
                            {
                                inc = Math.Abs(arc.SweepAngle) / 6.0f; // represent as minimum of 6 segment polyline
                            }
                            if (inc == 0) inc = 0.0001f; // avoid the very real possibility of ending up with a zero-length line.

                            float currArcAngle = arc.StartAngle;

                            int count = 0;
                            List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();
                            if (arc.SweepAngle > 0)
                            {
                                float arcEndPt = arc.StartAngle + arc.SweepAngle;
                                IxtadorPoint tmp = null;
                                while (currArcAngle < arcEndPt)
                                {
                                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMajor * (float)Math.Sin(currArcAngle), arc.CenterPoint.Z);
                                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                    segmentEndPts.Add(tmp);

                                    count++;
                                    currArcAngle = arc.StartAngle + inc * count;
                                }
                                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMajor * (float)Math.Sin(arcEndPt), arc.CenterPoint.Z);
                                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                segmentEndPts.Add(tmp);
                            }
                            else
                            {
                                float arcEndPt = arc.StartAngle + arc.SweepAngle;
                                IxtadorPoint tmp = null;
                                while (currArcAngle > arcEndPt)
                                {
                                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMajor * (float)Math.Sin(currArcAngle), arc.CenterPoint.Z);
                                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                    segmentEndPts.Add(tmp);

                                    count++;
                                    currArcAngle = arc.StartAngle - inc * count;
                                }
                                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMajor * (float)Math.Sin(arcEndPt), arc.CenterPoint.Z);
                                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                segmentEndPts.Add(tmp);
                            }

                            IxtadorPoint[] pts = segmentEndPts.ToArray();
                            PointUtil.TransformPoints(mat, pts);

                            List<IxtadorPoint> newPts = new List<IxtadorPoint>();
                            newPts.AddRange(pts);
                            // Simplifying before the fit reduces the point count the fit samples
                            // from.
                            PolylineSimplifier.SimplifyPolyline(newPts, minimumSegmentSize);

                            // Z is set on the fitted arc's centre, because TryCreateArcFromPoints
                            // builds its centre from X and Y only.
                            IxtadorEllipticalArc newArc = TryCreateArcFromPoints(newPts);
                            if (newArc != null)
                            {
                                newArc.CenterPoint.Z = zValue;
                                result.ResultShapes.Add(newArc);
                            }
                            else
                            {
                                // The fallback lines are built from pts, the transformed points
                                // before simplification, and zero-length pairs are skipped.
                                for (int t = 1; t < pts.Length; t++)
                                {
                                    if (!pts[t - 1].EqualXY(pts[t]))
                                    {
                                        IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                                        line.StartPoint.Copy(pts[t - 1].X, pts[t - 1].Y);
                                        line.EndPoint.Copy(pts[t].X, pts[t].Y);
                                        ForceLineWidthToZ(line, zValue);
                                        result.ResultShapes.Add(line);
                                    }
                                }
                            }
                        }
                        i = i + 2;
                    }
                    else if (data[i] == 466)
                    {
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        IxtadorPoint pt = new IxtadorPoint(currXLoc, currYLoc);
                        pt.Transform(mat);
                        IxtadorDot newDot = ShapeFactory.CreateShape(IxtadorShapeType.Dot) as IxtadorDot;
                        newDot.X = pt.X;
                        newDot.Y = pt.Y;
                        newDot.Z = zValue;
                        result.ResultShapes.Add(newDot);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests whether a sampled curve is a circular arc and, if so, returns it as a CircularArc
        /// shape; otherwise it returns null. Six points are used: the first, the last and four at
        /// fifths of the list by integer division. 51 points give indices 0, 10, 20, 30, 40 and 50.
        /// </summary>
        static private IxtadorEllipticalArc TryCreateArcFromPoints(IList<IxtadorPoint> points)
        {
            int numPts = points.Count;

            IxtadorPoint p0 = points[0];
            // numPts / 5 * 2 is evaluated as (numPts / 5) * 2 in integer arithmetic, so the
            // indices are multiples of the first one.
            IxtadorPoint p1 = points[numPts / 5];
            IxtadorPoint p2 = points[numPts / 5 * 2];
            IxtadorPoint p3 = points[numPts / 5 * 3];
            IxtadorPoint p4 = points[numPts / 5 * 4];
            IxtadorPoint pn = points[points.Count - 1];

            IxtadorEllipticalArc arc = null;

            // 2. Use perpendicular bisectors of chords p0-p1 and p3-p4
            IxtadorPoint circleCenter = GetCenter(p0, p1, p3, p4);
            // When GetCenter gives null, no arc is built and null is returned.
            if (circleCenter != null)
            {
                // AC, the distance from the centre to p0, becomes the radius if the fit passes.
                float AC = circleCenter.DistanceTo(p0);
                float[] distances = new float[6]{circleCenter.DistanceTo(p0),
                                                circleCenter.DistanceTo(p1),
                                                circleCenter.DistanceTo(p2),
                                                circleCenter.DistanceTo(p3),
                                                circleCenter.DistanceTo(p4),
                                                circleCenter.DistanceTo(pn)};
                // The spread of the six radii is measured against 0.1% of the first radius. A
                // larger spread triggers a second estimate from the chords p1-p2 and p2-p3, whose
                // centre, spread and radius replace the first ones.
                float sd = MathUtil.StandardDeviation( distances );
                // For radius 10 the limit is a standard deviation of 0.01.
                if(sd > AC * .001)
                {
                    IxtadorPoint c2 = GetCenter(p1, p2, p2, p3);
                    if(c2 != null)
                    {
                        float[] distances2 = new float[6]{c2.DistanceTo(p0),
                                                        c2.DistanceTo(p1),
                                                        c2.DistanceTo(p2),
                                                        c2.DistanceTo(p3),
                                                        c2.DistanceTo(p4),
                                                        c2.DistanceTo(pn)};
                         // The second estimate is kept whatever its spread; the test below decides
                         // whether it passes.
                         sd = MathUtil.StandardDeviation( distances2 );
                         circleCenter = c2;
                         AC = c2.DistanceTo(p0);

                    }
                }

                // 3. verify the circle
                if (sd < AC * .001)
                {
                    // 4. Cache what you need
                    IxtadorPoint center = new IxtadorPoint(circleCenter.X, circleCenter.Y);

                    // 5. Radii == distance if this is a circle
                    float radius = AC;

                    // 6. Find Angles
                    float startAngle = (float)Math.Atan2( (double)((p0.Y - center.Y)/radius), (double)((p0.X-center.X)/radius));
                    // Start and end angles come from p0 and pn, and aPt from the middle sample p3,
                    // which tells which way the arc runs.
                    float endAngle = (float)Math.Atan2( (double)((pn.Y - center.Y)/radius), (double)((pn.X-center.X)/radius));
                    float aPt = (float)Math.Atan2( (double)((p3.Y - center.Y)/radius), (double)((p3.X-center.X)/radius));

                    // The raw difference may run the short way or the long way round the circle.
                    float sweeper =  endAngle - startAngle;
                    // If p3 is not inside the proposed sweep, the sweep is replaced by its
                    // complement the other way round. In degrees, start 170 and end -170 give
                    // -340; a p3 at 180 lies outside it, so the sweep becomes +20.
                    if (!MathUtil.AngleOnOrInsideRange(aPt, startAngle, sweeper))
                    {
                        if (sweeper > 0)
                            sweeper -= 6.2831855f;
                        else
                            sweeper += 6.2831855f;
                    }         

                    float normalized;
                    // The sweep is brought into 0..2pi by magnitude while its sign is kept, so the
                    // direction survives.
                    if (sweeper >= 0)
                        normalized = MathUtil.GetAngleInZeroTo2PI(sweeper);
                    else
                        normalized = -MathUtil.GetAngleInZeroTo2PI(Math.Abs(sweeper));

                    // The result is a circular arc: ratio 1, axis angle 0, the CircularArc
                    // manipulator, and the radius measured from the centre to p0.
                    arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
                    arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);
                    arc.MajorLength = radius;
                    arc.RatioMinorMajor = 1.0f;
                    arc.CenterPoint = center;
                    arc.StartAngle = startAngle;
                    arc.SweepAngle = normalized;
                    arc.AxisAngle = 0;
    
                }
            }
            return arc;
        }

        /// <summary>
        /// Intersects the perpendicular bisectors of chords ab and cd. If all four points lie on
        /// one circle, the intersection is that circle's centre.
        /// </summary>
        static IxtadorPoint GetCenter(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d)
        {
            LineEquation l1 = LineEquation.FindPerpendicularBisectorLineEquation(a, b);
            LineEquation l2 = LineEquation.FindPerpendicularBisectorLineEquation(c, d);
            // The intersection can be null; TryCreateArcFromPoints checks for it.
            IxtadorPoint pt = l1.Intersection(l2);
            return pt;
        }

        /// <summary>
        /// Splits the path with GetShapesForPath and explodes each piece through the
        /// dots-lines-arcs child dispatcher. Circular arc pieces stay arcs, polylines become lines,
        /// and the path always reports success.
        /// </summary>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorPath path, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            List<IxtadorShape> subShapes = GetShapesForPath(path);
            foreach (IxtadorShape shape in subShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsLineAndArcs(shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true;
        }

        /// <summary>
        /// Simplifies the cbn text to dots, lines and arcs.
        /// </summary>
        /// <param name="text">The shape.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorSimpleText text, ShapeExplodeResult result)
        {
            // Text arcs are kept as arcs here, only polylines are split into lines, and every
            // shape takes the text's Z.
            float zValue = text.Location.Z;

            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
            mat.Translate((float)text.Location.X, (float)text.Location.Y, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();

            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    // Arcs from the converter are appended without the circularity test the
                    // dispatchers apply.
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    // Polylines are not targets in this mode, so they are split into lines after
                    // their Z is forced.
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        TryExplodeToDotsAndLines((IxtadorPolyline)retShapes[i], result.ResultShapes);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// IxtadorText version of the same rules: arcs, lines and dots are kept, and polylines are
        /// split into lines.
        /// </summary>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorText text, ShapeExplodeResult result)
        {
            float zValue = text.Location.Z;            

            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
            mat.Translate((float)text.Location.X, (float)text.Location.Y, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();

            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        TryExplodeToDotsAndLines((IxtadorPolyline)retShapes[i], result.ResultShapes);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Path text version: no translation, Z fixed at 0, arcs, lines and dots kept, polylines
        /// split into lines.
        /// </summary>
        static private bool TryExplodeToDotsLineAndArcs(IxtadorPathText text, ShapeExplodeResult result)
        {
            // Path text outputs always get Z 0.
            float zValue = 0;

            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();
            
            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        TryExplodeToDotsAndLines((IxtadorPolyline)retShapes[i], result.ResultShapes);
                        break;
                }
            }
            return true;
        }
        #endregion

        #region Try explode to dots, lines, Arcs, and polylines
        /// <summary>
        /// Top-level dispatcher for the widest target set. Dot, Line, Polyline and circular arcs
        /// already match and return false. Non-circular arcs and Bézier paths become polylines, and
        /// spirals a single polyline.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorShape shape, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Dot:
                case IxtadorShapeType.Line:
                    return false;
                case IxtadorShapeType.EllipticalArc:
                    IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;
                    // Circular arcs are targets and are left to the caller; other arcs are sampled
                    // into a polyline.
                    if (arc.RatioMinorMajor == 1.0f)
                    {
                        return false;   // circles with ratio equal to one are not to be exploded.
                    }
                    else
                    {
                        return TryExplodeToDotsAndPolylines(arc, result.ResultShapes, minimumSegmentSize);
                    }
                // A top-level Polyline is already a target.
                case IxtadorShapeType.Polyline:
                    return false;
                case IxtadorShapeType.Group:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorGroup)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorRectangularArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorPolarArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Hatch:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorSimpleText)shape, result);
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndPolylines((IxtadorBezierPath)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorPath)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                // Logos go through the dots-lines-arcs logo converter. The polyline-keeping logo
                // converter below is reached from one-level mode.
                case IxtadorShapeType.Logo:
                    return TryExplodeToDotsLineAndArcs((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorText)shape, result);
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorPathText)shape, result);
                // A spiral becomes one polyline here.
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndPolylines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorBarcode)shape, result);

                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:     // don't know how to explode construction lines
                default:
                    return false;
            }
        }

        /// <summary>
        /// Child version: dots, lines, circular arcs and polylines are cloned into the output and
        /// count as success. Other types are handled as in the top-level dispatcher.
        /// </summary>
        static private bool TryExplodeChildToDotsLinePolylinesAndArcs(IxtadorShape shape, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Dot:
                case IxtadorShapeType.Line:
                    result.ResultShapes.Add(shape.Clone());
                    return true;
                case IxtadorShapeType.EllipticalArc:
                    IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;
                    if (arc.RatioMinorMajor == 1.0f)
                    {
                        result.ResultShapes.Add(shape.Clone());
                        return true;   // circles with ratio equal to one are not to be exploded.
                    }
                    else
                    {
                        return TryExplodeToDotsAndPolylines(arc, result.ResultShapes, minimumSegmentSize);
                    }
                // A child polyline is a target and is cloned as it is.
                case IxtadorShapeType.Polyline:
                    result.ResultShapes.Add(shape.Clone());
                    return true;
                case IxtadorShapeType.Group:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorGroup)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorRectangularArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorPolarArray)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Hatch:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorSimpleText)shape, result);
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndPolylines((IxtadorBezierPath)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorPath)shape, result, minimumSegmentSize, copyBackUpOfShapesNotFullyExploded);
                case IxtadorShapeType.Logo:
                    return TryExplodeToDotsLineAndArcs((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorText)shape, result);
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorPathText)shape, result);
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndPolylines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorBarcode)shape, result);

                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:     // don't know how to explode construction lines
                default:
                    return false;
            }
        }

        /// <summary>
        /// Walks the group's members through the widest-mode child dispatcher. Failures are cloned
        /// into the mismatch list and optionally into the output, and the group always reports
        /// success.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorGroup group, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape shapeBackup;
            foreach (IxtadorShape shape in group.ShapeList)
            {
                shapeBackup = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsLinePolylinesAndArcs(shape, result, minimumSegmentSize, 
                    copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(shapeBackup.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(shapeBackup.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Same walk over the placed member copies of a rectangular array; always returns true.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorRectangularArray array, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            IEnumerable<IxtadorShape> explodedShapes = array.ExplodedArrayShapes;
            foreach (IxtadorShape shape in explodedShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsLinePolylinesAndArcs(shape, result, minimumSegmentSize, 
                    copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Same walk over the placed member copies of a polar array; always returns true.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorPolarArray array, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            IEnumerable<IxtadorShape> explodedShapes = array.ExplodedArrayShapes;
            foreach (IxtadorShape shape in explodedShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsLinePolylinesAndArcs(shape, result, minimumSegmentSize, 
                    copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true; // true was always returned, even if shape didn't get exploded (backups are returned instead)
        }

        /// <summary>
        /// Decodes the hatch's CBN stream with the widest-mode decoder below and always reports
        /// success.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorHatch hatch, ShapeExplodeResult result,
            float minimumSegmentSize)
        {
            float[] data = hatch.GetLoadedData();
            TryExplodeToDotsLinePolylinesAndArcs(data, result.ResultShapes, minimumSegmentSize);
            return true;
        }

        /// <summary>
        /// Gathers draw runs into point lists and emits each as a line (two points) or a polyline
        /// (more). An arc flushes the pending run, and its 51 samples are then fitted as a circle
        /// or emitted as a polyline. A non-zero move ends the run, and the last run is emitted at
        /// the end.
        /// </summary>
        static private void TryExplodeToDotsLinePolylinesAndArcs(float[] cbdData, IList<IxtadorShape> retShapes,
            float minimumSegmentSize )
        {
            float currXLoc = 0;
            float currYLoc = 0;
            float pXLoc = 0;
            float pYLoc = 0;
            List<IxtadorPoint> currentPoints = new List<IxtadorPoint>();

            for (int i = 0; i < cbdData.Length; i += 3)
            {
                // Offsets are relative, as in the other CBN decoders.
                if (cbdData[i] == 40) // move
                {
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];
                    // Only a move that shifts the pen ends the run; a zero move keeps collecting.
                    if ((currentPoints.Count > 0) && ((cbdData[i + 1] != 0) || (cbdData[i + 2] != 0)))
                    {
                        AddPointsAsLineOrPolyline(currentPoints, retShapes);
                        currentPoints.Clear();
                    }
                }
                else if (cbdData[i] == 41) // draw
                {
                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];
                    // A new run starts at the location before this draw.
                    if (currentPoints.Count == 0)
                    {
                        currentPoints.Add(new IxtadorPoint(pXLoc, pYLoc));
                    }
                    currentPoints.Add(new IxtadorPoint(currXLoc, currYLoc));
                }
                else if (cbdData[i] == 42) // arc
                {
                    // The pending run is flushed first, so currentPoints holds only this arc's
                    // samples when the fit runs.
                    if (currentPoints.Count > 0)
                    {
                        AddPointsAsLineOrPolyline(currentPoints, retShapes);
                        currentPoints.Clear();
                    }
                    IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(currXLoc, currYLoc, cbdData[i + 1], cbdData[i + 2], cbdData[i + 3], cbdData[i + 4]);

                    currXLoc = currXLoc + cbdData[i + 1];
                    currYLoc = currYLoc + cbdData[i + 2];

                    // A null arc adds nothing, but the pen has already moved.
                    if (arc != null)
                    {
                        float step = arc.SweepAngle / 50.0f;
                        double x;
                        double y;
                        for (int k = 0; k < 50; k++)
                        {
                            x = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + k * step);
                            y = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + k * step);
                            currentPoints.Add(new IxtadorPoint((float)x, (float)y));
                        }
                        x = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + arc.SweepAngle);
                        y = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + arc.SweepAngle);
                        currentPoints.Add(new IxtadorPoint((float)x, (float)y));

                        // The fit reads the list in place; when it succeeds, the samples are
                        // discarded.
                        IxtadorEllipticalArc newArc = TryCreateArcFromPoints(currentPoints);
                        if (newArc != null)
                        {
                            retShapes.Add(newArc);
                            // The list is cleared after each arc, so the next draw starts a new
                            // run.
                            currentPoints.Clear();
                        }
                        else
                        {
                            AddPointsAsLineOrPolyline(currentPoints, retShapes);
                            currentPoints.Clear();
                        }
                    }
                    i = i + 2;
                }
                pXLoc = currXLoc;
                pYLoc = currYLoc;
            }
            // Emits whatever run is still open when the data ends; an empty list adds nothing.
            AddPointsAsLineOrPolyline(currentPoints, retShapes);
        }

        /// <summary>
        /// Two points make a Line and more make a Polyline; zero or one point adds nothing.
        /// </summary>
        static private void AddPointsAsLineOrPolyline(IList<IxtadorPoint> points, IList<IxtadorShape> retShapes)
        {
            if (points.Count == 2)
            {
                IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                line.StartPoint.Copy(points[0]);
                line.EndPoint.Copy(points[1]);
                retShapes.Add(line);
                return;
            }
            // AddRange copies the entries into the polyline's own list, so callers may clear their
            // list afterwards.
            if (points.Count > 2)
            {
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                polyline.Vertices.AddRange(points);
                retShapes.Add(polyline);
            }
        }

        /// <summary>
        /// Like the polyline logo converter, but two-point runs become lines, each arc is tried as
        /// a fitted circle, and there is no simplification pass.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorLogo logo, ShapeExplodeResult result, float minimumSegmentSize)
        {
            if ((logo.CbnLowerLeftCorner != null) && (logo.CbnUpperRightCorner != null))
            {
                float zValue = logo.Location.Z;
                float[] data = logo.CbnData;
                float currXLoc = 0;
                float currYLoc = 0;
                // currentPoints collects a run in CBN units; AddTransformedPoints transforms it on
                // flush.
                List<IxtadorPoint> currentPoints = new List<IxtadorPoint>();
                Matrix mat = new Matrix();

                mat.Translate(-logo.CbnLowerLeftCorner.X, -logo.CbnLowerLeftCorner.Y, MatrixOrder.Append);
                if (logo.Width == 0)
                {
                    mat.Scale(1, ((logo.Height) / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
                }
                else if (logo.Height == 0)
                {
                    mat.Scale(((logo.Width) / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), 1, MatrixOrder.Append);
                }
                else
                {
                    mat.Scale(((logo.Width) / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), ((logo.Height) / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
                }
                if (logo.FlippedHorizontally)
                {
                    mat.Scale(-1, 1, MatrixOrder.Append);
                    mat.Translate(logo.Width, 0, MatrixOrder.Append);
                }
                mat.Shear((float)Math.Tan(logo.ItalicAngle), 0, MatrixOrder.Append);
                mat.Rotate(logo.LogoAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
                mat.Translate(logo.Location.X, logo.Location.Y, MatrixOrder.Append);

                // The ratio from CalculateScalerForLogShape again sets the arc step in CBN units.
                float sizeForExploding = CalculateScalerForLogShape(minimumSegmentSize, mat);

                for (int i = 0; i < data.Length; i += 3)
                {
                    if (data[i] == 41)
                    {
                        // The first draw of a run adds the current location as the run's start,
                        // with the logo's Z.
                        if (currentPoints.Count == 0)
                        {
                            currentPoints.Add(new IxtadorPoint(currXLoc, currYLoc, zValue));
                        }
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        currentPoints.Add(new IxtadorPoint(currXLoc, currYLoc, zValue));
                    }
                    else if (data[i] == 40)
                    {
                        // Both branches move the pen by the same offsets. They differ only in
                        // whether the pending run is flushed, which is skipped when FloatEq, with
                        // zero tolerance, finds the offsets equal to the current location.
                        if (MathUtil.FloatEq(currXLoc, data[i + 1], 0f) && MathUtil.FloatEq(currYLoc, data[i + 2], 0f))
                        {
                            currXLoc = currXLoc + data[i + 1];
                            currYLoc = currYLoc + data[i + 2];
                        }
                        else
                        {
                            // The run is flushed after the pen has moved; the run's own points are
                            // already stored.
                            currXLoc = currXLoc + data[i + 1];
                            currYLoc = currYLoc + data[i + 2];
                            AddTransformedPoints(currentPoints, mat, result);
                            currentPoints = new List<IxtadorPoint>();
                        }
                    }
                    else if (data[i] == 466)
                    {
                        // A dot ends the current run first, so no line or polyline passes through
                        // it.
                        AddTransformedPoints(currentPoints, mat, result);
                        currentPoints = new List<IxtadorPoint>();
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        IxtadorPoint pt = new IxtadorPoint(currXLoc, currYLoc);
                        pt.Transform(mat);
                        IxtadorDot newDot = ShapeFactory.CreateShape(IxtadorShapeType.Dot) as IxtadorDot;
                        newDot.X = pt.X;
                        newDot.Y = pt.Y;
                        newDot.Z = zValue;
                        result.ResultShapes.Add(newDot);
                    }
                    else if (data[i] == 42)
                    {
                        // The pending run is flushed before the arc, so the arc is emitted on its
                        // own.
                        AddTransformedPoints(currentPoints, mat, result);
                        currentPoints = new List<IxtadorPoint>();
                        IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(currXLoc, currYLoc, data[i + 1], data[i + 2], data[i + 3], data[i + 4]);
                        currXLoc = currXLoc + data[i + 1];
                        currYLoc = currYLoc + data[i + 2];
                        // A null arc or a zero sweep adds nothing, but the pen has already moved.
                        if ((arc != null) && (arc.SweepAngle != 0))
                        {
                            float radiusMajor = arc.MajorLength;
                            float radiusMinor = radiusMajor;

                            float inc;
                            if (sizeForExploding < .1339f * radiusMinor)
                            {
                                inc = 2.0f * (float)Math.Acos(1.0f - (sizeForExploding / radiusMinor));
                            }
                            else
                            {
                                inc = Math.Abs(arc.SweepAngle) / 6.0f; // represent as minimum of 6 segment polyline
                            }
                            // The step is also floored at a sixth of the sweep, so each arc is
                            // sampled in about six steps at most before fitting. A half-circle
                            // with sweep pi gets at least 0.524 rad per step.
                            if (inc < Math.Abs(arc.SweepAngle) / 6.0f)
                            {
                                inc = Math.Abs(arc.SweepAngle) / 6.0f;
                            }
                            if (inc == 0) inc = 0.0001f; // avoid the very real possibility of ending up with a zero-length line.

                            float currArcAngle = arc.StartAngle;

                            int count = 0;
                            List<IxtadorPoint> segmentEndPts = new List<IxtadorPoint>();
                            if (arc.SweepAngle > 0)
                            {
                                float arcEndPt = arc.StartAngle + arc.SweepAngle;
                                IxtadorPoint tmp = null;
                                while (currArcAngle < arcEndPt)
                                {
                                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMajor * (float)Math.Sin(currArcAngle), arc.CenterPoint.Z);
                                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                    segmentEndPts.Add(tmp);

                                    count++;
                                    currArcAngle = arc.StartAngle + inc * count;
                                }
                                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMajor * (float)Math.Sin(arcEndPt), arc.CenterPoint.Z);
                                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                segmentEndPts.Add(tmp);
                            }
                            else
                            {
                                float arcEndPt = arc.StartAngle + arc.SweepAngle;
                                IxtadorPoint tmp = null;
                                while (currArcAngle > arcEndPt)
                                {
                                    tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(currArcAngle), radiusMajor * (float)Math.Sin(currArcAngle), arc.CenterPoint.Z);
                                    tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                    segmentEndPts.Add(tmp);

                                    count++;
                                    currArcAngle = arc.StartAngle - inc * count;
                                }
                                tmp = new IxtadorPoint(radiusMajor * (float)Math.Cos(arcEndPt), radiusMajor * (float)Math.Sin(arcEndPt), arc.CenterPoint.Z);
                                tmp.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
                                segmentEndPts.Add(tmp);
                            }

                            // The samples are transformed to drawing units, and the fit works on
                            // them directly without simplification.
                            IxtadorPoint[] pts = segmentEndPts.ToArray();
                            PointUtil.TransformPoints(mat, pts);
                            List<IxtadorPoint> newPts = new List<IxtadorPoint>();
                            newPts.AddRange(pts);

                            // If the placed points still form a circle, one arc at the logo's Z
                            // replaces them.
                            IxtadorEllipticalArc newArc = TryCreateArcFromPoints(newPts);
                            if (newArc != null)
                            {
                                newArc.CenterPoint.Z = zValue;
                                result.ResultShapes.Add(newArc);
                            }
                            else
                            {
                                // Fallback: one polyline from the transformed samples.
                                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                                polyline.Vertices.Add(newPts[0]);
                                for (int t = 1; t < newPts.Count; t++)
                                {
                                    // Consecutive samples with equal X and Y are dropped by
                                    // comparing with the last kept vertex.
                                    if (!newPts[t].EqualXY(polyline.Vertices[polyline.Vertices.Count - 1]))
                                    {
                                        polyline.Vertices.Add(newPts[t]);
                                    }
                                }
                                if (polyline.Vertices.Count > 1)
                                {
                                    result.ResultShapes.Add(polyline);
                                }
                            }
                        }
                        i = i + 2;
                    }
                }
                // Flushes the last run once the data ends.
                AddTransformedPoints(currentPoints, mat, result);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a run of CBN points through mat: two points give a Line and more a Polyline.
        /// </summary>
        static private void AddTransformedPoints(List<IxtadorPoint> points, Matrix mat, ShapeExplodeResult result)
        {
            // An empty run adds nothing.
            if (points.Count == 0)
            {
                return;
            }
            // A run of exactly two points becomes a Line rather than a two-vertex polyline.
            if (points.Count == 2)
            {
                IxtadorPoint[] pts = points.ToArray();
                PointUtil.TransformPoints(mat, pts);
                IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                line.StartPoint.Copy(pts[0]);
                line.EndPoint.Copy(pts[1]);
                result.ResultShapes.Add(line);
                return;
            }
            // Empty and single-point runs fall past both branches and add nothing.
            if (points.Count > 2)
            {
                IxtadorPoint[] pts = points.ToArray();
                PointUtil.TransformPoints(mat, pts);
                List<IxtadorPoint> newPts = new List<IxtadorPoint>();
                newPts.AddRange(pts);
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                polyline.Vertices = newPts;
                result.ResultShapes.Add(polyline);
            }
        }

        /// <summary>
        /// Splits the path with GetShapesForPath and passes each piece through the widest-mode
        /// child dispatcher. Lines, circular arcs and polylines are cloned, other arcs and Bézier
        /// pieces become polylines, and the path always reports success.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorPath path, ShapeExplodeResult result,
            float minimumSegmentSize, bool copyBackUpOfShapesNotFullyExploded)
        {
            IxtadorShape backupShape;
            List<IxtadorShape> subShapes = GetShapesForPath(path);
            foreach (IxtadorShape shape in subShapes)
            {
                backupShape = shape;   // do this in case we are asked to keep backups of the shapes
                if (TryExplodeChildToDotsLinePolylinesAndArcs(shape, result, minimumSegmentSize,
                    copyBackUpOfShapesNotFullyExploded))
                {
                    continue; // successful... moving on
                }
                result.ResultShapesNotMatchingDestinationTypes.Add(backupShape.Clone());
                if (copyBackUpOfShapesNotFullyExploded)
                {
                    result.ResultShapes.Add(backupShape.Clone());
                }
            }
            return true;
        }

        /// <summary>
        /// Every converter output is kept as it is, with the text's Z. Nothing is split further in
        /// this mode, and types not listed in the switch are dropped.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorSimpleText simpleText, ShapeExplodeResult result)
        {
            float zValue = simpleText.Location.Z;
            Matrix mat = new Matrix();
            mat.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(simpleText.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
            mat.Translate((float)simpleText.Location.X, (float)simpleText.Location.Y, MatrixOrder.Append);

            int[] textData = simpleText.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();
            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// IxtadorText version: all four shape types from the converter are kept with the text's Z.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorText text, ShapeExplodeResult result)
        {
            float zValue = text.Location.Z;

            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
            mat.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();

            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Path text version: all four shape types are kept, with Z fixed at 0 and no translation.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorPathText text, ShapeExplodeResult result)
        {
            // Z is 0 for every output, as in the other path-text converters.
            float zValue = 0;

            Matrix mat = new Matrix();
            mat.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            mat.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
            mat.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);

            int[] textData = text.GetLoadedData();
            List<IxtadorShape> retShapes = LogoUtil.ConvertCbnToShapes(textData, mat);
            mat.Dispose();
            for (int i = 0; i < retShapes.Count; i++)
            {
                switch (retShapes[i].ShapeType)
                {
                    case IxtadorShapeType.Line:
                        ForceLineWidthToZ((IxtadorLine)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ((IxtadorEllipticalArc)retShapes[i]).CenterPoint.Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Dot:
                        ((IxtadorDot)retShapes[i]).Z = zValue;
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                    case IxtadorShapeType.Polyline:
                        ForceLineWidthToZ((IxtadorPolyline)retShapes[i], zValue);
                        result.ResultShapes.Add(retShapes[i]);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Same choice and order of outline and fill as the other barcode converters. The outline
        /// becomes closed four-corner polylines, and the fill keeps circles as arcs.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorBarcode barcode, ShapeExplodeResult result)
        {
            bool explodeSuccess = false;
            Matrix fullTransformation = TransformAppliedForScaleCalculation(barcode);
            MarkingOrder markOrder = BarcodeUtil.GetMarkingOrder(barcode);
            if (markOrder == MarkingOrder.OutlineBeforeHatch)
            {
                explodeSuccess = TryExplodeOutlineValuesToPolylines(barcode, fullTransformation, result);
                explodeSuccess &= TryExplodeToDotsLinePolylinesAndArcs(barcode, fullTransformation, result);
            }
            else if (markOrder == MarkingOrder.HatchBeforeOutline)
            {
                explodeSuccess = TryExplodeToDotsLinePolylinesAndArcs(barcode, fullTransformation, result);
                explodeSuccess &= TryExplodeOutlineValuesToPolylines(barcode, fullTransformation, result);
            }
            else if (markOrder == MarkingOrder.OutlineOnly)
            {
                explodeSuccess = TryExplodeOutlineValuesToPolylines(barcode, fullTransformation, result);
            }
            else
            {
                explodeSuccess = TryExplodeToDotsLinePolylinesAndArcs(barcode, fullTransformation, result);
            }
            fullTransformation.Dispose();
            return explodeSuccess;
        }

        /// <summary>
        /// Maps FilledData through the placement matrix. Cells as circles stay whole arcs, since
        /// arcs are targets in this mode. Dot cells become dots, and other fills become lines from
        /// point pairs. Fewer than two points give false.
        /// </summary>
        static private bool TryExplodeToDotsLinePolylinesAndArcs(IxtadorBarcode barcode, Matrix transformation, ShapeExplodeResult res)
        {
            bool explodeSuccessful = false;
            int dummy;
            BarcodeData barcodeData = barcode.GetBarcodeData(out dummy);
            float zValue = barcode.Location.Z;
            float cellSize = barcodeData.CellRadius;
            float[] data = barcodeData.FilledData;
            List<PointF> pointsForLines = new List<PointF>();

            for (int r = 0; r < data.Length; r += 2)
            {
                pointsForLines.Add(new PointF(data[r], data[r + 1]));
            }

            PointF[] segmentEndPts = new PointF[pointsForLines.Count];
            pointsForLines.CopyTo(segmentEndPts);
            // The transform is skipped for empty data, and success still needs two points below.
            if (segmentEndPts.Length > 0)
            {
                transformation.TransformPoints(segmentEndPts);
            }

            if (segmentEndPts.Length > 1)
            {
                explodeSuccessful = true;
                if ((barcodeData.FilledDataType == BarcodeFilledDataType.CellAsDot) || (barcodeData.FilledDataType == BarcodeFilledDataType.CircleWithDot))
                {
                    for (int k = 0; k < segmentEndPts.Length; k++)
                    {
                        IxtadorDot newDot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                        newDot.X = segmentEndPts[k].X;
                        newDot.Y = segmentEndPts[k].Y;
                        newDot.Z = zValue;
                        res.ResultShapes.Add(newDot);
                    }
                }
                else if (barcodeData.FilledDataType == BarcodeFilledDataType.CellAsCircle)
                {
                    // Each cell becomes a full circle of CellRadius with the Circle manipulator,
                    // added without sampling.
                    explodeSuccessful = true;
                    for (int k = 0; k < segmentEndPts.Length; k++)
                    {
                        IxtadorEllipticalArc newArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
                        newArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle);
                        newArc.CenterPoint.Copy(segmentEndPts[k].X, segmentEndPts[k].Y, zValue);
                        newArc.MajorLength = cellSize;
                        newArc.SweepAngle = (float)(Math.PI * 2);
                        res.ResultShapes.Add(newArc);
                    }
                }
                else
                {
                    // Point pairs 0-1, 2-3 and so on become lines at the barcode's Z; an odd final
                    // point is ignored.
                    for (int t = 1; t < segmentEndPts.Length; t += 2)
                    {
                        IxtadorLine newLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                        newLine.StartPoint.Copy(segmentEndPts[t - 1].X, segmentEndPts[t - 1].Y, zValue);
                        newLine.EndPoint.Copy(segmentEndPts[t].X, segmentEndPts[t].Y, zValue);
                        res.ResultShapes.Add(newLine);
                    }
                }
            }

            return explodeSuccessful;
        }

        /// <summary>
        /// Each four consecutive outline points form one closed quadrilateral at the barcode's Z.
        /// The outline data must therefore hold a multiple of four points (eight floats); eight
        /// points give two closed polylines.
        /// </summary>
        static private bool TryExplodeOutlineValuesToPolylines(IxtadorBarcode barcode, Matrix transformation, ShapeExplodeResult res)
        {
            bool explodeSuccessful = false;
            int dummy;
            BarcodeData barcodeData = barcode.GetBarcodeData(out dummy);
            float zValue = barcode.Location.Z;
            PointF[] outlinePts = null;

            if (barcodeData.OutlineData != null)
            {
                if (barcodeData.OutlineData.Length > 0)
                {
                    List<PointF> pointsForLines = new List<PointF>();

                    for (int i = 0; i < barcodeData.OutlineData.Length; i += 2)
                    {
                        pointsForLines.Add(new PointF(barcodeData.OutlineData[i], barcodeData.OutlineData[i + 1]));
                    }

                    outlinePts = new PointF[pointsForLines.Count];
                    pointsForLines.CopyTo(outlinePts);
                    transformation.TransformPoints(outlinePts);
                }
            }

            // Success only needs at least one outline point; the loop indexes t + 3 for every
            // group of four.
            if ((outlinePts != null) && (outlinePts.Length > 0))
            {
                explodeSuccessful = true;
                // each outline is a closed four-corner polyline
                for (int t = 0; t < outlinePts.Length; t += 4)
                {
                    IxtadorPolyline newPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                    newPolyline.Vertices.Add(new IxtadorPoint(outlinePts[t].X, outlinePts[t].Y, zValue));
                    newPolyline.Vertices.Add(new IxtadorPoint(outlinePts[t + 1].X, outlinePts[t + 1].Y, zValue));
                    newPolyline.Vertices.Add(new IxtadorPoint(outlinePts[t + 2].X, outlinePts[t + 2].Y, zValue));
                    newPolyline.Vertices.Add(new IxtadorPoint(outlinePts[t + 3].X, outlinePts[t + 3].Y, zValue));
                    newPolyline.Closed = true;
                    res.ResultShapes.Add(newPolyline);
                }
            }

            return explodeSuccessful;
        }
        #endregion
        
        #region Try explode one level only
        /// <summary>
        /// Removes one level of structure. Containers yield their members, arcs become polylines
        /// and polylines become lines. Texts, logos, hatches and barcodes go through the
        /// widest-mode converters. Dot and Line cannot be reduced and return false.
        /// </summary>
        static private bool TryExplodeOneLevelOnly(IxtadorShape shape, ShapeExplodeResult result, float minimumSegmentSize)
        {
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Dot:
                case IxtadorShapeType.Line:
                    return false;
                case IxtadorShapeType.EllipticalArc:
                    // Every arc, circular or not, is sampled into a polyline here.
                    return TryExplodeToDotsAndPolylines((IxtadorEllipticalArc)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Polyline:
                    // A polyline loses a level by being split into lines.
                    return TryExplodeToDotsAndLines((IxtadorPolyline)shape, result.ResultShapes);
                case IxtadorShapeType.Group:
                    // Only the group's direct members are emitted; nested groups stay whole.
                    return TryExplodeOneLevelOnly((IxtadorGroup)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.RectangularArray:
                    return TryExplodeOneLevelOnly((IxtadorRectangularArray)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.PolarArray:
                    return TryExplodeOneLevelOnly((IxtadorPolarArray)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Hatch:
                    // The hatch's CBN stream is decoded by the widest-mode decoder.
                    return TryExplodeOneLevelOnly((IxtadorHatch)shape, result, minimumSegmentSize);
                case IxtadorShapeType.SimpleText:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorSimpleText)shape, result);
                case IxtadorShapeType.BezierPath:
                    return TryExplodeToDotsAndPolylines((IxtadorBezierPath)shape, result.ResultShapes, minimumSegmentSize);
                case IxtadorShapeType.Path:
                    // Path pieces are emitted as they are, without further conversion.
                    return TryExplodeOneLevelOnly((IxtadorPath)shape, result.ResultShapes);
                case IxtadorShapeType.Logo:
                    // This is where the polyline-keeping logo converter is used.
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorLogo)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Text:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorText)shape, result);
                case IxtadorShapeType.PathText:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorPathText)shape, result);
                case IxtadorShapeType.Spiral:
                    return TryExplodeToDotsAndPolylines((IxtadorSpiral)shape, result, minimumSegmentSize);
                case IxtadorShapeType.Barcode:
                    return TryExplodeToDotsLinePolylinesAndArcs((IxtadorBarcode)shape, result);
                case IxtadorShapeType.Image:
                case IxtadorShapeType.Spline:
                case IxtadorShapeType.ConstructionLine:     // don't know how to explode construction lines
                default:
                    return false;
            }
        }

        /// <summary>
        /// Deep clones of the members are appended. Nested groups come out as single shapes rather
        /// than being flattened.
        /// </summary>
        static private bool TryExplodeOneLevelOnly(IxtadorGroup group, IList<IxtadorShape> retShapes, float minimumSegmentSize)
        {
            AppendShapes(ShapeUtil.CreateDeepClone(group.ShapeList), retShapes);
            return true;
        }

        /// <summary>
        /// The array's placed member shapes are appended as returned, with no further cloning here.
        /// </summary>
        static private bool TryExplodeOneLevelOnly(IxtadorRectangularArray array, IList<IxtadorShape> retShapes, float minimumSegmentSize)
        {
            AppendShapes(array.ExplodedArrayShapes, retShapes);
            return true;
        }

        /// <summary>
        /// Same as the rectangular array: the polar array's member shapes are appended as returned.
        /// </summary>
        static private bool TryExplodeOneLevelOnly(IxtadorPolarArray array, IList<IxtadorShape> retShapes, float minimumSegmentSize)
        {
            AppendShapes(array.ExplodedArrayShapes, retShapes);
            return true;
        }

        /// <summary>
        /// Decodes the hatch's CBN data into lines, polylines and fitted arcs and always reports
        /// success.
        /// </summary>
        static private bool TryExplodeOneLevelOnly(IxtadorHatch hatch, ShapeExplodeResult result, float minimumSegmentSize)
        {
            float[] data = hatch.GetLoadedData();
            TryExplodeToDotsLinePolylinesAndArcs(data, result.ResultShapes, minimumSegmentSize);
            return true;
        }

        /// <summary>
        /// Sub-shapes from GetShapesForPath are deep-cloned and appended as they are, so arcs and
        /// Bézier pieces stay unconverted.
        /// </summary>
        static private bool TryExplodeOneLevelOnly(IxtadorPath path, IList<IxtadorShape> retShapes)
        {
            List<IxtadorShape> subShapes = GetShapesForPath(path);
            AppendShapes(ShapeUtil.CreateDeepClone(subShapes), retShapes);
            return true;
        }
        #endregion
    }
}
