namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Intersection, Union, ASubtractB, BSubtractA
    /// </summary>
    public enum ClipOperation
    {
        /// <summary>
        /// A and B are the first and second operands of the clip.
        /// </summary>
        Intersection = 0,
        Union = 1,
        ASubtractB = 2,
        BSubtractA = 3
    }
}
