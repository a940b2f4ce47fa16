/*
 * Event data pairing a file version string with a sequence of supported version strings, plus two
 * flags that both start true: one that handlers set to answer whether reading goes on, and one
 * that only code in the same assembly can change.
 */
using System;
using System.Collections.Generic;

namespace Ixtador.Conversion.Files.EventArguments
{
    public class UnsupportedVersionEventArgs : EventArgs
    {
        #region Fields (4) 

        private bool _continueReading;
        private bool _isPossibleToContinueReading;
        private IEnumerable<string> _supportedVersions;
        private string _version;

        #endregion Fields 

        #region Constructors (1) 

        public UnsupportedVersionEventArgs()
            : base()
        {
            this._continueReading = true;
            this._isPossibleToContinueReading = true;
        }

        #endregion Constructors 

        #region Properties (4) 

        /// <summary>
        /// Read-only outside the assembly; SetCanContinueReading is internal, so only code inside
        /// it can change this flag.
        /// </summary>
        public bool CanContinueReading
        {
            get { return this._isPossibleToContinueReading; }
        }

        /// <summary>
        /// Kept apart from CanContinueReading; nothing here forces it to false when that flag is
        /// false.
        /// </summary>
        public bool ContinueReading
        {
            get
            {
                return this._continueReading;
            }
            set
            {
                this._continueReading = value;
            }
        }

        /// <summary>
        /// Null until assigned, as no default sequence is created.
        /// </summary>
        public IEnumerable<string> SupportedVersions
        {
            get { return this._supportedVersions; }
            set { this._supportedVersions = value; }
        }

        public string FileVersion
        {
            get { return this._version; }
            set { this._version = value; }
        }

        #endregion Properties 

        #region Methods (1) 

        internal void SetCanContinueReading(bool value)
        {
            this._isPossibleToContinueReading = value;
        }

        #endregion Methods 
    }
}
