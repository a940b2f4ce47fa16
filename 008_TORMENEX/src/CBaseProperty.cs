/*
 * Base for settings objects that show themselves in property grids and store their values as XML.
 * The ICustomTypeDescriptor members forward to TypeDescriptor. GetProperties instead wraps each
 * property in a CBasePropertyDescriptor once and caches the result. Values are read back from an
 * XmlDocument supplied through setXmlDoc. The path is built from Defaults.ROOT_NODE and the
 * section name given to setRoot. Subclasses supply WriteXml and ReadXml, and the helpers here turn
 * colors and fonts into text and back.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing; 


namespace TORMENEX
{
    public abstract class CBaseProperty : ICustomTypeDescriptor
    {
        /// <summary>
        /// Wrapped property descriptors, null until the first GetProperties call builds them and
        /// reused after that.
        /// </summary>
        private PropertyDescriptorCollection m_oPropDesciptorCollection;

        public abstract void WriteXml(ref XmlTextWriter XmlWriter);
        public abstract void ReadXml(XmlTextReader XmlReader);

        public virtual string GetClassName()
        {
            // Passing true makes TypeDescriptor skip this object's own ICustomTypeDescriptor, so
            // these calls return the default metadata instead of calling back into themselves.
            return TypeDescriptor.GetClassName(this, true);
        }

        public virtual AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public virtual string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public virtual TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public virtual EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public virtual PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public virtual object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public virtual EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Returns this object for any descriptor, so edits made through the wrapped descriptors
        /// act on this instance.
        /// </summary>
        public virtual object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }


        /// <summary>
        /// Writes alpha, red, green and blue as decimal bytes separated by spaces; opaque red gives
        /// "255 255 0 0", the form ReadColor parses.
        /// </summary>
        public string WriteColor(Color color)
        {
            string color_value = "";
            color_value = color.A.ToString() + " "+ color.R.ToString() + " " + color.G.ToString() + " " +color.B.ToString();
            return color_value;

        }

        public Color ReadColor(string z)
        {
            string[] temp = z.Split(' ');
            // Text that does not split into exactly four parts, such as "255 0 0", falls back to
            // black; four parts that are not integers make Convert.ToInt32 throw.
            if (temp.Length == 4)
            {
                return Color.FromArgb(Convert.ToInt32(temp[0]), Convert.ToInt32(temp[1]), Convert.ToInt32(temp[2]), Convert.ToInt32(temp[3]));
            }
            return Color.Black;
        }
        /// <summary>
        /// Writes two elements, FontName and FontSize, inside the writer's current element;
        /// ReadFont reads them back through ReadTag, so only name and size are kept, not style.
        /// </summary>
        public void WriteFont(ref XmlTextWriter XmlWriter, Font font)
        {
            XmlWriter.WriteElementString("FontName", font.Name);
            XmlWriter.WriteElementString("FontSize", font.Size.ToString());
        }
        /// <summary>
        /// Starts from Arial 10 and replaces each value only when its tag has text. If a step
        /// throws, for example on a size that cannot be converted, the font is built from the
        /// values taken so far, so a name already read is kept.
        /// </summary>
        public Font ReadFont()
        {
            string zFontName = "Arial";
            float zFontSize = 10;

            try
            {
                string zString;


                zString = ReadTag("FontName");
                if (zString != null)
                    zFontName = zString;

                zString = ReadTag("FontSize");
                if (zString != null)
                    zFontSize = Convert.ToSingle(zString);



                return new Font(zFontName, zFontSize);
            }
            catch (Exception XmlExcept)
            {
                Console.WriteLine(XmlExcept.Message);
                return new Font(zFontName, zFontSize);
            }

        }
    #region get/set member variables
        public XmlDocument GetXmlDoc()
        {
            return m_XmlDoc;
        }
       
        public void setXmlDoc(XmlDocument zXmlDoc)
        {
            m_XmlDoc=zXmlDoc;
        }
        public string GetRoot()
        {
            return m_zROOT;
        }
        public void setRoot(string zRoot)
        {
            m_zROOT=zRoot;
        }
        /// <summary>
        /// Looks up ROOT_NODE/section/tag in the stored document; with root "System" and tag
        /// "FontName" the path is LMS2.0_Default_Settings/System/FontName. A missing or empty node
        /// returns null so callers keep their defaults, and an XmlException is printed and also
        /// yields null.
        /// </summary>
        public string ReadTag(string zTagName)
        {
            string zTagValue = null;

            try
            {
				XmlNode XmlRoot = m_XmlDoc.SelectSingleNode(Defaults.ROOT_NODE + "/" + m_zROOT + "/" + zTagName);

                if ((XmlRoot == null) || !XmlRoot.HasChildNodes)
                    return null;

                zTagValue=XmlRoot.InnerText; 
            }
            catch (XmlException XmlExcept)
            {
                Console.WriteLine(XmlExcept.Message);
            }

            return zTagValue; 
        }
    #endregion

        /// <summary>
        /// The first call builds and caches the wrapped collection; later calls return that cache.
        /// </summary>
        public virtual PropertyDescriptorCollection GetProperties()
        {
            if (m_oPropDesciptorCollection == null)
            {
                PropertyDescriptorCollection oPropertyDescriptorCol = TypeDescriptor.GetProperties(this, true);
                AddPropertiesToMember(oPropertyDescriptorCol);
            }
            return m_oPropDesciptorCollection;
        }

        /// <summary>
        /// The attribute filter only counts on the first call of either overload; once cached, the
        /// same collection is returned whatever attributes are passed.
        /// </summary>
        public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (m_oPropDesciptorCollection == null)
            {
                PropertyDescriptorCollection oPropertyDescriptorCol = TypeDescriptor.GetProperties(this, attributes, true);
                AddPropertiesToMember(oPropertyDescriptorCol);
            }
            return m_oPropDesciptorCollection;
        }

        /// <summary>
        /// Replaces the cache with a new collection holding one CBasePropertyDescriptor per input
        /// descriptor, in the same order.
        /// </summary>
        public virtual void AddPropertiesToMember(PropertyDescriptorCollection oPropDescriptorCol)
        {
            m_oPropDesciptorCollection = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor oPropDescriptor in oPropDescriptorCol)
            {
                m_oPropDesciptorCollection.Add(new CBasePropertyDescriptor(oPropDescriptor));   
            }
        }
       

    #region Member Variables
        /// <summary>
        /// Section element name under ROOT_NODE that ReadTag searches; Defaults also uses it
        /// through GetRoot as the element name when writing each section.
        /// </summary>
        private string m_zROOT=null;
        /// <summary>
        /// Starts as an empty document, so ReadTag returns null for every tag until setXmlDoc
        /// supplies a loaded one.
        /// </summary>
        private XmlDocument m_XmlDoc = new XmlDocument();
    #endregion 
    }

}
