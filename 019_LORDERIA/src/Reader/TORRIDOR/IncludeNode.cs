/*
 * Holds the file name, include type and node number of one include entry. Type and NodeNumber are
 * fixed at construction, and only FileName can be changed afterwards.
 */
using System;
using System.Windows.Forms;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.TORRIDOR
{
    public class IncludeNode
    {
        private string fileName;
        private int nodeNumber;
        private IncludeType type;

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

        public IncludeType Type
        {
            get
            {
                return type;
            }
        }

        public int NodeNumber
        {
            get
            {
                return nodeNumber;
            }
        }


        /// <summary>
        /// Leaves the name null, the node number 0 and the type at its default enum value.
        /// </summary>
        public IncludeNode()
        {
        }

        public IncludeNode(string fileName, IncludeType type, int nodeNumber)
        {
            this.fileName = fileName;
            this.type = type;
            this.nodeNumber = nodeNumber;
            // For FontTypeStadard the passed file name is replaced by this fixed relative font
            // path; the FileName setter can still change it later.
            if (type == IncludeType.FontTypeStadard)
            {
                this.fileName = @"..\Executable\Fonts\STDFONT.FNT";
            }
        }
    }


}
