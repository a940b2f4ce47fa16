/*
 * Abstract base that stores an include's path, depth and IncludeType through plain getters and
 * setters that do no checking.
 */
using Ixtador.Conversion.Files.Readers.Torridor;

internal abstract class IncludeEntry
{
	private string path;
	private int depth;
	private IncludeType includeType;

	public string GetPath()
	{
		return this.path;
	}

	public void SetPath(string value)
	{
		path = value;
	}

	public int GetDepth()
	{
		return this.depth;
	}

	public void SetDepth(int value)
	{
		depth = value;
	}

	public IncludeType GetIncludeType()
	{
		return this.includeType;
	}

	public void SetIncludeType(IncludeType value)
	{
		includeType = value;
	}
}
