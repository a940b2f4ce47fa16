/*
 * Carries a page number and a total page count between an event's raiser and its handlers as plain
 * read-write integers, with no check on range or on their relation.
 */
using System;

namespace Ixtador.Conversion.Files.EventArguments
{
    public class PageNoRequestingEventArgs : EventArgs
    {
        #region Fields (2) 

        private int _pageNoToShow;
        private int _totalNoOfPages;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Both values start at 1, so a handler that changes nothing reports a single page showing
        /// page one.
        /// </summary>
        public PageNoRequestingEventArgs()
        {
            this._pageNoToShow = 1;
            this._totalNoOfPages = 1;
        }

        #endregion Constructors 

        #region Properties (2) 

        public int PageNoToShow
        {
            get { return this._pageNoToShow; }
            set { this._pageNoToShow = value; }
        }

        public int TotalNoOfPages
        {
            get { return this._totalNoOfPages; }
            set { this._totalNoOfPages = value; }
        }

        #endregion Properties 
    }
}
