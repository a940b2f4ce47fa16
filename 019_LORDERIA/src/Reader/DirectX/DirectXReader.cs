/*
 * Imports the first mesh of a text-format DirectX file as polylines, one per face. The reader
 * copies the lines from the Mesh header to the next brace, strips them down to numbers and
 * separators, and splits the result at the first ";;" into a vertex list and a face list. Each
 * face becomes a polyline closed back to its first vertex and is handed to iEtyCreate. The
 * vertices field, cleared at the start of each read, links GetVertices to ReadEntityPolyLines.
 * ReadComplete always follows, setting header extents and closing the reader.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using LORDERIA;
using LORDERIA.ObjectLibrary;
using System.Text.RegularExpressions;

namespace LORDERIA.Reader.DirectX
{
	/// <summary>
	/// Reads the mesh of a text-format DirectX file into the document.
	/// </summary>
	public class DirectXReader : FileReader 
	{
		string directXFileName;

		StreamReader fileStreamReader;
		string fileContentForMesh;

		/// <summary>
		/// An empty stream makes ReadLine return null; the resulting exception is only logged, and
		/// the finally block still completes the read.
		/// </summary>
		public void ReadDirectXFile()
		{
			try
			{
				bool ret = true;
				
				string headerLine = fileStreamReader.ReadLine();
				if (headerLine.IndexOf("txt") < 0)
				{
					ret = false;
				}

				if (ret)
				{
					vertices.Clear();
					ReadInMeshOnly();
					Unravel(GetMeshASCII());
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("DirectXReader.ReadDirectXFile() : " + ex.Message);
			}
			finally
			{
				ReadComplete();
			}
		}

		/// <summary>
		/// Copying starts at the first line whose trimmed text begins with "Mesh". The first line
		/// with a brace past column 0 becomes the head. The end test runs before the head test, so
		/// the head line does not stop the loop, while the next such brace line stops it after
		/// being appended. For "Mesh {", "2;", "MeshNormals {" all three lines are kept.
		/// </summary>
		private void ReadInMeshOnly()
		{
			StringBuilder content = new StringBuilder();
			bool end = false;
			bool meshFound = false;
			bool meshHead = false;
			string line = fileStreamReader.ReadLine();

			while (line != null &&  !end)
			{
				if (meshHead == false && line.Trim().StartsWith("Mesh"))
				{
					meshFound = true;
				}

				if (meshHead == true && (line.IndexOf("{") > 0 || line.IndexOf("}") > 0))
				{
					end = true;
				}

				if (meshFound && meshHead == false && line.IndexOf("{") > 0)
				{
					meshHead = true;
				}

				if (meshFound)
				{
					content.Append(line + "\n");
				}

				line = fileStreamReader.ReadLine();
			}

			fileContentForMesh = content.ToString();
		}

		/// <summary>
		/// Entities from every layer go to LORDERIAUtility.FindExtents with starting points (0,0)
		/// and (100,100), and those two points then become ExtMin and ExtMax.
		/// </summary>
		void SetHeader()
		{
			LORDERIAHeader header = iEtyCreate.GetHeader();

			LORDERIAPointEx extentMin = new LORDERIAPointEx(0, 0);
			LORDERIAPointEx extentMax = new LORDERIAPointEx(100, 100);

			ArrayList layerList = iDocAccess.GetObjectList(EN_ListType.LAYER);
			ArrayList clonedList = new ArrayList();
			foreach (LORDERIALayer layer in layerList)
			{
				if (layer.EntityList.Count > 0)
				{
					clonedList.AddRange(layer.EntityList);
				}
			}

			LORDERIAUtility.FindExtents(clonedList, extentMin, extentMax);
			header.ExtMin = extentMin;
			header.ExtMax = extentMax;
		}

		/// <summary>
		/// The first pattern keeps the Mesh header through the next brace after its opening one.
		/// Stripping letters and braces and collapsing whitespace then turns "Mesh {\n 2;\n" into "
		/// 2; ". With no mesh found the content is "", so the result is "" too.
		/// </summary>
		string GetMeshASCII()
		{
			string outPut;

			try
			{
				if (fileContentForMesh == null)
					outPut = "";

				else
				{
					string inputText = fileContentForMesh;

					string matchEx = @"^\s*\bMesh\b[^{}]*?{[^{}]*[{}]";
					Regex rgx = new Regex(matchEx, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
					inputText = rgx.Match(inputText).ToString();

					matchEx = @"[(//|#)].*\s";
					rgx = new Regex(matchEx);
					inputText = rgx.Replace(inputText, "");

					matchEx = @"[a-z{}]";
					rgx = new Regex(matchEx, RegexOptions.IgnoreCase);
					inputText = rgx.Replace(inputText, "");

					matchEx = @"\s+";
					rgx = new Regex(matchEx);
					inputText = rgx.Replace(inputText, " ");

					outPut = inputText;
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return outPut;				
		}

		/// <summary>
		/// The first ";;" ends the vertex list. The face text starts after it and drops the
		/// string's last character. With no ";;", or one at position 0, nothing is read.
		/// </summary>
		void Unravel(string ravelled)
		{
			int startPos;

			// Extract the vertex information
			startPos = ravelled.IndexOf(";;");

			if (startPos > 0)
			{
				string vertexDetails;
				string faceDetails;

				vertexDetails = ravelled.Substring(0,startPos);
				GetVertices(vertexDetails);

				faceDetails = ravelled.Substring(startPos+2,ravelled.Length - (startPos + 3));
				GetFaces(faceDetails);
			}
		}

		ArrayList vertices = new ArrayList();

		/// <summary>
		/// Format is "count;x;y;z;,x;y;z;,...".
		/// </summary>
		void GetVertices(string verticesText)
		{
			float[] xyz = new float[3];
			int verticesCount;
			int positionFirst;
			int count;
			int xyzCount;
			int nextPosition;
			string vCoOrdText;

			positionFirst = verticesText.IndexOf(";");
			verticesCount = int.Parse(verticesText.Substring(0,positionFirst));

			nextPosition = positionFirst + 1;
			for (count = 0; count < verticesCount; count++)
			{
				for (xyzCount = 0; xyzCount < 3; xyzCount++)
				{
					positionFirst = verticesText.IndexOf(";",nextPosition);
					// sometimes when the file is generated semi-colon is missed
					// for last coordinte
					int len1;
					if (positionFirst > 0)
						len1 = positionFirst - nextPosition;
					else
						len1 = verticesText.Length - nextPosition;

					vCoOrdText = verticesText.Substring(nextPosition,len1);
					xyz[xyzCount] = (float) Convert.ToDouble(vCoOrdText);
					nextPosition = positionFirst + 1;
				}

				LORDERIAVertex newVertex = new LORDERIAVertex(xyz[0],xyz[1],xyz[2]);
				vertices.Add(newVertex);
				nextPosition ++;
			}
		}

		/// <summary>
		/// Each face is "n;" followed by n indices separated by commas. An index ends at the nearer
		/// of ";," and ",", or at ";;" when no comma is left, and the increment after a face steps
		/// over the comma between faces.
		/// </summary>
		void GetFaces(string faceText)
		{
			LORDERIAEntity newEntity = null;
			int positionFirst;
            int facesCount;
			int verticeCount;
			int count;
			int vertCount;
			int [] verticePosition;
			int nextPosition;
			string vTotalText;
			string vPositionText;
     
			positionFirst = faceText.IndexOf(";");
			facesCount =int.Parse(faceText.Substring(0,positionFirst));
			nextPosition = positionFirst+1;

			for (count = 0; count < facesCount; count++)
			{
				positionFirst = faceText.IndexOf(";",nextPosition);
				vTotalText = faceText.Substring(nextPosition,positionFirst-nextPosition);

				verticeCount = int.Parse(vTotalText);
				verticePosition = new int[verticeCount];

				nextPosition = positionFirst +1;

				for (vertCount = 0; vertCount < verticeCount; vertCount++)
				{
					
					positionFirst = faceText.IndexOf(";,",nextPosition);
					
					if (positionFirst == -1 || positionFirst > faceText.IndexOf(",",nextPosition))
					{
						positionFirst = faceText.IndexOf(",",nextPosition);
						
						if (positionFirst == -1)
							positionFirst = faceText.IndexOf(";;",nextPosition);
					}
					
					int len = positionFirst - nextPosition;
					vPositionText = faceText.Substring(nextPosition,len);
					int pos = int.Parse(vPositionText);
					verticePosition[vertCount] = pos; 
					nextPosition = positionFirst + 1;	
				}
				newEntity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
				ReadEntityPolyLines(ref newEntity,verticePosition);
				iEtyCreate.AddToList(ref newEntity);
				nextPosition ++;
			}
		}

		/// <summary>
		/// An index outside the vertices list throws, and the throw is only logged, so GetFaces
		/// still adds the entity with the vertices gathered so far.
		/// </summary>
		private void ReadEntityPolyLines(ref LORDERIAEntity entity, int[] verticePosition)
		{
			try
			{
				LORDERIAPolyLine plnTemp = (LORDERIAPolyLine)entity;

				if (verticePosition.Length > 0)
				{
					for (int count = 0 ; count < verticePosition.Length; count ++)
					{
						int verticeLocation = verticePosition[count];
						LORDERIAPointEx point1 = ((LORDERIAVertex)vertices[verticeLocation]).Vertex;
						LORDERIAVertex newVertex = new LORDERIAVertex(point1.X,point1.Y,point1.Z);
						plnTemp.AddVertex(ref newVertex);
					}
					LORDERIAPointEx point2 = ((LORDERIAVertex)vertices[verticePosition[0]]).Vertex;
					LORDERIAVertex newVertex1 = new LORDERIAVertex(point2.X, point2.Y, point2.Z);
					plnTemp.AddVertex(ref newVertex1);

				}
			}
			catch (Exception e)
			{
				Console.WriteLine("DirectXReader.ReadEntityPolyLines() : " + e.Message);
			}
		}

		void ReadComplete()
		{
			SetHeader();
			// This also closes a reader handed in through the StreamReader overload.
			if (fileStreamReader != null)
				fileStreamReader.Close();

			iEtyCreate.ReadComplete();
		}

		/// <summary>
		/// Returns false when iEtyCreate is null, the name is empty, ClearDocument fails or the
		/// file is absent. Once the file is opened it returns true even if parsing failed, since
		/// ReadDirectXFile logs its own exceptions.
		/// </summary>
		protected override bool ReadFile(string fileName)
		{
			bool ret = false;

			if (iEtyCreate != null)
			{
				directXFileName = fileName;

				bool isCleared = iEtyCreate.ClearDocument();
				try
				{
					if (fileName != "" && isCleared == true)
					{
						if(fileStreamReader != null)
							fileStreamReader.Close();

						if (System.IO.File.Exists(fileName)== true)
						{
							fileStreamReader = new StreamReader(fileName,System.Text.Encoding.Default);
							LORDERIAHeader header = iEtyCreate.GetHeader();
							header.ImportFileName = directXFileName;

							ReadDirectXFile();
							ret = true;
						}
						else
						{
							ret = false;
						}
					}
				}
				catch(Exception e)
				{
					Console.WriteLine("DirectXReader.Read(string fName) : " + e.Message);
					ret = false;
				}
			}

			return ret ;
		}

		/// <summary>
		/// Unlike the file-name overload, this does not clear the document first, and it returns
		/// true for any non-null stream.
		/// </summary>
		protected override bool ReadFile(StreamReader fileStream)
		{
			bool ret = false;
			if (fileStreamReader != null)
				fileStreamReader.Close();

			if (fileStream != null)
			{
				fileStreamReader = fileStream;
				iEtyCreate.GetHeader();

				ReadDirectXFile();
				ret = true;				
			}
			return ret;
		}
	}
}
