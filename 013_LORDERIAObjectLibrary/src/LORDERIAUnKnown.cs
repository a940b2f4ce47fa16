/*
 * Holds an entity of type UNKNOWN as a group code string plus a fixed array of maxIndex strings,
 * three for a new object, reached through a bounds-checked indexer. Clone copies the strings one
 * by one through that indexer. Serialization stores the array, its size and the group code by key.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAUnKnown : LORDERIAEntity
    {
        #region Attributes
        private string[] entityData;
        private int maxIndex;
        private string unknowGrpCode;
        #endregion
        #region "Constructors"
        public LORDERIAUnKnown()
            : base()
        {
            entityType = EN_EntityType.UNKNOWN;
            unknowGrpCode = "";
            // maxIndex is set before the array is created so the two agree. The indexer relies on
            // entityData holding exactly maxIndex entries.
            maxIndex = 3;
            entityData = new string[maxIndex];
        }

        public LORDERIAUnKnown(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // When the version check skips reading, entityData stays null, maxIndex stays 0 and
            // the group code stays null. The indexer then returns null for every index and ignores
            // every write.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                entityData = (string[])info.GetValue("entityData", typeof(string[]));
                maxIndex = info.GetInt32("maxIndex");
                unknowGrpCode = info.GetString("unknowGrpCode");
            }
        }
        #endregion

        #region "Methods"
        public override object Clone()
        {
            LORDERIAUnKnown clonednunknown = new LORDERIAUnKnown();
            CopyEntityFields(clonednunknown);
            clonednunknown.UnknownGroupCode = this.unknowGrpCode;
            // Each string reference is written into the copy's own array through its indexer, so
            // the two objects never share an array.
            for (int index = 0; index < maxIndex; index++)
            {
                clonednunknown[index] = entityData[index];
            }
            return clonednunknown;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("entityData", entityData);
            info.AddValue("maxIndex", maxIndex);
            info.AddValue("unknowGrpCode", unknowGrpCode);
        }
        #endregion
        #region "Proprties"
        public string this[int index]
        {
            get
            {
                // Valid indices run from 0 to maxIndex - 1, for example 0 to 2 for a new object.
                // Any other index returns null instead of throwing.
                if (index < 0 || index > maxIndex - 1)
                    return null;

                return entityData[index];
            }
            set
            {
                // Writes outside the range are ignored without an error, so the array never grows.
                if (index >= 0 && index <= maxIndex - 1)
                    entityData[index] = value;
            }
        }

        public string UnknownGroupCode
        {
            get { return unknowGrpCode; }
            set { unknowGrpCode = value; }
        }
        #endregion
    }
}
