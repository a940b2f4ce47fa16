/*
 * Converts parsed SVG elements into drawing shapes: container elements with text, path elements,
 * images and use references each become a list of shapes that then receive CSS style and any
 * transform attribute. ReadElement publishes its text setting and CSS class to reader fields so
 * nested conversions inherit them, and StoreElementShapes fills the id dictionary that
 * ReadUseElement checks before it searches the root elements. ReadPathElement counts token kinds
 * in the d attribute to pick one of several path parsers. Helper methods split attribute strings
 * into tokens, check the declared SVG version, pick the document unit, and rescale or offset the
 * shapes of the first layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Writers.Svg;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Geometry;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Framework.Util;
using Ixtador.Conversion.Files.Readers.Svg;
using Ixtador.Framework.Shapes.Styling;

#pragma warning disable 1591

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// The SVG File Reader
    /// </summary>
    public sealed partial class SvgReader : FileReader, IDisposable
    {
        #region Methods

        #region Private Methods

        /// <summary>
        /// Converts an element that mixes text and child elements into shapes. Text nodes are split
        /// into per-character settings that build up until a child element yields shapes. After all
        /// children are read, the collected shapes get the merged class style and then the
        /// element's transform. The method also overwrites the reader fields textSetting and
        /// currentCssClass, which stay set after it returns.
        /// </summary>
        private IList<IxtadorShape> ReadElement(SvgElement element)
        {
            IList<IxtadorShape> shapeList = new List<IxtadorShape>();
            IxtadorPoint point = new IxtadorPoint();
            bool canContinue = true;
            bool isFirstRotation = false;
            SvgAttribute transformAttribute = null;
            string letter = string.Empty;
            // The starting class is the inherited one. A class on the class stack takes priority
            // over it; otherwise the style sheet is looked up by element name.
            CssClass cssClass = currentCssClass;
            CssClass tempCssClass = new CssClass(element.Name);
            // The method works on a clone, so the reader's shared setting changes only at the
            // assignment below. The text height is reset to 14 px, converted to points on the
            // height axis, whatever height was inherited.
            CharacterSetting tempCharacterSetting = textSetting.Clone();
            tempCharacterSetting.TextHeight = ConvertToPoints(new ValueInfo("14", "px"), Axis.Height) ;
            List<IxtadorShape> shapes = new List<IxtadorShape>();
            // ReadGeometryAttributes fills these order lists. They are then passed unchanged to
            // child conversion and to text building.
            List<float> pathOrder = new List<float>();
            List<float> styleOrder = new List<float>();
            List<float> fillRuleOrder = new List<float>();
            List<float> clipRuleOrder = new List<float>();
            List<CharacterSetting> characterSettingList = new List<CharacterSetting>();
            if (classStack.Count > 0)
            {
                // The innermost class, which is the last entry on the stack, wins.
                cssClass = classStack[classStack.Count - 1];
            }
            else if (!styleSheet.IsEmpty())
            {
                cssClass = styleSheet.FindClass(element.Name);
            }

            point.Y = FlipY(point.Y);
            // Reads the element's own attributes into the order lists and a temporary class, and
            // captures the transform attribute. A false result skips all child processing, so an
            // empty list is returned.
            canContinue = ReadGeometryAttributes(element.Attributes, pathOrder, styleOrder, fillRuleOrder, clipRuleOrder, ref tempCssClass, ref transformAttribute, ref isFirstRotation);
            // Attributes declared on the element are merged with the inherited class.
            cssClass = MergeCssClasses(cssClass, tempCssClass);


            if (cssClass.Properties != null && cssClass.Properties.Count > 0)
            {
                // Text styling can also stop processing. Its result replaces the one from
                // ReadGeometryAttributes.
                canContinue = ApplyTextStyle(cssClass, tempCharacterSetting, styleOrder);
            }

            // Publishing the setting and class to reader fields lets nested conversions inherit
            // them.
            textSetting = tempCharacterSetting.Clone();
            currentCssClass = cssClass;
            // Reset because ReadGeometryAttributes may have set it by reference. From here on it
            // means that a text node or child element has already been seen.
            isFirstRotation = false;
            if (canContinue)
            {
                foreach (SvgElement svgElement in element.ElementList)
                {
                    
                    if (svgElement.NodeType == XmlNodeType.Text)
                    {
                        letter = svgElement.Value;
                        // Non-breaking spaces are removed from the text.
                        letter = letter.Replace("\u00A0", string.Empty);
                        // Every text node after the first item seen gets a leading space. For
                        // example, text A, then a child element, then text B yields characters for
                        // A and for a space followed by B.
                        if (isFirstRotation)
                        {
                           letter = ' ' + letter;
                        }

                        isFirstRotation = true;
                        // SplitTextCharacters appends to characterSettingList, which keeps growing
                        // until a child produces shapes.
                        SplitTextCharacters(letter, tempCharacterSetting, characterSettingList, cssClass);
                    }
                    else
                    {
                        // The pending character settings are handed to the child conversion
                        // together with the child element.
                        shapeList = ConvertElementShapes(svgElement, tempCharacterSetting, characterSettingList, pathOrder, styleOrder, fillRuleOrder, clipRuleOrder);
                        if (shapeList.Count > 0)
                        {

                            // Once a child yields shapes, the character list is replaced, because
                            // its contents were already passed to ConvertElementShapes.
                            AppendShapes(shapes, shapeList);
                            shapeList = new List<IxtadorShape>();
                            characterSettingList = new List<CharacterSetting>();
                            isFirstRotation = true;
                        }
                        else
                        {
                            isFirstRotation = true;
                        }
                    }
                }
                
                // Text left over after the last shape-producing child is built here. The single &
                // evaluates both sides but acts as a logical and on bools.
                if (isFirstRotation & characterSettingList.Count > 0)
                {
                    shapes.AddRange(BuildTextShapes(pathOrder, styleOrder, fillRuleOrder, clipRuleOrder, characterSettingList));
                }
               
                // Every collected shape, whether from children or from text, gets the element's
                // style first and then its transform. ApplyShapeAttribute may return another
                // instance, so the list slot is replaced.
                for (int i = 0; i < shapes.Count; i++)
                {
                    ApplyStyle(cssClass, shapes[i], element.Name, element.LineNo);
                    if (transformAttribute != null)
                    {
                        shapes[i] = ApplyShapeAttribute(shapes[i], transformAttribute, element);
                    }
                }

            }
           
            return shapes;
        }

        /// <summary>
        /// Turns a path element into shapes. The tokens of the d attribute are counted by kind, and
        /// the counts pick the parser. Other attributes with values become style properties or the
        /// transform, and both are applied after parsing.
        /// </summary>
        private IList<IxtadorShape> ReadPathElement(SvgElement element)
        {
            IList<IxtadorShape> shapeList = new List<IxtadorShape>();
            // Counters for token kinds in d: move commands, C or c, S or s, and several groups
            // compared against embedded strings.
            int moveCount = 0;
            int borderLineStyleCount = 0;
            int solidLineStyleCount = 0;
            int colorCount = 0;
            int pathProperty = 0;
            int cssCount = 0;
            int shapeCount = 0;
            int i = 0;

            SvgAttribute transformAttribute = null;

            CssClass cssClass = new CssClass(element.Name);
            foreach (SvgAttribute attribute in element.Attributes)
            {
                // Attributes without values are ignored, including an empty d, so the result can
                // be an empty list.
                if (attribute.Values.Count > 0)
                {
                    switch (attribute.Name)
                    {
                        case "d":
                            // Counting stops early once a token of the pathProperty group is found
                            // or a second token of the colorCount group appears. Either outcome
                            // already leads to ParsePathAttribute below, so further counting is
                            // not needed.
                            for (i = 0; i < attribute.Values.Count; i++)
                            {
                                ValueInfo valueInfo = attribute.Values[i];
                                string token = valueInfo.AttributeValue;
                                if (token == "m" || token == "M")
                                {
                                    moveCount++;
                                }
                                else if (token == "c" || token == "C")
                                {
                                    solidLineStyleCount++;
                                }
                                else if (token == "S" || token == "s")
                                {
                                    borderLineStyleCount++;
                                }
                                else if (token == "rgba"
                                         || token == EmbeddedStrings.DecodeString(-668383095)
                                         || token == EmbeddedStrings.DecodeString(-668383976)
                                         || token == EmbeddedStrings.DecodeString(-668381487)
                                         || token == EmbeddedStrings.DecodeString(-668369183)
                                         || token == EmbeddedStrings.DecodeString(-668384000)
                                         || token == EmbeddedStrings.DecodeString(-668383992)
                                         || token == EmbeddedStrings.DecodeString(-668369291))
                                {
                                    pathProperty++;
                                }
                                else if (token == EmbeddedStrings.DecodeString(-668369407)
                                         || token == EmbeddedStrings.DecodeString(-668379488))
                                {
                                    colorCount++;
                                }
                                else if (token == EmbeddedStrings.DecodeString(-668369515)
                                         || token == EmbeddedStrings.DecodeString(-668384587))
                                {
                                    shapeCount++;
                                }
                                else if (token == EmbeddedStrings.DecodeString(-668369531)
                                         || token == EmbeddedStrings.DecodeString(-668369223))
                                {
                                    cssCount++;
                                }
                                if (pathProperty > 0 || colorCount > 1)
                                {
                                    break;
                                }
                            } 
                            
                            // Parser choice. For example, the tokens M, C, C give
                            // solidLineStyleCount 2 and every other count except moveCount 0, so
                            // the third branch builds a Bezier path with ParsePathData.
                            if (pathProperty > 0)
                            {
                                shapeList = ParsePathAttribute(attribute, element.LineNo);
                                break;
                            }
                            else if (colorCount == 1 && solidLineStyleCount == 0 && borderLineStyleCount == 0 && shapeCount == 0 && cssCount == 0)
                            {
                                shapeList.Add(ParseSpecialShape(attribute));
                                break;
                            }
                            else if (colorCount == 0 && shapeCount == 0 && cssCount == 0)
                            {
                                // This branch applies only when curve commands are present. A d
                                // with only move commands falls through to ParsePathAttribute.
                                if (solidLineStyleCount > 0 || borderLineStyleCount > 0)
                                {
                                    var shape1 = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
                                    ParsePathData(shape1, attribute, element);
                                    // The path is kept only if parsing added control points to it.
                                    if (shape1 != null && shape1.ControlPoints.Count > 0)
                                    {
                                        shapeList.Add(shape1);
                                    }
                                    break;
                                }

                            }
                            else if (colorCount == 0 && solidLineStyleCount == 0 && borderLineStyleCount == 0)
                            {
                                // Shape or CSS group tokens, with no curve or colour tokens, go to
                                // ParsePathData2.
                                if (shapeCount > 0 || cssCount > 0)
                                {
                                    var shape1 = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
                                    ParsePathData2(shape1, attribute, element);
                                    if (shape1 != null && shape1.ControlPoints.Count > 0)
                                    {
                                        shapeList.Add(shape1);
                                    }
                                    break;
                                }
                            }
                            
                                // Any mix not handled above falls back to the general parser, for
                                // example colour tokens together with curve commands.
                                shapeList = ParsePathAttribute(attribute, element.LineNo);
                                break;

                        case "transform":
                            transformAttribute = attribute;
                            break;
                        default:
                            // Every other attribute that has values becomes a style property.
                            cssClass.Properties.Add(attribute);
                            break;
                    }
                }
            }
            // Style is applied only when such properties exist, and always before the transform.
            if (cssClass.Properties.Count > 0)
            {
                for (int j = 0; j < shapeList.Count; j++)
                {
                    ApplyStyle(cssClass, shapeList[j], element.Name, element.LineNo);
                }
                
            }
            if (transformAttribute != null)
            {
                for (int j = 0; j < shapeList.Count; j++)
                {
                    shapeList[j] = ApplyShapeAttribute(shapeList[j], transformAttribute, element);
                }
            }
            return shapeList;
        }

        /// <summary>
        /// Assigns the values to BezierPath.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="attribute">The attribute.</param>
        /// <param name="element">The element.</param>
        private IxtadorBezierPath ParsePathData(IxtadorBezierPath shape, SvgAttribute attribute,
                                                     SvgElement element)
        {
            // Holds the numbers read since the last command. They are applied when the next curve
            // command or the end of the data is reached.
            IList<float> pathValues = new List<float>();
            string letter = string.Empty;
            bool isValidValue = true;
            bool isLineDrawingCompleted = true;
            float value;
            IxtadorPoint startPoint = new IxtadorPoint();
            IList<IxtadorBezierPath> bezierPaths = new List<IxtadorBezierPath>();
            // Alternates between 0 and 1, so numbers are read as x, y pairs: even positions on the
            // width axis and odd positions on the height axis.
            int rotation = 0;
            for (int i = 0; i < attribute.Values.Count; i++)
            {
                string currentValue = attribute.Values[i].AttributeValue;
                if (IsCommandToken(currentValue))
                {
                    // A move only records its letter. Its coordinates are used when the next curve
                    // command arrives.
                    if (currentValue == "m" || currentValue == "M")
                    {
                        letter = currentValue;
                        rotation = 0;
                        isLineDrawingCompleted = true;
                    }
                    else if (currentValue == "C" || currentValue == "c" || currentValue == "s" || currentValue == "S")
                    {
                        if (isLineDrawingCompleted)
                        {
                            // After a move, the first two numbers become the start point, with Y
                            // flipped; for example, M 10 20 C gives a start point of (10,
                            // FlipY(20)). At least two numbers must follow the move, because they
                            // are read by index.
                            if (letter == "m" || letter == "M")
                            {
                                startPoint.X = pathValues[0];
                                startPoint.Y = FlipY(pathValues[1]);
                                pathValues = new List<float>();
                            }
                            else
                            {
                                // Otherwise, the previous segment is applied, and its last control
                                // point becomes the start of the next segment, so the segments
                                // chain together.
                                bezierPaths = ApplyCurveCommand(startPoint, ref shape, letter, pathValues, false);
                                if (shape.ControlPoints.Count > 0)
                                {
                                    startPoint = shape.ControlPoints[shape.ControlPoints.Count - 1].Clone();
                                }
                                pathValues = new List<float>();
                            }
                        }
                        letter = currentValue;
                        rotation = 0;
                        isLineDrawingCompleted = true;
                    }
                    else
                    {
                        // Any other command token is reported with the line number, attribute name
                        // and element name, and marks the data invalid. The numbers that follow
                        // still build up.
                        string errorMessage = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString03(),
                                                            element.LineNo, attribute.Name, element.Name);
                        ErrorInformationInstance.ErrorInformation.Add(errorMessage);
                        isValidValue = false;
                    }
                }
                else
                {
                    if (rotation == 0)
                    {
                        // A number is converted on the axis given by its position in the pair.
                        value = ConvertLength(attribute.Values[i], Axis.Width);
                        rotation++;
                    }   
                    else
                    {
                        value = ConvertLength(attribute.Values[i], Axis.Height);
                        rotation = 0;
                    }
                    pathValues.Add(value);
                }
            }
            // The last pending segment is applied only when no invalid command was seen.
            if (isValidValue && isLineDrawingCompleted != false)
            {
                bezierPaths = ApplyCurveCommand(startPoint, ref shape, letter, pathValues, false);
            }
            else if (shape.ControlPoints.Count == 0 && bezierPaths.Count > 0)
            {
                // With invalid data and no control points, the first result is cleared, so null is
                // returned.
                bezierPaths[0] = null;
            }

            // Returns the first path produced, or null if none was produced.
            return bezierPaths.Count > 0 ? bezierPaths[0] : null;
        }

        /// <summary>
        /// Converts each child element and registers, under its id, the shapes of every child that
        /// has one, so that use elements can find them. Children without an id are converted but
        /// not stored.
        /// </summary>
        private void StoreElementShapes(SvgElement element)
        {
           
            string id = null;
            IList<IxtadorShape> shapeList = new List<IxtadorShape>();
            foreach (SvgElement svgElement in element.ElementList)
            {
                shapeList = ConvertElement(svgElement);
                if (!string.IsNullOrEmpty(svgElement.Id))
                {
                    id = svgElement.Id;
                    shapesById.Add(id, shapeList);
                }
            }
        }

        /// <summary>
        /// Builds an image shape from its position, size and link attributes. Embedded base64 data
        /// is decoded into a bitmap. A file link is resolved against the SVG file's folder and
        /// loaded through LoadImageShapes. Any other case is reported as an error and yields no
        /// image.
        /// </summary>
        private IList<IxtadorShape> ReadImage(SvgElement element)
        {
            var ixtadorImage = (IxtadorImage)ShapeFactory.CreateShape(IxtadorShapeType.Image);
            SvgAttribute transformAttribute = null;
            CssClass cssClass = new CssClass(element.Name);
            string imageData = string.Empty;
            string base64Data = string.Empty;

            List<IxtadorShape> shapeList = new List<IxtadorShape>();
            IList<IxtadorShape> pathShapes = new List<IxtadorShape>();
            foreach (SvgAttribute attribute in element.Attributes)
            {
                if (attribute.Values.Count <= 0)
                {
                    continue;
                }
                // Attributes with this name are skipped completely, so they do not become style
                // properties.
                if (attribute.Name == EmbeddedStrings.DecodeString(-668374537))
                {
                    continue;
                }
                switch (attribute.Name)
                {
                    case "x":
                        ixtadorImage.Location.X = ConvertLength(attribute.Values[0], Axis.Width);
                        break;
                    case "y":
                        // Y is flipped here. The image height is subtracted after the loop, so the
                        // attribute order does not matter.
                        ixtadorImage.Location.Y = FlipY(ConvertLength(attribute.Values[0], Axis.Height));
                        break;
                    case "width":
                        // Width and height are both converted on the diagonal axis, not on their
                        // own axes.
                        ixtadorImage.ImageWidth = ConvertLength(attribute.Values[0], Axis.Diagonal);
                        break;
                    case "height":
                        ixtadorImage.ImageHeight = ConvertLength(attribute.Values[0], Axis.Diagonal);
                        break;
                    case "xlink:href":
                        imageData = attribute.Values[0].AttributeValue;
                        // For a data URI, everything after the first comma is the payload; for
                        // example, data:image/png;base64,AAAA keeps AAAA. imageData is cleared so
                        // the file branch is not taken.
                        if (imageData.IndexOf("base64,", StringComparison.Ordinal) != -1)
                        {
                            base64Data = imageData.Substring(imageData.IndexOf(',') + 1);
                            imageData = string.Empty;
                        }
                        else
                        {
                            // Otherwise, the link is taken as relative to the SVG file's folder. A
                            // rooted link stays unchanged, because Path.Combine returns its second
                            // argument when that argument is rooted.
                            imageData = Path.Combine(Path.GetDirectoryName(filePath), imageData);
                        }
                        break;
                    case "transform":
                        transformAttribute = attribute;
                        break;
                    default:
                        cssClass.Properties.Add(attribute);
                        break;
                }
            }
            // Moves the location down by the height, for example y 10 and height 30 give FlipY(10)
            // minus 30.
            ixtadorImage.Location.Y = ixtadorImage.Location.Y - ixtadorImage.ImageHeight;
            if (!string.IsNullOrEmpty(base64Data))
            {
                // Invalid base64 makes Convert.FromBase64String throw a FormatException, which is
                // not caught here.
                var imageBytes = Convert.FromBase64String(base64Data);
                MemoryStream ms = null;
                try
                {
                    ms = new MemoryStream(imageBytes);
                    // The decoded bitmap is copied into a new Bitmap before the source is
                    // disposed. A Bitmap made from a stream depends on that stream, so the copy
                    // lets the stream be closed.
                    using (var sourceBitmap = new Bitmap(ms))
                    {
                        ixtadorImage.ImageData = new Bitmap(sourceBitmap);
                    }
                }
                finally
                {
                    if (ms != null) ms.Close();
                }
            }
            else if (!string.IsNullOrEmpty(imageData) && File.Exists(imageData))
            {
                // LoadImageShapes gets the image by reference and may replace or clear it. If it
                // is cleared, its returned shapes are used further down.
                pathShapes = LoadImageShapes(imageData, ref ixtadorImage, element, transformAttribute, cssClass);
                
            }
            else
            {
                // Neither embedded data nor an existing file is available. The error names the
                // line and the path, which is empty for a data URI with nothing after the comma,
                // and no image is produced.
                var errorMessage = string.Format(CultureInfo.InvariantCulture,
                                                 ResourceStrings.GetString19(), element.LineNo, imageData);
                ErrorInformationInstance.ErrorInformation.Add(errorMessage);
                ixtadorImage = null;
            }
            // With a transform, the transformed shape is styled and returned directly, so here the
            // style is applied after the transform.
            if (transformAttribute != null && ixtadorImage != null)
            {
                IxtadorShape path = ApplyShapeAttribute(ixtadorImage, transformAttribute, element);
                ApplyStyle(cssClass, path, element.Name, element.LineNo);
                shapeList.Add(path);
                return shapeList;
            }
            if (ixtadorImage != null)
            {
                ApplyStyle(cssClass, ixtadorImage, element.Name, element.LineNo);
                shapeList.Add(ixtadorImage);
            }
            else
            {
                // When the image was cleared, the shapes returned by LoadImageShapes are used as
                // they are.
                shapeList.AddRange(pathShapes);
            }
            return shapeList;
        }

        /// <summary>
        /// Resolves a use element's reference to shapes, copies them, offsets them by x and y, and
        /// scales them uniformly to fit the given width or height. The referenced shapes come first
        /// from the id dictionary and otherwise from a search of the root elements.
        /// </summary>
        private IList<IxtadorShape> ReadUseElement(SvgElement element)
        {
            string id = null;
            float x = 0;
            float y = 0;
            float width = 0;
            float height = 0;
            float factorX = 1;
            float factorY = 1;
            IList<IxtadorShape> shapeList = new List<IxtadorShape>();
            IList<IxtadorShape> shapeCollectionList = new List<IxtadorShape>();
            IxtadorShape shape = null;
            CssClass cssClass = new CssClass(element.Name);
            SvgAttribute transformAttribute = null;
            foreach (SvgAttribute attribute in element.Attributes)
            {
              
                // Each handled attribute must have at least one value, because Values[0] is read
                // without a check.
                switch (attribute.Name)
                {
                    case "xlink:href":
                        id = attribute.Values[0].AttributeValue;
                        // The leading character is dropped, so #logo becomes logo. An empty href
                        // makes Substring throw.
                        id = id.Substring(1);
                        break;
                    case "x":
                        x = ConvertLength(attribute.Values[0], Axis.Width);
                        break;
                    case "y":
                        y = ConvertLength(attribute.Values[0], Axis.Height);
                        break;
                    case "width":
                        width = ConvertLength(attribute.Values[0], Axis.Diagonal);
                        break;
                    case "height":
                        height = ConvertLength(attribute.Values[0], Axis.Diagonal);
                        break;
                    case "transform":
                       transformAttribute = attribute;
                        break;
                    default:
                        cssClass.Properties.Add(attribute);
                        break;
                }
            }

            if (id != null && shapesById.ContainsKey(id))
            {
                shapeCollectionList = (IList<IxtadorShape>) shapesById[id];
            }
            else if (id != null)
            {
                // Each root element is searched in turn, and the search stops at the first one
                // that yields shapes.
                foreach (SvgElement rootElement in Elements)
                {
                    shapeCollectionList = FindShapesById(rootElement, id);
                    if (shapeCollectionList.Count > 0)
                    {
                        break;
                    }
                }
            }
            if (shapeCollectionList != null)
            {
                var boundaryRectangle = new IxtadorRectangle();
                // Boundary fills the rectangle and reports whether a boundary exists. Without one,
                // both factors stay at 1.
                bool isBoundarySet = ShapeUtil.Boundary(shapeCollectionList, boundaryRectangle);
                if (isBoundarySet)
                {
                    // For example, a width of 50 over a boundary 100 wide gives 0.5, while a
                    // height of 0 keeps 1. The smaller factor is then used for both axes, giving
                    // 0.5 and 0.5, so the aspect ratio is kept.
                    if (width != 0)
                    {
                        factorX = width / boundaryRectangle.Width;
                    }
                    if (height != 0)
                    {
                        factorY = height / boundaryRectangle.Height;
                    }
                    if (factorX < factorY)
                    {
                        factorY = factorX;
                    }
                    else
                    {
                        factorX = factorY;
                    }
                }
                for (int i = 0; i < shapeCollectionList.Count; i++)
                {
                    shape = shapeCollectionList[i].Clone();
                    // The offset is applied between two ConvertShapeCoordinates calls, the same
                    // pattern that ScaleShapes uses around scaling.
                    shape = ConvertShapeCoordinates(shape);
                    shape.Move(x, y);
                    shape = ConvertShapeCoordinates(shape);
                    // Scaling comes after the move and is skipped when both factors are 1.
                    if (factorX != 1 || factorY != 1)
                    {
                        shape.Scale(factorX, factorY);
                    }
                    shapeList.Add(shape);
                }
            }
            if (shapeList.Count > 0)
            {
                for (int i = 0; i < shapeList.Count; i++)
                {
                     // Here the transform comes first and the style second, which is the reverse
                     // of the order in ReadPathElement.
                     if (transformAttribute != null)
                     {
                         shapeList[i] =   ApplyShapeAttribute(shapeList[i], transformAttribute, element);
                     }
                     ApplyStyle(cssClass, shapeList[i], element.Name, element.LineNo);
                }
            }
            return shapeList;
        }

       

        /// <summary>
        /// Accepts versions 1.0 and 1.1. Any other value, including null, raises the
        /// unsupported-version event with the supported list. If ContinueReading is false
        /// afterwards, readingAborted is set and a FileReadingException is thrown.
        /// </summary>
        private void CheckFileVersion(string version)
        {
            string versionNo = version;

            bool matchVersion = false;
            switch (versionNo)
            {
                case "1.1":
                    matchVersion = true;
                    break;
                case "1.0":
                    matchVersion = true;
                    break;
            }

            // The declared version is recorded before the check, so it is stored even when reading
            // is aborted.
            fileInformation.FileVersion = version;
            if (!matchVersion)
            {
                var unSupported = new UnsupportedVersionEventArgs();
                var supportedVersionNumbers = new List<string>();
                supportedVersionNumbers.Add("1.1");
                supportedVersionNumbers.Add("1.0");
                unSupported.SupportedVersions = supportedVersionNumbers;
                unSupported.FileVersion = version;
                unSupported.SetCanContinueReading(true);
                OnUnsupportedVersionFound(unSupported);
                if (!unSupported.ContinueReading)
                {
                    readingAborted = true;
                    string exceptionMessage =
                        string.Format(CultureInfo.InvariantCulture.NumberFormat, ResourceStrings.GetString21(), version);
                    throw new FileReadingException(exceptionMessage);
                }
            }
        }

      

        /// <summary>
        /// Splits the value of the path attribute.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="array">The array.</param>
        private static void SplitIntoTokens(string value, IList<string> array)
        {
            // These three strings collect the current number, word and colour. A token is emitted
            // when the kind of character changes.
            string numberString = string.Empty;
            string attributeString = string.Empty;
            string colorString = string.Empty;
            bool isHexaDecimal = false;
            bool isExponential = false;
            // The letters accepted as hex digits while a # colour is being read.
            var hexaDecimals = new List<char>(new[]
                                                  {
                                                      'A', 'B', 'C', 'D', 'E', 'F', 'a', 'b', 'c', 'd', 'e', 'f'
                                                  });
            for (int i = 0; i < value.Length; i++)
            {
                var character = Convert.ToChar(value.Substring(i, 1), CultureInfo.InvariantCulture);
                if (Char.IsLetter(character))
                {
                    // A letter ends a pending number unless it is E or e, which may start an
                    // exponent; for example, 10L gives 10 and then starts the word L.
                    if (!string.IsNullOrEmpty(numberString) && character != 'E' && character != 'e')
                    {
                        array.Add(numberString);
                        numberString = string.Empty;
                    }

                    // Inside a colour, hex letters join the colour, so #ff0 stays a single token.
                    if (isHexaDecimal && hexaDecimals.Contains(character))
                    {
                        colorString += character.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // An E right after digits marks an exponent. It is also kept in the word
                        // in case no character follows.
                        if (character == 'E' || character == 'e')
                        {
                            if (!string.IsNullOrEmpty(numberString))
                            {
                                isExponential = true;
                                attributeString += character.ToString(CultureInfo.InvariantCulture);
                                continue;
                            }
                        }
                        // Other letters extend the current word and end both the colour and
                        // exponent states. The colour string is never reset and is emitted only
                        // once, at the end of the input.
                        attributeString += character.ToString(CultureInfo.InvariantCulture);
                        isHexaDecimal = false;
                        isExponential = false;
                    }
                }
                else
                {
                    // In colour mode, every non-letter, including digits, spaces and commas, is
                    // added to the colour.
                    if (isHexaDecimal)
                    {
                        colorString += character.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (character == '#')
                    {
                        isHexaDecimal = true;
                        colorString += character.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (isExponential)
                    {
                        // The character after an exponent E is joined to the number as e plus that
                        // character, so 1E-5 becomes 1e-5, and the provisional E word is dropped.
                        numberString += 'e';
                        numberString += character.ToString();
                        isExponential = false;
                        if (!string.IsNullOrEmpty(attributeString))
                        {
                            attributeString = string.Empty;
                        }
                    }
                    else
                    {
                        switch (character)
                        {
                            case '#':
                                break;
                            // After digits, a minus starts a new number, so 10-5 gives 10 and -5.
                            case '-':
                                if (!string.IsNullOrEmpty(numberString))
                                {
                                    array.Add(numberString);
                                    numberString = string.Empty;
                                    numberString += character.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (!string.IsNullOrEmpty(attributeString))
                                {
                                    // After a word, a minus followed by a letter stays in the
                                    // word. Otherwise, the word is emitted and the minus starts a
                                    // number. The next character is read here, so input that ends
                                    // with a word and then a minus throws.
                                    var nextChar = Convert.ToChar(value.Substring(i + 1, 1),
                                                                  CultureInfo.CurrentCulture);

                                    if (Char.IsLetter(nextChar))
                                    {
                                        attributeString += character.ToString(CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        // The word RGB, in any case, is emitted as the two tokens
                                        // rgba and 0.
                                        if (attributeString.ToUpperInvariant() == "RGB")
                                        {
                                            array.Add("rgba");
                                            array.Add("0");
                                        }
                                        else
                                        {
                                            array.Add(attributeString);
                                        }
                                        attributeString = string.Empty;
                                        numberString += character.ToString(CultureInfo.InvariantCulture);
                                    }
                                }
                                else
                                {
                                    numberString += character.ToString(CultureInfo.InvariantCulture);
                                }
                                break;
                            // Backslash and percent stay in the current word, so 50% gives the
                            // tokens 50 and %.
                            case '\\':
                                attributeString += character.ToString(CultureInfo.InvariantCulture);
                                break;
                            case '%':
                                attributeString += character.ToString(CultureInfo.InvariantCulture);
                                break;
                            case '$':
                            default:
                                // Any other non-letter, including digits, dots, spaces and commas,
                                // first ends a pending word and is then appended to the number. So
                                // 10 20 stays one token, and 3px4 gives 3, px and 4.
                                if (!string.IsNullOrEmpty(attributeString))
                                {
                                    if (attributeString.ToUpperInvariant() == "RGB")
                                    {
                                        array.Add("rgba");
                                        array.Add("0");
                                    }
                                    else
                                    {
                                        array.Add(attributeString);
                                    }
                                    attributeString = string.Empty;
                                }
                                numberString += character.ToString(CultureInfo.InvariantCulture);
                                break;
                        }
                    }
                }
            }
            // Leftovers are flushed in a fixed order (number, then word, then colour), whatever
            // their order in the input.
            if (!string.IsNullOrEmpty(numberString))
            {
                array.Add(numberString);
            }

            if (!string.IsNullOrEmpty(attributeString))
            {
                if (attributeString.ToUpperInvariant() == "RGB")
                {
                    array.Add("rgba");
                    array.Add("0");
                }
                else
                {
                    array.Add(attributeString);
                }

            }
            if (!string.IsNullOrEmpty(colorString))
            {
                array.Add(colorString);
            }
        }

        /// <summary>
        /// Scales every shape on the first layer by scaleX and scaleY, between two
        /// ConvertShapeCoordinates calls. It does nothing when both factors are 1. The returned
        /// references are not written back, so the layer list keeps the same shape objects.
        /// </summary>
        private void ScaleShapes()
        {
            if (scaleX != 1 || scaleY != 1)
            {
                for (int i = 0; i < DocumentOfShapes.LayerList[0].ShapeList.Count; i++)
                {

                    IxtadorShape shape = DocumentOfShapes.LayerList[0].ShapeList[i];
                    shape = ConvertShapeCoordinates(shape);
                    shape.Scale(scaleX, scaleY);
                    shape = ConvertShapeCoordinates(shape);
                }
            }
        }

        private void GroupAndMoveShapes()
        {
            // Moves all shapes on the first layer by offsetX and offsetY through a group built
            // from them. The group itself is not added to the document.
            var ixtadorGroup = (IxtadorGroup) ShapeFactory.CreateShape(IxtadorShapeType.Group);
            ixtadorGroup.AddShapes(DocumentOfShapes.LayerList[0].ShapeList);
            ixtadorGroup.Move(offsetX, offsetY);
        }

        /// <summary>
        /// Sets the document units.
        /// </summary>
        /// <param name="fromUnit">The unit of the file.</param>
        /// <param name="toUnit">The target unit.</param>
        private void SetDocumentUnits(string fromUnit, string toUnit)
        {
            string units = fromUnit;
            switch (units)
            {
                // An empty unit is treated the same as px.
                case "":

                    DocumentOfShapes.Units = new Unit(UnitType.ncs, 90, "m");
                    break;
                case "px":

                    DocumentOfShapes.Units = new Unit(UnitType.ncs, 90, "m");
                    break;
                case "in":

                    DocumentOfShapes.Units = new Unit(UnitType.Ft);
                    break;
                case "mm":

                    DocumentOfShapes.Units = new Unit(UnitType.ncs, 90, "cm");
                    break;
                case "pt":

                    DocumentOfShapes.Units = new Unit(UnitType.ncs, 72, "in");
                    break;
                case "pc":

                    DocumentOfShapes.Units = new Unit(UnitType.ncs, 6, "cm");
                    break;
                case "cm":
                    DocumentOfShapes.Units = new Unit(UnitType.Meter);
                    break;
                default:
                    // An unlisted unit equal to this embedded string selects a custom unit. Any
                    // other unknown unit leaves the document units unchanged.
                    if (units == EmbeddedStrings.DecodeString(-668384595))
                    {
                        DocumentOfShapes.Units = new Unit(UnitType.Custom);
                    }
                    break;
            }
            // The resulting unit is also recorded in the file information. For an unknown unit,
            // this is whatever the document already held.
            fileInformation.UnitOfFile = DocumentOfShapes.Units;
        }

        #endregion

        #endregion
    }
}
