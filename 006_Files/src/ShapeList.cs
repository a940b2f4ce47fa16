/*
 * Wraps a growable list of GlyphCollection items, appending to the end and reading by zero-based
 * index.
 */
using System.Collections.Generic;

internal sealed class ShapeList
{
	private List<GlyphCollection> shapes;

	public ShapeList()
	{
		this.shapes = new List<GlyphCollection>();
	}

	/// <summary>
	/// An index outside 0 to GetCount()-1 throws from the list indexer.
	/// </summary>
	public GlyphCollection GetShape(int index)
	{
		return this.shapes[index];
	}

	public int GetCount()
	{
		return this.shapes.Count;
	}

	public void AddShape(GlyphCollection shape)
	{
		this.shapes.Add(shape);
	}
}
