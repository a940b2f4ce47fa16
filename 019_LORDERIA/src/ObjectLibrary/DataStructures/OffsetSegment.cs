/*
 * Holds one segment of an offset path as a start vertex, an end vertex and a reference to the path
 * it belongs to, and carries them through .NET binary serialization. GetObjectData writes the
 * three references under fixed keys, and the protected deserialization constructor reads them back
 * under the same keys. That read only happens when the version check in that constructor holds;
 * otherwise all three fields stay null.
 */
using System;

using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary.Command.Serialization;

namespace LORDERIA.ObjectLibrary.DataStructures
{
    [Serializable]
    public class OffsetSegment : ISerializable
    {
        private OffsetVertex vert0;

        public OffsetVertex StartVert
        {
            set { vert0 = value; }
            get { return vert0; }
        }

        private OffsetVertex vert1;

        public OffsetVertex EndVert
        {
            set { vert1 = value; }
            get { return vert1; }
        }

        /// <summary>
        /// Back-reference to the owning path; neither constructor sets it, so it stays null until
        /// Path is assigned.
        /// </summary>
        private OffsetPath pathEty;
        public OffsetPath Path
        {
            set { pathEty = value; }
            get { return pathEty; }
        }
   
        public OffsetSegment()
        {
        }

        /// <summary>
        /// Path is left null here and must be assigned separately.
        /// </summary>
        public OffsetSegment(OffsetVertex startVertex, OffsetVertex endVertex)
        {
            vert0 = startVertex;
            vert1 = endVertex;
        }

        #region ISerializable Members

        /// <summary>
        /// The key strings must stay identical to those read in the deserialization constructor, or
        /// GetValue will not find them.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("pathEty", pathEty);
            info.AddValue("vert0", vert0);
            info.AddValue("vert1", vert1);
        }

        /// <summary>
        /// Called by the serializer, not by user code; if the version comparison fails, the segment
        /// comes back with null vertices and path.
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

        #endregion
    }
}
