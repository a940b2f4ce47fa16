/*
 * Collects shapes into background and foreground lists and records boundaries between groups of
 * them; the getters return read-only views over the live lists, and Clear empties all three lists.
 */
using Ixtador.Framework.Shapes;
using System.Collections.Generic;
using System.Collections.ObjectModel;

internal sealed class ShapeGroups
{
	private List<int> _boundaries;

	private List<IxtadorShape> _backgroundShapeList;

	private List<IxtadorShape> _foregroundShapeList;

	public ShapeGroups()
	{
		this._boundaries = new List<int>();
		this._backgroundShapeList = new List<IxtadorShape>();
		this._foregroundShapeList = new List<IxtadorShape>();
	}

	public ReadOnlyCollection<IxtadorShape> GetBackgroundShapes()
	{
		return new ReadOnlyCollection<IxtadorShape>(this._backgroundShapeList);
	}

	public ReadOnlyCollection<IxtadorShape> GetForegroundShapes()
	{
		return new ReadOnlyCollection<IxtadorShape>(this._foregroundShapeList);
	}

	public void AddBackgroundShape(IxtadorShape shape)
	{
		this._backgroundShapeList.Add(shape);
	}

	public void AddForegroundShape(IxtadorShape shape)
	{
		this._foregroundShapeList.Add(shape);
	}

	/// <summary>
	/// Appends the background count and then the foreground count, so boundaries come in pairs;
	/// after 3 background and 1 foreground shapes it adds 3, then 1.
	/// </summary>
	public void MarkBoundary()
	{
		this._boundaries.Add(this._backgroundShapeList.Count);
		this._boundaries.Add(this._foregroundShapeList.Count);
	}

	public IEnumerator<int> GetBoundaries()
	{
		return this._boundaries.GetEnumerator();
	}

	public void Clear()
	{
		this._boundaries.Clear();
		this._backgroundShapeList.Clear();
		this._foregroundShapeList.Clear();
	}
}
