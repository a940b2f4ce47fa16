/*
 * Holds the parsed values of one DXF polyline vertex: location, start and end widths, bulge,
 * curve-fit data and flag bits. Only the bulge, the flag and the location can be read back; the
 * other values are write-only.
 */
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Dxf
{
	/// <summary>
	/// Converts the <see cref="DxfVertex"/> from .dxf to <see cref="IxtadorPolyLine"/> in .shp extension.
	/// </summary>
	internal sealed class DxfVertex : LorderiaDxfShape
	{
		#region Private Fields

		private double startingWidth = 0.0;
		private double endingWidth = 0.0;
		private double bulge = 0.0;
		private IxtadorPoint location = null;
		private bool curvePoint = false;
		private double curveFitTangent = 0.0;
		private int flag = 0;
		private bool extrudeChanged = false;

		#endregion Private Fields

		#region Public Properties
		
		public double StartingWidth
		{
			set { this.startingWidth = value; }
		}

		public double EndingWidth
		{
			set { this.endingWidth = value; }
		}

		public double Bulge
		{
			get { return this.bulge; }
			set { this.bulge = value; }
		}

		/// <summary>
		/// There is no setter, so callers fill the point created in the constructor through this
		/// reference, and the property is not null.
		/// </summary>
		public IxtadorPoint Location
		{
			get { return this.location; }
		}

		public bool IsCurvePoint
		{
			set { this.curvePoint = value; }
		}

		public double CurveFitTangent
		{
			set { this.curveFitTangent = value; }
		}

		public int Flag
		{
			get { return this.flag; }
			set { this.flag = value; }
		}

		public bool ExtrudeChanged
		{
			set { this.extrudeChanged = value; }
		}
		#endregion Public Properties

		#region Constructor Methods

		/// <summary>
		/// Registers the shape type and creates the location point that Location hands out.
		/// </summary>
		public DxfVertex()
		{
			this.SetShapeType(DxfShapeType.Vertex);
			this.location = new IxtadorPoint();
		}
		#endregion Constructor Methods
	}
}
