namespace Ixtador.Framework.Shapes;

/// <summary>
/// A class to represent a unmodifiable <see cref="IxtadorPoint"/> like type.
/// </summary>
public partial class IxtadorPointReadOnly {
    /// <summary>
    /// The fields are readonly, so the values cannot change after construction.
    /// </summary>
    private readonly float x;
    private readonly float y;
    private readonly float z;

    /// <summary>
    /// Initializes a new instance of the <see cref="IxtadorPointReadOnly"/> class.
    /// </summary>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    public IxtadorPointReadOnly(float x, float y) {
        // z is left at its default of zero, so a 2D read-only point always reports Z as 0.
        this.x = x;
        this.y = y;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IxtadorPointReadOnly"/> class.
    /// </summary>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    /// <param name="z">The z coordinate.</param>
    public IxtadorPointReadOnly(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// Gets the X value.
    /// </summary>
    public float X {
        get => x;
    }

    /// <summary>
    /// Gets the Y value.
    /// </summary>
    public float Y {
        get => y;
    }

    /// <summary>
    /// Gets the Z value.
    /// </summary>
    public float Z {
        get => z;
    }

    /// <summary>
    /// Returns a new <see cref="IxtadorPoint"/> instance representing this point.
    /// </summary>
    /// <returns>A new <see cref="IxtadorPoint"/> instance representing this point.</returns>
    public IxtadorPoint ToIxtadorPoint() {
        // Each call returns a new mutable point, so changes to it never reach this instance.
        return new IxtadorPoint(X, Y, Z);
    }
}
