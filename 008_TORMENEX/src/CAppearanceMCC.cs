/*
 * Keeps the control center's appearance (a background colour, group background and outline
 * colours, a label colour and a user screen font) under the APPEARANCE_MCC root. Values move
 * between the fields and XML through CBaseProperty helpers. WriteXml writes the four colours as
 * named elements and then the font, and ReadXml loads the document and reads the values back in
 * the same order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;


namespace TORMENEX
{    
	/// <summary>
	/// Summary description for CAppearanceMCC.
	/// </summary>
	public class CAppearanceMCC : CBaseProperty
	{
		#region Constants definition
        private const String BACKGROUND_COLOR = "BackgroundColor";
        private const String GROUP_BACKGROUND_COLOR = "GroupBackGroundColor";
        private const String GROUP_OUTLINE_COLOR  = "GroupOutlineColor";
        private const String LABEL_COLOR = "LabelColor";
		#endregion
		

		#region Variable Definition
        /// <summary>
        /// Not assigned in the constructor, so it begins as default(Color), which is Color.Empty,
        /// until it is set or loaded.
        /// </summary>
        private Color m_BkgColor;
        private Color m_GroupBkgColor;
        private Color m_GroupOutlineColor;
        private Color m_LabelColor;
        private Font m_UserScreenFont;
		#endregion


		#region Constructor
		/// <summary>
		/// default constructor
		/// </summary>
        public CAppearanceMCC()
		{
            m_GroupBkgColor = System.Drawing.Color.FromArgb(70,130,180);
            m_GroupOutlineColor = System.Drawing.Color.FromArgb(128,128,128);
            m_LabelColor = System.Drawing.Color.DarkBlue;

            m_UserScreenFont = new System.Drawing.Font("Arial", 10);

			setRoot("APPEARANCE_MCC");
		}
		#endregion
		

		#region Property Definition
        /// <summary>
        /// Only UserScreenFont and BackgroundColor lack Browsable(false), so they are the only two
        /// properties of this class a PropertyGrid shows. The rest are hidden there but still
        /// persisted.
        /// </summary>
        [CBasePropertyAttribute("UserScreenFont", "UserScreenFontDescription"), CBasePropertyCategory("ControlCenter")]
        public Font UserScreenFont
        {
            get { return m_UserScreenFont; }
            set { m_UserScreenFont = value; }
        }

        [CBasePropertyCategory("ControlCenter"), CBasePropertyAttribute("BackgroundColor", "BackgroundColorDescription")]
        public Color BackgroundColor
        {
            get { return m_BkgColor;}
            set { m_BkgColor = value; }
        }

        [CBasePropertyCategory("ControlCenter"), CBasePropertyAttribute("GroupBackgroundColor", "GroupBackgroundColorDescription"), Browsable(false)]
        public Color GroupBackgroundColor
        {
            get { return m_GroupBkgColor;}
            set { m_GroupBkgColor = value; }
        }

        [CBasePropertyCategory("ControlCenter"), CBasePropertyAttribute("GroupOutlineColor", "GroupOutlineColorDescription"), Browsable(false)]
        public Color GroupOutlineColor
        {
            get { return m_GroupOutlineColor;}
            set { m_GroupOutlineColor = value; }
        }

        [CBasePropertyCategory("ControlCenter"), CBasePropertyAttribute("LabelColor", "LabelColorDescription"), Browsable(false)]
        public Color LabelColor
        {
            get { return m_LabelColor;}
            set { m_LabelColor = value; }
        }
        #endregion


        #region Read/Write
        public override void WriteXml( ref XmlTextWriter XmlWriter )
        {
            XmlWriter.WriteElementString(BACKGROUND_COLOR, WriteColor(m_BkgColor));
            XmlWriter.WriteElementString(GROUP_BACKGROUND_COLOR, WriteColor(m_GroupBkgColor));
            XmlWriter.WriteElementString(GROUP_OUTLINE_COLOR, WriteColor(m_GroupOutlineColor));
            XmlWriter.WriteElementString(LABEL_COLOR,  WriteColor(m_LabelColor));

            // The font goes last and is given no element name here, so ReadXml reads it back with
            // ReadFont rather than ReadTag.
            WriteFont(ref XmlWriter, m_UserScreenFont);
        }


        public override void ReadXml( XmlTextReader XmlReader )
        {
            try
            {
                // Prevents the load from resolving external DTDs or entities.
                XmlReader.XmlResolver = null;
                GetXmlDoc().Load(XmlReader);
                String Temp;
                // When ReadTag returns null, the field keeps its current value. For example,
                // m_GroupBkgColor stays at its constructor default.
                Temp = ReadTag(BACKGROUND_COLOR);
                if (Temp != null) m_BkgColor = ReadColor(Temp);
                Temp = ReadTag(GROUP_BACKGROUND_COLOR);
                if (Temp != null) m_GroupBkgColor = ReadColor(Temp);
                Temp = ReadTag(GROUP_OUTLINE_COLOR);
                if (Temp != null) m_GroupOutlineColor = ReadColor(Temp);
                Temp = ReadTag(LABEL_COLOR);
                if (Temp != null) m_LabelColor = ReadColor(Temp);

                // The font is assigned whatever ReadFont returns, cast to Font, with no null test.
                // A result that is not a Font throws InvalidCastException into the catch below.
                m_UserScreenFont = (Font)ReadFont();
            }
            catch (Exception e)
            {
                // Errors are only written to the console, so a bad file leaves a mix of loaded and
                // previous values instead of failing the caller.
                Console.WriteLine (e.Message);
            }
            finally
            {
                // Always closes the supplied reader, even after an exception.
                XmlReader.Close();
            }
        }
        #endregion
    }
}
