using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Must not change the shape it is given, because it may be called only to show a name.
    /// </summary>
    public interface ICustomShapeResources
    {
		// You should not change any shape attribute inside this function
        string GetShapeName(LorderiaShape shape);
    }
}
