using System;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Shapes;

/// <summary>
/// A 3DFACE shape.
/// </summary>
internal sealed class ThreeDFaceShape : LorderiaDxfShape
{
    /// <summary>
    /// The first corner point.
    /// </summary>
    private IxtadorPoint m_p1;
    /// <summary>
    /// The second corner point.
    /// </summary>
    private IxtadorPoint m_p2;
    /// <summary>
    /// The third corner point.
    /// </summary>
    private IxtadorPoint m_p3;
    /// <summary>
    /// The fourth corner point.
    /// </summary>
    private IxtadorPoint m_p4;
    /// <summary>
    /// The invisible edges bit field.
    /// </summary>
    private Int32 m_invisibleEdges;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ThreeDFaceShape()
    {
        // Each corner starts as a fresh point, so the getters return a point rather than null
        // until a setter is given null.
        SetShapeType(DxfShapeType.ThreeDFace);
        m_p1 = new IxtadorPoint();
        m_p2 = new IxtadorPoint();
        m_p3 = new IxtadorPoint();
        m_p4 = new IxtadorPoint();
    }
    public IxtadorPoint GetFirstPoint()
    {
        return m_p1;
    }
    public void SetFirstPoint(IxtadorPoint p)
    {
        m_p1 = p;
    }
    public IxtadorPoint GetSecondPoint()
    {
        return m_p2;
    }
    public void SetSecondPoint(IxtadorPoint p)
    {
        m_p2 = p;
    }
    public IxtadorPoint GetThirdPoint()
    {
        return m_p3;
    }
    public void SetThirdPoint(IxtadorPoint p)
    {
        m_p3 = p;
    }
    public IxtadorPoint GetFourthPoint()
    {
        return m_p4;
    }
    public void SetFourthPoint(IxtadorPoint p)
    {
        m_p4 = p;
    }
    /// <summary>
    /// Defaults to zero because the constructor never sets this field.
    /// </summary>
    public Int32 GetInvisibleEdges()
    {
        return m_invisibleEdges;
    }
    /// <summary>
    /// The value is stored as given, and no bits are masked or range-checked.
    /// </summary>
    public void SetInvisibleEdges(Int32 f)
    {
        m_invisibleEdges = f;
    }
}
