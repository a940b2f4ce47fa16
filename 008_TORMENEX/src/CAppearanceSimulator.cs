/*
 * Holds four colours for the simulator view and persists them as XML elements under the
 * APPEARANCE_SIMULATOR root set in the constructor. The attributed public properties read and
 * write the same fields that WriteXml and ReadXml serialize, so a value edited through a property
 * gives the value that gets saved. ReadXml overwrites only colours whose tags are present and
 * leaves the rest at their current values.
 */
using System;
using System.Drawing;
using System.Xml;

namespace TORMENEX
{
    public class CAppearanceSimulator : CBaseProperty
    {
        #region Member Tags
        private const string SIMULATOR_BACKGROUND_COLOR = "SimulatorBackgroundColor";
        private const string SIMULATOR_GRID_COLOR = "SimulatorGridColor";
        private const string SIMULATOR_SCALE_COLOR = "SimulatorScaleColor";
        private const string SIMULATOR_SCALE_TEXT_COLOR = "SimulatorScaleTextColor";
        #endregion
        #region Member variables
        /// <summary>
        /// Only the background gets an explicit starting value in the constructor. The grid, scale
        /// and scale-text colours start as default(Color), which is Color.Empty, until ReadXml
        /// finds their tags.
        /// </summary>
        private Color m_SimBkgColor;
        private Color m_SimGridColor;
        private Color m_SimScaleColor;
        private Color m_SimScaleTextColor;
        #endregion
        #region constructor
        public CAppearanceSimulator()
        {
            m_SimBkgColor = Color.FromArgb(67, 90, 77);
            setRoot("APPEARANCE_SIMULATOR");
        }

        #endregion
        #region Common Interface implementations
        [CBasePropertyAttribute("SimulatorBkgColor", "SimulatorBkgColorDiscription")]
        public Color SimulatorBkgColor
        {
            get { return m_SimBkgColor; }
            set { m_SimBkgColor = value; }
        }

        [CBasePropertyAttribute("SimulatorGridColor", "SimulatorGridColorDiscription")]
        public Color SimulatorGridColor
        {
            get { return m_SimGridColor; }
            set { m_SimGridColor = value; }
        }

        [CBasePropertyAttribute("SimulatorScaleColor", "SimulatorScaleColorDiscription")]
        public Color SimulatorScaleColor
        {
            get { return m_SimScaleColor; }
            set { m_SimScaleColor = value; }
        }

        [CBasePropertyAttribute("SimulatorScaleTextColor", "SimulatorScaleTextColorDiscription")]
        public Color SimulatorScaleTextColor
        {
            get { return m_SimScaleTextColor; }
            set { m_SimScaleTextColor = value; }
        }

        #endregion
        #region IpersistantObject Interfaces
        public override void WriteXml(ref XmlTextWriter XmlWriter)
        {
            // All four elements are written on every call, including colours that were never set,
            // so a later ReadXml finds each tag.
            XmlWriter.WriteElementString(SIMULATOR_BACKGROUND_COLOR, WriteColor(m_SimBkgColor));
            XmlWriter.WriteElementString(SIMULATOR_GRID_COLOR, WriteColor(m_SimGridColor));
            XmlWriter.WriteElementString(SIMULATOR_SCALE_COLOR, WriteColor(m_SimScaleColor));
            XmlWriter.WriteElementString(SIMULATOR_SCALE_TEXT_COLOR, WriteColor(m_SimScaleTextColor));
        }

        public override void ReadXml(XmlTextReader XmlReader)
        {
            try
            {
                // The whole reader is loaded into the document from GetXmlDoc before any of the
                // ReadTag lookups below.
                GetXmlDoc().Load(XmlReader);

                string zValue;

                zValue = ReadTag(SIMULATOR_BACKGROUND_COLOR);
                if (zValue != null)
                    m_SimBkgColor = ReadColor(zValue);

                zValue = ReadTag(SIMULATOR_GRID_COLOR);
                if (zValue != null)
                    m_SimGridColor = ReadColor(zValue);

                zValue = ReadTag(SIMULATOR_SCALE_COLOR);
                if (zValue != null)
                    m_SimScaleColor = ReadColor(zValue);

                zValue = ReadTag(SIMULATOR_SCALE_TEXT_COLOR);
                if (zValue != null)
                    m_SimScaleTextColor = ReadColor(zValue);

            }
            catch (Exception ex)
            {
                // Any failure, whether from loading or from ReadColor, ends reading at that point.
                // Colours already assigned keep their new values, and later ones keep their old
                // ones.
                Console.WriteLine(ex.Message);

            }
            finally
            {
                // The reader is closed whether reading succeeded or not, so the caller cannot go
                // on using it.
                XmlReader.Close();
            }

        }

        #endregion
    }
}
