namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Defines the descriptive name of an object.
    /// 
    /// Name
    /// </summary>
    public interface IDescriptiveName
    {
        /// <summary>
        /// A readable name for display. It is separate from any identifier.
        /// </summary>
        string Name { get; set; }
    }
}
