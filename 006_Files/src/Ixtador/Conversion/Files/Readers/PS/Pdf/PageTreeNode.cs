using System.Collections.Generic;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    /// <summary>
    /// Represents a node in an Pdf pages tree structure.
    /// </summary>
    internal class PageTreeNode
    {
        private PdfDictionaryType pageType;
        private PageTreeNode parent;
        private IList<PdfObject> kids;
        int childrenCount;
        PdfIndirectReference nodeValue;
        int currentKidIndex;
        XRefTable xrefTable;

        /// <summary>
        /// Stored separately from Kids; nothing here keeps it equal to Kids.Count, so whoever fills
        /// Kids sets this too.
        /// </summary>
        public int ChildrenCount
        {
            get { return childrenCount; }
            set { childrenCount = value; }
        }
        public PdfIndirectReference NodeValue
        {
            get { return nodeValue;}
            set { nodeValue = value;}
        }

        /// <summary>
        /// Gets the <see cref="PdfDictionaryType"/> for this node.
        /// </summary>
        /// <returns>The <see cref="PdfDictionaryType"/> for this node.</returns>
        internal PdfDictionaryType PageType
        {
            get { return pageType; }
            set { pageType = value; }
        }

        /// <summary>
        /// Gets the immediate child nodes for this node in the tree structure.
        /// </summary>
        /// <returns>The immediate child nodes for this node in the tree structure.</returns>
        internal IList<PdfObject> Kids
        {
            get { return kids; }
            set { kids = value; }
        }

        /// <summary>
        /// Gets the parent node of this node in the tree structure.
        /// </summary>
        /// <returns>The parent node of this node in the tree structure</returns>
        internal PageTreeNode Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Position in Kids for walking the tree. It is not checked against Kids.Count, so callers
        /// keep it in range before indexing.
        /// </summary>
        public int CurrentKidIndex
        {
            get { return currentKidIndex; }
            set { currentKidIndex = value; }
        }

        /// <summary>
        /// Kids starts empty rather than null, and PageType defaults to Pages, so a node of another
        /// type needs PageType set afterwards.
        /// </summary>
        public PageTreeNode(XRefTable xrefTable)
        {
            this.kids = new List<PdfObject>();
            this.PageType = PdfDictionaryType.Pages;

            this.xrefTable = xrefTable;
        }
    }
}
