/*
 * Turns parsed SVG attribute values into document geometry and styling. ConvertLength rescales
 * each number from its SVG unit to the document's unit, and FlipY negates each y value read from
 * points, y and the rounded rectangle corners. Style handling merges the stylesheet class named by
 * the element, the last entry of appliedClasses and the element's inline properties, with the
 * later source winning on a shared property name, before ApplyCssClass runs. ApplyShapeAttribute
 * groups numbers behind command tokens for ApplyTransform, CreateRoundedRectPath chains line and
 * arc subpaths, and the text helpers fill CharacterSetting values, record fonts that are not
 * installed and clone one setting per character.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Writers.Svg;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Misc;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Conversion.Files.Readers.Svg;
namespace Ixtador.Conversion.Files.Readers
{
	public sealed partial class SvgReader : FileReader, IDisposable
	{
		/// <summary>
		/// Returns the value in the document's unit. An unparsable number becomes 0. A unit
		/// matching the document unit, or one the switch does not know, leaves the number unscaled.
		/// Percentages scale against lastUnitScale or lastScale depending on the axis, and rem is
		/// scaled by the current text height.
		/// </summary>
		private float ConvertLength(ValueInfo unitAttribute, Axis axis)
		{
			float result = 0.0f;
			string unit = unitAttribute.Unit;
			// A null unit is turned into an empty string so that a unitless value compares equal
			// to an empty UnitName and skips scaling.
			if (string.IsNullOrEmpty(unit))
			{
				unit = string.Empty;
			}
			string num = DocumentOfShapes.Units.UnitName;
			// The parse uses the current culture, so a value written with a different decimal
			// separator can fail and leave result at 0.
			if (float.TryParse(unitAttribute.AttributeValue, out var result2))
			{
				result = result2;
			}
			// Only a unit that differs from the document unit goes through the conversion table.
			if (!(unit == num))
			{
				if (string.IsNullOrEmpty(num))
				{
					// When the document has no unit name, the name of its UnitType enum value
					// becomes the target string that the inner switches compare against.
					num = DocumentOfShapes.Units.UnitType.ToString();
				}
				string text = unit;
				if (text != null)
				{
					switch (text)
					{
					// The px factors in this table assume 90 px per inch, so 1 cm is 90 / 2.54 =
					// 35.43307 px.
					case "cm":
						{
							string text2 = num;
							if (text2 != null)
							{
								switch (text2)
								{
								case "mm":
									result *= 10f;
									break;
								case "in":
									result *= 0.394f;
									break;
								case "px":
									result *= 35.43307f;
									break;
								case "pc":
									result *= 2.3622046f;
									break;
								case "pt":
									result *= 28.346457f;
									break;
								}
							}
							break;
						}
					case "mm":
						{
							string text2 = num;
							if (text2 != null)
							{
								switch (text2)
								{
								case "cm":
									result *= 0.1f;
									break;
								case "in":
									result *= 0.0394f;
									break;
								case "px":
									result *= 3.543307f;
									break;
								case "pc":
									result *= 0.23622046f;
									break;
								case "pt":
									result *= 2.8346455f;
									break;
								}
							}
							break;
						}
					case "in":
						{
							string text2 = num;
							if (text2 != null)
							{
								switch (text2)
								{
								case "cm":
									result *= 2.5380712f;
									break;
								case "mm":
									result *= 25.38071f;
									break;
								case "px":
									// For example, 2in becomes 2 * 90 = 180 when the document is
									// in px.
									result *= 90f;
									break;
								case "pc":
									result *= 6f;
									break;
								case "pt":
									result *= 72f;
									break;
								}
							}
							break;
						}
					// A px value goes to pt at 72 / 90 = 0.8, so 45px becomes 36pt.
					case "px":
						{
							string text2 = num;
							if (text2 != null)
							{
								switch (text2)
								{
								case "cm":
									result *= 0.028222224f;
									break;
								case "mm":
									result *= 0.28222224f;
									break;
								case "in":
									result *= 0.011111111f;
									break;
								case "pc":
									result *= 0.06666667f;
									break;
								case "pt":
									result *= 0.8f;
									break;
								}
							}
							break;
						}
					case "pc":
						{
							string text2 = num;
							if (text2 != null)
							{
								switch (text2)
								{
								case "cm":
									result *= 0.42333335f;
									break;
								case "mm":
									result *= 4.2333336f;
									break;
								case "in":
									result *= 0.16666667f;
									break;
								case "px":
									result *= 15f;
									break;
								case "pt":
									result *= 12f;
									break;
								}
							}
							break;
						}
					case "pt":
						{
							string text2 = num;
							if (text2 != null)
							{
								switch (text2)
								{
								case "cm":
									result *= 0.035277776f;
									break;
								case "mm":
									result *= 0.35277778f;
									break;
								case "in":
									result *= 0.013888889f;
									break;
								case "px":
									result *= 1.25f;
									break;
								case "pc":
									result *= 0.083333336f;
									break;
								}
							}
							break;
						}
					// Percentages are relative to the stored reference sizes, not converted
					// between units; 50% on the horizontal axis with lastUnitScale 200 gives 100.
					case "%":
						switch (axis)
						{
						case Axis.Horizontal:
							result = lastUnitScale * (result / 100f);
							break;
						case Axis.Vertical:
							result = lastScale * (result / 100f);
							break;
						case Axis.Diagonal:
							// The diagonal reference is sqrt((w² + h²) / 2). With lastUnitScale
							// 300 and lastScale 400 that is 500 / 1.4142 = 353.55, so 10% gives
							// 35.36.
							result = (float)(Math.Sqrt(lastUnitScale * lastUnitScale + lastScale * lastScale) / Math.Sqrt(2.0) * (double)(result / 100f));
							break;
						}
						break;
					case "rem":
						// rem is taken as the current text height times a 1.2 line factor; 2rem at
						// TextHeight 10 gives 24.
						result = result * textSetting.TextHeight * 1.2f;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Negates a y value, so 10 becomes -10. Applying it twice restores the input.
		/// </summary>
		private static float FlipY(float r)
		{
			float num = r;
			return -num;
		}

		/// <summary>
		/// Builds the effective class in a fixed order (stylesheet class, then the nearest applied
		/// class, then the inline style), so each later source overrides the one before it.
		/// </summary>
		private void ApplyStyle(CssClass style, IxtadorShape shape, string className, int lineNo)
		{
			// With an empty stylesheet, the starting class is an empty class carrying the inline
			// style's name.
			CssClass current = new CssClass(style.Name);
			if (!styleSheet.IsEmpty())
			{
				current = styleSheet.FindClass(className);
			}
			if (appliedClasses.Count > 0)
			{
				// Only the last applied class, which is the innermost one, is merged in.
				current = MergeCssClasses(current, appliedClasses[appliedClasses.Count - 1]);
			}
			if (style.Properties != null && style.Properties.Count > 0)
			{
				current = MergeCssClasses(current, style);
			}
			// ApplyCssClass is skipped when no source supplied any property.
			if (current.Properties != null && current.Properties.Count > 0)
			{
				ApplyCssClass(current, shape, lineNo);
			}
		}

		/// <summary>
		/// Walks the deduplicated tokens. An m, M, c, rotate, s or S token opens a group, and the
		/// numbers after it are collected until the next such token. For example "rotate 30 m 5 5"
		/// calls ApplyTransform with rotate and [30], then with m and [5, 5].
		/// </summary>
		private IxtadorShape ApplyShapeAttribute(IxtadorShape shape, SvgAttribute pointAttribute, SvgElement svgData)
		{
			string attributeValue;
			string text = string.Empty;
			bool flag = true;
			bool flag2 = false;
			List<float> list = new List<float>();
			IxtadorPoint startPointOfPath = new IxtadorPoint();
			pointAttribute = DeduplicateValues(pointAttribute);
			for (int i = 0; i < pointAttribute.Values.Count; i++)
			{
				attributeValue = pointAttribute.Values[i].AttributeValue;
				if (IsCommandToken(attributeValue))
				{
					if (attributeValue == "m" || attributeValue == "M" || attributeValue == "c" || attributeValue == "rotate" || attributeValue == "s" || attributeValue == "S")
					{
						// flag2 records that a group is already open; that group is applied before
						// the new command replaces it.
						if (flag2)
						{
							ApplyTransform(ref shape, text, list, startPointOfPath, svgData.LineNo);
							// A fresh list keeps the next group's numbers out of the list that was
							// just passed to ApplyTransform.
							list = new List<float>();
						}
						text = attributeValue;
						flag2 = true;
					}
					else
					{
						// Any other command token is logged as an error and clears flag, which
						// drops only the final group; groups flushed earlier have already been
						// applied.
						attributeValue = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString02(), svgData.LineNo, attributeValue, svgData.Name);
						ErrorInformationInstance.ErrorInformation.Add(attributeValue);
						flag = false;
					}
				}
				else if (float.TryParse(attributeValue, out var result))
				{
					list.Add(result);
				}
			}
			if (!string.IsNullOrEmpty(text) && flag)
			{
				ApplyTransform(ref shape, text, list, startPointOfPath, svgData.LineNo);
			}
			return shape;
		}

		/// <summary>
		/// The result takes the parent's name. A property of newclass is kept only when the parent
		/// lacks that name, and then every parent property is appended. For example, new {fill:red,
		/// stroke:blue} and parent {fill:green} give {stroke:blue, fill:green}.
		/// </summary>
		private CssClass MergeCssClasses(CssClass newclass, CssClass parentclass)
		{
			CssClass cssClass = new CssClass(parentclass.Name);
			newclass = MergeCssClass(newclass);
			parentclass = MergeCssClass(parentclass);
			if (newclass.Properties != null)
			{
				if (newclass.Properties.Count > 0)
				{
					foreach (SvgAttribute property in newclass.Properties)
					{
						if (!parentclass.ContainsProperty(property.Name))
						{
							cssClass.Properties.Add(property);
						}
					}
				}
			}
			if (parentclass.Properties != null)
			{
				for (int i = 0; i < parentclass.Properties.Count; i++)
				{
					cssClass.Properties.Add(parentclass.Properties[i]);
				}
			}
			return cssClass;
		}

		/// <summary>
		/// Fills in a missing radius from the other one and limits each radius to half the matching
		/// side. With width 10, height 4, rx 6 and ry 0, ry first copies 6, then rx becomes 5 and
		/// ry becomes 2.
		/// </summary>
		private static void ClampCornerRadii(ref float rx, ref float ry, float width, float height)
		{
			if (rx > 0f && ry == 0f)
			{
				ry = rx;
			}
			if (rx > width / 2f)
			{
				rx = width / 2f;
			}
			// When only ry is given, rx copies it but is capped at half the width; ry 3 with width
			// 4 gives rx 2.
			if (ry > 0f && rx == 0f)
			{
				rx = Math.Min(ry, width / 2f);
			}
			if (ry > height / 2f)
			{
				ry = height / 2f;
			}
		}

		/// <summary>
		/// data holds x, y, width, height, rx and ry. The path runs along the top edge, the right
		/// side, the bottom edge and the left side, with an arc after each edge, and is then
		/// closed.
		/// </summary>
		private static IxtadorPath CreateRoundedRectPath(IList<float> data)
		{
			IxtadorPath obj = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorPathType);
			IxtadorPolyline ixtadorPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorPolylineType);
			float num = data[0];
			float num2 = data[1];
			float num3 = data[2];
			float num4 = data[3];
			float rx = data[4];
			float ry = data[5];
			IxtadorPoint ixtadorPoint2 = new IxtadorPoint();
			ixtadorPoint2.X = num + rx;
			ixtadorPoint2.Y = num2;
			// The path starts after the top-left corner radius, at (x + rx, y).
			obj.StartPointOfPath = ixtadorPoint2;
			ixtadorPolyline.Vertices.Add(ixtadorPoint2);
			IxtadorPoint ixtadorPoint = new IxtadorPoint();
			ixtadorPoint.X = num + num3 - rx;
			ixtadorPoint.Y = num2;
			ixtadorPolyline.Vertices.Add(ixtadorPoint);
			Subpath lineSubpath = new PolylineSubpath();
			lineSubpath.SetShape(ixtadorPolyline);
			obj.SubpathList.Add(lineSubpath);
			// The arc parameters follow the SVG arc order: radii, rotation 0, large-arc flag 0,
			// sweep flag 1, then the end point at indices 5 and 6.
			IList<float> list = new List<float>();
			list.Add(rx);
			list.Add(ry);
			list.Add(0f);
			list.Add(0f);
			list.Add(1f);
			ixtadorPoint2 = ixtadorPoint;
			ixtadorPoint = new IxtadorPoint(num + num3, num2 - ry);
			// The end point's y is negated by FlipY before it is added to the parameter list.
			ixtadorPoint.Y = FlipY(ixtadorPoint.Y);
			list.Add(ixtadorPoint.X);
			list.Add(ixtadorPoint.Y);
			IxtadorShape ixtadorShape = CreateArcFromParameters(ixtadorPoint2, list);
			// A corner is added only when the factory returns an arc; otherwise the path has no
			// subpath for that corner.
			if (ixtadorShape != null && ixtadorShape.ShapeType == IxtadorShapeType.IxtadorArcType)
			{
				EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath();
				ellipticalArcSubpath.SetShape(ixtadorShape);
				obj.SubpathList.Add(ellipticalArcSubpath);
			}
			ixtadorPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorPolylineType);
			ixtadorPoint2 = new IxtadorPoint(num + num3, num2 - ry);
			ixtadorPolyline.Vertices.Add(ixtadorPoint2);
			ixtadorPoint = new IxtadorPoint(num + num3, num2 - num4 + ry);
			ixtadorPolyline.Vertices.Add(ixtadorPoint);
			lineSubpath = new PolylineSubpath();
			lineSubpath.SetShape(ixtadorPolyline);
			obj.SubpathList.Add(lineSubpath);
			// The parameter list is reused for the next corner, so only the end point is
			// overwritten and the radii and flags stay the same.
			list[5] = num + num3 - rx;
			list[6] = FlipY(num2 - num4);
			ixtadorPoint2 = ixtadorPoint;
			ixtadorPoint = new IxtadorPoint(num + num3 - rx, FlipY(num2 - num4));
			ixtadorShape = CreateArcFromParameters(ixtadorPoint2, list);
			if (ixtadorShape != null && ixtadorShape.ShapeType == IxtadorShapeType.IxtadorArcType)
			{
				EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath();
				ellipticalArcSubpath.SetShape(ixtadorShape);
				obj.SubpathList.Add(ellipticalArcSubpath);
			}
			ixtadorPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorPolylineType);
			ixtadorPoint2 = new IxtadorPoint(num + num3 - rx, num2 - num4);
			ixtadorPolyline.Vertices.Add(ixtadorPoint2);
			ixtadorPoint = new IxtadorPoint(num + rx, num2 - num4);
			ixtadorPolyline.Vertices.Add(ixtadorPoint);
			lineSubpath = new PolylineSubpath();
			lineSubpath.SetShape(ixtadorPolyline);
			obj.SubpathList.Add(lineSubpath);
			list[5] = num;
			list[6] = FlipY(num2 - num4 + ry);
			ixtadorPoint2 = ixtadorPoint;
			ixtadorPoint = new IxtadorPoint(num, FlipY(num2 - num4 + ry));
			ixtadorShape = CreateArcFromParameters(ixtadorPoint2, list);
			if (ixtadorShape != null && ixtadorShape.ShapeType == IxtadorShapeType.IxtadorArcType)
			{
				EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath();
				ellipticalArcSubpath.SetShape(ixtadorShape);
				obj.SubpathList.Add(ellipticalArcSubpath);
			}
			ixtadorPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorPolylineType);
			ixtadorPoint2 = new IxtadorPoint(num, num2 - num4 + ry);
			ixtadorPolyline.Vertices.Add(ixtadorPoint2);
			ixtadorPoint = new IxtadorPoint(num, num2 - ry);
			ixtadorPolyline.Vertices.Add(ixtadorPoint);
			lineSubpath = new PolylineSubpath();
			lineSubpath.SetShape(ixtadorPolyline);
			obj.SubpathList.Add(lineSubpath);
			list[5] = num + rx;
			list[6] = FlipY(num2);
			ixtadorPoint2 = ixtadorPoint;
			ixtadorShape = CreateArcFromParameters(ixtadorPoint2, list);
			if (ixtadorShape != null && ixtadorShape.ShapeType == IxtadorShapeType.IxtadorArcType)
			{
				EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath();
				ellipticalArcSubpath.SetShape(ixtadorShape);
				obj.SubpathList.Add(ellipticalArcSubpath);
			}
			// Marking the path closed joins the last arc back to the start point.
			obj.Closed = true;
			return obj;
		}

		/// <summary>
		/// Reads points into vertices. It keeps pathData for ApplyShapeAttribute, collects every
		/// other attribute that has values as inline style, and applies that style last.
		/// </summary>
		private void ReadPolyline(ref IxtadorPolyline polylineShape, SvgElement svgData, string key)
		{
			SvgAttribute current = default(SvgAttribute);
			string empty = string.Empty;
			bool flag = false;
			SvgAttribute svgAttribute = null;
			CssClass cssClass = new CssClass(key);
			foreach (SvgAttribute attribute in svgData.Attributes)
			{
				current = attribute;
				if (current.Values.Count <= 0)
				{
					continue;
				}
				string name = current.Name;
				if (!(name == "points"))
				{
					if (name == "pathData")
					{
						flag = true;
						svgAttribute = current;
						continue;
					}
				}
				else
				{
					// An odd coordinate count cannot form pairs, so the attribute is logged as an
					// error and adds no vertices.
					if (current.Values.Count % 2 != 0)
					{
						empty = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString01(), svgData.LineNo, current.Name, svgData.Name);
						ErrorInformationInstance.ErrorInformation.Add(empty);
						continue;
					}
					for (int i = 0; i < current.Values.Count - 1; i += 2)
					{
						IxtadorPoint ixtadorPoint = new IxtadorPoint();
						ixtadorPoint.X = ConvertLength(current.Values[i], Axis.Horizontal);
						// For example, points "0 0 10 5" give the vertices (0, 0) and (10, -5).
						ixtadorPoint.Y = FlipY(ConvertLength(current.Values[i + 1], Axis.Vertical));
						polylineShape.Vertices.Add(ixtadorPoint);
					}
					continue;
				}
				cssClass.Properties.Add(current);
			}
			if (flag)
			{
				// Transform commands run after all vertices have been added, so they act on the
				// complete polyline.
				polylineShape = (IxtadorPolyline)ApplyShapeAttribute(polylineShape, svgAttribute, svgData);
			}
			ApplyStyle(cssClass, polylineShape, key, svgData.LineNo);
		}

		/// <summary>
		/// Converts x and y into position lists and width and height into the rx and ry lists on
		/// the diagonal axis. A style name merges its stylesheet class, pathData is handed back
		/// through the ref parameter, and every other attribute becomes an inline property. The
		/// return value is true.
		/// </summary>
		private bool ReadGeometryAttributes(IList<SvgAttribute> atttibutes, IList<float> xAxis, IList<float> yAxis, IList<float> rx, IList<float> ry, ref CssClass propertyOfAttribute, ref SvgAttribute pathOfArrowAttribute, ref bool isCorrectCulture)
		{
			bool flag = true;
			foreach (SvgAttribute atttibute in atttibutes)
			{
				SvgAttribute svgAttribute = atttibute;
				switch (svgAttribute.Name)
				{
				case "x":
					foreach (ValueInfo value in svgAttribute.Values)
					{
						xAxis.Add(ConvertLength(value, Axis.Horizontal));
					}
					// isCorrectCulture is set whenever a geometry attribute is read, even if its
					// values failed to parse.
					isCorrectCulture = true;
					continue;
				case "y":
					foreach (ValueInfo value in svgAttribute.Values)
					{
						// Each value adds its own y position.
						yAxis.Add(FlipY(ConvertLength(value, Axis.Vertical)));
					}
					isCorrectCulture = true;
					continue;
				case "width":
					foreach (ValueInfo value in svgAttribute.Values)
					{
						rx.Add(ConvertLength(svgAttribute.Values[0], Axis.Diagonal));
					}
					isCorrectCulture = true;
					continue;
				case "height":
					foreach (ValueInfo value in svgAttribute.Values)
					{
						ry.Add(ConvertLength(svgAttribute.Values[0], Axis.Diagonal));
					}
					isCorrectCulture = true;
					continue;
				case "style":
					if (!styleSheet.IsEmpty())
					{
						CssClass cssClass = styleSheet.FindClass(svgAttribute.Values[0].AttributeValue);
						if (cssClass.Properties != null && cssClass.Properties.Count > 0)
						{
							// The stylesheet class is merged as the parent, so it overrides inline
							// properties gathered before it.
							propertyOfAttribute = MergeCssClasses(propertyOfAttribute, cssClass);
						}
					}
					continue;
				case "pathData":
					pathOfArrowAttribute = svgAttribute;
					continue;
				}
				propertyOfAttribute.Properties.Add(svgAttribute);
			}
			return flag;
		}

		/// <summary>
		/// Applies font properties to setting, recursing into stylesheet classes named by style. It
		/// returns false when a parsed line-height is negative, then shifts every y by a height
		/// derived from the font metrics.
		/// </summary>
		private bool ApplyTextStyle(CssClass propertyClass, CharacterSetting setting, IList<float> y)
		{
			bool result = true;
			foreach (SvgAttribute property in propertyClass.Properties)
			{
				SvgAttribute current = property;
				switch (current.Name)
				{
				case "font-family":
					setting.FontFaceName = current.Values[0].AttributeValue;
					continue;
				case "font-size":
					setting.TextHeight = ConvertToPoints(current.Values[0], Axis.Vertical);
					continue;
				case "font-style":
				{
					ValueInfo attribute3 = current.Values[0];
					ApplyFontStyle(attribute3.AttributeValue, setting);
					continue;
				}
				case "style":
				{
					if (styleSheet.IsEmpty())
					{
						continue;
					}
					CssClass style = styleSheet.FindClass(current.Values[0].AttributeValue);
					if (style.Properties.Count <= 0)
					{
						continue;
					}
					// The nested call's result replaces the current one.
					result = ApplyTextStyle(style, setting, y);
					continue;
				}
				case "font":
					// The font value is read as name/value pairs; an unpaired trailing value is
					// ignored.
					for (int i = 0; i < current.Values.Count - 1; i += 2)
					{
						switch (current.Values[i].AttributeValue)
						{
						case "font-family":
							setting.FontFaceName = current.Values[i + 1].AttributeValue;
							break;
						case "font-size":
							setting.TextHeight = ConvertLength(current.Values[i + 1], Axis.Vertical);
							break;
						case "font-style":
						{
							ValueInfo attribute2 = current.Values[i + 1];
							ApplyFontStyle(attribute2.AttributeValue, setting);
							break;
						}
						}
					}
					continue;
				case "line-height":
					// A line-height that cannot be parsed is ignored.
					if (float.TryParse(current.Values[0].AttributeValue, out var result4))
					{
						float num = result4;
						if (num < 0f)
						{
							result = false;
						}
					}
					continue;
				}
			}
			if (!IsInstalledFontFamily(setting.FontFaceName))
			{
				// A font that is not installed sets deferUnprocessedText and is recorded in
				// missingFonts once per name.
				deferUnprocessedText = true;
				if (!missingFonts.Contains(setting.FontFaceName))
				{
					missingFonts.Add(setting.FontFaceName);
				}
			}
			float num2 = 0f;
			if (num2 == 0f)
			{
				// The offset is (ascent + 2 * descent) / emHeight times the mapped height; ascent
				// 1600, descent 400, em height 2000 and height 10 give 12.
				float num3 = GetMappedTextHeight(setting);
				Font font = null;
				try
				{
					font = new Font(setting.FontFaceName, num3);
					float num4 = (float)font.FontFamily.GetCellAscent(setting.FontStyle);
					float num5 = (float)font.FontFamily.GetCellDescent(setting.FontStyle);
					num2 = (num4 + 2f * num5) / (float)font.FontFamily.GetEmHeight(setting.FontStyle) * num3;
				}
				finally
				{
					// The font is disposed even when a metrics call throws.
					font?.Dispose();
				}
			}
			for (int j = 0; j < y.Count; j++)
			{
				y[j] += num2;
			}
			return result;
		}

		/// <summary>
		/// Adds one clone of writeInformation to characterData for each UTF-16 unit of text,
		/// applying the first rotate property's values by position and calibrating each clone's
		/// height.
		/// </summary>
		private static void SplitTextCharacters(string text, CharacterSetting writeInformation, IList<CharacterSetting> characterData, CssClass settingProperty)
		{
			CharacterSetting characterSetting = default(CharacterSetting);
			List<float> list = new List<float>();
			bool flag = false;
			foreach (SvgAttribute property in settingProperty.Properties)
			{
				if (!(property.Name == "rotate"))
				{
					continue;
				}
				flag = true;
				// Rotations are matched to characters by position. Missing or unparsable values
				// become 0.
				for (int i = 0; i < text.Length; i++)
				{
					if (property.Values.Count > i)
					{
						if (float.TryParse(property.Values[i].AttributeValue, out var result))
						{
							list.Add(result);
						}
						else
						{
							list.Add(0f);
						}
					}
					else
					{
						list.Add(0f);
					}
				}
				// Only the first rotate property is read.
				break;
			}
			for (int j = 0; j < text.Length; j++)
			{
				// Each one-character substring becomes its char, so a surrogate pair yields two
				// entries.
				char character = Convert.ToChar(text.Substring(j, 1), CultureInfo.InvariantCulture);
				// Each character gets its own clone, so later changes to one entry do not affect
				// the others or writeInformation.
				characterSetting = writeInformation.Clone();
				if (flag)
				{
					characterSetting.CharacterRotation = ToNegativeRadians(list[j]);
				}
				CalibrateTextHeight(characterSetting);
				characterSetting.Character = character;
				characterData.Add(characterSetting);
			}
		}
	}
}
