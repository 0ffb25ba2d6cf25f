/*
 * Holds one register number together with its minimum, maximum and default values as plain
 * settable integers. Nothing checks that the default lies within the bounds or that the minimum is
 * below the maximum.
 */
using System;
using System.Windows.Forms;

namespace Common.CommissioningRegisterInfo
{
    class RegisterInfo
    {
        #region Fields
        private Int32 _iRegister;
        private Int32 _iMinValue;
        private Int32 _iMaxValue;
        private Int32 _iDefValue;
        #endregion

        #region Properties
        public Int32 Register
        {
            get
            {
                return _iRegister;
            }
            set
            {
                _iRegister = value;
            }
        }

        public Int32 MinValue
        {
            get
            {
                return _iMinValue;
            }
            set
            {
                _iMinValue = value;
            }
        }

        public Int32 MaxValue
        {
            get
            {
                return _iMaxValue;
            }
            set
            {
                _iMaxValue = value;
            }
        }

        public Int32 DefValue
        {
            get
            {
                return _iDefValue;
            }
            set
            {
                _iDefValue = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// All four values start at zero, the same as the field defaults. A new instance therefore
        /// describes register 0 with a 0..0 range until the setters are called.
        /// </summary>
        public RegisterInfo()
        {
            _iRegister = 0;
            _iMinValue = 0;
            _iMaxValue = 0;
            _iDefValue = 0;
        }
        #endregion
    }
}
