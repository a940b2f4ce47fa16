/*
 * Abstract ellipse shape described by a width and a height, both starting at zero, with the center
 * as the origin. Its unit conversions scale the base values first and then both sizes. Its XML
 * element holds the base object's element as the first child, followed by Width and Height
 * children that loading finds by name.
 */
using System;
using Excel.Xml;
using System.Xml;
using System.Collections;

namespace TORMENEX
{
    [Serializable]
	public abstract class CEllipse : CObject
	{
        CmpDouble       m_Width;
        CmpDouble       m_Height;
        private ArrayList m_HatchedLogo = null;

        public CEllipse()
        {
            m_eObjType  = EObjectType.CEllipse;
            m_Width = new CmpDouble(0);
            m_Height = new CmpDouble(0);
            Name = "Ellipse";
            m_bIsCenterOrigin = true;
		}

        public override int ImageIndex { get { return 28; } }
        public ArrayList HatchedLogo
        {
            get { return m_HatchedLogo; }
            set { m_HatchedLogo = value; }
        }

        /// <summary>
        /// These setters replace the CmpDouble instance itself. ToInch/ToMM and the XML pair act on
        /// whichever instance is held at the time.
        /// </summary>
        public CmpDouble    Width       { get { return m_Width; }   set { m_Width = value; } }
        public CmpDouble    Height      { get { return m_Height; }  set { m_Height = value; } }

        public override void ToInch()
        {
            base.ToInch();
            m_Width.ToInch();
            m_Height.ToInch();
        }
        public override void ToMM()
        {
            base.ToMM();
            m_Width.ToMM();
            m_Height.ToMM();
            
        }
        
        #region Xml Support

        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            XmlElementPlus node = xmlDocument.CreateElement("Ellipse", Version);
            node.AppendChild(base.GetXmlElement(xmlDocument, ""));
            node.AppendChild(m_Width.GetXmlElement(xmlDocument, "Width"));
            node.AppendChild(m_Height.GetXmlElement(xmlDocument, "Height"));
            return node;
        }

        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            xmlElement.VerifyVersion(Version);
            // Base state is read from FirstChild, so GetXmlElement must keep appending the base
            // element first.
            base.SetXmlElement(xmlElement.FirstChild);
            m_Width.SetXmlElement(xmlElement.SelectSingleNode("Width"));
            m_Height.SetXmlElement(xmlElement.SelectSingleNode("Height"));
        }

        private static int Version = 1;
        #endregion

    }
}
