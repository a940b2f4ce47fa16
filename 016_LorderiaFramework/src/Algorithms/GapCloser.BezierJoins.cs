/*
 * Joins an open Bezier path to a path, or to a second Bezier path, into one new LorderiaPath. Both
 * join methods compare the four distances between the two shapes' end points and take the closest
 * pair, with ties going to the first match in the order d1, d2, d3, d4. They then order the pieces
 * so the result runs through that pair, using ReverseBezierPath where a curve must run the other
 * way. JoinWithLine and ExtendOrTrim close the gap with a straight polyline piece, while
 * ShiftOneEnd moves one curve end with Copy and adds no connector. No tolerance is checked, so a
 * gap of any size is joined. JoinArcWith picks the join routine for an elliptical arc and another
 * shape by that shape's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    public sealed partial class GapCloser
    {
        /// <summary>
        /// Returns a new path or null. The inputs' subpath list and control point list are not
        /// modified, because subpaths are cloned and curves are cloned or passed through
        /// ReverseBezierPath before any Copy. Each of the four endpoint cases has its own block, so
        /// a change to one case usually has to be mirrored in the others.
        /// </summary>
        private static LorderiaShape JoinBezierPathAndPath(LorderiaBezierPath _lorderiaBezierPath, LorderiaPath _lorderiaPaht, ClosingOption _closeoption)
        {
            // This is the input's own list. Only its first and last entries are read, and any
            // point placed into the result goes through Clone2D rather than being inserted
            // directly.
            IList<LorderiaPoint> _cpList = _lorderiaBezierPath.ControlPoints;
            LorderiaPath _newPath;
            // Holds the two vertices of the straight connector when the path's touching subpath is
            // not a polyline that can be extended instead.
            List<LorderiaPoint> _newPolyVertex = new List<LorderiaPoint>();

            // An empty subpath list or a curve with no control points skips every branch and
            // returns null.
            if (_lorderiaPaht.SubpathList.Count > 0 && _cpList.Count > 0)
            {
                LorderiaPoint _cPT1 = _cpList[0];
                LorderiaPoint _cPT2 = _cpList[_cpList.Count - 1];
                LorderiaPoint _lorderiaPathStartPt = _lorderiaPaht.StartPointOfPath;
                // The path's end is taken from its last subpath, while its start comes from
                // StartPointOfPath. An edit to how a path stores its ends has to keep both sources
                // in step.
                LorderiaPoint _lorderiaPathEndPt = _lorderiaPaht.SubpathList[_lorderiaPaht.SubpathList.Count - 1].SubpathEndPoint;
                List<Subpath> _newSubpathList = new List<Subpath>();
                // The result is built on a new list of cloned entries, so Insert, Add and SetShape
                // below act on the clones and not on the input's own subpath entries.
                for (int i = 0; i < _lorderiaPaht.SubpathList.Count; i++)
                {
                    _newSubpathList.Add(_lorderiaPaht.SubpathList[i].Clone());
                }
                // d1 is curve start to path start, d2 is curve start to path end, d3 is curve end
                // to path start and d4 is curve end to path end. For example, with d1 = 5, d2 = 2,
                // d3 = 8 and d4 = 2 the minimum is 2, and the d2 branch runs because it is tested
                // before d4.
                float _d1 = _cPT1.DistanceTo(_lorderiaPathStartPt);
                float _d2 = _cPT1.DistanceTo(_lorderiaPathEndPt);
                float _d3 = _cPT2.DistanceTo(_lorderiaPathStartPt);
                float _d4 = _cPT2.DistanceTo(_lorderiaPathEndPt);
                // If any distance is NaN, Math.Min yields NaN, no equality test below matches, and
                // the method returns null.
                float _min = Math.Min(Math.Min(Math.Min(_d1, _d2), _d3), _d4);
                // d1 is the smallest, so the curve's first point meets the path's start. The curve
                // is placed in front of the path and must end at _cPT1, so it is processed by
                // ReverseBezierPath and the result begins at _cPT2.
                if (_min == _d1)
                {
                    // JoinWithLine and ExtendOrTrim share identical code here.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierPath = ReverseBezierPath(_lorderiaBezierPath);
                        List<Subpath> _galList = SubpathsFromControlPoints(_newBezierPath);//BPath转化为Subpath
                        // When the path begins with a polyline, _cPT1 is put in front of that
                        // polyline's vertices, so no extra connector subpath is made.
                        if (_lorderiaPaht.SubpathList[0].SubpathType == SubpathType.Polyline)
                        {
                            // The cast relies on the SubpathType check above. The edited polyline
                            // is written back into the cloned first entry with SetShape.
                            LorderiaPolyline _newPlyine = (LorderiaPolyline)GetSubpathShape(_lorderiaPaht, 0);
                            _newPlyine.Vertices.Insert(0, _cPT1.Clone2D());
                            _newSubpathList[0].SetShape(_newPlyine);
                            // The curve's subpaths are inserted at index 0 after the polyline is
                            // edited, so the final order is curve first, then the extended
                            // polyline, then the rest of the path.
                            _newSubpathList.InsertRange(0, _galList);
                        }
                        else
                        {
                            // The connector runs from _cPT1 to the path start. It is inserted at
                            // index 0 first, and the curve subpaths are then inserted ahead of it.
                            // Swapping these two inserts would put the connector before the curve.
                            _newPolyVertex.Add(_cPT1.Clone2D());
                            _newPolyVertex.Add(_lorderiaPathStartPt.Clone2D());
                            PolylineSubpath _newSubpathPolyline = new PolylineSubpath(_newPolyVertex);
                            _newSubpathList.Insert(0, _newSubpathPolyline);
                            _newSubpathList.InsertRange(0, _galList);
                        }

                        // The start point is set before AddSubpaths. It is _cPT2 because the
                        // processed curve begins at the input curve's far end.
                        _newPath.StartPointOfPath = _cPT2.Clone2D();
                        _newPath.AddSubpaths(_newSubpathList);
                        return _newPath;
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd adds no connector. The processed curve's last control point
                        // is moved onto the path start before its subpaths are built, so the curve
                        // bends to meet the path and the path's subpaths stay as cloned.
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierPath = ReverseBezierPath(_lorderiaBezierPath);
                        _newBezierPath.ControlPoints[_newBezierPath.ControlPoints.Count - 1].Copy(_lorderiaPathStartPt);//将第一段圆弧曲线的终点强制平移
                        List<Subpath> _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathList.InsertRange(0, _galList);
                        _newPath.StartPointOfPath = _cPT2.Clone2D();
                        _newPath.AddSubpaths(_newSubpathList);
                        return _newPath;
                    }

                }
                else if (_min == _d2)
                {
                    // Here the path comes first and the curve follows in its own order as a clone,
                    // because the curve's first point meets the path's end.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        List<Subpath> _galList = SubpathsFromControlPoints(_newBezierPath);
                        // When the path ends with a polyline, _cPT1 is appended to that polyline,
                        // and the curve subpaths then go after it.
                        if (_lorderiaPaht.SubpathList[_lorderiaPaht.SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline _newPlyine = (LorderiaPolyline)GetSubpathShape(_lorderiaPaht, _lorderiaPaht.SubpathList.Count - 1);
                            _newPlyine.Vertices.Add(_cPT1.Clone2D());
                            _newSubpathList[_newSubpathList.Count - 1].SetShape(_newPlyine);
                            _newSubpathList.AddRange(_galList);
                        }
                        else
                        {
                            // Otherwise a two-vertex connector from the path end to _cPT1 is
                            // appended, followed by the curve subpaths.
                            _newPolyVertex.Add(_lorderiaPathEndPt.Clone2D());
                            _newPolyVertex.Add(_cPT1.Clone2D());
                            PolylineSubpath _newSubpathPolyline = new PolylineSubpath(_newPolyVertex);
                            _newSubpathList.Add(_newSubpathPolyline);
                            _newSubpathList.AddRange(_galList);
                        }

                        // The result keeps the input path's start, because the path's subpaths
                        // lead.
                        _newPath.StartPointOfPath = _lorderiaPathStartPt.Clone2D();
                        _newPath.AddSubpaths(_newSubpathList);
                        return _newPath;
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // In the d2 ShiftOneEnd case the joined path starts at the input path's
                        // start and has no connector, only the curve with its first point moved.
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        // The curve's first control point is moved onto the path end. This change
                        // is made before SubpathsFromControlPoints so that the subpaths it produces carry the
                        // moved point.
                        _newBezierPath.ControlPoints[0].Copy(_lorderiaPathEndPt);
                        List<Subpath> _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathList.AddRange(_galList);
                        _newPath.StartPointOfPath = _lorderiaPathStartPt.Clone2D();
                        _newPath.AddSubpaths(_newSubpathList);
                        return _newPath;
                    }

                }
                else if (_min == _d3)
                {
                    // The curve's last point meets the path start, so the cloned curve stays in
                    // its own order and is placed ahead of the path. The result starts at _cPT1.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        List<Subpath> _galList = SubpathsFromControlPoints(_newBezierPath);
                        if (_lorderiaPaht.SubpathList[0].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline _newPlyine = (LorderiaPolyline)GetSubpathShape(_lorderiaPaht, 0);
                            // _cPT2 goes in front of the first polyline's vertices, so that
                            // polyline begins where the curve ends.
                            _newPlyine.Vertices.Insert(0, _cPT2.Clone2D());
                            _newSubpathList[0].SetShape(_newPlyine);
                            _newSubpathList.InsertRange(0, _galList);
                        }
                        else
                        {
                            // The connector runs from the curve end _cPT2 to the path start. As in
                            // the d1 branch, it is inserted before the curve subpaths are put in
                            // front of it.
                            _newPolyVertex.Add(_cPT2.Clone2D());
                            _newPolyVertex.Add(_lorderiaPathStartPt.Clone2D());
                            PolylineSubpath _newSubpathPolyline = new PolylineSubpath(_newPolyVertex);
                            _newSubpathList.Insert(0, _newSubpathPolyline);
                            _newSubpathList.InsertRange(0, _galList);
                        }
                        _newPath.StartPointOfPath = _cPT1.Clone2D();
                        _newPath.AddSubpaths(_newSubpathList);
                        return _newPath;
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        // Here SubpathsFromControlPoints runs before the control point is moved, unlike the d1
                        // branch. Whether the Copy on the next line reaches _galList therefore
                        // depends on whether SubpathsFromControlPoints shares those point objects.
                        List<Subpath> _galList = SubpathsFromControlPoints(_newBezierPath);
                        // The moved point is the clone's last control point, the end that touches
                        // the path start.
                        _newBezierPath.ControlPoints[_newBezierPath.ControlPoints.Count - 1].Copy(_lorderiaPathStartPt);
                        // The curve subpaths lead the cloned path subpaths, with no connector
                        // between them.
                        _newSubpathList.InsertRange(0, _galList);
                        _newPath.StartPointOfPath = _cPT1.Clone2D();
                        _newPath.AddSubpaths(_newSubpathList);
                        return _newPath;
                    }

                }
                else if (_min == _d4)
                {
                    // Both last points meet, so the curve is passed through ReverseBezierPath and
                    // appended after the path, joined at the path end by the polyline edit or the
                    // connector.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierPath = ReverseBezierPath(_lorderiaBezierPath);
                        List<Subpath> _galList = SubpathsFromControlPoints(_newBezierPath);
                        if (_lorderiaPaht.SubpathList[_lorderiaPaht.SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline _newPlyine = (LorderiaPolyline)GetSubpathShape(_lorderiaPaht, _lorderiaPaht.SubpathList.Count - 1);
                            // _cPT2 is appended because it is the input curve's end, which touches
                            // the path end.
                            _newPlyine.Vertices.Add(_cPT2.Clone2D());
                            _newSubpathList[_newSubpathList.Count - 1].SetShape(_newPlyine);
                            _newSubpathList.AddRange(_galList);
                        }
                        else
                        {
                            // The connector runs from the path end to _cPT2, and the processed
                            // curve follows it.
                            _newPolyVertex.Add(_lorderiaPathEndPt.Clone2D());
                            _newPolyVertex.Add(_cPT2.Clone2D());
                            PolylineSubpath _newSubpathPolyline = new PolylineSubpath(_newPolyVertex);
                            _newSubpathList.Add(_newSubpathPolyline);
                            _newSubpathList.AddRange(_galList);
                        }
                        _newPath.StartPointOfPath = _lorderiaPathStartPt.Clone2D();
                        _newPath.AddSubpaths(_newSubpathList);
                        return _newPath;
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierPath = ReverseBezierPath(_lorderiaBezierPath);
                        // SubpathsFromControlPoints is called before ControlPoints[0] is moved, the same order
                        // as in the d3 shift branch.
                        List<Subpath> _galList = SubpathsFromControlPoints(_newBezierPath);
                        // This moves the processed curve's first control point onto the path end,
                        // the point where it is appended.
                        _newBezierPath.ControlPoints[0].Copy(_lorderiaPathEndPt);
                        _newSubpathList.AddRange(_galList);
                        _newPath.StartPointOfPath = _lorderiaPathStartPt.Clone2D();
                        _newPath.AddSubpaths(_newSubpathList);
                        return _newPath;
                    }
                }
            }
            // Reached when the guard fails, or when the option is none of JoinWithLine,
            // ExtendOrTrim and ShiftOneEnd.
            return null;
        }

        /// <summary>
        /// Joins two Bezier paths into one new path and returns null when either has no control
        /// points or the option matches no branch. It uses the same four-case endpoint choice as
        /// JoinBezierPathAndPath, with _cPT1 and _cPT2 as the first curve's ends and _cPT3 and
        /// _cPT4 as the second's.
        /// </summary>
        private static LorderiaShape JoinBezierPaths(LorderiaBezierPath _lorderiaBezierPath, LorderiaBezierPath _lorderiaBezierPath1, ClosingOption _closeoption)
        {
            // Stays null unless one of the option branches below runs.
            LorderiaPath _newPath = null;
            IList<LorderiaPoint> _cpList = _lorderiaBezierPath.ControlPoints;
            IList<LorderiaPoint> _cpList1 = _lorderiaBezierPath1.ControlPoints;
            if (_cpList.Count > 0 && _cpList1.Count > 0)
            {
                LorderiaPoint _cPT1 = _cpList[0];
                LorderiaPoint _cPT2 = _cpList[_cpList.Count - 1];
                LorderiaPoint _cPT3 = _cpList1[0];
                LorderiaPoint _cPT4 = _cpList1[_cpList1.Count - 1];
                // d1 is first start to second start, d2 is first start to second end, d3 is first
                // end to second start and d4 is first end to second end.
                float _d1 = _cPT1.DistanceTo(_cPT3);
                float _d2 = _cPT1.DistanceTo(_cPT4);
                float _d3 = _cPT2.DistanceTo(_cPT3);
                float _d4 = _cPT2.DistanceTo(_cPT4);
                // Ties go to the first match in the order d1, d2, d3, d4, the same as in
                // JoinBezierPathAndPath.
                float _min = Math.Min(Math.Min(Math.Min(_d1, _d2), _d3), _d4);
                // These locals are shared by all branches. Each branch runs at most once, so the
                // connector list gets exactly two vertices.
                List<LorderiaPoint> _newPolyVertex = new List<LorderiaPoint>();
                List<Subpath> _newSubpathlist = new List<Subpath>();
                LorderiaBezierPath _newBezierPath;
                List<Subpath> _galList;
                // The two first points meet. The first curve goes through ReverseBezierPath, then
                // comes the connector from _cPT1 to _cPT3, then the second curve in its own order.
                // The result starts at _cPT2.
                if (_min == _d1)
                {
                    // The checks are written in the other order than in JoinBezierPathAndPath, but
                    // this has no effect because both options take the same code.
                    if (_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.JoinWithLine)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        _newBezierPath = ReverseBezierPath(_lorderiaBezierPath);
                        _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathlist.AddRange(_galList);
                        _newPolyVertex.Add(_cPT1.Clone2D());
                        _newPolyVertex.Add(_cPT3.Clone2D());
                        PolylineSubpath _newSubpathPolyline = new PolylineSubpath(_newPolyVertex);
                        _newSubpathlist.Add(_newSubpathPolyline);
                        // The second curve is cloned so that its subpaths are built from a copy
                        // and not from the input object.
                        LorderiaBezierPath _newBezierpath1 = (LorderiaBezierPath)_lorderiaBezierPath1.Clone();
                        List<Subpath> _gapList1 = SubpathsFromControlPoints(_newBezierpath1);
                        _newSubpathlist.AddRange(_gapList1);
                        // The start point is the original control point object, not a Clone2D copy
                        // as in JoinBezierPathAndPath, so this path may share it with the input.
                        _newPath.StartPointOfPath = _cPT2;
                        _newPath.AddSubpaths(_newSubpathlist);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd adds no connector subpath. One curve end is moved instead.
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        _newBezierPath = ReverseBezierPath(_lorderiaBezierPath);
                        _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathlist.AddRange(_galList);
                        LorderiaBezierPath _newBezierpath1 = (LorderiaBezierPath)_lorderiaBezierPath1.Clone();
                        // The second curve's first point is set to the last control point of the
                        // processed first curve. This is done before SubpathsFromControlPoints so that the
                        // second curve's subpaths start exactly where the first curve ends.
                        _newBezierpath1.ControlPoints[0].Copy(_newBezierPath.ControlPoints[_newBezierPath.ControlPoints.Count - 1]);
                        List<Subpath> _gapList1 = SubpathsFromControlPoints(_newBezierpath1);
                        _newSubpathlist.AddRange(_gapList1);
                        _newPath.StartPointOfPath = _cPT2;
                        _newPath.AddSubpaths(_newSubpathlist);
                    }

                }
                else if (_min == _d2)
                {
                    // The first curve's start meets the second curve's end, so the second curve
                    // leads in its own order. Then comes the connector from _cPT4 to _cPT1, then
                    // the first curve cloned. The result starts at _cPT3.
                    if (_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.JoinWithLine)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath _newBezierpath1 = (LorderiaBezierPath)_lorderiaBezierPath1.Clone();
                        List<Subpath> _gapList1 = SubpathsFromControlPoints(_newBezierpath1);
                        _newSubpathlist.AddRange(_gapList1);
                        _newPolyVertex.Add(_cPT4.Clone2D());
                        _newPolyVertex.Add(_cPT1.Clone2D());
                        PolylineSubpath _newSubpathPolyline = new PolylineSubpath(_newPolyVertex);
                        _newSubpathlist.Add(_newSubpathPolyline);
                        _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathlist.AddRange(_galList);
                        // As in the d1 branch, this is the input's own control point object and
                        // not a Clone2D copy.
                        _newPath.StartPointOfPath = _cPT3;
                        _newPath.AddSubpaths(_newSubpathlist);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // In this case the first input curve is the one whose point is moved,
                        // unlike the d1, d3 and d4 shift branches. Its first control point is set
                        // to the second curve's last control point before its subpaths are built.
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        LorderiaBezierPath __newBezierPath1 = (LorderiaBezierPath)_lorderiaBezierPath1.Clone();
                        List<Subpath> _gapList1 = SubpathsFromControlPoints(__newBezierPath1);
                        _newSubpathlist.AddRange(_gapList1);
                        _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        _newBezierPath.ControlPoints[0].Copy(__newBezierPath1.ControlPoints[__newBezierPath1.ControlPoints.Count - 1]);
                        _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathlist.AddRange(_galList);
                        _newPath.StartPointOfPath = _cPT3;
                        _newPath.AddSubpaths(_newSubpathlist);
                    }

                }
                else if (_min == _d3)
                {
                    // The first curve's end meets the second curve's start, so both curves stay in
                    // their own order, joined by a connector from _cPT2 to _cPT3. The result
                    // starts at _cPT1.
                    if (_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.JoinWithLine)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathlist.AddRange(_galList);
                        _newPolyVertex.Add(_cPT2.Clone2D());
                        _newPolyVertex.Add(_cPT3.Clone2D());
                        PolylineSubpath _newSubpathPolyline = new PolylineSubpath(_newPolyVertex);
                        _newSubpathlist.Add(_newSubpathPolyline);
                        LorderiaBezierPath _newBezierpath1 = (LorderiaBezierPath)_lorderiaBezierPath1.Clone();
                        List<Subpath> _gapList1 = SubpathsFromControlPoints(_newBezierpath1);
                        _newSubpathlist.AddRange(_gapList1);
                        _newPath.StartPointOfPath = _cPT1;
                        _newPath.AddSubpaths(_newSubpathlist);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // Both curves keep their order. The second clone's first point is moved
                        // onto the first clone's last control point before its subpaths are built.
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathlist.AddRange(_galList);
                        LorderiaBezierPath _newBezierpath1 = (LorderiaBezierPath)_lorderiaBezierPath1.Clone();
                        _newBezierpath1.ControlPoints[0].Copy(_newBezierPath.ControlPoints[_newBezierPath.ControlPoints.Count - 1]);
                        List<Subpath> _gapList1 = SubpathsFromControlPoints(_newBezierpath1);
                        _newSubpathlist.AddRange(_gapList1);
                        _newPath.StartPointOfPath = _cPT1;
                        _newPath.AddSubpaths(_newSubpathlist);
                    }

                }
                else if (_min == _d4)
                {
                    // Both last points meet, so the second curve is passed through
                    // ReverseBezierPath and follows a connector from _cPT2 to _cPT4. The result
                    // starts at _cPT1.
                    if (_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.JoinWithLine)
                    {
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathlist.AddRange(_galList);
                        _newPolyVertex.Add(_cPT2.Clone2D());
                        _newPolyVertex.Add(_cPT4.Clone2D());
                        PolylineSubpath _newSubpathPolyline = new PolylineSubpath(_newPolyVertex);
                        _newSubpathlist.Add(_newSubpathPolyline);
                        LorderiaBezierPath _newBezierpath1 = ReverseBezierPath(_lorderiaBezierPath1);
                        List<Subpath> _gapList1 = SubpathsFromControlPoints(_newBezierpath1);
                        _newSubpathlist.AddRange(_gapList1);
                        _newPath.StartPointOfPath = _cPT1;
                        _newPath.AddSubpaths(_newSubpathlist);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // The first curve is cloned in its own order and leads, and the second
                        // curve follows through ReverseBezierPath.
                        _newPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        _newBezierPath = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                        _galList = SubpathsFromControlPoints(_newBezierPath);
                        _newSubpathlist.AddRange(_galList);
                        LorderiaBezierPath _newBezierpath1 = ReverseBezierPath(_lorderiaBezierPath1);
                        // The start of the processed second curve is moved onto the first curve's
                        // last control point before SubpathsFromControlPoints runs.
                        _newBezierpath1.ControlPoints[0].Copy(_newBezierPath.ControlPoints[_newBezierPath.ControlPoints.Count - 1]);
                        List<Subpath> _gapList1 = SubpathsFromControlPoints(_newBezierpath1);
                        _newSubpathlist.AddRange(_gapList1);
                        _newPath.StartPointOfPath = _cPT1;
                        _newPath.AddSubpaths(_newSubpathlist);
                    }
                }
            }
            // Returns the built path, or null when no branch set it.
            return _newPath;
        }
        /// <summary>
        /// Sends an elliptical arc and another shape to the join routine for that shape's type.
        /// _tolerance is passed on to every handler except JoinArcAndBezierPath. Any unlisted shape type returns
        /// null.
        /// </summary>
        private static LorderiaShape JoinArcWith(LorderiaEllipticalArc _lorderiaEllipticalArc, LorderiaShape _lorderiaShape, float _tolerance, ClosingOption _closeoption)
        {
            switch (_lorderiaShape.ShapeType)
            {
                // For Polyline and Line the other shape is passed first and the arc second, while
                // for the remaining types the arc comes first. Each callee's parameter order has
                // to be kept when changing this switch.
                case LorderiaShapeType.Polyline:
                    return JoinPolylineAndArc((LorderiaPolyline)_lorderiaShape, _lorderiaEllipticalArc, _tolerance, _closeoption);
                case LorderiaShapeType.EllipticalArc:
                    return JoinArcs(_lorderiaEllipticalArc, (LorderiaEllipticalArc)_lorderiaShape, _tolerance, _closeoption);
                case LorderiaShapeType.Line:
                    return JoinLineAndArc((LorderiaLine)_lorderiaShape, _lorderiaEllipticalArc, _tolerance, _closeoption);
                case LorderiaShapeType.Path:
                    return JoinArcAndPath(_lorderiaEllipticalArc, (LorderiaPath)_lorderiaShape, _tolerance, _closeoption);
                case LorderiaShapeType.BezierPath:
                    return JoinArcAndBezierPath(_lorderiaEllipticalArc, (LorderiaBezierPath)_lorderiaShape, _closeoption);
                // Any other shape type, such as another LorderiaBezierPath paired here with the
                // arc, is not joined.
                default:
                    return null;
            }
        }
    }
}
