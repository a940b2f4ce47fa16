/*
 * Holds one editor command's text, a usage example and a help file path, set once in the
 * constructor and exposed through read-only getters.
 */
namespace TORMENEX.CommandEditor
{
    public class CmdCommand
    {
        string m_zCommand;
        string m_zExample;
        string m_zHelpFilePath;

        /// <summary>
        /// Arguments are stored unchecked, so null or empty values reach the getters as given.
        /// </summary>
        public CmdCommand(string zCommand, string zExample, string zHelpFilePath)
        {
            m_zCommand = zCommand;
            m_zExample = zExample;
            m_zHelpFilePath = zHelpFilePath;
        }
        public string Command
        {
            get { return m_zCommand; }
        }
        public string Example
        {
            get { return m_zExample; }
        }
        public string HelpFilePath
        {
            get { return m_zHelpFilePath; }
        }
    }
}
