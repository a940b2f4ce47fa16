/*
 * Stores a DXF spline's parsed data, which is knots, weighted control points, fit points and a set
 * of numeric settings, and turns it into a cubic Bezier path. GetCubicBezierPath first calls
 * ConvertToWCS, which scales the stored control points when they are relative to the object
 * coordinate system. It then copies each point into a float point list and a parallel weight list,
 * and hands both to FileConversionUtil together with the knots. Callers fill the three lists
 * through the getters before asking for the path.
 */
using System.Collections.Generic;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;
using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Readers.Dxf
{
	internal sealed class DxfSpline : LorderiaDxfShape
	{
		#region Private Fields

		private int splineFlag;
		private int splineDegree = 0;
		private double startTangentX = 0.0;
		private double startTangentY = 0.0;
		private double endTangentX = 0.0;
		private double endTangentY = 0.0;
		private double knotTolerance;
		private double controlTolerance;
		private double fitTolerance;
		private int controlPointsCount = 0;
		private int fitPointsCount = 0;
		private int knotsCount = 0;
		/// <summary>
		/// Knot values are kept as float and passed to the Bezier conversion as they are, next to
		/// the control points and weights.
		/// </summary>
		private List<float> knotsList;
		/// <summary>
		/// Each control point carries X, Y, Z and a weight W; ConvertToWCS scales its X and Y in
		/// place.
		/// </summary>
		private List<DxfControlPoint> controlPoints;
		private List<IxtadorPoint> fitPoints;

		#endregion Private Fields

		#region Public Properties

		public int SplineFlag
		{
			get { return this.splineFlag; }
			set { this.splineFlag = value; }
		}

		public int Degree
		{
			set { this.splineDegree = value; }
		}

		public double StartTangentX
		{
			set { this.startTangentX = value; }
		}

		public double StartTangentY
		{
			set { this.startTangentY = value; }
		}

		public double EndTangentX
		{
			set { this.endTangentX = value; }
		}

		public double EndTangentY
		{
			set { this.endTangentY = value; }
		}

		public int NoOfControlPoints
		{
			get { return this.controlPointsCount; }
			set { this.controlPointsCount = value; }
		}

		public int NoOfFitPoints
		{
			set { this.fitPointsCount = value; }
		}

		public int NoOfKnots
		{
			set { this.knotsCount = value; }
		}

		public double KnotTolerance
		{
			set { this.knotTolerance = value; }
		}

		public double ControlTolerance
		{
			set { this.controlTolerance = value; }
		}

		public double FitTolerance
		{
			set { this.fitTolerance = value; }
		}

		public IList<float> Knots
		{
			get { return this.knotsList; }
		}

		public IList<DxfControlPoint> ControlPoints
		{
			get { return this.controlPoints; }
		}

		public IList<IxtadorPoint> FitPoints
		{
			get { return this.fitPoints; }
		}
		#endregion Public Properties

		/// <summary>
		/// Creates all three lists empty, so the getters do not return null and callers can add
		/// items straight into them.
		/// </summary>
		public DxfSpline()
		{
			this.SetShapeType(DxfShapeType.Spline);
			this.knotsList = new List<float>();
			this.controlPoints = new List<DxfControlPoint>();
			this.fitPoints = new List<IxtadorPoint>();
		}

		internal IxtadorBezierPath GetCubicBezierPath()
		{
			List<IxtadorPoint> controlPointsCoordinates = new List<IxtadorPoint>();
			List<float> weights = new List<float>();
			// Runs before the copy so the copied coordinates are already converted; it changes the
			// stored control point objects themselves, not copies.
			this.ConvertToWCS();
			foreach (DxfControlPoint controlPoint in this.controlPoints)
			{
				double xValue = controlPoint.X;
				double yValue = controlPoint.Y;
				double zValue = controlPoint.Z;
				// Index i of controlPointsCoordinates and of weights refers to the same control
				// point; the double coordinates are narrowed to float here.
				controlPointsCoordinates.Add(new IxtadorPoint((float) xValue, (float) yValue, (float) zValue));
				weights.Add(controlPoint.W);
			}
			return FileConversionUtil.ConvertSplineToCubicBezierPath(this.knotsList, controlPointsCoordinates, weights);
		}

		#region Private Methods

		private void ConvertToWCS()
		{
			// Only entities flagged as OCS-relative are scaled; the factors come from the
			// extrusion direction, element 0 for X and element 1 for Y.
			if (this.PointsRelativeToOcs)
			{
				float[] conversionFactors = FileConversionUtil.CalculateConversionFactorsForOCSToWCS(this.Extrusion);
				var xConversionFactor = conversionFactors[0];
				var yConversionFactor = conversionFactors[1];
				// When both factors are 1 the loop would change nothing, so it is skipped; Z is
				// not scaled in either case.
				if ((xConversionFactor != 1) || (yConversionFactor != 1))
				{
					for (var i = 0; i < this.controlPoints.Count; i++)
					{
						this.controlPoints[i].X *= xConversionFactor;
						this.controlPoints[i].Y *= yConversionFactor;
					}
				}
			}
		}
		#endregion Private Methods
	}
}
