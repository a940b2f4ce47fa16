/*
 * Computes the union of closed contours, each given as a ring of ScanVertex nodes linked by next
 * and previous. GetUnion runs fixed stages: each edge gets a direction, vertices are merge-sorted
 * by x then y and numbered, and a left-to-right sweep keeps vertices with live edges in
 * currentNodeList while recording edge crossings in IPList. The crossings are then attached to
 * their edges in order, and vertices and crossings become one CommonNode graph in which each
 * crossing has an overlap twin on the other contour. Crossings are marked ENTER, EXIT or INSIDE,
 * and walks that switch contour at crossings trace the outlines. Scratch state lives in static
 * fields shared by all calls.
 */
using System;
using System.Collections;

using LORDERIA.ObjectLibrary.DataStructures;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
	public class PolygonClipper
	{
		private const double ARBRI_VAL = 0.02;

		/// <summary>
		/// Source of the small jitter that ConvertPolygonIntoScanVertexes adds to output
		/// coordinates.
		/// </summary>
		private static Random		rndm						= new Random();
		/// <summary>
		/// Sweep state: vertices with at least one edge that has started but not yet ended at the
		/// current sweep position.
		/// </summary>
		private static ArrayList	currentNodeList				= new ArrayList();
		/// <summary>
		/// Scratch slots for CheckAndCreateIPs: slot 0 holds a crossing with the other vertex's
		/// next edge and slot 1 one with its previous edge. Both are reset to null after insertion.
		/// </summary>
		private static IntersectPoint[]	intersectPoints			= new IntersectPoint[2];
		private static double		skipThresh;
		/// <summary>
		/// Slopes of the two edges, used by IntersectPoint in the general case.
		/// </summary>
		private static double		division1, division2;
		private static ArrayList	visitedPolygons				= new ArrayList();
		private static IEntityCreate iEtyCreate;
		private static bool			individualUnions;
		/// <summary>
		/// Upper bound of the jitter, skipThresh * 1e-5. For example, skipThresh 1 gives at most
		/// 0.00001 per axis.
		/// </summary>
		private static double		randomTresh;

		public static IEntityCreate EtyCreate
		{
			set
			{
				iEtyCreate = value;
			}
		}

		/// <summary>
		/// Precondition: every ScanVertex in svPolyPoints already has next and previous links, and
		/// each polygonIndex is below contours, since it indexes polyRecords. The result holds
		/// LORDERIAPolyLine outlines, or, when individualUnionType is true, ScanVertex rings
		/// renumbered from contour 0 so they can be fed back in.
		/// </summary>
		public static ArrayList GetUnion(ArrayList svPolyPoints, int contours, double skipThresh, 
			bool individualUnionType)
		{
			individualUnions = individualUnionType;
			randomTresh = skipThresh * 1e-5;
			int nPolyPoints = svPolyPoints.Count;
			ScanVertex[] svUnsorted = new ScanVertex[nPolyPoints];
			ScanVertex[] svSorted = new ScanVertex[svUnsorted.Length];
			PolygonRecord[] polyRecords = new PolygonRecord[contours];
			// Minimum difference on either axis for a traced node to be emitted. For example,
			// skipThresh 2 gives 0.02, so a node 0.01 away in x and 0.015 in y from the previous
			// node is dropped.
			PolygonClipper.skipThresh = skipThresh*0.01;

			// Reset before the sweep, which fills IPList through IPList.InsertPoint.
			IPList.Reset();

			for (int i=0;i<contours;i++)
			{
				polyRecords[i] = new PolygonRecord();
			}

			for (int i=0;i<svUnsorted.Length;i++)
			{
				svUnsorted[i] = (ScanVertex)svPolyPoints[i];
			}

			// 1) Determine the direction of the polyline lines
			SetLineDirections(svUnsorted);
			
			// 2) Merge sort the scan vertexes
			MergeSort(svUnsorted, svSorted, 0, svUnsorted.Length);
			// Each vertex's index becomes its sorted position, which UpdateCNs relies on to map
			// sv.next to the matching comSVNodes slot.
			for (int i=0;i<svSorted.Length;i++)
			{
				svSorted[i].index = i;
			}

			// 3) Traverse from left to right, checking the status of each node and
			// assigning intersection points where necessary
			TraverseHorizontalAndFindIPs(svSorted);

			// 4) Clip intersection points to the scan vertexes that contain them
			IntersectPoint[] ipSorted = ClipIPsToSVsInOrder();

			// 5) Build common list of svNodes and IPNodes
			CommonNode[] comSVNodes = new CommonNode[nPolyPoints];
			CommonNode[] comIPNodes = new CommonNode[ipSorted.Length];
			UpdateCNs(nPolyPoints, svSorted, comSVNodes, ipSorted, comIPNodes);

			// 6) Mark Enter and Exit nodes
			MarkEnterAndExits(ipSorted, comSVNodes, polyRecords);

			// 7) Perform union 
			ArrayList polyOutPoints = new ArrayList();

			CommonNode previous = new CommonNode();
			// The guard avoids reading comIPNodes[0] when no edges cross.
			if (comIPNodes.Length > 0)
			{
				previous.x = comIPNodes[0].x+ARBRI_VAL;
				previous.y = comIPNodes[0].y+ARBRI_VAL;
			}
			int noOfCountour = 0;
			// A trace starts at an unvisited crossing marked EXIT whose twin is ENTER, which is a
			// point where the walk leaves the other contours' interiors.
			for (int i=0;i<comIPNodes.Length;i++)
			{
				if (!comIPNodes[i].visited && comIPNodes[i].cross==Cross.EXIT && comIPNodes[i].overlap.cross==Cross.ENTER)
				{
					LORDERIAPolyLine pnOut = new LORDERIAPolyLine();

					CommonNode current = comIPNodes[i];
					current.visited = true;
					// Both twins are marked, so the same crossing cannot start a second trace.
					current.overlap.visited = true;
					LORDERIAVertex vertex = new LORDERIAVertex(current.x, current.y);
					pnOut.AddVertex(ref vertex);
					previous = current;
					current = current.next;
					while (!current.visited)
					{
						current.visited = true;
						// The node is already marked visited when the walk stops here, so a later
						// trace cannot pass through it.
						if (current.cross == Cross.EXIT || current.cross == Cross.INSIDE)
						{
							break;
						}
						// previous advances even when a node is dropped, so the distance is
						// measured from the last node walked, not from the last vertex emitted.
						if (Math.Abs(previous.x-current.x)>PolygonClipper.skipThresh || Math.Abs(previous.y-current.y)>PolygonClipper.skipThresh)
						{
							vertex = new LORDERIAVertex(current.x, current.y);
							pnOut.AddVertex(ref vertex);
						}
						previous = current;
						// Jumping to the twin before taking next moves the walk onto the other
						// contour at each crossing.
						if (current.nodeType == NodeType.IP)
						{
							current.overlap.visited = true;
							current = current.overlap;
						}
						current = current.next;
					}
					// An outline is kept only if it has at least three vertices and the walk came
					// back to the start's twin, which means it closed on itself.
					if (pnOut.VerticesNo > 2 && current.overlap.index == comIPNodes[i].index)
					{
						if (individualUnions)
						{
							ConvertPolygonIntoScanVertexes(polyOutPoints, pnOut, noOfCountour, LineType.POLYLINE);
							noOfCountour++;
						}
						else
						{
							polyOutPoints.Add(pnOut);
						}	
					}
				}
			}

			// Vertices of LINE or TWOVERTICESPOLYLINE contours that no crossing walk reached are
			// traced along their own ring with next only. Such a ring is kept if it has more than
			// three vertices and the walk ends on the starting node's index.
			for (int i=0;i<comSVNodes.Length;i++)
			{
				if (!comSVNodes[i].visited && (comSVNodes[i].lineType == LineType.LINE || 
					comSVNodes[i].lineType == LineType.TWOVERTICESPOLYLINE))
				{
					LORDERIAPolyLine pnOut = new LORDERIAPolyLine();

					comSVNodes[i].visited = true;
					LORDERIAVertex vertex = new LORDERIAVertex(comSVNodes[i].x, comSVNodes[i].y);
					pnOut.AddVertex(ref vertex);
					previous = comSVNodes[i];
					CommonNode current = previous.next;
					while (!current.visited)
					{
						current.visited = true;
						if (current.cross == Cross.EXIT || current.cross == Cross.INSIDE)
						{
							break;
						}
						if (Math.Abs(previous.x-current.x)>PolygonClipper.skipThresh || Math.Abs(previous.y-current.y)>PolygonClipper.skipThresh)
						{
							vertex = new LORDERIAVertex(current.x, current.y);
							pnOut.AddVertex(ref vertex);
						}
						previous = current;
						current = previous.next;
					}
					if (pnOut.VerticesNo > 3 && comSVNodes[i].index == current.index)
					{
						if (individualUnions)
						{
							ConvertPolygonIntoScanVertexes(polyOutPoints, pnOut, noOfCountour, LineType.LINE);
							noOfCountour++;
						}
						else
						{
							polyOutPoints.Add(pnOut);
						}
					}
				}
			}
		
			return polyOutPoints;
		}

		/// <summary>
		/// Builds a closed ScanVertex ring from an outline and appends its vertices to polygonSV.
		/// Each coordinate gets a random offset in [0, randomTresh). The linking code reads
		/// svOut[1] and svOut[Length-2], so it needs at least two vertices; both callers pass three
		/// or more.
		/// </summary>
		private static void ConvertPolygonIntoScanVertexes(ArrayList polygonSV, LORDERIAPolyLine polygonOut, 
			int noOfCountour, LineType lineType)
		{
			ScanVertex[] svOut = new ScanVertex[polygonOut.VerticesNo];
			for (int i=0;i<polygonOut.VerticesNo;i++)
			{
				LORDERIAVertex vertex = polygonOut[i];
				svOut[i] = new ScanVertex(vertex.Vertex.X+randomTresh*rndm.NextDouble(), 
					vertex.Vertex.Y+randomTresh*rndm.NextDouble(), noOfCountour, lineType);
				polygonSV.Add(svOut[i]);
			}
			// Interior vertices are linked here, and the two ends are joined to each other below
			// to close the ring.
			for(int i=1;i<polygonOut.VerticesNo-1;i++)
			{
				svOut[i].previous = svOut[i-1];
				svOut[i].next = svOut[i+1];
			}
			svOut[0].next = svOut[1];
			svOut[0].previous = svOut[svOut.Length-1];
			svOut[svOut.Length-1].next = svOut[0];
			svOut[svOut.Length-1].previous = svOut[svOut.Length-2];
		}

		/// <summary>
		/// Shoelace sum over consecutive vertex pairs from first to last, halved. For (0,0), (1,0),
		/// (1,1) the sum is 0 + 1 = 1, the area is 0.5, and the result is true.
		/// </summary>
		private static bool CheckPathDirection(LORDERIAPolyLine polygon)
		{
			bool toRight = false;
			double sum = 0;
			for (int i=0;i<polygon.VerticesNo-1; i++)
			{
				LORDERIAVertex v1 = polygon[i];
				LORDERIAVertex v2 = polygon[i+1];
				sum += v1.Vertex.X*v2.Vertex.Y-v2.Vertex.X*v1.Vertex.Y;
			}
			double area = sum/2;
			if (area > 0)
			{
				toRight = true;
			}
			return toRight;
		}

		/// <summary>
		/// Walks each contour's ring once, breadth-first, starting from the smallest sorted vertex.
		/// polyRecords[k].entered toggles each time the walk crosses contour k, and intersectCount
		/// counts the contours the walk is inside. A crossing going from zero to one becomes ENTER,
		/// one going from one to zero becomes EXIT, and the others become INSIDE. Plain vertices
		/// become NOT_APPL. Precondition: comSVNodes is not empty.
		/// </summary>
		private static void MarkEnterAndExits(
			IntersectPoint[] ipSorted, 
			CommonNode[] comSVNodes, 
			PolygonRecord[] polyRecords)
		{
			int j = 0;
			Queue queue = new Queue(ipSorted.Length);
			queue.Enqueue(comSVNodes[j]);
			while (queue.Count > 0)
			{
				int intersectCount = 0;
				CommonNode head = (CommonNode)queue.Dequeue();
				CommonNode marker = head;
				do 
				{
					marker = marker.next;
					if (marker.nodeType == NodeType.IP)
					{
						// The record belongs to the contour being crossed, which is found through
						// the twin node on that contour.
						PolygonRecord record = polyRecords[marker.overlap.polygonNumber];
						if (!record.entered)
						{
							record.entered = true;
							if (intersectCount == 0)
							{
								marker.cross = Cross.ENTER;
								if (!record.ipTraversed)
								{
									// That contour's walk begins at the twin of the entry point,
									// where its own count also starts at zero.
									queue.Enqueue(marker.overlap);
								}
							} 
							else 
							{
								marker.cross = Cross.INSIDE;
							}
							intersectCount++;
						} 
						else 
						{
							record.entered = false;
							if (intersectCount == 1)
							{
								marker.cross = Cross.EXIT;
							} 
							else 
							{
								marker.cross = Cross.INSIDE;
							}
							intersectCount--; 
						}
					}
					else 
					{
						marker.cross = Cross.NOT_APPL;
					}
				} while (marker != head);

				polyRecords[head.polygonNumber].ipTraversed = true;
			
				// Once the queue is empty, the scan moves on in sorted order to the first vertex
				// whose contour is not yet walked, which picks up contours that no crossing
				// reached.
				if (queue.Count < 1)
				{
					j++;
					while (j < comSVNodes.Length) 
					{
						if (!polyRecords[comSVNodes[j].polygonNumber].ipTraversed) 
						{
							queue.Enqueue(comSVNodes[j]);
							break;
						}
						j++;
					}
				}
			}
		}

		/// <summary>
		/// Builds nodes in sorted order so that slot i matches sv.index, and relies on ip.index
		/// matching each crossing's slot in ipSorted. A vertex links to the first crossing on its
		/// outgoing edge, or to the next vertex when there is none. A crossing links to the next
		/// crossing on the same edge, or to its parent's next vertex after the last one, and to its
		/// twin through overlap.
		/// </summary>
		private static void UpdateCNs(int numberOfPolygonVertices, ScanVertex[] svSorted, 
			CommonNode[] comSVNodes, IntersectPoint[] ipSorted, CommonNode[] comIPNodes)
		{
			// generate common nodes
			for (int i=0;i<numberOfPolygonVertices;i++)
			{
				ScanVertex sv = svSorted[i];
				comSVNodes[i] = new CommonNode(
					sv.x, sv.y, NodeType.SV, "SV "+sv.index, 
					sv.polygonIndex, sv.lineType);
			}

			// generate intersection nodes
			for (int i=0;i<ipSorted.Length;i++)
			{
				IntersectPoint ip = ipSorted[i];
				comIPNodes[i] = new CommonNode(ip.x, ip.y, NodeType.IP, "IP "+ip.index, 
					ip.parent.polygonIndex);
			}		
		
			// Update SV nodes with next
			for (int i=0;i<numberOfPolygonVertices;i++)
			{
				if (svSorted[i].intersectPoints == null)
				{
					comSVNodes[i].next = comSVNodes[svSorted[i].next.index];
				}
				else 
				{
					comSVNodes[i].next = comIPNodes[svSorted[i].intersectPoints.index];
				}
			}

			// Update IP nodes with next
			for (int i=0;i<ipSorted.Length;i++)
			{
				IntersectPoint ip = ipSorted[i];
				if (ipSorted[i].next == null)
				{
					comIPNodes[i].next = comSVNodes[ip.parent.next.index];
				} 
				else 
				{
					comIPNodes[i].next = comIPNodes[ip.next.index];
				}
				comIPNodes[i].overlap = comIPNodes[ip.overlap.index];
			}
		}

		/// <summary>
		/// Only the first half of the array is iterated, and each crossing is attached together
		/// with its twin, so each pair is attached once. Appending on rightward edges and
		/// prepending on leftward ones turns the array's sort order into the order of travel from
		/// parent to parent.next.
		/// </summary>
		private static IntersectPoint[] ClipIPsToSVsInOrder()
		{
			IntersectPoint[] ipSorted = IPList.GetSortedArrayDoubled();
			for (int i=0;i<ipSorted.Length/2;i++)
			{
				IntersectPoint ip = ipSorted[i];
				IntersectPoint ipOverlap = ip.overlap;

				if (ip.parent.nextTurn == Turn.TO_RIGHT)
				{
					ip.parent.AddIntersectToEnd(ip);
				}
				else 
				{
					ip.parent.AddIntersectToStart(ip);
				}
				if (ipOverlap.parent.nextTurn == Turn.TO_RIGHT)
				{
					ipOverlap.parent.AddIntersectToEnd(ipOverlap);
				}
				else 
				{
					ipOverlap.parent.AddIntersectToStart(ipOverlap);
				}
			}
			return ipSorted;
		}

		/// <summary>
		/// Sweeps the vertices in sorted order. An edge whose far end lies later in the sweep
		/// starts at this vertex: it is flagged, tested against the live edges and added. An edge
		/// whose far end was already swept ends here: its flag on the far vertex is cleared, and
		/// that vertex leaves currentNodeList once no flags remain.
		/// </summary>
		private static void TraverseHorizontalAndFindIPs(ScanVertex[] svSorted)
		{
			for (int i=0;i<svSorted.Length;i++)
			{
				bool add = false;
				bool subtract = false;
				ScanVertex sv = svSorted[i];
				if (sv.nextTurn == Turn.TO_RIGHT)
				{
					add = true;
					sv.state = State.NEXT_ON;
					// sv is not yet in currentNodeList, so its own edges are never tested against
					// each other.
					CheckAndCreateIPs(sv);
				}
				else 
				{
					// This edge started at sv.next and set PREVIOUS_ON there, so only that flag is
					// cleared.
					switch (sv.next.state)
					{
						case State.PREVIOUS_ON:
							sv.next.state = State.NONE_ON;
							currentNodeList.Remove(sv.next);
							break;
						case State.BOTH_ON:
							sv.next.state = State.NEXT_ON;
							break;
					}
				}
				if (sv.previousTurn == Turn.TO_RIGHT)
				{
					subtract = true;
					sv.state |= State.PREVIOUS_ON;
					// Passing sv.previous tests the edge sv.previous → sv, because
					// CheckAndCreateIPs reads the edge as first → first.next.
					CheckAndCreateIPs(sv.previous);
				}
				else
				{
					switch (sv.previous.state)
					{
						case State.NEXT_ON: 
							sv.previous.state = State.NONE_ON;
							currentNodeList.Remove(sv.previous);
							break;
						case State.BOTH_ON:
							sv.previous.state = State.PREVIOUS_ON;
							break;
					}
				}
				if (add || subtract)
				{
					currentNodeList.Add(sv);
				}
			}
		}

		/// <summary>
		/// An edge is TO_RIGHT when its end has a larger x, or the same x and a larger y. This is
		/// the same order MergeSort uses, so TO_RIGHT means the end comes later in the sweep. For
		/// example, (0,0)→(0,2) is TO_RIGHT, and the end's previousTurn becomes TO_LEFT. Two
		/// coincident points give TO_LEFT.
		/// </summary>
		private static void SetLineDirections(ScanVertex[] svUnsorted)
		{
			for (int i=0;i<svUnsorted.Length;i++)
			{
				ScanVertex sv = svUnsorted[i];
				if (sv.next.x == sv.x)
				{
					if (sv.next.y > sv.y)
					{
						sv.nextTurn = Turn.TO_RIGHT;
						sv.next.previousTurn = Turn.TO_LEFT;
					}
					else 
					{
						sv.nextTurn = Turn.TO_LEFT;
						sv.next.previousTurn = Turn.TO_RIGHT;
					}
				}
				else 
				{
					if (sv.next.x > sv.x)
					{
						sv.nextTurn = Turn.TO_RIGHT;
						sv.next.previousTurn = Turn.TO_LEFT;
					}
					else 
					{
						sv.nextTurn = Turn.TO_LEFT;
						sv.next.previousTurn = Turn.TO_RIGHT;
					}
				}
			}
		}

		/// <summary>
		/// Tests edge first → first.next against each live edge of every vertex in currentNodeList.
		/// Each crossing found records first as its parent and, as parentOther, the start of the
		/// other edge in ring order, which is second.previous for a previous edge.
		/// </summary>
		private static void CheckAndCreateIPs(ScanVertex first)
		{
			for (int i=0;i<currentNodeList.Count;i++)
			{
				ScanVertex second = (ScanVertex)currentNodeList[i];
				switch (second.state)
				{
					case State.NEXT_ON:
						intersectPoints[0] = IntersectPoint(first, first.next, second, second.next);
						break;
					case State.PREVIOUS_ON:
						intersectPoints[1] = IntersectPoint(first, first.next, second, second.previous);
						break;
					case State.BOTH_ON:
						intersectPoints[0] = IntersectPoint(first, first.next, second, second.next);
						intersectPoints[1] = IntersectPoint(first, first.next, second, second.previous);
						break;
				}
				if (intersectPoints[0] != null)
				{
					intersectPoints[0].parent = first;
					intersectPoints[0].parentOther = second;
					IPList.InsertPoint(intersectPoints[0]);
					intersectPoints[0] = null;
				}
				if (intersectPoints[1] != null)
				{
					intersectPoints[1].parent = first;
					intersectPoints[1].parentOther = second.previous;
					IPList.InsertPoint(intersectPoints[1]);
					intersectPoints[1] = null;
				}
			}
		}

		/// <summary>
		/// Intersects the lines through A1–A2 and B1–B2, with vertical and horizontal edges handled
		/// separately. Example: A (0,0)–(2,2) and B (0,2)–(2,0) give division1 -1 and division2 1,
		/// so x = (0-2+0+0)/(-2) = 1, y = -1*(1-0)+2 = 1, and the result is (1,1).
		/// </summary>
		private static IntersectPoint IntersectPoint(ScanVertex ptA1, ScanVertex ptA2, 
			ScanVertex ptB1, ScanVertex ptB2)
		{
			IntersectPoint result = new IntersectPoint();
			if (ptB2.x == ptB1.x || ptA2.x == ptA1.x)
			{
				// Two vertical edges, like the horizontal and equal-slope cases below, fall back
				// to A2, which the range check then keeps or rejects.
				if (ptB2.x == ptB1.x && ptA2.x == ptA1.x)
				{
					result.x = ptA2.x;
					result.y = ptA2.y;
				} 
				else 
				{
					if (ptA2.x == ptA1.x)
					{
						result.x = ptA2.x;
						result.y = (ptB2.y-ptB1.y)/(ptB2.x-ptB1.x)*(result.x-ptB1.x)+ptB1.y;
					} 
					else 
					{
						result.x = ptB1.x;
						result.y = (ptA2.y-ptA1.y)/(ptA2.x-ptA1.x)*(result.x-ptA1.x)+ptA1.y;
					}
				}
			}
			else 
			{
				if (ptB2.y == ptB1.y || ptA2.y == ptA1.y)
				{
					if (ptB2.y == ptB1.y && ptA2.y == ptA1.y)
					{
						result.x = ptA2.x;
						result.y = ptA2.y;
					}
					else 
					{
						if (ptA2.y == ptA1.y)
						{
							result.y = ptA2.y;
							result.x = (ptB2.x-ptB1.x)/(ptB2.y-ptB1.y)*(result.y-ptB1.y)+ptB1.x;
						}
						else 
						{
							result.y = ptB1.y;
							result.x = (ptA2.x-ptA1.x)/(ptA2.y-ptA1.y)*(result.y-ptA1.y)+ptA1.x;
						}
					}
				}
				else 
				{
					division1 = (ptB2.y-ptB1.y)/(ptB2.x-ptB1.x);
					division2 = (ptA2.y-ptA1.y)/(ptA2.x-ptA1.x);
					if (division1 == division2)
					{
						result.x = ptA2.x;
						result.y = ptA2.y;
					} 
					else 
					{
						result.x = (ptA1.y-ptB1.y+ptB1.x*division1-ptA1.x*division2)/(division1-division2);
						result.y = (ptB2.y-ptB1.y)/(ptB2.x-ptB1.x)*(result.x-ptB1.x)+ptB1.y;
					}
				}
			}

			// The point is rejected if it lies strictly outside either segment on either axis.
			if ((ptA1.x-result.x)*(ptA2.x-result.x) > 0 || (ptA1.y-result.y)*(ptA2.y-result.y) > 0 ||
				(ptB1.x-result.x)*(ptB2.x-result.x) > 0 || (ptB1.y-result.y)*(ptB2.y-result.y) > 0)
			{
				// A product of exactly zero, as for a point on an endpoint, does not reject the
				// point, so edges that touch still produce a crossing.
				result = null;
			}
			
			return result;
		}

		/// <summary>
		/// Top-down merge sort over the half-open range [start, end), using result as the merge
		/// buffer. For start 0 and end 5, middle is 2.
		/// </summary>
		private static void MergeSort(ScanVertex[] array, ScanVertex[] result, int start, int end) 
		{
			if (end-start > 1)
			{
				int middle = (end-start)/2+start;
				MergeSort(array, result, start, middle);
				MergeSort(array, result, middle, end);
				Merge(array, result, start, middle, end);
			}
		}	
		
		private static void Merge(ScanVertex[] array, ScanVertex[] result, int start, int middle, int end) 
		{
			int r = start;
			int a = start;
			int b = middle;
			while (a < middle && b < end) 
			{
				// Equal x is broken by y, and fully equal points take the right-half item first.
				if (array[a].x == array[b].x)
				{
					if (array[a].y < array[b].y)
					{
						result[r++] = array[a++];
					} 
					else 
					{
						result[r++] = array[b++];
					}
					continue;
				}
				if (array[a].x < array[b].x) 
				{
					result[r++] = array[a++];
				} 
				else 
				{
					result[r++] = array[b++];
				}
			}
			while (a < middle) 
			{
				result[r++] = array[a++];
			}
			while (b < end) 
			{
				result[r++] = array[b++];
			}
			// Copying back is needed because the next merge level reads its sorted halves from
			// array.
			for (int i=start;i<end;i++)
			{
				array[i] = result[i];
			}
		}
	}
}
