namespace LORDERIA.ObjectLibrary
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections;

    /// <summary>
    /// Summary description for Layer.
    /// </summary>
    [Serializable]
    public class LORDERIALayer : ISerializable
    {
        private string  lyrName;
        private int     colorNo;
        private bool    enabledFlag;
        private bool    frozenFlag;                
        private EN_OtherObjectType objectTypeName;
        /// <summary>
        /// List holding all the entities of the layer.
        /// </summary>
        public ArrayList EntityList;
        #region "Properties"
        /// <summary>
        /// This is the property for the Name of the Layer connected with the
        /// private member variable Name/
        /// </summary>
        public string Name
        {
            get
            {
                return lyrName;
            }
            set
            {
                lyrName = value;
            }
        }
        /// <summary>
        /// This is the public property for the object name of the Layer connect
        /// ed with the private member variable objectTypeName.
        /// </summary>
        public EN_OtherObjectType ObjectType
        {
            get
            {
                return objectTypeName;
            }
        }
        /// <summary>
        /// This is the public property for the Color of the Layer connected with the private member variable 
        /// colorNo
        /// </summary>
        public int Color
        {
            get
            {
                return colorNo;
            }
            set
            {
                colorNo = value;
            }
        }
        /// <summary>
        /// This is the public property for the Enabled Flag of the layer connected with the private member variable enabledFlag
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enabledFlag;
            }
            set
            {
                enabledFlag = value;
            }
        }

        /// <summary>
        /// This is the public property for the Frozen flag for the layer connected with the private member variable frozenFlag.
        /// </summary>
        public bool Frozen
        {
            get
            {
                return frozenFlag;
            }
            set
            {
                frozenFlag = value;
            }
        }
        #endregion
        /// <summary>
        ///     Constructor for the Class Layer.It initialises the Private Member Data
        /// </summary>
        public LORDERIALayer()
        {
            objectTypeName = EN_OtherObjectType.LAYER;  // Set The Class Type
            // The entity list starts empty, never null, for layers built in code.
            EntityList = new ArrayList();              // Array To Hold All The Entities
        }
        /// <summary>
        /// This is the Add the Entity into the Entity List of the Layer.
        /// entities such as Circle,Line,Polyline etc belongs to the entity class.It Checks for the
        /// Null value for the Parameter and If null doesn not equal then it adds the entity to the 
        /// EntityList.
        /// </summary>
        /// <param name="entity">
        /// This is the LORDERIAEntity Class to access any of the Entity Objects.
        /// </param>
        public void Add(ref LORDERIAEntity entity)
        {
            // A null entity is ignored without error, so the list never holds nulls added through
            // this method.
            if(entity !=null)
            {
                EntityList.Add(entity);
            }
        }
        /// <summary>
        /// This is to delete the Entity From the EntityList of the Layer.It Checks for the
        /// Null value for the Parameter and If null doesn not equal then it removes the entity from the 
        /// EntityList.
        /// </summary>
        /// <param name="entity">
        /// This is the LORDERIAEntity Class to access any of the Entity Objects.        
        /// </param>
        public void Delete(LORDERIAEntity entity)
        {
            if(entity != null)
            {
                // ArrayList.Remove drops only the first matching entry and does nothing if the
                // entity is not in the list.
                EntityList.Remove(entity);
            }
        }
        /// <summary>
        /// This is getobjectdata method for the serialization of the Layer.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The version is written with every layer so the deserialization constructor can pick
            // which keys to read.
            info.AddValue("version",LORDERIAVersion.ReleaseVersion);
            info.AddValue("entitylist",EntityList);
            info.AddValue("colorNo",colorNo);
            info.AddValue("enabledFlag",enabledFlag);
            info.AddValue("frozenFlag",frozenFlag);
            info.AddValue("objectTypeName",objectTypeName);
            info.AddValue("lyrName",lyrName);
        }
        /// <summary>
        /// This is deserialization constructor for the Layer
        /// </summary>
        protected LORDERIALayer(SerializationInfo info, StreamingContext context)
        {
            // The file version is read first and stored globally, so entities deserialized inside
            // this layer's entity list are checked against the same version.
            LORDERIAVersion.CurrentFileVersion = info.GetDouble("version");
            // Files older than the first modified version carry none of these keys; such a layer
            // is left with an empty entity list, a null name and zero or false for the other fields.
            EntityList = new ArrayList();
            if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                   // The entity list is restored as one whole ArrayList, holding the entities in
                   // the order they were saved.
                   EntityList = (ArrayList)info.GetValue("entitylist",typeof(ArrayList));
                   colorNo = info.GetInt32("colorNo");
                   enabledFlag = info.GetBoolean("enabledFlag");
                   frozenFlag = info.GetBoolean("frozenFlag");
                   // The object type is taken from the stream, not set to LAYER as the
                   // parameterless constructor does.
                   objectTypeName = (EN_OtherObjectType)info.GetValue("objectTypeName",typeof(EN_OtherObjectType));
                   lyrName = info.GetString("lyrName");                   
            }
        }
    }
}
