/*
 * Trims and joins paths, polylines and elliptical arcs at their meeting ends. LinePath and
 * CirclePath cut one end subpath of a path against a fixed polyline or arc through FindCrossPoint
 * overloads, then splice the cut pieces back into a copy of that path. CrossOrNewLineTrimPath uses
 * them to replace the last subpath of one path with the trimmed second path. NoTrimPath joins two
 * paths end to start without cutting, and CircleArcCircleArc merges two touching arcs of the same
 * ellipse. The rest re-base an arc's start angle and compute angles on an ellipse, including where
 * a line crosses it; the path-building methods return null when their case does not apply.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Exceptions;
namespace Ixtador.Framework.Algorithms
{
	public sealed partial class GapCloser
	{
		/// <summary>
		/// Cuts the first or last subpath of circle against the polyline line: the Start values of
		/// closest pick subpath 0 and the End values pick the last one. PolylineConverter turns
		/// that subpath into a polyline or arc shape, and the matching FindCrossPoint overload does
		/// the cut. Returns null when circle has no subpaths, when the chosen subpath is neither a
		/// polyline nor an elliptical arc, or when FindCrossPoint gives null or an empty polyline.
		/// </summary>
		private static IxtadorPath LinePath(IxtadorPolyline line, IxtadorPath circle, float precision, Closest closest)
		{
			IxtadorPath ixtadorPath = null;
			IList<Subpath> subpathList = circle.SubpathList;
			if (subpathList.Count > 0)
			{
				switch (closest)
				{
				// LineStart and CircleStart run the same steps and differ only in the Closest
				// value forwarded to FindCrossPoint.
				case Closest.LineStart:
					if (subpathList[0].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline circlePolyline = (IxtadorPolyline)PolylineConverter(circle, 0);
						IxtadorPolyline ixtadorPolyline = FindCrossPoint(line, circlePolyline, precision, Closest.LineStart);
						if (ixtadorPolyline != null && ixtadorPolyline.Vertices.Count > 0)
						{
							// Edits a clone rather than circle itself; the new start point is the
							// first vertex of the cut polyline, so StartPointOfPath stays in step
							// with the replaced subpath 0.
							ixtadorPath = (IxtadorPath)circle.Clone();
							ixtadorPath.StartPointOfPath = ixtadorPolyline.Vertices[0].Clone2D();
							ixtadorPath.SubpathList[0].SetShape(ixtadorPolyline);
						}
					}
					else if (subpathList[0].SubpathType == SubpathType.EllipticalArc)
					{
						// The arc overload of FindCrossPoint returns a whole path, so the old
						// subpath 0 is removed, all of that path's subpaths are inserted in its
						// place, and its start point is taken over.
						IxtadorEllipticalArc ixtadorEllipticalArc = (IxtadorEllipticalArc)PolylineConverter(circle, 0);
						IxtadorPath ixtadorPath2 = FindCrossPoint(line, ixtadorEllipticalArc, precision, Closest.LineStart);
						if (ixtadorPath2 != null)
						{
							ixtadorPath = (IxtadorPath)circle.Clone();
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath2.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath2.SubpathList);
						}
					}
					break;
				// LineEnd and CircleEnd also match each other apart from the Closest value
				// forwarded to FindCrossPoint.
				case Closest.LineEnd:
					if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline circlePolyline2 = (IxtadorPolyline)PolylineConverter(circle, subpathList.Count - 1);
						IxtadorPolyline ixtadorPolyline2 = FindCrossPoint(line, circlePolyline2, precision, Closest.LineEnd);
						if (ixtadorPolyline2 != null && ixtadorPolyline2.Vertices.Count > 0)
						{
							// The subpath was read from the last index of circle, but the cut
							// piece is written to index 0 of the path that ResetStartPoint
							// returns.
							ixtadorPath = ResetStartPoint(circle);
							ixtadorPath.StartPointOfPath = ixtadorPolyline2.Vertices[0].Clone2D();
							ixtadorPath.SubpathList[0].SetShape(ixtadorPolyline2);
						}
					}
					else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc ixtadorEllipticalArc2 = (IxtadorEllipticalArc)PolylineConverter(circle, subpathList.Count - 1);
						IxtadorPath ixtadorPath3 = FindCrossPoint(line, ixtadorEllipticalArc2, precision, Closest.LineEnd);
						if (ixtadorPath3 != null)
						{
							ixtadorPath = ResetStartPoint(circle);
							ixtadorPath.StartPointOfPath = ixtadorPath3.StartPointOfPath.Clone2D();
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.InsertSubpaths(0, ixtadorPath3.SubpathList);
						}
					}
					break;
				case Closest.CircleStart:
					if (subpathList[0].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline circlePolyline3 = (IxtadorPolyline)PolylineConverter(circle, 0);
						IxtadorPolyline ixtadorPolyline3 = FindCrossPoint(line, circlePolyline3, precision, Closest.CircleStart);
						if (ixtadorPolyline3 != null && ixtadorPolyline3.Vertices.Count > 0)
						{
							ixtadorPath = (IxtadorPath)circle.Clone();
							ixtadorPath.StartPointOfPath = ixtadorPolyline3.Vertices[0].Clone2D();
							ixtadorPath.SubpathList[0].SetShape(ixtadorPolyline3);
						}
					}
					else if (subpathList[0].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc ixtadorEllipticalArc3 = (IxtadorEllipticalArc)PolylineConverter(circle, 0);
						IxtadorPath ixtadorPath4 = FindCrossPoint(line, ixtadorEllipticalArc3, precision, Closest.CircleStart);
						if (ixtadorPath4 != null)
						{
							ixtadorPath = (IxtadorPath)circle.Clone();
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath4.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath4.SubpathList);
						}
					}
					break;
				case Closest.CircleEnd:
					if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline circlePolyline4 = (IxtadorPolyline)PolylineConverter(circle, subpathList.Count - 1);
						IxtadorPolyline ixtadorPolyline4 = FindCrossPoint(line, circlePolyline4, precision, Closest.CircleEnd);
						if (ixtadorPolyline4 != null && ixtadorPolyline4.Vertices.Count > 0)
						{
							ixtadorPath = ResetStartPoint(circle);
							ixtadorPath.StartPointOfPath = ixtadorPolyline4.Vertices[0].Clone2D();
							ixtadorPath.SubpathList[0].SetShape(ixtadorPolyline4);
						}
					}
					else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc ixtadorEllipticalArc4 = (IxtadorEllipticalArc)PolylineConverter(circle, subpathList.Count - 1);
						IxtadorPath ixtadorPath5 = FindCrossPoint(line, ixtadorEllipticalArc4, precision, Closest.CircleEnd);
						if (ixtadorPath5 != null)
						{
							ixtadorPath = ResetStartPoint(circle);
							ixtadorPath.StartPointOfPath = ixtadorPath5.StartPointOfPath.Clone2D();
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.InsertSubpaths(0, ixtadorPath5.SubpathList);
						}
					}
					break;
				}
			}
			return ixtadorPath;
		}

		/// <summary>
		/// Counterpart of LinePath with the roles swapped: the arc circle stays fixed and an end
		/// subpath of the path line is cut against it. Every branch removes subpath 0 of the copy
		/// and inserts the subpaths of FindCrossPoint's result there, taking over its start point.
		/// Null in the same cases as LinePath, except that there is no empty-polyline test here.
		/// </summary>
		private static IxtadorPath CirclePath(IxtadorEllipticalArc circle, IxtadorPath line, float precision, Closest closest)
		{
			IxtadorPath ixtadorPath = null;
			IList<Subpath> subpathList = line.SubpathList;
			if (subpathList.Count > 0)
			{
				switch (closest)
				{
				case Closest.LineStart:
					if (subpathList[0].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline line2 = (IxtadorPolyline)PolylineConverter(line, 0);
						// In the polyline branches the FindCrossPoint result goes through
						// ResetStartPoint before being spliced in; the arc branches use their
						// result directly.
						IxtadorPath ixtadorPath3 = FindCrossPoint(line2, circle, precision, Closest.LineStart);
						if (ixtadorPath3 != null)
						{
							IxtadorPath ixtadorPath4 = ResetStartPoint(ixtadorPath3);
							ixtadorPath = (IxtadorPath)line.Clone();
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath4.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath4.SubpathList);
						}
					}
					else if (subpathList[0].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc line3 = (IxtadorEllipticalArc)PolylineConverter(line, 0);
						IxtadorPath ixtadorPath5 = FindCrossPoint(circle, line3, precision, Closest.LineStart);
						if (ixtadorPath5 != null)
						{
							ixtadorPath = (IxtadorPath)line.Clone();
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath5.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath5.SubpathList);
						}
					}
					break;
				case Closest.LineEnd:
					if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline line4 = (IxtadorPolyline)PolylineConverter(line, subpathList.Count - 1);
						// This polyline branch forwards CircleStart for LineEnd, and the
						// CircleStart polyline branch below forwards LineEnd; the arc branches
						// forward closest unchanged.
						IxtadorPath ixtadorPath6 = FindCrossPoint(line4, circle, precision, Closest.CircleStart);
						if (ixtadorPath6 != null)
						{
							IxtadorPath ixtadorPath7 = ResetStartPoint(ixtadorPath6);
							// In the End cases the copy of line comes from ResetStartPoint instead
							// of Clone, and it is index 0 of that copy that gets replaced.
							ixtadorPath = ResetStartPoint(line);
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath7.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath7.SubpathList);
						}
					}
					else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc line5 = (IxtadorEllipticalArc)PolylineConverter(line, subpathList.Count - 1);
						IxtadorPath ixtadorPath8 = FindCrossPoint(circle, line5, precision, Closest.LineEnd);
						if (ixtadorPath8 != null)
						{
							ixtadorPath = ResetStartPoint(line);
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath8.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath8.SubpathList);
						}
					}
					break;
				case Closest.CircleStart:
					if (subpathList[0].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline line6 = (IxtadorPolyline)PolylineConverter(line, 0);
						IxtadorPath ixtadorPath9 = FindCrossPoint(line6, circle, precision, Closest.LineEnd);
						if (ixtadorPath9 != null)
						{
							IxtadorPath ixtadorPath10 = ResetStartPoint(ixtadorPath9);
							ixtadorPath = (IxtadorPath)line.Clone();
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath10.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath10.SubpathList);
						}
					}
					else if (subpathList[0].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc line7 = (IxtadorEllipticalArc)PolylineConverter(line, 0);
						IxtadorPath ixtadorPath11 = FindCrossPoint(circle, line7, precision, Closest.CircleStart);
						if (ixtadorPath11 != null)
						{
							ixtadorPath = (IxtadorPath)line.Clone();
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath11.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath11.SubpathList);
						}
					}
					break;
				case Closest.CircleEnd:
					if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline line8 = (IxtadorPolyline)PolylineConverter(line, subpathList.Count - 1);
						IxtadorPath ixtadorPath12 = FindCrossPoint(line8, circle, precision, Closest.CircleEnd);
						if (ixtadorPath12 != null)
						{
							IxtadorPath ixtadorPath13 = ResetStartPoint(ixtadorPath12);
							ixtadorPath = ResetStartPoint(line);
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath13.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath13.SubpathList);
						}
					}
					else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc line9 = (IxtadorEllipticalArc)PolylineConverter(line, subpathList.Count - 1);
						IxtadorPath ixtadorPath14 = FindCrossPoint(circle, line9, precision, Closest.CircleEnd);
						if (ixtadorPath14 != null)
						{
							ixtadorPath = ResetStartPoint(line);
							ixtadorPath.SubpathList.RemoveAt(0);
							ixtadorPath.StartPointOfPath = ixtadorPath14.StartPointOfPath.Clone2D();
							ixtadorPath.InsertSubpaths(0, ixtadorPath14.SubpathList);
						}
					}
					break;
				}
			}
			return ixtadorPath;
		}

		/// <summary>
		/// Replaces the last subpath of line1 with line2 trimmed against it. A polyline last
		/// subpath goes through LinePath and an arc through CirclePath, and the subpaths they
		/// return are appended to a copy of line1 minus that last subpath. LineStart and LineEnd
		/// build the copy with ResetStartPoint(line1) and forward CircleStart and CircleEnd;
		/// CircleStart and CircleEnd use a plain clone. Returns null when either path is empty,
		/// when the last subpath type is not handled, or when the trim gives null. The result keeps
		/// the copy's start point.
		/// </summary>
		private static IxtadorPath CrossOrNewLineTrimPath(IxtadorPath line1, IxtadorPath line2, float precision, Closest closest)
		{
			IxtadorPath ixtadorPath = null;
			if (line1.SubpathList.Count > 0 && line2.SubpathList.Count > 0)
			{
				switch (closest)
				{
				case Closest.LineStart:
				{
					IxtadorPath ixtadorPath2 = ResetStartPoint(line1);
					IList<Subpath> subpathList = ixtadorPath2.SubpathList;
					if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline line3 = (IxtadorPolyline)PolylineConverter(ixtadorPath2, subpathList.Count - 1);
						// Here line2 is the path that gets cut, and line3 is the fixed end taken
						// from line1.
						IxtadorPath ixtadorPath3 = LinePath(line3, line2, precision, Closest.CircleStart);
						if (ixtadorPath3 != null)
						{
							ixtadorPath = (IxtadorPath)ixtadorPath2.Clone();
							// subpathList still points at ixtadorPath2's list, but the clone has
							// the same count, so this removes the clone's last subpath.
							ixtadorPath.SubpathList.RemoveAt(subpathList.Count - 1);
							ixtadorPath.AddSubpaths(ixtadorPath3.SubpathList);
						}
					}
					else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc line4 = (IxtadorEllipticalArc)PolylineConverter(ixtadorPath2, subpathList.Count - 1);
						IxtadorPath ixtadorPath4 = CirclePath(line4, line2, precision, Closest.CircleStart);
						if (ixtadorPath4 != null)
						{
							ixtadorPath = (IxtadorPath)ixtadorPath2.Clone();
							ixtadorPath.SubpathList.RemoveAt(subpathList.Count - 1);
							ixtadorPath.AddSubpaths(ixtadorPath4.SubpathList);
						}
					}
					break;
				}
				case Closest.LineEnd:
				{
					IxtadorPath ixtadorPath2 = ResetStartPoint(line1);
					IList<Subpath> subpathList = ixtadorPath2.SubpathList;
					if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline line5 = (IxtadorPolyline)PolylineConverter(ixtadorPath2, subpathList.Count - 1);
						IxtadorPath ixtadorPath5 = LinePath(line5, line2, precision, Closest.CircleEnd);
						if (ixtadorPath5 != null)
						{
							ixtadorPath = (IxtadorPath)ixtadorPath2.Clone();
							ixtadorPath.SubpathList.RemoveAt(subpathList.Count - 1);
							ixtadorPath.AddSubpaths(ixtadorPath5.SubpathList);
						}
					}
					else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc line6 = (IxtadorEllipticalArc)PolylineConverter(ixtadorPath2, subpathList.Count - 1);
						IxtadorPath ixtadorPath6 = CirclePath(line6, line2, precision, Closest.CircleEnd);
						if (ixtadorPath6 != null)
						{
							ixtadorPath = (IxtadorPath)ixtadorPath2.Clone();
							ixtadorPath.SubpathList.RemoveAt(subpathList.Count - 1);
							ixtadorPath.AddSubpaths(ixtadorPath6.SubpathList);
						}
					}
					break;
				}
				case Closest.CircleStart:
				{
					IxtadorPath ixtadorPath2 = (IxtadorPath)line1.Clone();
					IList<Subpath> subpathList = ixtadorPath2.SubpathList;
					if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline line7 = (IxtadorPolyline)PolylineConverter(ixtadorPath2, subpathList.Count - 1);
						IxtadorPath ixtadorPath7 = LinePath(line7, line2, precision, Closest.CircleStart);
						if (ixtadorPath7 != null)
						{
							ixtadorPath = (IxtadorPath)ixtadorPath2.Clone();
							ixtadorPath.SubpathList.RemoveAt(subpathList.Count - 1);
							ixtadorPath.AddSubpaths(ixtadorPath7.SubpathList);
						}
					}
					else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc line8 = (IxtadorEllipticalArc)PolylineConverter(ixtadorPath2, subpathList.Count - 1);
						IxtadorPath ixtadorPath8 = CirclePath(line8, line2, precision, Closest.CircleStart);
						if (ixtadorPath8 != null)
						{
							ixtadorPath = (IxtadorPath)ixtadorPath2.Clone();
							ixtadorPath.SubpathList.RemoveAt(subpathList.Count - 1);
							ixtadorPath.AddSubpaths(ixtadorPath8.SubpathList);
						}
					}
					break;
				}
				case Closest.CircleEnd:
				{
					IxtadorPath ixtadorPath2 = (IxtadorPath)line1.Clone();
					IList<Subpath> subpathList = ixtadorPath2.SubpathList;
					if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
					{
						IxtadorPolyline line9 = (IxtadorPolyline)PolylineConverter(ixtadorPath2, subpathList.Count - 1);
						IxtadorPath ixtadorPath9 = LinePath(line9, line2, precision, Closest.CircleEnd);
						if (ixtadorPath9 != null)
						{
							ixtadorPath = (IxtadorPath)ixtadorPath2.Clone();
							ixtadorPath.SubpathList.RemoveAt(subpathList.Count - 1);
							ixtadorPath.AddSubpaths(ixtadorPath9.SubpathList);
						}
					}
					else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc)
					{
						IxtadorEllipticalArc line10 = (IxtadorEllipticalArc)PolylineConverter(ixtadorPath2, subpathList.Count - 1);
						IxtadorPath ixtadorPath10 = CirclePath(line10, line2, precision, Closest.CircleEnd);
						if (ixtadorPath10 != null)
						{
							ixtadorPath = (IxtadorPath)ixtadorPath2.Clone();
							ixtadorPath.SubpathList.RemoveAt(subpathList.Count - 1);
							ixtadorPath.AddSubpaths(ixtadorPath10.SubpathList);
						}
					}
					break;
				}
				}
			}
			return ixtadorPath;
		}

		/// <summary>
		/// Joins the end of line1 to the start of line2 without cutting either, but only for
		/// JoinWithLine, ShiftOneEnd and ExtendOrTrim; any other option gives null. Where the
		/// facing ends are polylines it merges points into them, otherwise it adds a two-point
		/// bridge. SetShape and RemoveAt act on the lists read from line1.SubpathList and
		/// line2.SubpathList, not on copies made here. Both paths need at least one subpath under
		/// these options, because the first and last entries are indexed directly.
		/// </summary>
		private static IxtadorPath NoTrimPath(IxtadorPath line1, IxtadorPath line2, ClosingOption co)
		{
			IxtadorPath ixtadorPath = null;
			IList<Subpath> subpathList = line1.SubpathList;
			IList<Subpath> subpathList2 = line2.SubpathList;
			List<IxtadorPoint> list = new List<IxtadorPoint>();
			List<Subpath> list2 = new List<Subpath>();
			if (co == ClosingOption.JoinWithLine || co == ClosingOption.ShiftOneEnd || co == ClosingOption.ExtendOrTrim)
			{
				// Both facing ends are polylines: cloned vertices of line2's first polyline are
				// appended to line1's last one, and that first subpath of line2 is dropped so its
				// points appear once. Example: (0,0)-(1,0) and (2,0)-(3,0) become one polyline
				// (0,0)-(1,0)-(2,0)-(3,0).
				if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline && subpathList2[0].SubpathType == SubpathType.Polyline)
				{
					IxtadorPolyline ixtadorPolyline = (IxtadorPolyline)PolylineConverter(line1, subpathList.Count - 1);
					IxtadorPolyline ixtadorPolyline2 = (IxtadorPolyline)PolylineConverter(line2, 0);
					ixtadorPolyline.Vertices.AddRange(PointUtil.CreateClone(ixtadorPolyline2.Vertices));
					subpathList[subpathList.Count - 1].SetShape(ixtadorPolyline);
					subpathList2.RemoveAt(0);
					list2.AddRange(subpathList);
					list2.AddRange(subpathList2);
					ixtadorPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
					// The joined path starts where line1 started, and this holds in every branch.
					ixtadorPath.StartPointOfPath = line1.StartPointOfPath.Clone2D();
					ixtadorPath.AddSubpaths(list2);
					return ixtadorPath;
				}
				// Only line1's end is a polyline: line2's start point becomes its new last vertex,
				// and all of line2's subpaths follow unchanged.
				if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
				{
					IxtadorPolyline ixtadorPolyline3 = (IxtadorPolyline)PolylineConverter(line1, subpathList.Count - 1);
					ixtadorPolyline3.Vertices.Add(line2.StartPointOfPath.Clone2D());
					subpathList[subpathList.Count - 1].SetShape(ixtadorPolyline3);
					list2.AddRange(subpathList);
					list2.AddRange(subpathList2);
					ixtadorPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
					ixtadorPath.StartPointOfPath = line1.StartPointOfPath.Clone2D();
					ixtadorPath.AddSubpaths(list2);
					return ixtadorPath;
				}
				// Only line2's start is a polyline: line1's end point is put in front of its
				// vertices.
				if (subpathList2[0].SubpathType == SubpathType.Polyline)
				{
					IxtadorPolyline ixtadorPolyline4 = (IxtadorPolyline)PolylineConverter(line2, 0);
					ixtadorPolyline4.Vertices.Insert(0, subpathList[subpathList.Count - 1].SubpathEndPoint.Clone2D());
					subpathList2[0].SetShape(ixtadorPolyline4);
					list2.AddRange(subpathList);
					list2.AddRange(subpathList2);
					ixtadorPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
					ixtadorPath.StartPointOfPath = line1.StartPointOfPath.Clone2D();
					ixtadorPath.AddSubpaths(list2);
					return ixtadorPath;
				}
				// Neither end is a polyline, so a separate two-point polyline subpath runs from
				// line1's end point to line2's start point.
				list.Add(subpathList[subpathList.Count - 1].SubpathEndPoint.Clone2D());
				list.Add(line2.StartPointOfPath.Clone2D());
				PolylineSubpath subpath = new PolylineSubpath(list);
				list2.AddRange(subpathList);
				list2.Add(subpath);
				list2.AddRange(subpathList2);
				ixtadorPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
				ixtadorPath.StartPointOfPath = line1.StartPointOfPath.Clone2D();
				ixtadorPath.AddSubpaths(list2);
			}
			return ixtadorPath;
		}

		/// <summary>
		/// Merges two arcs into one when they share manipulator, MajorLength and RatioMinorMajor,
		/// and when the ends chosen by closest meet within precision. LineStart compares start with
		/// start, LineEnd compares circle1's start with circle2's end, CircleStart compares
		/// circle1's end with circle2's start, and CircleEnd compares end with end. Ends meeting
		/// start to end need sweeps of the same sign, and like-named ends need opposite signs. The
		/// result is a clone of circle1 with a new start angle and sweep, or null when nothing
		/// matches.
		/// </summary>
		private static IxtadorEllipticalArc CircleArcCircleArc(IxtadorEllipticalArc circle1, IxtadorEllipticalArc circle2, float precision, Closest closest)
		{
			IxtadorEllipticalArc result = null;
			float startAngle = circle1.StartAngle;
			float startAngle2 = circle2.StartAngle;
			float startAngle3 = circle2.StartAngle + circle2.SweepAngle;
			// Manipulators are compared with ==, and the lengths and ratio are compared by exact
			// float equality rather than with precision.
			if (circle1.Manipulator == circle2.Manipulator && circle1.MajorLength == circle2.MajorLength && circle1.RatioMinorMajor == circle2.RatioMinorMajor)
			{
				IxtadorPoint ixtadorPoint = EllipsePoint(circle1, circle1.StartAngle);
				IxtadorPoint ixtadorPoint2 = EllipsePoint(circle2, circle2.StartAngle);
				IxtadorPoint ixtadorPoint3 = EllipsePoint(circle1, circle1.StartAngle + circle1.SweepAngle);
				IxtadorPoint ixtadorPoint4 = EllipsePoint(circle2, circle2.StartAngle + circle2.SweepAngle);
				float num = float.MaxValue;
				switch (closest)
				{
				case Closest.LineStart:
				{
					num = ixtadorPoint.DistanceTo(ixtadorPoint2);
					// Start meets start. The arcs must run in opposite directions, so circle2 is
					// reversed: the merged arc begins at circle2's far end, and its sweep is
					// circle1's sweep minus circle2's. Example: 30° and -20° give a sweep of 50°.
					if (MathUtil.FloatEq(num, 0f, precision) && circle1.SweepAngle * circle2.SweepAngle < 0f)
					{
						result = (IxtadorEllipticalArc)circle1.Clone();
						// startAngle3 is circle2's far end, which is where the reversed circle2
						// begins.
						result.StartAngle = startAngle3;
						result.SweepAngle = circle1.SweepAngle - circle2.SweepAngle;
					}
					break;
				}
				case Closest.LineEnd:
				{
					// circle1's start meets circle2's end, so circle2 comes first: the merged arc
					// starts at circle2's start and adds both sweeps. Example: circle2 from 0
					// sweeping 1 and circle1 from 1 sweeping 0.5 give start 0 and sweep 1.5.
					num = ixtadorPoint.DistanceTo(ixtadorPoint4);
					if (MathUtil.FloatEq(num, 0f, precision) && circle1.SweepAngle * circle2.SweepAngle > 0f)
					{
						result = (IxtadorEllipticalArc)circle1.Clone();
						result.StartAngle = startAngle2;
						result.SweepAngle = circle2.SweepAngle + circle1.SweepAngle;
					}
					break;
				}
				case Closest.CircleStart:
				{
					// circle1's end meets circle2's start, so circle1 comes first and keeps its
					// own start angle.
					num = ixtadorPoint3.DistanceTo(ixtadorPoint2);
					if (MathUtil.FloatEq(num, 0f, precision) && circle1.SweepAngle * circle2.SweepAngle > 0f)
					{
						result = (IxtadorEllipticalArc)circle1.Clone();
						result.StartAngle = startAngle;
						result.SweepAngle = circle1.SweepAngle + circle2.SweepAngle;
					}
					break;
				}
				}
				// CircleEnd is checked outside the switch. The two end points meet, so circle2 is
				// reversed and appended after circle1 and its sweep is subtracted. Example: sweeps
				// 1 and -0.5 give 1.5.
				if (closest == Closest.CircleEnd)
				{
					num = ixtadorPoint3.DistanceTo(ixtadorPoint4);
					if (MathUtil.FloatEq(num, 0f, precision) && circle1.SweepAngle * circle2.SweepAngle < 0f)
					{
						result = (IxtadorEllipticalArc)circle1.Clone();
						result.StartAngle = startAngle;
						result.SweepAngle = circle1.SweepAngle - circle2.SweepAngle;
					}
				}
				// A merged sweep past a full turn is kept only if its end point lands, within
				// precision, back on the start point. That start point is computed as start angle
				// plus 2π. Otherwise the merge is refused with null.
				if (result != null && Math.Abs(result.SweepAngle) > 6.2831853071795862)
				{
					IxtadorPoint a = EllipsePoint(result, result.StartAngle + result.SweepAngle);
					IxtadorPoint b = EllipsePoint(result, (float)(result.StartAngle + 6.2831853071795862));
					float num2 = a.DistanceTo(b);
					if (MathUtil.FloatEq(num2, 0f, precision))
					{
						// The sweep becomes a positive 2π whatever its sign, and the arc becomes a
						// closed shape.
						result.SweepAngle = 6.28318548f;
						// Only the CircularArc and EllipticalArc manipulators are swapped for
						// Circle and Ellipse; any other manipulator is kept alongside the 2π
						// sweep.
						if (result.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc))
						{
							result.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle);
						}
						else if (result.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArc))
						{
							result.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
						}
					}
					else
					{
						result = null;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a clone whose start moves to startAngle while one end of the original stays put.
		/// With ccw, the original end angle (start plus sweep) is kept and the sweep keeps the
		/// original's sign. Without ccw, the original start angle becomes the end and the sign
		/// flips. Both angles are normalised by MathUtil.GetAngleInZeroTo2PI, then the kept end is
		/// shifted by whole turns so the sweep lies in [0, 2π) when flag is true or in (-2π, 0]
		/// when it is false.
		/// </summary>
		private static IxtadorEllipticalArc ResetStartPoint(IxtadorEllipticalArc elliticalArc, float startAngle, bool ccw)
		{
			IxtadorEllipticalArc ixtadorEllipticalArc = (IxtadorEllipticalArc)elliticalArc.Clone();
			bool flag = true;
			float num;
			float num2;
			if (ccw)
			{
				// Example: an arc from 0 sweeping π, with startAngle π/2, gives num2 = π/2, num =
				// π and flag true. The loops take num to -π and back to π, giving start π/2 and
				// sweep π/2.
				flag = (elliticalArc.SweepAngle > 0f);
				num2 = MathUtil.GetAngleInZeroTo2PI(startAngle);
				num = MathUtil.GetAngleInZeroTo2PI(elliticalArc.StartAngle + elliticalArc.SweepAngle);
			}
			else
			{
				flag = !(elliticalArc.SweepAngle > 0f);
				num2 = MathUtil.GetAngleInZeroTo2PI(startAngle);
				num = MathUtil.GetAngleInZeroTo2PI(elliticalArc.StartAngle);
			}
			if (flag)
			{
				// If the kept end already equals num2, no loop runs and the sweep comes out as 0,
				// not a full turn.
				while (num > num2)
				{
					// 6.28318548f is 2π as a float.
					num -= 6.28318548f;
				}
				while (num < num2)
				{
					num += 6.28318548f;
				}
			}
			else
			{
				while (num < num2)
				{
					num += 6.28318548f;
				}
				while (num > num2)
				{
					num -= 6.28318548f;
				}
			}
			ixtadorEllipticalArc.StartAngle = num2;
			ixtadorEllipticalArc.SweepAngle = num - num2;
			return ixtadorEllipticalArc;
		}

		/// <summary>
		/// Gives the angle of point around the ellipse centre, measured from the major axis. The
		/// offset from CenterPoint is rotated by -AxisAngle, with num4 along the axis and num3
		/// across it, and passed to Math.Atan2, so the result lies in [-π, π]. The offsets are not
		/// divided by the axis lengths. Example: centre (0,0), AxisAngle 0 and point (0,2) give
		/// π/2.
		/// </summary>
		private static float EllipsePoint(IxtadorEllipticalArc ell, IxtadorPoint point)
		{
			float result = 0f;
			float num = (float)Math.Sin(ell.AxisAngle);
			float num2 = (float)Math.Cos(ell.AxisAngle);
			float num3 = -(point.X - ell.CenterPoint.X) * num + (point.Y - ell.CenterPoint.Y) * num2;
			float num4 = (point.X - ell.CenterPoint.X) * num2 + (point.Y - ell.CenterPoint.Y) * num;
			result = (float)Math.Atan2(num3, num4);
			return result;
		}

		/// <summary>
		/// Appends to angles the parametric angle of each point where the infinite line through
		/// line's two points meets ellipse; angles is not cleared first. The line is written
		/// relative to the centre as X = x0 + t·dx, Y = y0 + t·dy and put into b²X² + a²Y² = a²b².
		/// That gives the quadratic coefficients A, B and C held in num5, num6 and num7.
		/// </summary>
		private static void FindCrossPoint(IxtadorEllipticalArc ellipse, IxtadorLine line, List<float> angles)
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			IxtadorLine ixtadorLine = (IxtadorLine)line.Clone();
			// The rotations act on clones, not on the arguments, and turn both shapes by
			// -AxisAngle so the ellipse's major axis lies along x.
			ixtadorLine.Rotate(0f - ellipse.AxisAngle);
			IxtadorEllipticalArc ixtadorEllipticalArc = (IxtadorEllipticalArc)ellipse.Clone();
			ixtadorEllipticalArc.Rotate(0f - ellipse.AxisAngle);
			// MajorLength is used as the semi-axis a, and RatioMinorMajor times it as b.
			num8 = ixtadorEllipticalArc.MajorLength;
			num9 = ixtadorEllipticalArc.RatioMinorMajor * num8;
			num = ixtadorLine.EndPoint.X - ixtadorLine.StartPoint.X;
			num2 = ixtadorLine.EndPoint.Y - ixtadorLine.StartPoint.Y;
			num3 = ixtadorLine.StartPoint.X - ixtadorEllipticalArc.CenterPoint.X;
			num4 = ixtadorLine.StartPoint.Y - ixtadorEllipticalArc.CenterPoint.Y;
			num5 = num9 * num9 * num * num + num8 * num8 * num2 * num2;
			num6 = num9 * num9 * 2.0 * num * num3 + num8 * num8 * 2.0 * num2 * num4;
			num7 = num9 * num9 * num3 * num3 + num8 * num8 * num4 * num4 - num8 * num8 * num9 * num9;
			double[] params1 = new double[3]
			{
				num5,
				num6,
				num7
			};
			// A and B both zero leaves no unknown in the equation (dx = dy = 0 whenever a and b
			// are nonzero), so no root is sought.
			if (num5 != 0.0 || num6 != 0.0)
			{
				ComplexNumber[] roots = MathUtil.FindRoot(params1);
				// Only roots whose imaginary part is exactly zero count. t is not limited to [0,
				// 1], so crossings beyond the segment's ends are added too.
				for (int index = 0; index < roots.Length; index++)
				{
					if (roots[index].ImaginaryNumber == 0.0)
					{
						double t = roots[index].RealNumber;
						// X/a and Y/b are the cosine and sine of the parametric angle, so Atan2 of
						// them gives that angle in the rotated frame. Example: a = 2, b = 1,
						// centre at the origin and line (-3,0) to (3,0) give A = 36, B = -36 and C
						// = 5. The roots t = 1/6 and 5/6 give x = -2 and x = 2, so the angles are
						// π and 0.
						double num10 = (t * num + num3) / num8;
						double num11 = (t * num2 + num4) / num9;
						double num12 = Math.Atan2(num11, num10);
						angles.Add((float)num12);
					}
				}
			}
		}
	}
}
