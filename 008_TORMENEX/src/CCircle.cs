/*
 * Abstract circle shape described by a single radius. Diameter is a derived view rounded to four
 * decimals, and the center serves as the origin. The radius is the only value this class adds to
 * the base object's unit conversion and XML element.
 */
using System;
using Excel.Xml;
using System.Xml;
using System.Collections;

namespace TORMENEX
{
    [Serializable]

	public abstract class CCircle : CObject
	{
        CmpDouble m_radius;
        private ArrayList m_HatchedLogo = null;
        /// <summary>
        /// Holds the last diameter computed or set, but the getter recomputes it from the radius on
        /// every read.
        /// </summary>
        private double m_diameter;

        public CCircle()
        {
            m_eObjType = EObjectType.CCircle;
            m_radius = new CmpDouble(1.0f);
            m_diameter = 1;
            Name = "Circle";
            m_bIsCenterOrigin = true;
		}

        public override int ImageIndex { get { return 24; } }
        public ArrayList HatchedLogo
        {
            get { return m_HatchedLogo; }
            set { m_HatchedLogo = value; }
        }

        public CmpDouble Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }
        public double Diameter
        {
            get
            {
                // E.g. radius 1.23456 gives 2.46912, which rounds to 2.4691.
                m_diameter = Math.Round(m_radius.Value * 2, 4);
                return m_diameter;
            }

            // Sets the radius to half the value, rounded to four decimals, e.g. 3 gives 1.5.
            set { m_diameter = value; m_radius.Value = Math.Round(m_diameter / 2, 4);  }
        }
        public override void ToInch()
        {
            base.ToInch();
            m_radius.ToInch();
        }
        public override void ToMM()
        {
            m_radius.ToMM();
            base.ToMM();
        }
        #region Xml Support

        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            XmlElementPlus node = xmlDocument.CreateElement("Circle", Version);
            node.AppendChild(base.GetXmlElement(xmlDocument, ""));
            // Only the radius is saved; on read the diameter is rebuilt from it.
            node.AppendChild(m_radius.GetXmlElement(xmlDocument, "Radius"));
            return node;
        }

        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            xmlElement.VerifyVersion(Version);
            base.SetXmlElement(xmlElement.FirstChild);
            m_radius.SetXmlElement(xmlElement.SelectSingleNode("Radius"));
        }

        private static int Version = 1;
        #endregion

    }
}
