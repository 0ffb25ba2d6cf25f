/*
 * Event data holding an IEEE address, an InstallCodeSzID value and an installation code, all
 * strings kept as passed.
 */
using System;

namespace Common.EventArguments
{
    class SetInstallationCodeRequestEvent : EventArgs
    {
        private string _sIEEEAddr;
        private string _sInstallCodeSzId;
        private string _sInstallCode;

        public string IEEEAddr
        {
            get
            {
                return _sIEEEAddr;
            }
        }
        public string InstallCodeSzID
        {
            get
            {
                return _sInstallCodeSzId;
            }
        }
        public string InstallCode
        {
            get
            {
                return _sInstallCode;
            }
        }

        /// <summary>
        /// Argument order differs from field order: the IEEE address comes last, after instcdszid
        /// and instcd, so callers must pass it third.
        /// </summary>
        public SetInstallationCodeRequestEvent(string instcdszid, string instcd, string ieeeaddr)
        {
            _sIEEEAddr      = ieeeaddr;
            _sInstallCodeSzId = instcdszid;
            _sInstallCode = instcd;
        }
    }
}
