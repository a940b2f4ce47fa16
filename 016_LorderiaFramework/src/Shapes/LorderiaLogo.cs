/*
 * Represents a logo shape whose outline is stored as a flat float command stream (CbnData) with a
 * bounding box, a location, a flip flag and an italic angle. UpdateLoadedData decodes that stream
 * into polyline points, moves the bounding box's lower-left corner to the origin, optionally
 * mirrors and shears the points, then places them at Location, caching the result in pointArray.
 * The dirty flag m_bUpdate is set by SetCbnData, SetLocation, the flip and italic setters and
 * Deserialize, and GetLoadedData rebuilds only when it is set. Width, Height and LogoAngle
 * separately rescale or rotate the point lists in vertices in place. Binary serialization has a
 * layout for Version1002 and below and one for Version1003 and above, and each reader must consume
 * fields in the order its writer emits them.
 */
namespace Lorderia.Framework.Shapes
{
    using LORDERIA.ObjectLibrary;
    using Lorderia.Framework;
    using Lorderia.Framework.Serialize;
    using Lorderia.Framework.Shapes.Manipulator;
    using Lorderia.Framework.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Runtime.Serialization;

    [Serializable]
    public class LorderiaLogo : LorderiaShape, IBinarySerializable
    {
        protected float m_nHeight;
        protected float m_nWidth;
        protected float m_nlogoAngle;
        protected string string1;
        protected bool m_bFlag;
        protected float m_nItalicAngle;
        /// <summary>
        /// Flat command stream: code 40 or 41 followed by two offsets, or code 42 followed by four
        /// values, decoded by UpdateLoadedData.
        /// </summary>
        protected float[] m_dataArray;
        protected LorderiaPoint m_LocalPoint;
        protected LorderiaPoint m_LowerLeftPoint;
        protected LorderiaPoint m_UpperRightPoint;
        /// <summary>
        /// Cached, fully transformed outline from the last rebuild, or null if none has happened
        /// yet.
        /// </summary>
        protected PointF[] pointArray;
        /// <summary>
        /// Dirty flag for pointArray; only UpdateLoadedData clears it, and only after a successful
        /// rebuild.
        /// </summary>
        protected bool m_bUpdate;
        /// <summary>
        /// Replaced with a fresh id from IdFactory on construction and on every SetCbnData, so a
        /// change in this value means the command data was replaced.
        /// </summary>
        protected int m_nSequenceId;

        protected bool m_EqualFlag;

        /// <summary>
        /// Point lists that the Width, Height and LogoAngle setters scale or rotate in place; a
        /// null field or a list with fewer than two points is skipped.
        /// </summary>
        protected List<List<LorderiaPoint>> vertices;
        public List<LorderiaPoint> Vertices;

        // Methods

        public void ClearPointToPointData()
        {
            // Delegates to GlobalManager and changes none of this logo's own fields.
            GlobalManager.GC_Collect.ClearMemory();
        }


        public int LogoDataChangeSequenceId
        {
            get
            {
                return m_nSequenceId;
            }
            set
            {
                m_nSequenceId = value;
            }
        }

        public float Width
        {
            get
            {
                return Math.Abs(m_nWidth);
            }
            set
            {
                // Zero or negative widths are ignored entirely, and the stored width stays as it
                // was.
                if (value > 0.0)
                {
                    // Ratio of new to old width; for example 10 to 20 gives n = 2, so a point at X
                    // = 15 with LocationX = 10 moves to 10 + 5 * 2 = 20.
                    double n = value / m_nWidth;
                    // Ratios within 0.001 of 1 skip the rescale but the new width is still stored
                    // below.
                    if (Math.Abs(n - 1.0) > 0.001f)
                    {
                        if ((vertices != null) && (vertices.Count > 0))
                        {
                            foreach (List<LorderiaPoint> points in vertices)
                            {
                                if ((points != null) && (points.Count > 1))
                                {
                                    foreach (LorderiaPoint point in points)
                                    {
                                        // Scales around LocationX, which is kept in locationX and
                                        // is separate from m_LocalPoint set by SetLocation.
                                        point.X = (float)(LocationX + ((point.X - LocationX) * n));
                                    }
                                }
                            }
                        }
                    }
                    m_nWidth = value;
                }
            }
        }

        public float Height
        {
            get
            {
                return Math.Abs(m_nHeight);
            }
            set
            {
                // Same rules as Width, applied to Y and scaled around LocationY.
                if (value > 0.0)
                {
                    double n = value / m_nHeight;
                    if (Math.Abs(n - 1.0) > 0.001f)
                    {
                        if ((vertices != null) && (vertices.Count > 0))
                        {
                            foreach (List<LorderiaPoint> points in vertices)
                            {
                                if ((points != null) && (points.Count > 1))
                                {
                                    foreach (LorderiaPoint point in points)
                                    {
                                        point.Y = (float)(LocationY + ((point.Y - LocationY) * n));
                                    }
                                }
                            }
                        }
                    }
                    m_nHeight = value;
                }
            }
        }

        [Description("Angle"), Category("Logo Angle")]
        public float LogoAngle
        {
            get
            {
                return m_nlogoAngle;
            }
            set
            {
                // The rotation applied is the difference from the stored angle, so points are
                // turned relative to their current orientation rather than reset.
                double a = value - m_nlogoAngle;
                if (Math.Abs(a) > 0.001f)
                {
                    // The pivot is NewLocationX/NewLocationY, a third position separate from both
                    // LocationX/LocationY and m_LocalPoint.
                    PointVal_t poin = new PointVal_t(NewLocationX, NewLocationY);
                    if ((vertices != null) && (vertices.Count > 0))
                    {
                        foreach (List<LorderiaPoint> pointswdh in vertices)
                        {
                            if ((pointswdh != null) && (pointswdh.Count > 1))
                            {
                                foreach (LorderiaPoint pointQ in pointswdh)
                                {
                                    Edit_DoRotate_LorderiaPoint(pointQ, pointQ, poin, a);
                                }
                            }
                        }
                    }

                    // C# remainder keeps the sign, so 370 is stored as 10 and -30 stays -30; the
                    // rotation above still used the unwrapped difference.
                    m_nlogoAngle = value % 360;
                }

            }
        }

        public double LocationX
        {
            get { return locationX; }
            set { locationX = value; }
        }

        public double LocationY
        {
            get { return locationY; }
            set { locationY = value; }
        }

        public double LocationZ
        {
            get { return locationZ; }
            set { locationZ = value; }
        }

        public float NewLocationX { get => newLocationX1; set => newLocationX1 = value; }
        public float NewLocationY { get => newLocationY1; set => newLocationY1 = value; }
        public float NewLocationZ { get => newLocationZ1; set => newLocationZ1 = value; }

        [Browsable(false)]
        public LorderiaPointReadOnly CbnLowerLeftCorner
        {
            get
            {
                if (m_LowerLeftPoint == null)
                {
                    return null;
                }
                return m_LowerLeftPoint.AsReadOnly();
            }
        }


        [Browsable(false)]
        public LorderiaPointReadOnly CbnUpperRightCorner
        {
            get
            {
                if (m_UpperRightPoint == null)
                {
                    return null;
                }
                return m_UpperRightPoint.AsReadOnly();
            }
        }

        public float LogoAngle_Vision
        {
            get
            {
                // Rounds to three decimals by formatting and parsing, for example 12.34567 becomes
                // 12.346; both steps use the current culture so the text round-trips.
                return (float)Convert.ToDouble(m_nlogoAngle_Vision.ToString("F3"));
            }

            set
            {
                // Flags a change only when the incoming value differs; nothing in this class
                // clears m_bUpdate_Vision.
                if (m_nlogoAngle_Vision != value)
                {
                    m_bUpdate_Vision = true;
                }
                // Subtracts 360 once, so 400 becomes 40 but 720 becomes 360, and negative angles
                // are kept.
                if (value >= 360)
                {
                    value -= 360;
                }
                m_nlogoAngle_Vision = value;
                m_nlogoAngle_Vision = value;
            }
        }

        [Browsable(false)]
        public LorderiaPointReadOnly Location
        {
            get
            {
                // Wraps m_LocalPoint, the position that UpdateLoadedData translates the outline
                // to.
                return new LorderiaPointReadOnly(m_LocalPoint);
            }
        }

        public string OriginalFileName
        {
            get
            {
                return string1;
            }
            set
            {
                string1 = value;
            }
        }

        public override LorderiaShapeType ShapeType
        {
            get
            {
                // Always reports Logo; the setter writes entityType, which this getter does not
                // read.
                return LorderiaShapeType.Logo;
            }
            set
            {
                entityType = value;
            }
        }

        [Browsable(false)]
        public float[] CbnData
        {
            get
            {
                // Returns the internal array itself, so changes made through it bypass SetCbnData
                // and do not mark the cached points dirty.
                return m_dataArray;
            }
        }

        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                return new LorderiaPointReadOnly(m_LocalPoint);
            }
        }

        [Browsable(false)]
        public override bool EqualFlag
        {
            get
            {
                return m_EqualFlag;
            }

            set
            {
                m_EqualFlag = value;
            }
        }

        [Browsable(false)]
        public bool FlippedHorizontally
        {
            get
            {
                return m_bFlag;
            }
            set
            {
                // Only a real change marks the cached points dirty, so reassigning the same value
                // costs no rebuild.
                if (m_bFlag != value)
                {
                    m_bUpdate = true;
                }
                m_bFlag = value;
            }
        }

        [Browsable(false)]
        public float ItalicAngle
        {
            get
            {
                return m_nItalicAngle;
            }
            set
            {
                if (m_nItalicAngle != value)
                {
                    m_bUpdate = true;
                }
                m_nItalicAngle = value;
            }
        }
        public LorderiaLogo()
        {
            // The three points are created up front because CopyShape and Deserialize copy or read
            // into the existing instances rather than replacing them.
            m_LocalPoint = new LorderiaPoint();
            m_LowerLeftPoint = new LorderiaPoint();
            m_UpperRightPoint = new LorderiaPoint();
            m_dataArray = new float[0];
            string1 = string.Empty;
            m_nSequenceId = IdFactory.GetUniqueId();
            base.Manipulator = new LogoManipulator();
            m_EqualFlag = true;
        }

        /// <summary>
        /// Sets none of this class's fields, so the points, data array and manipulator stay null on
        /// this path.
        /// </summary>
        protected LorderiaLogo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        // Methods
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // Throws InvalidCastException if the source is not a LorderiaLogo.
            LorderiaLogo logo = (LorderiaLogo)sourceShape;
            // Clones so the two logos never share one array; SetCbnData also computes corners,
            // gives a new sequence id and marks the points dirty.
            SetCbnData((float[])logo.CbnData.Clone());
            // The source's corners then overwrite the ones SetCbnData just computed.
            if (logo.m_LowerLeftPoint != null)
            {
                m_LowerLeftPoint.Copy(logo.m_LowerLeftPoint);
            }
            else
            {
                m_LowerLeftPoint = null;
            }
            if (logo.m_UpperRightPoint != null)
            {
                m_UpperRightPoint.Copy(logo.m_UpperRightPoint);
            }
            else
            {
                m_UpperRightPoint = null;
            }
            SetLocation(logo.Location);
            // Assigning through the property setters means each change also updates the dirty flag
            // or rescales and rotates this logo's vertices against its current values.
            FlippedHorizontally = logo.FlippedHorizontally;
            Height = logo.Height;
            ItalicAngle = logo.ItalicAngle;
            LogoAngle = logo.LogoAngle;
            OriginalFileName = logo.OriginalFileName;
            Width = logo.Width;
        }
        
        public void UpdateLoadedData()
        {
            // Nothing is rebuilt without both corners, since the lower-left corner is the origin
            // of the transform; pointArray then keeps its previous value and the flag stays set.
            if (m_bUpdate && (CbnLowerLeftCorner != null) && (CbnUpperRightCorner != null))
            {
                float penX = 0f;
                float penY = 0f;
                List<PointF> points = new List<PointF>();
                int index = 0;
                while (index < m_dataArray.Length)
                {
                    double x;
                    double y;
                    int step;
                    float code = m_dataArray[index];
                    // Stops at a command whose operands would run past the end: code 42 needs four
                    // more entries and codes 40 and 41 need two.
                    if ((code == 42f && index + 4 >= m_dataArray.Length) ||
                        ((code == 41f || code == 40f) && index + 2 >= m_dataArray.Length))
                    {
                        break;
                    }
                    // Code 41 draws a segment as a pair of points: current pen, then pen plus
                    // offset. For example [40,5,0, 41,10,0] moves the pen to (5,0) and then adds
                    // (5,0) and (15,0).
                    if (m_dataArray[index] == 41f)
                    {
                        points.Add(new PointF(penX, penY));
                        penX += m_dataArray[index + 1];
                        penY += m_dataArray[index + 2];
                        points.Add(new PointF(penX, penY));
                    }
                    else if (m_dataArray[index] == 40f)
                    {
                        penX += m_dataArray[index + 1];
                        penY += m_dataArray[index + 2];
                    }
                    else if (m_dataArray[index] == 42f)
                    {
                        // Code 42 builds an arc starting at the pen; its first two operands are
                        // also the pen offset to the arc's end.
                        LorderiaEllipticalArc arc = LogoUtil.ArcFromCbn(penX, penY, m_dataArray[index + 1], m_dataArray[index + 2], m_dataArray[index + 3], m_dataArray[index + 4]);
                        penX += m_dataArray[index + 1];
                        penY += m_dataArray[index + 2];
                        if (arc != null)
                        {
                            // Samples 50 evenly spaced angles, then adds the exact end angle,
                            // giving 51 points; the angles go into Math.Cos and Math.Sin as
                            // radians, and MajorLength serves as the radius on both axes.
                            float sweepStep = arc.SweepAngle / 50f;
                            for (step = 0; step < 50; step++)
                            {
                                x = arc.CenterPoint.X + (arc.MajorLength * Math.Cos(arc.StartAngle + (step * sweepStep)));
                                y = arc.CenterPoint.Y + (arc.MajorLength * Math.Sin(arc.StartAngle + (step * sweepStep)));
                                points.Add(new PointF((float)x, (float)y));
                            }
                            x = arc.CenterPoint.X + (arc.MajorLength * Math.Cos(arc.StartAngle + arc.SweepAngle));
                            y = arc.CenterPoint.Y + (arc.MajorLength * Math.Sin(arc.StartAngle + arc.SweepAngle));
                            points.Add(new PointF((float)x, (float)y));
                        }
                        // Together with the shared step of 3 below, an arc command advances 5
                        // entries; any unrecognised code advances 3.
                        index += 2;
                    }
                    index += 3;
                }
                PointF[] tfArray = points.ToArray();
                Matrix matrix = new Matrix();
                // Matrix steps are appended, so they run in this order: move the lower-left corner
                // to the origin, mirror, shear, then move to Location. For example, corner (2,3),
                // point (5,3) and Location (100,50) with no flip or italic give (103,50).
                matrix.Translate(-CbnLowerLeftCorner.X, -CbnLowerLeftCorner.Y, MatrixOrder.Append);
                if (FlippedHorizontally)
                {
                    matrix.Scale(-1f, 1f, MatrixOrder.Append);
                }
                // Shears X by tan(ItalicAngle) times Y, with ItalicAngle taken as radians by
                // Math.Tan.
                matrix.Shear((float)Math.Tan((double)ItalicAngle), 0f, MatrixOrder.Append);
                matrix.Translate(Location.X, Location.Y, MatrixOrder.Append);
                matrix.TransformPoints(tfArray);
                pointArray = tfArray;
                m_bUpdate = false;
            }
        }

        /// <summary>
        /// Legacy reader, called from Deserialize for Version1002 and below; it reads the fields in
        /// exactly the order LogoFunc2 writes them.
        /// </summary>
        private void LogoFunc1(BinaryReader binaryReader, float fileVersion)
        {
            if (fileVersion <= LorderiaVersion.Version1002)
            {
                base.Deserialize(binaryReader, fileVersion);
                m_nHeight = binaryReader.ReadSingle();
                m_nWidth = binaryReader.ReadSingle();
                m_nlogoAngle = binaryReader.ReadSingle();
                // BinaryReader.ReadString expects the length-prefixed form written by
                // BinaryWriter.Write(string), unlike the newer layout.
                string1 = binaryReader.ReadString();
                m_bFlag = binaryReader.ReadBoolean();
                m_nItalicAngle = binaryReader.ReadSingle();
                // Each optional item is preceded by a boolean presence flag; false leaves the
                // field null.
                if (binaryReader.ReadBoolean())
                {
                    m_dataArray = ReadCbnData(binaryReader);
                }
                else
                {
                    m_dataArray = null;
                }
                if (binaryReader.ReadBoolean())
                {
                    // Reads into the existing point instance, so that point must already be
                    // allocated.
                    m_LocalPoint.Deserialize(binaryReader);
                }
                else
                {
                    m_LocalPoint = null;
                }
                if (binaryReader.ReadBoolean())
                {
                    m_LowerLeftPoint.Deserialize(binaryReader);
                }
                else
                {
                    m_LowerLeftPoint = null;
                }
                if (binaryReader.ReadBoolean())
                {
                    m_UpperRightPoint.Deserialize(binaryReader);
                }
                else
                m_UpperRightPoint = null;
            }
        }

        /// <summary>
        /// Legacy writer used by Serialize for Version1002 and below; field order must stay in step
        /// with LogoFunc1.
        /// </summary>
        private void LogoFunc2(BinaryWriter binaryWriter, float serializeVersion)
        {
            if (serializeVersion <= LorderiaVersion.Version1002)
            {
                base.Serialize(binaryWriter, serializeVersion);
                binaryWriter.Write(m_nHeight);
                binaryWriter.Write(m_nWidth);
                binaryWriter.Write(m_nlogoAngle);
                binaryWriter.Write(string1);
                binaryWriter.Write(m_bFlag);
                binaryWriter.Write(m_nItalicAngle);
                if (m_dataArray == null)
                {
                    binaryWriter.Write(false);
                }
                else
                {
                    binaryWriter.Write(true);
                    // The array is written as an Int32 count followed by that many floats, which
                    // is the form ReadCbnData expects.
                    binaryWriter.Write(m_dataArray.Length);
                    float[] values = m_dataArray;
                    for (int i = 0; i < values.Length; i++)
                    {
                        binaryWriter.Write(values[i]);
                    }
                }
                if (m_LocalPoint == null)
                {
                    binaryWriter.Write(false);
                }
                else
                {
                    binaryWriter.Write(true);
                    m_LocalPoint.Serialize(binaryWriter);
                }
                if (m_LowerLeftPoint == null)
                {
                    binaryWriter.Write(false);
                }
                else
                {
                    binaryWriter.Write(true);
                    m_LowerLeftPoint.Serialize(binaryWriter);
                }
                if (m_UpperRightPoint == null)
                {
                    binaryWriter.Write(false);
                }
                else
                {
                    binaryWriter.Write(true);
                    m_UpperRightPoint.Serialize(binaryWriter);
                }
            }
        }

        private static float[] ReadCbnData(BinaryReader reader)
        {
            int count = reader.ReadInt32();
            Stream stream = reader.BaseStream;
            // Rejects a negative count and, on seekable streams, any count larger than the
            // remaining bytes divided by 4, so for example 40 remaining bytes allow at most 10
            // floats before any allocation.
            if (count < 0 || (stream.CanSeek && count > (stream.Length - stream.Position) / sizeof(float)))
            {
                throw new InvalidDataException();
            }
            float[] data = new float[count];
            // On a non-seekable stream a short input surfaces here as EndOfStreamException from
            // ReadSingle.
            for (int i = 0; i < count; i++)
            {
                data[i] = reader.ReadSingle();
            }
            return data;
        }

        public void SetCbnData(float[] cbnData)
        {
            // Stores the caller's array reference without copying it.
            m_dataArray = cbnData;
            // If LogoUtil.Boundary reports failure, both corners become null, which disables
            // UpdateLoadedData until corners are set again.
            if (!LogoUtil.Boundary(cbnData, m_LowerLeftPoint, m_UpperRightPoint))
            {
                m_LowerLeftPoint = null;
                m_UpperRightPoint = null;
            }
            m_nSequenceId = IdFactory.GetUniqueId();
            InvalidateLoadedData();
        }

        public void InvalidateLoadedData()
        {
            m_bUpdate = true;
        }

        public PointF[] GetLoadedData()
        {
            // Rebuilds only if the dirty flag is set, then returns the cached array itself, which
            // may be null if no rebuild has succeeded.
            UpdateLoadedData();
            return pointArray;
        }

        public void SetLocation(float x, float y, float z)
        {

            {
                // Exact float comparison; the points are marked dirty only when a coordinate
                // actually changes, and LocationX/Y/Z are left untouched.
                if ((m_LocalPoint.X != x) || (m_LocalPoint.Y != y) || (m_LocalPoint.Z != z))
                {
                    m_LocalPoint.X = x;
                    m_LocalPoint.Y = y;
                    m_LocalPoint.Z = z;
                    InvalidateLoadedData();
                }

            }

        }

        public void SetLocation(LorderiaPoint logoLocation)
        {
            SetLocation(logoLocation.X, logoLocation.Y, logoLocation.Z);
        }

        public void SetLocation(LorderiaPointReadOnly logoLocation)
        {
            SetLocation(logoLocation.X, logoLocation.Y, logoLocation.Z);
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // Versions above Version1002 and below Version1003, if any exist, write nothing in
            // this method.
            if (serializeVersion <= LorderiaVersion.Version1002)
            {
                LogoFunc2(writer, serializeVersion);
            }
            else if (serializeVersion >= LorderiaVersion.Version1003)
            {
                base.Serialize(writer, serializeVersion);
                writer.Write(m_nHeight);
                writer.Write(m_nWidth);
                writer.Write(m_nlogoAngle);
                // Newer layout writes the string through SerializeHelper instead of
                // BinaryWriter.Write(string); the reader must use the matching helper.
                SerializeHelper.SerializeStringAsBytes(writer, string1);
                writer.Write(m_bFlag);
                writer.Write(m_nItalicAngle);
                if (m_dataArray == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    writer.Write(m_dataArray.Length);
                    float[] values = m_dataArray;
                    for (int i = 0; i < values.Length; i++)
                    {
                        writer.Write(values[i]);
                    }
                }
                if (m_LocalPoint == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    m_LocalPoint.Serialize(writer);
                }
                if (m_LowerLeftPoint == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    m_LowerLeftPoint.Serialize(writer);
                }
                if (m_UpperRightPoint == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    m_UpperRightPoint.Serialize(writer);
                }
            }
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            // Set before either branch so that cached points are rebuilt from whatever is loaded.
            m_bUpdate = true;
            if (deserializeVersion <= LorderiaVersion.Version1002)
            {
                LogoFunc1(reader, deserializeVersion);
            }
            else if (deserializeVersion >= LorderiaVersion.Version1003)
            {
                // Newer layout: same field order as Serialize's Version1003 branch, differing from
                // the legacy one only in the string encoding.
                base.Deserialize(reader, deserializeVersion);
                m_nHeight = reader.ReadSingle();
                m_nWidth = reader.ReadSingle();
                m_nlogoAngle = reader.ReadSingle();
                string1 = SerializeHelper.DeserializeStringAsBytes(reader);
                m_bFlag = reader.ReadBoolean();
                m_nItalicAngle = reader.ReadSingle();
                if (reader.ReadBoolean())
                {
                    m_dataArray = ReadCbnData(reader);
                }
                else
                {
                    m_dataArray = null;
                }
                if (reader.ReadBoolean())
                {
                    m_LocalPoint.Deserialize(reader);
                }
                else
                {
                    m_LocalPoint = null;
                }
                if (reader.ReadBoolean())
                {
                    m_LowerLeftPoint.Deserialize(reader);
                }
                else
                {
                    m_LowerLeftPoint = null;
                }
                if (reader.ReadBoolean())
                {
                    m_UpperRightPoint.Deserialize(reader);
                }
                else
                m_UpperRightPoint = null;
            }
        }

        /// <summary>
        /// Two-dimensional cross product of (p1 - p0) and (p2 - p0); its sign tells which side of
        /// the line through p0 and p1 the point p2 lies on.
        /// </summary>
        double fun_cross(double x1, double y1, double x2, double y2, double x0, double y0)
        {
            return (x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0);
        }
        /// <summary>
        /// Half the absolute cross product, so (0,0), (4,0), (0,3) gives 6.
        /// </summary>
        double area_triangle(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            return Math.Abs(fun_cross(x1, y1, x2, y2, x3, y3)) / 2;
        }
        /// <summary>
        /// Distance from point (ex, ey) to the segment from (x1, y1) to (x2, y2), found through the
        /// triangle the three points form.
        /// </summary>
        public double dis_ptoline(double x1, double y1, double x2, double y2, double ex, double ey)
        {
            double a, b, c, d, e;
            double d1 = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            e = Math.Sqrt((x2 - ex) * (x2 - ex) + (y2 - ey) * (y2 - ey));
            d = Math.Sqrt((x1 - ex) * (x1 - ex) + (y1 - ey) * (y1 - ey));
            // Perpendicular distance to the infinite line, twice the area over the base; for a
            // zero-length segment this is 0/0, giving NaN, and NaN is returned.
            a = area_triangle(x1, y1, x2, y2, ex, ey) * 2 / d1;
            // b and c are the distances along the line from each endpoint to the foot of the
            // perpendicular.
            b = Math.Sqrt(d * d - a * a);
            c = Math.Sqrt(e * e - a * a);
            // If either exceeds the segment length, the foot lies outside the segment and the
            // nearer endpoint wins. For example, segment (0,0)-(4,0) and point (6,3) give b = 6 >
            // 4, so the result is sqrt(13); point (2,3) gives b = c = 2 and the result is 3.
            if (b > d1 || c > d1)
            {
                if (d > e)
                    return e;
                else
                    return d;
            }
            else
                return a;
        }




        protected double locationX;                               //logo中心点，给补偿或计算使用
        protected double locationY;
        protected double locationZ;

        /// <summary>
        /// Public field separate from newLocationX1, which is what NewLocationX reads and writes.
        /// </summary>
        public float newLocationX;

        private float newLocationX1;
        private float newLocationY1;
        private float newLocationZ1;


        /// <summary>
        /// Backing value for LogoAngle_Vision; the rotation in LogoAngle does not use it.
        /// </summary>
        protected float m_nlogoAngle_Vision;

        protected bool m_bUpdate_Vision;
    }


}
