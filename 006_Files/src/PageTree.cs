/*
 * Finds a page dictionary in a PDF page tree by page number. The constructor resolves the tree's
 * top node from the root dictionary and records its page count. FindPage then walks down from that
 * node, keeping the path of PdfPageNode objects from the top node to the current one in nodes, and
 * each node's Number serves as a cursor over its kids. CreateNode builds nodes only as indirect
 * references are resolved through the document reader. A node whose count is zero is taken to be a
 * page, and reaching one ends the walk.
 */
using Ixtador.Conversion.Files.Readers.PS.Pdf;
using System.Collections.Generic;
using Ixtador.Conversion.Files.Readers.PS;

internal sealed class PageTree
{
    /// <summary>
    /// Path from the top node, which is always at index 0, down to the node being visited; FindPage
    /// trims it back to the top node at the start of every search.
    /// </summary>
    private List<PdfPageNode> nodes;
    private int pageCount;
    private PdfDocumentReader document;
    public PageTree(PdfDictionary root, PdfDocumentReader pdfDoc)
    {
        nodes = new List<PdfPageNode>();

        document = pdfDoc;

        // The top node must be an indirect reference in the root; GetReferencedDictionary gives
        // null if the entry is missing or is of any other type.
        var node = this.GetReferencedDictionary(root, EmbeddedStrings.DecodeString(-668372427));

        nodes.Add(this.CreateNode(node, null));

        // The page count comes from the same entry that CreateNode reads as a node's count; it
        // stays 0 unless that entry holds a number.
        var obj = node.ObjectList[EmbeddedStrings.DecodeString(-668372447)];
        if (obj != null)
        {
            var countobj = ((PdfObjectPair)obj).Target();
            if (countobj.TypeOfPdfObject == PdfObjectType.Number)
                pageCount = (int)((PdfNumber)countobj).GetValue();
        }
    }

    public int GetPageCount()
    {
        return pageCount;
    }

    /// <summary>
    /// Returns null when the walk cannot reach the page; pageNumber is 1-based, since at the leaf
    /// level it is used as kids[pageNum - 1].
    /// </summary>
    public PdfDictionary GetPage(int pageNumber)
    {
        var obj = FindPage(pageNumber);
        return (PdfDictionary)obj;

    }

    private PdfObject FindPage(int pageNum)
    {
        PdfObject foundPg = null;
        PdfObject obj = null;
        bool moveToParent = false;
        bool findIndirectlyReferedPage = false;

        // Each walk starts again from the root alone, with its first kid next.
        if (nodes.Count > 1)
            nodes.RemoveRange(1, nodes.Count - 1);
        nodes[0].SetNumber(0);

        var node = nodes[0];
        PdfPageNode currentNode = null;

        if (node != null)
        {
            do
            {
                int nodeCountBefore = nodes.Count;

                // When the wanted page lies within this node and its kid count equals its page
                // count, the kids are taken to be pages and one is picked directly by position.
                if (pageNum <= node.GetCount())
                {
                    currentNode = node;

                    if (currentNode.GetKids().Count == currentNode.GetCount())
                        findIndirectlyReferedPage = true;
                }
                else
                {
                    // Otherwise the page lies past this node, so its count is subtracted and the
                    // walk climbs to try the next sibling. Example: the top node has count 5 and
                    // two kids with counts 3 and 2. Asking for page 4 descends into the first kid
                    // and finds 4 > 3, which leaves pageNum 1. It then climbs and takes the second
                    // kid, whose kid count 2 equals its count 2, so its kids[0] is the page.
                    currentNode = node;

                    if (currentNode.GetKids().Count == currentNode.GetCount())
                    {
                        pageNum -= currentNode.GetCount();

                        // When this node's count equals the parent's kid cursor, the walk steps up
                        // to the parent here, before the further climb in the branch below.
                        if (currentNode.GetParent() != null && currentNode.GetCount() == currentNode.GetParent().GetNumber())
                            currentNode = currentNode.GetParent();

                        moveToParent = true;
                    }
                    else if (pageNum > currentNode.GetCount())
                    {
                        pageNum -= currentNode.GetCount();
                        moveToParent = true;
                    }
                }

                if (findIndirectlyReferedPage)
                {
                    IList<PdfObject> kids = currentNode.GetKids();
                    // An out-of-range position, including one in a null kid list, ends the search
                    // with null instead of throwing.
                    if (!IsKidIndexInRange(kids, pageNum - 1))
                        return null;

                    obj = kids[pageNum - 1];
                    if (obj == null)
                        return null;

                    if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                    {
                        var reference = (PdfIndirectReference)obj;
                        foundPg = document.GetDictionary(reference);

                        if (foundPg != null)
                        {
                            if (foundPg.TypeOfPdfObject == PdfObjectType.Dictionary)
                                nodes.Add(this.CreateNode((PdfDictionary)foundPg, currentNode));
                        }
                        else
                        {
                            // When the reference does not resolve, null is returned and the
                            // newest node is marked a page to end the loop.
                            foundPg = null;
                            nodes[nodes.Count - 1].SetDictionaryType(PdfDictionaryType.Page);
                        }
                    }

                    // Stops with null when the chosen kid added no node and the path does not end
                    // at a page, so the same node is not visited again.
                    if (nodes.Count == nodeCountBefore && nodes[nodes.Count - 1].GetDictionaryType() != PdfDictionaryType.Page)
                        return null;
                }
                else
                {
                    // This branch descends one kid at a time; after a climb, the parent's cursor
                    // selects the next sibling.
                    if (moveToParent)
                    {
                        if (currentNode.GetParent() != null)
                            currentNode = currentNode.GetParent();

                        moveToParent = false;
                    }

                    IList<PdfObject> listKid = currentNode.GetKids();

                    int kidIndex = currentNode.GetNumber();
                    if (!IsKidIndexInRange(listKid, kidIndex))
                        return null;

                    // The cursor is advanced before the kid is resolved, so the next visit to this
                    // node moves on to the following kid.
                    currentNode.SetNumber(kidIndex + 1);
                    obj = listKid[kidIndex];
                    if (obj == null)
                        return null;

                    if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                    {
                        var reference = (PdfIndirectReference)obj;

                        obj = document.GetDictionary(reference);
                        if (obj == null)
                            return null;
                        if (obj.TypeOfPdfObject == PdfObjectType.Dictionary)
                            nodes.Add(this.CreateNode((PdfDictionary)obj, currentNode));
                    }

                    // foundPg is set only when the path now ends at a page, and the loop condition
                    // below ends the walk at that point.
                    if (nodes[nodes.Count - 1].GetDictionaryType() == PdfDictionaryType.Page)
                        foundPg = obj;
                }

                node = nodes[nodes.Count - 1];
            }
            while (nodes[nodes.Count - 1].GetDictionaryType() != PdfDictionaryType.Page);
        }
        return foundPg;
    }

    private static bool IsKidIndexInRange(IList<PdfObject> kids, int index)
    {
        return kids != null && index >= 0 && index < kids.Count;
    }

    private PdfDictionary GetReferencedDictionary(PdfDictionary root, string refName)
    {
        object pgnode;
        PdfObject obj;

        PdfDictionary firstPgnode = null;

        pgnode = root.ObjectList[refName];

        if (pgnode != null)
        {
            obj = ((PdfObjectPair)pgnode).Target();

            if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                firstPgnode = this.document.GetDictionary((PdfIndirectReference)obj);
        }

        return firstPgnode;
    }

    /// <summary>
    /// Builds a node from a page-tree dictionary. The count comes from a number entry and the kids
    /// from an array entry. A count of zero, whether the entry is missing or is not a number, marks
    /// the node as a page and no kids are read.
    /// </summary>
    private PdfPageNode CreateNode(PdfDictionary dictNode, PdfPageNode parentNode)
    {
        PdfPageNode node = new PdfPageNode(this.document);

        object firstKid = null;
        PdfObject parentKid = null;

        firstKid = dictNode.ObjectList[EmbeddedStrings.DecodeString(-668372447)];

        node.SetParent(parentNode);

        // When the dictionary has this entry and a parent node exists, the entry's target is
        // stored on the parent as an indirect reference.
        var parentEntry = (PdfObjectPair)dictNode.ObjectList[EmbeddedStrings.DecodeString(-668372451)];

        if (parentEntry != null)
            parentKid = parentEntry.Target();

        if (node.GetParent() != null && parentKid != null)
            node.GetParent().SetReference((PdfIndirectReference)parentKid);

        if (firstKid != null)
        {
            parentKid = ((PdfObjectPair)firstKid).Target();
            if (parentKid.TypeOfPdfObject == PdfObjectType.Number)
                node.SetCount((int)((PdfNumber)parentKid).GetValue());
        }
        if (node.GetCount() == 0)
            node.SetDictionaryType(PdfDictionaryType.Page);
        else
        {
            // Only reached for a nonzero count; this entry must be present, as its pair is used
            // without a null check.
            firstKid = dictNode.ObjectList[EmbeddedStrings.DecodeString(-668372472)];
            parentKid = ((PdfObjectPair)firstKid).Target();

            if (parentKid.TypeOfPdfObject == PdfObjectType.Array)
                node.SetKids(((PdfArray)parentKid).Elements());
        }

        return node;
    }
}
