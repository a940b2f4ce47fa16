/*
 * Holds the four corner points and the edge-visibility value read for a 3D face entity. It is a
 * plain data object with no geometry logic, and its properties are filled in after construction.
 */
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Dxf {
	/// <summary>
	/// This class represents the drawing attributes of ThreeDFace shape.
	/// </summary>
	internal sealed class Dxf3DFace : LorderiaDxfShape {
		private IxtadorPoint _firstCorner;
		private IxtadorPoint _secondCorner;
		private IxtadorPoint _thirdCorner;
		private IxtadorPoint _fourthCorner;
		/// <summary>
		/// Stored exactly as read; nothing in this class interprets its bits.
		/// </summary>
		private int _invisibleEdgeFlag;

		public IxtadorPoint FirstCorner {
			get {
				return _firstCorner;
			}
			set {
				_firstCorner = value;
			}
		}

		public IxtadorPoint SecondCorner {
			get {
				return _secondCorner;
			}
			set {
				_secondCorner = value;
			}
		}

		public IxtadorPoint ThirdCorner {
			get {
				return _thirdCorner;
			}
			set {
				_thirdCorner = value;
			}
		}

		public IxtadorPoint FourthCorner {
			get {
				return _fourthCorner;
			}
			set {
				_fourthCorner = value;
			}
		}

		public int InvisibleEdgeFlag {
			get {
				return _invisibleEdgeFlag;
			}
			set {
				_invisibleEdgeFlag = value;
			}
		}

		/// <summary>
		/// Tags the shape type and gives each corner its own new point, so the corners are non-null
		/// until a setter replaces them.
		/// </summary>
		public Dxf3DFace() {
			SetShapeType(DxfShapeType.ThreeDFace);
			_firstCorner = new IxtadorPoint();
			_secondCorner = new IxtadorPoint();
			_thirdCorner = new IxtadorPoint();
			_fourthCorner = new IxtadorPoint();
		}

	}
}
