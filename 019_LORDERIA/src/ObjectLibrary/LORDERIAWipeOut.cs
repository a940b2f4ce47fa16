/*
 * Defines an image entity of type WIPEOUT that stores no data of its own, so it serializes exactly
 * like its LORDERIAImage base.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAWipeOut : LORDERIAImage
    {
        public LORDERIAWipeOut()
            : base()
        {
            // The entity type is the only thing that sets it apart from its base image.
            entityType = EN_EntityType.WIPEOUT;
        }

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        protected LORDERIAWipeOut(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

            double ver = LORDERIAVersion.CurrentFileVersion;
            double modifiedVer = LORDERIAVersion.FirstModifiedVersion;
        }

        #endregion
    }
}
