/*
 * Applies parsed SVG styling and transform functions to Ixtador shapes, and builds elliptical arcs
 * from SVG arc parameters. ApplyCssClass walks a class's properties, recursing into groups and
 * into other stylesheet classes the class refers to; cssClassesInUse is the state shared across
 * that recursion. ApplyTransform dispatches on the transform name, and its matrix case goes
 * through TransformShape, which decomposes circles into scale, rotate and move, re-samples arcs
 * and regular polygons into points, and hands other shapes to their own Transform. MergeCssClass
 * flattens a class's style and class references into one CssClass, and CreateArcFromParameters
 * converts endpoint arc parameters into a center-based arc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Writers.Svg;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Interfaces.Shape;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Util;
using Ixtador.Conversion.Files.Readers.Svg;
using Ixtador.Conversion.Files.Resources;

namespace Ixtador.Conversion.Files.Readers
{
    public sealed partial class SvgReader : FileReader, IDisposable
    {
        /// <summary>
        /// Holds the classes entered through nested class lookups in ApplyCssClass. Each Add there
        /// is paired with a Remove in a finally block, so the set is empty again once the outermost
        /// call returns, even if a nested call throws.
        /// </summary>
        private readonly HashSet<CssClass> cssClassesInUse = new HashSet<CssClass>();

        // Methods
        private void ApplyCssClass(CssClass _class, IxtadorShape _shape, int line)
        {
            IxtadorShape shape;
            string key;
            int rC = 0;
            int gC = 0;
            int bC = 0;
            int parsed;
            int num;

            // Children of a group get the class first, then the loop below also applies every
            // property to the group shape itself.
            if (_shape.ShapeType == IxtadorShapeType.Group)
            {
                foreach (IxtadorShape shape2 in ((IxtadorGroup)_shape).ShapeList)
                {
                    shape = shape2;
                    this.ApplyCssClass(_class, shape, line);
                }
            }
            // Properties are applied in list order, so a later property of the same kind
            // overwrites the effect of an earlier one on the shape.
            for (num = 0; num < _class.Properties.Count; num++)
            {
                string name = _class.Properties[num].Name;

                string str1 = name;
                if (name != null)
                {
                    // Property names missing from dictSvgStyleFunction are skipped silently; the
                    // number found selects one of the cases below.
                    if (!(dictSvgStyleFunction.TryGetValue(str1, out int num2)))
                    {
                        continue;
                    }

                    switch (num2)
                    {
                        case 0:
                            {
                                // Fill color.
                                if (_class.Properties[num].Values[0].AttributeValue == "rgb")
                                {
                                    // An rgb fill expects its three channel strings at value
                                    // positions 1 to 3, after the "rgb" token. For example "rgb",
                                    // "300", "20", "x" yields red 255, green 20 and blue 0.
                                    string rs = _class.Properties[num].Values[1].AttributeValue;
                                    string gs = _class.Properties[num].Values[2].AttributeValue;
                                    string bs = _class.Properties[num].Values[3].AttributeValue;

                                    if (int.TryParse(rs, out parsed))
                                    {
                                        rC = Math.Max(0, Math.Min(255, parsed));
                                    }
                                    if (int.TryParse(gs, out parsed))
                                    {
                                        gC = Math.Max(0, Math.Min(255, parsed));
                                    }
                                    if (int.TryParse(bs, out parsed))
                                    {
                                        bC = Math.Max(0, Math.Min(255, parsed));
                                    }

                                    // A channel that fails to parse keeps its value from an
                                    // earlier rgb fill of this class, or 0. Values are clamped
                                    // to 0 to 255, as CSS does.
                                    Color color = Color.FromArgb(rC, gC, bC);
                                    // The color goes through its HTML form and back, and the
                                    // resulting ARGB integer is what the shape stores.
                                    string htmlColor = ColorTranslator.ToHtml(color);
                                    _shape.Color = ColorTranslator.FromHtml(htmlColor).ToArgb();
                                }
                                else
                                {
                                    string colorName = _class.Properties[num].Values[0].AttributeValue;
                                    try
                                    {
                                        // The continue, inherit and none keywords leave the
                                        // shape's current color unchanged; any other string is
                                        // parsed as an HTML color name or hex value.
                                        if (colorName != ConstantsSvg.SvgColorContinue && colorName != ConstantsSvg.SvgColorInherit && colorName != ConstantsSvg.SvgColorNone)
                                        {
                                            _shape.Color = ColorTranslator.FromHtml(colorName).ToArgb();
                                        }
                                    }
                                    catch (FormatException)
                                    {
                                        // An unparsable color is not fatal: a message carrying the
                                        // line, property name and class name goes to the shared
                                        // error list and the shape keeps its color.
                                        CultureInfo provider = CultureInfo.InvariantCulture;
                                        string format = ResourceStrings.GetString18();
                                        object[] args = new object[3]
                                        {
                                            line, _class.Properties[num].Name, _class.Name
                                        };
                                        key = string.Format(provider, format, args);
                                        ErrorInformationInstance.ErrorInformation.Add(key);
                                    }
                                }
                                break;
                            }
                        // Properties mapped to 1 or 2 are recognised but make no change to the
                        // shape.
                        case 1:
                        case 2:
                            {
                                break;
                            }
                        case 3:
                            {
                                // The property's values are passed on as shape attributes, with
                                // the same line number for error reports.
                                this.ApplyShapeAttributes(_class.Properties[num].Values, _shape, line);
                                break;
                            }
                        case 4:
                            {
                                int i;

                                // Takes the first stylesheet class whose trimmed name matches and
                                // applies it recursively. A class already being applied
                                // further up is skipped.
                                for (i = 0; i < styleSheet.GetClasses().Count; i++)
                                {
                                    // Names are compared after trimming both sides, so " big " in
                                    // the stylesheet matches a reference to "big".
                                    if (styleSheet.GetClasses()[i].Name.Trim() == _class.Properties[num].Values[0].AttributeValue.Trim())
                                    {
                                        CssClass cssClass = styleSheet.GetClasses()[i];
                                        // Add returns false when the class is already being
                                        // applied higher in this chain, which stops a cycle such
                                        // as A referring to B referring to A. Only classes reached
                                        // through this lookup are recorded; the class passed in by
                                        // the outermost caller is not.
                                        if (cssClassesInUse.Add(cssClass))
                                        {
                                            try
                                            {
                                                ApplyCssClass(cssClass, _shape, line);
                                            }
                                            finally
                                            {
                                                cssClassesInUse.Remove(cssClass);
                                            }
                                        }
                                        // Only the first matching class is applied, even when
                                        // later classes carry the same name.
                                        break;
                                    }
                                }
                                break;
                            }
                        case 5:
                            {
                                IxtadorRectangle bounds = new IxtadorRectangle();
                                // Text anchoring only touches text shapes; on any other shape type
                                // this property does nothing.
                                if (_shape.ShapeType == IxtadorShapeType.Text)
                                {
                                    IxtadorText text = (IxtadorText)_shape;
                                    // The anchor shift needs the text's measured width, so nothing
                                    // moves when Boundary reports no bounds.
                                    if (text.Boundary(bounds))
                                    {
                                        string textAnchor = _class.Properties[num].Values[0].AttributeValue;

                                        if (textAnchor != null)
                                        {
                                            // With a width of 40 and X at 100, "middle" moves the
                                            // text to X 80 and "end" to X 60, keeping Y.
                                            if (!(textAnchor == "middle"))
                                            {
                                                if (!(textAnchor == "end"))
                                                {
                                                    // Any other anchor value, such as "start", leaves
                                                    // the location as it is and goes straight to the
                                                    // next property.
                                                    continue;
                                                }

                                                // Anchor from the end
                                                text.SetLocation(new IxtadorPoint(text.Location.X - bounds.Width, text.Location.Y));
                                            }
                                            else
                                            {
                                                // Anchor from the middle
                                                text.SetLocation(new IxtadorPoint(text.Location.X - bounds.Width / 2, text.Location.Y));
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Applies one parsed transform function to the shape, replacing the caller's reference
        /// when a new shape is built, which is why shape is passed by ref. Unknown names and a null
        /// shape leave it untouched.
        /// </summary>
        private void ApplyTransform(ref IxtadorShape shape, string name, IList<float> values, IxtadorPoint zeroPoint, int lineNumber)
        {
            float centerX = 0,
                  centerY = 0;
            if (shape != null)
            {
                string str = name;
                switch (str)
                {
                    case "matrix":
                        {
                            if (values.Count == 6)
                            {
                                // The values arrive in SVG order a b c d e f; TransformShape takes
                                // a, c, b, d, e, f, so positions 1 and 2 are swapped here.
                                var mergedShape = TransformShape(shape, values[0], values[2], values[1], values[3], values[4], values[5], lineNumber);

                                // TransformShape returns null for shape types it does not handle,
                                // and then the original shape stays in place.
                                if (mergedShape != null)
                                {
                                    shape = null;
                                    shape = mergedShape;
                                }
                                shape = ConvertShapeCoordinates(shape);

                                // Only the matrix and scale cases call ComputeRotationScale;
                                // translate, rotate and skew leave whatever it tracks unchanged.
                                ComputeRotationScale(values);
                            }
                            break;
                        }
                    case "translate":
                        {
                            if (values.Count == 2)
                            {
                                // The move is wrapped in a pair of ConvertShapeCoordinates calls,
                                // as are scale and matrix, so the offset is applied between the
                                // two conversions.
                                shape = ConvertShapeCoordinates(shape);
                                shape.Move(values[0], values[1]);
                                shape = ConvertShapeCoordinates(shape);
                                // zeroPoint records the translation offset, with Y set to 0 when
                                // only one value is given.
                                zeroPoint.X = values[0];
                                zeroPoint.Y = values[1];
                                break;
                            }
                            // A translate with any count other than two uses only the first value
                            // as the X offset and moves nothing vertically.
                            shape = ConvertShapeCoordinates(shape);
                            shape.Move(values[0], 0);
                            shape = ConvertShapeCoordinates(shape);
                            zeroPoint.X = values[0];
                            zeroPoint.Y = 0;
                            break;
                        }
                    case "scale":
                        {
                            shape = ConvertShapeCoordinates(shape);
                            if (values.Count == 2)
                            {
                                shape.Scale(values[0], values[1]);
                            }
                            else
                            {
                                // One value scales uniformly; two values scale X and Y separately.
                                shape.Scale(values[0]);
                            }

                            shape = ConvertShapeCoordinates(shape);
                            ComputeRotationScale(values);
                            break;
                        }
                    case "rotate":
                        {
                            // With one value the shape rotates by that angle alone; otherwise the
                            // optional center follows the angle in the value list.
                            if (shape.ShapeType == IxtadorShapeType.Polyline)
                            {
                                if (values.Count == 1)
                                {
                                    shape.Rotate(ToNegativeRadians(values[0]));
                                }
                                else
                                {
                                    // Two values give a center on the X axis at Y 0; with four or
                                    // more values the center stays at 0, 0.
                                    if (values.Count == 2)
                                    {
                                        centerX = values[1];
                                        centerY = 0;
                                    }
                                    else if (values.Count == 3)
                                    {
                                        centerX = values[1];
                                        centerY = values[2];
                                    }

                                    // The angle goes through ToNegativeRadians and the center's Y
                                    // through FlipY, so the caller passes plain SVG degrees and
                                    // coordinates.
                                    shape.Rotate(ToNegativeRadians(values[0]), new IxtadorPoint(centerX, FlipY(centerY)));
                                }
                            }
                            else
                            {
                                if (values.Count == 1)
                                {
                                    shape.Rotate(ToNegativeRadians(values[0]));
                                }
                                else
                                {
                                    if (values.Count == 2)
                                    {
                                        centerX = values[1];
                                        centerY = 0;
                                    }
                                    else if (values.Count == 3)
                                    {
                                        centerX = values[1];
                                        centerY = values[2];
                                    }

                                    shape.Rotate(ToNegativeRadians(values[0]), new IxtadorPoint(centerX, FlipY(centerY)));
                                }
                            }
                         
                            break;
                        }
                    case "skewX":
                        {
                            if (values.Count == 1)
                            {
                                // The skew angle is given in degrees and converted to radians
                                // for Math.Tan.
                                shape = shape.Transform(1, (float)Math.Tan(values[0] * Math.PI / 180), 0, 1, 0, 0);
                            }
                            break;
                        }
                    case "skewY":
                        {
                            if (values.Count == 1)
                            {
                                // The tangent sits in the same position that a matrix's b occupies
                                // in TransformShape's order, so it adds tan(angle) times X to Y;
                                // 45 degrees adds X times 1.
                                shape = shape.Transform(1, 0, (float)Math.Tan(values[0] * Math.PI / 180), 1, 0, 0);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Regroups a flat value list by command token, walking from the end. Each command is
        /// emitted followed by the non-command values after it, up to the next command. For "M 1 2
        /// L 3 4" the result is "L 3 4 M 1 2". Values before the first command are not copied.
        /// </summary>
        private static SvgAttribute DeduplicateValues(SvgAttribute reverseProperty)
        {
            var combinedArr = new SvgAttribute();
            int lastColor = reverseProperty.Values.Count - 1;
            for (int valIndex = reverseProperty.Values.Count - 1; valIndex >= 0; valIndex--)
            {
                var value = reverseProperty.Values[valIndex];
                var val = value.AttributeValue;
                if (IsCommandToken(val))
                {
                    combinedArr.Values.Add(reverseProperty.Values[valIndex]);
                    // The upper bound starts at the last index, and after each command it becomes
                    // that command's index; the command itself is then skipped by the token check.
                    for (int valIndex2 = valIndex + 1; valIndex2 <= lastColor; valIndex2++)
                    {
                        if (!IsCommandToken(reverseProperty.Values[valIndex2].AttributeValue))
                        {
                            combinedArr.Values.Add(reverseProperty.Values[valIndex2]);
                        }
                    }
                    lastColor = valIndex;
                }
            }
            return combinedArr;
        }

        /// <summary>
        /// Applies an affine matrix, given in a, c, b, d, e, f order, according to the shape type.
        /// It returns null for types not listed, and for a group it builds a new group holding each
        /// transformed child, which can include nulls for unhandled children.
        /// </summary>
        private IxtadorShape TransformShape(IxtadorShape shape, float a, float c, float b, float d, float e, float f, int lineNumber)
        {
            IxtadorShape retShape = null;
            switch (shape.ShapeType)
            {
                // A circle cannot hold a general matrix result, so it is decomposed into scale,
                // rotation and move on the shape itself.
                case IxtadorShapeType.Circle:
                    retShape = ConvertShapeCoordinates(shape);
                    retShape = ApplyMatrixDecomposition(shape, a, c, b, d, e, f, lineNumber);
                    break;
                // Arcs are sampled into points, transformed, and rebuilt as a circular arc or,
                // failing that, a polyline.
                case IxtadorShapeType.EllipticalArc:
                    retShape = TransformArcShape(shape, a, c, b, d, e, f);
                    retShape = ConvertShapeCoordinates(retShape);
                    break;
                // A regular polygon comes back as a plain polyline of transformed vertices.
                case IxtadorShapeType.RegularPolygon:
                    retShape = TransformPolylinePath(shape, a, c, b, d, e, f);
                    retShape = ConvertShapeCoordinates(retShape);
                    break;
                // These shape types apply the matrix through their own Transform method.
                case IxtadorShapeType.Line:
                case IxtadorShapeType.Text:
                case IxtadorShapeType.Rectangle:
                case IxtadorShapeType.Polyline:
                    retShape = ConvertShapeCoordinates(shape);
                    retShape = retShape.Transform(a, c, b, d, e, f);
                    break;
                case IxtadorShapeType.Group:
                    IxtadorGroup group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
                    foreach (IxtadorShape shapeInGroup in ((IxtadorGroup)shape).ShapeList)
                    {
                        group.ShapeList.Add(TransformShape(shapeInGroup, a, c, b, d, e, f, lineNumber));
                    }
                    retShape = group;
                    break;
            }
            return retShape;
        }

        /// <summary>
        /// Splits the 2x2 part of the matrix into two scale factors and an angle, then scales,
        /// rotates and moves the shape it was given and returns that same shape. In the code,
        /// rotation holds the first scale factor and translationy the angle.
        /// </summary>
        private IxtadorShape ApplyMatrixDecomposition(IxtadorShape shape, float a, float c, float b, float d, float e, float f, int lineNumber)
        {

            float rotation = 1;
            float shear = 1;
            float translationx, translationy, tempC;
            bool isTransformHappened = true;
            bool needTosacle = false;
            bool needToShear = false;
            bool isNeedToRotate = false;

            // A zero determinant cannot be decomposed, so an error goes to the shared list and the
            // shape is returned unchanged.
            if ((a * d - c * b) == 0)
            {
                string error;
                CultureInfo provider = CultureInfo.InvariantCulture;
                string format = ResourceStrings.GetString02();
                object[] args = new object[3]
                {
                    lineNumber, ConstantsSvg.SvgMatrix, ConstantsSvg.SvgNumberNineEleven
                };
                error = string.Format(provider, format, args);
                ErrorInformationInstance.ErrorInformation.Add(error);
            }
            else
            {

                if (e == 0 && f == 0)
                {
                    needTosacle = true;
                }
                else
                {
                    needTosacle = true;
                }

                // compute shear and scale
                tempC = (float)(Math.Pow(a, 2) + Math.Pow(c, 2));
                // Worked example for matrix(2 0 0 3 10 20): a 2, c 0, b 0, d 3 give a first factor
                // of 2, a second of 3 and an angle of 0, so the shape is scaled by 2 and 3 and
                // moved by 10, 20.
                rotation = (float)Math.Sqrt(tempC);
                needToShear = true;
                a = a / rotation;
                c = c / rotation;
                // This projects (b, d) onto the normalised (a, c) and removes that part, leaving a
                // vector whose length becomes the second scale factor.
                translationx = a * b + c * d;
                b = b - a * translationx;
                d = d - c * translationx;
                tempC = (float)(Math.Pow(b, 2) + Math.Pow(d, 2));
                shear = (float)Math.Sqrt(tempC);
                b = b / shear;
                d = d / shear;
                translationx = translationx / shear;

                // compute rotation
                isTransformHappened = true;
                //if the determinant is negative, we should flip the transformation.
                if ((a * d - c * b) < 0)
                {
                    // A negative determinant after normalising means the matrix contains a mirror
                    // image, which is handled by negating the second scale factor below.
                    isTransformHappened = false;
                }

                // Rotation angle of the first column, in radians, passed to Rotate when nonzero.
                tempC = (float)Math.Atan2(c, a);
                // Example: matrix(0 1 -1 0 0 0) gives a 0 and c -1, so the angle is Atan2(-1, 0),
                // which is minus pi over 2, with both scale factors 1.
                translationy = tempC;

                isNeedToRotate = true;
                if (needToShear && isTransformHappened != false)
                {
                    shape.Scale(rotation, shear);
                }
                else if (needToShear && !isTransformHappened)
                {
                    // Scaling by a negative second factor mirrors the shape, reproducing the
                    // reflection in the matrix.
                    shear = -shear;
                    shape.Scale(rotation, shear);
                }

                // A zero angle skips the Rotate call.
                if (isNeedToRotate && translationy != 0)
                {
                    shape.Rotate(translationy);
                }
                if (needTosacle)
                {
                    // The translation is applied last, after scaling and rotation.
                    shape.Move(e, f);
                }
            }
            return shape;
        }

        /// <summary>
        /// Explodes the shape into polylines with a 0.001 tolerance and transforms their vertices.
        /// listPoints ends up holding the vertices of the last exploded polyline, and each cast
        /// expects every result shape to be a polyline.
        /// </summary>
        private static IxtadorShape TransformPolylinePath(IxtadorShape shape, float a, float c, float b, float d, float e, float f)
        {
            List<IxtadorPoint> listPoints = new List<IxtadorPoint>();
            float tolerance = 0.001f;
            ShapeExplodeResult result = ShapeExploder.ExplodeShapes(shape, ExplodeOption.Confirm, false, tolerance);
            for (int i = 0; i < result.ResultShapes.Count; i++)
            {
                IxtadorPolyline explodeShape = (IxtadorPolyline)result.ResultShapes[i];
                listPoints = explodeShape.Vertices;
            }

            // ConvertPointsY is applied before and after the matrix, so the transform runs between
            // the two conversions.
            ConvertPointsY(listPoints);
            for (int i = 0; i < listPoints.Count; i++)
            {
                listPoints[i].Transform(a, c, b, d, e, f);
            }

            ConvertPointsY(listPoints);
            // The result is always a new polyline built from the transformed points, whatever the
            // input type.
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            polyline.Vertices = listPoints;
            return polyline;
        }
        /// <summary>
        /// Samples an elliptical arc into points, transforms them, and tries to fit a circular arc
        /// through them.
        /// </summary>
        private static IxtadorShape TransformArcShape(IxtadorShape shape, float a, float c, float b, float d, float e, float f)
        {
            //transform the ellipse using the matrix
            IxtadorEllipticalArc ellipse = (IxtadorEllipticalArc)shape;
            List<IxtadorPoint> listPoints = new List<IxtadorPoint>();

            // The sampling tolerance is 0.1 percent of the major length, so a major length of 50
            // gives 0.05; a zero length falls back to 0.001.
            float tolerance = ellipse.MajorLength * 0.001f;

            if (tolerance == 0)
            {
                tolerance = 0.001f;
            }

            ShapeExplodeResult result = ShapeExploder.ExplodeShapes(shape, ExplodeOption.Confirm, false, tolerance);
            for (int i = 0; i < result.ResultShapes.Count; i++)
            {
                IxtadorPolyline explodeShape = (IxtadorPolyline)result.ResultShapes[i];
                listPoints = explodeShape.Vertices;
            }

            ConvertPointsY(listPoints);
            for (int i = 0; i < listPoints.Count; i++)
            {
                listPoints[i].Transform(a, c, b, d, e, f);
            }

            ConvertPointsY(listPoints);
            // A positive sweep angle marks the arc as counterclockwise when the circle is fitted.
            bool counterclockwise = ellipse.SweepAngle > 0 ? true : false;
            // Fewer than six sampled points are returned as a polyline without trying a fit.
            if (listPoints.Count >= 6)
            {
                IxtadorEllipticalArc circle = EllipseUtil.CreateCircularArc(listPoints, counterclockwise, shape.Manipulator.ManipulatorType);
                if (circle != null)
                {
                    return circle;
                }
                else
                {
                    // When no circular arc fits the transformed points, for example after a
                    // non-uniform scale, the points are kept as a polyline.
                    IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                    polyline.Vertices = listPoints;
                    return polyline;
                }
            }
            else
            {
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                polyline.Vertices = listPoints;
                return polyline;
            }
        }

        /// <summary>
        /// Builds a new class from the given one: style values become separate properties, other
        /// properties are copied, and properties of a referenced class are added only where the
        /// name is not already present, so the class's own values win.
        /// </summary>
        private CssClass MergeCssClass(CssClass cssClass)
        {
            var returnedCss = new CssClass(cssClass.Name);
            var tempCss = new CssClass(cssClass.Name);

            if (cssClass.Properties != null)
            {
                for (int attributeIndex = 0; attributeIndex < cssClass.Properties.Count; attributeIndex++)
                {
                    if (cssClass.Properties[attributeIndex].Name == ConstantsSvg.SvgClass)
                    {
                        // When there is more than one class reference, the last one found is the
                        // one merged.
                        tempCss = styleSheet.FindClass(cssClass.Properties[attributeIndex].Values[0].AttributeValue);
                    }
                    else if (cssClass.Properties[attributeIndex].Name == ConstantsSvg.SvgStyle)
                    {
                        // The style values come as alternating name and value entries; the bound
                        // leaves room for the value after each name.
                        for (int i = 0; i < cssClass.Properties[attributeIndex].Values.Count - 1; i += 2)
                        {
                            ValueInfo value = cssClass.Properties[attributeIndex].Values[i];
                            SvgAttribute attribute = new SvgAttribute(value.AttributeValue);
                            if (attribute.Name == ConstantsSvg.SvgStyleFill)
                            {
                                // An rgb fill takes the three channel values after the rgb token,
                                // and the loop's own step of two plus three skips all five
                                // entries. For fill, rgb, 10, 20, 30, stroke, red the fill gets
                                // 10, 20, 30 and the next name read is stroke.
                                if (cssClass.Properties[attributeIndex].Values[i + 1].AttributeValue == "rgb")
                                {
                                    attribute.Values.Add(cssClass.Properties[attributeIndex].Values[i + 2]);
                                    attribute.Values.Add(cssClass.Properties[attributeIndex].Values[i + 3]);
                                    attribute.Values.Add(cssClass.Properties[attributeIndex].Values[i + 4]);
                                    i = i + 3;
                                }
                                else
                                {
                                    attribute.Values.Add(cssClass.Properties[attributeIndex].Values[i + 1]);
                                }
                            }
                            else
                            {
                                attribute.Values.Add(cssClass.Properties[attributeIndex].Values[i + 1]);
                            }
                            returnedCss.Properties.Add(attribute);
                        }
                    }
                    else
                    {
                        returnedCss.Properties.Add(cssClass.Properties[attributeIndex]);
                    }
                }

                // A class without a class reference, or one whose referenced class has no
                // properties, comes back with only its own properties.
                if (tempCss.Properties != null && tempCss.Properties.Count > 0)
                {
                    for (int attributeIndex = 0; attributeIndex < tempCss.Properties.Count; attributeIndex++)
                    {
                        if (returnedCss.ContainsProperty(tempCss.Properties[attributeIndex].Name) == false)
                        {
                            returnedCss.Properties.Add(tempCss.Properties[attributeIndex]);
                        }
                    }
                }
            }
            return returnedCss;
        }

        /// <summary>
        /// Converts SVG arc parameters, measured from the start point p1, into a center, radii,
        /// start angle and sweep. Anything other than seven values returns the factory's arc
        /// unconfigured; zero radii give a line; identical endpoints give null.
        /// </summary>
        private static IxtadorShape CreateArcFromParameters(IxtadorPoint p1, IList<float> values)
        {
            IxtadorEllipticalArc ixtadorEllipticalArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            float rx = 0;
            float ry = 0;

            float xAxisRotation = 0;
            double r;
            float majorAxisRotation;
            float minorAxisRotation;

            //center of the arc
            float Cx;
            float Cy;

            //center-endpoint representation parameters
            double temp1;
            double temp2;

            float x1;
            float y1;

            double lineTheta;
            float lineDeltaTheta;

            double result1;
            double result2;
            double result3;
            double result4;
            double result5;
            double result6;
            double result7;
            double result8;
            double result9;

            int fa;
            int fs;

            var isNotSamePoint = true;

            IxtadorPoint p2;
            IxtadorPoint ixtadorCenter = new IxtadorPoint(0, 0);
            IxtadorLine ixtadorLine = null;
            p2 = new IxtadorPoint(0, 0);           
            xAxisRotation = 0;
            r = 0;
            fa = 0;
            fs = 0;
            float circleValue = (float)(2 * Math.PI);

            if (values.Count == 7)
            {
                rx = Math.Abs(values[0]);
                ry = Math.Abs(values[1]);
                // The axis rotation goes through ToNegativeRadians and is reduced by 2 pi, keeping
                // its sign, so 400 degrees and 40 degrees give the same axis.
                xAxisRotation = ToNegativeRadians(values[2]);
                xAxisRotation = (float)(xAxisRotation % circleValue);
                fa = (int)values[3];
                fs = (int)values[4];
                p2.X = values[5];
                // Only the end point's Y passes through FlipY; p1 is used as given.
                p2.Y = FlipY(values[6]);

                if (p1.X == p2.X && p1.Y == p2.Y)
                {
                    isNotSamePoint = false;
                }
                // A zero radius makes the arc a straight line between the two points, returned
                // before any other setup.
                if (rx == 0 || ry == 0)
                {
                    ixtadorLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                    ixtadorLine.StartPoint = p1;
                    ixtadorLine.EndPoint = p2;
                    return ixtadorLine;
                }
                else if (rx == ry)
                {
                    // Equal radii switch the arc to the circular-arc manipulator with a minor to
                    // major ratio of 1.
                    ixtadorEllipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);
                    ixtadorEllipticalArc.RatioMinorMajor = 1f;
                }

                // Flag values are reduced to 0 or 1; any nonzero value counts as set, and the cast
                // to int drops fractions first.
                if (fa != 0)
                {
                    fa = 1;
                }
                if (fs != 0)
                {
                    fs = 1;
                }

                if (isNotSamePoint)
                {
                    // minorAxisRotation holds the cosine and majorAxisRotation the sine of the
                    // axis angle; x1 and y1 are half the chord, rotated into the ellipse's own
                    // axes.
                    minorAxisRotation = (float)Math.Cos(xAxisRotation);
                    majorAxisRotation = (float)Math.Sin(xAxisRotation);
                    x1 = minorAxisRotation * ((p1.X - p2.X) / 2) + majorAxisRotation * ((p1.Y - p2.Y) / 2);
                    y1 = -majorAxisRotation * ((p1.X - p2.X) / 2) + minorAxisRotation * ((p1.Y - p2.Y) / 2);
                    temp1 = Math.Pow(x1, 2);
                    temp2 = Math.Pow(y1, 2);
                    r = Math.Pow(rx, 2);
                    lineTheta = Math.Pow(ry, 2);

                    result1 = (temp1 / r) + (temp2 / lineTheta);
                    // Radii too small to reach both points are scaled up by the square root of the
                    // ratio. For p1 0,0 to p2 10,0 with radii 2, x1 is -5, the ratio is 6.25, and
                    // both radii grow to 5.
                    if (result1 > 1)
                    {
                        rx = (float)Math.Sqrt(result1) * rx;
                        ry = (float)Math.Sqrt(result1) * ry;
                        r = Math.Pow(rx, 2);
                        lineTheta = Math.Pow(ry, 2);
                    }
                    // Absolute value keeps the root real when rounding pushes the expression
                    // slightly below zero; in the example above it is exactly 0, so the center is
                    // the chord midpoint 5, 0.
                    result2 = (r * lineTheta - r * temp2 - lineTheta * temp1) / ((r * temp2) + (lineTheta * temp1));
                    result2 = Math.Sqrt(Math.Abs((result2)));
                    result3 = result2 * (rx * y1 / ry);
                    result4 = result2 * -(ry * x1 / rx);
                    // Equal flags pick the center on the other side of the chord, which is why the
                    // offset is negated when the flags differ.
                    if (fa != fs)
                    {
                        result3 = result3 * -1;
                        result4 = result4 * -1;
                    }
                    Cx = (float)(minorAxisRotation * result3 + (-majorAxisRotation * result4) + ((p1.X + p2.X) / 2));
                    Cy = (float)(majorAxisRotation * result3 + (minorAxisRotation * result4) + ((p1.Y + p2.Y) / 2));
                    ixtadorCenter = new IxtadorPoint(Cx, Cy);
                    result5 = (x1 - result3) / rx;
                    result6 = (y1 - result4) / ry;
                    result7 = (-x1 - result3) / rx;
                    result8 = (-y1 - result4) / ry;
                    result9 = Math.Pow(result5, 2);
                    temp1 = Math.Pow(result6, 2);
                    temp2 = Math.Pow(result7, 2);
                    r = Math.Pow(result8, 2);
                    // The start angle comes from Acos, which gives 0 to pi, and its sign is taken
                    // from the Y component. In the example the start vector is -1, 0, so the start
                    // angle is pi.
                    lineTheta = Math.Acos(result5 / Math.Sqrt(result9 + temp1));
                    if (result6 < 0)
                    {
                        lineTheta = lineTheta * -1;
                    }

                    // The sweep is the angle between the start and end vectors, again 0 to pi
                    // before the flag adjustments; the example gives pi.
                    lineDeltaTheta = (float)(Math.Acos((result5 * result7 + result6 * result8) / (Math.Sqrt(result9 + temp1) * Math.Sqrt(temp2 + r))));
                    lineDeltaTheta = (float)(lineDeltaTheta % circleValue);

                    ixtadorEllipticalArc.StartAngle = (float)lineTheta;
                    if (fs == 0 && lineDeltaTheta < 0)
                    {
                        lineDeltaTheta = circleValue + lineDeltaTheta;
                    }
                    // With the sweep flag set the sweep runs the other way, so pi becomes -pi.
                    if (fs == 1 && lineDeltaTheta > 0)
                    {
                        lineDeltaTheta = lineDeltaTheta - circleValue;
                    }
                    // The large-arc flag picks the longer or shorter way round: a sweep on the
                    // wrong side of pi is replaced by its complement to 2 pi, negated when the
                    // sweep flag is set.
                    if (fa == 1 && Math.Abs(lineDeltaTheta) < Math.PI || fa == 0 && Math.Abs(lineDeltaTheta) > Math.PI)
                    {
                        lineDeltaTheta = circleValue - Math.Abs(lineDeltaTheta);
                        if (fs == 1)
                        {
                            lineDeltaTheta = lineDeltaTheta * -1;
                        }
                    }
                    ixtadorEllipticalArc.SweepAngle = lineDeltaTheta;
                    ixtadorEllipticalArc.MajorLength = rx;
                    // The ratio is ry over rx, so it can exceed 1 when ry is the larger radius.
                    ixtadorEllipticalArc.RatioMinorMajor = ry / rx;
                    ixtadorEllipticalArc.CenterPoint = ixtadorCenter;
                    ixtadorEllipticalArc.AxisAngle = xAxisRotation;
                }
                else

                {
                    // Identical endpoints draw nothing, so the caller receives null.
                    ixtadorEllipticalArc = null;
                }
            }
            return ixtadorEllipticalArc;
        }
    }
}
