/*
 * Event data holding one command string, kept exactly as passed to the constructor and returned by
 * Command.
 */
using System;

namespace Common.EventArguments
{
    class SendATSXToSigFoxEvent : EventArgs
    {
        private string _strCmd;

        public string Command
        {
            get
            {
                return _strCmd;
            }
        }

        public SendATSXToSigFoxEvent(string strcmd)
        {
            _strCmd = strcmd;
        }
    }
}
