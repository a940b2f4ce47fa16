/*
 * A DXF line shape: the constructor tags it as a line and gives it two new points. The getters
 * return the stored point objects themselves, so edits made through them change the line.
 */
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Shapes;
using System.Diagnostics.CodeAnalysis;

internal sealed class DxfLine : LorderiaDxfShape
{
    #region Fields

    IxtadorPoint startPoint;

    IxtadorPoint endPoint;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DxfLine" /> class.
    /// </summary>
    public DxfLine()
        : base()
    {
        SetShapeType(DxfShapeType.Line);
        startPoint = new IxtadorPoint();
        endPoint = new IxtadorPoint();
    }

    #endregion
    #region Public Methods

    public IxtadorPoint GetEndPoint() { return endPoint; }

    public IxtadorPoint GetStartPoint() { return startPoint; }

    #endregion
}
