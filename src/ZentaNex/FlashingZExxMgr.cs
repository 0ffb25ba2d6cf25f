/*
 * Drives over-the-air firmware programming of ZExx modules through the native SrZExxFlash.dll. It
 * works either over a serial port opened by SR_init_COM or over an already connected socket whose
 * handle is passed down. Each constructor stores a destination address, a source address and a
 * module limit, and getters expose them. SR_ZExxFlashing allocates an unmanaged report buffer of
 * nine bytes per module and runs the native programming call. It then copies the responding
 * modules' records into the caller's array and raises FlashingFinished, or shows a message box and
 * raises FlashingError.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Net.Sockets;
using Microsoft.Win32.SafeHandles;

namespace ZentaNex
{
    class FlashingZExxMgr : FlashingMgr
    {
        public event EventHandler FlashingError;
        public event EventHandler FlashingFinished;

        #region Fields
        /// <summary>
        /// Progress value that the native programming call writes through its ref argument;
        /// SR_GetZEXXFlashingPercentage returns whatever was last written.
        /// </summary>
        private Int32 percentage;
        /// <summary>
        /// Serial port handle filled by SR_init_COM; the serial flashing path closes it and sets it
        /// to null when done, and the next run recreates an empty handle.
        /// </summary>
        private SafeFileHandle hComm;
        private Byte[] _address;
        private Byte[] _source_address;
        private Int32 _max_modules;
        #endregion

        public struct Report {
            public byte[] Address;
            public byte[] ErrorCode;
        }
        #region Constructors
        /// <summary>
        /// Serial form: starts with an empty owned handle (IntPtr.Zero) that SR_init_COM replaces
        /// by ref at flashing time.
        /// </summary>
        public FlashingZExxMgr(Int32 technology, Int32 platform, String firmwarepath, SerialInfoFlashingStruct serialstruct, Byte[] address, Int32 max_modules, Byte[] source_address)
            :base (technology, platform, firmwarepath, serialstruct)
        {
            hComm = new SafeFileHandle(IntPtr.Zero,true);
            _address = address;
            _max_modules = max_modules;
            _source_address = source_address;
        }
        /// <summary>
        /// Socket form leaves hComm null; no method here closes the socket, so its lifetime stays
        /// with the caller.
        /// </summary>
        public FlashingZExxMgr(Int32 technology, Int32 platform, String firmwarepath, Socket socket, Byte[] address, Int32 max_modules, Byte[] source_address)
            : base(technology, platform, firmwarepath, socket)
        {
            _address = address;
            _max_modules = max_modules;
            _source_address = source_address;
        }
        #endregion

        #region Methods
        public Byte[] GetAddress()
        {
            return _address;
        }

        public Byte[] GetSourceAddress()
        {
            return _source_address;
        }

        public Int32 GetMaxModules()
        {
            return _max_modules;
        }
        #endregion


        #region DLL Imports
        [DllImport("SrZExxFlash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern IntPtr SR_get_dll_version();

        [DllImport("SrZExxFlash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern Int32 SR_init_COM(Int32 com, ref SafeFileHandle hComm);

        /// <summary>
        /// Results must point to at least nine bytes for each of max_modules; afterwards the code
        /// reads back nine bytes for each module counted in number_of_responding_modules.
        /// </summary>
        [DllImport("SrZExxFlash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern Int32 SR_program_ZExx_OTA(Byte[] destination_address, Byte[] source_address, String fw, SafeFileHandle hComm, Int32 module_type, Int32 device_type, ref Int32 percentage, Byte max_retries, Int32 max_modules, ref Int32 number_of_responding_modules, IntPtr Results);

        [DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern Int32 SR_CHECK_SOCK(IntPtr socket);

        [DllImport("SrZExxFlash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern Int32 SR_program_ZExx_OTA_sck(Byte[] destination_address, Byte[] source_address, String fw, IntPtr socket, Int32 module_type, Int32 device_type, ref Int32 percentage, Byte max_retries, Int32 max_modules, ref Int32 number_of_responding_modules, IntPtr Results);

        #endregion


        #region Flashing
        /// <summary>
        /// Serial path: opens the COM port named by serialstruct.serialcom, programs the modules at
        /// address and fills tmpFlashing_report. Returns 0 on success, -1 for an unsupported
        /// platform, the native code on failure, or 100 if an exception occurs before any native
        /// call returns.
        /// </summary>
        public Int32 SR_ZExxFlashing(Int32 technology, Int32 platform, String firmwarepath, SerialInfoFlashingStruct serialstruct, Byte[] address, Int32 max_modules, ref int number_modules, ref Byte[] tmpFlashing_report, Byte[] source_address)
        {
            Int32 ret = new Int32();
            Byte max_retries;
            ret = 100;

            // Nine bytes per module: for max_modules = 4 this allocates 36 bytes, and if 2 modules
            // respond only bytes 0..17 are copied out.
            int size_tmpFlashing_report = max_modules * 9;
            IntPtr tmpFlashing_report_ptr = Marshal.AllocHGlobal(size_tmpFlashing_report);

            max_retries = 2;
            // Reset first so that the catch block's loop touches no records when the failure
            // happens before the native call reports a count.
            number_modules = 0;

            try {
                // A previous run leaves hComm null, so an empty handle is recreated for
                // SR_init_COM to fill.
                if (hComm == null)
                    hComm = new SafeFileHandle(IntPtr.Zero, true);
                ret = SR_init_COM(serialstruct.serialcom, ref hComm);
                
                // Any nonzero result from opening the port goes to the catch block with that code
                // still in ret.
                if (ret != 0){
                    throw new Exception();
                }

                // Only platforms 1 to 4 are accepted; the platform is passed as device_type,
                // module_type is fixed at 1, and two retries are allowed.
                if (platform == 1 || platform == 2 || platform == 3 || platform == 4)
                {
                    String fw_ext = firmwarepath.Substring(firmwarepath.Length - 3, 3);
                    ret = SR_program_ZExx_OTA(address, source_address, firmwarepath, hComm, 1, platform, ref percentage, max_retries, max_modules, ref number_modules, tmpFlashing_report_ptr);
                }
                else
                {
                    ret = -1;
                    throw new Exception();
                }

                if (ret == 0){

                    // tmpFlashing_report must already hold at least 9 * number_modules bytes,
                    // because the ref array is filled in place and not reallocated here.
                    Marshal.Copy(tmpFlashing_report_ptr, tmpFlashing_report, 0, 9 * number_modules);
                    hComm.Close();
                    this.hComm = null;
                    Marshal.FreeHGlobal(tmpFlashing_report_ptr);

                    // A success in which no module answered still raises FlashingFinished, but it
                    // carries the ERROR code.
                    if (number_modules == 0)
                    {
                        FlashingFinished(this, new FlashingEventsArgs(FlashingErrorCode.ERROR));
                    }
                    else
                    {
                        FlashingFinished(this, new FlashingEventsArgs());
                    }
                }
                else {
                    // Records are copied even on failure so that the caller still sees the
                    // per-module results the native call returned.
                    Marshal.Copy(tmpFlashing_report_ptr, tmpFlashing_report, 0, 9 * number_modules);
                    Marshal.FreeHGlobal(tmpFlashing_report_ptr);
                    throw new Exception();
                }
            } 
            catch (Exception ex) {
                // The message box blocks until it is dismissed, so FlashingError handlers run only
                // afterwards.
                MessageBox.Show("Flashing error!\rPossible causes:\r--> Check Serial Connection\r--> Check if the Module is in Progr Mode\r--> Check the firmware file","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                String err_string = "Flashing Error Type: " + MappingError(ret);

                // The ninth byte of each copied record (offsets 8, 17, 26 ...) is overwritten with
                // the low byte of ret. Every responding module thus carries the overall error
                // code; for ret = -1 that byte becomes 255.
                for (int i = 0; i < number_modules; i++)
                    tmpFlashing_report[(i * 9) + 8] = (Byte)ret;

                // The handle is closed and cleared on every failure so that the next call starts
                // from a freshly created handle.
                if (hComm != null)
                    hComm.Close();
                this.hComm = null;

                FlashingError(this, new FlashingEventsArgs(err_string,FlashingErrorCode.ERROR));
            }
            return ret; 
        }

        /// <summary>
        /// Socket path: follows the same flow and return codes as the serial overload, but passes
        /// socket.Handle to the native call and never opens or closes a port.
        /// </summary>
        public Int32 SR_ZExxFlashing(Int32 technology, Int32 platform, String firmwarepath, Socket socket, Byte[] address, Int32 max_modules, ref int number_modules, ref Byte[] tmpFlashing_report, Byte[] source_address)
        {
            Int32 ret = new Int32();
            Byte max_retries;
            ret = 100;

            int size_tmpFlashing_report = max_modules * 9;
            IntPtr tmpFlashing_report_ptr = Marshal.AllocHGlobal(size_tmpFlashing_report);

            max_retries = 2;
            number_modules = 0;

            try {
                if (platform == 1 || platform == 2 || platform == 3 || platform == 4)
                {
                    String fw_ext = firmwarepath.Substring(firmwarepath.Length - 3, 3);
                    ret = SR_program_ZExx_OTA_sck(address, source_address, firmwarepath, socket.Handle, 1, platform, ref percentage, max_retries, max_modules, ref number_modules, tmpFlashing_report_ptr);
                }
                else
                {
                    ret = -1;
                    throw new Exception();
                }

                if (ret == 0)
                {
                    Marshal.Copy(tmpFlashing_report_ptr, tmpFlashing_report, 0, 9 * number_modules);

                    Marshal.FreeHGlobal(tmpFlashing_report_ptr);

                    if (number_modules == 0)
                    {
                        FlashingFinished(this, new FlashingEventsArgs(FlashingErrorCode.ERROR));
                    }
                    else
                    {
                        FlashingFinished(this, new FlashingEventsArgs());
                    }
                }
                else
                {
                    Marshal.Copy(tmpFlashing_report_ptr, tmpFlashing_report, 0, 9 * number_modules);
                    Marshal.FreeHGlobal(tmpFlashing_report_ptr);
                    throw new Exception();
                }
            }
            catch (Exception ex) {
                MessageBox.Show("Flashing error!\rPossible causes:\r--> Check Serial Connection\r--> Check if the Module is in Progr Mode\r--> Check the firmware file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                String err_string = "Flashing Error Type: " + MappingError(ret);

                for (int i = 0; i < number_modules; i++)
                    tmpFlashing_report[(i * 9) + 8] = (Byte)ret;

                FlashingError(this, new FlashingEventsArgs(err_string, FlashingErrorCode.ERROR));
            }
            return ret;
        }
        #endregion

        #region General Functions
        /// <summary>
        /// Converts the library's ANSI version text into a managed string.
        /// </summary>
        public String SR_GetDllVersion()
        {
            String version = new String('\0', 255);
            // The library keeps the text it returns, so it is copied and not freed.
            version = Marshal.PtrToStringAnsi(SR_get_dll_version());
            return version;
        }

        public Int32 SR_GetZEXXFlashingPercentage()
        {
            return percentage;
        }
        #endregion
    }
}
