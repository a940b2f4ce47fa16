namespace Lorderia.Framework.Security
{
    /// <summary>
    /// Gets the license categories that have been defined for product security.
    /// </summary>
    public enum LicenseCategory
    {
        /// <summary>
        /// No license
        /// </summary>
        None = 0,

        /// <summary>
        /// Basic features
        /// </summary>
        Silver = 1 << 0,

        /// <summary>
        /// Extended features
        /// </summary>
        Gold = 1 << 1,

        /// <summary>
        /// Future use
        /// </summary>
        Platinum = 1 << 2
    }
}
