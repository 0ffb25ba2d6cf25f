/*
 * Event data for a group add-or-remove request: the constructor stores a group address string, an
 * endpoint string and the IsAdd flag, and the three get-only properties return them unchanged,
 * with nothing parsed or validated here.
 */
namespace Common.EventArguments
{
    class AddRemGrpRequestEvent : System.EventArgs
    {
        private string _sGrpAddr;
        private string _sEP;
        private bool _isAdd;

        public string GrpAddr
        {
            get
            {
                return _sGrpAddr;
            }
        }

        public string EP
        {
            get
            {
                return _sEP;
            }
        }

        public bool IsAdd
        {
            get
            {
                return _isAdd;
            }
        }

        public AddRemGrpRequestEvent(string grpaddr, string ep, bool isadd)
        {
            _sGrpAddr = grpaddr;
            _sEP = ep;
            _isAdd = isadd;
        }
    }
}
