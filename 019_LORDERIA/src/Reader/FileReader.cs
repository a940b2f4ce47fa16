/*
 * Runs a subclass's file parse under a fixed culture and reports success as a bool. Each Read
 * overload saves the thread's culture, switches to GetFileCultureSetting (en-US unless
 * overridden), calls the matching abstract ReadFile, turns any exception into false and restores
 * the culture in a finally block. Subclasses write into iEtyCreate, so SetDocumentInterface or
 * EtyCreate must be set before Read.
 */
using System;
using System.IO;
using System.Globalization;
using System.Threading;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader
{
	public abstract class FileReader : IEntityRead
	{
		protected IEntityCreate iEtyCreate;
		protected IEntityDocumentAccess iDocAccess;
		protected ConversionSettings conversionSettings;

        /// <summary>
        /// Sets only iEtyCreate; iDocAccess keeps its old value, unlike SetDocumentInterface.
        /// </summary>
        public IEntityCreate EtyCreate { set { iEtyCreate = value; } }

		public FileReader() 
		{
            conversionSettings = new ConversionSettings();	
		}


		protected abstract bool ReadFile (String fName);
		
		protected abstract bool ReadFile (StreamReader fileStream);

		public bool Read(string fName)
		{
			bool bResult = false;

			CultureInfo currentThreadCI =  CultureInfo.CurrentCulture;
			CultureInfo readCI = GetFileCultureSetting(); 
			// Changes culture-sensitive parsing on this thread, so "1.5" parses with a period
			// decimal separator whatever the user's locale.
			Thread.CurrentThread.CurrentCulture = readCI;

			try
			{
				bResult = ReadFile(fName);
			}
			catch (Exception)
			{
				bResult = false;
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = currentThreadCI;
			}

			return bResult;
		}


		public bool Read(StreamReader fileStream)
		{
			bool bResult = false;

			CultureInfo currentThreadCI =  CultureInfo.CurrentCulture;
			CultureInfo readCI = GetFileCultureSetting(); 
			Thread.CurrentThread.CurrentCulture = readCI;

			try
			{
				bResult = ReadFile(fileStream);
			}
			catch (Exception)
			{
				bResult = false;
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = currentThreadCI;
			}

			return bResult;
		}
        
        protected virtual CultureInfo GetFileCultureSetting()
		{
			return new CultureInfo("en-US");
		}

		public virtual string[] SupportedFileTypes()
		{
			return null;
		}

		public virtual void SetDocumentInterface(ref IEntityCreate EtyCreate)
		{
			iEtyCreate = EtyCreate;
			// Throws InvalidCastException if the object does not implement IEntityDocumentAccess.
			iDocAccess = (IEntityDocumentAccess)EtyCreate;
		}

        public void AddFileReadSetting(EN_FileExportSettings setting, object setingValue)
        {
            this.conversionSettings.AddSetting(setting, setingValue);
        }
	}

}
