namespace Ixtador.Framework.Shapes;

using System;

/// <summary>
/// Represents a point with a W coordinate for some transformation purposes.
/// </summary>
[Serializable]
public partial class IxtadorPointW : IxtadorPoint {
    private float w;

    /// <summary>
    /// Gets or sets the W coordinate of the point.
    /// </summary>
    public float W {
        get => w;
        set => w = value;
    }

    /// <summary>
    /// Creates a new point with the same coordinates like this point (Overrides IxtadorPoint.Clone()).
    /// </summary>
    /// <returns>Returns a new <see cref="IxtadorPoint"/> instance.</returns>
    public override IxtadorPoint Clone() {
        // The object is built as the derived type so that W survives a call through the base
        // Clone.
        return new IxtadorPointW(X, Y, Z, W);
    }

    /// <summary>
    /// Clone this point with type IxtadorPointW.
    /// Returns a new <see cref="IxtadorPointW"/> instance.
    /// </summary>
    /// <returns>A new point with type <see cref="IxtadorPointW"/>.</returns>
    public IxtadorPointW CloneW() {
        // Returns the derived type, so the caller does not need a cast to reach W.
        return new IxtadorPointW(X, Y, Z, W);
    }
}
