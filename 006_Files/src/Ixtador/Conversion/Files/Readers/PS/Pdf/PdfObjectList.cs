/*
 * Indexes indirect objects by object number. Each number holds a list of PdfObjectListNode
 * entries, so several generations can share one number, and lookups pick the entry whose
 * generation matches.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal sealed class PdfObjectList
    {
        /// <summary>
        /// Keys are object numbers and values are List&lt;PdfObjectListNode&gt;. Missing keys read
        /// back as null, which Add and FindKey rely on.
        /// </summary>
        private Hashtable objectList;

        public PdfObjectList()
        {
            objectList = new Hashtable();
        }

        /// <summary>
        /// Appends without a duplicate check, so two entries with the same number and generation
        /// are both kept and FindKey returns the first one added.
        /// </summary>
        public void Add(PdfObjectListNode node)
        {
            int referenceNo = node.IndirectReference.Number;
            object objectValue = objectList[referenceNo];

            List<PdfObjectListNode> referencenceList;

            if (objectValue == null)
            {
                referencenceList = new List<PdfObjectListNode>();
                objectList.Add(referenceNo, referencenceList);
            }
            else
            {
                referencenceList = (List<PdfObjectListNode>)objectValue;
            }

            referencenceList.Add(node);
        }

        /// <summary>
        /// Returns null when the number is absent or no entry has the same generation.
        /// </summary>
        public PdfObject FindKey(PdfIndirectReference keyRef)
        {
            PdfObject objValue = null;

            int referenceNo = keyRef.Number;
            object objectValue = objectList[referenceNo];

            if (objectValue != null)
            {
                List<PdfObjectListNode> referencenceList = (List<PdfObjectListNode>)objectValue;

                for (int counter = 0; counter < referencenceList.Count; counter++)
                {
                    if (keyRef.Generation == referencenceList[counter].IndirectReference.Generation)
                    {
                        objValue = referencenceList[counter].Object;
                        break;
                    }
                }
            }

            return objValue;
        }

        /// <summary>
        /// Also false when a matching entry exists but holds a null object, since it relies on
        /// FindKey's null result.
        /// </summary>
        public bool IsKeyExist(PdfIndirectReference keyRef)
        {
            bool bExist = false;

            if (this.FindKey(keyRef) != null)
            {
                bExist = true;
            }

            return bExist;
        }
    }
}
