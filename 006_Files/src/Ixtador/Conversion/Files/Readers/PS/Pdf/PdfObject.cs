/*
 * Base type of parsed PDF values, with a factory that reads one value from a char array.
 * CreateObject looks at the first char to choose string, name, dictionary or array parsing, and
 * otherwise tries a number or an indirect reference. It reports how many chars it used. Containers
 * such as PdfDictionary call it in a loop and step on by that count plus one, so for numbers and
 * references the count points at the value's last char, not past it.
 */
using System;
using System.Globalization;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    public class PdfObject
    {
        PdfObjectType m_Type;
        PdfIndirectReference m_indirectRefValue;

        /// <summary>
        /// Return type of the data in this class.
        /// </summary>
        public PdfObjectType TypeOfPdfObject
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// Return null or value equaled to TypeOfPdfObject is PdfObjectType.IndirectReference.
        /// </summary>
        public PdfIndirectReference IndirectReference
        {
            get { return m_indirectRefValue; }
            set { m_indirectRefValue = value; }
        }

        /// <summary>
        /// Return new PdfObject with all kind of PdfObjectType.
        /// </summary>
        /// <param name="cData"></param>
        /// <param name="beginIndex">The begin index of the cData array.</param>
        /// <param name="charLength">[out] Create count of char.</param>
        /// <returns></returns>
        public static PdfObject CreateObject(char[] cData, int beginIndex, out Int32 charLength)
        {
            PdfObject obj = null;
            charLength = 0;
            // A space yields null with charLength 0, leaving the caller to step over it.
            char c = cData[beginIndex];//current char
            switch (c)
            {
                case ' ':
                    break;

                // ParseString counts from the char after "(", so one is added for it.
                case '(':
                    obj = PdfString.ParseString(cData, beginIndex + 1, out charLength);
                    charLength = charLength + 1;//For first char "(".
                    break;

                case '/':
                    PdfName newName = PdfName.ParseName(cData, beginIndex + 1, out charLength);
                    obj = newName;
                    break;

                // "<<" opens a dictionary, whose reported length gets 2 added for the brackets; a
                // single "<" starts a string parsed from the next char.
                case '<':
                    if (cData[beginIndex + 1] == '<')
                    {
                        obj = PdfDictionary.CreateDirectory(cData, beginIndex + 2, out charLength);
                        charLength = charLength + 2;
                    }
                    else
                    {
                        obj = PdfString.ParseString(cData, beginIndex + 1, out charLength);
                        charLength = charLength + 1;
                    }
                    break;

                case '[':
                    PdfArray newArray = PdfArray.ParseArray(cData, beginIndex + 1, out charLength);
                    obj = newArray;
                    break;

                default:
                    string allNumInfo = string.Empty, numValStr = string.Empty;
                    // numStartIndex becomes the offset of the first space after the first token,
                    // or of that token's last char when a non-number char ends it directly.
                    // spaceNoAccepted counts space runs and numValStr gathers the first token,
                    // while allNumInfo gathers everything read for the reference check.
                    int numStartIndex = 0, spaceNoAccepted = 0;
                    Char beforeChar = ' ';
                    int m;
                    //Read into objInfo, how much space will be accepted.
                    for (m = beginIndex; m < cData.Length; m++)
                    {
                        c = cData[m];
                        // Only digits, R, spaces and '.' continue the scan; any other char ends
                        // it.
                        if ((c >= '0' && c <= '9') || c == 'R' || c == ' ' || c == '.')
                        {
                            if (c == ' ' && beforeChar != ' ')
                            {
                                if (spaceNoAccepted == 0)
                                {
                                    numStartIndex = m - beginIndex;//must be copy variable.
                                }
                                spaceNoAccepted++;
                            }
                            else
                            {
                                // For "12 0 R", the R arrives after the second space run and is
                                // appended, giving allNumInfo "12 0 R" with m on the R, so
                                // charLength is 5.
                                if (spaceNoAccepted == 2 && beforeChar == ' ')
                                {
                                    //e.g. : "2 2 0 2 R". The latest "2 R" include two space.
                                    if(c != 'R')
                                    {
                                        // For "2 2 0 2 R", the third token is 0, so m goes back to
                                        // beginIndex. The reference check then fails on "2 2 ",
                                        // and the first 2 is returned as a number with charLength
                                        // 1.
                                        m = beginIndex;
                                        break;
                                    }
                                    allNumInfo += c;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // For example, "10/" with beginIndex on the 1 gives 1, the offset of
                            // the 0. A first char that is not accepted gives -1, but numValStr
                            // then stays empty and null is returned with charLength 0.
                            if (spaceNoAccepted == 0)
                            {
                                numStartIndex = m - beginIndex - 1;
                            }
                            break;//Normal single number or real number
                        }
                        beforeChar = c;
                        allNumInfo += c.ToString();
                        if (spaceNoAccepted == 0)
                        {
                            numValStr += c.ToString();
                        }
                    }
                    charLength = m - beginIndex;
                    // The string overload needs three tokens with R third, so a lone number fails
                    // here and falls through to number parsing; e.g. "10 /H" gives allNumInfo "10
                    // ".
                    PdfIndirectReference iRef = PdfIndirectReference.ReadIndirectReference(allNumInfo);
                    if (iRef == null)
                    {
                        double v;
                        // A first token that is not a number, such as "R" or "1.2.3", fails to
                        // parse and null is returned with the scanned length.
                        bool convert = System.Double.TryParse(numValStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v);
                        if (convert)
                        {
                            PdfNumber dVal = new PdfNumber(v);
                            obj = dVal;
                            
                            ///
                            ///Expend range of PDFNumber then datatype of number is PDFString,
                            ///if break charLength is too large then data will be loss;
                            ///
                            if (m == cData.Length && spaceNoAccepted == 0)
                            {
                                // A number that runs to the end of the array with no space reports
                                // its full length, e.g. "12" at the end gives 2.
                                charLength = m - beginIndex;
                            }
                            else
                            {
                                // Otherwise the count is numStartIndex, e.g. "10 /H" gives 2, so
                                // the caller lands on the space and then steps to the slash.
                                charLength = numStartIndex;
                            }
                        }
                    }
                    else
                    {
                        // A reference keeps charLength at the offset of its R, as in the "12 0 R"
                        // case above.
                        obj = iRef;//Indirect reference.
                    }
                    break;
            }

            return obj;
        }
    }
}
