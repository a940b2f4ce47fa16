/*
 * Finds page dictionaries by walking the document's page tree, which is reached through the
 * catalogue's Pages entry and resolved through the XRefTable. The constructor builds the root
 * PageTreeNode and reads Count as the page total. GetPage then rewinds to that root and descends,
 * creating a PageTreeNode for each dictionary it resolves. treeNodes works as a path whose last
 * entry is the node being examined, and the walk ends when that last node is a leaf page. Each
 * walk records the indirect references it follows and raises InvalidDataException when one is
 * reached twice.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal class PageTree
    {
        /// <summary>
        /// Index 0 is always the root node built by the constructor; every walk trims the entries
        /// after it and appends new ones as it descends.
        /// </summary>
        private List<PageTreeNode> treeNodes;
        /// <summary>
        /// Count of the root Pages dictionary; stays 0 when Count is missing or not a number.
        /// </summary>
        private int pageCount;
        private XRefTable xrefTable;

        public int PageCount
        {
            get
            {
                return pageCount;
            }
        }

        /// <summary>
        /// Expects Pages in the catalogue to be an indirect reference to a dictionary, because
        /// GetDictionary returns null for anything else and the result is used directly.
        /// </summary>
        public PageTree(PdfDictionary root, XRefTable xrefTable)
        {
            this.treeNodes = new List<PageTreeNode>();
            this.xrefTable = xrefTable;

            PdfDictionary dictOfRoot = this.GetDictionary(root, "Pages");
            this.treeNodes.Add(this.CreatePageTreeNode(dictOfRoot, null));

            // PageCount
            object objValue = dictOfRoot.ObjectList["Count"];

            if (objValue != null)
            {
                PdfObject valueObj = ((PdfDictionaryNode)objValue).Object;

                if (valueObj.TypeOfPdfObject == PdfObjectType.Number)
                {
                    // The cast truncates, so a Count stored as 3.0 gives 3.
                    this.pageCount = (int)((PdfNumber)valueObj).Value;
                }
            }
        }

        /// <summary>
        /// pageNoToLoad is 1-based, as the Kids[pageNoToLoad - 1] lookup in LoadThePage shows.
        /// </summary>
        public PdfDictionary GetPage(int pageNoToLoad)
        {
            return (PdfDictionary)this.LoadThePage(pageNoToLoad);
        }

        private PdfObject LoadThePage(int pageNoToLoad)
        {
            PdfObject pObject = null;
            bool stepBackFromNode = false;
            bool pageFound = false;
            // Resets the path and the root's kid cursor so each call starts again from the root.
            // Without this, a second GetPage would continue from where the previous walk stopped.
            treeNodes.RemoveRange(1, treeNodes.Count - 1);
            treeNodes[0].CurrentKidIndex = 0;
            PageTreeNode curNode = treeNodes[0];
            // Created per call, so the same page can be requested repeatedly without tripping the
            // repeat check.
            HashSet<string> visitedNodes = new HashSet<string>();

            if (curNode != null)
            {
                do
                {
                    PageTreeNode referedNode;

                    // Check whether the requested number can be found in this node
                    if (pageNoToLoad <= curNode.ChildrenCount)
                    {
                        referedNode = curNode;

                        // A node whose Kids count equals its ChildrenCount is treated as holding
                        // its pages directly, so the page can be picked by index. Example: a node
                        // with Count 3 and three kids, page 2, reads Kids[1].
                        if (referedNode.Kids.Count == referedNode.ChildrenCount)
                        {
                            pageFound = true;
                        }
                    }
                    else
                    {
                        referedNode = curNode;

                        if (referedNode.Kids.Count == referedNode.ChildrenCount)
                        {
                            // The requested page lies past this node, so its pages are skipped and
                            // the search continues among the following siblings. Example: page 5
                            // against a node of Count 3 continues as page 2 of what follows.
                            pageNoToLoad = pageNoToLoad - referedNode.ChildrenCount;

                            // Climbs one level immediately when the parent's kid cursor equals
                            // this node's ChildrenCount. The stepBackFromNode branch below then
                            // climbs once more.
                            if (referedNode.ChildrenCount == referedNode.Parent.CurrentKidIndex)
                            {
                                referedNode = referedNode.Parent;
                            }

                            stepBackFromNode = true;
                        }
                        else
                        {
                            if (pageNoToLoad > referedNode.ChildrenCount)
                            {
                                pageNoToLoad = pageNoToLoad - referedNode.ChildrenCount;
                                stepBackFromNode = true;
                            }
                        }
                    }

                    if (pageFound)
                    {
                        PdfObject pageDictionayObj = referedNode.Kids[pageNoToLoad - 1];

                        if (pageDictionayObj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                        {
                            PdfIndirectReference indRef = (PdfIndirectReference)pageDictionayObj;
                            // Marked before resolving, so a reference reached a second time throws
                            // before it can be followed again.
                            MarkVisited(visitedNodes, indRef);
                            pObject = this.xrefTable.FindAndGetPdfDictionary(indRef);

                            if (pObject != null)
                            {
                                if (pObject.TypeOfPdfObject == PdfObjectType.Dictionary)
                                {
                                    // Appending the resolved page makes it the last node.
                                    // CreatePageTreeNode marks a node with no Count as a page, so
                                    // the loop condition then stops.
                                    treeNodes.Add(this.CreatePageTreeNode((PdfDictionary)pObject, referedNode));
                                }
                            }
                            else
                            {
                                // When the reference does not resolve, the reference itself is
                                // returned, and the current last node is marked as a page so the
                                // loop ends.
                                pObject = pageDictionayObj;
                                treeNodes[treeNodes.Count - 1].PageType = PdfDictionaryType.Page;
                            }
                        }
                        else
                        {
                            throw new InvalidDataException("A page tree entry is not an indirect reference.");
                        }
                    }
                    else
                    {
                        if (stepBackFromNode)
                        {
                            // Stepping back moves to the parent so the next kid is taken from the
                            // parent's cursor. At the root, the search stays at the root.
                            if (referedNode.Parent != null)
                            {
                                referedNode = referedNode.Parent;
                            }

                            stepBackFromNode = false;
                        }

                        IList<PdfObject> objList = referedNode.Kids;

                        // The post-increment takes the kid at the cursor and advances the cursor,
                        // so the next visit to this node moves on to the following sibling.
                        PdfObject nodeObject = objList[referedNode.CurrentKidIndex++];

                        if (nodeObject.TypeOfPdfObject == PdfObjectType.IndirectReference)
                        {
                            PdfIndirectReference indRefObj = (PdfIndirectReference)nodeObject;
                            MarkVisited(visitedNodes, indRefObj);
                            nodeObject = this.xrefTable.FindAndGetPdfDictionary(indRefObj);

                            if (nodeObject.TypeOfPdfObject == PdfObjectType.Dictionary)
                            {
                                treeNodes.Add(this.CreatePageTreeNode((PdfDictionary)nodeObject, referedNode));
                            }
                        }

                        // Only a newly appended leaf supplies the result; intermediate nodes just
                        // extend the path.
                        if (treeNodes[treeNodes.Count - 1].PageType == PdfDictionaryType.Page)
                        {
                            pObject = nodeObject;
                        }
                    }

                    // The last path entry becomes the node examined next, and the loop ends once
                    // that entry is a page.
                    curNode = treeNodes[treeNodes.Count - 1];
                } while (treeNodes[treeNodes.Count - 1].PageType != PdfDictionaryType.Page);
            }

            return pObject;
        }

        /// <summary>
        /// The key joins object number and generation, for example "12 0". HashSet.Add returns
        /// false on a repeat, which is turned into InvalidDataException.
        /// </summary>
        private static void MarkVisited(HashSet<string> visitedNodes, PdfIndirectReference reference)
        {
            string key = reference.Number + " " + reference.Generation;

            if (!visitedNodes.Add(key))
            {
                throw new InvalidDataException("The page tree refers to a node more than once.");
            }
        }

        /// <summary>
        /// Returns null when the key is missing or its value is a direct object rather than an
        /// indirect reference.
        /// </summary>
        private PdfDictionary GetDictionary(PdfDictionary parentDictionary, string dictionaryName)
        {
            PdfDictionary pageDictionary = null;
            object objValue = parentDictionary.ObjectList[dictionaryName];

            if (objValue != null)
            {
                PdfObject valueObj = ((PdfDictionaryNode)objValue).Object;

                if (valueObj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    pageDictionary = this.xrefTable.FindAndGetPdfDictionary((PdfIndirectReference)valueObj);
                }
            }

            return pageDictionary;
        }

        /// <summary>
        /// Builds a node from a page-tree dictionary and links it to parentNode. A Count of zero or
        /// a missing Count makes it a leaf page. Otherwise Kids must be present, since its entry is
        /// used without a null check.
        /// </summary>
        private PageTreeNode CreatePageTreeNode(PdfDictionary dictionaryOfTreeNode, PageTreeNode parentNode)
        {
            PageTreeNode treeNode = new PageTreeNode(this.xrefTable);

            PdfObject pageObject = null;

            object objValue = dictionaryOfTreeNode.ObjectList["Count"];

            // set Parent
            treeNode.Parent = parentNode;

            PdfDictionaryNode parentNodeRef = (PdfDictionaryNode)(dictionaryOfTreeNode.ObjectList["Parent"]);

            if (parentNodeRef != null)
            {
                pageObject = parentNodeRef.Object;
            }

            // Stores this dictionary's Parent reference on the parent node's NodeValue. The cast
            // expects Parent to be an indirect reference.
            if ((treeNode.Parent != null) && (pageObject != null))
            {
                treeNode.Parent.NodeValue = (PdfIndirectReference)pageObject;
            }

            // set ChildrenCount
            if (objValue != null)
            {
                pageObject = ((PdfDictionaryNode)objValue).Object;

                if (pageObject.TypeOfPdfObject == PdfObjectType.Number)
                {
                    treeNode.ChildrenCount = (int)((PdfNumber)pageObject).Value;
                }
            }

            if (treeNode.ChildrenCount == 0)
            {
                // Page dictionaries carry no Count, so this is how leaves are recognised; their
                // Kids are never read.
                treeNode.PageType = PdfDictionaryType.Page;
            }
            else
            {
                objValue = dictionaryOfTreeNode.ObjectList["Kids"];
                pageObject = ((PdfDictionaryNode)objValue).Object;

                if (pageObject.TypeOfPdfObject == PdfObjectType.Array)
                {
                    treeNode.Kids = ((PdfArray)pageObject).ObjectList;
                }
            }

            return treeNode;
        }
    }
}
