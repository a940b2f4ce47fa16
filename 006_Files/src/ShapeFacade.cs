/*
 * Static wrapper around one font's glyphs. Initialize stores a FontTableReader and builds the
 * GlyphBuilder and glyph index list, so it must run before any lookup method. Each lookup fetches
 * a GlyphCollection by character, code or index, copies its metrics into caller-supplied arrays or
 * ref values, then runs a fresh PathConverter over it and returns the shapes. The state is
 * process-wide, so calling Initialize again replaces the font for every caller.
 */
using System.Collections.Generic;
using Ixtador.Framework;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;

internal static class ShapeFacade
{
	private static FontTableReader fontReader;
	private static GlyphBuilder glyphBuilder;
	private static IList<int> glyphIndexes;
	private static PostTableReader postTableReader;

	public static void Initialize(FontTableReader reader)
	{
		fontReader = reader;
		glyphBuilder = new GlyphBuilder(fontReader);
		// This is computed once here, and GetGlyphIndices returns this same list instance.
		glyphIndexes = glyphBuilder.GetGlyphIndexes();
		postTableReader = new PostTableReader(reader);
	}

	public static IList<int> GetGlyphIndices()
	{
		return glyphIndexes;
	}

	public static IList<IxtadorShape> GetGlyphShapes(char character, float[] bounds)
	{
		GlyphCollection glyph = glyphBuilder.GetGlyphByChar(character);
		// bounds must have at least as many elements as the glyph's bounds array, or the copy
		// throws.
		float[] array = glyph.GetBounds();
		PathConverter converter = new PathConverter();
		for (int i = 0; i < array.Length; i++)
		{
			bounds[i] = array[i];
		}
		converter.ConvertPath(glyph);
		return converter.GetShapes();
	}

	public static IList<IxtadorShape> GetShapesByIndex(int code, ref double originX, ref float[] corners)
	{
		GlyphCollection glyph = glyphBuilder.GetGlyphByCode(code);
		originX = glyph.GetOriginX();
		int left = glyph.GetIndex();
		int bottom = glyph.GetVariant();
		int right = glyph.GetKerning();
		int top = glyph.GetMarker();
		// The four values are stored as x,y pairs of rectangle corners in the order (left,bottom),
		// (right,bottom), (right,top), (left,top), so corners needs at least eight slots.
		corners[0] = (float)left;
		corners[1] = (float)bottom;
		corners[2] = (float)right;
		corners[3] = (float)bottom;
		corners[4] = (float)right;
		corners[5] = (float)top;
		corners[6] = (float)left;
		corners[7] = (float)top;
		PathConverter converter = new PathConverter();
		converter.ConvertPath(glyph);
		return converter.GetShapes();
	}

	public static IList<IxtadorShape> GetShapesByChar(char character, ref double originX, ref float[] corners)
	{
		GlyphCollection glyph = glyphBuilder.GetGlyphByChar(character);
		originX = glyph.GetOriginX();
		int left = glyph.GetIndex();
		int bottom = glyph.GetVariant();
		int right = glyph.GetKerning();
		int top = glyph.GetMarker();
		corners[0] = (float)left;
		corners[1] = (float)bottom;
		corners[2] = (float)right;
		corners[3] = (float)bottom;
		corners[4] = (float)right;
		corners[5] = (float)top;
		corners[6] = (float)left;
		corners[7] = (float)top;
		PathConverter converter = new PathConverter();
		converter.ConvertPath(glyph);
		return converter.GetShapes();
	}

	public static IList<IxtadorShape> GetShapesWithWidth(int index, ref double width)
	{
		GlyphCollection glyph = glyphBuilder.GetGlyphByIndex(index);
		PathConverter converter = new PathConverter();
		width = glyph.GetOriginX();
		converter.ConvertPath(glyph);
		return converter.GetShapes();
	}

	public static void GetBoundaryCorners(IList<IxtadorShape> shapes, ref IxtadorPoint lowerLeft, ref IxtadorPoint upperRight)
	{
		// Neither ref parameter is reassigned here, so results reach the caller only through the
		// point objects passed in.
		ShapeUtil.BoundaryLowerLeftCorner(shapes, lowerLeft);
		ShapeUtil.BoundaryUpperRightCorner((IEnumerable<IxtadorShape>)shapes, upperRight);
	}

	public static void Reset()
	{
		glyphBuilder.WriteGlyphs();
	}

	public static int GetGlyphCount()
	{
		return glyphBuilder.GetUnitsPerEm();
	}
}
