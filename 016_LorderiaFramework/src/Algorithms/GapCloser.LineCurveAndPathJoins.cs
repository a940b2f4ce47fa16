/*
 * Closes the gap between two open shapes by combining them into one LorderiaPath, for a line with
 * a Bezier path, a line with an elliptical arc, and a path with a path, plus two dispatchers that
 * route a path or a Bezier path to the handler for the other shape's type. Each handler measures
 * the four endpoint-to-endpoint distances, picks the smallest, and orders the pieces so the two
 * nearest ends meet. JoinWithLine keeps both shapes whole and bridges the gap with an extra
 * straight leg, while ShiftOneEnd leaves out the line's near end so the line runs from its far end
 * straight to the other shape. ExtendOrTrim first asks TrimLineAndArc or TrimPaths for a result
 * and falls back to joining when they return null; in the line-Bezier handler it simply behaves
 * like JoinWithLine. A handler returns null when its inputs are empty or the option is none of
 * these three.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Algorithms;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Class GapCloser.
    /// </summary>
    public sealed partial class GapCloser
    {

        /// <summary>
        /// Joins a line and a Bezier path.
        /// </summary>
        private static Lorderia.Framework.Shapes.LorderiaShape JoinLineAndBezierPath(Lorderia.Framework.Shapes.LorderiaLine _lorderiaLine, Lorderia.Framework.Shapes.LorderiaBezierPath _lorderiaBezierPath, ClosingOption _closeoption)
        {
            // Stays null, and is returned as null, when the curve has no control points or when
            // _closeoption is none of JoinWithLine, ExtendOrTrim or ShiftOneEnd.
            Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath = null;
            // The loops below read these points as consecutive cubic segments of four points,
            // where the last point of one segment is the first point of the next, so only the
            // first and last entries are candidate ends for the gap.
            System.Collections.Generic.IList<Lorderia.Framework.Shapes.LorderiaPoint> _pList = _lorderiaBezierPath.ControlPoints;
            if (_pList.Count > 0)
            {
                // The four gaps: L1 is line start to curve first point, L2 is line start to curve
                // last point, L3 is line end to curve first point, L4 is line end to curve last
                // point.
                float _disL1 = _lorderiaLine.StartPoint.DistanceTo(_pList[0]);
                float _disL2 = _lorderiaLine.StartPoint.DistanceTo(_pList[_pList.Count - 1]);
                float _disL3 = _lorderiaLine.EndPoint.DistanceTo(_pList[0]);
                float _disL4 = _lorderiaLine.EndPoint.DistanceTo(_pList[_pList.Count - 1]);
                // Math.Min returns one of its arguments, so exactly one of the == tests below
                // matches the smallest distance, and on a tie the earlier branch (L1, then L2, L3,
                // L4) wins. Example: line (0,0)-(10,0), curve from (0,1) to (20,5) gives L1=1,
                // L2≈20.6, L3≈10.05, L4≈11.18, so L1 is chosen. If any distance is NaN, the
                // minimum is NaN, no branch matches and null is returned.
                float _dis = Math.Min(Math.Min(Math.Min(_disL1, _disL2), _disL3), _disL4);

                // Holds the connecting polyline's points, each taken through Clone2D; it is
                // separate from _pList, the curve's own control points.
                System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaPoint> _plist = new System.Collections.Generic.List<LorderiaPoint>();

                // The line's start is nearest the curve's start, so the line is placed in front of
                // the curve and run backwards, from its end to its start.
                if (_dis == _disL1)
                {
                    // For this pair, ExtendOrTrim produces exactly the same path as JoinWithLine;
                    // no trim step is tried.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                        // The polyline runs line end → line start → curve first point, so its last
                        // leg bridges the gap. With the example above, that is (10,0) → (0,0) →
                        // (0,1).
                        _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                        _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                        _plist.Add(_pList[0].Clone2D());
                        // The path begins at the polyline's first point, which is the line's far
                        // end.
                        _lorderiaPath.StartPointOfPath = _plist[0].Clone2D();
                        Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                        _lorderiaPath.SubpathList.Add(_polyline);
                        // Steps by 3 while a full four-point segment remains. Count 7 gives i=0
                        // and i=3 (two segments), Count 4 gives one, Count 5 or 6 also gives one
                        // and leaves the trailing points unused, and fewer than 4 points gives
                        // none, leaving only the polyline in the path.
                        for (int _i = 0; _i < _pList.Count - 3; _i = _i + 3)
                        {
                            var _startPoint = _pList[_i];
                            var _controlPoint1 = _pList[_i + 1];
                            var _controlPoint2 = _pList[_i + 2];
                            var _endPoint = _pList[_i + 3];
                            Lorderia.Framework.Shapes.BezierSubpath _bezier = new BezierSubpath(_startPoint, _controlPoint1, _controlPoint2, _endPoint);
                            _lorderiaPath.SubpathList.Add(_bezier);
                        }
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd leaves out the line's start. The polyline then has two
                        // points, going from the line's end straight to the curve's first point;
                        // in the example that is (10,0) → (0,1).
                        _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                        _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                        _plist.Add(_pList[0].Clone2D());
                        _lorderiaPath.StartPointOfPath = _plist[0].Clone2D();
                        Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                        _lorderiaPath.SubpathList.Add(_polyline);
                        for (int _i = 0; _i < _pList.Count - 3; _i = _i + 3)
                        {
                            var _startPoint = _pList[_i];
                            var _controlPoint1 = _pList[_i + 1];
                            var _controlPoint2 = _pList[_i + 2];
                            var _endPoint = _pList[_i + 3];
                            Lorderia.Framework.Shapes.BezierSubpath _bezier = new BezierSubpath(_startPoint, _controlPoint1, _controlPoint2, _endPoint);
                            _lorderiaPath.SubpathList.Add(_bezier);
                        }
                    }
                }
                else if (_dis == _disL2)
                {
                    // The line's start is nearest the curve's last point, so the curve comes first
                    // in its own direction and the line is appended from its start to its end.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                        //将贝赛尔曲线添加到Path的subpathlist中必须要有一个循环体，每次添加每条线段，而不是将整条贝赛尔曲线添加进去
                        for (int _i = 0; _i < _pList.Count - 3; _i = _i + 3)
                        {
                            var _startPoint = _pList[_i];
                            var _controlPoint1 = _pList[_i + 1];
                            var _controlPoint2 = _pList[_i + 2];
                            var _endPoint = _pList[_i + 3];
                            Lorderia.Framework.Shapes.BezierSubpath _bezier = new BezierSubpath(_startPoint, _controlPoint1, _controlPoint2, _endPoint);
                            _lorderiaPath.SubpathList.Add(_bezier);
                        }
                        // Because the path now opens with the curve, its start point is the
                        // curve's first control point, not a point on the line.
                        _lorderiaPath.StartPointOfPath = _pList[0].Clone2D();
                        // The polyline runs curve last point → line start → line end, so its first
                        // leg bridges the gap.
                        _plist.Add(_pList[_pList.Count - 1].Clone2D());
                        _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                        _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                        Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                        _lorderiaPath.SubpathList.Add(_polyline);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd again drops the near line end (here its start), so the
                        // appended polyline goes from the curve's last point directly to the
                        // line's end.
                        _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                        for (int _i = 0; _i < _pList.Count - 3; _i = _i + 3)
                        {
                            var _startPoint = _pList[_i];
                            var _controlPoint1 = _pList[_i + 1];
                            var _controlPoint2 = _pList[_i + 2];
                            var _endPoint = _pList[_i + 3];
                            Lorderia.Framework.Shapes.BezierSubpath _bezier = new BezierSubpath(_startPoint, _controlPoint1, _controlPoint2, _endPoint);
                            _lorderiaPath.SubpathList.Add(_bezier);
                        }
                        _lorderiaPath.StartPointOfPath = _pList[0].Clone2D();
                        _plist.Add(_pList[_pList.Count - 1].Clone2D());
                        _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                        Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                        _lorderiaPath.SubpathList.Add(_polyline);
                    }
                }
                else if (_dis == _disL3)
                {
                    // The line's end is nearest the curve's start, so the line is placed first in
                    // its own direction and the gap leg runs from the line's end to the curve's
                    // first point.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                        // The polyline runs line start → line end → curve first point, and the
                        // path starts at the line's start.
                        _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                        _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                        _plist.Add(_pList[0].Clone2D());
                        _lorderiaPath.StartPointOfPath = _plist[0].Clone2D();
                        Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                        _lorderiaPath.SubpathList.Add(_polyline);
                        for (int _i = 0; _i < _pList.Count - 3; _i = _i + 3)
                        {
                            var _startPoint = _pList[_i];
                            var _controlPoint1 = _pList[_i + 1];
                            var _controlPoint2 = _pList[_i + 2];
                            var _endPoint = _pList[_i + 3];
                            Lorderia.Framework.Shapes.BezierSubpath _bezier = new BezierSubpath(_startPoint, _controlPoint1, _controlPoint2, _endPoint);
                            _lorderiaPath.SubpathList.Add(_bezier);
                        }
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd drops the line's end, so the path runs from the line's start
                        // directly to the curve's first point, then follows the curve.
                        _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                        _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                        _plist.Add(_pList[0].Clone2D());
                        _lorderiaPath.StartPointOfPath = _plist[0].Clone2D();
                        Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                        _lorderiaPath.SubpathList.Add(_polyline);
                        for (int _i = 0; _i < _pList.Count - 3; _i = _i + 3)
                        {
                            var _startPoint = _pList[_i];
                            var _controlPoint1 = _pList[_i + 1];
                            var _controlPoint2 = _pList[_i + 2];
                            var _endPoint = _pList[_i + 3];
                            Lorderia.Framework.Shapes.BezierSubpath _bezier = new BezierSubpath(_startPoint, _controlPoint1, _controlPoint2, _endPoint);
                            _lorderiaPath.SubpathList.Add(_bezier);
                        }
                    }

                }
                else if (_dis == _disL4)
                {
                    // The line's end is nearest the curve's last point, so the curve comes first
                    // and the line is appended backwards, from its end to its start.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                        for (int _i = 0; _i < _pList.Count - 3; _i = _i + 3)
                        {
                            var _startPoint = _pList[_i];
                            var _controlPoint1 = _pList[_i + 1];
                            var _controlPoint2 = _pList[_i + 2];
                            var _endPoint = _pList[_i + 3];
                            Lorderia.Framework.Shapes.BezierSubpath _bezier = new BezierSubpath(_startPoint, _controlPoint1, _controlPoint2, _endPoint);
                            _lorderiaPath.SubpathList.Add(_bezier);
                        }
                        _lorderiaPath.StartPointOfPath = _pList[0].Clone2D();
                        // The polyline runs curve last point → line end → line start, so its first
                        // leg bridges the gap.
                        _plist.Add(_pList[_pList.Count - 1].Clone2D());
                        _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                        _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                        Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                        _lorderiaPath.SubpathList.Add(_polyline);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd drops the line's end, so the appended polyline goes from the
                        // curve's last point straight to the line's start.
                        _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                        for (int _i = 0; _i < _pList.Count - 3; _i = _i + 3)
                        {
                            var _startPoint = _pList[_i];
                            var _controlPoint1 = _pList[_i + 1];
                            var _controlPoint2 = _pList[_i + 2];
                            var _endPoint = _pList[_i + 3];
                            Lorderia.Framework.Shapes.BezierSubpath _bezier = new BezierSubpath(_startPoint, _controlPoint1, _controlPoint2, _endPoint);
                            _lorderiaPath.SubpathList.Add(_bezier);
                        }
                        _lorderiaPath.StartPointOfPath = _pList[0].Clone2D();
                        _plist.Add(_pList[_pList.Count - 1].Clone2D());
                        _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                        Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                        _lorderiaPath.SubpathList.Add(_polyline);
                    }
                }
            }
            // Callers get null in the empty-curve and unmatched-option cases described above, and
            // a LorderiaPath otherwise.
            return _lorderiaPath;
        }



        /// <summary>
        /// Joins a line and an elliptical arc.
        /// </summary>
        private static Lorderia.Framework.Shapes.LorderiaShape JoinLineAndArc(Lorderia.Framework.Shapes.LorderiaLine _lorderiaLine, Lorderia.Framework.Shapes.LorderiaEllipticalArc _lorderiaEllipticalArc, float _tolerance, ClosingOption _closeoption)
        {
            // The arc's ends are found by evaluating it at StartAngle and at StartAngle +
            // SweepAngle. The arc itself is never reversed, so the built path always follows its
            // sweep from _startPoint to _endPoint.
            Lorderia.Framework.Shapes.LorderiaPoint _startPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
            Lorderia.Framework.Shapes.LorderiaPoint _endPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
            // L1 is line start to arc start, L2 is line start to arc end, L3 is line end to arc
            // start, L4 is line end to arc end.
            float _disL1 = _lorderiaLine.StartPoint.DistanceTo(_startPoint);
            float _disL2 = _lorderiaLine.StartPoint.DistanceTo(_endPoint);
            float _disL3 = _lorderiaLine.EndPoint.DistanceTo(_startPoint);
            float _disL4 = _lorderiaLine.EndPoint.DistanceTo(_endPoint);
            // Here the branches are tested in the order L1, L4, L2, L3, so on a tie start-to-start
            // wins first, then end-to-end, unlike the L1-L4 order in the Bezier and path handlers.
            // A NaN distance matches no branch, and null is returned.
            float _dis = Math.Min(Math.Min(Math.Min(_disL1, _disL2), _disL3), _disL4);

            // Stays null when _closeoption is none of the three handled options.
            Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath = null;

            System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaPoint> _plist = new System.Collections.Generic.List<LorderiaPoint>();
            // Collects the subpaths in path order so they can be passed to AddSubpaths in one call
            // after the branch has filled it.
            System.Collections.Generic.List<Lorderia.Framework.Shapes.Subpath> _spList = new System.Collections.Generic.List<Subpath>();

            if (_dis == _disL1)
            {
                // In each Gap_Struct value used here, the first part names the line's end and the
                // second part names the arc's end, for example ToStart_ToEnd for line start to arc
                // end.
                if (_closeoption == ClosingOption.ExtendOrTrim)
                {
                    _lorderiaPath = TrimLineAndArc(_lorderiaLine, _lorderiaEllipticalArc, _tolerance, Gap_Struct.FirstDis_ToStart_ToStart);
                }
                // This handles JoinWithLine, and also ExtendOrTrim when TrimLineAndArc returned
                // null, so that option still yields a joined path.
                if (_closeoption == ClosingOption.JoinWithLine || (_lorderiaPath == null && _closeoption == ClosingOption.ExtendOrTrim))
                {
                    _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                    // The line is traversed backwards, from its end to its start, so the path
                    // begins at the line's far end.
                    _lorderiaPath.StartPointOfPath = _lorderiaLine.EndPoint.Clone2D();
                    _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                    _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                    // The polyline ends at the arc's start, which is also where the arc subpath
                    // added next begins.
                    _plist.Add(_startPoint.Clone2D());
                    Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                    _spList.Add(_polyline);
                    // The whole arc becomes one subpath built from the result of Clone, placed
                    // after the connecting polyline.
                    Lorderia.Framework.Shapes.EllipticalArcSubpath _ellipticalArc = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    _spList.Add(_ellipticalArc);
                    _lorderiaPath.AddSubpaths(_spList);
                }
                else if (_closeoption == ClosingOption.ShiftOneEnd)
                {
                    // ShiftOneEnd leaves out the line's start, so the polyline goes from the
                    // line's end directly to the arc's start.
                    _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                    _lorderiaPath.StartPointOfPath = _lorderiaLine.EndPoint.Clone2D();
                    _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                    _plist.Add(_startPoint.Clone2D());
                    Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                    _spList.Add(_polyline);
                    Lorderia.Framework.Shapes.EllipticalArcSubpath _ellipticalArc = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    _spList.Add(_ellipticalArc);
                    _lorderiaPath.AddSubpaths(_spList);
                }
            }
            else if (_dis == _disL4)
            {
                // The line's end is nearest the arc's end, so the arc comes first and the line is
                // appended backwards.
                if (_closeoption == ClosingOption.ExtendOrTrim)
                {
                    _lorderiaPath = TrimLineAndArc(_lorderiaLine, _lorderiaEllipticalArc, _tolerance, Gap_Struct.FirstDis_ToEnd_ToEnd);
                }
                if (_closeoption == ClosingOption.JoinWithLine || (_lorderiaPath == null && _closeoption == ClosingOption.ExtendOrTrim))
                {
                    _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                    // The path starts where the arc starts, because the arc is its first subpath.
                    _lorderiaPath.StartPointOfPath = _startPoint.Clone2D();
                    Lorderia.Framework.Shapes.EllipticalArcSubpath _ellipticalArc = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    _spList.Add(_ellipticalArc);
                    // The polyline runs arc end → line end → line start. For example, an arc
                    // ending at (5,5) and a line (0,0)-(5,6) gives (5,5) → (5,6) → (0,0).
                    _plist.Add(_endPoint.Clone2D());
                    _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                    _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                    Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                    _spList.Add(_polyline);
                    _lorderiaPath.AddSubpaths(_spList);
                }
                else if (_closeoption == ClosingOption.ShiftOneEnd)
                {
                    _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                    _lorderiaPath.StartPointOfPath = _startPoint.Clone2D();
                    Lorderia.Framework.Shapes.EllipticalArcSubpath _ellipticalArc = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    _spList.Add(_ellipticalArc);
                    // ShiftOneEnd drops the line's end, so the path goes from the arc's end
                    // directly to the line's start.
                    _plist.Add(_endPoint.Clone2D());
                    _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                    Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                    _spList.Add(_polyline);
                    _lorderiaPath.AddSubpaths(_spList);
                }
            }
            else if (_dis == _disL2)
            {
                // The line's start is nearest the arc's end, so the arc comes first and the line
                // is appended in its own direction.
                if (_closeoption == ClosingOption.ExtendOrTrim)
                {
                    _lorderiaPath = TrimLineAndArc(_lorderiaLine, _lorderiaEllipticalArc, _tolerance, Gap_Struct.FirstDis_ToStart_ToEnd);
                }
                if (_closeoption == ClosingOption.JoinWithLine || (_lorderiaPath == null && _closeoption == ClosingOption.ExtendOrTrim))
                {
                    _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                    _lorderiaPath.StartPointOfPath = _startPoint.Clone2D();
                    Lorderia.Framework.Shapes.EllipticalArcSubpath _ellipticalArc = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    _spList.Add(_ellipticalArc);
                    // The polyline runs arc end → line start → line end.
                    _plist.Add(_endPoint.Clone2D());
                    _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                    _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                    Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                    _spList.Add(_polyline);
                    _lorderiaPath.AddSubpaths(_spList);
                }
                else if (_closeoption == ClosingOption.ShiftOneEnd)
                {
                    _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                    _lorderiaPath.StartPointOfPath = _startPoint.Clone2D();
                    Lorderia.Framework.Shapes.EllipticalArcSubpath _ellipticalArc = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    _spList.Add(_ellipticalArc);
                    // ShiftOneEnd drops the line's start, so the polyline runs from the arc's end
                    // straight to the line's end.
                    _plist.Add(_endPoint.Clone2D());
                    _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                    Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                    _spList.Add(_polyline);
                    _lorderiaPath.AddSubpaths(_spList);
                }
            }
            else if (_dis == _disL3)
            {
                // The line's end is nearest the arc's start, so the line leads in its own
                // direction and the arc follows.
                if (_closeoption == ClosingOption.ExtendOrTrim)
                {
                    _lorderiaPath = TrimLineAndArc(_lorderiaLine, _lorderiaEllipticalArc, _tolerance, Gap_Struct.FirstDis_ToEnd_ToStart);
                }
                if (_closeoption == ClosingOption.JoinWithLine || (_lorderiaPath == null && _closeoption == ClosingOption.ExtendOrTrim))
                {
                    _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                    _lorderiaPath.StartPointOfPath = _lorderiaLine.StartPoint.Clone2D();
                    // The polyline runs line start → line end → arc start, and the path starts at
                    // the line's start.
                    _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                    _plist.Add(_lorderiaLine.EndPoint.Clone2D());
                    _plist.Add(_startPoint.Clone2D());
                    Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                    _spList.Add(_polyline);
                    Lorderia.Framework.Shapes.EllipticalArcSubpath _ellipticalArc = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    _spList.Add(_ellipticalArc);
                    _lorderiaPath.AddSubpaths(_spList);
                }
                else if (_closeoption == ClosingOption.ShiftOneEnd)
                {
                    _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Path);
                    _lorderiaPath.StartPointOfPath = _lorderiaLine.StartPoint.Clone2D();
                    // ShiftOneEnd drops the line's end, so the path goes from the line's start
                    // directly to the arc's start.
                    _plist.Add(_lorderiaLine.StartPoint.Clone2D());
                    _plist.Add(_startPoint.Clone2D());
                    Lorderia.Framework.Shapes.PolylineSubpath _polyline = new PolylineSubpath(_plist);
                    _spList.Add(_polyline);
                    Lorderia.Framework.Shapes.EllipticalArcSubpath _ellipticalArc = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    _spList.Add(_ellipticalArc);
                    _lorderiaPath.AddSubpaths(_spList);
                }
            }
            // This is either TrimLineAndArc's non-null result, a newly built join path, or null.
            return _lorderiaPath;
        }


        /// <summary>
        /// Dispatches on the second shape's type when the first shape is a path.
        /// </summary>
        private static Lorderia.Framework.Shapes.LorderiaShape JoinPathWith(Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath, Lorderia.Framework.Shapes.LorderiaShape _lorderiaShape, float _tolerance, ClosingOption _closeoption)
        {
            // Each shape type goes to its own pair handler. The argument order differs per callee,
            // and the Bezier handler takes no _tolerance.
            switch (_lorderiaShape.ShapeType)
            {
                case Lorderia.Framework.Shapes.LorderiaShapeType.Polyline:
                    // A polyline paired with a path goes to JoinPolylineAndPath, with the path
                    // passed second.
                    return JoinPolylineAndPath((Lorderia.Framework.Shapes.LorderiaPolyline)_lorderiaShape, _lorderiaPath, _tolerance, _closeoption);
                case Lorderia.Framework.Shapes.LorderiaShapeType.EllipticalArc:
                    return JoinArcAndPath((Lorderia.Framework.Shapes.LorderiaEllipticalArc)_lorderiaShape, _lorderiaPath, _tolerance, _closeoption);
                case Lorderia.Framework.Shapes.LorderiaShapeType.Line:
                    return JoinLineAndPath((Lorderia.Framework.Shapes.LorderiaLine)_lorderiaShape, _lorderiaPath, _tolerance, _closeoption);
                case Lorderia.Framework.Shapes.LorderiaShapeType.Path:
                    // In the path-path case the dispatching path is passed first, so JoinPaths
                    // measures its ends as the first path's ends; this decides the L1-L4 labels
                    // and which case wins a tie.
                    return JoinPaths(_lorderiaPath, (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaShape, _tolerance, _closeoption);
                case Lorderia.Framework.Shapes.LorderiaShapeType.BezierPath:
                    // This is the same callee that JoinBezierPathWith uses for its Path case, with
                    // the Bezier path first there too, so both orders of this pair end up in one
                    // handler with the same argument order.
                    return JoinBezierPathAndPath((Lorderia.Framework.Shapes.LorderiaBezierPath)_lorderiaShape, _lorderiaPath, _closeoption);
                // Any other ShapeType gives null. A null _lorderiaShape never reaches this point,
                // because reading ShapeType on it throws a NullReferenceException.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Joins two paths.
        /// </summary>
        private static Lorderia.Framework.Shapes.LorderiaShape JoinPaths(Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath, Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath1, float _tolerance, ClosingOption _closeoption)
        {
            // Stays null when either path has no subpaths or when _closeoption is none of the
            // three handled options.
            Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath2 = null;
            System.Collections.Generic.IList<Lorderia.Framework.Shapes.Subpath> _spList = _lorderiaPath.SubpathList;
            System.Collections.Generic.IList<Lorderia.Framework.Shapes.Subpath> _spList1 = _lorderiaPath1.SubpathList;

            // Both lists must be non-empty, because each path's end point is read from its last
            // subpath.
            if (_spList.Count > 0 && _spList1.Count > 0)
            {
                // Each path's start comes from StartPointOfPath, and its end comes from the
                // SubpathEndPoint of its last subpath.
                Lorderia.Framework.Shapes.LorderiaPoint _startPoint = _lorderiaPath.StartPointOfPath;
                Lorderia.Framework.Shapes.LorderiaPoint _endPoint = _spList[_spList.Count - 1].SubpathEndPoint;
                Lorderia.Framework.Shapes.LorderiaPoint _startPoint1 = _lorderiaPath1.StartPointOfPath;
                Lorderia.Framework.Shapes.LorderiaPoint _endPoint1 = _spList1[_spList1.Count - 1].SubpathEndPoint;
                // L1 is start to start, L2 is first start to second end, L3 is first end to second
                // start, L4 is end to end. For example, if the first path runs (0,0)→(4,0) and the
                // second runs (4,1)→(9,1), then L3=1 is the smallest.
                float _disL1 = _startPoint.DistanceTo(_startPoint1);
                float _disL2 = _startPoint.DistanceTo(_endPoint1);
                float _disL3 = _endPoint.DistanceTo(_startPoint1);
                float _disL4 = _endPoint.DistanceTo(_endPoint1);
                // _dis is always one of the four values, so the == tests are exact and a tie goes
                // to the earliest of L1, L2, L3, L4. A NaN distance matches no branch, and null is
                // returned.
                float _dis = Math.Min(Math.Min(Math.Min(_disL1, _disL2), _disL3), _disL4);
                if (_dis == _disL1)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        // Gap_Struct names which end of each path the gap lies between, so
                        // TrimPaths knows which ends to extend or trim.
                        _lorderiaPath2 = TrimPaths(_lorderiaPath, _lorderiaPath1, _tolerance, Gap_Struct.FirstDis_ToStart_ToStart);
                    }
                    // ShiftOneEnd is not handled here. It goes on to JoinPathEndToStart together with
                    // JoinWithLine.
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ShiftOneEnd || (_lorderiaPath2 == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        // When both starts meet, the first path goes through ReversePath instead
                        // of a plain clone before the two are combined.
                        Lorderia.Framework.Shapes.LorderiaPath _new_lorderiaPath = ReversePath(_lorderiaPath);
                        // Only a Clone of the second path and the ReversePath result are passed on
                        // to JoinPathEndToStart, not the caller's paths themselves.
                        Lorderia.Framework.Shapes.LorderiaPath _new_lorderiaPath1 = (LorderiaPath)(_lorderiaPath1.Clone());
                        _lorderiaPath2 = JoinPathEndToStart(_new_lorderiaPath, _new_lorderiaPath1, _closeoption);
                    }
                }
                else if (_dis == _disL2)
                {
                    // The first path's start is nearest the second path's end.
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _lorderiaPath2 = TrimPaths(_lorderiaPath, _lorderiaPath1, _tolerance, Gap_Struct.FirstDis_ToStart_ToEnd);
                    }
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ShiftOneEnd || (_lorderiaPath2 == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        Lorderia.Framework.Shapes.LorderiaPath _new_lorderiaPath = (LorderiaPath)(_lorderiaPath.Clone());
                        Lorderia.Framework.Shapes.LorderiaPath _new_lorderiaPath1 = (LorderiaPath)(_lorderiaPath1.Clone());
                        // The second path is passed first here, because its end is the one nearest
                        // the first path's start. This is the same end-then-start order that the
                        // L3 case gets without swapping.
                        _lorderiaPath2 = JoinPathEndToStart(_new_lorderiaPath1, _new_lorderiaPath, _closeoption);
                    }
                }
                else if (_dis == _disL3)
                {
                    // The first path's end is nearest the second path's start, which is already
                    // the end-then-start order, so both paths are only cloned.
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _lorderiaPath2 = TrimPaths(_lorderiaPath, _lorderiaPath1, _tolerance, Gap_Struct.FirstDis_ToEnd_ToStart);
                    }
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ShiftOneEnd || (_lorderiaPath2 == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        Lorderia.Framework.Shapes.LorderiaPath _new_lorderiaPath = (LorderiaPath)(_lorderiaPath.Clone());
                        Lorderia.Framework.Shapes.LorderiaPath _new_lorderiaPath1 = (LorderiaPath)(_lorderiaPath1.Clone());
                        // Plain order with no reversal; in the example above, the first path
                        // (0,0)→(4,0) is followed by the second path (4,1)→(9,1).
                        _lorderiaPath2 = JoinPathEndToStart(_new_lorderiaPath, _new_lorderiaPath1, _closeoption);
                    }
                }
                else if (_dis == _disL4)
                {
                    // Both ends are nearest each other, so only one of the two paths can keep its
                    // direction.
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        _lorderiaPath2 = TrimPaths(_lorderiaPath, _lorderiaPath1, _tolerance, Gap_Struct.FirstDis_ToEnd_ToEnd);
                    }
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ShiftOneEnd || (_lorderiaPath2 == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        Lorderia.Framework.Shapes.LorderiaPath _new_lorderiaPath = (LorderiaPath)(_lorderiaPath.Clone());
                        // When both ends meet, the second path goes through ReversePath instead
                        // of a plain clone.
                        Lorderia.Framework.Shapes.LorderiaPath _new_lorderiaPath1 = ReversePath(_lorderiaPath1);
                        // The first path stays as it is and the reversed second path follows it.
                        _lorderiaPath2 = JoinPathEndToStart(_new_lorderiaPath, _new_lorderiaPath1, _closeoption);

                    }
                }

            }
            // This is either TrimPaths' non-null result, a JoinPathEndToStart result, or null.
            return _lorderiaPath2;

        }
        /// <summary>
        /// Dispatches on the second shape's type when the first shape is a Bezier path.
        /// </summary>
        private static Lorderia.Framework.Shapes.LorderiaShape JoinBezierPathWith(Lorderia.Framework.Shapes.LorderiaBezierPath _lorderiaBezierpath, Lorderia.Framework.Shapes.LorderiaShape _lorderiaShape, ClosingOption _closeoption)
        {
            // Each shape type goes to the handler that pairs it with a Bezier path. These handlers
            // take no _tolerance.
            switch (_lorderiaShape.ShapeType)
            {
                case Lorderia.Framework.Shapes.LorderiaShapeType.Polyline:
                    // A polyline paired with a Bezier path goes to JoinPolylineAndBezierPath, with
                    // the Bezier path second.
                    return JoinPolylineAndBezierPath((Lorderia.Framework.Shapes.LorderiaPolyline)_lorderiaShape, _lorderiaBezierpath, _closeoption);
                case Lorderia.Framework.Shapes.LorderiaShapeType.EllipticalArc:
                    return JoinArcAndBezierPath((Lorderia.Framework.Shapes.LorderiaEllipticalArc)_lorderiaShape, _lorderiaBezierpath, _closeoption);
                case Lorderia.Framework.Shapes.LorderiaShapeType.Line:
                    // A line goes to JoinLineAndBezierPath above, where ExtendOrTrim behaves like
                    // JoinWithLine.
                    return JoinLineAndBezierPath((Lorderia.Framework.Shapes.LorderiaLine)_lorderiaShape, _lorderiaBezierpath, _closeoption);
                case Lorderia.Framework.Shapes.LorderiaShapeType.Path:
                    // The Bezier path is passed first, which matches how JoinPathWith calls the
                    // same handler.
                    return JoinBezierPathAndPath(_lorderiaBezierpath, (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaShape, _closeoption);
                case Lorderia.Framework.Shapes.LorderiaShapeType.BezierPath:
                    // When both shapes are Bezier paths, the dispatching Bezier path is passed
                    // first to JoinBezierPaths.
                    return JoinBezierPaths(_lorderiaBezierpath, (Lorderia.Framework.Shapes.LorderiaBezierPath)_lorderiaShape, _closeoption);
                default:
                    // Any other ShapeType yields null, and so does this dispatcher's result to its
                    // caller.
                    return null;
            }
        }
    }
}
