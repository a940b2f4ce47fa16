using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text;

using Ixtador.Conversion.Files.Readers.PS;


/// <summary>
/// Resolves the character codes of a PDF text string into characters and kernings.
/// </summary>
sealed class PdfFontEncodingParser
{
    int BytesNumberInOneCharCode = 2;

    List<string> characters;
    List<double> kernings;
    List<bool> isCidInKernings;
    Hashtable charCode2Code;
    bool convertCharCode2Unicode = false;
    bool convertCode2CharcodePrior;
    /// <summary>
    /// The Encoding of a PDF Font.
    /// </summary>
    PdfFontEncoding fontEncoding;

    /// <summary>
    /// PdfFontEncodingParser constructor
    /// </summary>
    /// <param name="code2Charcode">Code-2-CharCode mapping.</param>
    /// <param name="bytesNumberInOneCharCode">The number of bytes of one character.</param>
    /// <param name="convertCode2Charcode">Whether to Code-2-CharCode conversion.</param>
    /// <param name="convertCode2CharcodeWithBigCode">Whether to Code-2-CharCode conversion with big code.</param>
    public PdfFontEncodingParser(Hashtable code2Charcode,
        int bytesNumberInOneCharCode,
        bool convertCode2Charcode,
        bool convertCode2CharcodeWithBigCode)
    {
        // Overwritten two lines below by the constructor argument; the default of 2 never survives
        // construction.
        this.BytesNumberInOneCharCode = 2;
        charCode2Code = code2Charcode;
        BytesNumberInOneCharCode = bytesNumberInOneCharCode;
        convertCharCode2Unicode = convertCode2Charcode;
        convertCode2CharcodePrior = convertCode2CharcodeWithBigCode;
    }

    /// <summary>
    /// Set the Pdf Font Encoding.
    /// </summary>
    /// <param name="pdfFontEncoding">The Pdf Font Encoding to set.</param>
    public void SetEncoding(PdfFontEncoding pdfFontEncoding)
    {
        fontEncoding = pdfFontEncoding;
    }

    /// <summary>
    /// Get all the characters.
    /// </summary>
    /// <returns>
    /// The characters.
    /// </returns>
    public List<string> GetStrings()
    {
        return characters;
    }

    /// <summary>
    /// Get all the Character Kernings.
    /// </summary>
    /// <returns>
    /// The kernings.
    /// </returns>
    public List<double> GetNumbers()
    {
        return kernings;
    }

    /// <summary>
    /// Get the flags telling whether each character is a CID.
    /// </summary>
    /// <returns>
    /// The CID flags.
    /// </returns>
    public List<bool> GetFlags()
    {
        return isCidInKernings;
    }

    /// <summary>
    /// Resolve a code into characters.
    /// </summary>
    /// <param name="str">A code.</param>
    public void Parse(string str)
    {
        // Tokens and numbers are collected separately: c holds each string token with its
        // delimiters, k holds each number in order of appearance.
        var c = new List<string>();
        var k = new List<double>();
        char[] charsInputPdfContentStream = str.ToCharArray();
        for (var i = 0; i < charsInputPdfContentStream.Length; i++)
        {
            char cs = charsInputPdfContentStream[i];
            if (cs == '[')
            {
            }
            else if (cs == ']')
            {
            }
            else if (cs == '(')
            {
                string token = GetStringToken(str, ref i);
                c.Add(token);
            }
            else if (cs == '<')
            {
                string token = BuildHexString(str, ref i);
                c.Add(token);
            }
            else if (cs == '>' || cs == ')' || char.IsWhiteSpace(cs))
            {
            }
            else
            {
                double val = GetNumber(str, ref i);
                k.Add(val);
            }
            // A string token followed directly by another string token takes a zero kerning.
            while (k.Count < c.Count - 1)
            {
                k.Add(0.0);
            }
        }
        // A trailing zero lets the last string token take a kerning even when no number follows
        // it.
        k.Add(0.0);
        characters = new List<string>();
        kernings = new List<double>();
        isCidInKernings = new List<bool>();
        // k[i] is paired with the i-th string token, so a number is taken as the kerning after the
        // string it follows. With "[(AB) -120 (C)]", c is "(AB)","(C)" and k is -120,0, giving
        // characters A,B,C with kernings 0,-120,0.
        for (var i = 0; i < c.Count; i++)
        {
            var s = c[i];
            // Literal strings start with "("; anything else here is a hex string from
            // BuildHexString.
            if (s.StartsWith("(", StringComparison.Ordinal))
            {
                // Strips the opening and closing delimiters, so the token must be at least two
                // characters long.
                string st = s.Substring(1, s.Length - 2);
                IList<char> chs = GetLocalCh(st);
                foreach (char cc in chs)
                {
                    characters.Add(cc.ToString(CultureInfo.InvariantCulture));
                    kernings.Add(0.0);
                    isCidInKernings.Add(false);
                }
                // Drops the placeholder zero of the token's last character, so the k[i] added
                // below takes its place; kernings stays one-to-one with characters.
                if (kernings.Count > 0)
                {
                    kernings.RemoveAt(kernings.Count - 1);
                }

            }
            else
            {
                string st = s.Substring(1, s.Length - 2);
                IList<bool> isCids;
                IList<string> chs = GetLocalCh(st, out isCids);
                for (var j = 0; j < chs.Count; j++)
                {
                    characters.Add(chs[j]);
                    kernings.Add(0.0);
                    isCidInKernings.Add(isCids[j]);
                }
                if (kernings.Count > 0)
                {
                    kernings.RemoveAt(kernings.Count - 1);
                }
            }
            // k has an entry for every string token, so the index stays in range.
            kernings.Add(k[i]);
        }
    }

    // Copy one string from the delimiter ( to ); index is the location of ( and returns the location of )
    static string GetStringToken(string s, ref int index)
    {
        var temp = string.Empty;
        char c = s[index];
        bool prior = false;
        // Runs until a ")" that is not escaped by a preceding single backslash; a doubled
        // backslash clears the flag, so "\\)" ends the string.
        while ((c != ')') || ((c == ')') && prior != false))
        {
            temp += c.ToString(CultureInfo.InvariantCulture);
            // Stops at the end of the input even with no closing ")", and the last character is
            // then appended twice by the line after the loop.
            if (index + 1 >= s.Length)
            {
                break;
            }
            if (prior && c == '\\')
            {
                prior = false;
            }
            else if (c == '\\')
            {
                prior = true;
            }
            else
            {
                prior = false;
            }
            index++;
            c = s[index];
            // A ")" counts as part of the string when another ")" follows with no "(" in between,
            // so a nested "(a)" inside a literal stays whole.
            if (c == ')')
            {
                int find = s.IndexOf(')', index + 1);
                if (find > -1)
                {
                    if (find > index + 1)
                    {
                        if (!s.Substring(index + 1, find - index).Contains("("))
                        {
                            temp += c.ToString(CultureInfo.InvariantCulture);
                            index++;
                            c = s[index];
                        }
                    }

                }
            }
        }
        temp += c.ToString();
        return temp;
    }

    // Copy the hex string from the delimiter < to >; index is the location of < and returns the location of >
    static string BuildHexString(string s, ref int index)
    {
        var temp = string.Empty;
        char c = s[index];

        // No end check: a hex string without ">" runs past the input and throws.
        while (c != '>')
        {
            temp += c.ToString(CultureInfo.InvariantCulture);
            index++;
            c = s[index];
        }
        temp += c.ToString(CultureInfo.InvariantCulture);

        return temp;

    }

    // Read a number; index is the location of its first character and returns the location before the next "(", "<" or "]"
    static double GetNumber(string s, ref int index)
    {
        var temp = string.Empty;
        char c = s[index];
        char[] trimRightChar = { ' ' };
        double val = 0.0;
        // Reads until the next token start or the end of the input.
        while (c != '(' && c != ']' && c != '<')
        {
            temp += c.ToString(CultureInfo.InvariantCulture);
            index++;
            if (index >= s.Length)
            {
                break;
            }
            c = s[index];
        }
        // Steps back one so the caller's loop increment lands on the delimiter that ended the
        // number.
        index--;

        temp = temp.Trim(trimRightChar);

        if (!string.IsNullOrEmpty(temp))
        {
            // Parsed with the invariant culture, so "-120.5" always uses a dot; text such as a
            // stray letter throws a format exception.
            val = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
        }
        return val;
    }

    // Resolve the escapes of a literal string into characters
    IList<char> GetLocalCh(string str)
    {
        var characters = new List<char>();
        int i = 0;
        bool isSlash = false;
        int lastSlashPos = -1;
        while (i < str.Length)
        {
            char ch = str[i];
            if (ch == '\\')
            {
                // A backslash as the last character throws here, since the index goes past the
                // end.
                i++;
                ch = str[i];
                if (ch >= '0' && ch <= '7')
                {
                    int length = 0;
                    char val = GetAscii(str, i, out length);
                    characters.Add(val);
                    // GetAscii returns one less than the digits read, so this skips the backslash
                    // and all octal digits; "\101" advances i by 4.
                    i = i + length + 1;
                    continue;
                }
                else if (ch == ')' || ch == '(' || ch == '\\')
                {
                    characters.Add(ch);
                }
                else
                {
                    char val = GetEscChar(ch);
                    characters.Add(val);
                }
            }
            else if (ch == '/')
            {
                characters.Add(ch);

                lastSlashPos = characters.Count - 1;
                isSlash = true;
            }
            else if (ch == '#')
            {
                // After "/", a "#" followed by up to three decimal digits is read as a hex code
                // and replaces the slash; a "#" right after the slash, with no digit after it, or
                // with no slash seen since the last space, is kept as it is.
                if (!isSlash || (isSlash && lastSlashPos == i - 1) || i + 1 >= str.Length || !char.IsDigit(str[i + 1]))
                {
                    characters.Add(ch);
                }
                else
                {
                    if (lastSlashPos != -1)
                    {
                        characters.RemoveAt(lastSlashPos);
                    }
                    lastSlashPos = -1;
                    i++;
                    int j = 0;
                    string ascii = string.Empty;
                    char digit;

                    do
                    {
                        digit = str[i + j];
                        // Only decimal digits are taken, so "#4A" reads "4" alone; a digit always
                        // follows the "#" here.
                        if (char.IsNumber(digit) && j <= 2)
                        {
                            ascii += digit.ToString(CultureInfo.InvariantCulture);
                            j++;
                        }
                        else
                        {
                            break;
                        }
                    } while (i + j < str.Length);
                    i = i + j - 1;
                    var val = (char)Convert.ToInt32(ascii, 16);
                    characters.Add(val);
                }
            }
            else if (ch == ' ')
            {
                isSlash = false;
                int pos = i - 2;
                if (pos >= 0)
                {
                    {
                        characters.Add(ch);
                    }

                }
                else
                {
                    characters.Add(ch);
                }
            }
            else
            {
                int temp = ch;
                // Characters above 127 are reinterpreted as one byte of the system ANSI code page,
                // or Mac Roman when the font uses MacRomanEncoding; only the low byte of the
                // character is kept.
                if (temp > 127)
                {
                    var byts = new byte[] { (byte)temp };
                    Encoding enc = Encoding.GetEncoding(0);
                    if (fontEncoding == PdfFontEncoding.MacRomanEncoding)
                    {
                        enc = Encoding.GetEncoding("macintosh");
                    }
                    ch = char.Parse(enc.GetString(byts));
                }
                characters.Add(ch);
            }
            i++;
        }
        return characters;
    }



    IList<string> GetLocalCh(string str, out IList<bool> isCid)
    {
        var chars = new List<string>();
        isCid = new List<bool>();
        int span = 0;
        while (span < str.Length)
        {
            // The last code, if shorter than one full code, is padded with one "0f" per missing
            // character before it is stored.
            if (span + BytesNumberInOneCharCode > str.Length)
            {
                string newStr = str.Substring(span);
                int length = str.Length - span;
                for (var i = 0; i < length; i++)
                {
                    newStr += "0f";
                }
                chars.Add(newStr);
                break;
            }
            else
            {
                string s = str.Substring(span, BytesNumberInOneCharCode);
                chars.Add(s);
            }
            span += BytesNumberInOneCharCode;
        }
        var retVal = new List<string>();
        foreach (string letter in chars)
        {
            string trimVal = letter.PadRight(BytesNumberInOneCharCode);
            // Forced to true on every pass, so only convertCode2CharcodePrior and the presence of
            // the map decide the lookup.
            convertCharCode2Unicode = true;
            if (convertCode2CharcodePrior && convertCharCode2Unicode && charCode2Code != null && charCode2Code.Contains(trimVal))
            {
                var hexChar = (string)charCode2Code[trimVal];
                retVal.Add(hexChar);
                double unused;
                // A mapped value is flagged as a CID only when it parses as a number.
                bool add = double.TryParse(hexChar, out unused);
                isCid.Add(add);
            }
            else if (trimVal != "0000")
            {
                // Unmapped codes are read as hex and returned as decimal text, "0041" giving "65".
                int v = Convert.ToInt32(letter, 16);
                retVal.Add(v.ToString(CultureInfo.InvariantCulture));
                isCid.Add(true);
            }
        }
        return retVal;
    }

    // Convert an octal escape (\ followed by up to three digits 0-7) into a character; index is the starting location, span returns the number of further characters consumed.
    static char GetAscii(string s, int index, out int span)
    {
        var temp = string.Empty;
        int j = 0;
        // Reads at most three octal digits, stopping early at the first non-octal character or at
        // the end of the string.
        while (j < 3)
        {
            char c = s[index + j];
            if (c < '0' || c > '7')
            {
                break;
            }
            temp += c.ToString(CultureInfo.InvariantCulture);
            j++;
            if (index + j >= s.Length)
            {
                break;
            }
        }
        // span is one less than the digits read, matching the caller's "length + 1" advance.
        j--;

        span = j;
        // Octal "101" gives 65; values of 128 and up go through the code page below. Three octal
        // digits reach 511, and the byte cast keeps only the low 8 bits.
        int val = Convert.ToInt32(temp, 8);
        char ch;
        if (val < 128)
        {
            ch = (char)val;
        }
        else
        {
            var byts = new byte[] { (byte)val };
            // Looks up the Windows code page paired with ISO-8859-1 and decodes the byte with it.
            int num = Encoding.GetEncoding(28591).WindowsCodePage;
            Encoding enc = Encoding.GetEncoding(num);
            ch = char.Parse(new string(enc.GetChars(byts)));
        }
        return ch;
    }

    // Escape symbols t => \t; n => \n; r => \r; f => \f; b => \b
    static char GetEscChar(char c)
    {
        // Any escape letter other than t, n, r, f or b becomes a space.
        char ch = ' ';
        if (c == 't')
        {
            ch = '\t';
        }
        else if (c == 'n')
        {
            ch = '\n';
        }
        else if (c == 'r')
        {
            ch = '\r';
        }
        else if (c == 'f')
        {
            ch = '\f';
        }
        else if (c == 'b')
        {
            ch = '\b';
        }


        return ch;
    }


}
