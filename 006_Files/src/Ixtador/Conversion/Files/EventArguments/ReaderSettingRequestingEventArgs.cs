/*
 * Lets handlers supply a ReaderSetting, possibly of a derived type, and records that object's
 * runtime type for the raiser to read.
 */
using System;
using Ixtador.Conversion.Files.Readers;

namespace Ixtador.Conversion.Files.EventArguments 
{
    public class ReaderSettingRequestingEventArgs : EventArgs
    {
        #region Fields (2) 

        private ReaderSetting _readerSetting;
        /// <summary>
        /// Null until ReaderSettingInstance is first assigned, since no constructor sets it.
        /// </summary>
        private Type _readerSettingType;

        #endregion Fields 

        #region Properties (2) 

        public ReaderSetting ReaderSettingInstance
        {
            get { return this._readerSetting; }
            set
            {
                this._readerSetting = value;
                // Assigning null throws here after the field has already been set to null, leaving
                // the type from any earlier instance.
                this._readerSettingType = this._readerSetting.GetType();
            }
        }

        public Type ReaderSettingType
        {
            get { return this._readerSettingType; }
        }

        #endregion Properties 
    }
}
