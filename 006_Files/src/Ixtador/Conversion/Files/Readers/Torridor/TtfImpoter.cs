using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;

namespace Ixtador.Conversion.Files.Readers.Torridor {
	internal static class TtfImpoter {
		#region Import text
		/// <summary>
		/// Imports TTF as an array of shapes
		/// </summary>
		/// <param name="torridorText"> The torridor text to import as ttf </param>
		/// <param name="textMode"> The mode of the text </param>
		/// <param name="boundingBox"> The bounding box of the text </param>
		/// <param name="xScale"> The x scaling factor for the text </param>
		/// <param name="yScale"> The y scaling factor for the text </param>
		/// <returns> The list of shapes for the text or else null </returns>
		public static List<IxtadorShape> ImportTtf(TorridorText torridorText, TorridorTextMode textMode, float[] boundingBox, float xScale, float yScale) {
			// Starts from the text's own slant; backward (X-mirrored) modes negate it before it is
			// applied to the finished outlines.
			float slantAngle = torridorText.SlantAngle;
			List<IxtadorShape> outputShapes = null;

			if (torridorText.TxtWritingDirection == TextDirection.Horizontal) {
				// A horizontal Y-mirror goes character by character through ImportTttfMirrorY;
				// every other horizontal mode renders the whole string with one native handle.
				if (textMode != TorridorTextMode.YMirror) {
					IntPtr outArray = IntPtr.Zero;
					Matrix unitScale = null;

					IntPtr textHandle = TextNativeMethods.CreateAndInitializeTextHandle();

					// The handle is cleared and reset before font, height and patterns are set, so
					// nothing from an earlier use carries into this text.
					TextNativeMethods.ClearTtfHatchPatterns(textHandle);
					TextNativeMethods.FinishText(textHandle);
					TextNativeMethods.SetDefaults(textHandle);
					TextNativeMethods.SetFontFace(textHandle, torridorText.FontFace);
					TextNativeMethods.SetFontStyle(textHandle, torridorText.FontStyle);
					TextNativeMethods.SetTextHeight(textHandle, torridorText.TextHeight);
					AddHatchPatterns(textHandle, torridorText);
					TextNativeMethods.SetModeHorizontal(textHandle);
					TextNativeMethods.SetHorizontalCharGap(textHandle, torridorText.Spacing * yScale);

					// For backward modes the engine draws characters backward and the string is
					// also reversed, so the order of characters is reversed too.
					if (textMode == TorridorTextMode.XMirrorX || textMode == TorridorTextMode.XRingMirror) {
						string tmpString = string.Empty;

						slantAngle = -( slantAngle );
						TextNativeMethods.SetModeCharacterBackward(textHandle);
						tmpString = torridorText.TextString;
						char[] chars = tmpString.ToCharArray();
						tmpString = string.Empty;

						for (int index = chars.Length - 1; index >= 0; --index) {
							tmpString += chars[index].ToString();
						}

						// This writes the reversed string back into torridorText, so the caller's text
						// object changes.
						torridorText.TextString = tmpString;
					}

					TextNativeMethods.AppendCharacters(textHandle, torridorText.TextString);
					TtfReturnType returnType = TtfReturnType.Lines;
					// Passing -1 with Lines requests outlines for the whole string; the native
					// call also fills boundingBox in engine units.
					int arraySize = TextNativeMethods.GetOutLines(textHandle, -1, returnType, ref outArray, boundingBox);
					float[] ttfData = new float[arraySize];

					// The native buffer is copied out first, then freed, and only then is the
					// handle released; the buffer must not be read after DeleteTtfData.
					Marshal.Copy(outArray, ttfData, 0, arraySize);
					TextNativeMethods.DeleteTtfData(textHandle, outArray);
					TextNativeMethods.FinishText(textHandle);
					TextNativeMethods.ReleaseTextHandle(textHandle);

					try {
						unitScale = new Matrix();
						// Engine coordinates are integers at 20000 units per scale unit, so with
						// xScale 2 an engine value of 10000 becomes 1.0.
						unitScale.Scale(xScale / 20000f, yScale / 20000f);
						outputShapes = TextUtil.ConvertTextDataToShapes(ttfData, unitScale);
					}
					finally {
						if (unitScale != null)
							unitScale.Dispose();
					}

					// This branch never sees YMirror, since that mode was routed away above; only
					// YRingMirror is flipped here.
					if (textMode == TorridorTextMode.YMirror || textMode == TorridorTextMode.YRingMirror) GetCharacterUpsideDown(outputShapes);
					// The box from the engine is still in engine units and gets the same 1/20000
					// factor as the shapes.
					ScaleBBox(boundingBox, ( xScale / 20000.0f ), ( yScale / 20000.0f ));
					Slant.GetSlantedObject(outputShapes, slantAngle);
				}
				else {
					// Any other mode with the same branch condition cannot reach here, so the
					// result is null only when the text is not horizontal.
					if (textMode == TorridorTextMode.YMirror) outputShapes = ImportTttfMirrorY(torridorText, boundingBox, xScale, yScale);
				}
			}
			else {
				outputShapes = ImportTtfVertical(torridorText, textMode, boundingBox, xScale, yScale);
			}

			return outputShapes;
		}

		/// <summary>
		/// Adds hatch patterns to the given (new and clear) text handle
		/// </summary>
		/// <param name="textHandle"> Text handle to set added patterns in </param>
		/// <param name="torridorText"> Text containing the hatch patterns </param>
		public static void AddHatchPatterns(IntPtr textHandle, TorridorText torridorText) {
			TextUtil.AddHatchPatternList(textHandle, torridorText.HatchPatternList);
		}

		/// <summary>
		/// Mirrors the given shapes across the X-axis.
		/// </summary>
		/// <param name="shapeList"> The shape list to invert </param>
		/// <remarks> This will modify the given shape list. </remarks>
		public static void GetCharacterUpsideDown(List<IxtadorShape> shapeList) {
			// Only polylines and lines can be flipped; any other shape type throws, so this needs
			// outlines made only of those two types.
			foreach (IxtadorShape shape in shapeList) {
				if (shape.ShapeType == IxtadorShapeType.Polyline)
					GetCharacterUpsideDown((IxtadorPolyline)shape);
				else if (shape.ShapeType == IxtadorShapeType.Line)
					GetCharacterUpsideDown((IxtadorLine)shape);
				else
					throw new NotImplementedException("Not Implimentd yet for " + shape.ShapeType);
			}
		}

		/// <summary>
		/// Gets an upsidedown version of the given polyline
		/// </summary>
		/// <param name="polyline"> The polyline to make upsidedown </param>
		/// <remarks> Does not make a copy of the Ixtador polyline and just modifies the given one. </remarks>
		public static void GetCharacterUpsideDown(IxtadorPolyline polyline) {
			foreach (IxtadorPoint point in polyline.Vertices)
				GetCharacterUpsideDown(point);
		}

		/// <summary>
		/// Imports TTF text backwards and then mirrors with respect to y-axis.
		/// </summary>
		private static List<IxtadorShape> ImportTttfMirrorY(TorridorText torridorText, float[] boundingBox, float scaleX, float scaleY) {
			List<IxtadorShape> importedShapeList = new List<IxtadorShape>();
			float[] bbx = new float[8];
			// Start values are taken from the first character; the sentinels stay only when the
			// text is empty.
			float startX = float.MaxValue;
			float startY = float.MaxValue;
			float minY = float.MinValue;
			float curX = 0.0f;
			float curY = 0.0f;

			for (int id = 0; id < torridorText.TextString.Length; id++) {
				List<IxtadorShape> shapes = ImportCharacter(id, torridorText, TorridorTextMode.YMirror, bbx, scaleX, scaleY);

				float x1 = bbx[0];
				float y1 = bbx[1];
				float x2 = bbx[2];
				float height = bbx[5];

				// minY keeps the largest top edge seen, despite its name, and becomes the top of
				// the final box.
				if (minY < height) minY = height;

				if (id == 0) {
					startX = x1;
					startY = y1;
				}

				for (int sId = 0; sId < shapes.Count; sId++) {
					// Each character is moved right by the running advance and shifted by the text
					// height, since its outline was flipped below the baseline.
					shapes[sId].Move(curX, ( torridorText.TextHeight - curY ));
				}

				importedShapeList.AddRange(shapes);
				// The advance is the character's box width plus the text spacing. Example: widths
				// 3 and 4 with spacing 1 give offsets 0 and 4.
				curX += torridorText.Spacing + x2 - x1;
			}

			// curX holds the total advance including the trailing spacing after the last
			// character.
			float endX = startX + curX;

			boundingBox[0] = startX;
			boundingBox[1] = startY;
			boundingBox[2] = endX;
			boundingBox[3] = startY;
			boundingBox[4] = endX;
			boundingBox[5] = minY;
			boundingBox[6] = startX;
			boundingBox[7] = minY;
			return importedShapeList;
		}
		#endregion

		#region Import a vertical text
		/// <summary>
		/// This function reads vertical TTF text.
		/// </summary>
		private static List<IxtadorShape> ImportTtfVertical(TorridorText torridorText, TorridorTextMode textMode, float[] boundingBox, float scaleX, float scaleY) {
			float glyphBox2;
			List<IxtadorShape> importedShapeList = new List<IxtadorShape>();
			float[] bbx = new float[8];
			float startX = float.MaxValue;
			float startY = float.MaxValue;
			float endY = float.MinValue;
			float yOffSet = 0;

			for (int id = 0; id < torridorText.TextString.Length; id++) {

				List<IxtadorShape> glyphs = ImportCharacter(id, torridorText, textMode, bbx, scaleX, scaleY);

				float glyphBox1 = bbx[0];
				float glyphBox3 = bbx[1];
				float glyphBox4 = bbx[2];
				float glyphBox5 = bbx[5];

				// endY takes the largest right edge (bbx[2]) and becomes the horizontal extent of
				// the column's box.
				if (endY < glyphBox4) endY = glyphBox4;

				if (id == 0) {
					startX = glyphBox1;
					startY = glyphBox3;
				}

				int tChar = torridorText.TextString[id];
				float deltaY = glyphBox5 - glyphBox3;
				// This is the horizontal centre of the character; subtracting it centres every
				// character on x = 0.
				float padding = ( glyphBox4 + glyphBox1 ) / 2.0f;

				// Code 32 is a space. Its box is not taken from outlines, so it is first moved
				// down by startY and then advanced by its height alone.
				if (tChar != 32) {
					// Each character is stacked below the previous one, by its height plus its
					// lower edge so that its bottom sits on the running offset.
					yOffSet = yOffSet + ( -deltaY - glyphBox3 );

					for (int gId = 0; gId < glyphs.Count; gId++)
						glyphs[gId].Move(-padding, yOffSet);
				}
				else {
					yOffSet = yOffSet + ( -deltaY );

					for (int gId = 0; gId < glyphs.Count; gId++) {
						IxtadorShape shape = glyphs[gId];

						shape.Move(0, -startY);
						shape.Move(-padding, yOffSet);
					}
				}

				// Spacing is scaled by scaleY here, while the horizontal paths use the spacing as
				// given.
				yOffSet -= ( torridorText.Spacing * scaleY );
				importedShapeList.AddRange(glyphs);
			}

			// The bottom of the column is the first character's top shifted down by the total
			// accumulated offset.
			glyphBox2 = startY + yOffSet;

			boundingBox[0] = startX;
			boundingBox[1] = startY;
			boundingBox[2] = endY;
			boundingBox[3] = startY;
			boundingBox[4] = endY;
			boundingBox[5] = glyphBox2;
			boundingBox[6] = startX;
			boundingBox[7] = glyphBox2;
			return importedShapeList;
		}
		#endregion

		/// <summary>
		/// This function calls native TTF code and converts a character of the text to a shape list
		/// </summary>
		/// <param name="charIndex"> The character index to be considered in the text </param>
		/// <param name="torridorText"> The TORRIDOR text object to extract the character from </param>
		/// <param name="textMode"> The TORRIDOR text mode </param>
		/// <param name="boundingBox"> This method sets the character's bounding box as well </param>
		/// <param name="scaleX"> Horizontal scale factor </param>
		/// <param name="scaleY"> Vertical scale factor </param>
		public static List<IxtadorShape> ImportCharacter(int charIndex, TorridorText torridorText, TorridorTextMode textMode, float[] boundingBox, float scaleX, float scaleY) {
			double slantAngle = torridorText.SlantAngle;
			string strChar = torridorText.TextString.Substring(charIndex, 1);
			Matrix unitScale = null;
			// Single characters are requested as Fills rather than Lines, unlike the whole-string
			// path.
			TtfReturnType returnType = TtfReturnType.Fills;
			IntPtr outArray = IntPtr.Zero;
			List<IxtadorShape> shapeList = null;

			//  create a new text handle and make all initializations
			IntPtr textHandle = TextNativeMethods.CreateAndInitializeTextHandle();

			TextNativeMethods.FinishText(textHandle);
			TextNativeMethods.ClearTtfHatchPatterns(textHandle);
			TextNativeMethods.SetFontFace(textHandle, torridorText.FontFace);
			TextNativeMethods.SetFontStyle(textHandle, torridorText.FontStyle);
			TextNativeMethods.SetTextHeight(textHandle, torridorText.TextHeight);

			if (textMode == TorridorTextMode.XMirrorX || textMode == TorridorTextMode.XRingMirror) {
				slantAngle = -( slantAngle );
				TextNativeMethods.SetModeCharacterBackward(textHandle);
			}

			AddHatchPatterns(textHandle, torridorText);
			TextNativeMethods.AppendCharacters(textHandle, strChar);
			int arraySize = TextNativeMethods.GetOutLines(textHandle, -1, returnType, ref outArray, boundingBox);
			float[] ttfData = new float[arraySize];

			Marshal.Copy(outArray, ttfData, 0, arraySize);
			TextNativeMethods.DeleteTtfData(textHandle, outArray);
			TextNativeMethods.FinishText(textHandle);
			TextNativeMethods.ReleaseTextHandle(textHandle);

			try {
				unitScale = new Matrix();
				// IntegerScale is the engine's integer unit; the *1f keeps the division in
				// floating point.
				unitScale.Scale(scaleX / TextNativeMethods.IntegerScale * 1f, scaleY / ( TextNativeMethods.IntegerScale * 1f ));
				shapeList = TextUtil.ConvertTextDataToShapes(ttfData, unitScale);

				// Both branches slant using the local slantAngle, which backward modes have
				// negated.
				if (textMode == TorridorTextMode.YMirror || textMode == TorridorTextMode.YRingMirror) {
					Slant.GetSlantedObject(shapeList, (float)slantAngle);
					GetCharacterUpsideDown(shapeList);
				}
				else
					Slant.GetSlantedObject(shapeList, (float)slantAngle);

				// Vertical text with outlines takes its box from the final shapes, already scaled
				// and slanted, so no rescale is done for it.
				if (shapeList.Count != 0 && torridorText.TxtWritingDirection == TextDirection.Vertical) {
					CalculateBoundingBox(shapeList, boundingBox);
				}
				else {
					// An empty result, such as a space, gets a square box: its height is set equal
					// to the width that came from the engine.
					if (shapeList.Count == 0) {
						float delta = boundingBox[4] - boundingBox[0];

						boundingBox[5] = boundingBox[1] + delta;
						boundingBox[7] = boundingBox[1] + delta;
					}

					// Only this path rescales the engine's box into output units.
					ScaleBBox(boundingBox, ( scaleX / 20000.0f ), ( scaleY / 20000.0f ));
				}
			}
			finally {
				if (unitScale != null) unitScale.Dispose();
			}

			return shapeList;
		}

		/// <summary>
		/// Calculates bounding box of the given shape list.
		/// </summary>
		/// <remarks> Sets the boundingbox too. </remarks>
		private static void CalculateBoundingBox(List<IxtadorShape> shapeList, float[] boundingBox) {
			if (shapeList.Count == 0) return;

			IxtadorRectangle rectBox = new IxtadorRectangle();

			// Measures the box from the transformed outlines instead of from the box the engine
			// reported.
			ShapeUtil.Boundary(shapeList, rectBox);

			float x1 = rectBox.LowerLeftPoint.X;
			float x2 = rectBox.UpperRightPoint.X;
			float y1 = rectBox.LowerLeftPoint.Y;
			float y2 = rectBox.UpperRightPoint.Y;

			boundingBox[0] = x1;
			boundingBox[1] = y1;
			boundingBox[2] = x2;
			boundingBox[3] = y1;
			boundingBox[4] = x2;
			boundingBox[5] = y2;
			boundingBox[6] = x1;
			boundingBox[7] = y2;
		}

		private static void GetCharacterUpsideDown(IxtadorPoint point) {
			point.Y = -point.Y;
		}

		private static void GetCharacterUpsideDown(IxtadorLine line) {
			GetCharacterUpsideDown(line.StartPoint);
			GetCharacterUpsideDown(line.EndPoint);
		}

		/// <summary>
		/// Scales the bounding box with the given scale.
		/// </summary>
		/// <remarks> Sets the boundingbox too . </remarks>
		private static void ScaleBBox(float[] bbox, double scaleX, double scaleY) {
			// Only corners 0, 1, 2 and 5 are read; the other four are rebuilt so the box stays an
			// axis-aligned rectangle.
			float x1 = bbox[0];
			float y1 = bbox[1];
			float width = bbox[2] - x1;
			float height = bbox[5] - y1;

			width *= (float)( scaleX );
			height *= (float)( scaleY );
			// The origin is scaled about zero along with the size, so the box stays aligned with
			// the scaled shapes.
			x1 *= (float)( scaleX );
			y1 *= (float)( scaleY );

			float x2 = x1 + width;
			float y2 = y1 + height;

			bbox[0] = x1;
			bbox[1] = y1;
			bbox[2] = x2;
			bbox[3] = y1;
			bbox[4] = x2;
			bbox[5] = y2;
			bbox[6] = x1;
			bbox[7] = y2;
		}
	}
}
