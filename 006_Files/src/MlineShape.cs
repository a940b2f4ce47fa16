/*
 * Stores the values read for a multi-line entity and builds two outline polylines from its list of
 * ShapeMetrics items. Callers use the setters and add items to the list returned by GetItems. The
 * first call to GetPrimaryPolyline or GetSecondaryPolyline runs SetPolylines, so the item count,
 * line count and items must be set before either getter is used. SetPolylines pairs consecutive
 * items and offsets each item's base point by a sample value along a direction angle. Sample
 * column 0 feeds the first polyline and column 2 feeds the second. Kind 3 closes both polylines.
 */
using System;
using System.Collections.Generic;

using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;

internal sealed class MlineShape : LorderiaDxfShape
{
	private string name;
	private int flags1;
	private int flags2;
	private double scale;
	private int columnCount;
	private int elementCount;
	/// <summary>
	/// GetItems hands out this same list, so callers fill it in place; SetPolylines reads it by
	/// index up to the item count.
	/// </summary>
	private List<ShapeMetrics> subMlines;

	/// <summary>
	/// Both polylines start empty and are filled only by SetPolylines.
	/// </summary>
	private IxtadorPolyline line1;
	private IxtadorPolyline line2;

	public MlineShape()
	{
		SetShapeType(DxfShapeType.Mline);

		subMlines = new List<ShapeMetrics>();

		line1 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
		line2 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
	}

	public void SetStyleName(string value)
	{
		this.name = value;
	}

	public void SetScale(double value)
	{
		this.scale = value;
	}

	public int GetItemCount()
	{
		return elementCount;
	}

	public void SetItemCount(int value)
	{
		this.elementCount = value;
	}

	public IList<ShapeMetrics> GetItems()
	{
		return subMlines;
	}

	public int GetLineCount()
	{
		return columnCount;
	}

	public void SetLineCount(int value)
	{
		this.columnCount = value;
	}

	public void SetFlags(int value)
	{
		this.flags1 = value;
	}

	public int GetKind()
	{
		return flags2;
	}

	public void SetKind(int value)
	{
		this.flags2 = value;
	}

	public IxtadorPolyline GetPrimaryPolyline()
	{
		// With fewer than two items nothing is added, so the build is tried again on each later
		// call, and no points are duplicated.
		if (line1.Vertices.Count == 0) { SetPolylines(); }
		return line1;
	}

	public IxtadorPolyline GetSecondaryPolyline()
	{
		// Testing line1 rather than line2 is enough, because line2 only gets points in the same
		// pass that fills line1.
		if (line1.Vertices.Count == 0) { SetPolylines(); }
		return line2;
	}

	private void SetPolylines()
	{
		int subMlineCount = this.GetItemCount();
		// Two sample columns per line: a line count of 2 gives 4 columns, so columns 0 and 2 are
		// read. A line count of 1 gives 2 columns, so only column 0 is read and line2 stays empty.
		// Each item needs at least two samples past the column used, because column+1 is also
		// read.
		int numberOfColumnsInSubMline = 2 * this.GetLineCount();
		try
		{
			int elemCrossComponent;
			int currentSubMline;
			// Only columns 0 and 2 are read as outline offsets, with column 0 feeding the first
			// polyline and column 2 the second.
			for (elemCrossComponent = 0; elemCrossComponent <= numberOfColumnsInSubMline - 1 && elemCrossComponent <= 2; elemCrossComponent += 2)
			{
				// Starts at 1 to pair item i-1 with item i. For 3 items the passes are 1 and 2,
				// adding item 0, item 1 and then item 2 on the last pass, so n items give n
				// vertices.
				for (currentSubMline = 1; currentSubMline < subMlineCount; currentSubMline++)
				{
					//determine current point in XY plane
					double vectAngle1 = Math.Atan2(subMlines[currentSubMline - 1].GetWidth(), subMlines[currentSubMline - 1].GetBottom());
					double vectAngle2 = Math.Atan2(subMlines[currentSubMline].GetWidth(), subMlines[currentSubMline].GetBottom());
					double miterAngle = Math.Atan2(subMlines[currentSubMline - 1].GetAngle(), subMlines[currentSubMline - 1].GetHeight());
					//get points on lines
					double currentX1 = subMlines[currentSubMline - 1].GetLeft() + subMlines[currentSubMline - 1].GetSamples()[elemCrossComponent] * Math.Cos(vectAngle1);
					double currentY1 = subMlines[currentSubMline - 1].GetTop() + subMlines[currentSubMline - 1].GetSamples()[elemCrossComponent] * Math.Sin(vectAngle1);
					double currentZ1 = subMlines[currentSubMline - 1].GetRight() + subMlines[currentSubMline - 1].GetSamples()[elemCrossComponent] * Math.Atan(vectAngle1);
					// Coordinates are narrowed from double to float.
					IxtadorPoint p1 = new IxtadorPoint();
					p1.X = (float)(currentX1);
					p1.Y = (float)(currentY1);
					p1.Z = (float)(currentZ1);
					double currentX2 = subMlines[currentSubMline].GetLeft() + subMlines[currentSubMline].GetSamples()[elemCrossComponent] * Math.Cos(vectAngle2);
					double currentY2 = subMlines[currentSubMline].GetTop() + subMlines[currentSubMline].GetSamples()[elemCrossComponent] * Math.Sin(vectAngle2);
					double currentZ2 = subMlines[currentSubMline].GetRight() + subMlines[currentSubMline].GetSamples()[elemCrossComponent] * Math.Atan(vectAngle1);
					IxtadorPoint p2 = new IxtadorPoint();
					p2.X = (float)(currentX2);
					p2.Y = (float)(currentY2);
					p2.Z = (float)(currentZ2);
					//add to collections
					if (elemCrossComponent == 0)
					{
						//add first segment
						line1.Vertices.Add(p1);
						// The later point of a pair is added only on the last pass; otherwise it
						// becomes the next pass's first point and would appear twice.
						if (currentSubMline == subMlineCount - 1)
						{
							line1.Vertices.Add(p2);
						}
					}
					else
					{
						//add second segment
						line2.Vertices.Add(p1);
						if (currentSubMline == subMlineCount - 1)
						{
							line2.Vertices.Add(p2);
						}
					}
					if (subMlines[currentSubMline - 1].GetSamples()[elemCrossComponent + 1] != 0 || currentSubMline == 1)
					{
						currentX1 = currentX1 + subMlines[currentSubMline - 1].GetSamples()[elemCrossComponent + 1] * Math.Cos(miterAngle);
						currentY1 = currentY1 + subMlines[currentSubMline - 1].GetSamples()[elemCrossComponent + 1] * Math.Sin(miterAngle);
					}
				}
			}
		}
		catch (Exception)
		{
			throw;
		}
		// Applied even when no vertices were built.
		if (GetKind() == 3)
		{
			line2.Closed = true;
			line1.Closed = true;
		}

	}

}
