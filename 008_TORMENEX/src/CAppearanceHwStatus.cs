/*
 * Stores the colour scheme for a hardware status display: an outline and background pair for the
 * "All" entry, plus outline, background, text and text-background colours for individual items.
 * The constructor fills in fixed defaults and sets the APPEARANCE_HWSTATUS root for CBaseProperty.
 * WriteXml writes the six colours as elements in a fixed order. ReadXml loads the document, then
 * looks up each tag and overwrites a colour only when ReadTag returns a non-null value, so a file
 * missing some entries keeps the current values for those entries.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;


namespace TORMENEX
{    
	/// <summary>
	/// Summary description for CAppearanceHwStatus.
	/// </summary>
    public class CAppearanceHwStatus : CBaseProperty
    {
        #region Constants definition
        private const string STATUS_ALL_OUTLINE_COLOR = "StatusAllOutlineColor";
        private const string STATUS_ALL_BACKGROUND_COLOR = "StatusAllBackgroundColor";

        private const string STATUS_OUTLINE_COLOR = "StatusOutlineColor";
        private const string STATUS_BACKGROUND_COLOR = "StatusBackgroundColor";
        private const string STATUS_TEXT_COLOR = "StatusTextColor";
        private const string STATUS_TEXT_BACKGROUND_COLOR = "StatusTextBackgroundColor";
        #endregion


        #region Variable Definition
        private Color m_StatusAllOutLine;
        private Color m_StatusAllBkg;

        private Color m_StatusOutline;
        private Color m_StatusBkg;
        private Color m_StatusText;
        private Color m_StatusTextBkg;
        #endregion


        #region Constructor
        /// <summary>
        /// default constructor
        /// </summary>
        public CAppearanceHwStatus()
        {
            // All
            m_StatusAllOutLine = System.Drawing.Color.FromArgb(128,128,128);
            m_StatusAllBkg = System.Drawing.Color.FromArgb(220,220,220);

            // The individual outline starts with the same value as the "All" outline, but the two
            // are stored, edited and saved separately.
            m_StatusOutline = System.Drawing.Color.FromArgb(128,128,128);
            m_StatusBkg = System.Drawing.Color.FromArgb(70,130,180);
            m_StatusText = System.Drawing.Color.DarkBlue;
            m_StatusTextBkg =  System.Drawing.Color.LightYellow;

            setRoot("APPEARANCE_HWSTATUS");
        }
        #endregion


        #region Property Definition
        /// <summary>
        /// Browsable(false) keeps both outline colours out of a PropertyGrid, but they are still
        /// written and read like the other four colours.
        /// </summary>
        [CBasePropertyAttribute("StatusALLOutline", "StatusALLOutlineDescription"),Browsable(false)]
        public Color StatusAllOutLineColor
        {
            get { return m_StatusAllOutLine;}
            set { m_StatusAllOutLine = value; }
        }

        [CBasePropertyAttribute("StatusAllBkgColor", "StatusAllBkgColorDescription")]
        public Color StatusAllBkgColor
        {
            get { return m_StatusAllBkg;}
            set { m_StatusAllBkg = value; }
        }

        [CBasePropertyAttribute("StatusOutLineColor", "StatusOutLineColorDescription"), Browsable(false)]
        public Color StatusOutLineColor
        {
            get { return m_StatusOutline;}
            set { m_StatusOutline = value; }
        }

        [CBasePropertyAttribute("StatusBkgColor", "StatusBkgColorDescription")]
        public Color StatusBkgColor
        {
            get { return m_StatusBkg;}
            set { m_StatusBkg = value; }
        }

        [CBasePropertyAttribute("StatusTextColor", "StatusTextColorDescription")]
        public Color StatusTextColor
        {
            get { return m_StatusText;}
            set { m_StatusText = value; }
        }

        [CBasePropertyAttribute("StatusTextBkgColor", "StatusTextBkgColorDescription")]
        public Color StatusTextBkgColor
        {
            get { return m_StatusTextBkg;}
            set { m_StatusTextBkg = value; }
        }
        #endregion


        #region Read/Write
        public override void WriteXml( ref XmlTextWriter XmlWriter )
        {
            XmlWriter.WriteElementString(STATUS_ALL_OUTLINE_COLOR, WriteColor(m_StatusAllOutLine));
            XmlWriter.WriteElementString(STATUS_ALL_BACKGROUND_COLOR, WriteColor(m_StatusAllBkg));

            // These two lines read through the property getters rather than the fields; the
            // getters return the fields unchanged, so the output is the same.
            XmlWriter.WriteElementString(STATUS_OUTLINE_COLOR, WriteColor(StatusOutLineColor));
            XmlWriter.WriteElementString(STATUS_BACKGROUND_COLOR, WriteColor(StatusBkgColor));
            XmlWriter.WriteElementString(STATUS_TEXT_COLOR,  WriteColor(m_StatusText));
            XmlWriter.WriteElementString(STATUS_TEXT_BACKGROUND_COLOR, WriteColor(m_StatusTextBkg));
        }


        public override void ReadXml( XmlTextReader XmlReader )
        {
            try
            {
                // Clearing the resolver stops XmlDocument.Load from fetching external DTDs or
                // entities.
                XmlReader.XmlResolver = null;
                GetXmlDoc().Load(XmlReader);

                String Temp;
                // Each colour is handled on its own: a null tag skips only that assignment. For
                // example, a file holding only StatusTextColor changes m_StatusText and leaves the
                // other five colours as they were.
                Temp = ReadTag(STATUS_ALL_OUTLINE_COLOR);
                if (Temp != null) m_StatusAllOutLine = ReadColor(Temp);
                Temp = ReadTag(STATUS_ALL_BACKGROUND_COLOR);
                if (Temp != null) m_StatusAllBkg = ReadColor(Temp);

                Temp = ReadTag(STATUS_OUTLINE_COLOR);
                if (Temp != null) m_StatusOutline = ReadColor(Temp);
                Temp = ReadTag(STATUS_BACKGROUND_COLOR);
                if (Temp != null) m_StatusBkg = ReadColor(Temp);

                Temp = ReadTag(STATUS_TEXT_COLOR);
                if (Temp != null) m_StatusText = ReadColor(Temp);
                Temp = ReadTag(STATUS_TEXT_BACKGROUND_COLOR);
                if (Temp != null) m_StatusTextBkg = ReadColor(Temp);
            }
            catch (Exception e)
            {
                // Any failure, such as malformed XML or a colour string that ReadColor cannot
                // handle, is only printed. Colours assigned before the failure keep their new
                // values, and the rest stay unchanged.
                Console.WriteLine (e.Message);
            }
            finally
            {
                // Closes the caller's reader in every case, so the reader cannot be used again
                // after this call.
                XmlReader.Close();
            }
        }
        #endregion
    }
}
