/*
 * Decodes LZW-compressed data, as used by the PDF LZWDecode filter, into a MemoryStream.
 * GetNextCode pulls variable-width codes from the input most significant bit first, and Decode
 * rebuilds the string table as it goes, growing codes from 9 to 12 bits. The bit position and the
 * table are held in fields and Decode does not reset the position, so each instance decodes one
 * stream.
 */
using System.IO;
using Ixtador.Conversion.Files.Readers;

/// <summary>To decode the data using lzw scheme.</summary>
internal sealed class LzwDecodeFilter : StreamFilter
{
    //Table
    private byte[][] table;

    //number of bits in ans
    private int code_length;

    // next available table position
    private int pointer;

    private int byte_pointer;
    private int bit_pointer;
    private byte[] data;

    /// <summary>Initializes a new instance of the <see cref="LzwDecodeFilter"/> class.</summary>
    public LzwDecodeFilter()
    {
        // Codes 0 to 255 are single bytes, 256 clears the table and 257 ends the data, so new
        // entries start at 258. The 4096 entries match the 12-bit code limit.
        table = new byte[4096][];
        code_length = 9;
        pointer = 258;
        for (int i = 0; i < 256; i++)
        {
            table[i] = new byte[1];
            table[i][0] = (byte)i;
        }

        pointer = 258;
        code_length = 9;
    }

    /// <summary>
    /// Only the next free position and the code width are reset; old entries above 257 remain until
    /// they are overwritten.
    /// </summary>
    private void ClearTable()
    {
        pointer = 258;
        code_length = 9;
    }


    private int GetNextCode()
    {
        //gets the next n bits (where n=code_length) and return the
        //equivelent integer value
        int len = code_length;
        int code = 0;
        // Returns -1 once the byte position reaches the last input byte, which Decode treats as an
        // error.
        if (byte_pointer >= data.Length - 1)
        {
            return -1;
        }

        while (len > 0)
        {
            int data_int = data[byte_pointer];
            int n = 8 - bit_pointer;
            if (n > len)
            {
                n = len;
            }

            // Takes n bits starting bit_pointer bits from the top of the current byte and places
            // them below the bits already read. With width 9 at bit 0, bytes 0x80 0x00 give 0x80
            // shifted left by 1 plus 0, which is 256.
            code |= ((((data_int >> (8 - bit_pointer - n)) & ((int)byte.MaxValue >> (8 - n))) << (len - n)));
            len -= n;
            bit_pointer += n;
            if (bit_pointer >= 8)
            {
                bit_pointer = 0;
                byte_pointer++;
            }
        }
        return code;
    }

    /// <summary>Decodes lzw compressed data.</summary>
    /// <param name="inputData">Input data stream</param>
    /// <returns>Decoded values in a stream</returns>
    public MemoryStream Decode(byte[] inputData)
    {
        int curData, prevData;
        MemoryStream pdfData = null;
        MemoryStream decodedData = null;
        try
        {
            //ceate a memory streem to hold the decoded uncompressed data
            pdfData = new MemoryStream();
            data = inputData;

            // Starting as if a clear code had just been read sends the first real code through the
            // no-new-entry path.
            curData = 256;

            while (true)
            {
                prevData = curData;
                curData = this.GetNextCode();
                if (curData == -1)
                {
                    throw new FileReadingException(EmbeddedStrings.DecodeString(-668385071));
                }

                if (curData == 257)
                {
                    break;
                }

                if (curData == 256)
                {
                    // clear table if we got 256
                    ClearTable();
                }
                else if (prevData == 256)
                {
                    // Right after a clear, the code must already be in the table; it is written
                    // out and nothing is added.
                    if (curData >= pointer)
                    {
                        throw new FileReadingException(EmbeddedStrings.DecodeString(-668385071));
                    }

                    //write the chr in curData
                    pdfData.Write(table[curData], 0, table[curData].Length);
                }
                else
                {
                    // A code beyond the next free slot cannot be decoded.
                    if (curData > pointer)
                    {
                        throw new FileReadingException(EmbeddedStrings.DecodeString(-668385071));
                    }

                    // A known code outputs its entry and adds the previous entry plus this entry's
                    // first byte. A code equal to the next free slot (the else branch) outputs and
                    // adds the previous entry plus the previous entry's own first byte, so a
                    // previous 'ab' gives 'aba'.
                    if (curData < pointer)
                    {
                        // cur_data is already in table write new char to out stream
                        pdfData.Write(table[curData], 0, table[curData].Length);
                        // create str = previous data + first chr from cur_data
                        byte[] str = new byte[table[prevData].Length + 1];

                        //copy prev_data into str
                        System.Array.Copy(table[prevData], 0, str, 0, table[prevData].Length);

                        // add first char from cur_data into str
                        str[table[prevData].Length] = table[curData][0];

                        // add str into table at index position and increment position
                        if (pointer < table.Length)
                        {
                            // Once all 4096 slots are used, no more entries are added.
                            table[pointer++] = str;
                        }
                    }
                    else
                    {
                        // create str: previous data + first char from prev_data
                        byte[] str = new byte[table[prevData].Length + 1];

                        //copy prev_data into str
                        System.Array.Copy(table[prevData], 0, str, 0, table[prevData].Length);

                        //add first char from prev_data
                        str[table[prevData].Length] = str[0];

                        //write out str into stream
                        pdfData.Write(str, 0, str.Length);

                        //incerement the pointer as str is going to be added in the 
                        if (pointer < table.Length)
                        {
                            table[pointer++] = str;
                        }
                    }

                    //check for the length of pointer, if bigger than increment the current code length
                    if (pointer >= ((1 << code_length) - 1) && code_length < 12)
                    {
                        // Width grows one code early, as with PDF's default EarlyChange: at 9
                        // bits, the switch to 10 happens when the next free slot reaches 511, not
                        // 512. Widths stop at 12.
                        code_length++;
                    }
                }
            }

            // Ownership passes to decodedData and pdfData is cleared, so finally closes the stream
            // only if decoding threw. The result is left positioned at its end.
            decodedData = pdfData;
            pdfData = null;
        }
        finally
        {
            if (pdfData != null) pdfData.Close();
        }

        return decodedData;
    }
}
