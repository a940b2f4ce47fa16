namespace Lorderia.Framework.Security
{
    /// <summary>
    /// Parameters used to validate the user license.
    /// </summary>
    public interface ILicenseParameters
    {
        /// <summary>
        /// Path to the licence file. The key is XML text and the hash contents are checked against
        /// the file.
        /// </summary>
        string UserLicenseFile
        {
            get;
        }
        string RsaPublicKeyXml
        {
            get;
        }
        string HashContents
        {
            get;
        }
    }
}
