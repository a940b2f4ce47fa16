using System;
using System.IO;
using System.Globalization;

using Ixtador.Conversion.Files.Readers.DrillFile;
using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Readers
{
	/// <summary>
	/// Excellon File Reader.
	/// </summary>
	[FileConversionComponent(ConversionType.Read, typeof(DrillFileReader), "TAP")]
	[FileConversionComponent(ConversionType.Read, typeof(DrillFileReader), "DRL")]
	[FileConversionComponent(ConversionType.Read, typeof(DrillFileReader), "CSV")]
	[FileConversionComponent(ConversionType.Read, typeof(DrillFileReader), "TXT")]
	[FileConversionComponent(ConversionType.Read, typeof(DrillFileReader), "DRD")]
	public class DrillFileReader : FileReader, IDisposable
	{
		#region Members

		private StreamReader reader_;
		private DrillParser drillFileReader_;
        bool terminateReading_ = false;
        bool disposed_ = false;

		#endregion

		#region Initialization

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DrillFileReader()
		{
			reader_ = null;
			drillFileReader_ = null;
            terminateReading_ = false;
		}

		#endregion

		#region Protected Properties

		/// <summary>
		/// Get/Set the stream reader.
		/// </summary>
		protected StreamReader Reader
		{
			get { return reader_; }

			set { reader_ = value; }
		}

        /// <summary>
        /// Get/Set terminate reading.
        /// </summary>
        protected bool TerminateReading
        {
            get { return terminateReading_; }

            set { terminateReading_ = value; }
        }


		#endregion

		#region FileReader Implementation

		/// <summary>
		/// See base class for description.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		protected override bool ReadFile(string filePath)
		{
            bool result = true;

			if (!File.Exists(filePath))
			{
				throw new FileReadingException(StringLiterals.FileDoesntExist);
			}

			try
			{
				// The file is read with the system default code page, unlike the stream overload,
				// which uses the StreamReader default.
				reader_ = new StreamReader(filePath, System.Text.Encoding.Default);
				// Selecting the parser also runs it, so all parsing happens inside this call.
				SelectDrillFileReader(filePath);

                // The context is optional, so it is checked for null before the cancel flag is
                // read.
                if(FileReaderContext != null)
                  if (FileReaderContext.IsCanceled) { return result = false; }                

                // The terminate flag is only read here; reading still runs to the end and the flag
                // only turns the result into false.
                if (terminateReading_)
                {
                    result = false;
                }
			}
			catch (IOException)
			{
				throw;
			}
			finally
			{
				// The reader is closed on every exit path, including exceptions, so the parser
				// must not use it after ReadFile returns.
				if (reader_ != null)
				{
					reader_.Close();
				}
			}

            return result;
		}

		/// <summary>
		/// See base class for description.
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		protected override bool ReadFile(Stream stream)
		{
            bool result = true;

			try
			{
				reader_ = new StreamReader(stream);
				// A parser only exists here if an earlier path-based read chose one; it is then
				// given this stream and run again.
				// Without an earlier selection, a new ExcellonReader is set up and run the same way.
				if (drillFileReader_ == null)
				{
					drillFileReader_ = new ExcellonReader();
				}
				drillFileReader_.SetDocument(DocumentOfShapes);
				drillFileReader_.SetReader(reader_);
				drillFileReader_.SetErrorInformation(ErrorInformationInstance);
				drillFileReader_.SetReaderAsyncContext(FileReaderContext);
				drillFileReader_.ReadFile();

                if(FileReaderContext != null)
                  if (FileReaderContext.IsCanceled) { result = false; }

                if (terminateReading_)
                {
                    result = false;
                }
				
			}
			catch (IOException)
			{
				throw;
			}
			finally
			{
				if (reader_ != null)
				{
					reader_.Close();
				}
			}

            return result;
		}

		private void SelectDrillFileReader(string filePath)
		{
			//Discovering File Extension
			string filePathExtension = Path.GetExtension(filePath);
			// The invariant culture keeps extension matching independent of the current culture.
			string fileExtension =
				filePathExtension.ToLower(CultureInfo.InvariantCulture);

			// Unlisted extensions leave the previous parser in place, which is null on a fresh
			// instance, and then nothing is parsed.
			switch (fileExtension)
			{
					// Excellon File Extensions
				case ".tap":
				case ".drl":
				case ".drd":
					{
						drillFileReader_ = new ExcellonReader();
						break;
					}

					// CSV File Extensions
				case ".csv":
				case ".txt":
					{
						drillFileReader_ = new CsvDrillFileReader();
						break;
					}
			}

			if (drillFileReader_ != null)
			{
				drillFileReader_.SetDocument(DocumentOfShapes);
				drillFileReader_.SetReader(reader_);
				drillFileReader_.SetErrorInformation(ErrorInformationInstance);
                drillFileReader_.SetReaderAsyncContext(FileReaderContext);
				drillFileReader_.ReadFile();
			}
		}

		#endregion

		#region IDisposable Implementation

		/// <summary>
		/// See IDisposable for description.
		/// </summary>
		public void Dispose()
		{
			// Dispose of the managed and unmanaged resources
			Dispose(true);
			// Dispose() call is completed. Suppress finalization on this object(to avoid calling finalize)
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Prepare this object to be GC.
		/// </summary>
		/// <param name="disposing"></param>
		private void Dispose(bool disposing)
		{
			// The guard makes repeated Dispose calls harmless; the reader may already be closed by
			// ReadFile.
			if (!disposed_)
			{
				if (disposing)
				{
					if (reader_ != null)
					{
						reader_.Dispose();
					}
				}
			}
			disposed_ = true;
		}

		#endregion
	}
}
