using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.STL
{
    public class STLReader:FileReader
    {
        #region while computing

        private PointF m_LowerLeft;		// stl file extents
        private PointF m_UpperRight;

        private int m_nBmpWidht;
        private int m_nBmpHeight;
        float[] m_pHeightMatrix;		// stores current maximum height

        Traingle[] m_pTriangles;		// triangle array
        int m_nTriangleCount;

        #endregion

        StreamReader  fileStreamReader;	// stream handler
        

        /// <summary>
        /// Loads every triangle of a binary STL file, computes the extents, asks the user for the
        /// image size and resolution, and on OK builds the height map. If the dialog is cancelled,
        /// no image entity is created.
        /// </summary>
        private void ReadSTLFile(string fileName)
        {
            // read the triangles into an array
            int maxBufferSize = 1024 * 1024 + 1024;

            byte[] buffer = new byte[maxBufferSize];
            FileStream stlFileStream = System.IO.File.OpenRead(fileName);
            BinaryReader stlBinaryReader = new BinaryReader(stlFileStream);

            // skip the 80-byte comment
            stlFileStream.Seek(80, SeekOrigin.Begin);

            // Read number of triangles in this STL
            int numberOfTriangles = stlBinaryReader.ReadInt32();
            // Each triangle record is 50 bytes: a 12-byte normal, three 12-byte vertices and a
            // 2-byte attribute. The header count may not claim more records than the rest of the
            // file holds.
            long availableTriangles = (stlFileStream.Length - stlFileStream.Position) / 50;
            if (numberOfTriangles < 0 || numberOfTriangles > availableTriangles)
            {
                stlBinaryReader.Close();
                stlFileStream.Close();
                throw new InvalidDataException("The triangle count in the STL header does not match the file size.");
            }
            int iCount = 0;

            Traingle[] pTriangles = new Traingle[numberOfTriangles];
            int totalBytesToRead = 50 * numberOfTriangles;
            // The records are read in chunks of at most maxBufferSize bytes, and the last chunk
            // takes the remainder. For example, 1000 triangles is 50000 bytes, which gives 1 block
            // of 50000 bytes.
            int blocks = totalBytesToRead / maxBufferSize + 1;

            int pendingBytesToRead = maxBufferSize;

            for (; blocks > 0; blocks--)
            {
                if (blocks == 1)
                {
                    pendingBytesToRead = totalBytesToRead % maxBufferSize;
                }

                stlFileStream.Read(buffer, 0, pendingBytesToRead);
                // The whole buffer is wrapped, but the inner loop stops at pendingBytesToRead, so
                // stale bytes past that point are never parsed.
                MemoryStream bufferMemoryStream = new MemoryStream(buffer);
                BinaryReader bufferBinaryReader = new BinaryReader(bufferMemoryStream);

                for (int i = 0; i < pendingBytesToRead; i += 50)
                {
                    // The three floats of the facet normal are skipped. Heights are computed from
                    // the vertices only.
                    bufferBinaryReader.ReadSingle();
                    bufferBinaryReader.ReadSingle();
                    bufferBinaryReader.ReadSingle();

                    pTriangles[iCount].V1.X = bufferBinaryReader.ReadSingle();
                    pTriangles[iCount].V1.Y = bufferBinaryReader.ReadSingle();
                    pTriangles[iCount].V1.Z = bufferBinaryReader.ReadSingle();

                    pTriangles[iCount].V2.X = bufferBinaryReader.ReadSingle();
                    pTriangles[iCount].V2.Y = bufferBinaryReader.ReadSingle();
                    pTriangles[iCount].V2.Z = bufferBinaryReader.ReadSingle();

                    pTriangles[iCount].V3.X = bufferBinaryReader.ReadSingle();
                    pTriangles[iCount].V3.Y = bufferBinaryReader.ReadSingle();
                    pTriangles[iCount].V3.Z = bufferBinaryReader.ReadSingle();

                    // The 2-byte attribute field closes the 50-byte record.
                    bufferBinaryReader.ReadBytes(2);
                    iCount++;
                }

                bufferMemoryStream.Close();
                bufferBinaryReader.Close();
            }

            stlBinaryReader.Close();
            stlFileStream.Close();

            m_pTriangles = pTriangles;
            m_nTriangleCount = numberOfTriangles;
            // The extents must be known before the aspect ratio and the height map are computed.
            GetBoundingCube();

            float fSTLWidth = m_UpperRight.X - m_LowerLeft.X;
            float fSTLHeight = m_UpperRight.Y - m_LowerLeft.Y;
            float fSTLZHeight = m_UpperRight.Z - m_LowerLeft.Z;

            float fBmpHeight = 5.0f;
            // The default image is 5 units high, with a width that keeps the model's X/Y aspect.
            // For example, with a model 20 wide and 10 high, the width is 5 * 2 = 10.
            float fBmpWidth = 5.0f * (fSTLWidth / fSTLHeight);
            int iBmpResolution = 96;

            fBmpHeight = (float)Math.Round(fBmpHeight, 3);
            fBmpWidth = (float)Math.Round(fBmpWidth, 3);

            STLConvertionOptions stlIODialog = new STLConvertionOptions();
            
            LORDERIAHeader header = iEtyCreate.GetHeader();
            // Fixed laser space bounds of 0..6 in X and Y. They are passed to the dialog as
            // limits.
            header.DynamicProperties.AddProperty("LaserSpaceMax",new LORDERIAPointEx(6.0,6.0));
            header.DynamicProperties.AddProperty("LaserSpaceMin", new LORDERIAPointEx(0.0, 0.0));
            
            double maxX = ((LORDERIAPointEx)header.DynamicProperties.GetProperty("LaserSpaceMax")).X;
            double minX = ((LORDERIAPointEx)header.DynamicProperties.GetProperty("LaserSpaceMin")).X;
            double maxY = ((LORDERIAPointEx)header.DynamicProperties.GetProperty("LaserSpaceMax")).Y;
            double minY = ((LORDERIAPointEx)header.DynamicProperties.GetProperty("LaserSpaceMin")).Y;
            
            stlIODialog.setMaxMin(maxX, minX, maxY, minY);
            stlIODialog.setVal(iBmpResolution,fSTLHeight,fSTLWidth,fBmpHeight,fBmpWidth);

            try
            {
                if (stlIODialog.ShowDialog() == DialogResult.OK)
                {
                    // These properties are stored before CreateHeightMap because SetBmp reads
                    // "resolution" back from the header.
                    header.DynamicProperties.AddProperty("stlHeight", fSTLHeight);
                    header.DynamicProperties.AddProperty("stlWidth", fSTLWidth);
                    header.DynamicProperties.AddProperty("stlZHeight", fSTLZHeight);
                    header.DynamicProperties.AddProperty("bmpHeight", stlIODialog.BmpHeightValue);
                    header.DynamicProperties.AddProperty("bmpWidth", stlIODialog.BmpWidthValue);
                    header.DynamicProperties.AddProperty("resolution", stlIODialog.BmpResolutionValue);

                    float BmpResolution = (float)(stlIODialog.BmpResolutionValue);
                    fBmpHeight = (float)(stlIODialog.BmpHeightValue);
                    fBmpWidth = (float)(stlIODialog.BmpWidthValue);

                    // Pixel size is the resolution times the size. For example, 96 * 5.0 gives 480
                    // pixel rows.
                    CreateHeightMap((int)(BmpResolution * fBmpWidth), (int)(BmpResolution * fBmpHeight));
                }
            }
            catch
            {
                MessageBox.Show("NOT a Valid Value", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Scan-line rasterises each triangle into m_pHeightMatrix. A pixel covered by several
        /// triangles keeps the highest value drawn. max is the
        /// largest height written and is used for the gray scaling.
        /// </summary>
        private void DirectHeightMap()
        {
            int iTotalDataBufLength = -1;		//iTotalDataBufLength is the lenth of the data buffer that the current triangle consume 
            float max = -1.0f;		//track the maximum height of the terrain
            int w = m_nBmpWidht;		//the resolution of bitmap width
            int h = m_nBmpHeight;		//the resolution of bitmap height

            // factors
            float fx = (m_UpperRight.X - m_LowerLeft.X) / w;		//x factor
            float fy = (m_UpperRight.Y - m_LowerLeft.Y) / h;		//y factor

            // offsets
            float ox = m_LowerLeft.X;	// xmin of the rectangle
            float oy = m_LowerLeft.Y;	// ymin of the rectangle

            for (int ii = 0; ii < m_nTriangleCount; ii++)
            {
                Traingle t = m_pTriangles[ii];		//Read in an triangle

                // make end-points for convenience
                // first == down, second == up
                PointF end1, end2, end3;		// down, up, up

                // sort the triangle end-points 
                if (t.V1.Y < t.V2.Y)
                {
                    end1 = t.V1; end2 = t.V2; end3 = t.V3;
                }
                else
                {
                    end1 = t.V2; end2 = t.V1; end3 = t.V3;
                }

                // Sort so that third point is middle of the three so we end up 
                // with a triangle (|_|), (<>), or (-<) that can be split into the sum
                // of 2 triangles.
                if (end2.Y < t.V3.Y)
                {
                    end3 = end2;
                    end2 = t.V3;
                }
                else
                    if (end1.Y > t.V3.Y)
                {
                    end3 = end1;
                    end1 = t.V3;
                }

                // delta x / delta y of line cut through
                float a13 = (end2.X - end1.X) / (end2.Y - end1.Y);

                // line cut through is : x = a13 * y + (x0 - a13 * y0)
                float fx13y0 = end1.X - end1.Y * a13;

                // scaled ypos of smallest pixel covered by t
                // note that when the scaled y value is exactly integer then we figure
                // out the wrong y pixel -- this is because of the fact that sometimes
                // floating numerical accuracy makes it so that when the mathematical 
                // algorithm says we want, for example, 1.01 pixels but for instance we 
                // get 0.99999 numerically we end up not fully connecting the triangles
                int iyp1 = (int)(0.99f + (end1.Y - oy) / fy);
                if (iyp1 < 0) iyp1 = 0; else if (iyp1 >= h) iyp1 = h - 1;
                // scaled ypos of largest pixel covered by t
                int iyp2 = (int)((end3.Y - oy) / fy);
                if (iyp2 >= h) iyp2 = h - 1;
                if (iyp2 < 0) iyp2 = 0;

                // first part of triangle; this must be evluated alwas
                /*************** BOTTOM PART **************/
                float dy = end3.Y - end1.Y;
                // A half with nearly zero height in Y is skipped, which avoids dividing by a
                // vanishing dy.
                if (dy * dy > 0.0000001)
                {
                    float a12 = (end3.X - end1.X) / dy;
                    float fx12y0 = end1.X - end1.Y * a12;

                    for (int p1 = iyp1; p1 <= iyp2; p1++)
                    {
                        float Y = p1 * fy + oy;		// pixel position (unscaled)
                        float X1 = a12 * Y + fx12y0;	// start x position 
                        float X2 = a13 * Y + fx13y0;	// end x position
                        int ixp1;
                        int ixp2;
                        if (X1 < X2)
                        {
                            ixp1 = (int)(0.99f + (X1 - ox) / fx);	// start pixel
                            ixp2 = (int)((X2 - ox) / fx);	// end pixel
                        }
                        else
                        {
                            ixp1 = (int)(0.99f + (X2 - ox) / fx);	// start pixel
                            ixp2 = (int)((X1 - ox) / fx);	// end pixel
                        }
                        if (ixp1 < 0)
                            ixp1 = 0;
                        else if (ixp1 >= w)
                            ixp1 = w - 1;
                        if (ixp2 >= w)
                            ixp2 = w - 1;
                        else if (ixp2 < 0)
                            ixp2 = 0;
                        for (int p2 = ixp1; p2 <= ixp2; p2++)
                        {
                            float X = p2 * fx + ox;		// pixel position (unscaled)
                            float height = GetHeight(X, Y, ii);
                            if (height > max)
                                max = height;		//track the maximum height

                            // flipping
                            int l_b = p1 * m_nBmpWidht + m_nBmpWidht - 1 - p2;

                            // iTotalDataBufLength only records the largest index written. It is
                            // not read afterwards.
                            if (iTotalDataBufLength < l_b)
                                iTotalDataBufLength = l_b;	// track max length
                            if (height > m_pHeightMatrix[l_b])
                                m_pHeightMatrix[l_b] = height;
                        }
                    }
                }
                /***************** TOP PART ********************/
                // second part of triangle 
                dy = end2.Y - end3.Y;
                if (dy * dy > 0.0000001)
                {
                    // The row range is recomputed for the upper half, from end3 to end2, with the
                    // same rounding rule as above.
                    iyp1 = (int)(0.99f + (end3.Y - oy) / fy);
                    if (iyp1 < 0) iyp1 = 0; else if (iyp1 >= h) iyp1 = h - 1;
                    iyp2 = (int)((end2.Y - oy) / fy);
                    if (iyp2 >= h) iyp2 = h - 1;
                    if (iyp2 < 0) iyp2 = 0;

                    float a23 = (end2.X - end3.X) / dy;
                    float fx23y0 = end3.X - end3.Y * a23;
                    for (int p1 = iyp1; p1 <= iyp2; p1++)
                    {
                        float Y = p1 * fy + oy;
                        float X1 = a23 * Y + fx23y0;
                        float X2 = a13 * Y + fx13y0;
                        int ixp1;
                        int ixp2;
                        if (X1 < X2)
                        {
                            ixp1 = (int)(0.99f + (X1 - ox) / fx);	// start pixel
                            ixp2 = (int)((X2 - ox) / fx);	// end pixel
                        }
                        else
                        {
                            ixp1 = (int)(0.99f + (X2 - ox) / fx);	// start pixel
                            ixp2 = (int)((X1 - ox) / fx);	// end pixel
                        }
                        if (ixp1 < 0)
                            ixp1 = 0;
                        else if (ixp1 >= w)
                            ixp1 = w - 1;
                        if (ixp2 >= w)
                            ixp2 = w - 1;
                        else if (ixp2 < 0)
                            ixp2 = 0;

                        for (int p2 = ixp1; p2 <= ixp2; p2++)
                        {
                            float X = p2 * fx + ox;		// pixel position (unscaled)
                            float height = GetHeight(X, Y, ii);
                            if (height > max)
                                max = height;		//track the maximum height

                            int l_b = p1 * m_nBmpWidht + m_nBmpWidht - 1 - p2;
                            if (height > m_pHeightMatrix[l_b])
                                m_pHeightMatrix[l_b] = height;
                        }
                    }
                }
            }

            SetBmp(max, w, h);		//create the bitmap

        }



        private void DirectHeightMap_()
        {
            int iTotalDataBufLength = -1;		//iTotalDataBufLength is the lenth of the data buffer that the current triangle consume 
            float max = -1.0f;		//track the maximum height of the terrain
            int w = m_nBmpWidht;		//the resolution of bitmap width
            int h = m_nBmpHeight;		//the resolution of bitmap height

            // factors
            float fx = (m_UpperRight.X - m_LowerLeft.X) / w;		//x factor
            float fy = (m_UpperRight.Y - m_LowerLeft.Y) / h;		//y factor

            // offsets
            float ox = m_LowerLeft.X;	// xmin of the rectangle
            float oy = m_LowerLeft.Y;	// ymin of the rectangle
            float oh = fy;

            for (int ii = 0; ii < m_nTriangleCount; ii++)
            {
                Traingle t = m_pTriangles[ii];		//Read in an triangle

                // make end-points for convenience
                // first == down, second == up
                PointF end1, end2, end3;		// down, up, up

                // sort the triangle end-points 
                if (t.V1.Y < t.V2.Y)
                {
                    end1 = t.V1; end2 = t.V2; end3 = t.V3;
                }
                else
                {
                    end1 = t.V2; end2 = t.V1; end3 = t.V3;
                }

                // Sort so that third point is middle of the three so we end up 
                // with a triangle (|_|), (<>), or (-<) that can be split into the sum
                // of 2 triangles.
                if (end2.Y < t.V3.Y)
                {
                    end3 = end2;
                    end2 = t.V3;
                }
                else if (end1.Y > t.V3.Y)
                {
                    end3 = end1;
                    end1 = t.V3;
                }

                // delta x / delta y of line cut through
                float a13 = (end2.X - end1.X) / (end2.Y - end1.Y);

                // line cut through is : x = a13 * y + (x0 - a13 * y0)
                float fx13y0 = end1.X - end1.Y * a13;

                // index to stlZ buffer before 
                float i1 = end1.Y / oh;
                float i2 = end3.Y / oh;

                // scaled ypos of smallest pixel covered by t
                // note that when the scaled y value is exactly integer then we figure
                // out the wrong y pixel -- this is because of the fact that sometimes
                // floating numerical accuracy makes it so that when the mathematical 
                // algorithm says we want, for example, 1.01 pixels but for instance we 
                // get 0.99999 numerically we end up not fully connecting the triangles
                int iyp1 = (int)(0.99f + (end1.Y - oy) / fy);
                if (iyp1 < 0) iyp1 = 0; else if (iyp1 >= h) iyp1 = h - 1;
                // scaled ypos of largest pixel covered by t
                int iyp2 = (int)((end3.Y - oy) / fy);
                if (iyp2 >= h) iyp2 = h - 1;
                if (iyp2 < 0) iyp2 = 0;

                // first part of triangle; this must be evluated alwas
                /*************** BOTTOM PART **************/
                float dy = end3.Y - end1.Y;
                if (dy * dy > 0.0000001)
                {
                    float a12 = (end3.X - end1.X) / dy;
                    float fx12y0 = end1.X - end1.Y * a12;

                    for (int p1 = iyp1; p1 <= iyp2; p1++)
                    {
                        float Y = p1 * fy + oy;		// pixel position (unscaled)
                        float X1 = a12 * Y + fx12y0;	// start x position 
                        float X2 = a13 * Y + fx13y0;	// end x position
                        int ixp1;
                        int ixp2;
                        if (X1 < X2)
                        {
                            ixp1 = (int)(0.99f + (X1 - ox) / fx);	// start pixel
                            ixp2 = (int)((X2 - ox) / fx);	// end pixel
                        }
                        else
                        {
                            ixp1 = (int)(0.99f + (X2 - ox) / fx);	// start pixel
                            ixp2 = (int)((X1 - ox) / fx);	// end pixel
                        }
                        if (ixp1 < 0)
                            ixp1 = 0;
                        else if (ixp1 >= w)
                            ixp1 = w - 1;
                        if (ixp2 >= w)
                            ixp2 = w - 1;
                        else if (ixp2 < 0)
                            ixp2 = 0;
                        for (int p2 = ixp1; p2 <= ixp2; p2++)
                        {
                            float X = p2 * fx + ox;		// pixel position (unscaled)
                            float height = GetHeight(X, Y, ii);
                            if (height > max)
                                max = height;		//track the maximum height

                            // flipping
                            int l_b = p1 * m_nBmpWidht + m_nBmpWidht - 1 - p2;

                            if (iTotalDataBufLength < l_b)
                                iTotalDataBufLength = l_b;	// track max length
                            m_pHeightMatrix[l_b] = height;
                        }
                    }
                }
                /***************** TOP PART ********************/
                // second part of triangle 
                dy = end2.Y - end3.Y;
                if (dy * dy > 0.0000001)
                {
                    float i3 = end3.Y / oh;
                    float i4 = end2.Y / oh;
                    iyp1 = (int)(0.99f + (end3.Y - oy) / fy);
                    if (iyp1 < 0) iyp1 = 0; else if (iyp1 >= h) iyp1 = h - 1;
                    iyp2 = (int)((end2.Y - oy) / fy);
                    if (iyp2 >= h) iyp2 = h - 1;
                    if (iyp2 < 0) iyp2 = 0;

                    float a23 = (end2.X - end3.X) / dy;
                    float fx23y0 = end3.X - end3.Y * a23;
                    for (int p1 = iyp1; p1 <= iyp2; p1++)
                    {
                        float Y = p1 * fy + oy;
                        float X1 = a23 * Y + fx23y0;
                        float X2 = a13 * Y + fx13y0;
                        int ixp1;
                        int ixp2;
                        if (X1 < X2)
                        {
                            ixp1 = (int)(0.99f + (X1 - ox) / fx);	// start pixel
                            ixp2 = (int)((X2 - ox) / fx);	// end pixel
                        }
                        else
                        {
                            ixp1 = (int)(0.99f + (X2 - ox) / fx);	// start pixel
                            ixp2 = (int)((X1 - ox) / fx);	// end pixel
                        }
                        if (ixp1 < 0)
                            ixp1 = 0;
                        else if (ixp1 >= w)
                            ixp1 = w - 1;
                        if (ixp2 >= w)
                            ixp2 = w - 1;
                        else if (ixp2 < 0)
                            ixp2 = 0;

                        for (int p2 = ixp1; p2 <= ixp2; p2++)
                        {
                            float X = p2 * fx + ox;		// pixel position (unscaled)
                            float height = GetHeight(X, Y, ii);
                            if (height > max)
                                max = height;		//track the maximum height

                            int l_b = p1 * m_nBmpWidht + m_nBmpWidht - 1 - p2;
                            m_pHeightMatrix[l_b] = height;
                        }
                    }
                }
            }

            SetBmp(max, w, h);		//create the bitmap

        }
 
        /// <summary>
        /// Returns the Z of the triangle's plane at (x, y). Triangles with all three Z values equal
        /// return that Z directly. Some degenerate orientations fall back to a line through two
        /// vertices, and otherwise to 0.
        /// </summary>
        private float GetHeight(float x, float y, int index)
        {
            float nZ = 0.0f;

            Traingle t = m_pTriangles[index];

            float x1 = t.V1.X;
            float y1 = t.V1.Y;
            float z1 = t.V1.Z;

            float x2 = t.V2.X;
            float y2 = t.V2.Y;
            float z2 = t.V2.Z;

            float x3 = t.V3.X;
            float y3 = t.V3.Y;
            float z3 = t.V3.Z;

            if (z2 == z3 && z3 == z1)
                return z2;

            float xTemp = (y1 - y2) * (z1 - z3) - (y1 - y3) * (z1 - z2);
            float yTemp = (z1 - z2) * (y1 - y3) - (z1 - z3) * (y1 - y2);

            if (xTemp != 0.0f && yTemp != 0.0f)
            {
                float xk = ((x1 - x3) * (z1 - z2) - (x1 - x2) * (z1 - z3)) / xTemp;
                float yk = ((x1 - x3) * (y1 - y2) - (x1 - x2) * (y1 - y3)) / yTemp;

                // When yk is near zero, the plane equation would divide by it, so Z is taken from
                // the line through V1 and V3 along X, or through V1 and V2 if V1 and V3 share an
                // X.
                if ((yk * yk) < 0.00001)
                {
                    float fCheckX = x1 - x3;

                    if ((fCheckX * fCheckX) > 0.00001)
                    {
                        float xz = (z1 - z3) / (x1 - x3);
                        float xc = z1 - xz * x1;

                        return xz * x + xc;

                    }
                    else
                    {
                        float xz = (z1 - z2) / (x1 - x2);
                        float xc = z1 - xz * x1;

                        return xz * x + xc;
                    }
                }

                float k = x1 + xk * y1 + yk * z1;
                nZ = (k - xk * y - x) / yk;
            }
            else
                if (xTemp == 0.0)
                {
                    float yk;

                    if (y1 != y2)
                    {
                        yk = (y2 - y1) / (z1 - z2);
                    }
                    else
                    {
                        yk = (y3 - y1) / (z1 - z3);
                    }

                    float k = y1 + yk * z1;
                    nZ = (k - y) / yk;
                }

            return nZ;
        }

        private float GetHeight_(float x, float y, int index)
        {
            float nZ = 0.0f;

            Traingle t = m_pTriangles[index];

            float x1 = t.V1.X;
            float y1 = t.V1.Y;
            float z1 = t.V1.Z;

            float x2 = t.V2.X;
            float y2 = t.V2.Y;
            float z2 = t.V2.Z;

            float x3 = t.V3.X;
            float y3 = t.V3.Y;
            float z3 = t.V3.Z;

            if (z2 == z3 && z3 == z1)
                return z2;

            float xTemp = (y1 - y2) * (z1 - z3) - (y1 - y3) * (z1 - z2);
            float yTemp = (z1 - z2) * (y1 - y3) - (z1 - z3) * (y1 - y2);

            if (xTemp != 0.0f && yTemp != 0.0f)
            {
                float xk = ((x1 - x3) * (z1 - z2) - (x1 - x2) * (z1 - z3)) / xTemp;
                float yk = ((x1 - x3) * (y1 - y2) - (x1 - x2) * (y1 - y3)) / yTemp;

                if ((yk * yk) < 0.00001)
                {
                    float fCheckX = x1 - x3;

                    if ((fCheckX * fCheckX) > 0.00001)
                    {
                        float xz = (z1 - z3) / (x1 - x3);
                        float xc = z1 - xz * x1;

                        return xz * x + xc;

                    }
                    else
                    {
                        float xz = (z1 - z2) / (x1 - x2);

                        float xc = z1 - xz * x1;

                        return xz * x + xc;
                    }
                }

                float k = x1 + xk * y1 + yk * z1;

                nZ = (k - xk * y - x) / yk;
            }
            else
                if (xTemp != 0.0f)
                {
                    float yk;

                    if (y1 != y2)
                    {
                        yk = (y2 - y1) / (z1 - z2);
                    }
                    else
                    {
                        yk = (y3 - y1) / (z1 - z3);
                    }

                    float k = y1 + yk * z1;
                    nZ = (k - y) / yk;
                }

            return nZ;
        }

        /// <summary>
        /// Allocates one float per pixel in row-major order (width * height), then rasterises.
        /// Every cell that no triangle covers stays 0.
        /// </summary>
        private void CreateHeightMap(int pixelWidth, int pixelHeight)
        {
            m_nBmpWidht = pixelWidth;
            m_nBmpHeight = pixelHeight;

            m_pHeightMatrix = new float[pixelWidth * pixelHeight];

            // Shifts the model so that its lowest Z becomes 0. The heights then stay non-negative
            // for the byte gray scale.
            if (m_LowerLeft.Z < 0)
            {
                SetZ();
            }

            DirectHeightMap();
        }


        /// <summary>
        /// Computes the axis-aligned extents over all triangles. The start values of ±1e8 are
        /// replaced by the first triangle's values.
        /// </summary>
        private void GetBoundingCube()
        {
            // find the geometry extents 
            float end = 100000000.0f;		//1*10^8
            float minz = end;		//1*10^8
            float miny = end;		//1*10^8
            float minx = end;		//1*10^8

            float tend = -100000000.0f;	//-1*10^8
            float maxz = tend;	//-1*10^8
            float maxx = tend;	//-1*10^8
            float maxy = tend;	//-1*10^8

            // recomputing the bounding area for every triangle
            for (int i = 0; i < m_nTriangleCount; i++)
            {
                Traingle t = m_pTriangles[i];

                //x
                float xmax, xmin;
                if (t.V1.X > t.V2.X)
                {
                    xmax = t.V1.X;
                    xmin = t.V2.X;
                }
                else
                {
                    xmax = t.V2.X;
                    xmin = t.V1.X;
                }
                // The middle vertex can only extend one side, because V1/V2 already give the other
                // bound.
                if (xmax < t.V3.X)
                    xmax = t.V3.X;
                else if (xmin > t.V3.X)
                    xmin = t.V3.X;

                //y
                float ymax, ymin;
                if (t.V1.Y > t.V2.Y)
                {
                    ymax = t.V1.Y;
                    ymin = t.V2.Y;
                }
                else
                {
                    ymax = t.V2.Y;
                    ymin = t.V1.Y;
                }
                if (ymax < t.V3.Y)
                    ymax = t.V3.Y;
                else if (ymin > t.V3.Y)
                    ymin = t.V3.Y;

                //z
                float zmax, zmin;
                if (t.V1.Z > t.V2.Z)
                {
                    zmax = t.V1.Z;
                    zmin = t.V2.Z;
                }
                else
                {
                    zmax = t.V2.Z;
                    zmin = t.V1.Z;
                }
                if (zmax < t.V3.Z)
                    zmax = t.V3.Z;
                else if (zmin > t.V3.Z)
                    zmin = t.V3.Z;

                // note that these are x & y of one triangle 
                // the global xmax is updated 
                // the global ymax is updated 
                if (maxx < xmax)
                    maxx = xmax;
                if (minx > xmin)
                    minx = xmin;
                if (maxy < ymax)
                    maxy = ymax;
                if (miny > ymin)
                    miny = ymin;
                if (maxz < zmax)
                    maxz = zmax;
                if (minz > zmin)
                    minz = zmin;
            }

            // ... Store results ...
            m_LowerLeft.X = minx;
            m_LowerLeft.Y = miny;
            m_LowerLeft.Z = minz;
            m_UpperRight.X = maxx;
            m_UpperRight.Y = maxy;
            m_UpperRight.Z = maxz;
        }

        /// <summary>
        /// Adds -minZ to every vertex. For example, a minimum Z of -2.5 moves every Z up by 2.5.
        /// </summary>
        private void SetZ()
        {
            float delZ = -1.0f * m_LowerLeft.Z;

            for (int i = 0; i < m_nTriangleCount; i++)
            {
                m_pTriangles[i].V1.Z += delZ;
                m_pTriangles[i].V2.Z += delZ;
                m_pTriangles[i].V3.Z += delZ;
            }
        }

        /// <summary>
        /// Converts the height buffer into a gray bitmap and a DUALIMAGE entity holding the raw
        /// heights. It also writes the height range and extents into the header.
        /// </summary>
        private void SetBmp(float max, int w, int h)
        {
            float[] heightMap = m_pHeightMatrix;
            Bitmap image = new Bitmap(w, h);

            LORDERIAHeader LORDERIAHeaderData = iEtyCreate.GetHeader();
            float fResol = Convert.ToSingle(LORDERIAHeaderData.DynamicProperties.GetProperty("resolution"));
            image.SetResolution(fResol, fResol);

            //flipping
            int j = 0;
            // The buffer is read from its end. Combined with the column mirroring in
            // DirectHeightMap, this gives output row h-1-p1 and column p2, so the model's Y axis
            // points up in the image.
            int j_ = (m_pHeightMatrix.Length - 1);

            //using LORDERIADualImage to store the data buffer
            LORDERIAEntity ety = iEtyCreate.CreateEntity(EN_EntityType.DUALIMAGE);
            LORDERIADualImage im = (LORDERIADualImage)ety;
            im.CreateBuffer(h, w);

            double fMin = double.MinValue;
            double fMax = double.MaxValue;
            //  ** computing the bitmap data and work with STLDualimage
            for (int i = 0; i < h; i++)
                for (int j1 = 0; j1 < w; j1++)
                {
                    float t = heightMap[j_--];
                    // Scales each height to 0..255. For example, with max = 2, a height of 1 gives
                    // 127 and a height of 2 gives 255.
                    byte col = (byte)(t * 255.0f / max);		// color from here
                    Color col2 = Color.FromArgb(col, col, col);

                    image.SetPixel(j1, i, col2);

                    im.DataBuffer[j++] = t;
                    //computing max and min for tellezaZ
                    if (t > fMin) fMin = t;
                    if (t < fMax) fMax = t;
                }

            LORDERIAHeaderData.DynamicProperties.AddProperty("maxHeight", fMin);
            LORDERIAHeaderData.DynamicProperties.AddProperty("minHeight", fMax);

            // The document extents are in pixels, from (0,0) to the image size.
            LORDERIAHeaderData.ExtMin.X = Convert.ToDouble(0);
            LORDERIAHeaderData.ExtMin.Y = Convert.ToDouble(0);
            LORDERIAHeaderData.ExtMax.X = Convert.ToDouble(image.Width);
            LORDERIAHeaderData.ExtMax.Y = Convert.ToDouble(image.Height);

            im.SecondPoint.X = image.Width;
            im.SecondPoint.Y = image.Height;
            im.LoadBitmapData(image);
            iEtyCreate.AddToList(ref ety);

        }

        private void debug(LORDERIADualImage image)
        {
            double fMin = double.MinValue;
            double fMax = double.MaxValue;

            for (int j1 = 0; j1 < image.DataBuffer.Length; j1++)
            {
                if (image.DataBuffer[j1] == 0d)
                {
                    MessageBox.Show("zero found at j = " + Convert.ToString(j1));
                }
            }

            for (int i = 0; i < m_nTriangleCount; i++)
            {
                Traingle t = m_pTriangles[i];

                double fMax1, fMax2;
                if (t.V1.Z > t.V2.Z)
                {
                    fMax1 = t.V1.Z;
                    fMax2 = t.V2.Z;
                }
                else
                {
                    fMax2 = t.V1.Z;
                    fMax1 = t.V2.Z;
                }
                if (fMax1 < t.V3.Z) fMax1 = t.V3.Z;
                if (fMax2 > t.V3.Z) fMax2 = t.V3.Z;

                if (fMax2 < fMax) fMax = fMax2;
                if (fMax1 > fMin) fMin = fMax1;
            }
        }
              
        /// <summary>
        /// Clears the document and then imports the file. An empty file name means the user
        /// cancelled. Exceptions are caught here, so this returns false rather than throwing.
        /// </summary>
        protected override bool ReadFile(string fileName)
		{
			bool bResult = false;

			if (iEtyCreate != null)
			{
				bool bClearedOK = iEtyCreate.ClearDocument();

				try
				{
					//if file name is an empty string, the read cancelled
					if ((fileName != "") && bClearedOK)
					{
						if (fileStreamReader != null)
							fileStreamReader.Close();
						if (File.Exists(fileName))
						{
							// This stream is only kept open. The binary data is read separately by
							// ReadSTLFile through its own FileStream.
							fileStreamReader = new StreamReader(fileName);// for STL file is binary
							// dual related
							LORDERIAHeader eh = iEtyCreate.GetHeader();
							eh.ImportFileName = fileName;

							ReadSTLFile(fileName);
							bResult = true;
						}
						else
						{
							bResult = false;
						}
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("STLReader.Read(string fName) : " + e.Message);
					bResult = false;
				}
			}
			return bResult;
		}

		/// <summary>
		/// Stream input is not supported for STL, so this always returns false.
		/// </summary>
		protected override bool ReadFile (StreamReader fileStream)
		{
            return false;
		}
        #region struct PointF
        /// <summary>
        /// A 3D point. Inside this class it hides System.Drawing.PointF, which has no Z.
        /// </summary>
        public struct PointF
        {
            public PointF(float iniX, float iniY, float iniZ)
            {
                X = iniX; Y = iniY; Z = iniZ;
            }
            public float X;
            public float Y;
            public float Z;
        };
        #endregion
        #region Struct Traingle
        /// <summary>
        /// stl file triangle struct
        /// </summary>
        public struct Traingle
        {
            public Traingle(PointF iV1, PointF iV2, PointF iV3)
            {
                V1 = iV1;
                V2 = iV2;
                V3 = iV3;
            }
            public PointF V1;
            public PointF V2;
            public PointF V3;
        };
        #endregion

    }
}
