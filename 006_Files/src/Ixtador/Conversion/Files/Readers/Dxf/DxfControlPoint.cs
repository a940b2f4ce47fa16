/*
 * Holds one spline control point's coordinates and weight as a DXF shape.
 */
namespace Ixtador.Conversion.Files.Readers.Dxf {
	/// <summary>
	/// This class represents ControlPoint shape.
	/// </summary>
	internal sealed class DxfControlPoint : LorderiaDxfShape {
		private float _x;
		private float _y;
		private float _z;
		private float _weight;

		public float X {
			get {
				return _x;
			}
			set {
				_x = value;
			}
		}

		public float Y {
			get {
				return _y;
			}
			set {
				_y = value;
			}
		}

		public float W {
			get {
				return _weight;
			}
			set {
				_weight = value;
			}
		}

		public float Z {
			get {
				return _z;
			}
			set {
				_z = value;
			}
		}

		/// <summary>
		/// The weight starts at 1, so a point whose weight is never set counts as unweighted; the
		/// coordinates start at 0.
		/// </summary>
		public DxfControlPoint() {
			_weight = 1;
		}
	}
}
