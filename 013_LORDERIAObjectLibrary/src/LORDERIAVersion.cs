using System;

#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// The Version of the current HMV File
    /// </summary>
    public class LORDERIAVersion
    {
        /// <summary>
        /// The Application Version
        /// </summary>
        public static string ApplicationVersion = "DradefenV1.0";

        /// <summary>
        /// Set before deserializing, because constructors use it to decide which fields the file
        /// holds.
        /// </summary>
        public static double CurrentFileVersion;

        /// <summary>
        /// The Version with which the save/modifications of HMV file began
        /// </summary>
        public static double FirstModifiedVersion = 1.0000000004e+3;

        /// <summary>
        /// Always returns 0.0, so ReleaseVersion is always 0.0.
        /// </summary>
        private static double GetLORDERIAVersion()
        {
            return 0.0;
        }

        /// <summary>
        /// The release version of the Assembly
        /// </summary>
        public static double ReleaseVersion
        {
            get { return GetLORDERIAVersion(); }
        }
    }
}
