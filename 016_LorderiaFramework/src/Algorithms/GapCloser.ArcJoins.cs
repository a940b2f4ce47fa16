/*
 * Joins an elliptical arc and a path, or an arc and a Bézier path, into one new path. Both methods
 * compute the arc's two end points and pick, by the smallest of four end-to-end distances, which
 * end of the arc meets which end of the other shape. The chosen pairing decides whether the arc is
 * reversed, whether it goes before or after the other shape, and which point starts the new path.
 * JoinArcAndPath can trim, shift the nearest polyline vertex, or add a straight bridge.
 * JoinArcAndBezierPath always adds a bridge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;
namespace Lorderia.Framework.Algorithms
{
	/// <summary>
	/// 首尾衔接工具
	/// </summary>
	public sealed partial class GapCloser
	{
		/// <summary>
		/// Returns a new path, or null when the path has no subpaths or the option matches none of
		/// the branches. Within one pairing the blocks run in order: trim (ExtendOrTrim), shift a
		/// polyline vertex (ShiftOneEnd, or a failed trim), then join with a line (JoinWithLine, or
		/// any earlier step that left the result null). So ShiftOneEnd falls back to a line when
		/// the touching subpath is not a polyline.
		/// </summary>
		private static LorderiaShape JoinArcAndPath(LorderiaEllipticalArc _lorderiaEllipticalArc, LorderiaPath _lorderiaPath, float _tolerance, ClosingOption _closeoption)
		{
			LorderiaPoint arcStartPoint;
			LorderiaPoint arcEndPoint;
			// The arc's ends are taken at StartAngle and at StartAngle + SweepAngle, so a negative
			// sweep gives an end point on the other side of the start.
			arcStartPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
			arcEndPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
			LorderiaPath lorderiaPath = null;
			List<LorderiaPoint> bridgePoints = new List<LorderiaPoint>();
			// With no subpaths there is no end point to pair with, and null is returned.
			if (_lorderiaPath.SubpathList.Count > 0)
			{
				var pStart = _lorderiaPath.StartPointOfPath;
				// The path's far end is the end point of its last subpath, and its near end is
				// StartPointOfPath.
				var pEnd = _lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathEndPoint;
				List<Subpath> subpaths = new List<Subpath>();
				// The result is assembled from this list of subpath clones. Polyline edits below
				// are stored into it through SetShape, at index 0 or at the last index.
				for (int i = 0; i < _lorderiaPath.SubpathList.Count; i++)
				{
					subpaths.Add(_lorderiaPath.SubpathList[i].Clone());
				}
				float startStartDistance = arcStartPoint.DistanceTo(pStart);
				float startEndDistance = arcStartPoint.DistanceTo(pEnd);
				float endStartDistance = arcEndPoint.DistanceTo(pStart);
				float endEndDistance = arcEndPoint.DistanceTo(pEnd);
				// The smallest of the four distances picks the pairing. The checks below run in a
				// fixed order, so on a tie the earlier pairing wins. For example, with startStartDistance = 2
				// and endEndDistance = 2, the arc-start to path-start case is used.
				float minDistance = Math.Min(Math.Min(Math.Min(startStartDistance, startEndDistance), endStartDistance), endEndDistance);
				if (minDistance == startStartDistance)
				{
					// TrimArcAndPath may yield null. When it does, the checks below fall back to
					// building the path directly from the same end points.
					if (_closeoption == ClosingOption.ExtendOrTrim)
					{
						lorderiaPath = TrimArcAndPath(_lorderiaEllipticalArc, _lorderiaPath, _tolerance, Gap_Struct.StartPoint);
					}
					// Shift-one-end for arc start meeting path start. The first polyline vertex is
					// replaced by arcStartPoint, so the path's start moves onto the arc and no
					// bridge is needed. The vertex count stays the same.
					if (((_closeoption == ClosingOption.ShiftOneEnd) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ExtendOrTrim))) && (_lorderiaPath.SubpathList[0].SubpathType == SubpathType.Polyline))
					{
						lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
						LorderiaEllipticalArc reversedArc = ReverseArc(_lorderiaEllipticalArc);
						EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath(reversedArc);
						LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);
						polyline.Vertices.RemoveAt(0);
						polyline.Vertices.Insert(0, arcStartPoint.Clone2D());
						subpaths[0].SetShape(polyline);
						subpaths.Insert(0, arcSubpath);
						// The reversed arc comes first, so the new path begins at the arc's other
						// end and walks back to arcStartPoint before entering the path.
						lorderiaPath.StartPointOfPath = (arcEndPoint.Clone2D());
						lorderiaPath.AddSubpaths(subpaths);
					}
					// Only runs when no earlier block produced a path, or when JoinWithLine is
					// asked for directly. Because the shift block always builds a path,
					// bridgePoints is filled at most once per call.
					if ((_closeoption == ClosingOption.JoinWithLine) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ShiftOneEnd)) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ExtendOrTrim)))
					{
						lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
						LorderiaEllipticalArc reversedArc = ReverseArc(_lorderiaEllipticalArc);
						EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath(reversedArc);
						// A polyline subpath gains arcStartPoint as an extra first vertex, which
						// draws the gap as its first segment. Any other subpath type gets a
						// separate two-point polyline subpath between the arc and the path.
						if (_lorderiaPath.SubpathList[0].SubpathType == SubpathType.Polyline)
						{
							LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);
							polyline.Vertices.Insert(0, arcStartPoint.Clone2D());
							subpaths[0].SetShape(polyline);
							subpaths.Insert(0, arcSubpath);
						}
						else
						{
							bridgePoints.Add(arcStartPoint.Clone2D());
							bridgePoints.Add(pStart.Clone2D());
							PolylineSubpath polylineSubpath = new PolylineSubpath(bridgePoints);
							subpaths.Insert(0, polylineSubpath);
							subpaths.Insert(0, arcSubpath);
						}
						lorderiaPath.StartPointOfPath = (arcEndPoint.Clone2D());
						lorderiaPath.AddSubpaths(subpaths);
					}
				}
				else
				{
					// Arc start meets path end. The path keeps its direction and the arc is
					// appended unreversed, so the new path still starts at pStart.
					if (minDistance == startEndDistance)
					{
						if (_closeoption == ClosingOption.ExtendOrTrim)
						{
							lorderiaPath = TrimArcAndPath(_lorderiaEllipticalArc, _lorderiaPath, _tolerance, Gap_Struct.EndPoint);
						}
						if (((_closeoption == ClosingOption.ShiftOneEnd) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ExtendOrTrim))) && (_lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathType == SubpathType.Polyline))
						{
							lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
							EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
							LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, _lorderiaPath.SubpathList.Count - 1);
							polyline.Vertices.RemoveAt(polyline.Vertices.Count - 1);
							// The last vertex is swapped for arcStartPoint, so the polyline ends
							// exactly where the appended arc begins.
							polyline.Vertices.Add(arcStartPoint.Clone2D());
							subpaths[subpaths.Count - 1].SetShape(polyline);
							subpaths.Add(arcSubpath);
							lorderiaPath.StartPointOfPath = (pStart.Clone2D());
							lorderiaPath.AddSubpaths(subpaths);
						}
						// Same line-join fallback, working at the path's tail. An extra last
						// vertex is used for a polyline, and otherwise a bridge runs from pEnd to
						// arcStartPoint.
						if ((_closeoption == ClosingOption.JoinWithLine) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ShiftOneEnd)) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ExtendOrTrim)))
						{
							lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
							EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
							if (_lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
							{
								LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, _lorderiaPath.SubpathList.Count - 1);
								polyline.Vertices.Add(arcStartPoint.Clone2D());
								subpaths[subpaths.Count - 1].SetShape(polyline);
								subpaths.Add(arcSubpath);
							}
							else
							{
								bridgePoints.Add(pEnd.Clone2D());
								bridgePoints.Add(arcStartPoint.Clone2D());
								PolylineSubpath polylineSubpath = new PolylineSubpath(bridgePoints);
								subpaths.Add(polylineSubpath);
								subpaths.Add(arcSubpath);
							}
							lorderiaPath.StartPointOfPath = (pStart.Clone2D());
							lorderiaPath.AddSubpaths(subpaths);
						}
					}
					else
					{
						// Arc end meets path start. For example, with the arc running from (0,0)
						// to (10,0) and the path from (10,1) to (30,0), the distances are about
						// 10.05, 30, 1 and 20. The value 1 selects this case: the arc goes first
						// unreversed, and the path begins at (0,0).
						if (minDistance == endStartDistance)
						{
							if (_closeoption == ClosingOption.ExtendOrTrim)
							{
								lorderiaPath = TrimArcAndPath(_lorderiaEllipticalArc, _lorderiaPath, _tolerance, Gap_Struct.ReverseStartPoint);
							}
							if (((_closeoption == ClosingOption.ShiftOneEnd) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ExtendOrTrim))) && (_lorderiaPath.SubpathList[0].SubpathType == SubpathType.Polyline))
							{
								lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
								EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
								LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);
								polyline.Vertices.RemoveAt(0);
								// The first polyline vertex becomes arcEndPoint, so the path
								// continues from where the arc stops.
								polyline.Vertices.Insert(0, arcEndPoint.Clone2D());
								subpaths[0].SetShape(polyline);
								subpaths.Insert(0, arcSubpath);
								lorderiaPath.StartPointOfPath = (arcStartPoint.Clone2D());
								lorderiaPath.AddSubpaths(subpaths);
							}
							// With JoinWithLine, a polyline gets arcEndPoint as a new first
							// vertex, so in the example above a segment from (10,0) to (10,1)
							// closes the gap.
							if ((_closeoption == ClosingOption.JoinWithLine) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ShiftOneEnd)) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ExtendOrTrim)))
							{
								lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
								EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
								if (_lorderiaPath.SubpathList[0].SubpathType == SubpathType.Polyline)
								{
									LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);
									polyline.Vertices.Insert(0, arcEndPoint.Clone2D());
									subpaths[0].SetShape(polyline);
									subpaths.Insert(0, arcSubpath);
								}
								else
								{
									bridgePoints.Add(arcEndPoint.Clone2D());
									bridgePoints.Add(pStart.Clone2D());
									PolylineSubpath polylineSubpath = new PolylineSubpath(bridgePoints);
									subpaths.Insert(0, polylineSubpath);
									subpaths.Insert(0, arcSubpath);
								}
								lorderiaPath.StartPointOfPath = (arcStartPoint.Clone2D());
								lorderiaPath.AddSubpaths(subpaths);
							}
						}
						else
						{
							// Arc end meets path end. The path keeps its direction and the
							// reversed arc is appended, so the path leads into arcEndPoint and the
							// arc runs back toward its start.
							if (minDistance == endEndDistance)
							{
								if (_closeoption == ClosingOption.ExtendOrTrim)
								{
									lorderiaPath = TrimArcAndPath(_lorderiaEllipticalArc, _lorderiaPath, _tolerance, Gap_Struct.ReverseEndPoint);
								}
								if (((_closeoption == ClosingOption.ShiftOneEnd) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ExtendOrTrim))) && (_lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathType == SubpathType.Polyline))
								{
									lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
									LorderiaEllipticalArc reversedArc = ReverseArc(_lorderiaEllipticalArc);
									EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath(reversedArc);
									LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, _lorderiaPath.SubpathList.Count - 1);
									// The final vertex is replaced by arcEndPoint so it coincides
									// with where the reversed arc begins.
									polyline.Vertices.RemoveAt(polyline.Vertices.Count - 1);
									polyline.Vertices.Add(arcEndPoint.Clone2D());
									subpaths[subpaths.Count - 1].SetShape(polyline);
									subpaths.Add(arcSubpath);
									lorderiaPath.StartPointOfPath = (pStart.Clone2D());
									lorderiaPath.AddSubpaths(subpaths);
								}
								// Same line-join fallback, with the bridge from pEnd to
								// arcEndPoint placed before the reversed arc.
								if ((_closeoption == ClosingOption.JoinWithLine) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ShiftOneEnd)) || ((lorderiaPath == null) && (_closeoption == ClosingOption.ExtendOrTrim)))
								{
									lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
									LorderiaEllipticalArc reversedArc = ReverseArc(_lorderiaEllipticalArc);
									EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath(reversedArc);
									if (_lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
									{
										LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, _lorderiaPath.SubpathList.Count - 1);
										polyline.Vertices.Add(arcEndPoint.Clone2D());
										subpaths[subpaths.Count - 1].SetShape(polyline);
										subpaths.Add(arcSubpath);
									}
									else
									{
										bridgePoints.Add(pEnd.Clone2D());
										bridgePoints.Add(arcEndPoint.Clone2D());
										PolylineSubpath polylineSubpath = new PolylineSubpath(bridgePoints);
										subpaths.Add(polylineSubpath);
										subpaths.Add(arcSubpath);
									}
									lorderiaPath.StartPointOfPath = (pStart.Clone2D());
									lorderiaPath.AddSubpaths(subpaths);
								}
							}
						}
					}
				}
			}
			// The result is null if the option matched none of the branches for the chosen
			// pairing.
			return lorderiaPath;
		}

		/// <summary>
		/// Unlike JoinArcAndPath, this method takes no tolerance and never trims or moves points.
		/// JoinWithLine, ExtendOrTrim and ShiftOneEnd all give the same result: Bézier segments, a
		/// two-point bridge and the arc, ordered by the closest pairing. Any other option gives
		/// null.
		/// </summary>
		private static LorderiaShape JoinArcAndBezierPath(LorderiaEllipticalArc _lorderiaEllipticalArc, LorderiaBezierPath _lorderiaBezierPath, ClosingOption _closeoption)
		{
			LorderiaPath lorderiaPath = null;
			IList<LorderiaPoint> controlPoints = _lorderiaBezierPath.ControlPoints;
			LorderiaPoint arcStartPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
			LorderiaPoint arcEndPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
			// An empty control point list leaves the result null.
			if (controlPoints.Count > 0)
			{
				var startStartDistance = arcStartPoint.DistanceTo(controlPoints[0]);
				var startEndDistance = arcStartPoint.DistanceTo(controlPoints[controlPoints.Count - 1]);
				var endStartDistance = arcEndPoint.DistanceTo(controlPoints[0]);
				var endEndDistance = arcEndPoint.DistanceTo(controlPoints[controlPoints.Count - 1]);
				// Ties resolve in check order, startStartDistance first and endEndDistance last.
				var minDistance = Math.Min(
					Math.Min(Math.Min(startStartDistance, startEndDistance), endStartDistance), endEndDistance);
				List<LorderiaPoint> bridgePoints = new List<LorderiaPoint>();
				if (minDistance == startStartDistance)
				{
					// Arc start meets curve start. The curve is laid down from the reversed clone,
					// then a bridge to arcStartPoint, then the arc unreversed, so the path ends at
					// the arc's far end.
					if ((_closeoption == ClosingOption.JoinWithLine) || (_closeoption == ClosingOption.ExtendOrTrim) || 
						(_closeoption == ClosingOption.ShiftOneEnd))
					{
						lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
						var clonedControlPoints = PointUtil.CreateClone(controlPoints);
						clonedControlPoints.Reverse();
						// Consecutive cubic segments share end points: each takes four points and
						// the next begins at the previous one's last point. With 7 points, i is 0
						// and 3, giving two segments. With 4 points there is one segment. Points
						// past the last full group of four form no segment.
						for (int i = 0; i < clonedControlPoints.Count - 3; i = i + 3)
						{
							BezierSubpath bezierSubpath = new BezierSubpath(clonedControlPoints[i], clonedControlPoints[i + 1], clonedControlPoints[i + 2], clonedControlPoints[i + 3]);
							lorderiaPath.SubpathList.Add(bezierSubpath);
						}
						lorderiaPath.StartPointOfPath = (clonedControlPoints[0].Clone2D());
						// The index uses controlPoints.Count, which equals clonedControlPoints.Count because
						// clonedControlPoints is a clone of the same points.
						bridgePoints.Add(clonedControlPoints[controlPoints.Count - 1].Clone2D());
						bridgePoints.Add(arcStartPoint.Clone2D());
						PolylineSubpath polylineSubpath = new PolylineSubpath(bridgePoints);
						lorderiaPath.SubpathList.Add(polylineSubpath);
						EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
						lorderiaPath.SubpathList.Add(arcSubpath);
					}
				}
				else
				{
					// Arc start meets curve end. The curve keeps its order, then a bridge runs
					// from its last control point to arcStartPoint, then the arc.
					if (minDistance == startEndDistance)
					{
						if ((_closeoption == ClosingOption.JoinWithLine) || (_closeoption == ClosingOption.ExtendOrTrim) || 
							(_closeoption == ClosingOption.ShiftOneEnd))
						{
							lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
							var clonedControlPoints = PointUtil.CreateClone(controlPoints);
							for (int i = 0; i < clonedControlPoints.Count - 3; i = i + 3)
							{
								BezierSubpath bezierSubpath = new BezierSubpath(clonedControlPoints[i], clonedControlPoints[i + 1], clonedControlPoints[i + 2], clonedControlPoints[i + 3]);
								lorderiaPath.SubpathList.Add(bezierSubpath);
							}
							lorderiaPath.StartPointOfPath = (clonedControlPoints[0].Clone2D());
							bridgePoints.Add(clonedControlPoints[controlPoints.Count - 1].Clone2D());
							bridgePoints.Add(arcStartPoint.Clone2D());
							PolylineSubpath polylineSubpath = new PolylineSubpath(bridgePoints);
							lorderiaPath.SubpathList.Add(polylineSubpath);
							EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
							lorderiaPath.SubpathList.Add(arcSubpath);
						}
					}
					else
					{
						// Arc end meets curve start. The arc comes first from arcStartPoint, then
						// a bridge runs from arcEndPoint to the first control point, then the
						// curve in its own order.
						if (minDistance == endStartDistance)
						{
							if ((_closeoption == ClosingOption.JoinWithLine) || (_closeoption == ClosingOption.ExtendOrTrim) || 
								(_closeoption == ClosingOption.ShiftOneEnd))
							{
								lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
								lorderiaPath.StartPointOfPath = (arcStartPoint.Clone2D());
								EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
								lorderiaPath.SubpathList.Add(arcSubpath);
								var clonedControlPoints = PointUtil.CreateClone(controlPoints);
								bridgePoints.Add(arcEndPoint.Clone2D());
								bridgePoints.Add(clonedControlPoints[0].Clone2D());
								PolylineSubpath polylineSubpath = new PolylineSubpath(bridgePoints);
								lorderiaPath.SubpathList.Add(polylineSubpath);
								for (int i = 0; i < clonedControlPoints.Count - 3; i = i + 3)
								{
									BezierSubpath bezierSubpath = new BezierSubpath(clonedControlPoints[i], clonedControlPoints[i + 1], clonedControlPoints[i + 2], clonedControlPoints[i + 3]);
									lorderiaPath.SubpathList.Add(bezierSubpath);
								}
							}
						}
						else
						{
							// Arc end meets curve end. The arc comes first, then the curve is laid
							// down from the reversed clone, so the bridge from arcEndPoint reaches
							// the point that index 0 holds after reversal.
							if (minDistance == endEndDistance)
							{
								if ((_closeoption == ClosingOption.JoinWithLine) || (_closeoption == ClosingOption.ExtendOrTrim) || 
									(_closeoption == ClosingOption.ShiftOneEnd))
								{
									lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
									lorderiaPath.StartPointOfPath = (arcStartPoint.Clone2D());
									EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
									lorderiaPath.SubpathList.Add(arcSubpath);
									var clonedControlPoints = PointUtil.CreateClone(controlPoints);
									clonedControlPoints.Reverse();
									bridgePoints.Add(arcEndPoint.Clone2D());
									bridgePoints.Add(clonedControlPoints[0].Clone2D());
									PolylineSubpath polylineSubpath = new PolylineSubpath(bridgePoints);
									lorderiaPath.SubpathList.Add(polylineSubpath);
									for (int i = 0; i < clonedControlPoints.Count - 3; i = i + 3)
									{
										BezierSubpath bezierSubpath = new BezierSubpath(clonedControlPoints[i], clonedControlPoints[i + 1], clonedControlPoints[i + 2], clonedControlPoints[i + 3]);
										lorderiaPath.SubpathList.Add(bezierSubpath);
									}
								}
							}
						}
					}
				}
			}
			// The result is a LorderiaPath or null, returned through the LorderiaShape type.
			return lorderiaPath;
		}
	}
}
