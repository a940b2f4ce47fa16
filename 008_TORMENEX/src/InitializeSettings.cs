/*
 * Holds two start-up flags, auto-connect and auto-retry, and saves them as "AutoConnect" and
 * "AutoRetry" elements. ReadXml loads the reader into the base document from GetXmlDoc and
 * replaces a flag only when its tag exists. It prints and swallows any parse error and always
 * closes the reader.
 */
using System;
using System.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for InitializeSettings.
	/// </summary>
	public class InitializeSettings : CBaseProperty
	{
		#region Private constants
		private const string AUTO_CONNECT = "AutoConnect";
		private const string AUTO_RETRY = "AutoRetry";
		#endregion

		#region Private declaration
		private bool autoConnect;
		private bool autoRetry;							 
		#endregion

		#region Construction section
		public InitializeSettings()
		{
			// Both flags default to true, so a file that lacks either tag leaves that flag on.
			autoConnect = true;
			autoRetry = true;
			setRoot("INITIALIZE");
		}									 
		#endregion
		
		#region Public property
		[CBasePropertyCategory("SystemINITIALIZE"), CBasePropertyAttribute("AutoConnect","AutoConnectDescription")]
		public bool	AutoConnect
		{
			get
			{
				return autoConnect;
			}
			set
			{			
				autoConnect = value;
			}
		}

		[CBasePropertyAttribute("AutoRetry","AutoRetryDescription")]
		[CBasePropertyCategory("SystemINITIALIZE")]	
		public bool AutoRetry
		{
			get
			{
				return autoRetry;
			}
			set
			{			
				autoRetry = value;
			}
		}

		#endregion

		#region Public methods
		/// <summary>
		/// Writes the XML content of all public variables
		/// </summary>
		public override void WriteXml( ref XmlTextWriter XmlWriter)
		{
			//AutoConnect
			XmlWriter.WriteElementString(AUTO_CONNECT, autoConnect.ToString());
			
			//AutoRetry
			XmlWriter.WriteElementString(AUTO_RETRY, autoRetry.ToString());
		}

		/// <summary>
		/// Reads the Xml content of all public variables
		/// </summary>
		public override void ReadXml(XmlTextReader XmlReader)
		{  
			try
			{
				GetXmlDoc().Load(XmlReader);

				//AutoConnect
				string zData = ReadTag(AUTO_CONNECT);
				// Convert.ToBoolean accepts the "True"/"False" text that WriteXml writes; any
				// other text throws. If AutoConnect fails to parse, AutoRetry is never read.
				if(zData!=null)
					autoConnect = Convert.ToBoolean(zData);

				//AutoRetry
				zData = ReadTag(AUTO_RETRY);
				if(zData!=null)
					autoRetry = Convert.ToBoolean(zData);
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
			finally
			{
				XmlReader.Close();
			}
		}
		#endregion
	}

}
