/*
 * Four orders for scanning cells: forward, backward and their serpentine forms.
 */
namespace Lorderia.Framework.Shapes
{
    public enum RectangularArrayCellScanningDirection
    {
        Forward = 0,
        Backward = 1,
        SerpentineForward = 2,
        SerpentineBackward = 3
    }
}
