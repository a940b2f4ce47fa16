/*
 * Turns a parsed SVG element tree and tokenized path attributes into Ixtador shapes.
 * ConvertElementShapes walks an element and its children recursively. It merges CSS classes, lays
 * out text runs against x/y position lists shared with the caller, and applies the merged class to
 * every resulting shape. Path attributes arrive as a list of tokens: command tokens start with a
 * letter and the rest are numeric values, which are collected per command and handed to the
 * ApplyPathCommand overloads or ApplyCurveCommand, which append control points to bezier paths. Y
 * values pass through FlipY at many steps, so point lists hold raw values while built points hold
 * flipped ones. ConvertShapeCoordinates flips a whole finished shape after the fact.
 */
using System;
using System.Collections.Generic;
using Ixtador.Conversion.Files.Writers;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Text;
using Ixtador.Framework.Shapes;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// This reader reads an SVG and creates a list of
    /// composite shapes.
    /// </summary>
    public sealed partial class SvgReader : FileReader, IDisposable
    {
        /// <summary>
        /// Creates a list of shapes list.
        /// </summary>
        /// <param name="svgElement">The group svg element.</param>
        /// <param name="characterSetting">The character Setting</param>
        /// <param name="characterSettingList">list of characters settings.</param>
        /// <param name="xValues">List of x values.</param>
        /// <param name="yValues">List of y values.</param>
        /// <param name="radiusValues">List of radius values.</param>
        /// <param name="heightValues">List of height values.</param>
        /// <returns>List of shapes.</returns>
        private IList<IxtadorShape> ConvertElementShapes(Writers.Svg.SvgElement svgElement, CharacterSetting characterSetting, IList<CharacterSetting> characterSettingList, IList<float> xValues, IList<float> yValues, IList<float> radiusValues, IList<float> heightValues)
        {
            // The local lists hold this element's own positions, filled from its attributes; they
            // are separate from the caller's xValues/yValues, which belong to the parent and are
            // also rewritten by this method.
            string nodevalue = string.Empty;
            IList<float> localXValues = new List<float>();
            IList<float> localYValues = new List<float>();
            IList<float> localRadiusValues = new List<float>();
            IList<float> localHeightValues = new List<float>();
            // Set through ref by ReadGeometryAttributes; when true, text children become shapes
            // here, otherwise their characters are only appended to the caller's
            // characterSettingList.
            bool textFlag = false;
            // Stays true unless ApplyTextStyle returns false; in that case no child is visited and
            // the method returns an empty list.
            bool canDrawFlag = true;
            // Both classes start from the element name; tempCssClass is replaced by the inherited
            // currentCssClass when that class carries properties.
            Svg.CssClass tempCssClass = new Svg.CssClass(svgElement.Name);
            Svg.CssClass selectClsTemp = new Svg.CssClass(svgElement.Name);
            Writers.Svg.SvgAttribute transformAttribute = null;
            List<IxtadorShape> compositeShape = new List<IxtadorShape>();
            IList<IxtadorShape> shapeList = new List<IxtadorShape>();
            List<CharacterSetting> localCharacterSettingList;
            IxtadorRectangle bound = new IxtadorRectangle();
            IxtadorPoint tmppoint = new IxtadorPoint();

            // currentCssClass is a reader field shared across calls, so an element inherits it
            // only when it has properties.
            if (currentCssClass.Properties != null)
            {
                tempCssClass = currentCssClass;
            }

            // A clone, so style changes made for this element do not leak into the caller's
            // setting or into sibling elements.
            CharacterSetting setting = characterSetting.Clone();

            // Fills the four local lists from the element's attributes and may replace
            // selectClsTemp, transformAttribute and textFlag through ref.
            ReadGeometryAttributes(svgElement.Attributes, localXValues, localYValues, localRadiusValues, localHeightValues, ref selectClsTemp, ref transformAttribute, ref textFlag);

            // The merged class is used three times: for the text style, for splitting characters,
            // and for ApplyCssClass on every shape at the end.
            tempCssClass = MergeCssClasses(tempCssClass, selectClsTemp);

            if (tempCssClass.Properties != null &&
                tempCssClass.Properties.Count > 0)
            {
                // May change the cloned setting and localYValues; a false result suppresses all
                // child processing.
                canDrawFlag = ApplyTextStyle(tempCssClass, setting, localYValues);
            }

            if (canDrawFlag)
            {
                foreach (Writers.Svg.SvgElement childSvgElement in svgElement.ElementList)
                {
                    // Text nodes are handled inline here; every other child node is converted by a
                    // recursive call further down.
                    if (childSvgElement.NodeType == XmlNodeType.Text)
                    {
                        nodevalue = childSvgElement.Value;
                        if (textFlag)
                        {
                            // A fresh list, so the characters of this run are not mixed with
                            // characters the caller is still collecting.
                            localCharacterSettingList = new List<CharacterSetting>();
                            SplitTextCharacters(nodevalue, setting, localCharacterSettingList, tempCssClass);

                            // Characters already gathered in the caller's list, from untagged
                            // text, are laid out first at the caller's positions, before this
                            // element's own run.
                            if (characterSettingList.Count > 0)
                            {
                                shapeList = BuildTextShapes(xValues, yValues, radiusValues, heightValues, characterSettingList);
                                AppendShapes(compositeShape, shapeList);
                            }

                            // Both branches do the same work: give the local lists a position when
                            // they have none, then lay out this element's characters.
                            if (shapeList.Count > 0)
                            {
                                // An element with no x of its own starts at the caller's last x;
                                // for example caller xValues [10, 40] give local [40]. The
                                // caller's list must then be non-empty.
                                if (localXValues.Count == 0)
                                {
                                    localXValues.Add(xValues[xValues.Count - 1]);
                                }

                                if (localYValues.Count == 0)
                                {
                                    localYValues.Add(yValues[yValues.Count - 1]);
                                }

                                // BuildTextShapes may collapse the local lists to a single anchor
                                // point when radius or height values are present.
                                shapeList = BuildTextShapes(localXValues, localYValues, localRadiusValues, localHeightValues, localCharacterSettingList);
                                AppendShapes(compositeShape, shapeList);
                            }
                            else
                            {
                                if (localXValues.Count == 0)
                                {
                                    localXValues.Add(xValues[xValues.Count - 1]);
                                }

                                if (localYValues.Count == 0)
                                {
                                    localYValues.Add(yValues[yValues.Count - 1]);
                                }

                                shapeList = BuildTextShapes(localXValues, localYValues, localRadiusValues, localHeightValues, localCharacterSettingList);
                                AppendShapes(compositeShape, shapeList);
                            }

                            // When the last shape reports a boundary, the caller's lists are
                            // replaced by this run's final local position, so the next sibling
                            // text continues from there; for example local x [40] and y [20] leave
                            // the caller with [40] and [20].
                            if (compositeShape.Count > 0)
                            {
                                if (compositeShape[compositeShape.Count - 1].Boundary(bound))
                                {
                                    tmppoint.X = localXValues[localXValues.Count - 1];
                                    tmppoint.Y = localYValues[localYValues.Count - 1];

                                    xValues.Clear();
                                    yValues.Clear();
                                    xValues.Add(tmppoint.X);
                                    yValues.Add(tmppoint.Y);
                                }
                            }

                            // Reset so shapes and characters from this text node are not reused by
                            // the next child.
                            shapeList = new List<IxtadorShape>();
                            localCharacterSettingList = new List<CharacterSetting>();
                        }
                        else
                        {
                            // Text in an element without the text flag is padded with one space on
                            // each side, so "abc" becomes " abc ", and is queued in the caller's
                            // list for later layout.
                            nodevalue = " " + nodevalue + " ";
                            SplitTextCharacters(nodevalue, setting, characterSettingList, tempCssClass);
                        }
                    }
                    else
                    {
                        // Each child element gets its own empty character list but receives this
                        // element's local lists as its positions, so the child can rewrite them
                        // for the following siblings.
                        localCharacterSettingList = new List<CharacterSetting>();
                        shapeList = ConvertElementShapes(childSvgElement, setting, localCharacterSettingList, localXValues, localYValues, localRadiusValues, localHeightValues);
                        AppendShapes(compositeShape, shapeList);

                        shapeList = new List<IxtadorShape>();
                    }
                }
            }

            // The class is applied after all children have been converted, so this element's
            // merged class also reaches shapes from nested elements; the element's line number is
            // passed along.
            foreach (IxtadorShape shape in compositeShape)
            {
                ApplyCssClass(tempCssClass, shape, svgElement.LineNo);
            }

            // Empty when drawing was suppressed or no child produced a shape.
            return compositeShape;
        }

        /// <summary>
        /// Add shapes from source to target
        /// </summary>
        /// <param name="targetShapeList">List of target shapes</param>
        /// <param name="sourceshapeList">List of source shapes</param>
        private static void AppendShapes(IList<IxtadorShape> targetShapeList, IList<IxtadorShape> sourceshapeList)
        {
            // Copies references in order, so the target holds the same shape objects as the
            // source; an empty source leaves the target unchanged.
            IxtadorShape nthShape = default(IxtadorShape);

            if (sourceshapeList.Count > 0)
            {
                foreach (IxtadorShape shape in sourceshapeList)
                {
                    nthShape = shape;
                    targetShapeList.Add(nthShape);
                }
            }
        }

        /// <summary>
        /// Calculates the coordinates of characters and creates shape.
        /// </summary>
        /// <param name="xValues">The list of x values.</param>
        /// <param name="yValues">The list of y values.</param>
        /// <param name="radiusValues">The list of radius values.</param>
        /// <param name="heightValues">The list of height values.</param>
        /// <param name="characterSettingList">the character Setting list.</param>
        /// <returns>The list of shapes.</returns>
        private IList<IxtadorShape> BuildTextShapes(IList<float> xValues, IList<float> yValues, IList<float> radiusValues, IList<float> heightValues, IList<CharacterSetting> characterSettingList)
        {
            // Chooses between relative layout from one anchor point and absolute layout using the
            // full position lists.
            IList<IxtadorShape> shapeList = new List<IxtadorShape>();
            IxtadorPoint tmppoint = new IxtadorPoint();

            // Any radius or height value selects relative layout, anchored at the last x and the
            // last y in the lists.
            if (radiusValues.Count > 0 ||
                heightValues.Count > 0)
            {
                tmppoint.X = xValues[xValues.Count - 1];
                tmppoint.Y = yValues[yValues.Count - 1];

                // Afterwards both lists are reduced to tmppoint as it stands after this call; for
                // example x [5, 12, 30] becomes [30], and the caller sees that change.
                shapeList = CreateRelativeTextShapes(tmppoint, radiusValues, heightValues, characterSettingList);

                xValues.Clear();
                yValues.Clear();
                xValues.Add(tmppoint.X);
                yValues.Add(tmppoint.Y);
            }
            else
            {
                // Absolute layout leaves the position lists untouched here.
                shapeList = CreateTextShapes(xValues, yValues, characterSettingList);
            }

            return shapeList;
        }

        /// <summary>
        /// Retrieves the shapes of the given path attribute.
        /// </summary>
        /// <param name="svgAttribute">The path svg attribute.</param>
        /// <param name="lineNo">The line number.</param>
        /// <returns>The shape object.</returns>
        private IList<IxtadorShape> ParsePathAttribute(Writers.Svg.SvgAttribute svgAttribute, int lineNo)
        {
            // Each command's values are flushed into the last path in this list; the polyline is
            // filled through ref and is attached to the last path at the end.
            List<IxtadorShape> path = new List<IxtadorShape>();

            // To form path we need to add atleast one  element.
            path.Add((IxtadorShape)ShapeFactory.CreateShape(IxtadorShapeType.Path));

            // To set polygon into path.
            IxtadorPolyline polygon = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            string valueHolder;
            string presentCommand = string.Empty;
            float pathValueCoordinate;
            // Stays false until the first command token, so values that appear before any command
            // are collected but never flushed by a command.
            bool isPathcommand = false;
            bool isSuccess = false;
            bool newcommandflag = true;
            IList<float> pathCoordinateList = new List<float>();
            IxtadorPoint movecoord = new IxtadorPoint();
            // Alternates 0 and 1 for commands that take coordinate pairs, so values are read as X,
            // then Y, then X again; each new command resets it.
            int horizontalVerticalCount = 0;

            // Each token is either a command or a single numeric value; a command ends the
            // previous command's value run.
            for (int pathcounter = 0; pathcounter < svgAttribute.Values.Count; pathcounter++)
            {
                valueHolder = svgAttribute.Values[pathcounter].AttributeValue;

                // A token starting with a letter is a command: the values gathered for the
                // previous command are applied before the current command switches.
                if (IsCommandToken(valueHolder))
                {
                    if (isPathcommand)
                    {
                        isSuccess = ApplyPathCommand(path, ref polygon, presentCommand, pathCoordinateList, ref movecoord, ref newcommandflag, lineNo);

                        // A command that fails to apply has its path entry removed, so empty paths
                        // do not reach the result.
                        if (!isSuccess && path.Count > 0)
                        {
                            ////Not need to add empty path in the list, so delete it.
                            path.RemoveAt(path.Count - 1);
                        }
                    }

                    presentCommand = valueHolder;
                    horizontalVerticalCount = 0;

                    // For the two commands compared here the value list is kept across the switch,
                    // so values from the previous command stay at the front of the list; every
                    // other command starts a fresh list.
                    if (presentCommand != EmbeddedStrings.DecodeString(-668369531) &&
                        presentCommand != EmbeddedStrings.DecodeString(-668369223))
                    {
                        pathCoordinateList = new List<float>();
                    }

                    isPathcommand = true;
                }
                else
                {
                    // The first two commands take only X values, the next two only Y values, and
                    // the next two Axis.Other; any other command alternates X and Y, so values 3 4
                    // 5 6 are read as X, Y, X, Y.
                    if (presentCommand == EmbeddedStrings.DecodeString(-668383992) ||
                        presentCommand == EmbeddedStrings.DecodeString(-668384000))
                    {
                        pathValueCoordinate = ConvertLength(svgAttribute.Values[pathcounter], Axis.X);
                    }
                    else if (presentCommand == EmbeddedStrings.DecodeString(-668369183) ||
                            presentCommand == EmbeddedStrings.DecodeString(-668381487))
                    {
                        pathValueCoordinate = ConvertLength(svgAttribute.Values[pathcounter], Axis.Y);
                    }
                    else if (presentCommand == EmbeddedStrings.DecodeString(-668369407) ||
                            presentCommand == EmbeddedStrings.DecodeString(-668379488))
                    {
                        // These values are converted with Axis.Other instead of by their position
                        // in a pair.
                        pathValueCoordinate = ConvertLength(svgAttribute.Values[pathcounter], Axis.Other);
                    }
                    else if (horizontalVerticalCount == 0)
                    {
                        pathValueCoordinate = ConvertLength(svgAttribute.Values[pathcounter], Axis.X);
                        horizontalVerticalCount++;
                    }
                    else
                    {
                        pathValueCoordinate = ConvertLength(svgAttribute.Values[pathcounter], Axis.Y);
                        horizontalVerticalCount = 0;
                    }

                    pathCoordinateList.Add(pathValueCoordinate);
                }
            }

            // If it has some valid path command and data the final process.
            if (!string.IsNullOrEmpty(presentCommand))
            {
                // isSuccess is still false when no earlier command was flushed, so for an
                // attribute with a single command this final step does not run.
                if (isSuccess)
                {
                    isSuccess = ApplyPathCommand(path, ref polygon, presentCommand, pathCoordinateList, ref movecoord, ref newcommandflag, lineNo);

                    if (!isSuccess)
                    {
                        // On failure the entry is set to null instead of being removed.
                        path[path.Count - 1] = null;
                    }
                }
            }

            Subpath value;
            // The polyline receives its vertices from ApplyPathCommand through ref; it needs at
            // least two to become a PolylineSubpath of the last path.
            if (polygon.Vertices.Count > 1)
            {
                // To update polyline to Polyline Path.
                value = new PolylineSubpath();
                value.SetShape(polygon);
                ((IxtadorPath)path[path.Count - 1]).SubpathList.Add(value);
            }

            // A last path without subpaths is dropped, so the returned list can be empty.
            if (((IxtadorPath)path[path.Count - 1]).SubpathList.Count == 0)
            {
                path.RemoveAt(path.Count - 1);
            }

            return path;
        }

        /// <summary>
        /// Parses a special shape attribute and converts it into a shape.
        /// </summary>
        /// <param name="svgAttribute">The svg attribute.</param>
        /// <returns>The shape.</returns>
        private IxtadorShape ParseSpecialShape(Writers.Svg.SvgAttribute svgAttribute)
        {
            IxtadorShape shape;
            IxtadorPoint currentPoints = new IxtadorPoint();
            List<float> pointList = new List<float>();
            float value;
            string polylineOriginCommand = string.Empty;
            // Only a list of exactly eleven tokens is read. Otherwise the base point stays a new
            // point, the value list stays empty and the origin command stays empty, and all three
            // are still passed to CreateArcShape.
            if (svgAttribute.Values.Count == 11)
            {
                // The first coordinate will become base point
                // and other points will become points on the line.
                if (svgAttribute.Values[0].AttributeValue == EmbeddedStrings.DecodeString(-668369491) ||
                    svgAttribute.Values[0].AttributeValue == EmbeddedStrings.DecodeString(-668383768))
                {
                    // Token 0 must match one of two commands for tokens 1 and 2 to become the base
                    // point; X is used as is and Y is flipped.
                    currentPoints.X = ConvertLength(svgAttribute.Values[1], Axis.X);

                    // To flip the y value and start point into left bottom.
                    currentPoints.Y = FlipY(ConvertLength(svgAttribute.Values[2], Axis.Y));
                }

                // Token 3 selects the origin command, and values 4 through 10, seven numbers, are
                // read in order.
                if (svgAttribute.Values[3].AttributeValue == EmbeddedStrings.DecodeString(-668379488) ||
                    svgAttribute.Values[3].AttributeValue == EmbeddedStrings.DecodeString(-668369407))
                {
                    polylineOriginCommand = svgAttribute.Values[3].AttributeValue;

                    // skiped point 4 , that contains next command and
                    // started from point 5 because of readibility purpose.
                    for (int polycounter = 4; polycounter < svgAttribute.Values.Count; polycounter++)
                    {
                        // Every value is converted with Axis.Other, whatever its position in a
                        // pair.
                        value = ConvertLength(svgAttribute.Values[polycounter], Axis.Other);
                        pointList.Add(value);
                    }
                }
            }

            // CreateArcShape builds the shape from the origin command, the base point and the
            // seven values.
            shape = CreateArcShape(polylineOriginCommand, currentPoints, pointList);

            return shape;
        }

        /// <summary>
        /// Sets points, which fill the point list of bezier path.
        /// </summary>
        /// <param name="basePoint">The base point.</param>
        /// <param name="command">The command.</param>
        /// <param name="bezierpath">The bezierpath.</param>
        /// <param name="pointlist">The list of points.</param>
        /// <param name="recursivecall">if set to <c>true</c> [recursive call].</param>
        private static void ApplyPathCommand(IxtadorPoint basePoint, string command, ref IxtadorBezierPath bezierpath, IList<float> pointlist, bool recursivecall)
        {
            // basePoint is the current point with Y flipped, while pointlist holds raw values. The
            // bezier path is extended or replaced through ref. For repeated segments the caller's
            // pointlist is rewritten in place so that only four values, describing the last
            // segment, remain.
            IxtadorPoint pointTmp = new IxtadorPoint();
            IxtadorPoint startPoint;
            IxtadorPoint controlPoint1 = new IxtadorPoint();
            IxtadorPoint controlPoint2 = new IxtadorPoint();
            IxtadorPoint tmpEndPoint;
            IxtadorPoint tmpBasePoint;
            IxtadorBezierPath newbezierpath;

            startPoint = new IxtadorPoint();

            // Absolute form: pointlist [cx, cy, ex, ey] gives a control point and an end point,
            // both with Y flipped. These are passed with the empty controlPoint1 and controlPoint2
            // to ConvertQuadraticToCubicBezier, and those two points are then appended.
            if (command == EmbeddedStrings.DecodeString(-668369515))
            {
                // The pair of two x and y values.
                startPoint.X = pointlist[0];
                startPoint.Y = FlipY(pointlist[1]);
                pointTmp.X = pointlist[2];
                pointTmp.Y = FlipY(pointlist[3]);
                FileConversionUtil.ConvertQuadraticToCubicBezier(basePoint, startPoint, pointTmp, controlPoint1, controlPoint2);

                // The base point is added only while the path holds fewer than four points, which
                // starts a path; later segments reuse the previous end point. An empty path grows
                // to 4 points, and the next segment brings it to 7.
                if (bezierpath.ControlPoints.Count < 4)
                {
                    bezierpath.ControlPoints.Add(basePoint);
                }

                bezierpath.ControlPoints.Add(controlPoint1);
                bezierpath.ControlPoints.Add(controlPoint2);
                bezierpath.ControlPoints.Add(pointTmp);
            }
            else if (command == EmbeddedStrings.DecodeString(-668384587))
            {
                // Relative form: the base Y is unflipped, the offset is added, and the sum is
                // flipped again, so offsets act in raw coordinates.
                startPoint.X = basePoint.X + pointlist[0];
                startPoint.Y = FlipY(FlipY(basePoint.Y) + pointlist[1]);
                pointTmp.X = basePoint.X + pointlist[2];
                pointTmp.Y = FlipY(FlipY(basePoint.Y) + pointlist[3]);
                FileConversionUtil.ConvertQuadraticToCubicBezier(basePoint, startPoint, pointTmp, controlPoint1, controlPoint2);

                if (bezierpath.ControlPoints.Count < 4)
                {
                    bezierpath.ControlPoints.Add(basePoint);
                }

                bezierpath.ControlPoints.Add(controlPoint1);
                bezierpath.ControlPoints.Add(controlPoint2);
                bezierpath.ControlPoints.Add(pointTmp);
            }
            else if (command == EmbeddedStrings.DecodeString(-668369531))
            {
                // Keeps the original start point, because basePoint is overwritten inside the
                // loop; it begins a path that is still empty.
                tmpEndPoint = basePoint.Clone();

                // The pair of two x and y values.
                startPoint.X = pointlist[0];
                startPoint.Y = FlipY(pointlist[1]);
                pointTmp.X = pointlist[2];
                pointTmp.Y = FlipY(pointlist[3]);

                // Each further pair from index 4 is a new end point. The loop stops before a
                // trailing odd value, so eight values give two segments, at indices 4 and 6.
                for (int count = 4; count < pointlist.Count - 1; count = count + 2)
                {
                    // The new control point is computed by ReflectPoint from the previous control
                    // point and the previous end point, which are both flipped points.
                    startPoint = ReflectPoint(startPoint, pointTmp);
                    // Written back unflipped, so the list keeps raw values for any command that
                    // reuses it.
                    pointlist[0] = startPoint.X;
                    pointlist[1] = FlipY(startPoint.Y);

                    basePoint = pointTmp.Clone();
                    pointTmp.X = pointlist[count];
                    pointTmp.Y = FlipY(pointlist[count + 1]);

                    FileConversionUtil.ConvertQuadraticToCubicBezier(basePoint, startPoint, pointTmp, controlPoint1, controlPoint2);

                    // With recursivecall set, each segment goes into a new bezier path that starts
                    // at point 3 of the old path, or at the start point when the old path is
                    // empty; through ref the caller sees only the last one.
                    if (recursivecall)
                    {
                        newbezierpath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);

                        if (bezierpath.ControlPoints.Count == 0)
                        {
                            newbezierpath.ControlPoints.Add(tmpEndPoint);
                        }
                        else
                        {
                            newbezierpath.ControlPoints.Add(bezierpath.ControlPoints[3]);
                        }

                        newbezierpath.ControlPoints.Add(controlPoint1);
                        newbezierpath.ControlPoints.Add(controlPoint2);
                        newbezierpath.ControlPoints.Add(pointTmp);
                        bezierpath = newbezierpath;
                    }
                    else
                    {
                        // Otherwise segments are appended to the same path, and the start point is
                        // added only when the path is empty.
                        if (bezierpath.ControlPoints.Count == 0)
                        {
                            bezierpath.ControlPoints.Add(tmpEndPoint);
                        }

                        bezierpath.ControlPoints.Add(controlPoint1);
                        bezierpath.ControlPoints.Add(controlPoint2);
                        bezierpath.ControlPoints.Add(pointTmp);
                    }
                }

                // Positions 2 and 3 now hold the last end point unflipped, and the list is cut to
                // four values; for example eight values become four, ready for the next command of
                // this kind.
                pointlist[2] = pointTmp.X;
                pointlist[3] = FlipY(pointTmp.Y);

                while (pointlist.Count > 4)
                {
                    pointlist.RemoveAt(4);
                }
            }
            else if (command == EmbeddedStrings.DecodeString(-668369223))
            {
                // The relative variant unflips the base point, adds the offsets, and flips the
                // results again; each loop pass moves the base to the segment just built.
                tmpBasePoint = basePoint.Clone();
                tmpBasePoint.Y = FlipY(tmpBasePoint.Y);
                startPoint.X = tmpBasePoint.X + pointlist[0];
                startPoint.Y = FlipY(tmpBasePoint.Y + pointlist[1]);
                pointTmp.X = tmpBasePoint.X + pointlist[2];
                pointTmp.Y = FlipY(tmpBasePoint.Y + pointlist[3]);

                for (int count = 4; count < pointlist.Count - 1; count = count + 2)
                {
                    startPoint = ReflectPoint(startPoint, pointTmp);
                    pointlist[0] = startPoint.X;
                    pointlist[1] = FlipY(startPoint.Y);

                    basePoint = pointTmp.Clone();
                    tmpBasePoint = basePoint.Clone();
                    tmpBasePoint.Y = FlipY(tmpBasePoint.Y);
                    pointTmp.X = tmpBasePoint.X + pointlist[count];
                    pointTmp.Y = FlipY(tmpBasePoint.Y + pointlist[count + 1]);

                    FileConversionUtil.ConvertQuadraticToCubicBezier(basePoint, startPoint, pointTmp, controlPoint1, controlPoint2);

                    if (recursivecall)
                    {
                        newbezierpath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
                        // This variant reads ControlPoints[3], so the incoming path must already
                        // hold at least four points.
                        newbezierpath.ControlPoints.Add(bezierpath.ControlPoints[3]);
                        newbezierpath.ControlPoints.Add(controlPoint1);
                        newbezierpath.ControlPoints.Add(controlPoint2);
                        newbezierpath.ControlPoints.Add(pointTmp);
                        bezierpath = newbezierpath;
                    }
                    else
                    {
                        // Segments are appended with no start point, so the path is expected to be
                        // non-empty already.
                        bezierpath.ControlPoints.Add(controlPoint1);
                        bezierpath.ControlPoints.Add(controlPoint2);
                        bezierpath.ControlPoints.Add(pointTmp);
                    }
                }

                pointlist[2] = pointTmp.X;
                pointlist[3] = FlipY(pointTmp.Y);

                while (pointlist.Count > 4)
                {
                    pointlist.RemoveAt(4);
                }
            }
        }

        /// <summary>
        /// Parses the curve data of a path attribute into the bezier path.
        /// </summary>
        /// <param name="bezierpath">The bezierpath.</param>
        /// <param name="svgAttribute">The path svg attribute.</param>
        /// <param name="svgElement">The svg element holding the attribute.</param>
        private void ParsePathData2(IxtadorBezierPath bezierpath, Writers.Svg.SvgAttribute svgAttribute, Writers.Svg.SvgElement svgElement)
        {
            // Parses path data that holds move and curve commands into one bezier path, reporting
            // any unsupported command.
            IList<float> pathCoordinateList = new List<float>();
            string presentCommand = string.Empty;
            string valueHolder;
            // Turns false at any unsupported command token; this skips only the final flush, and
            // flushes done earlier remain.
            bool isValid = true;
            // Starts true, so the first curve token flushes with an empty command, which matches
            // no branch of ApplyPathCommand and only resets the list.
            bool isPathcommand = true;
            float pathValueCoordinate;
            // The current point, with Y flipped; it is set by a move command or taken from the
            // last control point after each applied command.
            IxtadorPoint movecoord = new IxtadorPoint();
            int horizontalVerticalCount = 0;
            string errormessage;

            for (int pathcounter = 0; pathcounter < svgAttribute.Values.Count; pathcounter++)
            {
                valueHolder = svgAttribute.Values[pathcounter].AttributeValue;

                if (IsCommandToken(valueHolder))
                {
                    // A move token only records the command and does not flush pending values; its
                    // values are used when the next curve token arrives.
                    if (valueHolder == EmbeddedStrings.DecodeString(-668369491) ||
                        valueHolder == EmbeddedStrings.DecodeString(-668383768))
                    {
                        presentCommand = valueHolder;
                        horizontalVerticalCount = 0;
                        isPathcommand = true;
                    }
                    else if (valueHolder == EmbeddedStrings.DecodeString(-668369515) ||
                            valueHolder == EmbeddedStrings.DecodeString(-668384587) ||
                            valueHolder == EmbeddedStrings.DecodeString(-668369531) ||
                            valueHolder == EmbeddedStrings.DecodeString(-668369223))
                    {
                        // A curve token flushes the previous command before switching to the new
                        // one.
                        if (isPathcommand)
                        {
                            // After a move, the first two values become the current point with Y
                            // flipped, so values [10, 20] give (10, FlipY(20)); the list is then
                            // cleared.
                            if (presentCommand == EmbeddedStrings.DecodeString(-668369491) ||
                                presentCommand == EmbeddedStrings.DecodeString(-668383768))
                            {
                                movecoord.X = pathCoordinateList[0];
                                movecoord.Y = FlipY(pathCoordinateList[1]);
                                pathCoordinateList = new List<float>();
                            }
                            else
                            {
                                // recursivecall is false, so every segment is appended to the same
                                // bezier path.
                                ApplyPathCommand(movecoord, presentCommand, ref bezierpath, pathCoordinateList, false);

                                // For the four curve commands the list is kept. ApplyPathCommand
                                // cuts it to four values for its repeating forms, and the next
                                // command reads those as the previous control and end points.
                                if (presentCommand != EmbeddedStrings.DecodeString(-668369515) &&
                                    presentCommand != EmbeddedStrings.DecodeString(-668384587) &&
                                    presentCommand != EmbeddedStrings.DecodeString(-668369531) &&
                                    presentCommand != EmbeddedStrings.DecodeString(-668369223))
                                {
                                    pathCoordinateList = new List<float>();
                                }

                                // The new current point is a clone of the last control point, so
                                // later changes to it do not alter the path.
                                if (bezierpath.ControlPoints.Count > 0)
                                {
                                    movecoord = bezierpath.ControlPoints[bezierpath.ControlPoints.Count - 1].Clone();
                                }
                            }
                        }

                        presentCommand = valueHolder;
                        horizontalVerticalCount = 0;
                        isPathcommand = true;
                    }
                    else
                    {
                        // The message is built from a resource format with the element's line
                        // number, the attribute name and the element name, then added to the
                        // shared error list; parsing continues.
                        errormessage = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString01(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                        ErrorInformationInstance.ErrorInformation.Add(errormessage);
                        isValid = false;
                    }
                }
                else
                {
                    // All values alternate between the X and Y axes by their position, as every
                    // supported command takes pairs.
                    if (horizontalVerticalCount == 0)
                    {
                        pathValueCoordinate = ConvertLength(svgAttribute.Values[pathcounter], Axis.X);
                        horizontalVerticalCount++;
                    }
                    else
                    {
                        pathValueCoordinate = ConvertLength(svgAttribute.Values[pathcounter], Axis.Y);
                        horizontalVerticalCount = 0;
                    }

                    pathCoordinateList.Add(pathValueCoordinate);
                }
            }

            // The pending command is applied only if no unsupported token was seen.
            if (isValid && isPathcommand)
            {
                ApplyPathCommand(movecoord, presentCommand, ref bezierpath, pathCoordinateList, false);
            }
        }

        /// <summary>
        /// Determines whether the command is command or not.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>
        ///   <c>true</c> if the specified command is command; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsCommandToken(string command)
        {
            // A token is a command when its first character is a letter; "-3.5" or "12" are
            // values. Tokens must be non-empty, since Substring(0, 1) throws on an empty string.
            bool checkValue = false;
            char isCommand = Convert.ToChar(command.Substring(0, 1), CultureInfo.CurrentCulture);

            if (char.IsLetter(isCommand))
            {
                checkValue = true;
            }

            return checkValue;
        }

        /// <summary>
        /// Sets the points of a curve command.
        /// </summary>
        /// <param name="current">The current point.</param>
        /// <param name="bezierpath">The bezierpath.</param>
        /// <param name="command">The command.</param>
        /// <param name="pointlist">The pointlist.</param>
        /// <param name="newCommand">if set to <c>true</c> [new command].</param>
        /// <returns>List of bezier paths.</returns>
        private static IList<IxtadorBezierPath> ApplyCurveCommand(IxtadorPoint current, ref IxtadorBezierPath bezierpath, string command, IList<float> pointlist, bool newCommand)
        {
            IList<IxtadorBezierPath> list = new List<IxtadorBezierPath>();
            int lightIndex;
            IxtadorPoint currentPoint;

            // Absolute form: every pair of values becomes a control point with Y flipped, so six
            // values give three points, and one connection mode follows them.
            if (command == EmbeddedStrings.DecodeString(-668383984))
            {
                // The current point and a connection mode are added only while the path holds
                // fewer than four points, which starts a path.
                if (bezierpath.ControlPoints.Count < 4)
                {
                    bezierpath.ControlPoints.Add(current);
                    bezierpath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                }

                for (int i = 0; i < pointlist.Count - 1; i = i + 2)
                {
                    IxtadorPoint cPoint = new IxtadorPoint(pointlist[i], FlipY(pointlist[i + 1]));
                    bezierpath.ControlPoints.Add(cPoint);
                }

                bezierpath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                list.Add(bezierpath);
            }
            else if (command == EmbeddedStrings.DecodeString(-668379472))
            {
                // The relative form uses the same start rule, but each pair is an offset from the
                // same unflipped current point; pairs are not chained.
                if (bezierpath.ControlPoints.Count < 4)
                {
                    bezierpath.ControlPoints.Add(current);
                    bezierpath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                }

                currentPoint = current.Clone();
                currentPoint.Y = FlipY(currentPoint.Y);

                for (int i = 0; i < pointlist.Count - 1; i = i + 2)
                {
                    IxtadorPoint cPoint = new IxtadorPoint(currentPoint.X + pointlist[i], FlipY(currentPoint.Y + pointlist[i + 1]));
                    bezierpath.ControlPoints.Add(cPoint);
                }

                bezierpath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                list.Add(bezierpath);
            }
            else if (command == EmbeddedStrings.DecodeString(-668382875))
            {
                // Smooth forms: an empty path receives the current point twice, so there are two
                // points to reflect from.
                if (bezierpath.ControlPoints.Count == 0)
                {
                    bezierpath.ControlPoints.Add(current);
                    bezierpath.ControlPoints.Add(current);
                    bezierpath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                }

                if (bezierpath.ControlPoints.Count >= 2)
                {
                    // With newCommand set, each group of four values creates a separate path that
                    // starts at the previous path's last point. bezierpath becomes a clone of that
                    // path so the next group reflects off it, and every new path goes into the
                    // result.
                    if (newCommand)
                    {
                        // Groups are read as control X, control Y, end X, end Y; an incomplete
                        // trailing group is ignored, so ten values give groups at 0 and 4 only.
                        for (int i = 0; i < pointlist.Count - 3; i = i + 4)
                        {
                            IxtadorBezierPath newPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
                            newPath.ControlPoints.Add(bezierpath.ControlPoints[bezierpath.ControlPoints.Count - 1].Clone());
                            newPath.ConnectionModes.Add(BezierConnectionMode.Symmetric);

                            IxtadorPoint tempPoint = ReflectPoint(bezierpath.ControlPoints[bezierpath.ControlPoints.Count - 2], bezierpath.ControlPoints[bezierpath.ControlPoints.Count - 1]);
                            newPath.ControlPoints.Add(tempPoint);

                            IxtadorPoint cPoint = new IxtadorPoint(pointlist[i], FlipY(pointlist[i + 1]));
                            newPath.ControlPoints.Add(cPoint);

                            cPoint = new IxtadorPoint(pointlist[i + 2], FlipY(pointlist[i + 3]));
                            newPath.ControlPoints.Add(cPoint);

                            newPath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                            bezierpath = (IxtadorBezierPath)newPath.Clone();
                            list.Add(newPath);
                        }
                    }
                    else
                    {
                        // Otherwise each group appends three points to the same path, reflecting
                        // from its last two points, and the path is listed once.
                        for (int i = 0; i < pointlist.Count - 3; i = i + 4)
                        {
                            lightIndex = bezierpath.ControlPoints.Count;
                            IxtadorPoint tempPoint = ReflectPoint(bezierpath.ControlPoints[lightIndex - 2], bezierpath.ControlPoints[lightIndex - 1]);
                            bezierpath.ControlPoints.Add(tempPoint);

                            IxtadorPoint cPoint = new IxtadorPoint(pointlist[i], FlipY(pointlist[i + 1]));
                            bezierpath.ControlPoints.Add(cPoint);

                            cPoint = new IxtadorPoint(pointlist[i + 2], FlipY(pointlist[i + 3]));
                            bezierpath.ControlPoints.Add(cPoint);

                            bezierpath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                        }

                        list.Add(bezierpath);
                    }
                }
            }
            else if (command == EmbeddedStrings.DecodeString(-668383814))
            {
                // The relative smooth form adds each offset to the unflipped previous end point
                // and then flips the sum.
                if (bezierpath.ControlPoints.Count == 0)
                {
                    bezierpath.ControlPoints.Add(current);
                    bezierpath.ControlPoints.Add(current);
                    bezierpath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                }

                if (bezierpath.ControlPoints.Count >= 2)
                {
                    if (newCommand)
                    {
                        for (int i = 0; i < pointlist.Count - 3; i = i + 4)
                        {
                            IxtadorBezierPath newPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
                            // This branch reads fixed indices 2 and 3 of the previous path, where
                            // the absolute branch reads the last two; they are the same points
                            // when the path holds exactly four.
                            newPath.ControlPoints.Add(bezierpath.ControlPoints[3].Clone());
                            newPath.ConnectionModes.Add(BezierConnectionMode.Symmetric);

                            currentPoint = bezierpath.ControlPoints[3].Clone();
                            currentPoint.Y = FlipY(currentPoint.Y);

                            IxtadorPoint prePoint = ReflectPoint(bezierpath.ControlPoints[2], bezierpath.ControlPoints[3]);

                            newPath.ControlPoints.Add(prePoint);

                            IxtadorPoint cPoint1 = new IxtadorPoint(currentPoint.X + pointlist[i], FlipY(currentPoint.Y + pointlist[i + 1]));
                            newPath.ControlPoints.Add(cPoint1);

                            IxtadorPoint cPoint2 = new IxtadorPoint(currentPoint.X + pointlist[i + 2], FlipY(currentPoint.Y + pointlist[i + 3]));
                            newPath.ControlPoints.Add(cPoint2);

                            newPath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                            bezierpath = (IxtadorBezierPath)newPath.Clone();
                            list.Add(newPath);
                        }
                    }
                    else
                    {
                        // Appends to the same path, but the list receives that path once per
                        // group, so eight values list it twice.
                        for (int i = 0; i < pointlist.Count - 3; i = i + 4)
                        {
                            lightIndex = bezierpath.ControlPoints.Count;
                            currentPoint = bezierpath.ControlPoints[lightIndex - 1].Clone();
                            currentPoint.Y = FlipY(currentPoint.Y);

                            IxtadorPoint prePoint = ReflectPoint(bezierpath.ControlPoints[lightIndex - 2], bezierpath.ControlPoints[lightIndex - 1]);
                            bezierpath.ControlPoints.Add(prePoint);

                            IxtadorPoint cPoint1 = new IxtadorPoint(currentPoint.X + pointlist[i], FlipY(currentPoint.Y + pointlist[i + 1]));
                            bezierpath.ControlPoints.Add(cPoint1);

                            IxtadorPoint cPoint2 = new IxtadorPoint(currentPoint.X + pointlist[i + 2], FlipY(currentPoint.Y + pointlist[i + 3]));
                            bezierpath.ControlPoints.Add(cPoint2);

                            bezierpath.ConnectionModes.Add(BezierConnectionMode.Symmetric);
                            list.Add(bezierpath);
                        }
                    }
                }
            }

            // Empty when the command matches none of the four forms.
            return list;
        }

        /// <summary>
        /// Finds the element with the given id and converts it into shapes.
        /// </summary>
        /// <param name="svgElement">The svg element to search.</param>
        /// <param name="id">The id of the element.</param>
        /// <returns>The shapes of the found element.</returns>
        private IList<IxtadorShape> FindShapesById(Writers.Svg.SvgElement svgElement, string id)
        {
            // Searches depth first with parents before children and returns the shapes of the
            // first element whose id matches and that yields shapes. A match that converts to an
            // empty list lets the search go on among later siblings.
            IList<IxtadorShape> shapeList = new List<IxtadorShape>();

            if (svgElement.Id == id)
            {
                shapeList = ConvertElement(svgElement);
            }
            else if (svgElement.ElementList.Count > 0)
            {
                foreach (Writers.Svg.SvgElement childSvgElement in svgElement.ElementList)
                {
                    shapeList = FindShapesById(childSvgElement, id);

                    if (shapeList.Count > 0)
                    {
                        break;
                    }
                }
            }

            return shapeList;
        }

        /// <summary>
        /// Updates all the Y values in the entities by FlipY(YValue).
        /// </summary>
        /// <param name="shape">IxtadorShape object.</param>
        /// <returns>The updated IxtadorShape object.</returns>
        private IxtadorShape ConvertShapeCoordinates(IxtadorShape shape)
        {
            float yvalue;
            float flippedvalue;
            float incrementvalue;
            IxtadorEllipticalArc ellpArc;
            IxtadorLine line;
            IxtadorBezierPath bezierpath;
            IxtadorGroup newgroup;
            IxtadorText text;
            IxtadorImage image;

            // Point-based types are flipped point by point; path types are moved as a whole by the
            // difference between their flipped and original reference Y. For example, if FlipY
            // maps 10 to 90, the shape moves by 80.
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Polyline:
                    ConvertPointsY(((IxtadorPolyline)shape).Vertices);
                    break;
                case IxtadorShapeType.EllipticalArc:
                    ellpArc = (IxtadorEllipticalArc)shape;
                    // Only the center is flipped; the other arc values are left as they are.
                    ellpArc.CenterPoint.Y = FlipY(ellpArc.CenterPoint.Y);
                    break;

                case IxtadorShapeType.Line:
                    line = (IxtadorLine)shape;
                    line.StartPoint.Y = FlipY(line.StartPoint.Y);
                    line.EndPoint.Y = FlipY(line.EndPoint.Y);
                    break;

                case IxtadorShapeType.BezierPath:
                    bezierpath = (IxtadorBezierPath)shape;

                    // An empty bezier path is left unchanged, since the move is based on its base
                    // point.
                    if (bezierpath.ControlPoints.Count > 0)
                    {
                        yvalue = bezierpath.BasePoint.Y;
                        flippedvalue = FlipY(yvalue);
                        incrementvalue = flippedvalue - yvalue;
                        shape.Move(0.0f, incrementvalue);
                    }

                    break;

                case IxtadorShapeType.Path:
                    yvalue = ((IxtadorPath)shape).StartPointOfPath.Y;
                    flippedvalue = FlipY(yvalue);

                    incrementvalue = flippedvalue - yvalue;
                    shape.Move(0.0f, incrementvalue);
                    break;
                case IxtadorShapeType.Group:
                    // The returned shape is a new group that holds the converted children, not the
                    // original group object.
                    newgroup = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);

                    foreach (IxtadorShape nextshape in ((IxtadorGroup)shape).ShapeList)
                    {
                        newgroup.ShapeList.Add(ConvertShapeCoordinates(nextshape));
                    }

                    shape = newgroup;
                    break;
                case IxtadorShapeType.Text:
                    text = (IxtadorText)shape;
                    // Text location is replaced through SetLocation with a new point rather than
                    // edited in place.
                    text.SetLocation(new IxtadorPoint(text.Location.X, FlipY(text.Location.Y)));
                    break;
                case IxtadorShapeType.Image:
                    image = (IxtadorImage)shape;
                    image.Location.Y = FlipY(image.Location.Y);
                    break;
                // Ink lines and any type not listed are returned unchanged.
                case IxtadorShapeType.InkLine:
                    break;
                default:
                    break;
            }

            return shape;
        }

        /// <summary>
        /// Flips the y values of the points.
        /// </summary>
        /// <param name="verticesList">List of points.</param>
        private static void ConvertPointsY(IList<IxtadorPoint> verticesList)
        {
            // Points are changed in place, so every list that shares these point objects sees the
            // flipped values.
            foreach (IxtadorPoint point in verticesList)
            {
                point.Y = FlipY(point.Y);
            }
        }
    }
}
