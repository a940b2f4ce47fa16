/*
 * Declares one hook that takes a shape and returns its reversed form.
 */
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    public interface ICustomShapeOperations
    {
        LorderiaShape ReverseShape(LorderiaShape shape);
    }
}
