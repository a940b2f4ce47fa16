/*
 * Holds one point as a DXF shape whose type is set to Point on construction.
 */
using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.Readers.Dxf;


sealed class PointShape : LorderiaDxfShape
{
    IxtadorPoint point;

    public PointShape()
    {
        this.SetShapeType(DxfShapeType.Point);
        point = new IxtadorPoint();
    }

    public IxtadorPoint GetPoint()
    {
        return point;
    }


}
