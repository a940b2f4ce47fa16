/*
 * Abstract open or closed polyline whose vertices are PointF values kept in an ArrayList. Shift
 * and RotatePoints set the inherited X/Y to the first vertex. Because PointF is a struct, each
 * edit reads a vertex, changes the copy and writes it back. Unit conversion scales every vertex by
 * 25.4 before the base converts. The XML element stores the closed flag, the base element,
 * PolarAngle and a Points list of x/y attributes.
 */
using System;
using System.Drawing;
using System.Collections;
using Excel.Xml;
using System.Xml;

namespace TORMENEX
{
    /// <summary>
    /// Summary description for CPolyline.
    /// </summary>
    /// 
    [Serializable]
    public abstract class CPolyline : CObject
    {
        /// <summary>
        /// Boxed PointF vertices in order; the first one defines the object's X/Y.
        /// </summary>
        ArrayList m_aLines;
        CmpDouble m_Angle;
        protected bool isClosed = false;
        public double xEnd;//use this only for patternfill
        public double yEnd;//use this only for patternfill
        /// <summary>
        /// Set to true by SetXmlElement; nothing else in this class reads or changes it.
        /// </summary>
        public bool done = false;
        private ArrayList m_HatchedLogo = null;

        public CPolyline(bool closed)
        {
            m_eObjType = EObjectType.CPolyline;
            m_aLines = new ArrayList();
            m_Angle = new CmpDouble(0);
            // The closed flag also chooses the display name and the ImageIndex, which is 48 for
            // closed and 44 for open.
            isClosed = closed;
            if (isClosed)
                Name = "Polygon";
            else
                Name = "Polyline";
        }

        /// <summary>
        /// Moves every vertex, then copies the first vertex into X/Y instead of calling base.Shift.
        /// With no vertices, reading index 0 of the ArrayList throws.
        /// </summary>
        public override void Shift(SizeF offset)
		{
            for (int i = 0; i < m_aLines.Count; ++i)
            {
                PointF pt = (PointF)m_aLines[i];
                pt.X += offset.Width;
                pt.Y += offset.Height;
                // Writes the modified copy back, because changing pt alone would leave the list
                // untouched.
                m_aLines[i] = pt;
            }
            X.Value = ((PointF)(m_aLines[0])).X;
            Y.Value = ((PointF)(m_aLines[0])).Y;
		}
        public void RotatePoints(PointF ptOrigin, double angle, EMirror mirror)
        {
            for (int i = 0; i < m_aLines.Count; ++i)
            {
                PointF pt = (PointF)m_aLines[i];
                // A new matrix is built for each vertex with the same rotation and optional
                // mirror. No angle is stored, so only the points change.
                System.Drawing.Drawing2D.Matrix mx = new System.Drawing.Drawing2D.Matrix();
                PointF[] ptaTrans = new PointF[] { pt };
                mx.RotateAt((float)-angle, ptOrigin);
                if (mirror != EMirror.None)
                {
                    // Translate, scale and translate back mirror about ptOrigin rather than about
                    // the coordinate origin.
                    mx.Translate(ptOrigin.X, ptOrigin.Y);
                    mx.Scale(mirror == EMirror.X ? -1 : 1, mirror == EMirror.Y ? -1 : 1);
                    mx.Translate(-ptOrigin.X, -ptOrigin.Y);
                }
                mx.TransformPoints(ptaTrans);
                pt.X = ptaTrans[0].X;
                pt.Y = ptaTrans[0].Y;
                m_aLines[i] = pt;
            }
            X.Value = ((PointF)(m_aLines[0])).X;
            Y.Value = ((PointF)(m_aLines[0])).Y;
        }

        public bool Closed        { get { return isClosed; } set{ isClosed = value; }}

        public override void ToInch()
        {
            // Uses 25.4 mm per inch, so a vertex at (50.8, 25.4) becomes (2, 1); the results are
            // cast to float.
            for (int i = 0; i < NumberOfPoints; i++)
            {
                (this[i]) = new PointF((float)(this[i].X / 25.4),
                    (float)(this[i].Y / 25.4));
            }
            base.ToInch();
        }
        public override void ToMM()
        {
            for (int i = 0; i < NumberOfPoints; i++)
            {
                (this[i]) = new PointF((float)(this[i].X * 25.4),
                    (float)(this[i].Y * 25.4));
            }
            base.ToMM();
        }
        public override int ImageIndex { get { return (Closed) ? 48 : 44; } }

        public ArrayList HatchedLogo
        {
            get { return m_HatchedLogo; }
            set { m_HatchedLogo = value; }
        }

        public ArrayList    Lines{ get { return m_aLines; } set{m_aLines = value;}}

        public int NumberOfPoints                               { get { return m_aLines.Count; } }
        public PointF this[int nIndex]
        {
            get
            {
                // A bad index raises IndexOutOfRangeException here, before the ArrayList is
                // reached.
                if (nIndex < 0 || nIndex >= m_aLines.Count) throw new IndexOutOfRangeException();
                return (PointF)m_aLines[nIndex];
            }
            set
            {
                if (nIndex < 0 || nIndex >= m_aLines.Count) throw new IndexOutOfRangeException();
                m_aLines[nIndex] = value;

            }
        }        

        public CmpDouble PolarAngle
        {
            get { return m_Angle; }
            set { m_Angle = value; }
        }

        #region Xml Support

        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            XmlElementPlus node = xmlDocument.CreateElement("Polyline", Version);
            // closed is written as an attribute, and loading reads it only from elements of
            // version 2 or later.
            node.SetAttributeBool("closed", Closed);
            node.AppendChild(base.GetXmlElement(xmlDocument, ""));
            // Writes m_Angle, the PolarAngle property, under the "PolarAngle" tag; loading reads
            // the tag back into m_Angle.
            node.AppendChild(m_Angle.GetXmlElement(xmlDocument, "PolarAngle"));
            XmlElementPlus points = xmlDocument.CreateElement("Points", 1);
            node.AppendChild(points);
            foreach (PointF pt in m_aLines)
            {
                XmlElementPlus point = xmlDocument.CreateElement("Point", 1);
                point.SetAttributeDouble("x", pt.X);
                point.SetAttributeDouble("y", pt.Y);
                points.AppendChild(point);
            }
            return node;
        }

        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            // Marks that this object was filled from XML.
            done = true;
            xmlElement.VerifyVersion(Version);
            if (xmlElement.Version > 1)
            {
                Closed = xmlElement.GetAttributeBool("closed");
            }

            base.SetXmlElement(xmlElement.FirstChild);

            float x, y;
            PointF pf;
            XmlElementPlus points = xmlElement.SelectSingleNode("Points");
            // Points are appended to whatever m_aLines already holds, in document order, and
            // converted from double to float.
            foreach (XmlElementPlus point in points.SelectNodes("Point"))
            {
                x = (float)point.GetAttributeDouble("x");
                y = (float)point.GetAttributeDouble("y");
                pf = new PointF(x,y);
                m_aLines.Add(pf);

            }
            m_Angle.SetXmlElement(xmlElement.SelectSingleNode("PolarAngle"));

        }

        private static int Version = 2;
        #endregion

    }
}
