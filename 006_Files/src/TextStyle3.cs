/*
 * Text style record holding a name, label, note, font style, offsets, spacing, scale, line count
 * and alignment. Only the font style, label and name have getters; the other values can be set but
 * not read back here.
 */
using System.Drawing;

internal sealed class TextStyle3
{
	private string name;
	private string label;
	private string note;
	private FontStyle fontStyle;
	private double offsetX;
	private double offsetY;
	private double spacing;
	private double scale;
	private int lineCount;
	private int alignment;

	/// <summary>
	/// Font style starts as Regular, the numeric fields start at zero and the strings start at null
	/// until they are set.
	/// </summary>
	public TextStyle3()
	{
		this.fontStyle = FontStyle.Regular;
	}

	public FontStyle GetFontStyle()
	{
		return this.fontStyle;
	}

	public void SetFontStyle(FontStyle value)
	{
		fontStyle = value;
	}

	public string GetLabel()
	{
		return this.label;
	}

	public void SetLabel(string value)
	{
		label = value;
	}

	public string GetName()
	{
		return this.name;
	}

	public void SetName(string value)
	{
		name = value;
	}

	public void SetNote(string value)
	{
		note = value;
	}

	public void SetOffsetX(double value)
	{
		offsetX = value;
	}

	public void SetOffsetY(double value)
	{
		offsetY = value;
	}

	public void SetSpacing(double value)
	{
		spacing = value;
	}

	public void SetScale(double value)
	{
		scale = value;
	}

	public void SetLineCount(int value)
	{
		lineCount = value;
	}

	public void SetAlignment(int value)
	{
		alignment = value;
	}
}
