/*
 * Holds five strings describing a file type and saves them by key through ISerializable: a name, a
 * description, a filter description, a component name and an instance name.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class ReaderFileType : ISerializable
    {
        private string readComp;
        private string name;
        private string description;
        private string filterDes;
        private string readInstanceName;
        /// <summary>
        /// Four strings start empty, but readInstanceName stays null until it is set.
        /// </summary>
        public ReaderFileType()
        {
            name = "";
            description = "";
            filterDes = "";
            readComp = "";
        }

        /// <summary>
        /// For files older than FirstModifiedVersion nothing is read, so all five strings stay
        /// null, unlike the empty strings the default constructor gives.
        /// </summary>
        protected ReaderFileType(SerializationInfo info, StreamingContext context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                description = info.GetString("description");
                filterDes = info.GetString("filterDes");
                filterDes = info.GetString("filterDes");
                name = info.GetString("name");
                readComp = info.GetString("readComp");
                readInstanceName = info.GetString("readInstanceName");
            }
        }

        /// <summary>
        /// Null strings are written as null and come back as null through GetString; each key must
        /// match the one the constructor reads.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("description", description);
            info.AddValue("filterDes", filterDes);
            info.AddValue("name", name);
            info.AddValue("readComp", readComp);
            info.AddValue("readInstanceName", readInstanceName);
        }

        #region Property
        public string FilterDescription
        {
            set { filterDes = value; }
            get { return filterDes; }
        }

        public string ReadComponentName
        {
            set { readComp = value; }
            get { return readComp; }
        }
        public string ReadInstanceName
        {
            set { readInstanceName = value; }
            get { return readInstanceName; }
        }

        public string TypeDescription
        {
            set { description = value; }
            get { return description; }
        }
        public string TypeName
        {
            set { name = value; }
            get { return name; }
        }
        #endregion
    }
}
