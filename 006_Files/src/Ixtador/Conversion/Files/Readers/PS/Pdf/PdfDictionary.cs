/*
 * Builds a dictionary object from the chars after its opening "<<". PdfObject.CreateObject reads
 * each entry, and names and values are paired in the order they appear. Each finished pair is
 * stored under its key name. CreateObject calls back here for nested dictionaries, so both methods
 * move through the same array by the lengths they report.
 */
using System;
using System.Collections;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    /// <summary>
    /// This class is used to hold decoded data from pdf dictionary.
    /// </summary>

    public sealed class PdfDictionary : PdfObject
    {
        PdfDictionaryType m_DictionaryType;
        /// <summary>
        /// Maps the string form of each key name to the PdfObjectPair that holds that name and its
        /// value.
        /// </summary>
        Hashtable m_ObjectList;

        public PdfDictionary(PdfDictionaryType dictionaryType)
            : base(PdfObjectType.Dictionary)
        {
            m_DictionaryType = dictionaryType;
            m_ObjectList = new Hashtable();
        }

        //Property
        /// <summary>
        /// Get type of the dictionary.
        /// </summary>
        public PdfDictionaryType DictionaryType
        {
            get { return m_DictionaryType; }
        }
        /// <summary>
        /// Get list of all PdfObject in this dictionary.
        /// </summary>
        public Hashtable ObjectList
        {
            get { return m_ObjectList; }
        }

        //Method
        /// <summary>
        /// Read pdf dictionary.
        /// Pay attention :
        /// This dictionary does not include string "&lt;&lt;" and "&gt;&gt;".
        /// PdfObjects included in this dictionary are also created.
        /// </summary>
        /// <param name="cData"></param>
        /// <param name="beginIndex"></param>
        /// <param name="charLength">[out]count of char that this dictionary included. Pay attention: This value does't included last "&gt;&gt;".</param>
        /// <returns></returns>
        public static PdfDictionary CreateDirectory(char[] cData, int beginIndex, out Int32 charLength)
        {
            PdfDictionary dict = new PdfDictionary(PdfDictionaryType.Generic);
            PdfObjectPair nameAndObj = null;

            Int32 converageLength;
            int i;
            bool endOfDictionary = false;

            // After each object, i advances by the reported length and then by the loop's i++;
            // e.g. for "10 /H" starting at the 1, CreateObject reports 2, i lands on the space,
            // and i++ moves it to the slash.
            for (i = beginIndex; i < cData.Length; i++)
            {
                switch (cData[i])
                {
                    case ' '://white space.
                        continue;
                    // The first '>' ends the scan with i on it; the second '>' is left for the
                    // caller.
                    case '>'://May be end of the dictionary.
                        endOfDictionary = true;
                        break;

                    default:
                    {
                        PdfObject val = PdfObject.CreateObject(cData, i, out converageLength);
                        if(val != null)
                        {
                            i += converageLength;
                            // A name becomes the value of the open pair when that pair has a key
                            // but no value yet, as in /Type /Font. When the open pair already has
                            // a value, that pair is stored and a new one starts with this name as
                            // its key.
                            if (val.TypeOfPdfObject == PdfObjectType.Name)
                            {
                                if (nameAndObj != null)
                                {
                                    if (nameAndObj.Target() != null)
                                    {
                                        // Hashtable.Add throws ArgumentException when a key name
                                        // repeats in the same dictionary.
                                        dict.m_ObjectList.Add(nameAndObj.Value().ToString(), nameAndObj);
                                        nameAndObj = new PdfObjectPair();
                                    }
                                }
                                else
                                {
                                    nameAndObj = new PdfObjectPair();
                                }

                                if (nameAndObj.Value() == null)
                                {
                                    nameAndObj.SetValue((PdfName)val);
                                }
                                else
                                {
                                    nameAndObj.SetTarget(val);
                                }
                            }
                            else
                            {
                                // Expects a key name to come first, since nameAndObj is only
                                // created when a name is read.
                                nameAndObj.SetTarget(val);
                            }
                        }
                       break;
                  
                    }
                }
                if (endOfDictionary)
                    break;
           }
            // No later name flushes the last pair, so it is stored here; a key whose value never
            // came is stored with a null target.
            if (nameAndObj != null)
            {
                dict.m_ObjectList.Add(nameAndObj.Value().ToString(), nameAndObj);
            }

            //index of beginIndex. -1 means ">>" is consided.
            charLength = i + 1 - beginIndex;

            // charLength runs from beginIndex through the first '>'. For example, beginIndex 10
            // with '>' at 20 gives 11. When no '>' is found, it is cData.Length + 1 - beginIndex.
            return dict;
        }
    }
}
