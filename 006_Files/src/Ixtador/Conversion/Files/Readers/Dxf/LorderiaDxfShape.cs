/*
 * Holds the attributes shared by DXF entities (thickness, elevation, color index, layer name,
 * frozen state and shape type) plus a three-component extrusion vector. Because the constructor is
 * protected, instances come from subclasses or from Clone, and subclasses fix their type through
 * SetShapeType. Writing any extrusion component through its setter flags the points as relative to
 * the object coordinate system (OCS), and DxfHatchBoundary checks that flag before scaling
 * polyline vertices.
 */
using System.Drawing;

namespace Ixtador.Conversion.Files.Readers.Dxf
{
	public class LorderiaDxfShape
	{
		#region PublicMethods

		/// <summary>
		/// Makes a base shape rather than one of the same subtype. The clone keeps the source's
		/// flag for points relative to the object coordinate system.
		/// </summary>
		public LorderiaDxfShape Clone ()
		{
			// The copy gets its own extrusion array, filled by value, so changing one shape's
			// extrusion leaves the other unchanged.
			LorderiaDxfShape LorderiaShape = new LorderiaDxfShape ();
			LorderiaShape._colorIndex = _colorIndex;
			LorderiaShape._elevation = _elevation;
			LorderiaShape._frozen = _frozen;
			LorderiaShape._layerName = _layerName;
			LorderiaShape._pointRelativeToOCS = _pointRelativeToOCS;
			LorderiaShape._shapeType = _shapeType;
			LorderiaShape._thickness = _thickness;
			LorderiaShape.SetXExtrusion( this.Extrusion[ 0 ] );
			LorderiaShape.SetYExtrusion( this.Extrusion[ 1 ] );
			LorderiaShape.SetZExtrusion( this.Extrusion[ 2 ] );
			// The extrusion setters above force the flag to true, so it is copied again to restore
			// the source's value.
			LorderiaShape._pointRelativeToOCS = _pointRelativeToOCS;

			return LorderiaShape;
		}

		/// <summary>
		/// Each extrusion setter also turns on the OCS flag, and DxfHatchBoundary's OCS scaling
		/// runs only when that flag is set.
		/// </summary>
		public void SetZExtrusion ( float zComponent )
		{
			this._pointRelativeToOCS = true;
			this._Extrusion[ 2 ] = ( float ) zComponent;
		}

		/// <summary>
		/// Returns the stored array itself, so writes through it change this shape but leave the
		/// OCS flag unchanged.
		/// </summary>
		public float[] Extrusion
		{
			get
			{
				return this._Extrusion;
			}
		}

		public void SetYExtrusion ( float yComponent )
		{
			this._pointRelativeToOCS = true;
			this._Extrusion[ 1 ] = ( float ) yComponent;
		}

		public void SetXExtrusion ( float xComponent )
		{
			this._pointRelativeToOCS = true;
			this._Extrusion[ 0 ] = ( float ) xComponent;
		}
		#endregion

		protected LorderiaDxfShape ()
		{
			// X, Y and Z components, all zero until set.
			_Extrusion = new float[ 3 ];
		}

		protected void SetShapeType ( DxfShapeType shapeType )
		{
			_shapeType = shapeType;
		}

		#region PublicPoperties
		//attributes present for all entities
		public float Thickness
		{
			get
			{
				return this._thickness;
			}
			set
			{
				_thickness = ( float ) value;
			}
		}

		public float Elevation
		{
			get
			{
				return _elevation;
			}
			set
			{
				_elevation = ( float ) value;
			}
		}

		public int Color
		{
			get
			{
				return _colorIndex;
			}
			set
			{
				_colorIndex = ( int ) value;
			}
		}

		public string LayerName
		{
			get
			{
				return _layerName;
			}
			set
			{
				_layerName = ( string ) value;
			}
		}

		public bool Frozen
		{
			get
			{
				return _frozen;
			}
			set
			{
				_frozen = ( bool ) value;
			}
		}

		public DxfShapeType ShapeType
		{
			get
			{
				return _shapeType;
			}
		}

		public bool PointsRelativeToOcs
		{
			get
			{
				return _pointRelativeToOCS;
			}
			set
			{
				_pointRelativeToOCS = ( bool ) value;
			}
		}
		#endregion

		#region PrivateMembers

		private float _elevation;
		private float _thickness;
		private int _colorIndex;
		private string _layerName;
		private DxfShapeType _shapeType;
		private bool _frozen;
		private bool _pointRelativeToOCS;
		private float[] _Extrusion;
		#endregion
	}
}
