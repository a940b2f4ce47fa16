/*
 * Holds the details of one text placement: an angle, a position, a width, a height, a list of
 * offsets and an index, each read and written through its own getter and setter.
 */
using Ixtador.Framework.Shapes;
using System.Collections.Generic;

internal sealed class TextLayoutInfo
{
	private double _angle;

	private IxtadorPoint _position;

	private float _width;

	private float _height;

	/// <summary>
	/// Null until SetOffsets runs; the list is stored by reference, so the caller's later edits
	/// show through GetOffsets.
	/// </summary>
	private IList<double> _offsets;

	private int _index;

	public double GetAngle()
	{
		return this._angle;
	}

	public void SetAngle(double value)
	{
		this._angle = value;
	}

	public IxtadorPoint GetPosition()
	{
		return this._position;
	}

	public void SetPosition(IxtadorPoint value)
	{
		this._position = value;
	}

	public float GetWidth()
	{
		return this._width;
	}

	public void SetWidth(float value)
	{
		this._width = value;
	}

	public float GetHeight()
	{
		return this._height;
	}

	public void SetHeight(float value)
	{
		this._height = value;
	}

	public IList<double> GetOffsets()
	{
		return this._offsets;
	}

	public int GetIndex()
	{
		return this._index;
	}

	public void SetIndex(int value)
	{
		this._index = value;
	}

	public void SetOffsets(IList<double> values)
	{
		this._offsets = values;
	}
}
