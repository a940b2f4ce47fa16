/*
 * Loads an STL mesh, ASCII or binary, into a LorderiaStlFile made of distinct vertices plus an
 * index list with three entries per triangle. ReadFile chooses the format, rewinds the stream,
 * then calls one reader, and each reader passes every triangle corner through AddVectors. That
 * dictionary merges corners with equal coordinates into one vertex, so a vertex shared by several
 * triangles is stored once. The result is kept in Mesh, which is null until a read succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Text;

namespace FenneLin.Algorithm
{
    /// <summary>
    /// 读取STL格式的模型。
    /// </summary>
    public class StlReader
    {
        private LorderiaStlFile t;

        /// <summary>
        /// Appends the corner's vertex index to indices; a new coordinate takes index map.Count,
        /// read before insertion. Example: with two known vertices, a new point gets 2, while a
        /// repeat of the first point adds 0 and grows nothing.
        /// </summary>
        private void AddVectors(Dictionary<PointF3D,int> map, List<int> indices, List<PointF3D> globalVectors, PointF3D vector)
        {
            int index;
            PointF3D key = new PointF3D(vector);
            if (!map.TryGetValue(vector, out index))
            {
                indices.Add(map.Count);
                map[key] = map.Count;
                globalVectors.Add(key);
            }
            else
            {
                indices.Add(index);
            }

        }

        /// <summary>
        /// Returns a zero vector instead of failing when the text does not hold exactly three
        /// numbers.
        /// </summary>
        private PointF3D ParseVector(string text)
        {
            // Tabs become spaces and empty parts are dropped, so runs of blanks between numbers
            // are allowed.
            string[] data = text.Trim().Replace('\t', ' ').Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (data.Length != 3)
            {
                return new PointF3D();
            }

            return new PointF3D(
                float.Parse(data[0], CultureInfo.InvariantCulture),
                float.Parse(data[1], CultureInfo.InvariantCulture),
                float.Parse(data[2], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads three 4-byte floats from offset onward, in the machine's byte order as
        /// BitConverter uses it.
        /// </summary>
        private void ParseVector(ref PointF3D v, byte[] data, int offset)
        {
            byte[] test = new byte[4];
            Array.Copy(data, offset, test, 0, 4);
            v.X = BitConverter.ToSingle(test, 0);
            offset += 4;

            Array.Copy(data, offset, test, 0, 4);
            v.Y = BitConverter.ToSingle(test, 0);
            offset += 4;
            
            Array.Copy(data, offset, test, 0, 4);
            v.Z = BitConverter.ToSingle(test, 0);
         }

        

        /// <summary>
        /// Leaves v unchanged and returns false unless there are exactly three parts; a part that
        /// is not a number makes float.Parse throw.
        /// </summary>
        private bool ParseVector(ref PointF3D v, string text)
        {
            string[] data = text.Trim().Replace('\t', ' ').Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (data.Length != 3)
            {
                return false;
            }

            v.X = float.Parse(data[0], CultureInfo.InvariantCulture);
            v.Y = float.Parse(data[1], CultureInfo.InvariantCulture);
            v.Z = float.Parse(data[2], CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// Reading ends at end of stream or at the first empty line; vertex lines are taken three
        /// at a time.
        /// </summary>
        private LorderiaStlFile ReadASCIIFile(System.IO.FileStream fileStr, string fileName)
        {
            long fileLen = fileStr.Length;
            // Lists to hold end result.
            List<int> indices = new List<int>();
            // Map to easily check if a vector already exists.
            Dictionary<PointF3D, int> vectorToRealIndexMap = new Dictionary<PointF3D, int>();

            List<PointF3D> globalVectors = new List<PointF3D>();

            int triangleCount = 0;
            int loadedLen = 0;

            PointF3D v1 = new PointF3D();
            PointF3D v2 = new PointF3D();
            PointF3D v3 = new PointF3D();

            using (StreamReader reader = new StreamReader(fileStr))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (string.IsNullOrEmpty(line))
                    {
                        break;
                    }

                    // Adds one per line for the line break, so this count matches the byte count
                    // only for one-character terminators.
                    loadedLen += line.Length + 1;

                    line = line.Trim();
                    // It's a facet.
                    if (line.StartsWith("facet"))
                    {
                        triangleCount++;
                    }
                  
                    // Expects the second and third vertex lines to follow at once; Substring(6)
                    // drops the "vertex" keyword, and a file ending early makes line null and
                    // throws.
                    if (line.StartsWith("vertex"))
                    {
                        // Read three vertex lines.
                        string t1 = line.Substring(6);
                        // Go to next line.
                        line = reader.ReadLine();
                        loadedLen += line.Length + 1;
                        string t2 = line.Trim().Substring(6);
                        // And the last one.
                        line = reader.ReadLine();
                        loadedLen += line.Length + 1;
                        string t3 = line.Trim().Substring(6);

                        if (!ParseVector(ref v1,t1))
                        {
                            throw new ArgumentException("Could not parse vector 1!");
                        }

                        if (!ParseVector(ref v2,t2))
                        {
                            throw new ArgumentException("Could not parse vector 2!");
                        }

                        if (!ParseVector(ref v3, t3))
                        {
                            throw new ArgumentException("Could not parse vector 3!");
                        }

                        AddVectors(vectorToRealIndexMap, indices, globalVectors, v1);
                        AddVectors(vectorToRealIndexMap, indices, globalVectors, v2);
                        AddVectors(vectorToRealIndexMap, indices, globalVectors, v3);

                    }

                    int progress = (int)((float)loadedLen / fileLen * 100.0f);                   
                }
            }

            return new LorderiaStlFile(globalVectors,indices.ToArray());
        }

        /// <summary>
        /// 二进制文件读取
        /// </summary>
        /// <param name="fileStr"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private LorderiaStlFile ReadBinaryFile(System.IO.FileStream fileStr, string fileName)
        {
            int numTriangles;
            byte[] data = new byte[fileStr.Length];
            if (fileStr.Read(data, 0, data.Length) != data.Length)
            {
                throw new System.IO.IOException("Error reading file!");
            }
            if (data.Length < 84)
            {
                throw new System.IO.IOException("Error reading file!");
            }
            // Lists to hold end result.
            int offset = 80;

            unsafe
            {
                fixed (byte* p = data)
                {
                    // Get number of triangles.
                    numTriangles = ((int*)p)[offset / 4];

                    offset += 4;
                }
            }

            // Rejects a negative count or one that needs more bytes than remain; long arithmetic
            // keeps count * 50 from overflowing. Example: 2 triangles need 100 bytes after byte
            // 84.
            if (numTriangles < 0 || (long)numTriangles * 50 > (long)data.Length - offset)
            {
                throw new System.IO.IOException("Error reading file!");
            }
            
            List<int> indices = new List<int>(3*numTriangles);
            
            // Map to easily check if a vector already exists.
            Dictionary<PointF3D, int> vectorToRealIndexMap = new Dictionary<PointF3D, int>();

            List<PointF3D> globalVectors = new List<PointF3D>();

            PointF3D v1 = new PointF3D();
            PointF3D v2 = new PointF3D();
            PointF3D v3 = new PointF3D();

            
            int loadStep = numTriangles / 50;
            if (loadStep < 0)
            {
                loadStep = 1;
            }
            int lastProgress = 0;
           
            for(int i=0;i<numTriangles;i++)
            {
                int triangleStart = offset;
                // Skip normal (12 bytes).
                offset += 12;
                ParseVector(ref v1, data, offset);
                offset += 12;
                ParseVector(ref v2, data, offset);               
                offset += 12;
                ParseVector(ref v3, data, offset);
                offset += 12;
               
                AddVectors(vectorToRealIndexMap, indices, globalVectors, v1);
                AddVectors(vectorToRealIndexMap, indices, globalVectors, v2);
                AddVectors(vectorToRealIndexMap, indices, globalVectors, v3);

                // Skip attribute byte count.
                offset += 2;
                // Update progress.
                int progress = (int)Math.Round((double)(offset * 100f / fileStr.Length));
                if (progress > lastProgress)
                {                  
                    lastProgress = progress;
                }
            }
            
            return new LorderiaStlFile(globalVectors, indices.ToArray());
        }

        /// <summary>
        /// 读取文件，结果保存在Mesh中
        /// </summary>
        /// <param name="fileName">文件名</param>
        public void ReadFile(string fileName)
        {
           
            // Cleared first so Mesh stays null if either reader throws.
            this.Mesh= null;
            using (FileStream fileStr = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] tempData = new byte[10];
                int readCount = fileStr.Read(tempData, 0, tempData.Length);
                string magicText = Encoding.ASCII.GetString(tempData, 0, readCount);               

                bool isTestOk = false;

                // Treats the file as binary when its exact size equals 84 + count * 50. Example:
                // count 10 needs exactly 584 bytes.
                if (fileStr.Length > 84)
                {
                    fileStr.Seek(80, SeekOrigin.Begin);
                    byte[] counterData = new byte[4];
                    fileStr.Read(counterData, 0, counterData.Length);
                    int counter = BitConverter.ToInt32(counterData, 0);
                    int expectedFileSize = 84 + counter * 50;
                    int realFileSize = (int)fileStr.Length;
                    isTestOk = (expectedFileSize == realFileSize);
                }

                // Reset the stream position.
                fileStr.Seek(0, SeekOrigin.Begin);

                // A file whose size matches the binary formula is read as binary even if its
                // header begins with "solid"; ASCII is chosen only when the size does not match
                // and the first ten bytes begin with "solid" in any case.
                if (!isTestOk && magicText.ToLower().StartsWith("solid"))
                {
                    Mesh = ReadASCIIFile(fileStr, fileName);
                }
                else
                {
                    Mesh = ReadBinaryFile(fileStr, fileName);
                }
            }
        }
        public LorderiaStlFile Mesh
        {
            get { return t; }
            private set { t = value; }
        }
    }
}
