/*
 * Keeps the login options (auto-login flag, user name, password, language and two work
 * directories) and saves them as child elements in XML. WriteXml writes each field as element
 * text. ReadXml loads the reader into the base document, reads each element by name with ReadTag,
 * and overwrites a field only when its tag is present. A file without the directory tags therefore
 * still loads, and those paths stay empty strings. The properties are direct accessors over the
 * fields.
 */
using System;
using System.Xml;
using System.Windows.Forms ;
namespace TORMENEX
{
	/// <summary>
	/// CLoginSettings :container for var
	/// </summary>
	public class CLoginSettings : CBaseProperty
	{
		
		#region Private constants
		private const string AUTO_LOGIN = "AutoLogin";
		private const string USER_NAME = "Username";
		private const string PASSWORD = "Password";
		private const string LANGUAGE = "Language";
		private const string WORK_DIRECTORY = "WorkDirectory";
		private const string WORK_DIRECTORYDESIGN = "WorkDirectoryDesignView";

		#endregion	
	
		#region Private declaration
		private bool m_bAutoLogin;
		private string m_zUserName;
		private string m_zPassword;
		/// <summary>
		/// Set here and again in the constructor, both times to English.
		/// </summary>
		private ELanguages m_eLanguage = ELanguages.English;
		/// <summary>
		/// Both directories start as empty strings, so WriteXml has a string to write before
		/// anything is assigned.
		/// </summary>
		private string m_zWorkDirectory = "";
		private string m_zWorkDirectoryDesignView = "";

		#endregion

		#region Construction section
		/// <summary>
		/// CLoginSettings constructor 
		/// </summary>
		public CLoginSettings()
		{
			m_bAutoLogin = false;
			m_zUserName = "";
			m_zPassword = "";
			setRoot("LOGIN");
			m_eLanguage = ELanguages.English;
		}									 
		#endregion
		
		#region Public property
		[CBasePropertyAttribute("AutoLogin","AutoLoginDescription")]
		[CBasePropertyCategory("SystemLOGIN")]	
		public bool	AutoLogin
		{
			get
			{
				return m_bAutoLogin;
			}
			set
			{			
				m_bAutoLogin = value;
			}
		}

		[CBasePropertyAttribute("UserName","UserNameDescription")]
		[CBasePropertyCategory("SystemLOGIN")]	
		public string UserName
		{
			get
			{
				return m_zUserName;
			}
			// A null assigned here makes WriteXml throw, because it calls ToString on this field.
			// The same holds for Password.
			set
			{			
				m_zUserName = value;
			}
		}

		[CBasePropertyAttribute("Password","PasswordDescription")]
		[CBasePropertyCategory("SystemLOGIN")]	
		public string Password
		{
			get
			{
				return m_zPassword;
			}
			set
			{			
				m_zPassword = value;
			}
		}

		[CBasePropertyAttribute("Language","LanguageDescription")]
		[CBasePropertyCategory("SystemLOGIN"),System.ComponentModel.ReadOnly(false)]
		public ELanguages Language
		{
			get
			{
				return m_eLanguage;
			}
			set
			{			
				m_eLanguage = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid but still saved and loaded. WorkDirectoryDesignView is
		/// handled the same way.
		/// </summary>
		[System.ComponentModel.Browsable(false)]			
		public string		WorkDirectory
		{
			get
			{
				return m_zWorkDirectory;
			}
			set
			{			
				m_zWorkDirectory = value;
			}
		}

		[System.ComponentModel.Browsable(false)]			
		public string WorkDirectoryDesignView
		{
			get
			{
				return m_zWorkDirectoryDesignView;
			}
			set
			{			
				m_zWorkDirectoryDesignView = value;
			}
		}

		#endregion

		#region Public methods
		/// <summary>
		/// Writes the XML content of all public variables
		/// </summary>
		public override void WriteXml( ref XmlTextWriter XmlWriter)
		{
			//AutoLogin
			XmlWriter.WriteElementString(AUTO_LOGIN, m_bAutoLogin.ToString());
			
			//UserName
			XmlWriter.WriteElementString(USER_NAME, m_zUserName.ToString());
			
			//Password
			XmlWriter.WriteElementString(PASSWORD, m_zPassword.ToString());
			
			//Language
			XmlWriter.WriteElementString(LANGUAGE, m_eLanguage.ToString());

			//WorkDirectory
			XmlWriter.WriteElementString(WORK_DIRECTORY, m_zWorkDirectory);

			//WorkDirectoryDesignView
			XmlWriter.WriteElementString(WORK_DIRECTORYDESIGN, m_zWorkDirectoryDesignView);
		}

		/// <summary>
		/// Reads the Xml content of all public variables
		/// </summary>
		public override void ReadXml(XmlTextReader XmlReader)
		{  
			// Errors are printed and swallowed. A bad boolean, or an unknown language name
			// rejected by Enum.Parse, stops the read at that tag and leaves the later fields
			// unchanged.
			try
			{
				GetXmlDoc().Load(XmlReader);

				//AutoLogin
				string zData = ReadTag(AUTO_LOGIN);
				if(zData!=null)
					m_bAutoLogin = Convert.ToBoolean(zData);

				//UserName
				zData = ReadTag(USER_NAME);
				if(zData!=null)
					m_zUserName = zData;				

				//Password
				zData = ReadTag(PASSWORD);
				if(zData!=null)
					m_zPassword = zData;				

				//Language
				zData = ReadTag(LANGUAGE);
				// Enum.Parse matches the name that ToString wrote, and the match is
				// case-sensitive. For example, "English" maps back to ELanguages.English.
				if(zData!=null)
					m_eLanguage = (ELanguages) Enum.Parse(m_eLanguage.GetType(),zData);

				//WorkDirectory
				zData = ReadTag(WORK_DIRECTORY);
				if(zData!=null)
					m_zWorkDirectory = zData;

				//WorkDirectoryDesignView
				zData = ReadTag(WORK_DIRECTORYDESIGN);
				if(zData!=null)
					m_zWorkDirectoryDesignView = zData;
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
			finally
			{
				// The reader is closed on both the success and the failure path.
				XmlReader.Close();
			}
		}
		#endregion
	}

}
