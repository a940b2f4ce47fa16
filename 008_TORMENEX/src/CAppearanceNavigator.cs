/*
 * Holds the navigator's colors and toolbar-size flag and moves them to and from XML. The
 * constructor sets fully opaque RGB defaults and passes "APPEARANCE_NAVIGATOR" to setRoot.
 * WriteXml writes one element per value as text. ReadXml loads the reader into the base document
 * from GetXmlDoc, then reads each element back with ReadTag and keeps the current value when a tag
 * is absent. The public properties read and write the same fields directly, so a value set through
 * the grid is what the next WriteXml writes.
 */
using System;
using System.Drawing;
using System.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for CAppearanceNavigator.
	/// </summary>
	public class CAppearanceNavigator : CBaseProperty
	{
		#region Private constants
		/// <summary>
		/// Element names. WriteXml and ReadXml must use the same constant for a value to
		/// round-trip.
		/// </summary>
		private const string NAVIGATOR_COLOR = "NavigatorColor";
		private const string NAVIGATOR_SELECTED_COLOR = "NavigatorSelectedColor";
		private const string NAVIGATOR_OUTLINE_1_COLOR = "NavigatorOutline1Color";
		private const string NAVIGATOR_OUTLINE_2_COLOR = "NavigatorOutline2Color";
		private const string IS_BIG_TOOL_BAR = "IsBigToolBar";
		#endregion	
		// Private declarations
		private Color m_NavigatorBkg ;
		private Color m_NavigatorSelected ;
		private Color m_NavigatorOutline1 ;
		private Color m_NavigatorOutline2 ;
		private bool m_bBigToolbar ;

	
		public				CAppearanceNavigator()
		{
			// The three-argument FromArgb sets alpha to 255, so every default color is fully
			// opaque.
			m_NavigatorBkg = Color.FromArgb(220,220,220);
			m_NavigatorSelected = Color.FromArgb(70,130,180);
			m_NavigatorOutline1 = Color.FromArgb(133,134,136);
			m_NavigatorOutline2 = Color.FromArgb(224,224,224);
			m_bBigToolbar = false;
			setRoot("APPEARANCE_NAVIGATOR");
		}
	
		#region Public methods
		/// <summary>
		/// Writes the XML content of all public variables
		/// </summary>
		public override void WriteXml( ref XmlTextWriter XmlWriter)
		{
			//NavigatorColor
			XmlWriter.WriteElementString(NAVIGATOR_COLOR, WriteColor(m_NavigatorBkg));
			
			//NavigatorSelectedColor
			XmlWriter.WriteElementString(NAVIGATOR_SELECTED_COLOR, WriteColor(m_NavigatorSelected));
			
			////NavigatorOutline1Color
			XmlWriter.WriteElementString(NAVIGATOR_OUTLINE_1_COLOR, WriteColor(m_NavigatorOutline1));
			
			////NavigatorOutline2Color
			XmlWriter.WriteElementString(NAVIGATOR_OUTLINE_2_COLOR, WriteColor(m_NavigatorOutline2));
		
			//IsBigToolButton
			XmlWriter.WriteElementString(IS_BIG_TOOL_BAR, m_bBigToolbar.ToString());
			
		}

		/// <summary>
		/// Reads the Xml content of all public variables
		/// </summary>
		public override void ReadXml(XmlTextReader XmlReader)
		{  
			// Any failure, such as a malformed color or a boolean that is neither True nor False,
			// is only printed. Fields read before the failing tag keep their new values, and the
			// rest keep what they had.
			try
			{
				GetXmlDoc().Load(XmlReader);
			
				//NavigatorColor
				string zData = ReadTag(NAVIGATOR_COLOR);
				if(zData!=null)
					m_NavigatorBkg = ReadColor(zData);
				
				//NavigatorSelectedColor
				zData = ReadTag(NAVIGATOR_SELECTED_COLOR);
				if(zData!=null)
					m_NavigatorSelected = ReadColor(zData);			
				
				////NavigatorOutline1Color
				zData = ReadTag(NAVIGATOR_OUTLINE_1_COLOR);
				if(zData!=null)
					m_NavigatorOutline1 = ReadColor(zData);						
				
				////NavigatorOutline2Color
				zData = ReadTag(NAVIGATOR_OUTLINE_2_COLOR);
				if(zData!=null)
					m_NavigatorOutline2 = ReadColor(zData);						

				////IsBigToolButton
				zData = ReadTag(IS_BIG_TOOL_BAR);
				// Convert.ToBoolean accepts the "True"/"False" text that bool.ToString writes, in
				// any letter case.
				if(zData!=null)
					m_bBigToolbar	  =Convert.ToBoolean(zData);						

			}
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
			finally
			{
				// The reader is closed on success and on failure, so the caller must not use it
				// after this call.
				XmlReader.Close();
			}
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Browsable(false) keeps this out of a PropertyGrid, while WriteXml and ReadXml still save
		/// and load it.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[CBasePropertyAttribute("BigTool","BigToolDescription")]
		public bool IsBigToolButton
		{
			get
			{
				return m_bBigToolbar;
			}
			set
			{
				m_bBigToolbar = value;
			
			}
		}

		[CBasePropertyAttribute("NavBackColor","NavBackColorDescription")]
		public Color NavigatorBackgroundColor
		{
			get
			{
				return m_NavigatorBkg;
			}
			set
			{
				m_NavigatorBkg = value;
			
			}
		}
		[CBasePropertyAttribute("NavColor","NavColorDescription")]
		public Color NavigatorSelectedColor
		{
			get
			{
				return m_NavigatorSelected;
			}
			set
			{
				m_NavigatorSelected = value;
			
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		[CBasePropertyAttribute("NavOutLine1","NavOutLine1Description")]
		public Color		NavigatorOutline1Color
		{
			get
			{
				return m_NavigatorOutline1;
			}
			set
			{
				m_NavigatorOutline1=value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[CBasePropertyAttribute("NavOutLine2","NavOutLine2Description")]
		public Color		NavigatorOutline2Color
		{
			get
			{
				return m_NavigatorOutline2;
			}
			set
			{
				m_NavigatorOutline2=value;
			}
		}
		#endregion

	}
}
