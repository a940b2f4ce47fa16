/*
 * Holds the settings for reaching and driving the rear machine and persists them as XML elements
 * under the REAR root: machine name, path, ADC and watt ranges, polling interval, IP addresses and
 * the power-meter option. Properties carrying the CBaseProperty attributes are shown, localized,
 * in the RearCatagory category of the property grid. The public fields and the Browsable(false)
 * property stay out of the grid but are still written and read. WriteXml emits every element on
 * each call. ReadXml loads the reader into the shared document, looks up each tag, and assigns
 * only those present.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;
namespace TORMENEX
{
	public class CRearSettings: CBaseProperty
	{
		#region MemberTags
		private const string C_zMachineName = "RearMachineName";
		private const string C_retryTimeout = "LaserRetryTimeout";
		private const string C_zPATH = "RearPath";
		private const string C_ADCCOUNTS = "AdcCounts";
		private const string C_WATTRANGE = "WattRange";
		private const string C_MaxPowerNoAperture = "MaxPNoAperture";
		private const string C_MaxPowerAperture1 = "MaxPAperture1";
		private const string C_MaxPowerAperture2 = "MaxPAperture2";
		private const string C_KillRearOnExit = "KillRearOnExit";
		private const string C_StatusPollingInterval = "StatusPollingInterval";
		private const string C_frontIPAddress = "FrontIPAddress";
		private const string C_RearIPAddress = "RearIPAddress";
		private const string C_F20NewBoardOnIndicator = "F20BoardIndicator";
		private const string C_PowerMeterOption = "PowerMeterOptionAvailable";
		private const string STATUSREPORT = "STATUSREPORT";
		#endregion
		#region Member Variables. 
		private int m_iADCCOUNTS;
		private int m_iWATTRANGE;
		[System.ComponentModel.Browsable(false)]
		public bool IsPowerMeterOptionAvailable { get { return ispowerMeterOptionAvailable; } }
		
		/// <summary>
		/// Kept as a short in which 1 means on. The StatusReport property maps it to bool, and
		/// WriteXml saves the number itself.
		/// </summary>
		private short statusReport = 1;
		#endregion
		#region Member variables
		private string m_zRearMachineName = "REAR";
		private string m_zRearPath = null;
		private int connectionRetryTimeout =10;
		private bool m_bKillRearOnExit = true;
		private int m_StatusPollingInterval = 1000;
		private bool ispowerMeterOptionAvailable = false;
		#endregion
		#region Member Variables (Not for UI) to Face 20 Front/Rear Ethernet connection
		/// <summary>
		/// These are fields rather than properties, so the property grid, which lists properties,
		/// does not show them. They still round-trip through WriteXml and ReadXml.
		/// </summary>
		public string FrontIpAddress = "UNDEFINED";
		public string RearIpAddress = "";
		public int F20NewBoardOnIndicator = 51 ;
		#endregion 
		
		#region Constructor
		public CRearSettings()
		{
			setRoot("REAR");
		}
		#endregion
		#region Member Functions
		[CBasePropertyCategoryAttribute("RearCatagory")]
		[CBasePropertyAttribute("RearMachineName","RearMachineNameDiscription")]
		public string RearMachineName
		{
			// In single-computer mode the getter reports "localhost" whatever is stored, and
			// CBasePropertyDescriptor makes the name read-only. The stored name is kept and is
			// still written by WriteXml.
			get { return Defaults.System.IsSingleComputer ? "localhost" : m_zRearMachineName; }
			set { 
					m_zRearMachineName = value; 
				}
		}

		[CBasePropertyCategoryAttribute("RearCatagory")]
		[CBasePropertyAttribute("LaserConnectionTimeout", "LaserConnectionTimeoutDiscription")]
		public int LaserConnectionTimeout
		{
			get { return connectionRetryTimeout;}
			set { connectionRetryTimeout = value;}

		}
		
		[CBasePropertyAttribute("RearPath","RearPathDiscription")]
		[CBasePropertyCategoryAttribute("RearCatagory")]
		public string RearPath
		{
			get{ return m_zRearPath;}
			set{ m_zRearPath = value;}
		}

        [CBasePropertyCategoryAttribute("RearCatagory")]
		[CBasePropertyAttribute("ADCCOUNT","ADCCOUNTDiscription")]
		public int ADCCOUNTS
		{
			get{return m_iADCCOUNTS;}
			set{ m_iADCCOUNTS = value;}
		}

		[CBasePropertyAttribute("WATTRANGE","WATTRANGEDiscription")]
		[CBasePropertyCategoryAttribute("RearCatagory")]
		public int WATTRANGE
		{
			get { return m_iWATTRANGE; }
			set { m_iWATTRANGE = value; }
		}

		[CBasePropertyCategoryAttribute("RearCatagory")]
		[CBasePropertyAttribute("KILLREAR","KillRearOnExitDescription")]
		public bool KillRearOnExit
		{
			get { return m_bKillRearOnExit; }
			set { m_bKillRearOnExit = value; }
		}

		[CBasePropertyAttribute("StatusReport","StatusReportDiscription")]
		[CBasePropertyCategoryAttribute("RearCatagory")]
		public bool StatusReport
		{
			// Any stored value other than 1 reads as false, for example 2 loaded from XML.
			get { return statusReport ==1 ? true : false;}
			set { if(value ==true) {statusReport =1;} else {statusReport =0;}}
		}

		[CBasePropertyAttribute("StatusRefreshInterval","StatusRefreshIntervalDescription")]
		[CBasePropertyCategoryAttribute("RearCatagory")]
		public int StatusPollingInterval
		{
			get { return m_StatusPollingInterval; }
			set
			{
				// Values below 100 are ignored without notice, so setting 50 leaves the previous
				// interval in place.
				if( value >=100 )
					m_StatusPollingInterval = value;
			}
		}
		#endregion
		
		#region IPersistant Object

		public override void WriteXml(ref XmlTextWriter XmlWriter)
		{
			try
			{
				// Writes the field rather than RearMachineName, so single-computer mode does not
				// replace the saved name with "localhost".
				XmlWriter.WriteElementString(C_zMachineName, m_zRearMachineName);
				XmlWriter.WriteElementString(C_zPATH, RearPath);
				
				XmlWriter.WriteElementString(C_ADCCOUNTS, ADCCOUNTS.ToString());
				XmlWriter.WriteElementString(C_WATTRANGE, WATTRANGE.ToString());
				XmlWriter.WriteElementString(C_KillRearOnExit, KillRearOnExit.ToString());
				XmlWriter.WriteElementString(C_StatusPollingInterval, StatusPollingInterval.ToString());
				XmlWriter.WriteElementString(C_frontIPAddress, FrontIpAddress);
				XmlWriter.WriteElementString(C_RearIPAddress, RearIpAddress);
				XmlWriter.WriteElementString(C_F20NewBoardOnIndicator, F20NewBoardOnIndicator.ToString());
				XmlWriter.WriteElementString(C_PowerMeterOption, ispowerMeterOptionAvailable.ToString());
				XmlWriter.WriteElementString(C_retryTimeout,connectionRetryTimeout.ToString());
				XmlWriter.WriteElementString(STATUSREPORT,statusReport.ToString());
			}
			catch (XmlException ex)
			{
				// Only XmlException is caught here; any other exception from the writer reaches
				// the caller.
				Console.WriteLine(ex.Message);
			}
		}

		public override void ReadXml(XmlTextReader XmlReader)
		{
			
			try 
			{
				GetXmlDoc().Load(XmlReader );

				string zValue;
				zValue = ReadTag(C_zMachineName);
				if (zValue != null)
					m_zRearMachineName = zValue;

				zValue = ReadTag(C_zPATH);
				if (zValue != null)
					m_zRearPath = zValue;

                // Int32.Parse throws on a non-numeric or out-of-range value. The catch below then
                // stops reading, so every tag after the failing one keeps its current value.
                zValue = ReadTag(C_ADCCOUNTS);
				if (zValue != null)
					m_iADCCOUNTS = Int32.Parse(zValue);

                zValue = ReadTag(C_WATTRANGE);
                if( zValue != null )
                    m_iWATTRANGE = Int32.Parse(zValue);

				// Boolean.Parse accepts the "True"/"False" text that bool.ToString produces in
				// WriteXml, ignoring case.
				zValue = ReadTag(C_KillRearOnExit);
				if(zValue!=null)
					m_bKillRearOnExit = Boolean.Parse(zValue);

				zValue = ReadTag(C_StatusPollingInterval);
				if( zValue != null)
					m_StatusPollingInterval = Int32.Parse(zValue);

				zValue = ReadTag(C_frontIPAddress);
				if(zValue != null)
					FrontIpAddress = zValue;

				zValue = ReadTag(C_RearIPAddress);
				if(zValue !=null)
					RearIpAddress = zValue;

				zValue = ReadTag(C_F20NewBoardOnIndicator);
				if( zValue != null)
					F20NewBoardOnIndicator = Int32.Parse(zValue);
				
				zValue = ReadTag(C_PowerMeterOption);
				if(zValue !=null)
				{
					ispowerMeterOptionAvailable = Regex.IsMatch("^(true|false)",zValue,RegexOptions.IgnoreCase) ? bool.Parse(zValue):false;
				}
				
				zValue = ReadTag(C_retryTimeout);
				if(zValue !=null)
					connectionRetryTimeout = Int32.Parse(zValue);

				zValue =ReadTag(STATUSREPORT);
				// Parsed back into the short field: "1" turns StatusReport on, and any other
				// number turns it off.
				if(zValue !=null)
					statusReport = short.Parse(zValue);
			}
            catch (Exception e)
            {
                Console.WriteLine(e.Message);

            }
            finally
            {
                // Closed in every case, so the caller cannot reuse the reader afterwards.
                XmlReader.Close();
            }
        }
        #endregion
    }
}
