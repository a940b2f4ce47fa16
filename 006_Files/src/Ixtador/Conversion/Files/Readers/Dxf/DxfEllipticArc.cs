using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Conversion.Files.Readers.Dxf {
	/// <summary>
	/// This class represents EllipticArc shape.
	/// </summary>
	internal sealed class DxfEllipticArc : LorderiaDxfShape {
		private IxtadorPoint _centerPoint;
		private IxtadorPoint _endMajorPoint;
		private float _startAngle;
		private float _endAngle;
		private float _ratioMinorMajor;
		private ShapeManipulatingType _manipulatingType;

		public IxtadorPoint CenterPoint {
			get {
				return _centerPoint;
			}
		}

		public float EndAngle {
			get {
				return _endAngle;
			}
			set {
				_endAngle = value;
			}
		}

		public IxtadorPoint EndMajorPoint {
			get {
				return _endMajorPoint;
			}
			set {
				_endMajorPoint = value;
			}
		}

		public float RatioMinorMajor {
			get {
				return _ratioMinorMajor;
			}
			set {
				_ratioMinorMajor = value;
			}
		}

		public float StartAngle {
			get {
				return _startAngle;
			}
			set {
				_startAngle = value;
			}
		}

		public ShapeManipulatingType ShapeManipulator {
			get {
				return _manipulatingType;
			}
			set {
				_manipulatingType = value;
			}
		}

		public DxfEllipticArc() {
			SetShapeType(DxfShapeType.EllipticArc);
			// New arcs are treated as ellipses until a reader sets a different manipulator.
			_manipulatingType = ShapeManipulatingType.Ellipse;
			_centerPoint = new IxtadorPoint();
			EndMajorPoint = new IxtadorPoint();
		}

		/// <summary>
		/// This function converts shape in OCS to WSC, by transforming shape.
		/// </summary>
		/// <param name="ellipticArc"> shape to be converted. </param>
		/// <returns> new shape in WCS. </returns>
		public IxtadorShape ConvertToWCS(IxtadorShape ellipticArc) {
			IxtadorEllipticalArc arc = (IxtadorEllipticalArc)ellipticArc;

			// Only X and Y are corrected; the two factors scale coordinates taken from the
			// extrusion direction.
			float[] factors = FileConversionUtil.CalculateConversionFactorsForOCSToWCS(Extrusion);
			float xFactor = factors[0];
			float yFactor = factors[1];

			// Arcs and unrotated ellipses stay exact curves: the centre is scaled, and a negative
			// factor mirrors the start angle and reverses the sweep. A rotated ellipse cannot be
			// mirrored this way, so it is exploded into a polyline instead.
			if (ellipticArc.Manipulator.ManipulatorType == IxtadorManipulatorType.Arc ||
				( ( ellipticArc.Manipulator.ManipulatorType == IxtadorManipulatorType.SimpleEllipse ) && ( arc.AxisAngle == 0.0f ) )) {
				// This changes the given shape in place and returns the same object.
				arc.CenterPoint.X *= xFactor;
				arc.CenterPoint.Y *= yFactor;
				if (xFactor < 0f) {
					arc.StartAngle = (float)System.Math.PI - arc.StartAngle;
					arc.SweepAngle = -arc.SweepAngle;
				}
				if (yFactor < 0f) {
					arc.StartAngle = -arc.StartAngle;
					arc.SweepAngle = -arc.SweepAngle;
				}
				return arc;
			}
			else {
				// The segment size is derived from the shape so that the polyline follows the
				// curve closely enough.
				float segmentSizeOnEllipses = FileConversionUtil.GenerateMinimumSegmentSizeToExplodeShape(ellipticArc);
				ExplodeResult output = ShapeExploder.ExplodeShapes(ellipticArc, ExplodeOption.ReplaceParent, true, segmentSizeOnEllipses);

				foreach (IxtadorShape tempShape in output.ResultShapes) {
					if (tempShape.ShapeType == IxtadorShapeType.Polyline) {
						IxtadorPolyline returnShape = (IxtadorPolyline)tempShape;

						if (xFactor != 1.0f || yFactor != 1.0f) {
							for (int index = 0; index < returnShape.Vertices.Count; index++) {
								returnShape.Vertices[index].X *= xFactor;
								returnShape.Vertices[index].Y *= yFactor;
							}
						}

						// Only the first polyline from the explosion is returned.
						return returnShape;
					}
				}

				// If exploding yields no polyline, the arc comes back unchanged and unconverted.
				return ellipticArc;
			}
		}
	}
}
