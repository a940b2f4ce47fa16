using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Defines properties and methods relating to the resources of custom shapes.
    /// 
    /// GetShapeName
    /// </summary>
    public interface ICustomShapeResources
    {
        /// <summary>
        /// Gives the display name for a custom shape, such as in the sequence editor lists.
        /// </summary>
        string GetShapeName(IxtadorShape shape);
    }
}
