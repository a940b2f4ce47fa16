using System.Collections.Generic;
using System.Xml.Serialization;
using LORDERIA.ObjectLibrary; 


namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    /// <summary>
    /// This class acts as a ScanVertex for every vertex created, part of the linked list
    /// of points comprising a line.
    /// </summary>
    public class ScanVertex
    {
        //index stores the ID of the vertex which will be the index of the instance of this class stored
        //in a List of ScanVertex.
        public int index;
        /// <summary>
        /// Head of this vertex's IntersectPoint list; null until the first AddIntersectToEnd or
        /// AddIntersectToStart call.
        /// </summary>
        public IntersectPoint intersectPoints;
        /// <summary>
        /// Tail of the same list, kept so appends need no walk; AddIntersectToStart sets it
        /// only when the list was empty.
        /// </summary>
        public IntersectPoint intersectPointsEnd;
        public LineType lineType;
        public ScanVertex next;
        public Turn nextTurn;
        public int polygonIndex;
        public ScanVertex previous;
        public Turn previousTurn;
        public State state;
        public double x;
        public double y;

        /// <summary>
        /// Creates a new ScanVertex with default values
        /// </summary>
        public ScanVertex()
        {
            // Every constructor starts the vertex in NONE_ON, so scan code can rely on that state
            // until it changes it.
            state = State.NONE_ON;
            // This constructor and the four-argument one default to POLYLINE; the five-argument
            // constructor leaves lineType at the enum's zero value.
            lineType = LineType.POLYLINE;
        }

        /// <summary>
        /// creates new ScanVertex based on the specified values.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="polyNo"></param>
        /// <param name="lineType"></param>
        public ScanVertex(double x, double y, int polyNo, LineType lineType)
        {
            this.x = x;
            this.y = y;
            polygonIndex = polyNo;
            state = State.NONE_ON;
            this.lineType = lineType;
        }
        /// <summary>
        /// creates a new ScanVertex instance with the following values.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="next"></param>
        /// <param name="previous"></param>
        /// <param name="polyNo"></param>
        public ScanVertex(double x, double y, ScanVertex next, ScanVertex previous, int polyNo)
        {
            this.x = x;
            this.y = y;
            this.next = next;
            this.previous = previous;
            state = State.NONE_ON;
            polygonIndex = polyNo;
        }
        /// <summary>
        /// Adds a new IntersectPoint to the end of the IntersectPoint linked list.
        /// </summary>
        /// <param name="intersectPoint"></param>
        public void AddIntersectToEnd(IntersectPoint intersectPoint)
        {
            //first time creation of the intersectPoints IntersectPoint.
            if (intersectPoints == null)
            {
                intersectPoints = intersectPoint;
                intersectPointsEnd = intersectPoint;
            }

            else
            {
                // The tail must already be set here, which holds because this branch runs only
                // after the head was set with it.
                intersectPointsEnd.next = intersectPoint;
                intersectPointsEnd = intersectPointsEnd.next;
            }
        }

        /// <summary>
        /// Adds a new IntersectPoint to the start of the IntersectPoint linked list.
        /// </summary>
        /// <param name="intersectPoint"></param>
        public void AddIntersectToStart(IntersectPoint intersectPoint)
        {
            // Prepends by pointing the new item at the old head; on an empty list the new item
            // also becomes the tail.
            if (intersectPoints == null)
                intersectPointsEnd = intersectPoint;
            intersectPoint.next = intersectPoints;
            intersectPoints = intersectPoint;
        }

        /// <summary>
        /// Sets the various values of the current scan vertex based on the specified values.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="next"></param>
        /// <param name="polyNo"></param>
        public void SetVariables(double x, double y, ScanVertex next, int polyNo)
        {
            // Unlike the constructors, the SetVariables overloads leave state and lineType as they
            // were.
            this.x = x;
            this.y = y;
            this.next = next;
            polygonIndex = polyNo;
        }
        /// <summary>
        /// Sets the varoious values of the current scan vertex based on the speciified values.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="polyNo"></param>
        /// <param name="previous"></param>
        public void SetVariables(double x, double y, int polyNo, ScanVertex previous)
        {
            this.x = x;
            this.y = y;
            this.previous = previous;
            polygonIndex = polyNo;
        }
        /// <summary>
        /// Sets the varoious values of the current scan vertex based on the speciified values.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="next"></param>
        /// <param name="previous"></param>
        /// <param name="polyNo"></param>
        public void SetVariables(double x, double y, ScanVertex next, ScanVertex previous, int polyNo)
        {
            this.x = x;
            this.y = y;
            this.next = next;
            this.previous = previous;
            polygonIndex = polyNo;
        }

        /// <summary>
        /// Sets and gets the type of this scan vertex.
        /// </summary>
        public LineType LineType
        {
            get { return lineType; }
            set { lineType = value; }
        }
    }
}
