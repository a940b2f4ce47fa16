/*
 * Sets the direction in which a shape is marked. Default sits at -1, below the four directions
 * numbered 0 to 3.
 */
namespace Lorderia.Framework.Shapes
{
    public enum LorderiaShapeMarkDirection
    {
        Default = -1,
        LeftToRight = 0,
        RightToLeft = 1,
        DownToUp = 2,
        UpToDown = 3
    }
}
