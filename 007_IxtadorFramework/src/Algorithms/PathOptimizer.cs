/*
 * Orders a set of open shapes into a short drawing route by greedy nearest-endpoint chaining.
 * FindClosestPath puts both endpoints of every shape into a 2D tree as paired nodes, then picks
 * the usable endpoint nearest the origin. From there it repeatedly calls FindNearestPath from the
 * current shape's open end, and the search radius grows until an unvisited endpoint is found.
 * Visiting either endpoint of a shape marks both, so each shape is used at most once. A shape
 * reached at its end is flagged ShapeReversed, and a shape that cannot be reversed may only be
 * entered at its start.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Util;
using Ixtador.Framework.DataStructures;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Stateless holder of the route search; all per-call state lives in the tree nodes built by
    /// CreateTwoDTree and in the locals of FindClosestPath.
    /// </summary>
    public sealed class PathOptimizer
    {
        #region Internal Methods

        /// <summary>
        /// Builds one tree node for each endpoint of each detail and links the pair as brothers, so
        /// marking one end visited can retire the whole shape. It also fills the caller's shapeList
        /// as a side output, used only for the boundary. An empty input gives an empty tree and an
        /// empty list.
        /// </summary>
        private static TwoDTree CreateTwoDTree(IList<PathOptimizerShapeDetail> shapeDetailList, List<IxtadorShape> shapeList)
        {
            PathOptimizerShapeDetail shapeDetail;
            TwoDTree returnValue = new TwoDTree();
            ITwoDTreeElement startPointElement,endPointElement;

            foreach (PathOptimizerShapeDetail detail in shapeDetailList)
            {
                shapeDetail = detail;
                startPointElement = new PathOptimizerNode(shapeDetail.StartPoint, shapeDetail, StartOrEnd.Start);
                endPointElement = new PathOptimizerNode(shapeDetail.EndPoint, shapeDetail, StartOrEnd.End);

                ((PathOptimizerNode)startPointElement).SetBrother((PathOptimizerNode)endPointElement);
                ((PathOptimizerNode)endPointElement).SetBrother((PathOptimizerNode)startPointElement);

                // Both ends go into the tree so that a shape can be reached from whichever end
                // lies closer to the route.
                returnValue.AddElement(startPointElement);
                returnValue.AddElement(endPointElement);
                shapeList.Add(shapeDetail.Shape);
            }

            return returnValue;
        }

        /// <summary>
        /// Looks for the closest unvisited, allowed endpoint within distance of startPoint, which
        /// is the open end of currentPath; startOrEnd says which end of currentPath that is. If no
        /// candidate qualifies, the default result is returned, with RelatedToPath false.
        /// </summary>
        private static FindNearestPathResult FindNearestPath(
            TwoDTree twoDTree,
            PathOptimizerShapeDetail currentPath,
            IxtadorPoint startPoint,
            StartOrEnd startOrEnd,
            float distance)
        {
            FindNearestPathResult returnValue = new FindNearestPathResult();

            // Get the nearest path when searching by its start point
            PathOptimizerShapeDetail nearestStartPathDetail = new PathOptimizerShapeDetail();
            bool canGetNearestStartPath = false;
            PathOptimizerNode nearestStartNode = null;
            float nearestStartPathDistance = float.PositiveInfinity;
            // NearestSet supplies the candidates for this radius; the exact distance is measured
            // again below, and only that measurement decides the choice.
            ITwoDTreeElement[] nearestStartElementSet = twoDTree.NearestSet(startPoint.X, startPoint.Y, distance);
            ConnectStatus connectStatus;
            float actualDistance;            

            foreach (ITwoDTreeElement nearestElement in nearestStartElementSet)
            {
                PathOptimizerNode node = (PathOptimizerNode)nearestElement;
                if (node.Visited) continue;

                // if shape can not be reversed, there can not be a connection at its end. 
                PathOptimizerShapeDetail nearestDetail = node.ShapeDetail;
                // A non-reversible shape must be drawn from start to end, so reaching it at its
                // end node is not allowed.
                if (!nearestDetail.ShapeCanReversible && node.StartOrEnd == StartOrEnd.End)
                    continue;
                        
                actualDistance = startPoint.DistanceTo(node.X, node.Y);
                // Strict comparison keeps the first of several equally near candidates, in the
                // order NearestSet returned them.
                if (actualDistance < nearestStartPathDistance)
                {
                    nearestStartNode = node;
                    nearestStartPathDetail = nearestDetail;
                    nearestStartPathDistance = actualDistance;
                    canGetNearestStartPath = true;
                }
            }

            // The chosen point must also lie strictly inside the radius: with distance 10, a best
            // candidate at 12 is rejected and the caller retries with a larger radius.
            if (canGetNearestStartPath && nearestStartPathDistance < distance)
            {                
                // The four branches cover every pairing of the open end and the found node's end;
                // the first word of the status is the current path's open end and the second is
                // the found node's end.
                connectStatus = ConnectStatus.StartToStart;
                if (startOrEnd == StartOrEnd.Start &&
                    nearestStartNode.StartOrEnd == StartOrEnd.Start)
                    connectStatus = ConnectStatus.StartToStart; //◀●◀●
                else if (startOrEnd == StartOrEnd.Start &&
                    nearestStartNode.StartOrEnd == StartOrEnd.End)
                    connectStatus = ConnectStatus.StartToEnd;  //│●◀┐
                else if (startOrEnd == StartOrEnd.End &&
                    nearestStartNode.StartOrEnd == StartOrEnd.Start)
                    connectStatus = ConnectStatus.EndToStart; //┌◀●│
                else if (startOrEnd == StartOrEnd.End &&
                    nearestStartNode.StartOrEnd == StartOrEnd.End)
                    connectStatus = ConnectStatus.EndToEnd; //┐│●◀

                returnValue = new FindNearestPathResult(
                    currentPath,
                    nearestStartPathDetail,
                    nearestStartNode,
                    connectStatus,
                    nearestStartPathDistance,
                    true
                    );
            }
            
            return returnValue;
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Returns the details in route order, starting near (0,0), and sets ShapeReversed on the
        /// same detail objects it was given. Shapes that cannot be reached within the largest
        /// search radius are left out of the result. If no boundary can be computed, the result is
        /// empty.
        /// </summary>
        public static IList<PathOptimizerShapeDetail> FindClosestPath(IList<PathOptimizerShapeDetail> shapeDetailList)
        {
            List<IxtadorShape> shapeList = new List<IxtadorShape>();
            TwoDTree tree = CreateTwoDTree(shapeDetailList, shapeList);
            List<PathOptimizerShapeDetail> returnValue = new List<PathOptimizerShapeDetail>();
            IxtadorPoint startPoint = new IxtadorPoint(0f, 0f);
            IxtadorRectangle boundary = new IxtadorRectangle();

            if (ShapeUtil.Boundary(shapeList, boundary))
            {
                // The bounding-box diagonal scales every search: a 300 by 400 box gives
                // maxDistance 500 and a first radius of 15.625.
                float maxDistance = (float)Math.Sqrt(boundary.Width * boundary.Width + boundary.Height * boundary.Height);
                float distanceUnit = maxDistance / 32;
                float distance = distanceUnit;
                PathOptimizerShapeDetail currentPath = new PathOptimizerShapeDetail();
                IxtadorPoint startPointOfPath = new IxtadorPoint();
                IxtadorPoint endPointOfPath = new IxtadorPoint();
                OpenEnd lastEndOfPath = OpenEnd.None;
                bool anyPathFound = false;
                float actualDistance;

                // Find the closet point by start point 
                float nearestPathDistance = float.MaxValue;
                PathOptimizerShapeDetail nearestPath = currentPath;
                // Searches from the origin with a radius that reaches every shape end, so an
                // origin far outside the boundary still finds a first shape.
                float firstSearchDistance = maxDistance;
                // Each term is the diagonal plus the distance from the origin to the shape's
                // farther endpoint. With a diagonal of 500 and endpoints at 100 and 700, the term
                // is 1200.
                foreach (PathOptimizerShapeDetail detail in shapeDetailList)
                    firstSearchDistance = Math.Max(firstSearchDistance, maxDistance + Math.Max(
                        startPoint.DistanceTo(detail.StartPoint.X, detail.StartPoint.Y),
                        startPoint.DistanceTo(detail.EndPoint.X, detail.EndPoint.Y)));
                ITwoDTreeElement[] nearestElementSet = tree.NearestSet(startPoint.X, startPoint.Y, firstSearchDistance);
                PathOptimizerNode nearestNode = null;
                foreach (ITwoDTreeElement nearest in nearestElementSet)
                {
                    PathOptimizerNode node = (PathOptimizerNode)nearest;

                    if (node.Visited) continue;
                    PathOptimizerShapeDetail nearestDetail = node.ShapeDetail;
                    // The first pick follows the same rule as FindNearestPath: an end node of a
                    // non-reversible shape cannot start the route.
                    if (!nearestDetail.ShapeCanReversible && node.StartOrEnd == StartOrEnd.End)
                        continue;
                    actualDistance = startPoint.DistanceTo(node.X, node.Y);
                    if (actualDistance < nearestPathDistance)
                    {
                        nearestNode = node;
                        nearestPath = node.ShapeDetail;
                        nearestPathDistance = actualDistance;
                        anyPathFound = true;
                    }
                }
                
                bool Loop = false;
                // With nothing eligible, Loop stays false, so the while loop never runs and the
                // result is empty.
                if (!anyPathFound) lastEndOfPath = OpenEnd.EndPoint;
                else
                {
                    // Marking the brother too removes the shape's other end from every later
                    // search.
                    nearestNode.SetVisited(true);
                    nearestNode.Brother.SetVisited(true);
                    // Entering at the end means the shape is drawn backwards, so the route
                    // continues from its stored start point.
                    if (nearestNode.StartOrEnd == StartOrEnd.Start)
                        lastEndOfPath = OpenEnd.EndPoint;
                    else
                    {
                        lastEndOfPath = OpenEnd.StartPoint;
                        nearestPath.ShapeReversed = true;
                    }

                    currentPath = nearestPath;
                    returnValue.Add(nearestPath);
                    Loop = true;
                }

                // If having found the nearest path, loop for search near path
                while (Loop)
                {
                    PathOptimizerShapeDetail last = currentPath;
                    Loop = false;
                    distance = distanceUnit;
                    // These are the stored, unreversed endpoints; lastEndOfPath chooses which of
                    // them is currently open.
                    startPointOfPath = last.StartPoint;
                    endPointOfPath = last.EndPoint;

                    // distance gets expanded unitl the distance covers all shapes
                    while (!Loop)
                    {
                        FindNearestPathResult result;
                        // Every search restarts at the smallest radius, so the nearest next shape
                        // wins over any farther one found at a larger radius.
                        if (lastEndOfPath == OpenEnd.EndPoint)
                        {
                            result = FindNearestPath(tree, last, endPointOfPath, StartOrEnd.End, distance);
                            if (result.RelatedToPath)
                            {
                                // EndToStart continues the next shape forwards and leaves its end
                                // open; EndToEnd reverses it and leaves its stored start open.
                                if (result.LastEnd == ConnectStatus.EndToStart)
                                {
                                    lastEndOfPath = OpenEnd.EndPoint;
                                    returnValue.Add(result.NearestPath);
                                }
                                else if (result.LastEnd == ConnectStatus.EndToEnd)
                                {
                                    lastEndOfPath = OpenEnd.StartPoint;
                                    result.NearestPath.ShapeReversed = true;
                                    returnValue.Add(result.NearestPath);
                                }
                                currentPath = result.NearestPath;
                                // Marking happens after the result is accepted, so the same shape
                                // cannot be returned by a later search.
                                result.NearestNode.SetVisited(true);
                                result.NearestNode.Brother.SetVisited(true);
                                Loop = true;
                            }
                        }
                        else if (lastEndOfPath == OpenEnd.StartPoint)
                        {
                            result = FindNearestPath(tree, last, startPointOfPath, StartOrEnd.Start, distance);
                            if (result.RelatedToPath)
                            {
                                // StartToStart and StartToEnd mirror the end-side cases: the found
                                // node's end decides whether the next shape is reversed and which
                                // of its points stays open.
                                if (result.LastEnd == ConnectStatus.StartToStart)
                                {
                                    lastEndOfPath = OpenEnd.EndPoint;
                                    returnValue.Add(result.NearestPath);
                                }
                                else if (result.LastEnd == ConnectStatus.StartToEnd)
                                {
                                    lastEndOfPath = OpenEnd.StartPoint;
                                    result.NearestPath.ShapeReversed = true;
                                    returnValue.Add(result.NearestPath);
                                }
                                currentPath = result.NearestPath;
                                result.NearestNode.SetVisited(true);
                                result.NearestNode.Brother.SetVisited(true);
                                Loop = true;                                
                            }
                        }
                        // prevent dead loop
                        if (distance >= maxDistance*2 ) break;
                        distance *= 2;
                        
                    }
                }
            }

            return returnValue;
        }
        #endregion

        #region Inner Class

        /// <summary>
        /// Tells which endpoint of its shape a tree node stands for.
        /// </summary>
        private enum StartOrEnd
        {
            Start,
            End
        }

        private enum ConnectStatus
        {
            StartToStart,
            StartToEnd,
            EndToStart,
            EndToEnd
        }

        /// <summary>
        /// Which stored point of the last added shape the route continues from; None only holds
        /// before the first shape is chosen.
        /// </summary>
        private enum OpenEnd
        {
            None,
            EndPoint,
            StartPoint
        }

        /// <summary>
        /// Tree element for one shape endpoint; it carries the owning detail, which end it is, a
        /// link to the opposite end and a visited flag shared through the search.
        /// </summary>
        private sealed class PathOptimizerNode : ITwoDTreeElement
        {
            #region Contructor

            public PathOptimizerNode(IxtadorPoint position, PathOptimizerShapeDetail shapeDetail, StartOrEnd startOrEnd)
            {
                this.x = position.X;
                this.y = position.Y;
                this.shapeDetail = shapeDetail;
                this.startOrEnd = startOrEnd;
            }

            #endregion

            #region Public Methods and Properties

            public float X
            {
                get { return x; }
            }

            public float Y
            {
                get { return y; }
            }

            /// <summary>
            /// The node for the other endpoint of the same shape, set once by CreateTwoDTree.
            /// </summary>
            public PathOptimizerNode Brother
            {
                get { return brother; }
            }

            public void SetBrother(PathOptimizerNode value)
            { brother = value; }

            public PathOptimizerShapeDetail ShapeDetail
            {
                get { return shapeDetail; }
            }

            public StartOrEnd StartOrEnd
            {
                get { return startOrEnd; }
            }

            /// <summary>
            /// Set only by the search; a visited node is skipped by both the first pick and
            /// FindNearestPath.
            /// </summary>
            public bool Visited
            {
                get { return visited; }
            }

            public void SetVisited(bool value)
            { visited = value; }

            #endregion

            #region Data Members

            private PathOptimizerShapeDetail shapeDetail;
            private PathOptimizerNode brother;
            private StartOrEnd startOrEnd;
            private float x;
            private float y;
            private bool visited=false;

            #endregion
        }

        /// <summary>
        /// Value result of FindNearestPath; its default value has RelatedToPath false and null
        /// references, and the caller reads the other members only when RelatedToPath is true.
        /// </summary>
        private struct FindNearestPathResult
        {
            public FindNearestPathResult(
                PathOptimizerShapeDetail currentPath,
                PathOptimizerShapeDetail nearestPath,
                PathOptimizerNode nearestNode,
                ConnectStatus lastEnd,
                float distance,
                bool relatedToPath
        )
            {
                this.currentPath = currentPath;
                this.nearestPath = nearestPath;
                this.lastEnd = lastEnd;
                this.distance = distance;
                this.relatedToPath = relatedToPath;
                this.nearestNode = nearestNode;
            }

            public PathOptimizerShapeDetail NearestPath
            {
                get { return nearestPath; }
            }

            public ConnectStatus LastEnd
            {
                get { return lastEnd; }
            }

            public PathOptimizerNode NearestNode
            {
                get { return nearestNode; }
            }

            /// <summary>
            /// True only when a candidate was found strictly inside the search radius.
            /// </summary>
            public bool RelatedToPath
            {
                get { return relatedToPath; }
            }

            private PathOptimizerShapeDetail currentPath;
            private PathOptimizerShapeDetail nearestPath;
            private ConnectStatus lastEnd;
            private PathOptimizerNode nearestNode;
            private float distance;
            private bool relatedToPath;
       }

        #endregion
    }

    public partial class PathOptimizerShapeDetail
    {
        #region Constructor

        /// <summary>
        /// Describes one shape for routing: the shape, its stored endpoints and whether it may be
        /// drawn backwards.
        /// </summary>
        public PathOptimizerShapeDetail(IxtadorShape shape, IxtadorPoint startPoint, IxtadorPoint endPoint, bool shapeCanReversible)
        {
            shape_ = shape;
            startPoint_ = startPoint;
            endPoint_ = endPoint;
            shapeCanReversible_ = shapeCanReversible;
        }
        #endregion

        #region Public Methods and Properties

        public Boolean ShapeCanReversible
        {
            get { return shapeCanReversible_; }
            set { shapeCanReversible_ = value; }
        }

        /// <summary>
        /// Output of FindClosestPath: true when the route uses the shape from EndPoint to
        /// StartPoint; this code only ever sets it to true.
        /// </summary>
        public bool ShapeReversed
        {
            get { return shapeReversed_; }
            set { shapeReversed_ = value; }
        }

        public IxtadorPoint StartPoint
        {
            get { return startPoint_; }
            set { startPoint_ = value; }
        }

        public IxtadorPoint EndPoint
        {
            get { return endPoint_; }
            set { endPoint_ = value; }
        }

        public IxtadorShape Shape
        {
            get { return shape_; }
            set { shape_ = value; }
        }
        #endregion

        #region Data Members
        private IxtadorPoint startPoint_;
        private IxtadorPoint endPoint_;
        private IxtadorShape shape_;
        private bool shapeCanReversible_;
        private bool shapeReversed_;
        #endregion
    }
}
