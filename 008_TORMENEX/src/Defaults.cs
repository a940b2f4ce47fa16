/*
 * Holds the application's settings as static objects shared by the whole program and moves them to
 * and from one XML settings file. Each settings section is its own object. WriteXml writes
 * seventeen sections, each wrapped in an element named by its GetRoot. ReadXml gives the same
 * seventeen sections each a fresh reader on the file. The rest is process-wide state that other
 * code reads and sets directly: paths under the startup folder, recent-file, add-in and
 * font-folder lists, and flags and offsets.
 */
using System.Configuration;
using System.Collections;
using System.Windows.Forms;
using System.Xml; 


namespace TORMENEX
{
    public class Defaults
    {
        /// <summary>
        /// Both names start with a backslash, so joining them to a folder path without a trailing
        /// separator yields a file path.
        /// </summary>
        public const string SettingsFileName = @"\LMS.EXE.Settings";
        public const string Backup_SettingsFileName = @"\Backup_LMS.EXE.Settings";
        /// <summary>
        /// First step of every path CBaseProperty.ReadTag builds, so values are found only under a
        /// root element of this name.
        /// </summary>
        public const string ROOT_NODE="LMS2.0_Default_Settings"; 

        /// <summary>
        /// These private sections have no setter, so every accessor returns the same instance for
        /// the life of the process.
        /// </summary>
        private static CMarkingParameters m_Marking=new CMarkingParameters();
        private static SystemSettings m_System=new SystemSettings();
        private static CLoginSettings m_Login=new CLoginSettings(); 
        private static InitializeSettings m_Initialize=new InitializeSettings();
        private static OptionFile m_Options=new OptionFile();

        /// <summary>
        /// Not written by WriteXml or read by ReadXml, so it is not kept in the settings file.
        /// </summary>
        public static PowerCheckSettings powerCheckSettings = new PowerCheckSettings();

        /// <summary>
        /// Public and assignable, and also saved and loaded by WriteXml and ReadXml; whatever
        /// object a field holds at that moment is the one written or filled.
        /// </summary>
        public static CAppearanceNavigator AppearanceNavigator=new CAppearanceNavigator();
        public static CAppearanceHwStatus AppearanceHwStatus=new CAppearanceHwStatus();
        public static CAppearanceCMDEditor AppearanceCMDEditor=new CAppearanceCMDEditor();
        public static CAppearanceVisualEditor AppearanceVisualEditor=new CAppearanceVisualEditor();
        public static CAppearanceSimulator AppearanceSimulator=new CAppearanceSimulator();    
        public static CAppearanceMCC AppearanceMCC=new CAppearanceMCC();

        public static string ApplicationPath
        {
            get
            {
                return m_zAppPath;
            }
            set
            {
                m_zAppPath = value;
            }
        }

        private static string m_zAppPath = "";

        /// <summary>
        /// Public and assignable, unlike the private sections; replacing it changes the object that
        /// RearSettings, GetRearSettings, WriteXml and ReadXml all use.
        /// </summary>
        public static CRearSettings m_RearSettings=new CRearSettings();

        public static string TemplatePath
        {
            get
            {
                return m_templatePath;
            }
        }
        /// <summary>
        /// Computed once from the startup folder when the type is initialized;
        /// Application.StartupPath has no trailing backslash, hence the leading one here.
        /// </summary>
        private static string m_templatePath = Application.StartupPath + @"\defaults\cmt\";
        public static string LMTPath { get { return lmsTemplatePath; } }
        private static string lmsTemplatePath = Application.StartupPath + @"\Defaults\LMT\";

        /// <summary>
        /// Exposed only through getters, so callers can change the contents but cannot swap the
        /// list.
        /// </summary>
        private static ArrayList m_LastCMDFile=new ArrayList();

        private static ArrayList m_LastLMSFile = new ArrayList(); 

        private static ArrayList m_Addins=new ArrayList();  

        private static ArrayList m_FontFolders=new ArrayList();  
         
        public static CAutomaticLoading m_AutoMaticLoading = new CAutomaticLoading();

        public static UserIO m_UserIO = new UserIO();

        public static EWS m_EWS = new EWS();

        public static CAxisControl m_AxisControl = new CAxisControl();

        /// <summary>
        /// Process-wide flags and values read and set directly by other code; none of them are
        /// written by WriteXml.
        /// </summary>
        public static bool ShowQuality = true;

        public static bool ShowFilling = false;

        public static bool ModifiedFillingParams = false;

        public static bool ShowGSLogo = false;

        public static bool ShowLogoOptimizer = false;

        public static bool ShowQuickErrorCorrection = false;

        public static bool ShowAutoAlignRun = false;

        public static bool EnableCharSpaceCCToCC = false;

        public static bool EnableSNOPreview = false;

        public static bool XYTableAvailable = false;

        public static bool IsModifiedDryAlignRun = false;

        public static bool IsModeSectioning = false;

        public static string LMSDirectory = "";

        public static bool Is21FileOpened = false;

        public static int ProjectVersion = 0;

        public static bool FileLoadErrorExist = false;

        public static string FileLoadErrorLog = Application.StartupPath + "\\LMSFileLoadError.log";

        public static bool DisableMouseMoveWhileLasing = false;

        public static double TempXOffset = 0.0;

        public static double TempYOffset = 0.0;

        public static int VisionZoomLevels = 10;

        public static ArrayList ZoomOffsets = new ArrayList();

        public static ArrayList LastUsedCMDFile
        {
            get
            {
                return m_LastCMDFile;
            }
        }
        public static ArrayList LastUsedLMSFile
        {
            get
            {
                return m_LastLMSFile;
            }
        }
        public static ArrayList FontFolders
        {
            get
            {
                return m_FontFolders;
            }
        }
        public static ArrayList AddIns
        {
            get
            {
                return m_Addins;
            }
        }

        //get the global settings
        public static SystemSettings GetSystemSettings()
        {
            return m_System;
        }
        public static CMarkingParameters GetMarkingParams()
        {
            return m_Marking;
        }
        public static CLoginSettings GetLoginSettings()
        {
            return m_Login;
        }
        public static InitializeSettings GetInitializeSettings()
        {
            return m_Initialize;
        }
        public static CRearSettings GetRearSettings()
        {
            return m_RearSettings;
        }



        //Accessor methods
        public static OptionFile Options
        {
            get{return m_Options;}
        }
        /// <summary>
        /// Same instance as GetSystemSettings; the method and property forms are interchangeable.
        /// </summary>
        public static SystemSettings System
        {
            get{return m_System;}
        }
        public static CMarkingParameters Marking
        {
            get{return m_Marking;}
        }     
        public static CLoginSettings LoginSettings
        {
            get { return m_Login; }
        }
        public static InitializeSettings InitializeSettings
        {
            get{return m_Initialize;}
        }
        public static CRearSettings RearSettings
        {
            get{return m_RearSettings;}
        }
 
        private static JobWizSettings jobWizSettings = new JobWizSettings();
        public static JobWizSettings JobWizardSettings
        {
            get{return jobWizSettings;}
        }
        public static CSectionSettings m_Sectioning = new CSectionSettings();

        /// <summary>
        /// Writes each section as an element named by its GetRoot and filled by its own WriteXml,
        /// in a fixed order. Only the section elements are written, so any enclosing root element,
        /// such as ROOT_NODE, has to be opened and closed by the caller around this call.
        /// </summary>
        public static void WriteXml(ref XmlTextWriter XmlWriter)
        {   
 
            //Write the System Setting Here
            XmlWriter.WriteStartElement(m_System.GetRoot());
            m_System.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();

            //Write the MarkingParams
            XmlWriter.WriteStartElement(m_Marking.GetRoot());
            m_Marking.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();

            //Write the Login settings
            XmlWriter.WriteStartElement(m_Login.GetRoot());
            m_Login.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();
 
            //Write the Initialize Settings
            XmlWriter.WriteStartElement(m_Initialize.GetRoot());
            m_Initialize.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();
   

            //Write the APPEARANCE SETTINGS Apperance
            XmlWriter.WriteStartElement(AppearanceNavigator.GetRoot());
            AppearanceNavigator.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();


            //Write the APPEARANCE SETTINGS AppearanceHwStatus
            XmlWriter.WriteStartElement(AppearanceHwStatus.GetRoot());
            AppearanceHwStatus.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();


            //Write the APPEARANCE SETTINGS AppearanceCMDEditor
            XmlWriter.WriteStartElement(AppearanceCMDEditor.GetRoot());
            AppearanceCMDEditor.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();


            //Write the APPEARANCE SETTINGS AppearanceVisualEditor
            XmlWriter.WriteStartElement(AppearanceVisualEditor.GetRoot());
            AppearanceVisualEditor.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();


            //Write the APPEARANCE SETTINGS VisionSystems
            XmlWriter.WriteStartElement(AppearanceSimulator.GetRoot());
            AppearanceSimulator.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();

            //Write the APPEARANCE MarkingControlCenter
            XmlWriter.WriteStartElement(AppearanceMCC.GetRoot());
            AppearanceMCC.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();
      
 
            //Write the REar Settings Here
            XmlWriter.WriteStartElement(m_RearSettings.GetRoot());
            m_RearSettings.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();
       
            //Write the UserIO
            XmlWriter.WriteStartElement(m_UserIO.GetRoot());
            m_UserIO.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();

            XmlWriter.WriteStartElement(m_EWS.GetRoot());
            m_EWS.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();


            XmlWriter.WriteStartElement(m_AxisControl.GetRoot());
            m_AxisControl.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();

            XmlWriter.WriteStartElement(m_AutoMaticLoading.GetRoot());
            m_AutoMaticLoading.WriteXml(ref XmlWriter);
            XmlWriter.WriteEndElement();

			XmlWriter.WriteStartElement(jobWizSettings.GetRoot());
			jobWizSettings.WriteXml(ref XmlWriter);
			XmlWriter.WriteEndElement();

			XmlWriter.WriteStartElement(m_Sectioning.GetRoot());
			m_Sectioning.WriteXml(ref XmlWriter);
			XmlWriter.WriteEndElement();
        }

        public static string CurLampHours = "";

        /// <summary>
        /// Setting XmlResolver to null keeps the reader from fetching external DTDs or entities the
        /// file refers to.
        /// </summary>
        private static XmlTextReader OpenSettingsReader(string zFileName)
        {
            XmlTextReader reader = new XmlTextReader(zFileName);
            reader.XmlResolver = null;
            return reader;
        }

        /// <summary>
        /// Every section gets a new reader positioned at the start of the file, so none depends on
        /// how far the one before it read. This is also why the order can differ from WriteXml,
        /// with rear settings read third. Errors other than XmlException pass to the caller after
        /// finally runs.
        /// </summary>
        public static void ReadXml(string zFileName)
        {
            XmlTextReader XmlReader = OpenSettingsReader(zFileName); 
 
            try
            {
                m_System.ReadXml(XmlReader);
                XmlReader.Close();
                // Each reader is closed before the next one replaces it; the
                // last reader is closed in finally.
                XmlReader = OpenSettingsReader(zFileName); 
                
                m_Marking.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);   

                m_RearSettings.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);   

                m_Login.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);  

                m_Initialize.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);  

                AppearanceNavigator.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);   

                AppearanceHwStatus.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);   

                AppearanceCMDEditor.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);  

                AppearanceVisualEditor.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName); 

                AppearanceSimulator.ReadXml(XmlReader);  
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName); 

                AppearanceMCC.ReadXml(XmlReader);  
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName); 

                m_UserIO.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);

                m_EWS.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);


                m_AxisControl.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);

                m_AutoMaticLoading.ReadXml(XmlReader);
                XmlReader.Close();
                XmlReader = OpenSettingsReader(zFileName);


				jobWizSettings.ReadXml(XmlReader);
				XmlReader.Close();
				XmlReader = OpenSettingsReader(zFileName);


				m_Sectioning.ReadXml(XmlReader);


                // Closed here and again in finally; closing an already closed XmlTextReader has no
                // effect.
                XmlReader.Close(); 


            }
            catch(XmlException XmlExcept)
            {
                // An XmlException ends reading at the failing section: later sections keep the
                // values they already had, and the message is dropped rather than reported.
                string s = XmlExcept.Message;
            }
            finally
            {
                // Runs on every path, so the reader that was open when an error occurred is closed
                // too.
                XmlReader.Close(); 
            }
        }      
    }
}
