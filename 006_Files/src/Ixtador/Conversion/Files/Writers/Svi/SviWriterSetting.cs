/*
 * Adds two settable options for SVI writing to what WriterSetting holds: a description string and
 * a FileWritingLevel, each a plain field behind a property.
 */
using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Writers.Svi
{
    public sealed class SviWriterSetting : WriterSetting
    {
        #region Membervariabelen
        private string fileDescription;

        private FileWritingLevel linelevelOfFileWriting;
        #endregion

        #region Publieke properties
        public string FileDescription
        {
            get { return this.fileDescription; }
            set { this.fileDescription = value; }
        }

        public FileWritingLevel LevelOfFileWriting
        {
            get { return this.linelevelOfFileWriting; }
            set { this.linelevelOfFileWriting = value; }
        }
        #endregion
    }
}
