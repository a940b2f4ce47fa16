/*
 * Chooses row-wise or column-wise scanning and which edge the scan starts from.
 */
namespace Lorderia.Framework.Shapes
{
    public enum RectangularArrayScanningDirection
    {
        RowWiseBottomToTop = 0,
        RowWiseTopToBottom = 1,
        ColumnWiseLeftToRight = 2,
        ColumnWiseRightToLeft = 3
    }
}
