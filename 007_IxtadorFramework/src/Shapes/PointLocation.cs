namespace Ixtador.Framework.Shapes
{
    /// <summary>
    /// Enum specifying if a point is inside/outside/on the shape
    /// </summary>
    public enum PointLocation
    {
        /// <summary>
        /// The point is inside a shape's perimeter
        /// </summary>
        Inside = 0,
        /// <summary>
        /// The point is outside a shape's perimeter
        /// </summary>
        Outside = 1,
        /// <summary>
        /// The point is on the shape
        /// </summary>
        OnTheShape = 2,
        /// <summary>
        /// Cannot determine
        /// </summary>
        Nondeterministic = 3
    }
}
