/// <summary>
/// Mutable view settings record: two AffineTransform values called min and max points, plus a grid
/// count, scale factor, x offset, zoom, rotation, padding, label and opacity, each with a getter
/// and a setter that stores the value without checking. The constructor gives both transforms fresh
/// instances and sets zoom to 1; all other numbers start at zero and the label at null. Setters
/// keep the caller's transform reference, so later changes to a passed transform show up through
/// the getters here.
/// </summary>
internal sealed class ViewportSettings
{
	private AffineTransform minPoint;
	private AffineTransform maxPoint;
	private int gridCount;
	private double scaleFactor;
	private double offsetX;
	private double zoom;
	private double rotation;
	private double padding;
	private string label;
	private double opacity;

	public ViewportSettings()
	{
		this.minPoint = new AffineTransform();
		this.maxPoint = new AffineTransform();
		this.zoom = 1;
	}

	public AffineTransform GetMinPoint()
	{
		return this.minPoint;
	}

	public void SetMinPoint(AffineTransform value)
	{
		minPoint = value;
	}

	public AffineTransform GetMaxPoint()
	{
		return this.maxPoint;
	}

	public void SetMaxPoint(AffineTransform value)
	{
		maxPoint = value;
	}

	public int GetGridCount()
	{
		return this.gridCount;
	}

	public void SetGridCount(int value)
	{
		gridCount = value;
	}

	public double GetScaleFactor()
	{
		return this.scaleFactor;
	}

	public void SetScaleFactor(double value)
	{
		scaleFactor = value;
	}

	public double GetOffsetX()
	{
		return this.offsetX;
	}

	public void SetOffsetX(double value)
	{
		offsetX = value;
	}

	public double GetZoom()
	{
		return this.zoom;
	}

	public void SetZoom(double value)
	{
		zoom = value;
	}

	public double GetRotation()
	{
		return this.rotation;
	}

	public void SetRotation(double value)
	{
		rotation = value;
	}

	public double GetPadding()
	{
		return this.padding;
	}

	public void SetPadding(double value)
	{
		padding = value;
	}

	public string GetLabel()
	{
		return this.label;
	}

	public void SetLabel(string value)
	{
		label = value;
	}

	public double GetOpacity()
	{
		return this.opacity;
	}

	public void SetOpacity(double value)
	{
		opacity = value;
	}
}
