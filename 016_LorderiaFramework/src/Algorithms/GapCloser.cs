/*
 * Joins two open shapes into one by finding which pair of their endpoints lies closest and
 * connecting the shapes there. JoinTwoShapes dispatches on the first shape's type, and each
 * handler then dispatches on the second shape's type, down to pair-specific joiners such as
 * JoinPolylines and JoinPolylineAndPath. Those joiners compare the four endpoint-to-endpoint
 * distances, pick the smallest, and then act on the ClosingOption. ExtendOrTrim first tries a Trim
 * helper with the threshold and falls back to a straight joining segment if the helper returns
 * null. JoinWithLine concatenates the vertices so the gap becomes a segment, and ShiftOneEnd drops
 * the first shape's nearest endpoint so that its neighbour connects directly to the other shape.
 * Null comes back when the inputs cannot be joined or the option matches no branch.
 */
using System;
using System.Collections.Generic;

using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;


namespace Lorderia.Framework.Algorithms {
    /// <summary>
    /// GapCloser provides serveral methods to close the gap between shapes.
    /// </summary>
    public sealed partial class GapCloser {
        /// <summary>
        /// Which ends of two shapes a gap function joins, trims or extends, and in what order.
        /// </summary>
        public enum Gap_Struct {
            /// <summary>
            /// Head and Start name a shape's first vertex, and End names its last. In the Combine
            /// members the first word refers to the first shape given to the trim helper and the
            /// second word to the other shape. For example, JoinPolylines picks Head_End_Combine
            /// when the first polyline's start is closest to the second polyline's end. The joining
            /// code here passes only the four Combine values.
            /// </summary>
            Head_Head_Combine, Head_End_Combine, End_Head_Combine, End_End_Combine,
            EndPoint_Trim, StartPoint_Trim,
            Line_ConnectingStartofDstructure_to_EndofElip_Trim, Line_ConnectingEndofDstructure_to_StartofElip_Trim,
            Start2Start, Start2End, End2Start, End2End,
            FirstDis_ToStart_ToStart, FirstDis_ToEnd_ToEnd, FirstDis_ToStart_ToEnd, FirstDis_ToEnd_ToStart,
            StartPoint, EndPoint, ReverseStartPoint, ReverseEndPoint,
            Start_To_Start, Start_To_End, End_To_End, End_To_Start,
            _startSt, _enSt, _inSt, _outSt,
            ExtendBoth,
            Start_Start, Start_End, End_Start, End_End
        }

        /// <summary>
        /// The private constructor prevents instances; every method here is static and is called
        /// through the class.
        /// </summary>
        private GapCloser() { }

        /// <summary>
        /// A static constructor runs once, before any static member of the class is first used, so
        /// a LicenseValidator is constructed before any join is attempted.
        /// </summary>
        static GapCloser() {
            LicenseValidator lv = new LicenseValidator();
        }

        /// <summary>
        /// Connect the gap between two shapes.
        /// </summary>
        /// <param name="_lorderiaShape1">Shape to be connected.</param>
        /// <param name="_lorderiaShape2">Shape to be connected.</param>
        /// <param name="_gapNum">The thershold of the gap to connect.</param>
        /// <param name="_closeoption">How to close the gap.</param>
        /// <returns>Connected shape, or null when the two cannot be connected.</returns>
        private static LorderiaShape JoinTwoShapes(LorderiaShape _lorderiaShape1, LorderiaShape _lorderiaShape2, float _gapNum, ClosingOption _closeoption) {
            // Dispatches on the first shape's type; each handler dispatches on the second's.
            switch (_lorderiaShape1.ShapeType) {
                // Each cast relies on ShapeType agreeing with the runtime class; a mismatch throws
                // InvalidCastException. A null first shape throws when ShapeType is read.
                case LorderiaShapeType.Polyline:
                    return JoinPolylineWith((LorderiaPolyline)_lorderiaShape1, _lorderiaShape2, _gapNum, _closeoption);
                case LorderiaShapeType.EllipticalArc:
                    return JoinArcWith((LorderiaEllipticalArc)_lorderiaShape1, _lorderiaShape2, _gapNum, _closeoption);
                case LorderiaShapeType.Line:
                    return JoinLineWith((LorderiaLine)_lorderiaShape1, _lorderiaShape2, _gapNum, _closeoption);
                case LorderiaShapeType.Path:
                    return JoinPathWith((LorderiaPath)_lorderiaShape1, _lorderiaShape2, _gapNum, _closeoption);
                case LorderiaShapeType.BezierPath:
                    // The Bezier path handler receives no gap threshold, so _gapNum has no effect
                    // when the first shape is a Bezier path.
                    return JoinBezierPathWith((LorderiaBezierPath)_lorderiaShape1, _lorderiaShape2, _closeoption);
                // Shape types not listed here cannot be joined and yield null, which callers must
                // treat as failure.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Connect the gap between two shapes.
        /// </summary>
        /// <param name="_polyline">Shape to be connected.</param>
        /// <param name="_shape">Shape to be connected.</param>
        /// <param name="_tolerance">The thershold of the gap to connect.</param>
        /// <param name="_closeoption">How to close the gap.</param>
        /// <returns>Connected shape.</returns>
        private static LorderiaShape JoinPolylineWith(LorderiaPolyline _polyline, LorderiaShape _shape, float _tolerance, ClosingOption _closeoption) {
            // The first shape is already known to be a polyline; the runtime type of _shape
            // selects the pair-specific joiner.
            switch (_shape.ShapeType) {
                case LorderiaShapeType.Polyline:
                    // The arguments are swapped here: _shape becomes the first polyline of
                    // JoinPolylines, so its vertices are the ones reversed and, under ShiftOneEnd,
                    // shortened, while _polyline's vertices follow it.
                    return JoinPolylines((LorderiaPolyline)_shape, _polyline, _tolerance, _closeoption);
                case LorderiaShapeType.EllipticalArc:
                    return JoinPolylineAndArc(_polyline, (LorderiaEllipticalArc)_shape, _tolerance, _closeoption);
                case LorderiaShapeType.Line:
                    // The line-and-polyline joiner takes the line first, the reverse of this
                    // method's parameter order.
                    return JoinLineAndPolyline((LorderiaLine)_shape, _polyline, _tolerance, _closeoption);
                case LorderiaShapeType.Path:
                    return JoinPolylineAndPath(_polyline, (LorderiaPath)_shape, _tolerance, _closeoption);
                case LorderiaShapeType.BezierPath:
                    // No tolerance is passed for a Bezier path, matching the dispatch in
                    // JoinTwoShapes.
                    return JoinPolylineAndBezierPath(_polyline, (LorderiaBezierPath)_shape, _closeoption);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Connect the gap between two polylines.
        /// </summary>
        /// <param name="_polyline">Shape to be connected.</param>
        /// <param name="_lorderiaPolyline">Shape to be connected.</param>
        /// <param name="_tolerance">The thershold of the gap to connect.</param>
        /// <param name="_closeoption">How to close the gap.</param>
        /// <returns>Connected shape.</returns>
        private static LorderiaShape JoinPolylines(LorderiaPolyline _polyline, LorderiaPolyline _lorderiaPolyline, float _tolerance, ClosingOption _closeoption) {
            // Only two open polylines with at least two vertices each are joined. This guard also
            // ensures that the RemoveAt calls below always leave at least one vertex of the first
            // polyline. Closed or degenerate input returns null.
            if (_polyline.Vertices.Count > 1 && _lorderiaPolyline.Vertices.Count > 1 && !_polyline.Closed && !_lorderiaPolyline.Closed) {
                LorderiaPoint _startPoint1 = _polyline.Vertices[0];
                LorderiaPoint _endPoint1 = _polyline.Vertices[_polyline.Vertices.Count - 1];
                LorderiaPoint _startPoint2 = _lorderiaPolyline.Vertices[0];
                LorderiaPoint _endPoint2 = _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 1];

                // There is one candidate gap per endpoint pairing. For example, a first polyline
                // (0,0)-(5,0) and a second (6,0)-(9,0) give distances 6, 9, 1 and 4, so distance3
                // (end of the first to start of the second) wins.
                float _distance1 = _startPoint1.DistanceTo(_startPoint2);
                float _distance2 = _startPoint1.DistanceTo(_endPoint2);
                float _distance3 = _endPoint1.DistanceTo(_startPoint2);
                float _distance4 = _endPoint1.DistanceTo(_endPoint2);

                // Exact float equality is sound for the branch tests below because _min is
                // literally one of the four values. On a tie the earliest test wins, in the order
                // start-start, start-end, end-start, end-end.
                float _min = Math.Min(Math.Min(Math.Min(_distance1, _distance2), _distance3), _distance4);

                // _result stays null if the option matches none of the three handled options, and
                // the method then returns null.
                LorderiaPolyline _result = null;

                if (_min == _distance1) {
                    // ExtendOrTrim first tries to meet within the threshold. If TrimPolylines
                    // returns null, the next block falls back to a straight joining segment.
                    if (_closeoption == ClosingOption.ExtendOrTrim) {
                        _result = TrimPolylines(_polyline, _lorderiaPolyline, _tolerance, Gap_Struct.Head_Head_Combine);
                    }
                    if ((_closeoption == ClosingOption.JoinWithLine) || (_result == null && _closeoption == ClosingOption.ExtendOrTrim)) {
                        // For a start-start join the first polyline is reversed so that its start
                        // A0 sits at the tail, and then B0..Bm follow. For A0,A1,A2 the result is
                        // A2,A1,A0,B0,..., so the gap from A0 to B0 becomes a segment.
                        _result = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);

                        _result.Vertices.AddRange(PointUtil.CreateClone(_polyline.Vertices));
                        _result.Vertices.Reverse();


                        // When the two starts coincide, the reversed tail A0 is dropped so the
                        // shared point appears only once, carried by B0.
                        if (_distance1 == 0) {
                            _result.Vertices.RemoveAt(_result.Vertices.Count - 1);
                        }
                        _result.Vertices.AddRange(PointUtil.CreateClone(_lorderiaPolyline.Vertices));

                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd) {
                        // ShiftOneEnd removes A0 whatever the distance, so A1 connects directly to
                        // B0 and the first polyline's end moves onto the second polyline's start.
                        _result = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_polyline.Vertices));
                        _result.Vertices.Reverse();
                        _result.Vertices.RemoveAt(_result.Vertices.Count - 1);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_lorderiaPolyline.Vertices));
                    }



                }
                else if (_min == _distance2) {
                    if (_closeoption == ClosingOption.ExtendOrTrim) {
                        _result = TrimPolylines(_polyline, _lorderiaPolyline, _tolerance, Gap_Struct.Head_End_Combine);
                    }
                    if ((_closeoption == ClosingOption.JoinWithLine) || (_result == null && _closeoption == ClosingOption.ExtendOrTrim)) {
                        // For a start-end join, An..A0 is followed by the second polyline reversed
                        // (Bm..B0), so A0 meets Bm and the combined line runs from An to B0.
                        _result = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_polyline.Vertices));
                        _result.Vertices.Reverse();

                        // When A0 and Bm coincide, A0 is removed from the tail of the reversed
                        // list.
                        if (_distance2 == 0) {
                            _result.Vertices.RemoveAt(_result.Vertices.Count - 1);
                        }
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_lorderiaPolyline.Vertices);
                        _temp.Reverse();
                        _result.Vertices.AddRange(_temp);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd) {
                        // A0 is removed, so A1 runs straight to Bm.
                        _result = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_polyline.Vertices));
                        _result.Vertices.Reverse();
                        _result.Vertices.RemoveAt(_result.Vertices.Count - 1);
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_lorderiaPolyline.Vertices);
                        _temp.Reverse();
                        _result.Vertices.AddRange(_temp);
                    }

                }
                else if (_min == _distance3) {
                    if (_closeoption == ClosingOption.ExtendOrTrim) {
                        _result = TrimPolylines(_polyline, _lorderiaPolyline, _tolerance, Gap_Struct.End_Head_Combine);
                    }
                    if ((_closeoption == ClosingOption.JoinWithLine) || (_result == null && _closeoption == ClosingOption.ExtendOrTrim)) {
                        // An end-start join needs no reversal: A0..An followed by B0..Bm joins An
                        // to B0.
                        _result = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_polyline.Vertices));


                        // When An lies on B0, An is removed so the point is kept only once.
                        if (_distance3 == 0) {
                            _result.Vertices.RemoveAt(_result.Vertices.Count - 1);
                        }
                        _result.Vertices.AddRange(PointUtil.CreateClone(_lorderiaPolyline.Vertices));
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd) {
                        _result = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_polyline.Vertices));
                        // ShiftOneEnd drops An, so the vertex before it meets B0 directly.
                        _result.Vertices.RemoveAt(_result.Vertices.Count - 1);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_lorderiaPolyline.Vertices));
                    }
                }
                else if (_min == _distance4) {
                    if (_closeoption == ClosingOption.ExtendOrTrim) {
                        _result = TrimPolylines(_polyline, _lorderiaPolyline, _tolerance, Gap_Struct.End_End_Combine);
                    }
                    if ((_closeoption == ClosingOption.JoinWithLine) || (_result == null && _closeoption == ClosingOption.ExtendOrTrim)) {
                        // An end-end join is built from the front. The first polyline is reversed
                        // to An..A0, and the second is inserted before it, giving B0..Bm,An..A0,
                        // so Bm meets An.
                        _result = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_polyline.Vertices));
                        _result.Vertices.Reverse();

                        if (_distance4 == 0) {
                            // After the reversal An sits at index 0, so a coincident An is removed
                            // from the front rather than the back.
                            _result.Vertices.RemoveAt(0);
                        }
                        _result.Vertices.InsertRange(0, PointUtil.CreateClone(_lorderiaPolyline.Vertices));
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd) {
                        _result = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        _result.Vertices.AddRange(PointUtil.CreateClone(_polyline.Vertices));
                        _result.Vertices.Reverse();
                        // Removing index 0 drops An, so the vertex that preceded An in the first
                        // polyline connects to Bm.
                        _result.Vertices.RemoveAt(0);
                        _result.Vertices.InsertRange(0, PointUtil.CreateClone(_lorderiaPolyline.Vertices));
                    }
                }
                // JoinPolylines only reads the inputs' vertex lists; the joined vertices go into a
                // polyline built by ShapeFactory, or come from TrimPolylines.
                return _result;

            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Connect the gap between a polyline and a path.
        /// </summary>
        /// <param name="_lorderiaPoline">Shape to be connected.</param>
        /// <param name="_lorderiaPath">Shape to be connected.</param>
        /// <param name="_tolerance">The thershold of the gap to connect.</param>
        /// <param name="_closeoption">How to close the gap.</param>
        /// <returns>Connected shape.</returns>
        private static LorderiaShape JoinPolylineAndPath(LorderiaPolyline _lorderiaPoline, LorderiaPath _lorderiaPath, float _tolerance, ClosingOption _closeoption) {
            // _pointlist1 is the polyline's own vertex list. It is only read here, and every edit
            // goes to the list _temp taken from PointUtil.CreateClone.
            List<LorderiaPoint> _pointlist1 = _lorderiaPoline.Vertices;
            LorderiaPath _returnvaluse = null;
            // pointlist gathers vertices for a new PolylineSubpath when the subpath at the joined
            // end is not a polyline; at most one branch fills it per call.
            List<LorderiaPoint> pointlist = new List<LorderiaPoint>();
            // The guard needs at least one subpath and one vertex. A one-vertex polyline passes,
            // and its start and end are then the same point.
            if (_lorderiaPath.SubpathList.Count > 0 && _pointlist1.Count > 0) {
                // The path's endpoints are its stored start point and the end point of its final
                // subpath.
                LorderiaPoint _start = _lorderiaPath.StartPointOfPath;
                LorderiaPoint _end = _lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathEndPoint;
                float distance1 = _pointlist1[0].DistanceTo(_start);
                float distance2 = _pointlist1[0].DistanceTo(_end);
                float distance3 = _pointlist1[_pointlist1.Count - 1].DistanceTo(_start);
                float distance4 = _pointlist1[_pointlist1.Count - 1].DistanceTo(_end);
                // Selection works as in JoinPolylines. Below, P0..Pn are the polyline's vertices,
                // S is the path start and E is the path end; ties go to the earliest test.
                float _min = Math.Min(Math.Min(Math.Min(distance1, distance2), distance3), distance4);
                if (_min == distance1) {
                    if (_closeoption == ClosingOption.ExtendOrTrim) {
                        _returnvaluse = TrimPolylineAndPath(_lorderiaPoline, _lorderiaPath, _tolerance, Gap_Struct.Head_Head_Combine);
                    }
                    // A start-start join works on the result of _lorderiaPath.Clone(). If the
                    // first subpath is a polyline, the reversed vertices Pn..P0 go in front of its
                    // vertices so that P0 links to S. Otherwise a new polyline subpath Pn..P0,S is
                    // inserted ahead, ending at S so that it meets the next subpath.
                    if ((_closeoption == ClosingOption.JoinWithLine) || (_returnvaluse == null && _closeoption == ClosingOption.ExtendOrTrim)) {
                        _returnvaluse = (LorderiaPath)_lorderiaPath.Clone();
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_pointlist1);
                        if (_returnvaluse.SubpathList[0].SubpathType == SubpathType.Polyline) {
                            // The subpath's shape is fetched, extended and then written back
                            // through SetShape.
                            LorderiaPolyline _abc = (LorderiaPolyline)GetSubpathShape(_returnvaluse, 0);
                            _temp.Reverse();
                            _abc.Vertices.InsertRange(0, _temp);
                            _returnvaluse.SubpathList[0].SetShape(_abc);
                            // StartPointOfPath is reset whenever vertices are placed at the front
                            // of the path; here it becomes Pn, the new first vertex.
                            _returnvaluse.StartPointOfPath = _abc.Vertices[0].Clone2D();
                        }
                        else {
                            _temp.Reverse();
                            pointlist.AddRange(_temp);
                            pointlist.Add(_start.Clone2D());
                            PolylineSubpath _abc = new PolylineSubpath(pointlist);
                            _returnvaluse.SubpathList.Insert(0, _abc);
                            _returnvaluse.StartPointOfPath = pointlist[0].Clone2D();
                        }

                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd) {
                        // ShiftOneEnd removes P0 before the reversal, so P1 connects directly to
                        // S. For a one-vertex polyline nothing is added to a polyline subpath, and
                        // otherwise the new subpath holds only S.
                        _returnvaluse = (LorderiaPath)_lorderiaPath.Clone();
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_pointlist1);
                        if (_returnvaluse.SubpathList[0].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _abc = (LorderiaPolyline)GetSubpathShape(_returnvaluse, 0);
                            _temp.RemoveAt(0);
                            _temp.Reverse();
                            _abc.Vertices.InsertRange(0, _temp);
                            _returnvaluse.SubpathList[0].SetShape(_abc);
                            _returnvaluse.StartPointOfPath = _abc.Vertices[0].Clone2D();
                        }
                        else {
                            _temp.RemoveAt(0);
                            _temp.Reverse();
                            pointlist.AddRange(_temp);
                            pointlist.Add(_start.Clone2D());
                            PolylineSubpath _abc = new PolylineSubpath(pointlist);
                            _returnvaluse.SubpathList.Insert(0, _abc);
                            _returnvaluse.StartPointOfPath = pointlist[0].Clone2D();
                        }

                    }

                }
                else if (_min == distance2) {
                    if (_closeoption == ClosingOption.ExtendOrTrim) {
                        _returnvaluse = TrimPolylineAndPath(_lorderiaPoline, _lorderiaPath, _tolerance, Gap_Struct.Head_End_Combine);
                    }
                    if ((_closeoption == ClosingOption.JoinWithLine) || (_returnvaluse == null && _closeoption == ClosingOption.ExtendOrTrim)) {
                        // A start-end join appends P0..Pn after E, either by extending the last
                        // polyline subpath or by adding a new subpath E,P0..Pn. StartPointOfPath
                        // stays as it was because the front of the path is unchanged.
                        _returnvaluse = (LorderiaPath)_lorderiaPath.Clone();
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_pointlist1);
                        if (_returnvaluse.SubpathList[_returnvaluse.SubpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _abc = (LorderiaPolyline)GetSubpathShape(_returnvaluse, _returnvaluse.SubpathList.Count - 1);
                            _abc.Vertices.AddRange(_temp);
                            _returnvaluse.SubpathList[_returnvaluse.SubpathList.Count - 1].SetShape(_abc);
                        }
                        else {
                            pointlist.Add(_end.Clone2D());
                            pointlist.AddRange(_temp);
                            PolylineSubpath _abc = new PolylineSubpath(pointlist);
                            _returnvaluse.SubpathList.Add(_abc);
                        }

                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd) {
                        // ShiftOneEnd drops P0, so P1 follows E directly.
                        _returnvaluse = (LorderiaPath)_lorderiaPath.Clone();
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_pointlist1);
                        if (_returnvaluse.SubpathList[_returnvaluse.SubpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _abc = (LorderiaPolyline)GetSubpathShape(_returnvaluse, _returnvaluse.SubpathList.Count - 1);
                            _temp.RemoveAt(0);
                            _abc.Vertices.AddRange(_temp);
                            _returnvaluse.SubpathList[_returnvaluse.SubpathList.Count - 1].SetShape(_abc);
                        }
                        else {
                            pointlist.Add(_end.Clone2D());
                            _temp.RemoveAt(0);
                            pointlist.AddRange(_temp);
                            PolylineSubpath _abc = new PolylineSubpath(pointlist);
                            _returnvaluse.SubpathList.Add(_abc);
                        }

                    }
                }

                else if (_min == distance3) {
                    if (_closeoption == ClosingOption.ExtendOrTrim) {
                        _returnvaluse = TrimPolylineAndPath(_lorderiaPoline, _lorderiaPath, _tolerance, Gap_Struct.End_Head_Combine);
                    }
                    if ((_closeoption == ClosingOption.JoinWithLine) || (_returnvaluse == null && _closeoption == ClosingOption.ExtendOrTrim)) {
                        // An end-start join puts P0..Pn in front, with Pn linking to S. This
                        // happens either inside the first polyline subpath or as a new first
                        // subpath P0..Pn,S, and the path start becomes P0.
                        _returnvaluse = (LorderiaPath)_lorderiaPath.Clone();
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_pointlist1);
                        if (_returnvaluse.SubpathList[0].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _abc = (LorderiaPolyline)GetSubpathShape(_returnvaluse, 0);
                            _abc.Vertices.InsertRange(0, _temp);
                            _returnvaluse.SubpathList[0].SetShape(_abc);
                            _returnvaluse.StartPointOfPath = _abc.Vertices[0].Clone2D();
                        }
                        else {
                            pointlist.AddRange(_temp);
                            pointlist.Add(_start.Clone2D());
                            PolylineSubpath _abc = new PolylineSubpath(pointlist);
                            _returnvaluse.SubpathList.Insert(0, _abc);
                            _returnvaluse.StartPointOfPath = pointlist[0].Clone2D();
                        }


                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd) {
                        // ShiftOneEnd drops Pn, the polyline's last vertex, so the vertex before
                        // it links to S.
                        _returnvaluse = (LorderiaPath)_lorderiaPath.Clone();
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_pointlist1);
                        if (_returnvaluse.SubpathList[0].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _abc = (LorderiaPolyline)GetSubpathShape(_returnvaluse, 0);
                            _temp.RemoveAt(_temp.Count - 1);
                            _abc.Vertices.InsertRange(0, _temp);
                            _returnvaluse.SubpathList[0].SetShape(_abc);
                            _returnvaluse.StartPointOfPath = _abc.Vertices[0].Clone2D();
                        }
                        else {
                            _temp.RemoveAt(_temp.Count - 1);
                            pointlist.AddRange(_temp);
                            pointlist.Add(_start.Clone2D());
                            PolylineSubpath _abc = new PolylineSubpath(pointlist);
                            _returnvaluse.SubpathList.Insert(0, _abc);
                            _returnvaluse.StartPointOfPath = pointlist[0].Clone2D();
                        }

                    }
                }

                else if (_min == distance4) {
                    if (_closeoption == ClosingOption.ExtendOrTrim) {
                        _returnvaluse = TrimPolylineAndPath(_lorderiaPoline, _lorderiaPath, _tolerance, Gap_Struct.End_End_Combine);
                    }
                    if ((_closeoption == ClosingOption.JoinWithLine) || (_returnvaluse == null && _closeoption == ClosingOption.ExtendOrTrim)) {
                        // An end-end join appends the reversed polyline Pn..P0 after E, so Pn
                        // links to E and the path now ends at P0.
                        _returnvaluse = (LorderiaPath)_lorderiaPath.Clone();
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_pointlist1);
                        if (_returnvaluse.SubpathList[_returnvaluse.SubpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _abc = (LorderiaPolyline)GetSubpathShape(_returnvaluse, _returnvaluse.SubpathList.Count - 1);
                            _temp.Reverse();
                            _abc.Vertices.AddRange(_temp);
                            _returnvaluse.SubpathList[_returnvaluse.SubpathList.Count - 1].SetShape(_abc);
                        }
                        else {
                            pointlist.Add(_end.Clone2D());
                            _temp.Reverse();
                            pointlist.AddRange(_temp);
                            PolylineSubpath _abc = new PolylineSubpath(pointlist);
                            _returnvaluse.SubpathList.Add(_abc);
                        }


                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd) {
                        // ShiftOneEnd removes Pn before the reversal, which leaves the remaining
                        // vertices running back to P0 after E.
                        _returnvaluse = (LorderiaPath)_lorderiaPath.Clone();
                        List<LorderiaPoint> _temp = PointUtil.CreateClone(_pointlist1);
                        if (_returnvaluse.SubpathList[_returnvaluse.SubpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _abc = (LorderiaPolyline)GetSubpathShape(_returnvaluse, _returnvaluse.SubpathList.Count - 1);
                            _temp.RemoveAt(_temp.Count - 1);
                            _temp.Reverse();
                            _abc.Vertices.AddRange(_temp);
                            _returnvaluse.SubpathList[_returnvaluse.SubpathList.Count - 1].SetShape(_abc);
                        }
                        else {
                            pointlist.Add(_end.Clone2D());
                            _temp.RemoveAt(_temp.Count - 1);
                            _temp.Reverse();
                            pointlist.AddRange(_temp);
                            PolylineSubpath _abc = new PolylineSubpath(pointlist);
                            _returnvaluse.SubpathList.Add(_abc);
                        }

                    }
                }


            }
            // The result is null when the guard fails or the option matches no branch. Otherwise
            // it is the extended clone of the path or the result of TrimPolylineAndPath.
            return _returnvaluse;
        }
    }
}
