/*
 * Abstract regular polygon held both as parameters and as a vertex list in an ArrayList. The
 * parameters are a radius, a side count, an inscribed or circumscribed type and a polar angle.
 * Shift and the unit conversions move or scale the vertices together with the base position and
 * the radius. XML keeps the base element, PolarAngle, Radius and the vertices. On load the side
 * count is rebuilt from the vertex count, and the polygon type is not written.
 */
using System;
using System.Drawing;
using Excel.Xml;
using System.Xml;
using System.Collections;

namespace TORMENEX
{
    [Serializable]
    public abstract class CRPolygon : CObject
    {
        CmpDouble m_Radius;
        ArrayList m_aLines;
        CmpDouble m_Angle;
        ERPolygonType m_PolygonType;
        /// <summary>
        /// Defaults to 6; after loading it is derived from the vertex count.
        /// </summary>
        int m_Sides;
        public bool done = false;
        private ArrayList m_HatchedLogo = null;

        public CRPolygon()
        {
            m_eObjType = EObjectType.CRPolygon;
            m_aLines = new ArrayList();
            m_Angle = new CmpDouble(0);
            m_Radius = new CmpDouble(0);
            Name = "Regular Polygon";
            m_PolygonType = ERPolygonType.Inscribed;
            m_Sides = 6;
            m_bIsCenterOrigin = true;
        }

        public CmpDouble Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }
        public ERPolygonType PolygonType        { get { return m_PolygonType; } set {m_PolygonType = value;} }
        public int NumOfSides                   { get { return m_Sides; }       set {m_Sides = value; } }

        /// <summary>
        /// The base Shift runs after the vertices move, so the base position moves by the same
        /// offset.
        /// </summary>
        public override void Shift(SizeF offset)
        {
            for (int i = 0; i < m_aLines.Count; ++i)
            {
                PointF pt = (PointF)m_aLines[i];
                pt.X += offset.Width;
                pt.Y += offset.Height;
                // PointF is a struct, so the changed copy must be stored back.
                m_aLines[i] = pt;
            }
            base.Shift(offset);
        }

        public override void ToInch()
        {
            // Each vertex is divided by 25.4 to go from mm to inches, e.g. (25.4, 12.7) becomes
            // (1, 0.5); the radius and the base follow.
            for (int i = 0; i < NumberOfPoints; i++)
            {
                (this[i]) = new PointF((float)(this[i].X / 25.4),
                    (float)(this[i].Y / 25.4));
            }
            Radius.ToInch();
            base.ToInch();
        }
        public override void ToMM()
        {
            for (int i = 0; i < NumberOfPoints; i++)
            {
                (this[i]) = new PointF((float)(this[i].X * 25.4),
                    (float)(this[i].Y * 25.4));
            }
            Radius.ToMM();
            base.ToMM();
        }
        public override int ImageIndex { get { return 52; } }
        public ArrayList HatchedLogo
        {
            get { return m_HatchedLogo; }
            set { m_HatchedLogo = value; }
        }

        public ArrayList Lines { get { return m_aLines; } set { m_aLines = value; } }

        public int NumberOfPoints { get { return m_aLines.Count; } }
        public PointF this[int nIndex]
        {
            get
            {
                // An out-of-range index raises IndexOutOfRangeException.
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
            XmlElementPlus node = xmlDocument.CreateElement("RegularPolygon", Version);
            node.AppendChild(base.GetXmlElement(xmlDocument, ""));
            node.AppendChild(m_Angle.GetXmlElement(xmlDocument, "PolarAngle"));
            node.AppendChild(Radius.GetXmlElement(xmlDocument, "Radius"));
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
            // Marks that this object was loaded from XML.
            done = true;
            xmlElement.VerifyVersion(Version);
            base.SetXmlElement(xmlElement.FirstChild);

            float x, y;
            PointF pf;
            XmlElementPlus points = xmlElement.SelectSingleNode("Points");
            // Vertices are appended to the existing list, so loading into a polygon that already
            // has points keeps the old points first.
            foreach (XmlElementPlus point in points.SelectNodes("Point"))
            {
                x = (float)point.GetAttributeDouble("x");
                y = (float)point.GetAttributeDouble("y");
                pf = new PointF(x, y);
                m_aLines.Add(pf);

            }
            // The side count is the number of loaded points less one: seven saved points give 6
            // sides, and an empty list gives −1.
            m_Sides = m_aLines.Count - 1;
            m_Angle.SetXmlElement(xmlElement.SelectSingleNode("PolarAngle"));
            m_Radius.SetXmlElement(xmlElement.SelectSingleNode("Radius"));
        }

        private static int Version = 1;
        #endregion
    }
}
