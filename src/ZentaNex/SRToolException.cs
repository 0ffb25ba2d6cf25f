using System;

namespace ZentaNex
{
    /// <summary>
    /// Error of the sniffer and flashing links, carrying the text shown to the user.
    /// </summary>
    class SRToolException : Exception
    {
        public SRToolException(string message)
            : base(message)
        {
        }

        public string GetMyMessage()
        {
            return Message;
        }
    }
}
