/*
 * Event data for a serial error, pairing a message string with a SerielErrorCode; the constructor
 * stores both as given and the Error and ErrCode properties return them unchanged.
 */
using Common.CommissioningConstants;
using System;

namespace Common.EventArguments
{
    class SerialEventErrorArgs : EventArgs
    {
        private string _strException;
        private SerielErrorCode _secError;

        public SerialEventErrorArgs(string pError, SerielErrorCode pSec)
        {
            _strException = pError;
            _secError = pSec;
        }

        public string Error
        {
            get
            {
                return _strException;
            }
        }

        public SerielErrorCode ErrCode
        { 
            get
            {
                return _secError;
            }
        }
    }
}
