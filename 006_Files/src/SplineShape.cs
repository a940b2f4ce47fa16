/*
 * Holds a DXF spline's degree, flags, tolerances, counts, start tangent, knots, control points and
 * fit points, and converts it into a cubic Bezier path. BuildBezierPath scales the control points
 * to world coordinates in place and copies each one into an IxtadorPoint, using its scale as the
 * weight. It then passes the knots, points and weights to
 * FileConversionUtil.ConvertSplineToCubicBezierPath.
 */
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Shapes;
using System.Collections.Generic;

/// <summary>
/// Spline shape.
/// </summary>
internal sealed class SplineShape : LorderiaDxfShape
{
	#region Fields

	private int _DegreeofCurve;
	private int _Flag;
	private double _KnotTol;
	private double _CtrlPointTol;
	private double _FitTol;
	private double _Tolerance;
	private double _StartTangentX;
	private double _StartTangentY;
	private double _StartTangentZ;
	private int _NumKnots;
	private int _NumCtrlPts;
	private int _NumFitPts;
    private List<float> _Knots;
    /// <summary>
    /// Each control point carries its own scale, which BuildBezierPath uses as that point's weight.
    /// </summary>
    private List<ScaledDxfPointShape> _ControlPoints;
    private List<IxtadorPoint> _FitPoints;
	#endregion Fields

	#region Constructors and Destructors

	public SplineShape( )
	{
        this.SetShapeType(DxfShapeType.Spline);
        _Knots = new List<float>();
        _ControlPoints = new List<ScaledDxfPointShape>();
        _FitPoints = new List<IxtadorPoint>();
	}

	#endregion Constructors and Destructors

	#region Public Methods and Operators

	/// <summary>
	/// Degree of curve.
	/// </summary>
	public int GetDegree()
	{
		return this._DegreeofCurve;
	}

	public void SetDegree(int value)
	{
		this._DegreeofCurve = value;
	}

	public void SetFlags(int value)
	{
		this._Flag = value;
	}

	/// <summary>
	/// Knot tolerance.
	/// </summary>
	public void SetKnotTolerance(double value)
	{
		this._KnotTol = value;
	}

	/// <summary>
	/// Control point tolerance.
	/// </summary>
	public void SetControlTolerance(double value)
	{
		this._CtrlPointTol = value;
	}

	/// <summary>
	/// Fit tolerance.
	/// </summary>
	public void SetFitTolerance(double value)
	{
		this._FitTol = value;
	}

	public void SetTolerance(double value)
	{
		this._Tolerance = value;
	}

	/// <summary>
	/// Number of knots.
	/// </summary>
	public int GetKnotCount()
	{
		return this._NumKnots;
	}

	/// <summary>
	/// The stored count is set separately from the knot list, so it can differ from
	/// GetKnots().Count.
	/// </summary>
	public void SetKnotCount(int value)
	{
		this._NumKnots = value;
	}

	/// <summary>
	/// Number of control Points.
	/// </summary>
	public void SetControlCount(int value)
	{
		this._NumCtrlPts = value;
	}

	/// <summary>
	/// Number of fit points.
	/// </summary>
	public void SetFitCount(int value)
	{
		this._NumFitPts = value;
	}

	public void SetStartTangentX(double value)
	{
		this._StartTangentX = value;
	}

	public void SetStartTangentY(double value)
	{
		this._StartTangentY = value;
	}

	public void SetStartTangentZ(double value)
	{
		this._StartTangentZ = value;
	}

	/// <summary>
	/// List of knot values.
	/// </summary>
	public IList<float> GetKnots()
	{
		return this._Knots;
	}

	/// <summary>
	/// List of control points.
	/// </summary>
	public IList<ScaledDxfPointShape> GetControlPoints()
	{
		return this._ControlPoints;
	}

	/// <summary>
	/// List of fit points.
	/// </summary>
	public IList<IxtadorPoint> GetFitPoints()
	{
		return this._FitPoints;
	}

	#endregion Public Methods and Operators

    internal IxtadorBezierPath BuildBezierPath()
    {
        IxtadorBezierPath retValue;
        List<IxtadorPoint> controlPoints = new List<IxtadorPoint>();
        float x;
        float y;
        float z;
        List<float> weightPoints = new List<float>();

        // This call modifies the stored control points, so GetControlPoints returns world-scaled
        // values after it.
        ConvertControlPointsToWcs();

        foreach (ScaledDxfPointShape epoint in this._ControlPoints)
        {
            x = epoint.GetX();
            y = epoint.GetY();
            z = epoint.GetZ();
            controlPoints.Add(new IxtadorPoint(x, y, z));
            // Weights line up one-to-one with controlPoints by index, and the knot list is passed
            // unchanged.
            weightPoints.Add(epoint.GetScale());
        }

        retValue = FileConversionUtil.ConvertSplineToCubicBezierPath(this._Knots, controlPoints, weightPoints);

        return retValue;
    }

    /// <summary>
    /// Multiplies X of each control point by the first factor and Y by the second, leaving Z alone;
    /// for example, factors 0.5 and 2 turn (4, 3, z) into (2, 6, z). Nothing changes when the
    /// points are not OCS-relative or both factors are 1.
    /// </summary>
    private void ConvertControlPointsToWcs()
    {
        if (this.PointsRelativeToOcs)
        {
            float xConversion = 1.0f;
            float yConversion = 1.0f;
            float[] extrusion = FileConversionUtil.CalculateConversionFactorsForOCSToWCS(this.Extrusion);
            xConversion = extrusion[0];
            yConversion = extrusion[1];
            if ((xConversion != 1.0f || yConversion != 1.0f))
            {
                for (int i = 0; i < this._ControlPoints.Count; i++)
                {
                    ScaledDxfPointShape pointX = this._ControlPoints[i];
                    pointX.SetX(pointX.GetX() * (float)xConversion);
                    ScaledDxfPointShape pointY = this._ControlPoints[i];
                    pointY.SetY(pointY.GetY() * (float)yConversion);
                }
            }
        }
    }
}
