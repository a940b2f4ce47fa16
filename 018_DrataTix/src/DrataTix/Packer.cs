/*
 * Concatenates several files into one package and extracts them again. Each entry is a fixed
 * 264-byte header followed by the raw file bytes. The header holds an 8-byte length and a 256-byte
 * UTF-16 name padded with zeros. Pack writes header and content for each input in argument order.
 * Unpack reads headers until one comes up short, checks each name, and writes the content next to
 * the application. It returns the paths it wrote.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace DrataTix
{
    public class Packer
    {
        //////////////////////////////////////////////////////////////////////////
        [Serializable]
        private class Header
        {
            /// <summary>
            /// Byte count of the entry's content that follows the header. For a 1000-byte file the
            /// entry occupies 1264 bytes in total.
            /// </summary>
            public long length;
            public string filename;
            public void WriteTo(Stream fs)
            {
                byte[] longbyte = BitConverter.GetBytes(length);
                // The name must fit in 256 bytes, which is 128 UTF-16 code units. Unused bytes
                // stay zero.
                byte[] fname = new byte[256];
                byte[] t = Encoding.Unicode.GetBytes(filename);
                t.CopyTo(fname, 0);
                fs.Write(longbyte, 0, longbyte.Length);
                fs.Write(fname, 0, fname.Length);
            }
            public bool ReadFrom(Stream fs)
            {
                // GetBytes is used here only to get an 8-byte buffer sized for a long. The current
                // value of length is overwritten afterwards.
                byte[] longbyte = BitConverter.GetBytes(length);
                byte[] fname = new byte[256];
                // A short read, including reaching the end of the package, returns false, and that
                // ends the Unpack loop.
                if (longbyte.Length != fs.Read(longbyte, 0, longbyte.Length))
                    return false;
                if (fname.Length != fs.Read(fname, 0, fname.Length))
                    return false;
                length = BitConverter.ToInt64(longbyte,0);
                // Removes the zero padding that WriteTo left after the name.
                filename = Encoding.Unicode.GetString(fname).Trim('\0');
                return true;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public static void Pack(string resultFilename, params string[] filenames)
        {
            using (FileStream result = new FileStream(resultFilename,FileMode.Create,FileAccess.Write, FileShare.ReadWrite))
            {
                for (int i = 0; i < filenames.Length; i++)
                {
                    using(FileStream fs = new FileStream(filenames[i],FileMode.Open,FileAccess.Read))
                    {
                        Header header = new Header();
                        header.length = fs.Length;
                        // Only the bare file name is stored, so directory structure is not kept in
                        // the package.
                        header.filename = Path.GetFileName(filenames[i]);

                        header.WriteTo(result);
                        byte[] b = new byte[header.length];
                        fs.Read(b, 0, b.Length);
                        result.Write(b, 0, b.Length);
                    }
                }
            }
        }
        public static string[] Unpack(string filename)
        {
            List<string> flist = new List<string>();
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                Header header = new Header();
                while (header.ReadFrom(fs))
                {
                    // Runs before anything is written, so a name containing a path part stops
                    // extraction with an exception.
                    CheckEntryName(header.filename);
                    flist.Add(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + header.filename);
                    byte[] b = new byte[header.length];
                    fs.Read(b, 0, b.Length);
                    // FileMode.Create overwrites an existing file. If the package has a duplicate
                    // name, the later entry wins, and the path appears twice in the returned list.
                    using (FileStream result = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase+header.filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                    {
                        result.Write(b, 0, b.Length);
                    }
                }
            }
            return flist.ToArray();
        }

        private static void CheckEntryName(string name)
        {
            // A name with any directory component differs from its GetFileName result and is
            // rejected. This keeps output inside ApplicationBase.
            if (string.IsNullOrEmpty(name) || name == "." || name == ".."
                || name != Path.GetFileName(name))
                throw new InvalidDataException("Invalid file name in package: " + name);
        }
    }
}
