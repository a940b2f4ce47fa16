using System;
using System.Xml;

namespace TORMENEX
{
	/// <summary>
	/// CAutomaticLoading: the automatic load and run group of the settings file, kept under its own element (AUTOMATICLOADING).
	/// </summary>
	public class CAutomaticLoading : CBaseProperty
	{
		public CAutomaticLoading()
		{
			setRoot("AUTOMATICLOADING");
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
