namespace Ixtador.Framework.Security
{
    /// <summary>
    /// Interface providing access to the settings required to satisfy the licensing system.
    /// </summary>
    public interface ILicenseParameters
    {
        /// <summary>
        /// Gets the file name that will be read or written to propagate the client's license.
        /// </summary>
        string UserLicenseFile { get; }

        /// <summary>
        /// Gets the public RSA key for the client's licence as a string in XML format.
        /// </summary>
        string RsaPublicKeyXml { get; }

        /// <summary>
        /// Gets the hash code that client's license must have to validate that it was not changed.
        /// </summary>
        string HashContents { get; }
    }
}
