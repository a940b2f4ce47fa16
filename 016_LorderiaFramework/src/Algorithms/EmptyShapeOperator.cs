using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    public class EmptyShapeOperator : ShapeOperations
    {
        public override ReverseCustomShapeDetails ReverseCustomShape(LorderiaShape shape)
        {
            ReverseCustomShapeDetails reverseCustomShapeDetails1 = new ReverseCustomShapeDetails(false, null);
            return reverseCustomShapeDetails1;
        }
    }
}
