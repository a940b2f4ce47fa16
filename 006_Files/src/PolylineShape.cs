/*
 * Holds a DXF polyline's flag, elevation, thickness, weight and vertices, and turns them into
 * framework shapes. BuildShapes first scales vertex X and Y from object coordinates when needed,
 * then walks consecutive vertex pairs. Straight runs collect into an IxtadorPolyline, and each
 * vertex with a non-zero bulge ends the current run and emits an elliptical arc to the next
 * vertex. Bit 1 of the flag adds a closing segment from the last vertex to the first. Results
 * accumulate in the list that GetShapes returns, and the processed flag stops a second build from
 * adding them again.
 */
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using System;
using System.Collections.Generic;

/// <summary>
/// Polyline shape. It could be closed or open and could contain a list of vertices with bulges (curve instructions).
/// </summary>
internal sealed class PolylineShape : LorderiaDxfShape
{
	#region Fields

	private int _Flag;
	private double _Elevation;
	private double _Thickness;
	private int _Weight;
	private IList<DxfVertex> _VertexList;
	private bool _IsProcessed;
    private List<IxtadorShape> _ConvertedShapeList;

	#endregion Fields

	#region Constructors and Destructors

	public PolylineShape( )
	{
        _VertexList = new List<DxfVertex>();
        _ConvertedShapeList = new List<IxtadorShape>();
        this.SetShapeType(DxfShapeType.Polyline);
	}

	#endregion Constructors and Destructors

	#region Public Methods and Operators

	/// <summary>
	/// Flag value (1 if closed)
	/// </summary>
	public int GetClosed()
	{
		// Returns the whole flag value; BuildShapes tests only its lowest bit.
		return _Flag;
	}

	public void SetClosed(int value)
	{
		_Flag = value;
	}

	public double GetElevation()
	{
		return _Elevation;
	}

	public void SetElevation(double value)
	{
		_Elevation = value;
	}

	public double GetThickness()
	{
		return _Thickness;
	}

	public void SetThickness(double value)
	{
		_Thickness = value;
	}

	public void SetWeight(int value)
	{
		_Weight = value;
	}

	/// <summary>
	/// List of vertices
	/// </summary>
	public IList<DxfVertex> GetVertices()
	{
		return _VertexList;
	}

    /// <summary>
    /// Used internally to identify if this shape has been processed or not
    /// </summary>
    public void SetBuilt(bool value)
    {
        _IsProcessed = value;
    }

    public List<IxtadorShape> GetShapes()
    {
        return _ConvertedShapeList;
    }

    #endregion Public Methods and Operators

    /// <summary>
    /// Multiplies X and Y of every vertex location in place by the factors derived from Extrusion,
    /// so GetVertices returns the scaled points afterwards. Nothing changes when the points are not
    /// OCS-relative or both factors are 1.
    /// </summary>
    internal void ApplyExtrusionScaling()
    {
        if (this.PointsRelativeToOcs)
        {
            float xConversion = 1.0f;
            float yConversion = 1.0f;
            float[] list = FileConversionUtil.CalculateConversionFactorsForOCSToWCS(this.Extrusion);
            xConversion = list[0];
            yConversion = list[1];

            if ((xConversion != 1.0f || yConversion != 1.0f))
            {
                for (int i = 0; i < _VertexList.Count; i++)
                {
                    _VertexList[i].GetLocation().X = _VertexList[i].GetLocation().X * (float)xConversion;
                    _VertexList[i].GetLocation().Y = _VertexList[i].GetLocation().Y * (float)yConversion;
                }
            }
        }
    }

    /// <summary>
    /// Converts the vertices into polylines and elliptical arcs
    /// </summary>
    public void BuildShapes()
    {
        IxtadorPolyline polyLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
        int vertexCount = _VertexList.Count;
        //If Points are relative to OCS, Convert them first into WCS
        this.ApplyExtrusionScaling();

        if (this._IsProcessed == false)
        {
            for (int i = 0; i < vertexCount - 1; i++)
            {
                DxfVertex vertex = _VertexList[i];
                DxfVertex vertex1 = _VertexList[i + 1];
                // Vertices with this flag value are skipped entirely: they are neither added to
                // the polyline nor used to start an arc.
                if (vertex.GetVertexFlags() != DxfVertexType.Faet2DPolyLineMesh)
                {
                    if (vertex.GetBulge() == 0)
                    {
                        polyLine.Vertices.Add(vertex.GetLocation().Clone());
                    }
                    else
                    {
                        // The bulge vertex is also the last point of the straight run, so it is
                        // appended before the run is stored and a new polyline is started. Example
                        // for an open A(0), B(0.5), C(0): A goes into the run, B closes it as A-B,
                        // then an arc B-C is added, and nothing more is added at the end because
                        // the new run is empty.
                        if (polyLine.Vertices.Count != 0)
                        {
                            polyLine.Vertices.Add(vertex.GetLocation().Clone());
                            _ConvertedShapeList.Add(polyLine);
                            polyLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        }
                        IxtadorEllipticalArc ellispticalArc = LwPolylineShape.CreateArc(vertex, vertex1);

                        // A null arc from CreateArc is dropped, which leaves a gap between the
                        // shapes.
                        if (ellispticalArc != null)
                        {
                            _ConvertedShapeList.Add(ellispticalArc);
                        }
                    }
                }
            }

            // For the closing segment, a zero bulge on the last vertex appends the last and first
            // vertices to the current run; with a single vertex this gives a polyline of two equal
            // points.
            if (((this._Flag & 1) == 1))
            {
                if (vertexCount > 0)
                {
                    DxfVertex lastVertex = _VertexList[vertexCount - 1];
                    DxfVertex firstVertex = _VertexList[0];
                    if (lastVertex.GetBulge() == 0)
                    {
                        polyLine.Vertices.Add(lastVertex.GetLocation().Clone());
                        polyLine.Vertices.Add(firstVertex.GetLocation().Clone());
                        _ConvertedShapeList.Add(polyLine);
                    }
                    else
                    {
                        if (polyLine.Vertices.Count > 0)
                        {
                            polyLine.Vertices.Add(lastVertex.GetLocation().Clone());
                            _ConvertedShapeList.Add(polyLine);
                        }

                        IxtadorEllipticalArc ellispticalArc = LwPolylineShape.CreateArc(lastVertex, firstVertex);
                        if (ellispticalArc != null)
                        {
                            _ConvertedShapeList.Add(ellispticalArc);
                        }
                    }
                }
            }
            else
            {
                // An open polyline ends its straight run at the last vertex. The run is stored
                // only if it already has points, so a polyline that ends in an arc adds nothing
                // here.
                if (polyLine.Vertices.Count > 0)
                {
                    polyLine.Vertices.Add(_VertexList[vertexCount - 1].GetLocation().Clone());
                    _ConvertedShapeList.Add(polyLine);
                }
            }
            this._IsProcessed = true;
        }
    }
}
