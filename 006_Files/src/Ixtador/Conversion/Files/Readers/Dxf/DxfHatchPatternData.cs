/*
 * Holds one hatch pattern definition line: its angle, base point, offsets and dash lengths.
 * DxfHatch keeps a list of these and copies them field by field in its Clone.
 */
using System.Collections.Generic;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Dxf {
	/// <summary>
	/// It exists for each Hatch pattern line.
	/// </summary>
	internal sealed class DxfHatchPatternData {
		private double patternLineAngle;
		private IxtadorPoint basePoints;
		private float offsetX;
		private float offsetY;
		private IList<double> dashLength;
		/// <summary>
		/// Stored apart from the dashLength list; nothing here keeps the two in step.
		/// </summary>
		private int numberOfDashLengthItems;

		public double PatternLineAngle {
			get {
				return patternLineAngle;
			}
			set {
				this.patternLineAngle = value;
			}
		}

		public IxtadorPoint BasePoints {
			get {
				return basePoints;
			}
			set {
				this.basePoints = value;
			}
		}

		public float OffsetX {
			get {
				return offsetX;
			}
			set {
				this.offsetX = value;
			}
		}

		public float OffsetY {
			get {
				return offsetY;
			}
			set {
				this.offsetY = value;
			}
		}

		public IList<double> DashLength {
			get {
				return dashLength;
			}
		}

		public int NumberOfDashLengthItems {
			get {
				return numberOfDashLengthItems;
			}
			set {
				numberOfDashLengthItems = value;
			}
		}

		/// <summary>
		/// Stores the list reference as given, without a copy, so the caller and this object share
		/// it.
		/// </summary>
		public void SetLDashLength(IList<double> dashLength) {
			this.dashLength = dashLength;
		}
	}
}
