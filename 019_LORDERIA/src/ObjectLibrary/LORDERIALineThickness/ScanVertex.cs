/*
 * Polygon vertex for a scan pass, linked to neighbouring vertices through next and previous, with
 * a singly linked list of intersection points. That list keeps both a head and a tail, so a point
 * can be appended or prepended without walking it. The constructors and SetVariables overloads
 * fill in the position, the polygon index and one or both links, and every constructor starts
 * state at NONE_ON.
 */
using LORDERIA.UtilityLibrary;
using System.Windows.Forms;
using LORDERIA.GlobalSettingsNameSpace;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
	public class ScanVertex
	{		
		public int polygonIndex;// index of polygon to which this vertedx belons
		public int index;      // current index				
		public LineType lineType;
		public double x;		// x location
		public double y;		// y location
		public ScanVertex next, previous;
		public Turn nextTurn;
		public Turn previousTurn;
		public State state;//indicate whether the point came on the horizontal intersection line or it is just moving while performing scan
		public IntersectPoint intersectPoints;
		public IntersectPoint intersectPointsEnd;
		public LineType LineType
		{
			get
			{
				return lineType;
			}
			set
			{
				lineType = value;
			}
		}
		public ScanVertex()
		{
			state = State.NONE_ON;
			lineType = LORDERIA.ObjectLibrary.LORDERIALineThickness.LineType.POLYLINE;
		}
		/// <summary>
		/// Leaves lineType at its enum default, while the parameterless constructor sets POLYLINE.
		/// </summary>
		public ScanVertex(double x, double y, ScanVertex next, ScanVertex previous, int polyNo)
		{
			this.x = x;
			this.y = y;
			this.next = next;
			this.previous = previous;
			state = State.NONE_ON;
			polygonIndex = polyNo;
		}
		public ScanVertex(double x, double y, int polyNo, LineType lineType)
		{
			this.x = x;
			this.y = y;
			this.polygonIndex = polyNo;
			this.state = State.NONE_ON;
			this.lineType = lineType;
		}
		
		public void SetVariables(double x, double y, ScanVertex next, ScanVertex previous, int polyNo)
		{
			this.x = x;
			this.y = y;
			this.next = next;
			this.previous = previous;
			this.polygonIndex = polyNo;
		}

		/// <summary>
		/// Only the forward link changes, and previous keeps whatever it already held.
		/// </summary>
		public void SetVariables(double x, double y, ScanVertex next, int polyNo)
		{
			this.x = x;
			this.y = y;
			this.next = next;			
			this.polygonIndex = polyNo;
		}

		/// <summary>
		/// Only the backward link changes, and next is left as it was.
		/// </summary>
		public void SetVariables(double x, double y, int polyNo, ScanVertex previous)
		{
			this.x = x;
			this.y = y;
			this.previous = previous;		
			this.polygonIndex = polyNo;
		}

		public void AddIntersectToEnd(IntersectPoint intersectPoint)
		{
			if(intersectPoints == null)
			{
				this.intersectPoints = intersectPoint;
				this.intersectPointsEnd = intersectPoint;
			}
			else
			{
				// The new node is linked after the current tail, and the tail then moves to it.
				// The node's own next is not cleared, so anything it already points to stays
				// attached to the list.
				this.intersectPointsEnd.next = intersectPoint;
				this.intersectPointsEnd = this.intersectPointsEnd.next;
			}
		}

		/// <summary>
		/// When the list starts empty the new item also becomes intersectPointsEnd.
		/// </summary>
		public void AddIntersectToStart(IntersectPoint intersectPoint)
		{
			if(intersectPoints == null)
			{
				this.intersectPointsEnd = intersectPoint;
			}
			// The new node points at the old head before it replaces the head, which keeps the
			// rest of the list reachable. On an empty list this sets its next to null.
			intersectPoint.next = this.intersectPoints;
			this.intersectPoints = intersectPoint;
		}

		
	}
}
