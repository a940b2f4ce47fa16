using System;
using System.Linq;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    /// <summary>
    /// Type that represents PDF names.
    /// </summary>
    internal sealed class PdfName : PdfObject
    {
        private string name;

        /// <summary>
        /// Gets the string value of the PDF name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfName"/> class.
        /// </summary>
        /// <param name="name"></param>
        public PdfName(string name)
        {
            this.name = name;
            this.TypeOfPdfObject = PdfObjectType.Name;
        }

        /// <summary>
        /// Parses data and creates a new <see cref="PdfName"/> from that data.
        /// </summary>
        /// <param name="cData">The data to parse.</param>
        /// <param name="beginIndex">The index to begin parsing at.</param>
        /// <param name="charLength">The length of the string in characters.</param>
        /// <returns>A new <see cref="PdfName"/> created from the data.</returns>
        public static PdfName ReadName(char[] cData, int beginIndex, out int charLength)
        {
            // https://www.adobe.com/content/dam/acom/en/devnet/pdf/PDF32000_2008.pdf
            // Page 37

            // Escaped values are 2 hex digits starting with the '#'
            bool inEscape = false;

            // Escaped digits current hex string
            string escapedDigitRead = string.Empty;
            // Hex digits held for the current escape, 0 or 1 between characters.
            int escapedCount = 0;

            // Tracks whether we're in a number
            bool foundNumber = false;

            // Start reading at the beginning of the string
            int start = beginIndex;

            // Build the string
            string nameString = string.Empty;

            // Parse each character
            do
            {
                // Get the current character
                char character = cData[start++];

                // One character is always read before any bounds test, so beginIndex must be below
                // cData.Length. A '/' here is rejected, giving an empty name.
                bool isValid = IsValidCharacter(character, ref foundNumber);

                if (character == '#')
                {
                    // This is the escape character. The next two
                    // characters are hex digits of an escaped character
                    inEscape = true;
                    continue;
                }

                // Escaped characters skip the name-character check and must be hex digits, or
                // Convert.ToInt32 throws FormatException. For example, "#20" gives 0x20 = 32, a
                // space, which unescaped would end the name. If cData ends after one digit, that
                // digit is dropped.
                if (inEscape)
                {
                    // This char is escaped and now we are going
                    // to be reading two characters from now on

                    // Check that we haven't read more than two hex digits
                    if (escapedCount <=1)
                    {
                        // Store the digit
                        escapedDigitRead += character.ToString();

                        // Increment the escaped count
                        escapedCount++;

                        // If we have two hex digits
                        if (escapedCount == 2)
                        {
                            // We reset our escaped count
                            escapedCount = 0;

                            // Add the character to our name string
                            nameString += ((char)(Convert.ToInt32(escapedDigitRead, 16))).ToString();

                            // Reset our hex string
                            escapedDigitRead = string.Empty;

                            // We are no longer escaped
                            inEscape = false;
                        }
                    }
                    
                    continue;
                }

                // Not an escape so we close the name when reaching a char not valid in a name
                if (isValid)
                {
                    // If the char is valid for a name we add it to the name string
                    nameString += character.ToString();
                    // The first invalid character falls through to the break, already consumed by
                    // start++, hence the minus one in charLength. For "Type /" read from the T,
                    // start ends at 5 and charLength is 4.
                    continue;
                }

                // Break at the first character that is not part of the name
                break;

            } while (start < cData.Length);

            // Set the char length of the string in charLength
            charLength = start - beginIndex - 1;

            // Create and return a new PdfName
            return new PdfName(nameString);
        }

        public override string ToString()
        {
            return this.name.ToString();
        }

        /// <summary>
        /// Only ASCII digits, letters and _ - + , . continue a name; whitespace, '/', '#' and every
        /// other character end it. isANumber is reset on each call.
        /// </summary>
        private static bool IsValidCharacter(char c, ref bool isANumber)
        {
            isANumber = false;

            bool validated = false;

            if (c > 47 && c < 58) // 0-9
            {
                isANumber = true;
                validated = true;
            }
            else if (c > 64 && c < 91) // A-Z
            {
                validated = true;
            }
            else if (c > 96 && c < 123) // a-z
            {
                validated = true;
            }
            else if (c == 95) // _
            {
                validated = true;
            }
            else if (c == 45) // -
            {
                validated = true;
            }
            else if(c == 43) //  +
            {
                validated = true;
            }
            else if(c == 44) //  ,
            {
                validated = true;
            }
            
            if (c == 46)// .
            {
                validated = true;
            }

            return validated;
        }
    }
}
