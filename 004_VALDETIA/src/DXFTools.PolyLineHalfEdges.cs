/*
 * Turns closed polylines into offset outlines and serializes polyline fields. It also defines sort
 * orders for edges and edge vertices, and a half-edge mesh built from exploded line entities or
 * from rectangular grids. CreateHalfEdge and the GridInitialise overloads only create paired
 * half-edges and shared vertices. Restructure then links next and previous around each vertex,
 * groups half-edges into faces, and moves the outer face to index 0. The face queries, the polygon
 * exports and IsEdgeOnOuterFace rely on that ordering. The mesh can also be written to and reread
 * from XML, where every link is stored as a list index.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace VALDETIA
{
	internal partial class DXFTools
	{
		public partial class LORDERIAPolyLine : LORDERIAEntity
		{
			/// <summary>
			/// Builds a closed polyline lying offsetVal away from polEty. Each segment is shifted
			/// along its normal, then consecutive shifted segments are joined at each original
			/// corner, either by their intersection point or by an arc. Consecutive vertices must
			/// differ, because each segment length is used as a divisor.
			/// </summary>
			private LORDERIAPolyLine CalculateOffsetPolyLine(LORDERIAPolyLine polEty, double offsetVal)
			{
				LORDERIAPolyLine offsetPoly = new LORDERIAPolyLine();
				offsetPoly.Flag = 1;
				ArrayList offsetLines = new ArrayList();
				LORDERIAVertex newVertex = new LORDERIAVertex();
				LORDERIAArc cornerArc = new LORDERIAArc();
				LORDERIAPointEx cornerPoint = new LORDERIAPointEx();
				LORDERIALine prevLine;

				// shift every segment along its normal
				for (int i = 0; i < polEty.VerticesNo; i++)
				{
					LORDERIAPointEx startPt = (LORDERIAPointEx)((LORDERIAVertex)polEty.verticesInfo[i]).Vertex.Clone();
					// The modulo wraps the last vertex back to the first, so the polyline is
					// always treated as closed.
					LORDERIAPointEx endPt = (LORDERIAPointEx)((LORDERIAVertex)polEty.verticesInfo[(i + 1) % polEty.VerticesNo]).Vertex.Clone();
					double dx = endPt.X - startPt.X;
					double dy = endPt.Y - startPt.Y;
					double length = Math.Sqrt(dx * dx + dy * dy);
					dx /= length;
					dy /= length;
					// (-dy, dx) is the normal to the left of the travel direction, so a positive
					// offset moves left. Example: segment (0,0)->(4,0) gives dx=1, dy=0, normal
					// (0,1), and offset 2 moves it to y=2.
					double normalX = -dy;
					double normalY = dx;
					startPt.X += offsetVal * normalX;
					startPt.Y += offsetVal * normalY;
					endPt.X += offsetVal * normalX;
					endPt.Y += offsetVal * normalY;
					offsetLines.Add(new LORDERIALine() { StartPoint = startPt, EndPoint = endPt });
				}

				// join the shifted segments at their corners
				prevLine = (LORDERIALine)offsetLines[offsetLines.Count - 1];
				// prevLine starts as the last shifted segment, so corner i is where segment i-1
				// meets segment i, including the wrap-around corner at vertex 0.
				for (int i = 0; i < offsetLines.Count; i++)
				{
					LORDERIALine currLine = (LORDERIALine)offsetLines[i];
					LORDERIAPointEx intersection = new LORDERIAPointEx();
					// An INNER result means the two shifted segments cross each other, and that
					// crossing point becomes the new corner vertex.
					if (LORDERIAUtility.CheckLineIntersection(prevLine.StartPoint, prevLine.EndPoint, currLine.StartPoint, currLine.EndPoint, intersection) == EN_IntersectionPoint.INNER)
					{
						newVertex = new LORDERIAVertex();
						newVertex.Vertex = intersection;
						offsetPoly.AddVertex(ref newVertex);
					}
					else
					{
						// Measures how far the point filled in by CheckLineIntersection lies from
						// the original, unshifted corner.
						cornerPoint = ((LORDERIAVertex)polEty.verticesInfo[i % polEty.VerticesNo]).Vertex;
						double distance = Math.Sqrt((cornerPoint.X - intersection.X) * (cornerPoint.X - intersection.X) + (cornerPoint.Y - intersection.Y) * (cornerPoint.Y - intersection.Y));
						// The threshold is 1.1 times the offset magnitude. Example: offsetVal -2
						// gives 2.2, so a corner point 2.83 away is replaced by an arc of radius 2
						// around the original corner.
						if (distance > Math.Abs(offsetVal) + Math.Abs(offsetVal * 0.1))
						{
							// A single arc object is reused for every corner, and only its fields
							// are overwritten before each ArcToPolyLine call.
							cornerArc.CenterPoint = (LORDERIAPointEx)cornerPoint.Clone();
							cornerArc.Radius = Math.Abs(offsetVal);
							double prevAngle = Math.Atan2(prevLine.EndPoint.Y - cornerPoint.Y, prevLine.EndPoint.X - cornerPoint.X);
							double currAngle = Math.Atan2(currLine.StartPoint.Y - cornerPoint.Y, currLine.StartPoint.X - cornerPoint.X);
							// The arc runs from the end of the previous segment to the start of
							// the current one. Its vertices are added directly, without AddVertex.
							if (offsetVal < 0)
							{
								cornerArc.StartParam = prevAngle;
								cornerArc.EndParam = currAngle;
								LORDERIAPolyLine arcPoly = ArcToPolyLine(cornerArc);
								offsetPoly.verticesInfo.AddRange(arcPoly.verticesInfo);
							}
							else
							{
								// For positive offsets the arc is built from the current angle to
								// the previous one. It is then reversed in place, so its vertices
								// are still added in previous-to-current order along the outline.
								cornerArc.StartParam = currAngle;
								cornerArc.EndParam = prevAngle;
								LORDERIAPolyLine arcPoly = ArcToPolyLine(cornerArc);
								arcPoly.verticesInfo.Reverse();
								offsetPoly.verticesInfo.AddRange(arcPoly.verticesInfo);
							}
						}
						else
						{
							// If the corner point lies close enough to the original vertex, it is
							// kept as a sharp corner.
							newVertex = new LORDERIAVertex();
							newVertex.Vertex = intersection;
							offsetPoly.AddVertex(ref newVertex);
						}
					}
					prevLine = currLine;
				}
				return offsetPoly;
			}

			/// <summary>
			/// The output list is assigned to obj before the calculation runs, so the caller
			/// receives it whatever CalculateOffset returns.
			/// </summary>
			public bool Offset(double offsetVal, out object obj)
			{
				ArrayList offsetList = new ArrayList();
				obj = offsetList;
				return CalculateOffset(offsetVal, offsetList);
			}

			/// <summary>
			/// Each key written here must match the key the deserializing constructor reads.
			/// </summary>
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData(info, context);
				info.AddValue("polyCurveType", curveTypeVal);
				info.AddValue("polyEndWidth", endWidthVal);
				info.AddValue("polyFlag", plFlag);
				info.AddValue("polyStartWidth", startWidthVal);
				info.AddValue("polyVertices", verticesInfo);
			}

			protected LORDERIAPolyLine(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				// Data saved before FirstModifiedVersion is not read, and those fields keep their
				// initial values.
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					curveTypeVal = info.GetInt32("polyCurveType");
					endWidthVal = info.GetDouble("polyEndWidth");
					plFlag = info.GetInt32("polyFlag");
					startWidthVal = info.GetDouble("polyStartWidth");
					verticesInfo = (ArrayList)info.GetValue("polyVertices", typeof(ArrayList));
				}
			}
		}

		/// <summary>
		/// Sorts edge vertices by Index. Ties are broken by position along the first argument's
		/// edge direction: ascending X for INCREASING, descending X for DECREASING, descending Y
		/// for PARALLELDOWN and ascending Y for PARALLELUP. Any other direction leaves a tie at 0.
		/// </summary>
		public class EdgeVertexComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				EdgeVertex edgeVertex1 = (EdgeVertex)x;
				EdgeVertex edgeVertex2 = (EdgeVertex)y;
				int result = edgeVertex1.Index.CompareTo(edgeVertex2.Index);
				if (result == 0)
				{
					switch (edgeVertex1.Edge.Direction)
					{
						case EN_EdgeDirection.INCREASING:
							result = edgeVertex1.Vertex.Vertex.X.CompareTo(edgeVertex2.Vertex.Vertex.X);
							break;
						case EN_EdgeDirection.DECREASING:
							result = -edgeVertex1.Vertex.Vertex.X.CompareTo(edgeVertex2.Vertex.Vertex.X);
							break;
						case EN_EdgeDirection.PARALLELDOWN:
							result = -edgeVertex1.Vertex.Vertex.Y.CompareTo(edgeVertex2.Vertex.Vertex.Y);
							break;
						case EN_EdgeDirection.PARALLELUP:
							result = edgeVertex1.Vertex.Vertex.Y.CompareTo(edgeVertex2.Vertex.Vertex.Y);
							break;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Orders edges by their bounding box, comparing minimum X first, then maximum X, then
		/// minimum Y, then maximum Y. The first difference decides.
		/// </summary>
		public class EdgeComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// The cast to PolyLineEdge means every item being compared must be that type, or
				// the cast throws.
				LORDERIALine edge1 = (PolyLineEdge)x;
				LORDERIALine edge2 = (PolyLineEdge)y;
				double minX1 = Math.Min(edge1.StartPoint.X, edge1.EndPoint.X);
				double minX2 = Math.Min(edge2.StartPoint.X, edge2.EndPoint.X);
				int result = minX1.CompareTo(minX2);
				if (result == 0)
				{
					double maxX1 = Math.Max(edge1.StartPoint.X, edge1.EndPoint.X);
					double maxX2 = Math.Max(edge2.StartPoint.X, edge2.EndPoint.X);
					result = maxX1.CompareTo(maxX2);
					if (result == 0)
					{
						double minY1 = Math.Min(edge1.StartPoint.Y, edge1.EndPoint.Y);
						double minY2 = Math.Min(edge2.StartPoint.Y, edge2.EndPoint.Y);
						result = minY1.CompareTo(minY2);
						if (result == 0)
						{
							double maxY1 = Math.Max(edge1.StartPoint.Y, edge1.EndPoint.Y);
							double maxY2 = Math.Max(edge2.StartPoint.Y, edge2.EndPoint.Y);
							result = maxY1.CompareTo(maxY2);
						}
					}
				}
				return result;
			}
		}

    #region HalfEdgeMesh

		/// <summary>
		/// vert is the head of the half-edge and pair.vert is its tail. pair always points back to
		/// this half-edge. next, previous and face are set only by Restructure or LoadMeshFile.
		/// </summary>
		public class HalfEdge: IComparable
		{
			public HEVertex vert;
			public HalfEdge pair;
			public HEFace face;
			public HalfEdge previous;
			public HalfEdge next;

			/// <summary>
			/// The direction of travel from the tail to the head, in radians within [-π, π].
			/// </summary>
			public double Angle
			{
				get {return Math.Atan2(vert.y - pair.vert.y, vert.x - pair.vert.x);}
			}
        
			public string prop
			{
				// Shows the tail, then the head, as "(x,y)  (x,y)".
				get {return "(" + pair.vert.prop + ")  (" + vert.prop + ")";}
			}

			/// <summary>
			/// Compares in reverse, so sorting orders half-edges by descending angle, which is
			/// clockwise order around a shared tail.
			/// </summary>
			public int CompareTo(Object obj)
			{
				HalfEdge eg = (HalfEdge)obj;
				return eg.Angle.CompareTo(Angle);
			}
		}
      
		public class HEVertex
		{
			public double x = 0;
			public double y = 0;
			/// <summary>
			/// Holds a half-edge whose head is this vertex. Where a vertex is assigned several
			/// times, the last assignment wins.
			/// </summary>
			public HalfEdge edge;

			public string prop
			{
				get {return x.ToString() + "," + y.ToString();}
			}
		}

		public class HEFace
		{
			public HalfEdge edge;
		}

    [Serializable]
		public partial class HalfEdgeStructure
		{
			/// <summary>
			/// Once Restructure has run, faces[0] is taken as the outer face. IsEdgeOnOuterFace,
			/// GetMeshPolygons and GetPolygons depend on this.
			/// </summary>
			private ArrayList faces = new ArrayList();
			private ArrayList vertices = new ArrayList();
			private ArrayList edges = new ArrayList();

			/// <summary>
			/// Passed through the tolerance constructor, which sets it before any vertex is
			/// matched.
			/// </summary>
			private double tolerance = 0.00000001;

			public ArrayList FaceList
			{
				get 
				{return faces;}
			}
			public ArrayList EdgeList
			{
				get {return edges;}
			}
			public ArrayList VertexList
			{
				get {return vertices;}
			}
      
			#region Constructor

      /// <summary>
      /// Leaves all lists empty and builds no faces.
      /// </summary>
      public HalfEdgeStructure() {}

			#endregion

			/// <summary>
			/// Explodes the entities into lines and turns each kept line into two paired
			/// half-edges, reusing vertices that VerticesOverlap matches. It then calls Restructure
			/// to build the next links and faces.
			/// </summary>
			private void CreateHalfEdge(ArrayList entityList)
			{
				ArrayList polyEdgeList = new ArrayList();
        foreach (LORDERIAEntity etty in entityList)
        {
          ExplodeEntity(etty, polyEdgeList);
        }

				HEVertex vert1 = null;
				HEVertex vert2 = null;
        bool entityOverlap = false;
        bool isVert1Created = false;
				bool isVert2Created = false;
				for (int i = 0; i < polyEdgeList.Count; i++)
				{
          LORDERIALine edge1 = (LORDERIALine)polyEdgeList[i];
          // Lines whose ends are exactly equal are skipped, so no half-edge starts and ends at the
          // same vertex.
          if (edge1.StartPoint.X == edge1.EndPoint.X && edge1.StartPoint.Y == edge1.EndPoint.Y)
            continue;
          
          // A line is dropped if LinesOverlap matches it against any earlier line in the exploded
          // list, including earlier lines that were skipped themselves.
          for (int j = 0; j < i; j++)
          {
            LORDERIALine edge2 = (LORDERIALine)polyEdgeList[j];
            if (LinesOverlap(edge1, edge2))
            {
              entityOverlap = true;
              break;
            }
          }
          if (entityOverlap)
          {
            entityOverlap = false;
            continue;
          }


					HalfEdge fromEdge = new HalfEdge();
					HalfEdge toEdge = new HalfEdge();

          // The scan does not stop at the first match, so when several stored vertices match an
          // endpoint, the last one in the list is used.
          for (int j = 0; j < vertices.Count; j++)
          {
            HEVertex vt = (HEVertex)vertices[j];
            if (VerticesOverlap(edge1.StartPoint.X, edge1.StartPoint.Y, vt))
            {
              vert1 = vt;
              isVert1Created = true;
            }
            if (VerticesOverlap(edge1.EndPoint.X, edge1.EndPoint.Y, vt))
            {
              vert2 = vt;
              isVert2Created = true;
            }
          }

					if (!isVert1Created)
					{
						vert1 = new HEVertex();
            vert1.x = edge1.StartPoint.X;
            vert1.y = edge1.StartPoint.Y;
						// A new vertex gets the half-edge whose head it is: toEdge ends at the
						// start point, fromEdge at the end point.
						vert1.edge = toEdge;
						vertices.Add(vert1);
					}
					if (!isVert2Created)
					{
						vert2 = new HEVertex();
            vert2.x = edge1.EndPoint.X;
            vert2.y = edge1.EndPoint.Y;
						vert2.edge = fromEdge;
						vertices.Add(vert2);
					}

					// fromEdge runs from the line's start to its end, and toEdge runs the other
					// way.
					fromEdge.vert = vert2;
					toEdge.vert = vert1;
					fromEdge.pair = toEdge;
					toEdge.pair = fromEdge;
					edges.Add(fromEdge);
					edges.Add(toEdge);
					// Both flags must be reset, or the next line would reuse vertices matched for
					// this one.
					isVert1Created = false;
					isVert2Created = false;
				}

        // Linking has to wait until every half-edge exists, because each next link is chosen from
        // all edges around a vertex.
        Restructure();
			}

			public HalfEdgeStructure(ArrayList entityList)
			{
        CreateHalfEdge(entityList);
			}

      /// <summary>
      /// The tolerance is set before building so that every vertex match uses it.
      /// </summary>
      public HalfEdgeStructure(ArrayList entityList, double vertexOverlapTolerance)
      {
        tolerance = vertexOverlapTolerance;
        CreateHalfEdge(entityList);
      }

			/// <summary>
			/// The XML writer is closed before the underlying stream writer.
			/// </summary>
			public void SaveMeshFile(string fileName)
			{
        StreamWriter fileStream = File.CreateText(fileName);
				XmlTextWriter xmlWriter = new XmlTextWriter(fileStream);
				xmlWriter.Formatting = Formatting.Indented;
        
				SaveMeshFile(xmlWriter);
				xmlWriter.Close();
        fileStream.Close();
			}

			/// <summary>
			/// Writes vertices, then half-edges, then faces, each with a count attribute. Every
			/// reference is stored as a position in the matching list.
			/// </summary>
			public void SaveMeshFile(XmlTextWriter xmlWriter)
			{
				xmlWriter.WriteStartElement("HalfEdgeStructure");
				xmlWriter.WriteStartElement("Vertices");

				xmlWriter.WriteAttributeString("verticescount", vertices.Count.ToString());

				foreach(HEVertex vt in vertices)
				{
					xmlWriter.WriteStartElement("Vertex");
          // ArrayList.IndexOf gives -1 for a null or unknown reference, for example next and
          // previous before Restructure has run.
          xmlWriter.WriteAttributeString("edgeindex", edges.IndexOf(vt.edge).ToString());
          xmlWriter.WriteAttributeString("x", vt.x.ToString());
          xmlWriter.WriteAttributeString("y", vt.y.ToString());
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
        
				xmlWriter.WriteStartElement("HalfEdges");
				xmlWriter.WriteAttributeString("edgescount", edges.Count.ToString());
				foreach (HalfEdge eg in edges)
				{
					xmlWriter.WriteStartElement("HalfEdge");
					xmlWriter.WriteAttributeString("vertexindex", vertices.IndexOf(eg.vert).ToString());
					xmlWriter.WriteAttributeString("pairindex", edges.IndexOf(eg.pair).ToString());
					xmlWriter.WriteAttributeString("nextindex", edges.IndexOf(eg.next).ToString());
					xmlWriter.WriteAttributeString("previousindex", edges.IndexOf(eg.previous).ToString());
					xmlWriter.WriteAttributeString("faceindex", faces.IndexOf(eg.face).ToString());
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
        
				xmlWriter.WriteStartElement("Faces");
				xmlWriter.WriteAttributeString("facescount", faces.Count.ToString());
				foreach (HEFace fc in faces)
				{
					xmlWriter.WriteStartElement("Face");
					xmlWriter.WriteAttributeString("edgeindex", edges.IndexOf(fc.edge).ToString());
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
			}
        
			public void LoadMeshFile(string fileName)
			{
				XmlTextReader xmlReader = new XmlTextReader(fileName);
				// With no resolver, the reader does not fetch external resources named in the
				// file.
				xmlReader.XmlResolver = null;
				LoadMeshFile(xmlReader);
			}

      /// <summary>
      /// Replaces the current mesh with the one in the file and closes the reader when done. Counts
      /// and indexes are read as Int32.
      /// </summary>
      public void LoadMeshFile(XmlTextReader xmlReader)
      {
        // Any existing mesh is discarded first, so a failed load leaves a partial mesh.
        ClearAll();
        xmlReader.MoveToContent();
        
        // Edge, pair, next, previous and face indexes are kept as integers until all lists are
        // filled, since forward references cannot be resolved during the read.
        ArrayList edgeInVertexList = new ArrayList();
				ArrayList edgeInFaceList = new ArrayList();
				ArrayList edgeInPairList = new ArrayList();
				ArrayList edgeInNextList = new ArrayList();
				ArrayList edgeInPreviousList = new ArrayList();
        
        
				try
				{
					// Skips ahead to the Vertices element. An exception during this skip is caught
					// and discarded, and parsing continues from wherever the reader stopped.
					while(!(xmlReader.EOF) && 
						(xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName!="Vertices"))
          {
            xmlReader.Read();
          }
				}
				catch(Exception e)
				{
					e.ToString();
				}
				int vertCount = Convert.ToInt32(xmlReader.GetAttribute("verticescount"));
				for (int i = 0; i < vertCount; i++)
				{
					// Each item loop advances to its next named element, so whitespace and other
					// nodes in between are ignored.
					while(!(xmlReader.EOF) && 
						(xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName!="Vertex"))
						xmlReader.Read();
					HEVertex hv = new HEVertex();
					edgeInVertexList.Add(Convert.ToInt32(xmlReader.GetAttribute("edgeindex")));
          hv.x = Convert.ToDouble(xmlReader.GetAttribute("x"));
          hv.y = Convert.ToDouble(xmlReader.GetAttribute("y"));
					vertices.Add(hv);
					xmlReader.Read();
				}
				while(!(xmlReader.EOF) && 
					(xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName!="HalfEdges"))
					xmlReader.Read();
				int edgesCount = Convert.ToInt32(xmlReader.GetAttribute("edgescount"));
        
				for (int i = 0; i < edgesCount; i++)
				{
					while(!(xmlReader.EOF) && 
						(xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName!="HalfEdge"))
						xmlReader.Read();
					HalfEdge hf = new HalfEdge();
					// Vertices come before half-edges in the file, so vertexindex can be resolved
					// straight away.
					hf.vert = (HEVertex)vertices[Convert.ToInt32(xmlReader.GetAttribute("vertexindex"))];
					edgeInPairList.Add(Convert.ToInt32(xmlReader.GetAttribute("pairindex")));
					edgeInNextList.Add(Convert.ToInt32(xmlReader.GetAttribute("nextindex")));
					edgeInPreviousList.Add(Convert.ToInt32(xmlReader.GetAttribute("previousindex")));
					edgeInFaceList.Add(Convert.ToInt32(xmlReader.GetAttribute("faceindex")));
					edges.Add(hf);
					xmlReader.Read();
				}
				while(!(xmlReader.EOF) && 
					(xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName!="Faces"))
					xmlReader.Read();
				int facesCount = Convert.ToInt32(xmlReader.GetAttribute("facescount"));
				for (int i = 0; i < facesCount; i++)
				{
					while(!(xmlReader.EOF) && 
						(xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName!="Face"))
						xmlReader.Read();
					HEFace hf = new HEFace();
					// Half-edges are read before faces, so a face's edge index resolves at once.
					// An index of -1 makes the indexer throw.
					hf.edge = (HalfEdge)edges[Convert.ToInt32(xmlReader.GetAttribute("edgeindex"))];
					faces.Add(hf);
					xmlReader.Read();
				}
				// Consumes the closing Faces and HalfEdgeStructure tags. The reader is then closed
				// even though linking has not happened yet.
				xmlReader.ReadEndElement();
				xmlReader.ReadEndElement();
				xmlReader.Close();
        
				//Link up the pointers in the half edges.
				for (int i = 0; i < edges.Count; i++)
				{
					// Resolves the stored indexes now that all half-edges and faces exist. Any -1
					// index, as written for a null link, throws here.
					HalfEdge hf = (HalfEdge)edges[i];
					hf.pair = (HalfEdge)edges[(Int32)edgeInPairList[i]];
					hf.next = (HalfEdge)edges[(Int32)edgeInNextList[i]];
					hf.previous = (HalfEdge)edges[(Int32)edgeInPreviousList[i]];
					hf.face = (HEFace)faces[(Int32)edgeInFaceList[i]];
				}
        
				for (int i = 0; i < vertices.Count; i++)
				{
					HEVertex vt = (HEVertex)vertices[i];
					vt.edge = (HalfEdge)edges[(Int32)edgeInVertexList[i]];
				}
      }


			/// <summary>
			/// Requires Restructure or LoadMeshFile to have run, and throws if the face list is
			/// empty.
			/// </summary>
			public bool IsEdgeOnOuterFace(HalfEdge ed)
			{
				return IsEdgeOnFace(ed, (HEFace) faces[0]);
			}

			/// <summary>
			/// Walks next links from the face's first half-edge until it finds ed or returns to the
			/// start. This needs a closed next cycle.
			/// </summary>
			public bool IsEdgeOnFace(HalfEdge ed, HEFace  fc)
			{
				HalfEdge eg = fc.edge;
				while (eg != ed)
				{
					eg = eg.next;
					if (eg == fc.edge) return false;
				}
				return true;
			}

			/// <summary>
			/// Returns true if vt is the head of any half-edge on the face's boundary cycle.
			/// </summary>
			public bool IsVertexOnFace(HEVertex vt, HEFace fc)
			{
				HalfEdge eg = fc.edge;
				while (eg.vert != vt)
				{
					eg = eg.next;
					if (eg == fc.edge) return false;
				}
				return true;
			}

			/// <summary>
			/// Tests segment (x1,y1)-(x2,y2) against (x3,y3)-(x4,y4) using their parametric
			/// positions Ua and Ub. Note that every x argument comes before every y argument.
			/// </summary>
			public bool EdgesCrosses(double x1 , double x2, double x3, double x4, double y1, double y2, double y3, double y4)
			{
				double tx21 = x4 - x3;
				double ty21 = y4 - y3;
				double ty13 = y1 - y3;
				double tx13 = x1 - x3;
				double tx12 = x2 - x1;
				double ty12 = y2 - y1;

				double Numerator1 = tx21 * ty13 - tx13 * ty21;
				double Numerator2 = tx12 * ty13 - tx13 * ty12;
				double Denominator = tx12 * ty21 - ty12 * tx21;

				// Parallel and collinear segments never count as crossing.
				if (Denominator == 0) return false;

				if ((Denominator == 0) && (Numerator1 == 0) && (Numerator2 == 0)) return false;
				double Ua = Numerator1 / Denominator;
				double Ub = Numerator2 / Denominator;
				// Example: (0,0)-(2,2) against (0,2)-(2,0) gives Ua = Ub = -4/-8 = 0.5, so it
				// returns true.
				if ((Ua >= 0) && (Ub >= 0) && (Ua <= 1) && (Ub <= 1))
				{
					// Touching only at shared endpoints (both parameters 0 or 1) is rejected. A
					// T-contact, where one parameter is interior, still counts.
					if ((Ua != 0 || Ub != 0) &&( Ua != 1 || Ub != 1) && (Ua != 0 || Ub != 1) && (Ua != 1 || Ub != 0))
						return true;
				}
				return false;
			}

			/// <summary>
			/// Returns whether vt1 and vt2 are joined by a half-edge. It needs next links from
			/// Restructure.
			/// </summary>
			public bool IsVerticesOnSameEdge(HEVertex vt1, HEVertex vt2)
			{
				HalfEdge nd = vt1.edge;
				while (nd.next.vert != vt2 )
				{
					// next.pair is another half-edge ending at vt1, so the loop turns through
					// vt1's edges until it returns to vt1.edge.
					nd = nd.next.pair;
					if (nd == vt1.edge) return false;
				}
				return true;
			}
      
			/// <summary>
			/// Rebuilds next, previous, face and the face list from scratch, then swaps an outer
			/// face into index 0.
			/// </summary>
			public void Restructure()
			{
				bool [] visitedEdges = new bool[edges.Count];
				ArrayList faceList = new ArrayList();
				// visitedEdges is indexed by position after this sort, so the list must not change
				// order during the loop.
				SortEdgeList(edges);

				ArrayList sortedEdgeList = new ArrayList();
				for (int i = 0; i < edges.Count; i++)
				{
					HalfEdge edge = (HalfEdge)edges[i];
					HalfEdge currEdge= (HalfEdge)edges[i];
					// Each half-edge not yet reached starts a new face, and its next cycle is
					// followed until it returns to the starting half-edge.
					if (visitedEdges[edges.IndexOf(edge)] == false)
					{
						HEFace fc = new HEFace();
						faceList.Add(fc);
						fc.edge = edge;
						do
						{
							// Collects every half-edge whose tail is this edge's head. This
							// includes edge.pair, so the candidate list is never empty.
							foreach (HalfEdge ed in edges)
							{
								if (edge.vert == ed.pair.vert)
									sortedEdgeList.Add(ed);
							}
							sortedEdgeList.Sort();
							
							HalfEdge nxt;
							// In descending-angle order, next is the candidate just after
							// edge.pair. If edge.pair is last, next wraps to the first,
							// largest-angle candidate.
							if (sortedEdgeList.IndexOf(edge.pair) == (sortedEdgeList.Count - 1))
							{
								nxt = (HalfEdge) sortedEdgeList[0];
							}
							else
							{
								nxt = (HalfEdge) sortedEdgeList[sortedEdgeList.IndexOf(edge.pair) + 1];
							}
							edge.next = nxt;
							nxt.previous = edge;
							edge.face = fc;
							visitedEdges[edges.IndexOf(edge)] = true;
							sortedEdgeList.Clear();
							edge = nxt;
						}
						while (currEdge != edge);
					}
				}
        
				// Any face placed in the list earlier, such as the one GridInitialise adds, is
				// replaced here.
				faces = faceList;
        
				// place the outer face at the front of the FaceList
				bool isOuterFaceComputed = false;
        
				// First choice for the outer face: the first face that strictly contains another
				// face's starting vertex which is not on its own boundary.
				foreach (HEFace fc1 in faces)
				{
					foreach (HEFace fc2 in faces)
					{
						if (IsPointInFace(fc2.edge.vert.x, fc2.edge.vert.y, fc1) && !IsVertexOnFace(fc2.edge.vert, fc1))
						{
							faces[faces.IndexOf(fc1)] = faces[0];
							faces[0] = fc1;
							isOuterFaceComputed = true;
							break;
						}
					}
					if (isOuterFaceComputed) break;
				}
        
				if (!isOuterFaceComputed)
				{
					foreach (HEFace fc1 in faces)
					{
						foreach (HalfEdge ed in edges)
						{
							// Second choice: the first face that contains the midpoint of a
							// half-edge lying on neither side of its boundary.
							if (IsPointInFace((ed.vert.x + ed.pair.vert.x) / 2, (ed.vert.y + ed.pair.vert.y) / 2, fc1) 
								&& !IsEdgeOnFace(ed, fc1) && !IsEdgeOnFace(ed.pair, fc1))
							{
								faces[faces.IndexOf(fc1)] = faces[0];
								faces[0] = fc1;
								isOuterFaceComputed = true;
								break;
							}
						}
						if (isOuterFaceComputed) break;
					}
				}
				if (!isOuterFaceComputed)
				{
					// Last resort: the face with the most half-edges. On a tie, the earliest face
					// is kept because the comparison is strict.
					int index = 0;
					int maxVertices = 0;
					foreach(HEFace fc in faces)
					{
						int currVertices = 0;
						HalfEdge eg = fc.edge;
						do
						{
							currVertices++;
							eg = eg.next;
						}
						while ( eg != fc.edge);
						if (currVertices > maxVertices)
						{
							index = faces.IndexOf(fc);
							maxVertices = currVertices;
						}
					}
					if (faces.Count > 0)
					{
						HEFace extFace = (HEFace)faces[index];
						faces[index] = faces[0];
						faces[0] = extFace;
					}
				}
			}

			/// <summary>
			/// Only the lists are cleared. Existing HalfEdge and HEVertex objects keep their links.
			/// </summary>
			public void ClearAll()
			{
				edges.Clear();
				vertices.Clear();
				faces.Clear();
			}

			/// <summary>
			/// Moves every vertex by the same amount. Edges and faces refer to the vertices, so
			/// topology is unchanged.
			/// </summary>
			public void SetNewPosition(double xShift, double yShift)
			{
				foreach(HEVertex vt in vertices)
				{
                    vt.x += xShift;
                    vt.y += yShift;
				}
			}

			/// <summary>
			/// Ray-casting parity test: counts boundary half-edges crossed by the horizontal ray
			/// from (x,y) towards +X. An odd count means inside.
			/// </summary>
			public bool IsPointInFace(double x, double y, HEFace fc)
			{
				int count = 0;
				HalfEdge nd = fc.edge;
				do
				{
					// Only half-edges whose Y range includes y, ends included, are considered.
					if ((y- nd.pair.vert.y) * (y - nd.vert.y) <= 0)
					{
						double dv = nd.vert.y - nd.pair.vert.y;
						double du = nd.vert.x - nd.pair.vert.x;
						// t is the edge's X at height y. For a horizontal edge this is 0/0, which
						// is NaN, so the range check below fails and such edges are never counted.
						double t = (y - nd.pair.vert.y) * du / dv + nd.pair.vert.x;
						double pointAngle = Math.Atan2(nd.vert.y - nd.pair.vert.y, nd.vert.x - nd.pair.vert.x);

                        // Example: unit square and point (0.5,0.5). The right side gives t=1 ≥ 0.5
                        // and counts once, while the left side gives t=0 and does not, so the
                        // count is 1 and the point is inside.
                        if ((t - nd.pair.vert.x) * (t - nd.vert.x) <= 0 && t >= x)
                        {                            
                            //if the ray crosses the vertex of edge than increment the count only if the edge is pointing upwards
                            //PointAngle is the angle of the edge w.r.t. positive x axis                            
                            if (pointAngle > 0 && pointAngle < Math.PI)
                            {
                                // When the ray passes exactly through a vertex, an upward edge is
                                // not counted at its tail and a downward edge is not counted at
                                // its head. This keeps two joined edges from both counting the
                                // same crossing.
                                if (t != nd.pair.vert.x || y != nd.pair.vert.y)
                                    count++;
                            }
                            else if (pointAngle < 0 && pointAngle > -Math.PI)
                            {
                                if (t != nd.vert.x || y != nd.vert.y)
                                    count++;
                            }
                        }
                        
                    }
					nd = nd.next;
				}
				while(nd != fc.edge);
				return (count % 2 == 1);
			}

			/// <summary>
			/// Builds a grid mesh whose vertex lines are at the given X and Y positions. Vertex
			/// (i,j) is stored at index i*(Y count)+j.
			/// </summary>
			public void GridInitialise(double [] gridXPositions, double [] gridYPositions)
			{
				int xSpans = gridXPositions.Length - 1;
				int ySpans = gridYPositions.Length - 1;
				ClearAll();
				// Example: X {0,1,2} and Y {0,1} give 6 vertices, 7 edges and 14 half-edges. After
				// Restructure there are 3 faces: 2 cells plus the outer face.
				HEVertex[][] vertexArray = new HEVertex[xSpans + 1][]; //ZERo based array
				for (int i = 0; i <= xSpans; i++)
				{
					vertexArray[i] = new HEVertex[ySpans + 1]; // ZERO based array Y is upward

					double xpos = gridXPositions[i];

					for (int j = 0; j <= ySpans; j++)
					{
						HEVertex vt = new HEVertex();

						double ypos = gridYPositions[j];
						vt.x = xpos;
						vt.y = ypos;
						vertexArray[i][j] = vt;
						vertices.Add(vt);
					}
				}
				// Create faces
				xSpans += 1;
				// From here on, xSpans and ySpans hold the number of vertex columns and rows, not
				// spans.
				ySpans += 1;
				HEFace ext = new HEFace();
				faces.Add(ext);
				ArrayList upEdges = new ArrayList();
				for (int i = 0; i < xSpans; i++)
				{
					for (int j = 0; j < ySpans; j++)
					{
						// Horizontal half-edges go straight into edges, while vertical ones are
						// collected separately and appended after all horizontal ones.
						if (i < xSpans - 1) //not the last column of spans
						{
							HEVertex vert1 = vertexArray[i][j];
							HEVertex vert2 = vertexArray[i + 1][j];
							HalfEdge lrEdge = new HalfEdge();
							HalfEdge rlEdge = new HalfEdge();
							lrEdge.vert = vert1;
							vert1.edge = lrEdge;
							rlEdge.vert = vert2;
							vert2.edge = rlEdge;
							lrEdge.pair = rlEdge;
							rlEdge.pair = lrEdge;
							edges.Add(lrEdge);
							edges.Add(rlEdge);
						}
						if (j < ySpans - 1) //not the last row
						{
							HEVertex vert1 = vertexArray[i][j];
							HEVertex vert2 = vertexArray[i][j + 1];
							HalfEdge bhEdge = new HalfEdge();
							HalfEdge hbEdge = new HalfEdge();
							bhEdge.vert = vert1;
							vert1.edge = bhEdge;
							hbEdge.vert = vert2;
							vert2.edge = hbEdge;
							bhEdge.pair = hbEdge;
							hbEdge.pair = bhEdge;
							upEdges.Add(bhEdge);
							upEdges.Add(hbEdge);
						}
					}
				}
				// Each vertex keeps the last half-edge that named it as head, and Restructure then
				// builds every next link and face.
				edges.AddRange(upEdges);
				Restructure();
			}
        
			/// <summary>
			/// Splits the rectangle evenly. Example: (0,0)-(10,5) with 4 and 2 spans gives spacings
			/// of 2.5 and 2.5.
			/// </summary>
			public void GridInitialise(LORDERIAPointEx lowerLeftCorner, LORDERIAPointEx upperRightCorner, int xSpans, int ySpans)
			{
				double xSpacing = (upperRightCorner.X - lowerLeftCorner.X) / xSpans;
				double ySpacing = (upperRightCorner.Y - lowerLeftCorner.Y) / ySpans;

				GridInitialise(lowerLeftCorner, upperRightCorner, xSpacing, ySpacing);
			}

			public void GridInitialise(LORDERIAPointEx lowerLeftCorner, LORDERIAPointEx upperRightCorner, double xSpacing, double ySpacing)
			{
				// The span count is rounded up, so the last line can fall beyond the upper-right
				// corner. Example: width 10 with spacing 3 gives 4 spans, and the last X is 12.
				int xSpans = (int)Math.Ceiling((upperRightCorner.X - lowerLeftCorner.X) / xSpacing);
				int ySpans = (int)Math.Ceiling((upperRightCorner.Y - lowerLeftCorner.Y) / ySpacing);
				ClearAll();
				HEVertex[][] vertexArray = new HEVertex[xSpans + 1][]; //ZERo based array
				for (int i = 0; i <= xSpans; i++)
				{
					vertexArray[i] = new HEVertex[ySpans + 1]; // ZERO based array Y is upward

					double xpos = lowerLeftCorner.X + xSpacing * i;

					for (int j = 0; j <= ySpans; j++)
					{
						HEVertex vt = new HEVertex();

						double ypos = lowerLeftCorner.Y + ySpacing * j;
						vt.x = xpos;
						vt.y = ypos;
						vertexArray[i][j] = vt;
						vertices.Add(vt);
					}
				}
				// Create faces
				xSpans += 1;
				ySpans += 1;
				HEFace ext = new HEFace();
				faces.Add(ext);
				ArrayList upEdges = new ArrayList();
				for (int i = 0; i < xSpans; i++)
				{
					for (int j = 0; j < ySpans; j++)
					{
						if (i < xSpans - 1) //not the last column of spans
						{
							HEVertex vert1 = vertexArray[i][j];
							HEVertex vert2 = vertexArray[i + 1][j];
							HalfEdge lrEdge = new HalfEdge();
							HalfEdge rlEdge = new HalfEdge();
							lrEdge.vert = vert1;
							vert1.edge = lrEdge;
							rlEdge.vert = vert2;
							vert2.edge = rlEdge;
							lrEdge.pair = rlEdge;
							rlEdge.pair = lrEdge;
							edges.Add(lrEdge);
							edges.Add(rlEdge);
						}
						if (j < ySpans - 1) //not the last row
						{
							HEVertex vert1 = vertexArray[i][j];
							HEVertex vert2 = vertexArray[i][j + 1];
							HalfEdge bhEdge = new HalfEdge();
							HalfEdge hbEdge = new HalfEdge();
							bhEdge.vert = vert1;
							vert1.edge = bhEdge;
							hbEdge.vert = vert2;
							vert2.edge = hbEdge;
							bhEdge.pair = hbEdge;
							hbEdge.pair = bhEdge;
							upEdges.Add(bhEdge);
							upEdges.Add(hbEdge);
						}
					}
				}
				edges.AddRange(upEdges);
				Restructure();
			}

			/// <summary>
			/// Returns one polyline of lines for every face except faces[0], the outer face. Each
			/// line runs from a half-edge's head to its tail.
			/// </summary>
			public ArrayList GetMeshPolygons()
			{
				ArrayList retval = new ArrayList();
				for (int i = 1; i < faces.Count; i++)
				{
					ETLLWPolyLine pl = new ETLLWPolyLine();
					HEFace fc = (HEFace)faces[i];
					HalfEdge ed = fc.edge;
					do
					{
						LORDERIALine ln = new LORDERIALine();
						ln.StartPoint.X = ed.vert.x;
						ln.StartPoint.Y = ed.vert.y;
						ln.EndPoint.X = ed.pair.vert.x;
						ln.EndPoint.Y = ed.pair.vert.y;
						pl.EntityList.Add(ln);
						ed = ed.next;
					}
					while (ed != fc.edge);
					retval.Add(pl);
				}
				return retval;
			}

      public void GetPolygons(ArrayList polyList, bool isIntersecting)
      {
        int startIndex = 0;
        // When isIntersecting is true, the outer face at index 0 is included.
        if (!isIntersecting)
          startIndex = 1;
        
        for (int i = startIndex; i < faces.Count; i++)
        {
          LORDERIAPolyLine pl = new LORDERIAPolyLine();
          pl.Flag = 1;
          HEFace fc = (HEFace)faces[i];
          HalfEdge ed = fc.edge;
          do
          {
            // Each polygon vertex is the head of one half-edge, taken in next order around the
            // face.
            LORDERIAVertex vt = new LORDERIAVertex();
            vt.Vertex.X = ed.vert.x;
            vt.Vertex.Y = ed.vert.y;
            pl.AddVertex(ref vt);
            ed = ed.next;
          }
          while (ed != fc.edge);
          polyList.Add(pl);
        }        
      }

      /// <summary>
      /// Counts the half-edges in the face's next cycle, which equals the number of vertices on its
      /// boundary walk.
      /// </summary>
      public int GetPolygonVeriticeCount(HEFace fc)
      {
        int count = 0;
        HalfEdge ed = fc.edge;
        do
        {
          count++;
          ed= ed.next;
        }
        while (ed != fc.edge);
        
        return count;
      }
		}
    #endregion
	}
}
