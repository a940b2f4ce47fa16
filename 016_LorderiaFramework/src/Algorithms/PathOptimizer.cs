/*
 * Orders shapes into a tool path by greedy nearest-neighbour chaining over their end points.
 * BuildEndPointTree puts both ends of every shape into a 2D tree as linked ShapeEndPoint pairs.
 * FindClosestPath first picks the end nearest the origin. It then repeatedly calls
 * FindNearestEndPoint from the current exit end of the last shape, widening the search radius
 * until an unvisited end is matched. The visited flags on the tree elements are the only record of
 * which shapes are used, and both ends of a shape are flagged together. Shapes entered at their
 * End are marked ShapeReversed on the caller's detail objects.
 */
#region Namespaces.

using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using Lorderia.Framework.DataStructures;

#endregion

namespace Lorderia.Framework.Algorithms
{
    // Implementation details for effective finding.
    /// <summary>
    /// A pair-wise path optimization algorithm. The optimal (closest
    /// distanced) pair is first identified. Then the algorithm expands outward
    /// from the pair to find a closest pair-wise path. 2DTree is used for
    /// effective pair finding.
    /// </summary>
	public sealed partial class PathOptimizer
	{
		// Disable the default constructor to prevent client code from creating
		// instances of this class.
		private PathOptimizer ()
		{
		}
								
		// a helper function for finding closest path
		private static TwoDTree BuildEndPointTree(IList<PathOptimizerShapeDetail> shapeDetails, List<LorderiaShape> shapes)
		{
			// Each shape contributes two elements, so a list of n details yields a tree of 2n end
			// points; the shapes list is filled as a side output so the caller can compute the
			// bounding box.
			TwoDTree tree = new TwoDTree();

			foreach (PathOptimizerShapeDetail detail in shapeDetails)
			{
				ShapeEndPoint startNode = new ShapeEndPoint(detail.StartPoint, detail, Enum2.Start);
				ShapeEndPoint endNode = new ShapeEndPoint(detail.EndPoint, detail, Enum2.End);

				// Both links are set before insertion so that a match on either end can flag its
				// partner as visited.
				startNode.SetOtherEnd(endNode);
				endNode.SetOtherEnd(startNode);
				tree.AddElement(startNode);
				tree.AddElement(endNode);

				shapes.Add(detail.Shape);
			}

			return tree;
		}

		// finding the closest free end point within the radius
		private static NearestMatch FindNearestEndPoint (TwoDTree tree, PathOptimizerShapeDetail currentShape, LorderiaPoint point, Enum2 pointEnd, float radius)
		{
			NearestMatch match;
			match = new NearestMatch();

			PathOptimizerShapeDetail nearestShape = new PathOptimizerShapeDetail();
			bool found = false;
			ShapeEndPoint nearestNode = null;
			float nearestDistance = float.PositiveInfinity;

			// Candidates are filtered here rather than in the tree: visited ends and the End of a
			// non-reversible shape are skipped, because entering a shape there would mean running
			// it backwards.
			ITwoDTreeElement[] candidates = tree.NearestSet(point.X, point.Y, radius);
			foreach (ShapeEndPoint candidate in candidates)
			{
				if (!candidate.IsVisited())
				{
					PathOptimizerShapeDetail candidateShape = candidate.GetShapeDetail();
					Enum2 candidateEnd = candidate.GetEnd();
					
					if (candidateShape.ShapeCanReversible || candidateEnd != Enum2.End)
					{
						float distance = point.DistanceTo(candidate.X, candidate.Y);
				
						if ( distance < nearestDistance)
						{
							nearestNode = candidate;
							nearestShape = candidateShape;
							nearestDistance = distance;
							found = true;
						}
					}
				}			
			}

			// A match counts only when strictly inside the radius, so a radius of zero never
			// matches anything.
			if (found && nearestDistance < radius)
			{
				// The code pairs the querying end with the matched end, first letter first; for
				// example, querying from an End and matching a Start gives ES, which continues
				// forward into the next shape.
				Enum3 connection = Enum3.SS;

				if (pointEnd == Enum2.Start && nearestNode.GetEnd() == Enum2.Start)
				{
					connection = Enum3.SS;
				}
				else if (pointEnd == Enum2.Start && nearestNode.GetEnd() == Enum2.End)
				{
					connection = Enum3.SE;
				}
				else if (pointEnd == Enum2.End && nearestNode.GetEnd() == Enum2.Start)
				{
					connection = Enum3.ES;
				}
				else if (pointEnd == Enum2.End && nearestNode.GetEnd() == Enum2.End)
				{
					connection = Enum3.EE;
				}

				// On failure the default struct is returned, whose found field is false.
				match = new NearestMatch(currentShape, nearestShape, nearestNode, connection, nearestDistance, true);
			}
			return match;
		}

		/// <summary>
		/// Initializing a new tool path from the unordered set of shapes
		/// </summary>
		/// <param name="shapeDetailList"> a generic list of shapes still not sorted for optimal tool path</param>
		public static IList<PathOptimizerShapeDetail> FindClosestPath(IList<PathOptimizerShapeDetail> shapeDetailList)
		{
			List<LorderiaShape> shapes = new List<LorderiaShape>();
			TwoDTree tree = BuildEndPointTree(shapeDetailList, shapes);

			List<PathOptimizerShapeDetail> path = new List<PathOptimizerShapeDetail>();
			LorderiaPoint origin = new LorderiaPoint(0.0f, 0.0f);
			LorderiaRectangle bounds = new LorderiaRectangle();

			// If no boundary can be computed, an empty path is returned.
			if ( ShapeUtil.Boundary(shapes, bounds))
			{
				float diagonal = (float)System.Math.Sqrt(bounds.Width * bounds.Width + bounds.Height * bounds.Height);
				// For a 30 by 40 box, diagonal is 50 and the radius starts at 1.5625, then doubles
				// through 3.125, 6.25, 12.5 and 25 to 50.
				float startRadius = diagonal / 32f;
				float lowerLeftDistance = bounds.LowerLeftPoint.DistanceTo(origin);
				float upperRightDistance = bounds.UpperRightPoint.DistanceTo(origin);
				// Every end point lies within one diagonal of the lower-left corner, so this
				// radius covers all of them from the origin.
				float searchRadius = System.Math.Max(upperRightDistance, lowerLeftDistance) + diagonal;

				PathOptimizerShapeDetail emptyDetail = new PathOptimizerShapeDetail();
				LorderiaPoint startPoint = new LorderiaPoint();
				LorderiaPoint endPoint = new LorderiaPoint();

				bool found = false;
				float nearestDistance = float.MaxValue;

				PathOptimizerShapeDetail currentShape = emptyDetail;

				ITwoDTreeElement[] candidates = tree.NearestSet(origin.X, origin.Y, searchRadius);
				ShapeEndPoint nearestNode = null;
				
				foreach ( ShapeEndPoint candidate in candidates)
				{
					if (!candidate.IsVisited())
					{
						PathOptimizerShapeDetail candidateShape = candidate.GetShapeDetail();
						Enum2 candidateEnd = candidate.GetEnd();

						if (candidateShape.ShapeCanReversible || candidateEnd != Enum2.End)
						{
							float distance = origin.DistanceTo(candidate.X, candidate.Y);

							if (distance < nearestDistance)
							{
								nearestNode = candidate;
								currentShape = candidate.GetShapeDetail();
								nearestDistance = distance;
								found = true;
							}
						}
					}
				}

				// forming the connected pair    
				bool connected = false;
				// This only matters when a first shape was found, since otherwise the loop below
				// never runs.
				Enum1 direction = Enum1.SE;

				if (found)
				{
					nearestNode.SetVisited(true);
					nearestNode.GetOtherEnd().SetVisited(true);

					// If the nearest end is an End, which is possible only for reversible shapes,
					// the shape is run backwards, and the next search starts from its StartPoint.
					if ( nearestNode.GetEnd() == Enum2.Start)
					{
						direction = Enum1.SE;
					}
					else
					{
						direction = Enum1.ES;
						currentShape.ShapeReversed = true;
					}

					path.Add(currentShape);
					connected = true;
				}

				while(connected)
				{
					PathOptimizerShapeDetail lastShape = currentShape;

					connected = false;
					float radius = startRadius;
					// The stored points are not swapped for reversed shapes; direction decides
					// which one is the current exit.
					startPoint = lastShape.StartPoint;
					endPoint = lastShape.EndPoint;
					// 结果小于半径
					while (!connected)
					{
						if (direction == Enum1.SE )
						{
							// In SE the exit is EndPoint: a matched Start (ES) keeps the
							// direction, while a matched End (EE) reverses the new shape and flips
							// the direction to ES.
							NearestMatch endMatch = FindNearestEndPoint(tree, lastShape, endPoint, Enum2.End, radius);

							if (endMatch.Found())
							{
								if (endMatch.Connection() == Enum3.ES)
								{
									direction = Enum1.SE;
									path.Add(endMatch.MatchedShape());
								}
								else if (endMatch.Connection() == Enum3.EE)
								{
									direction = Enum1.ES;
									endMatch.MatchedShape().ShapeReversed = true;
									path.Add(endMatch.MatchedShape());
								}

								currentShape = endMatch.MatchedShape();
								endMatch.MatchedEndPoint().SetVisited(true);
								endMatch.MatchedEndPoint().GetOtherEnd().SetVisited(true);
								connected = true;
							}
						}
						else if (direction == Enum1.ES)
						{
							// In ES the exit is StartPoint: a matched Start (SS) runs forward and
							// sets SE, while a matched End (SE) reverses the shape and keeps ES.
							NearestMatch startMatch = FindNearestEndPoint(tree, lastShape, startPoint, Enum2.Start, radius);

							if (startMatch.Found())
							{
								if (startMatch.Connection() == Enum3.SS)
								{
									direction = Enum1.SE;
									path.Add(startMatch.MatchedShape());
								}
								else if (startMatch.Connection() == Enum3.SE)
								{
									direction = Enum1.ES;
									startMatch.MatchedShape().ShapeReversed = true;
									path.Add(startMatch.MatchedShape());
								}

								currentShape = startMatch.MatchedShape();
								startMatch.MatchedEndPoint().SetVisited(true);
								startMatch.MatchedEndPoint().GetOtherEnd().SetVisited(true);
								connected = true;
							}
						}

						// The check follows the attempt, so a search at radius equal to diagonal
						// still runs once; if that fails, connected stays false and the outer loop
						// ends, leaving any unreached shapes out of the path.
						if (radius >= diagonal)
						{
							break;
						}						
						radius = radius * 2f;						
					}
				}
			}

			return path;
		}

		// helper structure for additional storage of data
		private struct NearestMatch
		{
			/// <summary>
			/// Only the matched shape, end point, connection and found flag are read back by
			/// FindClosestPath.
			/// </summary>
			private PathOptimizerShapeDetail sourceShape;
			private PathOptimizerShapeDetail matchedShape;
			private Enum3 connection;

			private bool found;
			private float distance;
			
			private ShapeEndPoint matchedEndPoint;

			// constructor

			public NearestMatch(PathOptimizerShapeDetail sourceShape, PathOptimizerShapeDetail matchedShape, ShapeEndPoint matchedEndPoint, Enum3 connection,float distance, bool found)
			{
				this.sourceShape = sourceShape;
				this.matchedShape = matchedShape;
				this.connection = connection;
				this.found = found;
				this.distance = distance;
				this.matchedEndPoint = matchedEndPoint;
			}

			// Getter methods
			public PathOptimizerShapeDetail MatchedShape()
			{
				return matchedShape;
			}

			public Enum3 Connection()
			{
				return connection;
			}

			public bool Found()
			{
				return found;				
			}

			public ShapeEndPoint MatchedEndPoint()
			{
				return matchedEndPoint;
			}
		}

		// Which end of a shape (Enum2), the two ends a connection joins (Enum3), and the direction a
		// path runs through its shape (Enum1): start to end or end to start.
		private enum Enum1 { SE, ES }

		private enum Enum2 { Start, End }

		private enum Enum3 { SS, SE, ES, EE }

		/// <summary>
		/// A tree element for one end of a shape, holding its coordinates, which end it is, its
		/// partner end and a visited flag shared by the path search.
		/// </summary>
		private sealed class ShapeEndPoint : ITwoDTreeElement
		{	
			//私有成员变量
			private PathOptimizerShapeDetail shapeDetail;
			/// <summary>
			/// Null until BuildEndPointTree links the pair.
			/// </summary>
			private ShapeEndPoint otherEnd;
			private Enum2 end;
			private float x;
			private float y;
			private bool visited;

			//公共成员属性
			public float X
			{
				get
				{
					return x;
				}
			}

			public float Y
			{
				get
				{
					return y;
				}
			}

			//构造函数
			public ShapeEndPoint(LorderiaPoint point, PathOptimizerShapeDetail shapeDetail, Enum2 end)
			{
				x = point.X;
				y = point.Y;
				this.shapeDetail = shapeDetail;
				this.end = end;
			}

			//方法
			public ShapeEndPoint  GetOtherEnd()
			{
				return otherEnd;
			}

			public void SetOtherEnd(ShapeEndPoint otherEnd)
			{
				this.otherEnd = otherEnd;
			}

			public PathOptimizerShapeDetail GetShapeDetail()
			{
				return shapeDetail;
			}

			public Enum2 GetEnd()
			{
				return end;
			}

			public bool IsVisited()
			{
				return visited;
			}

			public void SetVisited(bool visited)
			{
				this.visited = visited;
			}
		}
	}
}
