/*
 * Holds the values read for a DXF helix: axis base point, start point, axis vector, radius, number
 * of turns, turn height, handedness and constraint type. It only stores these values. The
 * constructor gives both points fresh instances so the reader can fill in their coordinates
 * directly.
 */
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Dxf {
	/// <summary>
	/// This class represents the drawing attributes of Helix shape.
	/// </summary>
	internal sealed class DxfHelix : LorderiaDxfShape {
		/// <summary>
		/// The property has no setter, so its coordinates are changed on this instance rather than
		/// by replacing it.
		/// </summary>
		private IxtadorPoint axisBasePoint;
		private IxtadorPoint startPoint;
		private float axisVectorX;
		private float axizVectorY;
		private float axizVectorZ;
		private float radius;
		private float numberOfTurns;
		private float turnHeight;
		/// <summary>
		/// Handedness and constrainType are stored as read; nothing in this class interprets their
		/// values.
		/// </summary>
		private int handedness;
		private int constrainType;

		public IxtadorPoint AxisBasePoint {
			get {
				return axisBasePoint;
			}
		}

		public IxtadorPoint StartPoint {
			get {
				return startPoint;
			}
			set {
				startPoint = value;
			}
		}

		public float AxisVectorX {
			get {
				return axisVectorX;
			}
			set {
				axisVectorX = value;
			}
		}

		public float AxizVectorY {
			get {
				return axizVectorY;
			}
			set {
				axizVectorY = value;
			}
		}

		public float AxizVectorZ {
			get { return axizVectorZ; }
			set { axizVectorZ = value; }
		}

		public float Radius {
			get {
				return radius;
			}
			set {
				radius = value;
			}
		}

		public float NumberOfTurns {
			get {
				return numberOfTurns;
			}
			set {
				numberOfTurns = value;
			}
		}

		public float TurnHeight {
			get {
				return turnHeight;
			}
			set {
				turnHeight = value;
			}
		}

		public int Handedness {
			get {
				return handedness;
			}
			set {
				handedness = value;
			}
		}

		public int ConstrainType {
			get {
				return constrainType;
			}
			set {
				constrainType = value;
			}
		}

		public DxfHelix() {
			SetShapeType(DxfShapeType.Helix);
			axisBasePoint = new IxtadorPoint();
			startPoint = new IxtadorPoint();
		}
	}
}
