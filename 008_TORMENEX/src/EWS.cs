using System;
using System.Xml;

namespace TORMENEX
{
	/// <summary>
	/// EWS: the laser error, warning and shutter output group of the settings file, kept under its own element (EWS).
	/// </summary>
	public class EWS : CBaseProperty
	{
		public EWS()
		{
			setRoot("EWS");
		}

		public override void WriteXml(ref XmlTextWriter XmlWriter)
		{
		}

		public override void ReadXml(XmlTextReader XmlReader)
		{
			try
			{
				GetXmlDoc().Load(XmlReader);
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
	}
}
