namespace Lorderia.Framework
{
    /// <summary>
    /// Application
    /// </summary>
    public sealed class ApplicationInformation
    {
        /// <summary>
        /// Application Name.
        /// </summary>
        private static string m_Application;

        /// <summary>
        /// Gets or sets the application name.
        /// </summary>
        public static string ApplicationName
        {
            get { return m_Application; }
            set { m_Application = value; }
        }
    }
}
