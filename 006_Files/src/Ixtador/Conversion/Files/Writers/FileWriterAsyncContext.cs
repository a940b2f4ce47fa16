namespace Ixtador.Conversion.Files.Writers
{
    using System;
    using Ixtador.Conversion.Files.EventArguments;

    /// <summary>
    /// The Asynchronous Context for the file converting.
    /// </summary>
    public sealed class FileWriterAsyncContext
    {
        /// <summary>
        /// The write file completed EventHandler of this context. 
        /// This event is raised when all shapes within Graphics are converted to GCode.
        /// </summary>
        private EventHandler<EventArgs> writeFileCompleted;
        
        /// <summary>
        /// Holds whether the GCode writing was successful or not.
        /// </summary>
        private bool fileWritingSuccess;

        /// <summary>
        /// Holds whether the GCode writing is canceled.
        /// </summary>
        private bool isCanceled;

        /// <summary>
        /// Holds whether the GCode writing is busy (converting).
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// Holds an error occured during GCode conversion.
        /// </summary>
        private Exception error;

        /// <summary>
        /// Gets a value indicating whether the GCode writing was successful or not.
        /// </summary>
        /// <value><c>true</c> if the last GCode conversion process was successful; otherwise, <c>false</c>.</value>
        public bool FileWritingSuccess
        {
            get
            {
                return this.fileWritingSuccess;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the asynchronous GCode conversion process is canceled.
        /// </summary>
        /// <value><c>true</c> if conversion process is canceled; otherwise, <c>false</c>.</value>
        public bool IsCanceled
        {
            get
            {
                return this.isCanceled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the asynchronous GCode conversion process is busy or not.
        /// </summary>
        /// <value><c>true</c> if conversion process is busy; otherwise, <c>false</c>.</value>
        /// <remarks> The context is busy if the StartConversion method is called and the WriteFileCompleted event is not raised. </remarks>
        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }
        }

        /// <summary>
        /// Gets the error occured during GCode conversion.
        /// </summary>
        /// <value>An Exception instance defining the error during GCode conversion.</value>
        public Exception Error
        {
            get
            {
                return this.error;
            }
        }

        /// <summary>
        /// Occurs when asynchronous GCode conversion process is finished.
        /// </summary>
        public event EventHandler<EventArgs> WriteFileCompleted
        {
            add
            {
                // To implement thread safe event adding
                EventHandler<EventArgs> comparand = this.writeFileCompleted;
                EventHandler<EventArgs> newEvent;

                // Lock-free add: retry until no other thread has changed the delegate between
                // reading it and swapping in the combined one.
                while (true)
                {
                    comparand = this.writeFileCompleted;

                    newEvent = (EventHandler<EventArgs>)System.Delegate.Combine(comparand, value);

                    // CompareExchange stores newEvent only if the field still equals comparand; a
                    // mismatch means another add or remove won the race, so the loop rebuilds from
                    // the fresh value.
                    if (System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(
                        ref this.writeFileCompleted, newEvent, comparand) == comparand)
                    {
                        break;
                    }
                }
            }

            remove
            {
                // To implement thread safe event removing
                EventHandler<EventArgs> comparand = this.writeFileCompleted;
                EventHandler<EventArgs> newEvent;

                // Same retry pattern as add; removing a handler that was never added leaves the
                // list unchanged and still exits on the first uncontested swap.
                while (true)
                {
                    comparand = this.writeFileCompleted;

                    newEvent = (EventHandler<EventArgs>)
                        System.Delegate.Remove(comparand, value);

                    if (System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(
                        ref this.writeFileCompleted, newEvent, comparand) == comparand)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets whether the GCode writing was successful.
        /// </summary>
        /// <param name="value">The new value.</param>
        internal void SetFileWritingSuccess(bool value)
        {
            // Success, Error and Canceled are never reset here, so values from an earlier run
            // remain until the writer sets them again.
            this.fileWritingSuccess = value;
        }

        /// <summary>
        /// Sets whether the GCode writing is canceled.
        /// </summary>
        /// <param name="value">The new value.</param>
        private void SetIsCanceled(bool value)
        {
            this.isCanceled = value;
        }

        /// <summary>
        /// Sets whether the GCode writing is busy.
        /// </summary>
        /// <param name="value">The new value.</param>
        internal void SetIsBusy(bool value)
        {
            this.isBusy = value;
        }

        /// <summary>
        /// Sets the error occured during GCode conversion.
        /// </summary>
        /// <param name="value">The error.</param>
        internal void SetError(Exception value)
        {
            this.error = value;
        }

        /// <summary>
        /// Raises WriteFileCompleted event.
        /// </summary>
        /// <param name="arg">EventArgs object to be passed when rasing the event.</param>
        internal void OnWriteFileCompleted(EventArgs arg)
        {
            // The handler list is copied to a local first so a concurrent remove cannot null the
            // field between the check and the call.
            EventHandler<EventArgs> evt = this.writeFileCompleted;
            // Busy is cleared before handlers run, so a handler that reads IsBusy sees false and
            // may start another write.
            this.SetIsBusy(false);

            if (evt != null)
            {
                // Handlers run synchronously on the thread that calls this method; an exception
                // from one stops the later ones and propagates to that caller.
                evt(this, arg);
            }
        }

        /// <summary>
        /// Cancels the asynchronous GCode conversion.
        /// </summary>
        public void Cancel()
        {
            // Cancel only raises the flag; it never stops work itself or raises
            // WriteFileCompleted, so the writer must poll IsCanceled.
            this.SetIsCanceled(true);
        }
    }
}
