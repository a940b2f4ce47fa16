/*
 * Converts a System.Drawing.Color into a Color element with integer Alpha, Red, Green and Blue
 * attributes, stamped with version 1, and converts such an element back.
 */
using System;
using System.Drawing;
using Excel.Xml;

namespace TORMENEX
{
	[Serializable()]
	public class ColorPlus
	{
		static int Version = 1;
        static public XmlElementPlus GetXmlElementFromColor(XmlDataDocumentPlus xmlDocument,Color color)
        {
            XmlElementPlus xmlColor = xmlDocument.CreateElement("Color", ColorPlus.Version);
            xmlColor.SetAttributeInt("Alpha", color.A);
            xmlColor.SetAttributeInt("Red", color.R);
            xmlColor.SetAttributeInt("Green", color.G);
            xmlColor.SetAttributeInt("Blue", color.B);
            return xmlColor;

        }
        static public Color GetColorFromXmlElement(XmlElementPlus xmlElement)
        {
            Color color;
            // FromArgb requires each attribute to be in the range 0 to 255; the version on the
            // element is not checked when reading.
            color = Color.FromArgb(xmlElement.GetAttributeInt("Alpha"), xmlElement.GetAttributeInt("Red"), xmlElement.GetAttributeInt("Green"), xmlElement.GetAttributeInt("Blue"));
            return color;
        }
	
		
	}
}
