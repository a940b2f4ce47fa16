/*
 * Holds project-level state: absolute position, scale, alignment centre, a job template, a
 * variable manager and a list of sectioning passes, plus X, Y and angle offsets that are static
 * and so shared by every instance. Saving builds a "Project" element in a fixed order: the base
 * class's element first, then the attributes, then the job template, the variable manager and a
 * list of passes. Loading reads these back with version gates. Both the template and the variable
 * manager are dereferenced when saving and loading, so SetVariableManager and LmsJobTemplate must
 * be set first. The constructor seeds one default pass, which loading a version 4 or later file
 * replaces.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Xml;
using Excel.Xml;

namespace TORMENEX
{
	//=========================================================================
	// Project
	//=========================================================================
	public abstract class CProject : CLaser
	{
		//=====================================================================
		//  PRIVATE MEMBER VARIABLE
		//=====================================================================
		static int Version = 6;
		protected JobTemplate m_JobTemplate = null;
		protected ArrayList m_SectioningPasses = null;
		/// <summary>
		/// Static, so the X, Y and angle offsets are shared by every project instance, and
		/// GetXmlElement does not write them.
		/// </summary>
		static double m_Xoffset = 0;
		static double m_Yoffset = 0;
		static double m_Angleoffset = 0;
		//RayCAM 3.1
		double m_dAbsoluteX;								//绝对坐标X
		double m_dAbsoluteY;								//绝对坐标Y
		/// <summary>
		/// Starts at 100 and keeps that value when a file older than version 3 is loaded, because
		/// jobscale is read only from version 3 on.
		/// </summary>
		double m_dScale;													//工作范围
		CVariableManager m_VariableManager;					//变量管理
		/// <summary>
		/// The alignment centres stay at 0 for files before version 5, since they are read only
		/// when the version is above 4.
		/// </summary>
		double m_dAlignRunCenterX = 0;													//对位模式时中心X
		double m_dAlignRunCenterY = 0;													//对位模式时中心Y

		//=====================================================================
		// Construction
		//=====================================================================
		//=========================================================================
		// CProject
		//=========================================================================	
		public CProject()
		{
			m_bEnabledOverride = true;
			m_eObjType = EObjectType.CProject;
			m_VariableManager = null;
			m_dAbsoluteX = 0.0;
			m_dAbsoluteY = 0.0;
			m_dScale = 100;

			Name = "Project";
			// The list must exist before AddPass runs so the constructor can seed one default
			// pass. Loading a version 4 or later file clears that pass again.
			m_SectioningPasses = new ArrayList();

			//defaults
			AddPass("Pass 1", -1, EPassType.Border);	//	global 
		}

		//=========================================================================
		// SectioningPasses
		//=========================================================================
		public ArrayList SectioningPasses { get { return m_SectioningPasses; } }

		//=====================================================================
		public JobTemplate LmsJobTemplate
		{
			get { return m_JobTemplate; }
			set { m_JobTemplate = value; }
		}

		//=========================================================================
		// Address
		//=========================================================================
		public override string Address { get { return Name; } }

		/// <summary>
		/// A project is the root of the tree, so it returns itself instead of asking a parent.
		/// </summary>
		public override CBase GetTopLevelParent() { return this; }

		//=========================================================================
		// Layers
		//=========================================================================
		public virtual ArrayList Layers { get { return null; } }

		//=========================================================================
		// Children
		//=========================================================================
		public override ArrayList Children { get { return Layers; } }

		//=========================================================================
		// Indent
		//=========================================================================
		public override string Indent { get { return ""; } }	// no indent

		//=========================================================================
		// ImageIndex
		//=========================================================================
		public override int ImageIndex { get { return 0; } }

		//RayCAM 3.1
		//=====================================================================
		//绝对坐标X
		//=====================================================================
		public double AbsoluteX { get { return m_dAbsoluteX; } set { m_dAbsoluteX = value; } }
		//=====================================================================
		//绝对坐标Y
		//=====================================================================
		public double AbsoluteY { get { return m_dAbsoluteY; } set { m_dAbsoluteY = value; } }
		//=====================================================================
		//工作范围
		//=====================================================================
		public double Scale { get { return m_dScale; } set { m_dScale = value; } }
		//=====================================================================
		//X轴偏移量
		//=====================================================================
		public static double XOffSet { get { return m_Xoffset; } set { m_Xoffset = value; } }
		//=====================================================================
		//Y轴偏移量
		//=====================================================================
		public static double YOffSet { get { return m_Yoffset; } set { m_Yoffset = value; } }
		//=====================================================================
		//旋转角度
		//=====================================================================
		public static double AngleOffSet { get { return m_Angleoffset; } set { m_Angleoffset = value; } }
		//=====================================================================
		//对位模式时中心X
		//=====================================================================
		public double AlignRunCenterX { get { return m_dAlignRunCenterX; } set { m_dAlignRunCenterX = value; } }
		//=====================================================================
		//对位模式时中心Y
		//=====================================================================
		public double AlignRunCenterY { get { return m_dAlignRunCenterY; } set { m_dAlignRunCenterY = value; } }
		//=====================================================================
		// VariableManager
		//=====================================================================
		public CVariableManager VariableManager { get { return m_VariableManager; } }

		//=====================================================================
		// NewJobTemplate
		//=====================================================================
		public EJobWizardReturn NewJobTemplate(out int recentFileIndex, out string lmtName)
		{
			// Debug.Assert only fires in debug builds. In a release build, a missing template
			// shows up as a NullReferenceException on the next line.
			Debug.Assert(m_JobTemplate != null, "m_JobTemplate is null.");
			return m_JobTemplate.New(out recentFileIndex, out lmtName);
		}

		//=====================================================================
		// EditJobTemplate
		//=====================================================================
		public void EditJobTemplate()
		{
			Debug.Assert(m_JobTemplate != null, "m_JobTemplate is null.");
			m_JobTemplate.Edit();
		}

		//=========================================================================
		// SetVariableManager
		//
		// Sets the CVariableManager instance once; later calls are ignored.
		//=========================================================================
		public virtual void SetVariableManager(CVariableManager variableManager)
		{
			// A null argument leaves the field unset, so a later call can still assign it. Once a
			// non-null manager is stored, further calls have no effect.
			if (m_VariableManager == null)
			{
				m_VariableManager = variableManager;
			}
		}

		//=====================================================================
		// GetXmlElement
		//=====================================================================
		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement = xmlDocument.CreateElement("Project", Version);

			// The base element is appended first so that it is the FirstChild which SetXmlElement
			// hands back to the base class.
			xmlElement.AppendChild(base.GetXmlElement(xmlDocument, ""));

			//RayCAM 3.1
			xmlElement.SetAttributeDouble("absolute-x", AbsoluteX);
			xmlElement.SetAttributeDouble("absolute-y", AbsoluteY);
			xmlElement.SetAttributeDouble("jobscale", Scale);
			xmlElement.SetAttributeDouble("alignruncenter-x", AlignRunCenterX);
			xmlElement.SetAttributeDouble("alignruncenter-y", AlignRunCenterY);

			// The job template and the variable manager are dereferenced without checks, so both
			// must be assigned before saving.
			xmlElement.AppendChild(m_JobTemplate.GetXmlElement(xmlDocument, ""));
			//RayCAM 3.1
			xmlElement.AppendChild(VariableManager.GetXmlElement(xmlDocument, ""));

			XmlElementPlus xmlElementSectioningPassesList = xmlDocument.CreateElement("SectioningPassesList", Version);
			// Passes are written in list order, and the loader adds them back in the same order.
			foreach (CLaserPass pass in SectioningPasses)
			{
				xmlElementSectioningPassesList.AppendChild(pass.GetXmlElement(xmlDocument, ""));
			}

			xmlElement.AppendChild(xmlElementSectioningPassesList);

			return xmlElement;
		}

		//=====================================================================
		// SetXmlElement
		//=====================================================================
		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
			xmlElement.VerifyVersion(Version);

			//RayCAM 3.1
			m_dAbsoluteX = xmlElement.GetAttributeDouble("absolute-x");
			m_dAbsoluteY = xmlElement.GetAttributeDouble("absolute-y");
			if (xmlElement.Version > 2)
				m_dScale = xmlElement.GetAttributeDouble("jobscale");
			if (xmlElement.Version > 4)
			{
				m_dAlignRunCenterX = xmlElement.GetAttributeDouble("alignruncenter-x");
				m_dAlignRunCenterY = xmlElement.GetAttributeDouble("alignruncenter-y");
			}
			// Must follow the base-first layout written by GetXmlElement, because the base reads
			// from FirstChild.
			base.SetXmlElement(xmlElement.FirstChild);
			if (xmlElement.Version >= 2)
				m_JobTemplate.SetXmlElement(xmlElement);

			// Recorded only after the base and job-template reads, so during those calls this
			// setting still holds whatever value it had before.
			Defaults.ProjectVersion = xmlElement.Version;

			//RayCAM 3.1
			m_VariableManager.SetXmlElement(xmlElement.SelectSingleNode("VariableManager"));

			if (xmlElement.Version >= 4)
			{
				// Clearing drops the constructor's default pass. If the list node is missing or
				// has no children, the project ends with no sectioning passes. Files before
				// version 4 skip this block and keep the existing list.
				SectioningPasses.Clear();
				XmlElementPlus xmlElementSectioningPassesList = xmlElement.SelectSingleNode("SectioningPassesList");

				if (xmlElementSectioningPassesList != null && xmlElementSectioningPassesList.HasChildNodes)
				{
					foreach (XmlElementPlus passesNode in xmlElementSectioningPassesList.ChildNodes)
					{
						CLaserPass pass = new CLaserPass();
						pass.SetXmlElement(passesNode);

						// When a global-colour pass has a NamedParam that GetByNamedParaIndexEx
						// cannot resolve, the pass is switched to the default index and refreshed
						// through CopyFormGlobalColor instead of keeping the unresolved index.
						if (pass.GlobalColor)
						{
							CLaserEx paramEx = NamedParams.GetByNamedParaIndexEx(pass.NamedParam);
							if (paramEx == null)
							{
								pass.NamedParam = NamedParams.GetDefaultIndex();
								pass.CopyFormGlobalColor();
							}
						}

						SectioningPasses.Add(pass);
					}
				}

			}
		}

		public override void ReadBaseXml(ref XmlTextReader XmlReader)
		{
			// Only forwards to the base reader. Unlike a layer, a project reads no trailing colour
			// element.
			base.ReadBaseXml(ref XmlReader);
		}
		public override bool IsProject()
		{
			return true;
		}

		public override bool IsSameCategory(CBase element)
		{
			// Matches only objects that report themselves as projects.
			return element.IsProject();
		}

	} // end of class CProject

} // end of namespace
