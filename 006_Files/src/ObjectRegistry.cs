/*
 * Indexes PDF indirect objects by object number and looks them up by number and generation.
 * Register files each entry in a Hashtable under its number, keeping a list so that several
 * generations of one number can coexist; Find and Contains read that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixtador.Conversion.Files.Readers.PS.Pdf;

internal sealed class ObjectRegistry
{
    /// <summary>
    /// Maps an object number (a boxed int) to a List of PdfReferenceEntry; a missing key reads back
    /// as null from the indexer.
    /// </summary>
    private Hashtable  indirectObjectDictionary;

    public ObjectRegistry()
    {
        indirectObjectDictionary = new Hashtable();
    }

    /// <summary>
    /// Entries are appended in call order and never replaced, so registering the same number and
    /// generation twice keeps both entries.
    /// </summary>
    public void Register(PdfReferenceEntry indirectObject)
    {
        int objectNo = indirectObject.Reference().Number;
        Object obj = indirectObjectDictionary[objectNo];
        List<PdfReferenceEntry> innerList;
        if (obj == null)
        {
            innerList = new List<PdfReferenceEntry>();
            indirectObjectDictionary.Add(objectNo, innerList);
        }
        else
        {
            innerList = (List<PdfReferenceEntry>)obj;
        }

        innerList.Add(indirectObject);
    }

    public PdfObject Find(PdfIndirectReference indirectReference)
    {
        PdfObject resultContainer = null;
        int objectNo = indirectReference.Number;
        Object obj =  indirectObjectDictionary[objectNo];

        if (obj != null)
        {
            List<PdfReferenceEntry> innerList = (List<PdfReferenceEntry>)obj;

            // Returns the owner of the first entry whose generation matches, so with duplicates
            // the earliest registered entry wins; an unknown number or no matching generation
            // gives null.
            for (int i = 0; i < innerList.Count; i++)
            {
                if (indirectReference.Generation == innerList[i].Reference().Generation)
                {
                    resultContainer = innerList[i].Owner();
                    break;
                }
            }
        }

        return resultContainer;
    }

    public bool Contains(PdfIndirectReference objReference)
    {
        bool retValue = false;
        Object obj = Find(objReference);

        if (obj != null)
            retValue = true;

        return retValue;
    }
}
