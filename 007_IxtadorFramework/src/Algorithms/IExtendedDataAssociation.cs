using Ixtador.Framework.Settings;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Defines the association of an object with its instance of ExtendedData.
    /// ExtendedData is a member of Framework.Settings.
    /// 
    /// ExtendedData
    /// </summary>
    public interface IExtendedDataAssociation
    {
        /// <summary>
        /// Links the object to its ExtendedData settings, which can be set or replaced through this
        /// property.
        /// </summary>
        ExtendedData ExtendedData { get; set; }
    }
}
