/// <summary>
/// Holds text rendering settings, of which only the matrix and height can be read back. Copy
/// produces a duplicate whose transform is separate from the original's.
/// </summary>
internal sealed class TextStyle
{
	private AffineTransform matrix;

	private double width;

	private double height;

	private int weight;

	private double spacing;

	private string fontName;

	private string label;

	private string tag;

	private double size;

	private string caption;

	public AffineTransform GetMatrix()
	{
		return matrix;
	}

	public void SetMatrix(AffineTransform value)
	{
		matrix = value;
	}

	public double GetHeight()
	{
		return height;
	}

	public void SetHeight(double value)
	{
		height = value;
	}

	public void SetWidth(double value)
	{
		width = value;
	}

	public void SetWeight(int value)
	{
		weight = value;
	}

	public void SetSpacing(double value)
	{
		spacing = value;
	}

	public void SetFontName(string value)
	{
		fontName = value;
	}

	public void SetLabel(string value)
	{
		label = value;
	}

	public void SetTag(string value)
	{
		tag = value;
	}

	public void SetSize(double value)
	{
		size = value;
	}

	public void SetCaption(string value)
	{
		caption = value;
	}

	public TextStyle Copy()
	{
		TextStyle obj = new TextStyle();
		// The transform is rebuilt from its six components so that the copy does not share it,
		// which means matrix must be set before Copy is called. The string fields are copied by
		// reference.
		obj.matrix = new AffineTransform((double)matrix.GetM11(), (double)matrix.GetM12(), (double)matrix.GetM21(), (double)matrix.GetM22(), (double)matrix.GetDx(), (double)matrix.GetDy());
		obj.width = width;
		obj.height = height;
		obj.weight = weight;
		obj.spacing = spacing;
		obj.fontName = fontName;
		obj.label = label;
		obj.tag = tag;
		obj.size = size;
		obj.caption = caption;
		return obj;
	}
}
