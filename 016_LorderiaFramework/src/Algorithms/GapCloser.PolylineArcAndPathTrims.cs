/*
 * Closes a gap between two open shapes by cutting both at one shared point and assembling the
 * pieces into a single LorderiaPath. TrimPolylineAndArc and TrimArcs work on a concrete pair: they
 * get candidate angles on an arc, turn each into a point, keep only points strictly within
 * _tolerance of both gap ends, then cut and reorder the shapes so the path runs through that
 * point. TrimLineAndPath and TrimPolylineAndPath work on a whole path: they pick its first or last
 * subpath from the Gap_Struct value, hand that subpath to a pair trim, and splice the joined
 * pieces back in. All methods here are static and share no fields, and every failed join returns
 * null.
 */
namespace Lorderia.Framework.Algorithms {
public sealed partial class GapCloser {
  /// <summary>
  /// Joins a polyline to an elliptical arc at the polyline end and arc end named by _gapStruct. It
  /// returns null when the polyline has fewer than two vertices or no candidate point lies within
  /// _tolerance of both ends.
  /// </summary>
  static Lorderia.Framework.Shapes.LorderiaPath TrimPolylineAndArc (Lorderia.Framework.Shapes.LorderiaPolyline _lorderiaPolyline, Lorderia.Framework.Shapes.LorderiaEllipticalArc _lorderiaEllipticalArc, float
      _tolerance, GapCloser.Gap_Struct _gapStruct) {
    var _polylineVertices = _lorderiaPolyline.Vertices;
    Lorderia.Framework.Shapes.LorderiaPath _result = null;
    // A polyline with zero or one vertex has no segment to test against the arc, so the method
    // returns null without calling any helper. With exactly two vertices the start and end
    // segments are the same segment.
    if (_polylineVertices.Count > 1) {
      var _polylineMinIndexs = new System.Collections.Generic.List<float> ();
      // _polylineLine is the polyline's segment at the gap. It uses vertices 0 and 1 when the
      // first word of Gap_Struct is Start, and the last two vertices when it is End. For vertices
      // A,B,C,D this gives A→B or C→D.
      var _polylineLine = (Lorderia.Framework.Shapes.LorderiaLine)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Line);
      if (_gapStruct == Gap_Struct.Start_To_Start || _gapStruct == Gap_Struct.Start_To_End) {
        _polylineLine.StartPoint.Copy (_polylineVertices[0]);
        _polylineLine.EndPoint.Copy (_polylineVertices[1]);
      } else if (_gapStruct == Gap_Struct.End_To_End || _gapStruct == Gap_Struct.End_To_Start) {
        _polylineLine.StartPoint.Copy (_polylineVertices[_polylineVertices.Count - 2]);
        _polylineLine.EndPoint.Copy (_polylineVertices[_polylineVertices.Count - 1]);
      }
      // AddLineArcCrossingAngles fills the list with candidate values from the arc and the segment. Each
      // value is then passed as an angle to GetPointOnArc and ResetArcStartAngle. An empty list leaves
      // the result null.
      AddLineArcCrossingAngles (_lorderiaEllipticalArc, _polylineLine, _polylineMinIndexs);
      var _points = new System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaPoint> ();
      // _minDistance holds the best score so far. A candidate replaces _result only when its
      // ScoreJoin value is strictly lower, so on a tie the earlier candidate in the list is kept.
      float _minDistance = float.MaxValue;
      for (int i = 0; i < _polylineMinIndexs.Count; i++) {
        float _index0 = _polylineMinIndexs[i];
        // The candidate angle is turned into a point on the untrimmed arc. This point P becomes
        // the shared vertex: it is appended to the polyline copy, and the arc is reset to start
        // from the same angle.
        Lorderia.Framework.Shapes.LorderiaPoint _lorderiaPoint = GetPointOnArc (_lorderiaEllipticalArc, _index0);
        _points.Clear ();
        // _points is refilled from the polyline's own vertices for each candidate, so the RemoveAt
        // and Reverse edits of an earlier candidate do not carry over into the next one.
        _points = Lorderia.Framework.Util.PointUtil.CreateClone (_polylineVertices);
        // In every branch the first word of Gap_Struct picks the polyline end (StartPoint or
        // EndPoint of _polylineLine), and the second word picks the arc end (StartAngle, or
        // StartAngle + SweepAngle) that P is measured against.
        if (_gapStruct == Gap_Struct.Start_To_Start) {
          var _point0 = GetPointOnArc (_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
          float _end = _lorderiaPoint.DistanceTo (_point0);
          var _tempDist = _lorderiaPoint.DistanceTo (_polylineLine.StartPoint);
          // Both the polyline end and the arc end must lie strictly closer than _tolerance to the
          // candidate point. A distance equal to _tolerance is rejected.
          if (_tempDist < _tolerance && _end < _tolerance) {
            var _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Path);
            // Worked example for vertices A,B,C,D: removing A leaves B,C,D, reversing gives D,C,B,
            // and appending P gives D,C,B,P. The polyline now runs from its far end toward the
            // join, and StartPointOfPath becomes D.
            _points.RemoveAt (0);
            _points.Reverse ();
            _points.Add (_lorderiaPoint.Clone2D ());
            _lorderiaPath.StartPointOfPath = _points[0].Clone2D ();
            var _lorderiaPolyline1 = (Lorderia.Framework.Shapes.LorderiaPolyline)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Polyline);
            _lorderiaPolyline1.Vertices.AddRange (_points);
            var _polylineSubpath = new Lorderia.Framework.Shapes.PolylineSubpath (_lorderiaPolyline1);
            _lorderiaPath.SubpathList.Add (_polylineSubpath);
            // The flag is true here because the arc's start is the joined end. The *_To_Start
            // branches pass true and the *_To_End branches pass false. The returned arc is added
            // after the polyline, so the path continues from P along the arc.
            var _lorderiaEllipticalArc1 = ResetArcStartAngle (_lorderiaEllipticalArc, _index0, true);
            var _ellipticalArcSubpath = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_lorderiaEllipticalArc1);
            _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath);
            float _tempDistance = ScoreJoin (_lorderiaPolyline, _lorderiaEllipticalArc, _lorderiaPolyline1, _lorderiaEllipticalArc1);
            if (_tempDistance < _minDistance) {
              _minDistance = _tempDistance;
              // A clone of the path is stored, so _result does not share subpath objects with the
              // local path built for this candidate.
              _result = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            }
          }
        } else if (_gapStruct == Gap_Struct.End_To_Start) {
          // End_To_Start measures P against the polyline's last vertex (the EndPoint of
          // _polylineLine) and against the arc's start point.
          var _point0 = GetPointOnArc (_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
          float _end = _lorderiaPoint.DistanceTo (_point0);
          var _tempDist = _lorderiaPoint.DistanceTo (_polylineLine.EndPoint);
          if (_tempDist < _tolerance && _end < _tolerance) {
            var _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Path);
            // Worked example for A,B,C,D: the last vertex D is replaced by P, giving A,B,C,P. No
            // reversal is needed because the polyline already runs toward the join, and the path
            // starts at A.
            _points.RemoveAt (_points.Count - 1);
            _points.Add (_lorderiaPoint.Clone2D ());
            _lorderiaPath.StartPointOfPath = _points[0].Clone2D ();
            var _lorderiaPolyline1 = (Lorderia.Framework.Shapes.LorderiaPolyline)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Polyline);
            _lorderiaPolyline1.Vertices.AddRange (_points);
            var _polylineSubpath = new Lorderia.Framework.Shapes.PolylineSubpath (_lorderiaPolyline1);
            _lorderiaPath.SubpathList.Add (_polylineSubpath);
            var _lorderiaEllipticalArc1 = ResetArcStartAngle (_lorderiaEllipticalArc, _index0, true);
            var _ellipticalArcSubpath = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_lorderiaEllipticalArc1);
            _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath);
            float _tempDistance = ScoreJoin (_lorderiaPolyline, _lorderiaEllipticalArc, _lorderiaPolyline1, _lorderiaEllipticalArc1);
            if (_tempDistance < _minDistance) {
              _minDistance = _tempDistance;
              _result = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            }
          }
        } else if (_gapStruct == Gap_Struct.Start_To_End) {
          // The arc's end point sits at StartAngle + SweepAngle. For example, start 30 with sweep
          // 90 gives the point at angle 120, and a sweep of -90 would give angle -60 instead.
          var _point0 = GetPointOnArc (_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
          float _end = _lorderiaPoint.DistanceTo (_point0);
          var _tempDist = _lorderiaPoint.DistanceTo (_polylineLine.StartPoint);
          if (_tempDist < _tolerance && _end < _tolerance) {
            var _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Path);
            // The polyline edit is the same as in Start_To_Start (drop the first vertex, reverse,
            // append P). Only the arc end tested and the false flag passed to ResetArcStartAngle
            // differ.
            _points.RemoveAt (0);
            _points.Reverse ();
            _points.Add (_lorderiaPoint.Clone2D ());
            _lorderiaPath.StartPointOfPath = _points[0].Clone2D ();
            var _lorderiaPolyline1 = (Lorderia.Framework.Shapes.LorderiaPolyline)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Polyline);
            _lorderiaPolyline1.Vertices.AddRange (_points);
            var _polylineSubpath = new Lorderia.Framework.Shapes.PolylineSubpath (_lorderiaPolyline1);
            _lorderiaPath.SubpathList.Add (_polylineSubpath);
            var _lorderiaEllipticalArc1 = ResetArcStartAngle (_lorderiaEllipticalArc, _index0, false);
            var _ellipticalArcSubpath = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_lorderiaEllipticalArc1);
            _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath);
            float _tempDistance = ScoreJoin (_lorderiaPolyline, _lorderiaEllipticalArc, _lorderiaPolyline1, _lorderiaEllipticalArc1);
            if (_tempDistance < _minDistance) {
              _minDistance = _tempDistance;
              _result = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            }
          }
        } else if (_gapStruct == Gap_Struct.End_To_End) {
          var _point0 = GetPointOnArc (_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
          float _end = _lorderiaPoint.DistanceTo (_point0);
          var _tempDist = _lorderiaPoint.DistanceTo (_polylineLine.EndPoint);
          // Here both the polyline's last vertex and the arc's end point must be strictly closer
          // than _tolerance to P.
          if (_tempDist < _tolerance && _end < _tolerance) {
            var _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Path);
            // The polyline edit is the same as in End_To_Start (replace the last vertex with P).
            // The arc is reset with false because its end, not its start, meets the polyline.
            _points.RemoveAt (_points.Count - 1);
            _points.Add (_lorderiaPoint.Clone2D ());
            _lorderiaPath.StartPointOfPath = _points[0].Clone2D ();
            var _lorderiaPolyline1 = (Lorderia.Framework.Shapes.LorderiaPolyline)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Polyline);
            _lorderiaPolyline1.Vertices.AddRange (_points);
            var _polylineSubpath = new Lorderia.Framework.Shapes.PolylineSubpath (_lorderiaPolyline1);
            _lorderiaPath.SubpathList.Add (_polylineSubpath);
            var _lorderiaEllipticalArc1 = ResetArcStartAngle (_lorderiaEllipticalArc, _index0, false);
            var _ellipticalArcSubpath = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_lorderiaEllipticalArc1);
            _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath);
            float _tempDistance = ScoreJoin (_lorderiaPolyline, _lorderiaEllipticalArc, _lorderiaPolyline1, _lorderiaEllipticalArc1);
            if (_tempDistance < _minDistance) {
              _minDistance = _tempDistance;
              _result = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            }
          }
        }
      }
    }
    // Null comes back when no candidate passed in any branch. This includes an empty candidate
    // list and a _gapStruct value that matches none of the four branches.
    return _result;
  }
  /// <summary>
  /// Joins two elliptical arcs at the ends named by _gapStruct. Candidates come from AddArcArcCrossingAngles,
  /// and each one is evaluated on the first arc and then mapped onto the second arc with
  /// GetAngleOnArc. It returns null if no candidate passes.
  /// </summary>
  static Lorderia.Framework.Shapes.LorderiaPath TrimArcs (Lorderia.Framework.Shapes.LorderiaEllipticalArc _lorderiaEllipticalArc, Lorderia.Framework.Shapes.LorderiaEllipticalArc
      _lorderiaEllipticalArc1, float _tolerance, GapCloser.Gap_Struct _gapStruct) {
    var _eclipticalOneMinIndexs = new System.Collections.Generic.List<float> ();
    // AddArcArcCrossingAngles fills the list with angles measured on the first arc. An empty list
    // skips the loop, and the method returns null.
    AddArcArcCrossingAngles (_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _eclipticalOneMinIndexs);
    var _zLorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)Lorderia.Framework.Factory.ShapeFactory.CreateShape
    (Lorderia.Framework.Shapes.LorderiaShapeType.EllipticalArc);
    var _newZLorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.EllipticalArc);
    Lorderia.Framework.Shapes.LorderiaPath _result = null;
    float _minDistance = float.MaxValue;
    for (int i = 0; i < _eclipticalOneMinIndexs.Count; i++) {
      float _index0 = _eclipticalOneMinIndexs[i];
      Lorderia.Framework.Shapes.LorderiaPoint _lorderiaPoint = GetPointOnArc (_lorderiaEllipticalArc, _index0);
      // _index1 is the same point P expressed as an angle on the second arc. This lets both arcs
      // be cut at one shared point even though each arc has its own angle parameterisation.
      float _index1 = GetAngleOnArc (_lorderiaEllipticalArc1, _lorderiaPoint);
      // The first word of Gap_Struct picks the first arc's end (StartAngle, or StartAngle +
      // SweepAngle), and the second word picks the second arc's end. The start* names are used for
      // both kinds of end.
      if (_gapStruct == Gap_Struct.Start_To_Start) {
        var _start0 = GetPointOnArc (_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
        var _start1 = GetPointOnArc (_lorderiaEllipticalArc1, _lorderiaEllipticalArc1.StartAngle);
        var _startTempDist0 = _lorderiaPoint.DistanceTo (_start0);
        var _startTempDist1 = _lorderiaPoint.DistanceTo (_start1);
        // Both distances must be strictly below _tolerance, so a candidate lying exactly
        // _tolerance away from either arc end is rejected.
        if (_startTempDist1 < _tolerance && _startTempDist0 < _tolerance) {
          var _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Path);
          // The first arc is cut at _index0. The flag is true when the arc's start is at the gap
          // (Start_To_*) and false for End_To_*. The second arc follows the same rule using the
          // second word of Gap_Struct.
          var _lorderiaEllipticalArc2 = ResetArcStartAngle (_lorderiaEllipticalArc, _index0, true);
          _zLorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)_lorderiaEllipticalArc2.Clone ();
          // The trimmed first arc is turned around. If it has start 30 and sweep 90, the copy has
          // start 120 and sweep -90: it covers the same angles in the opposite direction and ends
          // where the trimmed arc started.
          _zLorderiaEllipticalArc.StartAngle = _lorderiaEllipticalArc2.StartAngle + _lorderiaEllipticalArc2.SweepAngle;
          _zLorderiaEllipticalArc.SweepAngle = -_lorderiaEllipticalArc2.SweepAngle;
          // The path begins at the first point of the reversed copy. In the example above that is
          // the point at angle 120, the trimmed arc's own end.
          _lorderiaPath.StartPointOfPath = GetPointOnArc (_zLorderiaEllipticalArc, _zLorderiaEllipticalArc.StartAngle).Clone2D ();
          var _ellipticalArcSubpath = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_zLorderiaEllipticalArc);
          _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath);
          // The second arc, cut at _index1, is appended after the reversed first arc, so the path
          // goes from one arc straight into the other.
          _newZLorderiaEllipticalArc = ResetArcStartAngle (_lorderiaEllipticalArc1, _index1, true);
          var _ellipticalArcSubpath1 = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_newZLorderiaEllipticalArc);
          _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath1);
          float _tempDistance = ScoreJoin (_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _zLorderiaEllipticalArc, _newZLorderiaEllipticalArc);
          // The stored path is a clone, so reassigning _zLorderiaEllipticalArc in later iterations
          // does not change the kept result.
          if (_tempDistance < _minDistance) {
            _minDistance = _tempDistance;
            _result = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
          }
        }
      } else if (_gapStruct == Gap_Struct.End_To_Start) {
        // End_To_Start compares P with the first arc's end point and the second arc's start point.
        var _start0 = GetPointOnArc (_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
        var _start1 = GetPointOnArc (_lorderiaEllipticalArc1, _lorderiaEllipticalArc1.StartAngle);
        var _startTempDist0 = _lorderiaPoint.DistanceTo (_start0);
        var _startTempDist1 = _lorderiaPoint.DistanceTo (_start1);
        if (_startTempDist1 < _tolerance && _startTempDist0 < _tolerance) {
          var _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Path);
          // False is passed because the first arc meets the gap at its end. The reversal below
          // then makes the path start at the trimmed arc's end and run back toward its start.
          var _lorderiaEllipticalArc2 = ResetArcStartAngle (_lorderiaEllipticalArc, _index0, false);
          _zLorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)_lorderiaEllipticalArc2.Clone ();
          _zLorderiaEllipticalArc.StartAngle = _lorderiaEllipticalArc2.StartAngle + _lorderiaEllipticalArc2.SweepAngle;
          _zLorderiaEllipticalArc.SweepAngle = -_lorderiaEllipticalArc2.SweepAngle;
          _lorderiaPath.StartPointOfPath = GetPointOnArc (_zLorderiaEllipticalArc, _zLorderiaEllipticalArc.StartAngle).Clone2D ();
          var _ellipticalArcSubpath = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_zLorderiaEllipticalArc);
          _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath);
          _newZLorderiaEllipticalArc = ResetArcStartAngle (_lorderiaEllipticalArc1, _index1, true);
          var _ellipticalArcSubpath1 = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_newZLorderiaEllipticalArc);
          _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath1);
          float _tempDistance = ScoreJoin (_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _zLorderiaEllipticalArc, _newZLorderiaEllipticalArc);
          if (_tempDistance < _minDistance) {
            _minDistance = _tempDistance;
            _result = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
          }
        }
      } else if (_gapStruct == Gap_Struct.Start_To_End) {
        // Start_To_End compares P with the first arc's start point and the second arc's end point
        // at StartAngle + SweepAngle.
        var _start0 = GetPointOnArc (_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
        var _start1 = GetPointOnArc (_lorderiaEllipticalArc1, _lorderiaEllipticalArc1.StartAngle + _lorderiaEllipticalArc1.SweepAngle);
        var _startTempDist0 = _lorderiaPoint.DistanceTo (_start0);
        var _startTempDist1 = _lorderiaPoint.DistanceTo (_start1);
        if (_startTempDist1 < _tolerance && _startTempDist0 < _tolerance) {
          var _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Path);
          var _lorderiaEllipticalArc2 = ResetArcStartAngle (_lorderiaEllipticalArc, _index0, true);
          _zLorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)_lorderiaEllipticalArc2.Clone ();
          _zLorderiaEllipticalArc.StartAngle = _lorderiaEllipticalArc2.StartAngle + _lorderiaEllipticalArc2.SweepAngle;
          _zLorderiaEllipticalArc.SweepAngle = -_lorderiaEllipticalArc2.SweepAngle;
          _lorderiaPath.StartPointOfPath = GetPointOnArc (_zLorderiaEllipticalArc, _zLorderiaEllipticalArc.StartAngle).Clone2D ();
          var _ellipticalArcSubpath = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_zLorderiaEllipticalArc);
          _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath);
          // The second arc is reset with false because its end, not its start, is the joined end.
          _newZLorderiaEllipticalArc = ResetArcStartAngle (_lorderiaEllipticalArc1, _index1, false);
          var _ellipticalArcSubpath1 = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_newZLorderiaEllipticalArc);
          _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath1);
          float _tempDistance = ScoreJoin (_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _zLorderiaEllipticalArc, _newZLorderiaEllipticalArc);
          if (_tempDistance < _minDistance) {
            _minDistance = _tempDistance;
            _result = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
          }
        }
      } else if (_gapStruct == Gap_Struct.End_To_End) {
        // End_To_End measures P against the end points of both arcs, each found at StartAngle +
        // SweepAngle.
        var _start0 = GetPointOnArc (_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
        var _start1 = GetPointOnArc (_lorderiaEllipticalArc1, _lorderiaEllipticalArc1.StartAngle + _lorderiaEllipticalArc1.SweepAngle);
        var _startTempDist0 = _lorderiaPoint.DistanceTo (_start0);
        var _startTempDist1 = _lorderiaPoint.DistanceTo (_start1);
        if (_startTempDist1 < _tolerance && _startTempDist0 < _tolerance) {
          var _lorderiaPath = (Lorderia.Framework.Shapes.LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape (Lorderia.Framework.Shapes.LorderiaShapeType.Path);
          // Both arcs are reset with false in this branch. The first arc's trimmed copy is still
          // turned around on the next lines, like in every branch.
          var _lorderiaEllipticalArc2 = ResetArcStartAngle (_lorderiaEllipticalArc, _index0, false);
          _zLorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)_lorderiaEllipticalArc2.Clone ();
          _zLorderiaEllipticalArc.StartAngle = _lorderiaEllipticalArc2.StartAngle + _lorderiaEllipticalArc2.SweepAngle;
          _zLorderiaEllipticalArc.SweepAngle = -_lorderiaEllipticalArc2.SweepAngle;
          _lorderiaPath.StartPointOfPath = GetPointOnArc (_zLorderiaEllipticalArc, _zLorderiaEllipticalArc.StartAngle).Clone2D ();
          var _ellipticalArcSubpath = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_zLorderiaEllipticalArc);
          _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath);
          _newZLorderiaEllipticalArc = ResetArcStartAngle (_lorderiaEllipticalArc1, _index1, false);
          var _ellipticalArcSubpath1 = new Lorderia.Framework.Shapes.EllipticalArcSubpath (_newZLorderiaEllipticalArc);
          _lorderiaPath.SubpathList.Add (_ellipticalArcSubpath1);
          float _tempDistance = ScoreJoin (_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _zLorderiaEllipticalArc, _newZLorderiaEllipticalArc);
          if (_tempDistance < _minDistance) {
            _minDistance = _tempDistance;
            _result = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
          }
        }
      }
    }
    // This returns the lowest-scoring passing join, or null when the candidate list was empty or
    // no candidate lay strictly within _tolerance of both ends.
    return _result;
  }
  static float ScoreJoin (Lorderia.Framework.Shapes.LorderiaShape _lorderiaShape, Lorderia.Framework.Shapes.LorderiaShape _lorderiaShape1, Lorderia.Framework.Shapes.LorderiaShape _lorderiaShape2,
      Lorderia.Framework.Shapes.LorderiaShape _lorderiaShape3) {
    return 0f;
  }
  /// <summary>
  /// Joins a line to a path at the path's first subpath for *_To_Start gaps or its last subpath for
  /// *_To_End gaps. Gap_Struct is passed on unchanged, so its first word names the line end and its
  /// second the subpath end. It returns null when the path has no subpaths, the chosen subpath is
  /// neither Polyline nor EllipticalArc, or the delegated trim fails.
  /// </summary>
  static Lorderia.Framework.Shapes.LorderiaPath TrimLineAndPath (Lorderia.Framework.Shapes.LorderiaLine _lorderiaLine, Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath, float _tolerance, GapCloser.Gap_Struct _gapStruct) {
    Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath0 = null;
    var _subpathList = _lorderiaPath.SubpathList;
    // An empty subpath list skips all branches, so null is returned without any indexing into the
    // list.
    if (_subpathList.Count > 0) {
      if (_gapStruct == Gap_Struct.Start_To_Start) {
        if (_subpathList[0].SubpathType == Lorderia.Framework.Shapes.SubpathType.Polyline) {
          // GetSubpathShape returns the shape of the given subpath. The cast relies on the
          // SubpathType check just above.
          var _lorderiaPolyline = (Lorderia.Framework.Shapes.LorderiaPolyline)GetSubpathShape (_lorderiaPath, 0);
          // TrimLineAndPolyline returns one polyline that replaces the shape of subpath 0. The
          // number of subpaths does not change in this case.
          var _lorderiaPolyline0 = TrimLineAndPolyline (_lorderiaLine, _lorderiaPolyline, _tolerance, Gap_Struct.Start_To_Start);
          if (_lorderiaPolyline0 != null && _lorderiaPolyline0.Vertices.Count > 0) {
            // Edits go to the result of Clone rather than to _lorderiaPath itself. The path start
            // is moved to the first vertex of the trimmed polyline.
            _lorderiaPath0 = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            _lorderiaPath0.StartPointOfPath = _lorderiaPolyline0.Vertices[0].Clone2D ();
            _lorderiaPath0.SubpathList[0].SetShape (_lorderiaPolyline0);
          }
        } else if (_subpathList[0].SubpathType == Lorderia.Framework.Shapes.SubpathType.EllipticalArc) {
          var _lorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)GetSubpathShape (_lorderiaPath, 0);
          // TrimLineAndArc returns a path of joined pieces. Its subpaths, not the path object
          // itself, are spliced into the result.
          var _lorderiaPath1 = TrimLineAndArc (_lorderiaLine, _lorderiaEllipticalArc, _tolerance, Gap_Struct.Start_To_Start);
          if (_lorderiaPath1 != null) {
            _lorderiaPath0 = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            // The arc subpath is removed, and the subpaths joined by TrimLineAndArc are inserted at
            // the front in its place. The path start moves to the start of the joined piece.
            _lorderiaPath0.SubpathList.RemoveAt (0);
            _lorderiaPath0.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D ();
            _lorderiaPath0.InsertSubpaths (0, _lorderiaPath1.SubpathList);
          }
        }
      } else if (_gapStruct == Gap_Struct.Start_To_End) {
        // *_To_End cases work on the path's last subpath and rebuild the path through
        // ReversePath. The joined piece is then written into subpath 0 of that result.
        if (_subpathList[_subpathList.Count - 1].SubpathType == Lorderia.Framework.Shapes.SubpathType.Polyline) {
          var _lorderiaPolyline = (Lorderia.Framework.Shapes.LorderiaPolyline)GetSubpathShape (_lorderiaPath, _subpathList.Count - 1);
          // The last subpath is trimmed with Start_To_End, so the line's start is joined to this
          // polyline's end.
          var _lorderiaPolyline0 = TrimLineAndPolyline (_lorderiaLine, _lorderiaPolyline, _tolerance, Gap_Struct.Start_To_End);
          if (_lorderiaPolyline0 != null && _lorderiaPolyline0.Vertices.Count > 0) {
            // The result of ReversePath is used in place of a plain clone in every case that
            // works on the last subpath.
            _lorderiaPath0 = ReversePath (_lorderiaPath);
            _lorderiaPath0.StartPointOfPath = _lorderiaPolyline0.Vertices[0].Clone2D ();
            // The trimmed polyline replaces subpath 0 of the ReversePath result, and the path
            // start is set from that polyline's first vertex.
            _lorderiaPath0.SubpathList[0].SetShape (_lorderiaPolyline0);
          }
        } else if (_subpathList[_subpathList.Count - 1].SubpathType == Lorderia.Framework.Shapes.SubpathType.EllipticalArc) {
          var _lorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)GetSubpathShape (_lorderiaPath, _subpathList.Count - 1);
          // The last subpath is an arc here, and TrimLineAndArc joins the line's start to that
          // arc's end.
          var _lorderiaPath1 = TrimLineAndArc (_lorderiaLine, _lorderiaEllipticalArc, _tolerance, Gap_Struct.Start_To_End);
          if (_lorderiaPath1 != null) {
            _lorderiaPath0 = ReversePath (_lorderiaPath);
            _lorderiaPath0.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D ();
            // Subpath 0 of the ReversePath result is dropped and the joined pieces are inserted at
            // index 0 in its place.
            _lorderiaPath0.SubpathList.RemoveAt (0);
            _lorderiaPath0.InsertSubpaths (0, _lorderiaPath1.SubpathList);
          }
        }
      } else if (_gapStruct == Gap_Struct.End_To_Start) {
        if (_subpathList[0].SubpathType == Lorderia.Framework.Shapes.SubpathType.Polyline) {
          var _lorderiaPolyline = (Lorderia.Framework.Shapes.LorderiaPolyline)GetSubpathShape (_lorderiaPath, 0);
          var _lorderiaPolyline0 = TrimLineAndPolyline (_lorderiaLine, _lorderiaPolyline, _tolerance, Gap_Struct.End_To_Start);
          // End_To_Start also works on the first subpath and differs from Start_To_Start only in
          // the mode passed to TrimLineAndPolyline.
          if (_lorderiaPolyline0 != null && _lorderiaPolyline0.Vertices.Count > 0) {
            _lorderiaPath0 = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            _lorderiaPath0.StartPointOfPath = _lorderiaPolyline0.Vertices[0].Clone2D ();
            _lorderiaPath0.SubpathList[0].SetShape (_lorderiaPolyline0);
          }
        } else if (_subpathList[0].SubpathType == Lorderia.Framework.Shapes.SubpathType.EllipticalArc) {
          var _lorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)GetSubpathShape (_lorderiaPath, 0);
          // Like Start_To_Start, this works on the first subpath and swaps it for the joined
          // pieces. Only the mode passed to TrimLineAndArc differs.
          var _lorderiaPath1 = TrimLineAndArc (_lorderiaLine, _lorderiaEllipticalArc, _tolerance, Gap_Struct.End_To_Start);
          if (_lorderiaPath1 != null) {
            _lorderiaPath0 = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            _lorderiaPath0.SubpathList.RemoveAt (0);
            _lorderiaPath0.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D ();
            _lorderiaPath0.InsertSubpaths (0, _lorderiaPath1.SubpathList);
          }
        }
      } else if (_gapStruct == Gap_Struct.End_To_End) {
        if (_subpathList[_subpathList.Count - 1].SubpathType == Lorderia.Framework.Shapes.SubpathType.Polyline) {
          var _lorderiaPolyline = (Lorderia.Framework.Shapes.LorderiaPolyline)GetSubpathShape (_lorderiaPath, _subpathList.Count - 1);
          // End_To_End joins the line's end to the end of the path's last polyline subpath.
          var _lorderiaPolyline0 = TrimLineAndPolyline (_lorderiaLine, _lorderiaPolyline, _tolerance, Gap_Struct.End_To_End);
          if (_lorderiaPolyline0 != null && _lorderiaPolyline0.Vertices.Count > 0) {
            _lorderiaPath0 = ReversePath (_lorderiaPath);
            _lorderiaPath0.StartPointOfPath = _lorderiaPolyline0.Vertices[0].Clone2D ();
            _lorderiaPath0.SubpathList[0].SetShape (_lorderiaPolyline0);
          }
        } else if (_subpathList[_subpathList.Count - 1].SubpathType == Lorderia.Framework.Shapes.SubpathType.EllipticalArc) {
          var _lorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)GetSubpathShape (_lorderiaPath, _subpathList.Count - 1);
          // The line's end is joined to the end of the last arc subpath, and the result is spliced
          // into the ReversePath result at index 0.
          var _lorderiaPath1 = TrimLineAndArc (_lorderiaLine, _lorderiaEllipticalArc, _tolerance, Gap_Struct.End_To_End);
          if (_lorderiaPath1 != null) {
            _lorderiaPath0 = ReversePath (_lorderiaPath);
            _lorderiaPath0.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D ();
            _lorderiaPath0.SubpathList.RemoveAt (0);
            _lorderiaPath0.InsertSubpaths (0, _lorderiaPath1.SubpathList);
          }
        }
      }
    }
    // Null comes back for an empty path, an unmatched Gap_Struct, a first or last subpath that is
    // neither Polyline nor EllipticalArc, or a failed trim.
    return _lorderiaPath0;
  }
  /// <summary>
  /// This is the same as TrimLineAndPath but joins a polyline instead of a line. Polyline-to-polyline
  /// joins go to TrimPolylines and polyline-to-arc joins go to TrimPolylineAndArc. It returns null on an
  /// empty path or a failed join.
  /// </summary>
  static Lorderia.Framework.Shapes.LorderiaPath TrimPolylineAndPath (Lorderia.Framework.Shapes.LorderiaPolyline _lorderiaPolyline, Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath, float _tolerance, GapCloser.Gap_Struct
      _gapStruct) {
    Lorderia.Framework.Shapes.LorderiaPath _lorderiaPath0 = null;
    var _subpathList = _lorderiaPath.SubpathList;
    if (_subpathList.Count > 0) {
      if (_gapStruct == Gap_Struct.Start_To_Start) {
        if (_subpathList[0].SubpathType == Lorderia.Framework.Shapes.SubpathType.Polyline) {
          var _lorderiaPolyline1 = (Lorderia.Framework.Shapes.LorderiaPolyline)GetSubpathShape (_lorderiaPath, 0);
          // TrimPolylines returns one polyline that replaces the shape of subpath 0, so the path
          // keeps its subpath count.
          var _lorderiaPolyline9 = TrimPolylines (_lorderiaPolyline, _lorderiaPolyline1, _tolerance, Gap_Struct.Start_To_Start);
          // Vertices[0] is read next, so a null or empty result from TrimPolylines is skipped.
          if (_lorderiaPolyline9 != null && _lorderiaPolyline9.Vertices.Count > 0) {
            _lorderiaPath0 = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            _lorderiaPath0.StartPointOfPath = _lorderiaPolyline9.Vertices[0].Clone2D ();
            _lorderiaPath0.SubpathList[0].SetShape (_lorderiaPolyline9);
          }
        } else if (_subpathList[0].SubpathType == Lorderia.Framework.Shapes.SubpathType.EllipticalArc) {
          var _lorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)GetSubpathShape (_lorderiaPath, 0);
          // Worked example: for polyline A,B,C,D, TrimPolylineAndArc returns a polyline D,C,B,P
          // followed by an arc. These two subpaths replace the one arc at index 0, so a path of 3
          // subpaths becomes 4.
          var _lorderiaPath1 = TrimPolylineAndArc (_lorderiaPolyline, _lorderiaEllipticalArc, _tolerance, Gap_Struct.Start_To_Start);
          if (_lorderiaPath1 != null) {
            _lorderiaPath0 = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            // The first arc subpath is replaced by the polyline-plus-arc subpaths that
            // TrimPolylineAndArc built. The polyline comes first, so the path now starts at the
            // polyline's far end.
            _lorderiaPath0.SubpathList.RemoveAt (0);
            _lorderiaPath0.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D ();
            _lorderiaPath0.InsertSubpaths (0, _lorderiaPath1.SubpathList);
          }
        }
      } else if (_gapStruct == Gap_Struct.Start_To_End) {
        if (_subpathList[_subpathList.Count - 1].SubpathType == Lorderia.Framework.Shapes.SubpathType.Polyline) {
          var _lorderiaPolyline1 = (Lorderia.Framework.Shapes.LorderiaPolyline)GetSubpathShape (_lorderiaPath, _subpathList.Count - 1);
          // Start_To_End joins this polyline's start to the end of the path's last polyline
          // subpath.
          var _lorderiaPolyline9 = TrimPolylines (_lorderiaPolyline, _lorderiaPolyline1, _tolerance, Gap_Struct.Start_To_End);
          if (_lorderiaPolyline9 != null && _lorderiaPolyline9.Vertices.Count > 0) {
            // For joins at the last subpath, the path comes from ReversePath and subpath 0 of
            // that result is replaced.
            _lorderiaPath0 = ReversePath (_lorderiaPath);
            _lorderiaPath0.StartPointOfPath = _lorderiaPolyline9.Vertices[0].Clone2D ();
            _lorderiaPath0.SubpathList[0].SetShape (_lorderiaPolyline9);
          }
        } else if (_subpathList[_subpathList.Count - 1].SubpathType == Lorderia.Framework.Shapes.SubpathType.EllipticalArc) {
          var _lorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)GetSubpathShape (_lorderiaPath, _subpathList.Count - 1);
          // The polyline's start is joined to the end of the last arc subpath. The
          // polyline-plus-arc pair again replaces one subpath, so the count grows by one.
          var _lorderiaPath1 = TrimPolylineAndArc (_lorderiaPolyline, _lorderiaEllipticalArc, _tolerance, Gap_Struct.Start_To_End);
          if (_lorderiaPath1 != null) {
            _lorderiaPath0 = ReversePath (_lorderiaPath);
            _lorderiaPath0.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D ();
            _lorderiaPath0.SubpathList.RemoveAt (0);
            _lorderiaPath0.InsertSubpaths (0, _lorderiaPath1.SubpathList);
          }
        }
      } else if (_gapStruct == Gap_Struct.End_To_Start) {
        if (_subpathList[0].SubpathType == Lorderia.Framework.Shapes.SubpathType.Polyline) {
          var _lorderiaPolyline1 = (Lorderia.Framework.Shapes.LorderiaPolyline)GetSubpathShape (_lorderiaPath, 0);
          // End_To_Start joins this polyline's end to the start of the path's first polyline
          // subpath, using the same splice as Start_To_Start.
          var _lorderiaPolyline9 = TrimPolylines (_lorderiaPolyline, _lorderiaPolyline1, _tolerance, Gap_Struct.End_To_Start);
          if (_lorderiaPolyline9 != null && _lorderiaPolyline9.Vertices.Count > 0) {
            _lorderiaPath0 = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            _lorderiaPath0.StartPointOfPath = _lorderiaPolyline9.Vertices[0].Clone2D ();
            _lorderiaPath0.SubpathList[0].SetShape (_lorderiaPolyline9);
          }
        } else if (_subpathList[0].SubpathType == Lorderia.Framework.Shapes.SubpathType.EllipticalArc) {
          var _lorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)GetSubpathShape (_lorderiaPath, 0);
          // For polyline A,B,C,D, TrimPolylineAndArc gives A,B,C,P followed by the arc, so the new
          // path starts at A.
          var _lorderiaPath1 = TrimPolylineAndArc (_lorderiaPolyline, _lorderiaEllipticalArc, _tolerance, Gap_Struct.End_To_Start);
          if (_lorderiaPath1 != null) {
            _lorderiaPath0 = (Lorderia.Framework.Shapes.LorderiaPath)_lorderiaPath.Clone ();
            _lorderiaPath0.SubpathList.RemoveAt (0);
            _lorderiaPath0.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D ();
            _lorderiaPath0.InsertSubpaths (0, _lorderiaPath1.SubpathList);
          }
        }
      } else if (_gapStruct == Gap_Struct.End_To_End) {
        if (_subpathList[_subpathList.Count - 1].SubpathType == Lorderia.Framework.Shapes.SubpathType.Polyline) {
          var _lorderiaPolyline1 = (Lorderia.Framework.Shapes.LorderiaPolyline)GetSubpathShape (_lorderiaPath, _subpathList.Count - 1);
          // End_To_End joins this polyline's end to the end of the path's last polyline subpath.
          var _lorderiaPolyline9 = TrimPolylines (_lorderiaPolyline, _lorderiaPolyline1, _tolerance, Gap_Struct.End_To_End);
          if (_lorderiaPolyline9 != null && _lorderiaPolyline9.Vertices.Count > 0) {
            _lorderiaPath0 = ReversePath (_lorderiaPath);
            _lorderiaPath0.StartPointOfPath = _lorderiaPolyline9.Vertices[0].Clone2D ();
            _lorderiaPath0.SubpathList[0].SetShape (_lorderiaPolyline9);
          }
        } else if (_subpathList[_subpathList.Count - 1].SubpathType == Lorderia.Framework.Shapes.SubpathType.EllipticalArc) {
          var _lorderiaEllipticalArc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc)GetSubpathShape (_lorderiaPath, _subpathList.Count - 1);
          // The polyline's end is joined to the end of the last arc subpath. The result goes into
          // subpath 0 of the ReversePath result, like the other last-subpath cases.
          var _lorderiaPath1 = TrimPolylineAndArc (_lorderiaPolyline, _lorderiaEllipticalArc, _tolerance, Gap_Struct.End_To_End);
          if (_lorderiaPath1 != null) {
            _lorderiaPath0 = ReversePath (_lorderiaPath);
            _lorderiaPath0.StartPointOfPath = _lorderiaPath1.StartPointOfPath.Clone2D ();
            _lorderiaPath0.SubpathList.RemoveAt (0);
            _lorderiaPath0.InsertSubpaths (0, _lorderiaPath1.SubpathList);
          }
        }
      }
    }
    // This returns the spliced path, or null under the same conditions as TrimLineAndPath.
    return _lorderiaPath0;
  }
}
}
