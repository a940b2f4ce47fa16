using System;
using System.Reflection;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// This class encapsulates the version number of LORDERIA and any version 
    /// dependent checks. 
    /// 
    ///		Any version dependent checks for backup compatibility should refer 
    /// to this class. 
    ///	 
    /// </summary>
    /// 
   
    public class LORDERIAVersion
    {
        public static double ReleaseVersion
        {
            get 
            {
                return GetLORDERIAVersion();
            }

        }


        /// <summary>
        /// Read once, from the assembly's four-part version.
        /// </summary>
        public static string ApplicationVersion= System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        
        private static double GetLORDERIAVersion()
        {
            string Version = ApplicationVersion;
            char[] separator = { '.' };
            // Splitting into at most four parts keeps the array in bounds. Missing parts stay 0.
            string[] temp = Version.Split(separator, 4);

            
            double[] parts = new double[4];
            foreach (string str in temp)
            {
                Console.WriteLine("-{0}-", str);
            }
            for (int i = 0; i < temp.Length; i++)
            {
                // Parses with the current culture and throws on a part that is not numeric.
                parts[i] = Double.Parse(temp[i]);
            }

            return (1000 * parts[0] + parts[1] + parts[2] / 1000 + parts[3] / 1000000);
        }


        /// <summary>
        /// Version-gated constructors read new fields only when CurrentFileVersion is at least this
        /// value.
        /// </summary>
        public static double FirstModifiedVersion = 1000.0000004d;

        /// <summary>
        /// This variable holds the version of the file being loaded. 
        /// </summary>
        /// 
        public static double CurrentFileVersion = 0;

    }

   

}
