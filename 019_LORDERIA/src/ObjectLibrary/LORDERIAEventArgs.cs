using System;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary
{
    /// <summary> 
    /// This class defines the event arguments to the event
    /// </summary>
    public class LORDERIAEventArgs : EventArgs
    {
        private object eventArgTag;
        private EN_Events eventArgType;

        /// <summary>
        /// Type of the event
        /// </summary>
        public EN_Events EventType
        {
            get
            {
                return this.eventArgType;
            }
            set
            {
                this.eventArgType = value;
            }
        }

        /// <summary>
        /// Object to the associated with this Event
        /// </summary>
        public object Tag
        {
            get
            {
                return this.eventArgTag;
            }
            set 
            {
                this.eventArgTag = value;
            }
        }

        /// <summary>
        /// Constructor for the LORDERIAEventArgs Object
        /// </summary>
        public LORDERIAEventArgs(EN_Events eventType, object tag)
        {
            this.eventArgType = eventType;
            this.eventArgTag = tag;
        }
    }
}
