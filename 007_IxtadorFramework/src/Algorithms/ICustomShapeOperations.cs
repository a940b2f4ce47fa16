using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Defines the shape operation methods of custom shapes.
    /// 
    /// ReverseShape
    /// </summary>
    public interface ICustomShapeOperations
    {
        /// <summary>
        /// Returns the reversed form of the shape, which may be a new instance.
        /// </summary>
        IxtadorShape ReverseShape(IxtadorShape shape);
    }
}
