/*
 * Holds one set of laser process parameters, adding process-list metadata (item type, object type,
 * item name) to the CLaser base and a sibling link that stands in for the laser's own parent when
 * building its address and finding the top of its hierarchy. Parameters move between lasers in
 * three ways: SetParentProperties copies from any CLaser, Clone snapshots a named parameter, and
 * IsEqual decides whether such a snapshot is stale. GetCycleTime packs each pass's values into an
 * array for the base cycle-time delegate and sums the results. GetXmlElement writes a version-4
 * "LaserEx" element, and SetXmlElement reads the same layout, checking the element version before
 * reading newer parts.
 */
using Excel.Xml;
using System;

using System.Drawing;

namespace TORMENEX
{
	[Serializable]
	public class CLaserEx : CLaser
	{
		/// <summary>
		/// Process-list metadata that has no effect on the laser settings; it is None or empty
		/// until assigned, and it round-trips through the lstitemtype, proparaobjtype and name
		/// attributes.
		/// </summary>
		private EProParaItemType		proLstItemType		=  EProParaItemType.None;
		private EProParaObjType			proParaObjType		=  EProParaObjType.None;
		private string					lstItemName			= "";
		
		/// <summary>
		/// The object this laser is attached to. GetTopLevelParent and Address start from it
		/// instead of GetParent(), so a laser built with the parameterless constructor has an empty
		/// Address and a null top-level parent.
		/// </summary>
		public	CBase					m_sibling			= null;
		
		public CLaserEx()
		{
		}
		
		public CLaserEx(CBase b)
		{
			m_sibling			= b;
		}

		/// <summary>
		/// Copies layout, material, beam settings, override flags and parameter members from
		/// another CLaser, as CLaserPass does for a pass loaded with isTwoZeroFile set. Members
		/// such as Speed and GST0 are assigned directly rather than through SetValue, so whether
		/// this laser then shares those objects with the source depends on whether their types are
		/// reference types.
		/// </summary>
		public void	SetParentProperties(CLaser laser)
		{
			Rows				= laser.Rows;
			Columns				= laser.Columns;
			
			RowDistance			= laser.RowDistance;
			ColumnDistance		= laser.ColumnDistance;
			ShowCycleTime		= laser.ShowCycleTime;
			Material			= laser.Material;
			CWSuppress			= laser.CWSuppress;
			Aperture			= laser.Aperture;
			BeamMode			= laser.BeamMode;
			m_bBeamMoveOverride	= laser.m_bBeamMoveOverride ;
			m_bCWSuppressOverride = laser.m_bCWSuppressOverride;
			m_bApertureOverride = laser.m_bApertureOverride;			
			Speed				= laser.Speed;
			Current				= laser.Current;
			QSwitch				= laser.QSwitch;
			BeamEndX			= laser.BeamEndX;
			LineWidth			= laser.LineWidth;
			NumberOfRepetition	= laser.NumberOfRepetition;
			SkipSpeed			= laser.SkipSpeed;
			QSync				= laser.QSync;
			DutyCycle			= laser.DutyCycle;
			GST0				= laser.GST0;
			GST1				= laser.GST1;
			GST2				= laser.GST2;
			GST3				= laser.GST3;
			GST4				= laser.GST4;
			GST5				= laser.GST5;
			GST6				= laser.GST6;
			GST7				= laser.GST7;
			GST8				= laser.GST8;
			LoopCount			= laser.LoopCount;
		}

		/// <summary>
		/// Builds a new CLaserEx with the same named index, color name, visual color and
		/// description, then writes the parameter values into the new object's own members through
		/// SetValue or Value instead of assigning the members themselves. The copy has no sibling
		/// and default process-list metadata. CLaserPass keeps such a copy as its global laser.
		/// </summary>
		public CLaserEx	Clone()
		{
		    var newClaser = new CLaserEx {NamedParaIndex = NamedParaIndex, ColorName = ColorName, VisualColor = VisualColor, Description = Description};

		    newClaser.Current.SetValue(Current.Value );
		    newClaser.QSwitch.SetValue(QSwitch.Value );
		    newClaser.DutyCycle.SetValue(DutyCycle.Value );
		    newClaser.CWSuppress = CWSuppress;
		    newClaser.Aperture = Aperture;
		    newClaser.Speed.SetValue(Speed.Value );
		    newClaser.SkipSpeed.SetValue(SkipSpeed.Value );
		    newClaser.NumberOfRepetition.Value = NumberOfRepetition.Value;
		    newClaser.GST0.SetValue(GST0.Value );
		    newClaser.GST2.SetValue(GST2.Value );
		    newClaser.GST3.SetValue(GST3.Value );
		    newClaser.GST4.SetValue(GST4.Value );
		    newClaser.GST5.SetValue(GST5.Value );
		    newClaser.GST6.SetValue(GST6.Value );
		    newClaser.GST7.SetValue(GST7.Value );
		    newClaser.GST8.SetValue(GST8.Value );
		    newClaser.LoopCount.Value = LoopCount.Value;
		    newClaser.BeamMode = BeamMode;
		    return newClaser;
		}
		
		/// <summary>
		/// Compares the same members that Clone copies and returns false at the first difference.
		/// CLaserPass.GetGlobal uses it to decide whether its cached copy must be cloned again. A
		/// null argument throws NullReferenceException.
		/// </summary>
		public bool IsEqual(CLaserEx laser)
		{
			if(	laser.NamedParaIndex		!= NamedParaIndex	||
				laser.ColorName				!= ColorName		||
				laser.VisualColor			!= VisualColor		||
				laser.Description			!= Description		||
				
				laser.Current.Value			!= Current.Value	||
				laser.QSwitch.Value			!= QSwitch.Value	||
				laser.DutyCycle.Value		!= DutyCycle.Value	||
				
				laser.CWSuppress			!= CWSuppress	    ||
				laser.Aperture				!= Aperture			||
				
				laser.Speed.Value			!= Speed.Value		||
				laser.SkipSpeed.Value		!= SkipSpeed.Value	||
				
				laser.NumberOfRepetition.Value != NumberOfRepetition.Value ||
				
				laser.GST0.Value					!= GST0.Value ||
				laser.GST2.Value					!= GST2.Value ||
				laser.GST3.Value					!= GST3.Value ||
				laser.GST4.Value					!= GST4.Value ||
				laser.GST5.Value					!= GST5.Value ||
				laser.GST6.Value					!= GST6.Value ||
				laser.GST7.Value					!= GST7.Value ||
				laser.GST8.Value					!= GST8.Value ||
				laser.LoopCount.Value				!= LoopCount.Value ||
				laser.NumberOfRepetition.Value		!= NumberOfRepetition.Value ||
				laser.BeamMode						!= BeamMode )
				return false;
			
			return true;
		}
		
		public EProParaItemType		ProcessListItemType
		{
			get{ return proLstItemType; }
			set{ proLstItemType = value; }
		}
		
		public EProParaObjType		ProcessParaObjType
		{
			get{ return proParaObjType; }
			set{ proParaObjType = value; }
		}
		
		/// <summary>
		/// Starts at m_sibling and climbs GetParent() until it reaches an object without a parent,
		/// then returns that object. It returns null when m_sibling is null.
		/// </summary>
		public override CBase	GetTopLevelParent()
		{
			CBase			b		= m_sibling;

			while(b!= null)
			{
				if(b.GetParent() != null)
				b				= b.GetParent();
				else
					return b;	
			}
			
			return b;
		}
		
		/// <summary>
		/// Skips one level when the sibling has a parent: with a parent address of "L1" and Name
		/// "LOCAL" the result is "L1.LOCAL", whatever the sibling's own address is. Without a
		/// parent, the sibling's address is used, and without a sibling the result is empty.
		/// </summary>
		public override		string	Address 
		{ 
			get{ if(m_sibling != null) 
				 { 
					if(m_sibling.GetParent() != null)
						return m_sibling.GetParent().Address + "." + Name;
					else
						return m_sibling.Address + "." + Name;
				 } 
				 else
				 	return ""; 
			   }
		}
		
		public string	ItemName
		{
			get{ return lstItemName ; }
			set{ lstItemName = value ; }
		}
		
		/// <summary>
		/// Constant overrides: this laser always reports image 0 and no indent, whatever its
		/// position in the tree.
		/// </summary>
		public override int ImageIndex
		{
			get { return 0; }
		}

		public override string Indent
		{
			get { return ""; }
		}
		
		/// <summary>
		/// Returns 0 when no cycle-time delegate is set. Otherwise it calls the delegate once per
		/// pass and adds up the results, so three passes returning 1.5, 2.0 and 0.5 give 4.0.
		/// </summary>
		public override double
			GetCycleTime(ref PointF LastPoint, CLaser preObject, double[] dTemp)
		{
			if(m_delGetCycleTime != null)
			{
				int			i, idx				= Passes.Count;

				// Fixed layout the delegate reads: indexes 0 to 8 hold GST0 to GST8, 9 holds Speed
				// and 10 holds SkipSpeed. The same array is overwritten for every pass, so the
				// delegate sees only the current pass's values.
				double[]	paTemp 				= new double[11];
				double		dCycleTime 			= 0;
				CLaser		objLaser 			= null;
				// The parent must be a CLayer. Any other parent type throws InvalidCastException,
				// and a null parent throws when HasProcessParameter is read.
				CLayer		objParentLayer 		= (CLayer)GetParent();
				CLaserEx	cLaser;

				// When the layer carries process parameters and no previous object is given, the
				// layer's passes are used in place of this laser's own passes. In every other case
				// this laser's passes are used.
				if (objParentLayer.HasProcessParameter)
				{
					if(preObject == null)
						idx						= objParentLayer.Passes.Count; 
					else
						idx						= Passes.Count;
					
					for(i=0; i < idx; i++ )
					{
						if(preObject==null)
							objLaser	= ((CLaserPass)objParentLayer.Passes[i]).Get();
						else
							objLaser	= ((CLaserPass)Passes[i]).Get();
						
						// Each pass must be a CLaserPass whose Get() returns a CLaserEx; anything
						// else throws here.
						cLaser				= (CLaserEx)objLaser;

						paTemp[0]			= cLaser.GST0.Value;
						paTemp[1]			= cLaser.GST1.Value;
						paTemp[2]			= cLaser.GST2.Value;
						paTemp[3]			= cLaser.GST3.Value;
						paTemp[4]			= cLaser.GST4.Value;
						paTemp[5]			= cLaser.GST5.Value;
						paTemp[6]			= cLaser.GST6.Value;
						paTemp[7]			= cLaser.GST7.Value;
						paTemp[8]			= cLaser.GST8.Value;
						paTemp[9]			= cLaser.Speed.Value;
						paTemp[10]			= cLaser.SkipSpeed.Value ;

						// LastPoint is passed by reference, so each call can start from the point
						// the previous pass left.
						dCycleTime			= dCycleTime + m_delGetCycleTime(ref LastPoint, preObject, paTemp);
					}
				}
				else
				{
					idx						= Passes.Count; 
					for(i=0; i <idx ; i ++ )
					{
						objLaser			= ((CLaserPass)Passes[i] ).Get();
												
						cLaser				= (CLaserEx)objLaser;
						paTemp[0]		= cLaser.GST0.Value ;
						paTemp[1]		= cLaser.GST1.Value ;
						paTemp[2]		= cLaser.GST2.Value ;
						paTemp[3]		= cLaser.GST3.Value ;
						paTemp[4]		= cLaser.GST4.Value ;
						paTemp[5]		= cLaser.GST5.Value ;
						paTemp[6]		= cLaser.GST6.Value ;
						paTemp[7]		= cLaser.GST7.Value ;
						paTemp[8]		= cLaser.GST8.Value ;
						paTemp[9]		= cLaser.Speed.Value ;
						paTemp[10]		= cLaser.SkipSpeed.Value ;
						
						dCycleTime			= dCycleTime + m_delGetCycleTime(ref LastPoint, preObject, paTemp);
					}
				}
				return dCycleTime;
			}
			else
				return 0;
		}

		/// <summary>
		/// Written on every element, and read back in SetXmlElement to decide which optional parts
		/// to expect.
		/// </summary>
		static int Version = 4;
		public override	XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement 	= xmlDocument.CreateElement("LaserEx", Version); 	
			xmlElement.SetAttributeString	( "name",				lstItemName );
			xmlElement.SetAttributeEnum		( "lstitemtype",		(Enum)proLstItemType );
			xmlElement.SetAttributeEnum		( "proparaobjtype",		(Enum)proParaObjType );
			xmlElement.SetAttributeInt		( "rows",				Rows);
			xmlElement.SetAttributeInt		( "columns",			Columns);
			xmlElement.SetAttributeDouble	( "rowspace",			RowDistance);
			xmlElement.SetAttributeDouble	( "columnspace",		ColumnDistance);
			xmlElement.SetAttributeBool		( "showcycletime",		ShowCycleTime);
			xmlElement.SetAttributeString	( "material",			Material);
			xmlElement.SetAttributeBool		( "cwsuppres",			CWSuppress);
			xmlElement.SetAttributeEnum		( "aperture",			Aperture);
			xmlElement.SetAttributeEnum		( "BeamMode",			BeamMode);
			xmlElement.SetAttributeBool		( "BeamModeOverride",	m_bBeamMoveOverride);
			xmlElement.SetAttributeBool		( "CWSupressOverride", m_bCWSuppressOverride);
			xmlElement.SetAttributeBool		( "ApertureOverride", m_bApertureOverride);
			xmlElement.AppendChild			( Speed.GetXmlElement(xmlDocument,		"Speed"));
			xmlElement.AppendChild			( Current.GetXmlElement(xmlDocument,	"Current"));
			xmlElement.AppendChild			( QSwitch.GetXmlElement(xmlDocument,	"QSwitch"));
			xmlElement.AppendChild			( BeamEndX.GetXmlElement(xmlDocument,	"BeamEndX"));
			xmlElement.AppendChild			( BeamEndY.GetXmlElement(xmlDocument,	"BeamEndY"));
			xmlElement.AppendChild			( LineWidth.GetXmlElement(xmlDocument,	"LineWidth"));
			xmlElement.AppendChild			( NumberOfRepetition.GetXmlElement(xmlDocument,	"NumberOfRepetition"));
			xmlElement.AppendChild			( SkipSpeed.GetXmlElement(xmlDocument,		"SkipSpeed"));
			xmlElement.AppendChild			( QSync.GetXmlElement(xmlDocument,			"QSync"));
			xmlElement.AppendChild			( DutyCycle.GetXmlElement(xmlDocument,		"DutyCycle"));
			xmlElement.AppendChild			( LoopCount.GetXmlElement(xmlDocument,		"LoopCount"));
			// The GST values go under their own "GSTS" child, which carries its own version of 1,
			// separate from the "LaserEx" version.
			XmlElementPlus xmlGST			= xmlDocument.CreateElement("GSTS", 1); 	

			xmlGST.AppendChild				( GST0.GetXmlElement(xmlDocument,	"GST0"));
			xmlGST.AppendChild				( GST1.GetXmlElement(xmlDocument,	"GST1"));
			xmlGST.AppendChild				( GST2.GetXmlElement(xmlDocument,	"GST2"));
			xmlGST.AppendChild				( GST3.GetXmlElement(xmlDocument,	"GST3"));
			xmlGST.AppendChild				( GST4.GetXmlElement(xmlDocument,	"GST4"));
			xmlGST.AppendChild				( GST5.GetXmlElement(xmlDocument,	"GST5"));
			xmlGST.AppendChild				( GST6.GetXmlElement(xmlDocument,	"GST6"));
			xmlGST.AppendChild				( GST7.GetXmlElement(xmlDocument,	"GST7"));
			xmlGST.AppendChild				( GST8.GetXmlElement(xmlDocument,	"GST8"));
			xmlElement.AppendChild			( xmlGST );

			// The fill settings go into a "FillParameters" child. Elements older than version 2 do
			// not have it, which is why SetXmlElement checks the version before reading it.
			XmlElementPlus xmlFill			= xmlDocument.CreateElement("FillParameters", 1); 
			xmlFill.SetAttributeEnum( "fillstyle", FillStylle );
			xmlFill.SetAttributeDouble( "hatchangle", HatchAngle );
			xmlFill.SetAttributeEnum( "offsetcornerstyle", OffsetCornerStyle );
			xmlFill.SetAttributeBool( "innerborder", InnerBorder );
			xmlFill.SetAttributeDouble( "linegap", LineGap);
			xmlFill.SetAttributeDouble( "bordergap", BorderGap);

			xmlElement.AppendChild( xmlFill );
			
			return xmlElement;
		}
		
		/// <summary>
		/// Reads the layout written by GetXmlElement: first the attributes, then the named
		/// parameter children, then the GSTS and FillParameters children. Parts missing from older
		/// versions are not read and keep their current values.
		/// </summary>
		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
			lstItemName				= xmlElement.GetAttributeString	( "name" );
			proLstItemType			= (EProParaItemType)xmlElement.GetAttributeEnum	( "lstitemtype",	
																	proLstItemType.GetType(),
																	proLstItemType.ToString());
			proParaObjType			= (EProParaObjType)xmlElement.GetAttributeEnum	( "proparaobjtype",	
																	proParaObjType.GetType(),
																	proParaObjType.ToString());
			Rows					= xmlElement.GetAttributeInt	( "rows" );
			Columns					= xmlElement.GetAttributeInt	( "columns" );
			
			RowDistance				= xmlElement.GetAttributeDouble	( "rowspace" );
			ColumnDistance			= xmlElement.GetAttributeDouble	( "columnspace" );
			
			ShowCycleTime			= xmlElement.GetAttributeBool	( "showcycletime" );
			Material				= xmlElement.GetAttributeString	( "material" );
			
			CWSuppress				= xmlElement.GetAttributeBool( "cwsuppres" );
			Aperture				= (EAperture)xmlElement.GetAttributeEnum ( "aperture",
																	Aperture.GetType(),
																	Aperture.ToString());
																	
			BeamMode				= (EBeamMode)xmlElement.GetAttributeEnum ( "BeamMode",
																	typeof(EBeamMode),
																	BeamMode.ToString());
			BeamMode				= (EBeamMode)xmlElement.GetAttributeEnum	( "BeamMode",
																	BeamMode.GetType(),
																	BeamMode.ToString());

			m_bBeamMoveOverride		= xmlElement.GetAttributeBool	( "BeamModeOverride" );
			m_bCWSuppressOverride	= xmlElement.GetAttributeBool	( "CWSupressOverride");
			m_bApertureOverride		= xmlElement.GetAttributeBool	( "ApertureOverride" );
			Speed.SetXmlElement					(xmlElement.SelectSingleNode("Speed"));
			Current.SetXmlElement				(xmlElement.SelectSingleNode("Current"));
			QSwitch.SetXmlElement				(xmlElement.SelectSingleNode("QSwitch"));
			BeamEndX.SetXmlElement				(xmlElement.SelectSingleNode("BeamEndX"));
			BeamEndY.SetXmlElement				(xmlElement.SelectSingleNode("BeamEndY"));
			LineWidth.SetXmlElement				(xmlElement.SelectSingleNode("LineWidth"));
			NumberOfRepetition.SetXmlElement	(xmlElement.SelectSingleNode("NumberOfRepetition"));
			SkipSpeed.SetXmlElement				(xmlElement.SelectSingleNode("SkipSpeed"));
			QSync.SetXmlElement					(xmlElement.SelectSingleNode("QSync"));
			DutyCycle.SetXmlElement				(xmlElement.SelectSingleNode("DutyCycle"));
			
			// Elements below version 3 carry no LoopCount, so a version-2 file leaves LoopCount at
			// the value it had before the load.
			if(xmlElement.Version >= 3)
			{
				LoopCount.SetXmlElement				(xmlElement.SelectSingleNode("LoopCount"));
			}

			// The GSTS child is read without a version check.
			XmlElementPlus xmlGST			= xmlElement.SelectSingleNode( "GSTS" );

			GST0.SetXmlElement				(xmlGST.SelectSingleNode("GST0"));
			GST1.SetXmlElement				(xmlGST.SelectSingleNode("GST1"));
			GST2.SetXmlElement				(xmlGST.SelectSingleNode("GST2"));
			GST3.SetXmlElement				(xmlGST.SelectSingleNode("GST3"));
			GST4.SetXmlElement				(xmlGST.SelectSingleNode("GST4"));
			GST5.SetXmlElement				(xmlGST.SelectSingleNode("GST5"));
			GST6.SetXmlElement				(xmlGST.SelectSingleNode("GST6"));
			GST7.SetXmlElement				(xmlGST.SelectSingleNode("GST7"));
			GST8.SetXmlElement				(xmlGST.SelectSingleNode("GST8"));

			// The fill block exists from version 2. The corner style and inner border were added
			// at version 4, hence the stricter check below: a version-3 element sets the fill
			// style, angle and gaps but keeps the existing corner style and inner-border flag.
			if(xmlElement.Version >= 2)
			{
				XmlElementPlus xmlFill			= xmlElement.SelectSingleNode	("FillParameters");
				FillStylle						= (EFillStyle)xmlFill.GetAttributeEnum("fillstyle",
																						FillStylle.GetType(),
																						FillStylle.ToString());
				HatchAngle						= xmlFill.GetAttributeDouble( "hatchangle" );
				LineGap							= xmlFill.GetAttributeDouble( "linegap" );
				BorderGap						= xmlFill.GetAttributeDouble( "bordergap" );

				if (xmlElement.Version > 3)
				{
					OffsetCornerStyle			= (EOFFSETCORNERSTYLE)xmlFill.GetAttributeEnum("offsetcornerstyle",
																						OffsetCornerStyle.GetType(),
																						OffsetCornerStyle.ToString());
					InnerBorder					= xmlFill.GetAttributeBool( "innerborder" );
				}
			}
		}
	}
}
