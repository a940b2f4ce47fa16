/*
 * Lays a text string along a base shape and caches the result. The base shape is held in Path.
 * FindShapePoints flattens that shape into a flat x,y array along TextDirection, and for a closed
 * outline rotates it so it starts at StartOffset. UpdateLoadedData passes that array to
 * TextUtil.GetPathTextData, then caches the returned int data and its boundary corners until the
 * invalidated flag is set again. The StartOffset and PathTextSpace setters, CopyShape and
 * Deserialize set that flag; changes made through the other setters are picked up only after
 * InvalidateLoadedData is called. Serialization has two layouts, one for versions up to 10.02 and
 * one from 10.03.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Factory;
using Ixtador.Framework.OperationResults;
using Ixtador.Framework.Serialize;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes
{
	/// <summary>
	/// A shape whose geometry is derived from another shape (Path) plus text layout settings; the
	/// derived data is recomputed lazily and is not serialized.
	/// </summary>
	public class IxtadorPathText : IxtadorShape, IBinarySerializable
	{
		/// <summary>
		/// Shape the text follows; it is serialized with a presence flag and its type code so it
		/// can be rebuilt through ShapeFactory.
		/// </summary>
		private IxtadorShape baseShape;
		private string text;
		private float textAngle;
		private float italicAngle;
		private float scaleX;
		private float scaleY;
		private PathTextAlign textAlign;
		private bool pathTextFlip;
		private bool pathTextDeform;
		private float pathTextSpace;
		private PathTextDirection textDirection;
		private float startOffset;
		
		/// <summary>
		/// Int data returned by TextUtil.GetPathTextData; valid only while invalidated is false.
		/// </summary>
		private int[] myShapeData;
		/// <summary>
		/// When true, the next read of the loaded data or corners recomputes everything through
		/// UpdateLoadedData.
		/// </summary>
		private bool invalidated;
		/// <summary>
		/// Boundary corners of myShapeData; both become null when LogoUtil.Boundary returns false.
		/// </summary>
		private IxtadorPoint cbnLowerLeft;
		private IxtadorPoint cbnUpperRight;
		
		private bool myAssociativity;
		
		/// <summary>
		/// The cache starts stale, so the first read of the loaded data or a corner runs the full
		/// layout.
		/// </summary>
		public IxtadorPathText()
		{
			this.Manipulator = new PathTextManipulator();
			this.Text = String.Empty;
			// FindPath reads baseShape.ShapeType, so a path must be assigned before
			// FindPathShapeAsIxtadorPathShapeType is called.
			this.Path = null;
			this.invalidated = true;
			this.scaleX = 1.0F;
			this.scaleY = 1.0F;
			this.textAlign = PathTextAlign.Baseline;
			this.cbnLowerLeft = new IxtadorPoint();
			this.cbnUpperRight = new IxtadorPoint();
		}
		
		public IxtadorShape Path
		{
			get
			{
				return this.baseShape;
			}
			set
			{
				this.baseShape = value;
			}
		}
		
		public override IxtadorShapeType ShapeType
		{
			get
			{
				return IxtadorShapeType.PathText;
			}
		}
		
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}
		
		public float TextAngle
		{
			get
			{
				return this.textAngle;
			}
			set
			{
				this.textAngle = value;
			}
		}
		
		public float ScaleX
		{
			get
			{
				return this.scaleX;
			}
			set
			{
				this.scaleX = value;
			}
		}
		
		public float ScaleY
		{
			get
			{
				return this.scaleY;
			}
			set
			{
				this.scaleY = value;
			}
		}
		
		public PathTextAlign TextAlign
		{
			get
			{
				return this.textAlign;
			}
			set
			{
				this.textAlign = value;
			}
		}
		
		public PathTextDirection TextDirection
		{
			get
			{
				return this.textDirection;
			}
			set
			{
				this.textDirection = value;
			}
		}
		
		public bool PathTextFlip
		{
			get
			{
				return this.pathTextFlip;
			}
			set
			{
				this.pathTextFlip = value;
			}
		}
		
		public bool PathTextDeform
		{
			get
			{
				return this.pathTextDeform;
			}
			set
			{
				this.pathTextDeform = value;
			}
		}
		
		public float StartOffset
		{
			get
			{
				return this.startOffset;
			}
			set
			{
				this.startOffset = value;
				// The offset decides where layout starts on the flattened shape, so the cached
				// data is marked stale.
				this.InvalidateLoadedData();
			}
		}
		
		public float PathTextSpace
		{
			get
			{
				return this.pathTextSpace;
			}
			set
			{
				this.pathTextSpace = value;
				// Spacing is passed to GetPathTextData, so the cached data is marked stale.
				this.InvalidateLoadedData();
			}
		}
		
		/// <summary>
		/// Recomputes first if stale; returns null when the last boundary computation reported
		/// false.
		/// </summary>
		public IxtadorPointReadOnly CbnLowerLeft
		{
			get
			{
				this.UpdateLoadedData();
				if(this.cbnLowerLeft != null)
				{
					return this.cbnLowerLeft.AsReadOnly();
				}
				return null;
			}
		}
		
		public IxtadorPointReadOnly CbnUpperRight
		{
			get
			{
				this.UpdateLoadedData();
				if(this.cbnUpperRight != null)
				{
					return this.cbnUpperRight.AsReadOnly();
				}
				return null;
			}
		}
		
		public float ItalicAngle
		{
			get
			{
				return this.italicAngle;
			}
			set
			{
				this.italicAngle = value;
			}
		}
		
		public bool Associativity
		{
			get
			{
				return this.myAssociativity;
			}
			set
			{
				this.myAssociativity = value;
			}
		}

		/// <summary>
		/// Converts the base shape into an IxtadorPath and returns whether that shape is closed.
		/// For Image or any type not listed, path is left as the caller passed it and false is
		/// returned.
		/// </summary>
		private bool FindPath(ref IxtadorPath path)
		{
			bool isPathClosedMathematically = false;
			switch(this.baseShape.ShapeType)
			{
				case IxtadorShapeType.Line:
					isPathClosedMathematically = FindLinePath((IxtadorLine) this.baseShape, ref path);
					break;
				case IxtadorShapeType.Polyline:
					isPathClosedMathematically = FindPolylinePath((IxtadorPolyline) this.baseShape, ref path);
					break;
				case IxtadorShapeType.Path:
					isPathClosedMathematically = ((IxtadorPath) this.baseShape).Closed;
					// A clone is returned rather than the base shape itself, so the caller's later
					// change to Closed goes to the copy.
					path = (IxtadorPath)this.baseShape.Clone();
					break;
				case IxtadorShapeType.EllipticalArc:
					isPathClosedMathematically = FindEllipticalArcPath((IxtadorEllipticalArc) this.baseShape, ref path);
					break;
				case IxtadorShapeType.BezierPath:
					isPathClosedMathematically = FindBezierPath((IxtadorBezierPath) this.baseShape, ref path);
					break;
				case IxtadorShapeType.Image:
					break;
			}
			return isPathClosedMathematically;
		}
		
		/// <summary>
		/// A line becomes a path with one two-vertex subpath and is never reported as closed.
		/// </summary>
		private static bool FindLinePath(IxtadorLine baseShape, ref IxtadorPath path)
		{
			bool isPathClosedMathematically = false;
			path = (IxtadorPath) ShapeFactory.CreateShape(IxtadorShapeType.Path);
			path.StartPointOfPath = baseShape.StartPoint.Clone();
			List<IxtadorPoint> vertices = new List<IxtadorPoint>();
			vertices.Add(baseShape.StartPoint.Clone());
			vertices.Add(baseShape.EndPoint.Clone());
			path.SubpathList.Add(new PolylineSubpath(vertices));
			return isPathClosedMathematically;
		}
		
		/// <summary>
		/// With no vertices the path is left untouched, but the polyline's Closed flag is still
		/// returned.
		/// </summary>
		private static bool FindPolylinePath(IxtadorPolyline baseShape, ref IxtadorPath path)
		{
			bool isPathClosedMathematically = baseShape.Closed;
			if(baseShape.Vertices.Count > 0)
			{
				path = (IxtadorPath) ShapeFactory.CreateShape(IxtadorShapeType.Path);
				
				List<IxtadorPoint> vertices = PointUtil.CreateClone(baseShape.Vertices);
				if(baseShape.Closed)
				{
					// Repeating the first vertex makes the subpath return to its start, so a
					// 4-vertex closed square becomes 5 vertices.
					vertices.Add(baseShape.Vertices[0].Clone());
				}
				path.StartPointOfPath = baseShape.Vertices[0].Clone();
				path.SubpathList.Add(new PolylineSubpath(vertices));
			}
			return isPathClosedMathematically;
		}
		
		private static bool FindEllipticalArcPath(IxtadorEllipticalArc baseShape, ref IxtadorPath path)
		{
			bool isPathClosedMathematically = false;
			// Whole ellipses and circles are told apart from partial arcs by comparing the arc's
			// manipulator with the factory's shared Ellipse and Circle manipulators.
			if(baseShape.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse) || baseShape.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle))
			{
				isPathClosedMathematically = FindEllipticalBorderPath(baseShape, ref path);
			}
			else
			{
				isPathClosedMathematically = FindElliptialArcPath(baseShape, ref path);
			}
			return isPathClosedMathematically;
		}
		
		/// <summary>
		/// Flattens the curve into line pieces at a tolerance of 0.001 and joins them into one
		/// subpath. Dot pieces from the explode are dropped. Closedness comes from the control
		/// points, not from the flattened result.
		/// </summary>
		private static bool FindBezierPath(IxtadorBezierPath baseShape, ref IxtadorPath path)
		{
			
			bool isPathClosedMathematically = IsBezierPathClosed(baseShape);
			
			float dTol = 0.001F;
			
			if(baseShape.ControlPoints.Count > 0)
			{
				ShapeExplodeResult shapeExplodeResult = ShapeExploder.ExplodeShapes(baseShape, ExplodeOption.DotsAndPolylines, true, dTol);
				List<IxtadorPoint> shapePoints = new List<IxtadorPoint>();
				for(int i = 0; i < shapeExplodeResult.ResultShapes.Count; i++)
				{
					if(shapeExplodeResult.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline)
					{
						shapePoints.AddRange(((IxtadorPolyline) shapeExplodeResult.ResultShapes[i]).Vertices);
					}
				}
				
				if(shapePoints.Count > 0)
				{
					if(isPathClosedMathematically)
					{
						// For a closed curve, the first flattened point is repeated so the subpath
						// ends where it began.
						shapePoints.Add(shapePoints[0].Clone());
					}
					path = (IxtadorPath) ShapeFactory.CreateShape(IxtadorShapeType.Path);
					path.StartPointOfPath = shapePoints[0].Clone();
					path.SubpathList.Add(new PolylineSubpath(shapePoints));
				}
			}
			return isPathClosedMathematically;
		}
		
		
		/// <summary>
		/// Always reports closed, even when a zero sweep leaves path unset. The first flattened
		/// point is repeated at the end.
		/// </summary>
		private static bool FindEllipticalBorderPath(IxtadorEllipticalArc baseShape, ref IxtadorPath path)
		{
			bool isPathClosedMathematically = true; 
			
			float dTol = 0.001F;
			
			if(baseShape.SweepAngle != 0)
			{
				ShapeExplodeResult shapeExplodeResult = ShapeExploder.ExplodeShapes(baseShape, ExplodeOption.DotsAndPolylines, true, dTol);
				List<IxtadorPoint> shapePoints = new List<IxtadorPoint>();
				for(int i = 0; i < shapeExplodeResult.ResultShapes.Count; i++)
				{
					if(shapeExplodeResult.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline)
					{
						shapePoints.AddRange(((IxtadorPolyline) shapeExplodeResult.ResultShapes[i]).Vertices);
					}
				}
				
				if(shapePoints.Count > 0)
				{
					shapePoints.Add(shapePoints[0].Clone());
					path = (IxtadorPath) ShapeFactory.CreateShape(IxtadorShapeType.Path);
					path.StartPointOfPath = shapePoints[0].Clone();
					path.SubpathList.Add(new PolylineSubpath(shapePoints));
				}
			}
			return isPathClosedMathematically;
		}
		
		/// <summary>
		/// An open arc is never reported closed and gets no closing vertex.
		/// </summary>
		private static bool FindElliptialArcPath(IxtadorEllipticalArc baseShape, ref IxtadorPath path)
		{
			bool isPathClosedMathematically = false;
			
			float dTol = 0.001F;
			
			if(baseShape.SweepAngle != 0)
			{
				ShapeExplodeResult shapeExplodeResult = ShapeExploder.ExplodeShapes(baseShape, ExplodeOption.DotsAndPolylines, true, dTol);
				List<IxtadorPoint> shapePoints = new List<IxtadorPoint>();
				for(int i = 0; i < shapeExplodeResult.ResultShapes.Count; i++)
				{
					if(shapeExplodeResult.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline)
					{
						shapePoints.AddRange(((IxtadorPolyline) shapeExplodeResult.ResultShapes[i]).Vertices);
					}
				}
				
				if(shapePoints.Count > 0)
				{
					path = (IxtadorPath) ShapeFactory.CreateShape(IxtadorShapeType.Path);
					path.StartPointOfPath = shapePoints[0].Clone();
					path.SubpathList.Add(new PolylineSubpath(shapePoints));
				}
			}
			return isPathClosedMathematically;
		}
		
		/// <summary>
		/// Closed when the first and last control points match in X and Y. An empty list gives
		/// false, and a single point gives true because it is compared with itself.
		/// </summary>
		private static bool IsBezierPathClosed(IxtadorBezierPath path)
		{
			IList<IxtadorPoint> points = path.ControlPoints;
			
			bool isClosed = false;
			if(points.Count > 0 && points[0].EqualXY(points[points.Count - 1]))
			{
				isClosed = true;
			}
			
			return isClosed;
		}
		
		/// <summary>
		/// Finds the point lying StartOffset along the closed polyline and the segment it falls on,
		/// then rebuilds the loop so it starts there. Returns null when no such point is found.
		/// </summary>
		private IxtadorPolyline FindPolyline(IxtadorPolyline polyline)
		{
			IxtadorPolyline resultShape = null;
			IxtadorPoint locationPoint = PathTextUtil.FindLocationPointOnThePolyline(polyline, this.startOffset);
			if(locationPoint != null)
			{
				int segmentStartIndex = PathTextUtil.FindProjectedPointSegment(polyline, locationPoint);
				
				resultShape = CreateClosedPolylineFromPolylineStartingFromProjectedPoint(polyline, segmentStartIndex, locationPoint);
				resultShape.Closed = true;
			}
			return resultShape;
		}
	
		/// <summary>
		/// Example: vertices A,B,C,D with the point P on segment B–C (index 1) give P,C,D,A,B.
		/// FindPolyline then marks the result closed, so the last vertex joins back to P. The
		/// location point is added as given, not cloned.
		/// </summary>
		private static IxtadorPolyline CreateClosedPolylineFromPolylineStartingFromProjectedPoint(IxtadorPolyline polyline, int segmentStartIndex, IxtadorPoint locationPoint)
		{
			List<IxtadorPoint> polylineVertices = polyline.Vertices;
			List<IxtadorPoint> vertices = new List<IxtadorPoint>();
			IxtadorPolyline resultShape = null;
			
			vertices.Add(locationPoint);
			for(int i = segmentStartIndex + 1; i < polylineVertices.Count; i++)
			{
				vertices.Add(polylineVertices[i].Clone());
			}
			for(int i = 0; i <= segmentStartIndex; i++)
			{
				vertices.Add(polylineVertices[i].Clone());
			}
			// The result always holds the location point plus every original vertex, so a polyline
			// with at least one vertex passes this check.
			if(vertices.Count > 1)
			{
				resultShape = (IxtadorPolyline) ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
				resultShape.Vertices = vertices;
			}
			
			return resultShape;

		}
		
		/// <summary>
		/// Returns the flattened shape as alternating x,y floats and reports through offset where
		/// text placement should begin.
		/// </summary>
		private float[] FindShapePoints(out float offset)
		{
			offset = this.startOffset;
			const float dTol = 0.00001F;
			List<float> xyCoordinates = new List<float>();
			IxtadorPolyline polyline1 = PathTextUtil.FindPolylineOfTheShapeAlongTextDirection(this.Path, this.textDirection);
			if(polyline1 != null)
			{
				IxtadorPolyline polyline2;
				bool go = true;
				if(polyline1.Closed)
				{
					polyline2 = this.FindPolyline(polyline1);
					// The rotation already starts the loop at StartOffset, so no further offset is
					// applied.
					offset = 0;
				}
				else
				{
					if(this.startOffset < 0)
					{
						// Negative offsets on open shapes are clamped to the start of the shape.
						offset = 0;
					}
					polyline2 = polyline1;
				}
				
				if(go && polyline2 != null)
				{
					// Flattened at a much finer tolerance (0.00001) than FindPath uses; only
					// polyline pieces contribute coordinates.
					ShapeExplodeResult res = ShapeExploder.ExplodeShapes(polyline2, ExplodeOption.DotsAndPolylines, true, dTol);
					IList<IxtadorShape> shapes = res.ResultShapes;
	
					for(int i = 0; i < shapes.Count; i++)
					{
						if(shapes[i].ShapeType == IxtadorShapeType.Polyline)
						{
							IxtadorPolyline pl = (IxtadorPolyline) shapes[i];
							List<IxtadorPoint> pv = pl.Vertices;
							for(int j = 0; j < pv.Count; j++)
							{
								xyCoordinates.Add(pv[j].X);
								xyCoordinates.Add(pv[j].Y);
							}
							// A closed piece gets its first point appended, so a closed 3-vertex
							// piece yields 8 floats rather than 6.
							if(pl.Closed && pv.Count > 0)
							{
								xyCoordinates.Add(pv[0].X);
								xyCoordinates.Add(pv[0].Y);
							}
						}
					}
				}
			}
			return xyCoordinates.ToArray();
		}
		
		#region Data serialization
		
		/// <summary>
		/// Deserializes a PathText object
		/// </summary>
		/// <param name="reader">BinaryReader</param>
		/// <param name="deserializeVersion">deserialize Version</param>
		private void DeserializeV10_02(BinaryReader reader, float deserializeVersion)
		{
			// Read order must mirror SerializeV10_02 exactly: base data, associativity, the
			// optional base shape, the optional text, then the layout fields.
			if(deserializeVersion <= 10.02F)
			{
				base.Deserialize(reader, deserializeVersion);
				this.myAssociativity = reader.ReadBoolean();
				if(reader.ReadBoolean())
				{
					IxtadorShapeType boundryType =(IxtadorShapeType) reader.ReadInt32();
					this.baseShape = (IxtadorShape) ShapeFactory.CreateShape(boundryType);
					this.baseShape.Deserialize(reader, deserializeVersion);
				}
				else
				{
					this.baseShape = null;
				}
				if(reader.ReadBoolean())
				{
					this.text = reader.ReadString();
				}
				else
				{
					// A false text flag means the writer had null text, which is read back as an
					// empty string rather than null.
					this.text = string.Empty;
				}
				this.textAngle = reader.ReadSingle();
				this.italicAngle = reader.ReadSingle();
				this.scaleX = reader.ReadSingle();
				this.scaleY = reader.ReadSingle();
				this.textAlign = (PathTextAlign) reader.ReadInt32();
				this.pathTextFlip = reader.ReadBoolean();
				this.pathTextDeform = reader.ReadBoolean();
				this.pathTextSpace = reader.ReadSingle();
				this.textDirection = (PathTextDirection) reader.ReadInt32();
				// The field is assigned directly here, so the setter's invalidation does not run;
				// the next line marks the data stale instead.
				this.startOffset = reader.ReadSingle();
				this.invalidated = true;
			}
		}

		/// <summary>
		/// Serializes a PathText object.
		/// </summary>
		/// <param name="writer">BinaryWriter</param>
		/// <param name="serializeVersion">serialize Version</param>
		private void SerializeV10_02(BinaryWriter writer, float serializeVersion)
		{
			// Each optional value is written behind a boolean presence flag. Text uses
			// BinaryWriter's length-prefixed string format.
			if(serializeVersion <= 10.02F)
			{
				{
					base.Serialize(writer, serializeVersion);
					writer.Write(this.myAssociativity);
					if(this.baseShape == null)
					{
						writer.Write(false);
					}
					else
					{
						writer.Write(true);
						// The type code is written before the shape so the reader can create the
						// right class through ShapeFactory before deserializing it.
						writer.Write((int)this.baseShape.ShapeType);
						this.baseShape.Serialize(writer, serializeVersion);
					}
					if(this.text == null)
					{
						writer.Write(false);
					}
					else
					{
						writer.Write(true);
						writer.Write(this.text);
					}
					writer.Write(this.textAngle);
					writer.Write(this.italicAngle);
					writer.Write(this.scaleX);
					writer.Write(this.scaleY);
					writer.Write((int)this.textAlign);
					writer.Write(this.pathTextFlip);
					writer.Write(this.pathTextDeform);
					writer.Write(this.pathTextSpace);
					writer.Write((int)this.textDirection);
					writer.Write(this.startOffset);
				}
			}
		}
		
		#endregion Data serealization
		
		
		#region IxtadorShape methods overrides
		/// <summary>
		/// Computed from the text's current placement each time it is read; falls back to a default
		/// point when no location is found.
		/// </summary>
		public override IxtadorPointReadOnly BasePoint
		{
			get
			{
				IxtadorPoint basePoint = PathTextUtil.FindLocationPointOfTheText(this); 
				if(basePoint == null)
				{
					basePoint = new IxtadorPoint();
				}
				return new IxtadorPointReadOnly(basePoint);
			}
		}
		
		/// <summary>
		/// The source must have a non-null Path, because it is cloned unconditionally. The copy
		/// never keeps associativity, and its loaded data is rebuilt on the next read.
		/// </summary>
		protected override void CopyShape(IxtadorShape sourceShape)
		{
			IxtadorPathText sourcePathText = (IxtadorPathText) sourceShape;
			
			this.Path = sourcePathText.Path.Clone();
			this.TextAngle = sourcePathText.TextAngle;
			this.ScaleX = sourcePathText.ScaleX;
			this.ScaleY = sourcePathText.ScaleY;
			this.Text = sourcePathText.Text;
			this.TextAlign = sourcePathText.TextAlign;
			this.ItalicAngle = sourcePathText.ItalicAngle;
			this.PathTextFlip = sourcePathText.PathTextFlip;
			this.PathTextDeform = sourcePathText.PathTextDeform;
			this.PathTextSpace = sourcePathText.PathTextSpace;
			this.TextDirection =  sourcePathText.TextDirection;
			this.StartOffset = sourcePathText.StartOffset;
			this.Associativity = false;
			this.invalidated = true;
		}
		#endregion
		
		/// <summary>
		/// Call after changing any property whose setter does not already do this, such as Text or
		/// TextAlign.
		/// </summary>
		public void InvalidateLoadedData()
		{
			this.invalidated = true;
		}
		
		/// <summary>
		/// Runs only when stale. It flattens the base shape, lays the text out through
		/// GetPathTextData with a 16-float matrix that starts at all zeros, and computes the
		/// boundary of the result. The boundary corners are kept only when LogoUtil.Boundary
		/// returns true.
		/// </summary>
		public void UpdateLoadedData()
		{
			if(this.invalidated)
			{
				float[] matrix = new float[16];
				float startOffset;
				float[] xyOfBaseShape = this.FindShapePoints(out startOffset);
				this.myShapeData = TextUtil.GetPathTextData(this.text, this.textAlign, this.pathTextFlip, this.pathTextDeform, this.pathTextSpace, xyOfBaseShape, startOffset, matrix, TtfReturnType.OutlineOffsetHatch);
				IxtadorPoint localLowerLeft = new IxtadorPoint();
				IxtadorPoint localUpperRight = new IxtadorPoint();
				bool isTextInCurveOutOfTheClipWindow = LogoUtil.Boundary(this.myShapeData, localLowerLeft, localUpperRight);
				if(isTextInCurveOutOfTheClipWindow)
				{
					this.cbnLowerLeft = localLowerLeft;
					this.cbnUpperRight = localUpperRight;
				}
				else
				{
					this.cbnLowerLeft = null;
					this.cbnUpperRight = null;
				}
				
				// Cleared last, so a recomputation that throws part-way leaves the cache marked
				// stale.
				this.invalidated = false;
			}
		}
		
		/// <summary>
		/// The same cached array is returned on each call until the data is invalidated.
		/// </summary>
		public int[] GetLoadedData()
		{
			this.UpdateLoadedData();
			return this.myShapeData;
		}
		
		/// <summary>
		/// Returns null when the base shape cannot be converted. Closed is only ever set to true
		/// here, never cleared.
		/// </summary>
		public IxtadorPath FindPathShapeAsIxtadorPathShapeType()
		{
			IxtadorPath path = null;
			bool isPathMathematicallyClosed = this.FindPath(ref path);
			
			if(path != null)
			{
				if(isPathMathematicallyClosed)
				{
					path.Closed = true;
				}
			}
			return path;
		}
		
		#region IBinarySerializable members
		/// <summary>
		/// Serializes the specified object.
		/// </summary>
		/// <param name="writer">The BinaryWriter to be used for serialization.</param>
		/// <param name="serializeVersion">Version to which serialization is done to.</param>
		public override void Serialize(BinaryWriter writer, float serializeVersion)
		{
			// Layouts up to 10.02 go through the legacy writer; from 10.03 text is written with
			// SerializeHelper. A version strictly between 10.02 and 10.03 writes nothing.
			if(serializeVersion <= 10.02f)
			{
				this.SerializeV10_02(writer, serializeVersion);
				return;
			}

			if (serializeVersion >= 10.03f)
			{
				// v10.03
				base.Serialize(writer, serializeVersion);
				writer.Write(this.myAssociativity);
				if(this.baseShape == null)
				{
					writer.Write(false);
				}
				else
				{
					writer.Write(true);
					writer.Write((int)this.baseShape.ShapeType);
					this.baseShape.Serialize(writer, serializeVersion);
				}
				{
					// Text is written as bytes through SerializeHelper, with no separate presence
					// flag as in the legacy layout.
					var internalValue = this.text;
					SerializeHelper.SerializeStringAsBytes(writer, internalValue);
				}
				writer.Write(this.textAngle);
				writer.Write(this.italicAngle);
				writer.Write(this.scaleX);
				writer.Write(this.scaleY);
				writer.Write((int)this.textAlign);
				writer.Write(this.pathTextFlip);
				writer.Write(this.pathTextDeform);
				writer.Write(this.pathTextSpace);
				writer.Write((int)this.textDirection);
				writer.Write(this.startOffset);
			}

			return;
		}

		/// <summary>
		/// Deserializes the specified object.
		/// </summary>
		/// <param name="reader">The BinaryReader to be used for deserialization.</param>
		/// <param name="deserializeVersion">Version from which deserialization is done from.</param>
		public override void Deserialize(BinaryReader reader, float deserializeVersion)
		{
			// The version picks the layout and must match the one used when writing, since the
			// text encoding differs between the two.
			if(deserializeVersion <= 10.02f)
			{
				this.DeserializeV10_02(reader, deserializeVersion);
				return;
			}

			if (deserializeVersion >= 10.03f)
			{
				// v10.03
				{
					base.Deserialize(reader, deserializeVersion);
					this.myAssociativity = reader.ReadBoolean();
					if(reader.ReadBoolean())
					{
						IxtadorShapeType shapeType = (IxtadorShapeType) reader.ReadInt32();
						this.baseShape = (IxtadorShape) ShapeFactory.CreateShape(shapeType);
						this.baseShape.Deserialize(reader, deserializeVersion);
					}
					else
					{
						this.baseShape = null;
					}
					{
						string internalValue = SerializeHelper.DeserializeStringAsBytes(reader);
						this.text = internalValue;
					}
					this.textAngle = reader.ReadSingle();
					this.italicAngle = reader.ReadSingle();
					this.scaleX = reader.ReadSingle();
					this.scaleY = reader.ReadSingle();
					this.textAlign = (PathTextAlign) reader.ReadInt32();
					this.pathTextFlip = reader.ReadBoolean();
					this.pathTextDeform = reader.ReadBoolean();
					this.pathTextSpace = reader.ReadSingle();
					this.textDirection = (PathTextDirection) reader.ReadInt32();
					this.startOffset = reader.ReadSingle();
				}
				// Fields were assigned directly, bypassing the setters, so the cached layout is
				// marked stale here.
				this.invalidated = true;
			}

			return;
		}
		#endregion
	}
}
