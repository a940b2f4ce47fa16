/*
 * Abstract elliptic-arc shape that adds no data of its own. It writes only the base object's
 * element, and its loading reads nothing and skips the version check.
 */
using System;
using Excel.Xml;
using System.Xml;

namespace TORMENEX
{
    [Serializable]
    public abstract class CEllipticArc : CObject
    {

        public CEllipticArc()
        {
            m_eObjType = EObjectType.CEllipticArc;
            Name = "EllipticArc";
        }
        #region Xml Support

        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            return base.GetXmlElement(xmlDocument, "");
        }

        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
        }

        #endregion
    }
}
