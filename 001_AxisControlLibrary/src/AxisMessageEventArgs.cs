/*
 * Carries one message string from the axis view to the host's AxisMessages handlers; the text is
 * fixed when the object is constructed.
 */
using System;

namespace AxisControlLibrary
{
    public class AxisMessageEventArgs : EventArgs
    {
        private readonly string message;

        public AxisMessageEventArgs(string message)
        {
            this.message = message;
        }

        public string Message { get { return message; } }
    }
}
