using Common.CommissioningConstants;
using System;

namespace Common.EventArguments
{

    /// <summary>
    /// Event fired when a frame is received and checked by the State Machine, to forward it to main class
    /// </summary>
    class SerialFrameReceivedZigBee : SerialFrameReceived
    {
        /// <summary>
        /// Keeps a reference to the caller's array, not a copy, so later changes to it show through
        /// RawData and the field properties.
        /// </summary>
        private byte[] _bBufferRcvd;
        
        /// <param name="pFrame">Received frame</param>
        public SerialFrameReceivedZigBee(byte[] pFrame, MsgDirection pDirection) :
            base(pFrame, pDirection)
        {
            _bBufferRcvd = pFrame;
        }

        #region Propperties

        /// <summary>
        /// Each field getter returns 0x00 when the frame is too short, so a zero cannot be told
        /// apart from a missing byte.
        /// </summary>
        public byte FrameLength
        {
            get
            {
                try
                {
                    return _bBufferRcvd[0];
                }
                catch (Exception)
                {
                    return 0x00;
                }
            }
        }
        public byte CommandType
        {
            get
            {
                try
                {
                    return _bBufferRcvd[1];
                }
                catch (Exception)
                {
                    return 0x00;
                }
            }
        }
        public byte Status
        {
            get
            {
                try
                {
                    return _bBufferRcvd[2];
                }
                catch (Exception)
                {
                    return 0x00;
                }
            }
        }
      


        public byte Attribute
        {
            get
            {

                try
                {
                    return _bBufferRcvd[3];
                }
                catch (Exception)
                {
                    return 0x00;
                }
            }
        }
        public byte AttributeLength
        {
            get
            {
                try
                {
                    // Command type 0x13 has no length byte at index 4, so zero is reported
                    // instead.
                    if (CommandType == 0x13)//in case a SET command has been issued we return nothing as the message does not contain the AttributeLength
                        return 0x00;

                    return _bBufferRcvd[4];
                }
                catch (Exception)
                {
                    return 0x00;
                }
            }
        }

        public byte[] AttributeValue
        {
            get
            {
                try
                {
                    // Only command type 0x15 with status 0x00 carries a value; any other frame
                    // gives null.
                    if (CommandType != 0x15 ||                                      // in case that the command type ois not a response...
                        Status != 0x00                                              //if the status is different from Success
                        )
                        return null;                                                //we return null pointer

                    // The value starts at index 5 and is AttributeLength bytes long; a length past
                    // the frame end throws and yields null.
                    byte[] nTbuffer = new byte[AttributeLength];

                    Array.Copy(_bBufferRcvd, 5, nTbuffer, 0, AttributeLength);


                    return nTbuffer;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public byte[] RawData
        {
            get
            {
                try
                {
                    return _bBufferRcvd;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        #endregion

    }
}
