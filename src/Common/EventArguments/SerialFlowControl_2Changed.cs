/*
 * Event data carrying a flow-control setting as a string, stored by the constructor and returned
 * unchanged by FlowControl_2.
 */
using System;

namespace Common.EventArguments
{
    class SerialFlowControl_2Changed : EventArgs
    {
        private string _pFlowControl_2;

        public string FlowControl_2
        {
            get
            {
                return _pFlowControl_2;
            }
        }

        public SerialFlowControl_2Changed(string pFlowControl_2)
        {
            _pFlowControl_2 = pFlowControl_2;
        }
    }
}
