/*
 * Hands out one axis object per key, creating it on the first request and caching it for later
 * requests. Initialize must run before ServeAxis or Units, because both use the creator it builds.
 * Errors the creator reports are passed on to ReportError subscribers, with this server as the
 * sender. Dispose empties the cache and disposes the creator.
 */
using CommonAxisTypes;
using System;
using System.Collections.Generic;
using System.Threading;

namespace AxisControlLibrary
{
    internal class AxisServer : IErrorHandler, IDisposable
    {
        private AxisCreator axisCreator;
        private Dictionary<AxisKey, IAxis> axisModulesDic = new Dictionary<AxisKey, IAxis>(4);
        private bool initialized;
        private object initPadlock = new object();
        private object creatorPadlock = new object();

        private EventHandler<MessageEventArgs> reportErrorHandler;

        /// <summary>
        /// Each accessor builds the combined delegate from the value it read. It swaps that in only
        /// if the field still holds the same value, and otherwise retries with the newer one, so
        /// concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler<MessageEventArgs> ReportError {
            add {
                EventHandler<MessageEventArgs> original;
                EventHandler<MessageEventArgs> current = this.reportErrorHandler;
                do {
                    original = current;
                    current = Interlocked.CompareExchange(ref this.reportErrorHandler, original + value, original);
                }
                while (current != original);
            }
            remove {
                EventHandler<MessageEventArgs> original;
                EventHandler<MessageEventArgs> current = this.reportErrorHandler;
                do {
                    original = current;
                    current = Interlocked.CompareExchange(ref this.reportErrorHandler, original - value, original);
                }
                while (current != original);
            }
        }
        #region Properties
        internal Configuration.Unit Units { get { return axisCreator.Units; } }
        /// <summary>
        /// Returns the dictionary's live value collection, so axes served later also appear in it.
        /// </summary>
        internal IEnumerable<IAxis> Axes { get { return axisModulesDic.Values; } }
        #endregion

        #region Creators and Destructors
        public AxisServer()
        { }
        #endregion

        #region Methods
        public void Dispose()
        {
            if (axisModulesDic != null) {
                axisModulesDic.Clear();
                axisModulesDic = null;
            }
            initPadlock = null;
            creatorPadlock = null;
            if (axisCreator != null) {
                axisCreator.Dispose();
                axisCreator = null;
            }
        }

        internal void Initialize(string startupPath)
        {
            // The lock and flag mean that only the first call builds a creator. Later calls, even
            // with a different startupPath, change nothing.
            lock (initPadlock) {
                if (!initialized) {
                    axisCreator = new AxisCreator(startupPath);
                    axisCreator.ReportError += (sender, e) => OnReportError(e.Message, e.StackTrace);
                    initialized = true;
                }
            }
        }
        internal IAxis ServeAxis(AxisKey key)
        {
            lock (creatorPadlock) {
                if (axisModulesDic.ContainsKey(key))
                    return axisModulesDic[key];
                IAxis axis = axisCreator.FactoryMethod(key);
                // A null result is not cached, so the next request for the same key asks the
                // creator again.
                if (axis != null) {
                    axisModulesDic.Add(key, axis);
                }
                return axis;
            }
        }
        internal bool Contains(AxisKey key)
        {
            return axisModulesDic.ContainsKey(key);
        }
        private void OnReportError(string message, string stack)
        {
            if (reportErrorHandler != null)
                reportErrorHandler(this, new MessageEventArgs(message, stack));
        }
        #endregion
    }
}
