using System;
using System.IO;
using System.Globalization;
using LORDERIA.ObjectLibrary;
using System.Threading;

namespace LORDERIA.Reader
{
    /// <summary>
    /// Abstract class for dealing with the files being exported/converted by the UI.
    /// </summary>
    /// <remarks>
    /// The Export from file is typically done on the server where file cultural conventions
    /// play a role in how files will maybe be interpreted pertubing the true value the user
    /// intends. A common occurance is a comma verses a period decimal format convention.
    /// This class allows the file writer to specify its cultural convention so that
    /// proper converation can take place and does not upset the UI client requesting
    /// the conversion.
    /// 
    /// Most of the conversion information is stored in ConversionSettings class
    /// object which could vary with different concrete classes. In essence the subclass
    /// is defining HOW to process the specific file type and the ConversionSettings class
    /// object is WHAT user parameters govern the conversion.
    /// Concrete class can possibly derrive from appropriate interfaces to do specific 
    /// thigns. IEntityRead interface is common.
    /// </remarks>
    public abstract class FileReader : IEntityRead
    {
        protected ConversionSettings conversionSettings = new ConversionSettings();
        protected IEntityDocumentAccess iDocAccess;
        protected IEntityCreate iEtyCreate;

        protected FileReader()
        {
        }

        /// <summary>
        /// Conversion settings from UI
        /// </summary>
        public void AddFileReadSetting(EN_FileExportSettings setting, Object setingValue)
        {
            // Settings are collected here before Read is called, so the subclass can use them
            // while parsing.
            conversionSettings.AddSetting(setting, setingValue);
        }

        /// <summary>
        /// Language format of the file being read.
        /// </summary>
        /// <returns>File language definition.</returns>
        protected virtual CultureInfo GetFileCultureSetting()
        {
            // The default is en-US, so a decimal point is read as the decimal separator. A
            // subclass overrides this when its file format uses a different culture.
            return new CultureInfo("en-US");
        }

        /// <summary>
        /// Read data from the file using Stream
        /// </summary>
        /// <param name="fileStream">File stream</param>
        /// <returns>Returns true if successful otherwise false</returns>
        public bool Read(StreamReader fileStream)
        {
            bool bRetVal = false;

            // The file being read may have native language dependent
            // data that needs processing in a different language
            CultureInfo origLanguage = Thread.CurrentThread.CurrentCulture;
            CultureInfo newCulture = GetFileCultureSetting();
            Thread.CurrentThread.CurrentCulture = newCulture;
            try
            {
                // Any exception from the subclass is turned into a false result. The caller sees
                // only success or failure, with no exception details.
                bRetVal = ReadFile(fileStream);
            }
            catch (Exception)
            {
                bRetVal = false;
            }
            finally
            {
                // Runs even when ReadFile throws, so the caller's thread always gets its original
                // culture back.
                Thread.CurrentThread.CurrentCulture = origLanguage;
            }

            return bRetVal;
        }

        protected abstract bool ReadFile(StreamReader fileStream);

        /// <summary>
        /// Read data from the file using FileName
        /// </summary>
        /// <param name="fName">File name</param>
        /// <returns>Returns true if successful otherwise false</returns>
        public bool Read(String fName)
        {
            bool bRetVal = false;

            // The file being read may have native language dependent
            // data that needs processing in a different language
            CultureInfo origLanguage = Thread.CurrentThread.CurrentCulture;
            // Same steps as the stream overload: switch the culture, read, then restore the
            // culture whatever the result.
            CultureInfo newCulture = GetFileCultureSetting();
            Thread.CurrentThread.CurrentCulture = newCulture;

            try
            {
                bRetVal = ReadFile(fName);
            }
            catch (Exception)
            {
                bRetVal = false;
            }
            finally
            {
                // The original culture is restored whether the read succeeds or fails.
                Thread.CurrentThread.CurrentCulture = origLanguage;
            }

            return bRetVal;
        }

        /// <summary>
        /// The Document conversion class instance
        /// </summary>
        public IEntityCreate EtyCreate
        {
            get
            {
                return iEtyCreate;
            }
            set
            {
                iEtyCreate = value;
            }
        }

        protected abstract bool ReadFile(string fName);

        /// <summary>
        /// Supported file options types
        /// </summary>
        /// <returns></returns>
        public virtual String[] SupportedFileTypes()
        {
            // Returns null, not an empty array, unless a subclass overrides this. Callers need to
            // handle null.
            return null;
        }

        /// <summary>
        /// Set the Create Instance and Document Instance through a common interface
        /// </summary>
        /// <param name="EtyCreate"></param>
        public virtual void SetDocumentInterface(IEntityCreate EtyCreate)
        {
            iEtyCreate = EtyCreate;
            // The same object must also implement IEntityDocumentAccess, or this cast throws an
            // InvalidCastException. A null value sets both fields to null.
            iDocAccess = (IEntityDocumentAccess)EtyCreate;
        }
    }
}
