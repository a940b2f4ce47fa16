/*
 * Turns parsed SVG values into Ixtador document geometry. It rescales length attributes into the
 * document unit, builds text shapes from x/y coordinate lists and character settings, and feeds
 * path-data commands into IxtadorPath shapes. CreateTextShapes and CreateRelativeTextShapes split
 * the characters across coordinates and call CreateTextShape, which either generates RTF at once
 * or queues the shape when deferUnprocessedText is set. ApplyPathCommand carries a pending
 * polyline, the current point and a close flag through ref parameters from one call to the next,
 * and adds curve subpaths to the last path in the list. ApplyShapeAttributes then sets color and a
 * horizontal text shift on a built shape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using Ixtador.Framework;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Serializer;
using Ixtador.Framework.Attributes;
using Ixtador.Framework.Text;
using Ixtador.Framework.Native;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Writers.Svg;

namespace Ixtador.Conversion.Files.Readers
{
	/// <summary>
	/// SVG 파일 리더 클래스
	/// </summary>
	public sealed partial class SvgReader : FileReader, IDisposable
	{
        /// <summary>
        /// Parses the attribute text and rescales it from its SVG unit into the unit of
        /// DocumentOfShapes.Units. A value that fails to parse becomes 0 and still goes through the
        /// scaling. referenceValueType matters only for "px", where it chooses which stored scale
        /// applies.
        /// </summary>
        private float ConvertToPoints(ValueInfo valueInfo, Axis referenceValueType)
        {
            string defSizeName;
            string ixtadorSizeName;
        	string attributeValue = valueInfo.AttributeValue;
            string valueUnit = valueInfo.Unit;

            // A null unit is turned into an empty one so the comparison and switch below work. An
            // empty unit matches no case, so a unitless value comes back exactly as parsed.
            if (string.IsNullOrEmpty(valueUnit))
            {
                valueUnit = string.Empty;
            }

            float newValue = 0;
            float value;

            Unit ixtadorUnit = DocumentOfShapes.Units;

            ixtadorSizeName = ixtadorUnit.UnitName;
            if (Single.TryParse(attributeValue, out value))
            {
                newValue = value;
            }

            // The comparison is case-sensitive and runs before the UnitType fallback below. A
            // lowercase SVG unit therefore never equals the upper-case names used in the inner
            // switches. Any source/target pair with no matching case leaves the parsed number
            // unchanged.
            if (valueUnit != ixtadorSizeName) // 속성을 현재 IXTADOR DB 기본 단위로 만들어줘야 함.
            {
                // When UnitName is empty, the enum name of UnitType is used instead, and the
                // upper-case inner cases are matched against that name.
                if (string.IsNullOrEmpty(ixtadorSizeName))
                {
                    ixtadorSizeName = ixtadorUnit.UnitType.ToString();
                }

                defSizeName = valueUnit;

                // Each source unit multiplies by a fixed factor chosen by the target unit name.
                // Example: "5" with unit "mm" and a document unit of "CM" gives 5 * 0.1 = 0.5.
                switch (defSizeName)
                {
                    // No inner case exists for the same unit ("cm" to "CM"), so such a value
                    // passes through as parsed. The other source units follow the same rule.
                    case "cm": // 센치미터
                        switch (ixtadorSizeName)
                        {
                            case "MM":
                                newValue = newValue * 10;
                                break;
                            case "M":
                                newValue = newValue * 0.394f;
                                break;
                            case "IN":
                                newValue = newValue * 35.43307f;
                                break;
                            case "FT":
                                newValue = newValue * 2.3622046f;
                                break;
                            case "SH":
                                newValue = newValue * 28.346457f;
                                break;
						}
						break;
				    case "mm": // 밀리미터
				        switch (ixtadorSizeName)
				        {
				            case "CM":
				                newValue = newValue * 0.1f;
				                break;
				            case "M":
				                newValue = newValue * 0.0394f;
				                break;
				            case "IN":
				                newValue = newValue * 3.543307f;
				                break;
				            case "FT":
				                newValue = newValue * 0.23622046f;
				                break;
				            case "SH":
				                newValue = newValue * 2.8346455f;
				                break;
						}
						break;
				    case "in": // 인치
				        switch (ixtadorSizeName)
				        {
				            case "CM":
				                newValue = newValue * 2.5380712f;
				                break;
				            case "MM":
				                newValue = newValue * 25.38071f;
				                break;
				            case "IN":
				                newValue = newValue * 90f;
				                break;
				            case "FT":
				                newValue = newValue * 6f;
				                break;
				            case "SH":
				                newValue = newValue * 72f;
				                break;
						}
						break;
				    case "m": // 미터
				        switch (ixtadorSizeName)
				        {
				            case "CM":
				                newValue = newValue * 0.028222224f;
				                break;
				            case "MM":
				                newValue = newValue * 0.28222224f;
				                break;
				            case "M":
				                newValue = newValue * 0.011111111f;
				                break;
				            case "FT":
				                newValue = newValue * 0.06666667f;
				                break;
				            case "SH":
				                newValue = newValue * 0.8f;
				                break;
						}
						break;
				    case "ft": // 피트
				        switch (ixtadorSizeName)
				        {
				            case "CM":
				                newValue = newValue * 0.42333335f;
				                break;
				            case "MM":
				                newValue = newValue * 4.2333336f;
				                break;
				            case "M":
				                newValue = newValue * 0.16666667f;
				                break;
				            case "IN":
				                newValue = newValue * 15;
				                break;
				            case "SH":
				                newValue = newValue * 12;
				                break;
						}
						break;
				    case "sh": // 척
				        switch (ixtadorSizeName)
				        {
				            case "CM":
				                newValue = newValue * 0.035277776f;
				                break;
				            case "MM":
				                newValue = newValue * 0.35277778f;
				                break;
				            case "M":
				                newValue = newValue * 0.013888889f;
				                break;
				            case "IN":
				                newValue = newValue * 1.25f;
				                break;
				            case "FT":
				                newValue = newValue * 0.083333336f;
				                break;
						}
						break;
					// Pixel values are scaled as a percentage of the stored scales: Axis.X uses
					// lastUnitScale and Axis.Y uses lastScale. Example: "50" on Axis.X with
					// lastUnitScale 8 gives 8 * 0.5 = 4.
					case "px":
						switch (referenceValueType)
						{
							case Axis.X:
								newValue = lastUnitScale * (newValue / 100f);
								break;
							case Axis.Y:
								newValue = lastScale * (newValue / 100f);
								break;
							// For a value not tied to one axis, the two scales are combined as
							// their root-mean-square. Example: lastUnitScale 3, lastScale 4 and
							// value 100 give sqrt(25) / sqrt(2) * 1 ≈ 3.5355. Any other Axis value
							// leaves the number unscaled.
							case Axis.XY:
								newValue = (float)(Math.Sqrt(lastUnitScale * lastUnitScale + lastScale * lastScale) / Math.Sqrt(2.0) * (newValue / 100f));
								break;
						}
						break;
					// "emu" values scale by the current text height times 1.2. Example: value 2
					// with textSetting.TextHeight 10 gives 2 * 10 * 1.2 = 24.
					case "emu":
                        newValue = newValue * textSetting.TextHeight * 1.2f;
						break;
				}
			}
			return newValue;
		}

        /// <summary>
        /// Maps one font keyword to a single FontStyle and replaces any earlier style instead of
        /// combining flags. So "bold" followed by "italic" ends as Italic only. Unknown keywords
        /// leave the style unchanged.
        /// </summary>
        private static void ApplyFontStyle(string fontAttrib, CharacterSetting characterInfo)
        {
            switch (fontAttrib)
            {
                case "bold": // bold
                    characterInfo.FontStyle = FontStyle.Bold;
                    break;
                case "italic": // italic
                    characterInfo.FontStyle = FontStyle.Italic;
                    break;
                case "normal": // normal
                    characterInfo.FontStyle = FontStyle.Regular;
                    break;
                case "underline": // underline
                    characterInfo.FontStyle = FontStyle.Underline;
                    break;
                case "strike": // strike
                    characterInfo.FontStyle = FontStyle.Strikeout;
                    break;
            }
        }

        /// <summary>
        /// Returns the height that FileConversionUtil.MapAndGetTextHeight gives for the character's
        /// font face and its current TextHeight. characterInfo itself is not modified here.
        /// </summary>
        private static float GetMappedTextHeight(CharacterSetting characterInfo)
		{
            float textHeight = characterInfo.TextHeight;

            textHeight = FileConversionUtil.MapAndGetTextHeight(characterInfo.FontFaceName, textHeight);

            return textHeight;
		}

        /// <summary>
        /// Rescales characterInfo.TextHeight in place. It uses the line metrics of a sample "A" set
        /// at height 1.0 in the native text engine, with this character's face and style.
        /// </summary>
        private static void CalibrateTextHeight(CharacterSetting characterInfo)
        {
            // Pending text is finished and defaults are restored first, so earlier face, style or
            // height settings do not carry into the sample. The line gaps are read while the
            // sample is still open, and the text is finished again afterwards.
            TextNativeMethods.FinishText();
            TextNativeMethods.SetDefaults();
            TextNativeMethods.SetFontFace(characterInfo.FontFaceName);
            TextNativeMethods.SetFontStyle(characterInfo.FontStyle);
            TextNativeMethods.SetTextHeight(1.0f);
            TextNativeMethods.AppendCharacters("A");
            Ixtador.Framework.Util.CharacterLineGapInfo[] characterLineGap = Ixtador.Framework.Util.TextUtil.GetCharacterLineGaps();
            TextNativeMethods.FinishText();

            // 폰트를 변경해서 폰트 높이가 변경되었을 때 폰트 높이 계산 한번 더 해준다.
            characterInfo.TextHeight += characterInfo.TextHeight * 0.2f;
            // TextHeight has already been raised by 20 percent at this point. Example: 10 becomes
            // 12, then 120000. With Ascent - Decent of 0.8 the result is 150000.
            characterInfo.TextHeight *= 10000f;
            // Only the first line-gap entry is used. When its ascent and descent are equal, the
            // division is skipped and the 10000-scaled value is kept.
            if (Math.Abs(characterLineGap[0].Ascent - characterLineGap[0].Decent) != 0)
            {
                characterInfo.TextHeight /= (characterLineGap[0].Ascent - characterLineGap[0].Decent);
            }
        }

	    /// <summary>
	    /// Builds one or more text shapes from SVG x/y coordinate lists. It then overwrites both
	    /// lists with a single position just past the last shape, so a following text run can
	    /// continue there. The caller's lists are changed in place, including the defaults added
	    /// when either list is empty.
	    /// </summary>
	    private IList<IxtadorShape> CreateTextShapes(IList<float> inputXCoordList, IList<float> inputYCoordList, IList<CharacterSetting> characterInfoList)
        {
            var shapeList = new List<IxtadorShape>();
            var point = new IxtadorPoint();
            var infoList = new List<CharacterSetting>();
            IxtadorText shape = null;
            var textBoundary = new IxtadorRectangle();

            // Missing coordinates default to x 0 and y FlipY(0), so a text run with no position
            // still gets a shape.
            if (inputXCoordList.Count == 0)
            {
                inputXCoordList.Add(0);
            }

            if (inputYCoordList.Count == 0)
            {
                inputYCoordList.Add(FlipY(0f));
            }

            // With at most one coordinate on each axis, all characters go into one shape at that
            // point.
            if (inputXCoordList.Count <= 1 && inputYCoordList.Count <= 1)
            {
                point = new IxtadorPoint(inputXCoordList[0], inputYCoordList[0]);
                shape = CreateTextShape(point.X, point.Y, characterInfoList);

                if (shape != null)
                {
                    shapeList.Add(shape);
                }
            }
            else
            {
                // With several coordinates, each of the first lineCount - 1 characters gets its
                // own shape at coordinate i. All remaining characters share the final shape at
                // coordinate lineCount - 1, and an axis with fewer entries repeats its last value.
                // Example: x = [10, 20, 30], y = [5] and characters "ABCD" give A at (10, 5), B at
                // (20, 5) and "CD" at (30, 5). characterInfoList needs at least lineCount - 1
                // entries for the indexing below.
                int lineCount = inputXCoordList.Count > inputYCoordList.Count ? inputXCoordList.Count : inputYCoordList.Count;
                int i;

                for (i = 0; i < lineCount - 1; ++i)
                {
                	if (i < inputXCoordList.Count)
                    {
                        point.X = inputXCoordList[i];
                    }
                    else
                    {
                        point.X = inputXCoordList[inputXCoordList.Count - 1];
                    }

                    if (i < inputYCoordList.Count)
                    {
                        point.Y = inputYCoordList[i];
                    }
                    else
                    {
                        point.Y = inputYCoordList[inputYCoordList.Count - 1];
                    }

                    infoList.Clear();
                    infoList.Add(characterInfoList[i]);

                    shape = CreateTextShape(point.X, point.Y, infoList);

                    if (shape != null)
                    {
                        shapeList.Add(shape);
                    }
                }

                infoList.Clear();

                // After the loop, i equals lineCount - 1, so this gathers the tail of the
                // characters for the final shape.
                for (int j = i; j < characterInfoList.Count; ++j)
                {
                    infoList.Add(characterInfoList[j]);
                }

                if (i < inputXCoordList.Count)
                {
                    point.X = inputXCoordList[i];
                }
                else
                {
                    point.X = inputXCoordList[inputXCoordList.Count - 1];
                }

                if (i < inputYCoordList.Count)
                {
                    point.Y = inputYCoordList[i];
                }
                else
                {
                    point.Y = inputYCoordList[inputYCoordList.Count - 1];
                }

                shape = CreateTextShape(point.X, point.Y, infoList);

                if (shape != null)
                {
                    shapeList.Add(shape);
                }
            }

            // Only the last created shape is measured. Its width advances X from where that shape
            // was placed, and Y is kept. Example: a last shape at (30, 5) with width 12 leaves the
            // lists as [42] and [5].
            if (shape != null) 
            {
                if (shape.Boundary(textBoundary))
                {
                    inputXCoordList.Clear();
                    inputYCoordList.Clear();
                    inputXCoordList.Add(point.X + textBoundary.Width);
                    inputYCoordList.Add(point.Y);
                }
            }

            return shapeList;
		}

        /// <summary>
        /// Splits characters the same way as CreateTextShapes, but here the coordinate lists hold
        /// offsets that accumulate into location: each x is added and each y is subtracted. The
        /// input lists are not reset afterwards; instead, location is advanced by the last shape's
        /// width.
        /// </summary>
        private IList<IxtadorShape> CreateRelativeTextShapes(IxtadorPoint location, IList<float> inputXCoordList, IList<float> inputYCoordList, IList<CharacterSetting> characterInfoList)
        {
            var shapeList = new List<IxtadorShape>();

            var infoList = new List<CharacterSetting>();
            IxtadorText shape = null;
            var textBoundary = new IxtadorRectangle();

            if (inputXCoordList.Count == 0)
            {
                inputXCoordList.Add(0);
            }

            if (inputYCoordList.Count == 0)
            {
                inputYCoordList.Add(FlipY(0f));
            }

            // Example: location (100, 50) with dx = [5] and dy = [2] places the whole run at (105,
            // 48).
            if (inputXCoordList.Count <= 1 && inputYCoordList.Count <= 1)
            {
                location.X += inputXCoordList[0];
                location.Y -= inputYCoordList[0];
                shape = CreateTextShape(location.X, location.Y, characterInfoList);

                if (shape != null)
                {
                    shapeList.Add(shape);
                }
            }
            else
            {
                // Offsets accumulate, so a shorter list keeps reapplying its last offset. Example:
                // location (100, 50), dx = [5, 5, 5], dy = [2] and characters "ABC" put A at (105,
                // 48), B at (110, 46) and C at (115, 44).
                int lineCount = inputXCoordList.Count > inputYCoordList.Count ? inputXCoordList.Count : inputYCoordList.Count;
                int i;

                for (i = 0; i < lineCount - 1; ++i)
                {
                    if (i < inputXCoordList.Count)
                    {
                        location.X += inputXCoordList[i];
                    }
                    else
                    {
                        location.X += inputXCoordList[inputXCoordList.Count - 1];
                    }

                    if (i < inputYCoordList.Count)
                    {
                        location.Y -= inputYCoordList[i];
                    }
                    else
                    {
                        location.Y -= inputYCoordList[inputYCoordList.Count - 1];
                    }

                    infoList.Clear();
                    infoList.Add(characterInfoList[i]);

                    shape = CreateTextShape(location.X, location.Y, infoList);

                    if (shape != null)
                    {
                        shapeList.Add(shape);
                    }
                }

                infoList.Clear();

                for (int j = i; j < characterInfoList.Count; ++j)
                {
                    infoList.Add(characterInfoList[j]);
                }

                if (i < inputXCoordList.Count)
                {
                    location.X += inputXCoordList[i];
                }
                else
                {
                    location.X += inputXCoordList[inputXCoordList.Count - 1];
                }

                if (i < inputYCoordList.Count)
                {
                    location.Y -= inputYCoordList[i];
                }
                else
                {
                    location.Y -= inputYCoordList[inputYCoordList.Count - 1];
                }

                shape = CreateTextShape(location.X, location.Y, infoList);

                if (shape != null)
                {
                    shapeList.Add(shape);
                }
            }

            // Moves location right by the width of the last shape only. Y is left where the final
            // offset put it.
            if (shape != null)
            {
                if (shape.Boundary(textBoundary))
                {
                    location.X += textBoundary.Width;
                }
            }
            return shapeList;
		}

		/// <summary>
		/// Adds one path command to the last path in shapeList, or to a new one when the list is
		/// empty. The last entry must be a IxtadorPath or the cast throws. Returns false only for
		/// an unknown command, which is logged with lineNo.
		/// </summary>
		private bool ApplyPathCommand(IList<IxtadorShape> shapeList, ref IxtadorPolyline polyline, string command,
            IList<float> inputCoordList, ref IxtadorPoint currentPoint, ref bool mClosePath, int lineNo)
        {
            bool ret = true;
            IxtadorPath shape;

            // The target path is always the last list entry, so commands that follow a close,
            // which appends a fresh path, land in that new path.
            if (shapeList.Count > 0)
            {
                shape = (IxtadorPath)shapeList[shapeList.Count - 1];
            }
            else
            {
                shape = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                shapeList.Add(shape);
            }

            // A null path is removed from the list, and the previous entry, if any, becomes the
            // target.
            if (shape == null)
            {
                shapeList.RemoveAt(shapeList.Count - 1); 
                if (shapeList.Count > 0)
                {
                    shape = (IxtadorPath)shapeList[shapeList.Count - 1];
                }
            }

            switch (command)
            {
                case "M":
                case "m":
                case "L":
                case "l":
                case "H":
                case "h":
                case "V":
                case "v":
					// Straight-line commands go to the overload that takes the polyline, current
					// point, list and close flag. The curve commands are handled below.
					ApplyPathCommand(ref polyline, command, inputCoordList, ref currentPoint, shapeList, ref mClosePath);
					break;
                case "A":
                case "a":
                    {
                        // Each curve case first calls AddPolylineSubpath with the pending polyline
                        // and the path, and then adds its own subpath. Afterwards it appends the
                        // new current point to polyline, so the next straight segment begins where
                        // the curve ended.
                        AddPolylineSubpath(ref polyline, shape);

                        IxtadorShape curve = CreateArcShape(command, currentPoint, inputCoordList);

                        // A null arc ends the command without moving currentPoint or adding a
                        // vertex.
                        if (curve == null)
                        {
                            break;
                        }

                        // 직선 또는 곡선
                        if (curve.ShapeType == IxtadorShapeType.EllipticalArc)
                        {
                            shape.SubpathList.Add(new EllipticalArcSubpath((IxtadorEllipticalArc)curve));
                            // For "a", CreateArcShape has already rewritten the last two numbers
                            // to absolute values, so this end point is absolute for both letters.
                            // Its Y goes through FlipY.
                            currentPoint = new IxtadorPoint(inputCoordList[inputCoordList.Count - 2], FlipY(inputCoordList[inputCoordList.Count - 1]));
                        }
                        else
                        {
                            // A result that is not an elliptical arc is handled as a line. Its
                            // start is added as a vertex, and its end becomes currentPoint before
                            // the shared vertex add below.
                            IxtadorLine line = (IxtadorLine)curve;
                            polyline.Vertices.Add(line.StartPoint);
                            currentPoint = line.EndPoint;
                        }

                        polyline.Vertices.Add(currentPoint);
                    }
                    break;
                case "S":
                case "s":
                    {
                        // 폴리라인에 점을 추가해 준다.
                        AddPolylineSubpath(ref polyline, shape);

                        // 베지어 곡선 생성한다.
                        IxtadorBezierPath bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
                        // ApplyCurveCommand may return several segments. Each non-empty one is
                        // appended and moves currentPoint to its last control point, so after the
                        // loop currentPoint is the end of the last such segment.
                        IList<IxtadorBezierPath> beziers = ApplyCurveCommand(currentPoint, ref bezierPath, command, inputCoordList, true);

                        foreach (IxtadorBezierPath bezier in beziers)
                        {
                            if (bezier != null && bezier.ControlPoints.Count > 0)
                            {
                                shape.SubpathList.Add(new BezierSubpath(bezier));
                                currentPoint = bezier.ControlPoints[bezier.ControlPoints.Count - 1];
                            }
                        }

                        // If no segment had control points, currentPoint is unchanged and is still
                        // appended.
                        polyline.Vertices.Add(currentPoint);
                    }
                    break;
                case "T":
                case "t":
                    {
                        // 폴리드라인에 점을 추가해 준다.
                        AddPolylineSubpath(ref polyline, shape);

                        // When the previous subpath is a Bezier, it is rebuilt as a shape starting
                        // at the end of the subpath before it, or at the path start if it is the
                        // only subpath. A clone of that shape is then passed to ApplyCurveCommand
                        // as the starting curve.
                        if (shape.SubpathList.Count > 0 && shape.SubpathList[shape.SubpathList.Count - 1].SubpathType == SubpathType.Bezier)
                        {
                            currentPoint = shape.StartPointOfPath;
                            int i = shape.SubpathList.Count;
                            if (i > 1)
                            {
                                currentPoint = shape.SubpathList[i - 2].SubpathEndPoint;
                            }

                            var newShape = (IxtadorBezierPath)shape.SubpathList[i - 1].GetShape(currentPoint);
                            IxtadorBezierPath bezierPath = (IxtadorBezierPath)newShape.Clone();
                            IList<IxtadorBezierPath> beziers = ApplyCurveCommand(currentPoint, ref bezierPath, command, inputCoordList, true);

                            foreach (IxtadorBezierPath bezier in beziers)
                            {
                                if (bezier != null && bezier.ControlPoints.Count > 0)
                                {
                                    if (shape != null)
                                    {
                                        shape.SubpathList.Add(new BezierSubpath(bezier));
                                    }

                                    currentPoint = bezier.ControlPoints[bezier.ControlPoints.Count - 1];
                                }
                            }
                        }
                        else
                        {
                            // Without a preceding Bezier, a fresh Bezier shape is passed instead.
                            IxtadorBezierPath bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
                            IList<IxtadorBezierPath> beziers = ApplyCurveCommand(currentPoint, ref bezierPath, command, inputCoordList, true);

                            foreach (IxtadorBezierPath bezier in beziers)
                            {
                                if (bezier != null && bezier.ControlPoints.Count > 0)
                                {
                                    shape.SubpathList.Add(new BezierSubpath(bezier));
                                    currentPoint = bezier.ControlPoints[bezier.ControlPoints.Count - 1];
                                }
                            }
                        }
                        polyline.Vertices.Add(currentPoint);
                    }
                    break;
                case "Q":
                case "q":
                    {
                        AddPolylineSubpath(ref polyline, shape);
                        var bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
                        // The single-curve overload fills bezierPath by reference. currentPoint
                        // and polyline are updated only when it produced control points, whereas S
                        // and T always append currentPoint.
                        ApplyPathCommand(currentPoint, command, ref bezierPath, inputCoordList, true);

                        if (bezierPath != null && bezierPath.ControlPoints.Count > 0)
                        {
                            shape.SubpathList.Add(new BezierSubpath(bezierPath));
                            currentPoint = bezierPath.ControlPoints[bezierPath.ControlPoints.Count - 1];
                            polyline.Vertices.Add(currentPoint);
                        }
                    }
                    break;
                case "R":
                case "r":
                    {
                        AddPolylineSubpath(ref polyline, shape);

                        // Uses the same rule as T for picking the starting curve, but calls the
                        // single-curve overload and appends currentPoint whether or not a curve
                        // was produced.
                        if (shape.SubpathList.Count > 0 && shape.SubpathList[shape.SubpathList.Count - 1].SubpathType == SubpathType.Bezier)
                        {
                            currentPoint = shape.StartPointOfPath;
                            int i = shape.SubpathList.Count;
                            if (i > 1)
                            {
                                currentPoint = shape.SubpathList[i - 2].SubpathEndPoint;
                            }

                            var newShape = (IxtadorBezierPath)shape.SubpathList[i - 1].GetShape(currentPoint);
                            var bezierPath = (IxtadorBezierPath)newShape.Clone();
                            ApplyPathCommand(currentPoint, command, ref bezierPath, inputCoordList, true);

                            if (bezierPath != null && bezierPath.ControlPoints.Count > 0)
                            {
                                shape.SubpathList.Add(new BezierSubpath(bezierPath));
                                currentPoint = bezierPath.ControlPoints[bezierPath.ControlPoints.Count - 1];
                            }
                        }
                        else
                        {
                            IxtadorBezierPath bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
                            ApplyPathCommand(currentPoint, command, ref bezierPath, inputCoordList, true);

                            if (bezierPath != null && bezierPath.ControlPoints.Count > 0)
                            {
                                shape.SubpathList.Add(new BezierSubpath(bezierPath));
                                currentPoint = bezierPath.ControlPoints[bezierPath.ControlPoints.Count - 1];
                            }
                        }

                        polyline.Vertices.Add(currentPoint);
                    }
                    break;
                case "Z":
                case "z":
                    {
                        // Marks the path closed and appends a fresh path, which later calls pick
                        // up as the last entry. mClosePath reports back to the caller that a close
                        // happened.
                        AddPolylineSubpath(ref polyline, shape);
                        shape.Closed = true;
                        shape = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        shapeList.Add(shape);

                        mClosePath = true;
                    }
                    break;
                default:
                    // The logged message is formatted from a resource string with the line number,
                    // the command letter and "d" as the attribute name.
                    ret = false;
                    string message = String.Format(CultureInfo.InvariantCulture,
                        ResourceStrings.GetString01(), lineNo, command, "d");
                    ErrorInformationInstance.ErrorInformation.Add(message);
                    break;
			}
			return ret;
		}

		/// <summary>
		/// Returns whatever CreateArcFromParameters builds for "A" or "a", and null for any other
		/// command. For "a", the last two numbers (the end point) are made absolute inside
		/// inputCoordList itself, so the caller sees the changed values. Example: an end x of 5
		/// with currentPoint.X 10 becomes 15, and the end y has FlipY(currentPoint.Y) added.
		/// </summary>
		private static IxtadorShape CreateArcShape(string command, IxtadorPoint currentPoint, IList<float> inputCoordList)
		{
            IxtadorShape retShape = null;

            switch (command)
            {
                case "A":
                    retShape = CreateArcFromParameters(currentPoint, inputCoordList);
                    break;
                case "a":
                    inputCoordList[inputCoordList.Count - 2] += currentPoint.X;
                    inputCoordList[inputCoordList.Count - 1] += FlipY(currentPoint.Y);
                    retShape = CreateArcFromParameters(currentPoint, inputCoordList);
                    break;
            }

            return retShape;
        }

        /// <summary>
        /// Mirrors controlPoint through endPoint. Example: control (1, 2) and end (3, 3) give (5,
        /// 4).
        /// </summary>
        private static IxtadorPoint ReflectPoint(IxtadorPoint controlPoint, IxtadorPoint endPoint)
        {
            var calcPoint = new IxtadorPoint();
            calcPoint.X = 2*endPoint.X - controlPoint.X;
            calcPoint.Y = 2*endPoint.Y - controlPoint.Y;

            return calcPoint;
        }

        /// <summary>
        /// Reads attributeList as name/value pairs, stepping by two and stopping before the final
        /// entry, so a trailing name with no value is ignored. "colorindex" sets shape.Color,
        /// "textSize" shifts text shapes, and other names are skipped.
        /// </summary>
        private void ApplyShapeAttributes(IList<ValueInfo> attributeList, IxtadorShape shape, int lineNo)
		{
            string attributeName;
            int colorIndexValue;
            // The components start at 0 and keep their values across loop iterations, so a
            // component that fails to parse keeps its earlier value.
            int RColor = 0;
            int GColor = 0;
            int BColor = 0;

            for (int i = 0; i < attributeList.Count - 1; i += 2)
            {
                ValueInfo valueInfo = attributeList[i];
                string defAttribut = valueInfo.AttributeValue;

                switch (defAttribut)
                {
                    case "colorindex": // colorindex
                        ValueInfo valueInfo2 = attributeList[i + 1];
                        string indexValue = valueInfo2.AttributeValue;
                        string h;

                        // The "rgb" form needs three more entries after the keyword, read as red,
                        // green and blue integers and turned into an HTML hex string. The extra i
                        // += 3, plus the loop step of two, moves past all five entries. Example:
                        // "colorindex", "rgb", "255", "0", "0" yields "#FF0000".
                        if (indexValue == "rgb")
                        {
                            ValueInfo valueInfo3 = attributeList[i + 2];
                            string redValue = valueInfo3.AttributeValue;
                            ValueInfo valueInfo4 = attributeList[i + 3];
                            string greenValue = valueInfo4.AttributeValue;
                            ValueInfo valueInfo5 = attributeList[i + 4];
                            string blueValue = valueInfo5.AttributeValue;

                            if (Int32.TryParse(redValue, out colorIndexValue))
                            {
                                RColor = colorIndexValue;
                            }

                            if (Int32.TryParse(greenValue, out colorIndexValue))
                            {
                                GColor = colorIndexValue;
                            }

                            if (Int32.TryParse(blueValue, out colorIndexValue))
                            {
                                BColor = colorIndexValue;
                            }

                            Color demoColor = Color.FromArgb(RColor, GColor, BColor);
                            h = ColorTranslator.ToHtml(demoColor);
                            i += 3;
                        }
                        else
                        {
                            // Otherwise the value itself, such as "#00FF00" or a color name, is
                            // passed on to ColorTranslator.FromHtml.
                            ValueInfo valueInfo3 = attributeList[i + 1];
                            attributeName = valueInfo3.AttributeValue;
                            h = attributeName;
                        }

                        // A string that FromHtml cannot parse throws. The exception is caught and
                        // logged with lineNo, and the shape keeps its previous color.
                        try
                        {
                            shape.Color = ColorTranslator.FromHtml(h).ToArgb();
                        }
                        catch (Exception)
                        {
                            string message = String.Format(CultureInfo.InvariantCulture,
                                ResourceStrings.GetString18(), lineNo, "color", attributeList[i].AttributeValue);

                            ErrorInformationInstance.ErrorInformation.Add(message);
                        }
                        break;
                    case "textSize":
                        var textBoundary = new IxtadorRectangle();

                        // Only text shapes whose boundary can be computed are shifted, using that
                        // boundary's width. Example: X 100 with width 40 gives 80 for "middle" and
                        // 60 for "end". Any other value leaves the location as it is.
                        if (shape.ShapeType == IxtadorShapeType.Text)
                        {
                            var textShape = (IxtadorText)shape;
                            if (textShape.Boundary(textBoundary))
                            {
                                ValueInfo valueInfo3 = attributeList[i + 1];
                                attributeName = valueInfo3.AttributeValue;

                                switch (attributeName)
                                {
                                    case "middle": // middle
                                        textShape.SetLocation(new IxtadorPoint(textShape.Location.X - textBoundary.Width / 2, textShape.Location.Y));

                                        break;
                                    case "end":
                                        textShape.SetLocation(new IxtadorPoint(textShape.Location.X - textBoundary.Width, textShape.Location.Y));
                                        break;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Converts degrees to radians and negates the result. Example: 90 gives about -1.5708.
        /// </summary>
        private static float ToNegativeRadians(float angleValue)
        {
            float cutValue = -(float)(angleValue * Math.PI / 180.0f);
            return cutValue;
        }

        /// <summary>
        /// Creates a text shape at (x, y). Normally its RTF is generated from charInfoList
        /// immediately. When deferUnprocessedText is set, the text is left unset and the shape is
        /// queued in unprocessedTexts together with its character settings.
        /// </summary>
        private IxtadorText CreateTextShape(float x, float y, IList<CharacterSetting> charInfoList)
        {
            var generator = new RtfGenerator();
            var txt = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            txt.SetLocation(new IxtadorPoint(x, y));
            if (!deferUnprocessedText)
            {
                txt.Text = generator.GenerateRtf(charInfoList);
            }
            else
            {
                var unProcessedText = new UnprocessedText(txt, charInfoList);
                unprocessedTexts.Add(unProcessedText);
            }
            // The flag is cleared after every call, so deferral covers only the next shape; when
            // CreateTextShapes makes several shapes, only the first is deferred. The new shape is
            // returned in both cases.
            deferUnprocessedText = false;

            return txt;
        }
	}
}
