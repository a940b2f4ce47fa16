/*
 * Represents a block shape: a named, typed group of other shapes held in EntityList, with a base
 * point. The default constructor sets the shape type to Block and creates an empty list and a base
 * point. The SerializationInfo constructor and GetObjectData load and store the base point, name
 * and type under the keys blockBase, blockName and blockType, together with the base class data.
 * Add appends shapes to the list.
 */
using System;
using System.Collections;
using Lorderia.Framework.Shapes;
using System.Runtime.Serialization;

namespace CalvaLio.Shapes
{
    [Serializable()]
    public class LorderiaBlock : LorderiaShape
    {
        #region Private Declaration
        private LorderiaPoint basePt;
        private string blockName;
        private int blockType;
        /// <summary>
        /// An untyped list; Add appends any shape in call order, duplicates included.
        /// </summary>
        public ArrayList EntityList;
        private bool equalFlag;
        #endregion

        #region Constructors
        public LorderiaBlock() : base()
        {
            entityType = LorderiaShapeType.Block;
            EntityList = new ArrayList();
            basePt = new LorderiaPoint();
        }

        public LorderiaBlock(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // These keys must match the ones GetObjectData writes, or SerializationInfo lookups
            // fail when a block is loaded.
            basePt = (LorderiaPoint)info.GetValue("blockBase", typeof(LorderiaPoint));
            blockName = info.GetString("blockName");
            blockType = info.GetInt32("blockType");
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key names here are the stored format that the serialization constructor reads
            // back.
            info.AddValue("blockBase", basePt);
            info.AddValue("blockName", blockName);
            info.AddValue("blockType", blockType);

            base.GetObjectData(info, context);
        }
        #endregion
        #region Copy
        protected override void CopyShape(LorderiaShape sourceShape)
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// The getter always returns Block, whatever the setter has stored in entityType.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.Block;
            }

            set
            {
                this.entityType = value;
            }
        }

        public void Add(LorderiaShape entity)
        {
            this.EntityList.Add(entity);
        }

        #endregion

        #region Overrides
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Each read creates a new LorderiaPointReadOnly around basePt instead of handing
                // out the field itself.
                return new LorderiaPointReadOnly(this.basePt);
            }
        }
        public override bool EqualFlag
        {
            get
            {
                return this.equalFlag;
            }
            set
            {
                this.equalFlag = value;
            }
        }
        public string Name
        {
            get
            {
                return blockName;
            }
            set
            {
                blockName = value;
            }
        }
        public int Type
        {
            get
            {
                return blockType;
            }
            set
            {
                blockType = value;
            }
        }
        #endregion

    }
}
