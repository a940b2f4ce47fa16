/*
 * Defines an entity whose only data of its own is the SEQEND type set in its constructor. Its
 * serialization constructor and GetObjectData hand everything to the base class and add no keys.
 */
using System;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class LORDERIASeqEnd: LORDERIAEntity
    {
        public LORDERIASeqEnd()
        {
            entityType=EN_EntityType.SEQEND;
        }

        protected LORDERIASeqEnd(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context):
            base(info,context)
        {
            double SEQENDFile = LORDERIAVersion.FirstModifiedVersion;
            double currentFile = LORDERIAVersion.CurrentFileVersion;
        }

        #region New Obstacle Codes

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            // No keys of its own are written, so a round trip restores only the base entity
            // fields.
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
