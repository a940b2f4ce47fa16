/*
 * Models a text shape whose layout settings feed a cached result that is computed only when
 * needed. The settings are the string, location, box size, angles, scale, alignment, word wrap and
 * line spacing. Setters that change a layout input only raise a stale flag. UpdateLoadedData then
 * rebuilds the outline data, caret positions and bounding corners through TextUtil and LogoUtil
 * the next time one of them is read. A second group of fields is held separately: alignment
 * points, width factor, justification, text string, vertex and vertex list. FindExtents and
 * ADDProximityPoint work from that vertex list rather than the cached layout. Serialize and
 * Deserialize handle only the layout fields, in one fixed order, and pick one of two string
 * encodings by version.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

using Lorderia.Framework.Util;

using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Serialize;

namespace Lorderia.Framework.Shapes
{

	#region comments
	/// <summary>
	/// Summary description for LorderiaText.
	/// </summary>
	/// 
	#endregion
	[Serializable]
	public class LorderiaText : LorderiaShape, IBinarySerializable
	{
        /// <summary>
        /// Backing value of Text and the string handed to the layout; changing it through Text
        /// marks the cache stale.
        /// </summary>
        private string m_strName1;

        /// <summary>
        /// Location of the text; SetLocation copies into this object, and Deserialize sets it to
        /// null when the stream holds no point.
        /// </summary>
        private LorderiaPoint m_lorderiaPoint1;

        /// <summary>
        /// Box height behind TextBoxHeight; UpdateLoadedData passes the width before this height,
        /// so keep that order if the call changes.
        /// </summary>
        private float m_fVal1;
        private float m_fVal2;
        private float m_TextAngle;
        /// <summary>
        /// Rotation angle behind TextAngle; like the scale and italic angle fields below, it is not
        /// passed to the layout, so changing it leaves the cache valid.
        /// </summary>
        private float m_fVal4;
        /// <summary>
        /// Scale factors behind ScaleX and ScaleY, both 1 after construction.
        /// </summary>
        private float m_fVal5;
        private float m_ItalicAngle;
        private TextHorizontalAlign m_TextHorizontalAlign;
        private TextVerticalAlign m_TextVerticalAlign;
        private bool bFlag1;
        /// <summary>
        /// Line spacing behind LineSpace, read together with m_TextLineSpaceStyle; the constructor
        /// sets 1 with the Factor style.
        /// </summary>
        private float m_fVal7;

        private TextLineSpaceStyle m_TextLineSpaceStyle;

        /// <summary>
        /// Outline data returned by TextUtil.GetTextData and handed to LogoUtil.Boundary; it
        /// matches the layout fields only while m_InvalidateLoadedData is false.
        /// </summary>
        private int[] m_numArray;
        /// <summary>
        /// True when the cached outline, caret and corner data no longer match the layout fields;
        /// it starts true so the first read computes them.
        /// </summary>
        private bool m_InvalidateLoadedData;

        /// <summary>
        /// Cached lower-left and upper-right corners of the layout; both become null when
        /// LogoUtil.Boundary reports no extent.
        /// </summary>
        private LorderiaPoint m_lorderiaPoint2;
        private LorderiaPoint m_lorderiaPoint3;

        /// <summary>
        /// Caret positions from TextUtil.GetCaretPositionData, refreshed in the same pass as the
        /// outline data.
        /// </summary>
        private CursorPosition[] m_CursorPosArray;

        /// <summary>
        /// From here to vtexPt the fields are stored values that no layout, extent or serialization
        /// code in this class reads; Clone copies only the text string and the vertex among them.
        /// </summary>
        private LORDERIAPointEx frstAllignPt;

        private int horzTxtJustification;


        private double obliqAngleVal;

        private double rotationAngle;

        private LORDERIAPointEx scndAllignPt;

        private int txtGenerationFlag;

        private double txtHeight;

        private string txtString;

        private string txtStyleName;

        private double txtThickness;

        private int vertTxtJustification;

        private double xWidthFactor;

        private LORDERIAPointEx vtexPt;

        // Holds vertices.
        protected System.Collections.ArrayList verticesInfo;

        /// <summary>
        /// 对象是否相同
        /// </summary>
        private bool equalFlag;

        #region comments
        /// <summary>
        /// Gets/Sets the Text height of the text box.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public float TextBoxHeight
		{
			get
			{
				return m_fVal1;
			}

			// Compares before assigning, so setting the current height leaves a valid cache alone.
			set
			{
				if ( m_fVal1 != value )
				{
					m_fVal1 = value;
					InvalidateLoadedData();
				}
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets the Text width of the text box.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public float TextBoxWidth
		{
			get
			{
				return m_fVal2;
			}

			set
			{
				if ( m_fVal2 != value )
				{
					m_fVal2 = value;
					InvalidateLoadedData();
				}
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets the scale factor in the x-axis.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public float ScaleX
		{
			get
			{
				return m_fVal4;
			}

			// Scale is not a layout input, so this setter, unlike TextBoxWidth, does not mark the
			// cache stale.
			set
			{
				m_fVal4 = value;
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets the scale factor in the y-axis.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public float ScaleY
		{
			get
			{
				return m_fVal5;
			}

			set
			{
				m_fVal5 = value;
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets the Text of the text box.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public string Text
		{
			get
			{
				return m_strName1;
			}

			set
			{
				if ( m_strName1 != value )
				{
					m_strName1 = value;
					InvalidateLoadedData();
				}
			}
		}

        #region comments
        /// <summary>
        /// Gets a read-only point that defines the location in world coordinates where the text is drawn. 
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public LorderiaPointReadOnly Location
		{
			// Returns a read-only view; to move the text use SetLocation, which writes into the
			// same point object.
			get
			{
				return m_lorderiaPoint1.AsReadOnly();
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets the rotation angle for the text. The angle is measured 
        ///	counter-clockwise around the z-axis from +x to +y, in degrees.
        ///	Default value of 0 (zero) represents the predominant Western 
        ///	reading direction - horizontal, left-to-right.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public float TextAngle
		{
			get
			{
				return m_TextAngle;
			}

			// No invalidation here: the angle is not among the values UpdateLoadedData sends to
			// TextUtil.
			set
			{
				m_TextAngle = value;
			}
		}

        /// <summary>
        /// 斜体角度
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public float ItalicAngle
        {
            get
            {
                return m_ItalicAngle;

            }
            set
            {
                m_ItalicAngle = value;
            }
        }

        /// <summary>
        /// This accessor and those following it up to VertTextJust store and return a field with no
        /// checks and no cache invalidation.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public LORDERIAPointEx FirstAllignPt
        {
            get
            {
                return frstAllignPt;
            }
            set
            {
                frstAllignPt = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public LORDERIAPointEx SecndAllignPt
        {
            get
            {
                return scndAllignPt;
            }
            set
            {
                scndAllignPt = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double XWidthFac
        {
            get
            {
                return xWidthFactor;
            }
            set
            {
                xWidthFactor = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double ObliqAngle
        {
            get
            {
                return obliqAngleVal;
            }
            set
            {
                obliqAngleVal = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double RotAngle
        {
            get
            {
                return rotationAngle;
            }
            set
            {
                rotationAngle = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int HorzTextJust
        {
            get
            {
                return horzTxtJustification;
            }
            set
            {
                horzTxtJustification = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int VertTextJust
        {
            get
            {
                return vertTxtJustification;
            }
            set
            {
                vertTxtJustification = value;
            }
        }
        #region comments
        /// <summary>
        /// Gets/Sets the alignment horizontally for the text.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public TextHorizontalAlign HorizontalAlign
		{
			get
			{
				return m_TextHorizontalAlign;
			}

			set
			{
				// Alignment is a layout input, so only a real change marks the cache stale.
				if ( m_TextHorizontalAlign != value )
				{
					m_TextHorizontalAlign = value;
					InvalidateLoadedData();
				}
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets the alignment vertically for the text.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public TextVerticalAlign VerticalAlign
		{
			get
			{
				return m_TextVerticalAlign;
			}

			set
			{
				if ( m_TextVerticalAlign != value )
				{
					m_TextVerticalAlign = value;
					InvalidateLoadedData();
				}
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets whether to draw the text with word wrap.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public bool WordWrap
		{
			get
			{
				return bFlag1;
			}

			set
			{
				if ( bFlag1 != value )
				{
					bFlag1 = value;
					InvalidateLoadedData();
				}
			}
		}

        #region comments
        /// <summary>
        /// 获取一个最小点的只读属性
        ///最小点的X/Y值都是包围盒的最小值
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public LorderiaPointReadOnly CbnLowerLeft
		{
			get
			{
                // Brings the cache up to date first, so reading a corner after any layout change
                // can run the full text layout.
                UpdateLoadedData();
                if (m_lorderiaPoint2 != null)
                {
                    return m_lorderiaPoint2.AsReadOnly();
                }
                // Null means the last LogoUtil.Boundary call returned false.
                return null;
			}
		}
        #region comments
        /// <summary>
        /// 获取一个最大点的只读属性
        ///最大点的X/Y值都是包围盒的最大值
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public LorderiaPointReadOnly CbnUpperRight
		{
			get
			{
                UpdateLoadedData();
                if (m_lorderiaPoint3 != null)
                {
                    return m_lorderiaPoint3.AsReadOnly();
                }
                return null;
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets the line space style.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public TextLineSpaceStyle LineSpaceStyle
		{
			get
			{
				return m_TextLineSpaceStyle;
			}

			set
			{
				// Invalidates on every assignment, even when the style is unchanged, unlike the
				// compare-first setters above.
				m_TextLineSpaceStyle = value;
				InvalidateLoadedData();
			}
		}

        #region comments
        /// <summary>
        /// Gets/Sets the line space.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public float LineSpace
		{
			get
			{
				return m_fVal7;
			}

			set
			{
				// Also invalidates unconditionally, including when the same spacing is assigned
				// again.
				m_fVal7 = value;
				InvalidateLoadedData();
			}
		}

        #region comments
        /// <summary>
        /// BasePoint
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public override LorderiaPointReadOnly BasePoint
		{
			get
			{
				// Wraps the location in a new read-only object on each read.
				return new LorderiaPointReadOnly(m_lorderiaPoint1);
			}
		}

        /// <summary>
        /// 是否相同标识
        /// </summary>
        public override bool EqualFlag
        {
            get
            {
                return this.equalFlag;
            }
            set
            {
                this.equalFlag = value;
            }
        }

        #region comments
        /// <summary>
        /// Gets/Sets the ShapeType.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
		public override LorderiaShapeType ShapeType
		{
			get
			{
				return LorderiaShapeType.Text;
			}
			// The value is stored in entityType, but the getter above reports Text whatever is
			// stored.
			set
			{
				this.entityType=value;
			}
		}

        #region comments
        /// <summary>
        /// LorderiaText
        /// </summary>
        #endregion
		public LorderiaText()
		{
			this.entityType = LorderiaShapeType.Text;

			// Defaults for the separately held fields: width factor 1; angles, height, thickness,
			// generation flag and both justifications 0; style name "standard".
			frstAllignPt = new LORDERIAPointEx();
			scndAllignPt = new LORDERIAPointEx();
			txtThickness = 0;
			txtHeight = 0;
			xWidthFactor = 1;
			rotationAngle = 0.0;
			obliqAngleVal = 0.0;
			txtGenerationFlag = 0;
			horzTxtJustification = 0;
			vertTxtJustification = 0;
			txtString = default(string);
			txtStyleName = "standard";
			vtexPt = new LORDERIAPointEx();
			verticesInfo =  new System.Collections.ArrayList();
            // The cache starts stale, so the first corner, outline or caret read runs the layout.
            m_InvalidateLoadedData = true;
            m_lorderiaPoint1 = new LorderiaPoint();

            m_fVal4 = 1.0f;
            m_fVal5 = 1.0f;

            m_TextVerticalAlign = TextVerticalAlign.Top;
            m_TextHorizontalAlign = TextHorizontalAlign.Left;

            m_fVal7 = 1.0f;
            // Set through the property, which raises the stale flag again; it is already true at
            // this point.
            LineSpaceStyle = TextLineSpaceStyle.Factor;

            // Placeholder corners; because the cache starts stale, the first UpdateLoadedData
            // replaces them before any getter returns them.
            m_lorderiaPoint2 = new LorderiaPoint();
            m_lorderiaPoint3 = new LorderiaPoint();
            verticesInfo = new System.Collections.ArrayList();
        }

        #region comments
        /// <summary>
        /// Constructor
        /// </summary>
        #endregion
        protected LorderiaText(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Clone shape text
        /// </summary>
        /// <returns></returns>
        public override LorderiaShape Clone()
        {
            // Copies the text string, the vertex point and the vertex list. Layout fields
            // such as Text, the location and the box size are carried over by CopyShape.
            LorderiaText lorderiaShapeText = new LorderiaText();
            // CopyShape goes through the public setters and ends by invalidating, so the new
            // object computes its own layout on its first read.
            lorderiaShapeText.CopyShape(this);
            lorderiaShapeText.TextString = this.TextString;
            lorderiaShapeText.Vertex = (LORDERIAPointEx)this.vtexPt.Clone();
            if (this.verticesInfo != null)
            {

                // The count is read once before the loop. Items are appended to the new object's
                // list, which its constructor created empty, so the order matches this list.
                double ReturnGPoint = this.verticesInfo.Count;

                for (int i = 0; i < ReturnGPoint; i++)
                {
                    // Every item must be a LORDERIAVertex; each is cloned before AddVertex, so the
                    // copy holds the cloned entries, not this list's items.
                    LORDERIAVertex VTEX = (LORDERIAVertex)((LORDERIAEntity)verticesInfo[i]).Clone();
                    lorderiaShapeText.AddVertex(ref VTEX);
                }
            }
            return lorderiaShapeText;
        }

        /// <summary>
        /// Override the function
        /// </summary>
        /// <param name="proximityList"></param>
        /// <returns></returns>
        public override System.Collections.ArrayList ADDProximityPoint(System.Collections.ArrayList proximityList)
        {
            // Assumes the vertex list is not null and holds only LORDERIAVertex items; any other
            // item fails the cast.
            foreach (LORDERIAVertex item in this.VerticesAray)
            {
                proximityList.Add(item.Vertex);
            }
            // The vertex points are added first, then the base class adds its own points and
            // returns the list.
            return base.ADDProximityPoint(proximityList);
        }

        /// <summary>
        /// Appends to the vertex list when it exists and does nothing once VerticesAray has been
        /// set to null; the ref argument is only read.
        /// </summary>
        public void AddVertex(ref LORDERIAVertex vertex)
        {
            if (this.verticesInfo != null)
            {
                this.verticesInfo.Add(vertex);
            }
        }
        #region comments
        /// <summary>
        /// Calculate the boundary of the object
        /// </summary>
        /// <returns></returns>
        #endregion
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // Seeds both corners with the first vertex, then widens them over every vertex, the
            // first included. Example: vertices (1,5) and (3,2) give lower-left (1,2) and
            // upper-right (3,5). With no vertices the corners are left untouched and false is
            // returned; every item must be a LORDERIAVertex.
            if (verticesInfo.Count > 0)
            {
                entityLowerLeftPt.X = ((LORDERIAVertex)verticesInfo[0]).Vertex.X;
                entityLowerLeftPt.Y = ((LORDERIAVertex)verticesInfo[0]).Vertex.Y;
                entityUpperRightPt.X = ((LORDERIAVertex)verticesInfo[0]).Vertex.X;
                entityUpperRightPt.Y = ((LORDERIAVertex)verticesInfo[0]).Vertex.Y;
                foreach (LORDERIAVertex vtx in verticesInfo)
                {
                    entityLowerLeftPt.X = System.Math.Min(entityLowerLeftPt.X, vtx.Vertex.X);
                    entityLowerLeftPt.Y = System.Math.Min(entityLowerLeftPt.Y, vtx.Vertex.Y);
                    entityUpperRightPt.X = System.Math.Max(entityUpperRightPt.X, vtx.Vertex.X);
                    entityUpperRightPt.Y = System.Math.Max(entityUpperRightPt.Y, vtx.Vertex.Y);
                }
            }
            return verticesInfo.Count > 0;
        }

        #region comments
        /// <summary>
        /// Gets the set of vertices of the text.
        /// </summary>
        #endregion
        [System.ComponentModel.Browsable(false)]
        public System.Collections.ArrayList VerticesAray
        {
            get
            {
                if (verticesInfo != null)
                    return verticesInfo;
                return null;
            }
            // Replaces the list reference itself; null is accepted, after which VerticesNo reports
            // 0 and AddVertex does nothing.
            set
            {
                verticesInfo = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public LORDERIAPointEx Vertex
        {
            get { return vtexPt; }
            set { vtexPt = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public int VerticesNo
        {
            get
            {
                int ret = 0;
                if (verticesInfo != null)
                {
                    ret = verticesInfo.Count;
                }
                return ret;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string TextString
        {
            get { return txtString; }
            set { txtString = value; }
        }

        #region comments
        /// <summary>
        /// This member overrides LorderiaShape.Serialize.
        /// </summary>
        #endregion
        public override void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {
            // Versions up to Version1002 use the legacy layout; Version1003 and later write the
            // string through SerializeHelper. A version above Version1002 but below Version1003
            // matches neither branch and writes nothing.
            if (serializeVersion <= LorderiaVersion.Version1002)
            {
                this.SerializeLegacy(writer, serializeVersion);
            }
            else if (serializeVersion >= LorderiaVersion.Version1003)
            {
                // Base shape data comes first; Deserialize reads it back in the same position
                // before the text fields.
                base.Serialize(writer, serializeVersion);
                SerializeHelper.SerializeStringAsBytes(writer, m_strName1);
                // A bool flag precedes the location so the reader can tell a stored point from a
                // null one.
                if (m_lorderiaPoint1 == null)
                    writer.Write(false);
                else
                {
                    writer.Write(true);
                    m_lorderiaPoint1.Serialize(writer);
                }
                // Fields follow in a fixed order that Deserialize must read identically: height,
                // width, angle, two scales, italic angle, both alignments as ints, word wrap, line
                // space, style as int.
                writer.Write(m_fVal1);
                writer.Write(m_fVal2);
                writer.Write(m_TextAngle);
                writer.Write(m_fVal4);
                writer.Write(m_fVal5);
                writer.Write(m_ItalicAngle);
                writer.Write((int)m_TextHorizontalAlign);
                writer.Write((int)m_TextVerticalAlign);
                writer.Write(bFlag1);
                writer.Write(m_fVal7);
                writer.Write((int)m_TextLineSpaceStyle);

            }
        }

        #region comments
        /// <summary>
        /// This member overrides LorderiaShape.Deserialize.
        /// </summary>
        #endregion
        public override void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
            // Uses the same version split as Serialize, so a stream is read by the branch that
            // wrote it.
            if (deserializeVersion <= LorderiaVersion.Version1002)
            {
                this.DeserializeLegacy(reader, deserializeVersion);
            }
            else if (deserializeVersion >= LorderiaVersion.Version1003)
            {
                base.Deserialize(reader, deserializeVersion);

                m_strName1 = SerializeHelper.DeserializeStringAsBytes(reader);
                // A true flag reads into the existing point object in place; a false flag drops
                // the location to null.
                if (reader.ReadBoolean())
                    m_lorderiaPoint1.Deserialize(reader);
                else
                    m_lorderiaPoint1 = null;

                // Fields are assigned directly rather than through the setters, so this method
                // does not itself touch the stale flag.
                m_fVal1 = reader.ReadSingle();

                m_fVal2 = reader.ReadSingle();

                m_TextAngle = reader.ReadSingle();

                m_fVal4 = reader.ReadSingle();

                m_fVal5 = reader.ReadSingle();

                m_ItalicAngle = reader.ReadSingle();

                m_TextHorizontalAlign = (TextHorizontalAlign)reader.ReadInt32();

                m_TextVerticalAlign = (TextVerticalAlign)reader.ReadInt32();

                bFlag1 = reader.ReadBoolean();

                m_fVal7 = reader.ReadSingle();

                m_TextLineSpaceStyle = (TextLineSpaceStyle)reader.ReadInt32();
            }

        }
        /// <summary>
        /// 视图二进制文件读取对象
        /// </summary>
        /// <param name="t_BinaryReader"></param>
        private void DeserializeLegacy(BinaryReader t_BinaryReader, float t_fVal)
        {
            // Second check against the literal 10.02; for a larger version nothing at all is read.
            if (t_fVal <= 10.02f)
            {
                base.Deserialize(t_BinaryReader, t_fVal);

                // The name is stored as a presence flag followed by the length-prefixed string
                // that BinaryWriter.Write(string) produces.
                if (t_BinaryReader.ReadBoolean())
                    m_strName1 = t_BinaryReader.ReadString();
                else
                    m_strName1 = null;

                if (t_BinaryReader.ReadBoolean())
                    m_lorderiaPoint1.Deserialize(t_BinaryReader);
                else
                    m_lorderiaPoint1 = null;

                m_fVal1 = t_BinaryReader.ReadSingle();

                m_fVal2 = t_BinaryReader.ReadSingle();

                m_TextAngle = t_BinaryReader.ReadSingle();

                m_fVal4 = t_BinaryReader.ReadSingle();

                m_fVal5 = t_BinaryReader.ReadSingle();

                m_ItalicAngle = t_BinaryReader.ReadSingle();

                m_TextHorizontalAlign = (TextHorizontalAlign)t_BinaryReader.ReadInt32();

                m_TextVerticalAlign = (TextVerticalAlign)t_BinaryReader.ReadInt32();

                bFlag1 = t_BinaryReader.ReadBoolean();

                m_fVal7 = t_BinaryReader.ReadSingle();

                m_TextLineSpaceStyle = (TextLineSpaceStyle)t_BinaryReader.ReadInt32();
            }

        }

        /// <summary>
        ///视图二进制文件写入对象
        /// </summary>
        /// <param name="t_BinaryWriter"></param>
        private void SerializeLegacy(BinaryWriter t_BinaryWriter, float t_fval)
        {
            // Writes nothing unless the version is at most 10.02.
            if (t_fval <= 10.02f)
            {
                base.Serialize(t_BinaryWriter, t_fval);

                // A null name writes only false; otherwise true and then the length-prefixed
                // string, matching what DeserializeLegacy reads.
                if (m_strName1 == null)
                {
                    t_BinaryWriter.Write(false);
                }
                else
                {
                    t_BinaryWriter.Write(true);

                    t_BinaryWriter.Write(m_strName1);
                }
                if (m_lorderiaPoint1 == null)
                {
                    t_BinaryWriter.Write(false);
                }
                else
                {
                    t_BinaryWriter.Write(true);
                    m_lorderiaPoint1.Serialize(t_BinaryWriter);
                }

                // After the string and location, the fields keep the same order as the newer
                // format.
                t_BinaryWriter.Write(m_fVal1);

                t_BinaryWriter.Write(m_fVal2);

                t_BinaryWriter.Write(m_TextAngle);

                t_BinaryWriter.Write(m_fVal4);

                t_BinaryWriter.Write(m_fVal5);

                t_BinaryWriter.Write(m_ItalicAngle);

                t_BinaryWriter.Write((int)m_TextHorizontalAlign);

                t_BinaryWriter.Write((int)m_TextVerticalAlign);

                t_BinaryWriter.Write(bFlag1);

                t_BinaryWriter.Write(m_fVal7);

                t_BinaryWriter.Write((int)m_TextLineSpaceStyle);

            }

        }
        #region comments
        /// <summary>
        /// Override the function CopyShape.
        /// </summary>
        #endregion
        protected override void CopyShape(LorderiaShape sourceShape)
		{
			// The cast throws InvalidCastException when the source is not a LorderiaText.
			LorderiaText t_etltext = (LorderiaText)sourceShape;

			// Copies the coordinates into this object's existing location point through
			// SetLocation.
			this.SetLocation(t_etltext.Location.ToLorderiaPoint());

			this.TextBoxHeight = t_etltext.TextBoxHeight;

			this.TextBoxWidth = t_etltext.TextBoxWidth;

			this.TextAngle = t_etltext.TextAngle;

			this.ScaleX = t_etltext.ScaleX;

			this.ScaleY = t_etltext.ScaleY;

			// Copying through the setters means changed layout values raise the stale flag along
			// the way.
			this.Text = t_etltext.Text;

			this.WordWrap = t_etltext.WordWrap;

			this.HorizontalAlign = t_etltext.HorizontalAlign;

			this.VerticalAlign = t_etltext.VerticalAlign;

			this.LineSpace = t_etltext.LineSpace;

			this.LineSpaceStyle = t_etltext.LineSpaceStyle;

            // Only layout fields are copied here; the text string, vertex and vertex list are
            // handled in Clone.
            this.ItalicAngle = t_etltext.ItalicAngle;

			// Forces the cache stale even when every copied value matched the old one.
			this.InvalidateLoadedData();
		}

        #region comments
        /// <summary>
        /// InvalidateLoadedData.
        /// </summary>
        #endregion
        public void InvalidateLoadedData()
		{
			// Only raises the flag; the layout work waits until UpdateLoadedData is called from a
			// getter.
			m_InvalidateLoadedData = true;
		}
        #region comments
        /// <summary>
        /// UpdateLoadedData.
        /// </summary>
        #endregion
        public void UpdateLoadedData()
		{
			// Runs only when stale, so many reads after one change compute the layout once.
			if( m_InvalidateLoadedData )
			{
				// A 16-element buffer passed to GetTextData; this class does not read it
				// afterwards.
				Single[] aSingle = new Single[16];	

				// Arguments go as string, width, height, alignments, word wrap, line space and
				// style; scale, angles and location are not passed.
				m_numArray = TextUtil.GetTextData( m_strName1, m_fVal2, m_fVal1, m_TextHorizontalAlign, m_TextVerticalAlign, bFlag1, m_fVal7, m_TextLineSpaceStyle, aSingle,  TtfReturnType.OutlineOffsetHatch);

                Single single;

				// Caret positions are fetched right after the layout call; the float returned
				// through out is discarded.
				m_CursorPosArray = TextUtil.GetCaretPositionData( out single );

				LorderiaPoint t_etlpoint1 = new LorderiaPoint();
				LorderiaPoint t_etlpoint2 = new LorderiaPoint();

				// Boundary fills the two new points from the outline data; only on success do they
				// become the cached corners.
				if ( LogoUtil.Boundary( m_numArray, t_etlpoint1, t_etlpoint2 ) )
				{
					m_lorderiaPoint2 = t_etlpoint1;
					m_lorderiaPoint3 = t_etlpoint2;
				}
				else
				{
					m_lorderiaPoint2 = null;
					m_lorderiaPoint3 = null;
				}

				// Cleared last, after outline, caret and corner caches have all been replaced.
				m_InvalidateLoadedData = false;
			}
		}

        #region comments
        /// <summary>
        /// GetLoadedData.
        /// </summary>
        #endregion
        public int[] GetLoadedData()
		{
			// May recompute the layout, then returns the cached array, which stays the same object
			// until the next change forces a rebuild.
			this.UpdateLoadedData();

			return this.m_numArray;
		}

        #region comments
        /// <summary>
        /// GetCursorPositionData.
        /// </summary>
        #endregion
        public CursorPosition[] GetCursorPositionData()
		{
			// Same refresh as GetLoadedData, returning the cached caret positions.
			this.UpdateLoadedData();

			return this.m_CursorPosArray;
		}

        #region comments
        /// <summary>
        /// SetLocation.
        /// </summary>
        #endregion
        public void SetLocation( LorderiaPoint textLocation )
		{
			// Copies into the existing point rather than storing the argument, and raises no stale
			// flag since location is not a layout input.
			this.m_lorderiaPoint1.Copy( textLocation );
		}
	}
}
