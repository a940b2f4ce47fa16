using System;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary> A class declaring a parameter for Action Token issue event.</summary>
    public class ActionTokenIssueEventArgs : EventArgs
    {
        #region Field
        /// <summary> An action token.</summary>
        private ActionToken actionToken;
        #endregion

        #region Method
        /// <summary> A constructor.</summary>
        /// <param name="token">An action token.</param>
        public ActionTokenIssueEventArgs(ActionToken token)
        {
            // The token is held by reference, so handlers see the live token, including commands
            // added later.
            this.actionToken = token;
        }
        #endregion

        #region Property
        /// <summary> An action token.</summary>
        public ActionToken ActionToken
        {
            get
            {
                return this.actionToken;
            }
        }
        #endregion
    }
}
