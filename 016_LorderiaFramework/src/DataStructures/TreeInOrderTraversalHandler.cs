namespace Lorderia.Framework.DataStructures
{
    /// <summary>
    /// Returns true to keep walking and false to stop. argument is passed through to each call
    /// unchanged.
    /// </summary>
    public delegate bool TreeInOrderTraversalHandler(ITwoDTreeElement element,
        object argument);
}
