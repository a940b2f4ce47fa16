/*
 * A block entity made of a base point, a name, an integer type and a list of member entities, with
 * Add appending to EntityList. GetObjectData writes the base point, name and type under fixed
 * keys, and the deserializing constructor reads them back under the same keys. That constructor
 * starts EntityList empty, since no entry for it is written here.
 */
#region Using Directives

using System;
using System.Collections;
using System.Runtime.Serialization;

#endregion

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIABlock : LORDERIAEntity
    {
        private LORDERIAPointEx basePt;
        private string blockName;
        private int blockType;
        /// <summary>
        /// This list is public, so callers can add to it directly as well as through Add.
        /// GetObjectData writes nothing for it.
        /// </summary>
        public ArrayList EntityList;

        public LORDERIABlock()
        {
            entityType = EN_EntityType.BLOCK;
            EntityList = new ArrayList();
            basePt = new LORDERIAPointEx();
        }

        /// <summary>
        /// ctr for the serialized class
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public LORDERIABlock(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // These keys must match those in GetObjectData; a missing key makes SerializationInfo
            // throw.
            basePt = (LORDERIAPointEx) info.GetValue("blockBase", typeof (LORDERIAPointEx));
            blockName = info.GetString("blockName");
            blockType = info.GetInt32("blockType");
            EntityList = new ArrayList();
        }

        /// <summary>
        /// Adds in the specified entity list of a block.
        /// 
        /// </summary>
        /// <param name="entity"></param>
        public void Add(LORDERIAEntity entity)
        {
            EntityList.Add(entity);
        }

        /// <summary>
        /// Implementation of the ISerializable Interface.
        /// Adds in block specific information.
        /// 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The order of the AddValue calls does not matter, because values are read back by
            // name.
            info.AddValue("blockBase", basePt);
            info.AddValue("blockName", blockName);
            info.AddValue("blockType", blockType);
            base.GetObjectData(info, context);
        }

        public LORDERIAPointEx BasePoint
        {
            get { return basePt; }
            set { basePt = value; }
        }

        public string Name
        {
            get { return blockName; }
            set { blockName = value; }
        }

        public int Type
        {
            get { return blockType; }
            set { blockType = value; }
        }
    }
}
