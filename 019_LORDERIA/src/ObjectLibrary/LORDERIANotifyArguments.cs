/*
 * Carries one notification: a target object, an int signature, an action type and a list type.
 * They are set through the constructor or the properties. Serialization writes the four values
 * under fixed keys. The reading constructor loads them only for files at or after
 * FirstModifiedVersion.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Summary description for LORDERIANotifyArguments.
    /// </summary>
    [Serializable]
    public class LORDERIANotifyArguments : ISerializable
    {

        #region Data Members

        /// <summary>
        /// Untyped, so the type of the object assigned decides what gets serialized.
        /// </summary>
        private Object targetElement;
        /// <summary>
        /// Exposed as Signature.
        /// </summary>
        private int id;
        private EN_ActionType actType;
        private EN_ListType listType;

        #endregion

        #region Properties

        public Object TargetElement
        {
            get
            {
                return targetElement;
            }
            set
            {
                targetElement = value;
            }
        }
        public int Signature
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public EN_ActionType Action
        {
            get
            {
                return actType;
            }
            set
            {
                actType = value;
            }
        }
        public EN_ListType Type
        {
            get
            {
                return listType;
            }
            set
            {
                listType = value;
            }
        }

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Leaves the target null, the signature 0 and both enums at their default values.
        /// </summary>
        public LORDERIANotifyArguments()
        {

        }

        public LORDERIANotifyArguments(Object element, int signature,EN_ActionType action, EN_ListType type)
        {
            targetElement = element;
            id = signature;
            actType = action;
            listType = type;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Virtual, so a derived class can override it and add its own keys after calling this one.
        /// </summary>
        virtual public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Add the information that you would like to be serialized in this method  	
            // do not forget to add this object's parent class's version to the one you 
            // specify.
            info.AddValue("actType", actType);
            info.AddValue("id", id);
            info.AddValue("listType", listType);
            info.AddValue("targetElement", targetElement);
        }

        protected LORDERIANotifyArguments(SerializationInfo info, StreamingContext context)
        {
            // For older files, all four fields keep their defaults, as with the parameterless
            // constructor.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                actType = (EN_ActionType)info.GetValue("actType", typeof(EN_ActionType));
                id = (int)info.GetInt32("id");
                listType = (EN_ListType)info.GetValue("listType", typeof(EN_ListType));
                // Reads back the stored object at whatever type it was written as.
                targetElement = (Object)info.GetValue("targetElement", typeof(Object));
            }
        }

        #endregion
    }
}
