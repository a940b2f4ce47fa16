/*
 * Holds, as five strings, the name, descriptions, component name and instance name that describe
 * one type of file reader. The default constructor sets four of them to empty strings. The
 * ISerializable pair writes and reads all five under keys equal to the field names.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Reader Type
    /// </summary>
    [Serializable()]
    public class ReaderFileType : ISerializable
    {
     
		private string name;
        private string description;
        private string filterDes;
        private string readComp;
        private string readInstanceName;

        public string TypeName
        {
            get { return name; }
            set { name = value; }
        }

        public string TypeDescription
        {
            get { return description; }
            set { description = value; }
        }

        public string FilterDescription
        {
            get { return filterDes; }
            set { filterDes = value; }
        }

        public string ReadComponentName
        {
            get { return readComp; }
            set { readComp = value; }
        }

        public string ReadInstanceName
        {
            get { return readInstanceName; }
            set { readInstanceName = value; }
        }

        /// <summary>
        /// readInstanceName is not set here, so it stays null until assigned.
        /// </summary>
        public ReaderFileType()
        {
            name = "";
            description = "";
            filterDes = "";
            readComp = "";
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("description", description);
            info.AddValue("filterDes", filterDes);
            info.AddValue("name", name);
            info.AddValue("readComp", readComp);
            info.AddValue("readInstanceName", readInstanceName);
          }

        /// <summary>
        /// Strings are restored only when CurrentFileVersion is at least FirstModifiedVersion;
        /// otherwise every field stays null rather than empty.
        /// </summary>
        protected ReaderFileType(SerializationInfo info, StreamingContext context)
        {
            if (LORDERIA.ObjectLibrary.LORDERIAVersion.CurrentFileVersion >= LORDERIA.ObjectLibrary.LORDERIAVersion.FirstModifiedVersion)
            {
                description = info.GetString("description");
                filterDes = info.GetString("filterDes");
                filterDes = info.GetString("filterDes");
                name = info.GetString("name");
                readComp = info.GetString("readComp");
                readInstanceName = info.GetString("readInstanceName");
            }

        }

    }
}
