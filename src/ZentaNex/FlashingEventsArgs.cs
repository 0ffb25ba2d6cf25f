/*
 * Event data carrying a FlashingErrorCode and an optional text message, both read-only after
 * construction. The constructors that take no message set it to an empty string, and the
 * parameterless one reports FlashingErrorCode.SUCCES.
 */
using System;

namespace ZentaNex
{
    class FlashingEventsArgs : EventArgs
    {
        #region Class members 
        private string _strMessage;
        private FlashingErrorCode _iErrorCode;
        #endregion


        public FlashingEventsArgs(string pMsg, FlashingErrorCode pCode)
        {
            _strMessage = pMsg;
            _iErrorCode = pCode;
        }

        public FlashingEventsArgs(FlashingErrorCode pCode)
        {
            _strMessage = "";
            _iErrorCode = pCode;
        }

        public FlashingEventsArgs()
        {
            _strMessage = "";
            _iErrorCode = FlashingErrorCode.SUCCES;
        }
        #region Class Properties

        public string Message
        {
            get { return _strMessage; }
        }

        public FlashingErrorCode ErrorCode
        {
            get { return _iErrorCode; }
        }

        #endregion

    }
}
