/*
 * Pairs a PdfName with the PdfObject it labels. GetFilterList in PdfStreamObject casts the /Filter
 * entry of a stream dictionary to this type and reads Target to choose between a single filter
 * name and an array of them. Both parts start null and each setter replaces its part outright.
 */
using Ixtador.Conversion.Files.Readers.PS.Pdf;

/// <summary>
/// 名前とその対象オブジェクトの組
/// </summary>
internal sealed class PdfObjectPair
{
    /// <summary>
    /// 名前
    /// </summary>
    private PdfName value;
    /// <summary>
    /// 対象オブジェクト
    /// </summary>
    private PdfObject target;
    /// <summary>
    /// 名前を返す
    /// </summary>
    /// <returns></returns>
    public PdfName Value()
    {
        return value;
    }
    /// <summary>
    /// 名前をセットする
    /// </summary>
    /// <param name="value"></param>
	public void SetValue(PdfName value)
	{
		this.value = value;
	}
	/// <summary>
	/// 対象オブジェクトを返す
	/// </summary>
	/// <returns></returns>
    public PdfObject Target()
    {
        return target;
    }
    /// <summary>
    /// 対象オブジェクトをセットする
    /// </summary>
    /// <param name="value"></param>
    public void SetTarget(PdfObject value)
    {
        target = value;
    }
}
