/*
 * Holds the data read for a DXF hatch: boundary paths, seed points, pattern definition lines and
 * extrusion. The list fields stay null until the reader supplies them through the Set methods,
 * which store the given list itself rather than a copy. Clone builds a separate copy of the
 * boundaries, seed points and pattern lines. Explode flattens the boundaries selected by
 * HatchStyle into cloned edge shapes.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Dxf {
	/// <summary>
	/// This class represents the properties of Dxf Hatch object.
	/// </summary>
	internal sealed class DxfHatch : LorderiaDxfShape {
		private String patternName;
		private bool solidFillFlag;
		private bool associativity;
		/// <summary>
		/// This count is kept alongside boundaryPaths, and nothing here checks that it matches the
		/// list's Count.
		/// </summary>
		private int numberOfBoundaryPaths;
		private IList<DxfHatchBoundary> boundaryPaths;
		/// <summary>
		/// Stored apart from seedPoints, and likewise not checked against that list.
		/// </summary>
		private int noOfSeedPoints;
		private IList<IxtadorPoint> seedPoints;

		/// <summary>
		/// Selects which boundaries Explode keeps; the values 0, 1 and 2 are handled there.
		/// </summary>
		private int hatchStyle;
		private int patternType;
		private double patternAngle;
		private double patternSpacing;
		private bool fillFlag;
		private int noOfPatternDefinitionLines;
		private IList<DxfHatchPatternData> patLines;
		private IList<HatchPattern> hatchPatternList;

		private double extrusionX;
		private double extrusionY;
		private double extrusionZ;

		public String PatternName {
			get {
				return patternName;
			}
			set {
				this.patternName = value;
			}
		}

		/// <summary>
		/// Several properties have only a setter, so inside this class their values are read only
		/// by Clone.
		/// </summary>
		public bool SolidFillFlag {
			set {
				solidFillFlag = value;
			}
		}

		public bool Associativity {
			set {
				associativity = value;
			}
		}

		public int NumberOfBoundaryPaths {
			get {
				return numberOfBoundaryPaths;
			}
			set {
				numberOfBoundaryPaths = value;
			}
		}

		public IList<DxfHatchBoundary> BoundaryPaths {
			get {
				return boundaryPaths;
			}
		}

		public int NoOfSeedPoints {
			get {
				return noOfSeedPoints;
			}
			set {
				noOfSeedPoints = value;
			}
		}

		public IList<IxtadorPoint> SeedPoints {
			get {
				return seedPoints;
			}
		}

		public int HatchStyle {
			get {
				return hatchStyle;
			}
			set {
				hatchStyle = value;
			}
		}

		public int PatternType {
			set {
				patternType = value;
			}
		}

		public double PatternAngle {
			set {
				patternAngle = value;
			}
		}

		public double PatternSpacing {
			set {
				patternSpacing = value;
			}
		}

		public bool FillFlag {
			get {
				return fillFlag;
			}
			set {
				fillFlag = value;
			}
		}

		public int NoOfPatternDefinitionLines {
			get {
				return noOfPatternDefinitionLines;
			}
			set {
				noOfPatternDefinitionLines = value;
			}
		}

		public IList<DxfHatchPatternData> PatternLines {
			get {
				return patLines;
			}
		}

		public double ExtrusionX {
			get {
				return extrusionX;
			}
		}
		public double ExtrusionY {
			get {
				return extrusionY;
			}
			set {
				extrusionY = value;
			}
		}
		public double ExtrusionZ {
			get {
				return extrusionZ;
			}
			set {
				extrusionZ = value;
			}
		}

		public IList<HatchPattern> HatchPatternList {
			get {
				return hatchPatternList;
			}
		}

		/// <summary>
		/// Only the shape type is set and every list stays null, so Clone, Explode and
		/// GetHatchBoundaryAt need the matching Set methods called first.
		/// </summary>
		public DxfHatch() {
			SetShapeType(DxfShapeType.Hatch);
		}

		/// <summary>
		/// Builds a new list from each path's own Clone result, so the copy never shares the list
		/// object with this hatch.
		/// </summary>
		private List<DxfHatchBoundary> CloneBoundaryPaths() {
			List<DxfHatchBoundary> boundaries = new List<DxfHatchBoundary>(boundaryPaths.Count);

			foreach (DxfHatchBoundary path in boundaryPaths)
				boundaries.Add((DxfHatchBoundary)path.Clone());

			return boundaries;
		}

		public Object Clone() {
			DxfHatch newHatch = new DxfHatch();

			newHatch.PatternName = this.patternName;
			newHatch.solidFillFlag = solidFillFlag;
			newHatch.Associativity = this.associativity;
			newHatch.numberOfBoundaryPaths = numberOfBoundaryPaths;
			newHatch.boundaryPaths = CloneBoundaryPaths();
			newHatch.noOfSeedPoints = noOfSeedPoints;
			newHatch.seedPoints = new List<IxtadorPoint>(seedPoints.Count);

			for (int index = 0; index < seedPoints.Count; index++)
				newHatch.seedPoints.Add(seedPoints[index].Clone());

			newHatch.hatchStyle = this.hatchStyle;
			newHatch.patternType = patternType;
			newHatch.patternAngle = this.patternAngle;
			newHatch.patternSpacing = patternSpacing;
			newHatch.fillFlag = this.fillFlag;
			newHatch.noOfPatternDefinitionLines = this.noOfPatternDefinitionLines;
			// Each pattern line is rebuilt field by field, and its base point is cloned.
			// SetLDashLength receives the original dash list, so both hatches hold the same dash
			// list object.
			newHatch.patLines = new List<DxfHatchPatternData>(patLines.Count);

			for (int index = 0; index < patLines.Count; index++) {
				DxfHatchPatternData tempPatternLines = new DxfHatchPatternData();

				tempPatternLines.BasePoints = patLines[index].BasePoints.Clone();
				tempPatternLines.SetLDashLength(patLines[index].DashLength);
				tempPatternLines.NumberOfDashLengthItems = patLines[index].NumberOfDashLengthItems;
				tempPatternLines.OffsetX = patLines[index].OffsetX;
				tempPatternLines.OffsetY = patLines[index].OffsetY;
				tempPatternLines.PatternLineAngle = patLines[index].PatternLineAngle;
				newHatch.patLines.Add(tempPatternLines);
			}

			newHatch.extrusionX = extrusionX;
			newHatch.ExtrusionY = this.ExtrusionY;
			newHatch.extrusionZ = extrusionZ;

			return newHatch;
		}

		/// <summary>
		/// HatchStyle 0 keeps every path, 1 keeps paths flagged Outermost or External, 2 keeps only
		/// External paths, and any other value keeps none. For example, style 2 with paths
		/// [external, outermost] returns only the first path's edges. Edges are added as clones,
		/// not as the stored objects.
		/// </summary>
		public IList<LorderiaDxfShape> Explode() {
			IList<LorderiaDxfShape> exploderedShapes = new List<LorderiaDxfShape>();

			foreach (DxfHatchBoundary bPath in BoundaryPaths) {
				if (( HatchStyle == 0 ) || ( HatchStyle == 1 && ( bPath.Outermost || bPath.External ) ) || ( HatchStyle == 2 && bPath.External )) {
					foreach (LorderiaDxfShape edge in bPath.Edges) {
						exploderedShapes.Add(edge.Clone());
					}
				}
			}
			return exploderedShapes;
		}

		public void SetHatchPatternList(IList<HatchPattern> hatchPatternList) {
			this.hatchPatternList = hatchPatternList;
		}

		public void SetPatternLines(IList<DxfHatchPatternData> pattenLines) {
			this.patLines = pattenLines;
		}

		public void SetSeedPoints(IList<IxtadorPoint> seedPoints) {
			this.seedPoints = seedPoints;
		}

		public void SetBoundaryPaths(IList<DxfHatchBoundary> boundaryPaths) {
			this.boundaryPaths = boundaryPaths;
		}

		/// <summary>
		/// Returns hatch boundary path.
		/// </summary>
		///	<param name="index"> index of boundary path. </param>
		/// <returns></returns>
		public DxfHatchBoundary GetHatchBoundaryAt(int index) {
			// An index at or past Count returns null instead of throwing, while a negative index
			// still reaches the list's indexer.
			if (index < this.boundaryPaths.Count) return this.boundaryPaths[index];
			return null;
		}
	}
}
