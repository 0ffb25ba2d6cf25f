/*
 * Holds the settings for one firmware flashing job: a technology code, a platform code, a firmware
 * path, and either serial port settings or a socket. Each of the two constructors fills only its
 * own transport, so a serial instance has a null socket and a socket instance keeps default serial
 * settings. Both constructors derive the maximum hex file page count from the platform through
 * GetMaxHexFilePagNum. MappingError turns the negative codes returned by the flashing routines
 * into names for error reports.
 */
using System.Net.Sockets;

namespace ZentaNex
{
  internal class FlashingMgr
    {


        private int _technology;
        private int _platform;
        private string _firmwarepath;
        private SerialInfoFlashingStruct _serialstruct;

        private Socket _socket;
        
        private int _iConnection = 100;
        /// <summary>
        /// The initializer value of 128 is always overwritten by both constructors with the result
        /// of GetMaxHexFilePagNum for the given platform.
        /// </summary>
        private int _maxHexFilePageNumber = 128;


        public FlashingMgr(int technology, int platform, string firmwarepath, SerialInfoFlashingStruct serialstruct)
        {
            this._technology = technology;
            this._platform = platform;
            this._firmwarepath = firmwarepath;

            // Members are copied one at a time, so any member of SerialInfoFlashingStruct other
            // than these six keeps its default value in the stored copy.
            this._serialstruct.baudrate= serialstruct.baudrate;
            this._serialstruct.bytezize= serialstruct.bytezize;
            this._serialstruct.fdtrcontrol= serialstruct.fdtrcontrol;
            this._serialstruct.parity= serialstruct.parity;
            this._serialstruct.serialcom= serialstruct.serialcom;
            this._serialstruct.stopbits= serialstruct.stopbits;

			this._maxHexFilePageNumber = GetMaxHexFilePagNum(platform);
        }

        /// <summary>
        /// Socket-based variant: the serial settings are left at their defaults, and
        /// GetSerialStruct returns them unchanged.
        /// </summary>
        public FlashingMgr(int technology, int platform, string firmwarepath, Socket socket)
        {
            this._technology = technology;
            this._platform = platform;
            this._firmwarepath = firmwarepath;

			this._maxHexFilePageNumber = GetMaxHexFilePagNum(platform);

            this._socket = socket;

        }

        public int GetTechnology()
        {
            return this._technology;
        }

        public int GetPlatform()
        {
            return this._platform;
        }

        public string GetFirmwarePath()
        {
            return this._firmwarepath;
        }

        public SerialInfoFlashingStruct GetSerialStruct()
        {
            return _serialstruct;
        }

        public int GetMaxHexPagNum()
        {
            return _maxHexFilePageNumber;
        }

        /// <summary>
        /// Translates a flashing return code into its symbolic name. For example, -5 gives
        /// OPENCOM_ERR and -20 gives CHECKSUM_ERR. Only the listed negative codes are known.
        /// Anything else falls to the default and yields UNDEFINED ERROR, including 0, -1 and the
        /// initial 100 used by FlashingSerialMgr.
        /// </summary>
        public string MappingError(int ierr)
        {
            string ret_string;

            switch (ierr)
            {
                case -100:
                    {
                        ret_string = "GENERIC_ERROR";
                        break;
                    }
                case -5:
                    {
                        ret_string = "OPENCOM_ERR";
                        break;
                    }

                case -6:
                    {
                        ret_string = "SETATTRCOM_ERR";
                        break;
                    }
                case -7:
                    {
                        ret_string = "ADDRSIZE_ERR";
                        break;
                    }
                case -8:
                    {
                        ret_string = "DATASIZE_ERR";
                        break;
                    }
                case -9:
                    {
                        ret_string = "WRNCOMMAND_ERR";
                        break;
                    }
                case -10:
                    {
                        ret_string = "WRTCOMMAND_ERR";
                        break;
                    }
                case -11:
                    {
                        ret_string = "RDRESPONSE_ERR";
                        break;
                    }
                case -12:
                    {
                        ret_string = "WRNRESPONSE_ERR";
                        break;
                    }

                case -13:
                    {
                        ret_string = "OPENFILE_ERR";
                        break;
                    }
                case -14:
                    {
                        ret_string = "IPSERLIBNOTF_ERR";
                        break;
                    }
                case -15:
                    {
                        ret_string = "IPSERFUNCNOTF_ERR";
                        break;
                    }
                case -16:
                    {
                        ret_string = "IPSERLIBNOTU_ERR";
                        break;
                    }
                case -17:
                    {
                        ret_string = "MODULETYPE_ERR";
                        break;
                    }
                case -18:
                    {
                        ret_string = "OPENMOXACOM_ERR";
                        break;
                    }

                case -19:
                    {
                        ret_string = "CHANNELTYPE_ERR";
                        break;
                    }
                case -20:
                    {
                        ret_string = "CHECKSUM_ERR";
                        break;
                    }


                default:
                    {
                        ret_string = "UNDEFINED ERROR";
                        break;
                    }


            }
            return ret_string;

        }

        /// <summary>
        /// Reads no instance state, so the constructors can call it before the other fields are
        /// set. Returns 512 pages for platforms 24, 44 and 64 to 67, and 128 for every other value.
        /// So platform 44 gives 512, while 3, 63 or an unlisted 7 all give 128. The explicit 128
        /// cases give the same result as the default branch.
        /// </summary>
        public int GetMaxHexFilePagNum(int platform)
        {
            int maxHexFilePageNumber = 128;

            switch (platform)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 21:
                case 22:
                case 23:
                case 41:
                case 42:
                case 43:
                case 61:
                case 62:
                case 63:
                    {
                        maxHexFilePageNumber = 128;

                        break;
                    }

                case 24:
                case 44:
                case 64:
                case 65:
                case 66:
                case 67:
                    {
                        maxHexFilePageNumber = 512;

                        break;
                    }

                default:
                    {
                        maxHexFilePageNumber = 128;
                        break;
                    }
            }

            return maxHexFilePageNumber;

        }

    }
}
