/*
 * Represents one marking pass that owns two lasers: a local one the user can edit, and a cached
 * copy of the named (global) parameter selected by the pass's index. Get returns the copy when
 * GlobalColor is set and the local laser otherwise, and both getters stamp the returned laser with
 * this pass so callers can find the pass again. The named copy is refreshed lazily, by comparing
 * it with CBase.NamedParams on each GetGlobal. Only the local laser and the pass attributes are
 * saved to XML, and Clone copies a pass by writing it to XML and reading it back.
 */
using System;
using Excel.Xml;


namespace TORMENEX
{
    public class CLaserPass : IXmlElementPlus
    {
		
		private string		m_zName;
		private int			m_nNamedParam;
		private EPassType	m_ePassType;
		private bool		m_bGlabalColor;
		private string		m_zVariableName;
		
		/// <summary>
		/// m_Laser holds the pass's own editable settings. m_LaserG is a snapshot of the named
		/// parameter and is replaced whenever that parameter changes.
		/// </summary>
		private CLaser		m_Laser				= null;
		private CLaser		m_LaserG			= null;
		
		public object	m_SurroundFill		= null;
		public CBase	m_Parent;
		
		/// <summary>
		/// Every constructor that increments the static count stores the value it had before
		/// incrementing, so passes are numbered 0, 1, 2 in order of creation.
		/// </summary>
		public int		myCount				= 0;
		public static int count				= 0;
		
        public CLaserPass()
        {
			myCount				= count++;
			m_zName				= "UnKnown";
			m_nNamedParam		= -1;
			m_zVariableName		= "";
			m_bGlabalColor		= true;
			m_Laser				= new CLaserEx();
			m_LaserG			= new CLaserEx();
			m_Laser.Name		= "LOCAL";
		}
		
		/// <summary>
		/// With isTwoZeroFile set, the local laser first takes the sibling's laser settings, so the
		/// sibling must be a CLaser or the cast throws.
		/// </summary>
		public CLaserPass(CBase objSibling, bool isTwoZeroFile)
		{
			myCount				= count++;
			m_zName				= "UnKnown";
			m_nNamedParam		= -1;
			m_zVariableName		= "";
			m_bGlabalColor		= true;
			m_Parent			= objSibling;
			m_Laser				= new CLaserEx(objSibling);
			
			if(isTwoZeroFile)
				((CLaserEx)m_Laser).SetParentProperties((CLaser)(object)objSibling);
			
			m_LaserG			= new CLaserEx();
			m_Laser.Name		= "LOCAL";
		}
		
		public CLaserPass(string zName, CLaserEx laser, int nNamedParaIdx)
        {
			m_zName				= zName;
			m_nNamedParam		= nNamedParaIdx;
			m_zVariableName		= "";
			m_bGlabalColor		= true;
			m_Laser				= laser;
			m_ePassType			= EPassType.Border;
			m_Laser.Name		= "LOCAL";
			m_Laser.AssociatedPass	= this;
			
			// Snapshots the named parameter at construction; GetGlobal replaces this snapshot once
			// the named parameter no longer matches it.
			m_LaserG			= ((CLaserEx)CBase.NamedParams.GetByNamedParaIndex ( m_nNamedParam )).Clone();
		}
		
        public CLaserPass(string zName, int nNamedParaIdx, EPassType eType, CBase objSibling)
        {
			myCount					= count++;
			m_zName					= zName;
			m_bGlabalColor			= true;
			m_zVariableName			= "";
			m_nNamedParam			= nNamedParaIdx;
			m_ePassType				= eType;

			m_Parent				= objSibling;
			m_Laser					= new CLaserEx(objSibling);
			m_Laser.AssociatedPass	= this;
			
			m_Laser.Name			= "LOCAL";
			
			m_LaserG				= ((CLaserEx)CBase.NamedParams.GetByNamedParaIndex ( m_nNamedParam )).Clone();
			// Only border passes have fill turned off. The Type setter and SetXmlElement apply the
			// same rule, so EnableFill stays tied to the pass type.
			m_Laser.EnableFill		= (m_ePassType != EPassType.Border);
        }

		public bool GlobalColor
		{
			get{ return m_bGlabalColor; }
			set{ m_bGlabalColor = value; }
		}

        public string VariableName
        {
			get{ return m_zVariableName; }
			set{ m_zVariableName = value; }
		}

        public string Name
        {
			get{ return m_zName; }
			set{ m_zName = value; }
		}

        public int NamedParam
        {
			get{ return m_nNamedParam; }
			set{ if(m_nNamedParam != value) 
				{
					m_nNamedParam = value; 
				}
			}
		}

        public EPassType Type
        {
			get{ return m_ePassType; }
			set{ m_ePassType = value; m_Laser.EnableFill = (m_ePassType != EPassType.Border); }
		}

        public CLaser GetLaserParam()
        {
			m_Laser.AssociatedPass = this;
			return m_Laser;
		}

		/// <summary>
		/// Marks the local laser as its own local counterpart before returning it, just as
		/// GetGlobal marks the global copy, so code holding either one can reach the editable
		/// settings through m_Local.
		/// </summary>
		public CLaser GetLocal()
		{
			m_Laser.m_Local			= m_Laser;
			m_Laser.AssociatedPass	= this;
			return m_Laser;
		}

		/// <summary>
		/// Clones the current named parameter again only when IsEqual finds a difference, so
		/// repeated calls return the same object while the named parameter is unchanged. The fill
		/// flag, the local link and the owning pass are then reset on every call.
		/// </summary>
		public CLaser GetGlobal()
		{
			CLaserEx laser			= CBase.NamedParams.GetByNamedParaIndex( m_nNamedParam );

			if(! ((CLaserEx)m_LaserG).IsEqual(laser))
				m_LaserG = laser.Clone();
			
			m_LaserG.EnableFill		= m_Laser.EnableFill;
			m_LaserG.m_Local		= m_Laser;
			m_LaserG.AssociatedPass	= this;
			
			return m_LaserG;
		}

		public CLaser Get()
		{
		    if (!m_bGlabalColor)
		        return GetLocal();

		    return GetGlobal ();
		}
		
        /// <summary>
        /// Overwrites the local laser's power, speed, beam, aperture, suppression, duty-cycle, GST
        /// and loop settings with those of the named parameter. Members not listed here, such as
        /// the layout and fill settings, keep their local values.
        /// </summary>
        public void CopyFormGlobalColor()
        {
			CLaser LaserClr				= CBase.NamedParams.GetByNamedParaIndex( m_nNamedParam );

			m_Laser.Current.Copy		( LaserClr.Current );
			m_Laser.QSwitch.Copy		( LaserClr.QSwitch );
			m_Laser.Speed.Copy			( LaserClr.Speed );
			m_Laser.SkipSpeed.Copy		( LaserClr.SkipSpeed );
			m_Laser.BeamMode			= LaserClr.BeamMode;
			m_Laser.Aperture			= LaserClr.Aperture;
			m_Laser.CWSuppress			= LaserClr.CWSuppress;
			m_Laser.DutyCycle.Copy		( LaserClr.DutyCycle );
			m_Laser.GST0.Copy			( LaserClr.GST0 );
			m_Laser.GST2.Copy			( LaserClr.GST2 );
			m_Laser.GST3.Copy			( LaserClr.GST3 );
			m_Laser.GST4.Copy			( LaserClr.GST4 );
			m_Laser.GST5.Copy			( LaserClr.GST5 );
			m_Laser.GST6.Copy			( LaserClr.GST6 );
			m_Laser.GST7.Copy			( LaserClr.GST7 );
			m_Laser.GST8.Copy			( LaserClr.GST8 );
			m_Laser.LoopCount.Copy		( LaserClr.LoopCount );
		}
		
		/// <summary>
		/// Replaces the local laser with a fresh one attached to the sibling, and makes the global
		/// copy a clone of that fresh laser instead of a snapshot of a named parameter.
		/// </summary>
		public void ConvertfromOldFile(CBase objSibling)
		{
			m_Laser						= new CLaserEx(objSibling);
			m_Laser.AssociatedPass		= this;
			m_Laser.Name				= "LOCAL";
			m_LaserG					= ((CLaserEx)m_Laser).Clone();
		}
		
		/// <summary>
		/// Returns true when no named parameter is found or when any listed member differs under
		/// its type's != operator.
		/// </summary>
		public bool HasChanged()
		{
			CLaser LaserColor	= CBase.NamedParams.GetByNamedParaIndex( m_nNamedParam );

		    return LaserColor == null || m_Laser.Current != LaserColor.Current || m_Laser.QSwitch != LaserColor.QSwitch ||
		        m_Laser.Speed != LaserColor.Speed || m_Laser.SkipSpeed != LaserColor.SkipSpeed ||
		        m_Laser.BeamMode != LaserColor.BeamMode || m_Laser.Aperture != LaserColor.Aperture ||
		        m_Laser.CWSuppress != LaserColor.CWSuppress || m_Laser.GST0 != LaserColor.GST0 ||
		        m_Laser.GST2 != LaserColor.GST2 || m_Laser.GST3 != LaserColor.GST3 || m_Laser.GST4 != LaserColor.GST4 ||
		        m_Laser.GST5 != LaserColor.GST5 || m_Laser.GST6 != LaserColor.GST6 || m_Laser.GST7 != LaserColor.GST7 ||
		        m_Laser.GST8 != LaserColor.GST8;
		}
		
		static int	Version		= 2;

        public virtual XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
			XmlElementPlus 	xmlElement 		= xmlDocument.CreateElement	( "LaserPass", Version ); 	
			xmlElement.SetAttributeString	( "Name",				m_zName );
			xmlElement.SetAttributeInt		( "NamedParameterIndex",m_nNamedParam);
			xmlElement.SetAttributeEnum		( "PassType", 			m_ePassType);
			xmlElement.SetAttributeBool		( "IsGlobalColor", 		m_bGlabalColor);
			xmlElement.SetAttributeString	( "VariableName",		m_zVariableName);
			xmlElement.AppendChild			( m_Laser.GetXmlElement( xmlDocument, "") );
			
			return xmlElement;
		}
		
        /// <summary>
        /// Loads into the existing local laser rather than creating a new one. VariableName is read
        /// only from version 2 on, so older elements keep the empty default. EnableFill is
        /// recomputed at the end because the pass type may have changed.
        /// </summary>
        public virtual void SetXmlElement(XmlElementPlus xmlElement)
        {
			m_zName 					= xmlElement.GetAttributeString	( "Name" );
			m_nNamedParam				= xmlElement.GetAttributeInt	( "NamedParameterIndex");
			m_ePassType					= (EPassType)xmlElement.GetAttributeEnum( "PassType",
																					  m_ePassType.GetType(),
																					  m_ePassType.ToString() );
			m_bGlabalColor				= xmlElement.GetAttributeBool	( "IsGlobalColor" );
			
			if(xmlElement.Version >= 2)
				m_zVariableName			= xmlElement.GetAttributeString	( "VariableName" );
				
			m_Laser.SetXmlElement		( xmlElement.SelectSingleNode("LaserEx") );
			m_Laser.EnableFill			= (m_ePassType != EPassType.Border);
		}
		
		/// <summary>
		/// The copy is made through the XML layout, so it gets exactly what GetXmlElement writes:
		/// the pass attributes and the local laser. Its parent, its fill object and its global copy
		/// are not carried over and start from the defaults of the parameterless constructor.
		/// </summary>
		public CLaserPass Clone()
		{
			CLaserPass		pass			= new CLaserPass();
			XmlDataDocumentPlus xmlDoc		= new XmlDataDocumentPlus();
			xmlDoc.AppendChild			( GetXmlElement(xmlDoc, "") );
			pass.SetXmlElement			( xmlDoc.FirstChild );
			return pass;
		}
    }
}
