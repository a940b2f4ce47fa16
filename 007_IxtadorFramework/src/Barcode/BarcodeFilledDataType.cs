namespace Ixtador.Framework.Barcode
{
    /// <summary>
    /// Line, Dot, CellAsDot, CellAsCircle, CircleWithDot
    /// 
    /// Line - each ON cell will be a rectangle we fill with tight lines
    /// 
    /// Dot - each ON cell will be filled with a set of dots
    /// 
    /// CellAsDot - make the dots around any ON data cell that is rectangular, with rounded corners.
    /// </summary>
    public enum BarcodeFilledDataType
    {
        /// <summary>
        /// Values are stored as integers, so existing members keep their numbers and new ones go at
        /// the end.
        /// </summary>
        Line = 0,
        Dot = 1,
        CellAsDot = 2,
        CellAsCircle = 3,
        CircleWithDot = 4
    }
}
