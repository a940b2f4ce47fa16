#region Namespaces

using Lorderia.Framework.Shapes;

#endregion

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Description of EmptyShapeResource.
    /// </summary>
    public class EmptyShapeResource : ShapeResources
    {
        #region Override Methods

        /// <summary>
        /// Always override 
        /// </summary>
        /// <returns>Returns shapename</returns>
        /// <param name="shape">Lorderia shape</param>
        public override string GetCustomShapeName(LorderiaShape shape)
        {
            // An empty name makes GetShapeName always use the default names.
            return string.Empty;
        }

        #endregion
    }
}
