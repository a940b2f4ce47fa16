/*
 * Attaches a text comment to any code element; the attribute is inherited, and its text is set
 * only through the CommentString named argument, since there is no constructor parameter and
 * Comment is read-only.
 */
using System;

namespace Ixtador.Framework.Serialize
{
    /// <summary>
    /// XML attribute to export a comment element
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = true)]
    public sealed class XmlCommentAttribute : Attribute
    {
        #region Private variables

        /// <summary>
        /// This stays null until CommentString is assigned.
        /// </summary>
        private string m_comment;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string CommentString
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        /// <summary>
        /// Gets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            // This is a read-only alias for CommentString, backed by the same field.
            get { return CommentString; }
        }

        #endregion
    }
}
