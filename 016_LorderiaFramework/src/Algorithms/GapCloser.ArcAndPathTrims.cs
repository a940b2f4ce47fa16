/*
 * Joins shapes across a gap: an elliptical arc to a path, one path to another, the end of one path
 * to the start of the next, and two arcs of the same ellipse into one. It also rebuilds an arc
 * from a new start angle and finds the angle of a point around an arc's centre. Gap_Struct picks
 * which ends meet, as MergeArcs shows: _startSt is start to start, _enSt is the first shape's
 * start to the second's end, _inSt is the first's end to the second's start, and _outSt is end to
 * end. TrimPaths hands the end subpath of its first path to TrimArcAndPath (or
 * TrimPolylineAndPath), and TrimArcAndPath hands the matching subpath of its path to TrimArcs or
 * TrimPolylineAndArc. Every method here returns a new result, or null when no join is found, and
 * leaves splicing into the caller's shapes to the caller.
 */
using System;
using System.Collections.Generic;

using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Algorithms {
    public sealed partial class GapCloser {
        //=====================
        private  static LorderiaPath TrimArcAndPath(LorderiaEllipticalArc _lorderiaEllipticalArc, LorderiaPath _lorderiaPath, float _tolerance, Gap_Struct _gapStruct) 
        {
            // Stays null unless a join succeeds: an empty path, a Gap_Struct value outside the
            // four handled ones, a joint subpath that is neither polyline nor elliptical arc, or a
            // null result from the helper all return null.
            LorderiaPath _lorderiaPath1 = null;
            IList<Subpath> _subpathList = _lorderiaPath.SubpathList;
            if (_subpathList.Count > 0) {
                // _startSt and _inSt join the arc to the path's first subpath; _enSt and _outSt
                // join it to the last subpath.
                if (_gapStruct == Gap_Struct._startSt) {
                    if (_subpathList[0].SubpathType == SubpathType.Polyline) {
                        LorderiaPolyline _lorderiaPolyline =
                            (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);
                        // TrimPolylineAndArc takes the polyline first and the arc second; here
                        // _startSt is passed on unchanged.
                        LorderiaPath _lorderiaPath2 = TrimPolylineAndArc(_lorderiaPolyline, _lorderiaEllipticalArc, 
                            _tolerance, Gap_Struct._startSt);
                        if (_lorderiaPath2 != null) {
                            // The polyline join result passes through ReversePath before its
                            // subpaths are spliced in.
                            LorderiaPath _lorderiaPath3 = ReversePath(_lorderiaPath2);
                            // The splice works on a clone. It drops the old first subpath, moves
                            // the path's start point to where the join result starts, and inserts
                            // the result's subpaths at index 0. RemoveAt must come before
                            // InsertSubpaths, or index 0 would remove a freshly inserted piece
                            // instead of the replaced one.
                            _lorderiaPath1 = (LorderiaPath)_lorderiaPath.Clone();
                            _lorderiaPath1.SubpathList.RemoveAt(0);
                            _lorderiaPath1.StartPointOfPath = 
                                _lorderiaPath3.StartPointOfPath.Clone2D();
                            _lorderiaPath1.InsertSubpaths(0, _lorderiaPath3.SubpathList);
                        }
                    } 
                    else {
                        if (_subpathList[0].SubpathType == SubpathType.EllipticalArc) {
                            LorderiaEllipticalArc _lorderiaEllipticalArc1 =
                                (LorderiaEllipticalArc)GetSubpathShape(_lorderiaPath, 0);
                            // For arc to arc, the TrimArcs result is spliced in as it is, with no
                            // ReversePath, unlike the polyline case above.
                            LorderiaPath _lorderiaPath2 = TrimArcs(_lorderiaEllipticalArc, 
                                _lorderiaEllipticalArc1, _tolerance, Gap_Struct._startSt);
                            if (_lorderiaPath2 != null) {
                                _lorderiaPath1 = (LorderiaPath)_lorderiaPath.Clone();
                                _lorderiaPath1.SubpathList.RemoveAt(0);
                                _lorderiaPath1.StartPointOfPath = 
                                    _lorderiaPath2.StartPointOfPath.Clone2D();
                                _lorderiaPath1.InsertSubpaths(0, _lorderiaPath2.SubpathList);
                            }
                        }
                    }
                } 
                else {
                    if (_gapStruct == Gap_Struct._enSt) {
                        // End cases read the last subpath, at index Count - 1.
                        if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _lorderiaPolyline =
                                (LorderiaPolyline)GetSubpathShape(_lorderiaPath, _subpathList.Count-1);
                            // Here _enSt is passed as _inSt, and in the _inSt branch below _inSt
                            // is passed as _enSt, so the two mixed cases trade places in the
                            // polyline calls while the arc calls keep the case they were given.
                            LorderiaPath _lorderiaPath2 = TrimPolylineAndArc(_lorderiaPolyline, _lorderiaEllipticalArc, 
                                _tolerance, Gap_Struct._inSt);
                            if (_lorderiaPath2 != null) {
                                LorderiaPath _lorderiaPath3 = ReversePath(_lorderiaPath2);
                                // In the end cases the path is taken through ReversePath, and
                                // then its first subpath, not its last, is the one replaced.
                                _lorderiaPath1 = ReversePath(_lorderiaPath);
                                _lorderiaPath1.SubpathList.RemoveAt(0);
                                _lorderiaPath1.StartPointOfPath =
                                    _lorderiaPath3.StartPointOfPath.Clone2D();
                                _lorderiaPath1.InsertSubpaths(0, _lorderiaPath3.SubpathList);
                            }
                        } 
                        else {
                            if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc) {
                                LorderiaEllipticalArc _lorderiaEllipticalArc1 =
                                    (LorderiaEllipticalArc)GetSubpathShape(_lorderiaPath, _subpathList.Count-1);
                                LorderiaPath _lorderiaPath2 = TrimArcs(_lorderiaEllipticalArc,
                                    _lorderiaEllipticalArc1, _tolerance, Gap_Struct._enSt);
                                if (_lorderiaPath2 != null) {
                                    // As in the polyline branch, the returned path runs opposite
                                    // to the input and begins with the joined pieces, because the
                                    // splice is made at the front of the reversed copy.
                                    _lorderiaPath1 = ReversePath(_lorderiaPath);
                                    _lorderiaPath1.SubpathList.RemoveAt(0);
                                    _lorderiaPath1.StartPointOfPath = 
                                        _lorderiaPath2.StartPointOfPath.Clone2D();
                                    _lorderiaPath1.InsertSubpaths(0, _lorderiaPath2.SubpathList);
                                }
                            }
                        }
                    }
                    else {
                        if (_gapStruct == Gap_Struct._inSt) {
                            if (_subpathList[0].SubpathType == SubpathType.Polyline) {
                                LorderiaPolyline _lorderiaPolyline =
                                    (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);
                                // The _inSt case passes _enSt to TrimPolylineAndArc. The path
                                // keeps its own direction: it is cloned, not reversed.
                                LorderiaPath _lorderiaPath2 = TrimPolylineAndArc(_lorderiaPolyline, _lorderiaEllipticalArc,
                                    _tolerance, Gap_Struct._enSt);
                                if (_lorderiaPath2 != null) {
                                    LorderiaPath _lorderiaPath3 = ReversePath(_lorderiaPath2);
                                    _lorderiaPath1 = (LorderiaPath)_lorderiaPath.Clone();
                                    _lorderiaPath1.SubpathList.RemoveAt(0);
                                    _lorderiaPath1.StartPointOfPath =
                                        _lorderiaPath3.StartPointOfPath.Clone2D();
                                    _lorderiaPath1.InsertSubpaths(0, _lorderiaPath3.SubpathList);
                                }
                            } 
                            else {
                                if (_subpathList[0].SubpathType == SubpathType.EllipticalArc) {
                                    LorderiaEllipticalArc _lorderiaEllipticalArc1 =
                                        (LorderiaEllipticalArc)GetSubpathShape(_lorderiaPath, 0);
                                    // TrimArcs gets _inSt unchanged, and the arc's result replaces
                                    // the path's first subpath.
                                    LorderiaPath _lorderiaPath2 = TrimArcs(_lorderiaEllipticalArc,
                                        _lorderiaEllipticalArc1, _tolerance, Gap_Struct._inSt);
                                    if (_lorderiaPath2 != null) {
                                        _lorderiaPath1 = (LorderiaPath)_lorderiaPath.Clone();
                                        _lorderiaPath1.SubpathList.RemoveAt(0);
                                        _lorderiaPath1.StartPointOfPath =
                                            _lorderiaPath2.StartPointOfPath.Clone2D();
                                        _lorderiaPath1.InsertSubpaths(0, _lorderiaPath2.SubpathList);
                                    }
                                }
                            }
                        } 
                        else {
                            if (_gapStruct == Gap_Struct._outSt) {
                                if (_subpathList[_subpathList.Count-1].SubpathType == SubpathType.Polyline) {
                                    LorderiaPolyline _lorderiaPolyline =
                                        (LorderiaPolyline)GetSubpathShape(_lorderiaPath, _subpathList.Count - 1);
                                    // _outSt is passed unchanged to the polyline helper. The
                                    // result and the path are both reversed before splicing.
                                    LorderiaPath _lorderiaPath2 = TrimPolylineAndArc(_lorderiaPolyline, _lorderiaEllipticalArc,
                                        _tolerance, Gap_Struct._outSt);
                                    if (_lorderiaPath2 != null) {
                                        LorderiaPath _lorderiaPath3 = ReversePath(_lorderiaPath2);
                                        _lorderiaPath1 = ReversePath(_lorderiaPath);
                                        _lorderiaPath1.SubpathList.RemoveAt(0);
                                        _lorderiaPath1.StartPointOfPath =
                                            _lorderiaPath3.StartPointOfPath.Clone2D();
                                        _lorderiaPath1.InsertSubpaths(0, _lorderiaPath3.SubpathList);
                                    }
                                } 
                                else {
                                    if (_subpathList[_subpathList.Count-1].SubpathType == SubpathType.EllipticalArc) {
                                        LorderiaEllipticalArc _lorderiaEllipticalArc1 =
                                            (LorderiaEllipticalArc)GetSubpathShape(_lorderiaPath, _subpathList.Count - 1);
                                        // TrimArcs keeps _outSt, and its result is spliced at the
                                        // front of the reversed path without being reversed
                                        // itself.
                                        LorderiaPath _lorderiaPath2 = TrimArcs(_lorderiaEllipticalArc,
                                            _lorderiaEllipticalArc1, _tolerance, Gap_Struct._outSt);
                                        if (_lorderiaPath2 != null) {
                                            _lorderiaPath1 = ReversePath(_lorderiaPath);
                                            _lorderiaPath1.SubpathList.RemoveAt(0);
                                            _lorderiaPath1.StartPointOfPath = 
                                                _lorderiaPath2.StartPointOfPath.Clone2D();
                                            _lorderiaPath1.InsertSubpaths(0, _lorderiaPath2.SubpathList);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Holds either null or a modified copy of the path whose joint subpath has been
            // replaced by the trimmed pieces.
            return _lorderiaPath1;
        }
        //=====================
        private static LorderiaPath TrimPaths(LorderiaPath _lorderiaPath, LorderiaPath _lorderiaPath1, float _tolerance, Gap_Struct _gapStruct) {
            // Stays null when either path is empty, when no case matches, or when the chosen
            // helper finds no join.
            LorderiaPath _lorderiaPath2 = null;
            // Both paths must have a subpath, since their first or last entries are read without
            // further checks.
            if (_lorderiaPath.SubpathList.Count > 0 && _lorderiaPath1.SubpathList.Count > 0) {
                LorderiaPath _lorderiaPath3;
                IList<Subpath> _subpathList;
                // For _startSt and _enSt the working copy comes from ReversePath; for _inSt and
                // _outSt it is a plain clone. The case passed on changes: _startSt becomes _inSt
                // and _enSt becomes _outSt.
                if (_gapStruct == Gap_Struct._startSt) {
                    // Reversing the first path puts its start subpath at the tail. The joint is
                    // then always the last subpath of the working copy, so both _startSt and _enSt
                    // treat the first path's start as the joining end.
                    _lorderiaPath3 = ReversePath(_lorderiaPath);
                    _subpathList = _lorderiaPath3.SubpathList;
                    if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                        LorderiaPolyline _lorderiaPolyline = (LorderiaPolyline)
                            GetSubpathShape(_lorderiaPath3, _subpathList.Count - 1);
                        // A last subpath that is a polyline is joined by TrimPolylineAndPath, and an
                        // elliptical arc by TrimArcAndPath. Any other type leaves the result null.
                        LorderiaPath _lorderiaPath4 = TrimPolylineAndPath(_lorderiaPolyline, _lorderiaPath1, _tolerance, Gap_Struct._inSt);
                        if (_lorderiaPath4 != null) {
                            // Result: a copy of the working path with its last subpath removed and
                            // the join result appended. Because TrimArcAndPath returns a whole
                            // modified copy of the second path, the appended part carries that
                            // path's remaining subpaths as well as the trimmed joint.
                            _lorderiaPath2 = (LorderiaPath)_lorderiaPath3.Clone();
                            _lorderiaPath2.SubpathList.RemoveAt(_subpathList.Count - 1);
                            _lorderiaPath2.AddSubpaths(_lorderiaPath4.SubpathList);
                        }
                    } 
                    else {
                        if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc) {
                            LorderiaEllipticalArc _lorderiaEllipticalArc = (LorderiaEllipticalArc)
                                GetSubpathShape(_lorderiaPath3, _subpathList.Count - 1);
                            // With _inSt, TrimArcAndPath joins the arc's end to the second path's
                            // first subpath and keeps that path's direction.
                            LorderiaPath _lorderiaPath4 = TrimArcAndPath(_lorderiaEllipticalArc, _lorderiaPath1, _tolerance, Gap_Struct._inSt);
                            if (_lorderiaPath4 != null) {
                                _lorderiaPath2 = (LorderiaPath)_lorderiaPath3.Clone();
                                _lorderiaPath2.SubpathList.RemoveAt(_subpathList.Count - 1);
                                _lorderiaPath2.AddSubpaths(_lorderiaPath4.SubpathList);
                            }
                        }
                    }
                } 
                else {
                    if (_gapStruct == Gap_Struct._enSt) {
                        _lorderiaPath3 = ReversePath(_lorderiaPath);
                        _subpathList = _lorderiaPath3.SubpathList;
                        if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _lorderiaPolyline = (LorderiaPolyline)
                                GetSubpathShape(_lorderiaPath3, _subpathList.Count - 1);
                            // _enSt becomes _outSt, so the second path is joined at its end.
                            LorderiaPath _lorderiaPath4 = TrimPolylineAndPath(_lorderiaPolyline, _lorderiaPath1, _tolerance, Gap_Struct._outSt);
                            if (_lorderiaPath4 != null) {
                                _lorderiaPath2 = (LorderiaPath)_lorderiaPath3.Clone();
                                _lorderiaPath2.SubpathList.RemoveAt(_subpathList.Count - 1);
                                _lorderiaPath2.AddSubpaths(_lorderiaPath4.SubpathList);
                            }
                        } 
                        else {
                            if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc) {
                                LorderiaEllipticalArc _lorderiaEllipticalArc = (LorderiaEllipticalArc)
                                    GetSubpathShape(_lorderiaPath3, _subpathList.Count - 1);
                                // With _outSt, TrimArcAndPath reverses the second path, so its
                                // last subpath meets the arc and the appended subpaths run
                                // backwards along it.
                                LorderiaPath _lorderiaPath4 = TrimArcAndPath(_lorderiaEllipticalArc, _lorderiaPath1, _tolerance, Gap_Struct._outSt);
                                if (_lorderiaPath4 != null) {
                                    _lorderiaPath2 = (LorderiaPath)_lorderiaPath3.Clone();
                                    _lorderiaPath2.SubpathList.RemoveAt(_subpathList.Count - 1);
                                    _lorderiaPath2.AddSubpaths(_lorderiaPath4.SubpathList);
                                }
                            }
                        }
                    }
                }
                // This is a separate if, not an else of the chain above. Because the Gap_Struct
                // value equals only one case, at most one block assigns the result.
                if (_gapStruct == Gap_Struct._inSt) {
                    // Here the first path's end is already at its tail, so a plain clone is
                    // enough.
                    _lorderiaPath3 = (LorderiaPath)_lorderiaPath.Clone();
                    _subpathList = _lorderiaPath3.SubpathList;
                    if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                        LorderiaPolyline _lorderiaPolyline = (LorderiaPolyline)
                            GetSubpathShape(_lorderiaPath3, _subpathList.Count - 1);
                        LorderiaPath _lorderiaPath4 = TrimPolylineAndPath(_lorderiaPolyline, _lorderiaPath1, _tolerance, Gap_Struct._inSt);
                        if (_lorderiaPath4 != null) {
                            _lorderiaPath2 = (LorderiaPath)_lorderiaPath3.Clone();
                            _lorderiaPath2.SubpathList.RemoveAt(_subpathList.Count - 1);
                            _lorderiaPath2.AddSubpaths(_lorderiaPath4.SubpathList);
                        }
                    } 
                    else {
                        if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc) {
                            LorderiaEllipticalArc _lorderiaEllipticalArc = (LorderiaEllipticalArc)
                                GetSubpathShape(_lorderiaPath3, _subpathList.Count - 1);
                            LorderiaPath _lorderiaPath4 = TrimArcAndPath(_lorderiaEllipticalArc, _lorderiaPath1, _tolerance, Gap_Struct._inSt);
                            if (_lorderiaPath4 != null) {
                                _lorderiaPath2 = (LorderiaPath)_lorderiaPath3.Clone();
                                _lorderiaPath2.SubpathList.RemoveAt(_subpathList.Count - 1);
                                _lorderiaPath2.AddSubpaths(_lorderiaPath4.SubpathList);
                            }
                        }
                    }
                } 
                else {
                    if (_gapStruct == Gap_Struct._outSt) {
                        // The _outSt case also works on a plain clone, joining the first path's
                        // end to the second path's end.
                        _lorderiaPath3 = (LorderiaPath)_lorderiaPath.Clone();
                        _subpathList = _lorderiaPath3.SubpathList;
                        if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _lorderiaPolyline = (LorderiaPolyline)
                                GetSubpathShape(_lorderiaPath3, _subpathList.Count - 1);
                            LorderiaPath _lorderiaPath4 = TrimPolylineAndPath(_lorderiaPolyline, _lorderiaPath1, _tolerance, Gap_Struct._outSt);
                            if (_lorderiaPath4 != null) {
                                _lorderiaPath2 = (LorderiaPath)_lorderiaPath3.Clone();
                                _lorderiaPath2.SubpathList.RemoveAt(_subpathList.Count - 1);
                                _lorderiaPath2.AddSubpaths(_lorderiaPath4.SubpathList);
                            }
                        } 
                        else {
                            if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.EllipticalArc) {
                                LorderiaEllipticalArc _lorderiaEllipticalArc = (LorderiaEllipticalArc)
                                    GetSubpathShape(_lorderiaPath3, _subpathList.Count - 1);
                                LorderiaPath _lorderiaPath4 = TrimArcAndPath(_lorderiaEllipticalArc, _lorderiaPath1, _tolerance, Gap_Struct._outSt);
                                if (_lorderiaPath4 != null) {
                                    _lorderiaPath2 = (LorderiaPath)_lorderiaPath3.Clone();
                                    _lorderiaPath2.SubpathList.RemoveAt(_subpathList.Count - 1);
                                    _lorderiaPath2.AddSubpaths(_lorderiaPath4.SubpathList);
                                }
                            }
                        }
                    }
                }
            }
            // Returns the combined path, or null when either path was empty, no case matched or
            // the join failed.
            return _lorderiaPath2;
        }
        //=====================
        private static LorderiaPath JoinPathEndToStart(LorderiaPath _lorderiaPath1, LorderiaPath _lorderiaPath2, ClosingOption _closeOption)
        {
            // Stays null for any ClosingOption other than ShiftOneEnd, ExtendOrTrim or
            // JoinWithLine.
            LorderiaPath _lorderiaPath3 = null;
            // Each path needs at least one subpath, because the last entry of the first path and
            // the first entry of the second are read unchecked.
            IList<Subpath> _subpathList = _lorderiaPath1.SubpathList;
            IList<Subpath> _subpathList1 = _lorderiaPath2.SubpathList;
            List<LorderiaPoint> _listLorderiaPoint = new List<LorderiaPoint>();
            // This list collects the first path's subpaths, then any bridge, then the second
            // path's subpaths, for the new path.
            List<Subpath> _subpathList2 = new List<Subpath>();
            //This branch is used in the ShiftOneEnd or ExtendOrTrim mode
            if (_closeOption == ClosingOption.ShiftOneEnd
                 || _closeOption == ClosingOption.ExtendOrTrim) {
                // In the two shift modes, the gap is closed by moving a polyline vertex instead of
                // adding a segment whenever either touching subpath is a polyline.
                if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline
                    && _subpathList1[0].SubpathType == SubpathType.Polyline) {
                    LorderiaPolyline _lorderiaPolyline1 = (LorderiaPolyline)GetSubpathShape(_lorderiaPath1, _subpathList.Count - 1);
                    LorderiaPolyline _lorderiaPolyline2 = (LorderiaPolyline)GetSubpathShape(_lorderiaPath2, 0);
                    if (_lorderiaPolyline2.Vertices.Count > 0) {
                        // Both ends are polylines: the second polyline's first vertex is dropped
                        // and the rest appended. For example, (0,0),(1,0) and (1.2,0),(2,0) become
                        // (0,0),(1,0),(2,0), so the second polyline's start shifts onto the first
                        // one's end.
                        List<LorderiaPoint> _listLorderiaPoint1 =
                            PointUtil.CreateClone(_lorderiaPolyline2.Vertices);
                        _listLorderiaPoint1.RemoveAt(0);
                        _lorderiaPolyline1.Vertices.AddRange(_listLorderiaPoint1);
                        _subpathList[_subpathList.Count - 1].SetShape(_lorderiaPolyline1);
                        // The second polyline's vertices now live in the first polyline, so its
                        // own subpath is removed from the second list before the lists are
                        // combined.
                        _subpathList1.RemoveAt(0);
                        _subpathList2.AddRange(_subpathList);
                        _subpathList2.AddRange(_subpathList1);
                        // The joined path is a new shape from ShapeFactory and starts at the first
                        // path's start point.
                        _lorderiaPath3 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        _lorderiaPath3.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D();
                        _lorderiaPath3.AddSubpaths(_subpathList2);
                    }
                } 
                else {
                    // Only the first path ends in a polyline: its last vertex is replaced by the
                    // second path's start point. For example, (0,0),(1,0) with the next path
                    // starting at (1.2,0) becomes (0,0),(1.2,0).
                    if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                        LorderiaPolyline _lorderiaPolyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath1, _subpathList.Count - 1);
                        if (_lorderiaPolyline.Vertices.Count > 0) {
                            _lorderiaPolyline.Vertices.RemoveAt(_lorderiaPolyline.Vertices.Count - 1);
                            _lorderiaPolyline.Vertices.Add(_lorderiaPath2.StartPointOfPath.Clone2D());
                            _subpathList[_subpathList.Count - 1].SetShape(_lorderiaPolyline);
                            _subpathList2.AddRange(_subpathList);
                            _subpathList2.AddRange(_subpathList1);
                            _lorderiaPath3 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                            _lorderiaPath3.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D();
                            _lorderiaPath3.AddSubpaths(_subpathList2);
                        }
                    } 
                    else {
                        // Only the second path starts with a polyline: its first vertex is
                        // replaced by the end point of the first path's last subpath.
                        if (_subpathList1[0].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _lorderiaPolyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath2, 0);
                            if (_lorderiaPolyline.Vertices.Count > 0) {
                                _lorderiaPolyline.Vertices.RemoveAt(0);
                                _lorderiaPolyline.Vertices.Insert(0, _subpathList[_subpathList.Count - 1].SubpathEndPoint.Clone2D());
                                _subpathList1[0].SetShape(_lorderiaPolyline);
                                _subpathList2.AddRange(_subpathList);
                                _subpathList2.AddRange(_subpathList1);
                                _lorderiaPath3 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                                _lorderiaPath3.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D();
                                _lorderiaPath3.AddSubpaths(_subpathList2);
                            }
                        } 
                        else {
                            // Neither touching subpath is a polyline: a two-point PolylineSubpath
                            // bridges from the first path's end to the second path's start. This
                            // branch always yields a path.
                            _listLorderiaPoint.Add(_subpathList[_subpathList.Count - 1].SubpathEndPoint.Clone2D());
                            _listLorderiaPoint.Add(_lorderiaPath2.StartPointOfPath.Clone2D());
                            PolylineSubpath _lorderiaPolyline1 = new PolylineSubpath(_listLorderiaPoint);
                            _subpathList2.AddRange(_subpathList);
                            _subpathList2.Add(_lorderiaPolyline1);
                            _subpathList2.AddRange(_subpathList1);
                            _lorderiaPath3 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                            _lorderiaPath3.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D();
                            _lorderiaPath3.AddSubpaths(_subpathList2);
                        }
                    }
                }
            }
            // Reached for JoinWithLine, or when a shift branch met a polyline with no vertices.
            // Those vertex checks run before anything is changed, so this block starts from
            // unmodified shapes.
            if (_lorderiaPath3 == null && (_closeOption == ClosingOption.JoinWithLine
                                   || _closeOption == ClosingOption.ShiftOneEnd
                                   || _closeOption == ClosingOption.ExtendOrTrim)) {
                if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline
                    && _subpathList1[0].SubpathType == SubpathType.Polyline) {
                    LorderiaPolyline _lorderiaPolyline1 = (LorderiaPolyline)GetSubpathShape(_lorderiaPath1, _subpathList.Count - 1);
                    LorderiaPolyline _lorderiaPolyline2 = (LorderiaPolyline)GetSubpathShape(_lorderiaPath2, 0);
                    // Every vertex of the second polyline is appended, including its first one.
                    // For example, (0,0),(1,0) and (1.2,0),(2,0) give (0,0),(1,0),(1.2,0),(2,0),
                    // where the segment from (1,0) to (1.2,0) closes the gap.
                    _lorderiaPolyline1.Vertices.AddRange(PointUtil.CreateClone(_lorderiaPolyline2.Vertices));
                    _subpathList[_subpathList.Count - 1].SetShape(_lorderiaPolyline1);
                    _subpathList1.RemoveAt(0);
                    _subpathList2.AddRange(_subpathList);
                    _subpathList2.AddRange(_subpathList1);
                    _lorderiaPath3 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    _lorderiaPath3.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D();
                    _lorderiaPath3.AddSubpaths(_subpathList2);
                } 
                else {
                    if (_subpathList[_subpathList.Count - 1].SubpathType == SubpathType.Polyline) {
                        LorderiaPolyline _lorderiaPolyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath1, _subpathList.Count - 1);
                        // The second path's start point becomes a new final vertex, so a straight
                        // segment closes the gap.
                        _lorderiaPolyline.Vertices.Add(_lorderiaPath2.StartPointOfPath.Clone2D());
                        _subpathList[_subpathList.Count - 1].SetShape(_lorderiaPolyline);
                        _subpathList2.AddRange(_subpathList);
                        _subpathList2.AddRange(_subpathList1);
                        _lorderiaPath3 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        _lorderiaPath3.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D();
                        _lorderiaPath3.AddSubpaths(_subpathList2);
                    } 
                    else {
                        if (_subpathList1[0].SubpathType == SubpathType.Polyline) {
                            LorderiaPolyline _lorderiaPolyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath2, 0);
                            // The first path's end point is inserted as a new first vertex of the
                            // second polyline.
                            _lorderiaPolyline.Vertices.Insert(0, _subpathList[_subpathList.Count - 1].SubpathEndPoint.Clone2D());
                            _subpathList1[0].SetShape(_lorderiaPolyline);
                            _subpathList2.AddRange(_subpathList);
                            _subpathList2.AddRange(_subpathList1);
                            _lorderiaPath3 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                            _lorderiaPath3.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D();
                            _lorderiaPath3.AddSubpaths(_subpathList2);
                        } 
                        else {
                            // With no polyline at the joint, the same two-point bridge as in the
                            // shift modes is placed between the two lists.
                            _listLorderiaPoint.Add(_subpathList[_subpathList.Count - 1].SubpathEndPoint.Clone2D());
                            _listLorderiaPoint.Add(_lorderiaPath2.StartPointOfPath.Clone2D());
                            PolylineSubpath _lorderiaPolyline = new PolylineSubpath(_listLorderiaPoint);
                            _subpathList2.AddRange(_subpathList);
                            _subpathList2.Add(_lorderiaPolyline);
                            _subpathList2.AddRange(_subpathList1);
                            _lorderiaPath3 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                            _lorderiaPath3.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D();
                            _lorderiaPath3.AddSubpaths(_subpathList2);
                        }
                    }
                }
            }
            // Returns the new joined path, or null for an unhandled option.
            return _lorderiaPath3;
        }
        //=====================
        private static LorderiaEllipticalArc MergeArcs(LorderiaEllipticalArc _lorderiaEllipticalArc1, 
        LorderiaEllipticalArc _lorderiaEllipticalArc2, float _tolerance, Gap_Struct _gapStruct) {
            // Stays null unless the two arcs share a manipulator and axis lengths, their chosen
            // ends meet within _tolerance, and their sweep directions suit the case.
            LorderiaEllipticalArc _lorderiaEllipticalArc3 = null;
            // Angles are in radians: arc1's start, arc2's start, and arc2's end angle, which is
            // its start plus its sweep.
            float _num1 = _lorderiaEllipticalArc1.StartAngle;
            float _num2 = _lorderiaEllipticalArc2.StartAngle; 
            float _num3 = _lorderiaEllipticalArc2.StartAngle + _lorderiaEllipticalArc2.SweepAngle;
            // The manipulator is compared by reference, and MajorLength and RatioMinorMajor by
            // exact float equality. No other shape property is tested here.
            if ((object)_lorderiaEllipticalArc1.Manipulator == (object)_lorderiaEllipticalArc2.Manipulator
                && _lorderiaEllipticalArc1.MajorLength == _lorderiaEllipticalArc2.MajorLength
                && _lorderiaEllipticalArc1.RatioMinorMajor == _lorderiaEllipticalArc2.RatioMinorMajor) {
                // The four end points: 1 is arc1's start, 2 is arc2's start, 3 is arc1's end and 4
                // is arc2's end.
                LorderiaPoint _lorderiaPoint1 = GetPointOnArc(_lorderiaEllipticalArc1, 
                    _lorderiaEllipticalArc1.StartAngle);
                LorderiaPoint _lorderiaPoint2 = GetPointOnArc(_lorderiaEllipticalArc2, 
                    _lorderiaEllipticalArc2.StartAngle);
                LorderiaPoint _lorderiaPoint3 = GetPointOnArc(_lorderiaEllipticalArc1, _lorderiaEllipticalArc1.StartAngle
                    + _lorderiaEllipticalArc1.SweepAngle);
                LorderiaPoint _lorderiaPoint4 = GetPointOnArc(_lorderiaEllipticalArc2, _lorderiaEllipticalArc2.StartAngle
                    +_lorderiaEllipticalArc2.SweepAngle);
                float _num;
                // Start to start needs opposite sweeps. Example: arc1 starts at 0 with sweep π/2,
                // and arc2 starts at 0 with sweep -π/4. The result starts at -π/4 with sweep π/2 +
                // π/4 = 3π/4, so it covers both.
                if (_gapStruct == Gap_Struct._startSt) {
                    _num = _lorderiaPoint1.DistanceTo(_lorderiaPoint2);
                    if (MathUtil.FloatEq(_num, 0, _tolerance)
                     && _lorderiaEllipticalArc1.SweepAngle * _lorderiaEllipticalArc2.SweepAngle < 0) {
                        _lorderiaEllipticalArc3 = (LorderiaEllipticalArc)_lorderiaEllipticalArc1.Clone();
                        _lorderiaEllipticalArc3.StartAngle = _num3;
                        _lorderiaEllipticalArc3.SweepAngle = _lorderiaEllipticalArc1.SweepAngle
                         - _lorderiaEllipticalArc2.SweepAngle;
                    }
                }
                else {
                    // arc1's start meets arc2's end with the same sweep sign. Example: arc2 runs
                    // from 0 with sweep π/4 and arc1 from π/4 with sweep π/2, giving an arc from 0
                    // with sweep 3π/4.
                    if (_gapStruct == Gap_Struct._enSt) {
                        _num = _lorderiaPoint1.DistanceTo(_lorderiaPoint4);
                        if (MathUtil.FloatEq(_num, 0, _tolerance)
                         && _lorderiaEllipticalArc1.SweepAngle * _lorderiaEllipticalArc2.SweepAngle > 0) {
                            _lorderiaEllipticalArc3 = (LorderiaEllipticalArc)_lorderiaEllipticalArc1.Clone();
                            _lorderiaEllipticalArc3.StartAngle = _num2;
                            _lorderiaEllipticalArc3.SweepAngle = _lorderiaEllipticalArc2.SweepAngle
                             + _lorderiaEllipticalArc1.SweepAngle;
                        }
                    }
                    else {
                        // arc1's end meets arc2's start with the same sweep sign. The result keeps
                        // arc1's start and adds the sweeps.
                        if (_gapStruct == Gap_Struct._inSt) {
                            _num = _lorderiaPoint3.DistanceTo(_lorderiaPoint2);
                            if (MathUtil.FloatEq(_num, 0, _tolerance)
                             && _lorderiaEllipticalArc1.SweepAngle * _lorderiaEllipticalArc2.SweepAngle > 0) {
                                _lorderiaEllipticalArc3 = (LorderiaEllipticalArc)_lorderiaEllipticalArc1.Clone();
                                _lorderiaEllipticalArc3.StartAngle = _num1;
                                _lorderiaEllipticalArc3.SweepAngle = _lorderiaEllipticalArc1.SweepAngle
                                 + _lorderiaEllipticalArc2.SweepAngle;
                            }
                        }
                    }
                }
                // End to end needs opposite sweeps. Example: arc1 runs from 0 with sweep π/2, and
                // arc2 from π with sweep -π/2, ending at π/2. The result starts at 0 with sweep
                // π/2 + π/2 = π.
                if (_gapStruct == Gap_Struct._outSt) {
                    _num = _lorderiaPoint3.DistanceTo(_lorderiaPoint4);
                    if (MathUtil.FloatEq(_num, 0, _tolerance)
                     && _lorderiaEllipticalArc1.SweepAngle * _lorderiaEllipticalArc2.SweepAngle < 0) {
                        _lorderiaEllipticalArc3 = (LorderiaEllipticalArc)_lorderiaEllipticalArc1.Clone();
                        _lorderiaEllipticalArc3.StartAngle = _num1;
                        _lorderiaEllipticalArc3.SweepAngle = _lorderiaEllipticalArc1.SweepAngle
                         - _lorderiaEllipticalArc2.SweepAngle;
                    }
                }
                // A merged sweep beyond a full turn is kept only if its end point lands back on
                // start + 2π within _tolerance.
                if (_lorderiaEllipticalArc3 != null
                 && Math.Abs(_lorderiaEllipticalArc3.SweepAngle) > 2 * Math.PI) {
                    _lorderiaPoint1 = GetPointOnArc(_lorderiaEllipticalArc3, _lorderiaEllipticalArc3.StartAngle
                        + _lorderiaEllipticalArc3.SweepAngle);
                    _lorderiaPoint2 = GetPointOnArc(_lorderiaEllipticalArc3, (float)(_lorderiaEllipticalArc3.StartAngle
                        + 2 * Math.PI));
                    _num = _lorderiaPoint1.DistanceTo(_lorderiaPoint2);
                    // Closing within tolerance turns the arc into a full turn of 2π, and promotes
                    // a CircularArc manipulator to Circle or an EllipticalArc manipulator to
                    // Ellipse. Any other manipulator is left as it is.
                    if (MathUtil.FloatEq(_num, 0, _tolerance)) {
                        _lorderiaEllipticalArc3.SweepAngle = (float)(2 * Math.PI);
                        if ((object)_lorderiaEllipticalArc3.Manipulator == (object)ShapeFactory.GetManipulator(
                            Shapes.Manipulator.LorderiaManipulatorType.CircularArc)) {
                            _lorderiaEllipticalArc3.Manipulator = ShapeFactory.GetManipulator(
                                Shapes.Manipulator.LorderiaManipulatorType.Circle);
                        } 
                        else {
                            if ((object)_lorderiaEllipticalArc3.Manipulator == (object)ShapeFactory.GetManipulator(
                                Shapes.Manipulator.LorderiaManipulatorType.EllipticalArc)) {
                                _lorderiaEllipticalArc3.Manipulator = ShapeFactory.GetManipulator(
                                    Shapes.Manipulator.LorderiaManipulatorType.Ellipse);
                            }
                        }
                    }
                    else {
                        // The merged arc overran a full turn without closing, so no merge is
                        // returned.
                        _lorderiaEllipticalArc3 = null;
                    }
                }
            }
            // Returns a new arc built from a clone of arc1, or null.
            return _lorderiaEllipticalArc3;
        }
        //=====================
        private static LorderiaEllipticalArc ResetArcStartAngle(LorderiaEllipticalArc _lorderiaEllipticalArc, 
        float _angle, bool _bFlag) {
            // Works on a clone, so no angle of the input arc is assigned.
            LorderiaEllipticalArc _lorderiaEllipticalArc1 = (LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone();
            bool _bol;
            float _num1, _num2;
            if (_bFlag) {
                // With _bFlag set, the new arc runs from _angle to the old end point, in the same
                // direction as the old sweep when that sweep is positive.
                _bol = _lorderiaEllipticalArc.SweepAngle > 0;
                _num1 = MathUtil.GetAngleInZeroTo2PI(_angle);
                _num2 = MathUtil.GetAngleInZeroTo2PI(_lorderiaEllipticalArc.StartAngle
                 + _lorderiaEllipticalArc.SweepAngle);
            } 
            else {
                // Reversed test: with a negative or zero sweep the new arc runs forward from _angle
                // to the old start.
                _bol = _lorderiaEllipticalArc.SweepAngle <= 0;
                _num1 = MathUtil.GetAngleInZeroTo2PI(_angle);
                _num2 = MathUtil.GetAngleInZeroTo2PI(_lorderiaEllipticalArc.StartAngle);
            }
            // When _bol is true, the two loops bring _num2 to the first value at or above _num1,
            // within one turn, which gives a sweep in [0, 2π). Example with _bFlag: an old arc
            // from 0 with sweep π/2 and _angle π/4 give _num2 = π/2 and a sweep of π/4.
            if (_bol) {
                while (_num2 > _num1) {
                    _num2 -= (float)(2 * Math.PI);
                }
                while (_num2 < _num1) {
                    _num2 += (float)(2 * Math.PI);
                }
            } 
            else {
                // Otherwise _num2 ends at or below _num1, within one turn, which gives a sweep in
                // (-2π, 0]. Example without _bFlag: an old start of π/2 with sweep π/2 and _angle
                // π give a sweep of -π/2, from π back to π/2.
                while (_num2 < _num1) {
                    _num2 += (float)(2 * Math.PI);
                }
                while (_num2 > _num1) {
                    _num2 -= (float)(2 * Math.PI);
                }
            }
            // The start is stored normalised. When _angle equals the kept end point, both loops
            // leave _num2 unchanged and the sweep is 0.
            _lorderiaEllipticalArc1.StartAngle = _num1;
            _lorderiaEllipticalArc1.SweepAngle = _num2 - _num1;
            return _lorderiaEllipticalArc1;
        }
        //=====================
        private static float GetAngleOnArc(LorderiaEllipticalArc _lorderiaEllipticalArc, 
        LorderiaPoint _lorderiaPoint) {
            // Rotates the point's offset from the centre by -AxisAngle, so that x runs along the
            // arc's axis and y across it.
            float _num1 = (float)Math.Sin(_lorderiaEllipticalArc.AxisAngle);
            float _num2 = (float)Math.Cos(_lorderiaEllipticalArc.AxisAngle);
            float _num3 = -(_lorderiaPoint.X - _lorderiaEllipticalArc.CenterPoint.X) * _num1 +
            (_lorderiaPoint.Y - _lorderiaEllipticalArc.CenterPoint.Y) * _num2;
            float _num4 = (_lorderiaPoint.X - _lorderiaEllipticalArc.CenterPoint.X) * _num2 + 
            (_lorderiaPoint.Y - _lorderiaEllipticalArc.CenterPoint.Y) * _num1;
            // Atan2 gives the point's polar angle in [-π, π], measured from the axis and
            // independent of MajorLength and RatioMinorMajor. Example: with AxisAngle π/2, centre
            // (0,0) and point (0,1), the rotated offset is (1,0), so the angle is 0.
            return (float)Math.Atan2(_num3, _num4);
        }
    }
}
