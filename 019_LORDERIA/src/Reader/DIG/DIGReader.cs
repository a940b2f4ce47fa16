/*
 * Imports a DIG drawing file into the entity list through iEtyCreate. ReadFile clears the
 * document, opens the file and calls ReadDIGFile. ReadDIGFile creates a "DIG_Top" layer, then
 * reads the stream as a sequence of marshaled tagDig records. Each 'G' record either moves a
 * current pen point (pen up) or adds a line from that point to the record's coordinates (pen
 * down), and running bounds follow the pen. Afterwards the header extents are written, and
 * ReadComplete closes the stream and notifies iEtyCreate.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using LORDERIA.ObjectLibrary;
using LORDERIA.Writer.DIG;

namespace LORDERIA.Reader.DIG
{
    /// <summary>
    /// 读取DIG文件类
    /// </summary>
    public class DIGReader:FileReader
    {
        /// <summary>
        /// ReadFile opens this stream and ReadComplete closes it, so ReadDIGFile needs it already
        /// open.
        /// </summary>
        FileStream fileStreamReader;
        long fileIndex;
        /// <summary>
        /// Current pen position; each pen-down line starts here, and the pen then moves to the
        /// record's coordinates.
        /// </summary>
        LORDERIAPointEx cPoint;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DIGReader()
        {
            cPoint = new LORDERIAPointEx();
            cPoint.X = 0.0;
            cPoint.Y = 0.0;
            fileIndex = 0;
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        void ReadDIGFile()
        {
            LORDERIAPointEx maxpoint = new LORDERIAPointEx();
            LORDERIAPointEx minpoint = new LORDERIAPointEx();
            LORDERIAEntity curEntity = null;

            minpoint.X = Double.MaxValue;
            minpoint.Y = Double.MaxValue;
            maxpoint.X = Double.MinValue;
            maxpoint.Y = Double.MinValue;

            // Resetting here lets one reader import several files, each starting at the origin, so
            // a pen-down record before any pen-up draws from (0,0).
            fileIndex = 0;
            cPoint.X = 0.0;
            cPoint.Y = 0.0;

            try
            {
                LORDERIALayer curLayer = (LORDERIALayer)iEtyCreate.CreateEntity(EN_OtherObjectType.LAYER);
                Int64 fileLength = fileStreamReader.Length;
                curLayer.Name = "DIG_Top";
                curLayer.Enabled = true;
                curLayer.Frozen = false;

                // The layer is added before any line, so the "DIG_Top" name set on each line
                // refers to a listed layer.
                iEtyCreate.AddToList(ref curLayer);

                Type type = Type.GetType("LORDERIA.Writer.DIG.tagDig");
                // The buffer size comes from tagDig's marshaled layout, so each read pulls one
                // record's bytes.
                int iStructSize = Marshal.SizeOf(type);
                while (fileIndex < fileLength)
                {
                    Byte[] data = new Byte[iStructSize];
                    fileStreamReader.Read(data, 0, iStructSize);

                    // Pinning keeps the buffer fixed while PtrToStructure copies from its address;
                    // the handle is freed right after.
                    GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
                    tagDig tagdig = (tagDig)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
                    handle.Free();

                    // Records of other types are skipped without moving the pen or changing the
                    // bounds.
                    if (tagdig.type == 'G')// 退图符号结束；
                    {
                        if (tagdig.b != 0)  // 抬笔；
                        {
                            cPoint.X = tagdig.i1;
                            cPoint.Y = tagdig.i2;
                        }
                        else // 落笔；
                        {
                            // Example: with the pen at (10,20), a pen-down record with i1=30 and
                            // i2=40 adds the line (10,20)-(30,40) and leaves the pen at (30,40).
                            curEntity = iEtyCreate.CreateEntity(EN_EntityType.LINE);
                            LORDERIALine curLine = (LORDERIALine)curEntity;
                            curLine.StartPoint.X = cPoint.X;
                            curLine.StartPoint.Y = cPoint.Y;
                            cPoint.X = tagdig.i1;
                            cPoint.Y = tagdig.i2;
                            curLine.EndPoint.X = cPoint.X;
                            curLine.EndPoint.Y = cPoint.Y;
                            curEntity.LayerName = "DIG_Top";
                            iEtyCreate.AddToList(ref curEntity);
                            curEntity = null;
                        }

                        // The bounds follow the pen after both moves and lines; with no 'G'
                        // records the maxima stay at Double.MinValue.
                        if (cPoint.X > maxpoint.X)
                            maxpoint.X = cPoint.X;
                        if (cPoint.Y > maxpoint.Y)
                            maxpoint.Y = cPoint.Y;

                        if (cPoint.X < minpoint.X)
                            minpoint.X = cPoint.X;
                        if (cPoint.Y < minpoint.Y)
                            minpoint.Y = cPoint.Y;
                    }

                    fileIndex = fileIndex + 30;

                }

            }
            catch (System.Exception ex)
            {
                // The error is only logged; entities added before it stay, and the header and
                // ReadComplete steps below still run.
                System.Console.WriteLine("DIGReader.ReadDIGFile() : " + ex.Message);
            }

            LORDERIAHeader header = iEtyCreate.GetHeader();
            header.ExtMax.X = maxpoint.X;
            header.ExtMax.Y = maxpoint.Y;
            header.ExtMin.X = minpoint.X = 0.0;
            header.ExtMin.Y = minpoint.Y = 0.0;

            ReadComplete();
        }

        void ReadComplete()
        {
            if (null != fileStreamReader)
            {
                fileStreamReader.Close();
            }

            iEtyCreate.ReadComplete();
        }

        protected override bool ReadFile(string fileName)
        {
            bool result = false;

            if (null != iEtyCreate)
            {
                // The document is cleared before the name and file are checked, so a failed call
                // still leaves it empty.
                bool isClear = iEtyCreate.ClearDocument();

                try
                {
                    if (fileName != "" && isClear)
                    {
                        if (null != fileStreamReader)
                        {
                            fileStreamReader.Close();
                        }

                        if (true == File.Exists(fileName))
                        {
                            fileStreamReader = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                            LORDERIAHeader header = iEtyCreate.GetHeader();
                            header.ImportFileName = fileName;

                            ReadDIGFile();

                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine("DIGReader.Read(string fName) : " + ex.Message);
                    result = false;
                }
            }

            return result;
        }
    /// <summary>
    /// Stream input is not read; this overload returns false.
    /// </summary>
    protected override bool ReadFile(StreamReader fileStream)
    {
        return false;
    }


    }
}
