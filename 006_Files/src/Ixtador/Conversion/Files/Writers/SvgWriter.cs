/*
 * Converts a document of shapes into an SVG file written through an XmlTextWriter.
 * OnBeforeWritingShapes fixes the scale and stroke width, writes header comments, collects hatch
 * boundary shapes and opens the root svg element. The per-shape overrides then run, and
 * OnAfterWrittenShapes ends the document. Basic shapes are cloned, scaled by numScale and flipped
 * against the scaled document height, then built as SvgElement and SvgAttribute objects and
 * written by WriteElement. Text, hatches, spirals and similar shapes are exploded into basic
 * shapes inside a group, while arcs, curves and paths become path data strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Writers.Svg;
using Ixtador.Conversion.Files.Misc.Exception;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Util;
using Ixtador.Framework.Algorithms;
using System.Windows.Forms;
using Ixtador.Framework;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;

namespace Ixtador.Conversion.Files.Writers
{
    /// <summary>
    ///Defines methods of the SVG report generator.
    /// </summary>
    [FileConversionComponent(ConversionType.Write, typeof(SvgWriter), "SVG")]
    public sealed class SvgWriter : FileWriter
    {
        #region Define variables

        /// <summary>
        /// Factor from document units to SVG user units: the base Scale, multiplied by
        /// CustomUnitsPerInch when the document uses custom units. It is set in
        /// OnBeforeWritingShapes and applied to every cloned shape before its values are written.
        /// </summary>
        private float numScale;
        /// <summary>
        /// The XML writer for the whole output. Initialize creates it over WritingStream, so
        /// Initialize must run before OnBeforeWritingShapes. OnAfterWrittenShapes closes it.
        /// </summary>
        private XmlTextWriter svgDoc;
        /// <summary>
        /// Stroke width from the settings, multiplied by numScale in OnBeforeWritingShapes. It goes
        /// into every style attribute and also sets the radius of dots.
        /// </summary>
        private float numStrokeWidth;
        /// <summary>
        /// Chooses between relative and absolute commands in the path data built by the
        /// Generate*String methods.
        /// </summary>
        private WritingCoordinateType coordinateTypeOfWriting;
        private string fileDescription;
        /// <summary>
        /// Boundary shapes of every top-level hatch, filled by CollectHatchedBoundaryShapes. A
        /// shape in this list is skipped by the shape writers unless it is written as part of a
        /// hatch.
        /// </summary>
        private List<IxtadorShape> hatchedBoundaryShapeList;
        /// <summary>
        /// Set when a top-level shape in any layer is an image, rectangular array or text.
        /// WriteDocAttributes then adds a fill-rule attribute to the root element. Nothing here
        /// sets it back to false.
        /// </summary>
        private bool containWholeShape;
        /// <summary>
        /// Document height after scaling. WriteCoordinate maps each Y to this value minus Y. It
        /// stays zero until WriteDocAttributes runs.
        /// </summary>
        private float documentBoundingHeight;
        /// <summary>
        /// True while the exploded shapes of a hatch are being written, so
        /// CheckShapeInHatchedBoundaryList lets that hatch's boundary shapes through.
        /// </summary>
        private bool writingHatchedShape;
        /// <summary>
        /// Counter appended to the clip id of each rectangular array. It is post-incremented, so
        /// every array written by one writer gets its own id.
        /// </summary>
        private int numberingImageFile;

        #endregion

        #region Override

        /// <summary>
        /// Write the line down by SVG format.
        /// </summary>
        /// <param name="line">A line to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeLine(IxtadorLine line)
        {
            #region Check whether write function will run.

            // A shape that serves as a hatch boundary is skipped here and written only through its
            // hatch.
            if (!CheckShapeInHatchedBoundaryList(line))
                return;

            #endregion

            #region Line Process.

            IxtadorLine newLine;

            // Works on a clone because Scale and WriteCoordinate change the points in place, and
            // the caller's line must stay untouched.
            newLine = (IxtadorLine)line.Clone();
            newLine.Scale(numScale);

            // Flips both end points into SVG's downward Y axis. Example: with a scaled height of
            // 200, Y 50 becomes 150. The flip happens after scaling, so it uses scaled values.
            WriteCoordinate(newLine.StartPoint);
            WriteCoordinate(newLine.EndPoint);

            SvgElement lineElement;

            // The element name comes from Resource.Svg_Line. Its four coordinate attributes are
            // each added as a single value.
            lineElement = new SvgElement(Resource.Svg_Line);

            SvgAttribute lineAttribute;

            lineAttribute = new SvgAttribute(Resource.Att_Svg_Line_Start_X);
            lineAttribute.Values.Add(new ValueInfo(newLine.StartPoint.X.ToString(CultureInfo.CurrentCulture)));
            lineElement.Attributes.Add(lineAttribute);

            lineAttribute = new SvgAttribute(Resource.Att_Svg_Line_Start_Y);
            lineAttribute.Values.Add(new ValueInfo(newLine.StartPoint.Y.ToString(CultureInfo.CurrentCulture)));
            lineElement.Attributes.Add(lineAttribute);

            lineAttribute = new SvgAttribute(Resource.Att_Svg_Line_End_X);
            lineAttribute.Values.Add(new ValueInfo(newLine.EndPoint.X.ToString(CultureInfo.CurrentCulture)));
            lineElement.Attributes.Add(lineAttribute);

            lineAttribute = new SvgAttribute(Resource.Att_Svg_Line_End_Y);
            lineAttribute.Values.Add(new ValueInfo(newLine.EndPoint.Y.ToString(CultureInfo.CurrentCulture)));
            lineElement.Attributes.Add(lineAttribute);

            // Lines are the only basic shape written with noFill false, so no fill value goes into
            // their style.
            lineElement.Attributes.Add(CreateShapeSVGColorAttributes(newLine, false));

            // WriteElement writes the start tag, the five attributes and the end tag.
            WriteElement(lineElement);

            #endregion
        }

        /// <summary>
        /// Write the polyline down by SVG format.
        /// </summary>
        /// <param name="polyline">A polyline to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapePolyline(IxtadorPolyline polyline)
        {
            #region Check whether write function will run.

            if (!CheckShapeInHatchedBoundaryList(polyline))
                return;

            #endregion

            #region Process writing polyline by SVG format.

            //Check this polyline is rectangle. (IxtadorRectangle)
            if (polyline.Closed == true
                && polyline.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.PolylineBox))
            {
                // A closed polyline whose manipulator is the same object ShapeFactory returns for
                // PolylineBox is written as an SVG rect. Returning here keeps the polygon and
                // polyline code below from writing it a second time.
                WriteShapeRectangle(polyline);
                return;
            }

            if (polyline.Closed)
            {
                // Any other closed polyline becomes a polygon, which closes itself, so only open
                // polylines reach the code below.
                WriteShapePolygon(polyline);
                return;
            }

            IxtadorPolyline newPolyline;
            newPolyline = (IxtadorPolyline)polyline.Clone();
            // The clone is scaled before its vertices are flipped; the flip works against the
            // scaled document height and needs scaled values.
            newPolyline.Scale(numScale);

            SvgElement polylineElement;
            SvgAttribute pointsAttribute;

            polylineElement = new SvgElement(Resource.Svg_PolyLine);
            pointsAttribute = new SvgAttribute(Resource.Att_Svg_Polyline_Points);

            string pointsString;

            // Flips every vertex of the scaled clone before the points string is built.
            WriteCoordinate(newPolyline.Vertices);

            for (int i = 0; i < newPolyline.Vertices.Count; i++)
            {
                // Each vertex becomes one value, X and Y joined by SplitSymbol.
                // WriteAnAttributeWithStringValue later joins these values with
                // Svg_ValueSeparator. Numbers are formatted with the current culture.
                pointsString = newPolyline.Vertices[i].X.ToString(CultureInfo.CurrentCulture)
                + Resource.SplitSymbol
                + newPolyline.Vertices[i].Y.ToString(CultureInfo.CurrentCulture);
                pointsAttribute.Values.Add(new ValueInfo(pointsString));
            }

            polylineElement.Attributes.Add(pointsAttribute);
            polylineElement.Attributes.Add(CreateShapeSVGColorAttributes(newPolyline, true));

            WriteElement(polylineElement);

            #endregion
        }

        /// <summary>
        /// Write the dot down by SVG format.
        /// </summary>
        /// <param name="dot">A dot to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeDot(IxtadorDot dot)
        {
            #region Change the dot to circle.

            // A dot is written as a circle whose radius is half the stroke width. The center is
            // copied into a new point, so the dot itself is not changed.
            IxtadorEllipticalArc tempCircle = new IxtadorEllipticalArc();
            tempCircle.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArcCircle);

            tempCircle.CenterPoint = new IxtadorPoint(dot.X, dot.Y);
            // Divides by numScale because WriteShapeCircle scales the radius again. Example: a
            // scaled stroke width of 4 and numScale 2 give MajorLength 1, which is written as r =
            // 2, half the stroke.
            tempCircle.MajorLength = numStrokeWidth / 2 / numScale;

            // Goes through WriteShapeCircle, so the hatch boundary check, scaling and flipping all
            // apply to this temporary circle.
            WriteShapeCircle(tempCircle);

            #endregion
        }

        /// <summary>
        /// Write the circle down by SVG format.
        /// </summary>
        /// <param name="circle">A circle to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeCircle(IxtadorEllipticalArc circle)
        {
            #region Check whether write function will run.

            if (!CheckShapeInHatchedBoundaryList(circle))
                return;

            #endregion

            #region Process writing circle by SVG format.

            IxtadorEllipticalArc newCircle;

            // Clones before scaling and flipping so the source circle keeps its coordinates.
            newCircle = (IxtadorEllipticalArc)circle.Clone();
            newCircle.Scale(numScale);

            SvgElement circleElement;
            SvgAttribute cxAttribute;
            SvgAttribute cyAttribute;
            SvgAttribute rAttribute;

            // The circle element gets cx, cy and r plus a style attribute with no fill.
            circleElement = new SvgElement(Resource.Svg_Circle);
            cxAttribute = new SvgAttribute(Resource.Att_Svg_Circle_Center_X);
            cxAttribute.Values.Add(new ValueInfo(newCircle.CenterPoint.X.ToString(CultureInfo.CurrentCulture)));
            circleElement.Attributes.Add(cxAttribute);

            cyAttribute = new SvgAttribute(Resource.Att_Svg_Circle_Center_Y);
            // The flip runs after cx has been written. This order works because WriteCoordinate
            // changes only Y.
            WriteCoordinate(newCircle.CenterPoint);
            cyAttribute.Values.Add(new ValueInfo(newCircle.CenterPoint.Y.ToString(CultureInfo.CurrentCulture)));
            circleElement.Attributes.Add(cyAttribute);

            rAttribute = new SvgAttribute(Resource.Att_Svg_Circle_R);
            // MajorLength serves as the radius and was scaled with the clone.
            rAttribute.Values.Add(new ValueInfo(newCircle.MajorLength.ToString(CultureInfo.CurrentCulture)));
            circleElement.Attributes.Add(rAttribute);

            circleElement.Attributes.Add(CreateShapeSVGColorAttributes(newCircle, true));

            WriteElement(circleElement);

            #endregion
        }

        /// <summary>
        /// Write the circle down by SVG format.
        /// </summary>
        /// <param name="circularArc">A circle to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeCircularArc(IxtadorEllipticalArc circularArc)
        {
            // A circular arc has no SVG element of its own and is written as a path holding an
            // elliptical arc. WriteShapeEllipticalArc checks the hatch boundary list a second
            // time.
            if (CheckShapeInHatchedBoundaryList(circularArc)) WriteShapeEllipticalArc(circularArc);
        }

        /// <summary>
        /// Write the ellipse down by SVG format.
        /// </summary>
        /// <param name="ellipse">A ellipse to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeEllipse(IxtadorEllipticalArc ellipse)
        {
            #region Check whether write function will run.

            if (!CheckShapeInHatchedBoundaryList(ellipse))
                return;

            #endregion

            #region Process writing ellipse by SVG format.

            IxtadorEllipticalArc newEllipse;
            float numMajorLength;
            float numMinorLength;

            newEllipse = (IxtadorEllipticalArc)ellipse.Clone();
            newEllipse.Scale(numScale);
            numMajorLength = newEllipse.MajorLength;
            // The minor radius comes from the ratio. Example: a scaled MajorLength of 10 and
            // RatioMinorMajor 0.5 give ry = 5.
            numMinorLength = newEllipse.RatioMinorMajor * numMajorLength;

            //Create ellipseElement by SVG format
            SvgElement ellipseElement;
            ellipseElement = new SvgElement(Resource.Svg_Ellipse);

            // Flips the center before it is used in either the transform or the cx and cy
            // attributes.
            WriteCoordinate(newEllipse.CenterPoint);

            //Check whether this ellipse have rotate angle.
            if (newEllipse.AxisAngle != 0)
            {
                // Converts the axis angle from radians to degrees and negates it, because flipping
                // Y reverses the direction of rotation. Example: an axis angle of Math.PI / 6
                // gives -30.
                double shapeAxisAngle = -newEllipse.AxisAngle * (180 / Math.PI);
                // Builds the rotate value from the resource pieces, using the flipped center as
                // the pivot and the converted angle. With a rotation, only this transform is
                // written and the cx and cy attributes are not.
                string transformValue =
                    Resource.Svg_RotateString
                    + newEllipse.CenterPoint.X.ToString(CultureInfo.CurrentCulture)
                    + Resource.Svg_ValueSeparator
                    + newEllipse.CenterPoint.Y.ToString(CultureInfo.CurrentCulture)
                    + Resource.Svg_RotateString_Split
                    + shapeAxisAngle.ToString(CultureInfo.CurrentCulture)
                    + Resource.Svg_RotateString_End;

                SvgAttribute transformAttribute =
                    new SvgAttribute(Resource.Att_Svg_Ellipse_Transform);

                transformAttribute.Values.Add(new ValueInfo(transformValue));
                ellipseElement.Attributes.Add(transformAttribute);
            }
            else
            {
                //Set Cx of ellipse,means the coordinate that when transforms performance in the
                //X dimension of ellipse center
                SvgAttribute cxAttribute =
                    new SvgAttribute(Resource.Att_Svg_Circle_Center_X);

                cxAttribute.Values.Add(new ValueInfo(newEllipse.CenterPoint.X.ToString(CultureInfo.CurrentCulture)));
                ellipseElement.Attributes.Add(cxAttribute);

                //Set Cy of ellipse,means the coordinate that when transforms performance in the
                //Y dimension of ellipse center
                SvgAttribute cyAttribute =
                    new SvgAttribute(Resource.Att_Svg_Circle_Center_Y);

                cyAttribute.Values.Add(new ValueInfo(newEllipse.CenterPoint.Y.ToString(CultureInfo.CurrentCulture)));
                ellipseElement.Attributes.Add(cyAttribute);
            }

            //Set Rx of ellipse
            SvgAttribute rxAttribute =
                new SvgAttribute(Resource.Att_Svg_Ellipse_Rx);

            // rx always carries the major radius and ry the minor one. Any tilt of the ellipse is
            // expressed only through the transform.
            rxAttribute.Values.Add(new ValueInfo(numMajorLength.ToString(CultureInfo.CurrentCulture)));
            ellipseElement.Attributes.Add(rxAttribute);

            //Set Ry of ellipse
            SvgAttribute ryAttribute =
                new SvgAttribute(Resource.Att_Svg_Ellipse_Ry);

            ryAttribute.Values.Add(new ValueInfo(numMinorLength.ToString(CultureInfo.CurrentCulture)));
            ellipseElement.Attributes.Add(ryAttribute);

            ellipseElement.Attributes.Add(CreateShapeSVGColorAttributes(newEllipse, true));

            WriteElement(ellipseElement);

            #endregion
        }

        /// <summary>
        /// Write the ellipse down by SVG format.
        /// </summary>
        /// <param name="ellipticalArc">A ellipse to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeEllipticalArc(IxtadorEllipticalArc ellipticalArc)
        {
            #region Check whether write function will run.

            if (!CheckShapeInHatchedBoundaryList(ellipticalArc))
                return;

            #endregion

            #region Write shape.

            SvgElement pathElement;

            // Elliptical arcs are written as path elements; the arc itself lives in the d-style
            // attribute built below.
            pathElement = new SvgElement(Resource.Svg_Path);

            SvgAttribute pathAttribute;

            // The attribute name comes from Att_Svg_Path_ElllipseArc_D and is shared by every
            // path-based writer here.
            pathAttribute = new SvgAttribute(Resource.Att_Svg_Path_ElllipseArc_D);

            // Passing false marks the arc as standalone, so its data starts with its own move to
            // the start point. The generator scales and flips a clone of the arc.
            GenerateEllipticalArcString(pathAttribute, ellipticalArc, false);
            pathElement.Attributes.Add(pathAttribute);
            // Only the shape's Color is read for the style, so passing the unscaled arc gives the
            // same result as a scaled one.
            pathElement.Attributes.Add(CreateShapeSVGColorAttributes(ellipticalArc, true));

            WriteElement(pathElement);

            #endregion
        }

        /// <summary>
        /// Write the bezier-path down by SVG format.
        /// </summary>
        /// <param name="bezierPath">A bezier to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeBezierPath(IxtadorBezierPath bezierPath)
        {
            #region Check whether write function will run.

            if (!CheckShapeInHatchedBoundaryList(bezierPath))
                return;

            #endregion

            #region Write shape.

            SvgElement pathElement;

            pathElement = new SvgElement(Resource.Svg_Path);

            SvgAttribute pathAttribute;

            pathAttribute = new SvgAttribute(Resource.Att_Svg_Path_ElllipseArc_D);

            // Appends the move and curve commands for the control points. GenerateBezierPathString
            // scales and flips a clone, so the given bezier path keeps its values.
            GenerateBezierPathString(pathAttribute, bezierPath, false);
            pathElement.Attributes.Add(pathAttribute);
            pathElement.Attributes.Add(CreateShapeSVGColorAttributes(bezierPath, true));

            WriteElement(pathElement);

            #endregion
        }

        /// <summary>
        /// Write the path down by SVG format.
        /// </summary>
        /// <param name="path">A path to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapePath(IxtadorPath path)
        {
            #region Check whether write function will run.

            if (!CheckShapeInHatchedBoundaryList(path))
                return;

            #endregion

            #region Write shape.

            SvgElement pathElement;

            pathElement = new SvgElement(Resource.Svg_Path);

            SvgAttribute pathAttribute;

            pathAttribute = new SvgAttribute(Resource.Att_Svg_Path_ElllipseArc_D);

            // All subpaths are chained into one data attribute. Each subpath takes its start point
            // from the end of the one before it.
            IList<Subpath> resultSubpaths = path.SubpathList;
            // Only the first subpath emits a move command; later ones continue from where the
            // previous one ended.
            bool firstSubpathFlag = true;

            for (int i = 0; i < resultSubpaths.Count; i++)
            {
                IxtadorShape tempShape = null;

                if (firstSubpathFlag == true)
                {
                    // The first subpath starts at the path's own start point.
                    tempShape = resultSubpaths[i].GetShape(path.StartPointOfPath);
                }
                else
                {
                    // Later subpaths start at the end point of the previous list entry.
                    tempShape =
                        resultSubpaths[i].GetShape(resultSubpaths[i - 1].SubpathEndPoint);
                }

                // A null shape adds nothing, and shape types other than polyline, bezier path and
                // elliptical arc are skipped as well. The first-subpath flag is cleared after the
                // first pass whether or not a shape was found.
                if (tempShape != null)
                {
                    switch (tempShape.ShapeType)
                    {
                        case IxtadorShapeType.Polyline:
                            IxtadorPolyline subpathPolyline;

                            subpathPolyline = tempShape as IxtadorPolyline;
                            // The bool passed on is true for every subpath after the first, which
                            // leaves out its move command.
                            if (firstSubpathFlag == true)
                                GeneratePolylineString(pathAttribute, subpathPolyline, false);
                            else
                                GeneratePolylineString(pathAttribute, subpathPolyline, true);

                            break;
                        case IxtadorShapeType.BezierPath:
                            IxtadorBezierPath subpathBezierPath;

                            subpathBezierPath = tempShape as IxtadorBezierPath;
                            if (firstSubpathFlag == true)
                                GenerateBezierPathString(pathAttribute, subpathBezierPath, false);
                            else
                                GenerateBezierPathString(pathAttribute, subpathBezierPath, true);

                            break;
                        case IxtadorShapeType.EllipticalArc:
                            IxtadorEllipticalArc subpathEllipticalArc;

                            subpathEllipticalArc = tempShape as IxtadorEllipticalArc;
                            if (firstSubpathFlag == true)
                                GenerateEllipticalArcString(pathAttribute, subpathEllipticalArc, false);
                            else
                                GenerateEllipticalArcString(pathAttribute, subpathEllipticalArc, true);

                            break;
                    }
                }

                //Check next subpath write by - "line mode" or "move mode"
                if (firstSubpathFlag == true)
                    firstSubpathFlag = false;
            }

            if (path.Closed == true)
            {
                // A closed path gets the close command appended as its last value, after all
                // subpath data.
                pathAttribute.Values.Add(new ValueInfo(Resource.Svg_ClosedPath));
            }

            pathElement.Attributes.Add(pathAttribute);
            pathElement.Attributes.Add(CreateShapeSVGColorAttributes(path, true));

            WriteElement(pathElement);

            #endregion
        }

        /// <summary>
        /// Write the text down by SVG format.
        /// </summary>
        /// <param name="text">A text to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeText(IxtadorText text)
        {
            #region Process Explode Shape

            ShapeExplodeResult resultExplode;
            IxtadorGroup groupShape = new IxtadorGroup();
            // The text is cloned and the clone is exploded into basic shapes, using
            // ExplodeComplexShape and MinSegmentSizeToExplode.
            IxtadorText newText = (IxtadorText)text.Clone();

            // Writes a note element ahead of the group that holds the exploded text.
            WriteNote(Resource.Note_SvgGenerate_Text);

            resultExplode = ShapeExploder.ExplodeShapes(newText,
                ExplodeOption.ExplodeComplexShape,
                false,
                MinSegmentSizeToExplode);

            // Collects the exploded shapes in a new group so they are written together inside one
            // group element.
            foreach (IxtadorShape tempShape in resultExplode.ResultShapes)
            {
                groupShape.ShapeList.Add(tempShape);
            }

            // WriteShapeGroup wraps the pieces in a group element and hands them to
            // WriteShapeList.
            WriteShapeGroup(groupShape);

            #endregion
        }

        /// <summary>
        /// Write the group down by SVG format.
        /// </summary>
        /// <param name="group">A group to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeGroup(IxtadorGroup group)
        {
            // A group carries no attributes of its own; WriteGroupElement writes the group element
            // and its contents.
            WriteGroupElement(group);
        }

        /// <summary>
        /// Write the polar array down by SVG format.
        /// </summary>
        /// <param name="polarArray">A polar array to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapePolarArray(IxtadorPolarArray polarArray)
        {
            IxtadorPolarArray newPolarArray;

            // Clones the array before its exploded shapes are read.
            newPolarArray = (IxtadorPolarArray)polarArray.Clone();

            WriteNote(Resource.Note_SvgGenerate_PolarArray);

            // Opens a group element for all copies of the polar array. It is closed after
            // WriteShapeList returns.
            svgDoc.WriteStartElement(Resource.Svg_Group);

            // return IEnumerator
            IEnumerator<IxtadorShape> arrayShapeEnumerator =
                newPolarArray.ExplodedArrayShapes.GetEnumerator();

            //Transform IEnumerator to IxtadorShapeList 
            List<IxtadorShape> arrayShapeList = new List<IxtadorShape>();

            // Copies the enumerated shapes into a List so they can be passed to WriteShapeList.
            while (arrayShapeEnumerator.MoveNext())
            {
                arrayShapeList.Add(arrayShapeEnumerator.Current);
            }

            //Write every shape of IxtadorShapeList
            WriteShapeList(arrayShapeList);
            svgDoc.WriteEndElement();
        }

        /// <summary>
        /// Write the rectangular array down by SVG format.
        /// </summary>
        /// <param name="rectangularArray">A rectangular array to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeRectangularArray(IxtadorRectangularArray rectangularArray)
        {
            IxtadorRectangularArray newRectangularArray;
            IxtadorRectangularArray destRectangularArray;
            string strClipId;

            // Receives the lower-left corner of the array's bounds. It is reused first for the
            // prototype and then for the placed copies.
            IxtadorPoint boundLeftLowerPoint = new IxtadorPoint();
            newRectangularArray = (IxtadorRectangularArray)rectangularArray.Clone();
            // Uses two clones. One is moved to build the prototype in the defines section; the
            // other is scaled to find where the copies go.
            destRectangularArray = (IxtadorRectangularArray)rectangularArray.Clone();

            WriteNote(Resource.Note_SvgGenerate_RectangularArray);

            #region Defines the clip path

            // Opens the defines element that holds one prototype group. Every use element below
            // refers to this group by its id.
            svgDoc.WriteStartElement(Resource.Svg_Defines);

            svgDoc.WriteStartElement(Resource.Svg_Group);
            SvgAttribute clipAttribute = new SvgAttribute(Resource.Att_Svg_Id);

            // Example: with the counter at 0 the id is Svg_ClipPath followed by 0, and the next
            // array gets 1.
            strClipId = Resource.Svg_ClipPath + numberingImageFile++;
            clipAttribute.Values.Add(new ValueInfo(strClipId));
            WriteAnAttributeWithStringValue(clipAttribute);

            // Fills boundLeftLowerPoint with the unscaled lower-left corner of the array's bounds.
            newRectangularArray.BoundaryLowerLeftCorner(boundLeftLowerPoint);
            // Moves the prototype so its lower-left corner ends at (0, documentBoundingHeight /
            // numScale). After scaling by numScale and flipping Y, that corner writes as (0, 0).
            // Example: height 200, numScale 2 and corner (30, 40) give a move of (-30, 60) to (0,
            // 100), which scales to (0, 200) and flips to Y 0.
            newRectangularArray.Move(-boundLeftLowerPoint.X, -(boundLeftLowerPoint.Y - documentBoundingHeight / numScale));

            // Writes only the basic shapes of one cell as the prototype; the repetition comes from
            // the use elements below.
            WriteShapeList(newRectangularArray.BasicShapeList);

            // Closes the prototype group first, then the defines element.
            svgDoc.WriteEndElement();

            svgDoc.WriteEndElement();

            #endregion

            // The second clone is scaled so that its lower-left corner is read in scaled units.
            destRectangularArray.Scale(numScale);
            destRectangularArray.BoundaryLowerLeftCorner(boundLeftLowerPoint);//Get down left-point of array
            // Keeps the scaled but unflipped corner. Each new row is measured from these values
            // and flipped afterwards.
            float orignalX = boundLeftLowerPoint.X, orignalY = boundLeftLowerPoint.Y;
            IxtadorPoint tempArrayPoint = boundLeftLowerPoint.Clone(); //Get down left-point of array

            // Only the working copy is flipped. orignalY keeps the unflipped value for the row
            // arithmetic.
            WriteCoordinate(tempArrayPoint);

            // Opens the group that holds one use element per cell, RowCount times ColumnCount in
            // all.
            svgDoc.WriteStartElement(Resource.Svg_Group);

            for (int i = 0; i < destRectangularArray.RowCount; i++)
            {
                for (int j = 0; j < destRectangularArray.ColumnCount; j++)
                {
                    // Each use element places the prototype at the current corner and refers to it
                    // through Svg_ClipUrl followed by the clip id.
                    SvgElement useElement = new SvgElement(Resource.Svg_Use);
                    SvgAttribute xAttribute = new SvgAttribute(Resource.Att_Svg_X);
                    xAttribute.Values.Add(new ValueInfo(tempArrayPoint.X.ToString(CultureInfo.CurrentCulture)));
                    useElement.Attributes.Add(xAttribute);

                    SvgAttribute yAttribute = new SvgAttribute(Resource.Att_Svg_Y);
                    yAttribute.Values.Add(new ValueInfo(tempArrayPoint.Y.ToString(CultureInfo.CurrentCulture)));
                    useElement.Attributes.Add(yAttribute);

                    SvgAttribute hrefAttribute = new SvgAttribute(Resource.Att_Svg_Image_Href);
                    hrefAttribute.Values.Add(new ValueInfo(Resource.Svg_ClipUrl + strClipId));
                    useElement.Attributes.Add(hrefAttribute);

                    WriteElement(useElement);

                    // Steps right by one column offset for the next cell in the row.
                    tempArrayPoint.X += destRectangularArray.ColumnOffset;
                }

                tempArrayPoint.X = orignalX;
                // Starts the next row at the first column and moves Y by one row offset from the
                // unflipped corner, then flips it. Example: height 200, corner Y 40 and row offset
                // 30 put the first row at 160 and the second at 200 - 70 = 130.
                tempArrayPoint.Y = orignalY + (i + 1) * destRectangularArray.RowOffset;
                WriteCoordinate(tempArrayPoint);

            }

            svgDoc.WriteEndElement();
        }

        /// <summary>
        /// Write the hatch down by SVG format.
        /// </summary>
        /// <param name="hatch">A hatch to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeHatch(IxtadorHatch hatch)
        {
            // Collects the hatch's fill shapes and, when it is associative, its boundary shapes
            // into one group.
            IxtadorGroup groupShape = new IxtadorGroup();

            WriteNote(Resource.Note_SvgGenerate_Hatch);

            // The hatch itself is passed to the exploder, not a clone.
            ShapeExplodeResult resultExplode = ShapeExploder.ExplodeShapes(hatch,
                ExplodeOption.ExplodeComplexShape,
                false, //Don't Copy ExplodedShapes
                MinSegmentSizeToExplode);

            foreach (IxtadorShape tempShape in resultExplode.ResultShapes)
            {
                groupShape.ShapeList.Add(tempShape);
            }

            // Boundary shapes are added only for an associative hatch. Everywhere else they are
            // skipped, because CollectHatchedBoundaryShapes put them into
            // hatchedBoundaryShapeList.
            if (hatch.Associativity)
            {
                foreach (IxtadorShape tempShape in hatch.BoundaryShapeList)
                {
                    groupShape.ShapeList.Add(tempShape);
                }
            }

            // Raises the flag around the group so CheckShapeInHatchedBoundaryList lets the
            // boundary shapes through. Clearing it afterwards means standalone appearances of
            // those shapes are skipped again.
            writingHatchedShape = true;
            WriteShapeGroup(groupShape);
            writingHatchedShape = false;
        }

        /// <summary>
        /// Write the image down by SVG format.
        /// </summary>
        /// <param name="image">A image to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeImage(IxtadorImage image)
        {
            string strBase64 = string.Empty;
            // Works on a clone because its location is scaled and moved below.
            IxtadorImage cloneImage = (IxtadorImage)image.Clone();

            //Create svgImageElement by SVG format
            SvgElement svgImageElement;
            SvgAttribute hrefAttribute = new SvgAttribute();

            MemoryStream bmpMemoryStream = null;
            try
            {
                // Encodes the bitmap as BMP in memory, so the embedded data is always BMP whatever
                // the source format was.
                bmpMemoryStream = new System.IO.MemoryStream();
                cloneImage.ImageData.Save(bmpMemoryStream,
                    System.Drawing.Imaging.ImageFormat.Bmp);

                // Rewinds the stream, then reads it back into a byte array of the stream's length.
                bmpMemoryStream.Position = 0;
                byte[] destByte = new byte[bmpMemoryStream.Length];
                bmpMemoryStream.Read(destByte, 0, (int)bmpMemoryStream.Length);

                // Base64 text of the whole BMP file. Svg_Base64Image is put in front of it below
                // to form the href value.
                strBase64 = System.Convert.ToBase64String(destByte);

            }
            finally
            {
                // Closes the stream even when saving or reading throws. The exception itself still
                // propagates to the caller.
                if (bmpMemoryStream != null)
                {
                    bmpMemoryStream.Close();
                }
            }
            //Convert Image(bmp) to string(base64)
            strBase64 = Resource.Svg_Base64Image + strBase64;

            // Scaling happens after the pixel data has been encoded.
            cloneImage.Scale(numScale);

            svgImageElement = new SvgElement(Resource.Svg_Image);

            // The variable named hrefAttribute is reused for each attribute of the image element,
            // not only the href.
            hrefAttribute = new SvgAttribute(Resource.Att_Svg_X);
            //Set X attribute of image element
            hrefAttribute.Values.Add(new ValueInfo(cloneImage.Location.X.ToString(CultureInfo.CurrentCulture)));
            svgImageElement.Attributes.Add(hrefAttribute);

            //Set Y attribute of image element
            hrefAttribute = new SvgAttribute(Resource.Att_Svg_Y);
            // SVG places an image by its top edge, so the bottom Y is raised by the image height
            // before flipping. Example: scaled Y 10, height 20 and document height 200 give 200 -
            // 30 = 170.
            cloneImage.Location.Y += cloneImage.ImageHeight;
            WriteCoordinate(cloneImage.Location);
            hrefAttribute.Values.Add(new ValueInfo(cloneImage.Location.Y.ToString(CultureInfo.CurrentCulture)));
            svgImageElement.Attributes.Add(hrefAttribute);

            //Set width attribute of image element
            hrefAttribute = new SvgAttribute(Resource.Att_Svg_Width);
            hrefAttribute.Values.Add(new ValueInfo(cloneImage.ImageWidth.ToString(CultureInfo.CurrentCulture)));
            svgImageElement.Attributes.Add(hrefAttribute);

            //Set height attribute of image element
            hrefAttribute = new SvgAttribute(Resource.Att_Svg_Height);
            hrefAttribute.Values.Add(new ValueInfo(cloneImage.ImageHeight.ToString(CultureInfo.CurrentCulture)));
            svgImageElement.Attributes.Add(hrefAttribute);

            //Set href(base64 to xlinkm) attribute of image element
            hrefAttribute = new SvgAttribute(Resource.Att_Svg_Image_Href);
            // The href value is the prefix plus the base64 text, so the image is embedded in the
            // SVG file itself.
            hrefAttribute.Values.Add(new ValueInfo(strBase64));
            svgImageElement.Attributes.Add(hrefAttribute);

            WriteElement(svgImageElement);
        }

        /// <summary>
        /// Write the path text down by SVG format.
        /// </summary>
        /// <param name="pathText">A path text to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapePathText(IxtadorPathText pathText)
        {
            #region Procee Explode Shape.

            ShapeExplodeResult resultExplode;
            IxtadorGroup groupShape = new IxtadorGroup();
            // Explodes a clone of the path text into basic shapes and writes them as one group
            // after a note, like WriteShapeText.
            IxtadorPathText newPathText = (IxtadorPathText)pathText.Clone();

            WriteNote(Resource.Note_SvgGenerate_PathText);

            resultExplode = ShapeExploder.ExplodeShapes(newPathText,
                ExplodeOption.ExplodeComplexShape,
                false,
                MinSegmentSizeToExplode);

            foreach (IxtadorShape tempShape in resultExplode.ResultShapes)
            {
                groupShape.ShapeList.Add(tempShape);
            }

            WriteShapeGroup(groupShape);

            #endregion
        }

        /// <summary>
        /// Write the logo down by SVG format.
        /// </summary>
        /// <param name="logo">A logo to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeLogo(IxtadorLogo logo)
        {
            #region Process Explode Shape.
            ShapeExplodeResult resultExplode;
            IxtadorGroup groupShape = new IxtadorGroup();

            // Unlike the other exploding writers, this one passes the logo to the exploder without
            // cloning it and writes no note before its group.
            resultExplode = ShapeExploder.ExplodeShapes(logo,
                ExplodeOption.ExplodeComplexShape,
                false,
                MinSegmentSizeToExplode);

            foreach (IxtadorShape tempShape in resultExplode.ResultShapes)
            {
                groupShape.ShapeList.Add(tempShape);
            }

            WriteShapeGroup(groupShape);

            #endregion
        }

        /// <summary>
        /// Write the simple text down by SVG format.
        /// </summary>
        /// <param name="simpleText">A simple text to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeSimpleText(IxtadorSimpleText simpleText)
        {
            #region Process Explode Shape.

            ShapeExplodeResult resultExplode;
            IxtadorGroup groupShape = new IxtadorGroup();
            // Follows the same steps as WriteShapeText: write a note, explode a clone, then write
            // the pieces as one group.
            IxtadorSimpleText newSimpletext = (IxtadorSimpleText)simpleText.Clone();

            WriteNote(Resource.Note_SvgGenerate_SimpleText);

            resultExplode = ShapeExploder.ExplodeShapes(newSimpletext,
                ExplodeOption.ExplodeComplexShape,
                false,
                MinSegmentSizeToExplode);

            foreach (IxtadorShape tempShape in resultExplode.ResultShapes)
            {
                groupShape.ShapeList.Add(tempShape);
            }

            WriteShapeGroup(groupShape);

            #endregion
        }

        /// <summary>
        /// Write the spiral down by SVG format.
        /// </summary>
        /// <param name="spiral">A spiral to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeSpiral(IxtadorSpiral spiral)
        {
            #region Process Explode Shape.

            ShapeExplodeResult resultExplode;
            IxtadorGroup groupShape = new IxtadorGroup();
            // A spiral is exploded into basic shapes after a note and written as one group.
            IxtadorSpiral newSpiral = (IxtadorSpiral)spiral.Clone();

            WriteNote(Resource.Note_SvgGenerate_Spiral);

            resultExplode = ShapeExploder.ExplodeShapes(newSpiral,
                ExplodeOption.ExplodeComplexShape,
                false,
                MinSegmentSizeToExplode);

            foreach (IxtadorShape tempShape in resultExplode.ResultShapes)
            {
                groupShape.ShapeList.Add(tempShape);
            }

            WriteShapeGroup(groupShape);

            #endregion
        }

        /// <summary>
        /// Write the barcode down by SVG format.
        /// </summary>
        /// <param name="barcode">A barcode to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeBarcode(IxtadorBarcode barcode)
        {
            #region Process Explode Shape.

            ShapeExplodeResult resultExplode;
            IxtadorGroup groupShape = new IxtadorGroup();
            // The barcode is exploded from a clone into basic shapes, so its parts are written as
            // ordinary shapes in one group.
            IxtadorBarcode newBarcode = (IxtadorBarcode)barcode.Clone();

            WriteNote(Resource.Note_SvgGenerate_Barcode);

            resultExplode = ShapeExploder.ExplodeShapes(newBarcode,
                ExplodeOption.ExplodeComplexShape,
                false,
                MinSegmentSizeToExplode);

            foreach (IxtadorShape tempShape in resultExplode.ResultShapes)
            {
                groupShape.ShapeList.Add(tempShape);
            }

            WriteShapeGroup(groupShape);

            #endregion
        }

        /// <summary>
        /// Write the 3d face down by SVG format.
        /// </summary>
        /// <param name="threeDFace">A 3D face to write.</param>
        /// <exception cref="WritingException"> occur a problem about writing</exception>
        protected override void WriteShapeThreeDFace(Ixtador3DFace threeDFace)
        {
            // Builds a polyline from the face's three corners and repeats the first corner as a
            // fourth vertex to close the outline.
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            polyline.Vertices.Add(threeDFace.FirstCornerPoint.Clone());
            polyline.Vertices.Add(threeDFace.SecondCornerPoint.Clone());
            polyline.Vertices.Add(threeDFace.ThirdCornerPoint.Clone());
            polyline.Vertices.Add(threeDFace.FirstCornerPoint.Clone());
            // Goes through WriteShapePolyline, so the hatch boundary check and the choice between
            // rect, polygon and polyline apply. The corners were cloned, so scaling and flipping
            // leave the face unchanged.
            WriteShapePolyline(polyline);
        }

        /// <summary>
        /// Initialize the file.
        /// </summary>
        protected override bool Initialize()
        {
            bool initSuccess = true;

            try
            {
                // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute
                // out of the XML declaration.
                svgDoc = new XmlTextWriter(WritingStream, null);
            }
            catch (IOException)
            {
                // Only an IOException is turned into a false result; any other exception
                // propagates.
                initSuccess = false;
            }

            return initSuccess;
        }

        /// <summary>
        /// Call the before writing
        /// </summary>
        protected override void OnBeforeWritingShapes()
        {
            base.OnBeforeWritingShapes();

            // Casts WriterSettingInstance to SvgWriterSetting for each setting, so it must be of
            // that type or the cast throws.
            numStrokeWidth = ((SvgWriterSetting)WriterSettingInstance).StrokeWidth;
            coordinateTypeOfWriting = ((SvgWriterSetting)WriterSettingInstance).CoordinateTypeOfWriting;
            fileDescription = ((SvgWriterSetting)WriterSettingInstance).FileDescription;

            // Starts from the base Scale. Example: Scale 2 with 100 custom units per inch gives
            // numScale 200.
            numScale = Scale;

            //If unit type is CustomUnits, then input "Scale=CustomUnitsPerInch/1 inchUnits".
            if (DocumentOfShapes.Units.UnitType == UnitType.CustomUnits)
            {
                numScale = numScale * DocumentOfShapes.Units.CustomUnitsPerInch;
            }

            // The stroke width is scaled once here and used directly afterwards. Example: 0.5 with
            // numScale 200 gives 100.
            numStrokeWidth = numStrokeWidth * numScale;

            svgDoc.Formatting = Formatting.Indented;

            svgDoc.WriteStartDocument();
            // Writes the DOCTYPE using three localized strings as its name, public id and system
            // id.
            svgDoc.WriteDocType(LocalizedStrings.ResourceString36(), LocalizedStrings.ResourceString34(), LocalizedStrings.ResourceString35(), null);

            //Write svg-document begin-element
            WriteBeginElement();
            // CollectHatchedBoundaryShapes must run before WriteDocAttributes, which reads
            // containWholeShape to decide on the fill-rule attribute. WriteDocAttributes in turn
            // sets documentBoundingHeight, which every shape writer needs to flip Y.
            CollectHatchedBoundaryShapes();
            //Defind document value by document attributes
            WriteDocAttributes();
        }

        /// <summary>
        /// Call the after writing.
        /// </summary>
        protected override void OnAfterWrittenShapes()
        {
            base.OnAfterWrittenShapes();

            #region Close all element of document

            // WriteEndDocument closes every element still open, including the root svg element
            // that WriteDocAttributes opened and nothing closes explicitly.
            svgDoc.WriteEndDocument();

            // Closing the XmlTextWriter also closes the stream it writes to.
            if (svgDoc != null)
                svgDoc.Close();

            #endregion
        }

        #endregion

        #region Private

        #region Private: Create svgElement or generate svg attribute of ShapeSVGColorAttributes

        /// <summary>
        /// Write an attribute with all of its values.
        /// </summary>
        /// <param name="attribute">the attribute to write</param>
        private void WriteAnAttributeWithStringValue(SvgAttribute attribute)
        {
            // Writes the attribute name, then each value followed by its unit, with
            // Svg_ValueSeparator between values and none after the last. Example: values 0, 0, 200
            // and 100 come out joined by three separators. With no values, the attribute is
            // written empty.
            svgDoc.WriteStartAttribute(attribute.Name);

            for (int i = 0; i < attribute.Values.Count; i++)
            {
                // The unit is appended straight after the number, as with the unit that
                // WriteDocWidthAndHeight sets for the document size.
                string valueString = attribute.Values[i].AttributeValue + attribute.Values[i].Unit;

                if (i == attribute.Values.Count - 1)
                {
                    svgDoc.WriteString(valueString);
                    continue;
                }

                svgDoc.WriteString(valueString + Resource.Svg_ValueSeparator);
            }

            svgDoc.WriteEndAttribute();
        }

        /// <summary>
        /// Write getting attribute which color and strokeWidth value
        /// </summary>
        /// <param name="item">the shape which stroke-width value,BackgroundColor,ForecolorAttribute</param>
        /// <param name="noFill">whether the shape is written without filling color</param>
        private SvgAttribute CreateShapeSVGColorAttributes(IxtadorShape item, bool noFill)
        {
            SvgAttribute styleAttribute;

            // One style attribute holds up to three values: the no-fill value when asked for, the
            // stroke color and the stroke width. The color comes from the shape's ARGB integer
            // through ColorTranslator.ToHtml, which leaves out the alpha part. Every shape gets
            // the same scaled stroke width.
            styleAttribute = new SvgAttribute(Resource.Att_Svg_Style);

            //No Filling Color.
            if (noFill)
            {
                styleAttribute.Values.Add(new ValueInfo(Resource.Svg_FillNoColor));
            }

            //Line Color
            styleAttribute.Values.Add(new ValueInfo(Resource.Svg_StrokeHex
                + ColorTranslator.ToHtml(Color.FromArgb(item.Color))
                + Resource.Svg_StrokeEnd));

            //Line Witdh
            styleAttribute.Values.Add(new ValueInfo(Resource.Svg_StrokeWidth
                + numStrokeWidth.ToString(CultureInfo.CurrentCulture)));

            return styleAttribute;
        }

        /// <summary>
        /// Create SVG element
        /// </summary>
        /// <param name="svgElementInstance">svgElement instance</param>
        private void WriteElement(SvgElement svgElementInstance)
        {
            // Only element nodes get start and end tags. A text node, as built by WriteNote,
            // writes just its attributes and value.
            if (svgElementInstance.NodeType == XmlNodeType.Element)
            {
                svgDoc.WriteStartElement(svgElementInstance.Name);
            }

            for (int i = 0; i < svgElementInstance.Attributes.Count; i++)
            {
                // Attributes must come before the value and the child elements, because
                // XmlTextWriter cannot write attributes once element content has started.
                WriteAnAttributeWithStringValue(svgElementInstance.Attributes[i]);

                continue;
            }

            if (!String.IsNullOrEmpty(svgElementInstance.Value))
            {
                svgDoc.WriteString(svgElementInstance.Value);
            }

            // Children are written recursively inside the open element, in list order.
            if (svgElementInstance.ElementList.Count > 0)
            {
                foreach (SvgElement childSvgElementInstance in svgElementInstance.ElementList)
                {
                    WriteElement(childSvgElementInstance);
                }
            }

            if (svgElementInstance.NodeType == XmlNodeType.Element)
            {
                svgDoc.WriteEndElement();
            }
        }

        #endregion

        #region Private: Write element,attribute

        /// <summary>
        /// Write the element of SVG format
        /// </summary>
        /// <param name="noteContent">Svg file node content</param>
        private void WriteNote(string noteContent)
        {
            SvgElement commentElement;
            // Builds an element named by Svg_Comment that holds a text child, so the note appears
            // as element content rather than as an XML comment.
            commentElement = new SvgElement(Resource.Svg_Comment);

            SvgElement commentValue;
            commentValue = new SvgElement(Resource.Svg_XmlSpaceTag);

            // Marks the child as text, so WriteElement writes only its value and never uses its
            // name.
            commentValue.NodeType = XmlNodeType.Text;
            commentValue.Value = noteContent;

            commentElement.ElementList.Add(commentValue);

            WriteElement(commentElement);
        }

        /// <summary>
        /// Write the begin element of SVG format
        /// </summary>
        private void WriteBeginElement()
        {
            #region Write file description.

            // These comments are written before the root element, so they sit after the DOCTYPE in
            // the prologue.
            svgDoc.WriteComment(Resource.Note_File_Brief_1 + fileDescription);
            svgDoc.WriteComment(Resource.Note_File_Brief_2 + Application.ProductName);

            DateTime dt = DateTime.Now;
            // The local time of writing goes into the header, formatted with the current culture.
            svgDoc.WriteComment(Resource.Note_File_Brief_3 + dt.ToString());

            IxtadorRectangle tempDocBoundingBox = new IxtadorRectangle();

            tempDocBoundingBox = DocumentOfShapes.DocumentBoundingBox;

            // The bounding box comments are left out when the document has no bounding box.
            if (tempDocBoundingBox != null)
            {
                // The first two comments give the corners in document units. The next two, and the
                // height and width comments, give scaled values.
                svgDoc.WriteComment(
                        Resource.Note_File_UpperRight
                        + tempDocBoundingBox.UpperRightPoint.X
                        + Resource.Note_File_Brief_ForStartKuoHao
                        + tempDocBoundingBox.UpperRightPoint.Y
                        + Resource.Note_File_Brief_ForEndKuoHao);

                svgDoc.WriteComment(
                        Resource.Note_File_LowerLeft
                        + tempDocBoundingBox.LowerLeftPoint.X
                        + Resource.Note_File_Brief_ForStartKuoHao
                        + tempDocBoundingBox.LowerLeftPoint.Y
                        + Resource.Note_File_Brief_ForEndKuoHao);

                svgDoc.WriteComment(
                        Resource.Note_File_GlobalUpperRight
                        + tempDocBoundingBox.UpperRightPoint.X * numScale
                        + Resource.Note_File_Brief_ForStartKuoHao
                        + tempDocBoundingBox.UpperRightPoint.Y * numScale
                        + Resource.Note_File_Brief_ForEndKuoHao);

                svgDoc.WriteComment(
                        Resource.Note_File_GlobalLowerLeft
                        + tempDocBoundingBox.LowerLeftPoint.X * numScale
                        + Resource.Note_File_Brief_ForStartKuoHao
                        + tempDocBoundingBox.LowerLeftPoint.Y * numScale
                        + Resource.Note_File_Brief_ForEndKuoHao);

                svgDoc.WriteComment(Resource.Note_File_Global_Height + tempDocBoundingBox.Height * numScale);
                svgDoc.WriteComment(Resource.Note_File_Global_Width + tempDocBoundingBox.Width * numScale);
            }

            #endregion
        }

        /// <summary>
        /// Write document attribute of SVG format
        /// </summary>
        private void WriteDocAttributes()
        {
            SvgAttribute documentAttribute;
            IxtadorRectangle tempDocBoundingBox = DocumentOfShapes.DocumentBoundingBox;

            // Width and height strings are taken from the unscaled box, so the root element's size
            // stays in document units while the viewBox below uses scaled units. Example: a box
            // 100 wide in millimeters with numScale 2 gives width 100 with the UnitType_Mm suffix
            // and a viewBox width of 200.
            string strDocWidth = tempDocBoundingBox.Width.ToString(CultureInfo.CurrentCulture);
            string strDocHeight = tempDocBoundingBox.Height.ToString(CultureInfo.CurrentCulture);
            ValueInfo docWidthValue;
            ValueInfo docHeightValue;

            WriteDocWidthAndHeight(strDocWidth, strDocHeight, out docWidthValue, out docHeightValue);

            // Set here, before any shape is written, because all Y flips depend on it.
            documentBoundingHeight = tempDocBoundingBox.Height * numScale;


            IxtadorPoint tempTranslatePoint = new IxtadorPoint(0, 0);
            // Scaling the origin, then flipping it and flipping it back, yields the viewBox
            // min-x/min-y. Example: height 100 and numScale 2 give (0, 200), then (0, 0).
            tempTranslatePoint.Scale(numScale);
            WriteCoordinate(tempTranslatePoint);
            WriteCoordinate(tempTranslatePoint);

            //Create svgDocumentAttribute
            svgDoc.WriteStartElement(Resource.Svg_Svg);

            #region The width attribute which SVG document.

            //Set width of documentAttribute
            documentAttribute = new SvgAttribute(Resource.Att_Svg_Width);
            // The width value carries the unit suffix chosen from the document's unit type.
            documentAttribute.Values.Add(docWidthValue);
            WriteAnAttributeWithStringValue(documentAttribute);

            #endregion

            #region The height attribute which SVG document.

            //Set height of documentAttribute
            documentAttribute = new SvgAttribute(Resource.Att_Svg_Height);
            documentAttribute.Values.Add(docHeightValue);
            WriteAnAttributeWithStringValue(documentAttribute);

            #endregion

            #region The viewbox attribute which SVG document.

            //Set ViewBox of documentAttribute
            documentAttribute = new SvgAttribute();
            // The viewBox takes four values: min-x, min-y, scaled width and scaled height, joined
            // by the value separator.
            documentAttribute.Name = Resource.Att_Svg_ViewBox;

            documentAttribute.Values.Add(new ValueInfo(
                tempTranslatePoint.X.ToString(CultureInfo.CurrentCulture)));
            documentAttribute.Values.Add(new ValueInfo(
                tempTranslatePoint.Y.ToString(CultureInfo.CurrentCulture)));

            documentAttribute.Values.Add(new ValueInfo(
                (tempDocBoundingBox.Width * numScale).ToString(CultureInfo.CurrentCulture)));
            documentAttribute.Values.Add(new ValueInfo(
                (tempDocBoundingBox.Height * numScale).ToString(CultureInfo.CurrentCulture)));

            WriteAnAttributeWithStringValue(documentAttribute);

            #endregion

            #region The fill attribute which SVG document.

            // Sets a default fill on the root element. Shapes written with noFill carry their own
            // fill value in their style.
            documentAttribute = new SvgAttribute(Resource.Att_Svg_Fill);
            documentAttribute.Values.Add(new ValueInfo(Resource.Svg_FillBlackColor));
            WriteAnAttributeWithStringValue(documentAttribute);

            #endregion

            #region The fill-rule attribute which SVG document.

            // The fill-rule attribute is written only when CollectHatchedBoundaryShapes found an
            // image, rectangular array or text at the top level of a layer.
            if (containWholeShape)
            {
                documentAttribute = new SvgAttribute(Resource.Att_Svg_Fill_Rule);
                documentAttribute.Values.Add(new ValueInfo(Resource.Svg_Fill_Rule_Value));
                WriteAnAttributeWithStringValue(documentAttribute);
            }

            #endregion

            #region The version attribute which SVG document.

            // The version attribute takes its value from Resource.Svg_Version.
            documentAttribute = new SvgAttribute(Resource.Att_Svg_Version);
            documentAttribute.Values.Add(new ValueInfo(Resource.Svg_Version));
            WriteAnAttributeWithStringValue(documentAttribute);

            #endregion
        }

        /// <summary>
        /// Write the closed polyline of SVG format
        /// </summary>
        /// <param name="rectangle">A rectangle to write.</param>
        private void WriteShapeRectangle(IxtadorPolyline rectangle)
        {
            float srcX;
            float srcY;

            IxtadorPolyline newRectangle;

            // Clones, scales and then flips the vertices. The code reads vertex indices 0 to 3, so
            // the rectangle needs at least four vertices.
            newRectangle = (IxtadorPolyline)rectangle.Clone();
            newRectangle.Scale(numScale);

            SvgElement rectElement;

            rectElement = new SvgElement(Resource.Svg_Rectangle);

            WriteCoordinate(newRectangle.Vertices);

            // Angle of the first edge, from vertex 0 to vertex 1, converted from radians to
            // degrees with 180 / Math.PI. Zero means the first edge runs along the X axis.
            double numRectRadius = newRectangle.Vertices[0].DirectionAngleTo(newRectangle.Vertices[1]) * (180 / Math.PI);

            if (numRectRadius != 0)
            {
                #region Radius of rectangle

                // For a tilted rectangle, the rotation is taken about the flipped vertex 3, and x
                // and y are written as 0.
                srcX = newRectangle.Vertices[3].X;
                srcY = newRectangle.Vertices[3].Y;
                string rotateString = Resource.Svg_RotateString
                    + srcX.ToString(CultureInfo.CurrentCulture)
                    + Resource.Svg_ValueSeparator
                    + srcY.ToString(CultureInfo.CurrentCulture)
                    + Resource.Svg_RotateString_Split
                    + numRectRadius.ToString(CultureInfo.CurrentCulture)
                    + Resource.Svg_RotateString_End;

                SvgAttribute transformAttribute = new SvgAttribute(Resource.Att_Svg_Ellipse_Transform);
                transformAttribute.Values.Add(new ValueInfo(rotateString));
                rectElement.Attributes.Add(transformAttribute);

                SvgAttribute xAttribute = new SvgAttribute(Resource.Att_Svg_X);
                xAttribute.Values.Add(new ValueInfo("0"));
                rectElement.Attributes.Add(xAttribute);

                SvgAttribute yAttribute = new SvgAttribute(Resource.Att_Svg_Y);
                yAttribute.Values.Add(new ValueInfo("0"));
                rectElement.Attributes.Add(yAttribute);

                #endregion
            }
            else
            {
                // An axis-aligned rectangle is placed at the flipped vertex 3.
                SvgAttribute xAttribute = new SvgAttribute(Resource.Att_Svg_X);
                xAttribute.Values.Add(new ValueInfo(newRectangle.Vertices[3].X.ToString(CultureInfo.CurrentCulture)));

                rectElement.Attributes.Add(xAttribute);

                SvgAttribute yAttribute = new SvgAttribute(Resource.Att_Svg_Y);
                yAttribute.Values.Add(new ValueInfo(newRectangle.Vertices[3].Y.ToString(CultureInfo.CurrentCulture)));

                rectElement.Attributes.Add(yAttribute);
            }

            SvgAttribute widthAttribute;

            widthAttribute = new SvgAttribute(Resource.Att_Svg_Width);
            // Width is the length of edge 0-1 and height the length of edge 1-2, so both values
            // hold at any rotation.
            widthAttribute.Values.Add(new ValueInfo(newRectangle.Vertices[0].DistanceTo(newRectangle.Vertices[1]).ToString(CultureInfo.CurrentCulture)));
            rectElement.Attributes.Add(widthAttribute);

            SvgAttribute heightAttribute;

            heightAttribute = new SvgAttribute(Resource.Att_Svg_Height);
            heightAttribute.Values.Add(new ValueInfo(newRectangle.Vertices[1].DistanceTo(newRectangle.Vertices[2]).ToString(CultureInfo.CurrentCulture)));
            rectElement.Attributes.Add(heightAttribute);

            rectElement.Attributes.Add(CreateShapeSVGColorAttributes(newRectangle, true));

            WriteElement(rectElement);
        }

        /// <summary>
        /// Closed polylines other than boxes become SVG polygons. The closing edge is implied, so
        /// the vertices are listed as they are.
        /// </summary>
        private void WriteShapePolygon(IxtadorPolyline polygon)
        {
            IxtadorPolyline newPolyline;
            SvgAttribute polylineAttribute;
            SvgElement polygonElement;
            string pointsString;

            newPolyline = (IxtadorPolyline)polygon.Clone();
            newPolyline.Scale(numScale);

            polygonElement = new SvgElement(Resource.Svg_PolyGon);

            polylineAttribute = new SvgAttribute(Resource.Att_Svg_Polyline_Points);

            // Flips the scaled vertices before the points list is built, the same way as
            // WriteShapePolyline.
            WriteCoordinate(newPolyline.Vertices);
            for (int i = 0; i < newPolyline.Vertices.Count; i++)
            {
                pointsString = newPolyline.Vertices[i].X.ToString(CultureInfo.CurrentCulture)
                        + Resource.SplitSymbol
                        + newPolyline.Vertices[i].Y;
                polylineAttribute.Values.Add(new ValueInfo(pointsString));
            }

            polygonElement.Attributes.Add(polylineAttribute);
            polygonElement.Attributes.Add(CreateShapeSVGColorAttributes(newPolyline, true));

            WriteElement(polygonElement);
        }
        /// <summary>
        /// Appends the path data for one elliptical arc to pathDString: an optional move to the
        /// arc's start, then the arc command with both radii, the rotation, the two flags and the
        /// end point.
        /// </summary>
        private void GenerateEllipticalArcString(SvgAttribute pathDString,
            IxtadorEllipticalArc shape, bool bShapeIsInPath)
        {
            //Transform the arc element of IXTADOR to SVG by follows
            //Parameter descript
            //float majorRadius    Major radius of ellipse
            //float minorRadius    Minor radius of ellipse

            //float startAngle    Start angle of ellipse arc
            //float endAngle    End angle of ellipse arc
            //float sweepAngle    Angle between start and endpoint of arc for curve direction

            //IxtadorPoint startPoint    Start point of ellipse arc
            //IxtadorPoint endPoint  End point of ellipse arc

            IxtadorEllipticalArc newArc = (IxtadorEllipticalArc)shape.Clone();
            // Scales a clone so that the radii and center read below are in SVG units.
            newArc.Scale(numScale);

            float startAngle = newArc.StartAngle;
            float majorRadius = newArc.MajorLength;
            float minorRadius = newArc.RatioMinorMajor * majorRadius;
            float shapeRotateAngle = newArc.AxisAngle;
            IxtadorPoint centerPoint = newArc.CenterPoint;

            float sweepAngle = newArc.SweepAngle;
            // End angle in radians. Example: start 0 and sweep Math.PI / 2 give an end angle of
            // Math.PI / 2.
            float endAngle = startAngle + sweepAngle;

            // Both end points are computed on the parametric ellipse in the scaled but unflipped
            // space, then flipped.
            IxtadorPoint startPoint = CalculateEllipseArc(startAngle, majorRadius, minorRadius, shapeRotateAngle, centerPoint);
            IxtadorPoint endPoint = CalculateEllipseArc(endAngle, majorRadius, minorRadius, shapeRotateAngle, centerPoint);

            int decide1;
            int decide2;

            // decide1 becomes the sweep flag: 1 for a negative sweep. decide2 becomes the
            // large-arc flag: 1 when the sweep covers more than half a turn. Example: a sweep of
            // -3π/2 gives 1 and 1, and π/2 gives 0 and 0.
            decide1 = (sweepAngle < 0 ? 1 : 0);
            decide2 = (Math.Abs(sweepAngle) > Math.PI ? 1 : 0);

            WriteCoordinate(startPoint);
            WriteCoordinate(endPoint);

            // In relative mode, the end point is given as an offset from the start point. Example:
            // start (10, 20) and end (15, 20) give (5, 0).
            if (coordinateTypeOfWriting == WritingCoordinateType.Relative)
            {
                IxtadorPoint movePoint = new IxtadorPoint((endPoint.X - startPoint.X), (endPoint.Y - startPoint.Y));

                WriteValueString(pathDString,
                    Resource.Svg_EllipticalArcString,
                    Resource.Svg_EllipticalArcString_Relative,
                    startPoint,
                    movePoint,
                    shapeRotateAngle,
                    decide2,
                    decide1,
                    majorRadius,
                    minorRadius,
                    bShapeIsInPath);
            }
            else
            {
                WriteValueString(pathDString,
                    Resource.Svg_EllipticalArcString_Move,
                    Resource.Svg_EllipticalArcString_Absolute,
                    startPoint,
                    endPoint,
                    shapeRotateAngle,
                    decide2,
                    decide1,
                    majorRadius,
                    minorRadius,
                    bShapeIsInPath);
            }
        }

        /// <summary>
        /// Appends cubic Bezier path data for a list of control points: a start point, then groups
        /// of three points each. At least four control points are needed, since indices 0 to 3 are
        /// always read.
        /// </summary>
        private void GenerateBezierPathString(SvgAttribute pathDString,
            IxtadorBezierPath shape, bool bShapeIsInPath)
        {
            float srcX;
            float srcY;
            List<IxtadorPoint> controlPointList;
            IxtadorBezierPath newPath;
            string totalValueString = string.Empty;
            newPath = (IxtadorBezierPath)shape.Clone();
            newPath.Scale(numScale);

            WriteCoordinate(newPath.ControlPoints);
            // Works on a further clone of the already flipped control points.
            controlPointList = PointUtil.CreateClone(newPath.ControlPoints);

            if (coordinateTypeOfWriting == WritingCoordinateType.Relative)
            {
                IxtadorPoint tempPoint;

                //Svg Path IXTADOR By Move
                tempPoint = new IxtadorPoint();
                // A standalone curve starts with a move to the first control point. Inside a path,
                // the previous subpath already ends at that point.
                if (!bShapeIsInPath)
                {
                    srcX = controlPointList[0].X;
                    srcY = controlPointList[0].Y;
                    totalValueString = Resource.Svg_EllipticalArcString
                        + srcX.ToString(CultureInfo.CurrentCulture)
                        + Resource.SplitSymbol
                        + srcY.ToString(CultureInfo.CurrentCulture);

                    pathDString.Values.Add(new ValueInfo(totalValueString));
                }

                //Svg Path BezierPath Relative Moving Start Point
                //controlPointList[0] = start point of IXTADOR
                //coordinateAfterFirstMove = start point of SVG = start point of IXTADOR + srcMoveToX + srcMoveToY
                float coordinateAfterFirstMove = controlPointList[1].X - controlPointList[0].X;
                float coordinateAfterSecondMove = controlPointList[1].Y - controlPointList[0].Y;
                totalValueString =
                    Resource.Svg_BezierPath_Move + coordinateAfterFirstMove + Resource.SplitSymbol + coordinateAfterSecondMove;
                // In relative mode, the first curve's three points are all offsets from control
                // point 0. Example: start (0, 0) and a control point at (3, 4) give 3 and 4.
                pathDString.Values.Add(new ValueInfo(totalValueString));

                for (int i = 2; i < 4; i++)
                {
                    coordinateAfterFirstMove = controlPointList[i].X - controlPointList[0].X;
                    coordinateAfterSecondMove = controlPointList[i].Y - controlPointList[0].Y;
                    totalValueString =
                        coordinateAfterFirstMove
                        + Resource.SplitSymbol
                        + coordinateAfterSecondMove;

                    pathDString.Values.Add(new ValueInfo(totalValueString));
                }

                if (controlPointList.Count > 4)
                {
                    // Further groups start at index 4 in steps of three and are measured from
                    // point i - 1. A group that lacks point i + 2 is skipped. Example: 7 points
                    // run only i = 4; with 8 points, i = 7 is skipped because index 9 is past the
                    // end.
                    for (int i = 4; i < controlPointList.Count; i += 3)
                    {
                        tempPoint = controlPointList[i - 1];

                        if (i + 2 < controlPointList.Count)
                        {
                            coordinateAfterFirstMove = controlPointList[i + 1].X - tempPoint.X;
                            coordinateAfterSecondMove = controlPointList[i + 1].Y - tempPoint.Y;

                            // Only the group at i = 4 writes the curve command prefix; later
                            // groups continue that command.
                            if (i == 4)
                            {
                                totalValueString =
                                    Resource.Svg_BezierPath_CurveString
                                    + coordinateAfterFirstMove
                                    + Resource.SplitSymbol
                                    + coordinateAfterSecondMove;

                                pathDString.Values.Add(new ValueInfo(totalValueString));
                            }
                            else
                            {
                                totalValueString =
                                    coordinateAfterFirstMove
                                    + Resource.SplitSymbol
                                    + coordinateAfterSecondMove;

                                pathDString.Values.Add(new ValueInfo(totalValueString));
                            }

                            coordinateAfterFirstMove = controlPointList[i + 2].X - tempPoint.X;
                            coordinateAfterSecondMove = controlPointList[i + 2].Y - tempPoint.Y;

                            totalValueString =
                                coordinateAfterFirstMove
                                + Resource.SplitSymbol
                                + coordinateAfterSecondMove;

                            pathDString.Values.Add(new ValueInfo(totalValueString));
                        }
                    }
                }
            }
            else
            {
                #region About Move

                //Svg Path IXTADOR. By Move
                if (!bShapeIsInPath)
                {
                    totalValueString =
                   Resource.Svg_EllipticalArcString_Move
                        + controlPointList[0].X.ToString(CultureInfo.CurrentCulture)
                        + Resource.SplitSymbol
                        + controlPointList[0].Y.ToString(CultureInfo.CurrentCulture);

                    pathDString.Values.Add(new ValueInfo(totalValueString));
                }

                //Svg Path BezierPath Absolute Moving Start Point
                totalValueString =
                    Resource.Svg_BezierPath_Absolute
                    + controlPointList[1].X.ToString(CultureInfo.CurrentCulture)
                    + Resource.SplitSymbol
                    + controlPointList[1].Y.ToString(CultureInfo.CurrentCulture);
                // In absolute mode, the first curve writes points 1 to 3 as plain coordinates
                // after the absolute curve command.
                pathDString.Values.Add(new ValueInfo(totalValueString));

                for (int i = 2; i < 4; i++)
                {
                    float tem = controlPointList[i].X;
                    totalValueString =
                        tem.ToString(CultureInfo.CurrentCulture)
                        + Resource.SplitSymbol
                        + controlPointList[i].Y.ToString(CultureInfo.CurrentCulture);

                    pathDString.Values.Add(new ValueInfo(totalValueString));
                }

                if (controlPointList.Count > 4)
                {
                    // The extra groups use the same index steps as in relative mode but write
                    // coordinates instead of offsets. Each group writes points i + 1 and i + 2.
                    for (int i = 4; i < controlPointList.Count; i += 3)
                    {
                        if (i + 2 < controlPointList.Count)
                        {
                            if (i == 4)
                            {
                                totalValueString =
                                    Resource.Svg_EllipticalArcString_Curve
                                    + controlPointList[i + 1].X
                                    + Resource.SplitSymbol
                                    + controlPointList[i + 1].Y;

                                pathDString.Values.Add(new ValueInfo(totalValueString));
                            }
                            else
                            {
                                float tem = controlPointList[i + 1].X;
                                totalValueString =
                                    tem.ToString(CultureInfo.CurrentCulture)
                                    + Resource.SplitSymbol
                                    + controlPointList[i + 1].Y.ToString(CultureInfo.CurrentCulture);

                                pathDString.Values.Add(new ValueInfo(totalValueString));
                            }

                            float tem2 = controlPointList[i + 2].X;
                            totalValueString =
                                tem2.ToString(CultureInfo.CurrentCulture)
                                + Resource.SplitSymbol
                                + controlPointList[i + 2].Y.ToString(CultureInfo.CurrentCulture);

                            pathDString.Values.Add(new ValueInfo(totalValueString));
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Appends line path data for a polyline: an optional move to the first vertex, then one
        /// command per edge. An edge is written as vertical when X repeats, horizontal when Y
        /// repeats, and as a general line otherwise.
        /// </summary>
        private void GeneratePolylineString(SvgAttribute pathDString,
            IxtadorPolyline shape, bool bShapeIsInPath)
        {
            float srcX;
            float srcY;
            string totalValueString;
            IxtadorPolyline newPolyline;

            newPolyline = (IxtadorPolyline)shape.Clone();
            newPolyline.Scale(numScale);
            WriteCoordinate(newPolyline.Vertices);

            //Check that number of polyline vertices more than 0
            if (shape.Vertices.Count > 0)
            {
                // The empty check reads the source shape's vertex count. With no vertices, nothing
                // is appended.
                if (coordinateTypeOfWriting == WritingCoordinateType.Relative)
                {
                    #region About Move

                    //Svg Path relative, move
                    if (!bShapeIsInPath)
                    {
                        srcX = newPolyline.Vertices[0].X;
                        srcY = newPolyline.Vertices[0].Y;
                        totalValueString =
                            Resource.Svg_EllipticalArcString
                            + srcX.ToString(CultureInfo.CurrentCulture)
                            + Resource.SplitSymbol
                            + srcY.ToString(CultureInfo.CurrentCulture);
                        pathDString.Values.Add(new ValueInfo(totalValueString));
                    }

                    for (int i = 0; i < newPolyline.Vertices.Count - 1; i++)
                    {
                        // An exact float comparison picks the command. A zero-length edge matches
                        // the X test first and is written as a vertical step of 0. Example: (0, 0)
                        // to (0, 5) gives a vertical command with 5.
                        if (newPolyline.Vertices[i].X == newPolyline.Vertices[i + 1].X)
                        {
                            totalValueString = Resource.Svg_VeticalLinesString
                                + (newPolyline.Vertices[i + 1].Y - newPolyline.Vertices[i].Y).ToString(CultureInfo.CurrentCulture);
                            pathDString.Values.Add(new ValueInfo(totalValueString));
                        }
                        else if (newPolyline.Vertices[i].Y == newPolyline.Vertices[i + 1].Y)
                        {
                            totalValueString = Resource.Svg_HorizontalLine
                                + (newPolyline.Vertices[i + 1].X - newPolyline.Vertices[i].X).ToString(CultureInfo.CurrentCulture);
                            pathDString.Values.Add(new ValueInfo(totalValueString));
                        }
                        else
                        {
                            // Relative values are coordinate differences. Example: (1, 1) to (4,
                            // 5) gives 3 and 4.
                            totalValueString = Resource.Svg_LinesString
                                            + (newPolyline.Vertices[i + 1].X - newPolyline.Vertices[i].X).ToString(CultureInfo.CurrentCulture)
                                            + Resource.SplitSymbol
                                            + (newPolyline.Vertices[i + 1].Y - newPolyline.Vertices[i].Y).ToString(CultureInfo.CurrentCulture);

                            pathDString.Values.Add(new ValueInfo(totalValueString));
                        }
                    }
                    #endregion
                }
                else
                {
                    #region About Move

                    if (!bShapeIsInPath)
                    {
                        totalValueString =
                          Resource.Svg_EllipticalArcString_Move
                            + newPolyline.Vertices[0].X.ToString(CultureInfo.CurrentCulture)
                            + Resource.SplitSymbol
                            + newPolyline.Vertices[0].Y.ToString(CultureInfo.CurrentCulture);

                        pathDString.Values.Add(new ValueInfo(totalValueString));
                    }

                    for (int i = 0; i < newPolyline.Vertices.Count - 1; i++)
                    {
                        if (newPolyline.Vertices[i].X == newPolyline.Vertices[i + 1].X)
                        {
                            // Absolute mode writes only the new Y for vertical edges and only the
                            // new X for horizontal ones.
                            totalValueString = Resource.Svg_VeticalLineAbsolute
                                 + newPolyline.Vertices[i + 1].Y.ToString(CultureInfo.CurrentCulture);
                            pathDString.Values.Add(new ValueInfo(totalValueString));
                        }
                        else if (newPolyline.Vertices[i].Y == newPolyline.Vertices[i + 1].Y)
                        {
                            totalValueString = Resource.Svg_HorizontalLine_Absolute
                                    + newPolyline.Vertices[i + 1].X.ToString(CultureInfo.CurrentCulture);
                            pathDString.Values.Add(new ValueInfo(totalValueString));
                        }
                        else
                        {
                            totalValueString = Resource.Svg_LinesString_Absolute
                                 + newPolyline.Vertices[i + 1].X.ToString(CultureInfo.CurrentCulture)
                                 + Resource.SplitSymbol
                                 + newPolyline.Vertices[i + 1].Y.ToString(CultureInfo.CurrentCulture);

                            pathDString.Values.Add(new ValueInfo(totalValueString));
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Write the shapes of a group inside a group element.
        /// </summary>
        /// <param name="group">the group to write</param>
        private void WriteGroupElement(IxtadorGroup group)
        {
            // Each group becomes one SVG group element wrapping its shapes.
            svgDoc.WriteStartElement(Resource.Svg_Group);

            // While a hatch is being written, the flag stays set as the list is written and is
            // cleared afterwards. Otherwise the flag is left as it was.
            if (writingHatchedShape)
            {
                writingHatchedShape = true;
                WriteShapeList(group.ShapeList);
                writingHatchedShape = false;
            }
            else
            {
                WriteShapeList(group.ShapeList);
            }

            svgDoc.WriteEndElement();
        }

        /// <summary>
        /// Collect the boundary shapes of all hatches and check for shapes written whole.
        /// </summary>
        private void CollectHatchedBoundaryShapes()
        {
            // The list is rebuilt on each call, so boundary shapes from an earlier run are not
            // kept.
            hatchedBoundaryShapeList = new List<IxtadorShape>();

            // Only shapes placed directly in layers are examined. Hatches, images, arrays or text
            // nested inside groups are not seen here.
            foreach (IxtadorLayer tempLayer in DocumentOfShapes.LayerList)
            {
                foreach (IxtadorShape tempShape in tempLayer.ShapeList)
                {
                    switch (tempShape.ShapeType)
                    {
                        case IxtadorShapeType.Hatch:
                            IxtadorHatch tempHatch;

                            tempHatch = (IxtadorHatch)tempShape;
                            foreach (IxtadorShape subTempShape in tempHatch.BoundaryShapeList)
                            {
                                // The Contains check keeps a shared boundary shape from being
                                // listed twice when two hatches use it.
                                if (!hatchedBoundaryShapeList.Contains(subTempShape))
                                {
                                    hatchedBoundaryShapeList.Add(subTempShape);
                                }
                            }
                            break;
                        // Images, rectangular arrays and text mark the document, so the root
                        // element gets a fill-rule attribute.
                        case IxtadorShapeType.Image:
                            containWholeShape = true;
                            break;
                        case IxtadorShapeType.RectangularArray:
                            containWholeShape = true;
                            break;
                        case IxtadorShapeType.Text:
                            containWholeShape = true;
                            break;
                        default:
                            break;
                    }
                }

            }
        }

        #endregion

        #region Private: Write svg document value, y value

        /// <summary>
        /// Wraps the unscaled width and height strings in ValueInfo objects and picks a unit suffix
        /// from the document's unit type. Custom units and points get UnitType_Px, millimeters get
        /// UnitType_Mm, inches get UnitType_In, and any other type gets no suffix.
        /// </summary>
        private void WriteDocWidthAndHeight(string strDocWidth, string strDocHeight, out ValueInfo docWidth, out ValueInfo docHeight)
        {
            docWidth = new ValueInfo(strDocWidth);
            docHeight = new ValueInfo(strDocHeight);

            Unit tempUnit = DocumentOfShapes.Units;

            switch (tempUnit.UnitType)
            {
                case UnitType.CustomUnits:
                    docWidth.Unit = Resource.UnitType_Px;
                    docHeight.Unit = Resource.UnitType_Px;
                    break;
                case UnitType.Millimeters:
                    docWidth.Unit = Resource.UnitType_Mm;
                    docHeight.Unit = Resource.UnitType_Mm;
                    break;
                case UnitType.Inches:
                    docWidth.Unit = Resource.UnitType_In;
                    docHeight.Unit = Resource.UnitType_In;
                    break;
                case UnitType.Points:
                    docWidth.Unit = Resource.UnitType_Px;
                    docHeight.Unit = Resource.UnitType_Px;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Transform the coordinate relative to coordinate
        /// </summary>
        /// <param name="point">the point waiting for transform</param>
        private void WriteCoordinate(IxtadorPoint point)
        {
            // Maps a Y-up coordinate into SVG's Y-down system against the scaled document height,
            // changing the point in place. Callers pass clones or temporary points for this
            // reason. Applying the flip twice restores the value. Example: with height 200, Y 50
            // becomes 150.
            point.Y = documentBoundingHeight - point.Y;
        }

        /// <summary>
        /// Transform a list coordinate relative to coordinate
        /// </summary>
        /// <param name="pointList">the point list waiting for transform</param>
        private void WriteCoordinate(IList<IxtadorPoint> pointList)
        {
            // Flips each point of the list in place, the same way as the single-point overload.
            foreach (IxtadorPoint point in pointList)
            {
                point.Y = documentBoundingHeight - point.Y;
            }
        }

        /// <summary>
        /// Check whether shape is to be written: either a hatch is being written
        /// or the shape is not in hatch boundary shape list
        /// </summary>
        /// <param name="item">shape checked</param>
        private bool CheckShapeInHatchedBoundaryList(IxtadorShape item)
        {
            bool isWritingShape = false;

            // While a hatch is being written, every shape passes. Otherwise a shape passes only if
            // it is not one of the collected boundary shapes, with List.Contains comparing through
            // the shapes' Equals.
            if (writingHatchedShape)
            {
                isWritingShape = true;
            }
            else if (!hatchedBoundaryShapeList.Contains(item))
            {
                isWritingShape = true;
            }

            return isWritingShape;
        }

        /// <summary>
        /// Point on an ellipse at parameter angle t with radii a and b, rotated by phi about the
        /// center: x = cx + a cos t cos phi - b sin t sin phi, and y = cy + a cos t sin phi + b sin
        /// t cos phi. Angles are in radians. Example: center (0, 0), a = 2, b = 1, phi = 0 and t =
        /// π/2 give (0, 1).
        /// </summary>
        private static IxtadorPoint CalculateEllipseArc(float startAngle, float majorRadius,
            float minorRadius, float rotateAngle, IxtadorPoint centerPoint)
        {
            IxtadorPoint tempPoint = new IxtadorPoint();
            double cosRotateAngle = Math.Cos(rotateAngle);
            double sinRotateAngle = Math.Sin(rotateAngle);
            double cosStartAngle = Math.Cos(startAngle);
            double sinStartAngle = Math.Sin(startAngle);

            tempPoint.X = (float)(centerPoint.X + majorRadius * cosStartAngle * cosRotateAngle
                  - minorRadius * sinStartAngle * sinRotateAngle);
            tempPoint.Y = (float)(centerPoint.Y + majorRadius * cosStartAngle * sinRotateAngle
                  + minorRadius * sinStartAngle * cosRotateAngle);

            return tempPoint;
        }

        /// <summary>
        /// Write the value string of svg.
        /// </summary>
        /// <param name="pathDString">pathDString</param>
        /// <param name="moveForKeyString">key value string of move</param>
        /// <param name="moveValueString">action value string of arc</param>
        /// <param name="startPoint">start point</param>
        /// <param name="endPoint">end point</param>
        /// <param name="shapeAngle">ellipse rotate axis angle</param>
        /// <param name="decide2">1：ellipse path contain more 180 degree，
        /// otherwise ellipse path contain less 180 degree</param>
        /// <param name="decide1">clockwise:0,anuclockwise:1</param>
        /// <param name="majorRadius">ellipse major radius</param>
        /// <param name="minorRadius">ellipse minor radius</param>
        /// <param name="bShapeIsInPath">shape in path</param>
        private static void WriteValueString(SvgAttribute pathDString, string moveForKeyString, string moveValueString,
            IxtadorPoint startPoint, IxtadorPoint endPoint, float shapeAngle, int decide2, int decide1, float majorRadius,
            float minorRadius, bool bShapeIsInPath)
        {
            #region About ellipticalArc

            // The move to the start point is written only for a standalone arc. Inside a path, the
            // previous subpath already ends there.
            if (!bShapeIsInPath)
            {
                pathDString.Values.Add(new ValueInfo(moveForKeyString
                                                         + startPoint.X.ToString(CultureInfo.CurrentCulture)
                                                         + Resource.SplitSymbol
                                                         + startPoint.Y.ToString(CultureInfo.CurrentCulture)));
            }

            // The values follow SVG's arc order: radii, x-axis rotation, large-arc flag, sweep
            // flag, then end point.
            pathDString.Values.Add(new ValueInfo(moveValueString + majorRadius.ToString(CultureInfo.CurrentCulture)
                                                     + Resource.SplitSymbol
                                                     + minorRadius.ToString(CultureInfo.CurrentCulture)));

            // Converts radians to degrees and negates the result for the flipped Y axis. Example:
            // Math.PI / 2 gives -90.
            double tempAngle = -shapeAngle * (180 / Math.PI);

            pathDString.Values.Add(new ValueInfo(tempAngle.ToString(CultureInfo.CurrentCulture)));

            // decide2, the large-arc flag, is written before decide1, the sweep flag, as the arc
            // command requires.
            pathDString.Values.Add(new ValueInfo(decide2.ToString(CultureInfo.CurrentCulture)
                                                     + Resource.SplitSymbol
                                                     + decide1.ToString(CultureInfo.CurrentCulture)));

            pathDString.Values.Add(new ValueInfo(endPoint.X.ToString(CultureInfo.CurrentCulture)
                                                     + Resource.SplitSymbol
                                                     + endPoint.Y.ToString(CultureInfo.CurrentCulture)));

            #endregion
        }

        #endregion

        #endregion
    }
}
