namespace Lorderia.Framework.DataStructures
{
    /// <summary>
    /// Returns true to stop the walk and false to keep walking. argument is passed through to
    /// each call unchanged.
    /// </summary>
    public delegate bool TreeInOrderTraversalHandler(ITwoDTreeElement element,
        object argument);
}
