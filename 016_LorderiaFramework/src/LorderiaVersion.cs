namespace Lorderia.Framework
{
    /// <summary>
    /// Represents supported Lorderia Framework GSX Versions.
    /// </summary>
    /// <remarks>
    /// Lorderia Framework Library version and GSX versions may not necessarily match each other.
    /// Use this class to get GSX version information.
    /// </remarks>
    public sealed class LorderiaVersion
    {
        ///<summary>
        /// GSX version 10
        /// </summary>
        public const float Version1000 = 10.00F;

        ///<summary>
        /// GSX version 10.01
        /// </summary>
        public const float Version1001 = 10.01F;

        ///<summary>
        /// GSX version 10.02
        /// </summary>
        public const float Version1002 = 10.02F;

        ///<summary>
        /// GSX version 10.03
        /// </summary>
        public const float Version1003 = 10.03F;

        ///<summary>
        /// GSX version 10.04
        /// </summary>
        public const float Version1004 = 10.04F;

        ///<summary>
        /// GSX version 10.05
        /// </summary>
        public const float Version1005 = 10.05F;

        ///<summary>
        /// GSX version 10.06
        /// </summary>
        public const float Version1006 = 10.06F;

        ///<summary>
        /// GSX version 10.07
        /// </summary>
        public const float Version1007 = 10.07F;

        ///<summary>
        /// GSX version 21
        /// </summary>
        public const float Version2100 = 21F;

        ///<summary>
        /// GSX version 21.01
        /// </summary>
        public const float Version2101 = 21.01F;

        ///<summary>
        /// GSX version 21.02
        /// </summary>
        public const float Version2102 = 21.02F;

        ///<summary>
        /// GSX version 21.03
        /// </summary>
        public const float Version2103 = 21.03F;

        ///<summary>
        /// GSX version 30
        /// </summary>
        public const float Version3000 = 30F;

        ///<summary>
        /// GSX version 30.01
        /// </summary>
        public const float Version3001 = 30.01F;

        /// <summary>
        /// Latest version
        /// </summary>
        public static float LatestVersion
        {
            // Serialize and Deserialize compare against these float constants with >=, so values
            // must keep increasing.
            get
            {
                return Version3001;
            }
        }
    }
}
