/*
 * Holds the four corner points of a DXF solid shape on top of LorderiaDxfShape. The constructor
 * tags the shape as DxfShapeType.Solid and gives every corner a fresh IxtadorPoint, so each getter
 * returns an object before any setter has run. Getters hand back the stored instance itself and
 * setters replace it, so a corner is shared with whoever passed or received it.
 */
using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.Readers.Dxf;

/// <summary>
/// DxfReader_Convert_4角形分解タイプのModel
/// </summary>
internal sealed class DxfSolid : 
	LorderiaDxfShape
{
	/// <summary>
	/// P1
	/// </summary>
	private IxtadorPoint p1;
	/// <summary>
	/// P2
	/// </summary>
	private IxtadorPoint p2;
	/// <summary>
	/// P3
	/// </summary>
	private IxtadorPoint p3;
	/// <summary>
	/// P4
	/// </summary>
	private IxtadorPoint p4;
	/// <summary>
	/// 初期化
	/// </summary>
	public DxfSolid()
	{
		SetShapeType(DxfShapeType.Solid);
		p1 = new IxtadorPoint();
		p2 = new IxtadorPoint();
		p3 = new IxtadorPoint();
		p4 = new IxtadorPoint();
	}
	/// <summary>
	/// P1を返す
	/// </summary>
	/// <returns></returns>
	public IxtadorPoint FirstCorner()
	{
		return p1;
	}
	/// <summary>
	/// P1をセットする
	/// </summary>
	/// <param name="value"></param>
	public void SetFirstCorner(IxtadorPoint value)
	{			
		// The caller's point is kept by reference, so changing that point afterwards also changes
		// this corner; passing null leaves the corner null.
		p1 = value;
	}
	/// <summary>
	/// P2を返す
	/// </summary>
	/// <returns></returns>
	public IxtadorPoint SecondCorner()
	{
		return p2;
	}
	/// <summary>
	/// P2をセットする
	/// </summary>
	/// <param name="value"></param>
	public void SetSecondCorner(IxtadorPoint value)
	{			
		p2 = value;
	}
	/// <summary>
	/// P3を返す
	/// </summary>
	/// <returns></returns>
	public IxtadorPoint ThirdCorner()
	{
		return p3;
	}

   /// <summary>
   /// P4を返す
   /// </summary>
   /// <returns></returns>
    public IxtadorPoint FourthCorner()
	{
		return p4;
	}
	/// <summary>
	/// P4をセットする
	/// </summary>
	/// <param name="value"></param>
	public void SetFourthCorner(IxtadorPoint value)
	{			
		p4 = value;
	}
}
