/*
 * Represents a PDF name object and parses one from a character array. ParseName collects allowed
 * characters up to the first disallowed one, decodes '#' followed by two hex digits into a single
 * character, and reports how many characters it consumed; IsCharacterAllowed defines the accepted
 * set.
 */
using System;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;

internal sealed class PdfName : PdfObject
{
    private string name;

    public PdfName(string initialValue)
    {
        name = initialValue;
        TypeOfPdfObject = PdfObjectType.Name;
    }

    public string GetName()
    {
        return name;
    }

    public static PdfName ParseName(char[] byteArray, int startIndex, out int lengthOfString)
    {
        bool isIllegalValuePresent = false;
        string hexvalue = string.Empty;
        int index = 0;
        bool delimiterPresent = false;
        int originalIndex = startIndex;
        string finalResult = string.Empty;
        do
        {
            char nextChar = byteArray[startIndex++];
            bool isAllowedCharacter = IsCharacterAllowed(nextChar, ref delimiterPresent);

            // A '#' switches to escape mode, and the next two characters are read as hex and
            // turned into one char, so "A#20B" gives "A B". Escape digits are not checked against
            // the allowed set, and non-hex digits make Convert.ToInt32 throw a FormatException.
            if (nextChar == '#')
            {
                isIllegalValuePresent = true;
            }
            else if (isIllegalValuePresent == true)
            {
                if (index <= 1)
                {
                    hexvalue += nextChar;
                    index++;
                    if (index == 2)
                    {
                        index = 0;
                        int sixteenBase = Convert.ToInt32(hexvalue, 16);
                        char decimalValue = (char)sixteenBase;
                        finalResult = finalResult + decimalValue;
                        hexvalue = string.Empty;
                        isIllegalValuePresent = false;
                    }
                }
            }
            else
            {
                if (!isAllowedCharacter)
                {
                    break;
                }
                finalResult = finalResult + nextChar;
            }
        } while (startIndex < byteArray.Length);

        // startIndex is one past the character that ended the scan, hence the minus one: parsing
        // "Ab/" from 0 stops on '/' with startIndex 3 and reports 2.
        lengthOfString = startIndex - originalIndex - 1;
        PdfName pdfObj = new PdfName(finalResult);
        return pdfObj;
    }

    public override string ToString()
    {
        return name.ToString();
    }

    /// <summary>
    /// Accepts ASCII digits, letters, '_', '-', '+', ',' and '.'. delimiterPresent is reset on each
    /// call and set only for digits.
    /// </summary>
    private static bool IsCharacterAllowed(char nextChar, ref bool delimiterPresent)
    {
        delimiterPresent = false;
        bool isCharacterAllowed = false;

        if (nextChar > '/' && nextChar < ':')
        {
            delimiterPresent = true;
            isCharacterAllowed = true;
        }
        else if (nextChar > '@' && nextChar < '[')
            isCharacterAllowed = true;
        else if (nextChar > '`' && nextChar < '{')
            isCharacterAllowed = true;
        else if (nextChar == '_')
            isCharacterAllowed = true;
        else if (nextChar == '-')
            isCharacterAllowed = true;
        else if (nextChar == '+')
            isCharacterAllowed = true;
        else if (nextChar == ',')
            isCharacterAllowed = true;

        if (nextChar == '.')
            isCharacterAllowed = true;

        return isCharacterAllowed;
    }
}
