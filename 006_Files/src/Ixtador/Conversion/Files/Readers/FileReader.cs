/*
 * Reads a shape file into a ShapeDocument, either synchronously or on a new thread, using the
 * format-specific ReadFile that a subclass supplies. It then runs the registered processing
 * algorithms in two phases and reports results through events. Read and ReadAsync store the source
 * (a path or a stream) and an optional FileReaderAsyncContext in instance fields, and ReadInternal
 * consumes them, so a new call on the same instance replaces that shared state. ReadInternal
 * switches the thread culture, builds an empty document, calls ReadFile, runs PreThenPost
 * processors, OnAfterPreprocessedData, Post processors and OnAfterPostProcessedData, then raises
 * the file information and error events. Synchronous failures propagate to the caller; for
 * asynchronous reads the result or exception is handed to the context, which raises
 * ReadFileCompleted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Collections;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Layers;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// FileReaderAsyncContext object to identily the current reading or processing and receive the result and error message from the reading
    /// thread and processing thread.
    /// </summary>
    public sealed class FileReaderAsyncContext
    {
        /// <summary>
        /// Subscribers are invoked only through RaiseReadFileCompleted, which ReadInternal calls
        /// once at the end of an asynchronous read.
        /// </summary>
        private EventHandler<EventArgs> _readFileCompleted;

        /// <summary>
        /// ReadInternal sets this twice: first to the empty document before ReadFile runs, then to
        /// the final result, which is null when reading failed or threw.
        /// </summary>
        private ShapeDocument _shapeDocument;

        /// <summary>
        /// Set by Cancel and never cleared; each ReadAsync call creates a fresh context, so a
        /// cancel does not carry over to the next read.
        /// </summary>
        private bool _bCanceled;
        /// <summary>
        /// Set to true by ReadAsync before the worker thread starts, and cleared in
        /// RaiseReadFileCompleted just before handlers run.
        /// </summary>
        private bool _bBusy;
        /// <summary>
        /// Stays null on success; otherwise it holds the exception caught on the worker thread, for
        /// example a FileNotFoundException for a missing path.
        /// </summary>
        private Exception _exError;

        public event EventHandler<EventArgs> ReadFileCompleted
        {
            add { _readFileCompleted += value; }
            remove { _readFileCompleted -= value; }
        }

        /// <summary> 
        /// Request for the instance of the object to cancel the operation.
        /// </summary>
        public void Cancel()
        {
            // Only raises the flag; nothing in the context stops the worker thread, so stopping
            // depends on code that reads IsCanceled.
            SetFlagOfCancel(true);
        }

        public ShapeDocument ShapeDocument
        {
            get { return _shapeDocument; }
            set { _shapeDocument = value; }
        }

        public bool IsCanceled
        {
            get { return _bCanceled; }
        }

        private void SetFlagOfCancel(bool bCanceled)
        {
            _bCanceled = bCanceled;
        }

        public bool IsBusy
        {
            get { return _bBusy; }
        }

        internal void SetBusy(bool bBusy)
        {
            _bBusy = bBusy;
        }

        public Exception Error
        {
            get { return _exError; }
        }

        internal void SetFailure(Exception error)
        {
            _exError = error;
        }

        /// <summary>
        /// Clears the busy flag and raises <see cref="ReadFileCompleted"/>.
        /// </summary>
        /// <param name="e"><see cref="System.EventArgs"/></param>
        internal void RaiseReadFileCompleted(EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            EventHandler<EventArgs> completed = _readFileCompleted;

            // Busy is cleared before handlers run, so a handler that checks IsBusy already sees
            // the read as finished.
            SetBusy(false);

            if (completed != null)
                completed(this, e);
        }
    }

    public abstract class FileReader
    {
        #region Delegates

        private delegate void ReadCallback(FileReaderAsyncContext readerContext, out bool isSuccess);

        #endregion

        #region Fields

        /// <summary>
        /// Processors are run in list order by the two phase methods; subclasses fill this list
        /// through the Processors property.
        /// </summary>
        private List<IProcessingAlgorithm> _processors;

        /// <summary>
        /// Rebuilt by every read; it is null after a failed read, which is what both Read overloads
        /// return.
        /// </summary>
        private ShapeDocument _shapeDocument;
        private string _strPath;
        private Stream _stream;

        private FileInformation _fileInfo;
        /// <summary>
        /// Created once in the constructor and reused for every read by this instance; the error
        /// event is raised only when its ErrorInformation list is not empty.
        /// </summary>
        private ErrorInformationEventArgs _errorInfoEventArgs;

        /// <summary>
        /// Computed once in the constructor and exposed read-only to subclasses through
        /// SquaredThreshold.
        /// </summary>
        private double _dblSquaredThreshold;
        /// <summary>
        /// Null for synchronous reads; ReadInternal relies on this to choose between rethrowing an
        /// exception and storing it in the context.
        /// </summary>
        private FileReaderAsyncContext _asyncContext;

        private EventHandler<FileInformationEventArgs> _fileInfoHandler;
        private EventHandler<UnsupportedVersionEventArgs> _unsupportedVerHandler;
        private EventHandler<FilledShapeEventArgs> _filledShapeHandler;
        private EventHandler<TextHatchingEventArgs> _textFillingHandler;
        private EventHandler<UnsupportedShapeEventArgs> _unknownShapeHandler;
        private EventHandler<FontsSubstituteEventArgs> _unavailableFontsHandler;
        private EventHandler<ErrorInformationEventArgs> _errorHandler;
        private EventHandler<ReaderSettingRequestingEventArgs> _settingHandler;
        private EventHandler<PageNoRequestingEventArgs> _pageNoHandler;

        private AsyncCompletedEventHandler _fileReadCompletedHandler;

        #endregion

        #region Constructors and Destructor

        protected FileReader()
            : base()
        {
            _processors = new List<IProcessingAlgorithm>();
            _errorInfoEventArgs = new ErrorInformationEventArgs();

            // Computed here so that subclasses can read SquaredThreshold as soon as the base
            // constructor has run.
            CaculateSquaredThreshold();
        }

        #endregion

        #region Events

		#region FileInformationHandling

		/// <summary>
		/// Type of event argument is <see cref="FileInformationEventArgs"/>
		/// </summary>
		public event EventHandler<FileInformationEventArgs> FileInformationHandling
		{
			add { _fileInfoHandler += value; }
			remove { _fileInfoHandler -= value; }
		}

		#endregion

        #region UnsupportedVersionHandling

		/// <summary>
		/// Type of event argument is <see cref="UnsupportedVersionEventArgs"/>
		/// </summary>
        public event EventHandler<UnsupportedVersionEventArgs> UnsupportedVersionFound
        {
            add { _unsupportedVerHandler += value; }
            remove { _unsupportedVerHandler -= value; }
        }

        #endregion

		#region FilledShapeHandling

		/// <summary>
		/// Type of event argument is <see cref="FilledShapeEventArgs"/>
		/// </summary>
		public event EventHandler<FilledShapeEventArgs> FilledShapeFound
		{
			add { _filledShapeHandler += value; }
			remove { _filledShapeHandler -= value; }
		}

		#endregion

        #region TextHatchingHandling

        /// <summary>
        /// Type of event argument is <see cref="TextHatchingEventArgs"/>.
        /// </summary>
        public event EventHandler<TextHatchingEventArgs> TextFillingFound
        {
            add { _textFillingHandler += value; }
            remove { _textFillingHandler -= value; }
        }

        #endregion

		#region UnsupportedShapeHandling

		/// <summary>
		/// Type of event args is <see cref="UnsupportedShapeEventArgs"/>
		/// </summary>
		public event EventHandler<UnsupportedShapeEventArgs> UnknownShapeFound
		{
			add { _unknownShapeHandler += value; }
			remove { _unknownShapeHandler -= value; }
		}

		#endregion

		#region FontsSubstitutingHandling

		/// <summary>
		/// Type of event args is <see cref="FontsSubstituteEventArgs"/>
		/// </summary>
		public event EventHandler<FontsSubstituteEventArgs> UnavailableFontsSubstituting
		{
			add { _unavailableFontsHandler += value; }
			remove { _unavailableFontsHandler -= value; }
		}

		#endregion

		#region ErrorInformationOccurred

        /// <summary>
        /// Type of event argument is <see cref="ErrorInformationEventArgs"/>
        /// </summary>
        public event EventHandler<ErrorInformationEventArgs> ErrorInformationHandling
        {
            add { _errorHandler += value; }
            remove { _errorHandler -= value; }
        }

        #endregion

        #region ReaderSettingRequesting

        public event EventHandler<ReaderSettingRequestingEventArgs> ReaderSettingRequesting
        {
            add { _settingHandler += value; }
            remove { _settingHandler -= value; }
        }

        #endregion

        #region PageNumberRequesting

        public event EventHandler<PageNoRequestingEventArgs> PageNumberRequesting
        {
            add { _pageNoHandler += value; }
            remove { _pageNoHandler -= value; }
        }
        #endregion

		#region FileReadingCompleted

		/// <summary>
		/// Type of event args is <see cref="AsyncCompletedEventArgs"/>
		/// </summary>
		public event AsyncCompletedEventHandler FileReadingCompleted
		{
			add { _fileReadCompletedHandler += value; }
			remove { _fileReadCompletedHandler -= value; }
		}

		#endregion

        #endregion

        #region Properties

        /// <summary>
        /// List of options for processing algorithms.
        /// </summary>
        protected IList<IProcessingAlgorithm> Processors
		{
            get { return _processors; }
        }
        
        protected ShapeDocument DocumentOfShapes
        {
            get { return _shapeDocument; }
        }

        protected FileInformation FileInformationInstance
        {
            get { return _fileInfo; }
            set { _fileInfo = value; }
        }

        protected ErrorInformationEventArgs ErrorInformationInstance
        {
            get { return _errorInfoEventArgs; }
        }

        protected double SquaredThreshold
        {
            get { return _dblSquaredThreshold; }
        }

        protected FileReaderAsyncContext FileReaderContext
        {
            get { return _asyncContext; }
            set { _asyncContext = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// According to the specified file path,read the file to synchronously acquire a ShapeDocument instance. 
        /// </summary>
        /// <param name="filePath">specified file path</param>
        /// <returns>null for read fail</returns>
        public ShapeDocument Read(string filePath)
        {
            // Clearing the stream makes ReadInternal take the path branch, and a null context
            // makes any exception propagate to the caller.
            _strPath = filePath;
            _stream = null;
            _asyncContext = null;

            ReadInternal();
            // Null when ReadFile returned false, when the path was null or empty, or (before the
            // rethrow) when an exception occurred.
            return _shapeDocument;
        }

        /// <summary>
        /// According to the specified stream,read the file to synchronously acquire a ShapeDocument instance. 
        /// </summary>
        /// <param name="stream">specified stream</param>
        /// <returns>null for read fail</returns>
        public ShapeDocument Read(Stream stream)
        {
            _stream = stream;
            _strPath = null;
            _asyncContext = null;

            ReadInternal();
            return _shapeDocument;
        }

        /// <summary>
        /// According to the specified file path, read the file to asynchronously acquire a ShapeDocument instance.
        /// </summary>
        /// <param name="filePath">specified file path</param>
        /// <returns><see cref="FileReaderAsyncContext"/></returns>
        public FileReaderAsyncContext ReadAsync(string filePath)
        {
            _strPath = filePath;
            _stream = null;
            // A new context for each call; it is set busy before the thread starts, so the caller
            // never sees it idle while the read is pending.
            _asyncContext = new FileReaderAsyncContext();
            _asyncContext.SetBusy(true);

            // ReadInternal runs on a new thread that uses the fields set above, so the culture
            // switch and all events in ReadInternal happen on that thread.
            Thread thread = new Thread(ReadInternal);
            thread.Start();

            // Returned at once; the result should be taken from ShapeDocument and Error after
            // ReadFileCompleted fires.
            return _asyncContext;
        }
        
        /// <summary>
        /// According to the specified stream, read the file to asynchronously acquire a ShapeDocument instance.
        /// </summary>
        /// <param name="stream">specified stream</param>
        /// <returns><see cref="FileReaderAsyncContext"/></returns>
        public FileReaderAsyncContext ReadAsync(Stream stream)
        {
            _stream = stream;
            _strPath = null;
            _asyncContext = new FileReaderAsyncContext();
            _asyncContext.SetBusy(true);

            Thread thread = new Thread(ReadInternal);
            thread.Start();

            return _asyncContext;
        }

		#endregion

		#region OnXxxx

        /// <summary>
        /// It's invoked after the pre-processing algorithms have been invoked.
        /// Default is empty.
        /// </summary>
        protected virtual void OnAfterPreprocessedData()
        {
        }

        /// <summary>
        /// It's invoked after the post-processing algorithms have been invoked.
        /// </summary>
        protected virtual void OnAfterPostProcessedData()
        {
        }

		/// <summary>
		/// Gets the culture setting of file reader for parsing the string and convert to value.
		/// </summary>
		protected virtual CultureInfo GetFileReaderCultureSetting()
		{
            // Fixed en-US by default, so numbers parse with a period as the decimal separator
            // whatever the machine culture; subclasses can override this.
            return new CultureInfo("en-US");
		}

        /// <param name="eventArg"><see cref="UnsupportedShapeEventArgs"/></param>
        protected void OnUnknownShapeFound(UnsupportedShapeEventArgs eventArg)
        {
            if (_unknownShapeHandler != null)
            {
                _unknownShapeHandler(this, eventArg);
            }
        }

		/// <param name="eventArg"><see cref="UnsupportedVersionEventArgs"/></param>
        protected void OnUnsupportedVersionFound(UnsupportedVersionEventArgs eventArg)
        {
            if (_unsupportedVerHandler != null)
            {
                _unsupportedVerHandler(this, eventArg);
            }
        }

		/// <param name="eventArg"><see cref="FileInformationEventArgs"/></param>
        protected void OnFileInformationHandling(FileInformationEventArgs eventArg)
        {
            if (_fileInfoHandler != null)
            {
                _fileInfoHandler(this, eventArg);
            }
        }

		/// <param name="eventArg"><see cref="FilledShapeEventArgs"/></param>
        protected void OnFilledShapeFound(FilledShapeEventArgs eventArg)
        {
            if (_filledShapeHandler != null)
            {
                _filledShapeHandler(this, eventArg);
            }
        }

        /// <param name="eventArg"><see cref="TextHatchingEventArgs"/></param>
        protected void OnTextFillingFound(TextHatchingEventArgs eventArg)
        {
            if (_textFillingHandler != null)
            {
                _textFillingHandler(this, eventArg);
            }
        }

		/// <param name="eventArg"><see cref="FontsSubstituteEventArgs"/></param>
        protected void OnUnavailableFontsSubstituting(FontsSubstituteEventArgs eventArg)
        {
            if (_unavailableFontsHandler != null)
            {
                _unavailableFontsHandler(this, eventArg);
            }
        }

        /// <param name="eventArg"><see cref="ErrorInformationEventArgs"/></param>
        protected void OnErrorInformationHandling(ErrorInformationEventArgs eventArg)
        {
            if (_errorHandler != null)
            {
                _errorHandler(this, eventArg);
            }
        }

        /// <param name="eventArg"><see cref="ReaderSettingRequestingEventArgs"/></param>
        protected void OnReaderSettingRequesting(ReaderSettingRequestingEventArgs eventArg)
        {
            if (_settingHandler != null)
            {
                _settingHandler(this, eventArg);
            }
        }

        /// <param name="eventArg"><see cref="PageNoRequestingEventArgs"/></param>
        protected void OnPageNoRequesting(PageNoRequestingEventArgs eventArg)
        {
            if (_pageNoHandler != null)
            {
                _pageNoHandler(this, eventArg);
            }
        }

        /// <param name="eventArg"><see cref="AsyncCompletedEventArgs"/></param>
        protected void OnFileReadCompleted(AsyncCompletedEventArgs eventArg)
        {
            if (_fileReadCompletedHandler != null)
				_fileReadCompletedHandler(this, eventArg);
        }

		#endregion

        #region ReadFile

        /// <summary>
        /// Returns true on success; on false ReadInternal discards the document and runs no
        /// processors. Fills DocumentOfShapes from the given path.
        /// </summary>
        protected abstract bool ReadFile(string filePath);

        /// <summary>
        /// Stream counterpart, with the same contract as the path overload.
        /// </summary>
        protected abstract bool ReadFile(Stream stream);
        
        #endregion

        #region Private Methods

        private void CaculateSquaredThreshold()
        {
            // 6 decimal places give 1 / 10^6 = 0.000001, which is squared to give a threshold of
            // 0.000000000001 (1e-12).
            _dblSquaredThreshold = 6;
            _dblSquaredThreshold = 1 / Math.Pow(10, _dblSquaredThreshold);
            _dblSquaredThreshold *= _dblSquaredThreshold;
        }
        
        /// <summary>
        /// Read file and distribute the structure to flow process
        /// </summary>
        private void ReadInternal()
        {
            bool isSuccess = false;
            // The caller's cultures are saved so the finally block can restore them after parsing.
            CultureInfo ciOfThread = CultureInfo.CurrentCulture;
            CultureInfo ciOfUI = CultureInfo.CurrentUICulture;

            // The virtual method is called twice, giving separate CultureInfo instances for the
            // formatting culture and the UI culture.
            CultureInfo ci = GetFileReaderCultureSetting();
            CultureInfo ciOfFileReader = GetFileReaderCultureSetting();

            Thread.CurrentThread.CurrentCulture = ciOfFileReader;
            Thread.CurrentThread.CurrentUICulture = ci;

            _shapeDocument = new ShapeDocument();
            // Removes the layer at index 0 that the new document holds, so its layers are the ones
            // ReadFile adds.
            _shapeDocument.LayerList.RemoveAt(0);

			// The context is given the document before reading starts. The reference it holds is
			// set again to the final result once reading ends.
			if (_asyncContext != null)
				_asyncContext.ShapeDocument = _shapeDocument;

            try
            {                
                // The public entry points always set only one source. If the path is empty and the
                // stream is null, neither branch runs, isSuccess stays false and the document
                // becomes null without an exception.
                if (string.IsNullOrEmpty(_strPath) && _stream != null)
                {
                    isSuccess = ReadFile(_stream);
                }
                else if (_stream == null && (!string.IsNullOrEmpty(_strPath)))
                {
                    // A missing file throws inside the try block: a synchronous read rethrows it,
                    // and an asynchronous read stores it as the context's Error.
                    if (File.Exists(_strPath))
                    {
                        isSuccess = ReadFile(_strPath);
                    }
                    else
                    {
                        _shapeDocument = null;
                        throw new FileNotFoundException();
                    }
                }

                // Processing order is fixed: first-phase algorithms, the pre hook, second-phase
                // algorithms, the post hook, then the file information event.
                if (isSuccess)
                {
                    InvokeProcessForFirstPhase();

                    OnAfterPreprocessedData();

                    InvokeProcessForSecondPhase();

                    OnAfterPostProcessedData();

                    // The event is raised only if a subclass set FileInformationInstance during
                    // ReadFile and someone subscribed.
                    if (_fileInfoHandler != null && _fileInfo != null)
                    {
                        FileInformationEventArgs args = new FileInformationEventArgs();
                        args.FileInformationInstance = _fileInfo;

                        _fileInfoHandler(this, args);
                    }

                }
                else
                {
                    _shapeDocument = null;
				}

                // Collected errors are reported for both success and failure, but not when an
                // exception is thrown, because that skips this step.
                if (_errorHandler != null	&& 
					_errorInfoEventArgs.ErrorInformation.Count > 0)
                    _errorHandler(this, _errorInfoEventArgs);

            }
            catch (Exception ex)
            {
                // Any exception, whether from ReadFile, a processor or a handler, discards the
                // partial document.
                _shapeDocument = null;

                if (_asyncContext != null)
                {
                    _asyncContext.SetFailure(ex);
                }
                else
                {
                    // Synchronous reads rethrow with the original stack trace; the finally block
                    // still restores the cultures first.
                    throw;
                }
            }
            finally
            {
                // Runs on every path, so the reader's culture never leaks into the calling thread,
                // or stays on the worker thread, after a read.
                Thread.CurrentThread.CurrentCulture = ciOfThread;
                Thread.CurrentThread.CurrentUICulture = ciOfUI;
            }

            // Done after the cultures are restored, so completion handlers run under the thread's
            // original culture.
            if (_asyncContext != null)
            {
                // Replaces the reference set before reading with the final outcome, which is null
                // on failure.
                _asyncContext.ShapeDocument = _shapeDocument;
                _asyncContext.RaiseReadFileCompleted(new EventArgs());
            }
        }
        
        /// <summary>
        /// The method is invoke before file completely read.
        /// </summary>
        private void InvokeProcessForFirstPhase()
        {
            // Holds the types that have already run with IgnoreSameProcesses set; it is local, so
            // skipping only applies within one read.
            List<Type> processorList = new List<Type>();

            if (_processors != null)
            {
                IEnumerator<IProcessingAlgorithm> it = _processors.GetEnumerator();
                while (it.MoveNext())
                {
                    // Only PreThenPost algorithms run here. For example, with two instances of one
                    // type where the first has IgnoreSameProcesses true, the first runs and the
                    // second is skipped. If the flag is false, both run.
                    if (it.Current.TypeOfProcess == ProcessingType.PreThenPost &&
                        !processorList.Contains(it.Current.GetType()))
                    {
                        it.Current.InvokeProcessing();

                        // The type is recorded after the call, so only later processors of the
                        // same runtime type are skipped, never earlier ones.
                        if (it.Current.IgnoreSameProcesses)
                        {
                            processorList.Add(it.Current.GetType());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The method is invoke after file completely read.
        /// </summary>
        private void InvokeProcessForSecondPhase()
        {
            if (_processors != null)
            {
                IEnumerator<IProcessingAlgorithm> it = _processors.GetEnumerator();
                while (it.MoveNext())
                {
                    // Every Post algorithm runs, in list order, with no duplicate-type filtering;
                    // PreThenPost algorithms are not run again in this phase.
                    if (it.Current.TypeOfProcess == ProcessingType.Post)
                    {
                        it.Current.InvokeProcessing();
                    }
                }
            }
        }

        #endregion
    }
}
