/*
 * Defines a serializable block entity: a named, typed group of child entities with a base point.
 * The parameterless constructor marks the entity as BLOCK and starts with an empty child list and
 * a fresh base point, and Add appends children. Serialization writes the base point, name and type
 * after the base entity's data. Reading restores them only when the current file version is at
 * least the first modified version.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIABlock : LORDERIAEntity
    {
        private string blockName;
        private int blockType;
        private LORDERIAPointEx basePt;

        public ArrayList EntityList;

        public string Name
        {
            set { blockName = value; }
            get { return blockName; }
        }
        public int Type
        {
            set { blockType = value; }
            get { return blockType; }
        }
        public LORDERIAPointEx BasePoint
        {
            set { basePt = value; }
            get { return basePt; }
        }

        public LORDERIABlock(): base()
        {
            this.entityType = EN_EntityType.BLOCK;
            EntityList = new ArrayList();
            // Gives BasePoint a non-null default for blocks built in code.
            this.basePt = new LORDERIAPointEx();
        }

        public void Add(LORDERIAEntity entity)
        {
            EntityList.Add(entity);
        }

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("blockBase", basePt);
            info.AddValue("blockName", blockName);
            info.AddValue("blockType", blockType);
        }

        /// <summary>
        /// The entity list is not stored, so it starts empty after loading.
        /// </summary>
        public LORDERIABlock(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Below this version the three keys are not read and the fields keep their type
            // defaults, so basePt stays null rather than the new point the parameterless
            // constructor makes.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                this.basePt = (LORDERIAPointEx)info.GetValue("blockBase", typeof(LORDERIAPointEx));
                this.blockName = (string)info.GetString("blockName");
                this.blockType = (int)info.GetInt32("blockType");
            }          
            EntityList = new ArrayList();
        }

        #endregion
    }
}
