/*
 * Declares a serializable exception with no members of its own beyond a GetObjectData override
 * that defers to Exception, guarded by a link demand for serialization-formatter permission.
 */
namespace Ixtador.Framework.UndoRedo
{
    using Ixtador.Framework;
    using Ixtador.Framework.Master;
    using Ixtador.Framework.UndoRedo.UndoStatements;
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    [Serializable]
    public class UndoTokenIssueException : Exception
    {
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
