namespace Ixtador.Framework.Algorithms
{
  /// <summary>
  /// LeftToRight, BottomToTop, RightToLeft, TopToBottom
  /// </summary>
  public enum SortDirection
  {
    /// <summary>
    /// The order in which shapes are sorted along an axis.
    /// </summary>
    LeftToRight = 0,
    BottomToTop = 1,
    RightToLeft = 2,
    TopToBottom = 3
  }
}
