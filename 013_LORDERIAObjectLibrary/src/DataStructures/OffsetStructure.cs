/*
 * Holds the links of an offset structure: an OffsetSegment joins a start and an end OffsetVertex
 * and points back to the OffsetPath that owns it, and an OffsetPath points to its OffsetLoop. Both
 * classes implement ISerializable by writing each reference under a fixed key. They read the
 * references back only when LORDERIAVersion.CurrentFileVersion is at least FirstModifiedVersion;
 * otherwise the fields stay null.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization; 
using LORDERIA;

namespace LORDERIA.ObjectLibrary.DataStructures
{
    [Serializable()]
    public class OffsetSegment : ISerializable
    {
        /// <summary>
        /// Back-reference to the owning path; neither constructor sets it, so it stays null until
        /// Path is assigned or a file at a qualifying version is read.
        /// </summary>
        private OffsetPath pathEty;
        private OffsetVertex vert0;
        private OffsetVertex vert1;

        public OffsetSegment() { }
        public OffsetSegment(OffsetVertex startVertex, OffsetVertex endVertex)
        {
            this.vert0 = startVertex;
            this.vert1 = endVertex;
        }

        /// <summary>
        /// The keys read here must match the names written in GetObjectData; renaming one on either
        /// side stops existing files from restoring that field.
        /// </summary>
        protected OffsetSegment(SerializationInfo info, StreamingContext context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                pathEty = (OffsetPath)info.GetValue("pathEty", typeof(OffsetPath));
                vert0 = (OffsetVertex)info.GetValue("vert0", typeof(OffsetVertex));
                vert1 = (OffsetVertex)info.GetValue("vert1", typeof(OffsetVertex));
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("pathEty", pathEty);
            info.AddValue("vert0", vert0);
            info.AddValue("vert1", vert1);
        }

        public OffsetVertex EndVert
        {
            get { return vert1; }
            set { vert1 = value; }
        }
        public OffsetPath Path
        {
            get { return pathEty; }
            set { pathEty = value; }
        }
        public OffsetVertex StartVert
        {
            get { return vert0; }
            set { vert0 = value; }
        }
    }

    [Serializable()]
    public class OffsetPath : ISerializable
    {
        private OffsetLoop loopEty;

        public OffsetPath() { }

        /// <summary>
        /// Same version gate as OffsetSegment: for older files Loop stays null.
        /// </summary>
        protected OffsetPath(SerializationInfo info, StreamingContext context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                loopEty = (OffsetLoop)info.GetValue("loopEty", typeof(OffsetLoop));
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("loopEty", loopEty);
        }

        public OffsetLoop Loop
        {
            get { return loopEty; }
            set { loopEty = value; }
        }
    }

    public class OffetStructure
    {
        public OffetStructure(LORDERIAPolyLine poly)
        {

        }
    }
}
