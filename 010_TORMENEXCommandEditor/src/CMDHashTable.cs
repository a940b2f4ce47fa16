/*
 * Builds a lookup from command names to CmdCommand entries out of the English help commands.xml;
 * if that file is missing, the table stays empty.
 */
using System.Xml;
using System.Collections;
using System.IO;

namespace TORMENEX.CommandEditor
{
	public class CMDHashTable:Hashtable
	{
		public CMDHashTable()
		{
			string fName = Defaults.ApplicationPath + @"\Help\English\commands.xml";
			if (File.Exists(fName))
			{
				XmlTextReader tr = new XmlTextReader(fName);
				// With a null resolver, no external DTD or entity is fetched while loading.
				tr.XmlResolver = null;
				XmlDocument doc = new XmlDocument();
				doc.Load(tr);
				tr.Close();
				XmlNode node = doc.SelectSingleNode("CMD");

				if (node.HasChildNodes)
				{
					XmlNodeList children = node.ChildNodes;

					foreach (XmlNode n in children)
					{
						if (!(n is XmlElement)) continue;
						string desc = n.InnerText;
						string cmdStr = ((XmlElement) n).GetAttribute("cmd");
						string fileName = @"English\" + ((XmlElement) n).GetAttribute("file");
						// Elements without a cmd attribute are skipped, and a repeated cmd value
						// makes Hashtable.Add throw.
						if (cmdStr.Length > 0)
						{
							CmdCommand c = new CmdCommand(cmdStr, desc, fileName);
							this.Add(cmdStr, c);
						}
					}
				}
			}
		}
	}
}
