/*
 * Anything stored in the two-dimensional tree exposes a read-only float X and Y position.
 */
namespace Lorderia.Framework.DataStructures
{
    public interface ITwoDTreeElement
    {
        float X
        {
            get;
        }
        float Y
        {
            get;
        }
    }
}
