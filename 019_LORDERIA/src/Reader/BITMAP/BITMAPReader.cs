/*
 * Loads a bitmap file into the document as a single image entity. ReadFile(String) clears the
 * document through iEtyCreate, checks that the name is not empty and the file exists, then calls
 * ReadBitmapFile. ReadBitmapFile creates an IMAGEEX entity, loads the pixels, sizes the entity and
 * the header extents to the image, and adds the entity to the list. ReadFile returns false on any
 * failure, and the stream overload always returns false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.BITMAP
{
    #region Class : BITMAPReader
    public class BITMAPReader : FileReader
    {
        /// <summary>
        /// object for stream reader;
        /// </summary>
        private System.IO.StreamReader fileStreamReader;

        public void ReadBitmapFile(String fileName)
        {
            // Make new LORDERIAEntity
            LORDERIAEntity pEntity = iEtyCreate.CreateEntity(EN_EntityType.IMAGEEX);
            // The cast only works if CreateEntity gives back a LORDERIAImage for IMAGEEX;
            // otherwise the InvalidCastException is caught in ReadFile, which then returns false.
            LORDERIAImage pImageEntity = (LORDERIAImage)pEntity;

            // Load bitmap data
            pImageEntity.LoadBitmapDataFromFile(fileName);

            // Now get the height and width of the image
            float fWidth = pImageEntity.ImageData.Width;
            float fHeight = pImageEntity.ImageData.Height;
            // For a 640x480 bitmap the second point becomes (640, 480), and the header extents
            // below run from (0, 0) to the same (640, 480).
            pImageEntity.SecondPoint.X = fWidth;
            pImageEntity.SecondPoint.Y = fHeight;

            // Setup the extents for the file.
            LORDERIAHeader pHeader = iEtyCreate.GetHeader();
            pHeader.ExtMin.X = Convert.ToDouble(0);
            pHeader.ExtMin.Y = Convert.ToDouble(0);
            pHeader.ExtMax.X = Convert.ToDouble(fWidth);
            pHeader.ExtMax.Y = Convert.ToDouble(fHeight);

            // The entity is added last, so if anything above throws, the already cleared document
            // is left with no entity.
            iEtyCreate.AddToList(ref pEntity);
        }

        protected override bool ReadFile(String fileName)
        {
            Boolean ret = false;

            if (this.iEtyCreate != null)
            {
                // The document is cleared before the name or file is checked, so a missing file
                // still leaves it empty.
                Boolean clear = this.iEtyCreate.ClearDocument();

                try
                {
                    // An empty name or a failed clear skips reading entirely and ret stays false.
                    if (fileName != "" && clear != false)
                    {
                        //close the stream
                        if (fileStreamReader != null) fileStreamReader.Close();
                        //is the file there?
                        if (File.Exists(fileName))
                        {
                            fileStreamReader = new StreamReader(fileName);
                            ReadBitmapFile(fileName);
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are written to the console and not rethrown; the caller only sees
                    // false.
                    System.Console.WriteLine("BITMAPReader.Read(string fName) : " + e.Message);
                    ret = false;
                }
            }
            return ret;
        }

        protected override bool ReadFile(System.IO.StreamReader fileStream)
        {
            // Reading from a stream is not handled, so this overload reports failure.
            return false;
        }
    }
    #endregion
}
