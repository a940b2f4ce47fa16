/*
 * Represents text laid out along another shape, which may be a line, polyline, elliptical arc,
 * path or Bezier path. Setters that affect layout only raise a dirty flag. UpdateLoadedData later
 * flattens the path through PathTextUtil and ShapeExploder into interleaved x,y floats, hands them
 * with the text settings to TextUtil.GetPathTextData, and caches the returned integer data with
 * its bounding corners. The bound getters and GetLoadedData trigger that rebuild on demand.
 * Serialize and Deserialize handle every field in one fixed order, with a legacy layout up to
 * Version1002 and a newer one from Version1003.
 */
using System;
using System.Collections.Generic;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// 表示形状路径文本的类。
    /// </summary>
    [Serializable]
    public class LorderiaPathText : LorderiaShape, Lorderia.Framework.Serialize.IBinarySerializable
    {
        #region Property

        /// <summary>
        /// 获取或设置文本排列的形状路径。
        /// </summary>
        public LorderiaShape Path
        {
            get { return this.m_lorderiaShape; }
            // Stores the given shape by reference, not a copy, and marks the outline stale; later
            // edits made directly to that shape's geometry do not raise the flag, so
            // InvalidateLoadedData must be called after them.
            set { m_lorderiaShape = value; InvalidateLoadedData(); }
        }

        /// <summary>
        /// 获取形状类型。
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.PathText; }
            // The getter ignores the stored entityType and always reports PathText, so assigning
            // another type here changes only that inherited field.
            set { this.entityType = value; }
        }
        /// <summary>
        /// The shape the text follows; null until assigned, and CreatePathFromShape dereferences it
        /// without a null check.
        /// </summary>
        private LorderiaShape m_lorderiaShape = null;

        /// <summary>
        /// 获取或设置文本内容。
        /// </summary>

        public string Text
        {
            get { return m_text; }
            set { m_text = value; InvalidateLoadedData(); }
        }
        private string m_text = null;

        /// <summary>
        /// 获取或设置文本的角度。
        /// </summary>

        public float TextAngle
        {
            get { return m_textAngle; }
            // TextAngle, ScaleX, ScaleY and ItalicAngle do not invalidate the cache because
            // UpdateLoadedData never passes them to GetPathTextData; changing them leaves the
            // cached outline and bounds as they were.
            set { m_textAngle = value; }
        }
        private float m_textAngle = 0f;

        /// <summary>
        /// 获取或设置沿X轴方向的缩放系数。
        /// </summary>

        public float ScaleX
        {
            get { return m_scaleX; }
            set { m_scaleX = value; }
        }
        private float m_scaleX = 1f;

        /// <summary>
        /// 获取或设置沿Y轴方向的缩放系数。
        /// </summary>

        public float ScaleY
        {
            get { return m_scaleY; }
            set { m_scaleY = value; }
        }
        private float m_scaleY = 1f;

        /// <summary>
        /// 获取或设置文本在路径上的对齐方式。
        /// </summary>

        public Lorderia.Framework.Util.PathTextAlign TextAlign
        {
            get { return m_PathTextAlign; }
            set { m_PathTextAlign = value; InvalidateLoadedData(); }
        }
        private Lorderia.Framework.Util.PathTextAlign m_PathTextAlign
            = Lorderia.Framework.Util.PathTextAlign.Baseline;

        /// <summary>
        /// 获取或设置文本的方向。
        /// </summary>

        public Lorderia.Framework.Util.PathTextDirection TextDirection
        {
            get { return m_PathTextDirection; }
            set { m_PathTextDirection = value; InvalidateLoadedData(); }
        }
        private Lorderia.Framework.Util.PathTextDirection m_PathTextDirection;

        /// <summary>
        /// 获取或设置文本的镜像。
        /// </summary>

        public bool PathTextFlip
        {
            get { return m_PathTextFlip; }
            set { m_PathTextFlip = value; InvalidateLoadedData(); }
        }
        private bool m_PathTextFlip;

        /// <summary>
        /// 获取或设置文本自适应路径。
        /// </summary>
        public bool PathTextDeform
        {
            get { return m_PathTextDeform; }
            set { m_PathTextDeform = value; InvalidateLoadedData(); }
        }
        private bool m_PathTextDeform;

        /// <summary>
        /// 获取或设置文本的起始偏移量。
        /// 可以为正可以为负。
        /// </summary>

        public float StartOffset
        {
            get { return m_StartOffset; }
            set
            {
                m_StartOffset = value;
                InvalidateLoadedData();
            }
        }
        /// <summary>
        /// For a closed path this offset picks where the path is rotated to start; for an open path
        /// a negative value is clamped to 0 in GetPathPolylineData, while a positive one is passed
        /// on.
        /// </summary>
        private float m_StartOffset;

        /// <summary>
        /// 获取或设置文本在路径上的距离。
        /// </summary>

        public float PathTextSpace
        {
            get { return m_PathTextSpace; }

            set
            {
                m_PathTextSpace = value;
                InvalidateLoadedData();
            }
        }
        private float m_PathTextSpace;

        /// <summary>
        /// Integer outline data from TextUtil.GetPathTextData with
        /// TtfReturnType.OutlineOffsetHatch; null until the first rebuild and replaced wholesale on
        /// each one.
        /// </summary>
        private int[] m_loadedData;
        /// <summary>
        /// Dirty flag: true means m_loadedData and the bound corners must be rebuilt before use;
        /// the layout setters, CopyShape and Deserialize set it, and only UpdateLoadedData clears
        /// it.
        /// </summary>
        private bool m_loadedDataInvalid;
        /// <summary>
        /// Bounding corners of the cached outline; both become null together when LogoUtil.Boundary
        /// reports no boundary.
        /// </summary>
        private LorderiaPoint m_CbnLowerLeft;
        private LorderiaPoint m_CbnUpperRight;

        /// <summary>
        /// 获取形状的左下点。
        /// </summary>
        public LorderiaPointReadOnly CbnLowerLeft
        {
            get
            {
                // Rebuilds first so the corner reflects the current settings; a null result means
                // the outline had no boundary, and otherwise the stored point is handed out as a
                // LorderiaPointReadOnly.
                UpdateLoadedData();

                if (m_CbnLowerLeft != null)
                {
                    return m_CbnLowerLeft.AsReadOnly();
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 获取形状的右上点。
        /// </summary>
        public LorderiaPointReadOnly CbnUpperRight
        {
            get
            {
                // Same rebuild-then-read rule as CbnLowerLeft; the two corners are always null
                // together.
                UpdateLoadedData();

                if (m_CbnUpperRight != null)
                {
                    return m_CbnUpperRight.AsReadOnly();
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 斜体角度
        /// </summary>
        public float ItalicAngle
        {
            get { return m_ItalicAngle; }
            set { m_ItalicAngle = value; }
        }
        private float m_ItalicAngle;

        /// <summary>
        /// 获取或设置关联性。
        /// </summary>
        public bool Associativity
        {
            get { return this.m_Associativity; }
            set { this.m_Associativity = value; }
        }
        private bool m_Associativity;

        /// <summary>
        /// 获取形状的基准点。
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Computed on every call from the current layout, not cached with the outline;
                // when PathTextUtil finds no location a default-constructed point is used, so this
                // never returns null.
                LorderiaPoint cloneBasePoint = Lorderia.Framework.Util.PathTextUtil.FindLocationPointOfTheText(this);

                if (cloneBasePoint == null)
                {
                    cloneBasePoint = new LorderiaPoint();
                }

                return new LorderiaPointReadOnly(cloneBasePoint);
            }
        }

        /// <summary>
        /// 相等标志位。
        /// </summary>
        public override bool EqualFlag
        {
            get { return m_equalFlag; }
            set { m_equalFlag = value; }
        }
        private bool m_equalFlag;


        #endregion

        #region Construct
        /// <summary>
        /// LorderiaPathText默认构造函数
        /// </summary>
        public LorderiaPathText()
        {
            this.Manipulator = new Lorderia.Framework.Shapes.Manipulator.PathTextManipulator();
            this.Text = string.Empty;
            this.Path = null;
            // The flag must start true; with false the getters would return the initial corners
            // and a null data array without ever building the outline.
            this.m_loadedDataInvalid = true;
            this.m_scaleX = 1f;
            this.m_scaleY = 1f;
            this.m_PathTextAlign = Lorderia.Framework.Util.PathTextAlign.Baseline;
            // Corners start as fresh points, but the first rebuild either replaces them or sets
            // them to null.
            this.m_CbnLowerLeft = new LorderiaPoint();
            this.m_CbnUpperRight = new LorderiaPoint();
        }

        /// <summary>
        /// 含参数的保护型构造函数
        /// </summary>
        /// <param name="info">序列化信息对象。</param>
        /// <param name="context">序列化对象的目标。</param>
        protected LorderiaPathText(System.Runtime.Serialization.SerializationInfo info
            , System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }
        #endregion

        #region Internal Function

        /// <summary>
        /// Dispatches on the source shape's type, writing the converted LorderiaPath through the
        /// ref argument and returning whether that path should be closed. Types not listed leave
        /// the ref value untouched and return false; the per-type helpers may also leave it
        /// untouched while still returning true.
        /// </summary>
        private bool CreatePathFromShape(ref LorderiaPath _lorderiaPath)
        {
            bool closed = false;

            switch (m_lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    closed = CreatePathFromPolyline((LorderiaPolyline)m_lorderiaShape, ref _lorderiaPath);
                    break;
                case LorderiaShapeType.EllipticalArc:
                    closed = CreatePathFromEllipticalArc((LorderiaEllipticalArc)m_lorderiaShape, ref _lorderiaPath);
                    break;
                case LorderiaShapeType.Line:
                    closed = CreatePathFromLine((LorderiaLine)m_lorderiaShape, ref _lorderiaPath);
                    break;
                case LorderiaShapeType.Path:
                    closed = ((LorderiaPath)m_lorderiaShape).Closed;
                    // Cloned so the caller can set Closed on the result without altering the shape
                    // stored in Path.
                    _lorderiaPath = (LorderiaPath)m_lorderiaShape.Clone();
                    break;
                case LorderiaShapeType.BezierPath:
                    closed = CreatePathFromBezierPath((LorderiaBezierPath)m_lorderiaShape, ref _lorderiaPath);
                    break;
            }

            return closed;
        }

        /// <summary>
        /// Builds a one-subpath path from cloned start and end points; a line is never treated as
        /// closed.
        /// </summary>
        private static bool CreatePathFromLine(LorderiaLine _lorderiaLine, ref LorderiaPath _lorderiaPath)
        {
            bool closed = false;
            _lorderiaPath = (LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(
                LorderiaShapeType.Path);
            _lorderiaPath.StartPointOfPath = _lorderiaLine.StartPoint.Clone();
            List<LorderiaPoint> points = new List<LorderiaPoint>();
            points.Add(_lorderiaLine.StartPoint.Clone());
            points.Add(_lorderiaLine.EndPoint.Clone());
            _lorderiaPath.SubpathList.Add(new PolylineSubpath(points));
            return closed;
        }

        private static bool CreatePathFromPolyline(LorderiaPolyline _lorderiaPolyline, ref LorderiaPath _lorderiaPath)
        {
            bool closed = _lorderiaPolyline.Closed;

            // With no vertices no path is created and the ref argument keeps its incoming value,
            // yet the polyline's Closed flag is still returned.
            if (_lorderiaPolyline.Vertices.Count > 0)
            {
                _lorderiaPath = (LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(LorderiaShapeType.Path);
                List<LorderiaPoint> tmpLorderiaPointList = Lorderia.Framework.Util.PointUtil.CreateClone(_lorderiaPolyline.Vertices);

                // A closed polyline gets its first vertex repeated at the end so the subpath
                // explicitly returns to the start: a square with vertices A,B,C,D becomes
                // A,B,C,D,A.
                if (_lorderiaPolyline.Closed)
                {
                    tmpLorderiaPointList.Add(_lorderiaPolyline.Vertices[0].Clone());
                }

                _lorderiaPath.StartPointOfPath = _lorderiaPolyline.Vertices[0].Clone();
                _lorderiaPath.SubpathList.Add(new PolylineSubpath(tmpLorderiaPointList));

            }

            return closed;
        }

        private static bool CreatePathFromEllipticalArc(LorderiaEllipticalArc _lorderiaEllipticalArc, ref LorderiaPath _lorderiaPath)
        {
            bool closed;

            // Chooses between closed and open handling by comparing the arc's manipulator with the
            // factory's Ellipse and Circle manipulators; any other manipulator is treated as an
            // open arc.
            if (_lorderiaEllipticalArc.Manipulator ==
                Factory.ShapeFactory.GetManipulator(
                Lorderia.Framework.Shapes.Manipulator.LorderiaManipulatorType.Ellipse)
                || _lorderiaEllipticalArc.Manipulator ==
                Factory.ShapeFactory.GetManipulator(
                Lorderia.Framework.Shapes.Manipulator.LorderiaManipulatorType.Circle))
            {
                closed = CreatePathFromEllipse(_lorderiaEllipticalArc, ref _lorderiaPath);
            }
            else
            {
                closed = CreatePathFromArc(_lorderiaEllipticalArc, ref _lorderiaPath);
            }

            return closed;
        }


        private static bool CreatePathFromBezierPath(LorderiaBezierPath _lorderiaBezierPath, ref LorderiaPath _lorderiaPath)
        {
            #region Bezier path

            // Closure is decided from the control points before sampling, so it is returned even
            // when no points are produced.
            bool closed = IsBezierPathClosed(_lorderiaBezierPath);

            float sampleStepLength = 0.001f;

            if (_lorderiaBezierPath.ControlPoints.Count > 0)
            {
                // Samples the curve into polylines at a 0.001 step and concatenates their vertices
                // in result order; these vertices are added by reference, and only the start point
                // and the closing point are clones.
                Lorderia.Framework.Algorithms.ShapeExplodeResult lorderiaShapeExplodeResult =
                    Framework.Algorithms.ShapeExploder.
                    ExplodeShapes(_lorderiaBezierPath, Algorithms.ExplodeOption.Polylines
                    , true, sampleStepLength);

                List<LorderiaPoint> polylinePointList = new List<LorderiaPoint>();

                for (int i = 0; i < lorderiaShapeExplodeResult.ResultShapes.Count; i++)
                {
                    if (lorderiaShapeExplodeResult.ResultShapes[i].ShapeType == LorderiaShapeType.Polyline)
                    {
                        polylinePointList.AddRange(
                            ((LorderiaPolyline)lorderiaShapeExplodeResult.ResultShapes[i]).Vertices);
                    }
                }

                if (polylinePointList.Count > 0)
                {
                    if (closed)
                    {
                        polylinePointList.Add(polylinePointList[0].Clone());
                    }
                    _lorderiaPath = (LorderiaPath)Factory.ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    _lorderiaPath.StartPointOfPath = polylinePointList[0].Clone();
                    _lorderiaPath.SubpathList.Add(new PolylineSubpath(polylinePointList));
                }
            }
            #endregion

            return closed;
        }

        private static bool CreatePathFromEllipse(LorderiaEllipticalArc _LorderiaEllipticalArc, ref LorderiaPath _LorderiaPath)
        {
            // Ellipses and circles always report closed, even when a zero sweep angle means no
            // path is built and the ref argument is left as it was.
            bool closed = true;

            #region Ellipse arc or circle arc or draw text in the special circle

            float sampleStepLength = 0.001f;

            if (_LorderiaEllipticalArc.SweepAngle != 0)
            {
                Lorderia.Framework.Algorithms.ShapeExplodeResult lorderiaShapeExplodeResult =
                    Framework.Algorithms.ShapeExploder.ExplodeShapes(
                    _LorderiaEllipticalArc, Algorithms.ExplodeOption.Polylines
                    , true, sampleStepLength);

                List<LorderiaPoint> polylinePointList = new List<LorderiaPoint>();

                for (int i = 0; i < lorderiaShapeExplodeResult.ResultShapes.Count; i++)
                {
                    if (lorderiaShapeExplodeResult.ResultShapes[i].ShapeType ==
                        LorderiaShapeType.Polyline)
                    {
                        polylinePointList.AddRange(
                            ((LorderiaPolyline)lorderiaShapeExplodeResult.ResultShapes[i]).Vertices);
                    }
                }

                if (polylinePointList.Count > 0)
                {
                    // Repeats the first sampled point so the flattened outline ends where it
                    // starts.
                    polylinePointList.Add(polylinePointList[0].Clone());
                    _LorderiaPath = (LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    _LorderiaPath.StartPointOfPath = polylinePointList[0].Clone();
                    _LorderiaPath.SubpathList.Add(new PolylineSubpath(polylinePointList));
                }
            }
            #endregion

            return closed;
        }


        /// <summary>
        /// Same sampling as CreatePathFromEllipse but without repeating the first point, and the
        /// result is always reported open.
        /// </summary>
        private static bool CreatePathFromArc(LorderiaEllipticalArc _lorderiaEllipticalArc, ref LorderiaPath _lorderiaPath)
        {
            bool closed = false;

            #region Ellipse arc

            float sampleStepLength = 0.001f;

            if (_lorderiaEllipticalArc.SweepAngle != 0)
            {
                Lorderia.Framework.Algorithms.ShapeExplodeResult lorderiaShapeExplodeResult =
                    Framework.Algorithms.ShapeExploder.ExplodeShapes(_lorderiaEllipticalArc
                    , Algorithms.ExplodeOption.Polylines
                    , true, sampleStepLength);

                List<LorderiaPoint> polylinePointList = new List<LorderiaPoint>();

                for (int i = 0; i < lorderiaShapeExplodeResult.ResultShapes.Count; i++)
                {
                    if (lorderiaShapeExplodeResult.ResultShapes[i].ShapeType == LorderiaShapeType.Polyline)
                    {
                        polylinePointList.AddRange(
                            ((LorderiaPolyline)lorderiaShapeExplodeResult.ResultShapes[i]).Vertices);
                    }
                }

                if (polylinePointList.Count > 0)
                {
                    _lorderiaPath = (LorderiaPath)Lorderia.Framework.Factory.ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    _lorderiaPath.StartPointOfPath = polylinePointList[0].Clone();
                    _lorderiaPath.SubpathList.Add(new PolylineSubpath(polylinePointList));
                }
            }
            #endregion

            return closed;
        }

        private static bool IsBezierPathClosed(LorderiaBezierPath _lorderiaBeizerPath)
        {
            IList<LorderiaPoint> points = _lorderiaBeizerPath.ControlPoints;
            bool closed = false;

            // An empty list counts as open; a single control point is compared with itself, so a
            // one-point path counts as closed.
            if (points.Count > 0 && (points[0]).EqualXY(points[points.Count - 1]))
            {
                closed = true;
            }

            return closed;
        }

        /// <summary>
        /// For a closed polyline, finds the point lying m_StartOffset along it, locates the segment
        /// containing it and rebuilds the vertex order to begin there, so text placed at offset 0
        /// on the result starts at that point. Returns null when no location is found, which makes
        /// GetPathPolylineData return an empty array.
        /// </summary>
        private LorderiaPolyline RotatePolylineToStartOffset(LorderiaPolyline _lorderiaPolyline)
        {
            LorderiaPolyline lorderiaPolyline = null;

            LorderiaPoint locationPoint = Util.PathTextUtil.FindLocationPointOnThePolyline(
                    _lorderiaPolyline, m_StartOffset);

            if (locationPoint != null)
            {
                int projectedPointSegment =
                    Util.PathTextUtil.FindProjectedPointSegment(
                    _lorderiaPolyline, locationPoint);

                lorderiaPolyline =
                    ReorderPolyline(_lorderiaPolyline, projectedPointSegment, locationPoint);

                // Marked closed so the rotated vertex list is still treated as a loop by the later
                // steps.
                lorderiaPolyline.Closed = true;
            }
            return lorderiaPolyline;
        }

        /// <summary>
        /// Treats segmentIndex as the segment from vertex segmentIndex to segmentIndex + 1 and
        /// emits startPoint, then the vertices after that segment, then the vertices up to and
        /// including its start: for A,B,C,D with start P on segment 1 the result is P,C,D,A,B.
        /// startPoint itself is stored uncloned; an empty vertex list yields null.
        /// </summary>
        private static LorderiaPolyline ReorderPolyline(LorderiaPolyline _lorderiaPolyline, int segmentIndex, LorderiaPoint startPoint)
        {
            List<LorderiaPoint> points = _lorderiaPolyline.Vertices;
            List<LorderiaPoint> list = new List<LorderiaPoint>();
            LorderiaPolyline lorderiaPolyline = null;
            list.Add(startPoint);

            for (int i = segmentIndex + 1; i < points.Count; i++)
            {
                list.Add((points[i]).Clone());
            }
            for (int i = 0; i <= segmentIndex; i++)
            {
                list.Add((points[i]).Clone());
            }
            if (list.Count > 1)
            {
                lorderiaPolyline = (LorderiaPolyline)Lorderia.Framework.Factory.ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                lorderiaPolyline.Vertices = list;
            }

            return lorderiaPolyline;
        }

        /// <summary>
        /// Flattens the path into interleaved coordinates x0,y0,x1,y1,... and reports through
        /// startOffset the offset GetPathTextData should still apply. A closed path uses up the
        /// offset by rotation and reports 0; an open path keeps a positive offset but clamps a
        /// negative one, so -5 becomes 0 while 12 stays 12. Returns an empty array when no polyline
        /// is found or rotation fails.
        /// </summary>
        private float[] GetPathPolylineData(out float startOffset)
        {
            startOffset = m_StartOffset;
            float explodeMinStepSize = 0.00001f;
            List<float> floatList = new List<float>();
            // PathTextUtil picks the polyline for the current text direction; a null result leaves
            // the array empty.
            LorderiaPolyline lorderiaPolyline =
                Util.PathTextUtil.FindPolylineOfTheShapeAlongTextDirection(
                Path, m_PathTextDirection);

            if (lorderiaPolyline != null)
            {
                bool canExplode = true;
                LorderiaPolyline alignedPolyline;
                if (lorderiaPolyline.Closed)
                {
                    alignedPolyline = RotatePolylineToStartOffset(lorderiaPolyline);
                    startOffset = 0f;
                }
                else
                {
                    if (m_StartOffset < 0f)
                    {
                        startOffset = 0f;
                    }
                    alignedPolyline =
                        lorderiaPolyline;
                }
                if (canExplode && alignedPolyline != null)
                {

                    // Re-samples the aligned polyline at a 0.00001 minimum step, and every
                    // resulting polyline's vertices are appended in order into one flat list.
                    Lorderia.Framework.Algorithms.ShapeExplodeResult Explode_result =
                        Lorderia.Framework.Algorithms.ShapeExploder.ExplodeShapes(
                        alignedPolyline, Lorderia.Framework.Algorithms.ExplodeOption.Polylines
                        , true, explodeMinStepSize);

                    IList<LorderiaShape> resultShapes =
                        Explode_result.ResultShapes;
                    for (int i = 0; i < resultShapes.Count; i++)
                    {
                        if (resultShapes[i].ShapeType == LorderiaShapeType.Polyline)
                        {
                            LorderiaPolyline polylineOfSegment =
                                (LorderiaPolyline)resultShapes[i];
                            List<LorderiaPoint> points =
                                polylineOfSegment.Vertices;
                            for (int k = 0; k < points.Count; k++)
                            {
                                floatList.Add(points[k].X);
                                floatList.Add(points[k].Y);
                            }
                            // A polyline marked closed has its first point appended again so the
                            // coordinate run returns to its start.
                            if (polylineOfSegment.Closed
                                && points.Count > 0)
                            {
                                floatList.Add(points[0].X);
                                floatList.Add(points[0].Y);
                            }
                        }
                    }
                }
            }

            return floatList.ToArray();
        }

        /// <summary>
        /// Reads the legacy layout in exactly the order SerializeLegacy writes it; changing either
        /// side alone corrupts every field read after the change. Versions above Version1002 read
        /// nothing here.
        /// </summary>
        private void DeserializeLegacy(System.IO.BinaryReader _binaryReader, float version)
        {
            if (version <= LorderiaVersion.Version1002)
            {
                base.Deserialize(_binaryReader, version);

                this.m_Associativity = _binaryReader.ReadBoolean();
                // A presence flag precedes the nested shape: its type id picks the factory shape,
                // which then reads its own fields with the same version.
                if (_binaryReader.ReadBoolean())
                {
                    LorderiaShapeType lorderiaShapeType = (LorderiaShapeType)_binaryReader.ReadInt32();
                    this.m_lorderiaShape =
                        Lorderia.Framework.Factory.ShapeFactory.CreateShape(lorderiaShapeType);
                    this.m_lorderiaShape.Deserialize(_binaryReader, version);
                }
                else
                    this.m_lorderiaShape = null;
                // Legacy text is a flag plus a length-prefixed BinaryWriter string; a null text
                // written as false comes back as an empty string.
                if (_binaryReader.ReadBoolean())
                {
                    this.m_text = _binaryReader.ReadString();
                }
                else
                    this.m_text = System.String.Empty;
                this.m_textAngle = _binaryReader.ReadSingle();
                this.m_ItalicAngle = _binaryReader.ReadSingle();
                this.m_scaleX = _binaryReader.ReadSingle();
                this.m_scaleY = _binaryReader.ReadSingle();
                this.m_PathTextAlign
                    = (Lorderia.Framework.Util.PathTextAlign)_binaryReader.ReadInt32();
                this.m_PathTextFlip = _binaryReader.ReadBoolean();
                this.m_PathTextDeform = _binaryReader.ReadBoolean();
                this.m_PathTextSpace = _binaryReader.ReadSingle();
                this.m_PathTextDirection =
                    (Lorderia.Framework.Util.PathTextDirection)_binaryReader.ReadInt32();
                this.m_StartOffset = _binaryReader.ReadSingle();
                // Forces a rebuild because the cached outline no longer matches the loaded fields.
                this.m_loadedDataInvalid = true;
            }
        }

        /// <summary>
        /// Writes the legacy layout only for versions up to Version1002; its field order is the
        /// contract DeserializeLegacy reads back.
        /// </summary>
        private void SerializeLegacy(System.IO.BinaryWriter _binaryWriter, float version)
        {
            if (version <= LorderiaVersion.Version1002)
            {
                base.Serialize(_binaryWriter, version);

                _binaryWriter.Write(this.m_Associativity);
                if (this.m_lorderiaShape == null)
                {
                    _binaryWriter.Write(false);
                }
                else
                {
                    _binaryWriter.Write(true);
                    _binaryWriter.Write((int)this.m_lorderiaShape.ShapeType);
                    this.m_lorderiaShape.Serialize(_binaryWriter, version);
                }
                if (this.m_text == null)
                {
                    _binaryWriter.Write(false);
                }
                else
                {
                    _binaryWriter.Write(true);
                    _binaryWriter.Write(this.m_text);
                }
                _binaryWriter.Write(this.m_textAngle);
                _binaryWriter.Write(this.m_ItalicAngle);
                _binaryWriter.Write(this.m_scaleX);
                _binaryWriter.Write(this.m_scaleY);
                _binaryWriter.Write((int)this.m_PathTextAlign);
                _binaryWriter.Write(this.m_PathTextFlip);
                _binaryWriter.Write(this.m_PathTextDeform);
                _binaryWriter.Write(this.m_PathTextSpace);
                _binaryWriter.Write((int)this.m_PathTextDirection);
                _binaryWriter.Write(this.m_StartOffset);
            }
        }

        #endregion

        #region Override function

        /// <summary>
        /// 从源形状复制路径文本的属性。
        /// </summary>
        /// <param name="sourceShape">源形状对象。</param>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // sourceShape must be a LorderiaPathText; any other shape throws InvalidCastException
            // here.
            LorderiaPathText _tmpetlPathText = (LorderiaPathText)sourceShape;

            // The path is cloned so the copy and the source do not share the same shape object,
            // and the layout setters used below raise the dirty flag as well.
            Path = _tmpetlPathText.Path != null ? _tmpetlPathText.Path.Clone() : null;
            TextAngle = _tmpetlPathText.TextAngle;
            ScaleX = _tmpetlPathText.ScaleX;
            ScaleY = _tmpetlPathText.ScaleY;
            Text = _tmpetlPathText.Text;
            TextAlign = _tmpetlPathText.TextAlign;
            ItalicAngle = _tmpetlPathText.ItalicAngle;
            PathTextFlip = _tmpetlPathText.PathTextFlip;
            PathTextDeform = _tmpetlPathText.PathTextDeform;
            PathTextSpace = _tmpetlPathText.PathTextSpace;
            TextDirection = _tmpetlPathText.TextDirection;
            StartOffset = _tmpetlPathText.StartOffset;
            // Associativity is not copied; the copy always starts with it cleared.
            Associativity = false;

            m_loadedDataInvalid = true;
        }
        #endregion

        #region Public function

        /// <summary>
        /// 将存储的轮廓数据的标记设置为无效。
        /// </summary>
        public void InvalidateLoadedData()
        {
            // Only raises the flag; the cost of rebuilding is deferred to the next bounds or data
            // access.
            m_loadedDataInvalid = true;
        }

        /// <summary>
        /// 当标记无效数据时，更新存储的轮廓数据。
        /// </summary>
        public void UpdateLoadedData()
        {
            // Rebuilds only when the flag is set, in the order flatten, layout, boundary:
            // GetPathPolylineData supplies the coordinates and start offset, GetPathTextData turns
            // them and the text settings into integer outline data, and LogoUtil.Boundary fills
            // the two corners.
            if (m_loadedDataInvalid)
            {
                float[] floatArray = new float[16];
                float startOffset;

                float[] floatPolyData = GetPathPolylineData(out startOffset);
                this.m_loadedData =
                    Framework.Util.TextUtil.GetPathTextData(this.m_text, this.m_PathTextAlign, this.m_PathTextFlip, this.m_PathTextDeform
                                                              , this.m_PathTextSpace, floatPolyData, startOffset, floatArray,
                                                              Framework.Util.TtfReturnType.OutlineOffsetHatch);
                LorderiaPoint lorderiaPointDown = new LorderiaPoint();
                LorderiaPoint lorderiaPointUp = new LorderiaPoint();
                // Boundary fills the two fresh points in place and reports whether a boundary was
                // found.
                bool hasBoundary = Lorderia.Framework.Util.LogoUtil.Boundary(this.m_loadedData, lorderiaPointDown, lorderiaPointUp);
                if (hasBoundary)
                {
                    this.m_CbnLowerLeft = lorderiaPointDown;
                    this.m_CbnUpperRight = lorderiaPointUp;
                    this.m_loadedDataInvalid = false;
                    return;
                }
                // Without a boundary both corners become null, which the bound getters return; the
                // flag is still cleared, so the rebuild is not retried until a setter invalidates
                // again.
                this.m_CbnLowerLeft = null;
                this.m_CbnUpperRight = null;

                m_loadedDataInvalid = false;
            }
        }

        /// <summary>
        /// 获取存储的轮廓数据。
        /// </summary>
        ///
        /// <returns>返回存储的轮廓数据。</returns>
        public int[] GetLoadedData()
        {
            // Returns the cached array itself rather than a copy, so changes a caller makes to it
            // alter the stored outline until the next rebuild.
            UpdateLoadedData();
            return m_loadedData;
        }

        /// <summary>
        /// 把形状路径文本当作路径类型形状返回。
        /// </summary>
        /// <returns></returns>
        public LorderiaPath FindPathShapeAsLorderiaPathShapeType()
        {
            // Converts the current Path through CreatePathFromShape; the result is null when the
            // type is unsupported or no points were produced.
            LorderiaPath _lorderiaPath = null;
            bool closed = CreatePathFromShape(ref _lorderiaPath);

            // Closed is only ever set here, never cleared: for a Path source the clone already
            // carries the source's own Closed value.
            if (_lorderiaPath != null && closed)
            {
                _lorderiaPath.Closed = true;
            }

            return _lorderiaPath;
        }

        /// <summary>
        /// 序列化文本对象到指定的二进制文件流。
        /// </summary>
        /// <param name="writer">写指定的二进制文件流的写入器。</param>
        /// <param name="serializeVersion">准备序列化的对象的版本。</param>
        public override void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {
            // Versions up to Version1002 use the legacy layout and versions from Version1003 the
            // newer one; a version strictly between the two writes nothing.
            if (serializeVersion <= LorderiaVersion.Version1002)
            {
                SerializeLegacy(writer, serializeVersion);
            }
            else
            {
                if (serializeVersion >= LorderiaVersion.Version1003)
                {
                    base.Serialize(writer, serializeVersion);

                    writer.Write(this.m_Associativity);
                    if (this.m_lorderiaShape == null)
                    {
                        writer.Write(false);
                    }
                    else
                    {
                        writer.Write(true);
                        writer.Write((int)this.m_lorderiaShape.ShapeType);
                        // The nested shape is written with the same version, so its own layout
                        // follows the same version split.
                        this.m_lorderiaShape.Serialize(writer, serializeVersion);
                    }

                    // The newer layout stores text through SerializeHelper's byte form instead of
                    // the legacy presence flag and BinaryWriter string, so both sides must use the
                    // matching helper.
                    Lorderia.Framework.Serialize.SerializeHelper.SerializeStringAsBytes(
                        writer, this.m_text);

                    writer.Write(this.m_textAngle);
                    writer.Write(this.m_ItalicAngle);
                    writer.Write(this.m_scaleX);
                    writer.Write(this.m_scaleY);
                    writer.Write((int)this.m_PathTextAlign);
                    writer.Write(this.m_PathTextFlip);
                    writer.Write(this.m_PathTextDeform);
                    writer.Write(this.m_PathTextSpace);
                    writer.Write((int)this.m_PathTextDirection);
                    writer.Write(this.m_StartOffset);

                }
            }

        }

        /// <summary>
        /// 从指定的二进制文本流中反序列化文本对象。
        /// </summary>
        /// <param name="reader">访问指定的二进制文件流的二进制读取器。</param>
        /// <param name="deserializeVersion">二进制文件的版本。</param>
        public override void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
            // Must mirror Serialize field for field in each version branch; a version strictly
            // between Version1002 and Version1003 reads nothing and leaves the object unchanged.
            if (deserializeVersion <= LorderiaVersion.Version1002)
            {
                DeserializeLegacy(reader, deserializeVersion);
            }
            else
            {
                if (deserializeVersion >= LorderiaVersion.Version1003)
                {
                    base.Deserialize(reader, deserializeVersion);

                    this.m_Associativity = reader.ReadBoolean();

                    if (reader.ReadBoolean())
                    {
                        LorderiaShapeType eShapeType =
                            (LorderiaShapeType)reader.ReadInt32();
                        this.m_lorderiaShape =
                            Lorderia.Framework.Factory.ShapeFactory.CreateShape(eShapeType);
                        this.m_lorderiaShape.Deserialize(reader, deserializeVersion);
                    }
                    else
                        this.m_lorderiaShape = null;

                    this.m_text =
                        Lorderia.Framework.Serialize.SerializeHelper.DeserializeStringAsBytes(reader);

                    this.m_textAngle = reader.ReadSingle();
                    this.m_ItalicAngle = reader.ReadSingle();
                    this.m_scaleX = reader.ReadSingle();
                    this.m_scaleY = reader.ReadSingle();

                    this.m_PathTextAlign
                        = (Lorderia.Framework.Util.PathTextAlign)reader.ReadInt32();
                    this.m_PathTextFlip = reader.ReadBoolean();
                    this.m_PathTextDeform = reader.ReadBoolean();
                    this.m_PathTextSpace = reader.ReadSingle();
                    this.m_PathTextDirection =
                        (Lorderia.Framework.Util.PathTextDirection)reader.ReadInt32();
                    this.m_StartOffset = reader.ReadSingle();
                    // Marks the outline stale so the next access rebuilds it from the loaded
                    // fields.
                    this.m_loadedDataInvalid = true;

                }
            }
        }
        #endregion

    }
}
