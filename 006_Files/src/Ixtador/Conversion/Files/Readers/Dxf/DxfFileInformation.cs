using System;

namespace Ixtador.Conversion.Files.Readers.Dxf
{
    /// <summary>
    /// Contains the file information.
    /// </summary>
    public sealed class DxfFileInformation : FileInformation
    {
        /// <summary>
        /// Get/Set the file's version.
        /// </summary>
        public String FileVersion
        {
            get { return fileVersion_; }

            // No validation; null is stored as given.
            set { fileVersion_ = value; }
        }

        private String fileVersion_;
    }
}
