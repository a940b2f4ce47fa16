namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// This node object is to be used by the compact TORRIDOR reader only.
    /// </summary>
    internal abstract class IncludeNode
    {
        /// <summary>
        /// Stays null until FileName is set, and the setter stores null or empty names as given.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Holds zero until assigned, and no range is enforced, so negative numbers are kept.
        /// </summary>
        private int nodeNumber;
        /// <summary>
        /// Holds the enum's zero value until IncludeType is set.
        /// </summary>
        private IncludeType includeType;

        /// <summary>
        /// Gets or sets the file name of the include file.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// This property will represent the line number in the file that
        /// the include statement exists on.
        /// </summary>
        public int NodeNumber
        {
            get
            {
                return nodeNumber;
            }
            set
            {
                nodeNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the include type.
        /// </summary>
        public IncludeType IncludeType
        {
            get
            {
                return includeType;
            }
            set
            {
                includeType = value;
            }
        }
    }
}
