using System;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// Exception thrown when an exception occurs while serializing a undo-redo command.
    /// </summary>
    [Serializable]
    public class UndoRedoCommandSerializingException : Exception
    {           
        /// <summary>
        /// Kept across serialization through the "ActionName" key, in both the restore constructor
        /// and GetObjectData.
        /// </summary>
        string _actionName;

        /// <summary>
        /// Exception thrown when an exception occurs while serializing a undo-redo command.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        /// <param name="actionName"></param>
        public UndoRedoCommandSerializingException(string message, Exception innerException, string actionName) : base(message, innerException)
        {
            _actionName = actionName;
        }

        /// <summary>
        /// required for serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UndoRedoCommandSerializingException(SerializationInfo info, StreamingContext context) : base (info, context)
        {
            // The base constructor restores message and inner exception first, and this then reads
            // the extra field.
            _actionName = info.GetString("ActionName");
        }

        /// <summary>
        /// Usefull for consumer applications to identify the action for which the undo redo serialization exception is generated.
        /// The action name is generally the Custom Controller Name on which the operation is carried out.
        /// </summary>
        public string ActionName
        {
            get { return _actionName; }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base must be called first so message, stack trace and inner exception are
            // written too; without it they are lost on restore.
            base.GetObjectData(info, context);
            info.AddValue("ActionName", _actionName);
        }

    }
}
