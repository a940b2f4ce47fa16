/*
 * Collects the edges of one hatch boundary as DXF shapes and turns them into framework shapes. The
 * edge array has to be sized by SetEdgesCount and then AllocateShapes before CreateEdge fills its
 * slots by index. GetIxtadorShapes then walks the slots in order and hands each one to a converter
 * chosen by its shape type. A polyline edge is split by BuildShapes into straight runs and
 * circular arcs taken from vertex bulges, after its vertices are scaled by factors derived from
 * the extrusion's object coordinate system (OCS) axes. The boundary type is an integer of bit
 * flags read by the Is* methods.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Ixtador.Framework.Shapes;
using System.Runtime.Serialization;
namespace Ixtador.Conversion.Files.Readers.Dxf
{
  [Serializable]
  sealed class DxfHatchBoundary
  {
    public DxfHatchBoundary()
    {
      // Starts with an empty array so GetShapes and GetIxtadorShapes return no shapes instead of
      // failing before AllocateShapes is called.
      _GsLorderiaShapes = new LorderiaDxfShape[0];
    }

    /// <summary>
    /// Set when BuildShapes finishes its conversion; it is cleared at the start of each call, so
    /// every call converts the given polyline.
    /// </summary>
    private bool shapeListConstructed = false;

    #region IxtadorShape_List
    /// <summary>
    /// Copies the array into a new list on every call, so adding or removing items in the result
    /// leaves the boundary's slots unchanged; the shape objects themselves are the same references.
    /// </summary>
    public IList<LorderiaDxfShape> GetShapes()
    {
      return new List<LorderiaDxfShape> ( this._GsLorderiaShapes ) ;
    }

    /// <summary>
    /// Bit flags for the kind of boundary, each tested by one Is* method; for example 17 reads as
    /// external and outermost but not derived, and 0 as unspecified.
    /// </summary>
    private int HatchBoundaryType;

    public int GetBoundaryType()
    {
      return this.HatchBoundaryType;
    }

    public void SetBoundaryType( int nHatchBoundary )
    {
      HatchBoundaryType = nHatchBoundary;
    }

    /// <summary>
    /// Changing this has no effect on an existing edge array until AllocateShapes is called again;
    /// CloneBoundary copies it and SerializeData writes it.
    /// </summary>
    private int NumOfBoundaryEdges;

    public void SetEdgesCount( int numOfBoundaryEdges )
    {
      NumOfBoundaryEdges = numOfBoundaryEdges;
    }

    // External boundary
    public bool IsExternal()
    {
      return ( this.HatchBoundaryType & 1 ) == 1;
    }

    // Outermost boundary
    public bool IsOutermost()
    {
      return ( this.HatchBoundaryType & 16 ) == 16;
    }

    // Derived boundary
    public bool IsDerived()
    {
      return ( this.HatchBoundaryType & 4 ) == 4;
    }

    // Boundary without any type flag set
    public bool IsUnspecified()
    {
      return this.HatchBoundaryType == 0;
    }

    /// <summary>
    /// Converts the stored edges in array order, so the output keeps boundary order, with one
    /// polyline edge possibly expanding into several shapes. Insert edges and any type without a
    /// case add nothing.
    /// </summary>
    public IList<IxtadorShape> GetIxtadorShapes()
    {
      List<IxtadorShape> shapeList = new List<IxtadorShape>();

      for ( int i = 0; i < this.GetShapes().Count; i++ )
      {
        switch ( this.GetShapes()[ i ].ShapeType )
        {
          case DxfShapeType.Insert:
            break;

          case DxfShapeType.Polyline:
            // BuildShapes can return several polylines and arcs for a single edge, hence AddRange
            // rather than Add.
            shapeList.AddRange( this.BuildShapes( ( DxfPolyline ) this.GetShapes()[ i ] ) );
            break;

          case DxfShapeType.Spline:
            shapeList.Add( CreateBezierPath( ( DxfSpline ) this.GetShapes()[ i ] ) );
            break;

          case DxfShapeType.Line:
            shapeList.Add( CreateLine( ( DxfLine ) this.GetShapes()[ i ] ) );
            break;

          case DxfShapeType.EllipticArc:
            shapeList.Add( CreateEllipticalArc( ( DxfEllipse ) this.GetShapes()[ i ] ) );
            break;
        }
      }

      return shapeList;
    }

    /// <summary>
    /// Does nothing unless the polyline's points are flagged relative to the OCS, a flag that any
    /// extrusion setter turns on.
    /// </summary>
    private static void ApplyOcsScale( List<DxfVertex> vertexList, DxfPolyline polyline )
    {
      if ( polyline.PointsRelativeToOcs == false )
      {
        return;
      }

      // V11..V13 hold the extrusion direction N; V22 is the world Y axis and v23 the world Z axis,
      // the two helper axes of the arbitrary axis algorithm.
      double V11 = polyline.Extrusion[ 0 ];
      double V12 = polyline.Extrusion[ 1 ];
      double V13 = polyline.Extrusion[ 2 ];

      double V22X = 0.0;
      double V22Y = 1.0;
      double V22Z = 0.0;

      double V33X = -1;
      double V33Y = -1;
      double V33Z = -1;

      double v23X = 0.0;
      double v23Y = 0.0;
      double v23Z = 1.0;

      // 1/64 is the arbitrary axis algorithm's threshold for treating N as close to the world Z
      // axis.
      const double Tol = ( 1.0 / 64.0 );

      // Near world Z the OCS X axis V33 is world Y × N, otherwise world Z × N; for N = (0, 0, −1)
      // the first case gives V33 = (−1, 0, 0).
      if ( System.Math.Abs( V11 ) < Tol &&
           System.Math.Abs( V12 ) < Tol )
      {
        V33X = ( V13 * V22Y ) - ( V12 * V22Z );
        V33Y = ( V11 * V22Z ) - ( V13 * V22X );
        V33Z = ( V12 * V22X ) - ( V11 * V22Y );
      }
      else
      {
        V33X = ( V13 * v23Y ) - ( V12 * v23Z );
        V33Y = ( V11 * v23Z ) - ( V13 * v23X );
        V33Z = ( V12 * v23X ) - ( V11 * v23Y );
      }

      // N × V33 gives the OCS Y axis; for N = (0, 0, −1) it is (0, 1, 0).
      double V23X1 = ( V12 * V33Z ) - ( V13 * V33Y );
      double V23Y1 = ( V13 * V33X ) - ( V11 * V33Z );
      double V23Z1 = ( V11 * V33Y ) - ( V12 * V33X );

      // Only the X component of the unit OCS X axis and the Y component of the unit OCS Y axis are
      // kept, as per-axis factors; N = (0, 0, −1) gives −1 and 1, and N = (0, 0, 1) gives 1 and 1.
      double matrixIsRotated1 = V33X / ( System.Math.Sqrt( ( V33X * V33X ) + ( V33Y * V33Y ) + ( V33Z * V33Z ) ) );
      double matrixIsRotated2 = V23Y1 / ( System.Math.Sqrt( ( V23X1 * V23X1 ) + ( V23Y1 * V23Y1 ) + ( V23Z1 * V23Z1 ) ) );

      // When both factors are exactly 1 the vertices are left alone; otherwise X is multiplied by
      // the first and Y by the second, so N = (0, 0, −1) mirrors every X coordinate.
      if ( ( matrixIsRotated1 != 1 ) || ( matrixIsRotated2 != 1 ) )
      {
        for ( int i = 0; i < vertexList.Count; i++ )
        {
          vertexList[ i ].GetLocation().X *= ( float ) matrixIsRotated1;
          vertexList[ i ].GetLocation().Y *= ( float ) matrixIsRotated2;
        }
      }
    }

    /// <summary>
    /// Moves the end by whole turns into [start, start + 2π) and returns the counterclockwise sweep
    /// in [0, 2π); equal angles give 0. Example: start 3π/2, end π/2 moves the end to 5π/2, so the
    /// sweep is π.
    /// </summary>
    private static float GetSweepAngle( float startParamAngle, float endParamAngle )
    {
      while ( endParamAngle > startParamAngle )
      {
        endParamAngle -= 2 * ( float ) System.Math.PI;
      }

      while ( endParamAngle < startParamAngle )
      {
        endParamAngle += 2 * ( float ) System.Math.PI;
      }

      float sweepAngle = endParamAngle - startParamAngle;

      return sweepAngle;
    }

    /// <summary>
    /// Mirror of GetSweepAngle: moves the start by whole turns into [end, end + 2π) and returns end
    /// − start, a clockwise sweep in (−2π, 0]. Example: start π/2, end 3π/2 moves the start to
    /// 5π/2, so the sweep is −π.
    /// </summary>
    private static float GetReverseSweepAngle( float startParamAngle, float endParamAngle )
    {
      while ( startParamAngle > endParamAngle )
      {
        startParamAngle -= 2 * ( float ) System.Math.PI;
      }

      while ( startParamAngle < endParamAngle )
      {
        startParamAngle += 2 * ( float ) System.Math.PI;
      }

      float sweepAngle = endParamAngle - startParamAngle;

      return sweepAngle;
    }

    /// <summary>
    /// Builds the circular arc between two vertices from the start vertex's bulge, or returns null
    /// when the vertices coincide. The bulge must be nonzero, since zero makes the arc height zero
    /// and the radius a division by zero.
    /// </summary>
    private static IxtadorEllipticalArc CreateBulgeArc( DxfVertex startVertex, DxfVertex endVertex )
    {
      IxtadorEllipticalArc ellipticalArc = ( IxtadorEllipticalArc ) Ixtador.Framework.Factory.ShapeFactory.CreateShape( Ixtador.Framework.Shapes.IxtadorShapeType.EllipticalArc );

      ellipticalArc.Manipulator = Framework.Factory.ShapeFactory.GetManipulator( Framework.Shapes.Manipulator.IxtadorManipulatorType.CircularArcManipulator );

      double startX = startVertex.GetLocation().X;
      double startY = startVertex.GetLocation().Y;

      double endX = endVertex.GetLocation().X;
      double endY = endVertex.GetLocation().Y;

      // Slope of the chord: infinite for a vertical chord, which takes its own branch, and NaN for
      // coincident points, which the zero-length check catches first.
      double deltaY = ( endY - startY ) / ( endX - startX );

      double chordLength = System.Math.Sqrt( System.Math.Pow( startX - endX, 2 ) + System.Math.Pow( startY - endY, 2 ) );

      if ( chordLength == 0 )
      {
        return null;
      }

      // Height of the arc above the chord's midpoint, |bulge| × chord / 2.
      double bulgeHeight = System.Math.Abs( ( startVertex.GetBulge() * chordLength ) / 2 );

      // Radius from chord c and height h: r = (h² + (c/2)²) / (2h). Example: vertices (0,0) and
      // (2,0) with bulge 1 give c = 2, h = 1 and r = 1, a half circle.
      ellipticalArc.MajorLength = ( float ) ( ( ( bulgeHeight * bulgeHeight ) + ( ( chordLength / 2 ) * ( chordLength / 2 ) ) ) / ( 2 * bulgeHeight ) );
      ellipticalArc.RatioMinorMajor = 1.0f;

      // For a vertical chord the center shares the midpoint's Y and lies r − h to the right or
      // left of it; when |bulge| > 1, h exceeds r, the offset turns negative and the center moves
      // across the chord.
      if ( double.IsInfinity( deltaY ) )
      {
        //midpoint of line
        double centerToChord = ellipticalArc.MajorLength - bulgeHeight;
        double startParamAngle = System.Math.Atan2( startY - ( ( startY + endY ) / 2 ),
                                                     startX - ( ( startX + endX ) / 2 ) - centerToChord );
        double endParamAngle = System.Math.Atan2( endY - ( ( startY + endY ) / 2 ),
                                                     endX - ( ( startX + endX ) / 2 ) - centerToChord );
        ellipticalArc.CenterPoint.Y = ( ( float ) ( ( startY + endY ) / 2 ) );

        // A positive bulge puts the center on the +X side for a downward chord and on the −X side
        // for an upward one, recomputing the angles from that center; a negative bulge reverses
        // this choice.
        if ( startVertex.GetBulge() > 0 )
        {
          if ( startY > endY )
          {
            ellipticalArc.CenterPoint.X = ( float ) ( ( startX + endX ) / 2 + centerToChord );

            // Adding 2π before the remainder moves atan2's [−π, π] result into [0, 2π); for
            // example −π/2 becomes 3π/2.
            startParamAngle = ( startParamAngle + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI );
            ellipticalArc.StartAngle = ( float ) startParamAngle;

            endParamAngle = ( endParamAngle + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI ); // to put everything on the same reportModel
          }
          else
          {
            ellipticalArc.CenterPoint.X = ( float ) ( ( startX + endX ) / 2 - centerToChord );

            startParamAngle = ( System.Math.Atan2( startY - ( ( startY + endY ) / 2 ), startX - ( ( startX + endX ) / 2 ) + centerToChord ) + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI );
            ellipticalArc.StartAngle = ( float ) startParamAngle;
            endParamAngle = ( System.Math.Atan2( endY - ( ( startY + endY ) / 2 ), endX - ( ( startX + endX ) / 2 ) + centerToChord ) + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI ); // to put everything on the same reportModel
          }

          // Positive bulges take the counterclockwise sweep from GetSweepAngle.
          ellipticalArc.SweepAngle = GetSweepAngle( ( float ) startParamAngle, ( float ) endParamAngle );
        }
        else
        {
          if ( startY < endY )
          {
            ellipticalArc.CenterPoint.X = ( float ) ( ( startX + endX ) / 2 + centerToChord );

            endParamAngle = ( endParamAngle + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI ); // to put everything on the same reportModel
            startParamAngle = ( startParamAngle + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI );
            ellipticalArc.StartAngle = ( float ) startParamAngle;
          }
          else
          {
            ellipticalArc.CenterPoint.X = ( float ) ( ( startX + endX ) / 2 - centerToChord );
            startParamAngle = ( System.Math.Atan2( startY - ( ( startY + endY ) / 2 ), startX - ( ( startX + endX ) / 2 ) + centerToChord ) + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI );
            endParamAngle = ( System.Math.Atan2( endY - ( ( startY + endY ) / 2 ), endX - ( ( startX + endX ) / 2 ) + centerToChord ) + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI ); // to put everything on the same reportModel
            ellipticalArc.StartAngle = ( float ) startParamAngle;
          }

          // Negative bulges take the clockwise, non-positive sweep from GetReverseSweepAngle.
          ellipticalArc.SweepAngle = GetReverseSweepAngle( ( float ) startParamAngle, ( float ) endParamAngle );
        }
      }
      else
      {
        // With chord slope m the center sits on the chord's perpendicular; dividing r − h by √(1 +
        // m²) lets the two candidate centers be written as midpoint + (m·c, −c) and midpoint −
        // (m·c, −c), where c is this value.
        double centerToChord = ( ellipticalArc.MajorLength - bulgeHeight ) / System.Math.Sqrt( 1 + deltaY * deltaY );
        // Both angles are measured from the first candidate center, midpoint + (m·c, −c); the
        // branches below keep that center or switch to the other one and recompute.
        double startParamAngle = System.Math.Atan2( startY - ( ( ( startY + endY ) / 2 ) - centerToChord ),
                                                     startX - ( ( startX + endX ) / 2 ) - deltaY * centerToChord );
        double endParamAngle = System.Math.Atan2( endY - ( ( ( startY + endY ) / 2 ) - centerToChord ),
                                                     endX - ( ( startX + endX ) / 2 ) - deltaY * centerToChord );
        if ( startVertex.GetBulge() > 0 )
        {
          // Keeps the first candidate when the start angle's absolute value is not larger.
          // Example: (0,0) to (2,0) with bulge 1 gives m = 0 and c = 0, a start angle of π and an
          // end angle of 0, so the other branch runs: center (1,0), start π, sweep π.
          if ( System.Math.Abs( startParamAngle ) <= System.Math.Abs( endParamAngle ) )
          {
            ellipticalArc.CenterPoint.X = ( float ) ( ( startX + endX ) / 2 + deltaY * centerToChord );
            ellipticalArc.CenterPoint.Y = ( float ) ( ( startY + endY ) / 2 - centerToChord );
            startParamAngle = ( startParamAngle + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI );
            ellipticalArc.StartAngle = ( float ) startParamAngle;

            endParamAngle = ( endParamAngle + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI ); // to put everything on the same reportModel
          }
          else
          {
            ellipticalArc.CenterPoint.X = ( float ) ( ( startX + endX ) / 2 - deltaY * centerToChord );
            ellipticalArc.CenterPoint.Y = ( float ) ( ( startY + endY ) / 2 + centerToChord );
            startParamAngle = ( System.Math.Atan2( startY - ( ( startY + endY ) / 2 + centerToChord ), startX - ( ( startX + endX ) / 2 ) + deltaY * centerToChord ) + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI );
            ellipticalArc.StartAngle = ( float ) startParamAngle;
            endParamAngle = ( System.Math.Atan2( endY - ( ( startY + endY ) / 2 + centerToChord ), endX - ( ( startX + endX ) / 2 ) + deltaY * centerToChord ) + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI ); // to put everything on the same reportModel
          }

          ellipticalArc.SweepAngle = GetSweepAngle( ( float ) startParamAngle, ( float ) endParamAngle );
        }
        else
        {
          // For a negative bulge the test is reversed: the first candidate is kept when the start
          // angle's absolute value is at least the end angle's.
          if ( System.Math.Abs( startParamAngle ) >= System.Math.Abs( endParamAngle ) )
          {
            ellipticalArc.CenterPoint.X = ( float ) ( ( startX + endX ) / 2 + deltaY * centerToChord );
            ellipticalArc.CenterPoint.Y = ( float ) ( ( startY + endY ) / 2 - centerToChord );
            endParamAngle = ( endParamAngle + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI ); // to put everything on the same reportModel
            startParamAngle = ( startParamAngle + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI );
            ellipticalArc.StartAngle = ( float ) startParamAngle;
          }
          else
          {
            ellipticalArc.CenterPoint.X = ( float ) ( ( startX + endX ) / 2 - deltaY * centerToChord );
            ellipticalArc.CenterPoint.Y = ( float ) ( ( startY + endY ) / 2 + centerToChord );
            startParamAngle = ( System.Math.Atan2( startY - ( ( startY + endY ) / 2 + centerToChord ), startX - ( ( startX + endX ) / 2 ) + deltaY * centerToChord ) + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI );
            ellipticalArc.StartAngle = ( float ) startParamAngle;
            endParamAngle = ( System.Math.Atan2( endY - ( ( startY + endY ) / 2 + centerToChord ), endX - ( ( startX + endX ) / 2 ) + deltaY * centerToChord ) + ( 2 * System.Math.PI ) ) % ( 2 * System.Math.PI ); // to put everything on the same reportModel
          }

          ellipticalArc.SweepAngle = GetReverseSweepAngle( ( float ) startParamAngle, ( float ) endParamAngle );
        }
      }

      return ellipticalArc;
    }

    private static IxtadorLine CreateLine( DxfLine line )
    {
      IxtadorLine ixtadorLine = ( IxtadorLine ) Ixtador.Framework.Factory.ShapeFactory.CreateShape( Ixtador.Framework.Shapes.IxtadorShapeType.Line );
      ixtadorLine.StartPoint = line.GetStartPoint();
      ixtadorLine.EndPoint = line.GetEndPoint();

      return ixtadorLine;
    }

    /// <summary>
    /// Conversion is left to the spline's BuildBezierPath, whose result is returned as it is.
    /// </summary>
    private static IxtadorBezierPath CreateBezierPath( DxfSpline spline )
    {
      IxtadorBezierPath shape = new IxtadorBezierPath();
      shape = spline.BuildBezierPath();

      return shape;
    }

    /// <summary>
    /// Copies the center, takes the major length from the major-axis endpoint and normalizes the
    /// angles, treated as radians, so the sweep comes out non-negative. Note that pi holds a full
    /// turn, 2π.
    /// </summary>
    private static IxtadorEllipticalArc CreateEllipticalArc( DxfEllipse ellArc )
    {
      float startAngle;
      float endAngle;
      float pi = 2 * ( float ) System.Math.PI;
      float endParam;

      IxtadorEllipticalArc EllArc = ( IxtadorEllipticalArc ) Framework.Factory.ShapeFactory.CreateShape( Framework.Shapes.IxtadorShapeType.EllipticalArc );
      EllArc.Manipulator = Framework.Factory.ShapeFactory.GetManipulator( Framework.Shapes.Manipulator.IxtadorManipulatorType.EllipticalArcManipulator );
      EllArc.CenterPoint = ellArc.GetCenterPoint().Clone();
      // Treats the major-axis endpoint as a vector and takes its length in the XY plane.
      EllArc.MajorLength = ( float ) System.Math.Sqrt( ( ( double ) ellArc.GetMajorAxisEnd().X * ellArc.GetMajorAxisEnd().X ) +
                                                        ( ( double ) ellArc.GetMajorAxisEnd().Y * ellArc.GetMajorAxisEnd().Y ) );
      EllArc.RatioMinorMajor = ellArc.GetAxisRatio();
      // The atan2 of that vector plus a full turn, so the axis angle falls between π and 3π.
      EllArc.AxisAngle = ( float ) ( ( 2 * System.Math.PI ) + ( System.Math.Atan2( ( double ) ellArc.GetMajorAxisEnd().Y,
                                                                                 ( double ) ellArc.GetMajorAxisEnd().X ) % ( 2 * System.Math.PI ) ) );
      startAngle = ellArc.GetStartAngle();
      endAngle = ellArc.GetEndAngle();
      EllArc.SweepAngle = endAngle - startAngle;

      // A span of a full turn or more is reduced: the start is wrapped into [0, 2π), and the end
      // becomes start + 2π if it lay after the start, giving a whole ellipse, or is wrapped the
      // same way otherwise. Example: start 0, end 2π gives sweep 2π.
      if ( System.Math.Abs( EllArc.SweepAngle ) >= pi )
      {
        endParam = ellArc.GetStartAngle() % pi;
        startAngle = ( ( endParam < 0 ) ? ( pi + endParam ) : endParam );

        if ( ellArc.GetEndAngle() > ellArc.GetStartAngle() )
        {
          endAngle = startAngle + pi;
        }
        else
        {
          endParam = ellArc.GetEndAngle() % pi;
          endAngle = ( ( endParam < 0 ) ? ( pi + endParam ) : endParam );
        }
      }

      // An end still before the start is advanced by one turn. Example: start 5.5, end 0.5 makes
      // the end about 6.78 and the sweep about 1.28.
      endAngle = endAngle < startAngle ? pi + endAngle : endAngle;

      EllArc.StartAngle = startAngle;
      EllArc.SweepAngle = endAngle - startAngle;

      return EllArc;
    }

    /// <summary>
    /// Walks consecutive vertex pairs, since a vertex's bulge shapes the segment to the next
    /// vertex: straight runs become polylines, bulged segments become arcs, and the closing pair is
    /// handled after the loop. Example: closed A (bulge 0), B (bulge 1), C (bulge 0) gives polyline
    /// A–B, arc B–C and polyline C–A. An open path with fewer than two vertices gives an empty
    /// list.
    /// </summary>
    public IList<IxtadorShape> BuildShapes( DxfPolyline path )
    {
      List<IxtadorShape> shapeList = new List<IxtadorShape>();
      List<DxfVertex> tempPolyline = new List<DxfVertex>();
      tempPolyline.AddRange( path.GetVertices() );
      IxtadorPolyline polyline = ( IxtadorPolyline ) Framework.Factory.ShapeFactory.CreateShape( Framework.Shapes.IxtadorShapeType.Polyline );

      // Scaling runs before any location is cloned, so every emitted point carries the OCS
      // factors.
      ApplyOcsScale( tempPolyline, path );

      shapeListConstructed = false;

      if ( !shapeListConstructed )
      {
        DxfVertex vertex, nextVertex;
        for ( int i = 0; i < tempPolyline.Count - 1; i++ )
        {
          vertex = tempPolyline[ i ];
          nextVertex = tempPolyline[ i + 1 ];

          // A straight segment adds only its start point; its end arrives as the next segment's
          // start or through the closing steps.
          if ( vertex.GetBulge() == 0 )
          {
            polyline.Vertices.Add( vertex.GetLocation().Clone() );
          }
          else
          {
            // Before an arc, a pending straight run is ended at this vertex and emitted and a
            // fresh polyline is started, so shapes stay in path order.
            if ( polyline.Vertices.Count != 0 )
            {
              polyline.Vertices.Add( vertex.GetLocation().Clone() );
              shapeList.Add( polyline );
              polyline = ( IxtadorPolyline ) Framework.Factory.ShapeFactory.CreateShape( Framework.Shapes.IxtadorShapeType.Polyline );
            }

            IxtadorEllipticalArc pathArc = CreateBulgeArc( vertex, nextVertex );

            // Coincident vertices give no arc, so that segment adds nothing.
            if ( pathArc != null )
            {
              shapeList.Add( pathArc );
            }
          }
        }

        // A closed path (flag 1) also converts the last-to-first segment; a straight closing
        // segment ends the pending polyline at the first vertex, even when that polyline was still
        // empty.
        if ( path.GetClosed() == 1 )
        {
          vertex = tempPolyline[ tempPolyline.Count - 1 ];
          nextVertex = tempPolyline[ 0 ];

          if ( vertex.GetBulge() == 0 )
          {
            polyline.Vertices.Add( vertex.GetLocation().Clone() );
            polyline.Vertices.Add( nextVertex.GetLocation().Clone() );
            shapeList.Add( polyline );
          }
          else
          {
            // Before a bulged closing segment, a pending run is ended at the last vertex.
            if ( polyline.Vertices.Count > 0 )
            {
              polyline.Vertices.Add( vertex.GetLocation().Clone() );
              shapeList.Add( polyline );
            }

            IxtadorEllipticalArc pathArc = CreateBulgeArc( vertex, nextVertex );

            if ( pathArc != null )
            {
              shapeList.Add( pathArc );
            }
          }
        }
        else
        {
          // An open path ends the pending run at its last vertex; a run that never started is not
          // emitted.
          if ( polyline.Vertices.Count > 0 )
          {
            polyline.Vertices.Add( tempPolyline[ tempPolyline.Count - 1 ].GetLocation().Clone() );
            shapeList.Add( polyline );
          }
        }

        shapeListConstructed = true;
      }

      return shapeList;
    }
    #endregion

    #region PrivateMembers
    /// <summary>
    /// Edge slots in boundary order. Field serialization skips the array because of NonSerialized,
    /// so SerializeData adds it explicitly; AllocateShapes replaces the whole array.
    /// </summary>
    [NonSerialized]
    private LorderiaDxfShape[] _GsLorderiaShapes;
    #endregion

    /// <summary>
    /// Puts a new edge object into the slot: 1 line, 2 ellipse set up as a circle (ratio 1,
    /// circular-arc manipulation), 3 ellipse, 4 spline, 5 polyline. Any other value leaves the slot
    /// as it was, which is null after AllocateShapes. edgeIndex must be below the allocated length.
    /// </summary>
    public void CreateEdge( int edgeIndex, int NEdge )
    {
      switch ( NEdge )
      {
        default:
          break;
        case 1:
          _GsLorderiaShapes[ edgeIndex ] = new DxfLine();
          break;
        case 2:
          DxfEllipse dxfHType2;
          dxfHType2 = new DxfEllipse();
          dxfHType2.SetManipulatingType( ShapeManipulatingType.CircularArc );
          dxfHType2.SetAxisRatio( 1 );
          _GsLorderiaShapes[ edgeIndex ] = dxfHType2;
          break;
        case 3:
          DxfEllipse dxfHtype3;
          dxfHtype3 = new DxfEllipse();
          _GsLorderiaShapes[ edgeIndex ] = dxfHtype3;
          break;
        case 4:
          _GsLorderiaShapes[ edgeIndex ] = new DxfSpline();
          break;
        case 5:
          _GsLorderiaShapes[ edgeIndex ] = new DxfPolyline();
          break;
      }
    }

    /// <summary>
    /// Returns the stored object itself rather than a copy; an index outside the allocated range
    /// throws.
    /// </summary>
    public LorderiaDxfShape GetShape( int edgeIndex )
    {
      return this._GsLorderiaShapes[ edgeIndex ];
    }

    public void AllocateShapes()
    {
      // Discards any existing edges and makes an array of null slots sized from the last
      // SetEdgesCount value; a count of 0 gives an empty array, which converts to no shapes.
      this._GsLorderiaShapes = new LorderiaDxfShape[ this.NumOfBoundaryEdges ];
    }

    /// <summary>
    /// Copies only the type flags and edge count; the clone's edge array stays empty until its own
    /// AllocateShapes call sizes it from the copied count.
    /// </summary>
    public object CloneBoundary()
    {
      DxfHatchBoundary clone = new DxfHatchBoundary();
      clone.HatchBoundaryType = this.HatchBoundaryType;
      clone.NumOfBoundaryEdges = this.NumOfBoundaryEdges;
      return clone;
    }

    #region Serialization

    /// <summary>
    /// Writes the edge array under DxfEdgeObj, together with the edge count and type flags, into
    /// the given SerializationInfo.
    /// </summary>
    public void SerializeData( SerializationInfo info )
    {
      info.AddValue( "DxfEdgeObj", this._GsLorderiaShapes );
      info.AddValue( "NumOfBoundaryEdges", this.NumOfBoundaryEdges );
      info.AddValue( "HatchBoundaryType", this.HatchBoundaryType );

    }

    #endregion
  }
}
