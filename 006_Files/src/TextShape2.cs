/*
 * DXF shape record holding a position, x, y, width, height and text; of these, only the position
 * can be read back.
 */
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Shapes;

internal sealed class TextShape2 : LorderiaDxfShape
{
	private IxtadorPoint position;
	private double x;
	private double y;
	private double width;
	private double height;
	private string text;

	public TextShape2()
	{
		// The shape type is fixed here, and position starts as a new point with no setter to
		// replace it, so GetPosition never returns null.
		this.SetShapeType(DxfShapeType.Shape);
		this.position = new IxtadorPoint();
	}

	public IxtadorPoint GetPosition()
	{
		return this.position;
	}

	public void SetX(double value)
	{
		x = value;
	}

	public void SetY(double value)
	{
		y = value;
	}

	public void SetWidth(double value)
	{
		width = value;
	}

	public void SetHeight(double value)
	{
		height = value;
	}

	public void SetText(string value)
	{
		text = value;
	}
}
