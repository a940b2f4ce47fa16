/*
 * Represents an entity whose only own data is one text string. The constructor sets the entity
 * type to COMMENT. Clone copies the base fields, the type and the string. The string is serialized
 * under the key "comment" and read back only for files at or above the first modified version.
 */
using System;

using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class LORDERIAComment : LORDERIAEntity
    {
        // Constructors
        public LORDERIAComment()
        {
            this.entityType = EN_EntityType.COMMENT;
        }

        // deserialization constructor
        protected LORDERIAComment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // For older file versions nothing is read, so Comment stays null.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion) {
                commentString = info.GetString("comment");
            }
        }

        public override object Clone()
        {
            LORDERIAComment output = new LORDERIAComment();
            this.CopyEntityFields(output);
            output.entityType = this.entityType;
            // Strings are immutable, so the copy can share the reference.
            output.commentString = this.commentString;
            return output;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key must match the one read in the deserialization constructor.
            info.AddValue("comment", commentString);
        }

        public string Comment
        {
            get
            {
                return commentString;
            }

            set
            {
                commentString = value;
            }
        }

        private string commentString;
    }
}
