/*
 * Holds an "object generation R" reference to another PDF object and parses it either backwards
 * from the end of a char array or from a string. PdfObject.CreateObject uses the string form once
 * it has read two numbers followed by R. Equality and hashing use both numbers.
 */
using System;
using System.Globalization;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    /// <summary>
    /// This class is used to hold a reference to another PdfPbject,
    /// contains the object number and the generation number.
    /// Each PDF indirect object has a unique object number and a generation number.
    /// </summary>
    public sealed class PdfIndirectReference : PdfObject
    {
        Int32 m_Number;
        Int32 m_Generation;

        public PdfIndirectReference(Int32 objNo, Int32 gen)
            :base(PdfObjectType.IndirectReference)
        {
            m_Number = objNo;
            m_Generation = gen;
        }

        /// <summary>
        /// Return Object number.
        /// </summary>
        public Int32 Number
        {
            get { return m_Number; }
        }
        /// <summary>
        /// Return generation.
        /// </summary>
        public Int32 Generation
        {
            get { return m_Generation; }
        }

        /// <summary>
        /// Read indirect reference from the char array last index to the begin.
        /// </summary>
        /// <param name="cData">ref char[]</param>
        /// <param name="charLength">[out]count of char(begin with cData.Length - 1)</param>
        /// <returns></returns>
        public static PdfIndirectReference ReadIndirectReference(char[] cData, out Int32 charLength)
        {
            PdfIndirectReference iRef = null;
            string[] recordData = new string[3];
            bool Is_Read = false;
            string objInfo = string.Empty;
            int recordIndex = 1;

            int i;
            // Scans right to left. Trailing spaces are skipped and the first other char must be R.
            // Tokens are then collected, so the generation lands in recordData[1] before the
            // object number lands in recordData[0].
            for (i = cData.Length - 1; i >= 0; i--)
            {
                char c = cData[i];
                if (Is_Read)
                {
                    if (c != ' ')
                    {
                        objInfo = c.ToString(CultureInfo.InvariantCulture) + objInfo;
                    }
                    else
                    {
                        // A token is stored only when a space ends it on the left, so the object
                        // number needs a space before it. For example, " 12 0 R" (7 chars) stores
                        // "0" and then "12" at index 0, breaks with i = 0 and reports charLength
                        // 7. "12 0 R" runs off the start instead and returns null.
                        if (!string.IsNullOrEmpty(objInfo))
                        {
                            recordData[recordIndex--] = objInfo;
                            if (recordIndex < 0)
                            {
                                break;//Find target.
                            }
                            objInfo = string.Empty;
                        }
                    }
                }
                else
                {
                    if (c != ' ')
                    {
                        // Any other char ends the scan with a null result; charLength then counts
                        // from that char to the end, e.g. "ab" stops at index 1 and reports 1.
                        if (c != 'R')
                        {
                            //Bad char.
                            break;
                        }
                        else
                        {
                            Is_Read = true;
                        }
                    }
                }
            }

            if (recordIndex < 0)
            {
                // Convert.ToInt32 throws FormatException when a collected token is not an integer,
                // such as "1.5".
                Int32 objNo = Convert.ToInt32(recordData[0], CultureInfo.InvariantCulture.NumberFormat);
                Int32 genera = Convert.ToInt32(recordData[1], CultureInfo.InvariantCulture.NumberFormat);
                iRef = new PdfIndirectReference(objNo, genera);
            }
            charLength = cData.Length - i;
            return iRef;
        }

        /// <summary>
        /// Read indirect reference from string("1 0 R").
        /// If false, return null.
        /// </summary>
        /// <param name="value">Pay attention:must be the object-number-to-reference.</param>
        /// <returns></returns>
        public static PdfIndirectReference ReadIndirectReference(string value)
        {
            // Only outer spaces are trimmed, and the split is on single spaces. So "1 0 R" and " 1
            // 0 R x" parse, while "1  0 R" splits into "1", "", "0", "R" and returns null. Any
            // text without at least three tokens and R as the third gives null.
            char[] splitBy = { ' ' };
            value = value.TrimEnd(splitBy);
            value = value.TrimStart(splitBy);
            string[] recordData = value.Split(splitBy);

            PdfIndirectReference iRef = null;
            if (recordData.Length > 2)
            {
                if (recordData[2] == "R")
                {
                    // Leading tokens that are not integers throw FormatException rather than
                    // giving null.
                    Int32 objNo = Convert.ToInt32(recordData[0], CultureInfo.InvariantCulture.NumberFormat);
                    Int32 genera = Convert.ToInt32(recordData[1], CultureInfo.InvariantCulture.NumberFormat);
                    iRef = new PdfIndirectReference(objNo, genera);
                }
            }
            return iRef;
        }

        /// <summary>
        /// Return string type : "Number Generation R"
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Produces the same "number generation R" form that the string overload parses, so the
            // two round-trip.
            string v = m_Number.ToString(CultureInfo.InvariantCulture.NumberFormat) +
                        " " + m_Generation.ToString(CultureInfo.InvariantCulture.NumberFormat) + " R";
            return v;
        }

        /// <summary>
        /// Override Equals method
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Two references are equal when both their number and their generation match.
            PdfIndirectReference obj1 = (PdfIndirectReference)obj;
            if (obj1.Number == m_Number)
            {
                if (obj1.Generation == m_Generation)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Override GetHashCode method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Equal references give equal products, as hashing requires; e.g. 3 2 R gives 6.
            Int32 v = m_Number * this.m_Generation;
            return v;
        }
    }
}
