/*
 * Holds the laser marking parameters (the GST values, current and Q-switch with their limits,
 * speeds, duty cycle, aperture and filling settings) and serializes them under the name passed to
 * setRoot. WriteXml writes each field as text with its default ToString. ReadXml loads the reader
 * into the base document and reads each tag back, replacing a field only when its tag is present.
 * Setting QSwitch also sets DutyCycle, and FillingLineGap rejects values that are not above zero,
 * but ReadXml writes the fields directly, so neither rule applies on load. Two StringConverter
 * classes supply property-grid drop-down lists: fixed lens sizes formatted for the thread culture,
 * and user output names taken from Defaults.m_UserIO.
 */
using System;
using System.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for CMarkingParameters.
	/// </summary>
	public class CMarkingParameters : CBaseProperty
	{
		//Constants
		private const string GST_0 = "GST0";
		/// <summary>
		/// Element names shared by WriteXml and ReadXml. Renaming one means files written with the
		/// old name no longer restore that value.
		/// </summary>
		private const string GST_2 = "GST2";
		private const string GST_3 = "GST3";
		private const string GST_4 = "GST4";
		private const string GST_5 = "GST5";
		private const string GST_6 = "GST6";
		private const string GST_7 = "GST7";
		private const string GST_8 = "GST8";
		private const string CURRENT = "Current";
		private const string SPEED = "Speed";
		private const string Q_SWITCH = "QSwitch";
		private const string SKIP_SPEED = "SkipSpeed";
		private const string Q_SYNC = "QSync";
		private const string DUTY_CYCLE = "DutyCycle";
		private const string CW_SUPPRESS = "CwSuppress";
		private const string APERTURE = "Aperture";
		private const string MAX_CURRENT = "MAX_CURRENT";
		private const string MIN_CURRENT = "MIN_CURRENT";
		private const string MAX_QSWITCH = "MAX_QSWITCH";
		private const string MIN_QSWITCH = "MIN_QSWITCH";
		private const string FILLANGLE = "FILL_ANGLE";
		private const string FILL_BORDER_GAP = "FILL_BORDER_GAP";
		private const string FILL_LINE_GAP = "FILL_LINE_GAP";
		
		//Data declaration
		private double m_gst0;
		private double m_gst2;
		private double m_gst3;
		private double m_gst4;
		private double m_gst5;
		private double m_gst6;
		private double m_gst7;
		private double m_gst8;
		private double m_current;
		private double m_speed;
		private double m_Qswitch;
		private double m_SkipSpeed;
		private double m_QSync;
		private double m_DutyCycle;
		/// <summary>
		/// Not set by the constructor, so it starts false. m_QSync, m_Aperture, m_FillAngle and
		/// m_FillBorderGap likewise start at their type's zero value.
		/// </summary>
		private bool m_CwSuppres;
		private EAperture m_Aperture;
		/// <summary>
		/// The limits are only stored and serialized. The Current and QSwitch setters do not
		/// consult them.
		/// </summary>
		private double m_currentMax;
		private double m_currentMin;
		private double m_QswitchMax;
		private double m_QswitchMin;
		/// <summary>
		/// The two value types, m_nQualityIndex and m_nMaterialSensitivity are never written or
		/// read by the XML methods. After a load they keep whatever the object already held, which
		/// is the constructor values by default.
		/// </summary>
		EValueType m_CurrentType;
		EValueType m_QsType;
		private int m_nQualityIndex;
		private int m_nMaterialSensitivity;
		private double m_FillAngle;
		private double m_FillBorderGap;
		/// <summary>
		/// The constructor does not override this initializer, so a new object starts with a line
		/// gap of 0.01.
		/// </summary>
		private double m_FillLineGap = 0.01;
		
		public CMarkingParameters()
		{
			m_gst0 = 100.0d;
			m_gst2 = 100.0d;
			m_gst3 = 100.0d;
			m_gst4 = 100.0d;
			m_gst5 = 100.0d;
			m_gst6 = 100.0d;
			m_gst7 = 100.0d;
			m_gst8 = 0.0d;
			m_current = 12.0d;
			m_speed = 12.0d;
			m_Qswitch = 5.0d;
			m_SkipSpeed = 100.0d;
			m_DutyCycle = 5.0d;
			m_currentMax = 40.0d;
			m_currentMin = 5.0d;
			m_QswitchMax = 64.0d;
			m_QswitchMin = 0.0d;
			m_CurrentType = EValueType.Absolute;
			m_QsType = EValueType.Absolute;
			m_nQualityIndex = 5;
			m_nMaterialSensitivity = 0;
			setRoot("LASER");	
		}

		#region GST 0-8 properties  Hidden from customer
		/// <summary>
		/// Browsable(false) hides each GST value from the property grid, but all of them are still
		/// saved and loaded.
		/// </summary>
		[CBasePropertyAttribute("GST0","GST0Description"),System.ComponentModel.Browsable(false)]		
		[CBasePropertyCategory ( "GSTCategory" )]	
		public double GST0
		{
			get 
			{
				return m_gst0;
			}
			set 
			{
				m_gst0 = value;
			}
		}
 		
		[CBasePropertyAttribute("GST2","GST2Description"),System.ComponentModel.Browsable(false)]  
		[CBasePropertyCategory ( "GSTCategory" )]
		public double GST2
		{
			get 
			{
				return m_gst2;
			}
			set 
			{
				m_gst2 = value;
			}
		}

		[CBasePropertyAttribute("GST3","GST3Description"),System.ComponentModel.Browsable(false)] 
		[CBasePropertyCategory ( "GSTCategory" )]
		public double GST3
		{
			get 
			{
				return m_gst3;
			}
			set 
			{
				m_gst3 = value;
			}
		}

		[CBasePropertyAttribute("GST4","GST4Description"),System.ComponentModel.Browsable(false)]	
		[CBasePropertyCategory ( "GSTCategory" )]
		public double GST4
		{
			get 
			{
				return m_gst4;
			}
			set 
			{
				m_gst4 = value;
			}
		}

		[CBasePropertyAttribute("GST5","GST5Description"),System.ComponentModel.Browsable(false)]	
		[CBasePropertyCategory ( "GSTCategory" )]
		public double GST5
		{
			get 
			{
				return m_gst5;
			}
			set 
			{
				m_gst5 = value;
			}
		}
		
		[CBasePropertyAttribute("GST6","GST6Description"),System.ComponentModel.Browsable(false)]	
		[CBasePropertyCategory ( "GSTCategory" )]
		public double GST6
		{
			get 
			{
				return m_gst6;
			}
			set 
			{
				m_gst6 = value;
			}
		}
		
		[CBasePropertyAttribute("GST7","GST7Description"),System.ComponentModel.Browsable(false)]	
		[CBasePropertyCategory ( "GSTCategory" )]
		public double GST7
		{
			get 
			{
				return m_gst7;
			}
			set 
			{
				m_gst7 = value;
			}
		}
		
		[CBasePropertyAttribute("GST8","GST8Description"),System.ComponentModel.Browsable(false)]	
		[CBasePropertyCategory ( "GSTCategory" )]
		public double GST8
		{
			get 
			{
				return m_gst8;
			}
			set 
			{
				m_gst8 = value;
			}
		}
		#endregion

		/// <summary>
		/// CurrentType
		/// </summary>
		[CBasePropertyAttribute("CurrentType","CurrentTypeDescription")]
		[CBasePropertyCategory ( "CurrentCategory" )]
		public EValueType CurrentType
		{
			get
			{
				return m_CurrentType;
			}
			set
			{
				m_CurrentType = value;
			}
		}

		/// <summary>
		/// CurrentMax
		/// </summary>
		[CBasePropertyAttribute("CurrentMax","MaxCurrentDescription"),System.ComponentModel.ReadOnly(true)]
		[CBasePropertyCategory ( "CurrentCategory" )]
		public double CurrentMax
		{
			get
			{
				return m_currentMax;
			}
			set
			{
				m_currentMax = value;
			}
		}
		
		/// <summary>
		/// CurrentMin
		/// </summary>
		[CBasePropertyAttribute("CurrentMin","MinCurrentDescription"),System.ComponentModel.ReadOnly(true)]
		[CBasePropertyCategory ( "CurrentCategory" )]
		public double CurrentMin
		{
			get
			{
				return m_currentMin;
			}
			set
			{
				m_currentMin = value;
			}
		}
		
		/// <summary>
		/// Current
		/// </summary>
		[CBasePropertyAttribute("Current","CurrentDescription")]
		[CBasePropertyCategory ( "CurrentCategory" )]
		public double Current
		{
			get 
			{
				return m_current;
			}
			set 
			{
				m_current = value;
			}
		}

		/// <summary>
		/// QswitchType
		/// </summary>
		[CBasePropertyAttribute("QswitchType","QSwitchTypeDescription")]
		[CBasePropertyCategory ( "FreqCategory" )]
		public EValueType QswitchType
		{
			get
			{
				return m_QsType;
			}
			set
			{
				m_QsType = value;
			}
		}

		/// <summary>
		/// QswitchMax
		/// </summary>
		[CBasePropertyAttribute("QSwitchMax","MaxQDescription"),System.ComponentModel.ReadOnly(true)]	
		[CBasePropertyCategory ( "FreqCategory" )]
		public double QswitchMax
		{
			get 
			{
				return m_QswitchMax;
			}
			set
			{
				m_QswitchMax = value;
			}
		}
		
		[CBasePropertyAttribute("QSwitchMin","MinQDescription"),System.ComponentModel.ReadOnly(true)]	
		[CBasePropertyCategory ( "FreqCategory" )]
		public double QswitchMin
		{
			get 
			{
				return m_QswitchMin;
			}
			set 
			{
				m_QswitchMin = value;
			}
		}
		
		[CBasePropertyAttribute("QSwitch","QSwitchDescription")]
		[CBasePropertyCategory ( "FreqCategory" )]
		public double QSwitch
		{
			get 
			{
				return m_Qswitch;
			}
			set 
			{
				m_Qswitch = value;
				// Assigning through the DutyCycle property keeps the two equal after every QSwitch
				// set; for example, QSwitch = 20 leaves DutyCycle at 20. A later DutyCycle set can
				// make them differ.
				this.DutyCycle = value;
			}
		}


		[CBasePropertyAttribute("Speed","SpeedDescription")]	
		[CBasePropertyCategory ( "CurrentSpeedFreqCategory" )]
		public double Speed
		{
			get 
			{
				return m_speed;
			}
			set 
			{
				m_speed = value;
			}
		}
		
		[CBasePropertyAttribute("SkipSpeed","CurrentSpeedFreqCategory"),System.ComponentModel.Browsable(false)]
		public double SkipSpeed
		{
			get 
			{
				return m_SkipSpeed;
			}
			set 
			{
				m_SkipSpeed = value;
			}
		}

		[CBasePropertyAttribute("QSync","QSyncDescription")]
		public double QSync
		{
			get 
			{
				return m_QSync;
			}
			set 
			{
				m_QSync = value;
			}
		}
		
		[CBasePropertyAttribute("DutyCycle","DutyCycleDescription")]
		public double DutyCycle
		{
			get 
			{
				return m_DutyCycle;
			}
			set 
			{
				m_DutyCycle = value;
			}
		}
		
		[CBasePropertyAttribute("CwSuppress","CwSuppressDescription"),System.ComponentModel.Browsable(false)]
		public bool CwSuppress
		{
			get 
			{
				return m_CwSuppres;
			}
			set 
			{
				m_CwSuppres = value;
			}
		}
		[CBasePropertyAttribute("Aperture","ApertureDescription"),System.ComponentModel.TypeConverter(typeof(EnumDescConverter))]
		public EAperture Aperture
		{
			get 
			{
				return m_Aperture;
			}
			set 
			{
				m_Aperture = value;
			}
		}

		/// <summary>
		/// These two properties carry no CBaseProperty attributes, and the XML methods ignore them.
		/// </summary>
		public int QualityIndex
		{
			get
			{
				return m_nQualityIndex;
			}
			set
			{
				m_nQualityIndex = value;
			}
		}

		public int MaterialSensitivity
		{
			get
			{
				return m_nMaterialSensitivity;
			}
			set
			{
				m_nMaterialSensitivity = value;
			}
		}
		[CBasePropertyAttribute("FillingAngle","FillingAngleDescription")]
		[CBasePropertyCategory	("FillingParamCategory")]
		public double	FillingAngle
		{
			get
			{
				return m_FillAngle;
			}
			set
			{
        m_FillAngle = value;
			}
		}
		[CBasePropertyAttribute("FillLineGap","FillLineGapDescription")]
		[CBasePropertyCategory("FillingParamCategory")]
		public double FillingLineGap
		{
			get
			{
				return m_FillLineGap;
			}
			set
			{
        // Zero and negative values are ignored and the previous gap stays; for example, assigning
        // 0 to a new object leaves 0.01. The float literal is widened to double for the
        // comparison.
        if ( value > 0.0f )
					m_FillLineGap = value;
			}
		}
		[CBasePropertyAttribute("FillBorderGap","FillBorderGapDescription")]
		[CBasePropertyCategory("FillingParamCategory")]
		public double FillingBorderGap
		{
			get
			{
				return m_FillBorderGap;
			}
			set
			{
				m_FillBorderGap = value;
			}
		}
		public override void WriteXml( ref XmlTextWriter XmlWriter)
		{
			// Doubles are written with the current culture's ToString, so 0.01 becomes "0,01"
			// under a German culture. ReadXml parses with the same culture, so a file round-trips
			// only when the culture matches.
			XmlWriter.WriteElementString(GST_0, m_gst0.ToString());
			XmlWriter.WriteElementString(GST_2, m_gst2.ToString());
			XmlWriter.WriteElementString(GST_3, m_gst3.ToString());
			XmlWriter.WriteElementString(GST_4, m_gst4.ToString());
			XmlWriter.WriteElementString(GST_5, m_gst5.ToString());
			XmlWriter.WriteElementString(GST_6, m_gst6.ToString());
			XmlWriter.WriteElementString(GST_7, m_gst7.ToString());
			XmlWriter.WriteElementString(GST_8, m_gst8.ToString());
			XmlWriter.WriteElementString(CURRENT, m_current.ToString());
			XmlWriter.WriteElementString(SPEED, m_speed.ToString());
			XmlWriter.WriteElementString(Q_SWITCH, m_Qswitch.ToString());
			XmlWriter.WriteElementString(SKIP_SPEED, m_SkipSpeed.ToString());
			XmlWriter.WriteElementString(Q_SYNC, m_QSync.ToString());
			XmlWriter.WriteElementString(DUTY_CYCLE, m_DutyCycle.ToString());
			XmlWriter.WriteElementString(CW_SUPPRESS, m_CwSuppres.ToString());
			XmlWriter.WriteElementString(APERTURE, m_Aperture.ToString());
			XmlWriter.WriteElementString(MAX_CURRENT, m_currentMax.ToString());
			XmlWriter.WriteElementString(MIN_CURRENT, m_currentMin.ToString());
			XmlWriter.WriteElementString(MAX_QSWITCH, m_QswitchMax.ToString());
			XmlWriter.WriteElementString(MIN_QSWITCH, m_QswitchMin.ToString());
			XmlWriter.WriteElementString(FILLANGLE, m_FillAngle.ToString());
			XmlWriter.WriteElementString(FILL_BORDER_GAP, m_FillBorderGap.ToString());
			XmlWriter.WriteElementString(FILL_LINE_GAP, m_FillLineGap.ToString());
		}
		public override void ReadXml(XmlTextReader XmlReader)
		{  
			try
			{
				// Loads the whole reader into the base document that ReadTag queries. The tags are
				// then read one by one in a fixed order.
				GetXmlDoc().Load(XmlReader);
			
				//GST0
				string zData = ReadTag(GST_0);
				if(zData!=null)
					m_gst0 = Convert.ToDouble(zData);

				//GST2
				zData = ReadTag(GST_2);
				if(zData!=null)
					m_gst2 = Convert.ToDouble(zData);

				//GST3
				zData = ReadTag(GST_3);
				if(zData!=null)
					m_gst3 = Convert.ToDouble(zData);

				//GST4
				zData = ReadTag(GST_4);
				if(zData!=null)
					m_gst4 = Convert.ToDouble(zData);
				
				//GST5
				zData = ReadTag(GST_5);
				if(zData!=null)
					m_gst5 = Convert.ToDouble(zData);
				
				//GST6
				zData = ReadTag(GST_6);
				if(zData!=null)
					m_gst6 = Convert.ToDouble(zData);

				//GST7
				zData = ReadTag(GST_7);
				if(zData!=null)
					m_gst7 = Convert.ToDouble(zData);
				
				//GST8
				zData = ReadTag(GST_8);
				if(zData!=null)
					m_gst8 = Convert.ToDouble(zData);

				//Current
				zData = ReadTag(CURRENT);
				if(zData!=null)
					m_current = Convert.ToDouble(zData);

				//Speed
				zData = ReadTag(SPEED);
				if(zData!=null)
					m_speed = Convert.ToDouble(zData);
				
				//QSwitch
				zData = ReadTag(Q_SWITCH);
				// Written directly to the field, so loading does not copy QSwitch into DutyCycle.
				// DutyCycle comes from its own tag below.
				if(zData!=null)
					m_Qswitch = Convert.ToDouble(zData);
				
				//SkipSpeed
				zData = ReadTag(SKIP_SPEED);
				if(zData!=null)
					m_SkipSpeed = Convert.ToDouble(zData);
				
				//QSync
				zData = ReadTag(Q_SYNC);
				if(zData!=null)
					m_QSync = Convert.ToDouble(zData);
				
				//DutyCycle
				zData = ReadTag(DUTY_CYCLE);
				if(zData!=null)
					m_DutyCycle = Convert.ToDouble(zData);
				
				//CwSuppress
				zData = ReadTag(CW_SUPPRESS);
				if(zData!=null)
					m_CwSuppres = Convert.ToBoolean(zData);
				
				//Aperture
				zData = ReadTag(APERTURE);
				// Enum.Parse needs the exact enum name that ToString wrote. An unknown name throws
				// and ends the read at this tag.
				if(zData!=null)
					m_Aperture = (EAperture) Enum.Parse(m_Aperture.GetType(),zData);

				//Current Max
				zData = ReadTag(MAX_CURRENT);
				if(zData!=null)
					m_currentMax = Convert.ToDouble(zData);

				//Current Min
				zData = ReadTag(MIN_CURRENT);
				if(zData!=null)
					m_currentMin = Convert.ToDouble(zData);

				//Qswitch Max
				zData = ReadTag(MAX_QSWITCH);
				if(zData!=null)
					m_QswitchMax = Convert.ToDouble(zData);
				
				//Qswitch Min
				zData = ReadTag(MIN_QSWITCH);
				if(zData!=null)
					m_QswitchMin = Convert.ToDouble(zData);

				//Filling anglesetting
				zData = ReadTag(FILLANGLE);
				if(zData!=null)
					m_FillAngle = Convert.ToDouble(zData);

				//Filling border gap
				zData = ReadTag(FILL_BORDER_GAP);
				if(zData!=null)
					m_FillBorderGap = Convert.ToDouble(zData);


				//Filling line gap
				zData = ReadTag(FILL_LINE_GAP);
				// This bypasses the FillingLineGap setter, so a stored zero or negative gap is
				// accepted on load.
				if(zData!=null)
					m_FillLineGap = Convert.ToDouble(zData);
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
				// Unlike the other settings classes, this prints the failure and then rethrows it
				// as a new plain Exception carrying only the message. The caller sees the failure
				// but loses the original exception type and stack. Fields read before the failing
				// tag stay updated.
				throw new Exception(e.Message);
			}
			finally
			{
				// Runs before the rethrow reaches the caller, so the reader is closed on both
				// paths.
				XmlReader.Close();
			}
		}
	}
	/// <summary>
	/// Supplies a drop-down of lens sizes for a property grid. GetStandardValuesExclusive returns
	/// false, so values typed outside the list are also allowed.
	/// </summary>
	public class LensCollection : System.ComponentModel.StringConverter 
	{
		private string[] m_zLens = null;
		public LensCollection()
		{
			m_zLens = new string[]{"4.000","5.000","6.000","8.000","12.000"};
			// When the thread culture's language code is "de", the same sizes are written with a
			// decimal comma; every other culture gets the point form. The choice is fixed when the
			// object is constructed.
			if(System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.Equals("de")==true)
				m_zLens = new string[]{"4,000","5,000","6,000","8,000","12,000"};
		}
		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext Itype) 
		{
			return new System.ComponentModel.TypeConverter.StandardValuesCollection( m_zLens );
		}
		public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return true;
		}
		public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return false;
		}
		public void Add(float fSize, EUnits units)
		{
		}
		public void Remove(float fSize, EUnits units)
		{
		}
		public void Remove(string zLens)
		{
		}
		/// <summary>
		/// Returns the internal array itself, so changing an element also changes the list offered
		/// by GetStandardValues.
		/// </summary>
		public string[] Lenses
		{
			get
			{
				return m_zLens;
			}
		}
	}
	/// <summary>
	/// Offers "None" followed by the user output names from Defaults.m_UserIO as non-exclusive
	/// standard values.
	/// </summary>
	public class UserIOCollection : System.ComponentModel.StringConverter 
	{
		public UserIOCollection()
		{
		}
		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext Itype) 
		{
			// Index 0 holds "None", and indexes 1 to 8 take Output[0] to Output[7]. Output must
			// have at least eight entries, or the loop throws.
			string[] zOutputList = new string[13];
			zOutputList[0] = "None";
			for (int i = 0; i<8; i++)
				zOutputList[i+1] = Defaults.m_UserIO.Output[i];
			return new System.ComponentModel.TypeConverter.StandardValuesCollection( zOutputList );
		}
		public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return true;
		}
		public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return false;
		}
	}
}
