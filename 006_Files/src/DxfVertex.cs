/*
 * Holds the values of one DXF polyline vertex: coordinates, bulge, end width, the curve-fit and
 * fitted flags, and the raw vertex flag word, each written through its own setter.
 */
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Shapes;

internal sealed class DxfVertex : LorderiaDxfShape
{
    #region Private Members.

    private double x;

    private double y;

    /// <summary>
    /// The DXF bulge is the tangent of a quarter of the included angle of the arc segment that
    /// starts at this vertex. A value of 0 is a straight segment, 1 is a semicircle, and the sign
    /// gives the turning direction.
    /// </summary>
    private double bulge;

    private IxtadorPoint locationPoint;

    private bool isCurveFit;

    private double endWidth;

    /// <summary>
    /// Raw DXF vertex flag bits, stored and returned unchanged.
    /// </summary>
    private int flag;

    private bool isFitted;

    #endregion Private Members.

    #region Public Methods.

    /// <summary>Initializes a new instance of the <see cref="DxfVertex"/> class.</summary>
    public DxfVertex()
    {
        // The shape type tags this instance as a vertex. locationPoint is created here, and SetX
        // and SetY write the separate x and y fields, not this point.
        this.SetShapeType(DxfShapeType.Vertex);
        this.locationPoint = new IxtadorPoint();
    }

    /// <summary>Sets the x value of the vertex.</summary>
    /// <param name="x">The x value.</param>
    public void SetX(double x)
    {
        this.x = x;
    }

    /// <summary>Sets the y value of the vertex.</summary>
    /// <param name="y">The y value.</param>
    public void SetY(double y)
    {
        this.y = y;
    }

    /// <summary>Gets bulge.
    ///Gets the bulge of a polyline line segment.
    /// </summary>
    /// <returns>The bulge of polyline line segment.</returns>
    public double GetBulge()
    {
        return this.bulge;
    }

    /// <summary>Sets the bulge.
    ///Sets the bulge of a polyline line segment.
    /// </summary>
    /// <param name="bulge">A polyline line segment bulge</param>
    public void SetBulge(double bulge)
    {
        this.bulge = bulge;
    }

    /// <summary>Gets location point.
    ///Gets the location point of a polyline line segment.
    /// </summary>
    /// <returns>The polyline line segment location point.</returns>
    public IxtadorPoint GetLocation()
    {
        // Returns the same instance on every call, so changes one caller makes to it are seen by
        // later callers.
        return this.locationPoint;
    }

    /// <summary>Sets the curve fit flag of the vertex.</summary>
    /// <param name="isCurveFit">The curve fit flag.</param>
    public void SetCurveFit(bool isCurveFit)
    {
        this.isCurveFit = isCurveFit;
    }

    /// <summary>Sets the end width of the polyline segment.</summary>
    /// <param name="endWidth">A polyline line segment end width.</param>
    public void SetEndWidth(double endWidth)
    {
        this.endWidth = endWidth;
    }

    /// <summary>Gets the vertex flags.</summary>
    /// <returns>The flag value.</returns>
    public int GetVertexFlags()
    {
        return this.flag;
    }

    /// <summary>Sets the vertex flags.</summary>
    /// <param name="flag">A vertex flag for a polyline line segment</param>
    public void SetVertexFlags(int flag)
    {
        this.flag = flag;
    }

    /// <summary>Sets the fitted flag of the vertex.</summary>
    /// <param name="isFitted">The fitted flag.</param>
    public void SetFitted(bool isFitted)
    {
        this.isFitted = isFitted;
    }

    #endregion Public Methods.
}
