using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Ixtador.Framework
{
    /// <summary>
    /// The ApiLicenseInfo class is used to encapsulate the license data.
    /// This class is serializable with the XmlSerializer.
    /// </summary>
    [XmlRoot("ApiLicenseInfo")]
    public class ApiLicenseInfo
    {
        /// <summary>
        /// License data.
        /// </summary>
        private Collection<byte[]> entries;

        /// <summary>
        /// Initializes a new instance of ApiLicenseInfo class.
        /// </summary>
        public ApiLicenseInfo()
        {
            // Starts empty so Entries is never null unless a caller sets it to null.
            entries = new Collection<byte[]>();
        }

        /// <summary>
        /// Gets or sets the license data.
        /// </summary>
        public Collection<byte[]> Entries
        {
            get { return entries; }
            set { entries = value; }
        }
    }
}
