/*
 * Makes every element this document creates an XmlElementPlus by overriding the three-argument
 * CreateElement, which the other CreateElement overloads route through, so FirstChild and
 * LastChild can cast to that type.
 */
using System;

using System.Xml;

namespace Excel.Xml
{
    public class XmlDataDocumentPlus : XmlDataDocument
    {
        public XmlDataDocumentPlus()
        {
        }

        public override XmlElement CreateElement(string prefix, string localname, string nsURI)
        {
            return new XmlElementPlus(prefix,localname,nsURI,this);
        }

        public new XmlElementPlus FirstChild
        {
            get
            {
                return (XmlElementPlus)base.FirstChild;
            }
        }

        public new XmlElementPlus LastChild
        {
            get
            {
                return (XmlElementPlus)base.LastChild;
            }
        }

        /// <summary>
        /// Creates the element with no prefix or namespace and then attaches the given version
        /// number to it.
        /// </summary>
        public XmlElementPlus CreateElement(string name, int version)
        {
            XmlElementPlus element = new XmlElementPlus(null, name, null, this);
            element.Version = version;
            return element;
        }

    }
}
