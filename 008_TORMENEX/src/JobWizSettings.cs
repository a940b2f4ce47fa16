/*
 * Keeps the job wizard's show flag and last open tab, saves them as two XML elements through the
 * CBaseProperty overrides, and reads the same pair back.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace TORMENEX
{
public class JobWizSettings : CBaseProperty
	{
		#region constants
		private const string lastUsedTabJobWizardTag = "LastUsedTabJobWizard";
		private const string showWizardScreenTag = "ShowWizardScreen";
		#endregion

		#region local storage
		private bool showWizardScreen;
        private EJobWizLastOpenTab lastOpenTabJobWizard = EJobWizLastOpenTab.New;
        #endregion

        #region constructors
        public JobWizSettings()
		{
			setRoot("JobWizardSettings");
		}
		#endregion

        #region properties
		[Browsable(false)]
        public bool ShowWizardScreen
        {
            get { return showWizardScreen; }

            set { showWizardScreen = value; }
        }

		[Browsable(false)]
		public EJobWizLastOpenTab LastOpenTabJobWizard
		{
			get {return lastOpenTabJobWizard;}

			set {lastOpenTabJobWizard = value;}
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
            // The tab is written as its byte number rather than its name, so Existing is saved as
            // 2; ReadXml turns that number back into a value with byte.Parse.
            byte LastUsedTab = (byte)lastOpenTabJobWizard;


            XmlWriter.WriteElementString(lastUsedTabJobWizardTag, LastUsedTab.ToString());
			XmlWriter.WriteElementString(showWizardScreenTag, showWizardScreen.ToString());
        }

        /**************************************************************
         * method: ReadXml
         * --------------------
         * 
         **************************************************************/
        public override void ReadXml(XmlTextReader XmlReader)
        {
            try
            {
                //    Get Xml document
                GetXmlDoc().Load(XmlReader);

				String val = ReadTag(lastUsedTabJobWizardTag);
				// The cast does not check that the number is a defined tab, so a saved 7 becomes
				// an unnamed EJobWizLastOpenTab value; a missing or non-numeric tag throws
				// instead, and the show flag below is then not read.
				lastOpenTabJobWizard = (EJobWizLastOpenTab)byte.Parse(val);

				val = ReadTag(showWizardScreenTag);
                showWizardScreen = Boolean.Parse(val);

            }
            catch(Exception ex)
            {
                // Failures are only written to the console, and the reader is closed in finally
                // either way.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                XmlReader.Close();
            }

        }
        #endregion
    }
}
