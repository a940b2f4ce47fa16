/*
 * Turns the parsed SVG element tree into Ixtador shapes and places them on the first layer of the
 * document. ConvertElements walks the elements and hands each one to ConvertElement, which picks a
 * converter by element name. Each converter reads the geometry attributes, gathers the remaining
 * attributes into a temporary CssClass, and then styles the result through ApplyStyle and
 * ApplyShapeAttribute. ConvertGroup calls back into ConvertElement for its children and keeps
 * inherited styling on the shared classStack and appliedClasses lists, pushing before the children
 * are converted and popping afterwards. ApplyElementStyle reads the root size and viewBox and sets
 * the shared offset and scale fields, and isFirstPass limits the scale to being set once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Readers.Svg;
using Ixtador.Conversion.Files.Writers.Svg;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Conversion.Files.Readers {
    public sealed partial class SvgReader : FileReader, IDisposable {

        #region SVG Reader Processing
        /// <summary>
        /// Walks Elements in order and stops early when the reader context reports cancellation;
        /// with a null FileReaderContext the loop can't be cancelled. The font substitution step
        /// after the loop still runs after a cancel, using the missing fonts gathered so far.
        /// </summary>
        private void ConvertElements() {
            // Reassigned for every element; it is null for the root svg and style elements, which
            // produce no shapes.
            IList<IxtadorShape> shapeCollection = null;

            foreach (SvgElement svgElement in Elements) {
                if (FileReaderContext != null) {
                    if (FileReaderContext.IsCanceled) {
                        break;
                    }
                }
                // A converter may yield null in place of a shape, for example for a zero-sized
                // rect or a hidden or empty group, so both the list and each entry are
                // null-checked.
                shapeCollection = ConvertElement(svgElement);

                if (shapeCollection != null) {
                    foreach (IxtadorShape item in shapeCollection) {
                        if (item != null) {
                            // Thickness is forced to 0 on every top-level shape after its
                            // converter and styling have run, so any thickness set during
                            // conversion is overwritten here.
                            item.Thickness = 0;
                            // All converted shapes go into layer 0 in element order, so the layer
                            // list must already hold at least one layer.
                            DocumentOfShapes.LayerList[0].ShapeList.Add(item);
                        }
                    }
                }
            }

            //call handle to font substitution event if all fonts are not loaded
            if (missingFonts != null && missingFonts.Count > 0) {
                // FontSubstitution receives the fonts that could not be loaded together with
                // unprocessedTexts.
                FontSubstitution fontSubstitution = new FontSubstitution(missingFonts, unprocessedTexts);
                // The handler ignores the sender and forwards only the event arguments to
                // OnUnavailableFontsSubstituting.
                fontSubstitution.FontSubstituting += (sender, e) => OnUnavailableFontsSubstituting(e);
                // The substitution is queued in Processors rather than invoked here.
                Processors.Add(fontSubstitution);
            }
        }

        //This method is for switch case process to extract each element and convert it to respective IxtadorShape.
        //Param 1: SvgElement instance.
        private IList<IxtadorShape> ConvertElement(SvgElement svgElement) {
            // Matching is exact and case-sensitive on the element name; any name not listed falls
            // through the switch and returns the empty list created below.
            string name = svgElement.Name;
            // Single-shape converters add exactly one entry, which can be null, so callers must
            // skip null entries.
            IList<IxtadorShape> returnShapeList = new List<IxtadorShape>();

            switch (name) {
                case "svg":
                    returnShapeList = null; //This is the first element of the xml.
                    //no need to process it.
                    break;
                case "g":
                    returnShapeList.Add(ConvertGroup(svgElement));
                    break;
                case "line":
                    returnShapeList.Add(ConvertLine(svgElement));
                    break;
                case "rect":
                    returnShapeList.Add(ConvertRect(svgElement));
                    break;
                case "circle":
                    returnShapeList.Add(ConvertCircle(svgElement));
                    break;
                case "ellipse":
                    returnShapeList.Add(ConvertEllipse(svgElement));
                    break;
                case "polyline":
                    returnShapeList.Add(ConvertPolyline(svgElement));
                    break;
                case "polygon":
                    returnShapeList.Add(ConvertPolygon(svgElement));
                    break;
                case "defs":
                    // defs, path, use and image each produce a whole list, so the prepared list is
                    // replaced rather than appended to.
                    returnShapeList = ReadElement(svgElement);
                    break;
                case "path":
                    returnShapeList = ReadPathElement(svgElement);
                    break;
                case "style":
                    // StoreElementShapes is called only for its side effects; the style element
                    // yields no shapes, so null is returned.
                    StoreElementShapes(svgElement);
                    returnShapeList = null;
                    break;
                case "use":
                    returnShapeList = ReadUseElement(svgElement);
                    break;
                case "image":
                    returnShapeList = ReadImage(svgElement);
                    break;
                // Gradient definitions fall through with the empty list, so they add nothing here
                // and are not reported as errors.
                case "radialGradient":
                case "linearGradient":
                    break;
            }

            // Returns null for svg and style, an empty list for gradients and unlisted names, and
            // otherwise what the converter produced.
            return returnShapeList;
        }

        //Process each SvgElement single instance recieved.
        //Param 1: SvgElement instance.
        private void ApplyElementStyle(SvgElement svgElement) {
            // Reads the root element's width, height, viewBox, style and preserveAspectRatio, then
            // derives the document scale and offsets. The sizes start at 1, so a missing attribute
            // leaves a divisor of 1 rather than 0 in the scale formulas below.
            float splitedValue;
            float widthAttributeValue = 1;
            float heightAttributeValue = 1;
            float viewBoxHeight = 1;
            float viewBoxWidth = 1;
            string viewBoxWidthUnit = string.Empty;
            string viewBoxHeightUnit = string.Empty;
            bool isNonDisplayable = false;
            bool isSizeDefined = false;
            bool isViewBoxDefined = false;
            bool isAspectRatioPreserved = true;

            //For each attribute within the element extract Width,Height of the file and viewbox information.
            foreach (SvgAttribute svgAttribute in svgElement.Attributes) {

                // Attributes without any parsed value are skipped, so an empty width keeps its
                // default of 1 and does not count as a defined size.
                if (svgAttribute.Values.Count <= 0) {
                    continue;
                }

                switch (svgAttribute.Name) {
                    // viewBox values are read by position as min-x, min-y, width and height, so
                    // four values are expected; a value that fails to parse leaves its field
                    // unchanged.
                    case "viewBox":
                        //Check if SVG view port specification is used.
                        ValueInfo info = svgAttribute.Values[0];
                        if (float.TryParse(info.AttributeValue, out splitedValue)) {
                            offsetX = splitedValue;
                        }
                        info = svgAttribute.Values[1];
                        if (float.TryParse(info.AttributeValue, out splitedValue)) {
                            offsetY = splitedValue;
                        }
                        info = svgAttribute.Values[2];
                        if (float.TryParse(info.AttributeValue, out splitedValue)) {
                            viewBoxWidth = splitedValue;
                            // lastUnitScale and lastScale keep the viewBox width and height; the
                            // height is also pushed onto numericValues, whose last entry sets
                            // offsetY at the end of this method.
                            lastUnitScale = viewBoxWidth;
                        }
                        info = svgAttribute.Values[3];
                        if (float.TryParse(info.AttributeValue, out splitedValue)) {
                            viewBoxHeight = splitedValue;
                            numericValues.Add(viewBoxHeight);
                            lastScale = viewBoxHeight;
                        }
                        // Set even when some of the four values failed to parse.
                        isViewBoxDefined = true;
                        break;
                    case "width":
                        ValueInfo strWidthInfo = svgAttribute.Values[0];
                        string strWidthInfoAttributeValue;
                        // Only a parsable number marks the size as defined; a negative value is
                        // reported with one message but still counts as defined, while 0 is
                        // reported with another and marks the root as not displayable.
                        if (float.TryParse(strWidthInfo.AttributeValue, out splitedValue)) {
                            widthAttributeValue = splitedValue;
                            if (widthAttributeValue < 0) {
                                strWidthInfoAttributeValue = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString04(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(strWidthInfoAttributeValue);
                            } else if (widthAttributeValue == 0) {
                                isNonDisplayable = true;
                                strWidthInfoAttributeValue = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString05(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(strWidthInfoAttributeValue);
                            }
                            isSizeDefined = true;
                        }
                        // The unit is taken from the first value even when the number failed to
                        // parse, and is passed to SetDocumentUnits below.
                        ValueInfo wVI = svgAttribute.Values[0];
                        viewBoxWidthUnit = wVI.Unit;
                        break;
                    case "height":
                        // The same checks as for width, applied to the height.
                        ValueInfo strHeightInfo = svgAttribute.Values[0];
                        string strHeightInfoAttributeValue;
                        if (float.TryParse(strHeightInfo.AttributeValue, out splitedValue)) {
                            heightAttributeValue = splitedValue;
                            if (heightAttributeValue < 0) {
                                strHeightInfoAttributeValue = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString04(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(strHeightInfoAttributeValue);
                            } else if (heightAttributeValue == 0) {
                                isNonDisplayable = true;
                                strHeightInfoAttributeValue = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString05(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(strHeightInfoAttributeValue);
                            }
                            isSizeDefined = true;
                        }
                        ValueInfo hVI = svgAttribute.Values[0];
                        viewBoxHeightUnit = hVI.Unit;
                        break;
                    case "style":
                        string strStyle = svgAttribute.Values[0].AttributeValue;
                        // The inline style string only goes to CheckFileVersion; it is not
                        // otherwise applied here.
                        CheckFileVersion(strStyle);
                        break;
                    case "preserveAspectRatio":
                        // Any value other than none, including alignment keywords, keeps the
                        // aspect ratio preserved.
                        if (svgAttribute.Values[0].AttributeValue == "none")
                            isAspectRatioPreserved = false;
                        else
                            isAspectRatioPreserved = true;
                        break;
                }
            }

            // When readingAborted is set, units and scales stay as they were, but the offsets
            // below are still recalculated.
            if (!readingAborted) {
                SetDocumentUnits(viewBoxWidthUnit, viewBoxHeightUnit);

                // A zero width or height skips this block without clearing isFirstPass, so a later
                // call can still set the scale.
                if (!isNonDisplayable && isFirstPass) {
                    // viewBoxHeight is still 1 when no viewBox height was parsed, or when it
                    // parsed to exactly 1, and then the height attribute is pushed so that
                    // numericValues gains an entry for offsetY.
                    if (viewBoxHeight == 1) {
                        numericValues.Add(heightAttributeValue);
                    }

                    // With no parsable width or height, the viewBox sizes themselves become the
                    // scale; with no viewBox either, both scales become 1.
                    if (!isSizeDefined) {
                        //Svg file width and height attributes not read, hence
                        //setting this to the same value as view port width 
                        //and height.
                        scaleX = viewBoxWidth;
                        scaleY = viewBoxHeight;
                    } else if (isViewBoxDefined) {
                        // When a size is defined but no viewBox exists, scaleX and scaleY are left
                        // unchanged.
                        if (!isAspectRatioPreserved) {
                            // With preserveAspectRatio none, each axis gets its own factor; both
                            // lengths are converted along Axis.Horizontal.
                            scaleX = ConvertLength(new ValueInfo(widthAttributeValue.ToString(CultureInfo.InvariantCulture)), Axis.Horizontal) / viewBoxWidth;
                            scaleY = ConvertLength(new ValueInfo(heightAttributeValue.ToString(CultureInfo.InvariantCulture)), Axis.Horizontal) / viewBoxHeight;
                        } else if (widthAttributeValue >= heightAttributeValue) {
                            scaleY = ConvertLength(new ValueInfo(heightAttributeValue.ToString(CultureInfo.InvariantCulture)), Axis.Horizontal) / viewBoxHeight;
                            scaleX = scaleY;
                        } else {
                            scaleX = ConvertLength(new ValueInfo(widthAttributeValue.ToString(CultureInfo.InvariantCulture)), Axis.Horizontal) / viewBoxWidth;
                            scaleY = scaleX;
                        }
                    }

                    // Cleared so later calls keep the scale chosen here.
                    isFirstPass = false;
                }
            }

            // The viewBox origin is converted on every call, even when the scale block above was
            // skipped.
            offsetX = ConvertLength(new ValueInfo(offsetX.ToString(CultureInfo.InvariantCulture)), Axis.Horizontal);
            offsetY = FlipY(ConvertLength(new ValueInfo(offsetY.ToString(CultureInfo.InvariantCulture)), Axis.Vertical));

            // offsetY ends as the last value pushed onto numericValues times scaleY, so
            // numericValues must hold at least one entry when this runs. Example: a viewBox height
            // of 500 with scaleY 0.5 gives 250.
            offsetY = numericValues[numericValues.Count - 1] * scaleY;
        }

        //The LINE element is defined by two points, (x1, y1) and (x2, y2). The (x1, y1) point is the start of the line, 
        //and the (x2, y2) point is the end of the line. If the x1, y1, x2, y2 attributes are not set then the line 
        //by default goes from (0,0) to (0,0). 
        //If any attributes are received with unit param like cm is received analyse them.
        //Process attributes for reading element input.
        private IxtadorShape ConvertLine(SvgElement svgElement) {
            // Builds a line from x1, y1, x2, y2; each coordinate goes through ConvertLength and
            // each y through FlipY.
            IxtadorLine returnLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            SvgAttribute strokeAttributeReference = null;
            bool isStrokeAttrPresent = false;
            // Both points start at (0, 0) rather than at FlipY(0) as the other converters do, so
            // an omitted y1 or y2 stays at raw 0.
            returnLine.StartPoint = new IxtadorPoint(0, 0);
            returnLine.EndPoint = new IxtadorPoint(0, 0);

            //Set a temporary property of the class.
            CssClass currentElementCssClass = new CssClass(svgElement.Name);

            // Attributes are handled in document order, so if a coordinate appears twice, the
            // later value wins.
            foreach (SvgAttribute item in svgElement.Attributes) {
                if (item.Values.Count > 0) {
                    switch (item.Name) {
                        case "x1":
                            returnLine.StartPoint.X = ConvertLength(item.Values[0], Axis.Horizontal);
                            break;
                        case "y1":
                            returnLine.StartPoint.Y = FlipY(ConvertLength(item.Values[0], Axis.Vertical));
                            break;
                        case "x2":
                            returnLine.EndPoint.X = ConvertLength(item.Values[0], Axis.Horizontal);
                            break;
                        case "y2":
                            returnLine.EndPoint.Y = FlipY(ConvertLength(item.Values[0], Axis.Vertical));
                            break;
                        // Stroke is kept out of the CSS class and applied by ApplyShapeAttribute
                        // after ApplyStyle; with several stroke attributes only the last is used.
                        case "stroke":
                            strokeAttributeReference = item;
                            isStrokeAttrPresent = true;
                            break;
                        // Every other attribute becomes a property of the temporary class named
                        // after the element, which ApplyStyle then resolves against the line.
                        default:
                            currentElementCssClass.Properties.Add(item);
                            break;
                    }
                }
            }

            //Since CSS Attribute class list cannot hold all attributes hence I have a temporary
            // instance to the class and based on the Element-Class pair values
            //add them to the list.
            ApplyStyle(currentElementCssClass, returnLine, svgElement.Name, svgElement.LineNo);
            // The shape returned by ApplyShapeAttribute is cast back to IxtadorLine, so it must be
            // of the same kind it was given.
            if (isStrokeAttrPresent) {
                returnLine = (IxtadorLine)ApplyShapeAttribute(returnLine, strokeAttributeReference, svgElement);
            }
            return returnLine;
        }

        /// <summary>
        /// Converts a g element and its children into one group, or returns null when the group is
        /// hidden by display none or ends up with no shapes. Its own attributes, the stylesheet's g
        /// and defs classes and the last class on classStack are merged into one class, which is
        /// pushed while the children are converted and popped afterwards, so nested groups inherit
        /// styling.
        /// </summary>
        private IxtadorGroup ConvertGroup(SvgElement svgElement) {
            IxtadorGroup returnGroup = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            IList<IxtadorShape> shapeCollection = null;
            //Temporary CSS Attribute list for extracting values.
            CssClass newCssClass = new CssClass("g");
            // Replaced by the stylesheet's g class when a stylesheet exists; otherwise it stays
            // empty and the merge below is skipped.
            CssClass defsGroupCssClass = new CssClass("g");
            // Holds the group's stroke attribute, which stays out of the merged class and is
            // applied to the finished group; with several stroke attributes the last one is kept.
            SvgAttribute finalSVGAttribute = null;
            // Set when this call pushes onto classStack, so that only its own entry is removed at
            // the end.
            bool isStrokeValuePresent = false;
            // Set when this call adds to appliedClasses, so that the removal at the end stays
            // balanced.
            bool isDefs = false;
            bool displayable = true;
            CssClass editCSSSVGAttribute = new CssClass("defs");

            foreach (SvgAttribute svgAttribute in svgElement.Attributes) {
                if (svgAttribute.Values.Count > 0) {
                    if (svgAttribute.Name == "stroke") {
                        SvgAttribute strokeAttribute = svgAttribute;
                        finalSVGAttribute = strokeAttribute;
                        continue;
                    }
                    newCssClass.Properties.Add(svgAttribute);
                }
            }

            //Read the defs and group classes from the stylesheet.
            if (!styleSheet.IsEmpty()) {
                // The stylesheet's defs and g classes replace the empty defaults created above.
                editCSSSVGAttribute = styleSheet.FindClass("defs");
                defsGroupCssClass = styleSheet.FindClass("g");
            }

            //Merge the attributes and class listing.
            if (defsGroupCssClass.Properties != null && defsGroupCssClass.Properties.Count > 0 && newCssClass.Properties.Count > 0) {
                // Runs only when both the stylesheet g class and the element have properties; the
                // stylesheet class is passed first and the element's attributes second.
                newCssClass = MergeCssClasses(defsGroupCssClass, newCssClass);
            }

            //Update the DefsGroup List to reflect the current set of SVG attributes.
            if (newCssClass.Properties.Count > 0) {
                // Only a group with its own non-stroke attributes is folded into the defs class
                // and recorded in appliedClasses.
                editCSSSVGAttribute = MergeCssClasses(editCSSSVGAttribute, newCssClass);
                appliedClasses.Add(newCssClass);
                isDefs = true;
            }

            //Analyse the list of CSS Class group attributes evaluates in the file.
            if (classStack.Count > 0) {
                // The last entry of classStack is the most recently pushed class, which for a
                // nested group is the one pushed by its enclosing ConvertGroup call; it is passed
                // first to MergeCssClasses.
                editCSSSVGAttribute = MergeCssClasses(classStack[classStack.Count - 1], editCSSSVGAttribute);
            }

            //Append the Group Css class collection to the current CSS attribute and add them up.
            if (editCSSSVGAttribute.Properties != null && editCSSSVGAttribute.Properties.Count > 0) {
                // Pushed before the children are converted, so nested ConvertGroup calls find it
                // as the last entry and merge it into their own class.
                classStack.Add(editCSSSVGAttribute);
                isStrokeValuePresent = true;
            }

            if (newCssClass.Properties != null && newCssClass.Properties.Count > 0) {
                foreach (SvgAttribute svgAttribute in newCssClass.Properties) {
                    if (svgAttribute.Name == "display" && svgAttribute.Values.Count > 0) {
                        // The display values are scanned in pairs for a display entry followed by
                        // none; an odd trailing value is not checked.
                        for (int i = 0; i < svgAttribute.Values.Count - 1; i += 2) {
                            if (svgAttribute.Values[i].AttributeValue == "display") {
                                if (svgAttribute.Values[i + 1].AttributeValue == "none") {
                                    displayable = false;
                                    // A hidden group returns null without converting its children,
                                    // and the caller skips that null entry.
                                    returnGroup = null;
                                    break;
                                }
                            }
                        }
                    }

                    // Stops scanning the remaining properties once the group is known to be
                    // hidden.
                    if (displayable == false) {
                        break;
                    }
                }
            }

            if (displayable) {
                IxtadorShape ixtadorShape;
                // Each child goes back through ConvertElement, so a nested g reaches this method
                // again with classStack already holding this group's class.
                foreach (SvgElement item in svgElement.ElementList) {
                    //if any of the shape creating method calls return null
                    //the definition of the group is faulty in the file
                    //hence checking for null before adding.
                    shapeCollection = ConvertElement(item);
                    if (shapeCollection != null) {
                        foreach (IxtadorShape shape in shapeCollection) {
                            if (shape != null) {
                                // Null lists and null shapes from faulty or hidden children are
                                // dropped, so the group holds only real shapes.
                                returnGroup.ShapeList.Add(shape);
                            }
                        }
                    }
                }

                if (finalSVGAttribute != null) {
                    // The stroke is applied to the whole group after its children are added, and
                    // the result is cast back to IxtadorGroup.
                    ixtadorShape = ApplyShapeAttribute(returnGroup, finalSVGAttribute, svgElement);
                    returnGroup = (IxtadorGroup)ixtadorShape;
                }

                // A group whose children all came back null or empty is returned as null rather
                // than as an empty group.
                if (returnGroup.ShapeList.Count == 0) {
                    returnGroup = null;
                }
            }

            //If A Css Style Applied Group is created remove the styling from the Group attributes 
            //pointer.
            if (isStrokeValuePresent && classStack.Count > 0) {
                // Pops the entry this call pushed, whether or not the group was displayable, which
                // keeps classStack balanced across the recursion.
                classStack.RemoveAt(classStack.Count - 1);
            }

            if (isDefs && appliedClasses.Count > 0) {
                // Removes the class this call added to appliedClasses, for the same balance.
                appliedClasses.RemoveAt(appliedClasses.Count - 1);
            }

            return returnGroup;
        }

        //Each rectangle element has attributes that define its position and size, plus a set of optional attributes that style it.
        //A rectangle with rounded corners is returned as a path, otherwise as a closed polyline.
        //Param 1: SvgElement instance.
        private IxtadorShape ConvertRect(SvgElement svgElement) {
            // Builds a rectangle as a closed four-vertex polyline, or as a path from
            // CreateRoundedRectPath when rx or ry is present; a width or height of exactly 0
            // yields null.
            float width, height, radiusX, radiusY;
            SvgAttribute strokeAPI = null;
            IxtadorPoint cornerPoint = new IxtadorPoint();
            IxtadorPolyline returnPolyline;
            bool isStrokePresent = false;
            bool elementIsNull = false;
            bool isRounded = false;
            CssClass currentCssClass = new CssClass("rect");
            width = 0;
            height = 0;
            radiusX = 0;
            radiusY = 0;

            // The corner defaults to x 0 and a flipped y of 0, so an omitted x or y behaves as 0.
            cornerPoint = new IxtadorPoint(0, FlipY(0));
            returnPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            // The polyline manipulator is attached here; the rounded path returned below does not
            // get one from this method.
            returnPolyline.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Polyline);

            foreach (SvgAttribute svgAttribute in svgElement.Attributes) {
                if (svgAttribute.Values.Count > 0) {
                    string errorInfo;
                    switch (svgAttribute.Name) {
                        case "x":
                            cornerPoint.X = ConvertLength(svgAttribute.Values[0], Axis.Horizontal);
                            break;
                        case "y":
                            // Because y is flipped, the rectangle hangs downward from
                            // cornerPoint.Y, which is why the height is subtracted below.
                            cornerPoint.Y = FlipY(ConvertLength(svgAttribute.Values[0], Axis.Vertical));
                            break;
                        case "width":
                            width = ConvertLength(svgAttribute.Values[0], Axis.Horizontal);
                            // A negative width is reported but the rectangle is still built with
                            // it; only a width of exactly 0 suppresses the element.
                            if (width < 0) {
                                errorInfo = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString04(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(errorInfo);
                            } else if (width == 0) {
                                errorInfo = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString05(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(errorInfo);
                                elementIsNull = true;
                            }
                            break;
                        case "height":
                            height = ConvertLength(svgAttribute.Values[0], Axis.Vertical);
                            if (height < 0) {
                                errorInfo = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString04(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(errorInfo);
                            } else if (height == 0) {
                                errorInfo = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString05(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(errorInfo);
                                elementIsNull = true;
                            }
                            break;
                        case "rx":
                            // The presence of rx or ry alone selects the rounded path, even when
                            // the value is 0.
                            isRounded = true;
                            // Corner radii are converted along Axis.Diagonal, and a negative
                            // radius is reported.
                            radiusX = ConvertLength(svgAttribute.Values[0], Axis.Diagonal);
                            if (radiusX < 0) {
                                errorInfo = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString04(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(errorInfo);
                            }
                            break;
                        case "ry":
                            isRounded = true;
                            radiusY = ConvertLength(svgAttribute.Values[0], Axis.Diagonal);
                            if (radiusY < 0) {
                                errorInfo = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString04(), svgElement.LineNo, svgAttribute.Name, svgElement.Name);
                                ErrorInformationInstance.ErrorInformation.Add(errorInfo);
                            }
                            break;
                        // Stroke is held back and applied after ApplyStyle, as in ConvertLine; the
                        // last stroke attribute wins.
                        case "stroke":
                            strokeAPI = svgAttribute;
                            isStrokePresent = true;
                            break;
                        default:
                            currentCssClass.Properties.Add(svgAttribute);
                            break;
                    }
                }
            }

            // A zero-sized rectangle skips both shapes and returns null, which the callers of
            // ConvertElement skip.
            if (!elementIsNull) {
                if (isRounded) {
                    List<float> rectangleValues = new List<float>();
                    // ClampCornerRadii receives both radii by reference together with the width
                    // and height, and may change them before they are stored.
                    ClampCornerRadii(ref radiusX, ref radiusY, width, height);
                    // The six values are added in the order x, y, width, height, rx, ry;
                    // CreateRoundedRectPath takes them as one list, so this order must stay in
                    // step with it.
                    rectangleValues.Add(cornerPoint.X);
                    rectangleValues.Add(cornerPoint.Y);
                    rectangleValues.Add(width);
                    rectangleValues.Add(height);
                    rectangleValues.Add(radiusX);
                    rectangleValues.Add(radiusY);
                    IxtadorPath roundedPath = CreateRoundedRectPath(rectangleValues);
                    ApplyStyle(currentCssClass, roundedPath, svgElement.Name, svgElement.LineNo);
                    if (isStrokePresent) {
                        roundedPath = (IxtadorPath)ApplyShapeAttribute(roundedPath, strokeAPI, svgElement);
                    }
                    return roundedPath;
                }

                // The opposite corner is found by adding the width to x and subtracting the height
                // from the flipped y. Example: a corner at (10, 50) with width 30 and height 20
                // gives (40, 30).
                IxtadorPoint oppositePoint = new IxtadorPoint(cornerPoint.X + width, cornerPoint.Y - height);
                // Vertices go corner, lower-left, opposite corner, then upper-right: in the
                // example (10, 50), (10, 30), (40, 30), (40, 50).
                returnPolyline.Vertices.Add(cornerPoint);
                returnPolyline.Vertices.Add(new IxtadorPoint(cornerPoint.X, oppositePoint.Y));
                returnPolyline.Vertices.Add(oppositePoint);
                returnPolyline.Vertices.Add(new IxtadorPoint(oppositePoint.X, cornerPoint.Y));
                // Closed joins the last vertex back to the first, so the four vertices describe
                // all four sides without repeating the corner.
                returnPolyline.Closed = true;
                ApplyStyle(currentCssClass, returnPolyline, svgElement.Name, svgElement.LineNo);
                if (isStrokePresent)
                    returnPolyline = (IxtadorPolyline)ApplyShapeAttribute(returnPolyline, strokeAPI, svgElement);
            } else {
                returnPolyline = null;
            }
            return returnPolyline;
        }

        //Reads the circle element and returns a complete elliptical arc.
        //Param 1: SvgElement instance.
        private IxtadorShape ConvertCircle(SvgElement svgElement) {
            // Represents a circle as an elliptical arc with a full sweep, centred at cx, cy with r
            // as MajorLength; the defaults are a flipped origin and a radius of 0.
            IxtadorEllipticalArc circleShape = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            circleShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArc);
            circleShape.SweepAngle = (float)(2 * Math.PI); //=> 1 complete circle.
            circleShape.CenterPoint = new IxtadorPoint(0, FlipY(0));
            circleShape.MajorLength = 0;
            SvgAttribute strokeAPI = null;
            CssClass currentCssClass = new CssClass(svgElement.Name);
            IxtadorShape returnShape;

            foreach (SvgAttribute svgAttribute in svgElement.Attributes) {
                if (svgAttribute.Values.Count <= 0) {
                    continue;
                }

                switch (svgAttribute.Name) {
                    //Circle Center point X and Y.--> cx,cy
                    case "cx":
                        circleShape.CenterPoint.X = ConvertLength(svgAttribute.Values[0], Axis.Horizontal);
                        break;
                    case "cy":
                        circleShape.CenterPoint.Y = FlipY(ConvertLength(svgAttribute.Values[0], Axis.Vertical));
                        break;
                    case "r":
                        // r is converted along Axis.Diagonal; this method does not set
                        // RatioMinorMajor.
                        circleShape.MajorLength = ConvertLength(svgAttribute.Values[0], Axis.Diagonal);
                        break;
                    case "stroke":
                        // Only the last stroke attribute is kept.
                        strokeAPI = svgAttribute;
                        break;
                    default:
                        currentCssClass.Properties.Add(svgAttribute);
                        break;
                }
            }

            // Unlike ConvertLine and ConvertRect, the stroke is applied before ApplyStyle, and the
            // style goes onto the shape that ApplyShapeAttribute returned.
            if (strokeAPI != null) {
                returnShape = ApplyShapeAttribute(circleShape, strokeAPI, svgElement);
                ApplyStyle(currentCssClass, returnShape, svgElement.Name, svgElement.LineNo);
                return returnShape;
            }
            // Without a stroke attribute, only the CSS properties are applied.
            ApplyStyle(currentCssClass, circleShape, svgElement.Name, svgElement.LineNo);
            return circleShape;
        }

        //Creates an Ellipse by reading the attribute values 
        //from the SVG element.   
        //Param 1: SvgElement instance.
        private IxtadorShape ConvertEllipse(SvgElement svgElement) {
            // value holds the converted ry until the loop ends, and isRyPresent records whether ry
            // was given at all.
            float value = 0;
            bool isRyPresent = false;
            IxtadorEllipticalArc ellipticalArcShape;
            SvgAttribute strokeAPI = null;
            bool isStrokePresent = false;
            CssClass currentCssClass = new CssClass(svgElement.Name);
            ellipticalArcShape = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            // Uses the manipulator for ellipses along the height, not the plain elliptical arc
            // manipulator that ConvertCircle uses.
            ellipticalArcShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArcForEllipseAlongHeight);
            ellipticalArcShape.SweepAngle = (float)(2 * Math.PI); //=> 1 complete circle.
            ellipticalArcShape.CenterPoint = new IxtadorPoint(0, FlipY(0));
            ellipticalArcShape.MajorLength = 0;
            IxtadorShape returnEllipse;

            foreach (SvgAttribute svgAttribute in svgElement.Attributes) {
                if (svgAttribute.Values.Count > 0) {
                    switch (svgAttribute.Name) {

                        #region Parameter reading

                        case "cx":
                            ellipticalArcShape.CenterPoint.X = ConvertLength(svgAttribute.Values[0], Axis.Horizontal);
                            break;
                        case "cy":
                            ellipticalArcShape.CenterPoint.Y = FlipY(ConvertLength(svgAttribute.Values[0], Axis.Vertical));
                            break;
                        case "rx":
                            // rx always becomes MajorLength, so the ratio is ry relative to rx
                            // whichever is larger: rx 10 with ry 40 gives 4.
                            ellipticalArcShape.MajorLength = ConvertLength(svgAttribute.Values[0], Axis.Diagonal);
                            break;
                        case "ry":
                            value = ConvertLength(svgAttribute.Values[0], Axis.Diagonal);
                            // RatioMinorMajor divides ry by MajorLength once all attributes are
                            // read, so rx and ry may come in either order.
                            // Example: rx 40 and ry 10 give 0.25.
                            isRyPresent = true;
                            break;
                        case "stroke":
                            strokeAPI = svgAttribute;
                            isStrokePresent = true;
                            break;
                        default:
                            currentCssClass.Properties.Add(svgAttribute);
                            break;
                        #endregion

                    }
                }
            }

            // When ry is absent, RatioMinorMajor keeps the value the shape factory gave it.
            if (isRyPresent) {
                ellipticalArcShape.RatioMinorMajor = (value / ellipticalArcShape.MajorLength);
            }

            if (isStrokePresent) {
                // As in ConvertCircle, the stroke attribute is applied first and the CSS class
                // goes onto the returned shape.
                returnEllipse = ApplyShapeAttribute(ellipticalArcShape, strokeAPI, svgElement);
                ApplyStyle(currentCssClass, returnEllipse, svgElement.Name, svgElement.LineNo);
                return returnEllipse;
            }
            ApplyStyle(currentCssClass, ellipticalArcShape, svgElement.Name, svgElement.LineNo);
            return ellipticalArcShape;
        }

        //The POLYLINE element is used to create any shape that is made up of connected straight line segments.
        //Param 1: SvgElement instance.
        private IxtadorPolyline ConvertPolyline(SvgElement svgElement) {
            // Creates an open polyline and leaves reading the points and other attributes to
            // ReadPolyline.
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            // Passed by ref, so ReadPolyline may replace the instance, and whatever it leaves in
            // the variable is returned.
            ReadPolyline(ref polyline, svgElement, svgElement.Name);
            return polyline;
        }

        //The POLYGON element is used to create any closed shape that is made up of connected straight line segments.
        //Param 1: SvgElement instance.
        private IxtadorPolyline ConvertPolygon(SvgElement svgElement) {
            // Differs from ConvertPolyline only in marking the shape closed before ReadPolyline
            // runs, so the last point joins back to the first.
            IxtadorPolyline polygon = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            polygon.Closed = true;
            ReadPolyline(ref polygon, svgElement, svgElement.Name);
            return polygon;
        }
        #endregion

    }
}
