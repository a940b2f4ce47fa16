/*
 * Holds the values read for one DXF helix entity: two axis points, radius, pitch, height, start
 * and end angles, turn count, segment count and subdivision count. The constructor tags the
 * instance with the Helix shape type and gives both axis points fresh instances, so the axis
 * getters return an object even before any setter runs. All other fields stay zero until set. The
 * accessors only store and return values; they check no ranges and no relations between values,
 * such as height against pitch times turns.
 */
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Shapes;

/// <summary>
/// Helix shape.
/// </summary>
internal sealed class HelixShape : LorderiaDxfShape
{
	#region Fields

	/// <summary>
	/// There is no setter for the axis start, so callers that fill it change the instance that
	/// GetAxisStart returns.
	/// </summary>
	private IxtadorPoint _AxisStart;
	private IxtadorPoint _AxisEnd;
	private float _Radius;
	private float _Pitch;
	private float _Height;
	private float _StartAngle;
	private float _EndAngle;
	private float _Turns;
	private int _Segments;
	private int _Subdivisions;
	#endregion Fields

	#region Constructors and Destructors

	public HelixShape( )
	{
        this.SetShapeType(DxfShapeType.Helix);
        this._AxisStart = new IxtadorPoint();
        this._AxisEnd = new IxtadorPoint();
	}

	#endregion Constructors and Destructors

	#region Public Methods and Operators
    public IxtadorPoint GetAxisStart()
    {
        return _AxisStart;
    }

    public IxtadorPoint GetAxisEnd()
    {
        return _AxisEnd;
    }

    /// <summary>
    /// Replaces the instance the constructor created; the value is stored as given, with no null
    /// check.
    /// </summary>
    public void SetAxisEnd(IxtadorPoint val)
    {
        _AxisEnd = val;
    }

    public float GetRadius()
    {
        return _Radius;
    }

    public void SetRadius(float value)
    {
        _Radius = value;
    }

    public float GetPitch()
    {
        return _Pitch;
    }

    public void SetPitch(float value)
    {
        _Pitch = value;
    }

    public float GetHeight()
    {
        return _Height;
    }

    public void SetHeight(float value)
    {
        _Height = value;
    }

    public float GetStartAngle()
    {
        return _StartAngle;
    }

    public void SetStartAngle(float value)
    {
        _StartAngle = value;
    }

    public float GetEndAngle()
    {
        return _EndAngle;
    }

    public void SetEndAngle(float value)
    {
        _EndAngle = value;
    }

    public float GetTurns()
    {
        return _Turns;
    }

    public void SetTurns(float value)
    {
        _Turns = value;
    }

    public int GetSegments()
    {
        return _Segments;
    }

    public void SetSegments(int value)
    {
        _Segments = value;
    }

    public int GetSubdivisions()
    {
        return _Subdivisions;
    }

    public void SetSubdivisions(int value)
    {
        _Subdivisions = value;
    }

    #endregion Public Methods and Operators
}
