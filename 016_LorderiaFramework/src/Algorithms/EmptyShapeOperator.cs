/*
 * Supplies shape operations whose custom-shape reversal ignores the given shape and always returns
 * details built from false and null.
 */
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    public class EmptyShapeOperator : ShapeOperations
    {
        public override ReverseCustomShapeDetails ReverseCustomShape(LorderiaShape shape)
        {
            return new ReverseCustomShapeDetails(false, null);
        }
    }
}
