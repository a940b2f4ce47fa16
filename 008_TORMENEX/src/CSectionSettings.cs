/*
 * Holds the sectioning settings as private fields with defaults and plain get/set properties, and
 * moves them to and from XML through the CBaseProperty overrides. WriteXml emits one element per
 * field, each named by a constant from the constants region. ReadXml loads the incoming reader
 * into the document from GetXmlDoc, then looks up the same names with ReadTag and parses each
 * value back into its field. Both directions share the constants, so an element name is set in one
 * place. Numbers are formatted and parsed with the current culture on both sides.
 */
using System;
using System.Xml;

namespace TORMENEX
{
	public class CSectionSettings:CBaseProperty
	{
		#region constants
		/// <summary>
		/// Element names used by both WriteXml and ReadXml; each string is the exact tag written
		/// out and looked up again.
		/// </summary>
		private const string XSPAN					= "XSpan";
		private const string YSPAN					= "YSpan";
		private const string FEEDRATE               = "Feedrate";
        private const string ENABLERECSECTIONING    = "EnableRectangularSectioning";
        private const string ENABLEROTSECTIONING    = "EnableRotarySectioning";
        private const string ROTARYDIAMETER         = "RotaryDimater";
        private const string ROTARYFOCUSDEPTH       = "RotaryFocusDepth";
        private const string ROTARYSPEED            = "RotarySpeed";
        private const string ROTARYDIRECTION        = "RotaryDirection";
        private const string ROTARYMOVINGDIRECTION  = "RotaryMovingDirection";
        private const string INVERTCODEX            = "InvertCodeXDirection";
        private const string INVERTCODEY            = "InvertCodeYDirection";
        private const string POSABSX                = "PosAbsX";
        private const string POSABSY                = "PosAbsY";
        private const string INFLATEGRIDOUTLINEWIDTHBY = "InflateGridOutlineWidthBy";
        private const string INFLATEGRIDOUTLINEHEIGHTBY = "InflateGridOutlineHeightBy";
        private const string FILLLINEGAP            = "SectioningFillLineGap";
        private const string AXISRESOLUTION         = "AxisResolution";
        private const string DISABLEROTARYMOVECOMPLETE = "DisableRotaryMoveComplete";
        private const string ROTARYDELAY            = "RotaryDelay";
        private const string FILLSTYLE              = "FillStyle";
        private const string ROTARYHOMEONSTARTUP     = "HomeRotaryOnStartup";
        private const string MOVETOPOSITION         = "MoveToPosition";
        private const string ENABLEBACKLASHCOMP     = "EnableBacklashCompR";
        #endregion

        #region local storage
        /// <summary>
        /// These defaults apply to a new instance and also survive ReadXml for any optional tag
        /// that is missing, since a null-checked read leaves its field untouched.
        /// </summary>
        private int m_nXSpan = 3;
		private int m_nYSpan = 3;
        private double m_dFeedrate = 1.5;
        private bool m_bEnableRecSectioning = false;
        private bool m_bEnableRotSectioning = false;
        private double m_dRotaryDiameter = 10.0;
        private double m_dRotaryFocusDepth = 1.0;
        private double m_dRotarySpeed = 1.5;
        /// <summary>
        /// Written and read by enum member name, so renaming a member of ESectioningRotorDirection
        /// makes Enum.Parse throw on files that hold the old name.
        /// </summary>
        private ESectioningRotorDirection m_eSectioningRotorDirection = ESectioningRotorDirection.PARALLEL_TO_Y_AXIS;
        private ESectioningRotaryMovingDirection m_eSectioningRotaryMovingDirection = ESectioningRotaryMovingDirection.CCW;
        private bool m_bInvertCodeXDir = false;
        private bool m_bInvertCodeYDir = false;
        private double m_dPosAbsX = 0.0;
        private double m_dPosAbsY = 0.0;
        private double m_dFillLineGap = 0.01;
        private double m_dInflateGridOutlineWidth = 0.0;
        private double m_dInflateGridOutlineHeight = 0.0;
        private double m_dAxisResolution = 0.05;
        private bool m_bDisableRotaryMoveComplete = false;
        private int m_nDelayforRotaryMove = 5000;
        /// <summary>
        /// Kept as a plain int, not an enum, so it is written as a number and read back with
        /// int.Parse with no range check.
        /// </summary>
        private int m_nFillStyle = 0;
        private bool m_bHomeRotaryOnStartup = false;
        private bool m_bMoveToPosition = false;
        private bool m_bEnableBacklashComp = false;
        #endregion

        #region constructors
        public CSectionSettings()
		{
			// Sets the root name through CBaseProperty in the constructor, so it is in place
			// before WriteXml or ReadXml can run.
			setRoot("SECTIONING");
		}
		#endregion
        
        #region Properties

        /// <summary>
        /// The properties pass values straight through with no validation, so negative spans, a
        /// zero feedrate or a zero fill-line gap are stored and written as given.
        /// </summary>
        public int XSpan
        {
            get { return m_nXSpan; }
            set { m_nXSpan = value; }
        }

        public int YSpan
        {
            get { return m_nYSpan; }
            set { m_nYSpan = value; }
        }

        public double Feedrate
        {
            get { return m_dFeedrate; }
            set { m_dFeedrate = value; }
        }

        public bool EnableRecSectioning
        {
            get { return m_bEnableRecSectioning; }
            set { m_bEnableRecSectioning = value; }
        }

        public bool EnableRotSectioning
        {
            get { return m_bEnableRotSectioning; }
            set { m_bEnableRotSectioning = value; }
        }

        public double RotaryDiameter
        {
            get { return m_dRotaryDiameter; }
            set { m_dRotaryDiameter = value; }
        }

        public double RotaryFocusDepth
        {
            get { return m_dRotaryFocusDepth; }
            set { m_dRotaryFocusDepth = value; }
        }

        public double RotarySpeed
        {
            get { return m_dRotarySpeed; }
            set { m_dRotarySpeed = value; }
        }

        public ESectioningRotorDirection RotaryDirection
        {
            get { return m_eSectioningRotorDirection; }
            set { m_eSectioningRotorDirection = value; }
        }

        public ESectioningRotaryMovingDirection RotaryMovingDirection
        {
            get { return m_eSectioningRotaryMovingDirection; }
            set { m_eSectioningRotaryMovingDirection = value; }
        }

        public bool InvertCodeXDirection
        {
            get { return m_bInvertCodeXDir; }
            set { m_bInvertCodeXDir = value; }
        }

        public bool InvertCodeYDirection
        {
            get { return m_bInvertCodeYDir; }
            set { m_bInvertCodeYDir = value; }
        }

        public double PosAbsX
        {
            get { return m_dPosAbsX; }
            set { m_dPosAbsX = value; }
        }

        public double PosAbsY
        {
            get { return m_dPosAbsY; }
            set { m_dPosAbsY = value; }
        }

        public double FillLineGap
        {
            get { return m_dFillLineGap; }
            set { m_dFillLineGap = value; }
        }
        public double InflateGridOutlineWidth
        {
            get { return m_dInflateGridOutlineWidth; }
            set { m_dInflateGridOutlineWidth = value; }
        }

        public double InflateGridOutlineHeight
        {
            get { return m_dInflateGridOutlineHeight; }
            set { m_dInflateGridOutlineHeight = value; }
        }

        public double AxisResolution
        {
            get { return m_dAxisResolution; }
            set { m_dAxisResolution = value; }
        }

        public bool DisableRotaryMoveComplete
        {
            get { return m_bDisableRotaryMoveComplete; }
            set { m_bDisableRotaryMoveComplete = value; }
        }

        public int DelayForRotaryMove
        {
            get { return m_nDelayforRotaryMove; }
            set { m_nDelayforRotaryMove = value; }
        }

        public int FillStyle
        {
            get { return m_nFillStyle; }
            set { m_nFillStyle = value; }
        }

        public bool HomeRotaryOnStartup
        {
            get { return m_bHomeRotaryOnStartup; }
            set { m_bHomeRotaryOnStartup = value; }
        }

        public bool MoveToPosition
        {
            get { return m_bMoveToPosition; }
            set { m_bMoveToPosition = value; }
        }

        public bool EnableBacklashComp
        {
            get { return m_bEnableBacklashComp; }
            set { m_bEnableBacklashComp = value; }
        }
        #endregion
        
        #region Overrides
        /**************************************************************
		 * method: WriteXml
		 * --------------------
		 * 
		 **************************************************************/
        public override void WriteXml(ref XmlTextWriter XmlWriter)
        {
            // Writes each setting as a child element with no enclosing element of its own;
            // booleans go out as True or False through bool.ToString, which Boolean.Parse accepts
            // on read.
            XmlWriter.WriteElementString(ENABLERECSECTIONING, m_bEnableRecSectioning.ToString());
            XmlWriter.WriteElementString(ENABLEROTSECTIONING, m_bEnableRotSectioning.ToString());
            XmlWriter.WriteElementString(XSPAN, m_nXSpan.ToString());
            XmlWriter.WriteElementString(YSPAN, m_nYSpan.ToString());
            // Feedrate is rounded to two decimals on write, so 1.234 is saved as 1.23 and reads
            // back as 1.23; the leading zero is kept, so 0.5 becomes 0.50.
            XmlWriter.WriteElementString(FEEDRATE, m_dFeedrate.ToString("#0.00"));
            XmlWriter.WriteElementString(ROTARYDIRECTION, m_eSectioningRotorDirection.ToString());
            XmlWriter.WriteElementString(ROTARYMOVINGDIRECTION, m_eSectioningRotaryMovingDirection.ToString());
            // Rotary diameter, focus depth, speed and both absolute positions keep four decimals:
            // the default 10.0 is written as 10.0000, and 0.123456 would be saved as 0.1235.
            XmlWriter.WriteElementString(ROTARYDIAMETER, m_dRotaryDiameter.ToString("#0.0000"));
            XmlWriter.WriteElementString(ROTARYFOCUSDEPTH, m_dRotaryFocusDepth.ToString("#0.0000"));
            XmlWriter.WriteElementString(ROTARYSPEED, m_dRotarySpeed.ToString("#0.0000"));
            XmlWriter.WriteElementString(INVERTCODEX, m_bInvertCodeXDir.ToString());
            XmlWriter.WriteElementString(INVERTCODEY, m_bInvertCodeYDir.ToString());
            XmlWriter.WriteElementString(POSABSX, m_dPosAbsX.ToString("#0.0000"));
            XmlWriter.WriteElementString(POSABSY, m_dPosAbsY.ToString("#0.0000"));
            // The gap, axis resolution and inflate amounts use default double formatting with no
            // fixed number of decimals, so the default resolution of 0.05 is written as 0.05.
            XmlWriter.WriteElementString(FILLLINEGAP, m_dFillLineGap.ToString());
            XmlWriter.WriteElementString(AXISRESOLUTION, m_dAxisResolution.ToString());
            XmlWriter.WriteElementString(INFLATEGRIDOUTLINEWIDTHBY, m_dInflateGridOutlineWidth.ToString());
            XmlWriter.WriteElementString(INFLATEGRIDOUTLINEHEIGHTBY, m_dInflateGridOutlineHeight.ToString());
            XmlWriter.WriteElementString(DISABLEROTARYMOVECOMPLETE, m_bDisableRotaryMoveComplete.ToString());
            XmlWriter.WriteElementString(ROTARYDELAY, m_nDelayforRotaryMove.ToString());
            XmlWriter.WriteElementString(FILLSTYLE, m_nFillStyle.ToString());
            XmlWriter.WriteElementString(ROTARYHOMEONSTARTUP, m_bHomeRotaryOnStartup.ToString());
            XmlWriter.WriteElementString(MOVETOPOSITION, m_bMoveToPosition.ToString());
            XmlWriter.WriteElementString(ENABLEBACKLASHCOMP, m_bEnableBacklashComp.ToString());
        }

        /**************************************************************
         * method: ReadXml
         * --------------------
         * 
         **************************************************************/
        public override void ReadXml(XmlTextReader XmlReader)
        {
            // Any exception from the load or from parsing is caught, and only its message goes to
            // the console, so the caller is not told that reading stopped; fields read before the
            // failure keep their new values and the rest keep their old ones.
            try
            {
                //    Get Xml document
                GetXmlDoc().Load(XmlReader);

                // Tags checked against null are optional: when ReadTag returns null, the field
                // keeps its current value, which is the initializer default on a fresh instance.
                String val = ReadTag(ENABLERECSECTIONING);
                if(val != null)
                    m_bEnableRecSectioning = Boolean.Parse(val);

                val = ReadTag(ENABLEROTSECTIONING);
                if (val != null)
                    m_bEnableRotSectioning = Boolean.Parse(val);

                // XSpan has no null check, so a missing tag passes null to int.Parse, which
                // throws; the catch then ends the read, and YSpan and everything after it keep
                // their previous values.
                val = ReadTag(XSPAN);
                m_nXSpan = int.Parse(val);

				val = ReadTag(YSPAN);
				m_nYSpan = int.Parse(val);

                // Parsed with the current culture, matching the ToString call in WriteXml, so a
                // file read under a culture with a different decimal separator may not give back
                // the same number.
                val = ReadTag(FEEDRATE);
                m_dFeedrate = double.Parse(val);

                val = ReadTag(ROTARYDIRECTION);
                // Enum.Parse takes a member name of ESectioningRotorDirection, and numeric text is
                // accepted too; an unknown name throws and ends the read.
                m_eSectioningRotorDirection = (ESectioningRotorDirection)Enum.Parse(typeof(ESectioningRotorDirection), val);

                // Unlike the rotor direction above it, the moving direction is optional: if its
                // tag is absent, the current value (CCW by default) stays.
                val = ReadTag(ROTARYMOVINGDIRECTION);
                if (val != null)
                    m_eSectioningRotaryMovingDirection = (ESectioningRotaryMovingDirection)Enum.Parse(typeof(ESectioningRotaryMovingDirection), val);

                val = ReadTag(ROTARYDIAMETER);
                m_dRotaryDiameter = double.Parse(val);

                val = ReadTag(ROTARYFOCUSDEPTH);
                m_dRotaryFocusDepth = double.Parse(val);

                val = ReadTag(ROTARYSPEED);
                m_dRotarySpeed = double.Parse(val);

                // The invert flags and absolute positions are read without a null check, so each
                // of these tags must be present for the optional settings after them to be read.
                val = ReadTag(INVERTCODEX);
                    m_bInvertCodeXDir = Boolean.Parse(val);

                val = ReadTag(INVERTCODEY);
                m_bInvertCodeYDir = Boolean.Parse(val);

                val = ReadTag(POSABSX);
                m_dPosAbsX = double.Parse(val);

                val = ReadTag(POSABSY);
                m_dPosAbsY = double.Parse(val);

                val = ReadTag(FILLLINEGAP);
                if (val != null)
                    m_dFillLineGap = double.Parse(val);

                val = ReadTag(AXISRESOLUTION);
                if (val != null)
                    m_dAxisResolution = double.Parse(val);

                val = ReadTag(INFLATEGRIDOUTLINEWIDTHBY);
                if (val != null)
                    m_dInflateGridOutlineWidth = double.Parse(val);

                val = ReadTag(INFLATEGRIDOUTLINEHEIGHTBY);
                if (val != null)
                    m_dInflateGridOutlineHeight = double.Parse(val);

                val = ReadTag(DISABLEROTARYMOVECOMPLETE);
                if (val != null)
                    m_bDisableRotaryMoveComplete = Boolean.Parse(val);

                // The delay is optional; when its tag is absent, the 5000 default from the field
                // initializer stays.
                val = ReadTag(ROTARYDELAY);
                if (val != null)
                { 
                    m_nDelayforRotaryMove = int.Parse(val);
                }

                val = ReadTag(FILLSTYLE);
                if (val != null)
                    m_nFillStyle = int.Parse(val);

                val = ReadTag(ROTARYHOMEONSTARTUP);
                if (val != null)
                    m_bHomeRotaryOnStartup = Boolean.Parse(val);

                val = ReadTag(MOVETOPOSITION);
                if (val != null)
                    m_bMoveToPosition = Boolean.Parse(val);

                val = ReadTag(ENABLEBACKLASHCOMP);
                if (val != null)
                    m_bEnableBacklashComp = Boolean.Parse(val);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Closing the reader in finally means it is closed after both a full read and a
                // failed one, so the caller cannot reuse it once ReadXml returns.
                XmlReader.Close();
            }

        }
        #endregion
    }
}
