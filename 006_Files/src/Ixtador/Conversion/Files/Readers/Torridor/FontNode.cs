using System;
using Ixtador.Conversion.Files.Readers.FontReaders;

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// This is a subclass of the blase class IncludeNode. (To see about the class IncludeNode, refer to IncludeNode.cs).
    /// </summary>
    internal sealed class FontNode : IncludeNode
    {
        #region Private Variables
        /// <summary>
        /// Distinguishes kinds of font include; the base IncludeType alone only says this is a
        /// font.
        /// </summary>
        private FontIncludeType fontType;
        #endregion Private Variables

        #region Public Properties
        public FontIncludeType FontType
        {
            get { return fontType; }
            set { fontType = value; }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// This is a subclass of the blase class IncludeNode. (To see about the class IncludeNode, refer to IncludeNode.cs).
        /// </summary>
        public FontNode(int nodeNumber, string fileName, FontIncludeType fontType)
        {
            // The int argument goes through Convert.ToInt32 unchanged; IncludeType is fixed to
            // Font here, so callers only choose the file and font kind.
            NodeNumber = Convert.ToInt32(nodeNumber);
            FileName = fileName;
            FontType = fontType;
            IncludeType = IncludeType.Font;
        }
        #endregion Public Methods
    }
}
