/*
 * Ties a PdfIndirectReference to the PdfIndirectReference2 that owns it. Both are fixed by the
 * constructor and only readable afterwards, as no setters exist; null arguments are stored
 * unchanged.
 */
using Ixtador.Conversion.Files.Readers.PS.Pdf;

/// <summary>
/// pdfの参照とその所有者を保持するクラス
/// </summary>
internal sealed class PdfReferenceEntry
{
	/// <summary>
	/// 参照
	/// </summary>
	private PdfIndirectReference reference;
	/// <summary>
	/// 所有者
	/// </summary>
	private PdfIndirectReference2 owner;
	/// <summary>
	/// 参照情報を作る
	/// </summary>
	/// <param name="reference"></param>
	/// <param name="owner"></param>
	public PdfReferenceEntry(PdfIndirectReference reference, PdfIndirectReference2 owner)
	{
		this.owner     = owner;
		this.reference = reference;
	}
	/// <summary>
	/// 参照を返す
	/// </summary>
	/// <returns></returns>
	public PdfIndirectReference Reference()
	{
		return reference;
	}
	/// <summary>
	/// 所有者を返す
	/// </summary>
	/// <returns></returns>
	public PdfIndirectReference2 Owner()
	{
		return owner;
	}
}
