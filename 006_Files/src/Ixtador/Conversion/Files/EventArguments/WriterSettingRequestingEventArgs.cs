/*
 * Event data that starts with a new default WriterSetting and lets handlers replace it with
 * another setting object, possibly of a derived type; the setter records that object's runtime
 * type so the raiser can read it through WriterSettingType.
 */
using System;
using Ixtador.Conversion.Files.Writers;

namespace Ixtador.Conversion.Files.EventArguments 
{
    public class WriterSettingRequestingEventArgs : EventArgs
    {
        #region Fields (2) 

        private WriterSetting _WriterSetting;
        private Type _WriterSettingType;

        #endregion Fields 

        #region Constructors (1) 

        public WriterSettingRequestingEventArgs() 
        {
            this._WriterSetting = new WriterSetting();
            // Matches the default instance created on the line above.
            this._WriterSettingType = typeof(WriterSetting);
        }

        #endregion Constructors 

        #region Properties (2) 

        public WriterSetting WriterSettingInstance
        {
            get { return this._WriterSetting; }
            set
            {
                this._WriterSetting = value;
                // Assigning null throws here after the field is already null, leaving the previous
                // type recorded.
                this._WriterSettingType = this._WriterSetting.GetType();
            }
        }

        public Type WriterSettingType
        {
            get { return this._WriterSettingType; }
        }

        #endregion Properties 
    }
}
