#if WINDOWS
using System;
using System.Text;
using System.Globalization;
using System.Windows.Forms;

namespace AxisControlLibrary.Configuration
{
    internal class ConfigEntry<T>
    {
        #region Class Properties

        string key = string.Empty;
        string section = string.Empty;
        string filename = Application.StartupPath + "\\Axis\\AxisConfig.cfg";
        T entryValue = default;

        #endregion

        #region Constructor
        internal ConfigEntry( string key, string section, T entryValue )
        {
            this.key = key;
            this.section = section;
            this.entryValue = entryValue;
        }

        internal T Value
        {
            get
            {
                return entryValue;
            }

            set
            {
                entryValue = value;
                Write();
            }
        }

        public static implicit operator T(ConfigEntry<T> entry)
        {
            return entry.Value;
        }

        #endregion

        #region Functions
        internal void Read()
        {
            string val = IniReadValue( entryValue.ToString() );
            StringToT( val );
        }

        internal void Write()
        {
            IniWriteValue( entryValue.ToString() );
        }

        internal bool IniDeleteSection()
        {
            return SafeNativeMethods.WritePrivateProfileString( section, null, null, filename ) != 0;
        }

        private bool IniWriteValue( string data )
        {
            return SafeNativeMethods.WritePrivateProfileString( section, key, data, filename ) != 0;
        }

        private string IniReadValue( string defaultData )
        {
            var buffer = new StringBuilder( 255 );
            int length = SafeNativeMethods.GetPrivateProfileString( section, key, string.Empty, buffer, 255, filename );
            string val = buffer.ToString( 0, length );

            if ( length == 0 )
            {
                SafeNativeMethods.WritePrivateProfileString( section, key, defaultData, filename );
                val = defaultData;
            }
            return val;
        }

        private void StringToT( string stringValue )
        {
            if( entryValue.GetType() == typeof( int ) )
            {
                if( int.TryParse( stringValue, out int i ) )
                {
                    entryValue = (T) Convert.ChangeType( i, typeof( int ), CultureInfo.InvariantCulture );
                }
            }
            else if( entryValue.GetType() == typeof( bool ) )
            {
                if( bool.TryParse( stringValue, out bool b ) )
                {
                    entryValue = (T) Convert.ChangeType( b, typeof( bool ), CultureInfo.InvariantCulture );
                }
            }
            else if( entryValue.GetType() == typeof( double ) )
            {
                if( double.TryParse( stringValue, out double d ) )
                {
                    entryValue = (T) Convert.ChangeType( d, typeof( double ), CultureInfo.InvariantCulture );
                }
            }
            else if( entryValue.GetType() == typeof( string ) )
            {
                entryValue = (T) Convert.ChangeType( stringValue, typeof( string ), CultureInfo.InvariantCulture );
            }
        }

        #endregion
    }
}
#endif
