using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// LORDERIAComment is used to store comments, typically these are typed in by 
	/// the user when editing a file using the Action, Insert Comment menu.
	/// </summary>
	[Serializable]
	public class LORDERIAComment : LORDERIAEntity
	{
		#region Fields
		private string commentString; 
		#endregion
		
		#region Properties
		/// <summary>
		/// Property that gets or sets the comment string
		/// </summary>
		public string Comment
		{
			get{return commentString;}
			set{commentString = value;}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor for LORDERIAComment.
		/// </summary>
		public LORDERIAComment()
		{
			// No comment string is set, so a new comment holds null until Comment is assigned.
			entityType = EN_EntityType.COMMENT;
		}
		#endregion

        #region Clone
		/// <summary>
		/// Clone the entity.
		/// </summary>
		/// <returns>Clone Instance.</returns>
		public override object Clone()
		{
			LORDERIAComment clonedObject;
			clonedObject = new LORDERIAComment();
			// The type and text are set after CopyEntityFields, so the values from this instance
			// are the ones the clone ends up with.
			CopyEntityFields(clonedObject);
			clonedObject.entityType = this.entityType;
			clonedObject.commentString= this.commentString;	
			return clonedObject;
		}
		#endregion

		#region Serializable
		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object for the comment.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			// The key "comment" must match the key read in the deserialization constructor, or
			// loading saved documents fails.
			info.AddValue("comment", this.commentString);
		}

		/// <summary>
		/// The special constructor is used to deserialize the comment.
		/// </summary>
		protected LORDERIAComment(SerializationInfo info, StreamingContext context)
			:base(info,context)
		{
			// The text is read only for file versions at or after the first modified version;
			// older data leaves the comment null.
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.commentString = info.GetString("comment");
			}
		}
		#endregion
	}
}
