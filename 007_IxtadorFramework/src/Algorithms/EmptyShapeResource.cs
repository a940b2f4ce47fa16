using System;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Provides the base class for the empty shape resource.
    /// </summary>
    public class EmptyShapeResource : ShapeResources
    {
        /// <summary>
        /// Provides no custom name.
        /// </summary>
        /// <param name="shape">Shape within the input data file.</param>
        /// <returns>An empty string.</returns>
        public override string GetCustomShapeName(IxtadorShape shape)
        {
            // Returns an empty string rather than null, so callers can use the result without a
            // null check.
            return String.Empty;
        }
    }
}
