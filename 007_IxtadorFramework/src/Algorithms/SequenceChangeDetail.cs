namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Contains information related to change by the user.
    /// </summary>
    public class SequenceChangeDetail
    {
        #region Fields

        private SequenceChangeType m_ChangeType;

        #endregion
       
        #region Public Properties

        public SequenceChangeType ChangeType
        {
            get { return this.m_ChangeType; }
            set { this.m_ChangeType = value; }
        }
        #endregion
    }
}
