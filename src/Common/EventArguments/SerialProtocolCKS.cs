/*
 * Event data carrying one boolean flag, stored by the constructor and returned unchanged by
 * SerProtCKS.
 */
using System;

namespace Common.EventArguments
{
    class SerialProtocolCKS : EventArgs
    {
        private bool _bSerProtCKS;

        public bool SerProtCKS
        {
            get
            {
                return _bSerProtCKS;
            }
        }

        public SerialProtocolCKS(bool bserprotcks)
        {
            _bSerProtCKS = bserprotcks;
        }
    }
}
