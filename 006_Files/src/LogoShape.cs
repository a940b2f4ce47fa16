/*
 * Describes an included logo. The constructor stores the block index as depth, the definition name
 * as path and the logo type, marks the include as a logo, and starts with an empty shape list.
 */
using Ixtador.Conversion.Files.Readers.Torridor;
using Ixtador.Framework.Shapes;
using System.Collections.Generic;

internal sealed class LogoShape : IncludeEntry
{
	private LogoIncludeType _logoType;

	private IList<IxtadorShape> _includeShapeList;

	public LogoShape(int blockIndex, string definitionName, LogoIncludeType copyClipFlag)
	{
		this.SetDepth(blockIndex);
		this.SetPath(definitionName);
		this.SetLogoType(copyClipFlag);
		this._includeShapeList = new List<IxtadorShape>();
		this.SetIncludeType(IncludeType.Logo);
	}

	public LogoIncludeType GetLogoType()
	{
		return this._logoType;
	}

	public void SetLogoType(LogoIncludeType value)
	{
		this._logoType = value;
	}

	public IList<IxtadorShape> GetShapes()
	{
		return this._includeShapeList;
	}

	/// <summary>
	/// Stores the given list itself in place of the constructor's empty one.
	/// </summary>
	public void SetShapes(IList<IxtadorShape> value)
	{
		this._includeShapeList = value;
	}
}
