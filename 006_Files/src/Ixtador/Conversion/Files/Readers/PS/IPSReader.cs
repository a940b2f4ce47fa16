using System;
using System.Collections.Generic;
using System.IO;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.PS
{
    /// <summary>
    /// Contract for the PostScript/PDF reader; the setters supply the document, stream, context and
    /// error hooks that ReadFile works with.
    /// </summary>
    public interface IPSReader
    {
        FileInformation FileInfo { get; }

        /// <summary>
        /// Tanımlarını bulamadığımız fontların texlerini liste olarak tutan list
        /// </summary>
        IList<UnprocessedText> UnprocessedTextList { get; }

        /// <summary>
        /// Burada linux sistemlerde kullanılan fontların tanımları listelenir
        /// </summary>
        IList<string> UnavailableFonts { get; }

        /// <summary>
        /// eğer linux sistemde bulunan bir font kullanılmamışsa burada okunan fontlar kendisine aktarılır
        /// </summary>
        IList<string> AvailableFonts { get; }

        #region [Events]

        /// <summary>
        /// Outside Temporary call
        /// </summary>
        event EventHandler<EventArgs> NotificationRequesting;

        #endregion

        /// <summary>
        /// Hooks around the preprocessing and postprocessing stages of a read.
        /// </summary>
        void OnAfterPreprocessedData();
        void OnAfterPostProcessedData();
        void ReadFile();
        void SetErrorInformation(ErrorInformationEventArgs eventArg);
        /// <summary>
        /// Passing true asks an ongoing read to stop early.
        /// </summary>
        void SetTerminateReading(bool terminate);
        void SetDocument(ShapeDocument document);
        void SetReader(StreamReader reader);
        void SetReaderAsyncContext(FileReaderAsyncContext context);
    }
}
