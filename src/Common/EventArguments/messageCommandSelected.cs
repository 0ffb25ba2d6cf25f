/*
 * Event data holding one command string, read back through the getCommand method rather than a
 * property.
 */
using System;

namespace Common.EventArguments
{
    class messageCommandSelected : EventArgs
    {
        private string command;

        public messageCommandSelected(string cmd)
        {
            command = cmd;
        }

        public string getCommand()
        {
            return command;
        }
    }
}
