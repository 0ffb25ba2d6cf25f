/*
 * Event data holding a byte frame, copied at construction so later changes to the caller's array
 * do not reach Frame.
 */
namespace Common.EventArguments
{
    class SendPayloadToSigFoxEvent : System.EventArgs
    {
        private byte[] _bFrame;

        public byte[] Frame
        {
            get
            {
                return _bFrame;
            }
        }

        public SendPayloadToSigFoxEvent(byte[] bframe)
        {
            // A null bframe throws here, since its Length is read first.
            _bFrame = new byte[bframe.Length];
            for (int i = 0; i < bframe.Length; i++)
            {
                _bFrame[i] = bframe[i];
            }
        }
    }
}
