/*
 * Keeps a single FontIncludeType on an IncludeEntry: SetIncludeType overwrites it and IncludeType
 * returns it, giving the enum's default value until a setter has run.
 */
using Ixtador.Conversion.Files.Readers.Torridor;

/// <summary>
/// フォントの取り込み種別を保持する
/// </summary>
internal sealed class FontIncludeSetting
	: IncludeEntry
{
	/// <summary>
	/// 取り込み種別
	/// </summary>
    private FontIncludeType fontIncludeType;
	/// <summary>
	/// 取り込み種別を返す
	/// </summary>
	/// <returns></returns>
	public FontIncludeType IncludeType()
	{
		return fontIncludeType;
	}
	/// <summary>
	/// 取り込み種別をセットする
	/// </summary>
	/// <param name="value"></param>
    public void SetIncludeType(FontIncludeType value)
	{
        fontIncludeType = value;
	}
}
