/*
 * Supplies polyline vertices as flat float arrays [x0, y0, x1, y1, …] and collects intersection
 * points for polygon clipping. PolyHolder walks a list of LORDERIAPolyLine with a cursor. IPList
 * holds one process-wide linked list of IntersectPoint in static fields, so Reset must run before
 * each new set is built. GetSortedArrayDoubled then sorts the points by X, then Y, and appends
 * each point's overlap partner after them.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{				
	public class PolyHolder 
	{
		private ArrayList polyList;
		private int currentIndex;

		public PolyHolder(ArrayList polyList) 
		{
			this.polyList = polyList;
			currentIndex = 0;
		}

		// gets the first polyarray
		public float[] GetFirst() 
		{
			// An empty list returns null and leaves the cursor as it is. Otherwise the first
			// polyline is flattened and the cursor moves to 1.
			float[] points = null;
			if (polyList.Count > 0) 
			{
				LORDERIAPolyLine polyLine = (LORDERIAPolyLine) polyList[0];
				int len = polyLine.VerticesAray.Count * 2;
				points = new float[len];
				for (int i=0; i<polyLine.VerticesAray.Count; i++) 
				{
					LORDERIAVertex vertex = (LORDERIAVertex) polyLine.VerticesAray[i];
					points[2 * i] = (float) vertex.Vertex.X;
					points[2 * i + 1] = (float) vertex.Vertex.Y;
				}
				currentIndex = 1;
			} 
			return points;
		}

		// next one
		public float[] GetNext() 
		{
			float[] points = null;
			// Returns null once the list is exhausted. Because the cursor starts at 0, calling
			// GetNext before GetFirst also yields the first polyline.
			if (currentIndex < polyList.Count) 
			{
				LORDERIAPolyLine polyLine = (LORDERIAPolyLine) polyList[currentIndex++];
				int len = polyLine.VerticesAray.Count * 2;
				points = new float[len];
				for (int i=0; i<polyLine.VerticesAray.Count; i++) 
				{
					LORDERIAVertex vertex = (LORDERIAVertex) polyLine.VerticesAray[i];
					points[2 * i] = (float) vertex.Vertex.X;
					points[2 * i + 1] = (float) vertex.Vertex.Y;
				}
			} 
			return points;
		}
	}

	public class IPList 
	{
		/// <summary>
		/// The count and both list ends are shared by every caller, so inserts from separate
		/// clipping runs mix unless Reset runs between them.
		/// </summary>
		public static int count = 0;
		public static IntersectPoint start = null;
		public static IntersectPoint end = null;

		public static void InsertPoint(IntersectPoint intersectPoint) 
		{
			// if the new point is the same as one of the original vertices, throw it out
			if ((intersectPoint.x == intersectPoint.parent.x && intersectPoint.y == intersectPoint.parent.y) ||
				(intersectPoint.x == intersectPoint.parentOther.x && intersectPoint.y == intersectPoint.parentOther.y)) 
			{
				return;
			}

			// Points that exactly equal either parent vertex have already returned above and are
			// never counted. Accepted points are appended at the tail.
			if (start == null) 
			{
				start = intersectPoint;
				end = intersectPoint;
			} 
			else 
			{
				end.next = intersectPoint;
				end = end.next;
			}
			count++;			
		}
		
		public static IntersectPoint[] GetSortedArrayDoubled() 
		{
			IntersectPoint[] array;
			IntersectPoint[] result;
			// A single point is copied straight into result[0]. Otherwise MergeSort sorts
			// array[0..count) in place, using result as scratch space.
			if (count == 1 && start.next == null) 
			{
				array = new IntersectPoint[count];
				result = new IntersectPoint[count*2];
			} 
			else 
			{
				array = new IntersectPoint[count*2];
				result = new IntersectPoint[count*2];
			}
			
			IntersectPoint current = start;
			int inc = 0;
			while (current != null) 
			{
				array[inc++] = current;
				current = current.next;
			}

			// Clearing next detaches the sorted points from the linked list, so later order comes
			// only from the array.
			for (inc = 0; inc<count; inc++) 
			{
				array[inc].next = null;
			}

			if (array.Length == 1) 
			{
				result[0] = array[0];
			} 
			else 
			{
				MergeSort(array, result, 0, count);
			}

			
			// Slots 0..count−1 hold the sorted points and slot i+count holds the overlap of slot
			// i. Each element's index records its slot: with count 3, the overlap of result[1]
			// goes to slot 4 with index 4.
			if (count > 0) 
			{
				for (inc=0; inc<count; inc++) 
				{
					if (result[inc] != null) 
					{
						result[inc].index = inc;
						int index2 = inc+count;
						result[index2] = result[inc].GetOverlap();
						result[index2].index = index2;
					}
				}
			}
			
			return result;
		}


		public static void MergeSort(IntersectPoint[] array, IntersectPoint[] result, int start, int end) 
		{
			// The range is half-open, [start, end). Each merge copies its run back into array, so
			// both arrays end up sorted over [0, count).
			if (end-start>1) 
			{
				int middle = ((end-start) / 2) + start;
				MergeSort(array, result, start, middle);
				MergeSort(array, result, middle, end);
				Merge(array, result, start, middle, end);
			}
		}


		public static void Merge(IntersectPoint[] array, IntersectPoint[] result, int start, int middle, int end) 
		{
			int index  = start;
			int left   = start;
			int right  = middle;
    
			while ((left < middle) && (right < end)) 
			{ 
				// Ties on X are broken by Y, and full ties take the left element first, so points
				// with equal coordinates keep their insertion order.
				if (array[left].x==array[right].x) 
				{
					if (array[left].y<=array[right].y) 
					{
						result[index++] = array[left++];
					} 
					else 
					{
						result[index++] = array[right++];
					}
				} 
				else 
				{
					if (array[left].x<array[right].x) 
					{
						result[index++] = array[left++];
					} 
					else 
					{
						result[index++] = array[right++];
					}
				}
			}

			while (left<middle) 
			{
				result[index++] = array[left++];
			} 
			while (right<end) 
			{
				result[index++] = array[right++];
			}

			for (int i=start; i<end; i++) 
			{
				array[i] = result[i];
			}
		}

		public static void Reset() 
		{
			count = 0;
			start = null;
			end = null;
		}

	}
}
