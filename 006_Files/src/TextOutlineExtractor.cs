/*
 * Turns one character into outline shapes through native text calls, and measures a font's descent
 * ratio through GDI. ExtractOutlines reads the native outline as (command, dx, dy) triples of
 * relative coordinates, builds polylines from line commands and groups them into paths split at
 * move commands. GetDescentScale selects a 2048-high font into a device context, reads its
 * metrics, releases the GDI objects and scales the ratio by size.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;
using System.Globalization;
using System.Runtime.InteropServices;

internal sealed class TextOutlineExtractor
{
	public static IList<IxtadorShape> ExtractOutlines(char character, float[] matrix)
	{
		List<IxtadorShape> list = new List<IxtadorShape>();
		string s = Convert.ToString(character, (IFormatProvider)CultureInfo.InvariantCulture);
		TextNativeMethods.AppendCharacters(s);
		IntPtr outlinesP = IntPtr.Zero;
		TtfReturnType dataReturnType = TtfReturnType.TWO_LONG_VALUES_IN_ARRAY;
		int outLines = TextNativeMethods.GetOutLines(-1, dataReturnType, ref outlinesP, matrix);
		int[] data = new int[outLines];
		bool moved = false;
		int x = 0;
		int y = 0;
		IxtadorPath ixtadorPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
		IxtadorPolyline ixtadorPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
		// The native buffer is copied before DeleteTtfData frees it, and the loop then works only
		// on the managed copy.
		Marshal.Copy(outlinesP, data, 0, outLines);
		TextNativeMethods.DeleteTtfData(outlinesP);
		TextNativeMethods.FinishText();
		// The loop stops when fewer than three values remain, so every full triple is read.
		for (int i = 0; i + 2 < outLines; i += 3)
		{
			int command = data[i];
			int dx = data[i + 1];
			int dy = data[i + 2];
			switch (command)
			{
			// This is a move. The pending polyline is attached to the path, and the path is
			// emitted only if the previous command was not also a move. Example: 40,100,200 then
			// 41,20000,0 yields the vertices (0.005,0.01) and (1.005,0.01), which are flushed
			// after the loop.
			case 40:
				if (ixtadorPath != null)
				{
					if (ixtadorPolyline != null && ixtadorPolyline.Vertices.Count > 0)
					{
						ixtadorPath.SubpathList.Add(new PolylineSubpath(ixtadorPolyline));
						if (ixtadorPath.SubpathList.Count == 1)
						{
							ixtadorPath.StartPointOfPath = ixtadorPolyline.Vertices[0].Clone();
							ixtadorPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
						}
					}
					if (!moved && ixtadorPath.SubpathList.Count > 0)
					{
						list.Add(ixtadorPath);
						ixtadorPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
					}
				}
				// The deltas accumulate, so x and y hold the absolute pen position in native
				// units.
				x += dx;
				y += dy;
				moved = true;
				break;
			case 41:
				// The first line in a polyline also records its start point, so a run of N line
				// commands produces N+1 vertices.
				if (ixtadorPolyline.Vertices.Count == 0)
				{
					ixtadorPolyline.Vertices.Add(new IxtadorPoint((float)x / 20000f, (float)y / 20000f));
				}
				x += dx;
				y += dy;
				ixtadorPolyline.Vertices.Add(new IxtadorPoint((float)x / 20000f, (float)y / 20000f));
				moved = false;
				break;
			}
		}
		// This flushes whatever the last commands built, because there is no trailing move to
		// trigger the emit above.
		if (ixtadorPolyline != null && ixtadorPolyline.Vertices.Count > 0)
		{
			ixtadorPath.SubpathList.Add(new PolylineSubpath(ixtadorPolyline));
			if (ixtadorPath.SubpathList.Count == 1)
			{
				ixtadorPath.StartPointOfPath = ixtadorPolyline.Vertices[0].Clone();
			}
		}
		if (!moved && ixtadorPath.SubpathList.Count > 0)
		{
			list.Add(ixtadorPath);
		}
		return list;
	}

	public static double GetDescentScale(string fontName, double size)
	{
		TextMetric lptm = default(TextMetric);
		GlyphMetrics gm = default(GlyphMetrics);
		LogFont logfont = default(LogFont);
		logfont.Height = 2048;
		logfont.Weight = FontWeight.FW_NORMAL;
		logfont.Quality = FontQuality.DRAFT_QUALITY;
		logfont.PitchAndFamily = FontPitchAndFamily.PROP_VAR | FontPitchAndFamily.SWISS;
		logfont.OutPrecision = FontOutPrecision.STROKE;
		logfont.ClipPrecision = FontClipPrecision.STROKE;
		logfont.FaceName = fontName;
		Fixed unit = default(Fixed);
		unit.Fract = 0;
		unit.FixedValue = 1;
		Fixed zero = default(Fixed);
		zero.Fract = 0;
		zero.FixedValue = 0;
		// The identity matrix (EM11=EM22=1, others 0) leaves the outline untransformed. Only gm is
		// used, and no buffer is passed.
		Mat2 mat = default(Mat2);
		mat.SetEM11(unit);
		mat.SetEM22(unit);
		mat.SetEM12(zero);
		mat.SetEM21(zero);
		double result = 0.0;
		IntPtr dc = Gdi32NativeMethods.CreateDC(EmbeddedStrings.DecodeString(-668377163), (string)null, (string)null, IntPtr.Zero);
		IntPtr font = Gdi32NativeMethods.CreateFontIndirect(ref logfont);
		IntPtr previousObject = Gdi32NativeMethods.SelectObject(dc, font);
		Gdi32NativeMethods.GetTextMetrics(dc, ref lptm);
		Gdi32NativeMethods.GetTextMetrics(dc, ref lptm);
		Gdi32NativeMethods.GetGlyphOutline(dc, 65u, GlyphOutlineFormat.GGO_NATIVE, out gm, 0u, IntPtr.Zero, ref mat);
		// Example: a Fract of 400 over ascent 1800 + descent 400 − leading 200 gives 0.2, so a
		// size of 12 returns 2.4.
		result = (double)gm.GMGlyphOriginPoint.Y.Fract / (double)(lptm.TMAscent + lptm.TMDescent - lptm.TMInternalLeading);
		// The previous object is selected back before the font is deleted, and the DC is deleted
		// last.
		Gdi32NativeMethods.SelectObject(dc, previousObject);
		Gdi32NativeMethods.DeleteObject(font);
		Gdi32NativeMethods.DeleteDC(dc);
		return size * result;
	}

	/// <summary>
	/// Only exact Bold, Italic or Bold|Italic map to styles. Any other flags, such as
	/// Bold|Underline, give TTF_FS_NORMAL.
	/// </summary>
	private static TtfFontStyle ToTtfFontStyle(System.Drawing.FontStyle style)
	{
		return style switch
		{
			System.Drawing.FontStyle.Bold => TtfFontStyle.TTF_FS_BOLD, 
			System.Drawing.FontStyle.Italic => TtfFontStyle.TTF_FS_ITALIC, 
			System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic => TtfFontStyle.TTF_FS_BOLDITALIC, 
			_ => TtfFontStyle.TTF_FS_NORMAL, 
		};
	}
}
