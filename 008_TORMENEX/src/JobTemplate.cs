/*
 * Abstract base for job templates: subclasses persist themselves as XML, create a job through New,
 * which also reports a recent-file index and name, and edit one.
 */
using System.Windows.Forms;
using Excel.Xml;
namespace TORMENEX
{
	public abstract class JobTemplate:IXmlElementPlus
	{
		#region IXmlElementPlus 멤버
		public abstract void SetXmlElement(XmlElementPlus xmlElement);
		public abstract XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name);

		#endregion
		public abstract EJobWizardReturn	New(out int recentFileIndex,out string lmtName);
		public abstract bool	Edit();
	}
}
