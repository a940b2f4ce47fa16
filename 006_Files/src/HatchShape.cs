/*
 * Holds a hatch entity's settings read from DXF, such as pattern name and type, boundaries, seed
 * points, pattern lines, patterns and gradient values, mostly through plain get/set pairs.
 * CloneHatch builds a copy with cloned boundaries, seed points and pattern line positions.
 * GetBoundaryShapes uses the pattern type to decide which boundaries contribute shapes. Setters
 * store the caller's collections as given, and the boundaries, seed point and pattern line lists
 * must be set before cloning, or a NullReferenceException follows.
 */
using System;
using System.Collections.Generic;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Shapes;

internal sealed class HatchShape : LorderiaDxfShape
{
	private string patternName;
	private bool isSolid;
	private bool isAssociative;
	private int hatchStyle;
	private IList<DxfHatchBoundary> boundaries;
	private int edgeCount;
	private IList<IxtadorPoint> seedPoints;
	private int patternType;
	private int patternIndex;
	private double patternAngle;
	private double patternScale;
	private bool isDouble;
	private int fillMode;
	private IList<TextLayoutInfo> patternLines;
	private IList<HatchPattern> patterns;
	private double elevation;
	private double gradientAngle;
	private double gradientShift;

	public string GetPatternName()
	{
		return this.patternName;
	}

	public void SetPatternName(string value)
	{
		patternName = value;
	}

	public void SetIsSolid(bool value)
	{
		isSolid = value;
	}

	public void SetIsAssociative(bool value)
	{
		isAssociative = value;
	}

	public int GetHatchStyle()
	{
		return this.hatchStyle;
	}

	public void SetHatchStyle(int value)
	{
		hatchStyle = value;
	}

	public IList<DxfHatchBoundary> GetBoundaries()
	{
		return this.boundaries;
	}

	public int GetEdgeCount()
	{
		return this.edgeCount;
	}

	public void SetEdgeCount(int value)
	{
		edgeCount = value;
	}

	public IList<IxtadorPoint> GetSeedPoints()
	{
		return this.seedPoints;
	}

	public int GetPatternType()
	{
		return this.patternType;
	}

	public void SetPatternType(int value)
	{
		patternType = value;
	}

	public void SetPatternIndex(int value)
	{
		patternIndex = value;
	}

	public void SetPatternAngle(double value)
	{
		patternAngle = value;
	}

	public void SetPatternScale(double value)
	{
		patternScale = value;
	}

	public bool IsDouble()
	{
		return this.isDouble;
	}

	public void SetIsDouble(bool value)
	{
		isDouble = value;
	}

	public int GetFillMode()
	{
		return this.fillMode;
	}

	public void SetFillMode(int value)
	{
		fillMode = value;
	}

	public IList<TextLayoutInfo> GetPatternLines()
	{
		return this.patternLines;
	}

	public double GetElevation()
	{
		return this.elevation;
	}

	public double GetGradientAngle()
	{
		return this.gradientAngle;
	}

	public void SetGradientAngle(double value)
	{
		gradientAngle = value;
	}

	public double GetGradientShift()
	{
		return this.gradientShift;
	}

	public void SetGradientShift(double value)
	{
		gradientShift = value;
	}

	public IList<HatchPattern> GetPatterns()
	{
		return this.patterns;
	}

	/// <summary>
	/// Clones each boundary through CloneBoundary, keeping the original order, into a list sized to
	/// the boundary count.
	/// </summary>
	private List<DxfHatchBoundary> CloneBoundaries()
	{
		List<DxfHatchBoundary> result = new List<DxfHatchBoundary>(boundaries.Count);

		foreach (DxfHatchBoundary boundary in boundaries)
		{
			result.Add((DxfHatchBoundary)boundary.CloneBoundary());
		}

		return result;
	}

	/// <summary>
	/// Numbers and flags are copied as values, while boundaries, seed points and pattern lines go
	/// into new lists of cloned items, so adding to or removing from the copy's lists leaves this
	/// hatch's lists unchanged.
	/// </summary>
	public object CloneHatch()
	{
		HatchShape clone = new HatchShape();

		clone.SetPatternName(this.patternName);
		clone.isSolid = this.isSolid;
		clone.SetIsAssociative(this.isAssociative);
		clone.hatchStyle = this.hatchStyle;
		clone.boundaries = this.CloneBoundaries();
		clone.edgeCount = this.edgeCount;
		clone.seedPoints = new List<IxtadorPoint>(this.seedPoints.Count);

		for (int i = 0; i < this.seedPoints.Count; i++)
		{
			clone.seedPoints.Add(this.seedPoints[i].Clone());
		}

		clone.patternType = this.patternType;
		clone.patternIndex = this.patternIndex;
		clone.patternAngle = this.patternAngle;
		clone.patternScale = this.patternScale;
		clone.isDouble = this.isDouble;
		clone.fillMode = this.fillMode;
		clone.patternLines = new List<TextLayoutInfo>(this.patternLines.Count);

		for (int i = 0; i < this.patternLines.Count; i++)
		{
			// Each pattern line is rebuilt field by field: only its position is cloned, and the
			// other values pass through their getters.
			TextLayoutInfo line = new TextLayoutInfo();
			line.SetPosition(this.patternLines[i].GetPosition().Clone());
			line.SetOffsets(this.patternLines[i].GetOffsets());
			line.SetIndex(this.patternLines[i].GetIndex());
			line.SetWidth(this.patternLines[i].GetWidth());
			line.SetHeight(this.patternLines[i].GetHeight());
			line.SetAngle(this.patternLines[i].GetAngle());
			clone.patternLines.Add(line);
		}

		clone.elevation = this.elevation;
		clone.SetGradientAngle(this.GetGradientAngle());
		clone.gradientShift = this.gradientShift;

		return clone;
	}

	/// <summary>
	/// Returns clones of the shapes of the boundaries chosen by pattern type. Type 0 takes every
	/// boundary, type 1 takes only outermost or external ones, type 2 takes only external ones, and
	/// any other type takes none. For example, with type 2 and boundaries [external, outermost],
	/// only the first boundary's shapes are returned.
	/// </summary>
	public IList<LorderiaDxfShape> GetBoundaryShapes()
	{
		List<LorderiaDxfShape> result = new List<LorderiaDxfShape>();

		foreach (DxfHatchBoundary boundary in this.GetBoundaries())
		{
			if (this.GetPatternType() != 0
				&& (this.GetPatternType() != 1 || (!boundary.IsOutermost() && !boundary.IsExternal()))
				&& (this.GetPatternType() != 2 || !boundary.IsExternal()))
			{
				continue;
			}

			foreach (LorderiaDxfShape shape in boundary.GetShapes())
			{
				result.Add(shape.Clone());
			}
		}

		return result;
	}

	public void SetPatterns(IList<HatchPattern> value)
	{
		patterns = value;
	}

	public void SetPatternLines(IList<TextLayoutInfo> value)
	{
		patternLines = value;
	}

	public void SetSeedPoints(IList<IxtadorPoint> value)
	{
		seedPoints = value;
	}

	public void SetBoundaries(IList<DxfHatchBoundary> value)
	{
		boundaries = value;
	}

	/// <summary>
	/// An index at or past the count returns null instead of throwing, but a negative index still
	/// reaches the list indexer.
	/// </summary>
	public DxfHatchBoundary GetBoundary(int index)
	{
		if (index >= this.boundaries.Count)
		{
			return null;
		}

		return this.boundaries[index];
	}
}
