/*
 * Event data carrying six address strings, Addr0 through Addr5. The constructor assigns each
 * argument to the field with the same index and each property returns its field unchanged, so the
 * six parts keep the order the caller passed them in. Nothing here checks their length or format.
 */
using System;

namespace Common.EventArguments
{
    class MBusGetRSSIEvent : EventArgs
    {
        /// <summary>
        /// Six separate fields rather than an array; the suffix links each field to the constructor
        /// argument and property of the same index, so addr3 is stored in _sAddr3 and read back as
        /// Addr3.
        /// </summary>
        private string _sAddr0;
        private string _sAddr1;
        private string _sAddr2;
        private string _sAddr3;
        private string _sAddr4;
        private string _sAddr5;


        /// <summary>
        /// get Addr0
        /// </summary>
        public string Addr0
        {
            get
            {
                return _sAddr0;
            }
        }

        /// <summary>
        /// get Addr1
        /// </summary>
        public string Addr1
        {
            get
            {
                return _sAddr1;
            }
        }

        /// <summary>
        /// get Addr2
        /// </summary>
        public string Addr2
        {
            get
            {
                return _sAddr2;
            }
        }

        /// <summary>
        /// get Addr3
        /// </summary>
        public string Addr3
        {
            get
            {
                return _sAddr3;
            }
        }

        /// <summary>
        /// get Addr4
        /// </summary>
        public string Addr4
        {
            get
            {
                return _sAddr4;
            }
        }

        /// <summary>
        /// get Addr5
        /// </summary>
        public string Addr5
        {
            get
            {
                return _sAddr5;
            }
        }


        /// <summary>
        /// Constructor of getRSSI args
        /// </summary>
        public MBusGetRSSIEvent(string addr0, string addr1, string addr2, string addr3, string addr4, string addr5)
        {
            _sAddr0 = addr0;
            _sAddr1 = addr1;
            _sAddr2 = addr2;
            _sAddr3 = addr3;
            _sAddr4 = addr4;
            _sAddr5 = addr5;
        }
    }
}
