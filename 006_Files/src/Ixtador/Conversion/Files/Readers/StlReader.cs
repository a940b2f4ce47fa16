using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Stl;
using Ixtador.Framework.Shapes;

using Factory = Ixtador.Framework.Factory;

namespace Ixtador.Conversion.Files.Readers
{
	/// <summary>
	/// Class definition for a stl file reader.
	/// </summary>
	[FileConversionComponent(ConversionType.Read, typeof(StlReader), "STL")]
	public class StlReader : FileReader, IDisposable
	{
		#region Variables

		private IxtadorPoint pointTopLeft;
		private IxtadorPoint pointBottomRight;
		private Stream fs;

		/// <summary>
		/// File information to get information about the file after read.
		/// </summary>
		private StlFileInformation fileInfo;
		private int imageHeight, imageWidth;
		private float[] heightArray;
		private bool disposed;
		#endregion


		/// <summary>
		/// Initializes a new instance of the <see cref="StlReader"/> class.
		/// </summary>
		public StlReader()
		{
			// initialize the file information
			fileInfo = new StlFileInformation();
			FileInformationInstance = fileInfo;
			pointTopLeft = new IxtadorPoint();
			pointBottomRight = new IxtadorPoint();
		}

		#region Static Functions

		/// <summary>
		/// Gets the z value of the point by using its x and y values.
		/// </summary>
		/// <param name="face">3D dimensional face object.</param>
		/// <param name="x">X value of the point</param>
		/// <param name="y">Y value of the point</param>
		/// <returns>Returns Z value of the point</returns>
		private static float GetZValue(Ixtador3DFace face, float x, float y)
		{
			float z4, y4, x4;
			float z = 0;
			float x1 = face.FirstCornerPoint.X;
			float y1 = face.FirstCornerPoint.Y;
			float z1 = face.FirstCornerPoint.Z;
			float x2 = face.SecondCornerPoint.X;
			float y2 = face.SecondCornerPoint.Y;
			float z2 = face.SecondCornerPoint.Z;
			float x3 = face.ThirdCornerPoint.X;
			float y3 = face.ThirdCornerPoint.Y;
			float z3 = face.ThirdCornerPoint.Z;

			float A = (y1 - y2) * (z1 - z3) - (y1 - y3) * (z1 - z2);
			float A1 = (z1 - z2) * (y1 - y3) - (z1 - z3) * (y1 - y2);

			if (z2 == z3)
			{
				if (z3 == z1)
				{
					return z2;
				}
			}

			if ((A != 0) && (A1 != 0))
			{
				z4 = ((x1 - x3) * (z1 - z2) - (x1 - x2) * (z1 - z3)) / A;
				y4 = ((x1 - x3) * (y1 - y2) - (x1 - x2) * (y1 - y3)) / A1;

				if (y4 * y4 < 1e-5)
				{
					if (((x1 - x3) * (x1 - x3)) > 1e-5)
					{
						float m23 = (z1 - z3) / (x1 - x3);
						float c23 = z1 - (m23 * x1);

						return ((m23 * x) + c23);
					}
						float m34 = (z1 - z2) / (x1 - x2);
						float c34 = z1 - (m34 * x1);
						return ((m34 * x) + c34);
				}
					x4 = x1 + (z4 * y1) + (y4 * z1);
					z = ((x4 - (z4 * y)) - x) / y4;
			}
			else if (A == 0)
			{
				if (y1 != y2)
				{
					y4 = (y2 - y1) / (z1 - z2);
				}
				else
				{
					y4 = (y3 - y1) / (z1 - z3);
				}

				x4 = y1 + (y4 * z1);
				z = ((x4 - y) / y4);
			}

			return z;
		}

		/// <summary>
		/// Sorts the face points according to their Y values.
		/// </summary>
		/// <param name="face">Face to be sorted</param>
		/// <param name="topLeft">Reference to a point which has smallest Y value</param>
		/// <param name="middlePoint">Reference to a point which has a Y value between largest and smallest</param>
		/// <param name="bottomRight">Reference to a point which has largest Y value</param>
		private static void SortFacePoints(Ixtador3DFace face, ref IxtadorPoint topLeft, ref IxtadorPoint middlePoint, ref IxtadorPoint bottomRight)
		{
			if (face.FirstCornerPoint.Y >= face.SecondCornerPoint.Y)
			{
				topLeft = face.SecondCornerPoint;
				bottomRight = face.FirstCornerPoint;
				middlePoint = face.ThirdCornerPoint;
			}
			else
			{
				topLeft = face.FirstCornerPoint;
				bottomRight = face.SecondCornerPoint;
				middlePoint = face.ThirdCornerPoint;
			}

			if (bottomRight.Y < face.ThirdCornerPoint.Y)
			{
				middlePoint = bottomRight;
				bottomRight = face.ThirdCornerPoint;
			}
			else if (topLeft.Y > face.ThirdCornerPoint.Y)
			{
				middlePoint = topLeft;
				topLeft = face.ThirdCornerPoint;
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Checks for the largest and smallest points in the given face.
		/// If a point is smaller than the current smallest point, then it
		/// is the smallest one. If it is greater than the current largest point
		/// it is stroed in largest. Because the z will be also effected, the
		/// smallest and largest z is also checked.
		/// </summary>
		/// <param name="face">Face to be checked</param>
		/// <param name="smallestValue">Current smallest value</param>
		/// <param name="greatestValue">Current largest value</param>
		/// <param name="offset">The point order in the face, 0 = X, 1 = Y, 2 = Z</param>
		private static void SetMinMaxValues(Ixtador3DFace face, ref float smallestValue, ref float greatestValue, int offset)
		{
			// first check for X
			float firstValue = 0, lastValue = 0;
			switch (offset)
			{
				case 0:
					// check the first and second points for que greater and smaller x values
					if (face.FirstCornerPoint.X > face.SecondCornerPoint.X)
					{
						lastValue = face.FirstCornerPoint.X;
						firstValue = face.SecondCornerPoint.X;
					}
					else
					{
						lastValue = face.SecondCornerPoint.X;
						firstValue = face.FirstCornerPoint.X;
					}


					if (lastValue < face.ThirdCornerPoint.X)
					{
						// check for last point and the greatest
						lastValue = face.ThirdCornerPoint.X;
					}
					else if (firstValue > face.ThirdCornerPoint.X)
					{
						firstValue = face.ThirdCornerPoint.X;
					}

					break;
				case 1:
					// check the first and second points for que greater and smaller y values
					if (face.FirstCornerPoint.Y > face.SecondCornerPoint.Y)
					{
						lastValue = face.FirstCornerPoint.Y;
						firstValue = face.SecondCornerPoint.Y;
					}
					else
					{
						lastValue = face.SecondCornerPoint.Y;
						firstValue = face.FirstCornerPoint.Y;
					}

					if (lastValue < face.ThirdCornerPoint.Y)
					{
						// check for last point and the greatest
						lastValue = face.ThirdCornerPoint.Y;
					}
					else if (firstValue > face.ThirdCornerPoint.Y)
					{
						firstValue = face.ThirdCornerPoint.Y;
					}

					break;
				case 2:
					// check the first and second points for que greater and smaller z values
					if (face.FirstCornerPoint.Z > face.SecondCornerPoint.Z)
					{
						lastValue = face.FirstCornerPoint.Z;
						firstValue = face.SecondCornerPoint.Z;
					}
					else
					{
						lastValue = face.SecondCornerPoint.Z;
						firstValue = face.FirstCornerPoint.Z;
					}

					if (lastValue < face.ThirdCornerPoint.Z)
					{
						// check for last point and the greatest
						lastValue = face.ThirdCornerPoint.Z;
					}
					else if (firstValue > face.ThirdCornerPoint.Z)
					{
						firstValue = face.ThirdCornerPoint.Z;
					}

					break;
			}

			if (greatestValue < lastValue)
			{
				greatestValue = lastValue;
			}

			if (smallestValue > firstValue)
			{
				smallestValue = firstValue;
			}
		}

		/// <summary>
		/// Finds the smallest and largest x, y and z values of all faces
		/// and stores them in the top left and bottom right points.
		/// </summary>
		/// <param name="faces">All faces read from the file</param>
		private void GetMinAndMax(List<Ixtador3DFace> faces)
		{
			float minX = 1e+08f;
			float minY = 1e+08f;
			float minZ = 1e+08f;
			float maxX = -1e+08f;
			float maxY = -1e+08f;
			float maxZ = -1e+08f;
			for (int index = 0; index < faces.Count; index++)
			{
				if (FileReaderContext != null && FileReaderContext.IsCanceled)
				{
					break;
				}

				Ixtador3DFace face = faces[index];
				SetMinMaxValues(face, ref minX, ref maxX, 0);
				SetMinMaxValues(face, ref minY, ref maxY, 1);
				SetMinMaxValues(face, ref minZ, ref maxZ, 2);
			}

			pointTopLeft.X = minX;
			pointTopLeft.Y = minY;
			pointTopLeft.Z = minZ;
			pointBottomRight.X = maxX;
			pointBottomRight.Y = maxY;
			pointBottomRight.Z = maxZ;
		}
		#endregion

		#region Triangle Calculations

		/// <summary>
		/// Calculates the height values for horizantal lines.
		/// Traverses the given line and calculates the heigt value of each point of the line
		/// by using the given face.
		/// </summary>
		/// <param name="face">3D dimensional face object</param>
		/// <param name="biggestHeight">Hold the largest Z value read so far</param>
		/// <param name="rowCounter">Index number of current line to be read</param>
		/// <param name="startPos">Holds the starting index of the line to be read</param>
		/// <param name="endPos">Holds the ending index of the line to be read, -1 for not defined</param>
		/// <param name="y">Holds the real Y value of the line to be read</param>
		private void SimpleWrite(Ixtador3DFace face, float biggestHeight, int rowCounter, int startPos, int endPos, float y)
		{
			int offset = 0;
			int last = -1;
			float increaseAmount = (pointBottomRight.X - pointTopLeft.X) / imageWidth;
			float x, z;
			for (int index = startPos; index <= endPos; index++)
			{
				// calculate the real x value of current index
				x = (index * increaseAmount) + pointTopLeft.X;
				z = GetZValue(face, x, y);
				if (z > biggestHeight)
				{
					biggestHeight = z;
				}
				offset = (rowCounter * imageWidth) + imageWidth - 1 - index;
				if (last < offset)
					last = offset;
				heightArray[offset] = z;
			}
		}

		/// <summary>
		/// Calculates the x value of a point which resides on a line and has the given z value.
		/// </summary>
		/// <param name="point1">First point of the line to be checked</param>
		/// <param name="point2">Second point of the line to be checked</param>
		/// <param name="zValue">Z value of the point which resides on the line</param>
		/// <returns>Returns the x value of the point</returns>
		private static float GetXValue(IxtadorPoint point1, IxtadorPoint point2, float zValue)
		{
			float x = 0;
			float x1 = point1.X;
			float z1 = point1.Z;
			float x2 = point2.X;
			float z2 = point2.Z;
			if (z2 != z1)
			{
				float m = (x2 - x1) / (z2 - z1);
				float c = x1 - (m * z1);
				x = (m * zValue) + c;
			}

			return x;
		}

		/// <summary>
		/// Calculates the height value of every pixel covered by the faces.
		/// Each face is divided at its middle point into an upper and a lower part,
		/// and every row of both parts is filled between the edges of the face.
		/// </summary>
		/// <param name="faces">List of faces to be processed</param>
		private void CalculateHeights(List<Ixtador3DFace> faces)
		{
			float firstX, secondX, x, y;
			int column, row, startColumn, startRow, endColumn, endRow;
			int offset = 0;
			float biggestHeight = -1f;
			IxtadorPoint topPoint = null;
			IxtadorPoint middlePoint = null;
			IxtadorPoint bottomPoint = null;
			int width = imageWidth;
			int height = imageHeight;
			float increaseAmountX = (pointBottomRight.X - pointTopLeft.X) / width;
			float increaseAmountY = (pointBottomRight.Y - pointTopLeft.Y) / height;
			float left = pointTopLeft.X;
			float top = pointTopLeft.Y;
			for (int index = 0; index < faces.Count; index++)
			{
				Ixtador3DFace face = faces[index];
				SortFacePoints(face, ref topPoint, ref middlePoint, ref bottomPoint);

				// the edge between the top and the bottom point
				float longSlope = (bottomPoint.X - topPoint.X) / (bottomPoint.Y - topPoint.Y);
				float longIntercept = topPoint.X - (topPoint.Y * longSlope);

				startRow = (int)(0.99f + ((topPoint.Y - top) / increaseAmountY));
				if (startRow < 0)
				{
					startRow = 0;
				}
				else if (startRow >= height)
				{
					startRow = height - 1;
				}

				endRow = (int)((middlePoint.Y - top) / increaseAmountY);
				if (endRow >= height)
				{
					endRow = height - 1;
				}

				if (endRow < 0)
				{
					endRow = 0;
				}

				// upper part, between the top and the middle point
				float difference = middlePoint.Y - topPoint.Y;
				if (difference * difference > 1e-07)
				{
					float slope = (middlePoint.X - topPoint.X) / difference;
					float intercept = topPoint.X - (topPoint.Y * slope);
					for (row = startRow; row <= endRow; row++)
					{
						y = (row * increaseAmountY) + top;
						firstX = (slope * y) + intercept;
						secondX = (longSlope * y) + longIntercept;
						if (firstX < secondX)
						{
							startColumn = (int)(0.99f + ((firstX - left) / increaseAmountX));
							endColumn = (int)((secondX - left) / increaseAmountX);
						}
						else
						{
							startColumn = (int)(0.99f + ((secondX - left) / increaseAmountX));
							endColumn = (int)((firstX - left) / increaseAmountX);
						}

						if (startColumn < 0)
						{
							startColumn = 0;
						}
						else if (startColumn >= width)
						{
							startColumn = width - 1;
						}

						if (endColumn >= width)
						{
							endColumn = width - 1;
						}
						else if (endColumn < 0)
						{
							endColumn = 0;
						}

						SimpleWrite(face, biggestHeight, row, startColumn, endColumn, y);
					}
				}

				// lower part, between the middle and the bottom point
				difference = bottomPoint.Y - middlePoint.Y;
				if (difference * difference > 1e-07)
				{
					startRow = (int)(0.99f + ((middlePoint.Y - top) / increaseAmountY));
					if (startRow < 0)
					{
						startRow = 0;
					}
					else if (startRow >= height)
					{
						startRow = height - 1;
					}

					endRow = (int)((bottomPoint.Y - top) / increaseAmountY);
					if (endRow >= height)
					{
						endRow = height - 1;
					}

					if (endRow < 0)
					{
						endRow = 0;
					}

					float slope = (bottomPoint.X - middlePoint.X) / difference;
					float intercept = middlePoint.X - (middlePoint.Y * slope);
					for (row = startRow; row <= endRow; row++)
					{
						y = (row * increaseAmountY) + top;
						firstX = (slope * y) + intercept;
						secondX = (longSlope * y) + longIntercept;
						if (firstX < secondX)
						{
							startColumn = (int)(0.99f + ((firstX - left) / increaseAmountX));
							endColumn = (int)((secondX - left) / increaseAmountX);
						}
						else
						{
							startColumn = (int)(0.99f + ((secondX - left) / increaseAmountX));
							endColumn = (int)((firstX - left) / increaseAmountX);
						}

						if (startColumn < 0)
						{
							startColumn = 0;
						}
						else if (startColumn >= width)
						{
							startColumn = width - 1;
						}

						if (endColumn >= width)
						{
							endColumn = width - 1;
						}
						else if (endColumn < 0)
						{
							endColumn = 0;
						}

						for (column = startColumn; column <= endColumn; column++)
						{
							x = (column * increaseAmountX) + left;
							float z = GetZValue(face, x, y);
							if (z > biggestHeight)
							{
								biggestHeight = z;
							}

							offset = (row * imageWidth) + imageWidth - 1 - column;
							heightArray[offset] = z;
						}
					}
				}
			}

			fileInfo.MaxDepth = biggestHeight;
		}
		#endregion

        /// <summary>
		/// Calculats heigh values for each point in the face
		/// Uses increament calculation for faster operation
		/// </summary>
		/// <param name="faces">List of faces to be processed</param>
		/// <param name="heightmapPixelWidth">Pixel width value of the heightmap image.</param>
		/// <param name="heightMapPixelHeight">Pixel height of the heightmap iamge.</param>
		/// <returns>Returns a height map shape whose points holds the height values about certain points.</returns>
		private IxtadorHeightMap ProcessFacesWithAbsoluteXY(List<Ixtador3DFace> faces, int heightmapPixelWidth, int heightMapPixelHeight)
		{
			imageWidth = heightmapPixelWidth;
			imageHeight = heightMapPixelHeight;
			heightArray = new float[heightmapPixelWidth * heightMapPixelHeight];

			// move the content to the 0,0 position
			if (pointTopLeft.Z < 0)
			{
				MoveToZero(faces);
			}

			CalculateHeights(faces);

			IxtadorHeightMap heightMap = (IxtadorHeightMap)Factory.ShapeFactory.CreateShape(IxtadorShapeType.HeightMap);
			heightMap.InitializeBuffer(heightMapPixelHeight, heightmapPixelWidth);
			heightMap.Location.X = fileInfo.ImageRealWidth;
			heightMap.Location.Y = fileInfo.ImageRealHeight;
			fileInfo.HeightMapWidth = heightmapPixelWidth;
			fileInfo.HeightMapHeight = heightMapPixelHeight;
			float[] dataBuffer = heightMap.GetDataBuffer();

			float greatestValue = float.MinValue;
			float smallestValue = float.MaxValue;
			int offset = heightArray.Length - 1;
			for (int index = 0; index < dataBuffer.Length; index++)
			{
				if (FileReaderContext != null && FileReaderContext.IsCanceled)
				{
					break;
				}

				dataBuffer[index] = heightArray[offset];
				offset--;

				if (dataBuffer[index] > greatestValue)
				{
					greatestValue = dataBuffer[index];
				}

				if (dataBuffer[index] < smallestValue)
				{
					smallestValue = dataBuffer[index];
				}

            } 

            fileInfo.MaxHeight = greatestValue;
			fileInfo.MinHeight = smallestValue;

			return heightMap;
		}

		/// <summary>
		/// Moves the whole content that loaded to 0,0 point
		/// for Z it moves to (-z+shape.Z)
		/// </summary>
		/// <param name="faces">all faces</param>
		private void MoveToZero(List<Ixtador3DFace> faces)
		{
			float z = pointTopLeft.Z * -1;
			for (int index = 0; index < faces.Count; index++)
			{
				faces[index].FirstCornerPoint.Z += z;
				faces[index].SecondCornerPoint.Z += z;
				faces[index].ThirdCornerPoint.Z += z;
			}
		}

        private int FindLastLineCount()
		{
			int totalFaceCount = 0;
			StreamReader readData = new StreamReader(fs);
			readData.BaseStream.Seek(0, SeekOrigin.Begin);
			while (!readData.EndOfStream)
			{
				string tempText = readData.ReadLine();
				if (tempText.Trim().StartsWith("facet normal", StringComparison.Ordinal))
				{
					totalFaceCount++;
				}
			}

			return totalFaceCount;

		}

		/// <summary>
		/// Reads a ASCII stl file and create all faces.
		/// </summary>
		/// <returns>Returns all faces which read from the file.</returns>
		private List<Ixtador3DFace> ReadAsciiFile()
		{
			string tempText;
			string[] values = null;
			List<Ixtador3DFace> faces = new List<Ixtador3DFace>();
			fs.Position = 0;

			StreamReader readData = new StreamReader(fs);
			string[] separator = new[] { " " };
			while (!readData.EndOfStream)
			{
				int dataCount;
				Ixtador3DFace face = (Ixtador3DFace) Factory.ShapeFactory.CreateShape(IxtadorShapeType.shape3dFace);
				tempText = readData.ReadLine();
				tempText = tempText.Trim();
				if (!tempText.StartsWith("facet normal", StringComparison.Ordinal))
				{
					if (!tempText.StartsWith("outer loop", StringComparison.Ordinal))
					{
						continue;
					}

					dataCount = 0;
					while (dataCount < 3 || !readData.EndOfStream)
					{
						tempText = readData.ReadLine();
						tempText = tempText.Trim();
						if (tempText.StartsWith("endloop", StringComparison.Ordinal))
						{
							faces.Add(face);
							break;
						}

						tempText = tempText.Substring(6);
						values = tempText.Split(separator, StringSplitOptions.RemoveEmptyEntries);
						if (values.Length == 3)
						{
							switch (dataCount)
							{
								case 0:
									face.FirstCornerPoint = new IxtadorPoint();
									face.FirstCornerPoint.X = Convert.ToSingle(values[0], CultureInfo.InvariantCulture.NumberFormat);
									face.FirstCornerPoint.Y = Convert.ToSingle(values[1], CultureInfo.InvariantCulture.NumberFormat);
									face.FirstCornerPoint.Z = Convert.ToSingle(values[2], CultureInfo.InvariantCulture.NumberFormat);
									break;
								case 1:
									face.SecondCornerPoint = new IxtadorPoint();
									face.SecondCornerPoint.X = Convert.ToSingle(values[0], CultureInfo.InvariantCulture.NumberFormat);
									face.SecondCornerPoint.Y = Convert.ToSingle(values[1], CultureInfo.InvariantCulture.NumberFormat);
									face.SecondCornerPoint.Z = Convert.ToSingle(values[2], CultureInfo.InvariantCulture.NumberFormat);
									break;
								case 2:
									face.ThirdCornerPoint = new IxtadorPoint();
									face.ThirdCornerPoint.X = Convert.ToSingle(values[0], CultureInfo.InvariantCulture.NumberFormat);
									face.ThirdCornerPoint.Y = Convert.ToSingle(values[1], CultureInfo.InvariantCulture.NumberFormat);
									face.ThirdCornerPoint.Z = Convert.ToSingle(values[2], CultureInfo.InvariantCulture.NumberFormat);
									break;
							}

							dataCount++;
						}
					}
				}

				if ((values != null) && (values.Length != 3))
				{
					break;
				}
			}

			return faces;
		}


		/// <summary>
		/// Reads a Binary stl file and create all faces.
		/// </summary>
		/// <returns>Returns all faces which read from the file.</returns>
		private List<Ixtador3DFace> ReadBinaryFile()
		{
			int bufferSize = 1049600;
			int lineByteLength = 50;
			int loopCount = 0;

			byte[] bytes = new byte[bufferSize];

			MemoryStream buffer = null;
			BinaryReader br = null;

			BinaryReader info = new BinaryReader(fs);
			fs.Seek(80, SeekOrigin.Begin);
			int totalFaceCount = info.ReadInt32();

			// the header count can not exceed the faces the stream actually holds
			long availableFaceCount = (fs.Length - fs.Position) / lineByteLength;
			if (availableFaceCount < 0)
			{
				availableFaceCount = 0;
			}

			availableFaceCount = Math.Min(availableFaceCount, int.MaxValue / lineByteLength);
			if (totalFaceCount < 0 || totalFaceCount > availableFaceCount)
			{
				totalFaceCount = (int)availableFaceCount;
			}

			List<Ixtador3DFace> faces = new List<Ixtador3DFace>(totalFaceCount);

			int byteCountToRead = lineByteLength * totalFaceCount;
			int loopCountRemaining = (byteCountToRead / bufferSize) + 1;
			int dataLength = bufferSize;
			for (int i = loopCountRemaining; i > 0; i--)
			{
				if (i == 1)
				{
					dataLength = byteCountToRead % bufferSize;
				}

				fs.Read(bytes, 0, dataLength);

				try
				{
					buffer = new MemoryStream(bytes);
					using (br = new BinaryReader(buffer))
					{
						buffer = null;
						for (int idx = 0; idx < dataLength; idx += 50)
						{
							Ixtador3DFace face = (Ixtador3DFace) Factory.ShapeFactory.CreateShape(IxtadorShapeType.shape3dFace);
							// skip the facet normal
							br.ReadBytes(12);
							face.FirstCornerPoint = new IxtadorPoint();
							face.FirstCornerPoint.X = br.ReadSingle();
							face.FirstCornerPoint.Y = br.ReadSingle();
							face.FirstCornerPoint.Z = br.ReadSingle();
							face.SecondCornerPoint = new IxtadorPoint();
							face.SecondCornerPoint.X = br.ReadSingle();
							face.SecondCornerPoint.Y = br.ReadSingle();
							face.SecondCornerPoint.Z = br.ReadSingle();
							face.ThirdCornerPoint = new IxtadorPoint();
							face.ThirdCornerPoint.X = br.ReadSingle();
							face.ThirdCornerPoint.Y = br.ReadSingle();
							face.ThirdCornerPoint.Z = br.ReadSingle();
							// skip the attribute byte count
							br.ReadUInt16();
							faces.Add(face);
							loopCount++;
                        }
                    }
                }
				finally
				{
					if (buffer != null)
					{
						buffer.Dispose();
                    }
                }
            }

			info.Close();

			return faces;
		}

		/// <summary>
		/// Read the last line of the given file stream
		/// </summary>
		/// <param name="readData"></param>
		/// <returns></returns>
		private static string ReadLastLine(StreamReader readData)
		{
			int i = -1;
			string returnVal = string.Empty;
			while (!readData.EndOfStream)
			{
				returnVal = readData.ReadLine();
				i++;
			}

			return returnVal;
		}

		/// <summary>
		/// Is the file ascii
		/// </summary>
		/// <returns></returns>
		private bool IsAscii()
		{
			var reader = new StreamReader(fs);
			string firstLine = reader.ReadLine();
			string middleLine = reader.ReadLine();

			if (string.IsNullOrEmpty(firstLine) || middleLine == null) return false;

			// skip empty lines
			while (string.IsNullOrEmpty(middleLine.Trim()) && !reader.EndOfStream) middleLine = reader.ReadLine();



			string lastLine = ReadLastLine(reader);
			bool firstAsString = firstLine.Trim().StartsWith("solid", true, CultureInfo.InvariantCulture);
			bool secondAsString = middleLine.Trim().StartsWith("facet normal", true, CultureInfo.InvariantCulture);

			bool lastAsString = lastLine.Trim().StartsWith("endsolid", true, CultureInfo.InvariantCulture);


			if (firstAsString)
				if (secondAsString)
					if (lastAsString)
					{
						return true;
                    }
			return false;
        }



		/// <summary>
		/// read the stl file contents into a list of 3d faces
		/// </summary>
		/// <returns></returns>
		private List<Ixtador3DFace> readStl()
		{
			if (IsAscii())
			{
				// read the ascii file
				return ReadAsciiFile();
			}
			// read the binary file
			return ReadBinaryFile();
		}

		/// <summary>
		/// Creates the reader setting with the default laser space and the file size.
		/// </summary>
		/// <returns></returns>
		private StlReaderSetting GetReaderSetting()
		{
			var setting = new StlReaderSetting();
            fileInfo.LaserSpaceMin = new IxtadorPoint(0, 0);
			fileInfo.LaserSpaceMax = new IxtadorPoint(6f, 6f);
			float minWidth = fileInfo.LaserSpaceMin.X;
			float maxWidth = fileInfo.LaserSpaceMax.X;
			float minHeight = fileInfo.LaserSpaceMin.Y;
			float maxHeight = fileInfo.LaserSpaceMax.Y;
			setting.MaxHeight = maxWidth;
			setting.MaxWidth = maxHeight;
			setting.MinHeight = minWidth;
			setting.MinWidth = minHeight;
			setting.StlFileHeight = fileInfo.FileHeight;
			setting.StlFileWidth = fileInfo.FileWidth;
			return setting;
		}


		/// <summary>
		/// The splitting of a read file into 3d faces
		/// </summary>
		private void ProcessFile()
		{
			var faces = readStl();
			if (faces != null)
			{
				// process all the faces and get the min/max x/y/z
				GetMinAndMax(faces);
				var fileWidth = pointBottomRight.X - pointTopLeft.X;
				var fileHeight = pointBottomRight.Y - pointTopLeft.Y;
				// how thick is the object
				float fileZHeight = pointBottomRight.Z - pointTopLeft.Z;

				// fill in all details
				fileInfo.FileHeight = fileHeight;
				fileInfo.FileWidth = fileWidth;
				fileInfo.FileZHeight = fileZHeight;

				//Stl Reader Asks for user inputs before reading the file.
				var settings = GetReaderSetting();
				ReaderSettingRequestingEventArgs args = new ReaderSettingRequestingEventArgs();
				args.ReaderSettingInstance = settings;
				OnReaderSettingRequesting(args);
				settings = (StlReaderSetting) args.ReaderSettingInstance;

				float imageWidth = settings.ImageWidth;
				float imageHeight = settings.ImageHeight;
				fileInfo.ImageRealHeight = imageHeight;
				fileInfo.ImageRealWidth = imageWidth;

				fileInfo.Resolution = settings.Resolution;

				// read as a height map
				if (settings.OutputAsHeightMap)
				{
					IxtadorHeightMap heightMap = ProcessFacesWithAbsoluteXY(faces, ((int)(settings.Resolution * imageWidth)), ((int)(settings.Resolution * imageHeight)));
					DocumentOfShapes.LayerList[0].AddShapes(heightMap);
				}
				else
				{
					foreach (Ixtador3DFace face in faces)
					{
						if (FileReaderContext != null && FileReaderContext.IsCanceled)
						{
							break;
                        }
						DocumentOfShapes.LayerList[0].AddShapes(face);
                    }
                }
                
				
            }
        }


		/// <summary>
		/// Reads the program file and analyzes the context.
		/// Creates necessary shapes.
		/// </summary>
		private bool Process()
		{
			bool result = true;
			bool error = false;
			if (DocumentOfShapes != null)
			{
				IxtadorLayer mainLayer = new IxtadorLayer();
				mainLayer.LayerName = "MainLayer";
				DocumentOfShapes.LayerList.Add(mainLayer);
				try
				{
					ProcessFile();
					if (!error)
					{
						result = true;
					}
				}
				catch (IOException)
				{
					throw;
				}
			}

			// close the file
			if (fs != null)
			{
				fs.Close();
			}

			return result;
        }

        #region Readers

        /// <summary>
        /// Reads a file
        /// </summary>
        /// <param name="filePath">specified file path is read</param>
        protected override bool ReadFile(string filePath)
		{
			bool returnVal = false;
			// check if file already opened then close the previous one to release resources
			if (fs != null)
			{
				fs.Close();
			}

			if (File.Exists(filePath))
			{
				fs = File.OpenRead(filePath);
				returnVal = Process();
				fs.Close();
			}
			return returnVal;
		}

		/// <summary>
		/// Reads from the given stream.
		/// </summary>
		/// <param name="stream">Cached object stream other than file system.</param>
		protected override bool ReadFile(Stream stream)
		{
			bool returnVal = false;
			// check if file already opened then close the previous one to release resources
			if (fs != null)
			{
				fs.Close();
			}

			fs = stream;

			returnVal = Process();
			fs.Close();
			return returnVal;
		}
        #endregion

        /// <summary>
        /// Releases resources that used by this object
        /// </summary>
        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(Boolean disposing)
		{
			if (!disposed)
			{
				if (disposing && fs != null)
				{
					fs.Dispose();
				}
			}
			disposed = true;
		}
	}
}
