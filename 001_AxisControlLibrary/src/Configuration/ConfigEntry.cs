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
        T t = default;

        #endregion

        #region Constructor
        internal ConfigEntry( string key, string section, T t )
        {
            this.key = key;
            this.section = section;
            this.t = t;
        }

        internal T Value
        {
            get
            {
                return t;
            }

            set
            {
                t = value;
                Write();
            }
        }

        public static implicit operator T(ConfigEntry<T> t)
        {
            return t.Value;
        }

        #endregion

        #region Functions
        internal void Read()
        {
            string val = IniReadValue( t.ToString() );
            StringToT( val );
        }

        internal void Write()
        {
            IniWriteValue( t.ToString() );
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
            var temp = new StringBuilder( 255 );
            int i = SafeNativeMethods.GetPrivateProfileString( section, key, string.Empty, temp, 255, filename );
            string val = temp.ToString( 0, i );

            if ( i == 0 )
            {
                SafeNativeMethods.WritePrivateProfileString( section, key, defaultData, filename );
                val = defaultData;
            }
            return val;
        }

        private void StringToT( string stringValue )
        {
            if( t.GetType() == typeof( int ) )
            {
                if( int.TryParse( stringValue, out int i ) )
                {
                    t = (T) Convert.ChangeType( i, typeof( int ), CultureInfo.InvariantCulture );
                }
            }
            else if( t.GetType() == typeof( bool ) )
            {
                if( bool.TryParse( stringValue, out bool b ) )
                {
                    t = (T) Convert.ChangeType( b, typeof( bool ), CultureInfo.InvariantCulture );
                }
            }
            else if( t.GetType() == typeof( double ) )
            {
                if( double.TryParse( stringValue, out double d ) )
                {
                    t = (T) Convert.ChangeType( d, typeof( double ), CultureInfo.InvariantCulture );
                }
            }
            else if( t.GetType() == typeof( string ) )
            {
                t = (T) Convert.ChangeType( stringValue, typeof( string ), CultureInfo.InvariantCulture );
            }
        }

        #endregion
    }
}
#endif
