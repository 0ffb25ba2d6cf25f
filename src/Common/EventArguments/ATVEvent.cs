/*
 * Event data holding one string, stored by the constructor and returned unchanged by ATVInfo.
 */
using System;

namespace Common.EventArguments
{
    class ATVEvent : EventArgs
    {
        private string _strATV;

        public string ATVInfo
        {
            get
            {
                return _strATV;
            }

        }

        public ATVEvent(string atv)
        {
            _strATV = atv;
        }
    }


}
