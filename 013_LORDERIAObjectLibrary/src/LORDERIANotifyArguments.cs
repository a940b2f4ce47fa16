using System;
using System.Runtime.Serialization;

#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// The Argument Which are fired along with the corrosonding message
    /// This enables the cell to determine each and every change to the any element in the cell.
    /// </summary>
    [SerializableAttribute()]
    public class LORDERIANotifyArguments : ISerializable
    {
        private EN_ActionType actType;

        private int id; //id form table to recognise the incoming element
        private EN_ListType listType;
        private object targetElement;

        public LORDERIANotifyArguments()
        {
        }

        /// <summary>
        /// ctr called to serialise already saved object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LORDERIANotifyArguments(SerializationInfo info, StreamingContext context)
        {
            // Older files leave every field at its default, and targetElement stays null.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // Enums are read back with GetValue and the enum type, to match how AddValue wrote
                // them.
                actType = (EN_ActionType) info.GetValue("actType", typeof(EN_ActionType));
                id = info.GetInt32("id");
                listType = (EN_ListType) info.GetValue("listType", typeof(EN_ListType));
                targetElement = info.GetValue("targetElement", typeof(object));
            }
        }

        /// <summary>
        /// initialisation with global values
        /// prefer use of this ctr.
        /// </summary>
        /// <param name="element">element added</param>
        /// <param name="signature">id of element in table</param>
        /// <param name="action">whether add or remove</param>
        /// <param name="type">whether entity/block</param>
        public LORDERIANotifyArguments(object element, int signature, EN_ActionType action, EN_ListType type)
        {
            targetElement = element;
            id = signature;
            actType = action;
            listType = type;
        }

        /// <summary>
        /// Implementation of the ISerializable Interface
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("actType", actType);
            info.AddValue("id", id);
            info.AddValue("listType", listType);
            info.AddValue("targetElement", targetElement);
        }

        public EN_ActionType Action
        {
            get { return actType; }
            set { actType = value; }
        }

        public int Signature
        {
            get { return id; }
            set { id = value; }
        }

        public object TargetElement
        {
            get { return targetElement; }
            set { targetElement = value; }
        }

        public EN_ListType Type
        {
            get { return listType; }
            set { listType = value; }
        }
    }
}
