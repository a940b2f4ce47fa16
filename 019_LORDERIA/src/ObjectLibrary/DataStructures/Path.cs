namespace LORDERIA.ObjectLibrary.DataStructures
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This Class is used to Combine a set of Loop that constitutes a drawing.
    /// </summary>
    [Serializable]
    public class OffsetPath : ISerializable
    {
        /// <summary>
        ///  Private Data Member For Loop In OffsetPath Class
        /// </summary>
        private OffsetLoop loopEty;
        /// <summary>
        /// Public Property for Accessing Loop Variable
        /// </summary>
        public OffsetLoop Loop
        {
            get
            {
                return loopEty;
            }
            set
            {
                loopEty=value;
            }
        }
        /// <summary>
        ///		Constructor for Path Class
        /// </summary>
        public OffsetPath()
        {
            
        }
        /// <summary>
        /// GetObject method used to specify the object that is used for obtaing the 
        /// the Serialization information.This method is added since we are implementing the 
        /// Serializable Interface
        /// </summary>
        /// <param name="info">
        /// Info object contains all the information required to serialize a object
        /// </param>
        /// <param name="context">
        /// obtains and provides serialization streams
        /// </param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The loop may be null when it was never set; the serializer stores null as it is.
            info.AddValue("loopEty",loopEty);
        }
        /// <summary>
        /// This is used for deserilizing the seializeable Offsetpath
        /// </summary>
        protected OffsetPath(SerializationInfo info, StreamingContext context)
        {
            // This relies on the version set by an enclosing object's deserialization. For older
            // files the loop stays null.
            if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                loopEty=(OffsetLoop)info.GetValue("loopEty",typeof(OffsetLoop));
            }
        }
    }

    #region	"Offset Structure For Offset Operation Selecting"
    public class OffetStructure
    {
        /// <summary>
        /// The polyline argument is accepted but not stored, so an instance carries no data.
        /// </summary>
        public OffetStructure(LORDERIAPolyLine poly)
        {
        }
    }
    #endregion
}
