using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Provides the base class for the empty shape operator.
    /// </summary>
    public class EmptyShapeOperator : ShapeOperations
    {
        /// <summary>
        /// Does not reverse the shape.
        /// </summary>
        /// <param name="shape">Shape in the list</param>
        /// <returns>Details telling that no reversed shape was produced.</returns>
        public override ReverseCustomShapeDetails ReverseCustomShape(IxtadorShape shape)
        {
            // A result of false with no shape tells callers that the shape cannot be reversed, so
            // it is kept as it is.
            ReverseCustomShapeDetails reverseDetails = new ReverseCustomShapeDetails(false, null);
            return reverseDetails;
        }
    }
}
