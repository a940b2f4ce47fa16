/*
 * Abstract tree node that keeps two flags, a process-parameter flag and a surround-fill flag, and
 * exposes its children through Elements, which subclasses supply. Saving wraps the base class's
 * XML inside a "Layer" element that carries the two flags as attributes. Loading reads the flags
 * according to the stored version and then passes the nested child to the base class. A second
 * load path reads the base data and then a trailing colour string.
 */
using System;
using System.Collections;
using System.Xml;
using Excel.Xml;

namespace TORMENEX
{
	//=========================================================================
	// CLayer
	//=========================================================================
	public abstract class CLayer : CVisual
	{
		/// <summary>
		/// Stored in each saved Layer element. SetXmlElement compares the stored number against 2,
		/// and only versions above 2 carry the SurroundFill attribute, so a new attribute needs a
		/// matching read branch.
		/// </summary>
		static int Version = 3;
        /// <summary>
        /// New objects start with true, but loading a version 1 element forces it to false, so old
        /// files come back without process parameters.
        /// </summary>
        private bool m_bHasProcessPara;
		private bool m_bSurroundFill; // 是否包围填充
		//=========================================================================
		// CLayer
		//=========================================================================	
		public CLayer()
		{
			m_bEnabledOverride = true;
			m_eObjType = EObjectType.CLayer;

			Name = "Group";
			ShowCycleTime = true;
			m_bHasProcessPara = true;
			m_bSurroundFill = false;
		}

		#region Legacy code for upgrading
		public bool HasProcessParameter
		{
			get { return m_bHasProcessPara; }
			set	{ m_bHasProcessPara = value; }
		}
		#endregion

		/// <summary>
		/// Returns null here, and Children forwards this value unchanged, so a subclass must
		/// override Elements for the layer to expose any children.
		/// </summary>
		public virtual ArrayList Elements { get { return null; } }

		//=========================================================================
		// Children
		//=========================================================================
		public override ArrayList Children { get { return Elements; } }

		//=========================================================================
		// Indent
		//=========================================================================
		public override string Indent { get { return "     "; } }

		//=========================================================================
		// ImageIndex
		//=========================================================================
		public override int ImageIndex { get { return 0; } }

		//=========================================================================
		// GetXmlElement
		//=========================================================================
		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
            // The flags are attributes of this wrapper. The base class's state is nested as its
            // only child, which SetXmlElement later reaches through FirstChild.
            XmlElementPlus xmlElement = xmlDocument.CreateElement("Layer", Version);
            xmlElement.SetAttributeBool("HasProcessPara", m_bHasProcessPara);
			xmlElement.SetAttributeBool("SurroundFill", m_bSurroundFill);
            xmlElement.AppendChild(base.GetXmlElement(xmlDocument, ""));

			return xmlElement;
		}

		//=========================================================================
		// SetXmlElement
		//=========================================================================
		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
            // Traced by version: version 1 forces HasProcessPara to false and leaves SurroundFill
            // at its current value (false from the constructor). Version 2 reads only
            // HasProcessPara. Version 3 and above read both flags.
            if (xmlElement.Version >= 2)
                m_bHasProcessPara = xmlElement.GetAttributeBool("HasProcessPara");
			if (xmlElement.Version > 2)m_bSurroundFill = xmlElement.GetAttributeBool("SurroundFill");
            if (xmlElement.Version < 2)
                m_bHasProcessPara = false;
            // Relies on the base element being the first child, which is where GetXmlElement puts
            // it.
            base.SetXmlElement(xmlElement.FirstChild);
		}
		public override void ReadBaseXml(ref XmlTextReader XmlReader)
		{
			base.ReadBaseXml(ref XmlReader);
			// The element after the base data is a comma-separated alpha, red, green, blue string.
			// For example, "255,0,128,0" gives an opaque colour with green 128. Fewer than four
			// parts, or non-numeric text, makes the parsing below throw.
			string strColor = XmlReader.ReadElementString();
			string[] data = strColor.Split(',');
			Color = System.Drawing.Color.FromArgb(int.Parse(data[0]), int.Parse(data[1]), int.Parse(data[2]), int.Parse(data[3]));
		}
		//=========================================================================
		// IsLayer
		//=========================================================================
		public override bool IsLayer()
		{
			return true;
		}
		//=========================================================================
		// SurroundFill
		//=========================================================================
		public bool SurroundFill
		{
			get { return m_bSurroundFill; }
			set { m_bSurroundFill = value; }
		}// 是否为包围填充

		//=========================================================================
		// IsSameCategory
		//=========================================================================
		public override bool IsSameCategory(CBase element)
		{
			// Any object that reports itself as a layer counts as the same category, whatever its
			// subclass or flag values.
			return element.IsLayer();
		}

	} // end of class CLayer
} // end of namespace
