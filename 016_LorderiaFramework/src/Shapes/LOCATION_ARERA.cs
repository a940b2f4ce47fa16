namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// The nine reference points of a shape's bounds that the system's location setting
    /// (m_location) picks, row by row from top left (0) to bottom right (8).
    /// </summary>
    public enum LOCATION_ARERA
    {
        TOP_LEFT,
        TOP_CENTER,
        TOP_RIGHT,
        CENTER_LEFT,
        CENTER,
        CENTER_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_CENTER,
        BOTTOM_RIGHT
    }
}
