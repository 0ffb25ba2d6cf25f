/*
 * Turns one serial frame into its first byte and two display strings, each starting with an IN or
 * OUT label. MessageBCD lists every byte as two-digit lowercase hex followed by a space, and
 * MessageASCII decodes the bytes as code page 1252 text after dropping a trailing carriage return
 * and masking some bytes. Any exception is swallowed, so the fields keep whatever was set before
 * it.
 */
using Common.CommissioningConstants;
using System;
using System.Text;

namespace Common.EventArguments
{
    /// <summary>
    /// Event fired when a frame is received and checked by the State Machine, to forward it to main class
    /// </summary>
    class SerialFrameReceived : Common.CustomQueues.EventArgsBase
    {
        private byte _bMessageType;
        private string _strMessageASCII;
        private string _strMessageBCD;

        /// <summary>
        /// Constructor of the Event
        /// </summary>
        /// <param name="pFrame">Received frame</param>
        /// <param name="pDirection">Message direction: IN, OUT</param>
        public SerialFrameReceived(byte[] pFrame, MsgDirection pDirection)
        {
            try
            {
                // An empty frame throws here, leaving Type at 0 and both strings null.
                _bMessageType = pFrame[0];

                // Any other direction value leaves both strings null; += then treats null as
                // empty, so they start with no label.
                switch (pDirection)
                {
                    case MsgDirection.IN:
                        {
                            _strMessageASCII = "IN:   ";
                            _strMessageBCD = "IN:   ";
                            break;
                        }
                    case MsgDirection.OUT:
                        {
                            _strMessageASCII = "OUT:  ";
                            _strMessageBCD = "OUT:  ";
                            break;
                        }
                }

                for (int i = 0; i < pFrame.Length; i++)
                {
                    // Base-16 output drops the leading zero, so 0x0A gives "a" and gets a "0"
                    // first; {0x0A, 0xFF} becomes "0a ff ".
                    if (Convert.ToString(pFrame[i], 16).Length == 1)
                    {
                        _strMessageBCD += "0";
                    }
                    _strMessageBCD += Convert.ToString(pFrame[i], 16) + " ";
                }

                _strMessageBCD += '\r';

                int sizeStrForAscii;

                // A final 0x0D is kept out of the ASCII text: {0x41, 0x42, 0x0D} decodes only to
                // "AB".
                if (pFrame[pFrame.Length - 1] == 0x0d)
                {
                    sizeStrForAscii = pFrame.Length - 1;
                }
                else
                {
                    sizeStrForAscii = pFrame.Length;
                }

                byte[] frameReceived = new byte[sizeStrForAscii];

                Buffer.BlockCopy(pFrame, 0, frameReceived, 0, sizeStrForAscii);

                for (int i = 0; i < sizeStrForAscii; i++)
                {
                    // Other carriage returns and zero bytes show as '.', while the remaining
                    // control bytes pass through.
                    if ((frameReceived[i] == 0x0d) || (frameReceived[i] == 0x00))
                    {
                        frameReceived[i] = (byte)'.';
                    }
                }

                _strMessageASCII += Encoding.GetEncoding(1252).GetString(frameReceived);
            }
            catch (Exception)
            {
            }
        }

        public byte Type
        {
            get
            {
                return _bMessageType;
            }
        }

        public string MessageASCII
        { 
            get
            {
                return _strMessageASCII;
            }
        }

        public string MessageBCD
        {
            get
            {
                return _strMessageBCD;
            }
        }
        
    }
}
