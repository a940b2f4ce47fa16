/*
 * Holds the command editor's appearance settings (background and text colours, a font, a text size
 * and a help window width) under the APPEARANCE_CMDEDITOR root, and saves or restores them through
 * the CBaseProperty XML helpers. WriteXml writes the two colours as elements, then the font
 * through WriteFont, then the width. ReadXml loads the whole document first and then pulls each
 * value back, keeping the current value whenever a tag comes back null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for CAppearanceCMDEditor.
	/// </summary>
	public class CAppearanceCMDEditor : CBaseProperty
	{
		#region Constants definition
		private const String EDITOR_BACKGROUND_COLOR = "EditorBackgroundColor";
		private const String EDITOR_TEXT_COLOR = "EditorTextColor";
		private const String FONT_NAME = "FontName";
		private const String FONT_SIZE = "FontSize";
        private const String EDITOR_HELPWNDSIZE = "HelpWindowSize";
		#endregion
		
		
		#region Variable Definition
		private Color  m_CmdBkgColor = System.Drawing.Color.White;
		private Color  m_CmdTextColor = System.Drawing.Color.Blue;
        private Font   m_CmdFont;
		/// <summary>
		/// Kept in memory only: neither WriteXml nor ReadXml touches it, so it is 0 after
		/// construction until someone sets it.
		/// </summary>
		private int    m_CmdTextSize;
        private Int32  m_Cmd_HelpWndWidth = 200;
		#endregion
		

		#region Constructor
		/// <summary>
		/// default constructor
		/// </summary>
		public CAppearanceCMDEditor()
		{
            m_CmdFont = new System.Drawing.Font("Arial", 10);
			setRoot("APPEARANCE_CMDEDITOR");
		}
        #endregion
		
		
        #region Property Definition
        [Browsable(false)]
        public Int32 CommandHelpWindowWidth
        {
            get { return m_Cmd_HelpWndWidth; }
            set { m_Cmd_HelpWndWidth = value; }
        }

		[CBasePropertyAttribute("BackColor", "BackColorDescription"), Browsable(false)]
		public Color CommandBkgColor
		{
			get { return m_CmdBkgColor; }
			// Only Color.Transparent is rejected; assigning it leaves the previous background
			// colour in place.
			set { if(value != System.Drawing.Color.Transparent) m_CmdBkgColor = value; }
		}
		
		[CBasePropertyAttribute("TextColor", "TextColorDescription"), Browsable(false)]
		public Color CommandTextColor
		{
			get { return m_CmdTextColor ; }
			set { m_CmdTextColor = value; }
		}
		
		[CBasePropertyAttribute("Font", "FontDescription")]
		public Font Font
		{
			get { return m_CmdFont; }
			set { m_CmdFont = value; }
		}
		
		[CBasePropertyAttribute("TextSize", "TextSizeDescription"), Browsable(false)]
		public int TextSize
		{
			get { return m_CmdTextSize; }
			set { m_CmdTextSize = value; }
		}
		#endregion

		
		#region Read/Write
		public override void WriteXml( ref XmlTextWriter XmlWriter )
		{
			XmlWriter.WriteElementString(EDITOR_BACKGROUND_COLOR, WriteColor(m_CmdBkgColor));
			XmlWriter.WriteElementString(EDITOR_TEXT_COLOR, WriteColor(m_CmdTextColor));

			WriteFont(ref XmlWriter, m_CmdFont);

            XmlWriter.WriteElementString(EDITOR_HELPWNDSIZE, m_Cmd_HelpWndWidth.ToString());
		}
		
		
		public override void ReadXml( XmlTextReader XmlReader )
		{
			try
			{
				// Clearing the resolver stops the load from fetching any external DTDs or entities
				// that the file references.
				XmlReader.XmlResolver = null;
				GetXmlDoc().Load(XmlReader);
				String Temp;
				Temp = ReadTag(EDITOR_BACKGROUND_COLOR);
				if (Temp != null) m_CmdBkgColor = ReadColor(Temp);
				Temp = ReadTag(EDITOR_TEXT_COLOR);
				if (Temp != null) m_CmdTextColor = ReadColor(Temp);

                // Unlike the tags, the font is replaced with whatever ReadFont returns, with no
                // null test.
                m_CmdFont = (Font)ReadFont();

                Temp = ReadTag(EDITOR_HELPWNDSIZE);
                // Convert.ToInt32 turns "250" into 250. A non-numeric value throws, the catch
                // below swallows it, and the width keeps its previous value while the colours and
                // font read earlier stay updated.
                if(Temp != null) m_Cmd_HelpWndWidth = Convert.ToInt32(Temp);
			}
			catch (Exception e)
			{
				Console.WriteLine (e.Message);
			}
			finally
			{
				// Runs on both success and failure, so the caller's reader is closed whenever this
				// method returns.
				XmlReader.Close();
			}
		}
		#endregion
	}
}
