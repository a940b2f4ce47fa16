using System;

namespace Ixtador.Framework.Logging
{
    /// <summary>
    /// A basic log filter that accepts or denies messages based upon whether text matches.
    /// Can also be configured to just accept or deny everything.
    /// </summary>
    public class MatchFilter : ILogFilter
    {
        private string stringToMatch;
        private bool matchLogger;
        private bool matchLevel;
        private bool matchMessage;
        private bool checkBeginningOnly;
        private bool checkAllText;
        private bool doAccept;

        /// <summary>
        /// Gets or sets a flag controlling whether the whole text has to match; if this is true, then text
        /// must match exactly; if false, only partial text has to match.
        /// </summary>
        public bool CheckAllText
        {
            get { return this.checkAllText; }
            set { this.checkAllText = value; }
        }

        /// <summary>
        /// Gets or sets the text to use to match against log events.
        /// </summary>
        public string StringToMatch
        {
            get { return this.stringToMatch; }
            set { this.stringToMatch = value; }
        }


        /// <summary>
        /// Gets or sets a field indicating whether an accept or deny event occurs upon a match.  Default
        /// is to deny if a match is found; if this field is true, then log events will be accepted.
        /// </summary>
        public bool AcceptOnMatch
        {
            get { return this.doAccept; }
            set { this.doAccept = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the MatchFilter should check the name
        /// of the logger.
        /// </summary>
        public bool MatchLogger
        {
            get { return this.matchLogger; }
            set { this.matchLogger = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the MatchFilter should check the level
        /// of the log entry.
        /// </summary>
        public bool MatchLevel
        {
            get { return this.matchLevel; }
            set { this.matchLevel = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the MatchFilter should check the message
        /// of the LogEntry against the MatchText.
        /// </summary>
        public bool MatchMessage
        {
            get { return this.matchMessage; }
            set { this.matchMessage = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the match needs to occur at the beginning
        /// of the string.  Setting this to true will result in a slightly faster match
        /// when using MatchMessage, but is not detectable for either Level or LoggerName
        /// </summary>
        public bool CheckBeginningOnly
        {
            get { return this.checkBeginningOnly; }
            set { this.checkBeginningOnly = value; }
        }


        /// <summary>
        /// Implementation method; called to determine if a log entry should be
        /// accepted or ignored.
        /// </summary>
        /// <param name="logEntry">log entry to check</param>
        /// <returns>a filter decision; if no decision can be made, returns FilterDecision.Neutral</returns>
        public FilterDecision Decide(LogEntry logEntry)
        {
            // The checks run in the order logger, level, message, and the first one that decides
            // wins. A non-matching string stays Neutral instead of producing the opposite
            // decision.
            FilterDecision theFilterDecision = FilterDecision.Neutral;

            if (this.matchLogger)
            {
                theFilterDecision = this.Decide(logEntry.LoggerName);
            }

            if (this.matchLevel && theFilterDecision == FilterDecision.Neutral)
            {
                theFilterDecision = this.Decide(logEntry.Level);
            }

            if (this.matchMessage && theFilterDecision == FilterDecision.Neutral)
            {
                theFilterDecision = this.Decide(logEntry.LogMessage);
            }

            return theFilterDecision;
        }

        private FilterDecision GetReturnValue()
        {
            if (this.doAccept)
            {
                return FilterDecision.Accept;
            }
            return FilterDecision.Deny;
        }

        private FilterDecision Decide(string stringToCheck)
        {
            // Null or empty text never matches, even when StringToMatch is also empty.
            if (!String.IsNullOrEmpty(stringToCheck))
            {
                // CheckAllText takes precedence over CheckBeginningOnly, and a plain substring
                // search is used only when both are false.
                if (this.checkAllText)
                {
                    if (String.Compare(stringToCheck, this.stringToMatch, StringComparison.Ordinal) == 0)
                    {
                        return GetReturnValue();
                    }
                }
                else if (this.checkBeginningOnly)
                {
                    // A null StringToMatch makes StartsWith and IndexOf throw. An empty
                    // StringToMatch matches every non-empty string.
                    if (stringToCheck.StartsWith(this.stringToMatch, StringComparison.Ordinal))
                    {
                        return GetReturnValue();
                    }
                }
                else if (stringToCheck.IndexOf(this.stringToMatch, StringComparison.Ordinal) >= 0)
                {
                    return GetReturnValue();
                }
            }
            return FilterDecision.Neutral;
        }
    }
}
