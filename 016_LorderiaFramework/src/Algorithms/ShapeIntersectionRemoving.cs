/*
 * Trims lines, polylines and elliptical arcs so that each later curve loses the stretches lying
 * within half a beam width of a curve already kept, and collects those stretches separately.
 * RemoveIntersection passes other shape types straight through, strips each polyline's
 * self-overlaps, then repeatedly keeps the first pending curve and splits the later curves whose
 * widened bounding box it touches. Splitting gathers cut positions, as segment parameters or arc
 * angles, where the kept curve's band of offset lines, end circles or concentric arcs crosses the
 * curve. It sorts them and classifies each interval by its midpoint's distance. The static
 * tolerance set per call governs ellipse explosion and end merging.
 */
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using Manipulator = Lorderia.Framework.Shapes.Manipulator;

namespace Lorderia.Framework.Algorithms
{
	/// <summary>
	/// Holds only static members; the private constructor keeps it from being instantiated, so
	/// everything is reached through RemoveIntersection.
	/// </summary>
	public sealed class ShapeIntersectionRemoving
	{
		/// <summary>
		/// Position on a polyline: m_segmentIndex picks the segment from vertex k to vertex k+1,
		/// wrapping to vertex 0 on a closed polyline, and m_parameter is the fraction along it, 0
		/// at the start vertex and 1 at the end vertex.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct SegmentParameter : IComparable<ShapeIntersectionRemoving.SegmentParameter>
		{
			public int m_segmentIndex;

			public double m_parameter;

			/// <summary>
			/// Orders by segment index first and parameter second, so a sorted list walks the
			/// polyline from its first vertex to its last; for example (1,0.7) sorts after (1,0.2)
			/// and before (2,0.0). Equal entries compare 0 and stay side by side as duplicates,
			/// which the later loops skip as zero-length spans.
			/// </summary>
			public int CompareTo(ShapeIntersectionRemoving.SegmentParameter other)
			{
				int result;
				if (other.m_segmentIndex == this.m_segmentIndex)
				{
					if (this.m_parameter == other.m_parameter)
					{
						result = 0;
					}
					else
					{
						if (this.m_parameter < other.m_parameter)
						{
							result = -1;
						}
						else
						{
							result = 1;
						}
					}
				}
				else
				{
					if (this.m_segmentIndex < other.m_segmentIndex)
					{
						result = -1;
					}
					else
					{
						result = 1;
					}
				}
				return result;
			}

			/// <summary>
			/// Text form: the segment index and the parameter, joined by a separator string and
			/// formatted with a pattern, both looked up through CCulture.
			/// </summary>
			public override string ToString()
			{
				return this.m_segmentIndex.ToString(CultureInfo.CurrentCulture) + CCulture.GetString(-1706771837) + this.m_parameter.ToString(CCulture.GetString(-1706771814), CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Tolerance shared by the helpers: it sets the accuracy when ellipses are exploded into
		/// polylines and the distance under which piece ends count as touching in
		/// MergeClosedPolylineEnds. RemoveIntersection overwrites it on each call; until then it
		/// holds 0.01.
		/// </summary>
		private static float g_tolerance;

		private ShapeIntersectionRemoving()
		{
		}

		/// <summary>
		/// Runs once before the first use of the class, setting the default tolerance and then
		/// calling the license validator.
		/// </summary>
		static ShapeIntersectionRemoving()
		{
			ShapeIntersectionRemoving.g_tolerance = 0.01f;
			LicenseValidator licenseValidator = new LicenseValidator();
			licenseValidator.Validate();
		}

		/// <summary>
		/// Partitions sourceShapes by type: lines, polylines and elliptical arcs go as clones to
		/// curveShapes, all other shapes go as clones to otherShapes. sourceShapes itself gets no
		/// additions or removals here.
		/// </summary>
		private static void SplitShapes(List<LorderiaShape> sourceShapes, List<LorderiaShape> otherShapes, List<LorderiaShape> curveShapes)
		{
			for (int i = 0; i < sourceShapes.Count; i++)
			{
				LorderiaShape lorderiaShape = sourceShapes[i].Clone();
				if (lorderiaShape.ShapeType == LorderiaShapeType.Line || lorderiaShape.ShapeType == LorderiaShapeType.Polyline || lorderiaShape.ShapeType == LorderiaShapeType.EllipticalArc)
				{
					curveShapes.Add(sourceShapes[i].Clone());
				}
				else
				{
					otherShapes.Add(sourceShapes[i].Clone());
				}
			}
		}

		/// <summary>
		/// Cuts line wherever the band of any reference shape crosses it and sends each resulting
		/// piece to overlapShapes or remainingShapes. The parameter list starts with 0 and 1 so the
		/// line's own ends bound the first and last intervals; the band helpers append t values in
		/// [0,1] in no particular order and may repeat them.
		/// </summary>
		private static void SplitLineByShapes(LorderiaLine line, List<LorderiaShape> referenceShapes, float beamWidth, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			List<double> parameters = new List<double>();
			parameters.Add(0.0);
			parameters.Add(1.0);
			if (referenceShapes.Count > 0)
			{
				for (int i = 0; i < referenceShapes.Count; i++)
				{
					switch (referenceShapes[i].ShapeType)
					{
					case LorderiaShapeType.Line:
					{
						LorderiaLine otherLine = (LorderiaLine)referenceShapes[i];
						ShapeIntersectionRemoving.AddLineLineBandParams(line, otherLine, beamWidth, parameters);
						break;
					}
					case LorderiaShapeType.Polyline:
					{
						LorderiaPolyline polyline = (LorderiaPolyline)referenceShapes[i];
						ShapeIntersectionRemoving.AddLinePolylineBandParams(line, polyline, beamWidth, parameters);
						break;
					}
					case LorderiaShapeType.EllipticalArc:
					{
						LorderiaEllipticalArc arc = (LorderiaEllipticalArc)referenceShapes[i];
						ShapeIntersectionRemoving.AddLineArcBandParams(line, arc, beamWidth, parameters);
						break;
					}
					}
				}
				// Sorting puts cut points in order along the line and brings duplicates together;
				// SplitLineAtParams skips the zero-length intervals between duplicates.
				parameters.Sort();
				ShapeIntersectionRemoving.SplitLineAtParams(line, referenceShapes, beamWidth, parameters, overlapShapes, remainingShapes);
			}
			else
			{
				// With nothing to compare against, the original line object is passed on uncut.
				remainingShapes.Add(line);
			}
		}

		/// <summary>
		/// Builds the sorted cut list for a polyline and hands it to SplitPolylineAtParams. Cuts
		/// from the polyline's own band are added first, then cuts from each reference shape.
		/// Unlike the line and arc paths, this one runs even when referenceShapes is empty.
		/// </summary>
		private static void SplitPolylineByShapes(LorderiaPolyline polyline, List<LorderiaShape> referenceShapes, float beamWidth, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes, bool removeCornerOverlaps)
		{
			List<ShapeIntersectionRemoving.SegmentParameter> parameters = new List<ShapeIntersectionRemoving.SegmentParameter>();
			ShapeIntersectionRemoving.SegmentParameter item;
			List<LorderiaPoint> vertices = polyline.Vertices;
			item.m_parameter = 0.0;
			item.m_segmentIndex = 0;
			parameters.Add(item);
			// Segment count: a closed polyline has one more segment, from the last vertex back to
			// vertex 0. Each segment i is seeded with (i,1) plus one (0,0) for the very start, so
			// any two consecutive sorted entries are on one segment or meet at one vertex. A
			// closed square with 4 vertices gets (0,0),(0,1),(1,1),(2,1),(3,1).
			int count = polyline.Closed ? vertices.Count : (vertices.Count - 1);

			for (int i = 0; i < count; i++)
			{
				item.m_parameter = 1.0;
				item.m_segmentIndex = i;
				parameters.Add(item);
			}
			// Self-band cuts only add split points; SplitPolylineAtParams classifies against
			// referenceShapes and joins consecutive spans with the same outcome, so these extra
			// cuts do not fragment the output by themselves.
			ShapeIntersectionRemoving.AddSelfBandParams(polyline, beamWidth, parameters, removeCornerOverlaps);
			if (referenceShapes.Count > 0)
			{
				for (int j = 0; j < referenceShapes.Count; j++)
				{
					switch (referenceShapes[j].ShapeType)
					{
					case LorderiaShapeType.Line:
					{
						LorderiaLine line = (LorderiaLine)referenceShapes[j];
						ShapeIntersectionRemoving.AddPolylineLineBandParams(polyline, line, beamWidth, parameters);
						break;
					}
					case LorderiaShapeType.Polyline:
					{
						LorderiaPolyline otherPolyline = (LorderiaPolyline)referenceShapes[j];
						ShapeIntersectionRemoving.AddPolylinePolylineBandParams(polyline, otherPolyline, beamWidth, parameters);
						break;
					}
					case LorderiaShapeType.EllipticalArc:
					{
						LorderiaEllipticalArc arc = (LorderiaEllipticalArc)referenceShapes[j];
						ShapeIntersectionRemoving.AddPolylineArcBandParams(polyline, arc, beamWidth, parameters);
						break;
					}
					}
				}
			}
			parameters.Sort();
			ShapeIntersectionRemoving.SplitPolylineAtParams(polyline, referenceShapes, beamWidth, parameters, overlapShapes, remainingShapes);
		}

		/// <summary>
		/// Same scheme as SplitLineByShapes, but the cut positions are angles on the arc. The start
		/// angle is brought into [0, 2π), and the end angle is the start plus the sweep, kept on
		/// the sweep's side of the start. For example, start 6.109 and sweep 0.698 give end 6.807;
		/// a cut found at 0.175 is stored by AddNormalizedAngle as 6.458, between them.
		/// </summary>
		private static void SplitArcByShapes(LorderiaEllipticalArc arc, List<LorderiaShape> referenceShapes, float beamWidth, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			double startAngle = MathUtil.GetAngleInZeroTo2PI(arc.StartAngle);
			double endAngle = startAngle + (double)arc.SweepAngle;
			List<double> angles = new List<double>();
			if (arc.SweepAngle > 0f)
			{
				while (endAngle < startAngle)
				{
					endAngle += 6.2831853071795862;
				}
			}
			else
			{
				while (endAngle > startAngle)
				{
					endAngle -= 6.2831853071795862;
				}
			}
			angles.Add(startAngle);
			angles.Add(endAngle);
			if (referenceShapes.Count > 0)
			{
				for (int i = 0; i < referenceShapes.Count; i++)
				{
					switch (referenceShapes[i].ShapeType)
					{
					case LorderiaShapeType.Line:
					{
						LorderiaLine line = (LorderiaLine)referenceShapes[i];
						ShapeIntersectionRemoving.AddArcLineBandIntersections(arc, line, beamWidth, angles);
						break;
					}
					case LorderiaShapeType.Polyline:
					{
						LorderiaPolyline polyline = (LorderiaPolyline)referenceShapes[i];
						ShapeIntersectionRemoving.AddArcPolylineBandIntersections(arc, polyline, beamWidth, angles);
						break;
					}
					case LorderiaShapeType.EllipticalArc:
					{
						LorderiaEllipticalArc otherArc = (LorderiaEllipticalArc)referenceShapes[i];
						ShapeIntersectionRemoving.AddArcArcBandIntersections(arc, otherArc, beamWidth, angles);
						break;
					}
					}
				}
				// Sorting is ascending, so for a negative sweep the list is reversed to run from
				// the start angle down to the end angle, the order in which SplitArcAtAngles and
				// BuildArcPieces pair the angles.
				angles.Sort();
				if (arc.SweepAngle < 0f)
				{
					angles.Reverse();
				}
				ShapeIntersectionRemoving.SplitArcAtAngles(arc, referenceShapes, beamWidth, angles, overlapShapes, remainingShapes);
			}
			else
			{
				// No reference shapes: the original arc object is kept uncut.
				remainingShapes.Add(arc);
			}
		}

		/// <summary>
		/// Chooses how the parts of a polyline that fold back over itself are found. With
		/// removeCornerOverlaps set, each segment is also compared with the segment right after it,
		/// so overlap at sharp corners counts. Otherwise a neighbouring segment takes part only
		/// where the path exactly reverses there.
		/// </summary>
		private static void RemoveSelfOverlaps(LorderiaPolyline polyline, float beamWidth, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes, bool removeCornerOverlaps)
		{
			if (removeCornerOverlaps)
			{
				ShapeIntersectionRemoving.RemoveSelfOverlapsWithCorners(polyline, beamWidth, overlapShapes, remainingShapes);
			}
			else
			{
				ShapeIntersectionRemoving.RemoveSelfOverlapsSkippingCorners(polyline, beamWidth, overlapShapes, remainingShapes);
			}
		}

		/// <summary>
		/// Finds where the band of each segment crosses the rest of the polyline after it, turns
		/// the crossings into cut points on those later segments, and lets ClassifyOverlapSpans
		/// mark spans lying near earlier spans. Seeds are (i,0) for every vertex index, so the open
		/// polyline's last vertex is (n-1,0), plus (n-1,1) on a closed polyline for the way back to
		/// vertex 0. The tail compared with segment i starts two vertices on, so the next segment
		/// is skipped unless the path turns back on itself there.
		/// </summary>
		private static void RemoveSelfOverlapsSkippingCorners(LorderiaPolyline polyline, float beamWidth, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			List<LorderiaPoint> tailVertices = new List<LorderiaPoint>();
			LorderiaPolyline tailPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
			List<ShapeIntersectionRemoving.SegmentParameter> parameters = new List<ShapeIntersectionRemoving.SegmentParameter>();
			List<ShapeIntersectionRemoving.SegmentParameter> tailParameters = new List<ShapeIntersectionRemoving.SegmentParameter>();
			ShapeIntersectionRemoving.SegmentParameter item;
			bool closingCornerAdded = false;
			for (int i = 0; i < vertices.Count; i++)
			{
				item.m_parameter = 0.0;
				item.m_segmentIndex = i;
				parameters.Add(item);
			}
			if (polyline.Closed)
			{
				item.m_parameter = 1.0;
				item.m_segmentIndex = vertices.Count - 1;
				parameters.Add(item);
			}
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;

			// The last segment has no later segments to compare with, so the loop stops one
			// segment short.
			for (int i = 0; i < segmentCount - 1; i++)
			{
				// segment is reused for every i; Copy overwrites its end points in place.
				segment.StartPoint.Copy(vertices[i % vertices.Count]);
				segment.EndPoint.Copy(vertices[(i + 1) % vertices.Count]);
				bool cornerAdded = false;
				tailVertices.Clear();

				for (int j = i + 1; j <= segmentCount; j++)
				{
					// Only reachable on a closed polyline, where j runs up to n and j % n wraps to
					// vertex 0, the start of segment 0 itself. That vertex ends segment 0's tail
					// only when the closing turn is straight or a full reversal within 0.01 rad,
					// so the closing segment then also counts as a later segment for segment 0.
					// closingCornerAdded records this for the end merge below.
					if (i == 0 && j == vertices.Count)
					{
						float angleIn = vertices[(j - 1) % vertices.Count].DirectionAngleTo(vertices[j % vertices.Count]);
						float angleOut = vertices[j % vertices.Count].DirectionAngleTo(vertices[(j + 1) % vertices.Count]);
						if (MathUtil.AngleEq(angleIn, angleOut, 0.01f) || MathUtil.AngleEq(angleIn + 3.1415927f, angleOut, 0.01f))
						{
							tailVertices.Add(vertices[j % vertices.Count].Clone());
							closingCornerAdded = true;
						}
					}
					else
					{
						// The shared vertex i+1 joins the tail only when the next segment points
						// straight back (angle in plus π equals angle out within 0.01 rad), that
						// is, when segment i+1 retraces segment i; cornerAdded then shifts the
						// index mapping below by one.
						if (j == i + 1)
						{
							float angleIn2 = vertices[(j - 1) % vertices.Count].DirectionAngleTo(vertices[j % vertices.Count]);
							float angleOut2 = vertices[j % vertices.Count].DirectionAngleTo(vertices[(j + 1) % vertices.Count]);
							if (MathUtil.AngleEq(angleIn2 + 3.1415927f, angleOut2, 0.01f))
							{
								tailVertices.Add(vertices[j % vertices.Count].Clone());
								cornerAdded = true;
							}
						}
						else
						{
							tailVertices.Add(vertices[j % vertices.Count].Clone());
						}
					}
				}
				// A tail with fewer than two vertices has no segment to cut.
				if (tailVertices.Count > 1)
				{
					tailPolyline.Vertices = tailVertices;
					tailParameters.Clear();
					// Cuts are placed on the tail's own segments, where segment i's band crosses
					// them, and each tail segment index is then renumbered to the polyline's
					// segment.
					ShapeIntersectionRemoving.AddPolylineLineBandParams(tailPolyline, segment, beamWidth, tailParameters);
					for (int k = 0; k < tailParameters.Count; k++)
					{
						item.m_parameter = tailParameters[k].m_parameter;
						// Tail vertex 0 is polyline vertex i+1 when the corner was added and
						// vertex i+2 otherwise, so tail segment k is polyline segment k+i+1 or
						// k+i+2. Example: for i=0 without the corner, tail segment 0 is polyline
						// segment 2.
						if (cornerAdded)
						{
							item.m_segmentIndex = tailParameters[k].m_segmentIndex + (i + 1);
						}
						else
						{
							item.m_segmentIndex = tailParameters[k].m_segmentIndex + (i + 2);
						}
						parameters.Add(item);
					}
				}
			}
			parameters.Sort();
			List<LorderiaShape> selfOverlaps = new List<LorderiaShape>();
			// Overlap pieces are first collected in a local list, so MergeClosedPolylineEnds sees
			// only this polyline's overlaps; remainingShapes holds only this polyline's pieces
			// because RemoveIntersection clears it before each call.
			ShapeIntersectionRemoving.ClassifyOverlapSpans(polyline, parameters, beamWidth, selfOverlaps, remainingShapes);
			// When the closing vertex was not part of segment 0's tail, the closed path is cut at
			// vertex 0 by the seeds alone, so the first and last remaining pieces may need joining
			// back together there.
			if (!closingCornerAdded && polyline.Closed)
			{
				ShapeIntersectionRemoving.MergeClosedPolylineEnds(polyline, selfOverlaps, remainingShapes);
			}
			overlapShapes.AddRange(ShapeUtil.CreateDeepClone(selfOverlaps));
		}

		/// <summary>
		/// Rejoins a closed polyline that self-overlap removal cut open at its start vertex. With
		/// no overlaps and exactly one remaining polyline, that piece is replaced by a clone of the
		/// original, which restores the Closed flag. Otherwise, when the first remaining piece
		/// begins within g_tolerance of where the last one ends, the last piece's vertices except
		/// its final one go in front of the first piece, and the last piece is dropped: [A,B,C] and
		/// [C,D,E] become [A,B,C,D,E]. remainingShapes is indexed at 0, so it is expected to hold a
		/// piece.
		/// </summary>
		private static void MergeClosedPolylineEnds(LorderiaPolyline polyline, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			if (overlapShapes.Count == 0 && remainingShapes.Count == 1)
			{
				if (polyline.Closed && remainingShapes[0].ShapeType == LorderiaShapeType.Polyline)
				{
					remainingShapes.RemoveAt(0);
					remainingShapes.Insert(0, polyline.Clone());
				}
			}
			else
			{
				int lastIndex = remainingShapes.Count - 1;
				if (remainingShapes[0].ShapeType == LorderiaShapeType.Polyline && remainingShapes[lastIndex].ShapeType == LorderiaShapeType.Polyline)
				{
					List<LorderiaPoint> lastVertices = ((LorderiaPolyline)remainingShapes[lastIndex]).Vertices;
					List<LorderiaPoint> firstVertices = ((LorderiaPolyline)remainingShapes[0]).Vertices;
					if (MathUtil.FloatEq(firstVertices[0].X, lastVertices[lastVertices.Count - 1].X, ShapeIntersectionRemoving.g_tolerance) && MathUtil.FloatEq(firstVertices[0].Y, lastVertices[lastVertices.Count - 1].Y, ShapeIntersectionRemoving.g_tolerance))
					{
						// Inserting at index i keeps the prepended vertices in their original
						// order.
						for (int i = 0; i < lastVertices.Count - 1; i++)
						{
							firstVertices.Insert(i, lastVertices[i].Clone());
						}
						((LorderiaPolyline)remainingShapes[0]).Vertices = firstVertices;
						remainingShapes.RemoveAt(lastIndex);
					}
				}
			}
		}

		/// <summary>
		/// Marks polyline spans that run over an earlier part of the same polyline. Each
		/// consecutive pair of sorted parameters is a span. For each unmarked span i, the straight
		/// line between its end points is tested against the midpoint of every later span, and
		/// those within half a beam width are marked. Marked spans are skipped as references, so a
		/// retraced stretch is judged by the first pass over it, and that pass stays unmarked.
		/// BuildPolylinePieces then turns runs of marked and unmarked spans into the two piece
		/// lists.
		/// </summary>
		private static void ClassifyOverlapSpans(LorderiaPolyline polyline, List<ShapeIntersectionRemoving.SegmentParameter> parameters, float beamWidth, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			LorderiaLine span = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			bool[] overlapped = new bool[parameters.Count];
			int i = 0;
			while (i < parameters.Count - 1)
			{
				overlapped[i] = false;
				span.StartPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[i], polyline);
				span.EndPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[i + 1], polyline);
				for (int j = i + 1; j < parameters.Count - 1; j++)
				{
					LorderiaPoint startPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[j], polyline);
					LorderiaPoint endPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[j + 1], polyline);
					LorderiaPoint midPoint = PointUtil.MidPoint(startPoint, endPoint);
					bool isNear = false;
					// A null midpoint leaves the span unmarked.
					if (midPoint != null)
					{
						isNear = ShapeIntersectionRemoving.IsNearLine(midPoint, span, beamWidth);
					}
					if (isNear)
					{
						overlapped[j] = true;
					}
				}
				// Moves to the next span and steps over the marked ones, which never serve as
				// references themselves.
				i++;
				while (overlapped[i])
				{
					if (i == overlapped.Length - 1)
					{
						i++;
						break;
					}
					i++;
				}
			}
			ShapeIntersectionRemoving.BuildPolylinePieces(parameters, overlapped, polyline, overlapShapes, remainingShapes);
		}

		/// <summary>
		/// Same as RemoveSelfOverlapsSkippingCorners, except that segment i's tail always starts at
		/// vertex i+1, so the very next segment is cut by segment i's band too, and no
		/// closing-vertex merge follows. Tail segment k is therefore polyline segment k+i+1; for
		/// i=2, tail segment 0 is segment 3.
		/// </summary>
		private static void RemoveSelfOverlapsWithCorners(LorderiaPolyline polyline, float beamWidth, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			List<LorderiaPoint> tailVertices = new List<LorderiaPoint>();
			LorderiaPolyline tailPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
			List<ShapeIntersectionRemoving.SegmentParameter> parameters = new List<ShapeIntersectionRemoving.SegmentParameter>();
			List<ShapeIntersectionRemoving.SegmentParameter> tailParameters = new List<ShapeIntersectionRemoving.SegmentParameter>();
			ShapeIntersectionRemoving.SegmentParameter item;
			for (int i = 0; i < vertices.Count; i++)
			{
				item.m_parameter = 0.0;
				item.m_segmentIndex = i;
				parameters.Add(item);
			}
			if (polyline.Closed)
			{
				item.m_parameter = 1.0;
				item.m_segmentIndex = vertices.Count - 1;
				parameters.Add(item);
			}
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;

			for (int i = 0; i < segmentCount - 1; i++)
			{
				segment.StartPoint.Copy(vertices[i % vertices.Count]);
				segment.EndPoint.Copy(vertices[(i + 1) % vertices.Count]);
				tailVertices.Clear();

				for (int j = i + 1; j <= segmentCount; j++)
				{
					tailVertices.Add(vertices[j % vertices.Count].Clone());
				}
				if (tailVertices.Count > 1)
				{
					tailPolyline.Vertices = tailVertices;
					tailParameters.Clear();
					ShapeIntersectionRemoving.AddPolylineLineBandParams(tailPolyline, segment, beamWidth, tailParameters);
					for (int k = 0; k < tailParameters.Count; k++)
					{
						item.m_parameter = tailParameters[k].m_parameter;
						item.m_segmentIndex = tailParameters[k].m_segmentIndex + (i + 1);
						parameters.Add(item);
					}
				}
			}
			parameters.Sort();
			// The marking and piece building are the same as in ClassifyOverlapSpans.
			ShapeIntersectionRemoving.ClassifyOverlapSpansWithCorners(polyline, parameters, beamWidth, overlapShapes, remainingShapes);
		}

		/// <summary>
		/// Same marking as ClassifyOverlapSpans: each unmarked span's line marks the later spans
		/// whose midpoints lie within half a beam width, and marked spans are skipped as references
		/// before BuildPolylinePieces runs.
		/// </summary>
		private static void ClassifyOverlapSpansWithCorners(LorderiaPolyline polyline, List<ShapeIntersectionRemoving.SegmentParameter> parameters, float beamWidth, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			LorderiaLine span = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			bool[] overlapped = new bool[parameters.Count];
			int i = 0;
			while (i < parameters.Count - 1)
			{
				overlapped[i] = false;
				span.StartPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[i], polyline);
				span.EndPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[i + 1], polyline);
				for (int j = i + 1; j < parameters.Count - 1; j++)
				{
					LorderiaPoint startPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[j], polyline);
					LorderiaPoint endPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[j + 1], polyline);
					LorderiaPoint midPoint = PointUtil.MidPoint(startPoint, endPoint);
					bool isNear = false;
					if (midPoint != null)
					{
						isNear = ShapeIntersectionRemoving.IsNearLine(midPoint, span, beamWidth);
					}
					if (isNear)
					{
						overlapped[j] = true;
					}
				}
				i++;
				while (overlapped[i])
				{
					if (i == overlapped.Length - 1)
					{
						i++;
						break;
					}
					i++;
				}
			}
			ShapeIntersectionRemoving.BuildPolylinePieces(parameters, overlapped, polyline, overlapShapes, remainingShapes);
		}

		/// <summary>
		/// Walks the spans in order. It collects consecutive unmarked spans into remaining
		/// polylines and consecutive marked spans into overlap polylines, and it skips a point
		/// equal to the last one collected so joins and zero-length spans add no duplicate vertex.
		/// Each piece is a clone of the source polyline, made open, given the plain polyline
		/// manipulator and new vertices. A run is written out when the other kind of run begins,
		/// and the final run after the loop.
		/// </summary>
		private static void BuildPolylinePieces(List<ShapeIntersectionRemoving.SegmentParameter> parameters, bool[] overlapped, LorderiaPolyline polyline, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			List<LorderiaPoint> remainingPoints = new List<LorderiaPoint>();
			List<LorderiaPoint> overlapPoints = new List<LorderiaPoint>();
			List<LorderiaShape> remainingPieces = new List<LorderiaShape>();
			List<LorderiaShape> overlapPieces = new List<LorderiaShape>();
			bool inOverlap = false;
			bool inRemaining = false;

			for (int i = 0; i < parameters.Count - 1; i++)
			{
				LorderiaPoint startPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[i], polyline);
				LorderiaPoint endPoint = ShapeIntersectionRemoving.PointOnPolyline(parameters[i + 1], polyline);
				if (overlapped[i])
				{
					if (inRemaining)
					{
						if (remainingPoints.Count > 0)
						{
							LorderiaPolyline remainingPiece = (LorderiaPolyline)polyline.Clone();
							remainingPiece.Closed = false;
							remainingPiece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Polyline);
							remainingPiece.Vertices = remainingPoints;
							remainingPieces.Add(remainingPiece);
						}
						inRemaining = false;
					}
					if (inOverlap)
					{
						if (!overlapPoints[overlapPoints.Count - 1].EqualXY(endPoint))
						{
							overlapPoints.Add(endPoint);
						}
					}
					else
					{
						// A new list is started for each run because the previous list was handed
						// to the piece just written.
						overlapPoints = new List<LorderiaPoint>();
						overlapPoints.Add(startPoint);
						if (!startPoint.EqualXY(endPoint))
						{
							overlapPoints.Add(endPoint);
						}
						inOverlap = true;
					}
				}
				else
				{
					if (inOverlap)
					{
						if (overlapPoints.Count > 0)
						{
							LorderiaPolyline overlapPiece = (LorderiaPolyline)polyline.Clone();
							overlapPiece.Closed = false;
							overlapPiece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Polyline);
							overlapPiece.Vertices = overlapPoints;
							overlapPieces.Add(overlapPiece);
						}
						inOverlap = false;
					}
					if (inRemaining)
					{
						if (!remainingPoints[remainingPoints.Count - 1].EqualXY(endPoint))
						{
							remainingPoints.Add(endPoint);
						}
					}
					else
					{
						remainingPoints = new List<LorderiaPoint>();
						remainingPoints.Add(startPoint);
						if (!startPoint.EqualXY(endPoint))
						{
							remainingPoints.Add(endPoint);
						}
						inRemaining = true;
					}
				}
			}
			if (inOverlap)
			{
				if (overlapPoints.Count > 0)
				{
					LorderiaPolyline lastOverlapPiece = (LorderiaPolyline)polyline.Clone();
					lastOverlapPiece.Closed = false;
					lastOverlapPiece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Polyline);
					lastOverlapPiece.Vertices = overlapPoints;
					overlapPieces.Add(lastOverlapPiece);
				}
			}
			else
			{
				// On a closed polyline the last remaining run may end where the first remaining
				// piece starts, at vertex 0. The two are then joined into one piece placed first,
				// with the duplicated joint dropped; a last run [P,Q,V0] and first piece [V0,R]
				// become [P,Q,V0,R].
				if (inRemaining)
				{
					List<LorderiaPoint> firstPoints = new List<LorderiaPoint>();
					LorderiaPolyline lastRemainingPiece = (LorderiaPolyline)polyline.Clone();
					lastRemainingPiece.Closed = false;
					lastRemainingPiece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Polyline);
					if (remainingPieces.Count > 0)
					{
						firstPoints = ((LorderiaPolyline)remainingPieces[0]).Vertices;
						if (firstPoints[0].EqualXY(remainingPoints[remainingPoints.Count - 1]))
						{
							remainingPoints.RemoveAt(remainingPoints.Count - 1);
							remainingPoints.AddRange(firstPoints);
							remainingPieces.RemoveAt(0);
							lastRemainingPiece.Vertices = remainingPoints;
							remainingPieces.Insert(0, lastRemainingPiece);
						}
						else
						{
							lastRemainingPiece.Vertices = remainingPoints;
							remainingPieces.Add(lastRemainingPiece);
						}
					}
					else
					{
						lastRemainingPiece.Vertices = remainingPoints;
						remainingPieces.Add(lastRemainingPiece);
					}
				}
			}
			overlapShapes.AddRange(overlapPieces);
			remainingShapes.AddRange(remainingPieces);
		}

		/// <summary>
		/// Finds the angles where arc crosses the band around line: two lines offset by half a beam
		/// width to either side, using the perpendicular (−sin, cos) of the line direction, and a
		/// circle of that radius at each end. For a line from (0,0) to (10,0) and beam width 2, the
		/// offsets are y = 1 and y = −1, with unit circles at (0,0) and (10,0). Each crossing angle
		/// is appended through AddNormalizedAngle.
		/// </summary>
		private static void AddArcLineBandIntersections(LorderiaEllipticalArc arc, LorderiaLine line, float beamWidth, List<double> angles)
		{
			double direction = line.StartPoint.DirectionAngleTo(line.EndPoint);
			double halfWidth = (double)beamWidth / 2.0;
			double offsetX = halfWidth * Math.Cos(direction);
			double offsetY = halfWidth * Math.Sin(direction);
			LorderiaLine leftLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			LorderiaLine rightLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			LorderiaEllipticalArc startCircle = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
			LorderiaEllipticalArc endCircle = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
			leftLine.StartPoint.X = line.StartPoint.X - (float)offsetY;
			leftLine.StartPoint.Y = line.StartPoint.Y + (float)offsetX;
			leftLine.EndPoint.X = line.EndPoint.X - (float)offsetY;
			leftLine.EndPoint.Y = line.EndPoint.Y + (float)offsetX;
			rightLine.StartPoint.X = line.StartPoint.X + (float)offsetY;
			rightLine.StartPoint.Y = line.StartPoint.Y - (float)offsetX;
			rightLine.EndPoint.X = line.EndPoint.X + (float)offsetY;
			rightLine.EndPoint.Y = line.EndPoint.Y - (float)offsetX;
			startCircle.StartAngle = 0f;
			startCircle.SweepAngle = 6.2831855f;
			startCircle.CenterPoint = line.StartPoint;
			startCircle.MajorLength = (float)halfWidth;
			startCircle.RatioMinorMajor = 1f;
			endCircle.StartAngle = 0f;
			endCircle.SweepAngle = 6.2831855f;
			endCircle.CenterPoint = line.EndPoint;
			endCircle.MajorLength = (float)halfWidth;
			endCircle.RatioMinorMajor = 1f;
			ShapeIntersectionRemoving.AddArcLineIntersections(arc, leftLine, angles);
			ShapeIntersectionRemoving.AddArcLineIntersections(arc, rightLine, angles);
			ShapeIntersectionRemoving.AddArcArcIntersections(arc, startCircle, angles);
			ShapeIntersectionRemoving.AddArcArcIntersections(arc, endCircle, angles);
		}

		/// <summary>
		/// Applies the line band test to each polyline segment in turn, including the closing
		/// segment from the last vertex to vertex 0 when the polyline is closed.
		/// </summary>
		private static void AddArcPolylineBandIntersections(LorderiaEllipticalArc arc, LorderiaPolyline polyline, float beamWidth, List<double> angles)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;

			for (int i = 0; i < segmentCount; i++)
			{
				segment.StartPoint.Copy(vertices[i % vertices.Count]);
				segment.EndPoint.Copy(vertices[(i + 1) % vertices.Count]);
				ShapeIntersectionRemoving.AddArcLineBandIntersections(arc, segment, beamWidth, angles);
			}
		}

		/// <summary>
		/// A circle-based arc (ratio 1) gets an exact band made of concentric arcs; an ellipse is
		/// first exploded into polylines at g_tolerance, and its band is built from their segments.
		/// </summary>
		private static void AddArcArcBandIntersections(LorderiaEllipticalArc arc, LorderiaEllipticalArc otherArc, float beamWidth, List<double> angles)
		{
			if (otherArc.RatioMinorMajor == 1f)
			{
				ShapeIntersectionRemoving.AddArcCircleBandIntersections(arc, otherArc, beamWidth, angles);
			}
			else
			{
				ShapeExplodeResult shapeExplodeResult = ShapeExploder.ExplodeShapes(new List<LorderiaShape>
				{
					otherArc
				}, ExplodeOption.Polylines, false, ShapeIntersectionRemoving.g_tolerance);
				for (int i = 0; i < shapeExplodeResult.ResultShapes.Count; i++)
				{
					LorderiaPolyline explodedPolyline = (LorderiaPolyline)shapeExplodeResult.ResultShapes[i];
					ShapeIntersectionRemoving.AddArcPolylineBandIntersections(arc, explodedPolyline, beamWidth, angles);
				}
			}
		}

		/// <summary>
		/// Band around a circular arc of radius r: concentric arcs of radius r + w/2 and r − w/2
		/// over the same angles, plus circles of radius w/2 at its two end points. For r = 5 and
		/// beam width 2, these are radii 6 and 4 with unit end circles. When w/2 is not below r,
		/// the inner arc would not exist; only arc's own start and end angles are added, so the arc
		/// is judged as a whole by its middle point.
		/// </summary>
		private static void AddArcCircleBandIntersections(LorderiaEllipticalArc arc, LorderiaEllipticalArc circularArc, float beamWidth, List<double> angles)
		{
			double halfWidth = (double)beamWidth / 2.0;
			if (halfWidth < (double)circularArc.MajorLength)
			{
				// The end circles are centered on the ends of circularArc, and the angles come
				// from circularArc's own parameterization.
				LorderiaPoint startPoint = ShapeIntersectionRemoving.PointOnArc(circularArc.StartAngle, circularArc);
				LorderiaPoint endPoint = ShapeIntersectionRemoving.PointOnArc(circularArc.StartAngle + circularArc.SweepAngle, circularArc);
				LorderiaEllipticalArc outerArc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
				LorderiaEllipticalArc innerArc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
				LorderiaEllipticalArc startCircle = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
				LorderiaEllipticalArc endCircle = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
				outerArc.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.CircularArc);
				outerArc.AxisAngle = circularArc.AxisAngle;
				outerArc.StartAngle = circularArc.StartAngle;
				outerArc.SweepAngle = circularArc.SweepAngle;
				outerArc.CenterPoint = circularArc.CenterPoint.Clone();
				outerArc.MajorLength = circularArc.MajorLength + (float)halfWidth;
				outerArc.RatioMinorMajor = 1f;
				innerArc.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.CircularArc);
				innerArc.AxisAngle = circularArc.AxisAngle;
				innerArc.StartAngle = circularArc.StartAngle;
				innerArc.SweepAngle = circularArc.SweepAngle;
				innerArc.CenterPoint = circularArc.CenterPoint.Clone();
				innerArc.MajorLength = circularArc.MajorLength - (float)halfWidth;
				innerArc.RatioMinorMajor = 1f;
				startCircle.StartAngle = 0f;
				startCircle.SweepAngle = 6.2831855f;
				startCircle.CenterPoint = startPoint;
				startCircle.MajorLength = (float)halfWidth;
				startCircle.RatioMinorMajor = 1f;
				endCircle.StartAngle = 0f;
				endCircle.SweepAngle = 6.2831855f;
				endCircle.CenterPoint = endPoint;
				endCircle.MajorLength = (float)halfWidth;
				endCircle.RatioMinorMajor = 1f;
				ShapeIntersectionRemoving.AddArcArcIntersections(arc, outerArc, angles);
				ShapeIntersectionRemoving.AddArcArcIntersections(arc, innerArc, angles);
				ShapeIntersectionRemoving.AddArcArcIntersections(arc, startCircle, angles);
				ShapeIntersectionRemoving.AddArcArcIntersections(arc, endCircle, angles);
			}
			else
			{
				double startAngle = MathUtil.GetAngleInZeroTo2PI(arc.StartAngle);
				ShapeIntersectionRemoving.AddNormalizedAngle(angles, startAngle, arc);
				double endAngle = MathUtil.GetAngleInZeroTo2PI((arc.StartAngle + arc.SweepAngle));
				ShapeIntersectionRemoving.AddNormalizedAngle(angles, endAngle, arc);
			}
		}

		/// <summary>
		/// Intersects an elliptical arc with a line segment analytically. Both shapes are rotated
		/// by minus the axis angle so the ellipse axes line up with x and y. Substituting P(t) = S
		/// + t·D into x²/a² + y²/b² = 1 about the center gives b²(ox + t·dx)² + a²(oy + t·dy)² =
		/// a²b², the quadratic A t² + B t + C formed below.
		/// </summary>
		private static void AddArcLineIntersections(LorderiaEllipticalArc arc, LorderiaLine line, List<double> angles)
		{
			// Zero tolerance: a crossing angle must lie on or inside the arc's range exactly.
			float tolerance = 0f;
			LorderiaLine rotatedLine = (LorderiaLine)line.Clone();
			rotatedLine.Rotate(-arc.AxisAngle);
			LorderiaEllipticalArc rotatedArc = (LorderiaEllipticalArc)arc.Clone();
			rotatedArc.Rotate(-rotatedArc.AxisAngle);
			double majorAxis = (double)rotatedArc.MajorLength;
			double minorAxis = rotatedArc.RatioMinorMajor * majorAxis;
			double dx = rotatedLine.EndPoint.X - rotatedLine.StartPoint.X;
			double dy = rotatedLine.EndPoint.Y - rotatedLine.StartPoint.Y;
			double offsetX = rotatedLine.StartPoint.X - rotatedArc.CenterPoint.X;
			double offsetY = rotatedLine.StartPoint.Y - rotatedArc.CenterPoint.Y;
			double quadA = minorAxis * minorAxis * dx * dx + majorAxis * majorAxis * dy * dy;
			double quadB = minorAxis * minorAxis * 2.0 * dx * offsetX + majorAxis * majorAxis * 2.0 * dy * offsetY;
			double quadC = minorAxis * minorAxis * offsetX * offsetX + majorAxis * majorAxis * offsetY * offsetY - majorAxis * majorAxis * minorAxis * minorAxis;
			float[] roots = new float[2];
			float[] rootFlags = new float[2];
			if (quadA != 0.0 || quadB != 0.0)
			{
				// Only two distinct roots are used, so a tangent touch adds nothing. Example: unit
				// circle at the origin and segment (−2,0)→(2,0) give A = 16, B = −16, C = 3, so t
				// = 0.75 and 0.25, the points x = 1 and x = −1 with angles 0 and π.
				double discriminant = quadB * quadB - 4.0 * quadA * quadC;
				if (discriminant > 0.0)
				{
					roots[0] = (float)((-(float)quadB + Math.Sqrt(quadB * quadB - 4.0 * quadA * quadC)) / 2.0 / quadA);
					roots[1] = (float)((-(float)quadB - Math.Sqrt(quadB * quadB - 4.0 * quadA * quadC)) / 2.0 / quadA);
					rootFlags[0] = 0f;
					rootFlags[1] = 0f;
					for (int i = 0; i < 2; i++)
					{
						if (rootFlags[i] == 0.0)
						{
							float t = roots[i];
							if (t >= 0f && t <= 1f)
							{
								// The crossing point divided by the semi-axes gives cos and sin of
								// the ellipse parameter angle, which atan2 turns into the angle
								// compared with the arc's range.
								double cosValue = ((double)t * dx + offsetX) / majorAxis;
								double sinValue = ((double)t * dy + offsetY) / minorAxis;
								float angle = (float)Math.Atan2(sinValue, cosValue);
								bool inRange = MathUtil.AngleOnOrInsideRange(angle, rotatedArc.StartAngle, rotatedArc.SweepAngle, tolerance);
								if (inRange)
								{
									angle = MathUtil.GetAngleInZeroTo2PI(angle);
									ShapeIntersectionRemoving.AddNormalizedAngle(angles, (double)angle, rotatedArc);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Intersects two elliptical arcs by putting arc's parametric point (a cos θ, b sin θ), in
		/// a frame rotated by minus arc's axis angle, into the other ellipse's implicit equation.
		/// With u = tan(θ/2), cos θ = (1−u²)/(1+u²) and sin θ = 2u/(1+u²), which turns the equation
		/// into the quartic whose five coefficients are built below and solved by
		/// MathUtil.FindRoot. When both arguments are the same object, nothing is added.
		/// </summary>
		private static void AddArcArcIntersections(LorderiaEllipticalArc arc, LorderiaEllipticalArc otherArc, List<double> angles)
		{
			float tolerance = 0f;
			if (arc != otherArc)
			{
				LorderiaEllipticalArc rotatedOther = (LorderiaEllipticalArc)otherArc.Clone();
				rotatedOther.Rotate(-arc.AxisAngle);
				LorderiaEllipticalArc rotatedArc = (LorderiaEllipticalArc)arc.Clone();
				rotatedArc.Rotate(-arc.AxisAngle);
				float majorAxis = rotatedArc.MajorLength;
				float minorAxis = rotatedArc.RatioMinorMajor * majorAxis;
				float otherMajor = rotatedOther.MajorLength;
				float otherMinor = rotatedOther.RatioMinorMajor * otherMajor;
				double cosAxis = Math.Cos((double)rotatedOther.AxisAngle);
				double sinAxis = Math.Sin((double)rotatedOther.AxisAngle);
				double centerX = rotatedArc.CenterPoint.X;
				double centerY = rotatedArc.CenterPoint.Y;
				double otherCenterX = rotatedOther.CenterPoint.X;
				double otherCenterY = rotatedOther.CenterPoint.Y;
				double constantTerm = (double)(otherMajor * otherMajor * otherMinor * otherMinor) * (cosAxis * cosAxis + sinAxis * sinAxis) * (cosAxis * cosAxis + sinAxis * sinAxis);
				double crossTerm = 2.0 * cosAxis * sinAxis * (double)(otherMinor * otherMinor - otherMajor * otherMajor);
				double deltaX = centerX - otherCenterX;
				double deltaY = centerY - otherCenterY;
				double xxTerm = (double)(otherMinor * otherMinor) * cosAxis * cosAxis + (double)(otherMajor * otherMajor) * sinAxis * sinAxis;
				double yyTerm = (double)(otherMinor * otherMinor) * sinAxis * sinAxis + (double)(otherMajor * otherMajor) * cosAxis * cosAxis;
				double cosSquaredTerm = xxTerm * majorAxis * majorAxis;
				double sinSquaredTerm = yyTerm * minorAxis * minorAxis;
				double cosTerm = 2.0 * deltaX * xxTerm * majorAxis + crossTerm * deltaY * majorAxis;
				double sinTerm = 2.0 * deltaY * yyTerm * minorAxis + crossTerm * deltaX * minorAxis;
				double sinCosTerm = crossTerm * majorAxis * minorAxis;
				double freeTerm = xxTerm * deltaX * deltaX + yyTerm * deltaY * deltaY + crossTerm * deltaX * deltaY - constantTerm;
				double coefficient0 = cosSquaredTerm + freeTerm - cosTerm;
				double coefficient1 = 2.0 * sinTerm - 2.0 * sinCosTerm;
				double coefficient2 = 4.0 * sinSquaredTerm + 2.0 * freeTerm - 2.0 * cosSquaredTerm;
				double coefficient3 = 2.0 * sinTerm + 2.0 * sinCosTerm;
				double coefficient4 = cosSquaredTerm + freeTerm + cosTerm;
				float[] coefficients = new float[]
				{
					(float)coefficient0,
					(float)coefficient1,
					(float)coefficient2,
					(float)coefficient3,
					(float)coefficient4
				};
				if (coefficient0 != 0.0 || coefficient1 != 0.0 || coefficient2 != 0.0 || coefficient3 != 0.0)
				{
					ComplexNumber[] roots = MathUtil.FindRoot(coefficients);
					for (int i = 0; i < roots.Length; i++)
					{
						if (roots[i].ImaginaryNumber == 0.0)
						{
							// Each real root u gives θ = 2·atan(u) in (−π, π); θ + π is kept as a
							// second candidate.
							double angle = 2.0 * Math.Atan(roots[i].RealNumber);
							double oppositeAngle = angle + Math.PI;
							angle = MathUtil.GetAngleInZeroTo2PI(((float)angle));
							oppositeAngle = MathUtil.GetAngleInZeroTo2PI(((float)oppositeAngle));
							LorderiaPoint arcPoint = new LorderiaPoint();
							LorderiaPoint otherPoint = new LorderiaPoint();
							// otherCos and otherSin are the arc point expressed in the other
							// ellipse's own axes and divided by its semi-axes, so atan2 of them is
							// the other ellipse's parameter angle at that point; the sin² + cos²
							// factors equal 1.
							double otherSin = ((double)(-(double)otherMajor) * sinAxis * (deltaX + (double)majorAxis * Math.Cos(angle)) + (double)otherMajor * cosAxis * (deltaY + (double)minorAxis * Math.Sin(angle))) / ((double)(otherMinor * otherMajor) * (sinAxis * sinAxis + cosAxis * cosAxis));
							double otherCos = ((double)otherMinor * cosAxis * (deltaX + (double)majorAxis * Math.Cos(angle)) + (double)otherMinor * sinAxis * (deltaY + (double)minorAxis * Math.Sin(angle))) / ((double)(otherMinor * otherMajor) * (sinAxis * sinAxis + cosAxis * cosAxis));
							double otherAngle = Math.Atan2(otherSin, otherCos);
							arcPoint.X = (float)(centerX + (double)majorAxis * Math.Cos(angle));
							arcPoint.Y = (float)(centerY + (double)minorAxis * Math.Sin(angle));
							otherPoint.X = (float)(otherCenterX + (double)otherMajor * cosAxis * otherCos - (double)otherMinor * sinAxis * otherSin);
							otherPoint.Y = (float)(otherCenterY + (double)otherMajor * sinAxis * otherCos + (double)otherMinor * cosAxis * otherSin);
							// The arc point and the point rebuilt on the other ellipse from that
							// angle must agree for θ to count. When they do not, the half-turn
							// candidate θ + π is tried, with fresh points computed on both
							// ellipses.
							bool sameX = MathUtil.FloatEq(arcPoint.X, otherPoint.X, tolerance);
							bool sameY = MathUtil.FloatEq(arcPoint.Y, otherPoint.Y, tolerance);
							if (sameX && sameY)
							{
								bool onArc = MathUtil.AngleOnOrInsideRange((float)angle, rotatedArc.StartAngle, rotatedArc.SweepAngle, tolerance);
								if (onArc)
								{
									bool onOtherArc = MathUtil.AngleOnOrInsideRange((float)otherAngle, rotatedOther.StartAngle, rotatedOther.SweepAngle, tolerance);
									if (onOtherArc)
									{
										float normalizedAngle = (float)MathUtil.GetAngleInZeroTo2PI(angle);
										ShapeIntersectionRemoving.AddNormalizedAngle(angles, (double)normalizedAngle, rotatedArc);
									}
								}
							}
							else
							{
								bool oppositeOnArc = MathUtil.AngleOnOrInsideRange((float)oppositeAngle, rotatedArc.StartAngle, rotatedArc.SweepAngle, tolerance);
								if (oppositeOnArc)
								{
									bool oppositeOnOtherArc = MathUtil.AngleOnOrInsideRange((float)otherAngle, rotatedOther.StartAngle, rotatedOther.SweepAngle, tolerance);
									if (oppositeOnOtherArc)
									{
										arcPoint.X = (float)(centerX + (double)majorAxis * Math.Cos(oppositeAngle));
										arcPoint.Y = (float)(centerY + (double)minorAxis * Math.Sin(oppositeAngle));
										otherSin = ((double)(-(double)otherMajor) * sinAxis * (deltaX + (double)majorAxis * Math.Cos(oppositeAngle)) + (double)otherMajor * cosAxis * (deltaY + (double)minorAxis * Math.Sin(oppositeAngle))) / ((double)(otherMinor * otherMajor) * (sinAxis * sinAxis + cosAxis * cosAxis));
										otherCos = ((double)otherMinor * cosAxis * (deltaX + (double)majorAxis * Math.Cos(oppositeAngle)) + (double)otherMinor * sinAxis * (deltaY + (double)minorAxis * Math.Sin(oppositeAngle))) / ((double)(otherMinor * otherMajor) * (sinAxis * sinAxis + cosAxis * cosAxis));
										otherPoint.X = (float)(otherCenterX + (double)otherMajor * cosAxis * otherCos - (double)otherMinor * sinAxis * otherSin);
										otherPoint.Y = (float)(otherCenterY + (double)otherMajor * sinAxis * otherCos + (double)otherMinor * cosAxis * otherSin);
										sameX = MathUtil.FloatEq(arcPoint.X, otherPoint.X, tolerance);
										sameY = MathUtil.FloatEq(arcPoint.Y, otherPoint.Y, tolerance);
										if (sameX && sameY)
										{
											float normalizedOpposite = (float)MathUtil.GetAngleInZeroTo2PI(oppositeAngle);
											ShapeIntersectionRemoving.AddNormalizedAngle(angles, (double)normalizedOpposite, rotatedArc);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Classifies each interval between consecutive cut angles by the point at its middle
		/// angle. If that point is within half a beam width of any reference shape, the interval's
		/// angle pair goes to the overlap list, otherwise to the remaining list. Zero-width
		/// intervals from duplicate angles are skipped, and whenever no piece is built the arc
		/// object is passed on whole.
		/// </summary>
		private static void SplitArcAtAngles(LorderiaEllipticalArc arc, List<LorderiaShape> referenceShapes, float beamWidth, List<double> angles, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			List<double> overlapAngles = new List<double>();
			List<double> remainingAngles = new List<double>();
			List<LorderiaShape> overlapPieces = new List<LorderiaShape>();
			List<LorderiaShape> remainingPieces = new List<LorderiaShape>();
			// Only the start and end angles means no cut was found, so there is nothing to split.
			if (angles.Count > 2)
			{
				for (int i = 0; i < angles.Count - 1; i++)
				{
					if (angles[i] != angles[i + 1])
					{
						double midAngle = (angles[i] + angles[i + 1]) / 2.0;
						LorderiaPoint midPoint = ShapeIntersectionRemoving.PointOnArc(midAngle, arc);
						bool isNear = false;
						if (midPoint != null && referenceShapes.Count > 0)
						{
							for (int j = 0; j < referenceShapes.Count; j++)
							{
								switch (referenceShapes[j].ShapeType)
								{
								case LorderiaShapeType.Line:
								{
									LorderiaLine line = (LorderiaLine)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearLine(midPoint, line, beamWidth);
									break;
								}
								case LorderiaShapeType.Polyline:
								{
									LorderiaPolyline polyline = (LorderiaPolyline)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearPolyline(midPoint, polyline, beamWidth);
									break;
								}
								case LorderiaShapeType.EllipticalArc:
								{
									LorderiaEllipticalArc otherArc = (LorderiaEllipticalArc)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearArc(midPoint, otherArc, beamWidth);
									break;
								}
								}
								if (isNear)
								{
									break;
								}
							}
							if (isNear)
							{
								overlapAngles.Add(angles[i]);
								overlapAngles.Add(angles[i + 1]);
							}
							else
							{
								remainingAngles.Add(angles[i]);
								remainingAngles.Add(angles[i + 1]);
							}
						}
					}
				}
				overlapPieces = ShapeIntersectionRemoving.BuildArcPieces(overlapAngles, arc);
				if (overlapPieces.Count > 0)
				{
					overlapShapes.AddRange(overlapPieces);
				}
				remainingPieces = ShapeIntersectionRemoving.BuildArcPieces(remainingAngles, arc);
				if (remainingPieces.Count > 0)
				{
					remainingShapes.AddRange(remainingPieces);
				}
			}
			if (remainingPieces.Count == 0 && overlapPieces.Count == 0)
			{
				remainingShapes.Add(arc);
			}
		}

		/// <summary>
		/// Turns angle pairs into arc pieces, each a clone of arc with a new start and sweep.
		/// Clones of a full ellipse or circle get the elliptical-arc or circular-arc manipulator,
		/// since a piece covers only part of it. A pair that starts where the previous one ended is
		/// merged into the previous piece, with the end moved by whole turns to stay in the sweep
		/// direction; pairs [0.5,1.0] and [1.0,1.5] give one piece from 0.5 with sweep 1.0.
		/// </summary>
		private static List<LorderiaShape> BuildArcPieces(List<double> angles, LorderiaEllipticalArc arc)
		{
			List<LorderiaShape> pieces = new List<LorderiaShape>();
			for (int i = 1; i < angles.Count; i += 2)
			{
				LorderiaEllipticalArc piece = (LorderiaEllipticalArc)arc.Clone();
				if (arc.Manipulator.ManipulatorType == Manipulator.LorderiaManipulatorType.Ellipse)
				{
					piece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.EllipticalArc);
				}
				else
				{
					if (arc.Manipulator.ManipulatorType == Manipulator.LorderiaManipulatorType.Circle)
					{
						piece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.CircularArc);
					}
				}
				piece.StartAngle = (float)angles[i - 1];
				piece.SweepAngle = (float)(angles[i] - angles[i - 1]);
				if (i != 1 && angles[i - 1] == angles[i - 2])
				{
					piece.StartAngle = ((LorderiaEllipticalArc)pieces[pieces.Count - 1]).StartAngle;
					double endAngle = angles[i];
					if (arc.SweepAngle > 0f)
					{
						while (endAngle < (double)piece.StartAngle)
						{
							endAngle += 6.2831853071795862;
						}
					}
					else
					{
						while (endAngle > (double)piece.StartAngle)
						{
							endAngle -= 6.2831853071795862;
						}
					}
					piece.SweepAngle = (float)(endAngle - (double)piece.StartAngle);
					pieces.RemoveAt(pieces.Count - 1);
				}
				pieces.Add(piece);
			}
			// If the angles cover exactly one turn (first + 2π equals last within 1e-6), the last
			// piece ends where the first begins, so both become one piece starting at the last
			// piece's start. For a circle with pieces over [0,1] and [5,2π], the result starts at
			// 5 with sweep (2π − 5) + 1 ≈ 2.283.
			if (angles.Count > 0 && pieces.Count > 1)
			{
				if (MathUtil.DoubleEq(angles[0] + 6.2831853071795862, angles[angles.Count - 1], 1E-06))
				{
					LorderiaEllipticalArc mergedPiece = (LorderiaEllipticalArc)arc.Clone();
					if (arc.Manipulator.ManipulatorType == Manipulator.LorderiaManipulatorType.Ellipse)
					{
						mergedPiece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.EllipticalArc);
					}
					else
					{
						if (arc.Manipulator.ManipulatorType == Manipulator.LorderiaManipulatorType.Circle)
						{
							mergedPiece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.CircularArc);
						}
					}
					mergedPiece.StartAngle = ((LorderiaEllipticalArc)pieces[pieces.Count - 1]).StartAngle;
					mergedPiece.SweepAngle = ((LorderiaEllipticalArc)pieces[pieces.Count - 1]).SweepAngle + ((LorderiaEllipticalArc)pieces[0]).SweepAngle;
					if (pieces.Count > 0)
					{
						pieces.RemoveAt(pieces.Count - 1);
					}
					if (pieces.Count > 0)
					{
						pieces.RemoveAt(0);
					}
					pieces.Insert(0, mergedPiece);
				}
				else
				{
					// Same join for a negative sweep, where the list runs downward and ends one
					// turn below its start.
					if (MathUtil.DoubleEq(angles[0] - 6.2831853071795862, angles[angles.Count - 1], 1E-06))
					{
						LorderiaEllipticalArc reversedMergedPiece = (LorderiaEllipticalArc)arc.Clone();
						if (arc.Manipulator.ManipulatorType == Manipulator.LorderiaManipulatorType.Ellipse)
						{
							reversedMergedPiece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.EllipticalArc);
						}
						else
						{
							if (arc.Manipulator.ManipulatorType == Manipulator.LorderiaManipulatorType.Circle)
							{
								reversedMergedPiece.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.CircularArc);
							}
						}
						reversedMergedPiece.StartAngle = ((LorderiaEllipticalArc)pieces[pieces.Count - 1]).StartAngle;
						reversedMergedPiece.SweepAngle = ((LorderiaEllipticalArc)pieces[pieces.Count - 1]).SweepAngle + ((LorderiaEllipticalArc)pieces[0]).SweepAngle;
						if (pieces.Count > 0)
						{
							pieces.RemoveAt(pieces.Count - 1);
						}
						if (pieces.Count > 0)
						{
							pieces.RemoveAt(0);
						}
						pieces.Insert(0, reversedMergedPiece);
					}
				}
			}
			return pieces;
		}

		/// <summary>
		/// Cuts each segment of polyline where line's band crosses it and stores the t values with
		/// that segment's index, so they fit straight into a SegmentParameter list. segment and
		/// segmentParams are reused for every segment.
		/// </summary>
		private static void AddPolylineLineBandParams(LorderiaPolyline polyline, LorderiaLine line, float beamWidth, List<ShapeIntersectionRemoving.SegmentParameter> parameters)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			List<double> segmentParams = new List<double>();
			ShapeIntersectionRemoving.SegmentParameter item;
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;

			for (int i = 0; i < segmentCount; i++)
			{
				segment.StartPoint.Copy(vertices[i % vertices.Count]);
				segment.EndPoint.Copy(vertices[(i + 1) % vertices.Count]);
				segmentParams.Clear();
				ShapeIntersectionRemoving.AddLineLineBandParams(segment, line, beamWidth, segmentParams);
				for (int j = 0; j < segmentParams.Count; j++)
				{
					item.m_parameter = segmentParams[j];
					item.m_segmentIndex = i;
					parameters.Add(item);
				}
			}
		}

		/// <summary>
		/// Same as AddPolylineLineBandParams, but each segment is cut by the bands of every segment
		/// of otherPolyline.
		/// </summary>
		private static void AddPolylinePolylineBandParams(LorderiaPolyline polyline, LorderiaPolyline otherPolyline, float beamWidth, List<ShapeIntersectionRemoving.SegmentParameter> parameters)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			List<double> segmentParams = new List<double>();
			ShapeIntersectionRemoving.SegmentParameter item;
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;

			for (int i = 0; i < segmentCount; i++)
			{
				segment.StartPoint.Copy(vertices[i % vertices.Count]);
				segment.EndPoint.Copy(vertices[(i + 1) % vertices.Count]);
				segmentParams.Clear();
				ShapeIntersectionRemoving.AddLinePolylineBandParams(segment, otherPolyline, beamWidth, segmentParams);
				for (int j = 0; j < segmentParams.Count; j++)
				{
					item.m_parameter = segmentParams[j];
					item.m_segmentIndex = i;
					parameters.Add(item);
				}
			}
		}

		/// <summary>
		/// The ellipse arc is exploded into polylines at g_tolerance, and the polyline band test is
		/// run for each resulting piece.
		/// </summary>
		private static void AddPolylineArcBandParams(LorderiaPolyline polyline, LorderiaEllipticalArc arc, float beamWidth, List<ShapeIntersectionRemoving.SegmentParameter> parameters)
		{
			ShapeExplodeResult shapeExplodeResult = ShapeExploder.ExplodeShapes(new List<LorderiaShape>
			{
				arc
			}, ExplodeOption.Polylines, false, ShapeIntersectionRemoving.g_tolerance);
			for (int i = 0; i < shapeExplodeResult.ResultShapes.Count; i++)
			{
				LorderiaPolyline explodedPolyline = (LorderiaPolyline)shapeExplodeResult.ResultShapes[i];
				ShapeIntersectionRemoving.AddPolylinePolylineBandParams(polyline, explodedPolyline, beamWidth, parameters);
			}
		}

		/// <summary>
		/// Walks the sorted SegmentParameter list span by span and groups consecutive spans into
		/// remaining or overlap pieces, depending on whether the span's midpoint is within half a
		/// beam width of any reference shape. Each piece is tracked by the segment indices where it
		/// begins and ends and by its exact end points; CreateSubPolyline later fills in the
		/// vertices between them. Pieces whose start and end points coincide are dropped. If
		/// nothing comes out, the polyline object itself is kept, and with fewer than two
		/// parameters nothing is added to either list.
		/// </summary>
		private static void SplitPolylineAtParams(LorderiaPolyline polyline, List<LorderiaShape> referenceShapes, float beamWidth, List<ShapeIntersectionRemoving.SegmentParameter> parameters, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			List<LorderiaShape> remainingPieces = new List<LorderiaShape>();
			List<LorderiaShape> overlapPieces = new List<LorderiaShape>();
			bool inRemaining = false;
			bool inOverlap = false;
			int pieceStartIndex = 0;
			int pieceEndIndex = 0;
			LorderiaPoint pieceStart = null;
			LorderiaPoint pieceEnd = null;
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			if (parameters.Count > 1)
			{
				for (int i = 0; i < parameters.Count - 1; i++)
				{
					// Two kinds of pair are skipped: a pair equal in both fields, which has zero
					// length, and the pair (k,1)→(k+1,0), which is the same vertex seen from two
					// segments.
					if ((parameters[i].m_parameter != parameters[i + 1].m_parameter || parameters[i].m_segmentIndex != parameters[i + 1].m_segmentIndex) && (parameters[i].m_parameter != 1.0 || parameters[i + 1].m_parameter != 0.0 || parameters[i].m_segmentIndex + 1 != parameters[i + 1].m_segmentIndex))
					{
						// spanIndex is the segment the span ends on and sets the piece bounds; the
						// start point is interpolated on the start entry's own segment. A span
						// from (k,1) to (k+1,0.4) thus runs from vertex k+1 to 40% along segment
						// k+1 and is recorded under index k+1.
						int spanIndex = parameters[i + 1].m_segmentIndex;
						segment.StartPoint.Copy(vertices[parameters[i].m_segmentIndex % vertices.Count]);
						segment.EndPoint.Copy(vertices[(parameters[i].m_segmentIndex + 1) % vertices.Count]);
						LorderiaPoint spanStart = ShapeIntersectionRemoving.Interpolate(parameters[i].m_parameter, segment.StartPoint, segment.EndPoint);
						bool startsAtFirstVertex = parameters[i].m_parameter == 0.0 && parameters[i].m_segmentIndex == 0;
						segment.StartPoint.Copy(vertices[parameters[i + 1].m_segmentIndex % vertices.Count]);
						segment.EndPoint.Copy(vertices[(parameters[i + 1].m_segmentIndex + 1) % vertices.Count]);
						LorderiaPoint spanEnd = ShapeIntersectionRemoving.Interpolate(parameters[i + 1].m_parameter, segment.StartPoint, segment.EndPoint);
						// On a closed polyline the entry (n−1,1) is the return to vertex 0, so a
						// piece ending there uses a clone of vertex 0 as its end point.
						bool endsAtLastVertex = parameters[i + 1].m_parameter == 1.0 && parameters[i + 1].m_segmentIndex == vertices.Count - 1;
						LorderiaPoint midPoint = PointUtil.MidPoint(spanStart, spanEnd);
						bool isNear = false;
						if (midPoint != null && referenceShapes.Count > 0)
						{
							for (int j = 0; j < referenceShapes.Count; j++)
							{
								switch (referenceShapes[j].ShapeType)
								{
								case LorderiaShapeType.Line:
								{
									LorderiaLine line = (LorderiaLine)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearLine(midPoint, line, beamWidth);
									break;
								}
								case LorderiaShapeType.Polyline:
								{
									LorderiaPolyline otherPolyline = (LorderiaPolyline)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearPolyline(midPoint, otherPolyline, beamWidth);
									break;
								}
								case LorderiaShapeType.EllipticalArc:
								{
									LorderiaEllipticalArc arc = (LorderiaEllipticalArc)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearArc(midPoint, arc, beamWidth);
									break;
								}
								}
								if (isNear)
								{
									break;
								}
							}
						}
						if (isNear)
						{
							if (inRemaining)
							{
								if (!pieceStart.EqualXY(pieceEnd))
								{
									LorderiaPolyline remainingPiece = ShapeIntersectionRemoving.CreateSubPolyline(polyline, pieceStartIndex, pieceEndIndex, pieceStart, pieceEnd);
									if (remainingPiece != null)
									{
										remainingPieces.Add(remainingPiece);
									}
								}
								inRemaining = false;
							}
							// A new run starts at this span; its start and end indices both equal
							// spanIndex until later spans extend the end.
							if (!inOverlap)
							{
								pieceStartIndex = spanIndex;
								pieceEndIndex = spanIndex;
								if (startsAtFirstVertex)
								{
									pieceStart = vertices[0].Clone();
								}
								else
								{
									pieceStart = spanStart;
								}
								if (endsAtLastVertex && polyline.Closed)
								{
									pieceEnd = vertices[0].Clone();
								}
								else
								{
									pieceEnd = spanEnd;
								}
								inOverlap = true;
							}
							else
							{
								pieceEndIndex = spanIndex;
								if (endsAtLastVertex && polyline.Closed)
								{
									pieceEnd = vertices[0].Clone();
								}
								else
								{
									pieceEnd = spanEnd;
								}
							}
						}
						else
						{
							if (inOverlap)
							{
								if (!pieceStart.EqualXY(pieceEnd))
								{
									LorderiaPolyline overlapPiece = ShapeIntersectionRemoving.CreateSubPolyline(polyline, pieceStartIndex, pieceEndIndex, pieceStart, pieceEnd);
									if (overlapPiece != null)
									{
										overlapPieces.Add(overlapPiece);
									}
								}
								inOverlap = false;
							}
							if (!inRemaining)
							{
								pieceStartIndex = spanIndex;
								pieceEndIndex = spanIndex;
								if (startsAtFirstVertex)
								{
									pieceStart = vertices[0].Clone();
								}
								else
								{
									pieceStart = spanStart;
								}
								if (endsAtLastVertex && polyline.Closed)
								{
									pieceEnd = vertices[0].Clone();
								}
								else
								{
									pieceEnd = spanEnd;
								}
								inRemaining = true;
							}
							else
							{
								pieceEndIndex = spanIndex;
								if (endsAtLastVertex && polyline.Closed)
								{
									pieceEnd = vertices[0].Clone();
								}
								else
								{
									pieceEnd = spanEnd;
								}
							}
						}
					}
				}
				if (inOverlap && !pieceStart.EqualXY(pieceEnd))
				{
					LorderiaPolyline lastOverlapPiece = ShapeIntersectionRemoving.CreateSubPolyline(polyline, pieceStartIndex, pieceEndIndex, pieceStart, pieceEnd);
					if (lastOverlapPiece != null)
					{
						overlapPieces.Add(lastOverlapPiece);
					}
				}
				// The final remaining run may wrap past vertex 0 of a closed polyline. A run whose
				// end points are equal is still kept when it spans from segment 0 to segment n−1,
				// which is the untouched closed loop.
				if (inRemaining)
				{
					LorderiaPolyline lastRemainingPiece = null;
					if (!pieceStart.EqualXY(pieceEnd))
					{
						lastRemainingPiece = ShapeIntersectionRemoving.CreateSubPolyline(polyline, pieceStartIndex, pieceEndIndex, pieceStart, pieceEnd);
					}
					else
					{
						if (pieceStartIndex == 0 && pieceEndIndex == vertices.Count - 1)
						{
							lastRemainingPiece = ShapeIntersectionRemoving.CreateSubPolyline(polyline, pieceStartIndex, pieceEndIndex, pieceStart, pieceEnd);
						}
					}
					if (lastRemainingPiece != null)
					{
						List<LorderiaPoint> firstVertices = new List<LorderiaPoint>();
						List<LorderiaPoint> lastVertices = lastRemainingPiece.Vertices;
						if (remainingPieces.Count > 0)
						{
							firstVertices = ((LorderiaPolyline)remainingPieces[0]).Vertices;
						}
						// If the last run ends where the first remaining piece starts, the two are
						// one stretch broken at vertex 0, so they are joined: the last piece's
						// final vertex is dropped and the joined piece is put first. For a closed
						// square cut only in the middle of side 2, runs [V0,V1,V2,C1] and
						// [C2,V3,V0] become [C2,V3,V0,V1,V2,C1].
						if (firstVertices.Count > 0)
						{
							if (lastVertices[lastVertices.Count - 1].EqualXY(firstVertices[0]))
							{
								lastVertices.RemoveAt(lastVertices.Count - 1);
								lastVertices.AddRange(firstVertices);
								lastRemainingPiece.Vertices = lastVertices;
								remainingPieces.RemoveAt(0);
								remainingPieces.Insert(0, lastRemainingPiece);
							}
							else
							{
								remainingPieces.Add(lastRemainingPiece);
							}
						}
						else
						{
							remainingPieces.Add(lastRemainingPiece);
						}
					}
				}
				if (overlapPieces.Count == 0 && remainingPieces.Count == 0)
				{
					remainingPieces.Add(polyline);
				}
				remainingShapes.AddRange(remainingPieces);
				overlapShapes.AddRange(overlapPieces);
			}
		}

		/// <summary>
		/// Builds an open polyline from startPoint, the source vertices startIndex+1 through
		/// endIndex, and endPoint. Vertex startIndex is left out because startPoint lies on segment
		/// startIndex, at or after that vertex. With equal indices the piece is just the two
		/// points, and with endIndex below startIndex it returns null. Example: indices 1 and 3
		/// give [startPoint, V2, V3, endPoint].
		/// </summary>
		private static LorderiaPolyline CreateSubPolyline(LorderiaPolyline polyline, int startIndex, int endIndex, LorderiaPoint startPoint, LorderiaPoint endPoint)
		{
			LorderiaPolyline subPolyline = null;
			List<LorderiaPoint> vertices = polyline.Vertices;
			List<LorderiaPoint> points = new List<LorderiaPoint>();
			if (startIndex == endIndex)
			{
				points.Add(startPoint);
				points.Add(endPoint);
			}
			else
			{
				if (endIndex > startIndex)
				{
					points.Add(startPoint);
					for (int i = startIndex + 1; i <= endIndex; i++)
					{
						points.Add(vertices[i].Clone());
					}
					points.Add(endPoint);
				}
			}
			if (points.Count > 0)
			{
				subPolyline = (LorderiaPolyline)polyline.Clone();
				subPolyline.Closed = false;
				subPolyline.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Polyline);
				subPolyline.Vertices = points;
			}
			return subPolyline;
		}

		/// <summary>
		/// Adds cuts on a polyline from its own later segments, with or without the segment right
		/// after each one, following includeAdjacent.
		/// </summary>
		private static void AddSelfBandParams(LorderiaPolyline polyline, float beamWidth, List<ShapeIntersectionRemoving.SegmentParameter> parameters, bool includeAdjacent)
		{
			if (includeAdjacent)
			{
				ShapeIntersectionRemoving.AddSelfBandParamsWithAdjacent(polyline, beamWidth, parameters);
			}
			else
			{
				ShapeIntersectionRemoving.AddSelfBandParamsSkipAdjacent(polyline, beamWidth, parameters);
			}
		}

		/// <summary>
		/// For each segment i, builds a tail from vertex i+2 onward and cuts segment i where the
		/// tail's band crosses it, recording the t values under index i. Starting at i+2 leaves out
		/// segment i+1, which shares a vertex with segment i. On a closed polyline, vertex 0 is
		/// left out of segment 0's tail, dropping the closing segment, segment 0's other neighbour.
		/// Only segments after i are in its tail.
		/// </summary>
		private static void AddSelfBandParamsSkipAdjacent(LorderiaPolyline polyline, float beamWidth, List<ShapeIntersectionRemoving.SegmentParameter> parameters)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			List<LorderiaPoint> tailVertices = new List<LorderiaPoint>();
			LorderiaPolyline tailPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			ShapeIntersectionRemoving.SegmentParameter item;
			List<double> segmentParams = new List<double>();
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;

			for (int i = 0; i < segmentCount; i++)
			{
				segment.StartPoint.Copy(vertices[i % vertices.Count]);
				segment.EndPoint.Copy(vertices[(i + 1) % vertices.Count]);
				tailVertices.Clear();

				for (int j = i + 2; j < segmentCount + 1; j++)
				{
					// i == 0 with j == n only occurs on a closed polyline, where that vertex is
					// vertex 0 again.
					if (i != 0 || j != vertices.Count)
					{
						tailVertices.Add(vertices[j % vertices.Count].Clone());
					}
				}
				if (tailVertices.Count > 1)
				{
					tailPolyline.Vertices = tailVertices;
					segmentParams.Clear();
					ShapeIntersectionRemoving.AddLinePolylineBandParams(segment, tailPolyline, beamWidth, segmentParams);
					for (int k = 0; k < segmentParams.Count; k++)
					{
						item.m_parameter = segmentParams[k];
						item.m_segmentIndex = i;
						parameters.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Same as AddSelfBandParamsSkipAdjacent, except that the tail starts at vertex i+1 and
		/// always keeps vertex 0, so the next segment's band also cuts segment i.
		/// </summary>
		private static void AddSelfBandParamsWithAdjacent(LorderiaPolyline polyline, float beamWidth, List<ShapeIntersectionRemoving.SegmentParameter> parameters)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			List<LorderiaPoint> tailVertices = new List<LorderiaPoint>();
			LorderiaPolyline tailPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			ShapeIntersectionRemoving.SegmentParameter item;
			List<double> segmentParams = new List<double>();
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;

			for (int i = 0; i < segmentCount; i++)
			{
				segment.StartPoint.Copy(vertices[i % vertices.Count]);
				segment.EndPoint.Copy(vertices[(i + 1) % vertices.Count]);
				tailVertices.Clear();

				for (int j = i + 1; j < segmentCount + 1; j++)
				{
					tailVertices.Add(vertices[j % vertices.Count].Clone());
				}
				if (tailVertices.Count > 1)
				{
					tailPolyline.Vertices = tailVertices;
					segmentParams.Clear();
					ShapeIntersectionRemoving.AddLinePolylineBandParams(segment, tailPolyline, beamWidth, segmentParams);
					for (int k = 0; k < segmentParams.Count; k++)
					{
						item.m_parameter = segmentParams[k];
						item.m_segmentIndex = i;
						parameters.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Adds the t values along line where it crosses the band around otherLine: the two copies
		/// of otherLine shifted by half a beam width to either side, and circles of that radius at
		/// its two ends. Values are appended unsorted and may repeat. For otherLine from (0,0) to
		/// (0,4) and beam width 2, the direction is π/2, so offsetX ≈ 0 and offsetY = 1, giving
		/// shifted lines at x = −1 and x = 1.
		/// </summary>
		private static void AddLineLineBandParams(LorderiaLine line, LorderiaLine otherLine, float beamWidth, List<double> parameters)
		{
			double direction = otherLine.StartPoint.DirectionAngleTo(otherLine.EndPoint);
			double halfWidth = (double)beamWidth / 2.0;
			double offsetX = halfWidth * Math.Cos(direction);
			double offsetY = halfWidth * Math.Sin(direction);
			LorderiaLine leftLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			LorderiaLine rightLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			LorderiaEllipticalArc startCircle = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
			LorderiaEllipticalArc endCircle = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
			leftLine.StartPoint.X = otherLine.StartPoint.X - (float)offsetY;
			leftLine.StartPoint.Y = otherLine.StartPoint.Y + (float)offsetX;
			leftLine.EndPoint.X = otherLine.EndPoint.X - (float)offsetY;
			leftLine.EndPoint.Y = otherLine.EndPoint.Y + (float)offsetX;
			rightLine.StartPoint.X = otherLine.StartPoint.X + (float)offsetY;
			rightLine.StartPoint.Y = otherLine.StartPoint.Y - (float)offsetX;
			rightLine.EndPoint.X = otherLine.EndPoint.X + (float)offsetY;
			rightLine.EndPoint.Y = otherLine.EndPoint.Y - (float)offsetX;
			startCircle.StartAngle = 0f;
			startCircle.SweepAngle = 6.2831855f;
			startCircle.CenterPoint = otherLine.StartPoint;
			startCircle.MajorLength = (float)halfWidth;
			startCircle.RatioMinorMajor = 1f;
			endCircle.StartAngle = 0f;
			endCircle.SweepAngle = 6.2831855f;
			endCircle.CenterPoint = otherLine.EndPoint;
			endCircle.MajorLength = (float)halfWidth;
			endCircle.RatioMinorMajor = 1f;
			ShapeIntersectionRemoving.AddLineLineIntersection(line, rightLine, parameters);
			ShapeIntersectionRemoving.AddLineLineIntersection(line, leftLine, parameters);
			ShapeIntersectionRemoving.AddLineCircleIntersections(line, startCircle, parameters);
			ShapeIntersectionRemoving.AddLineCircleIntersections(line, endCircle, parameters);
		}

		/// <summary>
		/// Solves S1 + t·D1 = S2 + u·D2 with cross products: lineParam is t on line, otherParam is
		/// u on otherLine, and the crossing is added only when both lie in [0,1]. Parallel segments
		/// make the denominators zero; the double division then gives an infinity or NaN, which
		/// fails the range test. Example: line (0,0)→(2,0) and otherLine (1,−1)→(1,1) give t = 0.5
		/// and u = 0.5.
		/// </summary>
		private static void AddLineLineIntersection(LorderiaLine line, LorderiaLine otherLine, List<double> parameters)
		{
			double term1 = (line.StartPoint.Y - otherLine.StartPoint.Y) * (otherLine.EndPoint.X - otherLine.StartPoint.X);
			double term2 = (line.StartPoint.X - otherLine.StartPoint.X) * (otherLine.EndPoint.Y - otherLine.StartPoint.Y);
			double term3 = (line.EndPoint.X - line.StartPoint.X) * (otherLine.EndPoint.Y - otherLine.StartPoint.Y);
			double term4 = (line.EndPoint.Y - line.StartPoint.Y) * (otherLine.EndPoint.X - otherLine.StartPoint.X);
			double lineParam = (term1 - term2) / (term3 - term4);
			term1 = (otherLine.StartPoint.X - line.StartPoint.X) * (line.EndPoint.Y - line.StartPoint.Y);
			term2 = (otherLine.StartPoint.Y - line.StartPoint.Y) * (line.EndPoint.X - line.StartPoint.X);
			term3 = (otherLine.EndPoint.Y - otherLine.StartPoint.Y) * (line.EndPoint.X - line.StartPoint.X);
			term4 = (otherLine.EndPoint.X - otherLine.StartPoint.X) * (line.EndPoint.Y - line.StartPoint.Y);
			double otherParam = (term1 - term2) / (term3 - term4);
			if (lineParam >= 0.0 && lineParam <= 1.0 && otherParam >= 0.0 && otherParam <= 1.0)
			{
				parameters.Add(lineParam);
			}
		}

		/// <summary>
		/// Intersects the segment with an ellipse in implicit form, a²(y − cy)² + b²(x − cx)² =
		/// a²b², with x and y running along the segment as S + t·D, which gives A t² + B t + C.
		/// Real roots with t in [0,1] are added. Example: segment (−5,0)→(5,0) and a unit circle at
		/// the origin give A = 100, B = −100, C = 24, so t = 0.4 and 0.6, the points x = −1 and x =
		/// 1.
		/// </summary>
		private static void AddLineCircleIntersections(LorderiaLine line, LorderiaEllipticalArc arc, List<double> parameters)
		{
			double majorAxis = (double)arc.MajorLength;
			double minorAxis = arc.RatioMinorMajor * majorAxis;
			LorderiaPoint center = arc.CenterPoint.Clone2D();
			center.Rotate(-arc.AxisAngle);
			double ySquaredTerm = Math.Pow(majorAxis * (line.EndPoint.Y - line.StartPoint.Y), 2.0);
			double xSquaredTerm = Math.Pow(minorAxis * (line.EndPoint.X - line.StartPoint.X), 2.0);
			double yLinearTerm = 2.0 * Math.Pow(majorAxis, 2.0) * (line.EndPoint.Y - line.StartPoint.Y) * (line.StartPoint.Y - center.Y);
			double xLinearTerm = 2.0 * Math.Pow(minorAxis, 2.0) * (line.EndPoint.X - line.StartPoint.X) * (line.StartPoint.X - center.X);
			double axesTerm = Math.Pow(minorAxis, 2.0) * Math.Pow(majorAxis, 2.0);
			double xConstantTerm = Math.Pow(minorAxis * (line.StartPoint.X - center.X), 2.0);
			double yConstantTerm = Math.Pow(majorAxis * (line.StartPoint.Y - center.Y), 2.0);
			double quadA = ySquaredTerm + xSquaredTerm;
			double quadB = yLinearTerm + xLinearTerm;
			double quadC = xConstantTerm + yConstantTerm - axesTerm;
			float[] coefficients = new float[]
			{
				(float)quadA,
				(float)quadB,
				(float)quadC
			};
			if (quadA != 0.0 || quadB != 0.0)
			{
				ComplexNumber[] roots = MathUtil.FindRoot(coefficients);
				for (int i = 0; i < roots.Length; i++)
				{
					if (roots[i].ImaginaryNumber == 0.0)
					{
						float t = (float)roots[i].RealNumber;
						if (t >= 0f && t <= 1f)
						{
							parameters.Add((double)t);
						}
					}
				}
			}
		}

		/// <summary>
		/// Cuts line by the band of every segment of polyline, including the closing segment when
		/// the polyline is closed; all t values go into the same list.
		/// </summary>
		private static void AddLinePolylineBandParams(LorderiaLine line, LorderiaPolyline polyline, float beamWidth, List<double> parameters)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			LorderiaLine segment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;
			for (int i = 0; i < segmentCount; i++)
			{
				segment.StartPoint.Copy(vertices[i % vertices.Count]);
				segment.EndPoint.Copy(vertices[(i + 1) % vertices.Count]);
				ShapeIntersectionRemoving.AddLineLineBandParams(line, segment, beamWidth, parameters);
			}
		}

		/// <summary>
		/// Explodes the arc into polylines at g_tolerance and cuts line by their bands, so the
		/// arc's band is built from straight chords.
		/// </summary>
		private static void AddLineArcBandParams(LorderiaLine line, LorderiaEllipticalArc arc, float beamWidth, List<double> parameters)
		{
			ShapeExplodeResult shapeExplodeResult = ShapeExploder.ExplodeShapes(new List<LorderiaShape>
			{
				arc
			}, ExplodeOption.Polylines, false, ShapeIntersectionRemoving.g_tolerance);
			for (int i = 0; i < shapeExplodeResult.ResultShapes.Count; i++)
			{
				LorderiaPolyline explodedPolyline = (LorderiaPolyline)shapeExplodeResult.ResultShapes[i];
				ShapeIntersectionRemoving.AddLinePolylineBandParams(line, explodedPolyline, beamWidth, parameters);
			}
		}

		/// <summary>
		/// Takes the sorted t values on line and skips zero-length intervals. Each remaining
		/// interval's (start, end) pair is filed as overlap when its midpoint lies within half a
		/// beam width of a reference shape, and as remaining otherwise. BuildLinePieces turns each
		/// pair list into line pieces, and if neither list yields a piece the line object is kept
		/// whole.
		/// </summary>
		private static void SplitLineAtParams(LorderiaLine line, List<LorderiaShape> referenceShapes, float beamWidth, List<double> parameters, List<LorderiaShape> overlapShapes, List<LorderiaShape> remainingShapes)
		{
			List<double> overlapParams = new List<double>();
			List<double> remainingParams = new List<double>();
			List<LorderiaShape> remainingPieces = new List<LorderiaShape>();
			List<LorderiaShape> overlapPieces = new List<LorderiaShape>();
			if (parameters.Count > 1)
			{
				for (int i = 0; i < parameters.Count - 1; i++)
				{
					if (parameters[i + 1] != parameters[i])
					{
						LorderiaPoint startPoint = ShapeIntersectionRemoving.Interpolate(parameters[i], line.StartPoint, line.EndPoint);
						LorderiaPoint endPoint = ShapeIntersectionRemoving.Interpolate(parameters[i + 1], line.StartPoint, line.EndPoint);
						LorderiaPoint midPoint = PointUtil.MidPoint(startPoint, endPoint);
						bool isNear = false;
						// The search stops at the first reference shape the midpoint is near.
						if (midPoint != null && referenceShapes.Count > 0)
						{
							for (int j = 0; j < referenceShapes.Count; j++)
							{
								switch (referenceShapes[j].ShapeType)
								{
								case LorderiaShapeType.Line:
								{
									LorderiaLine otherLine = (LorderiaLine)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearLine(midPoint, otherLine, beamWidth);
									break;
								}
								case LorderiaShapeType.Polyline:
								{
									LorderiaPolyline polyline = (LorderiaPolyline)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearPolyline(midPoint, polyline, beamWidth);
									break;
								}
								case LorderiaShapeType.EllipticalArc:
								{
									LorderiaEllipticalArc arc = (LorderiaEllipticalArc)referenceShapes[j];
									isNear = ShapeIntersectionRemoving.IsNearArc(midPoint, arc, beamWidth);
									break;
								}
								}
								if (isNear)
								{
									break;
								}
							}
						}
						if (isNear)
						{
							overlapParams.Add(parameters[i]);
							overlapParams.Add(parameters[i + 1]);
						}
						else
						{
							remainingParams.Add(parameters[i]);
							remainingParams.Add(parameters[i + 1]);
						}
					}
				}
				overlapPieces = ShapeIntersectionRemoving.BuildLinePieces(overlapParams, line);
				if (overlapPieces.Count > 0)
				{
					overlapShapes.AddRange(overlapPieces);
				}
				remainingPieces = ShapeIntersectionRemoving.BuildLinePieces(remainingParams, line);
				if (remainingPieces.Count > 0)
				{
					remainingShapes.AddRange(remainingPieces);
				}
			}
			if (overlapPieces.Count == 0 && remainingPieces.Count == 0)
			{
				remainingShapes.Add(line);
			}
		}

		/// <summary>
		/// Near means a distance strictly below half the beam width, as given by
		/// PointUtil.ShortestDistance from the point to the line's two end points; with beam width
		/// 2, a distance of 0.999 is near and 1.0 is not.
		/// </summary>
		private static bool IsNearLine(LorderiaPoint point, LorderiaLine line, float beamWidth)
		{
			bool result = false;
			float distance = PointUtil.ShortestDistance(point, line.StartPoint, line.EndPoint);
			if (distance < beamWidth / 2f)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Tests every segment, including the closing one of a closed polyline, and stops at the
		/// first that is near.
		/// </summary>
		private static bool IsNearPolyline(LorderiaPoint point, LorderiaPolyline polyline, float beamWidth)
		{
			bool result = false;
			List<LorderiaPoint> vertices = polyline.Vertices;
			int segmentCount = (!polyline.Closed) ? (vertices.Count - 1) : vertices.Count;
			for (int i = 0; i < segmentCount; i++)
			{
				LorderiaPoint segmentStart = vertices[i % vertices.Count];
				LorderiaPoint segmentEnd = vertices[(i + 1) % vertices.Count];
				float distance = PointUtil.ShortestDistance(point, segmentStart, segmentEnd);
				if (distance < beamWidth / 2f)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Explodes arc into polylines at g_tolerance and tests the point against them with
		/// IsNearPolyline.
		/// </summary>
		private static bool IsNearArc(LorderiaPoint point, LorderiaEllipticalArc arc, float beamWidth)
		{
			bool result = false;
			ShapeExplodeResult shapeExplodeResult = ShapeExploder.ExplodeShapes(arc, ExplodeOption.Polylines, false, ShapeIntersectionRemoving.g_tolerance);
			for (int i = 0; i < shapeExplodeResult.ResultShapes.Count; i++)
			{
				LorderiaPolyline explodedPolyline = (LorderiaPolyline)shapeExplodeResult.ResultShapes[i];
				result = ShapeIntersectionRemoving.IsNearPolyline(point, explodedPolyline, beamWidth);
			}
			return result;
		}

		/// <summary>
		/// Makes one line piece per (start, end) pair of t values, each a clone of line with
		/// interpolated end points. A pair that starts where the previous one ended extends the
		/// previous piece instead: pairs [0,0.3], [0.3,0.5], [0.8,1] give pieces from 0 to 0.5 and
		/// from 0.8 to 1.
		/// </summary>
		private static List<LorderiaShape> BuildLinePieces(List<double> parameters, LorderiaLine line)
		{
			List<LorderiaShape> pieces = new List<LorderiaShape>();
			for (int i = 1; i < parameters.Count; i += 2)
			{
				LorderiaLine piece = (LorderiaLine)line.Clone();
				piece.StartPoint = ShapeIntersectionRemoving.Interpolate(parameters[i - 1], line.StartPoint, line.EndPoint);
				piece.EndPoint = ShapeIntersectionRemoving.Interpolate(parameters[i], line.StartPoint, line.EndPoint);
				if (i != 1 && parameters[i - 1] == parameters[i - 2])
				{
					piece.StartPoint.Copy(((LorderiaLine)pieces[pieces.Count - 1]).StartPoint);
					pieces.RemoveAt(pieces.Count - 1);
				}
				pieces.Add(piece);
			}
			return pieces;
		}

		/// <summary>
		/// Returns the point at a parameter angle on the ellipse: (a cos θ, b sin θ), rotated by
		/// the axis angle and moved to the center. For center (0,0), a = 2, b = 1, axis angle π/2
		/// and θ = 0, the result is (0, 2).
		/// </summary>
		private static LorderiaPoint PointOnArc(double angle, LorderiaEllipticalArc arc)
		{
			float axisAngle = arc.AxisAngle;
			LorderiaPoint centerPoint = arc.CenterPoint;
			float majorLength = arc.MajorLength;
			float minorLength = arc.RatioMinorMajor * majorLength;
			double x = (double)centerPoint.X + (double)majorLength * Math.Cos(angle) * Math.Cos((double)axisAngle) - (double)minorLength * Math.Sin(angle) * Math.Sin((double)axisAngle);
			double y = (double)centerPoint.Y + (double)majorLength * Math.Cos(angle) * Math.Sin((double)axisAngle) + (double)minorLength * Math.Sin(angle) * Math.Cos((double)axisAngle);
			return new LorderiaPoint((float)x, (float)y);
		}

		/// <summary>
		/// Interpolates along segment m_segmentIndex, wrapping to vertex 0 for the closing segment;
		/// (2,0.5) is the midpoint of vertices 2 and 3.
		/// </summary>
		private static LorderiaPoint PointOnPolyline(ShapeIntersectionRemoving.SegmentParameter parameter, LorderiaPolyline polyline)
		{
			List<LorderiaPoint> vertices = polyline.Vertices;
			int segmentIndex = parameter.m_segmentIndex;
			return ShapeIntersectionRemoving.Interpolate(parameter.m_parameter, vertices[segmentIndex], vertices[(segmentIndex + 1) % vertices.Count]);
		}

		/// <summary>
		/// Linear interpolation in float X and Y: t = 0.25 from (0,0) to (4,8) gives (1,2). A t
		/// outside [0,1] extrapolates along the line.
		/// </summary>
		private static LorderiaPoint Interpolate(double t, LorderiaPoint startPoint, LorderiaPoint endPoint)
		{
			LorderiaPoint result = new LorderiaPoint();
			result.X = (float)(t * (double)(endPoint.X - startPoint.X)) + startPoint.X;
			result.Y = (float)(t * (double)(endPoint.Y - startPoint.Y)) + startPoint.Y;
			return result;
		}

		/// <summary>
		/// Maps angle into [0, 2π), then shifts it by whole turns so it lies at or after angles[0]
		/// for a positive sweep and at or before it for a negative one. angles[0] must already hold
		/// the arc's start angle, as SplitArcByShapes sets it. With start 6.109 and a positive
		/// sweep, 0.175 becomes 6.458.
		/// </summary>
		private static void AddNormalizedAngle(List<double> angles, double angle, LorderiaEllipticalArc arc)
		{
			double normalized = MathUtil.GetAngleInZeroTo2PI(((float)angle));
			if (arc.SweepAngle >= 0f)
			{
				while (normalized < angles[0])
				{
					normalized += 6.2831853071795862;
				}
				angles.Add(normalized);
			}
			else
			{
				while (normalized > angles[0])
				{
					normalized -= 6.2831853071795862;
				}
				angles.Add(normalized);
			}
		}

		/// <summary>
		/// Public entry point. It returns the kept shapes, appends every removed overlap piece to
		/// overlapShapeList, and adds nothing to or removes nothing from originalShapeList.
		/// beamWidth sets the band, half on each side, within which a later curve counts as
		/// overlapping an earlier one. toleranceAccordingToDrawingSize becomes g_tolerance, and
		/// removePolylineCornerOverlaps chooses whether a polyline's neighbouring segments may
		/// count as overlapping each other.
		/// </summary>
		public static List<LorderiaShape> RemoveIntersection(List<LorderiaShape> originalShapeList, float beamWidth, float toleranceAccordingToDrawingSize, List<LorderiaShape> overlapShapeList, bool removePolylineCornerOverlaps)
		{
			ShapeIntersectionRemoving.g_tolerance = toleranceAccordingToDrawingSize;
			List<LorderiaShape> resultShapes = new List<LorderiaShape>();
			List<LorderiaShape> pendingShapes = new List<LorderiaShape>();
			// Shapes other than lines, polylines and arcs go straight into the result as clones;
			// the curves become the pending list.
			ShapeIntersectionRemoving.SplitShapes(originalShapeList, resultShapes, pendingShapes);
			List<LorderiaShape> splitShapes = new List<LorderiaShape>();
			List<LorderiaShape> currentShapes = new List<LorderiaShape>();
			// First pass: each polyline is replaced in place by the pieces left after removing its
			// self-overlaps, with the overlaps going to overlapShapeList. Lines and arcs produce
			// nothing here and stay as they are.
			for (int i = 0; i < pendingShapes.Count; i++)
			{
				splitShapes.Clear();
				if (pendingShapes[i].ShapeType == LorderiaShapeType.Polyline)
				{
					LorderiaPolyline polyline = (LorderiaPolyline)pendingShapes[i];
					ShapeIntersectionRemoving.RemoveSelfOverlaps(polyline, beamWidth, overlapShapeList, splitShapes, removePolylineCornerOverlaps);
				}
				if (splitShapes.Count > 0)
				{
					pendingShapes.RemoveAt(i);
					pendingShapes.InsertRange(i, splitShapes);
					// Steps past the inserted pieces so the loop's i++ lands on the next original
					// shape; with one piece inserted, i is unchanged. A polyline that yields no
					// remaining piece stays in the list as it was.
					i += splitShapes.Count - 1;
				}
			}
			// Second pass: in each round the first pending curve is kept whole, and every later
			// pending curve is trimmed against it.
			while (pendingShapes.Count > 0)
			{
				currentShapes.Clear();
				currentShapes.Add(pendingShapes[0].Clone());
				// Two separate clones: one serves as the reference for this round, the other is
				// the kept result.
				resultShapes.Add(pendingShapes[0].Clone());
				pendingShapes.RemoveAt(0);
				splitShapes.Clear();
				LorderiaRectangle boundaryRect = new LorderiaRectangle();
				// When the shape reports no boundary, the other pending shapes are left as they
				// are for the next round.
				bool hasBoundary = currentShapes[0].Boundary(boundaryRect);
				if (hasBoundary)
				{
					// Widened by half a beam width on each side, the band that splitting removes.
					boundaryRect.Copy(boundaryRect.LowerLeftPoint.X - beamWidth / 2f, boundaryRect.LowerLeftPoint.Y - beamWidth / 2f, boundaryRect.UpperRightPoint.X + beamWidth / 2f, boundaryRect.UpperRightPoint.Y + beamWidth / 2f);
					for (int i = 0; i < pendingShapes.Count; i++)
					{
						// The bounding rectangle is only a fast pre-filter. Shapes that fail it
						// are copied unchanged.
						if (pendingShapes[i].CrossesOrInsideRectangle(boundaryRect))
						{
							switch (pendingShapes[i].ShapeType)
							{
							case LorderiaShapeType.Line:
							{
								LorderiaLine line = (LorderiaLine)pendingShapes[i];
								ShapeIntersectionRemoving.SplitLineByShapes(line, currentShapes, beamWidth, overlapShapeList, splitShapes);
								break;
							}
							case LorderiaShapeType.Polyline:
							{
								LorderiaPolyline polyline = (LorderiaPolyline)pendingShapes[i];
								ShapeIntersectionRemoving.SplitPolylineByShapes(polyline, currentShapes, beamWidth, overlapShapeList, splitShapes, removePolylineCornerOverlaps);
								break;
							}
							case LorderiaShapeType.EllipticalArc:
							{
								LorderiaEllipticalArc arc = (LorderiaEllipticalArc)pendingShapes[i];
								ShapeIntersectionRemoving.SplitArcByShapes(arc, currentShapes, beamWidth, overlapShapeList, splitShapes);
								break;
							}
							}
						}
						else
						{
							splitShapes.Add(pendingShapes[i]);
						}
					}
					// The pieces, together with the shapes that missed the rectangle, become the
					// next pending list through ShapeUtil.CreateDeepClone.
					pendingShapes = ShapeUtil.CreateDeepClone(splitShapes);
					splitShapes.Clear();
				}
			}
			// Kept shapes in order: the non-curve shapes first, then the curves in the order they
			// were taken from the pending list.
			return resultShapes;
		}
	}
}
